/*
 * Edits the periods of one chart panel: one box per entry in Periods, clamped to 1..999, or a
 * notice with OK and Default disabled when the panel is missing or has no periods. OK writes the
 * box values into Periods and then calls the apply callback given to the constructor, which is
 * where K-line and time-line charts differ. Default only refills the boxes from InitialPeriods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 调整指标参数: the periods of one indicator panel of a chart, one box per period. OK gives
    /// the panel the new periods and has the chart recalculate the panel with them; Default puts
    /// the panel's initial periods back into the boxes.
    /// </summary>
    public class NewAdjustParameterForm : Form
    {
        /// <summary>
        /// Stays null when the chart has no panel of that name; OK and Default are disabled then,
        /// so their handlers never read it.
        /// </summary>
        private readonly ChartPanel panel;
        private readonly Action<List<int>> apply;
        private readonly List<NumericUpDown> periodBoxes = new List<NumericUpDown>();

        /// <summary>
        /// For a K-line chart panel.
        /// </summary>
        public NewAdjustParameterForm(KLineChart kLineChart, string panelName)
            : this(kLineChart, panelName, periods => ApplyToKLineChart(kLineChart, panelName, periods))
        {
        }

        /// <summary>
        /// The price and volume panels carry moving averages (MA5.., MAVOL5..) of the close and of
        /// the volume, which are rebuilt for the new periods; an indicator panel is recalculated
        /// by the chart.
        /// </summary>
        private static void ApplyToKLineChart(KLineChart chart, string panelName, List<int> periods)
        {
            if (panelName == "KLine" || panelName == "Volume")
            {
                ChartPanel panel = chart.ChartPanels[panelName];
                string prefix = panelName == "KLine" ? "MA" : "MAVOL";
                // KLine averages the closes; Volume averages each bar's TotalVolume converted to
                // decimal.
                List<decimal> values = panelName == "KLine" ? chart.ClosePrices : chart.KLines.Select(k => (decimal)k.TotalVolume).ToList();
                // Old lines are removed by name prefix before new ones are added, so the lines
                // follow the new periods. Example: periods [5, 10, 20] on KLine give MA5, MA10 and
                // MA20.
                panel.TrendLineSeriesList.RemoveAll(t => t.TrendLineName.StartsWith(prefix));
                // Colours cycle through the panel's collection: with three colours, the fourth
                // period reuses the first.
                for (int i = 0; i < periods.Count; i++)
                    chart.AddSimpleMovingAverageTrendLine(panelName, prefix + periods[i], values, new Pen(panel.ColorCollection[i % panel.ColorCollection.Length], 0.1f), periods[i]);
                chart.Refresh();
            }
            else
                chart.UpdateNewPeriodToIndicatorPanel(panelName, periods);
        }

        /// <summary>
        /// Subclasses pass the apply callback; this constructor only builds the controls.
        /// </summary>
        protected NewAdjustParameterForm(QuoteChart chart, string panelName, Action<List<int>> apply)
        {
            this.apply = apply;
            this.Text = "调整指标参数 " + panelName;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            if (panelName != null && chart.ChartPanels.ContainsKey(panelName))
                panel = chart.ChartPanels[panelName];

            int y = 12;
            if (panel == null || panel.Periods == null || panel.Periods.Count == 0)
            {
                this.Controls.Add(new Label { Text = "该指标没有可调整的参数", Location = new Point(12, y), AutoSize = true });
                y += 30;
            }
            else
            {
                for (int i = 0; i < panel.Periods.Count; i++)
                {
                    this.Controls.Add(new Label { Text = "参数" + (i + 1), Location = new Point(12, y + 3), AutoSize = true });
                    // NumericUpDown rejects a Value outside Minimum..Maximum, so the period is
                    // clamped first: 0 shows as 1, 1200 as 999.
                    NumericUpDown box = new NumericUpDown { Location = new Point(70, y), Width = 80, Minimum = 1, Maximum = 999, Value = Math.Max(1, Math.Min(999, panel.Periods[i])) };
                    periodBoxes.Add(box);
                    this.Controls.Add(box);
                    y += 28;
                }
            }

            Button buttonOK = new Button { Text = "确定", Location = new Point(12, y + 6), Width = 60, Enabled = periodBoxes.Count > 0 };
            Button buttonDefault = new Button { Text = "默认", Location = new Point(78, y + 6), Width = 60, Enabled = periodBoxes.Count > 0 };
            Button buttonCancel = new Button { Text = "取消", Location = new Point(144, y + 6), Width = 60 };
            buttonOK.Click += buttonOK_Click;
            buttonDefault.Click += buttonDefault_Click;
            buttonCancel.Click += (sender, e) => this.Close();
            this.Controls.AddRange(new Control[] { buttonOK, buttonDefault, buttonCancel });
            this.CancelButton = buttonCancel;
            // Example: three periods take y from 12 to 96; buttons sit at 102 and the client area
            // is 216 × 136.
            this.ClientSize = new Size(216, y + 40);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            List<int> periods = new List<int>();
            foreach (NumericUpDown box in periodBoxes)
                periods.Add((int)box.Value);
            // Set before apply, so the chart already sees the new periods; both receive the same
            // list.
            panel.Periods = periods;
            apply(periods);
            this.Close();
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            // Stops at the shorter list; boxes beyond InitialPeriods keep their values.
            for (int i = 0; i < periodBoxes.Count && i < panel.InitialPeriods.Count; i++)
                periodBoxes[i].Value = Math.Max(1, Math.Min(999, panel.InitialPeriods[i]));
        }
    }

    /// <summary>
    /// The same window for a time-line chart panel.
    /// </summary>
    public class AdjustingParameterForm : NewAdjustParameterForm
    {
        /// <summary>
        /// For a time-line chart every panel, whatever its name, goes to
        /// UpdateNewPeriodToIndicatorPanel.
        /// </summary>
        public AdjustingParameterForm(TimeLineChart timeLineChart, string panelName)
            : base(timeLineChart, panelName, periods => timeLineChart.UpdateNewPeriodToIndicatorPanel(panelName, periods))
        {
        }
    }
}
