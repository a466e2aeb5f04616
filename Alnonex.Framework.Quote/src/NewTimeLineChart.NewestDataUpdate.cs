/*
 * Applies one live quote to an intraday time-line chart. For the main stock it either revises the
 * current minute in place or appends a new minute. In both cases it updates today's TrendUnit
 * lists, the "最新" price line, the "均价" average line, the volume columns and one indicator panel's
 * series, in that order. A quote for an overlaid comparison stock only moves that stock's line,
 * and only within the minute the main stock last opened. The fields currentMinuter and
 * currentVolume link successive calls, and indicator series read each other's newest points, so
 * their order in TrendLineSeriesList matters.
 */
using System;
using System.Collections.Generic;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    public partial class NewTimeLineChart:QuoteChart
    {
        /// <summary>
        /// Handles one quote keyed by stock code. It relies on the initial load having already
        /// filled trendUnitsToday, trendUnitsCollection, the comparison collections and the chart
        /// panels. The main stock is recognised by comparing the key with the stockCode field.
        /// Every other code is treated as a possible comparison stock. Every quote that is not
        /// dropped ends with a Y-range, mark-region and redraw pass.
        /// </summary>
        private void UpdateNewestDataToChart(KeyValuePair<string, ISimpleQuote> stockCodeSimpleQuote)
        {
            // Each condition protects an access made later: the code reads trendUnitsToday[Count -
            // 1] and the last "最新" point, and it indexes chartPanels["TimeLine"] directly. A quote
            // that arrives before the load has produced any points is therefore ignored instead of
            // failing on an empty list.
            if (trendUnitsToday == null || trendUnitsToday.Count == 0 || !chartPanels.ContainsKey("TimeLine") || chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints.Count == 0)
                return;

            string tmp_stockCode = stockCodeSimpleQuote.Key;
            ISimpleQuote simpleQuote = stockCodeSimpleQuote.Value;

            // Main-stock path. Both the price panel and the indicator panel move with this stock,
            // and the branch ends by storing the quote's cumulative volume in currentVolume.
            if (tmp_stockCode == stockCode)
            {
                // The quote carries a cumulative day volume, so the traded amount for this tick is
                // the difference from the total stored at the end of the previous main-stock tick.
                // Example: cumulative 125000 after 120000 gives 5000. A cumulative value below
                // currentVolume (as after a feed reset) gives 0 and becomes the new baseline below.
                UInt64 volume = Convert.ToUInt64(Math.Max(0, simpleQuote.Volume - Convert.ToInt64(currentVolume)));

                // The three series are looked up by name once per quote. The 最新 line mirrors
                // LastPrice, the 均价 line mirrors AveragePrice, and the TradeVolume columns hold
                // sums of per-tick volume.
                TrendLineSeries tmp_lastTrendLine = chartPanels["TimeLine"].FindTrendLineSeries("最新");
                TrendLineSeries tmp_avgTrendLine = chartPanels["TimeLine"].FindTrendLineSeries("均价");
                ColumnSeries tmp_columnSeries = chartPanels["Volume"].FindColumnSeries("TradeVolume");

                // When the quote's minute equals the last minute opened, the newest unit and the
                // newest point of each series are overwritten or adjusted, and nothing is
                // appended. Any other minute takes the appending path, including the first minute
                // after a break.
                if (simpleQuote.CurrentMinute == currentMinuter)
                {
                    // preAveragePrice receives the newest unit's LastPrice before it is
                    // overwritten. The average, DIFF and BBIBOLL adjustments below all scale the
                    // price change measured against this value.
                    decimal preAveragePrice = trendUnitsToday[trendUnitsToday.Count - 1].LastPrice;

                    trendUnitsToday[trendUnitsToday.Count - 1].LastPrice = simpleQuote.LastPrice;
                    // The collection's last list is indexed with trendUnitsToday's last index.
                    // This relies on the two lists holding the same number of units for today; the
                    // appending path keeps them in step by adding each unit to both.
                    trendUnitsCollection[trendUnitsCollection.Count - 1][trendUnitsToday.Count - 1].LastPrice = simpleQuote.LastPrice;
                    // The average is a mean of one price per minute, so changing the last minute's
                    // price from p to q moves it by (q - p) / Count. Example: with 100 minutes, a
                    // move from 10.00 to 10.20 adds 0.002.
                    trendUnitsToday[trendUnitsToday.Count - 1].AveragePrice += (simpleQuote.LastPrice - preAveragePrice) / trendUnitsToday.Count;
                    // volume is the per-tick difference computed above, so repeated ticks in one
                    // minute add up to that minute's traded volume.
                    trendUnitsToday[trendUnitsToday.Count - 1].DealVolume = trendUnitsToday[trendUnitsToday.Count - 1].DealVolume + volume;

                    tmp_lastTrendLine.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 1].Data = simpleQuote.LastPrice;
                    // The 均价 point receives the same increment as the unit's AveragePrice, and the
                    // column gains the same volume. This keeps the chart and the units in step
                    // without recomputing either from scratch.
                    tmp_avgTrendLine.TrendLinePoints[tmp_avgTrendLine.TrendLinePoints.Count - 1].Data += (simpleQuote.LastPrice - preAveragePrice) / trendUnitsToday.Count;
                    tmp_columnSeries.ColumnPoints[tmp_columnSeries.ColumnPoints.Count - 1].Data += volume;

                    // More than three panels means an indicator panel is shown. It is taken from
                    // aidedChartPanels at index chartPanels.Count - 2, so with four panels index 2
                    // is used.
                    if (chartPanels.Count > 3)
                    {
                        ChartPanel tmp_chartPanel = aidedChartPanels[chartPanels.Count - 2];

                        // Each case edits only its series' newest point. Several cases read
                        // another series' newest point: D and J read K, J reads D, DEA reads DIFF,
                        // and DWN reads BBIBOLL and UPR. They see this tick's values only if the
                        // source series comes earlier in TrendLineSeriesList.
                        foreach (TrendLineSeries tmp_trendLineSeries in tmp_chartPanel.TrendLineSeriesList)
                        {
                            #region KDJ、RSI指标
                            switch (tmp_trendLineSeries.TrendLineName)
                            {
                                case "K":
                                    // K blends the previous K point with RSV, so it needs a
                                    // previous point. With one point or none, the value is left as
                                    // it is.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count <= 1)
                                        break;
                                    decimal tmp_kNum = tmp_lastTrendLine.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 1].Data;
                                    decimal tmp_maxNum = tmp_lastTrendLine.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 1].Data;
                                    decimal tmp_minNum = tmp_lastTrendLine.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 1].Data;

                                    // The window runs back from the newest price over at most
                                    // Periods[0] points and stops at index 0 early in the day.
                                    // Example: Periods[0] 9 with only 5 price points scans all 5.
                                    for (int i = tmp_lastTrendLine.TrendLinePoints.Count - 1; i > tmp_lastTrendLine.TrendLinePoints.Count - 1 - tmp_chartPanel.Periods[0] && i >= 0; i--)
                                    {
                                        if (tmp_lastTrendLine.TrendLinePoints[i].Data > tmp_maxNum)
                                            tmp_maxNum = tmp_lastTrendLine.TrendLinePoints[i].Data;

                                        if (tmp_lastTrendLine.TrendLinePoints[i].Data < tmp_minNum)
                                            tmp_minNum = tmp_lastTrendLine.TrendLinePoints[i].Data;
                                    }

                                    decimal tmp_rsv = 0;
                                    // RSV stays 0 when the window's high equals its low, which
                                    // avoids dividing by zero on a flat window. Example: high
                                    // 10.50, low 10.00 and newest 10.30 give RSV 0.6.
                                    if (tmp_maxNum != tmp_minNum)
                                        tmp_rsv = (tmp_kNum - tmp_minNum) / (tmp_maxNum - tmp_minNum);

                                    // K is the previous K weighted (Periods[1] - 1) / Periods[1],
                                    // plus RSV weighted 1 / Periods[1]. Example: Periods[1] 3,
                                    // previous K 50 and RSV 0.6 give 33.33 + 0.2 = 33.53.
                                    decimal tmp_k = ((Convert.ToDecimal(tmp_chartPanel.Periods[1]) - 1) / tmp_chartPanel.Periods[1])
                                                        * tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 2].Data +
                                                        (1 / Convert.ToDecimal(tmp_chartPanel.Periods[1])) * tmp_rsv;

                                    // The result is clamped to 0..100, the same range that D and J
                                    // are clamped to.
                                    if (tmp_k < 0)
                                        tmp_k = 0;
                                    else if (tmp_k > 100)
                                        tmp_k = 100;

                                    tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data = tmp_k;
                                    break;

                                case "D":
                                    // D needs a previous D point to smooth against. With one point
                                    // or none, it is left unchanged.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count <= 1)
                                        break;
                                    decimal tmp_kNums = tmp_chartPanel.FindTrendLineSeries("K").TrendLinePoints[tmp_chartPanel.FindTrendLineSeries("K").TrendLinePoints.Count - 1].Data;

                                    // D smooths the newest K the way K smooths RSV, with weight 1
                                    // / Periods[2]. Example: Periods[2] 3, previous D 40 and K 55
                                    // give 26.67 + 18.33 = 45.
                                    decimal tmp_d = ((Convert.ToDecimal(tmp_chartPanel.Periods[2]) - 1) / tmp_chartPanel.Periods[2])
                                                        * tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 2].Data +
                                                        (1 / Convert.ToDecimal(tmp_chartPanel.Periods[2])) * tmp_kNums;

                                    if (tmp_d < 0)
                                        tmp_d = 0;
                                    else if (tmp_d > 100)
                                        tmp_d = 100;

                                    tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data = tmp_d;
                                    break;

                                case "J":
                                    if (tmp_trendLineSeries.TrendLinePoints.Count <= 0)
                                        break;
                                    decimal tmp_kNumss = tmp_chartPanel.FindTrendLineSeries("K").TrendLinePoints[tmp_chartPanel.FindTrendLineSeries("K").TrendLinePoints.Count - 1].Data;
                                    decimal tmp_dNums = tmp_chartPanel.FindTrendLineSeries("D").TrendLinePoints[tmp_chartPanel.FindTrendLineSeries("D").TrendLinePoints.Count - 1].Data;

                                    // J is 3K - 2D from the two newest points, then clamped.
                                    // Example: K 60 and D 50 give 80, while K 90 and D 50 give
                                    // 170, which is clamped to 100.
                                    decimal tmp_j = 3 * tmp_kNumss - 2 * tmp_dNums;

                                    if (tmp_j < 0)
                                        tmp_j = 0;
                                    else if (tmp_j > 100)
                                        tmp_j = 100;

                                    tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data = tmp_j;
                                    break;
                                case "DIFF":
                                    if (tmp_trendLineSeries.TrendLinePoints.Count <= 0)
                                        break;
                                    // The short and long weights are 2 / (Periods + 1). Example:
                                    // Periods 12 and 26 give 0.1538 and 0.0741.
                                    decimal tmp_coefficientShort = 2 / Convert.ToDecimal(tmp_chartPanel.Periods[0] + 1);
                                    decimal tmp_coefficientLong = 2 / Convert.ToDecimal(tmp_chartPanel.Periods[1] + 1);

                                    // Replacing the last price by a change d moves each
                                    // exponential average's last value by its weight times d. DIFF
                                    // therefore moves by the difference of the weights times d.
                                    // Example: with the weights above, a rise of 0.10 adds 0.0080.
                                    decimal tmp_diff = (tmp_coefficientShort - tmp_coefficientLong) * (tmp_lastTrendLine.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 1].Data - preAveragePrice);

                                    tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data += tmp_diff;
                                    break;
                                case "DEA":
                                    // With one DEA point or none, there is no previous DEA to
                                    // blend with, so the point is left unchanged.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count <= 1)
                                        break;
                                    decimal tmp_coefficientDEA = 2 / Convert.ToDecimal(tmp_chartPanel.Periods[2] + 1);
                                    TrendLineSeries tmp_diffTrendLine = tmp_chartPanel.FindTrendLineSeries("DIFF");
                                    // DEA blends the current DIFF with weight 2/(Periods[2] + 1)
                                    // into the previous DEA value.
                                    decimal tmp_dea = (tmp_coefficientDEA * (tmp_diffTrendLine.TrendLinePoints[tmp_diffTrendLine.TrendLinePoints.Count - 1].Data)) + ((1 - tmp_coefficientDEA) * tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 2].Data);

                                    tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data = tmp_dea;
                                    break;

                                case "RSI1":
                                    decimal tmp_diffPriceUpsum7 = 0;//up上升动力
                                    decimal tmp_diffPriceAbssum7 = 0;//abs上升动力与下降动力绝对值的和
                                    // The RSI series' last index doubles as the index of the
                                    // newest price, so the price line is read at the same
                                    // positions. With at least Periods[0] earlier points, the last
                                    // Periods[0] price changes are summed; otherwise every change
                                    // since index 0 is summed.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count - 1 >= tmp_chartPanel.Periods[0])
                                    {
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > tmp_trendLineSeries.TrendLinePoints.Count - 1 - tmp_chartPanel.Periods[0]; i--)
                                        {
                                            // Rises count only toward the up sum, while every
                                            // change counts toward the absolute sum. RSI is
                                            // therefore the share of movement that was upward.
                                            // Example: changes +0.2, -0.1, +0.1 and -0.1 give 0.3
                                            // and 0.5, so RSI is 60.
                                            decimal tmp_diffPrice7 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum7 += tmp_diffPrice7 > 0 ? tmp_diffPrice7 : 0;
                                            tmp_diffPriceAbssum7 += Math.Abs(tmp_diffPrice7);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > 0; i--)
                                        {
                                            decimal tmp_diffPrice7 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum7 += tmp_diffPrice7 > 0 ? tmp_diffPrice7 : 0;
                                            tmp_diffPriceAbssum7 += Math.Abs(tmp_diffPrice7);
                                        }
                                    }
                                    // Count - 2 points at the previous minute's RSI. RsiOrPrevious
                                    // returns that value when the window saw no price movement.
                                    tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data = RsiOrPrevious(tmp_trendLineSeries, tmp_trendLineSeries.TrendLinePoints.Count - 2, tmp_diffPriceUpsum7, tmp_diffPriceAbssum7);
                                    break;
                                case "RSI2":
                                    decimal tmp_diffPriceUpsum14 = 0;//up上升动力
                                    decimal tmp_diffPriceAbssum14 = 0;//abs上升动力与下降动力绝对值的和
                                    // Same as RSI1, with Periods[1] as the window length.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count - 1 >= tmp_chartPanel.Periods[1])
                                    {
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > tmp_trendLineSeries.TrendLinePoints.Count - 1 - tmp_chartPanel.Periods[1]; i--)
                                        {
                                            decimal tmp_diffPrice14 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum14 += tmp_diffPrice14 > 0 ? tmp_diffPrice14 : 0;
                                            tmp_diffPriceAbssum14 += Math.Abs(tmp_diffPrice14);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > 0; i--)
                                        {
                                            decimal tmp_diffPrice14 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum14 += tmp_diffPrice14 > 0 ? tmp_diffPrice14 : 0;
                                            tmp_diffPriceAbssum14 += Math.Abs(tmp_diffPrice14);
                                        }
                                    }
                                    tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data = RsiOrPrevious(tmp_trendLineSeries, tmp_trendLineSeries.TrendLinePoints.Count - 2, tmp_diffPriceUpsum14, tmp_diffPriceAbssum14);
                                    break;
                                case "RSI3":
                                    decimal tmp_diffPriceUpsum21 = 0;//up上升动力
                                    decimal tmp_diffPriceAbssum21 = 0;//abs上升动力与下降动力绝对值的和
                                    // Same as RSI1, with Periods[2] as the window length.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count - 1 >= tmp_chartPanel.Periods[2])
                                    {
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > tmp_trendLineSeries.TrendLinePoints.Count - 1 - tmp_chartPanel.Periods[2]; i--)
                                        {
                                            decimal tmp_diffPrice21 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum21 += tmp_diffPrice21 > 0 ? tmp_diffPrice21 : 0;
                                            tmp_diffPriceAbssum21 += Math.Abs(tmp_diffPrice21);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > 0; i--)
                                        {
                                            decimal tmp_diffPrice21 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum21 += tmp_diffPrice21 > 0 ? tmp_diffPrice21 : 0;
                                            tmp_diffPriceAbssum21 += Math.Abs(tmp_diffPrice21);
                                        }
                                    }
                                    tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data = RsiOrPrevious(tmp_trendLineSeries, tmp_trendLineSeries.TrendLinePoints.Count - 2, tmp_diffPriceUpsum21, tmp_diffPriceAbssum21);
                                    break;
                                case "BBIBOLL":
                                    // Below 24 points, the stored value is left alone. BBIBOLL
                                    // averages the 3-, 6-, 12- and 24-point price means, and
                                    // replacing the last price by d moves each mean by d / n. The
                                    // value therefore moves by the average of those shares.
                                    // Example: d = 0.24 gives (0.08 + 0.04 + 0.02 + 0.01) / 4 =
                                    // 0.0375.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count - 1 < 23)
                                        break;
                                    // The newest price is read at the BBIBOLL series' last index,
                                    // which expects that series and the price line to have equal
                                    // length.
                                    decimal tmp_lastPriceBBI = tmp_lastTrendLine.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data - preAveragePrice;
                                    tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data += ((tmp_lastPriceBBI / 3) + (tmp_lastPriceBBI / 6) + (tmp_lastPriceBBI / 12) + (tmp_lastPriceBBI / 24)) / 4;
                                    break;
                                case "UPR":
                                    // Needs at least 23 + Periods[1] points. The band width is the
                                    // square root of the summed squared deviations of the last
                                    // Periods[1] BBIBOLL values from their mean. That width is
                                    // multiplied by Periods[0] and added to the BBIBOLL value at
                                    // UPR's last index.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count - 1 < 22 + tmp_chartPanel.Periods[1])
                                        break;
                                    decimal tmp_sumBBIBOLL = 0;
                                    for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > tmp_trendLineSeries.TrendLinePoints.Count - 1 - tmp_chartPanel.Periods[1]; i--)
                                    {
                                        tmp_sumBBIBOLL += tmp_chartPanel.FindTrendLineSeries("BBIBOLL").TrendLinePoints[i].Data;
                                    }

                                    decimal tmp_avg = tmp_sumBBIBOLL / tmp_chartPanel.Periods[1];

                                    decimal tmp_distancePowSum = 0;

                                    for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > tmp_trendLineSeries.TrendLinePoints.Count - 1 - tmp_chartPanel.Periods[1]; i--)
                                    {
                                        // Math.Pow and Math.Sqrt work on double, so each deviation
                                        // passes through double and the result is converted back
                                        // to decimal.
                                        tmp_distancePowSum += Convert.ToDecimal(Math.Pow(Convert.ToDouble(tmp_chartPanel.FindTrendLineSeries("BBIBOLL").TrendLinePoints[i].Data - tmp_avg), 2));
                                    }
                                    // Example: Periods[1] 3 with BBIBOLL 10.0, 10.2 and 10.4 gives
                                    // mean 10.2, squared deviations summing to 0.08, and a root of
                                    // 0.2828. With Periods[0] 2, UPR is 10.4 + 0.5657 = 10.9657.
                                    decimal tmp_sqrtBBIBOLL = Convert.ToDecimal(Math.Sqrt(Convert.ToDouble(tmp_distancePowSum)));

                                    tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data = tmp_chartPanel.FindTrendLineSeries("BBIBOLL").TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data + tmp_chartPanel.Periods[0] * tmp_sqrtBBIBOLL;
                                    break;
                                case "DWN":
                                    // 2 × BBIBOLL - UPR mirrors UPR across BBIBOLL, which gives
                                    // BBIBOLL minus the same width. Example: 10.4 and 10.9657 give
                                    // 9.8343. This uses this tick's UPR only if UPR was handled
                                    // before DWN.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count - 1 >= 22 + tmp_chartPanel.Periods[1])
                                        tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data = 2 * tmp_chartPanel.FindTrendLineSeries("BBIBOLL").TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data - tmp_chartPanel.FindTrendLineSeries("UPR").TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data;
                                    break;
                            }
                            #endregion
                        }

                        // Column series are handled after the whole line-series loop, so DIFF and
                        // DEA already carry this tick's values here.
                        foreach (ColumnSeries tmp_columnSeries1 in tmp_chartPanel.ColumnSeriesList)
                        {
                            switch (tmp_columnSeries1.ColumnName)
                            {
                                case "MACDFS":
                                    // The bar is twice the gap between the newest DIFF and DEA,
                                    // and it is skipped while the column series is empty. Example:
                                    // DIFF 0.05 and DEA 0.03 give 0.04.
                                    if (tmp_columnSeries1.ColumnPoints.Count > 0)
                                    {
                                        TrendLineSeries tmp_diffTrendLine = tmp_chartPanel.FindTrendLineSeries("DIFF");
                                        TrendLineSeries tmp_deaTrendLine = tmp_chartPanel.FindTrendLineSeries("DEA");
                                        decimal tmp_macd = 2 * (tmp_diffTrendLine.TrendLinePoints[tmp_diffTrendLine.TrendLinePoints.Count - 1].Data - tmp_deaTrendLine.TrendLinePoints[tmp_deaTrendLine.TrendLinePoints.Count - 1].Data);

                                        tmp_columnSeries1.ColumnPoints[tmp_columnSeries1.ColumnPoints.Count - 1].Data = tmp_macd;
                                    }
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    #region 把segments分为几部分
                    // intervalMinuterCapacity holds cumulative minute counts, as the initial load
                    // reads it. Minute intervalMinuterCapacity[i] + 1 is where the load pads break
                    // i, so a quote for it inserts one flat minute per minute of that break first.
                    // Example: a 15-minute break inserts 15 flat minutes.
                    int tmp_index = -1;

                    // The last entry of intervalMinuterCapacity is never tested. The first i whose
                    // boundary matches and whose break lasts under 30 minutes is used, so longer
                    // breaks get no filler points here.
                    for (int i = 0; i < intervalMinuterCapacity.Length - 1; i++)
                    {
                        if (simpleQuote.CurrentMinute == intervalMinuterCapacity[i] + 1 && breakTimes[i].Value.Subtract(breakTimes[i].Key).TotalMinutes < 30)
                        {
                            tmp_index = i;
                            break;
                        }
                    }

                    if (tmp_index != -1)
                    {
                        // The break length runs from breakTimes[i].Key to .Value, and
                        // Convert.ToInt32 rounds a fractional TotalMinutes to the nearest whole
                        // number.
                        int tmp_breakMinutes = Convert.ToInt32(breakTimes[tmp_index].Value.Subtract(breakTimes[tmp_index].Key).TotalMinutes);
                        for (int i = 0; i < tmp_breakMinutes; i++)
                        {
                            // Each filler unit repeats the last price and average with zero
                            // volume. The same object is added to today's list and to the
                            // collection's last list, so the two grow together.
                            TrendUnit tmp_trendUnit = new TrendUnit();
                            tmp_trendUnit.LastPrice = trendUnitsToday[trendUnitsToday.Count - 1].LastPrice;
                            tmp_trendUnit.AveragePrice = trendUnitsToday[trendUnitsToday.Count - 1].AveragePrice;
                            tmp_trendUnit.DealVolume = 0;
                            trendUnitsToday.Add(tmp_trendUnit);
                            trendUnitsCollection[trendUnitsCollection.Count - 1].Add(tmp_trendUnit);

                            // Filler points get no Time, unlike the points appended for the quote
                            // itself below.
                            TrendLinePoint tmp_trendLinePoint = new TrendLinePoint();
                            tmp_trendLinePoint.Data = tmp_trendUnit.LastPrice;
                            tmp_lastTrendLine.TrendLinePoints.Add(tmp_trendLinePoint);

                            TrendLinePoint tmp_trendLinePoint1 = new TrendLinePoint();
                            tmp_trendLinePoint1.Data = tmp_trendUnit.AveragePrice;
                            tmp_avgTrendLine.TrendLinePoints.Add(tmp_trendLinePoint1);

                            ColumnPoint tmp_gapColumnPoint = new ColumnPoint();
                            tmp_gapColumnPoint.Data = 0;
                            tmp_columnSeries.ColumnPoints.Add(tmp_gapColumnPoint);
                        }

                        // Each comparison line gets the same number of flat points, copied from
                        // its own last unit. This keeps it aligned by index with the main line
                        // across the break.
                        foreach (KeyValuePair<StockCodeInfo, List<List<TrendUnit>>> comparisonStockTrendUnits in superposedTrendUnitsCollection)
                        {
                            List<TrendUnit> tmp_list = comparisonStockTrendUnits.Value[comparisonStockTrendUnits.Value.Count - 1];

                            for (int i = 0; i < tmp_breakMinutes; i++)
                            {
                                TrendUnit tmp_trendUnit = new TrendUnit();
                                tmp_trendUnit.LastPrice = tmp_list[tmp_list.Count - 1].LastPrice;
                                tmp_trendUnit.DealVolume = 0;
                                tmp_trendUnit.AveragePrice = tmp_list[tmp_list.Count - 1].AveragePrice;
                                comparisonStockTrendUnits.Value[comparisonStockTrendUnits.Value.Count - 1].Add(tmp_trendUnit);

                                TrendLineSeries tmp_trendLineSeries = chartPanels["TimeLine"].FindTrendLineSeries(comparisonStockTrendUnits.Key.StockID + "TimeLine");
                                TrendLinePoint tmp_trendLinePoint = new TrendLinePoint();
                                tmp_trendLinePoint.Data = tmp_trendUnit.LastPrice;
                                tmp_trendLineSeries.TrendLinePoints.Add(tmp_trendLinePoint);
                            }
                        }
                    }
                    #endregion

                    TrendUnit tmp_currentTrendUnit = new TrendUnit();
                    tmp_currentTrendUnit.LastPrice = simpleQuote.LastPrice;
                    // The new average extends the 均价 line's newest value over its point count n,
                    // filler points included: (price + average × n) / (n + 1). Example: n = 120,
                    // average 10.00 and price 10.60 give 1210.60 / 121 ≈ 10.005.
                    tmp_currentTrendUnit.AveragePrice = (simpleQuote.LastPrice + (tmp_avgTrendLine.TrendLinePoints[tmp_avgTrendLine.TrendLinePoints.Count - 1].Data *
                        tmp_avgTrendLine.TrendLinePoints.Count)) / (tmp_avgTrendLine.TrendLinePoints.Count + 1);
                    tmp_currentTrendUnit.DealVolume = Convert.ToUInt64(simpleQuote.Volume);
                    trendUnitsToday.Add(tmp_currentTrendUnit);
                    trendUnitsCollection[trendUnitsCollection.Count - 1].Add(tmp_currentTrendUnit);

                    TrendLinePoint tmp_tLinePoint = new TrendLinePoint();
                    tmp_tLinePoint.Data = tmp_currentTrendUnit.LastPrice;
                    // Each point appended for the quote carries the quote's minute in Time.
                    tmp_tLinePoint.Time = Convert.ToUInt64(simpleQuote.CurrentMinute);
                    tmp_lastTrendLine.TrendLinePoints.Add(tmp_tLinePoint);

                    TrendLinePoint tmp_tLinePoint1 = new TrendLinePoint();
                    tmp_tLinePoint1.Data = tmp_currentTrendUnit.AveragePrice;
                    tmp_tLinePoint1.Time = Convert.ToUInt64(simpleQuote.CurrentMinute);
                    tmp_avgTrendLine.TrendLinePoints.Add(tmp_tLinePoint1);

                    ColumnPoint tmp_columnPoint = new ColumnPoint();
                    // The column starts with only this tick's volume difference, and later ticks
                    // in the same minute add to it.
                    tmp_columnPoint.Data = volume;
                    tmp_columnPoint.Time = Convert.ToUInt64(simpleQuote.CurrentMinute);
                    tmp_columnSeries.ColumnPoints.Add(tmp_columnPoint);

                    // Here every indicator series gains a new point instead of having its last
                    // point edited. The price line already holds the new minute. So for a series
                    // that is still one point shorter, its Count is the index of the new price and
                    // Count - 1 is its own last value.
                    if (chartPanels.Count > 3)
                    {
                        ChartPanel tmp_chartPanel = aidedChartPanels[chartPanels.Count - 2];

                        foreach (TrendLineSeries tmp_trendLineSeries in tmp_chartPanel.TrendLineSeriesList)
                        {
                            #region KDJ、RSI指标
                            switch (tmp_trendLineSeries.TrendLineName)
                            {
                                case "K":
                                    decimal tmp_kNum = tmp_lastTrendLine.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 1].Data;
                                    decimal tmp_maxNum = tmp_lastTrendLine.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 1].Data;
                                    decimal tmp_minNum = tmp_lastTrendLine.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 1].Data;

                                    // The window and RSV work as in the same-minute case, and the
                                    // window now includes the appended price.
                                    for (int i = tmp_lastTrendLine.TrendLinePoints.Count - 1; i > tmp_lastTrendLine.TrendLinePoints.Count - 1 - tmp_chartPanel.Periods[0] && i >= 0; i--)
                                    {
                                        if (tmp_lastTrendLine.TrendLinePoints[i].Data > tmp_maxNum)
                                            tmp_maxNum = tmp_lastTrendLine.TrendLinePoints[i].Data;

                                        if (tmp_lastTrendLine.TrendLinePoints[i].Data < tmp_minNum)
                                            tmp_minNum = tmp_lastTrendLine.TrendLinePoints[i].Data;
                                    }

                                    decimal tmp_rsv = 0;
                                    if (tmp_maxNum != tmp_minNum)
                                        tmp_rsv = (tmp_lastTrendLine.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 1].Data - tmp_minNum) / (tmp_maxNum - tmp_minNum);

                                    // The previous K is read at the price line's Count - 2.
                                    // Because that line already holds the new point, this is the
                                    // previous minute's index.
                                    decimal tmp_k = ((Convert.ToDecimal(tmp_chartPanel.Periods[1]) - 1) / tmp_chartPanel.Periods[1])
                                                        * tmp_trendLineSeries.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 2].Data +
                                                        (1 / Convert.ToDecimal(tmp_chartPanel.Periods[1])) * tmp_rsv;

                                    if (tmp_k < 0)
                                        tmp_k = 0;
                                    else if (tmp_k > 100)
                                        tmp_k = 100;

                                    TrendLinePoint tmp_kTrendLinePoint = new TrendLinePoint();
                                    tmp_kTrendLinePoint.Data = tmp_k;
                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_kTrendLinePoint);
                                    break;

                                case "D":
                                    TrendLineSeries tmp_kTrendLineSeriesD = tmp_chartPanel.FindTrendLineSeries("K");
                                    decimal tmp_kNums = tmp_kTrendLineSeriesD.TrendLinePoints[tmp_kTrendLineSeriesD.TrendLinePoints.Count - 1].Data;

                                    // D has not been appended yet, so its Count - 1 is the
                                    // previous minute's D. It is blended with the newest K, which
                                    // is this minute's K only if K was handled first.
                                    decimal tmp_d = ((Convert.ToDecimal(tmp_chartPanel.Periods[2]) - 1) / tmp_chartPanel.Periods[2])
                                                        * tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data +
                                                        (1 / Convert.ToDecimal(tmp_chartPanel.Periods[2])) * tmp_kNums;

                                    if (tmp_d < 0)
                                        tmp_d = 0;
                                    else if (tmp_d > 100)
                                        tmp_d = 100;

                                    TrendLinePoint tmp_dTrendLinePoint = new TrendLinePoint();
                                    tmp_dTrendLinePoint.Data = tmp_d;
                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_dTrendLinePoint);
                                    break;

                                case "J":
                                    TrendLineSeries tmp_kTrendLineSeriesJ = tmp_chartPanel.FindTrendLineSeries("K");
                                    TrendLineSeries tmp_dTrendLineSeriesJ = tmp_chartPanel.FindTrendLineSeries("D");

                                    // J reads the newest K and D, which are this minute's values
                                    // only if K and D come before J in the list.
                                    decimal tmp_kNumss = tmp_kTrendLineSeriesJ.TrendLinePoints[tmp_kTrendLineSeriesJ.TrendLinePoints.Count - 1].Data;
                                    decimal tmp_dNums = tmp_dTrendLineSeriesJ.TrendLinePoints[tmp_dTrendLineSeriesJ.TrendLinePoints.Count - 1].Data;

                                    decimal tmp_j = 3 * tmp_kNumss - 2 * tmp_dNums;

                                    if (tmp_j < 0)
                                        tmp_j = 0;
                                    else if (tmp_j > 100)
                                        tmp_j = 100;

                                    TrendLinePoint tmp_jTrendLinePoint = new TrendLinePoint();
                                    tmp_jTrendLinePoint.Data = tmp_j;
                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_jTrendLinePoint);
                                    break;
                                case "DIFF":
                                    decimal tmp_coefficientShort = 2 / Convert.ToDecimal(tmp_chartPanel.Periods[0] + 1);
                                    decimal tmp_coefficientLong = 2 / Convert.ToDecimal(tmp_chartPanel.Periods[1] + 1);

                                    // The DIFF step multiplies the price change from the previous
                                    // minute by the difference of the two weights and adds it to
                                    // the previous DIFF. Example: weights 0.1538 and 0.0741 with a
                                    // price rise of 0.05 give +0.0040.
                                    decimal tmp_diff = (tmp_coefficientShort - tmp_coefficientLong) * (tmp_lastTrendLine.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 1].Data - tmp_lastTrendLine.TrendLinePoints[tmp_lastTrendLine.TrendLinePoints.Count - 2].Data);

                                    TrendLinePoint tmp_diffTrendLinePoint = new TrendLinePoint();
                                    tmp_diffTrendLinePoint.Data = tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data + tmp_diff;

                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_diffTrendLinePoint);
                                    break;
                                case "DEA":
                                    decimal tmp_coefficientDEA = 2 / Convert.ToDecimal(tmp_chartPanel.Periods[2] + 1);
                                    TrendLineSeries tmp_diffTrendLinesDEA = tmp_chartPanel.FindTrendLineSeries("DIFF");
                                    // The previous DEA is read at DIFF's Count - 2. Once DIFF has
                                    // been appended in this pass, that index is DEA's own last
                                    // index.
                                    decimal tmp_dea = (tmp_coefficientDEA * (tmp_diffTrendLinesDEA.TrendLinePoints[tmp_diffTrendLinesDEA.TrendLinePoints.Count - 1].Data)) + ((1 - tmp_coefficientDEA) * tmp_trendLineSeries.TrendLinePoints[tmp_diffTrendLinesDEA.TrendLinePoints.Count - 2].Data);

                                    TrendLinePoint tmp_deaTrendLinePoint = new TrendLinePoint();
                                    tmp_deaTrendLinePoint.Data = tmp_dea;

                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_deaTrendLinePoint);
                                    break;

                                case "RSI1":
                                    decimal tmp_diffPriceUpsum7 = 0;//up上升动力
                                    decimal tmp_diffPriceAbssum7 = 0;//abs上升动力与下降动力绝对值的和
                                    // The K series has already been appended to at this point, but
                                    // each RSI series has not. Its Count therefore equals the
                                    // index of the new price.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count >= tmp_chartPanel.Periods[0])
                                    {
                                        // Starting at Count includes the change into the new
                                        // price. The loop then sums Periods[0] changes. Example:
                                        // Count 30 and Periods[0] 6 sum the changes ending at
                                        // indices 30 down to 25.
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count; i > tmp_trendLineSeries.TrendLinePoints.Count - tmp_chartPanel.Periods[0]; i--)
                                        {
                                            decimal tmp_diffPrice7 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum7 += tmp_diffPrice7 > 0 ? tmp_diffPrice7 : 0;
                                            tmp_diffPriceAbssum7 += Math.Abs(tmp_diffPrice7);
                                        }
                                    }
                                    else
                                    {
                                        // Early in the day, every change from index 1 up to the
                                        // new price is summed.
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count; i > 0; i--)
                                        {
                                            decimal tmp_diffPrice7 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum7 += tmp_diffPrice7 > 0 ? tmp_diffPrice7 : 0;
                                            tmp_diffPriceAbssum7 += Math.Abs(tmp_diffPrice7);
                                        }
                                    }

                                    TrendLinePoint tmp_rsi1TrendLinePoint = new TrendLinePoint();
                                    // Count - 1 is the RSI's last existing point, which is
                                    // returned when no price moved in the window.
                                    tmp_rsi1TrendLinePoint.Data = RsiOrPrevious(tmp_trendLineSeries, tmp_trendLineSeries.TrendLinePoints.Count - 1, tmp_diffPriceUpsum7, tmp_diffPriceAbssum7);

                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_rsi1TrendLinePoint);
                                    break;
                                case "RSI2":
                                    decimal tmp_diffPriceUpsum14 = 0;//up上升动力
                                    decimal tmp_diffPriceAbssum14 = 0;//abs上升动力与下降动力绝对值的和
                                    // Same as RSI1, with Periods[1] as the window length.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count >= tmp_chartPanel.Periods[1])
                                    {
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count; i > tmp_trendLineSeries.TrendLinePoints.Count - tmp_chartPanel.Periods[1]; i--)
                                        {
                                            decimal tmp_diffPrice14 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum14 += tmp_diffPrice14 > 0 ? tmp_diffPrice14 : 0;
                                            tmp_diffPriceAbssum14 += Math.Abs(tmp_diffPrice14);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count; i > 0; i--)
                                        {
                                            decimal tmp_diffPrice14 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum14 += tmp_diffPrice14 > 0 ? tmp_diffPrice14 : 0;
                                            tmp_diffPriceAbssum14 += Math.Abs(tmp_diffPrice14);
                                        }
                                    }
                                    TrendLinePoint tmp_rsi2TrendLinePoint = new TrendLinePoint();
                                    tmp_rsi2TrendLinePoint.Data = RsiOrPrevious(tmp_trendLineSeries, tmp_trendLineSeries.TrendLinePoints.Count - 1, tmp_diffPriceUpsum14, tmp_diffPriceAbssum14);

                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_rsi2TrendLinePoint);
                                    break;
                                case "RSI3":
                                    decimal tmp_diffPriceUpsum21 = 0;//up上升动力
                                    decimal tmp_diffPriceAbssum21 = 0;//abs上升动力与下降动力绝对值的和
                                    // Same as RSI1, with Periods[2] as the window length.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count >= tmp_chartPanel.Periods[2])
                                    {
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count; i > tmp_trendLineSeries.TrendLinePoints.Count - tmp_chartPanel.Periods[2]; i--)
                                        {
                                            decimal tmp_diffPrice21 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum21 += tmp_diffPrice21 > 0 ? tmp_diffPrice21 : 0;
                                            tmp_diffPriceAbssum21 += Math.Abs(tmp_diffPrice21);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count; i > 0; i--)
                                        {
                                            decimal tmp_diffPrice21 = tmp_lastTrendLine.TrendLinePoints[i].Data - tmp_lastTrendLine.TrendLinePoints[i - 1].Data;
                                            tmp_diffPriceUpsum21 += tmp_diffPrice21 > 0 ? tmp_diffPrice21 : 0;
                                            tmp_diffPriceAbssum21 += Math.Abs(tmp_diffPrice21);
                                        }
                                    }
                                    TrendLinePoint tmp_rsi3TrendLinePoint = new TrendLinePoint();
                                    tmp_rsi3TrendLinePoint.Data = RsiOrPrevious(tmp_trendLineSeries, tmp_trendLineSeries.TrendLinePoints.Count - 1, tmp_diffPriceUpsum21, tmp_diffPriceAbssum21);

                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_rsi3TrendLinePoint);
                                    break;
                                case "BBIBOLL":
                                    TrendLinePoint tmp_BBIBOLLTrendLinePoint = new TrendLinePoint();
                                    // Before 24 points exist, -1 is appended as a placeholder so
                                    // the series still grows by one point.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count - 1 < 23)
                                    {
                                        tmp_BBIBOLLTrendLinePoint.Data = -1;
                                    }
                                    else
                                    {
                                        decimal ma3 = 0, ma6 = 0, ma12 = 0, ma24 = 0;
                                        // The loop reads 25 prices, from index Count - 24 to
                                        // Count, where Count is the newly appended price. Each sum
                                        // first fills to its length and then slides, adding index
                                        // i and dropping i - n. At the end, ma3, ma6, ma12 and
                                        // ma24 hold the last 3, 6, 12 and 24 prices, all ending at
                                        // the new price.
                                        int startCount = tmp_trendLineSeries.TrendLinePoints.Count - 24;
                                        int endCount = tmp_trendLineSeries.TrendLinePoints.Count;

                                        for (int i = startCount; i <= endCount; i++)
                                        {
                                            // Offsets 0..2 only fill the sums. Offsets 3..5 slide
                                            // ma3, 6..11 also slide ma6, 12..23 also slide ma12,
                                            // and offset 24 also slides ma24.
                                            if ((i - startCount) <= 2)
                                            {
                                                ma3 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma6 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma12 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma24 += tmp_lastTrendLine.TrendLinePoints[i].Data;

                                            }
                                            else if ((i - startCount) <= 5)
                                            {
                                                ma3 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma3 -= tmp_lastTrendLine.TrendLinePoints[i - 3].Data;
                                                ma6 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma12 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma24 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                            }
                                            else if ((i - startCount) <= 11)
                                            {
                                                ma3 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma3 -= tmp_lastTrendLine.TrendLinePoints[i - 3].Data;
                                                ma6 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma6 -= tmp_lastTrendLine.TrendLinePoints[i - 6].Data;
                                                ma12 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma24 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                            }
                                            else if ((i - startCount) <= 23)
                                            {
                                                ma3 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma3 -= tmp_lastTrendLine.TrendLinePoints[i - 3].Data;
                                                ma6 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma6 -= tmp_lastTrendLine.TrendLinePoints[i - 6].Data;
                                                ma12 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma12 -= tmp_lastTrendLine.TrendLinePoints[i - 12].Data;
                                                ma24 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                            }
                                            else
                                            {
                                                ma3 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma3 -= tmp_lastTrendLine.TrendLinePoints[i - 3].Data;
                                                ma6 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma6 -= tmp_lastTrendLine.TrendLinePoints[i - 6].Data;
                                                ma12 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma12 -= tmp_lastTrendLine.TrendLinePoints[i - 12].Data;
                                                ma24 += tmp_lastTrendLine.TrendLinePoints[i].Data;
                                                ma24 -= tmp_lastTrendLine.TrendLinePoints[i - 24].Data;
                                            }
                                        }

                                        // The four sums become means, which are averaged with
                                        // equal weight. Example: means 10.3, 10.2, 10.1 and 10.0
                                        // give 10.15.
                                        tmp_BBIBOLLTrendLinePoint.Data = ((ma3 / 3) + (ma6 / 6) + (ma12 / 12) + (ma24 / 24)) / 4;
                                    }
                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_BBIBOLLTrendLinePoint);
                                    break;
                                case "UPR":
                                    TrendLinePoint tmp_UPRTrendLinePoint = new TrendLinePoint();
                                    // Same threshold and band as in the same-minute case. The
                                    // window covers Periods[1] BBIBOLL values ending at the index
                                    // of UPR's last existing point, and the centre is BBIBOLL's
                                    // newest point.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count - 1 >= 22 + tmp_chartPanel.Periods[1])
                                    {
                                        decimal tmp_sumBBIBOLL = 0;
                                        TrendLineSeries tmp_BBIBOLLLineSeries = tmp_chartPanel.FindTrendLineSeries("BBIBOLL");
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > tmp_trendLineSeries.TrendLinePoints.Count - 1 - tmp_chartPanel.Periods[1]; i--)
                                        {
                                            tmp_sumBBIBOLL += tmp_BBIBOLLLineSeries.TrendLinePoints[i].Data;
                                        }

                                        decimal tmp_avg = tmp_sumBBIBOLL / tmp_chartPanel.Periods[1];

                                        decimal tmp_distancePowSum = 0;

                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > tmp_trendLineSeries.TrendLinePoints.Count - 1 - tmp_chartPanel.Periods[1]; i--)
                                        {
                                            tmp_distancePowSum += Convert.ToDecimal(Math.Pow(Convert.ToDouble(tmp_BBIBOLLLineSeries.TrendLinePoints[i].Data - tmp_avg), 2));
                                        }
                                        decimal tmp_sqrtBBIBOLL = Convert.ToDecimal(Math.Sqrt(Convert.ToDouble(tmp_distancePowSum)));

                                        tmp_UPRTrendLinePoint.Data = tmp_BBIBOLLLineSeries.TrendLinePoints[tmp_BBIBOLLLineSeries.TrendLinePoints.Count - 1].Data + tmp_chartPanel.Periods[0] * tmp_sqrtBBIBOLL;
                                    }
                                    else
                                    {
                                        // -1 marks that there is not yet enough history, matching
                                        // BBIBOLL's placeholder.
                                        tmp_UPRTrendLinePoint.Data = -1;
                                    }

                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_UPRTrendLinePoint);
                                    break;
                                case "DWN":
                                    TrendLinePoint tmp_DWNTrendLinePoint = new TrendLinePoint();
                                    // DWN computes the band itself rather than reading UPR, so it
                                    // does not depend on the order of UPR and DWN. It subtracts
                                    // the width where UPR adds it.
                                    if (tmp_trendLineSeries.TrendLinePoints.Count - 1 >= 22 + tmp_chartPanel.Periods[1])
                                    {
                                        decimal tmp_sumBBIBOLL = 0;
                                        TrendLineSeries tmp_BBIBOLLLineSeries = tmp_chartPanel.FindTrendLineSeries("BBIBOLL");
                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > tmp_trendLineSeries.TrendLinePoints.Count - 1 - tmp_chartPanel.Periods[1]; i--)
                                        {
                                            tmp_sumBBIBOLL += tmp_BBIBOLLLineSeries.TrendLinePoints[i].Data;
                                        }

                                        decimal tmp_avg = tmp_sumBBIBOLL / tmp_chartPanel.Periods[1];

                                        decimal tmp_distancePowSum = 0;

                                        for (int i = tmp_trendLineSeries.TrendLinePoints.Count - 1; i > tmp_trendLineSeries.TrendLinePoints.Count - 1 - tmp_chartPanel.Periods[1]; i--)
                                        {
                                            tmp_distancePowSum += Convert.ToDecimal(Math.Pow(Convert.ToDouble(tmp_BBIBOLLLineSeries.TrendLinePoints[i].Data - tmp_avg), 2));
                                        }
                                        decimal tmp_sqrtBBIBOLL = Convert.ToDecimal(Math.Sqrt(Convert.ToDouble(tmp_distancePowSum)));

                                        tmp_DWNTrendLinePoint.Data = tmp_BBIBOLLLineSeries.TrendLinePoints[tmp_BBIBOLLLineSeries.TrendLinePoints.Count - 1].Data - tmp_chartPanel.Periods[0] * tmp_sqrtBBIBOLL;
                                    }
                                    else
                                    {
                                        tmp_DWNTrendLinePoint.Data = -1;
                                    }

                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_DWNTrendLinePoint);
                                    break;
                                case "DOWN":
                                    TrendLinePoint tmp_trendLinePointDOWN = new TrendLinePoint();
                                    // Carries this line forward by copying the point at Count - 2,
                                    // so the series needs at least two points.
                                    tmp_trendLinePointDOWN.Data = tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 2].Data;
                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_trendLinePointDOWN);
                                    break;
                                case "UPER":
                                    TrendLinePoint tmp_trendLinePointUPER = new TrendLinePoint();
                                    // Same copy as DOWN, applied to this series' own points.
                                    tmp_trendLinePointUPER.Data = tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 2].Data;
                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_trendLinePointUPER);
                                    break;
                                case "ZERO":
                                    TrendLinePoint tmp_trendLinePointZERO = new TrendLinePoint();
                                    // The zero line simply gains another 0.
                                    tmp_trendLinePointZERO.Data = 0;
                                    tmp_trendLineSeries.TrendLinePoints.Add(tmp_trendLinePointZERO);
                                    break;
                            }

                            #endregion
                        }

                        foreach (ColumnSeries tmp_columnSeries1 in tmp_chartPanel.ColumnSeriesList)
                        {
                            switch (tmp_columnSeries1.ColumnName)
                            {
                                case "MACDFS":
                                    ColumnPoint tmp_macdCoumn = new ColumnPoint();
                                    TrendLineSeries tmp_diffTrendLine = tmp_chartPanel.FindTrendLineSeries("DIFF");
                                    // DEA is read at DIFF's last index. Both lines were appended
                                    // in the loop above, since columns run after all line series.
                                    tmp_macdCoumn.Data = 2 * (tmp_diffTrendLine.TrendLinePoints[tmp_diffTrendLine.TrendLinePoints.Count - 1].Data - tmp_chartPanel.FindTrendLineSeries("DEA").TrendLinePoints[tmp_diffTrendLine.TrendLinePoints.Count - 1].Data);
                                    tmp_columnSeries1.ColumnPoints.Add(tmp_macdCoumn);
                                    break;
                            }
                        }
                    }

                    // currentMinuter is set only after all series have grown, so the next quote
                    // for this minute takes the in-place path.
                    currentMinuter = simpleQuote.CurrentMinute;

                    // Each comparison line gets a copy of its own last unit and point, stamped
                    // with the new minute. A later comparison quote in this minute then finds a
                    // point to overwrite.
                    foreach (KeyValuePair<StockCodeInfo, List<List<TrendUnit>>> comparisonStockTrendUnits in superposedTrendUnitsCollection)
                    {
                        TrendUnit tmp_currentTrendUnit1 = new TrendUnit();
                        List<TrendUnit> tmp_units = comparisonStockTrendUnits.Value[comparisonStockTrendUnits.Value.Count - 1];
                        tmp_currentTrendUnit1.LastPrice = tmp_units[tmp_units.Count - 1].LastPrice;
                        tmp_currentTrendUnit1.DealVolume = tmp_units[tmp_units.Count - 1].DealVolume;
                        tmp_currentTrendUnit1.AveragePrice = tmp_units[tmp_units.Count - 1].AveragePrice;
                        comparisonStockTrendUnits.Value[comparisonStockTrendUnits.Value.Count - 1].Add(tmp_currentTrendUnit1);

                        TrendLineSeries tmp_trendLineSeries = chartPanels["TimeLine"].FindTrendLineSeries(comparisonStockTrendUnits.Key.StockID + "TimeLine");
                        TrendLinePoint tmp_trendLinePoint = new TrendLinePoint();
                        tmp_trendLinePoint.Data = tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data;
                        tmp_trendLinePoint.Time = Convert.ToUInt64(simpleQuote.CurrentMinute);
                        tmp_trendLineSeries.TrendLinePoints.Add(tmp_trendLinePoint);
                    }
                }

                // The baseline is stored only after the per-tick volume above has been computed
                // from the old one.
                currentVolume = Convert.ToUInt64(simpleQuote.Volume);
            }
            else if (currentMinuter == simpleQuote.CurrentMinute)
            {
                // This branch handles a quote for another stock within the minute the main stock
                // last opened, and only a comparison line whose StockID matches is touched. Quotes
                // for other minutes reach the final else and are dropped without a redraw, so a
                // comparison line never opens a minute by itself.
                foreach (KeyValuePair<StockCodeInfo, List<List<TrendUnit>>> comparisonStockTrendUnits in superposedTrendUnitsCollection)
                {
                    if (comparisonStockTrendUnits.Key.StockID == tmp_stockCode)
                    {
                        TrendLineSeries tmp_trendLineSeries = chartPanels["TimeLine"].FindTrendLineSeries(tmp_stockCode + "TimeLine");

                        // If the comparison stock has no units yet for today, its first unit and
                        // point are created from the quote, with the price used as the average.
                        // Otherwise only the newest chart point is moved, and the stored unit is
                        // not changed.
                        if (comparisonStockTrendUnits.Value[comparisonStockTrendUnits.Value.Count - 1].Count == 0)
                        {
                            TrendUnit tmp_currentTrendUnit1 = new TrendUnit();
                            tmp_currentTrendUnit1.LastPrice = simpleQuote.LastPrice;
                            tmp_currentTrendUnit1.AveragePrice = simpleQuote.LastPrice;
                            tmp_currentTrendUnit1.DealVolume = Convert.ToUInt64(simpleQuote.Volume);
                            comparisonStockTrendUnits.Value[comparisonStockTrendUnits.Value.Count - 1].Add(tmp_currentTrendUnit1);

                            TrendLinePoint tmp_tLinePoint = new TrendLinePoint();
                            tmp_tLinePoint.Data = simpleQuote.LastPrice;
                            tmp_tLinePoint.Time = Convert.ToUInt64(simpleQuote.CurrentMinute);
                            tmp_trendLineSeries.TrendLinePoints.Add(tmp_tLinePoint);
                        }
                        else
                        {
                            tmp_trendLineSeries.TrendLinePoints[tmp_trendLineSeries.TrendLinePoints.Count - 1].Data = simpleQuote.LastPrice;
                        }
                    }
                }
            }
            else
            {
                // A dropped quote skips the refresh and redraw below.
                return;
            }

            // Reached after either updating path, including a quote whose code matches neither the
            // main stock nor any comparison stock but arrives in the current minute.
            SetVisibleYAxisMaxAndMin();
            SetOrderInfoMarkRegion();
            SetDealInfoMarkRegion();

            DrawTimeLineChart();
        }

        /// <summary>
        /// RSI from the summed rises and the summed absolute moves. With no movement the value
        /// at previousIndex is carried forward, as CalculateRSIFS does.
        /// </summary>
        private static decimal RsiOrPrevious(TrendLineSeries rsiSeries, int previousIndex, decimal upSum, decimal absSum)
        {
            // Example: an up sum of 0.3 and an absolute sum of 0.5 give 60.
            if (absSum != 0)
                return upSum / absSum * 100;
            // With no movement and no earlier point, decimal.MinValue is returned.
            return previousIndex >= 0 ? rsiSeries.TrendLinePoints[previousIndex].Data : decimal.MinValue;
        }
    }
}
