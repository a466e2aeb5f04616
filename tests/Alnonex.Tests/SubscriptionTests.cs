using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnonex.Framework.AddIns;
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
        private static DataRow Row(aView view, string grid, Func<DataRow, bool> match)
        {
            DataTable rows = Rows(view, grid);
            // This returns null while the grid has no table yet, so WaitFor keeps polling instead
            // of failing.
            return rows == null ? null : rows.Rows.Cast<DataRow>().FirstOrDefault(match);
        }

        private static string Text(DataRow row, string field)
        {
            return Convert.ToString(row[field]);
        }

        [Fact]
        public void SubscriptionFreezesTheFundsIsAllottedNumbersAndDrawsLotsFromThem()
        {
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                decimal fundsBefore = EnableBalance(view);
                typeof(aView).GetMethod("shenGouEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
                DataRow issue = null;
                // The first listed issue is used, whichever it is, and its code drives the later
                // matches.
                Assert.True(WaitFor(() => (issue = Row(view, "dgvShenGou", r => true)) != null), "no new issue listed");
                decimal price = Convert.ToDecimal(issue["issue_price"]);
                // a double click on the issue takes its price; the code is chosen in the code box
                Call(view, "dgvShenGouView_DoubleClick");
                ((hsComboBox)Get(view, "cmbShenGouText")).Value = Text(issue, "otc_code");
                ((NumericUpDown)Get(view, "nupBuyAmount")).Value = 1000;
                Answer(DialogResult.Yes, () => Call(view, "btnbuyOp_Click"));
                // The freeze is price times the 1000 units bought, so funds must drop by exactly
                // that amount. WaitFor polls because the balance only changes once the view has
                // handled the reply.
                Assert.True(WaitFor(() => EnableBalance(view) == fundsBefore - price * 1000), "the subscription's funds were not frozen");

                Call(view, "btnLeftPeiHao_Click");
                DataRow allotted = null;
                Assert.True(WaitFor(() => (allotted = Row(view, "dgvPeiHao", r => Text(r, "otc_code") == Text(issue, "otc_code"))) != null), "no numbers allotted");
                // Buying 1000 units is expected to give 10 allotted numbers.
                Assert.Equal(10, Convert.ToInt32(allotted["business_amount"]));

                Call(view, "btnLeftZhongQian_Click");
                // The lots are matched on the allotted row's entrust_no, so only a draw from this
                // subscription's numbers passes.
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
                Call(view, "hsButton21_Click");
                ((hsLabelTextBox)Get(view, "hsLabelTextBox1")).Value = "800100";
                ((hsLabelTextBox)Get(view, "hsLabelTextBox3")).Value = "10";
                ((RadioButton)Get(view, "hsRadioButton25")).Checked = true;
                ((Control)Get(view, "hsRichTextBox1")).Text = "总部营业部";
                Call(view, "btnDeliveryCommit_Click");

                Call(view, "btnLeftJiaoGe_Click");
                // The 10 units applied for show as an occurrence of -10 in the settlement query.
                Assert.True(WaitFor(() => Row(view, "dgvJiaoGe", r => Text(r, "otc_code") == "800100" && Text(r, "business_name") == "提货申请"
                    && Convert.ToDecimal(r["occur_amount"]) == -10) != null), "the delivery is not in the settlement query");
                // The delivery list is asked again so that the new application, still at status
                // "0", appears.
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
            fill.Tick += (o, e) =>
            {
                foreach (AppointmentHostingForm form in Application.OpenForms.OfType<AppointmentHostingForm>())
                    form.apply_count.Text = "20";
            };
            // The timer must run before OpenTradingView so that apply_count is 20 before the
            // view's dialog closes, which the final check relies on.
            fill.Start();
            Form host;
            aView view = OpenTradingView(out host);
            try
            {
                Call(view, "btnLeftProductInfo_Click");
                Assert.True(WaitFor(() => Row(view, "dgvProductInfo", r => Text(r, "otc_code") == "800100") != null), "the collectible is not listed");
                Call(view, "btnLeftAppointmentHosting_Click");
                // The double click opens a dialog, so it runs inside Answer to be closed with OK.
                Answer(DialogResult.OK, () => Call(view, "dgvProductInfoView_DoubleClick"));

                // the appointments are asked again once the appointment is answered
                var grid = (DataGridView)Get(view, "dgvAppointmentHosting");
                Assert.True(WaitFor(() => grid.DataSource is DataTable && ((DataTable)grid.DataSource).Rows.Cast<DataRow>()
                    .Any(r => Text(r, "otc_code") == "800100" && Convert.ToDecimal(r["apply_count"]) == 20 && Text(r, "apply_type") == "0")), "the appointment is not shown");
            }
            finally
            {
                // The timer is disposed so it stops filling forms opened after this test.
                fill.Dispose();
                AddInsTests.CloseView(host);
            }
        }
    }
}
