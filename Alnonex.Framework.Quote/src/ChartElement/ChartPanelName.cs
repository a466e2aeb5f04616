namespace Alnonex.Framework.Quote.ChartElement
{
    /// <summary>
    /// The names under which the time-line chart registers its panels (AddChartPanel).
    /// </summary>
    public enum ChartPanelName
    {
        TimeLine,
        Volume,
        IndicatorMenu
    }
}
