/*
 * Shared static helpers for the trading client. They turn short time and date digit strings into
 * display form, look up product fields by code in a loaded table, turn query result tables into
 * model lists and write amounts out in Chinese uppercase money form. Settings live in small XML
 * files beside the program, and pairs of methods read them into static fields, GlobalData or
 * tradeSystemPara and write them back. The static tables, lists and dictionaries are filled by
 * loaders such as getTradeFuncXML, initCRCDic and initWelcomeFileName, and until then the lookups
 * return fallback values. The account-file writers and editFileCRC queue their work on the thread
 * pool, and the account writers take accountInfoLock one at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AddIns_Global_View
{
    /// <summary>
    /// 20130125
    /// 公共类
    /// </summary>
    public partial class tradeBizUnity
    {
        private static readonly object accountInfoLock = new object(); // one account file write at a time (the queued saves read and rewrite accountInfo.xml)
        #region [变量区]
        /// <summary>
        /// 是否需要国债过滤的标志
        /// </summary>
        public static bool isNeedGuoLvC = false;

        /// <summary>
        /// Set to true by getCaptionNameXML and initSystemConfig when a hotline number is
        /// configured; nothing here sets it back to false.
        /// </summary>
        public static bool isFuWuReXian = false;
        #endregion

        #region [全局常量]
        
        //大写数字
        private static String DXSZ = "零壹贰叁肆伍陆柒捌玖";
        //整数部分分取单位
        private static String DXDW = "毫厘分角元拾佰仟萬拾佰仟亿拾佰仟萬兆拾佰仟萬亿京拾佰仟萬亿兆垓";
        //不是四的倍数的都是十十百百百万万万亿亿亿亿兆兆兆兆兆京京京京京京京垓垓垓垓垓垓垓垓
        private static String SCDW = "元拾佰仟萬亿京兆垓";

        //欢迎界面名
        public static string welcomeFileNameS = "";

        //文件路径
        public static string rootDirectory = System.Windows.Forms.Application.StartupPath;

        #endregion

        #region [全局变量]
        /// <summary>
        /// 欢迎界面url
        /// </summary>
        public static List<string> welcomeFileNameList = null;
        /// <summary>
        /// 账户列表
        /// </summary>
        public static List<string> loginAccount = null;
        /// <summary>
        /// otc品种类型
        /// </summary>
        public static DataTable otcexchTypeDT = null;
        public static string otcexchTypeStr = "";
        /// <summary>
        /// 银行卡类型小表 
        /// </summary>
        public static DataTable bankKindSDT = null;
        /// <summary>
        /// 券源出借历史查询
        /// </summary>
        public static DataTable invPromiseDT = null;

        /// <summary>
        /// Bank detail rows with a bank_no column. getBankNoToDt filters copies out of it and
        /// returns null while it is unset.
        /// </summary>
        public static DataTable bankInfoDT = null;

        /// <summary>
        /// Maps a group name to its function names. getTradeFuncXML rebuilds it from the same
        /// groups whose on/off flags it returns.
        /// </summary>
        public static Dictionary<string, List<string>> tradeFuncDic = null;

        /// <summary>
        /// Maps a file name to its stored CRC. initCRCDic loads it, getFileCRC reads it and
        /// editFileCRC updates it on a pool thread.
        /// </summary>
        public static Dictionary<string, int> fileCRCDic = null;

        #endregion

        #region [公共方法]

        #region [处理时间格式]
        /// <summary>
        /// 20130125
        /// 处理时间格式88888888
        /// </summary>
        /// <returns></returns>
        public static string dealTime(string time)
        {
            // Turns a short digit time, which may have lost its leading zero when it was stored as
            // a number, into hh:mm:ss. The length decides how many digits belong to the hour: 6 or
            // more digits give two hour digits, 5 digits give one, and 4 or fewer leave the hour
            // as 00. An empty string comes back unchanged; null fails on Length.
            if (time.Length >= 6)
            {
                // For 6 or more digits the first digit shows whether the hour lost its zero. A
                // first digit above 2 cannot start a two-digit hour, so only one hour digit is
                // used. Example: "930150" gives 09:30:15 and the last digit is ignored, while
                // "143000" gives 14:30:00. A non-digit first character makes Convert.ToDecimal
                // throw FormatException.
                decimal first = Convert.ToDecimal(time.Substring(0, 1));
                if (first > 2)
                {
                    string hour = "0" + time.Substring(0, 1);
                    String minute = time.Substring(1, 2);
                    String second = time.Substring(3, 2);
                    String newTime = hour + ":" + minute + ":" + second;

                    return newTime;
                }
                else
                {
                    string hour = time.Substring(0, 2);
                    String minute = time.Substring(2, 2);
                    String second = time.Substring(4, 2);
                    String newTime = hour + ":" + minute + ":" + second;

                    return newTime;
                }
            }
            else if (time.Length == 5)
            {
                // Five digits take a one-digit hour: "93015" becomes 09:30:15.
                string hour = "0" + time.Substring(0, 1);
                String minute = time.Substring(1, 2);
                String second = time.Substring(3, 2);
                String newTime = hour + ":" + minute + ":" + second;

                return newTime;
            }
            else if (time.Length == 4)
            {
                // Four digits are minutes and seconds only: "3015" becomes 00:30:15.
                string hour = "00";
                String minute = time.Substring(0, 2);
                String second = time.Substring(2, 2);
                String newTime = hour + ":" + minute + ":" + second;

                return newTime;
            }
            else if (time.Length == 3)
            {
                // Three digits pad the minute: "715" becomes 00:07:15.
                string hour = "00";
                String minute = "0" + time.Substring(0, 1);
                String second = time.Substring(1, 2);
                String newTime = hour + ":" + minute + ":" + second;

                return newTime;
            }
            else if (time.Length == 2)
            {
                // Two digits are seconds only ("45" gives 00:00:45); a single digit is padded
                // below ("5" gives 00:00:05).
                string hour = "00";
                String minute = "00";
                String second = time.Substring(0, 2);
                String newTime = hour + ":" + minute + ":" + second;

                return newTime;
            }
            else if (time.Length == 1)
            {
                string hour = "00";
                String minute = "00";
                String second = "0" + time.Substring(0, 1);
                String newTime = hour + ":" + minute + ":" + second;

                return newTime;
            }
            else
            {
                return time;
            }

        }
        /// <summary>
        /// 20130125
        /// 处理成交时间格式88888888
        /// </summary>
        /// <returns></returns>
        public static string dealDealTime(string time)
        {
            
            // Deal times can carry extra digits after the seconds, which are dropped: "14300012"
            // gives 14:30:00. Seven digits are handled the same way with a one-digit hour:
            // "9300012" gives 09:30:00.
            if (time.Length >= 8)
            {
                String hour = time.Substring(0, 2);
                String minute = time.Substring(2, 2);
                String second = time.Substring(4, 2);
                String plusTime = time.Substring(6);
                String newTime = hour + ":" + minute + ":" + second;

                return newTime;
            }
            else if (time.Length == 7)
            {
                string hour = "0" + time.Substring(0, 1);
                String minute = time.Substring(1, 2);
                String second = time.Substring(3, 2);
                String plusTime = time.Substring(5);
                String newTime = hour + ":" + minute + ":" + second;

                return newTime;
            }
            else if (time.Length == 6)
            {
                // Six digits reuse dealTime, so its first-digit rule applies here as well.
                return dealTime(time);
            }
            else if (time.Length == 5)
            {
                // Five digits: "93015" gives 09:30:15. Lengths below 5 come back as they are,
                // whereas dealTime pads them.
                string hour = "0" + time.Substring(0, 1);
                String minute = time.Substring(1, 2);
                String second = time.Substring(3, 2);
                String newTime = hour + ":" + minute + ":" + second;

                return newTime;
            }
            else
                return time;
        }
        #endregion

        #region [电子运作费]
        /// <summary>
        /// 20130220
        /// 电子运作费处理
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string dealAppraisalFare(string value)
        {
            // An empty value stays empty so blank cells stay blank. Any value that parses to zero,
            // such as "0" or "0.00", is shown as "-". Every other value comes back in its original
            // text, not reformatted. Text that is not a number makes Convert.ToDecimal throw.
            if (value == "")
                return "";
            else
            {
                decimal thisValue = Convert.ToDecimal(value);
                if (thisValue == 0)
                    return "-";
                else
                    return value;
            }
        }
        #endregion

        #region [处理日期格式]
        /// <summary>
        /// 20130621
        /// 处理日期格式
        /// </summary>
        /// <returns></returns>
        public static string dealDate(string date)
        {
            // Only an 8-character string is split, and only by position; it is not checked as a
            // date. Characters 1-4, 5-6 and 7-8 are joined with "-", so "12345678" gives
            // "1234-56-78". Any other length comes back unchanged.
            if (date.Length == 8)
            {
                string year = date.Substring(0, 4);
                string month = date.Substring(4, 2);
                string day = date.Substring(6, 2);
                string newDate = year + "-" + month + "-" + day;

                return newDate;
            }
            else
            {
                return date;
            }

        }
        #endregion

        #region [错误信息]
        /// <summary>
        /// 20130621
        /// 处理错误信息
        /// </summary>
        /// <param name="remark"></param>
        /// <returns></returns>
        public static string dealRemark(string remark)
        {
            // Pulls out the text between the last "返回信息[" marker and the last "]". Empty input,
            // and input that lacks "返回信息", come back unchanged.
            if (remark == "")
                return remark;

            if (!remark.Contains("返回信息"))
                return remark;

            // The + 5 skips the five characters of "返回信息[" itself. Example: "X返回信息[abc]" puts
            // begin on the "a" and end on the final "]", so the result is "abc".
            int begin = remark.LastIndexOf("返回信息[") + 5;
            int end = remark.LastIndexOf("]");
            int subLength = end - begin;
            // When the last "]" does not come after the marker, or the brackets are empty, the
            // length is zero or negative and "" is returned instead of calling Substring.
            if (subLength > 0)
                return remark.Substring(begin, subLength);
            else
                return "";
        }
        #endregion

        #region [处理日期格式.]
        /// <summary>
        /// 20130621
        /// 处理日期格式
        /// </summary>
        /// <returns></returns>
        public static string dealDatePoint(string date)
        {
            // Same position-only split as dealDate but joined with ".": "12345678" gives
            // "1234.56.78"; other lengths come back unchanged.
            if (date.Length == 8)
            {
                string year = date.Substring(0, 4);
                string month = date.Substring(4, 2);
                string day = date.Substring(6, 2);
                string newDate = year + "." + month + "." + day;

                return newDate;
            }
            else
            {
                return date;
            }

        }

        #endregion

        #region [根据初始化的品种类型数据，获取对应转换值]
        #region [getOtcexchType]
        /// <summary>
        /// 20130123
        /// 获取品种类型
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string getOtcexchType(string code)
        {
            // Each of the six lookups below scans otcexchTypeDT row by row for the first row whose
            // otc_code equals code exactly (ordinal string Equals) and reads one column from it.
            // The defaults here differ by case: "" when the table is null or empty, but "O1" when
            // the table is loaded and the code is not in it.
            if (otcexchTypeDT == null || otcexchTypeDT.Rows.Count <= 0)
                return "";

            DataRow dr = null;
            for (int i = 0; i < otcexchTypeDT.Rows.Count; i++)
            {
                dr = otcexchTypeDT.Rows[i];
                string thisCode = Convert.ToString(dr["otc_code"]);
                if (thisCode.Equals(code))
                {
                    return Convert.ToString(dr["otcexch_type"]);
                }
            }
            return "O1";
        }
        #endregion

        #region [getHighAmount]
        /// <summary>
        /// 20130123
        /// 获取最大数量
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string getHighAmount(string code)
        {
            // Returns high_amount as text. The result is "" both when the table is missing and
            // when no row matches, so a caller cannot tell these two cases apart.
            if (otcexchTypeDT == null || otcexchTypeDT.Rows.Count <= 0)
                return "";

            DataRow dr = null;
            for (int i = 0; i < otcexchTypeDT.Rows.Count; i++)
            {
                dr = otcexchTypeDT.Rows[i];
                string thisCode = Convert.ToString(dr["otc_code"]);
                if (thisCode.Equals(code))
                {
                    return Convert.ToString(dr["high_amount"]);
                }
            }
            return "";
        }
        #endregion

        #region [getUpAndDownPrice]
        /// <summary>
        /// 20130123
        /// 获取涨幅的最大最小值
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string getUpAndDownPrice(string code)
        {
            // Returns one string, down_price then up_price joined by a comma: a row with 9.5 and
            // 10.5 gives "9.5,10.5", which the caller splits. Returns "" when the table is missing
            // or the code does not match.
            if (otcexchTypeDT == null || otcexchTypeDT.Rows.Count <= 0)
                return "";

            DataRow dr = null;
            for (int i = 0; i < otcexchTypeDT.Rows.Count; i++)
            {
                dr = otcexchTypeDT.Rows[i];
                string thisCode = Convert.ToString(dr["otc_code"]);
                if (thisCode.Equals(code))
                {
                    return Convert.ToString(dr["down_price"]) + "," + Convert.ToString(dr["up_price"]);
                }
            }
            return "";
        }
        #endregion

        #region [getOtcName]
        /// <summary>
        /// 20130123
        /// 获取品种类型
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string getOtcName(string code)
        {
            // Returns otc_name for the code, or "" when the table is missing or the code does not
            // match.
            if (otcexchTypeDT == null || otcexchTypeDT.Rows.Count <= 0)
                return "";

            DataRow dr = null;
            for (int i = 0; i < otcexchTypeDT.Rows.Count; i++)
            {
                dr = otcexchTypeDT.Rows[i];
                string thisCode = Convert.ToString(dr["otc_code"]);
                if (thisCode.Equals(code))
                {
                    return Convert.ToString(dr["otc_name"]);
                }
            }
            return "";
        }
        #endregion

        #region [getBuyUnit]
        /// <summary>
        /// 20130123
        /// 获取委托单位
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static decimal getBuyUnit(string code)
        {
            // Defaults to 1 in both miss cases, so rounding a quantity to the unit still works
            // before the table is loaded. The matched cell must convert to decimal, or
            // Convert.ToDecimal throws.
            if (otcexchTypeDT == null || otcexchTypeDT.Rows.Count <= 0)
                return 1;

            DataRow dr = null;
            for (int i = 0; i < otcexchTypeDT.Rows.Count; i++)
            {
                dr = otcexchTypeDT.Rows[i];
                string thisCode = Convert.ToString(dr["otc_code"]);
                if (thisCode.Equals(code))
                {
                    return Convert.ToDecimal(dr["buy_unit"]);
                }
            }
            return 1;
        }
        #endregion

        #region [getFloatnum]
        /// <summary>
        /// 20130123
        /// 获取价格差
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static decimal getFloatnum(string code)
        {
            // The two defaults differ here: 1 when the table is missing or empty, and 0.01 when
            // the table is loaded but the code is not in it.
            if (otcexchTypeDT == null || otcexchTypeDT.Rows.Count <= 0)
                return 1;

            DataRow dr = null;
            for (int i = 0; i < otcexchTypeDT.Rows.Count; i++)
            {
                dr = otcexchTypeDT.Rows[i];
                string thisCode = Convert.ToString(dr["otc_code"]);
                if (thisCode.Equals(code))
                {
                    return Convert.ToDecimal(dr["floatnum"]);
                }
            }
            return 0.01M;
        }
        #endregion

        #endregion

        #region [交易函数开关]
        /// <summary>
        /// 20130227
        /// 交易功能项初始化
        /// </summary>
        public static Dictionary<string, bool> getTradeFuncXML()
        {
            //字典变量,获取功能项
            Dictionary<string, bool> funcDic = null;
            // Reads tradeFunctionSet.xml under rootDirectory. When the file is missing it returns
            // null and leaves tradeFuncDic as it was. Otherwise it returns a map from group name
            // to on/off flag, and as a side effect rebuilds tradeFuncDic as group name to function
            // names.
            String tradeXMLPath = rootDirectory + "//tradeFunctionSet.xml";
            if (!System.IO.File.Exists(tradeXMLPath))
            {
                return null;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(tradeXMLPath);
            // The root element must be tradeFuncs; without it rootNode is null and the next line
            // throws. Each child of the root is cast to XmlElement, so a comment or other
            // non-element child fails the cast.
            XmlNode rootNode = xDoc.SelectSingleNode("tradeFuncs");
            XmlNodeList groupNodeList = rootNode.ChildNodes;
            funcDic = new Dictionary<string, bool>();
            if (tradeFuncDic == null)
            {
                tradeFuncDic = new Dictionary<string, List<string>>();
            }
            if (tradeFuncDic.Count > 0)
                tradeFuncDic.Clear();

            List<string> funNameList = null;
            bool funFlag = false;
            string tradeFuncName = "";
            foreach (XmlNode groupNode in groupNodeList)
            {
                tradeFuncName = ((XmlElement)groupNode).GetAttribute("name");
                //获取分组的开关状态
                String tradeFuncValue = ((XmlElement)groupNode).GetAttribute("value");
                // Only the exact text "1" turns a group on; "0", "", "true" or a missing attribute
                // all turn it off.
                if (tradeFuncValue.Equals("1"))
                {
                    funFlag = true;
                }
                else
                {
                    funFlag = false;
                }

                //开始放入交易函数名字
                XmlNodeList groupChildNodeList = ((XmlElement)groupNode).GetElementsByTagName("func");
                if (funNameList == null)
                    funNameList = new List<string>();
                if (funNameList.Count > 0)
                    funNameList.Clear();
                // Collects func elements anywhere under the group, in document order, and drops
                // duplicates.
                foreach (XmlNode groupChildNode in groupChildNodeList)
                {
                    if (!funNameList.Contains(groupChildNode.InnerText))
                    {
                        funNameList.Add(groupChildNode.InnerText);
                    }
                }

                // A group name that appears twice makes Dictionary.Add throw ArgumentException, so
                // group names must be unique in the file.
                funcDic.Add(tradeFuncName, funFlag);
                tradeFuncDic.Add(tradeFuncName, funNameList);

                // Dropping the reference makes the next group start a new list. The list just
                // stored now belongs to tradeFuncDic, and clearing and reusing it would also empty
                // the earlier group's entry.
                funNameList = null;
            }
            return funcDic;
        }
        #endregion

        #region [银行卡信息]
        #region [getBankKindsXML]
        /// <summary>
        /// 20130304
        /// 银行卡种类初始化
        /// </summary>
        public static DataTable getBankKindsXML()
        {
            // Builds bankKindSDT (bankName, bankNo) from bankKinds.xml on first use and then
            // returns the same cached table. The file is still loaded on every call before the
            // cache check. When the file is missing the method returns null, even if the table is
            // already filled.
            String bankXMLPath = rootDirectory + "//bankKinds.xml";
            if (!System.IO.File.Exists(bankXMLPath))
            {
                return null;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(bankXMLPath);
            XmlNode rootNode = xDoc.SelectSingleNode("banks");
            XmlNodeList groupNodeList = rootNode.ChildNodes;
            if (bankKindSDT == null)
            {
                bankKindSDT = new DataTable();  //存放表的列
                DataColumn dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "bankName";
                bankKindSDT.Columns.Add(dc);
                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "bankNo";
                bankKindSDT.Columns.Add(dc);
            }

            // Once the table has rows the XML is not read into it again; to reload, clear
            // bankKindSDT.Rows first.
            if (bankKindSDT.Rows.Count > 0)
                return bankKindSDT;


            String bankNo = "";
            String bankName = "";
            DataRow dr = null;
            // A row is added when the "no" attribute is reached, using whichever name was seen
            // last, so each element must list name before no. If no comes first, the row gets the
            // previous bank's name, or "" for the first bank. An element without a "no" attribute
            // adds no row.
            foreach (XmlNode groupNode in groupNodeList)
            {
                foreach (XmlAttribute attribute in groupNode.Attributes)
                {
                    if (attribute.Name == "name")
                    {
                        bankName = attribute.Value;
                    }
                    else if (attribute.Name == "no")
                    {
                        bankNo = attribute.Value;

                        //转换成datatable
                        dr = bankKindSDT.NewRow();
                        dr["bankName"] = bankName;
                        dr["bankNo"] = bankNo;
                        bankKindSDT.Rows.Add(dr);
                        dr = null;

                    }
                }

            }
            return bankKindSDT;
        }
        #endregion
        #endregion

        #region [券源出借历史查询]
        /// <summary>
        /// 20130506
        /// 券原出借历史查询
        /// </summary>
        /// <returns></returns>
        public static DataTable getInvPromiseDT()
        {
            // Returns the shared invPromiseDT with its seven string columns, emptied and then
            // given one row. Every call returns the same table object, so controls bound to it see
            // the new contents.
            if (invPromiseDT == null)
            {
                invPromiseDT = new DataTable();  
                
            }

            bool hasAllColumns = true;
            string[] colStr = new string[7] { "stock_account", "stock_code", "entrust_amount", "entrust_price", "entrust_prop", "entrust_no", "inv_promise_no" };
            // The columns are checked first, so repeated calls do not add them again once all
            // seven exist.
            for (int i=0;i<colStr.Length;i++)
            {
                if (!invPromiseDT.Columns.Contains(colStr[i]))
                {
                    hasAllColumns = false;
                    break;
                }
            }
            if (!hasAllColumns)
            {
                DataColumn dc = null;
                for (int i = 0; i < colStr.Length; i++)
                {
                    dc = new DataColumn();
                    dc.DataType = Type.GetType("System.String");
                    dc.ColumnName = colStr[i];
                    invPromiseDT.Columns.Add(dc);
                }
            }
            //清空数据
            if (invPromiseDT.Rows.Count > 0)
                invPromiseDT.Clear();

            DataRow dr = invPromiseDT.NewRow();
            dr["stock_account"] = "100010";
            dr["stock_code"] = "100001";
            dr["entrust_amount"] = "10000";
            dr["entrust_price"] = "21.24";
            dr["entrust_prop"] = TradeDataDic.getEntrustProp("XB1");
            dr["entrust_no"] = "0001";
            dr["inv_promise_no"] = "12345678";
            invPromiseDT.Rows.Add(dr);
            dr = null;
            return invPromiseDT;
        }
        #endregion

        #region [登陆账户列表]

        /// <summary>
        /// 20130622
        /// 删除账户列表
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static string deleteAccountList(string account)
        {
            // Each loginAccount entry is comma-separated: field 0 is the display text and field 1
            // the account. Removes the first entry whose field 1 equals account and returns field
            // 0 of the entry before it, wrapping to the last entry when the first was removed.
            // Example: from [A,B,C], removing B returns A's text; removing A leaves [B,C] and
            // returns C's text. With fewer than two entries nothing is removed and "" is returned,
            // so one account always remains. "" also means no match.
            if (loginAccount == null || loginAccount.Count <= 1)
                return "";

            string thisAccount = "";

            for (int i = 0; i < loginAccount.Count; i++)
            {
                thisAccount = loginAccount[i];
                String[] resultStr = thisAccount.Split(',');
                // An entry without a comma cannot hold an account field, so it is skipped.
                if (resultStr.Length > 1)
                {
                    if (resultStr[1].Equals(account))
                    {
                        //先删除
                        loginAccount.RemoveAt(i);

                        //返回索引前一个账户
                        //0 的前一个为最后一个账户
                        if (i == 0)
                        {
                            // After RemoveAt the list still holds at least one entry, thanks to
                            // the Count <= 1 check above, so Count - 1 is a valid index.
                            string lastAccount = loginAccount[loginAccount.Count - 1];
                            string newAccount = lastAccount.Split(',')[0];
                            return newAccount;
                        }

                        string previousAccount = loginAccount[i - 1];
                        string newIndexAccount = previousAccount.Split(',')[0];
                        return newIndexAccount;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// 20130622
        /// 转换当前账户
        /// </summary>
        public static DataTable getLoginAccountDT()
        {
            // Builds a new table on each call from loginAccount, which must already be set; null
            // throws. The columns follow the comma fields of each entry: display text, account,
            // password, fund account and otc account.
            DataTable dt = new DataTable();
            DataColumn dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "accountAndName";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "account";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "password";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "fundAccount";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "otcAccount";
            dt.Columns.Add(dc);

            string thisAccount = "";
            // Walks the list from the end, so the last entry becomes the first row; changeListSort
            // relies on this when it puts the chosen entry last. Entries with fewer than five
            // fields are skipped and extra fields are ignored. A comma inside the display text
            // would shift every later field.
            for (int i = loginAccount.Count-1; i >= 0; i--)
            {
                thisAccount = loginAccount[i];
                string[] result = loginAccount[i].Split(',');
                if (result.Length < 5)
                {
                    continue;
                }
                DataRow dr = dt.NewRow();
                dr["accountAndName"] = result[0];
                dr["account"] = result[1];
                dr["password"] = result[2];
                dr["fundAccount"] = result[3];
                dr["otcAccount"] = result[4];
                dt.Rows.Add(dr);
                dr = null;
            }
            return dt;
        }
        /// <summary>
        /// 20130622
        /// 改变顺序
        /// </summary>
        /// <param name="listStr"></param>
        /// <returns></returns>
        public static void changeListSort(string listStr)
        {
            // Swaps the first entry equal to listStr with the last entry instead of moving it, so
            // [A,B,C] with A becomes [C,B,A] and B keeps its place. With no match the list stays
            // as it was. loginAccount must not be null.
            string thisStr = "";
            for (int i = 0; i < loginAccount.Count; i++)
            {
                thisStr = loginAccount[i];
                if (thisStr.Equals(listStr))
                {
                    loginAccount[i] = loginAccount[loginAccount.Count-1];
                    loginAccount[loginAccount.Count - 1] = listStr;
                    return;
                }
            }

        }
        #endregion

        #region [保存用户设置的交易按钮选项]
        /// <summary>
        /// 20130711
        /// 添加用户设置的交易按钮xml
        /// </summary>
        /// <returns></returns>
        public static void addTradeBtnXML(List<string> btnList)
        {
            // Appends one tradeBtn element per name, with value "1", to tradeBtn.xml and saves it;
            // nothing happens when the file is missing. Existing elements are not looked up, so a
            // name already in the file gets a second element. The name attribute is written before
            // value, which is the order editTradeBtnXML and getTradeBtnXML expect.
            string tradeBtnXMLPath = rootDirectory + "//tradeBtn.xml";
            if (!System.IO.File.Exists(tradeBtnXMLPath))
            {
                return;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(tradeBtnXMLPath);
            XmlNode rootNode = xDoc.SelectSingleNode("tradeBtns");
            XmlElement funcNode = null;
            for (int i=0;i<btnList.Count;i++)
            {
                funcNode = xDoc.CreateElement("tradeBtn");
                funcNode.SetAttribute("name", btnList[i]);
                funcNode.SetAttribute("value", "1");
                rootNode.AppendChild(funcNode);
                funcNode = null;
            }
            xDoc.Save(tradeBtnXMLPath);
        }

        /// <summary>
        /// 20130711
        /// 保存交易按钮选项
        /// </summary>
        /// <returns></returns>
        public static void editTradeBtnXML(List<string> btnList)
        {
            string tradeBtnXMLPath = rootDirectory + "//tradeBtn.xml";
            if (!System.IO.File.Exists(tradeBtnXMLPath))
            {
                return;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(tradeBtnXMLPath);
            XmlNode rootNode = xDoc.SelectSingleNode("tradeBtns");
            XmlNodeList groupNodeList = rootNode.ChildNodes;
            // isListed carries the result of the name attribute over to the value attribute that
            // follows on the same element, and is reset there, so name must come before value.
            // Buttons in btnList are set to "1" and every other button in the file to "0". Names
            // in btnList that have no element in the file are not added.
            bool isListed = false;
            foreach (XmlNode groupNode in groupNodeList)
            {
                foreach (XmlAttribute attribute in groupNode.Attributes)
                {
                    if (attribute.Name == "name")
                    {
                        if (btnList.Contains(attribute.Value))
                        {
                            isListed = true;
                        }
                    }
                    if (attribute.Name == "value")
                    {
                        if (!isListed)
                        {
                            attribute.Value = "0";
                        }
                        else
                        {
                            attribute.Value = "1";
                        }
                        isListed = false;
                    }
                }

            }
            xDoc.Save(tradeBtnXMLPath);
        }
        #endregion

        #region [初始化用户设置的交易按钮选项]

        /// <summary>
        /// 20130711
        /// 判断今日是否显示
        /// </summary>
        /// <returns></returns>
        public static bool getIsTodayShow()
        {
            // Decides whether the dialog should show. A missing file, or any value other than "0",
            // means show. With "0" it is hidden only while the stored date is today:
            // editIsTodayShow stores yyyy-MM-dd, which parses to midnight, so Now minus that date
            // stays under one whole day (Days == 0) until the next midnight. From the next day on,
            // Days is 1 or more and the dialog shows again.
            string valueStr = "";
            string dateStr = "";
            String isTodayShowPath = System.Windows.Forms.Application.StartupPath + "//isTodayLook.xml";
            if (!System.IO.File.Exists(isTodayShowPath))
            {
                return true;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(isTodayShowPath);
            XmlNode rootNode = xDoc.SelectSingleNode("show");
            foreach (XmlAttribute attribute in rootNode.Attributes)
            {
                if (attribute.Name == "value")
                {
                    valueStr = attribute.Value;
                }
                else if (attribute.Name == "date")
                {
                    dateStr = attribute.Value;
                }
            }

            if (valueStr.Equals("0"))
            {
                // With value "0", an empty or unreadable date attribute makes DateTime.Parse throw
                // FormatException.
                DateTime date = DateTime.Parse(dateStr);
                TimeSpan tspan = DateTime.Now.Subtract(date);
                if (tspan.Days == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 20130711
        /// 设置今日不再显示xml
        /// </summary>
        /// <returns></returns>
        public static void editIsTodayShow(string value)
        {
            // Writes the given value and today's date as yyyy-MM-dd. Only attributes already on
            // the show element are changed and none are created; a missing file means nothing is
            // saved. Passing "0" hides the dialog for the rest of the day through getIsTodayShow.
            string tradeBtnXMLPath = System.Windows.Forms.Application.StartupPath + "//isTodayLook.xml";
            if (!System.IO.File.Exists(tradeBtnXMLPath))
            {
                return;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(tradeBtnXMLPath);
            XmlNode rootNode = xDoc.SelectSingleNode("show");
            foreach (XmlAttribute attribute in rootNode.Attributes)
            {
                if (attribute.Name == "value")
                {
                    attribute.Value = value;
                }
                else if (attribute.Name == "date")
                {
                    string dateNow = DateTime.Now.ToString("yyyy-MM-dd");
                    attribute.Value = dateNow;
                }
            }
            xDoc.Save(tradeBtnXMLPath);
        }

        /// <summary>
        /// 20130711
        /// 是否有初始化过按钮选项
        /// </summary>
        /// <returns></returns>
        public static bool isInitBtnXml()
        {
            // Reports whether tradeBtns in tradeBtn.xml has any child node, as addTradeBtnXML
            // creates. Returns false as well when the file is missing.
            string tradeBtnXMLPath = rootDirectory + "//tradeBtn.xml";
            if (!System.IO.File.Exists(tradeBtnXMLPath))
            {
                return false;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(tradeBtnXMLPath);
            XmlNode rootNode = xDoc.SelectSingleNode("tradeBtns");
            XmlNodeList groupNodeList = rootNode.ChildNodes;
            if (groupNodeList.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 20130711
        /// 初始化保存交易按钮选项
        /// </summary>
        /// <returns></returns>
        public static void getTradeBtnXML()
        {
            // Rebuilds tradeSystemPara.buttonSelectList from tradeBtn.xml with the names whose
            // value is "1", in file order. When the file is missing the list is left untouched,
            // not cleared.
            string tradeBtnXMLPath = rootDirectory + "//tradeBtn.xml";
            if (!System.IO.File.Exists(tradeBtnXMLPath))
            {
                return;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(tradeBtnXMLPath);
            XmlNode rootNode = xDoc.SelectSingleNode("tradeBtns");
            XmlNodeList groupNodeList = rootNode.ChildNodes;

            string btnName = "";
            if (tradeSystemPara.buttonSelectList == null)
            {
                tradeSystemPara.buttonSelectList = new List<string>();
            }
            if (tradeSystemPara.buttonSelectList.Count > 0)
                tradeSystemPara.buttonSelectList.Clear();

            // btnName is not reset per element: the value attribute uses the name seen last. So
            // name must come before value, and an element without a name would add the previous
            // element's name again.
            foreach (XmlNode groupNode in groupNodeList)
            {
                foreach (XmlAttribute attribute in groupNode.Attributes)
                {
                    if (attribute.Name == "name")
                    {
                        btnName = attribute.Value;
                    }
                    if (attribute.Name == "value")
                    {
                        if (attribute.Value == "1")
                        {
                            tradeSystemPara.buttonSelectList.Add(btnName);
                        }
                    }
                }

            }


        }
        #endregion

        #region [委托序号和委托时间初始化]
        /// <summary>
        /// 20130816
        /// 获取6位数委托序号
        /// </summary>
        /// <returns></returns>
        public static string getSixNo(string value)
        {
            // Pads on the left with zeros to six characters: "42" gives "000042". Strings of six
            // or more characters come back unchanged, and so does an empty string, which stays
            // empty rather than becoming "000000".
            if (value.Length == 1)
            {
                value = "00000" + value;
            }
            else if (value.Length == 2)
            {
                value = "0000" + value;
            }
            else if (value.Length == 3)
            {
                value = "000" + value;
            }
            else if (value.Length == 4)
            {
                value = "00" + value;
            }
            else if (value.Length == 5)
            {
                value = "0" + value;
            }
            return value;
        }
        /// <summary>
        /// 20130816
        /// 获取9位时间戳
        /// </summary>
        /// <returns></returns>
        public static string getEntrustTimeAll(string value)
        {
            // Adds one leading zero only for lengths 7 and 5, putting back a lost hour zero:
            // "9301500" gives "09301500" and "93015" gives "093015". Every other length, including
            // 6 and 8, comes back unchanged.
            if (value.Length == 7)
            {
                value = "0" + value;
            }
            else if (value.Length == 5)
            {
                value = "0" + value;
            }
            return value;
        }
        #endregion

        #region [保存用户设置参数初始化]

        /// <summary>
        /// 20130802
        /// 初始化系统参数
        /// </summary>
        /// <returns></returns>
        public static void getSystemParam()
        {
            // Copies the attributes of systemParam in SysTemParam.xml into tradeSystemPara.
            // Unknown attributes are ignored, and a missing attribute leaves its field at its
            // current value; a missing file changes nothing.
            string tradeBtnXMLPath = System.Windows.Forms.Application.StartupPath + "//SysTemParam.xml";
            if (!System.IO.File.Exists(tradeBtnXMLPath))
            {
                return;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(tradeBtnXMLPath);
            XmlNode rootNode = xDoc.SelectSingleNode("systemParam");
            foreach (XmlAttribute attribute in rootNode.Attributes)
            {
                if (attribute.Name == "lockTime")
                {
                    // Numeric attributes go through Convert.ToInt32, which throws on empty or
                    // non-numeric text. Flags use changeIntToBool, so only 1 means true, and 0, 2
                    // or -1 all mean false.
                    tradeSystemPara.lockTime = Convert.ToInt32(attribute.Value);
                }
                else if (attribute.Name == "freshTime")
                {
                    tradeSystemPara.freshTime = Convert.ToInt32(attribute.Value);
                }
                else if (attribute.Name == "isExitTip")
                {
                    tradeSystemPara.isExitTip = changeIntToBool(Convert.ToInt32(attribute.Value));
                }
                else if (attribute.Name == "isMinHide")
                {
                    tradeSystemPara.isMinHide = changeIntToBool(Convert.ToInt32(attribute.Value));
                }
                else if (attribute.Name == "isQuoteTrade")
                {
                    tradeSystemPara.isQuoteTrade = changeIntToBool(Convert.ToInt32(attribute.Value));
                }
                else if (attribute.Name == "paoMaDengTime")
                {
                    tradeSystemPara.paoMaDengTime = Convert.ToInt32(attribute.Value);
                }
                else if (attribute.Name == "isClearInfo")
                {
                    tradeSystemPara.isClearInfo = changeIntToBool(Convert.ToInt32(attribute.Value));
                }
                else if (attribute.Name == "isCancleTip")
                {
                    tradeSystemPara.isCancleTip = changeIntToBool(Convert.ToInt32(attribute.Value));
                }
                else if (attribute.Name == "isOperationTip")
                {
                    tradeSystemPara.isOperationTip = changeIntToBool(Convert.ToInt32(attribute.Value));
                }
                else if (attribute.Name == "isAddSelfCheck")
                {
                    tradeSystemPara.isAddSelfCheck = changeIntToBool(Convert.ToInt32(attribute.Value));
                }
                else if (attribute.Name == "isDoubleClickHold")
                {
                    tradeSystemPara.isDoubleClickHold = changeIntToBool(Convert.ToInt32(attribute.Value));
                }
                else if (attribute.Name == "isUseKeyBoard")
                {
                    tradeSystemPara.isUseKeyBoard = changeIntToBool(Convert.ToInt32(attribute.Value));
                }
            }

        }
        /// <summary>
        /// 20130802
        /// 修改系统参数
        /// </summary>
        /// <returns></returns>
        public static void editSystemParamXML()
        {
            // Writes the current tradeSystemPara values back to attributes that already exist in
            // SysTemParam.xml; none are created. isMinHide is not written here but only by the
            // two-argument overload, so it keeps its stored value.
            string systemParamXMLPath = System.Windows.Forms.Application.StartupPath + "//SysTemParam.xml";
            if (!System.IO.File.Exists(systemParamXMLPath))
            {
                return;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(systemParamXMLPath);
            XmlNode rootNode = xDoc.SelectSingleNode("systemParam");
            foreach (XmlAttribute attribute in rootNode.Attributes)
            {
                if (attribute.Name == "lockTime")
                {
                    attribute.Value = Convert.ToString(tradeSystemPara.lockTime);
                }
                else if (attribute.Name == "freshTime")
                {
                    attribute.Value = Convert.ToString(tradeSystemPara.freshTime);
                }
                else if (attribute.Name == "isExitTip")
                {
                    attribute.Value = changeBoolToStr(tradeSystemPara.isExitTip);
                }
                else if (attribute.Name == "isQuoteTrade")
                {
                    attribute.Value = changeBoolToStr(tradeSystemPara.isQuoteTrade);
                }
                else if (attribute.Name == "paoMaDengTime")
                {
                    attribute.Value = Convert.ToString(tradeSystemPara.paoMaDengTime);
                }
                else if (attribute.Name == "isClearInfo")
                {
                    attribute.Value = changeBoolToStr(tradeSystemPara.isClearInfo);
                }
                else if (attribute.Name == "isCancleTip")
                {
                    attribute.Value = changeBoolToStr(tradeSystemPara.isCancleTip);
                }
                else if (attribute.Name == "isOperationTip")
                {
                    attribute.Value = changeBoolToStr(tradeSystemPara.isOperationTip);
                }
                else if (attribute.Name == "isAddSelfCheck")
                {
                    attribute.Value = changeBoolToStr(tradeSystemPara.isAddSelfCheck);
                }
                else if (attribute.Name == "isDoubleClickHold")
                {
                    attribute.Value = changeBoolToStr(tradeSystemPara.isDoubleClickHold);
                }
                else if (attribute.Name == "isUseKeyBoard")
                {
                    attribute.Value = changeBoolToStr(tradeSystemPara.isUseKeyBoard);
                }
            }
            xDoc.Save(systemParamXMLPath);
        }
        /// <summary>
        /// 20130910
        /// 修改系统参数 - 退出设置和最小化设置
        /// </summary>
        /// <returns></returns>
        public static void editSystemParamXML(int value,int valueHide)
        {
            // Updates only isExitTip and isMinHide, with the raw integers. getSystemParam later
            // treats only 1 as true, so passing 2 reads back as false.
            string systemParamXMLPath = System.Windows.Forms.Application.StartupPath + "//SysTemParam.xml";
            if (!System.IO.File.Exists(systemParamXMLPath))
            {
                return;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(systemParamXMLPath);
            XmlNode rootNode = xDoc.SelectSingleNode("systemParam");
            foreach (XmlAttribute attribute in rootNode.Attributes)
            {
                if (attribute.Name == "isExitTip")
                {
                    attribute.Value = Convert.ToString(value);
                }
                else if (attribute.Name == "isMinHide")
                {
                    attribute.Value = Convert.ToString(valueHide);
                }
            }
            xDoc.Save(systemParamXMLPath);
        }
        /// <summary>
        /// 20130802
        /// 转换
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool changeIntToBool(int value)
        {
            // Only 1 maps to true; every other integer, negatives included, maps to false.
            if (value == 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 20130802
        /// 转换
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string changeBoolToStr(bool value)
        {
            // Produces the "1"/"0" text that getSystemParam reads back through Convert.ToInt32 and
            // changeIntToBool.
            if (value)
                return "1";
            else
                return "0";
        }

        
        #endregion

        #region [银行卡界面向银行户管理传数]
        /// <summary>
        /// 20130812
        /// 通过银行卡编码获取明细
        /// </summary>
        /// <param name="bankNo"></param>
        /// <returns></returns>
        public static DataTable getBankNoToDt(string bankNo)
        {
            // Returns the rows of bankInfoDT whose bank_no equals bankNo. An empty bankNo, or a
            // bankInfoDT that is not loaded, gives null; no match gives an empty table, so callers
            // must handle both.
            if (bankNo == "")
                return null;

            if (bankInfoDT != null)
            {
                // Clone copies the columns but no rows. Each match is then added as a copy of its
                // values through ItemArray, so editing the result leaves bankInfoDT unchanged.
                DataTable dt = bankInfoDT.Clone();
                DataRow dr = null;
                for (int i = 0; i < bankInfoDT.Rows.Count; i++)
                {
                    dr = bankInfoDT.Rows[i];
                    if (Convert.ToString(dr["bank_no"]).Equals(bankNo))
                    {
                        dt.Rows.Add(dr.ItemArray);
                    }
                    dr = null;
                }
                return dt;
            }


            return null;
        }
        #endregion

        #region [验证码随机生成]
        /// <summary>
        /// 20130813
        /// 获取一个1-47之间的随机数
        /// </summary>
        /// <returns></returns>
        public static int getRandomInt()
        {
            // Four bytes from the cryptographic generator are read as an unsigned 32-bit number,
            // reduced modulo 46 and shifted up by 1, which puts the result in 1 through 46.
            // Example: bytes that read as 100 give 1 + 100 % 46 = 1 + 8 = 9.
            byte[] buffer = new byte[4];
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(buffer);
            }
            int result = 1 + (int)(BitConverter.ToUInt32(buffer, 0) % 46);
            if (result < 1 || result > 47)
            {
                return 23;
            }
                
            return result;
        }
        #endregion

        #region [公司客服]
        public static List<string> getCaptionNameXML()
        {
            // Collects the value, hotline and hotlineNub attributes of captionName in the order
            // they appear in the file. List positions therefore depend on attribute order, and a
            // missing attribute shortens the list. Returns null when Resources/captionName.xml is
            // missing.
            List<string> captionList = new List<string>();
            string captionNameStr = "";
            string hotLineStr = "";
            string hotLineNubStr = "";

            string captionNameXMLPath = rootDirectory + "//Resources//captionName.xml";
            if (!System.IO.File.Exists(captionNameXMLPath))
            {
                return null;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(captionNameXMLPath);
            XmlNode rootNode = xDoc.SelectSingleNode("captionName");
            string defCaptionName = "";
            foreach (XmlAttribute attribute in rootNode.Attributes)
            {
                if (attribute.Name == "value")
                {
                    captionNameStr = attribute.Value;
                    captionList.Add(captionNameStr);
                }
                else if (attribute.Name == "hotline")
                {
                    hotLineStr = attribute.Value;
                    captionList.Add(hotLineStr);
                }
                else if (attribute.Name == "hotlineNub")
                {
                    hotLineNubStr = attribute.Value;
                    // A hotline number other than "" or a single space turns isFuWuReXian on.
                    // Nothing here turns it off, so a true value set earlier by initSystemConfig
                    // stays.
                    if (hotLineNubStr != "" && hotLineNubStr != " ")
                    {
                        isFuWuReXian = true;
                    }
                    captionList.Add(hotLineNubStr);
                }
            }
            return captionList;

        }
        /// <summary>
        /// 20130813
        /// 初始化拆分条距离
        /// </summary>
        /// <returns></returns>
        public static int initDistance()
        {
            // Returns the splitter distance stored in splitterDistance.xml, or 0 when the file is
            // missing or the value is blank, so 0 means nothing was saved. This reads from
            // Application.StartupPath directly, not from rootDirectory. A non-numeric value makes
            // Convert.ToInt32 throw.
            string distanceStr = "";
            String distancePath = Application.StartupPath + "//splitterDistance.xml";
            if (!System.IO.File.Exists(distancePath))
            {
                //没有文件，返回
                return 0;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(distancePath);
            XmlNode rootNode = xDoc.SelectSingleNode("distance");
            foreach (XmlAttribute attribute in rootNode.Attributes)
            {
                if (attribute.Name == "value")
                {
                    distanceStr = attribute.Value;
                }
            }
            if (distanceStr == "" || distanceStr == " ")
            {
                //没有初始化，返回。
                return 0;
            }
            else
                return Convert.ToInt32(distanceStr);
        }
        #endregion

        #region [欢迎界面-弹出界面]
        /// <summary>
        /// 20130718
        /// 初始化欢迎界面
        /// </summary>
        /// <returns></returns>
        public static void initWelcomeFileName()
        {
            // Fills welcomeFileNameList with the ITEM texts under NOTICE_LIST in notice.xml,
            // dropping duplicates. The stored CRC for notice.xml is passed to
            // GlobalData.getWelcomeFileByte, and the string it returns is used as the path to
            // load. A local copy under rootDirectory and GlobalData.welcomeFileSavePath replaces
            // that path whenever the file exists.
            string fileName = "notice.xml";
            string welcomePath = rootDirectory + "\\" + GlobalData.welcomeFileSavePath + "\\" + fileName;

            // getFileCRC returns an int; the cast to uint keeps the same bits in the default
            // unchecked context, so a stored -1 becomes 4294967295. An unknown file gives 0.
            uint welcomeValue = (uint)getFileCRC(fileName);
            string welcomeFile = GlobalData.getWelcomeFileByte(RequestNo.H5SDK_ENUM_FT_COMMON_FILE,
                            fileName, RequestNo.H5SDK_ENUM_FT_COMMON_LENGTH, welcomeValue);
            if (System.IO.File.Exists(welcomePath))
            {
                welcomeFile = welcomePath;
            }
            if (welcomeFile == null || welcomeFile == "")
            {
                return;

            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(welcomeFile);
            XmlNode rootNode = xDoc.SelectSingleNode("NOTICE_LIST");
            XmlNodeList listXml = ((XmlElement)rootNode).GetElementsByTagName("ITEM");
            // With no ITEM elements the list is left as it was, not cleared, and it stays null if
            // it was never created.
            if (listXml != null && listXml.Count > 0)
            {
                if (welcomeFileNameList == null)
                {
                    welcomeFileNameList = new List<string>();
                }
                if (welcomeFileNameList.Count > 0)
                    welcomeFileNameList.Clear();
                string atom = "";
                for (int i = 0; i < listXml.Count; i++)
                {
                    atom = listXml[i].InnerText;
                    if (!welcomeFileNameList.Contains(atom))
                    {
                        welcomeFileNameList.Add(atom);
                    }
                }
            }
        }

        /// <summary>
        /// 20130718
        /// 保存是否显示过欢迎界面
        /// </summary>
        /// <returns></returns>
        public static void editWelcomeFileNameXML(string value)
        {
            // Puts value at the front of welcomeFileNameList, which must already exist;
            // initWelcomeFileName creates it only when ITEMs were found, and a null list throws
            // here. The in-memory change happens even when the file is missing.
            welcomeFileNameList.Insert(0, value);
            String welcomeFileNamePath = System.Windows.Forms.Application.StartupPath + "//welcomeFileName.xml";
            if (!System.IO.File.Exists(welcomeFileNamePath))
            {
                return;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(welcomeFileNamePath);
            XmlNode rootNode = xDoc.SelectSingleNode("welcome");
            foreach (XmlAttribute attribute in rootNode.Attributes)
            {
                if (attribute.Name == "value")
                {
                    // The saved value is welcomeFileNameS followed by the new name: with
                    // welcomeFileNameS "a" and value "b", the attribute becomes "a,b".
                    // welcomeFileNameS is only read here, never updated.
                    if (welcomeFileNameS != "")
                    {
                        attribute.Value = welcomeFileNameS + "," + value;
                    }
                    else
                    {
                        attribute.Value = value;
                    }
                }
            }
            xDoc.Save(welcomeFileNamePath);
        }
        #endregion

        #region [DataTable转List<时间转换>]
        /// <summary>
        /// 20130718
        /// 历史撤单转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<HistoryRevokeDeal> changeDTtoListRevokeHis(DataTable dt)
        {
            // Maps each row to a HistoryRevokeDeal, keeping time and date as raw strings. A null
            // or empty table returns null, not an empty list. Every listed column must exist, or
            // the indexer throws ArgumentException, and the numeric cells must convert to decimal.
            List<HistoryRevokeDeal> returnList = new List<HistoryRevokeDeal>();
            if (dt == null || dt.Rows.Count <= 0)
                return null;

            HistoryRevokeDeal model;
            DataRow dr;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new HistoryRevokeDeal();
                dr = dt.Rows[i];
                model.entrust_no = Convert.ToDecimal(dr["entrust_no"]);
                model.business_amount = Convert.ToDecimal(dr["business_amount"]);
                model.business_price = Convert.ToDecimal(dr["business_price"]);
                model.entrust_amount = Convert.ToDecimal(dr["entrust_amount"]);
                model.entrust_price = Convert.ToDecimal(dr["entrust_price"]);
                model.entrust_status = Convert.ToString(dr["entrust_status"]);
                model.entrust_time = Convert.ToString(dr["entrust_time"]);
                model.entrust_date = Convert.ToString(dr["entrust_date"]);
                model.otc_code = Convert.ToString(dr["otc_code"]);
                model.otc_name = Convert.ToString(dr["otc_name"]);
                model.otc_prop = Convert.ToString(dr["otc_prop"]);
                returnList.Add(model);
                model = null;
                dr = null;
            }
            return returnList;
        }


        /// <summary>
        /// 20130718
        /// 撤单转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<RevokeDeal> changeDTtoListRevoke(DataTable dt)
        {
            
            // Same mapping for today's cancellations, except that entrust_time becomes a TimeSpan
            // and entries that are equal by RevokeDeal's equality are added only once. A null or
            // empty table returns null.
            List<RevokeDeal> returnList = new List<RevokeDeal>();
            RevokeDeal model;
            DataRow dr;

            string thisTime = "";
            if (dt == null || dt.Rows.Count <= 0)
                return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new RevokeDeal();
                dr = dt.Rows[i];
                model.entrust_no = Convert.ToDecimal(dr["entrust_no"]);
                model.business_amount = Convert.ToDecimal(dr["business_amount"]);
                model.business_price = Convert.ToDecimal(dr["business_price"]);
                model.entrust_amount = Convert.ToDecimal(dr["entrust_amount"]);
                model.entrust_price = Convert.ToDecimal(dr["entrust_price"]);
                model.entrust_status = Convert.ToString(dr["entrust_status"]);
                // dealTime first restores the lost leading zero and adds colons. DateTime.Parse
                // then reads it as a time of today, and TimeOfDay keeps only the time: "93015"
                // gives "09:30:15", which gives 09:30:15. A time that dealTime leaves unformatted,
                // such as "", makes the parse throw FormatException.
                thisTime = dealTime(Convert.ToString(dr["entrust_time"]));
                model.entrust_time = DateTime.Parse(thisTime).TimeOfDay;
                model.otc_code = Convert.ToString(dr["otc_code"]);
                model.otc_name = Convert.ToString(dr["otc_name"]);
                model.otc_prop = Convert.ToString(dr["otc_prop"]);

                if (!returnList.Contains(model))
                {
                    returnList.Add(model);
                }
                model = null;
                dr = null;

            }
            return returnList;
        }
        /// <summary>
        /// 20130827
        /// 成交当日转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<Deal> changeDTtoListDeal(DataTable dt)
        {
            // Maps today's deals. business_time goes through dealDealTime, which drops digits
            // after the seconds, so "14300012" becomes 14:30:00. A null or empty table returns
            // null.
            List<Deal> returnList = new List<Deal>();
            Deal model;
            DataRow dr;
            string thisTime = "";
            if (dt == null || dt.Rows.Count <= 0)
                return null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new Deal();
                dr = dt.Rows[i];
                model.business_no = Convert.ToDecimal(dr["business_no"]);
                model.entrust_no = Convert.ToDecimal(dr["entrust_no"]);
                model.business_amount = Convert.ToDecimal(dr["business_amount"]);
                model.business_price = Convert.ToDecimal(dr["business_price"]);
                model.business_balance = Convert.ToDecimal(dr["business_balance"]);
                model.real_status = Convert.ToString(dr["real_status"]);
                thisTime = dealDealTime(Convert.ToString(dr["business_time"]));
                model.business_time = DateTime.Parse(thisTime).TimeOfDay;
                model.otc_code = Convert.ToString(dr["otc_code"]);
                model.otc_name = Convert.ToString(dr["otc_name"]);
                model.otc_prop = Convert.ToString(dr["otc_prop"]);
                returnList.Add(model);
                model = null;
                dr = null;
            }
            return returnList;
        }

        #endregion

        #region [DataTable转List<历史转换>]
        /// <summary>
        /// 20130718
        /// 历史成交的转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<HistoryDeal> changeDTtoListDealHis(DataTable dt)
        {

            // History deals keep business_time and init_date as raw strings. A null or empty table
            // returns null, and unlike the cancellation mapping there is no duplicate check.
            List<HistoryDeal> returnList = new List<HistoryDeal>();
            if (dt == null || dt.Rows.Count <= 0)
                return null;

            HistoryDeal model;
            DataRow dr;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new HistoryDeal();
                dr = dt.Rows[i];
                model.business_no = Convert.ToDecimal(dr["business_no"]);
                model.entrust_no = Convert.ToDecimal(dr["entrust_no"]);
                model.business_amount = Convert.ToDecimal(dr["business_amount"]);
                model.business_price = Convert.ToDecimal(dr["business_price"]);
                model.business_balance = Convert.ToDecimal(dr["business_balance"]);
                model.business_time = Convert.ToString(dr["business_time"]);
                model.init_date = Convert.ToString(dr["init_date"]);
                model.otc_code = Convert.ToString(dr["otc_code"]);
                model.otc_name = Convert.ToString(dr["otc_name"]);
                model.business_name = Convert.ToString(dr["business_name"]);
                returnList.Add(model);
                model = null;
                dr = null;
            }
            return returnList;
        }

        #endregion

        #region [数字转换为中文大写数字]
        /// <summary>
        /// 20130819
        /// 将纯数和带小数的数字都转换为中文大写
        /// </summary>
        /// <param name="capValue"></param>
        /// <returns></returns>
        public static string ConvertIntToUppercaseAmount(string capValue)
        {
            // Reads the digits from right to left. DXSZ holds the ten uppercase digits, each at
            // the index of its value. DXDW holds one unit per place: indexes 0-3 are the decimal
            // units down to the fourth decimal, 4 is the yuan unit of the units digit, and higher
            // indexes are the integer units. n is the DXDW index of the current digit, last is the
            // text built so far, and ldxsz is the digit read just before, to the right.
            string cap = "";
            String last = "";
            String smallLast = "";
            String newLast = "";
            int ldxsz = -1;

            int x = 0;
            int n = 4;//因为个位是元 所以个位before 为“元” 循环是看下一位是否是零什么的
            if (Convert.ToDouble(capValue) == 0)
                return "";
            // With a dot, n starts below 4 by the number of decimals, so the last decimal gets its
            // own unit: "12.5" has one decimal and starts at index 3, the jiao unit, while two
            // decimals start at 2. The input may have at most four decimals, the smallest unit in
            // DXDW.
            int dot = capValue.IndexOf('.');
            if (dot >= 0)
            {
                //有小数时从最末一位小数的单位（角、分、厘、毫）读起，末尾的零不读
                n = 4 - (capValue.Length - 1 - dot);
                // Setting ldxsz to 0 silences trailing zero decimals: a zero whose right-hand
                // neighbour is also zero (or which is the last digit) adds no 零, so "12.50" reads
                // the same as "12.5". Without a dot ldxsz stays -1, which lets a zero units digit
                // still emit the yuan unit.
                ldxsz = 0;
            }

            for (int i = capValue.Length - 1; i >= 0; --i)
            {
                //一位一位地读数字
                if (i == dot)
                    continue;
                x = Convert.ToInt16(capValue.Substring(i, 1));
                // An index above 30, the last unit in DXDW, stops the loop, so digits beyond that
                // place are dropped rather than read.
                if (n > 30)
                {
                    break;
                }
                if (x != 0)
                {
                    // A non-zero digit gives digit plus unit: 5 at index 3 gives 伍角, and 1 at
                    // index 5 gives 壹拾.
                    cap = DXSZ.Substring(x, 1) + DXDW.Substring(n, 1);
                }
                else
                {
                    // A zero emits only a section unit (元, 萬, 亿, 兆, 京, 垓 at indexes 4, 8, 12, 17,
                    // 23, 30), so a section is still named when its lowest digit is zero; other
                    // places stay empty.
                    switch (n)
                    {
                        case 4:
                            cap = "元";
                            break;
                        case 8:
                            cap = "萬";
                            break;
                        case 12:
                            cap = "亿";
                            break;
                        case 17:
                            cap = "兆";
                            break;
                        case 23:
                            cap = "京";
                            break;
                        case 30:
                            cap = "垓";
                            break;
                    }
                    // A zero directly to the left of a non-zero digit adds 零, so "101" becomes
                    // 壹佰零壹元. A zero after another zero adds nothing, so a run of zeros gives at
                    // most one 零. The yuan unit never gets 零 appended.
                    if (ldxsz != 0)
                    {
                        if (cap != "")
                        {
                            if (cap != "元")
                                cap += "零";
                        }
                        else
                        {
                            cap = "零";
                        }
                    }

                }
                //除去连续多个十百千万
                if (last.Length > 0)
                {
                    // When a higher section unit arrives, a lower section unit left at the front
                    // by an all-zero section is removed. Example "100000000": the zero at index 8
                    // leaves last as "萬元"; the 1 at index 12 gives 壹亿, and because 亿 ranks above 萬
                    // in SCDW the 萬 is dropped, giving "壹亿元".
                    newLast = last.Substring(0, 1);
                    smallLast = DXDW.Substring(n, 1);
                    if (SCDW.IndexOf(newLast) > 0)
                    {
                        if (SCDW.IndexOf(smallLast) > SCDW.IndexOf(newLast))
                        {
                            last = last.Substring(1);
                        }
                    }
                }
                last = cap + last;
                // The current digit becomes the previous digit for the next step, and n moves one
                // place to the left.
                ldxsz = x;
                ++n;
                cap = "";
            }
            return last;
        }
        #endregion

        /// <summary>
        /// 20130902
        /// 获取官网URL
        /// </summary>
        /// <returns></returns>
        public static string getGuanWangURL()
        {
            //1223 直接从config里读取
            if (GlobalData.guanWangURL != "")
                return GlobalData.guanWangURL;

            // A non-empty GlobalData.guanWangURL, set by initSystemConfig from OfficialWebsiteURL
            // or by an earlier call here, is returned before any file is read. Otherwise the
            // method returns url/value from GuanWangURL.xml, and "" when the file is missing.
            string thisURL = "";
            string thisOtherURL = "";

            String guanWangPath = System.Windows.Forms.Application.StartupPath + "//GuanWangURL.xml";
            if (!System.IO.File.Exists(guanWangPath))
            {
                return "";
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(guanWangPath);
            XmlNode rootNode = xDoc.SelectSingleNode("url");
            foreach (XmlAttribute attribute in rootNode.Attributes)
            {
                if (attribute.Name == "value")
                {
                    thisURL = attribute.Value;
                }else if (attribute.Name == "othervalue")
                {
                    thisOtherURL = attribute.Value;
                }
            }
            //1223 加入读取config文件，config没读取到则从这里读
            if (!thisURL.Equals(""))
            {
                GlobalData.guanWangURL = thisURL;
            }
            // A non-empty othervalue replaces GlobalData.xinYongHuZhuCeURL, even if
            // initSystemConfig had set it from registeredURL.
            if (!thisOtherURL.Equals(""))
            {
                GlobalData.xinYongHuZhuCeURL = thisOtherURL;
            }
            //1223 end
            return thisURL;
        }
        #endregion

        #region [初始化CRC列表]
        /// <summary>
        /// 20131225
        /// 初始化crc列表
        /// </summary>
        public static void initCRCDic()
        {
            // Rebuilds fileCRCDic from fileCRC.xml as file name to CRC. The dictionary is cleared
            // first, so a missing file leaves it empty, and getFileCRC then answers 0 for every
            // name.
            if (fileCRCDic == null)
                fileCRCDic = new Dictionary<string, int>();
            if (fileCRCDic.Count > 0)
                fileCRCDic.Clear();

            String crcPath = rootDirectory + "//fileCRC.xml";
            if (!System.IO.File.Exists(crcPath))
            {
                return;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(crcPath);
            XmlNode rootNode = xDoc.SelectSingleNode("crcs");
            if (rootNode.ChildNodes.Count == 0)
                return;
            XmlNodeList listXml = rootNode.ChildNodes;
            // fName and fCRC carry over between elements. An element without fileCRC gets the
            // previous element's CRC, and one without fileName repeats the previous name and is
            // skipped by the key check.
            string fName = "";
            int fCRC = 0;
            foreach (XmlNode groupNode in listXml)
            {
                foreach (XmlAttribute attribute in groupNode.Attributes)
                {
                    if (attribute.Name == "fileName")
                    {
                        fName = attribute.Value;
                    }
                    else if (attribute.Name == "fileCRC")
                    {
                        // An empty CRC counts as 0; a value outside the int range makes
                        // Convert.ToInt32 throw OverflowException.
                        string crcStr = attribute.Value;
                        if (crcStr == "")
                            fCRC = 0;
                        else
                            fCRC = Convert.ToInt32(crcStr);
                    }
                }
                // When a file name appears more than once, the first entry in the file wins.
                if (!fileCRCDic.ContainsKey(fName))
                {
                    fileCRCDic.Add(fName, fCRC);
                }
            }
        }
        /// <summary>
        /// 20131225
        /// 查找crc值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int getFileCRC(string name)
        {
            // Returns 0 for names not in fileCRCDic, which is every name before initCRCDic has
            // run. The dictionary is created on demand, so the lookup never meets null.
            if (fileCRCDic == null)
                fileCRCDic = new Dictionary<string, int>();
            if (fileCRCDic.ContainsKey(name))
                return fileCRCDic[name];
            else
                return 0;
        }
        /// <summary>
        /// 20131225
        /// 修改crc值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static void editFileCRC(string name, int crc)
        {


            // The work is queued on the thread pool and the call returns at once, so the file may
            // not be written yet when the caller goes on. An unchanged CRC returns without
            // touching the file, a changed one updates the matching element, and an unknown name
            // appends a new crc element.
            ThreadPool.QueueUserWorkItem(delegate
            {
                bool editFlag = false;
                if (fileCRCDic == null)
                    fileCRCDic = new Dictionary<string, int>();
                if (fileCRCDic.ContainsKey(name))
                {
                    if (crc == fileCRCDic[name])
                    {
                        return;
                    }
                    else
                    {
                        fileCRCDic[name] = crc;
                        editFlag = true;
                    }
                }
                else
                    fileCRCDic.Add(name, crc);



                // The dictionary is already updated at this point, so when the file is missing the
                // new value is kept in memory only.
                String crcPath = rootDirectory + "//fileCRC.xml";
                if (!System.IO.File.Exists(crcPath))
                {
                    return;
                }
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(crcPath);
                XmlNode rootNode = xDoc.SelectSingleNode("crcs");

                if (!editFlag)
                {
                    XmlElement funcNode = xDoc.CreateElement("crc");
                    funcNode.SetAttribute("fileName", name);
                    funcNode.SetAttribute("fileCRC", Convert.ToString(crc));
                    rootNode.AppendChild(funcNode);
                }
                else
                {
                    XmlNodeList groupNodeList = rootNode.ChildNodes;

                    bool bFlag = false;
                    // bFlag is set by fileName and read by the fileCRC attribute that follows on
                    // the same element, so fileName must come first, as it does in the elements
                    // appended above. Only the first matching element is changed.
                    foreach (XmlNode groupNode in groupNodeList)
                    {
                        foreach (XmlAttribute attribute in groupNode.Attributes)
                        {
                            if (attribute.Name == "fileName")
                            {
                                if (name.Equals(attribute.Value))
                                {
                                    bFlag = true;
                                }
                            }
                            else if (attribute.Name == "fileCRC")
                            {
                                if (bFlag)
                                {
                                    attribute.Value = Convert.ToString(crc);
                                    break;
                                }
                            }

                        }
                        if (bFlag)
                        {
                            break;
                        }
                    }
                }
                xDoc.Save(crcPath);
            });
        }
        #endregion

        #region [保存个人账户]
        /// <summary>
        /// 20131225
        /// 保存账户
        /// </summary>
        /// <param name="accountAndName"></param>
        /// <param name="account"></param>
        /// <param name="password"></param>
        /// <param name="fundAccount"></param>
        /// <param name="otcAccount"></param>
        public static void savePassword(string accountAndName,string account, string password,string fundAccount,string otcAccount)
        {
            // Appends a new account element to accountInfo.xml on a pool thread. Its six children
            // come in the order loginNow, accountAndName, account, password, fundAccount,
            // otcAccount. Existing entries are not checked, so saving the same account twice gives
            // two elements; editPassword and deletePassword then act on the first, and editStatus
            // on each.
            ThreadPool.QueueUserWorkItem(delegate
            {
            lock (accountInfoLock) {
                string accountInfoPath = System.Windows.Forms.Application.StartupPath + "//accountInfo.xml";
                if (!System.IO.File.Exists(accountInfoPath))
                {
                    return;
                }
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(accountInfoPath);
                XmlNode rootNode = xDoc.SelectSingleNode("accounts");

                // The outer element is named account and holds an inner account child. The other
                // methods find the inner one with GetElementsByTagName, which searches descendants
                // only.
                XmlElement funcNode = xDoc.CreateElement("account");

                XmlElement loginNowNode = xDoc.CreateElement("loginNow");
                loginNowNode.InnerText = "0";
                // An account saved after the login that made it the current one (editStatus ran
                // before it stood in the file) is saved as the current one.
                if (account.Equals(GlobalData.beforeAccount))
                {
                    loginNowNode.InnerText = "1";
                }
                funcNode.AppendChild(loginNowNode);

                XmlElement accountAndNameNode = xDoc.CreateElement("accountAndName");
                accountAndNameNode.InnerText = accountAndName;
                funcNode.AppendChild(accountAndNameNode);

                XmlElement accountNode = xDoc.CreateElement("account");
                accountNode.InnerText = account;
                funcNode.AppendChild(accountNode);

                XmlElement funcPwdNode = xDoc.CreateElement("password");
                funcPwdNode.InnerText = password;
                funcNode.AppendChild(funcPwdNode);

                XmlElement fundAccountNode = xDoc.CreateElement("fundAccount");
                fundAccountNode.InnerText = fundAccount;
                funcNode.AppendChild(fundAccountNode);

                XmlElement otcAccountNode = xDoc.CreateElement("otcAccount");
                otcAccountNode.InnerText = otcAccount;
                funcNode.AppendChild(otcAccountNode);


                rootNode.AppendChild(funcNode);
                xDoc.Save(accountInfoPath);

            }
            });
            
        }
        #endregion

        #region [修改个人账户]
        /// <summary>
        /// 20131225
        /// 修改账户
        /// </summary>
        /// <param name="accountAndName"></param>
        /// <param name="account"></param>
        /// <param name="password"></param>
        /// <param name="fundAccount"></param>
        /// <param name="otcAccount"></param>
        public static void editPassword(string accountAndName, string account, string password, string fundAccount, string otcAccount)
        {
            // Finds the first entry whose inner account text equals account and overwrites its
            // five text fields; loginNow is left as it is. With no match the file is saved back
            // unchanged.
            ThreadPool.QueueUserWorkItem(delegate
            {
            lock (accountInfoLock) {
                string accountInfoPath = System.Windows.Forms.Application.StartupPath + "//accountInfo.xml";
                if (!System.IO.File.Exists(accountInfoPath))
                {
                    return;
                }
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(accountInfoPath);
                XmlNode rootNode = xDoc.SelectSingleNode("accounts");
                XmlNodeList groupNodeList = rootNode.ChildNodes;
                string this_name = "";
                foreach (XmlNode groupNode in groupNodeList)
                {
                    XmlElement thisNode = ((XmlElement)groupNode);
                    // Called on the outer account element, GetElementsByTagName returns only its
                    // descendants, so [0] is the inner account child. An entry without one makes
                    // [0] throw before the save.
                    XmlNodeList accountXml = ((XmlElement)groupNode).GetElementsByTagName("account");
                    this_name = accountXml[0].InnerText;
                    if (this_name.Equals(account))
                    {
                        XmlNodeList accountAndNameXml = ((XmlElement)groupNode).GetElementsByTagName("accountAndName");
                        if (accountAndNameXml != null && accountAndNameXml.Count > 0)
                        {
                            accountAndNameXml[0].InnerText = accountAndName;
                        }

                        XmlNodeList ac2Xml = ((XmlElement)groupNode).GetElementsByTagName("account");
                        if (ac2Xml != null && ac2Xml.Count > 0)
                        {
                            ac2Xml[0].InnerText = account;
                        }

                        XmlNodeList passwordXml = ((XmlElement)groupNode).GetElementsByTagName("password");
                        if (passwordXml != null && passwordXml.Count > 0)
                        {
                            passwordXml[0].InnerText = password;
                        }

                        XmlNodeList fundAccountXml = ((XmlElement)groupNode).GetElementsByTagName("fundAccount");
                        if (fundAccountXml != null && fundAccountXml.Count > 0)
                        {
                            fundAccountXml[0].InnerText = fundAccount;
                        }

                        XmlNodeList otcAccountXml = ((XmlElement)groupNode).GetElementsByTagName("otcAccount");
                        if (otcAccountXml != null && otcAccountXml.Count > 0)
                        {
                            otcAccountXml[0].InnerText = otcAccount;
                        }
                        break;
                    }    
                }
                xDoc.Save(accountInfoPath);
            }
            });
        }
        #endregion

        #region [修改当前账户状态]
        /// <summary>
        /// 20131225
        /// 修改当前账户状态
        /// </summary>
        /// <param name="beforeAccount"></param>
        /// <param name="nowAccount"></param>
        public static void editStatus(string beforeAccount, string nowAccount)
        {
            // Marks beforeAccount as not current (loginNow 0) and nowAccount as current (loginNow
            // 1) in every matching entry, since the loop does not stop at the first. When both
            // names are the same, the first branch wins and the entry ends at 0.
            ThreadPool.QueueUserWorkItem(delegate
            {
            lock (accountInfoLock) {
                string accountInfoPath = System.Windows.Forms.Application.StartupPath + "//accountInfo.xml";
                if (!System.IO.File.Exists(accountInfoPath))
                {
                    return;
                }
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(accountInfoPath);
                XmlNode rootNode = xDoc.SelectSingleNode("accounts");
                XmlNodeList groupNodeList = rootNode.ChildNodes;
                string this_name = "";
                foreach (XmlNode groupNode in groupNodeList)
                {
                    XmlElement thisNode = ((XmlElement)groupNode);
                    XmlNodeList accountXml = ((XmlElement)groupNode).GetElementsByTagName("account");
                    this_name = accountXml[0].InnerText;
                    if (this_name.Equals(beforeAccount))
                    {
                        XmlNodeList loginNowXml = ((XmlElement)groupNode).GetElementsByTagName("loginNow");
                        if (loginNowXml != null && loginNowXml.Count > 0)
                        {
                            loginNowXml[0].InnerText = "0";
                        }
                    }
                    else if (this_name.Equals(nowAccount))
                    {
                        XmlNodeList loginNowXml = ((XmlElement)groupNode).GetElementsByTagName("loginNow");
                        if (loginNowXml != null && loginNowXml.Count > 0)
                        {
                            loginNowXml[0].InnerText = "1";
                        }
                    }
                }
                xDoc.Save(accountInfoPath);
            }
            });
        }
        #endregion

        #region [删除账户]
        /// <summary>
        /// 20131225
        /// 删除账户
        /// </summary>
        /// <param name="account"></param>
        public static void deletePassword(string account)
        {
            // Removes the first entry whose inner account text equals account, then saves. With no
            // match the file is rewritten unchanged.
            ThreadPool.QueueUserWorkItem(delegate
            {
            lock (accountInfoLock) {
                string accountInfoPath = System.Windows.Forms.Application.StartupPath + "//accountInfo.xml";
                if (!System.IO.File.Exists(accountInfoPath))
                {
                    return;
                }
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(accountInfoPath);
                XmlNode rootNode = xDoc.SelectSingleNode("accounts");
                XmlNodeList groupNodeList = rootNode.ChildNodes;
                string this_name = "";
                foreach (XmlNode groupNode in groupNodeList)
                {
                    XmlElement thisNode = ((XmlElement)groupNode);
                    XmlNodeList accountXml = ((XmlElement)groupNode).GetElementsByTagName("account");
                    this_name = accountXml[0].InnerText;
                    if (this_name.Equals(account))
                    {
                        rootNode.RemoveChild(groupNode);
                        // Leaving the loop right after RemoveChild stops the foreach from going on
                        // over the live ChildNodes list it has just changed.
                        break;
                    }
                }

                xDoc.Save(accountInfoPath);

            }
            });

        }
        #endregion

        #region [其他方法]
        /// <summary>
        /// 20131225
        /// 是否为true
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool strToBool(string value)
        {
            // Only the exact text "0" is false; "", "1", "false" and any other text are true, the
            // opposite default to changeIntToBool. Null throws.
            if (value.Equals("0"))
                return false;
            else
                return true;
        }
        #endregion

        #region [读取config初始化系统参数]
        /// <summary>
        /// 20140103
        /// 初始化config参数
        /// </summary>
        /// <returns></returns>
        public static bool initSystemConfig()
        {
            // Copies known elements of config.xml into GlobalData and this class. Each tag is
            // searched for anywhere under the config root and the first match is used; an absent
            // tag leaves the current value as it was. Returns false only when the file is missing.
            // Otherwise it returns strToBool of isYuanXingLogPic, which is true when that tag is
            // absent or holds anything but "0".
            string logIndex = "";

            //解析config获取仅含server地址的配置
            String configPath = System.Windows.Forms.Application.StartupPath + "//config.xml";
            if (!System.IO.File.Exists(configPath))
            {
                return false;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(configPath);
            XmlNode rootNode = xDoc.SelectSingleNode("config");


            XmlNodeList yuanXingLogoPic = ((XmlElement)rootNode).GetElementsByTagName("isYuanXingLogPic");
            if (yuanXingLogoPic != null && yuanXingLogoPic.Count > 0)
            {
                logIndex = yuanXingLogoPic[0].InnerText;
            }


            //登录界面 电折互转

            XmlNodeList DYYT_ShenGou = ((XmlElement)rootNode).GetElementsByTagName("isDYYTShenGou");
            if (DYYT_ShenGou != null && DYYT_ShenGou.Count > 0)
            {
                // Flags read here go through strToBool, so an element that is present but empty
                // turns its flag on.
                GlobalData.isDYYTShenGou = strToBool(DYYT_ShenGou[0].InnerText);
            }

            //是否显示我要开户按钮
            XmlNodeList TopGuanWangBtn = ((XmlElement)rootNode).GetElementsByTagName("TopGuanWangBtn");
            if (TopGuanWangBtn != null && TopGuanWangBtn.Count > 0)
            {
                GlobalData.isTopGuanWangBtn = strToBool(TopGuanWangBtn[0].InnerText);
            }

            XmlNodeList defortMoneyType = ((XmlElement)rootNode).GetElementsByTagName("defortMoneyType");
            if (defortMoneyType != null && defortMoneyType.Count > 0)
            {
                GlobalData.defortMoneyType = defortMoneyType[0].InnerText;
            }
            XmlNodeList amountUnit = ((XmlElement)rootNode).GetElementsByTagName("amountUnit");
            if (amountUnit != null && amountUnit.Count > 0)
            {
                GlobalData.amountUnit = amountUnit[0].InnerText;
            }
            XmlNodeList isHistoryMoney = ((XmlElement)rootNode).GetElementsByTagName("isHistoryMoney");
            if (isHistoryMoney != null && isHistoryMoney.Count > 0)
            {
                GlobalData.isHistoryMoney = strToBool(isHistoryMoney[0].InnerText);
            }
            XmlNodeList productName = ((XmlElement)rootNode).GetElementsByTagName("productName");
            if (productName != null && productName.Count > 0)
            {
                GlobalData.productName = productName[0].InnerText;
            }
            XmlNodeList registeredURL = ((XmlElement)rootNode).GetElementsByTagName("registeredURL");
            if (registeredURL != null && registeredURL.Count > 0)
            {
                GlobalData.xinYongHuZhuCeURL = registeredURL[0].InnerText;
            }
            XmlNodeList OfficialWebsiteURL = ((XmlElement)rootNode).GetElementsByTagName("OfficialWebsiteURL");
            if (OfficialWebsiteURL != null && OfficialWebsiteURL.Count > 0)
            {
                // Setting guanWangURL here makes getGuanWangURL return it without reading
                // GuanWangURL.xml.
                GlobalData.guanWangURL = OfficialWebsiteURL[0].InnerText;
            }
            XmlNodeList agreeValue = ((XmlElement)rootNode).GetElementsByTagName("agreeValueType");
            if (agreeValue != null && agreeValue.Count > 0)
            {
                GlobalData.agreeValue = agreeValue[0].InnerText;
            }
            XmlNodeList marketValue = ((XmlElement)rootNode).GetElementsByTagName("marketValueType");
            if (marketValue != null && marketValue.Count > 0)
            {
                GlobalData.marketValue = marketValue[0].InnerText;
            }
            XmlNodeList backstageType = ((XmlElement)rootNode).GetElementsByTagName("backstageType");
            if (backstageType != null && backstageType.Count > 0)
            {
                GlobalData.cresOrJres = backstageType[0].InnerText;
            }
            XmlNodeList captionName = ((XmlElement)rootNode).GetElementsByTagName("captionName");
            if (captionName != null && captionName.Count > 0)
            {
                GlobalData.captionName = captionName[0].InnerText;
            }
            XmlNodeList hotline = ((XmlElement)rootNode).GetElementsByTagName("hotline");
            if (hotline != null && hotline.Count > 0)
            {
                GlobalData.hotline = hotline[0].InnerText;
            }
            XmlNodeList hotlineNub = ((XmlElement)rootNode).GetElementsByTagName("hotlineNub");
            if (hotlineNub != null && hotlineNub.Count > 0)
            {
                GlobalData.hotlineNub = hotlineNub[0].InnerText;
                // A non-empty hotline number turns isFuWuReXian on; an empty one leaves the flag
                // as it was rather than turning it off.
                if (GlobalData.hotlineNub != "")
                {
                    isFuWuReXian = true;
                }
            }

            //1225
            XmlNodeList isNeedG = ((XmlElement)rootNode).GetElementsByTagName("isNeedGuoLvC");
            if (isNeedG != null && isNeedG.Count > 0)
            {
                isNeedGuoLvC = strToBool(isNeedG[0].InnerText);
            }

            //帮助中心
            XmlNodeList HelpURL = ((XmlElement)rootNode).GetElementsByTagName("HelpURL");
            if (HelpURL != null && HelpURL.Count > 0)
            {
                GlobalData.HelpURL = HelpURL[0].InnerText;
            }

            XmlNodeList defortGunDongGongGao = ((XmlElement)rootNode).GetElementsByTagName("defortGunDongGongGao");
            if (defortGunDongGongGao != null && defortGunDongGongGao.Count > 0)
            {
                GlobalData.defortGunDongGongGao = defortGunDongGongGao[0].InnerText;
            }
            //菜单样式
            XmlNodeList menuItemStyle = ((XmlElement)rootNode).GetElementsByTagName("menuItemStyle");
            if (menuItemStyle != null && menuItemStyle.Count > 0)
            {
                GlobalData.menuItemStyle = menuItemStyle[0].InnerText;
            }
            //忘记密码、注册短信
            XmlNodeList forgetPasswordURL = ((XmlElement)rootNode).GetElementsByTagName("forgetPasswordURL");
            if (forgetPasswordURL != null && forgetPasswordURL.Count > 0)
            {
                GlobalData.forgetPasswordURL = forgetPasswordURL[0].InnerText;
            }
            XmlNodeList messageURL = ((XmlElement)rootNode).GetElementsByTagName("messageURL");
            if (messageURL != null && messageURL.Count > 0)
            {
                GlobalData.messageURL = messageURL[0].InnerText;
            }
            XmlNodeList APIkey = ((XmlElement)rootNode).GetElementsByTagName("APIkey");
            if (APIkey != null && APIkey.Count > 0)
            {
                GlobalData.APIkey = APIkey[0].InnerText;
            }


            return strToBool(logIndex);
        }
        #endregion
    }

}
