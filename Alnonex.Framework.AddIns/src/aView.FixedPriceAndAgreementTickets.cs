/*
 * Handles the WinForms events of the fixed-price and agreement order panels, on both the buy and
 * sell sides. Each panel fills its quantity box from a read-only maximum, either in full or
 * divided by 2 to 5, and rounds it down to the lot unit held in buyUnit or sellUnit. The agreement
 * code handlers load those units and the price steps from tradeBizUnity once a six-character code
 * is accepted. The fraction buttons and Leave checks depend on those values. Each submit button
 * disables itself, validates in a fixed order, asks for confirmation, resolves the market type
 * with getOtcexchType, and passes it to a per-panel query method.
 */
namespace Alnonex.Framework.AddIns
{
using AddIns_Global_View;
    using Alnonex.Framework.AddIn;
    using Alnonex.Framework.AddIn.WinForms;
    using Alnonex.Framework.Client;
    using Alnonex.Framework.EvviTor;
    using Alnonex.Framework.IoC;
    using Alnonex.Framework.MVP;
    using Alnonex.Framework.Quote;
    using Alnonex.Framework.UIFrame;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.XPath;
    using DevExpress.XtraNavBar;
    
    public partial class aView : AddInPartBase 
    {
        
        /// <summary>
        /// Selecting 10 characters from position 0 on entry highlights the current value, so the
        /// first keystroke replaces it instead of appending to it.
        /// </summary>
        private void nudPriceBuy_Enter(object sender, EventArgs e)
        {
            nudPriceBuy.Select(0, 10);
        }
        /// <summary>
        /// Fills the amount with the whole buyable maximum. Unlike the fraction buttons, it passes
        /// null to setPriceRadioButton and does not Clear nudPriceAmount first.
        /// </summary>
        private void hsButton14_Click(object sender, EventArgs e)
        {
            this.setPriceRadioButton(null);
            // With an empty maximum, nudPriceAmount keeps whatever value it already had.
            if (this.tbPriceMaxBuy.Text != "")
            {
                decimal fractionOfMax = Convert.ToDecimal(this.tbPriceMaxBuy.Text);
                // Rounds the maximum down to a whole multiple of the lot unit buyUnit, e.g. max
                // 1250 with unit 100 gives 1250 - 50 = 1200. A buyUnit of zero throws
                // DivideByZeroException here, and non-numeric text in tbPriceMaxBuy throws
                // FormatException, since neither is caught.
                this.nudPriceAmount.Value = fractionOfMax - (fractionOfMax % this.buyUnit);
            }
        }
        /// <summary>
        /// Halves the buyable maximum and rounds down to buyUnit. For example, max 1250 with unit
        /// 100 gives 625 - 25 = 600. Clear runs first, so an empty maximum leaves the amount blank
        /// instead of stale.
        /// </summary>
        private void hsRadioButton20_Click(object sender, EventArgs e)
        {
            this.setPriceRadioButton(this.hsRadioButton20);
            this.nudPriceAmount.Clear();
            if (this.tbPriceMaxBuy.Text != "")
            {
                decimal fractionOfMax = Convert.ToDecimal(this.tbPriceMaxBuy.Text) / 2M;
                this.nudPriceAmount.Value = fractionOfMax - (fractionOfMax % this.buyUnit);
            }
        }
        private void hsRadioButton19_Click(object sender, EventArgs e)
        {
            this.setPriceRadioButton(this.hsRadioButton19);
            this.nudPriceAmount.Clear();
            if (this.tbPriceMaxBuy.Text != "")
            {
                // A third of the maximum, where the remainder also strips the fractional part. For
                // example, 1000 / 3 = 333.33…, whose remainder by 100 is 33.33…, so the result is
                // 300.
                decimal fractionOfMax = Convert.ToDecimal(this.tbPriceMaxBuy.Text) / 3M;
                this.nudPriceAmount.Value = fractionOfMax - (fractionOfMax % this.buyUnit);
            }
        }
        private void hsRadioButton18_Click(object sender, EventArgs e)
        {
            this.setPriceRadioButton(this.hsRadioButton18);
            this.nudPriceAmount.Clear();
            if (this.tbPriceMaxBuy.Text != "")
            {
                // A quarter of the maximum: 1000 / 4 = 250, and 250 - 50 = 200 with unit 100.
                decimal fractionOfMax = Convert.ToDecimal(this.tbPriceMaxBuy.Text) / 4M;
                this.nudPriceAmount.Value = fractionOfMax - (fractionOfMax % this.buyUnit);
            }
        }
        private void hsRadioButton17_Click(object sender, EventArgs e)
        {
            this.setPriceRadioButton(this.hsRadioButton17);
            this.nudPriceAmount.Clear();
            if (this.tbPriceMaxBuy.Text != "")
            {
                // A fifth of the maximum: 1000 / 5 = 200, which has remainder 0 with unit 100 and
                // is kept as is.
                decimal fractionOfMax = Convert.ToDecimal(this.tbPriceMaxBuy.Text) / 5M;
                this.nudPriceAmount.Value = fractionOfMax - (fractionOfMax % this.buyUnit);
            }
        }
        private void nudPriceAmount_Enter(object sender, EventArgs e)
        {
            nudPriceAmount.Select(0, 10);
        }
        /// <summary>
        /// Only warns when the amount is not a whole multiple of buyUnit. The typed value stays,
        /// and btnPriceBuy_Click does not repeat this check. The empty zero-unit branch keeps the
        /// modulo from dividing by zero.
        /// </summary>
        private void nudPriceAmount_Leave(object sender, EventArgs e)
        {
            if (this.buyUnit == 0M)
            {
            }
            else if (((this.nudPriceAmount.Value % this.buyUnit) != 0M))
            {
                this.showTip("买入数量必须是" + this.buyUnit + "的整数倍，请重新输入！");
            }
        }
        /// <summary>
        /// Checks run in this order: code present, price non-zero, amount non-zero, amount within
        /// the maximum. Then the confirmation dialog appears, and only after the user answers Yes
        /// is the market type looked up. Each failed step shows its message and re-enables the
        /// button.
        /// </summary>
        private void btnPriceBuy_Click(object sender, EventArgs e)
        {
            // Disabling the button at once stops a second click from starting another order while
            // the dialog or query is running. Every exit path below sets it back to enabled.
            this.btnPriceBuy.Enabled = false;
            if (this.getStockText() == "")
            {
                this.showTip(string.Format("请输入要买入的{0}代码！", GlobalData.productName));
                this.btnPriceBuy.Enabled = true;
            }
            else if (this.nudPriceBuy.Value == 0M)
            {
                this.showTip("买入价格不能为0，请重新输入！");
                this.btnPriceBuy.Enabled = true;
            }
            else if (this.nudPriceAmount.Value == 0M)
            {
                this.showTip("买入数量不能为0，请重新输入！");
                this.btnPriceBuy.Enabled = true;
            }
            else
            {
                // decimal.MaxValue makes the upper-bound check always pass when the maximum box is
                // empty, so empty means no limit. Non-numeric text there throws FormatException
                // outside the try block, so it is not caught.
                decimal num = decimal.MaxValue;
                if (this.tbPriceMaxBuy.Text != "")
                {
                    num = Convert.ToDecimal(this.tbPriceMaxBuy.Text);
                }
                // An amount equal to the maximum is accepted; only a strictly larger one is
                // rejected.
                if (this.nudPriceAmount.Value > num)
                {
                    this.showTip("买入数量不能大于最大可买，请重新输入！");
                    this.btnPriceBuy.Enabled = true;
                }
                else
                {
                    try
                    {
                        // Builds the confirmation text from direction, code, the name in
                        // lbPriceName, the price with a yuan suffix, and the quantity.
                        string content = "买卖方向：买入\n";
                        content = content + string.Format("{0}代码：", GlobalData.productName) + this.getStockText() + "\n";
                        content = content + string.Format("{0}名称：", GlobalData.productName) + this.lbPriceName.Text + "\n";
                        content = content + "委托价格：" + this.nudPriceBuy.Value + "(元)\n";
                        // The "{0:0}" format prints the quantity with no decimal places. For
                        // example, 600.00 is shown as 600; the other panels print Value
                        // unformatted.
                        content = content + "委托数量：" + string.Format("{0:0}", this.nudPriceAmount.Value) + "\n";
                        content = content + "\n\n确定要发出委托吗？";
                        if (DialogResult.Yes == MessageUtility.ShowTipsYesNo(content))
                        {
                            // An empty market type is reported in the status line through
                            // sstUserInfo instead of as a tip.
                            string otcexchType = this.getOtcexchType(this.getStockText());
                            if (otcexchType == "")
                            {
                                this.sstUserInfo(string.Format("该{0}权益市场查询失败！", GlobalData.productName));
                                this.btnPriceBuy.Enabled = true;
                            }
                            else if (isQuickTradeBuy == false)
                            {
                                this.buyPriceQuery(otcexchType);
                            }
                        }
                        // Reached both when the user declines the dialog and after the order query
                        // has been made.
                        this.btnPriceBuy.Enabled = true;
                    }
                    catch (Exception)
                    {
                        // Any exception during confirmation or sending is reported: a lost
                        // trading link in the status line, any other failure as a tip. The button
                        // is then re-enabled.
                        if (!this.T2.Connected)
                        {
                            this.sstUserInfo("交易通讯断开，请重新连接！");
                        }
                        else
                        {
                            this.showTip("买入委托失败，请重试！");
                        }
                        this.btnPriceBuy.Enabled = true;
                    }
                }

            }
        }

