/*
 * Holds one security's quote snapshot as mutable properties: prices, volumes, five order-book
 * lists, share and value figures, ratios, counts and a trading status string. Nothing is computed
 * or validated. Fields that could be derived from others are only stored, so each one is whatever
 * the filling code assigned. A new instance has null in the four lists and in the strings, and
 * zero in every number. Callers that index into a list must create it first or check for null.
 */
using System;
using System.Collections.Generic;

namespace AddIns_Global_View
{
    public class SimpleQuoteData
    {
        /// <summary>
        /// Creates no lists, so bidList, offerList, bidPriceList and offerPriceList stay null until
        /// assigned.
        /// </summary>
        public SimpleQuoteData()
        {
        }

        /// <summary>
        /// Protected, like _StockID, so a subclass can reach it directly; the other backing fields
        /// are private.
        /// </summary>
        protected String _timestamp;

        public String timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }


        protected String _StockID;

        public String StockID
        {
            get { return _StockID; }
            set { _StockID = value; }
        }

        decimal _LastPrice;

        /// 最新价
        public decimal LastPrice
        {
            get { return _LastPrice; }
            set { _LastPrice = value; }
        }

        decimal _Volume;

        /// 现量
        public decimal Volume
        {
            get { return _Volume; }
            set { _Volume = value; }
        }

        /// <summary>
        /// A uint with no bounds check; any value from 0 to uint.MaxValue is accepted.
        /// </summary>
        uint _CurrentMinute;

        /// 当前时间  :分钟    
        public uint CurrentMinute
        {
            get { return _CurrentMinute; }
            set { _CurrentMinute = value; }
        }

        /// <summary>
        /// Stored apart from Volume; setting one does not update the other.
        /// </summary>
        uint _Hand;

        /// 手数
        public uint Hand
        {
            get { return _Hand; }
            set { _Hand = value; }
        }

        decimal _OpenPrice;

        /// <summary>
        /// 开盘价
        /// </summary>
        public decimal OpenPrice
        {
            get { return _OpenPrice; }
            set { _OpenPrice = value; }
        }
        decimal _HighPrice;

        /// <summary>
        /// 最高价
        /// </summary>
        public decimal HighPrice
        {
            get { return _HighPrice; }
            set { _HighPrice = value; }
        }
        decimal _LowPrice;

        /// <summary>
        /// 最低价
        /// </summary>
        public decimal LowPrice
        {
            get { return _LowPrice; }
            set { _LowPrice = value; }
        }

        decimal _Amount;

        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        /// <summary>
        /// Volumes per level are Int64, while the matching price lists are decimal; nothing here
        /// keeps a volume list and its price list the same length, so a caller pairing bidList[i]
        /// with bidPriceList[i] must check both counts.
        /// </summary>
        List<Int64> _bidList;

        /// 买1到买10
        public List<Int64> bidList
        {
            get { return _bidList; }
            set { _bidList = value; }
        }

        /// <summary>
        /// Same rules as bidList: null until assigned and no length check against offerPriceList.
        /// </summary>
        List<Int64> _offerList;

        /// 卖1到卖10
        public List<Int64> offerList
        {
            get { return _offerList; }
            set { _offerList = value; }
        }

        List<decimal> _bidPriceList;

        /// 买档位价格
        public List<decimal> bidPriceList
        {
            get { return _bidPriceList; }
            set { _bidPriceList = value; }
        }

        List<decimal> _offerPriceList;


        /// 卖档位价格
        public List<decimal> offerPriceList
        {
            get { return _offerPriceList; }
            set { _offerPriceList = value; }
        }

        
        /// 流通股
        decimal _circulationShares;

        public decimal circulationShares
        {
            get { return _circulationShares; }
            set { _circulationShares = value; }
        }

        decimal _totalShares;

        // 总股本
        public decimal totalShares
        {
            get { return _totalShares; }
            set { _totalShares = value; }
        }
        decimal _marketValue;

