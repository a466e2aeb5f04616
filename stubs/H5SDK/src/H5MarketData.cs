// Part of the H5 quote server stand-in: the market data it answers from, read from the data file
// h5marketdata.txt shipped beside this assembly (a few made-up stocks and an index, day bars of some
// months and minute bars of the last ten of those days). Candles of the other periods are
// aggregated here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace h5sdkCSharp
{
    /// <summary>One candle: date yyyyMMdd, time HHmm (0 for day and longer periods).</summary>
    internal class H5Bar
    {
        public uint Date;
        public uint Time;
        public decimal Open;
        public decimal High;
        public decimal Low;
        public decimal Close;
        public ulong Volume;
        public decimal Turnover;
    }

    internal class H5Instrument
    {
        public string Code;
        public string Mic;
        public string TypeCode;
        public string Name;
        /// <summary>The pinyin initials of the name (YBKJ for 样本科技), which the keyboard wizard matches.</summary>
        public string Initials;
        public uint SharesPerHand;
        public ulong TotalShares;
        public ulong CirculationShares;
        public decimal Eps;
        public decimal Bps;
        public readonly List<H5Bar> Days = new List<H5Bar>();
        public readonly List<H5Bar> Minutes = new List<H5Bar>();

        public bool IsIndex { get { return TypeCode == "INDEX"; } }

        /// <summary>The minute bars of one day (none for a day without them).</summary>
        public List<H5Bar> MinutesOf(uint date)
        {
            return Minutes.FindAll(bar => bar.Date == date);
        }

        /// <summary>"XSHG.ESA": the code type the client keeps for the instrument.</summary>
        public string FullType { get { return Mic + "." + TypeCode; } }
    }

    internal class H5MarketData
    {
        public const string FileName = "h5marketdata.txt";

        public readonly List<H5Instrument> Instruments = new List<H5Instrument>();

        /// <summary>The trading day: the last day of the minute bars.</summary>
        public uint TradeDate;

        /// <summary>How many minute bars of the trading day have happened so far (the server's pushes replay the day).</summary>
        public int Replayed = int.MaxValue;

        /// <summary>The folder whose files message 2001 serves (line "files|folder"; relative to the program's folder).</summary>
        public string FileFolder = "h5files";

        public static H5MarketData Load()
        {
            return Parse(File.ReadAllLines(Locate(), Encoding.UTF8));
        }

        /// <summary>The data file beside the program (or beside this assembly).</summary>
        private static string Locate()
        {
            List<string> folders = new List<string>();
            folders.Add(AppDomain.CurrentDomain.BaseDirectory);
            try
            {
                folders.Add(Path.GetDirectoryName(new Uri(typeof(H5MarketData).Assembly.CodeBase).LocalPath));
            }
            catch (Exception)
            {
            }
            folders.Add(Path.GetDirectoryName(typeof(H5MarketData).Assembly.Location));
            foreach (string folder in folders)
            {
                string path = Path.Combine(folder ?? "", FileName);
                if (File.Exists(path)) return path;
            }
            throw new FileNotFoundException("H5 quote stand-in: market data file not found", FileName);
        }

        internal static H5MarketData Parse(string[] lines)
        {
            H5MarketData data = new H5MarketData();
            Dictionary<string, H5Instrument> byCode = new Dictionary<string, H5Instrument>();
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split('|');
                switch (f[0])
                {
                    case "files":
                        data.FileFolder = f[1];
                        break;
                    case "stock":
                        H5Instrument inst = new H5Instrument
                        {
                            Code = f[1], Mic = f[2], TypeCode = f[3], Name = f[4],
                            SharesPerHand = uint.Parse(f[5]), TotalShares = ulong.Parse(f[6]),
                            CirculationShares = ulong.Parse(f[7]), Eps = Dec(f[8]), Bps = Dec(f[9]), Initials = f[10]
                        };
                        data.Instruments.Add(inst);
                        byCode[inst.Code] = inst;
                        break;
                    case "day":
                        byCode[f[1]].Days.Add(Bar(f[2], "0", f, 3));
                        break;
                    case "min":
                        H5Bar bar = Bar(f[2], f[3], f, 4);
                        byCode[f[1]].Minutes.Add(bar);
                        data.TradeDate = Math.Max(data.TradeDate, bar.Date);
                        break;
                }
            }
            return data;
        }

        private static H5Bar Bar(string date, string time, string[] f, int at)
        {
            return new H5Bar
            {
                Date = uint.Parse(date), Time = uint.Parse(time),
                Open = Dec(f[at]), High = Dec(f[at + 1]), Low = Dec(f[at + 2]), Close = Dec(f[at + 3]),
                Volume = ulong.Parse(f[at + 4]), Turnover = Dec(f[at + 5])
            };
        }

        private static decimal Dec(string s)
        {
            return decimal.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>Finds an instrument by code; a code type ("XSHG", "XSHG.ESA" or "ESA") narrows the search.</summary>
        public H5Instrument Find(string code, string codeType)
        {
            foreach (H5Instrument inst in Instruments)
            {
                if (inst.Code != code) continue;
                if (!string.IsNullOrEmpty(codeType) && !InType(inst, codeType)) continue;
                return inst;
            }
            // An unknown or stale code type: the code alone decides.
            foreach (H5Instrument inst in Instruments)
                if (inst.Code == code) return inst;
            return null;
        }

        /// <summary>True when the instrument belongs to the code type: a market ("XSHG"), a market type ("XSHG.ESA") or a type ("ESA").</summary>
        public static bool InType(H5Instrument inst, string codeType)
        {
            if (string.IsNullOrEmpty(codeType)) return true;
            int dot = codeType.IndexOf('.');
            if (dot < 0) return codeType == inst.Mic || codeType == inst.TypeCode;
            string mic = codeType.Substring(0, dot);
            string type = codeType.Substring(dot + 1);
            return mic == inst.Mic && (type == inst.TypeCode || type == "00" || type == "");
        }

        /// <summary>The minute bars of a day so far: those of the trading day up to the replayed minute, an earlier day's all.</summary>
        public List<H5Bar> MinutesOf(H5Instrument inst, uint date)
        {
            List<H5Bar> bars = inst.MinutesOf(date);
            return date == TradeDate && bars.Count > Replayed ? bars.GetRange(0, Replayed) : bars;
        }

        /// <summary>The day bars so far: while the trading day is replayed, its bar is made from its minutes so far.</summary>
        public List<H5Bar> DaysOf(H5Instrument inst)
        {
            List<H5Bar> today = MinutesOf(inst, TradeDate);
            if (today.Count == inst.MinutesOf(TradeDate).Count) return inst.Days;
            List<H5Bar> days = inst.Days.FindAll(bar => bar.Date != TradeDate);
            if (today.Count == 0) return days;
            H5Bar bar = Merge(today);
            bar.Time = 0;
            days.Add(bar);
            return days;
        }

        /// <summary>
        /// Candles of a period (1 one minute, 2 five minutes, 3 fifteen, 4 thirty, 5 sixty, 6 day,
        /// 7 week, 8 month, 9 year) so far, oldest first: minute periods are aggregated from the minute
        /// bars, week/month/year from the day bars.
        /// </summary>
        public List<H5Bar> Candles(H5Instrument inst, uint period)
        {
            List<H5Bar> minutes = inst.Minutes.FindAll(bar => bar.Date != TradeDate);
            minutes.AddRange(MinutesOf(inst, TradeDate));
            List<H5Bar> days = DaysOf(inst);
            switch (period)
            {
                case 1: return minutes;
                case 2: return ByCount(minutes, 5);
                case 3: return ByCount(minutes, 15);
                case 4: return ByCount(minutes, 30);
                case 5: return ByCount(minutes, 60);

                case 7: return ByKey(days, WeekKey);
                case 8: return ByKey(days, d => d / 100);
                case 9: return ByKey(days, d => d / 10000);
                default: return days;
            }
        }

        /// <summary>Every size minute bars of a day make one candle (a day's last candle may be shorter).</summary>
        private static List<H5Bar> ByCount(List<H5Bar> bars, int size)
        {
            List<H5Bar> result = new List<H5Bar>();
            int start = 0;
            for (int i = 1; i <= bars.Count; i++)
            {
                if (i == bars.Count || i - start == size || bars[i].Date != bars[start].Date)
                {
                    result.Add(Merge(bars.GetRange(start, i - start)));
                    start = i;
                }
            }
            return result;
        }

        private static List<H5Bar> ByKey(List<H5Bar> bars, Func<uint, uint> key)
        {
            List<H5Bar> result = new List<H5Bar>();
            int start = 0;
            for (int i = 1; i <= bars.Count; i++)
            {
                if (i == bars.Count || key(bars[i].Date) != key(bars[start].Date))
                {
                    result.Add(Merge(bars.GetRange(start, i - start)));
                    start = i;
                }
            }
            return result;
        }

        /// <summary>Monday of the date's week, as yyyyMMdd.</summary>
        private static uint WeekKey(uint date)
        {
            DateTime day = ToDate(date);
            DateTime monday = day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
            return uint.Parse(monday.ToString("yyyyMMdd"));
        }

        internal static DateTime ToDate(uint date)
        {
            return new DateTime((int)(date / 10000), (int)(date / 100 % 100), (int)(date % 100));
        }

        /// <summary>One candle of several: first open, highest high, lowest low, last close, summed volume and turnover; dated by the last.</summary>
        internal static H5Bar Merge(List<H5Bar> bars)
        {
            H5Bar first = bars[0];
            H5Bar last = bars[bars.Count - 1];
            H5Bar merged = new H5Bar { Date = last.Date, Time = last.Time, Open = first.Open, Close = last.Close, High = first.High, Low = first.Low };
            foreach (H5Bar bar in bars)
            {
                merged.High = Math.Max(merged.High, bar.High);
                merged.Low = Math.Min(merged.Low, bar.Low);
                merged.Volume += bar.Volume;
                merged.Turnover += bar.Turnover;
            }
            return merged;
        }
    }
}
