using System.Collections.Generic;

namespace Alnonex.Framework.Communication
{
    /// <summary>Maps a market type the chart holds to the one the quote server knows (0x0101 XSHG, 0x0102 XSHE, ...).</summary>
    public delegate int ChangeMarketTypeHandler(int sourceMktType);

    /// <summary>The quote adapter the views share (GlobalData.H5): per-stock quote objects over the H5 session.</summary>
    public interface IH5Adapter
    {
        /// <summary>When set, every market type handed to the adapter goes through it first.</summary>
        ChangeMarketTypeHandler ChangeMarketTypeEvent { get; set; }

        /// <summary>The quote object of a stock; null when no quote session is logged on.</summary>
        IStockInfo GetStockInfo(int marketType, string stockCode, bool subscribe);
    }

    /// <summary>The quote requests about one stock.</summary>
    public interface IStockInfo
    {
        /// <summary>The time line of a past day (date yyyyMMdd as text); null when the server has no answer.</summary>
        ISimpleTrend GetHisSimpleTrendInfo(string date, object callback, int timeout);
    }

    /// <summary>A day's time line as received.</summary>
    public interface ISimpleTrend
    {
        /// <summary>Lowers count to the number of minutes held when it is larger, and returns it.</summary>
        int GetTrend(ref int count);

        TrendUnit GetTrendByIndex(int index);
    }
}
