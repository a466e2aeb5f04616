namespace Alnonex.Framework.Quote.StockInfo
{
    using AddIns_Global_View;

    /// <summary>
    /// One line of the deal list in the stock info panel: a tick (time, price, volume, buy/sell
    /// side) and the up/down arrow drawn beside its price.
    /// </summary>
    public class TradeDetail : TickDirection
    {
        public TradeDetail(string _time, decimal _tradePrice, ulong _tradeVolume, string _buyAndSellFlag)
            : base(_time, _tradePrice, _tradeVolume, _buyAndSellFlag)
        {
        }

        /// <summary>
        /// "▲" when the price rose, "▼" when it fell, ".." otherwise.
        /// </summary>
        public string UpAndDownFlag { get; set; }
    }
}
