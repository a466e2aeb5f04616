/*
 * Fills and paints a quote side panel for one security in a dark theme. LoadQuoteData attaches the
 * answer and push handlers, lays out the panel regions and sends the snapshot and tick requests
 * for stockCode. A matching snapshot answer copies the quote into the panel fields, rebuilds the
 * five buy and sell levels, subscribes the code and hands a SimpleQuoteData to
 * UpdateNewestDataToPanelInfo. A matching push goes through cacheQuoteData to
 * UpdateNewestDataToPanel on the UI thread, and tick answers refill tradeDetails under detail_lock
 * and repaint only the trade detail area. The three paint routines share refresh_lock and
 * splittedRegionsDictionary, draw off-screen into a BufferedGraphics over _graphics, and pick an
 * index or stock layout from the code type.
 */
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.StockInfo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
namespace Alnonex.Framework.Quote
{
    public partial class StockInfoPanel : ContainerControl
	{
        #region 内部变量
        /// <summary>
        /// 将当前时间的分钟数转换为交易时间
        /// </summary>
        private DateTime CurrentMinuterToDateTime(uint _currentMinuter)
        {
            // Starts from the trading date of currentTradingTime at the open's hour and minute,
            // then works in three passes. First it splits the session into alternating trading and
            // break lengths in minutes. Next it folds breaks of 30 minutes or less into trading
            // time, so only longer breaks count as gaps. Last it adds every gap the minute count
            // has passed. Only the Hours and Minutes parts of each TimeSpan are used, so seconds
            // are dropped. With open 9:30, one break 11:30 to 13:00 and close 15:00, minute 60
            // gives 10:30, minute 121 gives 13:01 and minute 150 gives 13:30.
            DateTime currentTime = new System.DateTime(currentTradingTime.Year, currentTradingTime.Month, currentTradingTime.Day, startAndEndTime.Value[0].Hour, startAndEndTime.Value[0].Minute, 0);
            // segment alternates trading length, break length, trading length and so on; with n
            // breaks it ends up holding 2n+1 entries, and the odd indexes are the breaks.
            List<int> segment = new List<int>();
            DateTime tempTime = startAndEndTime.Value[0];
            for (int i = 0; i < breakTimes.Count; i++)
            {
                // Minutes from the end of the previous break (or from the open) to the start of
                // this break; 9:30 to 11:30 gives 120.
                int totalMinuters = breakTimes[i].Key.Subtract(tempTime).Hours * 60 + breakTimes[i].Key.Subtract(tempTime).Minutes;
                // Length of this break; 11:30 to 13:00 gives 90.
                int totalMinutersToBreakTimes = breakTimes[i].Value.Subtract(breakTimes[i].Key).Hours * 60 + breakTimes[i].Value.Subtract(breakTimes[i].Key).Minutes;
                //第一段后，前面时间有重叠,第一个开盘时间包含最开始1分钟
                if (i == 0)
                    segment.Add(totalMinuters + 1);
                else
                    segment.Add(totalMinuters);
                segment.Add(totalMinutersToBreakTimes);
                // The next trading stretch starts where this break ends.
                tempTime = breakTimes[i].Value;
            }

            // The final trading stretch runs from the end of the last break to the close. 13:00 to
            // 15:00 gives 120, so the worked case yields segment [121, 90, 120].
            TimeSpan endTimeSpan = startAndEndTime.Value[1].Subtract(breakTimes[breakTimes.Count - 1].Value);
            segment.Add(endTimeSpan.Hours * 60 + endTimeSpan.Minutes);

            int total = 0;
            // time is built as pairs: the cumulative trading minutes up to a long break, then that
            // break's length. It ends with the day's total trading minutes, so the worked case
            // gives [121, 90, 241].
            List<int> time = new List<int>();

            // Trace for [121, 90, 120]: index 0 adds 121 to total. Index 1 is a 90-minute break,
            // so 121 and 90 are stored and total restarts. Index 2 is the last entry, so it
            // appends 120 + 121.
            for (int i = 0; i < segment.Count; i++)
            {
                //开始计算干扰时间点，即跨过午市休市时间
                if (i % 2 == 1 && segment[i] > 30)
                {
                    // A break longer than 30 minutes closes a block. The block's trading minutes
                    // become a boundary, made cumulative by adding the boundary two slots back,
                    // and the break length follows it. Shorter breaks fall to the else branch and
                    // are counted as trading time.
                    if (time.Count == 0)
                    {
                        time.Add(total);
                    }
                    else
                    {
                        time.Add(total + time[time.Count - 2]);
                    }
                    time.Add(segment[i]);
                    // The next block's trading minutes are counted from zero.
                    total = 0;
                }
                else
                {
                    total += segment[i];
                    // The last segment entry has an even index and so is a trading stretch, which
                    // always lands in this branch. The day's cumulative total is appended here;
                    // the worked case adds 120 + 121 = 241.
                    if (i == segment.Count - 1)
                        time.Add(total + time[time.Count - 2]);
                }
            }

            // openTime keeps the open so each branch below can rebuild the result from it instead
            // of adding onto an earlier result.
            DateTime openTime = currentTime;
            // Visits only the boundary slots at even indexes and stops before the final day total,
            // so that total is never treated as a boundary.
            for (int i = 0; i < time.Count - 2; i += 2)
            {
                // A minute before the first boundary lies in the first block and needs no gap
                // added: open 9:30 plus minute 60 gives 10:30.
                if (i == 0 && _currentMinuter < time[i])
                {
                    currentTime = currentTime.AddMinutes(_currentMinuter);
                    break;
                }
                else if (_currentMinuter == time[i])
                {
                    // Exactly on a boundary, the time is the open plus the minute count plus every
                    // gap up to this boundary (odd slots 1, 3, ... up to i + 1). Minute 121 gives
                    // 9:30 + 121 + 90 = 13:01.
                    currentTime = openTime.AddMinutes(_currentMinuter);
                    for (int j = 0; j < i + 2; j++)
                    {
                        if (j % 2 == 1)
                            currentTime = currentTime.AddMinutes(time[j]);
                    }
                    break;
                }
                else if (_currentMinuter > time[i])
                {
                    // Past a boundary the same sum is built, but the loop goes on. A later
                    // boundary the minute also passes overwrites this result with one that
                    // includes its own gap. At a later boundary the minute does not reach, no
                    // branch matches, so the earlier result stands.
                    currentTime = openTime.AddMinutes(_currentMinuter);
                    for (int j = 0; j < i + 2; j++)
                    {
                        if (j % 2 == 1)
                            currentTime = currentTime.AddMinutes(time[j]);
                    }
                }
            }
 
            return currentTime;
        }
        #region 行情刷新相关数据

