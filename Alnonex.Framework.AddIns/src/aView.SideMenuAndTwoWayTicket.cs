/*
 * Drives the side navigation menu, the combined buy-and-sell screen, the scrolling notice bar, the
 * open-trade button and the price and date formatting of two order grids. Each navigation link
 * highlights its own entry through setLeftTextColor and then calls the handler for that screen,
 * usually with null arguments. When the buy or sell code box gains focus,
 * dealBuyAndSellQuoteChange redraws the two entry panels' borders through the shared
 * panelBorderColor field and loads the five-level quote for a six-character code. A timer moves
 * lbzixun leftwards one step per tick, and a click on it maps the click position to one notice
 * through the dicPaoMaDeng collections.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraNavBar;
using AddIns_Global_View;
using Microsoft.VisualBasic.PowerPacks;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.Client;
using Alnonex.Framework.MVP;
using DevExpress.XtraGrid.Views.Grid;
using Alnonex.Framework.IoC;
using DevExpress.XtraGrid;
using Alnonex.Framework.Quote;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.AddIn;



namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        #region 窗体鼠标事件

        /// <summary>
        /// Puts back the normal button image when the pointer leaves.
        /// </summary>
        private void btnGuanWang_MouseLeave(object sender, EventArgs e)
        {
            this.btnGuanWang.BackgroundImage = Properties.Resources.guanwang;
        }

        /// <summary>
        /// Builds the combined screen. The buy entry, the five-level quote and the sell entry
        /// panels go into the first, second and third host panels, both entry forms are cleared,
        /// and the holdings grid layout is loaded before the holdings are queried.
        /// </summary>
        private void btnLeftBuyAndSell_Click(object sender, EventArgs e)
        {
            setxPanderPanel(navBarGroup2);
            setBackCor(btnLeftBuyAndSell);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            setPanelVisible(hsPanelBuyAndSell);
            addBuyPanel(hsPanelFirst, false);
            addBuyAndSellFivePanel(hsPanelSecond);
            addSellPanel(hsPanelThird);

            // Clearing comes before the focus call, so any quote work that runs when the buy box
            // gains focus starts from empty fields.
            clearBuyPanel();
            clearSellPanel();
            hsTextBox1.Focus();
            // These two names find a group in xmlLayoutInfo and then a grid inside it. A name that
            // does not match depends on what findGroupByName and findGridByName return.
            string layoutSecond = "619008";
            string layoutListName = "dgvHoldAmount9";
            MyGrid myGrid_hold = xmlLayoutInfo.findGroupByName(layoutSecond).findGridByName(layoutListName);
            addLayoutToView(dgvHoldAmountView9, myGrid_hold);
            // Set before HoldQuery, so the flag is already true while the query runs.
            buyAndSellPanelGrid = true;
            HoldQuery();
        }

        /// <summary>
        /// Returns true when any one of the ten controls of the buy entry form has focus. It
        /// returns false when none of them does, including when focus is outside this form.
        /// </summary>
        private bool isBuyFunFocus()
        {
            if (this.hsTextBox1.Focused ||
               this.lbStockName.Focused ||
               this.nupBuyPrice.Focused ||
               this.nupBuyAmount.Focused ||
               this.rb1b.Focused ||
               this.rb2b.Focused ||
               this.rb3b.Focused ||
               this.rb4b.Focused ||
               this.hsButton2.Focused ||
               this.btnbuyOp.Focused
               )
                return true;
            else
                return false;

        }

        /// <summary>
        /// Sell counterpart of isBuyFunFocus, made of the ten controls of the sell entry form.
        /// </summary>
        private bool isSellFunFocus()
        {
            if (this.hsTextBox2.Focused ||
                this.hsLabel32.Focused ||
                this.nudSellPrice.Focused ||
                this.hsButton3.Focused ||
                this.rb1.Focused ||
                this.rb2.Focused ||
                this.rb3.Focused ||
                this.rb4.Focused ||
                this.sellAmount.Focused ||
                this.btnSellDeal.Focused
                )
                return true;
            else
                return false;
        }
        private void hsTextBox2_Enter(object sender, EventArgs e)
        {
            // The sell code box uses the "sell" flag, which gives the sell panel the green border.
            dealBuyAndSellQuoteChange("sell");
        }

        /// <summary>
        /// 买卖五档行情推送变化处理方法
        /// </summary>
        private void dealBuyAndSellQuoteChange(string buyAndSellFocusFlag)
        {
            //买卖五档界面未显示时
            if (!hsPanelBuyAndSell.Visible)
            {
                panelBorderColor = Color.White;
                hsPanelAddSell.Invalidate(); 
                hsPanelAddSell.Update();
                hsPanelAddBuy.Invalidate();
                hsPanelAddBuy.Update();
                return;
            }
            // Any flag other than "sell", for example "buy", takes the else branch below and gets
            // the red buy border.
            buyOrSellFocus = buyAndSellFocusFlag;
            if (buyAndSellFocusFlag.Equals("sell"))
            {
                // Update paints the panel at once, so each Paint handler reads panelBorderColor
                // while it holds that panel's colour. Without Update, both panels would repaint
                // later and both would get the last value, White.
                panelBorderColor = Color.Green;
                hsPanelAddSell.Invalidate(); 
                hsPanelAddSell.Update();
                panelBorderColor = Color.White;
                hsPanelAddBuy.Invalidate(); 
                hsPanelAddBuy.Update();
            }
            else
            {
                panelBorderColor = Color.Red;
                hsPanelAddBuy.Invalidate(); 
                hsPanelAddBuy.Update();
                panelBorderColor = Color.White;
                hsPanelAddSell.Invalidate(); 
                hsPanelAddSell.Update();
            }

            //代码不为空，6位时，获取行情下发买卖五档
            if (this.getStockText().Length == 6)
            {
                //判断是有此代码
                if (!GlobalData.isExitStockFunc(this.getStockText()))
                {
                    return;
                }
                // A value of 1 passes the code to the time-chart selector and 2 to the K-line
                // selector. Any other value skips both and only the five levels below are filled.
                if (GlobalData.TimeKLineQuoteVisible == 1)
                {
                    GlobalData.keyBoardSeleStockID = this.getStockText(); //得到TextBox值
                    ucQuoteEx1.keyBoradSelect_codeTime(null, null);
                }
                else if (GlobalData.TimeKLineQuoteVisible == 2)
                {
                    GlobalData.keyBoardSeleStockID = this.getStockText(); //得到TextBox值
                    ucQuoteEx1.keyBoradSelect_codeKLine(null, null);
                }

                if (this.getStockText() != "")
                {

                    // When quotePanel1 has no quote for the code it returns null, and the
                    // five-level fields keep their current contents.
                    QuoteData quoteData = quotePanel1.getTradeData(this.getStockText());

                    if (quoteData != null)
                    {
                        initSellOrBuyFive(quoteData);
                    }
                }            
            }
            else
            {
                clearBuyAndSellFive();
            }
        }
        
        /// <summary>
        /// Draws a one-pixel solid border on all four sides in the current panelBorderColor. The
        /// colour is read at paint time, so a repaint triggered from elsewhere uses whatever the
        /// field holds then.
        /// </summary>
        private void hsPanelAddBuy_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics,
                      this.hsPanelAddBuy.ClientRectangle, this.panelBorderColor,
                      1, ButtonBorderStyle.Solid,    // Left
                      this.panelBorderColor, 1, ButtonBorderStyle.Solid,    // Top
                      this.panelBorderColor, 1, ButtonBorderStyle.Solid,    // Right
                      this.panelBorderColor, 1, ButtonBorderStyle.Solid     // Bottom
                  );
        }

        /// <summary>
        /// Same border as the buy panel and the same shared field, so the two panels differ only in
        /// the value the field has when each one is painted.
        /// </summary>
        private void hsPanelAddSell_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics,
                              this.hsPanelAddSell.ClientRectangle, this.panelBorderColor,
                              1, ButtonBorderStyle.Solid,    // Left
                              this.panelBorderColor, 1, ButtonBorderStyle.Solid,    // Top
                              this.panelBorderColor, 1, ButtonBorderStyle.Solid,    // Right
                              this.panelBorderColor, 1, ButtonBorderStyle.Solid     // Bottom
                          );
        }
        private void hsTextBox1_Enter(object sender, EventArgs e)
        {
            // The buy code box uses the "buy" flag, which takes the red-border branch.
            dealBuyAndSellQuoteChange("buy");
        }
        #endregion

        #region 左侧模块按钮事件判断
        /// <summary>
        /// Each link handler below highlights its own entry and then calls the click handler for
        /// its screen. Those handlers receive null sender and null event arguments, so they must
        /// not read them.
        /// </summary>
        private void btnLeftProductInfo_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftProductInfo);
            btnLeftProductInfo_Click(null, null);
        }

        private void btnLeftShengGou_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftShengGou);
            shenGouEnter();
        }

	    private void btnLeftShengGouFund_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftShengGouFund);
            shenGouFundEnter();
        }

        private void btnLeftAppointmentHosting_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftAppointmentHosting);
            btnLeftAppointmentHosting_Click(null, null);
        }

        private void btnLeftBuy_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // This handler only calls btnLeftBuy_Click_1. It does not call setLeftTextColor.
            btnLeftBuy_Click_1(null, null);
        }

        private void btnLeftSell_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftSell);
            btnLeftSell_Click_1(null, null);
        }
        private void btnLeftBuyAndSell_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftBuyAndSell);
            btnLeftBuyAndSell_Click(null, null);
        }

        private void btnLeftMaiDanBuy_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftMaiDanBuy);
            maiDanBuyEnter();
        }


        private void btnLeftMaiDanSell_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftMaiDanSell);

            maiDanSellEnter();
        }

        private void btnLeftCancle_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftCancle);
            btnLeftCancle_Click_1(null, null);
        }

        private void btnLeftDelivery_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftDelivery);
            // The delivery link calls hsButton21_Click rather than a handler named after the link.
            hsButton21_Click(null, null);
        }

        private void btnLeftHold_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftHold);
            btnLeftHold_Click_1(null, null);
        }

        private void btnLeftOrder_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftOrder);
            btnLeftOrder_Click_1(null, null);
        }

        private void btnLeftDeal_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftDeal);
            btnLeftDeal_Click_1(null, null);
        }

        private void btnLeftHistoryOrder_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftHistoryOrder);
            btnLeftHistoryOrder_Click(null, null);
        }


        private void btnLeftHistoryDeal_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftHistoryDeal);
            btnLeftHistoryDeal_Click(null, null);
        }

        private void btnLeftJiaoGe_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftJiaoGe);
            btnLeftJiaoGe_Click(null, null);
        }

        private void btnLeftPeiHao_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftPeiHao);
            btnLeftPeiHao_Click(null, null);
        }

        private void btnLeftZhongQian_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftZhongQian);
            btnLeftZhongQian_Click(null, null);
        }

        private void btnLeftBankToEx_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftBankToEx);
            btnLeftBankToEx_Click(null, null);
        }

        private void btnLeftExToBank_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftExToBank);
            btnLeftExToBank_Click(null, null);
        }

        private void btnLeftTransfer_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftTransfer);
            btnLeftTransfer_Click(null, null);
        }

        private void btnLeftBankMoney1_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftBankMoney1);
            btnLeftBankMoney1_Click(null, null);
        }

        private void btnLeftPriceBuy_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftPriceBuy);
            btnLeftPriceBuy_Click(null, null);
        }

        private void btnLeftPriceSell_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftPriceSell);
            btnLeftPriceSell_Click(null, null);
        }

        private void btnLeftDefineBuy_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftDefineBuy);
            btnLeftDefineBuy_Click(null, null);
        }

        private void btnLeftDefineSell_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftDefineSell);
            btnLeftDefineSell_Click(null, null);
        }

        private void btnLeftInvestorBuy_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftInvestorBuy);
            btnLeftInvestorBuy_Click(null, null);
        }

        private void btnLeftInvestorSell_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftInvestorSell);
            btnLeftInvestorSell_Click(null, null);
        }

        private void btnLeftMakerBuy_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftMakerBuy);
            btnLeftMakerBuy_Click(null, null);
        }

        private void btnLeftHuBaoBuy_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftHuBaoBuy);
            btnLeftHuBaoBuy_Click(null, null);
        }

        private void btnLeftHuBaoSell_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftHuBaoSell);
            btnLeftHuBaoSell_Click(null, null);
        }


        private void btnLeftBankToExHK_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftBankToExHK);
            btnLeftBankToExHK_Click(null, null);
        }

        private void btnLeftExToBankHK_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftExToBankHK);
            btnLeftExToBankHK_Click(null, null);
        }

        private void btnLeftTransferHK_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftTransferHK);
            btnLeftTransferHK_Click(null, null);
        }

        private void btnLeftBankMoney_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftBankMoney);
            // The bank balance link calls hsButton25_Click.
            hsButton25_Click(null, null);
        }

        private void btnLeftChangePassword_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftChangePassword);
            // With isDYYTShenGou set, the web page for changing the password opens. Otherwise the
            // local change-password panel is shown.
            if (GlobalData.isDYYTShenGou)
            {
                changePasswordDYYT();
            }
            else
            {
                changePassword();
            }
        }

        private void btnLeftChangePasswordDY_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            setLeftTextColor(btnLeftChangePasswordDY);
            // Always opens the local change-password panel, whatever the value of isDYYTShenGou.
            changePassword();
        }
        /// <summary>
        /// Sets every listed navigation entry to black, then sets the given item to white. Passing
        /// null leaves all entries black, and an entry missing from the list keeps its old colour.
        /// </summary>
        private void setLeftTextColor(NavBarItem item)
        {
            this.btnLeftChangePassword.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftBankMoney.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftTransferHK.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftExToBankHK.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftBankToExHK.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftHuBaoSell.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftHuBaoBuy.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftMakerBuy.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftInvestorSell.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftInvestorBuy.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftDefineSell.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftDefineBuy.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftPriceSell.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftPriceBuy.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftBankMoney1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftTransfer.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftExToBank.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftBankToEx.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftZhongQian.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftPeiHao.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftJiaoGe.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftHistoryDeal.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftDeal.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftHistoryOrder.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftOrder.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftHold.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftDelivery.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftCancle.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftMaiDanSell.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftMaiDanBuy.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftBuyAndSell.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftSell.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftBuy.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftAppointmentHosting.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftShengGouFund.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftShengGou.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftProductInfo.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftBankExWeb.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftBankExLiuShuiWeb.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftBankExLiuShuiWeb.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnLeftChangePasswordDY.Appearance.ForeColor = System.Drawing.Color.Black;
            // The white colour is applied after the reset, so it survives even when the item is
            // one of the entries set to black above.
            if (item != null)
            {
                item.Appearance.ForeColor = System.Drawing.Color.White;
            }
        }

        private void changePassword()
        {
            setBackCor(btnLeftChangePassword);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            setPanelVisible(hsPanelChangePassword);
            clearChangePasswordPanel();
            // The password-type box is disabled for "jres" or when isDYYTShenGou is set. Nothing
            // in this method enables it again.
            if (GlobalData.cresOrJres.Equals("jres") || GlobalData.isDYYTShenGou)
            {
                cmbPasswordType.Enabled = false;
            }
        }

        private void changePasswordDYYT()
        {

            // Expands navGroup8 first, then shows the browser panel and loads the page into it.
            setxPanderPanel(navBarGroup8);
            setBackCor(btnLeftChangePassword);
            setButtunImage(null);
            setButtonTag(null);
            setTextCor(null);
            setPanelVisible(hsPanelPasswordEdit);
            string url = "";
            // The address comes from getPasswordEditURL under isTongYiDengLu, and otherwise from
            // getPasswordURL for the current account.
            if (HttpCommunicationClass.isTongYiDengLu)
            {
                url = HttpCommunicationClass.getPasswordEditURL();
            }
            else
            {
                url = HttpCommunicationClass.getPasswordURL(GlobalData.account);
            }
            // An empty address leaves webBrowser1 on the page it already shows. A non-empty
            // address that is not absolute makes the Uri constructor throw UriFormatException.
            if (url != "")
            {
                webBrowser1.Url = new Uri(url);
            }
        }

        #endregion

        #region 窗体其他事件
        private void navBarControl1_CustomDrawLink(object sender, DevExpress.XtraNavBar.ViewInfo.CustomDrawNavBarElementEventArgs e)
        {
        }

        /// <summary>
        /// 行情定时刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void freshTimer_Tick(object sender, EventArgs e)
        {
            // The marquee does nothing when there is no container, or when the container is
            // minimized (neither maximized nor normal). The cast throws if addInContainer is not a
            // Form.
            if (addInContainer == null) return;
            Form mForm = (Form)addInContainer;
            if (mForm.WindowState != FormWindowState.Maximized && mForm.WindowState != FormWindowState.Normal)
            {
                return;
            }
            // Copies the configured interval on each tick, so a change to paoMaDengTime takes
            // effect from the next tick.
            if (freshTimer.Interval != tradeSystemPara.paoMaDengTime)
            {
                freshTimer.Interval = tradeSystemPara.paoMaDengTime;
            }
            // The label's left edge is the panel width minus the tick count, so it moves one pixel
            // left per tick. For example, with a panel 800 wide, tick 10 puts it at 790.
            offset++;

            int left = panel1.Width - offset;
            lbzixun.Left = left;
            // The label stays hidden until it has text.
            if (lbzixun.Text.Length > 0) lbzixun.Visible = true;
            lbzixun.Invalidate();
            // A restart happens once the label's right edge has passed the panel's left edge. For
            // example, with a label 300 wide at left -301, the offset resets and the next tick
            // places it at panel width minus 1.
            if ((left + lbzixun.Width) < 0)
            {
                offset = 0;
                // The text is replaced only at restart. paoMaDengStr supplies it when
                // isGunDongGongGao is set, and otherwise the fixed default notice is used.
                if (isGunDongGongGao)
                {
                    lbzixun.Text = paoMaDengStr();
                }
                else
                {
                    lbzixun.Text = GlobalData.defortGunDongGongGao;
                }
            }
        }

        private void lbzixun_MouseHover(object sender, EventArgs e)
        {
            // Stops the scrolling while the pointer rests on the label, so a notice can be clicked
            // without it moving.
            freshTimer.Stop();
        }

        private void lbzixun_MouseLeave(object sender, EventArgs e)
        {
            // Scrolling starts again when the pointer leaves the label.
            freshTimer.Start();
        }

        private void lbzixun_MouseDown(object sender, MouseEventArgs e)
        {
            // e.X is measured from the label's own left edge, so the position matches the text
            // even while the label is scrolled.
            float screenX = e.X;
            float textX = 0;
            string message = "";
            string title = "";
            if (dicPaoMaDengLength == null || dicPaoMaDengLength.Count == 0) return;
            // Adds up the notice widths in index order until the total reaches the click position.
            // For example, with widths 100, 150 and 80, a click at 180 gives totals 100 and then
            // 250, which selects entry 1.
            for (int i = 0; i < dicPaoMaDengLength.Count; i++)
            {
                textX += dicPaoMaDengLength[i];
                if (screenX <= textX)
                {
                    message = dicPaoMaDengInt[i];
                    title = dicPaoMaDengTitle[i];
                    break;
                }
            }
            // A click beyond the total width of all notices leaves message empty, and no dialog
            // opens.
            if (message != "")
            {
                GongGaoForm form = new GongGaoForm();
                form.Text = title;
                // A message that contains "http" or "www" and parses as an absolute address is
                // opened in the browser. Any other message is shown as plain text.
                Uri messageUri;
                if ((message.Contains("http") || message.Contains("www")) && Uri.TryCreate(message, UriKind.Absolute, out messageUri))
                {
                    form.hsRichTextBox1.Visible = false;
                    form.webBrowser.Visible = true;
                    form.webBrowser.Url = messageUri;
                }
                else
                {
                    form.hsRichTextBox1.Visible = true;
                    form.webBrowser.Visible = false;
                    form.hsRichTextBox1.Text = message;
                }
                // The coordinates are half the size difference between this control and the
                // dialog. For example, a control of 1000 by 600 and a dialog of 400 by 300 give
                // the point (300, 150).
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new System.Drawing.Point(Convert.ToInt32((this.Width - form.Size.Width) / 2), Convert.ToInt32((this.Height - form.Size.Height) / 2));
                // The dialog is modal, so this handler returns only after the dialog closes.
                form.ShowDialog();
            }

        }

        private void hsButtonOpen_MouseHover(object sender, EventArgs e)
        {
            // An empty account shows the login image on hover, and a logged-in account shows the
            // expand image.
            if (GlobalData.account != "")
            {
                this.hsButtonOpen.BackgroundImage = Properties.Resources.zhankai_1;
            }
            else
            {
                this.hsButtonOpen.BackgroundImage = Properties.Resources.denglu_1;
            }
        }

        /// <summary>
        /// Converts the raw time, date, property and price values of the buy order grid into
        /// display text by column name. A column named here that is missing from the grid makes the
        /// lookup fail.
        /// </summary>
        private void dgvMaiDanBuy_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvMaiDanBuy.Columns["entrust_time_buy"].Index == e.ColumnIndex)
            {
                e.Value = tradeBizUnity.dealTime(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvMaiDanBuy.Columns["init_date_buy"].Index == e.ColumnIndex)
            {
                e.Value = tradeBizUnity.dealDate(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvMaiDanBuy.Columns["otc_prop_buy"].Index == e.ColumnIndex)
            {
                e.Value = TradeDataDic.getOtcProp(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvMaiDanBuy.Columns["entrust_price_buy"].Index == e.ColumnIndex)
            {
                // An empty price returns at once with FormattingApplied unset, so the grid applies
                // its default formatting.
                if (Convert.ToString(e.Value) == "") return;
                // Drops the first character when the text contains ¥, then formats to two
                // decimals, so "¥12.5" becomes "12.5" and then "12.50". Text that is not a number
                // makes Convert.ToDecimal throw FormatException.
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.Value = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.Value = String.Format("{0:0.00}", Convert.ToDecimal(e.Value));
                e.FormattingApplied = true;
            }

        }
        private void hsButtonOpen_MouseLeave(object sender, EventArgs e)
        {

            // Mouse-leave counterpart of the hover handler. It restores the unhighlighted expand
            // or login image.
            if (GlobalData.account != "")
            {
                this.hsButtonOpen.BackgroundImage = Properties.Resources.zhankai;
            }
            else
            {
                this.hsButtonOpen.BackgroundImage = Properties.Resources.denglu;
            }
        }

        /// <summary>
        /// 打开交易界面按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hsButtonOpen_Click(object sender, EventArgs e)
        {
            // With no logged-in account the button starts the login. Otherwise it opens the
            // trading area.
            if (GlobalData.account == "")
            {
                btnManyLoginAccount_Click(null, null);
            }
            else
            {
                // Unfixes the splitter so the user can drag it.
                this.hsSplitContainer2.IsSplitterFixed = false;
                // Leaves the lower pane about 48.4 percent of the height. For example, a height of
                // 630 gives 630 - 305 = 325.
                this.hsSplitContainer2.SplitterDistance = this.hsSplitContainer2.Height - (int)(this.hsSplitContainer2.Height * 0.48412698412698413);

                this.btnMin.BackgroundImage = Properties.Resources.shouqi;
                // Records in GlobalData that the trading area is open. The open button is then
                // replaced by the collapse button, which shows the collapse image.
                GlobalData.isOpenTrade = true;
                this.hsButtonOpen.Visible = false;
                this.btnMin.Visible = true;
                setTradeBtnVisible(true);              
            }
        }

        /// <summary>
        /// Sell-grid counterpart of dgvMaiDanBuy_CellFormatting. It uses the same column rules,
        /// with the "_sell" column names checked in a different order.
        /// </summary>
        private void dgvMaiDanSell_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {


            if (dgvMaiDanSell.Columns["otc_prop_sell"].Index == e.ColumnIndex)
            {
                e.Value = TradeDataDic.getOtcProp(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvMaiDanSell.Columns["init_date_sell"].Index == e.ColumnIndex)
            {
                e.Value = tradeBizUnity.dealDate(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvMaiDanSell.Columns["entrust_time_sell"].Index == e.ColumnIndex)
            {
                e.Value = tradeBizUnity.dealTime(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvMaiDanSell.Columns["entrust_price_sell"].Index == e.ColumnIndex)
            {
                // As in the buy grid, an empty price returns at once, and the ¥ handling and
                // two-decimal format below follow the same rules.
                if (Convert.ToString(e.Value) == "") return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.Value = (Convert.ToString(e.Value)).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.Value = String.Format("{0:0.00}", Convert.ToDecimal(e.Value));
                e.FormattingApplied = true;
            }


        }

        #endregion
    }
}
