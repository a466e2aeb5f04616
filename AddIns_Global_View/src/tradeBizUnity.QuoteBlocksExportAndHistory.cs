/*
 * Further static helpers of tradeBizUnity: lookups between internal and displayed quote column
 * names, the current block and block.xml, tab-separated export, DES helpers, and the history of
 * orders and deals. A history query splits its records dated before today by init_date and stores
 * each day as its own DES-encrypted XML file under DataFile. The count, list and latest helpers
 * then read those files back for an account and a date range. Cache file names join kind, account,
 * GlobalData.t0_channel and the date, so readers and the writer must agree on all of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Alnonex.Framework.Communication;

namespace AddIns_Global_View
{
    /// <summary>
    /// tradeBizUnity的其余成员：行情列名对照、板块、导出、DES、历史委托/成交(入库缓存与T2查询)
    /// </summary>
    public partial class tradeBizUnity
    {
        #region [行情列名对照]
        /// <summary>内部名→显示名(QuoteAll.xml)</summary>
        public static Dictionary<string, string> quoteStrToName = null;
        /// <summary>显示名→内部名(QuoteAll.xml)</summary>
        public static Dictionary<string, string> quoteNameToStr = null;
        /// <summary>个股信息 内部名→显示名(quoteInfo.xml)</summary>
        public static Dictionary<string, string> quoteInfoStrToName = null;
        /// <summary>多语言文字</summary>
        public static Dictionary<string, string> manyLangDic = LangeChange.loadLang();

        /// <summary>
        /// The three lookups share one pattern: a dictionary not yet loaded, or a missing name,
        /// returns an empty string, never null or an exception.
        /// </summary>
        public static string getQuoteName(string itemName)
        {
            string value;
            if (quoteStrToName != null && quoteStrToName.TryGetValue(itemName, out value))
                return value;
            return "";
        }

        public static string getQuoteStr(string name)
        {
            string value;
            if (quoteNameToStr != null && quoteNameToStr.TryGetValue(name, out value))
                return value;
            return "";
        }

        public static string getQuoteInfoName(string itemName)
        {
            string value;
            if (quoteInfoStrToName != null && quoteInfoStrToName.TryGetValue(itemName, out value))
                return value;
            return "";
        }
        #endregion

        #region [板块]
        /// <summary>当前代码类型</summary>
        public static string nowCodeType = "";
        /// <summary>block.xml的系统板块根节点</summary>
        public static XmlNode systemBlockNode = null;
        public static blockQuote nowBlockQuote = null;
        public static Dictionary<string, blockQuote> blockFirstBlockQuote = new Dictionary<string, blockQuote>();
        public static Dictionary<string, string> blockFirstShowText = new Dictionary<string, string>();
        public static Rectangle blockRec;
        public static Rectangle leftCodeTypeRec;
        public static Rectangle rightCodeTypeRec;

        /// <summary>
        /// 读取程序目录下的block.xml
        /// </summary>
        public static void GetSystemBlockXML()
        {
            // A missing block.xml leaves systemBlockNode as it was, which is null until the first
            // load, so readers must handle null. Malformed XML throws from Load.
            string blockPath = rootDirectory + "\\block.xml";
            if (!File.Exists(blockPath))
                return;
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(blockPath);
            systemBlockNode = xDoc.DocumentElement;
        }

        /// <summary>
        /// 当前板块的成员代码
        /// </summary>
        public static List<string> getBlockCodeList()
        {
            if (nowBlockQuote == null)
                return null;
            // Returns a new list of the member codes, so the caller may change it freely. With no
            // current block, the result is null rather than empty.
            return new List<string>(nowBlockQuote.codeDic.Keys);
        }
        #endregion

        #region [其他]
        public static void getTradeKuaiJieXML()
        {
            getTradeBtnXML();
        }

        public static string getOpStation()
        {
            // Same IPv4 lookup as GlobalData.getClientIP, but with no IPv4 address this returns an
            // empty string instead of the loopback address.
            foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                    return ip.ToString();
            }
            return "";
        }

        /// <summary>
        /// 发行价：服务器的产品信息（otcexchTypeDT）中该产品的 issue_price；没有时为0
        /// </summary>
        public static decimal getPublishPrice(string code)
        {
            // Returns 0 in any of these cases: the table is missing, it lacks issue_price, no row
            // has this exact otc_code (case-sensitive Equals), or the matching row holds DBNull.
            // When several rows match, the first one wins.
            if (otcexchTypeDT == null || !otcexchTypeDT.Columns.Contains("issue_price")) return 0;
            foreach (DataRow dr in otcexchTypeDT.Rows)
            {
                if (Convert.ToString(dr["otc_code"]).Equals(code) && dr["issue_price"] != DBNull.Value) return Convert.ToDecimal(dr["issue_price"]);
            }
            return 0;
        }

        /// <summary>
        /// 主推时间转为 时:分:秒
        /// </summary>
        public static string dealQuoteSubTime(string time)
        {
            // Length alone picks the converter: seven or more characters go to dealDealTime,
            // shorter ones to dealTime. A null time throws on Length.
            if (time.Length >= 7)
                return dealDealTime(time);
            return dealTime(time);
        }

        public static string StrReverse(string value)
        {
            char[] chars = value.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }
        #endregion

        #region [DES]
        /// <summary>
        /// DES加密(8位密钥，密钥兼作向量)，返回Base64
        /// </summary>
        public static string DESEncrypt(string content, string key)
        {
            // Only the first eight characters of key are used, as ASCII bytes, for both key and
            // IV, so key must have at least eight characters or Substring throws. The content is
            // encoded as UTF-8 and encrypted with the provider's defaults (CBC mode, PKCS7
            // padding), then Base64-encoded.
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Key = Encoding.ASCII.GetBytes(key.Substring(0, 8));
                des.IV = des.Key;
                byte[] input = Encoding.UTF8.GetBytes(content);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(input, 0, input.Length));
            }
        }

        /// <summary>
        /// DES解密(8位密钥，密钥兼作向量)，输入为Base64
        /// </summary>
        public static string DESDecrypt(string content, string key)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                des.Key = Encoding.ASCII.GetBytes(key.Substring(0, 8));
                des.IV = des.Key;
                // Needs the same eight-character key as the encryptor. Input that is not Base64
                // throws FormatException, and a wrong key typically fails the padding check with
                // CryptographicException.
                byte[] input = Convert.FromBase64String(content);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(input, 0, input.Length));
            }
        }
        #endregion

        #region [导出]
        /// <summary>
        /// Each header list must keep the same order as the fields written by its branch of
        /// outPortDataToExcle (quoteData, klineData, timeData). Nothing else links a header to its
        /// value in the output.
        /// </summary>
        public static List<string> getQuoteColumnName()
        {
            return new List<string>() { "代码", "名称", "现价", "涨跌", "涨幅", "昨收", "开盘", "最高", "最低", "总量", "总额" };
        }

        public static List<string> getKLineColumnName()
        {
            return new List<string>() { "日期", "开盘", "最高", "最低", "收盘", "成交量", "成交额" };
        }

        public static List<string> getTimeColumnName()
        {
            return new List<string>() { "时间", "价格", "均价", "涨跌", "涨幅", "成交量" };
        }

        /// <summary>
        /// 把快照、分时或K线导出为Excel可打开的制表符分隔文件
        /// </summary>
        public static void outPortDataToExcle(List<string> columnName, List<QuoteData> quoteList, List<outPortTrendUnit> trendList, List<Kline> klineList, string dataType, string fileName, string stockCode, string stockName)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel文件(*.xls)|*.xls";
            dialog.FileName = fileName;
            // Nothing is written if the user cancels the dialog. The .xls file is tab-separated
            // text, which Excel opens as a sheet.
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            StringBuilder sb = new StringBuilder();
            // A non-empty stockCode adds a first line holding the code and name, so the header and
            // data start one line lower.
            if (stockCode != "")
                sb.AppendLine(stockCode + "\t" + stockName);
            sb.AppendLine(string.Join("\t", columnName.ToArray()));
            // dataType selects exactly one branch. An unknown type, or a null list for the chosen
            // type, still writes a file containing only the header.
            if (dataType == "quoteData" && quoteList != null)
            {
                foreach (QuoteData q in quoteList)
                    sb.AppendLine(string.Join("\t", new string[] { q.StockID, q.StockName, q.last.ToString("0.00"), q.chg.ToString("0.00"), q.chgPct.ToString("0.00") + "%",
                        q.preClose.ToString("0.00"), q.open.ToString("0.00"), q.high.ToString("0.00"), q.low.ToString("0.00"), q.vol.ToString("0"), q.turnover.ToString("0") }));
            }
            else if (dataType == "timeData" && trendList != null)
            {
                foreach (outPortTrendUnit t in trendList)
                    sb.AppendLine(string.Join("\t", new string[] { t.time, t.lastPrice.ToString("0.00"), t.averagePrice.ToString("0.00"), t.chg.ToString("0.00"), t.chgPct.ToString("0.00") + "%", t.volume.ToString() }));
            }
            else if (dataType == "klineData" && klineList != null)
            {
                foreach (Kline k in klineList)
                    sb.AppendLine(string.Join("\t", new string[] { k.Time.ToString(), k.OpenPrice.ToString("0.00"), k.HighPrice.ToString("0.00"), k.LowPrice.ToString("0.00"), k.ClosePrice.ToString("0.00"), k.TotalVolume.ToString(), k.AvgPrice.ToString("0") }));
            }
            // Overwrites any existing file at the chosen path, encoded as GBK.
            File.WriteAllText(dialog.FileName, sb.ToString(), Encoding.GetEncoding("gbk"));
        }
        #endregion

        #region [历史委托、历史成交]
        /// <summary>入库缓存文件的密钥</summary>
        private static string backInfoKey = "HSBACKIN";

        /// <summary>
        /// 历史委托查询(T2 619903)，返回第position条起的记录；以前各日的记录同时入库(DataFile下的缓存)
        /// </summary>
        public static DataTable getHistoryOrderInfo(int position, decimal startDate, decimal endDate)
        {
            // The function ID picks the query, and the kind string picks the cache file prefix.
            // Each pair must stay matched so that deals are never cached as orders.
            return getHistoryInfo(FunctionID.func_otc_entrustinfo_qry, "backOrderInfo", position, startDate, endDate);
        }

        /// <summary>
        /// 历史成交查询(T2 619904)，同上
        /// </summary>
        public static DataTable getHistoryDealInfo(int position, decimal startDate, decimal endDate)
        {
            return getHistoryInfo(FunctionID.func_otc_deliver_qry, "backDealInfo", position, startDate, endDate);
        }

        public static int getBackOrderInfoNum(string account, decimal startDate, decimal endDate)
        {
            // Counts only cached days in the range. Today's records are never cached, so they are
            // not included.
            return readBackInfo("backOrderInfo", account, startDate, endDate).Rows.Count;
        }

        public static int getBackDealInfoNum(string account, decimal startDate, decimal endDate)
        {
            return readBackInfo("backDealInfo", account, startDate, endDate).Rows.Count;
        }

        public static List<BackOrderInfo> getBackOrderInfoList(int position, string account, decimal startDate, decimal endDate)
        {
            List<BackOrderInfo> list = new List<BackOrderInfo>();
            DataTable dt = readBackInfo("backOrderInfo", account, startDate, endDate);
            // position skips rows of the merged table, which is ordered by day ascending. A
            // position at or past the row count gives an empty list.
            for (int i = position; i < dt.Rows.Count; i++)
                list.Add(new BackOrderInfo(dt.Rows[i]));
            return list;
        }

        public static List<BackDealInfo> getBackDealInfoList(int position, string account, decimal startDate, decimal endDate)
        {
            List<BackDealInfo> list = new List<BackDealInfo>();
            DataTable dt = readBackInfo("backDealInfo", account, startDate, endDate);
            for (int i = position; i < dt.Rows.Count; i++)
                list.Add(new BackDealInfo(dt.Rows[i]));
            return list;
        }

        /// <summary>
        /// 入库的最近一日委托(不早于startDate)，没有时为null
        /// </summary>
        public static DataRow getLatestOrderInfo(decimal startDate)
        {
            return latestBackInfo("backOrderInfo", startDate);
        }

        public static DataRow getLatestDealInfo(decimal startDate)
        {
            return latestBackInfo("backDealInfo", startDate);
        }

        private static DataTable getHistoryInfo(int functionID, string kind, int position, decimal startDate, decimal endDate)
        {
            // Returns null when the handler is missing or disconnected, which callers must tell
            // apart from an empty table.
            IT2DataHandler t2 = GlobalData.T2;
            if (t2 == null || !t2.Connected)
                return null;
            IT2ESBMessage esbmsg = t2.GetT2Esbmsg(0, functionID);
            esbmsg.SystemNo = 2;
            DataTable dt = null;
            try
            {
                // When HttpCommunicationClass.isTongYiDengLu is set, user_token is sent in place
                // of password. The other seven fields and their values are the same in both calls.
                if (HttpCommunicationClass.isTongYiDengLu)
                    dt = t2.GetDataTable(esbmsg,
                        new List<string> { "client_id", "user_token", "fund_account", "op_branch_no", "branch_no", "start_date", "end_date", "request_num" },
                        new List<object> { GlobalData.account, GlobalData.userToken, GlobalData.fundAccount, 11, 11, startDate, endDate, 10000 });
                else
                    dt = t2.GetDataTable(esbmsg,
                        new List<string> { "client_id", "password", "fund_account", "op_branch_no", "branch_no", "start_date", "end_date", "request_num" },
                        new List<object> { GlobalData.account, GlobalData.password, GlobalData.fundAccount, 11, 11, startDate, endDate, 10000 });
            }
            finally
            {
                // The message is released even when GetDataTable throws; the exception still
                // propagates.
                t2.ReleaseT2Esbmsg(esbmsg);
            }
            // A table whose first row carries an error_no other than "0" is returned as is,
            // without caching or slicing, so callers should check error_no before reading rows.
            if (dt == null || (dt.Columns.Contains("error_no") && dt.Rows.Count > 0 && Convert.ToString(dt.Rows[0]["error_no"]) != "0"))
                return dt;
            // Caching runs before slicing, so every earlier-day row is stored regardless of
            // position.
            saveBackInfo(kind, dt);
            // Clone copies only the schema, and rows from position onward are then imported. For
            // example, 25 rows with position 10 give rows 10 to 24, which is 15 rows.
            DataTable result = dt.Clone();
            for (int i = position; i < dt.Rows.Count; i++)
                result.ImportRow(dt.Rows[i]);
            return result;
        }

        private static string backInfoPath(string kind, string account, string date)
        {
            // Example: kind backOrderInfo, account A1 and channel C give
            // DataFile\backOrderInfoA1_C followed by the yyyyMMdd date and .des. The underscore
            // keeps one account's files from matching a longer account that starts with the same
            // characters.
            return rootDirectory + "\\DataFile\\" + kind + account + "_" + GlobalData.t0_channel + date + ".des";
        }

        /// <summary>
        /// 把当日以前的记录按日期写入缓存文件
        /// </summary>
        private static void saveBackInfo(string kind, DataTable dt)
        {
            // Without an init_date column, nothing is cached.
            if (!dt.Columns.Contains("init_date"))
                return;
            string today = DateTime.Now.ToString("yyyyMMdd");
            Dictionary<string, DataTable> days = new Dictionary<string, DataTable>();
            foreach (DataRow dr in dt.Rows)
            {
                string date = Convert.ToString(dr["init_date"]);
                // init_date and today are compared as strings, which orders correctly because both
                // are eight-digit yyyyMMdd values. Today's and later rows are never written, so
                // the cache holds only past days.
                if (date == "" || string.Compare(date, today) >= 0)
                    continue;
                if (!days.ContainsKey(date))
                {
                    // Each day gets its own schema copy named after kind, because WriteXml needs a
                    // table name to serialize.
                    days.Add(date, dt.Clone());
                    days[date].TableName = kind;
                }
                days[date].ImportRow(dr);
            }
            if (days.Count == 0)
                return;
            Directory.CreateDirectory(rootDirectory + "\\DataFile");
            foreach (KeyValuePair<string, DataTable> day in days)
            {
                StringWriter sw = new StringWriter();
                // WriteSchema stores the column types with the rows, so ReadXml in readBackInfo
                // can rebuild the table. Each day's file is overwritten whole, so querying a day
                // again replaces its earlier copy.
                day.Value.WriteXml(sw, XmlWriteMode.WriteSchema);
                File.WriteAllText(backInfoPath(kind, GlobalData.account, day.Key), DESEncrypt(sw.ToString(), backInfoKey));
            }
        }

        /// <summary>
        /// 读出账户在日期范围内入库的记录
        /// </summary>
        public static DataTable readBackInfo(string kind, string account, decimal startDate, decimal endDate)
        {
            // A missing DataFile folder gives an empty table named after kind.
            DataTable result = new DataTable(kind);
            string dir = rootDirectory + "\\DataFile";
            if (!Directory.Exists(dir))
                return result;
            string prefix = kind + account + "_" + GlobalData.t0_channel;
            List<string> files = new List<string>(Directory.GetFiles(dir, prefix + "*.des"));
            // File names differ only in the trailing yyyyMMdd, so sorting by name puts the days in
            // ascending order and Merge appends rows in date order. latestBackInfo relies on this
            // to take the last row.
            files.Sort();
            foreach (string file in files)
            {
                // The date is whatever follows the prefix in the file name, and a suffix that is
                // not a number is skipped. startDate and endDate are inclusive bounds compared as
                // yyyyMMdd numbers.
                string date = Path.GetFileNameWithoutExtension(file).Substring(prefix.Length);
                decimal day;
                if (!decimal.TryParse(date, out day) || day < startDate || day > endDate)
                    continue;
                DataTable dt = new DataTable();
                dt.ReadXml(new StringReader(DESDecrypt(File.ReadAllText(file), backInfoKey)));
                // Merge adds rows, plus any columns not yet in result, so days with different
                // schemas combine into one table.
                result.Merge(dt);
            }
            return result;
        }

        private static DataRow latestBackInfo(string kind, decimal startDate)
        {
            // decimal.MaxValue removes the upper bound, so the returned row is the last one of the
            // latest cached day at or after startDate.
            DataTable dt = readBackInfo(kind, GlobalData.account, startDate, decimal.MaxValue);
            if (dt.Rows.Count == 0)
                return null;
            return dt.Rows[dt.Rows.Count - 1];
        }
        #endregion
    }

    /// <summary>
    /// 入库的历史委托
    /// </summary>
    public class BackOrderInfo
    {
        public BackOrderInfo(DataRow dr)
        {
            // init_date is required, since a missing column makes the DataRow indexer throw
            // ArgumentException. The other two fields default to empty strings when their columns
            // are absent.
            init_date = Convert.ToString(dr["init_date"]);
            entrust_no = dr.Table.Columns.Contains("entrust_no") ? Convert.ToString(dr["entrust_no"]) : "";
            otc_code = dr.Table.Columns.Contains("otc_code") ? Convert.ToString(dr["otc_code"]) : "";
        }
        public string init_date { get; set; }
        public string entrust_no { get; set; }
        public string otc_code { get; set; }
    }

    /// <summary>
    /// 入库的历史成交
    /// </summary>
    public class BackDealInfo
    {
        public BackDealInfo(DataRow dr)
        {
            init_date = Convert.ToString(dr["init_date"]);
            business_no = dr.Table.Columns.Contains("business_no") ? Convert.ToString(dr["business_no"]) : "";
            otc_code = dr.Table.Columns.Contains("otc_code") ? Convert.ToString(dr["otc_code"]) : "";
        }
        public string init_date { get; set; }
        public string business_no { get; set; }
        public string otc_code { get; set; }
    }

    public partial class TradeDataDic
    {
        /// <summary>
        /// 证件类型名称转证件类别代码 id_kind
        /// </summary>
        public static string GetIdKindType(string name)
        {
            // Compares against the current language's texts, so name must come from the same
            // manyLangDic. Each key must exist there, because the indexer throws
            // KeyNotFoundException for a missing one. A name that matches none of them returns an
            // empty string.
            if (name == tradeBizUnity.manyLangDic[LangeChange.Id_Kind_sfz_h]) return "0";
            if (name == tradeBizUnity.manyLangDic[LangeChange.Id_Kind_wghz_h]) return "1";
            if (name == tradeBizUnity.manyLangDic[LangeChange.Id_Kind_jgz_h]) return "3";
            if (name == tradeBizUnity.manyLangDic[LangeChange.Id_Kind_gatxz_h]) return "G";
            if (name == tradeBizUnity.manyLangDic[LangeChange.Id_Kind_tbz_h]) return "H";
            if (name == tradeBizUnity.manyLangDic[LangeChange.Id_Kind_bghz_h]) return "J";
            return "";
        }
    }
}
