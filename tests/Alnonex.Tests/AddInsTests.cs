using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.AddIns;
using Alnonex.Framework.Communication;
using Alnonex.H5.SDK;
using Xunit;

namespace Alnonex.Tests
{
    /// <summary>
    /// 004 AddIns: the main window's part aView as the program joins it after login (trading through its
    /// own T2 requests to the trading stand-in, quotes from the quote stand-in), driven through the
    /// view's own handlers.
    /// </summary>
    public class AddInsTests
    {
        /// <summary>Logged in to the trading stand-in as FormLogin leaves it (account 100001).</summary>
        internal static void TradingSession()
        {
            string ini = Path.Combine(Path.GetTempPath(), "t2sdk-addins.ini");
            File.WriteAllText(ini, "[t2sdk]\r\nservers=127.0.0.1:9001\r\nlicense_file=\r\nlicense_no=\r\n");
            IT2DataHandler t2 = new T2DataHandler();
            t2.Init(ini);
            t2.Connect(3000);
            GlobalData.T2 = t2;
            GlobalData.account = "100001";
            GlobalData.password = "111111";
            GlobalData.fundAccount = "100001";
            // the account list of the login, in FormLogin's form "account[name],account,password,fund,otc"
            tradeBizUnity.loginAccount = new List<string> { "100001[]," + GlobalData.account + "," + GlobalData.password + "," + GlobalData.fundAccount + "," + GlobalData.otcAccount };
        }


        internal static object Get(aView view, string field)
        {
            return typeof(aView).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(view);
        }

        internal static void Call(aView view, string handler)
        {
            typeof(aView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(object), typeof(EventArgs) }, null)
                .Invoke(view, new object[] { null, null });
        }

