using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIns;
using Alnonex.Framework.Client;
using Alnonex.Framework.Communication;
using Alnonex.Framework.IoC;
using Alnonex.Framework.Quote;
using Alnonex.Framework.Quote.ChartElement;
using Xunit;

namespace Alnonex.Tests
{
    // The trading pane of aView after a trading login: what the user is told of a refused order, and
    // the quick trade window a quote sends. (Buy and revoke are in AddInsTests.)
    public class TradePaneTests
    {
        /// <summary>
        /// A sell the trading server refuses (more than is available, sent from a ticket showing no
        /// max sellable) comes back through dealT2Package and entrustSellback to the user as the
        /// view's own message with the server's text.
        /// </summary>
        [Fact]
        public void RefusedSellShowsTheServersReason()
        {
            Form host;
            aView view = AddInsTests.OpenTradingView(out host);
            try
            {
                AddInsTests.Call(view, "btnSell_Click");
                ((Control)AddInsTests.Get(view, "hsTextBox2")).Text = "600100";
                // more than any account holds; the ticket's max sellable is blanked, so that only the server checks it
                Control maxSell = (Control)AddInsTests.Get(view, "tbMaxAmountS");
                AddInsTests.WaitFor(() => maxSell.Text != "", 3000);
                maxSell.Text = "";
                ((NumericUpDown)AddInsTests.Get(view, "nudSellPrice")).Value = 14.90m;
                ((NumericUpDown)AddInsTests.Get(view, "sellAmount")).Value = 1000000;

                List<string> messages = AddInsTests.Answer(DialogResult.Yes, () =>
                {
                    AddInsTests.Call(view, "btnSellDeal_Click");
                    AddInsTests.WaitFor(() => false, 2000);
                });

                Assert.Contains("委托失败！可用数量不足", messages);
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        /// <summary>
        /// A buy level double-clicked on the stock info panel ("买入no,price,name" plus the code, as
        /// UCQuoteEx sends it) opens the quick buy window, not the quick sell one.
        /// </summary>
        [Fact]
        public void QuickBuyFromAQuoteOpensTheBuyWindow()
        {
            Form host;
            aView view = AddInsTests.OpenTradingView(out host);
            try
            {
                // the window a ticket panel is moved into while the quick trade window is open
                List<string> opened = new List<string>();
                EventHandler record = (o, e) =>
                {
                    Form window = ((Control)o).Parent as Form;
                    if (window != null) opened.Add(window.Text);
                };
                ((Control)AddInsTests.Get(view, "hsPanel23Second")).ParentChanged += record;
                ((Control)AddInsTests.Get(view, "hsPanel24Second")).ParentChanged += record;

                typeof(aView).GetMethod("stockDoubleClick_SendSuccess", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { "买入no,14.87,样本科技,600100", null });

                Assert.Equal(new List<string> { "闪电买入" }, opened);

                // a buy double-clicked on the board's ask price while locked is resumed as a buy on unlock
                QuotePanel board = (QuotePanel)AddInsTests.Get(view, "quotePanel1");
                Column ask = ((IList<Column>)typeof(QuotePanel).GetField("columnCollection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(board)).First(c => c.HeaderName == tradeBizUnity.getQuoteName("MAIJIAMItemName"));
                Row row = null;
                Assert.True(AddInsTests.WaitFor(() => (row = board.RowCollection.FirstOrDefault(r => r.Contents[ask.HeaderName] != "—")) != null), "the board got no quotes");
                AddInsTests.Call(view, "btnLock_Click");
                typeof(aView).GetMethod("quotePanel1_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { board, new MouseEventArgs(MouseButtons.Left, 2, (int)(ask.StartX + ask.ColumnWidth / 2), row.Location.Y + 1, 0) });
                ((Control)AddInsTests.Get(view, "tbPassword")).Text = GlobalData.password;
                AddInsTests.Call(view, "btnLogin_Click");
                Assert.Equal(new List<string> { "闪电买入", "闪电买入" }, opened);
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        /// <summary>
        /// A quote for a held stock revalues its row of the hold table (dw): the profit is the market
        /// value less the unit cost (cost_price, 成本价) times the amount held.
        /// </summary>
        [Fact]
        public void QuoteRevaluesAHoldingFromItsUnitCost()
        {
            Form host;
            aView view = AddInsTests.OpenTradingView(out host);
            try
            {
                AddInsTests.Call(view, "btnBuy_Click");
                Func<DataRow> held = () => ((DataTable)AddInsTests.Get(view, "dataT")).Rows[((Dictionary<string, int>)AddInsTests.Get(view, "DictionaryHold"))["600100"]];
                Assert.True(AddInsTests.WaitFor(() => AddInsTests.Get(view, "dataT") != null), "no holdings shown");
                ((Queue<QuoteData>)AddInsTests.Get(view, "queue")).Enqueue(new QuoteData { StockID = "600100", last = 15.55m });
                Assert.True(AddInsTests.WaitFor(() => Convert.ToDecimal(held()["last_price"]) == 15.55m), "the quote did not reach the row");

                DataRow row = held();
                Assert.Equal(Convert.ToDecimal(row["market_value"]) - Convert.ToDecimal(row["cost_price"]) * Convert.ToDecimal(row["current_amount"]),
                    Convert.ToDecimal(row["income_balance"]));
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        /// <summary>
        /// 批量登录: a second account logged in through the re-login window stays the current one once
        /// the view re-binds its account lists (btnManyLoginAccount_Click), so no second login window
        /// opens for an empty account.
        /// </summary>
        [Fact]
        public void AddedAccountStaysTheCurrentOne()
        {
            Form host;
            aView view = AddInsTests.OpenTradingView(out host);
            try
            {
                // the services the program's container gives the view (a second login window, opened for
                // an empty account, would use them)
                IoCContainer container = Program.CreateContainer();
                view.AddInContainer = (IAddInContainer)container.Get(typeof(IAddInContainer));
                view.Communication = (ICommunication)container.Get(typeof(ICommunication));
                // the login the re-login window makes, through its own calls; the window the view then
                // opens is closed with OK
                using (ReFormLogin login = new ReFormLogin(GlobalData.T2))
                {
                    login.cmbAccount.Text = "100002";
                    ((TextBox)ClientTests.Field(login, "txtPwd")).Text = "222222";
                    ClientTests.Click(login, "btnLogin_Click");
                }

                AddInsTests.Answer(DialogResult.OK, () => AddInsTests.Call(view, "btnManyLoginAccount_Click"));

                Assert.Equal("100002", GlobalData.account);
                Assert.Equal("100002[李四]", ((Alnonex.Framework.EvviTor.hsComboBox)AddInsTests.Get(view, "cmbManyLoginAccount")).Value);
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }
    }
}
