/*
 * Holds one cancellable order record: entrust number, order time, status, security, ordered price
 * and quantity, filled price and quantity, and order attribute. Equality and hashing use
 * entrust_no only, so records for the same order collapse into one entry in hash-based
 * collections. Properties are plain storage with no validation. A new instance has zero in every
 * decimal, null in every string and TimeSpan.Zero as the time.
 */
using System;

namespace AddIns_Global_View
{
    public class RevokeDeal
    {
        public RevokeDeal()
        { 
        }
        /// <summary>
        /// An object of another type, or null, is never equal; GetHashCode uses the entrust number.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument or another type makes the cast return null, and the method returns
            // false without throwing.
            RevokeDeal deal = obj as RevokeDeal;
            if (deal != null && entrust_no == deal.entrust_no)
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            // Has to stay consistent with Equals; change entrust_no only before the object goes
            // into a hash-based collection.
            return entrust_no.GetHashCode();
        }
        
        decimal _entrust_no;
        ///委托号
        public decimal entrust_no
        {
            set { _entrust_no = value; }
            get { return _entrust_no; }
        }
        /// <summary>
        /// Kept as a TimeSpan, matching Deal.business_time rather than HistoryDeal's string times.
        /// </summary>
        TimeSpan _entrust_time;
        /// <summary>
        /// 委托时间
        /// </summary>
        public TimeSpan entrust_time
        {
            set { _entrust_time = value; }
            get { return _entrust_time; }
        }
        /// <summary>
        /// A free-form string; this class does not restrict it to any set of values.
        /// </summary>
        string _entrust_status;
        /// <summary>
        /// 委托状态
        /// </summary>
        public string entrust_status
        {
            set { _entrust_status = value; }
            get { return _entrust_status; }
        }
        string _otc_code;
        //股票代码
        public string otc_code
        {
            set { _otc_code = value; }
            get { return _otc_code; }
        }
        string _otc_name;
        //股票名称
        public string otc_name
        {
            set { _otc_name = value; }
            get { return _otc_name; }
        }
        /// <summary>
        /// Ordered price, kept apart from business_price, which holds the price of the executed
        /// part.
        /// </summary>
        decimal _entrust_price;
        /// <summary>
        /// 委托价格
        /// </summary>
        public decimal entrust_price
        {
            set { _entrust_price = value; }
            get { return _entrust_price; }
        }
        decimal _entrust_amount;
        /// <summary>
        /// 委托数量
        /// </summary>
        public decimal entrust_amount
        {
            set { _entrust_amount = value; }
            get { return _entrust_amount; }
        }
        decimal _business_price;
        /// <summary>
        /// 成功委托的价格
        /// </summary>
        public decimal business_price
        {
            set { _business_price = value; }
            get { return _business_price; }
        }
        /// <summary>
        /// Nothing here ties it to entrust_amount; a filled quantity above the ordered quantity
        /// would be stored unchanged.
        /// </summary>
        decimal _business_amount;
        /// <summary>
        /// 成交数量
        /// </summary>
        public decimal business_amount
        {
            set { _business_amount = value; }
            get { return _business_amount; }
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
    }
}
