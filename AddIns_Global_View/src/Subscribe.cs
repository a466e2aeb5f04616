/*
 * Turns one pushed quote message into a QuoteData object and hands it to subscribers. getAsynResp
 * reads only the first record of the product group. It scales raw integer fields into prices, lots
 * and percentages, records a per-stock price difference in GlobalData.difPricelist and copies the
 * order-book levels. It then raises the trade event for every message. Depending on
 * GlobalData.TimeKLineQuoteVisible, it also raises the time-chart, minute, K-line or stock-info
 * events, usually one thread-pool work item per handler. getInitData separately raises the queue
 * event with a null payload.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

using Alnonex.H5.SDK;

namespace AddIns_Global_View
{
    public class Subscribe
    {

        //声明事件，提供一个用于通知客户端的方法。
        public static event Action<QuoteData> CallBackEvent;
        /// <summary>
        /// This is the only event invoked directly on the thread running getAsynResp. The others
        /// are queued to the thread pool.
        /// </summary>
        public static event Action<QuoteData> CallBackEventTime;

        public static event Action<QuoteData> CallBackEventKLine;

        public static event Action<QuoteData> CallBackEventStockInfo;


        public static event Action<QuoteData> CallBackEventTrade;//成交
        public static event Action<QuoteData> CallInitEvent; //委托队列
        public static event Action<QuoteData> CallFenBi; //分笔


        /// <summary>
        /// A null response or a missing product group ends the method quietly, and no event fires.
        /// Parsing happens before the try block, so a failure while reading fields reaches the
        /// caller.
        /// </summary>
        public void getAsynResp(IHsCommMessage response)
        {

            if (response == null)
            {
                return;
            }
            IGroup record = response.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP);

            if (record == null)
            {
                return;
            }

            IRecord messageOut = record.GetRecord(0);

            QuoteData quoteData = new QuoteData();


            //每手股数
            quoteData.sharesPerHand = messageOut.GetItem(RequestNo.HSSDK_TAG_SHARES_PER_HAND).GetInt32(0);

            // A lot size of zero is replaced by 100 so that the volume divisions below cannot
            // throw DivideByZeroException. For example, a raw lastVol of 12,345 shares becomes
            // 123.45 lots as a decimal.
            if (quoteData.sharesPerHand == 0)
            {
                quoteData.sharesPerHand = 100;
            }

            //证券代码
            quoteData.StockID = messageOut.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).GetString(0);

            //证券名称
            quoteData.StockName = GlobalData.changeEncoding(messageOut.GetItem(RequestNo.H5SDK_TAG_PROD_NAME).GetRawData(0));

            //前收盘价  
            quoteData.close = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_CLOSE_PX).GetInt32(0)) / GlobalData.PriceScale;

            //开盘价（盘口） 
            quoteData.open = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_OPEN_PX).GetInt32(0)) / GlobalData.PriceScale;

            //最高价 
            quoteData.high = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_HIGH_PX).GetInt32(0)) / GlobalData.PriceScale;

            //每笔成交量
            quoteData.lastVol = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_CURRENT_AMOUNT).GetInt32(0)) / quoteData.sharesPerHand;

            //最低价  
            quoteData.low = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_LOW_PX).GetInt32(0)) / GlobalData.PriceScale;

            //昨收价 
            quoteData.preClose = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_PRECLOSE_PX).GetInt32(0)) / GlobalData.PriceScale;
            //求证券的两天前价格差

            if (GlobalData.preprePricelist.Keys.Contains(quoteData.StockID) && !GlobalData.difPricelist.Keys.Contains(quoteData.StockID))
            {
                // The difference is written only the first time a stock appears, so later messages
                // never update it. For example, a preClose of 10.50 and an older price of 10.20
                // store 0.30. A zero on either side stores 0.
                if (GlobalData.preprePricelist[quoteData.StockID] == 0 || quoteData.preClose == 0)
                    GlobalData.difPricelist.Add(quoteData.StockID, 0);
                else
                    GlobalData.difPricelist.Add(quoteData.StockID, quoteData.preClose - GlobalData.preprePricelist[quoteData.StockID]);
            }
            else
            {
                // If the stock has no older price yet, 0 is stored. That 0 stays even if
                // preprePricelist later gains the stock.
                if (!GlobalData.difPricelist.Keys.Contains(quoteData.StockID))
                    GlobalData.difPricelist.Add(quoteData.StockID, 0);
            }

            //买一价
            IGroup bid_grp = messageOut.GetGroup(RequestNo.H5SDK_TAG_BID_GRP);
            IGroup offer_grp = messageOut.GetGroup(RequestNo.H5SDK_TAG_OFFER_GRP);
            // Only the best level is read here. If a side has no records, its price and size are
            // left unset.
            if (bid_grp != null && bid_grp.RecordCount > 0)
            {
                quoteData.buypx = Convert.ToDecimal(bid_grp.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / GlobalData.PriceScale;
                // buysize and sellsize come from an Int64 volume divided by the lot size, not from
                // a Convert.ToDecimal result like lastVol.
                quoteData.buysize = bid_grp.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / quoteData.sharesPerHand;
            }
            if (offer_grp != null && offer_grp.RecordCount > 0)
            {
                quoteData.sellpx = Convert.ToDecimal(offer_grp.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / GlobalData.PriceScale;
                quoteData.sellsize = offer_grp.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / quoteData.sharesPerHand;
            }



            //价格上涨幅度    
            quoteData.chg = Convert.ToDecimal((int)messageOut.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE).GetInt32(0)) / GlobalData.PriceScale;

            //涨幅
            quoteData.chgPct = Convert.ToDecimal((int)messageOut.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE_RATE).GetInt32(0)) / 100;

            //最新价
            quoteData.last = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_LAST_PX).GetInt32(0)) / GlobalData.PriceScale;

            //振幅
            quoteData.amplitude = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_AMPLITUDE).GetInt32(0)) / 100;

            ////委比
            quoteData.orderPct = Convert.ToDecimal((int)messageOut.GetItem(RequestNo.H5SDK_TAG_ENTRUST_RATE).GetInt32(0)) / 100; ;

            ////委差
            quoteData.orderDiff = Convert.ToDecimal((int)messageOut.GetItem(RequestNo.H5SDK_TAG_ENTRUST_DIFF).GetInt64(0));

            //涨停板
            quoteData.uppx = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_UP_PRICE).GetInt32(0)) / GlobalData.PriceScale;

            //跌停板
            quoteData.downpx = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_DOWN_PRICE).GetInt32(0)) / GlobalData.PriceScale;

            //交易分钟位置
            quoteData.mins = messageOut.GetItem(RequestNo.H5SDK_TAG_TRADE_MINS).GetInt32(0);


            //多市场委托数据到达时间	使用UTC时间
            quoteData.timestamp = messageOut.GetItem(RequestNo.H5SDK_TAG_DATA_TIMESTAMP).GetInt32(0) / GlobalData.PriceScale; ;

            //均价
            quoteData.wavg = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_WAVG_PX).GetInt32(0)) / GlobalData.PriceScale; ;

            //内盘
            quoteData.invol = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_IN).GetInt64(0)) / quoteData.sharesPerHand;

            //外盘
            quoteData.outvol = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_OUT).GetInt64(0)) / quoteData.sharesPerHand;

            //流通股
            quoteData.circulationShares = Convert.ToDecimal(messageOut.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_AMOUNT).GetInt64(0));

            //总股本
            quoteData.totalShares = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_TOTAL_SHARES).GetInt64(0));

            //总市值
            quoteData.marketValue = Convert.ToDecimal(messageOut.GetItem(RequestNo.HSSDK_TAG_MARKET_VALUE).GetInt64(0));

            //流通市值
            quoteData.circulationValue = Convert.ToDecimal(messageOut.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_VALUE).GetInt64(0));

            //换手率
            quoteData.turnoverRatio = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_TURNOVER_RATIO).GetInt32(0)) / 100;

            //市盈率
            quoteData.pe = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_PE_RATE).GetInt32(0)) / GlobalData.PriceScale;

            //市净率
            quoteData.dynPb = Convert.ToDecimal(messageOut.GetItem(RequestNo.HSSDK_TAG_DYN_PB_RATE).GetInt32(0)) / GlobalData.PriceScale;

            //量比
            quoteData.volRatio = Convert.ToDecimal(messageOut.GetItem(RequestNo.H5SDK_TAG_VOL_RATIO).GetInt32(0)) / 100;

            //总成交量
            quoteData.vol = messageOut.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0) / quoteData.sharesPerHand;

            //总成交额
            quoteData.turnover = messageOut.GetItem(RequestNo.H5SDK_TAG_TURNOVER).GetInt64(0);
            GlobalData.readRiseFallCount(quoteData, messageOut);



            // The lists are always created, so subscribers get empty lists rather than null ones.
            quoteData.bidList = new List<long>();
            quoteData.offerList = new List<long>();
            quoteData.bidPriceList = new List<decimal>();
            quoteData.offerPriceList = new List<decimal>();

            // Depth lists are filled only when a side has at least five levels, and then every
            // level is copied. A side with one to four levels has its best price set above but
            // empty lists here. Volumes use long division, so 12,345 shares at 100 per lot gives
            // 123.
            if (bid_grp != null && bid_grp.RecordCount >= 5)
            {
                for (int i = 0; i < bid_grp.RecordCount; i++)
                {
                    long volume = (long)bid_grp.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / (long)quoteData.sharesPerHand;
                    decimal price = Convert.ToDecimal(bid_grp.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / GlobalData.PriceScale;
                    quoteData.bidList.Add(volume);
                    quoteData.bidPriceList.Add(price);
                }
            }
            if (offer_grp != null && offer_grp.RecordCount >= 5)
            {
                for (int i = 0; i < offer_grp.RecordCount; i++)
                {
                    long volume = (long)offer_grp.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / (long)quoteData.sharesPerHand;
                    decimal price = Convert.ToDecimal(offer_grp.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / GlobalData.PriceScale;
                    quoteData.offerList.Add(volume);
                    quoteData.offerPriceList.Add(price);
                }
            }



            try
            {
                // The trade event fires for every parsed message, before any visibility filter.
                // Each handler gets its own thread-pool item, so a slow handler does not delay the
                // others. Exceptions are swallowed inside each item. foreach gives each closure
                // its own dele.
                if (CallBackEventTrade != null)
                {
                    foreach (Action<QuoteData> dele in CallBackEventTrade.GetInvocationList())
                    {
                        ThreadPool.QueueUserWorkItem(o =>
                        {
                            //将tag保存下来并发起事件回调
                            try
                            {
                                dele(quoteData);
                            }
                            catch (Exception e)
                            {
                            }
                        });
                    }
                }

                // In mode 0, CallBackEvent fires only for stocks in StockCodeVisibleList and only
                // when isSizeChange is false. The early returns leave getAsynResp, but trade
                // handlers are already queued.
                if (GlobalData.TimeKLineQuoteVisible == 0)//时间图可见
                {
         
                    if (CallBackEvent != null)
                    {
                        if (!GlobalData.StockCodeVisibleList.Contains(quoteData.StockID)) return;
                       
                        if (GlobalData.isSizeChange) return;
                        foreach (Action<QuoteData> dele in CallBackEvent.GetInvocationList())
                        {
                            ThreadPool.QueueUserWorkItem(o =>
                            {
                                //将tag保存下来并发起事件回调
                                try
                                {
                                    dele(quoteData);
                                }
                                catch (Exception e)
                                {
                                }
                            });
                        }

        
                    }
                }
                else
                {
                    // Mode 1 calls the minute handlers synchronously, only for Sbtimelinestock,
                    // and logs before and after. The second log line appears only if the handlers
                    // return normally.
                    if (GlobalData.TimeKLineQuoteVisible == 1 )//是时间图也可不是时间图则是k线图
                    {
                        if (CallBackEventTime != null)
                        {
                            string s = string.Format("主推分钟1:" + quoteData.StockID + " " + quoteData.mins);
                            GlobalData.WriteLogToFile(s);
                            if (GlobalData.Sbtimelinestock != quoteData.StockID) return;
                            CallBackEventTime(quoteData);
                            s = string.Format("主推分钟2:" + quoteData.StockID + " " + quoteData.mins);
                            GlobalData.WriteLogToFile(s);
                        }
                        
                    }
                    else if(GlobalData.TimeKLineQuoteVisible == 2)
                    {
                        
                        if (CallBackEventKLine != null)
                        {
                            // In mode 2, only the stock in SbKinelinestock passes. Any other stock
                            // returns here, so stock-info handlers are skipped for it too.
                            if (GlobalData.SbKinelinestock != quoteData.StockID) return;
                            foreach (Action<QuoteData> dele in CallBackEventKLine.GetInvocationList())
                            {
                                ThreadPool.QueueUserWorkItem(o =>
                                {
                                    //将tag保存下来并发起事件回调
                                    dele(quoteData);
                                });
                            }
                        }
                    }
                    // Stock info fires for any non-zero mode, including values other than 1 and 2,
                    // but only when the branch above did not return early.
                    if (CallBackEventStockInfo != null)
                    {
                        foreach (Action<QuoteData> dele in CallBackEventStockInfo.GetInvocationList())
                        {
                            ThreadPool.QueueUserWorkItem(o =>
                            {
                                //将tag保存下来并发起事件回调
                                try
                                {
                                    dele(quoteData);
                                }
                                catch (Exception e)
                                {
                                }
                            });
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Every CallInitEvent handler receives null and runs on its own thread-pool item, so
        /// handlers must accept a null QuoteData.
        /// </summary>
        public static void getInitData()
        {
            if (CallInitEvent != null)
            {
                foreach (Action<QuoteData> dele in CallInitEvent.GetInvocationList())
                {
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        dele(null);
                    });
                }
            }
        }
    }

}
