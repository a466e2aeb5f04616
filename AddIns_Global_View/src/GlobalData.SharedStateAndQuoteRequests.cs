/*
 * Process-wide static state for login, trading and the quote screens, plus the request helpers
 * that feed those screens. Each Asyn* method queues a thread-pool item that calls a synchronous
 * fetch and hands the result to AnswerProcess, which raises the event a screen subscribed to; the
 * other helpers return their result directly. Server files go through one private helper that
 * sends a single request on the shared session, waits two seconds and records the returned CRC
 * through tradeBizUnity. The static constructor loads the system configuration before any member
 * is used, and the log helpers append GBK text to files in the current working directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Alnonex.Framework.Communication;
using Alnonex.Framework.EvviTor;
using Alnonex.H5.SDK;

namespace AddIns_Global_View
{
    /// <summary>
    /// GlobalData的其余成员：登录、交易、界面共享的状态，异步行情请求，其余日志文件
    /// </summary>
    public partial class GlobalData
    {
        /// <summary>
        /// 程序目录config.xml里的系统参数(网址、开关)在第一次用到GlobalData时读入
        /// </summary>
        static GlobalData()
        {
            // Runs once, before the first access to any GlobalData static member, so configuration
            // read here is in place for every caller. An exception here surfaces as a
            // TypeInitializationException and leaves GlobalData unusable for the rest of the
            // process.
            tradeBizUnity.initSystemConfig();
        }

        #region 登录
        public static string opStation = "";                   //站点信息
        public static int branchNo = 0;                         //营业部号
        public static bool isDanDianLogin = false;              //是否使用单点登录功能号
        public static int isLoginMiddle = 0;                    //登录界面 忘记密码/记住密码 的展示方式
        public static int registLocation = 0;                   //注册链接的纵坐标
        public static bool isShowLiuLanQuote = true;            //是否显示"浏览行情"
        public static bool isLoginSuc = true;                   //行情会话登录是否成功
        public static bool isCheckCode = true;                  //是否需要验证码
        public static bool isT2GetToken = false;                //是否由T2取得token
        public static bool islookQuote = false;                 //是否是浏览行情登录
        public static int clickLoginQuoteOrTrade = 0;           //1 浏览行情 2 交易登录
        public static bool AutomaticSpeed = false;              //是否自动测速选择行情站点
        /// <summary>
        /// Filled elsewhere; only consulted when AutomaticSpeed is on.
        /// </summary>
        public static List<Endpoint> speedList = new List<Endpoint>();  //测速的行情站点
        public static bool isQuoteGetIP = false;                //是否通过行情取得本机站点信息
        public static int T2ConnectTime = 5000;                 //每个T2地址的连接超时(毫秒)
        public static int isFileOrNo = 0;                       //2 表示许可证由行情服务器文件下发
        public static string license_no = "";                   //许可证号
        public static string forgetPasswordURL = "";            //忘记密码URL
        public static string messageURL = "";                   //注册短信URL
        public static string APIkey = "";                       //注册短信apikey
        public static Dictionary<string, string> accountBankNoDic = new Dictionary<string, string>();
        /// <summary>
        /// Null until assigned, so readers must check before use.
        /// </summary>
        public static DataTable maketTypeAndNub;                //市场类型与编号
        public static string marketIndexType = "";              //指数的市场类型
        public static int indexInt = 0;                         //指数的市场编号
        public static bool isNeedUpDateIP = false;              //是否有单独的升级站点
        public static string updateIP = "";
        public static ushort updatePort = 0;
        /// <summary>
        /// Null until a separate update site is connected.
        /// </summary>
        public static ISession updateSession = null;            //升级用会话
        #endregion

        #region 交易
        public static DataTable stockAccountDT;                 //股东账户
        public static string t0_channel = "";
        public static decimal exchangeRate = 0;                 //可交割部分汇率
        public static string otcCode = "";
        public static string otcName = "";
        public static string otcJcNumber = "";                  //缴存数量
        public static string otcQyNumber = "";                  //起缴数量
        public static bool isZALVOTIAShenGou = false;
        #endregion

        #region 行情界面
        public static Color backColor = Color.FromArgb(189, 71, 69); //边框颜色
        public static int mainFormLocaX = 0;
        public static int mainFormLocaY = 0;
        public static int CanDrawCount = 0;                     //顶部代码类型可显示个数
        public static int codeTypeRightCount = 0;               //顶部代码类型右移个数
        public static string blockCodeType = ".BK";             //板块的代码类型
        public static bool isSortFlag = false;
        public static string buyShanDian = "闪电买入";
        public static string sellShanDian = "闪电卖出";
        public static bool isShowQuitBuy = true;
        public static bool isShowQuitSell = true;
        public static string FSZSTextStr = "分时走势";
        public static bool isDrawIndexWavg = false;             //指数是否画均价线
        public static bool isShowBeiyouStockinfo = false;
        public static bool isShowInfoForm = false;
        public static bool isFirstDay = false;
        public static uint KlineTypeReq = 0;                    //不大于此周期的K线才补取更早数据
        public static int QuoteInfoVisible = 0;
        public static int FirstViewHeight = 642;              //个股信息面板的布局高度
        public static string indexZHCode = "";                  //综合指数代码
        public static List<uint> closeTimeList = new List<uint>() { 1130, 1500 }; //收市时间(时分)
        public static Dictionary<string, decimal> codeFirstDayTimeChgPct = new Dictionary<string, decimal>();
        /// <summary>
        /// Keyed by RectangleF, which compares by value, so two rectangles with the same position
        /// and size map to the same label. Null until assigned.
        /// </summary>
        public static Dictionary<RectangleF, string> dicDrawLableRectangle;
        /// <summary>
        /// Built by the static field initializer, so the table exists with its three columns before
        /// any caller adds rows.
        /// </summary>
        public static DataTable OptionalStocksDT = newOptionalStocksDT();

        /// <summary>
        /// These events are raised with a null sender and null arguments, so handlers must not read
        /// either.
        /// </summary>
        public static event EventHandler KLineFromMin;
        public static event EventHandler kLineChangeLocation;
        public static event EventHandler FenBiChangeSizeSuccess;

        private static DataTable newOptionalStocksDT()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("StockID", typeof(string));
            dt.Columns.Add("StockName", typeof(string));
            return dt;
        }

        /// <summary>
        /// 新建K线信息窗口前，去掉旧窗口挂在全局事件上的处理
        /// </summary>
        public static void clearKLineInfoEvent()
        {
            // Assigning null inside the declaring class removes every subscriber at once, so the
            // new window must subscribe after this call; calling it later would detach the new
            // window too. FenBiChangeSizeSuccess is left untouched.
            KLineFromMin = null;
            kLineChangeLocation = null;
        }

        public static void FenBiChangeSize()
        {
            if (FenBiChangeSizeSuccess != null)
                FenBiChangeSizeSuccess(null, null);
        }

        /// <summary>
        /// 行情区大小改变时让K线信息窗口跟着移动
        /// </summary>
        public static void InfoChangeSize()
        {
            if (kLineChangeLocation != null)
                kLineChangeLocation(null, null);
        }

        /// <summary>
        /// 记下当前板块(代码类型名称和板块名称)
        /// </summary>
        public static void SetBlockType(string codeTypeName, string blockName, bool isChange)
        {
            // Only updates an entry that already exists under MarketType plus the block suffix
            // (".BK" by default). If there is no such key, the dictionary is left unchanged rather
            // than extended.
            if (codeTypeCNameList.ContainsKey(MarketType + blockCodeType))
                codeTypeCNameList[MarketType + blockCodeType] = blockName;
        }

        public static void showTip(string text)
        {
            MessageUtility.ShowTips(text);
        }
        #endregion

        #region 异步行情请求(应答经AnswerProcess通知界面)
        public static void AsyngetKLineInfo(string stockID, string typeCode, uint candleMode, string key)
        {
            // getKLineInfo runs on a thread-pool thread. The key travels unchanged to KLineAnswer,
            // which uses it to choose the event, so it must be initKLine, changeKLine or
            // volumKLine for anything to fire.
            ThreadPool.QueueUserWorkItem(o => AnswerProcess.KLineAnswer(key, getKLineInfo(stockID, typeCode, candleMode)));
        }

        public static void AsyngetTrendUnitInfo(string stockID, string typeCode)
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                // Both fetches run in sequence on the same worker, so the trend and its snapshot
                // arrive together in one TimeAnswer call. A missing snapshot is passed as a null
                // list, which makes TimeAnswer skip only the pre-close event.
                List<TrendUnitEx> list = toTrendUnitEx(getTrendUnitInfo(stockID, typeCode));
                QuoteData quote = getQuoteInfo(stockID);
                AnswerProcess.TimeAnswer(list, quote == null ? null : new List<QuoteData>() { quote });
            });
        }

        public static void AsyngetQuoteInfo(string stockID, string key)
        {
            ThreadPool.QueueUserWorkItem(o =>
            {
                // A missing snapshot becomes a null list, which StockInfoAnswer ignores.
                QuoteData quote = getQuoteInfo(stockID);
                AnswerProcess.StockInfoAnswer(quote == null ? null : new List<QuoteData>() { quote });
            });
        }

        public static void AsynQuoteInfoList(List<string> stockList, string key)
        {
            // Copies the caller's list before queueing, so adding or removing codes after this
            // method returns cannot change the request or race with the worker's enumeration.
            List<string> codes = new List<string>(stockList);
            ThreadPool.QueueUserWorkItem(o => AnswerProcess.QuoteListAnswer(getQuoteInfoList(codes)));
        }

        public static void AnsyTickDirection(string stockID, string typeCode, uint count, string key)
        {
            // Read on the calling thread and captured by the lambda. A zero lot size falls back to
            // 100 shares per hand: a value of 0 gives 100, and 200 stays 200.
            uint sharesPerHand = sharesPerHandAmount == 0 ? 100 : sharesPerHandAmount;
            ThreadPool.QueueUserWorkItem(o => AnswerProcess.DirctionAnswer(getTickDirection(stockID, typeCode, sharesPerHand, count), stockID));
        }

        /// <summary>
        /// 快照里的涨跌家数、买卖总量(手)与交易状态
        /// </summary>
        internal static void readRiseFallCount(QuoteData quote, IRecord record)
        {
            quote.riseCount = record.GetItem(RequestNo.H5SDK_TAG_RISE_COUNT).GetInt32(0);
            quote.fallCount = record.GetItem(RequestNo.H5SDK_TAG_FALL_COUNT).GetInt32(0);
            quote.memberCount = record.GetItem(RequestNo.H5SDK_TAG_MEMBER_COUNT).GetInt32(0);
            // Both totals are converted from shares to hands by dividing by quote.sharesPerHand,
            // which must already be set and nonzero. For example, 150000 shares at 100 per hand
            // gives 1500. Every tag is read at index 0.
            quote.tolBuyAmount = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TOTAL_BUY_AMOUNT).GetInt64(0)) / quote.sharesPerHand;
            quote.tolSellAmount = Convert.ToDecimal(record.GetItem(RequestNo.H5SDK_TAG_TOTAL_SELL_AMOUNT).GetInt64(0)) / quote.sharesPerHand;
            quote.tradeStatus = record.GetItem(RequestNo.H5SDK_TAG_TRADE_STATUS).GetString(0);
        }

        private static List<TrendUnitEx> toTrendUnitEx(List<TrendUnit> list)
        {
            // A null input passes through as null, so the null checks in TimeAnswer and
            // getHisTrendUnitInfo still apply.
            if (list == null)
                return null;
            List<TrendUnitEx> result = new List<TrendUnitEx>();
            foreach (TrendUnit t in list)
                result.Add(new TrendUnitEx { LastPrice = t.LastPrice, AveragePrice = t.AveragePrice, DealVolume = t.DealVolume, DealBalance = ((TrendUnitEx)t).DealBalance });
            return result;
        }
        #endregion

        #region 同步行情请求
        /// <summary>
        /// 最近10根K线(分时图的历史日期与前收)
        /// </summary>
        public static List<Kline> getKLineInfoByRange(string stockID, string typeCode, uint candleMode, string key, bool isAll)
        {
            // isAll raises the count passed to the four-argument getKLineInfo from 10 to 100000.
            return getKLineInfo(stockID, typeCode, candleMode, isAll ? 100000u : 10u);
        }

        /// <summary>
        /// 全部K线(补取更早的数据)
        /// </summary>
        public static List<Kline> getKLineInfoDay(string stockID, string typeCode, uint candleMode, string key, bool isAll)
        {
            return getKLineInfo(stockID, typeCode, candleMode);
        }

        /// <summary>
        /// 历史某日的分时：offset为相对最近交易日的天数(-1为前一交易日)
        /// </summary>
        public static List<TrendUnitEx> getHisTrendUnitInfo(string stockID, string typeCode, string name, int start, int offset)
        {
            // Ten daily bars are fetched, and the wanted day is at index Count-1+offset. With 10
            // bars, offset 0 picks index 9 (the latest) and offset -1 picks index 8. An offset
            // that reaches before the first bar returns an empty list, and offset must not be
            // positive.
            List<Kline> days = getKLineInfo(stockID, typeCode, RequestNo.H5SDK_ENUM_PEROID_DAY, 10u);
            if (days == null || days.Count - 1 + offset < 0)
                return new List<TrendUnitEx>();
            // The chosen bar's Time is passed as the day of the historical trend request. A null
            // answer becomes an empty list, so callers never get null.
            List<TrendUnitEx> list = toTrendUnitEx(getHistoryTrend(stockID, typeCode, days[days.Count - 1 + offset].Time));
            return list ?? new List<TrendUnitEx>();
        }

        /// <summary>
        /// 导出用的分时数据：每分钟的时间、价格、均价、涨跌、涨幅和成交量
        /// </summary>
        public static List<outPortTrendUnit> getTrendUnitInfo(string stockID, string typeCode, string name, decimal preClosePrice)
        {
            List<TrendUnit> list = getTrendUnitInfo(stockID, typeCode);
            if (list == null)
                return null;
            List<outPortTrendUnit> result = new List<outPortTrendUnit>();
            // Time labels are generated, not read from the data: the first point is 09:30 today,
            // and each later point is one minute further on.
            DateTime time = DateTime.Today.AddHours(9).AddMinutes(30);
            for (int i = 0; i < list.Count; i++)
            {
                outPortTrendUnit unit = new outPortTrendUnit();
                unit.time = time.ToString("HH:mm");
                unit.lastPrice = list[i].LastPrice;
                unit.averagePrice = list[i].AveragePrice;
                // With no previous close, both change fields are 0 rather than a division by zero.
                // For example, preClose 10.00 and last 10.50 give chg 0.50 and chgPct
                // Math.Round(0.50*100/10.00, 2) = 5.00.
                unit.chg = preClosePrice == 0 ? 0 : list[i].LastPrice - preClosePrice;
                unit.chgPct = preClosePrice == 0 ? 0 : Math.Round(unit.chg * 100 / preClosePrice, 2);
                unit.volume = Convert.ToUInt64(list[i].DealVolume);
                result.Add(unit);
                time = time.AddMinutes(1);
                // After the 11:30 point, the clock jumps to 13:01 and skips the midday break. The
                // morning therefore holds 121 labels (09:30 to 11:30), and the 122nd point is
                // labelled 13:01.
                if (time.Hour == 11 && time.Minute == 31)
                    time = DateTime.Today.AddHours(13).AddMinutes(1);
            }
            return result;
        }

        /// <summary>
        /// 导出实时快照：当前代码类型下全部股票的快照
        /// </summary>
        public static List<QuoteData> getQuoteInfoListEXCEL()
        {
            // Uses tradeBizUnity.nowCodeType, so the export covers whichever code type was last
            // set. An empty code list returns null rather than an empty list.
            List<string> codes = getStockCode(tradeBizUnity.nowCodeType);
            if (codes == null || codes.Count == 0)
                return null;
            return getQuoteInfoList(codes);
        }

        /// <summary>
        /// 下载市场类型文件(block.xml等)到程序目录，返回保存的路径
        /// </summary>
        public static string getMarketTypeFile(uint fileType, string reqFileName, uint length, uint crc)
        {
            // The file is written under its requested name in rootDirectory and overwrites any
            // earlier copy. An empty or failed download returns an empty string and leaves the old
            // file in place.
            byte[] data = getServerFile(fileType, reqFileName, length, crc);
            if (data == null || data.Length == 0)
                return "";
            string newPath = tradeBizUnity.rootDirectory + "\\" + reqFileName;
            File.WriteAllBytes(newPath, data);
            return newPath;
        }

        /// <summary>
        /// 取行情服务器下发的许可证号
        /// </summary>
        public static string getLicenseNoFile(uint fileType, string reqFileName, uint length, uint crc)
        {
            byte[] data = getServerFile(fileType, reqFileName, length, crc);
            if (data == null || data.Length == 0)
                return "";
            // Encoding.Default is the system's default code page on .NET Framework and UTF-8 on
            // .NET Core. Surrounding whitespace and line breaks are trimmed.
            return Encoding.Default.GetString(data).Trim();
        }

        /// <summary>
        /// Sends one file request carrying type, name, length and CRC on the shared session and
        /// waits up to 2000 ms. Returns null when CheckSDK rejects the answer or when an
        /// H5SessionException is caught and logged; other exceptions propagate. The finally block
        /// disposes both messages on every path.
        /// </summary>
        private static byte[] getServerFile(uint fileType, string reqFileName, uint length, uint crc)
        {
            IHsCommMessage request = session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_FILE, RequestNo.REQUEST);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_TYPE).SetInt32(fileType, 0);
            request.GetItem(RequestNo.H5SDK_TAG_HQ_FILE_NAME).SetString(reqFileName, 0);
            request.GetItem(RequestNo.H5SDK_TAG_FILE_LENGTH).SetInt32(length, 0);
            request.GetItem(RequestNo.H5SDK_TAG_CRC).SetInt32(crc, 0);
            IHsCommMessage response = new HsCommMessage();
            try
            {
                session.SyncCall(request, response, 2000);
                if (!CheckSDK(response))
                    return null;
                byte[] data = response.GetItem(RequestNo.H5SDK_TAG_ORGINAL_DATA).GetRawData(0);
                // The server's CRC is recorded only when bytes came back, so an empty download
                // does not change the stored CRC for that file name.
                if (data != null && data.Length > 0)
                    tradeBizUnity.editFileCRC(reqFileName, (int)response.GetItem(RequestNo.H5SDK_TAG_CRC).GetInt32(0));
                return data;
            }
            catch (H5SessionException ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToShortString());
                return null;
            }
            finally
            {
                request.Dispose();
                response.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// 本机IP地址
        /// </summary>
        public static string getClientIP()
        {
            // Returns the first IPv4 address of the host in DNS order, skipping IPv6. If there is
            // none, it falls back to the loopback literal.
            foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                    return ip.ToString();
            }
            return "127.0.0.1";
        }

        #region 其余日志文件
        private static void writeLog(string fileName, string text)
        {
            // Append mode adds each call's text to the end and creates the file if it is missing.
            // The finally block closes the stream even when encoding or writing throws.
            FileStream fs = new FileStream(Directory.GetCurrentDirectory() + "/" + fileName, FileMode.Append, FileAccess.Write, FileShare.Write);
            try
            {
                byte[] newContents = Encoding.GetEncoding("gbk").GetBytes(text + Environment.NewLine);
                fs.Write(newContents, 0, newContents.Length);
                fs.Flush();
            }
            finally
            {
                fs.Close();
            }
        }

        public static void WriteLogToFileTest(string text)
        {
            writeLog("logTest.txt", text);
        }

        public static void WriteLogToFSKBLFile(string text)
        {
            writeLog("logFSKBL.txt", text);
        }

        public static void WriteLogToSendMess(string text)
        {
            writeLog("logSendMess.txt", text);
        }

        public static void WriteLogToStockInfoFenBi(string text)
        {
            writeLog("logFenBi.txt", text);
        }

        public static void delWriteLogToFileFenBi()
        {
            // Builds the same path WriteLogToStockInfoFenBi writes to, so this clears that log. A
            // missing file is not an error.
            string filePath = Directory.GetCurrentDirectory() + "/logFenBi.txt";
            if (File.Exists(filePath))
                File.Delete(filePath);
        }
        #endregion
    }
}
