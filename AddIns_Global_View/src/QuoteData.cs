/*
 * Holds one quote snapshot for a single stock as plain mutable properties, with no behaviour of
 * its own. Each setter stores exactly the value passed in. Nothing here computes, rounds or
 * cross-checks fields such as chg against last and preClose, so whoever fills the object supplies
 * every derived value. Numeric backing fields start at zero. StockID, StockName, tradeStatus and
 * the four depth lists (bidList, bidPriceList, offerList, offerPriceList) start as null, because
 * there is no constructor and nothing allocates them. Readers must therefore null-check those
 * before use, and a zero number cannot be told apart from one that was never set.
 */
using System;
using System.Collections.Generic;

namespace AddIns_Global_View
{
    /// <summary>
    /// 行情类
    /// </summary>
    public class QuoteData
    {
        /// <summary>
        /// Null until a setter runs, because the class has no constructor; readers get null, not an
        /// empty string.
        /// </summary>
        private string _StockID;
        /// <summary>
        /// 股票代码
        /// </summary>
        public string StockID 
        {
            get { return _StockID; }
            set { _StockID = value; }
        }

        /// <summary>
        /// Also null on a new object, and the setter accepts null or an empty name as readily as
        /// any other string.
        /// </summary>
        private string _StockName;
        /// <summary>
        /// 股票名称
        /// </summary>
        public string StockName
        {
            get { return _StockName; }
            set { _StockName = value; }
        }

        /// <summary>
        /// The explicit zero matches the decimal default. Changing preClose leaves chg and chgPct
        /// untouched, since they are separate stored fields.
        /// </summary>
        private decimal _preClose = 0;
        /// <summary>
        /// preClose
        /// </summary>
        public decimal preClose
        {
            get { return _preClose; }
            set { _preClose = value; }
        }

        /// <summary>
        /// A uint holds 0 to 4294967295 and no negative value. On a fresh object it is 0, so
        /// dividing by it would throw DivideByZeroException until it is assigned.
        /// </summary>
        private uint _sharesPerHand = 0;
        /// <summary>
        /// sharesPerHand
        /// </summary>
        public uint sharesPerHand
        {
            get { return _sharesPerHand; }
            set { _sharesPerHand = value; }
        }

        /// <summary>
        /// Same uint range as sharesPerHand; the class attaches no unit to the number and does no
        /// conversion on set or get.
        /// </summary>
        private uint _mins = 0;
        /// <summary>
        /// mins
        /// </summary>
        public uint mins
        {
            get { return _mins; }
            set { _mins = value; }
        }

        /// <summary>
        /// Kept as a bare 32-bit unsigned number; turning it into a time is left entirely to the
        /// code that fills and reads it.
        /// </summary>
        private uint _timestamp = 0;
        /// <summary>
        /// timestamp
        /// </summary>
        public uint timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// open, last, high and low are independent fields; no setter keeps low &lt;= last &lt;=
        /// high, so a partly filled snapshot can show high at 0 while last is 12.3.
        /// </summary>
        private decimal _open = 0;
        /// <summary>
        /// open
        /// </summary>
        public decimal open
        {
            get { return _open; }
            set { _open = value; }
        }

        /// <summary>
        /// Assigning last does not touch chg, chgPct, amplitude, marketValue or circulationValue;
        /// each of those must be set by the caller as well.
        /// </summary>
        private decimal _last = 0;
        /// <summary>
        /// last
        /// </summary>
        public decimal last
        {
            get { return _last; }
            set { _last = value; }
        }

        private decimal _high = 0;
        /// <summary>
        /// high
        /// </summary>
        public decimal high
        {
            get { return _high; }
            set { _high = value; }
        }

        private decimal _low = 0;
        /// <summary>
        /// low
        /// </summary>
        public decimal low
        {
            get { return _low; }
            set { _low = value; }
        }

