/*
 * Holds one trade record: its time, price, volume and buy/sell flag, plus a SanJiaoFlag string
 * that is set only through its property.
 */
namespace AddIns_Global_View
{
    public class TickDirection
    {
        private string time;
        /// <summary>
        /// The price uses decimal, so it keeps exact decimal values without binary rounding.
        /// </summary>
        private decimal tradePrice;
        /// <summary>
        /// The volume is unsigned and cannot hold negative values.
        /// </summary>
        private ulong tradeVolume;
        private string buyAndSellFlag;
        private string sanJiaoFlag;

        public TickDirection()
        {
        }

        /// <summary>
        /// Sets four of the five fields. SanJiaoFlag stays null until it is assigned.
        /// </summary>
        public TickDirection(string _time, decimal _tradePrice, ulong _tradeVolume, string _buyAndSellFlag)
        {
            time = _time;
            tradePrice = _tradePrice;
            tradeVolume = _tradeVolume;
            buyAndSellFlag = _buyAndSellFlag;
        }
        
        public string Time
        {
            get { return time; }
            set { time = value; }
        }
        public decimal TradePrice
        {
            get { return tradePrice; }
            set { tradePrice = value; }
        }
        public ulong TradeVolume
        {
            get { return tradeVolume; }
            set { tradeVolume = value; }
        }
        public string BuyAndSellFlag
        {
            get { return buyAndSellFlag; }
            set { buyAndSellFlag = value; }
        }
        public string SanJiaoFlag
        {
            get { return sanJiaoFlag; }
            set { sanJiaoFlag = value; }
        }

    }
}
