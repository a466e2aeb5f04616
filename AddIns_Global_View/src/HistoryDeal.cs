namespace AddIns_Global_View
{
    /// <summary>
    /// History trade record; unlike Deal, time and date are kept as strings, so comparing them is
    /// textual.
    /// </summary>
    public class HistoryDeal
    {
        public HistoryDeal()
        { 
        
        }
        /// <summary>
        /// Equality uses only the entrust number, so several fills of one order compare equal; an
        /// object of another type, or null, is never equal. GetHashCode uses the entrust number.
        /// </summary>
        public override bool Equals(object obj)
        {
            HistoryDeal deal = obj as HistoryDeal;
            if (deal != null && entrust_no == deal.entrust_no)
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            return entrust_no.GetHashCode();
        }
        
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
        //委托号
        public decimal entrust_no
        {
            set { _entrust_no = value; }
            get { return _entrust_no; }
        }
        string _business_time;
        /// <summary>
        /// 成交时间
        /// </summary>
        public string business_time
        {
            set { _business_time = value; }
            get { return _business_time; }
        }
        string _init_date;
        /// <summary>
        /// 成交日期
        /// </summary>
        public string init_date
        {
            set { _init_date = value; }
            get { return _init_date; }
        }
        /// <summary>
        /// Kept alongside otc_name; both carry a stock-name comment.
        /// </summary>
        string _business_name;
        //股票名称
        public string business_name
        {
            set { _business_name = value; }
            get { return _business_name; }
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
        decimal _business_balance;
        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal business_balance
        {
            set { _business_balance = value; }
            get { return _business_balance; }
        }
    }
}