        /// <summary>
        /// close is stored apart from last; the class does not copy one into the other at any
        /// point.
        /// </summary>
        private decimal _close = 0;
        /// <summary>
        /// close
        /// </summary>
        public decimal close
        {
            get { return _close; }
            set { _close = value; }
        }

        /// <summary>
        /// lastVol and vol are separate fields, and nothing adds lastVol into vol when a new value
        /// arrives.
        /// </summary>
        private decimal _lastVol = 0;
        /// <summary>
        /// lastVol
        /// </summary>
        public decimal lastVol
        {
            get { return _lastVol; }
            set { _lastVol = value; }
        }

        /// <summary>
        /// buypx and sellpx are single stored values, not read from bidPriceList or offerPriceList,
        /// so the two can disagree if only one is updated.
        /// </summary>
        private decimal _buypx = 0;
        /// <summary>
        /// buypx
        /// </summary>
        public decimal buypx
        {
            get { return _buypx; }
            set { _buypx = value; }
        }

        private decimal _sellpx = 0;
        /// <summary>
        /// sellpx
        /// </summary>
        public decimal sellpx
        {
            get { return _sellpx; }
            set { _sellpx = value; }
        }

        /// <summary>
        /// chg is stored, not computed. With preClose 10, setting last to 10.5 leaves chg at 0 on a
        /// new object until a caller also assigns 0.5.
        /// </summary>
        private decimal _chg = 0;
        /// <summary>
        /// chg
        /// </summary>
        public decimal chg
        {
            get { return _chg; }
            set { _chg = value; }
        }

        /// <summary>
        /// Also stored as given. The class does not fix whether a 5 percent move is kept as 5 or as
        /// 0.05, so writer and reader must use the same scale.
        /// </summary>
        private decimal _chgPct = 0;
        /// <summary>
        /// chgPct
        /// </summary>
        public decimal chgPct
        {
            get { return _chgPct; }
            set { _chgPct = value; }
        }

        /// <summary>
        /// Not derived from high, low and preClose here; on a fresh object it stays 0 however those
        /// are set.
        /// </summary>
        private decimal _amplitude = 0;
        /// <summary>
        /// amplitude
        /// </summary>
        public decimal amplitude
        {
            get { return _amplitude; }
            set { _amplitude = value; }
        }

        private decimal _orderPct = 0;
        /// <summary>
        /// orderPct
        /// </summary>
        public decimal orderPct
        {
            get { return _orderPct; }
            set { _orderPct = value; }
        }

        private decimal _orderDiff = 0;
        /// <summary>
        /// orderDiff
        /// </summary>
        public decimal orderDiff
        {
            get { return _orderDiff; }
            set { _orderDiff = value; }
        }

        private decimal _volRatio = 0;
        /// <summary>
        /// volRatio
        /// </summary>
        public decimal volRatio
        {
            get { return _volRatio; }
            set { _volRatio = value; }
        }

        /// <summary>
        /// buysize and sellsize are scalar values independent of bidList and offerList; updating
        /// one side does not update the other.
        /// </summary>
        private decimal _buysize = 0;
        /// <summary>
        /// buysize
        /// </summary>
        public decimal buysize
        {
            get { return _buysize; }
            set { _buysize = value; }
        }

        private decimal _sellsize = 0;
        /// <summary>
        /// sellsize
        /// </summary>
        public decimal sellsize
        {
            get { return _sellsize; }
            set { _sellsize = value; }
        }

        private decimal _vol = 0;
        /// <summary>
        /// vol
        /// </summary>
        public decimal vol
        {
            get { return _vol; }
            set { _vol = value; }
        }

        private decimal _turnover = 0;
        /// <summary>
        /// turnover
        /// </summary>
        public decimal turnover
        {
            get { return _turnover; }
            set { _turnover = value; }
        }

        /// <summary>
        /// Zero until set, so a test such as last &gt;= uppx is already true for a new object where
        /// both fields are 0.
        /// </summary>
        private decimal _uppx = 0;
        /// <summary>
        /// 涨停价
        /// </summary>
        public decimal uppx
        {
            get { return _uppx; }
            set { _uppx = value; }
        }

