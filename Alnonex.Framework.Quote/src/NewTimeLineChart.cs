/*
 * A Windows Forms chart control, derived from QuoteChart and split across partial class files,
 * that draws an intraday price line into panels keyed by name, with "TimeLine" as the main one. It
 * holds the trend units, previous closing prices, order and deal records and the series of any
 * superposed stocks that the drawing steps read. AxisSpace turns the width of the "TimeLine"
 * workspace into a pixel step per point, and CrossCurveIndex uses that step to map the crosshair's
 * X position back to a point index. DrawTimeLineChart holds refresh_lock while it paints every
 * layer into an off-screen buffer and then renders the buffer in one step.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    public partial class NewTimeLineChart : QuoteChart
    {
        /// <summary>
        /// Win32 call that moves the mouse cursor to the given screen coordinates.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        public static extern int SetCursorPos(int x, int y);

        private int overlapWidth = 15;

        private int currentMinuter;

        private decimal preClosePrice;
        private string currentIndicatorName = string.Empty;
        private int selectedMenuItemID;

        private List<TrendUnit> trendUnitsToday = new List<TrendUnit>();
        /// <summary>
        /// AxisSpace treats each inner list as one block of totalMinuterCapacity + 1 points, so the
        /// number of inner lists sets how many blocks share the chart width.
        /// </summary>
        private List<List<TrendUnit>> trendUnitsCollection = new List<List<TrendUnit>>();

        private List<decimal> historyPreClosePrices = new List<decimal>();

        private decimal upLimitPrice;
        private decimal downLimitPrice;
        private Font indicatorMenuFont = new Font("New Times Roman", 9.5F);
        private List<UseMenuItem> indicatorMenuItems = new List<UseMenuItem>();

        private List<decimal> lastPrices = new List<decimal>();
        private List<decimal> averagePrices = new List<decimal>();

        private List<OrderInfo> orderInfos = new List<OrderInfo>();
        private List<DealInfo> dealInfos = new List<DealInfo>();
        private List<DateTime> historyDates = new List<DateTime>();
        private List<DateTime> tradedDates = new List<DateTime>();

        private bool isPriceLimitCoordinate;
        private IStockInfo stockInfo;
        /// <summary>
        /// Keyed by StockCodeInfo, with the same nesting as trendUnitsCollection;
        /// superposedPreClosePrices below uses the same keys.
        /// </summary>
        private Dictionary<StockCodeInfo, List<List<TrendUnit>>> superposedTrendUnitsCollection = new Dictionary<StockCodeInfo, List<List<TrendUnit>>>();
        private Dictionary<StockCodeInfo, List<decimal>> superposedPreClosePrices = new Dictionary<StockCodeInfo, List<decimal>>();

        SharingHolderForm sharingHolderForm;
        AdjustingParameterForm adjustingParameterForm;
        SuperposingStockForm superposingStockForm;
        BasicInfoForm basicInfoForm;
        BelongedPlateForm belongedPlateForm;
        StockMemorandumForm stockMemorandumForm;

        private bool isSuperposedState = false;

        private System.ComponentModel.IContainer components = null;

        public NewTimeLineChart()
            : base()
        {
            // InitializeComponent only suspends layout, sets a black background and resumes
            // layout.
            this.InitializeComponent();
            this.ContextMenuStrip = new ContextMenuStrip();
            // A new strip is assigned before InitContextMenuStrip runs, so that call works on this
            // control's own menu.
            this.InitContextMenuStrip();
        }

        #region 一些属性

        /// <summary>
        /// 坐标轴单位刻度间距
        /// </summary>
        private double AxisSpace
        {
            get
            {
                // The 4 pixels taken off leave a 2-pixel margin at each side, and dividing by the
                // point count minus one spaces the first and last points at the two edges. For
                // example, width 484, one block and a capacity of 240 gives 480 / (241 - 1) = 2.0.
                // With an empty collection the divisor is -1 and the result is negative.
                return Convert.ToDouble(chartPanels["TimeLine"].WorkSpace.Width - 4) / (trendUnitsCollection.Count * (totalMinuterCapacity + 1) - 1);
            }
        }

        /// <summary>
        /// 分时曲线左边空间
        /// </summary>
        private int LeftSpace
        {
            get
            {
                if (chartPanels.ContainsKey("TimeLine"))
                    return chartPanels["TimeLine"].LeftSpace;
                else
                    return 0;
            }
        }

        /// <summary>
        /// 分时曲线右边空间
        /// </summary>
        private int RightSpace
        {
            get
            {
                if (chartPanels.ContainsKey("TimeLine"))
                    return chartPanels["TimeLine"].RightSpace;
                else
                    return 0;
            }
        }

        /// <summary>
        /// 十字光标指向的点的索引
        /// </summary>
        private int CrossCurveIndex
        {
            get
            {
                int indexTemp = -1;
                KeyValuePair<Point, bool> ptwzk = GetCrossCurvePoint();
                // The bool in the pair says whether the crosshair point is usable; if not, the
                // index stays -1.
                if (ptwzk.Value)
                {
                    if (AxisSpace > 0 && chartPanels.ContainsKey("TimeLine"))
                    {
                        // The 2 subtracted here matches the left margin in AxisSpace.
                        // Convert.ToInt32 rounds to the nearest index, not down: with LeftSpace
                        // 50, X 101 and a step of 2.0, (101 - 50 - 2) / 2 = 24.5 rounds to 24, the
                        // even neighbour.
                        indexTemp = Convert.ToInt32((ptwzk.Key.X - chartPanels["TimeLine"].LeftSpace - 2) / AxisSpace);
                    }
                }

                return indexTemp;
            }
        }

        /// <summary>
        /// 当前显示的点的数量
        /// </summary>
        private int CurrentPointsNum
        {
            get
            {
                if (chartPanels.ContainsKey("TimeLine") && chartPanels["TimeLine"].TrendLineSeriesList.Count > 0)
                {
                    // Only the first trend series is counted, so the count is the number of points
                    // plotted on the main line.
                    return chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        internal List<DateTime> HistoryDates
        {
            // These properties hand out the stored list and dictionary instances themselves, and
            // the setters replace those references.
            get { return historyDates; }
            set { historyDates = value; }
        }

        internal List<DateTime> TradedDates
        {
            get { return tradedDates; }
            set { tradedDates = value; }
        }

        internal Dictionary<StockCodeInfo, List<List<TrendUnit>>> SuperposedTrendUnitsCollection
        {
            get { return superposedTrendUnitsCollection; }
            set { superposedTrendUnitsCollection = value; }
        }

        internal Dictionary<StockCodeInfo, List<Decimal>> SuperposedPreClosePrices
        {
            get { return superposedPreClosePrices; }
            set { superposedPreClosePrices = value; }
        }

        internal bool IsSuperposedState
        {
            get { return isSuperposedState; }
            set { isSuperposedState = value; }
        }

        #endregion

        #region Clean up any resources being used.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    // Managed components are released only on an explicit dispose, not when called
                    // from a finalizer.
                    this.components.Dispose();
                }
            }

            // The base dispose runs in both cases so that QuoteChart can release its own
            // resources.
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ChartControls
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);

        }

        #region 与绘制相关的一些私有方法

        /// <summary>
        /// 绘制分时图
        /// </summary>
        private void DrawTimeLineChart()
        {
            // refresh_lock comes from the base class and keeps two redraws from painting at the
            // same time.
            lock (refresh_lock)
            {
                BufferedGraphicsContext current = BufferedGraphicsManager.Current;
                using Graphics targetGraphics = this.CreateGraphics();
                using BufferedGraphics buffGraphics = current.Allocate(targetGraphics, this.ClientRectangle);
                Graphics graphics = buffGraphics.Graphics;

                // Layers are painted in this order, each over the last: grid and series under the
                // crosshair, the tips over the crosshair, then order and deal marks and the left
                // annotation on top.
                this.DrawBackgroud(graphics);
                this.DrawAxis(graphics);
                this.DrawGrid(graphics);
                this.DrawSeries(graphics);
                this.DrawTitle(graphics);
                this.DrawIndicatorMenu(graphics);
                this.DrawCrossCurve(graphics);
                this.DrawAxisTip(graphics);
                this.DrawSeriesTip(graphics);
                this.DrawOrderInfoMark(graphics);
                this.DrawDealInfoMark(graphics);
                this.DrawLeftAnnotation(graphics);

                // Render copies the finished buffer to the window in one step, so the partly drawn
                // layers are never seen.
                buffGraphics.Render();
                // The buffer and the window Graphics are allocated on every redraw, so both are
                // disposed at the end of this block each time, also when a draw step throws.
                // Otherwise the graphics resources build up.
            }
        }

        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawBackgroud(Graphics graphics)
        {
            // With no aided panels, no borders are drawn at all.
            if (this.aidedChartPanels.Count == 0)
                return;

            //格线分隔线表示的坐标轴的范围不包括辅图下面的坐标轴
            Rectangle borderRect;
            foreach (ChartPanel panel in this.chartPanels.Values)
            {
                // The panel whose PanelID equals the panel count minus one gets no border; every
                // other panel gets one.
                if (panel.PanelID != (this.chartPanels.Count - 1))
                {
                    Rectangle rect = panel.WorkSpace;
                    // The border takes its left edge and width from the workspace and its top from
                    // the panel rectangle. Its height is the panel height minus XAxisTipHeight,
                    // leaving the axis tip strip outside the frame.
                    borderRect = new Rectangle(new Point(rect.Left, panel.RectPanel.Top), new Size(panel.WorkSpace.Width, panel.RectPanel.Height - panel.XAxisTipHeight));
                    graphics.DrawRectangle(panel.PanelBorderPen, borderRect);
                }
            }
        }
        #endregion
    }
}
