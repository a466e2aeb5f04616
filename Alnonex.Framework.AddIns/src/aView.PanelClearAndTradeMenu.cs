/*
 * Resets the trading view's entry and query panels, loads code lists and exchange types, handles
 * pushed quotes and stock double-clicks, and builds the left navigation menu and top toolbar from
 * a trade-function configuration. Each clear method blanks one panel's text, combo, price and date
 * fields and re-enables that panel's action buttons, and several also call clearBuyAndSellFive to
 * blank the shared five-level quote display. Pushed quotes go from Asyn_SendSuccess to quoteSucc,
 * which queues quotes that carry a usable price and hands the screen refresh to a pool thread
 * through QuoteRefreshState. visibleTradeFunc empties xPanderPanelList and the tradeSystemPara
 * button lists, refills them from the configuration, and then passes the selected names to
 * btnVisibleSet.
 */
namespace Alnonex.Framework.AddIns
{
    using AddIns_Global_View;
    using DevExpress.Utils;
    using DevExpress.XtraNavBar;
    using Alnonex.Framework.Quote;
    using Alnonex.Framework.UIFrame;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// Returns the first agreement buy panel to an empty state. All four hsRadioButton1–4 are
        /// unchecked, so no option is preselected for the next entry. setAgreementBuyEnable(true)
        /// makes any fields that an earlier entry disabled editable again. The shared five-level
        /// display is cleared last, so it does not keep showing the previous stock.
        /// </summary>
        private void clearAgreementBuyPanel()
        {
            this.tbAgreementCode.Clear();
            this.lbAgreementName.Text = "";
            this.nudAgreementBuyPrice.Clear();
            this.tbAgreementFund.Clear();
            this.tbAgreementMaxBuy.Clear();
            this.nupAgreementBuyAmount.Clear();
            this.tbAgreementInvPromiseNo.Text = "";
            this.hsRadioButton1.Checked = false;
            this.hsRadioButton2.Checked = false;
            this.hsRadioButton3.Checked = false;
            this.hsRadioButton4.Checked = false;
            this.btnAgreeMentBuy.Enabled = true;
            // The submit button is re-enabled first, and then the call re-enables the rest of the
            // panel's inputs.
            this.setAgreementBuyEnable(true);
            this.clearBuyAndSellFive();
        }

        /// <summary>
        /// The second agreement buy panel also clears the account and seat number fields. It has no
        /// radio buttons and does not call setAgreementBuyEnable; it only re-enables btnAgreement2.
        /// </summary>
        private void clearAgreementBuyPanel2()
        {
            this.tbAgreementCode2.Clear();
            this.lbAgreementName2.Text = "";
            this.nudAgreementPrice2.Clear();
            this.tbAgreementFund2.Clear();
            this.tbAgreementMaxBuy2.Clear();
            this.nudAgreementBuyAmount2.Clear();
            this.tbAgreementInvPromiseNo2.Text = "";
            this.tbAgreementAccount.Text = "";
            this.tbAgreementSeatNo.Text = "";
            this.btnAgreement2.Enabled = true;
            this.clearBuyAndSellFive();

        }

        /// <summary>
        /// Mirrors clearAgreementBuyPanel for the sell side: it unchecks hsRadioButton5–8,
        /// re-enables btnAgreeSell, calls setAgreementSellEnable(true) and clears the five-level
        /// display.
        /// </summary>
        private void clearAgreementSellPanel()
        {
            this.tbAgreeCode.Clear();
            this.lbAgreeName.Text = "";
            this.nudAgreeSellPrice.Clear();
            this.tbAgreeFund.Clear();
            this.tbAgreeMaxSell.Clear();
            this.nudAgreeSellAmount.Clear();
            this.tbAgreeInvPromiseNo.Text = "";
            this.hsRadioButton5.Checked = false;
            this.hsRadioButton6.Checked = false;
            this.hsRadioButton7.Checked = false;
            this.hsRadioButton8.Checked = false;
            this.btnAgreeSell.Enabled = true;
            this.setAgreementSellEnable(true);
            this.clearBuyAndSellFive();
        }

        /// <summary>
        /// Sell counterpart of clearAgreementBuyPanel2. It clears the account and seat number text
        /// along with the code, price, fund, maximum and amount fields.
        /// </summary>
        private void clearAgreementSellPanel2()
        {
            this.tbAgreeCode2.Clear();
            this.lbAgreeName2.Text = "";
            this.nudAgreeSellPrice2.Clear();
            this.tbAgreeFund2.Clear();
            this.tbAgreeMaxSell2.Clear();
            this.nudAgreeSellAmount2.Clear();
            this.tbAgreeInvPromiseNo2.Text = "";
            this.tbAgreeAccount.Text = "";
            this.tbAgreeSeatNo.Text = "";
            this.btnAgreeSell2.Enabled = true;
            this.clearBuyAndSellFive();

        }

