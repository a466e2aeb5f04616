using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnonex.Framework.AddIns;
using Xunit;
using static Alnonex.Tests.AddInsTests;

namespace Alnonex.Tests
{
    /// <summary>
    /// 004 AddIns: the entrust kinds of the trading pane besides the plain buy and sell (双向报价, 埋单,
    /// 协议委托, 做市委托), each filled and sent through the view's own panel and answered by the
    /// trading stand-in.
    /// </summary>
    public class EntrustTests
    {
        /// <summary>Today's order that was not there before, once it shows.</summary>
        private static DataRow NewOrder(aView view, HashSet<string> before)
        {
            DataRow order = null;
            Assert.True(WaitFor(() =>
            {
                TodaysOrders(view);
                order = Rows(view, "dgvRevokeDeal1").Rows.Cast<DataRow>().FirstOrDefault(r => !before.Contains(Convert.ToString(r["entrust_no"])));
                return order != null;
            }, 15000), "the entrust does not appear in today's orders");
            return order;
        }

        /// <summary>
        /// The trading view once its deferred start-up has built the nav bar from tradeFunctionSet.xml
        /// (and opened the buy screen), offering the item under its group.
        /// </summary>
        private static aView OpenEntrustView(out Form host, string group, string item)
        {
            aView view = OpenTradingView(out host);
            var nav = (DevExpress.XtraNavBar.NavBarControl)Get(view, "navBarControl1");
            Assert.True(WaitFor(() => nav.Groups.Any(g => g.Caption == group && g.ItemLinks.Any(l => l.Caption == item))), item + " is not offered under " + group);
            // the start-up runs once for each of the two loads
            WaitFor(() => false, 1500);
            return view;
        }

        /// <summary>
        /// A 定价 declaration of one lot of the product at the price, sent from 定价卖出 or 定价买入; its
        /// agreement number (the order's entrust number) once it shows in today's orders.
        /// </summary>
        private static string Declare(aView view, bool sell, DataRow product, object price)
        {
            HashSet<string> before = TodaysOrders(view);
            Call(view, sell ? "btnTopPriceSell_Click" : "btnTopPriceBuy_Click");
            Set(view, sell ? "tbPriceSCode" : "tbPriceCode", product["otc_code"]);
            Set(view, sell ? "nudPriceSSell" : "nudPriceBuy", price);
            Set(view, sell ? "nudPriceSAmount" : "nudPriceAmount", product["buy_unit"]);
            Answer(DialogResult.Yes, () => Call(view, sell ? "btnPriceSSell_Click" : "btnPriceBuy_Click"));
            return Convert.ToString(NewOrder(view, before)["entrust_no"]);
        }

        /// <summary>The declaration's row of a 确定 list, once listed, double-clicked as a user picks it.</summary>
        private static void Pick(aView view, string grid, string handler, string declaration)
        {
            var list = (DataGridView)Get(view, grid);
            DataGridViewRow row = null;
            Assert.True(WaitFor(() => (row = list.Rows.Cast<DataGridViewRow>().FirstOrDefault(r =>
                Convert.ToDecimal(((DataRowView)r.DataBoundItem)["YXZDYDH"]) == Convert.ToDecimal(declaration))) != null), "the declaration is not listed");
            list.CurrentCell = row.Cells[0];
            row.Selected = true;
            Call(view, handler);
        }

        private static void Set(aView view, string field, object value)
        {
            object control = Get(view, field);
            if (control is NumericUpDown) ((NumericUpDown)control).Value = Convert.ToDecimal(value);
            else ((Control)control).Text = Convert.ToString(value);
        }

