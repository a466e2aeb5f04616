/*
 * Carries one stock's financial figures for display: a fixed list of column titles and a
 * dictionary of named float values. The code does not link the titles to the dictionary keys, so
 * callers decide which keys belong to which titles.
 */
using System;
using System.Collections.Generic;

namespace Alnonex.Framework.Quote.StockInfo
{
    /// <summary>
    /// 财务数据的结构信息
    /// </summary>
    [Serializable]
    public class FinanceInfo
    {
        //1、成员变量初始化
        private string stockCode = string.Empty;
        /// <summary>
        /// Each instance gets its own array from this initializer; the read-only property returns
        /// the array itself, so its entries can still be changed through it.
        /// </summary>
        private string[] finItemTitle = new string[] { "季度","发布日期","总股本(万)","国家股(万)","发起人法人股(万)","法人股","B股(万)","H股(万)","流通A股(万)","职工股(万)","A2转配股(万)",
            "总资产(千元)","流动资产(千元)","固定资产(千元)","无形资产(千元)","长期投资(千元)","流动负债(千元)","长期负债(千元)","资本公积金(千元)","每股公积金(千元)","股东权益(千元)","主营收入(千元)","主营利润(千元)","其他利润(千元)","营业利润(千元)","投资收益(千元)","补贴收入(千元)","营业外收支(千元)","上年损益调整(千元)","利润总额(千元)","税后利润(千元)",
            "净利润(千元)","未分配利润(千元)","每股未分配(元)","每股收益(元)","每股净资产(元)","调整每股净资产(元)","股东权益(%)","资产收益率(%)"};  //作为F10显示数据的Title
        /// <summary>
        /// The setter replaces the whole dictionary, and a null assignment is not checked.
        /// </summary>
        private Dictionary<string, float> finItem = new Dictionary<string, float>();

        //2、构造函数
        public FinanceInfo()
        {
            
        }
        public FinanceInfo(string _stockCode)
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
        /// 当前用于显示的内容标题
        /// </summary>
        public string[] FinItemTitle
        {
            get { return finItemTitle; }
        }
        /// <summary>
        /// 当前用于显示的内容值
        /// </summary>
        public Dictionary<string, float> FinItem
        {
            get { return finItem; }
            set { finItem = value; }
        }   

    }
}
