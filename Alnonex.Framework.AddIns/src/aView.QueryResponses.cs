/*
 * Keeps the trading view's screens in step with the server. Hover handlers swap button images. A
 * polling loop applies pushed quotes to the held-positions table. Response callbacks bind query
 * results to grids, report cancel and delivery outcomes, and fill fund, bank and currency fields.
 * Each callback checks that the control has a handle and is not disposed, hands its work to the UI
 * thread with BeginInvoke, and checks again there, because the form can close in between. Shared
 * state includes dataT and DictionaryHold for holdings, indexCount for reselection, T2errorInfo
 * for failure text, and buyOrSellFund and payMentFlag for routing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.AddIns.Properties;
using Alnonex.Framework.UIFrame;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// Hover and leave handlers come in pairs: hover shows the highlighted resource and leave
        /// puts the normal one back, so each pair must name matching images.
        /// </summary>
        private void btnBuyCD_MouseHover(object sender, EventArgs e)
        {
            btnBuyCD.BackgroundImage = Properties.Resources.buy_1;
        }

        private void btnBuyCD_MouseLeave(object sender, EventArgs e)
        {
            btnBuyCD.BackgroundImage = Properties.Resources.buy;
        }

        private void btnSellCD_MouseHover(object sender, EventArgs e)
        {
            btnSellCD.BackgroundImage = Properties.Resources.sold_1;
        }

        private void btnSellCD_MouseLeave(object sender, EventArgs e)
        {
            btnSellCD.BackgroundImage = Properties.Resources.sold;
        }

        private void btnZiXunCD_MouseHover(object sender, EventArgs e)
        {
            btnZiXunCD.BackgroundImage = Properties.Resources.newzixun_1;
        }

        private void btnZiXunCD_MouseLeave(object sender, EventArgs e)
        {
            btnZiXunCD.BackgroundImage = Properties.Resources.newzixun;
        }

        /// <summary>
        /// Only an enabled back button swaps images, so a disabled button keeps the image it had
        /// when it was disabled and hovering does not change it.
        /// </summary>
        private void btnBackCD_MouseHover(object sender, EventArgs e)
        {
            if (btnBackCD.Enabled) btnBackCD.BackgroundImage = Properties.Resources.fanhui_11;
        }

        private void btnBackCD_MouseLeave(object sender, EventArgs e)
        {
            if (btnBackCD.Enabled) btnBackCD.BackgroundImage = Properties.Resources.newfanhui_1;
        }

        /// <summary>
        /// Clicking the announcement button only calls showWelcomeAnment; what is shown is decided
        /// there.
        /// </summary>
        private void btnGongGao_Click(object sender, EventArgs e)
        {
            showWelcomeAnment();
        }

        private void btnGongGao_MouseHover(object sender, EventArgs e)
        {
            btnGongGao.BackgroundImage = Properties.Resources.news_1;
        }

        private void btnGongGao_MouseLeave(object sender, EventArgs e)
        {
            btnGongGao.BackgroundImage = Properties.Resources.news;
        }


        /// <summary>
        /// Compares two amount strings as decimals and returns the smaller one, treating an empty
        /// or zero high amount as no limit. For highAmount "500" and enableAmount "800" it returns
        /// "500". For "0" and "800" it returns "800". A value that Convert.ToDecimal cannot parse
        /// throws.
        /// </summary>
        private string sellAmountCompare(string highAmount, string enableAmount)
        {
            // An empty string in either argument skips the comparison and returns enableAmount
            // unchanged, even when enableAmount is the empty one.
            if (enableAmount == "" || highAmount == "") return enableAmount;
            // The zero test parses only highAmount, so when the limit is zero enableAmount is
            // returned without ever being parsed.
            if (Convert.ToDecimal(highAmount) == 0) return enableAmount;
            decimal dHighAmount = Convert.ToDecimal(highAmount);
            decimal dEnableAmount = Convert.ToDecimal(enableAmount);
            // The original string of the smaller value is returned, not a reformatted decimal.
            // When the two values are equal, enableAmount wins.
            if (dHighAmount < dEnableAmount)
            {
                return highAmount;
            }
            else
            {
                return enableAmount;
            }
        }
      
        /// <summary>
        /// 处理行情推送函数
        /// </summary>
        /// <param name="o"></param>
        private void dw(object o)
        {
            // Polls the quote queue every 100 ms and has no exit, so it needs a thread of its own.
            // Each pass dequeues at most one quote, so a burst of ten quotes takes about a second
            // to drain.
            while (true)
            {
                Thread.Sleep(100);


                // A null or empty queue is skipped and the loop sleeps again.
                if (queue != null && queue.Count > 0)
                {
                    try
                    {
                        QuoteData quoteData = queue.Dequeue();

                        // A missing quote or one whose last price is zero is dropped. The continue
                        // goes back to the top of the loop, so the next quote still waits out the
                        // sleep.
                        if (quoteData == null || quoteData.last == 0 ) continue;
                        // holdingUpdated is set inside the Invoke delegate and read after it. This
                        // works because Invoke blocks until the UI thread has run the delegate, so
                        // the flag is final by the time it is tested.
                        bool holdingUpdated = false;
                        int rowIndex = 0;
                        // A quote is applied only when the holdings table exists and the
                        // stock-to-row map is present and non-empty. In every other case nothing
                        // changes and no refresh is queued.
                        if (dataT != null && DictionaryHold != null && DictionaryHold.Count > 0)
                        {

                            // DictionaryHold maps a stock ID to its row index in dataT. A quote
                            // for a stock that is not held is ignored.
                            if (DictionaryHold.ContainsKey(quoteData.StockID))
                            {
                                rowIndex = DictionaryHold[quoteData.StockID];

                           

                                // The row is written on the UI thread, as the grids bound to dataT raise their
                                // change events there; a quote that cannot be marshalled lands in the catch below.
                                this.Invoke(new Action(() =>
                                {
                                    decimal oldLastPrice = Convert.ToDecimal(dataT.Rows[rowIndex]["last_price"]);
                                    decimal oldMarketValue = Convert.ToDecimal(dataT.Rows[rowIndex]["market_value"]);
                                    decimal oldIncomeBalance = Convert.ToDecimal(dataT.Rows[rowIndex]["income_balance"]);

                                    decimal dLastPrice = 0.0m;
                                    decimal dMarketValue = 0.0m;
                                    decimal dIncomeBalance = 0.0m;
                                    decimal dCostBalance;
                                    decimal dCostPrice = 0.0m;


                                    // last_price takes the pushed value as is. The two columns
                                    // below are recomputed from it and from the row's own
                                    // current_amount and cost_price.
                                    dataT.Rows[rowIndex]["last_price"] = quoteData.last;
                                    // Market value is the last price times the amount held, for
                                    // example 12.50 × 400 = 5000.00.
                                    dMarketValue = quoteData.last * Convert.ToDecimal(dataT.Rows[rowIndex]["current_amount"]);
                                    dataT.Rows[rowIndex]["market_value"] = dMarketValue;
                                    // Income is market value less cost price times amount.
                                    // Continuing the example with a cost price of 11.00: 5000.00 −
                                    // 11.00 × 400 = 600.00, which is written to income_balance. A
                                    // loss comes out negative.
                                    dIncomeBalance = dCostBalance = dMarketValue - Convert.ToDecimal(dataT.Rows[rowIndex]["cost_price"]) * Convert.ToDecimal(dataT.Rows[rowIndex]["current_amount"]);
                                    dataT.Rows[rowIndex]["income_balance"] = dCostBalance;
                                    holdingUpdated = true;
                                }));
                                
                                 
                            }
                        }
                        // The grid refresh is queued with BeginInvoke instead of Invoke, so the
                        // quote thread does not wait for the grids to redraw before polling again.
                        if (holdingUpdated)
                        {
                            // The outer guard keeps BeginInvoke from being called on a control
                            // without a handle. The inner guard covers a form that closed before
                            // the queued refresh ran.
                            if (IsHandleCreated && !IsDisposed)
                            {
                                this.BeginInvoke(new Action(() =>
                                {
                                    if (IsHandleCreated && !IsDisposed)
                                    {
                                        // Only holdings grids on visible panels are rebound. Each
                                        // is pointed at the same dataT, so the bound views share
                                        // one table, and reassigning DataSource makes the visible
                                        // grid pick up the new values.
                                        if (hsPanelBuy.Visible)
                                        {
                                            dgvHoldAmount.DataSource = dataT;
                                        }
                                        if (hsPanelSell.Visible)
                                        {
                                            dgvHoldAmount1.DataSource = dataT;
                                        }
                                        if (hsPanelBuyAndSell.Visible)
                                        {
                                            dgvHoldAmount9.DataSource = dataT;
                                        }
                                        if (hsPanelHold.Visible)
                                        {

                                            dgvHoldAmount2.DataSource = dataT;
                                        }


                                    }
                                }));
                            }

                        }
                    }
                    catch(Exception ex)
                    {
                        // Any exception while handling a quote, including a failed Invoke or a
                        // cell that will not convert, drops that quote and the loop keeps polling.
                        continue;
                    }
                }
            }
        }

        #region /*委托买入*/
        /// <summary>
        /// 委托买入查询回调
        /// </summary>
        /// 

        public void dgvMaiDanBuyResponse(object o)
        {

            // BeginInvoke throws when the control has no window handle, so the handle is checked
            // first. The same check inside the delegate covers a form closed while the call was
            // queued. Every callback below repeats this two-step guard.
            if (IsHandleCreated && !IsDisposed)
            {
                // The as cast yields null for a non-table argument, and that null is what gets
                // bound.
                DataTable dt = o as DataTable;
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        dgvMaiDanBuy.DataSource = dt;
                        // A column and direction saved from the user's last header click are
                        // applied again after each rebind. With no header clicked yet, the rows
                        // keep the order of the result table.
                        if (dgvColumnHeaderClickMaiDanBuy != null)
                        {
                            dgvMaiDanBuy.Sort(dgvMaiDanBuy.Columns[dgvColumnHeaderClickMaiDanBuy.ColumnIndex], listSortDirectionMaiDanBuy);
                        }
                        setSelectRow(dgvMaiDanBuy);
                    }
                }));
            }
        }

        /// <summary>
        /// 委托卖出查询回调
        /// </summary>
        /// 
        public void dgvMaiDanSellResponse(object o)
        {
            // Same flow as the buy callback, using the sell grid and its own saved sort column and
            // direction.
            if (IsHandleCreated && !IsDisposed)
            {
                DataTable dt = o as DataTable;
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        dgvMaiDanSell.DataSource = dt;
                        if (dgvColumnHeaderClickMaiDanSell != null)
                        {
                            dgvMaiDanSell.Sort(dgvMaiDanSell.Columns[dgvColumnHeaderClickMaiDanSell.ColumnIndex], listSortDirectionMaiDanSell);
                        }
                        setSelectRow(dgvMaiDanSell);
                    }
                }));
            }
        }

        #endregion
        #region /*大宗交易回调处理*/
        public void dgvFundRequest(object o)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                // Unlike the as casts elsewhere, this is a hard cast, so a non-table argument
                // throws on the calling thread before anything is queued.
                DataTable dt = (DataTable)o;
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        dgvDelivery.DataSource = dt;



                        // hsButton29 is enabled only when the delivery table has rows, so an empty
                        // result leaves it disabled.
                        if (dt.Rows.Count > 0)
                        {
                            hsButton29.Enabled = true;

                        }
                        else
                        {
                            hsButton29.Enabled = false;
                        }

                    }
                }));

            }
        }

        /// <summary>
        /// 沪股通资金查询
        /// </summary>
        /// <param name="o"></param>
        public void queryShenGouFundResponse(object o)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                DataTable dt = o as DataTable;
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {

                        dgvShenGouFund.DataSource = dt;


                        // indexCount is the row to reselect after rebinding. It is applied only
                        // when the table has more rows than that index. With indexCount 3, the
                        // table needs at least four rows; a shorter table is left without the
                        // reselection.
                        if (dt.Rows.Count > indexCount)
                        {
                            this.dgvShenGouFundView.SelectRow(indexCount);
                            this.dgvShenGouFundView.FocusedRowHandle = indexCount;
                        }


                    }
                }));
            }




        }

        #endregion


        #region /*协议交易*/
        #region /* 协议交易买入回调 */

        public void dgvAgreementBuyResponse(object o)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                DataTable dt = o as DataTable;

                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        dgvAgreementBuy.DataSource = dt;
                        // A non-empty result locks the agreement-buy entry by turning off both
                        // btnAgreeMentBuy and setAgreementBuyEnable. An empty result turns both
                        // back on.
                        if (dt.Rows.Count > 0)
                        {
                            btnAgreeMentBuy.Enabled = false;
                            setAgreementBuyEnable(false);
                        }
                        else
                        {
                            btnAgreeMentBuy.Enabled = true;
                            setAgreementBuyEnable(true);
                        }
                    }
                }));
            }
        }
        #endregion

        #region 协议交易卖出回调
        public void dgvAgreementSellResponse(object o)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                DataTable dt = o as DataTable;
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        dgvAgreementSell.DataSource = dt;
                        // Mirror of the buy side: rows present lock the sell button and entry, and
                        // an empty table unlocks them.
                        if (dt.Rows.Count > 0)
                        {
                            btnAgreeSell.Enabled = false;
                            setAgreementSellEnable(false);
                        }
                        else
                        {
                            btnAgreeSell.Enabled = true;
                            setAgreementSellEnable(true);
                        }

                    }
                }));
            }
        }
        #endregion


        #endregion
        #region 历史委托查询回调
        public void dgvHistoryOrderResponse(object o)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                DataTable dTabel = o as DataTable;
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        dgvHistoryOrder.DataSource = dTabel;
                        // Selection is restored by position: the row at indexCount is selected and
                        // focused, whatever record now sits there.
                        if (dTabel.Rows.Count > indexCount)
                        {
                            this.dgvHistoryOrderView.SelectRow(indexCount);

                            this.dgvHistoryOrderView.FocusedRowHandle = indexCount;
                        }
                        #region 初始化完成后不再初始化
                        // The flag is set inside the delegate after the grid is bound, so it
                        // changes only once a result has reached the grid. It is set whether or
                        // not the table was long enough for reselection.
                        GlobalData.isInitHisTory = 2;
                        #endregion
                    }
                }));
            }
        }
        #endregion

        #region 历史成交查询回调
        public void dgvHistoryDealResponse(object o)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                DataTable dTabel = o as DataTable;
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        this.dgvHistoryDeal.DataSource = dTabel;
                        if (dTabel.Rows.Count > indexCount)
                        {
                            this.dgvHistoryDealView.SelectRow(indexCount);
                            this.dgvHistoryDealView.FocusedRowHandle = indexCount;
                        }
                        #region 初始化完成后不再初始化
                        // A separate flag from the history-order one, set to 2 under the same
                        // rule.
                        GlobalData.isInitHisToryDeal = 2;
                        #endregion
                    }
                }));
            }
        }
        #endregion

        #region 当日委托查询回调
        public void dgvNowDayOrderResponse(object o)
        {
            //设置表格数据
            if (IsHandleCreated && !IsDisposed)
            {
                DataTable dOrderT = o as DataTable;
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        // Today's orders bind to dgvRevokeDeal, while the cancellable-order
                        // callback below binds to dgvRevokeDeal1. Each grid reselects through its
                        // own view.
                        this.dgvRevokeDeal.DataSource = dOrderT;
                        if (dOrderT.Rows.Count > indexCount)
                        {
                            this.dgvRevokeDealView.SelectRow(indexCount);

                            this.dgvRevokeDealView.FocusedRowHandle = indexCount;

                        }
                    }
                }));
            }
        }
        #endregion

        #region 可撤单查询回调
        public void dgvRevokeDealResponse(object o)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                DataTable dCancleT = o as DataTable;
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        this.dgvRevokeDeal1.DataSource = dCancleT;
                        if (dCancleT.Rows.Count > indexCount)
                        {
                            this.dgvRevokeDealView1.SelectRow(indexCount);

                            this.dgvRevokeDealView1.FocusedRowHandle = indexCount;

                        }
                    }
                }));
            }
        }
        #endregion

        #region 当日成交查询回调
        public void dgvNowDayDealResponse(object o)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                DataTable dDaleT = o as DataTable;
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        this.dgvNowDayDeal.DataSource = dDaleT;
                        if (dDaleT.Rows.Count > indexCount)
                        {
                            this.dgvNowDayDealView.SelectRow(indexCount);
                            this.dgvNowDayDealView.FocusedRowHandle = indexCount;
                        }
                    }
                }));
            }
        }
        #endregion

        #region 新股申购股票列表查询回调
        public void dgvShenGouResponse(object o)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                DataTable dtb = o as DataTable;
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        // The combo box is refilled whenever the result carries otc_code and
                        // otc_name, even when the grid is not shown. The grid itself is bound only
                        // when shenGouPanelGrid is true.
                        if (dtb != null)
                        {
                            if (dtb.Columns.Contains("otc_code") && dtb.Columns.Contains("otc_name"))
                            {
                                // ToTable with true keeps distinct rows over the three columns. A
                                // code listed several times with the same name and issue price
                                // therefore appears once before the table is passed to
                                // addCodeAndName.
                                DataTable cmbDT = dtb.DefaultView.ToTable(true, new string[] { "otc_code", "otc_name", "issue_price" });

                                cmbShenGouText.DataSource = addCodeAndName(cmbDT);


                            }
                        }
                        if (shenGouPanelGrid && dtb != null)
                        {
                            this.dgvShenGou.DataSource = dtb;
                            if (dtb.Rows.Count > indexCount)
                            {
                                this.dgvShenGouView.SelectRow(indexCount);
                                this.dgvShenGouView.FocusedRowHandle = indexCount;
                            }
                        }
                    }
                }));
            }
        }
        #endregion

        #region 撤单批量处理
        public void dgvCancleResponse(object o)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                    {
                        if (IsHandleCreated && !IsDisposed)
                        {
                            // Responses are counted only during a batch cancel; otherwise this
                            // callback changes nothing.
                            if (isManyCancleReruest)
                            {
                                // The counter is raised on the UI thread, so responses that arrive
                                // together are counted one at a time. With three requests, the
                                // third response triggers the full refresh. Because the test is
                                // >=, any later response refreshes again.
                                cancleDanResponseCount++;
                                if (cancleDanResponseCount >= cancleDanRequestCount)
                                {
                                    btnAllFresh_Click(null, null);
                                }
                            }
                        }
                    }));
            }
        }
        #endregion

        #region 撤单回调
        /// <summary>
        /// Shares its name with the batch-count callback above. C# picks this overload for an
        /// argument whose static type is DataTable and the object overload for one typed as object,
        /// so the caller's argument type decides which path runs.
        /// </summary>
        public void dgvCancleResponse(DataTable dt)
        {

            if (IsHandleCreated && !IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        // A null table means the request itself failed, and T2errorInfo supplies
                        // the reason. An empty table shows nothing and does not refresh.
                        if (dt == null)
                        {
                            MessageBox.Show("撤单失败！" + T2errorInfo, "撤单失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                DataRow data = dt.Rows[0];
                                // Only the first row is read. Success means it has no error_no
                                // column, or error_no is "0"; any other code shows that row's
                                // error_info.
                                if (!data.Table.Columns.Contains("error_no") || Convert.ToString(data["error_no"]) == "0")
                                {
                                    // The success box appears only when
                                    // tradeSystemPara.isOperationTip is set, but the full refresh
                                    // runs either way.
                                    if (tradeSystemPara.isOperationTip)
                                    {
                                        MessageBox.Show("撤单成功！撤销编号为" + data["entrust_no"] + "!", "撤单成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    btnAllFresh_Click(null, null);
                                }
                                else
                                {
                                    MessageBox.Show("撤单失败！" + Convert.ToString(data["error_info"]), "撤单失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                }));
            }
        }
        #endregion

        #region 提货申请回调
        public void extractResponse(DataTable dt)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        // A null table reports T2errorInfo and stops. It neither clears the panel
                        // nor runs the refresh below.
                        if (dt == null)
                        {
                            MessageBox.Show("提货申请失败！" + T2errorInfo, "提货申请失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (dt != null && dt.Rows.Count > 0)
                        {
                            DataRow data = dt.Rows[0];
                            if (!data.Table.Columns.Contains("error_no") || Convert.ToString(data["error_no"]) == "0")
                            {
                                if (tradeSystemPara.isOperationTip)
                                {
                                    MessageBox.Show("提货申请成功！", "提货申请成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show("提货申请失败！" + Convert.ToString(data["error_info"]), "提货申请失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            // Unlike the cancel callback, clearDeliveryPanel and hsButton26_Click
                            // run after a failure code as well as after success, as long as the
                            // table has a row.
                            clearDeliveryPanel();
                            hsButton26_Click(null, null);
                        }
                    }
                }));
            }
        }
        #endregion

        #region 提货申请撤销回调
        public void DeliveryRevokeResponse(DataTable dt)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        if (dt == null)
                        {
                            MessageBox.Show("提货申请撤销失败！" + T2errorInfo, "提货申请撤销失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (dt != null && dt.Rows.Count > 0)
                        {
                            DataRow data = dt.Rows[0];
                            // Same success test as the cancel callback: no error_no column, or
                            // error_no "0".
                            if (!data.Table.Columns.Contains("error_no") || Convert.ToString(data["error_no"]) == "0")
                            {
                                if (tradeSystemPara.isOperationTip)
                                {
                                    MessageBox.Show("提货申请撤销成功！", "提货申请撤销成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show("提货申请撤销失败！" + Convert.ToString(data["error_info"]), "提货申请撤销失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            // hsButton26_Click runs after either outcome, but unlike the
                            // delivery-apply callback the panel is not cleared.
                            hsButton26_Click(null, null);
                        }
                    }
                }));
            }
        }
        #endregion

        #region 转账汇率查询回调
        public void exchangeRateResponse(DataTable dt)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        if (dt == null)
                        {
                            sstUserInfo("获取转账汇率失败！" + T2errorInfo);
                        }
                        else if (dt != null && dt.Rows.Count > 0)
                        {
                            // An empty message clears any earlier failure text from the status
                            // area once a usable row has arrived.
                            sstUserInfo("");
                            DataRow dr = dt.Rows[0];
                            // The rate is stored in the exchangeRate field as well as shown in the
                            // label.
                            exchangeRate = Convert.ToDecimal(dr["exchange_rate"]);
                            // An empty moneyTypeIn gives a label naming renminbi on both sides.
                            // Otherwise the second currency name comes from
                            // TradeDataDic.getEnMoneyType. With a rate of 0.9, the label shows 0.9
                            // followed by the fixed text and that name.
                            if (moneyTypeIn != "")
                            {
                                lbInAssetextHK.Text = "本交易中心当前汇率为" + exchangeRate + "元人民币=1.000元" + TradeDataDic.getEnMoneyType(moneyTypeIn);
                            }
                            else
                            {
                                lbInAssetextHK.Text = "本交易中心当前汇率为" + exchangeRate + "元人民币=1.000元人民币";
                            }

                        }
                    }
                }));
            }
        }
        #endregion

        #region 转账余额查询
        public void balanceResponse(DataTable dt)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        if (dt == null)
                        {
                            sstUserInfo("获取转账余额失败！" + T2errorInfo);
                        }
                        else if (dt != null && dt.Rows.Count > 0)
                        {
                            sstUserInfo("");
                            DataRow dr = dt.Rows[0];
                            // occur_balance from the first row is shown as returned, without
                            // numeric formatting.
                            hsTextBox4.Text = Convert.ToString(dr["occur_balance"]);
                        }
                    }
                }));
            }
        }
        #endregion

        #region 货币类型查询
        public void MoneyTypeResponse(DataTable dt)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        if (dt == null)
                        {
                            // On failure both transfer currency combos fall back to "0" so that
                            // they still hold a value.
                            sstUserInfo("获取用户账户币种！" + T2errorInfo);
                            cmbInMoneyType.Value = "0";
                            cmbOutMoneyType.Value = "0";
                        }
                        else if (dt != null && dt.Rows.Count > 0)
                        {
                            sstUserInfo("");
                            // moneyTypeIn takes the first row's currency whichever payMentFlag is
                            // set.
                            moneyTypeIn = Convert.ToString(dt.Rows[0]["en_money_type"]);
                            // payMentFlag chooses what is filled. A value of 1 fills both transfer
                            // combos from the full list. A value of 2 fills only the HK combo and
                            // starts a rate lookup. Any other value only records moneyTypeIn.
                            if (payMentFlag == 1)
                            {
                                // The list is reused across calls, so it is emptied before being
                                // refilled. Duplicate currencies in the result are kept.
                                if (moneyTypeList == null) moneyTypeList = new List<string>();
                                if (moneyTypeList.Count > 0) moneyTypeList.Clear();
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    moneyTypeList.Add(Convert.ToString(dt.Rows[i]["en_money_type"]));
                                }
                                // The saved default survives only if the account lists that
                                // currency; otherwise GlobalData.defortMoneyType is reset to "0",
                                // and the reset persists for later calls. A default of "2" against
                                // a result of "0" and "1" becomes "0".
                                if (!moneyTypeList.Contains(GlobalData.defortMoneyType))
                                {
                                    GlobalData.defortMoneyType = "0";
                                }
                                cmbInMoneyType.Value = GlobalData.defortMoneyType;
                                cmbOutMoneyType.Value = GlobalData.defortMoneyType;
                            }
                            else if (payMentFlag == 2)
                            {
                                if (!moneyTypeIn.Equals(""))
                                {
                                    cmbInMoneyTypeHK.Value = moneyTypeIn;
                                }
                                // isGetMoneyType is set before exchangeRateQuery is called with
                                // the first-row currency and "0".
                                isGetMoneyType = true;
                                exchangeRateQuery(moneyTypeIn, "0");
                            }
                        }
                    }
                }));
            }

        }
        #endregion

        #region 资金查询回调
        /// <summary>
        /// 查询可用资金回调
        /// </summary>
        /// <param name="dt"></param>
        public void balanceFundResponse(DataTable dt)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {

                        if (dt == null)
                        {
                            // A null table whose reason is missing, contains 拒绝, or equals the
                            // exact permission message is shown without the generic prefix. The
                            // return only leaves the delegate.
                            if (T2errorInfo == null || T2errorInfo.Contains("拒绝") || T2errorInfo == "无权进行此项操作!")
                            {
                                sstUserInfo(T2errorInfo);
                                return;
                            }
                            sstUserInfo("查询可用资金失败！" + T2errorInfo);
                        }
                        else if (dt != null && dt.Rows.Count > 0)
                        {
                            sstUserInfo("");
                            DataRow dr = dt.Rows[0];
                            // error_no is tested as in the cancel callback. A nonzero code shows
                            // error_info and fills no field.
                            if (!dr.Table.Columns.Contains("error_no") || Convert.ToString(dr["error_no"]) == "0")
                            {
                                #region 普通交易原因
                                // buyOrSellFund names the screen that asked for funds, and
                                // enable_balance from the first row goes to that screen's field.
                                // Buy-side entries also enable their order button, while sell-side
                                // entries only fill the field. A value matching no branch fills
                                // nothing.
                                if (buyOrSellFund.Equals("generalBuy") || buyOrSellFund.Equals("shenGou"))
                                {
                                    tbAvailableFunds.Text = Convert.ToString(dr["enable_balance"]);
                                    btnbuyOp.Enabled = true;
                                }
                                else if (buyOrSellFund.Equals("generalSell"))
                                {
                                    tbAvaliableFundS.Text = Convert.ToString(dr["enable_balance"]);
                                }
                                #endregion
                                #region 大宗交易原因
                                else if (buyOrSellFund.Equals("priceBuy"))
                                {
                                    tbPriceFund.Text = Convert.ToString(dr["enable_balance"]);
                                    btnPriceBuy.Enabled = true;
                                }
                                else if (buyOrSellFund.Equals("priceSell"))
                                {
                                    tbPriceSFund.Text = Convert.ToString(dr["enable_balance"]);
                                }
                                #endregion
                                #region 协议交易原因
                                else if (buyOrSellFund.Equals("agreementBuy"))
                                {
                                    // Agreement buy has two tabs. Tab 0 gets the first field and
                                    // button, and any other tab gets the second pair, chosen by
                                    // the tab selected when the reply arrives.
                                    if (hsTabControl1.SelectedIndex == 0)
                                    {
                                        tbAgreementFund.Text = Convert.ToString(dr["enable_balance"]);
                                        btnAgreeMentBuy.Enabled = true;
                                    }
                                    else
                                    {
                                        tbAgreementFund2.Text = Convert.ToString(dr["enable_balance"]);
                                        btnAgreement2.Enabled = true;
                                    }
                                }
                                else if (buyOrSellFund.Equals("agreementSell"))
                                {
                                    // Same tab split for agreement sell, with a field only and no
                                    // button.
                                    if (hsTabControl2.SelectedIndex == 0)
                                    {
                                        tbAgreeFund.Text = Convert.ToString(dr["enable_balance"]);
                                    }
                                    else
                                    {
                                        tbAgreeFund2.Text = Convert.ToString(dr["enable_balance"]);
                                    }
                                }
                                #endregion

                                #region 点价交易原因
                                else if (buyOrSellFund.Equals("investorBuy"))
                                {
                                    tbInvestorBuyFund.Text = Convert.ToString(dr["enable_balance"]);
                                    btnInvestorBuy.Enabled = true;
                                }
                                else if (buyOrSellFund.Equals("investorSell"))
                                {
                                    tbInvestorSellFund.Text = Convert.ToString(dr["enable_balance"]);
                                }
                                #endregion

                                #region 做市商交易
                                else if (buyOrSellFund.Equals("market"))
                                {
                                    tbMakerFund.Text = Convert.ToString(dr["enable_balance"]);
                                    btnMakerSingle.Enabled = true;
                                }
                                #endregion
                                #region 互报交易原因
                                else if (buyOrSellFund.Equals("huBaoBuy"))
                                {
                                    tbHuBaoBuyFund.Text = Convert.ToString(dr["enable_balance"]);
                                    btnHuBaoBuyDeal.Enabled = true;
                                }
                                else if (buyOrSellFund.Equals("huBaoSell"))
                                {
                                    tbHuBaoSellFund.Text = Convert.ToString(dr["enable_balance"]);
                                }
                                #endregion
                            }
                            else
                            {
                                sstUserInfo("查询可用资金失败！" + Convert.ToString(dr["error_info"]));
                            }

                        }

                    }
                }));
            }


        }
        #endregion


        #region 入金银行回调
        public void inBankInfoResponse(DataTable dt)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        if (dt == null)
                        {
                            sstUserInfo("获取出入金银行信息失败！" + T2errorInfo);
                        }
                        else if (dt != null && dt.Rows.Count > 0)
                        {
                            sstUserInfo("");

                            // The create and clear steps always leave bankInfoDT empty, so the
                            // test below always passes. On every successful reply, the table is
                            // replaced by the result of addBankNameAndNo.
                            if (tradeBizUnity.bankInfoDT == null)
                            {
                                tradeBizUnity.bankInfoDT = new DataTable();
                            }
                            if (tradeBizUnity.bankInfoDT.Rows.Count > 0)
                                tradeBizUnity.bankInfoDT.Clear();

                            if (tradeBizUnity.bankInfoDT.Rows.Count <= 0)
                            {
                                tradeBizUnity.bankInfoDT = addBankNameAndNo(dt);
                            }

                            // All three bank combos are bound to the same table object, so the in
                            // and out lists show the same banks.
                            cmbInBankNameHK.DataSource = tradeBizUnity.bankInfoDT;

                            cmbOutBnakNameHK.DataSource = tradeBizUnity.bankInfoDT;

                            cmbInBankName.DataSource = tradeBizUnity.bankInfoDT;

                        }
                    }
                }));
            }
        }
        #endregion
    }
}
