using System;
using System.Drawing;
using System.Windows.Forms;
using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// The small floating window beside the K-line chart that lists the values of the bar under
    /// the cross cursor. The chart opens it (showKLineInfo), refreshes it (changeShowData) and
    /// closes, hides or moves it through the GlobalData events it hooks to the handlers below.
    /// </summary>
    public class KLineInfoForm : Form
    {
        private readonly Label labelLines;
        private readonly Label labelClose;

        public KLineInfoForm(QuoteKLineShowInfo info)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
            labelClose = new Label { Text = "×", Dock = DockStyle.Top, Height = 16, TextAlign = ContentAlignment.MiddleRight, Cursor = Cursors.Hand };
            labelClose.Click += hsButton2_Click;
            labelLines = new Label { Dock = DockStyle.Fill, Font = new Font("宋体", 9F) };
            this.Controls.Add(labelLines);
            this.Controls.Add(labelClose);
            changeShowData(info);
        }

        /// <summary>
        /// Shows the values of another bar.
        /// </summary>
        public void changeShowData(QuoteKLineShowInfo info)
        {
            labelLines.Text = string.Join(Environment.NewLine, Lines(info));
        }

        /// <summary>
        /// The caption and value lines for one bar.
        /// </summary>
        protected virtual string[] Lines(QuoteKLineShowInfo info)
        {
            return new string[]
            {
                "时间", info.timeDate,
                "开盘", Convert.ToString(info.timeOpen),
                "最高", Convert.ToString(info.timeHigh),
                "最低", Convert.ToString(info.timeLow),
                "收盘", Convert.ToString(info.timeClose),
                "成交量", info.timeVol,
                "成交额", info.timeTurnover,
                "涨幅", info.timeChgPct,
                "换手率", info.timeTurnoverRatio
            };
        }

        /// <summary>
        /// The main window moved: the info window follows it.
        /// </summary>
        public void changeLocation(object sender, EventArgs e)
        {
            this.Location = new Point(GlobalData.mainFormLocaX + 1, GlobalData.mainFormLocaY + 89);
        }

        /// <summary>
        /// The main window was minimised: the info window hides with it.
        /// </summary>
        public void minForm(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Close (its own close mark, or the chart/main window asking for it).
        /// </summary>
        public void hsButton2_Click(object sender, EventArgs e)
        {
            SetShown(false);
            this.Close();
        }

        /// <summary>
        /// Keeps the global flag that tells whether the window is shown.
        /// </summary>
        protected virtual void SetShown(bool shown)
        {
            GlobalData.isShowKLineInfoForm = shown;
        }
    }

    /// <summary>
    /// The same floating window for the time-line chart: the values of the minute under the
    /// cross cursor.
    /// </summary>
    public class TimeInfoForm : KLineInfoForm
    {
        public TimeInfoForm(QuoteKLineShowInfo info)
            : base(info)
        {
        }

        protected override string[] Lines(QuoteKLineShowInfo info)
        {
            return new string[]
            {
                "时间", info.timeDate,
                "价格", Convert.ToString(info.timeClose),
                "均价", Convert.ToString(info.timeOpen),
                "涨幅", info.timeChgPct,
                "成交量", info.timeVol,
                "成交额", info.timeTurnover
            };
        }

        protected override void SetShown(bool shown)
        {
            GlobalData.isShowTimeInfoForm = shown;
        }
    }
}
