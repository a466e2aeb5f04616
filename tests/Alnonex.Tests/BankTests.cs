using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.AddIns;
using Alnonex.Framework.EvviTor;
using Xunit;
using static Alnonex.Tests.AddInsTests;

namespace Alnonex.Tests
{
    /// <summary>
    /// 004 AddIns: the bank transfers and the password change of the trading pane (银证转账, 我的信息), driven
    /// through the view's own handlers against the trading stand-in.
    /// </summary>
    public class BankTests
    {
        /// <summary>The bank balance as the 银行余额 panel asks for it with the bank password.</summary>
        private static decimal BankBalance(aView view)
        {
            Control balance = (Control)Get(view, "hsTextBox4");
            // Opens the balance panel before its currency and password are filled in.
            Call(view, "hsButton25_Click");
            ((hsLabelComboBox)Get(view, "hsLabelComboBox1")).Value = "0";
            ((Control)Get(view, "txtPwd")).Text = "111111";
            // Clearing the box first means any text seen by the wait below comes from this query's
            // reply, not from an earlier balance.
            balance.Text = "";
            Call(view, "hsButton27_Click");
            // WaitFor pumps the message loop because the reply reaches the box through
            // BeginInvoke; it gives up after its default 8 seconds.
            Assert.True(WaitFor(() => balance.Text != ""), "no bank balance shown");
            return Convert.ToDecimal(balance.Text);
        }

        /// <summary>Waits for the bank list the view asks for after the login (a new table each time).</summary>
        private static void BankList()
        {
            // Compared by reference: the view stores a new table on each reply, so a list loaded
            // by an earlier test does not count.
            DataTable before = tradeBizUnity.bankInfoDT;
            Assert.True(WaitFor(() => tradeBizUnity.bankInfoDT != before && tradeBizUnity.bankInfoDT.Rows.Count > 0), "no bank list");
        }

        private static bool Listed(aView view, string grid, decimal amount, string remark)
        {
            DataTable rows = Rows(view, grid);
            // Returns false while the grid has no table, so it can serve directly as a WaitFor
            // condition.
            return rows != null && rows.Rows.Cast<DataRow>().Any(r => Convert.ToDecimal(r["occur_balance"]) == amount && Convert.ToString(r["remark"]) == remark);
        }