        //总市值
        public decimal marketValue
        {
            get { return _marketValue; }
            set { _marketValue = value; }
        }
        decimal _circulationValue;
        

        ///流通值(万股)
        public decimal circulationValue
        {
            get { return _circulationValue; }
            set { _circulationValue = value; }
        }
        decimal _turnoverRatio;

        //换手率
        public decimal turnoverRatio
        {
            get { return _turnoverRatio; }
            set { _turnoverRatio = value; }
        }
        decimal _invol;

        //内盘
        public decimal invol
        {
            get { return _invol; }
            set { _invol = value; }
        }
        decimal _outvol;


        /// 外盘
        public decimal outvol
        {
            get { return _outvol; }
            set { _outvol = value; }
        }
        decimal _wavg;


        /// 均价
        public decimal wavg
        {
            get { return _wavg; }
            set { _wavg = value; }
        }
        decimal _pe;


        /// 市盈率
        public decimal pe
        {
            get { return _pe; }
            set { _pe = value; }
        }
        decimal _volRatio;


        /// 量比
        public decimal volRatio
        {
            get { return _volRatio; }
            set { _volRatio = value; }
        }
        decimal _dynPb;

        //市净率
        public decimal dynPb
        {
            get { return _dynPb; }
            set { _dynPb = value; }
        }
        /// <summary>
        /// Not computed from the order-book lists; it stays zero unless a caller sets it.
        /// </summary>
        decimal _orderPct;
        /// <summary>
        /// 委比
        /// </summary>
        public decimal orderPct
        {
            get { return _orderPct; }
            set { _orderPct = value; }
        }
        /// <summary>
        /// 委差
        /// </summary>
        decimal _orderDiff;
        public decimal orderDiff
        {
            get { return _orderDiff; }
            set { _orderDiff = value; }
        }

        /// <summary>
        /// Separate from Volume and vol; the class links none of the three.
        /// </summary>
        decimal _lastvol;

        /// <summary>
        /// 单笔成交量
        /// </summary>
        public decimal lastvol
        {
            get { return _lastvol; }
            set { _lastvol = value; }
        }
        decimal _buypx;

        /// <summary>
        /// 成交时的买价
        /// </summary>
        public decimal buypx
        {
            get { return _buypx; }
            set { _buypx = value; }
        }
        decimal _sellpx;

        /// <summary>
        /// 成交时的卖价
        /// </summary>
        public decimal sellpx
        {
            get { return _sellpx; }
            set { _sellpx = value; }
        }
        /// <summary>
        /// Nothing here uses it. With preClosePrice 10 and LastPrice 10.5, chg stays 0 and chgPct
        /// stays 0 unless a caller sets them to 0.5 and 5.
        /// </summary>
        decimal _preClosePrice;

        /// <summary>
        /// 昨收
        /// </summary>
        public decimal preClosePrice
        {
            get { return _preClosePrice; }
            set { _preClosePrice = value; }
        }

        /// <summary>
        /// Auto-properties that behave like the backed ones above: plain storage, default zero.
        /// </summary>
        public decimal amplitude { get; set; }
        public decimal chg { get; set; }
        public decimal chgPct { get; set; }
        public decimal uppx { get; set; }
        public decimal downpx { get; set; }
        public decimal vol { get; set; }
        public decimal turnover { get; set; }
        /// <summary>
        /// riseCount, fallCount and memberCount are decimals, so fractional counts would be stored
        /// unchanged.
        /// </summary>
        public decimal riseCount { get; set; }
        public decimal fallCount { get; set; }
        public decimal memberCount { get; set; }
        public decimal tolBuyAmount { get; set; }
        public decimal tolSellAmount { get; set; }
        /// <summary>
        /// A free-form string, null until set; no set of allowed values is enforced here.
        /// </summary>
        public string tradeStatus { get; set; }
    }
}
