/*
 * Sends history and price-record queries over the connection in T2 and sends every reply through
 * one shared handler. Each query method checks the connection and shows a status message. It then
 * gets a message for a function number, sets SystemNo to 2, builds parallel name and value lists,
 * and hands them off with OnReceivedDataTable as the callback, releasing the message in finally.
 * The handler reports failures through sstUserInfo. Otherwise it stores the reply's FunctionID in
 * functionID and passes the table to ShowData. priceTradeQuery also waits on isPriceReturn and
 * records in panelFourFlag which of four panels is visible.
 */
using System;
using System.Collections.Generic; // List
using System.Data; // DataTable
using System.Threading;
using System.Windows.Forms;

using Alnonex.Framework.AddIn;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.IoC;
using AddIns_Global_View;
using DevExpress.Data;

namespace Alnonex.Framework.AddIns
{
    /// <summary>
    /// 模版插件视图
    /// </summary>
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// These four panels decide panelFourFlag in priceTradeQuery, checked in the order
        /// PriceBuy, PriceSell, AgreementBuy, AgreementSell.
        /// </summary>
        private Alnonex.Framework.EvviTor.hsPanel hsPanelAgreementBuy;
        private Alnonex.Framework.EvviTor.hsPanel hsPanelAgreementSell;
        private Alnonex.Framework.EvviTor.hsPanel hsPanelPriceSell;
        private Alnonex.Framework.EvviTor.hsPanel hsPanelPriceBuy;
        /// <summary>
        /// Holds error text taken from a reply that has no table; it is reset to empty for each
        /// such reply, so an earlier message does not carry over.
        /// </summary>
        private string T2errorInfo;
        /// <summary>
        /// Set in OnReceivedDataTable just before ShowData, so it holds the function number of the
        /// latest successful reply from any of the queries here, not only the history ones.
        /// </summary>
        private int functionID; //委托历史、成交历史的functionID
        public IT2DataHandler T2;

