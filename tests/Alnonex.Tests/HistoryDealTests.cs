using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Alnonex.Framework.AddIns;
using Xunit;

namespace Alnonex.Tests
{
    /// <summary>
    /// 004 AddIns: the history deal query of aView (资金查询 - 历史成交) after a trading login, through
    /// the view's own handlers: the earlier days' deals it stores on the first query come back.
    /// </summary>
    public class HistoryDealTests
    {
        /// <summary>The deals shown once the grid has its rows.</summary>
        private static List<string> Shown(aView view)
        {
            DataTable deals = null;
            Assert.True(AddInsTests.WaitFor(() => (deals = AddInsTests.Rows(view, "dgvHistoryDeal")) != null), "no history deals shown");
            return deals.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["business_no"])).OrderBy(n => n).ToList();
        }

        /// <summary>The deals shown after a query (查询) up to the given end date.</summary>
        private static List<string> Query(aView view, DateTime end)
        {
            ((DevExpress.XtraGrid.GridControl)AddInsTests.Get(view, "dgvHistoryDeal")).DataSource = null;
            ((Alnonex.Framework.EvviTor.hsLabelDateTimePicker)AddInsTests.Get(view, "dtpHistoryDealEnd")).Value = end;
            AddInsTests.Call(view, "hsButton24_Click");
            return Shown(view);
        }

        [Fact]
        public void HistoryDealQueryGivesTheSameDealsForTheSameRangeAfterAnotherRange()
        {
            Form host;
            aView view = AddInsTests.OpenTradingView(out host);
            try
            {
                // the screen opens on the last week and queries it
                AddInsTests.Call(view, "btnLeftHistoryDeal_Click");
                List<string> week = Shown(view);
                Assert.NotEmpty(week);
                // the stand-in's deals of the account are 2 and 4 days old: a range ending 5 days ago holds none
                Assert.Empty(Query(view, DateTime.Now.AddDays(-5)));
                Assert.Equal(week, Query(view, DateTime.Now));
            }
            finally
            {
                AddInsTests.CloseView(host);
            }
        }
    }
}