        /// <summary>
        /// Same select-on-entry behaviour as nudPriceBuy_Enter, for the sell price.
        /// </summary>
        private void nudPriceSSell_Enter(object sender, EventArgs e)
        {
            nudPriceSSell.Select(0, 10);
        }

        /// <summary>
        /// Same select-on-entry behaviour for the sell amount.
        /// </summary>
        private void nudPriceSAmount_Enter(object sender, EventArgs e)
        {
            nudPriceSAmount.Select(0, 10);
        }

        private void nudPriceSAmount_Leave(object sender, EventArgs e)
        {
            // Same zero-unit guard as on the buy side, with sellUnit as the sell lot unit.
            if (this.sellUnit == 0M)
            {
            }
            else if (((this.nudPriceSAmount.Value % this.sellUnit) != 0M))
            {
                this.showTip("卖出数量必须是" + this.sellUnit + "的整数倍，请重新输入！");
            }
        }

        private void hsRadioButton24_Click(object sender, EventArgs e)
        {
            this.setSellPriceRadioButton(this.hsRadioButton24);
            this.nudPriceSAmount.Clear();
            // Clear has already run, so an empty tbPriceSMaxSell leaves the sell amount blank.
            if (this.tbPriceSMaxSell.Text != "")
            {
                decimal fractionOfMax = Convert.ToDecimal(this.tbPriceSMaxSell.Text) / 2M;
                // Half the sellable maximum, rounded down to the sell lot unit, e.g. 1250 / 2 =
                // 625, minus 25 gives 600 with unit 100. A zero sellUnit throws here.
                this.nudPriceSAmount.Value = fractionOfMax - (fractionOfMax % this.sellUnit);
            }
        }
        private void hsRadioButton23_Click(object sender, EventArgs e)
        {
            this.setSellPriceRadioButton(this.hsRadioButton23);
            this.nudPriceSAmount.Clear();
            if (this.tbPriceSMaxSell.Text != "")
            {
                // A third of the sellable maximum: 900 / 3 = 300, which has remainder 0 with unit
                // 100 and is kept.
                decimal fractionOfMax = Convert.ToDecimal(this.tbPriceSMaxSell.Text) / 3M;
                this.nudPriceSAmount.Value = fractionOfMax - (fractionOfMax % this.sellUnit);
            }
        }

