/*
 * Sends asynchronous T2 queries for the trading screen and routes each reply back into the form.
 * The queries cover delivery cancellation, exchange rate, bank balance, currency, funds, bank
 * accounts, sellable and buyable quantity, instrument codes, market types, shareholder account and
 * deposit address. Each request method gets a message for a function id, sets SystemNo, and sends
 * name and value lists through AsyGetDataTable. It releases the message in finally. Each reply
 * runs dealT2Package, then a Deal method that queues the table to a thread pool item and hands it
 * to a response method. GlobalData, payMentFlag and tradeBizUnity.otcexchTypeStr supply the
 * request fields, and some replies write back into GlobalData.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.Client;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote;
using Alnonex.Framework.EvviTor;
using AddIns_Global_View;
using System.Collections.Generic;
using System.Threading;
using Alnonex.Framework.IoC;

namespace Alnonex.Framework.AddIns
{
    /// <summary>
    /// 插件名称：Main_AddIns_Code  CODE界面关联事件触发函数
    /// 使用说明：一个界面文件（UI文件）如ANewView.cs若添加了附加后台操作代码功能，则添加一个代码文件aView.cs 
	/// 这两个文件关系：
    /// 1、aView.cs用于存储非显示类操作，如交易请求数据、消息处理、通信连接、行情订阅等等
    /// 2、aView.cs用于存储UI界面上通过窗体事件（如单击按钮）直接触发需要弹出其他窗体的操作（如窗体的加载，弹出消息盒子Messagebox等等）
    ///                       【注意不能操作外部窗体上的控件，这与VB.net不同，对多线程访问UI上的控件，C#有严格的限制，VB.net则可以】
    /// </summary>  
    public partial class aView : AddInPartBase
    {

        #region 撤销申请
        /// <summary>
        /// Asks the server to cancel the delivery application identified by serialNo, code and
        /// date. The outcome is not returned here; it comes back later through
        /// OnReceivedDataTableDeliveryApplyCancle.
        /// </summary>
        private void CancleDeliveryApply(decimal serialNo, string code, decimal date)
        {
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            sstUserInfo("正在进行提货申请撤销，请稍后...");
            // GetT2Esbmsg supplies the message for this function id. Every path through the try
            // below ends in ReleaseT2Esbmsg, so a send that throws still gives the message back.
            IT2ESBMessage esbmsgCode = T2.GetT2Esbmsg(0, FunctionID.LS_DELIVERY_APPLY_CANCLE);
            esbmsgCode.SystemNo = 2;
            try
            {
                // The two branches send the same eleven fields in the same order except the second
                // one: user_token when HttpCommunicationClass.isTongYiDengLu is true, password
                // otherwise.
                if (HttpCommunicationClass.isTongYiDengLu == true)
                {
                    // Names and values are matched by position, so a new field must go into both
                    // lists at the same index. Here op_branch_no and branch_no are both the fixed
                    // number 11, and op_entrust_way is the string "7".
                    T2.AsyGetDataTable(esbmsgCode, OnReceivedDataTableDeliveryApplyCancle, new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "op_entrust_way", "serial_no", "otcexch_type", "otc_account", "otc_code", "init_date" }
                    , new List<Object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, "7", serialNo, tradeBizUnity.otcexchTypeStr, GlobalData.otcAccount, code , Convert.ToDecimal(date) });
                }
                else
                {
                    T2.AsyGetDataTable(esbmsgCode, OnReceivedDataTableDeliveryApplyCancle, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "op_entrust_way", "serial_no", "otcexch_type", "otc_account", "otc_code", "init_date" }
                    , new List<Object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, "7", serialNo, tradeBizUnity.otcexchTypeStr, GlobalData.otcAccount, code, Convert.ToDecimal(date) });
                }

            }
            catch (Exception e2)
            {
                // A failed send is swallowed. The status line changes only if the connection is
                // found to be down; otherwise it keeps the "please wait" text set above.
                if (!T2.Connected)
                {

                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                // Runs after the normal path and after the early return in the catch block alike.
                T2.ReleaseT2Esbmsg(esbmsgCode);
            }
        }
        /// <summary>
        /// Every OnReceivedDataTable handler in this file has this two-step shape: dealT2Package
        /// sees the message and table first, then the table goes to the matching Deal method.
        /// </summary>
        private void OnReceivedDataTableDeliveryApplyCancle(IT2ESBMessage esbmsg, DataTable dt)
        {
            //错误信息判断
            dealT2Package(esbmsg, dt);
            DeliveryApplyCancleData(dt);
        }

        private void DeliveryApplyCancleData(DataTable dt)
        {
            // Replies that arrive before the form has a window handle, or after it is disposed,
            // are dropped. The queued work runs on a thread pool thread, not on the thread that
            // delivered the reply.
            if (this.IsHandleCreated && !this.IsDisposed)
                ThreadPool.QueueUserWorkItem(o =>
                {
                    // Checked again because the form can be disposed between queueing the item and
                    // the item starting.
                    if (this.IsDisposed) return;

                });
        }
        #endregion

        #region 换汇查询
        /// <summary>
        /// Requests the rate between moneyType and moneyTypeQ. The reply ends in DealExchangeData,
        /// which may update GlobalData.exchangeRate before exchangeRateResponse runs.
        /// </summary>
        private void exchangeRateQuery(string moneyType, string moneyTypeQ)
        {
            // When disconnected, this query returns without writing any status text.
            if (!T2.Connected)
            {
                return;
            }

            // payMentFlag 0 switches this query off; any other value lets it run.
            if (payMentFlag == 0)
                return;

            sstUserInfo("正在获取用户可用资金，请稍后...");
            IT2ESBMessage esbmsgExchange = T2.GetT2Esbmsg(0, FunctionID.LS_ASSETEXT_EXCHANGERATE_QUERY);
            esbmsgExchange.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu == true)
                {
                    T2.AsyGetDataTable(esbmsgExchange, OnReceivedDataTableExchange, new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "money_type", "money_type_q" }
                    , new List<Object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, moneyType, moneyTypeQ });
                }
                else
                {
                    T2.AsyGetDataTable(esbmsgExchange, OnReceivedDataTableExchange, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "money_type", "money_type_q" }
                    , new List<Object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, moneyType, moneyTypeQ });
                }
            }
            catch (Exception e2)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsgExchange);
            }
        }
        /// <summary>
        /// The reply path is the same as for the other queries; only the Deal method differs.
        /// </summary>
        private void OnReceivedDataTableExchange(IT2ESBMessage esbmsg, DataTable dt)
        {
            //错误信息判断
            dealT2Package(esbmsg, dt);
            DealExchangeData(dt);
        }

        /// <summary>
        /// Unlike most Deal methods here, this one copes with a null table: it skips the copy and
        /// passes null on.
        /// </summary>
        private void DealExchangeData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (this.IsDisposed) return;

                    // Works on a copy so the table handed to the callback is not read while the
                    // thread pool item runs. A reply with no rate (no table, or an error record)
                    // goes on as null, which exchangeRateResponse reports as a failed query.
                    DataTable data = dt == null || !dt.Columns.Contains("gusettable_ratio") ? null : dt.Copy();
                    // An empty reply, or a ratio that is blank or not a number, leaves the previous
                    // GlobalData.exchangeRate in place; only the first row's gusettable_ratio is used.
                    decimal ratio;
                    // Example: a first row whose gusettable_ratio is "7.1" sets exchangeRate to
                    // 7.1. A DBNull value becomes "" through Convert.ToString, fails TryParse, and
                    // leaves the rate unchanged.
                    if (data != null && data.Rows.Count > 0 && decimal.TryParse(Convert.ToString(data.Rows[0]["gusettable_ratio"]), out ratio))
                        GlobalData.exchangeRate = ratio;
                    exchangeRateResponse(data);

                });
        }
        #endregion

        #region 银行余额查询
        /// <summary>
        /// 银行余额查询
        /// </summary>
        private void getBankMoney(string password, string bankNo, string moneyType)
        {
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            sstUserInfo("正在获取银行余额，请稍后...");
            // The message is only fetched after the status text is set, so a disconnection tip and
            // the waiting text can both appear.
            IT2ESBMessage esbmsg = null;
            esbmsg = T2.GetT2Esbmsg(0, FunctionID.LS_EXTASSET_BANKFUND_REQ);
            esbmsg.SystemNo = 2;
            try
            {
                // In both branches the single password argument fills two fields, bank_password
                // and fund_password. bankNo and moneyType choose the bank and the currency.
                if (HttpCommunicationClass.isTongYiDengLu == true)
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableBankMoney, new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "bank_password", "bank_no", "money_type", "fund_password" }
                    , new List<Object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, password, bankNo, moneyType, password });
                }
                else
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableBankMoney, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "bank_password", "bank_no", "money_type", "fund_password" }
                    , new List<Object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, password, bankNo, moneyType, password });
                }

            }
            catch (Exception e)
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
        /// Same reply path as the other queries; the table ends up in DealBankMoneyData.
        /// </summary>
        private void OnReceivedDataTableBankMoney(IT2ESBMessage esbmsg, DataTable dt)
        {
            //错误信息判断
            dealT2Package(esbmsg, dt);
            DealBankMoneyData(dt);
        }

        /// <summary>
        /// Writes the bank balance into hsTextBox4.
        /// </summary>
        private void DealBankMoneyData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (this.IsDisposed) return;

                    // The copy is read, and only its first row decides the result. Example:
                    // error_no "0" with bank_money 2000 shows "2000" in hsTextBox4. error_no "-1"
                    // shows the tip with error_info appended and leaves the box unchanged.
                    DataTable data = dt.Copy();
                    // An empty reply clears the box; a refusal is shown.
                    if (data.Rows.Count > 0 && data.Columns.Contains("error_no") && Convert.ToString(data.Rows[0]["error_no"]) != "0")
                        showTip("获取转账余额失败！" + data.Rows[0]["error_info"]);
                    else if (data.Rows.Count > 0)
                        hsTextBox4.Text = Convert.ToDecimal(data.Rows[0]["bank_money"]).ToString();
                    else
                        hsTextBox4.Text = "";
                });
        }
        #endregion

        #region 币种查询
        /// <summary>
        /// Returns without sending when disconnected, when payMentFlag is 0, or when no fund
        /// account is known yet. The request carries only fund_account and branch_no, with no
        /// client credentials.
        /// </summary>
        private void moneyTypeQuery()
        {
            if (!T2.Connected)
            {
                return;
            }

            if (payMentFlag == 0)
                return;

            if (GlobalData.fundAccount == "") return;
            sstUserInfo("正在获取用户账户币种，请稍后...");
            // Uses the same function id and fields as fundQuery; only the reply path differs. The
            // two replies reach MoneyTypeResponse and balanceFundResponse respectively.
            IT2ESBMessage esbmsgMoneyType = T2.GetT2Esbmsg(0, FunctionID.ASSET_QUERY);
            esbmsgMoneyType.SystemNo = 2;
            try
            {
                T2.AsyGetDataTable(esbmsgMoneyType, OnReceivedDataTableMoneyType, new List<string> { "fund_account", "branch_no" }
                , new List<Object> { GlobalData.fundAccount, 11 });
            }
            catch (Exception e)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsgMoneyType);
            }
        }
        /// <summary>
        /// Unlike the credentialed queries, this request's reply is still screened by dealT2Package
        /// before use.
        /// </summary>
        private void OnReceivedDataTableMoneyType(IT2ESBMessage esbmsg, DataTable dt)
        {

            dealT2Package(esbmsg, dt);
            DealMoneyTypeData(dt);

        }

        /// <summary>
        /// The reply table goes to MoneyTypeResponse as received, with no copy or filtering.
        /// </summary>
        private void DealMoneyTypeData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (this.IsDisposed) return;

                    MoneyTypeResponse(dt);
                });
        }
        #endregion

        #region 资金查询
        /// <summary>
        /// 资金查询
        /// </summary>
        private void fundQuery()
        {
            if (!T2.Connected)
            {
                sstUserInfo("交易通讯断开，请重新连接！");
            }
            // An empty fund account ends the query here, after any disconnection text has already
            // been shown.
            if (GlobalData.fundAccount == "") return;
            sstUserInfo("正在获取用户可用资金，请稍后...");
            IT2ESBMessage esbmsgFund = T2.GetT2Esbmsg(0, FunctionID.ASSET_QUERY);
            esbmsgFund.SystemNo = 2;
            try
            {
                // The query is keyed only by fund account and the fixed branch 11, so it works the
                // same under either login mode.
                T2.AsyGetDataTable(esbmsgFund, OnReceivedDataTableFund, new List<string> { "fund_account", "branch_no" }
                , new List<Object> { GlobalData.fundAccount, 11 });
            }
            catch (Exception e)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsgFund);
            }
        }
        /// <summary>
        /// The reply ends up in balanceFundResponse through DealFundData.
        /// </summary>
        private void OnReceivedDataTableFund(IT2ESBMessage esbmsg, DataTable dt)
        {

            dealT2Package(esbmsg, dt);
            DealFundData(dt);

        }

        /// <summary>
        /// Hands the raw reply table to balanceFundResponse on a thread pool thread.
        /// </summary>
        private void DealFundData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (this.IsDisposed) return;

                    balanceFundResponse(dt);

                });
        }
        #endregion

        #region 银行信息查询
        /// <summary>
        /// 银行信息查询
        /// </summary>
        private void bankInfoQuery()
        {
            if (!T2.Connected)
            {
                sstUserInfo("交易通讯断开，请重新连接！");
            }
            // Needs a client account and a nonzero payMentFlag. If either is missing, the method
            // returns before any request is built.
            if (GlobalData.account == "") return;
            if (payMentFlag == 0)
                return;

            sstUserInfo("正在获取出入金银行信息，请稍后...");
            IT2ESBMessage esbmsgBank = null;
            // payMentFlag picks the function: 2 uses BANK_ACCOUNT_QUERY, and any other nonzero
            // value, for example 1, uses LS_EXTINBANKACCOUNT_INBANKACCOUNT_QUERY. Both share the
            // same fields and reply handler.
            if (payMentFlag == 2)
            {
                esbmsgBank = T2.GetT2Esbmsg(0, FunctionID.BANK_ACCOUNT_QUERY);
            }
            else
            {
                esbmsgBank = T2.GetT2Esbmsg(0, FunctionID.LS_EXTINBANKACCOUNT_INBANKACCOUNT_QUERY);
            }

            esbmsgBank.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu == true)
                {
                    T2.AsyGetDataTable(esbmsgBank, OnReceivedDataTableBank, new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "op_entrust_way" }
                    , new List<Object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, "7" });

                }
                else
                {
                    T2.AsyGetDataTable(esbmsgBank, OnReceivedDataTableBank, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "op_entrust_way" }
                    , new List<Object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, "7" });

                }
            }
            catch (Exception e)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsgBank);
            }
        }
        /// <summary>
        /// Both function ids chosen above reply here, so DealBankData cannot tell which one was
        /// used.
        /// </summary>
        private void OnReceivedDataTableBank(IT2ESBMessage esbmsg, DataTable dt)
        {

            dealT2Package(esbmsg, dt);
            DealBankData(dt);

        }

        private void DealBankData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (this.IsDisposed) return;

                    // Works on a copy, so the filtering below does not touch the table the
                    // callback received.
                    DataTable data = dt.Copy();

                    //委托类型为美金时
                    if (hsLabelComboBox1.GetValueToString(0) == "USD")
                    {
                        // A DataView over the copy applies RowFilter expressions, and ToTable
                        // builds a new table from the rows the current filter lets through.
                        DataView dv = new DataView(data);
                        dv.RowFilter = "withdraw_flag=2";
                        data = dv.ToTable();

                        dv.RowFilter = "deposit_flag=2";
                        data = dv.ToTable();
                    }
                    // inBankInfoResponse receives either the unfiltered copy or the table built by
                    // the filter.
                    inBankInfoResponse(data);
                });

        }
        #endregion

        #region 可卖数量查询
        /// <summary>
        /// Asks for the holding of the given instrument code; the result goes to sellQueryback on a
        /// thread pool thread.
        /// </summary>
        private void sellAccountQuery(string code)
        {
            if (!T2.Connected)
            {
                sstUserInfo("交易通讯断开，请重新连接！");
            }
            sstUserInfo("正在获取用户可卖数量，请稍后...");
            IT2ESBMessage esbmsgSellAccount = T2.GetT2Esbmsg(0, FunctionID.HOLD_QUERY);
            esbmsgSellAccount.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu == true)
                {
                    T2.AsyGetDataTable(esbmsgSellAccount, OnReceivedDataTableSellAccount, new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "otc_code" }
                    , new List<Object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, code });
                }
                else
                {
                    T2.AsyGetDataTable(esbmsgSellAccount, OnReceivedDataTableSellAccount, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code" }
                    , new List<Object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, code });
                }


            }
            catch (Exception e)
            {
                if (!T2.Connected)
                {

                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsgSellAccount);
            }
        }
        /// <summary>
        /// Routes the holding reply through dealT2Package and then DealSellAccountData.
        /// </summary>
        private void OnReceivedDataTableSellAccount(IT2ESBMessage esbmsg, DataTable dt)
        {
            //错误信息判断
            dealT2Package(esbmsg, dt);
            DealSellAccountData(dt);
        }

        private void DealSellAccountData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (this.IsDisposed) return;

                    sellQueryback(dt);

                });
        }
        #endregion

        #region 可买数量查询
        /// <summary>
        /// The instrument code is not a parameter: getStockText() supplies it when the value list
        /// is built. otcProp and price come from the caller and are sent as otc_prop and
        /// entrust_price.
        /// </summary>
        private void buyAccountQuery(string otcProp, decimal price)
        {
            if (!T2.Connected)
            {
                sstUserInfo("交易通讯断开，请重新连接！");
            }
            sstUserInfo("正在获取用户可买数量，请稍后...");
            IT2ESBMessage esbmsgBuyAccount = T2.GetT2Esbmsg(0, FunctionID.MAX_BUY_QUERY);
            esbmsgBuyAccount.SystemNo = 2;
            try
            {
                if (HttpCommunicationClass.isTongYiDengLu == true)
                {
                    T2.AsyGetDataTable(esbmsgBuyAccount, OnReceivedDataTableBuyAccount, new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "otc_code", "otc_prop", "entrust_price" }
                    , new List<Object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, getStockText(), otcProp, price });
                }
                else
                {
                    T2.AsyGetDataTable(esbmsgBuyAccount, OnReceivedDataTableBuyAccount, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "otc_prop", "entrust_price" }
                    , new List<Object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, getStockText(), otcProp, price });
                }

            }
            catch (Exception e)
            {
                if (!T2.Connected)
                {

                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsgBuyAccount);
            }
        }
        /// <summary>
        /// Routes the maximum-buy reply through dealT2Package and then DealBuyAccountData, which
        /// passes it to buyQueryback.
        /// </summary>
        private void OnReceivedDataTableBuyAccount(IT2ESBMessage esbmsg, DataTable dt)
        {
            //错误信息判断
            dealT2Package(esbmsg, dt);
            DealBuyAccountData(dt);
        }

        private void DealBuyAccountData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (this.IsDisposed) return;

                    buyQueryback(dt);

                });
        }
        #endregion

        #region 权益代码查询
        /// <summary>
        /// Loads all instruments for branch 11; no client credentials are sent.
        /// </summary>
        private void otcCodeQuery()
        {
            if (!T2.Connected)
            {
                sstUserInfo("交易通讯断开，请重新连接！");
            }
            // The status text names the product using GlobalData.productName.
            sstUserInfo(string.Format("正在获取所有{0}信息，请稍后...", GlobalData.productName));
            IT2ESBMessage esbmsgTradeCode = T2.GetT2Esbmsg(0, FunctionID.CODE_INFO_QUERY);
            esbmsgTradeCode.SystemNo = 2;
            try
            {
                T2.AsyGetDataTable(esbmsgTradeCode, OnReceivedDataTableOtcCode, new List<string> { "branch_no" }
                , new List<Object> { 11 });
            }
            catch (Exception e)
            {
                if (!T2.Connected)
                {
                    // This query and otcExcTypeQuery also write the disconnection to the log file;
                    // the other queries only show it in the status line.
                    GlobalData.WriteLogToFile("交易通讯断开，请重新连接！");
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsgTradeCode);
            }
        }
        /// <summary>
        /// The reply feeds both the product list and the automatic choice of instrument in
        /// DealOtcCodeData.
        /// </summary>
        private void OnReceivedDataTableOtcCode(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);
            DealOtcCodeData(dt);
        }

        /// <summary>
        /// May set the current instrument in GlobalData.
        /// </summary>
        private void DealOtcCodeData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (this.IsDisposed) return;

                    // The product list is the table the trade screens look codes up in.
                    getExchTypeFormOTCConfigback(dt);
                    DataTable data = dt.Copy();

                    // The instrument is chosen automatically only when exactly one row comes back;

                    // with none or several, the GlobalData otc fields keep their earlier values.

                    if (data.Rows.Count == 1)
                    {
                        // Example: a reply listing one instrument stores its code, name,
                        // block_lot_size, block_lot_step and otc_account. Later requests such as
                        // cpAddressInfoQuery and CancleDeliveryApply send the stored
                        // GlobalData.otcAccount.
                        GlobalData.otcCode = Convert.ToString(data.Rows[0]["otc_code"]);
                        GlobalData.otcName = Convert.ToString(data.Rows[0]["otc_name"]);
                        GlobalData.otcQyNumber = Convert.ToString(data.Rows[0]["block_lot_size"]);  //起缴数量
                        GlobalData.otcJcNumber = Convert.ToString(data.Rows[0]["block_lot_step"]);  //缴存数量
                        GlobalData.otcAccount = Convert.ToString(data.Rows[0]["otc_account"]);
                    }
                });
        }
        #endregion

        #region 权益市场查询
        /// <summary>
        /// Loads the market types for branch 11 without client credentials; the reply feeds
        /// getExchTypeFormOTCConfigbackForPrice.
        /// </summary>
        private void otcExcTypeQuery()
        {
            if (!T2.Connected)
            {
                sstUserInfo("交易通讯断开，请重新连接！");
            }
            sstUserInfo("正在获取权益市场，请稍后...");
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, FunctionID.CODE_INFO_EXCTYPE_QUERY);
            esbmsg.SystemNo = 2;
            try
            {
                T2.AsyGetDataTable(esbmsg, OnReceivedDataTableExcType, new List<string> { "branch_no" }
                , new List<Object> { 11 });
            }
            catch (Exception e)
            {
                if (!T2.Connected)
                {
                    GlobalData.WriteLogToFile("交易通讯断开，请重新连接！");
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
        /// Same reply path as the other queries; the table ends up in DealExcTypeData.
        /// </summary>
        private void OnReceivedDataTableExcType(IT2ESBMessage esbmsg, DataTable dt)
        {
            //错误信息判断
            dealT2Package(esbmsg, dt);
            DealExcTypeData(dt);
        }

        private void DealExcTypeData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (this.IsDisposed) return;

                    getExchTypeFormOTCConfigbackForPrice(dt);

                });
        }
        #endregion

        #region 股东账号查询
        /// <summary>
        /// Sends password, not user_token, whatever the value of
        /// HttpCommunicationClass.isTongYiDengLu. The reply reaches stockAccountQueryback.
        /// </summary>
        private void otcAccountQuery()
        {
            if (!T2.Connected)
            {
                sstUserInfo("交易通讯断开，请重新连接！");
            }
            sstUserInfo("正在获取股东账号，请稍后...");
            IT2ESBMessage esbmsgOtcAccount = T2.GetT2Esbmsg(0, FunctionID.FUNC_OTC_ACCOUNT);
            esbmsgOtcAccount.SystemNo = 2;
            try
            {
                T2.AsyGetDataTable(esbmsgOtcAccount, OnReceivedDataTableOtcAccount, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no" }
                , new List<Object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11 });
            }
            catch (Exception e)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsgOtcAccount);
            }
        }
        /// <summary>
        /// The shareholder account reply goes through dealT2Package and then DealOtcAccountData.
        /// </summary>
        private void OnReceivedDataTableOtcAccount(IT2ESBMessage esbmsg, DataTable dt)
        {

            dealT2Package(esbmsg, dt);
            DealOtcAccountData(dt);

        }

        private void DealOtcAccountData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                ThreadPool.QueueUserWorkItem(o =>
                {
                    if (this.IsDisposed) return;

                    stockAccountQueryback(dt);
                });
        }
        #endregion

        #region 出入金地址
        /// <summary>
        /// 出入金地址查询
        /// </summary>
        private void cpAddressInfoQuery()
        {
            // Sets no waiting text before sending, unlike the other queries. It sends whatever
            // GlobalData.otcAccount and tradeBizUnity.otcexchTypeStr hold at call time, and the
            // reply goes to OnReceivedDataTableAddAccount.
            if (!T2.Connected)
            {
                sstUserInfo("交易通讯断开，请重新连接！");
            }

            IT2ESBMessage esbmsgAddress = T2.GetT2Esbmsg(0, FunctionID.FUNC_ADDRESSPACKING_QUERY);
            esbmsgAddress.SystemNo = 2;
            try
            {
                // As in the other credentialed queries, the login mode decides whether user_token
                // or password fills the second field; the other seven fields are the same in both
                // branches.
                if (HttpCommunicationClass.isTongYiDengLu == true)
                {
                    T2.AsyGetDataTable(esbmsgAddress, OnReceivedDataTableAddAccount, new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "op_entrust_way", "otc_account", "otcexch_type" }
                    , new List<Object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, "7", GlobalData.otcAccount, tradeBizUnity.otcexchTypeStr });
                }
                else
                {
                    T2.AsyGetDataTable(esbmsgAddress, OnReceivedDataTableAddAccount, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "op_entrust_way", "otc_account", "otcexch_type" }
                    , new List<Object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, "7", GlobalData.otcAccount, tradeBizUnity.otcexchTypeStr});
                }

            }
            catch (Exception e)
            {
                if (!T2.Connected)
                {

                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                T2.ReleaseT2Esbmsg(esbmsgAddress);
            }
        }
        #endregion
    }
}