        /// <summary>
        /// Likewise zero by default, so last &lt;= downpx also holds on a fresh object before any
        /// price arrives.
        /// </summary>
        private decimal _downpx = 0;
        /// <summary>
        /// 跌停价
        /// </summary>
        public decimal downpx
        {
            get { return _downpx; }
            set { _downpx = value; }
        }

        /// <summary>
        /// bidList
        /// </summary>
        public List<Int64> bidList { get; set; }

        /// <summary>
        /// bidPriceList
        /// </summary>
        public List<decimal> bidPriceList { get; set; }

        /// <summary>
        /// offerList
        /// </summary>
        public List<Int64> offerList { get; set; }

        /// <summary>
        /// offerPriceList
        /// </summary>
        public List<decimal> offerPriceList { get; set; }

        private decimal _circulationShares = 0;
        /// <summary>
        /// circulationShares
        /// </summary>
        public decimal circulationShares
        {
            get { return _circulationShares; }
            set { _circulationShares = value; }
        }

        private decimal _totalShares = 0;
        /// <summary>
        /// totalShares
        /// </summary>
        public decimal totalShares
        {
            get { return _totalShares; }
            set { _totalShares = value; }
        }

        /// <summary>
        /// marketValue and circulationValue are plain stored numbers; nothing multiplies
        /// totalShares or circulationShares by last to refresh them.
        /// </summary>
        private decimal _marketValue = 0;
        /// <summary>
        /// marketValue
        /// </summary>
        public decimal marketValue
        {
            get { return _marketValue; }
            set { _marketValue = value; }
        }

        private decimal _circulationValue = 0;
        /// <summary>
        /// circulationValue
        /// </summary>
        public decimal circulationValue
        {
            get { return _circulationValue; }
            set { _circulationValue = value; }
        }

        /// <summary>
        /// Stored as supplied; it is not recomputed from vol and circulationShares.
        /// </summary>
        private decimal _turnoverRatio = 0;
        /// <summary>
        /// turnoverRatio
        /// </summary>
        public decimal turnoverRatio
        {
            get { return _turnoverRatio; }
            set { _turnoverRatio = value; }
        }

        /// <summary>
        /// invol and outvol are independent of vol; the class does not require them to add up to
        /// it.
        /// </summary>
        private decimal _invol = 0;
        /// <summary>
        /// invol
        /// </summary>
        public decimal invol
        {
            get { return _invol; }
            set { _invol = value; }
        }

        private decimal _outvol = 0;
        /// <summary>
        /// outvol
        /// </summary>
        public decimal outvol
        {
            get { return _outvol; }
            set { _outvol = value; }
        }

        private decimal _wavg = 0;
        /// <summary>
        /// wavg
        /// </summary>
        public decimal wavg
        {
            get { return _wavg; }
            set { _wavg = value; }
        }

        /// <summary>
        /// pe and dynPb default to 0 like the other decimals, so a zero ratio may simply mean the
        /// field was never filled.
        /// </summary>
        private decimal _pe = 0;
        /// <summary>
        /// pe
        /// </summary>
        public decimal pe
        {
            get { return _pe; }
            set { _pe = value; }
        }

        private decimal _dynPb = 0;
        /// <summary>
        /// dynPb
        /// </summary>
        public decimal dynPb
        {
            get { return _dynPb; }
            set { _dynPb = value; }
        }

        /// <summary>上涨家数</summary>
        public decimal riseCount { get; set; }
        /// <summary>下跌家数</summary>
        public decimal fallCount { get; set; }
        /// <summary>成分股家数</summary>
        public decimal memberCount { get; set; }
        /// <summary>买入总量</summary>
        public decimal tolBuyAmount { get; set; }
        /// <summary>卖出总量</summary>
        public decimal tolSellAmount { get; set; }
        /// <summary>交易状态</summary>
        public string tradeStatus { get; set; }
    }
}
