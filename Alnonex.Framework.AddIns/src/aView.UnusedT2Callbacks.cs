/*
 * Handles the replies of asynchronous trading and fund-transfer requests on a tabbed trading form,
 * plus a background clock and a status label for the trading session. Each order or transfer
 * callback receives a DataTable: null means the request failed before a reply arrived, and the
 * first row's error_no decides success or failure. Most callbacks marshal onto the UI thread with
 * BeginInvoke, re-enable the submit button that was presumably disabled on submit, clear entry
 * fields and call btnAllFresh_Click to reload the views. The panel-visibility handler,
 * t0_paymentHK and t0_paymentHistoryHK pick which grid and query the shared btnInOprHK button and
 * refresh path work against.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.UIFrame;
using AddIns_Global_View;
using Alnonex.Framework.AddIn.WinForms;
using System.Net.Mail;
using Microsoft.VisualBasic.PowerPacks;
using DevExpress.XtraNavBar;
using Alnonex.Framework.AddIns;
using DevExpress.XtraGrid;
using System.Threading;
using System.Data.Odbc;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace Alnonex.Framework.AddIns
{
    /// <summary>
    /// 模块及插件开发样例
    /// </summary>
    public partial class aView : AddInPartBase
    {                



        #region 委托

        /// <summary>
        /// Unlike the other callbacks, this one updates controls directly, with no BeginInvoke, so
        /// it has to be invoked on the UI thread.
        /// </summary>
        private void T2BuyCallback(DataTable dt)
        {
            // Skips all work once the form has no window handle or has been disposed, so a late
            // reply arriving after the form closed touches no controls.
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                // A null table means the request got no usable reply; T2errorInfo supplies the
                // reason text, and both buy buttons are re-enabled because either tab may have
                // sent the order. An empty table with no rows matches neither branch, so nothing
                // is shown and the buttons stay as they are.
                if (dt == null)
                {
                    MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand); 
                    this.btnAgreeMentBuy.Enabled = true;
                    this.btnAgreement2.Enabled = true;
                }
                else if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    // Only the first row is read. A reply without an error_no column counts as
                    // success, as does error_no "0"; for example error_no "-1" takes the failure
                    // branch.
                    if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                    {
                        // Clears and focuses the entry fields of whichever tab is currently
                        // selected. This reads the tab at reply time, so switching tabs while the
                        // order is pending changes which fields are reset.
                        if (hsTabControl1.SelectedIndex == 0)
                        {
                            nudAgreementBuyPrice.Clear();
                            nudAgreementBuyPrice.Focus();
                        }
                        else
                        {
                            nudAgreementBuyAmount2.Clear();
                            nudAgreementPrice2.Focus();
                        }

                        // Reloads the views before the success box is shown, so the new order is
                        // already listed when the user reads its entrust_no.
                        btnAllFresh_Click(null, null);
                        MessageBox.Show("委托成功！委托编号为" + dr["entrust_no"], "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("委托失败！", "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    // Runs after both success and failure. Only the selected tab's button is
                    // re-enabled here, and tab 0 also resets its price field and calls
                    // setAgreementBuyEnable(true).
                    if (hsTabControl1.SelectedIndex == 0)
                    {
                        nudAgreementBuyPrice.Clear();
                        setAgreementBuyEnable(true);                     
                        this.btnAgreeMentBuy.Enabled = true;
                    }
                    else
                    {
                        this.btnAgreement2.Enabled = true;
                    }
                }
            }       
        }


        /// <summary>
        /// Sell-side counterpart of the agreement buy callback for hsTabControl2. It differs in
        /// that the body is posted to the UI thread with BeginInvoke, so it may be called from a
        /// worker thread.
        /// </summary>
        private void T2SellCallback(DataTable dt)
        {
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                // BeginInvoke returns at once; the lambda captures dt and runs later on the thread
                // that owns the form's handle.
                this.BeginInvoke(new Action(() => {

                    if (dt == null)
                    {
                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.btnAgreeSell.Enabled = true;
                        this.btnAgreeSell2.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        // Same success rule as the buy side: a missing error_no column or a value
                        // of "0" is success.
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            if (hsTabControl2.SelectedIndex == 0)
                            {
                                nudAgreeSellAmount.Clear();
                                nudAgreeSellPrice.Focus();
                            }
                            else
                            {
                                nudAgreeSellAmount2.Clear();
                                nudAgreeSellPrice2.Focus();
                            }                            
                            btnAllFresh_Click(null, null);
                            MessageBox.Show("委托成功！委托编号为" + dr["entrust_no"], "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("委托失败！", "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);                            
                        }
                        // Common tail for both outcomes. It re-enables only the button of the tab
                        // selected when the lambda runs, and tab 0 also clears its amount field
                        // and calls setAgreementSellEnable(true).
                        if (hsTabControl2.SelectedIndex == 0)
                        {
                            nudAgreeSellAmount.Clear();
                            setAgreementSellEnable(true);
                            this.btnAgreeSell.Enabled = true;
                        }
                        else
                        {
                            this.btnAgreeSell2.Enabled = true;
                        }
                    }
                }));            
            }
        }



        /// <summary>
        /// Reply handler for the investor buy order. Unlike the agreement callbacks, it re-enables
        /// btnInvestorBuy in each branch separately rather than in a shared tail, and an empty
        /// table leaves the button disabled.
        /// </summary>
        private void InvestorBuycallback(DataTable dt)
        {
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (dt == null)
                    {
                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.btnInvestorBuy.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        // On success the amount is cleared, the views are refreshed and focus
                        // moves to the price field, so the next order starts from the price.
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {                           
                            this.btnInvestorBuy.Enabled = true;
                            nudInvestorBuyAmount.Clear();
                            btnAllFresh_Click(null, null);
                            nudInvestorBuyPrice.Focus();
                            MessageBox.Show("委托成功！委托编号为" + dr["entrust_no"], "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("委托失败！", "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.btnInvestorBuy.Enabled = true;
                        }
                    }
                }));
            }
        }


        /// <summary>
        /// Mirror of the investor buy callback for the sell side, using btnInvestorSell and the
        /// investor sell amount and price fields.
        /// </summary>
        private void InvestorSellCallback(DataTable dt)
        {
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (dt == null)
                    {
                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.btnInvestorSell.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {            
                            this.btnInvestorSell.Enabled = true;
                            nudInvestorSellAmount.Clear();
                            btnAllFresh_Click(null, null);
                            nudInvestorSellPrice.Focus();
                            MessageBox.Show("委托成功！委托编号为" + dr["entrust_no"], "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("委托失败！", "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.btnInvestorSell.Enabled = true;
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Reply handler for the maker order submitted through btnMakerSingle.
        /// </summary>
        private void MakerBuyCallback(DataTable dt)
        {
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (dt == null)
                    {
                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.btnMakerSingle.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        { 
                            // Success clears both the buy amount and nudMakerPriceAmount before
                            // refreshing, then focuses the buy price field.
                            this.btnMakerSingle.Enabled = true;  
                            nudMakerBuyAmount.Clear();
                            nudMakerPriceAmount.Clear();
                            btnAllFresh_Click(null, null);
                            nudMakerBuyPrice.Focus();
                            MessageBox.Show("委托成功！委托编号为" + dr["entrust_no"], "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("委托失败！", "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.btnMakerSingle.Enabled = true;
                        }
                    }
                }));
            }
        }

        //申购
        private void HuBaoBuyCallback(DataTable dt)
        {
            // Reply handler for the subscription order (申购) sent with btnHuBaoBuyDeal. It follows
            // the same null, success and failure branches as the investor callbacks.
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (dt == null)
                    {
                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                       this.btnHuBaoBuyDeal.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            this.btnHuBaoBuyDeal.Enabled = true;                            
                            nudHuBaoBuyAmount.Clear();           
                            btnAllFresh_Click(null, null);
                            nudHuBaoBuyPrice.Focus();
                            MessageBox.Show("委托成功！委托编号为" + dr["entrust_no"], "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("委托失败！", "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.btnHuBaoBuyDeal.Enabled = true;
                        }
                    }
                }));
            }
        }


        //赎回
        private void HuBaoSellCallback(DataTable dt)
        {
            // Reply handler for the redemption order (赎回) sent with btnHuBaoSellDeal. It clears
            // the sell amount and focuses the sell price on success.
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (dt == null)
                    {
                        MessageBox.Show("委托失败！" + T2errorInfo, "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.btnHuBaoSellDeal.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            this.btnHuBaoSellDeal.Enabled = true;                         
                            nudHuBaoSellAmount.Clear();
                            btnAllFresh_Click(null, null);
                            nudHuBaoSellPrice.Focus();
                            MessageBox.Show("委托成功！委托编号为" + dr["entrust_no"], "委托成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("委托失败！", "委托失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.btnHuBaoSellDeal.Enabled = true;
                        }
                    }
                }));
            }
        }

        #endregion

        #region 出入金

        /// <summary>
        /// 出入金回调
        /// </summary>
        private void T2HKPaymentCallback(DataTable dt)
        {
            // Set as btnInOprHK's callback by HsPanel_VisibleChanged. Every branch except an empty
            // table re-enables btnInOprHK.
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    // 解析数据
                    if (dt == null)
                    {
                        MessageBox.Show("出入金失败！" + T2errorInfo, "出入金失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.btnInOprHK.Enabled = true;
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            this.btnInOprHK.Enabled = true;

                            // The success box appears only when tradeSystemPara.isOperationTip is
                            // set, but the refresh below runs either way.
                            if (tradeSystemPara.isOperationTip)
                            {
                                MessageBox.Show("出入金成功！流水编号为" + dr["serial_no"], "出入金成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            btnAllFresh_Click(null, null); 
                        }
                        else
                        {
                            // On failure the reply row has to carry an error_info column, because
                            // the DataRow indexer throws when a column name is absent.
                            MessageBox.Show("出入金失败！" + Convert.ToString(dr["error_info"]), "出入金失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.btnInOprHK.Enabled = true;
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// 出入金撤单回调
        /// </summary>
        private void T2HKCancelCallback(DataTable dt)
        {
            // Reply handler for cancelling a fund transfer. No button is re-enabled here, so this
            // path does not depend on a disabled button.
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    // 解析数据
                    if (dt == null)
                    {
                        MessageBox.Show("出入金撤单失败！" + T2errorInfo, "出入金撤单失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        // Success shows serial_no only when isOperationTip is set, then refreshes.
                        // Failure shows error_info, which must exist as a column.
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            if (tradeSystemPara.isOperationTip)
                            {
                                MessageBox.Show("出入金撤单成功！流水编号为" + dr["serial_no"], "出入金撤单成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            btnAllFresh_Click(null, null);
                        }
                        else
                        {
                            MessageBox.Show("出入金撤单失败！" + Convert.ToString(dr["error_info"]), "出入金撤单失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }));
            }
        }


        /// <summary>
        /// Reply handler for a deposit or withdrawal. payMentTrade equal to "in" picks the deposit
        /// (入金) wording; any other value, including one that is not "out", gets the withdrawal (出金)
        /// wording.
        /// </summary>
        private void T2InOutMoneyCallback(DataTable dt)
        {

            if (base.IsHandleCreated && !base.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    // 解析数据
                    if (dt == null)
                    {
                        // payMentTrade must be non-null here, since Equals is called on it.
                        if (payMentTrade.Equals("in"))
                        {
                            MessageBox.Show("入金失败！" + T2errorInfo, "入金失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("出金失败！" + T2errorInfo, "出金失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                  }
                    else if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                        {
                            // On success the message includes the entrust number only when the
                            // entrust_no column is non-empty. For example, "" gives the plain
                            // 入金成功！ box. The column must exist even when empty.
                            if (!Convert.ToString(dr["entrust_no"]).Equals(""))
                            {
                                if (tradeSystemPara.isOperationTip)
                                {
                                    if (payMentTrade.Equals("in"))
                                    {
                                        MessageBox.Show("入金成功！委托编号为" + dr["entrust_no"], "入金成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        
                                        MessageBox.Show("出金成功！委托编号为" + dr["entrust_no"], "出金成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }

                                }
                            }
                            else
                            {
                                if (tradeSystemPara.isOperationTip)
                                {
                                    if (payMentTrade.Equals("in"))
                                    {

                                        MessageBox.Show("入金成功！", "入金成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        

                                        MessageBox.Show("出金成功！", "出金成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                            }

                            // The refresh runs after any success, whether or not a message was
                            // shown.
                            btnAllFresh_Click(null, null);
                        }
                        else {
                            if (payMentTrade.Equals("in"))
                            {
                                MessageBox.Show("入金失败！" + Convert.ToString(dr["error_info"]), "入金失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                MessageBox.Show("出金失败！" + Convert.ToString(dr["error_info"]), "出金失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Binds a history query result to the history grid. addRowNumber(dt) is given the table as
        /// received, with no null check here.
        /// </summary>
        public void HKPaymentHisToryCallback(DataTable dt)
        {
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    sstUserInfo("");                   
                   
                    // The InAndOutHKQueryPanelGrid flag guards the binding, so a result arriving
                    // after the user left that query view does not overwrite the grid.
                    if (this.InAndOutHKQueryPanelGrid)
                    {
                        dgvPaymentHisToryQueryHK.DataSource = addRowNumber(dt);
                    }
                }));
            }
        }




        /// <summary>
        /// 中期/代发入金查询回调
        /// </summary>
        public void HKPaymentCallback(DataTable dt)
        {
            // Binds a transfer query result to one of two grids, chosen at the time the reply is
            // handled.
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    sstUserInfo("");
                                        
                    // The bank-to-exchange panel is checked first. If both panels were visible
                    // with their flags set, only dgvPaymentQueryHK1 would be filled, and when
                    // neither condition holds the result is dropped.
                    if (this.hsPanelBankToExHK.Visible && this.InHKPanelGrid)
                    {
                        dgvPaymentQueryHK1.DataSource = addRowNumber(dt);                       

                    }
                    else if (this.hsPanelExToBankHK.Visible && this.OutHKPanelGrid)
                    {
                        dgvPaymentQueryHK2.DataSource = addRowNumber(dt); 
                    }
                }));
            }
        }
        #endregion



        #region 休市功能


        /// <summary>
        /// Splitter position that SetSplitterDistance applies; it starts at 0 until assigned.
        /// </summary>
        private  int distance = 0;
        /// <summary>
        /// Writes distance straight to hsSplitContainer2 without marshalling, so it must run on the
        /// UI thread. It does nothing before the handle exists or after disposal.
        /// </summary>
        private void SetSplitterDistance()
        {
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                this.hsSplitContainer2.SplitterDistance = distance;
            } 
        }






        #endregion


        #region 窗体事件

        /// <summary>
        /// Session boundaries as time-of-day strings, parsed with Convert.ToDateTime on every clock
        /// tick. Trading is open from starttime to breaktime1 and from breaktime2 to endtime, and
        /// the break lies between breaktime1 and breaktime2.
        /// </summary>
        private string breaktime1;
        private string breaktime2;
        private string starttime;
        private string endtime;

        /// <summary>
        /// 计时显示服务器时间
        /// </summary>
        private  void displayForClock(object obj) 
        {
            // Meant to run on a background thread: it loops forever, sleeping one second per tick,
            // and the try/catch ends the loop silently if any call on this thread throws.
            if (base.IsHandleCreated && !base.IsDisposed)
            {
                try
                {
                    int count = 0;

                    decimal seversTime;
                    string timeStr;
                    string dateStr;
                    double SubtractSecond;

                    #region 计算服务器时间与本机时间相差秒数
                    // Computes the offset in seconds between server time and local time once.
                    // Later ticks display the local clock shifted by that offset instead of asking
                    // the server every second.
                    seversTime = GlobalData.getSeversTime();
                    timeStr = "time";

                    // The trade date is formatted by dealDate and falls back to today's local date
                    // when empty. It is taken once and not re-read inside the loop, so a date
                    // change while running is not picked up.
                    dateStr = tradeBizUnity.dealDate(GlobalData.TradeDate.ToString());
                    if (dateStr == "")
                    {
                        dateStr = DateTime.Now.ToString("yyyy-MM-dd");
                    }


                    DateTime time1 = System.DateTime.Now;
                    // Server time is a decimal turned into a time string by dealTime and joined
                    // with the date. For example, a dealTime result of 09:30:05 with local time
                    // 09:30:00 gives an offset of 5 seconds.
                    DateTime serverTime = System.Convert.ToDateTime(dateStr + " " + tradeBizUnity.dealTime(seversTime.ToString()));

                    SubtractSecond = serverTime.Subtract(time1).TotalSeconds;

                    #endregion

                    // The loop has no exit condition; it stops only when an exception reaches the
                    // catch below.
                    while (true)
                    {
                        Thread.Sleep(1000);
                        DateTime dt = System.DateTime.Now;
                        count++;
                        // Every 600 ticks, about ten minutes at one-second sleeps, the server time
                        // and offset are re-read. Resetting timeStr to "time" makes the next
                        // displayed tick use the raw server time once more.
                        if (count >= 600)
                        {
                            seversTime = GlobalData.getSeversTime();
                            timeStr = "time";

                            DateTime time = System.Convert.ToDateTime(dateStr + " " + tradeBizUnity.dealTime(seversTime.ToString()));
                            SubtractSecond = time.Subtract(dt).TotalSeconds;
                            count = 0;
                        }

                        // timeStr, seversTime and SubtractSecond are captured variables shared by
                        // the loop and the posted lambdas. The lambda's own write to timeStr
                        // decides whether later ticks use the offset path.
                        this.BeginInvoke(new Action(() =>
                        {

#region 显示时间
                            // A server time of 0 is treated as unavailable, and the label shows
                            // the local clock with the trade date.
                            if (seversTime == 0)
                            {
                                this.toolStripLabel1.Text = dateStr + " " + dt.ToString("HH:mm:ss");
                            }
                            else
                            {
                                // Only the first display after each sync shows the server time
                                // itself. That write replaces the "time" marker, so following
                                // ticks go to the else branch and show local time plus offset.
                                if (timeStr == "time")
                                {
                                    timeStr = tradeBizUnity.dealTime(seversTime.ToString());
                                }
                                else
                                {
                                    timeStr = (dt.AddSeconds(SubtractSecond)).ToString("HH:mm:ss");
                                }
                                this.toolStripLabel1.Text = dateStr + " " + timeStr;
                            }
#endregion

                            //判断开休闭市
                            DateTime showTime = System.Convert.ToDateTime(this.toolStripLabel1.Text.ToString());

                            // Only the time of day from the label is compared. Convert.ToDateTime
                            // on a bare HH:mm:ss puts it and the four boundary times on the same
                            // current date, so the comparisons act on clock times alone. All
                            // checks are strict: a time exactly equal to starttime, breaktime1,
                            // breaktime2 or endtime matches neither the open nor the break range
                            // and shows 闭市.
                            string sTime = showTime.ToString("HH:mm:ss");
                            DateTime nowtime = System.Convert.ToDateTime(sTime);
                            DateTime starttime1 = System.Convert.ToDateTime(starttime);
                            DateTime endtime1 = System.Convert.ToDateTime(endtime);
                            DateTime breaktime11 = System.Convert.ToDateTime(breaktime1);
                            DateTime breaktime21 = System.Convert.ToDateTime(breaktime2);
                            DateTime nowtimes = System.DateTime.Now;

                            //判断开休闭市  System.DateTime.Compare(DateTime t1, DateTime t2); //如果t1 比 t2 时间要晚，则为一个正值。

                            if ((System.DateTime.Compare(nowtime, starttime1) > 0 && System.DateTime.Compare(breaktime11, nowtime) > 0) || (System.DateTime.Compare(nowtime, breaktime21) > 0 && System.DateTime.Compare(endtime1, nowtime) > 0))
                                this.toolStripLabel10.Text = "开市  ";
                            else if (System.DateTime.Compare(nowtime, breaktime11) > 0 && System.DateTime.Compare(breaktime21, nowtime) > 0)
                                this.toolStripLabel10.Text = "休市  ";
                            else
                                this.toolStripLabel10.Text = "闭市  ";

                        }));

                    }
                }
                catch
                {
                }
            }
       }

        /// <summary>
        /// Set around the hide-and-show in HsPanel_VisibleChanged so the VisibleChanged events that
        /// this toggle raises are not handled again.
        /// </summary>
        private bool panelToggling = false;

        //窗体打开和关闭事件
        public void HsPanel_VisibleChanged(object sender, EventArgs e)
        {
            // The sender is cast to HsPanel; an event from any other control type would throw
            // InvalidCastException.
            HsPanel panel = (HsPanel)sender;
            if (panel.Visible && !panelToggling)
            {
                hsNavBarGroupPaHK1.Expanded = true;
                hsNavBarGroupQueryPayHK1.Expanded = true;
                // Setting Parent to null detaches tabPageQuery from its tab control, which removes
                // the tab from view; the check skips this when it is already detached.
                if (tabPageQuery.Parent != null)
                {
                    tabPageQuery.Parent = null;
                }
                hsSplitContainer2.Panel1.Invalidate();

                btnInOprHK.Text = "出入金";
                // The button text is first set to the neutral 出入金 and the payment callback is
                // installed. t0_paymentHK may then replace the text with 入金 or 出金, depending on
                // which transfer panel is visible.
                btnInOPRCallBack = new InOPRCallback(T2HKPaymentCallback);

                t0_paymentHK();

                // Hiding and reshowing the panel forces it to redraw with the new layout. This
                // raises VisibleChanged again, which the handler ignores while toggling.
                panelToggling = true;
                panel.Visible = false;
                panel.Visible = true;
                panelToggling = false;

                panel.Focus();
            }
        }
        #endregion

        /// <summary>
        /// 中期/代发查询
        /// </summary>
        public void t0_paymentHK()
        {
            // Picks the transfer direction from whichever panel is visible, checking
            // bank-to-exchange first. It sets up that grid, labels the button and reloads; with
            // neither panel visible it changes nothing.
            if (hsPanelBankToExHK.Visible == true)
            {
                SetInPanelGrid();
                btnInOprHK.Text = "入金";
                btnAllFresh_Click(null, null);
            }
            else if (hsPanelExToBankHK.Visible == true)
            {
                SetPanel3Grid();
                btnInOprHK.Text = "出金";
                btnAllFresh_Click(null, null);
            }                       
        }

        /// <summary>
        /// 出入金查询
        /// </summary>
        public void t0_paymentHistoryHK()
        {
            // The first query group takes precedence: when both groups are expanded, only
            // SetInAndOutQueryPanelGrid runs and HKPaymentHistory is not called.
            if (this.hsNavBarGroupQueryPayHK1.Expanded == true)
            {
                SetInAndOutQueryPanelGrid();
            }
            else if (this.hsNavBarGroupQueryPayHK2.Expanded == true)
            {
                HKPaymentHistory();
            }
        }
    }

}
