/*
 * Sends bank transfer, transfer-cancel, transfer-query and password-change requests over the T2
 * connection, and turns the replies into tips, status text and grid contents. It also holds a set
 * of DataTable helpers that add row numbers, totals and display columns. Asynchronous requests
 * take a message from T2.GetT2Esbmsg, send it with AsyGetDataTable and release it in finally. Each
 * reply goes to an OnReceived callback, which passes it through dealT2Package and then on to a
 * Deal method. The Deal methods check that the form handle exists, queue work on the thread pool,
 * and use BeginInvoke to touch controls on the UI thread. dealT2Package and dealT2PackageJRES
 * share the T2errorInfo field, and returnDealDt fills DictionaryHold and adds the rowNumber and
 * YKBI columns that returnHeJiDT expects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Alnonex.Framework.UIFrame;
using AddIns_Global_View;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        #region 竞价处理方法

        /// <summary>
        /// Ignores dt entirely: whenever the form has a handle and isn't disposed, it queues a pool
        /// work item that shows the same success tip, whatever the table holds.
        /// </summary>
        private void DealHuBaoSellOptData(DataTable dt)//处理互保卖权行权数据
        {
            if (IsHandleCreated && !IsDisposed)
            {
                ThreadPool.QueueUserWorkItem(no=>
                {
                    showTip("互保卖权行权成功！");
                });
            }
            
        }

        /// <summary>
        /// 银证转入(HK)：input是money，branch_no，fund_account，client_id，password，
        /// op_branch_no，op_entrust_way，occur_balance，bank_no，bank_account，trans_type
        /// </summary>
        private void PaymentInOperate(string bankNo, string bankAccount, decimal amount, string transType)
        {
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            // Each message from T2.GetT2Esbmsg goes back through ReleaseT2Esbmsg in the finally
            // block, which runs on the normal path and on the catch's early return alike. SystemNo
            // is set to 2 on every message this file takes.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg((int)EnumT2.Normal, FunctionID.LS_EXTINBANKACCOUNT_FUND_APPLY);
            esbmsg.SystemNo = 2;
            // The name and value lists pair by position: the nth name gets the nth value, so a new
            // field must go into both lists at the same index. op_branch_no and branch_no get 11
            // in each request here that carries them.
            try
            {
                // The reply arrives in OnReceivedDataTablePaymentInHK, which reports errors first
                // and shows the tip only when the request succeeded.
                T2.AsyGetDataTable(
                    esbmsg,
                    OnReceivedDataTablePaymentInHK,
                    new List<string>
                    {  
                        "client_id",
                        "password",
                        "fund_account",
                        "op_branch_no",
                        "branch_no",
                        "bank_no",
                        "bank_account",
                        "occur_balance",
                        "trans_type",
                        "op_entrust_way"
                    },
                    new List<object>
                    {  
                        GlobalData.account,
                        GlobalData.password,
                        GlobalData.fundAccount,
                        11,
                        11,
                        bankNo,
                        bankAccount,
                        amount,
                        transType,
                        "7"
                    }
                 );
            }
            catch (Exception)
            {
                // Only a dropped connection is reported; any other exception from the send is
                // swallowed without a message, and the finally block still releases the message.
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
        /// 入金请求的回调函数
        /// </summary>
        private void OnReceivedDataTablePaymentInHK(IT2ESBMessage esbmsg, DataTable dt)
        { if (dealT2Package(esbmsg, dt)) DealPaymentInHKData(dt); }

        /// <summary>
        /// 银证转入(HK)，另起线程操作
        /// </summary>
        private void DealPaymentInHKData(DataTable dt)
        {
            // BeginInvoke needs a created window handle and throws otherwise, so this guard skips
            // all reply handling on a form that has no handle yet or is disposed.
            if (IsHandleCreated && !IsDisposed)
            {
                ThreadPool.QueueUserWorkItem(no =>
                {
                    // Failure is read from the first row only: the table must have rows, an
                    // error_no column and a value whose text isn't "0". A table without error_no
                    // counts as accepted. Whichever tip is shown, the refresh below still runs.
                    if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("error_no") && Convert.ToString(dt.Rows[0]["error_no"]) != "0")
                        showTip("出入金失败！" + dt.Rows[0]["error_info"]);
                    else
                    showTip("银证转入（hk）请求已接受！");
                    // btnAllFresh_Click is a UI handler, so it is marshalled onto the UI thread
                    // with BeginInvoke instead of running on the pool thread; it gets a null
                    // sender and null args.
                    BeginInvoke(new Action(() => btnAllFresh_Click(null, null)));
                });
            }

        }

        //银证转入撤销(HK)：input是fund_account，client_id，password，
        //op_branch_no，branch_no，serial_no_t，build_date，op_entrust_way
        private void PaymentInCancle(string serial_no_t, decimal build_date)
        {
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            // Carries the same client fields as PaymentInOperate; the transfer to cancel is named
            // by the serial_no_t and build_date the caller passes in.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg((int)EnumT2.Normal, FunctionID.LS_EXTINBANKACCOUNT_FUND_CANCEL);
            esbmsg.SystemNo = 2;
            try
            {
                T2.AsyGetDataTable(
                    esbmsg,
                    OnReceivedDataTablePaymentCancleHK,
                    new List<string>
                    {  
                        "client_id",
                        "password",
                        "fund_account",
                        "op_branch_no",
                        "branch_no",
                        "serial_no_t",
                        "build_date",
                        "op_entrust_way"
                    },
                    new List<object>
                    {  
                        GlobalData.account,
                        GlobalData.password,
                        GlobalData.fundAccount,
                        11,
                        11,
                        serial_no_t,
                        build_date,
                        "7"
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
        }

        /// <summary>
        /// This callback reports any error, and confirms the cancel only when it succeeded.
        /// </summary>
        private void OnReceivedDataTablePaymentCancleHK(IT2ESBMessage esbmsg, DataTable dt)
        { if (dealT2Package(esbmsg, dt)) DealPaymentCancleHKData(dt); }

        private void DealPaymentCancleHKData(DataTable dt)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                ThreadPool.QueueUserWorkItem(no =>
                {
                    // Same first-row error test as DealPaymentInHKData; only the tip texts differ,
                    // and the refresh runs on both outcomes.
                    if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("error_no") && Convert.ToString(dt.Rows[0]["error_no"]) != "0")
                        showTip("出入金撤单失败！" + dt.Rows[0]["error_info"]);
                    else
                    showTip("银证转入（hk）撤销已接受！");
                    BeginInvoke(new Action(() => btnAllFresh_Click(null, null)));
                });
            }

        }

        /// <summary>
        /// 银证转入(BF)：input是money_type，branch_no，bank_no，fund_account，client_id，password，
        /// op_branch_no，op_entrust_way，occur_balance，transfer_direction
        /// </summary>
        private void PaymentInOperateBF(string bankNo, string moneyType, decimal amount, string transType, string fundPassword)
        {
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            // Function 333000 is written as a number literal, unlike the FunctionID constants used
            // for the HK calls; the reply goes to OnReceivedDataTablePaymentInBF.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg((int)EnumT2.Normal, 333000);
            esbmsg.SystemNo = 2;
            try
            {
                // Both branches send the same eleven fields in the same order except the second.
                // With isTongYiDengLu set, GlobalData.userToken goes in a user_token field in
                // place of the stored password. transType is sent as transfer_direction, and
                // fundPassword goes as a field of its own.
                if (HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(
                    esbmsg,
                    OnReceivedDataTablePaymentInBF,
                    new List<string>
                    {  
                        "client_id",
                        "user_token",
                        "fund_account",
                        "op_branch_no",
                        "branch_no",
                        "bank_no",
                        "money_type",
                        "occur_balance",
                        "transfer_direction",
                        "op_entrust_way",
                        "fund_password"
                    },
                    new List<object>
                    {  
                        GlobalData.account,
                        GlobalData.userToken,
                        GlobalData.fundAccount,
                        11,
                        11,
                        bankNo,
                        moneyType,
                        amount,
                        transType,
                        "7",
                        fundPassword
                    }
                 );
                }else
                {
                    T2.AsyGetDataTable(
                    esbmsg,
                    OnReceivedDataTablePaymentInBF,
                    new List<string>
                    {  
                        "client_id",
                        "password",
                        "fund_account",
                        "op_branch_no",
                        "branch_no",
                        "bank_no",
                        "money_type",
                        "occur_balance",
                        "transfer_direction",
                        "op_entrust_way",
                        "fund_password"
                    },
                    new List<object>
                    {  
                        GlobalData.account,
                        GlobalData.password,
                        GlobalData.fundAccount,
                        11,
                        11,
                        bankNo,
                        moneyType,
                        amount,
                        transType,
                        "7",
                        fundPassword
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
        /// As with the HK callbacks, DealPaymentInBFData runs only when dealT2Package reports
        /// ErrorNo 0 and a non-null table.
        /// </summary>
        private void OnReceivedDataTablePaymentInBF(IT2ESBMessage esbmsg, DataTable dt)
        { if (dealT2Package(esbmsg, dt)) DealPaymentInBFData(dt); }

        private void DealPaymentInBFData(DataTable dt)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                ThreadPool.QueueUserWorkItem(no =>
                {
                    // payMentTrade is read when the reply is handled on the pool thread, not when
                    // the request was sent, so the failure text follows its value at that moment:
                    // "in" picks the first failure text, anything else picks the second. The
                    // success tip doesn't depend on it.
                    if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("error_no") && Convert.ToString(dt.Rows[0]["error_no"]) != "0")
                        showTip((payMentTrade.Equals("in") ? "入金失败！" : "出金失败！") + dt.Rows[0]["error_info"]);
                    else
                    showTip("银证转入（bf）请求已接受！");
                    BeginInvoke(new Action(() => btnAllFresh_Click(null, null)));
                });
            }
        }

        //入金历史查询：input是client_id,password,fund_account,op_branch_no,branch_no,start_date,end_date
        private void PaymentHistoryQueryHK(decimal startDate, decimal endDate, string transType)
        {

            // Unlike the transfer methods, a lost connection ends this query silently, with no tip
            // and no status text.
            if (!T2.Connected)
            {
                return;
            }
            // DealHisPayData clears this status text when the reply is handled, whether or not the
            // query succeeded.
            sstUserInfo("正在查询出入金历史状态，请稍等...");
            // Query function 619710 is written as a number literal.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg((int)EnumT2.Normal, 619710);
            esbmsg.SystemNo = 2;
            try
            {
                // With transType "03" the request carries only the seven account and date fields.
                // Any other value, empty included, adds trans_type as an eighth field.
                if(transType == "03")
                T2.AsyGetDataTable(
                    esbmsg,
                    OnReceivedDataTableHisPay,
                    new List<string>
                    {   "client_id",
                        "password",
                        "fund_account",
                        "op_branch_no",
                        "branch_no",
                        "start_date",
                        "end_date"
                    },
                    new List<object>
                    { 
                            GlobalData.account,
                            GlobalData.password,
                            GlobalData.fundAccount,
                            11,
                            11,
                            startDate,
                            endDate
                        }
                 );
                else
                  T2.AsyGetDataTable(
                    esbmsg,
                    OnReceivedDataTableHisPay,
                    new List<string>
                    {   "client_id",
                        "password",
                        "fund_account",
                        "op_branch_no",
                        "branch_no",
                        "start_date",
                        "end_date"
                        ,
                        "trans_type"
                    },
                    new List<object>
                    { 
                            GlobalData.account,
                            GlobalData.password,
                            GlobalData.fundAccount,
                            11,
                            11,
                            startDate,
                            endDate
                            ,
                            transType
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
        }
        /// <summary>
        /// The result of dealT2Package is ignored here, so DealHisPayData runs even after a
        /// failure. A null table passes through addRowNumber unchanged, so the grid is bound to
        /// null and shows nothing.
        /// </summary>
        private void OnReceivedDataTableHisPay(IT2ESBMessage esbmsg, DataTable dt)
        { dealT2Package(esbmsg, dt); DealHisPayData(dt); }
        private void DealHisPayData(DataTable dt)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                ThreadPool.QueueUserWorkItem(no =>
                {
                    // Clearing the status text and binding the grid both touch controls, so both
                    // go inside BeginInvoke. addRowNumber first adds or refills a 1-based
                    // rowNumber column.
                    BeginInvoke(new Action(() => { sstUserInfo(""); dgvPaymentHisToryQueryHK.DataSource = addRowNumber(dt); }));
                });
            }
        }

        //出入金查询：input是client_id,password,fund_account,op_branch_no,branch_no,start_date,end_date
        private void PaymentQueryHK(decimal startDate, decimal endDate, string transType)
        {

            // Same silent return on a lost connection as PaymentHistoryQueryHK.
            if (!T2.Connected)
            {
                return;
            }
            // The status line is updated before the request is sent. The reply fills the grid of
            // the visible panel.
            sstUserInfo("正在查询出入金当日状态，请稍等...");
            // Unlike the history query, trans_type is always sent, whatever transType holds.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg((int)EnumT2.Normal, FunctionID.LS_EXTINBANKACCOUNT_FUND_APPLY_QUERY);
            esbmsg.SystemNo = 2;
            try
            {
                T2.AsyGetDataTable(
                    esbmsg,
                    OnReceivedDataTablePay,
                    new List<string>
                    {   "client_id",
                        "password",
                        "fund_account",
                        "op_branch_no",
                        "branch_no",
                        "start_date",
                        "end_date",
                        "trans_type"
                    },
                    new List<object>
                    { 
                            GlobalData.account,
                            GlobalData.password,
                            GlobalData.fundAccount,
                            11,
                            11,
                            startDate,
                            endDate,
                            transType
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
        }
        /// <summary>
        /// Like the history callback, this ignores dealT2Package's result, so a failed query still
        /// rebinds the grid, with null when no table came back.
        /// </summary>
        private void OnReceivedDataTablePay(IT2ESBMessage esbmsg, DataTable dt)
        {dealT2Package(esbmsg, dt);  DealPayData(dt);}
        private void DealPayData(DataTable dt)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                ThreadPool.QueueUserWorkItem(no =>
                {
                    // The target grid is chosen at reply time: dgvPaymentQueryHK1 while
                    // hsPanelBankToExHK is visible, otherwise dgvPaymentQueryHK2. Switching panels
                    // between request and reply therefore sends the rows to the other grid.
                    BeginInvoke(new Action(() => { sstUserInfo(""); (hsPanelBankToExHK.Visible ? dgvPaymentQueryHK1 : dgvPaymentQueryHK2).DataSource = addRowNumber(dt); }));
                });
            }
        }
        #endregion

        /// <summary>
        /// 修改密码(HK)
        /// </summary>
        private void changePassword(string password,string newPassword,string passwordType)//passwordType为0是资金密码，为2是交易密码
        {
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            // Unlike the other requests this one is synchronous, so the calling thread waits up to
            // the 5000 ms passed to GetDataTable. The current password sent is the one given as an
            // argument, not GlobalData.password.
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg((int)EnumT2.Normal, FunctionID.CHANGE_PASSWORD);
            esbmsg.SystemNo = 2;
            try
            {
                //同步委托，超时时间请根据需要设置
                DataTable dt = T2.GetDataTable(esbmsg,
                                                    new List<string>
                    {
                        "client_id",
                        "password", 
                        "fund_account",
                        "op_branch_no",
                        "branch_no",
                        "password_type",
                        "new_password"
                    },
                                                    new List<object>
                    {  
                        GlobalData.account,
                        password,
                        GlobalData.fundAccount,
                        11, 
                        11, 
                        passwordType, 
                        newPassword
                    },
                                                    5000);
                // A null or empty table shows no box and leaves the page as it is. Only a table
                // with at least one row reaches the success or failure box and the page change.
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    // Success means either that there is no error_no column at all, or that its
                    // first-row value is "0". Anything else shows error_info from that row.
                    if (!(dr.Table.Columns.Contains("error_no")) || Convert.ToString(dr["error_no"]) == "0")
                    {
                        // Only a change with passwordType "2" updates GlobalData.password, which
                        // the later requests here send as their password field; the new value is
                        // read from the tbNewPassword box.
                        if(passwordType == "2")
                        {
                            GlobalData.password = tbNewPassword.Value;
                        }
                        MessageBox.Show("密码修改成功！", "密码修改成功",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("密码修改失败！" + Convert.ToString(dr["error_info"]),
                            "密码修改失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Runs after either box, so success and failure leave the password page the
                    // same way.
                    btnChangePasswordCancel_Click(null, null);//改完密码跳转到查持仓界面

                }
            }
            catch 
            {
                // Any exception from the call or from handling its result ends here, and
                // dealT2PackageJRES builds the failure box from the message body.
                dealT2PackageJRES(esbmsg);
            }

            
        }

        /// <summary>
        /// 处理t2报文异常(JRES)
        /// </summary>
        private void dealT2PackageJRES(IT2ESBMessage esbmsg)
        {
            if (esbmsg == null)
            {
                MessageBox.Show("密码修改失败！", "密码修改失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // With no message body, no box is shown at all.
            if (esbmsg.MsgBody != null)
            {
                IT2UnPacker unpacker = T2.GetT2UnPacker(esbmsg.MsgBody);
                if (unpacker.IsEmpty() == false)
                {
                    string errorInfoAll = "";
                    // The error text is cut by splitting on ']'. With three or more pieces, the
                    // second piece minus its first character is kept: "[a][b]c" splits into "[a",
                    // "[b" and "c", giving "b". With fewer pieces the whole text is used.
                    string error_info = unpacker.GetStr("error_info");
                    string[] split = error_info.Split(new char[] { ']' });
                    if (split.Length >= 3)
                    {
                        errorInfoAll = split[1].Substring(1);
                    }
                    else
                    {
                        errorInfoAll = error_info;
                    }
                    // T2errorInfo is a shared field. When the body unpacks empty it isn't updated,
                    // so the box below shows whatever text an earlier failure left there.
                    T2errorInfo = errorInfoAll;
                }
                // The unpacker is released before the message box, which blocks until the user
                // closes it.
                T2.ReleaseT2UnPacker(unpacker);
                MessageBox.Show("密码修改失败！" + T2errorInfo,
                            "密码修改失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 处理t2报文异常; true when the request succeeded (no ErrorNo and a table came back)
        /// </summary>
        private bool dealT2Package(IT2ESBMessage esbmsg, DataTable dt)
        {
            if (esbmsg == null)
            {
                sstUserInfo("委托失败！");
            }
            // Either a non-zero ErrorNo or a missing table counts as failure and writes the
            // message's ErrorInfo to the status line.
            if (esbmsg.ErrorNo != 0 || dt == null)
            {
                sstUserInfo("委托失败！" + esbmsg.ErrorInfo);
            }

            // The body is unpacked only when no table came back. The parsed text goes to
            // T2errorInfo and is only stored, never displayed, by this method.
            if (dt == null)
            {
                if (esbmsg.MsgBody != null)
                {
                    IT2UnPacker unpacker = T2.GetT2UnPacker(esbmsg.MsgBody);
                    if (unpacker.IsEmpty() == false)
                    {
                        string errorInfoAll = "";
                        string error_no = unpacker.GetStr("error_no");
                        // Error number 356624 gets a fixed message in place of the parsed
                        // error_info. Any other number uses the same ']' splitting as
                        // dealT2PackageJRES.
                        if (error_no == "356624")
                        {
                            errorInfoAll = "预约申请失败，此藏品不允许多笔委托。若想继续委托，请在撤销原有预约后，重新提交预约申请。";
                        }
                        else
                        {
                            string error_info = unpacker.GetStr("error_info");
                            string[] split = error_info.Split(new char[] { ']' });
                            if (split.Length >= 3)
                            {
                                errorInfoAll = split[1].Substring(1);
                            }
                            else
                            {
                                errorInfoAll = error_info;
                            }
                        }
                        T2errorInfo = errorInfoAll;
                    }
                    T2.ReleaseT2UnPacker(unpacker);
                }
            }
            // A non-null table with ErrorNo 0 is success even if the table itself carries a
            // non-zero error_no; the Deal methods check that column afterwards.
            return esbmsg.ErrorNo == 0 && dt != null;
        }

        private void sendSynchronize(string transType, string requestFlag)
        {
            //批量交易委托查询：input是
            //op_branch_no，exchange_type，op_entrust_way，otc_code,identity_type,
            //stock_code,trade_mode,trans_type
            try
            {

                // This overload takes the function ID and the field lists directly, with no
                // message object, so nothing is released afterwards. The call blocks for up to
                // 5000 ms, and the four empty strings send blank otc_code, identity_type,
                // stock_code and trade_mode values.
                DataTable dt = T2.GetDataTable(
                        new List<string>()
                        {  
                            "op_branch_no",
                            "exchange_type", 
                            "op_entrust_way",
                            "otc_code",
                            "identity_type",
                            "stock_code",
                            "trade_mode",
                            "trans_type"
                        },
                        new List<object>()
                {  
                    11,
                    "9", 
                    "7",
                    "",
                    "",
                    "",
                    "",
                    transType
                }
                        , FunctionID.PRICE_TRADE_QUERY, 5000);//同步委托，超时时间请根据需要设置
                // A null or empty result, or any exception, which the catch swallows, leaves the
                // chosen grid showing its previous rows. requestFlag must match one of the four
                // names exactly, case included, or the table is dropped.
                if (dt != null && dt.Rows.Count > 0)
                {
                    if(requestFlag.Equals("priceBuy")){
                        dgvPriceBuy.DataSource = dt;
                    } else if (requestFlag.Equals("priceSell")) {
                        dgvPriceSell.DataSource = dt;
                    } else if (requestFlag.Equals("agreeBuy")) {
                        dgvAgreementBuy.DataSource = dt;
                    } else if (requestFlag.Equals("agreeSell")) {
                        dgvAgreementSell.DataSource = dt;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        //处理Dt的方法，为dt添加行号和总盈亏比例
        private DataTable returnDealDt(DataTable dt)
        {
            if (dt == null) return dt;
            if (DictionaryHold == null)
            {
                DictionaryHold = new Dictionary<string, int>();
            }
            if(DictionaryHold.Count > 0) DictionaryHold.Clear();
            // rowNumber is added here as a string column, unlike addRowNumber, which uses int, and
            // is filled with "1", "2" and so on.
            if (!dt.Columns.Contains("rowNumber"))
            {
                dt.Columns.Add("rowNumber", typeof(string));
            }
            // YKBI holds the profit ratio as a percentage of holdCost. Example: income_balance 30,
            // current_amount 100 and cost_balance 1.5 give a cost of 150 and YKBI 30 / 150 * 100 =
            // 20. A zero cost, blank fields included, gives 0 without dividing.
            dt.Columns.Add("YKBI", typeof(decimal));
            for (int i = 0; i < dt.Rows.Count; i++)
			{
                DataRow dr = dt.Rows[i];
                dr["rowNumber"] = (i + 1) + "";
                // DictionaryHold is cleared on each call and maps each row's otc_code to its
                // 0-based index, so a duplicate otc_code makes Dictionary.Add throw
                // ArgumentException.
                DictionaryHold.Add(Convert.ToString(dr["otc_code"]), i);
                decimal feeDecimal = holdCost(dr);
                if (feeDecimal == 0)
                {
                    dr["YKBI"] = 0;
                }else dr["YKBI"] = Convert.ToDecimal(dr["income_balance"]) / feeDecimal * 100;
            }
            return dt;
        }

        /// <summary>
        /// The base of a holding's profit ratio, current_amount times cost_balance. Both fields must be
        /// non-empty and cost_balance must be positive before the product is taken; otherwise it is 0.
        /// </summary>
        private static decimal holdCost(DataRow dr)
        {
            // The blank tests run before the Convert.ToDecimal calls, and Convert.ToString yields
            // "" for DBNull, so a missing field returns 0 instead of throwing.
            if (Convert.ToString(dr["current_amount"]) != "" && Convert.ToString(dr["cost_balance"]) != "" && Convert.ToDecimal(dr["cost_balance"]) > 0)
            {
                return Convert.ToDecimal(dr["current_amount"]) * Convert.ToDecimal(dr["cost_balance"]);
            }
            return 0;
        }

        //为持仓添加合计行
        private DataTable returnHeJiDT(DataTable dt)
        {
            // Clone copies only the columns, so the returned table holds just the one total row,
            // not the holdings. dt must already carry rowNumber and YKBI, as returnDealDt adds
            // them, or setting those columns throws.
            DataTable newDt = dt.Clone();
            DataRow dr = newDt.NewRow();
            dr["rowNumber"] = "合计";
            dr["otc_code"] = "";
            dr["otc_name"] = "";
            // Compute sums each column over all rows, the price columns included; with no rows the
            // sums come back as DBNull.
            dr["current_amount"] = dt.Compute("sum(current_amount)", null);//可用数量求和
            dr["enable_amount"] = dt.Compute("sum(enable_amount)", null);//可用数量求和
            dr["cost_balance"] = dt.Compute("sum(cost_balance)", null);//成本
            dr["last_price"] = dt.Compute("sum(last_price)", null);//现价
            dr["av_buy_price"] = dt.Compute("sum(av_buy_price)", null);//买入均价
            dr["market_value"] = dt.Compute("sum(market_value)", null);//市值
            dr["income_balance"] = dt.Compute("sum(income_balance)", null);//盈亏
            // The ratio is weighted rather than an average of row ratios: only rows with a
            // non-zero holdCost count, and their summed income is divided by their summed cost.
            // Income 10 on cost 200 plus income -5 on cost 50 gives 5 / 250 * 100 = 2.
            decimal totalIncome = 0, totalFee = 0;
            foreach (DataRow row in dt.Rows)
            {
                decimal fee = holdCost(row);
                if (fee != 0)
                {
                    totalFee += fee;
                    totalIncome += Convert.ToDecimal(row["income_balance"]);
                }
            }
            dr["YKBI"] = totalFee == 0 ? 0m : totalIncome / totalFee * 100;//盈亏比例
            dr["otc_account"] = "";
            newDt.Rows.Add(dr);
            return newDt;
        }

        //为dt添加行号
        private DataTable addRowNumber(DataTable dt)
        {
            // A null table is passed straight through. An existing rowNumber column is reused
            // whatever its type, and numbers start at 1 in the current row order.
            if (dt == null) return dt;
            if (!dt.Columns.Contains("rowNumber"))
            {
                dt.Columns.Add("rowNumber", typeof(int));
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                dr["rowNumber"] = i + 1;
            }
            return dt;
        }

        //为dt添加行号和资金账号
        private DataTable addRowNumberAndAccount(DataTable dt)
        {
            // fund_account is overwritten on every row with GlobalData.fundAccount, even when the
            // column already existed with other values.
            if (dt == null) return dt;
            if (!dt.Columns.Contains("rowNumber"))
            {
                dt.Columns.Add("rowNumber", typeof(int));
            }
            if (!dt.Columns.Contains("fund_account"))
            {
                dt.Columns.Add("fund_account", typeof(string));
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                dr["rowNumber"] = i + 1;
                dr["fund_account"] = GlobalData.fundAccount;
            }
            return dt;
        }

        //将entrust_no转为整数存放到新列entrust_no_1中
        private DataTable dealRowNum(DataTable dt)
        {
            if (dt == null) return dt;
            // Without an entrust_no column the table comes back unchanged. Otherwise a new Int32
            // column entrust_no_1 gets each parsed number, so 9 sorts before 10 where text would
            // put "10" first. A blank entrust_no leaves DBNull, and non-numeric text makes
            // Convert.ToInt32 throw FormatException.
            if (dt.Columns.Contains("entrust_no")){          
                DataColumn newColumn = new DataColumn();
                newColumn.DataType = System.Type.GetType("System.Int32");
                newColumn.ColumnName = "entrust_no_1";
                dt.Columns.Add(newColumn);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    if (!Convert.ToString(dr["entrust_no"]).Equals(""))
                    {
                        int entrustNo = Convert.ToInt32(dr["entrust_no"]);
                        dr["entrust_no_1"] = entrustNo;
                    }
                }
            }
            return dt;
        }

        //处理银行账户，将不同的银行账户拼接并增加1列
        private DataTable addBankNameAndNo(DataTable dt)
        {
            if (dt == null) return dt;
            // The column is added unconditionally, so the table must not already have
            // bank_no_name. Each row gets "[" + bank_no + "]" + bank_name, so bank_no 01 and
            // bank_name X give [01]X; DBNull parts become empty.
            DataColumn newColumn = new DataColumn();
            newColumn.DataType = System.Type.GetType("System.String");
            newColumn.ColumnName = "bank_no_name";
            dt.Columns.Add(newColumn);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                dr["bank_no_name"] = "[" + Convert.ToString(dr["bank_no"]) + "]" + Convert.ToString(dr["bank_name"]);
            }
            return dt;
        }
       
        //修改委托dt中的时间（以HHMMSSSSS格式输出）
        private DataTable changeOrderTime(DataTable dt)
        {
            // Each row's entrust_no and entrust_time are read as text and replaced in place with
            // what tradeBizUnity.getSixNo and getEntrustTimeAll return. An empty table returns at
            // once.
            if (dt == null || dt.Rows.Count <= 0) return dt;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string time_1 = Convert.ToString(dr["entrust_time"]);
                string entrust_no_1 = Convert.ToString(dr["entrust_no"]);
                dr["entrust_no"] = tradeBizUnity.getSixNo(entrust_no_1);
                dr["entrust_time"] = tradeBizUnity.getEntrustTimeAll(time_1);
            }
            return dt;
        }
 
        //修改成交dt中的时间（以HHMMSSSSS格式输出）
        private DataTable changeDealTime(DataTable dt)
        {
            if (dt == null || dt.Rows.Count <= 0) return dt;
            int i = 0;
            // The loop runs from the last row down because filtered rows are removed inside it:
            // removing row i shifts only later rows, which have already been visited.
            for (i = dt.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dt.Rows[i];
                string otc_prop = "";
                // Filtering applies only while tradeBizUnity.isNeedGuoLvC is set, and then the
                // table must have an otc_prop column. Rows with one of the nine listed codes are
                // removed from dt itself, so the caller's table shrinks.
                if (tradeBizUnity.isNeedGuoLvC)
                {
                    otc_prop = Convert.ToString(dr["otc_prop"]);
                    if (otc_prop.Equals("0C2") || otc_prop.Equals("HC2") || otc_prop.Equals("1C2") || otc_prop.Equals("OC2") || 
                        otc_prop.Equals("7C2") || otc_prop.Equals("VC2") || otc_prop.Equals("XC2") || otc_prop.Equals("YC2") || otc_prop.Equals("ZC2"))
                    {
                        dt.Rows.Remove(dr);
                        continue;
                    }
                }
                // Kept rows get business_no and entrust_no through getSixNo and business_time
                // through getEntrustTimeAll, all in place.
                string time_1 = Convert.ToString(dr["business_time"]);
                string entrust_no_1 = Convert.ToString(dr["entrust_no"]);
                string business_no_1 = Convert.ToString(dr["business_no"]);
                dr["business_no"] = tradeBizUnity.getSixNo(business_no_1);
                dr["entrust_no"] = tradeBizUnity.getSixNo(entrust_no_1);
                dr["business_time"] = tradeBizUnity.getEntrustTimeAll(time_1);
            }
            return dt;
        }

        //修改历史成交dt中的时间（以HHMMSSSSS格式输出）
        private DataTable changeHisDealTime(DataTable dt)
        {
            if (dt == null || dt.Rows.Count <= 0) return dt;
            // Same conversion as changeDealTime without any row filtering. Nothing is removed, so
            // the backward order doesn't change the result.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dt.Rows[i];
                string time_1 = Convert.ToString(dr["business_time"]);
                string entrust_no_1 = Convert.ToString(dr["entrust_no"]);
                string business_no_1 = Convert.ToString(dr["business_no"]);
                dr["business_no"] = tradeBizUnity.getSixNo(business_no_1);
                dr["entrust_no"] = tradeBizUnity.getSixNo(entrust_no_1);
                dr["business_time"] = tradeBizUnity.getEntrustTimeAll(time_1);
            }
            return dt;
        }

        //将otc_code和otc_name拼接成为1列otc_code,otc_name
        private DataTable addCodeAndName(DataTable dt)
        {
            // An empty table returns before the column is added, so an empty result gets no
            // codeAndName column, unlike addYuYueColumn, which adds its column first. Code A1 and
            // name B give "A1 B".
            if (dt == null || dt.Rows.Count <= 0) return dt;
            if (!dt.Columns.Contains("codeAndName"))
            {
                dt.Columns.Add("codeAndName", typeof(string));
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string code = Convert.ToString(dr["otc_code"]);
                string name = Convert.ToString(dr["otc_name"]);
                dr["codeAndName"] = code + " " + name;
            }
            return dt;
        }

        //增加一列“预约”
        private DataTable addYuYueColumn(DataTable dt)
        {
            if (dt == null) return dt;
            if (!dt.Columns.Contains("yuyue"))
            {
                dt.Columns.Add("yuyue", typeof(string));
            }
            // The yuyue column already exists at this point even for an empty table. Every row
            // then gets the same fixed text.
            if (dt.Rows.Count <= 0) return dt;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                dr["yuyue"] = "预约";
            }
            return dt;
        }

        /// <summary>
        /// 文本框发送代码到行情上去
        /// </summary>
        public event EventHandler textSendCodeToQuote;
        /// <summary>
        /// 交易成功后触发此事件
        /// </summary>
        private event EventHandler tradeSuccess;
        /// <summary>
        /// 查询行情成功后触发此事件
        /// </summary>
        private event EventHandler quoteSuccess;
        /// <summary>
        /// 为委托页面显示全部股票信息
        /// </summary>
        private event EventHandler allStockInfoSuccess;
    }
}