        [Fact]
        public void TransferInRefusesAWrongFundPasswordAndMovesBankMoneyIntoTheFunds()
        {
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                BankList();
                // Both balances are taken before the transfer so the asserts can check exact
                // differences.
                decimal funds = EnableBalance(view), bank = BankBalance(view);

                Call(view, "btnLeftBankToEx_Click");
                ((hsLabelComboBox)Get(view, "cmbInMoneyType")).Value = "0";
                ((Control)Get(view, "tbInApplyAmount")).Text = "1234";
                ((Control)Get(view, "tbInFundPassword")).Text = "000000";
                // The condition never holds, so WaitFor just pumps messages for 1.5 s; this lets
                // the refusal's message box open inside Answer and have its text recorded.
                List<string> messages = Answer(DialogResult.Yes, () => { Call(view, "btnInOpr_Click"); WaitFor(() => false, 1500); });
                Assert.Contains("入金失败！客户资金密码错误", messages);

                ((Control)Get(view, "tbInFundPassword")).Text = "111111";
                // Waits until the deposit row with amount 1234 and its remark shows in the deposit
                // grid.
                Answer(DialogResult.Yes, () => { Call(view, "btnInOpr_Click"); WaitFor(() => Listed(view, "dgvPaymentQuery1", 1234m, "银行转存")); });
                Assert.True(Listed(view, "dgvPaymentQuery1", 1234m, "银行转存"), "the transfer is not listed");
                // Exact amounts: with funds 10000 and bank 50000 before, the view must now show
                // 11234 and 48766.
                Assert.Equal(funds + 1234m, EnableBalance(view));
                Assert.Equal(bank - 1234m, BankBalance(view));
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        [Fact]
        public void TransferOutMovesFundsToTheBankAndShowsInTheTransferList()
        {
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                BankList();
                decimal funds = EnableBalance(view), bank = BankBalance(view);

                Call(view, "btnLeftExToBank_Click");
                ((hsLabelComboBox)Get(view, "cmbOutMoneyType")).Value = "0";
                ((Control)Get(view, "tbOutAmount")).Text = "876";
                ((Control)Get(view, "tbOutFundPassword")).Text = "111111";
                // The withdrawal of 876 counts as done once it is listed in the withdrawal grid.
                Answer(DialogResult.Yes, () => { Call(view, "btnOutOpr_Click"); WaitFor(() => Listed(view, "dgvPaymentQuery2", 876m, "银行转取")); });

                Call(view, "btnLeftTransfer_Click");
                // The transfer history is a separate query, so it is awaited on its own.
                Assert.True(WaitFor(() => Listed(view, "dgvPaymentHisToryQuery", 876m, "银行转取")), "the transfer is not in 转账流水");
                Assert.Equal(funds - 876m, EnableBalance(view));
                Assert.Equal(bank + 876m, BankBalance(view));
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        [Fact]
        public void OneEnterInTheDepositAmountAsksForTheDepositOnce()
        {
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                BankList();
                // Opens the deposit screen, whose amount boxes derive the amount fields checked
                // below.
                Call(view, "btnLeftBankToEx_Click");
                ((hsLabelComboBox)Get(view, "cmbInMoneyType")).Value = "0";
                Control amount = (Control)Get(view, "tbInApplyAmount");
                // a second '.' (the key filter lets it through) is no amount
                amount.Text = "1..5";
                // An input with two dots yields no derived amount; the same holds for the HK box
                // below.
                Assert.Equal("", ((Control)Get(view, "tbInAmount")).Text);
                ((Control)Get(view, "tbInApplyAmountHK")).Text = "1.2.3";
                Assert.Equal("", ((Control)Get(view, "tbInAmountHK")).Text);
                amount.Text = "100";
                ((Control)Get(view, "tbInFundPassword")).Text = "111111";
                // one Enter as the window system delivers it: WM_KEYDOWN VK_RETURN, then WM_CHAR '\r'
                MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                // Answering No declines the confirmation, so no deposit is sent, and the count
                // below shows whether keydown and the character together raised the prompt more
                // than once.
                List<string> messages = Answer(DialogResult.No, () =>
                {
                    // Reading Handle creates the box's window handle if it has none yet.
                    wndProc.Invoke(amount, new object[] { Message.Create(amount.Handle, 0x100, (IntPtr)0x0d, IntPtr.Zero) });
                    wndProc.Invoke(amount, new object[] { Message.Create(amount.Handle, 0x102, (IntPtr)'\r', IntPtr.Zero) });
                });
                Assert.Equal(1, messages.Count(m => m.Contains("确定要入金吗？")));
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        [Fact]
        public void ARefusedExchangeRateLeavesThePreviousRate()
        {
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                // logged in as the login window does; the start-up has chosen the HK transfer (the last one listed)
                Assert.Equal("0", Login("100001", "111111"));
                // Waits for the start-up to settle on the HK transfer mode (flag 2).
                Assert.True(WaitFor(() => (int)Get(view, "payMentFlag") == 2), "no HK transfer");
                // its deposit asks for the account's currency, then its rate, which the server refuses
                // (the password was changed elsewhere)
                GlobalData.exchangeRate = 7m;
                GlobalData.password = "000000";
                Call(view, "btnLeftBankToExHK_Click");
                // The rate request follows the currency reply, so the fixed 1.5 s wait below gives
                // the refused rate reply time to arrive.
                Assert.True(WaitFor(() => (bool)Get(view, "isGetMoneyType")), "no currency");
                WaitFor(() => false, 1500);
                // The refused reply must not overwrite the rate set above.
                Assert.Equal(7m, GlobalData.exchangeRate);
            }
            finally
            {
                AddInsTests.CloseView(host);
                // Restores the account and password globals changed by this test.
                TradingSession();
            }
        }

        /// <summary>The login request of the login window (331100); its error_no.</summary>
        private static string Login(string account, string password)
        {
            DataTable answer = GlobalData.T2.GetDataTable(new List<string> { "account_content", "password", "input_content", "op_entrust_way", "op_station" },
                new List<object> { account, password, "1", "7", "" }, 331100, 5000);
            // A "0" error_no is what the tests treat as a successful login.
            return Convert.ToString(answer.Rows[0]["error_no"]);
        }

        [Fact]
        public void PasswordChangeIsNeededAtTheNextLogin()
        {
            Form host;
            // The view is opened before the globals switch to 100002, so its load uses the seeded
            // account.
            aView view = OpenTradingView(out host);
            // account 100002, changed back at the end: other tests log in with the seeded passwords
            GlobalData.account = GlobalData.fundAccount = "100002";
            GlobalData.password = "222222";
            try
            {
                typeof(aView).GetMethod("btnLeftChangePassword_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, null });
                ((hsLabelTextBox)Get(view, "tbOldPassword")).Value = "222222";
                ((hsLabelTextBox)Get(view, "tbNewPassword")).Value = "333333";
                ((hsLabelTextBox)Get(view, "tbSurePassword")).Value = "333333";
                // Exactly one message box is expected, with the success text.
                Assert.Equal(new List<string> { "密码修改成功！" }, Answer(DialogResult.OK, () => Call(view, "btnChangePassword_Click")));

                // The view stores the new password in GlobalData.
                Assert.Equal("333333", GlobalData.password);
                // The old password must now fail and the new one succeed on the server.
                Assert.NotEqual("0", Login("100002", "222222"));
                Assert.Equal("0", Login("100002", "333333"));
            }
            finally
            {
                // Sets 100002's password back to 222222 with the changed one as the current
                // password, so the seeded password holds for later tests.
                GlobalData.T2.GetDataTable(new List<string> { "client_id", "password", "fund_account", "password_type", "new_password" },
                    new List<object> { "100002", "333333", "100002", "2", "222222" }, 331101, 5000);
                AddInsTests.CloseView(host);
                // Puts the globals back on account 100001.
                TradingSession();
            }
        }
    }
}
