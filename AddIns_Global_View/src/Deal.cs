/*
 * Holds one trade fill for the current session as plain get/set properties: order and fill
 * numbers, fill time, order attribute, security code and name, price, quantity, amount and a
 * status string. Identity rests on entrust_no alone, so two fills with different business_no
 * values but the same entrust_no are equal, and only one of them survives as a HashSet entry or
 * Dictionary key. Nothing is validated or derived. A new instance has zero in every decimal, null
 * in every string and TimeSpan.Zero as the time.
 */
using System;

namespace AddIns_Global_View
{
    public class Deal
    {
        public Deal()
        { 
        
        }
        /// <summary>
        /// An object of another type, or null, is never equal; GetHashCode uses the entrust number, so
        /// hash-based collections group equal records.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast yields null for a null argument or any non-Deal, so one null test covers
            // both cases without throwing.
            Deal deal = obj as Deal;
            // Decimal equality compares numeric value, so entrust numbers 100 and 100.00 count as
            // the same order.
            if (deal != null && entrust_no == deal.entrust_no)
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            // Has to match Equals; changing entrust_no on an object already stored in a hash set
            // or used as a dictionary key leaves it in the wrong bucket, so set it before
            // inserting.
            return entrust_no.GetHashCode();
        }
        
        /// <summary>
        /// Takes no part in equality or hashing, even though it tells fills of one order apart.
        /// </summary>
        decimal _business_no;
        /// <summary>
        /// 成交号
        /// </summary>
        public decimal business_no
        {
            set { _business_no = value; }
            get { return _business_no; }
        }
        decimal _entrust_no;
        /// <summary>
        /// 委托号
        /// </summary>
        public decimal entrust_no
        {
            set { _entrust_no = value; }
            get { return _entrust_no; }
        }
        /// <summary>
        /// Kept as a TimeSpan here, while HistoryDeal keeps its fill time and date as strings.
        /// </summary>
        TimeSpan _business_time;
        /// <summary>
        /// 成交时间
        /// </summary>
        public TimeSpan business_time
        {
            set { _business_time = value; }
            get { return _business_time; }
        }
        string _otc_prop;
        /// <summary>
        /// 订单属性
        /// </summary>
        public string otc_prop
        {
            set { _otc_prop = value; }
            get { return _otc_prop; }
        }
        string _otc_code;
        /// <summary>
        /// 股票代码
        /// </summary>
        public string otc_code
        {
            set { _otc_code = value; }
            get { return _otc_code; }
        }
        string _otc_name;
        /// <summary>
        /// 股票名称
        /// </summary>
        public string otc_name
        {
            set { _otc_name = value; }
            get { return _otc_name; }
        }
        decimal _business_price;
        /// <summary>
        /// 成交价格
        /// </summary>
        public decimal business_price
        {
            set { _business_price = value; }
            get { return _business_price; }
        }
        decimal _business_amount;
        /// <summary>
        /// 成交数量
        /// </summary>
        public decimal business_amount
        {
            set { _business_amount = value; }
            get { return _business_amount; }
        }
        /// <summary>
        /// Stored as given; nothing here checks it against business_price times business_amount.
        /// </summary>
        decimal _business_balance;
        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal business_balance
        {
            set { _business_balance = value; }
            get { return _business_balance; }
        }
        string _real_status;
        /// <summary>
        /// 实时状态
        /// </summary>
        public string real_status
        {
            set { _real_status = value; }
            get { return _real_status; }
        }   
    }
}
