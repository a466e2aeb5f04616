// Left out of the build: reply handlers as first written, against controls and helpers this view does not have (ProductView, tabGroup, BondListView, DevUtils, ObjectView<T>, ToDataTable); aView.11.cs builds them on the view's own grids.
namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Data;
    using System.Threading;
    using System.Windows.Forms;

    public partial class aView
    {
        /// <summary>
        /// 开户接口返回信息处理
        /// </summary>
        private void DealAddAccountData(DataTable dt)
        {
            if (IsHandleCreated && !(IsDisposed))
            {
                // The reply is handled on a pool thread; only the first row's return_code and
                // prompt are read, so an empty table throws there rather than on the calling
                // thread.
                ThreadPool.QueueUserWorkItem(o =>
                {
                    //HTTP请求执行返回
                    DealAddAccountData(dt.Rows[0]["return_code"].ToString(),
                                        dt.Rows[0]["prompt"].ToString(),
                                        GlobalData.account);
                });
            }
        }

        /// <summary>
        /// 获取产品本金返回信息处理
        /// </summary>
        private void DealProAccountData(DataTable dt)
        {
            sstUserInfo("");
            if (IsHandleCreated && !(IsDisposed))
            {
                // Formatting runs on a pool thread and only the grid assignment is marshalled back
                // with BeginInvoke, because controls may only be touched on the thread that owns
                // the handle.
                ThreadPool.QueueUserWorkItem(o =>
                {
                    // With no rows nothing is rebound, so the grid keeps showing the previous
                    // product list.
                    if (dt.Rows.Count > 0)
                    {
                        // The anonymous type's property names become the column headers of the new
                        // table. Field<decimal> throws if enable_balance or current_balance is
                        // DBNull.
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

                            // The handle is checked again here because the form can be closed
                            // between queueing and the delegate running.
                            if (IsHandleCreated && !(IsDisposed))
                            {
                                ProductView.DataSource = dtFormatted; ;
                                // setSelectRow restores the row index saved in indexCount, falling
                                // back to row 0 when the list has shrunk.
                                setSelectRow(ProductView);
                                if (dtFormatted != null)
                                {
                                    if (dtFormatted.Rows.Count > 0)
                                    {
                                     
                                        //产品信息
                                        ProductView.ClearSelection();
                                        tabGroup.SelectedTab = dfTabHolder;
                                        hsTabGroup1.SelectedTab = dfTabProductInfo;
                                        // Switching tabs and calling the refresh handler directly
                                        // makes the product info page reload whenever product data
                                        // arrives.
                                        btnProductInfoFresh_Click(null, null);
                                    }
                                }

                            }
                        };
                        BeginInvoke(a);
                    }
                });
            }
        }

        /// <summary>
        /// 可申购代码返回信息处理
        /// </summary>
        private void DealShenGouData(DataTable dt)
        {
            sstUserInfo("");
            // A null table returns before any thread is queued; other handlers here do not check
            // for null.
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
                            // When the subscription panel is already showing, the handler only
                            // switches to it and refreshes its code list, and the code-list grid
                            // below is left untouched.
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
                                if (true == BondListView.IsNull())
                                {
                                    DevUtils.gridViewIndent(BondListView, gridCCBondListColumnCollection);
                                    CCBondListView.DataSource = CCBondListView;
                                    DevUtils.gridViewIndent(CCBondListView, gridBondListColumnCollection);
                                    SetDefaultButtonThread(gridViewNewBuyBondList);
                                    dataEvent(1, 0);
                                }
                                //可申购数据显示
                                if (dt.Rows[0]["otc_code"].ToString() != ""
                                    && dt.Rows[0]["otc_code"].ToString() != null)
                                {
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
                        // Newest apply_date first; within one date, rows are ordered by curr_time
                        // ascending.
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
                                // The column layout is applied again after every rebind because a
                                // new DataSource regenerates the columns.
                                DevUtils.gridViewIndent(RevocationView, GridRevocationColumnsCollection);
                            }
                        };
                        BeginInvoke(a);
                    }
                });
            }
        }

        /// <summary>
        /// 选中委托编号
        /// </summary>
        private void getSelectEntrustNo(hsDataGridView dataGridView)
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                ObjectView<RevokeDeal> objectView = dataGridView.SelectedRows[0].DataBoundItem as ObjectView<RevokeDeal>;
                // The method returns quietly when the bound item is not of the expected view type,
                // and the previous index stays as it was.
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
    }
}
