/*
 * Builds the chart's right-click menu and connects each entry, through lambda click handlers, to
 * state the chart shares across its partial class. InitContextMenuStrip creates every item once
 * and adds it to ContextMenuStrip. The handlers run later, on click, and read or change fields
 * such as currentKType, crossCurveIndex, chartPanels, selectedObject, the coordinate flags and the
 * open form fields. They then call chart methods like ChangeKPeriodType, SetVisiblePanelMaxAndMin,
 * DrawKLineChart or Refresh so the change takes effect. The watchlist entry writes to a SQLite
 * table and to GlobalData's list and DataTable in the same click. Grouped entries (period,
 * coordinate, layout) uncheck their siblings before checking themselves, and EscapeSqlText doubles
 * quotes in text pasted into SQL.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using System.Data;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Communication;
using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// K线图类
    /// </summary>
    public partial class KLineChart : QuoteChart
    {
         #region 初始化鼠标右键菜单项

        /// <summary>
        /// 初始化右键菜单项
        /// </summary>
        private void InitContextMenuStrip()
        {
            // The try covers only building and wiring the menu. The lambdas run later, on click,
            // outside this block, so an exception thrown inside a handler is not caught or logged
            // here.
            try
            {
                // 加入/移除自选股的菜单项
                ToolStripMenuItem optionalShareTMSI = new ToolStripMenuItem();
                // Chooses add or delete from the item's current Text. Only the exact text "加入自选"
                // takes the add path, and any other text deletes. This handler never changes Text
                // itself.
                optionalShareTMSI.Click += (sender, eventArgs) =>
                {
                    string strSQLCmd = string.Empty;
                    // Each click opens a new handler on the same database file, and both branches
                    // use it.
                    SQLiteDataHandler _SqliteDataHandler = new SQLiteDataHandler("Quotation.db3", "DB_KEY_PLACEHOLDER");

                    if (optionalShareTMSI.Text == "加入自选")
                    {
                        // Stays empty for every period other than day, so on non-day charts the
                        // row is stored with an empty average.
                        string HistoryFiveAverageTradedVolume;
                        ulong totalVolume = 0;
                        HistoryFiveAverageTradedVolume = "";
                        // On the day period, averages volume over up to five bars before the last
                        // one. The last bar in kLines is left out of every sum below.
                        if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_DAY == currentKType)
                        {
                            
                            // With five bars or fewer, every bar except the last is summed. For
                            // example, with Count 4 the loop adds indices 2, 1 and 0, and the
                            // divisor is 3 times the last element of intervalMinuterCapacity.
                            if (kLines.Count <=  5)
                            {
                                // With Count 1 the loop starts at -1 and with Count 0 at -2, so it
                                // adds nothing. Both cases are handled just below without any
                                // division.
                                for (int index = kLines.Count - 2; index >= 0; index--)
                                {
                                    totalVolume += kLines[index].TotalVolume;
                                }
                                // With no bars the text is fixed. With one bar, that bar's own
                                // volume is used undivided, because there is no earlier bar to
                                // average.
                                if (kLines.Count == 0)
                                    HistoryFiveAverageTradedVolume = "0.000";
                                else if (kLines.Count == 1)
                                    HistoryFiveAverageTradedVolume = string.Format("{0:0.000}", kLines[0].TotalVolume);
                                else
                                {
                                    // A non-positive divisor ends the whole click handler with
                                    // return, so nothing is written to the table, to
                                    // OptionalStocksDT or to optionCode.
                                    if (((kLines.Count - 1) *intervalMinuterCapacity[intervalMinuterCapacity.Length - 1]) <= 0)
                                        return;
                                    // Both operands are ulong, so the quotient is a whole number
                                    // and the three decimals of the format print as zeros. For
                                    // example, 9000 over 3 × 1 gives "3000.000".
                                    HistoryFiveAverageTradedVolume = string.Format("{0:0.000}", totalVolume / Convert.ToUInt64((kLines.Count - 1) * intervalMinuterCapacity[intervalMinuterCapacity.Length - 1]));
                                }
                            }

                            else
                            {
                                // With more than five bars, the loop covers indices Count-2 down
                                // to Count-6, which is exactly five bars. For example, with Count
                                // 10 it adds bars 8, 7, 6, 5 and 4, and the divisor is 5 times the
                                // last capacity element.
                                for (int index = kLines.Count - 2; index >= kLines.Count - 6; index--)
                                {
                                    totalVolume += kLines[index].TotalVolume;
                                }
                                // Same guard as the short case: a non-positive last capacity
                                // element ends the handler before any write happens.
                                if (intervalMinuterCapacity[intervalMinuterCapacity.Length - 1] <= 0)
                                    return;
                                HistoryFiveAverageTradedVolume = string.Format("{0:0.000}", totalVolume / Convert.ToUInt64(5 * intervalMinuterCapacity[intervalMinuterCapacity.Length - 1]));
                            }
                        }


                        // The new row's ID is the largest stored ID plus one, read before the
                        // insert.
                        string strsql = " Select Max(ID) As MaxID From optionalstocks ";
                        DataTable dt = _SqliteDataHandler.ExecuteDataTable(strsql);
                        int ID = 0;
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // On an empty table MAX returns NULL, which is read back as DBNull
                            // with an empty string form. ID then stays 0 and the first row gets ID
                            // 1.
                            if (dt.Rows[0]["MaxID"].ToString() != "")
                            {
                                ID = Convert.ToInt32(dt.Rows[0]["MaxID"]);
                            }
                        }
                        
                        // The row is added to the shared in-memory table before the SQL insert
                        // runs. This table's columns are StockID and StockName, while the SQL
                        // table stores the same values under 代码 and 名称.
                        DataRow newRow = GlobalData.OptionalStocksDT.NewRow();
                        newRow["ID"] = ID + 1;
                        newRow["StockID"] = correspondingStockCodeInfo.StockID;
                        newRow["StockName"] = correspondingStockCodeInfo.StockName;

                        GlobalData.OptionalStocksDT.Rows.Add(newRow);
                        // Code and name are escaped. The average text and the date are built here
                        // from numbers. TradedDate is the year followed by the month and day
                        // padded to two digits, so month 3 becomes "03" and the value has eight
                        // characters for a four-digit year.
                        strSQLCmd = " Insert Into OptionalStocks (ID, 代码, 名称, HistoryFiveAverageTradedVolume, TradedDate) Values ("+(ID+1) +", '"
                    + EscapeSqlText(correspondingStockCodeInfo.StockID) + "', '" + EscapeSqlText(correspondingStockCodeInfo.StockName) + "','"+ HistoryFiveAverageTradedVolume +"', '"       
                        + Convert.ToString(currentTradingTime.Year) + string.Format("{0:D2}", currentTradingTime.Month)
                        + string.Format("{0:D2}", currentTradingTime.Day) + "')";
                        // If this call throws, the exception leaves the handler, and the row
                        // already added to OptionalStocksDT stays there.
                        _SqliteDataHandler.ExecuteNonQuery(strSQLCmd);
                        // The Contains check keeps optionCode free of duplicates when the same
                        // code is added more than once.
                        if (!GlobalData.optionCode.Contains(correspondingStockCodeInfo.StockID))
                            GlobalData.optionCode.Add(correspondingStockCodeInfo.StockID);
                    }
                    else
                    {
                        // Deletes every stored row with this code, so rows from repeated adds all
                        // go at once.
                        strSQLCmd = "Delete From  OptionalStocks Where 代码 = '" + EscapeSqlText(correspondingStockCodeInfo.StockID) + "'";
                        _SqliteDataHandler.ExecuteNonQuery(strSQLCmd);
                        // When the code is absent, the list is left unchanged.
                        if (GlobalData.optionCode.Contains(correspondingStockCodeInfo.StockID))
                            GlobalData.optionCode.Remove(correspondingStockCodeInfo.StockID);
                        // Compares the string form of each row's StockID with the current code and
                        // removes matching rows from the shared DataTable.
                        for (int i = 0; i < GlobalData.OptionalStocksDT.Rows.Count;i++ )
                        {
                            if (GlobalData.OptionalStocksDT.Rows[i]["StockID"].ToString().Equals(correspondingStockCodeInfo.StockID))
                            {
                                GlobalData.OptionalStocksDT.Rows.RemoveAt(i);
                            }
                        }
                    }
                    
                };
                // Added first, so the watchlist entry is the top item of the menu.
                ContextMenuStrip.Items.Add(optionalShareTMSI);

                // 分析周期菜单项
                ToolStripMenuItem timePeriodTSMI = new ToolStripMenuItem();
                // Each period child below follows the same pattern with its own RequestNo value:
                // ignore a click on the current period, reset the cross-curve, switch, reload,
                // then move the check mark.
                timePeriodTSMI.Text = "分析周期";
                // 1分钟
                ToolStripMenuItem oneMinuterTSMI = new ToolStripMenuItem();
                oneMinuterTSMI.Text = "1分钟";
                oneMinuterTSMI.Click += (sender, eventArgs) =>
                {
                    // Clicking the period already shown does nothing: there is no reload and no
                    // check-mark change.
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_1MIN == currentKType)
                        return;
                    // The cross-curve index is reset so it no longer points into the previous
                    // period's bar list when the new bars arrive.
                    crossCurveIndex = 0;
                    // The field is set first, so ChangeKPeriodType is called with currentKType
                    // already holding the new period.
                    currentKType = AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_1MIN;
                    ChangeKPeriodType();
                    // Re-reads the field after ChangeKPeriodType returns. The check marks move
                    // only if it still holds the chosen period.
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_1MIN == currentKType)
                    {
                        // Clears every sibling so only the chosen period stays checked. The
                        // foreach cast holds because only ToolStripMenuItem entries are added to
                        // this drop-down.
                        foreach (ToolStripMenuItem tempItem in timePeriodTSMI.DropDownItems)
                        {
                            tempItem.Checked = false;
                        }
                        oneMinuterTSMI.Checked = true;
                    }
                };
                timePeriodTSMI.DropDownItems.Add(oneMinuterTSMI);
                // 5分钟
                ToolStripMenuItem fiveMinuterTSMI = new ToolStripMenuItem();
                fiveMinuterTSMI.Text = "5分钟";
                // Same pattern as 1分钟, using the 5-minute RequestNo value.
                fiveMinuterTSMI.Click += (sender, eventArgs) =>
                {
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_5MIN == currentKType)
                        return;
                    crossCurveIndex = 0;
                    currentKType = AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_5MIN;
                    ChangeKPeriodType();
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_5MIN == currentKType)
                    {
                        foreach (ToolStripMenuItem tempItem in timePeriodTSMI.DropDownItems)
                        {
                            tempItem.Checked = false;
                        }
                        fiveMinuterTSMI.Checked = true;
                    }
                };
                timePeriodTSMI.DropDownItems.Add(fiveMinuterTSMI);
                // 15分钟
                ToolStripMenuItem fifteenMinuterTSMI = new ToolStripMenuItem();
                fifteenMinuterTSMI.Text = "15分钟";
                // Same pattern, using the 15-minute value.
                fifteenMinuterTSMI.Click += (sender, eventArgs) =>
                {
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_15MIN == currentKType)
                        return;
                    crossCurveIndex = 0;
                    currentKType = AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_15MIN;
                    ChangeKPeriodType();
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_15MIN == currentKType)
                    {
                        foreach (ToolStripMenuItem tempItem in timePeriodTSMI.DropDownItems)
                        {
                            tempItem.Checked = false;
                        }
                        fifteenMinuterTSMI.Checked = true;
                    }
                };
                timePeriodTSMI.DropDownItems.Add(fifteenMinuterTSMI);
                // 30分钟
                ToolStripMenuItem thirtyMinuterTSMI = new ToolStripMenuItem();
                thirtyMinuterTSMI.Text = "30分钟";
                // Same pattern, using the 30-minute value.
                thirtyMinuterTSMI.Click += (sender, eventArgs) =>
                {
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_30MIN == currentKType)
                        return;
                    crossCurveIndex = 0;
                    currentKType = AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_30MIN;
                    ChangeKPeriodType();
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_30MIN == currentKType)
                    {
                        foreach (ToolStripMenuItem tempItem in timePeriodTSMI.DropDownItems)
                        {
                            tempItem.Checked = false;
                        }
                        thirtyMinuterTSMI.Checked = true;
                    }
                };
                timePeriodTSMI.DropDownItems.Add(thirtyMinuterTSMI);
                // 60分钟
                ToolStripMenuItem sixtyMinuterTSMI = new ToolStripMenuItem();
                sixtyMinuterTSMI.Text = "60分钟";
                // Same pattern, using the 60-minute value.
                sixtyMinuterTSMI.Click += (sender, eventArgs) =>
                {
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_60MIN == currentKType)
                        return;
                    crossCurveIndex = 0;
                    currentKType = AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_60MIN;
                    ChangeKPeriodType();
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_60MIN == currentKType)
                    {
                        foreach (ToolStripMenuItem tempItem in timePeriodTSMI.DropDownItems)
                        {
                            tempItem.Checked = false;
                        }
                        sixtyMinuterTSMI.Checked = true;
                    }
                };
                timePeriodTSMI.DropDownItems.Add(sixtyMinuterTSMI);
                // 日计算菜单项
                ToolStripMenuItem dayTSMI = new ToolStripMenuItem();
                dayTSMI.Text = "日";
                // Day is the only period entry checked when the menu is built.
                dayTSMI.Checked = true;
                // Same pattern, using the day value. The watchlist average and the history form
                // below both depend on currentKType being day.
                dayTSMI.Click += (sender, eventArgs) =>
                {
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_DAY == currentKType)
                        return;
                    crossCurveIndex = 0;
                    currentKType = AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_DAY;
                    ChangeKPeriodType();
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_DAY == currentKType)
                    {
                        foreach (ToolStripMenuItem tempItem in timePeriodTSMI.DropDownItems)
                        {
                            tempItem.Checked = false;
                        }
                        dayTSMI.Checked = true;
                    }
                };
                timePeriodTSMI.DropDownItems.Add(dayTSMI);
                // 周菜单项
                ToolStripMenuItem weekTSMI = new ToolStripMenuItem();
                weekTSMI.Text = "周";
                // Same pattern, using the week value.
                weekTSMI.Click += (sender, eventArgs) =>
                {
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_WEEK == currentKType)
                        return;
                    crossCurveIndex = 0;
                    currentKType = AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_WEEK;
                    ChangeKPeriodType();
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_WEEK == currentKType)
                    {
                        foreach (ToolStripMenuItem tempItem in timePeriodTSMI.DropDownItems)
                        {
                            tempItem.Checked = false;
                        }
                        weekTSMI.Checked = true;
                    }
                };
                timePeriodTSMI.DropDownItems.Add(weekTSMI);
                // 月菜单项
                ToolStripMenuItem monthTSMI = new ToolStripMenuItem();
                monthTSMI.Text = "月";
                // Same pattern, using the month value.
                monthTSMI.Click += (sender, eventArgs) =>
                {
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_MONTH == currentKType)
                        return;
                    crossCurveIndex = 0;
                    currentKType = AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_MONTH;
                    ChangeKPeriodType();
                    if (AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_MONTH == currentKType)
                    {
                        foreach (ToolStripMenuItem tempItem in timePeriodTSMI.DropDownItems)
                        {
                            tempItem.Checked = false;
                        }
                        monthTSMI.Checked = true;
                    }
                };
                timePeriodTSMI.DropDownItems.Add(monthTSMI);
                ContextMenuStrip.Items.Add(timePeriodTSMI);

                // 调整指标参数菜单项
                ToolStripMenuItem adjustIndicatorParaTMSI = new ToolStripMenuItem();
                // Opens the parameter form for whichever panel lies under the cross-curve point.
                adjustIndicatorParaTMSI.Text = "调整指标参数";
                adjustIndicatorParaTMSI.Click += (sender, eventArgs) =>
                {
                    // Only the Y coordinate of the returned pair is used, to name the panel. The
                    // bool part is ignored here.
                    KeyValuePair<Point, bool> crossCurvePointInfo = GetCrossCurvePoint();
                    // Keeps a single parameter form: a previous one that is still alive is closed
                    // before the field is replaced.
                    if (adjustPForm != null && !adjustPForm.IsDisposed)
                        adjustPForm.Close();
                    adjustPForm = new NewAdjustParameterForm(this, GetChartPanelName(crossCurvePointInfo.Key.Y));
                    adjustPForm.StartPosition = FormStartPosition.CenterScreen;
                    adjustPForm.Show();
                };
                ContextMenuStrip.Items.Add(adjustIndicatorParaTMSI);

                // 删除指标菜单项
                ToolStripMenuItem deleteIndicatorTSMI = new ToolStripMenuItem();
                // Removes the selected series. What else goes with it depends on the panel under
                // the cross-curve and on where the series came from.
                deleteIndicatorTSMI.Text = "删除指标";
                deleteIndicatorTSMI.Click += (sender, eventArgs) =>
                {
                    // Nothing happens when no series is selected.
                    if (selectedObject == null)
                        return;
                    KeyValuePair<Point, bool> crossCurvePointInfo = GetCrossCurvePoint();
                    // The branch follows the panel under the cross-curve's Y, not the panel stored
                    // on the selected series.
                    string whichChartPanel = GetChartPanelName(crossCurvePointInfo.Key.Y);
                    switch (whichChartPanel)
                    {
                        // In the price panel, a candlestick series is removed alone. A column
                        // series native to this panel, or one named "Vol", is also removed alone.
                        // Any other column series removes every series in this panel that came
                        // from the same original panel.
                        case "KLine":
                            if (selectedObject is CandleStickSeries)
                                chartPanels[whichChartPanel].RemoveCandleStickSeries(selectedObject as CandleStickSeries);
                            else
                            {
                                if (selectedObject is ColumnSeries)
                                {
                                    ColumnSeries tempColumnSeries = selectedObject as ColumnSeries;
                                    if (tempColumnSeries.OriginalPanelName == whichChartPanel)
                                        chartPanels[whichChartPanel].RemoveColumnSeries(tempColumnSeries);
                                    else
                                    {
                                        if (tempColumnSeries.ColumnName == "Vol")
                                            chartPanels[whichChartPanel].RemoveColumnSeries(tempColumnSeries);
                                        else
                                        {
                                            // Rebuilds all three lists, keeping only series whose
                                            // OriginalPanelName differs, then assigns the new
                                            // lists. For example, if an overlay brought one column
                                            // series and two trend lines tagged "MACD", picking
                                            // any of them drops all three.
                                            string originalPanelName = tempColumnSeries.OriginalPanelName;
                                            List<CandleStickSeries> tempCandleStickSeriesList = new List<CandleStickSeries>();
                                            List<ColumnSeries> tempColumnSeriesList = new List<ColumnSeries>();
                                            List<TrendLineSeries> tempTrendLineSeriesList = new List<TrendLineSeries>();
                                            // Iterating the old list while filling a new one means
                                            // no list is changed during its own enumeration.
                                            foreach (CandleStickSeries tempItem in chartPanels[whichChartPanel].CandleStickSeriesList)
                                            {
                                                if (tempItem.OriginalPanelName == originalPanelName)
                                                    continue;
                                                tempCandleStickSeriesList.Add(tempItem);
                                            }
                                            chartPanels[whichChartPanel].CandleStickSeriesList = tempCandleStickSeriesList;
                                            foreach (ColumnSeries tempItem in chartPanels[whichChartPanel].ColumnSeriesList)
                                            {
                                                if (tempItem.OriginalPanelName == originalPanelName)
                                                    continue;
                                                tempColumnSeriesList.Add(tempItem);
                                            }
                                            chartPanels[whichChartPanel].ColumnSeriesList = tempColumnSeriesList;
                                            foreach (TrendLineSeries tempItem in chartPanels[whichChartPanel].TrendLineSeriesList)
                                            {
                                                if (tempItem.OriginalPanelName == originalPanelName)
                                                    continue;
                                                tempTrendLineSeriesList.Add(tempItem);
                                            }
                                            chartPanels[whichChartPanel].TrendLineSeriesList = tempTrendLineSeriesList;
                                        }
                                    }
                                }
                                else
                                {
                                    // Any selection that is neither a candlestick nor a column
                                    // series is read here as a TrendLineSeries.
                                    TrendLineSeries tempTrendLineSeries = selectedObject as TrendLineSeries;
                                    if (tempTrendLineSeries.OriginalPanelName == whichChartPanel)
                                    {
                                        // A native moving-average line's period is the number
                                        // after its two-letter prefix, so "MA20" gives 20. That
                                        // period is dropped from Periods together with the line,
                                        // matching the lists the layouts fill.
                                        int period = Convert.ToInt32(tempTrendLineSeries.TrendLineName.Substring(2, tempTrendLineSeries.TrendLineName.Length - 2));
                                        chartPanels[whichChartPanel].Periods.Remove(period);
                                        chartPanels[whichChartPanel].RemoveTrendLineSeries(tempTrendLineSeries);
                                    }
                                    else
                                    {
                                        // An overlaid trend line removes every series from its
                                        // original panel, in the same way as for column series
                                        // above.
                                        string originalPanelName = tempTrendLineSeries.OriginalPanelName;
                                        List<CandleStickSeries> tempCandleStickSeriesList = new List<CandleStickSeries>();
                                        List<ColumnSeries> tempColumnSeriesList = new List<ColumnSeries>();
                                        List<TrendLineSeries> tempTrendLineSeriesList = new List<TrendLineSeries>();
                                        foreach (CandleStickSeries tempItem in chartPanels[whichChartPanel].CandleStickSeriesList)
                                        {
                                            if (tempItem.OriginalPanelName == originalPanelName)
                                                continue;
                                            tempCandleStickSeriesList.Add(tempItem);
                                        }
                                        chartPanels[whichChartPanel].CandleStickSeriesList = tempCandleStickSeriesList;
                                        foreach (ColumnSeries tempItem in chartPanels[whichChartPanel].ColumnSeriesList)
                                        {
                                            if (tempItem.OriginalPanelName == originalPanelName)
                                                continue;
                                            tempColumnSeriesList.Add(tempItem);
                                        }
                                        chartPanels[whichChartPanel].ColumnSeriesList = tempColumnSeriesList;
                                        foreach (TrendLineSeries tempItem in chartPanels[whichChartPanel].TrendLineSeriesList)
                                        {
                                            if (tempItem.OriginalPanelName == originalPanelName)
                                                continue;
                                            tempTrendLineSeriesList.Add(tempItem);
                                        }
                                        chartPanels[whichChartPanel].TrendLineSeriesList = tempTrendLineSeriesList;
                                    }
                                }
                            }
                            break;
                        // Same rules as the price panel, except that a non-native column series is
                        // always removed together with its whole original panel. There is no "Vol"
                        // exception here.
                        case "Volume":
                            if (selectedObject is CandleStickSeries)
                                chartPanels[whichChartPanel].RemoveCandleStickSeries(selectedObject as CandleStickSeries);
                            else
                            {
                                if (selectedObject is ColumnSeries)
                                {
                                    ColumnSeries tempColumnSeries = selectedObject as ColumnSeries;
                                    // A column series native to the volume panel, such as the
                                    // "Vol" bars, is removed alone.
                                    if (tempColumnSeries.OriginalPanelName == whichChartPanel)
                                        chartPanels[whichChartPanel].RemoveColumnSeries(tempColumnSeries);
                                    else
                                    {
                                        string originalPanelName = tempColumnSeries.OriginalPanelName;
                                        List<CandleStickSeries> tempCandleStickSeriesList = new List<CandleStickSeries>();
                                        List<ColumnSeries> tempColumnSeriesList = new List<ColumnSeries>();
                                        List<TrendLineSeries> tempTrendLineSeriesList = new List<TrendLineSeries>();
                                        foreach (CandleStickSeries tempItem in chartPanels[whichChartPanel].CandleStickSeriesList)
                                        {
                                            if (tempItem.OriginalPanelName == originalPanelName)
                                                continue;
                                            tempCandleStickSeriesList.Add(tempItem);
                                        }
                                        chartPanels[whichChartPanel].CandleStickSeriesList = tempCandleStickSeriesList;
                                        foreach (ColumnSeries tempItem in chartPanels[whichChartPanel].ColumnSeriesList)
                                        {
                                            if (tempItem.OriginalPanelName == originalPanelName)
                                                continue;
                                            tempColumnSeriesList.Add(tempItem);
                                        }
                                        chartPanels[whichChartPanel].ColumnSeriesList = tempColumnSeriesList;
                                        foreach (TrendLineSeries tempItem in chartPanels[whichChartPanel].TrendLineSeriesList)
                                        {
                                            if (tempItem.OriginalPanelName == originalPanelName)
                                                continue;
                                            tempTrendLineSeriesList.Add(tempItem);
                                        }
                                        chartPanels[whichChartPanel].TrendLineSeriesList = tempTrendLineSeriesList;
                                    }
                                }
                                else
                                {
                                    TrendLineSeries tempTrendLineSeries = selectedObject as TrendLineSeries;
                                    if (tempTrendLineSeries.OriginalPanelName == whichChartPanel)
                                    {
                                        // Volume moving averages carry the five-letter prefix
                                        // "MAVOL", so "MAVOL10" gives period 10 to drop from
                                        // Periods.
                                        int period = Convert.ToInt32(tempTrendLineSeries.TrendLineName.Substring(5, tempTrendLineSeries.TrendLineName.Length - 5));
                                        chartPanels[whichChartPanel].Periods.Remove(period);
                                        chartPanels[whichChartPanel].RemoveTrendLineSeries(tempTrendLineSeries);
                                    }
                                    else
                                    {
                                        // An overlaid trend line in the volume panel clears every
                                        // series sharing its original panel name.
                                        string originalPanelName = tempTrendLineSeries.OriginalPanelName;
                                        List<CandleStickSeries> tempCandleStickSeriesList = new List<CandleStickSeries>();
                                        List<ColumnSeries> tempColumnSeriesList = new List<ColumnSeries>();
                                        List<TrendLineSeries> tempTrendLineSeriesList = new List<TrendLineSeries>();
                                        foreach (CandleStickSeries tempItem in chartPanels[whichChartPanel].CandleStickSeriesList)
                                        {
                                            if (tempItem.OriginalPanelName == originalPanelName)
                                                continue;
                                            tempCandleStickSeriesList.Add(tempItem);
                                        }
                                        chartPanels[whichChartPanel].CandleStickSeriesList = tempCandleStickSeriesList;
                                        foreach (ColumnSeries tempItem in chartPanels[whichChartPanel].ColumnSeriesList)
                                        {
                                            if (tempItem.OriginalPanelName == originalPanelName)
                                                continue;
                                            tempColumnSeriesList.Add(tempItem);
                                        }
                                        chartPanels[whichChartPanel].ColumnSeriesList = tempColumnSeriesList;
                                        foreach (TrendLineSeries tempItem in chartPanels[whichChartPanel].TrendLineSeriesList)
                                        {
                                            if (tempItem.OriginalPanelName == originalPanelName)
                                                continue;
                                            tempTrendLineSeriesList.Add(tempItem);
                                        }
                                        chartPanels[whichChartPanel].TrendLineSeriesList = tempTrendLineSeriesList;
                                    }
                                }
                            }
                            break;
                        // In indicator panels, a candlestick series is removed alone. Any column
                        // or trend line instead removes every series sharing its
                        // OriginalPanelName, even when native to this panel, so the whole
                        // indicator goes at once.
                        default:
                            if (selectedObject is CandleStickSeries)
                                chartPanels[whichChartPanel].RemoveCandleStickSeries(selectedObject as CandleStickSeries);
                            else
                            {
                                // A selection that is not a column series is read as a
                                // TrendLineSeries to get its original panel name.
                                string originalPanelName = string.Empty;
                                if (selectedObject is ColumnSeries)
                                    originalPanelName = (selectedObject as ColumnSeries).OriginalPanelName;
                                else
                                    originalPanelName = (selectedObject as TrendLineSeries).OriginalPanelName;
                                List<CandleStickSeries> tempCandleStickSeriesList = new List<CandleStickSeries>();
                                List<ColumnSeries> tempColumnSeriesList = new List<ColumnSeries>();
                                List<TrendLineSeries> tempTrendLineSeriesList = new List<TrendLineSeries>();
                                foreach (CandleStickSeries tempItem in chartPanels[whichChartPanel].CandleStickSeriesList)
                                {
                                    if (tempItem.OriginalPanelName == originalPanelName)
                                        continue;
                                    tempCandleStickSeriesList.Add(tempItem);
                                }
                                chartPanels[whichChartPanel].CandleStickSeriesList = tempCandleStickSeriesList;
                                foreach (ColumnSeries tempItem in chartPanels[whichChartPanel].ColumnSeriesList)
                                {
                                    if (tempItem.OriginalPanelName == originalPanelName)
                                        continue;
                                    tempColumnSeriesList.Add(tempItem);
                                }
                                chartPanels[whichChartPanel].ColumnSeriesList = tempColumnSeriesList;
                                foreach (TrendLineSeries tempItem in chartPanels[whichChartPanel].TrendLineSeriesList)
                                {
                                    if (tempItem.OriginalPanelName == originalPanelName)
                                        continue;
                                    tempTrendLineSeriesList.Add(tempItem);
                                }
                                chartPanels[whichChartPanel].TrendLineSeriesList = tempTrendLineSeriesList;
                            }
                            break;
                    }
                };
                ContextMenuStrip.Items.Add(deleteIndicatorTSMI);

                // 指标说明菜单项
                ToolStripMenuItem indicatorIntroductionTMSI = new ToolStripMenuItem();
                indicatorIntroductionTMSI.Text = "指标说明";
                // This entry and the two overlay entries below start hidden when the menu is
                // built.
                indicatorIntroductionTMSI.Visible = false;
                indicatorIntroductionTMSI.Click += (sender, eventArgs) =>
                {
                    // Opens an introduction form for the panel under the cross-curve. Unlike the
                    // parameter form, an existing form is not closed first; the field simply
                    // points at the new one.
                    KeyValuePair<Point, bool> crossCurvePoin = GetCrossCurvePoint();
                    indicatorIForm = new NewIndicatorIntroductionForm(this, GetChartPanelName(crossCurvePoin.Key.Y));
                    indicatorIForm.StartPosition = FormStartPosition.CenterScreen;
                    indicatorIForm.Show();
                };
                ContextMenuStrip.Items.Add(indicatorIntroductionTMSI);

                // 叠加个股菜单项
                ToolStripMenuItem superposedStockTSMI = new ToolStripMenuItem();
                superposedStockTSMI.Text = "叠加藏品";
                superposedStockTSMI.Visible = false;
                superposedStockTSMI.Click += (sender, eventArgs) =>
                {
                    // Keeps a single overlay picker open by closing any live one before the field
                    // is replaced. The form receives h5 and this chart.
                    if (superposedSForm != null && !superposedSForm.IsDisposed)
                        superposedSForm.Close();
                    superposedSForm = new NewSuperposedStockForm(h5, this);
                    superposedSForm.StartPosition = FormStartPosition.CenterScreen;
                    superposedSForm.Show();
                };
                ContextMenuStrip.Items.Add(superposedStockTSMI);

                // 删除叠加菜单项
                ToolStripMenuItem deleteSuperposedStockTSMI = new ToolStripMenuItem();
                deleteSuperposedStockTSMI.Text = "删除叠加";
                deleteSuperposedStockTSMI.Visible = false;
                deleteSuperposedStockTSMI.Click += (sender, eventArgs) =>
                {
                    // Clears the overlay flag and collection, then strips every candlestick series
                    // flagged IsSuperposed from all panels. The remaining series keep their order.
                    IsSuperposedState = false;
                    superposedStockCollection.Clear();
                    foreach (var tempChartPanel in chartPanels.Values)
                    {
                        List<CandleStickSeries> tempCandleStickSeriesList = new List<CandleStickSeries>();
                        foreach (var tempCandleStickSeries in tempChartPanel.CandleStickSeriesList)
                        {
                            if (tempCandleStickSeries.IsSuperposed)
                                continue;
                            tempCandleStickSeriesList.Add(tempCandleStickSeries);
                        }
                        tempChartPanel.CandleStickSeriesList = tempCandleStickSeriesList;
                    }
                    // Max and min are recomputed before drawing, because removing overlays can
                    // change each panel's value range.
                    SetVisiblePanelMaxAndMin();
                    DrawKLineChart();
                };
                ContextMenuStrip.Items.Add(deleteSuperposedStockTSMI);

                // 坐标切换菜单项
                ToolStripMenuItem coordinateSwitchTSMI = new ToolStripMenuItem();
                // The three coordinate entries set isOrdinaryCoordinate, isPercentageCoordinate
                // and isLogCoordinate so that exactly one is true.
                coordinateSwitchTSMI.Text = "坐标切换";
                // 普通坐标
                ToolStripMenuItem ordinaryCoordinateTSMI = new ToolStripMenuItem();
                ordinaryCoordinateTSMI.Text = "普通坐标";
                ordinaryCoordinateTSMI.Checked = true;
                ordinaryCoordinateTSMI.Click += (sender, eventArgs) =>
                {
                    // Only flags and check marks change here. This handler does not redraw, so the
                    // new scale shows on the next draw.
                    isOrdinaryCoordinate = true;
                    isPercentageCoordinate = false;
                    isLogCoordinate = false;
                    foreach (ToolStripMenuItem tempItem in coordinateSwitchTSMI.DropDownItems)
                    {
                        tempItem.Checked = false;
                    }
                    ordinaryCoordinateTSMI.Checked = true;
                };
                coordinateSwitchTSMI.DropDownItems.Add(ordinaryCoordinateTSMI);
                // 百分比坐标
                ToolStripMenuItem percentCoordinateTSMI = new ToolStripMenuItem();
                percentCoordinateTSMI.Text = "百分比坐标";
                percentCoordinateTSMI.Click += (sender, eventArgs) =>
                {
                    // Percentage mode: the same three-flag pattern with only
                    // isPercentageCoordinate true.
                    isOrdinaryCoordinate = false;
                    isPercentageCoordinate = true;
                    isLogCoordinate = false;
                    foreach (ToolStripMenuItem tempItem in coordinateSwitchTSMI.DropDownItems)
                    {
                        tempItem.Checked = false;
                    }
                    percentCoordinateTSMI.Checked = true;
                };
                coordinateSwitchTSMI.DropDownItems.Add(percentCoordinateTSMI);
                // 对数坐标
                ToolStripMenuItem logCoordinateTSMI = new ToolStripMenuItem();
                logCoordinateTSMI.Text = "对数坐标";
                logCoordinateTSMI.Click += (sender, eventArgs) =>
                {
                    // Log mode: the same pattern with only isLogCoordinate true.
                    isOrdinaryCoordinate = false;
                    isPercentageCoordinate = false;
                    isLogCoordinate = true;
                    foreach (ToolStripMenuItem tempItem in coordinateSwitchTSMI.DropDownItems)
                    {
                        tempItem.Checked = false;
                    }
                    logCoordinateTSMI.Checked = true;
                };
                coordinateSwitchTSMI.DropDownItems.Add(logCoordinateTSMI);

                ContextMenuStrip.Items.Add(coordinateSwitchTSMI);

                // 多图组合
                ToolStripMenuItem multipleImagesTSMI = new ToolStripMenuItem();
                // Each layout entry clears all panels and rebuilds them from kLines, closePrices,
                // tradeVolumes and times, so earlier indicator changes are discarded.
                multipleImagesTSMI.Text = "多图组合";
                // 一图组合
                ToolStripMenuItem oneImageTSMI = new ToolStripMenuItem();
                oneImageTSMI.Text = "一图组合";
                oneImageTSMI.Click += (sender, eventArgs) =>
                {
                    // The panel count identifies the current layout, counting the IndicatorMenu
                    // panel: 1 here, then 3, 4, 5 and 6 for the others. Clicking the layout
                    // already shown does nothing.
                    if (chartPanels.Count == 1)
                        return;
                    // Both panel collections are emptied before AddChartPanel rebuilds them.
                    // Series added afterwards find their panel by name, so "KLine" must be created
                    // first.
                    aidedChartPanels.Clear();
                    chartPanels.Clear();
                    duoTuFlag = 1;
                    // duoTuFlag holds the number of content panels in the layout, 1 to 5.
                    ChartPanel tempChartPanel = AddChartPanel("KLine", 100, 20, 20, 20, 20, true, true, false);
                    CandleStickSeries tempCandleStickSeries = AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                    int index = 0;
                    // index walks through ColorCollection, so MA5, MA10, MA20, MA30 and MA60 take
                    // its first five colors in order.
                    AddSimpleMovingAverageTrendLine("KLine", "MA5", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                    AddSimpleMovingAverageTrendLine("KLine", "MA10", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                    AddSimpleMovingAverageTrendLine("KLine", "MA20", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                    AddSimpleMovingAverageTrendLine("KLine", "MA30", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 30);
                    AddSimpleMovingAverageTrendLine("KLine", "MA60", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 60);
                    // Periods lists the same five periods as the lines just added. The delete
                    // handler removes entries from it by the number parsed from a line's name.
                    chartPanels["KLine"].Periods = new List<int>() { 5, 10, 20, 30, 60 };
                    // This layout has no indicator panel, so the current indicator name is
                    // cleared.
                    currentIndicatorName = string.Empty;
                    SetVisiblePanelMaxAndMin();
                    DrawKLineChart();
                    foreach (ToolStripMenuItem tempItem in multipleImagesTSMI.DropDownItems)
                    {
                        tempItem.Checked = false;
                    }
                    oneImageTSMI.Checked = true;
                };
                multipleImagesTSMI.DropDownItems.Add(oneImageTSMI);
                // 二图组合
                ToolStripMenuItem threeImagesTSMI = new ToolStripMenuItem();
                threeImagesTSMI.Text = "二图组合";
                // The two-panel layout is checked when the menu is built.
                threeImagesTSMI.Checked = true;
                threeImagesTSMI.Click += (sender, eventArgs) =>
                {
                    if (chartPanels.Count == 3)
                        return;
                    chartPanels.Clear();
                    aidedChartPanels.Clear();
                    duoTuFlag = 2;
                    // In every multi-panel layout the second arguments of AddChartPanel add up to
                    // 100: 52 + 40 + 8 here, then 42 + 25 + 25 + 8, then 32 + 20 + 20 + 20 + 8,
                    // then 32 + 15 + 15 + 15 + 15 + 8.
                    ChartPanel tempChartPanel = AddChartPanel("KLine", 52, 20, 20, 20, 0, true, true, false);
                    tempChartPanel = AddChartPanel("Volume", 40, 20, 0, 0, 20, true, true, false);
                    // IndicatorMenu is added last in every multi-panel layout, with false for its
                    // three flags.
                    tempChartPanel = AddChartPanel("IndicatorMenu", 8, 0, 0, 0, 0, false, false, false);
                    int index = 0;
                    CandleStickSeries tempCandleStickSeries = AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                    AddSimpleMovingAverageTrendLine("KLine", "MA5", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                    AddSimpleMovingAverageTrendLine("KLine", "MA10", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                    AddSimpleMovingAverageTrendLine("KLine", "MA20", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                    AddSimpleMovingAverageTrendLine("KLine", "MA30", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 30);
                    AddSimpleMovingAverageTrendLine("KLine", "MA60", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 60);
                    chartPanels["KLine"].Periods = new List<int>() { 5, 10, 20, 30, 60 }; 
                    // index restarts at 0, and the volume lines also draw from the KLine panel's
                    // ColorCollection, so MAVOL5, MAVOL10 and MAVOL20 reuse the colors of MA5,
                    // MA10 and MA20.
                    index = 0;
                    ColumnSeries tempColumnSeries = AddColumnSeries("Volume", "Vol", tradeVolumes, times);
                    // Links the volume bars to the candlestick series built above, so this must
                    // come after AddCandleStickSeries.
                    tempColumnSeries.RelatedCandleStickSeries = tempCandleStickSeries;
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                    chartPanels["Volume"].Periods = new List<int>() { 5, 10, 20 };
                    // Marks the first indicator menu item named "Volume" as selected and stores
                    // its ID. The loop stops at the first match, and items selected earlier are
                    // not cleared here.
                    currentIndicatorName = "Volume";
                    foreach (UseMenuItem item in indicatorMenuItems)
                    {
                        if (item.MenuItemName != "Volume")
                            continue;
                        item.IsSelected = true;
                        selectedMenuItemID = item.MenuItemID;
                        break;
                    }
                    SetVisiblePanelMaxAndMin();
                    DrawKLineChart();
                    foreach (ToolStripMenuItem tempItem in multipleImagesTSMI.DropDownItems)
                    {
                        tempItem.Checked = false;
                    }
                    threeImagesTSMI.Checked = true;
                };
                multipleImagesTSMI.DropDownItems.Add(threeImagesTSMI);
                // 三图组合
                ToolStripMenuItem fourImagesTSMI = new ToolStripMenuItem();
                fourImagesTSMI.Text = "三图组合";
                // Three-chart layout: adds a MACD panel filled by AddIndicatorLines between volume
                // and the menu, and makes MACD the selected indicator.
                fourImagesTSMI.Click += (sender, eventArgs) =>
                {
                    if (chartPanels.Count == 4)
                        return;
                    chartPanels.Clear();
                    aidedChartPanels.Clear();
                    duoTuFlag = 3;
                    ChartPanel tempChartPanel = AddChartPanel("KLine", 42, 20, 20, 20, 0, true, true, false);
                    tempChartPanel = AddChartPanel("Volume", 25, 20, 0, 0, 0, true, true, false);
                    tempChartPanel = AddChartPanel("MACD", 25, 20, 0, 0, 20, true, true, false);
                    tempChartPanel = AddChartPanel("IndicatorMenu", 8, 0, 0, 0, 0, false, false, false);
                    int index = 0;
                    CandleStickSeries tempCandleStickSeries = AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                    AddSimpleMovingAverageTrendLine("KLine", "MA5", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                    AddSimpleMovingAverageTrendLine("KLine", "MA10", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                    AddSimpleMovingAverageTrendLine("KLine", "MA20", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                    AddSimpleMovingAverageTrendLine("KLine", "MA30", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 30);
                    AddSimpleMovingAverageTrendLine("KLine", "MA60", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 60);
                    chartPanels["KLine"].Periods = new List<int>() { 5, 10, 20, 30, 60 };
                    index = 0;
                    ColumnSeries tempColumnSeries = AddColumnSeries("Volume", "Vol", tradeVolumes, times);
                    tempColumnSeries.RelatedCandleStickSeries = tempCandleStickSeries;
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                    chartPanels["Volume"].Periods = new List<int>() { 5, 10, 20 };
                    // AddIndicatorLines needs the panel object, so it must be called after the
                    // MACD panel exists in chartPanels.
                    AddIndicatorLines(chartPanels["MACD"]);
                    currentIndicatorName = "MACD";
                    foreach (UseMenuItem item in indicatorMenuItems)
                    {
                        if (item.MenuItemName != "MACD")
                            continue;
                        item.IsSelected = true;
                        selectedMenuItemID = item.MenuItemID;
                        break;
                    }
                    SetVisiblePanelMaxAndMin();
                    DrawKLineChart();
                    foreach (ToolStripMenuItem tempItem in multipleImagesTSMI.DropDownItems)
                    {
                        tempItem.Checked = false;
                    }
                    fourImagesTSMI.Checked = true;
                };
                multipleImagesTSMI.DropDownItems.Add(fourImagesTSMI);
                // 四图组合
                ToolStripMenuItem fiveImagesTSMI = new ToolStripMenuItem();
                fiveImagesTSMI.Text = "四图组合";
                // Four-chart layout: adds MACD and KDJ panels, and KDJ, the last one added,
                // becomes the selected indicator.
                fiveImagesTSMI.Click += (sender, evnetArgs) =>
                {
                    if (chartPanels.Count == 5)
                        return;
                    chartPanels.Clear();
                    aidedChartPanels.Clear();
                    duoTuFlag = 4;
                    ChartPanel tempChartPanel = AddChartPanel("KLine", 32, 20, 20, 20, 0, true, true, false);
                    tempChartPanel = AddChartPanel("Volume", 20, 20, 0, 0, 0, true, true, false);
                    tempChartPanel = AddChartPanel("MACD", 20, 20, 0, 0, 0, true, true, false);
                    tempChartPanel = AddChartPanel("KDJ", 20, 20, 0, 0, 20, true, true, false);
                    tempChartPanel = AddChartPanel("IndicatorMenu", 8, 0, 0, 0, 0, false, false, false);
                    int index = 0;
                    CandleStickSeries tempCandleStickSeries = AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                    AddSimpleMovingAverageTrendLine("KLine", "MA5", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                    AddSimpleMovingAverageTrendLine("KLine", "MA10", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                    AddSimpleMovingAverageTrendLine("KLine", "MA20", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                    AddSimpleMovingAverageTrendLine("KLine", "MA30", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 30);
                    AddSimpleMovingAverageTrendLine("KLine", "MA60", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 60);
                    chartPanels["KLine"].Periods = new List<int>() { 5, 10, 20, 30, 60 };
                    index = 0;
                    ColumnSeries tempColumnSeries = AddColumnSeries("Volume", "Vol", tradeVolumes, times);
                    tempColumnSeries.RelatedCandleStickSeries = tempCandleStickSeries;
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                    chartPanels["Volume"].Periods = new List<int>() { 5, 10, 20 };
                    AddIndicatorLines(chartPanels["MACD"]);
                    AddIndicatorLines(chartPanels["KDJ"]);
                    currentIndicatorName = "KDJ";
                    foreach (UseMenuItem item in indicatorMenuItems)
                    {
                        if (item.MenuItemName != "KDJ")
                            continue;
                        item.IsSelected = true;
                        selectedMenuItemID = item.MenuItemID;
                        break;
                    }
                    SetVisiblePanelMaxAndMin();
                    // This layout calls Refresh after recomputing max and min, where the one-,
                    // two- and three-chart layouts call DrawKLineChart.
                    Refresh();
                    foreach (ToolStripMenuItem tempItem in multipleImagesTSMI.DropDownItems)
                    {
                        tempItem.Checked = false;
                    }
                    fiveImagesTSMI.Checked = true;
                };
                multipleImagesTSMI.DropDownItems.Add(fiveImagesTSMI);
                // 五图组合
                ToolStripMenuItem sixImagesTSMI = new ToolStripMenuItem();
                sixImagesTSMI.Text = "五图组合";
                // Five-chart layout: adds RSI as well, shrinking each lower panel to 15 so the
                // total stays 100.
                sixImagesTSMI.Click += (sender, eventArgs) =>
                {
                    if (chartPanels.Count == 6)
                        return;
                    chartPanels.Clear();
                    aidedChartPanels.Clear();
                    duoTuFlag = 5;
                    ChartPanel tempChartPanel = AddChartPanel("KLine", 32, 20, 20, 20, 0, true, true, false);
                    tempChartPanel = AddChartPanel("Volume", 15, 20, 0, 0, 0, true, true, false);
                    tempChartPanel = AddChartPanel("MACD", 15, 20, 0, 0, 0, true, true, false);
                    tempChartPanel = AddChartPanel("KDJ", 15, 20, 0, 0, 0, true, true, false);
                    tempChartPanel = AddChartPanel("RSI", 15, 20, 0, 0, 20, true, true, false);
                    tempChartPanel = AddChartPanel("IndicatorMenu", 8, 0, 0, 0, 0, false, false, false);
                    int index = 0;
                    CandleStickSeries tempCandleStickSeries = AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                    AddSimpleMovingAverageTrendLine("KLine", "MA5", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                    AddSimpleMovingAverageTrendLine("KLine", "MA10", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                    AddSimpleMovingAverageTrendLine("KLine", "MA20", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                    AddSimpleMovingAverageTrendLine("KLine", "MA30", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 30);
                    AddSimpleMovingAverageTrendLine("KLine", "MA60", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 60);
                    chartPanels["KLine"].Periods = new List<int>() { 5, 10, 20, 30, 60 };
                    index = 0;
                    ColumnSeries tempColumnSeries = AddColumnSeries("Volume", "Vol", tradeVolumes, times);
                    tempColumnSeries.RelatedCandleStickSeries = tempCandleStickSeries;
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                    chartPanels["Volume"].Periods = new List<int>() { 5, 10, 20 };
                    AddIndicatorLines(chartPanels["MACD"]);
                    AddIndicatorLines(chartPanels["KDJ"]);
                    AddIndicatorLines(chartPanels["RSI"]);
                    // RSI, the last indicator panel, becomes the selected indicator.
                    currentIndicatorName = "RSI";
                    foreach (UseMenuItem item in indicatorMenuItems)
                    {
                        if (item.MenuItemName != "RSI")
                            continue;
                        item.IsSelected = true;
                        selectedMenuItemID = item.MenuItemID;
                        break;
                    }
                    SetVisiblePanelMaxAndMin();
                    // Like the four-chart layout, this one repaints through Refresh.
                    Refresh();
                    foreach (ToolStripMenuItem tempItem in multipleImagesTSMI.DropDownItems)
                    {
                        tempItem.Checked = false;
                    }
                    sixImagesTSMI.Checked = true;
                };
                multipleImagesTSMI.DropDownItems.Add(sixImagesTSMI);

                ContextMenuStrip.Items.Add(multipleImagesTSMI);

                // 导出文件
                ToolStripMenuItem outPortFileTSMI = new ToolStripMenuItem();
                // The export submenu writes either the current quote snapshot or the loaded bars
                // through tradeBizUnity.
                outPortFileTSMI.Text = "导出文件";
                //实时快照
                ToolStripMenuItem realming = new ToolStripMenuItem();
                realming.Text = "实时快照";
                realming.Click += (sender, eventArgs) =>
                {
                    // Exports a one-row list holding the live quote for the current code. Nothing
                    // happens when GlobalData returns no quote.
                    List<QuoteData> quoteInfos = new List<QuoteData>();
                    string stockCode = correspondingStockCodeInfo.StockID;
                    string stockName = correspondingStockCodeInfo.StockName;
                    QuoteData data = GlobalData.getQuoteInfo(stockCode);
                    if (data != null)
                    {
                        quoteInfos.Add(data);
                        List<string> quoteColumnName = tradeBizUnity.getQuoteColumnName();
                        string fileName = stockCode + "实时快照";
                        // The quote list fills the second argument, and the two following list
                        // arguments are null. The file name is the code followed by the snapshot
                        // label.
                        tradeBizUnity.outPortDataToExcle(quoteColumnName, quoteInfos, null, null, "quoteData", fileName, stockCode, stockName);

                    }
                };
                outPortFileTSMI.DropDownItems.Add(realming);
                //K线数据
                ToolStripMenuItem kLinechild = new ToolStripMenuItem();
                kLinechild.Text = "K线数据";
                // Exports the loaded bars when there is at least one. kLines_temp refers to the
                // same list as kLines, not a copy.
                kLinechild.Click += (sender, eventArgs) =>
                {
                    string stockCode = correspondingStockCodeInfo.StockID;
                    string stockName = correspondingStockCodeInfo.StockName;
                    List<Kline> kLines_temp = kLines;
                    if (kLines_temp != null && kLines_temp.Count > 0)
                    {
                        List<string> klineColumnName = tradeBizUnity.getKLineColumnName();
                        string fileName = stockCode + "K线数据";
                        // Here the quote argument is null and the bars go in the fourth position,
                        // paired with the "klineData" tag.
                        tradeBizUnity.outPortDataToExcle(klineColumnName, null, null, kLines_temp, "klineData", fileName, stockCode, stockName);

                    }
                };
                outPortFileTSMI.DropDownItems.Add(kLinechild);
                ContextMenuStrip.Items.Add(outPortFileTSMI);
                // 复权菜单项
                ToolStripMenuItem rightsIssue = new ToolStripMenuItem();
                rightsIssue.Text = "复权";
                // 向前复权
                ToolStripMenuItem forwardRightsIssue = new ToolStripMenuItem();
                forwardRightsIssue.Text = "向前复权";
                forwardRightsIssue.Click += (sender, eventArgs) =>
                {

                };
                rightsIssue.DropDownItems.Add(forwardRightsIssue);
                // 向后复权
                ToolStripMenuItem backwardRightsIssue = new ToolStripMenuItem();
                backwardRightsIssue.Text = "向后复权";
                backwardRightsIssue.Click += (sender, eventArgs) =>
                {

                };
                rightsIssue.DropDownItems.Add(backwardRightsIssue);
                // 高级复权
                ToolStripMenuItem advRightsIssue = new ToolStripMenuItem();
                advRightsIssue.Text = "高级复权";
                advRightsIssue.Click += (sender, eventArgs) =>
                {

                };
                rightsIssue.DropDownItems.Add(advRightsIssue);
                // 除权
                ToolStripMenuItem exRightsIssue = new ToolStripMenuItem();
                exRightsIssue.Text = "除权";
                exRightsIssue.Click += (sender, eventArgs) =>
                {

                };
                rightsIssue.DropDownItems.Add(exRightsIssue);
                rightsIssue.Visible = false;
                ContextMenuStrip.Items.Add(rightsIssue);
                // 历史分时
                ToolStripMenuItem historyTimeSharingTMSI = new ToolStripMenuItem();
                historyTimeSharingTMSI.Text = "历史分时";
                // Opens the intraday history form for the bar under the cross-curve. It works only
                // on the day period.
                historyTimeSharingTMSI.Click += (sender, eventArgs) =>
                {
                    KeyValuePair<Point, bool> crossCurvePointInfo = GetCrossCurvePoint();
                    if (currentKType != AddIns_Global_View.RequestNo.H5SDK_ENUM_PEROID_DAY)//非日线对应无历史分时
                        return;
                    string currentTs = string.Empty;
                    // Returns when crossCurveIndex is past the first candlestick series in the
                    // KLine panel, which keeps the point lookup below in range.
                    if (crossCurveIndex >= chartPanels["KLine"].CandleStickSeriesList[0].CandleStickPoints.Count) return;
                    // For a ten-character Time, the first four characters pass through int and
                    // back and the six after them are appended, giving ten characters again. Any
                    // other length is used as it stands. currentTs is later converted to ulong for
                    // the form.
                    if (Convert.ToString(chartPanels["KLine"].CandleStickSeriesList[0].CandleStickPoints[crossCurveIndex].Time).Length == 10)
                        currentTs = Convert.ToString(Convert.ToInt32(chartPanels["KLine"].CandleStickSeriesList[0].CandleStickPoints[crossCurveIndex].Time.ToString().Substring(0, 4)))
                            + chartPanels["KLine"].CandleStickSeriesList[0].CandleStickPoints[crossCurveIndex].Time.ToString().Substring(4, 6);
                    else
                        currentTs = Convert.ToString(chartPanels["KLine"].CandleStickSeriesList[0].CandleStickPoints[crossCurveIndex].Time);
                    // The name is looked up in GlobalData by StockCode, not taken from
                    // correspondingStockCodeInfo.
                    string stockName = GlobalData.getStockName(StockCode);
                    // Records the starting bar index that the form receives as KlineCount.
                    nowHistoryTrendCount = crossCurveIndex;
                    // The first bar has no earlier bar, so it uses the constructor without a
                    // previous close. Later bars pass the close of the bar before; for example,
                    // index 5 passes kLines[4].ClosePrice.
                    if (crossCurveIndex == 0)
                    {
                        historyTSForm = new NewHistoryTimeSharingForm(StockCode, stockName, Convert.ToUInt64(currentTs), kLines[crossCurveIndex], h5);
                        // Removing before adding keeps changeData_KeyDown attached at most once to
                        // this form's event.
                        historyTSForm.changeData -= new EventHandler(changeData_KeyDown);
                        historyTSForm.changeData += new EventHandler(changeData_KeyDown);
                        // changeDataD gets the new form's method. Each form's method is detached
                        // when that form closes, below.
                        changeDataD -= new changeDataDelegate(historyTSForm.secondNewHistoryTimeSharingForm);
                        changeDataD += new changeDataDelegate(historyTSForm.secondNewHistoryTimeSharingForm);
                        historyTSForm.KlineCount = nowHistoryTrendCount;
                        // KlineCountAll is the last valid bar index, Count - 1, so the form knows
                        // how far it can step.
                        historyTSForm.KlineCountAll = kLines.Count - 1;
                        historyTSForm.Show(this);
                    }
                    else
                    {
                        // Same wiring as the first-bar branch, with the previous bar's close added
                        // as a constructor argument.
                        historyTSForm = new NewHistoryTimeSharingForm(StockCode, stockName, Convert.ToUInt64(currentTs), kLines[crossCurveIndex - 1].ClosePrice, kLines[crossCurveIndex], h5);
                        historyTSForm.changeData -= new EventHandler(changeData_KeyDown);
                        historyTSForm.changeData += new EventHandler(changeData_KeyDown);
                        changeDataD -= new changeDataDelegate(historyTSForm.secondNewHistoryTimeSharingForm);
                        changeDataD += new changeDataDelegate(historyTSForm.secondNewHistoryTimeSharingForm);
                        historyTSForm.KlineCount = nowHistoryTrendCount;
                        historyTSForm.KlineCountAll = kLines.Count - 1;
                        historyTSForm.Show(this);
                    }
                    // The reference is copied to a local for the closing lambda, so it detaches
                    // this form's method even after historyTSForm points at a later form.
                    NewHistoryTimeSharingForm shownForm = historyTSForm;
                    shownForm.FormClosed += (s, ev) => changeDataD -= new changeDataDelegate(shownForm.secondNewHistoryTimeSharingForm);
                };
                ContextMenuStrip.Items.Add(historyTimeSharingTMSI);
            }
            catch (Exception ex)
            {
                // Logs the full exception text. The menu keeps whatever items were added before
                // the failure.
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Doubles every single quote so the value stays inside one quoted SQL literal; for
            // example, a'b becomes a''b. A null value is returned unchanged, and string
            // concatenation then adds nothing for it.
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion
    }
}
