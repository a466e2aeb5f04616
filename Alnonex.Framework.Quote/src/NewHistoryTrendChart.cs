/*
 * Draws a historical one-day minute chart as a Windows Forms control, with last-price and
 * average-price lines in a "TimeLine" panel above bars in a "Volume" panel. LoadQuoteData or
 * ReLoadData clears the shared lists and refills them from GlobalData.getHistoryTrend for
 * historyDate. During the refill, flat filler minutes are inserted across short trading breaks.
 * The lists are then bound to series on the two panels, and Refresh fits each panel's Y range
 * around preClosePrice before repainting. Every paint draws all layers into one buffered graphics
 * under a lock and renders it at once. X positions come from AxisSpace (pixels per minute), and
 * breakTimes decides where time labels and grid lines jump.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 历史分时图
    /// 2013.04.10
    /// </summary>
    public class NewHistoryTrendChart : QuoteChart
    {
        /// <summary>
        /// Win32 call that moves the screen cursor to absolute screen coordinates; it is declared
        /// public and static, so callers can use it without an instance.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetCursorPos(int x, int y);

        #region Properties
        /// <summary>
        /// Parallel per-minute lists filled by InitCommunication together with the inherited
        /// tradeVolumes. Each real or filler minute appends one entry to each list, so all of them
        /// keep the same count. DrawSeries relies on this, because it indexes the price series with
        /// the same index as the volume bars.
        /// </summary>
        List<TrendUnit> trendUnits = new List<TrendUnit>();
        List<decimal> lastPrices = new List<decimal>();
        List<decimal> averagePrices = new List<decimal>();

        /// <summary>
        /// Window graphics that DrawHistoryTimeLineChart uses as the target of the double buffer.
        /// It is created on demand and disposed and nulled after every draw, so each paint starts
        /// from a fresh CreateGraphics call.
        /// </summary>
        public Graphics _graphics { get; set; }

        /// <summary>
        /// Brushes read by the drawing methods. solidBrush3 draws the time and volume axis labels.
        /// solidBrush6 and solidBrush7 draw the labels above and below the previous close, and the
        /// rising or falling volume value in the title. solidBrush9 draws neutral labels, and
        /// solidBrush10 draws tooltip text. All of them must be assigned before the first paint.
        /// </summary>
        public SolidBrush solidBrush1;
        public SolidBrush solidBrush2;
        public SolidBrush solidBrush3;
        public SolidBrush solidBrush4;
        public SolidBrush solidBrush5;
        public SolidBrush solidBrush6;
        public SolidBrush solidBrush7;
        public SolidBrush solidBrush8;
        public SolidBrush solidBrush9;
        public SolidBrush solidBrush10;

        /// <summary>
        /// Pens read by the drawing methods. pen draws the centre line, pen1 the bottom line and
        /// pen2 the scale lines. pen6 draws the time grid and has its width and dash style
        /// rewritten on every line. pen7 and pen8 draw volume bars for a rising or falling minute,
        /// and pen11 and pen12 become the last-price and average-price line pens in
        /// LoadChartElement.
        /// </summary>
        public Pen pen;
        public Pen pen1;
        public Pen pen2;
        public Pen pen3;
        public Pen pen4;
        public Pen pen5;
        public Pen pen6;
        public Pen pen7;
        public Pen pen8;
        public Pen pen9;
        public Pen pen10;
        public Pen pen11;
        public Pen pen12;
        public Pen pen11Self;
        public Pen pen12Self;

        /// <summary>
        /// History date passed unchanged to GlobalData.getHistoryTrend; changing it has no effect
        /// until LoadQuoteData or ReLoadData runs again.
        /// </summary>
        ulong historyDate;      
        /// <summary>
        /// Reference price for the whole chart. It is the centre of the price axis and the base for
        /// the percentage labels. It replaces zero prices in the data and decides red, white or
        /// green colouring. When it is zero, the price panel's Y range collapses to a single value
        /// and the percentage labels are skipped.
        /// </summary>
        public decimal preClosePrice;

        [Browsable(false)]
        public ulong HistoryDate
        {
            get { return historyDate; }
            set { historyDate = value; }
        }

        [Browsable(false)]
        public decimal PreClosePrice
        {
            get { return preClosePrice; }
            set { preClosePrice = value; }
        }

        /// <summary>
        /// Pixels per minute slot: the work-space width less 4 (the 2-pixel inset kept on each side
        /// by the drawing code) divided by totalMinuterCapacity. For example, a width of 484 with
        /// 240 slots gives 2.0. It returns -1 when the capacity is zero, so callers test for a
        /// positive value before dividing by it.
        /// </summary>
        private double AxisSpace
        {
            get
            {
                if (totalMinuterCapacity == 0)
                    return -1;
                else
                    return Convert.ToDouble(HistoryWorkSpaceWidth - 4) / totalMinuterCapacity;
            }
        }

        /// <summary>
        /// Number of points in the first TimeLine series, which is the last-price line after
        /// LoadChartElement; it is 0 before any data is loaded. The drawing methods return early on
        /// 0.
        /// </summary>
        private int CurrentPointsNum
        {
            get
            {
                if (chartPanels.ContainsKey("TimeLine") && chartPanels["TimeLine"].TrendLineSeriesList.Count > 0)
                    return chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints.Count;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Converts the cross-curve mouse X into a minute index: the offset from the TimeLine left
        /// space plus the 2-pixel inset, divided by AxisSpace. Convert.ToInt32 rounds to the
        /// nearest integer, with ties going to even. For example, X 105, LeftSpace 60 and AxisSpace
        /// 2 give 21.5, which becomes 22. It stays -1 when the point is not valid or AxisSpace is
        /// not positive.
        /// </summary>
        private int CrossCurveIndex
        {
            get
            {
                int index = -1;
                KeyValuePair<Point, bool> mousedPoint = HistoryGetCrossCurvePoint();
                if (mousedPoint.Value && AxisSpace > 0)
                {
                    index = Convert.ToInt32((mousedPoint.Key.X - chartPanels["TimeLine"].LeftSpace - 2) / AxisSpace);
                }
                return index;
            }
        }
        #endregion

        /// <summary>
        /// Replaces whatever panels the base set up with exactly two, TimeLine first and Volume
        /// second. Several methods index chartPanels by these two names and throw if either is
        /// missing.
        /// </summary>
        public NewHistoryTrendChart()
        {
            InitializeComponent();
            chartPanels.Clear();
            AddChartPanel("TimeLine", 65, 20, 0, 0, 0, true, true, true);
            AddChartPanel("Volume", 35, 20, 0, 0, 20, true, true, true);
        }
        /// <summary>
        /// Raised from OnKeyDown with the KeyEventArgs as the sender argument and null as the event
        /// data.
        /// </summary>
        public event EventHandler closeFoem;

        #region KeyOrMouse Event

        /// <summary>
        /// Overridden with empty bodies, so none of the base mouse and preview-key handling runs
        /// for this chart. That includes Control raising its MouseMove and MouseDown events.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// Any key press raises closeFoem when it has subscribers. The base key handling is not
        /// called.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (closeFoem != null) closeFoem(e, null);
        }
        #endregion

        #region Load StockData From Communication
        /// <summary>
        /// Fetches the day's minute data for stockCode and appends one entry per minute to the four
        /// parallel lists. Between sessions separated by a break shorter than 30 minutes, it also
        /// appends filler minutes, so the X axis stays continuous. It returns without adding
        /// anything when the fetch returns null. The lists must be cleared first, because this
        /// method only appends.
        /// </summary>
        private void InitCommunication()
        {
            String market = GlobalData.getStrMarket(GlobalData.getMarketType(stockCode));
            List<TrendUnit> trends = GlobalData.getHistoryTrend(stockCode, market, historyDate);

            if (trends == null) return;
            // GlobalData.isFirstDay is shared global state: the first load that sees it set takes
            // the previous close from the first unit's AveragePrice and clears the flag. Later
            // loads keep whatever preClosePrice already holds.
            if (GlobalData.isFirstDay == true)
            {
                preClosePrice = trends[0].AveragePrice;
                GlobalData.isFirstDay = false;
            }

            uint count = (uint)trends.Count;
            // Marks each break as fillable when its length, counted from the Hours and Minutes
            // components, is under 30 minutes. For example, 10:15 to 10:30 (15 minutes) is
            // fillable, and 11:30 to 13:00 (90 minutes) is not.
            bool[] isValid = new bool[breakTimes.Count];
            for (int i = 0; i < breakTimes.Count; i++)
            {
                DateTime dtStart = breakTimes[i].Key;
                DateTime dtEnd = breakTimes[i].Value;
                if ((dtEnd.Subtract(dtStart).Hours * 60 + dtEnd.Subtract(dtStart).Minutes) < 30)
                    isValid[i] = true;
                else
                    isValid[i] = false;
            }

            // Running cumulative DealVolume of the previous real unit; each minute's bar is the
            // difference from it.
            UInt64 lastVolume = 0;
            for (int i = 0; i < count; ++i)
            {
                TrendUnit tu = trends[i];
                // A zero price is treated as no trade and replaced by preClosePrice, so the line
                // does not drop to the bottom of the scale.
                if (tu.LastPrice == decimal.Zero) tu.LastPrice = preClosePrice;
                if (tu.AveragePrice == decimal.Zero) tu.AveragePrice = preClosePrice;
                for(int j = 0; j < intervalMinuterCapacity.Length; j++) //插入上午收盘与下午开盘之间的空数据
                {
                    // When i is one past the end index of session j-1
                    // (intervalMinuterCapacity[j-1] + 1) and the break after that session is
                    // fillable, filler minutes are inserted before unit i is appended. For
                    // example, with a session end at 74 and a 15-minute break, 15 flat minutes are
                    // inserted just before unit 75.
                    if ((j != 0) && i == intervalMinuterCapacity[j - 1] + 1 && isValid[j - 1]) //上一段数据结束到下一段数据开始的时间如果小于30min再插数据
                    {
                        //插入期货的上下午开盘之间的数据
                        DateTime dateTimeStart = breakTimes[j - 1].Key;
                        DateTime dateTimeEnd = breakTimes[j - 1].Value;
                        int count1 = dateTimeEnd.Subtract(dateTimeStart).Hours * 60 + dateTimeEnd.Subtract(dateTimeStart).Minutes;
                        for (int j1 = 0; j1 < count1; j1++)
                        {
                            TrendUnit trendUnit = new TrendUnit();
                            // Each filler minute repeats the last appended unit's prices and
                            // carries zero volume, so the price lines stay flat across the break.
                            // lastVolume is not touched, so the next real unit's volume is still
                            // the difference from the previous real unit.
                            trendUnit.LastPrice = trendUnits[trendUnits.Count - 1].LastPrice;
                            trendUnit.AveragePrice = trendUnits[trendUnits.Count - 1].AveragePrice;
                            trendUnit.DealVolume = 0;
                            trendUnits.Add(trendUnit);
                            lastPrices.Add(trendUnit.LastPrice);
                            averagePrices.Add(trendUnit.AveragePrice);
                            tradeVolumes.Add(decimal.Zero);
                        }
                    }
                }
                trendUnits.Add(tu);
                lastPrices.Add(tu.LastPrice);
                averagePrices.Add(tu.AveragePrice);
                // DealVolume is cumulative, so the bar is the increase since the previous real
                // unit. For example, cumulative values 1200 and then 1500 give bars of 1200 and
                // 300.
                tradeVolumes.Add(tu.DealVolume - lastVolume);
                lastVolume = tu.DealVolume;
            }
        }

        /// <summary>
        /// 设置可见Series的最小值和最大值
        /// </summary>
        private void SetVisibleYAxisMaxAndMin()
        {
            // Sets YMinValue and YMaxValue on every panel from the data currently in its series.
            // Volume always starts at zero. The price panel is made symmetric around preClosePrice
            // so the centre line drawn by DrawAxis is the previous close. Call it after the series
            // change and before drawing, as Refresh and OnSizeChanged do.
            foreach (ChartPanel cp in chartPanels.Values)
            {
                // The all-bits-set decimal constructor gives decimal.MaxValue, or decimal.MinValue
                // with the sign flag, so the first real value replaces each bound.
                decimal value_Min = new decimal(-1, -1, -1, false, 0);
                decimal value_Max = new decimal(-1, -1, -1, true, 0);

                foreach (TrendLineSeries trendLineSeries in cp.TrendLineSeriesList)
                {
                    if (trendLineSeries.TrendLinePoints.Count == 0)
                    {
                        continue;
                    }
                    for (int i = 0; i < trendLineSeries.TrendLinePoints.Count; i++)
                    {
                        // Points equal to decimal.MinValue are treated as gaps and left out of the
                        // range.
                        if (trendLineSeries.TrendLinePoints[i].Data == new decimal(-1, -1, -1, true, 0))
                        {
                            continue;
                        }
                        else
                        {
                            if (value_Min > trendLineSeries.TrendLinePoints[i].Data)  value_Min = trendLineSeries.TrendLinePoints[i].Data; 
                            if (value_Max < trendLineSeries.TrendLinePoints[i].Data)  value_Max = trendLineSeries.TrendLinePoints[i].Data;
                        }  
                    }
                }
                // Volume points have no gap check; every value, including zero filler bars, takes
                // part in the range.
                foreach (ColumnSeries columnSeries in cp.ColumnSeriesList)
                {
                    if (columnSeries.ColumnPoints.Count == 0)
                    {
                        continue;
                    }
                    for (int i = 0; i < columnSeries.ColumnPoints.Count; i++)
                    {
                        if (value_Max < columnSeries.ColumnPoints[i].Data)
                        {
                            value_Max = columnSeries.ColumnPoints[i].Data;
                        }
                        if (value_Min > columnSeries.ColumnPoints[i].Data)
                        {
                            value_Min = columnSeries.ColumnPoints[i].Data;
                        }
                    }
                }
                //本来上涨是主价格线的最大值－昨收，下跌是昨收-主价格线的最小值
                if ("Volume" == cp.PanelName)
                {
                    // The Volume panel runs from zero to the largest bar. With no bars, YMaxValue
                    // keeps the decimal.MinValue start value, and DrawAxis tests for that before
                    // printing labels.
                    cp.YMinValue = decimal.Zero;
                    cp.YMaxValue = value_Max;
                }
                else
                {
                    decimal abs;
                    // value_Min above value_Max means no point was read; abs is then zero and
                    // replaced by the 1% default below.
                    if (value_Min > value_Max)
                    {
                        abs = decimal.Zero;
                    }
                    else if (Math.Abs(preClosePrice - value_Min) > Math.Abs(preClosePrice - value_Max))
                    {
                        abs = Math.Abs(preClosePrice - value_Min);
                    }
                    else
                    {
                        abs = Math.Abs(preClosePrice - value_Max);
                    }
                    // A flat day (every price equal to preClosePrice) would give a zero-height
                    // range. Using 1% of preClosePrice instead gives a visible band; for example,
                    // a close of 10 gives 9.9 to 10.1.
                    if (abs == decimal.Zero)
                    {
                        abs = preClosePrice * 0.01m;
                    }
                    // The band is widened by 20% unless abs is between 9.5% and 10.9% of the
                    // close, or is at least 29.5%. For example, with close 10 and a high of 10.5,
                    // abs is 0.5, giving a range of 9.4 to 10.6. With a high of 11.0, abs is 1.0
                    // and falls inside the 0.95 to 1.09 window, so the range is exactly 9 to 11.
                    if (abs < preClosePrice * 0.295m && (abs < preClosePrice * 0.095m || abs > preClosePrice * 0.109m))
                    {
                        cp.YMaxValue = preClosePrice + abs * 1.2m;
                        cp.YMinValue = preClosePrice - abs * 1.2m;
                    }
                    else
                    {
                        cp.YMaxValue = preClosePrice + abs;
                        cp.YMinValue = preClosePrice - abs;
                    }
                }
            }
        }

        /// <summary>
        /// 判断被选中和鼠标经过序列
        /// </summary>
        /// <param name="currentIndex">当前点索引</param>
        /// <param name="mousePoint"></param>
        /// <returns></returns>
        private object JudgeSelectedAndMousedOnSeries(int currentIndex, Point mousePoint)
        {
            // Returns the series whose drawn shape at currentIndex contains mousePoint, or null.
            // In every panel the mouse is outside, and for every series it misses, the method
            // clears IsSelected and IsMousedOn. It never sets those flags itself; it only returns
            // the hit series.
            object mousedSeries = null;

            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                // Panels without the mouse lose all highlight state, so a highlight does not stay
                // behind when the mouse moves to another panel.
                if (!chartPanel.HistoryWorkSpace.Contains(mousePoint))
                {
                    foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                    {
                        trendLineSeries.IsSelected = false;
                        trendLineSeries.IsMousedOn = false;
                    }
                    foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                    {
                        columnSeries.IsSelected = false;
                        columnSeries.IsMousedOn = false;
                    }
                }
                else
                {
                    foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                    {
                        if (currentIndex >= trendLineSeries.TrendLinePoints.Count || currentIndex < 0)
                        {
                            continue;
                        }
                        float X, topValue, bottomValue, left;

                        // X pixel of the point at currentIndex, using the same left + 2 + index ×
                        // AxisSpace mapping as DrawSeries, so the hit area lines up with the drawn
                        // line.
                        X = chartPanel.HistoryWorkSpace.Left + 2 + Convert.ToSingle(currentIndex * AxisSpace);
                        left = X;
                        decimal decChartPanelValue = Convert.ToDecimal(trendLineSeries.TrendLinePoints[currentIndex].Data);
                        topValue = HistoryCoordinateValueToPanelValue(chartPanel, decChartPanelValue);

                        // To the right of the point, the hit area reaches toward the next point,
                        // or the last point at the end of the series. To the left, it reaches
                        // toward the previous point and shifts one AxisSpace left.
                        if (mousePoint.X >= X)
                        {
                            decimal decValue = new decimal(-1, -1, -1, true, 0);
                            if ((currentIndex + 1) < trendLineSeries.TrendLinePoints.Count)
                            {
                                decValue = Convert.ToDecimal(trendLineSeries.TrendLinePoints[currentIndex + 1].Data);
                            }
                            else
                            {
                                decValue = Convert.ToDecimal(trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data);
                            }
                            bottomValue = Convert.ToSingle(HistoryCoordinateValueToPanelValue(chartPanel, decValue));
                        }
                        else
                        {
                            left = Convert.ToSingle(X - AxisSpace);
                            // Uses point currentIndex - 1 only when the crossCurveIndex field is
                            // between 1 and count - 1; otherwise it uses the first point as the
                            // other end.
                            if (crossCurveIndex > 0 && crossCurveIndex < trendLineSeries.TrendLinePoints.Count)
                            {
                                decimal decValue = Convert.ToDecimal(trendLineSeries.TrendLinePoints[currentIndex - 1].Data);
                                bottomValue = Convert.ToInt32(HistoryCoordinateValueToPanelValue(chartPanel, decValue));
                            }
                            else
                            {
                                decimal decValue = Convert.ToDecimal(trendLineSeries.TrendLinePoints[0].Data);
                                bottomValue = Convert.ToInt32(HistoryCoordinateValueToPanelValue(chartPanel, decValue));
                            }
                        }

                        RectangleF rect = new RectangleF();
                        // The hit rectangle covers the vertical span between the two point heights
                        // and is one AxisSpace wide, with a height of at least 1 pixel, so a flat
                        // segment can still be hit.
                        if (bottomValue >= topValue)
                            rect = new RectangleF(new PointF(left, topValue), new SizeF(Convert.ToSingle(AxisSpace), (bottomValue - topValue) < 1 ? 1 : (bottomValue - topValue)));
                        else
                            rect = new RectangleF(new PointF(left, bottomValue), new SizeF(Convert.ToSingle(AxisSpace), (topValue - bottomValue) < 1 ? 1 : (topValue - bottomValue)));

                        // Each later hit overwrites mousedSeries, so when series overlap, the last
                        // one in list order wins.
                        if (rect.Contains(mousePoint))
                        {                              
                            mousedSeries = trendLineSeries;
                        }
                        else
                        {
                            trendLineSeries.IsMousedOn = false;
                            trendLineSeries.IsSelected = false;
                        }
                    }
                    foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                    {
                        if (currentIndex < 0 || currentIndex >= columnSeries.ColumnPoints.Count)
                        {
                            continue;
                        }
                        // A bar is hit when it lies inside the work space and the mouse Y is
                        // strictly between the bar's top (its value) and its base (zero); X is not
                        // checked.
                        decimal top = Convert.ToDecimal(HistoryCoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[currentIndex].Data));
                        decimal bottom = Convert.ToDecimal(HistoryCoordinateValueToPanelValue(chartPanel, decimal.Zero));
                        if (top >= chartPanel.HistoryWorkSpace.Top && bottom <= chartPanel.HistoryWorkSpace.Bottom && mousePoint.Y < bottom && mousePoint.Y > top)
                        {
                            mousedSeries = columnSeries;
                        }
                        else
                        {
                            columnSeries.IsMousedOn = false;
                            columnSeries.IsSelected = false;
                        }
                    }
                }
            }
            return mousedSeries;
        }
        #endregion

        #region Data loading method
        /// <summary>
        /// Empties the four parallel lists; it must run before InitCommunication, which only
        /// appends.
        /// </summary>
        private void ClearQuoteDataCollection() 
        {
            trendUnits.Clear();
            tradeVolumes.Clear();
            lastPrices.Clear();
            averagePrices.Clear();
        }
        /// <summary>
        /// Rebuilds the series from scratch each time, so repeated loads do not stack duplicate
        /// lines. The last-price line is added first, which makes it TrendLineSeriesList[0], the
        /// series that CurrentPointsNum, DrawAxisTip and DrawCrossCurve read.
        /// </summary>
        private void LoadChartElement()
        {
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                chartPanel.TrendLineSeriesList.Clear();
                chartPanel.ColumnSeriesList.Clear();
            }
            TrendLineSeries trendLineSeries;
            TrendLineSeries trendLineSeries1;
            ColumnSeries columnSeries;
            trendLineSeries = AddTrendLineSeries("TimeLine", "现价 ", lastPrices, pen11);
            trendLineSeries1 = AddTrendLineSeries("TimeLine", "均价 ", averagePrices, pen12);
            columnSeries = AddColumnSeries("Volume",  "TradeVolume", tradeVolumes);
            // Links the volume bars to the last-price line; DrawSeries colours each bar by whether
            // the price at that index rose or fell.
            columnSeries.RelatedTrendLineSeries = trendLineSeries;           
        }

        /// <summary>
        /// Full load order: clear the lists, let the base set up stock information, fetch the data,
        /// bind series, then refit ranges and repaint. InitStockInfo runs before the fetch, which
        /// depends on stockCode.
        /// </summary>
        public void LoadQuoteData()
        {
            ClearQuoteDataCollection();
            InitStockInfo();
            InitCommunication();
            LoadChartElement();
            Refresh();
        }
        /// <summary>
        /// Same as LoadQuoteData but without InitStockInfo, for reloading the data of the already
        /// set-up stock, for example after HistoryDate changes.
        /// </summary>
        public void ReLoadData()
        {
            ClearQuoteDataCollection();
            InitCommunication();
            LoadChartElement();
            Refresh();
        }
        #endregion

        /// <summary>
        /// Refits the Y ranges before the base repaint, so the drawing never uses ranges from older
        /// data.
        /// </summary>
        public override void Refresh()
        {
            
            SetVisibleYAxisMaxAndMin();
            // Takes keyboard focus so the next key press reaches OnKeyDown and raises closeFoem.
            this.Focus();
            base.Refresh();
        }

        #region Event
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The chart is drawn through its own buffered graphics rather than e.Graphics.
            DrawHistoryTimeLineChart();
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A minimised or collapsed control has no area to lay out or draw, so both are
            // skipped.
            if (this.Size.Width == 0 || this.Size.Height == 0) return;

            // Stacks the panels top to bottom in the order chartPanels enumerates them. Each panel
            // takes VerticalPercent of the control's height, and the next one starts where the
            // previous one ends, beginning at the control's Location.Y.
            int tempTop = this.Location.Y;
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                chartPanel.RectPanel = new Rectangle(new Point(this.Location.X, tempTop), new Size(this.Width, Convert.ToInt32(chartPanel.VerticalPercent / 100 * this.Height)));
                tempTop += Convert.ToInt32(chartPanel.VerticalPercent / 100 * this.Height);
            }
          
            // Rescales and draws immediately after the layout change, without waiting for a paint
            // message.
            SetVisibleYAxisMaxAndMin();
          
            DrawHistoryTimeLineChart();

        }

        #endregion

        #region Drawing Method
        private void DrawHistoryTimeLineChart()
        {
            try
            {
                // Only one thread at a time can run the buffered draw sequence under this lock.
                lock(aw)
                {
                   
                    BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                    // Creates the target graphics when it is missing; it is disposed again at the
                    // end of each successful draw.
                    if (_graphics == null)
                    {
                        _graphics = CreateGraphics();
                    }
                    // The buffer is disposed at the end of this block, also when a draw step throws.
                    using BufferedGraphics mybuffer = currentContext.Allocate(_graphics, this.ClientRectangle);
                    Graphics graphics = mybuffer.Graphics;

                    // Sets the dark background on every draw, and graphics.Clear then fills the
                    // buffer with it before any layer is drawn.
                    BackColor = Color.FromArgb(18, 18, 18);
                    graphics.Clear(BackColor);
                    // Layers are drawn in this order, so each one paints over the previous: frame,
                    // scales and labels, grid, axis tips, titles, series, and then mouse tooltips
                    // on top.
                    DrawBackgroud(graphics);
                    DrawAxis(graphics);
                    DrawGrid(graphics);
                    DrawAxisTip(graphics);
                    DrawTitle(graphics);
                    DrawSeries(graphics);
                    DrawSeriesTip(graphics);
                    mybuffer.Render();
                    // Disposing and nulling here forces the next draw to call CreateGraphics
                    // again.
                    if (_graphics != null)
                    {
                        _graphics.Dispose();
                        _graphics = null;
                    }
                }

            }
            catch
            {
                // Any exception while drawing is swallowed, and the screen keeps what the last
                // successful render showed.
                return;
            }
        }
        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawBackgroud(Graphics graphics)
        {
            if (chartPanels.Count == 0)
            {
                return;
            }
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                // Frame for each panel: it spans the work-space width and the panel height without
                // the X-axis tip strip at the bottom.
                Rectangle rect = new Rectangle(new Point(chartPanel.HistoryWorkSpace.Left, chartPanel.RectPanel.Top), new Size(chartPanel.HistoryWorkSpace.Width, chartPanel.RectPanel.Height - chartPanel.XAxisTipHeight));
                graphics.DrawRectangle(chartPanel.PanelBorderPen, rect);
            }
        }
        /// <summary>
        /// 绘制刻度
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawAxis(Graphics graphics)
        {
            // Without data there is nothing to scale, so no scale lines, price labels or time
            // labels are drawn.
            if (CurrentPointsNum == 0)
            {
                return;
            }
            string strTempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                decimal stepX, stepY;
                SizeF tipSize;
                tipSize = new SizeF();
                int n = 0;

                switch (chartPanel.PanelName)
                {
                    case "TimeLine":
                        n = 6;
                        //绘制刻度,非交易时段的开始时间至结束时间段
                        stepX = Convert.ToDecimal(chartPanel.HistoryWorkSpace.Height) / (n * 2);
                        stepY = (chartPanel.YMaxValue-chartPanel.YMinValue)/ (n * 2);
                        // The middle line is labelled with preClosePrice on the left and 0.00% on
                        // the right. This works because SetVisibleYAxisMaxAndMin keeps the range
                        // symmetric around that price.
                        graphics.DrawLine(pen, new PointF(chartPanel.HistoryWorkSpace.Left, chartPanel.HistoryWorkSpace.Top + chartPanel.HistoryWorkSpace.Height / 2), new PointF(chartPanel.HistoryWorkSpace.Right, chartPanel.HistoryWorkSpace.Top  + chartPanel.HistoryWorkSpace.Height / 2));
                       
                        string axisTipa = StockConstInfo.FormatDigitNumber(strTempCodeType, preClosePrice);
                        tipSize = graphics.MeasureString(axisTipa, chartPanel.LabelFont);
                        graphics.DrawString(axisTipa, chartPanel.LabelFont, solidBrush9, new PointF(chartPanel.HistoryWorkSpace.Left - tipSize.Width, chartPanel.HistoryWorkSpace.Top + chartPanel.HistoryWorkSpace.Height / 2 - (tipSize.Height / 2)));
                        tipSize = graphics.MeasureString(string.Format("{0:P}", 0), chartPanel.LabelFont);
                        graphics.DrawString(string.Format("{0:P}", 0), chartPanel.LabelFont, solidBrush9, new PointF(chartPanel.HistoryWorkSpace.Right, chartPanel.HistoryWorkSpace.Top + chartPanel.HistoryWorkSpace.Height / 2 - (tipSize.Height / 2)));

                        graphics.DrawLine(pen1, new PointF(chartPanel.HistoryWorkSpace.Left, chartPanel.HistoryWorkSpace.Bottom ), new PointF(chartPanel.HistoryWorkSpace.Right, chartPanel.HistoryWorkSpace.Bottom));
                        // With a range of 9.4 to 10.6, stepY is 0.1; at i = 3 the labels are 10.3
                        // above and 9.7 below, and both sides show 3.00%. The lower label uses the
                        // width measured for the upper one to set its left edge.
                        for (int i = 1; i <= n; i++)
                        {
                            decimal top = preClosePrice + stepY * i;
                            decimal bottom = preClosePrice - stepY * i;
                            graphics.DrawLine(pen2, new PointF(chartPanel.HistoryWorkSpace.Left, Convert.ToSingle(chartPanel.HistoryWorkSpace.Top + chartPanel.HistoryWorkSpace.Height / 2 - i * stepX)), new PointF(chartPanel.HistoryWorkSpace.Right, Convert.ToSingle(chartPanel.HistoryWorkSpace.Top + chartPanel.HistoryWorkSpace.Height / 2 - i * stepX)));
                            graphics.DrawLine(pen2, new PointF(chartPanel.HistoryWorkSpace.Left, Convert.ToSingle(chartPanel.HistoryWorkSpace.Top + chartPanel.HistoryWorkSpace.Height / 2 + i * stepX)), new PointF(chartPanel.HistoryWorkSpace.Right, Convert.ToSingle(chartPanel.HistoryWorkSpace.Top + chartPanel.HistoryWorkSpace.Height / 2 + i * stepX)));
                            string txtTop = StockConstInfo.FormatDigitNumber(strTempCodeType, top);
                            tipSize = graphics.MeasureString(txtTop, chartPanel.LabelFont);
                            graphics.DrawString(txtTop, chartPanel.LabelFont, solidBrush6, new PointF(chartPanel.HistoryWorkSpace.Left - tipSize.Width, Convert.ToSingle(chartPanel.HistoryWorkSpace.Top + chartPanel.HistoryWorkSpace.Height / 2 - Convert.ToSingle(i * stepX) - tipSize.Height / 2)));
                            string txtBottom = StockConstInfo.FormatDigitNumber(strTempCodeType, bottom);
                            graphics.DrawString(txtBottom, chartPanel.LabelFont, solidBrush7, new PointF(chartPanel.HistoryWorkSpace.Left - tipSize.Width, Convert.ToSingle(chartPanel.HistoryWorkSpace.Top + chartPanel.HistoryWorkSpace.Height / 2 + Convert.ToSingle(i * stepX) - tipSize.Height / 2)));
                            if (decimal.Zero != preClosePrice)
                            {
                                // Both percentages are the same magnitude, stepY × i divided by
                                // the close; only the brush distinguishes the upper from the lower
                                // side. This block is skipped when the close is zero.
                                decimal temp_Percent = (stepY * i) / preClosePrice;
                                decimal bottom_Percent = (stepY * i)/preClosePrice;                        
                                tipSize = graphics.MeasureString(String.Format("{0:P}", temp_Percent), chartPanel.LabelFont);
                                graphics.DrawString(String.Format("{0:P}", temp_Percent), chartPanel.LabelFont, solidBrush6, new PointF(chartPanel.HistoryWorkSpace.Right, Convert.ToSingle(chartPanel.HistoryWorkSpace.Top + chartPanel.HistoryWorkSpace.Height / 2 - Convert.ToSingle(i * stepX) - tipSize.Height / 2)));
                                tipSize = graphics.MeasureString(String.Format("{0:P}", bottom_Percent), chartPanel.LabelFont);
                                graphics.DrawString(String.Format("{0:P}", bottom_Percent), chartPanel.LabelFont, solidBrush7, new PointF(chartPanel.HistoryWorkSpace.Right, Convert.ToSingle(chartPanel.HistoryWorkSpace.Top + chartPanel.HistoryWorkSpace.Height / 2 + Convert.ToSingle(i * stepX) - tipSize.Height / 2)));
                            }
                        }
                        // continue skips the time labels below, so the time labels are drawn only
                        // under the Volume panel, which reaches them through break.
                        continue;
                    case "Volume":
                        n = 6;
                        // The volume scale has 6 steps up from the bottom, labelled as whole
                        // numbers from YMinValue (zero) upward.
                        stepX = Convert.ToDecimal(chartPanel.HistoryWorkSpace.Height) / n;
                        stepY = (chartPanel.YMaxValue - chartPanel.YMinValue) / n;
                        for (int i = 1; i <= n; i++)
                        {
                            decimal tempYMaxValue = chartPanel.YMinValue + i * stepY;
                            graphics.DrawLine(pen2, new PointF(chartPanel.HistoryWorkSpace.Left, Convert.ToSingle(chartPanel.HistoryWorkSpace.Bottom - i * stepX)), new PointF(chartPanel.HistoryWorkSpace.Right, Convert.ToSingle(chartPanel.HistoryWorkSpace.Bottom - i * stepX)));
                            tipSize = graphics.MeasureString(Convert.ToString(Convert.ToUInt64(chartPanel.YMinValue + (stepY * i))), chartPanel.LabelFont);
                            // Labels are skipped while the range still holds the decimal.MaxValue
                            // and decimal.MinValue start values, which happens when the volume
                            // series has no points.
                            if (chartPanel.YMinValue != new decimal(-1, -1, -1, false, 0) && chartPanel.YMaxValue != new decimal(-1, -1, -1, true, 0))
                                graphics.DrawString(Convert.ToString(Convert.ToUInt64(chartPanel.YMinValue + (stepY * i))), chartPanel.LabelFont, solidBrush3, new PointF(chartPanel.HistoryWorkSpace.Left - tipSize.Width, Convert.ToSingle(chartPanel.HistoryWorkSpace.Bottom - Convert.ToSingle(i * stepX) - tipSize.Height / 2)));
                        }
                        break;
                    default:
                        continue;
                }

                // startAndEndTime holds the day's first and last times; the first is centred on
                // the left edge and the last on the right edge.
                DateTime startTime = startAndEndTime.Value[0];
                DateTime endTime = startAndEndTime.Value[1];
                // Pixels per 30 minutes; one hour on the axis is stepX × 2. For example, a width
                // of 480 with 240 minute slots gives 60, so hourly labels are 120 pixels apart.
                stepX = Convert.ToDecimal(HistoryWorkSpaceWidth) * 30 / totalMinuterCapacity;
                tipSize = graphics.MeasureString(string.Format("{0:HH:mm}", startTime), chartPanel.LabelFont);
                graphics.DrawString(string.Format("{0:HH:mm}", startTime), chartPanel.LabelFont, solidBrush3, new PointF(chartPanel.HistoryWorkSpace.Left - tipSize.Width / 2, chartPanel.HistoryWorkSpace.Bottom));
                tipSize = graphics.MeasureString(string.Format("{0:HH:mm}", endTime), chartPanel.LabelFont);
                graphics.DrawString(string.Format("{0:HH:mm}", endTime), chartPanel.LabelFont, solidBrush3, new PointF(chartPanel.HistoryWorkSpace.Right - tipSize.Width / 2, chartPanel.HistoryWorkSpace.Bottom));
                DateTime dtCurrentTime = startTime;
                // Label positions advance from the left edge less half the measured width of the
                // end-time label.
                decimal currentX = Convert.ToDecimal(chartPanel.HistoryWorkSpace.Left - tipSize.Width / 2);
                while (endTime.CompareTo(dtCurrentTime) > 0)
                {
                    dtCurrentTime = dtCurrentTime.AddHours(1);
                    if (dtCurrentTime.CompareTo(endTime) >= 0)
                    {
                        break;
                    }                 
                    bool handledByBreak = false;
                    foreach (KeyValuePair<DateTime, DateTime> keyValuePair in breakTimes)
                    {
                        // A break applies to this hourly label when the label time is before the
                        // break end, or less than an hour after it by the Hours component. Only
                        // the first such break in the list is used.
                        if (dtCurrentTime.Subtract(keyValuePair.Value).Hours < 1)
                        {
                            // If the break has not started yet, the label is placed at the normal
                            // hourly spacing.
                            if (keyValuePair.Key.CompareTo(dtCurrentTime) > 0)
                            {
                                handledByBreak = true;
                                currentX += stepX * 2;
                                graphics.DrawString(string.Format("{0:HH:mm}", dtCurrentTime), chartPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                                break;
                            }
                            // At the break start, the label is drawn. For breaks of 30 minutes or
                            // more, the walk then jumps to the break end, because those minutes
                            // have no slots on the axis.
                            if (keyValuePair.Key.CompareTo(dtCurrentTime) == 0)
                            {
                                handledByBreak = true;
                                currentX += stepX * 2;
                                TimeSpan brk = keyValuePair.Value.Subtract(keyValuePair.Key);
                                graphics.DrawString(string.Format("{0:HH:mm}", dtCurrentTime), chartPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                                if ((brk.Hours * 60 + brk.Minutes) >= 30)
                                    dtCurrentTime = keyValuePair.Value;
                                break;
                            }
                            // Past the break start, a short break keeps the normal spacing because
                            // its minutes were filled in as data. A long break still running has
                            // its start time drawn at a position recomputed from the day start,
                            // and the walk then jumps to the break end.
                            handledByBreak = true;
                            TimeSpan brk1 = keyValuePair.Value.Subtract(keyValuePair.Key);
                            if ((brk1.Hours * 60 + brk1.Minutes) < 30)
                            {
                                currentX += stepX * 2;
                                graphics.DrawString(string.Format("{0:HH:mm}", dtCurrentTime), chartPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                            }
                            else
                            {
                                if (keyValuePair.Value.CompareTo(dtCurrentTime) >= 0)
                                {
                                    TimeSpan ts = keyValuePair.Key.Subtract(startTime);
                                    // The offset from the day start is counted in whole half-hours
                                    // (integer division) times stepX. For example, a break
                                    // starting two hours after the start gives 120 / 30 = 4, which
                                    // is 4 × stepX pixels from the left.
                                    currentX = chartPanel.HistoryWorkSpace.Left - Convert.ToDecimal(tipSize.Width / 2) + (ts.Hours * 60 + ts.Minutes) / 30 * stepX;
                                    graphics.DrawString(string.Format("{0:HH:mm}", keyValuePair.Key), chartPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                                    dtCurrentTime = keyValuePair.Value;
                                }
                                else
                                {
                                    currentX += stepX * 2;
                                    graphics.DrawString(string.Format("{0:HH:mm}", dtCurrentTime), chartPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                                }
                            }
                            break;
                        }
                    }
                    // Hours not near any break get a label at the plain hourly step.
                    if (!handledByBreak)
                    {
                        currentX += stepX * 2;
                        graphics.DrawString(string.Format("{0:HH:mm}", dtCurrentTime), chartPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                    }
                }
            }
        }
        /// <summary>
        /// 绘制网格
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawGrid(Graphics graphics)
        {
            if (CurrentPointsNum == 0)
            {
                return;
            }
            DateTime startTime = startAndEndTime.Value[0];
            DateTime endTime = startAndEndTime.Value[1];
            // Grid lines follow the same walk as the time labels but every 30 minutes, one
            // stepLenX apart, and each line spans the full height of each panel.
            double stepLenX = Convert.ToDouble(HistoryWorkSpaceWidth) * 30 / totalMinuterCapacity;

            foreach (ChartPanel chartPanel in chartPanels.Values)
            {              
                // pen6 is shared, and its width and dash style are overwritten before every line,
                // so its state after this method is whatever the last line used.
                Pen penDraw = pen6;
                DateTime dtCurrentTime = startTime;
                double currentX = chartPanel.HistoryWorkSpace.Left;
                while (dtCurrentTime.CompareTo(endTime) < 0)
                {
                    dtCurrentTime = dtCurrentTime.AddMinutes(30);
                    if (dtCurrentTime.CompareTo(endTime) >= 0)
                    {
                        break;
                    }
                    bool handledByBreak = false;
                    foreach (KeyValuePair<DateTime, DateTime> keyValuePair in breakTimes)
                    {
                        // A break applies when the grid time is before its end or less than 30
                        // minutes past it (by Hours and Minutes); the first such break in the list
                        // decides.
                        if ((dtCurrentTime.Subtract(keyValuePair.Value).Hours * 60 + dtCurrentTime.Subtract(keyValuePair.Value).Minutes) < 30) //非交易时段
                        {
                            if (dtCurrentTime.CompareTo(keyValuePair.Key) < 0)
                            {
                                handledByBreak = true;
                                currentX += stepLenX;
                                penDraw.Width = 0.1f;
                                penDraw.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                graphics.DrawLine(penDraw,
                                    new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Top),
                                    new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                                break;
                            }
                            if (dtCurrentTime.CompareTo(keyValuePair.Key) == 0)
                            {
                                handledByBreak = true;
                                currentX += stepLenX;
                                TimeSpan brk = keyValuePair.Value.Subtract(keyValuePair.Key);
                                // A break of 30 minutes or more is marked by a solid 2-pixel line
                                // at its start, and the walk jumps to its end. A shorter break
                                // gets the ordinary dotted line.
                                if ((brk.Hours * 60 + brk.Minutes) >= 30)
                                {
                                    penDraw.Width = 2;
                                    penDraw.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                    dtCurrentTime = keyValuePair.Value;
                                }
                                else
                                {
                                    penDraw.Width = 0.1f;
                                    penDraw.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                }
                                graphics.DrawLine(penDraw,
                                    new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Top),
                                    new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                                break;
                            }
                            handledByBreak = true;
                            TimeSpan brk1 = keyValuePair.Value.Subtract(keyValuePair.Key);
                            if ((brk1.Hours * 60 + brk1.Minutes) < 30)
                            {
                                currentX += stepLenX;
                                penDraw.Width = 0.1f;
                                penDraw.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                graphics.DrawLine(penDraw, new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Top), new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                            }
                            else
                            {
                                // For a long break still running, the solid line is placed from
                                // the break start's offset in whole half-hours. For example, 120
                                // minutes after the start gives 4 × stepLenX. The walk then
                                // resumes at the break end.
                                if (dtCurrentTime.CompareTo(keyValuePair.Value) <= 0)
                                {
                                    penDraw.Width = 2;
                                    penDraw.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                    TimeSpan span = keyValuePair.Key.Subtract(startTime);
                                    currentX = chartPanel.HistoryWorkSpace.Left + (span.Hours * 60 + span.Minutes) / 30 * stepLenX;
                                    graphics.DrawLine(penDraw, new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Top), new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                                    dtCurrentTime = keyValuePair.Value;
                                }
                                else
                                {
                                    penDraw.Width = 0.1f;
                                    penDraw.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                    currentX += stepLenX;
                                    graphics.DrawLine(penDraw, new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Top), new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                                }
                            }
                            break;
                        }
                    }
                    // Times away from every break get a thin dotted line at the plain 30-minute
                    // step.
                    if (!handledByBreak)
                    {
                        penDraw.Width = 0.1f;
                        penDraw.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        currentX += stepLenX;
                        graphics.DrawLine(penDraw, new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Top), new PointF(Convert.ToSingle(currentX), chartPanel.HistoryWorkSpace.Bottom));
                    }
                }
            }
        }
        /// <summary>
        /// 绘制指标标题
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawTitle(Graphics graphics)
        {
            if (CurrentPointsNum == 0)
            {
                return;
            }
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                SizeF tipSize;
                tipSize = new SizeF();
                // Titles start 2 pixels inside the work space, and each piece of text moves
                // currentX right by its measured width.
                int left = chartPanel.HistoryWorkSpace.Left + 2;
                int right = chartPanel.HistoryWorkSpace.Right - 2;
                float currentX = left;
                if ("TimeLine" == chartPanel.PanelName)
                {
                    // The price panel title is GlobalData.FSZSTextStr followed by the stock name.
                    // Any other panel is titled "量:".
                    tipSize = graphics.MeasureString(GlobalData.FSZSTextStr, chartPanel.TitleFont);
                    graphics.DrawString(GlobalData.FSZSTextStr, chartPanel.TitleFont, solidBrush9, new PointF(currentX, chartPanel.RectPanel.Y + (chartPanel.TitleHeight - tipSize.Height) / 2));
                    currentX += tipSize.Width;
                    tipSize = graphics.MeasureString(correspondingStockCodeInfo.StockName, chartPanel.TitleFont);
                    graphics.DrawString(correspondingStockCodeInfo.StockName, chartPanel.TitleFont, solidBrush6, new PointF(currentX, chartPanel.RectPanel.Y + (chartPanel.TitleHeight - tipSize.Height) / 2));
                    currentX += tipSize.Width;
                }
                else
                {
                    tipSize = graphics.MeasureString("量:", chartPanel.TitleFont);
                    graphics.DrawString("量:", chartPanel.TitleFont, solidBrush9, new PointF(currentX, chartPanel.RectPanel.Y + (chartPanel.TitleHeight - tipSize.Height) / 2));
                    currentX += tipSize.Width;
                }
                foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                {
                    // A series value is shown only when crossCurveIndex is inside the series and
                    // neither the last point nor the point under the cursor is the
                    // decimal.MinValue gap value.
                    if (crossCurveIndex >= 0 && crossCurveIndex < trendLineSeries.TrendLinePoints.Count
                        && new decimal(-1, -1, -1, true, 0) != trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data && new decimal(-1, -1, -1, true, 0) != trendLineSeries.TrendLinePoints[crossCurveIndex].Data) 
                    {
                          string seriesTip = trendLineSeries.TrendLineName;
                          string strTempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
                          if (crossCurveIndex >= trendLineSeries.TrendLinePoints.Count || crossCurveIndex < 0)
                          {
                              seriesTip += ":" + StockConstInfo.FormatDigitNumber(strTempCodeType, trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data);
                          }
                          else
                          {
                              seriesTip += ":" + StockConstInfo.FormatDigitNumber(strTempCodeType, trendLineSeries.TrendLinePoints[crossCurveIndex].Data);
                          }

                          tipSize = graphics.MeasureString(seriesTip, chartPanel.TitleFont);
                          // The title text takes the colour of the series' own line pen; the brush
                          // is disposed after each series.
                          SolidBrush brush = new SolidBrush(trendLineSeries.LinePen.Color);
                          graphics.DrawString(seriesTip, chartPanel.TitleFont, brush, new PointF(currentX, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - tipSize.Height) / 2));
                          currentX += tipSize.Width;
                          brush.Dispose();
                    }
                    else
                    {
                        continue;
                    }
                }
                foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                {
                    if (crossCurveIndex < 0 || crossCurveIndex >= columnSeries.ColumnPoints.Count)
                    {
                        continue;
                    }
                    tipSize = graphics.MeasureString(Convert.ToString(columnSeries.ColumnPoints[crossCurveIndex].Data), chartPanel.TitleFont);
                    // The volume value is drawn with solidBrush6 when it is at least the previous
                    // minute's volume, and with solidBrush7 otherwise. The first minute is
                    // compared with preClosePrice instead, since it has no previous minute.
                    if (crossCurveIndex == 0)
                    {
                        if (columnSeries.ColumnPoints[crossCurveIndex].Data >= preClosePrice)
                            graphics.DrawString(Convert.ToString(columnSeries.ColumnPoints[crossCurveIndex].Data), chartPanel.TitleFont, solidBrush6, new PointF(currentX, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - tipSize.Height) / 2));
                        else
                            graphics.DrawString(Convert.ToString(columnSeries.ColumnPoints[crossCurveIndex].Data), chartPanel.TitleFont, solidBrush7, new PointF(currentX, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - tipSize.Height) / 2));
                    }
                    else
                    {
                        if (columnSeries.ColumnPoints[crossCurveIndex].Data >= columnSeries.ColumnPoints[crossCurveIndex - 1].Data)
                            graphics.DrawString(Convert.ToString(columnSeries.ColumnPoints[crossCurveIndex].Data), chartPanel.TitleFont, solidBrush6, new PointF(currentX, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - tipSize.Height) / 2));
                        else
                            graphics.DrawString(Convert.ToString(columnSeries.ColumnPoints[crossCurveIndex].Data), chartPanel.TitleFont, solidBrush7, new PointF(currentX, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - tipSize.Height) / 2));
                    }
                    currentX += tipSize.Width;
                }
            }
        }
        /// <summary>
        /// 绘制坐标提示
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawAxisTip(Graphics graphics)
        {
            // Nothing is drawn unless the cursor index falls on an existing point.
            if (crossCurveIndex < 0 || crossCurveIndex >= CurrentPointsNum)
            {
                return;
            }
            // The time tip sits under the last panel in aidedChartPanels, so this throws if that
            // list is empty.
            ChartPanel lastChartPanel = aidedChartPanels[aidedChartPanels.Count - 1];
            //X轴坐标提示
            if (isKeyDown)
            {
                // In keyboard mode, the time tip is right-aligned to the cursor X, which uses the
                // same left + 2 + index × AxisSpace mapping as the series.
                int left = lastChartPanel.HistoryWorkSpace.Left + 2;
                int X = Convert.ToInt32(left + AxisSpace * crossCurveIndex);
                string tem = string.Format("{0:MM-dd HH:mm}", CurrentMinuterToDateTime(crossCurveIndex));
                SizeF sizef = graphics.MeasureString(tem, tipFont);
                RectangleF rectXTip = new RectangleF(new PointF(X - sizef.Width, lastChartPanel.HistoryWorkSpace.Bottom), new SizeF(sizef.Width, sizef.Height));
                graphics.DrawRectangle(new Pen(tipFontBrush, 0.1f), rectXTip.X, rectXTip.Y, rectXTip.Width, rectXTip.Height);//用于绘制边框 
                graphics.FillRectangle(tipBackgroundBrush, rectXTip);
                graphics.DrawString(tem, tipFont, tipFontBrush, rectXTip);
                
                //Y轴坐标提示
                string strTempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
                string strYAxisValue;
                // In keyboard mode, the price tip shows the last-price value at the cursor index
                // and sits at that price's height.
                strYAxisValue = StockConstInfo.FormatDigitNumber(strTempCodeType, chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data);
                SizeF sizef2 = graphics.MeasureString(strYAxisValue, tipFont);
                RectangleF rectYTip = new RectangleF(new PointF(chartPanels["TimeLine"].LeftSpace - sizef2.Width, 
                    HistoryCoordinateValueToPanelValue(chartPanels["TimeLine"], 
                    chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)), 
                    new SizeF(sizef2.Width, sizef2.Height));
                graphics.DrawRectangle(new Pen(tipFontBrush), rectYTip.X, rectYTip.Y, rectYTip.Width, rectYTip.Height);
                graphics.FillRectangle(tipBackgroundBrush, rectYTip);
                graphics.DrawString(strYAxisValue, tipFont, tipFontBrush, rectYTip);
                // The keyboard flag is cleared after one draw, so the next paint follows the mouse
                // again.
                isKeyDown = false;
            }
            else
            {
                // In mouse mode, the Y tip shows the value under the mouse height, not the data
                // value at the cursor index.
                KeyValuePair<Point, bool> mousedPoint = HistoryGetCrossCurvePoint();
                if (mousedPoint.Value)
                {
                    int left = lastChartPanel.HistoryWorkSpace.Left + 2;
                    int X = Convert.ToInt32(left + AxisSpace * crossCurveIndex);
                    string tem = string.Format("{0:MM-dd HH:mm}", CurrentMinuterToDateTime(crossCurveIndex));
                    SizeF sizef = graphics.MeasureString(tem, tipFont);
                    RectangleF rectXTip = new RectangleF(new PointF(X - sizef.Width, lastChartPanel.HistoryWorkSpace.Bottom), new SizeF(sizef.Width, sizef.Height));
                    graphics.DrawRectangle(new Pen(tipFontBrush), rectXTip.X, rectXTip.Y, rectXTip.Width, rectXTip.Height);  
                    graphics.FillRectangle(tipBackgroundBrush, rectXTip);
                    graphics.DrawString(tem, tipFont, tipFontBrush,rectXTip);

                    //Y轴坐标提示
                    string axisTip = string.Empty;
                    SizeF sizef2;
                    // Over the Volume panel, the value is shown as a whole number; elsewhere it is
                    // formatted as a price for the stock's code type.
                    if ("Volume" == GetChartPanelName(mousedPoint.Key.Y))
                    {
                         axisTip = Convert.ToString(Convert.ToInt32(HistoryPanelValueToCoordinateValue(mousedPoint.Key.Y)));
                    }
                    else
                    {            
                        string strTempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
                        axisTip = StockConstInfo.FormatDigitNumber(strTempCodeType, HistoryPanelValueToCoordinateValue(mousedPoint.Key.Y));
                    }
                  
                    sizef2 = graphics.MeasureString(axisTip, tipFont);
                    RectangleF rectYTip = new RectangleF(new PointF(lastChartPanel.LeftSpace - sizef2.Width, (float)(mousedPoint.Key.Y)), new SizeF(sizef2.Width, sizef2.Height));
                    graphics.DrawRectangle(new Pen(tipFontBrush), rectYTip.X, rectYTip.Y, rectYTip.Width, rectYTip.Height);
                    graphics.FillRectangle(tipBackgroundBrush, rectYTip);
                    graphics.DrawString(axisTip, tipFont, tipFontBrush, rectYTip);
                }
            }
        }
        /// <summary>
        /// 绘制十字光标
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawCrossCurve(Graphics graphics)
        {
            // Draws nothing unless the cross curve is enabled and crossCurveIndex falls on an
            // existing point.
            if (!isShowCrossCurve || crossCurveIndex >= CurrentPointsNum)
            {
                return;
            }
            if (crossCurveIndex < 0)
            {
                return;
            }
            // In keyboard mode, the horizontal line sits at the last price of the cursor minute,
            // and a vertical line crosses every panel at that minute.
            if (isKeyDown)
            {
                graphics.DrawLine(new Pen(Color.White, 0.5f)
                    , new PointF(chartPanels["TimeLine"].HistoryWorkSpace.Left, HistoryCoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data))
                    , new PointF(chartPanels["TimeLine"].HistoryWorkSpace.Right, HistoryCoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)));
            
               foreach (ChartPanel cp in chartPanels.Values)
               {
                   int left = cp.HistoryWorkSpace.Left + 2;
                   int X = Convert.ToInt32(left + AxisSpace * crossCurveIndex);
                   graphics.DrawLine(new Pen(Color.White, 0.5f)
                       , new PointF(X, cp.HistoryWorkSpace.Top)
                       , new PointF(X, cp.HistoryWorkSpace.Bottom));

               }
            }
            else
            {
                // In mouse mode, the horizontal line follows the mouse height; the method returns
                // without drawing if the cross-curve point is not valid.
                KeyValuePair<Point, bool> mousedPoint = HistoryGetCrossCurvePoint();
                //横十线
                
                if (!mousedPoint.Value)
                {
                    return;              
                }       
                graphics.DrawLine(new Pen(Color.White, 0.5f),
                                 new PointF(chartPanels["TimeLine"].HistoryWorkSpace.Left, mousedPoint.Key.Y),
                                 new PointF(chartPanels["TimeLine"].HistoryWorkSpace.Right, mousedPoint.Key.Y));

                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    int left = chartPanel.HistoryWorkSpace.Left + 2;
                    int X = Convert.ToInt32(left + AxisSpace * crossCurveIndex);
                    graphics.DrawLine(new Pen(Color.White,0.5f), new Point(X, chartPanel.HistoryWorkSpace.Top), new Point(X, chartPanel.HistoryWorkSpace.Bottom));
                }
            }
        }

        /// <summary>
        /// 绘制序列
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawSeries(Graphics graphics)
        {
            if (CurrentPointsNum == 0)
            {
                return;
            }
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                int left = chartPanel.HistoryWorkSpace.Left + 2;
                int right = chartPanel.HistoryWorkSpace.Right - 2;
                int index = 0;

                //分时均线有区别
                string codeType = GlobalData.getCodeType(StockCode);

                foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                {
                    // For code types containing "INDEX", only the first series with at least two
                    // points is drawn, which is the last-price line in load order. The average
                    // line is added only when GlobalData.isDrawIndexWavg is set.
                    if (codeType.Contains("INDEX") && index > 0 && !AddIns_Global_View.GlobalData.isDrawIndexWavg)
                    {
                        continue;                           
                    }

                    // A line needs two points; series with fewer are skipped and do not count
                    // toward index.
                    if (trendLineSeries.TrendLinePoints.Count < 2)
                    {
                        continue;
                    }

                    index++;
                    for (int i = 1; i < trendLineSeries.TrendLinePoints.Count; i++)
                    {
                        TrendLinePoint trendLinePoint = trendLineSeries.TrendLinePoints[i];                  
                        float X1, Y1, X2, Y2;                      
                        X1 = Convert.ToSingle(left + (i-1) * AxisSpace);
                        Y1 = HistoryCoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[i - 1].Data);
                        X2 = Convert.ToSingle(left + i * AxisSpace);
                        Y2 = HistoryCoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[i].Data);
                        PointF P1 = new PointF(X1, Y1);
                        PointF P2 = new PointF(X2, Y2);
                        // A segment is drawn only when both ends fall inside the work-space
                        // height. A gap value or a point outside the range therefore hides its
                        // segments instead of drawing across the panel.
                        if (P1.Y >= chartPanel.HistoryWorkSpace.Top && P1.Y <= chartPanel.HistoryWorkSpace.Bottom && P2.Y >= chartPanel.HistoryWorkSpace.Top && P2.Y <= chartPanel.HistoryWorkSpace.Bottom)
                        {
                            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            graphics.DrawLine(trendLineSeries.LinePen, P1, P2);
                        }
                        if (trendLineSeries.IsSelected)
                        {
                            // Markers on a selected series are spaced at one twentieth of the
                            // point count, but never closer than every 2 points. For example, 240
                            // points give a marker at every 12th point.
                            int dotStep = (CurrentPointsNum / 20) < 2 ? 2 : CurrentPointsNum / 20;
                            if (i % dotStep == 0)
                            {
                                int X = Convert.ToInt32(left + i * AxisSpace);
                                RectangleF rf = new RectangleF(new PointF(X - 3, HistoryCoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[i].Data) - 3), new SizeF(6, 6));
                                graphics.FillRectangle(Brushes.White, rf);
                            }
                        }
                    }
                }
                // Bar colours follow the linked price line. The first bar uses pen7 when the first
                // price is at least the previous close and pen8 otherwise. Each later bar uses
                // pen8 when the price fell from the minute before and pen7 otherwise. The linked
                // series must therefore have at least as many points as the bars.
                foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                {
                    if (columnSeries.ColumnPoints.Count == 0)
                    {
                        continue;
                    }

                    //成交量颜色随主图红绿变化
                    if(columnSeries.RelatedTrendLineSeries.TrendLinePoints[0].Data >= preClosePrice)
                        graphics.DrawLine(pen7, new PointF(left, HistoryCoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[0].Data)), new PointF(left, HistoryCoordinateValueToPanelValue(chartPanel, decimal.Zero)));
                    else
                        graphics.DrawLine(pen8, new PointF(left, HistoryCoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[0].Data)), new PointF(left, HistoryCoordinateValueToPanelValue(chartPanel, decimal.Zero)));               
                    for (int i = 1; i < columnSeries.ColumnPoints.Count; i++)
                    {
                        ColumnPoint columnPoint = columnSeries.ColumnPoints[i];
                        if (columnSeries.RelatedTrendLineSeries.TrendLinePoints[i - 1].Data > columnSeries.RelatedTrendLineSeries.TrendLinePoints[i].Data)
                            graphics.DrawLine(pen8, new PointF(left + Convert.ToSingle(i * AxisSpace), HistoryCoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data)), new PointF(left + Convert.ToSingle(i * AxisSpace), HistoryCoordinateValueToPanelValue(chartPanel, decimal.Zero)));
                        else
                            graphics.DrawLine(pen7, new PointF(left + Convert.ToSingle(i * AxisSpace), HistoryCoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data)), new PointF(left + Convert.ToSingle(i * AxisSpace), HistoryCoordinateValueToPanelValue(chartPanel, decimal.Zero)));
                        if (columnSeries.IsSelected)
                        {
                            int dotStep = (CurrentPointsNum / 20) < 2 ? 2 : CurrentPointsNum / 20;
                            if (i % dotStep == 0)
                            {
                                int X = Convert.ToInt32(left + i * AxisSpace);
                                RectangleF rf = new RectangleF(new PointF(X - 3, HistoryCoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data) - 3), new SizeF(6, 6));
                                graphics.FillRectangle(Brushes.White, rf);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 绘制序列提示
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawSeriesTip(Graphics graphics)
        {
            // The tooltips need a valid cursor index, because they read the point at that index
            // from every flagged series.
            if (crossCurveIndex < 0 || crossCurveIndex >= CurrentPointsNum)
            {
                return;
            }
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                {
                    if (trendLineSeries.IsMousedOn)
                    {
                        SizeF sizef;
                        sizef = new SizeF();
                        string toolTip = string.Empty;
                        TrendLinePoint trendLinePoint = trendLineSeries.TrendLinePoints[crossCurveIndex];
                        string strTempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
                        toolTip = trendLineSeries.TrendLineName + ": " + StockConstInfo.FormatDigitNumber(strTempCodeType, trendLinePoint.Data);

                        sizef = graphics.MeasureString(toolTip, markTipFont);
                        // The tooltip box sits 8 pixels right of and below the cross-curve point
                        // and is 1.2 times the text width and 1.5 times its height, with the text
                        // centred inside.
                        Rectangle rect = new Rectangle(new Point(HistoryGetCrossCurvePoint().Key.X + 8, HistoryGetCrossCurvePoint().Key.Y + 8), new Size(Convert.ToInt32(sizef.Width * 1.2), Convert.ToInt32(sizef.Height * 1.5)));
                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), rect);
                        graphics.DrawString(toolTip, markTipFont, solidBrush10, new PointF(rect.Left + ((rect.Width - sizef.Width) / 2), rect.Top + ((rect.Height - sizef.Height) / 2)));
                    }
                }
                foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                {
                    if (columnSeries.IsMousedOn)
                    {
                        SizeF sizef;
                        sizef = new SizeF();
                        ColumnPoint columnPoint = columnSeries.ColumnPoints[crossCurveIndex];
                        string toolTip = "量:" + Convert.ToString(columnPoint.Data);
                        sizef = graphics.MeasureString(toolTip, markTipFont);
                        Rectangle rect = new Rectangle(new Point(HistoryGetCrossCurvePoint().Key.X + 8, HistoryGetCrossCurvePoint().Key.Y + 8), new Size(Convert.ToInt32(sizef.Width * 1.2), Convert.ToInt32(sizef.Height * 1.5)));
                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), rect);
                        graphics.DrawString(toolTip, markTipFont, solidBrush10, new PointF(rect.Left + ((rect.Width - sizef.Width) / 2), rect.Top + ((rect.Height - sizef.Height) / 2)));
                    }
                }
            }
        }

        /// <summary>
        /// 绘制左标注
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawLeftAnnotation(Graphics graphics)
        {
            // The zero-close check also protects the percentage row below from dividing by zero.
            if (!isShowLeftAnnotation || crossCurveIndex < 0 || crossCurveIndex >= CurrentPointsNum || decimal.Zero == preClosePrice)
            {
                return;
            }
            float height = 0f;  
            SizeF size;
            size = new SizeF();
            string text = string.Empty;
            string strTempCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
            // The rows read the series named "最新" and "均价" and the column series named
            // "TradeVolume", all at the cursor index.
            TrendLinePoint currenTimePoint = chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints[crossCurveIndex];
            TrendLinePoint averTimelPoint = chartPanels["TimeLine"].FindTrendLineSeries("均价").TrendLinePoints[crossCurveIndex];
            ColumnPoint columnPoint = chartPanels["Volume"].FindColumnSeries("TradeVolume").ColumnPoints[crossCurveIndex];
            text = string.Format("{0:HH:mm}", CurrentMinuterToDateTime(crossCurveIndex));
            size = graphics.MeasureString(text, annotationFont);
            float cltHeightIncrement = size.Height;
            // The box is sized for 11 text rows at the measured height of the time text. It is as
            // wide as the TimeLine left space and placed at the control's Location.
            height = cltHeightIncrement * 11 ;//一共11栏
            Rectangle backgroundRect = new Rectangle(Location, new Size(chartPanels["TimeLine"].LeftSpace, Convert.ToInt32(height)));
            graphics.FillRectangle(new SolidBrush(Color.Black), backgroundRect);
            graphics.DrawRectangle(new Pen(Color.Red, 0.1f), backgroundRect);
            float currentY = Convert.ToSingle(backgroundRect.Top);
            graphics.DrawString(Convert.ToString(text), annotationFont, new SolidBrush(Color.DarkGray), new PointF(backgroundRect.Left, currentY));         
            // A small square with an X through it is drawn at the top-right corner of the box, one
            // text height on each side.
            graphics.DrawRectangle(new Pen(Color.Red, 0.1f), new Rectangle(Convert.ToInt32(backgroundRect.Right - size.Height), Convert.ToInt32(currentY), Convert.ToInt32(size.Height), Convert.ToInt32(size.Height)));
            graphics.DrawLine(new Pen(Color.Red, 0.1f), new Point(Convert.ToInt32(backgroundRect.Right - size.Height), Convert.ToInt32(currentY)), new Point(backgroundRect.Right, Convert.ToInt32(currentY + size.Height)));
            graphics.DrawLine(new Pen(Color.Red, 0.1f), new Point(backgroundRect.Right, Convert.ToInt32(currentY)), new Point(Convert.ToInt32(backgroundRect.Right - size.Height), Convert.ToInt32(currentY + size.Height)));

            currentY += cltHeightIncrement;
            text = "最新:";
            size = graphics.MeasureString(text, annotationFont);
            graphics.DrawString(text, annotationFont, new SolidBrush(Color.DarkGray), new PointF(backgroundRect.Left, currentY));
            currentY += cltHeightIncrement;
            text = StockConstInfo.FormatDigitNumber(strTempCodeType, currenTimePoint.Data);
            size = graphics.MeasureString(text, annotationFont);
            // Values are coloured red above the previous close, white when equal to it, and green
            // below it.
            if (currenTimePoint.Data > preClosePrice)
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.Red), new PointF(backgroundRect.Right - size.Width, currentY));
            else if (currenTimePoint.Data == preClosePrice)
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.White), new PointF(backgroundRect.Right - size.Width, currentY));
            else
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.Green), new PointF(backgroundRect.Right - size.Width, currentY));

            currentY += cltHeightIncrement;

            // The label is "领先:" when the upper-cased code type string starts and ends with "1",
            // and "均价:" otherwise; the value below is the average price either way.
            if (strTempCodeType.StartsWith("1") && "1" == strTempCodeType.Substring(strTempCodeType.Length - 1, 1))
            {
                text = "领先:";
            }
            else
            {
                text = "均价:";
            }
            size = graphics.MeasureString(text, annotationFont);
            graphics.DrawString(text, annotationFont, new SolidBrush(Color.DarkGray), new PointF(backgroundRect.Left, currentY));
            currentY += cltHeightIncrement;
            text = StockConstInfo.FormatDigitNumber(strTempCodeType, averTimelPoint.Data);
            size = graphics.MeasureString(text, annotationFont);
            // The average-price value is coloured by the last price compared with the previous
            // close, not by the average itself.
            if (currenTimePoint.Data > preClosePrice)
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.Red), new PointF(backgroundRect.Right - size.Width, currentY));
            else if (currenTimePoint.Data == preClosePrice)
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.White), new PointF(backgroundRect.Right - size.Width, currentY));
            else
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.Green), new PointF(backgroundRect.Right - size.Width, currentY));

            currentY += cltHeightIncrement;
            text = "涨跌:";
            size = graphics.MeasureString(text, annotationFont);
            graphics.DrawString(text, annotationFont, new SolidBrush(Color.DarkGray), new PointF(backgroundRect.Left, currentY));
            currentY += cltHeightIncrement;
            // The change is shown with two decimals; for example, a close of 10 and a last price
            // of 10.25 give 0.25 in red.
            text = string.Format("{0:0.00}", currenTimePoint.Data - preClosePrice);
            size = graphics.MeasureString(text, annotationFont);
            if (currenTimePoint.Data > preClosePrice)
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.Red), new PointF(backgroundRect.Right - size.Width, currentY));

            else if (currenTimePoint.Data == preClosePrice)
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.White), new PointF(backgroundRect.Right - size.Width, currentY));
            else
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.Green), new PointF(backgroundRect.Right - size.Width, currentY));
            currentY += cltHeightIncrement;
            text = "涨幅:";
            size = graphics.MeasureString(text, annotationFont);
            graphics.DrawString(text, annotationFont, new SolidBrush(Color.DarkGray), new PointF(backgroundRect.Left, currentY));
            currentY += cltHeightIncrement;
            // The percentage change uses the P format, so the same example shows about 2.50% under
            // the current culture.
            text = string.Format("{0:P}", (currenTimePoint.Data - preClosePrice) / preClosePrice);
            size = graphics.MeasureString(text, annotationFont);
            if (currenTimePoint.Data > preClosePrice)
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.Red), new PointF(backgroundRect.Right - size.Width, currentY));
            else if (currenTimePoint.Data == preClosePrice)
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.White), new PointF(backgroundRect.Right - size.Width, currentY));
            else
                graphics.DrawString(text, annotationFont, new SolidBrush(Color.Green), new PointF(backgroundRect.Right - size.Width, currentY));
            currentY += cltHeightIncrement;

            text = "分时量:";
            size = graphics.MeasureString(text, annotationFont);
            graphics.DrawString(text, annotationFont, new SolidBrush(Color.DarkGray), new PointF(backgroundRect.Left, currentY));
            currentY += size.Height;
            text = Convert.ToString(columnPoint.Data);
            size = graphics.MeasureString(text, annotationFont);
            graphics.DrawString(text, annotationFont, new SolidBrush(Color.DarkGray), new PointF(backgroundRect.Right - size.Width, currentY));
        }
        #endregion
        /// <summary>
        /// Creates the components container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        /// <summary>
        /// Releases the components container when disposing from code, then lets the base release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;
    }
}