        [Fact]
        public void TwoWayQuoteSendsTheSideInFocus()
        {
            Form host;
            aView view = OpenEntrustView(out host, "交易委托", "双向报价");
            try
            {
                DataRow product = Product();
                HashSet<string> before = TodaysOrders(view);
                Call(view, "btnLeftBuyAndSell_Click");
                Call(view, "hsTextBox2_Enter");
                Set(view, "hsTextBox2", product["otc_code"]);
                Set(view, "nudSellPrice", product["up_price"]);
                Set(view, "sellAmount", product["buy_unit"]);
                Answer(DialogResult.Yes, () => Call(view, "btnSellDeal_Click"));

                DataRow order = NewOrder(view, before);
                Assert.Equal(Convert.ToString(product["otc_code"]), Convert.ToString(order["otc_code"]));
                Assert.Equal("0S0", Convert.ToString(order["otc_prop"]));
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        [Fact]
        public void PrePlacedBuyIsListedAndNotSentToTheMarket()
        {
            Form host;
            aView view = OpenEntrustView(out host, "交易委托", "埋买单");
            try
            {
                DataRow product = Product();
                HashSet<string> before = TodaysOrders(view);
                MethodInfo enter = typeof(aView).GetMethod("maiDanBuyEnter", BindingFlags.NonPublic | BindingFlags.Instance);
                enter.Invoke(view, null);
                Set(view, "hsTextBox1", product["otc_code"]);
                Set(view, "nupBuyPrice", product["down_price"]);
                Set(view, "nupBuyAmount", product["buy_unit"]);
                Answer(DialogResult.Yes, () => Call(view, "btnbuyOp_Click"));

                // the pre-placed list of the panel shows it when the panel opens again
                DataTable listed = null;
                Assert.True(WaitFor(() =>
                {
                    enter.Invoke(view, null);
                    listed = ((DataGridView)Get(view, "dgvMaiDanBuy")).DataSource as DataTable;
                    return listed != null && listed.Rows.Cast<DataRow>().Any(r => !before.Contains(Convert.ToString(r["entrust_no"]))
                        && Convert.ToString(r["otc_code"]) == Convert.ToString(product["otc_code"]));
                }, 15000), "the pre-placed order is not listed");
                Assert.Equal(before, TodaysOrders(view));
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        [Fact]
        public void AgreementSellTradesAgainstAPriceDeclaration()
        {
            Form host;
            aView view = OpenEntrustView(out host, "协议委托", "确定卖出");
            try
            {
                DataRow product = Product();
                string code = Convert.ToString(product["otc_code"]);
                // a buy declaration (定价买入) below the last price stands on the board
                string declaration = Declare(view, false, product, product["down_price"]);

                HashSet<string> before = TodaysOrders(view);
                // 确定卖出: the code loads the sellable amount, the board row is taken by a double click and sold to
                Call(view, "btnTopAgreementSell_Click");
                Set(view, "tbAgreeCode", code);
                Assert.True(WaitFor(() => ((Control)Get(view, "tbAgreeMaxSell")).Text != ""), "the sellable amount is not shown");
                Pick(view, "dgvAgreementSell", "dgvAgreementSell_DoubleClick", declaration);
                Answer(DialogResult.Yes, () => Call(view, "btnAgreeSell_Click"));

                DataRow order = NewOrder(view, before);
                Assert.Equal("1S0", Convert.ToString(order["otc_prop"]));
                Assert.Equal("8", Convert.ToString(order["entrust_status"]));
                Assert.Equal(Convert.ToDecimal(product["down_price"]), Convert.ToDecimal(order["business_price"]));
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        [Fact]
        public void AgreementBuyTakesThePickedDeclaration()
        {
            Form host;
            aView view = OpenEntrustView(out host, "协议委托", "确定买入");
            try
            {
                DataRow product = Product();
                string code = Convert.ToString(product["otc_code"]);
                // a sell declaration (定价卖出) above the last price stands on the board
                string declaration = Declare(view, true, product, product["up_price"]);

                // 确定买入: picking the row alone fills the ticket, code too, and the order buys it
                HashSet<string> before = TodaysOrders(view);
                Call(view, "btnTopAgreementBuy_Click");
                Pick(view, "dgvAgreementBuy", "dgvAgreementBuy_DoubleClick", declaration);
                Answer(DialogResult.Yes, () => Call(view, "btnAgreeMentBuy_Click"));

                DataRow order = NewOrder(view, before);
                Assert.Equal(code, Convert.ToString(order["otc_code"]));
                Assert.Equal("1B0", Convert.ToString(order["otc_prop"]));
                Assert.Equal("8", Convert.ToString(order["entrust_status"]));
                // the ticket opened again takes a typed code
                Call(view, "btnTopAgreementBuy_Click");
                Assert.True(((Control)Get(view, "tbAgreementCode")).Enabled, "the code box stays locked");
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        [Fact]
        public void MutualReportSellFreezesTheHolding()
        {
            Form host;
            aView view = OpenEntrustView(out host, "做市委托", "互报卖出");
            try
            {
                DataRow product = Product();
                HashSet<string> before = TodaysOrders(view);
                Call(view, "btnTopHuBaoSell_Click");
                Set(view, "cmbHuBaoSellCode", product["otc_code"]);
                Control max = (Control)Get(view, "tbHuBaoSellMax");
                Assert.True(WaitFor(() => max.Text != ""), "the sellable amount is not shown");
                decimal sellable = Convert.ToDecimal(max.Text);
                Set(view, "nudHuBaoSellPrice", product["up_price"]);
                Set(view, "nudHuBaoSellAmount", product["buy_unit"]);
                Answer(DialogResult.Yes, () => Call(view, "btnHuBaoSellDeal_Click"));

                DataRow order = NewOrder(view, before);
                Assert.Equal("MS0", Convert.ToString(order["otc_prop"]));
                Call(view, "btnTopHuBaoSell_Click");
                Set(view, "cmbHuBaoSellCode", product["otc_code"]);
                Assert.True(WaitFor(() => max.Text != "" && Convert.ToDecimal(max.Text) == sellable - Convert.ToDecimal(product["buy_unit"])),
                    "the order does not hold back the amount sold");
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }
    }
}
