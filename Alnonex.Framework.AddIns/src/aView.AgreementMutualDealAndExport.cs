/*
 * Drives the agreement buy and sell entry screens, the bank-in and bank-out transfer panels, and
 * the export of whichever record grid is showing. The top-menu handlers restyle the navigation,
 * show one panel, clear its inputs, load a grid layout and start a query. Entering a product code
 * stores the lot unit and price step in the shared fields buyUnit, buyFloatnum, sellUnit and
 * sellFloatnum. The fill-max buttons and the Leave checks later divide by these fields, so a code
 * must be entered before they work. The submit handlers then validate the inputs, ask for
 * confirmation and look up a market code before sending the order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.EvviTor;
using AddIns_Global_View;
using Alnonex.Framework.Client;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// Opens the agreement-buy screen. It highlights the left and top buttons, shows
        /// hsPanelAgreementBuy, resets both input areas, applies layout "6177" to the order grid
        /// and then loads the orders under a waiting overlay.
        /// </summary>
        private void btnTopAgreementBuy_Click(object sender, System.EventArgs e)
        {
            // The four styling calls take the top button itself, while setBackCor takes the
            // matching left-menu button. This keeps both menus in step whichever one started the
            // switch.
            setxPanderPanel(navBarGroup6);
            setBackCor(btnLeftDefineBuy);
            setButtunImage(btnTopAgreementBuy);
            setButtonTag(btnTopAgreementBuy);
            setTextCor(btnTopAgreementBuy);

            // The panel is made visible before the five-level quote panel is attached and the
            // inputs are cleared, so the later steps act on the panel now on screen.
            setPanelVisible(hsPanelAgreementBuy);
            addBuyAndSellFivePanel(hsPanel21First);
            clearAgreementBuyPanel();
            clearAgreementBuyPanel2();

            // AutoGenerateColumns is turned off so that only the columns from the loaded layout
            // appear. Otherwise binding the query result could add one column per data field.
            dgvAgreementBuy.AutoGenerateColumns = false;
            ColumnLayoutUtility.LoadColumnLayout("6177", dgvAgreementBuy);
            dgvAgreementBuy.EnableShowRowNumber = true;
            tbAgreementCode.Focus();

            // The lambda runs inside the waiting overlay. It swaps in its own message and then
            // queries with code "6S", which btnAgreementFresh_Click also uses, so the first load
            // and a manual refresh fill the grid the same way.
            LoadingWaitingUtility.Show(hsPanelAgreementBuy, (o) =>
            {
                o.DisplayMessage = "正在加载确买定价订单信息，请等待...";
                priceTradeQuery("6S");
            },
                    null,
                    "正在加载定价订单信息，请等待...",
                    true,
                    false);
        }

        /// <summary>
        /// This mirrors btnTopAgreementBuy_Click for the sell side. It uses hsPanelAgreementSell,
        /// dgvAgreementSell, the same layout "6177" and the query code "6B", which
        /// btnAgreementSFresh_Click also uses.
        /// </summary>
        private void btnTopAgreementSell_Click(object sender, System.EventArgs e)
        {
            setxPanderPanel(navBarGroup6);
            setBackCor(btnLeftDefineSell);
            setButtunImage(btnTopAgreementSell);
            setButtonTag(btnTopAgreementSell);
            setTextCor(btnTopAgreementSell);

            setPanelVisible(hsPanelAgreementSell);
            addBuyAndSellFivePanel(hsPanel22First);
            clearAgreementSellPanel();
            clearAgreementSellPanel2();

            dgvAgreementSell.AutoGenerateColumns = false;
            ColumnLayoutUtility.LoadColumnLayout("6177", dgvAgreementSell);
            dgvAgreementSell.EnableShowRowNumber = true;
            tbAgreeCode.Focus();

            // As on the buy side, the overlay callback sets the message and runs the query. The
            // grid is configured before this so the result binds into the prepared columns.
            LoadingWaitingUtility.Show(hsPanelAgreementSell, (o) =>
            {
                o.DisplayMessage = "正在加载确卖定价订单信息，请等待...";
                priceTradeQuery("6B");
            },
                    null,
                    "正在加载确卖定价订单信息，请等待...",
                    true,
                    false);
        }

        /// <summary>
        /// Opens the bank-to-exchange panel. It prepares the currency and bank pickers, sets the
        /// start date a week back, loads the "dgvPaymentQuery1" layout from group "332250" and then
        /// runs the payment query.
        /// </summary>
        private void btnTopIn_Click(object sender, System.EventArgs e)
        {
            setBackCor(btnLeftBankToEx);
            setButtunImage(btnTopIn);
            setButtonTag(btnTopIn);
            setTextCor(btnTopIn);
            setPanelVisible(hsPanelBankToEx);


            clearInPanel();

            // If no currency list has been loaded yet, it is queried now. Only when a list already
            // exists is the combo set straight to the default currency.
            if (moneyTypeList == null || moneyTypeList.Count <= 0)
            {
                moneyTypeQuery();
            }
            else
            {
                cmbInMoneyType.Value = GlobalData.defortMoneyType;
            }

            // In "jres" mode the currency combo is locked. The user cannot change the currency the
            // previous step chose.
            if (GlobalData.cresOrJres.Equals("jres"))
            {
                cmbInMoneyType.Enabled = false;
            }

            // The bank list is bound only when the table exists and has at least one row. With a
            // null or empty table the combo keeps its earlier data source.
            if (tradeBizUnity.bankInfoDT != null && tradeBizUnity.bankInfoDT.Rows.Count > 0)
            {
                cmbInBankName.DataSource = tradeBizUnity.bankInfoDT;
            }

            // AddDays(-7) keeps the current time of day, so the range starts exactly seven days
            // before now, not at midnight.
            dtpInStartDate.Value = System.DateTime.Now.AddDays(-7);
            string key = "332250";
            string dataGridName = "dgvPaymentQuery1";
            // The layout lookup is chained. The group named by key must exist for findGridByName
            // to be called on it.
            MyGrid grid = xmlLayoutInfo.findGroupByName(key).findGridByName(dataGridName);
            addLayoutToView(dgvPaymentQueryView1, grid);
            // The shared InPanelGrid flag is set just before PaymentQuery runs. btnTopOut_Click
            // sets OutPanelGrid at the same point.
            InPanelGrid = true;
            PaymentQuery();
        }

        /// <summary>
        /// This is the exchange-to-bank counterpart of btnTopIn_Click. It uses the Out controls,
        /// the grid "dgvPaymentQuery2" and the OutPanelGrid flag, with the same currency, "jres"
        /// and bank-table rules.
        /// </summary>
        private void btnTopOut_Click(object sender, System.EventArgs e)
        {
            setBackCor(btnLeftExToBank);
            setButtunImage(btnTopOut);
            setButtonTag(btnTopOut);
            setTextCor(btnTopOut);
            setPanelVisible(hsPanelExToBank);


            clearOutPanel();

            if (moneyTypeList == null || moneyTypeList.Count <= 0)
            {
                moneyTypeQuery();
            }
            else
            {
                cmbOutMoneyType.Value = GlobalData.defortMoneyType;
            }

            if (GlobalData.cresOrJres.Equals("jres"))
            {
                cmbOutMoneyType.Enabled = false;
            }

            if (tradeBizUnity.bankInfoDT != null && tradeBizUnity.bankInfoDT.Rows.Count > 0)
            {
                cmbOutBnakName.DataSource = tradeBizUnity.bankInfoDT;
            }

            dtpOutStartDate.Value = System.DateTime.Now.AddDays(-7);
            string key = "332250";
            string dataGridName = "dgvPaymentQuery2";
            MyGrid grid = xmlLayoutInfo.findGroupByName(key).findGridByName(dataGridName);
            addLayoutToView(dgvPaymentQueryView2, grid);
            OutPanelGrid = true;
            PaymentQuery();
        }

        /// <summary>
        /// Acts only once the code reaches exactly six characters and passes isLegelStockNo.
        /// Shorter or rejected codes leave the unit fields and the button as they were.
        /// </summary>
        private void tbAgreementCode2_ValueChanged(object sender, Alnonex.Framework.EvviTor.ComboBoxValueChangedEventArgs e)
        {
            if (tbAgreementCode2.Value.Length == 6)
            {
                if (!isLegelStockNo(tbAgreementCode2.Value)) return;

                // The submit button is disabled while the product details load. It is turned back
                // on by btnAgreement2_Click's own paths, or by whatever re-enables it after the
                // lookups.
                btnAgreement2.Enabled = false;
                initSCOtherInfoBuy(getStockText(), "agreementBuy");
                // buyUnit holds the lot unit. It becomes the amount spinner's
                // step and the divisor for the multiple checks below.
                buyUnit = tradeBizUnity.getBuyUnit(getStockText());
                nudAgreementBuyAmount2.Increment = buyUnit;
                // The price step becomes the spinner increment, so each arrow click moves the
                // price by one tick of this product.
                buyFloatnum = tradeBizUnity.getFloatnum(getStockText());
                nudAgreementPrice2.Increment = buyFloatnum;
            }
        }

        /// <summary>
        /// Recomputes the maximum buyable amount each time the price changes, by calling
        /// buyAccountQuery with "1B0" and the new price.
        /// </summary>
        private void nudAgreementPrice2_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // A zero price returns before any query. A cleared or reset spinner therefore does
                // not query with price 0.
                if (nudAgreementPrice2.Value == 0) return;

                // A code must also be present. If getStockText returns "", nothing is queried and
                // the button stays as it was.
                if (nudAgreementPrice2.Value != 0 && getStockText() != "")
                {
                    btnAgreement2.Enabled = false;

                    buyAccountQuery("1B0", nudAgreementPrice2.Value);
                }
            }
            catch (Exception ex)
            {
                // Only a dropped connection is reported. Any other exception here is swallowed and
                // shows no message.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
            }
        }

        /// <summary>
        /// Selecting the first ten characters on focus highlights the current value, so typing
        /// replaces it instead of adding to it. The amount and sell-price spinners do the same.
        /// </summary>
        private void nudAgreementPrice2_Enter(object sender, System.EventArgs e)
        {
            nudAgreementPrice2.Select(0, 10);
        }

        /// <summary>
        /// Fills the buy amount with the largest whole-lot quantity not above the maximum shown.
        /// With an empty maximum it only clears the spinner.
        /// </summary>
        private void hsButton11_Click(object sender, System.EventArgs e)
        {
            nudAgreementBuyAmount2.Clear();
            if (tbAgreementMaxBuy2.Text != "")
            {
                decimal temp = Convert.ToDecimal(tbAgreementMaxBuy2.Text);
                // Rounds the maximum down to a whole multiple of the lot unit, e.g. max 1050 with
                // unit 100 gives 1000. If buyUnit is 0, the remainder throws, because a decimal
                // modulo by zero raises DivideByZeroException.
                nudAgreementBuyAmount2.Value = temp - (temp % buyUnit);
            }
        }

        /// <summary>
        /// Warns on leaving the field when the amount is not a whole number of lots. For example,
        /// 250 with unit 100 leaves 50 and shows the tip, while 300 does not.
        /// </summary>
        private void nudAgreementBuyAmount2_Leave(object sender, System.EventArgs e)
        {
            // With buyUnit still 0, meaning no code has been loaded yet, the check is skipped so
            // that the remainder is never taken by zero.
            if (buyUnit == 0) return;

            if ((nudAgreementBuyAmount2.Value % buyUnit) != 0)
            {
                showTip("买入数量必须是" + buyUnit + "的整数倍，请重新输入！");
            }
        }

        private void nudAgreementBuyAmount2_Enter(object sender, System.EventArgs e)
        {
            nudAgreementBuyAmount2.Select(0, 10);
        }

        /// <summary>
        /// Runs only when the field is not empty. An empty agreement number is caught later by
        /// btnAgreement2_Click.
        /// </summary>
        private void tbAgreementInvPromiseNo2_Leave(object sender, System.EventArgs e)
        {
            if (tbAgreementInvPromiseNo2.Text != "")
            {
                // Agreement numbers must stay below 1,000,000. Non-numeric text gets the same
                // tip.
                decimal promiseNo;
                if (!decimal.TryParse(tbAgreementInvPromiseNo2.Text, out promiseNo) || promiseNo >= 1000000)
                {
                    showTip("协议编号应小于100万，请重新输入！");
                }
            }
        }

        /// <summary>
        /// Validates and sends an agreement buy order. The checks run in a fixed order: code,
        /// nonzero price, nonzero amount, counterparty account, seat, agreement number, then the
        /// amount against the maximum. The first check that fails shows its tip, re-enables the
        /// button and returns.
        /// </summary>
        private void btnAgreement2_Click(object sender, System.EventArgs e)
        {
            // The button is disabled first so a second click cannot send a duplicate order while
            // this one is being checked or confirmed. Every exit path below turns it back on.
            btnAgreement2.Enabled = false;

            if (getStockText() == "")
            {
                showTip(string.Format("请输入要买入的{0}代码！", GlobalData.productName));
                btnAgreement2.Enabled = true;
                return;
            }

            if (nudAgreementPrice2.Value == 0)
            {
                showTip("买入价格不能为0，请重新输入！");
                btnAgreement2.Enabled = true;
                return;
            }

            if (nudAgreementBuyAmount2.Value == 0)
            {
                showTip("买入数量不能为0，请重新输入！");
                btnAgreement2.Enabled = true;
                return;
            }

            if (tbAgreementAccount.Text == "")
            {
                showTip("对方账号不能为空，请重新输入！");
                btnAgreement2.Enabled = true;
                return;
            }

            if (tbAgreementSeatNo.Text == "")
            {
                showTip("对方席位不能为空，请重新输入！");
                btnAgreement2.Enabled = true;
                return;
            }

            if (tbAgreementInvPromiseNo2.Text == "")
            {
                showTip("协议编号不能为空，请重新输入！");
                btnAgreement2.Enabled = true;
                return;
            }

            // decimal.MaxValue is the default, so with no maximum shown the amount limit never
            // applies. For example, an empty maximum field with an amount of 5000 passes this
            // check.
            decimal maxBuy = decimal.MaxValue;
            if ((tbAgreementMaxBuy2.Text != ""))
            {
                maxBuy = Convert.ToDecimal(tbAgreementMaxBuy2.Text);
            }

            // The lot-multiple rule and the below-1,000,000 agreement-number rule are not checked
            // again here. Those are only tips raised when the fields lose focus.
            if (nudAgreementBuyAmount2.Value > maxBuy)
            {
                showTip("买入数量不能大于最大可买，请重新输入！");
                btnAgreement2.Enabled = true;
                return;
            }

            // The confirmation text lists the direction, code, name, price with a yuan suffix, and
            // amount. The order goes out only if the user answers Yes.
            try
            {
                string enTrustMsg = "买卖方向：买入\n";
                enTrustMsg += string.Format("{0}代码：", GlobalData.productName) + getStockText() + "\n";
                enTrustMsg += string.Format("{0}名称：", GlobalData.productName) + lbAgreementName2.Text + "\n";
                enTrustMsg += "委托价格：" + nudAgreementPrice2.Value + "(元)\n";
                enTrustMsg += "委托数量：" + nudAgreementBuyAmount2.Value + "\n";
                enTrustMsg += "\n\n确定要发出委托吗？";

                DialogResult dlg = MessageUtility.ShowTipsYesNo(enTrustMsg);

                if (dlg == DialogResult.Yes)
                {
                    // The market code is looked up only after confirmation. An empty result stops
                    // the order and reports the failure in the status line, not in a dialog.
                    string transCode = getOtcexchType(getStockText());
                    if (transCode == "")
                    {
                        sstUserInfo(string.Format("该{0}权益市场查询失败！", GlobalData.productName));
                        btnAgreement2.Enabled = true;
                        return;
                    }
                    // After a No answer or a sent order, control falls through and the button is
                    // re-enabled.
                    buyAgreementQuery(transCode, false);
                }

                btnAgreement2.Enabled = true;
            }
            catch (Exception ex)
            {
                // Whatever the failure, the user is told and the button is re-enabled.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                else
                {
                    showTip("买入委托失败，请重试！");
                }
                btnAgreement2.Enabled = true;
            }
        }

        /// <summary>
        /// Same select-on-focus behaviour as the buy amount spinner.
        /// </summary>
        private void nudAgreeSellAmount2_Enter(object sender, System.EventArgs e)
        {
            nudAgreeSellAmount2.Select(0, 10);
        }

        /// <summary>
        /// Sell-side lot check. For example, 1230 with sellUnit 100 leaves 30 and warns. It is
        /// skipped while sellUnit is 0.
        /// </summary>
        private void nudAgreeSellAmount2_Leave(object sender, System.EventArgs e)
        {
            if (sellUnit == 0) return;

            if (nudAgreeSellAmount2.Value % sellUnit != 0)
            {
                showTip("卖出数量必须是" + sellUnit + "的整数倍，请重新输入！");
            }
        }

        private void nudAgreeSellPrice2_Enter(object sender, System.EventArgs e)
        {
            nudAgreeSellPrice2.Select(0, 10);
        }

        /// <summary>
        /// This is the sell counterpart of tbAgreementCode2_ValueChanged. It also calls getCCAmount
        /// for the code before setting the units.
        /// </summary>
        private void tbAgreeCode2_ValueChanged(object sender, Alnonex.Framework.EvviTor.ComboBoxValueChangedEventArgs e)
        {
            if (tbAgreeCode2.Value.Length == 6)
            {
                if (!isLegelStockNo(tbAgreeCode2.Value)) return;

                btnAgreeSell2.Enabled = false;
                initSCOtherInfoBuy(getStockText(), "agreementSell");
                getCCAmount(getStockText());
                // The sell lot unit comes from the same getBuyUnit call as on the buy side, so
                // both sides use one lot size per product.
                sellUnit = tradeBizUnity.getBuyUnit(getStockText());
                nudAgreeSellAmount2.Increment = sellUnit;
                sellFloatnum = tradeBizUnity.getFloatnum(getStockText());
                nudAgreeSellPrice2.Increment = sellFloatnum;
            }
        }

        /// <summary>
        /// This mirrors btnAgreement2_Click for selling. The checks run in the same order against
        /// the sell controls, and the amount is compared with the maximum sellable instead, after
        /// which sellAgreementQuery is called.
        /// </summary>
        private void btnAgreeSell2_Click(object sender, System.EventArgs e)
        {
            btnAgreeSell2.Enabled = false;

            if (getStockText() == "")
            {
                showTip(string.Format("请输入要卖出的{0}代码！", GlobalData.productName));
                btnAgreeSell2.Enabled = true;
                return;
            }

            if (nudAgreeSellPrice2.Value == 0)
            {
                showTip("卖出价格不能为0，请重新输入！");
                btnAgreeSell2.Enabled = true;
                return;
            }

            if (nudAgreeSellAmount2.Value == 0)
            {
                showTip("卖出数量不能为0，请重新输入！");
                btnAgreeSell2.Enabled = true;
                return;
            }

            if (tbAgreeAccount.Text == "")
            {
                showTip("对方账号不能为空，请重新输入！");
                btnAgreeSell2.Enabled = true;
                return;
            }

            if (tbAgreeSeatNo.Text == "")
            {
                showTip("对方席位不能为空，请重新输入！");
                btnAgreeSell2.Enabled = true;
                return;
            }

            if (tbAgreeInvPromiseNo2.Text == "")
            {
                showTip("协议编号不能为空，请重新输入！");
                btnAgreeSell2.Enabled = true;
                return;
            }

            // As on the buy side, an empty maximum-sellable field leaves the limit at
            // decimal.MaxValue and never blocks the order.
            decimal maxSell = decimal.MaxValue;
            if ((tbAgreeMaxSell2.Text != ""))
            {
                maxSell = Convert.ToDecimal(tbAgreeMaxSell2.Text);
            }

            if (nudAgreeSellAmount2.Value > maxSell)
            {
                showTip("卖出数量不能大于最大可卖，请重新输入！");
                btnAgreeSell2.Enabled = true;
                return;
            }

            try
            {
                string enTrustMsg = "买卖方向：卖出\n";
                enTrustMsg += string.Format("{0}代码：", GlobalData.productName) + getStockText() + "\n";
                enTrustMsg += string.Format("{0}名称：", GlobalData.productName) + lbAgreeName2.Text + "\n";
                enTrustMsg += "委托价格：" + nudAgreeSellPrice2.Value + "(元)\n";
                enTrustMsg += "委托数量：" + nudAgreeSellAmount2.Value + "\n";
                enTrustMsg += "\n\n确定要发出委托吗？";

                DialogResult dlg = MessageUtility.ShowTipsYesNo(enTrustMsg);
                if (dlg == DialogResult.Yes)
                {
                    // The market code is looked up after the Yes answer. An empty code ends the
                    // order with a status message and re-enables the button.
                    string transCode = getOtcexchType(getStockText());
                    if (transCode == "")
                    {
                        sstUserInfo(string.Format("该{0}权益市场查询失败！", GlobalData.productName));
                        btnAgreeSell2.Enabled = true;
                        return;
                    }
                    sellAgreementQuery(transCode, false);
                }

                btnAgreeSell2.Enabled = true;
            }
            catch (Exception ex)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                else
                {
                    showTip("卖出委托失败，请重试！");
                }
                btnAgreeSell2.Enabled = true;
            }
        }

        /// <summary>
        /// The sell fill-max button works like hsButton11_Click. It clears the spinner, and if a
        /// maximum is shown it fills in that maximum rounded down to whole lots.
        /// </summary>
        private void hsButton9_Click(object sender, System.EventArgs e)
        {
            nudAgreeSellAmount2.Clear();
            if (tbAgreeMaxSell2.Text != "")
            {
                decimal temp = Convert.ToDecimal(tbAgreeMaxSell2.Text);
                // Rounds the maximum sellable amount down to a whole lot, e.g. 2370 with unit 100
                // gives 2300. The remainder throws if sellUnit is still 0.
                nudAgreeSellAmount2.Value = temp - (temp % sellUnit);
            }
        }

        private void tbAgreeInvPromiseNo2_Leave(object sender, System.EventArgs e)
        {
            if (tbAgreeInvPromiseNo2.Text != "")
            {
                // This is the same below-1,000,000 rule as on the buy side, with the same tip for
                // non-numeric text. It only warns and does not block submitting.
                decimal promiseNo;
                if (!decimal.TryParse(tbAgreeInvPromiseNo2.Text, out promiseNo) || promiseNo >= 1000000)
                {
                    showTip("协议编号应小于100万，请重新输入！");
                }
            }
        }


        /// <summary>
        /// The context-menu cancel shares one path with double-clicking a row in the revoke grid,
        /// passing on the menu's own sender and event arguments.
        /// </summary>
        private void toolStripMenuItemCancel_Click(object sender, EventArgs e)
        {
            dgvRevokeDealView_DoubleClick(sender, e);
        }

        private void toolStripMenuItemOrder_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Exports the price-buy grid through a modal export dialog with one sheet title.
        /// btnAllOut_Click also calls this when the price-buy panel is showing.
        /// </summary>
        private void btnPriceOut_Click(object sender, System.EventArgs e)
        {
            DataGridViewExportForm dgvExportForm = new DataGridViewExportForm(dgvPriceBuy, new string[] { "定价申报记录" });
            dgvExportForm.ShowDialog();
        }

        /// <summary>
        /// Both price-panel refresh buttons query with an empty code. The agreement panels use "6S"
        /// and "6B" instead.
        /// </summary>
        private void btnPriceFresh_Click(object sender, System.EventArgs e)
        {
            priceTradeQuery("");
        }

        private void btnPriceSOut_Click(object sender, System.EventArgs e)
        {
            DataGridViewExportForm dgvExportForm = new DataGridViewExportForm(dgvPriceSell, new string[] { "定价申报记录" });
            dgvExportForm.ShowDialog();
        }

        private void btnPriceSFresh_Click(object sender, System.EventArgs e)
        {
            priceTradeQuery("");
        }

        private void btnAgreementOut_Click(object sender, System.EventArgs e)
        {
            DataGridViewExportForm dgvExportForm = new DataGridViewExportForm(dgvAgreementBuy, new string[] { "定价卖申报记录" });
            dgvExportForm.ShowDialog();
        }

        /// <summary>
        /// Uses the same code as the first load in btnTopAgreementBuy_Click, so a refresh brings
        /// back the same set of orders.
        /// </summary>
        private void btnAgreementFresh_Click(object sender, System.EventArgs e)
        {
            priceTradeQuery("6S");
        }

        private void btnAgreementSOut_Click(object sender, System.EventArgs e)
        {
            DataGridViewExportForm dgvExportForm = new DataGridViewExportForm(dgvAgreementSell, new string[] { "定价买申报记录" });
            dgvExportForm.ShowDialog();
        }

        private void btnAgreementSFresh_Click(object sender, System.EventArgs e)
        {
            priceTradeQuery("6B");
        }

        /// <summary>
        /// Exports the grid of whichever panel is visible. There are two separate if-chains. The
        /// first handles the three hold panels and the second handles every other panel, so one
        /// click can open two dialogs one after the other when a hold panel and another panel are
        /// both visible.
        /// </summary>
        private void btnAllOut_Click(object sender, System.EventArgs e)
        {
            // Nothing is exported while the lower half of hsSplitContainer2 is collapsed.
            if (hsSplitContainer2.Panel2Collapsed == true) return;

            // ef serves the ExportForm branches and dgvExportForm serves the
            // DataGridViewExportForm branches. Each branch creates a new dialog and does not reuse
            // the other.
            ExportForm ef = null;
            Alnonex.Framework.UIFrame.DataGridViewExportForm dgvExportForm = null;

            if (hsPanelBuy.Visible == true)
            {
                ef = new ExportForm("持仓记录", dgvHoldAmountView);
                ef.StartPosition = FormStartPosition.Manual;
                // Centres the dialog using this control's size. For example, a width of 1000 and a
                // form width of 400 give x = (1000 - 400) / 2 = 300. Integer division drops
                // halves, so 1001 also gives 300.
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();

            }
            else if (hsPanelSell.Visible == true)
            {
                ef = new ExportForm("持仓记录", dgvHoldAmountView1);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();

            }
            else if (hsPanelBuyAndSell.Visible == true)
            {
                ef = new ExportForm("持仓记录", dgvHoldAmountView9);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();

            }

            // Only the first visible panel in this chain is exported, so the order of the tests
            // decides the choice when more than one panel is visible.
            if (hsPanelMaiDanBuy.Visible == true)
            {
                dgvExportForm = new DataGridViewExportForm(dgvMaiDanBuy, new string[] { "预埋单记录" });
                dgvExportForm.ShowDialog();
            }
            else if (hsPanelMaiDanSell.Visible == true)
            {
                dgvExportForm = new DataGridViewExportForm(dgvMaiDanSell, new string[] { "预埋单记录" });
                dgvExportForm.ShowDialog();
            }
            else if (hsPanelCancle.Visible == true)
            {
                // These branches pass nulls to the panel's own export handler. They rely on those
                // handlers not reading sender or e.
                btnCDOut_Click(null, null);
            }
            else if (hsPanelHold.Visible == true)
            {
                btnCCOut_Click(null, null);
            }
            else if (hsPanelNowDayOrder.Visible == true)
            {
                btnDDOut_Click(null, null);
            }
            else if (hsPanelNowDayDeal.Visible == true)
            {
                btnCJOut_Click(null, null);
            }
            else if (hsPanelHistoryOrder.Visible == true)
            {
                ef = new ExportForm("历史委托记录", dgvHistoryOrderView);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();

            }
            else if (hsPanelHistoryDeal.Visible == true)
            {
                ef = new ExportForm("历史成交记录", dgvHistoryDealView);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();

            }
            else if (hsPanelBankToEx.Visible == true)
            {
                ef = new ExportForm("入金记录", dgvPaymentQueryView1);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();
            }
            else if (hsPanelExToBank.Visible == true)
            {
                ef = new ExportForm("出金记录", dgvPaymentQueryView2);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();
            }
            else if (hsPanelTransfer.Visible == true)
            {
                ef = new ExportForm("出入金记录流水", dgvPaymentHisToryQueryView);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();
            }
            else if (hsPanelPeihao.Visible == true)
            {
                ef = new ExportForm("配号信息", dgvPeiHaoView);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();
            }
            else if (hsPanelZhongQian.Visible == true)
            {
                ef = new ExportForm("中签信息", dgvZhongQianView);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();
            }
            else if (hsPanelBankToExHK.Visible == true)
            {
                ef = new ExportForm("入金记录", dgvPaymentQueryHK1View);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();
            }
            else if (hsPanelExToBankHK.Visible == true)
            {
                ef = new ExportForm("出金记录", dgvPaymentQueryHK2View);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();
            }
            else if (hsPanelTransferHK.Visible == true)
            {
                ef = new ExportForm("出入金历史记录流水", dgvPaymentHisToryQueryHKView);
                ef.StartPosition = FormStartPosition.Manual;
                ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
                ef.ShowDialog();
            }
            else if (hsPanelPriceBuy.Visible == true)
            {
                btnPriceOut_Click(null, null);
            }
            else if (hsPanelPriceSell.Visible == true)
            {
                btnPriceSOut_Click(null, null);
            }
            else if (hsPanelAgreementBuy.Visible == true)
            {
                btnAgreementOut_Click(null, null);
            }
            else if (hsPanelAgreementSell.Visible == true)
            {
                btnAgreementSOut_Click(null, null);
            }
            else if (hsPanelShenGou.Visible == true)
            {
                // The last two panels use grid views, not DataGridViews, so they go through
                // showOutForm.
                showOutForm("可申购代码记录", dgvShenGouView);
            }
            else if (hsPanelShenGouFund.Visible == true)
            {
                showOutForm("申购记录", dgvShenGouFundView);
            }
        }

        /// <summary>
        /// Opens a modal ExportForm for a grid view, centred with the same arithmetic as the inline
        /// branches in btnAllOut_Click.
        /// </summary>
        private void showOutForm(String text, DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            ExportForm ef = new ExportForm(text, gridView);
            ef.StartPosition = FormStartPosition.Manual;
            ef.Location = new Point(Convert.ToInt32((this.Width - ef.Size.Width) / 2), Convert.ToInt32((this.Height - ef.Size.Height) / 2));
            ef.ShowDialog();
        }

        /// <summary>
        /// Turns raw codes in the sell grid into display text while leaving the bound data
        /// unchanged. The grid must contain the columns "YXMMLB", "YXJLZT" and "YXSBJG", because
        /// each test reads the index of a named column.
        /// </summary>
        private void dgvAgreementSell_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Setting FormattingApplied tells the grid that e.Value is already the final display
            // value, so it skips its own conversion.
            if (dgvAgreementSell.Columns["YXMMLB"].Index == e.ColumnIndex)
            {
                e.Value = TradeDataDic.getTransType(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if(dgvAgreementSell.Columns["YXJLZT"].Index == e.ColumnIndex)
            {
                e.Value = TradeDataDic.getRecordStatus(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvAgreementSell.Columns["YXSBJG"].Index == e.ColumnIndex)
            {
                // An empty price cell returns early and keeps its raw value. This works because
                // the price test is the last one in the method.
                if (Convert.ToString(e.Value) == "") return;
                // Prices show with exactly two decimals. For example, 12.5 becomes "12.50" and
                // 3.456 becomes "3.46".
                e.Value = string.Format("{0:0.00}", Convert.ToDecimal(e.Value));
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Same code-to-text and two-decimal price formatting as the sell grid, applied to the
        /// three named columns of the buy grid.
        /// </summary>
        private void dgvAgreementBuy_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvAgreementBuy.Columns["YXMMLB"].Index == e.ColumnIndex)
            {
                e.Value = TradeDataDic.getTransType(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvAgreementBuy.Columns["YXJLZT"].Index == e.ColumnIndex)
            {
                e.Value = TradeDataDic.getRecordStatus(Convert.ToString(e.Value));
                e.FormattingApplied = true;
            }
            if (dgvAgreementBuy.Columns["YXSBJG"].Index == e.ColumnIndex)
            {
                if (Convert.ToString(e.Value) == "") return;
                e.Value = string.Format("{0:0.00}", Convert.ToDecimal(e.Value));
                e.FormattingApplied = true;
            }
        }
    }
}
