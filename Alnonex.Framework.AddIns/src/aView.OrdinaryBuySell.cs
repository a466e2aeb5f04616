using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.EvviTor;
using AddIns_Global_View;
using System.Data;
using System.Data.SQLite;
using Alnonex.Framework.Communication;
using Alnonex.Framework.UIFrame;

namespace Alnonex.Framework.AddIns
{
    partial class aView
    {
        private void btnAllFresh_Click(object sender, System.EventArgs e)
        {

            bool isConfirm = true;
            // Passing the string "none" as sender skips the history order, history deal and MaiDan
            // refreshes. The chain then goes on testing the later panels instead of stopping at
            // those.
            if (sender != null && sender is string && ((string)sender).Equals("none"))
            {

                isConfirm = false;
            }



            // Nothing is refreshed while the lower panel of the split container is collapsed.
            if (hsSplitContainer2.Panel2Collapsed) return;





            // Only the first visible panel in this order is refreshed. Reordering the branches
            // changes which grid reloads when more than one panel is visible.
            if (hsPanelBuy.Visible)
            {
                getSelectIndexNew(dgvHoldAmountView);
                HoldQuery();

            }
            else if (hsPanelSell.Visible)
            {
                getSelectIndexNew(dgvHoldAmountView1);
                HoldQuery();
            }
            else if (hsPanelBuyAndSell.Visible)
            {
                getSelectIndexNew(dgvHoldAmountView9);
                HoldQuery();
            }
            else if (hsPanelCancle.Visible)
            {
                btnCDfresh_Click(null, null);
            }
            else if (hsPanelHold.Visible)
            {
                btnCCFresh_Click(null, null);
            }
            else if (hsPanelNowDayOrder.Visible)
            {
                btnDDFresh_Click(null, null);
            }
            else if (hsPanelNowDayDeal.Visible)
            {
                btnCJFresh_Click(null, null);
            }
            else if (hsPanelShenGou.Visible)
            {
                getSelectIndexNew(dgvShenGouView);
                ShenGouQuery1(AddIns_Global_View.GlobalData.TradeDate);
            }
            else if (hsPanelShenGouFund.Visible)
            {
                getSelectIndexNew(dgvShenGouFundView);
                ShenGouFundQuery();
            }
            else if (hsPanelHistoryOrder.Visible && isConfirm)
            {
                getSelectIndexNew(dgvHistoryOrderView);
                btnHistoryOrderQuery_Click(null, null);
            }
            else if (hsPanelHistoryDeal.Visible && isConfirm)
            {
                getSelectIndexNew(dgvHistoryDealView);
                hsButton24_Click(null, null);
            }
            else if (hsPanelBankToEx.Visible)
            {
                PaymentQuery();
            }
            else if (hsPanelExToBank.Visible)
            {
                PaymentQuery();
            }
            else if (hsPanelTransfer.Visible)
            {
                btnTransQuery_Click(null, null);
            }
            else if (hsPanelPeihao.Visible)
            {
                btnPeiHaoQuery_Click(null, null);
            }
            else if (hsPanelJiaoGe.Visible)
            {
                btnJiaoGeQuery_Click(null, null);
            }
            else if (hsPanelZhongQian.Visible)
            {
                btnZhongQianQuery_Click(null, null);
            }
            else if (hsPanelPriceBuy.Visible)
            {
                btnPriceFresh_Click(null, null);
            }
            else if (hsPanelPriceSell.Visible)
            {
                btnPriceSFresh_Click(null, null);
            }
            else if (hsPanelAgreementBuy.Visible)
            {
                btnAgreementFresh_Click(null, null);
            }
            else if (hsPanelAgreementSell.Visible)
            {
                btnAgreementSFresh_Click(null, null);
            }

            else if (hsPanelInvestorBuy.Visible)
            {
                // The investor and HuBao grids go through getSelectIndex, not getSelectIndexNew
                // like the other grids.
                getSelectIndex(dgvHoldAmount4);
                HoldQuery();
            }
            else if (hsPanelInvestorSell.Visible)
            {
                getSelectIndex(dgvHoldAmount5);
                HoldQuery();
            }
            else if (hsPanelMaiDanBuy.Visible && isConfirm)
            {
                getSelectIndex(dgvMaiDanBuy);
                MaiDanQuery();
            }
            else if (hsPanelMaiDanSell.Visible && isConfirm)
            {
                getSelectIndex(dgvMaiDanSell);
                MaiDanQuery();
            }
            else if (hsPanelMaker.Visible)
            {
            }
            else if (hsPanelHuBaoBuy.Visible)
            {
                getSelectIndex(dgvHoldAmount6);
                HoldQuery();
            }
            else if (hsPanelHuBaoSell.Visible)
            {
                getSelectIndex(dgvHoldAmount7);
                HoldQuery();
            }
            else if (hsPanelBankToExHK.Visible)
            {
                btnInQueryHK_Click(null, null);
            }
            else if (hsPanelExToBankHK.Visible)
            {
                btnOutQueryHK_Click(null, null);
            }
            else if (hsPanelTransferHK.Visible)
            {
                btnTransQueryHK_Click(null, null);
            }
            else if (hsPanelDelivery.Visible)
            {
                hsButton26_Click(null, null);
            }
            else if (hsPanelProductInfo.Visible)
            {
                getSelectIndexNew(dgvProductInfoView);
                requestProductInfo();
            }
            else if (hsPanelAppointmentHosting.Visible)
            {
                hsButton21_Click_1(null, null);
            }
            else
            {
            }
        }


