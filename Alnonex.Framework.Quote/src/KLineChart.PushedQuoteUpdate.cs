/*
 * Applies one pushed real-time quote to an already loaded candlestick chart. For the chart's own
 * instrument, it folds the quote into the newest bar or opens the following bar, then walks every
 * panel so that each candle, indicator line and column series matches that bar. For an overlaid
 * instrument, it only fills or stretches that instrument's last candle on the KLine panel.
 * Cumulative volume and turnover in the push become increments measured against the currentVolume
 * and currentTurnover fields, which this method also rewrites, so each push is measured from the
 * push before it. Indicator points are either nudged by the change from preClose while the bar is
 * unchanged, or appended when a new bar opened, and some lines read other lines' newest points, so
 * their order within a panel matters. Afterwards the axis range is recomputed and the chart
 * redrawn, and any exception is caught and logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote
{
    #region K线图类定义

    public partial class KLineChart : QuoteChart
    {
        #region 点设置/牌价详情/主推数据更新

        /// <summary>
        /// 将主推行情数据更新到图形上
        /// </summary>
        /// <param name="stockCodeSimpleQuote">产品代码与动态行情数据</param>
        private void UpdateNewestDataToChart(KeyValuePair<string, SimpleQuoteData> stockCodeSimpleQuote)
        {
            // The key is compared by exact string equality with StockCode, and later looked up in
            // superposedStockCollection. No trimming or case folding is done, so a code that
            // differs only in case or spacing is treated as an unknown instrument and ignored.
            string quoteStockCode = stockCodeSimpleQuote.Key;
            // The value may be null. No field of it is read until the first guard inside the try
            // block has checked it, so a null value simply returns without touching the chart.
            SimpleQuoteData quoteData = stockCodeSimpleQuote.Value;
            // Everything from the guards to the redraw sits in one try block. An exception in any
            // indicator branch abandons the remaining series of this push, but changes already
            // made to KLines, the visible indices and earlier series stay in place, and the chart
            // is not redrawn for that push.
            try
            {
                // There must be at least one bar, because every branch below indexes KLines[Count
                // - 1].
                if (null == quoteData || KLines.Count == 0)
                    return;

                // Drop pushes with a negative volume or a non-positive price. They would give
                // empty or inverted bars.
                if (quoteData.Volume < 0 || quoteData.LastPrice <= 0)
                    return;

                // A push for the main instrument updates the bars and indicators. A push for any
                // other code only adjusts its overlaid candles in the else branch.
                if (quoteStockCode == StockCode)
                {
                    // Volume increment of this push for the newest bar, derived below from the
                    // cumulative total. It stays 0 when the pushed total did not rise, so such a
                    // push still moves the price but adds no volume.
                    int adjustVolume = 0;
                    // Turnover increment of this push. It is a decimal, so a fractional turnover
                    // survives until it is added to a bar, where some paths round it and others do
                    // not.
                    decimal adjustTurnover = 0;

                    #region 当前正在走势一分钟的分时线
                    // Take the close before this push is applied. The moving-average, DIFF/DEA,
                    // DPO, BBI, MTM and ROC corrections below add only the change from this value.
                    // If it were read after the switch, every in-bar correction would be 0.
                    decimal preClose = KLines[KLines.Count - 1].ClosePrice;
                    // Take the bar's total volume before this push, for the same reason. The MAVOL
                    // in-bar correction is the new total minus this value.
                    UInt64 curTotalVol = KLines[KLines.Count - 1].TotalVolume;
                    // Convert the push's minute field to a time. It is compared with the newest
                    // bar's time to decide whether the push still belongs to that bar.
                    DateTime startOneMinuteTime = CurrentMinuterToDateTime((int)quoteData.CurrentMinute);
                    #endregion

                    #region 成交量修正
                    // The push carries a cumulative volume, so the bar increment is the difference
                    // from the previous push. For example, a last seen total of 1000 and a pushed
                    // total of 1250 give 250. A total that went down gives 0 rather than a
                    // negative increment.
                    adjustVolume = Convert.ToInt32(quoteData.Volume >= Convert.ToInt64(currentVolume) ? (quoteData.Volume - Convert.ToInt64(currentVolume)) : 0);
                    // Turnover is cumulative in the push as well, so it is turned into a per-push
                    // increment the same way. A lower total is clamped to 0.
                    adjustTurnover = (quoteData.turnover >= currentTurnover ? (quoteData.turnover - currentTurnover) : 0);

                    #endregion

                    // The comment's reason holds: a negative increment would reach the new-bar
                    // path and break the width setup. With the clamping above, this guard only
                    // catches values that went wrong in the conversion.
                    if (adjustVolume < 0)  //使用增量为负值的推送包会在加入新K线时引起宽度设置异常
                        return;

                    #region 只刷新最后一条KLine
                    // currentKType selects the bar period. Cases 1–5 are intraday (1, 5, 15, 30
                    // and 60 minutes) and can open a new bar. Daily, weekly and monthly bars are
                    // only updated in place.
                    switch (currentKType)
                    {
                        // One-minute bars. A push whose minute is later than the newest bar opens
                        // exactly one new bar, one minute after the newest bar's stamp, even if
                        // several minutes passed since that bar. A later push then catches up one
                        // step at a time.
                        case 1://分时
                            // Bar times are stored as a yyyyMMddHHmm number, so its decimal text
                            // has twelve digits that ParseExact can read back. Text of another
                            // shape makes ParseExact throw, and the push then only reaches the
                            // log.
                            string curMinute = Convert.ToString(KLines[KLines.Count - 1].Time);

                            // If the newest bar's minute is at or after the push minute, the push
                            // still belongs to that bar. The bar's close, high, low and volume are
                            // extended, and no new bar is added.
                            if (DateTime.ParseExact(curMinute, @"yyyyMMddHHmm", System.Globalization.CultureInfo.CurrentCulture).CompareTo(startOneMinuteTime) >= 0)
                            {
                                // The pushed price becomes the bar's close while the open is left
                                // alone, so the candle runs from the first price of the bar to the
                                // latest one.
                                KLines[KLines.Count - 1].ClosePrice = quoteData.LastPrice;

                                // Within a bar the high only rises and the low only falls. A push
                                // that stays inside the current range changes nothing but the
                                // close.
                                if (quoteData.LastPrice > KLines[KLines.Count - 1].HighPrice)
                                    KLines[KLines.Count - 1].HighPrice = quoteData.LastPrice;

                                // This is checked apart from the high, so one push moves at most
                                // one extreme. For a bar with high 10.5 and low 10.1, a price of
                                // 10.0 lowers only the low.
                                if (quoteData.LastPrice < KLines[KLines.Count - 1].LowPrice)
                                    KLines[KLines.Count - 1].LowPrice = quoteData.LastPrice;
                                // Adds the volume increment computed above. A push whose total
                                // fell contributes 0, so the bar's total volume does not go down
                                // inside a bar.
                                KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(adjustVolume);
                                // AvgPrice accumulates the turnover increment. Convert.ToUInt64
                                // rounds the decimal increment to the nearest whole number before
                                // it is added, for example 12.4 adds 12 and 12.6 adds 13.
                                KLines[KLines.Count - 1].AvgPrice += Convert.ToUInt64(adjustTurnover);
                            }
                            else
                            {
                                // Otherwise a new bar opens at the pushed price, so open, high,
                                // low and close all start equal.
                                Kline tmpKline = new Kline();
                                // The new bar is filled in completely before it is added. Because
                                // of that, the year check below can return without leaving a
                                // half-built bar in KLines.
                                tmpKline.OpenPrice = quoteData.LastPrice;
                                tmpKline.ClosePrice = quoteData.LastPrice;
                                tmpKline.HighPrice = quoteData.LastPrice;
                                tmpKline.LowPrice = quoteData.LastPrice;

                                // The new bar's time is the previous bar's time plus one period,
                                // not the push minute. With a 5-minute period, 202401021030 is
                                // followed by 202401021035.
                                DateTime nextTime = DateTime.ParseExact(curMinute, @"yyyyMMddHHmm", System.Globalization.CultureInfo.CurrentCulture).AddMinutes(1);
                                // Only the sign of this year offset is used, in the check that
                                // follows. The offset itself is not stored anywhere.
                                string curYear = Convert.ToString(nextTime.Year - 1990);
                                // If the computed year is before 1990, the difference formats with
                                // a leading minus and the push is dropped before anything is
                                // added.
                                if (curYear.StartsWith("-"))
                                    return;

                                // The time is written back as the same twelve-digit yyyyMMddHHmm
                                // number the other bars use. Later equality tests between series
                                // points and this bar therefore compare like with like.
                                tmpKline.Time = Convert.ToUInt64(nextTime.ToString(@"yyyyMMddHHmm"));
                                // A new bar starts from this push's increments alone, not from the
                                // cumulative totals carried in the push.
                                tmpKline.TotalVolume = Convert.ToUInt64(adjustVolume);
                                // Unlike the in-bar path, which rounds, the new bar takes the
                                // turnover increment here as an unrounded decimal.
                                tmpKline.AvgPrice = adjustTurnover;
                                // KLines and times must grow together so their indices stay
                                // aligned with one entry per bar.
                                this.KLines.Add(tmpKline);
                                this.times.Add(tmpKline.Time);
                                // Move both visible-window bounds by one so the window slides and
                                // keeps the newest bar in view at the same width.
                                lastVisibleRecordIndex++;
                                firstVisibleRecordIndex++;
                            }

                            // Remember the cumulative totals of this push. The next push's
                            // increment is measured from them.
                            currentVolume = Convert.ToUInt64(quoteData.Volume);
                            // Both saved totals are refreshed on every main-instrument push in
                            // this case. If either were skipped, the next push's increment would
                            // count this push's volume or turnover a second time.
                            currentTurnover = quoteData.turnover;
                            break;
                        // Five-minute bars follow the same steps as one-minute bars. Only the step
                        // added to the previous bar's time differs.
                        case 2:// 5分钟
                            // curMinute was declared in the first case. In C#, all switch sections
                            // share one scope, so it is only assigned here.
                            curMinute = Convert.ToString(KLines[KLines.Count - 1].Time);
                            // The push minute is compared with the bar's stamped time, not with
                            // the end of a five-minute span. While the push minute is not later
                            // than that stamp, the push is folded into the newest bar.
                            if (DateTime.ParseExact(curMinute, @"yyyyMMddHHmm", System.Globalization.CultureInfo.CurrentCulture).CompareTo(startOneMinuteTime) >= 0)
                            {
                                KLines[KLines.Count - 1].ClosePrice = quoteData.LastPrice;

                                if (quoteData.LastPrice > KLines[KLines.Count - 1].HighPrice)
                                    KLines[KLines.Count - 1].HighPrice = quoteData.LastPrice;

                                if (quoteData.LastPrice < KLines[KLines.Count - 1].LowPrice)
                                    KLines[KLines.Count - 1].LowPrice = quoteData.LastPrice;
                                KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(adjustVolume);
                                KLines[KLines.Count - 1].AvgPrice += Convert.ToUInt64(adjustTurnover);
                            }
                            else
                            {
                                Kline tmpKline = new Kline();
                                tmpKline.OpenPrice = quoteData.LastPrice;
                                tmpKline.ClosePrice = quoteData.LastPrice;
                                tmpKline.HighPrice = quoteData.LastPrice;
                                tmpKline.LowPrice = quoteData.LastPrice;

                                // The next bar is stamped five minutes after the previous bar's
                                // stamp rather than at the push minute. After a bar stamped 10:30,
                                // the next one is 10:35, whatever minute the push carried.
                                DateTime nextTime = DateTime.ParseExact(curMinute, @"yyyyMMddHHmm", System.Globalization.CultureInfo.CurrentCulture).AddMinutes(5);
                                string curYear = Convert.ToString(nextTime.Year - 1990);
                                if (curYear.StartsWith("-"))
                                    return;

                                tmpKline.Time = Convert.ToUInt64(nextTime.ToString(@"yyyyMMddHHmm"));
                                tmpKline.TotalVolume = Convert.ToUInt64(adjustVolume);
                                tmpKline.AvgPrice = adjustTurnover;

                                this.KLines.Add(tmpKline);
                                this.times.Add(tmpKline.Time);
                                lastVisibleRecordIndex++;
                                firstVisibleRecordIndex++;
                            }

                            // The saved totals are refreshed whether or not a new bar was opened,
                            // so each push's volume counts once, either in the old bar or in the
                            // new one.
                            currentVolume = Convert.ToUInt64(quoteData.Volume);
                            currentTurnover = quoteData.turnover;
                            break;
                        // Fifteen-minute bars. The bar time is rebuilt as text before parsing,
                        // then handled like the shorter periods, with a fifteen-minute step for a
                        // new bar.
                        case 3:// 15分钟
                            curMinute = Convert.ToString(KLines[KLines.Count - 1].Time);
                            // Rebuild the time string by parsing and reprinting its first four
                            // digits, so ParseExact receives a plain year. The branches for 1 and
                            // 5 minutes skip this step.
                            curMinute = Convert.ToString(Convert.ToInt32((curMinute.Substring(0, 4)))) + curMinute.Substring(4, 8);
                            if (DateTime.ParseExact(curMinute, @"yyyyMMddHHmm", System.Globalization.CultureInfo.CurrentCulture).CompareTo(startOneMinuteTime) >= 0)
                            {
                                KLines[KLines.Count - 1].ClosePrice = quoteData.LastPrice;

                                if (quoteData.LastPrice > KLines[KLines.Count - 1].HighPrice)
                                    KLines[KLines.Count - 1].HighPrice = quoteData.LastPrice;

                                if (quoteData.LastPrice < KLines[KLines.Count - 1].LowPrice)
                                    KLines[KLines.Count - 1].LowPrice = quoteData.LastPrice;
                                KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(adjustVolume);
                                KLines[KLines.Count - 1].AvgPrice += Convert.ToUInt64(adjustTurnover);
                            }
                            else
                            {
                                Kline tmpKline = new Kline();
                                tmpKline.OpenPrice = quoteData.LastPrice;
                                tmpKline.ClosePrice = quoteData.LastPrice;
                                tmpKline.HighPrice = quoteData.LastPrice;
                                tmpKline.LowPrice = quoteData.LastPrice;

                                // Fifteen minutes are added to the previous stamp. A gap longer
                                // than one period still yields only one new bar for this push.
                                DateTime nextTime = DateTime.ParseExact(curMinute, @"yyyyMMddHHmm", System.Globalization.CultureInfo.CurrentCulture).AddMinutes(15);
                                string curYear = Convert.ToString(nextTime.Year - 1990);
                                if (curYear.StartsWith("-"))
                                    return;
                                tmpKline.Time = Convert.ToUInt64(nextTime.ToString(@"yyyyMMddHHmm"));
                                tmpKline.TotalVolume = Convert.ToUInt64(adjustVolume);
                                tmpKline.AvgPrice = adjustTurnover;
                                this.KLines.Add(tmpKline);
                                this.times.Add(tmpKline.Time);
                                lastVisibleRecordIndex++;
                                firstVisibleRecordIndex++;
                            }

                            currentVolume = Convert.ToUInt64(quoteData.Volume);
                            currentTurnover = quoteData.turnover;
                            break;
                        // Thirty-minute bars follow the same steps as fifteen-minute bars,
                        // including the rebuilt time text.
                        case 4:// 30分钟
                            curMinute = Convert.ToString(KLines[KLines.Count - 1].Time);
                            // Substring(4, 8) takes the month, day, hour and minute digits after
                            // the four-digit year. When the year has four digits, the rebuilt text
                            // is again twelve characters.
                            curMinute = Convert.ToString(Convert.ToInt32((curMinute.Substring(0, 4)))) + curMinute.Substring(4, 8);
                            if (DateTime.ParseExact(curMinute, @"yyyyMMddHHmm", System.Globalization.CultureInfo.CurrentCulture).CompareTo(startOneMinuteTime) >= 0)
                            {
                                KLines[KLines.Count - 1].ClosePrice = quoteData.LastPrice;

                                if (quoteData.LastPrice > KLines[KLines.Count - 1].HighPrice)
                                    KLines[KLines.Count - 1].HighPrice = quoteData.LastPrice;

                                if (quoteData.LastPrice < KLines[KLines.Count - 1].LowPrice)
                                    KLines[KLines.Count - 1].LowPrice = quoteData.LastPrice;
                                KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(adjustVolume);
                                KLines[KLines.Count - 1].AvgPrice += Convert.ToUInt64(adjustTurnover);
                            }
                            else
                            {
                                Kline tmpKline = new Kline();
                                tmpKline.OpenPrice = quoteData.LastPrice;
                                tmpKline.ClosePrice = quoteData.LastPrice;
                                tmpKline.HighPrice = quoteData.LastPrice;
                                tmpKline.LowPrice = quoteData.LastPrice;

                                // Passing null as the format provider makes ParseExact use the
                                // current culture, the same as the explicit CurrentCulture
                                // argument in the other cases.
                                DateTime nextTime = DateTime.ParseExact(curMinute, @"yyyyMMddHHmm", null).AddMinutes(30);
                                string curYear = Convert.ToString(nextTime.Year - 1990);
                                if (curYear.StartsWith("-"))
                                    return;
                                tmpKline.Time = Convert.ToUInt64(nextTime.ToString(@"yyyyMMddHHmm"));
                                tmpKline.TotalVolume = Convert.ToUInt64(adjustVolume);
                                tmpKline.AvgPrice = adjustTurnover;
                                this.KLines.Add(tmpKline);
                                this.times.Add(tmpKline.Time);
                                lastVisibleRecordIndex++;
                                firstVisibleRecordIndex++;
                            }

                            currentVolume = Convert.ToUInt64(quoteData.Volume);
                            currentTurnover = quoteData.turnover;
                            break;
                        // Sixty-minute bars follow the same steps, with a sixty-minute step when a
                        // new bar opens.
                        case 5:// 60分钟
                            curMinute = Convert.ToString(KLines[KLines.Count - 1].Time);
                            curMinute = Convert.ToString(Convert.ToInt32((curMinute.Substring(0, 4)))) + curMinute.Substring(4, 8);

                            if (DateTime.ParseExact(curMinute, @"yyyyMMddHHmm", System.Globalization.CultureInfo.CurrentCulture).CompareTo(startOneMinuteTime) >= 0)
                            {
                                KLines[KLines.Count - 1].ClosePrice = quoteData.LastPrice;

                                if (quoteData.LastPrice > KLines[KLines.Count - 1].HighPrice)
                                    KLines[KLines.Count - 1].HighPrice = quoteData.LastPrice;

                                if (quoteData.LastPrice < KLines[KLines.Count - 1].LowPrice)
                                    KLines[KLines.Count - 1].LowPrice = quoteData.LastPrice;
                                KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(adjustVolume);
                                KLines[KLines.Count - 1].AvgPrice += Convert.ToUInt64(adjustTurnover);
                            }
                            else
                            {
                                Kline tmpKline = new Kline();
                                tmpKline.OpenPrice = quoteData.LastPrice;
                                tmpKline.ClosePrice = quoteData.LastPrice;
                                tmpKline.HighPrice = quoteData.LastPrice;
                                tmpKline.LowPrice = quoteData.LastPrice;
                                // Here turnover is assigned before the year check. If the check
                                // returns, the bar is discarded anyway, so the earlier assignment
                                // has no visible effect.
                                tmpKline.AvgPrice = adjustTurnover;
                                // The next bar is one hour after the previous bar's stamp.
                                DateTime nextTime = DateTime.ParseExact(curMinute, @"yyyyMMddHHmm", null).AddMinutes(60);
                                string curYear = Convert.ToString(nextTime.Year - 1990);
                                if (curYear.StartsWith("-"))
                                    return;
                                tmpKline.Time = Convert.ToUInt64(nextTime.ToString(@"yyyyMMddHHmm"));
                                tmpKline.TotalVolume = Convert.ToUInt64(adjustVolume);
                                this.KLines.Add(tmpKline);
                                this.times.Add(tmpKline.Time);
                                lastVisibleRecordIndex++;
                                firstVisibleRecordIndex++;
                            }

                            currentVolume = Convert.ToUInt64(quoteData.Volume);
                            currentTurnover = quoteData.turnover;
                            break;
                        // Daily bars have no new-bar path. Whatever day the push minute falls on,
                        // the newest bar in KLines is the one overwritten.
                        case 6:// 日K线
                            // A daily push already carries the day's open, high, low and totals.
                            // The bar is overwritten rather than accumulated, so repeated pushes
                            // cannot double-count.
                            KLines[KLines.Count - 1].OpenPrice = quoteData.OpenPrice;
                            KLines[KLines.Count - 1].ClosePrice = quoteData.LastPrice;
                            KLines[KLines.Count - 1].HighPrice = quoteData.HighPrice;
                            KLines[KLines.Count - 1].LowPrice = quoteData.LowPrice;
                            // AvgPrice takes the pushed turnover total directly. For daily bars it
                            // therefore holds the session's turnover figure rather than a sum of
                            // increments.
                            KLines[KLines.Count - 1].AvgPrice = quoteData.turnover;

                            // The bar total is set to the cumulative push total, so it matches the
                            // push whatever increments were seen before.
                            KLines[KLines.Count - 1].TotalVolume = Convert.ToUInt64(quoteData.Volume);
                            // The saved totals are kept current here as in the intraday cases.
                            currentVolume = Convert.ToUInt64(quoteData.Volume);
                            currentTurnover = quoteData.turnover;
                            break;
                        case 7:// 周K线
                            // Weekly and monthly bars have no new-bar path. The push sets the
                            // close, widens the range and adds the increment.
                            KLines[KLines.Count - 1].ClosePrice = quoteData.LastPrice;
                            // The low is checked before the high here, the reverse of the intraday
                            // cases. The two checks are independent, so the order does not change
                            // the result.
                            if (quoteData.LastPrice < KLines[KLines.Count - 1].LowPrice)
                                KLines[KLines.Count - 1].LowPrice = quoteData.LastPrice;

                            if (quoteData.LastPrice > KLines[KLines.Count - 1].HighPrice)
                                KLines[KLines.Count - 1].HighPrice = quoteData.LastPrice;

                            // Weekly bars add the increment. Their volume therefore grows only by
                            // what each push adds over the previous push's total, and a push with
                            // a lower total adds nothing.
                            KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(adjustVolume);
                            // As in the intraday in-bar path, the turnover increment is rounded to
                            // a whole number by Convert.ToUInt64 before it is added.
                            KLines[KLines.Count - 1].AvgPrice += Convert.ToUInt64(adjustTurnover);
                            currentVolume = Convert.ToUInt64(quoteData.Volume);
                            currentTurnover = quoteData.turnover;
                            break;
                        // Monthly bars are handled exactly like weekly bars: the close is set, the
                        // range is widened and the increments are added.
                        case 8:// 月K线
                            KLines[KLines.Count - 1].ClosePrice = quoteData.LastPrice;
                            if (quoteData.LastPrice < KLines[KLines.Count - 1].LowPrice)
                                KLines[KLines.Count - 1].LowPrice = quoteData.LastPrice;

                            if (quoteData.LastPrice > KLines[KLines.Count - 1].HighPrice)
                                KLines[KLines.Count - 1].HighPrice = quoteData.LastPrice;

                            KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(adjustVolume);
                            KLines[KLines.Count - 1].AvgPrice += Convert.ToUInt64(adjustTurnover);
                            currentVolume = Convert.ToUInt64(quoteData.Volume);
                            currentTurnover = quoteData.turnover;
                            break;
                    }
                    #endregion

                    #region 将最后一条数据更新到主图和副图
                    // From here every series is brought in line with the newest bar. If its last
                    // point has the same time, the point is adjusted in place. Otherwise a point
                    // for the new bar is appended.
                    Kline lastKLine = KLines[KLines.Count - 1];
                    // Panels are visited in the order chartPanels.Values yields them. Within each
                    // panel, candles come first, then trend lines, then columns. Periods are read
                    // through chartPanels by OriginalPanelName rather than from the loop variable,
                    // so a series takes its parameters from the panel it was built for.
                    foreach (ChartPanel chartPanel in chartPanels.Values)
                    {
                        #region 更新副图蜡烛图最后一条数据(叠加品种只加到空行K线图上)
                        // CandleStickSeriesList can hold both the instrument's own candles and
                        // overlaid candles. IsSuperposed tells them apart below.
                        foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                        {
                            // Series with no points are skipped, because a new point is cloned
                            // from the last one.
                            if (0 >= candleStickSeries.CandleStickPoints.Count)
                                continue;

                            if (0 >= candleStickSeries.CandleStickPoints.Count)
                                continue;

                            // A series that is not overlaid mirrors KLines directly, so its last
                            // candle is matched against the newest bar by time.
                            if (!candleStickSeries.IsSuperposed)
                            {
                                int lastIndex = candleStickSeries.CandleStickPoints.Count - 1;
                                // A matching time means the bar was extended, so the candle is
                                // rewritten. Otherwise a new candle is appended. It is cloned
                                // first so that drawing attributes carry over, and then it gets
                                // the bar's prices.
                                if (candleStickSeries.CandleStickPoints[lastIndex].Time == lastKLine.Time)
                                    candleStickSeries.UpdateCandleStickPoint(lastKLine, lastIndex);
                                else
                                {
                                    // The freshly constructed point is replaced at once by the
                                    // clone, so only the clone's state matters.
                                    CandleStickPoint candlePoint = new CandleStickPoint();
                                    candlePoint = candleStickSeries.CandleStickPoints[lastIndex].Clone();
                                    candlePoint.ClosePrice = lastKLine.ClosePrice;
                                    candlePoint.OpenPrice = lastKLine.OpenPrice;
                                    candlePoint.HighPrice = lastKLine.HighPrice;
                                    candlePoint.LowPrice = lastKLine.LowPrice;
                                    // Giving the candle the bar's time means the next push inside
                                    // the same bar finds a matching time and rewrites this candle
                                    // instead of adding another.
                                    candlePoint.Time = lastKLine.Time;
                                    candleStickSeries.CandleStickPoints.Add(candlePoint);
                                }
                            }
                            else
                            {
                                // An overlaid series receives a null placeholder for a new bar, so
                                // its index keeps matching KLines. The overlay branch below fills
                                // the placeholder when a quote for that instrument arrives.
                                if (candleStickSeries.CandleStickPoints.Count != KLines.Count)
                                    candleStickSeries.CandleStickPoints.Add(null);
                            }
                        }
                        #endregion

                        #region 更新副图折线图最后一条数据
                        // Trend lines are routed first by name prefix (MAVOL on any panel, MA only
                        // on the KLine panel), then by exact name in the switch. A line that
                        // matches none of them is left unchanged by the push.
                        foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                        {
                            // Volume average lines are named "MAVOL" followed by their period, for
                            // example "MAVOL5".
                            if (trendLineSeries.TrendLineName.Length >= 5 && "MAVOL" == trendLineSeries.TrendLineName.Substring(0, 5))
                            {
                                #region 成交量的均线
                                // The period is taken from the suffix after the name. A suffix
                                // that is not a number throws, and the exception is logged below.
                                int period = Convert.ToInt32(trendLineSeries.TrendLineName.Substring(5, trendLineSeries.TrendLineName.Length - 5));
                                // Skip the line until there are at least as many bars as the
                                // period.
                                if (KLines.Count < period)
                                    continue;
                                // The line's last point is indexed without a count check. If the
                                // line has no points, this throws and the rest of the push ends in
                                // the catch block.
                                if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                {
                                    // Inside the same bar only the volume added by this push
                                    // changes the average, so the line moves by delta / period.
                                    // The result is scaled by 10^4 to match the line's units. For
                                    // example, 5000 more shares on a 5-period line add 1000, which
                                    // is 0.1 after scaling.
                                    double adjustValue = Convert.ToDouble(lastKLine.TotalVolume - curTotalVol) / (double)period;
                                    // Math.Pow(10, 4) is 10000. The double result is converted
                                    // back to decimal before it is added to the point.
                                    trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += Convert.ToDecimal(adjustValue / Math.Pow(10, 4));
                                }
                                else
                                {
                                    // A new bar is a rolling-window step. The new volume enters
                                    // and the volume from period bars back leaves. (new − old) /
                                    // period is added to the cloned last value.
                                    double adjustValue = (Convert.ToDouble(lastKLine.TotalVolume) - Convert.ToDouble(KLines[KLines.Count - 1 - period].TotalVolume)) / (double)period;
                                    TrendLinePoint trendPoint = new TrendLinePoint();
                                    trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                    // The new point is scaled by the same 10^4 divisor as the
                                    // in-bar adjustment, so both paths keep the line in one unit.
                                    trendPoint.Data += Convert.ToDecimal(adjustValue / Math.Pow(10, 4));
                                    trendPoint.Time = lastKLine.Time;
                                    trendLineSeries.TrendLinePoints.Add(trendPoint);
                                }
                                #endregion
                                // continue skips the name switch below, so a MAVOL line is never
                                // also handled by one of the named cases.
                                continue;
                            }
                            else if (trendLineSeries.OriginalPanelName == "KLine" && trendLineSeries.TrendLineName.Length >= 2 && "MA" == trendLineSeries.TrendLineName.Substring(0, 2))
                            {
                                #region K线的均线
                                // Price average lines on the KLine panel are named "MA" followed
                                // by their period, for example "MA10".
                                int period = Convert.ToInt32(trendLineSeries.TrendLineName.Substring(2, trendLineSeries.TrendLineName.Length - 2));
                                // As for MAVOL, a price average is not touched while there are
                                // fewer bars than its period.
                                if (KLines.Count < period)
                                    continue;
                                if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                {
                                    // Inside the same bar the average moves by (close − close
                                    // before this push) / period. For example, a close moving from
                                    // 10.00 to 10.50 on MA5 adds 0.10.
                                    decimal adjustValue = (KLines[KLines.Count - 1].ClosePrice - preClose) / (decimal)period;
                                    trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += adjustValue;
                                }
                                else
                                {
                                    // The outgoing bar index, Count − 1 − period, must exist.
                                    // Otherwise the loop over trend lines stops for this panel.
                                    if (KLines.Count <= (KLines.Count - 1 - period) || 0 > (KLines.Count - 1 - period))
                                        break;
                                    // On a new bar the close from period bars back drops out of
                                    // the window and the new close enters.
                                    decimal adjustValue = (lastKLine.ClosePrice - KLines[KLines.Count - 1 - period].ClosePrice) / (decimal)period;
                                    TrendLinePoint trendPoint = new TrendLinePoint();
                                    trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                    trendPoint.Data += adjustValue;
                                    trendPoint.Time = lastKLine.Time;
                                    trendLineSeries.TrendLinePoints.Add(trendPoint);
                                }
                                #endregion
                                continue;
                            }

                            // Each case below builds or adjusts the line's last point. Where a
                            // case ends with break instead of continue, the effect is the same,
                            // because break only leaves the switch and the loop then moves to the
                            // next line.
                            switch (trendLineSeries.TrendLineName)
                            {
                                // DIFF is the gap between a fast and a slow exponential average of
                                // closes. The two periods come from Periods[0] and Periods[1] of
                                // the line's original panel.
                                case "DIFF":
                                    #region 揉搓指标的DIFF指标线
                                    // An empty line gets one point for the newest bar only.
                                    // Earlier bars are not back-filled.
                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        // These are EMA weights 2 / (N + 1). For example, N = 12
                                        // gives 2/13 ≈ 0.1538 and N = 26 gives 2/27 ≈ 0.0741.
                                        decimal p1 = new decimal(2) / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + 1);
                                        decimal p2 = new decimal(2) / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[1] + 1);
                                        // Both averages start at the first close. With a single
                                        // bar the loop does not run, so EMA1 and EMA2 stay 0 and
                                        // the point's DIFF is 0.
                                        decimal preEMA1 = KLines[0].ClosePrice;
                                        decimal preEMA2 = KLines[0].ClosePrice;
                                        decimal EMA1 = 0, EMA2 = 0;
                                        // The EMA is recomputed over all bars, seeded with the
                                        // first close. DIFF is the fast EMA minus the slow EMA at
                                        // the newest bar.
                                        for (int i = 1; i < KLines.Count; i++)
                                        {
                                            // One EMA step is the weight times the new close plus
                                            // (1 − weight) times the previous average. With weight
                                            // 0.5, a previous average of 10 and a close of 12, the
                                            // result is 11.
                                            EMA1 = p1 * KLines[i].ClosePrice + (1 - p1) * preEMA1;
                                            EMA2 = p2 * KLines[i].ClosePrice + (1 - p2) * preEMA2;
                                            preEMA2 = EMA2;
                                            preEMA1 = EMA1;
                                        }
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Data = EMA1 - EMA2;
                                        trendPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        break;
                                    }
                                    else
                                    {
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                        {
                                            decimal p1 = new decimal(2) / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + 1);
                                            decimal p2 = new decimal(2) / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[1] + 1);
                                            // Inside the same bar, each EMA moves by its weight
                                            // times the change in close, so DIFF moves by (p1 −
                                            // p2) times that change. For example, with weights
                                            // 2/13 and 2/27 and a change of +0.27, DIFF rises by
                                            // about 0.0215.
                                            decimal adjustValue = (p1 - p2) * (KLines[KLines.Count - 1].ClosePrice - preClose);
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += adjustValue;
                                        }
                                        else
                                        {
                                            // A new bar triggers a full EMA recomputation over all
                                            // bars, so no error from earlier in-bar corrections
                                            // carries over.
                                            decimal p1 = new decimal(2) / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + 1);
                                            decimal p2 = new decimal(2) / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[1] + 1);
                                            // The seeds are the same as in the empty-line case, so
                                            // the rebuilt value equals what that path would give
                                            // for the same bars.
                                            decimal preEMA1 = KLines[0].ClosePrice;
                                            decimal preEMA2 = KLines[0].ClosePrice;
                                            decimal EMA1 = 0, EMA2 = 0;
                                            for (int i = 1; i < KLines.Count; i++)
                                            {
                                                EMA1 = p1 * KLines[i].ClosePrice + (1 - p1) * preEMA1;
                                                EMA2 = p2 * KLines[i].ClosePrice + (1 - p2) * preEMA2;
                                                preEMA2 = EMA2;
                                                preEMA1 = EMA1;
                                            }
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            // The point is cloned only to keep the last point's
                                            // other attributes. Data and Time are overwritten
                                            // next.
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Data = EMA1 - EMA2;
                                            trendPoint.Time = lastKLine.Time;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    break;
                                // DEA is an exponential average of DIFF, with its weight taken
                                // from Periods[2] of the original panel.
                                case "DEA":
                                    #region 揉搓指标的DEA指标线
                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        // The DIFF line is looked up by name in the same panel
                                        // that is being iterated.
                                        TrendLineSeries DIFFTrendLine = chartPanel.FindTrendLineSeries("DIFF");
                                        // DEA is derived from DIFF. If DIFF has no points yet, the
                                        // panel moves on to the next line.
                                        if (DIFFTrendLine.TrendLinePoints.Count == 0)
                                            continue;

                                        // For example, Periods[2] = 9 gives a weight of 2/10 =
                                        // 0.2, so a first DIFF of 0.50 gives a first DEA of 0.10.
                                        decimal p3 = new decimal(2) / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[2] + 1);
                                        // DEA is an EMA of DIFF: p3 × latest DIFF + (1 − p3) ×
                                        // previous DEA, which starts from 0.
                                        decimal DEA = DIFFTrendLine.TrendLinePoints[DIFFTrendLine.TrendLinePoints.Count - 1].Data * p3;
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Data = DEA;
                                        trendPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    else
                                    {
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                        {
                                            // All three weights are recomputed on every push from
                                            // the panel's current periods rather than cached.
                                            decimal p1 = new decimal(2) / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + 1);
                                            decimal p2 = new decimal(2) / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[1] + 1);
                                            decimal p3 = new decimal(2) / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[2] + 1);
                                            // Inside the same bar, DEA moves by p3 times the
                                            // change in DIFF. The change in DIFF is rebuilt from
                                            // the change in close, as in the DIFF line above.
                                            decimal adjustEMA1EMA2 = (p1 - p2) * (lastKLine.ClosePrice - preClose);
                                            decimal adjustValue = adjustEMA1EMA2 * p3;
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += adjustValue;
                                        }
                                        else
                                        {
                                            TrendLineSeries DIFFTrendLine = chartPanel.FindTrendLineSeries("DIFF");

                                            decimal p3 = new decimal(2) / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[2] + 1);
                                            // This DEA update reads the DIFF line's last point.
                                            // That point must already belong to the new bar, which
                                            // holds only when DIFF comes before DEA in the panel's
                                            // line list.
                                            decimal DEA = DIFFTrendLine.TrendLinePoints[DIFFTrendLine.TrendLinePoints.Count - 1].Data * p3 + (1 - p3) * trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data;
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Data = DEA;
                                            trendPoint.Time = lastKLine.Time;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    // continue leaves the switch and goes straight to the next
                                    // line, with the same effect as the break used by DIFF.
                                    continue;
                                // BBIBOLL, UPR and DWN lines match a case but nothing is changed,
                                // so a push leaves their points as they were and adds none for a
                                // new bar.
                                case "BBIBOLL":
                                    break;
                                case "UPR":
                                    break;
                                case "DWN":
                                    break;
                                // K is a smoothed raw stochastic value: where the close sits
                                // inside the high-low range of the recent Periods[0] bars.
                                case "K":
                                    #region 揉搓指标的K
                                    // The scan starts from the newest bar's own high and low. A
                                    // window of one bar therefore uses only that bar's range.
                                    decimal highPrice = lastKLine.HighPrice;
                                    decimal lowPrice = lastKLine.LowPrice;
                                    // Scan the last Periods[0] bars for the highest high and the
                                    // lowest low, which form the RSV window. The scan stops at
                                    // index 0 when there are fewer bars than that.
                                    for (int tmpIndex = kLines.Count - 1; tmpIndex > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]); tmpIndex--)
                                    {
                                        if (tmpIndex < 0)
                                            break;

                                        if (highPrice < kLines[tmpIndex].HighPrice)
                                            highPrice = kLines[tmpIndex].HighPrice;

                                        if (lowPrice > kLines[tmpIndex].LowPrice)
                                            lowPrice = kLines[tmpIndex].LowPrice;
                                    }
                                    decimal RSV = 0;
                                    // A flat window, where the high equals the low, leaves RSV at
                                    // 0 instead of dividing by zero.
                                    if (highPrice != lowPrice)
                                        RSV = ((kLines[kLines.Count - 1].ClosePrice - lowPrice) / (highPrice - lowPrice)) * new decimal(100);
                                    decimal K = 0;
                                    // K smooths RSV with weight 1/P, where P is Periods[1]: K = (P
                                    // − 1)/P × previous K + RSV/P. For example, P = 3, previous K
                                    // = 60 and RSV = 90 give 40 + 30 = 70. When the line has fewer
                                    // than two points, K stays 0.
                                    if (trendLineSeries.TrendLinePoints.Count >= 2)
                                        K = Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[1] - 1) / chartPanels[trendLineSeries.OriginalPanelName].Periods[1] * trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 2].Data + (decimal)1 / Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[1]) * RSV;
                                    // When the last point already has the newest bar's time, it is
                                    // overwritten with the K computed from the point before it.
                                    // Otherwise a point for the new bar is appended.
                                    if (trendLineSeries.TrendLinePoints.Count > 0 && trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = K;
                                    else
                                    {
                                        // While there are fewer bars than the RSV window, the new
                                        // point repeats the previous value.
                                        if (kLines.Count < chartPanels[trendLineSeries.OriginalPanelName].Periods[0])
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            if (trendLineSeries.TrendLinePoints.Count == 0)
                                            {
                                                // An empty line starts at 0 for its first bar.
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = 0;
                                            }
                                            else
                                            {
                                                trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data;
                                            }
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = K;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // D is a smoothing of K and reads the K line of the same panel.
                                case "D":
                                    #region 揉搓指标的D
                                    // With one point or fewer, D is held at 0, because its
                                    // recurrence needs a previous D.
                                    if (trendLineSeries.TrendLinePoints.Count <= 1)
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = 0;
                                        else
                                        {
                                            // A new point at 0 is appended for a new bar while the
                                            // line is this short.
                                            TrendLinePoint newD = new TrendLinePoint();
                                            newD.Time = lastKLine.Time;
                                            newD.Data = 0;
                                            trendLineSeries.TrendLinePoints.Add(newD);
                                        }
                                    else
                                    {
                                        // K's newest point is read, so for D to use this push's K
                                        // the K line has to be handled earlier in the panel's list
                                        // than D.
                                        TrendLineSeries KT = chartPanel.FindTrendLineSeries("K");
                                        // D smooths K with weight 1/P, where P is Periods[2]: D =
                                        // (P − 1)/P × previous D + K/P.
                                        decimal dp1 = Convert.ToDecimal(chartPanels[trendLineSeries.OriginalPanelName].Periods[2] - 1) / chartPanels[trendLineSeries.OriginalPanelName].Periods[2];
                                        // dp1 is (P − 1)/P, so 1 − dp1 is 1/P. With P = 3, a
                                        // previous D of 50 and a K of 80, D = 2/3 × 50 + 1/3 × 80
                                        // = 60.
                                        decimal D = dp1 * trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 2].Data + (1 - dp1) * KT.TrendLinePoints[KT.TrendLinePoints.Count - 1].Data;
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = D;
                                        else
                                        {
                                            TrendLinePoint newD = new TrendLinePoint();
                                            newD = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            newD.Time = lastKLine.Time;
                                            newD.Data = D;
                                            trendLineSeries.TrendLinePoints.Add(newD);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // J is a combination of the newest K and D points and is
                                // recomputed in full each push, not adjusted.
                                case "J":
                                    #region 揉搓指标的J
                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        TrendLineSeries KTrendSeries1 = chartPanel.FindTrendLineSeries("K");
                                        TrendLineSeries DTrendSeries1 = chartPanel.FindTrendLineSeries("D");
                                        // If either K or D has no points yet, J gets no point for
                                        // this push and the loop moves on.
                                        if (KTrendSeries1.TrendLinePoints.Count == 0 || DTrendSeries1.TrendLinePoints.Count == 0)
                                            continue;
                                        // J = 3K − 2D, using the latest K and D points. For
                                        // example, K = 70 and D = 60 give 90. K and D must already
                                        // be updated, so they have to come before J in the list.
                                        decimal J = 3 * KTrendSeries1.TrendLinePoints[KTrendSeries1.TrendLinePoints.Count - 1].Data - 2 * DTrendSeries1.TrendLinePoints[DTrendSeries1.TrendLinePoints.Count - 1].Data;
                                        TrendLinePoint jPoint = new TrendLinePoint();
                                        jPoint.Data = J;
                                        jPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(jPoint);
                                        break;
                                    }
                                    TrendLineSeries KTrendSeries2 = chartPanel.FindTrendLineSeries("K");
                                    TrendLineSeries DTrendSeries2 = chartPanel.FindTrendLineSeries("D");
                                    // This is the same formula as the empty-line case, applied to
                                    // the current last K and D points.
                                    decimal J1 = 3 * KTrendSeries2.TrendLinePoints[KTrendSeries2.TrendLinePoints.Count - 1].Data - 2 * DTrendSeries2.TrendLinePoints[DTrendSeries2.TrendLinePoints.Count - 1].Data;
                                    if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = J1;
                                    else
                                    {
                                        TrendLinePoint jPoint = new TrendLinePoint();
                                        jPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                        jPoint.Data = J1;
                                        jPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(jPoint);
                                    }
                                    #endregion
                                    break;
                                // DDD uses three panel periods: Periods[0] and Periods[1] form the
                                // sensitivity factor, and Periods[2] is both the in-bar divisor
                                // and the averaging window for a new bar.
                                case "DDD":
                                    #region DDD指标线
                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        // DDD is driven by the change in close times (1/Periods[0]
                                        // − 1/Periods[1]), the difference of the two averages'
                                        // sensitivities.
                                        decimal preValue = ((decimal)1 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[0] - (decimal)1 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1]) * (lastKLine.ClosePrice - preClose);
                                        // The first point holds only this push's change times the
                                        // factor. With periods 10 and 50 and a close change of
                                        // +0.50, that is (0.1 − 0.02) × 0.50 = 0.04.
                                        TrendLinePoint lastTrendPoint = new TrendLinePoint();
                                        lastTrendPoint.Time = lastKLine.Time;
                                        lastTrendPoint.Data = preValue;
                                        trendLineSeries.TrendLinePoints.Add(lastTrendPoint);
                                    }
                                    else if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                    {
                                        decimal preValue = ((decimal)1 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[0] - (decimal)1 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1]) * (KLines[KLines.Count - 1].ClosePrice - preClose);
                                        // Inside the same bar, the value moves by that change
                                        // divided by Periods[2].
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += preValue / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[2];
                                    }
                                    else
                                    {
                                        // Running sum of recent DDD points, averaged into the
                                        // point for the new bar.
                                        decimal totalValue = 0;
                                        // DDTrendLine is fetched from the panel by name, and its
                                        // points are the ones summed.
                                        TrendLineSeries DDTrendLine = chartPanel.FindTrendLineSeries("DDD");

                                        // On a new bar, the last Periods[2] DDD values are summed
                                        // and averaged into the new point.
                                        for (int index = DDTrendLine.TrendLinePoints.Count - 1; index > (trendLineSeries.TrendLinePoints.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[2]); index--)
                                        {
                                            if (index < 0)
                                                break;
                                            totalValue += DDTrendLine.TrendLinePoints[index].Data;
                                        }

                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                        trendPoint.Time = lastKLine.Time;
                                        // The new point is the average of the existing recent
                                        // points, taken before it is appended. With Periods[2] = 3
                                        // and last points 0.3, 0.2 and 0.1, it is 0.2.
                                        trendPoint.Data = totalValue / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[2];
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    #endregion
                                    continue;
                                // BIAS1 measures the close against the Periods[0] average, BIAS2
                                // against Periods[1] and BIAS3 against Periods[2]. The three cases
                                // are otherwise the same.
                                case "BIAS1":
                                    #region 乖离率
                                    // Until there are enough bars for the average, BIAS is written
                                    // as decimal.MinValue, which marks a point with no value.
                                    if (KLines.Count < chartPanels[trendLineSeries.OriginalPanelName].Periods[0])
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = decimal.MinValue;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Sum of the newest Periods[0] closes, including the bar
                                        // just updated by this push.
                                        decimal total = 0;
                                        for (int i = KLines.Count - 1; i > KLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]; i--)
                                        {
                                            if (i < 0)
                                                break;
                                            total += KLines[i].ClosePrice;
                                        }

                                        // BIAS = (close − N-bar average) / average × 100. For
                                        // example, a close of 11 against an average of 10 gives
                                        // 10.
                                        decimal avgValue = total / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[0];
                                        decimal bias1 = default(decimal);
                                        // A zero average keeps the previous value instead of
                                        // dividing by zero.
                                        if (avgValue == 0)
                                            bias1 = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data;
                                        else
                                            bias1 = (lastKLine.ClosePrice - avgValue) / avgValue * new decimal(100);

                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = bias1;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = bias1;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // BIAS2 is the same as BIAS1, with its window taken from
                                // Periods[1].
                                case "BIAS2":
                                    #region 乖离率2
                                    if (KLines.Count < chartPanels[trendLineSeries.OriginalPanelName].Periods[1])
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = decimal.MinValue;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        decimal total = 0;
                                        for (int i = KLines.Count - 1; i > KLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[1]; i--)
                                        {
                                            if (i < 0)
                                                break;
                                            total += KLines[i].ClosePrice;
                                        }

                                        // The count check above guarantees that Periods[1] closes
                                        // were summed, so dividing by the full period gives a true
                                        // average.
                                        decimal avgValue = total / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                        decimal bias1 = default(decimal);
                                        if (avgValue == 0)
                                            bias1 = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data;
                                        else
                                            bias1 = (lastKLine.ClosePrice - avgValue) / avgValue * new decimal(100);

                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = bias1;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = bias1;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // BIAS3 is the same as BIAS1, with its window taken from
                                // Periods[2].
                                case "BIAS3":
                                    #region 乖离率3
                                    if (KLines.Count < chartPanels[trendLineSeries.OriginalPanelName].Periods[2])
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = decimal.MinValue;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        decimal total = 0;
                                        for (int i = KLines.Count - 1; i > KLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[2]; i--)
                                        {
                                            if (i < 0)
                                                break;
                                            total += KLines[i].ClosePrice;
                                        }

                                        decimal avgValue = total / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[2];
                                        decimal bias1 = default(decimal);
                                        if (avgValue == 0)
                                            bias1 = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data;
                                        else
                                            bias1 = (lastKLine.ClosePrice - avgValue) / avgValue * new decimal(100);

                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = bias1;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = bias1;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // VR compares volume on rising bars with volume on falling bars
                                // over the newest Periods[0] bars.
                                case "VR":
                                    #region VR
                                    // These three sums hold volume, not ratios: ViewProportion for
                                    // bars closing above their open, AbateProportion for bars
                                    // closing below it and FlatProportion for bars closing at it.
                                    decimal ViewProportion = 0;
                                    decimal AbateProportion = 0;
                                    decimal FlatProportion = 0;
                                    // Over the last Periods[0] bars, volume is split into up bars,
                                    // flat bars and down bars.
                                    for (int i = kLines.Count - 1; i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]); i--)
                                    {
                                        if (i < 0)
                                            break;

                                        // A bar is classed as up, flat or down by its own open and
                                        // close, not by the previous bar's close.
                                        if (kLines[i].ClosePrice > kLines[i].OpenPrice)
                                            ViewProportion += kLines[i].TotalVolume;
                                        else if (kLines[i].ClosePrice == kLines[i].OpenPrice)
                                            FlatProportion += kLines[i].TotalVolume;
                                        else
                                            AbateProportion += kLines[i].TotalVolume;
                                    }

                                    decimal vr = default(decimal);
                                    // VR = (up + half of flat) / (down + half of flat) × 100. When
                                    // the denominator is 0, it is 100. For example, up 300, flat
                                    // 100 and down 150 give 350 / 200 × 100 = 175.
                                    if (AbateProportion + new decimal(0.5) * FlatProportion == 0)
                                        vr = new decimal(100);
                                    else
                                        vr = (ViewProportion + new decimal(0.5) * FlatProportion) / (AbateProportion + new decimal(0.5) * FlatProportion) * new decimal(100);
                                    // VR is recomputed from the whole window on every push, so the
                                    // point is simply overwritten or appended with the new value.
                                    // No in-bar increment is used.
                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Time = lastKLine.Time;
                                        trendPoint.Data = vr;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    else if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = vr;
                                    else
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                        trendPoint.Time = lastKLine.Time;
                                        trendPoint.Data = vr;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    #endregion
                                    break;
                                // AR uses each bar's own open as the reference. Upside is high −
                                // open and downside is open − low, summed over the newest
                                // Periods[0] bars.
                                case "AR":
                                    #region AR
                                    decimal sumOpen = default(decimal);
                                    decimal sumLow = default(decimal);
                                    for (int i = kLines.Count - 1; i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]); i--)
                                    {
                                        if (i < 0)
                                            break;

                                        // AR sums high − open against open − low over the window.
                                        // When there is no downside, AR is 100.
                                        sumOpen += kLines[i].HighPrice - kLines[i].OpenPrice;
                                        sumLow += kLines[i].OpenPrice - kLines[i].LowPrice;
                                    }

                                    // For example, an upside sum of 6 and a downside sum of 4 give
                                    // AR = 6 / 4 × 100 = 150.
                                    decimal AR = default(decimal);
                                    if (sumLow == 0)
                                        AR = new decimal(100);
                                    else
                                        AR = sumOpen / sumLow * new decimal(100);

                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Time = lastKLine.Time;
                                        trendPoint.Data = AR;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    else
                                    {
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = AR;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = AR;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // BR uses the previous bar's close as the reference instead of the
                                // bar's own open.
                                case "BR":
                                    #region BR
                                    decimal sumHighClose = default(decimal);
                                    decimal sumCloseLow = default(decimal);
                                    // BR compares each bar with the previous close, so the loop
                                    // stops at index 1.
                                    for (int i = kLines.Count - 1; i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]) && i >= 1; i--)
                                    {
                                        sumHighClose += kLines[i].HighPrice - kLines[i - 1].ClosePrice;
                                        sumCloseLow += kLines[i - 1].ClosePrice - kLines[i].LowPrice;
                                    }
                                    // For example, 5 above the previous closes and 2.5 below them
                                    // give BR = 200.
                                    decimal BR = default(decimal);
                                    if (sumCloseLow == 0)
                                        BR = new decimal(100);
                                    else
                                        BR = sumHighClose / sumCloseLow * new decimal(100);

                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Data = BR;
                                        trendPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    else
                                    {
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = BR;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = BR;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // WR scans the newest Periods[0] bars for the highest high and the
                                // lowest low of the window.
                                case "WR":
                                    #region WR
                                    decimal wr = default(decimal);
                                    // The window extremes start from the newest bar, so a one-bar
                                    // window gives (high − close)/(high − low) of that bar alone.
                                    decimal upHoldInPreiod = kLines[kLines.Count - 1].HighPrice;
                                    decimal lowHoldInPreiod = kLines[kLines.Count - 1].LowPrice;
                                    // WR measures the distance of the close from the window high:
                                    // (high − close) / (high − low) × 100. For example, a high of
                                    // 12, a low of 8 and a close of 11 give 25. A flat window
                                    // gives 100.
                                    for (int i = kLines.Count - 1; i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]) && i >= 0; i--)
                                    {
                                        if (kLines[i].HighPrice > upHoldInPreiod)
                                            upHoldInPreiod = kLines[i].HighPrice;

                                        if (kLines[i].LowPrice < lowHoldInPreiod)
                                            lowHoldInPreiod = kLines[i].LowPrice;
                                    }

                                    if (upHoldInPreiod == lowHoldInPreiod)
                                        wr = new decimal(100);
                                    else
                                        wr = (upHoldInPreiod - kLines[kLines.Count - 1].ClosePrice) / (upHoldInPreiod - lowHoldInPreiod) * new decimal(100);

                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Time = lastKLine.Time;
                                        trendPoint.Data = wr;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    else
                                    {
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = wr;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = wr;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // DPO is the newest close minus an average of closes taken from a
                                // window that ends before the newest bars.
                                case "DPO":
                                    #region DPO
                                    //条件达不到，数据不足，补足空数据
                                    if (kLines.Count < (chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + chartPanels[trendLineSeries.OriginalPanelName].Periods[1]))
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Data = decimal.MinValue;
                                            trendPoint.Time = lastKLine.Time;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Data = decimal.MinValue;
                                                trendPoint.Time = lastKLine.Time;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    else if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        // Sum of the closes in the shifted window, divided by
                                        // Periods[0] below.
                                        decimal avgValue = default(decimal);
                                        //用收盘价与前(周期数/2)+1的MA进行比较。
                                        int startIndex = (kLines.Count - 1 - (chartPanels[trendLineSeries.OriginalPanelName].Periods[0] / 2));
                                        for (int i = startIndex; i > (startIndex - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]) && i >= 0; i--)
                                        {
                                            avgValue += kLines[i].ClosePrice;
                                        }
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        // The shifted sum divided by Periods[0] is the average
                                        // that is subtracted from the newest close.
                                        trendPoint.Data = lastKLine.ClosePrice - avgValue / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[0];
                                        trendPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    else if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                    {
                                        // Inside the same bar, the shifted average does not
                                        // include the newest close, so DPO moves one-for-one with
                                        // the close.
                                        decimal adjustValue = lastKLine.ClosePrice - preClose;
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += adjustValue;
                                    }
                                    else
                                    {
                                        // This is the same shifted window as the empty-line case,
                                        // recomputed for the new bar.
                                        int startIndex = (kLines.Count - 1 - (chartPanels[trendLineSeries.OriginalPanelName].Periods[0] / 2));
                                        decimal avgValue = default(decimal);
                                        for (int i = startIndex; i > (startIndex - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]) && i >= 0; i--)
                                        {
                                            avgValue += kLines[i].ClosePrice;
                                        }

                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                        trendPoint.Data = lastKLine.ClosePrice - avgValue / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[0];
                                        trendPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    #endregion
                                    continue;
                                // MADPO is an average of DPO points over Periods[1].
                                case "MADPO":
                                    #region MADPO
                                    // MADPO needs all three periods minus one bars before it has a
                                    // value.
                                    if (kLines.Count < (chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + chartPanels[trendLineSeries.OriginalPanelName].Periods[1] + chartPanels[trendLineSeries.OriginalPanelName].Periods[2] - 1))
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Data = decimal.MinValue;
                                            trendPoint.Time = lastKLine.Time;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Data = decimal.MinValue;
                                                trendPoint.Time = lastKLine.Time;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                        continue;
                                    }
                                    // The DPO line is fetched from the same panel, and its newest
                                    // points feed the average.
                                    TrendLineSeries DPOTrendLine = chartPanel.FindTrendLineSeries("DPO");
                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        decimal sumValue = default(decimal);
                                        // MADPO averages the last Periods[1] DPO points. DPO must
                                        // already be updated, so it has to come before MADPO in
                                        // the list.
                                        for (int i = DPOTrendLine.TrendLinePoints.Count - 1; i > (DPOTrendLine.TrendLinePoints.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[1]) && i >= 0; i--)
                                            sumValue += DPOTrendLine.TrendLinePoints[i].Data;
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Time = lastKLine.Time;
                                        trendPoint.Data = sumValue / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    else if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                    {
                                        // Inside the same bar, each DPO point moves one-for-one
                                        // with the close, so the average moves by that change
                                        // divided by Periods[1].
                                        decimal adjustValue = lastKLine.ClosePrice - preClose;
                                        // For example, a close rise of 0.30 with Periods[1] = 6
                                        // moves MADPO by 0.05.
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += adjustValue / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                    }
                                    else
                                    {
                                        decimal sumValue = default(decimal);
                                        for (int i = DPOTrendLine.TrendLinePoints.Count - 1; i > (DPOTrendLine.TrendLinePoints.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[1]) && i >= 0; i--)
                                            sumValue += DPOTrendLine.TrendLinePoints[i].Data;
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                        trendPoint.Time = lastKLine.Time;
                                        trendPoint.Data = sumValue / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    #endregion
                                    continue;
                                // BBI is the mean of four moving averages of closes, one for each
                                // of Periods[0] to Periods[3].
                                case "BBI":
                                    #region BBI指标
                                    //如果4个周期中K线个数有一个不足，则重设空数据
                                    if (kLines.Count >= chartPanels[trendLineSeries.OriginalPanelName].Periods[0] && kLines.Count >= chartPanels[trendLineSeries.OriginalPanelName].Periods[1] &&
                                        kLines.Count >= chartPanels[trendLineSeries.OriginalPanelName].Periods[2] && kLines.Count >= chartPanels[trendLineSeries.OriginalPanelName].Periods[3])
                                    {
                                        //正常走势
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                        {
                                            // With periods 3, 6, 12 and 24, the reciprocals sum to
                                            // 15/24 = 0.625, so a close change of +0.24 moves BBI
                                            // by 0.24 × 0.625 / 4 = 0.0375.
                                            decimal adjustValue = lastKLine.ClosePrice - preClose;

                                            // Inside the same bar, each average moves by change /
                                            // N. The sum of the four sensitivities is applied, and
                                            // it is divided by 4.
                                            decimal resultValue = adjustValue * ((decimal)1 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + (decimal)1 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1]
                                                + (decimal)1 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[2] + (decimal)1 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[3]) / 4;
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += resultValue;
                                        }
                                        else
                                        {
                                            // One sum per period, each taken over the newest
                                            // closes back from the bar just added.
                                            decimal sum1 = default(decimal), sum2 = default(decimal), sum3 = default(decimal), sum4 = default(decimal);
                                            for (int i = (kLines.Count - 1); i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]) && i >= 0; i--)
                                            {
                                                sum1 += kLines[i].ClosePrice;
                                            }
                                            for (int i = (kLines.Count - 1); i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[1]) && i >= 0; i--)
                                            {
                                                sum2 += kLines[i].ClosePrice;
                                            }
                                            for (int i = (kLines.Count - 1); i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[2]) && i >= 0; i--)
                                            {
                                                sum3 += kLines[i].ClosePrice;
                                            }
                                            for (int i = (kLines.Count - 1); i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[3]) && i >= 0; i--)
                                            {
                                                sum4 += kLines[i].ClosePrice;
                                            }

                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();

                                            // On a new bar, the four averages of the latest closes
                                            // are summed and divided by 4.
                                            trendPoint.Data = (sum1 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + sum2 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1]
                                                + sum3 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[2] + sum4 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[3]) / 4;
                                            trendPoint.Time = lastKLine.Time;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    else
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // RSI1 uses Periods[0], RSI2 Periods[1] and RSI3 Periods[2]. A
                                // window of N covers N close-to-close changes, which reads N + 1
                                // closes when enough bars exist.
                                case "RSI1":
                                    #region RSI1
                                    decimal sumAdd1 = default(decimal);
                                    decimal sumAdd1Abs = default(decimal);
                                    // RSI = sum of rises / sum of absolute changes × 100, over
                                    // consecutive close pairs, so the loop stops at index 1. For
                                    // example, rises of 3 and an absolute total of 5 give 60. When
                                    // nothing changed, it is 0.
                                    for (int i = (kLines.Count - 1); i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]) && i >= 1; i--)
                                    {
                                        decimal add = kLines[i].ClosePrice - kLines[i - 1].ClosePrice;
                                        sumAdd1 += add > 0 ? add : new decimal(0);
                                        sumAdd1Abs += Math.Abs(add);
                                    }

                                    // The value stays at 0 when no close moved over the window.
                                    decimal rsi1 = default(decimal);
                                    if (sumAdd1Abs != 0)
                                        rsi1 = sumAdd1 / sumAdd1Abs * new decimal(100);
                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Data = rsi1;
                                        trendPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    else //只有正常走势
                                    {
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = rsi1;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = rsi1;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // RSI2 is the same as RSI1, with its window taken from Periods[1].
                                case "RSI2":
                                    #region RSI2
                                    decimal sumAdd2 = default(decimal);
                                    decimal sumAdd2Abs = default(decimal);
                                    for (int i = (kLines.Count - 1); i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[1]) && i >= 1; i--)
                                    {
                                        decimal add = kLines[i].ClosePrice - kLines[i - 1].ClosePrice;
                                        sumAdd2 += add > 0 ? add : new decimal(0);
                                        sumAdd2Abs += Math.Abs(add);
                                    }

                                    decimal rsi2 = default(decimal);
                                    if (sumAdd2Abs != 0)
                                        rsi2 = sumAdd2 / sumAdd2Abs * new decimal(100);
                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Data = rsi2;
                                        trendPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    else //只有正常走势
                                    {
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = rsi2;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = rsi2;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                case "RSI3":
                                    #region RSI3
                                    decimal sumAdd3 = default(decimal);
                                    decimal sumAdd3Abs = default(decimal);
                                    // This line sums over the Periods[2] window.
                                    for (int i = (kLines.Count - 1); i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[2]) && i >= 1; i--)
                                    {
                                        decimal add = kLines[i].ClosePrice - kLines[i - 1].ClosePrice;
                                        sumAdd3 += add > 0 ? add : new decimal(0);
                                        sumAdd3Abs += Math.Abs(add);
                                    }

                                    decimal rsi3 = default(decimal);
                                    if (sumAdd3Abs != 0)
                                        rsi3 = sumAdd3 / sumAdd3Abs * new decimal(100);
                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Data = rsi3;
                                        trendPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    else //只有正常走势
                                    {
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = rsi3;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = rsi3;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // ROC is the percentage change of the close over Periods[0] bars.
                                case "ROC":
                                    #region ROC
                                    // ROC needs a close from Periods[0] bars back, so it needs at
                                    // least Periods[0] + 1 bars.
                                    if ((kLines.Count - 1) < chartPanels[trendLineSeries.OriginalPanelName].Periods[0])
                                    {
                                        //条件达不到，数据不足，补足空数据
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = decimal.MinValue;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // ROC = (close − close N bars back) / close N bars back ×
                                        // 100, in percent as in CalculateROC.
                                        decimal roc = (kLines[kLines.Count - 1].ClosePrice - kLines[kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]].ClosePrice) / kLines[kLines.Count - 1 - chartPanel.Periods[0]].ClosePrice * 100;
                                        // For example, a close of 11 against a close of 10 from
                                        // Periods[0] bars back gives 10.
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = roc;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Data = roc;
                                            trendPoint.Time = lastKLine.Time;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // ROCMA is an average of ROC over Periods[1] bars. It needs
                                // Periods[0] + Periods[1] bars before it has a value.
                                case "ROCMA":
                                    #region ROCMA
                                    if (KLines.Count < (chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + chartPanels[trendLineSeries.OriginalPanelName].Periods[1]))
                                    {
                                        //条件达不到，数据不足，补足空数据
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = decimal.MinValue;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                        continue;
                                    }
                                    if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                    {
                                        // Inside the same bar, only the newest ROC changes. It
                                        // moves by the change in close divided by the base close, in
                                        // percent, and the average moves by 1/Periods[1] of that.
                                        decimal adjustValue = (lastKLine.ClosePrice - preClose) / KLines[KLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]].ClosePrice * 100;
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += adjustValue / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                    }
                                    else
                                    {
                                        decimal totalValue = 0;
                                        // Each window bar's ROC is recomputed from closes rather
                                        // than read from the ROC line, so this path does not
                                        // depend on the order of the two lines.
                                        for (int i = KLines.Count - 1; i > (KLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[1]) && i >= 0; i--)
                                            totalValue += (KLines[i].ClosePrice - KLines[i - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]].ClosePrice) / KLines[i - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]].ClosePrice * 100;
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                        trendPoint.Time = lastKLine.Time;
                                        trendPoint.Data = totalValue / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    #endregion
                                    continue;
                                // MTM is the close minus the close Periods[0] bars back.
                                case "MTM":
                                    #region MTM动量线
                                    if (KLines.Count < chartPanels[trendLineSeries.OriginalPanelName].Periods[0])
                                    {
                                        //条件达不到，数据不足，补足空数据
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Data = decimal.MinValue;
                                            trendPoint.Time = lastKLine.Time;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Data = decimal.MinValue;
                                                trendPoint.Time = lastKLine.Time;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // MTM = close − close N bars back. Inside the same bar it
                                        // therefore moves one-for-one with the close.
                                        decimal mtmValue = KLines[KLines.Count - 1].ClosePrice - KLines[KLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]].ClosePrice;
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = mtmValue;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = mtmValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // MAMTM is an average of MTM over Periods[1] bars.
                                case "MAMTM":
                                    #region MAMTM
                                    if (KLines.Count < (chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + chartPanels[trendLineSeries.OriginalPanelName].Periods[1]))
                                    {
                                        //条件达不到，数据不足，补足空数据
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Data = decimal.MinValue;
                                                trendPoint.Time = lastKLine.Time;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                        continue;
                                    }
                                    if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                    {
                                        decimal mtmValue = KLines[KLines.Count - 1].ClosePrice - preClose;
                                        // Inside the same bar, MAMTM moves by 1/Periods[1] of the
                                        // MTM change.
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += mtmValue / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                    }
                                    else
                                    {
                                        decimal avgValue = default(decimal);
                                        // Each term is a momentum recomputed from closes, so no
                                        // MTM line is read here.
                                        for (int i = KLines.Count - 1; i > (KLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[1]) && i >= 0; i--)
                                            avgValue += KLines[i].ClosePrice - KLines[i - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]].ClosePrice;
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                        trendPoint.Data = avgValue / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                        trendPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    #endregion
                                    continue;
                                // CR measures highs and lows against a weighted middle price of
                                // the previous bar, over the newest Periods[0] bars.
                                case "CR":
                                    #region CR
                                    decimal upValue = default(decimal);
                                    decimal lowValue = default(decimal);
                                    decimal crValue = default(decimal);

                                    for (int i = KLines.Count - 1; i > KLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0] && i >= 1; i--)
                                    {
                                        // The reference price is the previous bar's (2 × close +
                                        // high + low) / 4. CR compares each bar's high and low
                                        // against it. When there is no downside, CR is 100.
                                        decimal avgPrice = ((decimal)2 * KLines[i - 1].ClosePrice + KLines[i - 1].HighPrice + KLines[i - 1].LowPrice) / (decimal)4;
                                        upValue += KLines[i].HighPrice - avgPrice;
                                        lowValue += avgPrice - KLines[i].LowPrice;
                                    }

                                    // For example, rises summing to 9 against falls summing to 6
                                    // give CR = 150.
                                    if (lowValue == 0)
                                        crValue = new decimal(100);
                                    else
                                        crValue = upValue / lowValue * new decimal(100);

                                    if (trendLineSeries.TrendLinePoints.Count == 0)
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Data = crValue;
                                        trendPoint.Time = lastKLine.Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    else //正常走势
                                    {
                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = crValue;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = crValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // CRMA1 averages the last Periods[1] CR points. CRMA2 and CRMA3 do
                                // the same with Periods[2] and Periods[3].
                                case "CRMA1":
                                    #region CRMA1
                                    if (KLines.Count < (chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + chartPanels[trendLineSeries.OriginalPanelName].Periods[1] - 1))
                                    {
                                        //条件达不到，数据不足，补足空数据
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Data = decimal.MinValue;
                                                trendPoint.Time = lastKLine.Time;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                        continue;
                                    }
                                    decimal crmaSum1 = 0;
                                    TrendLineSeries CRTrendSeries1 = chartPanel.FindTrendLineSeries("CR");
                                    // The CRMA lines average the last Periods[n] CR points. CR
                                    // must already be updated, so it has to come before them in
                                    // the list.
                                    for (int i = CRTrendSeries1.TrendLinePoints.Count - 1; i > CRTrendSeries1.TrendLinePoints.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[1] && i >= 0; i--)
                                        crmaSum1 += CRTrendSeries1.TrendLinePoints[i].Data;
                                    // The average is recomputed from the CR points on each push,
                                    // so the point is overwritten rather than adjusted.
                                    if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = crmaSum1 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                    else
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                        trendPoint.Time = lastKLine.Time;
                                        trendPoint.Data = crmaSum1 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    #endregion
                                    continue;
                                case "CRMA2":
                                    #region CRMA2
                                    if (KLines.Count < (chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + chartPanels[trendLineSeries.OriginalPanelName].Periods[2] - 1))
                                    {
                                        //条件达不到，数据不足，补足空数据
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Data = decimal.MinValue;
                                                trendPoint.Time = lastKLine.Time;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                        continue;
                                    }
                                    decimal crmaSum2 = 0;
                                    TrendLineSeries CRTrendSeries2 = chartPanel.FindTrendLineSeries("CR");
                                    for (int i = CRTrendSeries2.TrendLinePoints.Count - 1; i > (CRTrendSeries2.TrendLinePoints.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[2]) && i >= 0; i--)
                                        crmaSum2 += CRTrendSeries2.TrendLinePoints[i].Data;
                                    if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = crmaSum2 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[2];
                                    else
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                        trendPoint.Time = lastKLine.Time;
                                        trendPoint.Data = crmaSum2 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[2];
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    #endregion
                                    continue;
                                case "CRMA3":
                                    #region CRMA3
                                    if (KLines.Count < (chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + chartPanels[trendLineSeries.OriginalPanelName].Periods[3] - 1))
                                    {
                                        //条件达不到，数据不足，补足空数据
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Data = decimal.MinValue;
                                                trendPoint.Time = lastKLine.Time;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                        continue;
                                    }
                                    decimal crmaSum3 = 0;
                                    TrendLineSeries CRTrendSeries3 = chartPanel.FindTrendLineSeries("CR");
                                    for (int i = CRTrendSeries3.TrendLinePoints.Count - 1; i > (CRTrendSeries3.TrendLinePoints.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[3]) && i >= 0; i--)
                                        crmaSum3 += CRTrendSeries3.TrendLinePoints[i].Data;
                                    if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = crmaSum3 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[3];
                                    else
                                    {
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                        trendPoint.Time = lastKLine.Time;
                                        trendPoint.Data = crmaSum3 / (decimal)chartPanels[trendLineSeries.OriginalPanelName].Periods[3];
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    #endregion
                                    continue;
                                // PDI is the share of upward directional movement in the total
                                // true range over the newest Periods[0] bars, scaled to 100.
                                case "PDI":
                                    #region PDI
                                    //条件达不到，数据不足，补足空数据
                                    if (KLines.Count < chartPanels[trendLineSeries.OriginalPanelName].Periods[0])
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Data = decimal.MinValue;
                                                trendPoint.Time = lastKLine.Time;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        decimal avgSUM = default(decimal);
                                        decimal avgMAX = default(decimal);
                                        // The window stops at index 2, because each step uses the
                                        // previous bar. Per bar, the true range is the largest of
                                        // high − low, |high − previous close| and |low − previous
                                        // close|.
                                        for (int i = (kLines.Count - 1); i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]) && i > 1; i--)
                                        {
                                            // For example, a high of 12, a low of 10 and a
                                            // previous close of 9 give ranges 2, 3 and 1, so the
                                            // true range is 3.
                                            decimal max1 = Math.Abs(kLines[i].HighPrice - kLines[i].LowPrice);
                                            decimal max2 = Math.Abs(kLines[i].HighPrice - kLines[i - 1].ClosePrice);
                                            decimal max3 = Math.Abs(kLines[i].LowPrice - kLines[i - 1].ClosePrice);
                                            decimal max = max1 > max2 ? (max1 > max3 ? max1 : max3) : (max2 > max3 ? max2 : max3);
                                            // up1 is how far the high rose from the previous bar,
                                            // and down1 is how far the low fell. Either can be
                                            // negative.
                                            decimal up1 = kLines[i].HighPrice - kLines[i - 1].HighPrice;
                                            decimal down1 = kLines[i - 1].LowPrice - kLines[i].LowPrice;

                                            avgSUM += max;
                                            // Upward movement counts only when it is positive and
                                            // larger than the downward movement. PDI = its sum ×
                                            // 100 / sum of true ranges.
                                            avgMAX += (up1 > 0 && up1 > down1) ? up1 : 0;
                                        }

                                        decimal pdi = default(decimal);
                                        // A zero true-range sum keeps the previous value.
                                        if (avgSUM == 0)
                                            pdi = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data;
                                        else
                                            pdi = avgMAX * 100 / avgSUM;

                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = pdi;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = pdi;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // MDI is the downward counterpart of PDI, built over the same
                                // window and true ranges.
                                case "MDI":
                                    #region MDI
                                    //条件达不到，数据不足，补足空数据
                                    if (KLines.Count < chartPanels[trendLineSeries.OriginalPanelName].Periods[0])
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Data = decimal.MinValue;
                                                trendPoint.Time = lastKLine.Time;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        decimal avgSUM = default(decimal);
                                        decimal avgMIN = default(decimal);
                                        for (int i = (kLines.Count - 1); i > (kLines.Count - 1 - chartPanels[trendLineSeries.OriginalPanelName].Periods[0]) && i > 1; i--)
                                        {
                                            decimal max1 = Math.Abs(kLines[i].HighPrice - kLines[i].LowPrice);
                                            decimal max2 = Math.Abs(kLines[i].HighPrice - kLines[i - 1].ClosePrice);
                                            decimal max3 = Math.Abs(kLines[i].LowPrice - kLines[i - 1].ClosePrice);
                                            decimal max = max1 > max2 ? (max1 > max3 ? max1 : max3) : (max2 > max3 ? max2 : max3);
                                            decimal up1 = kLines[i].HighPrice - kLines[i - 1].HighPrice;
                                            decimal down1 = kLines[i - 1].LowPrice - kLines[i].LowPrice;

                                            avgSUM += max;
                                            // This is the mirror of PDI: downward movement counts
                                            // only when it is positive and larger than the upward
                                            // movement.
                                            avgMIN += (down1 > 0 && down1 > up1) ? down1 : 0;
                                        }

                                        decimal mdi = default(decimal);
                                        if (avgSUM == 0)
                                            mdi = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data;
                                        else
                                            mdi = avgMIN * new decimal(100) / avgSUM;

                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = mdi;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = mdi;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                // ADX averages the value |MDI − PDI| × 100 / (MDI + PDI) over the
                                // last Periods[1] points of the PDI line.
                                case "ADX":
                                    #region ADX
                                    if (KLines.Count < chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + chartPanels[trendLineSeries.OriginalPanelName].Periods[1])
                                    {
                                        //条件达不到，数据不足，补足空数据
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Data = decimal.MinValue;
                                                trendPoint.Time = lastKLine.Time;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        decimal avgSUM = default(decimal);
                                        //n表示周期
                                        int n = chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                        // PDI and MDI must already hold this push's points, so
                                        // they have to come before ADX in the panel's list. Both
                                        // lines are indexed with the same positions, counted from
                                        // the end of PDI.
                                        TrendLineSeries pdiTL = chartPanel.FindTrendLineSeries("PDI");
                                        TrendLineSeries mdiTL = chartPanel.FindTrendLineSeries("MDI");
                                        //从pdi开始向前推n天为起点数据，用mdi每天减去pdi的绝对值计算相加。
                                        for (int i = (pdiTL.TrendLinePoints.Count - 1); i > (pdiTL.TrendLinePoints.Count - 1 - n) && i >= 0; i--)
                                        {
                                            decimal sumValue = default(decimal);
                                            // When both values are 0, the term takes the ADX
                                            // line's last value instead of dividing by zero.
                                            if ((mdiTL.TrendLinePoints[i].Data + pdiTL.TrendLinePoints[i].Data) == 0)
                                                sumValue = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data;
                                            else
                                                sumValue = Math.Abs(mdiTL.TrendLinePoints[i].Data - pdiTL.TrendLinePoints[i].Data) * new decimal(100) / (mdiTL.TrendLinePoints[i].Data + pdiTL.TrendLinePoints[i].Data);
                                            avgSUM += sumValue;
                                        }
                                        // For example, terms of 30, 40 and 50 with n = 3 give an
                                        // ADX of 40.
                                        decimal adx = avgSUM / n;

                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = adx;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = adx;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                case "ADXR":
                                    #region ADXR
                                    // ADXR needs Periods[0] + 2 × Periods[1] bars, because it
                                    // reaches Periods[1] points back.
                                    if (KLines.Count < chartPanels[trendLineSeries.OriginalPanelName].Periods[0] + 2 * chartPanels[trendLineSeries.OriginalPanelName].Periods[1])
                                    {
                                        //条件达不到，数据不足，补足空数据
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = decimal.MinValue;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = decimal.MinValue;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Data = decimal.MinValue;
                                                trendPoint.Time = lastKLine.Time;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //n表示周期
                                        int n = chartPanels[trendLineSeries.OriginalPanelName].Periods[1];
                                        // ADX is found through the panel named by
                                        // OriginalPanelName, which is the panel the periods come
                                        // from.
                                        TrendLineSeries adxrTL = chartPanels[trendLineSeries.OriginalPanelName].FindTrendLineSeries("ADX");
                                        //ADXR = （今天的ADX+n天前的ADX）/2。
                                        decimal adxr = (adxrTL.TrendLinePoints[adxrTL.TrendLinePoints.Count - 1].Data +
                                          adxrTL.TrendLinePoints[adxrTL.TrendLinePoints.Count - 1 - n].Data) / 2;

                                        if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                            trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = adxr;
                                        else
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = adxr;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                    }
                                    #endregion
                                    continue;
                                case "TRIX":
                                    #region TRIX
                                    // TRIX and TRMA are not adjusted incrementally. Both lines are
                                    // cleared and rebuilt over all bars on every push, with point
                                    // i tied to bar i.
                                    List<decimal>[] ValueList = CalculateTRIX(KLines, chartPanels[trendLineSeries.OriginalPanelName].Periods[0], chartPanels[trendLineSeries.OriginalPanelName].Periods[1]);
                                    List<decimal> TRIX1 = ValueList[0];
                                    trendLineSeries.TrendLinePoints.Clear();
                                    // The line is cleared first, so it ends with exactly as many
                                    // points as the list returned.
                                    for (int i = 0; i < TRIX1.Count; i++)
                                    {
                                        //得到TRIX
                                        TrendLinePoint trendPoint = new TrendLinePoint();
                                        trendPoint.Data = TRIX1[i];
                                        // Point i takes bar i's time, so the list may not be
                                        // longer than KLines, or the index throws.
                                        trendPoint.Time = KLines[i].Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint);
                                    }
                                    #endregion
                                    continue;
                                case "TRMA":
                                    #region TRMA
                                    // TRMA runs the same calculation again rather than sharing
                                    // TRIX's result.
                                    List<decimal>[] ValueList1 = CalculateTRIX(KLines, chartPanels[trendLineSeries.OriginalPanelName].Periods[0], chartPanels[trendLineSeries.OriginalPanelName].Periods[1]);
                                    List<decimal> TRIXMA = ValueList1[1];
                                    trendLineSeries.TrendLinePoints.Clear();
                                    for (int i = 0; i < TRIXMA.Count; i++)
                                    {
                                        //得到TRMA
                                        TrendLinePoint trendPoint2 = new TrendLinePoint();
                                        trendPoint2.Data = TRIXMA[i];
                                        trendPoint2.Time = KLines[i].Time;
                                        trendLineSeries.TrendLinePoints.Add(trendPoint2);
                                    }
                                    #endregion
                                    continue;
                                // Reference line A is set for the newest bar on each push. Panels
                                // other than VR, BBI, WR and ARBR leave it unchanged.
                                case "A":
                                    #region 将所有的横标放置在图上
                                    //VR指标中，横标值为100
                                    if (trendLineSeries.OriginalPanelName == "VR")
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = new decimal(100);
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = new decimal(100);
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = new decimal(100);
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    //BBI指标中，横标位置和K线的收盘价一致
                                    else if (trendLineSeries.OriginalPanelName == "BBI")
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = lastKLine.ClosePrice;
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = lastKLine.ClosePrice;
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = lastKLine.ClosePrice;
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    //WR指标的横标为标志为20
                                    else if (trendLineSeries.OriginalPanelName == "WR")
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = new decimal(20);
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = new decimal(20);
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = new decimal(20);
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }

                                        }
                                    }
                                    //ARBR中AR指标的横标的标志是70
                                    else if (trendLineSeries.OriginalPanelName == "ARBR")
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = new decimal(70);
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = new decimal(70);
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = new decimal(70);
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    #endregion
                                    continue;
                                // Reference line B is set only on VR, ARBR and WR panels. It is
                                // overwritten in place inside a bar and appended for a new bar.
                                case "B":
                                    #region 将所有的横标放置在图上
                                    //VR指标的B横标标志值为200
                                    if (trendLineSeries.OriginalPanelName == "VR")
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = new decimal(200);
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = new decimal(200);
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = new decimal(200);
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    //ARBR指标的BR横标标志值为150
                                    else if (trendLineSeries.OriginalPanelName == "ARBR")
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = new decimal(150);
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = new decimal(150);
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = new decimal(150);
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    //WR指标的横标标志值为80
                                    else if (trendLineSeries.OriginalPanelName == "WR")
                                    {
                                        if (trendLineSeries.TrendLinePoints.Count == 0)
                                        {
                                            TrendLinePoint trendPoint = new TrendLinePoint();
                                            trendPoint.Time = lastKLine.Time;
                                            trendPoint.Data = new decimal(80);
                                            trendLineSeries.TrendLinePoints.Add(trendPoint);
                                        }
                                        else
                                        {
                                            if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKLine.Time)
                                                trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = new decimal(80);
                                            else
                                            {
                                                TrendLinePoint trendPoint = new TrendLinePoint();
                                                trendPoint.Time = lastKLine.Time;
                                                trendPoint.Data = new decimal(80);
                                                trendLineSeries.TrendLinePoints.Add(trendPoint);
                                            }
                                        }
                                    }
                                    #endregion
                                    continue;
                            }
                        }
                        #endregion

                        // Columns are matched by ColumnName. Names other than Vol and MACD fall to
                        // the default case and are left as they are.
                        foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                        {
                            switch (columnSeries.ColumnName)
                            {
                                case "Vol":
                                    #region 更新副图的列成交量
                                    // Volume columns need an existing point to clone. Otherwise
                                    // the series is skipped.
                                    if (0 >= columnSeries.ColumnPoints.Count)
                                        continue;

                                    if (columnSeries.ColumnPoints.Count <= (columnSeries.ColumnPoints.Count - 1) || (KLines.Count <= (KLines.Count - 1)))
                                        continue;

                                    // A matching time means the newest bar was extended. The
                                    // column then takes the bar's whole total rather than adding
                                    // this push's increment.
                                    if (columnSeries.ColumnPoints[columnSeries.ColumnPoints.Count - 1].Time == KLines[KLines.Count - 1].Time)
                                    {
                                        int lastIndex = columnSeries.ColumnPoints.Count - 1;
                                        if (KLines.Count <= lastIndex || columnSeries.ColumnPoints.Count <= lastIndex)
                                            continue;
                                        // This uses the column's index into KLines. It is the
                                        // newest bar only while the columns and bars are the same
                                        // length.
                                        columnSeries.ColumnPoints[lastIndex].Data = KLines[lastIndex].TotalVolume;
                                    }
                                    else
                                    {
                                        ColumnPoint lastPoint = new ColumnPoint();
                                        lastPoint = columnSeries.ColumnPoints[columnSeries.ColumnPoints.Count - 1].Clone();
                                        // A new column is cloned from the last one so its drawing
                                        // attributes carry over, then given the new bar's volume
                                        // and time.
                                        lastPoint.Data = lastKLine.TotalVolume;
                                        lastPoint.Time = lastKLine.Time;
                                        columnSeries.ColumnPoints.Add(lastPoint);
                                    }
                                    #endregion
                                    continue;
                                // MACD columns use the panel's Periods[0] to Periods[2] as the
                                // DIFF and DEA weights.
                                case "MACD":
                                    #region 更新副图的MACD柱
                                    if (0 >= columnSeries.ColumnPoints.Count)
                                        continue;

                                    if (columnSeries.ColumnPoints[columnSeries.ColumnPoints.Count - 1].Time == KLines[KLines.Count - 1].Time)
                                    {
                                        // With periods 12, 26 and 9, the weights are 2/13, 2/27
                                        // and 2/10.
                                        decimal p1 = new decimal(2) / Convert.ToDecimal(chartPanels[columnSeries.OriginalPanelName].Periods[0] + 1);
                                        decimal p2 = new decimal(2) / Convert.ToDecimal(chartPanels[columnSeries.OriginalPanelName].Periods[1] + 1);
                                        decimal p3 = new decimal(2) / Convert.ToDecimal(chartPanels[columnSeries.OriginalPanelName].Periods[2] + 1);
                                        // Inside the same bar, DIFF moves by (p1 − p2) × change in
                                        // close and DEA by p3 times that. The MACD bar, 2 × (DIFF
                                        // − DEA), moves by 2 × (ΔDIFF − ΔDEA).
                                        decimal adjustEMA1EMA2 = (p1 - p2) * (KLines[KLines.Count - 1].ClosePrice - preClose);
                                        decimal adjustValue1 = adjustEMA1EMA2 * p3;
                                        // For example, with weights 2/13, 2/27 and 0.2 and a close
                                        // change of +0.27, ΔDIFF ≈ 0.0215, ΔDEA ≈ 0.0043 and the
                                        // column moves by 2 × 0.0172 ≈ 0.0344.
                                        decimal adjustValue2 = new decimal(2) * (adjustEMA1EMA2 - adjustValue1);
                                        columnSeries.ColumnPoints[columnSeries.ColumnPoints.Count - 1].Data += adjustValue2;
                                    }
                                    else
                                    {
                                        TrendLineSeries DIFFTrendLine = chartPanel.FindTrendLineSeries("DIFF");
                                        TrendLineSeries DEATrendLine = chartPanel.FindTrendLineSeries("DEA");
                                        // On a new bar, the column is 2 × (DIFF − DEA) from the
                                        // lines' last points. The column series is processed after
                                        // the trend lines, so both lines are already updated.
                                        decimal MACDValue = new decimal(2) * (DIFFTrendLine.TrendLinePoints[DIFFTrendLine.TrendLinePoints.Count - 1].Data - DEATrendLine.TrendLinePoints[DEATrendLine.TrendLinePoints.Count - 1].Data);
                                        ColumnPoint newColumnPoint = new ColumnPoint();
                                        newColumnPoint = columnSeries.ColumnPoints[columnSeries.ColumnPoints.Count - 1].Clone();
                                        newColumnPoint.Data = MACDValue;
                                        newColumnPoint.Time = lastKLine.Time;
                                        columnSeries.ColumnPoints.Add(newColumnPoint);
                                    }
                                    #endregion
                                    continue;
                                // Any other column name is left untouched by the push.
                                default:
                                    continue;
                            }
                        }
                    }
                    #endregion

                    #region 更新主图上的叠加蜡烛图
                    // Every overlaid instrument gets a null placeholder whenever a new bar was
                    // added, which keeps its index in step with KLines.
                    foreach (KeyValuePair<string, StockCodeInfo> stockCodeInfo in superposedStockCollection)
                    {
                        // Each overlay's candles live on the KLine panel, in a series named by its
                        // code followed by KLine.
                        CandleStickSeries candleStickSeries = chartPanels["KLine"].FindCandleStickSeries(stockCodeInfo.Key + "KLine");

                        if (candleStickSeries.CandleStickPoints.Count != KLines.Count)
                            candleStickSeries.CandleStickPoints.Add(null);
                    }
                    #endregion
                }
                else //叠加品种
                {
                    // Quotes for codes that are neither the main instrument nor an overlay are
                    // ignored.
                    if (!superposedStockCollection.ContainsKey(quoteStockCode))
                        return;
                    // Overlays are drawn only on the KLine panel. Without that panel, the push has
                    // nothing to update.
                    if (!chartPanels.ContainsKey("KLine"))
                        return;

                    // The main instrument's newest bar is the reference, and a newly created
                    // overlay candle takes its time.
                    Kline lastRefData = KLines[KLines.Count - 1];
                    CandleStickSeries cS = chartPanels["KLine"].FindCandleStickSeries(quoteStockCode + "KLine");
                    // If the overlay series has no candles, lastCSIndex is −1 and the index below
                    // throws, so the push ends in the catch block.
                    int lastCSIndex = cS.CandleStickPoints.Count - 1;
                    // The push minute is converted in the same way as on the main-instrument path.
                    DateTime curMin = CurrentMinuterToDateTime((int)quoteData.CurrentMinute);
                    // The push time is built into the same kind of number as bar times, so the two
                    // can be compared numerically: yyyyMMddHHmm for intraday bars, yyyyMMdd for
                    // daily and longer bars.
                    string strMin = Convert.ToString(curMin.Year) + String.Format("{0:D2}", curMin.Month) + String.Format("{0:D2}", curMin.Day);
                    // For daily, weekly and monthly periods only the date digits are kept, so
                    // those pushes are compared by day.
                    if (currentKType <= RequestNo.H5SDK_ENUM_PEROID_60MIN)
                        strMin += String.Format("{0:D2}", curMin.Hour) + String.Format("{0:D2}", curMin.Minute);

                    if (strMin.StartsWith("-"))
                        return;

                    // For example, an intraday push at 09:31 gives that day's yyyyMMdd digits
                    // followed by 0931, a number of the same shape as a bar time.
                    ulong curMinDate = Convert.ToUInt64(strMin);

                    // A null last candle means a placeholder for a new bar. The first quote for it
                    // creates the candle, stamped with the main bar's time.
                    if (cS.CandleStickPoints[lastCSIndex] == null)
                    {
                        #region 最后一个点为空，要么结束了，要么数据问题
                        // A push newer than the newest main bar is dropped. The overlay never runs
                        // ahead of the reference bars.
                        if (curMinDate > lastRefData.Time)
                            return;

                        // If currentKType is none of the listed cases, the switch leaves this
                        // candle as constructed.
                        CandleStickPoint candlePoint = new CandleStickPoint();
                        // Intraday periods start the candle at the last price. Daily and longer
                        // periods take the session open, high and low from the push.
                        switch (currentKType)
                        {
                            case 1:// 分时
                            case 2:// 5分钟
                            case 3:// 15分钟
                            case 4:// 30分钟
                            case 5:// 60分钟
                                candlePoint.ClosePrice = quoteData.LastPrice;
                                candlePoint.HighPrice = quoteData.LastPrice;
                                candlePoint.LowPrice = quoteData.LastPrice;
                                candlePoint.OpenPrice = quoteData.LastPrice;
                                // The candle is stamped with the main bar's time rather than the
                                // push time, so it lines up with the main candle at the same
                                // index.
                                candlePoint.Time = lastRefData.Time;
                                break;
                            case 6:// 日K线
                            case 7:// 周K线
                            case 8:// 月K线
                                candlePoint.ClosePrice = quoteData.LastPrice;
                                candlePoint.HighPrice = quoteData.HighPrice;
                                candlePoint.LowPrice = quoteData.LowPrice;
                                candlePoint.OpenPrice = quoteData.OpenPrice;
                                candlePoint.Time = lastRefData.Time;
                                break;
                        }
                        // The placeholder is replaced in place, so the candle count stays equal to
                        // the bar count.
                        cS.CandleStickPoints.RemoveAt(lastCSIndex);
                        cS.CandleStickPoints.Add(candlePoint);
                        #endregion
                    }
                    else
                    {
                        // A push after the candle's time is dropped. Otherwise the existing
                        // candle's range and close are extended.
                        if (curMinDate > cS.CandleStickPoints[lastCSIndex].Time)
                            return;

                        // The overlay's open stays as it was first set. Only the high, low and
                        // close follow later pushes.
                        if (quoteData.LastPrice > cS.CandleStickPoints[lastCSIndex].HighPrice)
                            cS.CandleStickPoints[lastCSIndex].HighPrice = quoteData.LastPrice;

                        if (quoteData.LastPrice < cS.CandleStickPoints[lastCSIndex].LowPrice)
                            cS.CandleStickPoints[lastCSIndex].LowPrice = quoteData.LastPrice;

                        cS.CandleStickPoints[lastCSIndex].ClosePrice = quoteData.LastPrice;
                    }
                }
                // The axis range is recomputed before drawing, so a new high or low stays inside
                // the panel.
                SetVisiblePanelMaxAndMin();
                // A redraw follows every push that got this far, of either kind. Pushes dropped by
                // an early return skip both the axis update and the redraw.
                DrawKLineChart();
            }
            catch (Exception e)
            {
                // Any failure in the update, such as a missing series or an index out of range, is
                // logged, and the chart keeps its last drawn state.
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile("K线主推数据异常，错误信息：" + e.ToString());
            }
        }

        #endregion
    }

    #endregion
}