        //标题矩形区域
        private RectangleF drawRectangleF;
        //标题显示的文字
        private string drawContent;

        private RectangleF expendRectangle;
        private RectangleF NOExpendRectangle;

        

        public string flagWB;

        private Thread updateDataToStockInfoPanelThread;

        private int[] intervalCapacity = { 5, 15, 30, 60, 120 };
        #endregion

        /// <summary>
        /// 应答连接
        /// </summary>
        private IH5Adapter h5;

        #region 方法
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitCommunication()
        {
            // Nothing is requested for an empty code or for one StockConstInfo does not know; the
            // panel keeps its current values.
            if (string.Empty == stockCode || !StockConstInfo.IsExist(stockCode))
            {
                return;
            }
            //根据UniCode获取市场名称
            string mekNum = GlobalData.getStrMarket(GlobalData.getMarketType(stockCode));

            QuoteData quoteData = null;
            // Both requests are sent without waiting for a result, and neither return value is
            // read here: the quote request tagged "TIMEINFO" and the tick request tagged
            // "quoteStockInfo" below.
            GlobalData.AsyngetQuoteInfo(stockCode, "TIMEINFO");

            //发送逐笔数据请求
            GlobalData.AnsyTickDirection(stockCode, mekNum, 35, "quoteStockInfo");

            //右侧行情信息更新
            GlobalData.QuoteInfoVisible = 1;

            // quoteData is not assigned after its null start, so at this point the method clears
            // the panel values through ClearStockInfoData and returns.
            if (null == quoteData)
            {
                ClearStockInfoData();
                return;
            }
            //保留全局行情信息对象（逐笔成交的数据回调依赖此对象）
            GlobalData.TimeStockInfoQuote = quoteData;

            //快照数据
            preClosePrice = quoteData.preClose;
            openPrice = quoteData.open;
            lastestPrice = quoteData.last;
            highPrice = quoteData.high;
            lowPrice = quoteData.low;
            vol = quoteData.vol;
            buypx = quoteData.buypx;
            sellpx = quoteData.sellpx;
            lastvol = quoteData.lastVol;
            circulationShares = quoteData.circulationShares;
            totalShares = quoteData.totalShares;
            marketValue = quoteData.marketValue;
            circulationValue = quoteData.circulationValue;
            chg = quoteData.chg;
            chgPct = quoteData.chgPct;
            if (!GlobalData.circulationValuelist.Keys.Contains(quoteData.StockID))
            {
                GlobalData.circulationValuelist.Add(quoteData.StockID, circulationShares);
            }

            turnoverRatio = quoteData.turnoverRatio;
            invol = quoteData.invol;
            outvol = quoteData.outvol;
            wavg = quoteData.wavg;
            pe = quoteData.pe;
            dynPb = quoteData.dynPb;
            orderPct = quoteData.orderPct;
            orderDiff = quoteData.orderDiff;
            totalTradedVolume = Convert.ToUInt64(quoteData.vol);
            GlobalData.totalTradedVolume = Convert.ToUInt64(quoteData.vol);
            totalTradedAmount = quoteData.turnover;
            highLimit = quoteData.uppx;
            lowLimit = quoteData.downpx;
            volumeRation = quoteData.volRatio;

            buyLevels.Clear();
            sellLevels.Clear();
            tradeDetails.Clear();
            subscribeStockPreClosePrices.Clear();

            //每手股数为0时不处理
            if (quoteData.sharesPerHand == 0)
                return;

            if (null != quoteData.bidList && quoteData.bidList.Count > 0
            &&
            null != quoteData.offerList && quoteData.offerList.Count > 0)
            {
                int count = quoteData.bidList.Count;

                //本次 委托信息
                for (int i = 0; i < count; i++)
                {
                    LevelFiveInfo levelFiveInfo = new LevelFiveInfo();
                    levelFiveInfo.Volume = quoteData.bidList[i];
                    levelFiveInfo.Price = quoteData.bidPriceList[i];
                    levelFiveInfo.difVolume = 0;//快照差值为0
                    buyLevels.Add(levelFiveInfo);
                }

                for (int i = 0; i < count; i++)
                {
                    LevelFiveInfo levelFiveInfo = new LevelFiveInfo();
                    levelFiveInfo.Volume = quoteData.offerList[i];
                    levelFiveInfo.Price = quoteData.offerPriceList[i];
                    levelFiveInfo.difVolume = 0;
                    sellLevels.Add(levelFiveInfo);
                }


                if (count < 5)
                {
                    for (int i = count; i < 5; i++)
                    {
                        LevelFiveInfo levelFiveInfo = new LevelFiveInfo();
                        levelFiveInfo.Volume = long.MinValue;
                        levelFiveInfo.Price = decimal.MinValue;
                        levelFiveInfo.difVolume = 0;
                        buyLevels.Add(levelFiveInfo);
                        sellLevels.Add(levelFiveInfo);
                    }
                }

                sellLevels.Reverse();//反序序       
            }

            //请求订阅的股票信息
            List<string> subscribeStockCodes = new List<string>();
            subscribeStockCodes.Add(stockCode);
            GlobalData.subscribeCodes(subscribeStockCodes);
        }

