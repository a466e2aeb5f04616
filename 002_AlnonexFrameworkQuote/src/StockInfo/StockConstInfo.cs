namespace Alnonex.Framework.Quote.StockInfo
{
    using System;
    using System.Collections.Generic;
    using AddIns_Global_View;
    using Alnonex.Framework.Communication;

    /// <summary>
    /// Constant facts of a stock and of its market that the charts need: name, code type and market
    /// of a code (from the code table that GlobalData loads from the quote server), the trading
    /// session and its breaks, and the price format.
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
        /// The session of the market today: Key is the market type, Value[0] the opening time and
        /// Value[1] the closing time.
        /// </summary>
        public static KeyValuePair<int, DateTime[]> GetStartAndEndTime(int marketType)
        {
            DateTime today = DateTime.Today;
            return new KeyValuePair<int, DateTime[]>(marketType, new DateTime[] { today.AddHours(9).AddMinutes(30), today.AddHours(15) });
        }

        /// <summary>
        /// The breaks of the session today as (start, end) pairs.
        /// </summary>
        public static List<KeyValuePair<DateTime, DateTime>> GetBreakTime(int marketType)
        {
            DateTime today = DateTime.Today;
            return new List<KeyValuePair<DateTime, DateTime>>
            {
                new KeyValuePair<DateTime, DateTime>(today.AddHours(11).AddMinutes(30), today.AddHours(13))
            };
        }

        /// <summary>
        /// The minute layout of the session: for each break longer than 30 minutes the trading
        /// minutes counted up to it and its length, then the trading minutes of the whole day
        /// (the opening minute counts as one), e.g. 121, 90, 241.
        /// </summary>
        public static int[] GetIntervalCapacity(int marketType)
        {
            KeyValuePair<int, DateTime[]> session = GetStartAndEndTime(marketType);
            List<int> capacity = new List<int>();
            int elapsed = 1;
            DateTime from = session.Value[0];
            foreach (KeyValuePair<DateTime, DateTime> breakTime in GetBreakTime(marketType))
            {
                int breakLength = (int)breakTime.Value.Subtract(breakTime.Key).TotalMinutes;
                elapsed += (int)breakTime.Key.Subtract(from).TotalMinutes;
                if (breakLength > 30)
                {
                    capacity.Add(elapsed);
                    capacity.Add(breakLength);
                }
                else
                {
                    elapsed += breakLength;
                }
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
