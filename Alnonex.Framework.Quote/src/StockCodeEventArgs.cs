/*
 * Carries one stock code string as event data; it is set through the constructor or later through
 * the read-write StockCode property, and stays null when the parameterless constructor is used.
 */
using System;


namespace Alnonex.Framework.Quote
{

    public class StockCodeEventArgs : System.EventArgs
    {
        private string stockCode;

        /// <summary>
        /// 股票代码事件参数
        /// </summary>
        public StockCodeEventArgs()
        {
        }

        public StockCodeEventArgs(String _stockCode)
        {
            stockCode = _stockCode;
        }

        /// <summary>
        /// 取得或设定股票代码
        /// </summary>        
        public String StockCode
        {
            get
            {
                return stockCode;
            }
            set
            {
                stockCode = value;
            }
        }
    }
}
