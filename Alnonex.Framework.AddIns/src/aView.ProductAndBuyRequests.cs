/*
 * Sends product requests over the T2 channel and feeds the replies back into this form's grids and
 * tabs: product lookup, subscribable-code lookup, appointment query, booking and cancelling, and
 * buy orders. Each request method takes a message from T2 for a function ID and fills a name list
 * and a parallel value list. The credential field in those lists is a user token or a password,
 * depending on HttpCommunicationClass.isTongYiDengLu. The method then passes the message to
 * T2.AsyGetDataTable with an OnReceived callback and releases the message in a finally block. Each
 * callback runs dealT2Package first, then a Deal method that checks the window handle, moves work
 * to the thread pool and marshals grid binding and tab switches back with BeginInvoke. The
 * indexCount and index fields let a selected row be found again after a grid is rebound, and
 * maiDanResponseCount is compared with maiDanRequestCount so that one full refresh runs once every
 * order reply has arrived.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.IoC;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.Quote;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.MVP;
using AddIns_Global_View;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        #region 开户
        /// <summary>
        /// 执行开户查询
        /// </summary>
        private void OnReceivedDataTableAddAccount(IT2ESBMessage esbmsg, DataTable dt)
        {
            // Runs the shared reply handling before addressPackingQueryback sees the table, which
            // is the same order every callback in this class follows.
            dealT2Package(esbmsg, dt);
            addressPackingQueryback(dt);
        }


        /// <summary>
        /// 开户接口返回信息处理
        /// </summary>
        private void DealAddAccountData(DataTable dt)
        {
            // Work is queued only while the form has a created, undisposed window handle. This
            // method expects at least one row carrying return_code and prompt, because row 0 is
            // read without a count check.
            if (IsHandleCreated && !(IsDisposed))
            {
                // The two status strings are read on a pool thread and passed with
                // GlobalData.account to the three-argument DealAddAccountData overload; this table
                // overload only forwards to it.
                ThreadPool.QueueUserWorkItem(o =>
                {
                    //HTTP请求执行返回
                    DealAddAccountData(dt.Rows[0]["return_code"].ToString(),
                                        dt.Rows[0]["prompt"].ToString(),
                                        GlobalData.account);
                });
            }
        }

        #endregion

        /// <summary>
        /// 产品信息查询
        /// </summary>
        private void cpProductInfoQuery()
        {
            #region 产品信息查询
            // The connection check only sets the status text; a failure of the send itself is
            // handled by the catch below.
            if (!T2.Connected)
            {
                sstUserInfo("交易通讯断开，请重新连接！");
            }
            sstUserInfo(string.Format("正在获取{0}信息，请稍后...",GlobalData.productName));
            // The message comes from T2 and goes back through ReleaseT2Esbmsg in the finally block
            // on every path, including the early return from the catch.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, FunctionID.FUNC_CPXX_QUERY);
            esbmsg.SystemNo = 2;
            try
            {
                // The two branches differ only in the credential: user_token with
                // GlobalData.userToken in token login mode, and password with GlobalData.password
                // otherwise. Names and values pair by position, so a new field needs its value at
                // the same index, in both branches.
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableProAccount,
                        new List<string>() {
                            "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "op_entrust_way"
                        }, new List<object>() {
                             GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, "7"
                        }
                        );

                }
                else
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableProAccount,
                        new List<string>() {
                            "client_id", "password", "fund_account", "op_branch_no", "branch_no", "op_entrust_way"
                        }, new List<object>() {
                             GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, "7"
                        }
                        );

                }
               
            }
            catch (Exception)
            {
                // Send exceptions are swallowed here; a message appears only when the link is
                // down, and otherwise nothing is shown.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsg);
            }
            #endregion

        }

        /// <summary>
        /// 获取产品本金成功操作
        /// </summary>
        private void OnReceivedDataTableProAccount(IT2ESBMessage esbmsg, DataTable dt)
        {
            // T2 invokes this with the reply to cpProductInfoQuery; dealT2Package runs first, then
            // DealProAccountData builds the product grid.
            dealT2Package(esbmsg, dt);
            DealProAccountData(dt);
        }

        /// <summary>
        /// 获取产品本金返回信息处理
        /// </summary>
        private void DealProAccountData(DataTable dt)
        {
            // Clears the waiting text set by cpProductInfoQuery before any result check, so the
            // text is cleared even when the reply has no rows.
            sstUserInfo("");
            if (IsHandleCreated && !(IsDisposed))
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    // A reply with no rows leaves the grid and the tabs unchanged.
                    if (dt.Rows.Count > 0)
                    {
                        // The projection runs on the pool thread and renames four reply columns:
                        // trustee_unit to 产品名称, otc_code to 产品代码, enable_balance to 账户余额 and
                        // current_balance to 账户可用. Field<decimal> throws on a DBNull in either
                        // balance column.
                        DataTable dtFormatted = dt.AsEnumerable()
                         .Select(r => new
                         {
                             产品名称 = r.Field<string>("trustee_unit"),
                             产品代码 = r.Field<string>("otc_code"),
                             账户余额 = r.Field<decimal>("enable_balance"),
                             账户可用 = r.Field<decimal>("current_balance")
                         })
                         .ToDataTable();

                        Action a = () =>
                        {

                            // Checked again on the UI thread, because the form may have closed
                            // between queuing and this delegate running.
                            if (IsHandleCreated && !(IsDisposed))
                            {
                                ProductView.DataSource = dtFormatted; ;
                                // Restores the row saved in indexCount, falling back to row 0 when
                                // the new list is shorter; see setSelectRow.
                                setSelectRow(ProductView);
                                if (dtFormatted != null)
                                {
                                    // Only a non-empty result clears the selection just restored,
                                    // switches to dfTabHolder and dfTabProductInfo, and runs the
                                    // product-info refresh handler as if its button had been
                                    // pressed.
                                    if (dtFormatted.Rows.Count > 0)
                                    {
                                     
                                        //产品信息
                                        ProductView.ClearSelection();
                                        tabGroup.SelectedTab = dfTabHolder;
                                        hsTabGroup1.SelectedTab = dfTabProductInfo;
                                        btnProductInfoFresh_Click(null, null);
                                    }
                                }

                            }
                        };
                        // BeginInvoke queues the delegate on the UI thread and returns at once, so
                        // the pool thread does not wait for the binding to finish.
                        BeginInvoke(a);
                    }
                });
            }
        }

        #region 可申购代码查询
        /// <summary>
        /// 可申购代码信息查询1
        /// </summary>
        private void ShenGouQuery1(decimal init_date)
        {
            #region 可申购代码信息查询1
            if (!T2.Connected)
            {
                sstUserInfo("交易通讯断开，请重新连接！");
            }
            sstUserInfo("正在查询可申购代码记录，请稍等...");
            // Only init_date is sent; unlike the account queries, this request carries no client
            // credentials.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, FunctionID.LS_EXTOTC_OTCAVA);
            esbmsg.SystemNo = 2;
            try
            {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableShenGou,
                        new List<string>() {
                            "init_date"
                        }, new List<object>() {
                             init_date
                        }
                        );

            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsg);
            }
            #endregion
        }

        /// <summary>
        /// 可申购代码查询成功操作
        /// </summary>
        private void OnReceivedDataTableShenGou(IT2ESBMessage esbmsg, DataTable dt)
        {
            // Reply path for ShenGouQuery1: shared handling first, then the subscribable-code
            // display.
            dealT2Package(esbmsg, dt);
            DealShenGouData(dt);
        }

        /// <summary>
        /// 可申购代码返回信息处理
        /// </summary>
        private void DealShenGouData(DataTable dt)
        {
            sstUserInfo("");
            // A null table stops here, after the status text has been cleared.
            if (dt == null) return;
            if (IsHandleCreated && !(IsDisposed))
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (dt.Rows.Count > 0)
                    {
                        //主线程
                        Action a = () =>
                        {
                            // While the subscription panel is shown, the reply is not bound here.
                            // The view switches to dfTabBuy_ShenGou, hides hsPanelMaiDanBuy and
                            // hands off to the code-refresh handler, returning before the grid
                            // code below.
                            if (hsPanelShenGou.Visible)
                            {
                                //切换申购页
                                tabGroup.SelectedTab = dfTabBuy;
                                hsTabGroup3.SelectedTab = dfTabBuy_ShenGou;
                                hsPanelMaiDanBuy.Visible = false;
                                hsPanelShenGou.Visible = true;
                                //刷新可申购代码
                                btnRefreshCodeShengou_Click(null, null);
                                return;
                            }
                            if (IsHandleCreated && !(IsDisposed))
                            {
                                // First-time setup when BondListView.IsNull() is true: both grids
                                // are indented, the reply is bound to CCBondListView, a default
                                // button is set on gridViewNewBuyBondList and dataEvent(1, 0)
                                // fires. The check below then binds the grid again.
                                if (true == BondListView.IsNull())
                                {
                                    DevUtils.gridViewIndent(BondListView, gridCCBondListColumnCollection);
                                    CCBondListView.DataSource = dt;
                                    DevUtils.gridViewIndent(CCBondListView, gridBondListColumnCollection);
                                    SetDefaultButtonThread(gridViewNewBuyBondList);
                                    dataEvent(1, 0);
                                }
                                //可申购数据显示
                                if (dt.Rows[0]["otc_code"].ToString() != ""
                                    && dt.Rows[0]["otc_code"].ToString() != null)
                                {
                                    // The reply is bound only when the first row's otc_code is not
                                    // empty; an empty first code clears CCBondListView instead. In
                                    // both cases the view ends on dfTabBuy_CC.
                                    CCBondListView.DataSource = dt;
                                    DevUtils.gridViewIndent(CCBondListView, gridBondListColumnCollection);
                                    //动态获取柜台类型
                                    dataEvent(2, 0);
                                }
                                else
                                {
                                    CCBondListView.DataSource = null;

                                }
                                //切换可申购代码页
                                tabGroup.SelectedTab = dfTabBuy;
                                hsTabGroup3.SelectedTab = dfTabBuy_CC;
                            }
                        };
                        BeginInvoke(a);
                    }
                });
            }
        }
        #endregion

        #region 产品预约查询
        /// <summary>
        /// 产品预约查询
        /// </summary>
        private void AppAccountQuery(decimal startDate, decimal endDate)
        {
            if (!T2.Connected)
            {
                sstUserInfo("交易通讯断开，请重新连接！");
            }
            sstUserInfo("正在获取预约，请稍后...");   
            // start_date_q and end_date_t carry startDate and endDate as decimals. DealBookOptData
            // calls this method with a fixed start value and today's value from
            // StringDoTransform.getRealDate.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, FunctionID.FUNC_YYXX_QUERY);
            esbmsg.SystemNo = 2;
            try
            {
                //token登录模式
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableAppAccount,
                        new List<string>() {
                            "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "op_entrust_way","start_date_q","end_date_t"
                        }, new List<object>() {
                             GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, "7",startDate,endDate
                        }
                        );

                }
                else
                {
                    //非token登录模式
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableAppAccount,
                        new List<string>() {
                            "client_id", "password", "fund_account", "op_branch_no", "branch_no", "op_entrust_way","start_date_q","end_date_t"
                        }, new List<object>() {
                             GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, "7",startDate,endDate
                        }
                        );
           
                }
                
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsg);
            }
        }

        /// <summary>
        /// 首次产品预约查询成功操作
        /// </summary>
        private void OnReceivedDataTableAppAccount(IT2ESBMessage esbmsg, DataTable dt)
        {
            // The same reply table goes first to DealAppAccountData for the grid and then to
            // appointmentHostingYear.
            dealT2Package(esbmsg, dt);
            DealAppAccountData(dt);
            appointmentHostingYear(dt);
        }

        /// <summary>
        /// 首次产品预约查询返回信息处理
        /// </summary>
        private void DealAppAccountData(DataTable dt)
        {
            sstUserInfo("");
            if (IsHandleCreated && !(IsDisposed))
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Sorts with the newest apply_date first and, within one apply_date, the
                        // earliest curr_time first. For example, rows (apply_date 5, curr_time 2),
                        // (6, 9) and (6, 3) come out as (6, 3), (6, 9), (5, 2). Both columns must
                        // be non-null for Field<decimal>.
                        DataTable dtFormatted = dt.AsEnumerable()
                        .OrderByDescending(r => r.Field<decimal>("apply_date"))
                        .ThenBy(r => r.Field<decimal>("curr_time"))
                        .Select(r => new
                        {
                                产品名称 = r.Field<string>("otc_name"),
                                产品代码 = r.Field<string>("otc_code"),
                                预约份额 = r.Field<decimal>("apply_count"),
                                预约日期 = r.Field<decimal>("apply_date"),
                                时间 = r.Field<decimal>("curr_time"),
                                状态说明 = r.Field<string>("approval_result"),
                                申请编号 = r.Field<decimal>("apply_no")
                            })
                        .ToDataTable();

                        Action a = () =>
                        {

                            if (IsHandleCreated && !(IsDisposed))
                            {
                                RevocationView.DataSource = dtFormatted;
                                DevUtils.gridViewIndent(RevocationView, GridRevocationColumnsCollection);
                            }
                        };
                        BeginInvoke(a);
                    }
                });
            }
        }

        #region 申请产品预约
        /// <summary>
        /// 托管预约
        /// </summary>
        private void AppointmentHostingCode(string otc_code, string otc_name, string trustee_unit,
                decimal issue_price, decimal apply_count, decimal apply_date,
                decimal appraisal_fare, decimal trustee_fare, decimal storage_fare,
                string picking_address, decimal latefee, string picking_type,
                string addressx, string Mobile, string accept_name)
        {
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            // op_entrust_way is sent as "4" here, while the queries and the cancel send "7".
            // apply_type is fixed to "0", otc_account comes from GlobalData.otcAccount and
            // otcexch_type comes from tradeBizUnity.otcexchTypeStr, not from parameters. The 24
            // names match the 24 values in order; apply_type and its "0" both sit at position 14,
            // counting from 0.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, FunctionID.FUNC_YYOPR_QUERY);
            esbmsg.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableBookOpr,
                        new List<string>() {
                            "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "op_entrust_way", "otc_code", "otc_name","otc_account",
                            "trustee_unit", "issue_price","apply_count", "apply_date", "appraisal_fare", "apply_type","trustee_fare", "storage_fare", "picking_address", 
                            "latefee", "picking_type", "addressx", "Mobile", "accept_name", "otcexch_type"
                        }, new List<object>() {
                             GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, "4", otc_code, otc_name,GlobalData.otcAccount,trustee_unit,
                             issue_price,apply_count, apply_date, appraisal_fare, "0",trustee_fare,storage_fare,picking_address,latefee,picking_type,
                             addressx, Mobile, accept_name, tradeBizUnity.otcexchTypeStr
                        }
                        );

                }
                else
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableBookOpr,
                        new List<string>() {
                            "client_id", "password", "fund_account", "op_branch_no", "branch_no", "op_entrust_way", "otc_code", "otc_name","otc_account",
                            "trustee_unit", "issue_price","apply_count", "apply_date", "appraisal_fare", "apply_type","trustee_fare", "storage_fare", "picking_address", 
                            "latefee", "picking_type", "addressx", "Mobile", "accept_name", "otcexch_type"
                        }, new List<object>() {
                             GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, "4", otc_code, otc_name,GlobalData.otcAccount,trustee_unit,
                             issue_price,apply_count, apply_date, appraisal_fare, "0",trustee_fare,storage_fare,picking_address,latefee,picking_type,
                             addressx, Mobile, accept_name, tradeBizUnity.otcexchTypeStr
                        }
                        );
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsg);
            }
        }

        /// <summary>
        /// 执行申请产品预约返回
        /// </summary>
        private void OnReceivedDataTableBookOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            // Reply path for AppointmentHostingCode: shared handling first, then DealBookOptData.
            dealT2Package(esbmsg, dt);
            DealBookOptData(dt);
        }

        /// <summary>
        /// 处理执行申请产品预约返回
        /// </summary>
        private void DealBookOptData(DataTable dt)
        {
            if (IsHandleCreated && !(IsDisposed))
            {
                ThreadPool.QueueUserWorkItem(o =>
                    {
                        //查询
                        if (dt.Rows.Count > 0)
                        {
                            // Any reply with rows counts as success: the tip is shown and the
                            // appointment list is requested again, so the new booking arrives
                            // through the normal OnReceivedDataTableAppAccount path. A reply with
                            // no rows shows nothing.
                            showTip("申请产品预约成功！");
                            AppAccountQuery(20100101, StringDoTransform.getRealDate(DateTime.Now));
                        }
                    });
            }
        }
        #endregion
        #region 撤销产品预约
        /// <summary>
        /// 撤销产品预约
        /// </summary>
        private void CancleAppointmentHostingCode(string client_name, decimal curr_date, decimal curr_time,
                decimal back_amount, decimal apply_count, decimal approval_count,
                string cancel_operator, decimal cancel_date, string apply_type, string apply_no)
        {
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            // Sixteen names are paired with sixteen values. apply_type and apply_no are passed as
            // the caller's strings, while the dates, time and amounts go as decimals.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, FunctionID.FUNC_CANCLE_YYOPR_QUERY);
            esbmsg.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableCancleBookOpr,
                           new List<string>() {
                            "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "op_entrust_way", "client_name", "curr_date", "curr_time", "back_amount",
                            "apply_count", "approval_count", "cancel_operator", "cancel_date", "apply_type", "apply_no"}, new List<object>() {
                               GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, "7", client_name, curr_date, curr_time, back_amount,
                               apply_count, approval_count, cancel_operator, cancel_date, apply_type, apply_no
                        }
                        );
                }
                else
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableCancleBookOpr,
                           new List<string>() {
                            "client_id", "password", "fund_account", "op_branch_no", "branch_no", "op_entrust_way", "client_name", "curr_date", "curr_time", "back_amount",
                            "apply_count", "approval_count", "cancel_operator", "cancel_date", "apply_type", "apply_no"}, new List<object>() {
                               GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, "7", client_name, curr_date, curr_time, back_amount,
                               apply_count, approval_count, cancel_operator, cancel_date, apply_type, apply_no
                        }
                        );
                }




            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsg);
            }
        }

        /// <summary>
        /// 执行撤销产品预约返回
        /// </summary>
        private void OnReceivedDataTableCancleBookOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);
            DealCancleBookOptData(dt);
        }

        /// <summary>
        /// 处理撤销产品预约返回
        /// </summary>
        private void DealCancleBookOptData(DataTable dt)
        {
            if (IsHandleCreated && !(IsDisposed))
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    // There are three handle checks: one before queuing, one on the pool thread
                    // because BeginInvoke needs a created handle, and one on the UI thread because
                    // the form can be disposed before the delegate runs.
                    if (IsHandleCreated && !(IsDisposed))
                    {
                        Action a = () =>
                        {
                            if (IsHandleCreated && !(IsDisposed))
                            {
                                // Cancel replies add to the same maiDanResponseCount as
                                // buyMaiDanOprQuery replies, whether or not they carry rows. For
                                // example, with maiDanRequestCount at 3, the first two replies
                                // raise the count to 1 and 2 and do nothing; the third makes it 3,
                                // which is not less than 3, so the full refresh runs.
                                maiDanResponseCount++;
                                if (!(maiDanResponseCount < maiDanRequestCount))
                                {
                                    btnAllFresh_Click(null, null);
                                }
                            }
                        };
                        BeginInvoke(a);
                    }
                });
            }
        }

        #endregion
        #region 撤单

        #endregion
        #region 选中索引
                /// <summary>
        /// 选中列表索引
        /// </summary>
        /// <param name="dataGridView"></param>
        private void getSelectIndexNew(GridView dataGridView)
        {
            // Saves the first entry of GetSelectedRows in indexCount. With no selection,
            // indexCount keeps whatever value it held before.
            if (dataGridView.SelectedRowsCount > 0)
            {
                indexCount = dataGridView.GetSelectedRows()[0];
            }
            
        }
        /// <summary>
        /// 选中列表索引
        /// </summary>
        /// <param name="dataGridView"></param>
        private void getSelectIndex(hsDataGridView dataGridView)
        {
            // Saves the index of the first selected row. With no selection, the earlier indexCount
            // survives and setSelectRow reuses it.
            if (dataGridView.SelectedRows.Count > 0)
            {
                indexCount = dataGridView.SelectedRows[0].Index;
            }
        }

        /// <summary>
        /// 设置选中行
        /// </summary>
        /// <param name="dataGridView"></param>
        private void setSelectRow(hsDataGridView dataGridView)
        {
            // A null or empty grid leaves both the grid and indexCount unchanged.
            if (dataGridView == null || dataGridView.Rows.Count == 0) return;
            // Clamps an index that is out of range. With 3 rows and indexCount 5, 2 < 5, so
            // indexCount resets to 0 and the first row is selected. With 3 rows and indexCount 2,
            // the third row is selected.
            if (dataGridView.Rows.Count - 1 < indexCount)
            {
                indexCount = 0;
            }
            dataGridView.Rows[indexCount].Selected = true;
        }

        /// <summary>
        /// 选中持仓记录代码
        /// </summary>
        private void getSelectHoldCode(hsDataGridView dataGridView)
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                // Expects a grid bound to a DataTable, so that DataBoundItem is a DataRowView. The
                // row's otc_code is stored as text in index for selectHoldRow.
                DataRow dataRow = (dataGridView.SelectedRows[0].DataBoundItem as DataRowView).Row;
                index = Convert.ToString(dataRow["otc_code"]);
            }
        }

        /// <summary>
        /// 选中委托编号
        /// </summary>
        private void getSelectEntrustNo(hsDataGridView dataGridView)
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                // A row bound to anything other than ObjectView<RevokeDeal> returns early and
                // leaves index unchanged.
                ObjectView<RevokeDeal> objectView = dataGridView.SelectedRows[0].DataBoundItem as ObjectView<RevokeDeal>;
                if (objectView == null)
                {
                    return;
                }
                RevokeDeal revoke = objectView.Object;
                index = Convert.ToString(revoke.entrust_no);
            }
        }
        /// <summary>
        /// 历史委托选中委托编号
        /// </summary>
        private void getSelectEntrustNoHis(hsDataGridView dataGridView)
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                // Same pattern for ObjectView<HistoryRevokeDeal>, storing its entrust_no for
                // selectEntrustRow.
                ObjectView<HistoryRevokeDeal> objectView = dataGridView.SelectedRows[0].DataBoundItem as ObjectView<HistoryRevokeDeal>;
                if (objectView == null)
                {
                    return;
                }
                HistoryRevokeDeal revoke = objectView.Object;
                index = Convert.ToString(revoke.entrust_no);
            }
        }

        /// <summary>
        /// 历史委托选中委托编号
        /// </summary>
        private void getSelectDealNoHis(hsDataGridView dataGridView)
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                // Reads ObjectView<Deal> and stores business_no; getSelectDealNo below does the
                // same for ObjectView<HistoryDeal>. selectDealRow matches the stored value later.
                ObjectView<Deal> objectView = dataGridView.SelectedRows[0].DataBoundItem as ObjectView<Deal>;
                if (objectView == null)
                {
                    return;
                }
                Deal deal = objectView.Object;
                index = Convert.ToString(deal.business_no);
            }
        }
        /// <summary>
        /// 历史委托选中委托编号
        /// </summary>
        private void getSelectDealNo(hsDataGridView dataGridView)
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                ObjectView<HistoryDeal> objectView = dataGridView.SelectedRows[0].DataBoundItem as ObjectView<HistoryDeal>;
                if (objectView == null)
                {
                    return;
                }
                HistoryDeal deal = objectView.Object;
                index = Convert.ToString(deal.business_no);
            }
        }
        /// <summary>
        /// 选中申请编号
        /// </summary>
        private void getSelectSerialNo(hsDataGridView dataGridView)
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                // Same DataRowView expectation as getSelectHoldCode, but this stores serial_no.
                DataRow dataRow = (dataGridView.SelectedRows[0].DataBoundItem as DataRowView).Row;
                index = Convert.ToString(dataRow["serial_no"]);
            }
        }

        /// <summary>
        /// 选中持有记录
        /// </summary>
        private void selectHoldRow(hsDataGridView dataGridView)
        {
            // A linear scan that selects the first row whose otc_code cell text equals index and
            // then stops. Later duplicates stay unselected, and no match selects nothing. The
            // comparison is by string, so a value saved by getSelectHoldCode matches whenever both
            // convert to the same text.
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if (index.Equals(Convert.ToString(dataGridView.Rows[i].Cells["otc_code"].Value)))
                {
                    dataGridView.Rows[i].Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 选中委托编号
        /// </summary>
        private void selectEntrustRow(hsDataGridView dataGridView)
        {
            // Same first-match search over the entrust_no cell; this pairs with getSelectEntrustNo
            // and getSelectEntrustNoHis.
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if (index.Equals(Convert.ToString(dataGridView.Rows[i].Cells["entrust_no"].Value)))
                {
                    dataGridView.Rows[i].Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 选中申请编号
        /// </summary>
        private void selectDealRow(hsDataGridView dataGridView)
        {
            // Same first-match search over the business_no cell; this pairs with getSelectDealNo
            // and getSelectDealNoHis.
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if (index.Equals(Convert.ToString(dataGridView.Rows[i].Cells["business_no"].Value)))
                {
                    dataGridView.Rows[i].Selected = true;
                    break;
                }
            }
        }
        #endregion
        #region 委托操作

        #region 申购操作
        /// <summary> 
        /// 点击执行申购操作
        /// </summary>
        private void buyOprQuery(string otcexchType)
        {
            #region 申购行为
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            IT2ESBMessage esbmsg = null;
            // Default otc_prop for the buy-panel and single-order cases; only the
            // subscription-panel case changes it.
            string strOtc_prop = "0B0";
            // Panel visibility picks the function. hsPanelMaiDanBuy is tested first, so if both
            // panels are visible it wins with 619021 and "0B0". hsPanelShenGou alone gives 619020
            // with "7B0", and neither gives 619003 with "0B0".
            if (hsPanelMaiDanBuy.Visible)
            {
                esbmsg = T2.GetT2Esbmsg(0, 619021);
            }
            else if (hsPanelShenGou.Visible)
            {
                // These fields keep the code, amount and price as they stood when the order was
                // sent, because the controls can change before the reply comes back.
                shenGouProductCode = getStockText();
                shenGouProductAmount = nupBuyAmount.Value;
                shenGouProductPrice = nupBuyPrice.Value;
                esbmsg = T2.GetT2Esbmsg(0, 619020);//批量委托
                strOtc_prop = "7B0";
            }
            else
            {
                esbmsg = T2.GetT2Esbmsg(0, 619003);//单笔委托
            }
            esbmsg.SystemNo = 2;
            try
            {
                // Order fields are read from the form at send time: getStockText() for otc_code
                // and the two numeric controls for amount and price.
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableBuyOpr,
                        new List<string>() {
                            "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price","otc_prop","otcexch_type","op_entrust_way"
                        }, new List<object>() {
                             GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11,11, getStockText(), nupBuyAmount.Value, nupBuyPrice.Value,strOtc_prop,otcexchType,"7"
                        }
                        );
                }
                else
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableBuyOpr,
                        new List<string>() {
                            "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price","otc_prop","otcexch_type","op_entrust_way"
                        }, new List<object>() {
                             GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11,11, getStockText(), nupBuyAmount.Value, nupBuyPrice.Value,strOtc_prop,otcexchType,"7"
                        }
                        );
                }
            }
            catch (Exception)
            {
                // Unlike the queries, a send failure while still connected shows a tip that the
                // order was not sent.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                else
                {
                    showTip("委托发送失败！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsg);
            }
            #endregion
        }

        /// <summary>
        /// 执行申购操作返回
        /// </summary>
        private void OnReceivedDataTableBuyOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);
            // Records which of the three functions chosen in buyOprQuery produced this reply,
            // before DealBuyOptData and entrustBuyback run.
            functionID = esbmsg.FunctionID;
            //申购成功后处理
            DealBuyOptData(dt);
            entrustBuyback(dt);
        }

        /// <summary>
        /// 执行申购操作返回后操作
        /// </summary>
        private void DealBuyOptData(DataTable dt)
        {
            #region 执行申购操作返回后操作
            if (IsHandleCreated && !(IsDisposed))
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    // After any buy reply, with or without rows, the entrust list is queried again
                    // from a pool thread.
                    EntrustQuery();
                });
            }
            #endregion
        }
        #endregion

        #region 买单操作
        /// <summary>
        /// 点击执行买单操作
        /// </summary>
        private void buyMaiDanOprQuery(string code, string otcexchType, decimal amount, decimal price, string entrustNo, string otcProp)
        {
            #region 买单行为
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            IT2ESBMessage esbmsg = null;
            // Always uses the single-order function. Code, amount, price and otc_prop come from
            // the parameters rather than the controls, and entrustNo is sent as entrust_no_bb.
            esbmsg = T2.GetT2Esbmsg(0, 619003);//单笔委托
            esbmsg.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableBuyOprMaiDan,
             new List<string>() {
                            "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price","otc_prop","otcexch_type","op_entrust_way","entrust_no_bb"
                        }, new List<object>() {
                             GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11,11, code, amount, price,otcProp,otcexchType,"7",entrustNo
                        }
                        );
                }
                else
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableBuyOprMaiDan,
             new List<string>() {
                            "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price","otc_prop","otcexch_type","op_entrust_way","entrust_no_bb"
                        }, new List<object>() {
                             GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11,11, code, amount, price,otcProp,otcexchType,"7",entrustNo
                        }
                        );
                }
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                else
                {
                    showTip("委托发送失败！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsg);
            }
            #endregion
        }
        /// <summary>
        /// 执行买单操作返回
        /// </summary>
        private void OnReceivedDataTableBuyOprMaiDan(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);
            //多档买单成功后处理
            DealBuyOptMaiDanData(dt);
        }

        /// <summary>
        /// 执行买单操作返回后操作
        /// </summary>
        private void DealBuyOptMaiDanData(DataTable dt)
        {
            #region 执行买单操作返回后操作
            if (IsHandleCreated && !(IsDisposed))
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (IsHandleCreated && !(IsDisposed))
                    {
                        Action a = () =>
                        {
                            if (IsHandleCreated && !(IsDisposed))
                            {
                                // Counts this reply toward maiDanResponseCount, as
                                // DealCancleBookOptData does. btnAllFresh_Click runs only once the
                                // count reaches maiDanRequestCount, so sending N orders gives a
                                // single refresh after the Nth reply.
                                maiDanResponseCount++;
                                if (!(maiDanResponseCount < maiDanRequestCount)) 
                                { 
                                    btnAllFresh_Click(null, null);
                                }
                            }
                        };
                        BeginInvoke(a);
                    }

                });
            }
            #endregion
        }
        #endregion

        #endregion
        #endregion
    }
}
