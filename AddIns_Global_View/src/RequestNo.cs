/*
 * Defines numbers named as message types, period, direction and candle enumerations, file-type
 * codes and field tag numbers, plus two float values. Every member is a public static field that
 * is neither const nor readonly, so any code can reassign a value at runtime and every reader in
 * the process then sees the new value. For the same reason none of these fields can be used as a
 * switch case label or an attribute argument. Several numbers repeat across groups, for example
 * 3001, 1, 2 and 0, so a value on its own does not show which constant produced it.
 */
using System.Net.Sockets;
using Microsoft.Win32;
using System.Windows.Forms;
using Alnonex.Framework.Communication;

namespace AddIns_Global_View
{
    /// <summary>
    /// The class has no instance members, so each value is read through the type name, for example
    /// RequestNo.H5SDK_MSG_TREND.
    /// </summary>
    public class RequestNo
    {
        // 数据包类型
        public static int BIZ_H5PROTO = 3;
        /// <summary>
        /// Has the same value, 3001, as H5SDK_MSG_SNAPSHOT below, while the other login number,
        /// H5SDK_MSG_LOGIN, is 1001.
        /// </summary>
        public static int H5PROTO_LOGIN = 3001;
        
        public static int REQUEST = 0;
        /// <summary>
        /// The message numbers are grouped by thousands: 1xxx for login and server info, 2xxx for
        /// market and file requests, 3xxx for snapshot and keyboard, 4001 for subscribe, 5001 for
        /// sort and 6xxx for candle, trend and tick.
        /// </summary>
        public static int H5SDK_MSG_LOGIN = 1001;
        public static int H5SDK_SERVER_INFO = 1004;
        
        public static int H5SDK_MSG_MARKET_TYPES = 2002;
        public static int H5SDK_MSG_MARKET_REFERENCE = 2003;
        
        public static int H5SDK_MSG_SNAPSHOT = 3001;
        public static int H5SDK_KEYBOARD_WIZARD = 3002;
        
        public static int H5SDK_MSG_SORT = 5001;
        
        public static int H5SDK_MSG_SUBSCRIBE = 4001;

        /// <summary>
        /// Declaration order does not matter here, because each value is set explicitly: offset is
        /// 6002, trend is 6001 and range is 6003.
        /// </summary>
        public static int H5SDK_MSG_CANDLE_BY_OFFSET = 6002;
        public static int H5SDK_MSG_TREND = 6001;
        public static int H5SDK_MSG_CANDLE_BY_RANGE = 6003;
        
        public static int H5SDK_MSG_FILE = 2001;

        public static int H5SDK_MSG_TICK_DIRECTION = 6005;

        // 线形类型定义
        public static uint H5SDK_ENUM_PEROID_1MIN = 1;
        /// <summary>
        /// The periods run from 1 for one minute up to 9 for a year, in order of length. They are
        /// uint, so assigning one to an int variable needs an explicit cast.
        /// </summary>
        public static uint H5SDK_ENUM_PEROID_5MIN = 2;
        public static uint H5SDK_ENUM_PEROID_15MIN = 3;
        public static uint H5SDK_ENUM_PEROID_30MIN = 4;
        public static uint H5SDK_ENUM_PEROID_60MIN = 5;
        public static uint H5SDK_ENUM_PEROID_DAY = 6;
        public static uint H5SDK_ENUM_PEROID_WEEK = 7;
        public static uint H5SDK_ENUM_PEROID_MONTH = 8;
        public static uint H5SDK_ENUM_PEROID_YEAR = 9;

        /// <summary>
        /// These uint values 1 and 2 have the same numbers as the int CANDLE_FORWARD and
        /// CANDLE_BACKWARD below. The candle group also adds ORIGINAL as 0.
        /// </summary>
        public static uint H5SDK_ENUM_FORWARD = 1;
        public static uint H5SDK_ENUM_BACKWARD = 2;
        
        public static int H5SDK_ENUM_CANDLE_ORIGINAL = 0;
        public static int H5SDK_ENUM_CANDLE_FORWARD = 1;
        public static int H5SDK_ENUM_CANDLE_BACKWARD = 2;

        // 文件类型定义
        public static uint H5SDK_ENUM_FT_COMMON_FILE = 0;           // 通用文件
        /// <summary>
        /// The file type codes run from 0 to 10 with no gaps.
        /// </summary>
        public static uint H5SDK_ENUM_FT_FINDATA_FILE = 1;          // 财务数据
        public static uint H5SDK_ENUM_FT_EXRIGHT_FILE = 2;          // 除权除息
        public static uint H5SDK_ENUM_FT_INFO_CONFIG_FILE = 3;      // 资讯定制
        public static uint H5SDK_ENUM_FT_WELCOME_FILE = 4;          // 欢迎图文
        public static uint H5SDK_ENUM_FT_DYNAMIC_NEWS_FILE = 5;     // 滚动快讯
        public static uint H5SDK_ENUM_FT_SYS_BLOCK_FILE = 6;        // 板块定义
        public static uint H5SDK_ENUM_FT_USR_BLOCK_FILE = 7;        // 自选股
        public static uint H5SDK_ENUM_FT_BLOCK_CODE_FILE = 8;       // 板块-代码对应文件
        public static uint H5SDK_ENUM_FT_MARKET_MONITOR_CONFIG_FILE = 9;
        public static uint H5SDK_ENUM_FT_CALL_AUCTION_TIME_FILE = 10; // 市场集合竞价时间
        /// <summary>
        /// Reuses 0, the same value as H5SDK_ENUM_FT_COMMON_FILE.
        /// </summary>
        public static uint H5SDK_ENUM_FT_COMMON_LENGTH = 0;
        
