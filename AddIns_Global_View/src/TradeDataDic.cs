/*
 * Turns short codes from trading records into Chinese display text, through a set of static lookup
 * methods. Each method is a switch on exact, case-sensitive string matches. Every method follows
 * the same path: empty input returns "" at once, a listed code returns its label, and any other
 * value falls through the switch and also yields "". Other values include a different case,
 * padding spaces, a missing leading zero, or null, since a null string matches no case. The
 * methods keep no state, so they can be called in any order. Because unmatched and empty input
 * both give "", a caller cannot tell a blank code from an unknown one.
 */
namespace AddIns_Global_View
{
    /// <summary>
    /// 交易用到的全局数据集合
    /// </summary>
    public partial class TradeDataDic
    {
        /// <summary>
        /// 委托状态 fund_status
        /// </summary>
        public static string getEntrustStatus(string status)
        {
            // Returns before the switch; without it the result would still be "", because ""
            // matches no case below.
            if (status == "") return "";
            string str = "";
            // Matching is ordinal: "A" gives 已报待改 while "a" gives "". Uppercase codes run A to H,
            // then J, then U to Z, so "I" or "K" through "T" return "".
            switch (status)
            {
                case "0": str = "未报"; break;
                case "1": str = "待报"; break;
                case "2": str = "已报"; break;
                case "3": str = "已报待撤"; break;
                case "4": str = "部成待撤"; break;
                case "5": str = "部撤"; break;
                case "6": str = "已撤"; break;
                case "7": str = "部成"; break;
                case "8": str = "已成"; break;
                case "9": str = "废单"; break;
                case "A": str = "已报待改"; break;
                case "B": str = "预埋单撤单"; break;
                case "C": str = "正报"; break;
                case "D": str = "撤废"; break;
                case "E": str = "部成待改"; break;
                case "F": str = "预埋单废单"; break;
                case "G": str = "单腿成交"; break;
                case "H": str = "待审核"; break;
                case "J": str = "复核未通过"; break;
                case "U": str = "已确认待撤"; break;
                case "V": str = "已确认"; break;
                case "W": str = "待确认"; break;
                case "X": str = "预成交"; break;
                case "Y": str = "购回待确认"; break;
                case "Z": str = "已购回"; break;
            }
            return str;
        }

        /// <summary>
        /// 交收方式 standby3    标准券交收方式:0:开放募集 1:有限募集 2:固定募集
        /// </summary>
        public static string getTrusteeMode(string status)
        {
            // Only "0", "1" and "2" map to text; "3" or " 1" fall through and return "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "0": str = "开放募集"; break;
                case "1": str = "有限募集"; break;
                case "2": str = "固定募集"; break;
            }
            return str;
        }

