/*
 * Applies one live quote to a K-line chart and then redraws it. When the quote's key matches the
 * chart's own stock code, the method first merges the tick into the last bar in KLines or appends
 * a new bar, depending on currentKType. It then walks every panel's candle, trend-line and column
 * series so that each one's last point agrees with that bar, either by adding the tick's change or
 * by recalculating from the bars. When the key belongs to a stock in superposedStockCollection, it
 * instead fills or widens the last point of that stock's overlaid candle series on the KLine
 * panel. KLines, times, the visible record indexes and currentVolume persist between calls, and
 * currentVolume carries the running total volume from one tick to the next. Both paths finish by
 * recomputing panel ranges and redrawing, unless an early return ends the call first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Communication;
using System.Windows.Forms;

namespace Alnonex.Framework.Quote
{
   public partial class NewKLineChart:QuoteChart
   {
       #region MyRegion

       //更新最新行情
        private void UpdateNewestDataToChart(KeyValuePair<string, ISimpleQuote> stockCodeSimpleQuote)
        {
            #region 变量定义
            //唯一e
            string key = stockCodeSimpleQuote.Key;
            //唯一行情对象
            ISimpleQuote simplequote = stockCodeSimpleQuote.Value;

            #region 更新K线      
            // nVolume holds the volume this tick adds to the main stock's bar. It is taken from
            // the quote's running total minus currentVolume, so currentVolume must already hold
            // the previous tick's total for the delta to be right. The overlay path further down
            // never reads it.
            int nVolume=0;//成交量
            // With no quote or no bars there is nothing to update. Every later step indexes the
            // last bar without checking.
            if (simplequote == null || kLines.Count == 0)
            {
                // Returning here also skips the range update and the redraw at the end of the
                // method. The chart therefore stays exactly as it was drawn before this quote
                // arrived.
                return;
            }
            #endregion
            #endregion

            // A quote for the main stock updates the bars and indicators. A quote for any other
            // code is treated as an overlaid comparison stock in the else branch.
            if (key == this.stockCode)
            {
                // Both branches of the code-type test below assign nVolume, so the switch always
                // sees this tick's delta. Convert.ToInt32 throws an OverflowException when a delta
                // is larger than int.MaxValue. That ends the call before any bar changes.
                nVolume = 0;

                //计算连接方法，具体包括移动均线计算、其他指标的实际逻辑判断等。
                //是否进行增量数据判断
                decimal oldPrice = KLines[KLines.Count - 1].ClosePrice;
                // Both values are read before the switch below changes the last bar. The
                // incremental indicator updates further down add only the change since the
                // previous tick, so they need these pre-update values.
                ulong oldToalVolume = KLines[KLines.Count - 1].TotalVolume;
                // The quote's minute field is turned into a DateTime once here. The four
                // minute-bar cases compare it with the decoded time of the last bar. The day, week
                // and month cases never read it and stamp the bar from the local clock instead.
                DateTime currentDateTime = CurrentMinuterToDateTime(simplequote.CurrentMinute);
                // The code type is turned into uppercase hex. The volume rules below depend on
                // whether the first hex digit is 1 and the last is 0.
                string codetype = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

                //代码不为空,并且是证券为做k线计算，如果是在钩牌中则不需要处理
                if (codetype.StartsWith("1") && "0" == codetype.Substring(codetype.Length - 1, 1))
                {
                    // The quote carries a running total volume. This takes only the part added
                    // since the last tick, and falls to 0 if the total went down. Example: stored
                    // 12000, quote 12500, so 500 is added.
                    nVolume = Convert.ToInt32((simplequote.Volume >= Convert.ToInt64(currentVolume) ? (simplequote.Volume - Convert.ToInt64(currentVolume)) : 0));
                }
                else
                {
                    // Same delta as above, divided by 100 for every code type that does not pass
                    // the hex test. Example: stored 12000, quote 12500, so 5 is added.
                    nVolume = Convert.ToInt32(((simplequote.Volume >= Convert.ToInt64(currentVolume) ? (simplequote.Volume - Convert.ToInt64(currentVolume)) : 0) / 100));
                }

                //根据当前K线类型的不同而处理不同
                switch (currentKType)
                {
                    // The 5, 15, 30 and 60 minute cases follow the same steps. Each decodes the
                    // last bar's time and decides whether the tick falls inside that bar. It then
                    // either merges the tick or appends one new bar one period later. The cases
                    // differ only in the step in minutes and in the culture argument passed to
                    // ParseExact.
                    case KType.KTYPE_5MINUTE://如果是5分钟，则除了成交量以外，其他不变 
                        // An eight-digit day-style time such as yyyyMMdd would make Substring(2,
                        // 8) throw. These cases therefore rely on KLines holding minute-style
                        // times whenever a minute period is selected.
                        string tempString2 = Convert.ToString(KLines[KLines.Count - 1].Time);
                        // Minute bar times are stored as a number: a two-digit year offset from
                        // 1990, then MMddHHmm. Substring(2, 8) assumes exactly ten digits, so the
                        // offset must stay between 10 and 99.
                        string tempInt2 = Convert.ToString(Convert.ToInt32(tempString2.Substring(0, 2)) + 1990) + tempString2.Substring(2, 8);
                        // ParseExact throws a FormatException when the digits do not form a real
                        // date and time, for example a month of 13. Nothing in this method catches
                        // it, so such a bar time ends the call before the bars, the series or the
                        // redraw are touched.
                        DateTime tempTime2 = DateTime.ParseExact(tempInt2, "yyyyMMddHHmm", System.Globalization.CultureInfo.CurrentCulture);
                        // If the last bar's time is not earlier than the quote minute, the tick
                        // falls inside that bar. Otherwise a new bar is opened.
                        if (tempTime2.CompareTo(currentDateTime) >= 0)
                        {
                            // Merging a tick never changes the open, and the close always becomes
                            // the latest price. Example: a bar with high 10.2 and low 9.8 that
                            // receives 10.5 ends with close and high both at 10.5 and its low
                            // unchanged.
                            KLines[KLines.Count - 1].ClosePrice = simplequote.LastPrice;
                            // The high only moves upward and the low only moves downward below. A
                            // bar's range can therefore grow within its period but can never
                            // narrow.
                            if (simplequote.LastPrice > KLines[KLines.Count - 1].HighPrice)
                                KLines[KLines.Count - 1].HighPrice = simplequote.LastPrice;
                            if (simplequote.LastPrice < KLines[KLines.Count - 1].LowPrice)
                                KLines[KLines.Count - 1].LowPrice = simplequote.LastPrice;
                            // TotalVolume grows by the delta only. The delta falls to 0 whenever
                            // the quote's total is below currentVolume, so this addition can never
                            // make the bar's volume shrink.
                            KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(nVolume);
                        }
                        else
                        {
                            // Reached when the quote minute is later than the last bar's time. The
                            // new bar starts flat, with open, close, high and low all at the
                            // latest price. Later ticks in the same period widen it through the
                            // merge branch above.
                            Kline tempKline = new Kline();
                            tempKline.OpenPrice = simplequote.LastPrice;
                            tempKline.ClosePrice = simplequote.LastPrice;
                            tempKline.HighPrice = simplequote.LastPrice;
                            tempKline.LowPrice = simplequote.LastPrice;
                            //增加五分钟
                            DateTime tempTimeAdd = tempTime2.AddMinutes(5.0);
                            // The new bar's time is encoded back into the same
                            // year-offset-plus-MMddHHmm format. It is the previous bar time plus
                            // one period, not the quote time.
                            tempKline.Time = Convert.ToUInt64(Convert.ToString(tempTimeAdd.Year - 1990) + tempTimeAdd.ToString("yyyyMMddHHmm").Substring(4, 8));
                            // The new bar's volume is only this tick's delta, not the quote's
                            // total. Example: a stored total of 12000 and a quote total of 12500
                            // start the new bar at 500, or at 5 for code types that fail the hex
                            // test.
                            tempKline.TotalVolume = Convert.ToUInt64(nVolume);
                            // KLines and times each receive one entry for the new bar in the same
                            // step. Each list therefore grows by one whenever a bar is opened
                            // here.
                            KLines.Add(tempKline);
                            times.Add(tempKline.Time);
                            // Both visible indexes move together, so the window keeps the same
                            // width and slides to show the new bar.
                            lastVisibleRecordIndex++;
                            firstVisibleRecordIndex++;

                        }
                        // Saving the running total here makes the next tick's delta start from
                        // this quote.
                        currentVolume = Convert.ToUInt64(simplequote.Volume);
                        // currentVolume is refreshed after both the merge and the new-bar path.
                        // The next tick's delta therefore starts from this quote, and volume
                        // already counted in either bar is not added a second time.
                        break;
                    // Same steps as the five-minute case, with a 15-minute step. A bar's time acts
                    // as the last minute it covers: a bar stamped :45 takes quotes up to minute
                    // :45, and a quote at :46 opens a bar stamped at the next hour's :00.
                    case KType.KTYPE_15MINUTE://如果是15分钟，则除了成交量以外，其他不变 
                        string tempString3 = Convert.ToString(KLines[KLines.Count - 1].Time);
                        string tempInt3 = Convert.ToString(Convert.ToInt32(tempString3.Substring(0, 2)) + 1990) + tempString3.Substring(2, 8);
                        DateTime tempTime3 = DateTime.ParseExact(tempInt3, "yyyyMMddHHmm", System.Globalization.CultureInfo.CurrentCulture);
                        // CompareTo returns zero or more when the bar time is equal to or later
                        // than the quote minute, and that merges the tick. A quote that falls
                        // exactly on the bar's minute therefore still belongs to that bar and does
                        // not open a new one.
                        if (tempTime3.CompareTo(currentDateTime) >= 0)
                        {
                            KLines[KLines.Count - 1].ClosePrice = simplequote.LastPrice;
                            if (simplequote.LastPrice > KLines[KLines.Count - 1].HighPrice)
                                KLines[KLines.Count - 1].HighPrice = simplequote.LastPrice;
                            if (simplequote.LastPrice < KLines[KLines.Count - 1].LowPrice)
                                KLines[KLines.Count - 1].LowPrice = simplequote.LastPrice;
                            KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(nVolume);
                        }
                        else
                        {
                            // If the quote is several periods past the last bar, only one bar is
                            // added, stamped one period after the old one. The next tick compares
                            // against that new bar and may append again, so after a gap the bars
                            // catch up one per tick.
                            Kline tempKline = new Kline();
                            tempKline.OpenPrice = simplequote.LastPrice;
                            tempKline.ClosePrice = simplequote.LastPrice;
                            tempKline.HighPrice = simplequote.LastPrice;
                            tempKline.LowPrice = simplequote.LastPrice;
                            //增加15分钟
                            DateTime tempTimeAdd = tempTime3.AddMinutes(15.0);
                            // AddMinutes rolls the hour and the day over as needed. For example, a
                            // bar stamped 23:45 gives a new bar stamped 00:00 of the following
                            // day, and its month and day digits are taken from the rolled value.
                            tempKline.Time = Convert.ToUInt64(Convert.ToString(tempTimeAdd.Year - 1990) + tempTimeAdd.ToString("yyyyMMddHHmm").Substring(4, 8));
                            tempKline.TotalVolume = Convert.ToUInt64(nVolume);
                            KLines.Add(tempKline);
                            times.Add(tempKline.Time);
                            lastVisibleRecordIndex++;
                            firstVisibleRecordIndex++;
                        }
                        currentVolume = Convert.ToUInt64(simplequote.Volume);
                        break;
                    // Thirty-minute bars follow the same merge-or-append rule. A bar stamped :30
                    // accepts quotes up to minute :30, and a quote at :31 opens the bar stamped at
                    // the top of the next hour.
                    case KType.KTYPE_30MINUTE://如果是30分钟，则除了成交量以外，其他不变 
                        string tempString4 = Convert.ToString(KLines[KLines.Count - 1].Time);
                        string tempInt4 = Convert.ToString(Convert.ToInt32(tempString4.Substring(0, 2)) + 1990) + tempString4.Substring(2, 8);
                        // A null provider means the current culture is used, the same as the two
                        // cases above.
                        DateTime tempTime4 = DateTime.ParseExact(tempInt4, "yyyyMMddHHmm", null);
                        if (tempTime4.CompareTo(currentDateTime) >= 0)
                        {
                            KLines[KLines.Count - 1].ClosePrice = simplequote.LastPrice;
                            if (simplequote.LastPrice > KLines[KLines.Count - 1].HighPrice)
                                KLines[KLines.Count - 1].HighPrice = simplequote.LastPrice;
                            if (simplequote.LastPrice < KLines[KLines.Count - 1].LowPrice)
                                KLines[KLines.Count - 1].LowPrice = simplequote.LastPrice;
                            KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(nVolume);
                        }
                        else
                        {
                            // New 30-minute bars also start flat at the last price and get only
                            // this tick's volume delta. The high, the low and the rest of the
                            // volume build up as later ticks merge into them.
                            Kline tempKline = new Kline();

                            tempKline.OpenPrice = simplequote.LastPrice;
                            tempKline.ClosePrice = simplequote.LastPrice;
                            tempKline.HighPrice = simplequote.LastPrice;
                            tempKline.LowPrice = simplequote.LastPrice;
                            //增加30分钟
                            DateTime tempTimeAdd = tempTime4.AddMinutes(30.0);
                            // The year minus 1990 is written without padding. Substring(4, 8) then
                            // cuts month, day, hour and minute from the formatted string, skipping
                            // its four year digits, so the result matches the layout decoded at
                            // the top of the case.
                            tempKline.Time = Convert.ToUInt64(Convert.ToString(tempTimeAdd.Year - 1990) + tempTimeAdd.ToString("yyyyMMddHHmm").Substring(4, 8));
                            tempKline.TotalVolume = Convert.ToUInt64(nVolume);
                            KLines.Add(tempKline);
                            times.Add(tempKline.Time);
                            lastVisibleRecordIndex++;
                            firstVisibleRecordIndex++;

                        }
                        currentVolume = Convert.ToUInt64(simplequote.Volume);
                        break;
                    // The hourly case applies the same rule with a 60-minute step. A bar stamped
                    // 10:00 takes quotes up to 10:00, and a quote at 10:01 opens the bar stamped
                    // 11:00.
                    case KType.KTYPE_60MINUTE://如果是60分钟，则除了成交量以外，其他不变 
                        string tempString5 = Convert.ToString(KLines[KLines.Count - 1].Time);
                        string tempInt5 = Convert.ToString(Convert.ToInt32(tempString5.Substring(0, 2)) + 1990) + tempString5.Substring(2, 8);
                        DateTime tempTime5 = DateTime.ParseExact(tempInt5, "yyyyMMddHHmm", null);
                        if (tempTime5.CompareTo(currentDateTime) >= 0)
                        {
                            KLines[KLines.Count - 1].ClosePrice = simplequote.LastPrice;
                            if (simplequote.LastPrice > KLines[KLines.Count - 1].HighPrice)
                                KLines[KLines.Count - 1].HighPrice = simplequote.LastPrice;
                            if (simplequote.LastPrice < KLines[KLines.Count - 1].LowPrice)
                                KLines[KLines.Count - 1].LowPrice = simplequote.LastPrice;
                            KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(nVolume);
                        }
                        else
                        {
                            Kline tempKline = new Kline();

                            tempKline.OpenPrice = simplequote.LastPrice;
                            tempKline.ClosePrice = simplequote.LastPrice;
                            tempKline.HighPrice = simplequote.LastPrice;
                            tempKline.LowPrice = simplequote.LastPrice;
                            //增加60分钟
                            DateTime tempTimeAdd = tempTime5.AddMinutes(60.0);
                            // The 60 minutes are added to the decoded bar time, not to the quote
                            // time. This keeps the new bar on the same hourly grid as the bars
                            // that were already loaded.
                            tempKline.Time = Convert.ToUInt64(Convert.ToString(tempTimeAdd.Year - 1990) + tempTimeAdd.ToString("yyyyMMddHHmm").Substring(4, 8));
                            tempKline.TotalVolume = Convert.ToUInt64(nVolume);
                            KLines.Add(tempKline);
                            times.Add(tempKline.Time);
                            lastVisibleRecordIndex++;
                            firstVisibleRecordIndex++;

                        }
                        currentVolume = Convert.ToUInt64(simplequote.Volume);
                        break;
                    // A day bar is overwritten rather than merged. Open, high and low come
                    // straight from the quote's own daily fields, so the bar mirrors the quote
                    // even when those fields move in a way a merge would not allow, such as the
                    // high falling.
                    case KType.KTYPE_DAY://如果是日线
                        //更改
                        KLines[KLines.Count - 1].OpenPrice = simplequote.OpenPrice;
                        KLines[KLines.Count - 1].ClosePrice = simplequote.LastPrice;
                        KLines[KLines.Count - 1].HighPrice = simplequote.HighPrice;
                        KLines[KLines.Count - 1].LowPrice = simplequote.LowPrice;
                        // The same hex test as the delta calculation chooses the volume scale. Day
                        // volume and minute volume therefore use matching units for each code
                        // type.
                        if (codetype.StartsWith("1") && "0" == codetype.Substring(codetype.Length - 1, 1))
                        {
                            // Day volume is the quote's full total, not a delta. Code types that
                            // fail the hex test are divided by 100, just as in the delta
                            // calculation.
                            KLines[KLines.Count - 1].TotalVolume = Convert.ToUInt64(simplequote.Volume);
                        }
                        else
                        {
                            // The day bar's volume is replaced with the quote's total rather than
                            // increased, so repeated ticks within the day cannot add the same
                            // volume twice. This case also leaves currentVolume as it was.
                            KLines[KLines.Count - 1].TotalVolume = Convert.ToUInt64((simplequote.Volume) / 100);
                        }
                        // Day, week and month bars get today's date as yyyyMMdd. This layout
                        // differs from the year-offset layout used by minute bars.
                        KLines[KLines.Count - 1].Time = Convert.ToUInt64(DateTime.Now.Date.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo));
                        // The day, week and month cases rewrite the last bar's Time on every tick
                        // from DateTime.Now. Any series whose last point holds a different time
                        // appends a point below instead of updating one. A bar loaded with another
                        // date therefore gains a new point on the first tick.
                        break;
                    // Week and month bars are never split here. Every tick lands in the last bar
                    // whatever period it covers, and neither case appends a new bar.
                    case KType.KTYPE_WEEK: //如果是周线
                        // Week and month bars keep their open price. The close, the range, the
                        // volume and the time stamp follow the tick.
                        KLines[KLines.Count - 1].ClosePrice = simplequote.LastPrice;
                        if (simplequote.LastPrice < KLines[KLines.Count - 1].LowPrice)
                            KLines[KLines.Count - 1].LowPrice = simplequote.LastPrice;
                        if (simplequote.LastPrice > KLines[KLines.Count - 1].HighPrice)
                            KLines[KLines.Count - 1].HighPrice = simplequote.LastPrice;
                        // Week and month volume grows by the delta, so currentVolume must be
                        // refreshed afterwards.
                        KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(nVolume);
                        // The stamp is the local date of this machine, not a date carried by the
                        // quote. It is written with the invariant culture so that the digits do
                        // not depend on the user's calendar settings.
                        KLines[KLines.Count - 1].Time = Convert.ToUInt64(DateTime.Now.Date.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo));
                        currentVolume = Convert.ToUInt64(simplequote.Volume);
                        break;
                    // Monthly bars are handled exactly like weekly ones. They keep the open, widen
                    // the range, add the volume delta and restamp the bar with today's date.
                    case KType.KTYPE_MONTHLY: //如果是月线
                        KLines[KLines.Count - 1].ClosePrice = simplequote.LastPrice;
                        if (simplequote.LastPrice < KLines[KLines.Count - 1].LowPrice)
                            KLines[KLines.Count - 1].LowPrice = simplequote.LastPrice;
                        if (simplequote.LastPrice > KLines[KLines.Count - 1].HighPrice)
                            KLines[KLines.Count - 1].HighPrice = simplequote.LastPrice;
                        KLines[KLines.Count - 1].TotalVolume += Convert.ToUInt64(nVolume);
                        KLines[KLines.Count - 1].Time = Convert.ToUInt64(DateTime.Now.Date.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo));
                        currentVolume = Convert.ToUInt64(simplequote.Volume);
                        break;
                    // Any other period type, such as the intraday time view, leaves KLines
                    // unchanged. The series loop below still runs and compares every series with
                    // that unchanged last bar.
                    default:
                        break;
                }

                //KLine数据已经更新完毕，更新chart中的信息
                Kline lastKline = this.KLines[KLines.Count - 1];

                // Series are handled in list order. Several indicators read a sibling series
                // (DIFF, K, D, CR, DPO, PDI, MDI, ADX) that must already hold this tick's value.
                foreach (ChartPanel cp in chartPanels.Values)
                {
                    //更新CandleStickSeries
                    foreach (CandleStickSeries canSerie in cp.CandleStickSeriesList)
                    {
                        //条件判断
                        if (canSerie.CandleStickPoints.Count > 0 && canSerie.CandleStickPoints.Count > 0)
                        {
                            //非叠加数据
                            if (!canSerie.IsSuperposed)
                            {
                                // Reached only when the series already has points, so a tick never
                                // creates a candle series' first point. The last point is matched
                                // to the bar by Time alone.
                                int candleStickLastSubscriptValue = canSerie.CandleStickPoints.Count - 1;
                                //判断是否需要增加新的数据点
                                if (canSerie.CandleStickPoints[candleStickLastSubscriptValue].Time == lastKline.Time)
                                {
                                    // The last point already stands for this bar, so it is updated
                                    // in place.
                                    canSerie.UpdateCandleStickPoint(lastKline, candleStickLastSubscriptValue);
                                }
                                else
                                {
                                    CandleStickPoint csPointTemp = new CandleStickPoint();
                                    // Cloning the previous point keeps its display settings. Only
                                    // the prices and the time are replaced.
                                    csPointTemp = canSerie.CandleStickPoints[candleStickLastSubscriptValue].Clone();
                                    // The copied point takes all four prices from the bar. A bar
                                    // that was just opened therefore appears flat until later
                                    // ticks widen it.
                                    csPointTemp.ClosePrice = lastKline.ClosePrice;
                                    csPointTemp.OpenPrice = lastKline.OpenPrice;
                                    csPointTemp.HighPrice = lastKline.HighPrice;
                                    csPointTemp.LowPrice = lastKline.LowPrice;
                                    csPointTemp.Time = lastKline.Time;
                                    // Appending happens at most once per tick, so the main candle
                                    // series gains one point for each bar added by the switch
                                    // above.
                                    canSerie.CandleStickPoints.Add(csPointTemp);
                                }
                            }
                            //叠加数据部分
                            if (canSerie.IsSuperposed)
                            {
                                // An overlaid series is padded with null so its point count
                                // matches the main bars. This keeps indexes aligned until that
                                // stock's own quote fills the slot.
                                if (canSerie.CandleStickPoints.Count != this.KLines.Count)
                                {
                                    // A null slot is what the overlay path looks for and replaces
                                    // when that stock's quote arrives. The padding loop further
                                    // down uses the same count check, so a series reached by both
                                    // adds only one null per bar.
                                    canSerie.CandleStickPoints.Add(null);
                                }
                            }
                        }
                    }
                    //更新TrendLineSeries数据
                    foreach (TrendLineSeries trendSerie in cp.TrendLineSeriesList)
                    {
                        // The characters after "MAVOL" give the average period. For example,
                        // MAVOL5 averages 5 bars.
                        if (trendSerie.TrendLineName.Length >= 5 && "MAVOL" == trendSerie.TrendLineName.Substring(0, 5))
                        {
                            // Convert.ToInt32 throws if the text after the prefix is empty or not
                            // a number. Every series whose name starts with MAVOL is therefore
                            // expected to carry its period in the name.
                            int period = Convert.ToInt32(trendSerie.TrendLineName.Substring(5, trendSerie.TrendLineName.Length - 5));
                            // With fewer bars than the period, this tick leaves the series
                            // untouched, including its last Time. The series gains no point for
                            // such bars until enough bars exist.
                            if (KLines.Count >= period)
                            {
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    // Only the volume added this tick moves the average. Example:
                                    // period 5 and 1000 more shares raise the point by 200.
                                    double trendData = Convert.ToDouble(lastKline.TotalVolume - oldToalVolume) / period;                                
                                    if (codetype.StartsWith("1") && "0" == codetype.Substring(codetype.Length - 1, 1))
                                    {
                                        // For code types that pass the hex test, the average is
                                        // shown in units of 10,000.
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data += Convert.ToDecimal(trendData / Math.Pow(10.0, 4.0));
                                    }
                                    else
                                    {
                                        // Other code types keep the average in raw volume units,
                                        // matching the day-bar volume scale chosen above.
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data += Convert.ToDecimal(trendData);
                                    }
                                }
                                else
                                {
                                    //证券
                                    double trendData = ((Convert.ToDouble(lastKline.TotalVolume) - (KLines.Count > period ? Convert.ToDouble(KLines[KLines.Count - 1 - period].TotalVolume) : 0)) / period);
                                    // A new bar slides the window. The new average is the previous
                                    // one plus the newest bar's volume, minus the volume of the
                                    // bar that just left, over the period. Example: period 5,
                                    // newest 1500 and leaving 1000 add 100. With exactly period
                                    // bars nothing leaves, and 0 is subtracted.
                                    TrendLinePoint tlPointTemp = new TrendLinePoint();
                                    // The clone keeps the last point's settings and its Data, and
                                    // that Data is the base the slide adds to. This indexing needs
                                    // the series to hold at least one point already.
                                    tlPointTemp = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();

                                    if (codetype.StartsWith("1") && "0" == codetype.Substring(codetype.Length - 1, 1))
                                    {
                                        // The slide uses the same 10,000 scale as the in-place
                                        // update, so the whole line stays in one unit for a given
                                        // code type.
                                        tlPointTemp.Data += Convert.ToDecimal(trendData / Math.Pow(10.0, 4.0));
                                    }
                                    else
                                    {
                                        tlPointTemp.Data += Convert.ToDecimal(trendData);
                                    }

                                    tlPointTemp.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPointTemp);
                                }
                            }
                        }
                        else if (trendSerie.OriginalPanelName == "KLine" && trendSerie.TrendLineName.Length >= 2 && "MA" == trendSerie.TrendLineName.Substring(0, 2)) //MA系列
                        {
                            // The characters after "MA" give the period. This only applies to
                            // series that belong to the KLine panel.
                            int period = Convert.ToInt32(trendSerie.TrendLineName.Substring(2, trendSerie.TrendLineName.Length - 2));
                            // As with MAVOL, having fewer bars than the period leaves the line
                            // unchanged for this tick. The period again comes from the digits
                            // after the prefix.
                            if (KLines.Count >= period)
                            {
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    // The close changed only on the last bar, so the average moves
                                    // by that change divided by period. Example: period 5 and a
                                    // close moving from 10.00 to 10.50 adds 0.10.
                                    decimal trendData = (KLines[KLines.Count - 1].ClosePrice - oldPrice) / period;
                                    // oldPrice was read before the switch, so this adds only the
                                    // close change from this tick. This stays correct when several
                                    // ticks land in the same bar, because each tick adds only its
                                    // own step.
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data += trendData;
                                }
                                else
                                {
                                    // Same sliding-window rule as MAVOL, applied to closing
                                    // prices.
                                    decimal trendData = (lastKline.ClosePrice - (KLines.Count > period ? KLines[KLines.Count - 1 - period].ClosePrice : 0)) / period;
                                    // Example: period 5, a new close of 10.5 and a leaving close
                                    // of 10.0 raise the average by 0.1. The leaving close is read
                                    // from KLines[Count - 1 - period], and that index already
                                    // counts the new bar.
                                    TrendLinePoint tlPointTemp = new TrendLinePoint();
                                    tlPointTemp = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPointTemp.Data += trendData;
                                    tlPointTemp.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPointTemp);
                                }
                            }
                        }
                        //MACD
                        else if (trendSerie.TrendLineName == "DIFF")
                        {
                            // An empty DIFF series is built from the whole loaded history on its
                            // first tick. After that it is updated from its last point, either
                            // incrementally or by a full recalculation.
                            if (trendSerie.TrendLinePoints.Count == 0)
                            {
                                //开始计算
                                decimal d = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[0] + 1);
                                // Each factor is 2 over the period plus one. Example: Periods[0]
                                // of 12 gives 2/13, about 0.1538, and Periods[1] of 26 gives 2/27,
                                // about 0.0741. Periods[0] feeds num2 and Periods[1] feeds num3.
                                decimal d2 = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[1] + 1);
                                // Both EMAs are seeded with the first close and then run over
                                // every bar, so the result depends on the whole loaded history.
                                decimal d3 = KLines[0].ClosePrice;
                                decimal d4 = KLines[0].ClosePrice;
                                // With a single bar the loop does not run, num2 and num3 stay at
                                // 0, and the first DIFF point is therefore 0.
                                decimal num2 = 0;
                                decimal num3 = 0;
                                for (int i = 1; i < KLines.Count; i++)
                                {
                                    // One EMA step adds the factor times the new close to one
                                    // minus the factor times the previous EMA. Example: factor
                                    // 0.1538, previous 10.00 and close 11.00 give 10.1538.
                                    num2 = (d * KLines[i].ClosePrice) + ((1 - d) * d3);
                                    num3 = (d2 * KLines[i].ClosePrice) + ((1 - d2) * d4);
                                    d4 = num3;
                                    d3 = num2;
                                }
                                TrendLinePoint tlTemp = new TrendLinePoint();
                                // DIFF is the fast EMA minus the slow EMA, measured at the newest
                                // bar.
                                tlTemp.Data = num2 - num3;
                                tlTemp.Time = lastKline.Time;
                                trendSerie.TrendLinePoints.Add(tlTemp);
                            }
                            else
                            {
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    // Both factors are recomputed from the panel's periods on
                                    // every tick. No EMA values are stored, so the in-place update
                                    // works only from the change in close.
                                    decimal d5 = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[0] + 1);
                                    decimal d6 = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[1] + 1);
                                    // Each EMA moves by its own factor times the change in close.
                                    // So DIFF moves by the difference of the two factors times
                                    // that change. Example: 0.1538 - 0.0741 = 0.0797, and a +1.00
                                    // change adds about 0.08.
                                    decimal trendValue = (d5 - d6) * (KLines[KLines.Count - 1].ClosePrice - oldPrice);
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data += trendValue;
                                }
                                else
                                {
                                    // The recalculation seeds both EMAs with the first close
                                    // again. Its result therefore equals what the first-tick
                                    // branch would give for the same bars.
                                    decimal d5 = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[0] + 1);
                                    decimal d6 = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[1] + 1);
                                    // A new bar triggers a full recalculation from the first bar.
                                    // This avoids building up error from many per-tick increments.
                                    decimal d = KLines[0].ClosePrice;
                                    decimal d2 = KLines[0].ClosePrice;
                                    decimal num2 = 0;
                                    decimal num3 = 0;
                                    for (int i = 1; i < KLines.Count; i++)
                                    {
                                        num2 = (d5 * KLines[i].ClosePrice) + ((1 - d5) * d);
                                        num3 = (d6 * KLines[i].ClosePrice) + ((1 - d6) * d2);
                                        d2 = num3;
                                        d = num2;
                                    }
                                    TrendLinePoint tlTemp = new TrendLinePoint();
                                    // The clone only supplies display settings, because both Data
                                    // and Time are overwritten before the point is added.
                                    tlTemp = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlTemp.Data = num2 - num3;
                                    tlTemp.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlTemp);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "DEA")
                        {
                            // An empty DEA series starts from the latest DIFF point rather than
                            // from the bar history.
                            if (trendSerie.TrendLinePoints.Count == 0)
                            {
                                //开始计算
                                TrendLineSeries diff = cp.FindTrendLineSeries("DIFF");
                                // continue moves on to the next trend series in this panel. DEA
                                // stays empty and is tried again on the next tick.
                                if (diff.TrendLinePoints.Count == 0)
                                {
                                    // Without a DIFF point there is nothing to smooth yet, so this
                                    // series is skipped for this tick.
                                    continue;
                                }
                                // DEA is an EMA of DIFF with factor 2/(Periods[2]+1). It reads the
                                // DIFF point that was already updated earlier in this pass.
                                decimal d = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[2] + 1);
                                // Both terms read the same DIFF point, so the first DEA equals
                                // that DIFF value. Example: DIFF 0.3 and factor 0.2 give 0.06 +
                                // 0.24 = 0.3.
                                decimal dea = (diff.TrendLinePoints[diff.TrendLinePoints.Count - 1].Data) * d + ((1 - d) * (diff.TrendLinePoints[diff.TrendLinePoints.Count - 1].Data));
                                TrendLinePoint tlTemp = new TrendLinePoint();
                                tlTemp.Data = dea;
                                tlTemp.Time = lastKline.Time;
                                trendSerie.TrendLinePoints.Add(tlTemp);
                            }
                            else
                            {
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    // DEA keeps no copy of the DIFF change. It rebuilds that
                                    // change here from the same two factors and the close change,
                                    // then scales it by its own factor.
                                    decimal d5 = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[0] + 1);
                                    decimal d6 = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[1] + 1);
                                    decimal d2 = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[2] + 1);
                                    // The DIFF change from this tick, computed the same way as for
                                    // DIFF, is scaled by the DEA factor to give the change in DEA.
                                    decimal num = (d5 - d6) * (KLines[KLines.Count - 1].ClosePrice - oldPrice);
                                    // Example: a DIFF change of 0.08 and Periods[2] of 9, which
                                    // gives a factor of 0.2, raise DEA by 0.016.
                                    decimal trendValue = num * d2;
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data += trendValue;
                                }
                                else
                                {
                                    // FindTrendLineSeries is used without a null check, so a panel
                                    // that holds a DEA series needs a DIFF series as well.
                                    TrendLineSeries diff = cp.FindTrendLineSeries("DIFF");
                                    decimal d2 = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[2] + 1);
                                    // The next DEA is DIFF times the factor plus the previous DEA
                                    // times one minus the factor.
                                    decimal dea = diff.TrendLinePoints[diff.TrendLinePoints.Count - 1].Data * d2 + (1 - d2) * trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data;
                                    // Example: DIFF 0.5, previous DEA 0.3 and factor 0.2 give 0.1
                                    // + 0.24 = 0.34.
                                    TrendLinePoint tlTemp = new TrendLinePoint();
                                    tlTemp = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlTemp.Data = dea;
                                    tlTemp.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlTemp);
                                }
                            }
                        }
                        //KDJ
                        else if (trendSerie.TrendLineName == "K")
                        {
                            // The window starts from the newest bar's own high and low. Its range
                            // therefore includes that bar even before the backward scan runs.
                            decimal maxPrice = lastKline.HighPrice;
                            decimal minPrice = lastKline.LowPrice;
                            //第一个判断，最近N天内的最高最底价格
                            int period = KLines.Count - 1;
                            // This scans back at most Periods[0] bars, ending at the newest, to
                            // find the highest high and lowest low. It stops at index 0 when there
                            // are fewer bars.
                            while ((period > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0]) && period >= 0)
                            {
                                if (maxPrice < KLines[period].HighPrice)
                                    maxPrice = KLines[period].HighPrice;
                                if (minPrice > KLines[period].LowPrice)
                                    minPrice = KLines[period].LowPrice;
                                period--;
                            }

                            // Example of RSV: a window high of 12, a low of 10 and a close of 11.5
                            // give (1.5 / 2) * 100 = 75.
                            decimal RSV = 0;
                            // When high equals low over the window, RSV stays 0 to avoid dividing
                            // by zero.
                            if (maxPrice != minPrice)
                                RSV = ((KLines[KLines.Count - 1].ClosePrice - minPrice) / (maxPrice - minPrice)) * 100;
                            // K = (N-1)/N times the previous K plus 1/N times RSV. The previous K
                            // is the second-to-last point; with fewer than two points K is 0.
                            // Example: N = 3, previous K 60, RSV 90 gives 70.
                            decimal K = trendSerie.TrendLinePoints.Count < 2 ? 0 : System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[1] - 1) / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1]
                                * trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 2].Data
                                + 1 / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[1]) * RSV;

                            //判断是否需要增加新的数据点
                            if (trendSerie.TrendLinePoints.Count > 0 && trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                            {
                                // Within a bar the last point is overwritten with the new K
                                // instead of being adjusted, because K is fully recomputed above
                                // on every tick.
                                trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = K;
                            }
                            else
                            {
                                // Until there are Periods[0] bars, a new bar carries the previous
                                // K forward instead of computing from a short window.
                                if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0])
                                {
                                    // This point is added while there are still fewer than
                                    // Periods[0] bars. The first one starts at 0 and later ones
                                    // copy the last value, so K stays flat during that stretch.
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    if (trendSerie.TrendLinePoints.Count == 0)
                                    {
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = 0;
                                    }
                                    else
                                    {
                                        tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data;
                                    }
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    // With enough bars, the new point takes the freshly computed
                                    // K, and the clone supplies only its display settings.
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = K;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "D") // D
                        {
                            //判断是否需要增加新的数据点
                            if (trendSerie.TrendLinePoints.Count > 1)
                            {
                                // K is looked up by name in the same panel, and its last point
                                // holds the value set earlier in this pass.
                                TrendLineSeries k = cp.FindTrendLineSeries("K");
                                //开始计算:此处下标仍然是从0开始，则k.TrendLinePoints.Count-1下标已经增加了
                                decimal d = System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[2] - 1) / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[2];
                                decimal dValue = d * trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 2].Data + (1 - d) * k.TrendLinePoints[k.TrendLinePoints.Count - 1].Data;

                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = dValue;
                                }
                                else
                                {
                                    TrendLinePoint tlTemp = new TrendLinePoint();
                                    tlTemp = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlTemp.Time = lastKline.Time;
                                    tlTemp.Data = dValue;
                                    trendSerie.TrendLinePoints.Add(tlTemp);
                                }

                            }
                            else
                            {
                                // With one point or none, D stays 0. The Time check here expects
                                // at least one point to exist.
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = 0;
                                }
                                else
                                {
                                    // While D holds a single point, that point is held at 0. A new
                                    // bar at that stage appends a second 0 point, and after that
                                    // the formula above takes over.
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = 0;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "J")
                        {
                            //判断是否需要增加新的数据点
                            if (trendSerie.TrendLinePoints.Count == 0)
                            {
                                // J reads only the last K point and the last D point, so both must
                                // already hold this tick's values before J is computed.
                                TrendLineSeries k = cp.FindTrendLineSeries("K");
                                TrendLineSeries d = cp.FindTrendLineSeries("D");
                                // If K or D has no points yet, J is skipped for this tick.
                                if (k.TrendLinePoints.Count == 0 || d.TrendLinePoints.Count == 0)
                                {
                                    continue;
                                }
                                // J = 3K - 2D. Example: K 70 and D 60 give 90. It needs both K and
                                // D updated first in this pass.
                                decimal jValue = System.Convert.ToDecimal(3)
                                    * k.TrendLinePoints[k.TrendLinePoints.Count - 1].Data
                                    - System.Convert.ToDecimal(2) * d.TrendLinePoints[d.TrendLinePoints.Count - 1].Data;
                                TrendLinePoint tlPoint = new TrendLinePoint();
                                tlPoint.Data = jValue;
                                tlPoint.Time = lastKline.Time;
                                trendSerie.TrendLinePoints.Add(tlPoint);

                            }
                            else
                            {
                                // Once J has points, K and D are looked up again in each branch. J
                                // is overwritten within a bar and appended on a new bar, with no
                                // incremental step.
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    TrendLineSeries k = cp.FindTrendLineSeries("K");
                                    TrendLineSeries d = cp.FindTrendLineSeries("D");
                                    decimal jValue = System.Convert.ToDecimal(3)
                                    * k.TrendLinePoints[k.TrendLinePoints.Count - 1].Data
                                    - System.Convert.ToDecimal(2) * d.TrendLinePoints[d.TrendLinePoints.Count - 1].Data;
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = jValue;
                                }
                                else
                                {
                                    TrendLineSeries k = cp.FindTrendLineSeries("K");
                                    TrendLineSeries d = cp.FindTrendLineSeries("D");
                                    decimal jValue = System.Convert.ToDecimal(3)
                                    * k.TrendLinePoints[k.TrendLinePoints.Count - 1].Data
                                    - System.Convert.ToDecimal(2) * d.TrendLinePoints[d.TrendLinePoints.Count - 1].Data;
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Data = jValue;
                                    tlPoint.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName=="DDD")
                        {
                          // On the first tick, DDD starts from the close change weighted by the
                          // difference of two 1/N factors, not from the full history. Example:
                          // Periods[0] of 10 and Periods[1] of 50 give 0.1 - 0.02 = 0.08, and a
                          // change of +0.5 gives 0.04.
                          if(trendSerie.TrendLinePoints.Count == 0)
                            {
                                //计算失乘
                                decimal diff= (System.Convert.ToDecimal(1) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[0])
                                    - System.Convert.ToDecimal(1) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[1]))
                                    * (lastKline.ClosePrice - oldPrice);

                                TrendLinePoint tlPoint = new TrendLinePoint();
                                tlPoint.Time = lastKline.Time;
                                tlPoint.Data = diff;
                                trendSerie.TrendLinePoints.Add(tlPoint);
                            }
                            else
                            {
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    // This applies the same weighted change as the first point,
                                    // but to this tick's close change.
                                    decimal lastTicksData = (System.Convert.ToDecimal(1) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[0])
                                                            - System.Convert.ToDecimal(1) / System.Convert.ToDecimal(chartPanels[trendSerie.OriginalPanelName].Periods[1]))
                                                            * (KLines[KLines.Count - 1].ClosePrice - oldPrice);
                                    // The last point is spread over Periods[2] points, so it
                                    // changes by the tick change divided by Periods[2].
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data += lastTicksData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[2];
                                }
                                else
                                {
                                    // A new point is a fresh average of stored DDD values rather
                                    // than an update of the last one.
                                    decimal totalData = 0;
                                    TrendLineSeries dddSeries = cp.FindTrendLineSeries("DDD");
                                    // A new point averages the most recent DDD values within
                                    // Periods[2] points. It always divides by the full Periods[2].
                                    for (int index = dddSeries.TrendLinePoints.Count - 1; index > trendSerie.TrendLinePoints.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[2] && index >= 0; index--)
                                    {
                                        // The loop walks back from the last point of the series
                                        // found under the name DDD. It stops after Periods[2]
                                        // points or at index 0. Example: Periods[2] of 10 and ten
                                        // points summing 2.0 give 0.2.
                                        totalData += dddSeries.TrendLinePoints[index].Data;
                                    }
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = totalData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[2];
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if(trendSerie.TrendLineName=="BIAS1")
                        {
                            //计算乖离率
                            if(KLines.Count<chartPanels[trendSerie.OriginalPanelName].Periods[0])
                            {
                                // Before there are Periods[0] bars, BIAS1 has no value. Each tick
                                // adds or overwrites a marker point, so the series still keeps one
                                // point per bar.
                                if(trendSerie.TrendLinePoints.Count==0)
                                {
                                    TrendLinePoint tlPoint=new TrendLinePoint();
                                    tlPoint.Time=lastKline.Time;
                                    // Decimal.MinValue marks "not enough bars yet". The plotting
                                    // side is expected to skip points with this value.
                                    tlPoint.Data=Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if(trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count-1].Time==lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint=new TrendLinePoint();
                                        tlPoint.Time=lastKline.Time;
                                        tlPoint.Data=Decimal.MinValue;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                //每次都重新计算，因为需要前N天的数据
                                decimal totalClosePrice=0;
                                // This sums exactly Periods[0] closes ending at the newest bar.
                                // The branch above ensures that many bars exist.
                                for(int index=KLines.Count-1;index>=KLines.Count-chartPanels[trendSerie.OriginalPanelName].Periods[0];index--)
                                {
                                    // Example: Periods[0] of 6 sums the six newest closes, from
                                    // KLines[Count - 1] down to KLines[Count - 6].
                                    totalClosePrice += KLines[index].ClosePrice;
                                }
                                decimal MA = totalClosePrice / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[0];
                                decimal bias1 = default(decimal);
                                // The zero-average fallback reads the previous point, so it relies
                                // on the series already holding one.
                                if(MA==0)
                                {
                                    // A zero average would divide by zero, so the previous BIAS
                                    // value is repeated instead.
                                    bias1 = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data;
                                }
                                else
                                {
                                    // BIAS is the percent distance of the close from its average.
                                    // Example: close 10.5 against an average of 10 gives 5.
                                    bias1 = ((lastKline.ClosePrice - MA) / MA) * 100;
                                }
                                // Within a bar the point is overwritten, because BIAS is
                                // recomputed in full on every tick.
                                if(trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count-1].Time==lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = bias1;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint=trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count-1].Clone();
                                    tlPoint.Data=bias1;
                                    tlPoint.Time=lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if(trendSerie.TrendLineName=="BIAS2")
                        {
                            //计算乖离率
                            if(KLines.Count<chartPanels[trendSerie.OriginalPanelName].Periods[1])
                            {
                                // BIAS2 mirrors BIAS1 with Periods[1] as its window. It adds a
                                // marker point per bar while there are too few bars.
                                if(trendSerie.TrendLinePoints.Count==0)
                                {
                                    TrendLinePoint tlPoint=new TrendLinePoint();
                                    tlPoint.Time=lastKline.Time;
                                    tlPoint.Data=Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if(trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count-1].Time==lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint=new TrendLinePoint();
                                        tlPoint.Time=lastKline.Time;
                                        tlPoint.Data=Decimal.MinValue;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                //每次都重新计算，因为需要前N天的数据
                                decimal totalClosePrice=0;
                                // Same as BIAS1, using Periods[1].
                                for (int index = KLines.Count - 1; index >= KLines.Count - chartPanels[trendSerie.OriginalPanelName].Periods[1]; index--)
                                {
                                    totalClosePrice += KLines[index].ClosePrice;
                                }
                                // Example: twelve closes averaging 10.0 and a newest close of 9.5
                                // give (9.5 - 10) / 10 * 100 = -5.
                                decimal MA = totalClosePrice / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                decimal bias1 = default(decimal);
                                if(MA==0)
                                {
                                    bias1=trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count-1].Data;
                                }
                                else
                                {
                                    bias1 = ((lastKline.ClosePrice - MA) / MA) * 100;
                                }
                                if(trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = bias1;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint=new TrendLinePoint();
                                    tlPoint=trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count-1].Clone();
                                    tlPoint.Data = bias1;
                                    tlPoint.Time=lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "BIAS3")
                        {
                            //计算乖离率
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[2])
                            {
                                // BIAS3 uses Periods[2] and has the same three outcomes as BIAS1:
                                // a marker point, an overwrite within a bar, or an append on a new
                                // bar.
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = Decimal.MinValue;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                //每次都重新计算，因为需要前N天的数据
                                decimal totalClosePrice = 0;
                                // Same as BIAS1, using Periods[2].
                                for (int index = KLines.Count - 1; index >= KLines.Count - chartPanels[trendSerie.OriginalPanelName].Periods[2]; index--)
                                {
                                    totalClosePrice += KLines[index].ClosePrice;
                                }
                                // Example: Periods[2] of 24 with closes summing 240 gives an
                                // average of 10.
                                decimal MA = totalClosePrice / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[2];
                                decimal bias1 = default(decimal);
                                if (MA == 0)
                                {
                                    bias1 = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data;
                                }
                                else
                                {
                                    bias1 = ((lastKline.ClosePrice - MA) / MA) * 100;
                                }
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = bias1;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Data = bias1;
                                    tlPoint.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if(trendSerie.TrendLineName=="VR")
                        {
                            //初始化
                            decimal upVolume = decimal.Zero;//亦代表做多的量
                            // Volume on flat bars (close equal to open) is split half to the up
                            // side and half to the down side below.
                            decimal downVolume = decimal.Zero;//代表做空的量
                            // Each bar in the window goes to exactly one side. The side is chosen
                            // by comparing the bar's close with its own open, not with the
                            // previous close.
                            decimal sameVolume = decimal.Zero;//代表要进行平衡的量

                            //首先计算出最近的N天
                            int period = KLines.Count - 1;
                            // The scan covers at most Periods[0] bars, newest first, and stops at
                            // index 0 when the history is shorter.
                            while ((period > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0]) && period >= 0)
                            {
                                if (KLines[period].ClosePrice > KLines[period].OpenPrice)
                                {
                                    upVolume += (decimal)KLines[period].TotalVolume;
                                }
                                else if (KLines[period].ClosePrice == KLines[period].OpenPrice)
                                {
                                    sameVolume += (decimal)KLines[period].TotalVolume;
                                }
                                else
                                {
                                    downVolume += (decimal)KLines[period].TotalVolume;
                                }
                                period--;
                            }
                            decimal vrValue;
                            //计算VR
                            if (downVolume + 0.5m * sameVolume == 0)
                            {
                                // With no down or flat volume the ratio is undefined, so VR is
                                // pinned at 100.
                                vrValue = 100;
                            }
                            else
                            {
                                // Example: up 300, flat 200, down 100 gives
                                // (300+100)/(100+100)*100 = 200.
                                vrValue = ((upVolume + 0.5m * sameVolume) / (downVolume + 0.5m * sameVolume)) * 100;
                            }
                            // VR is recomputed in full on every tick. The series code only chooses
                            // between adding its first point, overwriting the last one, or
                            // appending a clone for a new bar.
                            if (trendSerie.TrendLinePoints.Count == 0)
                            {
                                TrendLinePoint tlPoint = new TrendLinePoint();
                                tlPoint.Time = lastKline.Time;
                                tlPoint.Data = vrValue;
                                trendSerie.TrendLinePoints.Add(tlPoint);
                            }
                            else
                            {
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = vrValue;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = vrValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "AR")
                        {
                            //初始化
                            decimal ho = decimal.Zero;
                            // Both sums run over at most Periods[0] bars, ending at the newest.
                            // Example: a bar with open 10, high 11 and low 9.5 adds 1 to ho and
                            // 0.5 to oc.
                            decimal oc = decimal.Zero;
                            //首先计算出最近的N天
                            int period = KLines.Count - 1;
                            while ((period > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0]) && period >= 0)
                            {
                                ho += KLines[period].HighPrice - KLines[period].OpenPrice;
                                oc += KLines[period].OpenPrice - KLines[period].LowPrice;
                                period--;
                            }
                            decimal arValue;
                            //计算AR
                            if (oc == 0)
                            {
                                // A zero oc, for example when every open in the window equals its
                                // low, pins AR at 100.
                                arValue = 100;
                            }
                            else
                            {
                                // AR compares how far highs rose above opens with how far opens
                                // stood above lows. Example: 6 against 4 gives 150. It is 100 when
                                // the denominator is 0.
                                arValue = ho / oc * 100;
                            }
                            // The first tick adds a point. After that, the last point is
                            // overwritten within a bar, or a clone is appended for a new bar.
                            if (trendSerie.TrendLinePoints.Count == 0)
                            {
                                TrendLinePoint tlPoint = new TrendLinePoint();
                                tlPoint.Time = lastKline.Time;
                                tlPoint.Data = arValue;
                                trendSerie.TrendLinePoints.Add(tlPoint);
                            }
                            else
                            {
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = arValue;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint=trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count-1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = arValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "BR")
                        {
                            //初始化
                            decimal hc = decimal.Zero;
                            // hc sums each high above the previous close, and cl sums the previous
                            // close above each low. Example: a previous close of 10, a high of 11
                            // and a low of 9.5 add 1 to hc and 0.5 to cl.
                            decimal cl = decimal.Zero;
                            //首先计算出最近的N天
                            int period = KLines.Count - 1;
                            // BR uses the previous bar's close, so the scan stops at index 1.
                            while ((period > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0]) && (period>=1))
                            {
                                hc += KLines[period].HighPrice - KLines[period -1].ClosePrice;
                                cl += KLines[period - 1].ClosePrice - KLines[period].LowPrice;
                                period--;
                            }
                            decimal brValue;
                            //计算BR
                            if (cl == 0)
                            {
                                // A zero cl pins BR at 100, which is the same fallback that AR
                                // uses.
                                brValue = 100;
                            }
                            else
                            {
                                // Example: hc 9 against cl 6 gives 150. It is 100 when cl is 0.
                                brValue = hc / cl * 100;
                            }
                            if (trendSerie.TrendLinePoints.Count == 0)
                            {
                                TrendLinePoint tlPoint = new TrendLinePoint();
                                tlPoint.Data = brValue;
                                tlPoint.Time = lastKline.Time;
                                trendSerie.TrendLinePoints.Add(tlPoint);
                            }
                            else
                            {
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = brValue;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = brValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "WR")
                        {
                            //初始化
                            decimal total=decimal.Zero;
                            //首先计算出最近的N天
                            decimal maxPrice = KLines[KLines.Count - 1].HighPrice;
                            // minPrice and maxPrice start from the newest bar. The scan over at
                            // most Periods[0] bars then widens them.
                            decimal minPrice = KLines[KLines.Count - 1].LowPrice;
                            int period = KLines.Count - 1;
                            while ((period > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0]) && period >= 0)
                            {
                                if (KLines[period].HighPrice > maxPrice)
                                {
                                    maxPrice = KLines[period].HighPrice;
                                }
                                if (KLines[period].LowPrice < minPrice)
                                {
                                    minPrice = KLines[period].LowPrice;
                                }
                                period--;
                            }                            
                            //计算WR
                            if (maxPrice == minPrice)
                            {
                                total = 100;
                            }
                            else
                            {
                                // WR is the distance of the close below the window high as a
                                // percent of the range. Example: high 12, low 10, close 11.5 gives
                                // 25. A flat range gives 100.
                                total =((maxPrice-KLines[KLines.Count-1].ClosePrice)/(maxPrice-minPrice) )* 100;
                            }
                            // Like VR, AR and BR, WR is recomputed fully on every tick, so within
                            // a bar the stored value is simply replaced.
                            if (trendSerie.TrendLinePoints.Count == 0)
                            {
                                TrendLinePoint tlPoint = new TrendLinePoint();
                                tlPoint.Time = lastKline.Time;
                                tlPoint.Data = total;
                                trendSerie.TrendLinePoints.Add(tlPoint);
                            }
                            else
                            {
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = total;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = total;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "DPO")//保存的是当前计算数据和过去N个周期指标均量的差值
                        {
                            // DPO needs Periods[0] + Periods[1] bars before it produces a value.
                            // Until then it plots the MinValue marker.
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0] + chartPanels[trendSerie.OriginalPanelName].Periods[1])
                            {
                                // Marker points stand in for DPO while there are fewer than
                                // Periods[0] + Periods[1] bars, so the series keeps one point per
                                // bar.
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Data = Decimal.MinValue;
                                    tlPoint.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Data = Decimal.MinValue;
                                        tlPoint.Time = lastKline.Time;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                // The first real DPO point is computed directly from the bars,
                                // with no earlier DPO value involved.
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    // The reference average ends Periods[0]/2 bars back, using
                                    // integer division. Example: 20 means the average ends 10 bars
                                    // before the newest.
                                    int startPos = KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0] / 2;
                                    decimal totalClosePrice = 0;
                                    //计算出一定数量的均价
                                    for (int i = startPos; i > startPos - chartPanels[trendSerie.OriginalPanelName].Periods[0] && i >= 0; i--)
                                    {
                                        // The loop sums up to Periods[0] closes, starting at
                                        // startPos and going back. Example: 30 bars and Periods[0]
                                        // of 20 give startPos 19, so closes 19 down to 0 are
                                        // summed and then divided by 20.
                                        totalClosePrice += KLines[i].ClosePrice;
                                    }
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    // DPO is the newest close minus that older average, so it is
                                    // positive when the close is above it.
                                    tlPoint.Data = lastKline.ClosePrice - totalClosePrice / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[0];
                                    tlPoint.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    //判断是否需要增加新的数据点
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        // Within a bar the reference average is fixed, so DPO
                                        // moves exactly by the change in close.
                                        decimal tickData = KLines[KLines.Count - 1].ClosePrice - oldPrice;
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data += tickData;
                                    }
                                    else
                                    {
                                        // On a new bar the reference window moves forward by one,
                                        // so the average is summed again rather than adjusted.
                                        int startPos = KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0] / 2;
                                        decimal totalClosePrice = 0;
                                        //计算出一定数量的均价
                                        for (int i = startPos; i > startPos - chartPanels[trendSerie.OriginalPanelName].Periods[0] && i >= 0; i--)
                                        {
                                            totalClosePrice += KLines[i].ClosePrice;
                                        }
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                        tlPoint.Data = lastKline.ClosePrice - totalClosePrice / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[0];
                                        tlPoint.Time = lastKline.Time;
                                        trendSerie.TrendLinePoints.Add(tlPoint);

                                    }
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "MADPO")//保存的是当前计算数据和过去N个周期指标均量的差值
                        {
                            // MADPO needs P0 + P1 + P2 - 1 bars. It averages the last Periods[1]
                            // DPO points, which must already be updated in this pass.
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0] + chartPanels[trendSerie.OriginalPanelName].Periods[1] + chartPanels[trendSerie.OriginalPanelName].Periods[2]-1)
                            {
                                // While the bar count is below that threshold, MADPO gets one
                                // marker point per bar, in the same way as DPO.
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Data = Decimal.MinValue;
                                    tlPoint.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Data = Decimal.MinValue;
                                        tlPoint.Time = lastKline.Time;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                // DPO is looked up by name in the same panel, and its last
                                // Periods[1] points are summed below.
                                TrendLineSeries DpoSerie = cp.FindTrendLineSeries("DPO");
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    decimal totalData = 0;
                                    for (int i = DpoSerie.TrendLinePoints.Count - 1; i > DpoSerie.TrendLinePoints.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[1] && i >= 0; i--)
                                    {
                                        totalData += DpoSerie.TrendLinePoints[i].Data;
                                    }
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    // Example: Periods[1] of 6 and six DPO points summing 1.2 give
                                    // 0.2.
                                    tlPoint.Data = totalData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    //判断是否需要增加新的数据点
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        // tickData equals the change in the newest DPO point,
                                        // because DPO moved by exactly the close change on this
                                        // tick.
                                        decimal tickData = KLines[KLines.Count - 1].ClosePrice - oldPrice;
                                        // Only the newest DPO point changed, so its change divided
                                        // by Periods[1] is added to the average.
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data += tickData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                    }
                                    else
                                    {
                                        decimal totalData = 0;
                                        for (int i = DpoSerie.TrendLinePoints.Count - 1; i > DpoSerie.TrendLinePoints.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[1] && i >= 0; i--)
                                        {
                                            totalData += DpoSerie.TrendLinePoints[i].Data;
                                        }
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = totalData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "BBI")//均线参数和参考值
                        {
                            //判断是否需要增加新的数据点
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0] || KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[1] || KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[2] || KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[3])
                            {
                                // BBI needs as many bars as its longest period. Until then each
                                // bar gets a marker point.
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = Decimal.MinValue;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    decimal data = KLines[KLines.Count - 1].ClosePrice - oldPrice;
                                    // The tick change in close is scaled by the sum of the four
                                    // 1/period factors, divided by 4, and added to the last point.
                                    decimal avgData = ((1 / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[0])
                                        + (1 / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1])
                                        +(1 / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[2])
                                        +(1 / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[3]))/4*data;
                                    // Example: periods 3, 6, 12 and 24 give (1/3 + 1/6 + 1/12 +
                                    // 1/24) / 4 = 0.15625, so a close change of +0.4 adds 0.0625.
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data+=avgData;
                                }
                                else
                                {
                                    // A new BBI point is recalculated from scratch, using one loop
                                    // for each of the four periods.
                                    decimal totalData1 = 0;
                                    decimal totalData2 = 0;
                                    decimal totalData3 = 0;
                                    decimal totalData4=0;
                                    // Each loop sums at most Periods[k] closes, ending at the
                                    // newest bar. The threshold above ensures that many bars
                                    // exist.
                                    for (int i = KLines.Count - 1; i > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0] && i >= 0; i--)
                                    {
                                        totalData1 += KLines[i].ClosePrice;
                                    }
                                    for (int i = KLines.Count - 1; i > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[1] && i >= 0; i--)
                                    {
                                        totalData2 += KLines[i].ClosePrice;
                                    }
                                    for (int i = KLines.Count - 1; i > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[2] && i >= 0; i--)
                                    {
                                        totalData3 += KLines[i].ClosePrice;
                                    }
                                    for (int i = KLines.Count - 1; i > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[3] && i >= 0; i--)
                                    {
                                        totalData4 += KLines[i].ClosePrice;
                                    }                                
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    // A new point is the mean of the four moving averages of close,
                                    // one for each period.
                                    tlPoint.Data = ((totalData1 / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[0])
                                        + (totalData2 / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1])
                                        + (totalData3 / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[2])
                                        + (totalData4 / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[3])) / 4;
                                    tlPoint.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "RSI1")
                        {
                            // ascVal collects the rises between consecutive closes, and fabsVal
                            // collects the sizes of all moves, both up and down.
                            decimal ascVal = 0;
                            decimal fabsVal = 0;

                            int period = KLines.Count - 1;
                            //判断该周期内的Asc和Fabs
                            while ((period > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0]) && period >= 1)
                            {
                                // Each step compares a close with the one before it. Periods[0]
                                // steps therefore need Periods[0] + 1 bars, and the scan stops at
                                // index 1.
                                decimal sub = KLines[period].ClosePrice - KLines[period - 1].ClosePrice;
                                ascVal += ((sub > 0) ? sub : 0);
                                fabsVal += Math.Abs(sub);
                                period--;
                            }

                            decimal rsi1 = 0;
                            // With no movement at all in the window, RSI1 is 0, unlike the 100
                            // that VR, AR and BR use. Example: changes of +1, -0.5 and +0.5 give
                            // 1.5 / 2 * 100 = 75.
                            if (fabsVal != 0)
                                rsi1 = ascVal / fabsVal * 100;

                            if (trendSerie.TrendLinePoints.Count == 0)
                            {
                                TrendLinePoint tlPoint = new TrendLinePoint();
                                tlPoint.Data=rsi1;
                                tlPoint.Time=lastKline.Time;
                                trendSerie.TrendLinePoints.Add(tlPoint);
                            }
                            else
                            {
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data=rsi1;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint=trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count-1].Clone();
                                    tlPoint.Time=lastKline.Time;
                                    tlPoint.Data = rsi1;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "RSI2")
                        {
                            // RSI2 is computed exactly like RSI1, with Periods[1] as the number of
                            // close-to-close steps.
                            decimal ascVal = 0;
                            decimal fabsVal = 0;

                            int period = KLines.Count - 1;
                            //判断该周期内的Asc和Fabs
                            while ((period > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[1]) && period >= 1)
                            {
                                decimal sub = KLines[period].ClosePrice - KLines[period - 1].ClosePrice;
                                ascVal += ((sub > 0) ? sub : 0);
                                fabsVal += Math.Abs(sub);
                                period--;
                            }

                            decimal rsi2 = 0;
                            if (fabsVal != 0)
                                rsi2 = ascVal / fabsVal * 100;

                            if (trendSerie.TrendLinePoints.Count == 0)
                            {
                                TrendLinePoint tlPoint = new TrendLinePoint();
                                tlPoint.Data = rsi2;
                                tlPoint.Time = lastKline.Time;
                                trendSerie.TrendLinePoints.Add(tlPoint);
                            }
                            else
                            {
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = rsi2;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = rsi2;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "RSI3")
                        {
                            // RSI3 is computed exactly like RSI1, with Periods[2] as the number of
                            // close-to-close steps.
                            decimal ascVal = 0;
                            decimal fabsVal = 0;

                            int period = KLines.Count - 1;
                            //判断该周期内的Asc和Fabs
                            while ((period > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[2]) && period >= 1)
                            {
                                decimal sub = KLines[period].ClosePrice - KLines[period - 1].ClosePrice;
                                ascVal += ((sub > 0) ? sub : 0);
                                fabsVal += Math.Abs(sub);
                                period--;
                            }

                            decimal rsi3 = 0;
                            if (fabsVal != 0)
                                rsi3 = ascVal / fabsVal * 100;

                            if (trendSerie.TrendLinePoints.Count == 0)
                            {
                                TrendLinePoint tlPoint = new TrendLinePoint();
                                tlPoint.Data = rsi3;
                                tlPoint.Time = lastKline.Time;
                                trendSerie.TrendLinePoints.Add(tlPoint);
                            }
                            else
                            {
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = rsi3;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = rsi3;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "ROC")
                        {                      
                           //主要判断
                            if (KLines.Count-1 < chartPanels[trendSerie.OriginalPanelName].Periods[0])
                            {
                                // Because the count minus one is compared, ROC waits for
                                // Periods[0] + 1 bars. That is enough for the reference bar at
                                // KLines[Count - 1 - Periods[0]] to exist.
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = Decimal.MinValue;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                // ROC is kept as a fraction of the close Periods[0] bars back, not
                                // as a percent. Example: 11 against 10 gives 0.1.
                                decimal targetVal = (KLines[KLines.Count - 1].ClosePrice - KLines[KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0]].ClosePrice) / KLines[KLines.Count - 1 - cp.Periods[0]].ClosePrice;

                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = targetVal;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Data = targetVal;
                                    tlPoint.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }                                   
                        }
                        else if (trendSerie.TrendLineName == "ROCMA")
                        {
                            // ROCMA needs Periods[0] + Periods[1] bars before it produces a value.
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0] + chartPanels[trendSerie.OriginalPanelName].Periods[1])
                            {
                                // Marker points stand in for ROCMA until there are Periods[0] +
                                // Periods[1] bars.
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = Decimal.MinValue;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    // The tick change in close, taken relative to the reference
                                    // close, is divided by Periods[1] and added to the average.
                                    decimal tickData = (lastKline.ClosePrice - oldPrice) / KLines[KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0]].ClosePrice;
                                    // Example: a close rise of 0.2 on a reference close of 10 is a
                                    // ROC change of 0.02. With Periods[1] of 5, the average rises
                                    // by 0.004.
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data += tickData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                }
                                else
                                {
                                    // A new ROCMA point averages ROC over the last Periods[1]
                                    // bars. Each bar is measured against the close Periods[0] bars
                                    // before it.
                                    decimal totalData = 0;
                                    for (int i = KLines.Count - 1; i > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[1] && i >= 0; i--)
                                    {
                                        // With at least Periods[0] + Periods[1] bars, the earliest
                                        // index read, i - Periods[0], is never below 0. A zero
                                        // reference close makes the decimal division throw.
                                        totalData += (KLines[i].ClosePrice - KLines[i - chartPanels[trendSerie.OriginalPanelName].Periods[0]].ClosePrice) / KLines[i - chartPanels[trendSerie.OriginalPanelName].Periods[0]].ClosePrice;
                                    }
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Data = totalData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                    tlPoint.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "MTM")
                        {
                            //主要判断
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0])
                            {
                                // MTM has no value while there are fewer than Periods[0] bars, and
                                // it gets one marker point per bar in that stretch.
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Data = Decimal.MinValue;
                                    tlPoint.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Data = Decimal.MinValue;
                                        tlPoint.Time = lastKline.Time;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                // MTM is the plain difference between the newest close and the
                                // close Periods[0] bars back.
                                decimal result = lastKline.ClosePrice - KLines[KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0]].ClosePrice;
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = result;
                                }
                                else
                                {

                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Data = result;
                                    tlPoint.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "MAMTM")
                        {
                            // MAMTM waits for Periods[0] + Periods[1] bars, so every term in its
                            // average has a bar Periods[0] back.
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0] + chartPanels[trendSerie.OriginalPanelName].Periods[1])
                            {
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = Decimal.MinValue;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    // Only the newest close moved, so the average of MTM shifts by
                                    // the change divided by Periods[1].
                                    decimal tickData = KLines[KLines.Count - 1].ClosePrice - oldPrice;
                                    // Example: a close rise of 0.3 with Periods[1] of 10 raises
                                    // the average by 0.03.
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data += tickData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                }
                                else
                                {
                                    decimal totalData = 0;
                                    for (int i = KLines.Count - 1; i > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[1] && i >= 0; i--)
                                    {
                                        // Each term is one MTM value. The sum of Periods[1] terms
                                        // is divided by Periods[1] below.
                                        totalData += (KLines[i].ClosePrice - KLines[i - chartPanels[trendSerie.OriginalPanelName].Periods[0]].ClosePrice);
                                    }
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Data = totalData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                    tlPoint.Time = lastKline.Time;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "CR")
                        {
                            //保存中间价
                            decimal mpValue;
                            // tlPoint is used directly for the first point. For a new bar it is
                            // replaced by a clone of the last point, so its settings carry
                            // forward.
                            TrendLinePoint tlPoint = new TrendLinePoint();
                            //初始化
                            decimal powerValue = decimal.Zero;
                            // powerValue and weakValue are summed over at most Periods[0] bars.
                            // Each bar is measured against the middle price of the bar before it,
                            // so the scan stops at index 1.
                            decimal weakValue = decimal.Zero;

                            //首先计算出最近的N天
                            int period = KLines.Count - 1;
                            while ((period > KLines.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[0]) && (period >= 1))
                            {
                                // The middle price weights the previous close twice with its high
                                // and low. Example: close 10, high 11, low 9 gives 10.
                                mpValue = (2 * KLines[period - 1].ClosePrice + KLines[period - 1].HighPrice + KLines[period - 1].LowPrice) / 4;
                                // Example: a middle price of 10, a high of 10.8 and a low of 9.7
                                // add 0.8 to power and 0.3 to weakness.
                                powerValue += KLines[period].HighPrice - mpValue;
                                weakValue += mpValue - KLines[period].LowPrice;
                                period--;
                            }
                            decimal crValue;
                            //计算CR
                            if (weakValue == 0)
                            {
                                crValue = 100;
                            }
                            else
                            {
                                // CR compares the strength above the middle price with the
                                // weakness below it, times 100. It is 100 when weakness is 0.
                                crValue = powerValue / weakValue * 100;
                            }
                            if (trendSerie.TrendLinePoints.Count == 0)
                            {
                                tlPoint.Data = crValue;
                                tlPoint.Time = lastKline.Time;
                                trendSerie.TrendLinePoints.Add(tlPoint);
                            }
                            else
                            {
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = crValue;
                                }
                                else
                                {
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = crValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "CRMA1")
                        {
                            // CRMA1 averages the most recent Periods[1] CR points. It needs CR
                            // updated earlier in this pass and at least P0 + P1 - 1 bars.
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0] + chartPanels[trendSerie.OriginalPanelName].Periods[1] - 1)
                            {
                                // Marker points fill CRMA1 until there are Periods[0] + Periods[1]
                                // - 1 bars.
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Data = Decimal.MinValue;
                                        tlPoint.Time = lastKline.Time;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                decimal totalData = decimal.Zero;
                                // CR is read by name from this panel, and its last Periods[1]
                                // points are summed. CRMA1 is therefore fully recomputed on every
                                // tick.
                                TrendLineSeries crTrendLineSerie = cp.FindTrendLineSeries("CR");
                                //计算
                                for (int i = crTrendLineSerie.TrendLinePoints.Count - 1; i > crTrendLineSerie.TrendLinePoints.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[1] && i >= 0; i--)
                                {
                                    totalData += crTrendLineSerie.TrendLinePoints[i].Data;
                                }
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    // Example: Periods[1] of 10 with CR points summing 1000 gives
                                    // 100.
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = totalData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = totalData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "CRMA2")
                        {
                            // Same as CRMA1, using Periods[2].
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0] + chartPanels[trendSerie.OriginalPanelName].Periods[2] - 1)
                            {
                                // CRMA2 follows the same marker rule as CRMA1, with Periods[2] in
                                // place of Periods[1].
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Data = Decimal.MinValue;
                                        tlPoint.Time = lastKline.Time;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                decimal totalData = decimal.Zero;
                                TrendLineSeries crTrendLineSerie = cp.FindTrendLineSeries("CR");
                                //计算
                                for (int i = crTrendLineSerie.TrendLinePoints.Count - 1; i > crTrendLineSerie.TrendLinePoints.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[2] && i >= 0; i--)
                                {
                                    totalData += crTrendLineSerie.TrendLinePoints[i].Data;
                                }
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = totalData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[2];
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = totalData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[2];
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "CRMA3")
                        {
                            // Same as CRMA1, using Periods[3].
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0] + chartPanels[trendSerie.OriginalPanelName].Periods[3] - 1)
                            {
                                // CRMA3 follows the same marker rule as CRMA1, with Periods[3] in
                                // place of Periods[1].
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Data = Decimal.MinValue;
                                        tlPoint.Time = lastKline.Time;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                decimal totalData = decimal.Zero;
                                TrendLineSeries crTrendLineSerie = cp.FindTrendLineSeries("CR");
                                //计算
                                for (int i = crTrendLineSerie.TrendLinePoints.Count - 1; i > crTrendLineSerie.TrendLinePoints.Count - 1 - chartPanels[trendSerie.OriginalPanelName].Periods[3] && i >= 0; i--)
                                {
                                    totalData += crTrendLineSerie.TrendLinePoints[i].Data;
                                }
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = totalData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[3];
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = totalData / (decimal)chartPanels[trendSerie.OriginalPanelName].Periods[3];
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }

                        }
                        else if (trendSerie.TrendLineName == "PDI")
                        {
                            // PDI gets a marker point per bar until there are Periods[0] bars.
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0])
                            {
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Data = Decimal.MinValue;
                                        tlPoint.Time = lastKline.Time;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                int period = chartPanels[trendSerie.OriginalPanelName].Periods[0];
                                // totalPDM and totalTR are summed over the same bars, so their
                                // ratio is taken on a single window.
                                decimal totalPDM = decimal.Zero;
                                decimal totalTR = decimal.Zero;
                                //从下向上扫描
                                for (int i = KLines.Count - 1; i > KLines.Count - 1 - period && i > 1; i--)
                                {
                                    //计算TR
                                    decimal absHighLow = System.Math.Abs(KLines[i].HighPrice - KLines[i].LowPrice);
                                    // The loop condition i > 1 stops the scan at index 2, so bars
                                    // 0 and 1 are never the current bar in these sums.
                                    decimal absHighPreClose = System.Math.Abs(KLines[i].HighPrice - KLines[i - 1].ClosePrice);
                                    decimal absLowPreClose = System.Math.Abs(KLines[i].LowPrice - KLines[i - 1].ClosePrice);
                                    // Example: a high of 11, a low of 10 and a previous close of
                                    // 12 give distances of 1, 1 and 2, so the true range is 2.
                                    decimal firmTrue = (absHighLow > absHighPreClose) ? absHighLow : absHighPreClose;
                                    // True range is the largest of: high minus low, and the
                                    // distances of the high and of the low from the previous
                                    // close.
                                    decimal trueRange = (firmTrue > absLowPreClose) ? ((
                                        absHighLow > absHighPreClose) ? absHighLow : absHighPreClose) : absLowPreClose;
                                    // Example: a high 0.5 above the previous high and a low 0.2
                                    // below the previous low give PDM 0.5 and MDM 0.2, so 0.5 is
                                    // added to totalPDM.
                                    decimal PDM = KLines[i].HighPrice - KLines[i - 1].HighPrice;
                                    decimal MDM = KLines[i - 1].LowPrice - KLines[i].LowPrice;
                                    totalTR += trueRange;
                                    // An up move counts only when it is positive and larger than
                                    // the down move.
                                    totalPDM += (PDM > 0 && PDM > MDM) ? PDM : 0;
                                }
                                decimal result;
                                if (totalTR == 0)
                                {
                                    // With zero total range the previous value is repeated to
                                    // avoid dividing by zero.
                                    result = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data;
                                }
                                else
                                {
                                    // PDI is the summed up-move as a percent of the summed true
                                    // range.
                                    result = totalPDM * 100 / totalTR;
                                }
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = result;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = result;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "MDI")
                        {
                            // MDI mirrors PDI, summing down moves instead of up moves, with the
                            // same marker rule and the same window.
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0])
                            {
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Data = Decimal.MinValue;
                                        tlPoint.Time = lastKline.Time;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                int period = chartPanels[trendSerie.OriginalPanelName].Periods[0];
                                decimal totalMDI = decimal.Zero;
                                decimal totalTR = decimal.Zero;
                                //从下向上扫描
                                for (int i = KLines.Count - 1; i > KLines.Count - 1 - period && i > 1; i--)
                                {
                                    //计算TR
                                    decimal absHighLow = System.Math.Abs(KLines[i].HighPrice - KLines[i].LowPrice);
                                    decimal absHighPreClose = System.Math.Abs(KLines[i].HighPrice - KLines[i - 1].ClosePrice);
                                    decimal absLowPreClose = System.Math.Abs(KLines[i].LowPrice - KLines[i - 1].ClosePrice);
                                    decimal firmTrue = (absHighLow > absHighPreClose) ? absHighLow : absHighPreClose;
                                    decimal trueRange = (firmTrue > absLowPreClose) ? ((
                                        absHighLow > absHighPreClose) ? absHighLow : absHighPreClose) : absLowPreClose;
                                    // Example: a low 0.6 below the previous low and a high 0.1
                                    // above the previous high give MDM 0.6 and PDM 0.1, so 0.6 is
                                    // added to totalMDI.
                                    decimal PDM = KLines[i].HighPrice - KLines[i - 1].HighPrice;
                                    decimal MDM = KLines[i - 1].LowPrice - KLines[i].LowPrice;
                                    totalTR += trueRange;
                                    // A down move counts only when it is positive and larger than
                                    // the up move.
                                    totalMDI += (MDM > 0 && MDM > PDM) ? MDM : 0;
                                }
                                decimal result;
                                if (totalTR == 0)
                                {
                                    result = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data;
                                }
                                else
                                {
                                    // MDI is the summed down move as a percent of the summed true
                                    // range. Example: 3 against 12 gives 25.
                                    result = totalMDI * 100 / totalTR;
                                }
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = result;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = result;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "ADX")
                        {
                            // ADX needs Periods[0] + Periods[1] bars. It reads PDI and MDI points
                            // at the same indexes, so those series must be aligned and already
                            // updated.
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0] + chartPanels[trendSerie.OriginalPanelName].Periods[1])
                            {
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = Decimal.MinValue;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                // ADX averages over Periods[1] points. Periods[0] appears in this
                                // branch only in the bar threshold above.
                                int period = chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                TrendLineSeries pdiTrendLineSerie = cp.FindTrendLineSeries("PDI");
                                TrendLineSeries mdiTrendLineSerie = cp.FindTrendLineSeries("MDI");
                                //从下向上扫描
                                decimal totalADX = decimal.Zero;
                                // The index walks back from the last PDI point, and the same index
                                // is used on MDI, for at most Periods[1] points.
                                for (int i = pdiTrendLineSerie.TrendLinePoints.Count - 1; i > pdiTrendLineSerie.TrendLinePoints.Count - 1 - period && i >= 0; i--)
                                {
                                    //计算
                                    decimal temp = decimal.Zero;
                                    if (mdiTrendLineSerie.TrendLinePoints[i].Data + pdiTrendLineSerie.TrendLinePoints[i].Data == 0)
                                    {
                                        // When PDI + MDI is 0 the term is replaced by the previous
                                        // ADX value.
                                        temp = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data;
                                    }
                                    else
                                    {
                                        // DX = |MDI - PDI| / (MDI + PDI) * 100. Example: 30 and 10
                                        // give 50.
                                        temp = System.Math.Abs(mdiTrendLineSerie.TrendLinePoints[i].Data - pdiTrendLineSerie.TrendLinePoints[i].Data) * 100 / (mdiTrendLineSerie.TrendLinePoints[i].Data + pdiTrendLineSerie.TrendLinePoints[i].Data);
                                    }
                                    totalADX += temp;
                                }
                                // The sum is always divided by the full period, even if fewer
                                // points were available.
                                decimal adxValue = totalADX / period;
                                //判断是否需要增加新的数据点
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = adxValue;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = adxValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "ADXR")
                        {
                            // The P0 + 2*P1 bar requirement makes sure an ADX point Periods[1]
                            // places back exists.
                            if (KLines.Count < chartPanels[trendSerie.OriginalPanelName].Periods[0] + 2 * chartPanels[trendSerie.OriginalPanelName].Periods[1])
                            {
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = Decimal.MinValue;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = Decimal.MinValue;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = Decimal.MinValue;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else
                            {
                                // period here is Periods[1], the same length that ADX averages
                                // over.
                                int period = chartPanels[trendSerie.OriginalPanelName].Periods[1];
                                // ADX is looked up through chartPanels by the series' own panel
                                // name rather than through cp.
                                TrendLineSeries adxTrendLineSerie = chartPanels[trendSerie.OriginalPanelName].FindTrendLineSeries("ADX");
                                //从下向上扫描
                                decimal result = (adxTrendLineSerie.TrendLinePoints[adxTrendLineSerie.TrendLinePoints.Count - 1].Data
                                    + adxTrendLineSerie.TrendLinePoints[adxTrendLineSerie.TrendLinePoints.Count - 1 - period].Data) / 2;
                                // Example: a latest ADX of 30 and an ADX point Periods[1] places
                                // back of 20 give an ADXR of 25.
                                if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = result;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint = trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Clone();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = result;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "TRIX")
                        {
                            List<decimal> avgResult = new List<decimal>();
                            // CalculateTRIX receives the bars and the first two periods and
                            // returns lists. The first list becomes TRIX.
                            avgResult = CalculateTRIX(KLines, chartPanels[trendSerie.OriginalPanelName].Periods[0], chartPanels[trendSerie.OriginalPanelName].Periods[1])[0];
                            // TRIX is rebuilt from scratch each tick. Point i takes the time of
                            // bar i, which assumes the results line up with the bars by index.
                            trendSerie.TrendLinePoints.Clear();
                            // Points are created new rather than cloned, so no settings carry over
                            // from earlier points. The series length becomes the length of the
                            // returned list.
                            for (int i = 0; i < avgResult.Count; i++)
                            {
                                TrendLinePoint tlPoint = new TrendLinePoint();
                                tlPoint.Data = avgResult[i];
                                tlPoint.Time = KLines[i].Time;
                                trendSerie.TrendLinePoints.Add(tlPoint);
                            }
                        }
                        else if (trendSerie.TrendLineName == "TRMA")
                        {
                            List<decimal> avgResult = new List<decimal>();
                            // Index 1 of the TRIX result holds its moving average. It is rebuilt
                            // in full in the same way.
                            avgResult = CalculateTRIX(KLines, chartPanels[trendSerie.OriginalPanelName].Periods[0], chartPanels[trendSerie.OriginalPanelName].Periods[1])[1];
                            trendSerie.TrendLinePoints.Clear();
                            // As with TRIX, the series is cleared and refilled, so each point's
                            // Time comes from the bar at the same index.
                            for (int i = 0; i < avgResult.Count; i++)
                            {
                                TrendLinePoint tlPoint = new TrendLinePoint();
                                tlPoint.Data = avgResult[i];
                                tlPoint.Time = KLines[i].Time;
                                trendSerie.TrendLinePoints.Add(tlPoint);
                            }
                        }
                        else if (trendSerie.TrendLineName == "A")
                        {
                            //VR
                            if (trendSerie.OriginalPanelName == "VR")
                            {
                                //主要判断
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    // Under the VR panel, A is a constant line at 100, kept at one
                                    // point per bar. On any panel other than VR, BBI, WR and ARBR,
                                    // A is left as it is.
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = 100;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = 100;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = 100;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            //BBI线
                            else if (trendSerie.OriginalPanelName == "BBI")
                            {
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    // Under the BBI panel, A follows the newest close instead of a
                                    // constant.
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = lastKline.ClosePrice;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = lastKline.ClosePrice;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = lastKline.ClosePrice;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else if (trendSerie.OriginalPanelName == "WR")
                            {
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    // Under the WR panel, A is held at 20 and kept at one point
                                    // per bar.
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = 20;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = 20;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = 20;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else if (trendSerie.OriginalPanelName == "ARBR")
                            {
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    // Under the ARBR panel, A is held at 70 and kept at one point
                                    // per bar.
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = 70;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = 70;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = 70;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                        }
                        else if (trendSerie.TrendLineName == "B")
                        {
                            // B follows the same pattern as A, with its own constants: 200 on VR,
                            // 150 on ARBR and 80 on WR. B on any other panel, including BBI, is
                            // left untouched.
                            if (trendSerie.OriginalPanelName == "VR")
                            {
                                //主要判断
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = 200;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else
                                {
                                    if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                    {
                                        trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = 200;
                                    }
                                    else
                                    {
                                        TrendLinePoint tlPoint = new TrendLinePoint();
                                        tlPoint.Time = lastKline.Time;
                                        tlPoint.Data = 200;
                                        trendSerie.TrendLinePoints.Add(tlPoint);
                                    }
                                }
                            }
                            else if (trendSerie.OriginalPanelName == "ARBR")
                            {
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = 150;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = 150;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = 150;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                            else if (trendSerie.OriginalPanelName == "WR")
                            {
                                if (trendSerie.TrendLinePoints.Count == 0)
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = 80;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                                else if (trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    trendSerie.TrendLinePoints[trendSerie.TrendLinePoints.Count - 1].Data = 80;
                                }
                                else
                                {
                                    TrendLinePoint tlPoint = new TrendLinePoint();
                                    tlPoint.Time = lastKline.Time;
                                    tlPoint.Data = 80;
                                    trendSerie.TrendLinePoints.Add(tlPoint);
                                }
                            }
                        }
                    }
                    //更新ColumnSeries
                    foreach (ColumnSeries columnSerie in cp.ColumnSeriesList)
                    {
                        // Only columns named Vol and MACD are updated. Any other column falls to
                        // default and stays as it is.
                        switch (columnSerie.ColumnName)
                        {
                            case "Vol": //成交量
                                // Both column kinds skip an empty series, so a tick never creates
                                // a column's first point.
                                if (columnSerie.ColumnPoints.Count > 0)
                                {
                                    if (columnSerie.ColumnPoints[columnSerie.ColumnPoints.Count - 1].Time == KLines[KLines.Count - 1].Time)
                                    {
                                        int pos = columnSerie.ColumnPoints.Count - 1;
                                        // The point index is reused directly into KLines, which
                                        // assumes the volume column and the bars have the same
                                        // count.
                                        columnSerie.ColumnPoints[pos].Data = KLines[pos].TotalVolume;
                                    }
                                    else
                                    {
                                        ColumnPoint cpTemp = new ColumnPoint();
                                        cpTemp = columnSerie.ColumnPoints[columnSerie.ColumnPoints.Count - 1].Clone();
                                        // The clone keeps the column's display settings. Only the
                                        // volume and the time come from the new bar.
                                        cpTemp.Data = (decimal)lastKline.TotalVolume;
                                        cpTemp.Time = lastKline.Time;
                                        columnSerie.ColumnPoints.Add(cpTemp);
                                    }
                                }
                                break;
                            case "MACD":
                                if (columnSerie.ColumnPoints.Count > 0)
                                {
                                    //如果需要追加新点
                                    if (columnSerie.ColumnPoints[columnSerie.ColumnPoints.Count - 1].Time == KLines[KLines.Count - 1].Time)
                                    {
                                        // These are the same three factors that DIFF and DEA use,
                                        // so the column's in-place change matches their in-place
                                        // changes on this tick.
                                        decimal d = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[columnSerie.OriginalPanelName].Periods[0] + 1);
                                        decimal d2 = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[columnSerie.OriginalPanelName].Periods[1] + 1);
                                        decimal d3 = System.Convert.ToDecimal(2) / System.Convert.ToDecimal(chartPanels[columnSerie.OriginalPanelName].Periods[2] + 1);
                                        decimal num = (d - d2) * (KLines[KLines.Count - 1].ClosePrice - oldPrice);
                                        decimal num2 = num * d3;
                                        // The MACD bar is 2*(DIFF - DEA). Its change is twice the
                                        // DIFF change minus the DEA change, both computed as
                                        // above.
                                        decimal num3 = 2 * (num - num2);
                                        // Example: a DIFF change of 0.08 and a factor of 0.2 give
                                        // a DEA change of 0.016, so the bar rises by 2 * (0.08 -
                                        // 0.016) = 0.128.
                                        columnSerie.ColumnPoints[columnSerie.ColumnPoints.Count - 1].Data += num3;
                                    }
                                    else
                                    {
                                        TrendLineSeries diff = cp.FindTrendLineSeries("DIFF");
                                        TrendLineSeries dea = cp.FindTrendLineSeries("DEA");
                                        // On a new bar the value is read from the DIFF and DEA
                                        // points already updated in this pass.
                                        decimal macdValue = 2 * (diff.TrendLinePoints[diff.TrendLinePoints.Count - 1].Data - dea.TrendLinePoints[dea.TrendLinePoints.Count - 1].Data);
                                        ColumnPoint tlTemp = new ColumnPoint();
                                        tlTemp = columnSerie.ColumnPoints[columnSerie.ColumnPoints.Count - 1].Clone();
                                        tlTemp.Data = macdValue;
                                        tlTemp.Time = lastKline.Time;
                                        columnSerie.ColumnPoints.Add(tlTemp);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }

                //判断是不是有叠加数据，对于叠加数据，只需要将被叠加的数据进行增量添加就可以
                foreach (KeyValuePair<string, StockCodeInfo> fStockInfo in superposedStockCollection)
                {
                    // Each overlaid stock is padded with a null slot when the main series gains a
                    // bar, so its indexes stay aligned.
                    CandleStickSeries kLineCandleStick = chartPanels["KLine"].FindCandleStickSeries(fStockInfo.Key + "KLine");
                    // FindCandleStickSeries is used without a null check, so every overlaid stock
                    // needs a candle series on the KLine panel named with its key plus KLine.
                    if (kLineCandleStick.CandleStickPoints.Count != KLines.Count)
                    {
                        kLineCandleStick.CandleStickPoints.Add(null);
                    }
                }
            }
            else//增量更新叠加的数据
            {
                //数据项不存在
                if (!superposedStockCollection.ContainsKey(key) || !chartPanels.ContainsKey("KLine"))
                {
                    // Quotes for codes that are not overlaid, or arriving when there is no KLine
                    // panel, are ignored.
                    return;
                }
                //如果该键值存在于kLine中，则分情况考虑

                Kline lastKline = KLines[KLines.Count - 1];

                // The overlaid series is named after the quote's key plus KLine. The ContainsKey
                // checks above ensure that the stock is registered and that the KLine panel
                // exists.
                CandleStickSeries kLineCandleStick2 = chartPanels["KLine"].FindCandleStickSeries(key + "KLine");
                //只需要判断是否需要增加一个数据，如果行情的时间到K线的时间之间的点存在空数据，则使用空数据覆盖，最后一个点不为空时候不作处理
                int lastKLineCandleStickPoint = kLineCandleStick2.CandleStickPoints.Count - 1;

                // The same minute conversion as in the main path gives the quote's time. That time
                // is compared with the overlay point below.
                DateTime currentDateTime = CurrentMinuterToDateTime(simplequote.CurrentMinute);
                // The quote minute is encoded into the same year-offset-plus-MMddHHmm number as
                // the minute bars, so the two can be compared. Day, week and month bars use
                // yyyyMMdd, so the quote date is encoded that way for those views.
                ulong simplequoteTicksLong = Convert.ToUInt64((currentDateTime.Year - 1990).ToString() + string.Format("{0:D2}", currentDateTime.Month) + string.Format("{0:D2}", currentDateTime.Day) + string.Format("{0:D2}", currentDateTime.Hour) + string.Format("{0:D2}", currentDateTime.Minute));
                // Example: a day view compares an eight-digit yyyyMMdd value with the main bar's
                // day stamp, while minute views compare the year-offset minute form.
                if (currentKType == KType.KTYPE_DAY || currentKType == KType.KTYPE_WEEK || currentKType == KType.KTYPE_MONTHLY)
                {
                    simplequoteTicksLong = Convert.ToUInt64(currentDateTime.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo));
                }
                //首先判断数据项是否为空
                if (kLineCandleStick2.CandleStickPoints[lastKLineCandleStickPoint] == null)
                {
                    //判断是否需要增加，如果simplequote的时间大于Kline的时间，则直接退出
                    if (simplequoteTicksLong > lastKline.Time)
                    {
                        // A quote later than the main bar is dropped. This return also skips the
                        // range update and redraw at the end of the method.
                        return;
                    }
                    //否则说明需要增加这个对于点
                    CandleStickPoint cp = new CandleStickPoint();

                    // cp here is a new candle point, separate from the ChartPanel variable of the
                    // same name in the main path.
                    switch (currentKType)
                    {
                        // Intraday periods start the point flat at the last price. Day, week and
                        // month periods use the quote's daily open, high and low.
                        case KType.KTYPE_TIME: //如果是分时线
                        case KType.KTYPE_5MINUTE:
                        case KType.KTYPE_15MINUTE:
                        case KType.KTYPE_30MINUTE:
                        case KType.KTYPE_60MINUTE:
                            cp.ClosePrice = simplequote.LastPrice;
                            cp.HighPrice = simplequote.LastPrice;
                            cp.LowPrice = simplequote.LastPrice;
                            cp.OpenPrice = simplequote.LastPrice;
                            // The point takes the main bar's time, not the quote's, so it lines up
                            // with the main series at the same index.
                            cp.Time = lastKline.Time;
                            break;
                        case KType.KTYPE_DAY: //如果是日线
                        case KType.KTYPE_WEEK: //如果是周线
                        case KType.KTYPE_MONTHLY: //如果是月线
                            cp.ClosePrice = simplequote.LastPrice;
                            cp.HighPrice = simplequote.HighPrice;
                            cp.LowPrice = simplequote.LowPrice;
                            cp.OpenPrice = simplequote.OpenPrice;
                            cp.Time = lastKline.Time;
                            break;
                        // For other period types the point keeps whatever values a new
                        // CandleStickPoint has, but it still replaces the null slot.
                        default:
                            break;
                    }
                    // The null placeholder is replaced by a real point carrying the main bar's
                    // time.
                    kLineCandleStick2.CandleStickPoints.RemoveAt(lastKLineCandleStickPoint);
                    // Removing the last slot and then appending puts the new point at the same
                    // index the null held.
                    kLineCandleStick2.CandleStickPoints.Add(cp);
                }
                else
                {

                    // As with the null case, a quote later than this point's bar is not merged.
                    if (simplequoteTicksLong > kLineCandleStick2.CandleStickPoints[lastKLineCandleStickPoint].Time)
                    {
                        // Returning here leaves the overlay point unchanged and skips the redraw.
                        return;
                    }

                    // The range is widened by comparison only, so an overlay point's high and low
                    // never narrow.
                    if (simplequote.LastPrice > kLineCandleStick2.CandleStickPoints[lastKLineCandleStickPoint].HighPrice)
                        kLineCandleStick2.CandleStickPoints[lastKLineCandleStickPoint].HighPrice = simplequote.LastPrice;
                    if (simplequote.LastPrice < kLineCandleStick2.CandleStickPoints[lastKLineCandleStickPoint].LowPrice)
                        kLineCandleStick2.CandleStickPoints[lastKLineCandleStickPoint].LowPrice = simplequote.LastPrice;
                    // An existing overlaid point only widens its range and follows the close. Its
                    // open stays as first set.
                    kLineCandleStick2.CandleStickPoints[lastKLineCandleStickPoint].ClosePrice = simplequote.LastPrice;

                }

            }

            //追加后绘制部分
            this.SetVisiblePanelMaxAndMin();
            // Panel ranges are recomputed just before drawing, so the redraw reflects the tick's
            // new highs, lows and indicator values. Both the main-stock path and the overlay path
            // reach this step when they do not return early.
            this.DrawKLineChart();
        }
        #endregion
    }
}