        /// <summary>
        /// 逐笔成交数据转换为成交明细
        /// </summary>
        /// <returns></returns>
        private TradeDetail copyTradeDetail(TickDirection tickDirection)
        {
            // Keeps time, price, volume and the buy/sell flag. The colour flag becomes the mark
            // shown in the detail list: "red" gives ▲, "green" gives ▼, and any other value gives
            // "..".
            TradeDetail tradeDetail = new TradeDetail(tickDirection.Time, tickDirection.TradePrice, tickDirection.TradeVolume, tickDirection.BuyAndSellFlag);
            if (tickDirection.SanJiaoFlag.Equals("red"))
            {
                tradeDetail.UpAndDownFlag = "▲";
            }
            else if (tickDirection.SanJiaoFlag.Equals("green"))
            {
                tradeDetail.UpAndDownFlag = "▼";
            }
            else
            {
                tradeDetail.UpAndDownFlag = "..";
            }
            return tradeDetail;
        }
        /// <summary>
        /// 初始化面板
        /// </summary>
        public void LoadQuoteData()
        {
            // Each handler is removed before it is added. Calling LoadQuoteData again therefore
            // leaves one subscription per event, instead of stacking duplicates that would handle
            // every answer several times; removing a handler that is not attached does nothing.
            Subscribe.CallBackEventStockInfo -= Asyn_SendSuccess;
            Subscribe.CallBackEventStockInfo += Asyn_SendSuccess;
            SdkCallback.CallStockInfoInitEvent -= InitStockInfo_Success;
            SdkCallback.CallStockInfoInitEvent += InitStockInfo_Success;
            AnswerProcess.AnswerStockInfoList -= AsynStockInfo_Success;
            AnswerProcess.AnswerStockInfoList += AsynStockInfo_Success;
            AnswerProcess.AnswerDirctionList -= AsynDirction_Success;
            AnswerProcess.AnswerDirctionList += AsynDirction_Success;

            // allHight is taken from GlobalData.FirstViewHeight before the regions are laid out
            // and the requests are sent.
            allHight = GlobalData.FirstViewHeight;
            InitPanelRegion();
            InitCommunication();
            // Refresh repaints at once with whatever values InitCommunication left. For a known
            // code these are the cleared values, and the snapshot answer fills them in later.
            this.Refresh();
        }