        /// <summary>Runs the message loop until the condition holds (replies come back through BeginInvoke).</summary>
        internal static bool WaitFor(Func<bool> condition, int milliseconds = 8000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(20);
            }
            return condition();
        }

        internal static DataTable Rows(aView view, string grid)
        {
            return ((DevExpress.XtraGrid.GridControl)Get(view, grid)).DataSource as DataTable;
        }

        /// <summary>The main window's part, shown in a window after login.</summary>
        internal static aView OpenView(out Form host)
        {
            QuoteLogin.Open();
            TradingSession();
            GlobalData.TimeKLineQuoteVisible = 0; // the view opens on the quote board, as after login
            aView view = new aView();
            host = new Form();
            // no dialog of the view may block a test: every modal window it opens is answered and closed
            System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer();
            watch.Interval = 50;
            watch.Tick += AnswerDialogs;
            watch.Start();
            host.FormClosed += (o, e) => { watch.Stop(); watch.Dispose(); };
            host.Size = new System.Drawing.Size(1400, 900);
            view.Dock = DockStyle.Fill;
            host.Controls.Add(view);
            host.Show();
            Application.DoEvents();
            return view;

        }

        /// <summary>Closes the view's window once the replies still under way have come back to it.</summary>
        internal static void CloseView(Form host)
        {
            WaitFor(() => false, 1000);
            host.Close();
        }

        /// <summary>
        /// A product of the trading stand-in (its product list, 619000) and its lower price limit: a buy at
        /// that price is accepted and stays below the last price, so the order stays open.
        /// </summary>
        internal static DataRow Product()
        {
            DataTable products = GlobalData.T2.GetDataTable(new List<string> { "branch_no" }, new List<object> { 11 }, 619000, 5000, null);
            return products.Rows[0];
        }

        internal static decimal EnableBalance(aView view)
        {
            DataTable funds = null;
            Call(view, "btnFund_Click");
            Assert.True(WaitFor(() => (funds = Rows(view, "dgvAssetsInfo")) != null && funds.Rows.Count > 0), "no funds shown");
            return Convert.ToDecimal(funds.Rows[0]["enable_balance"]);
        }

        internal static HashSet<string> TodaysOrders(aView view)
        {
            DataTable orders = null;
            ((DevExpress.XtraGrid.GridControl)Get(view, "dgvRevokeDeal1")).DataSource = null;
            Call(view, "btnNowDayOrder_Click");
            Assert.True(WaitFor(() => (orders = Rows(view, "dgvRevokeDeal1")) != null), "no orders shown");
            return new HashSet<string>(orders.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["entrust_no"])));
        }

        /// <summary>Buys one lot at the low price through the buy screen; returns the new order's entrust_no.</summary>
        internal static string Buy(aView view, string code, decimal price, decimal amount)
        {
            HashSet<string> before = TodaysOrders(view);
            Call(view, "btnBuy_Click");
            ((Control)Get(view, "hsTextBox1")).Text = code;
            ((NumericUpDown)Get(view, "nupBuyPrice")).Value = price;
            ((NumericUpDown)Get(view, "nupBuyAmount")).Value = amount;
            // the view asks to confirm the order when its settings say so: the answer is yes
            Answer(DialogResult.Yes, () => Call(view, "btnbuyOp_Click"));
            string entrustNo = null;
            Assert.True(WaitFor(() =>
            {
                HashSet<string> now = TodaysOrders(view);
                entrustNo = now.FirstOrDefault(n => !before.Contains(n));
                return entrustNo != null;
            }, 15000), "the buy entrust does not appear in today's orders");
            return entrustNo;
        }

        /// <summary>
        /// The main window's part as the start leaves it after a trading login: loaded, then loaded again
        /// once the login is done (the second load sets up the trading side).
        /// </summary>
        internal static aView OpenTradingView(out Form host)
        {
            aView view = OpenView(out host);
            typeof(aView).GetMethod("OnLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { EventArgs.Empty });
            Application.DoEvents();
            return view;
        }

        [Fact]
        public void BuyEntrustAppearsInTodaysOrdersAndLowersTheFunds()
        {
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                DataRow product = Product();
                string code = Convert.ToString(product["otc_code"]);
                decimal price = Convert.ToDecimal(product["down_price"]);
                decimal lot = Convert.ToDecimal(product["buy_unit"]);
                decimal fundsBefore = EnableBalance(view);

                string entrustNo = Buy(view, code, price, lot);

                DataRow order = Rows(view, "dgvRevokeDeal1").Rows.Cast<DataRow>().First(r => Convert.ToString(r["entrust_no"]) == entrustNo);
                Assert.Equal(code, Convert.ToString(order["otc_code"]));
                Assert.Equal(lot, Convert.ToDecimal(order["entrust_amount"]));
                Assert.True(WaitFor(() => EnableBalance(view) <= fundsBefore - price * lot), "the funds were not lowered by the order");
            }
            finally
            {
                CloseView(host);
            }
        }

        [Fact]
        public void RevokeCancelsTheOrderAndFreesTheFunds()
        {
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                DataRow product = Product();
                decimal price = Convert.ToDecimal(product["down_price"]);
                decimal lot = Convert.ToDecimal(product["buy_unit"]);
                string entrustNo = Buy(view, Convert.ToString(product["otc_code"]), price, lot);
                decimal fundsAfterBuy = EnableBalance(view);

                // the revoke screen lists the open order; a double click on it revokes it
                Call(view, "btnRevoke_Click");
                DataTable open = null;
                Assert.True(WaitFor(() => (open = Rows(view, "dgvRevokeDeal")) != null
                    && open.Rows.Cast<DataRow>().Any(r => Convert.ToString(r["entrust_no"]) == entrustNo)), "the open order is not listed for revoking");
                var grid = (DevExpress.XtraGrid.Views.Grid.GridView)Get(view, "dgvRevokeDealView");
                int row = Enumerable.Range(0, grid.RowCount).First(h => Convert.ToString(grid.GetDataRow(h)["entrust_no"]) == entrustNo);
                grid.FocusedRowHandle = row;
                Answer(DialogResult.Yes, () => Call(view, "dgvRevokeDealView_DoubleClick"));

                Assert.True(WaitFor(() =>
                {
                    TodaysOrders(view);
                    DataRow order = Rows(view, "dgvRevokeDeal1").Rows.Cast<DataRow>().FirstOrDefault(r => Convert.ToString(r["entrust_no"]) == entrustNo);
                    return order != null && Convert.ToString(order["entrust_status"]) == "6";
                }, 15000), "the order was not cancelled");
                Assert.True(EnableBalance(view) >= fundsAfterBuy + price * lot, "the revoke did not free the order's funds");
            }
            finally
            {
                CloseView(host);
            }
        }

        [Fact]
        public void LoginFromTheQuoteOnlyViewOpensTheTradePane()
        {
            QuoteLogin.Open();
            TradingSession();
            GlobalData.account = "";
            Form host;
            aView view = OpenView(out host);
            try
            {
                GlobalData.account = "";
                // the start's second load without a trading login: quotes only, the trade pane collapsed
                typeof(aView).GetMethod("OnLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { EventArgs.Empty });
                Application.DoEvents();
                var split = (SplitContainer)Get(view, "hsSplitContainer2");
                Assert.True(split.Panel2Collapsed);

                // the re-login window closed with OK leaves the account set; the view then shows its trade side
                TradingSession();
                typeof(aView).GetMethod("showTradePanel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
                Application.DoEvents();
                Assert.False(split.Panel2Collapsed, "the trade pane stays collapsed after the login");
            }
            finally
            {
                CloseView(host);
                TradingSession();
            }
        }

        private static DialogResult answer = DialogResult.Yes;
        private static readonly List<string> dialogTexts = new List<string>();

        /// <summary>
        /// Answers and closes the modal windows the view opens (from inside their modal loops, as a user
        /// would), keeping the texts of the message boxes.
        /// </summary>
        internal static void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal) continue;
                if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                {
                    foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                    {
                        string value = field.FieldType == typeof(string) ? (string)field.GetValue(form) : null;
                        if (!string.IsNullOrEmpty(value) && value != form.Text)
                            dialogTexts.Add(value);
                    }
                }
                form.DialogResult = answer;
                form.Close();
            }
        }

        /// <summary>Runs the action giving the answer to its dialogs; returns the texts of its message boxes.</summary>
        internal static List<string> Answer(DialogResult given, Action action)
        {
            dialogTexts.Clear();
            answer = given;
            try
            {
                action();
            }
            finally
            {
                answer = DialogResult.Yes;
            }
            return new List<string>(dialogTexts);
        }

        [Fact]
        public void EntrustWithAnEmptyPriceIsRefusedWithTheViewsMessage()
        {
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                DataRow product = Product();
                HashSet<string> before = TodaysOrders(view);
                Call(view, "btnBuy_Click");
                ((Control)Get(view, "hsTextBox1")).Text = Convert.ToString(product["otc_code"]);
                ((NumericUpDown)Get(view, "nupBuyPrice")).Text = "";
                ((NumericUpDown)Get(view, "nupBuyPrice")).Value = 0;
                ((NumericUpDown)Get(view, "nupBuyAmount")).Value = Convert.ToDecimal(product["buy_unit"]);

                List<string> messages = Answer(DialogResult.OK, () => Call(view, "btnbuyOp_Click"));

                Assert.Equal(new List<string> { "买入价格不能为0，请重新输入！" }, messages);
                Assert.True(((Control)Get(view, "btnbuyOp")).Enabled);
                Thread.Sleep(300);
                Assert.Equal(before, TodaysOrders(view));
            }
            finally
            {
                CloseView(host);
            }
        }

        [Fact]
        public void LockScreenRefusesAWrongPasswordAndUnlocksWithTheOneTypedOnTheSoftKeyboard()
        {
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                GlobalData.loginClickCount = 0;
                Control tradePanel = (Control)Get(view, "hsPanel5");
                Control lockPanel = (Control)Get(view, "hsPanel12");
                Control password = (Control)Get(view, "tbPassword");
                Call(view, "btnLock_Click");
                Assert.True(lockPanel.Visible && !tradePanel.Visible);

                Call(view, "btnSoftKeyBoard_Click");
                Call(view, "btnSoftKeyBoard1_Click");
                Assert.Equal("p", password.Text);
                Call(view, "btnLogin_Click");
                Assert.StartsWith("密码错误", ((Control)Get(view, "hsLabel40")).Text);
                Assert.False(tradePanel.Visible);

                for (int i = 0; i < GlobalData.password.Length; i++)
                    Call(view, "btnSoftKeyBoard23_Click");
                Assert.Equal(GlobalData.password, password.Text);
                Call(view, "btnLogin_Click");
                Assert.True(tradePanel.Visible && !lockPanel.Visible);
            }
            finally
            {
                CloseView(host);
            }
        }
    }
}