        private void hsRadioButton22_Click(object sender, EventArgs e)
        {
            this.setSellPriceRadioButton(this.hsRadioButton22);
            this.nudPriceSAmount.Clear();
            if (this.tbPriceSMaxSell.Text != "")
            {
                // A quarter of the sellable maximum: 1250 / 4 = 312.5, and the remainder 12.5 by
                // 100 leaves 300.
                decimal fractionOfMax = Convert.ToDecimal(this.tbPriceSMaxSell.Text) / 4M;
                this.nudPriceSAmount.Value = fractionOfMax - (fractionOfMax % this.sellUnit);
            }
        }

        private void hsRadioButton21_Click(object sender, EventArgs e)
        {
            this.setSellPriceRadioButton(this.hsRadioButton21);
            this.nudPriceSAmount.Clear();
            if (this.tbPriceSMaxSell.Text != "")
            {
                // A fifth of the sellable maximum: 1250 / 5 = 250, which becomes 200 with unit
                // 100.
                decimal fractionOfMax = Convert.ToDecimal(this.tbPriceSMaxSell.Text) / 5M;
                this.nudPriceSAmount.Value = fractionOfMax - (fractionOfMax % this.sellUnit);
            }
        }

        /// <summary>
        /// Sets the full sellable maximum. Unlike the buy-side full button, it clears first; for
        /// example, 1250 becomes 1200 with unit 100.
        /// </summary>
        private void hsButton16_Click(object sender, EventArgs e)
        {
            this.setSellPriceRadioButton(null);
            this.nudPriceSAmount.Clear();
            if (this.tbPriceSMaxSell.Text != "")
            {
                decimal fractionOfMax = Convert.ToDecimal(this.tbPriceSMaxSell.Text);
                this.nudPriceSAmount.Value = fractionOfMax - (fractionOfMax % this.sellUnit);
            }
        }

