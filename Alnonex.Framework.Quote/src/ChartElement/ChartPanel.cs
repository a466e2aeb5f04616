/*
 * Models one chart panel: its outer rectangle, the pens, brushes and fonts it draws with, and
 * three name-keyed lists of candle, column and trend-line series. The add methods either build a
 * series from raw value lists or take a ready one, first remove a same-named series from the
 * matching list, stamp the series with this panel's name and append it; the find and remove
 * methods look series up by exact name. WorkSpace and HistoryWorkSpace carve the plot area out of
 * rectPanel on every read, subtracting the title, annotation and x-axis tip heights and, when the
 * side flags are set, margins taken as fractions of the panel width. The Periods setter keeps a
 * copy of the first list it receives in InitialPeriods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote.ChartElement
{
    /// <summary>
    /// A series belongs to a panel only by being in one of its lists and carrying its name; this
    /// class does not remove a series from another panel when it is added here.
    /// </summary>
    [Serializable]
    public class ChartPanel
    {
        #region 成员变量定义
        /// <summary>
        /// Copied into the panel-name fields of each series at the moment it is added, so it should
        /// be set before series are added; series added earlier keep the old name if it changes
        /// later.
        /// </summary>
        private String panelName;
        private int panelID;

        /// <summary>
        /// 判断窗口的边界属性
        /// </summary>
        private Rectangle rectPanel = new Rectangle();

        private double verticalPercent;
        private double horizontalPercent;
        private Boolean isShowGrid;
        //保存该面板上所有的K线序列
        private List<CandleStickSeries> candleStickSeriesList = new List<CandleStickSeries>();
        //保存该面板上所有的柱状图序列
        private List<ColumnSeries> columnSeriesList = new List<ColumnSeries>();
        //保存该面板上所有的趋势线序列
        private List<TrendLineSeries> trendLineSeriesList = new List<TrendLineSeries>();

        private Brush backgroudBrush = new SolidBrush(Color.FromArgb(18, 18, 18)); //画布颜色
        private Pen axisPen = new Pen(Color.FromArgb(30, 30, 30)); //坐标线框的颜色

        /// <summary>
        /// Brushes.White is a shared system brush that this panel does not own, so it must not be
        /// disposed through LabelBrush; replace it instead.
        /// </summary>
        private Brush labelBrush = Brushes.White; //X,Y坐标刻度的颜色
        private Font labelFont = new Font("MS Gothic", 10, FontStyle.Bold);

        private Font hislabelFont = new Font("MS Gothic", 12, FontStyle.Bold);
        private Pen panelBorderPen = new Pen(Color.FromArgb(30, 30, 30), 1); //面板边框的颜色

        /// <summary>
        /// Both heights start at 0 and are subtracted from the panel height in WorkSpace and
        /// HistoryWorkSpace, the top one also pushing the plot area down.
        /// </summary>
        private Int32 topAnnotationHeight;
        private Int32 bottomAnnotationHeight;

        /// <summary>
        /// X坐标轴刻度区域高度
        /// </summary>
        private Int32 xAxisTipHeight;

        /// <summary>
        /// Also a shared system brush, with the same rule as labelBrush: replace it, do not dispose
        /// it.
        /// </summary>
        private Brush titleFontBrush = Brushes.White;
        private Font titleFont = new Font("New Times Roman", 9);
        /// <summary>
        /// The plot area in WorkSpace and HistoryWorkSpace starts this far plus topAnnotationHeight
        /// below the top edge of rectPanel.
        /// </summary>
        private int titleHeight = 20;

        private Pen gridPen = new Pen(Color.FromArgb(30, 30, 30), 0.1F); //直线面板的默认虚线颜色
        private int gridInterval = 3;

        #region 分时/K线图 兼容

        /// <summary>
        /// These two flags pick which side margins WorkSpace and HistoryWorkSpace subtract; both
        /// start false, which leaves the full panel width for plotting.
        /// </summary>
        private bool hasLeftSpace = false;
        private bool hasRightSpace = false;

        #endregion

        private decimal yMinValue = 0; //记录y轴刻度最下面的值
        private decimal yMaxValue = 0; //记录y轴刻度最上面的值

        /// <summary>
        /// Starts null so that the first assignment to Periods can be recognised and copied into
        /// initialPeriods.
        /// </summary>
        private List<int> periods = null;
        /// <summary>
        /// Holds a copy of the elements of the first Periods list, not that list itself, so later
        /// edits to Periods or to the caller's list leave it unchanged.
        /// </summary>
        private List<int> initialPeriods = new List<int>();

        /// <summary>
        /// 颜色集合，用来做复权对比线颜色的自动挑选和做量价图的颜色挑选，后面可以扩展该集合
        /// </summary>
        private Color[] colorCollection = new Color[]{
             Color.FromArgb(230,230,230),
             Color.FromArgb(240,248,136),
             Color.FromArgb(153,72,151),
             Color.FromArgb(128,204,216),
             Color.FromArgb(3,226,174),
             Color.FromArgb(219,255,131),
             Color.FromArgb(44,104,77),
             Color.FromArgb(219,50,36),
             Color.FromArgb(2,226,244),
             Color.FromArgb(255,128,255),
             Color.FromArgb(255,255,11),
             Color.FromArgb(71,135,21),
             Color.FromArgb(251,189,148),
             Color.FromArgb(140,140,140)
        };
        #endregion

        #region 属性

        [System.ComponentModel.Browsable(true)]
        public int GridInterval
        {
            get { return gridInterval; }
            set { gridInterval = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public string PanelName
        {
            get { return panelName; }
            set { panelName = value; }
        }

        public int PanelID
        {
            get { return panelID; }
            set { panelID = value; }
        }

        /// <summary>
        /// DefaultValue only tells designers which value counts as the default; it does not set the
        /// field, which starts at 0.0 from the language default.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public double VerticalPercent
        {
            get { return verticalPercent; }
            set { verticalPercent = value; }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public double HorizontalPercent
        {
            get { return horizontalPercent; }
            set { horizontalPercent = value; }
        }
        /// <summary>
        /// The attribute does not set the field: isShowGrid starts false, so grid display stays off
        /// until IsShowGrid is set to true.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(true)]
        public Boolean IsShowGrid
        {
            get { return isShowGrid; }
            set { isShowGrid = value; }
        }
        /// <summary>
        /// 最小工作区
        /// </summary>
        public Rectangle RectPanel
        {
            // WorkSpace, HistoryWorkSpace and the four margin properties are all recomputed from
            // this rectangle on each read, so assigning a new RectPanel is enough to change the
            // whole layout.
            get { return rectPanel; }
            set { rectPanel = value; }
        }
        /// <summary>
        /// The top is rectPanel.Y plus titleHeight and topAnnotationHeight; the height loses those
        /// two plus bottomAnnotationHeight and xAxisTipHeight; the width loses LeftSpace and
        /// RightSpace as the flags select. Example: a 1000 by 400 panel at (0,0) with both flags
        /// set, a title height of 20 and other heights 0 gives X 80, Y 20, width 1000 - 80 - 50 =
        /// 870 and height 380.
        /// </summary>
        public Rectangle WorkSpace
        {
            get
            {
                // With only the right flag the rectangle keeps rectPanel.X and just narrows; the
                // left flag shifts it right by LeftSpace and narrows it by the same amount. No
                // value is clamped, so a panel smaller than the reserved strips yields a negative
                // width or height.
                if (hasLeftSpace)
                {
                    //分时
                    if (hasRightSpace)
                        return new Rectangle(
                            new Point(rectPanel.X + LeftSpace, rectPanel.Y + titleHeight + topAnnotationHeight),
                            new Size(rectPanel.Width - LeftSpace - RightSpace,
                                     rectPanel.Height - titleHeight - topAnnotationHeight - bottomAnnotationHeight - xAxisTipHeight));
                    else
                        return new Rectangle(
                            new Point(rectPanel.X + LeftSpace, rectPanel.Y + titleHeight + topAnnotationHeight),
                            new Size(rectPanel.Width - LeftSpace,
                                     rectPanel.Height - titleHeight - topAnnotationHeight - bottomAnnotationHeight - xAxisTipHeight));
                }
                else
                {
                    //K线
                    if (hasRightSpace)
                        return new Rectangle(
                            new Point(rectPanel.X, rectPanel.Y + titleHeight + topAnnotationHeight),
                            new Size(rectPanel.Width - RightSpace,
                                     rectPanel.Height - titleHeight - topAnnotationHeight - bottomAnnotationHeight - xAxisTipHeight));
                    else
                        return new Rectangle(
                            new Point(rectPanel.X, rectPanel.Y + titleHeight + topAnnotationHeight),
                            new Size(rectPanel.Width,
                                     rectPanel.Height - titleHeight - topAnnotationHeight - bottomAnnotationHeight - xAxisTipHeight));
                }
            }
        }

        /// <summary>
        /// Same layout as WorkSpace but with the wider history margins: a 1000-wide panel with both
        /// flags set gives X offset 150 and width 1000 - 150 - 100 = 750.
        /// </summary>
        public Rectangle HistoryWorkSpace
        {
            get
            {
                // The same two flags choose the branch as in WorkSpace, so the two rectangles
                // differ only in margin size, never in which sides get a margin, and their
                // vertical extent is identical.
                if (hasLeftSpace)
                {
                    //分时
                    if (hasRightSpace)
                        return new Rectangle(
                            new Point(rectPanel.X + HistoryLeftSpace, rectPanel.Y + titleHeight + topAnnotationHeight),
                            new Size(rectPanel.Width - HistoryLeftSpace - HistoryRightSpace,
                                     rectPanel.Height - titleHeight - topAnnotationHeight - bottomAnnotationHeight - xAxisTipHeight));
                    else
                        return new Rectangle(
                            new Point(rectPanel.X + HistoryLeftSpace, rectPanel.Y + titleHeight + topAnnotationHeight),
                            new Size(rectPanel.Width - HistoryLeftSpace,
                                     rectPanel.Height - titleHeight - topAnnotationHeight - bottomAnnotationHeight - xAxisTipHeight));
                }
                else
                {
                    //K线
                    if (hasRightSpace)
                        return new Rectangle(
                            new Point(rectPanel.X, rectPanel.Y + titleHeight + topAnnotationHeight),
                            new Size(rectPanel.Width - HistoryRightSpace,
                                     rectPanel.Height - titleHeight - topAnnotationHeight - bottomAnnotationHeight - xAxisTipHeight));
                    else
                        return new Rectangle(
                            new Point(rectPanel.X, rectPanel.Y + titleHeight + topAnnotationHeight),
                            new Size(rectPanel.Width,
                                     rectPanel.Height - titleHeight - topAnnotationHeight - bottomAnnotationHeight - xAxisTipHeight));
                }
            }
        }

        /// <summary>
        /// The setter replaces the list reference; the one-series-per-name state that the add
        /// methods keep is not checked on a list assigned here.
        /// </summary>
        public List<CandleStickSeries> CandleStickSeriesList
        {
            get { return candleStickSeriesList; }
            set { candleStickSeriesList = value; }
        }
        public List<ColumnSeries> ColumnSeriesList
        {
            get { return columnSeriesList; }
            set { columnSeriesList = value; }
        }
        public List<TrendLineSeries> TrendLineSeriesList
        {
            get { return trendLineSeriesList; }
            set { trendLineSeriesList = value; }
        }


        public Brush BackgroudBrush
        {
            get { return backgroudBrush; }
            set { backgroudBrush = value; }
        }
        public Pen AxisPen
        {
            get { return axisPen; }
            set { axisPen = value; }
        }

        public Brush LabelBrush
        {
            get { return labelBrush; }
            set { labelBrush = value; }
        }

        public Font LabelFont
        {
            get { return labelFont; }
            set { labelFont = value; }
        }

        /// <summary>
        /// 分时左下角显示文字的字体  分时区分于其他子图字体。
        /// </summary>
        public Font HisLabelFont
        {
            get { return hislabelFont; }
            set { hislabelFont = value; }
        }

        public Pen PanelBorderPen
        {
            get { return panelBorderPen; }
            set { panelBorderPen = value; }
        }

        public Brush TitleFontBrush
        {
            get { return titleFontBrush; }
            set { titleFontBrush = value; }
        }

        public Font TitleFont
        {
            get { return titleFont; }
            set { titleFont = value; }
        }
        [System.ComponentModel.Browsable(true)]
        public int TitleHeight
        {
            get { return titleHeight; }
            set { titleHeight = value; }
        }

        public Int32 TopAnnotationHeight
        {
            get { return topAnnotationHeight; }
            set { topAnnotationHeight = value; }
        }


        public Int32 BottomAnnotationHeight
        {
            get { return bottomAnnotationHeight; }
            set { bottomAnnotationHeight = value; }
        }

        public Int32 XAxisTipHeight
        {
            get { return xAxisTipHeight; }
            set { xAxisTipHeight = value; }
        }

        public Pen GridPen
        {
            get { return gridPen; }
            set { gridPen = value; }
        }

        public Boolean HasLeftSpace
        {
            get { return hasLeftSpace; }
            set { hasLeftSpace = value; }
        }
        public Boolean HasRightSpace
        {
            get { return hasRightSpace; }
            set { hasRightSpace = value; }
        }

        /// <summary>
        /// Eight percent of the panel width, rounded by Convert.ToInt32 to the nearest integer with
        /// halves going to even: a width of 1000 gives 80, 1006 gives 80.48 and so 80, and 1019
        /// gives 81.52 and so 82.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int LeftSpace
        {
            get { return Convert.ToInt32(rectPanel.Width * 0.08); }
        }

        /// <summary>
        /// Five percent of the panel width with the same rounding: 1000 gives 50 and 333 gives
        /// 16.65, which rounds to 17.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int RightSpace
        {
            get { return Convert.ToInt32(rectPanel.Width * 0.05); }
        }

        /// <summary>
        /// Fifteen percent of the panel width, used only by HistoryWorkSpace: 1000 gives 150 and
        /// 333 gives 49.95, which rounds to 50.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int HistoryLeftSpace
        {
            get { return Convert.ToInt32(rectPanel.Width * 0.15); }
        }

        /// <summary>
        /// Ten percent of the panel width, used only by HistoryWorkSpace: 1000 gives 100 and 333
        /// gives 33.3, which rounds to 33.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int HistoryRightSpace
        {
            get { return Convert.ToInt32(rectPanel.Width * 0.1); }
        }

        /// <summary>
        /// Y轴刻度当中最小的值
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public decimal YMinValue
        {
            get { return yMinValue; }
            set { yMinValue = value; }
        }

        /// <summary>
        /// Y轴刻度当中最大的值
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public decimal YMaxValue
        {
            get { return yMaxValue; }
            set { yMaxValue = value; }
        }
        public List<int> Periods
        {
            get { return periods; }
            set
            {
                // Only an assignment made while periods is still null is copied. Example: setting
                // [5, 10] and then [20] leaves InitialPeriods as [5, 10] and Periods as [20]. The
                // first value must not be null, since AddRange rejects a null collection;
                // assigning null later makes the next non-null assignment take a fresh snapshot.
                if (periods == null)
                {
                    initialPeriods.Clear();
                    initialPeriods.AddRange(value);
                }
                // The list is stored by reference, so changes the caller makes to it afterwards
                // show in Periods but not in InitialPeriods.
                periods = value;
            }
        }

        public List<int> InitialPeriods
        {
            get { return initialPeriods; }
            private set { initialPeriods = value; }
        }

        /// <summary>
        /// There is no setter, but the getter returns the array itself, so callers can still
        /// overwrite its entries for every user of this panel.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Color[] ColorCollection
        {
            get { return colorCollection; }
        }

        #endregion

        #region 构造函数,析构函数
        public ChartPanel(){}

        ~ChartPanel(){}
        #endregion

        #region KLine

        /// <summary>
        /// Returns null without touching the panel when sourceKLines is null or empty; because this
        /// check comes before the removal loop, an empty source never deletes an existing series of
        /// that name. Otherwise the series is built from the bars, linked to the stock code,
        /// stamped with this panel's name and appended.
        /// </summary>
        public CandleStickSeries AddCandleStickSeries(List<Kline> sourceKLines, String candleStickName,
                                                    Boolean isSuperposed, String _relatedStockCode, String _relatedStockName)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
                return null;
            //有相同名称的CandleStickSeries先删除
            for (int i = 0; i < candleStickSeriesList.Count; i++)
            {
                // Names are compared with exact, case-sensitive string equality, and a null name
                // matches a series whose name is also null.
                if (candleStickSeriesList[i].CandleStickName == candleStickName)
                    candleStickSeriesList.RemoveAt(i);
            }
            var candleStickSeries = new CandleStickSeries();
            candleStickSeries.CandleStickName = candleStickName;
            candleStickSeries.IsSuperposed = isSuperposed;
            // Market type and code type are both derived from the code string, and the exchange
            // from the market type, so all three depend on _relatedStockCode alone; the name is
            // stored as given.
            StockCodeInfo codeInfo = new StockCodeInfo();
            codeInfo.StockID = _relatedStockCode;
            codeInfo.StockName = _relatedStockName;
            codeInfo.MarketType = StockConstInfo.GetMarketType(_relatedStockCode);
            codeInfo.CodeType = StockConstInfo.GetCodeType(_relatedStockCode);
            codeInfo.Exchange = StockConstInfo.GetExchange(codeInfo.MarketType);
            candleStickSeries.RelatedStockCodeInfo = codeInfo;
            for (int i = 0; i < sourceKLines.Count; i++)
            {
                // A null bar becomes a null point at the same position, so point i matches
                // sourceKLines[i] and later readers of the points must check for null.
                if (sourceKLines[i] == null)
                    candleStickSeries.CandleStickPoints.Add(null);
                else
                {
                    var newPoint = new CandleStickPoint();
                    newPoint.HighPrice = sourceKLines[i].HighPrice;
                    newPoint.LowPrice = sourceKLines[i].LowPrice;
                    newPoint.OpenPrice = sourceKLines[i].OpenPrice;
                    newPoint.ClosePrice = sourceKLines[i].ClosePrice;
                    newPoint.Time = sourceKLines[i].Time;
                    newPoint.TradeVolume = sourceKLines[i].TotalVolume;
                    newPoint.TradeAmount = sourceKLines[i].AvgPrice;
                    candleStickSeries.CandleStickPoints.Add(newPoint);
                }
            }
            // Both names start as this panel's name; only OriginalPanelName keeps it when the
            // series is later passed to another panel's AddCandleStickSeries(CandleStickSeries).
            candleStickSeries.OriginalPanelName = panelName;
            candleStickSeries.CurrentPanelName = panelName;
            // The new series is appended rather than put in the removed series' place, so
            // replacing a series moves it to the end of the list.
            candleStickSeriesList.Add(candleStickSeries);
            return candleStickSeries;
        }

        /// <summary>
        /// A null series is ignored. OriginalPanelName is filled only while it equals String.Empty,
        /// so a series moved from panel A to panel B keeps A as its original name while its current
        /// name becomes B; a null OriginalPanelName is not String.Empty and stays null.
        /// </summary>
        public void AddCandleStickSeries(CandleStickSeries candleStickSeries)
        {
            if (candleStickSeries == null)
                return;
            //有相同名称的CandleStickSeries先删除
            for (int i = 0; i < candleStickSeriesList.Count; i++)
            {
                if (candleStickSeriesList[i].CandleStickName == candleStickSeries.CandleStickName)
                    candleStickSeriesList.RemoveAt(i);
            }
            candleStickSeriesList.Add(candleStickSeries);
            if (candleStickSeries.OriginalPanelName == String.Empty)
                candleStickSeries.OriginalPanelName = PanelName;
            candleStickSeries.CurrentPanelName = PanelName;
        }
        #endregion

        #region 柱状图
        public ColumnSeries AddColumnSeries(String columnSeriesName, List<Decimal> yValues, Boolean isRectangle)
        {
            //有相同名称的ColumnSeries先删除
            for (int i = 0; i < columnSeriesList.Count; i++)
            {
                if (columnSeriesList[i].ColumnName == columnSeriesName)
                    columnSeriesList.RemoveAt(i);
            }

            var columnSeries = new ColumnSeries();
            columnSeries.ColumnName = columnSeriesName;
            columnSeries.IsRectangle = isRectangle;
            for (int i = 0; i < yValues.Count; i++)
            {
                {
                    // Decimal.MinValue acts as a gap marker: it becomes a null point that keeps
                    // its position, while every other value becomes a point with only Data set.
                    // Example: [3, MinValue, 5] gives the points 3, null and 5.
                    if (Decimal.MinValue != yValues[i])
                    {
                        var columnPoint = new ColumnPoint();
                        columnPoint.Data = yValues[i];
                        columnSeries.ColumnPoints.Add(columnPoint);
                    }
                    else
                        columnSeries.ColumnPoints.Add(null);
                }
            }
            // The returned object is the same instance held in the list, so later edits made
            // through it change the panel's series.
            columnSeriesList.Add(columnSeries);

            columnSeries.OriginalPanelName = panelName;
            columnSeries.CurrentPanelName = panelName;
            return columnSeries;
        }

        /// <summary>
        /// 添加成交量或量柱   参数1：数据名 参数2：y轴  参数3：x轴 参数4：是否矩形
        /// </summary>
        public ColumnSeries AddColumnSeries(String columnSeriesName, List<Decimal> yValues,
                                                     List<ulong> xValues, Boolean isRectangle)
        {
            // yValues and xValues are copied element by element into local lists before the
            // same-named series is removed and the points are built.
            List<decimal> yvalue = new List<decimal>();
            for (int i = 0; i < yValues.Count; i++)
            {
                yvalue.Add(yValues[i]);
            }

            List<ulong> xvalue = new List<ulong>();
            for (int i = 0; i < xValues.Count; i++)
            {
                xvalue.Add(xValues[i]);
            }

            //有相同名称的ColumnSeries先删除
            for (int i = 0; i < ColumnSeriesList.Count; i++)
            {
                if (columnSeriesList[i].ColumnName == columnSeriesName)
                    columnSeriesList.RemoveAt(i);
            }

            var columnSeries = new ColumnSeries();
            columnSeries.ColumnName = columnSeriesName;
            columnSeries.IsRectangle = isRectangle;
            // The loop runs over xValues, so yValues needs at least as many entries as xValues:
            // extra y values are dropped and fewer make yvalue[i] throw. Unlike the first
            // overload, Decimal.MinValue is kept as data rather than turned into a null point.
            for (int i = 0; i < xValues.Count; i++)
            {
                {
                    var columnPoint = new ColumnPoint();
                    columnPoint.Data = yvalue[i];
                    columnPoint.Time = xvalue[i];
                    columnSeries.ColumnPoints.Add(columnPoint);
                }
            }
            columnSeriesList.Add(columnSeries);

            columnSeries.OriginalPanelName = panelName;
            columnSeries.CurrentPanelName = panelName;

            return columnSeries;
        }

        /// <summary>
        /// Follows the same steps as AddCandleStickSeries(CandleStickSeries). Unlike
        /// AddTrendLineSeries(TrendLineSeries), there is no null-name guard, so a series whose
        /// ColumnName is null is added and replaces another null-named one.
        /// </summary>
        public void AddColumnSeries(ColumnSeries columnSeries)
        {
            if (columnSeries == null)
                return;
            //有相同名称的ColumnSeries先删除
            for (int i = 0; i < ColumnSeriesList.Count; i++)
            {
                if (columnSeriesList[i].ColumnName == columnSeries.ColumnName)
                    columnSeriesList.RemoveAt(i);
            }
            columnSeriesList.Add(columnSeries);
            if (columnSeries.OriginalPanelName == String.Empty)
                columnSeries.OriginalPanelName = PanelName;
            columnSeries.CurrentPanelName = PanelName;
        }
        #endregion

        #region 趋势线
        /// <summary>
        /// Every y value becomes a point, with no marker value turned into null, and the pen is
        /// stored by reference, so the caller and the series share the same Pen object.
        /// </summary>
        public TrendLineSeries AddTrendLineSeries(String trendLineSeriesName, List<Decimal> yValues, Pen colorPen)
        {
            //有相同名称的TrendLineSeries先删除
            for (int i = 0; i < trendLineSeriesList.Count; i++)
            {
                if (trendLineSeriesList[i].TrendLineName == trendLineSeriesName)
                    trendLineSeriesList.RemoveAt(i);
            }

            var trendLineSeries = new TrendLineSeries();
            trendLineSeries.TrendLineName = trendLineSeriesName;
            trendLineSeries.LinePen = colorPen;
            for (int i = 0; i < yValues.Count; i++)
            {
                var trendLinePoint = new TrendLinePoint();
                trendLinePoint.Data = yValues[i];
                trendLineSeries.TrendLinePoints.Add(trendLinePoint);
            }
            trendLineSeriesList.Add(trendLineSeries);
            trendLineSeries.OriginalPanelName = panelName;
            trendLineSeries.CurrentPanelName = panelName;
            return trendLineSeries;
        }

        /// <summary>
        /// 添加趋势线   参数1：数据名 参数2：y轴  参数3：x轴 参数4：颜色
        /// </summary>
        public TrendLineSeries AddTrendLineSeries(String trendLineSeriesName, List<Decimal> yValues,
                                                       List<ulong> xValues, Pen colorPen)
        {
            // An exception raised inside the block, such as yValues being shorter than xValues,
            // makes the method return null without adding the new series; a same-named series
            // removed before the exception stays removed.
            try
            {
                //有相同名称的TrendLineSeries先删除
                for (int i = 0; i < trendLineSeriesList.Count; i++)
                {
                    if (trendLineSeriesList[i].TrendLineName == trendLineSeriesName)
                        trendLineSeriesList.RemoveAt(i);
                }

                var trendLineSeries = new TrendLineSeries();
                trendLineSeries.TrendLineName = trendLineSeriesName;
                trendLineSeries.LinePen = colorPen;
                // The number of points follows xValues; y values beyond that count are dropped.
                for (int i = 0; i < xValues.Count; i++)
                {
                    var trendLinePoint = new TrendLinePoint();
                    trendLinePoint.Data = yValues[i];
                    trendLinePoint.Time = xValues[i];
                    trendLineSeries.TrendLinePoints.Add(trendLinePoint);
                }
                trendLineSeriesList.Add(trendLineSeries);
                trendLineSeries.OriginalPanelName = panelName;
                trendLineSeries.CurrentPanelName = panelName;
                return trendLineSeries;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A series with a null TrendLineName is ignored here, while the candle and column
        /// overloads would add it.
        /// </summary>
        public void AddTrendLineSeries(TrendLineSeries trendLineSeries)
        {
            if (trendLineSeries == null || trendLineSeries.TrendLineName == null)
                return;
            //有相同名称的TrendLineSeries先删除
            for (int i = 0; i < trendLineSeriesList.Count; i++)
            {
                if (trendLineSeriesList[i].TrendLineName == trendLineSeries.TrendLineName)
                    trendLineSeriesList.RemoveAt(i);
            }
            trendLineSeriesList.Add(trendLineSeries);
            if (trendLineSeries.OriginalPanelName == String.Empty)
                trendLineSeries.OriginalPanelName = PanelName;
            trendLineSeries.CurrentPanelName = PanelName;
        }
        #endregion

        #region 分时图

        /// <summary>
        /// 更新趋势线
        /// </summary>
        /// <param name="trendLineSeries"></param>
        /// <param name="yValues"></param>
        public TrendLineSeries UpdateTrendLineSeries(TrendLineSeries trendLineSeries, List<Decimal> yValues)
        {
            // Rebuilds the points in place on the series object passed in, which this method does
            // not check against trendLineSeriesList; it returns that same object, or null when the
            // series is null.
            if (trendLineSeries == null) return null;
            //清除没有传递来的的Kline。
            trendLineSeries.TrendLinePoints.Clear();

            for (int j = 0; j < yValues.Count; j++)
            {
                // A MaxValue entry stays a real point whose Data is MaxValue instead of becoming a
                // null slot, so the number of points after the update equals yValues.Count.
                if (yValues[j] == Decimal.MaxValue)
                {
                    var trendLinePoint = new TrendLinePoint();
                    trendLinePoint.Data = Decimal.MaxValue;
                    trendLineSeries.TrendLinePoints.Add(trendLinePoint);
                    continue;
                }

                var newTrendLinePoint = new TrendLinePoint();
                newTrendLinePoint.Data = yValues[j];
                trendLineSeries.TrendLinePoints.Add(newTrendLinePoint);
            }
            return trendLineSeries;
        }

        public ColumnSeries UpdateColumnSeries(ColumnSeries columnSeries, List<Decimal> yValues)
        {
            // Same rebuild as UpdateTrendLineSeries, applied to column points. New points get only
            // Data, so times set earlier by the xValues overload of AddColumnSeries are not kept.
            if (columnSeries == null) return null;
            //清除没有传递来的的Kline。
            columnSeries.ColumnPoints.Clear();

            for (int j = 0; j < yValues.Count; j++)
            {
                if (yValues[j] == Decimal.MaxValue)
                {
                    var columnPoint = new ColumnPoint();
                    columnPoint.Data = Decimal.MaxValue;
                    columnSeries.ColumnPoints.Add(columnPoint);
                    continue;
                }

                var newColumnPoint = new ColumnPoint();
                newColumnPoint.Data = yValues[j];
                columnSeries.ColumnPoints.Add(newColumnPoint);
            }
            return columnSeries;
        }

        #endregion

        /// <summary>
        /// 删除K线序列
        /// </summary>
        /// <param name="candleStickSeries"></param>
        public void RemoveCandleStickSeries(CandleStickSeries candleStickSeries){
            // Removal goes by name, not by reference, so a different object with the same name is
            // removed too; the loop stops after the first match.
            if (candleStickSeries == null || candleStickSeries.CandleStickName == null)
                return;
            for (int i = 0; i < candleStickSeriesList.Count; i++)
            {
                if (candleStickSeriesList[i].CandleStickName == candleStickSeries.CandleStickName)
                {
                    candleStickSeriesList.RemoveAt(i);
                    return;
                }
            }
        }
        /// <summary>
        /// 删除柱状序列
        /// </summary>
        /// <param name="columnSeries"></param>
        public void RemoveColumnSeries(ColumnSeries columnSeries){
            // Same name-based rule as RemoveCandleStickSeries: a null series or a null ColumnName
            // does nothing, and only the first match is removed.
            if (columnSeries == null || columnSeries.ColumnName == null)
                return;
            for (int i = 0; i < columnSeriesList.Count; i++)
            {
                if (columnSeriesList[i].ColumnName == columnSeries.ColumnName)
                {
                    columnSeriesList.RemoveAt(i);
                    return;
                }
            }
        }
        /// <summary>
        /// 删除趋势线序列
        /// </summary>
        /// <param name="trendLineSeries"></param>
        public void RemoveTrendLineSeries(TrendLineSeries trendLineSeries){
            // Same name-based rule for trend lines: a null series or a null TrendLineName does
            // nothing, and only the first match is removed.
            if (trendLineSeries == null || trendLineSeries.TrendLineName == null)
                return;
            for (int i = 0; i < trendLineSeriesList.Count; i++)
            {
                if (trendLineSeriesList[i].TrendLineName == trendLineSeries.TrendLineName)
                {
                    trendLineSeriesList.RemoveAt(i);
                    return;
                }
            }
        }
        /// <summary>
        /// Linear scan that returns the first series whose name equals the argument exactly, or
        /// null when none does; a null argument matches a series whose name is null.
        /// </summary>
        public TrendLineSeries FindTrendLineSeries(String trendLineSeriesName)
        {
            TrendLineSeries findSeries = null;
            for (int i = 0; i < trendLineSeriesList.Count; i++)
            {
                if (trendLineSeriesName == trendLineSeriesList[i].TrendLineName)
                {
                    findSeries = trendLineSeriesList[i];
                    break;
                }
            }
            return findSeries;
        }
        /// <summary>
        /// Same first-match linear scan over the column series, returning null when no name
        /// matches.
        /// </summary>
        public ColumnSeries FindColumnSeries(String columnSeriesName)
        {
            ColumnSeries findSeries = null;
            for (int i = 0; i < columnSeriesList.Count; i++)
            {
                if (columnSeriesName == columnSeriesList[i].ColumnName)
                {
                    findSeries = columnSeriesList[i];
                    break;
                }
            }
            return findSeries;
        }
        /// <summary>
        /// Same first-match linear scan over the candle series, returning null when no name
        /// matches.
        /// </summary>
        public CandleStickSeries FindCandleStickSeries(String candleStickSeriesName)
        {
            CandleStickSeries findSeries = null;
            for (int i = 0; i < candleStickSeriesList.Count; i++)
            {
                if (candleStickSeriesName == candleStickSeriesList[i].CandleStickName)
                {
                    findSeries = candleStickSeriesList[i];
                    break;
                }
            }
            return findSeries;
        }
    }
}
