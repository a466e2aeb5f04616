using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Alnonex.H5.SDK;
using Xunit;

namespace Alnonex.Tests
{
    /// <summary>
    /// The quote path as the client walks it: a session made through H5SDK like FormLogin makes it,
    /// the SDK login and the 1001 client login like SdkCallback, then the requests GlobalData sends.
    /// </summary>
    public class QuoteServerTests
    {
        private const int TAG_PROD_CODE = 48, TAG_HQ_TYPE_CODE = 167, TAG_CANDLE_PEROID = 20044, TAG_DIRECTION = 20046,
            TAG_DATA_COUNT = 20047, TAG_CANDLE_GRP = 20050, TAG_DATE = 20041, TAG_OPEN_PX = 10018, TAG_HIGH_PX = 332,
            TAG_LOW_PX = 333, TAG_CLOSE_PX = 10204, TAG_BUSINESS_AMOUNT = 387, TAG_PROD_GRP = 20030, TAG_LAST_PX = 31,
            TAG_SUB_TYPE = 13, TAG_ERROR_NO = 9, TAG_TREND_GRP = 20043, TAG_HQ_PRICE = 44, TAG_WAVG_PX = 50;

        /// <summary>Day bars of the data file: code -> [date, open, high, low, close, volume].</summary>
        private static List<string[]> DayBars(string code)
        {
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "h5marketdata.txt"))
                .Select(l => l.Split('|')).Where(f => f[0] == "day" && f[1] == code).Select(f => f.Skip(2).ToArray()).ToList();
        }

        private static uint Px(string price)
        {
            return (uint)(decimal.Parse(price, System.Globalization.CultureInfo.InvariantCulture) * 1000);
        }

        /// <summary>Connects and logs in as the client does; every other answer or push goes to onReceived.</summary>
        private static ISession LoggedOnSession(OnReceivedEventHandler onReceived)
        {
            IH5SdkAdapter sdk = H5SDK.CreateH5SdkAdapter("xxx-xxx-xxx", "yyy-yyy-yyy", null, null, true);
            ISessionOptions options = sdk.CreateSessionOptions();
            options.SetServerIp("127.0.0.1", 0);
            options.SetServerPort(9999, 0);
            ISession session = sdk.CreateSession(options);
            ManualResetEvent loggedOn = new ManualResetEvent(false);
            session.OnConnectEvent += (s, peerIp, peerPort, localIp, localPort) => s.AsyncSdkLogin(10000);
            session.OnSdkLoginEvent += s =>
            {
                IHsCommMessage login = s.CreateMessage(3, 1001, 0);
                login.GetItem(20001).SetString("userName", 0);
                login.GetItem(20051).SetString("token", 0);
                s.AsyncSend(login);
                login.Dispose();
            };
            session.OnReceivedEvent += (s, response) =>
            {
                if (response.FunctionID == 1001)
                {
                    loggedOn.Set();
                    return;
                }
                if (onReceived != null) onReceived(s, response);
            };
            sdk.StartAllSessions(false);
            Assert.True(loggedOn.WaitOne(10000), "the 1001 client login did not answer");
            return session;
        }

        private static List<uint[]> Candles(ISession session, string code, uint period)
        {
            IHsCommMessage request = session.CreateMessage(3, 6002, 0);
            request.GetItem(TAG_PROD_CODE).SetString(code, 0);
            request.GetItem(TAG_HQ_TYPE_CODE).SetString("XSHG.ESA", 0);
            request.GetItem(TAG_CANDLE_PEROID).SetInt32(period, 0);
            request.GetItem(TAG_DIRECTION).SetInt32(1, 0);
            request.GetItem(TAG_DATA_COUNT).SetInt32(100000, 0);
            IHsCommMessage response = new HsCommMessage();
            Assert.Equal(0, session.SyncCall(request, response, 2000));
            Assert.Equal(0u, response.GetHead().GetItem(TAG_ERROR_NO).GetInt32(0));
            IGroup group = response.GetGroup(TAG_CANDLE_GRP);
            List<uint[]> candles = new List<uint[]>();
            for (int i = 0; i < group.RecordCount; i++)
            {
                IRecord r = group.GetRecord(i);
                candles.Add(new[] { (uint)r.GetItem(TAG_DATE).GetInt64(0), r.GetItem(TAG_OPEN_PX).GetInt32(0), r.GetItem(TAG_HIGH_PX).GetInt32(0),
                    r.GetItem(TAG_LOW_PX).GetInt32(0), r.GetItem(TAG_CLOSE_PX).GetInt32(0), (uint)r.GetItem(TAG_BUSINESS_AMOUNT).GetInt64(0) });
            }
            return candles;
        }

        [Fact]
        public void DayCandlesComeFromTheDataFileAndWeeksAreAggregated()
        {
            ISession session = LoggedOnSession(null);
            List<string[]> days = DayBars("600100");

            List<uint[]> daily = Candles(session, "600100", 6);
            Assert.Equal(days.Count, daily.Count);
            string[] last = days[days.Count - 2];
            Assert.Equal(new[] { uint.Parse(last[0]), Px(last[1]), Px(last[2]), Px(last[3]), Px(last[4]), uint.Parse(last[5]) }, daily[daily.Count - 2]);

            // The week before the trading day's (which is being replayed): Monday 2026-11-30 to Friday 2026-12-04.
            List<string[]> week = days.Where(d => string.CompareOrdinal(d[0], "20261130") >= 0 && string.CompareOrdinal(d[0], "20261207") < 0).ToList();
            List<uint[]> weekly = Candles(session, "600100", 7);
            uint[] lastWeek = weekly[weekly.Count - 2];
            Assert.Equal(20261204u, lastWeek[0]);
            Assert.Equal(Px(week[0][1]), lastWeek[1]);
            Assert.Equal(week.Max(d => Px(d[2])), lastWeek[2]);
            Assert.Equal(week.Min(d => Px(d[3])), lastWeek[3]);
            Assert.Equal(Px(week[week.Count - 1][4]), lastWeek[4]);
            Assert.Equal((uint)week.Sum(d => long.Parse(d[5])), lastWeek[5]);
        }

        [Fact]
        public void TheTimeLineOfAnEarlierDayComesFromItsMinuteBars()
        {
            ISession session = LoggedOnSession(null);
            List<string[]> days = DayBars("600300");
            string[] day = days[days.Count - 4];

            IHsCommMessage request = session.CreateMessage(3, 6001, 0);
            request.GetItem(TAG_PROD_CODE).SetString("600300", 0);
            request.GetItem(TAG_HQ_TYPE_CODE).SetString("XSHG.ESA", 0);
            request.GetItem(TAG_DATE).SetInt32(uint.Parse(day[0]), 0);
            IHsCommMessage response = new HsCommMessage();
            session.SyncCall(request, response, 2000);

            IGroup trend = response.GetGroup(TAG_TREND_GRP);
            Assert.Equal(240, trend.RecordCount);
            IRecord last = trend.GetRecord(239);
            Assert.Equal(Px(day[4]), last.GetItem(TAG_HQ_PRICE).GetInt32(0));
            // At the close the running volume is the day's volume (in hands of 100) and the average price its turnover over its volume.
            Assert.Equal(ulong.Parse(day[5]) / 100, last.GetItem(TAG_BUSINESS_AMOUNT).GetInt64(0));
            decimal average = decimal.Parse(day[6]) / decimal.Parse(day[5]);
            Assert.Equal((uint)Math.Round(average * 1000), last.GetItem(TAG_WAVG_PX).GetInt32(0));
        }

        [Fact]
        public void ASubscriptionPushesTheSnapshotOfTheLastBar()
        {
            uint lastPx = 0;
            ManualResetEvent pushed = new ManualResetEvent(false);
            ISession session = LoggedOnSession((s, message) =>
            {
                if (message.FunctionID != 3001) return;
                lastPx = message.GetGroup(TAG_PROD_GRP).GetRecord(0).GetItem(TAG_LAST_PX).GetInt32(0);
                pushed.Set();
            });
            List<string[]> days = DayBars("600200");

            IHsCommMessage request = session.CreateMessage(3, 4001, 0);
            request.GetItem(TAG_SUB_TYPE).SetInt32(0, 0);
            IGroup codes = request.SetGroup(TAG_PROD_GRP);
            codes.AddRecord().GetItem(TAG_PROD_CODE).SetString("600200", 0);
            codes.GetRecord(0).GetItem(TAG_HQ_TYPE_CODE).SetString("XSHG.ESA", 0);
            session.AsyncSend(request);
            request.Dispose();

            Assert.True(pushed.WaitOne(10000), "no snapshot was pushed");
            Assert.Contains(lastPx, File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "h5marketdata.txt")).Select(l => l.Split('|')).Where(f => f[0] == "min" && f[1] == "600200" && f[2] == days[days.Count - 1][0]).Select(f => Px(f[7])));
        }
    }
}
