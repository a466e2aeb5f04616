/*
 * Describes one executed deal for a stock, identified by stock code plus contract number, and
 * derives from MarkTip so a deal can also serve as a chart mark. Equality uses those two
 * identifiers only; operator, time, side, volume and average price are plain settable values.
 */
using System;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote.StockInfo
{
    [Serializable]
    public class DealInfo : MarkTip
    {
        private string stockCode;        //股票代码
        private ulong contractNO;        //委托合同号

        //2、构造函数
        public DealInfo()
        {
        }
        /// <summary>
        /// Only this constructor forwards the contract number to the MarkTip base; the two-argument
        /// one below calls the base's parameterless constructor. Here StockCode stays null.
        /// </summary>
        public DealInfo(ulong _contractNO)
            : base(_contractNO)
        {
            contractNO = _contractNO;
        }
        public DealInfo(string _stockCode, ulong _contractNO)
        {
            stockCode = _stockCode;
            contractNO = _contractNO;
        }

        /// <summary>
        /// 股票代码
        /// </summary>
        public string StockCode
        {
            get { return stockCode; }
            set { stockCode = value; }
        }
        /// <summary>
        /// Resolved through StockConstInfo.GetStockName on every read rather than stored, so it
        /// follows the current stock code.
        /// </summary>
        internal string StockName
        {
            get { return StockConstInfo.GetStockName(this.stockCode); }
        }

        /// <summary>
        /// 操作人员
        /// </summary>
        public string DealOperator { get; set; }

        /// <summary>
        /// 委托合同号
        /// </summary>
        public ulong ContractNO
        {
            get { return contractNO; }
            set { contractNO = value; }
        }
        /// <summary>
        /// 成交时间
        /// </summary>
        public DateTime DealTime { get; set; }

        /// <summary>
        /// 委托方向
        /// </summary>
        public OrderDirectionCategory OrderDirection { get; set; }

        /// <summary>
        /// 成交数量
        /// </summary>
        public ulong DealVolume { get; set; }

        /// <summary>
        /// 成交均价
        /// </summary>
        public decimal DealAveragePrice { get; set; }
        /// <summary>
        /// Two deals are equal when both stock code and contract number match, e.g. "A" with 12
        /// against "A" with 12; any object that is not a DealInfo is handed to MarkTip's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DealInfo)
            {
                DealInfo temp = obj as DealInfo;
                return temp.StockCode == this.stockCode && temp.ContractNO == this.contractNO;
            }
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Yields code and contract number separated by a space, e.g. "A 12"; a null code gives "
        /// 12".
        /// </summary>
        public override string ToString()
        {
            return this.stockCode + " " + Convert.ToString(this.contractNO);
        }

    }
}