        /// <summary>
        /// 出入金历史查询
        /// </summary>
        private void PaymentHistoryQuery(decimal begin_date, decimal end_date, string transType)
        {
            // When disconnected the query returns without showing any status message.
            if (!T2.Connected)
                return;
            sstUserInfo("正在查询出入金历史状态，请稍等...");

            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, FunctionID.HISTORY_PAYMENT_QUERY);
            //设置客户系统编号
            esbmsg.SystemNo = 2;
            // The name and value lists pair by position, so reordering one list without the other
            // sends wrong values. Only the second entry changes with isTongYiDengLu: user_token
            // with GlobalData.userToken, or password with GlobalData.password.
            try
            {
                //发送数据请求
                if (HttpCommunicationClass.isTongYiDengLu)
                    T2.AsyGetDataTable(esbmsg,
                                       OnReceivedDataTable,
                                       new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "begin_date", "end_date", "en_trans_type" },
                                       new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, begin_date, end_date, transType });
                else
                    T2.AsyGetDataTable(esbmsg,
                                       OnReceivedDataTable,
                                       new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "begin_date", "end_date", "en_trans_type" },
                                       new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, begin_date, end_date, transType });

            }
            catch (Exception)
            {
                // Exceptions are swallowed. The disconnect message appears only if the connection
                // has dropped; otherwise the earlier "querying" status stays shown.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                return;
            }
            finally
            {
                // The finally block runs on the normal path and after the catch's return, so the
                // message is released on both paths.
                T2.ReleaseT2Esbmsg(esbmsg);
            }
        }

        /// <summary>
        /// 历史委托查询
        /// </summary>
        private void OrderHistoryQuery(decimal startDate, decimal endDate)
        {
            if (!T2.Connected)
                return;
            sstUserInfo("正在查询历史委托，请稍等...");
            // Same layout as the payment query, except start_date replaces begin_date and a fixed
            // request_num replaces en_trans_type.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, 619903);
            //设置客户系统编号
            esbmsg.SystemNo = 2;
            try
            {
                //发送数据请求
                if (HttpCommunicationClass.isTongYiDengLu)
                    T2.AsyGetDataTable(esbmsg,
                                       OnReceivedDataTable,
                                       new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "start_date", "end_date", "request_num" },
                                       new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, startDate, endDate, 10000 });
                else
                    T2.AsyGetDataTable(esbmsg,
                                       OnReceivedDataTable,
                                       new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "start_date", "end_date", "request_num" },
                                       new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, startDate, endDate, 10000 });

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
        /// 历史成交查询
        /// </summary>
        private void DealHistoryQuery(decimal startDate, decimal endDate)
        {
            if (!T2.Connected)
                return;
            sstUserInfo("正在查询历史成交，请稍等...");

            // Identical to OrderHistoryQuery apart from the function number, so both replies
            // arrive at the same handler and are told apart only by functionID.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, 619904);
            //设置客户系统编号
            esbmsg.SystemNo = 2;
            try
            {
                //发送数据请求
                if (HttpCommunicationClass.isTongYiDengLu)
                    T2.AsyGetDataTable(esbmsg,
                                       OnReceivedDataTable,
                                       new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "start_date", "end_date", "request_num" },
                                       new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, startDate, endDate, 10000 });
                else
                    T2.AsyGetDataTable(esbmsg,
                                       OnReceivedDataTable,
                                       new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "start_date", "end_date", "request_num" },
                                       new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, startDate, endDate, 10000 });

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
        /// 价格确认记录查询
        /// </summary>
        private void priceTradeQuery(string buySellFlag)
        {
            if (!T2.Connected)
                return;
            sstUserInfo("正在查询定价记录，请稍等...");
            //等待初始化
            int count = 0;
            // Polls until isPriceReturn becomes true or 20 tries pass. At 100 ms per sleep that is
            // about 2 seconds, and the calling thread is blocked meanwhile.
            while (!isPriceReturn && count < 20)
            {
                Thread.Sleep(100);
                count++;
            }
            // The flag is cleared whether the wait ended by the flag or by the count, so the next
            // call waits again.
            isPriceReturn = false;
            // The first visible panel wins. If none is visible, panelFourFlag keeps its previous
            // value.
            if (hsPanelPriceBuy.Visible)
            {
                panelFourFlag = 1;
            }
            else if (hsPanelPriceSell.Visible)
            {
                panelFourFlag = 2;
            }
            else if (hsPanelAgreementBuy.Visible)
            {
                panelFourFlag = 3;
            }
            else if (hsPanelAgreementSell.Visible)
            {
                panelFourFlag = 4;
            }
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, FunctionID.PRICE_TRADE_QUERY);
            //设置客户系统编号
            esbmsg.SystemNo = 2;
            try
            {
                //发送数据请求
                if (buySellFlag == "")
                    T2.AsyGetDataTable(esbmsg,
                                       OnReceivedDataTable,
                                       new List<string> { "op_branch_no", "exchange_type", "op_entrust_way", "otc_code", "identity_type", "stock_code", "trade_mode", "trans_type" },
                                       new List<object> { 11, "9", "7", "", "", "", "", "" });
                else
                    T2.AsyGetDataTable(esbmsg,
                                       OnReceivedDataTable,
                                       new List<string> { "op_branch_no", "exchange_type", "op_entrust_way", "trans_type", "otc_code", "identity_type", "stock_code", "trade_mode" },
                                       new List<object> { 11, "9", "7", buySellFlag, "", "", "", "" });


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

        private void OnReceivedDataTable(IT2ESBMessage esbmsg, DataTable dt)
        {
            // A null message and a nonzero ErrorNo both end here with a failure message, and
            // neither updates functionID or the display.
            if (null == esbmsg)
            {
                sstUserInfo("查询失败！");
                return;

            }
            else if (esbmsg.ErrorNo != 0)
            {
                sstUserInfo("查询失败！" + esbmsg.ErrorInfo);
                return;
            }
            // With no error number but no table either, the code tries to pull readable text from
            // the error_info field of the body.
            if (null == dt)
            {
                T2errorInfo = "";
                if (esbmsg.MsgBody != null)
                {
                    IT2UnPacker up = T2.GetT2UnPacker(esbmsg.MsgBody);
                    if (!up.IsEmpty())
                    {
                        string tempStr = "";
                        string errorInfo = up.GetStr("error_info");
                        // Keeps the text between the first and second ']'. For example "[a][b]c"
                        // splits into "[a", "[b", "c"; with three pieces, pieces[1] is "[b" and
                        // Substring(1) gives "b". Fewer than three pieces keep the whole string.
                        string[] pieces = errorInfo.Split(']');
                        if (pieces.Length >= 3)
                        {
                            tempStr = pieces[1].Substring(1);
                        }
                        else
                            tempStr = errorInfo;
                        T2errorInfo = tempStr;


                    }
                    // The unpacker is released whether or not it was empty.
                    T2.ReleaseT2UnPacker(up);
                }
                // If MsgBody is null or the unpacker is empty, T2errorInfo stays empty and only
                // the bare failure text shows.
                sstUserInfo("查询失败！" + T2errorInfo);
                return;
            }
            // Recorded before ShowData so that code reached from ShowData can see which query
            // produced the table.
            functionID = esbmsg.FunctionID;
            ShowData(dt);
        }
    }
}