        //代码的资料取得后，显示名称并恢复下单按钮
        private void initBuyCodeData(string stockCode, string ticketKind)
        {
            // A sell ticket only gets its button back. Buy and ShenGou tickets also get the name
            // label filled.
            if (ticketKind.Equals("generalSell"))
            {
                btnSellDeal.Enabled = true;
            }
            else if (ticketKind.Equals("generalBuy") || ticketKind.Equals("shenGou"))
            {
                // getOtcName returns "" when the code table cannot be loaded, so the label can be
                // blank while the buy button is still enabled.
                lbStockName.Text = nameMostLeng(getOtcName(stockCode));
                btnbuyOp.Enabled = true;
            }
            else
            {
                // 确定成交页的代码框（取所选定价记录的代码）
                if (ticketKind.Equals("agreementBuy") && hsTabControl1.SelectedIndex == 0)
                {
                    tbAgreementCode.Value = stockCode;
                }
                else if (ticketKind.Equals("agreementSell") && hsTabControl2.SelectedIndex == 0)
                {
                    tbAgreeCode.Value = stockCode;
                }
                // The other tickets take their name from the code's quote (quote_SendSuccess).
                quoteSuccess(GlobalData.getQuoteInfo(stockCode), null);
            }
        }

        //交易成功后，取消按钮高亮，转到当日委托查询页面
        private void tradeSuc(string stockCode)
        {
            if (IsHandleCreated && (!IsDisposed))
            {
                // Each UI step is queued to the thread pool and marshalled back with Invoke, so it
                // runs after the current handler has returned. Disposal and handle are rechecked
                // before every Invoke because the form may close between hops, and Invoke on a
                // disposed control throws.
                ThreadPool.QueueUserWorkItem(delegate
                {
                    if (!IsDisposed && IsHandleCreated) Invoke((MethodInvoker)delegate
                    {
                        // The buy button is re-enabled on both branches, before the jump or the
                        // clear.
                        ChangeButtonStatus(btnbuyOp);
                        if (autoJump())
                        {

                            if (!IsDisposed && IsHandleCreated)
                            {
                  
                                // The jump to today's orders is deferred by one more hop, so it
                                // does not run inside the Invoke that re-enabled the button.
                                ThreadPool.QueueUserWorkItem(delegate
                                {
                                    if (!IsDisposed && IsHandleCreated) Invoke((MethodInvoker)delegate
                                    {

                                        btnNowDayOrder_Click(null, null);
                                    });
                                });

                            }

                        }


                        else
                        {
                            if (!IsDisposed && IsHandleCreated)
                            {

                                ThreadPool.QueueUserWorkItem(delegate
                                {
                                    if (!IsDisposed && IsHandleCreated) Invoke((MethodInvoker)delegate
                                    {

                                        // The quick-buy flag is held only around tradeClear and
                                        // reset right after, so later getStockText calls go back
                                        // to panel-based lookup.
                                        isQuickTradeBuy = true;
                                        tradeClear("market", stockCode, "market");
                                        isQuickTradeBuy = false;

                                    });
                                });

                            }
                        }
                    });
                });
            }
        }

        //下单按钮恢复可用
        private void ChangeButtonStatus(hsButton button)
        {
            button.Enabled = true;
        }

        //下单后不清空输入（系统设置“清空输入信息”未选）时转到当日委托
        private bool autoJump()
        {
            return !tradeSystemPara.isClearInfo;
        }

