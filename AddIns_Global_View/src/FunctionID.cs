namespace AddIns_Global_View
{
    public class FunctionID
    {
        #region 档案
        /// <summary>
        /// 场内场外产品基础信息
        /// </summary>
        public const int LS_EXTOTC_OTCAVA = 619039;
        #endregion

        /// <summary>
        /// 持仓查询
        /// </summary>
        public const int HOLD_QUERY = 619008;

        /// <summary>
        /// 未成交查询
        /// </summary>
        public const int MANDAN_QUERY = 619022;

        /// <summary>
        /// 委托查询
        /// </summary>
        public const int REVOKE_QUERY = 619006;

        /// <summary>
        /// 可撤单查询
        /// </summary>
        public const int REVOKE_CANCLE_QUERY = 619005;

        /// <summary>
        /// 当日成交查询
        /// </summary>
        public const int DEAL_QUERY = 619007;

        /// <summary>
        /// 资产查询
        /// </summary>
        public const int ASSET_QUERY = 619014;

        /// <summary>
        /// 可用查询
        /// </summary>
        public const int MAX_BUY_QUERY = 619001;

        /// <summary>
        /// 可委托查询
        /// </summary>
        public const int ENTRUST_QUERY = 619003;

        /// <summary>
        ///  申购可委托查询
        /// </summary>
        public const int ENTRUST_SHENGOU_QUERY = 619020;

        /// <summary>
        ///  买断可委托查询
        /// </summary>
        public const int MAIDAN_ENTRUST_DELETE = 619023;

        /// <summary>
        /// 卖断可委托查询
        /// </summary>
        public const int ENTRUST_MAIDAN_QUERY = 619021;

        /// <summary>
        ///  最大可撤查询
        /// </summary>
        public const int CANCLE_QUERY = 619004;

        /// <summary>
        /// 商品基础信息
        /// </summary>
        public const int CODE_INFO_QUERY = 619000;

        /// <summary>
        /// 商品基础信息
        /// </summary>
        public const int CODE_INFO_EXCTYPE_QUERY = 610203;

        /// <summary>
        /// OTC资金账户服务功能
        /// </summary>
        public const int FUNC_OTC_ACCOUNT = 619820;

        /// <summary>
        /// OTC交割功能 旧版本
        /// </summary>
        public const int JIAO_YAN_ACCOUNT = 331100;

        /// <summary>
        /// OTC交割功能 新版本
        /// </summary>
        public const int JIAO_YAN_ACCOUNT_DYYT = 331601;


        /// <summary>
        /// OTC托管出入金记录查询
        /// </summary>
        public const int PAYMENT_QUERY = 332250;
        /// <summary>
        /// OTC托管资金历史流水查询
        /// </summary>
        public const int HISTORY_PAYMENT_QUERY = 333001;
        /// <summary>
        /// 可用金额取出入金申请查询功能
        /// </summary>
        public const int PAYMENT_HISTORY_QUERY = 619710;
        /// <summary>
        /// 银行账户查询功能
        /// </summary>
        public const int BANK_ACCOUNT_QUERY = 619700;
        /// <summary>
        /// 出入金操作请求功能
        /// </summary>
        public const int PAYMENT_OPERATE = 333000;
        /// <summary>
        ///   OTC大宗交易委托功能
        /// </summary>
        public const int OTCTRADE_DJWT = 619013;
        /// <summary>
        /// OTC大宗交易结果 --查询输入参数：不需要输入。
        /// </summary>
        public const int PRICE_TRADE_QUERY = 6177;


        #region 交割系列 根据信息中心字段表区分
        /// <summary>
        /// 修改密码功能
        /// </summary>
        public const int CHANGE_PASSWORD = 331101;
        /// <summary>
        /// 银行账户信息查询
        /// </summary>
        public const int LS_EXTINBANKACCOUNT_INBANKACCOUNT_QUERY = 331157;
        /// <summary>
        /// 划入申请
        /// </summary>
        public const int LS_EXTINBANKACCOUNT_FUND_APPLY_QUERY = 619703;
        /// <summary>
        /// 可交割币种查询
        /// </summary>
        public const int LS_EXTDATA_INBANKACCOUNT_FUNDAPPLY_QUERY = 619710;
        /// <summary>
        /// 划入申请
        /// </summary>
        public const int LS_EXTINBANKACCOUNT_FUND_APPLY = 619702; 
        /// <summary>
        /// 划入取消
        /// </summary>
        public const int LS_EXTINBANKACCOUNT_FUND_CANCEL = 619704;
        /// <summary>
        /// 资产可交割部分汇率查询
        /// </summary>
        public const int LS_ASSETEXT_EXCHANGERATE_QUERY = 619709;
        /// <summary>
        /// 查询交割申请信息 
        /// </summary>
        public const int func_otc_client_deliver_qry = 619900;
        /// <summary>
        /// 交割匹配 上半场
        /// </summary>
        public const int LS_EXTQRYOTC_MATCHINFO_REQ = 619901;
        /// <summary>
        /// 中签率 下半场
        /// </summary>
        public const int LS_EXTQRYOTC_LUCKYINFO_REQ = 619902;
        /// <summary>
        /// 查询中签申请信息 
        /// </summary>
        public const int func_otc_entrustinfo_qry = 619903;
        /// <summary>
        /// 查询交割错误中签申请信息 
        /// </summary>
        public const int func_otc_deliver_qry = 619904;
        /// <summary>
        /// 银行资金。预约交割版本出入金
        /// </summary>
        public const int LS_EXTASSET_BANKFUND_REQ = 332262;
        /// <summary>
        /// 交割权限功能
        /// </summary>
        public const int LS_DELIVERY = 619503;
        /// <summary>
        /// 交割申请功能
        /// </summary>
        public const int LS_DELIVERY_APPLY = 619501;
        /// <summary>
        /// 交割申请撤单功能
        /// </summary>
        public const int LS_DELIVERY_APPLY_CANCLE = 619504;
        /// <summary>
        /// 查询未出库产品信息
        /// </summary>
        public const int FUNC_CPXX_QUERY = 619510;
        /// <summary>
        /// 预约信息查询
        /// </summary>
        public const int FUNC_YYXX_QUERY = 619511;
        /// <summary>
        /// 预约打包功能
        /// </summary>
        public const int FUNC_ADDRESSPACKING_QUERY = 619502;
        /// <summary>
        /// 预约申请功能
        /// </summary>
        public const int FUNC_YYOPR_QUERY = 619512;
        /// <summary>
        /// 预约撤单功能
        /// </summary>
        public const int FUNC_CANCLE_YYOPR_QUERY = 619513;
        /// <summary>
        /// 登记出入金
        /// </summary>
        public const int FUNC_BANK_MONEY_BF_ZZLS = 332250;
        /// <summary>
        /// 登记出入金
        /// </summary>
        public const int FUNC_BANK_MONEY_BF_ZZ = 333000;
        /// <summary>
        /// 中证登记出入金
        /// </summary>
        public const int LS_EXTASSET_BANKFUND_REQ_BF = 332253;
        #endregion

        #region 银行账户
        /// <summary>
        /// 银行账户信息查询功能
        /// </summary>
        public const int LS_OTC_ACCOUNT_XZ = 605508;
        /// <summary>
        /// 银行账户修改功能
        /// </summary>
        public const int LS_OTC_ACCOUNT_ADD = 605509;
        /// <summary>
        /// 银行账户删除功能
        /// </summary>
        public const int LS_OTC_ACCOUNT_REMOVE = 605510;

        #endregion



    }
}
