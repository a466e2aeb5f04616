/*
 * Four menu click handlers switch the chart between layouts of three to six panels, counting the
 * IndicatorMenu strip as one. Each handler clears the current panels and rebuilds them in the
 * order shown. It attaches a candlestick series with five price moving averages and a volume
 * column series with three volume averages, then fills any extra indicator panels through
 * AddIndicatorLines. It then flags the matching indicator menu item, recomputes visible ranges,
 * repaints, and moves the tick in the multipleImagesTSMI drop-down to the chosen layout. The panel
 * count is the only state used to tell whether a layout is already shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using System.Drawing;
using Alnonex.Framework.Quote.Properties;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote
{
    public partial class NewKLineChart : QuoteChart
    {

        /// <summary>
        /// Builds KLine, Volume and IndicatorMenu panels. The first numeric arguments, 55, 40 and
        /// 5, add up to 100, as they do in every layout here.
        /// </summary>
        private void newCombine3ImagesTSMI_CLick_Event(object sender, EventArgs eventArgs)
        {
            // A count of 3 is taken to mean this layout is already shown, so nothing is rebuilt.
            // The return also skips the Checked assignment at the end, leaving the menu ticks as
            // they are.
            if (chartPanels.Count == 3)
            {
                return;
            }
            else
            {
                // Both panel collections are emptied before AddChartPanel runs, so the new layout
                // holds only the panels added below and the count check above matches it next
                // time.
                this.chartPanels.Clear();
                this.aidedChartPanels.Clear();
                AddChartPanel("KLine", 55, 20, 20, 20, 0, true, true, false);
                AddChartPanel("Volume", 40, 20, 0, 0, 20, true, true, false);
                AddChartPanel("IndicatorMenu", 5, 0, 0, 0, 0, false, false, false);
                // count walks the KLine panel's ColorCollection, so MA5 to MA60 take indices 0 to
                // 4 in turn.
                int count = 0;
                // The candle series is kept in cs so the volume series can be linked to it below.
                CandleStickSeries cs = this.AddCandleStickSeries(kLines, "KLine", "KLine", this.correspondingStockCodeInfo);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA5", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 5);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA10", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 10);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA20", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 20);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA30", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 30);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA60", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 60);
                // Periods lists the same five windows as the moving averages just added, in the
                // same order.
                chartPanels["KLine"].Periods = new List<int> { 5, 10, 20, 30, 60 };

                // count is reset so the volume averages start again at index 0. Their pens also
                // come from the KLine panel's colors, so MAVOL5, MAVOL10 and MAVOL20 share the
                // colors of MA5, MA10 and MA20.
                count = 0;
                ColumnSeries cs1 = this.AddColumnSeries("Volume", "Vol", this.tradeVolumes, this.times);
                // Links the volume series to the candle series built above.
                cs1.RelatedCandleStickSeries = cs;
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 5);
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 10);
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 20);
                chartPanels["Volume"].Periods = new List<int> { 5, 10, 20 };
                // The last data panel added, here Volume, becomes the current indicator.
                this.currentIndicatorName = "Volume";
                // Flags the first menu item named Volume and records its ID. The loop stops there
                // and changes no other item's IsSelected.
                foreach (Quote.ChartElement.UseMenuItem item in this.indicatorMenuItems)
                {
                    if (item.MenuItemName == "Volume")
                    {
                        item.IsSelected = true;
                        this.selectedMenuItemID = item.MenuItemID;
                        break;
                    }
                }

                // Runs once every series and average is in place, just before the repaint.
                this.SetVisiblePanelMaxAndMin();
                this.DrawKLineChart();
                // Every drop-down entry is unchecked first so that only the layout chosen here
                // ends up ticked.
                foreach (ToolStripMenuItem tsmi in multipleImagesTSMI.DropDownItems)
                {
                    tsmi.Checked = false;
                }
            }
            threeImagesTSMI.Checked = true;
        }
        /// <summary>
        /// Four-panel layout: KLine 45, Volume 25, MACD 25 and IndicatorMenu 5. As the last data
        /// panel, MACD now takes the 20 that Volume had in the fifth numeric argument of the
        /// three-panel layout.
        /// </summary>
        private void newCombine4ImagesTSMI_CLick_Event(object sender, EventArgs eventArgs)
        {
            // Returns at once if four panels already exist, which also skips the tick below.
            if (chartPanels.Count == 4)
            {
                return;
            }
            else
            {
                this.chartPanels.Clear();
                this.aidedChartPanels.Clear();
                AddChartPanel("KLine", 45, 20, 20, 20, 0, true, true, false);
                AddChartPanel("Volume", 25, 20, 0, 0, 0, true, true, false);
                AddChartPanel("MACD", 25, 20, 0, 0, 20, true, true, false);
                AddChartPanel("IndicatorMenu", 5, 0, 0, 0, 0, false, false, false);
                int count = 0;
                CandleStickSeries cs = this.AddCandleStickSeries(kLines, "KLine", "KLine", this.correspondingStockCodeInfo);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA5", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 5);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA10", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 10);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA20", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 20);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA30", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 30);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA60", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 60);
                chartPanels["KLine"].Periods = new List<int> { 5, 10, 20, 30, 60 };

                count = 0;
                ColumnSeries cs1 = this.AddColumnSeries("Volume", "Vol", this.tradeVolumes, this.times);
                cs1.RelatedCandleStickSeries = cs;
                // As in the three-panel layout, the volume averages reuse KLine colors 0 to 2
                // after count is reset.
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 5);
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 10);
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 20);
                chartPanels["Volume"].Periods = new List<int> { 5, 10, 20 };

                // MACD's lines come from AddIndicatorLines, which is given the panel itself rather
                // than its name.
                this.AddIndicatorLines(chartPanels["MACD"]);

                // MACD is named as the current indicator, and its menu item is the one flagged.
                this.currentIndicatorName = "MACD";
                foreach (Quote.ChartElement.UseMenuItem item in this.indicatorMenuItems)
                {
                    if (item.MenuItemName == "MACD")
                    {
                        item.IsSelected = true;
                        this.selectedMenuItemID = item.MenuItemID;
                        break;
                    }
                }
                this.SetVisiblePanelMaxAndMin();
                this.DrawKLineChart();
                foreach (ToolStripMenuItem tsmi in multipleImagesTSMI.DropDownItems)
                {
                    tsmi.Checked = false;
                }
            }
            fourImagesTSMI.Checked = true;
        }

        /// <summary>
        /// Five-panel layout: KLine 35, Volume, MACD and KDJ at 20 each, and IndicatorMenu 5,
        /// summing to 100.
        /// </summary>
        private void newCombine5ImagesTSMI_CLick_Event(object sender, EventArgs evnetArgs)
        {
            // A count of five means this layout is already in place, so nothing changes and
            // fiveImagesTSMI is not re-ticked.
            if (chartPanels.Count == 5)
            {
                return;
            }
            else
            {
                this.chartPanels.Clear();
                this.aidedChartPanels.Clear();
                AddChartPanel("KLine", 35, 20, 20, 20, 0, true, true, false);
                AddChartPanel("Volume", 20, 20, 0, 0, 0, true, true, false);
                AddChartPanel("MACD", 20, 20, 0, 0, 0, true, true, false);
                AddChartPanel("KDJ", 20, 20, 0, 0, 20, true, true, false);
                AddChartPanel("IndicatorMenu", 5, 0, 0, 0, 0, false, false, false);
                int count = 0;
                CandleStickSeries cs = this.AddCandleStickSeries(kLines, "KLine", "KLine", this.correspondingStockCodeInfo);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA5", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 5);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA10", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 10);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA20", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 20);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA30", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 30);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA60", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 60);
                chartPanels["KLine"].Periods = new List<int> { 5, 10, 20, 30, 60 };

                count = 0;
                ColumnSeries cs1 = this.AddColumnSeries("Volume", "Vol", this.tradeVolumes, this.times);
                cs1.RelatedCandleStickSeries = cs;
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 5);
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 10);
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 20);
                chartPanels["Volume"].Periods = new List<int> { 5, 10, 20 };

                // Each extra indicator panel is filled by its own AddIndicatorLines call, MACD
                // first and then KDJ.
                this.AddIndicatorLines(chartPanels["MACD"]);
                this.AddIndicatorLines(chartPanels["KDJ"]);

                // KDJ, the last data panel added, is made current and its menu item is flagged.
                this.currentIndicatorName = "KDJ";
                foreach (Quote.ChartElement.UseMenuItem item in this.indicatorMenuItems)
                {
                    if (item.MenuItemName == "KDJ")
                    {
                        item.IsSelected = true;
                        this.selectedMenuItemID = item.MenuItemID;
                        break;
                    }
                }
                this.SetVisiblePanelMaxAndMin();
                // After the ranges are recomputed, this layout repaints through Refresh rather
                // than DrawKLineChart.
                this.Refresh();
                foreach (ToolStripMenuItem tsmi in multipleImagesTSMI.DropDownItems)
                {
                    tsmi.Checked = false;
                }
            }
            fiveImagesTSMI.Checked = true;
        }
        /// <summary>
        /// Six-panel layout: KLine 35, Volume, MACD, KDJ and RSI at 15 each, and IndicatorMenu 5,
        /// so 35 + 4 × 15 + 5 = 100.
        /// </summary>
        private void newCombine6ImagesTSMI_CLick_Event(object sender, EventArgs eventArgs)
        {
            // Returns without change when six panels are already present.
            if (chartPanels.Count == 6)
            {
                return;
            }
            else
            {
                this.chartPanels.Clear();
                this.aidedChartPanels.Clear();
                AddChartPanel("KLine", 35, 20, 20, 20, 0, true, true, false);
                AddChartPanel("Volume", 15, 20, 0, 0, 0, true, true, false);
                AddChartPanel("MACD", 15, 20, 0, 0, 0, true, true, false);
                AddChartPanel("KDJ", 15, 20, 0, 0, 0, true, true, false);
                AddChartPanel("RSI", 15, 20, 0, 0, 20, true, true, false);
                AddChartPanel("IndicatorMenu", 5, 0, 0, 0, 0, false, false, false);
                int count = 0;
                CandleStickSeries cs = this.AddCandleStickSeries(kLines, "KLine", "KLine", this.correspondingStockCodeInfo);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA5", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 5);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA10", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 10);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA20", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 20);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA30", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 30);
                this.AddSimpleMovingAverageTrendLine("KLine", "MA60", this.closePrices, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 60);
                chartPanels["KLine"].Periods = new List<int> { 5, 10, 20, 30, 60 };

                count = 0;
                ColumnSeries cs1 = this.AddColumnSeries("Volume", "Vol", this.tradeVolumes, this.times);
                cs1.RelatedCandleStickSeries = cs;
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 5);
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 10);
                this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", this.tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[count++], 0.1f), 20);
                chartPanels["Volume"].Periods = new List<int> { 5, 10, 20 };

                // The three indicator panels are filled in order: MACD, KDJ, RSI.
                this.AddIndicatorLines(chartPanels["MACD"]);
                this.AddIndicatorLines(chartPanels["KDJ"]);
                this.AddIndicatorLines(chartPanels["RSI"]);

                // RSI, the last data panel, becomes the current indicator.
                this.currentIndicatorName = "RSI";
                foreach (Quote.ChartElement.UseMenuItem item in this.indicatorMenuItems)
                {
                    if (item.MenuItemName == "RSI")
                    {
                        item.IsSelected = true;
                        this.selectedMenuItemID = item.MenuItemID;
                        break;
                    }
                }
                this.SetVisiblePanelMaxAndMin();
                // Repaints through Refresh, as the five-panel layout does.
                this.Refresh();
                foreach (ToolStripMenuItem tsmi in multipleImagesTSMI.DropDownItems)
                {
                    tsmi.Checked = false;
                }
            }
            // Reached only after a rebuild, once the loop above has cleared the other ticks.
            sixImagesTSMI.Checked = true;
        }
    }
}
