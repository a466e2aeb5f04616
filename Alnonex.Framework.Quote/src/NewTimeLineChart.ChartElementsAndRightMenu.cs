/*
 * Builds the time-line chart's panels and series, adds indicator lines to an indicator panel, and
 * handles the chart's right-click menu items. UpdateChartElement rebuilds the panel set from
 * scratch: price and average-price lines in the time-line panel, a volume column series in the
 * volume panel, and an empty menu panel. UpdateNewPeriodToIndicatorPanel reads an indicator's line
 * names and categories from the SQLite database and calls a matching Calculate method by
 * reflection. It then adds one series per line and redraws. Most menu handlers close any open copy
 * of their form before showing a new one, so each form field refers to at most one live window.
 * The nested RightMenuHandlers class adds or removes the stock in the OptionalStocks table, and
 * toggles the price-limit coordinate mode.
 */
namespace Alnonex.Framework.Quote
{
    using Alnonex.Framework.Communication;
    using Alnonex.Framework.Quote.ChartElement;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class NewTimeLineChart : QuoteChart
    {
        private void UpdateChartElement()
        {
            // Both panel collections are emptied first, so calling this again replaces the old
            // panels instead of adding duplicates.
            this.chartPanels.Clear();
            this.aidedChartPanels.Clear();
            base.AddChartPanel("TimeLine", 55.0, 20, 0, 0, 0, true, true, true);
            base.AddChartPanel("Volume", 40.0, 20, 0, 0, 20, true, true, true);
            base.AddChartPanel("IndicatorMenu", 5.0, 0, 0, 0, 0, false, false, false);
            // The latest-price series is kept so the volume column series can be linked to it
            // below.
            TrendLineSeries relatedTrendLineSeries = base.AddTrendLineSeries("TimeLine", "最新", this.lastPrices, this.times, new Pen(Color.White));
            base.AddTrendLineSeries("TimeLine", "均价", this.averagePrices, this.times, new Pen(Color.Yellow));
            ColumnSeries series2 = base.AddColumnSeries("Volume", "TradeVolume", this.tradeVolumes, this.times, false);
            series2.RelatedTrendLineSeries = relatedTrendLineSeries;
        }

        /// <summary>
        /// Only adds series to a panel that already exists under the indicator's name; the caller
        /// passes the new period values that the calculation method receives.
        /// </summary>
        internal void UpdateNewPeriodToIndicatorPanel(string indicatorName, List<int> _periods)
        {
            if (!this.chartPanels.ContainsKey(indicatorName))
            {
                return;
            }
            int num = 0;
            SQLiteDataHandler handler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
            // Single quotes in the name are doubled so the name stays inside the SQL string
            // literal.
            string text = "Select * From IndicatorIntroduction Where Name = '" + indicatorName.Replace("'", "''") + "'";
            DataRow row = handler.ExecuteDataRow(text);
            // LineName and LineCategory are slash-separated lists matched by index; for example
            // "A/B/C" with "Trend/Trend/Column" gives two trend lines and one column series.
            string[] strArray = Convert.ToString(row["LineName"]).Split(new char[] { '/' });
            string[] strArray2 = Convert.ToString(row["LineCategory"]).Split(new char[] { '/' });
            List<object> list = new List<object>();
            // The argument list is the latest-price series followed by each period in order, so
            // the Calculate method must take one series and then one int per period.
            list.Add(this.chartPanels["TimeLine"].FindTrendLineSeries("最新"));
            foreach (int num2 in _periods)
            {
                list.Add(num2);
            }
            // The method is looked up on the runtime type among non-public instance methods; if
            // none is found the panel is left unchanged.
            MethodInfo method = base.GetType().GetMethod("Calculate" + indicatorName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null)
            {
                return;
            }
            // The result is expected to hold one decimal list per line name, in the same order as
            // the names.
            List<decimal>[] obj2 = method.Invoke(this, list.ToArray()) as List<decimal>[];
            for (int i = 0; i < strArray.Length; i++)
            {
                string key = strArray2[i];
                if (key != null)
                {
                    // Trend lines take colours from the panel's ColorCollection in turn, Aid lines
                    // are drawn dashed in white, and categories other than Trend, Column or Aid
                    // add no series.
                    if (!(key == "Trend"))
                    {
                        if (key == "Column")
                        {
                            this.chartPanels[indicatorName].AddColumnSeries(strArray[i], obj2[i], this.times, false);
                        }
                        else if (key == "Aid")
                        {
                            Pen dashPen = new Pen(Color.White, 0.1f);
                            dashPen.DashStyle = DashStyle.Dash;
                            this.chartPanels[indicatorName].AddTrendLineSeries(strArray[i], obj2[i], this.times, dashPen);
                        }
                    }
                    else
                    {
                        // The counter advances only for Trend lines, so the second Trend line gets
                        // the second colour even if a Column line comes between them.
                        this.chartPanels[indicatorName].AddTrendLineSeries(strArray[i], obj2[i], this.times, new Pen(this.chartPanels[indicatorName].ColorCollection[num++], 0.1f));
                    }
                }
            }
            // The Y range is recomputed before drawing so the new series fit in the visible axis.
            this.SetVisibleYAxisMaxAndMin();
            this.DrawTimeLineChart();
        }

        private void graduallyWeakerPeriodsParameterSettingTMI_Click(object sender, EventArgs eventArgs)
        {
            if ((this.sharingHolderForm != null) && !this.sharingHolderForm.IsDisposed)
            {
                this.sharingHolderForm.Close();
            }
            this.sharingHolderForm = new SharingHolderForm();
            this.sharingHolderForm.Show();
        }

        private void individualIndicatorParameterSettingTMI_Click(object sender, EventArgs eventArgs)
        {
            // The Y coordinate of the cross-curve point chooses which panel's name is handed to
            // the parameter form.
            KeyValuePair<Point, bool> crossCurvePoint = this.GetCrossCurvePoint();
            if ((this.adjustingParameterForm != null) && !this.adjustingParameterForm.IsDisposed)
            {
                this.adjustingParameterForm.Close();
            }
            this.adjustingParameterForm = new AdjustingParameterForm(this, base.GetChartPanelName(crossCurvePoint.Key.Y));
            this.adjustingParameterForm.Show();
        }

        private void newAddStockSuperpositionTMI_Click(object sender, EventArgs eventArgs)
        {
            if ((this.superposingStockForm != null) && !this.superposingStockForm.IsDisposed)
            {
                this.superposingStockForm.Close();
            }
            this.superposingStockForm = new SuperposingStockForm(this.communication, this);
            this.superposingStockForm.Show();
        }

        private void clearTMI_Click(object sender, EventArgs eventArgs)
        {
            // Only lines not marked as superposed are kept in the time-line panel, which removes
            // every overlaid stock at once.
            List<TrendLineSeries> list = new List<TrendLineSeries>();
            foreach (TrendLineSeries series in this.chartPanels["TimeLine"].TrendLineSeriesList)
            {
                if (!series.IsSuperposed)
                {
                    list.Add(series);
                }
            }
            this.chartPanels["TimeLine"].TrendLineSeriesList = list;
            // The superposed pre-close prices and trend units are cleared with the lines, and the
            // axis range and mark regions are then recomputed from what remains before redrawing.
            this.superposedPreClosePrices.Clear();
            this.superposedTrendUnitsCollection.Clear();
            this.SetVisibleYAxisMaxAndMin();
            this.SetOrderInfoMarkRegion();
            this.SetDealInfoMarkRegion();
            this.DrawTimeLineChart();
        }

        private void basicInformationTMI_Click(object sender, EventArgs eventArgs)
        {
            if ((this.basicInfoForm != null) && !this.basicInfoForm.IsDisposed)
            {
                this.basicInfoForm.Close();
            }
            this.basicInfoForm = new BasicInfoForm();
            this.basicInfoForm.Show();
        }

        private void belongedPlateTMI_Click(object sender, EventArgs eventArgs)
        {
            if ((this.belongedPlateForm != null) && !this.belongedPlateForm.IsDisposed)
            {
                this.belongedPlateForm.Close();
            }
            this.belongedPlateForm = new BelongedPlateForm(this);
            this.belongedPlateForm.Show();
        }

        private void stockMemorandumTMI_Click(object sender, EventArgs eventArgs)
        {
            if ((this.stockMemorandumForm != null) && !this.stockMemorandumForm.IsDisposed)
            {
                this.stockMemorandumForm.Close();
            }
            this.stockMemorandumForm = new StockMemorandumForm();
            this.stockMemorandumForm.Show();
        }

        /// <summary>
        /// Holds the two menu items and the chart that its handlers read; all three fields must be
        /// set before either handler runs.
        /// </summary>
        private sealed class RightMenuHandlers
        {
            public ToolStripMenuItem optionalShareTMSI;
            public ToolStripMenuItem priceLimitingCoordinateTMSI;
            public NewTimeLineChart chart;

            public RightMenuHandlers()
            {
            }

            public void OptionalShareTMSI_Click(object sender, EventArgs eventArgs)
            {
                string sqlStatement = string.Empty;
                SQLiteDataHandler handler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
                // The item's caption decides the action: when it matches the add caption a row is
                // inserted, otherwise the stock's rows are deleted.
                if ("加入自选股" == this.optionalShareTMSI.Text)
                {
                    string text;
                    ulong num = 0L;
                    int capacity = 6;
                    // Capacity starts at 6 and is passed by reference; after GetKLine it is read
                    // as the number of one-minute lines available.
                    IKInfo info = this.chart.stockInfo.GetKInfo(KType.KM_MIN1, 1, 0, ref capacity, null, -1);
                    if (info == null)
                    {
                        text = "0.000";
                    }
                    else
                    {
                        info.GetKLine(KType.KM_MIN1, 0, 0, ref capacity);
                        // Fewer than six lines means fewer than five prior periods, so the
                        // average is taken over whatever history exists.
                        if (capacity < 6)
                        {
                            if (capacity == 0)
                            {
                                text = "0.000";
                            }
                            else if (capacity == 1)
                            {
                                // A single line's total volume is stored as it is, without
                                // averaging or the three-decimal format.
                                text = Convert.ToString(info.GetKLineByIndex(0).TotalVolume);
                            }
                            else
                            {
                                // The last line is left out of the sum and each earlier one is
                                // added.
                                for (int i = capacity - 2; i >= 0; i--)
                                {
                                    num += info.GetKLineByIndex(i).TotalVolume;
                                }
                                // With capacity 3, volumes 1200 and 1200, and a last interval
                                // entry of 240, this gives 2400 / 480 = "5.000"; the division is
                                // on integers, so any fraction is dropped before formatting.
                                text = string.Format("{0:0.000}", num / Convert.ToUInt64((capacity - 1) * this.chart.intervalMinuterCapacity[this.chart.intervalMinuterCapacity.Length - 1]));
                            }
                        }
                        else
                        {
                            // With six lines, indexes 4 down to 0 are the five completed periods
                            // before the current one at index 5. This branch is taken only with
                            // six lines, so the loop stops at index 0.
                            for (int j = capacity - 2; j >= (capacity - 6); j--)
                            {
                                num += info.GetKLineByIndex(j).TotalVolume;
                            }
                            // For example, five volumes totalling 6000 with a last interval entry
                            // of 240 give 6000 / 1200 = "5.000".
                            text = string.Format("{0:0.000}", num / Convert.ToUInt64(5 * this.chart.intervalMinuterCapacity[this.chart.intervalMinuterCapacity.Length - 1]));
                        }
                    }
                    // Code and name have quotes doubled, and the trading date is written as an
                    // eight-digit year-month-day string, with month and day padded to two digits.
                    sqlStatement = "Insert Into OptionalStocks (代码, 名称, HistoryFiveAverageTradedVolume, TradedDate) Values ('" + this.chart.correspondingStockCodeInfo.StockID.Replace("'", "''") + "','" + this.chart.correspondingStockCodeInfo.StockName.Replace("'", "''") + "', '" + text + "', '" + Convert.ToString(this.chart.currentTradingTime.Year) + string.Format("{0:D2}", this.chart.currentTradingTime.Month) + string.Format("{0:D2}", this.chart.currentTradingTime.Day) + "')";
                    handler.ExecuteNonQuery(sqlStatement);
                }
                else
                {
                    // Removes every row with this stock code, however many were inserted.
                    sqlStatement = "Delete From  OptionalStocks Where 代码 = '" + this.chart.correspondingStockCodeInfo.StockID.Replace("'", "''") + "'";
                    handler.ExecuteNonQuery(sqlStatement);
                }
            }

            public void PriceLimitingCoordinateTMSI_Click(object sender, EventArgs eventArgs)
            {
                // The flag is flipped and the menu check mark is set to match it.
                this.chart.isPriceLimitCoordinate = !this.chart.isPriceLimitCoordinate;
                if (this.chart.isPriceLimitCoordinate)
                {
                    this.priceLimitingCoordinateTMSI.Checked = true;
                }
                else
                {
                    this.priceLimitingCoordinateTMSI.Checked = false;
                }
                // The axis range and both mark regions are recomputed under the new coordinate
                // mode before the chart is redrawn.
                this.chart.SetVisibleYAxisMaxAndMin();
                this.chart.SetDealInfoMarkRegion();
                this.chart.SetOrderInfoMarkRegion();
                this.chart.DrawTimeLineChart();
            }
        }
    }
}
