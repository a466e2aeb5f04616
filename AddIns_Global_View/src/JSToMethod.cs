/*
 * Holds stock records, a record of saved position values, and a log writer. StockInitInformation
 * and HistoryBack are plain property bags. Only StockInitInformation adds behaviour: its equality
 * compares stock codes alone. H5sdkLog appends entries to H5sdklog.txt in the working directory,
 * moving a file over 10 MB aside under a timestamped name first. Its writers are synchronized on
 * the instance, so callers that share the static h5log instance take turns. The static helpers
 * read the caller's source line and file from the stack trace.
 */
using System;




using System.IO;
using Alnonex.Framework.Communication;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Alnonex.Framework.EvviTor;


namespace AddIns_Global_View
{
    /// <summary>
    /// Mutable record for one stock's market, code type, code, status, Chinese and English names,
    /// and trade date.
    /// </summary>
    public class StockInitInformation 
    {
        private int marketType;//市场类型
        private string codeType;
        private string stockID;//对应Excel第1列的代码
        private int stockStatus;//对应Excel第2列 股票状态
        private string stockName;//对应Excel第3列 中文名称
        private string stockEnName;//对应Excel第4列 英文名称
        private int tradeDate;//非交易日时为*，交易日时为修正值，节假日收盘时为下一交易日

        public int MarketType
        {
            get { return marketType; }
            set { marketType = value; }
        }
        public string CodeType
        {
            get { return codeType; }
            set { codeType = value; }
        }
        public string StockID
        {
            get { return stockID; }
            set { stockID = value; }
        }

        public int StockStatus
        {
            get { return stockStatus; }
            set { stockStatus = value; }
        }

        public string StockName
        {
            get { return stockName; }
            set { stockName = value; }
        }

        public string StockEnName
        {
            get { return stockEnName; }
            set { stockEnName = value; }
        }

        public int TradeDate
        {
            get { return tradeDate; }
            set { tradeDate = value; }
        }

        /// <summary>
        /// Equality rests only on StockID, so two records with the same code but different names or
        /// status are equal, and List.Contains or IndexOf finds a record by code alone. obj is cast
        /// directly, so it must be a StockInitInformation.
        /// </summary>
        public override bool Equals(object obj)
        {
            StockInitInformation temp = (StockInitInformation)obj;
            if (this.StockID.Equals(temp.StockID))
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Plain holder of five values: a name, a stock code, a selected index, the first visible row
    /// index and a move count.
    /// </summary>
    public class HistoryBack
    {
        private string backNameValue;
        private string backStockCodeValue;
        private int backSelectIndexValue;
        private int backFirstVisibleRowIndexValue;
        private int backDownMoveCountValue;

        public string backName
        {
            get { return backNameValue; }
            set { backNameValue = value; }
        }
        public string backStockCode
        {
            get { return backStockCodeValue; }
            set { backStockCodeValue = value; }
        }

        public int backSelectIndex
        {
            get { return backSelectIndexValue; }
            set { backSelectIndexValue = value; }
        }

        public int backFirstVisibleRowIndex
        {
            get { return backFirstVisibleRowIndexValue; }
            set { backFirstVisibleRowIndexValue = value; }
        }

        public int backDownMoveCount
        {
            get { return backDownMoveCountValue; }
            set { backDownMoveCountValue = value; }
        }
    }

    public class H5sdkLog
    {
        public string Lineinfo = "当前行数：";
        public string Nameinfo = "当前文件名：";

        // one writer at a time: the quote threads log too
        [MethodImpl(MethodImplOptions.Synchronized)]
        public  void WriteLogFile()
        {
            /*******写入文件*********/
            string filename = Directory.GetCurrentDirectory() + "/H5sdklog.txt";
            FileInfo info = new FileInfo(filename);
            if (!info.Exists)
            {
                // Creating the file and rebuilding info is needed because FileInfo caches its
                // state, and reading Length for a missing file throws.
                FileStream fsCreate = File.Create(filename);
                fsCreate.Close();
                info = new FileInfo(filename);
            }
            // The limit is 1024 * 1024 * 10 = 10,485,760 bytes.
            if (info.Length > 1024 * 1024 * 10)
            {
                // The full log is renamed with a 17-digit timestamp down to milliseconds. info
                // still points at the original path, so OpenWrite below opens or creates a fresh,
                // empty file there.
                File.Move(Directory.GetCurrentDirectory() + "/H5sdklog.txt", Directory.GetCurrentDirectory() + "/H5sdklog" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt");
            }
            using (FileStream fs = info.OpenWrite())
            {
                StreamWriter sw = new StreamWriter(fs);
                // OpenWrite starts at position 0, so seeking to the end makes this an append;
                // without it, new text would overwrite the start of the log.
                sw.BaseStream.Seek(0, SeekOrigin.End);
                sw.Write("\n\rLog Entry : \n\r");
                // Writes the current long time followed by the long date on one line.
                sw.Write("{0} {1} \n\r",
                DateTime.Now.ToLongTimeString(),
                DateTime.Now.ToLongDateString(), "\n\r");
                sw.Write("\n\r------------------------------------------------\n\r");
                sw.Flush();
                sw.Close();
            }
        }

        /// <summary>
        /// Same create, rotate and append steps as the overload above, but it writes the caller's
        /// text instead of a timestamp header.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public  void WriteLogFile(string input)
        {
            /*******写入文件*********/
            string filename = Directory.GetCurrentDirectory() + "/H5sdklog.txt";
            FileInfo info = new FileInfo(filename);
            if (!info.Exists)
            {
                FileStream fsCreate = File.Create(filename);
                fsCreate.Close();
                info = new FileInfo(filename);
            }
            if (info.Length > 1024 * 1024 * 10 )
            {
                File.Move(Directory.GetCurrentDirectory() + "/H5sdklog.txt", Directory.GetCurrentDirectory() + "/H5sdklog" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt");
            }
            using (FileStream fs = info.OpenWrite())
            {
                StreamWriter sw = new StreamWriter(fs);
                sw.BaseStream.Seek(0, SeekOrigin.End);

                // Each entry is wrapped in "\n\r" pairs on both sides.
                sw.Write("\n\r" + input + "\n\r");
                sw.Flush();
                sw.Close();
            }
        }
        /// <summary>
        /// Returns the shared static instance. Because the writers lock per instance, only code
        /// that logs through this one object is serialized.
        /// </summary>
        internal static H5sdkLog H5Log
        {
            get {
                return h5log;
            }
        }
        public static H5sdkLog h5log = new H5sdkLog();


        public static int GetLineNum()
        {
            //创建一个堆栈跟踪的实例，其表示当前线程上的调用栈。  
            StackTrace trace = new StackTrace(1, true); //1 表示调用GetLineNum的代码所在位置;ture需要进行文件定位。  
            // StackTrace(1, true) skips this method's own frame, so frame 0 is the caller. The
            // line number is 0 when no debug symbols are available.
            return trace.GetFrame(0).GetFileLineNumber(); //现在堆栈里面的第一帧也就是GetLineNum()的这个调用。  
        }

        public static string GetCurSourceFileName()
        {
            StackTrace trace = new StackTrace(1, true); //1 表示调用GetCurSourceFileName的代码所在位置;ture需要进行文件定位。
            // Same caller frame as GetLineNum. The file name is null when no debug symbols are
            // available.
            return trace.GetFrame(0).GetFileName();
        }


    }

  





}
