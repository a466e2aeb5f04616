// Stand-in for the H5 quote server behind the native SDK: answers, in-process, the H5 requests the
// client sends (client login 1001, server info 1004, files 2001, market types 2002, market codes
// 2003, snapshots 3001, keyboard wizard 3002, subscriptions 4001 with pushes, sort 5001, trend
// 6001, candles 6002/6003, ticks 6005), each computed from the market data file (H5MarketData):
// snapshots from the bars so far, candles of every period aggregated from the minute and day bars.
// The trading day (the last day of the minute bars) is replayed: the server starts with its morning
// done, and each push round (every PushPeriodMs) is one more minute, until the day's minutes are all out.
// Files (2001) are served from the folder that the data file's "files|" line names (h5files beside the program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace h5sdkCSharp
{
    /// <summary>Tag numbers of the H5 protocol that the server reads and writes.</summary>
    internal static class H5Tag
    {
        public const int USER_KEY = 7, ERROR_NO = 9, ERROR_INFO = 10, SUB_TYPE = 13;
        public const int USER_NAME = 20001, HQ_TOKEN = 20051, SERVER_TIME = 20008;
        public const int FINANCE_MIC_GRP = 30065, FINANCE_MIC = 20018, TYPE_GRP = 20022, HQ_TYPE_CODE = 167,
            HQ_TYPE_NAME = 20023, PRICE_SCALE = 20024, INIT_DATE = 75, MARKET_DATE = 230;
        public const int PROD_GRP = 20030, SORT_PROD_GRP = 20070, SORT_TYPE_GRP = 20071, PROD_CODE = 48, PROD_NAME = 55;
        public const int PRECLOSE_PX = 140, OPEN_PX = 10018, LAST_PX = 31, HIGH_PX = 332, LOW_PX = 333, CLOSE_PX = 10204,
            BUSINESS_AMOUNT = 387, TURNOVER = 8504, CURRENT_AMOUNT = 30, HQ_PRICE = 44, TOTAL_ENTRUST_AMOUNT = 39,
            ENTRUST_PX = 20067, PX_CHANGE = 20037, AMPLITUDE = 46, PX_CHANGE_RATE = 20038, VOL_RATIO = 34;
        public const int SORT_FIELD_NAME = 20066, START_POS = 50002, DATA_COUNT = 20047, SORT_TYPE = 102;
        public const int BID_GRP = 10068, OFFER_GRP = 10069;
        public const int CANDLE_MODE = 20061, DIRECTION = 20046, CANDLE_GRP = 20050, DATE = 20041, MIN_TIME = 10014,
            DATE_OFFSET = 20042, TREND_GRP = 20043, AVG_PX = 49, CANDLE_PEROID = 20044, START_DATE = 20048, END_DATE = 20049;
        public const int SHARES_PER_HAND = 72, TRADE_MINS = 20059, UP_PRICE = 20028, DOWN_PRICE = 20029,
            BUSINESS_AMOUNT_IN = 20033, BUSINESS_AMOUNT_OUT = 20034, CIRCULATION_AMOUNT = 110, TOTAL_SHARES = 20063,
            MARKET_VALUE = 91, TURNOVER_RATIO = 97, CIRCULATION_VALUE = 111, PE_RATE = 20064, DYN_PB_RATE = 45,
            ENTRUST_RATE = 99, ENTRUST_DIFF = 101, WAVG_PX = 50;
        public const int HQ_FILE_TYPE = 20011, ORGINAL_DATA = 96, HQ_FILE_NAME = 16001, FILE_LENGTH = 20013,
            FILE_OFFSET = 20012, CRC = 20015;
        public const int TICK_GRP = 106, DATA_TIMESTAMP = 10178, BUSINESS_DIRECTION = 109, BUSINESS_TIME = 20014, MAX_VALUE = 20062;
        public const int TRADE_STATUS = 10135, RISE_COUNT = 20080, FALL_COUNT = 20081, MEMBER_COUNT = 20082,
            TOTAL_BUY_AMOUNT = 20083, TOTAL_SELL_AMOUNT = 20084;
    }

    internal class H5QuoteServer
    {
        /// <summary>Prices travel as integers: price x PriceScale.</summary>
        public const uint PriceScale = 1000;

        /// <summary>Milliseconds between two pushes of the subscribed snapshots; each push round is one more minute of the trading day.</summary>
        public static int PushPeriodMs = 5000;

        /// <summary>The minutes of the trading day that have happened when the server starts (the morning); the pushes replay the rest.</summary>
        public static int ReplayStartMinutes = 120;

        private static H5QuoteServer instance;
        private static readonly object instanceLock = new object();

        private readonly H5MarketData data;
        private readonly Dictionary<CH5Session, List<H5Instrument>> subscriptions = new Dictionary<CH5Session, List<H5Instrument>>();
        private readonly Timer pushTimer;

        public static H5QuoteServer Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null) instance = new H5QuoteServer(H5MarketData.Load());
                    return instance;
                }
            }
        }

        private H5QuoteServer(H5MarketData data)
        {
            this.data = data;
            data.Replayed = ReplayStartMinutes;
            pushTimer = new Timer(o => PushAll(), null, PushPeriodMs, PushPeriodMs);
        }

        /// <summary>The sessions that hold subscriptions.</summary>
        internal int SessionCount
        {
            get { lock (subscriptions) return subscriptions.Count; }
        }

        internal void Disconnect(CH5Session session)
        {
            lock (subscriptions) subscriptions.Remove(session);
        }

        public static CH5IHsCommMessage ErrorAnswer(CH5IHsCommMessage request, int errorNo, string errorInfo)
        {
            CH5IHsCommMessage answer = new CH5IHsCommMessage(request.PacketType, request.FunctionId, 1);
            answer.GetHead().GetItem(H5Tag.ERROR_NO).SetInt32(unchecked((uint)errorNo), 0);
            answer.GetHead().GetItem(H5Tag.ERROR_INFO).SetString(errorInfo, 0);
            return answer;
        }

        private static CH5IHsCommMessage Answer(CH5IHsCommMessage request)
        {
            CH5IHsCommMessage answer = ErrorAnswer(request, 0, "");
            if (request.GetHead().HasItem(H5Tag.USER_KEY))
                answer.GetHead().GetItem(H5Tag.USER_KEY).SetRawData(request.GetHead().GetItem(H5Tag.USER_KEY).GetRawData(0), 0);
            return answer;
        }

        /// <summary>Answers one request (null for a request that has no answer).</summary>
        public CH5IHsCommMessage Handle(CH5Session session, CH5IHsCommMessage request)
        {
            CH5IRecord req = request.GetBody();
            CH5IHsCommMessage answer = Answer(request);
            CH5IRecord body = answer.GetBody();
            switch (request.FunctionId)
            {
                case 1001: // client login: the quote server takes any user and token
                    body.GetItem(H5Tag.USER_NAME).SetString(req.GetItem(H5Tag.USER_NAME).GetString(0), 0);
                    return answer;
                case 1004:
                    body.GetItem(H5Tag.SERVER_TIME).SetInt64(ulong.Parse(DateTime.Now.ToString("HHmmss")), 0);
                    body.GetItem(H5Tag.INIT_DATE).SetInt32(data.TradeDate, 0);
                    return answer;
                case 2001:
                    return File(request, answer);
                case 2002:
                    MarketTypes(req, body);
                    return answer;
                case 2003:
                    MarketReference(req, body);
                    return answer;
                case 3001:
                    Snapshots(req, body);
                    return answer;
                case 3002:
                    KeyboardWizard(req, body);
                    return answer;
                case 4001:
                    Subscribe(session, req);
                    return answer;
                case 5001:
                    Sort(req, body);
                    return answer;
                case 6001:
                    return Trend(request, answer);
                case 6002:
                case 6003:
                    return Candles(request, answer);
                case 6005:
                    return Ticks(request, answer);
                default:
                    return ErrorAnswer(request, 1002, "不支持的功能号" + request.FunctionId);
            }
        }

        private static uint Px(decimal price)
        {
            return unchecked((uint)(int)Math.Round(price * PriceScale));
        }

        private H5Instrument Instrument(CH5IRecord record)
        {
            return data.Find(record.GetItem(H5Tag.PROD_CODE).GetString(0), record.GetItem(H5Tag.HQ_TYPE_CODE).GetString(0));
        }

        private IEnumerable<string> Markets()
        {
            return data.Instruments.Select(i => i.Mic).Distinct();
        }

        private void MarketTypes(CH5IRecord req, CH5IRecord body)
        {
            List<string> asked = new List<string>();
            CH5IGroup micGroup = req.GetGroup(H5Tag.FINANCE_MIC_GRP);
            for (int i = 0; micGroup != null && i < micGroup.GetRecordCount(); i++)
                asked.Add(micGroup.GetRecord(i).GetItem(H5Tag.FINANCE_MIC).GetString(0));
            if (asked.Count == 0) asked.AddRange(Markets());
            CH5IGroup answer = body.SetGroup(H5Tag.FINANCE_MIC_GRP);
            foreach (string mic in asked.Where(m => Markets().Contains(m)))
            {
                CH5IRecord market = answer.AddRecord();
                market.GetItem(H5Tag.FINANCE_MIC).SetString(mic, 0);
                market.GetItem(H5Tag.INIT_DATE).SetInt32(data.TradeDate, 0);
                market.GetItem(H5Tag.MARKET_DATE).SetInt32(data.TradeDate, 0);
                CH5IGroup types = market.SetGroup(H5Tag.TYPE_GRP);
                foreach (string type in data.Instruments.Where(i => i.Mic == mic).Select(i => i.TypeCode).Distinct())
                {
                    CH5IRecord t = types.AddRecord();
                    t.GetItem(H5Tag.HQ_TYPE_CODE).SetString(type, 0);
                    t.GetItem(H5Tag.HQ_TYPE_NAME).SetString(TypeName(type), 0);
                    t.GetItem(H5Tag.PRICE_SCALE).SetInt32(PriceScale, 0);
                }
            }
        }

        private static string TypeName(string type)
        {
            switch (type)
            {
                case "ESA": return "A股";
                case "INDEX": return "指数";
                default: return type;
            }
        }

        private void MarketReference(CH5IRecord req, CH5IRecord body)
        {
            string codeType = req.GetItem(H5Tag.HQ_TYPE_CODE).GetString(0);
            int dot = codeType.IndexOf('.');
            body.GetItem(H5Tag.FINANCE_MIC).SetString(dot < 0 ? codeType : codeType.Substring(0, dot), 0);
            CH5IGroup group = body.SetGroup(H5Tag.PROD_GRP);
            foreach (H5Instrument inst in data.Instruments.Where(i => H5MarketData.InType(i, codeType)))
            {
                CH5IRecord r = group.AddRecord();
                r.GetItem(H5Tag.PROD_CODE).SetString(inst.Code, 0);
                r.GetItem(H5Tag.HQ_TYPE_CODE).SetString(inst.TypeCode, 0);
                r.GetItem(H5Tag.PROD_NAME).SetRawData(Encoding.UTF8.GetBytes(inst.Name), 0);
            }
        }

        private void Snapshots(CH5IRecord req, CH5IRecord body)
        {
            CH5IGroup asked = req.GetGroup(H5Tag.PROD_GRP);
            CH5IGroup group = body.SetGroup(H5Tag.PROD_GRP);
            for (int i = 0; asked != null && i < asked.GetRecordCount(); i++)
            {
                H5Instrument inst = Instrument(asked.GetRecord(i));
                if (inst != null) FillSnapshot(group.AddRecord(), inst);
            }
        }

        private void KeyboardWizard(CH5IRecord req, CH5IRecord body)
        {
            string typed = req.GetItem(H5Tag.PROD_CODE).GetString(0).ToUpperInvariant();
            string market = req.GetItem(H5Tag.HQ_TYPE_CODE).GetString(0);
            uint max = req.GetItem(H5Tag.MAX_VALUE).GetInt32(0);
            CH5IGroup group = body.SetGroup(H5Tag.PROD_GRP);
            foreach (H5Instrument inst in data.Instruments)
            {
                if (max != 0 && group.GetRecordCount() >= max) break;
                if (!string.IsNullOrEmpty(market) && Markets().Contains(market) && inst.Mic != market) continue;
                if (!inst.Code.StartsWith(typed) && !inst.Name.Contains(typed) && !inst.Initials.StartsWith(typed)) continue;
                CH5IRecord r = group.AddRecord();
                r.GetItem(H5Tag.PROD_CODE).SetString(inst.Code, 0);
                r.GetItem(H5Tag.PROD_NAME).SetString(inst.Name, 0);
                r.GetItem(H5Tag.HQ_TYPE_CODE).SetString(inst.FullType, 0);
            }
        }

        /// <summary>
        /// Sub type 0 replaces the session's subscriptions with the listed codes, 1 adds them, 2
        /// cancels them; each newly subscribed snapshot is pushed at once, and all of them again
        /// every PushPeriodMs.
        /// </summary>
        private void Subscribe(CH5Session session, CH5IRecord req)
        {
            uint subType = req.GetItem(H5Tag.SUB_TYPE).GetInt32(0);
            List<H5Instrument> listed = new List<H5Instrument>();
            CH5IGroup asked = req.GetGroup(H5Tag.PROD_GRP);
            for (int i = 0; asked != null && i < asked.GetRecordCount(); i++)
            {
                H5Instrument inst = Instrument(asked.GetRecord(i));
                if (inst != null && !listed.Contains(inst)) listed.Add(inst);
            }
            List<H5Instrument> fresh;
            lock (subscriptions)
            {
                List<H5Instrument> current;
                if (!subscriptions.TryGetValue(session, out current)) current = new List<H5Instrument>();
                if (subType == 2)
                {
                    current = current.Where(i => !listed.Contains(i)).ToList();
                    fresh = new List<H5Instrument>();
                }
                else
                {
                    fresh = listed.Where(i => !current.Contains(i) || subType == 0).ToList();
                    current = subType == 0 ? listed : current.Union(listed).ToList();
                }
                subscriptions[session] = current;
            }
            // The pushes follow the answer on the session's thread.
            ThreadPool.QueueUserWorkItem(o => { foreach (H5Instrument inst in fresh) session.Push(Push(inst)); });
        }

        private CH5IHsCommMessage Push(H5Instrument inst)
        {
            CH5IHsCommMessage push = new CH5IHsCommMessage(3, 3001, 2);
            push.GetHead().GetItem(H5Tag.ERROR_NO).SetInt32(0, 0);
            FillSnapshot(push.GetBody().SetGroup(H5Tag.PROD_GRP).AddRecord(), inst);
            return push;
        }

        private void PushAll()
        {
            data.Replayed++;
            List<KeyValuePair<CH5Session, List<H5Instrument>>> all;
            lock (subscriptions) all = subscriptions.ToList();
            foreach (KeyValuePair<CH5Session, List<H5Instrument>> sub in all)
                foreach (H5Instrument inst in sub.Value)
                    sub.Key.Push(Push(inst));
        }

        /// <summary>Sorts the instruments of the code types, or the listed codes, by a field ("" keeps the code order); sort type 1 is descending.</summary>
        private void Sort(CH5IRecord req, CH5IRecord body)
        {
            List<string> types = new List<string>();
            CH5IGroup typeGroup = req.GetGroup(H5Tag.SORT_TYPE_GRP);
            for (int i = 0; typeGroup != null && i < typeGroup.GetRecordCount(); i++)
                types.Add(typeGroup.GetRecord(i).GetItem(H5Tag.HQ_TYPE_CODE).GetString(0));
            List<string> codes = new List<string>();
            CH5IGroup prodGroup = req.GetGroup(H5Tag.SORT_PROD_GRP) ?? req.GetGroup(H5Tag.PROD_GRP);
            for (int i = 0; prodGroup != null && i < prodGroup.GetRecordCount(); i++)
                codes.Add(prodGroup.GetRecord(i).GetItem(H5Tag.PROD_CODE).GetString(0));
            string field = req.GetItem(H5Tag.SORT_FIELD_NAME).GetString(0);
            bool descending = req.GetItem(H5Tag.SORT_TYPE).GetInt32(0) == 1;
            int start = (int)req.GetItem(H5Tag.START_POS).GetInt32(0);
            int count = (int)req.GetItem(H5Tag.DATA_COUNT).GetInt32(0);

            List<H5Instrument> chosen = data.Instruments
                .Where(i => (types.Count == 0 || types.Any(t => H5MarketData.InType(i, t))) && (prodGroup == null || codes.Contains(i.Code)))
                .ToList();
            List<H5Instrument> sorted;
            if (field == "prod_code" || field == "")
                sorted = chosen.OrderBy(i => i.Code, StringComparer.Ordinal).ToList();
            else if (field == "prod_name")
                sorted = chosen.OrderBy(i => i.Name, StringComparer.Ordinal).ToList();
            else
                sorted = chosen.OrderBy(i => SortValue(SnapshotOf(i), field)).ThenBy(i => i.Code, StringComparer.Ordinal).ToList();
            if (descending) sorted.Reverse();
            CH5IGroup group = body.SetGroup(H5Tag.SORT_PROD_GRP);
            foreach (H5Instrument inst in sorted.Skip(start).Take(count > 0 ? count : sorted.Count))
                FillSnapshot(group.AddRecord(), inst);
        }

        private static decimal SortValue(Snapshot s, string field)
        {
            switch (field)
            {
                case "px_change_rate": return s.ChangeRate;
                case "px_change": return s.Last - s.PreClose;
                case "last_px": return s.Last;
                case "business_amount": return s.Volume;
                case "current_amount": return s.CurrentAmount;
                case "preclose_px": return s.PreClose;
                case "open_px": return s.Open;
                case "high_px": return s.High;
                case "low_px": return s.Low;
                case "turnover_ratio": return s.TurnoverRatio;
                case "circulation_amount": return s.Inst.CirculationShares;
                case "turnover": return s.Turnover;
                case "amplitude": return s.Amplitude;
                case "vol_ratio": return s.VolRatio;
                default: return 0;
            }
        }

        /// <summary>The time line of the trading day (or of the DATE asked): one point per minute bar with its close, the running average price and the running volume (in hands, as the time line counts its pushes) and turnover of the day; empty for a day without minute bars.</summary>
        private CH5IHsCommMessage Trend(CH5IHsCommMessage request, CH5IHsCommMessage answer)
        {
            CH5IRecord req = request.GetBody();
            H5Instrument inst = Instrument(req);
            if (inst == null) return ErrorAnswer(request, 2, "代码不存在");
            uint date = req.GetItem(H5Tag.DATE).GetInt32(0);
            CH5IGroup group = answer.GetBody().SetGroup(H5Tag.TREND_GRP);
            answer.GetBody().GetItem(H5Tag.PROD_CODE).SetString(inst.Code, 0);
            decimal turnover = 0;
            ulong volume = 0;
            foreach (H5Bar bar in data.MinutesOf(inst, date == 0 ? data.TradeDate : date))
            {
                turnover += bar.Turnover;
                volume += bar.Volume;
                CH5IRecord r = group.AddRecord();
                r.GetItem(H5Tag.MIN_TIME).SetInt32(bar.Time, 0);
                r.GetItem(H5Tag.HQ_PRICE).SetInt32(Px(bar.Close), 0);
                r.GetItem(H5Tag.WAVG_PX).SetInt32(Px(inst.IsIndex || volume == 0 ? bar.Close : turnover / volume), 0);
                r.GetItem(H5Tag.BUSINESS_AMOUNT).SetInt64(volume / inst.SharesPerHand, 0);
                r.GetItem(H5Tag.TURNOVER).SetInt64((ulong)turnover, 0);
            }
            return answer;
        }

        /// <summary>
        /// Candles of the asked period. 6002 (by offset): DATA_COUNT candles up to DATE/MIN_TIME
        /// (the newest when not given); 6003 (by range): the candles from START_DATE to END_DATE.
        /// Oldest first.
        /// </summary>
        private CH5IHsCommMessage Candles(CH5IHsCommMessage request, CH5IHsCommMessage answer)
        {
            CH5IRecord req = request.GetBody();
            H5Instrument inst = Instrument(req);
            if (inst == null) return ErrorAnswer(request, 2, "代码不存在");
            uint period = req.GetItem(H5Tag.CANDLE_PEROID).GetInt32(0);
            List<H5Bar> bars = data.Candles(inst, period == 0 ? 6 : period);
            IEnumerable<H5Bar> chosen;
            if (request.FunctionId == 6003)
            {
                uint from = req.GetItem(H5Tag.START_DATE).GetInt32(0);
                uint to = req.GetItem(H5Tag.END_DATE).GetInt32(0);
                chosen = bars.Where(b => (from == 0 || b.Date >= from) && (to == 0 || b.Date <= to));
            }
            else
            {
                uint date = req.GetItem(H5Tag.DATE).GetInt32(0);
                uint time = req.GetItem(H5Tag.MIN_TIME).GetInt32(0);
                uint count = req.GetItem(H5Tag.DATA_COUNT).GetInt32(0);
                List<H5Bar> upTo = bars.Where(b => date == 0 || b.Date < date || (b.Date == date && (time == 0 || b.Time <= time))).ToList();
                chosen = count == 0 || count >= upTo.Count ? upTo : upTo.GetRange(upTo.Count - (int)count, (int)count);
            }
            answer.GetBody().GetItem(H5Tag.PROD_CODE).SetString(inst.Code, 0);
            answer.GetBody().GetItem(H5Tag.CANDLE_PEROID).SetInt32(period, 0);
            CH5IGroup group = answer.GetBody().SetGroup(H5Tag.CANDLE_GRP);
            foreach (H5Bar bar in chosen)
            {
                CH5IRecord r = group.AddRecord();
                r.GetItem(H5Tag.DATE).SetInt64(bar.Date, 0);
                r.GetItem(H5Tag.MIN_TIME).SetInt64(bar.Time, 0);
                r.GetItem(H5Tag.OPEN_PX).SetInt32(Px(bar.Open), 0);
                r.GetItem(H5Tag.HIGH_PX).SetInt32(Px(bar.High), 0);
                r.GetItem(H5Tag.LOW_PX).SetInt32(Px(bar.Low), 0);
                r.GetItem(H5Tag.CLOSE_PX).SetInt32(Px(bar.Close), 0);
                r.GetItem(H5Tag.BUSINESS_AMOUNT).SetInt64(bar.Volume, 0);
                r.GetItem(H5Tag.TURNOVER).SetInt64((ulong)bar.Turnover, 0);
            }
            return answer;
        }

        /// <summary>
        /// Deals of the trading day (or of DATE), one per minute bar at the last second of its minute (HHmmssmmm), at the
        /// bar's close with its volume; a bar that closes at or above its open is a buy (1), else a
        /// sell (0). DIRECTION 1 with DATA_COUNT n gives the last n deals; otherwise all of them.
        /// </summary>
        private CH5IHsCommMessage Ticks(CH5IHsCommMessage request, CH5IHsCommMessage answer)
        {
            CH5IRecord req = request.GetBody();
            H5Instrument inst = Instrument(req);
            if (inst == null) return ErrorAnswer(request, 2, "代码不存在");
            uint count = req.GetItem(H5Tag.DATA_COUNT).GetInt32(0);
            uint direction = req.GetItem(H5Tag.DIRECTION).GetInt32(0);
            uint date = req.GetItem(H5Tag.DATE).GetInt32(0);
            List<H5Bar> bars = data.MinutesOf(inst, date == 0 ? data.TradeDate : date);
            if (direction == 1 && count > 0 && count < bars.Count) bars = bars.GetRange(bars.Count - (int)count, (int)count);
            CH5IGroup group = answer.GetBody().SetGroup(H5Tag.TICK_GRP);
            // This gives one deal per minute bar, timed at second 59 of that bar's minute (bar
            // 0931 gives 093059000). A real quote server lists every single deal with its own time
            // and direction, so there are far more rows, and their prices can differ from any
            // bar's close.
            foreach (H5Bar bar in bars)
            {
                int minutes = (int)(bar.Time / 100) * 60 + (int)(bar.Time % 100) - 1;
                uint time = (uint)((minutes / 60) * 10000 + (minutes % 60) * 100 + 59) * 1000;
                CH5IRecord r = group.AddRecord();
                r.GetItem(H5Tag.BUSINESS_TIME).SetInt32(time, 0);
                r.GetItem(H5Tag.HQ_PRICE).SetInt32(Px(bar.Close), 0);
                r.GetItem(H5Tag.BUSINESS_AMOUNT).SetInt64(bar.Volume, 0);
                r.GetItem(H5Tag.BUSINESS_DIRECTION).SetInt32(bar.Close >= bar.Open ? 1u : 0u, 0);
            }
            return answer;
        }

        /// <summary>
        /// A slice of a file of the file folder: FILE_OFFSET where the next slice starts, FILE_LENGTH
        /// the bytes still left after this one, CRC the file's checksum. A file type without a name asks for
        /// that type's file (4 WELCOME.HTM, 5 DYNNEWS.INI, 6 BLOCK.INI, ...). A missing file comes back
        /// empty (no data, nothing left).
        /// </summary>
        private CH5IHsCommMessage File(CH5IHsCommMessage request, CH5IHsCommMessage answer)
        {
            CH5IRecord req = request.GetBody();
            string name = Encoding.UTF8.GetString(req.GetItem(H5Tag.HQ_FILE_NAME).GetRawData(0)).Replace('\\', '/').TrimStart('/');
            if (name.Length == 0) name = DefaultFileName(req.GetItem(H5Tag.HQ_FILE_TYPE).GetInt32(0));
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, data.FileFolder);
            string path = Path.GetFullPath(Path.Combine(root, name));
            // A file the store does not hold is answered as an empty file.
            bool held = name.Length > 0 && path.StartsWith(Path.GetFullPath(root)) && System.IO.File.Exists(path);
            byte[] content = held ? System.IO.File.ReadAllBytes(path) : new byte[0];
            ulong offset = Math.Min(req.GetItem(H5Tag.FILE_OFFSET).GetInt64(0), (ulong)content.Length);
            uint max = req.GetItem(H5Tag.FILE_LENGTH).GetInt32(0);
            int length = (int)Math.Min((ulong)content.Length - offset, max == 0 ? ulong.MaxValue : max);
            byte[] slice = new byte[length];
            Array.Copy(content, (long)offset, slice, 0, length);
            CH5IRecord body = answer.GetBody();
            body.GetItem(H5Tag.HQ_FILE_NAME).SetString(name, 0);
            body.GetItem(H5Tag.ORGINAL_DATA).SetRawData(slice, 0);
            body.GetItem(H5Tag.FILE_OFFSET).SetInt64(offset + (ulong)length, 0);
            body.GetItem(H5Tag.FILE_LENGTH).SetInt32((uint)((ulong)content.Length - offset - (ulong)length), 0);
            body.GetItem(H5Tag.CRC).SetInt32(Crc(content), 0);
            return answer;
        }

        private static string DefaultFileName(uint fileType)
        {
            switch (fileType)
            {
                case 1: return "FINDATA.DAT";
                case 2: return "EXRIGHT.DAT";
                case 3: return "INFOCONFIG.XML";
                case 4: return "WELCOME.HTM";
                case 5: return "DYNNEWS.INI";
                case 6: return "BLOCK.INI";
                case 8: return "BLOCKCODE.INI";
                case 9: return "MARKETMONITOR.XML";
                case 10: return "CALLAUCTIONTIME.XML";
                default: return "";
            }
        }

        private static uint Crc(byte[] content)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in content)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc & 0x7FFFFFFF;
        }

        /// <summary>The figures of one instrument so far in the trading day, from its bars so far.</summary>
        private class Snapshot
        {
            public H5Instrument Inst;
            public decimal PreClose, Open, High, Low, Last, Turnover, ChangeRate, Amplitude, TurnoverRatio, VolRatio;
            public ulong Volume, CurrentAmount, VolumeIn, VolumeOut, BidTotal, OfferTotal;
            public uint TradeMins, Time;

            public static Snapshot Of(H5Instrument inst, List<H5Bar> minutes, List<H5Bar> days)
            {
                Snapshot s = new Snapshot { Inst = inst };
                H5Bar today = days[days.Count - 1];
                s.PreClose = days.Count > 1 ? days[days.Count - 2].Close : today.Open;
                s.Open = today.Open;
                s.High = today.High;
                s.Low = today.Low;
                s.Last = today.Close;
                s.Volume = today.Volume;
                s.Turnover = today.Turnover;
                s.TradeMins = (uint)minutes.Count;
                H5Bar lastMinute = minutes.Count > 0 ? minutes[minutes.Count - 1] : today;
                s.CurrentAmount = lastMinute.Volume;
                s.Time = lastMinute.Time * 100;
                foreach (H5Bar bar in minutes)
                {
                    if (bar.Close >= bar.Open) s.VolumeOut += bar.Volume;
                    else s.VolumeIn += bar.Volume;
                }
                // the five bid and offer levels' amounts (FillSnapshot)
                for (int k = 0; k < 5; k++)
                {
                    s.BidTotal += Lots(minutes, minutes.Count - 1 - k, inst.SharesPerHand);
                    s.OfferTotal += Lots(minutes, minutes.Count - 6 - k, inst.SharesPerHand);
                }
                s.ChangeRate = s.PreClose == 0 ? 0 : (s.Last - s.PreClose) * 100 / s.PreClose;
                s.Amplitude = s.PreClose == 0 ? 0 : (s.High - s.Low) * 100 / s.PreClose;
                s.TurnoverRatio = inst.CirculationShares == 0 ? 0 : (decimal)s.Volume * 100 / inst.CirculationShares;
                // Volume ratio: today's volume per minute against the average per minute of the five days before.
                List<H5Bar> before = days.Take(days.Count - 1).Reverse().Take(5).ToList();
                decimal average = before.Count == 0 ? 0 : before.Average(b => (decimal)b.Volume) / 240;
                s.VolRatio = average == 0 || s.TradeMins == 0 ? 0 : ((decimal)s.Volume / s.TradeMins) / average;
                return s;
            }
        }

        private static decimal Round2(decimal value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        private Snapshot SnapshotOf(H5Instrument inst)
        {
            return Snapshot.Of(inst, data.MinutesOf(inst, data.TradeDate), data.DaysOf(inst));
        }

        private void FillSnapshot(CH5IRecord r, H5Instrument inst)
        {
            List<H5Bar> minutes = data.MinutesOf(inst, data.TradeDate);
            Snapshot s = SnapshotOf(inst);
            r.GetItem(H5Tag.PROD_CODE).SetString(inst.Code, 0);
            r.GetItem(H5Tag.PROD_NAME).SetRawData(Encoding.UTF8.GetBytes(inst.Name), 0);
            r.GetItem(H5Tag.HQ_TYPE_CODE).SetString(inst.FullType, 0);
            r.GetItem(H5Tag.SHARES_PER_HAND).SetInt32(inst.SharesPerHand, 0);
            r.GetItem(H5Tag.PRECLOSE_PX).SetInt32(Px(s.PreClose), 0);
            r.GetItem(H5Tag.OPEN_PX).SetInt32(Px(s.Open), 0);
            r.GetItem(H5Tag.HIGH_PX).SetInt32(Px(s.High), 0);
            r.GetItem(H5Tag.LOW_PX).SetInt32(Px(s.Low), 0);
            r.GetItem(H5Tag.LAST_PX).SetInt32(Px(s.Last), 0);
            r.GetItem(H5Tag.CLOSE_PX).SetInt32(Px(s.Last), 0);
            r.GetItem(H5Tag.BUSINESS_AMOUNT).SetInt64(s.Volume, 0);
            r.GetItem(H5Tag.TURNOVER).SetInt64((ulong)s.Turnover, 0);
            r.GetItem(H5Tag.CURRENT_AMOUNT).SetInt32((uint)s.CurrentAmount, 0);
            r.GetItem(H5Tag.PX_CHANGE).SetInt32(Px(s.Last - s.PreClose), 0);
            r.GetItem(H5Tag.PX_CHANGE_RATE).SetInt32(unchecked((uint)(int)Math.Round(s.ChangeRate * 100)), 0);
            r.GetItem(H5Tag.AMPLITUDE).SetInt32((uint)Math.Round(s.Amplitude * 100), 0);
            r.GetItem(H5Tag.VOL_RATIO).SetInt32((uint)Math.Round(s.VolRatio * 100), 0);
            r.GetItem(H5Tag.TRADE_MINS).SetInt32(s.TradeMins, 0);
            r.GetItem(H5Tag.DATA_TIMESTAMP).SetInt32(s.Time * 1000, 0);
            r.GetItem(H5Tag.WAVG_PX).SetInt32(Px(inst.IsIndex || s.Volume == 0 ? s.Last : s.Turnover / s.Volume), 0);
            r.GetItem(H5Tag.BUSINESS_AMOUNT_IN).SetInt64(s.VolumeIn, 0);
            r.GetItem(H5Tag.BUSINESS_AMOUNT_OUT).SetInt64(s.VolumeOut, 0);
            r.GetItem(H5Tag.TRADE_STATUS).SetString(minutes.Count < inst.MinutesOf(data.TradeDate).Count ? "TRADE" : "ENDTR", 0);
            r.GetItem(H5Tag.TOTAL_BUY_AMOUNT).SetInt64(s.BidTotal, 0);
            r.GetItem(H5Tag.TOTAL_SELL_AMOUNT).SetInt64(s.OfferTotal, 0);
            if (inst.IsIndex)
            {
                // An index: how many stocks of its market are up, down, and in all; totals of their bid and offer sides.
                List<Snapshot> members = data.Instruments.Where(i => i.Mic == inst.Mic && !i.IsIndex).Select(SnapshotOf).ToList();
                r.GetItem(H5Tag.RISE_COUNT).SetInt32((uint)members.Count(m => m.Last > m.PreClose), 0);
                r.GetItem(H5Tag.FALL_COUNT).SetInt32((uint)members.Count(m => m.Last < m.PreClose), 0);
                r.GetItem(H5Tag.MEMBER_COUNT).SetInt32((uint)members.Count, 0);
                r.GetItem(H5Tag.TOTAL_BUY_AMOUNT).SetInt64((ulong)members.Sum(m => (decimal)m.BidTotal), 0);
                r.GetItem(H5Tag.TOTAL_SELL_AMOUNT).SetInt64((ulong)members.Sum(m => (decimal)m.OfferTotal), 0);
                return;
            }

            // Every instrument that is not an index gets limit prices of 10% either side of the
            // previous close, rounded to the cent (10.00 gives 11.00 and 9.00). A real quote
            // server sends the exchange's own limit prices, and those differ by board and trading
            // status.
            r.GetItem(H5Tag.UP_PRICE).SetInt32(Px(Round2(s.PreClose * 1.1m)), 0);
            r.GetItem(H5Tag.DOWN_PRICE).SetInt32(Px(Round2(s.PreClose * 0.9m)), 0);
            r.GetItem(H5Tag.TOTAL_SHARES).SetInt64(inst.TotalShares, 0);
            r.GetItem(H5Tag.CIRCULATION_AMOUNT).SetInt64(inst.CirculationShares, 0);
            r.GetItem(H5Tag.MARKET_VALUE).SetInt64((ulong)(s.Last * inst.TotalShares), 0);
            r.GetItem(H5Tag.CIRCULATION_VALUE).SetInt64((ulong)(s.Last * inst.CirculationShares), 0);
            r.GetItem(H5Tag.TURNOVER_RATIO).SetInt32((uint)Math.Round(s.TurnoverRatio * 100), 0);
            r.GetItem(H5Tag.PE_RATE).SetInt32(inst.Eps == 0 ? 0 : Px(s.Last / inst.Eps), 0);
            r.GetItem(H5Tag.DYN_PB_RATE).SetInt32(inst.Bps == 0 ? 0 : Px(s.Last / inst.Bps), 0);

            // Five levels around the last price: bid k at last - k ticks, offer k at last + (k+1)
            // ticks; the amounts are the volumes of the last ten minute bars (bids the five
            // newest, offers the five before), in whole lots.
            CH5IGroup bids = r.SetGroup(H5Tag.BID_GRP);
            CH5IGroup offers = r.SetGroup(H5Tag.OFFER_GRP);
            // These levels are built from the minute bars, one cent apart. A real quote server
            // sends the exchange's actual order book, so the prices and amounts here follow no
            // real depth of market.
            for (int k = 0; k < 5; k++)
            {
                ulong bidAmount = Lots(minutes, minutes.Count - 1 - k, inst.SharesPerHand);
                ulong offerAmount = Lots(minutes, minutes.Count - 6 - k, inst.SharesPerHand);
                CH5IRecord bid = bids.AddRecord();
                bid.GetItem(H5Tag.ENTRUST_PX).SetInt32(Px(s.Last - 0.01m * k), 0);
                bid.GetItem(H5Tag.TOTAL_ENTRUST_AMOUNT).SetInt64(bidAmount, 0);
                CH5IRecord offer = offers.AddRecord();
                offer.GetItem(H5Tag.ENTRUST_PX).SetInt32(Px(s.Last + 0.01m * (k + 1)), 0);
                offer.GetItem(H5Tag.TOTAL_ENTRUST_AMOUNT).SetInt64(offerAmount, 0);
            }
            long diff = (long)s.BidTotal - (long)s.OfferTotal;
            decimal rate = s.BidTotal + s.OfferTotal == 0 ? 0 : (decimal)diff * 100 / (s.BidTotal + s.OfferTotal);
            r.GetItem(H5Tag.ENTRUST_RATE).SetInt32(unchecked((uint)(int)Math.Round(rate * 100)), 0);
            r.GetItem(H5Tag.ENTRUST_DIFF).SetInt64(unchecked((ulong)(diff / inst.SharesPerHand)), 0);
        }

        private static ulong Lots(List<H5Bar> minutes, int index, uint hand)
        {
            ulong volume = index >= 0 && index < minutes.Count ? minutes[index].Volume : hand;
            return Math.Max(hand, volume / hand * hand);
        }
    }
}
