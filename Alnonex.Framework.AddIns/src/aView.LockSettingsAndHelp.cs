/*
 * Event handlers for part of the aView add-in: refreshing and exporting the hold, order, deal and
 * transfer grids, locking and unlocking the trading screen, choosing which toolbar buttons show,
 * building context help and checking buy and sell inputs. Lock state spans calls: btnLock_Click
 * hides hsPanel5, shows hsPanel12 and sets isLock, and only a correct password in btnLogin_Click
 * reverses that and then refreshes through btnAllFresh_Click. The failed-attempt counter and lock
 * start time live in AddIns_Global_View.GlobalData, while the unlock wait, visible button labels
 * and timer interval come from AddIns_Global_View.tradeSystemPara. Many handlers only forward to
 * another handler so several buttons share one behaviour. Refresh and query handlers absorb
 * exceptions and speak up only when T2 reports no connection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.Quote;
using Alnonex.Framework.AddIns.Properties;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// Refreshes the hold view: getSelectIndexNew runs on dgvHoldAmountView2 first, then the
        /// asset query and the hold query run in that order.
        /// </summary>
        private void btnCCFresh_Click(object sender, EventArgs e)
        {
            try
            {
                getSelectIndexNew(dgvHoldAmountView2);
                AssetQuery();

                HoldQuery();
            }
            catch (Exception ee)
            {
                // Any exception from the queries is absorbed here; the status line shows the
                // disconnected-trading message only when T2 reports it is not connected, otherwise
                // the failure leaves no visible trace.
                if (!T2.Connected)									
                {
                    sstUserInfo("交易通讯断开，请重新连接！");					
                }
            }
            
        }
        /// <summary>
        /// Exports whichever grid focusAtAssertOrHold points at: the value 2 selects the asset
        /// grid, and every other value selects the hold grid.
        /// </summary>
        private void btnCCOut_Click(object sender, EventArgs e)
        {
            ExportForm exportForm = null;

            if (focusAtAssertOrHold == 2)
            {
                exportForm = new ExportForm("资金记录", dgvAssetsInfoView);
            }
            else
            {
                exportForm = new ExportForm("持仓记录", dgvHoldAmountView2);
            }

            // Manual start position makes the computed Location take effect. Each coordinate is
            // half the size difference, integer-divided: with this control 1000 wide and the
            // dialog 400 wide, x = (1000 - 400) / 2 = 300.
            exportForm.StartPosition = FormStartPosition.Manual;
            exportForm.Location = new Point(Convert.ToInt32((this.Width - exportForm.Size.Width) / 2), Convert.ToInt32((this.Height - exportForm.Size.Height) / 2));
            exportForm.ShowDialog();
        }

        /// <summary>
        /// Same pattern as btnCCFresh_Click for the day's order grid: getSelectIndexNew on
        /// dgvRevokeDealView1, then RevokeQuery, with exceptions absorbed unless T2 is
        /// disconnected.
        /// </summary>
        private void btnDDFresh_Click(object sender, EventArgs e)
        {
            try
            {
                getSelectIndexNew(dgvRevokeDealView1);
                RevokeQuery();
            }
            catch (Exception ee)
            {
                if (!T2.Connected)									
                {
                    sstUserInfo("交易通讯断开，请重新连接！");					
                }
            }
        }
        /// <summary>
        /// Exports the day's order grid in a dialog placed the same way as in btnCCOut_Click.
        /// </summary>
        private void btnDDOut_Click(object sender, EventArgs e)
        {
            ExportForm exportForm = new ExportForm("当日订单记录",dgvRevokeDealView1);
            exportForm.StartPosition = FormStartPosition.Manual;
            exportForm.Location = new Point(Convert.ToInt32((this.Width - exportForm.Size.Width) / 2), Convert.ToInt32((this.Height - exportForm.Size.Height) / 2));
            exportForm.ShowDialog();
        }

        /// <summary>
        /// Exports the day's deal grid; placement uses the dialog's Width and Height, which are the
        /// same values as the Size.Width and Size.Height used by the other export handlers.
        /// </summary>
        private void btnCJOut_Click(object sender, EventArgs e)
        {
            ExportForm exportForm = new ExportForm("当日成交记录",dgvNowDayDealView);
            exportForm.StartPosition = FormStartPosition.Manual;
            exportForm.Location = new Point(Convert.ToInt32((this.Width - exportForm.Width) / 2), Convert.ToInt32((this.Height - exportForm.Height) / 2)); 
            exportForm.ShowDialog();
        }

        /// <summary>
        /// Runs a buy-side account query whenever the buy price changes to a non-zero value while a
        /// stock code is present.
        /// </summary>
        private void nupBuyPrice_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Zero returns at once, so clearing the price never triggers a query; past this
                // point the non-zero test below always holds and only the stock text decides.
                if (nupBuyPrice.Value == 0)
                {
                    return;
                }
                if (nupBuyPrice.Value != 0 && getStockText() != "")
                {
                    // The buy button is disabled before the query is sent.
                    btnbuyOp.Enabled = false;
                    // The exchange-type argument defaults to "0B0" and switches to "7B0" only
                    // while the hsPanelShenGou panel is visible.
                    string exchType = "0B0";
                    if (hsPanelShenGou.Visible)
                    {
                        exchType = "7B0";
                    }
                    buyAccountQuery(exchType, nupBuyPrice.Value);
                }
            }
            catch (Exception ee)
            {
                if (!T2.Connected)									
                {
                    sstUserInfo("交易通讯断开，请重新连接！");					
                }
            }
        }

        /// <summary>
        /// Fires on each change of the code box but acts only once the text is exactly six
        /// characters; shorter or longer text is ignored. The code passed on comes from
        /// getStockText(), not directly from tbStockCode.Text.
        /// </summary>
        private void tbStockCode_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (tbStockCode.Text.Length == 6)
            {
                // 名称、涨跌幅、成交量、成交额的计算
                // 涨跌幅的计算
                initSCOtherInfoBuy(getStockText(), "generalBuy");
            }
        }

        /// <summary>
        /// Sell-side counterpart: the same six-character gate, applied to tbStockCodeS, passes
        /// "generalSell" as the mode while still taking the code from getStockText().
        /// </summary>
        private void tbStockCodeS_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (tbStockCodeS.Text.Length == 6)
            {
                // 名称、涨跌幅、成交量、成交额的计算
                // 涨跌幅的计算
                initSCOtherInfoBuy(getStockText(), "generalSell");
            }
        }

        /// <summary>
        /// Locks the screen: hides hsPanel5, shows hsPanel12, sets isLock and swaps hsButton22's
        /// image.
        /// </summary>
        private void btnLock_Click(object sender, EventArgs e)										
        {
            this.hsPanel5.Visible = false;
            this.hsPanel12.Visible = true;
            isLock = true;
            this.hsButton22.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.shouqi;
            // When the login-account table is null or has no rows, tbAccount keeps its current
            // data source; otherwise the table is bound to it. Focus goes to the password box
            // either way.
            DataTable dt = AddIns_Global_View.tradeBizUnity.getLoginAccountDT();
            if (dt == null || dt.Rows.Count <= 0)
            {
                this.tbPassword.Focus();
            }
            else
            {
                this.tbAccount.DataSource = dt;
                tbPassword.Focus();
            }
            
        }

        /// <summary>
        /// Unlocks the screen after a password check, with a lockout once the failed-attempt
        /// counter in GlobalData reaches 5.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)											
        {
            // Lockout branch. The start time is stamped only on the first blocked click (count
            // exactly 5); each later click pushes the count past 5 without restamping, so the wait
            // always runs from that first blocked click.
            if (AddIns_Global_View.GlobalData.loginClickCount >= 5)
            {
                if (AddIns_Global_View.GlobalData.loginClickCount == 5)
                {
                    AddIns_Global_View.GlobalData.loginBtnLockStartTime = DateTime.Now;
                }

                AddIns_Global_View.GlobalData.loginClickCount++;
                TimeSpan span = DateTime.Now - AddIns_Global_View.GlobalData.loginBtnLockStartTime;
                // Elapsed time is truncated to whole minutes. With unLockTime 10 and a lock
                // started 3.5 minutes ago, elapsed is 3 and the label asks the user to wait 7 more
                // minutes.
                int elapsedMinutes = (int)span.TotalMinutes;
                if (elapsedMinutes < AddIns_Global_View.tradeSystemPara.unLockTime)
                {
                    int minute = AddIns_Global_View.tradeSystemPara.unLockTime - elapsedMinutes;
                    hsLabel40.Text = "密码错误次数超过5次，系统已被锁定，请" + minute + "分钟后再登录！";
                    return;
                }
                else
                {
                    // Once the wait has passed, the counter resets to 0 and this same click goes
                    // on to a normal password check.
                    AddIns_Global_View.GlobalData.loginClickCount = 0;
                }
            }

            bool isRight = false;
            
            // Two ways to check: with isTongYiDengLu set, the text is validated through
            // isUnLockSuccess; otherwise it must exactly match, case-sensitively, the password
            // kept in GlobalData.
            if (AddIns_Global_View.HttpCommunicationClass.isTongYiDengLu)
            {
                isRight = AddIns_Global_View.HttpCommunicationClass.isUnLockSuccess(tbPassword.Text);
                if (isRight)
                {
                    hsLabel40.Text = "请输入交易密码解锁";
                }
            }
            else
            {
                isRight = tbPassword.Text.Equals(AddIns_Global_View.GlobalData.password);
                if (isRight)
                {
                    hsLabel40.Text = "请选择账号，输入交易密码解锁";
                }
            }

            if (isRight)
            {
                // Success clears the counter and the password box, brings hsPanel5 back, clears
                // isLock, hides hsPanel12 and the open button, and shows the minimise button.
                AddIns_Global_View.GlobalData.loginClickCount = 0;
                this.hsLabel40.Text = "请选择账号，输入交易密码解锁";
                tbPassword.Clear();
                this.hsPanel5.Visible = true;
                isLock = false;
                this.hsPanel12.Visible = false;
                hsButtonOpen.Visible = false;
                btnMin.Visible = true;
                btnMin.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.shouqi;

                // btnAllFresh_Click is called with null sender and arguments right after
                // unlocking.
                btnAllFresh_Click(null, null);
                // 如果是解锁的时候登陆，那么将期权界面快速交易打开
                if (this.isHaveQuickTrade)
                {
                    // The flag is cleared before showQuickTradeForm runs, so a pending quick-trade
                    // form is reopened for only one unlock.
                    this.isHaveQuickTrade = false;
                    showQuickTradeForm(quickTradeSaveStr);
                }

                // Trade buttons are made visible last, after the refresh and any quick-trade form.
                setTradeBtnVisible(true);
            }
            else
            {
                // Each failure adds one and shows 5 minus the count: after the first failure the
                // label says 4 remain; after the fifth it says 0, and the next click enters the
                // lockout branch.
                AddIns_Global_View.GlobalData.loginClickCount ++;
                string LeaveCount = (5 - AddIns_Global_View.GlobalData.loginClickCount).ToString();
                this.hsLabel40.Text = "密码错误，请重新输入密码！剩余" + LeaveCount + "次！";
                tbPassword.Clear();
                tbPassword.Focus();
            }
        }

        /// <summary>
        /// Stopping before setting Interval and starting again restarts the countdown, so the
        /// paoMaDengTime value from the system settings takes effect from this call.
        /// </summary>
        private void initPaoMaDengPinLv()
        {
            freshTimer.Stop();
            freshTimer.Interval = AddIns_Global_View.tradeSystemPara.paoMaDengTime;
            freshTimer.Start();
        }



        /// <summary>
        /// Opens the settings dialog, centred like the export dialogs. On OK, isClickButtonPanel
        /// re-applies toolbar button visibility and isClickSystemPanel re-applies the timer
        /// interval; both may run. Any other result changes nothing.
        /// </summary>
        private void btnSystem_Click(object sender, EventArgs e)
        {
            SystemForm systemForm = new SystemForm();
            systemForm.StartPosition = FormStartPosition.Manual;
            systemForm.Location = new Point(Convert.ToInt32((this.Width - systemForm.Size.Width) / 2), Convert.ToInt32((this.Height - systemForm.Size.Height) / 2));
            DialogResult result = systemForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (systemForm.isClickButtonPanel)
                {
                    freshButton();
                }

                if (systemForm.isClickSystemPanel)
                {
                    initPaoMaDengPinLv();
                }
            }
            
        }

        /// <summary>
        /// Rebuilds toolbar visibility from buttonSelectList: when the list is null nothing
        /// changes; otherwise every button is hidden first and only those whose label appears in
        /// the list are shown again.
        /// </summary>
        private void freshButton()
        {
            if (AddIns_Global_View.tradeSystemPara.buttonSelectList == null) return;
            // Hiding also covers btnTopIn, btnTopOut and btnAllFresh, which no check below shows
            // again, so they stay hidden after this method.
            setBtnVisible(false);
            // Each check looks up one fixed label; an absent label leaves its button hidden, and a
            // repeated label has no extra effect.
            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("买入F2"))
            {
                this.btnBuy.Visible = true;
            }

            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("卖出F3"))
            {
                this.btnSell.Visible = true;
            }

            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("撤单F4"))
            {
                this.btnRevoke.Visible = true;
            }

            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("持仓F7"))
            {
                this.btnFund.Visible = true;
            }

            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("订单F8"))
            {
                this.btnNowDayOrder.Visible = true;
            }

            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("成交F9"))
            {
                this.btnDeal.Visible = true;
            }

            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("定买"))
            {
                this.btnTopPriceBuy.Visible = true;
            }

            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("定卖"))
            {
                this.btnTopPriceSell.Visible = true;
            }
            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("确买"))
            {
                this.btnTopAgreementBuy.Visible = true;
            }
            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("确卖"))
            {
                this.btnTopAgreementSell.Visible = true;
            }
            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("投买"))
            {
                this.btnTopInvestorBuy.Visible = true;
            }
            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("投卖"))
            {
                this.btnTopInvestorSell.Visible = true;
            }
            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("做市"))
            {
                this.btnTopMarket.Visible = true;
            }
            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("互买"))
            {
                this.btnTopHuBaoBuy.Visible = true;
            }
            if (AddIns_Global_View.tradeSystemPara.buttonSelectList.Contains("互卖"))
            {
                this.btnTopHuBaoSell.Visible = true;
            }
        }

        /// <summary>
        /// Applies one visibility value to the whole toolbar set, including the in, out and refresh
        /// buttons that freshButton does not map to labels.
        /// </summary>
        private void setBtnVisible(bool visible)
        {
            this.btnBuy.Visible = visible;
            this.btnSell.Visible = visible;
            this.btnRevoke.Visible = visible;
            this.btnFund.Visible = visible;
            this.btnNowDayOrder.Visible = visible;
            this.btnDeal.Visible = visible;
            this.btnTopIn.Visible = visible;
            this.btnTopOut.Visible = visible;
            this.btnTopPriceBuy.Visible = visible;
            this.btnTopPriceSell.Visible = visible;
            this.btnTopAgreementBuy.Visible = visible;
            this.btnTopAgreementSell.Visible = visible;
            this.btnTopInvestorBuy.Visible = visible;
            this.btnTopInvestorSell.Visible = visible;
            this.btnTopMarket.Visible = visible;
            this.btnAllFresh.Visible = visible;
            this.btnTopHuBaoBuy.Visible = visible;
            this.btnTopHuBaoSell.Visible = visible;
        }

        /// <summary>
        /// The btnLeft* handlers route side-menu clicks to the matching toolbar handler, passing
        /// the same sender and arguments, so both paths share one behaviour.
        /// </summary>
        private void btnLeftBuy_Click(object sender, EventArgs e)
        {
            btnBuy_Click(sender, e);
        }

        private void btnLeftSell_Click(object sender, EventArgs e)
        {
            btnSell_Click(sender, e);
        }

        private void btnLeftCancle_Click(object sender, EventArgs e)
        {
            btnRevoke_Click(sender, e);
        }

        private void btnLeftHold_Click(object sender, EventArgs e)
        {
            btnFund_Click(sender, e);
        }

        private void btnLeftOrder_Click(object sender, EventArgs e)
        {
            btnNowDayOrder_Click(sender, e);
        }

        private void btnLeftDeal_Click(object sender, EventArgs e)
        {
            btnDeal_Click(sender, e);
        }

        /// <summary>
        /// The 1-pixel solid border is drawn on all four sides of ClientRectangle at every paint,
        /// so it follows the panel's current size.
        /// </summary>
        private void hsPanel6_Paint(object sender, PaintEventArgs e)
        {
            // 用灰色绘制一个边框
            ControlPaint.DrawBorder(e.Graphics, hsPanel6.ClientRectangle, 
                                    Color.FromArgb(201,201,201), 1, 
                                    ButtonBorderStyle.Solid,
                                    Color.FromArgb(201, 201, 201), 1, 
                                    ButtonBorderStyle.Solid, 
                                    Color.FromArgb(201, 201, 201), 1, 
                                    ButtonBorderStyle.Solid, 
                                    Color.FromArgb(201, 201, 201), 1, 
                                    ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// The *_Click_1 handlers only forward with the same sender and arguments; some go through
        /// two levels, e.g. btnLeftBuy_Click_1 calls btnLeftBuy_Click, which calls btnBuy_Click.
        /// </summary>
        private void btnBuy_Click_1(object sender, EventArgs e)
        {
            btnBuy_Click(sender,e);
        }

        private void btnSell_Click_1(object sender, EventArgs e)
        {
            btnSell_Click(sender, e);
        }

        private void btnRevoke_Click_1(object sender, EventArgs e)
        {
            btnRevoke_Click(sender, e);
        }

        private void btnDeal_Click_1(object sender, EventArgs e)
        {
            btnDeal_Click(sender, e);
        }

        private void btnNowDayOrder_Click_1(object sender, EventArgs e)
        {
            btnNowDayOrder_Click(sender, e);
        }

        private void btnFund_Click_1(object sender, EventArgs e)
        {
            btnFund_Click(sender, e);
        }

        private void btnAllFresh_Click_1(object sender, EventArgs e)
        {
            btnAllFresh_Click(sender, e);
        }

        private void btnLock_Click_1(object sender, EventArgs e)
        {
            btnLock_Click(sender,e);
        }

        private void btnSystem_Click_1(object sender, EventArgs e)
        {
            btnSystem_Click(sender, e);
        }

        private void btnLeftBuy_Click_1(object sender, EventArgs e)
        {
            btnLeftBuy_Click(sender, e);
        }

        private void btnLeftSell_Click_1(object sender, EventArgs e)
        {
            btnLeftSell_Click(sender, e);
        }

        private void btnLeftCancle_Click_1(object sender, EventArgs e)
        {
            btnLeftCancle_Click(sender, e);
        }

        private void btnLeftHold_Click_1(object sender, EventArgs e)
        {
            btnLeftHold_Click(sender, e);
        }

        private void btnLeftOrder_Click_1(object sender, EventArgs e)
        {
            btnLeftOrder_Click(sender,e);
        }

        private void btnLeftDeal_Click_1(object sender, EventArgs e)
        {
            btnLeftDeal_Click(sender, e);
        }

        private void btnSellDeal_Click_1(object sender, EventArgs e)
        {
            btnSellDeal_Click(sender, e);
        }

        private void hsButton3_Click_1(object sender, EventArgs e)
        {
            hsButton3_Click(sender, e);
        }

        private void rb1_Click_1(object sender, EventArgs e)
        {
            rb1_Click(sender, e);
        }

        /// <summary>
        /// Wraps sellAccountQuery for the given code; exceptions are absorbed and reported only
        /// when T2 is disconnected.
        /// </summary>
        private void getCCAmount(string code)								
        {
            try
            {
                sellAccountQuery(code);	 
            }
            catch (Exception ee)
            {
                if (!T2.Connected)									
                {
                    sstUserInfo("交易通讯断开，请重新连接！");					
                }
            }

        }

        /// <summary>
        /// Shows help text for the visible panel, and does nothing while the split container's
        /// second panel is collapsed.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (this.hsSplitContainer2.Panel2Collapsed)
            {
                return;
            }
            HelpForm help = new HelpForm();
            help.hsWebBrowser1.Visible = false;
            help.richTextBox1.Visible = true;
            help.StartPosition = FormStartPosition.Manual;
            help.Location = new Point(Convert.ToInt32((this.Width - help.Size.Width) / 2), Convert.ToInt32((this.Height - help.Size.Height) / 2));
            // Default text, kept when none of the listed panels is visible.
            help.helpStr = "请上百度了解";
            // The checks are independent ifs, not else-ifs, so when several panels are visible the
            // last matching check in this list decides the text.
            if (hsPanelProductInfo.Visible)
            {
                help.helpStr = string.Format("  {0}信息界面，双击一条记录或者点击记录后面的预约会弹出预约托管请求界面", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelAppointmentHosting.Visible)
            {
                help.helpStr = string.Format("  预约托管信息查询界面，可以选中一条或多条进行撤销预约", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelBuy.Visible)
            {
                help.helpStr = string.Format("  普通委托买界面，用户输入{0}代码以及买入价格，然后根据最小买入单位输入买入数量(买入数量为最小单位的整数倍)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelSell.Visible)
            {
                help.helpStr = string.Format("  普通委托卖界面，用户输入{0}代码以及卖出价格，然后根据现有持仓输入卖出数量(卖出数量应小于用户该{1}的现有持仓)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName, AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelBuyAndSell.Visible)
            {
                help.helpStr = string.Format("  双向委托界面，用户可以在该界面进行买卖的委托");
            }
            if (hsPanelMaiDanBuy.Visible)
            {
                help.helpStr = string.Format("  预埋单买界面，用户输入{0}代码以及买入价格，然后根据最小买入单位输入买入数量(买入数量为最小单位的整数倍)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelMaiDanSell.Visible)
            {
                help.helpStr = string.Format("  预埋单卖界面，用户输入{0}代码以及卖出价格，然后根据现有持仓输入卖出数量(卖出数量应小于用户该{1}的现有持仓)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName, AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelShenGou.Visible)
            {
                help.helpStr = string.Format("  申购委托界面，选择一个{0}代码或者双击右边表格一条记录，输入买入价格买入价格，然后根据最小买入单位输入买入数量(买入数量为最小单位的整数倍)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelShenGouFund.Visible)
            {
                help.helpStr = string.Format("  申购记录查询界面，查询到所有该用户的申购记录!", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelPeihao.Visible)
            {
                help.helpStr = string.Format("  配号记录查询界面，查询该用户的配号信息!", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelZhongQian.Visible)
            {
                help.helpStr = string.Format("  中签记录查询界面，查询该用户的中签信息!", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelDelivery.Visible)
            {
                help.helpStr = "  用于提货申请以及提货申请记录查询和删除!";
            }
            if (hsPanelCancle.Visible)
            {
                help.helpStr = "  用于查询用户可以撤单的记录，双击或者右键撤单即可对选中记录进行撤单!";
            }
            if (hsPanelHold.Visible)
            {
                help.helpStr = string.Format("  用于查询用户的资金已经对{0}的持仓!", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelNowDayOrder.Visible)
            {
                help.helpStr = "  用于查询用户的订单，双击订单，即可跳到买卖界面进行交易!";
            }
            if (hsPanelNowDayDeal.Visible)
            {
                help.helpStr = "  用于查询用户的成交记录!";
            }
            if (hsPanelHistoryOrder.Visible)
            {
                help.helpStr = "  用于查询用户的历史订单记录!";
            }
            if (hsPanelHistoryDeal.Visible)
            {
                help.helpStr = "  用于查询用户的历史成交记录!";
            }
            if (hsPanelBankToEx.Visible || hsPanelBankToExHK.Visible)
            {
                help.helpStr = "  用户在该界面进行入金操作！";
            }
            if (hsPanelExToBank.Visible || hsPanelExToBankHK.Visible)
            {
                help.helpStr = "  用户在该界面进行出金操作！";
            }
            if (hsPanelBankExWeb.Visible)
            {
                help.helpStr = "  用户在该网页界面进行出入金操作及查询！";
            }
            if (hsPanelTransfer.Visible || hsPanelTransferHK.Visible)
            {
                help.helpStr = "  用户在该界面进行出入金操作记录查询！";
            }
            if (hsPanelBankMoney.Visible)
            {
                help.helpStr = "  用户在该界面进行银行余额查询！";
            }
            // The password panel has two texts chosen by isDYYTShenGou: when set, the text covers
            // the fund password only; when unset, it covers both the login and fund passwords.
            if (hsPanelChangePassword.Visible && AddIns_Global_View.GlobalData.isDYYTShenGou)
            {
                help.helpStr = "  用户在该网页界面进行资金密码修改！";
            }
            if (hsPanelChangePassword.Visible && !AddIns_Global_View.GlobalData.isDYYTShenGou)
            {
                help.helpStr = "  用户在该网页界面进行登录密码以及资金密码修改！";
            }
            if (hsPanelPriceBuy.Visible)
            {
                help.helpStr = string.Format("  协议委托的定价买界面，用户输入{0}代码以及买入价格，然后根据最小买入单位输入买入数量(买入数量为最小单位的整数倍)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelPriceSell.Visible)
            {
                help.helpStr = string.Format("  协议委托的定价卖界面，用户输入{0}代码以及卖出价格，然后根据现有持仓输入卖出数量(卖出数量应小于用户该{1}的现有持仓)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName, AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelAgreementBuy.Visible)
            {
                help.helpStr = string.Format("  协议委托的确定买界面，用户输入{0}代码以及买入价格，然后根据最小买入单位输入买入数量(买入数量为最小单位的整数倍)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelAgreementSell.Visible)
            {
                help.helpStr = string.Format("  协议委托的确定卖界面，用户输入{0}代码以及卖出价格，然后根据现有持仓输入卖出数量(卖出数量应小于用户该{1}的现有持仓)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName, AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelInvestorBuy.Visible)
            {
                help.helpStr = string.Format("  做市委托的投资者买界面，用户输入{0}代码以及买入价格，然后根据最小买入单位输入买入数量(买入数量为最小单位的整数倍)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelInvestorSell.Visible)
            {
                help.helpStr = string.Format("  做市委托的投资者卖界面，用户输入{0}代码以及卖出价格，然后根据现有持仓输入卖出数量(卖出数量应小于用户该{1}的现有持仓)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName, AddIns_Global_View.GlobalData.productName);
            }
            if (hsPanelMaker.Visible)
            {
                help.helpStr = string.Format("  做市委托的做市商双向买卖界面，用户输入{0}代码以及买入卖出价格，然后根据最小买入单位输入买入数量(买入数量为最小单位的整数倍)以及现有持仓输入卖出数量(卖出数量应小于用户该{1}的现有持仓)，然后点击下单即可!", AddIns_Global_View.GlobalData.productName, AddIns_Global_View.GlobalData.productName);
            } 
            // ShowDialog blocks until the help window closes.
            help.ShowDialog();
        }


        private void nupBuyAmount_Leave(object sender, EventArgs e)
        {
            // buyUnit is used here as the minimum buy unit. Zero skips the check, because decimal
            // % 0 would throw DivideByZeroException.
            if (buyUnit == 0)
            {
            }
            else
            {
                // Example: with buyUnit 100, an amount of 300 passes, while 250 leaves remainder
                // 50 and the tip appears. The amount itself is not changed, only reported.
                if (nupBuyAmount.Value % buyUnit == 0)
                {
                    
                }
                else
                {
                    showTip("买入数量必须是"+buyUnit+"的整数倍，请重新输入！");
                }
            }
        }

        private void sellAmount_Leave(object sender, EventArgs e)
        {
            // sellUnit acts as the sell unit in the same way. Zero skips the check and so avoids
            // dividing by zero.
            if (sellUnit == 0)
            {
            }
            else
            {
                // With sellUnit 100, an amount of 1050 leaves remainder 50 and shows the tip; the
                // amount stays as entered.
                if (sellAmount.Value % sellUnit == 0)
                {

                }
                else
                {
                    showTip("卖出数量必须是" + sellUnit + "的整数倍，请重新输入！");
                }
            }
        }

        private void nupBuyPrice_Enter(object sender, EventArgs e)
        {
            // Select(0, 10) highlights the first ten characters of the box text so typing replaces
            // the current value; the quote view is then switched with "buy".
            nupBuyPrice.Select(0, 10);
            dealBuyAndSellQuoteChange("buy");
        }

        private void nupBuyAmount_Enter(object sender, EventArgs e)
        {
            nupBuyAmount.Select(0, 10);
            dealBuyAndSellQuoteChange("buy");
        }

        private void nudSellPrice_Enter(object sender, EventArgs e)
        {
            // Sell-side fields do the same and switch the quote view with "sell".
            nudSellPrice.Select(0, 10); 
            dealBuyAndSellQuoteChange("sell");
        }

        private void sellAmount_Enter(object sender, EventArgs e)
        {
            sellAmount.Select(0, 10); 
            dealBuyAndSellQuoteChange("sell");
        }

        private void btnLeftBankToEx_Click(object sender, EventArgs e)
        {
            // Forwards to btnTopIn_Click, which receives null for both sender and arguments.
            btnTopIn_Click(null, null);
        }

        private void btnIn_Click(object sender, EventArgs e)
        {
        }

        private void btnLeftExToBank_Click(object sender, EventArgs e)
        {
            btnTopOut_Click(null, null);
        }

        /// <summary>
        /// Opens the transfer history view: the left button is highlighted, the images, tags and
        /// text colours of the others are reset by passing null, then the panel is shown and
        /// cleared.
        /// </summary>
        private void btnLeftTransfer_Click(object sender, EventArgs e)
        {
            // 左边按钮颜色
            setBackCor(btnLeftTransfer);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            setPanelVisible(hsPanelTransfer);
            clearTransPanel();
            // 设置时间
            dtpTransStartDate.Value = DateTime.Now.AddDays(-7);
            // 转账类型
            cmbTransType.Value = "00";
            // The group and grid names select the layout from xmlLayoutInfo; the layout is applied
            // to dgvPaymentHisToryQueryView before the query, so results fill the configured
            // columns.
            string xmlGroupName = "332250";
            string gridName = "dgvPaymentHisToryQuery";

            MyGrid myGrid = xmlLayoutInfo.findGroupByName(xmlGroupName).findGridByName(gridName);
            addLayoutToView(dgvPaymentHisToryQueryView,myGrid);
            // The query runs last, so it sees this flag, the start date set seven days back and
            // the type "00" set above.
            InAndOutQueryPanelGrid = true;
            btnTransQuery_Click(null, null);

        }

        private void btnTransferOut_Click(object sender, EventArgs e)
        {
            // Exports the transfer history grid in a dialog placed like the other export dialogs.
            ExportForm exportForm = new ExportForm("当日出入金记录",dgvPaymentHisToryQueryView);
            exportForm.StartPosition = FormStartPosition.Manual;
            exportForm.Location = new Point(Convert.ToInt32((this.Width - exportForm.Size.Width) / 2), Convert.ToInt32((this.Height - exportForm.Size.Height) / 2));
            exportForm.ShowDialog();
        }

        private void btnTransferFresh_Click(object sender, EventArgs e)
        {

        }

        private void btnLeftDefineBuy_Click(object sender, EventArgs e)
        {
            // The left-menu agreement and fixed-price buttons forward to their toolbar handlers
            // with null arguments.
            btnTopAgreementBuy_Click(null, null);
        }

        private void btnLeftDefineSell_Click(object sender, EventArgs e)
        {
            btnTopAgreementSell_Click(null, null);
        }

        /// <summary>
        /// Fills the agreement buy fields from the double-clicked row. On the first tab
        /// isBuyDoubleClick is set even when no row is selected.
        /// </summary>
        private void dgvAgreementBuy_DoubleClick(object sender, EventArgs e)
        {
            if (hsTabControl1.SelectedIndex == 0)
            {
                isBuyDoubleClick = true;
            }
            DataRow selectRow = GetSelectedRow(dgvAgreementBuy);
            // With no selected row nothing else happens.
            if (selectRow == null)
            {
            }
            else
            {
                // The code in YXZQDM loads quote info in "agreementBuy" mode; YXSBJG and YXSBSL
                // then fill the second tab's price and amount whichever tab is active.
                initSCOtherInfoBuy(Convert.ToString(selectRow["YXZQDM"]), "agreementBuy");
                nudAgreementPrice2.Value = Convert.ToDecimal(selectRow["YXSBJG"]);
                nudAgreementBuyAmount2.Value = Convert.ToDecimal(selectRow["YXSBSL"]);

                if (hsTabControl1.SelectedIndex == 0)
                {
                    // On the first tab the row's price, amount and YXZDYDH fill that tab's fields
                    // and YXSBSL also becomes the max-buy text. Code, price and the number field
                    // are then locked, so only the amount stays editable, which is why focus moves
                    // there.
                    nudAgreementBuyPrice.Value = Convert.ToDecimal(selectRow["YXSBJG"]);
                    nupAgreementBuyAmount.Value = Convert.ToDecimal(selectRow["YXSBSL"]);
                    tbAgreementInvPromiseNo.Text = Convert.ToString(selectRow["YXZDYDH"]);
                    tbAgreementMaxBuy.Text = Convert.ToString(selectRow["YXSBSL"]);
                    // 设置禁用
                    setAgreementBuyEnable(false);
                    nupAgreementBuyAmount.Focus();
                }
                else
                {
                    // On other tabs the second tab's price and amount receive the same values
                    // again and focus moves to its price box.
                    nudAgreementPrice2.Value = Convert.ToDecimal(selectRow["YXSBJG"]);
                    nudAgreementBuyAmount2.Value = Convert.ToDecimal(selectRow["YXSBSL"]);
                    nudAgreementPrice2.Focus();
                }
            }
        }

        /// <summary>
        /// Toggles only the code, price and number fields; the amount box is left as it is.
        /// </summary>
        private void setAgreementBuyEnable(bool enabled)
        {
            tbAgreementCode.Enabled = enabled;
            nudAgreementBuyPrice.Enabled = enabled;
            tbAgreementInvPromiseNo.Enabled = enabled;
        }
        private void btnLeftPriceBuy_Click(object sender, EventArgs e)
        {
            btnTopPriceBuy_Click(null, null);
        }

        private void btnLeftPriceSell_Click(object sender, EventArgs e)
        {
            btnTopPriceSell_Click(null, null);
        }


        /// <summary>
        /// Price-triggered account query for the fixed-price buy panel. Zero returns at once;
        /// otherwise, with a stock code present, btnPriceBuy is disabled and buyAccountQuery runs
        /// with "OB0" and the new price, and exceptions are absorbed unless T2 is disconnected.
        /// </summary>
        private void nudPriceBuy_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (nudPriceBuy.Value == 0)
                {
                    return;
                }
                if (nudPriceBuy.Value != 0 && getStockText() != "")
                {
                    btnPriceBuy.Enabled = false;
                    buyAccountQuery("OB0", nudPriceBuy.Value);
                }
            }
            catch (Exception ee)
            {
                if (!T2.Connected)									
                {
                    sstUserInfo("交易通讯断开，请重新连接！");					
                }
            }
        }
    }
}
