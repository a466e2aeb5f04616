/*
 * Keeps process-wide client state in static fields and wraps one H5 SDK ISession through which
 * market data and files are fetched. Most request methods share one shape: CreateMessage, set
 * tags, SyncCall with a 2000 ms timeout, check the reply with CheckSDK or SendSDK, call ErrorInfo
 * on failure, then read groups and divide integer prices by PriceScale.
 * getStockInitInformationList has to run first, since it sets PriceScale, TradeDate and
 * codeTypeCNameList. Its list feeds insertStockInit, which fills stockInfoDataT and drawRowList
 * for the lookup helpers. GetKlinePre fills prePricelist and preprePricelist, and each quote
 * parser then adds one difPricelist entry per stock from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Alnonex.Framework.Communication;
using Alnonex.H5.SDK;
using System.Xml;

using System.Drawing;
using System.Threading;
using Alnonex.Framework.EvviTor;

namespace AddIns_Global_View
{
    /// <summary>
    /// H5Session的封装类
    /// </summary>
    /// 
    public partial class GlobalData
    {
        //********H5SDK中的变量定义
        #region variable

        public static bool isClickGongGaoBtn = false; //是否点击公告weibuton按钮
        public static string userToken = "";                          //账户标识
        /// <summary>
        /// Created unsignalled. An AutoResetEvent lets one waiting thread through per Set call and
        /// then resets itself, so each Set releases at most one waiter.
        /// </summary>
        public static AutoResetEvent initAviewOK = new AutoResetEvent(false);
        public static QuoteData beforeData = null, TimeStockInfoQuote = null;

        /// <summary>
        /// Replaced on every getFenBiDT call with a fresh getTickDirection result, after the
        /// previous list is cleared. The page columns built by getFenBiDT are sliced from this list
        /// by index.
        /// </summary>
        public static List<TickDirection> tickDirectionList; //分笔列表
        /// <summary>
        /// Built lazily by getFenBiDT with five string columns: time, price, xiaosanjiao, direction
        /// and amount. No rows are ever added to it here; it only serves as the schema that is
        /// cloned for each page column.
        /// </summary>
        public static DataTable fenBiDT;
        public static IH5Adapter H5;
        public static IT2DataHandler T2;
        /// <summary>
        /// Holds the last file request built by getFileByte. ErrorInfo resends this same message
        /// when ret is -3, so it must be assigned before that branch can run.
        /// </summary>
        public static IHsCommMessage requestHsCommMessage;
        #endregion

        public static DateTime loginBtnLockStartTime;
        public static Dictionary<RectangleF, string> dicDrawRectangle;
        public static List<string> StockCodeVisibleList;

        /// <summary>
        /// loginIp and loginPort are the target of every reconnect: Modifysession and the ret == -1
        /// branch of ErrorInfo both pass them to session.AsyncConnect.
        /// </summary>
        public static string loginIp;                                           //登录的ip
        public static List<string> ipList = new List<string>();                     //ip列表
        /// <summary>
        /// Starts at 0. It has to be set to the real port before Modifysession or ErrorInfo
        /// attempts a reconnect.
        /// </summary>
        public static ushort loginPort = 0;                                       //登录的端口
        public static List<ushort> portList = new List<ushort>();                   //端口列表          
        public static List<string> SortId = new List<string>();                     //所有选择排序
        public static List<string> SortName = new List<string>();                   //所有选择排序        
        public static string beforeAccount = "";                                //上次登录账号
        public static uint CurrentMinute = 0;                                    //时间轴页面起始时间
        public static ulong totalTradedVolume = 0;                               //成交量
        public static bool isShowFenBi = false;                      //标识 是否可以显示分笔
        /// <summary>
        /// Rebuilt by GetOptionStocklist from the OptionalStocks table, with duplicate codes
        /// removed and query order kept.
        /// </summary>
        public static List<string> optionCode = new List<string>();                    //自选股的Code 值
        public static string amountUnit = "股";                      //量的单位
        public static string defortMoneyType = "0";                   //资金余额的币种
        public static bool isTopGuanWangBtn = false;                  //是否是置顶官网按钮
        public static bool isDYYTShenGou = false;                     //是否是申购 
        public static bool isHistoryMoney = false;
        public static int isYuanXing = 0;                        //是黄色元行情 
        public static decimal Firstlast = 0;							//上证指数现价
        /// <summary>
        /// Used in getStockInitInformationList to build the display label of the market's ".00"
        /// entry, "全部" followed by this name.
        /// </summary>
        public static string productName = "商品";						  //大盘指标名称
        public static string Sbtimelinestock = "";							//分时数据同步的股票代码
        public static string SbKinelinestock = "";						//K线数据同步的股票代码

        /// <summary>
        /// getTickDirection raises this to the length of the longest TradePrice string it has
        /// parsed. For example, 10.5 has length 4 and 123.45 has length 6. Nothing in this code
        /// lowers it.
        /// </summary>
        public static int maxPriceLength = 0;							//分笔中价格的最大长度
        /// <summary>
        /// dataCunt and pageCount are written by getFenBiDT. Both are set to 0 when no ticks come
        /// back, and otherwise hold the tick count and the page count derived from quoteHeight.
        /// </summary>
        public static int dataCunt = 0;								//分笔的数据一共有几行
        public static int pageCount = 0;								//分笔一共有几页
        public static string fenBiCodeStr = "";							//分笔传来的股票代码

        /// <summary>
        /// quoteHeight sets the tick pagination in getFenBiDT: the rows per column are quoteHeight
        /// / 23 - 1. With a height of 483 that gives 20 rows, and four columns give 80 ticks per
        /// page.
        /// </summary>
        public static int quoteWeight = 0;							//行情区域的宽度
        public static int quoteHeight = 0;							//行情区域的高度

        public static string HelpURL = "";                            //用户帮助URL
        public static string defortGunDongGongGao = "";               //默认滚动公告
        public static string menuItemStyle = "";                      //菜单栏的形式
        public static string guanWangURL = "";                        //官网的URL
        public static string xinYongHuZhuCeURL = "";                  //新用户注册的URL

        public static bool isKeyboardCancle = false;                 //是否是按下esc键

        public static bool isOpenTrade = true;                        //判断是否打开了交易
        public static int isInitHisToryDeal = 0;                        //成交查询 首次加载的时间 (当天)
        public static int isInitHisTory = 0;                            //历史委托加载的时间  

        public static int SortStockId = 0;							//判断证券代码排序次数
        public static int SortStockName = 0;							//判断证券名称排序次数


        //分时 K线界面的显示 边的高度
        public static int TimeKLineQuoteVisible = 0;
        public static bool isShowTimeInfoForm = false;
        public static bool isShowKLineInfoForm = false;
        public static int invokeCount = 0;

        #region InfoFormVariable
        /// <summary>
        /// Each folder name below is joined under tradeBizUnity.rootDirectory. infoSavePath is used
        /// by getInfoFileByte, welcomeFileSavePath by getFileByte and getWelcomeFileByte, and
        /// riskTipPath by getRiskTipFile.
        /// </summary>
        public static string infoSavePath = "info";                //信息文件夹路径
        public static string newWelcomeFileName = "WELCOME.HTM";  //欢迎文件名字
        public static string welcomeFileSavePath = "welcomeFile"; //欢迎文件夹路径
        public static string riskTipPath = "riskTip";             //风险文件夹路径
        /// <summary>
        /// captionFilePath and contentFilePath are filled only by getCaptionAndContentInfo, from
        /// the value after '=' on the matching line of a GBK text file.
        /// </summary>
        public static string captionFilePath = "";                //深证F10标题信息的路径
        public static string contentFilePath = "";                //深证F10内容信息的路径

        #endregion
        public static bool isTodayLook = true;                //是否当天打开
        public static int aViewInitCount = 0;                   //发送AVIEW_SETTING计数           
        public static int loginClickCount = 0;                     //计数                 
        public static int splitterDistance = 496;               //左边留白默认大小
        /// <summary>
        /// The divisor for every integer price and for the tick time field.
        /// getStockInitInformationList takes it from the first code type record while it is still
        /// 0, and keeps it for every later market. It must be nonzero before any quote, K-line or
        /// tick parsing, because dividing by zero throws DivideByZeroException.
        /// </summary>
        public static uint PriceScale = 0;                           //切换帐号 价格参数

        public static bool isCloseAccount = false;            //判断账号有没有关闭
        public static string account = "";
        public static string password = "";
        public static string fundAccount = "";                //资金账户
        public static string otcAccount = "";                 //品种账户
        public static string holderName = "";                 //股东名称
        public static string phoneNum = "";                   //手机号码
        public static string CPCertificateNo = "";                   //身份证号码

        public static bool quoteDataCount = false;              //是否发送旧的行情请求                          
        public static string keyBoardSeleStockID = "";        //行情键盘精灵选择代码
        public static string keyBoardSeleStockIDTrade = "";   //交易键盘精灵选择代码

        public static string marketValue = "";
        public static string agreeValue = "";
        public static string cresOrJres = "";
        public static string captionName = "专业版交易所投资终端";
        public static string hotline = "";
        public static string hotlineNub = "";
        public static bool isAddPart = false;
        public static int isReConnectSuc = 0;
        public static string firstStockCode = "";
        public static bool isSizeChange = false;
        public static bool isMainFormShow = false;
        public static bool isQuoteConnect = false;
        public static bool ConnectFlag = false;

        #region StockInfo
        public static string FirstStockID = null;
        /// <summary>
        /// The master product table filled by insertStockInit, with columns Count, StockID,
        /// StockName, MarketType, CodeType, StockStatus and StockEnName. Its row order is the order
        /// of the init list, and getStockIndexCount depends on rows of one code type being next to
        /// each other.
        /// </summary>
        private static DataTable stockInfoDataT = null;
        /// <summary>
        /// The result of the SQLite query for saved stocks, with a single column named 代码.
        /// GetOptionStockID and GetOptionStocklist each clear and replace it, and
        /// getStockCodeTypeDt indexes it by row for the ".ZX" view.
        /// </summary>
        public static DataTable OptionDataT = null;
        /// <summary>
        /// Maps a numeric market type to the trading date returned by the market-types request.
        /// getStockInitInformationList clears it on each market's response, and getTradeDate reads
        /// it.
        /// </summary>
        public static Dictionary<int, uint> MarketTradeDate = new Dictionary<int, uint>(); //每个初始化请求返回的交易日期
        public static bool threadSynch = false;
        public static List<int> marketTypes = new List<int>();//市场类型的数组

        /// <summary>
        /// Per-stock difference preClose minus preprePricelist. A quote parser adds a stock only
        /// when the stock is not yet present, so the first parse of a stock fixes its value.
        /// </summary>
        public static Dictionary<string, decimal> difPricelist = new Dictionary<string, decimal>();     //昨收(实时)
        /// <summary>
        /// The close of the latest K-line bar not dated TradeDate, as found by GetKlinePre. It is
        /// added only when the stock is absent, and getPreCloseData reads it before it asks the
        /// server.
        /// </summary>
        public static Dictionary<string, decimal> prePricelist = new Dictionary<string, decimal>();     //昨收(历史)
        /// <summary>
        /// The close of the bar before the one stored in prePricelist, or 0 when there are no bars.
        /// The quote parsers subtract it from preClose to get the difPricelist value.
        /// </summary>
        public static Dictionary<string, decimal> preprePricelist = new Dictionary<string, decimal>();  //前收

        public static Dictionary<string, decimal> circulationValuelist = new Dictionary<string, decimal>();//流通市值

        private static string SZAGIndexStr = "";  //深证综合A股概览
        private static string SZBGIndexStr = "";  //深证综合B股概览
        private static string SZZQIndexStr = "";  //深证综合权证
        private static string SZZSIndexStr = "";  //深证综合指数
        private static string SZJJIndexStr = "";  //深证综合基金
        private static string SZYXGIndexStr = "";   // 深证综合优先股
        private static string SZETFIndexStr = "";   //  深证综合ETF
        private static string SZQZIndexStr = "";    //	深证综合期指
        private static string SZQTIndexStr = "";    //  深证综合其它
        private static string ZMQXYIndexStr = "";
        private static string ZMQJJIndexStr = "";
        private static string ZMQZSIndexStr = "";
        private static string ZMQLWAIndexStr = "";
        private static string ZMQLWBIndexStr = "";
        private static string ZMQQTIndexStr = "";
        private static string ZMQQBIndexStr = "";
        /// <summary>
        /// Set to MarketType + ".00" while code types are parsed, so it names the "all products"
        /// view of the selected market.
        /// </summary>
        public static string initCodeType = ""; //进入的codeType
        /// <summary>
        /// The MIC string of the selected market, such as "XSHG". Only the response whose MIC
        /// equals this value rebuilds codeTypeCNameList, and the ".ZX" code type is formed from it.
        /// </summary>
        public static string MarketType = ""; //SZ市场或SH市场
        /// <summary>
        /// Filled by getAllQuoteXML with distinct column names from the XML file, minus three
        /// excluded names.
        /// </summary>
        public static List<string> quoteXMLNameList = new List<string>();//排序中，需显示的字段        
        public static bool initSynch = false;        //判断是否通过初始化请求得到数据,其相对应改版之前的sh.xml等文件成功解析
        /// <summary>
        /// Overwritten for every market record in getStockInitInformationList, so the last record
        /// parsed wins. GetKlinePre skips bars with this date, and getKLineInfo uses its digits
        /// when a bar's date is 0.
        /// </summary>
        public static uint TradeDate;                     //交易日期
        /// <summary>
        /// ErrorInfo chooses its branch from this value. The initial value matches none of its
        /// branches, so ErrorInfo does nothing until ret is changed.
        /// </summary>
        public static int ret = 10000;                      //由connetion consumer返回的状态值
        //********H5SDK中的变量定义
        private static string BJPSubStr = "BJPStocks";

        // 以下是一些静态成员
        public static ISession session = null; // 用于保持H5会话连接的静态Session对象
        //被点击的股票上一次【代码类型】 (字典集合)
        public static Dictionary<string, string> codeTypeCNameList = new Dictionary<string, string>();
        /// <summary>
        /// codeTypeCNameCount stores codeTypeCNameList.Count after each rebuild, counting the ".00"
        /// and ".ZX" entries that are added by hand.
        /// </summary>
        public static List<string> codeTypenowList = new List<string>();
        public static int codeTypeCNameCount = 0;

        /// <summary>
        /// Both name tables are built on first request from stockInfoDataT and returned as-is
        /// afterwards. They keep the rows that existed when they were built, even after
        /// insertStockInit refills the master table.
        /// </summary>
        private static DataTable stockIDAndNameDt = null;  //股票ID和股票name对应DataTable
        private static DataTable stockIDAndEndNameDt = null;  //股票ID和股票缩写name对应DataTable
        /// <summary>
        /// Overwritten for each record parsed by the getQuoteInfoList overloads, so it holds the
        /// last parsed stock's value. getFenBiDT passes it to getTickDirection as the volume
        /// divisor, so it must be nonzero by then.
        /// </summary>
        public static uint sharesPerHandAmount = 0;  //传来返回的每手股数
        public static DataTable addressPackingDT;     //文件包的Datatable

        /// <summary>
        /// StockIDs in stockInfoDataT order, rebuilt by insertStockInit. getNextStockId and
        /// getBeforeStockId step through it with wrap-around.
        /// </summary>
        public static List<string> drawRowList = new List<string>();      //所有股票数组按照xml文件解析下来的数据

        #endregion

        #region 填充控件传回的数值
        /// <summary>
        /// Static events that let code without a form reference ask the fenbi, time-line and K-line
        /// forms to close or hide. Handlers receive null or a string as sender and null args.
        /// </summary>
        public static event EventHandler FenBiFromSuccess;
        public static event EventHandler CallFenBi;
        public static event EventHandler timeCloseFromSuccess;
        public static event EventHandler KLineCloseFromSuccess;

        public static event EventHandler hideTimeFormSuccess;
        public static event EventHandler hideKLineFormSuccess;

        /// <summary>
        /// Passes strInfo as the sender argument with null event args, so a handler has to cast the
        /// sender back to a string to read it. Nothing happens when no handler is attached.
        /// </summary>
        public static void callFenBi(string strInfo)
        {
            if (CallFenBi != null)
            {
                CallFenBi(strInfo, null);
            }
        }

        /// <summary>
        /// The three close methods check for a handler first, so calling one with no subscriber
        /// does nothing.
        /// </summary>
        public static void closeFenBiForm()
        {
            if (FenBiFromSuccess != null)
                FenBiFromSuccess(null, null);
        }

        public static void closeTimeForm()
        {
            if (timeCloseFromSuccess != null)
                timeCloseFromSuccess(null, null);
        }

        public static void closeKLineForm()
        {
            if (KLineCloseFromSuccess != null)
                KLineCloseFromSuccess(null, null);
        }

        /// <summary>
        /// This and hideKLineForm invoke the event without a null check, so a handler must be
        /// attached before either is called, or a NullReferenceException is thrown.
        /// </summary>
        public static void hideTimeForm()
        {
            hideTimeFormSuccess(null, null);
        }

        public static void hideKLineForm()
        {
            hideKLineFormSuccess(null, null);
        }

        public static event EventHandler SendSuccess;
        #endregion

        #region 测试用的方法
        ///<summary>
        ///新session的Synchronization call方式的登录
        ///</summary>
        ///<returns></returns>
        private static bool LoginSDKSession()
        {
            // Builds a login request carrying the user name and token tags and sends it through
            // the blocking SyncCall path with a 2000 ms timeout.
            IHsCommMessage loginRequest = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5PROTO_LOGIN, RequestNo.REQUEST);  // 创建一个请求消息（CHSCommMessage对象）
            loginRequest.GetItem(RequestNo.H5SDK_TAG_USER_NAME).SetString("demo_user", 0);  // 增加H5 SDK redirector中需要用到的tag：用户名
            loginRequest.GetItem(RequestNo.H5SDK_TAG_HQ_TOKEN).SetString("access_token", 0);  // 增加H5 SDK redirector中需要用到的tag：令牌
            IHsCommMessage loginResponse = new HsCommMessage();  // 准备响应对象

            // The return value of SyncCall is not kept. Success is judged only from the error
            // number in the response head, through CheckSDK.
            session.SyncCall(loginRequest, loginResponse, 2000);  // 通过session的“Synchronization call”方式，同步发起登录请求

            if (!CheckSDK(loginResponse))
            {
                ErrorInfo();
                loginResponse.Dispose();
                return false;
            }

            loginResponse.Dispose();  // 最后释放内存对象
            return true;
        }

        /// <summary>
        /// 重新连接socket
        /// </summary>
        /// <returns></returns>
        public static bool Modifysession()
        {
            try
            {
                // AsyncConnect starts the connection and returns. true means only that starting it
                // raised no H5SessionException, not that the link is up; an H5SessionException is
                // logged and gives false.
                session.AsyncConnect(loginIp, loginPort);
                return true;
            }
            catch (H5SessionException ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToShortString());
                return false;
            }
        }

        /// <summary>
        /// 获取当前会话
        /// </summary>
        /// <returns></returns>
        public static ISession GetSessioninfo()
        {
            return session;
        }
        #endregion

        /// <summary>
        /// 检查SDK同步调用返回的结果
        /// </summary>
        /// <param name="responseHsCommMessage"></param>
        /// <returns></returns>
        public static bool CheckSDK(IHsCommMessage responseHsCommMessage)
        {
            try
            {
                // Reads the error number and error text from the response head. Any nonzero number
                // logs the caller's line and file with the RedataError resource and gives false.
                // An H5SessionException while reading the head is logged the same way and also
                // gives false.
                uint errorno = responseHsCommMessage.GetHead().GetItem(RequestNo.H5PROTO_TAG_HEAD_ERROR_NO).GetInt32(0);
                string errorinfo = responseHsCommMessage.GetHead().GetItem(RequestNo.H5PROTO_TAG_HEAD_ERROR_INFO).GetString(0);

                if (0 != errorno)
                {
                    H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + H5sdkLog.GetLineNum() + H5sdkLog.H5Log.Nameinfo + H5sdkLog.GetCurSourceFileName() + AddIns_Global_View.Properties.Resources.RedataError);
                    return false;
                }
                return true;
            }
            catch (H5SessionException ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToShortString());
                return false;
            }
        }

        /// <summary>
        /// 检查SDK异步请求返回的结果
        /// </summary>
        /// <param name="responseHsCommMessage"></param>
        /// <returns></returns>
        public static bool SendSDK(IHsCommMessage responseHsCommMessage)
        {
            try
            {
                // Works exactly like CheckSDK. GetKlinePre and getStockInitInformationList use
                // this one for their responses.
                uint errorno = responseHsCommMessage.GetHead().GetItem(RequestNo.H5PROTO_TAG_HEAD_ERROR_NO).GetInt32(0);
                string errorinfo = responseHsCommMessage.GetHead().GetItem(RequestNo.H5PROTO_TAG_HEAD_ERROR_INFO).GetString(0);
                if (0 != errorno)
                {
                    H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + H5sdkLog.GetLineNum() + H5sdkLog.H5Log.Nameinfo + H5sdkLog.GetCurSourceFileName() + AddIns_Global_View.Properties.Resources.RedataError);
                    return false;
                }
                return true;
            }
            catch (H5SessionException ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToShortString());
                return false;
            }
        }

        public static void ErrorInfo()
        {
            // Works from the shared ret field, not from any response, so its effect depends on the
            // last value stored in ret. 0 and any unlisted value do nothing.
            if (ret == 0)
                return;
            if (ret == -1)  //未登录状态
            {
                // For -1 no tip is shown. It starts a reconnect to loginIp and loginPort instead.
                session.AsyncConnect(loginIp, loginPort);
            }
            else if (ret == -2)
            {
                // Each branch from here follows one pattern: show the tip with MessageUtility,
                // then write the same text to the H5 log, prefixed with the current line number
                // and source file name. -2 and -5 show identical text.
                MessageUtility.ShowTips("服务器端口未打开或listen队列满！");
                int lineNum = H5sdkLog.GetLineNum();
                string sourceFileName = H5sdkLog.GetCurSourceFileName();
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + lineNum + H5sdkLog.H5Log.Nameinfo + sourceFileName + "服务器端口未打开或listen队列满！");
            }
            else if (ret == -3)
            {
                MessageUtility.ShowTips("请求超时！");
                int lineNum = H5sdkLog.GetLineNum();
                string sourceFileName = H5sdkLog.GetCurSourceFileName();
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + lineNum + H5sdkLog.H5Log.Nameinfo + sourceFileName + "请求超时！");

                // For -3, after the tip and log, the message stored in requestHsCommMessage is
                // sent again with a new response object. CheckSDK on that response only decides an
                // early return, and the response is not read or disposed here.
                IHsCommMessage responseHsCommMessage1 = new HsCommMessage();
                session.SyncCall(requestHsCommMessage, responseHsCommMessage1, 2000);
                if (!CheckSDK(responseHsCommMessage1))
                    return;
            }
            else if (ret == -4)
            {
                MessageUtility.ShowTips("内存申请失败！");
                int lineNum = H5sdkLog.GetLineNum();
                string sourceFileName = H5sdkLog.GetCurSourceFileName();
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + lineNum + H5sdkLog.H5Log.Nameinfo + sourceFileName + "内存申请失败！");
            }
            else if (ret == -5)
            {
                MessageUtility.ShowTips("服务器端口未打开或listen队列满！");
                int lineNum = H5sdkLog.GetLineNum();
                string sourceFileName = H5sdkLog.GetCurSourceFileName();
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + lineNum + H5sdkLog.H5Log.Nameinfo + sourceFileName + "服务器端口未打开或listen队列满！");
            }
            else if (ret == -14)
            {
                MessageUtility.ShowTips("request序列化之后的二进制太长，超过协议限制！");
                int lineNum = H5sdkLog.GetLineNum();
                string sourceFileName = H5sdkLog.GetCurSourceFileName();
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + lineNum + H5sdkLog.H5Log.Nameinfo + sourceFileName + "request序列化之后的二进制太长，超过协议限制！");
            }
            else if (ret == -15)
            {
                MessageUtility.ShowTips("发送队列满！");
                int lineNum = H5sdkLog.GetLineNum();
                string sourceFileName = H5sdkLog.GetCurSourceFileName();
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + lineNum + H5sdkLog.H5Log.Nameinfo + sourceFileName + "发送队列满！");
            }
            else if (ret == -99)
            {
                MessageUtility.ShowTips("socket()返回INVALID_SOCKET！");
                int lineNum = H5sdkLog.GetLineNum();
                string sourceFileName = H5sdkLog.GetCurSourceFileName();
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + lineNum + H5sdkLog.H5Log.Nameinfo + sourceFileName + "socket()返回INVALID_SOCKET！");
            }
            else if (ret == -100)
            {
                MessageUtility.ShowTips("底层select/poll出错！");
                int lineNum = H5sdkLog.GetLineNum();
                string sourceFileName = H5sdkLog.GetCurSourceFileName();
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + lineNum + H5sdkLog.H5Log.Nameinfo + sourceFileName + "底层select/poll出错！");
            }
            else if (ret == 1010)
            {
                MessageUtility.ShowTips("SDK登录返回失败！");
                int lineNum = H5sdkLog.GetLineNum();
                string sourceFileName = H5sdkLog.GetCurSourceFileName();
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + lineNum + H5sdkLog.H5Log.Nameinfo + sourceFileName + "SDK登录返回失败！");
            }
            else if (ret == 1002)
            {
                MessageUtility.ShowTips("表示 request序列化失败！");
                int lineNum = H5sdkLog.GetLineNum();
                string sourceFileName = H5sdkLog.GetCurSourceFileName();
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + lineNum + H5sdkLog.H5Log.Nameinfo + sourceFileName + "表示 request序列化失败！");
            }
            else if (ret == 1003)
            {
                MessageUtility.ShowTips("代理模式非法！");
                int lineNum = H5sdkLog.GetLineNum();
                string sourceFileName = H5sdkLog.GetCurSourceFileName();
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + lineNum + H5sdkLog.H5Log.Nameinfo + sourceFileName + "代理模式非法！");
            }
        }

        #region 获取昨收与前收
        /// <summary>
        /// 请求K线数据，记录各股票的昨收与前收
        /// </summary>
        /// <param name="list"></param>
        /// <param name="markettype"></param>
        /// <param name="candleMode"></param>
        public static void GetKlinePre(List<StockInitInformation> list, int markettype, uint candleMode)
        {
            IHsCommMessage request = null;
            // For each stock, requests up to 100000 K-line bars of the given period in the forward
            // direction. From them it records two closes: the latest bar not dated TradeDate goes
            // into prePricelist, and the bar before it goes into preprePricelist.
            string marketstr = getStrMarket(markettype); //转换成字符串型市场代码

            // One request object is reused for every stock; each pass overwrites its product code,
            // type, period, direction and count tags before the call.
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_CANDLE_BY_OFFSET, RequestNo.REQUEST);

            for (int k = 0; k < list.Count; k++)
            {
                string stockid = list[k].StockID;
                request.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(stockid, 0);
                request.GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(marketstr, 0);
                request.GetItem(RequestNo.H5SDK_TAG_CANDLE_PEROID).SetInt32(candleMode, 0);//K线类型
                request.GetItem(RequestNo.H5SDK_TAG_DATE);
                request.GetItem(RequestNo.H5SDK_TAG_MIN_TIME);
                request.GetItem(RequestNo.H5SDK_TAG_DIRECTION).SetInt32(RequestNo.H5SDK_ENUM_FORWARD, 0);
                request.GetItem(RequestNo.H5SDK_TAG_DATA_COUNT).SetInt32(100000, 0);

                IHsCommMessage response = new HsCommMessage();
                session.SyncCall(request, response, 2000);
                if (!SendSDK(response))
                {
                    ErrorInfo();
                }

                IGroup group = response.GetGroup(RequestNo.H5SDK_TAG_CANDLE_GRP);//获取K线返回的那一组数据
                if (group == null)
                    return;
                int count = group.RecordCount; //记录大小
                List<Kline> tempkline = new List<Kline>();
                Kline kline = null;
                IRecord record = null;
                for (int i = 0; i < count; i++)
                {
                    record = group.GetRecord(i);
                    kline = new Kline();
                    kline.Time = record.GetItem(RequestNo.H5SDK_TAG_DATE).GetInt64(0);
                    // A bar date of 0 is replaced with today's date, formatted as yyyyMMdd and
                    // converted to an integer, so it can match TradeDate.
                    if (kline.Time == 0)//在1分钟线和5分钟线周期中，由于日期域填写0，服务器由此推算日期（同分钟时间）。
                    {
                        kline.Time = Convert.ToUInt64(DateTime.Now.ToString("yyyyMMdd"));
                    }
                    // Prices arrive as integers scaled by PriceScale. For example, 10500 with a
                    // PriceScale of 1000 gives 10.5. AvgPrice here divides the turnover by
                    // PriceScale, whereas getKLineInfo stores the turnover unscaled.
                    kline.HighPrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_HIGH_PX).GetInt32(0)) / PriceScale;
                    kline.LowPrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LOW_PX).GetInt32(0)) / PriceScale;
                    kline.OpenPrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_OPEN_PX).GetInt32(0)) / PriceScale;
                    kline.ClosePrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CLOSE_PX).GetInt32(0)) / PriceScale;
                    kline.TotalVolume = record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0);
                    kline.AvgPrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER).GetInt64(0)) / PriceScale;
                    tempkline.Add(kline);
                    kline = null;
                }

                // With no bars, a stock not yet in difPricelist gets 0 in preprePricelist and, if
                // absent, in prePricelist, and the loop moves on. Dictionary.Add throws
                // ArgumentException if preprePricelist already holds that stock, such as when a
                // code appears twice in the list.
                if (tempkline.Count == 0)
                {
                    if (!difPricelist.Keys.Contains(stockid))
                    {
                        preprePricelist.Add(stockid, 0);
                        if (!prePricelist.Keys.Contains(stockid))
                            prePricelist.Add(stockid, 0);
                        response.Dispose();
                        continue;
                    }
                }

                ulong CurrentTime = 0;
                ulong CurrentPreTime = 0;
                decimal Firstclose = 0;
                decimal Precloes = 0;
                // Walks the bars from newest to oldest. The first bar that is not on TradeDate
                // supplies Firstclose, the next supplies Precloes, and the third ends the walk.
                // For example, with bars D1 10.50, D2 10.80 and D3 = TradeDate 11.00: D3 is
                // skipped, D2 gives 10.80 to prePricelist, and D1 gives 10.50.
                for (int n = tempkline.Count; n > 0; n--)
                {
                    if (TradeDate == tempkline[n - 1].Time)
                        continue;
                    if (CurrentTime == 0 && CurrentPreTime == 0)
                    {
                        CurrentTime = tempkline[n - 1].Time;
                        Firstclose = tempkline[n - 1].ClosePrice;
                        if (!prePricelist.Keys.Contains(stockid))
                            prePricelist.Add(stockid, Firstclose);
                    }
                    else if (CurrentTime != 0 && CurrentPreTime == 0)
                    {
                        CurrentPreTime = tempkline[n - 1].Time;
                        Precloes = tempkline[n - 1].ClosePrice;
                    }
                    else
                        break;
                }
                decimal dif;
                // The difference is zero when either close is missing. In the example above it
                // would be 10.80 - 10.50 = 0.30.
                if (Precloes == 0 || Firstclose == 0)
                    dif = 0;
                else
                    dif = Firstclose - Precloes;

                // Only the first value recorded for a stock is kept, so calling this again for the
                // same stock does not overwrite it.
                if (!preprePricelist.Keys.Contains(stockid))
                    preprePricelist.Add(stockid, Precloes);

                response.Dispose();
            }
            request.Dispose();
        }
        #endregion

        #region 填充股票基本信息表

        /// <summary>
        /// 填充stockInfoDataT
        /// </summary>
        /// <param name="list"></param>        
        public static void insertStockInit(List<StockInitInformation> list)
        {
            //1.填充datatable
            DataColumn column = null;
            // The schema is created once: Count, MarketType and StockStatus are Int32, and the
            // other four columns are String. Later calls reuse the table, and its rows and
            // drawRowList are cleared so that both mirror the new list exactly.
            if (stockInfoDataT == null)
            {
                stockInfoDataT = new DataTable();
                string[] columnNameArry = new string[] { "Count", "StockID", "StockName", "MarketType", "CodeType", "StockStatus", "StockEnName" };
                for (int i = 0; i < columnNameArry.Length; i++)
                {
                    if (columnNameArry[i].Equals("Count") || columnNameArry[i].Equals("MarketType") || columnNameArry[i].Equals("StockStatus"))
                    {
                        column = new DataColumn();
                        column.DataType = System.Type.GetType("System.Int32");
                        column.ColumnName = columnNameArry[i];
                        stockInfoDataT.Columns.Add(column);
                    }
                    else
                    {
                        column = new DataColumn();
                        column.DataType = System.Type.GetType("System.String");
                        column.ColumnName = columnNameArry[i];
                        stockInfoDataT.Columns.Add(column);
                    }
                }
            }
            //清空datatable
            if (stockInfoDataT.Rows.Count > 0)
                stockInfoDataT.Clear();

            DataRow dr = null;
            StockInitInformation info = null;

            if (drawRowList.Count > 0)
                drawRowList.Clear();

            for (int i = 0; i < list.Count; i++)
            {
                info = list[i];
                dr = stockInfoDataT.NewRow();
                // Count is the row's position in the input list, starting at 0. The next line
                // keeps drawRowList in the same order as the table rows.
                dr["Count"] = i;
                dr["StockID"] = info.StockID;
                drawRowList.Add(info.StockID);
                dr["StockName"] = info.StockName;
                dr["MarketType"] = info.MarketType;
                dr["CodeType"] = info.CodeType;
                dr["StockStatus"] = info.StockStatus;
                dr["StockEnName"] = info.StockEnName;
                stockInfoDataT.Rows.Add(dr);
                dr = null;
            }
        }

        /// <summary>
        /// 绘制列表用到的所有股票基本信息
        /// </summary>
        /// <returns></returns>
        public static DataTable getStockInitDt()
        {
            return stockInfoDataT;
        }

        /// <summary>
        /// 得到具有不属于那两种codeType的股票
        /// </summary>
        /// <param name="codeType1"></param>
        /// <param name="codeType2"></param>
        /// <returns></returns>
        public static DataTable getGenerayCode(string codeType1, string codeType2)
        {
            // Clone copies only the schema. Every row whose CodeType equals neither argument is
            // copied in by value through ItemArray, in table order. stockInfoDataT must already be
            // filled, because it is not checked for null here.
            DataTable dt = stockInfoDataT.Clone();
            DataRow row = null;
            for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
            {
                row = stockInfoDataT.Rows[i];
                if (!row["CodeType"].Equals(codeType1) && !row["CodeType"].Equals(codeType2))
                {
                    dt.Rows.Add(row.ItemArray);
                }
            }
            return dt;
        }

        /// <summary>
        /// 用Datatable查询返回值返回的code类型查来数据库查找 相关股票 并返回
        /// </summary>
        /// <param name="codeTypeReq"></param>
        /// <returns></returns>
        public static DataTable getStockCodeTypeDt(string codeTypeReq)
        {
            // Returns null when the master table is not loaded, and an empty clone when
            // getStockIndexCount reports "" or "none". Otherwise it copies the rows between the
            // start and end indices, both ends included.
            if (stockInfoDataT == null)
                return null;

            List<string> list = new List<string>();
            DataTable resultDt = stockInfoDataT.Clone();
            // The range comes back as text such as "3,5", and getIndexInt turns it into the two
            // bounds.
            string codeTypeIndexStr = getStockIndexCount(codeTypeReq);
            if (codeTypeIndexStr.Equals("") || codeTypeIndexStr.Equals("none"))
            {
                return resultDt;
            }
            else
            {
                int startCount = getIndexInt(codeTypeIndexStr, "start");
                int endCount = getIndexInt(codeTypeIndexStr, "end");
                if (OptionDataT == null)
                    GetOptionStockID();
                // For the ".ZX" view the bounds index OptionDataT, not the master table. For
                // example, three saved codes give "0,2", so OptionDataT rows 0 to 2 are read. If
                // the option table could not be loaded, the method returns null.
                if (codeTypeReq == MarketType + ".ZX")
                {
                    if (OptionDataT == null)
                        return null;
                }

                for (int i = startCount; i <= endCount; i++)
                {
                    // Each saved code is added once, by copying the first master row with the same
                    // StockID. Saved codes missing from the master table add nothing, so the
                    // result can have fewer rows than the option table.
                    if (codeTypeReq == MarketType + ".ZX" && OptionDataT != null)
                    {
                        string value = Convert.ToString(OptionDataT.Rows[i]["代码"]);
                        if (!list.Contains(value))
                        {
                            list.Add(value);
                            foreach (DataRow dr in stockInfoDataT.Rows)
                            {
                                if (Convert.ToString(dr["StockID"]) == value)
                                {
                                    resultDt.Rows.Add(dr.ItemArray);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // For ordinary code types, the bounds are direct row indices into
                        // stockInfoDataT, which is valid because rows of one type sit next to each
                        // other.
                        DataRow dr = stockInfoDataT.Rows[i];
                        resultDt.Rows.Add(dr.ItemArray);
                    }
                }
            }
            return resultDt;

        }

        /// <summary>
        /// 通过[绘制列表用的那个Datatable]查找出市场类型对应的股票个数 小于返回的类型代码
        /// </summary>
        /// <param name="codeTypeReq"></param>
        /// <returns></returns>
        public static string getStockIndexCount(string codeTypeReq)
        {
            // Returns "start,end" row indices into stockInfoDataT for a code type, or "none". An
            // empty request gives "none" straight away.
            if (codeTypeReq == "")
            {
                return "none";
            }

            string codeType = "";         //市场类型    

            string resultIndex = "";      //当前市场代码返回无的字符串
            // The market prefix is the text before the first '.', so "XSHG.T2" gives "XSHG". A
            // request with no dot is used whole.
            if (!codeTypeReq.Contains("."))
            {
                codeType = codeTypeReq;
            }
            else
            {
                int tempIndex = codeTypeReq.IndexOf(".");
                codeType = codeTypeReq.Substring(0, tempIndex);
            }
            DataRow dr = null;
            bool isState = false;//判断是否找到过
            // Finds the first run of rows whose CodeType equals the request exactly. For example,
            // with rows 0–2 XSHG.T1, 3–5 XSHG.T2 and 6–7 XSHE.T1, a request for XSHG.T2 records
            // "3," at row 3 and closes it with 5 at row 6, giving "3,5".
            for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
            {
                dr = stockInfoDataT.Rows[i];             
                if (dr["CodeType"].Equals(codeTypeReq))
                {
                    if (resultIndex.Equals(""))
                    {
                        isState = true;
                        resultIndex = i + ",";
                        continue;
                    }
                }
                else
                {
                    // The run is closed by the first non-matching row after a match. If the same
                    // type appears again further down, those later rows are not included.
                    if (isState)
                    {
                        isState = false;
                        resultIndex = resultIndex + (i - 1);
                        break;
                    }

                }
            }
            // An empty second field means the run reached the last row. In the example, XSHE.T1
            // gives "6," and then the last index is appended, making "6,7".
            if (!resultIndex.Equals("") && resultIndex.Split(',')[1].Equals(""))
            {
                int resultLenght = stockInfoDataT.Rows.Count - 1;
                resultIndex = resultIndex + resultLenght;
            }
            if (resultIndex.Equals(""))
            {
                resultIndex = "none";
            }

            // For the ".00" view, the exact-match result is replaced by the first and last rows
            // whose CodeType starts with the market prefix and a dot. Any other rows lying between
            // them fall inside this range too.
            if (codeTypeReq == codeType + ".00")    //点击首页菜单栏：该市场的全部股票(各市场的行相连)
            {
                int first = -1, last = -1;
                for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
                {
                    if (Convert.ToString(stockInfoDataT.Rows[i]["CodeType"]).StartsWith(codeType + "."))
                    {
                        if (first < 0) first = i;
                        last = i;
                    }
                }
                resultIndex = first < 0 ? "none" : first + "," + last;
            }

            // For ".ZX" the range is rebuilt from the saved stock count, which GetOptionStockID
            // reloads from the database. For example, 3 codes give "0,2", and 0 codes give "none".
            if (codeTypeReq == codeType + ".ZX")   //点击自选股
            {
                int count = GetOptionStockID();
                if (count == 0)
                    resultIndex = "none";
                else
                    resultIndex = 0 + "," + (count - 1);

            }
            return resultIndex;
        }

        //选出自选股代码
        public static int GetOptionStockID()
        {
            // Replaces OptionDataT with a fresh query of the OptionalStocks table in Quotation.db3
            // and returns its row count. The old table is cleared first and then the reference is
            // replaced.
            if (OptionDataT != null)
            {
                OptionDataT.Clear();
            }
            //创建数据库
            SQLiteDataHandler dbHandler = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD_PLACEHOLDER");
            //创建查询字符串
            string sql = "Select 代码 From OptionalStocks";
            //获得查询结果的DataTable
            OptionDataT = dbHandler.ExecuteDataTable(sql);
            //返回查询结果的总行数          
            int count = OptionDataT.Rows.Count;

            return count;
        }

         //选出自选股代码
        public static List<string> GetOptionStocklist()
        {
            // Runs the same query and returns the distinct codes in query order. It also refills
            // optionCode, so the two lists end up with the same contents.
            List<string> StocknolsitList = new List<string>();
            DataRow dr = null;
            if (OptionDataT != null)
            {
                OptionDataT.Clear();
            }
            if (optionCode.Count > 0)
                optionCode.Clear();

           
            //创建数据库
            SQLiteDataHandler dbHandler = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD_PLACEHOLDER");
            //创建查询字符串
            string sql = "Select 代码 From OptionalStocks";
            //获得查询结果的DataTable
            OptionDataT = dbHandler.ExecuteDataTable(sql);
            //返回查询结果的总行数          
            for (int i = 0; i < OptionDataT.Rows.Count; i++)
            {
                dr = stockInfoDataT.Rows[i];
                // Codes are compared as strings, so a code stored twice in the table is added only
                // once to each list.
                if (!StocknolsitList.Contains(Convert.ToString(OptionDataT.Rows[i]["代码"])))
                {
                    StocknolsitList.Add(Convert.ToString(OptionDataT.Rows[i]["代码"]));
                }                

                if (!optionCode.Contains(Convert.ToString(OptionDataT.Rows[i]["代码"])))
                {
                    optionCode.Add(Convert.ToString(OptionDataT.Rows[i]["代码"]));
                }

            }

            return StocknolsitList;
        }

        /// <summary>
        /// 第一次显示行情列表
        /// </summary>
        /// <returns></returns>
        public static string GetFirstStockID()
        {
            // getStockInitInformationList sets firstStockCode to the last product code it parses,
            // so after initialisation this returns that code. Before then it falls back to the
            // first table row, and then to a fixed literal.
            if (firstStockCode == "")
            {
                if (stockInfoDataT != null && stockInfoDataT.Rows.Count > 0)
                {
                    return Convert.ToString(stockInfoDataT.Rows[0]["StockID"]);
                }
                return "600001";
            }
            return firstStockCode;
        }



        /// <summary>
        /// 取得股票代码和对应的股票名称的DataTable
        /// </summary>
        /// <returns></returns>
        public static DataTable getStockIDAndName()
        {
            // Builds a two-column copy of StockID and StockName on first call. Later calls return
            // the cached table without looking at stockInfoDataT again, and the first call needs
            // stockInfoDataT to be loaded.
            if (stockIDAndNameDt == null)
            {
                stockIDAndNameDt = new DataTable();
                DataColumn column = null;
                string[] columnNameArry = new string[] { "StockID", "StockName" };
                for (int i = 0; i < columnNameArry.Length; i++)
                {
                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = columnNameArry[i];
                    stockIDAndNameDt.Columns.Add(column);
                }
                DataRow dr = null;
                DataRow tempRow = null;
                for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
                {
                    dr = stockInfoDataT.Rows[i];
                    tempRow = stockIDAndNameDt.NewRow();
                    tempRow["StockID"] = dr["StockID"];
                    tempRow["StockName"] = dr["StockName"];
                    stockIDAndNameDt.Rows.Add(tempRow);
                    tempRow = null;
                }
            }
            return stockIDAndNameDt;
        }

         /// <summary>
        /// 取得股票代码和对应的股票名称和缩写名称的DataTable
        /// </summary>
        /// <returns></returns>
        public static DataTable getStockIDAndEndName()
        {
            // Same caching as getStockIDAndName, with StockEnName added as a third column.
            if (stockIDAndEndNameDt == null)
            {
                stockIDAndEndNameDt = new DataTable();
                DataColumn column = null;
                string[] columnNameArry = new string[] { "StockID", "StockName", "StockEnName" };
                for (int i = 0; i < columnNameArry.Length; i++)
                {
                    column = new DataColumn();
                    column.DataType = System.Type.GetType("System.String");
                    column.ColumnName = columnNameArry[i];
                    stockIDAndEndNameDt.Columns.Add(column);
                }
                DataRow dr = null;
                DataRow tempRow = null;
                for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
                {
                    dr = stockInfoDataT.Rows[i];
                    tempRow = stockIDAndEndNameDt.NewRow();
                    tempRow["StockID"] = dr["StockID"];
                    tempRow["StockName"] = dr["StockName"];
                    tempRow["StockEnName"] = dr["StockEnName"];
                    stockIDAndEndNameDt.Rows.Add(tempRow);
                    tempRow = null;
                }
            }
            return stockIDAndEndNameDt;
        }

        /// <summary>
        /// 根据键盘精灵代码查询 代码和名称
        /// </summary>
        /// <param name="startValue"></param>
        /// <returns></returns>
        public static DataTable GetSelectStockIDAndName(string startValue)
        {
            // Asks the server's keyboard wizard for up to 1000 products in MarketType that match
            // what the user typed. The results go into a new StockID/StockName table. It returns
            // null when the call fails or when no product group comes back.
            DataTable tempStockIDAndNameDt = null;

            //1.用来存储的Datatable
            tempStockIDAndNameDt = new DataTable();
            DataColumn column = null;
            string[] columnNameArry = new string[] { "StockID", "StockName" };
            for (int i = 0; i < columnNameArry.Length; i++)
            {
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = columnNameArry[i];
                tempStockIDAndNameDt.Columns.Add(column);
            }

            // The typed text goes into the product code tag and the market filter comes from
            // MarketType, so the search happens on the server rather than in stockInfoDataT.
            IHsCommMessage request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_KEYBOARD_WIZARD, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(MarketType, 0);//用户查询市场
            request.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(startValue, 0); //用户输入的码值
            request.GetItem(RequestNo.H5SDK_TAG_MAX_VALUE).SetInt32(1000, 0);

            IHsCommMessage responseForMin = new HsCommMessage();
            session.SyncCall(request, responseForMin, 2000);//发出请求
            
            if (!CheckSDK(responseForMin))
            {
                ErrorInfo();
                responseForMin.Dispose();
                return null;
            }

            IGroup groupForStockID = responseForMin.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
            if (groupForStockID == null)
                return null;
            int count = groupForStockID.RecordCount; //记录大小
            IRecord recordForStockID = null;

            DataRow drTempStockID = null;
            for (int i = 0; i < count; i++)
            {
                drTempStockID = tempStockIDAndNameDt.NewRow();
                recordForStockID = groupForStockID.GetRecord(i);
                // The names here are read with GetString, while the snapshot and init parsers
                // decode the raw name bytes as UTF-8 through changeEncoding.
                recordForStockID.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).GetString(0);
                drTempStockID["StockID"] = recordForStockID.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).GetString(0);
                drTempStockID["StockName"] = recordForStockID.GetItem(RequestNo.H5SDK_TAG_PROD_NAME).GetString(0);
                tempStockIDAndNameDt.Rows.Add(drTempStockID);
                drTempStockID = null;
            }
            responseForMin.Dispose();
            return tempStockIDAndNameDt;
        }

        /// <summary>
        /// 根据输入的代码或者名称来查找对应股票的代码和相应名称
        /// </summary>
        /// <param name="startValue"></param>
        /// <returns></returns>
        public static DataTable getSeleStockIDAndEndName(string startValue)
        {
            // Searches locally in stockInfoDataT; no server request is made.
            DataTable tempStockIDAndNameDt = null;

            //1.用来存储的Datatable
            tempStockIDAndNameDt = new DataTable();
            DataColumn column = null;
            string[] columnNameArry = new string[] { "StockID", "StockName" };
            for (int i = 0; i < columnNameArry.Length; i++)
            {
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = columnNameArry[i];
                tempStockIDAndNameDt.Columns.Add(column);
            }

            DataRow dr = null;
            DataRow drTempStockID = null;
            for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
            {
                dr = stockInfoDataT.Rows[i];
                drTempStockID = tempStockIDAndNameDt.NewRow();
                // The match uses Contains, not StartsWith, so "600" matches any code that has 600
                // anywhere in it. A row is created for every table row but added only on a match.
                if (Convert.ToString(dr["StockID"]).Contains(startValue))
                {
                    drTempStockID["StockID"] = dr["StockID"];
                    drTempStockID["StockName"] = dr["StockName"];
                    tempStockIDAndNameDt.Rows.Add(drTempStockID);
                    drTempStockID = null;
                }
            }
            return tempStockIDAndNameDt;
        }

        /// <summary>
        /// 确定某股票代码在是否存在
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        public static bool isExitStockFunc(string stockCode)
        {
            // A linear scan using exact, case-sensitive string comparison. It returns false when
            // the master table is not loaded.
            bool result = false;
            //1.填充datatable
            DataRow dr = null;
            if (stockInfoDataT == null)
                return result;

            for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
            {
                dr = stockInfoDataT.Rows[i];
                if (stockCode.Equals(Convert.ToString(dr["StockID"])))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 根据股票代码得到股票名称
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        public static string getStockName(string stockCode)
        {
            // Returns the name of the first row whose StockID matches, or "" when the code is
            // unknown or the table is not loaded.
            string result = "";
            //1.填充datatable
            DataRow dr = null;
            if (stockInfoDataT == null)
                return result;

            for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
            {
                dr = stockInfoDataT.Rows[i];
                if (stockCode.Equals(Convert.ToString(dr["StockID"])))
                {
                    result = Convert.ToString(dr["StockName"]);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 取得所有股票名称
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        public static List<string> GetStockName(string stockCode)
        {
            // Returns every StockName in table order, or null when the master table is not loaded.
            List<string> NamelistStockname = new List<string>();
            DataRow dr = null;
            if (stockInfoDataT == null)
                return null;

            for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
            {
                dr = stockInfoDataT.Rows[i];
                NamelistStockname.Add(Convert.ToString(dr["StockName"]));
            }
            return NamelistStockname;
        }

        /// <summary>
        /// 根据股票代码查找股票名称
        /// </summary>
        /// <param name="stock"></param>
        /// <returns></returns>
        public static List<string> GetNamelist(List<string> stock)
        {
            // For each code, adds the name of the first matching row. Unknown codes add nothing,
            // so the result can be shorter than the input and its positions may not line up with
            // it.
            List<string> StockName = new List<string>();
            DataRow dr = null;
            if (stockInfoDataT == null)
                return null;

            for (int j=0;j<stock.Count;j++)
            { 
            for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
            {
                dr = stockInfoDataT.Rows[i];
                // A nested scan costs input length times table rows comparisons in the worst case.
                if (stock[j].Equals(Convert.ToString(dr["StockID"])))
                {
                    StockName.Add(Convert.ToString(dr["StockName"]));
                    break;
                }
            }
            }
            return StockName;
        }

         /// <summary>
        /// 根据股票名称查找股票代码
        /// </summary>
        /// <param name="stockname"></param>
        /// <returns></returns>
        public static List<string> GetStockID(List<string> stockname)
        {
            // The reverse of GetNamelist. If several rows share a name, the first row's code wins,
            // and unknown names are skipped.
            DataRow dr = null;
            List<string> StockList = new List<string>();
            if (stockInfoDataT == null)
                return null;

            for (int j = 0; j < stockname.Count; j++)
            {
                for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
                {
                    dr = stockInfoDataT.Rows[i];
                    if (stockname[j].Equals(Convert.ToString(dr["StockName"])))
                    {
                        StockList.Add(Convert.ToString(dr["StockID"]));
                        break;
                    }
                }
            }
            return StockList;
        }

        /// <summary>
        /// 根据股票代码得到市场类型
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        public static int getMarketType(string stockCode)
        {
            // Returns -1 when the code is unknown. getStrMarket maps -1 to "", so callers building
            // a type code from it get an empty market.
            int result = -1;
            //1.填充datatable
            DataRow dr = null;
            if (stockInfoDataT == null)
                return result;

            for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
            {
                dr = stockInfoDataT.Rows[i];
                if (stockCode.Equals(Convert.ToString(dr["StockID"])))
                {
                    result = Convert.ToInt32(dr["MarketType"]);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 根据股票代码查找该股票代码类型
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        public static string getCodeType(string stockCode)
        {
            // Returns "" for an unknown code or an unloaded table. The snapshot builders then send
            // "" as the type code.
            string result = "";
            //1.填充datatable
            DataRow dr = null;
            if (stockInfoDataT == null)
                return result;

            for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
            {
                dr = stockInfoDataT.Rows[i];
                if (stockCode.Equals(Convert.ToString(dr["StockID"])))
                {
                    result = Convert.ToString(dr["CodeType"]);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 取得所有股票代码
        /// </summary>
        /// <param name="CodeType"></param>
        /// <returns></returns>
        public static List<string> getStockCode(string CodeType)
        {
            // Returns every StockID in table order, or null when the table is not loaded.
            DataRow dr = null;
            List<string> StockList = new List<string>();
            if (stockInfoDataT == null)
                return null;

            for (int i = 0; i < stockInfoDataT.Rows.Count; i++)
            {
                dr = stockInfoDataT.Rows[i];
                StockList.Add(Convert.ToString(dr["StockID"]));
            }
            return StockList;
        }
        #endregion

        /// <summary>
        /// 得到两个区域数值 start 和 end
        /// </summary>
        /// <param name="codeTypeIndexStr"></param>
        /// <param name="flagStr"></param>
        /// <returns></returns>
        public static int getIndexInt(string codeTypeIndexStr, string flagStr)
        {
            // Splits "start,end" and returns the part that was asked for. "" gives 0. "none" would
            // make Convert.ToInt32 throw FormatException, so callers test for "none" first, as
            // getStockCodeTypeDt does.
            if (codeTypeIndexStr.Equals(""))
                return 0;

            string[] codeTypeArray = codeTypeIndexStr.Split(',');
            if (flagStr.Equals("start"))
            {
                return Convert.ToInt32(codeTypeArray[0]);
            }
            else
            {
                return Convert.ToInt32(codeTypeArray[1]);
            }
        }

        #region 发送初始化请求，取得每个市场对应的股票代码类型
        /// <summary>
        /// 发送初始化请求:传入市场类型    返回数据库需用列表
        /// </summary>
        /// <param name="marketTypeList"></param>
        public static List<StockInitInformation> getStockInitInformationList(List<int> marketTypeList)
        {

            // Runs the startup handshake. For each market it asks for the code types and then for
            // the products of each type, and returns one StockInitInformation per product. Along
            // the way it sets TradeDate, MarketTradeDate, PriceScale, initCodeType, firstStockCode
            // and the MarketType entries of codeTypeCNameList.
            IHsCommMessage request;
            IHsCommMessage response;
            StockInitInformation tempStock = null;
            List<StockInitInformation> listStockInit = new List<StockInitInformation>();  //返回值
            List<string> stockcodelist = null;
            string mic = "";

            // Without a session it returns an empty list, not null, so callers can loop over the
            // result without a check.
            if (session == null)
            {
                return listStockInit;
            }

            // One market-types request is reused for every market; each pass adds the market's MIC
            // to its MIC group before the call.
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_MARKET_TYPES, RequestNo.REQUEST);

            for (int i = 0; i < marketTypeList.Count; i++)
            {
                int markettype = marketTypeList[i];
                mic = getStrMarket(markettype);
                request.SetGroup(RequestNo.H5SDK_FINANCE_MIC_GRP).AddRecord().GetItem(RequestNo.H5SDK_TAG_FINANCE_MIC).SetString(mic, 0);

                response = new HsCommMessage();
                session.SyncCall(request, response, 2000);
                // A failed market call ends the whole loop, and the products gathered from earlier
                // markets are still returned.
                if (!SendSDK(response))
                {
                    ErrorInfo();
                    break;
                }

                stockcodelist = new List<string>();

                //循环解析对应市场回来的m代码
                IGroup group = response.GetGroup(RequestNo.H5SDK_FINANCE_MIC_GRP);
                if (null != group)
                {
                    IGroup group2 = null;
                    IRecord record2 = null;

                    // The date map is cleared for each market's response, so once the loop ends it
                    // holds only the last market's date.
                    if (MarketTradeDate.Count > 0)
                        MarketTradeDate.Clear();
                    for (int n = 0; n < group.RecordCount; n++)
                    {
                        //获取交易日期 
                        TradeDate = group.GetRecord(n).GetItem(RequestNo.H5SDK_TAG_INIT_DATE).GetInt32(0);
                        // Each record is added under the same markettype key, so Add throws
                        // ArgumentException if a market's response has more than one record.
                        MarketTradeDate.Add(markettype, TradeDate);

                        string marketMic = group.GetRecord(n).GetItem(RequestNo.H5SDK_TAG_FINANCE_MIC).GetString(0);
                        #region 循环解析 codeType
                        group2 = group.GetRecord(n).GetGroup(RequestNo.H5SDK_TAG_TYPE_GRP);//获取大盘数据选项 默认增加 全部股票
                        if (group2 == null)
                        {
                            continue;
                        }
                        // Only the selected market rebuilds the display list: it is cleared,
                        // seeded with the ".00" entry labelled "全部" + productName, and
                        // initCodeType is pointed at that entry.
                        if (codeTypeCNameList.Count > 0 && marketMic == MarketType)
                            codeTypeCNameList.Clear();
                        //默认 【全部】【股票】选择项
                        if (marketMic == MarketType) codeTypeCNameList.Add(marketMic + ".00", string.Format("全部{0}", productName));
                        if (marketMic == MarketType) initCodeType = marketMic + ".00";    //进入页面的代码类型

                        for (int x = 0; x < group2.RecordCount; x++)
                        {
                            record2 = group2.GetRecord(x);
                            string typeCode = record2.GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).GetString(0);
                            // The scale is taken only once, from the first type record seen, and
                            // then kept for every later market and every price parser.
                            if (PriceScale == 0)
                            {
                                PriceScale = record2.GetItem(RequestNo.H5SDK_TAG_PRICE_SCALE).GetInt32(0);
                            }
                            string typeName = record2.GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_NAME).GetString(0);
                            // Every code type seen is appended to logProcess.txt as name, MIC, dot
                            // and type code, which opens and closes that file once per record.
                            WriteLogToFile(typeName + marketMic + "." + typeCode);
                            if (typeName != "" && marketMic == MarketType && !codeTypeCNameList.ContainsKey(typeCode))
                            {
                                codeTypeCNameList.Add(marketMic + "." + typeCode, typeName);

                            }

                            // Each type is queued as "MIC.type", for example "XSHG" and "T1" give
                            // "XSHG.T1", and the reference request below is sent for each queued
                            // string.
                            if (!stockcodelist.Contains(typeCode))
                            {
                                stockcodelist.Add(marketMic + "." + typeCode);
                            }
                        }
                        #endregion
                        // The saved-stocks entry is always added last, after the server's types,
                        // with the key MIC + ".ZX".
                        if (marketMic == MarketType) codeTypeCNameList.Add(marketMic + ".ZX", "我的自选"); //手动添加一项：自选股（代码类型ZX）
                        codeTypeCNameCount = codeTypeCNameList.Count;
                    }
                }
                // The reference request reuses the response object from the market-types call.
                // Each SyncCall writes the new reply into that same object.
                IHsCommMessage refRequest = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_MARKET_REFERENCE, RequestNo.REQUEST);
                for (int n = 0; n < stockcodelist.Count; n++)
                {
                    // One synchronous call per code type, each returning the products of that
                    // type. A failure ends the type loop for this market only.
                    refRequest.GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(stockcodelist[n], 0);
                    session.SyncCall(refRequest, response, 2000);
                    if (!SendSDK(response))
                    {
                        ErrorInfo();
                        break;
                    }

                    string tempMarkType = response.GetItem(RequestNo.H5SDK_TAG_FINANCE_MIC).GetString(0);
                    string idStr = "";
                    string typeStr = "";
                    byte[] tradeStr;
                    IRecord recorddebt = null;
                    IGroup groupdebt = response.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
                    if (groupdebt == null)
                    {
                        continue;
                    }
                    int num = groupdebt.RecordCount; //记录大小
                    for (int n1 = 0; n1 < num; n1++)
                    {
                        tempStock = new StockInitInformation();
                        recorddebt = groupdebt.GetRecord(n1);
                        idStr = recorddebt.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).GetString(0);

                        // Overwritten for every product, so after the loop it holds the last code
                        // parsed, which GetFirstStockID then returns.
                        firstStockCode = idStr;

                        typeStr = recorddebt.GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).GetString(0);
                        tradeStr = recorddebt.GetItem(RequestNo.H5SDK_TAG_PROD_NAME).GetRawData(0);
                        tempStock.StockID = idStr;
                        // The name bytes are decoded as UTF-8. PinYinUtility.GetFirstPY then
                        // derives StockEnName from the decoded name.
                        tempStock.StockName = changeEncoding(tradeStr);

                        tempStock.StockEnName = PinYinUtility.GetFirstPY(changeEncoding(tradeStr), false);

                        // The numeric market comes from the MIC in the response through
                        // getNubMarket, for example "XSHE" gives 258. CodeType joins that MIC, a
                        // dot and the product's type code.
                        tempStock.MarketType = getNubMarket(tempMarkType);
                        tempStock.CodeType = tempMarkType + "." + typeStr;
                        tempStock.StockStatus = 0;

                        if (!listStockInit.Contains(tempStock))
                        {
                            listStockInit.Add(tempStock);
                        }
                        tempStock = null;
                    }

                }
                refRequest.Dispose();
                response.Dispose();

            }
            request.Dispose();
            return listStockInit;
        }
        #endregion

        #region 获取单只股票信息


        public static QuoteData getQuoteInfo(string stockCode)
        {


            //1.取正确的codeType查询快照信息
            string codeType = getCodeType(stockCode);

            // Looks up the stock's type and market. When the type is the market's ".00" entry, the
            // bare MIC is sent instead, so "XSHG.00" becomes "XSHG".
            int marketType = getMarketType(stockCode);
            string marketStr = getStrMarket(marketType);
            if (codeType.Equals(marketStr + ".00"))
                codeType = marketStr;

            IHsCommMessage request = null;
            IHsCommMessage response = new HsCommMessage();
            QuoteData json = new QuoteData();

            //获取股价第一次框架请求发送
            try
            {
                // Builds a snapshot request with a single product record and then sets that
                // record's type code. The group is fetched again so the type lands on record 0.
                request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_SNAPSHOT, RequestNo.REQUEST);
                request.SetGroup(RequestNo.H5SDK_TAG_PROD_GRP).AddRecord().GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(stockCode, 0);
                if (request.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP) != null)
                {
                    request.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP).GetRecord(0).GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(codeType, 0);
                }

                // If the call throws, both messages are disposed and null is returned. On a failed
                // check ErrorInfo runs and null is returned.
                session.SyncCall(request, response, 2000);

                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            // An empty or missing product group gives null, so callers must handle a null quote as
            // well as a failed request.
            IGroup group = response.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
            if (group == null || group.RecordCount == 0)
                return null;

            IRecord record = group.GetRecord(0);
            // Zero shares per hand are replaced by 100, so the volume divisions below never divide
            // by zero.
            json.sharesPerHand = record.GetItem(RequestNo.HSSDK_TAG_SHARES_PER_HAND).GetInt32(0);//股票每手股数
            if (json.sharesPerHand == 0)
            {
                json.sharesPerHand = 100;
            }
            json.StockID = record.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).GetString(0); //股票代码
            json.StockName = changeEncoding(record.GetItem(RequestNo.H5SDK_TAG_PROD_NAME).GetRawData(0)); //股票名称

            // Prices are divided by PriceScale. Rates such as chgPct, amplitude, orderPct,
            // turnoverRatio and volRatio are divided by 100, so 235 becomes 2.35.
            json.close = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CLOSE_PX).GetInt32(0)) / PriceScale;//昨收

            json.open = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_OPEN_PX).GetInt32(0)) / PriceScale; //开盘
            json.high = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_HIGH_PX).GetInt32(0)) / PriceScale; //最高

            // lastVol is converted to decimal before dividing, so fractional lots are kept: 150
            // shares over 100 gives 1.5.
            json.lastVol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CURRENT_AMOUNT).GetInt32(0)) / json.sharesPerHand; //现量

            json.low = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LOW_PX).GetInt32(0)) / PriceScale; //最低
            json.preClose = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PRECLOSE_PX).GetInt32(0)) / PriceScale;


            // Adds the stock's difference once. With preprePricelist 10.50 and preClose 10.80 the
            // entry is 0.30. If either value is 0, or the stock has no preprePricelist entry, the
            // entry is 0. A stock already present keeps its first value.
            if (preprePricelist.Keys.Contains(json.StockID) && !difPricelist.Keys.Contains(json.StockID))
            {
                if (preprePricelist[json.StockID] == 0 || json.preClose == 0)
                    difPricelist.Add(json.StockID, 0);
                if (preprePricelist[json.StockID] != 0 && json.preClose != 0)
                    difPricelist.Add(json.StockID, json.preClose - preprePricelist[json.StockID]);
            }
            else if (!difPricelist.Keys.Contains(json.StockID))
                difPricelist.Add(json.StockID, 0);

            // Record 0 of each side is read as the best bid and best offer. A group that is
            // present with no records would fail at GetRecord(0); the sorted list parsers check
            // the offer count first.
            IGroup bid = record.GetGroup(RequestNo.H5SDK_TAG_BID_GRP); //买价
            IGroup offer = record.GetGroup(RequestNo.H5SDK_TAG_OFFER_GRP); //卖价
            if (null != bid)
            {
                json.buypx = Convert.ToDecimal(bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;
                // buysize and sellsize use whole-number division on the Int64 amount, so 12345
                // shares over 100 per hand gives 123.
                json.buysize = bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
            }
            if (null != offer)
            {
                json.sellpx = Convert.ToDecimal(offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;
                json.sellsize = offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
            }

            json.chg = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE).GetInt32(0)) / PriceScale;
            json.chgPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE_RATE).GetInt32(0)) / 100;

            json.last = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LAST_PX).GetInt32(0)) / PriceScale;
            json.amplitude = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_AMPLITUDE).GetInt32(0)) / 100;
            json.orderPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_RATE).GetInt32(0)) / 100;
            json.orderDiff = Convert.ToDecimal((long)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_DIFF).GetInt64(0));
            json.uppx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_UP_PRICE).GetInt32(0)) / PriceScale;
            json.downpx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_DOWN_PRICE).GetInt32(0)) / PriceScale;
            json.wavg = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_WAVG_PX).GetInt32(0)) / PriceScale;
            json.invol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_IN).GetInt64(0)) / json.sharesPerHand;
            json.outvol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_OUT).GetInt64(0)) / json.sharesPerHand;
            json.circulationShares = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_AMOUNT).GetInt64(0)); //流通股本
            json.totalShares = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TOTAL_SHARES).GetInt64(0));//总股本
            json.marketValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_MARKET_VALUE).GetInt64(0)); //总市值
            json.circulationValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_VALUE).GetInt64(0)); //流通市值

            json.turnoverRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER_RATIO).GetInt32(0)) / 100; // 换手率
            json.pe = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PE_RATE).GetInt32(0)) / PriceScale;//市盈率
            json.dynPb = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_DYN_PB_RATE).GetInt32(0)) / PriceScale;//市净率
            json.mins = record.GetItem(RequestNo.H5SDK_TAG_TRADE_MINS).GetInt32(0);//交易时间分数
            json.volRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_VOL_RATIO).GetInt32(0)) / 100;//量比

            // The division happens before the conversion to decimal, so partial lots are dropped:
            // 12345 / 100 gives 123. invol and outvol divide after converting and keep 123.45.
            json.vol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0) / json.sharesPerHand); //总量
            json.turnover = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER).GetInt64(0)); //总金额
            // Only this single-stock path calls readRiseFallCount. The list and sort parsers leave
            // those fields as QuoteData creates them.
            readRiseFallCount(json, record);

            #region 五档买卖价格
            json.bidList = new List<long>();
            json.offerList = new List<long>();
            json.bidPriceList = new List<decimal>();
            json.offerPriceList = new List<decimal>();

            // The depth lists are filled only when a side has at least five levels, and then every
            // level returned is taken. With fewer than five levels the lists stay empty.
            if (null != bid && bid.RecordCount >= 5)
            {
                for (int i = 0; i < bid.RecordCount; i++)
                {
                    long num = (long)bid.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                    decimal price = (Convert.ToDecimal(bid.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                    json.bidList.Add(num);
                    json.bidPriceList.Add(price);

                }
            }
            if (null != offer && offer.RecordCount >= 5)
            {
                for (int i = 0; i < offer.RecordCount; i++)
                {
                    long num = (long)offer.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                    decimal price = (Convert.ToDecimal(offer.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                    json.offerList.Add(num);
                    json.offerPriceList.Add(price);
                }
            }

            #endregion

            response.Dispose();
            return json;
        }
        #endregion

        #region 获取多只股票信息List
        /// <summary>
        /// 获取多只股票信息List
        /// </summary>
        /// <param name="stockCodeList"></param>
        /// <returns></returns>
        public static List<QuoteData> getQuoteInfoList(List<string> stockCodeList)
        {
            //1.取正确的codeType查询快照信息
            IHsCommMessage request = null;
            // Sends one snapshot request for all codes and returns one QuoteData per returned
            // record, in the server's order. It returns null on failure or when the product group
            // is missing.
            List<QuoteData> list = new List<QuoteData>();

            string codeType = "";
            QuoteData json = null;

            // Each code adds a record, and the type code is set on record i, so records and codes
            // stay paired by position.
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_SNAPSHOT, RequestNo.REQUEST);
            IGroup gr = request.SetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
            IGroup gr1 = null;
            for (int i = 0; i < stockCodeList.Count; i++)
            {
                codeType = getCodeType(stockCodeList[i]);

                int marketType = getMarketType(stockCodeList[i]);
                string marketStr = getStrMarket(marketType);
                if (codeType.Equals(marketStr + ".00"))
                    codeType = marketStr;

                gr.AddRecord().GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(stockCodeList[i], 0);
                gr1 = request.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
                if (null != gr1)
                {
                    gr1.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(codeType, 0);
                }
            }

            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            // The count comes from the response, so codes the server does not return simply have
            // no entry in the result.
            IGroup group = response.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
            if (group == null)
                return null;

            int count = group.RecordCount;

            IRecord record = null;
            for (int j = 0; j < count; j++)
            {
                json = new QuoteData();
                record = group.GetRecord(j);
                json.sharesPerHand = record.GetItem(RequestNo.HSSDK_TAG_SHARES_PER_HAND).GetInt32(0);//股票每手股数
                if (json.sharesPerHand == 0)
                {
                    json.sharesPerHand = 100;
                }

                // The last record parsed decides sharesPerHandAmount, and getFenBiDT later uses
                // that value for tick volumes.
                sharesPerHandAmount = json.sharesPerHand;
                json.StockID = record.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).GetString(0); //股票代码
                json.StockName = changeEncoding(record.GetItem(RequestNo.H5SDK_TAG_PROD_NAME).GetRawData(0)); //股票名称
                json.close = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CLOSE_PX).GetInt32(0)) / PriceScale;//昨收

                json.open = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_OPEN_PX).GetInt32(0)) / PriceScale; //开盘
                json.high = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_HIGH_PX).GetInt32(0)) / PriceScale; //最高

                json.lastVol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CURRENT_AMOUNT).GetInt32(0)) / json.sharesPerHand; //现量

                json.low = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LOW_PX).GetInt32(0)) / PriceScale; //最低
                json.preClose = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PRECLOSE_PX).GetInt32(0)) / PriceScale;





                if (preprePricelist.Keys.Contains(json.StockID) && !difPricelist.Keys.Contains(json.StockID))
                {
                    if (preprePricelist[json.StockID] == 0 || json.preClose == 0)
                        difPricelist.Add(json.StockID, 0);
                    if (preprePricelist[json.StockID] != 0 && json.preClose != 0)
                        difPricelist.Add(json.StockID, json.preClose - preprePricelist[json.StockID]);
                }
                else if (!difPricelist.Keys.Contains(json.StockID))
                    difPricelist.Add(json.StockID, 0);






                IGroup bid = record.GetGroup(RequestNo.H5SDK_TAG_BID_GRP); //买价
                IGroup offer = record.GetGroup(RequestNo.H5SDK_TAG_OFFER_GRP); //卖价
                if (null != bid)
                {
                    json.buypx = Convert.ToDecimal(bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;
                    json.buysize = bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                }
                if (null != offer)
                {
                    json.sellpx = Convert.ToDecimal(offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;
                    json.sellsize = offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                }

                json.chg = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE).GetInt32(0)) / PriceScale;
                json.chgPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE_RATE).GetInt32(0)) / 100;

                json.last = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LAST_PX).GetInt32(0)) / PriceScale;
                json.amplitude = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_AMPLITUDE).GetInt32(0)) / 100;
                json.orderPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_RATE).GetInt32(0)) / 100;
                json.orderDiff = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_DIFF).GetInt64(0));
                json.uppx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_UP_PRICE).GetInt32(0)) / PriceScale;
                json.downpx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_DOWN_PRICE).GetInt32(0)) / PriceScale;
                json.wavg = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_WAVG_PX).GetInt32(0)) / PriceScale;
                json.invol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_IN).GetInt64(0)) / json.sharesPerHand;
                json.outvol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_OUT).GetInt64(0)) / json.sharesPerHand;
                json.circulationShares = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_AMOUNT).GetInt64(0)); //流通股本
                json.totalShares = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TOTAL_SHARES).GetInt64(0));//总股本
                json.marketValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_MARKET_VALUE).GetInt64(0)); //总市值
                json.circulationValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_VALUE).GetInt64(0)); //流通市值

                json.turnoverRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER_RATIO).GetInt32(0)) / 100; // 换手率
                json.pe = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PE_RATE).GetInt32(0)) / PriceScale;//市盈率
                json.dynPb = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_DYN_PB_RATE).GetInt32(0)) / PriceScale;//市净率
                json.mins = record.GetItem(RequestNo.H5SDK_TAG_TRADE_MINS).GetInt32(0);//交易时间分数
                json.volRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_VOL_RATIO).GetInt32(0)) / 100;//量比

                json.vol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0) / json.sharesPerHand); //总量
                json.turnover = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER).GetInt64(0)); //总金额

                #region 五档买卖价格
                json.bidList = new List<long>();
                json.offerList = new List<long>();
                json.bidPriceList = new List<decimal>();
                json.offerPriceList = new List<decimal>();
                if (null != bid && bid.RecordCount >= 5)
                {
                    for (int i = 0; i < bid.RecordCount; i++)
                    {
                        long num = (long)bid.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                        decimal price = (Convert.ToDecimal(bid.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                        json.bidList.Add(num);
                        json.bidPriceList.Add(price);

                    }
                }
                if (null != offer && offer.RecordCount >= 5)
                {
                    for (int i = 0; i < offer.RecordCount; i++)
                    {
                        long num = (long)offer.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                        decimal price = (Convert.ToDecimal(offer.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                        json.offerList.Add(num);
                        json.offerPriceList.Add(price);
                    }
                }
                #endregion
                list.Add(json);
                json = null;

                GC.Collect();
            }
            response.Dispose();
            return list;



        }
        #endregion

        #region 获取单屏股票列表信息
        /// <summary>
        /// 获取单屏股票列表信息
        /// </summary>
        /// <param name="stockCodeList"></param>
        /// <returns></returns>
        public static List<QuoteData> getQuoteInfoList(int start, List<string> stockCodeList, int allowVisible)
        {
            //1.取正确的codeType查询快照信息
            IHsCommMessage request = null;
            // Requests one screen of quotes: up to allowVisible codes taken from stockCodeList
            // starting at start. Parsing matches the other snapshot list method, so the results
            // follow the server's order.
            List<QuoteData> list = new List<QuoteData>();

            string codeType = "";
            QuoteData json = null;

            int count = 0;

            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_SNAPSHOT, RequestNo.REQUEST);
            IGroup gr = request.SetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
            IGroup gr1 = null;
            // Takes codes start through start + allowVisible - 1, so start + allowVisible must not
            // exceed the list length. For example, 50 codes with start 20 and allowVisible 25 take
            // codes 20 to 44.
            if (allowVisible <= stockCodeList.Count)
            {
                for (int i = 0; i < allowVisible; i++)
                {
                    codeType = getCodeType(stockCodeList[start + i]);

                    int marketType = getMarketType(stockCodeList[start + i]);
                    string marketStr = getStrMarket(marketType);
                    if (codeType.Equals(marketStr + ".00"))
                        codeType = marketStr;

                    gr.AddRecord().GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(stockCodeList[start + i], 0);
                    gr1 = request.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
                    if (null != gr1)
                    {
                        gr1.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(codeType, 0);
                    }
                }
            }
            else
            {
                // When the screen holds more rows than there are codes, every code is requested.
                // Indexing start + i then stays in range only when start is 0.
                for (int i = 0; i < stockCodeList.Count; i++)
                {
                    codeType = getCodeType(stockCodeList[start + i]);

                    int marketType = getMarketType(stockCodeList[start + i]);
                    string marketStr = getStrMarket(marketType);
                    if (codeType.Equals(marketStr + ".00"))
                        codeType = marketStr;

                    gr.AddRecord().GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(stockCodeList[start + i], 0);
                    gr1 = request.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
                    if (null != gr1)
                    {
                        gr1.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(codeType, 0);
                    }
                }
            }

            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            IGroup group = response.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
            if (group == null)
                return null;
            // The count is reassigned from the response here, and the records are parsed in the
            // same way as in the other snapshot list method.
            count = group.RecordCount;

            IRecord record = null;
            for (int j = 0; j < count; j++)
            {
                json = new QuoteData();
                record = group.GetRecord(j);
                json.sharesPerHand = record.GetItem(RequestNo.HSSDK_TAG_SHARES_PER_HAND).GetInt32(0);//股票每手股数
                if (json.sharesPerHand == 0)
                {
                    json.sharesPerHand = 100;
                }

                sharesPerHandAmount = json.sharesPerHand;
                json.StockID = record.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).GetString(0); //股票代码
                json.StockName = changeEncoding(record.GetItem(RequestNo.H5SDK_TAG_PROD_NAME).GetRawData(0)); //股票名称

                json.close = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CLOSE_PX).GetInt32(0)) / PriceScale;                          //昨收
                json.open = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_OPEN_PX).GetInt32(0)) / PriceScale;                            //开盘
                json.high = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_HIGH_PX).GetInt32(0)) / PriceScale;                             //最高
                json.lastVol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CURRENT_AMOUNT).GetInt32(0)) / json.sharesPerHand;                  //现量
                json.low = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LOW_PX).GetInt32(0)) / PriceScale;                             //最低
                json.preClose = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PRECLOSE_PX).GetInt32(0)) / PriceScale;











                if (preprePricelist.Keys.Contains(json.StockID) && !difPricelist.Keys.Contains(json.StockID))
                {
                    if (preprePricelist[json.StockID] == 0 || json.preClose == 0)
                        difPricelist.Add(json.StockID, 0);
                    if (preprePricelist[json.StockID] != 0 && json.preClose != 0)
                        difPricelist.Add(json.StockID, json.preClose - preprePricelist[json.StockID]);
                }
                else if (!difPricelist.Keys.Contains(json.StockID))
                    difPricelist.Add(json.StockID, 0);















                IGroup bid = record.GetGroup(RequestNo.H5SDK_TAG_BID_GRP); //买价
                IGroup offer = record.GetGroup(RequestNo.H5SDK_TAG_OFFER_GRP); //卖价
                if (null != bid)
                {
                    json.buypx = Convert.ToDecimal(bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;             //买价
                    json.buysize = bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;                     //量
                }
                if (null != offer)
                {
                    json.sellpx = Convert.ToDecimal(offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;              //卖价
                    json.sellsize = offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;                    //量
                }

                json.chg = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE).GetInt32(0)) / PriceScale;                               //涨跌
                json.chgPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE_RATE).GetInt32(0)) / 100;                                   //涨幅

                json.last = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LAST_PX).GetInt32(0)) / PriceScale;                                  //现价
                json.amplitude = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_AMPLITUDE).GetInt32(0)) / 100;                                        //振幅
                json.orderPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_RATE).GetInt32(0)) / 100;                                 //委比
                json.orderDiff = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_DIFF).GetInt64(0));                                      //委差
                json.uppx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_UP_PRICE).GetInt32(0)) / PriceScale;                               //涨停价格
                json.downpx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_DOWN_PRICE).GetInt32(0)) / PriceScale;                           //跌停价格
                json.wavg = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_WAVG_PX).GetInt32(0)) / PriceScale;                                 //均价
                json.invol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_IN).GetInt64(0)) / json.sharesPerHand;                      //内盘量
                json.outvol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_OUT).GetInt64(0)) / json.sharesPerHand;                    //外盘量
                json.circulationShares = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_AMOUNT).GetInt64(0));                               //流通股本
                json.totalShares = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TOTAL_SHARES).GetInt64(0));                                           //总股本
                json.marketValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_MARKET_VALUE).GetInt64(0));                                           //总市值
                json.circulationValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_VALUE).GetInt64(0));                                 //流通市值

                json.turnoverRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER_RATIO).GetInt32(0)) / 100;                                 // 换手率
                json.pe = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PE_RATE).GetInt32(0)) / PriceScale;                                    //市盈率
                json.dynPb = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_DYN_PB_RATE).GetInt32(0)) / PriceScale;                              //市净率
                json.mins = record.GetItem(RequestNo.H5SDK_TAG_TRADE_MINS).GetInt32(0);                                                                        //交易时间分数
                json.volRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_VOL_RATIO).GetInt32(0)) / 100;                                            //量比

                json.vol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0) / json.sharesPerHand);                            //总量
                json.turnover = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER).GetInt64(0));                                                   //总金额

                #region 五档买卖价格
                json.bidList = new List<long>();
                json.offerList = new List<long>();
                json.bidPriceList = new List<decimal>();
                json.offerPriceList = new List<decimal>();
                if (null != bid && bid.RecordCount >= 5)
                {
                    for (int i = 0; i < bid.RecordCount; i++)
                    {
                        long num = (long)bid.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                        decimal price = (Convert.ToDecimal(bid.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                        json.bidList.Add(num);
                        json.bidPriceList.Add(price);

                    }
                }
                if (null != offer && offer.RecordCount >= 5)
                {
                    for (int i = 0; i < offer.RecordCount; i++)
                    {
                        long num = (long)offer.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                        decimal price = (Convert.ToDecimal(offer.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                        json.offerList.Add(num);
                        json.offerPriceList.Add(price);
                    }
                }
                #endregion
                list.Add(json);
                json = null;

                GC.Collect();
            }
            response.Dispose();
            return list;
        }
        #endregion

        #region 获取单屏股票列表排序信息
        /// <summary>
        /// 获取单屏股票列表排序信息
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="nowCodeType"></param>
        /// <param name="sortEnName"></param>
        /// <param name="sortType"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static QuoteData getSortQuoteInfo(int startPos, string nowCodeType, string sortEnName, int sortType, int count)
        {
            // Requests the server's sorted list for a code type and returns only the first record,
            // the stock at startPos in that order. An empty type gives null.
            if (nowCodeType == "")
            {
                return null;
            }

            string codeType = "";

            string marketStr = "";        //市场类型

            // nowCodeType must contain a dot. Without one, IndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException.
            int tempIndex = nowCodeType.IndexOf(".");
            marketStr = nowCodeType.Substring(0, tempIndex);

            // The ".00" view is sent as the bare MIC, the same rule the snapshot requests use.
            if (nowCodeType.Equals(marketStr + ".00"))
                codeType = marketStr;
            else
                codeType = nowCodeType;

            IHsCommMessage request = null;
            QuoteData json = new QuoteData();

            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_SORT, RequestNo.REQUEST);

            // The sort field is the server name from getSortEnName. startPos and count choose the
            // window and sortType is passed as-is; all three are cast to uint.
            request.SetGroup(RequestNo.H5SDK_TAG_SORT_TYPE_GRP).AddRecord().GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(codeType, 0);
            request.GetItem(RequestNo.H5SDK_TAG_SORT_FIELD_NAME).SetString(sortEnName, 0);
            request.GetItem(RequestNo.H5SDK_TAG_START_POS).SetInt32((uint)startPos, 0);
            request.GetItem(RequestNo.H5SDK_TAG_DATA_COUNT).SetInt32((uint)count, 0);
            request.GetItem(RequestNo.H5SDK_TAG_SORT_TYPE).SetInt32((uint)sortType, 0);

            IHsCommMessage response = new HsCommMessage();

            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            IGroup group = response.GetGroup(RequestNo.H5SDK_TAG_SORT_PROD_GRP);
            if (group == null)
                return null;

            // Only record 0 is parsed. getSortQuoteInfoList below reads every record.
            IRecord record = group.GetRecord(0);
            json.sharesPerHand = record.GetItem(RequestNo.HSSDK_TAG_SHARES_PER_HAND).GetInt32(0);//股票每手股数
            if (json.sharesPerHand == 0)
            {
                json.sharesPerHand = 100;
            }

            json.StockID = record.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).GetString(0); //股票代码
            json.StockName = changeEncoding(record.GetItem(RequestNo.H5SDK_TAG_PROD_NAME).GetRawData(0)); //股票名称
            json.close = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CLOSE_PX).GetInt32(0)) / PriceScale;//昨收
            json.open = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_OPEN_PX).GetInt32(0)) / PriceScale; //开盘
            json.high = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_HIGH_PX).GetInt32(0)) / PriceScale; //最高
            json.lastVol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CURRENT_AMOUNT).GetInt32(0)) / json.sharesPerHand; //现量
            json.low = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LOW_PX).GetInt32(0)) / PriceScale; //最低
            json.preClose = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PRECLOSE_PX).GetInt32(0)) / PriceScale;



            if (preprePricelist.Keys.Contains(json.StockID) && !difPricelist.Keys.Contains(json.StockID))
            {
                if (preprePricelist[json.StockID] == 0 || json.preClose == 0)
                    difPricelist.Add(json.StockID, 0);
                if (preprePricelist[json.StockID] != 0 && json.preClose != 0)
                    difPricelist.Add(json.StockID, json.preClose - preprePricelist[json.StockID]);
            }
            else if (!difPricelist.Keys.Contains(json.StockID))
                difPricelist.Add(json.StockID, 0);

            IGroup bid = record.GetGroup(RequestNo.H5SDK_TAG_BID_GRP); //买价
            IGroup offer = record.GetGroup(RequestNo.H5SDK_TAG_OFFER_GRP); //卖价
            if (null != bid)
            {
                json.buypx = Convert.ToDecimal(bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;           //买价
                json.buysize = bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;                   //量
            }
            if (null != offer)
            {
                json.sellpx = Convert.ToDecimal(offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;           //卖价
                json.sellsize = offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;                 //量
            }

            json.chg = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE).GetInt32(0)) / PriceScale;                          //涨跌
            json.chgPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE_RATE).GetInt32(0)) / 100;                                //涨幅

            json.last = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LAST_PX).GetInt32(0)) / PriceScale;                               //现价
            json.amplitude = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_AMPLITUDE).GetInt32(0)) / 100;                                       //振幅
            json.orderPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_RATE).GetInt32(0)) / 100;                                //委比
            json.orderDiff = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_DIFF).GetInt64(0));                                     //委差
            json.uppx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_UP_PRICE).GetInt32(0)) / PriceScale;                              //涨停价格
            json.downpx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_DOWN_PRICE).GetInt32(0)) / PriceScale;                          //跌停价格
            json.wavg = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_WAVG_PX).GetInt32(0)) / PriceScale;                                //均价
            json.invol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_IN).GetInt64(0)) / json.sharesPerHand;                    //内盘量
            json.outvol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_OUT).GetInt64(0)) / json.sharesPerHand;                  //外盘量
            json.circulationShares = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_AMOUNT).GetInt64(0));                             //流通股本
            json.totalShares = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TOTAL_SHARES).GetInt64(0));                                         //总股本
            json.marketValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_MARKET_VALUE).GetInt64(0));                                         //总市值
            json.circulationValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_VALUE).GetInt64(0));                               //流通市值

            json.turnoverRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER_RATIO).GetInt32(0)) / 100;                               // 换手率
            json.pe = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PE_RATE).GetInt32(0)) / PriceScale;                                  //市盈率
            json.dynPb = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_DYN_PB_RATE).GetInt32(0)) / PriceScale;                            //市净率
            json.mins = record.GetItem(RequestNo.H5SDK_TAG_TRADE_MINS).GetInt32(0);                                                                      //交易时间分数
            json.volRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_VOL_RATIO).GetInt32(0)) / 100;                                          //量比

            json.vol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0) / json.sharesPerHand);                          //总量
            json.turnover = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER).GetInt64(0));                                                 //总金额

            #region 五档买卖价格
            json.bidList = new List<long>();
            json.offerList = new List<long>();
            json.bidPriceList = new List<decimal>();
            json.offerPriceList = new List<decimal>();
            if (null != bid && bid.RecordCount >= 5)
            {
                for (int i = 0; i < bid.RecordCount; i++)
                {
                    long num = (long)bid.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                    decimal price = (Convert.ToDecimal(bid.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                    json.bidList.Add(num);
                    json.bidPriceList.Add(price);

                }
            }
            if (null != offer && offer.RecordCount >= 5)
            {
                for (int i = 0; i < offer.RecordCount; i++)
                {
                    long num = (long)offer.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                    decimal price = (Convert.ToDecimal(offer.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                    json.offerList.Add(num);
                    json.offerPriceList.Add(price);
                }
            }
            #endregion

            response.Dispose();
            return json;
        }
        #endregion

        #region 获得排序后的数据列表
        /// <summary>
        /// Works like getSortQuoteInfo but parses every returned record into the list, and hands
        /// the list to AnswerProcess.SortListAnswer before returning it.
        /// </summary>
        public static List<QuoteData> getSortQuoteInfoList(int startPos, string nowCodeType, string sortEnName, int sortType, int count)
        {
            if (nowCodeType == "")
            {
                return null;
            }
            string codeType = "";

            string marketStr = "";        //市场类型

            // Like getSortQuoteInfo, this needs a dot in nowCodeType, or Substring throws.
            int tempIndex = nowCodeType.IndexOf(".");
            marketStr = nowCodeType.Substring(0, tempIndex);

            if (nowCodeType.Equals(marketStr + ".00"))
                codeType = marketStr;
            else
                codeType = nowCodeType;
            List<QuoteData> resultDataList = new List<QuoteData>();
            IHsCommMessage request = null;

            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_SORT, RequestNo.REQUEST);

            request.SetGroup(RequestNo.H5SDK_TAG_SORT_TYPE_GRP).AddRecord().GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(codeType, 0);
            request.GetItem(RequestNo.H5SDK_TAG_SORT_FIELD_NAME).SetString(sortEnName, 0);
            request.GetItem(RequestNo.H5SDK_TAG_START_POS).SetInt32((uint)startPos, 0);
            request.GetItem(RequestNo.H5SDK_TAG_DATA_COUNT).SetInt32((uint)count, 0);
            request.GetItem(RequestNo.H5SDK_TAG_SORT_TYPE).SetInt32((uint)sortType, 0);

            IHsCommMessage response = new HsCommMessage();

            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            IGroup group = response.GetGroup(RequestNo.H5SDK_TAG_SORT_PROD_GRP);
            if (group == null)
                return null;
            int count1 = group.RecordCount; //记录大小
            QuoteData json = null;

            IRecord record = null;
            for (int i = 0; i < count1; i++)
            {
                record = group.GetRecord(i);
                json = new QuoteData();
                json.sharesPerHand = record.GetItem(RequestNo.HSSDK_TAG_SHARES_PER_HAND).GetInt32(0);//股票每手股数
                if (json.sharesPerHand == 0)
                {
                    json.sharesPerHand = 100;
                }

                json.StockID = record.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).GetString(0); //股票代码
                json.StockName = changeEncoding(record.GetItem(RequestNo.H5SDK_TAG_PROD_NAME).GetRawData(0)); //股票名称
                json.close = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CLOSE_PX).GetInt32(0)) / PriceScale;//昨收
                json.open = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_OPEN_PX).GetInt32(0)) / PriceScale; //开盘
                json.high = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_HIGH_PX).GetInt32(0)) / PriceScale; //最高
                json.lastVol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CURRENT_AMOUNT).GetInt32(0)) / json.sharesPerHand; //现量
                json.low = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LOW_PX).GetInt32(0)) / PriceScale; //最低
                json.preClose = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PRECLOSE_PX).GetInt32(0)) / PriceScale;



                if (preprePricelist.Keys.Contains(json.StockID) && !difPricelist.Keys.Contains(json.StockID))
                {
                    if (preprePricelist[json.StockID] == 0 || json.preClose == 0)
                        difPricelist.Add(json.StockID, 0);
                    if (preprePricelist[json.StockID] != 0 && json.preClose != 0)
                        difPricelist.Add(json.StockID, json.preClose - preprePricelist[json.StockID]);
                }
                else if (!difPricelist.Keys.Contains(json.StockID))
                    difPricelist.Add(json.StockID, 0);










                IGroup bid = record.GetGroup(RequestNo.H5SDK_TAG_BID_GRP); //买价
                IGroup offer = record.GetGroup(RequestNo.H5SDK_TAG_OFFER_GRP); //卖价
                if (null != bid)
                {
                    json.buypx = Convert.ToDecimal(bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;           //买价
                    json.buysize = bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;                   //量
                }
                // Here the best offer is read only when the offer group has records, so a group
                // present with no records is skipped.
                if (null != offer && offer.RecordCount > 0)
                {
                    json.sellpx = Convert.ToDecimal(offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;           //卖价
                    json.sellsize = offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;                 //量
                }

                json.chg = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE).GetInt32(0)) / PriceScale;                          //涨跌
                json.chgPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE_RATE).GetInt32(0)) / 100;                                //涨幅

                json.last = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LAST_PX).GetInt32(0)) / PriceScale;                               //现价
                json.amplitude = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_AMPLITUDE).GetInt32(0)) / 100;                                       //振幅
                json.orderPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_RATE).GetInt32(0)) / 100;                                //委比
                json.orderDiff = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_DIFF).GetInt64(0));                                     //委差
                json.uppx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_UP_PRICE).GetInt32(0)) / PriceScale;                              //涨停价格
                json.downpx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_DOWN_PRICE).GetInt32(0)) / PriceScale;                          //跌停价格
                json.wavg = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_WAVG_PX).GetInt32(0)) / PriceScale;                                //均价
                json.invol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_IN).GetInt64(0)) / json.sharesPerHand;                    //内盘量
                json.outvol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_OUT).GetInt64(0)) / json.sharesPerHand;                  //外盘量
                json.circulationShares = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_AMOUNT).GetInt64(0));                             //流通股本
                json.totalShares = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TOTAL_SHARES).GetInt64(0));                                         //总股本
                json.marketValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_MARKET_VALUE).GetInt64(0));                                         //总市值
                json.circulationValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_VALUE).GetInt64(0));                               //流通市值

                json.turnoverRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER_RATIO).GetInt32(0)) / 100;                               // 换手率
                json.pe = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PE_RATE).GetInt32(0)) / PriceScale;                                  //市盈率
                json.dynPb = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_DYN_PB_RATE).GetInt32(0)) / PriceScale;                            //市净率
                json.mins = record.GetItem(RequestNo.H5SDK_TAG_TRADE_MINS).GetInt32(0);                                                                      //交易时间分数
                json.volRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_VOL_RATIO).GetInt32(0)) / 100;                                          //量比

                json.vol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0) / json.sharesPerHand);                          //总量
                json.turnover = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER).GetInt64(0));                                                 //总金额

                #region 五档买卖价格
                json.bidList = new List<long>();
                json.offerList = new List<long>();
                json.bidPriceList = new List<decimal>();
                json.offerPriceList = new List<decimal>();
                if (null != bid && bid.RecordCount >= 5)
                {
                    for (int j = 0; j < bid.RecordCount; j++)
                    {
                        long num = (long)bid.GetRecord(j).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                        decimal price = (Convert.ToDecimal(bid.GetRecord(j).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                        json.bidList.Add(num);
                        json.bidPriceList.Add(price);
                    }
                }
                if (null != offer && offer.RecordCount >= 5)
                {
                    for (int j = 0; j < offer.RecordCount; j++)
                    {
                        long num = (long)offer.GetRecord(j).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                        decimal price = (Convert.ToDecimal(offer.GetRecord(j).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                        json.offerList.Add(num);
                        json.offerPriceList.Add(price);
                    }
                }
                #endregion
                resultDataList.Add(json);
            }
            response.Dispose();
            // The list is passed on only after the response has been disposed, since every field
            // has already been copied into QuoteData.
            AnswerProcess.SortListAnswer(resultDataList);
            return resultDataList;
        }
        #endregion

        #region 得自选股排序后的数值
        /// <summary>
        /// Sorts a given set of codes, such as saved stocks, on the server. No start position is
        /// sent, and the codes go in the sort product group.
        /// </summary>
        public static List<QuoteData> getSortZXList(int startPos, List<string> stockCode, string sortEnName, int sortType, int count)
        {
            List<QuoteData> list = new List<QuoteData>();
            string codeType = "";
            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_SORT, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_SORT_FIELD_NAME).SetString(sortEnName, 0);
            request.GetItem(RequestNo.H5SDK_TAG_SORT_TYPE).SetInt32((uint)sortType, 0);
            request.GetItem(RequestNo.H5SDK_TAG_DATA_COUNT).SetInt32((uint)count, 0);
            //解析自选股代码
            IGroup gr = request.SetGroup(RequestNo.H5SDK_TAG_SORT_PROD_GRP);
            // A null group means no codes can be attached, so null is returned at once.
            if (gr == null)
                return null;
            IGroup gr1 = null;
            for (int i = 0; i < stockCode.Count; i++)
            {
                // The type code from getCodeType is sent as it is; unlike the other request
                // builders, ".00" is not reduced to the bare MIC here.
                codeType = getCodeType(stockCode[i]);
                gr.AddRecord().GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(stockCode[i], 0);
                gr1 = request.GetGroup(RequestNo.H5SDK_TAG_SORT_PROD_GRP);
                if (gr1 != null)
                {
                    gr1.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(codeType, 0);
                }
            }

            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            // One QuoteData per returned record, parsed in the same way as getSortQuoteInfoList,
            // and then passed to AnswerProcess.SortListAnswer.
            IGroup group = response.GetGroup(RequestNo.H5SDK_TAG_SORT_PROD_GRP);
            if (group == null)
                return null;

            int count1 = group.RecordCount;//记录大小
            QuoteData json = null;

            IRecord record = null;
            for (int i = 0; i < count1; i++)
            {
                record = group.GetRecord(i);
                json = new QuoteData();
                json.sharesPerHand = record.GetItem(RequestNo.HSSDK_TAG_SHARES_PER_HAND).GetInt32(0);//股票每手股数
                if (json.sharesPerHand == 0)
                {
                    json.sharesPerHand = 100;
                }

                json.StockID = record.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).GetString(0); //股票代码
                json.StockName = changeEncoding(record.GetItem(RequestNo.H5SDK_TAG_PROD_NAME).GetRawData(0)); //股票名称

                json.close = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CLOSE_PX).GetInt32(0)) / PriceScale;//昨收
                json.open = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_OPEN_PX).GetInt32(0)) / PriceScale; //开盘
                json.high = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_HIGH_PX).GetInt32(0)) / PriceScale; //最高
                json.lastVol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CURRENT_AMOUNT).GetInt32(0)) / json.sharesPerHand; //现量
                json.low = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LOW_PX).GetInt32(0)) / PriceScale; //最低
                json.preClose = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PRECLOSE_PX).GetInt32(0)) / PriceScale;



                if (preprePricelist.Keys.Contains(json.StockID) && !difPricelist.Keys.Contains(json.StockID))
                {
                    if (preprePricelist[json.StockID] == 0 || json.preClose == 0)
                        difPricelist.Add(json.StockID, 0);
                    if (preprePricelist[json.StockID] != 0 && json.preClose != 0)
                        difPricelist.Add(json.StockID, json.preClose - preprePricelist[json.StockID]);
                }
                else if (!difPricelist.Keys.Contains(json.StockID))
                    difPricelist.Add(json.StockID, 0);









                IGroup bid = record.GetGroup(RequestNo.H5SDK_TAG_BID_GRP); //买价
                IGroup offer = record.GetGroup(RequestNo.H5SDK_TAG_OFFER_GRP); //卖价
                if (null != bid)
                {
                    json.buypx = Convert.ToDecimal(bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;           //买价
                    json.buysize = bid.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;                   //量
                }
                if (null != offer && offer.RecordCount > 0)
                {
                    json.sellpx = Convert.ToDecimal(offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale;           //卖价
                    json.sellsize = offer.GetRecord(0).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;                 //量
                }

                json.chg = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE).GetInt32(0)) / PriceScale;                          //涨跌
                json.chgPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_PX_CHANGE_RATE).GetInt32(0)) / 100;                                //涨幅

                json.last = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LAST_PX).GetInt32(0)) / PriceScale;                               //现价
                json.amplitude = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_AMPLITUDE).GetInt32(0)) / 100;                                       //振幅
                json.orderPct = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_RATE).GetInt32(0)) / 100;                                //委比
                json.orderDiff = Convert.ToDecimal((int)record.GetItem(RequestNo.H5SDK_TAG_ENTRUST_DIFF).GetInt64(0));                                     //委差
                json.uppx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_UP_PRICE).GetInt32(0)) / PriceScale;                              //涨停价格
                json.downpx = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_DOWN_PRICE).GetInt32(0)) / PriceScale;                          //跌停价格
                json.wavg = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_WAVG_PX).GetInt32(0)) / PriceScale;                                //均价
                json.invol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_IN).GetInt64(0)) / json.sharesPerHand;                    //内盘量
                json.outvol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT_OUT).GetInt64(0)) / json.sharesPerHand;                  //外盘量
                json.circulationShares = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_AMOUNT).GetInt64(0));                             //流通股本
                json.totalShares = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TOTAL_SHARES).GetInt64(0));                                         //总股本
                json.marketValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_MARKET_VALUE).GetInt64(0));                                         //总市值
                json.circulationValue = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_CIRCULATION_VALUE).GetInt64(0));                               //流通市值

                json.turnoverRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER_RATIO).GetInt32(0)) / 100;                               // 换手率
                json.pe = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_PE_RATE).GetInt32(0)) / PriceScale;                                  //市盈率
                json.dynPb = Convert.ToDecimal(record.GetItem(RequestNo.HSSDK_TAG_DYN_PB_RATE).GetInt32(0)) / PriceScale;                            //市净率
                json.mins = record.GetItem(RequestNo.H5SDK_TAG_TRADE_MINS).GetInt32(0);                                                                      //交易时间分数
                json.volRatio = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_VOL_RATIO).GetInt32(0)) / 100;                                          //量比

                json.vol = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0) / json.sharesPerHand);                          //总量
                json.turnover = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER).GetInt64(0));                                                 //总金额

                #region 五档买卖价格
                json.bidList = new List<long>();
                json.offerList = new List<long>();
                json.bidPriceList = new List<decimal>();
                json.offerPriceList = new List<decimal>();
                if (null != bid && bid.RecordCount >= 5)
                {
                    for (int j = 0; j < bid.RecordCount; j++)
                    {
                        long num = (long)bid.GetRecord(j).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                        decimal price = (Convert.ToDecimal(bid.GetRecord(j).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                        json.bidList.Add(num);
                        json.bidPriceList.Add(price);

                    }
                }
                if (null != offer && offer.RecordCount >= 5)
                {
                    for (int j = 0; j < offer.RecordCount; j++)
                    {
                        long num = (long)offer.GetRecord(j).GetItem(RequestNo.H5SDK_TAG_TOTAL_ENTRUST_AMOUNT).GetInt64(0) / json.sharesPerHand;
                        decimal price = (Convert.ToDecimal(offer.GetRecord(j).GetItem(RequestNo.H5SDK_TAG_ENTRUST_PX).GetInt32(0)) / PriceScale);

                        json.offerList.Add(num);
                        json.offerPriceList.Add(price);
                    }
                }
                #endregion
                list.Add(json);
            }
            response.Dispose();
            AnswerProcess.SortListAnswer(list);
            return list;
        }
        #endregion

        #region 将行情列表排序的内容ConvertSortEnName
        /// <summary>
        /// Maps a Chinese column header to the server's sort field name and tracks repeated clicks.
        /// Clicking 代码 twice makes SortStockId 2, and then clicking 名称 sets SortStockName to 1 and
        /// SortStockId to 0.
        /// </summary>
        public static string getSortEnName(string sortName)
        {
            string sortEnName = "";
            // Any other known numeric column resets both counters. Unknown headers return "" and
            // leave the counters unchanged.
            switch (sortName)
            {
                case "代码":
                    sortEnName = "prod_code";
                    SortStockId++;
                    SortStockName = 0;
                    break;
                case "名称":
                    sortEnName = "prod_name";
                    SortStockName++;
                    SortStockId = 0;
                    break;
                case "涨幅":
                    sortEnName = "px_change_rate";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "涨跌":
                    sortEnName = "px_change";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "现价":
                    sortEnName = "last_px";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "总量":
                    sortEnName = "business_amount";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "现量":
                    sortEnName = "current_amount";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "昨收":
                    sortEnName = "preclose_px";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "开盘":
                    sortEnName = "open_px";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "最高":
                    sortEnName = "high_px";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "最低":
                    sortEnName = "low_px";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "换手":
                    sortEnName = "turnover_ratio";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "流通":
                    sortEnName = "circulation_amount";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                // The four bid and ask columns map to "", so they give no server sort field, and
                // the counters are not touched.
                case "买价":
                    sortEnName = "";
                    break;
                case "卖价":
                    sortEnName = "";
                    break;
                case "买量":
                    sortEnName = "";
                    break;
                case "卖量":
                    sortEnName = "";
                    break;
                case "量比":
                    sortEnName = "vol_ratio";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "委比":
                    sortEnName = "entrust_rate";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "振幅":
                    sortEnName = "amplitude";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
                case "金额":
                    sortEnName = "business_balance";
                    SortStockId = 0;
                    SortStockName = 0;
                    break;
            }
            return sortEnName;
        }
        #endregion

        #region 市场类型与市场代码字符串的转换
        /// <summary>
        /// 将市场类型数值转换成市场代码字符串
        /// </summary>
        /// <param name="marketIntType"></param>
        /// <returns></returns>
        public static string getStrMarket(int marketIntType)
        {
            // Four fixed pairs map numbers to MIC strings, and getNubMarket below is the exact
            // inverse. An unknown value gives "" here and 0 there.
            if (marketIntType == 257)
            {
                return "XSHG";
            }
            else if (marketIntType == 258)
            {
                return "XSHE";
            }
            else if (marketIntType == 267)
            {
                return "XNEEQ";
            }
            else if (marketIntType == 1793)
            {
                return "BLP";
            }
            else
                return "";
        }

        public static int getNubMarket(string marketIntType)
        {
            if (marketIntType.Equals("XSHG"))
            {
                return 257;
            }
            else if (marketIntType.Equals("XSHE"))
            {
                return 258;
            }
            else if (marketIntType.Equals("XNEEQ"))
            {
                return 267;
            }
            else if (marketIntType.Equals("BLP"))
            {
                return 1793;
            }
            else
                return 0;
        }
        #endregion

        #region 发送订阅请求
        /// <summary>
        /// 发送订阅请求
        /// </summary>
        /// <param name="stockList"></param>
        public static void subscribeCodes(List<string> stockList)
        {
            // Sends a subscription for the given codes without waiting for a reply, with sub type
            // 0. Each code is paired with its type from getCodeType.
            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_SUBSCRIBE, RequestNo.REQUEST);
            // The user key in the head is BJPSubStr encoded with the system's default code page.
            byte[] buf = Encoding.Default.GetBytes(BJPSubStr);
            request.GetHead().GetItem(RequestNo.H5PROTO_TAG_USER_KEY).SetRawData(buf, buf.Length);

            request.GetItem(RequestNo.H5SDK_TAG_SUB_TYPE).SetInt32(0, 0);
            IGroup gr = request.SetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
            if (gr == null)
                return;
            IGroup gr1 = null;
            string codeType = "";
            for (int i = 0; i < stockList.Count; i++)
            {
                codeType = getCodeType(stockList[i]);
                gr.AddRecord().GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(stockList[i], 0);
                gr1 = request.GetGroup(RequestNo.H5SDK_TAG_PROD_GRP);
                if (null != gr1)
                {
                    gr1.GetRecord(i).GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(codeType, 0);
                }
            }
            // AsyncSend only queues the message. A send failure is written to the console, and the
            // request is disposed in the finally block either way.
            try
            {
                session.AsyncSend(request);
            }
            catch (H5SessionException ex)
            {
                Console.WriteLine(string.Format("异步发送订阅请求失败! ({0})", ex.ToShortString()));
            }
            finally
            {
                request.Dispose();
            }
        }
        #endregion

        #region  得到交易日期
        /// <summary>
        /// 得到交易日期
        /// </summary>
        /// <param name="marketType"></param>
        /// <returns></returns>
        public static uint getTradeDate(int marketType)
        {
            // Returns the stored date for the market, or 0 when none is stored. The loop finds the
            // same entry TryGetValue would.
            uint index = 0;
            foreach (KeyValuePair<int, uint> kvP in MarketTradeDate)
            {
                if (kvP.Key == marketType)
                {
                    index = kvP.Value;
                    break;
                }
            }
            return index;
        }
        #endregion

        #region 得到K线数据
        /// <summary>
        /// K线请求      
        /// </summary>
        /// <param name="stockID"></param>
        /// <param name="typeCode"></param>
        /// <param name="candleMode"></param>
        /// <returns></returns>
        public static List<Kline> getKLineInfo(string stockID, string typeCode, uint candleMode, uint dataCount = 100000)
        {
            // Fetches up to dataCount bars for one stock and turns each into a Kline. Returns null
            // on failure or when the candle group is missing.
            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_CANDLE_BY_OFFSET, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(stockID, 0);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(typeCode, 0);
            request.GetItem(RequestNo.H5SDK_TAG_CANDLE_PEROID).SetInt32(candleMode, 0);//K线类型
            request.GetItem(RequestNo.H5SDK_TAG_DATE);
            request.GetItem(RequestNo.H5SDK_TAG_MIN_TIME);
            // Direction is set to forward, and the count tag limits how many bars come back,
            // 100000 unless the caller asks for fewer.
            request.GetItem(RequestNo.H5SDK_TAG_DIRECTION).SetInt32(RequestNo.H5SDK_ENUM_FORWARD, 0);//FORWARD 0-向前，BACKWARD  1-反向，AHEAD 2-往后
            request.GetItem(RequestNo.H5SDK_TAG_DATA_COUNT).SetInt32(dataCount, 0);

            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }
            IGroup group = response.GetGroup(RequestNo.H5SDK_TAG_CANDLE_GRP);//获取K线返回的那一组数据
            if (group == null)
                return null;
            int count = group.RecordCount; //记录大小
            List<Kline> resultDateList = new List<Kline>();
            Kline kline = null;
            IRecord record = null;
            string str;
            string strTradeDate;
            for (int i = 0; i < count; i++)
            {
                record = group.GetRecord(i);
                kline = new Kline();
                // For candleMode 5 and below the time is the date digits followed by four minute
                // digits. A minute value of 930 becomes "0930", and 0 becomes "0000"; only
                // three-digit values and 0 are padded.
                if (candleMode <= 5)
                {
                    str = Convert.ToString(record.GetItem(RequestNo.H5SDK_TAG_MIN_TIME).GetInt64(0));//分钟数
                    if (str.Length == 3) str = "0" + str;
                    if (str.Equals("0")) str = "0000";
                    strTradeDate = Convert.ToString(record.GetItem(RequestNo.H5SDK_TAG_DATE).GetInt64(0));//交易日期
                    // Digits are not DateTime format specifiers, so formatting Now with
                    // TradeDate's digit string returns those digits unchanged. A 0 date therefore
                    // becomes TradeDate.
                    if (strTradeDate == "0")
                        strTradeDate = DateTime.Now.ToString(Convert.ToString(TradeDate));
                    kline.Time = UInt64.Parse(strTradeDate + str);//在1分钟线和5分钟线周期中，由于日期域填写0，服务器由此推算日期（同分钟时间）。
                }
                else
                {
                    kline.Time = record.GetItem(RequestNo.H5SDK_TAG_DATE).GetInt64(0);                    
                }
                // The same TradeDate substitution for the date-only periods.
                if (kline.Time == 0)//日期为0时，为当前日期
                {
                    kline.Time = Convert.ToUInt64(DateTime.Now.ToString(Convert.ToString(TradeDate)));
                }
                kline.HighPrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_HIGH_PX).GetInt32(0)) / PriceScale;
                kline.LowPrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_LOW_PX).GetInt32(0)) / PriceScale;
                kline.OpenPrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_OPEN_PX).GetInt32(0)) / PriceScale;
                kline.ClosePrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_CLOSE_PX).GetInt32(0)) / PriceScale;
                kline.TotalVolume = record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0);
                // The turnover is stored unscaled in AvgPrice, whereas GetKlinePre divides it by
                // PriceScale.
                kline.AvgPrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TURNOVER).GetInt64(0));
                resultDateList.Add(kline);
                kline = null;
            }
            response.Dispose();
            return resultDateList;
        }
        #endregion

        #region 得到单只股票String
        /// <summary>
        /// 得到价格数据,当天历史盘口走势
        /// </summary>
        /// <param name="stockID"></param>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public static List<TrendUnit> getTrendUnitInfo(string stockID, string typeCode)
        {
            // Fetches today's trend. With no date tag, each record becomes a TrendUnitEx holding
            // turnover, average price, last price and volume.
            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_TREND, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(stockID, 0);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(typeCode, 0);

            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }
            IGroup group = response.GetGroup(RequestNo.H5SDK_TAG_TREND_GRP);
            if (group == null)
                return null;
            int count = group.RecordCount; //记录大小
            List<TrendUnit> resultDateList = new List<TrendUnit>();
            TrendUnit trendUnit = null;
            IRecord record = null;
            for (int i = 0; i < count; i++)
            {
                record = group.GetRecord(i);
                // DealBalance and DealVolume are kept as raw integers, while the two prices are
                // divided by PriceScale.
                trendUnit = new TrendUnitEx { DealBalance = record.GetItem(RequestNo.H5SDK_TAG_TURNOVER).GetInt64(0) };
                trendUnit.AveragePrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_WAVG_PX).GetInt32(0)) / PriceScale;
                trendUnit.LastPrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_HQ_PRICE).GetInt32(0)) / PriceScale;
                trendUnit.DealVolume = record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0);
                resultDateList.Add(trendUnit);
                trendUnit = null;
            }
            return resultDateList;
        }

        /// <summary>
        /// 得到历史日期数据(就是把请求中的时间由0变成历史时间)(所以股票的返回结构数据结构可以共用而通用)
        /// </summary>
        /// <param name="stockID"></param>
        /// <param name="typeCode"></param>
        /// <param name="historyDate"></param>
        /// <returns></returns>
        public static List<TrendUnit> getHistoryTrend(string stockID, string typeCode, ulong historyDate)
        {
            // Same as getTrendUnitInfo, except the date tag asks for a past day.
            IHsCommMessage request = null;
            // Convert.ToUInt32 throws OverflowException for dates above uint.MaxValue. The
            // converted value is sent as the date tag.
            uint historyTime = Convert.ToUInt32(historyDate);
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_TREND, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(stockID, 0);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(typeCode, 0);
            request.GetItem(RequestNo.H5SDK_TAG_DATE).SetInt32(historyTime, 0);

            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }
            IGroup group = response.GetGroup(RequestNo.H5SDK_TAG_TREND_GRP);
            if (group == null)
                return null;
            int count = group.RecordCount; //记录大小
            List<TrendUnit> resultDateList = new List<TrendUnit>();
            TrendUnit trendUnit = null;
            IRecord record = null;
            for (int i = 0; i < count; i++)
            {
                record = group.GetRecord(i);
                trendUnit = new TrendUnitEx { DealBalance = record.GetItem(RequestNo.H5SDK_TAG_TURNOVER).GetInt64(0) };
                trendUnit.AveragePrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_WAVG_PX).GetInt32(0)) / PriceScale;
                trendUnit.LastPrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_HQ_PRICE).GetInt32(0)) / PriceScale;
                trendUnit.DealVolume = record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0);
                resultDateList.Add(trendUnit);
                trendUnit = null;
            }
            return resultDateList;
        }
        #endregion

        /// <summary>
        /// 单独写一个静态方法得到股票昨日收盘价 用于KLine
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static decimal getPreCloseData(string code)
        {
            // Prefers the close cached by GetKlinePre. Without it, a snapshot is requested and its
            // preClose is returned. A failed snapshot gives 0.
            if (prePricelist.ContainsKey(code))
                return prePricelist[code];

            QuoteData quoteInfo = getQuoteInfo(code);
            if (quoteInfo == null)
                return 0;
            return quoteInfo.preClose;
        }

        /// <summary>
        /// Fetches the full tick list and returns one page of it as up to four DataTables. The
        /// columns come in reverse order: column 4 is first in the list and column 1 last.
        /// </summary>
        public static List<DataTable> getFenBiDT(string code, int index)
        {
            // The market's MIC, not the product type, is sent as the type code of the tick
            // request.
            string stockcode = getStrMarket(getMarketType(code));
            bool isReverseOrder = false;
            if (tickDirectionList != null && tickDirectionList.Count > 0)
            {
                tickDirectionList.Clear();
            }
            // 10000 makes getTickDirection request backward with no count. sharesPerHandAmount
            // must be nonzero, because getTickDirection divides tick volumes by it with
            // whole-number division.
            tickDirectionList = getTickDirection(code, stockcode, sharesPerHandAmount, 10000);
            if (tickDirectionList == null || tickDirectionList.Count <= 0)
            {
                dataCunt = 0;
                pageCount = 0;
                return null;
            }

            if (fenBiDT == null)
            {
                fenBiDT = new DataTable();

                DataColumn column = null;
                column = new DataColumn();
                column.DataType = Type.GetType("System.String");
                column.ColumnName = "time";
                fenBiDT.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType("System.String");
                column.ColumnName = "price";
                fenBiDT.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType("System.String");
                column.ColumnName = "xiaosanjiao";
                fenBiDT.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType("System.String");
                column.ColumnName = "direction";
                fenBiDT.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType("System.String");
                column.ColumnName = "amount";
                fenBiDT.Columns.Add(column);
            }

            List<DataTable> list = new List<DataTable>();

            dataCunt = tickDirectionList.Count;

            // With quoteHeight 483: lineCount = 21 - 1 = 20 and pageLine = 80. 170 ticks give
            // pageCount 170 / 80 + 1 = 3. Page index 1 starts at tick 80. quoteHeight must be at
            // least 46, or pageLine becomes 0 and the division throws.
            int lineCount = (quoteHeight / 23) - 1;    //画线的条数
            int pageLine = lineCount * 4;              //一页显示的数量
            pageCount = (dataCunt / pageLine) + 1;     //一共的页数
            index = index * pageLine;                  //久的页数截取到新的页数


            DataTable dt1 = fenBiDT.Clone();
            DataTable dt2 = fenBiDT.Clone();
            DataTable dt3 = fenBiDT.Clone();
            DataTable dt4 = fenBiDT.Clone();
            DataRow tempDr = null;

            #region
            // A full page. With offset 80, lineCount 20 and 170 ticks, column 4 takes 140–159
            // (capped at 160), column 3 120–139, column 2 100–119 and column 1 80–99.
            if (dataCunt > (3 * lineCount + index))
            {
                tempDr = null;
                int endIndex = dataCunt;
                if (dataCunt > (4 * lineCount + index))
                {
                    endIndex = (4 * lineCount + index);
                }
                for (int i = (3 * lineCount + index); i < endIndex; i++)
                {
                    tempDr = dt4.NewRow();
                    tempDr["time"] = tickDirectionList[i].Time;
                    tempDr["price"] = string.Format("{0:0.00}", tickDirectionList[i].TradePrice);
                    tempDr["amount"] = tickDirectionList[i].TradeVolume;
                    tempDr["direction"] = tickDirectionList[i].BuyAndSellFlag;
                    // Red, an uptick, shows ▲; green, a downtick, shows ▼; an unchanged or first
                    // tick shows nothing.
                    if (tickDirectionList[i].SanJiaoFlag.Equals("red"))
                    {
                        tempDr["xiaosanjiao"] = "▲";
                    }
                    else if (tickDirectionList[i].SanJiaoFlag.Equals("green"))
                    {
                        tempDr["xiaosanjiao"] = "▼";
                    }
                    else
                    {
                        tempDr["xiaosanjiao"] = "";
                    }

                    dt4.Rows.Add(tempDr);
                    tempDr = null;
                }
                list.Add(dt4);

                tempDr = null;
                for (int i = (2 * lineCount + index); i < (3 * lineCount + index); i++)
                {
                    tempDr = dt3.NewRow();
                    tempDr["time"] = tickDirectionList[i].Time;
                    tempDr["price"] = string.Format("{0:0.00}", tickDirectionList[i].TradePrice);
                    tempDr["amount"] = tickDirectionList[i].TradeVolume;
                    tempDr["direction"] = tickDirectionList[i].BuyAndSellFlag;
                    if (tickDirectionList[i].SanJiaoFlag.Equals("red"))
                    {
                        tempDr["xiaosanjiao"] = "▲";
                    }
                    else if (tickDirectionList[i].SanJiaoFlag.Equals("green"))
                    {
                        tempDr["xiaosanjiao"] = "▼";
                    }
                    else
                    {
                        tempDr["xiaosanjiao"] = "";
                    }

                    dt3.Rows.Add(tempDr);
                    tempDr = null;
                }
                list.Add(dt3);

                tempDr = null;
                for (int i = (1 * lineCount + index); i < (2 * lineCount + index); i++)
                {
                    tempDr = dt2.NewRow();
                    tempDr["time"] = tickDirectionList[i].Time;
                    tempDr["price"] = string.Format("{0:0.00}", tickDirectionList[i].TradePrice);
                    tempDr["amount"] = tickDirectionList[i].TradeVolume;
                    tempDr["direction"] = tickDirectionList[i].BuyAndSellFlag;
                    if (tickDirectionList[i].SanJiaoFlag.Equals("red"))
                    {
                        tempDr["xiaosanjiao"] = "▲";
                    }
                    else if (tickDirectionList[i].SanJiaoFlag.Equals("green"))
                    {
                        tempDr["xiaosanjiao"] = "▼";
                    }
                    else
                    {
                        tempDr["xiaosanjiao"] = "";
                    }

                    dt2.Rows.Add(tempDr);
                    tempDr = null;
                }
                list.Add(dt2);

                tempDr = null;
                for (int i = (0 * lineCount + index); i < (1 * lineCount + index); i++)
                {
                    tempDr = dt1.NewRow();
                    tempDr["time"] = tickDirectionList[i].Time;
                    tempDr["price"] = string.Format("{0:0.00}", tickDirectionList[i].TradePrice);
                    tempDr["amount"] = tickDirectionList[i].TradeVolume;
                    tempDr["direction"] = tickDirectionList[i].BuyAndSellFlag;
                    if (tickDirectionList[i].SanJiaoFlag.Equals("red"))
                    {
                        tempDr["xiaosanjiao"] = "▲";
                    }
                    else if (tickDirectionList[i].SanJiaoFlag.Equals("green"))
                    {
                        tempDr["xiaosanjiao"] = "▼";
                    }
                    else
                    {
                        tempDr["xiaosanjiao"] = "";
                    }

                    dt1.Rows.Add(tempDr);
                    tempDr = null;
                }
                list.Add(dt1);
            }
            #endregion

            #region
            // Three columns: the last column runs to the end of the data, and columns 2 and 1 are
            // full.
            if (dataCunt > (2 * lineCount + index) && dataCunt <= (3 * lineCount + index))
            {
                tempDr = null;
                for (int i = (2 * lineCount + index); i < dataCunt; i++)
                {
                    tempDr = dt3.NewRow();
                    tempDr["time"] = tickDirectionList[i].Time;
                    tempDr["price"] = string.Format("{0:0.00}", tickDirectionList[i].TradePrice);
                    tempDr["amount"] = tickDirectionList[i].TradeVolume;
                    tempDr["direction"] = tickDirectionList[i].BuyAndSellFlag;
                    if (tickDirectionList[i].SanJiaoFlag.Equals("red"))
                    {
                        tempDr["xiaosanjiao"] = "▲";
                    }
                    else if (tickDirectionList[i].SanJiaoFlag.Equals("green"))
                    {
                        tempDr["xiaosanjiao"] = "▼";
                    }
                    else
                    {
                        tempDr["xiaosanjiao"] = "";
                    }

                    dt3.Rows.Add(tempDr);
                    tempDr = null;
                }
                list.Add(dt3);

                tempDr = null;
                for (int i = (1 * lineCount + index); i < (2 * lineCount + index); i++)
                {
                    tempDr = dt2.NewRow();
                    tempDr["time"] = tickDirectionList[i].Time;
                    tempDr["price"] = string.Format("{0:0.00}", tickDirectionList[i].TradePrice);
                    tempDr["amount"] = tickDirectionList[i].TradeVolume;
                    tempDr["direction"] = tickDirectionList[i].BuyAndSellFlag;
                    if (tickDirectionList[i].SanJiaoFlag.Equals("red"))
                    {
                        tempDr["xiaosanjiao"] = "▲";
                    }
                    else if (tickDirectionList[i].SanJiaoFlag.Equals("green"))
                    {
                        tempDr["xiaosanjiao"] = "▼";
                    }
                    else
                    {
                        tempDr["xiaosanjiao"] = "";
                    }

                    dt2.Rows.Add(tempDr);
                    tempDr = null;
                }
                list.Add(dt2);

                tempDr = null;
                for (int i = (0 * lineCount + index); i < (1 * lineCount + index); i++)
                {
                    tempDr = dt1.NewRow();
                    tempDr["time"] = tickDirectionList[i].Time;
                    tempDr["price"] = string.Format("{0:0.00}", tickDirectionList[i].TradePrice);
                    tempDr["amount"] = tickDirectionList[i].TradeVolume;
                    tempDr["direction"] = tickDirectionList[i].BuyAndSellFlag;
                    if (tickDirectionList[i].SanJiaoFlag.Equals("red"))
                    {
                        tempDr["xiaosanjiao"] = "▲";
                    }
                    else if (tickDirectionList[i].SanJiaoFlag.Equals("green"))
                    {
                        tempDr["xiaosanjiao"] = "▼";
                    }
                    else
                    {
                        tempDr["xiaosanjiao"] = "";
                    }

                    dt1.Rows.Add(tempDr);
                    tempDr = null;
                }
                list.Add(dt1);
            }
            #endregion

            #region
            // Two columns: column 2 holds the rest and column 1 is full.
            if (dataCunt > (1 * lineCount + index) && dataCunt <= (2 * lineCount + index))
            {
                tempDr = null;
                for (int i = (1 * lineCount + index); i < dataCunt; i++)
                {
                    tempDr = dt2.NewRow();
                    tempDr["time"] = tickDirectionList[i].Time;
                    tempDr["price"] = string.Format("{0:0.00}", tickDirectionList[i].TradePrice);
                    tempDr["amount"] = tickDirectionList[i].TradeVolume;
                    tempDr["direction"] = tickDirectionList[i].BuyAndSellFlag;
                    if (tickDirectionList[i].SanJiaoFlag.Equals("red"))
                    {
                        tempDr["xiaosanjiao"] = "▲";
                    }
                    else if (tickDirectionList[i].SanJiaoFlag.Equals("green"))
                    {
                        tempDr["xiaosanjiao"] = "▼";
                    }
                    else
                    {
                        tempDr["xiaosanjiao"] = "";
                    }

                    dt2.Rows.Add(tempDr);
                    tempDr = null;
                }
                list.Add(dt2);

                tempDr = null;
                for (int i = (0 * lineCount + index); i < (1 * lineCount + index); i++)
                {
                    tempDr = dt1.NewRow();
                    tempDr["time"] = tickDirectionList[i].Time;
                    tempDr["price"] = string.Format("{0:0.00}", tickDirectionList[i].TradePrice);
                    tempDr["amount"] = tickDirectionList[i].TradeVolume;
                    tempDr["direction"] = tickDirectionList[i].BuyAndSellFlag;
                    if (tickDirectionList[i].SanJiaoFlag.Equals("red"))
                    {
                        tempDr["xiaosanjiao"] = "▲";
                    }
                    else if (tickDirectionList[i].SanJiaoFlag.Equals("green"))
                    {
                        tempDr["xiaosanjiao"] = "▼";
                    }
                    else
                    {
                        tempDr["xiaosanjiao"] = "";
                    }

                    dt1.Rows.Add(tempDr);
                    tempDr = null;
                }
                list.Add(dt1);
            }
            #endregion

            #region
            // One column. In the example, page 2 starts at 160 and gets ticks 160–169. An index
            // past the data gives one empty table.
            if (dataCunt <= (1 * lineCount + index))
            {
                tempDr = null;
                for (int i = (0 * lineCount + index); i < dataCunt; i++)
                {
                    tempDr = dt1.NewRow();
                    tempDr["time"] = tickDirectionList[i].Time;
                    tempDr["price"] = string.Format("{0:0.00}", tickDirectionList[i].TradePrice);
                    tempDr["amount"] = tickDirectionList[i].TradeVolume;
                    tempDr["direction"] = tickDirectionList[i].BuyAndSellFlag;
                    if (tickDirectionList[i].SanJiaoFlag.Equals("red"))
                    {
                        tempDr["xiaosanjiao"] = "▲";
                    }
                    else if (tickDirectionList[i].SanJiaoFlag.Equals("green"))
                    {
                        tempDr["xiaosanjiao"] = "▼";
                    }
                    else
                    {
                        tempDr["xiaosanjiao"] = "";
                    }

                    dt1.Rows.Add(tempDr);
                    tempDr = null;
                }
                list.Add(dt1);
            }
            #endregion



            return list;
        }

        #region 得到分笔
        /// <summary>
        /// 得到分笔
        /// </summary>
        /// <param name="stockID"></param>
        /// <param name="typeCode"></param>
        /// <param name="sharesPerHand"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static List<TickDirection> getTickDirection(string stockID, string typeCode, uint sharesPerHand, uint count)
        {
            // Requests today's ticks for one stock and returns them oldest to newest as the server
            // sends them, with time, price, volume in lots, side and an up or down flag against
            // the previous tick.
            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_TICK_DIRECTION, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_PROD_CODE).SetString(stockID, 0);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_TYPE_CODE).SetString(typeCode, 0);
            request.GetItem(RequestNo.H5SDK_TAG_DATE).SetInt32(0, 0);
            // count 10000 is a special value: it asks backward with no count tag. Any other count
            // asks forward for that many ticks.
            if (count != 10000)
            {
                request.GetItem(RequestNo.H5SDK_TAG_DIRECTION).SetInt32(RequestNo.H5SDK_ENUM_FORWARD, 0);//0-向前，1-反向，2-往后
                request.GetItem(RequestNo.H5SDK_TAG_DATA_COUNT).SetInt32(count, 0);
            }
            else
            {
                request.GetItem(RequestNo.H5SDK_TAG_DIRECTION).SetInt32(RequestNo.H5SDK_ENUM_BACKWARD, 0);
            }

            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }
            IGroup group = response.GetGroup(RequestNo.H5SDK_TAG_TICK_GRP);
            if (group == null)
                return null;
            int count1 = group.RecordCount; //记录大小
            List<TickDirection> resultDateList = new List<TickDirection>();
            TickDirection tickDirection = null;
            IRecord record = null;
            IRecord prevRecord = null;

            for (int i = 0; i < count1; i++)
            {
                record = group.GetRecord(i);
                tickDirection = new TickDirection();
                // The time field is divided by PriceScale with whole-number division and padded to
                // six digits. For example, 93005 becomes "093005" and then "09:30:05".
                string time = Convert.ToString((record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_TIME).GetInt32(0)) / PriceScale);
                if (time.Length == 5)
                {
                    time = "0" + time;
                }
                if (time.Length == 4)
                {
                    time = "00" + time;
                }
                if (time.Length == 3)
                {
                    time = "000" + time;
                }
                if (time.Length == 2)
                {
                    time = "0000" + time;
                }
                if (time.Length == 1)
                {
                    time = "00000" + time;
                }
                if (time.Equals("0"))
                    time = "000000";
                string hms = time.Substring(0, 2) + ":" + time.Substring(2, 2) + ":" + time.Substring(4, 2);
                tickDirection.Time = hms;
                tickDirection.TradePrice = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_HQ_PRICE).GetInt32(0)) / PriceScale;
                // Volume is divided by sharesPerHand with whole-number division, so 250 shares at
                // 100 per hand gives 2 lots.
                tickDirection.TradeVolume = Convert.ToUInt64(record.GetItem(RequestNo.H5SDK_TAG_BUSINESS_AMOUNT).GetInt64(0) / sharesPerHand);
                // Direction 0 maps to "S", 1 to "B", and anything else to "none".
                if (Convert.ToString(record.GetItem(RequestNo.HSSDK_TAG_BUSINESS_DIRECTION).GetInt32(0)).Equals("0"))
                {
                    tickDirection.BuyAndSellFlag = "S";
                }
                else if (Convert.ToString(record.GetItem(RequestNo.HSSDK_TAG_BUSINESS_DIRECTION).GetInt32(0)).Equals("1"))
                {
                    tickDirection.BuyAndSellFlag = "B";
                }
                else
                {
                    tickDirection.BuyAndSellFlag = "none";
                }

                // The first tick has no earlier price, so its flag is empty. Later ticks compare
                // against the previous record's price and become red when higher, green when
                // lower, and empty when equal.
                if (i == 0)
                {
                    tickDirection.SanJiaoFlag = "";
                }
                else
                {
                    prevRecord = group.GetRecord(i - 1);
                    decimal lastPrice = Convert.ToDecimal(prevRecord.GetItem(RequestNo.H5SDK_TAG_HQ_PRICE).GetInt32(0)) / PriceScale;
                    if (tickDirection.TradePrice > lastPrice)
                    {
                        tickDirection.SanJiaoFlag = "red";
                    }
                    else if (tickDirection.TradePrice < lastPrice)
                    {
                        tickDirection.SanJiaoFlag = "green";
                    }
                    else
                    {
                        tickDirection.SanJiaoFlag = "";
                    }
                }
                // Keeps maxPriceLength at the widest price text seen, so the tick list can size
                // its price column.
                if (tickDirection.TradePrice.ToString().Length > maxPriceLength)
                {
                    maxPriceLength = tickDirection.TradePrice.ToString().Length;
                }
                resultDateList.Add(tickDirection);
                tickDirection = null;
            }
            return resultDateList;
        }
        #endregion

        #region 不发请求的静态数据（返回键盘精灵的股票列表）
        /// <summary>
        /// 获取下一只股票的股票ID
        /// </summary>
        /// <param name="stockId"></param>
        /// <returns></returns>
        public static string getNextStockId(string stockId)
        {
            // Returns the code after stockId in drawRowList, wrapping from the last code to the
            // first. With [A, B, C], the next after C is A. An unknown code or empty list gives
            // "".
            string result = "";
            if (drawRowList == null || drawRowList.Count <= 0)
                return result;

            for (int i = 0; i < drawRowList.Count; i++)
            {
                if (stockId.Equals(drawRowList[i]))
                {
                    if (i == (drawRowList.Count - 1))
                    {
                        result = drawRowList[0];
                    }
                    else
                    {
                        result = drawRowList[i + 1];
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取上一只股票的股票ID
        /// </summary>
        /// <param name="stockId"></param>
        /// <returns></returns>
        public static string getBeforeStockId(string stockId)
        {
            // The mirror of getNextStockId: before A comes C in the same list.
            string result = "";
            if (drawRowList == null || drawRowList.Count <= 0)
                return result;

            for (int i = 0; i < drawRowList.Count; i++)
            {
                if (stockId.Equals(drawRowList[i]))
                {
                    if (i == 0)
                    {
                        result = drawRowList[(drawRowList.Count - 1)];
                    }
                    else
                    {
                        result = drawRowList[i - 1];
                    }
                    break;
                }
            }
            return result;
        }
        #endregion

        #region 获取中文

        /// <summary>
        /// 返回一byte转换成中文
        /// </summary>
        /// <param name="stockName"></param>
        /// <returns></returns>
        public static string changeEncoding(byte[] stockName)
        {
            // Decodes product name bytes as UTF-8. Every raw-byte name read in this code goes
            // through here.
            string result = System.Text.Encoding.UTF8.GetString(stockName);
            return result;
        }

        /// <summary>
        /// 获取公告  文件byte和名称
        /// </summary>
        /// <param name="fileType"></param>
        /// <param name="reqFileName"></param>
        /// <returns></returns>
        public static string getGongGaoFileByte(uint fileType, string reqFileName)
        {
            // Downloads the announcement file by name and writes it to root\dynnews\DYNNEWS.INI,
            // whatever name the server returns. It returns that path; "" after a failed check, an
            // empty payload or a write error; null when the call throws.
            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(fileType, 0);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).SetString(reqFileName, 0);
            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return "";
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            // An empty payload returns "" before any folder or file is touched.
            byte[] resultByte = response.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);
            if (resultByte.Length <= 0)
                return "";

            string resultFileName = response.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).GetString(0);
            //创建新的文件夹地址
            string newPath = tradeBizUnity.rootDirectory + "\\dynnews\\DYNNEWS.INI";

            //创建文件夹
            if (!System.IO.Directory.Exists(tradeBizUnity.rootDirectory + "\\dynnews"))
            {
                System.IO.Directory.CreateDirectory(tradeBizUnity.rootDirectory + "\\dynnews");
            }

            //创建文件
            try
            {
                // The StreamWriter receives no text. The raw bytes go straight to the FileStream,
                // so the file holds exactly the bytes the server sent.
                if (System.IO.File.Exists(newPath))
                {
                    System.IO.File.Delete(newPath);
                }
                FileStream newFiles = new FileStream(newPath, FileMode.Create);
                StreamWriter newSw = new StreamWriter(newFiles, Encoding.GetEncoding("GBK"));
                newFiles.Write(resultByte, 0, resultByte.Length);
                newSw.Flush();
                newSw.Close();
                newFiles.Close();
            }
            catch
            {
                return "";
            }
            response.Dispose();
            return newPath;
        }

        /// <summary>
        /// 取得欢迎画面所需文件名与bype流
        /// </summary>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public static string getFileByte(uint fileType)
        {
            // Downloads the welcome page, keeps the request in requestHsCommMessage for
            // ErrorInfo's retry, and writes root\welcomeFile\WELCOME.HTM. The welcomeFile folder
            // is not created here, so a missing folder makes the write fail and "" is returned.
            string origin = "WELCOME.HTM";
            UInt32 crc = (UInt32)tradeBizUnity.getFileCRC(origin);

            requestHsCommMessage = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
            requestHsCommMessage.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(fileType, 0);

            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(requestHsCommMessage, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return "";
                }
            }
            catch
            {
                if (requestHsCommMessage != null)
                {
                    requestHsCommMessage.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            // The stored CRC is set on the kept request only after the call, so only a later
            // resend such as ErrorInfo's carries it.
            requestHsCommMessage.GetItem(RequestNo.H5SDK_TAG_CRC).SetInt32(crc, 0);

            byte[] resultByte = response.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);
            if (resultByte.Length <= 0)
                return "";

            // The CRC from the response is saved for WELCOME.HTM through
            // tradeBizUnity.editFileCRC.
            int len = (int)response.GetItem(RequestNo.H5SDK_TAG_CRC).GetInt32(0);
            tradeBizUnity.editFileCRC(origin, len);

            string resultFileName = response.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).GetString(0);
            //创建新的文件夹地址
            string newPath = tradeBizUnity.rootDirectory + "\\" + welcomeFileSavePath + "\\" + newWelcomeFileName;

            try
            {
                if (File.Exists(newPath))
                {
                    File.Delete(newPath);
                }
                FileStream newFiles = new FileStream(newPath, FileMode.Create);
                StreamWriter newSw = new StreamWriter(newFiles, Encoding.GetEncoding("GBK"));
                newFiles.Write(resultByte, 0, resultByte.Length);
                newSw.Flush();
                newSw.Close();
                newFiles.Close();
            }
            catch
            {
                return "";
            }
            response.Dispose();
            return newPath;
        }

        /// <summary>
        /// Downloads a file of the given type and writes it to root\info\info followed by today's
        /// yyyyMMdd and .txt, so a second download on the same day replaces the first.
        /// </summary>
        public static string getFileByteInfo(uint fileType)
        {
            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(fileType, 0);
            IHsCommMessage response = new HsCommMessage();

            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return "";
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            byte[] resultByte = response.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);
            if (resultByte.Length <= 0)
                return "";

            string resultFileName = response.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).GetString(0);

            if (!System.IO.Directory.Exists(tradeBizUnity.rootDirectory + "\\info"))
            {
                System.IO.Directory.CreateDirectory(tradeBizUnity.rootDirectory + "\\info");
            }

            //创建新的文件夹地址
            string newPath = tradeBizUnity.rootDirectory + "\\info\\info" + DateTime.Now.ToString("yyyyMMdd") + ".txt";

            // Any existing file for today is deleted and then written again from the response
            // bytes.
            try
            {
                if (System.IO.File.Exists(newPath))
                {
                    System.IO.File.Delete(newPath);
                }
                FileStream newFiles = new FileStream(newPath, FileMode.Create);
                StreamWriter newSw = new StreamWriter(newFiles, Encoding.GetEncoding("GBK"));
                newFiles.Write(resultByte, 0, resultByte.Length);
                newSw.Flush();
                newSw.Close();
                newFiles.Close();
            }
            catch
            {
                return "";
            }
            response.Dispose();
            return newPath;
        }

        /// <summary>
        /// 将F10资讯路径信息保存起来
        /// </summary>
        public static void getCaptionAndContentInfo(string path)
        {
            // Reads a GBK text file and, for each line starting with the 深证F10资讯路径 key and holding
            // '=', splits the value on ';'. For example, "key=a.txt;b.txt" sets the caption path
            // to a.txt and the content path to b.txt.
            string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("gbk"));
            foreach (string line in lines)
            {
                if (line.StartsWith("深证F10资讯路径"))
                {
                    if (line.Contains("="))
                    {
                        // Split('=')[1] is the text between the first and second '=', so a value
                        // that contains '=' itself is cut short.
                        string[] Values = line.Split('=');
                        string result = "";
                        if (Values.Length > 1)
                        {
                            result = Values[1];
                        }
                        // A value without ';' leaves both paths unchanged. When several lines
                        // match, the last one wins.
                        if (result.Contains(";"))
                        {
                            string[] results = result.Split(';');
                            if (results.Length > 1)
                            {
                                captionFilePath = results[0];
                                contentFilePath = results[1];
                            }
                            else
                            {
                                captionFilePath = results[0];
                                contentFilePath = captionFilePath.Substring(0, captionFilePath.Length - 4);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 风险提示html文件的下载
        /// </summary>
        /// <param name="fileType"></param>
        /// <param name="reqFileName"></param>
        /// <param name="length"></param>
        /// <param name="crc"></param>
        public static string getRiskTipFile(uint fileType, string reqFileName, uint length, uint crc)
        {
            // Requests a risk-tip file by name, length and CRC, saves the returned CRC under the
            // requested name, and writes the bytes to root\riskTip\RISKTIP.HTM. A failed check
            // returns "", and an exception during the call returns null.
            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(fileType, 0);
            // The file name is sent as GBK raw bytes rather than a string tag, and the server's
            // reply name is decoded the same way.
            byte[] value = Encoding.GetEncoding("gbk").GetBytes(reqFileName);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).SetRawData(value, 0);
            request.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).SetInt32(length, 0);
            request.GetItem(RequestNo.H5SDK_TAG_CRC).SetInt32(crc, 0);
            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    return "";
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            // An empty payload returns "" before the CRC is saved, so the saved CRC only changes
            // when data arrives.
            byte[] resultByte = response.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);
            if (resultByte.Length == 0)
                return "";

            int len = (int)response.GetItem(RequestNo.H5SDK_TAG_CRC).GetInt32(0);
            tradeBizUnity.editFileCRC(reqFileName, len);

            byte[] name = response.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).GetRawData(0);
            string fileName = Encoding.GetEncoding("gbk").GetString(name);
            string[] fileParaArry = fileName.Split(new string[] { "/" }, StringSplitOptions.None);
            string aFileName = fileParaArry[fileParaArry.Length - 1];

            string directory = tradeBizUnity.rootDirectory + "\\" + riskTipPath + "\\";
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            // The output name is fixed, so the server's file name does not decide where the file
            // goes.
            string newPath = tradeBizUnity.rootDirectory + "\\" + riskTipPath + "\\RISKTIP.HTM";

            if (File.Exists(newPath))
            {
                File.Delete(newPath);
            }
            try
            {
                if (!File.Exists(newPath))
                {
                    FileStream newFiles = new FileStream(newPath, FileMode.Create);
                    StreamWriter newSw = new StreamWriter(newFiles, Encoding.GetEncoding("GBK"));
                    newFiles.Write(resultByte, 0, resultByte.Length);
                    newSw.Flush();
                    newSw.Close();
                    newFiles.Close();
                }
            }
            catch
            {
                return "";
            }
            return newPath;
        }

        /// <summary>
        /// 取得欢迎画面所需文件名与bype流
        /// </summary>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public static string getWelcomeFileByte(uint fileType, string reqFileName, uint length, uint crc)
        {
            // Downloads a welcome file by name, length and CRC, saves the returned CRC, and writes
            // the bytes to root\welcomeFile\ under the requested name. It also creates a history
            // subfolder there.
            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(fileType, 0);
            byte[] value = Encoding.GetEncoding("gbk").GetBytes(reqFileName);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).SetRawData(value, 0);
            request.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).SetInt32(length, 0);
            request.GetItem(RequestNo.H5SDK_TAG_CRC).SetInt32(crc, 0);
            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            byte[] resultByte = response.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);
            if (resultByte.Length == 0)
                return "";

            // The CRC is saved only after a non-empty payload, keyed by the name the caller asked
            // for.
            int len = (int)response.GetItem(RequestNo.H5SDK_TAG_CRC).GetInt32(0);
            tradeBizUnity.editFileCRC(reqFileName, len);

            byte[] name = response.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).GetRawData(0);
            string fileName = Encoding.GetEncoding("gbk").GetString(name);
            string[] fileParaArry = fileName.Split(new string[] { "/" }, StringSplitOptions.None);
            string aFileName = fileParaArry[fileParaArry.Length - 1];

            string directory = tradeBizUnity.rootDirectory + "\\" + welcomeFileSavePath + "\\";
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            string historyPath = tradeBizUnity.rootDirectory + "\\" + welcomeFileSavePath + "\\" + "history\\";
            if (!Directory.Exists(historyPath))
            {
                Directory.CreateDirectory(historyPath);
            }

            #region 默认放入
            // The output path uses reqFileName exactly as the caller passed it, and any existing
            // file at that path is deleted first.
            string newPath = tradeBizUnity.rootDirectory + "\\" + welcomeFileSavePath + "\\" + reqFileName;
            if (File.Exists(newPath))
            {
                File.Delete(newPath);
            }
            FileStream newFiles = null;
            StreamWriter newSw = null;
            try
            {
                if (!File.Exists(newPath))
                {
                    newFiles = new FileStream(newPath, FileMode.Create);
                    newSw = new StreamWriter(newFiles, Encoding.GetEncoding("GBK"));
                    newFiles.Write(resultByte, 0, resultByte.Length);
                    newSw.Flush();
                    newSw.Close();
                    newFiles.Close();
                }
            }
            catch
            {
                // If writing fails, both streams are closed before "" is returned.
                if (newFiles != null)
                {
                    newFiles.Close();
                }
                if (newSw != null)
                {
                    newSw.Close();
                }
                return "";
            }
            #endregion
            response.Dispose();
            return newPath;
        }

        /// <summary>
        /// 获取info-data信息
        /// </summary>
        /// <param name="fileType"></param>
        /// <param name="reqFileName"></param>
        /// <param name="length"></param>
        /// <param name="crc"></param>
        /// <returns></returns>
        public static string getInfoFileByte(uint fileType, string reqFileName, uint length, uint crc)
        {
            // Downloads an info file and writes it into the info folder under the last segment of
            // the server's file name. The write happens only when that name resolves to a file
            // directly inside that folder.
            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(fileType, 0);
            byte[] value = Encoding.GetEncoding("gbk").GetBytes(reqFileName);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).SetRawData(value, 0);
            request.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).SetInt32(length, 0);
            request.GetItem(RequestNo.H5SDK_TAG_CRC).SetInt32(crc, 0);
            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return null;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return null;
            }

            byte[] resultByte = response.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);
            if (resultByte.Length == 0)
                return "";

            int len = (int)response.GetItem(RequestNo.H5SDK_TAG_CRC).GetInt32(0);
            tradeBizUnity.editFileCRC(reqFileName, len);

            byte[] name = response.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).GetRawData(0);
            string fileName = Encoding.GetEncoding("gbk").GetString(name);
            string[] fileParaArry = fileName.Split(new string[] { "/" }, StringSplitOptions.None);
            string aFileName = fileParaArry[fileParaArry.Length - 1];

            string directory = tradeBizUnity.rootDirectory + "\\" + infoSavePath + "\\";
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // Splits on both '/' and '\\' and keeps the last part, so "news/a.txt" becomes "a.txt"
            // and is saved as root\info\a.txt.
            string[] nameParts = aFileName.Split(new char[] { '/', '\\' });
            aFileName = nameParts[nameParts.Length - 1];
            string newPath = tradeBizUnity.rootDirectory + "\\" + infoSavePath + "\\" + aFileName;
            try
            {
                // Compares the resolved parent folder with the info folder, ignoring case. A name
                // of ".." resolves to the root folder, whose parent is not the info folder, so ""
                // is returned and nothing is written.
                string fullDirectory = Path.GetFullPath(directory.Replace('\\', Path.DirectorySeparatorChar)).TrimEnd(Path.DirectorySeparatorChar);
                string fullParent = Path.GetDirectoryName(Path.GetFullPath(newPath.Replace('\\', Path.DirectorySeparatorChar)));
                if (!string.Equals(fullParent, fullDirectory, StringComparison.OrdinalIgnoreCase))
                {
                    response.Dispose();
                    return "";
                }
            }
            catch
            {
                response.Dispose();
                return "";
            }

            if (File.Exists(newPath))
            {
                File.Delete(newPath);
            }
            try
            {
                if (!File.Exists(newPath))
                {
                    FileStream newFiles = new FileStream(newPath, FileMode.Create);
                    StreamWriter newSw = new StreamWriter(newFiles, Encoding.GetEncoding("GBK"));
                    newFiles.Write(resultByte, 0, resultByte.Length);
                    newSw.Flush();
                    newSw.Close();
                    newFiles.Close();
                }
            }
            catch
            {
                return "";
            }
            response.Dispose();
            return newPath;
        }

        /// <summary>
        /// 取得服务器时间
        /// </summary>
        /// <returns></returns>
        public static decimal getSeversTime()
        {
            // Returns the server time tag as a decimal, or 0 when the call fails or throws.
            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_SERVER_INFO, RequestNo.REQUEST);
            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return 0;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return 0;
            }
            decimal tempSeverTime = response.GetItem(RequestNo.H5SDK_TAG_SERVER_TIME).GetInt64(0);
            response.Dispose();
            return tempSeverTime;
        }

        /// <summary>
        /// 读取深证
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Dictionary<string, string> getInfoFileContent(string filePath)
        {
            // Reads fixed 256-byte records from a binary file. Each record yields a 64-byte GBK
            // code and a 181-byte GBK content, stored as one dictionary entry.
            Dictionary<string, string> dr = new Dictionary<string, string>();
            byte[] bytes = new byte[181];
            byte[] bytesCode = new byte[64];
            char[] chars = new char[1000];
            string code = "";
            string content = "";
            string test = "";

            FileStream fs = null;
            try
            {
                // The record count is (Length - 16) / 256 with whole-number division, so a
                // 528-byte file holds 2 records.
                fs = new FileStream(filePath, FileMode.Open);
                //计算出文件的总条数
                int count = (int)(fs.Length - 16) / 256;
                for (int i = 0; i < count; i++)
                {
                    // Record i's code starts at byte 27 + i * 256 and its content at 91 + i * 256.
                    // With two records the codes are read at 27 and 283.
                    fs.Seek(27 + i * 256, SeekOrigin.Begin); //调整“读文件指针” 定位读的位置   
                    fs.Read(bytesCode, 0, 64);
                    //字节解码为字符 
                    code = Encoding.GetEncoding("GBK").GetString(bytesCode);
                    test = test + " " + code;

                    fs.Seek(91 + i * 256, SeekOrigin.Begin); //调整“读文件指针” 定位读的位置   
                    fs.Read(bytes, 0, 181);
                    content = Encoding.GetEncoding("GBK").GetString(bytes);
                    test = test + " " + content;
                    // The decoded strings keep any padding NUL characters. A repeated code makes
                    // Add throw ArgumentException, which is not caught here.
                    dr.Add(code, content);
                }
            }
            catch (IOException exIO)
            {

                // On an IOException the error goes to the console and Console.ReadLine waits for
                // input before null is returned.
                Console.WriteLine("An IO exception has been thrown!");
                Console.WriteLine(exIO.ToString());
                Console.ReadLine();
                return null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Flush();
                    fs.Close();
                }
            }
            return dr;
        }
        /// <summary>
        /// 获取txt文件字符串
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string ReadFile(string path)
        {
            // Reads a GBK text file line by line and joins the lines with Environment.NewLine,
            // leaving a trailing newline. A missing file gives "".
            if (!File.Exists(path))
                return "";

            System.IO.StreamReader sr = new StreamReader(path, Encoding.GetEncoding("gbk"));
            string strLine;
            string fileContent = "";
            while ((strLine = sr.ReadLine()) != null)
            {
                fileContent += strLine + Environment.NewLine;
            }
            return fileContent;
        }


        /// <summary>
        /// 返回一string转换成换行
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string changeHuanHang(string text)
        {
            // Replaces the two-character text "/n" (a slash and an n, not the escape sequence)
            // with the platform newline, so "a/nb" becomes two lines.
            return text.Replace("/n", Environment.NewLine);
        }
        #endregion

        #region （卖品）接口平台

        /// <summary>
        /// Downloads a file in pieces into UpdateData.TEMP_PATH. The first request asks for 5 MB,
        /// and further 10 MB requests follow from the returned offset until the server reports a
        /// length of 0.
        /// </summary>
        public static bool DownloadFile(uint fileType, string Downpath)
        {
            string fileName = Downpath;
            string newPath = "";
            // Downpath must contain '/'. Otherwise IndexOf returns -1 and Substring throws before
            // the try block. "pkg/dir/a.dll" becomes TEMP_PATH + "/dir/a.dll".
            int index = Downpath.IndexOf("/");
            string strIpath = Downpath.Substring(index);

            newPath = UpdateData.TEMP_PATH + strIpath;

            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(fileType, 0);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).SetString(Downpath, 0);
            request.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).SetInt32(5 * 1024 * 1024, 0);

            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return false;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return false;
            }


            // A first payload that decodes to "" returns false before any folder is created.
            byte[] buf = response.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);
            if (Encoding.Default.GetString(buf) == "")
                return false;
            string ss = Encoding.Default.GetString(buf);
            string strDirPath = System.IO.Path.GetDirectoryName(newPath);
            if (!System.IO.Directory.Exists(Path.GetFullPath(strDirPath)))
            {
                System.IO.Directory.CreateDirectory(Path.GetFullPath(strDirPath));
            }

            try
            {
                FileStream newFiles = new FileStream(newPath, FileMode.Create);
                StreamWriter newSw = new StreamWriter(newFiles, Encoding.GetEncoding("GBK"));
                // Each chunk is written raw to the FileStream, in the order received.
                newFiles.Write(buf, 0, buf.Length);

                ulong OffSet = response.GetItem(RequestNo.H5SDK_TAG_FILE_OFFSET).GetInt64(0);
                uint Length = response.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).GetInt32(0);
                // The loop goes on while the server reports a nonzero length. Each pass reuses the
                // same response object and continues from the offset the server returned.
                while (Length != 0)
                {
                    request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
                    request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(fileType, 0);
                    request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).SetString(fileName, 0);
                    request.GetItem(RequestNo.H5SDK_TAG_FILE_OFFSET).SetInt64(OffSet, 0);
                    request.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).SetInt32(10 * 1024 * 1024, 0);
                    session.SyncCall(request, response, 2000);

                    if (!CheckSDK(response))
                    {
                        ErrorInfo();
                        response.Dispose();
                        return false;
                    }

                    buf = response.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);

                    Length = response.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).GetInt32(0);
                    OffSet = response.GetItem(RequestNo.H5SDK_TAG_FILE_OFFSET).GetInt64(0);
                    newFiles.Write(buf, 0, buf.Length);
                }
                newSw.Close();
                newFiles.Close();
                response.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + H5sdkLog.GetLineNum() + H5sdkLog.H5Log.Nameinfo + H5sdkLog.GetCurSourceFileName() + ex);
                return false;
            }


        }

        /// <summary>
        /// Same chunked download as DownloadFile, into UpdateData.JINGMO_PATH. Here the first
        /// payload is checked only for null, so an empty first chunk still creates the file.
        /// </summary>
        public static bool SilentDownFile(uint fileType, string Downpath)
        {
            string fileName = Downpath;
            string newPath = "";
            int index = Downpath.IndexOf("/");
            string strIpath = Downpath.Substring(index);

            // As in DownloadFile, the target is the part of Downpath from its first '/' onward,
            // appended to the base path.
            newPath = UpdateData.JINGMO_PATH + strIpath;

            IHsCommMessage request = null;
            request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(fileType, 0);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).SetString(Downpath, 0);
            request.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).SetInt32(5 * 1024 * 1024, 0);

            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                {
                    ErrorInfo();
                    response.Dispose();
                    return false;
                }
            }
            catch
            {
                if (request != null)
                {
                    request.Dispose();
                }
                if (response != null)
                {
                    response.Dispose();
                }
                return false;
            }

            byte[] buf = response.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);
            if (buf == null)
                return false;
            string ss = Encoding.Default.GetString(buf);
            string strDirPath = System.IO.Path.GetDirectoryName(newPath);
            if (!System.IO.Directory.Exists(Path.GetFullPath(strDirPath)))
            {
                System.IO.Directory.CreateDirectory(Path.GetFullPath(strDirPath));
            }

            try
            {
                FileStream newFiles = new FileStream(newPath, FileMode.Create);
                StreamWriter newSw = new StreamWriter(newFiles, Encoding.GetEncoding("GBK"));
                newFiles.Write(buf, 0, buf.Length);

                ulong OffSet = response.GetItem(RequestNo.H5SDK_TAG_FILE_OFFSET).GetInt64(0);
                uint Length = response.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).GetInt32(0);
                while (Length != 0)
                {
                    request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
                    request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(fileType, 0);
                    request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).SetString(fileName, 0);
                    request.GetItem(RequestNo.H5SDK_TAG_FILE_OFFSET).SetInt64(OffSet, 0);
                    request.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).SetInt32(10 * 1024 * 1024, 0);
                    session.SyncCall(request, response, 2000);

                    if (!CheckSDK(response))
                    {
                        ErrorInfo();
                        response.Dispose();
                        return false;
                    }

                    buf = response.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);

                    Length = response.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).GetInt32(0);
                    OffSet = response.GetItem(RequestNo.H5SDK_TAG_FILE_OFFSET).GetInt64(0);
                    newFiles.Write(buf, 0, buf.Length);
                }
                newSw.Close();
                newFiles.Close();
                response.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(H5sdkLog.H5Log.Lineinfo + H5sdkLog.GetLineNum() + H5sdkLog.H5Log.Nameinfo + H5sdkLog.GetCurSourceFileName() + ex);
                return false;
            }
        }

        #endregion

        #region 获取QuoteXML文件中所有字段

        /// <summary>
        /// 取得行情所有QuoteXML文件中配置的所有的字段
        /// </summary>
        /// <param name="XMLName"></param>
        public static void getAllQuoteXML(string XMLName)
        {
            // Reloads quoteXMLNameList from an XML file in the current directory. Under the root
            // "columns", each child element's "name" text is added once, except ID,
            // HistoryFiveAverageTradedVolume and TradedDate.
            if (quoteXMLNameList.Count > 0)
                quoteXMLNameList.Clear();
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file refers
            // to.
            xmlDoc.XmlResolver = null;
            string xmlFile = Directory.GetCurrentDirectory();
            xmlDoc.Load(xmlFile + "\\" + XMLName);
            XmlNode xnode = xmlDoc.SelectSingleNode("columns");
            XmlNodeList xnList = xnode.ChildNodes;
            foreach (XmlNode xn in xnList)
            {
                // Every child of "columns" is cast to XmlElement, so a comment or text node there
                // makes the cast throw InvalidCastException.
                XmlElement xe = (XmlElement)xn;
                XmlNodeList xnListTemp = xe.ChildNodes;
                foreach (XmlNode xn1 in xnListTemp)
                {
                    if ("name".Equals(xn1.Name))
                    {
                        if (!(xn1.InnerText.Equals("ID") || xn1.InnerText.Equals("HistoryFiveAverageTradedVolume") || xn1.InnerText.Equals("TradedDate")))
                        {
                            if (!quoteXMLNameList.Contains(xn1.InnerText))
                            {
                                quoteXMLNameList.Add(xn1.InnerText);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 修改写log文件方法(带指定加入新行)
        /// <summary>
        /// Appends one GBK line to logProcess.txt in the current directory, opening and closing the
        /// file on every call. FileShare.Write lets other writers keep the file open at the same
        /// time.
        /// </summary>
        public static void WriteLogToFile(string text)
        {
            FileStream fs = new FileStream(Directory.GetCurrentDirectory() + "/logProcess.txt", FileMode.Append, FileAccess.Write, FileShare.Write);
            try
            {
                if (fs.CanWrite)
                {
                    byte[] newContents = Encoding.GetEncoding("gbk").GetBytes(text + Environment.NewLine);
                    if (newContents.Length > 0)
                    {
                        fs.Write(newContents, 0, newContents.Length);
                        fs.Flush();
                    }
                }
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// Same as WriteLogToFile but writes to logBS.txt.
        /// </summary>
        public static void WriteLogToFileBS(string text)
        {
            FileStream fs = new FileStream(Directory.GetCurrentDirectory() + "/logBS.txt", FileMode.Append, FileAccess.Write, FileShare.Write);
            try
            {
                if (fs.CanWrite)
                {
                    byte[] newContents = Encoding.GetEncoding("gbk").GetBytes(text + Environment.NewLine);
                    if (newContents.Length > 0)
                    {
                        fs.Write(newContents, 0, newContents.Length);
                        fs.Flush();
                    }
                }
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
        }
        #endregion

        #region 测试时删除logProcess.txt文件

        /// <summary>
        /// Deletes logProcess.txt from the current directory if it exists. The next WriteLogToFile
        /// call starts a new file.
        /// </summary>
        public static void delWriteLogToFile()
        {
            string filePath = Directory.GetCurrentDirectory() + "/logProcess.txt";
            FileInfo fileLog = new FileInfo(filePath);
            if (fileLog.Exists)
            {
                fileLog.Delete();
            }
        }

        /// <summary>
        /// Deletes logBS.txt from the current directory if it exists.
        /// </summary>
        public static void delWriteLogToFileBS()
        {
            string filePath = Directory.GetCurrentDirectory() + "/logBS.txt";
            FileInfo fileLog = new FileInfo(filePath);
            if (fileLog.Exists)
            {
                fileLog.Delete();
            }
        }
        #endregion



    }
}
