/*
 * Loads one stock's recent daily bars and today's minute trend from the quote service into the
 * chart's lists, keeps them current through a feed subscription, and handles painting, resizing
 * and mouse input. LoadQuoteData fixes the order: InitStockInfo, then ClearDataCollection empties
 * every list, InitCommunication refills them and subscribes with RecvSubStock as callback, the
 * indicator menu is read from SQLite, order and deal marks are filtered to the stock and trading
 * day, and the chart is refreshed. RecvSubStock queues each pushed quote under a lock, and a
 * worker thread drains that queue and hands each quote to UpdateNewestDataToChart on the UI thread
 * through BeginInvoke. The mouse handlers hit-test against panel rectangles and marker regions
 * that Refresh recomputes, while CalculateBOLLFS and CrossCurveIndexToDateTime only read series
 * and session-time fields.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using System.Data.SQLite;
using System.Threading;
namespace Alnonex.Framework.Quote
{
    public partial class NewTimeLineChart : QuoteChart
    {
        #region 计算BOLL指标
        /// <summary>
        /// Builds three lists as long as the series: tp, the average of the 3-, 6-, 12- and
        /// 24-point moving averages of Data, and upper and lower bands at tp plus and minus mPeriod
        /// times a spread. It returns null below 24 points, since the 24-point average first exists
        /// at index 23. Positions with no value hold -1. Example: with nPeriod 20 the first band is
        /// at index 42, so a 30-point series gets -1 in every band position.
        /// </summary>
        private List<decimal>[] CalculateBOLLFS(TrendLineSeries timeLineTrendLine, int mPeriod, int nPeriod)
        {

            if (timeLineTrendLine == null || timeLineTrendLine.TrendLinePoints.Count < 24)
            {
                return null;
            }
            // d1 to d4 are running window sums over 3, 6, 12 and 24 points; d5 is the running sum
            // of the latest nPeriod tp values.
            decimal d1 = new decimal(0);
            decimal d2 = new decimal(0);
            decimal d3 = new decimal(0);
            decimal d4 = new decimal(0);
            decimal d5 = new decimal(0);

            List<decimal> tp = new List<decimal>();
            List<decimal> d1ps = new List<decimal>();
            List<decimal> d2ps = new List<decimal>();
            List<decimal> d3ps = new List<decimal>();
            List<decimal> d4ps = new List<decimal>();
            List<decimal> d5ps = new List<decimal>();
            List<decimal> mas = new List<decimal>();
            List<decimal> ubs = new List<decimal>();
            List<decimal> dbs = new List<decimal>();
            // Each branch starts where one more window becomes full: index 2 for 3 points, 5 for
            // 6, 11 for 12 and 23 for 24. Until then a sum only grows and its average list gets 0.
            for (int i = 0; i < timeLineTrendLine.TrendLinePoints.Count; i++)
            {

                if (i < 2)
                {
                    //为三日至二十四日做准备
                    d1 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d2 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d3 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d4 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d1ps.Add(0);
                    d2ps.Add(0);
                    d3ps.Add(0);
                    d4ps.Add(0);
                    d5ps.Add(0);
                    tp.Add(-1);
                    ubs.Add(-1);
                    dbs.Add(-1);
                }
                else if (i < 5)
                {
                    // Add the newest point, average, then drop the oldest, so d1 holds exactly the
                    // two latest points when the next one arrives. At i = 2 this averages points 0
                    // to 2 and then removes point 0; d2 to d4 work the same way with their own
                    // widths.
                    d1 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d1ps.Add(d1 / 3);
                    d1 -= timeLineTrendLine.TrendLinePoints[i - 2].Data;
                    d2 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d3 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d4 += timeLineTrendLine.TrendLinePoints[i].Data;
                    tp.Add(-1);
                    d2ps.Add(0);
                    d3ps.Add(0);
                    d4ps.Add(0);
                    d5ps.Add(0);
                    ubs.Add(-1);
                    dbs.Add(-1);
                }
                else if (i < 11)
                {
                    d1 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d1ps.Add(d1 / 3);
                    d1 -= timeLineTrendLine.TrendLinePoints[i - 2].Data;
                    d2 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d2ps.Add(d2 / 6);
                    d2 -= timeLineTrendLine.TrendLinePoints[i - 5].Data;
                    d3 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d4 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d3ps.Add(0);
                    d4ps.Add(0);
                    tp.Add(-1);
                    d5ps.Add(0);
                    ubs.Add(-1);
                    dbs.Add(-1);
                }
                else if (i < 23)
                {
                    d1 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d1ps.Add(d1 / 3);
                    d1 -= timeLineTrendLine.TrendLinePoints[i - 2].Data;
                    d2 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d2ps.Add(d2 / 6);
                    d2 -= timeLineTrendLine.TrendLinePoints[i - 5].Data;
                    d3 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d3ps.Add(d3 / 12);
                    d3 -= timeLineTrendLine.TrendLinePoints[i - 11].Data;
                    d4 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d4ps.Add(0);
                    d5ps.Add(0);
                    tp.Add(-1);
                    ubs.Add(-1);
                    dbs.Add(-1);
                }
                else
                {
                    d1 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d1ps.Add(d1 / 3);
                    d1 -= timeLineTrendLine.TrendLinePoints[i - 2].Data;
                    d2 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d2ps.Add(d2 / 6);
                    d2 -= timeLineTrendLine.TrendLinePoints[i - 5].Data;
                    d3 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d3ps.Add(d3 / 12);
                    d3 -= timeLineTrendLine.TrendLinePoints[i - 11].Data;
                    d4 += timeLineTrendLine.TrendLinePoints[i].Data;
                    d4ps.Add(d4 / 24);
                    d4 -= timeLineTrendLine.TrendLinePoints[i - 23].Data;
                    // From index 23 on, all four average lists have an entry at i, so tp[i] can be
                    // read by index.
                    tp.Add((d1ps[i] + d2ps[i] + d3ps[i] + d4ps[i]) / 4);


                    // The first nPeriod tp values (indices 23 to 22 + nPeriod) only fill d5. mas
                    // starts at index 23, so mas[mas.Count - 1] is always the average belonging to
                    // the current i.
                    if (i < (22 + nPeriod))
                    {
                        d5 += tp[i];
                        mas.Add(0);
                        ubs.Add(-1);
                        dbs.Add(-1);
                    }
                    else
                    {
                        d5 += tp[i];
                        mas.Add(d5 / nPeriod);
                        decimal temp = 0;
                        // Sums the squared deviations of the last nPeriod tp values from that
                        // average; temp1 is the square root of this plain sum, worked out through
                        // double.
                        for (int j = i; j > i - nPeriod; j--)
                        {
                            //计算方差
                            temp += Convert.ToDecimal(Math.Pow(Convert.ToDouble(tp[j] - mas[mas.Count - 1]), 2));
                        }
                        decimal temp1 = Convert.ToDecimal(Math.Sqrt(Convert.ToDouble(temp)));
                        // Both bands are centred on the current tp value, not on the average in
                        // mas.
                        ubs.Add(tp[i] + (mPeriod * temp1));
                        dbs.Add(tp[i] - (mPeriod * temp1));
                        // Drop the oldest tp so d5 holds nPeriod - 1 values before the next one is
                        // added.
                        d5 -= tp[i - nPeriod + 1];
                    }
                }
            }
            // Index 0 is tp, 1 the upper band and 2 the lower band; mas is not returned.
            List<decimal>[] result = new List<decimal>[3] { tp, ubs, dbs };
            return result;
        }
        #endregion

        /// <summary>
        /// 初始化通信
        /// </summary>
        private void InitCommunication()
        {
            //请求实时数据
            int count = 11;
            // Fills the lists for the current trading day in a fixed order: quote limits, trading
            // date, up to 11 daily bars, today's minute units, then the subscription. A null stock
            // info, daily data, quote or trend ends the method early, and then no subscription is
            // made. start is also passed by ref to GetSupportMarketInfo below.
            int start = 0;
            stockInfo = Alnonex.Framework.Quote.HsUtils.GetStockInfo(correspondingStockCodeInfo.MarketType, stockCode, false);
            if (stockInfo == null)
            {
                return;
            }
            IKInfo daily = stockInfo.GetKInfo(KType.DAILY_K, (int)SubModel.PULL, start, ref count, null, -1);
            if (daily == null)
            {
                return;
            }
            ISimpleQuote simpleQuote = stockInfo.GetSimpleQuoteInfo(null, -1);
            if (simpleQuote == null)
            {
                return;
            }
            // CodeType is rendered in upper-case hex; codes whose hex form starts with 4 take the
            // previous close from PreJieSuanPrice, all others from PrevPrice.
            string stockCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
            if (stockCodeType.StartsWith("4"))
            {
                preClosePrice = simpleQuote.PreJieSuanPrice;
            }
            else
            {
                preClosePrice = simpleQuote.PrevPrice;
            }
            upLimitPrice = simpleQuote.UpPrice;
            downLimitPrice = simpleQuote.DownPrice;
            IMarketOverview marketOverview = Alnonex.Framework.Quote.HsUtils.GetSupportMarketInfo(correspondingStockCodeInfo.MarketType, 2000, ref start, false);
            // TradeDate is read as a number whose decimal digits are year (4), month (2) and day
            // (2); daily bar Time values are parsed the same way. A TradeDate of 0 falls back to
            // the latest daily bar.
            if (marketOverview.TradeDate != 0)
            {
                String tradeDate = Convert.ToString(marketOverview.TradeDate);
                currentTradingTime = new DateTime(Convert.ToInt32(tradeDate.Substring(0, 4)), Convert.ToInt32(tradeDate.Substring(4, 2)), Convert.ToInt32(tradeDate.Substring(6, 2)));
            }
            else if (daily != null)
            {
                // Asks for one bar; count is passed by ref and the bar at count - 1 is taken as
                // the latest.
                count = 1;
                daily.GetKLine(KType.DAILY_K, 0, 0, ref count);
                string currentTime = Convert.ToString(daily.GetKLineByIndex(count - 1).Time);
                currentTradingTime = new DateTime(Convert.ToInt32(currentTime.Substring(0, 4)), Convert.ToInt32(currentTime.Substring(4, 2)), Convert.ToInt32(currentTime.Substring(6, 2)));
            }
            else
            {
                currentTradingTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            }
            // Reloads up to 11 daily bars. Bar 0 supplies only a close and the last bar only a
            // date, so tradedDates[k] is the date of bar k + 1 and historyPreClosePrices[k] is the
            // close of bar k, the previous close for that date. With 11 bars each list gets 10
            // entries.
            count = 11;
            daily.GetKLine(KType.DAILY_K, 0, 0, ref count);
            for (int i = 0; i < count; i++)
            {
                if (i != 0)
                {
                    string tradeDate = Convert.ToString(daily.GetKLineByIndex(i).Time);
                    tradedDates.Add(new DateTime(Convert.ToInt32(tradeDate.Substring(0, 4)), Convert.ToInt32(tradeDate.Substring(4, 2)), Convert.ToInt32(tradeDate.Substring(6, 2))));//按照交易时间排好序的
                }
                if (i != count - 1)
                {
                    historyPreClosePrices.Add(daily.GetKLineByIndex(i).ClosePrice);
                }
            }
            // historyDates here holds just the current trading day, matching the single day added
            // to trendUnitsCollection at the end.
            historyDates.Add(currentTradingTime);



            //实时分时数据
            ISimpleTrend simpleTrend = stockInfo.GetSimpleTrendInfo(null, -1);
            if (simpleTrend == null)
            {
                return;
            }
            // count now changes from the daily bar count to the number of minute trend units
            // received, with no bound of its own.
            count = int.MaxValue;
            simpleTrend.GetTrend(ref count);
            // Index of the newest received unit; it is -1 when none arrived.
            currentMinuter = count - 1;
            // intervalNumber counts the capacity boundaries that count has passed. With capacities
            // {10, 20, 30}, count 25 gives 2 and count 8 gives 0; a count above the last capacity
            // also leaves it at 0.
            int intervalNumber = 0;
            for (int i = 0; i < intervalMinuterCapacity.Length - 1; i++)
            {
                if (i == 0)
                {
                    if (count <= intervalMinuterCapacity[i])
                    {
                        break;
                    }
                }
                if (count > intervalMinuterCapacity[i] && count <= intervalMinuterCapacity[i + 1])
                {
                    intervalNumber = i + 1;
                    break;
                }
            }

            // isBreaks[i] is true when break i, from breakTimes[i].Key to .Value, lasts under 30
            // minutes; only the Hours and Minutes of the span count.
            bool[] isBreaks = new bool[intervalNumber];
            for (int i = 0; i < intervalNumber; i++)
            {

                DateTime startTime = breakTimes[i].Key;
                DateTime lastTime = breakTimes[i].Value;
                TimeSpan timeSpan = lastTime.Subtract(startTime);
                if ((timeSpan.Hours * 60 + lastTime.Subtract(startTime).Minutes) < 30)
                {
                    isBreaks[i] = true; //表示两个小休时间相差小于30，需要向其中添加新的TrendUnit.
                }
                else
                {
                    isBreaks[i] = false;
                }
            }
            // temp is the previous unit's cumulative DealVolume, so tradeVolumes gets per-minute
            // volumes: cumulative 100, 250, 300 give 100, 150, 50. Filler units add 0 and leave
            // temp unchanged.
            ulong temp = 0;
            for (int i = 0; i < count; i++)
            {
                TrendUnit trendUnit = simpleTrend.GetTrendByIndex(i);
                for (int j = 0; j <= intervalNumber; j++)
                {
                    if (j != 0)
                    {
                        // When the received index reaches one past a capacity boundary whose break
                        // is short, one filler unit per break minute is inserted first, copying
                        // the last stored LastPrice and AveragePrice with zero volume, so short
                        // breaks take room on the minute axis. Fillers go into trendUnitsToday,
                        // lastPrices, averagePrices and tradeVolumes, but not into times.
                        if (i == (intervalMinuterCapacity[j - 1] + 1) && isBreaks[j - 1])
                        {
                            DateTime startTime = breakTimes[j - 1].Key;
                            DateTime lastTime = breakTimes[j - 1].Value;
                            TimeSpan timeSpan = lastTime.Subtract(startTime);
                            int subNumber = timeSpan.Hours * 60 + lastTime.Subtract(startTime).Minutes;
                            for (int k = 0; k < subNumber; k++)
                            {
                                TrendUnit localTrendUint = new TrendUnit();
                                localTrendUint.LastPrice = trendUnitsToday[trendUnitsToday.Count - 1].LastPrice;
                                localTrendUint.AveragePrice = trendUnitsToday[trendUnitsToday.Count - 1].AveragePrice;
                                localTrendUint.DealVolume = 0;
                                trendUnitsToday.Add(localTrendUint);
                                lastPrices.Add(localTrendUint.LastPrice);
                                averagePrices.Add(localTrendUint.AveragePrice);
                                tradeVolumes.Add(0);
                            }
                        }
                    }
                }
                // times records the received index, so it counts received units only.
                times.Add(Convert.ToUInt64(i));
                trendUnitsToday.Add(trendUnit);
                lastPrices.Add(trendUnit.LastPrice);
                averagePrices.Add(trendUnit.AveragePrice);
                tradeVolumes.Add(trendUnit.DealVolume - temp);
                temp = trendUnit.DealVolume;
                if (i == count - 1)
                {
                    // Keeps the newest cumulative volume of the day.
                    currentVolume = trendUnit.DealVolume;
                }
            }
            // Today's list is stored as one day; CrossCurveIndexToDateTime pairs the days here
            // with historyDates by position.
            trendUnitsCollection.Add(trendUnitsToday);
            int[] ids = new int[2] { 5, 3 };
            // Subscribes for pushes on this stock with RecvSubStock as callback, after all lists
            // are filled, so queued quotes land on loaded data.
            Alnonex.Framework.Quote.HsUtils.SubStock(1, 7, correspondingStockCodeInfo.MarketType, stockCode, 2, ref ids, RecvSubStock, -1, false);
        }


        /// <summary>
        /// Guards stockCodeSimpleQuotes, which RecvSubStock fills and the worker thread and
        /// ClearDataCollection empty.
        /// </summary>
        private readonly object stockCodeSimpleQuotesLock = new object();

        #region 收实时数据的回调
        /// <summary>
        /// Accepts a push for the chart's own stock or for any stock among the
        /// superposedPreClosePrices keys, queues its quote and makes sure a worker is draining the
        /// queue. Returns 0 when the push is ignored or queued, and -1 when the stock has no quote.
        /// </summary>
        internal int RecvSubStock(IStockInfo stockInfo, int regID, int results, ref int[] resultId, int connectID)
        {
            string stockId = stockInfo.GetInItInfo().StockCode;
            bool isFound = false;
            foreach (KeyValuePair<StockCodeInfo, List<decimal>> kv in superposedPreClosePrices)
            {
                if (kv.Key.StockID == stockId)
                {
                    isFound = true;
                    break;
                }
            }
            if (stockId != stockCode && !isFound)
            {
                return 0;
            }
            if (this.IsDisposed)
            {
                return 0;
            }
            ISimpleQuote simpleQuote = stockInfo.GetSimpleQuoteInfo(null, -1);
            if (simpleQuote == null)
            {
                return -1;
            }
            lock (stockCodeSimpleQuotesLock)
            {
                stockCodeSimpleQuotes.Enqueue(new KeyValuePair<string, ISimpleQuote>(stockId, simpleQuote));
            }
            // A worker exits once the queue is empty, and a Thread object cannot be started twice,
            // so a new thread is made whenever there is none or the last one has stopped.
            if (updateDataToQuoteChartThread == null || updateDataToQuoteChartThread.ThreadState == System.Threading.ThreadState.Stopped)
            {
                updateDataToQuoteChartThread = new Thread(() =>
                {
                    try
                    {
                        if (stockCodeSimpleQuotes == null || stockCodeSimpleQuotes.Count == 0)
                        {
                            return;
                        }
                        // Count is read here without the lock; the locked re-check below keeps
                        // Dequeue from running on an empty queue.
                        while (stockCodeSimpleQuotes.Count > 0)
                        {
                            if (this.IsDisposed)
                            {
                                return;
                            }
                            KeyValuePair<string, ISimpleQuote> newestQuote;
                            lock (stockCodeSimpleQuotesLock)
                            {
                                if (stockCodeSimpleQuotes.Count == 0)
                                {
                                    break;
                                }
                                newestQuote = stockCodeSimpleQuotes.Dequeue();
                            }
                            if (this.InvokeRequired)// 这个异步线程里面执行比较耗时的运算，而最终调用的是在这个UI生成的线程里面。所以这里使用Invoke而不是直接调用。
                            {
                                // BeginInvoke posts the update to the UI thread and returns at
                                // once, so quotes reach UpdateNewestDataToChart in queue order
                                // without the worker waiting for each one.
                                this.BeginInvoke(new SubControlInvoke(UpdateNewestDataToChart), new object[] { newestQuote });
                            }
                            else
                            {
                                UpdateNewestDataToChart(newestQuote);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception ends this worker; quotes still queued wait until the next
                        // callback starts a new one.
                        Console.WriteLine(e.Message);
                    };

                });
                updateDataToQuoteChartThread.Start();
            }
            else if (updateDataToQuoteChartThread.ThreadState == System.Threading.ThreadState.Unstarted)
            {
                // Reached when a thread object exists but was never started.
                updateDataToQuoteChartThread.Start();
            }
            return 0;
        }


        #endregion
        /// <summary>
        /// 清除数据结合
        /// </summary>
        private void ClearDataCollection()
        {
            // Empties every per-stock list so that InitCommunication, which only appends, starts
            // from nothing. The queue is cleared under the lock because RecvSubStock may be
            // enqueuing at the same moment.
            trendUnitsToday.Clear();
            tradeVolumes.Clear();
            simpleQuotes.Clear();
            lastPrices.Clear();
            averagePrices.Clear();
            trendUnitsCollection.Clear();
            times.Clear();
            historyPreClosePrices.Clear();
            historyDates.Clear();
            tradedDates.Clear();
            superposedPreClosePrices.Clear();
            lock (stockCodeSimpleQuotesLock)
            {
                stockCodeSimpleQuotes.Clear();
            }
            superposedTrendUnitsCollection.Clear();
        }

        /// <summary>
        /// 过滤买卖盘集合和成交明细集合
        /// </summary>
        private void FilterOrderInfoAndDealInfo()
        {
            // Keeps only orders and deals for stockCode dated on currentTradingTime, so it must
            // run after InitCommunication sets that date. Both lists are replaced by new ones, so
            // a list got earlier from GetOrderInfos or GetDealInfos is no longer the chart's list.
            List<OrderInfo> newOrderInfos = new List<OrderInfo>();
            foreach (OrderInfo orderInfo in orderInfos)
            {
                if (orderInfo.StockCode != stockCode)
                {
                    continue;
                }
                if (orderInfo.OrderTime.Date != currentTradingTime.Date)
                {
                    continue;
                }
                newOrderInfos.Add(orderInfo);
            }
            orderInfos = newOrderInfos;
            List<DealInfo> newDealInfos = new List<DealInfo>();
            foreach (DealInfo dealInfo in dealInfos)
            {
                if (dealInfo.StockCode != stockCode)
                {
                    continue;
                }
                if (dealInfo.DealTime.Date != currentTradingTime.Date)
                {
                    continue;
                }
                newDealInfos.Add(dealInfo);
            }
            dealInfos = newDealInfos;
        }

        /// <summary>
        /// 通过十字光标所对应的点来找到对应的时间
        /// </summary>
        /// <param name="_crossCurveIndex"></param>
        /// <returns></returns>
        private DateTime CrossCurveIndexToDateTime(int _crossCurveIndex)
        {
            DateTime dt = new DateTime();
            // crossCurveTime is the Time of the TimeLine panel's first series at crossCurveIndex,
            // read as minutes into the session axis.
            int crossCurveTime = Convert.ToInt32(chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Time);
            // Each day takes totalMinuterCapacity + 1 indices. With a capacity of 240, index 300
            // lies in 241 to 481, so the second day, historyDates[1], is used at the session start
            // time. If no day matches, dt stays the default DateTime.
            for (int i = 1; i <= trendUnitsCollection.Count; i++)
            {
                if ((i - 1) * (totalMinuterCapacity + 1) <= _crossCurveIndex && _crossCurveIndex < i * (totalMinuterCapacity + 1))
                {
                    dt = new DateTime(historyDates[i - 1].Year, historyDates[i - 1].Month, historyDates[i - 1].Day, startAndEndTime.Value[0].Hour, startAndEndTime.Value[0].Minute, 0);
                    break;
                }
            }
            // middleTimes alternates trading segment and break lengths in minutes: even entries
            // are segments, odd entries breaks, 2 × breaks + 1 in all. The first segment gets 1
            // extra minute, counting the opening minute.
            List<int> middleTimes = new List<int>();
            DateTime beforeTime = startAndEndTime.Value[0];
            for (int i = 0; i < breakTimes.Count; i++)
            {
                int spanMinute = breakTimes[i].Key.Subtract(beforeTime).Hours * 60 + breakTimes[i].Key.Subtract(beforeTime).Minutes;
                int spanMinute1 = breakTimes[i].Value.Subtract(breakTimes[i].Key).Hours * 60 + breakTimes[i].Value.Subtract(breakTimes[i].Key).Minutes;
                if (i == 0)
                {
                    middleTimes.Add(spanMinute + 1);
                    middleTimes.Add(spanMinute1);
                }
                else
                {
                    middleTimes.Add(spanMinute);
                    middleTimes.Add(spanMinute1);
                }
                beforeTime = breakTimes[i].Value;

            }
            TimeSpan innerTime = new TimeSpan();
            innerTime = startAndEndTime.Value[1].Subtract(breakTimes[breakTimes.Count - 1].Value);
            middleTimes.Add(innerTime.Hours * 60 + innerTime.Minutes);
            // Breaks of 30 minutes or less count as trading time, as their filler minutes do on
            // the axis. For each longer break, hTimes gets the cumulative axis minute where it
            // starts and then its length; the last entry is the cumulative end. Segments of 120
            // and 120 minutes around a 90-minute break give {121, 90, 241}.
            List<int> hTimes = new List<int>();
            int hours = 0;
            for (int i = 0; i < middleTimes.Count; i++)
            {
                if (i % 2 != 1 || middleTimes[i] <= 30)
                {
                    hours += middleTimes[i];
                    if (i == middleTimes.Count - 1)
                    {
                        hTimes.Add(hours + (hTimes.Count == 0 ? 0 : hTimes[hTimes.Count - 2]));
                    }
                }
                else
                {
                    if (hTimes.Count == 0)
                    {
                        hTimes.Add(hours);
                    }
                    else
                    {
                        hTimes.Add(hours + hTimes[hTimes.Count - 2]);
                    }
                    hTimes.Add(middleTimes[i]);
                    hours = 0;
                }
            }
            // With no long break the axis minute is just the offset from the session start.
            if (hTimes.Count == 1)
            {
                dt = dt.AddMinutes(crossCurveTime);
            }
            // Skips segments whose next boundary is at or below crossCurveTime, then adds the axis
            // minute plus every long-break length before it. With {121, 90, 241}, minute 100 stays
            // 100 and minute 150 becomes 150 + 90 = 240 minutes after the session start.
            for (int i = 0; i < hTimes.Count - 2; i += 2)
            {
                if (i + 2 < hTimes.Count - 1 && crossCurveTime >= hTimes[i + 2])
                {
                    continue;
                }
                if (i == 0 && crossCurveTime < hTimes[i])
                {
                    dt = dt.AddMinutes(crossCurveTime);
                    break;
                }
                if (crossCurveTime == hTimes[i])
                {
                    dt = dt.AddMinutes(crossCurveTime);
                    for (int j = 0; j < i + 2; j++)
                    {
                        if (j % 2 == 1)
                        {
                            dt = dt.AddMinutes(hTimes[j]);
                        }
                    }
                    break;
                }
                dt = dt.AddMinutes(crossCurveTime);
                for (int j = 0; j < i + 2; j++)
                {
                    if (j % 2 == 1)
                    {
                        dt = dt.AddMinutes(hTimes[j]);
                    }
                }
                break;
            }
            return dt;
        }

        /// <summary>
        /// 初始化指标菜单
        /// </summary>
        private void InitIndicatorMenu()
        {
            // Rebuilds the menu from IndicatorIntroduction rows of category TimeLine, numbering
            // items from 0 in row order. The item named 分时量 starts selected with RootMenuName
            // Volume, which also becomes currentIndicatorName.
            int itemId = 0;
            string sql = String.Empty;
            indicatorMenuItems.Clear();
            string stockCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
            SQLiteDataHandler dataHandler = new SQLiteDataHandler("Quotation.db3", "12345678");

            sql = "Select Name From IndicatorIntroduction Where Category = 'TimeLine'";


            using (SQLiteDataReader dataReader = dataHandler.ExecuteReader(sql, null))
            {
                while (dataReader.Read())
                {
                    UseMenuItem useMenuItem = new UseMenuItem(Convert.ToString(dataReader[0]), false);
                    useMenuItem.RootMenuName = useMenuItem.MenuItemName;
                    useMenuItem.MenuItemID = itemId++;
                    if (useMenuItem.MenuItemName == "分时量")
                    {
                        useMenuItem.IsSelected = true;
                        selectedMenuItemID = useMenuItem.MenuItemID;
                        useMenuItem.RootMenuName = "Volume";
                        currentIndicatorName = useMenuItem.RootMenuName;
                    }
                    indicatorMenuItems.Add(useMenuItem);
                }
            }
        }
        private string GetChartPanelName(Point location)
        {
            // Returns the first panel whose rectangle holds the point, or null when it lies
            // outside all panels.
            string name = null;
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                if (chartPanel.RectPanel.Contains(location))
                {
                    name = chartPanel.PanelName;
                    break;
                }
            }
            return name;
        }

        public void AddOrderInfo(OrderInfo orderInfo)
        {
            orderInfos.Add(orderInfo);
        }
        public void ClearOrdrInfo()
        {
            orderInfos.Clear();
        }
        public List<OrderInfo> GetOrderInfos()
        {
            // Hands out the chart's own list, so a caller's changes to it show on the chart.
            return orderInfos;
        }
        public void AddDealInfo(DealInfo dealInfo)
        {
            dealInfos.Add(dealInfo);
        }
        public void ClearDealInfo()
        {
            dealInfos.Clear();
        }
        public List<DealInfo> GetDealInfos()
        {
            return dealInfos;
        }
        /// <summary>
        /// 请求的实时和历史的k线走势数据
        /// </summary>
        public void LoadQuoteData()
        {
            // InitStockInfo may set isWrongStockCode; then nothing is cleared or loaded and the
            // chart keeps its previous data.
            InitStockInfo();
            if (isWrongStockCode)
            {
                return;
            }
            ClearDataCollection();
            InitCommunication();
            InitIndicatorMenu();
            FilterOrderInfoAndDealInfo();
            UpdateChartElement();
            Refresh();
        }

        public override void Refresh()
        {
            // Axis range and marker regions are recomputed before base.Refresh repaints, so
            // painting and the hover tests in OnMouseMove use regions for the current data and
            // size.
            SetVisibleYAxisMaxAndMin();
            SetOrderInfoMarkRegion();
            SetDealInfoMarkRegion();
            this.Focus();
            base.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Drawn after base.OnPaint so the chart lies over what the base class paints.
            DrawTimeLineChart();
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A zero width or height is skipped so panels are never laid out with no room.
            if (this.Size.Width == 0 || this.Size.Height == 0)
            {
                return;
            }
            // Panels are stacked from the top in the order chartPanels.Values yields them, each
            // VerticalPercent percent of the height. At height 500, 60 and 40 percent give 300
            // pixels at top 0 and 200 at top 300; each height is rounded on its own, so the sum
            // can miss Height by a pixel.
            int _top = 0;
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                chartPanel.RectPanel = new Rectangle(new Point(0, _top), new Size(this.Width, Convert.ToInt32(chartPanel.VerticalPercent / 100D * this.Height)));
                _top += Convert.ToInt32(chartPanel.VerticalPercent / 100D * this.Height);
            }
            Refresh();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            //当面板上没有任何图形元素的时候，显示的鼠标需要与平时显示的鼠标一致
            KeyValuePair<Point, bool> crossCurveTemp = GetCrossCurvePoint();
            // The flag is true when the pointer is on the crosshair area; then the crosshair index
            // follows it and the series under it is marked as moused on.
            if (crossCurveTemp.Value)
            {
                isShowCrossCurve = true;
                crossCurveIndex = CrossCurveIndex;
                object selectedOrMousedOnSeries = JudgeSelectedAndMousedOnSeries(crossCurveIndex, crossCurveTemp.Key);
                if (selectedOrMousedOnSeries is CandleStickSeries)
                {
                    (selectedOrMousedOnSeries as CandleStickSeries).IsMousedOn = true;
                }
                else if (selectedOrMousedOnSeries is TrendLineSeries)
                {
                    (selectedOrMousedOnSeries as TrendLineSeries).IsMousedOn = true;
                }
                else if (selectedOrMousedOnSeries is ColumnSeries)
                {
                    (selectedOrMousedOnSeries as ColumnSeries).IsMousedOn = true;
                }
                // IsSelected on orders and deals tracks hover: only markers whose Region holds the
                // pointer are set.
                foreach (OrderInfo orderInfo in orderInfos)
                {
                    if (orderInfo.Region.Contains(crossCurveTemp.Key))
                    {
                        orderInfo.IsSelected = true;
                    }
                    else
                    {
                        orderInfo.IsSelected = false;
                    }
                }
                foreach (DealInfo dealInfo in dealInfos)
                {
                    if (dealInfo.Region.Contains(crossCurveTemp.Key))
                    {
                        dealInfo.IsSelected = true;
                    }
                    else
                    {
                        dealInfo.IsSelected = false;
                    }
                }
                // Redraws through DrawTimeLineChart rather than Refresh, so axis range and marker
                // regions are not recomputed on each move.
                DrawTimeLineChart();
            }
            else
            {
                // Off the crosshair area every series in every panel loses its moused-on mark.
                isShowCrossCurve = false;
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
                DrawTimeLineChart();
            }

        }
        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            KeyValuePair<Point, bool> crossCurveTemp = GetCrossCurvePoint();
            // Only single clicks on a chart with minute data loaded are handled; double clicks and
            // empty charts do nothing here.
            if (e.Clicks == 1 && trendUnitsToday != null && trendUnitsToday.Count != 0)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // A left click on the crosshair area selects the series under it and stops.
                    if (crossCurveTemp.Value)
                    {
                        isShowCrossCurve = true;
                        crossCurveIndex = CrossCurveIndex;
                        selectedObject = JudgeSelectedAndMousedOnSeries(crossCurveIndex, crossCurveTemp.Key);
                        if (selectedObject is TrendLineSeries)
                        {
                            (selectedObject as TrendLineSeries).IsSelected = true;
                        }
                        else if (selectedObject is ColumnSeries)
                        {
                            (selectedObject as ColumnSeries).IsSelected = true;
                        }
                        else if (selectedObject is CandleStickSeries)
                        {
                            (selectedObject as CandleStickSeries).IsSelected = true;
                        }
                        return;
                    }
                    else
                    {
                        //当在十字光标所在的线条之外的时候执行如下逻辑
                        isShowCrossCurve = false;

                        // Clicking the annotation's close box hides the left annotation and ends
                        // the click.
                        if (AnnotationClosingRectangle.Contains(crossCurveTemp.Key))
                        {
                            isShowLeftAnnotation = false;
                            return;
                        }
                        // Clicks inside the indicator menu panel first refresh that panel, then go
                        // to its click handler.
                        if (chartPanels.ContainsKey("IndicatorMenu"))
                        {
                            if (chartPanels["IndicatorMenu"].RectPanel.Contains(crossCurveTemp.Key))
                            {
                                UpdateIndicatorMenuPanel(chartPanels["IndicatorMenu"]);
                                OnMouseClickIndicatorMenuPanel(crossCurveTemp.Key);
                                return;
                            }
                        }

                    }
                }
                else
                {
                    // Any other button, right or middle, sets ContextMenuStrip items 0, 2 and 3 by
                    // index, so the strip needs at least four items. Item 0's text depends on
                    // whether OptionalStocks has a row whose 代码 equals StockID exactly; the value
                    // goes in as a parameter, not inside the SQL text.
                    string sql = "Select * From OptionalStocks Where 代码 = @stockId";//这儿的条件得用完全匹配，不然，可能会将有些多余的自选股给查找出来
                    SQLiteDataHandler dataHandler = new SQLiteDataHandler("Quotation.db3", "12345678");
                    List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                    parameters.Add(new SQLiteParameter("@stockId", correspondingStockCodeInfo.StockID));
                    using (SQLiteDataReader dataReader = dataHandler.ExecuteReader(sql, parameters))
                    {
                        if (!dataReader.HasRows)
                        {
                            //表明这个股票还未添加为自选股，所以菜单栏的文字应当显示加入自选股
                            this.ContextMenuStrip.Items[0].Text = "加入自选股";
                        }
                        else
                        {
                            this.ContextMenuStrip.Items[0].Text = "删除自选股";
                        }
                    }
                    string stockCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
                    // Item 2 is disabled when the hex code type starts with 1 and ends with 0, and
                    // enabled otherwise.
                    if (stockCodeType.StartsWith("1") && stockCodeType.Substring(stockCodeType.Length - 1, 1) == "0")
                    {
                        this.ContextMenuStrip.Items[2].Enabled = false;
                    }
                    else
                    {
                        this.ContextMenuStrip.Items[2].Enabled = true;
                    }
                    // Uses the base overload that takes only the Y coordinate; item 3 is disabled
                    // over the TimeLine, Volume and IndicatorMenu panels and enabled anywhere
                    // else.
                    switch (base.GetChartPanelName(crossCurveTemp.Key.Y))
                    {
                        case "TimeLine":
                        case "Volume":
                        case "IndicatorMenu":
                            this.ContextMenuStrip.Items[3].Enabled = false;
                            break;
                        default:
                            this.ContextMenuStrip.Items[3].Enabled = true;
                            break;
                    }
                }
            }
        }
    }
}
