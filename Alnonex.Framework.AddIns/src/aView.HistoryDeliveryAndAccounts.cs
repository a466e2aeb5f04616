/*
 * Handles the trading view's user events: entering a sell code, opening the query panels in the
 * left menu, bank transfer, delivery requests, and switching between logged-in accounts. A
 * complete six-character sell code is checked. Its unit, price step, quote and holdings then fill
 * the sell ticket, and the code is passed on to whichever quote view
 * GlobalData.TimeKLineQuoteVisible selects. Each left-menu button follows the same order:
 * highlight the button, show its panel, clear it, bind the grid layout from xmlLayoutInfo, then
 * run its query. History order and deal loads run inside LoadingWaitingUtility and hand results
 * back through BeginInvoke. The account combo boxes write the chosen account's fields into
 * GlobalData and then refresh the screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.Communication;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.UIFrame;
using System.Windows.Forms;

using AddIns_Global_View;
using Alnonex.Framework.MVP;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// Runs on every edit of the sell code box and acts according to length. At six characters
        /// it validates the code and loads the sell ticket. At one to five it may open the
        /// on-screen keyboard. At zero it clears the sell panel.
        /// </summary>
        private void hsTextBox2_TextChanged(object sender, EventArgs e)
        {
            if (hsTextBox2.Text.Length == 6)
            {
                // A code that fails isLegelStockNo only shows a tip and keeps its text. A code
                // unknown to GlobalData.isExitStockFunc is also erased, on the next branch.
                if (!isLegelStockNo(hsTextBox2.Text))
                {
                    showTip("该代码没有普通交易权限，请重新输入！");
                    return;
                }

                // Returning here skips the length checks below, so clearSellPanel does not run in
                // this call, even though the text is now empty.
                if (!GlobalData.isExitStockFunc(hsTextBox2.Text))
                {
                    showTip("该代码不存在，不能交易！");
                    hsTextBox2.Text = "";
                    return;
                }

                //如果使用小键盘则不去触发
                if (!tradeSystemPara.isUseKeyBoard)
                {
                    // The code is stored globally before textSendCodeToQuote is raised below, so
                    // it is in place by the time the quote handlers run.
                    GlobalData.keyBoardSeleStockID = hsTextBox2.Text;

                    // Mode 0 routes to keyBoradSelect_codeBJP, mode 1 to the time-sharing handler
                    // of ucQuoteEx1 and mode 2 to its K-line handler. Any other value attaches
                    // nothing new.
                    if (GlobalData.TimeKLineQuoteVisible == 0)
                    {
                        // The handler is removed before it is added again, so repeated
                        // six-character entries leave it attached only once. Removing a delegate
                        // that is not attached does nothing.
                        textSendCodeToQuote -= new EventHandler(keyBoradSelect_codeBJP);
                        textSendCodeToQuote += new EventHandler(keyBoradSelect_codeBJP);
                    }
                    else if (GlobalData.TimeKLineQuoteVisible == 1)
                    {
                        textSendCodeToQuote -= new EventHandler(ucQuoteEx1.keyBoradSelect_codeTime);
                        textSendCodeToQuote += new EventHandler(ucQuoteEx1.keyBoradSelect_codeTime);
                    }
                    else if (GlobalData.TimeKLineQuoteVisible == 2)
                    {
                        textSendCodeToQuote -= new EventHandler(ucQuoteEx1.keyBoradSelect_codeKLine);
                        textSendCodeToQuote += new EventHandler(ucQuoteEx1.keyBoradSelect_codeKLine);
                    }
                    //行情板块
                    textSendCodeToQuote(null, null);
                }

                // Selling stays disabled while the ticket is rebuilt for the new code.
                btnSellDeal.Enabled = false;

                tbMaxAmountS.Text = "";

                // Fills the ticket's other fields for the code, using the "generalSell" mode.
                initSCOtherInfoBuy(getStockText(), "generalSell");

                // Loads the held amount of the code into the ticket.
                getCCAmount(getStockText());

                reInitCodeInfo();

                string tempOtcName = tradeBizUnity.getOtcName(getStockText());

                hsLabel32.Text = nameMostLeng(tempOtcName);

                // The unit returned by tradeBizUnity.getBuyUnit becomes the sell quantity step.
                // For example, a unit of 100 makes each spin move the amount by 100.
                sellUnit = tradeBizUnity.getBuyUnit(getStockText());

                sellAmount.Increment = sellUnit;

                // The price step comes from getFloatnum. With a value of 0.01, each spin of
                // nudSellPrice changes the price by 0.01.
                sellFloatnum = tradeBizUnity.getFloatnum(getStockText());

                nudSellPrice.Increment = sellFloatnum;

                // The code's quote fills the price and five levels (quote_SendSuccess), as on the
                // buy ticket.
                quoteSuccess(GlobalData.getQuoteInfo(hsTextBox2.Text), null);

                // Focus moves to the price only when eventTrade is false.
                if (!eventTrade)
                {
                    nudSellPrice.Focus();
                    eventTrade = false;
                }
            }

            // For a partial code, only the first character is checked.
            if (hsTextBox2.Text.Length > 0 && hsTextBox2.Text.Length < 6)
            {
                // Takes the character code of the first character.
                int temp = (int)Convert.ToString(hsTextBox2.Text.ToCharArray()[0]).ToCharArray()[0];

                // Accepts ASCII digits (48–57), uppercase letters (65–90) and lowercase letters
                // (97–122). For example, '6' is 54 and passes, while '-' is 45 and clears the box.
                if ((temp > 47 && temp < 58) || (temp > 64 && temp < 91) || (temp > 96 && temp < 123))
                {
                    //如果使用小键盘则弹出小键盘
                    if (tradeSystemPara.isUseKeyBoard)
                    {
                        // A new keyboard form is created on each call that reaches this point,
                        // seeded with the text typed so far.
                        KeyBoardForm keyBoardForm = new KeyBoardForm(hsTextBox2.Text);

                        // Codes picked on the keyboard come back through
                        // keyBoradSelect_TextChanged, which writes them into whichever code box
                        // matches the visible panel.
                        keyBoardForm.keyBoardSendCode -= new EventHandler(keyBoradSelect_TextChanged);
                        keyBoardForm.keyBoardSendCode += new EventHandler(keyBoradSelect_TextChanged);

                        // Picks the quote handler for the keyboard by the same mode values 0, 1
                        // and 2 that are used above.
                        if (GlobalData.TimeKLineQuoteVisible == 0)
                        {
                            keyBoardForm.keyBoardSendCodeToBJP -= new EventHandler(keyBoradSelect_codeBJP);
                            keyBoardForm.keyBoardSendCodeToBJP += new EventHandler(keyBoradSelect_codeBJP);
                        }
                        else if (GlobalData.TimeKLineQuoteVisible == 1)
                        {
                            keyBoardForm.keyBoardSendCodeToBJP -= new EventHandler(ucQuoteEx1.keyBoradSelect_codeTime);
                            keyBoardForm.keyBoardSendCodeToBJP += new EventHandler(ucQuoteEx1.keyBoradSelect_codeTime);
                        }
                        else if (GlobalData.TimeKLineQuoteVisible == 2)
                        {
                            keyBoardForm.keyBoardSendCodeToBJP -= new EventHandler(ucQuoteEx1.keyBoradSelect_codeKLine);
                            keyBoardForm.keyBoardSendCodeToBJP += new EventHandler(ucQuoteEx1.keyBoradSelect_codeKLine);
                        }
                        // Manual start position makes the form use the Location computed below
                        // rather than a system-chosen place.
                        keyBoardForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                        keyBoardForm.Size = new System.Drawing.Size(140, 197);

                        if (hsPanelBuyAndSell.Visible)
                        {
                            // When the combined buy-and-sell panel is shown, the form is also
                            // shifted right by the widths of hsPanelFirst and hsPanelSecond. For
                            // example, with a box X of 10 and panel widths of 200 and 300: 10 +
                            // 140 + 5 + 200 + 300 = 655. Y adds the splitter distance plus 197 /
                            // 2, which is 98 in integer division.
                            keyBoardForm.Location = new System.Drawing.Point(hsTextBox2.Location.X + keyBoardForm.Size.Width + 5 + hsPanelFirst.Width + hsPanelSecond.Width,
                                hsTextBox2.Location.Y + hsSplitContainer2.SplitterDistance + keyBoardForm.Size.Height / 2);
                        }
                        else
                        {
                            // Without the combined panel, X is the box's X plus the form width 140
                            // plus a gap of 5.
                            keyBoardForm.Location = new System.Drawing.Point(hsTextBox2.Location.X + keyBoardForm.Size.Width + 5,
                                hsTextBox2.Location.Y + hsSplitContainer2.SplitterDistance + keyBoardForm.Size.Height / 2);
                        }

                        // Show is non-modal, so typing can continue while the keyboard is open.
                        keyBoardForm.Show();
                    }
                }
                else
                {
                    // Clearing a text that starts with another character leaves the length at
                    // zero, so the check below clears the sell panel in this same call.
                    hsTextBox2.Text = "";
                }
            }

            // Reached after all three cases above. Any empty text, whether typed or cleared by
            // this method, resets the sell panel.
            if (hsTextBox2.Text.Length == 0)
            {
                clearSellPanel();
            }
        }

        //文本框发生变化
        private void keyBoradSelect_TextChanged(object sender, EventArgs e)
        {
            // A null sender means "clear the code". A string sender carries the code to write. A
            // sender of any other type changes nothing.
            if (sender == null)
            {
                // Single-side panels are checked first, buy before sell. The combined panel is
                // consulted only when neither is visible.
                if (hsPanelBuy.Visible || hsPanelMaiDanBuy.Visible)
                {
                    hsTextBox1.Text = "";
                }
                else if (hsPanelSell.Visible || hsPanelMaiDanSell.Visible)
                {
                    hsTextBox2.Text = "";
                }
                else if (hsPanelBuyAndSell.Visible)
                {
                    // On the combined panel, buyOrSellFocus equal to "sell" targets the sell box.
                    // Any other value targets the buy box.
                    if (buyOrSellFocus.Equals("sell"))
                    {
                        hsTextBox2.Text = "";
                    }
                    else
                    {
                        hsTextBox1.Text = "";
                    }
                }
            }
            else
            {
                // Routes the code with the same panel order as the clear branch above.
                if (sender is string)
                {
                    string info = (string)sender;

                    if (hsPanelBuy.Visible || hsPanelMaiDanBuy.Visible)
                    {
                        hsTextBox1.Text = info;
                    }
                    else if (hsPanelSell.Visible || hsPanelMaiDanSell.Visible)
                    {
                        hsTextBox2.Text = info;
                    }
                    else if (hsPanelBuyAndSell.Visible)
                    {
                        if (buyOrSellFocus.Equals("sell"))
                        {
                            hsTextBox2.Text = info;
                        }
                        else
                        {
                            hsTextBox1.Text = info;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The close flag is set before the lock and quote handlers run, so they see this close in
        /// progress.
        /// </summary>
        private void btnClose_Click_1(object sender, EventArgs e)
        {
            isClickTradeClose = true;
            btnLock_Click(null, null);
            btnQuote_Click(null, null);
        }

        //其他信息--股份配号--左边
        private void btnLeftPeiHao_Click(object sender, EventArgs e)
        {
            // Highlights the pressed button, then resets images, tags and text colour through the
            // null arguments.
            setBackCor(btnLeftPeiHao);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);

            setPanelVisible(hsPanelPeihao);

            clearPeiHaoPanel();

            // The query range opens seven days back from now.
            dtpPeiHaoStartDate.Value = DateTime.Now.AddDays(-7);

            //布局文件是否加载
            string groupName = "619901";
            string gridName = "dgvPeiHao";
            // Takes the grid definition from the loaded layout by group and grid name, then binds
            // it to the view.
            MyGrid gridPeiHao = xmlLayoutInfo.findGroupByName(groupName).findGridByName(gridName);
            addLayoutToView(dgvPeiHaoView, gridPeiHao);
            // Records that the allotment grid now has its layout.
            peiHaoPanelGrid = true;

            // Runs the query at once with the default range.
            btnPeiHaoQuery_Click(null, null);
        }

        //其他信息--股份中签--左边
        private void btnLeftZhongQian_Click(object sender, EventArgs e)
        {
            // Uses the same steps as the allotment panel, applied to the winning-lot panel and its
            // own layout group.
            setBackCor(btnLeftZhongQian);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);

            setPanelVisible(hsPanelZhongQian);

            clearZhongQianPanel();

            dtpZhongQianStartDate.Value = DateTime.Now.AddDays(-7);

            //布局文件是否加载
            string groupName = "619902";
            string gridName = "dgvZhongQian";
            MyGrid gridPeiHao = xmlLayoutInfo.findGroupByName(groupName).findGridByName(gridName);
            addLayoutToView(dgvZhongQianView, gridPeiHao);
            zhongQianPanelGrid = true;

            btnZhongQianQuery_Click(null, null);
        }

        //其他信息--股份配号--查询
        private void btnPeiHaoQuery_Click(object sender, EventArgs e)
        {
            // Dates are compared as yyyyMMdd numbers. Year, month and day are fixed-width and run
            // from most to least significant, so numeric order matches calendar order.
            decimal startDate = 19000101;
            decimal endDate = Convert.ToDecimal(DateTime.Now.ToString("yyyyMMdd"));

            if (!dtpPeiHaoStartDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                startDate = Convert.ToDecimal(dtpPeiHaoStartDate.Value.ToString("yyyyMMdd"));
            }

            if (!dtpPeiHaoEndDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                endDate = Convert.ToDecimal(dtpPeiHaoEndDate.Value.ToString("yyyyMMdd"));
            }

            // A reversed range stops the query here, after a tip.
            if (startDate > endDate)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }

            PeiHaoQuery(startDate, endDate);
        }

        //其他信息--股份中签--查询
        private void btnZhongQianQuery_Click(object sender, EventArgs e)
        {
            // Uses the same range building and check as the allotment query.
            decimal startDate = 19000101;
            decimal endDate = Convert.ToDecimal(DateTime.Now.ToString("yyyyMMdd"));

            if (!dtpZhongQianStartDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                startDate = Convert.ToDecimal(dtpZhongQianStartDate.Value.ToString("yyyyMMdd"));
            }

            if (!dtpZhongQianEndDate.Value.ToString("yyyyMMdd").Equals(""))
            {
                endDate = Convert.ToDecimal(dtpZhongQianEndDate.Value.ToString("yyyyMMdd"));
            }

            if (startDate > endDate)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }

            ZhongQianQuery(startDate, endDate);
        }

        //资金查询--历史委托--查询
        private void btnLeftHistoryOrder_Click(object sender, EventArgs e)
        {
            // Opens the history order panel and runs its query over the last seven days.
            setBackCor(btnLeftHistoryOrder);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);

            setPanelVisible(hsPanelHistoryOrder);

            clearHistoryOrderPanel();

            dtpHistoryOrderStart.Value = DateTime.Now.AddDays(-7);

            //布局文件是否加载
            string groupName = "619903";
            string gridName = "dgvHistoryOrder";
            MyGrid gridHis = xmlLayoutInfo.findGroupByName(groupName).findGridByName(gridName);
            addLayoutToView(dgvHistoryOrderView, gridHis);
            historyOrderPanelGrid = true;

            btnHistoryOrderQuery_Click(null, null);
        }

        //资金查询--历史成交--查询
        private void btnLeftHistoryDeal_Click(object sender, EventArgs e)
        {
            // Opens the history deal panel. hsButton24_Click is the deal query.
            setBackCor(btnLeftHistoryDeal);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);

            setPanelVisible(hsPanelHistoryDeal);

            clearHistoryDealPanel();

            dtpHistoryDealStart.Value = DateTime.Now.AddDays(-7);

            //布局文件是否加载
            string groupName = "619904";
            string gridName = "dgvHistoryDeal";
            MyGrid gridHisDeal = xmlLayoutInfo.findGroupByName(groupName).findGridByName(gridName);
            addLayoutToView(dgvHistoryDealView, gridHisDeal);
            historyDealPanelGrid = true;

            hsButton24_Click(null, null);
        }

        /// <summary>
        /// Opens the delivery panel, clears its search box and lists deliveries with an empty code
        /// filter.
        /// </summary>
        private void hsButton21_Click(object sender, EventArgs e)
        {
            setBackCor(btnLeftDelivery);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);

            setPanelVisible(hsPanelDelivery);

            clearDeliveryPanel();

            hsLabelTextBox4.Clear();

            //布局文件是否加载
            string groupName = "619503";
            string gridName = "dgvDelivery";
            MyGrid gridDelivery = xmlLayoutInfo.findGroupByName(groupName).findGridByName(gridName);
            addLayoutToView(dgvDeliveryView, gridDelivery);
            DeliveryPanelGrid = true;

            DeliveryQuery("");
        }

        /// <summary>
        /// Sets southOrNorth to "south" before the bank transfer panel is shown.
        /// </summary>
        private void hsButton25_Click(object sender, EventArgs e)
        {
            southOrNorth = "south";
            setBackCor(btnLeftBankMoney);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            setPanelVisible(hsPanelBankMoney);

            clearBankMoneyPanel();
            
            // The bank list is bound only when tradeBizUnity.bankInfoDT has rows. Otherwise the
            // combo box keeps its earlier source.
            if (tradeBizUnity.bankInfoDT != null && tradeBizUnity.bankInfoDT.Rows.Count > 0)
            {
                hsLabelComboBox3.DataSource = tradeBizUnity.bankInfoDT;
            }
        }

        //历史委托--查询
        private void btnHistoryOrderQuery_Click(object sender, EventArgs e)
        {
            // Builds and checks the date range with the same rules as the other queries.
            decimal startDate = 19000101;
            decimal endDate = Convert.ToDecimal(DateTime.Now.ToString("yyyyMMdd"));

            if (!dtpHistoryOrderStart.Value.ToString("yyyyMMdd").Equals(""))
            {
                startDate = Convert.ToDecimal(dtpHistoryOrderStart.Value.ToString("yyyyMMdd"));
            }

            if (!dtpHistoryOrderEnd.Value.ToString("yyyyMMdd").Equals(""))
            {
                endDate = Convert.ToDecimal(dtpHistoryOrderEnd.Value.ToString("yyyyMMdd"));
            }

            if (startDate > endDate)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }
            // A value of 1 is changed to 2, and the UI thread waits 150 ms before the flag is
            // reset to 0 for the new load.
            if (GlobalData.isInitHisTory == 1)//线程任在进行
            {
                GlobalData.isInitHisTory = 2;
                System.Threading.Thread.Sleep(150);
            }
            GlobalData.isInitHisTory = 0;
            // The loader picks a source from two things: the count and first page of stored
            // orders, and whether getLatestOrderInfo returns a row. Each result goes to
            // updateDgvHistoryOrderView with a mode number through BeginInvoke, which runs it on
            // the control's thread.
            LoadingWaitingUtility.Show(
                this.hsPanelHistoryOrder,
                (LoadingWaitingTaskInfo<object> info) =>
                {
                    // number is the stored-order count in the range, and bList is the list
                    // starting at index 0.
                    int number = tradeBizUnity.getBackOrderInfoNum(account, startDate, endDate);    //获取入库委托数目
                    List<BackOrderInfo> bList = tradeBizUnity.getBackOrderInfoList(0, account, startDate, endDate);

                    // No stored orders and no latest row: the result is mode 0 when moneyType
                    // passes isExitStockFunc, otherwise mode 1.
                    if (bList.Count == 0 && tradeBizUnity.getLatestOrderInfo(startDate) == null) //  已成委托
                    {
                        if (GlobalData.isExitStockFunc(moneyType))
                        {
                            this.BeginInvoke(new updateDgvHistoryOrderViewHandler(updateDgvHistoryOrderView), getHistoryOrderInfo(startDate, endDate), 0);
                        }
                        else
                        {
                            this.BeginInvoke(new updateDgvHistoryOrderViewHandler(updateDgvHistoryOrderView), getHistoryOrderInfo(startDate, endDate), 1);
                        }
                    }
                    else if (bList.Count == 0 && tradeBizUnity.getLatestOrderInfo(startDate) != null) //  已成委托
                    {
                        // The file name joins the account, the t0 channel and the row's init_date
                        // under DataFile in the start-up folder.
                        DataRow dr = tradeBizUnity.getLatestOrderInfo(startDate);

                        String startupPath = System.Windows.Forms.Application.StartupPath;
                        FileInfo vifileInfo = new FileInfo(startupPath + "\\DataFile\\backOrderInfo" + GlobalData.account + "_" + GlobalData.t0_channel + Convert.ToString(dr["init_date"]) + ".des");
                        // Without that file, today's orders are fetched and counted in. For
                        // example, 5 stored orders plus 3 from today pass 8 to
                        // tradeBizUnity.getHistoryOrderInfo with mode 4.
                        if (!vifileInfo.Exists)
                        {
                            bList = getTodayOrderInfo(startDate);

                            // An empty moneyType, or one accepted by isExitStockFunc, with a count
                            // of zero or more, uses the local getHistoryOrderInfo with mode 2.
                            if (number >= 0 && (Convert.ToString(moneyType).Equals("")
                                      || GlobalData.isExitStockFunc(moneyType)))
                            {
                                this.BeginInvoke(new updateDgvHistoryOrderViewHandler(updateDgvHistoryOrderView), getHistoryOrderInfo(startDate, endDate), 2);
                            }
                            else
                            {
                                this.BeginInvoke(new updateDgvHistoryOrderViewHandler(updateDgvHistoryOrderView), tradeBizUnity.getHistoryOrderInfo(number + bList.Count, startDate, endDate), 4);
                            }
                        }
                        else
                        {
                            // When the file exists, only the stored count is passed on, with mode
                            // 5. The local source uses mode 3.
                            if (number >= 0 && (Convert.ToString(moneyType).Equals("")
                                       || GlobalData.isExitStockFunc(moneyType)))
                            {
                                this.BeginInvoke(new updateDgvHistoryOrderViewHandler(updateDgvHistoryOrderView), getHistoryOrderInfo(startDate, endDate), 3);
                            }
                            else
                            {
                                this.BeginInvoke(new updateDgvHistoryOrderViewHandler(updateDgvHistoryOrderView), tradeBizUnity.getHistoryOrderInfo(number, startDate, endDate), 5);
                            }
                        }
                    }
                    else if (bList.Count > 0 && tradeBizUnity.getLatestOrderInfo(startDate) != null)  //  已成委托 & 以搜索委托
                    {
                        // Stored orders and a latest row both exist, so bList is replaced with
                        // today's orders for the count.
                        bList = getTodayOrderInfo(startDate);

                        if (number >= 0 && (Convert.ToString(moneyType).Equals("") || GlobalData.isExitStockFunc(moneyType)))
                        {
                            this.BeginInvoke(new updateDgvHistoryOrderViewHandler(updateDgvHistoryOrderView), getHistoryOrderInfo(startDate, endDate), 2);
                        }
                        else
                        {
                            // A negative stored count is passed as 0, not added to today's count.
                            if (number < 0)
                            {
                                this.BeginInvoke(new updateDgvHistoryOrderViewHandler(updateDgvHistoryOrderView), tradeBizUnity.getHistoryOrderInfo(0, startDate, endDate), 4);
                            }
                            else
                            {
                                this.BeginInvoke(new updateDgvHistoryOrderViewHandler(updateDgvHistoryOrderView), tradeBizUnity.getHistoryOrderInfo(number + bList.Count, startDate, endDate), 4);
                            }
                        }
                    }
                    else  //  未成委托
                    {
                        // Stored orders without a latest row: the local source with mode 2, or the
                        // stored count with mode 3.
                        if (number >= 0 && (Convert.ToString(moneyType).Equals("")
                          || GlobalData.isExitStockFunc(moneyType)))
                        {
                            this.BeginInvoke(new updateDgvHistoryOrderViewHandler(updateDgvHistoryOrderView), getHistoryOrderInfo(startDate, endDate), 2);
                        }
                        else
                        {
                            this.BeginInvoke(new updateDgvHistoryOrderViewHandler(updateDgvHistoryOrderView), tradeBizUnity.getHistoryOrderInfo(number, startDate, endDate), 3);
                        }
                    }
                }, null, "正在加载历史委托记录，请等待...", true, false, null);
            // Marks a load as started, so the next query press waits 150 ms before it begins.
            GlobalData.isInitHisTory = 1;
        }

        //历史成交--查询
        private void hsButton24_Click(object sender, EventArgs e)
        {
            // Uses the same range rules as the history order query.
            decimal startDate = 19000101;
            decimal endDate = Convert.ToDecimal(DateTime.Now.ToString("yyyyMMdd"));

            if (!dtpHistoryDealStart.Value.ToString("yyyyMMdd").Equals(""))
            {
                startDate = Convert.ToDecimal(dtpHistoryDealStart.Value.ToString("yyyyMMdd"));
            }

            if (!dtpHistoryDealEnd.Value.ToString("yyyyMMdd").Equals(""))
            {
                endDate = Convert.ToDecimal(dtpHistoryDealEnd.Value.ToString("yyyyMMdd"));
            }

            if (startDate > endDate)
            {
                showTip("起始日期不能大于终止日期，请重新输入！");
                return;
            }
            // Unlike the order query, a flag of 0 also causes the 150 ms wait.
            if (GlobalData.isInitHisToryDeal == 1 || GlobalData.isInitHisToryDeal == 0)//线程任在进行
            {
                GlobalData.isInitHisToryDeal = 2;
                System.Threading.Thread.Sleep(150);
            }
            GlobalData.isInitHisToryDeal = 0;

            LoadingWaitingUtility.Show(
                this.hsPanelHistoryDeal,
                (LoadingWaitingTaskInfo<object> info) =>
                {
                    // The branches mirror the history order loader. Here, though, the local source
                    // is chosen without the number >= 0 test.
                    int number = tradeBizUnity.getBackDealInfoNum(account, startDate, endDate);    //获取入库委托数目

                    List<BackDealInfo> bList = tradeBizUnity.getBackDealInfoList(0, account, startDate, endDate);

                    if (bList.Count == 0 && tradeBizUnity.getLatestDealInfo(startDate) == null) //  已成委托
                    {
                        if (GlobalData.isExitStockFunc(moneyType))
                        {
                            this.BeginInvoke(new updateDgvHistoryDealViewHandler(updateDgvHistoryDealView), getHistoryDealInfo(startDate, endDate), 0);
                        }
                        else
                        {
                            this.BeginInvoke(new updateDgvHistoryDealViewHandler(updateDgvHistoryDealView), getHistoryDealInfo(startDate, endDate), 1);
                        }
                    }
                    else if (bList.Count == 0 && tradeBizUnity.getLatestDealInfo(startDate) != null) //  已成委托
                    {
                        DataRow dr = tradeBizUnity.getLatestDealInfo(startDate);

                        String startupPath = System.Windows.Forms.Application.StartupPath;
                        // Checks for the stored deal file for this account, channel and init_date.
                        FileInfo vifileInfo = new FileInfo(startupPath + "\\DataFile\\backDealInfo" + GlobalData.account + "_" + GlobalData.t0_channel + Convert.ToString(dr["init_date"]) + ".des");

                        if (!vifileInfo.Exists)
                        {
                            if (Convert.ToString(moneyType).Equals("") || GlobalData.isExitStockFunc(moneyType))
                            {
                                this.BeginInvoke(new updateDgvHistoryDealViewHandler(updateDgvHistoryDealView), getHistoryDealInfo(startDate, endDate), 2);
                            }
                            else
                            {
                                // Today's deals are counted only on this path. That count plus the
                                // stored count goes to tradeBizUnity with mode 4.
                                int bListNum = getTodayDealInfo(startDate).Count;
                                this.BeginInvoke(new updateDgvHistoryDealViewHandler(updateDgvHistoryDealView), tradeBizUnity.getHistoryDealInfo(number + bListNum, startDate, endDate), 4);
                            }
                        }
                        else
                        {
                            if (Convert.ToString(moneyType).Equals("") || GlobalData.isExitStockFunc(moneyType))
                            {
                                this.BeginInvoke(new updateDgvHistoryDealViewHandler(updateDgvHistoryDealView), getHistoryDealInfo(startDate, endDate), 3);
                            }
                            else
                            {
                                // When the file exists, only the stored count is passed on, with
                                // mode 5.
                                this.BeginInvoke(new updateDgvHistoryDealViewHandler(updateDgvHistoryDealView), tradeBizUnity.getHistoryDealInfo(number, startDate, endDate), 5);
                            }
                        }
                    }
                    else if (bList.Count > 0 && tradeBizUnity.getLatestDealInfo(startDate) != null)  //  已成委托  & 历史成交查询
                    {
                        // Today's deal count is taken before the source is chosen, but it is used
                        // only in the tradeBizUnity branch.
                        int bListNum = getTodayDealInfo(startDate).Count;

                        if (Convert.ToString(moneyType).Equals("") || GlobalData.isExitStockFunc(moneyType))
                        {
                            this.BeginInvoke(new updateDgvHistoryDealViewHandler(updateDgvHistoryDealView), getHistoryDealInfo(startDate, endDate), 2);
                        }
                        else
                        {
                            this.BeginInvoke(new updateDgvHistoryDealViewHandler(updateDgvHistoryDealView), tradeBizUnity.getHistoryDealInfo(number + bListNum, startDate, endDate), 4);
                        }
                    }
                    else  //  未成委托
                    {
                        // Stored deals without a latest row: the local source with mode 2, or the
                        // stored count with mode 3.
                        if (Convert.ToString(moneyType).Equals("") || GlobalData.isExitStockFunc(moneyType))
                        {
                            this.BeginInvoke(new updateDgvHistoryDealViewHandler(updateDgvHistoryDealView), getHistoryDealInfo(startDate, endDate), 2);
                        }
                        else
                        {
                            this.BeginInvoke(new updateDgvHistoryDealViewHandler(updateDgvHistoryDealView), tradeBizUnity.getHistoryDealInfo(number, startDate, endDate), 3);
                        }
                    }
                }, null, "正在加载历史成交记录，请等待...", true, false, null);
            // Marks a deal load as started.
            GlobalData.isInitHisToryDeal = 1; 
        }

        /// <summary>
        /// Clears the password and re-enables the transfer button. It runs after each attempt,
        /// whether the attempt succeeded or failed.
        /// </summary>
        private void clearBankMoneyPanel1()
        {
            txtPwd.Text = "";
            hsButton27.Enabled = true;    //按钮可用
        }

        //银行转账--转账
        private void hsButton27_Click(object sender, EventArgs e)
        {
            // The button is disabled first so a second click cannot start another transfer. Each
            // failed check below turns it back on.
            hsButton27.Enabled = false;   //按钮不可用

            // The bank number comes from the "bank_no" column of the selected bank row.
            if (hsLabelComboBox3.GetValueToString("bank_no").Equals(""))
            {
                showTip("银行名称不能为空，请重新输入！");
                hsButton27.Enabled = true;    //按钮可用
                return;
            }
            // The currency is read from column 0 of the currency selection.
            if (hsLabelComboBox1.GetValueToString(0).Equals(""))
            {
                showTip("交易币种不能为空，请重新输入！");
                hsButton27.Enabled = true;    //按钮可用
                return;
            }
            if (txtPwd.Text.Equals(""))
            {
                showTip("银行密码不能为空，请重新输入！");
                hsButton27.Enabled = true;    //按钮可用
                return;
            }

            try
            {
                // Arguments are passed in this order: password, bank number, currency.
                getBankMoney(txtPwd.Text, hsLabelComboBox3.GetValueToString("bank_no"), hsLabelComboBox1.GetValueToString(0));
                clearBankMoneyPanel1();
            }
            catch (Exception)
            {
                // Any exception is caught here. The disconnect message appears only if T2 reports
                // itself as not connected, and the panel is cleared in every case.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                clearBankMoneyPanel1();   //清空控件
            }
        }

        /// <summary>
        /// Queries the account for the delivery code once it reaches six or more characters.
        /// Shorter values do nothing.
        /// </summary>
        private void hsLabelTextBox1_ValueChanged(object sender, EventArgs e)
        {
            if (hsLabelTextBox1.Value.Length < 6)
            {
                return;
            }
            else
            {
                sellAccountQuery(hsLabelTextBox1.Value);
            }
        }

        private void hsRadioButton25_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void hsRadioButton26_CheckedChanged(object sender, EventArgs e)
        {

        }

        //提货申请--重置
        private void btnDeliveryReset_Click(object sender, EventArgs e)
        {
            // Reset only clears the delivery panel.
            clearDeliveryPanel();
        }

        //提货申请--提交
        private void btnDeliveryCommit_Click(object sender, EventArgs e)
        {
            // The commit button is disabled while checking and submitting. Each exit path turns it
            // back on.
            btnDeliveryCommit.Enabled = false;

            if (hsLabelTextBox1.Value.Equals(""))
            {
                showTip(string.Format("{0}代码不能为空，请重新输入！", GlobalData.productName));
                btnDeliveryCommit.Enabled = true;
                return;
            }
            if (hsLabelTextBox3.Value.Equals(""))
            {
                showTip("提货数量不能为空，请重新输入！");
                btnDeliveryCommit.Enabled = true;
                return;
            }
            if (hsRichTextBox1.Text.Equals(""))
            {
                showTip("提货地址不能为空，请重新输入！");
                btnDeliveryCommit.Enabled = true;
                return;
            }
            // One of the two method radio buttons must be checked.
            if (!hsRadioButton25.Checked && !hsRadioButton26.Checked)
            {
                showTip("请选择提货方式！");
                btnDeliveryCommit.Enabled = true;
                return;
            }

            try
            {
                // hsRadioButton25 gives method "01". Otherwise hsRadioButton26 must be checked by
                // this point, which gives "02".
                string type = "01";
                if (hsRadioButton25.Checked)
                {
                    type = "01";
                }
                else
                {
                    type = "02";
                }

                // The picker date is sent as a yyyyMMdd decimal.
                decimal date = Convert.ToDecimal(hsLabelDateTimePicker3.Value.ToString("yyyyMMdd"));

                // A quantity that Convert.ToDecimal cannot parse throws, and the catch below
                // re-enables the button.
                DeliveryApply(hsLabelTextBox1.Value, Convert.ToDecimal(hsLabelTextBox3.Value), type, hsRichTextBox1.Text, date);
                btnDeliveryCommit.Enabled = true;
            }
            catch (Exception)
            {
                // As with the bank transfer, only a dropped T2 connection produces a message.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                btnDeliveryCommit.Enabled = true;
            }
        }

        //提货查询--查询
        private void hsButton26_Click(object sender, EventArgs e)
        {
            DeliveryQuery(hsLabelTextBox4.Value);
        }

        //撤销
        private void hsButton29_Click(object sender, EventArgs e)
        {
            // Cancels the delivery request in the focused grid row.
            DataRow focusRow = dgvDeliveryView.GetFocusedDataRow();
            if (focusRow == null) return;
            // Convert.ToString turns DBNull into an empty string, so a row with no serial number
            // is skipped.
            if (Convert.ToString(focusRow["serial_no"]) == "") return;

            decimal serial_no = Convert.ToDecimal(focusRow["serial_no"]);
            // The init_date column is passed as the confirm number.
            decimal confirm_no = Convert.ToDecimal(focusRow["init_date"]);

            // Arguments are the serial number, the row's otc_code and the init_date value.
            CancleDeliveryApply(serial_no, Convert.ToString(focusRow["otc_code"]), confirm_no);
        }

        private void hsLabelTextBox3_Leave(object sender, EventArgs e)
        {
            // Skipped when either the holding or the pickup quantity is empty.
            if (hsLabelTextBox2.Text == "" || hsLabelTextBox3.Text == "") return;
            decimal pickUpAmount = Convert.ToDecimal(hsLabelTextBox3.Text);
            decimal holdAmount = Convert.ToDecimal(hsLabelTextBox2.Text);
            // An excess only produces a warning box. The value is kept, and the commit path does
            // not repeat this check.
            if (pickUpAmount > holdAmount)
            {
                MessageBox.Show("提货数量不能大于持仓量，请重新输入", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void hsLabelTextBox3_TextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            int key = (int)e.KeyChar;
            // Keys.D0 to Keys.D9 equal the character codes of '0' to '9', and Keys.Back equals
            // backspace (8). Every other key press is marked handled and dropped.
            if (!((key >= (int)Keys.D0 && key <= (int)Keys.D9) || key == (int)Keys.Back))
            {
                e.Handled = true;
            }
        }

        //设置交易按钮是否可见
        private void setTradeBtnVisible(bool visible)
        {
            // Shows or hides all ten trade toolbar controls together.
            hsPanel6.Visible = visible;
            hsFlowLayoutPanel1.Visible = visible;
            btnManyLoginAccount.Visible = visible;
            cmbManyLoginAccount.Visible = visible;
            btnAllFresh.Visible = visible;
            btnAllOut.Visible = visible;
            btnLock.Visible = visible;
            btnSystem.Visible = visible;
            btnHelp.Visible = visible;
            btnDeleteAccount.Visible = visible;
        }

        //多账号登入
        private void btnManyLoginAccount_Click(object sender, EventArgs e)
        {
            bool multiRZLogin = false;

            // A fresh login is used when no account is set and the account was not closed.
            // Otherwise the login dialog reuses the existing T2 connection.
            if (GlobalData.account == "" && !GlobalData.isCloseAccount)
            {
                multiRZLogin = true;
            }

            Alnonex.Framework.Client.ReFormLogin reFormLogin = null;

            if (multiRZLogin)
            {
                reFormLogin = new Alnonex.Framework.Client.ReFormLogin(addInContainer, communication);
            }
            else
            {
                reFormLogin = new Alnonex.Framework.Client.ReFormLogin(T2);
            }

            // Nothing changes unless the dialog returns OK.
            if (reFormLogin.ShowDialog().Equals(DialogResult.OK))
            {
                hsSplitContainer2.IsSplitterFixed = false;

                if (multiRZLogin)
                {
                    // On the fresh path, the view is built only if the login actually set an
                    // account.
                    if (GlobalData.account != "")
                    {
                        // Replaces the connection with the one the dialog created.
                        T2 = null;
                        T2 = reFormLogin.t2;

                        String startupPath = System.Windows.Forms.Application.StartupPath;
                        string path = startupPath + "//Resources//ColumnLayout.xml";
                        // Loads the column layout that the hold grid below is bound from.
                        loadLayoutFromFile(path);        //加载布局

                        // Enables the buy and sell pictures and sets their images.
                        hsPictureBoxBUY.Enabled = true;
                        hsPictureBoxSELL.Enabled = true;

                        hsPictureBoxBUY.Image = global::Alnonex.Framework.AddIns.Properties.Resources.topmr;
                        hsPictureBoxSELL.Image = global::Alnonex.Framework.AddIns.Properties.Resources.topmc;

                        //加载资金账户
                        cmbManyLoginAccount.DataSource = tradeBizUnity.getLoginAccountDT();
                        //加载资金账户
                        tbAccount.DataSource = tradeBizUnity.getLoginAccountDT();

                        // Loads address information for the new account.
                        cpAddressInfoQuery();

                        string groupName = "619008";
                        string gridName = "dgvHoldAmount";
                        // Binds the hold amount grid layout before initTrade runs.
                        MyGrid gridHoldAmount = xmlLayoutInfo.findGroupByName(groupName).findGridByName(gridName);
                        addLayoutToView(dgvHoldAmountView, gridHoldAmount);
                        initTrade();

                        showTradePanel();
                    }
                }
                else
                {
                    // Brings hsPanel5 forward in place of hsPanel12 if it is hidden.
                    if (!hsPanel5.Visible)
                    {
                        hsPanel5.Visible = true;
                        hsPanel12.Visible = false;
                    }
                    //清空界面控件
                    clearVisiblePanel();
                    //地址信息查询
                    cpAddressInfoQuery();
                    //银行信息查询
                    bankInfoQuery();
                    //刷新
                    btnAllFresh_Click(null, null);

                    // The currency list is refreshed only while a bank transfer panel is open.
                    if (hsPanelBankToExHK.Visible || hsPanelBankToEx.Visible || hsPanelExToBank.Visible)
                    {
                        moneyTypeQuery();
                    }

                    // The account just logged in, chosen again once both lists below hold it.
                    string loginAccountAndName = GlobalData.account + "[" + GlobalData.holderName + "]";
                    //加载资金账户
                    cmbManyLoginAccount.DataSource = tradeBizUnity.getLoginAccountDT();
                    //加载资金账户
                    tbAccount.DataSource = tradeBizUnity.getLoginAccountDT();
                    // Binding the first list copies its row into the second while that one still has
                    // the old rows, which leaves no account chosen in either.
                    cmbManyLoginAccount.Value = loginAccountAndName;

                    // Puts the quote's current code back into the open buy or sell ticket. The
                    // source is quotePanel1 in mode 0, otherwise ucQuoteEx1.
                    if (hsPanelBuy.Visible || hsPanelSell.Visible || hsPanelMaiDanBuy.Visible || hsPanelMaiDanSell.Visible)
                    {
                        string vsCode = "";
                        if (GlobalData.TimeKLineQuoteVisible == 0)
                        {
                            vsCode = quotePanel1.getSelectCode();
                        }
                        else
                        {
                            vsCode = ucQuoteEx1.StockNo;
                        }

                        setPanelVisibleText(vsCode);
                    }

                    // The status label shows the account only when isFuWuReXian is false.
                    if (!tradeBizUnity.isFuWuReXian)
                    {
                        toolStripLabel4.Text = GlobalData.account + "[" + GlobalData.holderName + "]";
                    }

                    showTradePanel();
                }
            }
        }

        //显示交易面板
        private void showTradePanel()
        {
            // With isTopGuanWangBtn set, enables the top buy and sell buttons, sets their images
            // and opens trading through btnTrade_Click_1.
            if (GlobalData.isTopGuanWangBtn)
            {
                btnBuyCD.Enabled = true;
                btnSellCD.Enabled = true;

                btnBuyCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.buy;
                btnSellCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.sold;

                btnTrade_Click_1(null, null);
            }
            else
            {
                // Otherwise shows the minimise button, hides the open button, marks trading open,
                // shows the trade toolbar, then calls btnTrade_Click.
                btnMin.Visible = true;
                btnMin.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.shouqi;
                hsButtonOpen.Visible = false;
                GlobalData.isOpenTrade = true;
                setTradeBtnVisible(true);
                btnTrade_Click(null, null);
            }
        }

        //设置面板可见的txt的文本
        private void setPanelVisibleText(string code)
        {
            // The two checks are independent, and neither one covers the combined panel, where
            // both boxes stay unchanged.
            if (hsPanelBuy.Visible || hsPanelMaiDanBuy.Visible)
            {
                hsTextBox1.Text = code;
            }

            if (hsPanelSell.Visible || hsPanelMaiDanSell.Visible)
            {
                hsTextBox2.Text = code;
            }
        }

        //多账户登入下拉框
        private void cmbManyLoginAccount_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            // Copies the chosen row's account, password, fund account and OTC account into
            // GlobalData before the queries below run.
            GlobalData.account = cmbManyLoginAccount.GetValueToString("account");
            GlobalData.password = cmbManyLoginAccount.GetValueToString("password");
            GlobalData.fundAccount = cmbManyLoginAccount.GetValueToString("fundAccount");
            GlobalData.otcAccount = cmbManyLoginAccount.GetValueToString("otcAccount");

            //加载资金账户
            tbAccount.Value = cmbManyLoginAccount.GetValueToString("accountAndName");
            //银行信息查询
            bankInfoQuery();

            // Currency types are reloaded only while a bank transfer panel is open.
            if (hsPanelBankToExHK.Visible || hsPanelBankToEx.Visible || hsPanelExToBank.Visible)
            {
                moneyTypeQuery();
            }

            if (!tradeBizUnity.isFuWuReXian)
            {
                toolStripLabel4.Text = cmbManyLoginAccount.GetValueToString("accountAndName");
            }

            //清空界面控件
            clearVisiblePanel();

            // After the visible panels are cleared, refreshes everything for the new account.
            btnAllFresh_Click(null, null);
        }

        //账户下拉框
        private void tbAccount_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            // Copies the same four fields as the multi-account box into GlobalData.
            GlobalData.account = tbAccount.GetValueToString("account");
            GlobalData.password = tbAccount.GetValueToString("password");
            GlobalData.fundAccount = tbAccount.GetValueToString("fundAccount");
            GlobalData.otcAccount = tbAccount.GetValueToString("otcAccount");

            //银行信息查询
            bankInfoQuery();

            if (hsPanelBankToExHK.Visible || hsPanelBankToEx.Visible || hsPanelExToBank.Visible)
            {
                moneyTypeQuery();
            }

            if (!tradeBizUnity.isFuWuReXian)
            {
                toolStripLabel4.Text = tbAccount.GetValueToString("accountAndName");
            }

            // Sets the multi-account box to this account's "accountAndName", keeping the two boxes
            // on the same account.
            cmbManyLoginAccount.Value = tbAccount.GetValueToString("accountAndName");
        }
    }
}
