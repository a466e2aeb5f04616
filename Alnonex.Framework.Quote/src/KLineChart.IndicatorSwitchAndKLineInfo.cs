/*
 * Switches the secondary indicator panel of a K-line chart and shows a price summary for the bar
 * under the cross cursor. Indicator metadata comes from the IndicatorIntroduction table: line
 * names, line categories and default periods, each '/'-separated. Series values come from a
 * non-public instance method named Calculate plus the indicator name, found by reflection and
 * called with kLines followed by the periods. ChangeIndicatorPanel rekeys an existing panel under
 * the new name and rebuilds its series, while UpdateNewPeriodToIndicatorPanel recomputes an
 * existing panel with caller-given periods. showKLineInfo, getKLInfo and LoadKLineInfo share
 * crossCurveIndex, kLines and the candlestick series to fill a QuoteKLineShowInfo and create or
 * refresh TimeAndKLineInfoForm, with GlobalData.isShowKLineInfoForm recording whether that form is
 * showing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.EvviTor;
using AddIns_Global_View;
using Alnonex.Framework.Communication;


namespace Alnonex.Framework.Quote
{
    public partial class KLineChart : QuoteChart
    {
        public delegate void changeDataDelegate(string _stockCode, string _stockName, ulong _historyDate, decimal _preClosePrice, Kline Klines);
        /// <summary>
        /// Replaces the indicator shown in the panel keyed oldIndicatorName with newIndicatorName.
        /// The panel object is reused, renamed and emptied, then stored both in aidedChartPanels[1]
        /// and under the new key, so code reading that slot sees the new indicator.
        /// </summary>
        private void ChangeIndicatorPanel(string oldIndicatorName, string newIndicatorName)
        {
            try
            {
                // A null old name has no panel to reuse, and a new name already present means that
                // indicator is already displayed, so nothing changes in either case.
                if (oldIndicatorName == null || chartPanels.ContainsKey(newIndicatorName))
                    return;

                SQLiteDataHandler sqlHandler = new SQLiteDataHandler("Quotation.db3", "YOUR_DB_PASSWORD");
                // Single quotes are doubled so a name containing one stays inside the SQL string
                // literal; the query reads the IndicatorIntroduction row whose Name matches.
                String strSql = "Select * From IndicatorIntroduction Where Name = '" + newIndicatorName.Replace("'", "''") + "'";
                DataRow row = sqlHandler.ExecuteDataRow(strSql);

                // A DBNull column converts to an empty string, so indicators with no stored
                // periods are rejected here, before the existing panel is touched.
                if (row["Period"] == null || Convert.ToString(row["Period"]).Trim() == string.Empty)
                    return;

                int currentTrendSeriesPenIndex = 0;
                ChartPanel newChartPanel = new ChartPanel();
                // The existing panel instance is what gets used, keeping its layout while every
                // series list and both period lists are emptied below.
                newChartPanel = chartPanels[oldIndicatorName];
                newChartPanel.PanelName = newIndicatorName;
                newChartPanel.TrendLineSeriesList.Clear();
                newChartPanel.CandleStickSeriesList.Clear();
                newChartPanel.ColumnSeriesList.Clear();
                newChartPanel.TitleFontBrush = new SolidBrush(Color.White);

                if (newChartPanel.Periods != null)
                {
                    newChartPanel.Periods.Clear();
                }

                newChartPanel.InitialPeriods.Clear();

                // Removing before adding keeps the dictionary from holding the same panel under
                // two names; Add would throw on a duplicate key, which the earlier ContainsKey
                // check rules out.
                chartPanels.Remove(oldIndicatorName);
                
                aidedChartPanels[1] = newChartPanel;
                chartPanels.Add(newIndicatorName, newChartPanel);

                // LineName and LineCategory are parallel '/'-separated lists: entry i of each
                // describes output series i, so LineCategory needs at least as many entries as
                // LineName or the indexing below throws.
                String[] lineNameArray = Convert.ToString(row["LineName"]).Split('/');
                String[] lineCategoryArray = Convert.ToString(row["LineCategory"]).Split('/');

                List<Object> parameters = new List<Object>();

                chartPanels[newIndicatorName].Periods = new List<int>();
                // Each period is parsed into both Periods and InitialPeriods; for example
                // "12/26/9" gives [12, 26, 9]. A non-numeric entry makes Convert.ToInt32 throw,
                // and the catch ends the switch with the panel already rekeyed.
                foreach (String period in Convert.ToString(row["Period"]).Split('/'))
                {
                    chartPanels[newIndicatorName].Periods.Add(Convert.ToInt32(period));
                    chartPanels[newIndicatorName].InitialPeriods.Add(Convert.ToInt32(period));
                }


                // The argument array is kLines followed by each period in order, so "12/26/9"
                // gives (kLines, 12, 26, 9); the Calculate method must declare exactly that many
                // parameters or Invoke throws.
                parameters.Add(this.kLines);

                foreach (Int32 period in chartPanels[newIndicatorName].Periods)
                    parameters.Add(period);

                // Only non-public instance methods are searched; if no matching Calculate method
                // exists, the panel stays renamed and cleared but gets no series and is not
                // redrawn.
                MethodInfo method = this.GetType().GetMethod("Calculate" + newIndicatorName, BindingFlags.Instance | BindingFlags.NonPublic);
                if (method == null)
                    return;
                // A return value that is not a List<Decimal>[] becomes null through the as cast,
                // and Trend and Aid lines are then skipped.
                List<Decimal>[] panelData = method.Invoke(this, parameters.ToArray()) as List<Decimal>[];

                for (int i = 0; i < lineNameArray.Length; i++)
                {
                    switch (lineCategoryArray[i])
                    {
                        case "Trend":
                            if (panelData == null)
                                break;
                            // Trend lines take colours from ColorCollection in their order of
                            // appearance, so the second Trend line gets the second colour whatever
                            // Column lines lie between them.
                            chartPanels[newIndicatorName].AddTrendLineSeries(lineNameArray[i], panelData[i], times, new Pen(chartPanels[newIndicatorName].ColorCollection[currentTrendSeriesPenIndex++], 0.1f));
                            break;

                        case "Column":
                            // Only the Volume indicator links its column series to the main
                            // chart's candlestick series, which needs a panel keyed "KLine"
                            // holding a series of that name.
                            if (newIndicatorName == "Volume")
                            {
                                ColumnSeries createdISeries = chartPanels[newIndicatorName].AddColumnSeries(lineNameArray[i], panelData[i], times, true);
                                createdISeries.RelatedCandleStickSeries = chartPanels["KLine"].FindCandleStickSeries("KLine");
                            }
                            else
                            {
                                chartPanels[newIndicatorName].AddColumnSeries(lineNameArray[i], panelData[i], times, false);
                            }
                            break;

                        case "CandleStick":
                            break;
                        // Aid lines are dashed white reference lines, drawn as trend series.
                        case "Aid":
                            Pen aidLinePen = new Pen(Color.White, 0.1f);
                            aidLinePen.DashStyle = DashStyle.Dash;
                            if (panelData == null)
                                break;
                            chartPanels[newIndicatorName].AddTrendLineSeries(lineNameArray[i], panelData[i], times, aidLinePen);
                            break;

                        default:
                            break;
                    }
                }
                // currentIndicatorName changes only after the series were built; the visible range
                // is set before the panel is drawn.
                currentIndicatorName = newIndicatorName;
                SetVisiblePanelMaxAndMin(chartPanels[newIndicatorName]);
                DrawChartPanel(chartPanels[newIndicatorName]);
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// Recomputes an existing indicator panel with caller-given periods, passed to the
        /// Calculate method in the order of _periods, and adds the resulting series to that panel.
        /// The panel's Periods and InitialPeriods lists are left as they are, and Column lines are
        /// never linked to the KLine series here.
        /// </summary>
        internal void UpdateNewPeriodToIndicatorPanel(String indicatorName, List<Int32> _periods)
        {
            try
            {
                // Only panels already shown can be updated; an unknown name is ignored.
                if (!chartPanels.ContainsKey(indicatorName))
                    return;

                int currentTrendSeriesPenIndex = 0;

                ChartPanel indicatorChartPanel = chartPanels[indicatorName];

                SQLiteDataHandler sqlHandler = new SQLiteDataHandler("Quotation.db3", "YOUR_DB_PASSWORD");
                String strSql = "Select * From IndicatorIntroduction Where Name = '" + indicatorName.Replace("'", "''") + "'";
                DataRow row = sqlHandler.ExecuteDataRow(strSql);
                String[] lineNameArray = Convert.ToString(row["LineName"]).Split('/');
                String[] lineCategoryArray = Convert.ToString(row["LineCategory"]).Split('/');

                List<Object> parameters = new List<Object>();
                parameters.Add(this.kLines);

                foreach (Int32 period in _periods)
                    parameters.Add(period);

                MethodInfo method = this.GetType().GetMethod("Calculate" + indicatorName, BindingFlags.Instance | BindingFlags.NonPublic);
                if (method == null)
                    return;
                // panelData is indexed without a null check here, so a Calculate method returning
                // anything other than List<Decimal>[] throws on the first Trend, Column or Aid
                // line and ends in the catch.
                List<Decimal>[] panelData = method.Invoke(this, parameters.ToArray()) as List<Decimal>[];
                for (int i = 0; i < lineNameArray.Length; i++)
                {
                    switch (lineCategoryArray[i])
                    {
                        case "Trend":
                            chartPanels[indicatorName].AddTrendLineSeries(lineNameArray[i], panelData[i], times, new Pen(chartPanels[indicatorName].ColorCollection[currentTrendSeriesPenIndex++], 0.1f));
                            break;

                        case "Column":
                            chartPanels[indicatorName].AddColumnSeries(lineNameArray[i], panelData[i], times, false);
                            break;

                        case "CandleStick":
                            break;
                        case "Aid":
                            Pen aidLinePen = new Pen(Color.White, 0.1f);
                            aidLinePen.DashStyle = DashStyle.Dash;
                            chartPanels[indicatorName].AddTrendLineSeries(lineNameArray[i], panelData[i], times, aidLinePen);
                            break;

                        default:
                            break;
                    }
                }
                SetVisiblePanelMaxAndMin(chartPanels[indicatorName]);
                DrawChartPanel(chartPanels[indicatorName]);

            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }

        }

        /// <summary>
        /// Builds the bar summary at crossCurveIndex and either opens a new KLineInfoForm with it
        /// or pushes it into the form already shown. This runs once per candlestick series long
        /// enough to contain the index, outside the IndicatorMenu panel, so with several such
        /// series the form is refreshed once per series.
        /// </summary>
        private void showKLineInfo() {
            try
            {
                string stockId = correspondingStockCodeInfo.StockID;
                // A negative index means no bar is under the cross cursor.
                if (this.crossCurveIndex < 0)
                    return;
                string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();

                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    if ("IndicatorMenu" == chartPanel.PanelName)
                        continue;
                    foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                    {
                        if (candleStickSeries.CandleStickPoints.Count <= this.crossCurveIndex)
                            continue;

                        SizeF charWidth = new SizeF();
                        string info = string.Empty;

                        CandleStickPoint point = candleStickSeries.CandleStickPoints[this.crossCurveIndex];
                        ulong time = point.Time;
                        // For minute periods the time carries digits beyond the date; the first
                        // four digits and the next four are joined, so 123456789012 becomes
                        // 12345678.
                        if (currentKType == RequestNo.H5SDK_ENUM_PEROID_1MIN
                                || currentKType == RequestNo.H5SDK_ENUM_PEROID_5MIN
                                || currentKType == RequestNo.H5SDK_ENUM_PEROID_15MIN
                                || currentKType == RequestNo.H5SDK_ENUM_PEROID_30MIN
                                || currentKType == RequestNo.H5SDK_ENUM_PEROID_60MIN)
                        {
                            string oldTime = Convert.ToString(point.Time);
                            string year = Convert.ToString(Convert.ToInt32(oldTime.Substring(0, 4)));
                            string dateTime = oldTime.Substring(4, 4);
                            time = Convert.ToUInt64(year + dateTime);
                        }
                        info = candleStickSeries.RelatedStockCodeInfo.StockName;
                        info = "开:" + Convert.ToString(point.OpenPrice);
                        info = "低:" + Convert.ToString(point.LowPrice);
                        info = "高:" + Convert.ToString(point.HighPrice);
                        info = "收:" + Convert.ToString(point.ClosePrice);
                        info = "量:" + string.Format("{0:0}", string.Format("{0:0}", kLines[this.crossCurveIndex].TotalVolume));
                        // The amount is shown in units of 10,000 with two decimals, so 1,234,567
                        // becomes 123.46.
                        info = "额:" + string.Format("{0:0.00}", point.TradeAmount / Convert.ToDecimal(Math.Pow(10, 4))) + "万";

                        // getKLInfo returns null for an index outside kLines or on any exception,
                        // and then no form is created or refreshed.
                        QuoteKLineShowInfo klinfo = getKLInfo();

                        if (klinfo != null)
                        {
                            // A new form is created when none exists or when the global flag says
                            // none is shown; otherwise the existing form only receives the new
                            // data.
                            if (TimeAndKLineInfoForm == null || !GlobalData.isShowKLineInfoForm)
                            {
                                TimeAndKLineInfoForm = null;
                                GlobalData.isShowKLineInfoForm = false;
                                TimeAndKLineInfoForm = new KLineInfoForm(klinfo);
                                // Each handler is removed before being added, so each global event
                                // calls this form's handler once.
                                GlobalData.clearKLineInfoEvent();
                                GlobalData.kLineChangeLocation -= new EventHandler(TimeAndKLineInfoForm.changeLocation);
                                GlobalData.kLineChangeLocation += new EventHandler(TimeAndKLineInfoForm.changeLocation);

                                GlobalData.KLineFromMin -= new EventHandler(TimeAndKLineInfoForm.minForm);
                                GlobalData.KLineFromMin += new EventHandler(TimeAndKLineInfoForm.minForm);
                                GlobalData.KLineCloseFromSuccess -= new EventHandler(TimeAndKLineInfoForm.hsButton2_Click);
                                GlobalData.KLineCloseFromSuccess += new EventHandler(TimeAndKLineInfoForm.hsButton2_Click);
                                TimeAndKLineInfoForm.StartPosition = FormStartPosition.Manual;
                                // The form is placed at a fixed offset from the main form's stored
                                // location with a fixed size; StartPosition must be Manual first
                                // for Location to take effect.
                                TimeAndKLineInfoForm.Location = new Point(GlobalData.mainFormLocaX + 1, GlobalData.mainFormLocaY + 89);
                                TimeAndKLineInfoForm.Size = new System.Drawing.Size(81, 317);
                                TimeAndKLineInfoForm.Show(this);
                                GlobalData.isShowKLineInfoForm = true;
                                isShowKLineInfo = true;
                            }
                            else
                            {
                                TimeAndKLineInfoForm.changeShowData(klinfo);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// Collects open, high, low, close, date, volume, turnover ratio, change percent and trade
        /// amount for the bar at crossCurveIndex into a QuoteKLineShowInfo. It returns null when
        /// the index lies outside kLines or anything throws.
        /// </summary>
        private QuoteKLineShowInfo getKLInfo()
        {
            try
            {
                if (this.crossCurveIndex < 0)
                    return null;

                if (kLines.Count <= this.crossCurveIndex)
                    return null;

                QuoteKLineShowInfo klInfo = new QuoteKLineShowInfo();
                klInfo.timeOpen = kLines[this.crossCurveIndex].OpenPrice;

                // The date text is digits 5 to 8 of the time, plus a space and digits 9 to 12 when
                // the time is longer than eight digits: 12345678 gives "5678", 123456789012 gives
                // "5678 9012". A time under eight digits, or of 9 to 11 digits, makes Substring
                // throw and the method returns null.
                string dataStr = Convert.ToString(kLines[this.crossCurveIndex].Time).Substring(4, 4);
                if (Convert.ToString(kLines[this.crossCurveIndex].Time).Length > 8)
                {
                    dataStr = dataStr + " " + Convert.ToString(kLines[this.crossCurveIndex].Time).Substring(8, 4);
                }
                klInfo.timeDate = dataStr;

                klInfo.timeHigh = kLines[this.crossCurveIndex].HighPrice;
                klInfo.timeLow = kLines[this.crossCurveIndex].LowPrice;
                klInfo.timeClose = kLines[this.crossCurveIndex].ClosePrice;

                // Turnover ratio is volume divided by the stock's circulation value, formatted as
                // a percent: volume 5,000 over 1,000,000 gives 0.005, shown as 0.50%. A missing or
                // zero circulation value shows "-" instead of dividing by zero.
                if (GlobalData.circulationValuelist.Keys.Contains(Convert.ToString(StockCode)) && GlobalData.circulationValuelist[Convert.ToString(StockCode)] != 0)
                {
                    klInfo.timeTurnoverRatio = string.Format("{0:P}", ((decimal)kLines[this.crossCurveIndex].TotalVolume / GlobalData.circulationValuelist[Convert.ToString(StockCode)]));
                }
                else
                {
                    klInfo.timeTurnoverRatio = "-";
                }

                if (this.crossCurveIndex < kLines.Count)
                {
                    // Volume below 100,000 is shown whole. Below 100,000,000 it is divided by
                    // 10,000 and given the 万 suffix, and larger volumes are divided by 100,000,000
                    // with 亿. For example, 2,345,678 becomes 234.5678 and is shown as 235万.
                    klInfo.timeVol = string.Format("{0:0}", kLines[this.crossCurveIndex].TotalVolume);
                    if ((decimal)kLines[this.crossCurveIndex].TotalVolume < Convert.ToDecimal(Math.Pow(10, 5)))
                        klInfo.timeVol = string.Format("{0:0}", kLines[this.crossCurveIndex].TotalVolume);
                    else if ((decimal)kLines[this.crossCurveIndex].TotalVolume < Convert.ToDecimal(Math.Pow(10, 8)))
                        klInfo.timeVol = string.Format("{0:0}", kLines[this.crossCurveIndex].TotalVolume / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                    else
                        klInfo.timeVol = string.Format("{0:0}", kLines[this.crossCurveIndex].TotalVolume / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";
                }
                decimal timePreClose;
                // Change percent and turnover come from the candlestick series rather than kLines;
                // every series long enough is visited, and the last one sets the values.
                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    if ("IndicatorMenu" == chartPanel.PanelName)
                        continue;
                    foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                    {
                        if (candleStickSeries.CandleStickPoints.Count <= this.crossCurveIndex)
                            continue;

                        string info = string.Empty;

                        if (candleStickSeries.CandleStickPoints.Count <= this.crossCurveIndex)
                            continue;

                        CandleStickPoint point = candleStickSeries.CandleStickPoints[this.crossCurveIndex];
                        ulong time = point.Time;
                        if (this.crossCurveIndex < kLines.Count)
                        {
                            // The first bar has no previous bar. Its base price is the published
                            // price if nonzero; otherwise a nonzero stored first-day figure is
                            // divided by 100 and shown directly as the percent; otherwise the
                            // bar's own open is the base.
                            if (crossCurveIndex == 0)
                            {
                                decimal preClosePrice = tradeBizUnity.getPublishPrice(StockCode);

                                timePreClose = candleStickSeries.CandleStickPoints[this.crossCurveIndex].OpenPrice;
                                decimal firstDayPreClose = getFirstDayPreClose(StockCode);
                                if (preClosePrice != 0)
                                {
                                    klInfo.timeChgPct = string.Format("{0:P}", (candleStickSeries.CandleStickPoints[this.crossCurveIndex].ClosePrice - preClosePrice) / preClosePrice);
                                }
                                else if (firstDayPreClose != 0)
                                {
                                    klInfo.timeChgPct = string.Format("{0:P}", firstDayPreClose / 100);
                                }
                                else
                                {
                                    klInfo.timeChgPct = string.Format("{0:P}", (candleStickSeries.CandleStickPoints[this.crossCurveIndex].ClosePrice - timePreClose) / timePreClose);
                                }
                            }
                            else
                            {
                                // Later bars compare with the previous bar's close: a previous
                                // close of 10.00 and a close of 10.50 give 0.05, shown as 5.00%. A
                                // previous close of zero makes the decimal division throw, and the
                                // method returns null.
                                timePreClose = candleStickSeries.CandleStickPoints[this.crossCurveIndex - 1].ClosePrice;
                                klInfo.timeChgPct = string.Format("{0:P}", (candleStickSeries.CandleStickPoints[this.crossCurveIndex].ClosePrice - timePreClose) / timePreClose);
                            }

                            // Trade amount uses the same 100,000 and 100,000,000 thresholds as
                            // volume but keeps two decimals, so 250,000,000 becomes 2.50亿.
                            if (point.TradeAmount < Convert.ToDecimal(Math.Pow(10, 5)))
                                klInfo.timeTurnover = string.Format("{0:0.00}", point.TradeAmount);
                            else if (point.TradeAmount < Convert.ToDecimal(Math.Pow(10, 8)))
                                klInfo.timeTurnover = string.Format("{0:0.00}", point.TradeAmount / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                            else
                                klInfo.timeTurnover = string.Format("{0:0.00}", point.TradeAmount / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";
                        }
                    }
                }

                return klInfo;
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Recomputes the same fields as getKLInfo for the bar at crossCurveIndex and pushes them
        /// into the existing TimeAndKLineInfoForm. It never creates the form, and it returns
        /// without change when the index lies outside kLines.
        /// </summary>
        private void LoadKLineInfo()
        {
            try
            {
                if (this.crossCurveIndex < 0)
                    return;

                if (kLines.Count <= this.crossCurveIndex)
                    return;
                QuoteKLineShowInfo klInfo = new QuoteKLineShowInfo();
                klInfo.timeOpen = kLines[this.crossCurveIndex].OpenPrice;

                string dataStr = Convert.ToString(kLines[this.crossCurveIndex].Time).Substring(4, 4);
                if (Convert.ToString(kLines[this.crossCurveIndex].Time).Length > 8)
                {
                    dataStr = dataStr + " " + Convert.ToString(kLines[this.crossCurveIndex].Time).Substring(8, 4);
                }
                klInfo.timeDate = dataStr;

                klInfo.timeHigh = kLines[this.crossCurveIndex].HighPrice;
                klInfo.timeLow = kLines[this.crossCurveIndex].LowPrice;
                klInfo.timeClose = kLines[this.crossCurveIndex].ClosePrice;

                if (GlobalData.circulationValuelist.Keys.Contains(Convert.ToString(StockCode)) && GlobalData.circulationValuelist[Convert.ToString(StockCode)] != 0)
                {
                    klInfo.timeTurnoverRatio = string.Format("{0:P}", ((decimal)kLines[this.crossCurveIndex].TotalVolume / GlobalData.circulationValuelist[Convert.ToString(StockCode)]));
                }
                else
                {
                    klInfo.timeTurnoverRatio = "-";
                }

                if (this.crossCurveIndex < kLines.Count)
                {
                    klInfo.timeVol = string.Format("{0:0}", kLines[this.crossCurveIndex].TotalVolume);
                    if ((decimal)kLines[this.crossCurveIndex].TotalVolume < Convert.ToDecimal(Math.Pow(10, 5)))
                        klInfo.timeVol = string.Format("{0:0}", kLines[this.crossCurveIndex].TotalVolume);
                    else if ((decimal)kLines[this.crossCurveIndex].TotalVolume < Convert.ToDecimal(Math.Pow(10, 8)))
                        klInfo.timeVol = string.Format("{0:0}", kLines[this.crossCurveIndex].TotalVolume / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                    else
                        klInfo.timeVol = string.Format("{0:0}", kLines[this.crossCurveIndex].TotalVolume / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";
                }

                decimal timePreClose;
                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    if ("IndicatorMenu" == chartPanel.PanelName)
                        continue;
                    foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                    {
                        if (candleStickSeries.CandleStickPoints.Count <= this.crossCurveIndex)
                            continue;

                        string info = string.Empty;

                        if (candleStickSeries.CandleStickPoints.Count <= this.crossCurveIndex)
                            continue;

                        CandleStickPoint point = candleStickSeries.CandleStickPoints[this.crossCurveIndex];
                        ulong time = point.Time;
                        if (this.crossCurveIndex < kLines.Count)
                        {
                            if (crossCurveIndex == 0)
                            {
                                decimal preClosePrice = tradeBizUnity.getPublishPrice(StockCode);

                                timePreClose = candleStickSeries.CandleStickPoints[this.crossCurveIndex].OpenPrice;
                                decimal firstDayPreClose = getFirstDayPreClose(StockCode);
                                if (preClosePrice != 0)
                                {
                                    klInfo.timeChgPct = string.Format("{0:P}", (candleStickSeries.CandleStickPoints[this.crossCurveIndex].ClosePrice - preClosePrice) / preClosePrice);
                                }
                                else if (firstDayPreClose != 0)
                                {
                                    klInfo.timeChgPct = string.Format("{0:P}", firstDayPreClose / 100);
                                }
                                else
                                {
                                    klInfo.timeChgPct = string.Format("{0:P}", (candleStickSeries.CandleStickPoints[this.crossCurveIndex].ClosePrice - timePreClose) / timePreClose);
                                }
                            }
                            else
                            {
                                timePreClose = candleStickSeries.CandleStickPoints[this.crossCurveIndex - 1].ClosePrice;
                                klInfo.timeChgPct = string.Format("{0:P}", (candleStickSeries.CandleStickPoints[this.crossCurveIndex].ClosePrice - timePreClose) / timePreClose);
                            }

                            if (point.TradeAmount < Convert.ToDecimal(Math.Pow(10, 5)))
                                klInfo.timeTurnover = string.Format("{0:0.00}", point.TradeAmount);
                            else if (point.TradeAmount < Convert.ToDecimal(Math.Pow(10, 8)))
                                klInfo.timeTurnover = string.Format("{0:0.00}", point.TradeAmount / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                            else
                                klInfo.timeTurnover = string.Format("{0:0.00}", point.TradeAmount / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";
                        }
                    }
                }

                // The global flag stands for a shown form, so TimeAndKLineInfoForm is expected to
                // be non-null here; a null form throws and is logged.
                if (GlobalData.isShowKLineInfoForm)
                {
                    TimeAndKLineInfoForm.changeShowData(klInfo);
                }
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// Looks up the stored first-day figure for a stock code, returning 0 when the dictionary
        /// is null, empty or lacks the code; callers treat 0 as no value and fall back to another
        /// base price.
        /// </summary>
        private decimal getFirstDayPreClose(string code) {
            if (GlobalData.codeFirstDayTimeChgPct == null || GlobalData.codeFirstDayTimeChgPct.Count <= 0 ) { return 0;}
            if (!GlobalData.codeFirstDayTimeChgPct.ContainsKey(code))
            {
                return 0;
            }
            else
            {
                decimal preClosePrice = GlobalData.codeFirstDayTimeChgPct[code];
                return preClosePrice;
            }
            
        }
    }
}
