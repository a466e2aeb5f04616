namespace Alnonex.Framework.Quote
{
    using System.Drawing;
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
    }
}
