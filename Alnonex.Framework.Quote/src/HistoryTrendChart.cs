/*
 * Draws a historical intraday chart for one stock on one date: an upper "TimeLine" panel with
 * last-price and average-price lines centred on the previous close, and a lower "Volume" panel of
 * per-minute volume bars. LoadQuoteData runs the pipeline in order. It empties the four parallel
 * data lists, fills them from the day's minute trend in InitCommunication, binds them to series in
 * LoadChartElement, and calls Refresh to recompute the Y ranges and repaint. Every paint goes
 * through DrawHistoryTimeLineChart, which layers all draw steps into one off-screen buffer under
 * refresh_lock. The mouse and key handlers share crossCurveIndex, isShowCrossCurve, isKeyDown and
 * isShowLeftAnnotation with the draw steps, which read those fields to place the cross curve and
 * tips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Alnonex.Framework.Log;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;
using System.Drawing.Drawing2D;
using System.Data.SQLite;
using System.ComponentModel;

namespace Alnonex.Framework.Quote
{
    partial class HistoryTrendChart
    {
        /// <summary>
        /// 历史目标日期
        /// </summary>
        [Browsable(false)]
        public ulong HistoryDate
        {
            get
            {
                return historyDate;
            }
            // Setting the date only stores it; nothing is fetched until LoadQuoteData runs, and
            // InitCommunication then passes the value as its plain digit string to
            // GetHisSimpleTrendInfo.
            set
            {
                historyDate = value;
            }
        }

        /// <summary>
        /// 昨收价
        /// </summary>
        [Browsable(false)]
        public decimal PreClosePrice 
        { 
            get 
            { 
                return preClosePrice; 
            } 
            // Storing a new value neither recomputes the Y range nor repaints.
            // SetVisibleYAxisMaxAndMin centres the price axis on this value, so Refresh or a load
            // must follow for the chart to reflect it.
            set 
            { 
                preClosePrice = value; 
            } 
        }

        /// <summary>
        /// 单位分钟内的象素数
        /// </summary>
        private double AxisSpace 
        { 
            // Returns -1 instead of dividing by zero when no minute capacity is known; callers
            // such as CrossCurveIndex test for a positive value before using it.
            get 
            {
                if (totalMinuterCapacity == 0)
                    return -1;
                // Four pixels are kept out of the usable width, and drawing code starts two pixels
                // right of the work-space left edge. Example: WorkSpaceWidth 244 with 240 minutes
                // gives (244-4)/240 = 1.0 pixel per minute.
                return Convert.ToDouble(WorkSpaceWidth - 4) / (double)(totalMinuterCapacity);
            } 
        }
        /// <summary>
        /// 图元个数
        /// </summary>
        private int CurrentPointsNum 
        {
            // Yields 0 before LoadChartElement has added any series. Draw steps test for that
            // value to skip painting an empty chart.
            get
            {
                if (!chartPanels.ContainsKey("TimeLine"))
                    return 0;

                if (chartPanels["TimeLine"].TrendLineSeriesList.Count <= 0)
                    return 0;

                // Only the first TimeLine series is counted. The other series and the volume
                // column hold the same number of points, because InitCommunication appends to all
                // lists in step.
                return chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints.Count;
            }
        }
        
        /// <summary>
        /// 交叉线所指向点的下标
        /// </summary>
        private int CrossCurveIndex 
        {
            // Maps the mouse X position to a minute index, or -1 when the mouse is outside the
            // panels or the axis scale is unknown.
            get
            {
                int crossCurveIndex = -1;

                KeyValuePair<Point, bool> point = this.GetCrossCurvePoint();

                if (point.Value && AxisSpace > 0)
                    crossCurveIndex = Convert.ToInt32((float)(point.Key.X - chartPanels["TimeLine"].LeftSpace - 2) / AxisSpace);

                return crossCurveIndex;
            }
        }

        /// <summary>
        /// 走势单元集合
        /// </summary>
        private List<TrendUnit> trendUnits = new List<TrendUnit>();
        /// <summary>
        /// 最新价格集合
        /// </summary>
        private List<decimal> lastPrices = new List<decimal>();
        /// <summary>
        /// 均价集合
        /// </summary>
        private List<decimal> averagePrices = new List<decimal>();

        /// <summary>
        /// Replaces any panels set up by the base class with exactly two. Other methods look these
        /// panels up by the keys "TimeLine" and "Volume", so the names must stay in sync.
        /// </summary>
        public HistoryTrendChart()
        {
            InitializeComponent();

            // The panels are cleared first so that the two AddChartPanel calls below produce the
            // only panels. OnSizeChanged stacks them top to bottom by their vertical percentages.
            chartPanels.Clear();

            //增加分时图面板及成交量图面板
            base.AddChartPanel("TimeLine", 65, 20, 0, 0, 0, true, true, true);   //分时图高度占总体的65%
            // Together with the 65 above, this 35 sums to 100, so OnSizeChanged divides the whole
            // control height between the two panels.
            base.AddChartPanel("Volume", 35, 20, 0, 0, 20, true, true, true);    //成交量高度占总体的35%
        }

        /// <summary>
        /// 初始化通信状态数据
        /// </summary>
        private void InitCommunication()
        {
            // The count is passed by reference to GetTrend, which can replace it. The loop below
            // then reads that many units with GetTrendByIndex.
            int trendCount = int.MaxValue;

            IStockInfo stockInfo = h5.GetStockInfo(correspondingStockCodeInfo.MarketType, correspondingStockCodeInfo.StockID, false);

            // Returning early leaves the lists empty because ClearQuoteDataCollection has already
            // run. CurrentPointsNum is then 0 and the draw steps skip their work.
            if (stockInfo == null)
            {
                return;
            }

            ISimpleTrend simpleTrend = stockInfo.GetHisSimpleTrendInfo(historyDate.ToString(), null, -1);
            if (simpleTrend == null)
            {
                return;
            }

            // The call must run before the loop, because trendCount is only final after it.
            simpleTrend.GetTrend(ref trendCount);

            //判断两个休盘时间的差距是否小于30分钟
            bool[] smallerThan30 = new bool[breakTimes.Count];
            for (int i = 0; i < breakTimes.Count; i++)
            {
                DateTime beginTime = breakTimes[i].Key;
                DateTime endTime = breakTimes[i].Value;

                // Each break's length is taken as Hours*60 + Minutes of its span, ignoring whole
                // days. Example: 11:30 to 13:00 is 90 minutes and gives false, while a 15-minute
                // break gives true.
                if (endTime.Subtract(beginTime).Hours * 60 + endTime.Subtract(beginTime).Minutes < 30)
                {
                    smallerThan30[i] = true;
                }
                else
                {
                    smallerThan30[i] = false;
                }
            }

            // DealVolume is treated as a running total. Each minute's bar is the difference from
            // the previous real unit, and the first unit is taken whole against 0.
            ulong lastDayTotalVol = 0;
            for (int i = 0; i < trendCount; i++)
            {
                // Inserted filler units come before the real unit of index i, so list positions
                // run ahead of i once a short break has been padded.
                TrendUnit trendUnit = simpleTrend.GetTrendByIndex(i);

                for (int j = 0; j < intervalMinuterCapacity.Length; j++)
                {
                    // At the source index just past the end of interval j-1, a break shorter than
                    // 30 minutes is padded. Example: with intervalMinuterCapacity[0] = 120 and a
                    // 15-minute first break, 15 fillers are appended before unit 121. Each filler
                    // reads the last appended unit, so at least one unit must already be in
                    // trendUnits, which holds for any i above 0.
                    if (j != 0 && i == intervalMinuterCapacity[j - 1] + 1 && smallerThan30[j - 1])
                    {
                        DateTime beginTime = breakTimes[j - 1].Key;
                        DateTime endTime = breakTimes[j - 1].Value;
                        int minute = endTime.Subtract(beginTime).Hours * 60 + endTime.Subtract(beginTime).Minutes;

                        // Each filler keeps the previous price and average with zero volume. This
                        // gives every minute of a short break its own x slot, drawn as a flat
                        // line.
                        for (int k = 0; k < minute; k++)
                        {
                            TrendUnit preTrendUnit = new TrendUnit();
                            preTrendUnit.LastPrice = trendUnits[trendUnits.Count - 1].LastPrice;
                            preTrendUnit.AveragePrice = trendUnits[trendUnits.Count - 1].AveragePrice;
                            preTrendUnit.DealVolume = 0;

                            trendUnits.Add(preTrendUnit);
                            lastPrices.Add(preTrendUnit.LastPrice);
                            averagePrices.Add(preTrendUnit.AveragePrice);
                            // Fillers do not update lastDayTotalVol, so the next real unit is
                            // still differenced against the last real cumulative volume.
                            tradeVolumes.Add(0);
                        }
                    }
                }

                trendUnits.Add(trendUnit);

                lastPrices.Add(trendUnit.LastPrice);
                averagePrices.Add(trendUnit.AveragePrice);

                // The per-minute volume is the increase over the previous real unit. Example:
                // cumulative totals 1000 then 1500 become bars of 1000 and 500.
                tradeVolumes.Add(trendUnit.DealVolume - lastDayTotalVol);

                lastDayTotalVol = trendUnit.DealVolume;
            }
        }

        /// <summary>
        /// 遍历 走势线与成交量对应的数据集合，计算Y轴的最大值和最小值,委比委差值
        /// </summary>
        private void SetVisibleYAxisMaxAndMin()
        {
            // Works out the Y range of each panel from the points currently bound to its series.
            // It runs before every repaint that could change the data or the layout.
            foreach (ChartPanel panel in chartPanels.Values)
            {
                decimal minValue = decimal.MaxValue, maxValue = decimal.MinValue;

                foreach (TrendLineSeries trendLineSeries in panel.TrendLineSeriesList)
                {
                    if (trendLineSeries.TrendLinePoints.Count == 0)
                        continue;

                    for (int i = 0; i < trendLineSeries.TrendLinePoints.Count; i++)
                    {
                        // decimal.MinValue marks a missing price point and is left out of the
                        // scan.
                        if (trendLineSeries.TrendLinePoints[i].Data == decimal.MinValue)
                            continue;

                        if (minValue > trendLineSeries.TrendLinePoints[i].Data)
                            minValue = trendLineSeries.TrendLinePoints[i].Data;

                        if (maxValue < trendLineSeries.TrendLinePoints[i].Data)
                            maxValue = trendLineSeries.TrendLinePoints[i].Data;
                    }
                }

                foreach (ColumnSeries columnSeries in panel.ColumnSeriesList)
                {
                    if (columnSeries.ColumnPoints.Count == 0)
                        continue;

                    for (int i = 0; i < columnSeries.ColumnPoints.Count; i++)
                    {
                        if (maxValue < columnSeries.ColumnPoints[i].Data)
                            maxValue = columnSeries.ColumnPoints[i].Data;

                        if (minValue > columnSeries.ColumnPoints[i].Data)
                            minValue = columnSeries.ColumnPoints[i].Data;
                    }
                }

                // The volume axis always starts at 0. With no bars, maxValue stays
                // decimal.MinValue, and DrawAxis tests that sentinel before writing labels.
                if ("Volume" == panel.PanelName)
                {
                    panel.YMinValue = 0;
                    panel.YMaxValue = maxValue;
                }
                else
                {
                    // With no points the price panel keeps its range.
                    if (maxValue == decimal.MinValue) continue;
                    //计算Y轴上下限以及y轴刻度，Y轴有最大值最小值，，建立分时图纵轴显示具体的数值与具体的象素行数的对应关系
                    decimal max_min = Math.Abs(preClosePrice - minValue) > Math.Abs(preClosePrice - maxValue) ? Math.Abs(preClosePrice - minValue) : Math.Abs(preClosePrice - maxValue);
                    // The price range is kept symmetric around preClosePrice so the previous close
                    // sits at half height, where DrawAxis draws the zero line. Example: close 10,
                    // data 9.6 to 10.3 gives a largest distance of 0.4, under 1.0, so the range
                    // becomes 10 ± 0.48, that is 9.52 to 10.48.
                    if (max_min < preClosePrice * 0.1M)
                    {
                        decimal margin = 1.2M;

                        panel.YMaxValue = preClosePrice + max_min * margin;
                        panel.YMinValue = preClosePrice - max_min * margin;
                    }
                    else
                    {
                        // When the largest move is 10% or more, a fixed ±15% band is used.
                        // Example: close 10 gives 8.5 to 11.5. Segments outside the band are then
                        // not drawn by DrawSeries.
                        panel.YMaxValue = 1.15M * preClosePrice;
                        panel.YMinValue = 0.85M * preClosePrice;
                    }
                }
            }
        }

        /// <summary>
        /// 判断图元是否被选择和图元是否应被提示
        /// </summary>
        /// <param name="mousePoint">鼠标位置</param>
        /// <returns>被选中的图元对象</returns>
        private object JudgeSelectedAndMousedOnSeries(int currentIndex, Point mousePoint)
        {
            // Returns the series under the mouse at minute currentIndex, or null if there is none,
            // and clears the hover and selection flags of series that are not hit. Only the last
            // hit is returned, and the caller sets its flag.
            object selected = null;

            foreach (ChartPanel panel in chartPanels.Values)
            {
                // Series in panels that do not contain the mouse are all reset, so hovering one
                // panel drops the highlight in the other.
                if (!panel.WorkSpace.Contains(mousePoint))
                {
                    foreach (TrendLineSeries trendLineSeries in panel.TrendLineSeriesList)
                    {
                        trendLineSeries.IsSelected = false;
                        trendLineSeries.IsMousedOn = false;
                    }
                    foreach (ColumnSeries columnSeries in panel.ColumnSeriesList)
                    {
                        columnSeries.IsSelected = false;
                        columnSeries.IsMousedOn = false;
                    }
                    continue;
                }

                foreach (TrendLineSeries trendLineSeries in panel.TrendLineSeriesList)
                {
                    // The index is checked against each series' own length because currentIndex
                    // comes straight from the mouse mapping and can fall past the data.
                    if (currentIndex < trendLineSeries.TrendLinePoints.Count && currentIndex >= 0)
                    {
                        float x1 = panel.WorkSpace.Left + 2 + Convert.ToSingle(currentIndex * this.AxisSpace);
                        float pointsX1 = x1;
                        decimal pointsY1 = Convert.ToDecimal(trendLineSeries.TrendLinePoints[currentIndex].Data);
                        float y1 = this.CoordinateValueToPanelValue(panel, pointsY1);
                        float y2;

                        //判断x1与当前mouseX的关系，并据此计算出具体的值   
                        if (mousePoint.X >= x1)
                        {
                            decimal pointsY2 = -1;
                            if (currentIndex + 1 < trendLineSeries.TrendLinePoints.Count)
                            {
                                pointsY2 = Convert.ToDecimal(trendLineSeries.TrendLinePoints[currentIndex + 1].Data);
                            }
                            else
                            {
                                pointsY2 = Convert.ToDecimal(trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data);
                            }
                            y2 = Convert.ToSingle(this.CoordinateValueToPanelValue(panel, pointsY2));
                        }
                        else
                        {
                            pointsX1 = Convert.ToSingle(x1 - this.AxisSpace);

                            // The test reads the field crossCurveIndex, while the index used reads
                            // currentIndex. Both callers pass the field, so the two agree. At
                            // index 0 the box pairs point 0 with itself.
                            if (crossCurveIndex > 0 && crossCurveIndex < trendLineSeries.TrendLinePoints.Count)
                            {
                                decimal pointsY2 = Convert.ToDecimal(trendLineSeries.TrendLinePoints[currentIndex - 1].Data); ;
                                y2 = Convert.ToInt32(this.CoordinateValueToPanelValue(panel, pointsY2));
                            }
                            else
                            {
                                decimal pointsY2 = Convert.ToDecimal(trendLineSeries.TrendLinePoints[0].Data);
                                y2 = Convert.ToInt32(this.CoordinateValueToPanelValue(panel, pointsY2));
                            }
                        }

                        RectangleF rect = new RectangleF();
                        if (y2 >= y1)
                        {
                            // A flat segment would give a zero-height box, so the height is kept
                            // at 1 pixel or more to stay hittable. Screen Y grows downward, so the
                            // top corner uses the smaller of y1 and y2.
                            rect = new RectangleF(new PointF(pointsX1, y1), new SizeF(Convert.ToSingle(this.AxisSpace), ((y2 - y1) < 1.0f) ? 1.0f : (y2 - y1)));
                        }
                        else
                        {
                            rect = new RectangleF(new PointF(pointsX1, y2), new SizeF(Convert.ToSingle(this.AxisSpace), ((y1 - y2) < 1.0f) ? 1.0f : (y1 - y2)));
                        }

                        if (rect.Contains(mousePoint))
                        {
                            selected = trendLineSeries;
                        }
                        else
                        {
                            trendLineSeries.IsMousedOn = false;
                            trendLineSeries.IsSelected = false;
                        }
                    }
                }

                foreach (ColumnSeries columnSeries in panel.ColumnSeriesList)
                {
                    if (currentIndex < columnSeries.ColumnPoints.Count && currentIndex >= 0)
                    {
                        decimal y1 = Convert.ToDecimal(this.CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[currentIndex].Data));
                        decimal zero = Convert.ToDecimal(this.CoordinateValueToPanelValue(panel, 0));

                        // A bar is hit when the mouse lies strictly between the bar top y1 and the
                        // zero baseline, provided both fall inside the work space. The continue
                        // skips the flag reset so the hit series keeps its state.
                        if (y1 >= panel.WorkSpace.Top && zero <= panel.WorkSpace.Bottom && (decimal)mousePoint.Y < zero && (decimal)mousePoint.Y > (decimal)y1)
                        {
                            selected = columnSeries;
                            continue;
                        }

                        columnSeries.IsMousedOn = false;
                        columnSeries.IsSelected = false;
                    }
                }
            }

            return selected;
        }

        /// <summary>
        /// 清除数据缓存集合内容
        /// </summary>
        private void ClearQuoteDataCollection()
        {
            // Must run before InitCommunication, which only appends. Without it, a second load
            // would stack two days of data onto the same lists.
            trendUnits.Clear();
            tradeVolumes.Clear();
            lastPrices.Clear();
            averagePrices.Clear();
        }

        /// <summary>
        /// 装载走势线与成交量数据
        /// </summary>
        private void LoadChartElement()
        {
            //首先清空图表区域内所有的走势线，成交量等数据
            foreach (ChartPanel panel in chartPanels.Values)
            {
                // Series are removed first so that repeated calls to LoadQuoteData do not add
                // duplicate lines and bars.
                panel.TrendLineSeriesList.Clear();
                panel.ColumnSeriesList.Clear();
            }

            // The names "最新" and "均价" are looked up again by DrawLeftAnnotation through
            // FindTrendLineSeries, so they must match. The same holds for "TradeVolume" below.
            TrendLineSeries trendLineSeriesLast = base.AddTrendLineSeries("TimeLine", "最新", lastPrices, new Pen(Color.White, 1));
            TrendLineSeries trendLineSeriesAverage = base.AddTrendLineSeries("TimeLine", "均价", averagePrices, new Pen(Color.Yellow, 1));

            ColumnSeries columnSeriesTradeVolume = base.AddColumnSeries("Volume", "TradeVolume", tradeVolumes);
            // DrawSeries colours each volume bar by comparing consecutive points of this linked
            // last-price line. This depends on the line and the bars having matching lengths.
            columnSeriesTradeVolume.RelatedTrendLineSeries = trendLineSeriesLast;
        }

        /// <summary>
        /// 装载数据
        /// </summary>
        public void LoadQuoteData()
        {
            //清除集合记录
            ClearQuoteDataCollection();
             
            //初始化通信数据
            InitStockInfo();
            // InitStockInfo runs first. InitCommunication then reads correspondingStockCodeInfo,
            // breakTimes and intervalMinuterCapacity to build the lists.
            InitCommunication();

            //加载图表元素
            LoadChartElement();

            //刷新
            this.Refresh();
        }

        /// <summary>
        /// The Y range is computed before the base refresh so draws use the freshly loaded points.
        /// Focus is taken so that the arrow keys reach OnPreviewKeyDown.
        /// </summary>
        public override void Refresh()
        {
            //设置视图区域的最大值与最小值
            this.SetVisibleYAxisMaxAndMin();

            // Control.Refresh invalidates the control and paints it at once, which leads into
            // OnPaint and DrawHistoryTimeLineChart using the range just computed.
            base.Refresh();

            //设置为可响应键盘事件
            this.Focus();
        }

        /// <summary>
        /// The base paint runs first. The buffered chart is then rendered over the whole client
        /// rectangle, so it covers whatever the base drew.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //绘制历史分时线图
            this.DrawHistoryTimeLineChart();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A zero width or height, as when minimised, is skipped. This avoids zero-size panels
            // and a zero-size drawing buffer.
            if (this.Size.Width == 0 || this.Size.Height == 0)
            {
                return;
            }

            // Panels are stacked from the top, each taking its percentage of the control height.
            // Example: height 400 gives 260 and 140 pixels. Each height is rounded on its own, so
            // the total can differ from the height by a pixel.
            int top = 0;
            foreach (ChartPanel panel in chartPanels.Values)
            {
                panel.RectPanel = new Rectangle(new Point(0, top),
                    new Size(this.Width, Convert.ToInt32(((double)panel.VerticalPercent) / 100 * this.Height)));

                top = top + Convert.ToInt32(((double)panel.VerticalPercent) / 100 * this.Height);
            }

            //设置视图区域的最大值与最小值
            this.SetVisibleYAxisMaxAndMin();

            //重绘
            this.DrawHistoryTimeLineChart();
        }

        /// <summary>
        /// 鼠标移动时重绘十字光标
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Hovering inside the panels shows the cross curve snapped to a minute and marks the
            // series under the mouse as hovered. Hovering outside clears every hover flag. Either
            // way the chart is redrawn directly rather than through Refresh.
            KeyValuePair<Point, bool> point = this.GetCrossCurvePoint();
            //如果鼠标移动时在分时图和成交量图中则显示十字光标，否则不进行重新绘制
            if (point.Value)
            {
                this.isShowCrossCurve = true;

                //绘制十字光标
                this.crossCurveIndex = this.CrossCurveIndex;

                //判断是否选中走势图或成交量图
                object obj = JudgeSelectedAndMousedOnSeries(crossCurveIndex, point.Key);
                // The flag is set only here, after JudgeSelectedAndMousedOnSeries has cleared the
                // flags of series that were not hit.
                if (obj is CandleStickSeries)
                {
                    (obj as CandleStickSeries).IsMousedOn = true;
                }
                else if (obj is TrendLineSeries)
                {
                    (obj as TrendLineSeries).IsMousedOn = true;
                }
                else if (obj is ColumnSeries)
                {
                    (obj as ColumnSeries).IsMousedOn = true;
                }

                this.DrawHistoryTimeLineChart();
            }
            else
            {
                // Leaving the panels clears hover flags but not isShowCrossCurve. In its mouse
                // branch, DrawCrossCurve checks the mouse position itself and draws nothing.
                foreach (ChartPanel panel in chartPanels.Values)
                {
                    foreach (CandleStickSeries candleStickSeries in panel.CandleStickSeriesList)
                    {
                        candleStickSeries.IsMousedOn = false;
                    }
                    foreach (ColumnSeries columnSeries in panel.ColumnSeriesList)
                    {
                        columnSeries.IsMousedOn = false;
                    }
                    foreach (TrendLineSeries trendLineSeries in panel.TrendLineSeriesList)
                    {
                        trendLineSeries.IsMousedOn = false;
                    }
                }

                this.DrawHistoryTimeLineChart();
            }
        }

        /// <summary>
        /// 鼠标按下时重绘十字光标
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only a single left click acts. A double click arrives with Clicks 2 and changes
            // nothing here.
            KeyValuePair<Point, bool> point = this.GetCrossCurvePoint();

            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                //如果鼠标点在分时图与成交量图区域内时显示十字光标        
                if (point.Value)
                {
                    this.isShowCrossCurve = true;

                    this.crossCurveIndex = this.CrossCurveIndex;

                    // The hit series is kept in selectedObject. Its IsSelected flag makes
                    // DrawSeries mark sample points with small squares.
                    this.selectedObject = JudgeSelectedAndMousedOnSeries(crossCurveIndex, point.Key);

                    if (selectedObject is TrendLineSeries)
                    {
                        (selectedObject as TrendLineSeries).IsSelected = true;
                    }
                    else if (selectedObject is ColumnSeries)
                    {
                        (selectedObject as ColumnSeries).IsSelected = true;
                    }
                    else if (selectedObject is CandleStickSeries)
                    {
                        (selectedObject as CandleStickSeries).IsSelected = true;
                    }

                    this.DrawHistoryTimeLineChart();
                }
                else
                {
                    // Clicking outside the panels hides the cross curve. When the click is inside
                    // AnnotationClosingRectangle, the left annotation box is hidden too.
                    this.isShowCrossCurve = false;

                    //如果鼠标点击在左上角关闭按钮上，则关闭左侧气泡提示
                    if (this.AnnotationClosingRectangle.Contains(point.Key))
                    {
                        this.isShowLeftAnnotation = false;
                    }

                    this.DrawHistoryTimeLineChart();
                }
            }
        }

        /// <summary>
        /// 键盘按下左右方向键使十字线向左或向右移动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // The Left and Right arrow keys step the cross curve one minute at a time. isKeyDown
            // tells the draw steps to place the cross from the data point rather than from the
            // mouse.
            bool refreshAble = false;

            switch (e.KeyData)
            {
                case Keys.Left:
                    refreshAble = true;

                    this.isKeyDown = true;
                    this.isShowCrossCurve = true;
                    this.isShowLeftAnnotation = true;
                    this.currentScrollStep = 1;

                    // Moves the system cursor to the screen point that PointToScreen gives for
                    // (Location.X + Width, Location.Y + Height). The same point is computed twice,
                    // once for X and once for Y.
                    SetCursorPos(this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).X,
                        this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);

                    // The index is clamped at 0. Example: 5 becomes 4, while 1 and 0 both become
                    // 0.
                    crossCurveIndex = crossCurveIndex - currentScrollStep > 0 ? crossCurveIndex - currentScrollStep : 0;
                    break;
                case Keys.Right:
                    refreshAble = true;

                    this.isKeyDown = true;
                    this.isShowCrossCurve = true;
                    this.isShowLeftAnnotation = true;

                    SetCursorPos(this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).X,
                        this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);

                    // The index is clamped at the last point. Example: with 240 points, 239 stays
                    // 239. With no points the result is -1, which every draw step treats as no
                    // cross.
                    crossCurveIndex = crossCurveIndex + currentScrollStep < CurrentPointsNum ? crossCurveIndex + currentScrollStep : CurrentPointsNum - 1;
                    break;
            }

            if (refreshAble)
            {
                // The Y range is recomputed before the direct redraw, as Refresh would do,
                // although the key path calls neither Refresh nor Invalidate.
                this.SetVisibleYAxisMaxAndMin();
                this.DrawHistoryTimeLineChart();
            }
        }

        /// <summary>
        /// 绘制历史分时线图
        /// </summary>
        private void DrawHistoryTimeLineChart()
        {
            // refresh_lock serialises draws so that two passes never write the shared buffer and
            // state at the same time. Each step paints over the ones before it, so the order below
            // sets the layering, with the annotation on top.
            lock (refresh_lock)
            {
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                // Everything is drawn into an off-screen buffer and shown in one Render call to
                // avoid flicker. The buffer and the window Graphics are disposed at the end of this
                // block, also when a draw step throws, because they are allocated again on every draw.
                using Graphics targetGraphics = this.CreateGraphics();
                using BufferedGraphics bufferedGraphics = currentContext.Allocate(targetGraphics, this.ClientRectangle);
                // Every step draws on the buffer's Graphics. Nothing reaches the screen until
                // Render runs.
                Graphics g = bufferedGraphics.Graphics;

                // The buffer starts uninitialised, so it is cleared to BackColor, which
                // InitializeComponent sets to black.
                g.Clear(this.BackColor);
                //绘制背景
                this.DrawBackgroud(g);
                //绘制坐标轴
                this.DrawAxis(g);
                //绘制背景网格
                this.DrawGrid(g);
                //绘制坐标轴提示文本
                this.DrawAxisTip(g);
                //绘制标题
                this.DrawTitle(g);
                //绘制十字光标
                this.DrawCrossCurve(g);
                //绘制走势线与成交量等
                this.DrawSeries(g);
                //绘制图元的提示文字
                this.DrawSeriesTip(g);
                //绘制左侧气泡提示
                this.DrawLeftAnnotation(g);

                // Copies the finished frame to the window Graphics in one step.
                bufferedGraphics.Render();
            }
        }

        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawBackgroud(Graphics graphics)
        {
            // Each panel gets a border rectangle that spans the work-space width and runs from the
            // panel top to just above the X-axis tip strip.
            if (chartPanels.Count == 0)
                return;

            foreach (ChartPanel panel in chartPanels.Values)
            {
                Rectangle rect = new Rectangle(new Point(panel.WorkSpace.Left, panel.RectPanel.Top),
                    new Size(panel.WorkSpace.Width, panel.RectPanel.Height - panel.XAxisTipHeight));

                graphics.DrawRectangle(panel.PanelBorderPen, rect);
            }
        }

        /// <summary>
        /// 绘制画布的坐标
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawAxis(Graphics graphics)
        {
            // Draws the price scale around the previous close and the volume scale, then the time
            // labels along the bottom of the volume panel.
            if (CurrentPointsNum == 0)
                return;

            // The code type is written as upper-case hexadecimal and passed to
            // StockConstInfo.FormatDigitNumber, which formats every price on this axis.
            string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

            foreach (ChartPanel panel in chartPanels.Values)
            {
                decimal axisLength, axisScale;
                SizeF sizeF = new SizeF();

                int scaleSum = 0;

                switch (panel.PanelName)
                {
                    case "TimeLine":
                        // The price panel has 16 divisions, 8 above and 8 below the middle line.
                        // Example: a height of 320 and a range of 9.52 to 10.48 give 20 pixels and
                        // 0.06 per division.
                        scaleSum = 8;
                        axisLength = Convert.ToDecimal(panel.WorkSpace.Height) / (scaleSum * 2);
                        axisScale = (panel.YMaxValue - panel.YMinValue) / (scaleSum * 2);

                        //绘制0轴,即昨收线
                        graphics.DrawLine(new Pen(Color.Red, 2), new PointF(panel.WorkSpace.Left, panel.WorkSpace.Top + panel.WorkSpace.Height / 2), new PointF(panel.WorkSpace.Right, panel.WorkSpace.Top + panel.WorkSpace.Height / 2));
                        // The middle line is labelled with preClosePrice. The symmetric range from
                        // SetVisibleYAxisMaxAndMin places that price at exactly half height.
                        string preCloseText = StockConstInfo.FormatDigitNumber(codeType, this.preClosePrice);
                        sizeF = graphics.MeasureString(preCloseText, panel.LabelFont);
                        graphics.DrawString(preCloseText, panel.LabelFont, new SolidBrush(Color.White), new PointF(panel.WorkSpace.Left - sizeF.Width, panel.WorkSpace.Top + panel.WorkSpace.Height / 2 - sizeF.Height / 2));
                        sizeF = graphics.MeasureString(string.Format("{0:P}", 0), panel.LabelFont);
                        graphics.DrawString(string.Format("{0:P}", 0), panel.LabelFont, new SolidBrush(Color.White), new PointF(panel.WorkSpace.Right, panel.WorkSpace.Top + panel.WorkSpace.Height / 2 - sizeF.Height / 2));

                        //绘制周边线
                        graphics.DrawLine(new Pen(Color.Red, 2), new PointF(panel.WorkSpace.Left, panel.WorkSpace.Bottom), new PointF(panel.WorkSpace.Right, panel.WorkSpace.Bottom));

                        for (int i = 1; i <= scaleSum; i++)
                        {
                            // Division i shows close + i·step in red above and close − i·step in
                            // green below. Example: 10.06 and 9.94 for i = 1.
                            decimal y1 = preClosePrice + axisScale * i;
                            decimal y2 = preClosePrice - axisScale * i;

                            //绘制刻度
                            graphics.DrawLine(new Pen(Color.Red, 0.1F), new PointF(panel.WorkSpace.Left, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) - (decimal)i * axisLength)), new PointF(panel.WorkSpace.Right, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) - (decimal)i * axisLength)));
                            graphics.DrawLine(new Pen(Color.Red, 0.1F), new PointF(panel.WorkSpace.Left, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) + (decimal)i * axisLength)), new PointF(panel.WorkSpace.Right, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) + (decimal)i * axisLength)));

                            //绘制文本
                            string scaleText1 = StockConstInfo.FormatDigitNumber(codeType, y1);
                            sizeF = graphics.MeasureString(scaleText1, panel.LabelFont);
                            graphics.DrawString(scaleText1, panel.LabelFont, new SolidBrush(Color.Red), new PointF(panel.WorkSpace.Left - sizeF.Width, Convert.ToSingle(panel.WorkSpace.Top + panel.WorkSpace.Height / 2 - Convert.ToSingle((decimal)i * axisLength) - sizeF.Height / 2)));
                            string scaleText2 = StockConstInfo.FormatDigitNumber(codeType, y2);
                            // The text is placed with the width measured for the red label above
                            // it, so both labels of division i share one left edge.
                            graphics.DrawString(scaleText2, panel.LabelFont, new SolidBrush(Color.Green), new PointF(panel.WorkSpace.Left - sizeF.Width, Convert.ToSingle(panel.WorkSpace.Top + panel.WorkSpace.Height / 2 + Convert.ToSingle((decimal)i * axisLength) - sizeF.Height / 2)));

                            if (0 != preClosePrice)
                            {
                                // Both percentages equal step·i/close, shown red above and green
                                // below. Example: 0.06/10 gives 0.60% with the "P" format. The
                                // zero test avoids dividing by zero.
                                decimal percent1 = axisScale * i / preClosePrice;
                                decimal percent2 = axisScale * i / preClosePrice;

                                sizeF = graphics.MeasureString(string.Format("{0:P}", percent1), panel.LabelFont);
                                graphics.DrawString(string.Format("{0:P}", percent1), panel.LabelFont, new SolidBrush(Color.Red), new PointF(panel.WorkSpace.Right,
                                    Convert.ToSingle(panel.WorkSpace.Top + panel.WorkSpace.Height / 2 - Convert.ToSingle((decimal)i * axisLength) - sizeF.Height / 2)));
                                sizeF = graphics.MeasureString(string.Format("{0:P}", percent2), panel.LabelFont);
                                graphics.DrawString(string.Format("{0:P}", percent2), panel.LabelFont, new SolidBrush(Color.Green), new PointF(panel.WorkSpace.Right,
                                    Convert.ToSingle(panel.WorkSpace.Top + panel.WorkSpace.Height / 2 + Convert.ToSingle((decimal)i * axisLength) - sizeF.Height / 2)));
                            }
                        }
                        break;
                    case "Volume":
                        // The volume panel has 10 divisions starting at YMinValue. Example: a
                        // maximum of 5000 labels 500, 1000 and up to 5000 as whole numbers through
                        // Convert.ToUInt64.
                        scaleSum = 10;

                        axisScale = (panel.YMaxValue - panel.YMinValue) / scaleSum;
                        axisLength = Convert.ToDecimal(panel.WorkSpace.Height) / scaleSum;

                        for (int i = 1; i <= scaleSum; i++)
                        {
                            decimal scale = panel.YMinValue + i * axisScale;

                            //绘制刻度 
                            graphics.DrawLine(new Pen(Color.Red, 0.1F), new PointF(panel.WorkSpace.Left, Convert.ToSingle(panel.WorkSpace.Bottom - i * axisLength)),
                                new PointF(panel.WorkSpace.Right, Convert.ToSingle(panel.WorkSpace.Bottom - i * axisLength)));

                            //绘制文本
                            sizeF = graphics.MeasureString(Convert.ToString(Convert.ToUInt64(panel.YMinValue + axisScale * i)), panel.LabelFont);
                            // YMaxValue is still decimal.MinValue when no volume was loaded, so
                            // the label is drawn only after that sentinel is excluded.
                            if (panel.YMinValue != decimal.MaxValue && panel.YMaxValue != decimal.MinValue)
                            {
                                graphics.DrawString(Convert.ToString(Convert.ToUInt64(panel.YMinValue + axisScale * i)), panel.LabelFont, new SolidBrush(Color.MidnightBlue), new PointF(panel.WorkSpace.Left - sizeF.Width,
                                    Convert.ToSingle(panel.WorkSpace.Bottom - Convert.ToSingle(i * axisLength) - sizeF.Height / 2)));
                            }
                        }

                        //绘制横坐标
                        DateTime dateTimeStart = startAndEndTime.Value[0];
                        DateTime dateTimeEnd = startAndEndTime.Value[1];

                        // The pixel width of 30 minutes of trading. Example: 480 pixels over 240
                        // minutes gives 60 pixels. The hourly labels below step by two of these.
                        decimal intervalLength = Convert.ToDecimal(WorkSpaceWidth) * 30 / totalMinuterCapacity;

                        //绘制首尾文本
                        sizeF = graphics.MeasureString(string.Format("{0:HH:mm}", dateTimeStart), panel.LabelFont);
                        graphics.DrawString(string.Format("{0:HH:mm}", dateTimeStart), panel.LabelFont, new SolidBrush(Color.Red), new PointF(panel.WorkSpace.Left - sizeF.Width / 2, panel.WorkSpace.Bottom));
                        sizeF = graphics.MeasureString(string.Format("{0:HH:mm}", dateTimeEnd), panel.LabelFont);
                        graphics.DrawString(string.Format("{0:HH:mm}", dateTimeEnd), panel.LabelFont, new SolidBrush(Color.Red), new PointF(panel.WorkSpace.Right - sizeF.Width / 2, panel.WorkSpace.Bottom));

                        DateTime dateTime = dateTimeStart;            //x轴时间
                        // The start uses the half-width of the last measured label, the end time,
                        // so later labels are shifted left by about half a label width.
                        double x = Convert.ToDouble(panel.WorkSpace.Left - sizeF.Width / 2);

                        // Walks the clock in one-hour steps from start to end. Breaks of 30
                        // minutes or more are cut from the axis by jumping dateTime to the break
                        // end. Example: 09:30–15:00 with a 11:30–13:00 break and 60 pixels per
                        // half hour puts 10:30 at +120, 11:30 at +240, jumps to 13:00, and puts
                        // 14:00 at +360.
                        while (dateTimeEnd.CompareTo(dateTime) > 0)
                        {
                            dateTime = dateTime.AddMinutes(60);
                            if (dateTime.CompareTo(dateTimeEnd) >= 0)
                                break;

                            bool hasChecked = false;
                            foreach (KeyValuePair<DateTime, DateTime> pair in breakTimes)
                            {
                                // Hours is the hour part of the difference, negative before the
                                // break end. So this branch covers every time before a break's end
                                // and under one hour after it. Other times fall to the hasChecked
                                // fallback.
                                if (dateTime.Subtract(pair.Value).Hours < 1)
                                {
                                    if (pair.Key.CompareTo(dateTime) > 0)
                                    {
                                        hasChecked = true;

                                        x += Convert.ToDouble(intervalLength * 2);
                                        graphics.DrawString(string.Format("{0:HH:mm}", dateTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                                        break;
                                    }
                                    else if (pair.Key.CompareTo(dateTime) == 0)
                                    {
                                        hasChecked = true;
                                        x += Convert.ToDouble(intervalLength * 2);

                                        //确定绘制坐标当前区域长度
                                        TimeSpan timeSpan1 = pair.Value.Subtract(pair.Key);
                                        if (timeSpan1.Hours * 60 + timeSpan1.Minutes < 30)
                                        {
                                            graphics.DrawString(string.Format("{0:HH:mm}", dateTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                                            break;
                                        }
                                        else
                                        {
                                            graphics.DrawString(string.Format("{0:HH:mm}", dateTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                                            dateTime = pair.Value;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        hasChecked = true;

                                        //确定绘制坐标当前区域长度
                                        TimeSpan timeSpan2 = pair.Value.Subtract(pair.Key);
                                        if (timeSpan2.Hours * 60 + timeSpan2.Minutes < 30)
                                        {
                                            x += Convert.ToDouble(intervalLength * 2);
                                            graphics.DrawString(string.Format("{0:HH:mm}", dateTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                                            break;
                                        }
                                        else
                                        {
                                            // For a time inside a long break, x is recomputed from
                                            // the break start. The minutes are divided by 30 in
                                            // integer arithmetic. Example: a start 135 minutes
                                            // after the open counts as 4 half hours.
                                            if (pair.Value.CompareTo(dateTime) >= 0)
                                            {
                                                TimeSpan timeSpan = pair.Key.Subtract(dateTimeStart);
                                                x = Convert.ToDouble(panel.WorkSpace.Left - Convert.ToDecimal(sizeF.Width / 2) + (timeSpan.Hours * 60 + timeSpan.Minutes) / 30 * intervalLength);
                                                graphics.DrawString(string.Format("{0:HH:mm}", pair.Key), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                                                dateTime = pair.Value;
                                                break;
                                            }
                                            else
                                            {
                                                x += Convert.ToDouble(intervalLength * 2);
                                                graphics.DrawString(string.Format("{0:HH:mm}", dateTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            // Times not handled by any break branch simply advance one hour of
                            // width.
                            if (!hasChecked)
                            {
                                x += Convert.ToDouble(intervalLength * 2);
                                graphics.DrawString(string.Format("{0:HH:mm}", dateTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 绘制背景网格
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawGrid(Graphics graphics)
        {
            // Draws one vertical grid line every 30 minutes. The lines are thin and dotted, except
            // for a solid 2-pixel line where a break of 30 minutes or more is cut out. The walk
            // mirrors the one in DrawAxis.
            if (CurrentPointsNum == 0)
                return;

            DateTime dateTimeStart = startAndEndTime.Value[0];
            DateTime dateTimeEnd = startAndEndTime.Value[1];

            double intervalLength = Convert.ToDouble(WorkSpaceWidth) * 30 / totalMinuterCapacity;

            foreach (ChartPanel panel in chartPanels.Values)
            {
                //绘制背景网格
                Pen pen = new Pen(Color.Red);

                DateTime dateTime = dateTimeStart;            //x轴时间
                double x = panel.WorkSpace.Left;

                while (dateTime.CompareTo(dateTimeEnd) < 0)
                {
                    dateTime = dateTime.AddMinutes(30);
                    if (dateTime.CompareTo(dateTimeEnd) >= 0)
                        break;

                    bool hasChecked = false;
                    foreach (KeyValuePair<DateTime, DateTime> pair in breakTimes)
                    {
                        TimeSpan timeSpan1 = dateTime.Subtract(pair.Value);
                        // Unlike DrawAxis, this branch covers times before a break end and under
                        // 30 minutes after it.
                        if (timeSpan1.Hours * 60 + dateTime.Subtract(pair.Value).Minutes < 30)
                        {
                            if (dateTime.CompareTo(pair.Key) < 0)
                            {
                                hasChecked = true;

                                x += intervalLength;
                                pen.Width = 0.1F;
                                pen.DashStyle = DashStyle.Dot;
                                graphics.DrawLine(pen, new PointF(Convert.ToSingle(x), panel.WorkSpace.Top), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                                break;
                            }
                            else if (dateTime.CompareTo(pair.Key) == 0)
                            {
                                hasChecked = true;

                                x += intervalLength;

                                //确定绘制坐标当前区域长度
                                TimeSpan timeSpan2 = pair.Value.Subtract(pair.Key);
                                if (timeSpan2.Hours * 60 + timeSpan2.Minutes < 30)
                                {
                                    pen.Width = 0.1F;
                                    pen.DashStyle = DashStyle.Dot;
                                }
                                else
                                {
                                    // At the start of a long break, a solid line marks the seam
                                    // and the walk jumps to the break end. Example: 11:30 gets a
                                    // solid line at +240, and the next dotted line is 13:30 at
                                    // +300.
                                    pen.Width = 2;
                                    pen.DashStyle = DashStyle.Solid;
                                    dateTime = pair.Value;
                                }
                                graphics.DrawLine(pen, new PointF(Convert.ToSingle(x), panel.WorkSpace.Top), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                                break;
                            }
                            else
                            {
                                hasChecked = true;

                                //确定绘制坐标当前区域长度
                                TimeSpan timeSpan3 = pair.Value.Subtract(pair.Key);
                                if (timeSpan3.Hours * 60 + timeSpan3.Minutes < 30)
                                {
                                    x += intervalLength;
                                    pen.Width = 0.1F;
                                    pen.DashStyle = DashStyle.Dot;
                                    graphics.DrawLine(pen, new PointF(Convert.ToSingle(x), panel.WorkSpace.Top), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                                    break;
                                }
                                else
                                {
                                    if (dateTime.CompareTo(pair.Value) <= 0)
                                    {
                                        pen.Width = 2;
                                        pen.DashStyle = DashStyle.Solid;
                                        TimeSpan timeSpan = pair.Key.Subtract(dateTimeStart);
                                        // The minutes are divided by 30 in integer arithmetic, so
                                        // a break starting off a half-hour boundary is placed at
                                        // the half hour before it.
                                        x = panel.WorkSpace.Left + (timeSpan.Hours * 60 + timeSpan.Minutes) / 30 * intervalLength;
                                        graphics.DrawLine(pen, new PointF(Convert.ToSingle(x), panel.WorkSpace.Top), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                                        dateTime = pair.Value;
                                        break;
                                    }
                                    else
                                    {
                                        pen.Width = 0.1F;
                                        pen.DashStyle = DashStyle.Dot;
                                        x += intervalLength;
                                        graphics.DrawLine(pen, new PointF(Convert.ToSingle(x), panel.WorkSpace.Top), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (!hasChecked)
                    {
                        pen.Width = 0.1F;
                        pen.DashStyle = DashStyle.Dot;
                        x += intervalLength;
                        graphics.DrawLine(pen, new PointF(Convert.ToSingle(x), panel.WorkSpace.Top), new PointF(Convert.ToSingle(x), panel.WorkSpace.Bottom));
                    }
                }
            }
        }

        /// <summary>
        /// 绘制图表的标题
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawTitle(Graphics graphics)
        {
            // Writes each panel's title row. The price panel shows a fixed label and the stock
            // name, then each line's value at the cross index. The volume panel shows "量:" and the
            // bar value, so values appear only while the cross index is in range.
            if (CurrentPointsNum == 0)
                return;

            foreach (ChartPanel panel in chartPanels.Values)
            {
                SizeF sizeF = new SizeF();
                int textLeft = panel.WorkSpace.Left + 2;
                int textRight = panel.WorkSpace.Right;
                float xMark = textLeft;

                if ("TimeLine" == panel.PanelName)
                {
                    sizeF = graphics.MeasureString("分时走势", panel.TitleFont);
                    graphics.DrawString("分时走势", panel.TitleFont, panel.TitleFontBrush, new PointF(xMark, panel.RectPanel.Y + (panel.TitleHeight - sizeF.Height) / 2));

                    xMark += sizeF.Width;
                    sizeF = graphics.MeasureString(correspondingStockCodeInfo.StockName, panel.TitleFont);
                    graphics.DrawString(correspondingStockCodeInfo.StockName, panel.TitleFont, new SolidBrush(Color.Red), new PointF(xMark, panel.RectPanel.Y + (panel.TitleHeight - sizeF.Height) / 2));
                    
                    xMark += sizeF.Width;
                }
                else
                {
                    sizeF = graphics.MeasureString("量:", panel.TitleFont);
                    graphics.DrawString("量:", panel.TitleFont, panel.TitleFontBrush, new PointF(xMark, panel.RectPanel.Y + (panel.TitleHeight - sizeF.Height) / 2));

                    xMark += sizeF.Width;
                }

                foreach (TrendLineSeries trendLineSeries in panel.TrendLineSeriesList)
                {
                    if (crossCurveIndex >= 0 && crossCurveIndex < trendLineSeries.TrendLinePoints.Count)
                    {
                        // A line is left out when its last point or its point at the cross index
                        // is the decimal.MinValue sentinel.
                        if (decimal.MinValue == trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data || decimal.MinValue == trendLineSeries.TrendLinePoints[crossCurveIndex].Data)
                            continue;

                        string text1 = trendLineSeries.TrendLineName;
                        string text2 = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

                        if (crossCurveIndex >= trendLineSeries.TrendLinePoints.Count || crossCurveIndex < 0)
                        {
                            text1 += ":" + StockConstInfo.FormatDigitNumber(text2, trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data);
                        }
                        else
                        {
                            text1 += ":" + StockConstInfo.FormatDigitNumber(text2 ,trendLineSeries.TrendLinePoints[crossCurveIndex].Data);
                        }
                        sizeF = graphics.MeasureString(text1, panel.TitleFont);
                        // Each value is drawn in its line's pen colour, and xMark advances by the
                        // measured width so entries sit side by side.
                        graphics.DrawString(text1, panel.TitleFont, new SolidBrush(trendLineSeries.LinePen.Color), new PointF(xMark, panel.RectPanel.Top + (panel.TitleHeight - sizeF.Height) / 2));

                        xMark += sizeF.Width;
                    }
                }
                foreach (ColumnSeries columnSeries in panel.ColumnSeriesList)
                {
                    if (crossCurveIndex >= 0 && crossCurveIndex < columnSeries.ColumnPoints.Count)
                    {
                        sizeF = graphics.MeasureString(Convert.ToString(columnSeries.ColumnPoints[crossCurveIndex].Data), panel.TitleFont);
                        // Index 0 has no earlier bar, so its volume is compared with
                        // preClosePrice. Later bars are red when they are at least as large as the
                        // bar before, and green otherwise.
                        if (crossCurveIndex == 0)
                        {
                            if (columnSeries.ColumnPoints[crossCurveIndex].Data >= this.preClosePrice)
                            {
                                graphics.DrawString(Convert.ToString(columnSeries.ColumnPoints[crossCurveIndex].Data), panel.TitleFont, new SolidBrush(Color.Red), new PointF(xMark, panel.RectPanel.Top + (panel.TitleHeight - sizeF.Height) / 2));
                            }
                            else
                            {
                                graphics.DrawString(Convert.ToString(columnSeries.ColumnPoints[crossCurveIndex].Data), panel.TitleFont, new SolidBrush(Color.Green), new PointF(xMark, panel.RectPanel.Top + (panel.TitleHeight - sizeF.Height) / 2));
                            }
                        }
                        else
                        {
                            if (columnSeries.ColumnPoints[crossCurveIndex].Data >= columnSeries.ColumnPoints[crossCurveIndex - 1].Data)
                            {
                                graphics.DrawString(Convert.ToString(columnSeries.ColumnPoints[crossCurveIndex].Data), panel.TitleFont, new SolidBrush(Color.Red), new PointF(xMark, panel.RectPanel.Top + (panel.TitleHeight - sizeF.Height) / 2));
                            }
                            else
                            {
                                graphics.DrawString(Convert.ToString(columnSeries.ColumnPoints[crossCurveIndex].Data), panel.TitleFont, new SolidBrush(Color.Green), new PointF(xMark, panel.RectPanel.Top + (panel.TitleHeight - sizeF.Height) / 2));
                            }
                        }
                        xMark += sizeF.Width;
                    }
                }
            }
        }

        /// <summary>
        /// 绘制坐标轴提示文本
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawAxisTip(Graphics graphics)
        {
            // Draws the two axis tip boxes for the cross curve, one with the time at the bottom
            // and one with the value at the left.
            if (crossCurveIndex < 0 || crossCurveIndex >= CurrentPointsNum)
                return;

            // The horizontal offset is taken from the last entry of aidedChartPanels.
            ChartPanel panel = aidedChartPanels[aidedChartPanels.Count - 1];

            //绘制横坐标提示文本
            if (isKeyDown)
            {
                int X = panel.WorkSpace.Left + 2;
                // The variable named y holds an x pixel: the left edge plus 2, plus
                // index·AxisSpace. Example: left 60, AxisSpace 2 and index 30 give 122.
                int y = Convert.ToInt32(X + this.AxisSpace * (crossCurveIndex));

                string text = string.Format("{0:MM-dd HH:mm}", CurrentMinuterToDateTime(crossCurveIndex));
                SizeF textSize = graphics.MeasureString(text, this.tipFont);

                // The time box sits just below the work space and ends at the cross x, so it
                // extends to the left of the vertical line.
                RectangleF rect = new RectangleF(new PointF(y - textSize.Width, panel.WorkSpace.Bottom), new SizeF(textSize.Width, textSize.Height));
                graphics.DrawRectangle(new Pen(this.tipFontBrush, 0.1f), rect.X, rect.Y, rect.Width, rect.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, rect);
                graphics.DrawString(text, this.tipFont, this.tipFontBrush, rect);

                //绘制纵坐标提示文本
                string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
                // In key mode, the value box shows the last price at the index and is placed at
                // that price's height on the TimeLine panel.
                string text1 = StockConstInfo.FormatDigitNumber(codeType, chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data);
                SizeF textSize1 = graphics.MeasureString(text1, this.tipFont);
                RectangleF rect1 = new RectangleF(new PointF(chartPanels["TimeLine"].LeftSpace - textSize1.Width, this.CoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)), new SizeF(textSize1.Width, textSize1.Height));
                graphics.DrawRectangle(new Pen(this.tipFontBrush, 1), rect1.X, rect1.Y, rect1.Width, rect1.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, rect1);
                graphics.DrawString(text1, this.tipFont, this.tipFontBrush, rect1);

                // The flag is consumed here. Later drawing passes fall back to following the mouse
                // until another arrow key sets it.
                isKeyDown = false;
            }
            else
            {
                KeyValuePair<Point, bool> point = this.GetCrossCurvePoint();
                if (!point.Value)
                    return;

                //绘制横坐标提示文本
                int X = panel.WorkSpace.Left + 2;
                int y = Convert.ToInt32(X + this.AxisSpace * (crossCurveIndex));

                string text = string.Format("{0:MM-dd HH:mm}", CurrentMinuterToDateTime(crossCurveIndex));
                SizeF textSize = graphics.MeasureString(text, this.tipFont);

                RectangleF rect = new RectangleF(new PointF(y - textSize.Width, panel.WorkSpace.Bottom), new SizeF(textSize.Width, textSize.Height));
                graphics.DrawRectangle(new Pen(this.tipFontBrush), rect.X, rect.Y, rect.Width, rect.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, rect);
                graphics.DrawString(text, this.tipFont, this.tipFontBrush, rect);

                //绘制纵坐标提示文本
                string text1 = string.Empty;
                // In mouse mode, the value under the pointer is read back from its Y position. It
                // is shown as a whole number over the volume panel and as a formatted price
                // elsewhere.
                if ("Volume" == this.GetChartPanelName(point.Key.Y))
                {
                    text1 = Convert.ToString(Convert.ToInt32(this.PanelValueToCoordinateValue(point.Key.Y)));
                }
                else
                {
                    string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
                    text1 = StockConstInfo.FormatDigitNumber(codeType, this.PanelValueToCoordinateValue(point.Key.Y));
                }
                SizeF textSize1 = graphics.MeasureString(text1, this.tipFont);
                RectangleF rect1 = new RectangleF(new PointF(panel.LeftSpace - textSize1.Width, point.Key.Y), new SizeF(textSize1.Width, textSize1.Height));
                graphics.DrawRectangle(new Pen(this.tipFontBrush), rect1.X, rect1.Y, rect1.Width, rect1.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, rect1);
                graphics.DrawString(text1, this.tipFont, this.tipFontBrush, rect1);
            }
        }

        /// <summary>
        /// 绘制十字光标
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawCrossCurve(Graphics graphics)
        {
            // Hidden when the flag is off or the index is outside the data, including -1.
            if (!this.isShowCrossCurve || this.crossCurveIndex >= CurrentPointsNum || this.crossCurveIndex < 0)
                return;

            if (isKeyDown)
            {
                //绘制横坐标分割线
                graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(chartPanels["TimeLine"].WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)),
                    new PointF(chartPanels["TimeLine"].WorkSpace.Right, this.CoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)));

                //绘制纵坐标分割线 
                foreach (ChartPanel panel in chartPanels.Values)
                {
                    int X = panel.WorkSpace.Left + 2;
                    // The vertical line is snapped to the minute's x in every panel, using the
                    // same formula as the axis tips so the line and the boxes align.
                    int y = Convert.ToInt32(X + this.AxisSpace * (crossCurveIndex));

                    graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(y, panel.WorkSpace.Top), new PointF(y, panel.WorkSpace.Bottom));
                }
            }
            else
            {
                KeyValuePair<Point, bool> point = this.GetCrossCurvePoint();
                if (!point.Value)
                    return;

                //绘制横坐标分割线
                graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(chartPanels["TimeLine"].WorkSpace.Left, point.Key.Y), new PointF(chartPanels["TimeLine"].WorkSpace.Right, point.Key.Y));

                //绘制纵坐标分割线 
                foreach (ChartPanel panel in chartPanels.Values)
                {
                    int X = panel.WorkSpace.Left + 2;
                    int y = Convert.ToInt32(X + this.AxisSpace * (crossCurveIndex));

                    graphics.DrawLine(new Pen(Color.White, 0.5f), new Point(y, panel.WorkSpace.Top), new Point(y, panel.WorkSpace.Bottom));
                }
            }
        }

        /// <summary>
        /// 绘制图表内的图元
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawSeries(Graphics graphics)
        {
            // Draws each line as segments between consecutive minutes, and each volume minute as a
            // vertical stroke from the zero baseline. Selected series also get sample markers.
            if (CurrentPointsNum == 0)
                return;

            foreach (ChartPanel panel in chartPanels.Values)
            {
                int X1 = panel.WorkSpace.Left + 2;
                int X2 = panel.WorkSpace.Right;

                foreach (TrendLineSeries trendLineSeries in panel.TrendLineSeriesList)
                {
                    if (trendLineSeries.TrendLinePoints.Count >= 2 && trendLineSeries.TrendLinePoints.Count != 0)
                    {
                        for (int i = 1; i < trendLineSeries.TrendLinePoints.Count; i++)
                        {
                            TrendLinePoint point = trendLineSeries.TrendLinePoints[i];

                            float pointx1 = Convert.ToSingle(X1 + (i - 1) * AxisSpace), pointy1 = this.CoordinateValueToPanelValue(panel, trendLineSeries.TrendLinePoints[i - 1].Data),
                                pointx2 = Convert.ToSingle(X1 + i * AxisSpace), pointy2 = this.CoordinateValueToPanelValue(panel, trendLineSeries.TrendLinePoints[i].Data);

                            PointF point1 = new PointF(pointx1, pointy1);
                            PointF point2 = new PointF(pointx2, pointy2);

                            //仅在工作区范围内绘制走势线，并开启反走样
                            if (point1.Y >= panel.WorkSpace.Top && point1.Y <= panel.WorkSpace.Bottom && point2.Y >= panel.WorkSpace.Top && point2.Y <= panel.WorkSpace.Bottom)
                            {
                                // The smoothing mode stays set on the buffer's Graphics, so the
                                // later tip and annotation steps also draw anti-aliased.
                                graphics.SmoothingMode = SmoothingMode.HighQuality;
                                graphics.DrawLine(trendLineSeries.LinePen, point1, point2);
                            }

                            if (trendLineSeries.IsSelected)
                            {
                                // Marks every n-th point, where n is the point count divided by 20
                                // and at least 2. Example: 240 points mark every 12th, and 30
                                // points mark every 2nd.
                                int selectedPointsNum = CurrentPointsNum / 20 < 2 ? 2 : CurrentPointsNum / 20;

                                if (i % selectedPointsNum == 0)
                                {
                                    int a2 = Convert.ToInt32(X1 + i * AxisSpace);
                                    RectangleF rect = new RectangleF(new PointF(a2 - 3, this.CoordinateValueToPanelValue(panel, trendLineSeries.TrendLinePoints[i].Data) - 3), new SizeF(6, 6));
                                    graphics.FillRectangle(new SolidBrush(Color.White), rect);
                                }
                            }
                        }
                    }
                }

                foreach (ColumnSeries columnSeries in panel.ColumnSeriesList)
                {
                    if (columnSeries.ColumnPoints.Count != 0)
                    {
                        // The first bar is red when the first last price is at or above the
                        // previous close, and green otherwise.
                        if (columnSeries.RelatedTrendLineSeries.TrendLinePoints[0].Data >= this.preClosePrice)
                        {
                            graphics.DrawLine(new Pen(Color.Red, 0.5F), new PointF(X1, this.CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[0].Data)), new PointF(X1, this.CoordinateValueToPanelValue(panel, 0)));
                        }
                        else
                        {
                            graphics.DrawLine(new Pen(Color.Green, 0.5F), new PointF(X1, this.CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[0].Data)), new PointF(X1, this.CoordinateValueToPanelValue(panel, 0)));
                        }

                        for (int i = 1; i < columnSeries.ColumnPoints.Count; i++)
                        {
                            ColumnPoint point = columnSeries.ColumnPoints[i];

                            // Later bars are green when the linked last price fell from the
                            // previous minute, and red when it rose or held. This indexes the line
                            // with the bar index, relying on equal lengths.
                            if (columnSeries.RelatedTrendLineSeries.TrendLinePoints[i - 1].Data > columnSeries.RelatedTrendLineSeries.TrendLinePoints[i].Data)
                            {
                                graphics.DrawLine(new Pen(Color.Green, 0.5F), new PointF(X1 + Convert.ToSingle(i * AxisSpace), this.CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[i].Data)), new PointF(X1 + Convert.ToSingle(i * AxisSpace), this.CoordinateValueToPanelValue(panel, 0)));
                            }
                            else
                            {
                                graphics.DrawLine(new Pen(Color.Red, 0.5F), new PointF(X1 + Convert.ToSingle(i * AxisSpace), this.CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[i].Data)), new PointF(X1 + Convert.ToSingle(i * AxisSpace), this.CoordinateValueToPanelValue(panel, 0)));
                            }

                            if (columnSeries.IsSelected)
                            {
                                int selectedPointsNum = CurrentPointsNum / 20 < 2 ? 2 : CurrentPointsNum / 20;

                                if (i % selectedPointsNum == 0)
                                {
                                    int a2 = Convert.ToInt32(X1 + i * AxisSpace);
                                    RectangleF rect = new RectangleF(new PointF(a2 - 3, this.CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[i].Data) - 3), new SizeF(6, 6));
                                    graphics.FillRectangle(new SolidBrush(Color.White), rect);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void DrawSeriesTip(Graphics graphics)
        {
            // Draws a tooltip beside the pointer for each series flagged as hovered, showing its
            // value at the cross index. The bounds check uses the shared point count because all
            // series have the same length.
            if (crossCurveIndex < 0 || crossCurveIndex >= CurrentPointsNum)
                return;

            foreach (ChartPanel panel in chartPanels.Values)
            {
                foreach (TrendLineSeries trendLineSeries in panel.TrendLineSeriesList)
                {
                    if (trendLineSeries.IsMousedOn)
                    {
                        SizeF size = new SizeF();
                        string text = string.Empty;

                        TrendLinePoint point = trendLineSeries.TrendLinePoints[crossCurveIndex];
                        string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

                        text = trendLineSeries.TrendLineName + ": " + StockConstInfo.FormatDigitNumber(codeType, point.Data);
                        size = graphics.MeasureString(text, this.markTipFont);

                        // The box sits 8 pixels right of and below the cross point. It is 1.2
                        // times the text width and 1.5 times its height, and the text is centred
                        // inside it.
                        Rectangle rect = new Rectangle(new Point(GetCrossCurvePoint().Key.X + 8, GetCrossCurvePoint().Key.Y + 8), new Size(Convert.ToInt32(size.Width * 1.2), Convert.ToInt32(size.Height * 1.5)));
                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), rect);
                        graphics.DrawString(text, this.markTipFont, new SolidBrush(Color.Black), new PointF(rect.Left + (rect.Width - size.Width) / 2, rect.Top + (rect.Height - size.Height) / 2));
                    }
                }

                foreach (ColumnSeries columnSeires in panel.ColumnSeriesList)
                {
                    if (columnSeires.IsMousedOn)
                    {
                        SizeF size = new SizeF();

                        // Volume tooltips show the raw bar value after "量:", without price
                        // formatting.
                        ColumnPoint point = columnSeires.ColumnPoints[crossCurveIndex];
                        string text = "量:" + Convert.ToString(point.Data);

                        size = graphics.MeasureString(text, this.markTipFont);

                        Rectangle rect = new Rectangle(new Point(GetCrossCurvePoint().Key.X + 8, GetCrossCurvePoint().Key.Y + 8), new Size(Convert.ToInt32(size.Width * 1.2), Convert.ToInt32(size.Height * 1.5)));
                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), rect);
                        graphics.DrawString(text, this.markTipFont, new SolidBrush(Color.Black), new PointF(rect.Left + (rect.Width - size.Width) / 2, rect.Top + (rect.Height - size.Height) / 2));
                    }
                }
            }
        }

        /// <summary>
        /// 绘制左侧提示气泡
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawLeftAnnotation(Graphics graphics)
        {
            // The box is skipped when it was closed, when there is no valid cross index, or when
            // the previous close is 0, since the percentage below divides by it.
            if (!this.isShowLeftAnnotation || this.crossCurveIndex < 0 || this.crossCurveIndex >= CurrentPointsNum || 0 == preClosePrice)
                return;

            float height = 0;
            SizeF size = new SizeF();
            string text = string.Empty;

            string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
            // The series are found by the names given in LoadChartElement, so renaming them there
            // breaks these lookups.
            TrendLinePoint point1 = chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints[crossCurveIndex];
            TrendLinePoint point2 = chartPanels["TimeLine"].FindTrendLineSeries("均价").TrendLinePoints[crossCurveIndex];
            ColumnPoint columnPoint = chartPanels["Volume"].FindColumnSeries("TradeVolume").ColumnPoints[crossCurveIndex];

            text = string.Format("{0:HH:mm}", CurrentMinuterToDateTime(crossCurveIndex));
            size = graphics.MeasureString(text, this.annotationFont);
            float singleHeight = size.Height;
            // Eleven rows are drawn: the time, then a label row and a value row each for last
            // price, average, change, change percent and volume.
            height = singleHeight * 11;

            // The box fills the TimeLine panel's left margin from the top of the control, so it
            // covers the price scale labels there.
            Rectangle rect = new Rectangle(new Point(0, 0), new Size(chartPanels["TimeLine"].LeftSpace, Convert.ToInt32(height)));
            graphics.FillRectangle(new SolidBrush(Color.Black), rect);
            graphics.DrawRectangle(new Pen(Color.Red, 0.1F), rect);

            float sectionHeight = Convert.ToSingle(rect.Top);
            //绘制时间
            graphics.DrawString(Convert.ToString(text), this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, sectionHeight));
            //绘制右上角的删除图标
            graphics.DrawRectangle(new Pen(Color.Red, 0.1F), new Rectangle(Convert.ToInt32(rect.Right - size.Height), Convert.ToInt32(sectionHeight), Convert.ToInt32(size.Height), Convert.ToInt32(size.Height)));
            // The two diagonals inside the square at the right end of the time row draw the close
            // mark.
            graphics.DrawLine(new Pen(Color.Red, 0.1F), new Point(Convert.ToInt32(rect.Right - size.Height), Convert.ToInt32(sectionHeight)), new Point(rect.Right, Convert.ToInt32(sectionHeight + size.Height)));
            graphics.DrawLine(new Pen(Color.Red, 0.1F), new Point(rect.Right, Convert.ToInt32(sectionHeight)), new Point(Convert.ToInt32(rect.Right - size.Height), Convert.ToInt32(sectionHeight + size.Height)));

            sectionHeight += singleHeight;
            //绘制最新价文本
            text = "最新:";
            size = graphics.MeasureString(text, this.annotationFont);
            graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, sectionHeight));
            sectionHeight += singleHeight;
            //绘制最新价数值
            text = StockConstInfo.FormatDigitNumber(codeType, point1.Data);
            size = graphics.MeasureString(text, this.annotationFont);
            // Values are red above the previous close, white when equal and green below. Labels
            // sit on the left and values are right-aligned.
            if (point1.Data > this.preClosePrice)
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.Red), new PointF(rect.Right - size.Width, sectionHeight));
            }
            else if (point1.Data == this.preClosePrice)
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.White), new PointF(rect.Right - size.Width, sectionHeight));
            }
            else
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.Green), new PointF(rect.Right - size.Width, sectionHeight));
            }
            sectionHeight += singleHeight;
            //绘制均价文本
            if (codeType.StartsWith("1") && "1" == codeType.Substring(codeType.Length - 1, 1))
                text = "领先:";
            else
                text = "均价:";

            size = graphics.MeasureString(text, this.annotationFont);
            graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, sectionHeight));
            sectionHeight += singleHeight;
            //绘制均价数值
            text = StockConstInfo.FormatDigitNumber(codeType, point2.Data);
            size = graphics.MeasureString(text, this.annotationFont);
            // The average value is coloured by the last price against the close, not by its own
            // value, so both rows always share a colour.
            if (point1.Data > this.preClosePrice)
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.Red), new PointF(rect.Right - size.Width, sectionHeight));
            }
            else if (point1.Data == this.preClosePrice)
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.White), new PointF(rect.Right - size.Width, sectionHeight));
            }
            else
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.Green), new PointF(rect.Right - size.Width, sectionHeight));
            }
            sectionHeight += singleHeight;
            //绘制涨跌文本
            text = "涨跌:";
            size = graphics.MeasureString(text, this.annotationFont);
            graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, sectionHeight));
            sectionHeight += singleHeight;
            //绘制涨跌数值
            text = string.Format("{0:0.00}", point1.Data - this.preClosePrice);
            size = graphics.MeasureString(text, this.annotationFont);
            if (point1.Data > this.preClosePrice)
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.Red), new PointF(rect.Right - size.Width, sectionHeight));
            }
            else if (point1.Data == this.preClosePrice)
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.White), new PointF(rect.Right - size.Width, sectionHeight));
            }
            else
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.Green), new PointF(rect.Right - size.Width, sectionHeight));
            }
            sectionHeight += singleHeight;
            //绘制涨幅文本
            text = "涨幅:";
            size = graphics.MeasureString(text, this.annotationFont);
            graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, sectionHeight));
            sectionHeight += singleHeight;
            //绘制涨幅数值
            text = string.Format("{0:P}", (point1.Data - this.preClosePrice) / this.preClosePrice);
            size = graphics.MeasureString(text, this.annotationFont);
            if (point1.Data > this.preClosePrice)
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.Red), new PointF(rect.Right - size.Width, sectionHeight));
            }
            else if (point1.Data == this.preClosePrice)
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.White), new PointF(rect.Right - size.Width, sectionHeight));
            }
            else
            {
                graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.Green), new PointF(rect.Right - size.Width, sectionHeight));
            }
            sectionHeight += singleHeight;
            //绘制分时量文本
            text = "分时量:";
            size = graphics.MeasureString(text, this.annotationFont);
            graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, sectionHeight));
            // This row advances by the label's measured height, which matches singleHeight because
            // the same font is used throughout.
            sectionHeight += size.Height;
            //绘制分时量数值
            text = Convert.ToString(columnPoint.Data);
            size = graphics.MeasureString(text, this.annotationFont);
            graphics.DrawString(text, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Right - size.Width, sectionHeight));
        }
    }
}
