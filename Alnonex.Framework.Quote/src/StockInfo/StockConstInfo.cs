namespace Alnonex.Framework.Quote.StockInfo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using AddIns_Global_View;
    using Alnonex.Framework.Communication;

    /// <summary>
    /// Constant facts of a stock and of its market that the charts need: name, code type and market
    /// of a code (from the code table that GlobalData loads from the quote server), the trading
    /// session and its breaks (from the TradeTime table of Quotation.db3), and the price format.
    /// </summary>
    public static class StockConstInfo
    {
        /// <summary>
        /// Whether the code is in the code table.
        /// </summary>
        public static bool IsExist(string stockCode)
        {
            return !string.IsNullOrEmpty(stockCode) && GlobalData.getMarketType(stockCode) != -1;
        }

        public static string GetStockName(string stockCode)
        {
            return GlobalData.getStockName(stockCode);
        }

        public static string GetCodeType(string stockCode)
        {
            return GlobalData.getCodeType(stockCode);
        }

        public static int GetMarketType(string stockCode)
        {
            return GlobalData.getMarketType(stockCode);
        }

        /// <summary>
        /// The exchange code of a market type (XSHG, XSHE, ...).
        /// </summary>
        public static string GetExchange(int marketType)
        {
            return GlobalData.getStrMarket(marketType);
        }

        /// <summary>
        /// The market's row of the trading session table (TradeTime of Quotation.db3): StartTime,
        /// EndTime as HHmm and BreakTime as HHmm~HHmm ranges joined by ','. A market without a row
        /// takes the first row (the markets share one session).
        /// </summary>
        private static DataRow TradeTime(int marketType)
        {
            SQLiteDataHandler handler = new SQLiteDataHandler("Quotation.db3", "");
            DataTable table = handler.ExecuteDataTable("Select StartTime, EndTime, BreakTime From TradeTime Where MarketType = @type",
                new List<SQLiteParameter> { new SQLiteParameter("@type", Convert.ToString(marketType)) });
            if (table == null || table.Rows.Count == 0)
                table = handler.ExecuteDataTable("Select StartTime, EndTime, BreakTime From TradeTime Limit 1");
            return table.Rows[0];
        }

        /// <summary>
        /// HHmm as a time of today.
        /// </summary>
        private static DateTime Today(string hhmm)
        {
            return DateTime.Today.AddHours(Convert.ToInt32(hhmm.Substring(0, 2))).AddMinutes(Convert.ToInt32(hhmm.Substring(2, 2)));
        }

        /// <summary>
        /// The session of the market today: Key is the market type, Value[0] the opening time and
        /// Value[1] the closing time.
        /// </summary>
        public static KeyValuePair<int, DateTime[]> GetStartAndEndTime(int marketType)
        {
            DataRow row = TradeTime(marketType);
            return new KeyValuePair<int, DateTime[]>(marketType, new DateTime[] { Today(Convert.ToString(row["StartTime"])), Today(Convert.ToString(row["EndTime"])) });
        }

        /// <summary>
        /// The breaks of the session today as (start, end) pairs.
        /// </summary>
        public static List<KeyValuePair<DateTime, DateTime>> GetBreakTime(int marketType)
        {
            List<KeyValuePair<DateTime, DateTime>> breaks = new List<KeyValuePair<DateTime, DateTime>>();
            foreach (string range in Convert.ToString(TradeTime(marketType)["BreakTime"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] ends = range.Split('~');
                breaks.Add(new KeyValuePair<DateTime, DateTime>(Today(ends[0]), Today(ends[1])));
            }
            return breaks;
        }

        /// <summary>
        /// The minute layout of the session: the trading minutes counted from the open (the
        /// opening minute counts as one) to the start of each break, then to the close, e.g.
        /// 121, 241. The time-line chart reads entry i as the last minute of session i.
        /// </summary>
        public static int[] GetIntervalCapacity(int marketType)
        {
            KeyValuePair<int, DateTime[]> session = GetStartAndEndTime(marketType);
            List<int> capacity = new List<int>();
            int elapsed = 1;
            DateTime from = session.Value[0];
            foreach (KeyValuePair<DateTime, DateTime> breakTime in GetBreakTime(marketType))
            {
                elapsed += (int)breakTime.Key.Subtract(from).TotalMinutes;
                capacity.Add(elapsed);
                from = breakTime.Value;
            }
            capacity.Add(elapsed + (int)session.Value[1].Subtract(from).TotalMinutes);
            return capacity.ToArray();
        }

        /// <summary>
        /// A price as the quote screens show it (two decimals).
        /// </summary>
        public static string FormatDigitNumber(string codeType, decimal value)
        {
            return value.ToString("0.00");
        }

        /// <summary>
        /// A price on a finely divided scale (three decimals).
        /// </summary>
        public static string FormatDigitNumberOther(string codeType, decimal value)
        {
            return value.ToString("0.000");
        }

        /// <summary>
        /// The bar of the sorted list that has the time of the given bar, or null when the list has
        /// none (an overlay stock that did not trade then).
        /// </summary>
        public static Kline BinarySearch(List<Kline> kLines, Kline target)
        {
            int low = 0;
            int high = kLines.Count - 1;
            while (low <= high)
            {
                int middle = (low + high) / 2;
                if (kLines[middle].Time == target.Time)
                    return kLines[middle];
                if (kLines[middle].Time < target.Time)
                    low = middle + 1;
                else
                    high = middle - 1;
            }
            return null;
        }
    }
}
