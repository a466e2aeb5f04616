namespace Alnonex.Framework.Communication
{
    /// <summary>One minute of the time line: last price, running average price and the minute's volume.</summary>
    public class TrendUnit
    {
        public decimal LastPrice { get; set; }

        public decimal AveragePrice { get; set; }

        public ulong DealVolume { get; set; }
    }

    /// <summary>A time-line minute as the time-line chart keeps it, with the turnover.</summary>
    public class TrendUnitEx : TrendUnit
    {
        public decimal DealBalance { get; set; }
    }
}
