using System.Windows.Forms;
using System.Drawing;
using System;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.IoC;
using Alnonex.Framework.Quote;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.MVP;
using AddIns_Global_View;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        #region hsPanel26事件
        private void tbMakerCode_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            // Only a full six-character code goes on to the lookups. Shorter partial input while
            // typing is ignored.
            if (tbMakerCode.Value.Length == 6)
            {
                if (isLegelStockNo(tbMakerCode.Value) == false)
                {
                    return;
                }
                // The button stays disabled until the queries below refresh the data for the new
                // code.
                btnMakerSingle.Enabled = false;
                buyOrSellFund = "market";
                fundQuery();
                getCCAmount(getStockText());
                lbInvestorBuyName.Text = getOtcName(getStockText());
                buyUnit = tradeBizUnity.getBuyUnit(getStockText());
                // Buy and sell share one unit and one price step, so both spinners step alike.
                sellUnit = buyUnit;
                // The spinner increments match the trading unit and the price step, so arrow
                // clicks stay on valid values.
                nudMakerBuyAmount.Increment = buyUnit;
                nudMakerPriceAmount.Increment = sellUnit;
                buyFloatnum = tradeBizUnity.getFloatnum(getStockText());
                sellFloatnum = buyFloatnum;
                nudMakerBuyPrice.Increment = buyFloatnum;
                nudMakerSellPrice.Increment = sellFloatnum;
            }
        }
        #endregion

        #region hsPanel0事件
		private void btnMin_Click(object sender, EventArgs e)             
        {
            // Forwards with null arguments, so btnQuote_Click must not read sender or e.
            btnQuote_Click(null, null);

        }

		private void btnTopMin_Click(object sender, EventArgs e)
        {
            if (addInContainer != null)
            {
                ((Form)addInContainer).WindowState = FormWindowState.Minimized;
            }
        }

		private void btnTopFull_Click(object sender, EventArgs e)
        {
            // addInContainer must be a Form; the cast throws for any other container.
            if (addInContainer != null)
            {
                Form f = (Form)addInContainer;
                // The icon shows the action the next click will take: after restoring it shows
                // "full", and after maximizing it shows "windows". A minimized window is left as
                // is.
                if (f.WindowState == FormWindowState.Maximized)
                {
                    btnTopFull.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.full;
                    f.WindowState = FormWindowState.Normal;
                }
                else if (f.WindowState == FormWindowState.Normal)
                {
                    btnTopFull.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.windows;
                    f.WindowState = FormWindowState.Maximized;
                }
            }
        }

		private void btnTopClose_Click(object sender, EventArgs e)
        {
            if (addInContainer != null)
            {
                ((Form)addInContainer).Close();
            }
        }

        private void hsPictureBoxBack_MouseHover(object sender, EventArgs e)
        {
            // A disabled back button keeps its image and does not react to hover.
            if (hsPictureBoxBack.Enabled == true)
            {
                hsPictureBoxBack.Image = Alnonex.Framework.AddIns.Properties.Resources.btn1_1;
            }
        }

        private void hsPictureBoxBack_MouseLeave(object sender, EventArgs e)
        {
            if (hsPictureBoxBack.Enabled == true)
            {
                hsPictureBoxBack.Image = Alnonex.Framework.AddIns.Properties.Resources.btn1;
            }
        }

        private void hsPictureBoxTime_MouseHover(object sender, EventArgs e)
        {
            // Tag must hold a boxed bool. A null or non-bool Tag throws on unboxing. True marks
            // the selected tab, which keeps its image and gets no hover swap.
            bool selected = (bool)(hsPictureBoxTime.Tag);
            if (selected == false)
            {
                hsPictureBoxTime.Image = Alnonex.Framework.AddIns.Properties.Resources.btn2_1;
            }
        }

        private void hsPictureBoxTime_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)(hsPictureBoxTime.Tag);
            if (selected == false)
            {
                hsPictureBoxTime.Image = Alnonex.Framework.AddIns.Properties.Resources.btn2;
            }
        }

        private void hsPictureBoxKLine_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)(hsPictureBoxKLine.Tag);
            if (selected == false)
            {
                hsPictureBoxKLine.Image = Alnonex.Framework.AddIns.Properties.Resources.btn3_1;
            }
        }

        private void hsPictureBoxKLine_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)(hsPictureBoxKLine.Tag);
            if (selected == false)
            {
                hsPictureBoxKLine.Image = Alnonex.Framework.AddIns.Properties.Resources.btn3;
            }
        }

        private void hsPictureBoxBJP_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)(hsPictureBoxBJP.Tag);
            if (selected == false)
            {
                hsPictureBoxBJP.Image = Alnonex.Framework.AddIns.Properties.Resources.btn4_1;
            }
        }

        private void hsPictureBoxBJP_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)(hsPictureBoxBJP.Tag);
            if (selected == false)
            {
                hsPictureBoxBJP.Image = Alnonex.Framework.AddIns.Properties.Resources.btn4;
            }
        }

        private void hsPictureBoxInfo_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)(hsPictureBoxInfo.Tag);
            if (selected == false)
            {
                hsPictureBoxInfo.Image = Alnonex.Framework.AddIns.Properties.Resources.btn6_1;
            }
        }

        private void hsPictureBoxInfo_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)(hsPictureBoxInfo.Tag);
            if (selected == false)
            {
                hsPictureBoxInfo.Image = Alnonex.Framework.AddIns.Properties.Resources.btn6;
            }
        }
        #endregion

        #region hsPanel11互保买事件
        private void cmbHuBaoBuyCode_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (cmbHuBaoBuyCode.Value.Length == 6)
            {
                if (isLegelStockNo(cmbHuBaoBuyCode.Value) == false)
                {
                    return;
                }
                btnHuBaoBuyDeal.Enabled = false;
                initSCOtherInfoBuy(getStockText(), "huBaoBuy");
                buyUnit = tradeBizUnity.getBuyUnit(getStockText());
                nudHuBaoBuyAmount.Increment = buyUnit;
                buyFloatnum = tradeBizUnity.getFloatnum(getStockText());
                nudHuBaoBuyPrice.Increment = buyFloatnum;
            }
        }

        private void cmbHuBaoBuyCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                nudHuBaoBuyPrice.Focus();
                // Focus moves to the price field, and its Enter handler is also called directly to
                // select the text. The handler reads neither argument.
                nudHuBaoBuyPrice_Enter(null, null);
            }
        }

        private void nudHuBaoBuyPrice_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A zero price means no price yet, so the account query is skipped.
                if (nudHuBaoBuyPrice.Value == 0)
                {
                    return;
                }
                if ((nudHuBaoBuyPrice.Value != 0) && (getStockText() != ""))
                {
                    btnHuBaoBuyDeal.Enabled = false;
                    buyAccountQuery("MB0", nudHuBaoBuyPrice.Value);
                }
            }
            catch (Exception)
            {
                if (T2.Connected == false)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
            }
        }

        private void nudHuBaoBuyPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                nudHuBaoBuyAmount.Focus();
                nudHuBaoBuyAmount_Enter(null, null);
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Up and Down step by the price unit. Down works only while the price is above 0.
                nudHuBaoBuyPrice.Value = nudHuBaoBuyPrice.Value + buyFloatnum;
            }
            else if (e.KeyCode == Keys.Down)
            {
                // Stops the down arrow once the value reaches 0. One step from a positive value
                // can still go below 0 when the value is smaller than the step.
                if (nudHuBaoBuyPrice.Value > 0)
                {
                    nudHuBaoBuyPrice.Value = nudHuBaoBuyPrice.Value - buyFloatnum;
                }
            }
        }

        private void nudHuBaoBuyPrice_Enter(object sender, EventArgs e)
        {
            nudHuBaoBuyPrice.Focus();
            // Selecting from the start lets the next keystrokes replace the old value instead of
            // adding to it.
            nudHuBaoBuyPrice.Select(0, 10);
        }

        private void hsButton17_Click(object sender, EventArgs e)
        {
            nudHuBaoBuyAmount.Clear();
            if (tbHuBaoBuyMax.Text != "")
            {
                decimal typeTMP = Convert.ToDecimal(tbHuBaoBuyMax.Text);
                // Rounds the maximum down to a whole number of units, e.g. max 1250 with buyUnit
                // 100 gives 1200. The % throws DivideByZeroException when buyUnit is 0, and
                // Convert.ToDecimal throws FormatException on non-numeric text.
                nudHuBaoBuyAmount.Value = typeTMP - typeTMP % buyUnit;
            }
        }

        private void nudHuBaoBuyAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbHuBaoBuyAccount.Focus();
                tbHuBaoBuyAccount_Enter(null, null);
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Up and Down step by one trading unit. Down works only while the amount is above
                // 0.
                nudHuBaoBuyAmount.Value = nudHuBaoBuyAmount.Value + buyUnit;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudHuBaoBuyAmount.Value > 0)
                {
                    nudHuBaoBuyAmount.Value = nudHuBaoBuyAmount.Value - buyUnit;
                }
            }
        }

        private void nudHuBaoBuyAmount_Leave(object sender, EventArgs e)
        {
            // A unit of 0 means there is nothing to check against, and returning here also keeps
            // the % below from dividing by zero.
            if (buyUnit == 0)
            {
                return;
            }
            else if (nudHuBaoBuyAmount.Value % buyUnit != 0)
            {
                showTip("买入数量必须是" + buyUnit + "的整数倍，请重新输入！");
                return;
            }
        }

        private void nudHuBaoBuyAmount_Enter(object sender, EventArgs e)
        {
            nudHuBaoBuyAmount.Focus();
            nudHuBaoBuyAmount.Select(0, 10);
        }

        private void tbHuBaoBuyAgreeNo_Leave(object sender, EventArgs e)
        {
            if (tbHuBaoBuyAgreeNo.Text != "")
            {
                decimal agreeNo;
                // Empty text is accepted. Text that does not parse, or a number of 1000000 or
                // more, gets a warning only, and the text is left in place.
                if (!decimal.TryParse(tbHuBaoBuyAgreeNo.Text, out agreeNo) || agreeNo >= 1000000)
                {
                    showTip("协议编号应小于100万，请重新输入！");
                    return;
                }
            }
        }

        /// <summary>
        /// Disabled first so a second click or Enter cannot send a second order while this one is
        /// checked and confirmed. Every exit path below turns it back on.
        /// </summary>
        private void btnHuBaoBuyDeal_Click(object sender, EventArgs e)
        {
            btnHuBaoBuyDeal.Enabled = false;
            if (getStockText() == "")
            {
                showTip("请输入要买入的" + GlobalData.productName + "代码！");
                btnHuBaoBuyDeal.Enabled = true;
            }
            else if (nudHuBaoBuyPrice.Value == 0)
            {
                showTip("买入价格不能为0，请重新输入！");
                btnHuBaoBuyDeal.Enabled = true;
            }
            else if (nudHuBaoBuyAmount.Value == 0)
            {
                showTip("买入数量不能为0，请重新输入！");
                btnHuBaoBuyDeal.Enabled = true;
            }
            else
            {
                // With the maximum box empty, there is no upper limit: decimal.MaxValue lets any
                // amount past the check.
                decimal maxTMP = decimal.MaxValue;
                if (tbHuBaoBuyMax.Text != "")
                {
                    maxTMP = Convert.ToDecimal(tbHuBaoBuyMax.Text);
                }
                if (nudHuBaoBuyAmount.Value > maxTMP)
                {
                    showTip("买入数量不能大于最大可买，请重新输入！");
                    btnHuBaoBuyDeal.Enabled = true;
                }
                else
                {
                    try
                    {
                        string msg = "买卖方向：买入\n";
                        msg += GlobalData.productName + "代码：" + getStockText() + "\n";
                        msg += GlobalData.productName + "名称：" + lbHuBaoBuyName.Text + "\n";
                        msg += "委托价格：" + nudHuBaoBuyPrice.Value + "(元)\n";
                        msg += "委托数量：" + nudHuBaoBuyAmount.Value + "\n";
                        msg += "\n\n确定要发出委托吗？";
                        DialogResult result = MessageUtility.ShowTipsYesNo(msg);
                        if (result == DialogResult.Yes)
                        {
                            // An empty result means the market type could not be found, so nothing
                            // is sent and the button is enabled again.
                            string sharetype = getOtcexchType(getStockText());
                            if (sharetype == "")
                            {
                                sstUserInfo("该" + GlobalData.productName + "权益市场查询失败！");
                                btnHuBaoBuyDeal.Enabled = true;
                                return;
                            }
                            buyHuBaoQuery(sharetype);
                        }
                        btnHuBaoBuyDeal.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        if (T2.Connected == false)
                        {
                            sstUserInfo("交易通讯断开，请重新连接！");
                        }
                        else
                        {
                            showTip("委托失败：" + ex.Message);
                        }
                        btnHuBaoBuyDeal.Enabled = true;
                    }
                }
            }
        }
        #endregion

        #region hsPanel12互保卖事件

        private void cmbHuBaoSellCode_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (cmbHuBaoSellCode.Value.Length == 6)
            {
                if (isLegelStockNo(cmbHuBaoSellCode.Value) == false)
                {
                    return;
                }
                btnHuBaoSellDeal.Enabled = false;
                initSCOtherInfoBuy(getStockText(), "huBaoSell");
                // Unlike the buy panel, the sell panel also loads the holding amount for the code.
                getCCAmount(getStockText());
                // The sell unit comes from getBuyUnit, the same source the buy panel uses.
                sellUnit = tradeBizUnity.getBuyUnit(getStockText());
                nudHuBaoSellAmount.Increment = sellUnit;
                sellFloatnum = tradeBizUnity.getFloatnum(getStockText());
                nudHuBaoSellPrice.Increment = sellFloatnum;
            }
        }

        private void cmbHuBaoSellCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                nudHuBaoSellPrice.Focus();
                nudHuBaoSellPrice_Enter(null, null);
            }
        }

        private void nudHuBaoSellPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                nudHuBaoSellAmount.Focus();
                nudHuBaoSellAmount_Enter(null, null);
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudHuBaoSellPrice.Value = nudHuBaoSellPrice.Value + sellFloatnum;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudHuBaoSellPrice.Value > 0)
                {
                    nudHuBaoSellPrice.Value = nudHuBaoSellPrice.Value - sellFloatnum;
                }
            }
        }

        private void nudHuBaoSellPrice_Enter(object sender, EventArgs e)
        {
            nudHuBaoSellPrice.Focus();
            nudHuBaoSellPrice.Select(0, 10);
        }

        private void hsButton18_Click(object sender, EventArgs e)
        {
            nudHuBaoSellAmount.Clear();
            if (tbHuBaoSellMax.Text != "")
            {
                decimal typeTMP = Convert.ToDecimal(tbHuBaoSellMax.Text);
                // Rounds the maximum down to a whole number of sell units, e.g. 730 with sellUnit
                // 100 gives 700. A sellUnit of 0 makes the % throw.
                nudHuBaoSellAmount.Value = typeTMP - typeTMP % sellUnit;
            }
        }

        private void tbHuBaoSellAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbHuBaoSellSeatNo.Focus();
                tbHuBaoSellSeatNo_Enter(null, null);
            }
        }

        private void nudHuBaoSellAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbHuBaoSellAccount.Focus();
                tbHuBaoSellAccount_Enter(null, null);
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudHuBaoSellAmount.Value = nudHuBaoSellAmount.Value + sellUnit;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudHuBaoSellAmount.Value > 0)
                {
                    nudHuBaoSellAmount.Value = nudHuBaoSellAmount.Value - sellUnit;
                }
            }
        }

        private void nudHuBaoSellAmount_Leave(object sender, EventArgs e)
        {
            if (sellUnit == 0)
            {
                return;
            }
            else if (nudHuBaoSellAmount.Value % sellUnit != 0)
            {
                showTip("卖出数量必须是" + sellUnit + "的整数倍，请重新输入！");
                return;
            }
        }

        private void nudHuBaoSellAmount_Enter(object sender, EventArgs e)
        {
            nudHuBaoSellAmount.Focus();
            nudHuBaoSellAmount.Select(0, 10);
        }

        private void tbHuBaoSellAccount_Enter(object sender, EventArgs e)
        {
            tbHuBaoSellAccount.Focus();
            tbHuBaoSellAccount.Select(0, 10);
        }

        private void tbHuBaoSellSeatNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbHuBaoSellAgreeNo.Focus();
                tbHuBaoSellAgreeNo_Enter(null, null);
            }
        }

        private void tbHuBaoSellSeatNo_Enter(object sender, EventArgs e)
        {
            tbHuBaoSellSeatNo.Focus();
            tbHuBaoSellSeatNo.Select(0, 10);
        }

        private void tbHuBaoSellAgreeNo_Enter(object sender, EventArgs e)
        {
            tbHuBaoSellAgreeNo.Focus();
            tbHuBaoSellAgreeNo.Select(0, 10);
        }

        private void tbHuBaoSellAgreeNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the last field of the chain submits. The order is code, price, amount,
                // account, seat, agreement number, then deal.
                btnHuBaoSellDeal_Click(null, null);
            }
        }

        private void tbHuBaoSellAgreeNo_Leave(object sender, EventArgs e)
        {
            if (tbHuBaoSellAgreeNo.Text != "")
            {
                decimal agreeNo;
                if (!decimal.TryParse(tbHuBaoSellAgreeNo.Text, out agreeNo) || agreeNo >= 1000000)
                {
                    showTip("协议编号应小于100万，请重新输入！");
                    return;
                }
            }
        }

        /// <summary>
        /// Same flow as btnHuBaoBuyDeal_Click: the button is disabled first, and every exit path
        /// below turns it back on.
        /// </summary>
        private void btnHuBaoSellDeal_Click(object sender, EventArgs e)
        {
            btnHuBaoSellDeal.Enabled = false;
            if (getStockText() == "")
            {
                showTip("请输入要卖出的" + GlobalData.productName + "代码！");
                btnHuBaoSellDeal.Enabled = true;
            }
            else if (nudHuBaoSellPrice.Value == 0)
            {
                showTip("卖出价格不能为0，请重新输入！");
                btnHuBaoSellDeal.Enabled = true;
            }
            else if (nudHuBaoSellAmount.Value == 0)
            {
                showTip("卖出数量不能为0，请重新输入！");
                btnHuBaoSellDeal.Enabled = true;
            }
            else
            {
                decimal maxTMP = decimal.MaxValue;
                if (tbHuBaoSellMax.Text != "")
                {
                    maxTMP = Convert.ToDecimal(tbHuBaoSellMax.Text);
                }
                if (nudHuBaoSellAmount.Value > maxTMP)
                {
                    showTip("卖出数量不能大于最大可卖，请重新输入！");
                    btnHuBaoSellDeal.Enabled = true;
                }
                else
                {
                    try
                    {
                        string msg = "买卖方向：卖出\n";
                        msg += GlobalData.productName + "代码：" + getStockText() + "\n";
                        msg += GlobalData.productName + "名称：" + lbHuBaoSellName.Text + "\n";
                        msg += "委托价格：" + nudHuBaoSellPrice.Value + "(元)\n";
                        msg += "委托数量：" + nudHuBaoSellAmount.Value + "\n";
                        msg += "\n\n确定要发出委托吗？";
                        DialogResult result = MessageUtility.ShowTipsYesNo(msg);
                        if (result == DialogResult.Yes)
                        {
                            string sharetype = getOtcexchType(getStockText());
                            if (sharetype == "")
                            {
                                sstUserInfo("该" + GlobalData.productName + "权益市场查询失败！");
                                btnHuBaoSellDeal.Enabled = true;
                                return;
                            }
                            sellHuBaoQuery(sharetype);
                        }
                        btnHuBaoSellDeal.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        if (T2.Connected == false)
                        {
                            sstUserInfo("交易通讯断开，请重新连接！");
                        }
                        else
                        {
                            showTip("委托失败：" + ex.Message);
                        }
                        btnHuBaoSellDeal.Enabled = true;
                    }
                }
            }
        }
        #endregion

        #region hsPanel13事件

        private void tbHuBaoBuyAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbHuBaoBuySeatNo.Focus();
                tbHuBaoBuySeatNo_Enter(null, null);
            }
        }

        private void tbHuBaoBuyAccount_Enter(object sender, EventArgs e)
        {
            tbHuBaoBuyAccount.Focus();
            tbHuBaoBuyAccount.Select(0, 10);
        }

        private void tbHuBaoBuySeatNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbHuBaoBuyAgreeNo.Focus();
                tbHuBaoBuyAgreeNo_Enter(null, null);
            }
        }

        private void tbHuBaoBuySeatNo_Enter(object sender, EventArgs e)
        {
            tbHuBaoBuySeatNo.Focus();
            tbHuBaoBuySeatNo.Select(0, 10);
        }

        private void tbHuBaoBuyAgreeNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the agreement number submits the buy order, ending the same field chain
                // as the sell panel.
                btnHuBaoBuyDeal_Click(null, null);
            }
        }

        private void tbHuBaoBuyAgreeNo_Enter(object sender, EventArgs e)
        {
            tbHuBaoBuyAgreeNo.Focus();
            tbHuBaoBuyAgreeNo.Select(0, 10);
        }

        /// <summary>
        /// Shows the buy panel and resets it. Grid columns come only from the saved layout, so
        /// auto-generation is turned off before loading. Holdings are queried last, after the panel
        /// is set up.
        /// </summary>
        private void btnTopHuBaoBuy_Click(object sender, EventArgs e)
        {
            setxPanderPanel(navBarGroup7);
            setBackCor(btnLeftHuBaoBuy);
            setPanelVisible(hsPanelHuBaoBuy);
            setButtunImage(btnTopHuBaoBuy);
            setButtonTag(btnTopHuBaoBuy);
            setTextCor(btnTopHuBaoBuy);
            addBuyAndSellFivePanel(hsPanel29First);
            clearHuBaoBuyPanel();
            dgvHoldAmount6.AutoGenerateColumns = false;
            // Both panels load the same layout key, "619008", so the two holdings grids share one
            // column layout.
            ColumnLayoutUtility.LoadColumnLayout("619008", dgvHoldAmount6, null);
            dgvHoldAmount6.EnableShowRowNumber = true;
            cmbHuBaoBuyCode.Focus();
            HoldQuery();
        }

        private void btnTopHuBaoSell_Click(object sender, EventArgs e)
        {
            setxPanderPanel(navBarGroup7);
            setBackCor(btnLeftHuBaoSell);
            setPanelVisible(hsPanelHuBaoSell);
            setButtunImage(btnTopHuBaoSell);
            setButtonTag(btnTopHuBaoSell);
            setTextCor(btnTopHuBaoSell);
            addBuyAndSellFivePanel(hsPanel30First);
            clearHuBaoSellPanel();
            dgvHoldAmount7.AutoGenerateColumns = false;
            ColumnLayoutUtility.LoadColumnLayout("619008", dgvHoldAmount7, null);
            dgvHoldAmount7.EnableShowRowNumber = true;
            cmbHuBaoSellCode.Focus();
            HoldQuery();
        }

        /// <summary>
        /// The left-side button runs the same steps as the top button.
        /// </summary>
        private void btnLeftHuBaoBuy_Click(object sender, EventArgs e)
        {
            btnTopHuBaoBuy_Click(null, null);
        }

        private void btnLeftHuBaoSell_Click(object sender, EventArgs e)
        {
            btnTopHuBaoSell_Click(null, null);
        }
        #endregion

        #region hsPanel19事件
        private void toolStripLabelConnect_Click(object sender, EventArgs e)
        {
            // The as-cast gives null when T2 is not a T2DataHandler, and SystemStatus then
            // receives null.
            T2DataHandler temp = T2 as T2DataHandler;
            SystemStatus sysStatus = new SystemStatus(temp);
            // Modal, so input to this view waits until the status dialog closes.
            sysStatus.ShowDialog();
        }

        private void hsButton12_MouseHover(object sender, EventArgs e)
        {
            hsButton12.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.setting_1;
        }

        private void hsButton12_MouseLeave(object sender, EventArgs e)
        {
            hsButton12.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.setting;
        }

        private void hsButton13_MouseHover(object sender, EventArgs e)
        {
            hsButton13.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.help_1;
        }

        private void hsButton13_MouseLeave(object sender, EventArgs e)
        {
            hsButton13.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.help;
        }

        private void btnTopMin_MouseHover(object sender, EventArgs e)
        {
            btnTopMin.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.min_1;
        }

        private void btnTopMin_MouseLeave(object sender, EventArgs e)
        {
            btnTopMin.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.min;
        }

        private void btnTopFull_MouseHover(object sender, EventArgs e)
        {
            if (addInContainer != null)
            {
                Form f = (Form)addInContainer;
                if (f.WindowState == FormWindowState.Maximized)
                {
                    btnTopFull.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.windows_1;
                }
                else if (f.WindowState == FormWindowState.Normal)
                {
                    btnTopFull.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.full_1;
                }
            }
        }

        private void btnTopFull_MouseLeave(object sender, EventArgs e)
        {
            if (addInContainer != null)
            {
                Form f = (Form)addInContainer;
                if (f.WindowState == FormWindowState.Maximized)
                {
                    btnTopFull.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.windows;
                }
                else if (f.WindowState == FormWindowState.Normal)
                {
                    btnTopFull.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.full;
                }
            }
        }

        private void btnTopClose_MouseHover(object sender, EventArgs e)
        {
            btnTopClose.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.close_1;
        }

        private void btnTopClose_MouseLeave(object sender, EventArgs e)
        {
            btnTopClose.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.close;
        }

        private void btnMin_MouseHover(object sender, EventArgs e)
        {          
            btnMin.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.shouqi_1;
            
        }
        #endregion

    }
}