        // tag 与 tagId 定义
        public static int H5PROTO_TAG_HEAD_ERROR_NO = 9;
        /// <summary>
        /// The error number and error info tags are 9 and 10.
        /// </summary>
        public static int H5PROTO_TAG_HEAD_ERROR_INFO = 10;

        /// <summary>
        /// -----------------------------------------------------
        /// 登录协议TAG定义
        /// -----------------------------------------------------
        /// </summary>
        public static int H5SDK_TAG_USER_NAME = 20001;
        /// <summary>
        /// The login tags are 20001 and 20002, and the token tag further on is 20051.
        /// </summary>
        public static int H5SDK_TAG_PASSWORD = 20002;
        //行情Token
        public static int H5SDK_TAG_HQ_TOKEN = 20051;
        
        /// <summary>
        /// -----------------------------------------------------
        /// 市场商品类型协议TAG定义
        /// -----------------------------------------------------
        /// </summary>
        public static int H5SDK_FINANCE_MIC_GRP = 30065;
        /// <summary>
        /// Tag numbers are not ordered by group: 167 sits beside 20022, so a tag's size says
        /// nothing about which group it belongs to.
        /// </summary>
        public static int H5SDK_TAG_FINANCE_MIC = 20018;
        public static int H5SDK_TAG_TYPE_GRP = 20022;
        public static int H5SDK_TAG_SORT_TYPE_GRP = 20071;//市场商品类型推送
        public static int H5SDK_TAG_HQ_TYPE_CODE = 167;
        public static int H5SDK_TAG_HQ_TYPE_NAME = 20023;
        public static int H5SDK_TAG_PRICE_SCALE = 20024;

        /// <summary>
        /// -----------------------------------------------------
        /// 市场商品协议TAG定义
        /// -----------------------------------------------------
        /// </summary>
        public static int H5SDK_TAG_PROD_GRP = 20030;
        public static int H5SDK_TAG_SORT_PROD_GRP = 20070;//市场商品推送
        /// <summary>
        /// Product field tags mix small numbers, such as 31, 44 and 48, with five-digit ones, such
        /// as 10018 and 20037.
        /// </summary>
        public static int H5SDK_TAG_PROD_CODE = 48;
        public static int H5SDK_TAG_PROD_NAME = 55;
        public static int H5SDK_TAG_PRECLOSE_PX = 140;
        public static int H5SDK_TAG_OPEN_PX = 10018;
        public static int H5SDK_TAG_LAST_PX = 31;
        public static int H5SDK_TAG_HIGH_PX = 332;
        public static int H5SDK_TAG_LOW_PX = 333;
        public static int H5SDK_TAG_CLOSE_PX = 10204;
        public static int H5SDK_TAG_BUSINESS_AMOUNT = 387;
        public static int H5SDK_TAG_TURNOVER = 8504;
        public static int H5SDK_TAG_CURRENT_AMOUNT = 30;
        public static int H5SDK_TAG_HQ_PRICE = 44;
        public static int H5SDK_TAG_TOTAL_ENTRUST_AMOUNT = 39;
        public static int H5SDK_TAG_ENTRUST_PX = 20067;
        public static int H5SDK_TAG_PX_CHANGE = 20037;
        public static int H5SDK_TAG_AMPLITUDE = 46;
        public static int H5SDK_TAG_PX_CHANGE_RATE = 20038;
        public static int H5SDK_TAG_VOL_RATIO = 34;

        public static int H5SDK_TAG_SORT_FIELD_NAME = 20066;//排序申请的排序键域
        /// <summary>
        /// The sort request fields are a start position of 50002, a data count of 20047 and a sort
        /// type of 102, alongside the sort field name of 20066.
        /// </summary>
        public static int H5SDK_TAG_START_POS = 50002;
        public static int H5SDK_TAG_DATA_COUNT = 20047;
        public static int H5SDK_TAG_SORT_TYPE = 102;

        public static int H5SDK_TAG_BID_GRP = 10068;
        public static int H5SDK_TAG_OFFER_GRP = 10069;
        
        /// <summary>
        /// -----------------------------------------------------
        /// 快照订阅协议TAG定义
        /// -----------------------------------------------------
        /// </summary>
        public static int H5PROTO_TAG_USER_KEY = 7;
        /// <summary>
        /// These two subscription tags are 7 and 13.
        /// </summary>
        public static int H5SDK_TAG_SUB_TYPE = 13;
        
