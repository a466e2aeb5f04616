/*
 * Handlers for the aView partial class, all run on the UI thread from control events. The
 * market-maker click checks the two-sided quote, asks for confirmation, looks up the code's market
 * type and passes it to MarketOprQuery; any failure is reported through sstUserInfo. Each code box
 * acts only once its text reaches six characters and the code passes isLegelStockNo. It then
 * disables its order button, loads the panel data through initSCOtherInfoBuy and sets the spinner
 * steps from tradeBizUnity, storing them in the shared buyUnit/buyFloatnum or
 * sellUnit/sellFloatnum fields. The quote and trade buttons switch hsSplitContainer2 between
 * layouts, with GlobalData.isOpenTrade recording the current one. The hover handlers swap button
 * images, using each button's bool Tag as a "selected" flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Alnonex.Framework.IoC;
using Alnonex.Framework.Log;
using Alnonex.Framework.Client;

using Alnonex.Framework.Quote;
using Alnonex.Framework.MVP;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.Communication;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;

using AddIns_Global_View;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.EvviTor.CommonControl;

namespace Alnonex.Framework.AddIns
{
    /// <summary>
    /// 示例视图
    /// </summary>
    public partial class aView : AddInPartBase
    {
        #region  事件处理
        /// <summary>
        /// 单向做市买卖
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMakerSingle_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the order is checked and confirmed, and every early
            // return below re-enables it. A disabled WinForms button raises no Click, so a second
            // click cannot start another order while this one is in progress.
            btnMakerSingle.Enabled = false;
            // An empty code stops the order before any price or amount check runs.
            if(this.getStockText()=="")
            {
                this.showTip(string.Format("请输入要下委托的{0}代码！",GlobalData.productName));
                btnMakerSingle.Enabled = true;
                return;
            }
            // Only the case where both prices are zero is rejected. A single zero price means a
            // one-sided quote: for example, buy price 10.5 with sell price 0 passes this check.
            if (nudMakerBuyPrice.Value == 0 && nudMakerSellPrice.Value == 0)
            {
                this.showTip("买入价格和卖出价格不能都为0，请重新输入！");
                btnMakerSingle.Enabled = true;
                return;
            }
            // The same rule applies to the amounts. nudMakerPriceAmount is the sell quantity; the
            // confirmation text shows it as the sell amount.
            if (nudMakerBuyAmount.Value == 0 && nudMakerPriceAmount.Value == 0)
            {
                this.showTip("买入数量和卖出数量不能都为0，请重新输入！");
                btnMakerSingle.Enabled = true;
                return;
            }
            // The buy side counts as active only when both its price and its amount are nonzero,
            // and only then is it checked against the maximum. Example: amount 500 with
            // tbMakerMaxBuy "300" is rejected, while amount 200 passes.
            if (nudMakerBuyPrice.Value != 0 && nudMakerBuyAmount.Value != 0)
            {
                // With Decimal.MaxValue as the default, an empty maximum box never rejects any
                // amount.
                Decimal maxBuy = Decimal.MaxValue;
                if(tbMakerMaxBuy.Text!="")
                {
                    maxBuy=Convert.ToDecimal(tbMakerMaxBuy.Text);
                }
                if (nudMakerBuyAmount.Value > maxBuy)
                {
                    this.showTip("买入数量不能大于最大可买，请重新输入！");
                    btnMakerSingle.Enabled = true;
                    return;
                }
            }

            // This mirrors the buy check for the sell side: when the sell price and
            // nudMakerPriceAmount are both nonzero, the amount must not exceed tbMakerMaxSell. An
            // empty box again means no limit.
            if (nudMakerSellPrice.Value != 0 && nudMakerPriceAmount.Value !=0)
            {
                Decimal maxSell = Decimal.MaxValue;
                if(tbMakerMaxSell.Text!="")
                {
                    maxSell = Convert.ToDecimal(tbMakerMaxSell.Text);
                }
                if (nudMakerPriceAmount.Value > maxSell)
                {
                    this.showTip("卖出数量不能大于最大可卖，请重新输入！");
                    btnMakerSingle.Enabled = true;
                    return;
                }
            }

            try
            {
                // The confirmation lists the code, the name taken from lbMakerName, and both
                // sides' prices and amounts, including a side left at zero.
                string strMsg="买卖方向：卖出\n";
                strMsg += string.Format("{0}代码：",GlobalData.productName) + getStockText() + "\n";
                strMsg += string.Format("{0}名称：",GlobalData.productName) + lbMakerName.Text + "\n";
                strMsg += "买入价格：" + nudMakerBuyPrice.Value + "(元)\n";
                strMsg += "买入数量：" + nudMakerBuyAmount.Value + "\n";
                strMsg += "卖出价格：" + nudMakerSellPrice.Value + "(元)\n";
                strMsg += "卖出数量：" + nudMakerPriceAmount.Value + "\n";
                strMsg += "\n\n确定要发出委托吗？";
                // Nothing is sent unless the user answers Yes. On No, control falls through to the
                // line that re-enables the button.
                if (MessageUtility.ShowTipsYesNo(strMsg) == DialogResult.Yes)
                {
                    // The market type is looked up from the code. An empty result counts as a
                    // failed lookup: the user is told, and no request is made.
                    string exchType = this.getOtcexchType(this.getStockText());

                    if (exchType == "")
                    {
                        this.sstUserInfo(string.Format("该{0}权益市场查询失败！",GlobalData.productName));
                        btnMakerSingle.Enabled = true;
                        return;
                    }
                    // Only the market type is passed here; the prices and amounts read above are
                    // not arguments to this call.
                    this.MarketOprQuery(exchType);
                }
                // The button is re-enabled on both the Yes and the No path once the dialog, and
                // any request call, has returned.
                btnMakerSingle.Enabled = true;
            }
            catch (Exception ex)
            {
                // Every exception is handled here. The user is told when the trade connection is
                // down; any other failure shows its message, then the button is re-enabled.
                if (!T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
                else
                {
                    this.sstUserInfo("委托发送失败：" + ex.Message);
                }
                btnMakerSingle.Enabled = true;
            }
           
            
        }

        /// <summary>
        /// 主窗口大小改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aView_SizeChanged(object sender, EventArgs e)
        {
            // Each resize stores the quote control's current splitter position in GlobalData, so
            // the latest value is kept there.
            GlobalData.splitterDistance = ucQuoteEx1.hsSplitContainer1.SplitterDistance;
            // the main window's place, where the quote pop-ups are put (maximize and restore resize the view)
            Form mainForm = this.FindForm();
            // FindForm returns null while the view is not on a form. In that case the stored
            // location keeps its previous value.
            if (mainForm != null)
            {
                GlobalData.mainFormLocaX = mainForm.Location.X;
                GlobalData.mainFormLocaY = mainForm.Location.Y;
            }
        }

        /// <summary>
        /// Shows an information box asynchronously on the UI thread. BeginInvoke needs a window
        /// handle, so without a handle, or after disposal, the message is dropped instead of
        /// raising an exception.
        /// </summary>
        private void sstUserInfo(string message)
        {
            if (this.IsHandleCreated && this.IsDisposed == false)
            {
                // BeginInvoke queues the box and returns at once. A caller such as the click
                // handler's catch block therefore goes on to re-enable its button before the box
                // appears.
                this.BeginInvoke((Action)(() =>
                {
                    HSInfoException hSInfoException = new HSInfoException();
                    hSInfoException.ShowInfoException("提示", message, MessageUtility.GetMessageInfo(), IInfoException.InfoType.Information);
                }));
            }

        }

        /// <summary>
        /// Acts only when the text is exactly six characters; shorter or longer input does nothing.
        /// An illegal code returns silently here, whereas the investor code handlers show a tip.
        /// </summary>
        private void hsTextBox1_ValueChanged_1(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (hsTextBox1.Text.Length == 6)
            {
               bool legal= isLegelStockNo(hsTextBox1.Text);
               if (!legal)
               {
                    return;
               }
                // The buy button is disabled before the panel data loads. "generalBuy" tells
                // initSCOtherInfoBuy which panel the code belongs to.
                btnbuyOp.Enabled = false;
                initSCOtherInfoBuy(this.getStockText(), "generalBuy");
                // The trading unit becomes the amount spinner's step: if getBuyUnit returns 100,
                // each arrow click moves the amount by 100. buyUnit is shared with the other buy
                // panels, so the last code entered decides its value.
                buyUnit = AddIns_Global_View.tradeBizUnity.getBuyUnit(this.getStockText());
                nupBuyAmount.Increment = buyUnit;
                // The price step works the same way. If getFloatnum returns 0.01, the price arrows
                // move by 0.01.
                buyFloatnum = AddIns_Global_View.tradeBizUnity.getFloatnum(this.getStockText());
                nupBuyPrice.Increment = buyFloatnum;
                // The code's quote fills the name, price and five levels (quote_SendSuccess); the
                // maximum buyable is asked again for the new code, even when the price stays.
                quoteSuccess(GlobalData.getQuoteInfo(hsTextBox1.Text), null);
                nupBuyPrice_ValueChanged(null, null);
            }
        }

        /// <summary>
        /// This is the sell counterpart of the general buy handler. It also calls getCCAmount for
        /// the code, and it does not refresh the quote.
        /// </summary>
        private void hsTextBox2_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (hsTextBox2.Text.Length == 6)
            {
                bool legal = isLegelStockNo(hsTextBox2.Text);
                if (!legal)
                {
                    return;
                }
                btnSellDeal.Enabled = false;
                initSCOtherInfoBuy(this.getStockText(), "generalSell");
                // getCCAmount is called with the same code before the steps are set.
                this.getCCAmount(this.getStockText());
                // On the sell side, the step also comes from getBuyUnit, and it is stored in
                // sellUnit.
                sellUnit = AddIns_Global_View.tradeBizUnity.getBuyUnit(this.getStockText());
                sellAmount.Increment = sellUnit;
                sellFloatnum = AddIns_Global_View.tradeBizUnity.getFloatnum(this.getStockText());
                nudSellPrice.Increment = sellFloatnum;
            }
        }

        /// <summary>
        /// This price-order box is read through Value instead of Text; the six-character rule and
        /// the silent return on an illegal code are the same as above.
        /// </summary>
        private void tbPriceCode_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (tbPriceCode.Value.Length == 6)
            {
                bool legal = isLegelStockNo(tbPriceCode.Value);
                if (!legal)
                {
                    return;
                }
                // "priceBuy" directs initSCOtherInfoBuy to this panel. The steps go into the
                // shared buyUnit and buyFloatnum fields.
                btnPriceBuy.Enabled = false;
                initSCOtherInfoBuy(this.getStockText(), "priceBuy");
                buyUnit = AddIns_Global_View.tradeBizUnity.getBuyUnit(this.getStockText());
                nudPriceAmount.Increment = buyUnit;
                buyFloatnum = AddIns_Global_View.tradeBizUnity.getFloatnum(this.getStockText());
                nudPriceBuy.Increment = buyFloatnum;
            }
            
        }

        /// <summary>
        /// This is the price-order sell counterpart. Like the other sell handlers, it calls
        /// getCCAmount and takes its amount step from getBuyUnit.
        /// </summary>
        private void tbPriceSCode_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (tbPriceSCode.Value.Length == 6)
            {
                bool legal = isLegelStockNo(tbPriceSCode.Value);
                if (!legal)
                {
                    return;
                }
                btnPriceSSell.Enabled = false;
                initSCOtherInfoBuy(this.getStockText(), "priceSell");
                this.getCCAmount(this.getStockText());
                sellUnit = AddIns_Global_View.tradeBizUnity.getBuyUnit(this.getStockText());
                nudPriceSAmount.Increment = sellUnit;
                sellFloatnum = AddIns_Global_View.tradeBizUnity.getFloatnum(this.getStockText());
                nudPriceSSell.Increment = sellFloatnum;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Acts only while the trade layout is open, so a second click does nothing until
        /// GlobalData.isOpenTrade is set true again.
        /// </summary>
        private void btnQuote_Click(object sender, EventArgs e)
        {
            
            if (GlobalData.isOpenTrade)
            {
                quotePanel1.outRefeshData();
                btnMin.Visible = false;
                hsButtonOpen.Visible = true;
                hsSplitContainer2.IsSplitterFixed = true;
                // The expand image goes on hsButtonOpen only when an account is logged in; btnMin
                // gets it in every case.
                if (GlobalData.account != "") hsButtonOpen.BackgroundImage = Properties.Resources.zhankai;
                btnMin.BackgroundImage = Properties.Resources.zhankai;
                // The splitter moves near the bottom, leaving a thin strip for the trade panel.
                // For example, a height of 100 gives (int)(100 * 0.0476...) = 4, so the distance
                // is 96. The splitter is fixed on the line above, so the user cannot drag it back.
                hsSplitContainer2.SplitterDistance = hsSplitContainer2.Height - (int)((float)hsSplitContainer2.Height * 0.047619047619047616);
                // Focus goes to whichever quote panel is visible. If both are visible, ucQuoteEx1
                // gets it last and keeps it.
                if (this.hsPanel1.Visible)
                {
                    quotePanel1.Focus();
                }
                if (this.hsPanel2.Visible)
                {
                    ucQuoteEx1.Focus();
                }
                // The trade buttons are hidden, and the flag is cleared last, after the layout has
                // changed.
                setTradeBtnVisible(false);
                GlobalData.isOpenTrade = false;
            }
            
        }

        private void btnTrade_Click(object sender, EventArgs e)
        {
            // With no logged-in account, the button opens the login flow instead of the trade
            // panel.
            if (GlobalData.account != "")
			{
                    // If the trade panel was closed earlier, btnLock_Click runs once on reopening.
                    // The flag is cleared first, so later clicks skip the call.
                    if (isClickTradeClose)
                    {
                        isClickTradeClose = false;
                        btnLock_Click(null, null);
                    }
                    hsSplitContainer2.Panel2Collapsed = false;
                    // The panel is uncollapsed and the splitter is set to a fixed 325 pixels from
                    // the top, whatever the window height. GlobalData.isOpenTrade is not changed
                    // here.
                    hsSplitContainer2.SplitterDistance = 325;
                    if (this.hsPanel1.Visible)
                    {
                        quotePanel1.Focus();
                    }
                    if (this.hsPanel2.Visible)
                    {
                        ucQuoteEx1.Focus();
                    }
            }
            else
            {
                btnManyLoginAccount_Click(null, null);
            }
           
        }

        /// <summary>
        /// The toolbar buttons come in hover/leave pairs: the "_1" image is shown while the pointer
        /// is over the button, and the base image is restored when it leaves.
        /// </summary>
        private void btnAllFresh_MouseHover(object sender, EventArgs e)
        {
            btnAllFresh.BackgroundImage = Properties.Resources.shuaxin_1;
        }

        private void btnAllFresh_MouseLeave(object sender, EventArgs e)
        {
            btnAllFresh.BackgroundImage = Properties.Resources.shuaxin;
        }

        private void btnAllOut_MouseHover(object sender, EventArgs e)
        {
            btnAllOut.BackgroundImage = Properties.Resources.shuchu_1;
        }

        private void btnAllOut_MouseLeave(object sender, EventArgs e)
        {
            btnAllOut.BackgroundImage = Properties.Resources.shuchu;
        }

        private void btnLock_MouseHover(object sender, EventArgs e)
        {
            btnLock.BackgroundImage = Properties.Resources.suoding_1;
        }

        private void btnLock_MouseLeave(object sender, EventArgs e)
        {
            btnLock.BackgroundImage = Properties.Resources.suoding;
        }

        private void btnSystem_MouseHover(object sender, EventArgs e)
        {
            btnSystem.BackgroundImage = Properties.Resources.xitong_1;
        }

        private void btnSystem_MouseLeave(object sender, EventArgs e)
        {
            btnSystem.BackgroundImage = Properties.Resources.xitong;
        }

        private void btnHelp_MouseHover(object sender, EventArgs e)
        {
            btnHelp.BackgroundImage = Properties.Resources.bangzhu_1;
        }

        private void btnHelp_MouseLeave(object sender, EventArgs e)
        {
            btnHelp.BackgroundImage = Properties.Resources.bangzhu;
        }
        #region 按钮动态效果
        /// <summary>
        /// Tag holds a boxed bool "selected" flag, and the unboxing cast requires a bool in Tag
        /// before the pointer first enters. A selected button keeps its look; only an unselected
        /// one gets the highlight image, white bold text on hover, and black regular text on leave.
        /// </summary>
        private void btnBuy_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnBuy.Tag;
            if (!selected)
            {
                btnBuy.BackgroundImage = Properties.Resources.btn8_2;
                btnBuy.ForeColor = Color.White;
                btnBuy.Font = new Font("宋体", 9, FontStyle.Bold);
            }
        }

        private void btnBuy_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnBuy.Tag;
            if (!selected)
            {
                btnBuy.BackgroundImage = Properties.Resources.btn8;
                btnBuy.ForeColor = Color.Black;
                btnBuy.Font = new Font("宋体", 9, FontStyle.Regular);
            }
        }

        private void btnSell_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnSell.Tag;
            if (!selected)
            {
                btnSell.BackgroundImage = Properties.Resources.btn8_2;
                btnSell.ForeColor = Color.White;
                btnSell.Font = new Font("宋体", 9, FontStyle.Bold);
            }
        }

        private void btnSell_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnSell.Tag;
            if (!selected)
            {
                btnSell.BackgroundImage = Properties.Resources.btn8;
                btnSell.ForeColor = Color.Black;
                btnSell.Font = new Font("宋体", 9, FontStyle.Regular);
            }
        }

        private void btnRevoke_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnRevoke.Tag;
            if (!selected)
            {
                btnRevoke.BackgroundImage = Properties.Resources.btn8_2;
                btnRevoke.ForeColor = Color.White;
                btnRevoke.Font = new Font("宋体", 9, FontStyle.Bold);
            }
        }

        private void btnRevoke_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnRevoke.Tag;
            if (!selected)
            {
                btnRevoke.BackgroundImage = Properties.Resources.btn8;
                btnRevoke.ForeColor = Color.Black;
                btnRevoke.Font = new Font("宋体", 9, FontStyle.Regular);
            }
        }

        private void btnFund_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnFund.Tag;
            if (!selected)
            {
                btnFund.BackgroundImage = Properties.Resources.btn8_2;
                btnFund.ForeColor = Color.White;
                btnFund.Font = new Font("宋体", 9, FontStyle.Bold);
            }
        }

        private void btnFund_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnFund.Tag;
            if (!selected)
            {
                btnFund.BackgroundImage = Properties.Resources.btn8;
                btnFund.ForeColor = Color.Black;
                btnFund.Font = new Font("宋体", 9, FontStyle.Regular);
            }
        }

        private void btnNowDayOrder_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnNowDayOrder.Tag;
            if (!selected)
            {
                btnNowDayOrder.BackgroundImage = Properties.Resources.btn8_2;
                btnNowDayOrder.ForeColor = Color.White;
                btnNowDayOrder.Font = new Font("宋体", 9, FontStyle.Bold);
            }
        }

        private void btnNowDayOrder_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnNowDayOrder.Tag;
            if (!selected)
            {
                btnNowDayOrder.BackgroundImage = Properties.Resources.btn8;
                btnNowDayOrder.ForeColor = Color.Black;
                btnNowDayOrder.Font = new Font("宋体", 9, FontStyle.Regular);
            }
        }

        private void btnDeal_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnDeal.Tag;
            if (!selected)
            {
                btnDeal.BackgroundImage = Properties.Resources.btn8_2;
                btnDeal.ForeColor = Color.White;
                btnDeal.Font = new Font("宋体", 9, FontStyle.Bold);
            }
        }

        private void btnDeal_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnDeal.Tag;
            if (!selected)
            {
                btnDeal.BackgroundImage = Properties.Resources.btn8;
                btnDeal.ForeColor = Color.Black;
                btnDeal.Font = new Font("宋体", 9, FontStyle.Regular);
            }
        }
        /// <summary>
        /// The top-bar buttons follow the same Tag rule but swap only their background image; their
        /// color and font stay unchanged.
        /// </summary>
        private void btnTopIn_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopIn.Tag;
            if (!selected)
            {
                btnTopIn.BackgroundImage = Properties.Resources.btn8_2;
            }

        }

        private void btnTopIn_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopIn.Tag;
            if (!selected)
            {
                btnTopIn.BackgroundImage = Properties.Resources.btn8;
            }
        }

        private void btnTopOut_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopOut.Tag;
            if (!selected)
            {
                btnTopOut.BackgroundImage = Properties.Resources.btn8_2;
            }

        }

        private void btnTopOut_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopOut.Tag;
            if (!selected)
            {
                btnTopOut.BackgroundImage = Properties.Resources.btn8;
            }
        }

        private void btnTopPriceBuy_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopPriceBuy.Tag;
            if (!selected)
            {
                btnTopPriceBuy.BackgroundImage = Properties.Resources.btn8_2;
            }

        }

        private void btnTopPriceBuy_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopPriceBuy.Tag;
            if (!selected)
            {
                btnTopPriceBuy.BackgroundImage = Properties.Resources.btn8;
            }
        }

        private void btnTopPriceSell_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopPriceSell.Tag;
            if (!selected)
            {
                btnTopPriceSell.BackgroundImage = Properties.Resources.btn8_2;
            }

        }

        private void btnTopPriceSell_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopPriceSell.Tag;
            if (!selected)
            {
                btnTopPriceSell.BackgroundImage = Properties.Resources.btn8;
            }
        }

        private void btnTopAgreementBuy_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopAgreementBuy.Tag;
            if (!selected)
            {
                btnTopAgreementBuy.BackgroundImage = Properties.Resources.btn8_2;
            }


        }

        private void btnTopAgreementBuy_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopAgreementBuy.Tag;
            if (!selected)
            {
                btnTopAgreementBuy.BackgroundImage = Properties.Resources.btn8;
            }
        }

        /// <summary>
        /// For this button the leave handler comes before the hover handler; the pair works exactly
        /// like the others.
        /// </summary>
        private void btnTopAgreementSell_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopAgreementSell.Tag;
            if (!selected)
            {
                btnTopAgreementSell.BackgroundImage = Properties.Resources.btn8;
            }
        }

        private void btnTopAgreementSell_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopAgreementSell.Tag;
            if (!selected)
            {
                btnTopAgreementSell.BackgroundImage = Properties.Resources.btn8_2;
            }


        }

        private void btnTopInvestorBuy_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopInvestorBuy.Tag;
            if (!selected)
            {
                btnTopInvestorBuy.BackgroundImage = Properties.Resources.btn8_2;
            }


        }

        private void btnTopInvestorBuy_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopInvestorBuy.Tag;
            if (!selected)
            {
                btnTopInvestorBuy.BackgroundImage = Properties.Resources.btn8;
            }


        }

        private void btnTopInvestorSell_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopInvestorSell.Tag;
            if (!selected)
            {
                btnTopInvestorSell.BackgroundImage = Properties.Resources.btn8_2;
            }

        }

        private void btnTopInvestorSell_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopInvestorSell.Tag;
            if (!selected)
            {
                btnTopInvestorSell.BackgroundImage = Properties.Resources.btn8;
            }

        }

        private void btnTopMarket_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopMarket.Tag;
            if (!selected)
            {
                btnTopMarket.BackgroundImage = Properties.Resources.btn8_2;
            }


        }

        private void btnTopMarket_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopMarket.Tag;
            if (!selected)
            {
                btnTopMarket.BackgroundImage = Properties.Resources.btn8;
            }
        }

        /// <summary>
        /// The HuBao buy and sell buttons use the same btn8 and btn8_2 images as the rest of the
        /// top bar.
        /// </summary>
        private void btnTopHuBaoBuy_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopHuBaoBuy.Tag;
            if (!selected)
            {
                btnTopHuBaoBuy.BackgroundImage = Properties.Resources.btn8_2;
            }


        }
        private void btnTopHuBaoBuy_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopHuBaoBuy.Tag;
            if (!selected)
            {
                btnTopHuBaoBuy.BackgroundImage = Properties.Resources.btn8;
            }
        }

        private void btnTopHuBaoSell_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopHuBaoSell.Tag;
            if (!selected)
            {
                btnTopHuBaoSell.BackgroundImage = Properties.Resources.btn8_2;
            }


        }

        private void btnTopHuBaoSell_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTopHuBaoSell.Tag;
            if (!selected)
            {
                btnTopHuBaoSell.BackgroundImage = Properties.Resources.btn8;
            }
        }

        /// <summary>
        /// Unlike the general handlers, the investor buy box tells the user when the code fails
        /// isLegelStockNo. Otherwise it disables btnInvestorBuy and loads the "investorBuy" panel
        /// with the shared buy steps.
        /// </summary>
        private void tbInvestorBuyCode_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (tbInvestorBuyCode.Text.Length == 6)
            {
                bool legal = isLegelStockNo(tbInvestorBuyCode.Text);
                if (!legal)
                {
                    this.showTip("该代码没有普通交易权限，请重新输入！");
                    return;
                }
                btnInvestorBuy.Enabled = false;
                initSCOtherInfoBuy(this.getStockText(), "investorBuy");
                buyUnit = AddIns_Global_View.tradeBizUnity.getBuyUnit(this.getStockText());
                nudInvestorBuyAmount.Increment = buyUnit;
                buyFloatnum = AddIns_Global_View.tradeBizUnity.getFloatnum(this.getStockText());
                nudInvestorBuyPrice.Increment = buyFloatnum;
            }
            
        }

        /// <summary>
        /// This is the investor sell counterpart. It shows the same tip on an illegal code, calls
        /// getCCAmount, and stores its steps in sellUnit and sellFloatnum.
        /// </summary>
        private void tbInvestorSellCode_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (tbInvestorSellCode.Text.Length == 6)
            {
                bool legal = isLegelStockNo(tbInvestorSellCode.Text);
                if (!legal)
                {
                    this.showTip("该代码没有普通交易权限，请重新输入！");
                    return;
                }
                btnInvestorSell.Enabled = false;
                initSCOtherInfoBuy(this.getStockText(), "investorSell");
                this.getCCAmount(this.getStockText());
                sellUnit = AddIns_Global_View.tradeBizUnity.getBuyUnit(this.getStockText());
                nudInvestorSellAmount.Increment = sellUnit;
                sellFloatnum = AddIns_Global_View.tradeBizUnity.getFloatnum(this.getStockText());
                nudInvestorSellPrice.Increment = sellFloatnum;
            }
            
        }

        #endregion
        #endregion
    }
}
