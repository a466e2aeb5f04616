/*
 * Hands out per-stock quote objects over the logged-on session and fetches a stock's time line for
 * a past day. GetHisSimpleTrendInfo makes two synchronous calls in order: first the market's price
 * scale (2002), then the trend (6001). The trend's integer prices are divided by that scale. The
 * minutes are copied into a list that SimpleTrend only reads, and each request and response is
 * disposed once read.
 */
using System;
using System.Collections.Generic;
using Alnonex.Framework.Communication;
using Alnonex.H5.SDK;

namespace h5sdkAdapter
{
    /// <summary>
    /// The quote adapter over the logged-on H5 session (Session.Current): its requests are the same
    /// H5 messages the global view sends (6001 trend, with prices scaled by the server's price scale).
    /// </summary>
    public class H5Adapter : IH5Adapter
    {
        public ChangeMarketTypeHandler ChangeMarketTypeEvent { get; set; }

        public IStockInfo GetStockInfo(int marketType, string stockCode, bool subscribe)
        {
            ISession session = Session.Current;
            // Without a logged-on session the caller gets null, so every caller must check the
            // result.
            if (session == null || !session.Logon)
            {
                return null;
            }
            if (ChangeMarketTypeEvent != null)
            {
                // The mapping runs before MarketCode, so the handler must return one of the four
                // known types or the market code ends up empty.
                marketType = ChangeMarketTypeEvent(marketType);
            }
            return new StockInfo(session, MarketCode(marketType), stockCode);
        }

        /// <summary>The exchange code of a market type: 0x0101 XSHG, 0x0102 XSHE, 0x010B XNEEQ, 0x0701 BLP.</summary>
        internal static string MarketCode(int marketType)
        {
            switch (marketType)
            {
                case 0x0101: return "XSHG";
                case 0x0102: return "XSHE";
                case 0x010B: return "XNEEQ";
                case 0x0701: return "BLP";
                // Unknown market types give an empty market code, and the requests are still sent
                // with it.
                default: return "";
            }
        }
    }

    internal class StockInfo : IStockInfo
    {
        private const int TAG_PROD_CODE = 48, TAG_HQ_TYPE_CODE = 167, TAG_DATE = 20041, TAG_TREND_GRP = 20043,
            TAG_HQ_PRICE = 44, TAG_WAVG_PX = 50, TAG_BUSINESS_AMOUNT = 387, TAG_ERROR_NO = 9;
        private const int TAG_FINANCE_MIC_GRP = 30065, TAG_FINANCE_MIC = 20018, TAG_TYPE_GRP = 20022, TAG_PRICE_SCALE = 20024;

        private readonly ISession session;
        private readonly string market;
        private readonly string stockCode;

        internal StockInfo(ISession session, string market, string stockCode)
        {
            this.session = session;
            this.market = market;
            this.stockCode = stockCode;
        }

        public ISimpleTrend GetHisSimpleTrendInfo(string date, object callback, int timeout)
        {
            // The scale is asked for on every call, so each past-day request costs two round trips
            // to the server.
            decimal scale = PriceScale(timeout);
            IHsCommMessage request = session.CreateMessage(3, 6001, 0);
            request.GetItem(TAG_PROD_CODE).SetString(stockCode, 0);
            request.GetItem(TAG_HQ_TYPE_CODE).SetString(market, 0);
            // The date text must be digits that fit a uint, or Convert.ToUInt32 throws; a null
            // date is sent as 0.
            request.GetItem(TAG_DATE).SetInt32(Convert.ToUInt32(date), 0);
            IHsCommMessage response = new HsCommMessage();
            // A negative timeout means 2000 ms; zero and positive values pass through unchanged.
            session.SyncCall(request, response, timeout < 0 ? 2000 : timeout);
            request.Dispose();
            IGroup group = response.GetGroup(TAG_TREND_GRP);
            // A non-zero error number in the head, or a missing trend group, gives null.
            if (response.GetHead().GetItem(TAG_ERROR_NO).GetInt32(0) != 0 || group == null)
            {
                response.Dispose();
                return null;
            }
            List<TrendUnit> units = new List<TrendUnit>();
            for (int i = 0; i < group.RecordCount; i++)
            {
                IRecord record = group.GetRecord(i);
                units.Add(new TrendUnit
                {
                    LastPrice = record.GetItem(TAG_HQ_PRICE).GetInt32(0) / scale,
                    AveragePrice = record.GetItem(TAG_WAVG_PX).GetInt32(0) / scale,
                    DealVolume = record.GetItem(TAG_BUSINESS_AMOUNT).GetInt64(0)
                });
            }
            response.Dispose();
            return new SimpleTrend(units);
        }

        /// <summary>The price scale of the stock's market, from the market types answer (2002).</summary>
        private decimal PriceScale(int timeout)
        {
            IHsCommMessage request = session.CreateMessage(3, 2002, 0);
            request.SetGroup(TAG_FINANCE_MIC_GRP).AddRecord().GetItem(TAG_FINANCE_MIC).SetString(market, 0);
            IHsCommMessage response = new HsCommMessage();
            session.SyncCall(request, response, timeout < 0 ? 2000 : timeout);
            request.Dispose();
            uint scale = 0;
            IGroup markets = response.GetGroup(TAG_FINANCE_MIC_GRP);
            // Only the first market record and its first type record are read.
            IGroup types = markets != null && markets.RecordCount > 0 ? markets.GetRecord(0).GetGroup(TAG_TYPE_GRP) : null;
            if (types != null && types.RecordCount > 0)
            {
                scale = types.GetRecord(0).GetItem(TAG_PRICE_SCALE).GetInt32(0);
            }
            response.Dispose();
            // A missing answer or an unset field reads as 0. The fallback of 1 then avoids
            // dividing by zero and leaves the raw integers unscaled.
            return scale == 0 ? 1 : scale;
        }
    }

    internal class SimpleTrend : ISimpleTrend
    {
        private readonly List<TrendUnit> units;

        internal SimpleTrend(List<TrendUnit> units)
        {
            this.units = units;
        }

        public int GetTrend(ref int count)
        {
            // Only lowers count: asking for 300 of 241 minutes sets count to 241, while asking for
            // 100 stays 100.
            if (count > units.Count)
            {
                count = units.Count;
            }
            return count;
        }

        public TrendUnit GetTrendByIndex(int index)
        {
            // The index isn't checked; an index outside the list makes List throw
            // ArgumentOutOfRangeException.
            return units[index];
        }
    }
}