        /// <summary>
        /// -----------------------------------------------------
        /// 历史K线协议TAG定义
        /// -----------------------------------------------------
        /// </summary>
        public static int H5SDK_TAG_INIT_DATE = 75;
        /// <summary>
        /// The candle request tags are mode 20061, direction 20046, the candle group 20050, date
        /// 20041 and minute time 10014.
        /// </summary>
        public static int H5SDK_TAG_CANDLE_MODE = 20061;
        public static int H5SDK_TAG_DIRECTION = 20046;
        public static int H5SDK_TAG_CANDLE_GRP = 20050;
        public static int H5SDK_TAG_DATE = 20041;
        public static int H5SDK_TAG_MIN_TIME = 10014;

        public static int H5SDK_TAG_DATE_OFFSET = 20042;
        public static int H5SDK_TAG_TREND_GRP = 20043;
        public static int H5SDK_TAG_AVG_PX = 49;

        /// <summary>
        /// Some fields are spelled with the HSSDK_ prefix instead of H5SDK_, both here and at later
        /// lines, so a search for H5SDK_ alone will miss them.
        /// </summary>
        public static int HSSDK_TAG_SHARES_PER_HAND = 72;
        public static int H5SDK_TAG_TRADE_MINS = 20059;
        public static int H5SDK_TAG_START_DATE = 20048;
        public static int H5SDK_TAG_END_DATE = 20049;

        public static int H5SDK_TAG_UP_PRICE = 20028;
        public static int H5SDK_TAG_DOWN_PRICE = 20029;
        public static int H5SDK_TAG_CANDLE_PEROID = 20044;
        public static int H5SDK_TAG_BUSINESS_AMOUNT_IN = 20033;
        public static int H5SDK_TAG_BUSINESS_AMOUNT_OUT = 20034;
        public static int HSSDK_TAG_CIRCULATION_AMOUNT = 110;
        public static int H5SDK_TAG_TOTAL_SHARES = 20063;
        public static int HSSDK_TAG_MARKET_VALUE = 91;
        public static int H5SDK_TAG_TURNOVER_RATIO = 97;
        public static int HSSDK_TAG_CIRCULATION_VALUE = 111;
        public static int H5SDK_TAG_PE_RATE = 20064;
        public static int HSSDK_TAG_DYN_PB_RATE = 45;
        public static int H5SDK_TAG_ENTRUST_RATE = 99;
        public static int H5SDK_TAG_ENTRUST_DIFF = 101;
        public static int H5SDK_TAG_WAVG_PX = 50;

        public static int H5SDK_TAG_HQ_FILE_TYPE = 20011;
        /// <summary>
        /// The file type tag is 20011 and the original data tag is 96.
        /// </summary>
        public static int H5SDK_TAG_ORGINAL_DATA = 96;

        // 行情文件TAG定义
        public static int H5SDK_TAG_HQ_FILE_NAME = 16001;
        /// <summary>
        /// The file transfer tags are length 20013, offset 20012 and CRC 20015.
        /// </summary>
        public static int H5SDK_TAG_FILE_LENGTH = 20013;
        public static int H5SDK_TAG_FILE_OFFSET = 20012;
        public static int H5SDK_TAG_CRC = 20015;

        //tick 开关
        public static int H5SDK_TAG_TICK_GRP = 106;
        /// <summary>
        /// The timestamp tag 10178 is marked as a reply tag, unlike the tick group tag 106 above
        /// it.
        /// </summary>
        public static int H5SDK_TAG_DATA_TIMESTAMP = 10178;//回包Tag
        public static int HSSDK_TAG_BUSINESS_DIRECTION = 109;
        public static int H5SDK_TAG_BUSINESS_TIME = 20014;

        public static int H5SDK_TAG_MAX_VALUE = 20062;

        //指数的涨跌家数、买卖总量与交易状态
        public static int H5SDK_TAG_TRADE_STATUS = 10135;
        /// <summary>
        /// The count and total tags run consecutively from 20080 to 20084.
        /// </summary>
        public static int H5SDK_TAG_RISE_COUNT = 20080;
        public static int H5SDK_TAG_FALL_COUNT = 20081;
        public static int H5SDK_TAG_MEMBER_COUNT = 20082;
        public static int H5SDK_TAG_TOTAL_BUY_AMOUNT = 20083;
        public static int H5SDK_TAG_TOTAL_SELL_AMOUNT = 20084;

        public static int H5SDK_TAG_SERVER_TIME = 20008;

        /// <summary>
        /// These are the only float fields, and their values 0.6 and 0.4 add up to 1 in decimal
        /// terms.
        /// </summary>
        public static float H5HQ_DELAY_VALUE = 0.6f;
        public static float H5HQ_LOAD_VALUE = 0.4f;
        /// <summary>
        /// Tag 230 is one of the small-number tags, next to 20008 for server time.
        /// </summary>
        public static int H5SDK_TAG_MARKET_DATE = 230;//市场日期
    }
}