        /// <summary>
        /// Runs the same layout, request and repaint sequence as LoadQuoteData but leaves event
        /// subscriptions untouched, so it relies on LoadQuoteData having attached the handlers.
        /// </summary>
        private void reFreshExpend()
        {
            InitPanelRegion();
            InitCommunication();
            this.Refresh();
        }
        /// <summary>
        /// 推送数据过来
        /// </summary>
        /// <param name="sender"></param>
        private void Asyn_SendSuccess(QuoteData sender)
        {
            string stockCodeStr = sender.StockID;
            // Pushes for any code other than the panel's stockCode are ignored.
            if(!stockCode.Equals(stockCodeStr))
            {
                return;
            }
            // A disposed control cannot post to its UI thread, so late pushes are dropped here.
            if (IsDisposed)
                return;
            //获取对象
            SimpleQuoteData simpleQuoteData = getSimpleQuote(sender);
            object[] reply = { simpleQuoteData };
            // The push is queued and one entry is taken straight back out, so entries are drawn in
            // arrival order. With a single caller, the entry dequeued is the one just queued.
            cacheQuoteData.Enqueue(new KeyValue<string,object[]>(stockCodeStr,reply));
            if (cacheQuoteData.Count > 0)
            {
                //从缓存队列中取数据进行绘制
                KeyValue<string, object[]> kv = cacheQuoteData.Dequeue();
                // Drawing must run on the control's thread. A call from another thread is posted
                // with BeginInvoke, which returns without waiting; ControlInvoke carries the code
                // and the reply array.
                if (InvokeRequired)
                    BeginInvoke((ControlInvoke)UpdateNewestDataToPanel, kv.Key, kv.Value);
                else
                    UpdateNewestDataToPanel(kv.Key, kv.Value);
            }
            
        }
        /// <summary>
        /// 返回初始化成功
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitStockInfo_Success(object sender, EventArgs e)
        {
            // Rebuilds the layout and re-sends the requests when the initialisation event fires.
            // Unlike LoadQuoteData, it does not call Refresh.
            InitPanelRegion();
            InitCommunication();
        }
        /// <summary>
        /// 逐笔数据初始化成功
        /// </summary>
        /// <param name="sender"></param>
        private void AsynDirction_Success(List<TickDirection> sender,string code)
        {
            // detail_lock keeps tick refills from overlapping. The repaint at the end also takes
            // refresh_lock, so the lock order here is detail_lock, then refresh_lock.
            lock (detail_lock)
            {
                if (code!=stockCode)
                {
                    return;
                }
                // The detail list is replaced, not merged, so a null or empty answer leaves it
                // empty for the repaint.
                tradeDetails.Clear();
                List<TickDirection> datas = sender;
                if(datas != null && datas.Count > 0)
                {
                    for (int i = 0; i < datas.Count; i++)
                            tradeDetails.Enqueue(copyTradeDetail(datas[i]));
                }
                // Only the trade detail rectangle is repainted; the quote area is left as it was.
                DrawStockInfoPanelDetail();
            }            
        }
        /// <summary>
        /// 行情初始化成功
        /// </summary>
        /// <param name="sender"></param>
        private void AsynStockInfo_Success(List<QuoteData> sender)
        {
            // answers come on a pool thread
            if (this.InvokeRequired)
            {
                // The handler re-calls itself on the UI thread. If the control has no handle yet
                // or is disposed, the answer is dropped, because BeginInvoke would fail.
                if (this.IsHandleCreated && !this.IsDisposed)
                    this.BeginInvoke(new Action<List<QuoteData>>(AsynStockInfo_Success), sender);
                return;
            }
            // refresh_lock is the lock the paint routines hold, so fields and depth lists are
            // never rebuilt halfway through a paint.
            lock (refresh_lock)
            {
                // Only the first quote of the answer is used, and an answer for a different code
                // is ignored.
                QuoteData quoteData = sender[0];
                string sttockCode = quoteData.StockID;
                if (sttockCode != StockCode)
                {
                    return;
                }

                if (null == quoteData)
                {
                    ClearStockInfoData();
                    return;
                }

                InitPanelRegion();

                string mekNum = GlobalData.getStrMarket(GlobalData.getMarketType(sttockCode));

                //保留全局行情信息对象（逐笔成交的数据回调依赖此对象）
                GlobalData.TimeStockInfoQuote = quoteData;

                //保险记录最新值
                preClosePrice = quoteData.preClose;
                openPrice = quoteData.open;
                lastestPrice = quoteData.last;
                highPrice = quoteData.high;
                lowPrice = quoteData.low;
                vol = quoteData.vol;
                buypx = quoteData.buypx;
                sellpx = quoteData.sellpx;
                lastvol = quoteData.lastVol;
                circulationShares = quoteData.circulationShares;
                totalShares = quoteData.totalShares;
                marketValue = quoteData.marketValue;
                circulationValue = quoteData.circulationValue;
                chg = quoteData.chg;
                chgPct = quoteData.chgPct;
                amplitude = quoteData.amplitude;
                tolBuyAmount = quoteData.tolBuyAmount;
                tolSellAmount = quoteData.tolSellAmount;
                riseCount = quoteData.riseCount;
                fallCount = quoteData.fallCount;
                // Members that neither rose nor fell count as flat: 50 members with 20 up and 18
                // down give 12.
                flatCount = quoteData.memberCount - quoteData.riseCount - quoteData.fallCount;
                tradeStatus = quoteData.tradeStatus;
                // circulationValuelist is shared through GlobalData and keeps the first
                // circulationShares recorded for a code; later answers do not overwrite it.
                if (!GlobalData.circulationValuelist.Keys.Contains(quoteData.StockID))
                {
                    GlobalData.circulationValuelist.Add(quoteData.StockID, circulationShares);
                }

                turnoverRatio = quoteData.turnoverRatio;
                invol = quoteData.invol;
                outvol = quoteData.outvol;
                wavg = quoteData.wavg;
                pe = quoteData.pe;
                dynPb = quoteData.dynPb;
                orderPct = quoteData.orderPct;
                orderDiff = quoteData.orderDiff;
                // The traded volume is mirrored into GlobalData.totalTradedVolume.
                // Convert.ToUInt64 throws OverflowException for a negative vol.
                totalTradedVolume = Convert.ToUInt64(quoteData.vol);
                GlobalData. totalTradedVolume = Convert.ToUInt64(quoteData.vol);
                totalTradedAmount = quoteData.turnover;
                highLimit = quoteData.uppx;
                lowLimit = quoteData.downpx;
                volumeRation = quoteData.volRatio;

                // The depth lists are rebuilt from scratch, while tradeDetails is kept. When
                // sharesPerHand is 0, the method returns right after this clearing: depth stays
                // empty, the code is not subscribed and no drawing is requested.
                buyLevels.Clear();
                sellLevels.Clear();
                subscribeStockPreClosePrices.Clear();

                //每手股数为0时不处理
                if (quoteData.sharesPerHand == 0)
                    return;

                // Depth is built only when both sides have at least one level. The bid count is
                // used for both sides, so offerList and both price lists must hold at least that
                // many entries.
                if (null != quoteData.bidList && quoteData.bidList.Count > 0
                &&
                null != quoteData.offerList && quoteData.offerList.Count > 0)
                {
                    int count = quoteData.bidList.Count;

                    //本次 委托信息
                    for (int i = 0; i < count; i++)
                    {
                        // Snapshot levels start with difVolume 0 because there is no earlier
                        // snapshot to compare against.
                        LevelFiveInfo levelFiveInfo = new LevelFiveInfo();
                        levelFiveInfo.Volume = quoteData.bidList[i];
                        levelFiveInfo.Price = quoteData.bidPriceList[i];
                        levelFiveInfo.difVolume = 0;
                        buyLevels.Add(levelFiveInfo);
                    }

                    for (int i = 0; i < count; i++)
                    {
                        LevelFiveInfo levelFiveInfo = new LevelFiveInfo();
                        levelFiveInfo.Volume = quoteData.offerList[i];
                        levelFiveInfo.Price = quoteData.offerPriceList[i];
                        levelFiveInfo.difVolume = 0;
                        sellLevels.Add(levelFiveInfo);
                    }
                   
                    // Short books are padded to five levels with long.MinValue and
                    // decimal.MinValue placeholders; books longer than five are kept whole. A
                    // single placeholder object goes into both lists, and decimal.MinValue is also
                    // the cleared price marker in ClearStockInfoData.
                    if (count < 5)
                    {
                        for (int i = count; i < 5; i++)
                        {
                            LevelFiveInfo levelFiveInfo = new LevelFiveInfo();
                            levelFiveInfo.Volume = long.MinValue;
                            levelFiveInfo.Price = decimal.MinValue;
                            levelFiveInfo.difVolume = 0;
                            buyLevels.Add(levelFiveInfo);
                            sellLevels.Add(levelFiveInfo);
                        }
                    }

                    // Reversing puts the padding first and offerList[0] last: with three offers
                    // o0, o1, o2 the list becomes [pad, pad, o2, o1, o0].
                    sellLevels.Reverse();//反序序                                       
                }
                // 请求订阅的股票信息
                List<string> subscribeStockCodes = new List<string>();
                // The panel's code is subscribed again on every snapshot answer that gets this
                // far, not just the first.
                subscribeStockCodes.Add(stockCode);
                GlobalData.subscribeCodes(subscribeStockCodes);
                // The snapshot is drawn through UpdateNewestDataToPanelInfo with the same
                // one-element reply shape that pushes use. This call already runs on the UI thread
                // because of the re-call at the top.
                SimpleQuoteData simpleQuoteData = getSimpleQuote(sender[0]);
                object[] reply1 = { simpleQuoteData };
                UpdateNewestDataToPanelInfo(sttockCode, reply1);
            }            
        }
        /// <summary>
        /// Flattens a QuoteData into the SimpleQuoteData the update methods take. Most fields copy
        /// across under the same name, but a few are renamed: last to LastPrice, sharesPerHand to
        /// Hand, mins to CurrentMinute, turnover to Amount and preClose to preClosePrice. vol fills
        /// both Volume and vol.
        /// </summary>
        private SimpleQuoteData getSimpleQuote(QuoteData quote)
        {
            SimpleQuoteData simpleQuoteData = new SimpleQuoteData();
            simpleQuoteData.StockID = quote.StockID;
            simpleQuoteData.LastPrice = quote.last;
            simpleQuoteData.Hand = quote.sharesPerHand;
            simpleQuoteData.Volume = quote.vol;
            simpleQuoteData.CurrentMinute = quote.mins;
            simpleQuoteData.HighPrice = quote.high;
            simpleQuoteData.LowPrice = quote.low;
            simpleQuoteData.OpenPrice = quote.open;
            simpleQuoteData.Amount =  quote.turnover;
            // These empty lists are replaced straight away by the quote's own lists, so a null
            // list in the quote stays null here.
            simpleQuoteData.bidList = new List<long>();
            simpleQuoteData.offerList = new List<long>();
            simpleQuoteData.bidPriceList = new List<decimal>();
            simpleQuoteData.offerPriceList = new List<decimal>();
            simpleQuoteData.bidList = quote.bidList;
            simpleQuoteData.offerList = quote.offerList;
            simpleQuoteData.bidPriceList = quote.bidPriceList;
            simpleQuoteData.offerPriceList = quote.offerPriceList;

            simpleQuoteData.circulationShares = quote.circulationShares;
            simpleQuoteData.totalShares = quote.totalShares;
            simpleQuoteData.marketValue = quote.marketValue;
            simpleQuoteData.circulationValue = quote.circulationValue;
            simpleQuoteData.turnoverRatio = quote.turnoverRatio;
            simpleQuoteData.invol = quote.invol;
            simpleQuoteData.outvol = quote.outvol;
            simpleQuoteData.wavg = quote.wavg;
            simpleQuoteData.pe = quote.pe;
            simpleQuoteData.volRatio = quote.volRatio;
            simpleQuoteData.dynPb = quote.dynPb;
            simpleQuoteData.orderDiff = quote.orderDiff;
            simpleQuoteData.orderPct = quote.orderPct;

            simpleQuoteData.lastvol = quote.lastVol;
            simpleQuoteData.buypx = quote.buypx;
            simpleQuoteData.chg = quote.chg;
            simpleQuoteData.vol = quote.vol;
            simpleQuoteData.chgPct = quote.chgPct;
            simpleQuoteData.sellpx = quote.sellpx;
            // The timestamp is passed as text to tradeBizUnity.dealQuoteSubTime and stored in
            // whatever form that returns.
            simpleQuoteData.timestamp = tradeBizUnity.dealQuoteSubTime(quote.timestamp.ToString());
            simpleQuoteData.uppx = quote.uppx;
            simpleQuoteData.downpx = quote.downpx;
            simpleQuoteData.preClosePrice = quote.preClose;
            simpleQuoteData.amplitude = quote.amplitude;
            simpleQuoteData.tolBuyAmount = quote.tolBuyAmount;
            simpleQuoteData.tolSellAmount = quote.tolSellAmount;
            simpleQuoteData.riseCount = quote.riseCount;
            simpleQuoteData.fallCount = quote.fallCount;
            simpleQuoteData.memberCount = quote.memberCount;
            simpleQuoteData.tradeStatus = quote.tradeStatus;            
            return simpleQuoteData;
        }
        #endregion
        #region 绘图处理函数
        /// <summary>
        /// 清除股票信息数据
        /// </summary>
        private void ClearStockInfoData()
        {
            //基本数据
            lastestPrice = decimal.MinValue;
            // Prices, ratios and share figures go back to decimal.MinValue, the same marker the
            // padded depth levels carry, while volumes, amounts and counts go back to 0.
            openPrice = decimal.MinValue;
            highPrice = decimal.MinValue;
            lowPrice = decimal.MinValue;
            preClosePrice = decimal.MinValue;
            volumeRation = decimal.MinValue;
            totalTradedVolume = 0;
            // The shared GlobalData.totalTradedVolume is reset too, so other readers of it also
            // see 0 after a clear.
            GlobalData.totalTradedVolume = 0;
            currentTradedVolume = 0;
            historyFiveDayAverageTradedVolume = 0;
            totalTradedAmount = 0;
            highLimit = decimal.MinValue;
            lowLimit = decimal.MinValue;
            circulationShares = decimal.MinValue;
            totalShares = decimal.MinValue;
            marketValue = decimal.MinValue;
            circulationValue = decimal.MinValue;
            amplitude = decimal.MinValue;
            turnoverRatio = decimal.MinValue;
            invol = 0;
            outvol = 0;
            wavg = decimal.MinValue;
            pe = decimal.MinValue;
            vol = 0;
            buypx = 0;
            sellpx = 0;
            dynPb = decimal.MinValue;
            orderPct = decimal.MinValue;
            orderDiff = decimal.MinValue;
            lastvol = 0;
            chg = 0;
            chgPct = 0;
            riseCount = 0;
            fallCount = 0;
            flatCount = 0;
            tolBuyAmount = 0;
            tolSellAmount = 0;

            //五档数据
            sellLevels.Clear();
            // Depth and trade detail are emptied as well, so nothing from the previous data
            // remains in them.
            buyLevels.Clear();
            tradeDetails.Clear();
        }

