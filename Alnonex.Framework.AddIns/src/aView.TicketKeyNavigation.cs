/*
 * Handles the keyboard and focus behaviour of a trading view. It formats cells in two price grids,
 * and Enter-key chains move focus from code to price to amount before calling a submit handler. Up
 * and Down keys step prices and amounts by per-code sizes, buttons switch between the investor
 * buy, investor sell and maker screens, and code entry for investor buy is handled here. The step
 * sizes buyFloatnum, sellFloatnum, buyUnit and sellUnit are shared fields read by every Up/Down
 * handler, and the investor-buy code handler reloads buyUnit and buyFloatnum when a six-character
 * code is entered. Enter handlers call Click handlers directly with null sender and arguments, and
 * the Enabled state of code, price and promise-number boxes decides where Enter and tab switches
 * send focus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.AddIn.WinForms;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote;
using System.Media;
using Alnonex.Framework.MVP;
using Microsoft.VisualBasic.PowerPacks;

namespace Alnonex.Framework.AddIns {
    /// <summary>
    /// 视图解释器
    /// </summary>
    public partial class aView : AddInPartBase {

        #region 表格格式化
        /// <summary>
        /// Runs for each cell the grid formats. Each branch looks its column up by name, so YXMMLB,
        /// YXJLZT and YXSBJG must exist in dgvPriceSell or the lookup returns null and throws. The
        /// raw values in YXMMLB and YXJLZT are replaced by the text TradeDataDic returns, and
        /// FormattingApplied tells the grid not to format them again.
        /// </summary>
        private void dgvPriceSell_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvPriceSell.Columns["YXMMLB"].Index == e.ColumnIndex)
            {
                e.Value = AddIns_Global_View.TradeDataDic.getTransType(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvPriceSell.Columns["YXJLZT"].Index == e.ColumnIndex)
            {
                e.Value = AddIns_Global_View.TradeDataDic.getRecordStatus(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvPriceSell.Columns["YXSBJG"].Index == e.ColumnIndex)
            {
                // Convert.ToString gives an empty string for both null and DBNull, so a blank
                // price is left as it is instead of reaching Convert.ToDecimal; a non-numeric
                // string would still throw there.
                if (Convert.ToString(e.Value) == "") return;
                // Fixed two-decimal text: 12.5 is shown as 12.50 and 3.456 as 3.46.
                e.Value = string.Format("{0:0.00}", Convert.ToDecimal(e.Value));
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Applies the same three column rules as dgvPriceSell_CellFormatting to dgvPriceBuy, so a
        /// column change has to be made in both handlers.
        /// </summary>
        private void dgvPriceBuy_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvPriceBuy.Columns["YXMMLB"].Index == e.ColumnIndex)
            {
                e.Value = AddIns_Global_View.TradeDataDic.getTransType(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvPriceBuy.Columns["YXJLZT"].Index == e.ColumnIndex)
            {
                e.Value = AddIns_Global_View.TradeDataDic.getRecordStatus(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvPriceBuy.Columns["YXSBJG"].Index == e.ColumnIndex)
            {
                if (Convert.ToString(e.Value) == "") return;
                e.Value = string.Format("{0:0.00}", Convert.ToDecimal(e.Value));
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Copies the selected dgvAgreementSell row into the agreement-sell inputs. Price and
        /// amount always go into the second-tab spinners. On the first tab they also fill the
        /// first-tab price and amount, the maximum sellable amount and the promise number, after
        /// which the fields that came from the row are locked.
        /// </summary>
        private void dgvAgreementSell_DoubleClick(object sender, EventArgs e)
        {
            if (hsTabControl2.SelectedIndex == 0)
            {
                // Set only when the first tab is showing, and this method never clears it.
                isSellDoubleClick = true;
            }
            // When no row comes back, nothing is filled.
            DataRow row = GetSelectedRow(dgvAgreementSell);
            if (row != null)
            {
                // Code details for the row's YXZQDM are loaded before any value is set, tagged
                // with the "agreementSell" key.
                initSCOtherInfoBuy(Convert.ToString(row["YXZQDM"]), "agreementSell");
                nudAgreeSellPrice2.Value = Convert.ToDecimal(row["YXSBJG"]);
                nudAgreeSellAmount2.Value = Convert.ToDecimal(row["YXSBSL"]);
                if (hsTabControl2.SelectedIndex == 0)
                {
                    nudAgreeSellPrice.Value = Convert.ToDecimal(row["YXSBJG"]);
                    nudAgreeSellAmount.Value = Convert.ToDecimal(row["YXSBSL"]);
                    tbAgreeMaxSell.Text = Convert.ToString(row["YXSBSL"]);
                    tbAgreeInvPromiseNo.Text = Convert.ToString(row["YXZDYDH"]);
                    // Once code, price and promise number are disabled, only the amount stays
                    // editable. nudAgreeSellAmount_KeyDown then submits on Enter because
                    // tbAgreeInvPromiseNo is off, and hsTabControl2_SelectedIndexChanged sends
                    // focus to the amount.
                    setAgreementSellEnable(false);
                }
                else
                {
                    nudAgreeSellPrice2.Value = Convert.ToDecimal(row["YXSBJG"]);
                    nudAgreeSellAmount2.Value = Convert.ToDecimal(row["YXSBSL"]);
                    // On the second tab, focus goes to the price so it can be adjusted before
                    // moving on.
                    nudAgreeSellPrice2.Focus();
                }
            }
        }

        /// <summary>
        /// Toggles only the first-tab code, price and promise-number inputs. The amount input is
        /// left alone, so it stays usable whatever is passed.
        /// </summary>
        private void setAgreementSellEnable(bool enabled)
        {
            tbAgreeCode.Enabled = enabled;
            nudAgreeSellPrice.Enabled = enabled;
            tbAgreeInvPromiseNo.Enabled = enabled;
        }
        #endregion

        #region 普通买卖
        /// <summary>
        /// Fires when focus enters the buy button, by mouse, Tab or SendKeys, so the buy-side quote
        /// change runs before any click.
        /// </summary>
        private void btnbuyOp_Enter(object sender, EventArgs e)
        {
            dealBuyAndSellQuoteChange("buy");
        }

        /// <summary>
        /// Enter moves to the amount, and Up and Down step the price by buyFloatnum; with
        /// buyFloatnum at 0.01, 10.00 becomes 10.01. Down is skipped once the value is zero or
        /// less.
        /// </summary>
        private void nupBuyPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nupBuyAmount.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                nupBuyPrice.Value = nupBuyPrice.Value + buyFloatnum;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nupBuyPrice.Value > 0)
                {
                    nupBuyPrice.Value = nupBuyPrice.Value - buyFloatnum;
                }
            }
        }

        private void hsTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key other than PageDown and PageUp clears eventTrade; the paging keys leave it
            // as it was.
            if (e.KeyCode != Keys.PageDown && e.KeyCode != Keys.PageUp)
            {
                eventTrade = false;
            }
            if (e.KeyCode == Keys.Return)
            {
                nupBuyPrice.Focus();
            }
        }

        /// <summary>
        /// Enter calls btnbuyOp_Click directly with null arguments. Focus never enters the button,
        /// so btnbuyOp_Enter's quote change does not run on this path.
        /// </summary>
        private void nupBuyAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnbuyOp_Click(null, null);
            }
            else if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {//级联数量按钮
                // KeyValue 48 to 57 are the top-row digit keys D0 to D9, and numeric-keypad digits
                // have other values and skip this branch. KeyDown fires before the digit reaches
                // the text, so the buttons are set before the typed digit is added.
                setRadioButton(null);
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Quantity moves by buyUnit, the buy unit for the code, not by a price.
                nupBuyAmount.Value = nupBuyAmount.Value + buyUnit;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nupBuyAmount.Value > 0)
                {
                    nupBuyAmount.Value = nupBuyAmount.Value - buyUnit;
                }
            }
        }

        /// <summary>
        /// Enter moves from the sell code to the sell price. Unlike hsTextBox1_KeyDown, eventTrade
        /// is not touched.
        /// </summary>
        private void hsTextBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nudSellPrice.Focus();
            }
        }

        /// <summary>
        /// Sell-side counterpart of nupBuyPrice_KeyDown, stepping by sellFloatnum.
        /// </summary>
        private void nudSellPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                sellAmount.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudSellPrice.Value = nudSellPrice.Value + sellFloatnum;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudSellPrice.Value > 0)
                {
                    nudSellPrice.Value = nudSellPrice.Value - sellFloatnum;
                }
            }
        }

        /// <summary>
        /// Enter submits through btnSellDeal_Click without passing through btnSellDeal_Enter, and
        /// digit keys refresh the sell quantity buttons as in nupBuyAmount_KeyDown.
        /// </summary>
        private void sellAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSellDeal_Click(null, null);
            }
            else if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {//级联数量按钮
                setSellRadioButton(null);
            }
            else if (e.KeyCode == Keys.Up)
            {
                // The sell quantity moves by sellUnit, the sell unit for the code.
                sellAmount.Value = sellAmount.Value + sellUnit;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (sellAmount.Value > 0)
                {
                    sellAmount.Value = sellAmount.Value - sellUnit;
                }
            }
        }

        /// <summary>
        /// Focus entering the sell button runs the sell-side quote change, as btnbuyOp_Enter does
        /// for buying.
        /// </summary>
        private void btnSellDeal_Enter(object sender, EventArgs e)
        {
            dealBuyAndSellQuoteChange("sell");
        }
        #endregion

        #region 定价
        /// <summary>
        /// Pricing buy chain: code, then price, then amount, then btnPriceBuy_Click.
        /// </summary>
        private void tbPriceCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nudPriceBuy.Focus();
            }
        }

        private void nudPriceBuy_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nudPriceAmount.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Steps by the shared buyFloatnum, so the step is whatever value was last assigned
                // to that field, not one looked up for tbPriceCode.
                nudPriceBuy.Value = nudPriceBuy.Value + buyFloatnum;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudPriceBuy.Value > 0)
                {
                    nudPriceBuy.Value = nudPriceBuy.Value - buyFloatnum;
                }
            }
        }

        private void nudPriceAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter goes through btnPriceBuy_Enter to btnPriceBuy_Click, so the submit runs
                // without focus moving to the button.
                btnPriceBuy_Enter(null, null);
            }
            else if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {//级联数量按钮
                setPriceRadioButton(null);
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudPriceAmount.Value = nudPriceAmount.Value + buyUnit;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudPriceAmount.Value > 0)
                {
                    nudPriceAmount.Value = nudPriceAmount.Value - buyUnit;
                }
            }
        }

        /// <summary>
        /// Focus entering the pricing buy button submits at once, and Enter on the amount reaches
        /// the same click through this method.
        /// </summary>
        private void btnPriceBuy_Enter(object sender, EventArgs e)
        {
            btnPriceBuy_Click(null, null);
        }

        /// <summary>
        /// Pricing sell chain mirrors the buy chain with sellFloatnum and sellUnit and ends in
        /// btnPriceSSell_Click.
        /// </summary>
        private void tbPriceSCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nudPriceSSell.Focus();
            }
        }

        private void nudPriceSSell_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nudPriceSAmount.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudPriceSSell.Value = nudPriceSSell.Value + sellFloatnum;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudPriceSSell.Value > 0)
                {
                    nudPriceSSell.Value = nudPriceSSell.Value - sellFloatnum;
                }
            }
        }

        private void nudPriceSAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnPriceSSell_Enter(null, null);
            }
            else if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {//级联数量按钮
                // Top-row digits refresh the pricing-sell quantity buttons before the digit is
                // typed in.
                setSellPriceRadioButton(null);
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudPriceSAmount.Value = nudPriceSAmount.Value + sellUnit;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudPriceSAmount.Value > 0)
                {
                    nudPriceSAmount.Value = nudPriceSAmount.Value - sellUnit;
                }
            }
        }

        /// <summary>
        /// Runs btnPriceSSell_Click both on focus entry and when Enter is pressed in the amount.
        /// </summary>
        private void btnPriceSSell_Enter(object sender, EventArgs e)
        {
            btnPriceSSell_Click(null, null);
        }
        #endregion

        #region 约定式买入
        /// <summary>
        /// When the price field is disabled, Enter skips to the amount so the chain never stops on
        /// a locked control.
        /// </summary>
        private void tbAgreementCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (nudAgreementBuyPrice.Enabled)
                {
                    nudAgreementBuyPrice.Focus();
                }
                else
                {
                    nupAgreementBuyAmount.Focus();
                }
            }
        }

        private void nudAgreementBuyPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nupAgreementBuyAmount.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudAgreementBuyPrice.Value = nudAgreementBuyPrice.Value + buyFloatnum;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudAgreementBuyPrice.Value > 0)
                {
                    nudAgreementBuyPrice.Value = nudAgreementBuyPrice.Value - buyFloatnum;
                }
            }
        }

        /// <summary>
        /// Enter visits the promise number only while it is enabled and otherwise submits through
        /// btnAgreeMentBuy_Enter, so the last enabled field ends the chain.
        /// </summary>
        private void nupAgreementBuyAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (tbAgreementInvPromiseNo.Enabled)
                {
                    tbAgreementInvPromiseNo.Focus();
                }
                else
                {
                    btnAgreeMentBuy_Enter(null, null);
                }
            }
            else if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {//级联数量按钮
                setAgreementRadioButton(null);
            }
            else if (e.KeyCode == Keys.Up)
            {
                nupAgreementBuyAmount.Value = nupAgreementBuyAmount.Value + buyUnit;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nupAgreementBuyAmount.Value > 0)
                {
                    nupAgreementBuyAmount.Value = nupAgreementBuyAmount.Value - buyUnit;
                }
            }
        }

        private void tbAgreementInvPromiseNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnAgreeMentBuy_Enter(null, null);
            }
        }

        /// <summary>
        /// Shared end of the first agreement-buy chain, reached from the amount or the promise
        /// number and also run when focus enters the button.
        /// </summary>
        private void btnAgreeMentBuy_Enter(object sender, EventArgs e)
        {
            btnAgreeMentBuy_Click(null, null);
        }

        /// <summary>
        /// Second agreement-buy tab: code, price, amount, account, seat number, promise number,
        /// then submit through btnAgreement2_Enter. There are no Enabled checks here, so every
        /// field is visited.
        /// </summary>
        private void tbAgreementCode2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nudAgreementPrice2.Focus();
            }
        }

        private void nudAgreementPrice2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nudAgreementBuyAmount2.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudAgreementPrice2.Value = nudAgreementPrice2.Value + buyFloatnum;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudAgreementPrice2.Value > 0)
                {
                    nudAgreementPrice2.Value = nudAgreementPrice2.Value - buyFloatnum;
                }
            }
        }

        /// <summary>
        /// This amount spinner has no digit-key branch, so typing digits here updates no quantity
        /// buttons.
        /// </summary>
        private void nudAgreementBuyAmount2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbAgreementAccount.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudAgreementBuyAmount2.Value = nudAgreementBuyAmount2.Value + buyUnit;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudAgreementBuyAmount2.Value > 0)
                {
                    nudAgreementBuyAmount2.Value = nudAgreementBuyAmount2.Value - buyUnit;
                }
            }
        }

        private void tbAgreementAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbAgreementSeatNo.Focus();
            }
        }

        private void tbAgreementSeatNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbAgreementInvPromiseNo2.Focus();
            }
        }

        private void tbAgreementInvPromiseNo2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnAgreement2_Enter(null, null);
            }
        }

        /// <summary>
        /// Runs btnAgreement2_Click on focus entry and after Enter in the last field of the second
        /// tab.
        /// </summary>
        private void btnAgreement2_Enter(object sender, EventArgs e)
        {
            btnAgreement2_Click(null, null);
        }
        #endregion

        #region 承销分销约定式
        /// <summary>
        /// Enter goes to the price without an Enabled check. After a grid double-click this box is
        /// itself disabled, and tab switches start focus at the amount instead.
        /// </summary>
        private void tbAgreeCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nudAgreeSellPrice.Focus();
            }
        }

        private void nudAgreeSellPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nudAgreeSellAmount.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudAgreeSellPrice.Value = nudAgreeSellPrice.Value + sellFloatnum;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudAgreeSellPrice.Value > 0)
                {
                    nudAgreeSellPrice.Value = nudAgreeSellPrice.Value - sellFloatnum;
                }
            }
        }

        /// <summary>
        /// Same branching as nupAgreementBuyAmount_KeyDown. The promise number is visited only
        /// while enabled, and setAgreementSellEnable(false) turns it off after a double-click fill,
        /// so Enter then submits directly.
        /// </summary>
        private void nudAgreeSellAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (tbAgreeInvPromiseNo.Enabled)
                {
                    tbAgreeInvPromiseNo.Focus();
                }
                else
                {
                    btnAgreeSell_Enter(null, null);
                }
            }
            else if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {//级联数量按钮
                setSellAgreeRadioButton(null);
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudAgreeSellAmount.Value = nudAgreeSellAmount.Value + sellUnit;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudAgreeSellAmount.Value > 0)
                {
                    nudAgreeSellAmount.Value = nudAgreeSellAmount.Value - sellUnit;
                }
            }
        }

        private void tbAgreeInvPromiseNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnAgreeSell_Enter(null, null);
            }
        }

        private void btnAgreeSell_Enter(object sender, EventArgs e)
        {
            btnAgreeSell_Click(null, null);
        }

        /// <summary>
        /// Second agreement-sell tab chain: code, price, amount, account, seat number, promise
        /// number, then btnAgreeSell2_Click through btnAgreeSell2_Enter.
        /// </summary>
        private void tbAgreeCode2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nudAgreeSellPrice2.Focus();
            }
        }

        private void nudAgreeSellPrice2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                nudAgreeSellAmount2.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudAgreeSellPrice2.Value = nudAgreeSellPrice2.Value + sellFloatnum;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudAgreeSellPrice2.Value > 0)
                {
                    nudAgreeSellPrice2.Value = nudAgreeSellPrice2.Value - sellFloatnum;
                }
            }
        }

        private void nudAgreeSellAmount2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbAgreeAccount.Focus();
            }
            else if (e.KeyCode == Keys.Up)
            {
                nudAgreeSellAmount2.Value = nudAgreeSellAmount2.Value + sellUnit;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (nudAgreeSellAmount2.Value > 0)
                {
                    nudAgreeSellAmount2.Value = nudAgreeSellAmount2.Value - sellUnit;
                }
            }
        }

        private void tbAgreeAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbAgreeSeatNo.Focus();
            }
        }

        private void tbAgreeSeatNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tbAgreeInvPromiseNo2.Focus();
            }
        }

        private void tbAgreeInvPromiseNo2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnAgreeSell2_Enter(null, null);
            }
        }

        private void btnAgreeSell2_Enter(object sender, EventArgs e)
        {
            btnAgreeSell2_Click(null, null);
        }

        /// <summary>
        /// Selects from the start on entry, covering the whole text when it is 20 characters or
        /// fewer, so typing replaces the old value. Longer text keeps its tail unselected.
        /// </summary>
        private void tbAgreeAccount_Enter(object sender, EventArgs e)
        {
            tbAgreeAccount.Select(0, 20);
        }

        /// <summary>
        /// Same select-on-entry as tbAgreeAccount_Enter, and the four handlers below repeat it for
        /// the other account, seat and promise-number boxes.
        /// </summary>
        private void tbAgreeSeatNo_Enter(object sender, EventArgs e)
        {
            tbAgreeSeatNo.Select(0, 20);
        }

        private void tbAgreeInvPromiseNo2_Enter(object sender, EventArgs e)
        {
            tbAgreeInvPromiseNo2.Select(0, 20);
        }

        private void tbAgreementAccount_Enter(object sender, EventArgs e)
        {
            tbAgreementAccount.Select(0, 20);
        }

        private void tbAgreementSeatNo_Enter(object sender, EventArgs e)
        {
            tbAgreementSeatNo.Select(0, 20);
        }

        private void tbAgreementInvPromiseNo2_Enter(object sender, EventArgs e)
        {
            tbAgreementInvPromiseNo2.Select(0, 20);
        }

        /// <summary>
        /// Switching agreement-buy tabs focuses the first usable input. On tab 0 that is the code
        /// box, or the amount when the code is disabled, and any other index goes to
        /// tbAgreementCode2.
        /// </summary>
        private void hsTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (hsTabControl1.SelectedIndex == 0)
            {
                if (tbAgreementCode.Enabled)
                {
                    tbAgreementCode.Focus();
                }
                else
                {
                    nupAgreementBuyAmount.Focus();
                }
            }
            else
            {
                tbAgreementCode2.Focus();
            }
        }

        /// <summary>
        /// Same rule for agreement-sell tabs. After a double-click fill the code box is disabled,
        /// so focus lands on nudAgreeSellAmount.
        /// </summary>
        private void hsTabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (hsTabControl2.SelectedIndex == 0)
            {
                if (tbAgreeCode.Enabled)
                {
                    tbAgreeCode.Focus();
                }
                else
                {
                    nudAgreeSellAmount.Focus();
                }
            }
            else
            {
                tbAgreeCode2.Focus();
            }
        }
        #endregion

        #region 面板切换
        /// <summary>
        /// Shows the investor-buy screen by setting the nav group, left-button colour, visible
        /// panel, and top-button image, tag and text colour, then attaching the quote panel to
        /// hsPanel23First and clearing the inputs. The hold grid gets its column layout before
        /// focus moves to the code box and HoldQuery runs.
        /// </summary>
        private void btnTopInvestorBuy_Click(object sender, EventArgs e)
        {
            setxPanderPanel(navBarGroup7);
            setBackCor(btnLeftInvestorBuy);
            setPanelVisible(hsPanelInvestorBuy);
            setButtunImage(btnTopInvestorBuy);
            setButtonTag(btnTopInvestorBuy);
            setTextCor(btnTopInvestorBuy);
            addBuyAndSellFivePanel(hsPanel23First);
            clearInvestorBuyPanel();
            // With AutoGenerateColumns off, the grid does not add a column for each data-source
            // field and keeps only the columns LoadColumnLayout sets up from key "619008".
            dgvHoldAmount4.AutoGenerateColumns = false;
            ColumnLayoutUtility.LoadColumnLayout("619008", dgvHoldAmount4, null);
            dgvHoldAmount4.EnableShowRowNumber = true;
            tbInvestorBuyCode.Focus();
            HoldQuery();
        }

        /// <summary>
        /// Investor-sell counterpart of btnTopInvestorBuy_Click, using hsPanel24First,
        /// dgvHoldAmount5 and the same layout key.
        /// </summary>
        private void btnTopInvestorSell_Click(object sender, EventArgs e)
        {
            setxPanderPanel(navBarGroup7);
            setBackCor(btnLeftInvestorSell);
            setPanelVisible(hsPanelInvestorSell);
            setButtunImage(btnTopInvestorSell);
            setButtonTag(btnTopInvestorSell);
            setTextCor(btnTopInvestorSell);
            addBuyAndSellFivePanel(hsPanel24First);
            clearInvestorSellPanel();
            dgvHoldAmount5.AutoGenerateColumns = false;
            ColumnLayoutUtility.LoadColumnLayout("619008", dgvHoldAmount5, null);
            dgvHoldAmount5.EnableShowRowNumber = true;
            tbInvestorSellCode.Focus();
            HoldQuery();
        }

        /// <summary>
        /// Maker screen: it repeats the highlighting steps but attaches the panel from
        /// addBuyAndSellTenPanel to hsPanel25Third. It also applies a layout from xmlLayoutInfo to
        /// dgvHoldAmountView instead of using ColumnLayoutUtility, and it does not call HoldQuery.
        /// </summary>
        private void btnTopMarket_Click(object sender, EventArgs e)
        {
            setxPanderPanel(navBarGroup7);
            setBackCor(btnLeftMakerBuy);
            setPanelVisible(hsPanelMaker);
            setButtunImage(btnTopMarket);
            setButtonTag(btnTopMarket);
            setTextCor(btnTopMarket);
            addBuyAndSellTenPanel(hsPanel25Third);
            clearMarketPanel();
            string groupName = "619008";
            string gridName = "dgvHoldAmount";
            // "619008" is used here as a group name within xmlLayoutInfo, paired with the grid
            // name "dgvHoldAmount".
            MyGrid grid = xmlLayoutInfo.findGroupByName(groupName).findGridByName(gridName);
            addLayoutToView(dgvHoldAmountView, grid);
            tbMakerCode.Focus();
        }

        /// <summary>
        /// The left-side buttons reuse the top-button handlers, so both paths leave the same panel
        /// state.
        /// </summary>
        private void btnLeftInvestorBuy_Click(object sender, EventArgs e)
        {
            btnTopInvestorBuy_Click(sender, e);
        }

        private void btnLeftInvestorSell_Click(object sender, EventArgs e)
        {
            btnTopInvestorSell_Click(sender, e);
        }

        private void btnLeftMakerBuy_Click(object sender, EventArgs e)
        {
            btnTopMarket_Click(sender, e);
        }
        #endregion

        #region 投资者买入
        /// <summary>
        /// Calls otcCodeQuery only when otcexchTypeDT is null or has no rows; a loaded table is
        /// kept as it is.
        /// </summary>
        private void reInitCodeInfo()
        {
            if (AddIns_Global_View.tradeBizUnity.otcexchTypeDT == null || AddIns_Global_View.tradeBizUnity.otcexchTypeDT.Rows.Count <= 0)
            {
                otcCodeQuery();
            }
        }

        /// <summary>
        /// Runs on each change of the investor-buy code. At exactly six characters it checks
        /// permission and loads the code's name and step sizes, and at one to five characters it
        /// may open a KeyBoardForm. Empty text or text longer than six characters does nothing.
        /// </summary>
        private void tbInvestorBuyCode_TextChanged(object sender, EventArgs e)
        {
            if (tbInvestorBuyCode.Text.Length == 6)
            {
                if (!isLegelStockNo(tbInvestorBuyCode.Text))
                {
                    // After this tip the method returns, so the name, step sizes and buy button
                    // keep their previous values.
                    showTip("该代码没有普通交易权限，请重新输入！");
                    return;
                }
                // The buy button is disabled before the code's details and step sizes are loaded.
                btnInvestorBuy.Enabled = false;
                initSCOtherInfoBuy(getStockText(), "investorBuy");
                reInitCodeInfo();
                lbInvestorBuyName.Text = AddIns_Global_View.tradeBizUnity.getOtcName(getStockText());
                // buyUnit is the quantity step and buyFloatnum is the price step for this code.
                // Setting the Increment values keeps the spinner arrows in step with the Up and
                // Down keys.
                buyUnit = AddIns_Global_View.tradeBizUnity.getBuyUnit(getStockText());
                nudInvestorBuyAmount.Increment = buyUnit;
                buyFloatnum = AddIns_Global_View.tradeBizUnity.getFloatnum(getStockText());
                nudInvestorBuyPrice.Increment = buyFloatnum;
            }
            if (tbInvestorBuyCode.Text.Length > 0 && tbInvestorBuyCode.Text.Length < 6)
            {
                // Only the first character is checked against ASCII ranges: 48 to 57 for digits,
                // 65 to 90 for upper-case and 97 to 122 for lower-case letters. For "6" the value
                // is 54 and the keyboard opens; for "-" it is 45 and the box is cleared.
                int firstChar = tbInvestorBuyCode.Text[0];
                bool isLetterOrDigit = (firstChar >= 48 && firstChar <= 57)
                    || (firstChar >= 65 && firstChar <= 90)
                    || (firstChar >= 97 && firstChar <= 122);
                if (isLetterOrDigit)
                {
                    // A new KeyBoardForm seeded with the text typed so far is created and shown on
                    // each qualifying change. Its keyBoardSendCode event returns the chosen code
                    // through keyBoradSelect_TextChanged1.
                    KeyBoardForm keyBoard = new KeyBoardForm(tbInvestorBuyCode.Text);
                    keyBoard.keyBoardSendCode -= new EventHandler(keyBoradSelect_TextChanged1);
                    keyBoard.keyBoardSendCode += new EventHandler(keyBoradSelect_TextChanged1);
                    // TimeKLineQuoteVisible picks the handler for keyBoardSendCodeToBJP: 0 uses
                    // this view's keyBoradSelect_codeBJP, while 1 and 2 use ucQuoteEx1 handlers.
                    // Any other value leaves that event without a handler from here.
                    if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 0)
                    {
                        keyBoard.keyBoardSendCodeToBJP -= new EventHandler(keyBoradSelect_codeBJP);
                        keyBoard.keyBoardSendCodeToBJP += new EventHandler(keyBoradSelect_codeBJP);
                    }
                    else if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 1)
                    {
                        keyBoard.keyBoardSendCodeToBJP -= new EventHandler(ucQuoteEx1.keyBoradSelect_codeTime);
                        keyBoard.keyBoardSendCodeToBJP += new EventHandler(ucQuoteEx1.keyBoradSelect_codeTime);
                    }
                    else if (AddIns_Global_View.GlobalData.TimeKLineQuoteVisible == 2)
                    {
                        keyBoard.keyBoardSendCodeToBJP -= new EventHandler(ucQuoteEx1.keyBoradSelect_codeKLine);
                        keyBoard.keyBoardSendCodeToBJP += new EventHandler(ucQuoteEx1.keyBoradSelect_codeKLine);
                    }
                    keyBoard.StartPosition = FormStartPosition.Manual;
                    keyBoard.Size = new Size(140, 197);
                    // Placed at a fixed offset from the centre of this view using integer
                    // division. For a 1000 by 800 view, x is (1000-231)/2+73 = 457 and y is
                    // (800-249)/2+30 = 305.
                    Point location = new Point((Width - 231) / 2 + 73, (Height - 249) / 2 + 30);
                    keyBoard.Location = location;
                    keyBoard.Show();
                }
                else
                {
                    // Clearing the box raises TextChanged again with empty text, which matches
                    // neither branch.
                    tbInvestorBuyCode.Text = "";
                }
            }
        }

        /// <summary>
        /// The chosen code arrives as the sender. Null clears the box, and a string is written
        /// back, which re-enters tbInvestorBuyCode_TextChanged and loads the code when it has six
        /// characters; any other sender type is ignored.
        /// </summary>
        private void keyBoradSelect_TextChanged1(object sender, EventArgs e)
        {
            if (sender == null)
            {
                tbInvestorBuyCode.Text = "";
            }
            else if (sender is string)
            {
                string code = (string)sender;
                tbInvestorBuyCode.Text = code;
            }
        }

        private void tbInvestorBuyCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter is turned into a Tab keystroke, moving focus to the next control in tab
                // order.
                SendKeys.Send("{Tab}");
            }
            else if (e.KeyCode == Keys.F3)
            {
                // F3 and Escape act only while isQuickTradeBuy is set: F3 submits through
                // btnInvestorBuy_Click and Escape invokes cancelQuickTrade.
                if (isQuickTradeBuy)
                {
                    btnInvestorBuy_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (isQuickTradeBuy)
                {
                    cancelQuickTrade.Invoke(null, null);
                }
            }
        }

        /// <summary>
        /// Each non-zero price change with a code present disables the buy button and runs
        /// buyAccountQuery again with "0B0" and the new price.
        /// </summary>
        private void nudInvestorBuyPrice_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A zero price returns before any query.
                if (nudInvestorBuyPrice.Value == 0)
                {
                    return;
                }
                if (nudInvestorBuyPrice.Value != 0 && getStockText() != "")
                {
                    btnInvestorBuy.Enabled = false;
                    buyAccountQuery("0B0", nudInvestorBuyPrice.Value);
                }
            }
            catch (Exception)
            {
                // Exceptions from the query are caught. A message is shown only when T2.Connected
                // is false, and otherwise the exception passes without notice.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
            }
        }
        #endregion
    }
}