        /// <summary>
        /// Follows the same validation and confirmation path as btnPriceBuy_Click, using the sell
        /// controls. It has no isQuickTradeBuy gate, prints the quantity unformatted, and returns
        /// from inside the try when the market lookup fails.
        /// </summary>
        private void btnPriceSSell_Click(object sender, EventArgs e)
        {
            this.btnPriceSSell.Enabled = false;
            if (this.getStockText() == "")
            {
                this.showTip(string.Format("请输入要卖出的{0}代码！", GlobalData.productName));
                this.btnPriceSSell.Enabled = true;
            }
            else if (this.nudPriceSSell.Value == 0M)
            {
                this.showTip("卖出价格不能为0，请重新输入！");
                this.btnPriceSSell.Enabled = true;
            }
            else if (this.nudPriceSAmount.Value == 0M)
            {
                this.showTip("卖出数量不能为0，请重新输入！");
                this.btnPriceSSell.Enabled = true;
            }
            else
            {
                // An empty tbPriceSMaxSell means no upper bound, as on the buy side. Non-numeric
                // text throws outside the try block.
                decimal num = decimal.MaxValue;
                if (this.tbPriceSMaxSell.Text != "")
                {
                    num = Convert.ToDecimal(this.tbPriceSMaxSell.Text);
                }
                if (this.nudPriceSAmount.Value > num)
                {
                    this.showTip("卖出数量不能大于最大可卖，请重新输入！");
                    this.btnPriceSSell.Enabled = true;
                }
                else
                {
                    string otcexchType;
                    try
                    {
                        string content = "买卖方向：卖出\n";
                        content = content + string.Format("{0}代码：", GlobalData.productName) + this.getStockText() + "\n";
                        content = content + string.Format("{0}名称：", GlobalData.productName) + this.lbPriceSName.Text + "\n";
                        content = content + "委托价格：" + this.nudPriceSSell.Value + "(元)\n";
                        content = content + "委托数量：" + this.nudPriceSAmount.Value + "\n";
                        content = content + "\n\n确定要发出委托吗？";
                        if (DialogResult.Yes == MessageUtility.ShowTipsYesNo(content))
                        {
                            otcexchType = this.getOtcexchType(this.getStockText());
                            if (otcexchType == "")
                            {
                                this.sstUserInfo(string.Format("该{0}权益市场查询失败！", GlobalData.productName));
                                this.btnPriceSSell.Enabled = true;
                                // Returning here skips the later re-enable, so the button has to
                                // be enabled just before.
                                return;
                            }
                            // SellPriceOprQuery runs only after a Yes answer and a non-empty
                            // market type.
                            this.SellPriceOprQuery(otcexchType);
                        }
                        this.btnPriceSSell.Enabled = true;
                    }
                    catch (Exception)
                    {
                        // A dropped T2 connection goes to the status line; any other failure shows
                        // a retry tip. Either way the button is enabled again.
                        if (!this.T2.Connected)
                        {
                            this.sstUserInfo("交易通讯断开，请重新连接！");
                        }
                        else
                        {
                            this.showTip("卖出委托失败，请重试！");
                        }
                        this.btnPriceSSell.Enabled = true;
                    }
                }

            }
        }
        /// <summary>
        /// Acts only when the code has exactly six characters and isLegelStockNo accepts it.
        /// Shorter input and rejected codes change nothing.
        /// </summary>
        private void tbAgreementCode_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (this.tbAgreementCode.Value.Length == 6)
            {
                if (!this.isLegelStockNo(this.tbAgreementCode.Value))
                {
                    return;
                }
                // The buy button is disabled here, and this handler does not enable it again.
                this.btnAgreeMentBuy.Enabled = false;
                this.initSCOtherInfoBuy(getStockText(), "agreementBuy");
                // buyUnit is the lot size that the fraction buttons round to and the Leave check
                // tests. Setting Increment makes each spinner step one lot.
                this.buyUnit = tradeBizUnity.getBuyUnit(getStockText());
                this.nupAgreementBuyAmount.Increment = this.buyUnit;
                // buyFloatnum becomes the price spinner's step, so the arrows move the price by
                // that amount.
                this.buyFloatnum = tradeBizUnity.getFloatnum(getStockText());
                this.nudAgreementBuyPrice.Increment = this.buyFloatnum;
            }
        }

