/*
 * Holds one order record as plain get/set properties: five decimals for the order number, the
 * order price and amount, and the traded price and amount, and six strings for the time, status,
 * date, code, name and property. No setter checks or converts its value. Equality and hashing
 * depend only on entrust_no, so two records with the same number count as one in hash-based
 * collections and comparisons.
 */
using System;
using System.Windows.Forms;

using Alnonex.H5.SDK;

namespace AddIns_Global_View
{
    public class HistoryRevokeDeal
    {
        /// <summary>
        /// This is the identity key for Equals and GetHashCode. Changing it while the object sits
        /// in a HashSet or serves as a dictionary key leaves it in the wrong hash bucket, and
        /// lookups can then miss it.
        /// </summary>
        private decimal _entrust_no;//entrust_no 委托号

        public decimal entrust_no
        {
            get { return _entrust_no; }
            set { _entrust_no = value; }
        }

        /// <summary>
        /// Time, status and date are kept as raw strings, and nothing here parses or checks their
        /// format.
        /// </summary>
        private string _entrust_time;//TIME
        ///<remarks>
        /// 委托时间
        /// <remarks/>
        public string entrust_time
        {
            get { return _entrust_time; }
            set { _entrust_time = value; }
        }

        private string _entrust_status;        //entrust_status 委托状态

        public string entrust_status
        {
            get { return _entrust_status; }
            set { _entrust_status = value; }
        }

        private string _entrust_date;        //date 日期

        public string entrust_date
        {
            get { return _entrust_date; }
            set { _entrust_date = value; }
        }

        private string _otc_code;        //otc_code 股票代码

        public string otc_code
        {
            get { return _otc_code; }
            set { _otc_code = value; }
        }

        private string _otc_name;        //otc_name 股票名称

        public string otc_name
        {
            get { return _otc_name; }
            set { _otc_name = value; }
        }


        /// <summary>
        /// Decimal and decimal are the same type, so this field matches the decimal property below.
        /// </summary>
        private Decimal _entrust_price;        //entrust_price 委托价格

        public decimal entrust_price
        {
            get { return _entrust_price; }
            set { _entrust_price = value; }
        }

        private decimal _entrust_amount;        //entrust_amount 委托数量

        public decimal entrust_amount
        {
            get { return _entrust_amount; }
            set { _entrust_amount = value; }
        }

        /// <summary>
        /// The traded price and amount are stored apart from the entrust price and amount. This
        /// class sets no relationship between the two pairs.
        /// </summary>
        private decimal _business_price;        //business_price 成交价格

        public decimal business_price
        {
            get { return _business_price; }
            set { _business_price = value; }
        }

        private decimal _business_amount;        //business_amount 成交数量

        public decimal business_amount
        {
            get { return _business_amount; }
            set { _business_amount = value; }
        }

        private string _otc_prop;        //otc_prop 交易属性

        public string otc_prop
        {
            get { return _otc_prop; }
            set { _otc_prop = value; }
        }

        /// <summary>
        /// Records with the same entrust_no are equal. Otherwise the base comparison applies, which
        /// is reference equality. GetHashCode uses the entrust number, so hash-based collections
        /// see this equality too.
        /// </summary>
        public override bool Equals(object obj)
        {
            HistoryRevokeDeal s = obj as HistoryRevokeDeal;
            if (s != null && entrust_no == s.entrust_no)
            {
                return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Hashing uses entrust_no alone, which keeps it consistent with Equals: records with equal
        /// numbers always get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return entrust_no.GetHashCode();
        }
    }
}
