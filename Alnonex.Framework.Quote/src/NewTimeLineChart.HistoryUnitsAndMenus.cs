/*
 * Handles keyboard and indicator-menu input for the intraday price chart and keeps each chart
 * panel's series and vertical range in step with the trading days being shown. Up and Down remove
 * or add one earlier trading day. Adding fetches that day's minute units from stockInfo, and
 * either change rebuilds the price, average, volume, overlaid-stock and indicator series from
 * trendUnitsCollection. Picking an indicator from the menu strip rebuilds the panel layout. For
 * any indicator but Volume, it reads line names, categories and periods from the
 * IndicatorIntroduction table in a SQLite database and calls a non-public method named Calculate
 * plus the indicator name through reflection. historyDates, trendUnitsCollection and preClosePrice
 * are shared across these paths. Each path changes the data first, then calls
 * SetVisibleYAxisMaxAndMin and then DrawTimeLineChart.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using System.Drawing.Drawing2D;
using System.Reflection;
namespace Alnonex.Framework.Quote
{
    public partial class NewTimeLineChart : QuoteChart
    {
        #region public&private

        /// <summary>
        /// Up and Down change how many trading days are shown, and Left and Right move the
        /// cross-curve index by one point; any other key changes nothing and draws nothing.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            bool redraw = false;
            switch (e.KeyData)
            {
                // Up drops the earliest shown day. Like Down, it hides the cross curve and moves
                // the mouse cursor to the screen point that PointToScreen gives for this control's
                // Location.
                case Keys.Up:
                    redraw = true;
                    isShowCrossCurve = false;
                    Point point = PointToScreen(new Point(this.Location.X, this.Location.Y));
                    SetCursorPos(point.X, PointToScreen(new Point(this.Location.X, this.Location.Y)).Y);
                    DeleteHistoryTrendUnits();
                    break;
                case Keys.Down:
                    redraw = true;
                    isShowCrossCurve = false;
                    point = PointToScreen(new Point(this.Location.X, this.Location.Y));
                    SetCursorPos(point.X, PointToScreen(new Point(this.Location.X, this.Location.Y)).Y);
                    AddHistoryTrendUnits();
                    break;
                // Left and Right show the cross curve in keyboard mode with a step of one point,
                // and move the cursor to the point derived from Location plus the control's width
                // and height.
                case Keys.Left:
                    redraw = true;
                    isShowCrossCurve = true;
                    isKeyDown = true;
                    isShowLeftAnnotation = true;
                    currentScrollStep = 1;
                    point = PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height));
                    SetCursorPos(point.X, PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);
                    // The index is clamped at 0: from 5 a Left press gives 4, and from 0 it stays
                    // 0.
                    crossCurveIndex = crossCurveIndex - currentScrollStep < 0 ? 0 : crossCurveIndex - currentScrollStep;
                    break;
                case Keys.Right:
                    redraw = true;
                    isKeyDown = true;
                    isShowCrossCurve = true;
                    isShowLeftAnnotation = true;
                    currentScrollStep = 1;
                    point = PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height));
                    SetCursorPos(point.X, PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);
                    // The index is clamped at the last point: with CurrentPointsNum 241, index 239
                    // becomes 240 and 240 stays 240.
                    crossCurveIndex = crossCurveIndex + currentScrollStep < CurrentPointsNum ? crossCurveIndex + currentScrollStep : CurrentPointsNum - 1;
                    break;
            }
            // Axis ranges are recomputed before drawing because the shown days or the cross-curve
            // state have changed.
            if (redraw)
            {
                SetVisibleYAxisMaxAndMin();
                DrawTimeLineChart();
            }
        }
        /// <summary>
        /// 鼠标点击动态指标菜单的响应事件
        /// </summary>
        private void OnMouseClickIndicatorMenuPanel(Point clickPoint)
        {
            // Hit-tests the click against each menu item's region. Only an item that contains the
            // point and is not the one already selected does anything.
            foreach (UseMenuItem menuItem in indicatorMenuItems)
            {
                if (menuItem.LocationRegion.IsVisible(clickPoint) && menuItem.MenuItemID != selectedMenuItemID)
                {
                    // An indicator already on screen is refused with a message box, and nothing
                    // else changes.
                    if (menuItem.RootMenuName == currentIndicatorName)
                    {
                        MessageBox.Show("该指标已显示", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    DataRow dr = null;
                    MethodInfo method = null;
                    // Volume needs no table row or calculation, because its series already exist
                    // on the Volume panel. Every other indicator needs an IndicatorIntroduction
                    // row and a matching Calculate method.
                    if (menuItem.RootMenuName != "Volume")
                    {
                        SQLiteDataHandler dataHandler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
                        // Single quotes in the name are doubled so it stays one SQL string
                        // literal. A null name becomes an empty string.
                        string commandText = "Select * From IndicatorIntroduction Where Name = '" + (menuItem.RootMenuName ?? string.Empty).Replace("'", "''") + "'";
                        dr = dataHandler.ExecuteDataRow(commandText);
                        // With no Period, or with no calculate method, the method returns before
                        // the selection or the panels change.
                        if (dr["Period"] == null || Convert.ToString(dr["Period"]).Trim() == string.Empty)
                        {
                            return;
                        }
                        // The method is looked up by name alone, among non-public instance methods
                        // of the runtime type. A public method with that name would not be found.
                        method = GetType().GetMethod("Calculate" + menuItem.RootMenuName, BindingFlags.Instance | BindingFlags.NonPublic);
                        if (method == null)
                        {
                            return;
                        }
                    }
                    // selectedMenuItemID is used as a list index here, so each item's MenuItemID
                    // must equal its position in indicatorMenuItems.
                    indicatorMenuItems[selectedMenuItemID].IsSelected = false;
                    menuItem.IsSelected = true;
                    selectedMenuItemID = menuItem.MenuItemID;
                    #region 根据所选择的指标画出相应的动态指标图
                    // The Volume layout keeps only the price panel, the volume panel and the menu
                    // strip.
                    if (menuItem.RootMenuName == "Volume")
                    {
                        ChartPanel linePanel = chartPanels["TimeLine"];
                        ChartPanel volumePanel = chartPanels["Volume"];
                        // The old TimeLine and Volume panels are taken before both dictionaries
                        // are emptied, so their series lists can be assigned to the rebuilt panels
                        // without recomputing them.
                        chartPanels.Clear();
                        aidedChartPanels.Clear();
                        // The second arguments over the panels of one layout sum to 100: 55 + 40 +
                        // 5 here, and 40 + 30 + 25 + 5 in the indicator layout below.
                        ChartPanel newLinePanel = AddChartPanel("TimeLine", 55, 20, 0, 0, 0, true, true, true);
                        ChartPanel newVolPanel = AddChartPanel("Volume", 40, 20, 0, 0, 20, true, true, true);
                        newLinePanel.CandleStickSeriesList = linePanel.CandleStickSeriesList;
                        newLinePanel.TrendLineSeriesList = linePanel.TrendLineSeriesList;
                        newLinePanel.ColumnSeriesList = linePanel.ColumnSeriesList;
                        newVolPanel.CandleStickSeriesList = volumePanel.CandleStickSeriesList;
                        newVolPanel.ColumnSeriesList = volumePanel.ColumnSeriesList;
                        newVolPanel.TrendLineSeriesList = volumePanel.TrendLineSeriesList;
                        AddChartPanel("IndicatorMenu", 5, 0, 0, 0, 0, true, true, true);
                        // currentIndicatorName is set only after the layout is built, and it is
                        // the value the duplicate check above compares with.
                        currentIndicatorName = menuItem.RootMenuName;
                        SetVisibleYAxisMaxAndMin();
                        DrawTimeLineChart();
                    }
                    else
                    {
                        // index walks ColorCollection, so each Trend line takes the next colour in
                        // order.
                        int index = 0;
                        ChartPanel linePanel = chartPanels["TimeLine"];
                        ChartPanel volumePanel = chartPanels["Volume"];
                        chartPanels.Clear();
                        aidedChartPanels.Clear();
                        ChartPanel newLinePanel = AddChartPanel("TimeLine", 40, 20, 0, 0, 0, true, true, true);
                        ChartPanel newVolPanel = AddChartPanel("Volume", 30, 20, 0, 0, 0, true, true, true);
                        newLinePanel.CandleStickSeriesList = linePanel.CandleStickSeriesList;
                        newLinePanel.TrendLineSeriesList = linePanel.TrendLineSeriesList;
                        newLinePanel.ColumnSeriesList = linePanel.ColumnSeriesList;
                        newVolPanel.CandleStickSeriesList = volumePanel.CandleStickSeriesList;
                        newVolPanel.ColumnSeriesList = volumePanel.ColumnSeriesList;
                        newVolPanel.TrendLineSeriesList = volumePanel.TrendLineSeriesList;
                        // The indicator panel is keyed by the menu name. The history passes later
                        // find its table row and its Calculate method through this same panel
                        // name.
                        AddChartPanel(menuItem.RootMenuName, 25, 20, 0, 0, 20, true, true, true);
                        // LineName and LineCategory are slash-separated and read in step: entry i
                        // of each describes returned line i. Both must therefore split into the
                        // same number of parts, and the method must return at least that many
                        // lists.
                        string[] names = Convert.ToString(dr["LineName"]).Split('/');
                        string[] categroys = Convert.ToString(dr["LineCategory"]).Split('/');
                        List<object> methodArgs = new List<object>();
                        // Periods is replaced by a fresh list parsed from the slash-separated
                        // Period column. Each part must parse as an Int32, or Convert throws.
                        chartPanels[menuItem.RootMenuName].Periods = new List<int>();
                        foreach (string period in Convert.ToString(dr["Period"]).Split('/'))
                        {
                            chartPanels[menuItem.RootMenuName].Periods.Add(Convert.ToInt32(period));
                            chartPanels[menuItem.RootMenuName].InitialPeriods.Add(Convert.ToInt32(period));
                        }
                        // The arguments are the TimeLine panel's first trend series followed by
                        // each period in column order. A Period of "5/10" gives the call (series,
                        // 5, 10), so the method's parameter count and types must match.
                        methodArgs.Add(chartPanels["TimeLine"].TrendLineSeriesList[0]);
                        foreach (int i in chartPanels[menuItem.RootMenuName].Periods)
                        {
                            methodArgs.Add(i);
                        }
                        // The result must be an array of decimal lists; any other return type
                        // becomes null through the as cast.
                        List<decimal>[] lines = method.Invoke(this, methodArgs.ToArray()) as List<decimal>[];
                        for (int i = 0; i < names.Length; i++)
                        {
                            // Trend lines get a thin pen in the next panel colour, Column lines
                            // become column series, and Aid lines get a white dashed pen. Lines of
                            // any other category are not added.
                            switch (categroys[i])
                            {
                                case "Trend":
                                    chartPanels[menuItem.RootMenuName].AddTrendLineSeries(names[i], lines[i], new Pen(chartPanels[menuItem.RootMenuName].ColorCollection[index++], 0.1f));
                                    break;
                                case "Column":
                                    if (menuItem.RootMenuName == "Volume")
                                    {
                                        ColumnSeries columnSeries = chartPanels[menuItem.RootMenuName].AddColumnSeries(names[i], lines[i], true);
                                        columnSeries.RelatedTrendLineSeries = chartPanels["TimeLine"].FindTrendLineSeries("最新");
                                    }
                                    else
                                    {
                                        chartPanels[menuItem.RootMenuName].AddColumnSeries(names[i], lines[i], false);
                                    }
                                    break;
                                case "Aid":
                                    Pen pen = new Pen(Color.White, 0.1f);
                                    pen.DashStyle = DashStyle.Dash;
                                    chartPanels[menuItem.RootMenuName].AddTrendLineSeries(names[i], lines[i], pen);
                                    break;
                                default:
                                    break;
                            }
                        }
                        AddChartPanel("IndicatorMenu", 5, 0, 0, 0, 0, true, true, true);
                        currentIndicatorName = menuItem.RootMenuName;
                        SetVisibleYAxisMaxAndMin();
                        DrawTimeLineChart();
                    }
                    #endregion
                }
            }
        }
        /// <summary>
        /// 增加数据，画出历史分时
        /// </summary>
        private void AddHistoryTrendUnits()
        {
            // Loads the trading day before the earliest shown one, puts it at the front, and
            // rebuilds every panel's series from all shown days. It does nothing once every traded
            // date is shown, or when there is no stock info.
            if (historyDates.Count == tradedDates.Count)
                return;
            if (stockInfo == null)
                return;
            // unitCount starts at one more than totalMinuterCapacity and is passed by reference to
            // GetTrendUnits.
            int unitCount = totalMinuterCapacity + 1;
            List<TrendUnit> subHistoryTrendUnits = new List<TrendUnit>();
            // The day loaded sits just before the earliest shown day in tradedDates. With 10
            // traded dates and 1 shown, it is tradedDates[8], and preClosePrice comes from
            // historyPreClosePrices[8]. After the insert that index equals tradedDates.Count -
            // historyDates.Count, the earliest shown day, which is the same rule
            // DeleteHistoryTrendUnits uses.
            DateTime dateTime = tradedDates[tradedDates.Count - historyDates.Count - 1];
            preClosePrice = historyPreClosePrices[tradedDates.Count - historyDates.Count - 1];
            // The date is passed as yyyyMMdd text, and the last two arguments are passed as null
            // and -1.
            ISimpleTrend simpleTrend = stockInfo.GetHisSimpleTrendInfo(string.Format("{0:yyyyMMdd}", dateTime), null, -1);
            subHistoryTrendUnits = simpleTrend.GetTrendUnits(ref unitCount);
            // historyDates and trendUnitsCollection grow together, and both keep the earliest
            // shown day at index 0.
            historyDates.Insert(0, dateTime);
            trendUnitsCollection.Insert(0, subHistoryTrendUnits);

            // Every panel except the menu strip is rebuilt from scratch, because a day added at
            // the front shifts the position of every existing point.
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                if (chartPanel.PanelName == "IndicatorMenu")
                {
                    continue;
                }
                int index = 0;
                switch (chartPanel.PanelName)
                {
                    case "TimeLine":
                        TrendLineSeries currentTimeLine = chartPanel.FindTrendLineSeries("最新");
                        // Both lines are cleared and refilled day by day from index 0 of
                        // trendUnitsCollection. Time is the unit's index within its own day, so it
                        // restarts at 0 for each day.
                        currentTimeLine.TrendLinePoints.Clear();
                        TrendLineSeries averageTimeLine = chartPanel.FindTrendLineSeries("均价");
                        averageTimeLine.TrendLinePoints.Clear();
                        foreach (List<TrendUnit> subUnits in trendUnitsCollection)
                        {
                            for (int i = 0; i < subUnits.Count; i++)
                            {
                                TrendLinePoint trendLinePoint = new TrendLinePoint();
                                trendLinePoint.Data = subUnits[i].LastPrice;
                                trendLinePoint.Time = Convert.ToUInt64(i);
                                currentTimeLine.TrendLinePoints.Add(trendLinePoint);
                                TrendLinePoint averageTrendLinePoint = new TrendLinePoint();
                                averageTrendLinePoint.Data = subUnits[i].AveragePrice;
                                averageTrendLinePoint.Time = Convert.ToUInt64(i);
                                averageTimeLine.TrendLinePoints.Add(averageTrendLinePoint);
                            }
                        }
                        //增加叠加股票的走势图
                        foreach (KeyValuePair<StockCodeInfo, List<decimal>> keyValuePair in superposedPreClosePrices)
                        {
                            // Each overlaid stock has its own line named after its StockID. Stocks
                            // with no such line on this panel are passed over.
                            TrendLineSeries trendLineSeries = chartPanel.FindTrendLineSeries(keyValuePair.Key.StockID + "TimeLine");
                            if (trendLineSeries != null)
                            {
                                trendLineSeries.TrendLinePoints.Clear();
                                // Overlaid unit lists are indexed by position in tradedDates
                                // rather than in trendUnitsCollection. The range runs from the
                                // earliest shown date's position to the last traded date.
                                for (int k = tradedDates.Count - historyDates.Count; k < tradedDates.Count; k++)
                                {
                                    for (int i = 0; i < superposedTrendUnitsCollection[keyValuePair.Key][k].Count; i++)
                                    {
                                        TrendLinePoint trendLinePoint = new TrendLinePoint();
                                        trendLinePoint.Data = superposedTrendUnitsCollection[keyValuePair.Key][k][i].LastPrice;
                                        trendLinePoint.Time = Convert.ToUInt64(i);
                                        trendLineSeries.TrendLinePoints.Add(trendLinePoint);
                                    }
                                }
                            }
                        }
                        break;
                    case "Volume":
                        // DealVolume is treated as a running total within a day. The first column
                        // of each day takes it as is, and later columns take the difference from
                        // the previous unit, so totals of 100, 250 and 300 give columns of 100,
                        // 150 and 50.
                        ColumnSeries currentColumn = chartPanel.FindColumnSeries("TradeVolume");
                        currentColumn.ColumnPoints.Clear();
                        foreach (List<TrendUnit> subUnits in trendUnitsCollection)
                        {
                            ColumnPoint columnPoint = new ColumnPoint();
                            columnPoint.Data = subUnits[0].DealVolume;
                            columnPoint.Time = 0;
                            currentColumn.ColumnPoints.Add(columnPoint);
                            for (int i = 1; i < subUnits.Count; i++)
                            {
                                ColumnPoint newColumnPoint = new ColumnPoint();
                                newColumnPoint.Time = Convert.ToUInt64(i);
                                newColumnPoint.Data = subUnits[i].DealVolume - subUnits[i - 1].DealVolume;
                                currentColumn.ColumnPoints.Add(newColumnPoint);
                            }
                        }
                        currentVolume = trendUnitsCollection[trendUnitsCollection.Count - 1][trendUnitsToday.Count - 1].DealVolume;
                        break;
                    default:
                        // Any other panel is an indicator panel. Its lines are recomputed from the
                        // rebuilt price line using the periods the panel already holds, found
                        // through the same table row and Calculate method as when the indicator
                        // was chosen.
                        SQLiteDataHandler dataHandler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
                        string commandText = "Select * From IndicatorIntroduction Where Name = '" + (chartPanel.PanelName ?? string.Empty).Replace("'", "''") + "'";
                        DataRow dr = dataHandler.ExecuteDataRow(commandText);
                        string[] names = Convert.ToString(dr["LineName"]).Split('/');
                        string[] categroys = Convert.ToString(dr["LineCategory"]).Split('/');
                        List<object> methodArgs = new List<object>();
                        methodArgs.Add(chartPanels["TimeLine"].TrendLineSeriesList[0]);
                        foreach (int period in chartPanel.Periods)
                        {
                            methodArgs.Add(period);
                        }
                        // A missing Calculate method returns from the whole method at once, so
                        // panels not yet reached in this pass keep their old series.
                        MethodInfo method = GetType().GetMethod("Calculate" + chartPanel.PanelName, BindingFlags.Instance | BindingFlags.NonPublic);
                        if (method == null)
                        {
                            return;
                        }
                        // Series are cleared only after the method is found, then refilled by
                        // category in the same way as in the menu handler.
                        chartPanel.TrendLineSeriesList.Clear();
                        chartPanel.ColumnSeriesList.Clear();
                        chartPanel.CandleStickSeriesList.Clear();
                        List<decimal>[] lines = method.Invoke(this, methodArgs.ToArray()) as List<decimal>[];
                        for (int i = 0; i < names.Length; i++)
                        {
                            switch (categroys[i])
                            {
                                case "Trend":
                                    chartPanel.AddTrendLineSeries(names[i], lines[i], new Pen(chartPanel.ColorCollection[index++], 0.1f));
                                    break;
                                case "Column":
                                    if (chartPanel.PanelName == "Volume")
                                    {
                                        ColumnSeries columnSeries = chartPanel.AddColumnSeries(names[i], lines[i], true);
                                        columnSeries.RelatedTrendLineSeries = chartPanels["TimeLine"].FindTrendLineSeries("最新");

                                    }
                                    else
                                    {
                                        chartPanel.AddColumnSeries(names[i], lines[i], false);
                                    }
                                    break;
                                case "Aid":
                                    Pen pen = new Pen(Color.White, 0.1f);
                                    pen.DashStyle = DashStyle.Dash;
                                    chartPanel.AddTrendLineSeries(names[i], lines[i], pen);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Removes the earliest shown day and rebuilds every panel like AddHistoryTrendUnits does.
        /// At least one day always stays: with a single day loaded, it returns at once.
        /// </summary>
        private void DeleteHistoryTrendUnits()
        {
            if (trendUnitsCollection.Count == 1)
            {
                return;
            }
            historyDates.RemoveAt(0);
            trendUnitsCollection.RemoveAt(0);
            // preClosePrice follows the new earliest day. With 10 traded dates and 1 day left
            // after the removal, it comes from historyPreClosePrices[9].
            preClosePrice = historyPreClosePrices[tradedDates.Count - historyDates.Count];
            // The rebuild repeats the one in AddHistoryTrendUnits case by case, except that
            // currentVolume is not updated here.
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                if (chartPanel.PanelName == "IndicatorMenu")
                {
                    continue;
                }
                int index = 0;
                switch (chartPanel.PanelName)
                {
                    case "TimeLine":
                        TrendLineSeries currentTimeLine = chartPanel.FindTrendLineSeries("最新");
                        currentTimeLine.TrendLinePoints.Clear();
                        TrendLineSeries averageTimeLine = chartPanel.FindTrendLineSeries("均价");
                        averageTimeLine.TrendLinePoints.Clear();
                        foreach (List<TrendUnit> subUnits in trendUnitsCollection)
                        {
                            for (int i = 0; i < subUnits.Count; i++)
                            {
                                TrendLinePoint trendLinePoint = new TrendLinePoint();
                                trendLinePoint.Data = subUnits[i].LastPrice;
                                trendLinePoint.Time = Convert.ToUInt64(i);
                                currentTimeLine.TrendLinePoints.Add(trendLinePoint);
                                TrendLinePoint averageTrendLinePoint = new TrendLinePoint();
                                averageTrendLinePoint.Data = subUnits[i].AveragePrice;
                                averageTrendLinePoint.Time = Convert.ToUInt64(i);
                                averageTimeLine.TrendLinePoints.Add(averageTrendLinePoint);
                            }
                        }
                        //增加叠加股票的走势图
                        foreach (KeyValuePair<StockCodeInfo, List<decimal>> keyValuePair in superposedPreClosePrices)
                        {
                            TrendLineSeries trendLineSeries = chartPanel.FindTrendLineSeries(keyValuePair.Key.StockID + "TimeLine");
                            if (trendLineSeries != null)
                            {
                                trendLineSeries.TrendLinePoints.Clear();
                                // k now starts one position later in tradedDates than before the
                                // removal, so the overlaid line loses the same day as the main
                                // lines.
                                for (int k = tradedDates.Count - historyDates.Count; k < tradedDates.Count; k++)
                                {
                                    for (int i = 0; i < superposedTrendUnitsCollection[keyValuePair.Key][k].Count; i++)
                                    {
                                        TrendLinePoint trendLinePoint = new TrendLinePoint();
                                        trendLinePoint.Data = superposedTrendUnitsCollection[keyValuePair.Key][k][i].LastPrice;
                                        trendLinePoint.Time = Convert.ToUInt64(i);
                                        trendLineSeries.TrendLinePoints.Add(trendLinePoint);
                                    }
                                }
                            }
                        }
                        break;
                    case "Volume":
                        ColumnSeries currentColumn = chartPanel.FindColumnSeries("TradeVolume");
                        currentColumn.ColumnPoints.Clear();
                        // Columns are rebuilt as per-unit differences of the running DealVolume,
                        // restarting with the raw value at the first unit of each day.
                        foreach (List<TrendUnit> subUnits in trendUnitsCollection)
                        {
                            ColumnPoint columnPoint = new ColumnPoint();
                            columnPoint.Data = subUnits[0].DealVolume;
                            columnPoint.Time = 0;
                            currentColumn.ColumnPoints.Add(columnPoint);
                            for (int i = 1; i < subUnits.Count; i++)
                            {
                                ColumnPoint newColumnPoint = new ColumnPoint();
                                newColumnPoint.Time = Convert.ToUInt64(i);
                                newColumnPoint.Data = subUnits[i].DealVolume - subUnits[i - 1].DealVolume;
                                currentColumn.ColumnPoints.Add(newColumnPoint);
                            }

                        }
                        break;
                    default:
                        SQLiteDataHandler dataHandler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
                        string commandText = "Select * From IndicatorIntroduction Where Name = '" + (chartPanel.PanelName ?? string.Empty).Replace("'", "''") + "'";
                        DataRow dr = dataHandler.ExecuteDataRow(commandText);
                        string[] names = Convert.ToString(dr["LineName"]).Split('/');
                        string[] categroys = Convert.ToString(dr["LineCategory"]).Split('/');
                        List<object> methodArgs = new List<object>();
                        methodArgs.Add(chartPanels["TimeLine"].TrendLineSeriesList[0]);
                        foreach (int period in chartPanel.Periods)
                        {
                            methodArgs.Add(period);
                        }
                        // As in AddHistoryTrendUnits, a missing Calculate method returns at once
                        // and skips the panels still to come.
                        MethodInfo method = GetType().GetMethod("Calculate" + chartPanel.PanelName, BindingFlags.Instance | BindingFlags.NonPublic);
                        if (method == null)
                        {
                            return;
                        }
                        chartPanel.TrendLineSeriesList.Clear();
                        chartPanel.ColumnSeriesList.Clear();
                        chartPanel.CandleStickSeriesList.Clear();
                        List<decimal>[] lines = method.Invoke(this, methodArgs.ToArray()) as List<decimal>[];
                        for (int i = 0; i < names.Length; i++)
                        {
                            switch (categroys[i])
                            {
                                case "Trend":
                                    chartPanel.AddTrendLineSeries(names[i], lines[i], new Pen(chartPanel.ColorCollection[index++], 0.1f));
                                    break;
                                case "Column":
                                    if (chartPanel.PanelName == "Volume")
                                    {
                                        ColumnSeries columnSeries = chartPanel.AddColumnSeries(names[i], lines[i], true);
                                        columnSeries.RelatedTrendLineSeries = chartPanels["TimeLine"].FindTrendLineSeries("最新");

                                    }
                                    else
                                    {
                                        chartPanel.AddColumnSeries(names[i], lines[i], false);
                                    }
                                    break;
                                case "Aid":
                                    Pen pen = new Pen(Color.White, 0.1f);
                                    pen.DashStyle = DashStyle.Dash;
                                    chartPanel.AddTrendLineSeries(names[i], lines[i], pen);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 初始化ContextMenuStrip
        /// </summary>
        private void InitContextMenuStrip()
        {
            //增加自选股增加菜单
            ToolStripMenuItem optionalShareTMSI = new ToolStripMenuItem();
            // Appends nine items to the control's ContextMenuStrip, each wired to its own click
            // handler, in the order they appear below. The strip must already be assigned before
            // this runs. This first item gets no Text here.
            optionalShareTMSI.Click += new EventHandler(optionalShareTMSI_Click);
            this.ContextMenuStrip.Items.Add(optionalShareTMSI);

            //增加持股机构菜单
            ToolStripMenuItem holdingInstitutionsTSMI = new ToolStripMenuItem();
            // Each of the following items sets its Text before the handler is attached and the
            // item is added.
            holdingInstitutionsTSMI.Text = "持股机构";
            holdingInstitutionsTSMI.Click += new EventHandler(HoldingInstitutionsTSMI_Click);
            this.ContextMenuStrip.Items.Add(holdingInstitutionsTSMI);

            //增加涨跌停坐标菜单
            ToolStripMenuItem priceLimitingCoordinateTMSI = new ToolStripMenuItem();
            priceLimitingCoordinateTMSI.Text = "涨跌停坐标";
            priceLimitingCoordinateTMSI.Click += new EventHandler(PriceLimitingCoordinateTMSI_Click);
            this.ContextMenuStrip.Items.Add(priceLimitingCoordinateTMSI);
            //增加指标参数菜单
            ToolStripMenuItem indicParaTSMI = new ToolStripMenuItem();
            indicParaTSMI.Text = "调整指标参数";
            indicParaTSMI.Click += new EventHandler(indicParaTSMI_Click);
            this.ContextMenuStrip.Items.Add(indicParaTSMI);

            //添加叠加股票菜单
            ToolStripMenuItem superposedTSMI = new ToolStripMenuItem();
            superposedTSMI.Text = "叠加股票";
            superposedTSMI.Click += new EventHandler(superposedTSMI_Click);
            this.ContextMenuStrip.Items.Add(superposedTSMI);

            //添加删除叠加股票菜单
            ToolStripMenuItem deleteSuperposedTSMI = new ToolStripMenuItem();
            deleteSuperposedTSMI.Text = "删除叠加股票";
            deleteSuperposedTSMI.Click += new EventHandler(deleteSuperposedTSMI_Click);
            this.ContextMenuStrip.Items.Add(deleteSuperposedTSMI);

            ToolStripMenuItem basicDataTSMI = new ToolStripMenuItem();
            basicDataTSMI.Text = "基本资料";
            basicDataTSMI.Click += new EventHandler(basicDataTSMI_Click);
            this.ContextMenuStrip.Items.Add(basicDataTSMI);

            ToolStripMenuItem plateRelatedTSMI = new ToolStripMenuItem();
            plateRelatedTSMI.Text = "所属板块";
            plateRelatedTSMI.Click += new EventHandler(plateRelatedTSMI_Click);
            this.ContextMenuStrip.Items.Add(plateRelatedTSMI);

            ToolStripMenuItem memorandumTSMI = new ToolStripMenuItem();
            memorandumTSMI.Text = "股票备忘录";
            memorandumTSMI.Click += new EventHandler(memorandumTSMI_Click);
            this.ContextMenuStrip.Items.Add(memorandumTSMI);

        }
        #endregion

        #region 调整Y轴的最大值和最小值
        /// <summary>
        /// 调整Y轴的最大值和最小值
        /// </summary>
        private void SetVisibleYAxisMaxAndMin()
        {
            // Sets YMinValue and YMaxValue on every panel but the menu strip. Volume runs from 0
            // to its largest column, the price panel is centred on preClosePrice, and indicator
            // panels span exactly their data.
            decimal minValue;
            decimal maxValue;
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                if (chartPanel.PanelName == "IndicatorMenu")
                {
                    continue;
                }
                // These constructor arguments give decimal.MaxValue for the running minimum and
                // decimal.MinValue for the running maximum, so any real point replaces them.
                minValue = new decimal(-1, -1, -1, false, 0);
                maxValue = new decimal(-1, -1, -1, true, 0);
                foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                {
                    if (trendLineSeries.TrendLinePoints.Count == 0)
                    {
                        continue;
                    }
                    // On the price panel while stocks are overlaid, each overlaid line is scaled
                    // onto this stock's pre-close before it counts toward the range.
                    if (chartPanel.PanelName == "TimeLine" && isSuperposedState)
                    {
                        if (trendLineSeries.IsSuperposed)
                        {
                            decimal realtiveMinPrice = new decimal();
                            // The overlaid stock's pre-close is taken for the earliest shown date
                            // while earlier dates remain unshown, and its entry 0 otherwise. With
                            // preClosePrice 10, an overlaid pre-close of 20 and a point of 21, the
                            // scaled value is 10.5.
                            realtiveMinPrice = tradedDates.Count > historyDates.Count ? superposedPreClosePrices[trendLineSeries.RelatedStockCodeInfo][tradedDates.Count - historyDates.Count - 1] : superposedPreClosePrices[trendLineSeries.RelatedStockCodeInfo][0];
                            for (int i = 0; i < trendLineSeries.TrendLinePoints.Count; i++)
                            {
                                // Points equal to decimal.MinValue mark gaps and are left out of
                                // the range.
                                if (trendLineSeries.TrendLinePoints[i].Data != new decimal(-1, -1, -1, true, 0))
                                {
                                    if (minValue > trendLineSeries.TrendLinePoints[i].Data * preClosePrice / realtiveMinPrice)
                                    {
                                        minValue = trendLineSeries.TrendLinePoints[i].Data * preClosePrice / realtiveMinPrice;
                                    }

                                    if (maxValue < trendLineSeries.TrendLinePoints[i].Data * preClosePrice / realtiveMinPrice)
                                    {
                                        maxValue = trendLineSeries.TrendLinePoints[i].Data * preClosePrice / realtiveMinPrice;
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < trendLineSeries.TrendLinePoints.Count; i++)
                            {
                                if (trendLineSeries.TrendLinePoints[i].Data != new decimal(-1, -1, -1, true, 0))
                                {
                                    if (minValue > trendLineSeries.TrendLinePoints[i].Data)
                                    {
                                        minValue = trendLineSeries.TrendLinePoints[i].Data;
                                    }

                                    if (maxValue < trendLineSeries.TrendLinePoints[i].Data)
                                    {
                                        maxValue = trendLineSeries.TrendLinePoints[i].Data;
                                    }
                                }

                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < trendLineSeries.TrendLinePoints.Count; i++)
                        {
                            if (trendLineSeries.TrendLinePoints[i].Data != new decimal(-1, -1, -1, true, 0))
                            {
                                if (minValue > trendLineSeries.TrendLinePoints[i].Data)
                                {
                                    minValue = trendLineSeries.TrendLinePoints[i].Data;
                                }

                                if (maxValue < trendLineSeries.TrendLinePoints[i].Data)
                                {
                                    maxValue = trendLineSeries.TrendLinePoints[i].Data;
                                }
                            }

                        }
                    }
                }
                // Column points have no gap check, and every one of them counts toward both
                // extremes.
                foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                {
                    if (columnSeries.ColumnPoints.Count == 0)
                    {
                        continue;
                    }
                    for (int i = 0; i < columnSeries.ColumnPoints.Count; i++)
                    {


                        if (maxValue < columnSeries.ColumnPoints[i].Data)
                        {
                            maxValue = columnSeries.ColumnPoints[i].Data;
                        }
                        if (minValue > columnSeries.ColumnPoints[i].Data)
                        {
                            minValue = columnSeries.ColumnPoints[i].Data;
                        }

                    }
                }
                //表示没有数据不进行更新纵轴的最大最小值
                if (minValue == new decimal(-1, -1, -1, false, 0) || maxValue == new decimal(-1, -1, -1, true, 0))
                {
                    // This returns from the whole pass rather than skipping one panel, so panels
                    // after an empty one keep their previous range.
                    return;
                }
                // Volume always starts at 0, whatever the smallest column is.
                if ("Volume" == chartPanel.PanelName)
                {
                    chartPanel.YMinValue = 0;
                    chartPanel.YMaxValue = maxValue;
                }
                else if ("TimeLine" == chartPanel.PanelName)
                {
                    if (!isPriceLimitCoordinate)
                    {
                        // FZD is the larger distance of the data from preClosePrice. Below 10% of
                        // the pre-close, the range is 1.2 times that distance on each side:
                        // pre-close 10 with data from 9.6 to 10.3 gives FZD 0.4 and a range of
                        // 9.52 to 10.48. At 10% or more, the range is fixed at 85% to 115%, so FZD
                        // 1.2 gives 8.5 to 11.5.
                        decimal FZD = Math.Abs(preClosePrice - minValue) > Math.Abs(preClosePrice - maxValue) ?
                          Math.Abs(preClosePrice - minValue) : Math.Abs(preClosePrice - maxValue);
                        if (FZD < preClosePrice * (decimal)0.1)
                        {
                            chartPanel.YMaxValue = preClosePrice + FZD * (decimal)1.2;
                            chartPanel.YMinValue = preClosePrice - FZD * (decimal)1.2;
                        }
                        else
                        {
                            chartPanel.YMaxValue = ((decimal)1.15) * preClosePrice;
                            chartPanel.YMinValue = ((decimal)0.85) * preClosePrice;
                        }
                    }
                    else
                    {
                        // With the limit-price coordinate on, the range is always the down and up
                        // limit prices, whatever the data.
                        chartPanel.YMaxValue = upLimitPrice;
                        chartPanel.YMinValue = downLimitPrice;
                    }
                }
                else
                {
                    // Indicator panels use the exact extremes of their data, so a perfectly flat
                    // indicator gets equal minimum and maximum.
                    chartPanel.YMinValue = minValue;
                    chartPanel.YMaxValue = maxValue;
                }
            }
        }
        #endregion
    }
}
