namespace Alnonex.Framework.Quote
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing.Drawing2D;
    using System.Reflection;
    using Alnonex.Framework.Communication;
    using System.Drawing;
    using System.Windows.Forms;
    using AddIns_Global_View;
    using Alnonex.Framework.Quote.ChartElement;

    public partial class TimeLineChart : QuoteChart
    {
        /// <summary>
        /// Builds the default panels (time line, volume, indicator menu) with the latest-price and
        /// average-price lines and the volume columns over the loaded minutes (as the other
        /// version of this chart, NewTimeLineChart, does).
        /// </summary>
        private void UpdateChartElement()
        {
            this.chartPanels.Clear();
            this.aidedChartPanels.Clear();
            base.AddChartPanel("TimeLine", 55.0, 20, 0, 0, 0, true, true, true);
            base.AddChartPanel("Volume", 40.0, 20, 0, 0, 20, true, true, true);
            base.AddChartPanel("IndicatorMenu", 5.0, 0, 0, 0, 0, false, false, false);
            TrendLineSeries relatedTrendLineSeries = base.AddTrendLineSeries("TimeLine", "最新", this.lastPrices, this.times, new Pen(Color.White));
            base.AddTrendLineSeries("TimeLine", "均价", this.averagePrices, this.times, new Pen(Color.Yellow));
            ColumnSeries series2 = base.AddColumnSeries("Volume", "TradeVolume", this.tradeVolumes, this.times, false);
            series2.RelatedTrendLineSeries = relatedTrendLineSeries;
        }

        /// <summary>
        /// Builds the values of the minute under the cross cursor (the time-line counterpart of the
        /// K-line chart's getKLInfo): time, price, average price, change against the previous
        /// close, volume and turnover. Null when no minute is under the cursor.
        /// </summary>
        private QuoteKLineShowInfo getTimeInfo()
        {
            if (crossCurveIndex < 0 || crossCurveIndex >= lastPrices.Count)
                return null;
            QuoteKLineShowInfo info = new QuoteKLineShowInfo();
            info.timeDate = string.Format("{0:HH:mm}", CrossCurveIndexToDateTime(crossCurveIndex));
            info.timeClose = lastPrices[crossCurveIndex];
            if (crossCurveIndex < averagePrices.Count)
                info.timeOpen = averagePrices[crossCurveIndex];
            info.timeChgPct = preClosePrice != 0 ? string.Format("{0:P}", (lastPrices[crossCurveIndex] - preClosePrice) / preClosePrice) : "-";
            info.timeVol = crossCurveIndex < tradeVolumes.Count ? string.Format("{0:0}", tradeVolumes[crossCurveIndex]) : "-";
            info.timeTurnover = crossCurveIndex < tradebalances.Count ? string.Format("{0:0.00}", tradebalances[crossCurveIndex]) : "-";
            return info;
        }

        /// <summary>
        /// Opens the floating info window for the minute under the cross cursor, or refreshes the
        /// one already open (as the K-line chart's showKLineInfo does).
        /// </summary>
        private void showTimeInfo()
        {
            QuoteKLineShowInfo info = getTimeInfo();
            if (info == null)
                return;
            if (TimeAndKLineInfoForm == null || TimeAndKLineInfoForm.IsDisposed || !GlobalData.isShowTimeInfoForm)
            {
                TimeAndKLineInfoForm = new TimeInfoForm(info);
                GlobalData.timeCloseFromSuccess -= new EventHandler(AsynTimeCloseForm_SendSuccess);
                GlobalData.timeCloseFromSuccess += new EventHandler(AsynTimeCloseForm_SendSuccess);
                GlobalData.hideTimeFormSuccess -= new EventHandler(AsynTimeHideForm_SendSuccess);
                GlobalData.hideTimeFormSuccess += new EventHandler(AsynTimeHideForm_SendSuccess);
                TimeAndKLineInfoForm.StartPosition = FormStartPosition.Manual;
                TimeAndKLineInfoForm.Location = new Point(GlobalData.mainFormLocaX + 1, GlobalData.mainFormLocaY + 89);
                TimeAndKLineInfoForm.Size = new Size(81, 317);
                TimeAndKLineInfoForm.Show(this);
                GlobalData.isShowTimeInfoForm = true;
                isShowTimeInfo = true;
            }
            else
            {
                TimeAndKLineInfoForm.changeShowData(info);
            }
        }

        /// <summary>
        /// Refreshes the open info window after the cross cursor moved; never opens it.
        /// </summary>
        private void LoadTimeInfo()
        {
            QuoteKLineShowInfo info = getTimeInfo();
            if (info != null && GlobalData.isShowTimeInfoForm && TimeAndKLineInfoForm != null && !TimeAndKLineInfoForm.IsDisposed)
                TimeAndKLineInfoForm.changeShowData(info);
        }

        /// <summary>
        /// Recalculates an indicator panel with the given periods (from the other version of this
        /// chart, NewTimeLineChart); the parameter window calls it.
        /// </summary>
        internal void UpdateNewPeriodToIndicatorPanel(string indicatorName, List<int> _periods)
        {
            if (!this.chartPanels.ContainsKey(indicatorName))
            {
                return;
            }
            int colorIndex = 0;
            SQLiteDataHandler handler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
            // Single quotes are doubled so the indicator name can sit inside the SQL literal.
            // ExecuteDataRow is expected to return the indicator's row, and its fields are read
            // below.
            string sql = "Select * From IndicatorIntroduction Where Name = '" + indicatorName.Replace("'", "''") + "'";
            DataRow row = handler.ExecuteDataRow(sql);
            // LineName and LineCategory are parallel '/'-separated lists, and entry i of each
            // describes output i of the calculation. LineCategory needs at least as many entries
            // as LineName, or the loop below runs past its end.
            string[] lineNames = Convert.ToString(row["LineName"]).Split(new char[] { '/' });
            string[] lineCategories = Convert.ToString(row["LineCategory"]).Split(new char[] { '/' });
            List<object> parameters = new List<object>();
            // The latest-price series goes first and the periods follow in order, matching the
            // parameter list of the Calculate<indicatorName> method found by reflection.
            parameters.Add(this.chartPanels["TimeLine"].FindTrendLineSeries("最新"));
            foreach (int period in _periods)
            {
                parameters.Add(period);
            }
            // The calculation method is looked up by naming convention among non-public instance
            // methods. If none is found the panel gets no new series and is not redrawn.
            MethodInfo method = base.GetType().GetMethod("Calculate" + indicatorName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null)
            {
                return;
            }
            // If the method returns something other than List<decimal>[], lineValues is null and the
            // first Column, Aid or Trend entry throws.
            List<decimal>[] lineValues = method.Invoke(this, parameters.ToArray()) as List<decimal>[];
            for (int i = 0; i < lineNames.Length; i++)
            {
                string key = lineCategories[i];
                if (key != null)
                {
                    if (!(key == "Trend"))
                    {
                        if (key == "Column")
                        {
                            // Categories other than Trend, Column and Aid are skipped without
                            // adding a series.
                            this.chartPanels[indicatorName].AddColumnSeries(lineNames[i], lineValues[i], this.times, false);
                        }
                        else if (key == "Aid")
                        {
                            Pen dashPen = new Pen(Color.White, 0.1f);
                            dashPen.DashStyle = DashStyle.Dash;
                            this.chartPanels[indicatorName].AddTrendLineSeries(lineNames[i], lineValues[i], this.times, dashPen);
                        }
                    }
                    else
                    {
                        // Each Trend line takes the next colour from the panel's ColorCollection
                        // in order, so the collection needs at least as many colours as there are
                        // Trend entries.
                        this.chartPanels[indicatorName].AddTrendLineSeries(lineNames[i], lineValues[i], this.times, new Pen(this.chartPanels[indicatorName].ColorCollection[colorIndex++], 0.1f));
                    }
                }
            }
            this.SetVisibleYAxisMaxAndMin();
            this.DrawTimeLineChart();
        }
    }
}
