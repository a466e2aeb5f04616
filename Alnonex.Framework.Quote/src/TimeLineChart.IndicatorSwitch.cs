/*
 * Reuses an existing indicator chart panel for a different indicator. The panel stored under the
 * old name is cleared, stored again under the new name and placed in slot 2 of aidedChartPanels,
 * then rebuilt from the IndicatorIntroduction row for the new name. Series data come from an
 * instance method found by reflection, named "Calculate" plus the indicator name, which is passed
 * the "TimeLine" panel's first trend series and then each period. Finally the y-axis range is
 * recomputed and the chart redrawn; exceptions are only logged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote;
using Alnonex.Framework.Communication;
using System.Data;
using Alnonex.Framework.EvviTor;
namespace Alnonex.Framework.Quote
{
    public partial class TimeLineChart : QuoteChart
    {
        private void ChangeIndicatorPanel(string oldIndicatorName, string newIndicatorName)
        {

            try
            {
                if (oldIndicatorName == null)
                {
                    return;
                }

                // Switching to an indicator that already has a panel changes nothing, so passing
                // the same name twice is a no-op.
                if (chartPanels.ContainsKey(newIndicatorName))
                {
                    return;
                }

                int i = 0;

                ChartPanel panel = new ChartPanel();

                if (!chartPanels.ContainsKey(oldIndicatorName))
                {
                    return;
                }

                panel = chartPanels[oldIndicatorName];

                //修改面板内容
                panel.PanelName = newIndicatorName;
                // The panel object is reused, so its old series and periods must be emptied or
                // they would be drawn with the new ones.
                panel.TrendLineSeriesList.Clear();
                panel.CandleStickSeriesList.Clear();
                panel.ColumnSeriesList.Clear();
                panel.TitleFontBrush = new SolidBrush(Color.White);
                panel.Periods.Clear();
                panel.InitialPeriods.Clear();
                chartPanels.Remove(oldIndicatorName);

                aidedChartPanels[2] = panel;
                chartPanels.Add(newIndicatorName, panel);

                SQLiteDataHandler dataHandler = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD_PLACEHOLDER");
                string sqlString = "Select * From IndicatorIntroduction Where Name = '" + newIndicatorName.Replace("'", "''") + "'";
                DataRow dataRow = dataHandler.ExecuteDataRow(sqlString);

                // Returning here leaves the panel renamed and empty, and currentIndicatorName
                // unchanged.
                if (dataRow["Period"] == null || Convert.ToString(dataRow["Period"]).Trim() == string.Empty)
                {
                    return;
                }
                // LineName and LineCategory are slash-separated and paired by index. For example,
                // Period "12/26/9" gives Periods [12, 26, 9]; a non-numeric part throws and is
                // logged.
                String[] lineName = Convert.ToString(dataRow["LineName"]).Split('/');
                String[] lineCategory = Convert.ToString(dataRow["LineCategory"]).Split('/');
                List<object> paraList = new List<object>();
                chartPanels[newIndicatorName].Periods = new List<int>();

                foreach (string periodString in Convert.ToString(dataRow["Period"]).Split('/'))
                {
                    chartPanels[newIndicatorName].Periods.Add(Convert.ToInt32(periodString));
                    chartPanels[newIndicatorName].InitialPeriods.Add(Convert.ToInt32(periodString));
                }

                // The Calculate method must take exactly this series followed by one int per
                // period, or Invoke throws.
                paraList.Add(chartPanels["TimeLine"].TrendLineSeriesList[0]);

                foreach (int period in chartPanels[newIndicatorName].Periods)
                {
                    paraList.Add(period);
                }

                // Without BindingFlags.Public, only non-public instance methods are found; if none
                // matches, the panel stays empty.
                MethodInfo methodInfo = this.GetType().GetMethod("Calculate" + newIndicatorName, BindingFlags.Instance |
                        BindingFlags.NonPublic);

                if (methodInfo == null)
                {
                    return;
                }

                List<decimal>[] dataLists = methodInfo.Invoke(this, paraList.ToArray()) as List<decimal>[];

                // Line k reads dataLists[k], so the method must return at least one list per line
                // name.
                for (int k = 0; k < lineName.Length; k++)
                {
                    switch (lineCategory[k])
                    {
                        case "Trend":
                            // Only Trend lines advance i, so the nth Trend line gets
                            // ColorCollection[n-1].
                            chartPanels[newIndicatorName].AddTrendLineSeries(lineName[k], dataLists[k], new
                                    Pen(chartPanels[newIndicatorName].ColorCollection[i++], Convert.ToSingle(0.1)));
                            break;
                        case "Column":
                            if (newIndicatorName == "Volume")
                            {
                                // Volume columns pass true and are tied to the KLine panel's "最新"
                                // trend series; other column series pass false.
                                ColumnSeries columnSeries = chartPanels[newIndicatorName].AddColumnSeries(lineName[k], dataLists[k], true);
                                columnSeries.RelatedTrendLineSeries = chartPanels["KLine"].FindTrendLineSeries("最新");
                            }
                            else
                            {
                                chartPanels[newIndicatorName].AddColumnSeries(lineName[k], dataLists[k], false);
                            }

                            break;
                        case "Aid":
                            Pen pen = new Pen(Color.White, Convert.ToSingle(0.1));
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                            chartPanels[newIndicatorName].AddTrendLineSeries(lineName[k], dataLists[k], pen);
                            break;
                        // Lines with an unknown category are skipped and their data list is
                        // unused.
                        default:
                            break;
                    }

                }

                currentIndicatorName = newIndicatorName;
                // The axis range is set before redrawing so the new series are scaled correctly.
                SetVisibleYAxisMaxAndMin();
                DrawTimeLineChart();
            }
            catch (Exception exception)
            {
                // Failures after the panel is re-keyed leave it partly rebuilt, since nothing is
                // rolled back.
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(exception.ToString());
            }

            return;
        }
    }
}
