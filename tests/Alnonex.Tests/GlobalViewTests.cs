/*
 * Runs the program's trading, parameter, quote and update code against live sessions and real
 * files. Every test changes process-wide state, such as GlobalData statics,
 * tradeBizUnity.rootDirectory, the current directory and files under the base directory, and
 * restores it in finally so later tests start from the same state. TradingSession opens a T2
 * connection from an ini written to the temp folder. The quote and update tests first call
 * QuoteLogin.Open, and the update test fetches the files it writes under h5files by their path
 * relative to that folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.H5.SDK;
using Xunit;

namespace Alnonex.Tests
{
    /// <summary>
    /// 005 GlobalView as the program joins it: trading requests of tradeBizUnity to the trading
    /// stand-in, quote requests and pushes through GlobalData/SdkCallback/Subscribe to the quote
    /// stand-in, and the update check of AutoUpdate.
    /// </summary>
    public class GlobalViewTests
    {
        private static IT2DataHandler TradingSession()
        {
            // The same temp file is overwritten on each call; the license fields are left empty.
            string ini = Path.Combine(Path.GetTempPath(), "t2sdk-globalview.ini");
            File.WriteAllText(ini, "[t2sdk]\r\nservers=127.0.0.1:9001\r\nlicense_file=\r\nlicense_no=\r\n");
            IT2DataHandler t2 = new T2DataHandler();
            t2.Init(ini);
            t2.Connect(3000);
            return t2;
        }

        [Fact]
        public void HistoryDealQueryOfTradeBizUnityFillsTheTableAndTheLocalStore()
        {
            // A new folder named with a dashless Guid, so the local deal store starts empty each
            // run.
            string root = Path.Combine(Path.GetTempPath(), "globalview-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            // Saved here and written back in finally, because the fields are static and shared
            // with other tests.
            string oldRoot = tradeBizUnity.rootDirectory, oldAccount = GlobalData.account, oldPassword = GlobalData.password, oldFund = GlobalData.fundAccount;
            IT2DataHandler oldT2 = GlobalData.T2;
            try
            {
                tradeBizUnity.rootDirectory = root;
                GlobalData.T2 = TradingSession();
                GlobalData.account = "100001";
                GlobalData.password = "111111";
                GlobalData.fundAccount = "100001";

                // The date bounds are yyyyMMdd integers wide enough to cover every seeded deal.
                DataTable deals = tradeBizUnity.getHistoryDealInfo(0, 20000101, 20991231);

                // the stand-in's seed deals of the account (earlier days) come back in the table
                string today = DateTime.Now.ToString("yyyyMMdd");
                // Both lists are sorted before comparing, so the seeded codes must match in count
                // and value but not in order.
                List<string> seeded = System.Xml.Linq.XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "t2server.xml"))
                    .Descendants("account").First(a => (string)a.Attribute("client_id") == "100001")
                    .Elements("deal").Select(d => (string)d.Attribute("otc_code")).OrderBy(c => c).ToList();
                Assert.NotNull(deals);
                List<string> codes = deals.Rows.Cast<DataRow>().Where(r => string.Compare(Convert.ToString(r["init_date"]), today) < 0)
                    .Select(r => Convert.ToString(r["otc_code"])).OrderBy(c => c).ToList();
                Assert.Equal(seeded, codes);
                // the deals of earlier days are stored and read back by account and date range
                int earlier = deals.Rows.Cast<DataRow>().Count(r => string.Compare(Convert.ToString(r["init_date"]), today) < 0);
                Assert.True(earlier > 0);
                // The stored count equals the earlier deals, and the list called with 1 as its
                // first argument returns one fewer; for example, 3 stored deals give 2.
                Assert.Equal(earlier, tradeBizUnity.getBackDealInfoNum("100001", 20000101, 20991231));
                Assert.Equal(earlier - 1, tradeBizUnity.getBackDealInfoList(1, "100001", 20000101, 20991231).Count);
                // Another account has nothing stored, which shows the store is read by account.
                Assert.Equal(0, tradeBizUnity.getBackDealInfoNum("100002", 20000101, 20991231));
                Assert.NotNull(tradeBizUnity.getLatestDealInfo(20000101));
                // a wrong password reaches the stand-in too and comes back as its error row
                GlobalData.password = "000000";
                DataTable refused = tradeBizUnity.getHistoryDealInfo(0, 20000101, 20991231);
                Assert.NotEqual("0", Convert.ToString(refused.Rows[0]["error_no"]));
            }
            finally
            {
                tradeBizUnity.rootDirectory = oldRoot;
                GlobalData.T2 = oldT2;
                GlobalData.account = oldAccount;
                GlobalData.password = oldPassword;
                GlobalData.fundAccount = oldFund;
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void EditedSystemParamsAreSavedToTheStartupFolderTheyAreReadFrom()
        {
            // The file's bytes are saved first and written back in finally, so the edit does not
            // outlive the test.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SysTemParam.xml");
            string work = Path.Combine(Path.GetTempPath(), "globalview-param-" + Guid.NewGuid().ToString("N"));
            string oldDir = Directory.GetCurrentDirectory();
            byte[] oldBytes = File.ReadAllBytes(file);
            Directory.CreateDirectory(work);
            try
            {
                // The current directory moves to an empty folder while the check reads the file in
                // the base directory, which shows the edit follows the startup folder and not the
                // current directory.
                Directory.SetCurrentDirectory(work);
                tradeBizUnity.editSystemParamXML(1, 1);
                Assert.Contains("isMinHide=\"1\"", File.ReadAllText(file));
            }
            finally
            {
                Directory.SetCurrentDirectory(oldDir);
                File.WriteAllBytes(file, oldBytes);
                Directory.Delete(work, true);
            }
        }

        [Fact]
        public void SubscribedQuoteComesBackThroughSdkCallbackIntoGlobalData()
        {
            QuoteLogin.Open();
            string code = QuoteLogin.AStock();
            // The snapshot is taken before subscribing; the pushed quote must carry the same
            // preClose.
            QuoteData snapshot = GlobalData.getQuoteInfo(code);
            QuoteData pushed = null;
            ManualResetEvent arrived = new ManualResetEvent(false);
            // Pushes for other codes are ignored; the callback can run on another thread, so the
            // event wakes the waiting test.
            Action<QuoteData> handler = q => { if (q.StockID == code) { pushed = q; arrived.Set(); } };
            Subscribe.CallBackEventTrade += handler;
            try
            {
                GlobalData.subscribeCodes(new List<string> { code });
                Assert.True(arrived.WaitOne(10000), "no push of the subscribed code");
            }
            finally
            {
                // Unsubscribed in finally so later tests never receive calls to this handler.
                Subscribe.CallBackEventTrade -= handler;
            }
            Assert.Equal(snapshot.preClose, pushed.preClose);
            Assert.True(pushed.last > 0);
            Assert.True(GlobalData.difPricelist.ContainsKey(code));
        }

        /// <summary>A version file as the update server keeps it: every version, oldest first, with its content.</summary>
        private static void WriteVersion(string path, params string[] versions)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Update><Soft Name=\"Client\">"
                + string.Concat(versions.Select(v => "<Version Num=\"" + v + "\"><Content Info=\"changes of " + v + "\" /></Version>")) + "</Soft></Update>");
        }

        [Fact]
        public void AmountWithFractionIsWrittenInChineseCapitals()
        {
            // "12.05" shows the zero tenth written as 零 before 伍分, while a whole amount ends at 元.
            Assert.Equal("壹佰贰拾元", tradeBizUnity.ConvertIntToUppercaseAmount("120"));
            Assert.Equal("壹拾贰元零伍分", tradeBizUnity.ConvertIntToUppercaseAmount("12.05"));
        }

        [Fact]
        public void UpdateCheckTellsUpToDateFromNewerVersion()
        {
            QuoteLogin.Open();
            string serverFiles = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "h5files");
            string work = Path.Combine(Path.GetTempPath(), "globalview-update-" + Guid.NewGuid().ToString("N"));
            string oldDir = Directory.GetCurrentDirectory();
            Directory.CreateDirectory(work);
            try
            {
                // Relative paths used by the update code resolve inside work; the silent download
                // is found under work, and the local version file is written there too.
                Directory.SetCurrentDirectory(work);
                WriteVersion(Path.Combine(work, UpdateData.UPDATE_VERSIONINFO), "1.0.0.0");
                // Created after the local version file is written, which lists only 1.0.0.0.
                AutoUpdate au = new AutoUpdate();

                WriteVersion(Path.Combine(serverFiles, "UpdateSame", "Versioninfo.xml"), "1.0.0.0");
                Assert.True(GlobalData.DownloadFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, "UpdateSame/Versioninfo.xml"));
                // The server's newest version equals the local one, so JudgeVersion returns true.
                Assert.True(au.JudgeVersion());

                WriteVersion(Path.Combine(serverFiles, "UpdateNewer", "Versioninfo.xml"), "1.0.0.0", "1.0.1.0");
                Assert.True(GlobalData.DownloadFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, "UpdateNewer/Versioninfo.xml"));
                Assert.False(au.JudgeVersion());
                au.GetContent();
                // Only versions newer than the local one are listed, each as its number, then
                // "版本:", then its text and a newline.
                Assert.Equal("1.0.1.0 版本:changes of 1.0.1.0\n", UpdateData.UpContent);

                // two versions of the list may carry the same description
                File.WriteAllText(Path.Combine(serverFiles, "UpdateNewer", "Versioninfo.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Update><Soft Name=\"Client\">"
                    + "<Version Num=\"1.0.0.0\"><Content Info=\"修正\" /></Version><Version Num=\"1.0.1.0\"><Content Info=\"修正\" /></Version>"
                    + "<Version Num=\"1.0.2.0\"><Content Info=\"提速\" /></Version></Soft></Update>");
                Assert.True(GlobalData.DownloadFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, "UpdateNewer/Versioninfo.xml"));
                Assert.False(au.JudgeVersion());
                au.GetContent();
                Assert.Equal("1.0.1.0 版本:修正\n1.0.2.0 版本:提速\n", UpdateData.UpContent);

                // the silent update saves a file byte for byte
                byte[] binary = { 0x4D, 0x5A, 0x90, 0x00, 0xFF, 0x80, 0xC3, 0x0A };
                Directory.CreateDirectory(Path.Combine(serverFiles, "UpdateSilent"));
                File.WriteAllBytes(Path.Combine(serverFiles, "UpdateSilent", "tool.dll"), binary);
                // The bytes include 0x00 and values above 0x7F, so any text conversion along the
                // way would make the comparison fail.
                Assert.True(GlobalData.SilentDownFile(RequestNo.H5SDK_ENUM_FT_COMMON_FILE, "UpdateSilent/tool.dll"));
                Assert.Equal(binary, File.ReadAllBytes(Path.Combine(work, UpdateData.JINGMO_PATH, "tool.dll")));
            }
            finally
            {
                Directory.SetCurrentDirectory(oldDir);
                Directory.Delete(work, true);
                Directory.Delete(Path.Combine(serverFiles, "UpdateSame"), true);
                Directory.Delete(Path.Combine(serverFiles, "UpdateNewer"), true);
                // UpdateSilent is only deleted if it exists, since an earlier failed assertion
                // leaves it uncreated.
                if (Directory.Exists(Path.Combine(serverFiles, "UpdateSilent"))) Directory.Delete(Path.Combine(serverFiles, "UpdateSilent"), true);
            }
        }
    }
}
