namespace Alnonex.Framework.Communication
{
    /// <summary>One candle of a K-line: Time is yyyyMMdd for day and longer periods, yyyyMMddHHmm for minute periods.</summary>
    public class Kline
    {
        public ulong Time { get; set; }

        public decimal OpenPrice { get; set; }

        public decimal HighPrice { get; set; }

        public decimal LowPrice { get; set; }

        public decimal ClosePrice { get; set; }

        /// <summary>Volume in shares.</summary>
        public ulong TotalVolume { get; set; }

        /// <summary>The candle's turnover (the quote answer's turnover field).</summary>
        public decimal AvgPrice { get; set; }
    }
}
