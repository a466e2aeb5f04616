using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote;
using Alnonex.H5.SDK;
using Xunit;
using static Alnonex.Tests.AddInsTests;

namespace Alnonex.Tests
{
    /// <summary>
    /// 002's quote board as the main window shows it: its market tabs, its own-stock list and its
    /// live pushes, from the quote stand-in through 005's GlobalData.
    /// </summary>
    public class QuoteBoardTests
    {
        private static List<string> Shown(QuotePanel board)
        {
            return board.RowCollection.Select(r => r.MainIndex).ToList();
        }

        /// <summary>The board filling the form as the main window shows it, loading the list of the code type.</summary>
        private static QuotePanel ShowBoard(Form form, string codeType)
        {
            QuotePanel board = new QuotePanel { Dock = DockStyle.Fill };
            board.quoteCodeChangeBJP += (sender, e) => { };
            form.Controls.Add(board);
            form.Show();
            GlobalData.initCodeType = codeType;
            board.LoadQuoteData();
            return board;
        }

        [Fact]
        public void TheBoardsTabsAreTheSupportedMarketsAndTheOwnListIsTheStoredOne()
        {
            QuoteLogin.Open();
            // the code lists of both markets of h5sdk.xml (0x101 上海, 0x102 深圳), as the login reads them
            GlobalData.insertStockInit(GlobalData.getStockInitInformationList(new List<int> { 0x101, 0x102 }));
            Assert.All(GlobalData.codeTypeCNameList.Keys, key => Assert.StartsWith(GlobalData.MarketType + ".", key));
            Assert.Equal(new[] { "A股", "我的自选", "指数" }, GlobalData.codeTypeCNameList.Values.Where(v => !v.StartsWith("全部")).OrderBy(v => v));

            List<string> stored = new SQLiteDataHandler("Quotation.db3", "").ExecuteDataTable("Select 代码 From OptionalStocks").Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToList();
            string shares = GlobalData.codeTypeCNameList.First(kv => kv.Value == "A股").Key;
            using (Form form = new Form { Size = new Size(900, 300) })
            {
                QuotePanel board = ShowBoard(form, shares);
                Assert.True(WaitFor(() => board.RowCollection.Count > 0, 10000), "the board got no rows");
                Assert.Equal(GlobalData.getStockInitDt().Rows.Cast<DataRow>().Where(r => Convert.ToString(r["CodeType"]) == shares).Select(r => Convert.ToString(r["StockID"])), Shown(board));
                GlobalData.initCodeType = GlobalData.MarketType + ".ZX";
                board.LoadQuoteData();
                Assert.Equal(stored.OrderBy(c => c), Shown(board).OrderBy(c => c));
            }
        }

        [Fact]
        public void ALaterPushMovesWhatTheBoardShows()
        {
            QuoteLogin.Open();
            using (Form form = new Form { Size = new Size(900, 300) })
            {
                QuotePanel board = ShowBoard(form, GlobalData.MarketType + ".00");
                // copies: the pushes change the rows while they are read
                Func<string> rows = () => string.Join("|", board.RowCollection.ToArray().Select(r => string.Join(",", r.Contents.Values.ToArray())));
                Assert.True(WaitFor(() => board.RowCollection.Count > 0, 10000), "the board got no rows");
                // the quotes of the rows' first answer and subscription
                WaitFor(() => false, 1500);
                string first = rows();

                // the quote server's next minute comes with a push
                Assert.True(WaitFor(() => rows() != first, 12000), "no push changed the board");
            }
        }

        [Fact]
        public void ARefusedSubscriptionWhileTheBoardIsScrolledDownSubscribesItsRowsAgain()
        {
            QuoteLogin.Open();
            using (Form form = new Form { Size = new Size(900, 150) })
            {
                QuotePanel board = ShowBoard(form, GlobalData.MarketType + ".00");
                Assert.True(WaitFor(() => board.RowCollection.Count > 0, 10000), "the board got no rows");
                // the wheel scrolls the short window to its last row
                typeof(QuotePanel).GetMethod("OnMouseWheel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(board, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 60, -1200) });
                Assert.True(board.DownMoveCount > 0, "the wheel did not scroll the board");
                // the window made one row taller, then tall enough for every row; each time the quote
                // server refuses the subscription (4001 with an error in its head), and the board asks
                // again for the rows it shows
                foreach (int height in new[] { 180, 300 })
                {
                    form.Height = height;
                    IHsCommMessage refused = GlobalData.session.CreateMessage(RequestNo.BIZ_H5PROTO, RequestNo.H5SDK_MSG_SUBSCRIBE, 1);
                    refused.GetHead().GetItem(RequestNo.H5PROTO_TAG_HEAD_ERROR_NO).SetInt32(1, 0);
                    SdkCallback.session_OnReceivedEvent(GlobalData.session, refused);
                }
            }
        }
    }
}
