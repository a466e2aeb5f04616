/*
 * Event handlers for the aView form's trading area, quote-book labels and window buttons. A click
 * on a price or volume label copies that figure into the buy or sell entry field of whichever
 * order panel is visible, and volumes are capped and rounded to the trading unit. Window buttons
 * switch hsSplitContainer2 between Panel1 only, Panel2 only and both panels, and closing or
 * deleting an account clears the shared login state in GlobalData and tradeBizUnity. Grid handlers
 * format display text, and each MouseDown handler turns a left double-click on a row into a call
 * to that grid's DoubleClick handler; hover handlers swap button images.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.EvviTor;
using AddIns_Global_View;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        #region 交易区域

        /// <summary>
        /// Every sell-side volume label forwards here to lbbuy1A_Click, which reads the text of the
        /// clicked label itself, so one handler serves every volume label on either side of the
        /// book.
        /// </summary>
        private void lbsell3A_Click(object sender, EventArgs e)
        {
            lbbuy1A_Click(sender, e);
        }

        private void lbsell2A_Click(object sender, EventArgs e)
        {
            lbbuy1A_Click(sender, e);
        }

        private void lbsell1A_Click(object sender, EventArgs e)
        {
            lbbuy1A_Click(sender, e);
        }

        /// <summary>
        /// Shared by every price label, including the current-price and limit labels. It reads the
        /// label text and writes it into the price field of each visible order panel.
        /// </summary>
        private void lbbuy1P_Click(object sender, EventArgs e)
        {
            string priceStr = "";
            // A sender that is not an hsLabel leaves priceStr empty, so the method returns below
            // and the later (sender as hsLabel) calls never run on null.
            if (sender is hsLabel)
            {
                priceStr = (sender as hsLabel).Text;
            }
            if (priceStr.Equals("--") || priceStr == "")
            {
                return;
            }
            // Any text other than "--" or empty must parse as a decimal in the current culture, or
            // Convert.ToDecimal throws.
            decimal price = Convert.ToDecimal(priceStr);
            // These are separate if blocks rather than else-if, so when several panels are visible
            // each matching field is filled, and the Focus call that runs last decides which field
            // keeps focus.
            if (this.hsPanelBuy.Visible || this.hsPanelMaiDanBuy.Visible ||this.hsPanelShenGou.Visible)
            {
                nupBuyPrice.Value = price;
                (sender as hsLabel).Focus();
                nupBuyPrice.Focus();
            }
            if (this.hsPanelSell.Visible || this.hsPanelMaiDanSell.Visible)
            {
                nudSellPrice.Value = price;
                (sender as hsLabel).Focus();
                nudSellPrice.Focus();
            }
            // In the combined buy-and-sell panel, buyOrSellFocus picks the side: only the exact
            // string "sell" goes to the sell price, and any other value goes to the buy price.
            if (this.hsPanelBuyAndSell.Visible)
            {
                if (buyOrSellFocus.Equals("sell"))
                {
                    nudSellPrice.Value = price;
                    (sender as hsLabel).Focus();
                    nudSellPrice.Focus();
                }
                else
                {
                    nupBuyPrice.Value = price;
                    (sender as hsLabel).Focus();
                    nupBuyPrice.Focus();
                }
            }
        }

        /// <summary>
        /// The second to fifth buy price labels share the level-one handler, so a change to price
        /// handling there applies to all of them.
        /// </summary>
        private void lbbuy2P_Click(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e);
        }

        private void lbbuy3P_Click(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e);
        }

        private void lbbuy4P_Click(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e);
        }

        private void lbbuy5P_Click(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e);
        }

        /// <summary>
        /// Shared by every volume label. It skips "--" and empty text, caps the clicked volume at
        /// the maximum shown for the active side, then rounds it down to that side's unit before
        /// writing it.
        /// </summary>
        private void lbbuy1A_Click(object sender, EventArgs e)
        {
            string amountStr = "";
            // A non-hsLabel sender leaves amountStr empty and returns, which keeps the later
            // (sender as hsLabel).Focus() calls from running on null.
            if (sender is hsLabel)
            {
                amountStr = (sender as hsLabel).Text;
            }
            if (amountStr.Equals("--"))
            {
                return;
            }
            else if (amountStr == "")
            {
                return;
            }

            decimal amountTag = Convert.ToDecimal(amountStr);
            decimal maxBuyAmount;
            // Buy side: the clicked volume is capped at the buy maximum, then rounded down to a
            // whole multiple of buyUnit, which holds the buy unit (see
            // cmbShenGouText_ValueChanged). With a unit of 100, a volume of 1234 becomes 1200;
            // with a maximum of 950 it is capped to 950 and then rounded to 900. A unit of zero
            // makes the % throw DivideByZeroException.
            if (this.hsPanelBuy.Visible || this.hsPanelMaiDanBuy.Visible || this.hsPanelShenGou.Visible)
            {
                // An empty maximum returns from the whole handler, not just this block, so a sell
                // panel that is visible at the same time is not filled either.
                if (tbMaxbuy.Text == "")
                {
                    return;
                }
                setRadioButton(null);
                maxBuyAmount = Convert.ToDecimal(this.tbMaxbuy.Text);

                // A volume equal to the maximum gives the same result whether or not this branch
                // runs, so >= and > behave alike here.
                if (amountTag >= maxBuyAmount)
                {
                    amountTag = maxBuyAmount;
                }

                this.nupBuyAmount.Value = amountTag - amountTag % this.buyUnit;
                (sender as hsLabel).Focus();
                nupBuyAmount.Focus();
            }
            if (this.hsPanelSell.Visible || this.hsPanelMaiDanSell.Visible)
            {
                if (tbMaxAmountS.Text == "")
                {
                    return;
                }
                setSellRadioButton(null);
                maxBuyAmount = Convert.ToDecimal(this.tbMaxAmountS.Text);

                if (amountTag >= maxBuyAmount)
                {
                    amountTag = maxBuyAmount;
                }

                // Sell side uses the same rule with sellUnit as the unit: with a unit of 100 and
                // a maximum of 530, a click on 800 is capped to 530 and gives 500.
                this.sellAmount.Value = amountTag - amountTag % this.sellUnit;
                (sender as hsLabel).Focus();
                sellAmount.Focus();
            }
            // The combined panel applies the same cap-and-round rule as above, with buyOrSellFocus
            // choosing the side in the same way as the price handler.
            if (this.hsPanelBuyAndSell.Visible)
            {
                if (buyOrSellFocus.Equals("sell"))
                {
                    if (tbMaxAmountS.Text == "")
                    {
                        return;
                    }
                    setSellRadioButton(null);
                    maxBuyAmount = Convert.ToDecimal(this.tbMaxAmountS.Text);

                    if (amountTag >= maxBuyAmount)
                    {
                        amountTag = maxBuyAmount;
                    }
                    this.sellAmount.Value = amountTag - amountTag % sellUnit;
                    (sender as hsLabel).Focus();
                    sellAmount.Focus();
                }
                else
                {
                    if (tbMaxbuy.Text == "")
                    {
                        return;
                    }
                    setRadioButton(null);
                    maxBuyAmount = Convert.ToDecimal(this.tbMaxbuy.Text);

                    if (amountTag >= maxBuyAmount)
                    {
                        amountTag = maxBuyAmount;
                    }

                    this.nupBuyAmount.Value = amountTag - amountTag % this.buyUnit;
                    (sender as hsLabel).Focus();
                    nupBuyAmount.Focus();
                }
            }
        }

        /// <summary>
        /// The remaining buy volume labels forward to the shared volume handler.
        /// </summary>
        private void lbbuy2A_Click(object sender, EventArgs e)
        {
            lbbuy1A_Click(sender, e);
        }

        private void lbbuy3A_Click(object sender, EventArgs e)
        {
            lbbuy1A_Click(sender, e);
        }

        private void lbbuy4A_Click(object sender, EventArgs e)
        {
            lbbuy1A_Click(sender, e);
        }

        private void lbbuy5A_Click(object sender, EventArgs e)
        {
            lbbuy1A_Click(sender, e);
        }

        /// <summary>
        /// The current-price label is treated like a book price label.
        /// </summary>
        private void lbNowPrice_Click(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e);
        }

        /// <summary>
        /// Has an empty body, so a click routed to this handler changes nothing; lbLimitUp_Click_1
        /// below forwards the limit price instead.
        /// </summary>
        private void lbLimitUp_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Has an empty body; lbLimitDown_Click_1 below forwards the limit price instead.
        /// </summary>
        private void lbLimitDown_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Underlines any hsLabel under the pointer, and MouseLeave below restores the regular
        /// style. A new 9-point 宋体 Font is created on each event, and senders that are not hsLabel
        /// are ignored.
        /// </summary>
        private void lbsell5P_MouseHover(object sender, EventArgs e)
        {
            hsLabel label = null;
            if (sender is hsLabel)
            {
                label = sender as hsLabel;
            }
            if (label == null)
            {
                return;
            }
            label.Font = new Font("宋体", 9.0F, (System.Drawing.FontStyle.Underline));
        }

        private void lbsell5P_MouseLeave(object sender, EventArgs e)
        {
            hsLabel label = null;
            if (sender is hsLabel)
            {
                label = sender as hsLabel;
            }
            if (label == null)
            {
                return;
            }
            label.Font = new Font("宋体", 9F, (System.Drawing.FontStyle.Regular));
        }

        /// <summary>
        /// Sends the limit-up label's price through the shared price handler.
        /// </summary>
        private void lbLimitUp_Click_1(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e);
        }

        /// <summary>
        /// Sends the limit-down label's price through the shared price handler.
        /// </summary>
        private void lbLimitDown_Click_1(object sender, EventArgs e)
        {
            lbbuy1P_Click(sender, e);
        }

        /// <summary>
        /// Shows Panel1 alone by collapsing Panel2, then asks quotePanel1 to refresh its data. The
        /// close, minimise and lock-minimise buttons all reuse this layout.
        /// </summary>
        private void btnQuote_Click_1(object sender, EventArgs e)
        {
            this.hsSplitContainer2.Panel1Collapsed = false;
            this.hsSplitContainer2.Panel2Collapsed = true;
            quotePanel1.outRefeshData();
            
        }

        /// <summary>
        /// With no logged-in account (GlobalData.account equal to ""), the login handler runs
        /// instead of expanding the panels. Otherwise both panels are shown.
        /// </summary>
        private void btnTrade_Click_1(object sender, EventArgs e)
        {
            if (GlobalData.account == "")
            {
                btnManyLoginAccount_Click(null, null);
            }
            else
            {
                this.hsSplitContainer2.Panel1Collapsed = false;
                this.hsSplitContainer2.Panel2Collapsed = false;
            }
        }

        /// <summary>
        /// Acts only once the entered code is exactly six characters long, so partial input leaves
        /// the order fields untouched.
        /// </summary>
        private void cmbShenGouText_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (this.cmbShenGouText.Value.Length == 6)
            {
                // Disables btnbuyOp and loads the code's information in "shenGou" mode. It then
                // sets buyUnit and buyFloatnum, which become the spin increments, and buyUnit is
                // also the divisor used by lbbuy1A_Click when it rounds a clicked volume.
                this.btnbuyOp.Enabled = false;
                this.initSCOtherInfoBuy(getStockText(), "shenGou");

                this.reInitCodeInfo();
                this.buyUnit = tradeBizUnity.getBuyUnit(getStockText());
                this.nupBuyAmount.Increment = this.buyUnit;//买入数量调整

                this.buyFloatnum = tradeBizUnity.getFloatnum(getStockText());
                this.nupBuyPrice.Increment = this.buyFloatnum;//买入价格精度调整

                // When the row has an issue price, the price is fixed to it and the price spinner
                // is disabled. An empty issue price leaves the spinner enabled with its previous
                // value.
                string issue_price = cmbShenGouText.GetValueToString("issue_price");//申购价格
                if (!issue_price.Equals(""))
                {
                    this.nupBuyPrice.Value = Convert.ToDecimal(issue_price);
                    this.nupBuyPrice.Enabled = false;
                }
                // eventTrade is set to false by cmbShenGouText_KeyDown on any key except Page Up
                // and Page Down, so typing a code moves focus to the amount field once six
                // characters are in.
                if (!eventTrade)
                {
                    nupBuyAmount.Focus();
                }
            }
        }

        /// <summary>
        /// Formats cells of the subscription order grid by column: time, status and property codes
        /// are turned into display text, and the two price columns are shown with two decimals.
        /// </summary>
        private void dgvShenGouFundView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "entrust_time")
            {
                e.DisplayText = tradeBizUnity.dealDealTime(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "entrust_status")
            {
                e.DisplayText = TradeDataDic.getEntrustStatus(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "otc_prop")
            {
                e.DisplayText = TradeDataDic.getOtcProp(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "entrust_price")
            {
                // An empty price returns early, so the grid's default display text stays.
                if (Convert.ToString(e.Value) == "")
                    return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText =Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                // Removes every ¥ sign and formats with two decimals: a value of "¥12.5" becomes
                // "12.50", and 3.456 becomes "3.46". Text that is still not a number makes
                // Convert.ToDecimal throw.
                e.DisplayText = string.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "business_price")
            {
                if (Convert.ToString(e.Value) == "")
                    return;
                if (Convert.ToString(e.Value).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = string.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
        }

        /// <summary>
        /// Formats the subscription list grid: the begin and end dates go through
        /// tradeBizUnity.dealDate, the issue price gets two decimals, and the type code is mapped
        /// through TradeDataDic.
        /// </summary>
        private void dgvShenGouView_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "begin_date")
            {
                e.DisplayText = tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "end_date")
            {
                e.DisplayText = tradeBizUnity.dealDate(Convert.ToString(e.Value));
            }
            if (e.Column.FieldName == "issue_price")
            {
                // This column tests e.DisplayText rather than e.Value for empty text before
                // formatting the value.
                if (Convert.ToString(e.DisplayText) == "")
                    return;
                if (Convert.ToString(e.DisplayText).Contains("¥"))
                {
                    e.DisplayText = Convert.ToString(e.Value).Substring(1, Convert.ToString(e.Value).Length - 1);
                }
                e.DisplayText = string.Format("{0:0.00}", Convert.ToDecimal(Convert.ToString(e.Value).Replace("¥", "")));
            }
            if (e.Column.FieldName == "otc_type")
            {
                e.DisplayText = TradeDataDic.getOtcType(Convert.ToString(e.Value));
            }
        }

        /// <summary>
        /// Fills the subscription panel from the focused row. It clears the panel, reads
        /// applicable_amount into amountShGo only when the grid has a column by that name, loads
        /// the code's information, sets the issue price and moves focus to the amount.
        /// </summary>
        private void dgvShenGouView_DoubleClick(object sender, System.EventArgs e)
        {
            // An empty grid returns at once, and a null result from GetFocusedDataRow returns
            // below, so the row reads that follow always have a data row.
            if (dgvShenGouView.RowCount <= 0)
                return;
            DataRow dr = dgvShenGouView.GetFocusedDataRow();
            if (dr == null)
            {
                return;
            }

            clearShenGouPanel();
            if (dgvShenGouView.Columns.ColumnByName("applicable_amount") != null)
            {
                amountShGo = Convert.ToDecimal(dr["applicable_amount"]);
            }
            this.initSCOtherInfoBuy(Convert.ToString(dr["otc_code"]), "shenGou");
            this.nupBuyPrice.Value = Convert.ToDecimal(dr["issue_price"]);
            this.nupBuyAmount.Focus();
        }

        /// <summary>
        /// Runs only when tradeSystemPara.isDoubleClickHold is on. A held code that
        /// GlobalData.isExitStockFunc does not recognise shows a tip and stops; otherwise the chart
        /// follows the code and the sell panel is filled.
        /// </summary>
        private void dgvHoldAmountView9_DoubleClick(object sender, System.EventArgs e)
        {
            if (!tradeSystemPara.isDoubleClickHold)
            {
                return;
            }
            if (dgvHoldAmountView9.RowCount <= 0)
                return;
            DataRow dr = dgvHoldAmountView9.GetFocusedDataRow();
            if (dr == null)
            {
                return;
            }
            string otc_code = System.Convert.ToString(dr["otc_code"]);
            if (!GlobalData.isExitStockFunc(otc_code))
            {
                showTip("该代码不存在，不能交易！");
                return;
            }

            // Set first because the select calls below receive only null arguments.
            // TimeKLineQuoteVisible 0, 1 and 2 pick the quote table, time chart or K-line chart,
            // and any other value leaves the chart alone.
            GlobalData.keyBoardSeleStockID = otc_code;
            if (GlobalData.TimeKLineQuoteVisible == 0)
            {
                keyBoradSelect_codeBJP(null, null);
            }
            else if (GlobalData.TimeKLineQuoteVisible == 1)
            {
                ucQuoteEx1.keyBoradSelect_codeTime(null, null);
            }
            else if (GlobalData.TimeKLineQuoteVisible == 2)
            {
                ucQuoteEx1.keyBoradSelect_codeKLine(null, null);
            }
            // The sell panel is cleared, loaded in "generalSell" mode and given the row's
            // last_price, so a double-click on a holding starts a sell at the latest price.
            this.clearSellPanel();
            this.initSCOtherInfoBuy(Convert.ToString(dr["otc_code"]), "generalSell");//填充证券信息
            this.nudSellPrice.Value = Convert.ToDecimal(dr["last_price"]);
            this.nudSellPrice.Focus();
        }

        /// <summary>
        /// Page Up and Page Down leave eventTrade unchanged, and every other key clears it. Enter
        /// also moves focus to the buy price.
        /// </summary>
        private void cmbShenGouText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior)
            {
                eventTrade = false;
            }
            if (e.KeyCode == Keys.Return)
            {
                nupBuyPrice.Focus();
            }
          
        }

        /// <summary>
        /// On entry, selects from position 0 for 10 characters, which spans a six-character code,
        /// so typed input replaces the current code.
        /// </summary>
        private void cmbShenGouText_Enter(object sender, EventArgs e)
        {
            cmbShenGouText.Select(0, 10);
        }

        /// <summary>
        /// The close, enlarge and shrink buttons each show their "2" image while hovered and return
        /// to their "1" image on leave.
        /// </summary>
        private void btnTradeClose_MouseHover(object sender, EventArgs e)
        {
            btnTradeClose.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.guanbi2;
        }

        private void btnTradeClose_MouseLeave(object sender, EventArgs e)
        {
            btnTradeClose.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.guanbi1;
        }

        private void btnTradeMax_MouseHover(object sender, EventArgs e)
        {
            btnTradeMax.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.fangda2;
        }

        private void btnTradeMax_MouseLeave(object sender, EventArgs e)
        {
            btnTradeMax.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.fangda1;
        }

        private void btnTradeMin_MouseHover(object sender, EventArgs e)
        {
            btnTradeMin.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.suoxiao2;
        }

        private void btnTradeMin_MouseLeave(object sender, EventArgs e)
        {
            btnTradeMin.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.suoxiao1;
        }

        /// <summary>
        /// Logs out of trading. It returns to the Panel1-only layout, empties GlobalData.account,
        /// sets isCloseAccount, clears the account combo and, if it has entries, the
        /// tradeBizUnity.loginAccount list.
        /// </summary>
        private void btnTradeClose_Click(object sender, EventArgs e)
        {
            btnQuote_Click_1(null, null);

            GlobalData.account = "";
            GlobalData.isCloseAccount = true;
            this.cmbManyLoginAccount.Clear();
            if (tradeBizUnity.loginAccount != null && tradeBizUnity.loginAccount.Count > 0) tradeBizUnity.loginAccount.Clear();
        }

        /// <summary>
        /// Toggles enlargement of the trade area. If Panel2 is already shown alone, the normal
        /// layout is restored through btnTrade_Click_1, which opens the login instead when no
        /// account is set. Otherwise Panel1 is collapsed so Panel2 fills the container.
        /// </summary>
        private void btnTradeMax_Click(object sender, EventArgs e)
        {
            if (this.hsSplitContainer2.Panel1Collapsed && !this.hsSplitContainer2.Panel2Collapsed)
            {
                btnTrade_Click_1(null, null);
            }
            else
            {
                this.hsSplitContainer2.Panel1Collapsed = true;
                this.hsSplitContainer2.Panel2Collapsed = false;
            }
        }

        private void btnTradeMin_Click(object sender, EventArgs e)
        {
            btnQuote_Click_1(null, null);
        }

        /// <summary>
        /// The lock bar's close button performs the same logout as the trade close button.
        /// </summary>
        private void btnLockClose_Click(object sender, EventArgs e)
        {
            btnTradeClose_Click(null, null);
        }

        /// <summary>
        /// The lock bar buttons use the same hover images as the trade close and shrink buttons.
        /// </summary>
        private void btnLockClose_MouseHover(object sender, EventArgs e)
        {
            btnLockClose.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.guanbi2;
        }

        private void btnLockClose_MouseLeave(object sender, EventArgs e)
        {
            btnLockClose.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.guanbi1;
        }

        private void btnLockMin_Click(object sender, EventArgs e)
        {
            btnQuote_Click_1(null, null);
        }

        private void btnLockMin_MouseHover(object sender, EventArgs e)
        {
            btnLockMin.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.suoxiao2;
        }

        private void btnLockMin_MouseLeave(object sender, EventArgs e)
        {
            btnLockMin.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.suoxiao1;
        }

        //通过表格 delete 按钮删除用户
        private void btnDeleteAccount_Click(object sender, EventArgs e)
        {
            // The combo's DataSource must be a DataTable. With more than one saved account, the
            // current account's password and entry are deleted, both controls are rebound to fresh
            // tables, and the account returned by deleteAccountList is selected.
            DataTable dt = (DataTable)cmbManyLoginAccount.DataSource;
            if (dt.Rows.Count > 1)
            {
                tradeBizUnity.deletePassword(GlobalData.account);
                string currentAccount = tradeBizUnity.deleteAccountList(GlobalData.account);

                cmbManyLoginAccount.DataSource = tradeBizUnity.getLoginAccountDT();
                tbAccount.DataSource = tradeBizUnity.getLoginAccountDT();
                cmbManyLoginAccount.Value = currentAccount;
            }
            else
            {
                // With one row left, the current account is logged out. In the isDYYTShenGou
                // branch the splitter is fixed, the login image is shown, trade buttons are hidden
                // and the login state is cleared; Panel2 is expanded again after btnQuote_Click,
                // so both panels end up visible.
                if (GlobalData.isDYYTShenGou)
                {
                    this.hsSplitContainer2.Panel1Collapsed = false;
                    this.hsSplitContainer2.Panel2Collapsed = true;
                    this.hsSplitContainer2.IsSplitterFixed = true;

                    hsButtonOpen.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.denglu;
                    setTradeBtnVisible(false);

                    GlobalData.account = "";
                    GlobalData.isCloseAccount = true;
                    this.cmbManyLoginAccount.Clear();
                    if (tradeBizUnity.loginAccount != null && tradeBizUnity.loginAccount.Count > 0) tradeBizUnity.loginAccount.Clear();
                    btnQuote_Click(null, null);
                    this.hsSplitContainer2.Panel2Collapsed = false;
                }
                else
                {
                    // Outside that mode, deleting the last account performs the same logout as the
                    // close button.
                    btnTradeClose_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Shows the zhuxiao_1 image while hovered and zhuxiao on leave.
        /// </summary>
        private void btnDeleteAccount_MouseHover(object sender, EventArgs e)
        {
            btnDeleteAccount.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.zhuxiao_1;
        }

        private void btnDeleteAccount_MouseLeave(object sender, EventArgs e)
        {
            btnDeleteAccount.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.zhuxiao;
        }
        #endregion

        /// <summary>
        /// Does nothing when the quote panel has no rows. Otherwise it sends Enter to the quote
        /// panel and then F1 to the chart: the K-line chart when TimeKLineQuoteVisible is 2, and
        /// the time chart for any other value.
        /// </summary>
        private void hsPictureBoxFenBi_Click(object sender, EventArgs e)
        {
            if (this.quotePanel1.RowCollection.Count <= 0)
                return;
            quotePanel1_KeyDown(sender, new KeyEventArgs(Keys.Enter));
            if (GlobalData.TimeKLineQuoteVisible == 2)
            {
                ucQuoteEx1.kLineChart_KeyDown(sender, new KeyEventArgs(Keys.F1));
            }
            else
            {
                ucQuoteEx1.timeLineChart_KeyDown(sender, new KeyEventArgs(Keys.F1));
            }
        }

        private void hsPictureBoxFenBi_MouseHover(object sender, EventArgs e)
        {
            this.hsPictureBoxFenBi.Image = Alnonex.Framework.AddIns.Properties.Resources.btnFenBi_1;
        }

        private void hsPictureBoxFenBi_MouseLeave(object sender, EventArgs e)
        {
            this.hsPictureBoxFenBi.Image = Alnonex.Framework.AddIns.Properties.Resources.btnFenBi;
        }

        /// <summary>
        /// Clicking a group caption toggles that group, and setOtherGroup then collapses every
        /// other group in xPanderPanelList. Closing the open group this way leaves all groups
        /// collapsed.
        /// </summary>
        private void navBarControl1_MouseClick(object sender, MouseEventArgs e)
        {         
            NavBarHitInfo hi = navBarControl1.CalcHitInfo(e.Location);
            if (hi == null) return;
            if (hi.InGroupCaption && hi.Group != null)
            {
                hi.Group.Expanded = !hi.Group.Expanded;
                setOtherGroup(hi.Group);
            }
        }

        /// <summary>
        /// Groups are compared by reference, so only the clicked group keeps its state. A null list
        /// returns without changing anything.
        /// </summary>
        private void setOtherGroup(NavBarGroup xPanderPanel)
        {
            if (xPanderPanelList == null)
                return;
            for (int i = 0; i < xPanderPanelList.Count; i++)
            {
                if (xPanderPanelList[i] != xPanderPanel)
                {
                    xPanderPanelList[i].Expanded = false;
                }
            }
        }

        /// <summary>
        /// A click in the "yuyue" column of a data row starts the same action as a double-click.
        /// Negative row handles, which DevExpress uses for non-data rows, are skipped.
        /// </summary>
        private void dgvProductInfoView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column.FieldName == "yuyue" && e.RowHandle >= 0)
            {
                dgvProductInfoView_DoubleClick(null, null);
            }
        }

        /// <summary>
        /// focusAtAssertOrHold records which grid last received focus: 2 for the assets grid and 1
        /// for the holdings grid.
        /// </summary>
        private void dgvAssetsInfoView_GotFocus(object sender, EventArgs e)
        {
            focusAtAssertOrHold = 2;
        }

        private void dgvHoldAmountView2_GotFocus(object sender, EventArgs e)
        {
            focusAtAssertOrHold = 1;
        }

        /// <summary>
        /// This and the MouseDown handlers below treat a left-button event with Clicks == 2 as a
        /// double-click. The hit test ignores headers and empty space, and the matching DoubleClick
        /// handler is called with null arguments, so those handlers must not read sender or e.
        /// </summary>
        private void dgvHoldAmountView2_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = dgvHoldAmountView2.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (hi.InRow)
                {
                    dgvHoldAmountView2_DoubleClick(null, null);
                }
            }
        }

        private void dgvRevokeDealView1_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = dgvRevokeDealView1.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (hi.InRow)
                {
                    dgvRevokeDealView1_DoubleClick(null, null);
                }
            }
        }

        private void dgvRevokeDealView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = dgvRevokeDealView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (hi.InRow)
                {
                    dgvRevokeDealView_DoubleClick(null, null);
                }
            }
        }

        private void dgvHoldAmountView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = dgvHoldAmountView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (hi.InRow)
                {
                    dgvHoldAmountView_DoubleClick(null, null);
                }
            }
        }

        private void dgvHoldAmountView1_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = dgvHoldAmountView1.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (hi.InRow)
                {
                    dgvHoldAmountView1_DoubleClick(null, null);
                }
            }
        }

        private void dgvHoldAmountView9_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = dgvHoldAmountView9.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (hi.InRow)
                {
                    dgvHoldAmountView9_DoubleClick(null, null);
                }
            }
        }

        private void dgvShenGouView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = dgvShenGouView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (hi.InRow)
                {
                    dgvShenGouView_DoubleClick(null, null);
                }
            }
        }

        private void dgvProductInfoView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = dgvProductInfoView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (hi.InRow)
                {
                    dgvProductInfoView_DoubleClick(null, null);
                }
            }
        }

        /// <summary>
        /// Tag must hold a boxed bool, or the unboxing cast throws. A selected button keeps its
        /// current image on hover and leave, so only unselected buttons show the hover look.
        /// </summary>
        private void btnTimeCD_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnTimeCD.Tag;
            if (!selected)
            {
                btnTimeCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newfenshi_1;
            }
        }

        private void btnTimeCD_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnTimeCD.Tag;
            if (!selected)
            {
                btnTimeCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newfenshi;
            }
        }

        /// <summary>
        /// Uses the same selected-flag rule in Tag as the time-chart button.
        /// </summary>
        private void btnKLineCD_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnKLineCD.Tag;
            if (!selected)
            {
                btnKLineCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newkxian_1;
            }
        }

        private void btnKLineCD_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnKLineCD.Tag;
            if (!selected)
            {
                btnKLineCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newkxian;
            }
        }

        /// <summary>
        /// Uses the same selected-flag rule in Tag as the other chart buttons.
        /// </summary>
        private void btnBJPCD_MouseHover(object sender, EventArgs e)
        {
            bool selected = (bool)btnBJPCD.Tag;
            if (!selected)
            {
                btnBJPCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newbaojia_1;
            }
        }

        private void btnBJPCD_MouseLeave(object sender, EventArgs e)
        {
            bool selected = (bool)btnBJPCD.Tag;
            if (!selected)
            {
                btnBJPCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newbaojia;
            }
        }

        /// <summary>
        /// Has no selected flag, so the image changes on every hover and leave.
        /// </summary>
        private void btnFenBiCD_MouseHover(object sender, EventArgs e)
        {
            btnFenBiCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newfenbi_1;
        }

        private void btnFenBiCD_MouseLeave(object sender, EventArgs e)
        {
            btnFenBiCD.BackgroundImage = Alnonex.Framework.AddIns.Properties.Resources.newfenbi;
        }
    }
}
