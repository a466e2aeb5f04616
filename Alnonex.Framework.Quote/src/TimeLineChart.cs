/*
 * Draws and updates an intraday minute-price chart for one stock code. It loads prior closes and
 * daily history and turns a minute trend list into parallel price, average, volume and turnover
 * series. LoadQuoteData hooks the market-data events, clears every collection, reloads data,
 * builds the indicator menu from a local SQLite table and keeps only today's orders and deals.
 * Trend answers rebuild the series on the UI thread, and pre-close answers set the shared
 * previous-quote baseline. Minute pushes fill skipped minutes and queue quotes that are drained on
 * the UI thread. Collections are changed and drawn under refresh_lock, with draw_lock taken inside
 * it for the background.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;
using System.Threading;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.StockInfo;
using AddIns_Global_View;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Linq.Expressions;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 分时图
    /// </summary>
    public partial class TimeLineChart : QuoteChart
    {


        /// <summary>
        /// Win32 import that moves the mouse cursor to the given screen coordinates.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetCursorPos(int x, int y);

        /// <summary>
        /// 初始化原始数据数据
        /// </summary>
        private void InitCommunication()
        {
            // Records this chart's stock code in the shared GlobalData state before any market
            // data is requested.
            GlobalData.Sbtimelinestock = stockCode;

            // The market string is derived from the code's market type and is passed to the daily
            // K-line and trend requests below.
            string market = GlobalData.getStrMarket(GlobalData.getMarketType(stockCode));

            //得到前收盘价
            preClosePrice = GlobalData.getPreCloseData(stockCode);

            //交易日
            uint tradeDate = GlobalData.getTradeDate(correspondingStockCodeInfo.MarketType);
            // The trade date arrives as an eight-digit year-month-day number, split by substring
            // into 4, 2 and 2 digits; zero means no date is known, and the local calendar date is
            // used instead.
            if (tradeDate != 0)
            {
                string strdate = Convert.ToString(tradeDate);
                currentTradingTime = new DateTime(Convert.ToInt32(strdate.Substring(0, 4)), Convert.ToInt32(strdate.Substring(4, 2)), Convert.ToInt32(strdate.Substring(6, 2)));
            }
            else
            {
                currentTradingTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            }

            // Caps how many daily bars are read; a shorter list ends the loop early through the
            // break below.
            int count_ = 10;
            List<Kline> kLineItemList = GlobalData.getKLineInfoByRange(stockCode, market, RequestNo.H5SDK_ENUM_PEROID_DAY, "", false);
            // With no daily bars nothing further is loaded, so the trend series and the
            // subscription below are skipped.
            if (kLineItemList == null) return;

            // At most 10 daily bars (today the last) are read, in the order the list returns them.
            // Their dates go to tradedDates and their closes to historyPreClosePrices.
            for (int i = 0; i < count_; i++)
            {
                if (i >= kLineItemList.Count) break;
                string sztime = Convert.ToString(kLineItemList[i].Time);

                // Each bar's Time is parsed the same way as the trade date, as year, month and day
                // digits.
                tradedDates.Add(new DateTime(Convert.ToInt32(sztime.Substring(0, 4)), Convert.ToInt32(sztime.Substring(4, 2)), Convert.ToInt32(sztime.Substring(6, 2))));
                //历史前收盘价
                historyPreClosePrices.Add(kLineItemList[i].ClosePrice);
            }

            // historyDates gets only the current trading day here; CrossCurveIndexToDateTime uses
            // it to pick the base date of a chart point.
            historyDates.Add(currentTradingTime);


            //分时数据
            List<TrendUnitEx> ltTrendInfo = null;

            //异步获取大的分时数据
            GlobalData.AsyngetTrendUnitInfo(stockCode, market);


            if (ltTrendInfo == null) return;

            //分时数据个数
            uint iCount = (uint)ltTrendInfo.Count;
            // Index of the newest minute; the uint arithmetic means an empty list would wrap this
            // to uint.MaxValue.
            currentMinuter = iCount - 1;



            //时间区间数
            int rangeCount = 0;

            // Finds how many session breaks the received minutes have passed. If there are no more
            // minutes than the first capacity entry, the count stays 0. Otherwise it is i+1 for
            // the first pair where capacity[i] < count <= capacity[i+1]. With capacities 120 and
            // 240, 150 minutes give 1. A count above every pair also leaves 0.
            for (int i = 0; i < intervalMinuterCapacity.Length - 1; i++)
            {
                if (i == 0 && iCount <= intervalMinuterCapacity[i])
                {
                    break;
                }
                else if (iCount > intervalMinuterCapacity[i] && iCount <= intervalMinuterCapacity[i + 1])
                {
                    rangeCount = i + 1;
                    break;
                }
            }

            //此交易时间区间是否需要添加额外的点数
            bool[] isAddExtraPointArray = new bool[rangeCount];

            for (int i = 0; i < rangeCount; i++)
            {
                DateTime starttime = breakTimes[i].Key;
                DateTime endtime = breakTimes[i].Value;

                // Break length in minutes from the Hours and Minutes parts of the span; breaks
                // under 30 minutes are padded with flat points so the line keeps one slot per
                // clock minute.
                int minutes = endtime.Subtract(starttime).Hours * 60 + endtime.Subtract(starttime).Minutes;

                if (minutes < 30) isAddExtraPointArray[i] = true;
                else isAddExtraPointArray[i] = false;
            }

            ulong lastDealVolumeAhead = 0;
            // Walks the minutes in order, inserting filler points just before the first minute
            // after each short break that has been passed.
            for (int n = 0; n < iCount; n++)
            {
                TrendUnitEx item = ltTrendInfo[n];
                for (int j = 0; j <= rangeCount; j++)  //要添加额外点个数
                {
                    // Fires only at index capacity[j-1]+1, the first minute after break j-1, and
                    // only for breaks marked short above.
                    if (j != 0 && n == intervalMinuterCapacity[j - 1] + 1 && isAddExtraPointArray[j - 1]) //后一块交易区间起点
                    {
                        DateTime starttime = breakTimes[j - 1].Key;
                        DateTime endtime = breakTimes[j - 1].Value;

                        int minutes = endtime.Subtract(starttime).Hours * 60 + endtime.Subtract(starttime).Minutes;

                        for (int k = 0; k < minutes; k++)
                        {
                            TrendUnitEx it = new TrendUnitEx();
                            // Each filler copies the last stored price and average and carries
                            // zero volume, so the line stays flat across the break. A filler needs
                            // a point already in trendUnitsToday, which holds when a break comes
                            // after the first minute.
                            it.LastPrice = trendUnitsToday[trendUnitsToday.Count - 1].LastPrice;
                            it.AveragePrice = trendUnitsToday[trendUnitsToday.Count - 1].AveragePrice;
                            it.DealVolume = 0;

                            trendUnitsToday.Add(it);
                            lastPrices.Add(it.LastPrice);
                            averagePrices.Add(it.AveragePrice);

                            //成交量设置为0
                            tradeVolumes.Add(0);

                        }
                    }
                }

                // times gets one entry per received minute only, so filler points make it shorter
                // than the price and volume lists.
                times.Add(Convert.ToUInt64(n));

                trendUnitsToday.Add(item);
                lastPrices.Add(item.LastPrice);
                averagePrices.Add(item.AveragePrice);


          
                // DealVolume is cumulative for the day, so the bar for each minute is the
                // difference from the previous minute: cumulative 100 then 250 gives bars of 100
                // and 150.
                tradeVolumes.Add((decimal)(item.DealVolume - lastDealVolumeAhead));
                lastDealVolumeAhead = item.DealVolume;

               

                          
                // The newest minute's cumulative volume becomes currentVolume.
                if (n == iCount - 1) currentVolume = item.DealVolume;

            }

          

            //添加分时数据
            trendUnitsCollection.Add(trendUnitsToday);


            //订阅品种
            List<string> sz = new List<string>();
            sz.Add(stockCode);
            // Subscribes to pushes for this code once the history is loaded; those pushes arrive
            // in AsynTime_SendSuccess.
            GlobalData.subscribeCodes(sz);

        }

        /// <summary>
        /// Empties every per-stock collection, including superposed data and the pending push
        /// queue. Callers hold refresh_lock around it, so a redraw never sees half-cleared lists.
        /// </summary>
        private void ClearDataCollection()
        {
            trendUnitsToday.Clear();
            tradeVolumes.Clear();
            tradebalances.Clear();
            simpleQuotes.Clear();

            lastPrices.Clear();
            averagePrices.Clear();
            trendUnitsCollection.Clear();

            times.Clear();

            historyPreClosePrices.Clear();

            historyDates.Clear();
            tradedDates.Clear();
            superposedPreClosePrices.Clear();


            stockCodeSimpleQuotes.Clear();
            superposedTrendUnitsCollection.Clear();
        }


        /// <summary>
        /// 过滤委托信息和成交信息，只显示当前品种和交易日的委托和成交。
        /// </summary>
        private void FilterOrderInfoAndDealInfo()
        {
            //过滤委托信息
            List<OrderInfo> filterOrderInfos = new List<OrderInfo>();

            // Keeps an order only if both its stock code and its calendar date match the current
            // code and currentTradingTime. This needs to run after the trading date has been set.
            foreach (OrderInfo orderInfo in orderInfos)
            {
                if (orderInfo.StockCode != stockCode || orderInfo.OrderTime.Date != currentTradingTime.Date) continue;
                filterOrderInfos.Add(orderInfo);
            }

            // The field is replaced by a new list, so any list obtained earlier from GetOrderInfos
            // no longer follows later changes.
            orderInfos = filterOrderInfos;

            //过滤成交信息
            List<DealInfo> filterDealInfos = new List<DealInfo>();

            foreach (DealInfo dealInfo in dealInfos)
            {
                if (dealInfo.StockCode != stockCode || dealInfo.DealTime.Date != currentTradingTime.Date) continue;
                filterDealInfos.Add(dealInfo);
            }

            // Same replacement for deals; a list returned earlier by GetDealInfos keeps the old
            // entries.
            dealInfos = filterDealInfos;
        }

        /// <summary>
        /// 跨度线索引转换到日期
        /// </summary>
        /// <param name="_crossCurveIndex">跨度线索引</param>
        /// <returns>日期</returns>
        private DateTime CrossCurveIndexToDateTime(int _crossCurveIndex)
        {
            // Both start as DateTime.MinValue and stay so if the index falls in no day block
            // below.
            DateTime basicTime = new DateTime();
            DateTime conrectTime = new DateTime();

            // Minute offset of the point under the cross curve, read from the first trend-line
            // series of the TimeLine panel.
            int time = Convert.ToInt32(chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Time);

            //基本时间
            for (int n = 1; n <= trendUnitsCollection.Count; n++)
            {
                // Each day takes totalMinuterCapacity+1 slots. Day n covers indexes (n-1)*(cap+1)
                // up to n*(cap+1)-1, so with cap 240 index 300 falls in day 2. The base is that
                // day's date at the session start time.
                if ((n - 1) * (totalMinuterCapacity + 1) <= _crossCurveIndex && _crossCurveIndex < n * (totalMinuterCapacity + 1))
                {
                    basicTime = new DateTime(historyDates[n - 1].Year, historyDates[n - 1].Month, historyDates[n - 1].Day, startAndEndTime.Value[0].Hour, startAndEndTime.Value[0].Minute, 0);
                    conrectTime = basicTime;
                    break;
                }
            }

            //区间分钟数
            List<int> intervalMinuters = new List<int>();

            // Builds alternating segment lengths: even entries are trading minutes and odd entries
            // are break minutes, ending with the span from the last break's end to session end.
            // The first trading segment gets one extra minute.
            DateTime tempStartTime = startAndEndTime.Value[0];

            for (int i = 0; i < breakTimes.Count; i++)
            {
                int firsttp_start = breakTimes[i].Key.Subtract(tempStartTime).Hours * 60 + breakTimes[i].Key.Subtract(tempStartTime).Minutes;
                int secondttp_start = breakTimes[i].Value.Subtract(breakTimes[i].Key).Hours * 60 + breakTimes[i].Value.Subtract(breakTimes[i].Key).Minutes;
                if(i==0)
                intervalMinuters.Add(firsttp_start + 1);
                else
                intervalMinuters.Add(firsttp_start);
                intervalMinuters.Add(secondttp_start);
                tempStartTime = breakTimes[i].Value;
            }
            // The closing segment counts from the end of the last break to the session end time.
            TimeSpan time_latest = startAndEndTime.Value[1].Subtract(breakTimes[breakTimes.Count - 1].Value);
            intervalMinuters.Add(time_latest.Hours * 60 + time_latest.Minutes);


            //区间时间
            int beforeTime = 0;

            List<int> intervalTimes = new List<int>();

            for (int i = 0; i < intervalMinuters.Count; i++)
            {

                // Breaks over 30 minutes become boundaries. Each one pushes the running trading
                // total, which is the accumulated minutes plus the total stored two entries back,
                // and then the break length. Trading segments and shorter breaks only add to
                // beforeTime. With a 9:30 start, an 11:30-13:00 break and a 15:00 end, segments
                // 121, 90 and 120 give intervalTimes 121, 90 and 241.
                if (i % 2 == 1 && intervalMinuters[i] > 30)
                {
                    if (intervalTimes.Count == 0)
                    {
                        intervalTimes.Add(beforeTime);
                    }
                    else
                    {
                        intervalTimes.Add(beforeTime + intervalTimes[intervalTimes.Count - 2]);
                 
                    }
                    
                
                    
                    intervalTimes.Add(intervalMinuters[i]);
                    
                    

                    beforeTime = 0;

                }
                else
                {
                    beforeTime += intervalMinuters[i];
                    // At the last segment the final running total is appended, so the list ends
                    // with the session's total trading minutes.
                    if (i == intervalMinuters.Count - 1)
                        intervalTimes.Add(beforeTime + intervalTimes[intervalTimes.Count - 2]);
                }

              
                
                
            }



 

            // Checks the offset against each cumulative total in turn. With totals 121, 90 and 241
            // and a 9:30 base, offset 60 lands at 10:30. Offset 121 adds the 90-minute break to
            // reach 13:01. Offset 150 gives 9:30 + 150 + 90 = 13:30.
            for (int i = 0; i < intervalTimes.Count - 2; i += 2)
            {
                if (i == 0 && time < intervalTimes[i])
                {
                    conrectTime = conrectTime.AddMinutes(time);
                    break;
                }
                else if (time == intervalTimes[i])
                {
                    conrectTime = conrectTime.AddMinutes(time);
                    for (int j = 0; j < i + 2; j++)
                    {
                        // Odd entries are long-break lengths; each break up to this boundary is
                        // added so that clock time skips over it.
                        if (j % 2 == 1)
                            conrectTime = conrectTime.AddMinutes(intervalTimes[j]);
                    }
                    break;
                }
                else if (intervalTimes.Count > i + 2 && time > intervalTimes[i + 2])
                {
                    conrectTime = conrectTime.AddMinutes(time);
                    for (int j = 0; j < i + 2; j++)
                    {
                        if (j % 2 == 1)
                            conrectTime = conrectTime.AddMinutes(intervalTimes[j]);
                    }
                }
                else
                {
                    conrectTime = conrectTime.AddMinutes(time);
                    for (int j = 0; j < i + 2; j++)
                    {
                        if (j % 2 == 1)
                            conrectTime = conrectTime.AddMinutes(intervalTimes[j]);
                    }
                    break;
                }
                // Reached only by the branch that does not break, and it resets the time so the
                // next boundary pair starts again from the day's base.
                conrectTime = basicTime;

            }


            return conrectTime;
        }

        /// <summary>
        /// 初始化指标菜单
        /// </summary>
        private void InitIndicatorMenu()
        {
            int id = 0;
            String sql = String.Empty;
            indicatorMenuItems.Clear();
            // Opens the local Quotation.db3 database that holds the indicator catalogue.
            SQLiteDataHandler sqlServer = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD_PLACEHOLDER");
            {
               
                //从数据库查询目前可用指标
                

                sql = "Select Name From IndicatorIntroduction Where Category = 'TimeLine'";
                using (System.Data.SQLite.SQLiteDataReader reader = sqlServer.ExecuteReader(sql, null))
                {
                    // Menu IDs are given in row order starting at 0, so they depend on the order
                    // the query returns rows.
                    while (reader.Read())
                    {
                        UseMenuItem item = new UseMenuItem(Convert.ToString(reader[0]), false);
                        item.RootMenuName = item.MenuItemName;
                        item.MenuItemID = id++;
                        // The time-volume indicator is preselected. Its root name becomes
                        // "Volume", which is also stored as the current indicator name.
                        if (item.MenuItemName == "分时量")
                        {
                            item.IsSelected = true;
                            selectedMenuItemID = item.MenuItemID;
                            item.RootMenuName = "Volume";
                            currentIndicatorName = item.RootMenuName;
                        }

                 
                        indicatorMenuItems.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// 判断鼠标移动范围在哪个图形面板区域中
        /// </summary>
        /// <param name="location">鼠标位置</param>
        /// <returns>面板区域名称</returns>
        private string GetChartPanelName(Point location)
        {
            string chartPanelName = null;

            // Returns the first panel whose rectangle holds the point, in dictionary value order,
            // or null when the point is outside every panel.
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                if (chartPanel.RectPanel.Contains(location))
                {
                    chartPanelName = chartPanel.PanelName;
                    break;
                }
            }

            return chartPanelName;
        }


        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 添加委托信息
        /// </summary>
        /// <param name="orderInfo">委托信息</param>
        public void AddOrderInfo(OrderInfo orderInfo)
        {
            // Orders added here are dropped by FilterOrderInfoAndDealInfo unless they match the
            // current code and trading day.
            orderInfos.Add(orderInfo);
        }

        /// <summary>
        /// 清除委托信息
        /// </summary>
        public void ClearOrdrInfo()
        {
            orderInfos.Clear();
        }

        /// <summary>
        /// 获取委托信息
        /// </summary>
        /// <returns>委托信息</returns>
        public List<OrderInfo> GetOrderInfos()
        {
            // Returns the list itself, so changes made by the caller reach the chart until the
            // next filter replaces it.
            return orderInfos;
        }

        /// <summary>
        /// 添加成交信息
        /// </summary>
        /// <param name="dealInfo">成交信息</param>
        public void AddDealInfo(DealInfo dealInfo)
        {
            dealInfos.Add(dealInfo);
        }

        /// <summary>
        /// 清除成交信息
        /// </summary>
        public void ClearDealInfo()
        {
            dealInfos.Clear();
        }

        /// <summary>
        /// 获取成交信息
        /// </summary>
        /// <returns>成交信息</returns>
        public List<DealInfo> GetDealInfos()
        {
            // Returns the list itself rather than a copy.
            return dealInfos;
        }

        /// <summary>
        /// Each handler is removed before it is added, so calling this more than once leaves one
        /// registration per event, because delegates on the same target and method compare equal.
        /// </summary>
        public void LoadQuoteData()
        {
            //订阅分钟变化的通知
            Subscribe.CallBackEventTime -= new Action<QuoteData>(AsynTime_SendSuccess);
            Subscribe.CallBackEventTime += new Action<QuoteData>(AsynTime_SendSuccess);


            //主推消息初始化分时成功
            SdkCallback.CallTimeInitEvent -= new EventHandler(InitTime_Success);
            SdkCallback.CallTimeInitEvent += new EventHandler(InitTime_Success);

            //评测消息返回得到分时，为了绘图数据初始化

            AnswerProcess.AnswerTimeList -= new Action<List<TrendUnitEx>>(AnsyTime_Success);
            AnswerProcess.AnswerTimeList += new Action<List<TrendUnitEx>>(AnsyTime_Success);

            AnswerProcess.AnswerQuotePreClose -= new Action<List<QuoteData>>(AnsyPreClose_Success);
            AnswerProcess.AnswerQuotePreClose += new Action<List<QuoteData>>(AnsyPreClose_Success);
           
            
            InitStockInfo();
            // An unrecognised code stops loading before any collection is cleared.
            if (isWrongStockCode) return;

            // Only the clear is under refresh_lock; the loading, menu and filter steps after it
            // run outside the lock.
            lock (refresh_lock) ClearDataCollection();
            InitCommunication();
            
           
            InitIndicatorMenu();
            FilterOrderInfoAndDealInfo();

          
            UpdateChartElement();
            Refresh();


            
            
        }

      
        /// <summary>
        /// Handles one pushed minute quote. It drops quotes for other codes and stale minutes. For
        /// a gap of two or more minutes it makes quotes for the skipped ones from the stored
        /// previous quote. All quotes are queued in order and drained on the UI thread into
        /// UpdateNewestDataToChart. Any exception is written to the SDK log.
        /// </summary>
        private void AsynTime_SendSuccess(QuoteData sender)
        {
            try
            {
           
                string str = "主推分钟3:" + sender.StockID + " " + sender.mins + "" ?? "";
                GlobalData.WriteLogToFile(str);
                QuoteData beforedata = null;
                if (sender != null)
                {
                    string sceuitycode = sender.StockID;

                    // Pushes for other codes end here, so the superposed-code check below only
                    // runs for this chart's own code.
                    if (!sceuitycode.Equals(stockCode)) return;

                    //叠加数据
                    bool isSuperpose = false;
                    foreach (KeyValuePair<StockCodeInfo, List<decimal>> pair in superposedPreClosePrices)
                    {
                        if (pair.Key.StockID == sceuitycode)
                        {
                            isSuperpose = true;
                            break;
                        }
                    }
                    str = "主推分钟4:" + sender.StockID + " " + sender.mins + "" ?? "";
                    GlobalData.WriteLogToFile(str);
                    if (sceuitycode != stockCode && !isSuperpose) return;

                    if (this.IsDisposed) return;
                    SimpleQuoteData simpleQuote = getSimpleQuote(sender);

                    if (simpleQuote == null) return;
                    str = "主推分钟5:" + sender.StockID + " " + sender.mins + "" ?? "";
                    GlobalData.WriteLogToFile(str);

                    str = "上一交易分钟数:" + sender.StockID + " " + GlobalData.CurrentMinute + "" ?? "";
                    GlobalData.WriteLogToFile(str);
                    str = "当前交易分钟数:" + sender.StockID + " " + sender.mins + "" ?? "";
                    GlobalData.WriteLogToFile(str);

                

                    lock (refresh_lock)
                    {
                        List<SimpleQuoteData> Addsimpletemp = new List<SimpleQuoteData>();
                        // A minute older than the last handled one is ignored; the same minute
                        // passes and updates the current bar.
                        if (GlobalData.CurrentMinute > sender.mins)
                            return;
                        // The gap is filled with sender.mins - CurrentMinute - 1 quotes. Going
                        // from minute 5 to 8 makes two, for minutes 6 and 7, each copying the
                        // previous quote's values. The stored previous quote object itself is
                        // moved forward one minute at a time.
                        if (sender.mins - GlobalData.CurrentMinute >= 2) //两个分钟不连续，说明中间缺一个分钟数据。需要做相应的插值
                        {
                            for (uint i = 0; i < sender.mins - GlobalData.CurrentMinute - 1; i++)
                            {
                                beforedata = GlobalData.beforeData;
                                beforedata.mins = GlobalData.beforeData.mins + 1;
                                Addsimpletemp.Add(getSimpleQuote(beforedata));
                                GlobalData.beforeData = beforedata;
                                beforedata = null;
                            }
                        }
                       
                        // The new minute and quote become the baseline for the next push's gap
                        // check; AnsyPreClose_Success sets the first baseline.
                        GlobalData.CurrentMinute = sender.mins;
                        GlobalData.beforeData = sender;
                        if (Addsimpletemp != null)
                        {
                            if (Addsimpletemp.Count > 0)
                            {
                                for (int i = 0; i < Addsimpletemp.Count; i++)
                                {
                                    stockCodeSimpleQuotes.Enqueue(new KeyValuePair<string, SimpleQuoteData>(sceuitycode, Addsimpletemp[i]));

                                }
                            }
                        }

                        // Filled minutes are queued before the real quote, so the chart gets them
                        // in time order.
                        stockCodeSimpleQuotes.Enqueue(new KeyValuePair<string, SimpleQuoteData>(sceuitycode, simpleQuote));
                    }

                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        // Hands off to a pool thread, which then marshals the drain onto the UI
                        // thread with BeginInvoke. Handle and disposal checks are repeated at each
                        // hop, because the form can close in between.
                        ThreadPool.QueueUserWorkItem(o =>
                        {
                            if (this.IsHandleCreated && !this.IsDisposed)
                            {
                                this.BeginInvoke(new Action(() =>
                                {
                                    if (this.IsHandleCreated && !this.IsDisposed)
                                    {
                                        if (stockCodeSimpleQuotes == null || stockCodeSimpleQuotes.Count == 0 || this.IsDisposed) return;
                                        lock (refresh_lock)
                                        {
                                            // The whole queue is drained under refresh_lock, which
                                            // may include quotes queued by later pushes. Inside
                                            // the marshalled delegate the call is usually direct,
                                            // since the UI thread does not need Invoke.
                                            while (stockCodeSimpleQuotes.Count > 0 && !this.IsDisposed)
                                            {
                                                if (this.InvokeRequired)
                                                    this.BeginInvoke(new SubControlInvoke(UpdateNewestDataToChart), stockCodeSimpleQuotes.Dequeue());
                                                else UpdateNewestDataToChart(stockCodeSimpleQuotes.Dequeue());
                                            }
                                        }
                                    }
                                }));
                            }
                        }
                        );
                    }
                   
                }
            }
            catch (Exception ex)
            {
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(ex.ToString());

            }
        }


        /// <summary>
        /// Runs the full reload under refresh_lock, then sets the visible Y range and the order and
        /// deal mark regions. No redraw is requested here.
        /// </summary>
        private void InitTime_Success(object sender, EventArgs e)
        {
            lock (refresh_lock)
            {
            InitStockInfo();
            if (isWrongStockCode) return;

            ClearDataCollection();
            InitCommunication();
            InitIndicatorMenu();
            FilterOrderInfoAndDealInfo();


            UpdateChartElement();

          
                SetVisibleYAxisMaxAndMin();
                SetOrderInfoMarkRegion();
                SetDealInfoMarkRegion();
            }
          

          

        }

        /// <summary>
        /// Rebuilds the series from a trend answer using the same steps as InitCommunication. Zero
        /// prices are replaced by the pre-close price, and turnover per minute is also kept. If the
        /// handle does not exist yet, the answer is dropped.
        /// </summary>
        private void AnsyTime_Success(List<TrendUnitEx> sender)
        {
            // answers come on a pool thread
            if (this.InvokeRequired)
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                    this.BeginInvoke(new Action<List<TrendUnitEx>>(AnsyTime_Success), sender);
                return;
            }
               // Everything below, including ClearDataCollection, runs under refresh_lock, so a
               // draw never sees the lists mid-rebuild.
               lock (refresh_lock)
            {
                InitStockInfo();

                if (isWrongStockCode) return;

                GlobalData.Sbtimelinestock = stockCode;
        
            List<TrendUnitEx> ltTrendInfo = sender;


            //交易日
            uint tradeDate = GlobalData.getTradeDate(correspondingStockCodeInfo.MarketType);

            string market = GlobalData.getStrMarket(GlobalData.getMarketType(stockCode));

            // Collections are cleared only after the trade date and market have been read, and
            // before the history is re-added.
            ClearDataCollection();

            if (tradeDate != 0)
            {
                string strdate = Convert.ToString(tradeDate);
                currentTradingTime = new DateTime(Convert.ToInt32(strdate.Substring(0, 4)), Convert.ToInt32(strdate.Substring(4, 2)), Convert.ToInt32(strdate.Substring(6, 2)));
            }
            else
            {
                currentTradingTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            }

            int count_ = 10;
            List<Kline> kLineItemList = GlobalData.getKLineInfoByRange(stockCode, market, RequestNo.H5SDK_ENUM_PEROID_DAY, "", false);
            // Returning here leaves the collections cleared and skips the subscription and redraw.
            if (kLineItemList == null) return;

            for (int i = 0; i < count_; i++)
            {
                if (i >= kLineItemList.Count) break;
                string sztime = Convert.ToString(kLineItemList[i].Time);

                tradedDates.Add(new DateTime(Convert.ToInt32(sztime.Substring(0, 4)), Convert.ToInt32(sztime.Substring(4, 2)), Convert.ToInt32(sztime.Substring(6, 2))));
                //历史前收盘价
                historyPreClosePrices.Add(kLineItemList[i].ClosePrice);
            }

            historyDates.Add(currentTradingTime);

            uint iCount = (uint)ltTrendInfo.Count;
            currentMinuter = iCount - 1;

            //时间区间数
            int rangeCount = 0;

            for (int i = 0; i < intervalMinuterCapacity.Length - 1; i++)
            {
                if (i == 0 && iCount <= intervalMinuterCapacity[i])
                {
                    break;
                }
                else if (iCount > intervalMinuterCapacity[i] && iCount <= intervalMinuterCapacity[i + 1])
                {
                    rangeCount = i + 1;
                    break;
                }
            }

            //此交易时间区间是否需要添加额外的点数
            bool[] isAddExtraPointArray = new bool[rangeCount];

            for (int i = 0; i < rangeCount; i++)
            {
                DateTime starttime = breakTimes[i].Key;
                DateTime endtime = breakTimes[i].Value;

                int minutes = endtime.Subtract(starttime).Hours * 60 + endtime.Subtract(starttime).Minutes;

                if (minutes < 30) isAddExtraPointArray[i] = true;
                else isAddExtraPointArray[i] = false;
            }

            ulong lastDealVolumeAhead = 0;
            decimal lastDealbalanceAhead = 0;
            for (int n = 0; n < iCount; n++)
            {
                TrendUnitEx item = ltTrendInfo[n];
                // A zero price or average means no trade yet; preClosePrice, as set by the last
                // InitCommunication, keeps the line at the previous close.
                if (item.LastPrice == 0) item.LastPrice = preClosePrice;
                if (item.AveragePrice == 0) item.AveragePrice = preClosePrice;

                for (int j = 0; j <= rangeCount; j++)  //要添加额外点个数
                {
                    if (j != 0 && n == intervalMinuterCapacity[j - 1] + 1 && isAddExtraPointArray[j - 1]) //后一块交易区间起点
                    {
                        DateTime starttime = breakTimes[j - 1].Key;
                        DateTime endtime = breakTimes[j - 1].Value;

                        int minutes = endtime.Subtract(starttime).Hours * 60 + endtime.Subtract(starttime).Minutes;

                        for (int k = 0; k < minutes; k++)
                        {
                            TrendUnitEx it = new TrendUnitEx();
                            it.LastPrice = trendUnitsToday[trendUnitsToday.Count - 1].LastPrice;
                            it.AveragePrice = trendUnitsToday[trendUnitsToday.Count - 1].AveragePrice;
                            it.DealVolume = 0;

                            trendUnitsToday.Add(it);
                            lastPrices.Add(it.LastPrice);
                            averagePrices.Add(it.AveragePrice);

                            //成交量设置为0
                            tradeVolumes.Add(0);
                            // Filler points also get zero turnover, so tradebalances stays in step
                            // with tradeVolumes here.
                            tradebalances.Add(0);
                        }
                    }
                }

                times.Add(Convert.ToUInt64(n));

                trendUnitsToday.Add(item);
                lastPrices.Add(item.LastPrice);
                averagePrices.Add(item.AveragePrice);
                tradeVolumes.Add((decimal)(item.DealVolume - lastDealVolumeAhead));
                lastDealVolumeAhead = item.DealVolume;

                // DealBalance is cumulative like DealVolume, so each minute's turnover is its
                // difference from the previous minute.
                tradebalances.Add(item.DealBalance - lastDealbalanceAhead);
                lastDealbalanceAhead = item.DealBalance;

                     if (n == iCount - 1)
                    {
                        currentVolume = item.DealVolume;
                        // The newest minute's cumulative turnover is kept alongside currentVolume.
                        currentTurnoverFS = item.DealBalance;
                    }
            }



            //添加分时数据
            trendUnitsCollection.Add(trendUnitsToday);

                //订阅品种
                List<string> sz1 = new List<string>();
                sz1.Add(stockCode);
                GlobalData.subscribeCodes(sz1);
            InitIndicatorMenu();
            FilterOrderInfoAndDealInfo();

                UpdateChartElement();
                // Called from the UI thread, this BeginInvoke runs after the current handler
                // returns, so refresh_lock has been released by then.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                        {
                            if (selectedMenuItemIDMy == -1 || selectedMenuItemIDMy == 0) //-1 为切换的新品种， 0为切换到分时图
                            {
                                SetVisibleYAxisMaxAndMin();
                                SetOrderInfoMarkRegion();
                                SetDealInfoMarkRegion();
                            }
                            else  //只刷新。 不重新设置主图坐标
                            {
                                // Other menu selections refresh the selected indicator without
                                // resetting the main chart's axis.
                                clickIndic();
                            }
                            this.Focus();

                            // Calls the base Refresh directly instead of this class's version.
                            base.Refresh();
                        }
                    }));
                }

            }
        }

        private void isInitCou()
        {
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                {
                    if (columnSeries.ColumnPoints.Count == 0) continue;

                    switch (columnSeries.ColumnName)
                    {
                        case "MACDFS":
                            {
                                for (int i = 0; i < columnSeries.ColumnPoints.Count; i++)
                                {
                                    decimal ipV0 = columnSeries.ColumnPoints[i].Data;
                                }
                            }
                            break;
                        default:
                            continue;
                    }
                }
            }
        }
        /// <summary>
        /// 异步信息关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AsynTimeCloseForm_SendSuccess(object sender, EventArgs e)
        {
            // Closes the shared info form only while the global flag says it is shown, and then
            // clears the flag.
            if (TimeAndKLineInfoForm != null && GlobalData.isShowTimeInfoForm)
            {
                TimeAndKLineInfoForm.Close();
                GlobalData.isShowTimeInfoForm = false;
            }
        }
        /// <summary>
        /// 隐藏信息页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AsynTimeHideForm_SendSuccess(object sender, EventArgs e)
        {
            // Only clears TopMost; the form stays open and the shown flag is unchanged.
            if (TimeAndKLineInfoForm != null && GlobalData.isShowTimeInfoForm)
            {
                TimeAndKLineInfoForm.TopMost = false;
            }
        }

        /// <summary>
        /// Uses the first quote of a pre-close answer as the baseline for push handling. Setting
        /// CurrentMinute and beforeData here lets the first pushed minute's gap be measured and
        /// filled. Empty or null input changes nothing.
        /// </summary>
        private void AnsyPreClose_Success(List<QuoteData> sender)
        {
            if (sender == null || sender.Count == 0) return;
            QuoteData data = sender[0];
            if (data == null) return;
            GlobalData.Firstlast = data.last;
            GlobalData.beforeData = data;
            GlobalData.CurrentMinute = data.mins;

        }



        /// <summary>
        /// 获取简单的主推信息
        /// </summary>
        /// <param name="quote">响应消息</param>
        /// <returns>主推内容</returns>
        private SimpleQuoteData getSimpleQuote(QuoteData quote)
        {
            SimpleQuoteData simpleQuote = new SimpleQuoteData();

            simpleQuote.StockID = quote.StockID;
            // A zero last price means no trade yet, and the chart's pre-close price is shown
            // instead.
            if (quote.last == 0)
            {
                simpleQuote.LastPrice = preClosePrice;
            }
            else
            {
                simpleQuote.LastPrice = quote.last;
            }

            simpleQuote.Hand = quote.sharesPerHand;
            // Volume arrives in hands and is turned into shares: 12 hands at 100 shares per hand
            // gives 1200.
            simpleQuote.Volume = quote.vol * quote.sharesPerHand;
            simpleQuote.CurrentMinute = quote.mins;

            // The pre-close copied here is the quote's own value, not the chart's fallback price.
            simpleQuote.preClosePrice = quote.preClose;
            simpleQuote.turnover = quote.turnover;

            // A zero weighted average falls back to the pre-close price like the last price above.
            if (quote.wavg == 0)
            {
                simpleQuote.wavg = preClosePrice;
            }
            else
            {
                simpleQuote.wavg = quote.wavg;
            }
            


            return simpleQuote;
        }

        
        #region 绘图程序
        /// <summary>
        /// Draws one frame into a buffer made for the client area and shows it with Render. Layers
        /// are drawn from back to front: panels, axes, grid and series first, then cross curve,
        /// tips and order and deal marks on top. On any exception the error is logged and the frame
        /// is dropped. The buffer is disposed in finally either way.
        /// </summary>
        private void DrawTimeLineChart()
        {
            lock (refresh_lock)
            {
                BufferedGraphics bf = null;
                BufferedGraphicsContext context = null;
                try
                {
                    context = BufferedGraphicsManager.Current;
                    bf = context.Allocate(_graphics, this.ClientRectangle);

                    Graphics bufferedGraphics = bf.Graphics;
                    // The background colour is set again on every frame before the buffer is
                    // cleared.
                    this.BackColor = Color.FromArgb(18, 18, 18);
                    bufferedGraphics.Clear(this.BackColor);

                    DrawBackgroud(bufferedGraphics);
                    DrawAxis(bufferedGraphics);
                    DrawGrid(bufferedGraphics);
                    DrawSeries(bufferedGraphics);
                    DrawTitle(bufferedGraphics);
                    DrawIndicatorMenu(bufferedGraphics);
                    DrawCrossCurve(bufferedGraphics);
                    DrawAxisTip(bufferedGraphics);
                    DrawSeriesTip(bufferedGraphics);
                    DrawOrderInfoMark(bufferedGraphics);
                    DrawDealInfoMark(bufferedGraphics);
                    bf.Render();
                }
                catch (Exception ex)
                {
                    H5sdkLog.h5log.WriteLogFile(String.Format("分时画线异常：,({0})", ex.ToString()));
                    return;
                }
                finally
                {
                    if (bf != null)
                    {
                        bf.Dispose();
                    }
                }
            }
        }


        /// <summary>
        /// 绘制背景色 
        /// </summary>
        /// <param name="graphics">Graphics</param>
        private void DrawBackgroud(Graphics graphics)
        {
            // draw_lock is taken inside the refresh_lock held by DrawTimeLineChart.
            lock (draw_lock)
            {
                // With no aided panels, neither the panel borders nor the history background are
                // drawn.
                if (aidedChartPanels.Count == 0) return;
                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    // The panel whose ID equals the panel count minus one gets no border.
                    if (chartPanel.PanelID == chartPanels.Count - 1) continue;
                    // The border spans the work area's width and the panel's height minus the
                    // X-axis tip strip.
                    Rectangle UpRectangle = new Rectangle(new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top), new Size(chartPanel.WorkSpace.Width, chartPanel.RectPanel.Height - chartPanel.XAxisTipHeight));
                    graphics.DrawRectangle(chartPanel.PanelBorderPen, UpRectangle);
                }

                // History background colouring is drawn after the borders, still under draw_lock.
                DrawHistoryBackColor(graphics);
            }
        }
        #endregion
    }
}
