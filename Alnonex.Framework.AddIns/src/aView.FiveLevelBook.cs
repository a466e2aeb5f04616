using System;
using System.Collections.Generic;

namespace Alnonex.Framework.AddIns
{
    partial class aView
    {
        private void quote_SendSuccess(object sender, EventArgs e)
        {
            if (hsSplitContainer2.Panel2Collapsed)//如果隐翱收缩行情面板，则不进行界面赋值
                return;
            if (sender == null)
            {
                sstUserInfo("该代码未获取到行情数据！");
                return;
            }
            else
            {
                AddIns_Global_View.QuoteData data = sender as AddIns_Global_View.QuoteData;
                if (isQuickTradeBuy || isQuickTradeSell)
                {
                    if (isQuickTradeBuy)
                    {                        
                        lbInvestorBuyName.Text = data.StockName;
                    }
                    if (isQuickTradeSell)
                    {
                        lbInvestorSellName.Text = data.StockName;
                    }
                }
                else
                {
                    if ((hsPanelBuy.Visible) || (hsPanelMaiDanBuy.Visible))
                    {
                        if (hsTextBox1.Text.Equals(data.StockID))
                        {
                            lbStockName.Text = nameMostLeng(data.StockName);
                            nupBuyPrice.Value = data.last;
                        }
                    }
                    if ((hsPanelSell.Visible) || (hsPanelMaiDanSell.Visible))
                    {
                        if (hsTextBox2.Text.Equals(data.StockID))
                        {
                            hsLabel32.Text = nameMostLeng(data.StockName);
                            nudSellPrice.Value = data.last;
                        }
                    }
                    if (hsPanelBuyAndSell.Visible)
                    {
                        if ((hsTextBox1.Text.Equals(data.StockID)) && buyOrSellFocus.Equals("buy"))
                        {
                            lbStockName.Text = nameMostLeng(data.StockName);
                            nupBuyPrice.Value = data.last;
                        }
                        if ((hsTextBox2.Text.Equals(data.StockID)) && buyOrSellFocus.Equals("sell"))
                        {
                            hsLabel32.Text = nameMostLeng(data.StockName);
                            nudSellPrice.Value = data.last;
                        }
                    }
                    if (hsPanelPriceBuy.Visible)
                    {
                        lbPriceName.Text = data.StockName;
                    }
                    if (hsPanelPriceSell.Visible)
                    {
                        lbPriceSName.Text = data.StockName;
                    }
                    if (hsPanelAgreementBuy.Visible)
                    {
                        if (hsTabControl1.SelectedIndex == 0)
                        {
                            lbAgreementName.Text = data.StockName;
                        }
                        else
                        {
                            lbAgreementName2.Text = data.StockName;
                        }

                    }
                    if (hsPanelAgreementSell.Visible)
                    {
                        if (hsTabControl2.SelectedIndex == 0)
                        {
                            lbAgreeName.Text = data.StockName;
                        }
                        else
                        {
                            lbAgreeName2.Text = data.StockName;
                        }
                    }
                    if (hsPanelInvestorBuy.Visible)
                    {
                        
                        lbInvestorBuyName.Text = data.StockName;
                    }
                    if (hsPanelInvestorSell.Visible)
                    {
                        lbInvestorSellName.Text = data.StockName;
                    }
                    if (hsPanelHuBaoBuy.Visible)
                    {
                        lbHuBaoBuyName.Text = data.StockName;
                    }
                    if (hsPanelHuBaoSell.Visible)
                    {
                        lbHuBaoSellName.Text = data.StockName;
                    }
                }                
                if (data.bidList.Count<5||data.offerList.Count<5)
                {
                    sstUserInfo(string.Format("该{0}没有买卖五档信息！", AddIns_Global_View.GlobalData.productName));
                    return;
                }

                if (isQuickTradeBuy || isQuickTradeSell)
                    return;
                #region 赋值初始化            
                initSellOrBuyFive(data);
                #endregion
                #region 五档行情光标定位
                if ((hsPanelBuy.Visible || hsPanelMaiDanBuy.Visible) && !eventTrade)
                {
                    nupBuyPrice.Focus();
                    nupBuyPrice.Select(0, 10);
                }
                if ((hsPanelSell.Visible || hsPanelMaiDanSell.Visible || hsPanelShenGou.Visible) && !eventTrade)
                {
                    nudSellPrice.Focus();
                    nudSellPrice.Select(0, 10);
                }
                if (hsPanelBuyAndSell.Visible && !eventTrade)
                {
                    if (buyOrSellFocus.Equals("sell"))
                    {
                        nudSellPrice.Focus();
                        nudSellPrice.Select(0, 10);
                    }
                    else
                    {
                        nupBuyPrice.Focus();
                        nupBuyPrice.Select(0, 10);
                    }
                }
                #endregion              
            }
        }
        private void addBuyAndSellTenPanel(Alnonex.Framework.EvviTor.hsPanel panel)
        {
            if (panel.Controls.Contains(hsPanelThirdAll))
                panel.Controls.Remove(hsPanelThirdAll);
            panel.Controls.Add(hsPanelThirdAll);
        }
        private void addBuyAndSellFivePanel(Alnonex.Framework.EvviTor.hsPanel panel)
        {
            if (panel.Controls.Contains(hsPanel12Four))
                panel.Controls.Remove(hsPanel12Four);
            panel.Controls.Add(hsPanel12Four);
        }
        private void addBuyPanel(Alnonex.Framework.EvviTor.hsPanel panel, bool isShowCmb)
        {
            cmbShenGouText.Visible = isShowCmb;
            hsTextBox1.Visible = !isShowCmb;
            nupBuyPrice.Enabled = true;
            if (hsPanelBuy.Visible)
            {
                hsLabel47.Text = string.Format("买入{0}(F2)", AddIns_Global_View.GlobalData.productName);
                hsLabel6.Text = "最大可买:";
            }
            else if (hsPanelShenGou.Visible)
            {
                if (AddIns_Global_View.GlobalData.isDYYTShenGou)
                {
                    hsLabel47.Text = string.Format("{0}众筹", AddIns_Global_View.GlobalData.productName);
                }
                else
                {
                    hsLabel47.Text = string.Format("申购{0}", AddIns_Global_View.GlobalData.productName);
                }
                hsLabel6.Text = "最大可申购";
            }
            else if (hsPanelMaiDanBuy.Visible)
            {
                hsLabel47.Text = string.Format("埋买入{0}", AddIns_Global_View.GlobalData.productName);
                hsLabel6.Text = "最大可买:";
            }
            else if (hsPanelBuyAndSell.Visible)
            {
                hsLabel47.Text = string.Format("买入{0}(F2)", AddIns_Global_View.GlobalData.productName);
                hsLabel6.Text = "最大可买:";
            }

            if (hsPanelShenGou.Visible && AddIns_Global_View.GlobalData.isDYYTShenGou)
            {
                hsLabel4.Text = string.Format("{0}价格:", AddIns_Global_View.GlobalData.productName);
                hsLabel7.Text = "支持数量:";
            }
            else
            {
                hsLabel4.Text = "买入价格:";
                hsLabel7.Text = "买入数量:";
            }
            if (panel.Controls.Contains(hsPanelAddBuy))
                panel.Controls.Remove(hsPanelAddBuy);
            panel.Controls.Add(hsPanelAddBuy);
        }
        private void addSellPanel(Alnonex.Framework.EvviTor.hsPanel panel)
        {
            if (hsPanelSell.Visible)
            {
                hsLabel48.Text = string.Format("卖出{0}(F3)", AddIns_Global_View.GlobalData.productName);
            }
            else if (hsPanelMaiDanSell.Visible)
            {
                hsLabel48.Text = string.Format("埋卖出{0}", AddIns_Global_View.GlobalData.productName);
            }
            else if (hsPanelBuyAndSell.Visible)
            {
                hsLabel48.Text = string.Format("卖出{0}(F3)", AddIns_Global_View.GlobalData.productName);
            }
            if (panel.Controls.Contains(hsPanelAddSell))
                panel.Controls.Remove(hsPanelAddSell);
            panel.Controls.Add(hsPanelAddSell);
        }
        private void setColor(decimal fiveBuyAndSell, decimal open, Alnonex.Framework.EvviTor.hsLabel lable1, Alnonex.Framework.EvviTor.hsLabel lable2)
        {
            if (fiveBuyAndSell > open)
            {
                if (lable1 != null)
                {
                    lable1.ForeColor = System.Drawing.Color.Red;
                }
            }
            if (fiveBuyAndSell == open)
            {
                if (lable1 != null)
                {
                    lable1.ForeColor = System.Drawing.Color.Black;
                }
            }
            if (fiveBuyAndSell < open)
            {
                if (lable1 != null)
                {
                    lable1.ForeColor = System.Drawing.Color.Green;
                }                
            }
        }
        private long maxSize(List<long> sizes)
        {
            long max = 0;
            for (int i = 0; i < sizes.Count; i++)
            {
                if (sizes[i] > max)
                {
                    max = sizes[i];
                }
            }
            return max;
        }
        private List<int> colorLableSize(AddIns_Global_View.QuoteData data)
        {
            long tempMax1 = maxSize(data.offerList);
            long tempMax2 = maxSize(data.bidList);
            List<int> sizes = new List<int>();
            int newsize = 0;
            if (tempMax1 != 0)
            {
                for (int i = data.offerList.Count - 1; i >= 0; i--)
                {
                    newsize = Convert.ToInt32(Convert.ToDecimal(data.offerList[i]) / Convert.ToDecimal(tempMax1) * 55);
                    sizes.Add(newsize);
                }
            }
            else
            {
                for (int i = data.offerList.Count - 1; i >= 0; i--)
                {                    
                    sizes.Add(0);
                }
            }
            if (tempMax2 != 0)
            {
                for (int i = 0; i < data.bidList.Count; i++)
                {
                    newsize = Convert.ToInt32(Convert.ToDecimal(data.bidList[i]) / Convert.ToDecimal(tempMax2) * 55);
                    sizes.Add(newsize);
                }
            }
            else
            {
                for (int i = 0; i < data.bidList.Count; i++)
                {
                    sizes.Add(0);
                }
            }
            return sizes;
        }
        private void initSellOrBuyFive(AddIns_Global_View.QuoteData data)
        {
            if (data.offerPriceList.Count < 5 || data.offerList.Count < 5 || data.bidPriceList.Count < 5 || data.bidList.Count < 5)
                return;
            #region 卖出
            #region 卖出五
            if (data.offerPriceList[4] == 0)
            {
                lbsell5P.Text = "--";
            }
            else
            {
                lbsell5P.Text = string.Format("{0:0.00}",data.offerPriceList[4]);
            }
            if (data.offerList[4] == 0)
            {
                lbsell5A.Text = "--";
            }
            else
            {
                lbsell5A.Text = Convert.ToString(data.offerList[4]);
            }
            setColor(data.offerPriceList[4], data.preClose, lbsell5P, lbsell5A);
            #endregion
            #region 卖出四
            if (data.offerPriceList[3] == 0)
            {
                lbsell4P.Text = "--";
            }
            else
            {
                lbsell4P.Text = string.Format("{0:0.00}",data.offerPriceList[3]);
            }
            setColor(data.offerPriceList[3], data.preClose, lbsell4P, lbsell4A);
            if (data.offerList[3] == 0)
            {
                lbsell4A.Text = "--";
            }
            else
            {
                lbsell4A.Text = Convert.ToString(data.offerList[3]);
            }
            #endregion
            #region 卖出三
            if (data.offerPriceList[2] == 0)
            {
                lbsell3P.Text = "--";
            }
            else
            {
                lbsell3P.Text = string.Format("{0:0.00}",data.offerPriceList[2]);
            }
            setColor(data.offerPriceList[2], data.preClose, lbsell3P, lbsell3A);
            if (data.offerList[2] == 0)
            {
                lbsell3A.Text = "--";
            }
            else
            {
                lbsell3A.Text = Convert.ToString(data.offerList[2]);
            }
            #endregion
            #region 卖出二
            if (data.offerPriceList[1] == 0)
            {
                lbsell2P.Text = "--";
            }
            else
            {
                lbsell2P.Text = string.Format("{0:0.00}",data.offerPriceList[1]);
            }
            setColor(data.offerPriceList[1], data.preClose, lbsell2P, lbsell2A);
            if (data.offerList[1] == 0)
            {
                lbsell2A.Text = "--";
            }
            else
            {
                lbsell2A.Text = Convert.ToString(data.offerList[1]);
            }
            #endregion
            #region 卖出一
            if (data.offerPriceList[0] == 0)
            {
                lbsell1P.Text = "--";
            }
            else
            {
                lbsell1P.Text = string.Format("{0:0.00}",data.offerPriceList[0]);
            }
            setColor(data.offerPriceList[0], data.preClose, lbsell1P, lbsell1A);
            if (data.offerList[0] == 0)
            {
                lbsell1A.Text = "--";
            }
            else
            {
                lbsell1A.Text = Convert.ToString(data.offerList[0]);
            }
            #endregion
            #endregion
            #region 买入
            #region 买入一
            if (data.bidPriceList[0] == 0)
            {
                lbbuy1P.Text = "--";
            }
            else
            {
                lbbuy1P.Text = string.Format("{0:0.00}",data.bidPriceList[0]);
            }
            setColor(data.bidPriceList[0], data.preClose, lbbuy1P, lbbuy1A);
            if (data.bidList[0] == 0)
            {
                lbbuy1A.Text = "--";
            }
            else
            {
                lbbuy1A.Text = Convert.ToString(data.bidList[0]);
            }
            #endregion
            #region 买入二
            if (data.bidPriceList[1] == 0)
            {
                lbbuy2P.Text = "--";
            }
            else
            {
                lbbuy2P.Text = string.Format("{0:0.00}",data.bidPriceList[1]);
            }
            setColor(data.bidPriceList[1], data.preClose, lbbuy2P, lbbuy2A);
            if (data.bidList[1] == 0)
            {
                lbbuy2A.Text = "--";
            }
            else
            {
                lbbuy2A.Text = Convert.ToString(data.bidList[1]);
            }
            #endregion
            #region 买入三
            if (data.bidPriceList[2] == 0)
            {
                lbbuy3P.Text = "--";
            }
            else
            {
                lbbuy3P.Text = string.Format("{0:0.00}",data.bidPriceList[2]);
            }
            setColor(data.bidPriceList[2], data.preClose, lbbuy3P, lbbuy3A);
            if (data.bidList[2] == 0)
            {
                lbbuy3A.Text = "--";
            }
            else
            {
                lbbuy3A.Text = Convert.ToString(data.bidList[2]);
            }

            #endregion
            #region 买入四
            if (data.bidPriceList[3] == 0)
            {
                lbbuy4P.Text = "--";
            }
            else
            {
                lbbuy4P.Text = string.Format("{0:0.00}",data.bidPriceList[3]);
            }
            setColor(data.bidPriceList[3], data.preClose, lbbuy4P, lbbuy4A);
            if (data.bidList[3] == 0)
            {
                lbbuy4A.Text = "--";
            }
            else
            {
                lbbuy4A.Text = Convert.ToString(data.bidList[3]);
            }

            #endregion
            #region 买入五
            if (data.bidPriceList[4] == 0)
            {
                lbbuy5P.Text = "--";
            }
            else
            {
                lbbuy5P.Text = string.Format("{0:0.00}",data.bidPriceList[4]);
            }
            setColor(data.bidPriceList[4], data.preClose, lbbuy5P, lbbuy5A);
            if (data.bidList[4] == 0)
            {
                lbbuy5A.Text = "--";
            }
            else
            {
                lbbuy5A.Text = Convert.ToString(data.bidList[4]);
            }
            #endregion
            #endregion
            #region 其余赋值
            if (data.last == 0)
            {
                lbNowPrice.Text = "--";
            }
            else
            {
                lbNowPrice.Text = string.Format("{0:0.00}",data.last);
            }
            setColor(data.last, data.preClose, lbNowPrice, null);
            if (data.uppx == 0)
            {
                lbLimitUp.Text = "--";
            }
            else
            {
                lbLimitUp.Text = string.Format("{0:0.00}",data.uppx);
            }
            lbLimitUp.ForeColor = System.Drawing.Color.Red;
            #region 涨幅赋值
            if (data.chgPct == 0)
            {
                lbPrePrice.Text = "--";
            }
            else if (data.chgPct > 0)
            {
                lbPrePrice.Text = string.Format("{0:0.00}",data.chgPct);
                lbPrePrice.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                lbPrePrice.Text = string.Format("{0:0.00}",data.chgPct);
                lbPrePrice.ForeColor = System.Drawing.Color.Green;
            }
            #endregion
            if (data.downpx == 0)
            {
                lbLimitDown.Text = "--";
            }
            else
            {
                lbLimitDown.Text = string.Format("{0:0.00}",data.downpx);
            }
            lbLimitDown.ForeColor = System.Drawing.Color.Green;
            #endregion
            var sizes = colorLableSize(data);
            lbColorBlue5.Size = new System.Drawing.Size(sizes[0], 10);
            lbColorBlue4.Size = new System.Drawing.Size(sizes[1], 10);
            lbColorBlue3.Size = new System.Drawing.Size(sizes[2], 10);
            lbColorBlue2.Size = new System.Drawing.Size(sizes[3], 10);
            lbColorBlue1.Size = new System.Drawing.Size(sizes[4], 10);
            lbColorRed1.Size = new System.Drawing.Size(sizes[5], 10);
            lbColorRed2.Size = new System.Drawing.Size(sizes[6], 10);
            lbColorRed3.Size = new System.Drawing.Size(sizes[7], 10);
            lbColorRed4.Size = new System.Drawing.Size(sizes[8], 10);
            lbColorRed5.Size = new System.Drawing.Size(sizes[9], 10);
        }
        private void clearBuyAndSellFive()
        {
            lbsell5P.Text = "--";
            lbsell5A.Text = "--";
            lbsell4P.Text = "--";
            lbsell4A.Text = "--";
            lbsell3P.Text = "--";
            lbsell3A.Text = "--";
            lbsell2P.Text = "--";
            lbsell2A.Text = "--";
            lbsell1P.Text = "--";
            lbsell1A.Text = "--";
            lbbuy1P.Text = "--";
            lbbuy1A.Text = "--";
            lbbuy2P.Text = "--";
            lbbuy2A.Text = "--";
            lbbuy3P.Text = "--";
            lbbuy3A.Text = "--";
            lbbuy4P.Text = "--";
            lbbuy4A.Text = "--";
            lbbuy5P.Text = "--";
            lbbuy5A.Text = "--";
            lbNowPrice.Text = "--";
            lbLimitUp.Text = "--";
            lbPrePrice.Text = "--";
            lbLimitDown.Text = "--";
        }
        private void clearBuyAndSellTen()
        {
            lbInvestorBuyB10A.Text = "";
            lbInvestorBuyB9A.Text = "";
            lbInvestorBuyB8A.Text = "";
            lbInvestorBuyB7A.Text = "";
            lbInvestorBuyB6A.Text = "";
            lbInvestorBuyB5A.Text = "";
            lbInvestorBuyB4A.Text = "";
            lbInvestorBuyB3A.Text = "";
            lbInvestorBuyB2A.Text = "";
            lbInvestorBuyB1A.Text = "";
            lbInvestorBuyB1P.Text = "";
            lbInvestorBuyB2P.Text = "";
            lbInvestorBuyB3P.Text = "";
            lbInvestorBuyB4P.Text = "";
            lbInvestorBuyB5P.Text = "";
            lbInvestorBuyB6P.Text = "";
            lbInvestorBuyB7P.Text = "";
            lbInvestorBuyB8P.Text = "";
            lbInvestorBuyB9P.Text = "";
            lbInvestorBuyB10P.Text = "";
            #region 买入数据清空
            lbInvestorBuyS10A.Text = "";
            lbInvestorBuyS9A.Text = "";
            lbInvestorBuyS8A.Text = "";
            lbInvestorBuyS7A.Text = "";
            lbInvestorBuyS6A.Text = "";
            lbInvestorBuyS5A.Text = "";
            lbInvestorBuyS4A.Text = "";
            lbInvestorBuyS3A.Text = "";
            lbInvestorBuyS2A.Text = "";
            lbInvestorBuyS1A.Text = "";
            lbInvestorBuyS1P.Text = "";
            lbInvestorBuyS2P.Text = "";
            lbInvestorBuyS3P.Text = "";
            lbInvestorBuyS4P.Text = "";
            lbInvestorBuyS5P.Text = "";
            lbInvestorBuyS6P.Text = "";
            lbInvestorBuyS7P.Text = "";
            lbInvestorBuyS8P.Text = "";
            lbInvestorBuyS9P.Text = "";
            lbInvestorBuyS10P.Text = "";
            #endregion
            lbInvestorBuyAmount.Text = "";
            lbInvestorBuyApplyBuy.Text = "";
            lbInvestorBuyApplySell.Text = "";
            lbInvestorBuyPreprice.Text = "";
            lbInvestorBuyOpen.Text = "";
            lbInvestorBuyNowPrice.Text = "";
            lbInvestorBuyMoney.Text = "";
            lbInvestorBuyLow.Text = "";
            lbInvestorBuyHigh.Text = "";
            lbInvestorBuyGains.Text = "";
            lbInvestorBuyUpDown.Text = "";

        }
        private void clearShenGouPanel()
        {
            cmbShenGouText.Clear();
            lbStockName.Text = "";
            nupBuyPrice.Clear();
            nupBuyAmount.Clear();
            tbAvailableFunds.Clear();
            tbMaxbuy.Clear();
            rb1b.Checked = false;
            rb2b.Checked = false;
            rb3b.Checked = false;
            rb4b.Checked = false;
            btnbuyOp.Enabled = true;
            clearBuyAndSellFive();
        }
        private void clearBuyPanel()
        {
            hsTextBox1.Text = "";
            lbStockName.Text = "";
            nupBuyPrice.Clear();
            nupBuyAmount.Clear();
            tbAvailableFunds.Clear();
            tbMaxbuy.Clear();
            rb1b.Checked = false;
            rb2b.Checked = false;
            rb3b.Checked = false;
            rb4b.Checked = false;
            btnbuyOp.Enabled = true;
            clearBuyAndSellFive();
        }
        private void clearSellPanel()
        {
            hsTextBox2.Text = "";
            hsLabel32.Text = "";
            nudSellPrice.Clear();
            tbAvaliableFundS.Clear();
            tbMaxAmountS.Clear();
            sellAmount.Clear();
            rb1.Checked = false;
            rb2.Checked = false;
            rb3.Checked = false;
            rb4.Checked = false;
            btnSellDeal.Enabled = true;
            clearBuyAndSellFive();
        }
        private void clearPriceBuyPanel()
        {
            tbPriceCode.Clear();
            lbPriceName.Text = "";
            nudPriceBuy.Clear();
            tbPriceFund.Clear();
            tbPriceMaxBuy.Clear();
            nudPriceAmount.Clear();
            hsRadioButton20.Checked = false;
            hsRadioButton19.Checked = false;
            hsRadioButton18.Checked = false;
            hsRadioButton17.Checked = false;
            btnPriceBuy.Enabled = true;
            clearBuyAndSellFive();
        }
        private void clearPriceSellPanel()
        {
            tbPriceSCode.Clear();
            lbPriceSName.Text = "";
            nudPriceSSell.Clear();
            tbPriceSFund.Clear();
            tbPriceSMaxSell.Clear();
            nudPriceSAmount.Clear();
            hsRadioButton21.Checked = false;
            hsRadioButton22.Checked = false;
            hsRadioButton23.Checked = false;
            hsRadioButton24.Checked = false;
            btnPriceSSell.Enabled = true;
            clearBuyAndSellFive();
        }
    }
}