        //清空买入数量，代码和价格留给下一笔
        private void tradeClear(string panel, string stockCode, string fundFlag)
        {
            nupBuyAmount.Clear();
        }

        private DataRow GetSelectedRow(hsDataGridView dataGridView)
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                // Rows must be bound through a DataView. For any other bound item the as-cast
                // gives null and reading Row throws NullReferenceException. Returns null when
                // nothing is selected.
                return (dataGridView.SelectedRows[0].DataBoundItem as DataRowView).Row;
            }
            else
            {
                return null;
            }
        }

        //初始化商品下单的其他数据
        private void initSCOtherInfoBuy(string stockCode, string ticketKind)
        {
            initBuyCodeData(Convert.ToString(stockCode), ticketKind);
            // buyOrSellFund must be set before isRequestAssert, which reads it to choose which
            // fund box to check.
            buyOrSellFund = ticketKind;
            isRequestAssert();
        }

        private void isRequestAssert()
        {
            // A fund query goes out only when the matching available-fund box is still empty, so a
            // filled box is not re-queried here. buyOrSellFund must not be null, and kinds with no
            // branch below do nothing.
            if (buyOrSellFund.Equals("generalBuy") || buyOrSellFund.Equals("shenGou"))
            {
                if (tbAvailableFunds.Text == "")
                {
                    fundQuery();

                }
            }
            else if (buyOrSellFund.Equals("generalSell"))
            {
                if (tbAvaliableFundS.Text == "")
                {
                    fundQuery();
                }
            }
            else if (buyOrSellFund.Equals("priceBuy"))
            {
                if (tbPriceFund.Text == "")
                {
                    fundQuery();
                }
            }
            else if (buyOrSellFund.Equals("priceSell"))
            {
                if (tbPriceSFund.Text == "")
                {
                    fundQuery();
                }
            }
            else if (buyOrSellFund.Equals("agreementBuy"))
            {
                // For agreement tickets the fund box checked depends on the selected tab, so the
                // tab must be set before this runs.
                if (hsTabControl1.SelectedIndex == 0)//我发起的大宗交易
                {
                    if (tbAgreementFund.Text == "")
                    {
                        fundQuery();
                    }
                }
                else //我响应的大宗交易
                {
                    if (tbAgreementFund2.Text == "")
                    {
                        fundQuery();
                    }
                }
            }
            else if (buyOrSellFund.Equals("agreementSell"))
            {
                if (hsTabControl2.SelectedIndex == 0)
                {
                    if (tbAgreeFund.Text == "")
                    {
                        fundQuery();
                    }
                }
                else
                {
                    if (tbAgreeFund2.Text == "")
                    {
                        fundQuery();
                    }
                }
            }
            else if (buyOrSellFund.Equals("investorBuy"))
            {
                if (tbInvestorBuyFund.Text == "")
                {
                    fundQuery();
                }
            }
            else if (buyOrSellFund.Equals("investorSell"))
            {
                if (tbInvestorSellFund.Text == "")
                {
                    fundQuery();
                }
            }
            else if (buyOrSellFund.Equals("market"))
            {
                if (tbMakerFund.Text == "")
                {
                    fundQuery();
                }
            }
            else if (buyOrSellFund.Equals("huBaoBuy"))
            {
                if (tbHuBaoBuyFund.Text == "")
                {
                    fundQuery();
                }

            }
            else if (buyOrSellFund.Equals("huBaoSell"))
            {
                if (tbHuBaoSellFund.Text == "")
                {
                    fundQuery();
                }

            }
        }



        #region 买入界面

        private void hsButton2_Click(object sender, System.EventArgs e)
        {

            setRadioButton(null);
            if (tbMaxbuy.Text != "")
            {
                decimal maxBuy = Convert.ToDecimal(tbMaxbuy.Text);
                // Rounds the maximum down to a whole number of buy units: a max of 1250 with
                // buyUnit 100 gives 1200. buyUnit must be nonzero, and the box text must parse as
                // a decimal or Convert.ToDecimal throws.
                nupBuyAmount.Value = maxBuy - maxBuy % buyUnit;



            }

        }

        /// <summary>
        /// Unchecks all four share buttons, then checks the given one. Null leaves all of them
        /// unchecked, as the full-amount button does.
        /// </summary>
        private void setRadioButton(hsRadioButton button)
        {
            rb1b.Checked = false;
            rb2b.Checked = false;
            rb3b.Checked = false;
            rb4b.Checked = false;
            if (button != null)
            {
                button.Checked = true;
            }

        }

        private void setPriceRadioButton(hsRadioButton button)
        {
            hsRadioButton20.Checked = false;
            hsRadioButton19.Checked = false;
            hsRadioButton18.Checked = false;
            hsRadioButton17.Checked = false;
            if (button != null)
            {
                button.Checked = true;
            }
        }

        private void setAgreementRadioButton(hsRadioButton button)
        {
            hsRadioButton4.Checked = false;
            hsRadioButton3.Checked = false;
            hsRadioButton2.Checked = false;
            hsRadioButton1.Checked = false;
            if (button != null)
            {
                button.Checked = true;
            }
        }

        private void rb1b_Click(object sender, System.EventArgs e)
        {

            setRadioButton(rb1b);
            // Cleared first so that an empty max-buy box leaves the amount blank rather than
            // holding the previous value.
            nupBuyAmount.Clear();
            if (tbMaxbuy.Text != "")
            {
                decimal maxBuy = Convert.ToDecimal(tbMaxbuy.Text);
                decimal buy = maxBuy / 2;
                // Half the maximum, rounded down to buy units: 1250 / 2 = 625, minus 625 % 100 =
                // 25, gives 600.
                nupBuyAmount.Value = buy - buy % buyUnit;


            }
        }

        private void rb2b_Click(object sender, System.EventArgs e)
        {


            setRadioButton(rb2b);
            nupBuyAmount.Clear();
            if (tbMaxbuy.Text != "")
            {
                decimal maxBuy = Convert.ToDecimal(tbMaxbuy.Text);
                decimal buy = maxBuy / 3;
                // A third, rounded down to buy units: 1250 / 3 ≈ 416.67, minus the remainder
                // 16.67, gives 400.
                nupBuyAmount.Value = buy - buy % buyUnit;


            }
        }

        private void rb3b_Click(object sender, System.EventArgs e)
        {

            setRadioButton(rb3b);
            nupBuyAmount.Clear();
            if (tbMaxbuy.Text != "")
            {
                decimal maxBuy = Convert.ToDecimal(tbMaxbuy.Text);
                decimal buy = maxBuy / 4;
                // A quarter, rounded down to buy units: 1250 / 4 = 312.5 gives 300.
                nupBuyAmount.Value = buy - buy % buyUnit;

            }
        }

        private void rb4b_Click(object sender, System.EventArgs e)
        {

            setRadioButton(rb4b);
            nupBuyAmount.Clear();
            if (tbMaxbuy.Text != "")
            {
                decimal maxBuy = Convert.ToDecimal(tbMaxbuy.Text);
                decimal buy = maxBuy / 5;
                // A fifth, rounded down to buy units: 1250 / 5 = 250 gives 200.
                nupBuyAmount.Value = buy - buy % buyUnit;



            }
        }

        private string getStockText()
        {
            // The quick-trade flags win over whatever panel is visible, so tradeSuc can point this
            // at the investor code box while another panel is open. Otherwise the first visible
            // panel in this order decides, and "" comes back when none matches.
            if (isQuickTradeBuy)
            {
                return tbInvestorBuyCode.Text;
            }
            else if (isQuickTradeSell)
            {
                return tbInvestorSellCode.Text;
            }
            else if (hsPanelBuy.Visible)
            {
                return hsTextBox1.Text;
            }
            else if (hsPanelSell.Visible)
            {
                return hsTextBox2.Text;
            }
            else if (hsPanelShenGou.Visible)
            {
                return cmbShenGouText.Value;
            }
            else if (hsPanelMaiDanBuy.Visible)//买卖盘买入
            {
                return hsTextBox1.Text;
            }
            else if (hsPanelMaiDanSell.Visible)//买卖盘卖出
            {
                return hsTextBox2.Text;
            }
            else if (hsPanelBuyAndSell.Visible)//股票下单
            {
                // On the combined panel, any focus other than "sell" reads the buy code box.
                if (buyOrSellFocus.Equals("sell"))
                {
                    return hsTextBox2.Text;
                }
                else
                {
                    return hsTextBox1.Text;
                }
            }
            else if (hsPanelPriceBuy.Visible)//价格买入
            {
                return tbPriceCode.Value;
            }
            else if (hsPanelPriceSell.Visible)
            {
                return tbPriceSCode.Value;
            }
            else if (hsPanelAgreementBuy.Visible)
            {
                if (hsTabControl1.SelectedIndex == 0)
                {
                    return tbAgreementCode.Value;
                }
                else
                {
                    return tbAgreementCode2.Value;
                }

            }
            else if (hsPanelAgreementSell.Visible)
            {
                if (hsTabControl2.SelectedIndex == 0)
                {
                    return tbAgreeCode.Value;
                }
                else
                {
                    return tbAgreeCode2.Value;
                }
            }

            else if (hsPanelInvestorBuy.Visible)
            {
                return tbInvestorBuyCode.Text;

            }
            else if (hsPanelInvestorSell.Visible)
            {
                return tbInvestorSellCode.Text;
            }
            else if (hsPanelMaker.Visible)
            {
                return tbMakerCode.Value;

            }
            else if (hsPanelHuBaoBuy.Visible)
            {
                return cmbHuBaoBuyCode.Value;
            }
            else if (hsPanelHuBaoSell.Visible)
            {
                return cmbHuBaoSellCode.Value;
            }
            else
            {
                return "";
            }
        }
        //校验价格是否合法
        private bool jianYanPrice(decimal tradePrice)
        {

            //校验价格
            string upAndDownPrice = AddIns_Global_View.tradeBizUnity.getUpAndDownPrice(getStockText());
            string[] upAndDown = upAndDownPrice.Split(',');
            // The band check is skipped, and any price is accepted, when the reply has fewer than
            // two comma-separated parts or either bound is the literal "0". Both bounds are
            // inclusive: with "9.00,11.00", 9.00 and 11.00 pass and 11.01 is rejected.
            if (upAndDown.Length >= 2 && (!upAndDown[0].Equals("0")) && (!upAndDown[1].Equals("0")))
            {


                // Index 1 is the upper limit and index 0 the lower. Swapping them would reject
                // every price inside the band.
                decimal up = Convert.ToDecimal(upAndDown[1]);
                decimal down = Convert.ToDecimal(upAndDown[0]);
                if (tradePrice < down || tradePrice > up)
                {
                    showTip("您输入的价格不在[" + down + "," + up + "]之间，请重新输入！");
                    return false;
                }
            }
            return true;

        }
        //买入下单
        private void btnbuyOp_Click(object sender, System.EventArgs e)
        {

            // Disabled first to block a second click while the order is checked and sent. Every
            // exit path below, including the catch, re-enables it.
            btnbuyOp.Enabled = false;
            //校验买入代码
            if (getStockText() == "")
            {
                showTip("请输入要买入的" + AddIns_Global_View.GlobalData.productName + "代码！");
                btnbuyOp.Enabled = true;
                return;
            }
            //校验价格
            if (nupBuyPrice.Value == 0)
            {
                showTip("买入价格不能为0，请重新输入！");
                btnbuyOp.Enabled = true;
                return;
            }
            //校验数量
            if (nupBuyAmount.Value == 0)
            {
                showTip("买入数量不能为0，请重新输入！");
                btnbuyOp.Enabled = true;
                return;
            }
            // An empty max-buy box means no upper limit, so the amount check always passes.
            decimal maxBuy = decimal.MaxValue;
            if (tbMaxbuy.Text != "")
            {
                maxBuy = Convert.ToDecimal(tbMaxbuy.Text);
            }
            if (nupBuyAmount.Value > maxBuy)
            {
                showTip("买入数量不能大于最大可买，请重新输入！");
                btnbuyOp.Enabled = true;
                return;
            }

            try
            {

                String conStockName = lbStockName.Text;
                // ShenGou orders skip the price band check and show the name from the combo's
                // otc_name column instead of the stock label.
                if (hsPanelShenGou.Visible)
                {
                    conStockName = cmbShenGouText.GetValueToString("otc_name");

                }
                else
                {
                    if (!jianYanPrice(nupBuyPrice.Value))
                    {
                        btnbuyOp.Enabled = true;
                        return;
                    }
                }

                //用户确认信息
                string strConfirmMsg = string.Format("买卖方向：买入\n");
                strConfirmMsg = strConfirmMsg + string.Format("{0}代码：", AddIns_Global_View.GlobalData.productName) + getStockText() + "\n";
                strConfirmMsg = strConfirmMsg + string.Format("{0}名称：", AddIns_Global_View.GlobalData.productName) + conStockName + "\n";
                strConfirmMsg = strConfirmMsg + "委托价格：" + nupBuyPrice.Value + "(元)\n";
                strConfirmMsg = strConfirmMsg + "委托数量：" + nupBuyAmount.Value + "\n";

                strConfirmMsg = strConfirmMsg + "\n\n确定要发出委托吗?";




                bool isConfirm = false;
                var isTrueBuy = hsPanelBuy.Visible || hsPanelBuyAndSell.Visible;
                // Every other ticket, such as ShenGou, price, agreement, investor or HuBao, always
                // gets the Yes/No dialog, whatever isCancleTip says.
                if (AddIns_Global_View.tradeSystemPara.isCancleTip || isTrueBuy == false)
                {

                    DialogResult result = Alnonex.Framework.EvviTor.MessageUtility.ShowTipsYesNo(strConfirmMsg);
                    if (result == DialogResult.Yes)
                    {
                        isConfirm = true;
                    }
                }

                // The order is sent in two cases only: no dialog was needed (confirmations off and
                // the plain buy or buy-and-sell panel is showing), or the dialog was shown and
                // answered Yes. Answering No falls through to re-enabling the button without
                // sending.
                if ((AddIns_Global_View.tradeSystemPara.isCancleTip == false && isTrueBuy == true) || isConfirm)
                {
                    //获取交易市场类别
                    string exchType = getOtcexchType(getStockText());
                    // An empty exchange type means the lookup failed or the code table is empty,
                    // and the order is not sent.
                    if (exchType == "")
                    {
                        sstUserInfo(string.Format("该{0}权益市场查询失败！", AddIns_Global_View.GlobalData.productName));
                        btnbuyOp.Enabled = true;
                        return;
                    }
                    if (hsPanelShenGou.Visible)
                    {
                        // Stored before buyOprQuery so the name is in place when the order request
                        // goes out.
                        shenGouProductName = conStockName;
                    }

                    buyOprQuery(exchType);
                    if (AddIns_Global_View.tradeSystemPara.isAddSelfCheck)
                    {
                        // The watch-list entry takes its name from lbStockName even on the ShenGou
                        // panel, where the dialog showed the combo name.
                        insertZX(getStockText(), lbStockName.Text);
                    }

                }
                btnbuyOp.Enabled = true;
            }



            catch (Exception)
            {

                // Any exception ends the attempt. The message shown depends on whether the trade
                // connection is still up.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                else
                {
                    showTip("买入委托失败，请重试！");
                }

                btnbuyOp.Enabled = true;
            }
        }


        #endregion



        #region 当日成交
        //当日成交刷新
        private void btnCJFresh_Click(object sender, System.EventArgs e)
        {


            // Exceptions are swallowed, and a message appears only when the trade connection is
            // down.
            try
            {
                getSelectIndexNew(dgvNowDayDealView);
                DealQuery();
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
            }
        }

        #endregion

        #region 卖出界面
        private void hsButton3_Click(object sender, System.EventArgs e)
        {

            setSellRadioButton(null);
            if (tbMaxAmountS.Text != "")
            {
                decimal maxSell = Convert.ToDecimal(tbMaxAmountS.Text);
                // Same rounding with sellUnit: a max of 1250 and sellUnit 100 give 1200. sellUnit
                // must be nonzero.
                sellAmount.Value = maxSell - maxSell % sellUnit;



            }




        }

        private void rb1_Click(object sender, System.EventArgs e)
        {

            setSellRadioButton(rb1);
            // Cleared first so that an empty max-sell box leaves the amount blank.
            sellAmount.Clear();
            if (tbMaxAmountS.Text != "")
            {
                decimal maxSell = Convert.ToDecimal(tbMaxAmountS.Text);
                decimal sell = maxSell / 2;
                // Half the maximum sell, rounded down to sell units: 1250 / 2 = 625 gives 600. The
                // other share buttons divide by 3, 4 and 5 the same way.
                sellAmount.Value = sell - sell % sellUnit;


            }
        }

        private void rb2_Click(object sender, System.EventArgs e)
        {

            setSellRadioButton(rb2);
            sellAmount.Clear();
            if (tbMaxAmountS.Text != "")
            {
                decimal maxSell = Convert.ToDecimal(tbMaxAmountS.Text);
                decimal sell = maxSell / 3;
                sellAmount.Value = sell - sell % sellUnit;


            }
        }

        private void rb3_Click(object sender, System.EventArgs e)
        {

            setSellRadioButton(rb3);
            sellAmount.Clear();
            if (tbMaxAmountS.Text != "")
            {
                decimal maxSell = Convert.ToDecimal(tbMaxAmountS.Text);
                decimal sell = maxSell / 4;
                sellAmount.Value = sell - sell % sellUnit;


            }
        }

        private void rb4_Click(object sender, System.EventArgs e)
        {

            setSellRadioButton(rb4);
            sellAmount.Clear();
            if (tbMaxAmountS.Text != "")
            {
                decimal maxSell = Convert.ToDecimal(tbMaxAmountS.Text);
                decimal sell = maxSell / 5;
                sellAmount.Value = sell - sell % sellUnit;


            }
        }

        private void setSellRadioButton(hsRadioButton button)
        {
            rb1.Checked = false;
            rb2.Checked = false;
            rb3.Checked = false;
            rb4.Checked = false;
            if (button != null)
            {
                button.Checked = true;
            }

        }

        private void setSellPriceRadioButton(hsRadioButton button)
        {
            hsRadioButton24.Checked = false;
            hsRadioButton23.Checked = false;
            hsRadioButton22.Checked = false;
            hsRadioButton21.Checked = false;
            if (button != null)
            {
                button.Checked = true;
            }
        }

        private void setSellAgreeRadioButton(hsRadioButton button)
        {
            hsRadioButton8.Checked = false;
            hsRadioButton7.Checked = false;
            hsRadioButton6.Checked = false;
            hsRadioButton5.Checked = false;
            if (button != null)
            {
                button.Checked = true;
            }
        }

        private void setBuyInvestorRadioButton(hsRadioButton button)
        {
            hsRadioButton9.Checked = false;
            hsRadioButton10.Checked = false;
            hsRadioButton11.Checked = false;
            hsRadioButton12.Checked = false;
            if (button != null)
            {
                button.Checked = true;
            }
        }

        private void setSellInvestorRadioButton(hsRadioButton button)
        {
            hsRadioButton13.Checked = false;
            hsRadioButton14.Checked = false;
            hsRadioButton15.Checked = false;
            hsRadioButton16.Checked = false;
            if (button != null)
            {
                button.Checked = true;
            }
        }


        private void btnSellDeal_Click(object sender, System.EventArgs e)
        {
            btnSellDeal.Enabled = false;
            //校验卖出代码
            if (getStockText() == "")
            {
                showTip("请输入要卖出的" + AddIns_Global_View.GlobalData.productName + "代码！");
                btnSellDeal.Enabled = true;
                return;
            }
            //校验价格
            if (nudSellPrice.Value == 0)
            {
                showTip("卖出价格不能为0，请重新输入！");
                btnSellDeal.Enabled = true;
                return;
            }
            //校验数量
            if (sellAmount.Value == 0)
            {
                showTip("卖出数量不能为0，请重新输入！");
                btnSellDeal.Enabled = true;
                return;
            }
            // An empty max-sell box means no upper limit.
            decimal maxSell = decimal.MaxValue;
            if (tbMaxAmountS.Text != "")
            {
                maxSell = Convert.ToDecimal(tbMaxAmountS.Text);
            }
            if (sellAmount.Value > maxSell)
            {
                showTip("卖出数量不能大于最大可卖，请重新输入！");
                btnSellDeal.Enabled = true;
                return;
            }

            // Unlike the buy path, the price band is checked for every sell ticket.
            try
            {
                //校验价格
                if (!jianYanPrice(nudSellPrice.Value))
                {
                    btnSellDeal.Enabled = true;
                    return;
                }


                //用户确认信息
                string strConfirmMsg = string.Format("买卖方向：卖出\n");
                strConfirmMsg = strConfirmMsg + string.Format("{0}代码：", AddIns_Global_View.GlobalData.productName) + getStockText() + "\n";
                strConfirmMsg = strConfirmMsg + string.Format("{0}名称：", AddIns_Global_View.GlobalData.productName) + hsLabel32.Text + "\n";

                strConfirmMsg = strConfirmMsg + "委托价格：" + nudSellPrice.Value + "(元)\n";
                // The quantity is printed with no decimal places, unlike in the buy dialog.
                strConfirmMsg = strConfirmMsg + "委托数量：" + string.Format("{0:0}", sellAmount.Value) + "\n";
                strConfirmMsg = strConfirmMsg + "\n\n确定要发出委托吗？";



                bool isConfirm = false;
                var isTrueSell = hsPanelSell.Visible || hsPanelBuyAndSell.Visible;
                if (AddIns_Global_View.tradeSystemPara.isCancleTip || isTrueSell == false)
                {

                    DialogResult result = Alnonex.Framework.EvviTor.MessageUtility.ShowTipsYesNo(strConfirmMsg);
                    if (result == DialogResult.Yes)
                    {
                        isConfirm = true;
                    }
                }
                // Same rule as buying: only the plain sell or buy-and-sell panel may send without
                // the Yes/No dialog, and only while isCancleTip is off.
                if ((AddIns_Global_View.tradeSystemPara.isCancleTip == false && isTrueSell == true) || isConfirm)
                {
                    //交易所类型
                    string exchType = getOtcexchType(getStockText());
                    if (exchType == "")
                    {
                        sstUserInfo(string.Format("该{0}权益市场查询失败！", AddIns_Global_View.GlobalData.productName));
                        btnSellDeal.Enabled = true;
                        return;
                    }

                    SellOprQuery(exchType);
                    if (AddIns_Global_View.tradeSystemPara.isAddSelfCheck)
                    {
                        //添加自选股
                        insertZX(getStockText(), hsLabel32.Text);
                    }
                }
                btnSellDeal.Enabled = true;
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
                else
                {
                    showTip("卖出委托失败，请重试！");
                }


                btnSellDeal.Enabled = true;
            }
        }

        #endregion

        #region 通用方法
        //获取交易所类别，保存到交易市场表中
        private string getOtcexchType(string stockCode)
        {
            try
            {

                // The code table is cached in tradeBizUnity.otcexchTypeDT and shared with
                // getOtcName. It is fetched only while empty, so an empty reply means the server
                // is asked again on the next call.
                if (tradeBizUnity.otcexchTypeDT == null)
                {
                    tradeBizUnity.otcexchTypeDT = new DataTable();
                }

                if (!(tradeBizUnity.otcexchTypeDT.Rows.Count > 0))
                {
                    //查询交易所类型
                    DataTable dt = T2.GetDataTable(new List<string> { "branch_no" },
                                                                       new List<object> { 11 }, FunctionID.CODE_INFO_QUERY, 5000, null);
                    tradeBizUnity.otcexchTypeDT = dt;
                }
                // Still empty after the query means no lookup is possible, so "" is returned.
                if (!(tradeBizUnity.otcexchTypeDT.Rows.Count > 0)) return "";


                return tradeBizUnity.getOtcexchType(stockCode);

            }
            catch (Exception)
            {

                // Failures return "", which callers treat as a failed lookup.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }

                return "";
            }

        }

        //获取名称，交易所类别保存到交易市场表中
        private string getOtcName(string stockCode)
        {
            try
            {

                // Same cache as getOtcexchType, so whichever runs first fills it for both.
                if (tradeBizUnity.otcexchTypeDT == null)
                {
                    tradeBizUnity.otcexchTypeDT = new DataTable();
                }

                if (!(tradeBizUnity.otcexchTypeDT.Rows.Count > 0))
                {
                    //查询交易所类型
                    DataTable dt = T2.GetDataTable(new List<string> { "branch_no" },
                                                                       new List<object> { 11 }, FunctionID.CODE_INFO_QUERY, 5000, null);
                    tradeBizUnity.otcexchTypeDT = dt;
                }
                if (!(tradeBizUnity.otcexchTypeDT.Rows.Count > 0)) return "";


                return tradeBizUnity.getOtcName(stockCode);

            }
            catch (Exception)
            {

                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }

                // On failure the name is "", so the stock label can end up blank.
                return "";
            }

        }
        #endregion

        #region 撤单界面

        private void btnCD_Click(object sender, System.EventArgs e)
        {

        }

        //当日委托刷新
        private void btnCDfresh_Click(object sender, System.EventArgs e)
        {
            // Exceptions are swallowed, and a message appears only when the trade connection is
            // down.
            try
            {
                getSelectIndexNew(dgvRevokeDealView);
                RevokeCancleQuery();
            }
            catch (Exception)
            {
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
            }
        }


        #endregion




        private void btnCDOut_Click(object sender, System.EventArgs e)
        {
            ExportForm exportForm = new ExportForm("撤单记录", dgvRevokeDealView);
            exportForm.StartPosition = FormStartPosition.Manual;
            // Position is computed from this view's size because StartPosition is Manual, which
            // makes the form use Location as given.
            exportForm.Location = new Point(Convert.ToInt32((Width - exportForm.Size.Width) / 2), Convert.ToInt32((Height - exportForm.Size.Height) / 2));
            exportForm.ShowDialog();


        }

    }
}
