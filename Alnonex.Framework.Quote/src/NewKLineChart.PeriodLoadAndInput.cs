/*
 * Loads candlestick history for the chart's stock and period, rebuilds the series of every chart
 * panel, and handles painting, resizing, keyboard and mouse input. ChangeKPeriodType asks h5 for
 * up to 20000 bars and fills the shared lists kLines, times, closePrices and tradeVolumes. It then
 * rebuilds the candlestick, moving-average, volume and reflected indicator series for each panel,
 * and aligns any superposed stocks to the main bars. LoadQuoteData runs its setup steps in a fixed
 * order before the first draw. Each input handler changes the visible record range, the
 * cross-curve state, which panel holds a series, or the panel heights, then calls
 * SetVisiblePanelMaxAndMin before redrawing with DrawKLineChart.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Timers;
using System.Reflection;
using System.Runtime.InteropServices;
using Alnonex.Framework.Communication;

using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// K线图新图形
    /// </summary>
    public partial class NewKLineChart : QuoteChart
    {
        #region K线周期结构类型(K线，分钟线，日线，周线和月线)
        /// <summary>
        /// K线周期结构类型(K线，分钟线，日线，周线和月线)
        /// </summary>
        private void ChangeKPeriodType()
        {
            //为了效率考虑，这里取20000条数据，约等于80年日线数据，够了
            int pdwGetCount = 20000;
            // pdwBegin is passed by ref to the one-minute GetKInfo call further down. A value
            // above zero left by that call selects the bar at pdwBegin - 1.
            int pdwBegin = 1;

            // If the chart's own stock cannot be found, the period type goes back to preKType and
            // nothing is cleared. The period setting then still matches the bars on screen.
            IStockInfo stockInfo = h5.GetStockInfo(correspondingStockCodeInfo.MarketType, correspondingStockCodeInfo.StockID, false);
            if (null == stockInfo)
            {
                currentKType = preKType;

                return;
            }

            // pdwGetCount goes in as the number of bars wanted and is passed by ref, so the call
            // may change it. A null result also reverts the period and keeps the previous data.
            IKInfo kInfo = stockInfo.GetKInfo(currentKType, 1, 0, ref pdwGetCount, null);
            if (null == kInfo)
            {
                currentKType = preKType;

                return;
            }

            // The lists are cleared only after both lookups succeed. preKType is updated here, so
            // a later failed switch reverts to this period.
            kLines.Clear();
            times.Clear();
            closePrices.Clear();
            tradeVolumes.Clear();
            preKType = currentKType;

            // The loop below is bounded by pdwGetCount as this call leaves it, not by the 20000
            // that was requested.
            kInfo.GetKLine(currentKType, 0, 0, ref pdwGetCount);

            // Null bars are skipped. The four lists therefore stay aligned index for index with
            // each other, but they can hold fewer entries than pdwGetCount.
            for (int i = 0; i < pdwGetCount; i++)
            {
                Kline kLine = kInfo.GetKLineByIndex(i);
                if (null != kLine)
                {
                    kLines.Add(kLine);
                    times.Add(kLine.Time);
                    closePrices.Add(kLine.ClosePrice);
                    tradeVolumes.Add(kLine.TotalVolume);

                    // Only the bar at the last index sets currentTradingTime. If that bar is null,
                    // currentTradingTime keeps its earlier value.
                    if (i == pdwGetCount - 1)
                    {
                        switch (currentKType)
                        {
                            // For daily and longer periods, the decimal text of Time starts with a
                            // two-digit year counted from 1990, followed by month and day.
                            // Example: a Time of 250315 reads as year 25 + 1990 = 2015, month 3,
                            // day 15.
                            case KType.KDaily:
                            case KType.KWeekly:
                            case KType.KMonthly:
                            case KType.KSeasonly:
                            case KType.KYearly:
                                int year = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(0, 2)) + 1990;
                                int month = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(2, 2));
                                int day = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(4, 2));

                                currentTradingTime = new DateTime(year, month, day);

                                break;
                            // For intraday periods, the first eight digits of Time are read as a
                            // four-digit year, a month and a day, and any digits after them are
                            // ignored. Example: 202403151030 gives 15 March 2024.
                            default:
                                currentTradingTime = new DateTime(Convert.ToInt32(Convert.ToString(kLine.Time).Substring(0, 4)),
                                    Convert.ToInt32(Convert.ToString(kLine.Time).Substring(4, 2)),
                                    Convert.ToInt32(Convert.ToString(kLine.Time).Substring(6, 2)));
                                break;
                        }
                    }
                }
            }

            // k is a running index into each panel's ColorCollection and is never reset between
            // panels. Every added series takes the next colour, so a panel's collection needs as
            // many entries as k reaches while that panel is built.
            int k = 0;
            // Requests one-minute bars so that the bar at pdwBegin - 1 can supply currentVolume.
            // If the lookup fails or pdwBegin is not positive, currentVolume keeps its previous
            // value.
            IKInfo preKInfo = stockInfo.GetKInfo(KType.KMin1, 1, 0, ref pdwBegin, null);
            if (null != preKInfo && pdwBegin > 0)
            {
                // pdwGetCount is reused as the ref count here. It is set back to 20000 for each
                // superposed stock before being used again.
                preKInfo.GetKLine(KType.KMin1, 0, 0, ref pdwGetCount);

                Kline preKLine = preKInfo.GetKLineByIndex(pdwBegin - 1);
                if (null != preKLine)
                {
                    currentVolume = preKLine.TotalVolume;
                }
            }

            // The IndicatorMenu panel holds no data series and is skipped. Every other panel has
            // its candlestick, column and trend line lists emptied and rebuilt according to its
            // PanelName.
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                if (chartPanel.PanelName == "IndicatorMenu")
                {
                    continue;
                }

                chartPanel.CandleStickSeriesList.Clear();
                chartPanel.ColumnSeriesList.Clear();
                chartPanel.TrendLineSeriesList.Clear();

                switch (chartPanel.PanelName)
                {
                    // The KLine panel gets the candlestick series of kLines and one simple moving
                    // average of close prices for each entry in Periods. Example: Periods {5, 10}
                    // adds series named MA5 and MA10.
                    case "KLine":
                        //K线图
                        AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);

                        List<object> parameters;

                        System.Drawing.Pen pen;

                        foreach (int j in chartPanel.Periods)
                        {
                            //添加简单移动平均线
                            AddSimpleMovingAverageTrendLine("KLine",
                                "MA" + Convert.ToString(j),
                                closePrices,
                                new Pen(chartPanel.ColorCollection[k++], 0.1f),
                                j);
                        }

                        break;
                    // The Volume panel gets columns of tradeVolumes against times. The columns are
                    // linked to the candlestick series named KLine in the panel keyed "KLine", so
                    // chartPanels must contain that key. Each period in Periods adds an MAVOL
                    // moving average, for example MAVOL5.
                    case "Volume":
                        //默认成交量柱状图
                        ColumnSeries columnSeries = AddColumnSeries("Volume", "Vol", tradeVolumes, times,true);
                        columnSeries.RelatedCandleStickSeries = chartPanels["KLine"].FindCandleStickSeries("KLine");

                        foreach (int j in chartPanel.Periods)
                        {
                            AddSimpleMovingAverageTrendLine("Volume",
                                "MAVOL" + Convert.ToString(j),
                                tradeVolumes,
                                new Pen(chartPanel.ColorCollection[k++], 0.1f),
                                j);
                        }

                        break;
                    // Any other panel name is treated as an indicator. Its row in
                    // IndicatorIntroduction gives the line names and how to draw each line. The
                    // values come from a private instance method named "Calculate" plus the panel
                    // name, called by reflection.
                    default:
                        //通过反射实现的技术指标图
                        //读配置文件获取信息
                        SQLiteDataHandler dataHandler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
                        // The panel name is bound through the @Name parameter instead of being
                        // pasted into the SQL text.
                        string str = "Select * From IndicatorIntroduction Where Name = @Name";

                        List<SQLiteParameter> sqlParameters = new List<SQLiteParameter>();
                        sqlParameters.Add(new SQLiteParameter("@Name", chartPanel.PanelName));

                        DataTable indicatorTable = new DataTable();
                        using (SQLiteDataReader reader = dataHandler.ExecuteReader(str, sqlParameters))
                        {
                            indicatorTable.Load(reader);
                        }

                        // Only the first matching row is used, even when several rows share the
                        // name.
                        System.Data.DataRow dataRow = indicatorTable.Rows.Count > 0 ? indicatorTable.Rows[0] : null;

                        // LineName and LineCategory are both split on '/' and pair up by position.
                        // Example: "A/B" with "Trend/Column" draws A as a trend line and B as
                        // columns.
                        string[] lineNames = Convert.ToString(dataRow["LineName"]).Split('/');

                        string[] lineCategorys = Convert.ToString(dataRow["LineCategory"]).Split('/');

                        //获取具体函数信息
                        MethodInfo methodInfo = GetType().GetMethod("Calculate" + chartPanel.PanelName, BindingFlags.Instance | BindingFlags.NonPublic);
                        // The arguments are kLines followed by every period in Periods as an int.
                        // Example: Periods {12, 26, 9} gives (kLines, 12, 26, 9). The reflected
                        // method must take exactly that signature and return a List<decimal>[]
                        // with at least as many entries as lineNames.
                        parameters = new List<object>();
                        parameters.Add(kLines);

                        foreach (int j in chartPanel.Periods)
                        {
                            parameters.Add(j);
                        }

                        List<decimal>[] indicatorLines = methodInfo.Invoke(this, parameters.ToArray()) as List<decimal>[];

                        // Trend lines take the next colour in the k sequence, Column lines become
                        // column series, and Aid lines are drawn as white dashed guides. A
                        // category outside these three is not drawn.
                        for (int j = 0; j < lineNames.Length; j++)
                        {
                            switch (lineCategorys[j])
                            {
                                case "Trend":
                                    chartPanel.AddTrendLineSeries(lineNames[j], indicatorLines[j], times, new Pen(chartPanel.ColorCollection[k++], 0.1f));

                                    break;
                                case "Column":
                                    chartPanel.AddColumnSeries(lineNames[j], indicatorLines[j], times);

                                    break;
                                case "Aid":
                                    pen = new Pen(Color.White, 0.1f);
                                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                    chartPanel.AddTrendLineSeries(lineNames[j], indicatorLines[j], times, pen);

                                    break;
                            }
                        }

                        break;
                }
            }

            //叠加
            foreach (KeyValuePair<string, StockCodeInfo> kvp in superposedStockCollection)
            {
                // Both counts are reset because the earlier ref calls may have changed them.
                pdwGetCount = 20000;
                pdwBegin = 1;

                List<Kline> preKLines = new List<Kline>();
                List<Kline> destKLines = new List<Kline>();
                
                stockInfo = h5.GetStockInfo(kvp.Value.MarketType, kvp.Key, false);
                // A superposed stock whose data cannot be loaded is skipped without a series, but
                // it stays in superposedStockCollection.
                kInfo = null == stockInfo ? null : stockInfo.GetKInfo(currentKType, 1, 0, ref pdwGetCount, null);

                if (null != kInfo)
                {
                    kInfo.GetKLine(currentKType, 0, 0, ref pdwGetCount);

                    for (int i = 0; i < pdwGetCount; i++)
                    {
                        Kline kLine = kInfo.GetKLineByIndex(i);
                        if (null != kLine)
                        {
                            preKLines.Add(kLine);
                        }
                    }

                    foreach (Kline kLine in kLines)
                    {
                        destKLines.Add(StockConstInfo.BinarySearch(preKLines, kLine));
                    }

                    // The series name is the stock code plus the five-character suffix "KLine".
                    // OnMouseUp recovers the code by cutting off those last five characters.
                    string destPanelName = kvp.Key + "KLine";

                    CandleStickSeries candleStickSeries = AddCandleStickSeries(destKLines, "KLine", destPanelName, kvp.Key, kvp.Value.StockName);
                    candleStickSeries.RelatedStockCodeInfo = superposedStockCollection[kvp.Key];
                    candleStickSeries.IsSuperposed = true;
                    candleStickSeries.SeriesColor = chartPanels["KLine"].ColorCollection[superposedStockCollection.Count - 1];
                }
            }

            // After the data changes, the visible indices are recomputed first, because
            // SetVisiblePanelMaxAndMin scales the panels to the records inside that range.
            InitFirstAndLastRecordIndex();
            SetVisiblePanelMaxAndMin();
            DrawKLineChart();
        }
        #endregion

        #region 获取初始指标菜单
        /// <summary>
        /// 获取初始指标菜单
        /// </summary>
        private void GetInitIndicatorMenu()
        {
            // Menu IDs count up from 0 in query order. selectedMenuItemID refers to these numbers.
            int menuItemID = 0;
            string indicatorCategory = string.Empty;
            indicatorMenuItems.Clear();

            // CodeType is turned into uppercase hexadecimal text. Codes whose text starts with "1"
            // and ends with "0" also list indicators of the 'Index' category. Example: 0x1100
            // gives "1100", which passes; "1101" does not.
            string codeTypeString = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

            SQLiteDataHandler dataHandler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
            if (codeTypeString.StartsWith("1") && codeTypeString.EndsWith("0"))
            {
                indicatorCategory = "Select Name From IndicatorIntroduction Where Category In ('Index','Index/Stock')";
            }
            else
            {
                indicatorCategory = "Select Name From IndicatorIntroduction Where Category = 'Index/Stock'";
            }

            using (SQLiteDataReader reader = dataHandler.ExecuteReader(indicatorCategory, null))
            {
                while (reader.Read())
                {
                    // Every name becomes an unselected menu item, and the item named Volume is
                    // selected and made the current indicator. If no row is named Volume,
                    // selectedMenuItemID and currentIndicatorName keep their previous values.
                    UseMenuItem menuItem = new UseMenuItem(Convert.ToString(reader[0]), false);
                    menuItem.MenuItemID = menuItemID++;

                    if (menuItem.MenuItemName == "Volume")
                    {
                        menuItem.IsSelected = true;

                        selectedMenuItemID = menuItem.MenuItemID;
                        currentIndicatorName = menuItem.MenuItemName;
                    }

                    indicatorMenuItems.Add(menuItem);
                }
            }
        }
        #endregion

        #region 加载数据
        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadQuoteData()
        {
            //初始化csiStockInfo
            InitStockInfo();
            // When isWrongStockCode is set at this point, communication, the indicator menu and
            // the chart elements are left uninitialized and nothing is drawn.
            if (isWrongStockCode)
            {
                return;
            }

            //初始化csiCommunication
            InitCommunication();

            //更新两条线的可见最大与最小索引
            InitFirstAndLastRecordIndex();

            // The indicator menu is rebuilt from the database after the visible range is set and
            // before the chart elements are added.
            GetInitIndicatorMenu();

            //添加元素
            UpdateChartElement();

            // Refresh scales the visible panels, draws them and gives the control the focus.
            Refresh();
        }
        #endregion

        #region 刷新画面
        /// <summary>
        /// 刷新画面
        /// </summary>
        public override void Refresh()
        {
            // Maximum and minimum are recomputed before drawing, so the drawing uses the current
            // visible range.
            SetVisiblePanelMaxAndMin();
            DrawKLineChart();
            //使控件获取焦点（画线需要）
            this.Focus();
        }
        #endregion

        #region 重绘
        /// <summary>
        /// 重绘
        /// </summary>
        /// <param name="e">包含事件数据的System.Windows.Forms.PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //刷新绘图区域
            base.OnPaint(e);
            // The chart is drawn after the base painting, so it ends up on top of what the base
            // class paints.
            DrawKLineChart();
        }
        #endregion

        #region 控件大小改变事件
        /// <summary>
        /// 控件大小改变事件
        /// </summary>
        /// <param name="e">事件数据</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // A zero width or height returns without touching the panel rectangles or drawing.
            base.OnSizeChanged(e);
            Size size = this.Size;
            if (0 == size.Width || 0 == this.Size.Height)
            {
                return;
            }

            int rectTop = 0;

            // Panels are stacked from top to bottom in dictionary order, each the full width and
            // VerticalPercent percent of the height. Example: Height 500 with percents 60 and 40
            // gives rows 0-300 and 300-500.
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                chartPanel.RectPanel = new Rectangle(
                    new Point(0, rectTop),
                    new Size(this.Width, Convert.ToInt32(chartPanel.VerticalPercent * this.Height / 100.0)));

                rectTop += Convert.ToInt32(chartPanel.VerticalPercent * this.Height / 100.0);
            }

            InitFirstAndLastRecordIndex();
            SetVisiblePanelMaxAndMin();
            DrawKLineChart();
        }
        #endregion

        #region 预览键盘按下事件
        /// <summary>
        /// 预览键盘按下事件
        /// </summary>
        /// <param name="e">事件数据</param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Without bars the arrow keys do nothing, since there is no range to scroll or zoom.
            if (0 == kLines.Count)
            {
                return;
            }

            // isSetCursorPos records whether any handled key changed the view, and decides whether
            // the reset and redraw at the end run.
            bool isSetCursorPos = false;

            switch (e.KeyData)
            {
                //Left
                case Keys.Left:
                    isSetCursorPos = true;
                    currentScrollStep = 1;
                    isKeyDown = true;
                    isShowCrossCurve = true;

                    // Moves the pointer to a screen point derived from Location plus Width and
                    // Height, shows the cross curve and moves it one record left.
                    SetCursorPos(this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).X, this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);

                    CrossCurveScrollLeft(currentScrollStep);

                    break;
                //Right
                case Keys.Right:
                    isSetCursorPos = true;
                    currentScrollStep = 1;
                    isKeyDown = true;
                    isShowCrossCurve = true;
                    isShowLeftAnnotation = true;

                    SetCursorPos(this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).X, this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);

                    // Same as Left but moves one record right, and also turns on the left
                    // annotation.
                    CrossCurveScrollRight(currentScrollStep);

                    break;
                //Up
                case Keys.Up:
                    isSetCursorPos = true;
                    // Up zooms in and Down zooms out. Neither changes the cross-curve flags.
                    ZoomIn();

                    break;
                //Down
                case Keys.Down:
                    isSetCursorPos = true;
                    ZoomOut();

                    break;
            }

            // With Control held, KeyData carries the modifier, so the plain arrow cases above do
            // not match and only this branch runs. The step is the visible span. Example: first
            // 100 and last 160 give a step of 60, one screen.
            if (e.Control && e.KeyCode == Keys.Left)
            {
                isSetCursorPos = true;
                isKeyDown = true;
                isShowLeftAnnotation = true;

                SetCursorPos(this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).X, this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);

                currentScrollStep = lastVisibleRecordIndex - firstVisibleRecordIndex;

                CrossCurveScrollLeft(currentScrollStep);
            }
            else if (e.Control && e.KeyCode == Keys.Right)
            {
                isSetCursorPos = true;
                isKeyDown = true;
                isShowLeftAnnotation = true;

                currentScrollStep = lastVisibleRecordIndex - firstVisibleRecordIndex;

                SetCursorPos(this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).X, this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);

                CrossCurveScrollRight(currentScrollStep);
            }

            // After any handled key, the cross-curve index is reset, the visible panels are
            // rescaled and the chart is redrawn.
            if (isSetCursorPos)
            {
                ResetCrossCurveIndex();
                
                SetVisiblePanelMaxAndMin();
                DrawKLineChart();
            }
        }
        #endregion

        #region 鼠标释放事件
        /// <summary>
        /// 鼠标释放事件
        /// </summary>
        /// <param name="e">事件数据</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing the button always ends both the press and the drag, before any move or
            // resize is applied.
            isMouseDown = false;
            isDrag = false;

            //标识鼠标的样式
            this.Cursor = Cursors.Default;

            #region 把选中的系列移到目标窗格
            // The target panel is the one whose work space, widened by RightSpace, contains the
            // release point. Dropping a series on its own panel returns at once, which also skips
            // the height logic further down.
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                //选中的是目标窗格
                if (new Rectangle(new Point(chartPanel.WorkSpace.X, chartPanel.WorkSpace.Y),
                    new Size(chartPanel.WorkSpace.Width + chartPanel.RightSpace, chartPanel.WorkSpace.Height)).Contains(e.Location))
                {
                    if (selectedObject is TrendLineSeries)
                    {
                        TrendLineSeries trendLineSeries = selectedObject as TrendLineSeries;

                        if (chartPanel.PanelName == trendLineSeries.CurrentPanelName)
                        {
                            return;
                        }

                        // Series that came from KLine or Volume move on their own. A series from
                        // any other indicator moves together with every trend, column and
                        // candlestick series that shares its OriginalPanelName, so all lines of
                        // one indicator stay in one panel.
                        if (trendLineSeries.OriginalPanelName == "KLine" || trendLineSeries.OriginalPanelName == "Volume")
                        {
                            chartPanels[trendLineSeries.CurrentPanelName].RemoveTrendLineSeries(trendLineSeries);

                            //添加series到目标窗格中
                            chartPanel.AddTrendLineSeries(trendLineSeries);
                        }
                        else
                        {
                            #region 用户绘制指标（存在K线上）
                            // The source panel's lists are rebuilt without the moving series and
                            // then replaced, rather than edited during the loops. The indexed
                            // loops therefore see a list whose length does not change.
                            string originalCurrentPanelName = trendLineSeries.CurrentPanelName;

                            List<TrendLineSeries> trendLineSeriesList = new List<TrendLineSeries>();

                            for (int j = 0; j < chartPanels[originalCurrentPanelName].TrendLineSeriesList.Count; j++)
                            {
                                TrendLineSeries originalTrendLineSeries = chartPanels[originalCurrentPanelName].TrendLineSeriesList[j];

                                if (originalTrendLineSeries.OriginalPanelName != trendLineSeries.OriginalPanelName)
                                {
                                    trendLineSeriesList.Add(originalTrendLineSeries);
                                }
                                else
                                {
                                    //添加series到目标窗格中
                                    chartPanel.AddTrendLineSeries(originalTrendLineSeries);
                                }
                            }

                            chartPanels[originalCurrentPanelName].TrendLineSeriesList = trendLineSeriesList;

                            List<ColumnSeries> columnSeriesList = new List<ColumnSeries>();
                            
                            for (int j = 0; j < chartPanels[originalCurrentPanelName].ColumnSeriesList.Count; j++)
                            {
                                ColumnSeries originalColumnSeries = chartPanels[originalCurrentPanelName].ColumnSeriesList[j];

                                if (originalColumnSeries.OriginalPanelName != trendLineSeries.OriginalPanelName)
                                {
                                    columnSeriesList.Add(originalColumnSeries);
                                }
                                else
                                {
                                    //添加series到目标窗格中
                                    chartPanel.AddColumnSeries(originalColumnSeries);
                                }
                            }

                            chartPanels[originalCurrentPanelName].ColumnSeriesList = columnSeriesList;

                            List<CandleStickSeries> candleStickSeriesList = new List<CandleStickSeries>();
                            for (int j = 0; j < chartPanels[originalCurrentPanelName].CandleStickSeriesList.Count; j++)
                            {
                                CandleStickSeries originalCandleStickSeries = chartPanels[originalCurrentPanelName].CandleStickSeriesList[j];

                                if (originalCandleStickSeries.OriginalPanelName != trendLineSeries.OriginalPanelName)
                                {
                                    candleStickSeriesList.Add(originalCandleStickSeries);
                                }
                                else
                                {
                                    //添加series到目标窗格中
                                    chartPanel.AddCandleStickSeries(originalCandleStickSeries);
                                }
                            }

                            chartPanels[originalCurrentPanelName].CandleStickSeriesList = candleStickSeriesList;

                            #endregion
                        }
                    }
                    else if (selectedObject is ColumnSeries)
                    {
                        // A column series follows the same rules as a trend line: it moves alone
                        // when it came from KLine or Volume, and otherwise together with its whole
                        // indicator group.
                        ColumnSeries columnSeries = selectedObject as ColumnSeries;

                        if (chartPanel.PanelName == columnSeries.CurrentPanelName)
                        {
                            return;
                        }

                        if (columnSeries.OriginalPanelName == "KLine" || columnSeries.OriginalPanelName == "Volume")
                        {
                            chartPanels[columnSeries.CurrentPanelName].RemoveColumnSeries(columnSeries);

                            //添加series到目标窗格中
                            chartPanel.AddColumnSeries(columnSeries);
                        }
                        else
                        {
                            #region 用户绘制指标（存在K线上）
                            string originalCurrentPanelName = columnSeries.CurrentPanelName;

                            List<TrendLineSeries> trendLineSeriesList = new List<TrendLineSeries>();

                            for (int j = 0; j < chartPanels[originalCurrentPanelName].TrendLineSeriesList.Count; j++)
                            {
                                TrendLineSeries originalTrendLineSeries = chartPanels[originalCurrentPanelName].TrendLineSeriesList[j];

                                if (originalTrendLineSeries.OriginalPanelName != columnSeries.OriginalPanelName)
                                {
                                    trendLineSeriesList.Add(originalTrendLineSeries);
                                }
                                else
                                {
                                    //添加series到目标窗格中
                                    chartPanel.AddTrendLineSeries(originalTrendLineSeries);
                                }
                            }

                            chartPanels[originalCurrentPanelName].TrendLineSeriesList = trendLineSeriesList;

                            List<ColumnSeries> columnSeriesList = new List<ColumnSeries>();

                            for (int j = 0; j < chartPanels[originalCurrentPanelName].ColumnSeriesList.Count; j++)
                            {
                                ColumnSeries originalColumnSeries = chartPanels[originalCurrentPanelName].ColumnSeriesList[j];

                                if (originalColumnSeries.OriginalPanelName != columnSeries.OriginalPanelName)
                                {
                                    columnSeriesList.Add(originalColumnSeries);
                                }
                                else
                                {
                                    //添加series到目标窗格中
                                    chartPanel.AddColumnSeries(originalColumnSeries);
                                }
                            }

                            chartPanels[originalCurrentPanelName].ColumnSeriesList = columnSeriesList;

                            List<CandleStickSeries> candleStickSeriesList = new List<CandleStickSeries>();

                            for (int j = 0; j < chartPanels[originalCurrentPanelName].CandleStickSeriesList.Count; j++)
                            {
                                CandleStickSeries originalCandleStickSeries = chartPanels[originalCurrentPanelName].CandleStickSeriesList[j];

                                if (originalCandleStickSeries.OriginalPanelName != columnSeries.OriginalPanelName)
                                {
                                    candleStickSeriesList.Add(originalCandleStickSeries);
                                }
                                else
                                {
                                    //添加series到目标窗格中
                                    chartPanel.AddCandleStickSeries(originalCandleStickSeries);
                                }
                            }

                            chartPanels[originalCurrentPanelName].CandleStickSeriesList = candleStickSeriesList;
                            #endregion
                        }
                    }
                    else if (selectedObject is CandleStickSeries)
                    {
                        // Candlestick series follow the same rules, except that a superposed
                        // series dropped outside the KLine panel is handled first.
                        CandleStickSeries candleStickSeries = selectedObject as CandleStickSeries;
                        if (chartPanel.PanelName == candleStickSeries.CurrentPanelName)
                        {
                            return;
                        }

                        //叠加的K线移出K线窗格的情况
                        if (candleStickSeries.IsSuperposed && chartPanel.PanelName != "KLine")
                        {
                            chartPanels[candleStickSeries.CurrentPanelName].RemoveCandleStickSeries(candleStickSeries);

                            //真正的名字应该通过名字切割而得
                            superposedStockCollection.Remove(candleStickSeries.CandleStickName.Substring(0, candleStickSeries.CandleStickName.Length - 5));
                            if (0 == superposedStockCollection.Count)
                            {
                                IsSuperposedState = false;
                            }

                            SetVisiblePanelMaxAndMin();
                            DrawKLineChart();

                            return;
                        }

                        if (candleStickSeries.OriginalPanelName == "KLine" || candleStickSeries.OriginalPanelName == "Volume")
                        {
                            chartPanels[candleStickSeries.CurrentPanelName].RemoveCandleStickSeries(candleStickSeries);

                            //添加series到目标窗格中
                            chartPanel.AddCandleStickSeries(candleStickSeries);
                        }
                        else
                        {
                            #region 用户绘制指标（存在K线上）
                            string originalCurrentPanelName = candleStickSeries.CurrentPanelName;

                            List<TrendLineSeries> trendLineSeriesList = new List<TrendLineSeries>();

                            for (int j = 0; j < chartPanels[originalCurrentPanelName].TrendLineSeriesList.Count; j++)
                            {
                                TrendLineSeries originalTrendLineSeries = chartPanels[originalCurrentPanelName].TrendLineSeriesList[j];

                                if (originalTrendLineSeries.OriginalPanelName != candleStickSeries.OriginalPanelName)
                                {
                                    trendLineSeriesList.Add(originalTrendLineSeries);
                                }
                                else
                                {
                                    //添加series到目标窗格中
                                    chartPanel.AddTrendLineSeries(originalTrendLineSeries);
                                }
                            }

                            chartPanels[originalCurrentPanelName].TrendLineSeriesList = trendLineSeriesList;

                            List<ColumnSeries> columnSeriesList = new List<ColumnSeries>();
                            for (int j = 0; j < chartPanels[originalCurrentPanelName].ColumnSeriesList.Count; j++)
                            {
                                ColumnSeries originalColumnSeries = chartPanels[originalCurrentPanelName].ColumnSeriesList[j];

                                if (originalColumnSeries.OriginalPanelName != candleStickSeries.OriginalPanelName)
                                {
                                    columnSeriesList.Add(originalColumnSeries);
                                }
                                else
                                {
                                    //添加series到目标窗格中
                                    chartPanel.AddColumnSeries(originalColumnSeries);
                                }
                            }

                            chartPanels[originalCurrentPanelName].ColumnSeriesList = columnSeriesList;

                            List<CandleStickSeries> candleStickSeriesList = new List<CandleStickSeries>();

                            for (int j = 0; j < chartPanels[originalCurrentPanelName].CandleStickSeriesList.Count; j++)
                            {
                                CandleStickSeries originalCandleStickSeries = chartPanels[originalCurrentPanelName].CandleStickSeriesList[j];

                                if (originalCandleStickSeries.OriginalPanelName != candleStickSeries.OriginalPanelName)
                                {
                                    candleStickSeriesList.Add(originalCandleStickSeries);
                                }
                                else
                                {
                                    //添加series到目标窗格中
                                    chartPanel.AddCandleStickSeries(originalCandleStickSeries);
                                }
                            }

                            chartPanels[originalCurrentPanelName].CandleStickSeriesList = candleStickSeriesList;
                            #endregion
                        }
                    }

                    // After a move, the panels are rescaled and redrawn, and selectedObject is
                    // cleared so the next release moves nothing.
                    SetVisiblePanelMaxAndMin();
                    DrawKLineChart();

                    //释放对象
                    selectedObject = null;
                }
            }
            #endregion

            #region 联动设置窗格高度
            // resizeChartPanel is the panel chosen in OnMouseMove while the pointer was on a
            // bottom edge. The panel under it is looked up in aidedChartPanels by PanelID + 1, so
            // that key must exist.
            if (null != resizeChartPanel)
            {
                ChartPanel followChartPanel = aidedChartPanels[resizeChartPanel.PanelID + 1];

                if (resizeChartPanel.RectPanel.Contains(e.Location))
                {
                    //处于下方位置
                    if (e.Y > resizeChartPanel.WorkSpace.Top)
                    {
                        double preVerticalPercent = resizeChartPanel.VerticalPercent;

                        resizeChartPanel.VerticalPercent = Convert.ToDouble(e.Y - resizeChartPanel.RectPanel.Top) / this.Height * 100.0;
                        followChartPanel.VerticalPercent += preVerticalPercent - resizeChartPanel.VerticalPercent;
                    }
                }
                else if (followChartPanel.RectPanel.Contains(e.Location))
                {
                    // Releasing inside the follower is applied only if the part left below the
                    // pointer is taller than its top annotation plus title. Example: Height 600,
                    // follower bottom 600, y 450 gives the follower 25%.
                    if (followChartPanel.RectPanel.Bottom - e.Y > followChartPanel.TopAnnotationHeight + followChartPanel.TitleHeight)
                    {
                        resizeChartPanel.VerticalPercent = Convert.ToDouble(e.Y - resizeChartPanel.RectPanel.Top) / this.Height * 100.0;
                        followChartPanel.VerticalPercent = Convert.ToDouble(followChartPanel.RectPanel.Bottom - e.Y) / this.Height * 100.0;
                    }
                }

                #region 重排矩形区域
                // Re-stacks every panel from the top using the new percents and keeps each X and
                // width. A panel therefore starts exactly where the one above it ends.
                int rectTop = 0;
                int preHeight = 0;

                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    preHeight = Convert.ToInt32(chartPanel.VerticalPercent * this.Height / 100.0);
                    chartPanel.RectPanel = new Rectangle(
                        new Point(chartPanel.RectPanel.X, rectTop),
                        new Size(chartPanel.RectPanel.Width, preHeight));

                    rectTop += preHeight;
                }
                #endregion

                //刷新图形
                DrawKLineChart();
            }
            #endregion
        }
        #endregion

        #region 鼠标转移事件
        /// <summary>
        /// 鼠标转移事件
        /// </summary>
        /// <param name="e">事件数据</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            #region 处理十字光标变化
            // When the flag of GetCrossCurvePoint is true, crossCurveIndex is refreshed and the
            // series found under the point is marked IsMousedOn. Otherwise every series in every
            // panel has the mark cleared. Both paths redraw.
            KeyValuePair<Point, bool> point = GetCrossCurvePoint();

            if (point.Value)
            {
                crossCurveIndex = CrossCurveIndex;

                object selectedObj = JudgeSelectedAndMouseMovedOnSeries(crossCurveIndex, point.Key);

                if (selectedObj is CandleStickSeries)
                {
                    (selectedObj as CandleStickSeries).IsMousedOn = true;
                }
                else if (selectedObj is TrendLineSeries)
                {
                    (selectedObj as TrendLineSeries).IsMousedOn = true;
                }
                else if (selectedObj is ColumnSeries)
                {
                    (selectedObj as ColumnSeries).IsMousedOn = true;
                }

                DrawKLineChart();
            }
            else
            {
                //非悬停区域置false
                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                    {
                        candleStickSeries.IsMousedOn = false;
                    }

                    foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                    {
                        columnSeries.IsMousedOn = false;
                    }

                    foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                    {
                        trendLineSeries.IsMousedOn = false;
                    }
                }

                DrawKLineChart();
            }
            #endregion

            #region 处理拖动与鼠标样式
            // While dragging, each move event shifts the visible window by one record, whatever
            // the distance moved. Moving right shows earlier records and stops at
            // firstVisibleRecordIndex 1; moving left stops when lastVisibleRecordIndex equals
            // kLines.Count. A mouseDownPoint X of 0 disables dragging.
            if (isMouseDown && isDrag && 0 != mouseDownPoint.X)
            {
                if (mouseDownPoint.X < point.Key.X)
                {
                    if (1 == firstVisibleRecordIndex)
                    {
                        return;
                    }

                    firstVisibleRecordIndex--;
                    lastVisibleRecordIndex--;

                    // The reference point follows the pointer, so the next shift needs further
                    // movement in the same direction.
                    mouseDownPoint = point.Key;
                    SetVisiblePanelMaxAndMin();
                }
                else if (mouseDownPoint.X > point.Key.X)
                {
                    if (lastVisibleRecordIndex == kLines.Count)
                    {
                        return;
                    }

                    lastVisibleRecordIndex++;
                    firstVisibleRecordIndex++;

                    mouseDownPoint = point.Key;
                    SetVisiblePanelMaxAndMin();
                }

                DrawKLineChart();
            }

            // While the button is held, the cursor becomes a cross if something is selected, and
            // edge detection is skipped. resizeChartPanel therefore keeps the panel chosen before
            // the press until the release.
            if (isMouseDown)
            {
                if (null != selectedObject)
                {
                    this.Cursor = Cursors.Cross;
                }

                return;
            }
            #endregion

            #region 设置窗格高度
            // A 4-pixel band from bottom - 2 to bottom + 2 of each panel acts as a resize handle.
            // The first panel whose band holds the point is kept and the loop stops. A panel that
            // misses resets the cursor and resizeChartPanel, so both end at their defaults when no
            // band matches.
            Rectangle rangeRect;
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                if (chartPanel.PanelName == "IndicatorMenu")
                {
                    continue;
                }

                rangeRect = new Rectangle(new Point(chartPanel.RectPanel.Left, chartPanel.RectPanel.Bottom - 2),
                            new Size(chartPanel.RectPanel.Width, 4));
                //鼠标位于上下两窗格边缘
                if (rangeRect.Contains(point.Key))
                {
                    this.Cursor = Cursors.SizeNS;

                    resizeChartPanel = chartPanel;

                    break;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    resizeChartPanel = null;
                }
            }
            #endregion
        }
        #endregion
    }
}