        /// <summary>
        /// 绘制
        /// </summary>
        private void DrawStockInfoPanel()
        {
            // Full repaint: every region is drawn into an off-screen buffer over the whole client
            // area, which is copied to _graphics in one Render call to avoid flicker.
            BufferedGraphics myBuffer = null;
            try
            {
                // The layout is chosen from the text after the last dot of the upper-cased code
                // type, so "X.INDEX" gives "INDEX". A type with no dot is used whole because
                // LastIndexOf returns -1.
                string stockCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
                string marketAndName = stockCodeType.Substring(stockCodeType.LastIndexOf(".") + 1);
                //判断代码类型是否为指数，因为如果是指数的话这里单独写
                lock (refresh_lock)
                {
                    // Painting inside refresh_lock means the snapshot handler, which holds the
                    // same lock, cannot change fields mid-paint.
                    BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                    myBuffer = currentContext.Allocate(_graphics, this.ClientRectangle);
                    Graphics graphics = myBuffer.Graphics;
                    // The background is fixed dark grey (18, 18, 18); it is set on the control and
                    // used to clear the buffer.
                    this.BackColor = Color.FromArgb(18, 18, 18);
                    graphics.Clear(this.BackColor);
                    DrawBackgroud(graphics);

                    if (marketAndName.Equals("INDEX"))
                    {
                        // If any region the index layout checks for is missing, the dictionary is
                        // emptied and InitPanelRegion is called to rebuild it before the lookups
                        // below.
                        if (!splittedRegionsDictionary.Keys.Contains("StockCodeAndName") ||
                           !splittedRegionsDictionary.Keys.Contains("DrawZSCommonSecurityInfo") ||
                           !splittedRegionsDictionary.Keys.Contains("BidRationAndDifference") ||
                           !splittedRegionsDictionary.Keys.Contains("DrawWJSIndexInfo") ||
                            !splittedRegionsDictionary.Keys.Contains("DrawBuySellAmount"))
                        {
                            splittedRegionsDictionary.Clear();
                            InitPanelRegion();
                        }
                        //1.显示代码及名称
                        DrawStockCodeAndName(graphics, splittedRegionsDictionary["StockCodeAndName"].Value);
                        ////3.内外盘信息
                        DrawZSCommonSecurityInfo(graphics, splittedRegionsDictionary["DrawZSCommonSecurityInfo"].Value);
                        ////4.委买委卖信息
                        DrawBidRationAndDifference(graphics, splittedRegionsDictionary["BidRationAndDifference"].Value);
                        ////5.显示价格、幅度及振幅信息      
                        DrawWJSIndexInfo(graphics, splittedRegionsDictionary["DrawWJSIndexInfo"].Value);
                        //5.显示总买入总卖出

                        DrawBuySellAmount(graphics, splittedRegionsDictionary["DrawBuySellAmount"].Value);

                        //6.显示成交明细
                        Rectangle drawRectangle = splittedRegionsDictionary["TradeDetail"].Value;
                        // The detail box is inset one pixel on the left and keeps its full height;
                        // the stock layout below also insets the top by one pixel.
                        drawRectangle = new Rectangle(drawRectangle.Left + 1, drawRectangle.Top, drawRectangle.Width - 1, drawRectangle.Height);
                        DrawTradeDetail(graphics, drawRectangle);
                    }
                    else
                    {
                        // Same missing-region check as the index branch, over the regions the
                        // stock layout uses.
                        if (!splittedRegionsDictionary.Keys.Contains("StockCodeAndName") ||
                            !splittedRegionsDictionary.Keys.Contains("BidRationAndDifference") ||
                            !splittedRegionsDictionary.Keys.Contains("SellFiveBidOffer") ||
                            !splittedRegionsDictionary.Keys.Contains("BuyFiveBidOffer") ||
                            !splittedRegionsDictionary.Keys.Contains("TradeDetail")
                            )
                        {
                            splittedRegionsDictionary.Clear();
                            InitPanelRegion();
                        }
                        //1.显示代码及名称
                        DrawStockCodeAndName(graphics, splittedRegionsDictionary["StockCodeAndName"].Value);
                        //2.显示五档数据
                        ////委买委卖信息
                        DrawBidRationAndDifference(graphics, splittedRegionsDictionary["BidRationAndDifference"].Value);
                        DrawSellFiveBidOffer(graphics, splittedRegionsDictionary["SellFiveBidOffer"].Value);
                        DrawBuyFiveBidOffer(graphics, splittedRegionsDictionary["BuyFiveBidOffer"].Value);
                        //3.公共信息
                        if (isExpend)
                        {
                            // CommonSecurityInfo is drawn only when the panel is expanded, and it
                            // is not part of the key check above.
                            DrawCommonSecurityInfo(graphics, splittedRegionsDictionary["CommonSecurityInfo"].Value);
                        }
                        //4.成交明细
                        Rectangle drawRectangle = splittedRegionsDictionary["TradeDetail"].Value;
                        drawRectangle = new Rectangle(drawRectangle.Left + 1, drawRectangle.Top + 1, drawRectangle.Width - 1, drawRectangle.Height - 1);
                        DrawTradeDetail(graphics, drawRectangle);

                    }
                    // Render copies the finished buffer to _graphics. An exception before this
                    // point means nothing from this paint is shown.
                    myBuffer.Render();
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as a missing region key, are logged and not rethrown, so a
                // failed paint never reaches the caller.
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
            finally
            {
                if (myBuffer != null)
                {
                    // The buffer is disposed on every path, including after a failure.
                    myBuffer.Dispose();
                }
            }

        }
        /// <summary>
        /// Repaints the quote part only. The buffer covers the client area shortened by the trade
        /// detail height, and no trade detail is drawn, so the detail list is left alone.
        /// </summary>
        private void DrawStockInfoPanelInfo()
        {
            BufferedGraphics myBuffer = null;
            try
            {

                string stockCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
                string marketAndName = stockCodeType.Substring(stockCodeType.LastIndexOf(".") + 1);

                //判断代码类型是否为指数，因为如果是指数的话这里单独写
                lock (refresh_lock)
                {
                    BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                    Rectangle drawRectangle;
                    if (isExpend)
                    {
                        // When expanded, the area is 11 pixels taller: with a 600-pixel client and
                        // a 250-pixel detail region this gives 361 instead of 350.
                        drawRectangle = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height - splittedRegionsDictionary["TradeDetail"].Value.Height+ 11);
                    }
                    else
                    {
                        drawRectangle = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height - splittedRegionsDictionary["TradeDetail"].Value.Height);
                    }
                    myBuffer = currentContext.Allocate(_graphics, drawRectangle);
                    Graphics graphics = myBuffer.Graphics;
                    this.BackColor = Color.FromArgb(18, 18, 18);
                    graphics.Clear(this.BackColor);
                    DrawBackgroud(graphics);

                    if (marketAndName.Equals("INDEX"))
                    {
                        if (!splittedRegionsDictionary.Keys.Contains("StockCodeAndName") ||
                           !splittedRegionsDictionary.Keys.Contains("DrawZSCommonSecurityInfo") ||
                           !splittedRegionsDictionary.Keys.Contains("BidRationAndDifference") ||
                           !splittedRegionsDictionary.Keys.Contains("DrawWJSIndexInfo") ||
                           !splittedRegionsDictionary.Keys.Contains("DrawBuySellAmount")
                            )
                        {
                            splittedRegionsDictionary.Clear();
                            InitPanelRegion();
                        }
                        //1.显示代码及名称
                        DrawStockCodeAndName(graphics, splittedRegionsDictionary["StockCodeAndName"].Value);

                        ////3.内外盘信息
                        DrawZSCommonSecurityInfo(graphics, splittedRegionsDictionary["DrawZSCommonSecurityInfo"].Value);
                        ////4.委买委卖信息
                        DrawBidRationAndDifference(graphics, splittedRegionsDictionary["BidRationAndDifference"].Value);
                        //5.显示总买入 总卖出
                        DrawBuySellAmount(graphics, splittedRegionsDictionary["DrawBuySellAmount"].Value);
                        ////5.显示价格、幅度及振幅信息      
                        DrawWJSIndexInfo(graphics, splittedRegionsDictionary["DrawWJSIndexInfo"].Value);

                    }
                    else
                    {
                        if (!splittedRegionsDictionary.Keys.Contains("StockCodeAndName") ||
                                                    !splittedRegionsDictionary.Keys.Contains("BidRationAndDifference") ||
                                                    !splittedRegionsDictionary.Keys.Contains("SellFiveBidOffer") ||
                                                    !splittedRegionsDictionary.Keys.Contains("BuyFiveBidOffer") ||
                                                    !splittedRegionsDictionary.Keys.Contains("TradeDetail")
                                )
                        {
                            splittedRegionsDictionary.Clear();
                            InitPanelRegion();
                        }
                        //1.显示代码及名称
                        DrawStockCodeAndName(graphics, splittedRegionsDictionary["StockCodeAndName"].Value);
                        //2.显示五档数据
                        ////委买委卖信息
                        DrawBidRationAndDifference(graphics, splittedRegionsDictionary["BidRationAndDifference"].Value);
                        DrawSellFiveBidOffer(graphics, splittedRegionsDictionary["SellFiveBidOffer"].Value);
                        DrawBuyFiveBidOffer(graphics, splittedRegionsDictionary["BuyFiveBidOffer"].Value);
                        // As in the full paint, CommonSecurityInfo appears only in the expanded
                        // layout.
                        if (isExpend)
                        {
                            DrawCommonSecurityInfo(graphics, splittedRegionsDictionary["CommonSecurityInfo"].Value);
                        }
                    }
                    myBuffer.Render();
                }
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
            finally
            {
                if (myBuffer != null)
                {
                    myBuffer.Dispose();
                }
            }

        }

        /// <summary>
        /// Repaints only the trade detail rectangle, with the same inset the full paint uses for
        /// each layout and no separator lines.
        /// </summary>
        private void DrawStockInfoPanelDetail()
        {
            BufferedGraphics myBuffer = null;
            try
            {

                string stockCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
                string marketAndName = stockCodeType.Substring(stockCodeType.LastIndexOf(".") + 1);

                //判断代码类型是否为指数，因为如果是指数的话这里单独写
                lock (refresh_lock)
                {
                    // A missing TradeDetail entry throws here, and the exception is logged by the
                    // catch below.
                    Rectangle drawRectangle = splittedRegionsDictionary["TradeDetail"].Value;
                    if (marketAndName.Equals("INDEX"))
                    {
                        drawRectangle = new Rectangle(drawRectangle.Left + 1, drawRectangle.Top, drawRectangle.Width - 1, drawRectangle.Height);
                    }
                    else
                    {
                        drawRectangle = new Rectangle(drawRectangle.Left + 1, drawRectangle.Top + 1, drawRectangle.Width - 1, drawRectangle.Height - 1);
                    }
                    BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                    myBuffer = currentContext.Allocate(_graphics, drawRectangle);
                    Graphics graphics = myBuffer.Graphics;
                    this.BackColor = Color.FromArgb(18, 18, 18);
                    graphics.Clear(this.BackColor);
                    // The buffer was allocated for this same rectangle in control coordinates, so
                    // the detail lands where the full paint puts it.
                    DrawTradeDetail(graphics, drawRectangle);
                    myBuffer.Render();
                }
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
            finally
            {
                if (myBuffer != null)
                {
                    myBuffer.Dispose();
                }
            }

        }

        private void DrawBackgroud(Graphics graphics)
        {

            foreach (KeyValuePair<string, KeyValue<int, Rectangle>> item in splittedRegionsDictionary)
            {
                if (!item.Key.Equals("TradeDetail"))
                {                    
                    graphics.DrawLine(pen1, new System.Drawing.Point(item.Value.Value.X, item.Value.Value.Y - 2), new System.Drawing.Point(item.Value.Value.X + item.Value.Value.Width, item.Value.Value.Y - 2));
                }
                // The region whose bottom line is skipped depends on the layout:
                // CommonSecurityInfo when expanded, BuyFiveBidOffer when collapsed.
                if (isExpend)
                {
                    if (!item.Key.Equals("CommonSecurityInfo"))
                    {
                        graphics.DrawLine(pen1, new System.Drawing.Point(item.Value.Value.X, item.Value.Value.Y + item.Value.Value.Height - 2), new System.Drawing.Point(item.Value.Value.X + item.Value.Value.Width, item.Value.Value.Y + item.Value.Value.Height - 2));
                    }
                }
                else
                {
                    if (!item.Key.Equals("BuyFiveBidOffer"))
                    {
                        graphics.DrawLine(pen1, new System.Drawing.Point(item.Value.Value.X, item.Value.Value.Y + item.Value.Value.Height - 2), new System.Drawing.Point(item.Value.Value.X + item.Value.Value.Width, item.Value.Value.Y + item.Value.Value.Height - 2));
                    }
                }

            }    
        }
        #endregion
        #endregion
    }
}
