/*
 * Handles the trading side of the aView add-in part: the quick buy and sell dialogs, trade set-up,
 * switching the active panel and top button, the welcome announcement, connection status and
 * double-clicks in the quote list. A quick trade moves hsPanel23Second or hsPanel24Second out of
 * the investor buy or sell panel into a modal quickTradeForm, and moves it back after the dialog
 * closes. The isQuickTrade flags are set only while that dialog is open. initTrade subscribes
 * handlers and runs the set-up steps in order. initPanelAndBtn and otherThreadShowWel hand their
 * work to a pool thread, which waits and then returns to the UI thread with BeginInvoke, checking
 * the handle and disposal again at each step. When the view is locked, a quote double-click saves
 * the trade in quickTradeSaveStr as a comma string, in the same layout that showQuickTradeForm
 * parses.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using AddIns_Global_View;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.Client;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.IoC;
using Alnonex.Framework.MVP;
using Alnonex.Framework.MVP.Collections;
using Alnonex.Framework.Quote;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.AddIns.Properties;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// 快速交易弹出的Form
        /// </summary>
        /// <param name="returnStr"></param>
        private void showQuickTradeForm(string returnStr) {
            // The expected layout is side,price,name,code, the same order quotePanel1_DoubleClick
            // writes into quickTradeSaveStr. For example, "买入,12.5,N,C" gives getStr[1]="12.5" and
            // getStr[3]="C". With fewer than four fields no dialog is shown.
            string[] getStr = returnStr.Split(',');
            if (getStr.Length < 4) {
                return;
            }

            if (!isLegelStockNo(getStr[3])) return;
            // Without a logged-in account no dialog opens; unlike the double-click path, this
            // method does not offer the login.
            if (GlobalData.account == "") return;
            
            quickTradeForm TradeForm = new quickTradeForm();
            // Removing the handler before adding it keeps this form's handler from being attached
            // twice.
            this.closeFormSuccess -= TradeForm.Asyn_SendSuccess;
            this.closeFormSuccess += TradeForm.Asyn_SendSuccess;
            // A first field starting with "买入" ("买入yes"/"买入no") opens the buy path. Any other
            // first field, including an unexpected one, falls through to the sell path.
            if (getStr[0].StartsWith("买入"))
            {
                // These flags stay true only while the modal dialog is open; both Key flags are
                // cleared at the end of the method, whichever side ran.
                isQuickTradeBuy = true;
                isQuickTradeBuyKey = true;
                TradeForm.Text = "闪电买入";
                if (!TradeForm.Controls.Contains(hsPanel23Second))
                {
                    // A WinForms control has only one parent, so this add moves hsPanel23Second
                    // out of hsPanelInvestorBuy. The dialog reuses the normal buy panel's controls
                    // rather than a copy.
                    TradeForm.Controls.Add(hsPanel23Second);
                }

                isInitBuyAmount = true;
                tbInvestorBuyCode.Text = getStr[3];
                lbInvestorBuyName.Text = nameMostLeng(getStr[2]);
                // Here the price comes from parsed text, while the double-click path assigns the
                // clicked decimal directly.
                nudInvestorBuyPrice.Value = Convert.ToDecimal(getStr[1]);
                nudInvestorBuyAmount.Focus();
                TradeForm.StartPosition = FormStartPosition.Manual;
                // Centers the dialog on this view's size. A 1000x600 view and a 400x300 form give
                // (300, 150); integer division drops any odd pixel.
                TradeForm.Location = new Point(Convert.ToInt32((this.Width - TradeForm.Size.Width) / 2), Convert.ToInt32((this.Height - TradeForm.Size.Height) / 2));
                // ShowDialog blocks until the dialog closes, so the clean-up below runs only after
                // the trade window is gone.
                TradeForm.ShowDialog();
                clearInvestorBuyPanel();
                // Puts the borrowed panel back into the buy panel and re-enables its button; the
                // check avoids adding it a second time.
                if (!hsPanelInvestorBuy.Controls.Contains(hsPanel23Second))
                {
                    hsPanelInvestorBuy.Controls.Add(hsPanel23Second);
                    btnInvestorBuy.Enabled = true;
                }
                isQuickTradeBuy = false;
            }
            else
            {
                // The sell side mirrors buy, using hsPanel24Second and hsPanelInvestorSell. Here
                // the amount is reset to 0, where the buy path sets isInitBuyAmount instead.
                isQuickTradeSell = true;
                isQuickTradeSellKey = true;
                TradeForm.Text = "闪电卖出";
                if (!TradeForm.Controls.Contains(hsPanel24Second))
                {
                    TradeForm.Controls.Add(hsPanel24Second);
                }

                tbInvestorSellCode.Text = getStr[3];
                lbInvestorSellName.Text = nameMostLeng(getStr[2]);
                nudInvestorSellPrice.Value = Convert.ToDecimal(getStr[1]);
                nudInvestorSellAmount.Value = 0;
                nudInvestorSellAmount.Focus();
                TradeForm.StartPosition = FormStartPosition.Manual;
                TradeForm.Location = new Point(Convert.ToInt32((this.Width - TradeForm.Size.Width) / 2), Convert.ToInt32((this.Height - TradeForm.Size.Height) / 2));
                TradeForm.ShowDialog();
                clearInvestorSellPanel();
                if (!hsPanelInvestorSell.Controls.Contains(hsPanel24Second))
                {
                    hsPanelInvestorSell.Controls.Add(hsPanel24Second);
                    btnInvestorSell.Enabled = true;
                }
                isQuickTradeSell = false;
            }

            // Cleared for both sides, whichever path ran.
            isQuickTradeBuyKey = false;
            isQuickTradeSellKey = false;
        }

        /// <summary>
        /// Right-button and click events both reuse the double-click handler and pass null event
        /// args.
        /// </summary>
        private void RightBtnDown_SendSuccess(object sender, EventArgs e)
        {
            stockDoubleClick_SendSuccess(sender, null);
        }

        private void Click_SendSuccess(object sender, EventArgs e)
        {
            stockDoubleClick_SendSuccess(sender, null);
        }

        /// <summary>
        /// Nothing is scheduled if the handle does not exist yet when this is called. Otherwise a
        /// pool thread waits about one second, then passes the start-up work to the UI thread. The
        /// handle and disposal checks are repeated because the view can close during the wait or
        /// before the queued delegate runs.
        /// </summary>
        private void initPanelAndBtn()
        {
            if (IsHandleCreated && !IsDisposed)
            {
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    // A thread joining itself with a timeout cannot succeed, so this just blocks
                    // for 1000 ms.
                    Thread.CurrentThread.Join(1000);
                    if (IsHandleCreated && !IsDisposed)
                    {
                        Action mi = () =>
                        {
                            if (IsHandleCreated && !IsDisposed)
                            {
                                visibleTradeFunc();
                                bankInfoQuery();
                                // Opens the buy page first, then loads the quote for the selected
                                // code with the ",BJP" suffix.
                                btnBuy_Click(null, null);
                                quote_codeChange(quotePanel1.getSelectCode() + ",BJP", null);
                            }
                        };
                        BeginInvoke(mi);
                    }
                });
            }
        }
                
        private void initTrade()
        {
            // Each subscription is removed before it is added, so calling initTrade again does not
            // double the handlers.
            this.quoteSuccess -= quote_SendSuccess;
            this.quoteSuccess += quote_SendSuccess;
            Subscribe.CallBackEventTrade -= Asyn_SendSuccess;
            Subscribe.CallBackEventTrade += Asyn_SendSuccess;
            initMangLoginBtn();
            initLableName();
            initAllStockInfo();
            initOtcexchType();
            initQuoteStockInfo();
            hsPanel12.Visible = false;             
            initColorLB();
            // This only schedules its work, so initSystemParam runs before the deferred panel and
            // quote set-up, which comes at least a second later.
            initPanelAndBtn();
            initSystemParam();
        }

        /// <summary>
        /// 登陆统一空间时，批量登陆按钮不可使用
        /// </summary>
        private void initMangLoginBtn()
        {
            // In unified login the account is fixed. Batch login, account deletion and account
            // entry are switched off, and the label asks only for the trade password to unlock.
            if (HttpCommunicationClass.isTongYiDengLu)
            {
                btnManyLoginAccount.Visible = false;
                cmbManyLoginAccount.Enabled = false;
                btnDeleteAccount.Enabled = false;
                btnDeleteAccount.BackgroundImage = Resources.zhuxiao_2;
                tbAccount.Enabled = false;
                hsLabel40.Text = "请输入交易密码解锁";
            }
        }

        /// <summary>
        /// 初始化左边烊名称，右边品种的名称及代码
        /// </summary>
        private void initLableName()
        {
            // Every label takes GlobalData.productName; for example, productName "X" gives
            // "买入X(F2)" and "X代码:".
            hsLabel47.Text = string.Format("买入{0}(F2)", GlobalData.productName);
            hsLabel2.Text = string.Format("{0}代码:", GlobalData.productName);
            hsLabel48.Text = string.Format("卖出{0}(F3)", GlobalData.productName);
            hsLabel38.Text = string.Format("{0}代码:", GlobalData.productName);
            hsLabelTextBox4.LabelText = string.Format("{0}代码", GlobalData.productName);
            hsLabelTextBox1.LabelText = string.Format("{0}代码", GlobalData.productName);

            hsLabel65.Text = string.Format("{0}代码:", GlobalData.productName);
            hsLabel103.Text = string.Format("{0}代码:", GlobalData.productName);
            hsLabel132.Text = string.Format("{0}代码:", GlobalData.productName);
            hsLabel172.Text = string.Format("{0}代码:", GlobalData.productName);
            hsLabel56.Text = string.Format("{0}代码:", GlobalData.productName);
            hsLabel61.Text = string.Format("{0}代码:", GlobalData.productName);
            hsLabel140.Text = string.Format("{0}代码:", GlobalData.productName);
            hsLabel166.Text = string.Format("{0}代码:", GlobalData.productName);
            hsLabel224.Text = string.Format("{0}代码:", GlobalData.productName);
            hsLabel111.Text = string.Format("{0}代码:", GlobalData.productName);
			hsLabel151.Text = string.Format("{0}代码:", GlobalData.productName);
            
            // The quantity labels show GlobalData.amountUnit as it is.
            hsLabel9.Text = GlobalData.amountUnit;
            hsLabel10.Text = GlobalData.amountUnit;
            hsLabel30.Text = GlobalData.amountUnit;
            hsLabel26.Text = GlobalData.amountUnit;
            
            btnLeftProductInfo.Caption = string.Format("{0}信息", GlobalData.productName);
        }

        private void initColorLB()
        {
            // All ten blue and red bars start at zero width and 10 pixels high.
            lbColorBlue1.Size = new Size(0, 10);
            lbColorBlue2.Size = new Size(0, 10);
            lbColorBlue3.Size = new Size(0, 10);
            lbColorBlue4.Size = new Size(0, 10);
            lbColorBlue5.Size = new Size(0, 10);
            lbColorRed1.Size = new Size(0, 10);
            lbColorRed2.Size = new Size(0, 10);
            lbColorRed3.Size = new Size(0, 10);
            lbColorRed4.Size = new Size(0, 10);
            lbColorRed5.Size = new Size(0, 10);
        }

        /// <summary>
        /// Hides every listed panel, then shows only the one passed in, so at most one of these
        /// panels stays visible.
        /// </summary>
        private void setPanelVisible(EvviTor.hsPanel panel)
        {
            hsPanelBuy.Visible = false;
            hsPanelSell.Visible = false;
            hsPanelCancle.Visible = false;
            hsPanelHold.Visible = false;
            hsPanelNowDayOrder.Visible = false;
            hsPanelNowDayDeal.Visible = false;
            hsPanelBankToEx.Visible = false;
            hsPanelExToBank.Visible = false;
            hsPanelTransfer.Visible = false;
            hsPanelAgreementBuy.Visible = false;
            hsPanelAgreementSell.Visible = false;
            hsPanelInvestorSell.Visible = false;
            hsPanelInvestorBuy.Visible = false;
            hsPanelMaker.Visible = false;
            hsPanelPriceBuy.Visible = false;
            hsPanelPriceSell.Visible = false;
            hsPanelHuBaoBuy.Visible = false;
            hsPanelHuBaoSell.Visible = false;
            hsPanelBankToExHK.Visible = false;
            hsPanelTransferHK.Visible = false;
            hsPanelExToBankHK.Visible = false;
            hsPanelPeihao.Visible = false;
            hsPanelZhongQian.Visible = false;
            hsPanelHistoryOrder.Visible = false;
            hsPanelHistoryDeal.Visible = false;
            hsPanelBankMoney.Visible = false;
            hsPanelDelivery.Visible = false;
            hsPanelProductInfo.Visible = false;
            hsPanelAppointmentHosting.Visible = false;
            hsPanelJiaoGe.Visible = false;
            hsPanelBuyAndSell.Visible = false;
            hsPanelMaiDanBuy.Visible = false;
            hsPanelMaiDanSell.Visible = false;
            hsPanelChangePassword.Visible = false;
            hsPanelShenGou.Visible = false;
            hsPanelShenGouFund.Visible = false;
            hsPanelBankExWeb.Visible = false;
            hsPanelPasswordEdit.Visible = false;
            panel.Visible = true;
        }

        /// <summary>
        /// Resets all 17 top and side buttons to the plain image btn8 and gives the passed button
        /// btn8_1; with null, no button is highlighted. setButtonTag records the same selection in
        /// Tag.
        /// </summary>
        private void setButtunImage(EvviTor.hsButton button)
        {
            btnBuy.BackgroundImage = Resources.btn8;
            btnRevoke.BackgroundImage = Resources.btn8;
            btnDeal.BackgroundImage = Resources.btn8;
            btnFund.BackgroundImage = Resources.btn8;
            btnSell.BackgroundImage = Resources.btn8;
            btnNowDayOrder.BackgroundImage = Resources.btn8;
            btnTopIn.BackgroundImage = Resources.btn8;
            btnTopOut.BackgroundImage = Resources.btn8;

            btnTopPriceBuy.BackgroundImage = Resources.btn8;
            btnTopPriceSell.BackgroundImage = Resources.btn8;

            btnTopAgreementBuy.BackgroundImage = Resources.btn8;
            btnTopAgreementSell.BackgroundImage = Resources.btn8;

            btnTopInvestorBuy.BackgroundImage = Resources.btn8;
            btnTopInvestorSell.BackgroundImage = Resources.btn8;
            btnTopMarket.BackgroundImage = Resources.btn8;

            btnTopHuBaoBuy.BackgroundImage = Resources.btn8;
            btnTopHuBaoSell.BackgroundImage = Resources.btn8;
            if (button != null)
            {
                button.BackgroundImage = Resources.btn8_1;
            }
        }

        /// <summary>
        /// Works on the same 17 buttons: Tag true marks the selected one and all others get false,
        /// and null clears them all.
        /// </summary>
        private void setButtonTag(EvviTor.hsButton button)
        {
            btnBuy.Tag = false;
            btnRevoke.Tag = false;
            btnDeal.Tag = false;
            btnFund.Tag = false;
            btnSell.Tag = false;
            btnNowDayOrder.Tag = false;
            btnTopIn.Tag = false;
            btnTopOut.Tag = false;

            btnTopPriceBuy.Tag = false;
            btnTopPriceSell.Tag = false;

            btnTopAgreementBuy.Tag = false;
            btnTopAgreementSell.Tag = false;

            btnTopInvestorBuy.Tag = false;
            btnTopInvestorSell.Tag = false;
            btnTopMarket.Tag = false;

            btnTopHuBaoBuy.Tag = false;
            btnTopHuBaoSell.Tag = false;
            if (button != null)
            {
                button.Tag = true;
            }
        }

        /// <summary>
        /// 另起线程
        /// </summary>
        private void otherThreadShowWel()
        {
            // Runs on a pool thread so the waiting below never blocks the UI.
            ThreadPool.QueueUserWorkItem((o) =>
            {
                // Stops if today's welcome is not to be shown or if there is no container.
                if (!tradeBizUnity.getIsTodayShow()) return;
                if (addInContainer == null) return;
                // The cast assumes the container is a Form.
                Form container = (Form)addInContainer;
                // WindowState has only three values, so this loop waits while the window is
                // minimized. It polls every 100 ms and holds the pool thread for as long as the
                // window stays minimized.
                while (container.WindowState != FormWindowState.Maximized && container.WindowState != FormWindowState.Normal)
                {
                    Thread.Sleep(100);
                }

                // Prepared on the worker thread before the 1800 ms pause; only the dialog itself
                // is created on the UI thread.
                tradeBizUnity.initWelcomeFileName();
                Thread.CurrentThread.Join(1800);
                if (IsHandleCreated && !IsDisposed)
                {
                    Action mi = () =>
                    {
                        if (IsHandleCreated && !IsDisposed)
                        {
                            showWelcomeAnment();
                        }
                    };
                    BeginInvoke(mi);
                }
            });
        }

        private void showWelcomeAnment()
        {
            WelcomeAnnouncement announcementMSG = new WelcomeAnnouncement();
            string showFileSTr = announcementMSG.showWeb();
            // If showWeb returns "none", there is nothing to show and no dialog opens.
            if (showFileSTr == "none") return;
            announcementMSG.weilcomeFileStr = showFileSTr;
            announcementMSG.StartPosition = FormStartPosition.Manual;
            // Centered on the view the same way as the quick trade dialog.
            announcementMSG.Location = new Point(Convert.ToInt32((this.Width - announcementMSG.Size.Width) / 2), Convert.ToInt32((this.Height - announcementMSG.Size.Height) / 2));
            announcementMSG.ShowDialog();
        }

        /// <summary>
        /// Refreshes the quote panel along with the base part.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            quotePanel1.Refresh();
        }

        private void ConnectStatus_SendSuccess(object sender, EventArgs e)
        {
            // The status icon in the view's own status strip shows "Connect" or "UnConnect".
            ConnectStatusState state = new ConnectStatusState();
            // Passes the view and sender to ConnectStatusState, whose Apply sets the icon.
            state.view = this;
            state.sender = sender;
            state.Apply();

        }

        private void ConnectStatusChange_SendSuccess(object sender, EventArgs e)
        {
            // May be raised off the UI thread. BeginInvoke posts the update to the UI thread, and
            // the event is dropped when the view has no handle or is disposed.
            if (IsHandleCreated && !IsDisposed)
            {
                Action mi = () =>
                {
                    ConnectStatus_SendSuccess(sender, null);
                };
                BeginInvoke(mi);
            }
        }

        private void quotePanel1_DoubleClick(object sender, MouseEventArgs e) {
            // The row check must pass first. getClickPrice then returns 0 when the click is not on
            // a price, and that case falls to the Enter-key handling.
            if (quotePanel1.clickSelectRow(e.Location,2)) {
                decimal getPrice = quotePanel1.getClickPrice(e.Location);
                if (getPrice != 0) {
                    // Without an account, the batch login opens instead of a trade.
                    if (GlobalData.account == "")
                    {
                        btnManyLoginAccount_Click(null, null);
                        return;
                    }

                    string getStock = quotePanel1.getSelectCode();
                    if (!isLegelStockNo(getStock)) return;
                    string getName = quotePanel1.getSelectCodeName();
                    string mostLengthName = getName;
                    // getType is read before the lock check but used only on the unlocked path.
                    string getType = GlobalData.getCodeType(getStock);
                        // When locked, the view switches to the trade page (the button used
                        // depends on isTopGuanWangBtn), stores the pending trade and focuses the
                        // password box. For example, flag "买价", price 12.5, name N and code C
                        // saves "买入,12.5,N,C".
                        if (isLock)
                        {
                            if (GlobalData.isTopGuanWangBtn)
                            {
                                btnTrade_Click_1(null, null);
                            }
                            else
                            {
                                hsButton23_Click(null, null);
                            }
                            isHaveQuickTrade = true;
                            // The side saved here maps "买价" to "买入", the text that
                            // showQuickTradeForm checks for. Any other quickTradeFlag is saved
                            // as it stands and follows that method's sell path.
                            quickTradeSaveStr = (quotePanel1.quickTradeFlag.Equals("买价") ? "买入" : quotePanel1.quickTradeFlag) + "," + getPrice + "," + getName + "," + getStock;
                            tbPassword.Focus();
                            return;
                        }
                        // When unlocked, codes of the agreement or market type get no quick trade
                        // dialog.
                        if (getType.Equals(GlobalData.agreeValue) || getType.Equals(GlobalData.marketValue)) return;
                        quickTradeForm TradeForm = new quickTradeForm();
                        this.closeFormSuccess -= TradeForm.Asyn_SendSuccess;
                        this.closeFormSuccess += TradeForm.Asyn_SendSuccess;
                        // Same borrow, show and restore steps as showQuickTradeForm, but the price
                        // is the clicked decimal rather than parsed text.
                        if (quotePanel1.quickTradeFlag.Equals("买价"))
                        {
                            isQuickTradeBuy = true;
                            isQuickTradeBuyKey = true;
                            TradeForm.Text = "闪电买入";
                            if (!TradeForm.Controls.Contains(hsPanel23Second))
                            {
                                TradeForm.Controls.Add(hsPanel23Second);
                            }

                            isInitBuyAmount = true;
                            tbInvestorBuyCode.Text = getStock;
                            lbInvestorBuyName.Text = nameMostLeng(mostLengthName);
                            nudInvestorBuyPrice.Value = getPrice;
                            nudInvestorBuyAmount.Focus();
                            TradeForm.StartPosition = FormStartPosition.Manual;
                            TradeForm.Location = new Point(Convert.ToInt32((this.Width - TradeForm.Size.Width) / 2), Convert.ToInt32((this.Height - TradeForm.Size.Height) / 2));
                            TradeForm.ShowDialog();
                            clearInvestorBuyPanel();
                            if (!hsPanelInvestorBuy.Controls.Contains(hsPanel23Second))
                            {
                                hsPanelInvestorBuy.Controls.Add(hsPanel23Second);
                                btnInvestorBuy.Enabled = true;
                            }
                            isQuickTradeBuy = false;
                        }
                        else if (quotePanel1.quickTradeFlag.Equals("卖价"))
                        {
                            isQuickTradeSell = true;
                            isQuickTradeSellKey = true;
                            TradeForm.Text = "闪电卖出";
                            if (!TradeForm.Controls.Contains(hsPanel24Second))
                            {
                                TradeForm.Controls.Add(hsPanel24Second);
                            }

                            tbInvestorSellCode.Text = getStock;
                            lbInvestorSellName.Text = nameMostLeng(mostLengthName);
                            nudInvestorSellPrice.Value = getPrice;
                            nudInvestorSellAmount.Value = 0;
                            nudInvestorSellAmount.Focus();
                            TradeForm.StartPosition = FormStartPosition.Manual;
                            TradeForm.Location = new Point(Convert.ToInt32((this.Width - TradeForm.Size.Width) / 2), Convert.ToInt32((this.Height - TradeForm.Size.Height) / 2));
                            TradeForm.ShowDialog();
                            clearInvestorSellPanel();
                            if (!hsPanelInvestorSell.Controls.Contains(hsPanel24Second))
                            {
                                hsPanelInvestorSell.Controls.Add(hsPanel24Second);
                                btnInvestorSell.Enabled = true;
                            }
                            isQuickTradeSell = false;
                        }

                        isQuickTradeBuyKey = false;
                        isQuickTradeSellKey = false;
                }
                else
                {
                    // A click on the row but not on a price acts like pressing Enter in the quote
                    // panel.
                    quotePanel1_KeyDown(sender, new KeyEventArgs(Keys.Enter));
                }
            }
        }

        /// <summary>
        /// 光标是否停在行情页面上
        /// </summary>
        /// <returns></returns>
        private bool getQuoteFocus() {
            bool isShow = false;
            // TimeKLineQuoteVisible picks which view is checked: 0 the quote list, 1 the time-line
            // chart, 2 the K-line chart. Any other value returns false.
            if (GlobalData.TimeKLineQuoteVisible == 0 && quotePanel1.Focused)
            {
                isShow = true;
            }

            if (GlobalData.TimeKLineQuoteVisible == 1 && ucQuoteEx1.timeLineChart.Focused)
            {
                isShow = true;
            }
            if (GlobalData.TimeKLineQuoteVisible == 2 && ucQuoteEx1.kLineChart.Focused)
            {
                isShow = true;
            }

            return isShow;
        }
    }
}
