/*
 * Holds one ex-rights/ex-dividend event for a stock: bonus or converted shares, rights issue ratio
 * and price, and dividend, all as floats, stamped with a ulong time. It derives from MarkTip so
 * each event can be drawn as a chart mark.
 */
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote.StockInfo
{
    /// <summary>
    /// 单个除权除息的结构信息
    /// </summary>
    public class ExcludeItemMark : MarkTip
    {
        //1.成员变量初始化
        private string stockCode = string.Empty;
        private ulong time;

        //2.构造函数
        public ExcludeItemMark()
        {
        }
        /// <summary>
        /// The time is passed to the MarkTip base as well as stored here; the parameterless
        /// constructor leaves StockCode empty and Time at 0.
        /// </summary>
        public ExcludeItemMark(string _stockCode, ulong _time)
            : base(_time)
        {
            stockCode = _stockCode;
            time = _time;
        }

        //3.成员方法
        /// <summary>
        /// 股票代码
        /// </summary>
        public string StockCode
        {
            get { return stockCode; }
            set { stockCode = value; }
        }
        /// <summary>
        /// 时间信息
        /// </summary>
        public ulong Time
        {
            get { return time; }
            set { time = value; }
        }
        /// <summary>
        /// 送转股
        /// </summary>
        public float Give { get; set; }

        /// <summary>
        /// 配股
        /// </summary>
        public float Dispatch { get; set; }

        /// <summary>
        /// 配股价
        /// </summary>
        public float DispatchPrice { get; set; }

        /// <summary>
        /// 派息
        /// </summary>
        public float Profit { get; set; }
    }
}