        /// <summary>
        /// Each non-zero price change triggers buyAccountQuery with "1B0" and the new price. A zero
        /// price returns before anything happens.
        /// </summary>
        private void nudAgreementBuyPrice_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.nudAgreementBuyPrice.Value == 0M)
                {
                    return;
                }
                if ((this.nudAgreementBuyPrice.Value != 0M) && (this.getStockText() != ""))
                {
                    this.btnAgreeMentBuy.Enabled = false;
                    // isBuyDoubleClick suppresses exactly one query. It is reset to false right
                    // after, so the next price change queries again.
                    if (this.isBuyDoubleClick == false)
                    {
                        this.buyAccountQuery("1B0", this.nudAgreementBuyPrice.Value);
                    }
                    this.isBuyDoubleClick = false;
                }
            }
            catch (Exception)
            {
                if (!this.T2.Connected)
                {
                    this.sstUserInfo("交易通讯断开，请重新连接！");
                }
            }
        }

        /// <summary>
        /// Same select-on-entry behaviour for the agreement buy price.
        /// </summary>
        private void nudAgreementBuyPrice_Enter(object sender, EventArgs e)
        {
            nudAgreementBuyPrice.Select(0, 10);
        }

        /// <summary>
        /// Fills the agreement amount with the full buyable maximum rounded to buyUnit. For
        /// example, 1250 becomes 1200 with unit 100.
        /// </summary>
        private void hsButton4_Click(object sender, EventArgs e)
        {
            this.setAgreementRadioButton(null);
            this.nupAgreementBuyAmount.Clear();
            if (this.tbAgreementMaxBuy.Text != "")
            {
                decimal fractionOfMax = Convert.ToDecimal(this.tbAgreementMaxBuy.Text);
                this.nupAgreementBuyAmount.Value = fractionOfMax - (fractionOfMax % this.buyUnit);
            }
        }

        private void hsRadioButton4_Click(object sender, EventArgs e)
        {
            this.setAgreementRadioButton(this.hsRadioButton4);
            this.nupAgreementBuyAmount.Clear();
            if (this.tbAgreementMaxBuy.Text != "")
            {
                // Half of tbAgreementMaxBuy: 700 / 2 = 350, and 350 - 50 = 300 with unit 100.
                decimal fractionOfMax = Convert.ToDecimal(this.tbAgreementMaxBuy.Text) / 2M;
                this.nupAgreementBuyAmount.Value = fractionOfMax - (fractionOfMax % this.buyUnit);
            }
        }

        private void hsRadioButton3_Click(object sender, EventArgs e)
        {
            this.setAgreementRadioButton(this.hsRadioButton3);
            this.nupAgreementBuyAmount.Clear();
            if (this.tbAgreementMaxBuy.Text != "")
            {
                // A third: 1000 / 3 = 333.33…, which rounds down to 300.
                decimal fractionOfMax = Convert.ToDecimal(this.tbAgreementMaxBuy.Text) / 3M;
                this.nupAgreementBuyAmount.Value = fractionOfMax - (fractionOfMax % this.buyUnit);
            }
        }

        private void hsRadioButton2_Click(object sender, EventArgs e)
        {
            this.setAgreementRadioButton(this.hsRadioButton2);
            this.nupAgreementBuyAmount.Clear();
            if (this.tbAgreementMaxBuy.Text != "")
            {
                // A quarter: 1000 / 4 = 250, which rounds down to 200.
                decimal fractionOfMax = Convert.ToDecimal(this.tbAgreementMaxBuy.Text) / 4M;
                this.nupAgreementBuyAmount.Value = fractionOfMax - (fractionOfMax % this.buyUnit);
            }
        }

        private void hsRadioButton1_Click(object sender, EventArgs e)
        {
            this.setAgreementRadioButton(this.hsRadioButton1);
            this.nupAgreementBuyAmount.Clear();
            if (this.tbAgreementMaxBuy.Text != "")
            {
                // A fifth: 1000 / 5 = 200, which stays 200.
                decimal fractionOfMax = Convert.ToDecimal(this.tbAgreementMaxBuy.Text) / 5M;
                this.nupAgreementBuyAmount.Value = fractionOfMax - (fractionOfMax % this.buyUnit);
            }
        }

        /// <summary>
        /// Same select-on-entry behaviour for the agreement buy amount.
        /// </summary>
        private void nupAgreementBuyAmount_Enter(object sender, EventArgs e)
        {
            nupAgreementBuyAmount.Select(0, 10);
        }

        /// <summary>
        /// Warns without changing the value. The zero-unit branch avoids dividing by zero before a
        /// code has set buyUnit.
        /// </summary>
        private void nupAgreementBuyAmount_Leave(object sender, EventArgs e)
        {
            if (this.buyUnit == 0M)
            {
            }
            else if (((this.nupAgreementBuyAmount.Value % this.buyUnit) != 0M))
            {
                this.showTip("买入数量必须是" + this.buyUnit + "的整数倍，请重新输入！");
            }
        }

        /// <summary>
        /// Uses the fixed-price buy checks plus one more: the agreement number in
        /// tbAgreementInvPromiseNo must not be empty. That check runs after the amount checks and
        /// before the maximum check.
        /// </summary>
        private void btnAgreeMentBuy_Click(object sender, EventArgs e)
        {
            this.btnAgreeMentBuy.Enabled = false;
            if (this.getStockText() == "")
            {
                this.showTip(string.Format("请输入要买入的{0}代码！", GlobalData.productName));
                this.btnAgreeMentBuy.Enabled = true;
            }
            else if (this.nudAgreementBuyPrice.Value == 0M)
            {
                this.showTip("买入价格不能为0，请重新输入！");
                this.btnAgreeMentBuy.Enabled = true;
            }
            else if (this.nupAgreementBuyAmount.Value == 0M)
            {
                this.showTip("买入数量不能为0，请重新输入！");
                this.btnAgreeMentBuy.Enabled = true;
            }
            else if (this.tbAgreementInvPromiseNo.Text == "")
            {
                this.showTip("协议编号不能为空，请重新输入！");
                this.btnAgreeMentBuy.Enabled = true;
            }
            else
            {
                // An empty tbAgreementMaxBuy leaves no upper bound. Non-numeric text throws
                // outside the try block.
                decimal num = decimal.MaxValue;
                if (this.tbAgreementMaxBuy.Text != "")
                {
                    num = Convert.ToDecimal(this.tbAgreementMaxBuy.Text);
                }
                if (this.nupAgreementBuyAmount.Value > num)
                {
                    this.showTip("买入数量不能大于最大可买，请重新输入！");
                    this.btnAgreeMentBuy.Enabled = true;
                }
                else
                {
                    string otcexchType;
                    string content;
                    try
                    {
                        content = "买卖方向：买入\n";
                        content = content + string.Format("{0}代码：", GlobalData.productName) + this.getStockText() + "\n";
                        content = content + string.Format("{0}名称：", GlobalData.productName) + this.lbAgreementName.Text + "\n";
                        content = content + "委托价格：" + this.nudAgreementBuyPrice.Value + "(元)\n";
                        // The quantity is printed with Value's default text, not the "{0:0}"
                        // format used on the fixed-price buy panel.
                        content = content + "委托数量：" + this.nupAgreementBuyAmount.Value + "\n";
                        content = content + "\n\n确定要发出委托吗？";
                        if (DialogResult.Yes == MessageUtility.ShowTipsYesNo(content))
                        {
                            otcexchType = this.getOtcexchType(this.getStockText());
                            if (otcexchType == "")
                            {
                                this.sstUserInfo(string.Format("该{0}权益市场查询失败！", GlobalData.productName));
                                this.btnAgreeMentBuy.Enabled = true;
                                // This return skips the re-enable after the dialog, so the button
                                // is enabled just before.
                                return;
                            }
                            // buyAgreementQuery is called with the market type and true only after
                            // the user confirms.
                            this.buyAgreementQuery(otcexchType, true);
                        }
                        this.btnAgreeMentBuy.Enabled = true;
                    }
                    catch (Exception)
                    {
                        // Same failure reporting as the other submit handlers: status line when T2
                        // is disconnected, otherwise a retry tip.
                        if (!this.T2.Connected)
                        {
                            this.sstUserInfo("交易通讯断开，请重新连接！");
                        }
                        else
                        {
                            this.showTip("买入委托失败，请重试！");
                        }
                        this.btnAgreeMentBuy.Enabled = true;
                    }
                }

            }
        }

        private void tbAgreementInvPromiseNo_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same select-on-entry behaviour for the agreement number box.
        /// </summary>
        private void tbAgreementInvPromiseNo_Enter(object sender, EventArgs e)
        {
            tbAgreementInvPromiseNo.Select(0, 10);
        }

        /// <summary>
        /// Runs only for a six-character code accepted by isLegelStockNo. Unlike the agreement buy
        /// handler, it enables the button again and moves focus to the amount.
        /// </summary>
        private void tbAgreeCode_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            if (this.tbAgreeCode.Value.Length == 6)
            {
                if (!this.isLegelStockNo(this.tbAgreeCode.Value))
                {
                    return;
                }
                this.btnAgreeSell.Enabled = false;
                // When isSellDoubleClick is set, the initSCOtherInfoBuy and getCCAmount calls are
                // skipped once. The flag is cleared right after in every case.
                if (this.isSellDoubleClick == false)
                {
                    this.initSCOtherInfoBuy(getStockText(), "agreementSell");
                    this.getCCAmount(getStockText());
                }
                this.isSellDoubleClick = false;
                this.btnAgreeSell.Enabled = true;
                // sellUnit and sellFloatnum are loaded before focus moves to the amount. This
                // makes the spinner increments and the rounding of the fraction buttons match the
                // new code.
                this.sellUnit = tradeBizUnity.getBuyUnit(getStockText());
                this.nudAgreeSellAmount.Increment = this.sellUnit;
                this.sellFloatnum = tradeBizUnity.getFloatnum(getStockText());
                this.nudAgreeSellPrice.Increment = this.sellFloatnum;
                this.nudAgreeSellAmount.Focus();
            }
        }

        /// <summary>
        /// Same select-on-entry behaviour for the agreement sell price.
        /// </summary>
        private void nudAgreeSellPrice_Enter(object sender, EventArgs e)
        {
            nudAgreeSellPrice.Select(0, 10);
        }

        /// <summary>
        /// Fills the agreement sell amount with the full sellable maximum rounded to sellUnit. For
        /// example, 830 becomes 800 with unit 100.
        /// </summary>
        private void hsButton5_Click(object sender, EventArgs e)
        {
            this.setSellAgreeRadioButton(null);
            this.nudAgreeSellAmount.Clear();
            if (this.tbAgreeMaxSell.Text != "")
            {
                decimal fractionOfMax = Convert.ToDecimal(this.tbAgreeMaxSell.Text);
                this.nudAgreeSellAmount.Value = fractionOfMax - (fractionOfMax % this.sellUnit);
            }
        }

        private void hsRadioButton8_Click(object sender, EventArgs e)
        {
            this.setSellAgreeRadioButton(this.hsRadioButton8);
            this.nudAgreeSellAmount.Clear();
            if (this.tbAgreeMaxSell.Text != "")
            {
                // Half of tbAgreeMaxSell: 830 / 2 = 415, which becomes 400 with unit 100.
                decimal fractionOfMax = Convert.ToDecimal(this.tbAgreeMaxSell.Text) / 2M;
                this.nudAgreeSellAmount.Value = fractionOfMax - (fractionOfMax % this.sellUnit);
            }
        }

        private void hsRadioButton7_Click(object sender, EventArgs e)
        {
            this.setSellAgreeRadioButton(this.hsRadioButton7);
            this.nudAgreeSellAmount.Clear();
            if (this.tbAgreeMaxSell.Text != "")
            {
                // A third: 900 / 3 = 300, which has remainder 0 and is kept.
                decimal fractionOfMax = Convert.ToDecimal(this.tbAgreeMaxSell.Text) / 3M;
                this.nudAgreeSellAmount.Value = fractionOfMax - (fractionOfMax % this.sellUnit);
            }
        }

        private void hsRadioButton6_Click(object sender, EventArgs e)
        {
            this.setSellAgreeRadioButton(this.hsRadioButton6);
            this.nudAgreeSellAmount.Clear();
            if (this.tbAgreeMaxSell.Text != "")
            {
                // A quarter: 900 / 4 = 225, which becomes 200.
                decimal fractionOfMax = Convert.ToDecimal(this.tbAgreeMaxSell.Text) / 4M;
                this.nudAgreeSellAmount.Value = fractionOfMax - (fractionOfMax % this.sellUnit);
            }
        }

        private void hsRadioButton5_Click(object sender, EventArgs e)
        {
            this.setSellAgreeRadioButton(this.hsRadioButton5);
            this.nudAgreeSellAmount.Clear();
            if (this.tbAgreeMaxSell.Text != "")
            {
                // A fifth: 900 / 5 = 180, which becomes 100 with unit 100.
                decimal fractionOfMax = Convert.ToDecimal(this.tbAgreeMaxSell.Text) / 5M;
                this.nudAgreeSellAmount.Value = fractionOfMax - (fractionOfMax % this.sellUnit);
            }
        }

        /// <summary>
        /// Same select-on-entry behaviour for the agreement sell amount.
        /// </summary>
        private void nudAgreeSellAmount_Enter(object sender, EventArgs e)
        {
            nudAgreeSellAmount.Select(0, 10);
        }

        /// <summary>
        /// Same warning-only lot check as on the buy side, against sellUnit, and skipped when
        /// sellUnit is zero.
        /// </summary>
        private void nudAgreeSellAmount_Leave(object sender, EventArgs e)
        {
            if (this.sellUnit == 0M)
            {
            }
            else if (((this.nudAgreeSellAmount.Value % this.sellUnit) != 0M))
            {
                this.showTip("卖出数量必须是" + this.sellUnit + "的整数倍，请重新输入！");
            }
        }

        private void tbAgreeInvPromiseNo_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same select-on-entry behaviour for the sell agreement number.
        /// </summary>
        private void tbAgreeInvPromiseNo_Enter(object sender, EventArgs e)
        {
            tbAgreeInvPromiseNo.Select(0, 10);
        }

        /// <summary>
        /// Follows the agreement buy flow with the sell controls: code, price, amount and agreement
        /// number checks, then the maximum, then confirmation, then the market type.
        /// </summary>
        private void btnAgreeSell_Click(object sender, EventArgs e)
        {
            this.btnAgreeSell.Enabled = false;
            if (this.getStockText() == "")
            {
                this.showTip(string.Format("请输入要卖出的{0}代码！", GlobalData.productName));
                this.btnAgreeSell.Enabled = true;
            }
            else if (this.nudAgreeSellPrice.Value == 0M)
            {
                this.showTip("卖出价格不能为0，请重新输入！");
                this.btnAgreeSell.Enabled = true;
            }
            else if (this.nudAgreeSellAmount.Value == 0M)
            {
                this.showTip("卖出数量不能为0，请重新输入！");
                this.btnAgreeSell.Enabled = true;
            }
            else if (this.tbAgreeInvPromiseNo.Text == "")
            {
                this.showTip("协议编号不能为空，请重新输入！");
                this.btnAgreeSell.Enabled = true;
            }
            else
            {
                // An empty tbAgreeMaxSell means no upper bound. Non-numeric text throws before the
                // try block.
                decimal num = decimal.MaxValue;
                if (this.tbAgreeMaxSell.Text != "")
                {
                    num = Convert.ToDecimal(this.tbAgreeMaxSell.Text);
                }
                if (this.nudAgreeSellAmount.Value > num)
                {
                    this.showTip("卖出数量不能大于最大可卖，请重新输入！");
                    this.btnAgreeSell.Enabled = true;
                }
                else
                {
                    string otcexchType;
                    string content;
                    try
                    {
                        content = "买卖方向：卖出\n";
                        content = content + string.Format("{0}代码：", GlobalData.productName) + this.getStockText() + "\n";
                        content = content + string.Format("{0}名称：", GlobalData.productName) + this.lbAgreeName.Text + "\n";
                        content = content + "委托价格：" + this.nudAgreeSellPrice.Value + "(元)\n";
                        content = content + "委托数量：" + this.nudAgreeSellAmount.Value + "\n";
                        content = content + "\n\n确定要发出委托吗？";
                        if (DialogResult.Yes == MessageUtility.ShowTipsYesNo(content))
                        {
                            otcexchType = this.getOtcexchType(this.getStockText());
                            if (otcexchType == "")
                            {
                                this.sstUserInfo(string.Format("该{0}权益市场查询失败！", GlobalData.productName));
                                this.btnAgreeSell.Enabled = true;
                                // This return skips the re-enable after the dialog, so the button
                                // is enabled just before it.
                                return;
                            }
                            // sellAgreementQuery receives the market type and true, and is reached
                            // only after a Yes answer.
                            this.sellAgreementQuery(otcexchType, true);
                        }
                        this.btnAgreeSell.Enabled = true;
                    }
                    catch (Exception)
                    {
                        if (!this.T2.Connected)
                        {
                            this.sstUserInfo("交易通讯断开，请重新连接！");
                        }
                        else
                        {
                            this.showTip("卖出委托失败，请重试！");
                        }
                        this.btnAgreeSell.Enabled = true;
                    }
                }

            }
        }

        /// <summary>
        /// Switches to the fixed-price buy view. It selects navBarGroup6, highlights the matching
        /// left button, and styles the top button. It then shows the panel, attaches the five-level
        /// quote panel, clears the inputs and focuses the code box.
        /// </summary>
        private void btnTopPriceBuy_Click(object sender, EventArgs e)
        {
            this.setxPanderPanel(navBarGroup6);
            this.setBackCor(this.btnLeftPriceBuy);
            this.setButtunImage(this.btnTopPriceBuy);
            this.setButtonTag(this.btnTopPriceBuy);
            this.setTextCor(this.btnTopPriceBuy);
            this.setPanelVisible(this.hsPanelPriceBuy);
            this.addBuyAndSellFivePanel(this.hsPanel26Second);
            this.clearPriceBuyPanel();
            this.tbPriceCode.Focus();
            // Turning off AutoGenerateColumns before loading layout "6177" keeps the grid to the
            // layout's columns instead of adding one per data field.
            this.dgvPriceBuy.AutoGenerateColumns = false;
            ColumnLayoutUtility.LoadColumnLayout("6177", this.dgvPriceBuy, null);
            this.dgvPriceBuy.EnableShowRowNumber = true;
            // The delegate passed to LoadingWaitingUtility.Show sets the wait message and calls
            // priceTradeQuery with an empty string, with hsPanelPriceBuy passed as the panel.
            LoadingWaitingUtility.Show(this.hsPanelPriceBuy, delegate(LoadingWaitingTaskInfo<object> o)
            {
                o.DisplayMessage = "正在加载定价订单信息，请等待...";
                this.priceTradeQuery("");
            }, null, "正在加载定价订单信息，请等待...", true, false, null);
        }

        /// <summary>
        /// The sell counterpart of btnTopPriceBuy_Click. It uses the same layout id and the same
        /// priceTradeQuery("") call, but with the sell panel, grid and code box.
        /// </summary>
        private void btnTopPriceSell_Click(object sender, EventArgs e)
        {
            this.setxPanderPanel(navBarGroup6);
            this.setBackCor(this.btnLeftPriceSell);
            this.setButtunImage(this.btnTopPriceSell);
            this.setButtonTag(this.btnTopPriceSell);
            this.setTextCor(this.btnTopPriceSell);
            this.setPanelVisible(this.hsPanelPriceSell);
            this.addBuyAndSellFivePanel(this.hsPanel27Second);
            this.clearPriceSellPanel();
            this.tbPriceSCode.Focus();
            this.dgvPriceSell.AutoGenerateColumns = false;
            ColumnLayoutUtility.LoadColumnLayout("6177", this.dgvPriceSell, null);
            this.dgvPriceSell.EnableShowRowNumber = true;
            // Loads the order list for the sell grid the same way the buy view does, with
            // hsPanelPriceSell passed to the wait display.
            LoadingWaitingUtility.Show(this.hsPanelPriceSell, delegate(LoadingWaitingTaskInfo<object> o)
            {
                o.DisplayMessage = "正在加载定价订单信息，请等待...";
                this.priceTradeQuery("");
            }, null, "正在加载定价订单信息，请等待...", true, false, null);
        }
    }
}
