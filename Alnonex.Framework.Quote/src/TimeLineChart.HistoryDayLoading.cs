/*
 * Extends the trend chart back in time one trading day at a time, or shrinks it again, by changing
 * the list of loaded days and then rebuilding every panel's series from scratch.
 * AddHistoryTrendUnits fetches one earlier day and puts it at the front of historyDates and
 * trendUnitsCollection, and DeleteHistoryTrendUnits removes the front entry of both. After either
 * change, each panel is refilled from the full trendUnitsCollection, whose last list is treated as
 * today. The price panel takes last and average prices, the volume panel takes differences of
 * running volume and turnover, and indicator panels call a Calculate method found through
 * reflection. Overlaid stocks on the price panel are redrawn from their own collections over the
 * same range of traded dates.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Reflection;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;
using AddIns_Global_View;

#endregion

namespace Alnonex.Framework.Quote
{
    ///	<summary>
    ///走势图控件
    ///</summary>
    public partial class TimeLineChart : ChartElement.QuoteChart
    {
        #region 方法

        /// <summary>
        /// 向前加载一天数据，调用后图形从左往右拖动
        /// </summary>        
        private void AddHistoryTrendUnits()
        {
            // When every traded date already has a loaded history day there is nothing earlier to
            // fetch, so the method ends without touching any panel.
            if (historyDates.Count == tradedDates.Count)
                return;
            int capacity = this.totalMinuterCapacity + 1;
            List<TrendUnitEx> trendUnitList = new List<TrendUnitEx>();
            // Picks the traded date just before the loaded range, counting from the end of
            // tradedDates; for example, with 10 traded dates and 2 loaded history days the index
            // is 10 - 2 - 1 = 7.
            DateTime historyDate = tradedDates[tradedDates.Count - historyDates.Count - 1];
            
            string strMarket = GlobalData.getStrMarket(GlobalData.getMarketType(this.stockCode));
            // The offset passed is the negative count of history days before this day is inserted,
            // so the fetch must run before the insert below; with 2 days already loaded it
            // receives -2.
            trendUnitList = GlobalData.getHisTrendUnitInfo(this.stockCode, strMarket, this.Name, 0, -this.historyDates.Count);
            // The date and its units are both inserted at position 0, so the two lists stay
            // aligned from oldest to newest.
            this.historyDates.Insert(0, historyDate);            
            this.trendUnitsCollection.Insert(0, trendUnitList);
            // Every panel is rebuilt from the whole collection rather than patched, so series that
            // depend on position stay consistent after the new day is prepended.
            foreach (ChartElement.ChartPanel chartPanel in this.chartPanels.Values)
            {
                // The menu panel holds no series and is left as it is.
                if (chartPanel.PanelName == "IndicatorMenu")
                    continue;
                // k counts the colors handed out to trend lines of an indicator panel and restarts
                // at the first color for each panel.
                int k = 0;                
                switch (chartPanel.PanelName)
                {  
                    #region 价量
                   case "TimeLine":
                        // The "最新" series carries LastPrice and "均价" carries AveragePrice; both
                        // are cleared and then refilled for all loaded days in collection order.
                        ChartElement.TrendLineSeries trendLine = chartPanel.FindTrendLineSeries("最新");
                        trendLine.TrendLinePoints.Clear();
                        ChartElement.TrendLineSeries averageLine = chartPanel.FindTrendLineSeries("均价");
                        averageLine.TrendLinePoints.Clear();
                        int index = 0;
                        foreach (List<TrendUnitEx> ls in this.trendUnitsCollection)
                        {
                            // Only the final list in the collection is treated as today; every
                            // earlier list is a history day.
                            bool isToday = false;
                            if (trendUnitsCollection.Count - 1 == index)
                            {
                                isToday = true;
                            }
                            for (int i = 0; i < ls.Count; i++)
                            {
                                ChartElement.TrendLinePoint trendLinePoint = new ChartElement.TrendLinePoint();
                                trendLinePoint.Data = ls[i].LastPrice;
                                // Time is the point's position within its own day, not across
                                // days: history days start at 1 and today starts at 0, so the
                                // third unit of a history day gets Time 3 and the third unit of
                                // today gets Time 2.
                                if (isToday)
                                {
                                    trendLinePoint.Time = Convert.ToUInt64(i);
                                }
                                else
                                {
                                    trendLinePoint.Time = Convert.ToUInt64(i + 1);
                                }
                                trendLine.TrendLinePoints.Add(trendLinePoint);
                                ChartElement.TrendLinePoint averagePoint = new ChartElement.TrendLinePoint();
                                averagePoint.Data = ls[i].AveragePrice;
                                if (isToday)
                                {
                                    averagePoint.Time = Convert.ToUInt64(i);
                                }
                                else
                                {
                                    averagePoint.Time = Convert.ToUInt64(i + 1);
                                }
                                averageLine.TrendLinePoints.Add(averagePoint);
                            }

                            // index advances once per day so that the comparison above marks only
                            // the last list as today.
                            index++;
                        }

                        break;
                    case "Volume":
                        ChartElement.ColumnSeries columnSeries = chartPanel.FindColumnSeries("TradeVolume");
                        columnSeries.ColumnPoints.Clear();
                        // tradebalances is rebuilt in step with the volume columns, one entry per
                        // column in the same order.
                        this.tradebalances.Clear();

                        // dayCount is the number of loaded days. The last one, j == dayCount - 1, is
                        // today.
                        int dayCount = trendUnitsCollection.Count;
                        int j = 0;
                        foreach (List<TrendUnitEx> ls in this.trendUnitsCollection)
                        {
                            bool isToday = false;
                            if (dayCount - 1 == j)
                            {
                                isToday = true;
                            }
                            // Days without units add no column, but j is still advanced so that
                            // the last list is still recognised as today.
                            if (ls.Count == 0)
                            {
                                j++;
                                continue;
                            }
                            ChartElement.ColumnPoint columnPoint = new ChartElement.ColumnPoint();
                            // The first unit of a day is used as its own volume and turnover,
                            // since there is no earlier unit in the same day to subtract.
                            columnPoint.Data = ls[0].DealVolume;
                            if (isToday)
                            {
                                columnPoint.Time = 0;
                            }
                            else
                            {
                                // The first column uses the same within-day numbering as the price
                                // lines: 1 for a history day, 0 for today.
                                columnPoint.Time = 1;
                            }
                            columnSeries.ColumnPoints.Add(columnPoint);
                            tradebalances.Add(ls[0].DealBalance);
                            for (int i = 1; i < ls.Count; i++)
                            {
                                ChartElement.ColumnPoint columnPoint1 = new ChartElement.ColumnPoint();
                                if (isToday)
                                {
                                    columnPoint1.Time = Convert.ToUInt64(i);
                                }
                                else
                                {
                                    columnPoint1.Time = Convert.ToUInt64(i + 1);
                                }
                                // DealVolume and DealBalance are treated as running totals, so
                                // each column is the difference from the previous unit; for
                                // example, running volumes 100, 250 and 300 give columns 100, 150
                                // and 50.
                                columnPoint1.Data = ls[i].DealVolume - ls[i - 1].DealVolume;
                                columnSeries.ColumnPoints.Add(columnPoint1);
                                decimal trueTurnover = (ls[i].DealBalance - ls[i - 1].DealBalance);
                                tradebalances.Add(trueTurnover);
                            }

                            j++;
                        }

                        // The current volume and turnover are read from the last list at the
                        // position of today's last unit, so that list must hold at least as many
                        // units as trendUnitsToday.
                        if (this.trendUnitsToday.Count >= 1)
                        {
                            this.currentVolume = this.trendUnitsCollection[this.trendUnitsCollection.Count -1][this.trendUnitsToday.Count - 1].DealVolume;
                            this.currentTurnoverFS = this.trendUnitsCollection[this.trendUnitsCollection.Count - 1][this.trendUnitsToday.Count - 1].DealBalance;
                        }
                        break;
                    #endregion
                    #region 指标
                    default:
                        //补主图
                        //补指标
                        Communication.SQLiteDataHandler sqlHandler = new SQLiteDataHandler(@"Quotation.db3", "<db-password>");
                        // Single quotes in the panel name are doubled so the name stays inside the
                        // SQL string literal.
                        string sql = "Select * From IndicatorIntroduction Where Name = '" + chartPanel.PanelName.Replace("'", "''") + "'";
                        DataRow row = sqlHandler.ExecuteDataRow(sql);
                        // LineName and LineCategory are slash-separated lists read in parallel:
                        // position i of each describes the same output line, and dataCollection[i]
                        // below supplies its values.
                        string[] lineNames = Convert.ToString(row["LineName"]).Split('/');
                        string[] lineCategories = Convert.ToString(row["LineCategory"]).Split('/');
                        List<Object> upAllData = new List<object>();
                        // The argument list is the price panel's first trend series followed by
                        // each of this panel's periods, in order; its length and types must match
                        // the parameters of the Calculate method found below or Invoke throws.
                        upAllData.Add(this.chartPanels["TimeLine"].TrendLineSeriesList[0]);
                        foreach (int cycle in chartPanel.Periods)
                        {
                            upAllData.Add(cycle);
                        }

                        // The calculation is looked up by name as a non-public instance method
                        // called "Calculate" followed by the panel name.
                        MethodInfo methodInfo = this.GetType().GetMethod("Calculate" + chartPanel.PanelName, BindingFlags.NonPublic | BindingFlags.Instance);
                        // A missing method ends the whole method, not just this panel, so panels
                        // later in the loop and the overlay step keep their previous series.
                        if (methodInfo == null)
                            return;
                        // The old series are cleared only after the method is known to exist, so a
                        // panel without a calculation keeps what it had.
                        chartPanel.TrendLineSeriesList.Clear();
                        chartPanel.ColumnSeriesList.Clear();
                        chartPanel.CandleStickSeriesList.Clear();
                        // The as cast yields null if the method returns a value of any other type.
                        List<Decimal>[] dataCollection = methodInfo.Invoke(this, upAllData.ToArray()) as List<Decimal>[];
                        for (int i = 0; i < lineNames.Length; i++)
                        {
                            switch (lineCategories[i])
                            {
                                case "Trend":
                                    // Only trend lines take a color from ColorCollection, so k
                                    // advances once per trend line; with categories
                                    // Trend/Aid/Trend the two trend lines get colors 0 and 1.
                                    chartPanel.AddTrendLineSeries(lineNames[i], dataCollection[i], new Pen(chartPanel.ColorCollection[k++], 0.1f));
                                    break;
                                case "Column":
                                    if (chartPanel.PanelName == "Volume")
                                    {
                                        ChartElement.ColumnSeries cs = chartPanel.AddColumnSeries(lineNames[i], dataCollection[i], true);
                                        cs.RelatedTrendLineSeries = this.chartPanels["TimeLine"].FindTrendLineSeries("最新");
                                    }
                                    else
                                    {
                                        chartPanel.AddColumnSeries(lineNames[i], dataCollection[i], false);
                                    }
                                    break;
                                case "Aid":
                                    // Aid lines are always drawn as thin white dashed lines and
                                    // use no color slot.
                                    Pen pen = new Pen(Color.White, 0.1f);
                                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                    chartPanel.AddTrendLineSeries(lineNames[i], dataCollection[i], pen);
                                    break;
                            }
                        }
                        break;
                    #endregion
                }
                #region 叠加走势
                // Overlaid stocks are redrawn on the price panel after its own series, each into
                // its own trend line named by stock ID plus "TimeLine".
                if (chartPanel.PanelName == "TimeLine")
                {
                    foreach (KeyValuePair<StockCodeInfo, List<decimal>> kvp in superposedPreClosePrices)
                    {
                        ChartElement.TrendLineSeries trendLine = chartPanel.FindTrendLineSeries(kvp.Key.StockID + "TimeLine");
                        // A stock with no matching series on the panel is skipped.
                        if (trendLine == null)
                            continue;
                        trendLine.TrendLinePoints.Clear();
                        // The loop covers the last historyDates.Count traded dates, so each
                        // stock's entry in superposedTrendUnitsCollection is indexed by
                        // traded-date position, not by position in trendUnitsCollection; with 10
                        // traded dates and 3 history days it reads indices 7, 8 and 9.
                        for (int i = tradedDates.Count - historyDates.Count; i < tradedDates.Count; i++)
                        {
                            for (int j = 0; j < superposedTrendUnitsCollection[kvp.Key][i].Count; j++)
                            {
                                ChartElement.TrendLinePoint trendLinePoint = new ChartElement.TrendLinePoint();
                                trendLinePoint.Data = superposedTrendUnitsCollection[kvp.Key][i][j].LastPrice;
                                // Every day of an overlay, including the last, numbers its points
                                // from 1.
                                trendLinePoint.Time = Convert.ToUInt64(j + 1);
                                trendLine.TrendLinePoints.Add(trendLinePoint);
                            }
                        }

                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Removes the oldest loaded history day and then rebuilds every panel the same way as the
        /// add path, with exceptions logged instead of thrown.
        /// </summary>
        private void DeleteHistoryTrendUnits()
        {
            try
            {
                // A single remaining list is kept, so at least one day always stays loaded.
                if (this.trendUnitsCollection.Count == 1)
                    return;
                // The front entries of both lists are removed together, keeping dates and units
                // aligned; the removed day is the earliest one, which is the one the add path
                // inserted most recently.
                this.historyDates.RemoveAt(0);
                this.trendUnitsCollection.RemoveAt(0);
                
                // Panels are refilled after the removal so that no series still holds points of
                // the dropped day.
                foreach (ChartElement.ChartPanel chartPanel in this.chartPanels.Values)
                {
                    if (chartPanel.PanelName == "IndicatorMenu")
                        continue;
                    int k = 0;                 
                    switch (chartPanel.PanelName)
                    {
                        #region 价量
                        case "TimeLine":
                            ChartElement.TrendLineSeries trendLine = chartPanel.FindTrendLineSeries("最新");
                            trendLine.TrendLinePoints.Clear();
                            ChartElement.TrendLineSeries averageLine = chartPanel.FindTrendLineSeries("均价");
                            averageLine.TrendLinePoints.Clear();
                            int index = 0;
                            foreach (List<TrendUnitEx> ls in this.trendUnitsCollection)
                            {
                                bool isToday = false;
                                if (trendUnitsCollection.Count - 1 == index)
                                {
                                    isToday = true;
                                }
                                for (int i = 0; i < ls.Count; i++)
                                {
                                    ChartElement.TrendLinePoint trendLinePoint = new ChartElement.TrendLinePoint();
                                    trendLinePoint.Data = ls[i].LastPrice;
                                    if (isToday)
                                    {
                                        trendLinePoint.Time = Convert.ToUInt64(i);
                                    }
                                    else
                                    {
                                        trendLinePoint.Time = Convert.ToUInt64(i + 1);
                                    }
                                    trendLine.TrendLinePoints.Add(trendLinePoint);
                                    ChartElement.TrendLinePoint averagePoint = new ChartElement.TrendLinePoint();
                                    averagePoint.Data = ls[i].AveragePrice;
                                    if (isToday)
                                    {
                                        averagePoint.Time = Convert.ToUInt64(i);
                                    }
                                    else
                                    {
                                        averagePoint.Time = Convert.ToUInt64(i + 1);
                                    }
                                    averageLine.TrendLinePoints.Add(averagePoint);
                                }

                                index++;
                            }
                            break;
                        case "Volume":
                            ChartElement.ColumnSeries columnSeries = chartPanel.FindColumnSeries("TradeVolume");
                            columnSeries.ColumnPoints.Clear();
                            this.tradebalances.Clear();
                            // The count is taken after the removal, so the last list is still the
                            // one treated as today and its units still take Time values from 0.
                            int dayCount = trendUnitsCollection.Count;
                            int j = 0;
                            foreach (List<TrendUnitEx> ls in trendUnitsCollection)
                            {
                                bool isToday = false;
                                if (dayCount - 1 == j)
                                {
                                    isToday = true;
                                }
                                if (ls.Count == 0)
                                {
                                    j++;
                                    continue;
                                }
                                ChartElement.ColumnPoint columnPoint = new ChartElement.ColumnPoint();
                                columnPoint.Data = ls[0].DealVolume;
                                if (isToday)
                                {
                                    columnPoint.Time = 0;
                                }
                                else
                                {
                                    columnPoint.Time = 1;
                                }
                                columnSeries.ColumnPoints.Add(columnPoint);
                                tradebalances.Add(ls[0].DealBalance);
                                for (int i = 1; i < ls.Count; i++)
                                {
                                    ChartElement.ColumnPoint columnPoint1 = new ChartElement.ColumnPoint();
                                    if (isToday)
                                    {
                                        columnPoint1.Time = Convert.ToUInt64(i);
                                    }
                                    else
                                    {
                                        columnPoint1.Time = Convert.ToUInt64(i + 1);
                                    }
                                    columnPoint1.Data = ls[i].DealVolume - ls[i - 1].DealVolume;
                                    columnSeries.ColumnPoints.Add(columnPoint1);
                                    decimal trueTurnover = (ls[i].DealBalance - ls[i - 1].DealBalance);
                                    tradebalances.Add(trueTurnover);
                                }

                                j++;
                            }                            
                            if (this.trendUnitsToday.Count >= 1)
                            {
                                // These are the running totals at today's last unit, which are the
                                // day's volume and turnover so far.
                                this.currentVolume = this.trendUnitsCollection[this.trendUnitsCollection.Count - 1][this.trendUnitsToday.Count - 1].DealVolume;
                                this.currentTurnoverFS = this.trendUnitsCollection[this.trendUnitsCollection.Count - 1][this.trendUnitsToday.Count - 1].DealBalance;
                            }
                            break;
                        #endregion
                        #region 指标
                        default:
                            //补主图
                            //补指标
                            Communication.SQLiteDataHandler sqlHandler = new SQLiteDataHandler(@"Quotation.db3", "<db-password>");
                            // The indicator's line layout is read from the database on every
                            // rebuild, so a panel's series follow the row as it stands at the time
                            // of the removal.
                            string sql = "Select * From IndicatorIntroduction Where Name = '" + chartPanel.PanelName.Replace("'", "''") + "'";
                            DataRow row = sqlHandler.ExecuteDataRow(sql);
                            string[] lineNames = Convert.ToString(row["LineName"]).Split('/');
                            string[] lineCategories = Convert.ToString(row["LineCategory"]).Split('/');
                            List<Object> upAllData = new List<object>();
                            upAllData.Add(this.chartPanels["TimeLine"].TrendLineSeriesList[0]);
                            foreach (int cycle in chartPanel.Periods)
                            {
                                upAllData.Add(cycle);
                            }

                            MethodInfo methodInfo = this.GetType().GetMethod("Calculate" + chartPanel.PanelName, BindingFlags.NonPublic | BindingFlags.Instance);
                            // A missing calculation returns from inside the try block, so nothing
                            // is logged and the remaining panels are not refilled.
                            if (methodInfo == null) 
                                return;
                            chartPanel.TrendLineSeriesList.Clear();
                            chartPanel.ColumnSeriesList.Clear();
                            chartPanel.CandleStickSeriesList.Clear();
                            List<Decimal>[] dataCollection = methodInfo.Invoke(this, upAllData.ToArray()) as List<Decimal>[];
                            for (int i = 0; i < lineNames.Length; i++)
                            {
                                switch (lineCategories[i])
                                {
                                    case "Trend":
                                        chartPanel.AddTrendLineSeries(lineNames[i], dataCollection[i], new Pen(chartPanel.ColorCollection[k++], 0.1f));
                                        break;
                                    case "Column":
                                        if (chartPanel.PanelName == "Volume")
                                        {
                                            ChartElement.ColumnSeries cs = chartPanel.AddColumnSeries(lineNames[i], dataCollection[i], true);
                                            cs.RelatedTrendLineSeries = this.chartPanels["TimeLine"].FindTrendLineSeries("最新");
                                        }
                                        else
                                        {
                                            chartPanel.AddColumnSeries(lineNames[i], dataCollection[i], false);
                                        }
                                        break;
                                    case "Aid":
                                        Pen pen = new Pen(Color.White, 0.1f);
                                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                        chartPanel.AddTrendLineSeries(lineNames[i], dataCollection[i], pen);
                                        break;
                                }
                            }
                            break;
                        #endregion
                    }
                    #region 叠加走势
                    if (chartPanel.PanelName == "TimeLine")
                    {
                        foreach (KeyValuePair<StockCodeInfo, List<decimal>> kvp in superposedPreClosePrices)
                        {
                            ChartElement.TrendLineSeries trendLine = chartPanel.FindTrendLineSeries(kvp.Key.StockID + "TimeLine");
                            if (trendLine == null)
                                continue;
                            trendLine.TrendLinePoints.Clear();
                            // Because historyDates was shortened first, this range now starts one
                            // traded date later, which drops the removed day from each overlay.
                            for (int i = tradedDates.Count - historyDates.Count; i < tradedDates.Count; i++)
                            {
                                for (int j = 0; j < superposedTrendUnitsCollection[kvp.Key][i].Count; j++)
                                {
                                    ChartElement.TrendLinePoint trendLinePoint = new ChartElement.TrendLinePoint();
                                    trendLinePoint.Data = superposedTrendUnitsCollection[kvp.Key][i][j].LastPrice;
                                    trendLinePoint.Time = Convert.ToUInt64(j + 1);
                                    trendLine.TrendLinePoints.Add(trendLinePoint);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception err) 
            {
                // Any exception during removal or rebuild is written to the log file; the removed
                // date and units stay removed even if a panel was left partly refilled.
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(err.ToString());
            }


        }
        
        #endregion

    }
}
