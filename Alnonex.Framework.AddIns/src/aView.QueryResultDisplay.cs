/*
 * Takes a DataTable returned by a query and binds it to the grid that fits the current functionID
 * field and the visible panel and grid flags. It also sends two requests, an order revoke and a
 * delivery apply, whose replies come back into ShowData. Each request fills two lists, field names
 * and values, matched by position, and HttpCommunicationClass.isTongYiDengLu picks user_token or
 * password as the credential field. Reply handlers run dealT2Package, then queue work on the
 * thread pool that calls ShowData, so binding code must cross to the UI thread through BeginInvoke
 * or Invoke. ShowData reads the shared fields functionID and indexCount when it runs, so those
 * fields, not the caller, choose the target grid and the selected row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.Communication;
using Alnonex.Framework.UIFrame;
using System.Data.SQLite;
using Alnonex.Framework.Quote;
using AddIns_Global_View;
using Alnonex.Framework.Client;
using Microsoft.VisualBasic.PowerPacks;


namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// ShowData routes dt by the functionID field. Each region is a separate if, and inside a
        /// region an else-if chain lets at most one grid take the data. For each target it checks
        /// InvokeRequired. Off the UI thread it either posts a lambda with BeginInvoke, which
        /// returns at once, or calls Invoke with ShowData itself. Invoke waits and re-enters this
        /// method on the grid's thread, where InvokeRequired is false and the direct assignment
        /// runs.
        /// </summary>
        private void ShowData(System.Data.DataTable dt)
        {
            
            // The status line is cleared on every call, before the null check, so a null table
            // still clears it and then binds nothing.
            sstUserInfo("");
            if (dt == null)
            {
                return;
            }
            
            // Exceptions thrown in this block are caught and dropped below. A lambda posted with
            // BeginInvoke runs later on the UI thread, outside this try.
            try
            {
               #region 个股交易
               if ( functionID == FunctionID.HOLD_QUERY )
                {
                   // returnDealDt's result is stored in the field dataT, and the posted lambdas
                   // read that field when they run rather than a local copy, so they bind whatever
                   // dataT holds at that moment.
                   dataT = returnDealDt(dt);
                    // The panels are tried in this order, and only the first one that is visible,
                    // with its grid flag set where one is checked, receives dataT. The last four
                    // panels only need to be visible.
                    if (hsPanelBuy.Visible && buyPanelGrid)
                    {
                        if (dgvHoldAmount.InvokeRequired)
                        {
                            Action action = () => { dgvHoldAmount.DataSource = dataT;
                                // A row is selected and focused only if the table has more rows
                                // than indexCount. With indexCount 3, a table of 4 rows selects
                                // the fourth row (handle 3), while a table of 3 rows leaves the
                                // selection alone.
                                if (dataT.Rows.Count > indexCount)
                                {
                                    
                                    dgvHoldAmountView.SelectRow(indexCount);
                                    dgvHoldAmountView.FocusedRowHandle = indexCount;
                                }
                            };
                            // BeginInvoke is called on this control, not on the grid, and queues
                            // the lambda without waiting, so ShowData returns before the grid is
                            // bound.
                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvHoldAmount.DataSource = dataT;
                            if (dataT.Rows.Count > indexCount)
                            {
                                dgvHoldAmountView.SelectRow(indexCount);
                                dgvHoldAmountView.FocusedRowHandle = indexCount;
                            }

                        }


                    }
                    else if (hsPanelSell.Visible && sellPanelGrid)
                    {
                        if (dgvHoldAmount1.InvokeRequired)
                        {
                            Action action = () => { dgvHoldAmount1.DataSource = dataT; if (dataT.Rows.Count > indexCount)
                                {
                                    dgvHoldAmountView1.SelectRow(indexCount);
                                    dgvHoldAmountView1.FocusedRowHandle = indexCount;
                                } };
                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvHoldAmount1.DataSource = dataT;
                            if (dataT.Rows.Count > indexCount)
                            {
                                dgvHoldAmountView1.SelectRow(indexCount);
                                dgvHoldAmountView1.FocusedRowHandle = indexCount;
                            }
                        }
                    }
                   else if (hsPanelBuyAndSell.Visible && buyAndSellPanelGrid)
                    {
                        if (dgvHoldAmount9.InvokeRequired)
                        {
                            Action action = () => { dgvHoldAmount9.DataSource = dataT; if (dataT.Rows.Count > indexCount)
                                {
                                    dgvHoldAmountView9.SelectRow(indexCount);
                                    dgvHoldAmountView9.FocusedRowHandle = indexCount;
                                } };
                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvHoldAmount9.DataSource = dataT;
                            if (dataT.Rows.Count > indexCount)
                            {
                                dgvHoldAmountView9.SelectRow(indexCount);
                                dgvHoldAmountView9.FocusedRowHandle = indexCount;
                            }
                        }
                    }
                   else if (hsPanelHold.Visible && holdPanelGrid)
                    {
                        if (dgvHoldAmount2.InvokeRequired)
                        {
                            Action action = () => { dgvHoldAmount2.DataSource = dataT; if (dataT.Rows.Count > indexCount)
                                {
                                    dgvHoldAmountView2.SelectRow(indexCount);
                                    dgvHoldAmountView2.FocusedRowHandle = indexCount;
                                } };
                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvHoldAmount2.DataSource = dataT;
                            if (dataT.Rows.Count > indexCount)
                            {
                                dgvHoldAmountView2.SelectRow(indexCount);
                                dgvHoldAmountView2.FocusedRowHandle = indexCount;
                            }
                        }
                    }
                    else if (hsPanelInvestorBuy.Visible)
                    {
                        if (dgvHoldAmount4.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvHoldAmount4.DataSource = dataT;
                                setSelectRow(dgvHoldAmount4);
                            };
                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvHoldAmount4.DataSource = dataT;
                            setSelectRow(dgvHoldAmount4);       
                        }
                    }
                    else if (hsPanelInvestorSell.Visible)
                    {
                        if (dgvHoldAmount5.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvHoldAmount5.DataSource = dataT;
                                setSelectRow(dgvHoldAmount5);
                            };
                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvHoldAmount5.DataSource = dataT;
                            setSelectRow(dgvHoldAmount5);
                        }
                    }
                    else if (hsPanelHuBaoBuy.Visible)
                    {
                        if (dgvHoldAmount6.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvHoldAmount6.DataSource = dataT;
                                setSelectRow(dgvHoldAmount6);
                            };
                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvHoldAmount6.DataSource = dataT;
                            setSelectRow(dgvHoldAmount6);
                        }
                    }
                    else if (hsPanelHuBaoSell.Visible)
                    {
                        if (dgvHoldAmount7.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvHoldAmount7.DataSource = dataT;
                                setSelectRow(dgvHoldAmount7);
                            };
                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvHoldAmount7.DataSource = dataT;
                            setSelectRow(dgvHoldAmount7);
                        }
                    }
               }
               #endregion
               #region 买入卖出交易委托
                // Both order grids bind the raw dt, not a converted copy.
                if (functionID == FunctionID.MANDAN_QUERY)
                {
                    if (hsPanelMaiDanBuy.Visible && buyMaiPanelGrid)//委托买入
                    {
                        if (dgvMaiDanBuy.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvMaiDanBuy.DataSource = dt;
                                // The column and direction saved from the last header click are
                                // applied again after the new DataSource is set, so a fresh result
                                // keeps that sort. With no click saved, the rows stay in table
                                // order.
                                if (dgvColumnHeaderClickMaiDanBuy != null)
                                {
                                    dgvMaiDanBuy.Sort(dgvMaiDanBuy.Columns[dgvColumnHeaderClickMaiDanBuy.ColumnIndex], listSortDirectionMaiDanBuy); 
                                }

                                setSelectRow(dgvMaiDanBuy);
                            };
                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvMaiDanBuy.DataSource = dt;

                            if (dgvColumnHeaderClickMaiDanBuy != null)
                            {
                                dgvMaiDanBuy.Sort(dgvMaiDanBuy.Columns[dgvColumnHeaderClickMaiDanBuy.ColumnIndex], listSortDirectionMaiDanBuy);
                            }

                            setSelectRow(dgvMaiDanBuy);

                        }
                    }
                    else if (hsPanelMaiDanSell.Visible && sellMaiPanelGrid)
                    {
                        if (dgvMaiDanSell.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvMaiDanSell.DataSource = dt;
                                if (dgvColumnHeaderClickMaiDanSell != null)
                                {
                                    dgvMaiDanSell.Sort(dgvMaiDanSell.Columns[dgvColumnHeaderClickMaiDanSell.ColumnIndex], listSortDirectionMaiDanSell);
                                }
                                setSelectRow(dgvMaiDanSell);
                            };
                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvMaiDanSell.DataSource = dt;

                            if (dgvColumnHeaderClickMaiDanSell != null)
                            {
                                dgvMaiDanSell.Sort(dgvMaiDanSell.Columns[dgvColumnHeaderClickMaiDanSell.ColumnIndex], listSortDirectionMaiDanSell);
                            }

                            setSelectRow(dgvMaiDanSell);
                        }
                    }
                }
                #endregion 
               #region 历史委托
                if (functionID == 619903)
                {
                    if (historyOrderPanelGrid)
                    {
                        // changeOrderTime runs here on the calling thread, before any marshalling,
                        // so the posted lambda only binds the finished table.
                        DataTable dTabel = changeOrderTime(dt);
                        if (dgvHistoryOrder.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvHistoryOrder.DataSource = dTabel;
                                if (dTabel.Rows.Count > indexCount)
                                {
                                    dgvHistoryOrderView.SelectRow(indexCount);
                                    dgvHistoryOrderView.FocusedRowHandle = indexCount;
                                }

                                // GlobalData.isInitHisTory is set to 2 only after binding. In the
                                // posted branch that happens when the lambda runs on the UI
                                // thread, not when ShowData returns.
                                GlobalData.isInitHisTory = 2;
                            };

                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvHistoryOrder.DataSource = dTabel;
                            if (dTabel.Rows.Count > indexCount)
                            {
                                dgvHistoryOrderView.SelectRow(indexCount);
                                dgvHistoryOrderView.FocusedRowHandle = indexCount;
                            }
                            GlobalData.isInitHisTory = 2;
                
                        }
                    }
                }
                #endregion
                #region 交收信息
                if (functionID == 619503)
                {
                    if (DeliveryPanelGrid)
                    {
                        if (dgvDelivery.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvDelivery.DataSource = dt;
                                // hsButton29 follows the row count: it is enabled for one or more
                                // rows and disabled for an empty result, in both the posted and
                                // the direct branch.
                                if (dt.Rows.Count > 0)
                                {
                                    hsButton29.Enabled = true;
                                }
                                else
                                {
                                    hsButton29.Enabled = false;
                                }
                            };
                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvDelivery.DataSource = dt;
                            if (dt.Rows.Count > 0)
                            {
                                hsButton29.Enabled = true;
                            }
                            else
                            {
                                hsButton29.Enabled = false;
                            }
                        }
                    }
                }
                #endregion 
               #region 历史成交
                if (functionID == 619904 )
                {
                    if (historyDealPanelGrid)
                    {
                        // The table from changeHisDealTime, not dt, is bound and used for the row
                        // count check. isInitHisToryDeal is set to 2 after binding, the same way
                        // as in the history order region.
                        DataTable dTabel = changeHisDealTime(dt);
                        if (dgvHistoryDeal.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvHistoryDeal.DataSource = dTabel;
                                if (dTabel.Rows.Count > indexCount)
                                {
                                    dgvHistoryDealView.SelectRow(indexCount);
                                    dgvHistoryDealView.FocusedRowHandle = indexCount;
                                }

                                GlobalData.isInitHisToryDeal = 2;
                            };

                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvHistoryDeal.DataSource = dTabel;
                            if (dTabel.Rows.Count > indexCount)
                            {
                                dgvHistoryDealView.SelectRow(indexCount);
                                dgvHistoryDealView.FocusedRowHandle = indexCount;
                            }
                            GlobalData.isInitHisToryDeal = 2;

                        }

                    }

                }
                #endregion 
               #region 当日委托撤单
                // canclePanelGrid is the only condition here; no panel visibility is checked,
                // unlike the day-order region below, which also needs hsPanelNowDayOrder visible.
                if (functionID == FunctionID.REVOKE_CANCLE_QUERY )
                {
                    if (canclePanelGrid)
                    {
                        // changeOrderTime is applied first, and addRowNumber numbers its result.
                        DataTable dOrderT = addRowNumber(changeOrderTime(dt));
                        if (dgvRevokeDeal.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvRevokeDeal.DataSource = dOrderT;
                                if (dOrderT.Rows.Count > indexCount)
                                {
                                    dgvRevokeDealView.SelectRow(indexCount);

                                    dgvRevokeDealView.FocusedRowHandle = indexCount;
                                }


                            };

                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvRevokeDeal.DataSource = dOrderT;
                            if (dOrderT.Rows.Count > indexCount)
                            {
                                dgvRevokeDealView.SelectRow(indexCount);
                                dgvRevokeDealView.FocusedRowHandle = indexCount;
                            }

                        }
                    }
                }
                #endregion 
                #region 当日委托
                // The two ifs in this region are independent. When both the day-order panel and
                // the ShenGouFund panel are visible with their flags set, one reply fills both
                // grids: the first gets the converted, numbered copy and the second gets the raw
                // dt.
                if (functionID == FunctionID.REVOKE_QUERY )
                {
                    if (hsPanelNowDayOrder.Visible && orderPanelGrid)
                    {
                        DataTable dCancleT = addRowNumber(changeOrderTime(dt));
                        if (dgvRevokeDeal1.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvRevokeDeal1.DataSource = dCancleT;
                                if (dCancleT.Rows.Count > indexCount)
                                {
                                    dgvRevokeDealView1.SelectRow(indexCount);

                                    dgvRevokeDealView1.FocusedRowHandle = indexCount;
                                }
                            };

                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvRevokeDeal1.DataSource = dCancleT;
                            if (dCancleT.Rows.Count > indexCount)
                            {
                                dgvRevokeDealView1.SelectRow(indexCount);
                                dgvRevokeDealView1.FocusedRowHandle = indexCount;
                            }


                        }
                    }
                    if (hsPanelShenGouFund.Visible && shenGouQueryPanelGrid)
                    {
                        if (dgvShenGouFund.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvShenGouFund.DataSource = dt;
                                if (dt.Rows.Count > indexCount)
                                {
                                    dgvShenGouFundView.SelectRow(indexCount);
                                    dgvShenGouFundView.FocusedRowHandle = indexCount;
                                }
 
                            };

                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvShenGouFund.DataSource = dt;
                            if (dt.Rows.Count > indexCount)
                            {
                                dgvShenGouFundView.SelectRow(indexCount);
                                dgvShenGouFundView.FocusedRowHandle = indexCount;
                            }
                        }
                    }
                }
                #endregion 
               #region 当日成交
                if (functionID == FunctionID.DEAL_QUERY )
                {
                    if (dealPanelGrid)
                    {
                        // This table goes through changeDealTime, not changeOrderTime, before
                        // addRowNumber.
                        DataTable dDaleT = addRowNumber(changeDealTime(dt));
                        if (dgvNowDayDeal.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvNowDayDeal.DataSource = dDaleT;
                                if (dDaleT.Rows.Count > indexCount)
                                {
                                    dgvNowDayDealView.SelectRow(indexCount);

                                    dgvNowDayDealView.FocusedRowHandle = indexCount;
                                }


                            };

                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvNowDayDeal.DataSource = dDaleT;
                            if (dDaleT.Rows.Count > indexCount)
                            {
                                dgvNowDayDealView.SelectRow(indexCount);

                                dgvNowDayDealView.FocusedRowHandle = indexCount;
                            }

                        }
                    }
                }
                #endregion 
               #region 资产信息
                if (functionID == FunctionID.ASSET_QUERY )
                {
                    if (assertPanelGrid)
                    {
                        if (dgvAssetsInfo.InvokeRequired)
                        {
                            // From here on most branches marshal by passing ShowData itself to
                            // Invoke with the table. Invoke blocks the calling pool thread until
                            // the grid's thread has run that nested ShowData call.
                            Action<DataTable> action = ShowData;
                            dgvAssetsInfo.Invoke(action, dt);
                        }
                        else
                        {
                            dgvAssetsInfo.DataSource = dt;
                        }

                    }
                }
               #endregion 
               #region 出入金信息历史查询
                // The two 619710 regions split on InAndOutHKQueryPanelGrid. When it is set, dt
                // goes to dgvPaymentHisToryQueryHK. When it is clear, the later region sends dt to
                // dgvPaymentHisToryQuery. Exactly one of the two runs for that ID.
                if (functionID == 619710 && InAndOutHKQueryPanelGrid)
                {
                    if (dgvPaymentHisToryQueryHK.InvokeRequired)
                    {
                        Action<DataTable> action = ShowData;
                        dgvPaymentHisToryQueryHK.Invoke(action, dt);
                    }
                    else
                    {
                        dgvPaymentHisToryQueryHK.DataSource = dt;
                    }
                
                }
                #endregion 
                #region 转账
                if (functionID == 332250)
                {

                    // addRowNumber runs before the panel check, so the numbered copy is built even
                    // when neither transfer panel is shown and nothing is bound.
                    DataTable newdt = addRowNumber(dt);
                    // Only the first visible panel with its flag set gets the table, with
                    // hsPanelBankToEx checked before hsPanelExToBank.
                    if (hsPanelBankToEx.Visible && InPanelGrid)
                    {
                        if (dgvPaymentQuery1.InvokeRequired)
                        {
                            Action<DataTable> action = ShowData;
                            dgvPaymentQuery1.Invoke(action, newdt);
                        }
                        else
                        {
                            dgvPaymentQuery1.DataSource = newdt;
                        }
                    }
                    else if (hsPanelExToBank.Visible && OutPanelGrid)
                    {
                        if (dgvPaymentQuery2.InvokeRequired)
                        {
                            Action<DataTable> action = ShowData;
                            dgvPaymentQuery2.Invoke(action, newdt);
                        }
                        else
                        {
                            dgvPaymentQuery2.DataSource = newdt;
                        }
                    }
                }
               #endregion 
                #region 券商出入金
                // dgvPaymentHisToryQuery is also the target of the later 619710 region, so the
                // grid holds the table from whichever of these regions ran last in time.
                if (functionID == FunctionID.HISTORY_PAYMENT_QUERY)
                {
                    DataTable newdt = addRowNumber(dt);
                    if (InAndOutQueryPanelGrid)
                    {
                        if (dgvPaymentHisToryQuery.InvokeRequired)
                        {
                            Action<DataTable> action = ShowData;
                            dgvPaymentHisToryQuery.Invoke(action, newdt);
                        }
                        else
                        {
                            dgvPaymentHisToryQuery.DataSource = newdt;
                        }
                    }
                
                }
                #endregion  
               #region 出入金信息历史查询
                if (functionID == 619710 && !InAndOutHKQueryPanelGrid)
                {
                    if (dgvPaymentHisToryQuery.InvokeRequired)
                    {
                        Action<DataTable> action = ShowData;
                        dgvPaymentHisToryQuery.Invoke(action, dt);
                    }
                    else
                    {
                        dgvPaymentHisToryQuery.DataSource = dt;
                    }
                
                }
                #endregion 
               #region 买卖报价
                if (functionID == FunctionID.PRICE_TRADE_QUERY)
                {
                    // panelFourFlag picks one of four grids by the values 1 to 4, and the matching
                    // panel must also be visible. Any other value binds nothing.
                    if (hsPanelPriceBuy.Visible && panelFourFlag == 1)
                    {
                        if (dgvPriceBuy.InvokeRequired)
                        {
                            Action<DataTable> action = ShowData;  //响应代理 方法+变量名
                            dgvPriceBuy.Invoke(action, dt);
                        }
                        else
                        {
                            dgvPriceBuy.DataSource = dt;
                        }
                    }
                    else if (hsPanelPriceSell.Visible && panelFourFlag == 2)
                    {
                        if (dgvPriceSell.InvokeRequired)
                        {
                            Action<DataTable> action = ShowData;
                            dgvPriceSell.Invoke(action, dt);
                        }
                        else
                        {
                            dgvPriceSell.DataSource = dt;
                        }
                    }
                    else if (hsPanelAgreementBuy.Visible && panelFourFlag == 3)
                    {
                        // The agreement grids post a lambda with BeginInvoke, while the price
                        // grids above wait on Invoke.
                        if (dgvAgreementBuy.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvAgreementBuy.DataSource = dt;
                            };

                            BeginInvoke(action);
                        }
                        else
                        {
                            dgvAgreementBuy.DataSource = dt;
                        }
                    }

                    else if (hsPanelAgreementSell.Visible && panelFourFlag == 4)
                    {
                        if (dgvAgreementSell.InvokeRequired)
                        {
                            Action action = () =>
                            {
                                dgvAgreementSell.DataSource = dt;
                            };

                            BeginInvoke(action);  
                        }
                        else
                        {
                            dgvAgreementSell.DataSource = dt;
                        }
                    }
                   // isPriceReturn is set after the chain whether or not any grid matched, and
                   // possibly before a posted lambda has bound its table.
                   isPriceReturn = true;
                }
               #endregion 
                #region 配号查询
                // Both the functionID and peiHaoPanelGrid must match for this region to run; with
                // the flag clear, the table is not bound.
                if (functionID == FunctionID.LS_EXTQRYOTC_MATCHINFO_REQ && peiHaoPanelGrid)
                {
                    DataTable newdt = addRowNumber(dt);
                    if (dgvPeiHao.InvokeRequired)
                    {
                        Action<DataTable> action = ShowData;
                        dgvPeiHao.Invoke(action, newdt);
                    }
                    else
                    {
                        dgvPeiHao.DataSource = newdt;
                    }
                    
                }
                #endregion 
                #region 中签查询
                if (functionID == FunctionID.LS_EXTQRYOTC_LUCKYINFO_REQ && zhongQianPanelGrid)
                {
                    DataTable newdt = addRowNumber(dt);
                    if (dgvZhongQian.InvokeRequired)
                    {
                        Action<DataTable> action = ShowData;
                        dgvZhongQian.Invoke(action, newdt);
                    }
                    else
                    {
                        dgvZhongQian.DataSource = newdt;
                    }
                }
                #endregion 
                #region 交割单查询
                if (functionID == FunctionID.func_otc_client_deliver_qry && jiaoGePanelGrid)
                {
                    // addRowNumberAndAccount is used here instead of addRowNumber, for the
                    // dgvJiaoGe grid only.
                    DataTable newdt = addRowNumberAndAccount(dt);
                    if (dgvJiaoGe.InvokeRequired)
                    {
                        Action<DataTable> action = ShowData;
                        dgvJiaoGe.Invoke(action, newdt);
                    }
                    else
                    {
                        dgvJiaoGe.DataSource = newdt;
                    }
                }
                #endregion 
                #region 申购
                if (functionID == FunctionID.LS_EXTOTC_OTCAVA )
                {
                    DataTable dtb = dt;
                    dtb = addRowNumber(dtb);
                    // cmbDT is declared outside the lambda and assigned inside it, so in the
                    // posted branch the captured local is written only when the posted code runs.
                    System.Data.DataTable cmbDT = null;
                    if (dgvShenGou.InvokeRequired)
                    {
                        Action action = () =>
                        {
                            if (dtb != null)
                            {
                                // The combo is filled only when both the otc_code and otc_name
                                // columns exist, and it is refreshed even when shenGouPanelGrid is
                                // clear; only the grid binding depends on that flag.
                                if (dtb.Columns.Contains("otc_code") && dtb.Columns.Contains("otc_name"))
                                {
                                    // ToTable with true keeps distinct code and name pairs: rows
                                    // A/x, A/x, B/y give two entries, A/x and B/y, before
                                    // addCodeAndName reshapes them for the combo.
                                    cmbDT = dtb.DefaultView.ToTable(true, new string[] { "otc_code", "otc_name" });
                                    cmbShenGouText.DataSource = addCodeAndName(cmbDT); ;
                                }
                            }

                            // The grid and its indexCount selection are set after the combo,
                            // inside the same posted lambda, so both change in one UI-thread step.
                            if (shenGouPanelGrid)
                            {
                                dgvShenGou.DataSource = dtb;

                                if (dtb.Rows.Count > indexCount)
                                {

                                    dgvShenGouView.SelectRow(indexCount);

                                    dgvShenGouView.FocusedRowHandle = indexCount;
                                }
                            }
                        };

                        BeginInvoke(action);
                    }
                    else
                    {
                        if (dtb != null)
                        {
                            if (dtb.Columns.Contains("otc_code") && dtb.Columns.Contains("otc_name"))
                            {
                                cmbDT = dtb.DefaultView.ToTable(true, new string[] { "otc_code", "otc_name" });
                                cmbShenGouText.DataSource = addCodeAndName(cmbDT); ;
                            }

                        }
                        if (shenGouPanelGrid)
                        {
                            dgvShenGou.DataSource = dtb;
                            if (dtb.Rows.Count > indexCount)
                            {
                                dgvShenGouView.SelectRow(indexCount);

                                dgvShenGouView.FocusedRowHandle = indexCount;
                            }
                        }

                    }
                }
                #endregion 
               
            }
            catch
            {
                  
            }
        }
        #region 撤单
        /// <summary>
        /// RevokeCancle sends one revoke request for entrustNo, with OnReceivedDataTableCancle
        /// passed as the callback for the reply.
        /// </summary>
        private void RevokeCancle(string entrustNo)
        {
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            sstUserInfo("正在进行撤单操作，请稍后...");
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, 619004);

            esbmsg.SystemNo = 2;
            try
            {
                // Both branches send seven fields whose names and values line up by position. They
                // differ only in the second pair: user_token with GlobalData.userToken, or
                // password with GlobalData.password. A new field must go at the same index in both
                // lists of both branches.
                if (AddIns_Global_View.HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableCancle,
                                    new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "entrust_no", "op_entrust_way" },
                                    new List<object> { AddIns_Global_View.GlobalData.account, AddIns_Global_View.GlobalData.userToken, AddIns_Global_View.GlobalData.fundAccount, 11, 11, entrustNo, "7" });
                }
                else
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableCancle,
                                  new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "entrust_no", "op_entrust_way" },
                                  new List<object> { AddIns_Global_View.GlobalData.account, AddIns_Global_View.GlobalData.password, AddIns_Global_View.GlobalData.fundAccount, 11, 11, entrustNo, "7" });
                }
            }
            catch (Exception e3)
            {
                // A lost connection is reported in the status line; any other failure shows a tip.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                    return;
                }
                else
                {
                    showTip("撤单失败！");
                }
            }
            finally
            {
                // The message is taken before the try, and this finally hands it back with
                // ReleaseT2Esbmsg on every path, including the return inside catch.
                T2.ReleaseT2Esbmsg(esbmsg);
            }

        }
        /// <summary>
        /// The reply is passed to dealT2Package before DealCancleData, so whatever dealT2Package
        /// does with esbmsg and dt is done before the grid refresh is queued.
        /// </summary>
        private void OnReceivedDataTableCancle(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);

            DealCancleData(dt);
        }

        private void DealCancleData(DataTable dt)
        {
            // The handle check happens here, before queuing. The BeginInvoke and Invoke calls made
            // later from ShowData need the control's handle, and this check keeps work from being
            // queued for a form with no handle or one already disposed.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // ShowData runs on a pool thread, so every grid update in it takes the
                // InvokeRequired branch. It uses the functionID value current when the pool thread
                // runs, not one tied to this reply.
                ThreadPool.QueueUserWorkItem(new WaitCallback((object s) =>
                {
                    // The work runs only when isTongYiDengLu is set or IsLogon() returns false;
                    // otherwise the reply is not shown.
                    if (AddIns_Global_View.HttpCommunicationClass.isTongYiDengLu || !IsLogon())
                    {
                        ShowData(dt);//交易界面一些表格数据显示
                        // the revoke list is asked again, so the revoked order leaves it
                        RevokeCancleQuery();
                    }
                }));
            }
        }
        #endregion
        #region 交收申请

        /// <summary>
        /// DeliveryApply sends one delivery request built from its parameters, with
        /// OnReceivedDataTableDeliveryApply passed as the callback for the reply.
        /// </summary>
        private void DeliveryApply(string otcCode, decimal occurAmount, string pickingType, string pickingAddress, decimal pickingDate)
        {
            if (!T2.Connected)
            {
                showTip("交易通讯已断开！");
            }
            sstUserInfo("正在进行提货申请，请稍后...");
            IT2ESBMessage esbmsg = T2.GetT2Esbmsg(0, FunctionID.LS_DELIVERY_APPLY);

            esbmsg.SystemNo = 2;
            try
            {
                // Each branch sends thirteen names and thirteen values paired by index. Here
                // op_entrust_way is sixth, before otc_code, unlike its last place in the revoke
                // request, so a new field must go at the same position in both lists of both
                // branches. otcexch_type and otc_account come from tradeBizUnity and GlobalData,
                // not from the parameters.
                if (AddIns_Global_View.HttpCommunicationClass.isTongYiDengLu)
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableDeliveryApply,
                                  new List<string> {"client_id","user_token","fund_account","op_branch_no","branch_no","op_entrust_way","otc_code","occur_amount",
                                             "picking_type","picking_address","picking_date","otcexch_type","otc_account"},
                                        new List<object> {AddIns_Global_View.GlobalData.account, AddIns_Global_View.GlobalData.userToken,AddIns_Global_View.GlobalData.fundAccount,11,11,"7",
                                            otcCode, occurAmount,pickingType,pickingAddress,pickingDate,AddIns_Global_View.tradeBizUnity.otcexchTypeStr,AddIns_Global_View.GlobalData.otcAccount});
                }
                else
                {
                    T2.AsyGetDataTable(esbmsg, OnReceivedDataTableDeliveryApply,
                                  new List<string> {"client_id","password","fund_account","op_branch_no","branch_no","op_entrust_way","otc_code","occur_amount",
                                             "picking_type","picking_address","picking_date","otcexch_type","otc_account"},
                                      new List<object> {AddIns_Global_View.GlobalData.account, AddIns_Global_View.GlobalData.password, AddIns_Global_View.GlobalData.fundAccount,11,11,"7",
                                            otcCode, occurAmount,pickingType,pickingAddress,pickingDate,AddIns_Global_View.tradeBizUnity.otcexchTypeStr,AddIns_Global_View.GlobalData.otcAccount});
                } 
            }
            catch (Exception e3)
            {
                // Only a lost connection is reported here. An exception while still connected
                // leaves no message, unlike RevokeCancle, which shows a tip.
                if (!T2.Connected)
                {
                    sstUserInfo("交易通讯断开，请重新连接！");
                    return;
                }

            }
            finally
            {
                // ReleaseT2Esbmsg runs on every path, the return above included.
                T2.ReleaseT2Esbmsg(esbmsg);
            }
        }
        /// <summary>
        /// The same two steps as the revoke reply: dealT2Package first, then DeliveryApplyData.
        /// </summary>
        private void OnReceivedDataTableDeliveryApply(IT2ESBMessage esbmsg, DataTable dt)
        {
            dealT2Package(esbmsg, dt);
            DeliveryApplyData(dt);
        }

        /// <summary>
        /// DeliveryApplyData uses the same handle, login and pool-thread conditions as
        /// DealCancleData, but it only calls ShowData and sends no follow-up query. The grid it
        /// fills depends on the functionID field at that moment.
        /// </summary>
        private void DeliveryApplyData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback((object s) =>
                {
                    if (AddIns_Global_View.HttpCommunicationClass.isTongYiDengLu || !IsLogon())
                    {
                        ShowData(dt);
                    }
                }));
            }
        }
        #endregion 
    }
}
