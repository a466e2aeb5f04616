/*
 * Sends order requests for the aView panel and handles their replies. Each request pairs a list of
 * field names with a list of values, read from the panel's controls and GlobalData, and names a
 * response callback in the same AsyGetDataTable call. Each callback first hands the reply to
 * dealT2Package, then to a Deal...Data method. That method hops through the thread pool and back
 * onto the UI thread with BeginInvoke, and checks at every hop that the form's handle exists and
 * the form is not disposed. On the UI thread it either refocuses the stock code box or refreshes a
 * list and updates the quick-trade flag; the MaiDan sell and cancel paths instead count replies
 * and refresh everything once the counts meet.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using Microsoft.VisualBasic;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.Quote;
using Alnonex.Framework.MVP;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Alnonex.Framework.IoC;
using AddIns_Global_View;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.EvviTor;
using System.Threading;


namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        #region 卖点操作
        /// <summary>
        /// 卖点操作查询
        /// </summary>
        private void sellMaiDanOprQuery(string code, string otcexchType, decimal amount, decimal price, string entrustNo)
        {
            // If the connection is down, only a tip is shown here. The method still goes on to
            // build and send the request, and any send exception is reported by the catch block
            // below.
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }

            // The message object is taken from T2 here and handed back in the finally block.
            // SystemNo is set on it before the send.
            IT2ESBMessage messageReqMaiDan = T2.GetT2Esbmsg(0, 619003);
            messageReqMaiDan.SystemNo = 2;
            try
            {
                // The two lists are matched by position: 12 names and 12 values, so any new field
                // must go in at the same index in both. code, amount, price and entrustNo come
                // from the parameters rather than from panel controls, and entrustNo is sent as
                // entrust_no_bb. This path always sends password, with no token branch.
                T2.AsyGetDataTable(messageReqMaiDan, OnReceivedDataTableSellOprMaiDan, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way", "entrust_no_bb" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, code, amount, price, "0S0", otcexchType, "7", entrustNo });


            }
            catch (Exception sEx)
            {
                // The exception itself is not used. It only decides which message to show: a
                // reconnect prompt through sstUserInfo if the connection has dropped, or a
                // send-failed tip otherwise.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                else
                {
                    showTip("委托发送失败！");
                }
                // The return still runs the finally block, so the message object is released on
                // the failure path too.
                return;
            }
            finally
            {
                // This runs on success, on exception and after the return in catch, so every
                // message taken at the top of the method is handed back exactly once.
                T2.ReleaseT2Esbmsg(messageReqMaiDan);
            }


        }
        /// <summary>
        /// This is the reply callback named in sellMaiDanOprQuery. dealT2Package sees the package
        /// before the reply is counted toward the batch.
        /// </summary>
        private void OnReceivedDataTableSellOprMaiDan(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);

            DealSellOptMaiDanData(dt);



        }
        /// <summary>
        /// Counts MaiDan sell replies and triggers a full refresh only when maiDanResponseCount
        /// reaches maiDanRequestCount. With a request count of 3, the first two replies only
        /// increment the counter, and the third runs btnAllFresh_Click. Because the test is &gt;=,
        /// any later reply also refreshes unless the counters are changed elsewhere.
        /// </summary>
        private void DealSellOptMaiDanData(DataTable dt)
        {

            // BeginInvoke needs a created handle, and the form can close between hops. So the same
            // check is repeated before queuing, on the pool thread, and again inside the UI
            // delegate.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                            (object o) =>
                            {

                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    // BeginInvoke posts the delegate to the thread that owns the
                                    // form's handle. The counter increment and the button handler
                                    // therefore run on the UI thread, one delegate at a time.
                                    this.BeginInvoke(new MethodInvoker(() =>
                                    {

                                        if (this.IsHandleCreated && !this.IsDisposed)
                                        {
                                            maiDanResponseCount++;
                                            if (maiDanResponseCount >= maiDanRequestCount)
                                            {
                                                // The click handler is called directly with null
                                                // sender and args. It must not depend on either.
                                                btnAllFresh_Click(null, null);
                                            }
                                        }

                                    }));
                                }

                            }
                            );
            }
        }
        #endregion

        #region 撤销告警单
        /// <summary>
        /// 撤销告警单
        /// </summary>
        private void removeMaiDanOprQuery(string  entrustNo, string otcexchType)
        {
            // Same pattern as the sell path: a tip on disconnect, then the cancel request is still
            // attempted.
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }

            // This message object is released in the finally block, including after the early
            // return in catch.
            IT2ESBMessage messageReqDelete = T2.GetT2Esbmsg(0, 619023);
            messageReqDelete.SystemNo = 2;
            try
            {

                // The login mode chooses the credential field. When isTongYiDengLu is set,
                // user_token carries GlobalData.userToken; otherwise password carries
                // GlobalData.password. The other seven fields and their order are the same in both
                // branches.
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(messageReqDelete, OnReceivedDataTabledeleteOprMaiDan, new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "entrust_no", "otcexch_type", "op_entrust_way" }, new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, entrustNo, otcexchType, "7" });

                }
                else
                {
                    T2.AsyGetDataTable(messageReqDelete, OnReceivedDataTabledeleteOprMaiDan, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "entrust_no", "otcexch_type", "op_entrust_way" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, entrustNo, otcexchType, "7" });

                }

            }
            catch (Exception sEx)
            {
                // Same failure handling as the other sends, but the tip here reports a failed
                // cancel rather than a failed send.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                else
                {
                    showTip("撤单失败！");
                }
                return;
            }
            finally
            {
                // The message is released whichever branch sent it.
                T2.ReleaseT2Esbmsg(messageReqDelete);
            }


        }
        /// <summary>
        /// This is the reply callback for removeMaiDanOprQuery. It runs dealT2Package before
        /// counting the cancel reply.
        /// </summary>
        private void OnReceivedDataTabledeleteOprMaiDan(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);

            DealDeleteOptMaiDanData(dt);


        }
        /// <summary>
        /// Cancel replies use their own counter pair, separate from the sell counters, so a batch
        /// of cancels and a batch of sells do not trigger each other's refresh. With
        /// maiDanRequestRemoveCount at 2, the second reply triggers btnAllFresh_Click.
        /// </summary>
        private void DealDeleteOptMaiDanData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                            (object o) =>
                            {


                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    this.BeginInvoke(new MethodInvoker(() =>
                                    {

                                        if (this.IsHandleCreated && !this.IsDisposed)
                                        {
                                            maiDanResponseRemoveCount++;

                                            // The >= test means every reply at or past the
                                            // expected count calls the full refresh.
                                            if (maiDanResponseRemoveCount >= maiDanRequestRemoveCount)
                                            {
                                                btnAllFresh_Click(null, null);
                                            }
                                        }

                                    }));
                                }

                            }
                            );
            }

        }
        #endregion

        #region 业务操作
        /// <summary>
        /// 卖操作查询
        /// </summary>
        private void SellOprQuery(string otcexchType)
        {
            // Only a tip is shown when disconnected; the send below still runs.
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }

            IT2ESBMessage messageReqBuy = null;
            // Panel visibility selects which of the two function numbers is used. The field list
            // built below is the same either way.
            if (hsPanelMaiDanSell.Visible)
            {
                messageReqBuy = T2.GetT2Esbmsg(0, 619021);
            }
            else
            {
                messageReqBuy = T2.GetT2Esbmsg(0, 619003);
            }
            // SystemNo is set once, after either message was chosen.
            messageReqBuy.SystemNo = 2;
            try
            {

                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    // Amount and price are read from sellAmount and nudSellPrice when the request
                    // is built, so later edits to those controls do not affect the message in
                    // flight.
                    T2.AsyGetDataTable(messageReqBuy, OnReceivedDataTableSellOpr, new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way" }, new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, getStockText(), sellAmount.Value, nudSellPrice.Value, "0S0", otcexchType, "7" });

                }
                else
                {
                    T2.AsyGetDataTable(messageReqBuy, OnReceivedDataTableSellOpr, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, getStockText(), sellAmount.Value, nudSellPrice.Value, "0S0", otcexchType, "7" });

                }

            }
            catch (Exception sEx)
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
                // This releases whichever message was chosen above.
                T2.ReleaseT2Esbmsg(messageReqBuy);
            }


        }
        /// <summary>
        /// The reply goes to dealT2Package, then to DealSellOptData, then to entrustSellback, all
        /// with the same DataTable. DealSellOptData only queues work, so entrustSellback may run
        /// before that UI work does.
        /// </summary>
        private void OnReceivedDataTableSellOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);
            DealSellOptData(dt);
            entrustSellback(dt);

        }
        /// <summary>
        /// Finishes a sell on the UI thread after the same three handle checks. isEnableMakeNoUse
        /// is always cleared first, then one of three branches runs: refocus, MaiDan-panel refresh,
        /// or restoring the quick buy and sell controls.
        /// </summary>
        private void DealSellOptData(DataTable dt)
        {


            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    // This is cleared before the branch, so it is false whichever
                                    // branch follows.
                                    isEnableMakeNoUse = false;
                                    // The area and cell values are compared as fixed pairs: area
                                    // 485 or 464 with cell 1, or area 467 with cell 2. For
                                    // example, area 467 with cell 1 matches neither pair and falls
                                    // through to the refresh branch.
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        // The null test guards the Visible read. When the MaiDan
                                        // panel is showing, the list is refreshed and the upload
                                        // record is added with codeAndDate.
                                        if (hsPanelMaiDanSell != null && hsPanelMaiDanSell.Visible)
                                        {
                                            btnAllFresh_Click(null, null);
                                            // dealQuickTradeFlag is not called directly here. It
                                            // is wrapped in an Action and passed to
                                            // AddUploadRecordExecute together with codeAndDate.
                                            mysqliteConnLocal.AddUploadRecordExecute(codeAndDate, new Action(() =>
                                            {
                                                dealQuickTradeFlag();
                                            }));
                                        }
                                        else
                                        {
                                            //先恢复一键买卖
                                            nudPriceBuy.Enabled = btOptBAutoPB.Enabled;
                                            hsnBuyPriceBtAdd.Enabled = btOptBAutoPB.Enabled;
                                            hsnBuyPriceBtReduce.Enabled = btOptBAutoPB.Enabled;

                                            // The sell price box and its +/- buttons copy
                                            // btOptBAutoPS.Enabled, matching how the buy side
                                            // copies btOptBAutoPB.Enabled just above.
                                            nudPriceSSell.Enabled = btOptBAutoPS.Enabled;
                                            hsnSellPriceBtAdd.Enabled = btOptBAutoPS.Enabled;
                                            hsnSellPriceBtReduce.Enabled = btOptBAutoPS.Enabled;

                                            // The buy and sell lists are refreshed before the
                                            // quick-trade flag is updated.
                                            btnBuyQFresh_Click(null, null);
                                            btnSellRedundancyFresh_Click(null, null);

                                            dealQuickTradeFlag();
                                        }

                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }


        }
        #endregion

        #region 告警单结束

        #region 买操作
        /// <summary>
        /// 买单价操作查询
        /// </summary>
        private void buyPriceQuery(string otcexchType)
        {
            // Only a tip is shown when disconnected; the request is still attempted.
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }


            try
            {
                // This overload takes the function number directly, so there is no message object
                // to release and no finally block. In this and the following request groups,
                // fund_account is filled from GlobalData.account, while the message-based calls
                // above use GlobalData.fundAccount.
                T2.AsyGetDataTable(FunctionID.OTCTRADE_DJWT, OnReceivedDataTablePriceBuyOpr, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.account, 11, 11, getStockText(), nudPriceAmount.Value, nudPriceBuy.Value, "OB0", otcexchType, "7" });
            }
            catch (Exception sEx)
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

        }
        /// <summary>
        /// This callback runs dealT2Package and then the UI follow-up for a price buy.
        /// </summary>
        private void OnReceivedDataTablePriceBuyOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);
            DealBuyPriceOptData(dt);

        }
        /// <summary>
        /// After the three handle checks, the current area/cell pair decides between refocusing the
        /// stock box and refreshing the buy list. The same pairs are used here as in
        /// DealSellOptData.
        /// </summary>
        private void DealBuyPriceOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        // The buy refresh runs before dealQuickTradeFlag, so the
                                        // flag update sees the refreshed state.
                                        btnOptBFllush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }

        }
        #endregion

        #region 卖操作
        /// <summary>
        /// 卖单价操作查询
        /// </summary>
        private void SellPriceOprQuery(string otcexchType)
        {
            // No connection check comes before this send. A dropped connection shows up only
            // through the catch block, as a reconnect prompt through sstUserInfo.
            try
            {

                // Amount and price come from nudPriceSAmount and nudPriceSSell. There are 11 names
                // and 11 values, aligned by position.
                T2.AsyGetDataTable(FunctionID.OTCTRADE_DJWT, OnReceivedDataTableSellPriceOpr, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.account, 11, 11, getStockText(), nudPriceSAmount.Value, nudPriceSSell.Value, "OS0", otcexchType, "7" });
            }
            catch (Exception sEx)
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

        }
        private void OnReceivedDataTableSellPriceOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);
            DealSellPriceOptData(dt);

        }
        /// <summary>
        /// Mirrors DealBuyPriceOptData, but refreshes the sell list instead of the buy list.
        /// </summary>
        private void DealSellPriceOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {

                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {

                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        // The sell refresh runs before dealQuickTradeFlag.
                                        btnOptSFllush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }

                                }
                            }
                            ));
                        }
                    }
                    );
            }
        }
        #endregion
        #endregion

        #region 协议回购
        #region 协议回购买
        /// <summary>
        /// 协议回购买原额操作查询
        /// </summary>
        private void buyAgreementQuery(string otcexchType, bool flag)
        {

            try
            {
                // flag chooses which set of controls supplies the order. When true, 12 fields are
                // sent, with the promise number from tbAgreementInvPromiseNo. When false,
                // opp_stock_account and prop_seat_no are added, making 14, with values from the
                // second set of controls.
                if (flag)
                {
                    T2.AsyGetDataTable(FunctionID.OTCTRADE_DJWT, OnReceivedDataTableAgreementBuyOpr, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way", "inv_promise_no" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.account, 11, 11, getStockText(), nupAgreementBuyAmount.Value, nudAgreementBuyPrice.Value, "1B0", otcexchType, "7", tbAgreementInvPromiseNo.Text });
                }
                else
                {

                    // The last three values are taken from text boxes as typed. An empty box is
                    // sent as an empty string.
                    T2.AsyGetDataTable(FunctionID.OTCTRADE_DJWT, OnReceivedDataTableAgreementBuyOpr, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way", "inv_promise_no", "opp_stock_account", "prop_seat_no" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.account, 11, 11, getStockText(), nudAgreementBuyAmount2.Value, nudAgreementPrice2.Value, "1B0", otcexchType, "7", tbAgreementInvPromiseNo2.Text, tbAgreementAccount.Text, tbAgreementSeatNo.Text });
                }

            }
            catch (Exception sEx)
            {
                // Failure handling is the same as in the other sends: a reconnect prompt if
                // disconnected, otherwise a send-failed tip.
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

        }
        /// <summary>
        /// This callback passes the reply to dealT2Package, then to the agreement buy follow-up.
        /// </summary>
        private void OnReceivedDataTableAgreementBuyOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);
            DealBuyAgreementOptData(dt);

        }
        /// <summary>
        /// After the handle checks, the result either refocuses the stock box or calls
        /// btnAgreementBuyFlush_Click and then dealQuickTradeFlag.
        /// </summary>
        private void DealBuyAgreementOptData(DataTable dt)
        {

            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {

                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnAgreementBuyFlush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }

        }
        #endregion
        #region 协议回购卖
        //<summary>
        //协议回购卖操作查询
        //</summary>
        private void sellAgreementQuery(string otcexchType, bool flag)
        {
            try
            {
                // The same two-shape choice as buyAgreementQuery: 12 fields when flag is true, 14
                // with counterparty account and seat when false. Amounts, prices and promise
                // numbers come from the nudAgreeSell and tbAgree controls.
                if (flag)
                {
                    T2.AsyGetDataTable(FunctionID.OTCTRADE_DJWT, OnReceivedDataTableAgreementSellOpr, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way", "inv_promise_no" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.account, 11, 11, getStockText(), nudAgreeSellAmount.Value, nudAgreeSellPrice.Value, "1S0", otcexchType, "7", tbAgreeInvPromiseNo.Text });
                }
                else
                {
                    T2.AsyGetDataTable(FunctionID.OTCTRADE_DJWT, OnReceivedDataTableAgreementSellOpr, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way", "inv_promise_no", "opp_stock_account", "prop_seat_no" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.account, 11, 11, getStockText(), nudAgreeSellAmount2.Value, nudAgreeSellPrice2.Value, "1S0", otcexchType, "7", tbAgreeInvPromiseNo2.Text, tbAgreeAccount.Text, tbAgreeSeatNo.Text });
                }

            }
            catch (Exception sEx)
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

        }
        /// <summary>
        /// This callback runs dealT2Package, then DealSellAgreementOptData.
        /// </summary>
        private void OnReceivedDataTableAgreementSellOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);

            DealSellAgreementOptData(dt);



        }
        /// <summary>
        /// The sell follow-up refreshes through the same btnAgreementBuyFlush_Click handler as the
        /// buy side, then updates the quick-trade flag.
        /// </summary>
        private void DealSellAgreementOptData(DataTable dt)
        {



            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {

                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnAgreementBuyFlush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }

                                }
                            }
                            ));
                        }
                    }
                    );
            }

        }
        #endregion
        #endregion

        #region 买投资者
        //买投资者
        private void buyInvestorQuery(string otcexchType)
        {
            // The default order uses otc_prop TB0 and FunctionID.OTCTRADE_DJWT. The quick-trade
            // buy switches both the prop and the function number.
            string otcProp = "TB0";
            IT2ESBMessage messageReqBuy = null;
            // When isQuickTradeBuy is set, this becomes a plain buy: otc_prop 0B0 and function
            // 619003.
            if (isQuickTradeBuy)
            {//买操作中的普通买

                otcProp = "0B0";
                messageReqBuy = T2.GetT2Esbmsg(0, 619003);

                // The status text is set before the send, so it is already showing if the send
                // then fails.
                sstUserInfo("正在下普通买单，请稍等...");


            }
            else
            {
                messageReqBuy = T2.GetT2Esbmsg(0, FunctionID.OTCTRADE_DJWT);


                sstUserInfo("正在下投资者买单，请稍等...");

            }

            // SystemNo is set on whichever message was chosen.
            messageReqBuy.SystemNo = 2;
            try
            {
                // Both branches send the same 11 fields with amount and price from
                // nudInvestorBuyAmount and nudInvestorBuyPrice. Only otcProp and the message
                // differ.
                T2.AsyGetDataTable(messageReqBuy, OnReceivedDataTableInvestorBuyOpr,
                    new List<string> { "client_id", "password", "fund_account", 
                        "op_branch_no", "branch_no", "otc_code", "entrust_amount", 
                        "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way" },

                    new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 
                        11, 11,
                         getStockText(), nudInvestorBuyAmount.Value, nudInvestorBuyPrice.Value, otcProp, otcexchType , "7" });


            }
            catch (Exception sEx)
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


        }
        /// <summary>
        /// This callback runs dealT2Package, then DealBuyInvestorOptData.
        /// </summary>
        private void OnReceivedDataTableInvestorBuyOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);
            DealBuyInvestorOptData(dt);

        }
        /// <summary>
        /// After the handle checks, the result either refocuses the stock box or refreshes through
        /// btnNoBuyOtherFlush_Click and then dealQuickTradeFlag.
        /// </summary>
        private void DealBuyInvestorOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {

                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnNoBuyOtherFlush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }



        }
        #endregion

        #region 卖投资者
        /// <summary>
        /// 卖投资者查询
        /// </summary>
        private void SellInvestorOprQuery(string otcexchType)
        {
            // The sell counterpart of buyInvestorQuery: TS0 with OTCTRADE_DJWT by default.
            string otcProp = "TS0";
            IT2ESBMessage messageReqBuy = null;
            // When isQuickTradeSell is set, it becomes a plain sell: otc_prop 0S0 and function
            // 619003.
            if (isQuickTradeSell)
            {//卖操作中的普通卖

                otcProp = "0S0";
                messageReqBuy = T2.GetT2Esbmsg(0, 619003);
                sstUserInfo("正在下普通卖单，请稍等...");


            }
            else
            {
                messageReqBuy = T2.GetT2Esbmsg(0, FunctionID.OTCTRADE_DJWT);
                sstUserInfo("正在下投资者卖单，请稍等...");

            }

            messageReqBuy.SystemNo = 2;
            try
            {

                // Amount and price come from nudInvestorSellAmount and nudInvestorSellPrice. The
                // field list matches the buy path.
                T2.AsyGetDataTable(messageReqBuy, OnReceivedDataTableSellInvestorOpr,
                   new List<string> { "client_id", "password", "fund_account", 
                        "op_branch_no", "branch_no", "otc_code", "entrust_amount", 
                        "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way" },

                    new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 
                        11, 11,
                         getStockText(), nudInvestorSellAmount.Value, nudInvestorSellPrice.Value, otcProp, otcexchType , "7" });

            }
            catch (Exception sEx)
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


        }
        /// <summary>
        /// This callback runs dealT2Package, then DealSellInvestorOptData.
        /// </summary>
        private void OnReceivedDataTableSellInvestorOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);

            DealSellInvestorOptData(dt);



        }
        /// <summary>
        /// Uses the same btnNoBuyOtherFlush_Click refresh as the investor buy and market-maker
        /// results.
        /// </summary>
        private void DealSellInvestorOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {

                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnNoBuyOtherFlush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }

                                }
                            }
                            ));
                        }
                    }
                    );
            }

        }
        #endregion

        #region 买做市
        /// <summary>
        /// 做市商查询
        /// </summary>
        private void MarketOprQuery(string otcexchType)
        {



            // Up to two independent requests are sent, and both name OnReceivedDataTableMarketOpr
            // as the callback. If the buy send throws, the catch returns and the sell side is not
            // sent.
            try
            {
                //买方
                if (nudMakerBuyPrice.Value != 0 && nudMakerBuyAmount.Value != 0)
                {

                    // This is sent only when the buy price and buy amount are both nonzero. For
                    // example, price 10.5 with amount 0 sends nothing for this side.
                    T2.AsyGetDataTable(FunctionID.OTCTRADE_DJWT, OnReceivedDataTableMarketOpr, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.account, 11, 11, getStockText(), nudMakerBuyAmount.Value, nudMakerBuyPrice.Value, "MB0", otcexchType, "7" });


                }

                //卖方
                if (nudMakerSellPrice.Value != 0 && nudMakerPriceAmount.Value != 0)
                {
                    // The sell side is tested on its own. With price 10.6 and amount 1000 it is
                    // sent even if the buy side was skipped, giving one reply and one
                    // DealMarketOptData run.
                    T2.AsyGetDataTable(FunctionID.OTCTRADE_DJWT, OnReceivedDataTableMarketOpr, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.account, 11, 11, getStockText(), nudMakerPriceAmount.Value, nudMakerSellPrice.Value, "MS0", otcexchType, "7" });

                }



            }
            catch (Exception sEx)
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


        }
        /// <summary>
        /// This callback is shared by the buy and sell market-maker requests, so it runs once per
        /// reply.
        /// </summary>
        private void OnReceivedDataTableMarketOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);

            DealMarketOptData(dt);



        }
        /// <summary>
        /// After the handle checks, each reply either refocuses the stock box or refreshes through
        /// btnNoBuyOtherFlush_Click and then dealQuickTradeFlag.
        /// </summary>
        private void DealMarketOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnNoBuyOtherFlush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }
        }
        #endregion

        #region 买护宝
        /// <summary>
        /// 买护宝
        /// </summary>
        private void buyHuBaoQuery(string otcexchType)
        {

            try
            {
                // HuBao buy sends the same otc_prop MB0 as the market-maker buy side. Amount and
                // price come from nudHuBaoBuyAmount and nudHuBaoBuyPrice.
                T2.AsyGetDataTable(FunctionID.OTCTRADE_DJWT, OnReceivedDataTableHuBaoBuyOpr, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.account, 11, 11, getStockText(), nudHuBaoBuyAmount.Value, nudHuBaoBuyPrice.Value, "MB0", otcexchType, "7" });



            }
            catch (Exception sEx)
            {
                // The same reporting as the other sends: a reconnect prompt if the connection has
                // dropped, a send-failed tip otherwise.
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


        }
        /// <summary>
        /// This callback runs dealT2Package, then DealBuyHuBaoOptData.
        /// </summary>
        private void OnReceivedDataTableHuBaoBuyOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);

            DealBuyHuBaoOptData(dt);



        }
        /// <summary>
        /// After the handle checks, the result either refocuses the stock box or refreshes the
        /// HuBao buy list and then the quick-trade flag.
        /// </summary>
        private void DealBuyHuBaoOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        // The list refresh runs before dealQuickTradeFlag.
                                        btnHuBaoBFllush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }
        }
        #endregion

        #region 卖护宝
        /// <summary>
        /// 卖护宝
        /// </summary>
        private void sellHuBaoQuery(string otcexchType)
        {

            try
            {


                // HuBao sell sends otc_prop MS0, the same value as the market-maker sell side.
                // Amount and price come from nudHuBaoSellAmount and nudHuBaoSellPrice.
                T2.AsyGetDataTable(FunctionID.OTCTRADE_DJWT, OnReceivedDataTableHuBaoSellOpr, new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "otc_code", "entrust_amount", "entrust_price", "otc_prop", "otcexch_type", "op_entrust_way" }, new List<object> { GlobalData.account, GlobalData.password, GlobalData.account, 11, 11, getStockText(), nudHuBaoSellAmount.Value, nudHuBaoSellPrice.Value, "MS0", otcexchType, "7" });



            }
            catch (Exception sEx)
            {
                // A dropped connection gets a reconnect prompt; any other failure gets a
                // send-failed tip.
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


        }
        /// <summary>
        /// This is the reply callback named in sellHuBaoQuery.
        /// </summary>
        private void OnReceivedDataTableHuBaoSellOpr(IT2ESBMessage esbmsg, DataTable dt)
        {
            // dealT2Package runs first, as in every other callback here.
            dealT2Package(esbmsg, dt);

            // The HuBao sell follow-up receives the same DataTable after dealT2Package.
            DealHuBaoSellOptData(dt);



        }
        #endregion

    }
}
