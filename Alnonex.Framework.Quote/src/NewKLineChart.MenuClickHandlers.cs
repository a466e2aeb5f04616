/*
 * Handles clicks from the K-line chart's context menus. The NewKLineChart methods act on the panel
 * under the cross-curve cursor: they remove a selected series, open the indicator-introduction or
 * superposed-stock form, and strip superposed candle series. The nested ContextMenuHandlers class
 * holds references to the menu items and to the chart it drives. Its handlers write the chart's
 * K-type, coordinate flags and panel layout, then call back into the chart to rebuild or redraw,
 * and move the check mark within each drop-down group. The watchlist handler works out an average
 * per-minute traded volume from recent daily bars, then inserts or deletes a row in a local SQLite
 * table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;


namespace Alnonex.Framework.Quote
{
    public partial class NewKLineChart : QuoteChart
    {
        /// <summary>
        /// Removes the selected series from the panel under the cross-curve cursor, not from the
        /// panel the series was first built for. A series whose OriginalPanelName equals that panel
        /// is removed on its own. A series carried over from another panel drops every candle,
        /// column and trend-line series on this panel that shares its OriginalPanelName.
        /// </summary>
        private void Delete_Click(object sender, EventArgs eventArgs)
        {
            // Every branch below reads a member of the selected object, so with no selection
            // nothing is done.
            if (selectedObject == null)
            {
                return;
            }
            // The panel is chosen from the cursor's Y coordinate; the in-bounds flag in the pair
            // is not consulted here.
            KeyValuePair<Point, bool> pointAndInBounds = GetCrossCurvePoint();
            string panelName = GetChartPanelName(pointAndInBounds.Key.Y);

            // The KLine and Volume cases can remove a single native series and keep Periods in
            // step with its moving-average lines. The default case removes a non-candle selection
            // only by origin, taking every series that shares its OriginalPanelName.
            switch (panelName)
            {
                case "KLine":
                    // A candle series is removed by reference, with no origin check.
                    if (this.selectedObject is CandleStickSeries)
                    {
                        this.chartPanels[panelName].RemoveCandleStickSeries(this.selectedObject as CandleStickSeries);
                    }
                    else if (this.selectedObject is ColumnSeries)
                    {
                        ColumnSeries selectedColumn = this.selectedObject as ColumnSeries;
                        string oPanelName = selectedColumn.OriginalPanelName;
                        // A column native to this panel is removed by itself.
                        if (oPanelName == panelName)
                        {
                            this.chartPanels[panelName].RemoveColumnSeries(selectedColumn);
                        }
                        else if (selectedColumn.ColumnName == "Vol")
                        {
                            // A column named Vol that came from another panel is also removed
                            // alone, instead of clearing everything that came from its origin
                            // panel.
                            this.chartPanels[panelName].RemoveColumnSeries(selectedColumn);
                        }
                        else
                        {   //删除显示在副图中主图的序列
                            // Otherwise the column was carried over from another panel, so every
                            // series of any kind with the same OriginalPanelName goes. For
                            // example, if the selection came from panel P, a trend line from P
                            // shown here is removed along with it, while this panel's own series
                            // stay.
                            oPanelName = selectedColumn.OriginalPanelName;
                            List<CandleStickSeries> candles = new List<CandleStickSeries>();
                            List<ColumnSeries> columns = new List<ColumnSeries>();
                            List<TrendLineSeries> lines = new List<TrendLineSeries>();

                            // Each filter builds a new list and then assigns it back, so the
                            // panel's lists are never modified while being enumerated; the order
                            // of the kept series is preserved.
                            foreach (CandleStickSeries candle in this.chartPanels[panelName].CandleStickSeriesList)
                            {
                                if (candle.OriginalPanelName != oPanelName)
                                {
                                    candles.Add(candle);
                                }
                            }

                            this.chartPanels[panelName].CandleStickSeriesList = candles;

                            foreach (ColumnSeries mColumn in this.chartPanels[panelName].ColumnSeriesList)
                            {
                                if (mColumn.OriginalPanelName != oPanelName)
                                {
                                    columns.Add(mColumn);
                                }
                            }

                            this.chartPanels[panelName].ColumnSeriesList = columns;

                            foreach (TrendLineSeries line in this.chartPanels[panelName].TrendLineSeriesList)
                            {
                                if (line.OriginalPanelName != oPanelName)
                                {
                                    lines.Add(line);
                                }
                            }

                            this.chartPanels[panelName].TrendLineSeriesList = lines;
                        }
                    }
                    else
                    {
                        // Anything that is neither a candle nor a column is read as a trend line.
                        TrendLineSeries selectedLine = this.selectedObject as TrendLineSeries;
                        string oPanelName = selectedLine.OriginalPanelName;
                        if (oPanelName == panelName)
                        {	//MA5
                            // Native KLine lines are named MA plus their period, so dropping the
                            // first two characters yields the period: MA10 gives Substring(2, 2) =
                            // 10. If the tail is not an integer, Convert.ToInt32 throws before
                            // anything is removed.
                            int index = Convert.ToInt32(selectedLine.TrendLineName.Substring(2, selectedLine.TrendLineName.Length - 2));
                            // Removes the first entry equal to the parsed period, so Periods keeps
                            // listing only the moving averages still on the panel; an absent value
                            // leaves the list unchanged.
                            this.chartPanels[panelName].Periods.Remove(index);
                            this.chartPanels[panelName].RemoveTrendLineSeries(selectedLine);
                        }
                        else
                        {   //删除显示在副图中主图的序列
                            // Same origin-based sweep as for a carried-over column.
                            oPanelName = selectedLine.OriginalPanelName;
                            List<CandleStickSeries> candles = new List<CandleStickSeries>();
                            List<ColumnSeries> columns = new List<ColumnSeries>();
                            List<TrendLineSeries> lines = new List<TrendLineSeries>();

                            foreach (CandleStickSeries candle in this.chartPanels[panelName].CandleStickSeriesList)
                            {
                                if (candle.OriginalPanelName != oPanelName)
                                {
                                    candles.Add(candle);
                                }
                            }

                            this.chartPanels[panelName].CandleStickSeriesList = candles;

                            foreach (ColumnSeries column in this.chartPanels[panelName].ColumnSeriesList)
                            {
                                if (column.OriginalPanelName != oPanelName)
                                {
                                    columns.Add(column);
                                }
                            }

                            this.chartPanels[panelName].ColumnSeriesList = columns;

                            foreach (TrendLineSeries mLine in this.chartPanels[panelName].TrendLineSeriesList)
                            {
                                if (mLine.OriginalPanelName != oPanelName)
                                {
                                    lines.Add(mLine);
                                }
                            }

                            this.chartPanels[panelName].TrendLineSeriesList = lines;
                        }
                    }
                    break;
                // Mirrors the KLine case, except that no column name is treated specially: any
                // column whose origin is another panel triggers the sweep.
                case "Volume":
                    if (this.selectedObject is CandleStickSeries)
                    {
                        this.chartPanels[panelName].RemoveCandleStickSeries(this.selectedObject as CandleStickSeries);
                    }
                    else if (this.selectedObject is ColumnSeries)
                    {
                        ColumnSeries selectedColumn = this.selectedObject as ColumnSeries;
                        string oPanelName = selectedColumn.OriginalPanelName;
                        // A column native to the Volume panel, such as its own Vol bars, is
                        // removed alone.
                        if (oPanelName == panelName)
                        {
                            this.chartPanels[panelName].RemoveColumnSeries(selectedColumn);
                        }
                        else
                        {   //删除显示在副图中主图的序列
                            // Removes every series here that shares the carried-over column's
                            // origin panel.
                            oPanelName = selectedColumn.OriginalPanelName;
                            List<CandleStickSeries> candles = new List<CandleStickSeries>();
                            List<ColumnSeries> columns = new List<ColumnSeries>();
                            List<TrendLineSeries> lines = new List<TrendLineSeries>();

                            foreach (CandleStickSeries candle in this.chartPanels[panelName].CandleStickSeriesList)
                            {
                                if (candle.OriginalPanelName != oPanelName)
                                {
                                    candles.Add(candle);
                                }
                            }

                            this.chartPanels[panelName].CandleStickSeriesList = candles;

                            foreach (ColumnSeries mColumn in this.chartPanels[panelName].ColumnSeriesList)
                            {
                                if (mColumn.OriginalPanelName != oPanelName)
                                {
                                    columns.Add(mColumn);
                                }
                            }

                            this.chartPanels[panelName].ColumnSeriesList = columns;

                            foreach (TrendLineSeries line in this.chartPanels[panelName].TrendLineSeriesList)
                            {
                                if (line.OriginalPanelName != oPanelName)
                                {
                                    lines.Add(line);
                                }
                            }

                            this.chartPanels[panelName].TrendLineSeriesList = lines;
                        }
                    }
                    else
                    {
                        TrendLineSeries selectedLine = this.selectedObject as TrendLineSeries;
                        string oPanelName = selectedLine.OriginalPanelName;
                        if (oPanelName == panelName)
                        {	//MAVOL5
                            // Native volume lines are named MAVOL plus their period, so five
                            // characters are skipped: MAVOL20 gives Substring(5, 2) = 20, which is
                            // then removed from Periods.
                            int index = Convert.ToInt32(selectedLine.TrendLineName.Substring(5, selectedLine.TrendLineName.Length - 5));
                            this.chartPanels[panelName].Periods.Remove(index);
                            this.chartPanels[panelName].RemoveTrendLineSeries(selectedLine);
                        }
                        else
                        {   //删除显示在副图中主图的序列
                            // Same origin-based sweep for a trend line carried over from another
                            // panel.
                            oPanelName = selectedLine.OriginalPanelName;
                            List<CandleStickSeries> candles = new List<CandleStickSeries>();
                            List<ColumnSeries> columns = new List<ColumnSeries>();
                            List<TrendLineSeries> lines = new List<TrendLineSeries>();

                            foreach (CandleStickSeries candle in this.chartPanels[panelName].CandleStickSeriesList)
                            {
                                if (candle.OriginalPanelName != oPanelName)
                                {
                                    candles.Add(candle);
                                }
                            }

                            this.chartPanels[panelName].CandleStickSeriesList = candles;

                            foreach (ColumnSeries column in this.chartPanels[panelName].ColumnSeriesList)
                            {
                                if (column.OriginalPanelName != oPanelName)
                                {
                                    columns.Add(column);
                                }
                            }

                            this.chartPanels[panelName].ColumnSeriesList = columns;

                            foreach (TrendLineSeries mLine in this.chartPanels[panelName].TrendLineSeriesList)
                            {
                                if (mLine.OriginalPanelName != oPanelName)
                                {
                                    lines.Add(mLine);
                                }
                            }

                            this.chartPanels[panelName].TrendLineSeriesList = lines;
                        }
                    }
                    break;
                // For any other panel, a candle is still removed by itself. A selected column or
                // trend line removes every series sharing its OriginalPanelName, including the
                // panel's native series when the selection is native too.
                default:
                    if (this.selectedObject is CandleStickSeries)
                    {
                        this.chartPanels[panelName].RemoveCandleStickSeries(this.selectedObject as CandleStickSeries);
                    }
                    else
                    {
                        // Any selection that is not a column is read as a trend line to obtain its
                        // origin.
                        string oPanelName = string.Empty;
                        if (this.selectedObject is ColumnSeries)
                        {
                            oPanelName = (this.selectedObject as ColumnSeries).OriginalPanelName;
                        }
                        else
                        {
                            oPanelName = (this.selectedObject as TrendLineSeries).OriginalPanelName;
                        }
                        // Only series from other origins survive. For example, selecting one
                        // native line on a panel whose series all share that panel's name empties
                        // the panel.
                        List<CandleStickSeries> candles = new List<CandleStickSeries>();
                        List<ColumnSeries> columns = new List<ColumnSeries>();
                        List<TrendLineSeries> lines = new List<TrendLineSeries>();

                        foreach (CandleStickSeries candle in this.chartPanels[panelName].CandleStickSeriesList)
                        {
                            if (candle.OriginalPanelName != oPanelName)
                            {
                                candles.Add(candle);
                            }
                        }

                        this.chartPanels[panelName].CandleStickSeriesList = candles;

                        foreach (ColumnSeries column in this.chartPanels[panelName].ColumnSeriesList)
                        {
                            if (column.OriginalPanelName != oPanelName)
                            {
                                columns.Add(column);
                            }
                        }

                        this.chartPanels[panelName].ColumnSeriesList = columns;

                        foreach (TrendLineSeries line in this.chartPanels[panelName].TrendLineSeriesList)
                        {
                            if (line.OriginalPanelName != oPanelName)
                            {
                                lines.Add(line);
                            }
                        }

                        this.chartPanels[panelName].TrendLineSeriesList = lines;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds a new indicator-introduction form for the panel under the cursor and stores it in
        /// indicatorIForm, replacing the previous reference; an earlier form is not closed here.
        /// </summary>
        private void Introduce_Click(object sender, EventArgs eventArgs)
        {
            KeyValuePair<Point, bool> pointAndInBounds = GetCrossCurvePoint();

            indicatorIForm = new NewIndicatorIntroductionForm(this, GetChartPanelName(pointAndInBounds.Key.Y));
            indicatorIForm.Show();
        }

        /// <summary>
        /// Keeps at most one superposed-stock form referenced: a live earlier form is closed before
        /// a fresh one is built from h5 and this chart.
        /// </summary>
        private void Superposed_Click(object sender, EventArgs eventArgs)
        {
            // The IsDisposed test skips Close for a form that has already been disposed.
            if (superposedSForm != null && !superposedSForm.IsDisposed)
            {
                superposedSForm.Close();
            }

            superposedSForm = new NewSuperposedStockForm(this.h5, this);
            superposedSForm.Show();
        }

        /// <summary>
        /// Leaves superposed mode: it clears the flag and the collection, removes every candle
        /// series marked IsSuperposed from every panel, then rescales and redraws.
        /// </summary>
        private void Cancle_Click(object sender, EventArgs eventArgs)
        {
            this.IsSuperposedState = false;
            this.superposedStockCollection.Clear();

            foreach (ChartPanel cp in this.chartPanels.Values)
            {
                // Filtering into a new list and then assigning it avoids changing
                // CandleStickSeriesList during the foreach.
                List<CandleStickSeries> stocks = new List<CandleStickSeries>();
                foreach (CandleStickSeries stock in cp.CandleStickSeriesList)
                {
                    if (!stock.IsSuperposed)
                    {
                        stocks.Add(stock);
                    }
                }
                cp.CandleStickSeriesList = stocks;
            }

            // Max and min are recomputed before drawing, so the drawn scale reflects only the
            // remaining series.
            this.SetVisiblePanelMaxAndMin();
            this.DrawKLineChart();
        }

        /// <summary>
        /// Empty body: a click routed here changes no state.
        /// </summary>
        private static void NoActionMenuItem1_Click(object sender, EventArgs eventArgs)
        {
        }

        private static void NoActionMenuItem2_Click(object sender, EventArgs eventArgs)
        {
        }

        private static void NoActionMenuItem3_Click(object sender, EventArgs eventArgs)
        {
        }

        private static void NoActionMenuItem4_Click(object sender, EventArgs eventArgs)
        {
        }

        private sealed partial class ContextMenuHandlers
        {
            /// <summary>
            /// Menu items that the handlers read and check or uncheck. They must be assigned before
            /// any handler runs, because each handler uses its group's items without a null check.
            /// </summary>
            public ToolStripMenuItem optionalShareTMSI;
            public ToolStripMenuItem timePeriodTSMI;
            public ToolStripMenuItem fiveMinuterTSMI;
            public ToolStripMenuItem fifteenMinuterTSMI;
            public ToolStripMenuItem thirtyMinuterTSMI;
            public ToolStripMenuItem sixtyMinuterTSMI;
            public ToolStripMenuItem dayTSMI;
            public ToolStripMenuItem weekTSMI;
            public ToolStripMenuItem monthTSMI;
            public ToolStripMenuItem coordinateSwitchTSMI;
            public ToolStripMenuItem ordinaryCoordinateTSMI;
            public ToolStripMenuItem percentCoordinateTSMI;
            public ToolStripMenuItem logCoordinateTSMI;
            public ToolStripMenuItem multipleImagesTSMI;
            public ToolStripMenuItem oneImageTSMI;
            public ToolStripMenuItem twoImagesTSMI;
            public ToolStripMenuItem threeImagesTSMI;
            public ToolStripMenuItem fourImagesTSMI;
            public ToolStripMenuItem fiveImagesTSMI;
            public ToolStripMenuItem sixImagesTSMI;
            /// <summary>
            /// The chart whose fields and methods every handler reads and changes; the handlers
            /// keep no state of their own beyond these references.
            /// </summary>
            public NewKLineChart chart;

            /// <summary>
            /// Doubles each single quote so the text can sit inside a SQL string literal: a'b
            /// becomes a''b. Null becomes an empty string, so the statement always gets a value.
            /// </summary>
            private static string EscapeSqlText(string text)
            {
                return text == null ? string.Empty : text.Replace("'", "''");
            }

            #region 顺序序列的右键菜单单击事件1
            /// <summary>
            /// 加入自选股
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void OptionalShareTSMI_Click(object sender, EventArgs eventArgs)
            {
                string strCommant = string.Empty;

                // Opens the local Quotation.db3 store, which serves both the insert and the delete
                // below.
                SQLiteDataHandler sqliteDataHandler = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD_PLACEHOLDER");
                // The item's caption decides the action: the add caption inserts a row, and any
                // other caption deletes the stock's row.
                if ("加入自选股" == optionalShareTMSI.Text)
                {
                    // Running sum of daily volumes. It is a ulong, so the later division is
                    // integer division and a divided result always ends in .000 when formatted.
                    ulong iTempTotalVolume = 0;

                    string FiveMinTotalVolume;//近五日每分钟平均成交量

                    // On a daily chart the bars are already loaded in kLines; for other periods,
                    // daily bars are fetched separately below.
                    if (this.chart.currentKType == KType.K_DAY)
                    {
                        // Whenever there are two or more bars, the newest bar is skipped, and up
                        // to five bars before it are averaged.
                        if (this.chart.kLines.Count <= 5)
                        {
                            if (this.chart.kLines.Count == 0)
                            {
                                FiveMinTotalVolume = "0.000";
                            }
                            else
                            {
                                // A single bar is used as it is: formatted, but not divided.
                                if (1 == this.chart.kLines.Count)
                                {
                                    FiveMinTotalVolume = string.Format("{0:0.000}", this.chart.kLines[0].TotalVolume);
                                }
                                else
                                {
                                    // With 2 to 5 bars, indices Count-2 down to 0 are summed,
                                    // which is Count-1 bars in all.
                                    for (int i = this.chart.kLines.Count - 2; i >= 0; i--)
                                    {
                                        iTempTotalVolume += this.chart.kLines[i].TotalVolume;
                                    }
                                    // The divisor is the bar count times the last element of
                                    // intervalMinuterCapacity. For example, 4 bars and a last
                                    // element of 100 give 400, and a sum of 1,000,250 yields 2500,
                                    // shown as 2500.000.
                                    FiveMinTotalVolume = string.Format("{0:0.000}", iTempTotalVolume / (Convert.ToUInt64((this.chart.kLines.Count - 1) * this.chart.intervalMinuterCapacity[this.chart.intervalMinuterCapacity.Length - 1])));
                                }
                            }
                        }
                        else
                        {
                            // With more than five bars, exactly five are summed: for a Count of 8,
                            // the loop reads indices 6, 5, 4, 3 and 2.
                            for (int i = this.chart.kLines.Count - 2; i >= this.chart.kLines.Count - 6; i--)
                            {
                                iTempTotalVolume += this.chart.kLines[i].TotalVolume;
                            }
                            // Divides by five bars times the same last element of
                            // intervalMinuterCapacity.
                            FiveMinTotalVolume = string.Format("{0:0.000}", iTempTotalVolume / (Convert.ToUInt64(5 * this.chart.intervalMinuterCapacity[this.chart.intervalMinuterCapacity.Length - 1])));
                        }
                    }
                    else
                    {
                        // Asks for six daily bars, one more than the five averaged, because the
                        // newest bar is again left out.
                        int kLinesCount = 6;
                        // Stock info is looked up by the chart's market type and stock code.
                        IStockInfo stockInfo = this.chart.h5.GetStockInfo(this.chart.correspondingStockCodeInfo.MarketType, this.chart.stockCode, false);

                        // A null result gives a zero average.
                        IKInfo finishedKInfo = stockInfo.GetKInfo(KType.K_DAY, 1, 0, ref kLinesCount, null, -1);
                        if (finishedKInfo == null)
                        {
                            FiveMinTotalVolume = "0.000";
                        }
                        else
                        {
                            // kLinesCount is passed by ref and read afterwards as the number of
                            // bars to use; the code below handles any value from zero upward.
                            finishedKInfo.GetKLine(KType.K_DAY, 0, 0, ref kLinesCount);

                            if (kLinesCount <= 5)
                            {
                                if (kLinesCount == 0)
                                {
                                    FiveMinTotalVolume = "0.000";
                                }
                                else if (kLinesCount == 1)
                                {
                                    // Unlike the daily-chart path, a lone bar's volume goes
                                    // through Convert.ToString, so it has no .000 suffix.
                                    FiveMinTotalVolume = Convert.ToString(finishedKInfo.GetKLineByIndex(0).TotalVolume);
                                }
                                else
                                {
                                    // Same window as the daily path, read through GetKLineByIndex.
                                    for (int i = kLinesCount - 2; i >= 0; i--)
                                    {
                                        iTempTotalVolume += finishedKInfo.GetKLineByIndex(i).TotalVolume;
                                    }
                                    FiveMinTotalVolume = string.Format("{0:0.000}", iTempTotalVolume / (Convert.ToUInt64((kLinesCount - 1) * this.chart.intervalMinuterCapacity[this.chart.intervalMinuterCapacity.Length - 1])));
                                }
                            }
                            else
                            {
                                // Five bars before the newest, read through GetKLineByIndex, as on
                                // the daily path.
                                for (int i = kLinesCount - 2; i >= kLinesCount - 6; i--)
                                {
                                    iTempTotalVolume += finishedKInfo.GetKLineByIndex(i).TotalVolume;
                                }

                                FiveMinTotalVolume = string.Format("{0:0.000}", iTempTotalVolume / (Convert.ToUInt64(5 * this.chart.intervalMinuterCapacity[this.chart.intervalMinuterCapacity.Length - 1])));
                            }
                        }
                    }

                    // Row values are the escaped stock ID and name, the average string, and the
                    // trading date written as the year followed by a two-digit month and day, so
                    // month 3 and day 7 end in 0307.
                    strCommant = "Insert Into OptionalStocks (代码, 名称, HistoryFiveAverageTradedVolume, TradedDate) Values ('" +
                        EscapeSqlText(this.chart.correspondingStockCodeInfo.StockID) + "','" + EscapeSqlText(this.chart.correspondingStockCodeInfo.StockName) + "', '" +
                        FiveMinTotalVolume + "', '" + Convert.ToString(this.chart.currentTradingTime.Year) +
                        String.Format("{0:D2}", this.chart.currentTradingTime.Month) + String.Format("{0:D2}", this.chart.currentTradingTime.Day) + "')";

                    sqliteDataHandler.ExecuteNonQuery(strCommant);
                }
                else
                {
                    // Removal is keyed by stock ID only.
                    strCommant = "Delete From  OptionalStocks Where 代码 = '" + EscapeSqlText(this.chart.correspondingStockCodeInfo.StockID) + "'";

                    sqliteDataHandler.ExecuteNonQuery(strCommant);
                }
            }
            #endregion 顺序序列的右键菜单单击事件1

            #region 分时图的右键菜单单击事件2

            /// <summary>
            /// 五分钟
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void FiveMinuterTSMI_Click(object sender, EventArgs eventArgs)
            {
                //第一步：判断当前类型是否为5分钟图表，
                if ((KType.K_5MIN) == this.chart.currentKType)
                {
                    // Already on five-minute bars: nothing is reloaded and the menu stays
                    // unchanged.
                    return;
                }

                //开始刷新必须把十字光标的位置返回第一个序列的最后点 
                this.chart.crossCurveIndex = 0;

                // The new type is stored first because ChangeKPeriodType takes no argument, so it
                // can only see the new period through the chart's fields.
                this.chart.currentKType = KType.K_5MIN;
                this.chart.ChangeKPeriodType();

                // The check marks move only if currentKType still holds the new type after
                // ChangeKPeriodType returns.
                if ((KType.K_5MIN) == this.chart.currentKType)
                {
                    // The foreach casts every drop-down entry to ToolStripMenuItem, so the group
                    // must hold no other item type. Clearing all entries before checking one
                    // leaves a single checked period.
                    foreach (ToolStripMenuItem ts in this.timePeriodTSMI.DropDownItems)
                    {
                        ts.Checked = false;
                    }
                    this.fiveMinuterTSMI.Checked = true;
                }
            }

            /// <summary>
            /// 15分钟
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void FifteenMinuterTSMI_Click(object sender, EventArgs eventArgs)
            {
                //第一步：判断当前类型是否为15分钟图表，
                if ((KType.K_15MIN) == this.chart.currentKType)
                {
                    return;
                }
                //开始刷新必须把十字光标的位置返回第一个序列的最后点
                this.chart.crossCurveIndex = 0;

                // Same order as the five-minute handler: store the type, rebuild, then update the
                // check marks if the type held.
                this.chart.currentKType = KType.K_15MIN;
                this.chart.ChangeKPeriodType();

                if ((KType.K_15MIN) == this.chart.currentKType)
                {
                    foreach (ToolStripMenuItem ts in this.timePeriodTSMI.DropDownItems)
                    {
                        ts.Checked = false;
                    }
                    this.fifteenMinuterTSMI.Checked = true;
                }
            }

            /// <summary>
            /// 30分钟
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void ThirtyMinuterTSMI_Click(object sender, EventArgs eventArgs)
            {
                //第一步：判断当前类型是否为30分钟图表，
                if ((KType.K_30MIN) == this.chart.currentKType)
                {
                    return;
                }
                //开始刷新必须把十字光标的位置返回第一个序列的最后点
                this.chart.crossCurveIndex = 0;

                this.chart.currentKType = KType.K_30MIN;
                // Store the 30-minute type before the argument-less rebuild.
                this.chart.ChangeKPeriodType();

                if ((KType.K_30MIN) == this.chart.currentKType)
                {
                    foreach (ToolStripMenuItem ts in this.timePeriodTSMI.DropDownItems)
                    {
                        ts.Checked = false;
                    }
                    this.thirtyMinuterTSMI.Checked = true;
                }
            }

            /// <summary>
            /// 60分钟
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void SixtyMinuterTSMI_Click(object sender, EventArgs eventArgs)
            {
                //第一步：判断当前类型是否为60分钟图表，
                if ((KType.K_60MIN) == this.chart.currentKType)
                {
                    return;
                }
                //开始刷新必须把十字光标的位置返回第一个序列的最后点
                this.chart.crossCurveIndex = 0;

                this.chart.currentKType = KType.K_60MIN;
                // Store the 60-minute type before the argument-less rebuild.
                this.chart.ChangeKPeriodType();

                if ((KType.K_60MIN) == this.chart.currentKType)
                {
                    foreach (ToolStripMenuItem ts in this.timePeriodTSMI.DropDownItems)
                    {
                        ts.Checked = false;
                    }
                    this.sixtyMinuterTSMI.Checked = true;
                }
            }

            /// <summary>
            /// 日线
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void DayTSMI_Click(object sender, EventArgs eventArgs)
            {
                //第一步：判断当前类型是否为日线图表，
                if ((KType.K_DAY) == this.chart.currentKType)
                {
                    return;
                }
                //开始刷新必须把十字光标的位置返回第一个序列的最后点
                this.chart.crossCurveIndex = 0;

                this.chart.currentKType = KType.K_DAY;
                // Store the daily type before the argument-less rebuild.
                this.chart.ChangeKPeriodType();

                if ((KType.K_DAY) == this.chart.currentKType)
                {
                    foreach (ToolStripMenuItem ts in this.timePeriodTSMI.DropDownItems)
                    {
                        ts.Checked = false;
                    }
                    this.dayTSMI.Checked = true;
                }
            }

            /// <summary>
            /// 周线
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void WeekTSMI_Click(object sender, EventArgs eventArgs)
            {
                //1第一步：判断当前类型是否为周线图表，
                if ((KType.K_WEEK) == this.chart.currentKType)
                {
                    return;
                }
                //2开始刷新必须把十字光标的位置返回第一个序列的最后点 
                this.chart.crossCurveIndex = 0;

                this.chart.currentKType = KType.K_WEEK;
                // Store the weekly type before the argument-less rebuild.
                this.chart.ChangeKPeriodType();

                if ((KType.K_WEEK) == this.chart.currentKType)
                {
                    foreach (ToolStripMenuItem ts in this.timePeriodTSMI.DropDownItems)
                    {
                        ts.Checked = false;
                    }
                    this.weekTSMI.Checked = true;
                }
            }

            /// <summary>
            /// 月线
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void MonthTSMI_Click(object sender, EventArgs eventArgs)
            {
                //第一步：判断当前类型是否为月线图表，
                if ((KType.K_MONTH) == this.chart.currentKType)
                {
                    return;
                }

                //开始刷新必须把十字光标的位置返回第一个序列的最后点
                this.chart.crossCurveIndex = 0;

                this.chart.currentKType = KType.K_MONTH;
                // Store the monthly type before the argument-less rebuild.
                this.chart.ChangeKPeriodType();

                if ((KType.K_MONTH) == this.chart.currentKType)
                {
                    foreach (ToolStripMenuItem ts in this.timePeriodTSMI.DropDownItems)
                    {
                        ts.Checked = false;
                    }
                    this.monthTSMI.Checked = true;
                }
            }

            /// <summary>
            /// 普通坐标
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void OrdinaryCoordinateTSMI_Click(object sender, EventArgs eventArgs)
            {
                // The three coordinate flags are kept mutually exclusive: each coordinate handler
                // sets one of them true and the other two false. Only the flags and check marks
                // change here.
                this.chart.isOrdinaryCoordinate = true;
                this.chart.isPercentageCoordinate = false;
                this.chart.isLogCoordinate = false;

                foreach (ToolStripMenuItem ts in this.coordinateSwitchTSMI.DropDownItems)
                {
                    ts.Checked = false;
                }
                this.ordinaryCoordinateTSMI.Checked = true;
            }

            /// <summary>
            /// 百分比坐标
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void PercentCoordinateTSMI_Click(object sender, EventArgs eventArgs)
            {
                // Percentage mode: only this flag is left true.
                this.chart.isOrdinaryCoordinate = false;
                this.chart.isPercentageCoordinate = true;
                this.chart.isLogCoordinate = false;

                foreach (ToolStripMenuItem ts in this.coordinateSwitchTSMI.DropDownItems)
                {
                    ts.Checked = false;
                }
                this.percentCoordinateTSMI.Checked = true;
            }

            /// <summary>
            /// 对数坐标
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void LogCoordinateTSMI_Click(object sender, EventArgs eventArgs)
            {
                // Logarithmic mode: only this flag is left true.
                this.chart.isOrdinaryCoordinate = false;
                this.chart.isPercentageCoordinate = false;
                this.chart.isLogCoordinate = true;

                foreach (ToolStripMenuItem ts in this.coordinateSwitchTSMI.DropDownItems)
                {
                    ts.Checked = false;
                }
                this.logCoordinateTSMI.Checked = true;
            }

            /// <summary>
            /// 单图显示
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void OneImageTSMI_Click(object sender, EventArgs eventArgs)
            {
                // With a single panel already shown, nothing is rebuilt, whichever panel that is.
                if (this.chart.chartPanels.Count == 1)
                {
                    return;
                }

                // Both panel collections are emptied and rebuilt from scratch, so indicator series
                // and earlier deletions on the old panels are gone.
                this.chart.aidedChartPanels.Clear();
                this.chart.chartPanels.Clear();
                // The lone KLine panel gets 100 for the value that the two-panel layout splits
                // into 60 and 40.
                this.chart.AddChartPanel("KLine", 100, 20, 20, 20, 20, true, true, false);

                // The series are rebuilt from the chart's stored kLines and closePrices, with no
                // new data request.
                this.chart.AddCandleStickSeries(this.chart.kLines, "KLine", "KLine", this.chart.correspondingStockCodeInfo);

                int i = 0;
                // i walks ColorCollection from index 0, so MA5 through MA60 take the panel's first
                // five colors in order.
                this.chart.AddSimpleMovingAverageTrendLine("KLine", "MA5", this.chart.closePrices, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 5);
                this.chart.AddSimpleMovingAverageTrendLine("KLine", "MA10", this.chart.closePrices, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 10);
                this.chart.AddSimpleMovingAverageTrendLine("KLine", "MA20", this.chart.closePrices, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 20);
                this.chart.AddSimpleMovingAverageTrendLine("KLine", "MA30", this.chart.closePrices, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 30);
                this.chart.AddSimpleMovingAverageTrendLine("KLine", "MA60", this.chart.closePrices, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 60);

                // Periods must list the same numbers as the MA lines, because Delete_Click parses
                // a deleted line's name and removes that number from this list.
                this.chart.chartPanels["KLine"].Periods = new List<int>(new int[] { 5, 10, 20, 30, 60 });

                // No indicator panel remains, so the current indicator name is cleared.
                this.chart.currentIndicatorName = string.Empty;

                // The scale is computed for the new panels before drawing.
                this.chart.SetVisiblePanelMaxAndMin();

                this.chart.DrawKLineChart();

                // Same check-mark update as the period handlers, applied to the layout group.
                foreach (ToolStripMenuItem ts in this.multipleImagesTSMI.DropDownItems)
                {
                    ts.Checked = false;
                }
                this.oneImageTSMI.Checked = true;
            }

            /// <summary>
            /// 两图K线
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="eventArgs"></param>
            public void TwoImagesTSMI_Click(object sender, EventArgs eventArgs)
            {
                // With two panels already shown, nothing is rebuilt.
                if (this.chart.chartPanels.Count == 2)
                {
                    return;
                }
                // Both collections are cleared, so the layout is rebuilt from nothing, as in the
                // one-panel handler.
                this.chart.chartPanels.Clear();
                this.chart.aidedChartPanels.Clear();

                // KLine and Volume take 60 and 40, which add up to the 100 the one-panel layout
                // gives KLine.
                this.chart.AddChartPanel("KLine", 60, 20, 20, 20, 0, true, true, false);
                this.chart.AddChartPanel("Volume", 40, 20, 0, 0, 20, true, true, false);

                int i = 0;
                // The candle series is kept so the volume column can be linked to it.
                CandleStickSeries candle = this.chart.AddCandleStickSeries(this.chart.kLines, "KLine", "KLine", this.chart.correspondingStockCodeInfo);
                this.chart.AddSimpleMovingAverageTrendLine("KLine", "MA5", this.chart.closePrices, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 5);
                this.chart.AddSimpleMovingAverageTrendLine("KLine", "MA10", this.chart.closePrices, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 10);
                this.chart.AddSimpleMovingAverageTrendLine("KLine", "MA20", this.chart.closePrices, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 20);
                this.chart.AddSimpleMovingAverageTrendLine("KLine", "MA30", this.chart.closePrices, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 30);
                this.chart.AddSimpleMovingAverageTrendLine("KLine", "MA60", this.chart.closePrices, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 60);

                this.chart.chartPanels["KLine"].Periods = new List<int>(new int[] { 5, 10, 20, 30, 60 });

                // Colors restart at 0, so MAVOL5, MAVOL10 and MAVOL20 reuse the first three
                // colors, taken from the KLine panel's ColorCollection.
                i = 0;

                // The volume column is named Vol, the name Delete_Click treats specially on the
                // KLine panel; it plots tradeVolumes against times.
                ColumnSeries column = this.chart.AddColumnSeries("Volume", "Vol", this.chart.tradeVolumes, this.chart.times);
                // RelatedCandleStickSeries ties the volume bars to the candle series built above.
                column.RelatedCandleStickSeries = candle;
                this.chart.AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", this.chart.tradeVolumes, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 5);
                this.chart.AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", this.chart.tradeVolumes, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 10);
                this.chart.AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", this.chart.tradeVolumes, new Pen(this.chart.chartPanels["KLine"].ColorCollection[i++], .1f), 20);
                // The Volume periods mirror the three MAVOL lines for the same reason as the KLine
                // periods.
                this.chart.chartPanels["Volume"].Periods = new List<int>(new int[] { 5, 10, 20 });

                // Volume is recorded as the current indicator to match the new second panel.
                this.chart.currentIndicatorName = "Volume";

                // Marks the first menu entry named Volume as selected and stores its ID. If there
                // is no such entry, selectedMenuItemID keeps its old value.
                foreach (UseMenuItem umi in this.chart.indicatorMenuItems)
                {
                    if (umi.MenuItemName == "Volume")
                    {
                        umi.IsSelected = true;
                        this.chart.selectedMenuItemID = umi.MenuItemID;
                        break;
                    }
                }

                // Rescale first, then draw, as in the one-panel layout.
                this.chart.SetVisiblePanelMaxAndMin();

                this.chart.DrawKLineChart();

                foreach (ToolStripMenuItem ts in this.multipleImagesTSMI.DropDownItems)
                {
                    ts.Checked = false;
                }
                this.twoImagesTSMI.Checked = true;
            }
            #endregion 分时图的右键菜单单击事件2
        }
    }
}
