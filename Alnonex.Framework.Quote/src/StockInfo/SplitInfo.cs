/*
 * Groups the ex-rights/ex-dividend events of one stock and market in a dictionary of
 * ExcludeItemMark keyed by a ulong, with the stock code and market as plain strings beside it.
 */
using System.Collections.Generic;

namespace Alnonex.Framework.Quote.StockInfo
{
    /// <summary>
    /// 除权除息的结构信息
    /// </summary>
    public class SplitInfo
    {
        //1、成员变量初始化
        private string stockCode = string.Empty;
        private string market = string.Empty;
        /// <summary>
        /// The code does not tie the key to ExcludeItemMark.Time, so callers choose the key;
        /// Dictionary.Add throws on a repeated key while the indexer overwrites the old entry.
        /// </summary>
        private Dictionary<ulong, ExcludeItemMark> excludeItemMarks = new Dictionary<ulong, ExcludeItemMark>();

        //2、构造函数
        public SplitInfo()
        {
            

        }
        public SplitInfo(string _stockCode)
        {
            stockCode = _stockCode;

        }


        //3、成员方法
        /// <summary>
        /// 股票代码
        /// </summary>
        public string StockCode
        {
            get { return stockCode; }
            set { stockCode = value; }
        }
        /// <summary>
        /// 市场信息
        /// </summary>
        public string Market
        {
            get { return market; }
            set { market = value; }
        }

        /// <summary>
        /// 除权除息的信息集
        /// </summary>
        public Dictionary<ulong, ExcludeItemMark> ExcludeItemMarks
        {
            get { return excludeItemMarks; }
            set { excludeItemMarks = value; }
        }

    }
}