        /// <summary>
        /// 交易单位 standby2    标准券交易单位:0:枚 1:张 2:套 3:版 4:本
        /// </summary>
        public static string getExchangeUnit(string status)
        {
            // Codes "0" to "4" map to units. getExchangeUnitReverse holds the inverse table, so a
            // unit added here needs a matching case there to keep round trips working.
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "0": str = "枚"; break;
                case "1": str = "张"; break;
                case "2": str = "套"; break;
                case "3": str = "版"; break;
                case "4": str = "本"; break;
            }
            return str;
        }

        /// <summary>
        /// 业务类型 business_type    业务类型
        /// </summary>
        public static string getBusinessTypeJG(string status)
        {
            // Five-digit codes are compared as whole strings, so "35013" gives 新品申购 but "035013"
            // or "35013 " returns "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "35013": str = "新品申购"; break;
                case "35014": str = "认购配号"; break;
                case "35015": str = "认购中签"; break;
                case "35016": str = "中签返款"; break;
                case "35017": str = "权益卖出"; break;
                case "35018": str = "权益买入"; break;
            }
            return str;
        }

        /// <summary>
        /// 解析反转交易单位
        /// </summary>
        public static string getExchangeUnitReverse(string status)
        {
            // Keys are the labels produced by getExchangeUnit, so "版" maps back to "3" and "3" →
            // "版" → "3" returns the starting code. Any other text, including the code digits
            // themselves, yields "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "枚": str = "0"; break;
                case "张": str = "1"; break;
                case "套": str = "2"; break;
                case "版": str = "3"; break;
                case "本": str = "4"; break;
            }
            return str;
        }

        /// <summary>
        /// 申请类型  申请状态：0:待审核 1:审核不通过 2:待鉴定 3:鉴定不通过 4:待入库 5:已入库待确权 6:已确权 7:申请取消
        /// </summary>
        public static string getApplyType(string status)
        {
            // Codes "0" to "7" only; "8" or a numeric string with a leading zero such as "05"
            // returns "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "0": str = "待审核"; break;
                case "1": str = "审核不通过"; break;
                case "2": str = "待鉴定"; break;
                case "3": str = "鉴定不通过"; break;
                case "4": str = "待入库"; break;
                case "5": str = "已入库待确权"; break;
                case "6": str = "已确权"; break;
                case "7": str = "申请取消"; break;
            }
            return str;
        }

        /// <summary>
        ///  提货类型 01-自提 02-邮寄
        /// </summary>
        public static string getPickingType(string status)
        {
            // The codes are two characters with a leading zero, so "01" gives 自提 while "1" returns
            // "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "01": str = "自提"; break;
                case "02": str = "邮寄"; break;
            }
            return str;
        }

        /// <summary>
        /// 实物申请（金融客户） 0-未审核 1-撤销 2-完成 3-审核通过 -1-审核不通过
        /// </summary>
        public static string getSdcpropapplyStatusJR(string status)
        {
            // "-1" is matched as a two-character string like any other key, so it maps to 审核不通过,
            // while "- 1" or "−1" return "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "0": str = "未审核"; break;
                case "1": str = "撤销"; break;
                case "2": str = "完成"; break;
                case "3": str = "审核通过"; break;
                case "-1": str = "审核不通过"; break;
            }
            return str;
        }
        /// <summary>
        /// 实物申请 状态（综合客户）    审核状态：0-已申请 1-已审核待出库 2：审核否决 3-已出库 4-出库否决 5-申请撤销 6-申请过期
        /// </summary>
        public static string getSdcpropapplyStatus(string status)
        {
            // Seven codes, "0" through "6"; a value such as "7" falls through and returns "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "0": str = "已申请"; break;
                case "1": str = "已审核待出库"; break;
                case "2": str = "审核否决"; break;
                case "3": str = "已出库"; break;
                case "4": str = "出库否决"; break;
                case "5": str = "申请撤销"; break;
                case "6": str = "申请过期"; break;
            }
            return str;
        }

        /// <summary>
        /// 入库状态    是否确认 0-未确认 1-已确认 2-确认否决 3-已审核 4-审核否决 5-废单
        /// </summary>
        public static string getInbktransStatus(string status)
        {
            // Codes "0" to "5"; "5" gives 废单, the same label getEntrustStatus uses for "9", so the
            // label alone does not show which table produced it.
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "0": str = "未确认"; break;
                case "1": str = "已确认"; break;
                case "2": str = "确认否决"; break;
                case "3": str = "已审核"; break;
                case "4": str = "审核否决"; break;
                case "5": str = "废单"; break;
            }
            return str;
        }

        /// <summary>
        /// 权益转让成交状态 0-成交 2-废单 4-确认
        /// </summary>
        public static string getRealStatus(string status)
        {
            // Only "0", "2" and "4" are listed, so the odd codes "1" and "3" return "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "0": str = "成交"; break;
                case "2": str = "废单"; break;
                case "4": str = "确认"; break;
            }
            return str;
        }

        /// <summary>
        /// 委托属性  委托属性（最多 4 个字符）
        /// </summary>
        public static string getOtcProp(string status)
        {
            // Keys are up to three characters, and some differ only by digit zero versus letter O.
            // "0B0", "OBO", "0B" and "OB" all give 普通买单, and the matching sell spellings give
            // 普通卖单. "OB0" instead gives 定价买单. "L0i" must match with lowercase i.
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "MB0": str = "做市商报价买单"; break;
                case "MS0": str = "做市商报价卖单"; break;
                case "MC2": str = "做市商报价撤单"; break;
                case "TB0": str = "投资人报价买单"; break;
                case "TS0": str = "投资人报价卖单"; break;
                case "TC2": str = "投资人报价撤单"; break;
                case "NB4": str = "做市商点选买单"; break;
                case "NS4": str = "做市商点选卖单"; break;
                case "HB0": str = "意向买单"; break;
                case "HS0": str = "意向卖单"; break;
                case "HC2": str = "意向撤单"; break;
                case "1B0": str = "确认买单"; break;
                case "1S0": str = "确认卖单"; break;
                case "1C2": str = "确认撤单"; break;
                case "OB0": str = "定价买单"; break;
                case "OS0": str = "定价卖单"; break;
                case "OC2": str = "定价撤单"; break;
                case "VB0": str = "五档剩转撤买单"; break;
                case "VS0": str = "五档剩转撤卖单"; break;
                case "VC2": str = "五档剩转撤撤单"; break;
                case "XB0": str = "本方最优买单"; break;
                case "XS0": str = "本方最优卖单"; break;
                case "XC2": str = "本方最优撤单"; break;
                case "YB0": str = "对方最优买单"; break;
                case "YS0": str = "对方最优卖单"; break;
                case "YC2": str = "对方最优撤单"; break;
                case "ZB0": str = "五档剩转限买单"; break;
                case "ZS0": str = "五档剩转限卖单"; break;
                case "ZC2": str = "五档剩转限撤单"; break;
                case "L0i": str = "指令委托"; break;
                case "7B0": str = "申购委托"; break;
                case "7C2": str = "申购撤单"; break;
                case "LB5": str = "保证金报价买单"; break;
                case "LC2": str = "保证金报价撤单"; break;
                case "DS0": str = "动态竞价挂牌卖单"; break;
                case "DB0": str = "动态竞价补款买单"; break;
                case "0B0": str = "普通买单"; break;
                case "OBO": str = "普通买单"; break;
                case "0S0": str = "普通卖单"; break;
                case "OSO": str = "普通卖单"; break;
                case "0B": str = "普通买单"; break;
                case "OB": str = "普通买单"; break;
                case "0S": str = "普通卖单"; break;
                case "OS": str = "普通卖单"; break;
                case "0C2": str = "普通撤单"; break;
            }
            return str;
        }

        /// <summary>
        /// 币种 0-人民币 1-美元 2-港币
        /// </summary>
        public static string getEnMoneyType(string status)
        {
            // Accepts either the numeric code or the label itself. A label passes through
            // unchanged, so "1" → 美元 → 美元 stays stable if the method is applied twice.
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "0": str = "人民币"; break;
                case "1": str = "美元"; break;
                case "2": str = "港币"; break;
                case "人民币": str = "人民币"; break;
                case "美元": str = "美元"; break;
                case "港币": str = "港币"; break;
            }
            return str;
        }

        /// <summary>
        /// 交易类别  业务类型:e-股权 4-普通申购 f-物权 g-文化艺术品 x-报价股份 z-协议股份
        /// </summary>
        public static string getOtcType(string status)
        {
            // Keys mix lowercase letters with the digit "4"; uppercase "E" or "Z" returns "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "e": str = "股权"; break;
                case "4": str = "普通申购"; break;
                case "f": str = "物权"; break;
                case "g": str = "文化艺术品"; break;
                case "z": str = "协议股份"; break;
                case "x": str = "报价股份"; break;
            }
            return str;
        }

        /// <summary>
        /// 委托属性  委托属性（X）-做市实时协议 （D）-定向协议
        /// </summary>
        public static string getEntrustProp(string status)
        {
            // Three-character keys whose first letter is X or D; "XB1" gives 协议买委托, while "XB"
            // without the trailing digit returns "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "XB1": str = "协议买委托"; break;
                case "XS1": str = "协议卖委托"; break;
                case "DB1": str = "点选买委托"; break;
                case "DS1": str = "点选卖委托"; break;
                case "DB2": str = "定向买委托"; break;
                case "DS2": str = "定向卖委托"; break;
            }
            return str;
        }

        /// <summary>
        /// 交易方式   HB/HS 意向申报 OB/OS/6B/6S 定价申报
        /// </summary>
        public static string getTransType(string status)
        {
            // "OB" and "6B" both give 买定价申报, and "OS" and "6S" both give 卖定价申报. getOtcProp maps
            // the same "OB" to 普通买单, so the right method depends on which field the code came
            // from.
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "HB": str = "买意向申报"; break;
                case "HS": str = "卖意向申报"; break;
                case "OB": str = "买定价申报"; break;
                case "OS": str = "卖定价申报"; break;
                case "6B": str = "买定价申报"; break;
                case "6S": str = "卖定价申报"; break;
            }
            return str;
        }

        /// <summary>
        /// 记录状态 记录状态:0-无效 1-有效
        /// </summary>
        public static string getRecordStatus(string status)
        {
            // Only "0" and "1"; "true" or "Y" return "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "0": str = "无效"; break;
                case "1": str = "有效"; break;
            }
            return str;
        }

        /// <summary>
        /// 买卖标志 0买 1卖
        /// </summary>
        public static string getBusinessFlag(string status)
        {
            // "0" gives 买入 and "1" gives 卖出; codes such as "B" or "S" are not listed and return
            // "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "0": str = "买入"; break;
                case "1": str = "卖出"; break;
            }
            return str;
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        public static string getBusinessType(string status)
        {
            // Every listed key returns either 无效 or 有效, so the result is one of those two words or
            // "". For example "A" gives 无效, "B" gives 有效, and an absent key such as "W" or
            // lowercase "a" returns "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "0": str = "无效"; break;
                case "1": str = "有效"; break;
                case "2": str = "无效"; break;
                case "3": str = "有效"; break;
                case "4": str = "无效"; break;
                case "5": str = "有效"; break;
                case "6": str = "无效"; break;
                case "7": str = "有效"; break;
                case "8": str = "无效"; break;
                case "9": str = "有效"; break;
                case "A": str = "无效"; break;
                case "B": str = "有效"; break;
                case "C": str = "无效"; break;
                case "D": str = "有效"; break;
                case "E": str = "无效"; break;
                case "F": str = "有效"; break;
                case "G": str = "无效"; break;
                case "H": str = "有效"; break;
                case "I": str = "无效"; break;
                case "J": str = "有效"; break;
                case "K": str = "无效"; break;
                case "L": str = "有效"; break;
                case "M": str = "无效"; break;
                case "N": str = "有效"; break;
                case "O": str = "无效"; break;
                case "P": str = "有效"; break;
                case "Q": str = "无效"; break;
                case "R": str = "有效"; break;
                case "S": str = "无效"; break;
                case "T": str = "有效"; break;
                case "U": str = "无效"; break;
                case "V": str = "有效"; break;
                case "X": str = "无效"; break;
                case "Y": str = "有效"; break;
                case "Z": str = "无效"; break;
                case "b": str = "有效"; break;
                case "d": str = "无效"; break;
                case "f": str = "有效"; break;
                case "g": str = "无效"; break;
                case "h": str = "有效"; break;
                case "j": str = "无效"; break;
                case "k": str = "有效"; break;
                case "l": str = "无效"; break;
                case "m": str = "有效"; break;
                case "n": str = "无效"; break;
                case "o": str = "有效"; break;
                case "x": str = "无效"; break;
                case "y": str = "有效"; break;
                case "z": str = "有效"; break;
            }
            return str;
        }

        /// <summary>
        /// 	转账类型：01-转账转入 02-转账转出
        /// </summary>
        public static string getMoneyTransType(string status)
        {
            // The labels returned are 入金 for "01" and 出金 for "02", worded differently from the
            // summary. A single digit such as "1" returns "".
            if (status == "") return "";
            string str = "";
            switch (status)
            {
                case "01": str = "入金"; break;
                case "02": str = "出金"; break;
            }
            return str;
        }



    }
}
