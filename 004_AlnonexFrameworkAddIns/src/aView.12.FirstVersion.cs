// Left out of the build: entrust reply handlers as first written, with a test of iCurSelectArea/iCurSelectCell and refreshes (btnOptBFllush_Click, dealQuickTradeFlag, mysqliteConnLocal, ...) this view does not have; aView.12.cs builds them with btnAllFresh_Click.
namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Data;
    using System.Threading;
    using System.Windows.Forms;

    public partial class aView
    {
        /// <summary>
        /// This handles the reply to a sell. The alert-order panel refreshes the whole view and
        /// records the upload. The plain sell restores the one-click price controls and refreshes
        /// both lists.
        /// </summary>
        private void DealSellOptData(DataTable dt)
        {


            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    // This is reset before any branch runs, so it is cleared even
                                    // when the reply only moves focus back to the code box.
                                    isEnableMakeNoUse = false;
                                    // When the selection sits on these area and cell pairs, the
                                    // reply only returns focus to the stock-code box and skips the
                                    // refresh and quick-trade handling. The same test appears in
                                    // every reply handler below.
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        if (hsPanelMaiDanSell != null && hsPanelMaiDanSell.Visible)
                                        {
                                            btnAllFresh_Click(null, null);
                                            // dealQuickTradeFlag is passed as a callback, so on
                                            // this path it runs after the upload record is
                                            // written, not right away.
                                            mysqliteConnLocal.AddUploadRecordExecute(codeAndDate, new Action(() =>
                                            {
                                                dealQuickTradeFlag();
                                            }));
                                        }
                                        else
                                        {
                                            //先恢复一键买卖
                                            nudPriceBuy.Enabled = btOptBAutoPB.Enabled;
                                            hsnBuyPriceBtAdd.Enabled = btOptBAutoPB.Enabled;
                                            hsnBuyPriceBtReduce.Enabled = btOptBAutoPB.Enabled;

                                            nudPriceSSell.Enabled = btOptBAutoPS.Enabled;
                                            hsnSellPriceBtAdd.Enabled = btOptBAutoPS.Enabled;
                                            hsnSellPriceBtReduce.Enabled = btOptBAutoPS.Enabled;

                                            // Both the buy and the redundant-sell lists are
                                            // refreshed, because a one-click trade can change
                                            // either side.
                                            btnBuyQFresh_Click(null, null);
                                            btnSellRedundancyFresh_Click(null, null);

                                            dealQuickTradeFlag();
                                        }

                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }


        }

        /// <summary>
        /// This handles the reply to a priced buy, either by returning focus or by refreshing the
        /// buy panel and the quick-trade state.
        /// </summary>
        private void DealBuyPriceOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnOptBFllush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }

        }

        /// <summary>
        /// Sell-side counterpart of DealBuyPriceOptData.
        /// </summary>
        private void DealSellPriceOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {

                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {

                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnOptSFllush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }

                                }
                            }
                            ));
                        }
                    }
                    );
            }
        }

        /// <summary>
        /// This handles the reply to an agreement-repurchase buy.
        /// </summary>
        private void DealBuyAgreementOptData(DataTable dt)
        {

            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {

                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnAgreementBuyFlush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }

        }

        /// <summary>
        /// This handles the reply to an agreement-repurchase sell.
        /// </summary>
        private void DealSellAgreementOptData(DataTable dt)
        {



            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {

                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        // The sell-side reply refreshes through the same flush
                                        // handler as the agreement buy panel.
                                        btnAgreementBuyFlush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }

                                }
                            }
                            ));
                        }
                    }
                    );
            }

        }

        /// <summary>
        /// This handles the reply to an investor or quick-trade buy, refreshing the list of non-buy
        /// orders.
        /// </summary>
        private void DealBuyInvestorOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {

                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnNoBuyOtherFlush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }



        }

        /// <summary>
        /// This handles the reply to an investor or quick-trade sell, using the same refresh as the
        /// buy side.
        /// </summary>
        private void DealSellInvestorOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {

                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnNoBuyOtherFlush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }

                                }
                            }
                            ));
                        }
                    }
                    );
            }

        }

        /// <summary>
        /// This handles each market-maker side reply. It can run twice for one two-sided quote.
        /// </summary>
        private void DealMarketOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnNoBuyOtherFlush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }
        }

        /// <summary>
        /// This handles the reply to a protection buy.
        /// </summary>
        private void DealBuyHuBaoOptData(DataTable dt)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                //新开线程处理解析结果集合
                System.Threading.ThreadPool.QueueUserWorkItem(
                    (object o) =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                if (this.IsHandleCreated && !this.IsDisposed)
                                {
                                    if (((485 == iCurSelectArea || 464 == iCurSelectArea) && 1 == iCurSelectCell) ||
                                        (467 == iCurSelectArea && 2 == iCurSelectCell))
                                    {
                                        tbStockCode.Focus();
                                    }
                                    else
                                    {
                                        btnHuBaoBFllush_Click(null, null);
                                        dealQuickTradeFlag();
                                    }
                                }
                            }
                            ));
                        }
                    }
                    );
            }
        }
    }
}
