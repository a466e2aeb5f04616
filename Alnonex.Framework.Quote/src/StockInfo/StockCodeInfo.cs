/*
 * Value type naming a security by code, name, exchange, market type and security type. Being a
 * struct, a default instance has null strings and a market type of 0, and every assignment makes
 * an independent copy. Equality and the text form use only code and name.
 */
using System;

namespace Alnonex.Framework.Quote.StockInfo
{
    /// <summary>
    /// 股票信息
    /// </summary>
    public struct StockCodeInfo
    {
        //1、成员变量初始化
        private string stockID;
        private string stockName;
        private string exchange;        //交易所  SZ:深交所 SH:上交所
        private int marketType;        //市场类型
        private string codeType;     //证券类型


        //3、成员方法
        /// <summary>
        /// 股票代码
        /// </summary>
        public string StockID
        {
            get { return stockID; }
            set { stockID = value; }
        }
        /// <summary>
        /// 股票名称
        /// </summary>
        public string StockName
        {
            get { return stockName; }
            set { stockName = value; }
        }
        /// <summary>
        /// 交易所  SZ:深交所 SH:上交所
        /// </summary>
        public string Exchange
        {
            get { return exchange; }
            set { exchange = value; }
        }
        /// <summary>
        /// 市场类型
        /// </summary>
        public int MarketType
        {
            get { return marketType; }
            set { marketType = value; }
        }
        /// <summary>
        /// 证券类型
        /// </summary>
        public string CodeType
        {
            get { return codeType; }
            set { codeType = value; }
        }

        /// <summary>
        /// Two values are equal when code and name both match; exchange, market type and security
        /// type are ignored. An argument of any other type goes to ValueType.Equals, which returns
        /// false when the types differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is StockCodeInfo)
            {
                StockCodeInfo info = (StockCodeInfo)obj;
                return (info.stockID == this.stockID) && (info.stockName == this.stockName);
            }
            return base.Equals(obj);
        }

        public override string ToString()
        {
            // Joins code and name with a hyphen, e.g. code "X1" and name "Y" give "X1-Y".
            return string.Format("{0}-{1}", this.stockID, this.StockName);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
    }
}
