/*
 * These tests open the trading view after login and drive its private handlers by reflection
 * through the AddInsTests helpers. Those helpers include Call, Get, Answer for the dialogs and
 * WaitFor for polling. Each test makes a request, then polls the view's grids until the trading
 * link's answer is bound. The appointment test also swaps the view's T2 link for a CancelsSent so
 * it can count the cancels sent. Every test closes the host form in finally, so a failed assertion
 * does not leave the view open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.AddIns;
using Alnonex.Framework.Communication;
using Alnonex.Framework.EvviTor;
using Xunit;
using static Alnonex.Tests.AddInsTests;

namespace Alnonex.Tests
{
    /// <summary>
    /// 004 AddIns: the new-issue subscription (新品申购), the delivery (提货交割) and the custody
    /// appointment (预约托管) panels of aView, driven through the view's own handlers against the
    /// trading stand-in, as the program joins them after login.
    /// </summary>
    public class SubscriptionTests
    {
        /// <summary>
        /// Returns the first row of the grid's table that matches. If Rows gives no table yet (the
        /// grid is not bound), it returns null, so callers can poll it inside WaitFor.
        /// </summary>
        private static DataRow Row(aView view, string grid, Func<DataRow, bool> match)
        {
            DataTable rows = Rows(view, grid);
            return rows == null ? null : rows.Rows.Cast<DataRow>().FirstOrDefault(match);
        }

        private static string Text(DataRow row, string field)
        {
            // Convert.ToString turns a DBNull field into an empty string, so comparisons with it
            // do not throw.
            return Convert.ToString(row[field]);
        }

        /// <summary>The trading link that keeps the apply_no of each appointment cancel (619513) it sends.</summary>
        private class CancelsSent : T2DataHandler, IT2DataHandler
        {
            internal readonly List<string> ApplyNos = new List<string>();

            /// <summary>
            /// The class lists IT2DataHandler again, so calls through that interface reach this
            /// hiding method instead of the base one. It records, then forwards every message
            /// unchanged.
            /// </summary>
            public new void AsyGetDataTable(IT2ESBMessage esbmsg, OnReceivedDataTableDelegate onReceived, List<string> keys, List<object> values)
            {
                // A cancel is expected to carry apply_no among its keys, since keys and values are
                // read as parallel lists.
                if (esbmsg.FunctionID == FunctionID.FUNC_CANCLE_YYOPR_QUERY) ApplyNos.Add(Convert.ToString(values[keys.IndexOf("apply_no")]));
                base.AsyGetDataTable(esbmsg, onReceived, keys, values);
            }
        }

        [Fact]
        public void SubscriptionFreezesTheFundsIsAllottedNumbersAndDrawsLotsFromThem()
        {
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                decimal fundsBefore = EnableBalance(view);
                // The handler takes no arguments; invoking it lists the new issues in dgvShenGou.
                typeof(aView).GetMethod("shenGouEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
                DataRow issue = null;
                // The assignment inside the lambda keeps the matched row once WaitFor succeeds.
                Assert.True(WaitFor(() => (issue = Row(view, "dgvShenGou", r => true)) != null), "no new issue listed");
                decimal price = Convert.ToDecimal(issue["issue_price"]);
                // a double click on the issue takes its price; the code is chosen in the code box
                Call(view, "dgvShenGouView_DoubleClick");
                ((hsComboBox)Get(view, "cmbShenGouText")).Value = Text(issue, "otc_code");
                ((NumericUpDown)Get(view, "nupBuyAmount")).Value = 1000;
                // The buy confirmation dialog is answered Yes.
                Answer(DialogResult.Yes, () => Call(view, "btnbuyOp_Click"));
                // With an issue price of 10.00, subscribing 1000 must lower the enabled balance by
                // exactly 10000.
                Assert.True(WaitFor(() => EnableBalance(view) == fundsBefore - price * 1000), "the subscription's funds were not frozen");

                Call(view, "btnLeftPeiHao_Click");
                DataRow allotted = null;
                Assert.True(WaitFor(() => (allotted = Row(view, "dgvPeiHao", r => Text(r, "otc_code") == Text(issue, "otc_code"))) != null), "no numbers allotted");
                // The 1000 subscribed must come back as ten allotted numbers.
                Assert.Equal(10, Convert.ToInt32(allotted["business_amount"]));

                Call(view, "btnLeftZhongQian_Click");
                // A drawn lot is matched to the allotment by its entrust_no.
                Assert.True(WaitFor(() => Row(view, "dgvZhongQian", r => Text(r, "entrust_no") == Text(allotted, "entrust_no")) != null), "no lots drawn");
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        [Fact]
        public void DeliveryApplicationIsListedAndShownInTheSettlementQuery()
        {
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                // The delivery panel is opened before its fields are filled, so that the values
                // set next land on the shown panel.
                Call(view, "hsButton21_Click");
                ((hsLabelTextBox)Get(view, "hsLabelTextBox1")).Value = "800100";
                ((hsLabelTextBox)Get(view, "hsLabelTextBox3")).Value = "10";
                ((RadioButton)Get(view, "hsRadioButton25")).Checked = true;
                ((Control)Get(view, "hsRichTextBox1")).Text = "总部营业部";
                Call(view, "btnDeliveryCommit_Click");

                Call(view, "btnLeftJiaoGe_Click");
                // The delivery of 10 must appear as an occur_amount of -10 under the
                // delivery-application business name.
                Assert.True(WaitFor(() => Row(view, "dgvJiaoGe", r => Text(r, "otc_code") == "800100" && Text(r, "business_name") == "提货申请"
                    && Convert.ToDecimal(r["occur_amount"]) == -10) != null), "the delivery is not in the settlement query");
                // Clicking the panel button again queries the list anew; the new application is
                // expected with status 0.
                Call(view, "hsButton21_Click");
                Assert.True(WaitFor(() => Row(view, "dgvDelivery", r => Text(r, "otc_code") == "800100" && Text(r, "sdcpropapply_status") == "0") != null),
                    "the delivery application is not listed");
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }

        [Fact]
        public void AppointmentOfACollectibleIsShownInTheAppointments()
        {
            // the appointment window is filled in as a user would (this timer, started before the view's,
            // ticks before the view's dialogs are answered and closed)
            Timer fill = new Timer { Interval = 10 };
            // Each tick sets the count to 20 in every open appointment window.
            fill.Tick += (o, e) =>
            {
                foreach (AppointmentHostingForm form in Application.OpenForms.OfType<AppointmentHostingForm>())
                    form.apply_count.Text = "20";
            };
            fill.Start();
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                Call(view, "btnLeftProductInfo_Click");
                Assert.True(WaitFor(() => Row(view, "dgvProductInfo", r => Text(r, "otc_code") == "800100") != null), "the collectible is not listed");
                Call(view, "btnLeftAppointmentHosting_Click");
                // The double click on the listed collectible opens the appointment window, which
                // is closed with OK.
                Answer(DialogResult.OK, () => Call(view, "dgvProductInfoView_DoubleClick"));

                // the appointments are asked again once the appointment is answered
                var grid = (DataGridView)Get(view, "dgvAppointmentHosting");
                Assert.True(WaitFor(() => grid.DataSource is DataTable && ((DataTable)grid.DataSource).Rows.Cast<DataRow>()
                    .Any(r => Text(r, "otc_code") == "800100" && Convert.ToDecimal(r["apply_count"]) == 20 && Text(r, "apply_type") == "0")), "the appointment is not shown");

                // ticked and cancelled it turns to 7 (cancel applied); ticked again, going on sends no cancel for it
                CancelsSent sent = new CancelsSent();
                // The recording link is initialised from the same ini and connected before it
                // replaces view.T2, so the cancels that follow go through it.
                sent.Init(Path.Combine(Path.GetTempPath(), "t2sdk-addins.ini"));
                sent.Connect(3000);
                view.T2 = sent;
                MethodInfo tick = typeof(aView).GetMethod("dgvAppointmentHosting_CellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // Row 0 and column 0 tick the first appointment, the one just made.
                tick.Invoke(view, new object[] { grid, new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                Answer(DialogResult.Yes, () => Call(view, "btnCPCancle_Click"));
                Assert.True(WaitFor(() => Text(((DataTable)grid.DataSource).Rows[0], "apply_type") == "7"), "the appointment was not cancelled");
                tick.Invoke(view, new object[] { grid, new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                // The second cancel of an already cancelled record must be refused; Answer returns
                // the messages shown.
                Assert.Contains(Answer(DialogResult.Yes, () => Call(view, "btnCPCancle_Click")), m => m.Contains("申请取消的托管记录，不能删除"));
                // A condition that is always false makes WaitFor wait the full 1000, giving any
                // stray cancel time to arrive before the count.
                WaitFor(() => false, 1000);
                // Only the first cancel reached the link.
                Assert.Single(sent.ApplyNos);
            }
            finally
            {
                // The timer is disposed before the view closes, so it stops touching the
                // appointment windows.
                fill.Dispose();
                AddInsTests.CloseView(host);
            }
        }
    }
}
