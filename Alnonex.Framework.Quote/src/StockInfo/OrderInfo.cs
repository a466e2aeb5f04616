/*
 * Describes one order for a stock, identified by stock code plus contract number, with its price,
 * volume, side, state, operator, time and the volume and average price filled so far. It derives
 * from MarkTip so an order can be shown as a chart mark, and matches DealInfo in its constructors,
 * equality and text form.
 */
using System;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote.StockInfo
{
    [Serializable]
    public class OrderInfo : MarkTip
    {
        //1、成员变量初始化
        private string stockCode;
        private ulong contractNO;

        //2、构造函数
        public OrderInfo()
        {
        }
        /// <summary>
        /// Only this constructor forwards the contract number to MarkTip; the two-argument
        /// constructor uses the base's parameterless one instead, and here StockCode stays null.
        /// </summary>
        public OrderInfo(ulong _contractNO)
            : base(_contractNO)
        {
            contractNO = _contractNO;
        }
        public OrderInfo(string _stockCode, ulong _contractNO)
        {
            stockCode = _stockCode;
            contractNO = _contractNO;
        }


        //3、成员方法
        public string StockCode
        {
            get { return stockCode; }
            set { stockCode = value; }
        }

        /// <summary>
        /// Looked up through StockConstInfo.GetStockName each time it is read, so it always follows
        /// the current StockCode.
        /// </summary>
        internal string StockName
        {
            get { return StockConstInfo.GetStockName(this.stockCode); }
        }
        public ulong ContractNO
        {
            get { return contractNO; }
            set { contractNO = value; }
        }
        /// <summary>
        /// 操作人员
        /// </summary>
        public string OrderOperator { get; set; }

        /// <summary>
        /// 委托时间
        /// </summary>
        public DateTime OrderTime { get; set; }

        /// <summary>
        /// 委托价格
        /// </summary>
        public decimal OrderPrice { get; set; }

        /// <summary>
        /// 委托数量
        /// </summary>
        public ulong OrderVolume { get; set; }

        /// <summary>
        /// 成交均价
        /// </summary>
        public decimal DealAveragePrice { get; set; }

        /// <summary>
        /// 成交数量
        /// </summary>
        public ulong DealVolume { get; set; }

        /// <summary>
        /// 委托方向
        /// </summary>
        public OrderDirectionCategory OrderDirection { get; set; }

        /// <summary>
        /// 委托状态
        /// </summary>
        public OrderStateCategory OrderState { get; set; }

        /// <summary>
        /// Orders compare equal on stock code and contract number alone, so two records of the same
        /// order with different states or filled volumes count as equal; objects of other types
        /// fall back to MarkTip's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OrderInfo)
            {
                OrderInfo temp = obj as OrderInfo;
                return temp.StockCode == this.stockCode && temp.ContractNO == this.contractNO;
            }
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Gives code and contract number separated by a space, e.g. "A 7".
        /// </summary>
        public override string ToString()
        {
            return this.stockCode + " " + Convert.ToString(this.contractNO);
        }
    }
}
