/*
 * Holds small state objects that aView uses to update its controls. Each object carries its inputs
 * as fields and then applies them. BeginRefresh and BeginNotify post their work to the form's UI
 * thread with BeginInvoke. The posted methods check the handle and disposal again before they run.
 * The two history loaders start a query and then block their task, polling a GlobalData flag every
 * 100 ms until it leaves 0 and 1. LASTINPUTINFO gives the two-field 32-bit layout of the Win32
 * structure of that name.
 */
namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Alnonex.Framework.AddIn;
    using Alnonex.Framework.AddIn.WinForms;
    using Alnonex.Framework.AddIns.Properties;
    using Alnonex.Framework.EvviTor;
    using Alnonex.Framework.UIFrame;
    using AddIns_Global_View;

    public partial class aView : global::Alnonex.Framework.UIFrame.AddInPartBase
    {
        // 标题栏、顶部按钮及滚动公告的设置
        private sealed partial class TitleBarState
        {
            /// <summary>
            /// The layout depends on GlobalData.isTopGuanWangBtn. When it is true, btnTrade,
            /// btnQuote, hsPanelCloseSecond and hsPanel10 are shown and hsPanelClose and hsPanel74
            /// are hidden. When it is false, the reverse holds. btnGuanWang also needs a non-empty
            /// URL. isGunDongGongGao records which source supplied lbzixun's text.
            /// </summary>
            public void Apply()
            {
                km.initImage();
                km.hsLabel185.Text = km.captionName + "[版本-V" + SoftVersion + "]";
                km.hsPanel56.Visible = GlobalData.isHistoryMoney;
                km.btnGuanWang.Visible = GlobalData.guanWangURL != "" && GlobalData.isTopGuanWangBtn;
                km.btnTrade.Visible = GlobalData.isTopGuanWangBtn;
                km.btnQuote.Visible = GlobalData.isTopGuanWangBtn;
                km.hsPanelCloseSecond.Visible = GlobalData.isTopGuanWangBtn;
                km.hsPanel10.Visible = GlobalData.isTopGuanWangBtn;
                km.hsPanelClose.Visible = !GlobalData.isTopGuanWangBtn;
                km.hsPanel74.Visible = !GlobalData.isTopGuanWangBtn;
                if (km.requestGongGao())
                {
                    km.isGunDongGongGao = true;
                    km.lbzixun.Text = km.paoMaDengStr();
                }
                else
                {
                    km.isGunDongGongGao = false;
                    km.lbzixun.Text = GlobalData.defortGunDongGongGao;
                }
            }
        }

        // 刷新当前委托界面股票的买卖五档
        private sealed class QuoteRefreshState
        {
            public aView view;
            public QuoteData quoteData;

            /// <summary>
            /// The state argument is ignored. Nothing is posted once the handle is gone or the view
            /// is disposed, because BeginInvoke needs a live handle.
            /// </summary>
            public void BeginRefresh(object state)
            {
                if (view.IsHandleCreated && !view.IsDisposed)
                {
                    view.BeginInvoke(new Action(Refresh));
                }
            }

            /// <summary>
            /// An empty code counts as another stock, so a blank entry box blocks the refresh. The
            /// comparison uses object.Equals, so a non-string value never matches StockID.
            /// </summary>
            private bool IsOtherStock(object code)
            {
                return code.Equals("") || !code.Equals(quoteData.StockID);
            }

            /// <summary>
            /// This runs on the UI thread, so it rechecks the handle because the view may have
            /// closed after the post. Every visible order panel must show quoteData.StockID, or
            /// nothing is drawn. For example, if hsPanelBuy is visible with hsTextBox1 "600000" and
            /// StockID is "600001", it returns. A visible hsPanelMaker always blocks the refresh.
            /// If no order panel is visible, the refresh still happens.
            /// </summary>
            public void Refresh()
            {
                if (!view.IsHandleCreated || view.IsDisposed) return;
                if (view.hsSplitContainer2.Panel2Collapsed) return;
                if ((view.hsPanelBuy.Visible || view.hsPanelMaiDanBuy.Visible) && IsOtherStock(view.hsTextBox1.Text)) return;
                if (view.hsPanelShenGou.Visible && IsOtherStock(view.cmbShenGouText.Value)) return;
                if ((view.hsPanelSell.Visible || view.hsPanelMaiDanSell.Visible) && IsOtherStock(view.hsTextBox2.Text)) return;
                if (view.hsPanelBuyAndSell.Visible)
                {
                    // A buyOrSellFocus of exactly "sell" checks the sell code box. Any other value
                    // checks the buy box.
                    if (view.buyOrSellFocus.Equals("sell") ? IsOtherStock(view.hsTextBox2.Text) : IsOtherStock(view.hsTextBox1.Text)) return;
                }
                if (view.hsPanelPriceBuy.Visible && IsOtherStock(view.tbPriceCode.Value)) return;
                if (view.hsPanelPriceSell.Visible && IsOtherStock(view.tbPriceSCode.Value)) return;
                if (view.hsPanelAgreementBuy.Visible)
                {
                    // Tab index 0 selects the first code field, and any other index selects the
                    // second.
                    if (view.hsTabControl1.SelectedIndex == 0 ? IsOtherStock(view.tbAgreementCode.Value) : IsOtherStock(view.tbAgreementCode2.Value)) return;
                }
                if (view.hsPanelAgreementSell.Visible)
                {
                    if (view.hsTabControl2.SelectedIndex == 0 ? IsOtherStock(view.tbAgreeCode.Value) : IsOtherStock(view.tbAgreeCode2.Value)) return;
                }
                if (view.hsPanelInvestorBuy.Visible && IsOtherStock(view.tbInvestorBuyCode.Text)) return;
                if (view.hsPanelInvestorSell.Visible && IsOtherStock(view.tbInvestorSellCode.Text)) return;
                if (view.hsPanelMaker.Visible) return;
                if (view.hsPanelHuBaoBuy.Visible && IsOtherStock(view.cmbHuBaoBuyCode.Value)) return;
                if (view.hsPanelHuBaoSell.Visible && IsOtherStock(view.cmbHuBaoSellCode.Value)) return;
                view.initSellOrBuyFive(quoteData);
            }
        }

        // 连接状态图标
        private sealed class ConnectStatusState
        {
            public aView view;
            public object sender;

            /// <summary>
            /// Unlike the Begin methods, this does not marshal, so it touches toolStripLabel5 on
            /// whichever thread calls it. Only the strings "UnConnect" and "Connect" change the
            /// icon. Any other string leaves it as it is.
            /// </summary>
            public void Apply()
            {
                if (view.IsHandleCreated && !view.IsDisposed)
                {
                    string status = sender as string;
                    if (status.Equals("UnConnect"))
                    {
                        view.toolStripLabel5.BackgroundImage = Resources.Unconnect;
                        view.toolStripLabel5.ToolTipText = "";
                    }
                    else if (status.Equals("Connect"))
                    {
                        view.toolStripLabel5.BackgroundImage = Resources.Connect;
                        view.toolStripLabel5.ToolTipText = "";
                    }
                }
            }
        }

        // 切换股票代码
        private sealed class StockCodeState
        {
            public aView view;
            public string stockCode;

            public void BeginNotify(object state)
            {
                if (view.IsHandleCreated && !view.IsDisposed)
                {
                    view.BeginInvoke(new Action(Notify));
                }
            }

            /// <summary>
            /// stockCode is passed to cr with a null second argument, only while the view is still
            /// alive.
            /// </summary>
            public void Notify()
            {
                if (view.IsHandleCreated && !view.IsDisposed)
                {
                    view.cr.Invoke(stockCode, null);
                }
            }
        }

        // 状态栏文字
        private sealed class StatusTextState
        {
            public aView view;
            public string str;

            public void Apply()
            {
                if (view.IsHandleCreated && !view.IsDisposed)
                {
                    view.toolStripLabelInfo.Text = str;
                }
            }
        }

        // 加载历史委托
        private sealed class OrderHistoryLoadState
        {
            public decimal startDate;
            public decimal endDate;
            public aView view;

            /// <summary>
            /// There is no timeout. The task returns only after other code sets isInitHisTory to a
            /// value other than 0 or 1. The message is set after the wait.
            /// </summary>
            public void Load(LoadingWaitingTaskInfo<object> task)
            {
                view.OrderHistoryQuery(startDate, endDate);
                while (GlobalData.isInitHisTory == 0 || GlobalData.isInitHisTory == 1)
                {
                    Thread.Sleep(100);
                }
                task.DisplayMessage = "正在加载历史委托记录，请等待...";
            }
        }

        // 加载历史成交
        private sealed class DealHistoryLoadState
        {
            public decimal startDate;
            public decimal endDate;
            public aView view;

            /// <summary>
            /// This is the same wait as the order loader, but it polls isInitHisToryDeal after
            /// DealHistoryQuery.
            /// </summary>
            public void Load(LoadingWaitingTaskInfo<object> task)
            {
                view.DealHistoryQuery(startDate, endDate);
                while (GlobalData.isInitHisToryDeal == 0 || GlobalData.isInitHisToryDeal == 1)
                {
                    Thread.Sleep(100);
                }
                task.DisplayMessage = "正在加载历史成交记录，请等待...";
            }
        }

        /// <summary>
        /// Both fields are marshalled as unsigned 32-bit values: cbSize first, then dwTime.
        /// </summary>
        public struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwTime;
        }
    }
}
