// Left out of the build: the refresh of every price ticket by quote as first written, against ticket controls this view does not have (nudPriceCurrentPrice, tbPriceType, hsLabelPrecentDropDownEdit1, ...); the view builds QuoteRefreshState (aView.35.cs) for it.
namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Data;
    using System.Threading;
    using System.Windows.Forms;

    public partial class aView
    {
        private void quoteSucc(QuoteData quoteData)
        {
            // Quotes are ignored until an account has logged in, so no panel is filled and nothing
            // is queued before login.
            if (GlobalData.account == "")
            {
                return;
            }
            // A quote is queued only when it carries a last price, or both a bid and an ask; a
            // quote with a zero last price and a missing side still updates the panels below but
            // is not queued.
            if ((quoteData.last != 0M) || ((quoteData.buypx != 0M) && (quoteData.sellpx != 0M)))
            {
                this.queue.Enqueue(quoteData);
            }
            // The work is moved to a pool thread and then marshalled back with BeginInvoke, so the
            // quote callback never blocks and every control is touched on the UI thread. The
            // handle and disposal check is repeated at each hop because the form can close between
            // them.
            if (this.IsHandleCreated && (!this.IsDisposed))
            {
            // Each nested step checks again that the form still has a handle and is not disposed,
            // since BeginInvoke on a closed form would throw.
            ThreadPool.QueueUserWorkItem(delegate (object o)
            {
                if (this.IsHandleCreated && (!this.IsDisposed))
                {
                    base.BeginInvoke((MethodInvoker)delegate
                    {
                        // Several panels can show the same code, so each block below is tested on
                        // its own and not with else-if; one quote may update more than one panel.
                        if (this.IsHandleCreated && (!this.IsDisposed))
                        {
                            if (this.hsLabelPrecentDropDownEdit1.Text.Equals(quoteData.code))
                            {
                                this.nudPriceCurrentPrice.Value = quoteData.last;
                                // The change is taken from the bid, not from the last price,
                                // against the previous close (yPrice). For example, a bid of 10.5
                                // against a close of 10 gives 0.5 here and 0.05 after division.
                                decimal num = quoteData.buypx - quoteData.yPrice;
                                decimal num2 = 0M;
                                // A zero previous close leaves the ratio at 0 instead of dividing
                                // by zero.
                                if (quoteData.yPrice != 0M)
                                {
                                    // The inner rounding is to 6 places and the outer to 4, so
                                    // 0.0512345 becomes 0.051235 and then 0.0512. The other panels
                                    // round to 4 places at once.
                                    num2 = Math.Round(Math.Round(num / quoteData.yPrice, 6), 4);
                                }
                                this.tbPriceType.Text = GlobalData.getPriceTypeOpt(quoteData.markettype);
                                this.tbPriceFluctuationIp.Text = num.ToString("0.##############");
                                this.tbPriceProgress.Text = num2.ToString("0.00") + "%";
                                // For exchange type "17" the assets text is requested with the
                                // board and trading status, and the bid and ask fields are left
                                // alone here. Other types fill both prices first and request with
                                // an empty board and status "0".
                                if (GlobalData.exchtype == "17")
                                {
                                    this.tbPriceAssets.Text = AddInGlobal.command(0x4321, GlobalData.exchtype, GlobalData.account, GlobalData.stkbd, GlobalData.trdstatus);
                                }
                                else
                                {
                                    this.nudPriceBuyPrice.Value = quoteData.buypx;
                                    this.nudPriceSellPrice.Value = quoteData.sellpx;
                                    this.tbPriceAssets.Text = AddInGlobal.command(0x4321, GlobalData.exchtype, GlobalData.account, "", "0");
                                }
                                // Only the side that matches the panel's price type is refreshed
                                // again. For market "17" it shows the previous close and not the
                                // live bid or ask.
                                if (this.tbPriceType.Text.Equals("买入"))
                                {
                                    this.nudPriceBuyPrice.Value = quoteData.buypx;
                                    if (quoteData.market.Equals("17"))
                                    {
                                        this.nudPriceBuyPrice.Value = quoteData.yPrice;
                                    }
                                }
                                else
                                {
                                    this.nudPriceSellPrice.Value = quoteData.sellpx;
                                    if (quoteData.market.Equals("17"))
                                    {
                                        this.nudPriceSellPrice.Value = quoteData.yPrice;
                                    }
                                }
                                // decimalManageC runs after each panel is filled so the new values
                                // go through the same decimal handling as the rest of the screen.
                                this.decimalManageC();
                            }
                            // Both this panel and the third price panel update only while
                            // GlobalSecretStatus is false.
                            if ((!this.GlobalSecretStatus) && this.hsLabelPrecentDropDownEdit3.Text.Equals(quoteData.code))
                            {
                                this.nudPriceSCurrentPrice.Value = quoteData.last;
                                decimal num3 = quoteData.buypx - quoteData.yPrice;
                                decimal num4 = 0M;
                                if (quoteData.yPrice != 0M)
                                {
                                    num4 = Math.Round(Math.Round(num3 / quoteData.yPrice, 4), 4);
                                }
                                this.tbPriceSFluctuationIp.Text = num3.ToString("0.##############");
                                this.tbPriceSProgress.Text = num4.ToString("0.00") + "%";
                                if (this.tbPriceSType.Text.Equals("买入"))
                                {
                                    this.nudPriceSBuyPrice.Value = quoteData.buypx;
                                }
                                else
                                {
                                    this.nudPriceSSellPrice.Value = quoteData.sellpx;
                                }
                                this.decimalManageC();
                            }
                            if (this.hsLabelPrecentDropDownEdit5.Text.Equals(quoteData.code))
                            {
                                this.nudAgreementPrice.Text = quoteData.buypx.ToString();
                                this.nudAgreementBuyAmount.Text = quoteData.buyvol.ToString();
                                this.nudAgreeSellPrice.Text = quoteData.sellpx.ToString();
                                this.nudAgreeSellAmount.Text = quoteData.sellvol.ToString();
                                // The fund fields are worked out from the text just written, so
                                // the price and volume must be set before these calls.
                                this.calAgreementBuyFund(this.nudAgreementPrice.Text, this.nudAgreementBuyAmount.Text);
                                this.calAgreeSellFund(this.nudAgreeSellPrice.Text, this.nudAgreeSellAmount.Text);
                                // When the quote brings no volume, the amount falls back to the
                                // stored default, but only if that default is not zero.
                                if ((this.nudAgreementBuyAmount.Value == 0M) && (!GlobalData.agreeBuyFund.Equals(new decimal(0))))
                                {
                                    this.nudAgreementBuyAmount.Value = GlobalData.agreeBuyFund;
                                }
                                if ((this.nudAgreeSellAmount.Value == 0M) && (!GlobalData.agreeSellAmount.Equals(new decimal(0))))
                                {
                                    this.nudAgreeSellAmount.Value = GlobalData.agreeSellAmount;
                                }
                                this.decimalManageC();
                            }
                            if (this.hsLabelPrecentDropDownEdit9.Text.Equals(quoteData.code))
                            {
                                this.nudInvestorBuyPrice.Text = quoteData.buypx.ToString();
                                this.nudInvestorBuyAmount.Text = quoteData.buyvol.ToString();
                                this.calInvestorBuyFund(this.nudInvestorBuyPrice.Text, this.nudInvestorBuyAmount.Text);
                                this.nudInvestorSellPrice.Text = quoteData.sellpx.ToString();
                                this.nudInvestorSellAmount.Text = quoteData.sellvol.ToString();
                                this.calInvestorSellFund(this.nudInvestorSellPrice.Text, this.nudInvestorSellAmount.Text);
                                // Unlike the agreement panel, this panel takes the fallback even
                                // when the stored default is zero.
                                if (this.nudInvestorBuyAmount.Value == 0M)
                                {
                                    this.nudInvestorBuyAmount.Value = GlobalData.agreeBuyFund;
                                }
                                if (this.nudInvestorSellAmount.Value == 0M)
                                {
                                    this.nudInvestorSellAmount.Value = GlobalData.agreeSellAmount;
                                }
                                this.decimalManageC();
                            }
                            if (this.hsLabelPrecentDropDownEdit13.Text.Equals(quoteData.code))
                            {
                                this.nudHuBaoBuyPrice.Text = quoteData.buypx.ToString();
                                this.nudHuBaoBuyAmount.Text = quoteData.buyvol.ToString();
                                // A zero or negative volume from the quote is replaced by the
                                // stored mutual-quote buy amount.
                                if (this.nudHuBaoBuyAmount.Value <= 0M)
                                {
                                    this.nudHuBaoBuyAmount.Value = GlobalData.houBaobuyAmount;
                                }
                                this.nudHuBaoSellPrice.Text = quoteData.sellpx.ToString();
                                this.nudHuBaoSellAmount.Text = quoteData.sellvol.ToString();
                                if ((this.nudHuBaoSellAmount.Value == 0M) && (!GlobalData.huBaoSellAmount.Equals(new decimal(0))))
                                {
                                    this.nudHuBaoSellAmount.Value = GlobalData.huBaoSellAmount;
                                }
                                this.decimalManageC();
                                // While buyAndSellIps is false, or when the first buy level has no
                                // volume, both depth grids are rebuilt from new read-only rows.
                                // Otherwise the existing rows are updated in place, and
                                // GlobalBuyAndSellIps records which path was taken.
                                if (!GlobalData.buyAndSellIps)
                                {
                                    this.hsDataGridView3.Rows.Clear();
                                    this.hsDataGridView4.Rows.Clear();
                                    DataGridViewRow dataGridViewRowBySellSetNameReadOnly = this.getDataGridViewRowBySellSetNameReadOnly();
                                    DataGridViewRow row = this.getDataGridViewRowByBuySetNameReadOnly();
                                    this.setDataGridViewBuyRow(quoteData, dataGridViewRowBySellSetNameReadOnly);
                                    this.setDataGridViewSellRow(quoteData, row);
                                    this.hsDataGridView3.Rows.Add(dataGridViewRowBySellSetNameReadOnly);
                                    this.hsDataGridView4.Rows.Add(row);
                                    this.GlobalBuyAndSellIps = true;
                                }
                                else if (quoteData.buyvol1 == 0M)
                                {
                                    if (this.hsDataGridView3.Rows.Count > 0)
                                    {
                                        this.hsDataGridView3.Rows.Clear();
                                    }
                                    if (this.hsDataGridView4.Rows.Count > 0)
                                    {
                                        this.hsDataGridView4.Rows.Clear();
                                    }
                                    DataGridViewRow row3 = this.getDataGridViewRowBySellSetNameReadOnly();
                                    DataGridViewRow row4 = this.getDataGridViewRowByBuySetNameReadOnly();
                                    this.setDataGridViewBuyRow(quoteData, row3);
                                    this.setDataGridViewSellRow(quoteData, row4);
                                    this.hsDataGridView3.Rows.Add(row3);
                                    this.hsDataGridView4.Rows.Add(row4);
                                    this.GlobalBuyAndSellIps = true;
                                }
                                else
                                {
                                    this.setDataGridViewBuyRow(quoteData);
                                    this.setDataGridViewSellRow(quoteData);
                                    this.GlobalBuyAndSellIps = false;
                                }
                                // The radio buttons decide whether the current row of each grid is
                                // locked. The flag is switched only when the state differs, so
                                // repeated quotes do not restyle the cell.
                                if (this.hsRadioButton17.Checked)
                                {
                                    if (!this.hsDataGridView3Curr.ReadOnly)
                                    {
                                        ((DataGridViewDisableCel)this.hsDataGridView3Curr.Cells["hsDataGridViewTextBoxColumn5"]).Style.Enabled = true;
                                        this.hsDataGridView3Curr.ReadOnly = true;
                                    }
                                }
                                else if (this.hsDataGridView3Curr.ReadOnly)
                                {
                                    ((DataGridViewDisableCel)this.hsDataGridView3Curr.Cells["hsDataGridViewTextBoxColumn5"]).Style.Enabled = false;
                                    this.hsDataGridView3Curr.ReadOnly = false;
                                }
                                if (this.hsRadioButton18.Checked)
                                {
                                    if (!this.hsDataGridView4Curr.ReadOnly)
                                    {
                                        ((DataGridViewDisableCel)this.hsDataGridView4Curr.Cells["hsDataGridViewTextBoxColumn15"]).Style.Enabled = true;
                                        this.hsDataGridView4Curr.ReadOnly = true;
                                    }
                                }
                                else if (this.hsDataGridView4Curr.ReadOnly)
                                {
                                    ((DataGridViewDisableCel)this.hsDataGridView4Curr.Cells["hsDataGridViewTextBoxColumn15"]).Style.Enabled = false;
                                    this.hsDataGridView4Curr.ReadOnly = false;
                                }
                            }
                            if ((!this.GlobalSecretStatus) && this.hsLabelPrecentDropDownEdit15.Text.Equals(quoteData.code))
                            {
                                this.nudPriceCurrentPrice3.Value = quoteData.last;
                                decimal d = quoteData.buypx - quoteData.yPrice;
                                decimal num6 = 0M;
                                if (quoteData.yPrice != 0M)
                                {
                                    num6 = Math.Round(Math.Round(d / quoteData.yPrice, 4), 4);
                                }
                                this.tbPriceFluctuationOp3.Text = d.ToString("0.##############");
                                this.tbPriceProgres3.Text = num6.ToString("0.00") + "%";
                                if (this.tbPriceType3.Text.Equals("买入"))
                                {
                                    this.nudPriceBuyPrice3.Value = quoteData.buypx;
                                }
                                else
                                {
                                    this.nudPriceSellPrice3.Value = quoteData.sellpx;
                                }
                                this.decimalManageC();
                            }
                        }
                    }
                    );
                }
            }
            )
            ;
            }
        }
    }
}