        /// <summary>
        /// The investor buy panel sets its code box through Text rather than Clear. It unchecks
        /// hsRadioButton9–12. Unlike the investor sell panel, it does not call clearBuyAndSellFive,
        /// so the five-level display keeps its contents after this reset.
        /// </summary>
        private void clearInvestorBuyPanel()
        {
            this.tbInvestorBuyCode.Text = "";
            this.lbInvestorBuyName.Text = "";
            this.nudInvestorBuyPrice.Clear();
            this.nudInvestorBuyAmount.Clear();
            this.tbInvestorBuyFund.Clear();
            this.tbInvestorBuyMax.Clear();
            this.hsRadioButton12.Checked = false;
            this.hsRadioButton11.Checked = false;
            this.hsRadioButton10.Checked = false;
            this.hsRadioButton9.Checked = false;
            this.btnInvestorBuy.Enabled = true;
        }

        /// <summary>
        /// Sell counterpart of clearInvestorBuyPanel, using hsRadioButton13–16. It also blanks the
        /// shared five-level display.
        /// </summary>
        private void clearInvestorSellPanel()
        {
            this.tbInvestorSellCode.Text = "";
            this.lbInvestorSellName.Text = "";
            this.nudInvestorSellPrice.Clear();
            this.nudInvestorSellAmount.Clear();
            this.tbInvestorSellFund.Clear();
            this.tbInvestorSellMax.Clear();
            this.hsRadioButton16.Checked = false;
            this.hsRadioButton15.Checked = false;
            this.hsRadioButton14.Checked = false;
            this.hsRadioButton13.Checked = false;
            this.btnInvestorSell.Enabled = true;
            this.clearBuyAndSellFive();
        }

        /// <summary>
        /// The maker panel holds both a buy side and a sell side, so both prices and both amounts
        /// are cleared together with the fund and the two maximum fields. The five-level display is
        /// not touched here.
        /// </summary>
        private void clearMarketPanel()
        {
            this.tbMakerCode.Clear();
            this.lbMakerName.Text = "";
            this.nudMakerBuyPrice.Clear();
            this.nudMakerSellPrice.Clear();
            this.nudMakerBuyAmount.Clear();
            this.nudMakerPriceAmount.Clear();
            this.tbMakerFund.Clear();
            this.tbMakerMaxBuy.Clear();
            this.tbMakerMaxSell.Clear();
            this.btnMakerSingle.Enabled = true;
        }

        /// <summary>
        /// Clears the HuBao buy code combo, price, amount, fund and maximum, then re-enables the
        /// deal button and blanks the five-level display.
        /// </summary>
        private void clearHuBaoBuyPanel()
        {
            this.cmbHuBaoBuyCode.Clear();
            this.lbHuBaoBuyName.Text = "";
            this.nudHuBaoBuyPrice.Clear();
            this.nudHuBaoBuyAmount.Clear();
            this.tbHuBaoBuyFund.Clear();
            this.tbHuBaoBuyMax.Clear();
            this.btnHuBaoBuyDeal.Enabled = true;
            this.clearBuyAndSellFive();
        }

        /// <summary>
        /// Sell-side twin of clearHuBaoBuyPanel, with the same order of steps.
        /// </summary>
        private void clearHuBaoSellPanel()
        {
            this.cmbHuBaoSellCode.Clear();
            this.lbHuBaoSellName.Text = "";
            this.nudHuBaoSellPrice.Clear();
            this.nudHuBaoSellAmount.Clear();
            this.tbHuBaoSellFund.Clear();
            this.tbHuBaoSellMax.Clear();
            this.btnHuBaoSellDeal.Enabled = true;
            this.clearBuyAndSellFive();

        }

        /// <summary>
        /// Clears the transfer-in panel, including the fund password text and both ends of the
        /// query date range. Both the operation button and the query button are re-enabled, so
        /// either action can run next.
        /// </summary>
        private void clearInPanel()
        {
            this.cmbInBankName.Clear();
            this.cmbInMoneyType.Clear();
            this.tbInApplyAmount.Text = "";
            this.tbInAmount.Text = "";
            this.tbInFundPassword.Text = "";
            this.lbInAssetext.Text = "";
            this.dtpInStartDate.Clear();
            this.dtpInEndDate.Clear();
            this.btnInOpr.Enabled = true;
            this.btnInQuery.Enabled = true;
        }

        /// <summary>
        /// Transfer-out counterpart. It clears the bank and money-type combos, the amount, the fund
        /// password and the date range, then re-enables both buttons.
        /// </summary>
        private void clearOutPanel()
        {
            this.cmbOutBnakName.Clear();
            this.tbOutAmount.Text = "";
            this.tbOutFundPassword.Text = "";
            this.dtpOutStartDate.Clear();
            this.dtpOutEndDate.Clear();
            this.cmbOutMoneyType.Clear();
            this.btnOutOpr.Enabled = true;
            this.btnOutQuery.Enabled = true;
        }

        /// <summary>
        /// The transfer-record panel has only a type filter and a date range, and its query button
        /// is re-enabled.
        /// </summary>
        private void clearTransPanel()
        {
            this.cmbTransType.Clear();
            this.dtpTransStartDate.Clear();
            this.dtpTransEndDate.Clear();
            this.btnTransQuery.Enabled = true;
        }

