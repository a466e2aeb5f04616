using System.Windows.Forms;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Quote
{
    // The time-line chart's context menu (TimeLineChart.ContextMenuRangesAndHitTest.cs) builds items that open these four
    // windows, but it keeps those items hidden (Visible = false) and nothing shows them; the
    // project holds no data for them (overlay stock list for the time line, company profile,
    // sectors, memo). They stand here as the plain windows the menu code creates, with the
    // constructors it calls.

    /// <summary>叠加股票 (time line).</summary>
    public class SuperposingStockForm : Form
    {
        public SuperposingStockForm(IH5Adapter h5, TimeLineChart timeLineChart)
        {
            this.Text = "叠加股票";
        }
    }

    /// <summary>基本资料.</summary>
    public class BasicInfoForm : Form
    {
        public BasicInfoForm()
        {
            this.Text = "基本资料";
        }
    }

    /// <summary>所属板块.</summary>
    public class BelongedPlateForm : Form
    {
        public BelongedPlateForm(TimeLineChart timeLineChart)
        {
            this.Text = "所属板块";
        }
    }

    /// <summary>备忘录.</summary>
    public class StockMemorandumForm : Form
    {
        public StockMemorandumForm()
        {
            this.Text = "备忘录";
        }
    }
}
