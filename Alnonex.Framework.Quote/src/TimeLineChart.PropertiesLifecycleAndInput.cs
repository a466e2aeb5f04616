/*
 * Handles the time-line chart's control lifecycle and user input: it creates and releases drawing
 * resources around the window handle, lays out the stacked panels on resize, and turns mouse and
 * arrow-key events into cross-curve positions, hover and selection flags, context-menu state and
 * indicator panel changes. Input handlers update shared fields such as crossCurveIndex,
 * isShowCrossCurve and the panel dictionary chartPanels, then redraw through DrawTimeLineChart.
 * Switching an indicator clears chartPanels and rebuilds the time-line and volume panels around
 * their existing series lists. It then computes the new indicator through a reflected Calculate
 * method and appends the indicator menu panel last.
 */
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 分时图
    /// </summary>
    public partial class TimeLineChart : QuoteChart
    {
        /// <summary>
        /// Data-point index under the cross curve, found from its X position in the "TimeLine"
        /// panel; -1 when the point is outside the chart area, the axis spacing is not positive or
        /// that panel is absent.
        /// </summary>
        private int CrossCurveIndex
        {
            get
            {
                int result = -1;
                KeyValuePair<Point, bool> crossPoint = GetCrossCurvePoint();
                // The AxisSpace > 0 test keeps the division below from running with a zero or
                // negative spacing.
                if (crossPoint.Value && AxisSpace > 0 && chartPanels.ContainsKey("TimeLine"))
                {
                    // Subtracts the panel's left margin plus 2 pixels, then divides by the spacing
                    // per point; for example X = 150, LeftSpace = 50 and AxisSpace = 2 give (150 -
                    // 50 - 2) / 2 = 49.
                    result = Convert.ToInt32((crossPoint.Key.X - chartPanels["TimeLine"].LeftSpace - 2) / AxisSpace);
                }
                return result;
            }
        }

        /// <summary>
        /// 记录总数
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
        /// These accessors hand out the backing lists and dictionaries themselves, so a caller that
        /// changes one changes the chart's own data.
        /// </summary>
        internal List<DateTime> HistoryDates
        {
            get { return historyDates; }
            set { historyDates = value; }
        }

        internal List<DateTime> TradedDates
        {
            get { return tradedDates; }
            set { tradedDates = value; }
        }

        internal Dictionary<StockInfo.StockCodeInfo, List<List<TrendUnitEx>>> SuperposedTrendUnitsCollection
        {
            get { return superposedTrendUnitsCollection; }
            set { superposedTrendUnitsCollection = value; }
        }

        internal Dictionary<StockInfo.StockCodeInfo, List<decimal>> SuperposedPreClosePrices
        {
            get { return superposedPreClosePrices; }
            set { superposedPreClosePrices = value; }
        }

        internal bool IsSuperposedState
        {
            get { return isSuperposedState; }
            set { isSuperposedState = value; }
        }

        /// <summary>
        /// Releases the designer component container only on an explicit dispose; the drawing
        /// resources are released separately when the handle is destroyed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the dark background, between suspended and resumed layout so no layout pass runs in
        /// between.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = Color.FromArgb(18, 18, 18);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Recomputes the visible Y-axis range and the order and deal mark regions before
        /// base.Refresh invalidates the control, so the repaint draws with the current values;
        /// Focus lets the arrow keys reach OnPreviewKeyDown.
        /// </summary>
        public override void Refresh()
        {
            SetVisibleYAxisMaxAndMin();
            SetOrderInfoMarkRegion();
            SetDealInfoMarkRegion();
            this.Focus();
            base.Refresh();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // A Graphics for the whole window is kept for drawing outside of OnPaint; it exists
            // only while the handle exists.
            _graphics = this.CreateGraphics();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // Drawing resources are released after the base class has handled destruction of the
            // handle; a handle made again (after a style or parent change) keeps all but _graphics.
            if (this.RecreatingHandle)
                _graphics.Dispose();
            else
                disPoseAllR();
        }

        /// <summary>
        /// 释放绘图资源
        /// </summary>
        private void disPoseAllR()
        {
            // Gathers every owned pen and brush in one array so the loop below can dispose each
            // one, skipping any that were never created.
            IDisposable[] resources =
            {
                _graphics, pen, pen1,
                solidBrush1, solidBrush2, solidBrush3, solidBrush4, solidBrush5, solidBrush6, solidBrush7,
                solidBrush8, solidBrush9, solidBrush10, solidBrush11, solidBrush13, solidBrush14, solidBrush41,
                pen2, pen3, pen4, pen5, pen6, pen7, pen8, pen9, pen10,
                penMenuBorderInner, penMenuBorderOuter, tipBackgroundBrush
            };
            foreach (IDisposable resource in resources)
            {
                if (resource != null)
                    resource.Dispose();
            }

            // The trend-line pens belong to the series inside each panel, so they are disposed
            // here as well; null panels, null series lists and empty lists are skipped.
            if (chartPanels != null && chartPanels.Values != null && chartPanels.Values.Count > 0)
            {
                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    if (chartPanel == null || chartPanel.TrendLineSeriesList == null || chartPanel.TrendLineSeriesList.Count == 0)
                        continue;
                    foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                    {
                        if (trendLineSeries != null && trendLineSeries.LinePen != null)
                            trendLineSeries.LinePen.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 触发Paint事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
           
            // The base paint runs first, then the chart draws its own panels on top.
            base.OnPaint(e);
            DrawTimeLineChart();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // A zero width or height means the control is minimised or collapsed, so layout and
            // redraw are skipped until it has a real size.
            if (this.Size.Width == 0 || this.Size.Height == 0)
                return;
            // Under Mono a window Graphics keeps the clip of the size it was made at, so the
            // chart draws through one made again for the new size.
            if (this.IsHandleCreated)
                _graphics = this.CreateGraphics();
            //计算每个Panel所在的绘图区域
            int top = 0;
            // Stacks the panels top to bottom in the order the dictionary enumerates them, each
            // taking its VerticalPercent share of the height; with a height of 600 and shares 50,
            // 40 and 10 the panels are 300, 240 and 60 pixels high and start at 0, 300 and 540.
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                chartPanel.RectPanel = new Rectangle(new Point(0, top), new Size(this.Width, Convert.ToInt32(chartPanel.VerticalPercent / 100.0 * this.Height)));
                // Each rounded height is recomputed here rather than read back from the rectangle,
                // so the next panel starts where this one ends.
                top += Convert.ToInt32(chartPanel.VerticalPercent / 100.0 * this.Height);
            }
          
            // Redraws after the new rectangles are set, so the axes and marks are computed for the
            // new size.
            Refresh();
            // Publishes the new size to GlobalData, and the trade-detail and info windows are
            // resized through it only while they are shown.
            GlobalData.quoteHeight = this.Height;
            GlobalData.quoteWeight = this.Width;
            if(GlobalData.isShowFenBi==true)
            {
                GlobalData.FenBiChangeSize();

            }
            if(GlobalData.isShowInfoForm==true)
            {
                GlobalData.InfoChangeSize();
            }
        }

        /// <summary>
        /// 触发鼠标MouseMove事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            //在TimeLineChart区域移动十字光标
            KeyValuePair<Point, bool> crossPoint = GetCrossCurvePoint();
            // Inside the chart area the cross curve follows the mouse; outside it every hover flag
            // is cleared.
            if (crossPoint.Value)
            {
                // The computed index is stored in the field so that key handling and LoadTimeInfo
                // continue from the mouse position.
                crossCurveIndex = CrossCurveIndex;
                // The hit test returns the single series under the point, or something of none of
                // these three types, in which case no hover flag is set.
                object result = JudgeSelectedAndMousedOnSeries(crossCurveIndex, crossPoint.Key);
                if (result is CandleStickSeries)
                    (result as CandleStickSeries).IsMousedOn = true;
                else if (result is TrendLineSeries)
                    (result as TrendLineSeries).IsMousedOn = true;
                else if (result is ColumnSeries)
                    (result as ColumnSeries).IsMousedOn = true;

                // Each order mark and each deal mark below is selected only while its region holds
                // the point, so moving off a mark clears it.
                foreach (StockInfo.OrderInfo item in orderInfos)
                {
                    if (item.Region.Contains(crossPoint.Key))
                        item.IsSelected = true;
                    else
                        item.IsSelected = false;
                }

                foreach (StockInfo.DealInfo item in dealInfos)
                {
                    if (item.Region.Contains(crossPoint.Key))
                        item.IsSelected = true;
                    else
                        item.IsSelected = false;
                }
                // Redraws before the index check so hover and selection changes show even when no
                // data point lies under the cursor.
                DrawTimeLineChart();
                // A negative index means the point maps before the first data point, so no time
                // information is loaded.
                if (crossCurveIndex < 0)
                    return;
                LoadTimeInfo();
            }
            else
            {
                // Leaving the chart area hides the cross curve and the time information and clears
                // IsMousedOn on every candle, column and trend series of every panel.
                isShowCrossCurve = false;
                isShowTimeInfo = false;
                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                        candleStickSeries.IsMousedOn = false;
                    foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                        columnSeries.IsMousedOn = false;
                    foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                    {
                        if (trendLineSeries != null)
                        {
                            trendLineSeries.IsMousedOn = false;
                        }
                    }
                }
                DrawTimeLineChart();
            }
        }

        /// <summary>
        /// Acts only on single clicks and only once today's trend data has at least one unit, so
        /// double clicks and an empty chart are ignored.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            KeyValuePair<Point, bool> crossPoint = GetCrossCurvePoint();
            if (e.Clicks == 1 && trendUnitsToday != null && trendUnitsToday.Count > 0)
            {

                if (e.Button == MouseButtons.Left)
                {
                    // A left click inside the chart toggles the cross curve: turning it off closes
                    // the time window, turning it on hides the left annotation and shows the time
                    // information.
                    if (crossPoint.Value)//如果在图形区域
                    {
                        if (isShowCrossCurve == true)
                        {
                            isShowCrossCurve = false;
                            GlobalData.closeTimeForm();

                        }
                        else
                        {
                            isShowCrossCurve = true;
                            isShowLeftAnnotation = false;
                            showTimeInfo();

                        }
                    }
                    else //如果不在图形区域
                    {
                        // A left click outside the chart always hides the cross curve, then either
                        // closes the left annotation through its close box or, in the indicator
                        // menu panel, refreshes the menu layout before hit-testing its items.
                        isShowCrossCurve = false;
                        if (AnnotationClosingRectangle.Contains(crossPoint.Key))//判断是否点击了关闭按钮(左下角关闭按钮)
                            isShowLeftAnnotation = false;
                        //如果点击菜单
                        else if (chartPanels.ContainsKey("IndicatorMenu") && chartPanels["IndicatorMenu"].RectPanel.Contains(crossPoint.Key))
                        {
                            // The menu panel is updated first so that the item regions tested by
                            // OnMouseClickIndicatorMenuPanel match the current layout.
                            UpdateIndicatorMenuPanel(chartPanels["IndicatorMenu"]);
                            OnMouseClickIndicatorMenuPanel(crossPoint.Key);
                        }
                    }
                }
                //右键事件（加入自选，指标设置等）
                else
                {
                        // Any button other than the left one prepares the context menu; the stock
                        // is looked up in the OptionalStocks table with a bound parameter, and
                        // whether a row exists picks the label of the first menu item.
                        string selectsql = "Select * From OptionalStocks Where 代码 = @code";
                        List<SQLiteParameter> selectParams = new List<SQLiteParameter> { new SQLiteParameter("@code", correspondingStockCodeInfo.StockID) };
                        SQLiteDataHandler sqlHander = new SQLiteDataHandler("Quotation.db3", "<database-password>");
                        using (SQLiteDataReader reader = sqlHander.ExecuteReader(selectsql, selectParams))
                        {
                            // With no row the first item reads add to watchlist and the code is
                            // put into GlobalData.optionCode if it is not there; with a row it
                            // reads remove from watchlist and the code is taken out of that list.
                            if (!reader.HasRows)//数据库表中这条股票没有记录，则显示“加入自选”
                            {
                                ContextMenuStrip.Items[0].Text = "加入自选";
                                if (!GlobalData.optionCode.Contains(correspondingStockCodeInfo.StockID))
                                    GlobalData.optionCode.Add(correspondingStockCodeInfo.StockID);
                            }
                            else
                            {
                                ContextMenuStrip.Items[0].Text = "删除自选";
                                if (GlobalData.optionCode.Contains(correspondingStockCodeInfo.StockID))
                                    GlobalData.optionCode.Remove(correspondingStockCodeInfo.StockID);
                            }
                        }

                        // Items 2 and 3 are fixed to enabled and disabled here, whatever was
                        // clicked.
                        ContextMenuStrip.Items[2].Enabled = true;
                        ContextMenuStrip.Items[3].Enabled = false;

                        // Item 4 is enabled only when the click falls in a panel other than the
                        // time-line, volume and indicator menu panels, that is, in an indicator
                        // panel.
                        switch (GetChartPanelName(crossPoint.Key.Y))
                        {
                            case "TimeLine":
                            case "Volume":
                            case "IndicatorMenu":
                                ContextMenuStrip.Items[4].Enabled = false;
                                break;
                            default:
                                ContextMenuStrip.Items[4].Enabled = true;
                                break;
                        }
                    
                }
            }
        }

        /// <summary>
        /// 触发键盘上键按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            bool isUsed = false;
            Point pt;
            // Up and Down move the system cursor to the screen point of Location and call
            // DeleteHistoryTrendUnits or AddHistoryTrendUnits; Left and Right move it to the
            // screen point of the control's far corner and step the cross curve by one point.
            switch (e.KeyData)
            {
                case Keys.Up:
                    isUsed = true;
                    // The cross curve is hidden before the history units change, so it is not
                    // drawn at an index from the old data.
                    isShowCrossCurve = false;
                    pt = Location;
                    int x8 = pt.X;
                    pt = Location;
                    pt = PointToScreen(new Point(x8, pt.Y));
                    int X8 = pt.X;
                    pt = Location;
                    int x9 = pt.X;
                    pt = Location;
                    pt = PointToScreen(new Point(x9, pt.Y));
                    SetCursorPos(X8, pt.Y);
                    DeleteHistoryTrendUnits();
                    break;
                case Keys.Down:
                    isUsed = true;
                    isShowCrossCurve = false;
                    pt = Location;
                    int x10 = pt.X;
                    pt = Location;
                    pt = PointToScreen(new Point(x10, pt.Y));
                    int X10 = pt.X;
                    pt = Location;
                    int x11 = pt.X;
                    pt = Location;
                    pt = PointToScreen(new Point(x11, pt.Y));
                    SetCursorPos(X10, pt.Y);
                    AddHistoryTrendUnits();
                    break;
                case Keys.Left:
                    isUsed = true;
                    // The cross curve, key mode and left annotation are switched on so the keyed
                    // position is drawn with its annotation.
                    isShowCrossCurve = true;
                    isKeyDown = true;
                    isShowLeftAnnotation = true;
                    currentScrollStep = 1;
                    pt = Location;
                    int x12 = pt.X + Width;
                    pt = Location;
                    pt = PointToScreen(new Point(x12, pt.Y + Height));
                    int X12 = pt.X;
                    pt = Location;
                    int x13 = pt.X + Width;
                    pt = Location;
                    pt = PointToScreen(new Point(x13, pt.Y + Height));
                    SetCursorPos(X12, pt.Y);
                    // Steps back one point but not below 0: index 5 becomes 4, and index 1 or 0
                    // becomes 0.
                    crossCurveIndex = crossCurveIndex - currentScrollStep > 0 ? crossCurveIndex - currentScrollStep : 0;
                    if (GlobalData.isShowTimeInfoForm)
                        LoadTimeInfo();
                    break;
                case Keys.Right:
                    isUsed = true;
                    isKeyDown = true;
                    isShowCrossCurve = true;
                    isShowLeftAnnotation = true;
                    currentScrollStep = 1;
                    pt = Location;
                    int x14 = pt.X + Width;
                    pt = Location;
                    pt = PointToScreen(new Point(x14, pt.Y + Height));
                    int X14 = pt.X;
                    pt = Location;
                    int x15 = pt.X + Width;
                    pt = Location;
                    pt = PointToScreen(new Point(x15, pt.Y + Height));
                    SetCursorPos(X14, pt.Y);
                    // Steps forward one point but not past the last point: with 241 points index
                    // 239 becomes 240 and 240 stays 240; with no points the index becomes -1.
                    crossCurveIndex = crossCurveIndex + currentScrollStep < CurrentPointsNum ? crossCurveIndex + currentScrollStep : CurrentPointsNum - 1;
                    if (GlobalData.isShowTimeInfoForm)
                        LoadTimeInfo();
                    break;
            }
            if (isUsed)
            {
                e.IsInputKey = true; // the chart keeps the arrow keys (the container would move the focus)
                // Only keys handled above rescale the Y axis and redraw; other keys pass through
                // unchanged.
                SetVisibleYAxisMaxAndMin();
                DrawTimeLineChart();
            }
        }

        /// <summary>
        /// 鼠标点击了指标菜单区域作出的响应
        /// </summary>
        /// <param name="clickPoint"></param>
        private void OnMouseClickIndicatorMenuPanel(Point clickPoint)
        {
            foreach (UseMenuItem item in indicatorMenuItems)
            {
                if (item.LocationRegion.IsVisible(clickPoint))//判断点击的是哪个二级菜单
                {
                    //如果点击的菜单和上次选中的菜单相同
                    if (item.MenuItemID == selectedMenuItemID)
                        continue;
                    else
                    {
                            // An item whose indicator is already the current one only shows a
                            // notice and stops, leaving the panels unchanged.
                            if (item.RootMenuName == currentIndicatorName)
                            {
                                MessageBox.Show("该指标已显示", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            else
                            {
                                // Indexes indicatorMenuItems by selectedMenuItemID, so each item's
                                // MenuItemID must equal its position in that list.
                                indicatorMenuItems[selectedMenuItemID].IsSelected = false;
                                item.IsSelected = true;
                                selectedMenuItemID = item.MenuItemID;
                                selectedMenuItemName = item.RootMenuName;
                                // selectedMenuItemIDMy and selectedMenuItemName are kept for
                                // clickIndic, which rebuilds the same indicator later.
                                selectedMenuItemIDMy = item.MenuItemID;
                                // Choosing volume drops any extra indicator panel: the time-line
                                // and volume panels get second arguments 50 and 40, which with the
                                // menu panel's 10 total 100.
                                if (item.RootMenuName == "Volume")
                                {
                                    // The old panels are captured before Clear removes them, so
                                    // their series lists can be moved onto the new panels and the
                                    // loaded data is kept.
                                    ChartPanel timeLinePanel = chartPanels["TimeLine"];
                                    ChartPanel volumePanel = chartPanels["Volume"];
                                    chartPanels.Clear();
                                    aidedChartPanels.Clear();
                                    ChartPanel timeChartPanel = AddChartPanel("TimeLine", 50, 20, 0, 0, 0, true, true, true);
                                    ChartPanel volChartPanel = AddChartPanel("Volume", 40, 20, 0, 0, 20, true, true, true);
                                    timeChartPanel.CandleStickSeriesList = timeLinePanel.CandleStickSeriesList;
                                    timeChartPanel.TrendLineSeriesList = timeLinePanel.TrendLineSeriesList;
                                    timeChartPanel.ColumnSeriesList = timeLinePanel.ColumnSeriesList;
                                    volChartPanel.CandleStickSeriesList = volumePanel.CandleStickSeriesList;
                                    volChartPanel.ColumnSeriesList = volumePanel.ColumnSeriesList;
                                    volChartPanel.TrendLineSeriesList = volumePanel.TrendLineSeriesList;
                                    ShowIndicatorMenu(item.RootMenuName);
                                }
                                else
                                {
                                    // Counts the trend lines drawn so far, so each trend line of
                                    // the indicator takes the next colour in the panel's
                                    // ColorCollection.
                                    int aidColorNum = 0; //辅助线条颜色的索引
                                    ChartPanel timeLinePanel = chartPanels["TimeLine"];
                                    ChartPanel volumePanel = chartPanels["Volume"];
                                    chartPanels.Clear();
                                    aidedChartPanels.Clear();
                                    // Time-line, volume and indicator panels each get 30, which
                                    // with the menu panel's 10 totals 100.
                                    var timeChartPanel = AddChartPanel("TimeLine", 30, 20, 0, 0, 0, true, true, true);
                                    var volChartPanel = AddChartPanel("Volume", 30, 20, 0, 0, 0, true, true, true);
                                    timeChartPanel.CandleStickSeriesList = timeLinePanel.CandleStickSeriesList;
                                    timeChartPanel.TrendLineSeriesList = timeLinePanel.TrendLineSeriesList;
                                    timeChartPanel.ColumnSeriesList = timeLinePanel.ColumnSeriesList;
                                    volChartPanel.CandleStickSeriesList = volumePanel.CandleStickSeriesList;
                                    volChartPanel.ColumnSeriesList = volumePanel.ColumnSeriesList;
                                    volChartPanel.TrendLineSeriesList = volumePanel.TrendLineSeriesList;
                                    var chartPanel = AddChartPanel(item.RootMenuName, 30, 20, 0, 0, 20, true, true, true);
                                    SQLiteDataHandler dbHandler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
                                    // Single quotes in the name are doubled so the name stays
                                    // inside the SQL string literal.
                                    string sqlIndicatorDesc = "Select * From IndicatorIntroduction Where Name = '" + (item.RootMenuName ?? string.Empty).Replace("'", "''") + "'";
                                    DataRow rowIndicatorDesc = dbHandler.ExecuteDataRow(sqlIndicatorDesc);
                                    // An indicator with no periods listed gets an empty panel: the
                                    // menu is shown and no series are computed.
                                    if (rowIndicatorDesc["Period"] == null || Convert.ToString(rowIndicatorDesc["Period"]).Trim() == string.Empty)
                                    {
                                        ShowIndicatorMenu(item.RootMenuName);
                                        return;
                                    }
                                    // LineName, LineCategory and Period are slash-separated lists;
                                    // the i-th name, the i-th category and the i-th computed list
                                    // describe the same line.
                                    string[] names = Convert.ToString(rowIndicatorDesc["LineName"]).Split('/');
                                    string[] categories = Convert.ToString(rowIndicatorDesc["LineCategory"]).Split('/');
                                    List<object> param = new List<object>();
                                    // Periods is replaced with a new list, while InitialPeriods is
                                    // only appended to.
                                    chartPanels[item.RootMenuName].Periods = new List<int>();
                                    foreach (string str in Convert.ToString(rowIndicatorDesc["Period"]).Split('/'))
                                    {
                                        chartPanels[item.RootMenuName].Periods.Add(Convert.ToInt32(str));
                                        chartPanels[item.RootMenuName].InitialPeriods.Add(Convert.ToInt32(str));
                                    }
                                    // The calculation arguments are the first time-line trend
                                    // series followed by one int per period, so "12/26/9" gives
                                    // [series, 12, 26, 9].
                                    param.Add(chartPanels["TimeLine"].TrendLineSeriesList[0]);
                                    foreach (int i in chartPanels[item.RootMenuName].Periods)
                                        param.Add(i);
                                    // The calculation is found by name: for an indicator named X
                                    // the private instance method CalculateX is called, so its
                                    // parameters must match the argument list built above.
                                    MethodInfo methodInfo = GetType().GetMethod("Calculate" + item.RootMenuName, BindingFlags.NonPublic | BindingFlags.Instance);
                                    // Without a matching method the indicator panel stays empty
                                    // but the menu is still shown.
                                    if (methodInfo == null)         //没有这个指标的计算方法
                                    {
                                        ShowIndicatorMenu(item.RootMenuName);
                                        return;
                                    }
                                    // A result that is not a List<decimal>[] becomes null, and
                                    // then no series are added.
                                    List<decimal>[] indicValues = methodInfo.Invoke(this, param.ToArray()) as List<decimal>[];
                                    if (indicValues != null && indicValues.Length != 0)
                                    {
                                        // Loops over the names, so the categories and the returned
                                        // array must have at least as many entries as names.
                                        for (var i = 0; i < names.Length; i++)
                                        {
                                            switch (categories[i])
                                            {
                                                // Trend lines use the next palette colour: the first
                                                // takes ColorCollection[0], the second [1], and so
                                                // on.
                                                case "Trend":
                                                    chartPanels[item.RootMenuName].AddTrendLineSeries(names[i], indicValues[i], new Pen(chartPanels[item.RootMenuName].ColorCollection[aidColorNum++], 0.1f));
                                                    break;
                                                case "Column":
                                                    // Column lists for volume are linked to the
                                                    // time-line series named "最新"; other indicators get
                                                    // plain columns.
                                                    if (item.RootMenuName == "Volume")
                                                    {
                                                        ColumnSeries columnSeries = chartPanels[item.RootMenuName].AddColumnSeries(names[i], indicValues[i], true);
                                                        columnSeries.RelatedTrendLineSeries = chartPanels["TimeLine"].FindTrendLineSeries("最新");
                                                    }
                                                    else
                                                        chartPanels[item.RootMenuName].AddColumnSeries(names[i], indicValues[i], false);
                                                    break;
                                                // Aid lines are white dashed reference lines and do
                                                // not take a palette colour, so they do not advance
                                                // aidColorNum.
                                                case "Aid":
                                                    Pen p = new Pen(Color.White, 0.1f);
                                                    p.DashStyle = DashStyle.Dash;
                                                    chartPanels[item.RootMenuName].AddTrendLineSeries(names[i], indicValues[i], p);
                                                    break;

                                            }
                                        }
                                    }
                                    // The menu panel is added after the indicator panel so it sits
                                    // at the bottom of the stack.
                                    ShowIndicatorMenu(item.RootMenuName);
                                }
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Adds the indicator menu panel at the bottom of the stack and redraws the chart with the
        /// given indicator as the current one.
        /// </summary>
        private void ShowIndicatorMenu(string indicatorName)
        {
            // Added last, so in the layout loop of OnSizeChanged it takes the bottom 10 share
            // under the panels added before it.
            AddChartPanel("IndicatorMenu", 10, 0, 0, 0, 0, true, true, true);
            currentIndicatorName = indicatorName;
            // The Y-axis range and the order and deal mark regions are recomputed for the new
            // stack before drawing.
            SetVisibleYAxisMaxAndMin();
            SetOrderInfoMarkRegion();
            SetDealInfoMarkRegion();
            DrawTimeLineChart();
        }
        /// <summary>
        /// 菜单指标右键单击响应事件
        /// </summary>
        private void clickIndic()
        {
            // Does nothing while the stored id is -1 or 0, and also when it is outside the item
            // list.
            if (selectedMenuItemIDMy == -1||selectedMenuItemIDMy==0)
                return;
            else if (selectedMenuItemIDMy >= 0 && selectedMenuItemIDMy < indicatorMenuItems.Count)
            {
                // The current highlight moves to the stored item, again relying on MenuItemID
                // matching the item's list position.
                indicatorMenuItems[selectedMenuItemID].IsSelected = false;
                indicatorMenuItems[selectedMenuItemIDMy].IsSelected = true;
                selectedMenuItemID = selectedMenuItemIDMy;
                #region MyRegion
                    int aidColorNum = 0; //辅助线条颜色的索引
                    ChartPanel timeLinePanel = chartPanels["TimeLine"];
                    ChartPanel volumePanel = chartPanels["Volume"];
                    chartPanels.Clear();
                    aidedChartPanels.Clear();
                    // Unlike a menu click there is no volume-only layout: the time-line, volume
                    // and indicator panels always get 30 each.
                    var timeChartPanel = AddChartPanel("TimeLine", 30, 20, 0, 0, 0, true, true, true);
                    var volChartPanel = AddChartPanel("Volume", 30, 20, 0, 0, 0, true, true, true);
                    timeChartPanel.CandleStickSeriesList = timeLinePanel.CandleStickSeriesList;
                    timeChartPanel.TrendLineSeriesList = timeLinePanel.TrendLineSeriesList;
                    timeChartPanel.ColumnSeriesList = timeLinePanel.ColumnSeriesList;
                    volChartPanel.CandleStickSeriesList = volumePanel.CandleStickSeriesList;
                    volChartPanel.ColumnSeriesList = volumePanel.ColumnSeriesList;
                    volChartPanel.TrendLineSeriesList = volumePanel.TrendLineSeriesList;
                    var chartPanel = AddChartPanel(selectedMenuItemName, 30, 20, 0, 0, 20, true, true, true);
                    SQLiteDataHandler dbHandler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
                    string sqlIndicatorDesc = "Select * From IndicatorIntroduction Where Name = '" + (selectedMenuItemName ?? string.Empty).Replace("'", "''") + "'";
                    DataRow rowIndicatorDesc = dbHandler.ExecuteDataRow(sqlIndicatorDesc);
                    // Returns before the menu panel is added when the indicator lists no periods,
                    // and the same holds when no Calculate method is found.
                    if (rowIndicatorDesc["Period"] == null || Convert.ToString(rowIndicatorDesc["Period"]).Trim() == string.Empty)
                        return;
                    string[] names = Convert.ToString(rowIndicatorDesc["LineName"]).Split('/');
                    string[] categories = Convert.ToString(rowIndicatorDesc["LineCategory"]).Split('/');
                    List<object> param = new List<object>();
                    chartPanels[selectedMenuItemName].Periods = new List<int>();
                    foreach (string str in Convert.ToString(rowIndicatorDesc["Period"]).Split('/'))
                    {
                        chartPanels[selectedMenuItemName].Periods.Add(Convert.ToInt32(str));
                        chartPanels[selectedMenuItemName].InitialPeriods.Add(Convert.ToInt32(str));
                    }
                    param.Add(chartPanels["TimeLine"].TrendLineSeriesList[0]);
                    foreach (int i in chartPanels[selectedMenuItemName].Periods)
                        param.Add(i);
                    // The same reflected lookup as in the menu click: CalculateX for an indicator
                    // named X, called with the series followed by the periods.
                    MethodInfo methodInfo = GetType().GetMethod("Calculate" + selectedMenuItemName, BindingFlags.NonPublic | BindingFlags.Instance);
                    if (methodInfo == null)         //没有这个指标的计算方法
                        return;
                    List<decimal>[] indicValues = methodInfo.Invoke(this, param.ToArray()) as List<decimal>[];
                    if (indicValues != null && indicValues.Length != 0)
                    {
                        for (var i = 0; i < names.Length; i++)
                        {
                            switch (categories[i])
                            {
                                case "Trend":
                                    chartPanels[selectedMenuItemName].AddTrendLineSeries(names[i], indicValues[i], new Pen(chartPanels[selectedMenuItemName].ColorCollection[aidColorNum++], 0.1f));
                                    break;
                                case "Column":
                                    if (selectedMenuItemName == "Volume")
                                    {
                                        ColumnSeries columnSeries = chartPanels[selectedMenuItemName].AddColumnSeries(names[i], indicValues[i], true);
                                        columnSeries.RelatedTrendLineSeries = chartPanels["TimeLine"].FindTrendLineSeries("最新");
                                    }
                                    else
                                        chartPanels[selectedMenuItemName].AddColumnSeries(names[i], indicValues[i], false);
                                    break;
                                case "Aid":
                                    Pen p = new Pen(Color.White, 0.1f);
                                    p.DashStyle = DashStyle.Dash;
                                    chartPanels[selectedMenuItemName].AddTrendLineSeries(names[i], indicValues[i], p);
                                    break;

                            }
                        }
                    }
                    // Adds the menu panel and recomputes the axis range and mark regions, but,
                    // unlike ShowIndicatorMenu, does not draw the chart itself.
                    AddChartPanel("IndicatorMenu", 10, 0, 0, 0, 0, true, true, true);
                    currentIndicatorName = selectedMenuItemName;
                    SetVisibleYAxisMaxAndMin();
                    SetOrderInfoMarkRegion();
                    SetDealInfoMarkRegion();
                #endregion
            }
        }
    }
}