        /// <summary>
        /// The HK transfer-in panel has an extra bank-account combo and no fund-password field.
        /// Otherwise it resets the same kinds of fields as clearInPanel.
        /// </summary>
        private void clearInHKPanel()
        {
            this.cmbInBankNameHK.Clear();
            this.cmbInBankAccountHK.Clear();
            this.cmbInMoneyTypeHK.Clear();
            this.tbInApplyAmountHK.Text = "";
            this.tbInAmountHK.Text = "";
            this.lbInAssetextHK.Text = "";
            this.dtpInStartDateHK.Clear();
            this.dtpInEndDateHK.Clear();
            this.btnInOprHK.Enabled = true;
            this.btnInQueryHK.Enabled = true;
        }

        /// <summary>
        /// The HK transfer-out panel clears the bank and bank-account combos, the amount and the
        /// date range, then re-enables its operation and query buttons.
        /// </summary>
        private void clearOutHKPanel()
        {
            this.cmbOutBnakNameHK.Clear();
            this.cmbOutBnakAccountHK.Clear();
            this.tbOutAmountHK.Text = "";
            this.dtpOutStartDateHK.Clear();
            this.dtpOutEndDateHK.Clear();
            this.btnOutOprHK.Enabled = true;
            this.btnOutQueryHK.Enabled = true;
        }

        /// <summary>
        /// Resets the HK transfer-record filter and date range and re-enables its query button.
        /// </summary>
        private void clearTransHKPanel()
        {
            this.cmbTransTypeHK.Clear();
            this.dtpTransStartDateHK.Clear();
            this.dtpTransEndDateHK.Clear();
            this.btnTransQueryHK.Enabled = true;
        }

        /// <summary>
        /// The history order panel keeps only a date range, so a reset clears both pickers and
        /// re-enables the query button.
        /// </summary>
        private void clearHistoryOrderPanel()
        {
            this.dtpHistoryOrderStart.Clear();
            this.dtpHistoryOrderEnd.Clear();
            this.btnHistoryOrderQuery.Enabled = true;
        }

        private void clearHistoryDealPanel()
        {
            this.dtpHistoryDealStart.Clear();
            this.dtpHistoryDealStart.Clear();
            this.btnHistoryDealQuery.Enabled = true;
        }

        /// <summary>
        /// Clears hsLabelComboBox3, hsLabelComboBox1, the txtPwd password text and hsTextBox4, then
        /// re-enables hsButton27.
        /// </summary>
        private void clearBankMoneyPanel()
        {
            this.hsLabelComboBox3.Clear();
            this.hsLabelComboBox1.Clear();
            this.txtPwd.Text = "";
            this.hsTextBox4.Text = "";
            this.hsButton27.Enabled = true;
        }

        /// <summary>
        /// The delivery date picker is set to DateTime.Now instead of being cleared, so a fresh
        /// form starts with the current moment. Both radio buttons are unchecked, and all four
        /// action buttons become clickable again.
        /// </summary>
        private void clearDeliveryPanel()
        {
            this.hsLabelTextBox1.Clear();
            this.hsLabelTextBox2.Clear();
            this.hsLabelTextBox3.Clear();
            this.hsLabelDateTimePicker3.Value = DateTime.Now;
            this.hsRichTextBox1.Text = "";
            this.btnDeliveryCommit.Enabled = true;
            this.btnDeliveryReset.Enabled = true;
            this.hsButton26.Enabled = true;
            this.hsButton29.Enabled = true;
            this.hsRadioButton25.Checked = false;
            this.hsRadioButton26.Checked = false;
        }

        /// <summary>
        /// The PeiHao query panel only needs its date range cleared and its query button
        /// re-enabled.
        /// </summary>
        private void clearPeiHaoPanel()
        {
            this.dtpPeiHaoStartDate.Clear();
            this.dtpPeiHaoEndDate.Clear();
            this.btnPeiHaoQuery.Enabled = true;
        }

        /// <summary>
        /// Same reset for the ZhongQian query panel. The end picker is cleared before the start
        /// picker, and no other step depends on that order.
        /// </summary>
        private void clearZhongQianPanel()
        {
            this.dtpZhongQianEndDate.Clear();
            this.dtpZhongQianStartDate.Clear();
            this.btnZhongQianQuery.Enabled = true;
        }
        /// <summary>
        /// Same reset for the JiaoGe query panel.
        /// </summary>
        private void clearJiaoGePanel()
        {
            this.dtpJiaoGeStartDate.Clear();
            this.dtpJiaoGeEndDate.Clear();
            this.btnJiaoGeQuery.Enabled = true;
        }

        /// <summary>
        /// Clears the dtpCP date range and re-enables hsButton21.
        /// </summary>
        private void clearAppointmentHostingPanel()
        {
            this.dtpCPStartTime.Clear();
            this.dtpCPEndTime.Clear();
            this.hsButton21.Enabled = true;
        }

        /// <summary>
        /// The password boxes are reset through their Value property, not Text, and no button state
        /// changes here.
        /// </summary>
        private void clearChangePasswordPanel()
        {
            this.tbOldPassword.Value = "";
            this.tbNewPassword.Value = "";
            this.tbSurePassword.Value = "";
        }

        

        

        //初始化所有报价约定交易代码
        private void initAllStockInfo()
        {
            // Any exception from otcCodeQuery is caught. The user sees the disconnection message
            // only when T2 is null or not Connected; any other failure leaves the code list
            // unloaded with no message.
            try
            {
                otcCodeQuery();
            }
            catch (Exception)
            {
                // The null test comes first, so Connected is never read from a null T2.
                if ((this.T2 == null) || (!this.T2.Connected))
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
            }
        }

        //初始化所有交易所类型
        private void initOtcexchType()
        {
            // Same guard as initAllStockInfo, wrapped around the exchange-type query.
            try
            {
                otcExcTypeQuery();
            }
            catch (Exception)
            {
                if ((this.T2 == null) || (!this.T2.Connected))
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                }
            }
        }

        //初始化行情中的报价约定交易代码
        private void initQuoteStockInfo()
        {
            // The handle/disposed check runs three times: before queuing, on the pool thread, and
            // inside the UI delegate. The form can close between any two of these hops, and
            // BeginInvoke needs a created window handle. The pool thread only posts back, so
            // building and binding the tables both run on the UI thread.
            if (this.IsHandleCreated && (!this.IsDisposed))
            {
                ThreadPool.QueueUserWorkItem(delegate (object o)
                {
                    if (this.IsHandleCreated && (!this.IsDisposed))
                    {
                        base.BeginInvoke((MethodInvoker)delegate
                        {
                            if (this.IsHandleCreated && (!this.IsDisposed))
                            {
                                // The code table for GlobalData.agreeValue feeds the price and
                                // agreement combos; the one for GlobalData.marketValue feeds the
                                // maker and HuBao combos.
                                DataTable stockCodeTypeDt = GlobalData.getStockCodeTypeDt(GlobalData.agreeValue);
                                DataTable marketCodeTypeDt = GlobalData.getStockCodeTypeDt(GlobalData.marketValue);
                                DataTable table3 = GlobalData.getGenerayCode(GlobalData.marketValue, GlobalData.agreeValue);
                                // The same DataTable object is assigned to six controls, and a
                                // second one to three controls.
                                this.tbPriceCode.DataSource = stockCodeTypeDt;
                                this.tbPriceSCode.DataSource = stockCodeTypeDt;
                                this.tbAgreementCode.DataSource = stockCodeTypeDt;
                                this.tbAgreementCode2.DataSource = stockCodeTypeDt;
                                this.tbAgreeCode.DataSource = stockCodeTypeDt;
                                this.tbAgreeCode2.DataSource = stockCodeTypeDt;
                                this.tbMakerCode.DataSource = marketCodeTypeDt;
                                this.cmbHuBaoBuyCode.DataSource = marketCodeTypeDt;
                                this.cmbHuBaoSellCode.DataSource = marketCodeTypeDt;
                            }
                        }
                        );
                    }
                }
                );
            }
        }

        //行情推送处理方法
        private void Asyn_SendSuccess(QuoteData sender)
        {
            // A null quote means no market data arrived for the requested code. The user is told,
            // and nothing is queued or refreshed.
            if (sender == null)
            {
                sstUserInfo("该代码未获取到行情数据！");
                return;
            }
            if (sender != null)
            {
                quoteSucc(sender);
            }
        }

        //处理行情数据
        private void quoteSucc(QuoteData quoteData)
        {
            // Quotes are dropped while GlobalData.account is the empty string, which is the same
            // not-logged-in test that stockDoubleClick_SendSuccess uses.
            if (GlobalData.account == "")
            {
                return;
            }
            // A quote is queued only if it has a last price, or both a bid and an ask. Example:
            // last 0, buypx 10.5, sellpx 0 is not queued; last 0, buypx 10.5, sellpx 10.6 is
            // queued. The refresh below runs either way.
            if ((quoteData.last != 0M) || ((quoteData.buypx != 0M) && (quoteData.sellpx != 0M)))
            {
                this.queue.Enqueue(quoteData);
            }
            // Skips the refresh once the form has no handle or is disposed, so no work is
            // scheduled against a closed view.
            if (this.IsHandleCreated && (!this.IsDisposed))
            {
            // The five-level refresh of the ticket showing this stock runs through QuoteRefreshState,
            // which posts to the UI thread from a pool thread.
            QuoteRefreshState state = new QuoteRefreshState();
            // The state object carries the view and the quote into the pool callback, and this
            // method returns without waiting for the refresh.
            state.view = this;
            state.quoteData = quoteData;
            ThreadPool.QueueUserWorkItem(new WaitCallback(state.BeginRefresh));
            }
        }

        //根据配置显示交易功能菜单和按钮
        private void visibleTradeFunc()
        {
            // Each call rebuilds the menu bookkeeping. xPanderPanelList, buttonList and
            // buttonSelectList are created if null and emptied if filled, so repeat calls do not
            // pile up duplicate names.
            Dictionary<string, bool> tradeFuncXML = tradeBizUnity.getTradeFuncXML();
            if (this.xPanderPanelList == null)
            {
                this.xPanderPanelList = new List<NavBarGroup>();
            }
            if (this.xPanderPanelList.Count > 0)
            {
                this.xPanderPanelList.Clear();
            }
            if (tradeSystemPara.buttonList == null)
            {
                tradeSystemPara.buttonList = new List<string>();
            }
            if (tradeSystemPara.buttonList.Count > 0)
            {
                tradeSystemPara.buttonList.Clear();
            }
            if (tradeSystemPara.buttonSelectList == null)
            {
                tradeSystemPara.buttonSelectList = new List<string>();
            }
            if (tradeSystemPara.buttonSelectList.Count > 0)
            {
                tradeSystemPara.buttonSelectList.Clear();
            }
            // With a null or empty configuration the method returns after the lists are emptied.
            // btnVisibleSet is not called, so button visibility stays as it was.
            if ((tradeFuncXML == null) || (tradeFuncXML.Count <= 0))
            {
                return;
            }
            // A single list variable is reused for every group and set back to null after each
            // one.
            List<string> list = null;
            // Groups are added to navBarControl1 in the order the dictionary enumerates its
            // entries. For each key, a true value adds that group, and items are added only for
            // names that tradeFuncDic lists under the same key.
            foreach (KeyValuePair<string, bool> pair in tradeFuncXML)
            {
                // Adds the navBarGroup1 group with its product-info and appointment items when
                // they are listed.
                if (pair.Key.Equals("预约托管"))
                {
                    if (pair.Value)
                    {
                        this.navBarControl1.Groups.Add(this.navBarGroup1);
                        list = tradeBizUnity.tradeFuncDic[pair.Key];
                        if ((list != null) && (list.Count > 0))
                        {
                            if (list.Contains("藏品信息"))
                            {
                                this.navBarGroup1.ItemLinks.Add(this.btnLeftProductInfo);
                            }
                            if (list.Contains("预约信息"))
                            {
                                this.navBarGroup1.ItemLinks.Add(this.btnLeftAppointmentHosting);
                            }
                        }
                        this.xPanderPanelList.Add(this.navBarGroup1);
                        list = null;
                    }
                    continue;
                }
                // Besides the six menu items, an enabled trade group registers three toolbar
                // names. btnVisibleSet later maps those names to the buy, sell and revoke buttons.
                if (pair.Key.Equals("交易委托"))
                {
                    if (pair.Value)
                    {
                        this.navBarControl1.Groups.Add(this.navBarGroup2);
                        list = tradeBizUnity.tradeFuncDic[pair.Key];
                        if ((list != null) && (list.Count > 0))
                        {
                            if (list.Contains("普通买入[F2]"))
                            {
                                this.navBarGroup2.ItemLinks.Add(this.btnLeftBuy);
                            }
                            if (list.Contains("普通卖出[F3]"))
                            {
                                this.navBarGroup2.ItemLinks.Add(this.btnLeftSell);
                            }
                            if (list.Contains("撤单[F4]"))
                            {
                                this.navBarGroup2.ItemLinks.Add(this.btnLeftCancle);
                            }
                            if (list.Contains("双向报价"))
                            {
                                this.navBarGroup2.ItemLinks.Add(this.btnLeftBuyAndSell);
                            }
                            if (list.Contains("埋买单"))
                            {
                                this.navBarGroup2.ItemLinks.Add(this.btnLeftMaiDanBuy);
                            }
                            if (list.Contains("埋卖单"))
                            {
                                this.navBarGroup2.ItemLinks.Add(this.btnLeftMaiDanSell);
                            }
                        }
                        this.xPanderPanelList.Add(this.navBarGroup2);
                        list = null;
                        tradeSystemPara.buttonList.Add("买入F2");
                        tradeSystemPara.buttonList.Add("卖出F3");
                        tradeSystemPara.buttonList.Add("撤单F4");
                    }
                    continue;
                }
                // The two subscription keys skip this block and fall to the shared navBarGroup9
                // handler at the end. Every other key is tested inside this block.
                if (!pair.Key.Equals("新品申购") && !pair.Key.Equals("项目众筹"))
                {
                    // Adds navBarGroup10 and its single delivery item.
                    if (pair.Key.Equals("提货交割"))
                    {
                        if (pair.Value)
                        {
                            this.navBarControl1.Groups.Add(this.navBarGroup10);
                            list = tradeBizUnity.tradeFuncDic[pair.Key];
                            if ((list != null) && (list.Count > 0))
                            {
                                if (list.Contains("提货申请"))
                                {
                                    this.navBarGroup10.ItemLinks.Add(this.btnLeftDelivery);
                                }
                            }
                            this.xPanderPanelList.Add(this.navBarGroup10);
                            list = null;
                        }
                        continue;
                    }
                    // An enabled query group adds up to six items and registers the hold, order
                    // and deal toolbar names.
                    if (pair.Key.Equals("信息查询"))
                    {
                        if (pair.Value)
                        {
                            this.navBarControl1.Groups.Add(this.navBarGroup3);
                            list = tradeBizUnity.tradeFuncDic[pair.Key];
                            if ((list != null) && (list.Count > 0))
                            {
                                if (list.Contains("持仓[F7]"))
                                {
                                    this.navBarGroup3.ItemLinks.Add(this.btnLeftHold);
                                }
                                if (list.Contains("当日订单[F8]"))
                                {
                                    this.navBarGroup3.ItemLinks.Add(this.btnLeftOrder);
                                }
                                if (list.Contains("当日成交[F9]"))
                                {
                                    this.navBarGroup3.ItemLinks.Add(this.btnLeftDeal);
                                }
                                if (list.Contains("历史委托"))
                                {
                                    this.navBarGroup3.ItemLinks.Add(this.btnLeftHistoryOrder);
                                }
                                if (list.Contains("历史成交"))
                                {
                                    this.navBarGroup3.ItemLinks.Add(this.btnLeftHistoryDeal);
                                }
                                if (list.Contains("交割查询"))
                                {
                                    this.navBarGroup3.ItemLinks.Add(this.btnLeftJiaoGe);
                                }
                            }
                            this.xPanderPanelList.Add(this.navBarGroup3);
                            list = null;
                            tradeSystemPara.buttonList.Add("持仓F7");
                            tradeSystemPara.buttonList.Add("订单F8");
                            tradeSystemPara.buttonList.Add("成交F9");
                        }
                        continue;
                    }
                    // payMentFlag is set to 1 here, 0 for the next transfer variant and 2 for the
                    // HK variant. If several are enabled, the last one enumerated decides the
                    // value.
                    if (pair.Key.Equals("银证转账"))
                    {
                        if (pair.Value)
                        {
                            this.payMentFlag = 1;
                            this.navBarControl1.Groups.Add(this.navBarGroup4);
                            list = tradeBizUnity.tradeFuncDic[pair.Key];
                            if ((list != null) && (list.Count > 0))
                            {
                                if (list.Contains("银行转交易所"))
                                {
                                    this.navBarGroup4.ItemLinks.Add(this.btnLeftBankToEx);
                                }
                                if (list.Contains("交易所转银行"))
                                {
                                    this.navBarGroup4.ItemLinks.Add(this.btnLeftExToBank);
                                }
                                if (list.Contains("转账流水"))
                                {
                                    this.navBarGroup4.ItemLinks.Add(this.btnLeftTransfer);
                                }
                                if (list.Contains("银行余额"))
                                {
                                    this.navBarGroup4.ItemLinks.Add(this.btnLeftBankMoney1);
                                }
                            }
                            this.xPanderPanelList.Add(this.navBarGroup4);
                            list = null;
                        }
                        continue;
                    }
                    // This variant reuses navBarGroup11 and retitles it before adding it, with two
                    // deposit/withdrawal items.
                    if (pair.Key.Equals("银证转账(大圆银泰)"))
                    {
                        if (pair.Value)
                        {
                            this.payMentFlag = 0;
                            this.navBarGroup11.Caption = "出入金";
                            this.navBarControl1.Groups.Add(this.navBarGroup11);
                            list = tradeBizUnity.tradeFuncDic[pair.Key];
                            if ((list != null) && (list.Count > 0))
                            {
                                if (list.Contains("出入金"))
                                {
                                    this.navBarGroup11.ItemLinks.Add(this.btnLeftBankExWeb);
                                }
                                if (list.Contains("出入金流水"))
                                {
                                    this.navBarGroup11.ItemLinks.Add(this.btnLeftBankExLiuShuiWeb);
                                }
                            }
                            this.xPanderPanelList.Add(this.navBarGroup11);
                            list = null;
                        }
                        continue;
                    }
                    // The HK variant retitles navBarGroup5 and adds the HK deposit, withdrawal,
                    // record and balance items.
                    if (pair.Key.Equals("银证转账(香港)"))
                    {
                        if (pair.Value)
                        {
                            this.payMentFlag = 2;
                            this.navBarGroup5.Caption = "银证转账";
                            this.navBarControl1.Groups.Add(this.navBarGroup5);
                            list = tradeBizUnity.tradeFuncDic[pair.Key];
                            if ((list != null) && (list.Count > 0))
                            {
                                if (list.Contains("入金"))
                                {
                                    this.navBarGroup5.ItemLinks.Add(this.btnLeftBankToExHK);
                                }
                                if (list.Contains("出金"))
                                {
                                    this.navBarGroup5.ItemLinks.Add(this.btnLeftExToBankHK);
                                }
                                if (list.Contains("历史流水"))
                                {
                                    this.navBarGroup5.ItemLinks.Add(this.btnLeftTransferHK);
                                }
                                if (list.Contains("银行余额"))
                                {
                                    this.navBarGroup5.ItemLinks.Add(this.btnLeftBankMoney);
                                }
                            }
                            this.xPanderPanelList.Add(this.navBarGroup5);
                            list = null;
                        }
                        continue;
                    }
                    // An enabled agreement group adds four items and registers four toolbar names.
                    // btnVisibleSet maps those names to the btnTop price and agreement buttons.
                    if (pair.Key.Equals("协议委托"))
                    {
                        if (pair.Value)
                        {
                            this.navBarControl1.Groups.Add(this.navBarGroup6);
                            list = tradeBizUnity.tradeFuncDic[pair.Key];
                            if ((list != null) && (list.Count > 0))
                            {
                                if (list.Contains("定价买入"))
                                {
                                    this.navBarGroup6.ItemLinks.Add(this.btnLeftPriceBuy);
                                }
                                if (list.Contains("定价卖出"))
                                {
                                    this.navBarGroup6.ItemLinks.Add(this.btnLeftPriceSell);
                                }
                                if (list.Contains("确定买入"))
                                {
                                    this.navBarGroup6.ItemLinks.Add(this.btnLeftDefineBuy);
                                }
                                if (list.Contains("确定卖出"))
                                {
                                    this.navBarGroup6.ItemLinks.Add(this.btnLeftDefineSell);
                                }
                            }
                            this.xPanderPanelList.Add(this.navBarGroup6);
                            list = null;
                            tradeSystemPara.buttonList.Add("定买");
                            tradeSystemPara.buttonList.Add("定卖");
                            tradeSystemPara.buttonList.Add("确买");
                            tradeSystemPara.buttonList.Add("确卖");
                        }
                        continue;
                    }
                    // An enabled maker group adds up to five items and registers five toolbar
                    // names, including the HuBao buy and sell names.
                    if (pair.Key.Equals("做市委托"))
                    {
                        if (pair.Value)
                        {
                            this.navBarControl1.Groups.Add(this.navBarGroup7);
                            list = tradeBizUnity.tradeFuncDic[pair.Key];
                            if ((list != null) && (list.Count > 0))
                            {
                                if (list.Contains("投资者买入"))
                                {
                                    this.navBarGroup7.ItemLinks.Add(this.btnLeftInvestorBuy);
                                }
                                if (list.Contains("投资者卖出"))
                                {
                                    this.navBarGroup7.ItemLinks.Add(this.btnLeftInvestorSell);
                                }
                                if (list.Contains("做市商买卖"))
                                {
                                    this.navBarGroup7.ItemLinks.Add(this.btnLeftMakerBuy);
                                }
                                if (list.Contains("互报买入"))
                                {
                                    this.navBarGroup7.ItemLinks.Add(this.btnLeftHuBaoBuy);
                                }
                                if (list.Contains("互报卖出"))
                                {
                                    this.navBarGroup7.ItemLinks.Add(this.btnLeftHuBaoSell);
                                }
                            }
                            this.xPanderPanelList.Add(this.navBarGroup7);
                            list = null;
                            tradeSystemPara.buttonList.Add("投买");
                            tradeSystemPara.buttonList.Add("投卖");
                            tradeSystemPara.buttonList.Add("做市");
                            tradeSystemPara.buttonList.Add("互买");
                            tradeSystemPara.buttonList.Add("互卖");
                        }
                        continue;
                    }
                    // Any key not matched so far is skipped without effect.
                    if (!pair.Key.Equals("我的信息"))
                    {
                        continue;
                    }
                    if (pair.Value)
                    {
                        this.navBarControl1.Groups.Add(this.navBarGroup8);
                        list = tradeBizUnity.tradeFuncDic[pair.Key];
                        if ((list != null) && (list.Count > 0))
                        {
                            if (list.Contains("修改密码"))
                            {
                                // When GlobalData.isDYYTShenGou is set, the change-password item
                                // is retitled before it is added.
                                if (GlobalData.isDYYTShenGou)
                                {
                                    this.btnLeftChangePassword.Caption = "修改资金密码";
                                }
                                this.navBarGroup8.ItemLinks.Add(this.btnLeftChangePassword);
                            }
                            // The login-password item is left out whenever
                            // HttpCommunicationClass.isTongYiDengLu is true, even if the
                            // configuration lists it.
                            if (list.Contains("修改登录密码") && !HttpCommunicationClass.isTongYiDengLu)
                            {
                                this.navBarGroup8.ItemLinks.Add(this.btnLeftChangePasswordDY);
                            }
                        }
                        this.xPanderPanelList.Add(this.navBarGroup8);
                        list = null;
                    }
                    continue;
                }
                // Both subscription keys share navBarGroup9, and the group caption is set to
                // whichever key is being processed.
                if (pair.Value)
                {
                    this.navBarControl1.Groups.Add(this.navBarGroup9);
                    this.navBarGroup9.Caption = pair.Key;
                    list = tradeBizUnity.tradeFuncDic[pair.Key];
                    if ((list != null) && (list.Count > 0))
                    {
                        // Both item names add the same btnLeftShengGou link. If both are listed,
                        // the caption ends as the later one, 跟投.
                        if (list.Contains("申购"))
                        {
                            this.navBarGroup9.ItemLinks.Add(this.btnLeftShengGou);
                            this.btnLeftShengGou.Caption = "申购";
                        }
                        if (list.Contains("跟投"))
                        {
                            this.navBarGroup9.ItemLinks.Add(this.btnLeftShengGou);
                            this.btnLeftShengGou.Caption = "跟投";
                        }
                        if (list.Contains("申购查询"))
                        {
                            this.navBarGroup9.ItemLinks.Add(this.btnLeftShengGouFund);
                        }
                        if (list.Contains("配号查询"))
                        {
                            this.navBarGroup9.ItemLinks.Add(this.btnLeftPeiHao);
                        }
                        if (list.Contains("中签查询"))
                        {
                            this.navBarGroup9.ItemLinks.Add(this.btnLeftZhongQian);
                        }
                    }
                    this.xPanderPanelList.Add(this.navBarGroup9);
                    list = null;
                }
            }
            // When isInitBtnXml reports true, getTradeBtnXML is called. Otherwise this is a first
            // run: every registered toolbar name is copied into buttonSelectList and the full list
            // is written back.
            if (tradeBizUnity.isInitBtnXml())
            {
                tradeBizUnity.getTradeBtnXML();
            }
            else
            {
                //当第一次时，把xml回写
                for (int i = 0; i < tradeSystemPara.buttonList.Count; i++)
                {
                    // Example: with only 交易委托 enabled, buttonList holds 买入F2, 卖出F3 and 撤单F4. All
                    // three are copied, so the buy, sell and revoke buttons become visible.
                    tradeSystemPara.buttonSelectList.Add(tradeSystemPara.buttonList[i]);
                }
                tradeBizUnity.addTradeBtnXML(tradeSystemPara.buttonList);
            }
            // Visibility comes from buttonSelectList, not buttonList.
            this.btnVisibleSet(tradeSystemPara.buttonSelectList);
        }

        //交易按钮的visible设置
        private void btnVisibleSet(List<string> btnList)
        {
            // Each known name switches one button on. Nothing here ever sets Visible to false, so
            // a button missing from the list keeps its earlier state, and unknown names are
            // ignored.
            if (btnList.Contains("买入F2"))
            {
                this.btnBuy.Visible = true;
            }
            if (btnList.Contains("卖出F3"))
            {
                this.btnSell.Visible = true;
            }
            if (btnList.Contains("撤单F4"))
            {
                this.btnRevoke.Visible = true;
            }
            if (btnList.Contains("持仓F7"))
            {
                this.btnFund.Visible = true;
            }
            if (btnList.Contains("订单F8"))
            {
                this.btnNowDayOrder.Visible = true;
            }
            if (btnList.Contains("成交F9"))
            {
                this.btnDeal.Visible = true;
            }
            if (btnList.Contains("定买"))
            {
                this.btnTopPriceBuy.Visible = true;
            }
            if (btnList.Contains("定卖"))
            {
                this.btnTopPriceSell.Visible = true;
            }
            if (btnList.Contains("确买"))
            {
                this.btnTopAgreementBuy.Visible = true;
            }
            if (btnList.Contains("确卖"))
            {
                this.btnTopAgreementSell.Visible = true;
            }
            if (btnList.Contains("投买"))
            {
                this.btnTopInvestorBuy.Visible = true;
            }
            if (btnList.Contains("投卖"))
            {
                this.btnTopInvestorSell.Visible = true;
            }
            if (btnList.Contains("做市"))
            {
                this.btnTopMarket.Visible = true;
            }
            if (btnList.Contains("互买"))
            {
                this.btnTopHuBaoBuy.Visible = true;
            }
            if (btnList.Contains("互卖"))
            {
                this.btnTopHuBaoSell.Visible = true;
            }
        }

        //双击发送数据过来
        private void stockDoubleClick_SendSuccess(object sender, EventArgs e)
        {
            // A null sender is ignored. With no account, the login dialog opens and the clicked
            // code is not kept.
            if (sender == null)
            {
                return;
            }
            //未登录先登录
            if (GlobalData.account == "")
            {
                btnManyLoginAccount_Click(null, null);
            }
            //锁定的时候登录快速交易界面
            else if (this.isLock)
            {
                // While locked, GlobalData.isTopGuanWangBtn chooses which trade entry to open.
                // isHaveQuickTrade and quickTradeSaveStr keep the clicked code for use after
                // unlocking, and the password box gets focus.
                if (GlobalData.isTopGuanWangBtn)
                {
                    this.btnTrade_Click_1(null, null);
                }
                else
                {
                    this.hsButton23_Click(null, null);
                }
                isHaveQuickTrade = true;
                if (sender is string)
                {
                    quickTradeSaveStr = (string)sender;
                }
                tbPassword.Focus();
            }
            //显示快速交易界面
            else if (sender is string)
            {
                // Outside the lock, only a string sender opens the quick trade form; any other
                // sender type has no effect.
                string stockCode = (string)sender;
                showQuickTradeForm(stockCode);
            }
        }

        //关闭分笔成交界面
        private void closeFenBiForm()
        {
            // The close call is made only while GlobalData.isShowFenBi is set.
            if (GlobalData.isShowFenBi)
            {
                GlobalData.closeFenBiForm();
            }
        }
    }
}
