/*
 * Works out the value range of each chart panel and series from the bars now on screen, and finds
 * which series lies under the mouse. Both range passes walk the candlestick, column and trend line
 * series of every panel except the menu panel over the 1-based visible record window. They write
 * VisibleMaxValue and VisibleMinValue on each series and YMaxValue and YMinValue on the panels.
 * The hit test reads those stored series ranges, and each candle series'
 * FirstVisibleNotNullRecord, whenever a series is drawn on a panel other than its own, so a range
 * pass must run for the current window before hit testing. The range and hit-test methods catch
 * any exception, log it through H5sdkLog and carry on. A separate helper only sets check marks in
 * the context menu.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 坐标图
    /// </summary>
    public partial class KLineChart : QuoteChart
    {
        /// <summary>
        /// 图形的右击菜单，二图组合默认选中
        /// </summary>
        private void reInitContextMenuStrip()
        {
            // Sets the check marks in the context menu so that the two-chart layout is the one
            // selected under the multi-chart menu.
            if (ContextMenuStrip != null && ContextMenuStrip.Items.Count > 0 )
            {
                ToolStripMenuItem item = null;

                ToolStripMenuItem dropdownitem = null;

                //定位到多图组合，然后定位到二图组合进行单选框选择
                for (int i = 0; i < ContextMenuStrip.Items.Count; ++i)
                {
                    // Each top-level item is cast directly to ToolStripMenuItem, so the strip is
                    // expected to hold only that item type at this level.
                    item = ((ToolStripMenuItem)(ContextMenuStrip.Items[i]));
                    // Items are matched by their display text, so changing a menu label breaks
                    // this lookup.
                    if (item.Text == "多图组合" && item.DropDownItems.Count > 0)
                    {
                        // The outer loop does not stop at the first match, so if several top-level
                        // items carry this text, the submenu of each one is updated.
                        for (int j = 0; j < item.DropDownItems.Count; ++j)
                        {
                            // Drop-down entries are cast the same way, so the submenu is expected
                            // to hold only ToolStripMenuItem entries.
                            dropdownitem = ((ToolStripMenuItem)(item.DropDownItems[j]));
                            // Exactly this entry is checked and all its siblings are unchecked, so
                            // the submenu works like a radio group.
                            if (dropdownitem.Text == "二图组合")
                            {
                                dropdownitem.Checked = true;
                            }
                            else
                            {
                                dropdownitem.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据可见的第一个索引和最后一个索引设置走势图数据的最大值和最小值
        /// </summary>
        private void SetVisiblePanelMaxAndMin()
        {
            // One call ranges every panel. The overload that takes a target panel does the same
            // series work but writes the Y range of that one panel only.
            try
            {
                // Record indexes here are 1-based, and 0 means no visible range has been set yet.
                // The loops below subtract 1 to index the zero-based point lists. Returning early
                // also avoids reading kLines[-1] for the trend line base price.
                if (WorkSpaceWidth <= 0 || firstVisibleRecordIndex == 0 || lastVisibleRecordIndex == 0)
                {
                    // Returning here leaves every panel and series range from the previous pass
                    // untouched.
                    return;
                }

                // The outer loop runs once for each panel whose Y range is being set. The inner
                // loops recompute every series' visible range on each pass, so series results end
                // up the same. tMin and tMax only collect values from series whose original panel
                // is the current valueOfInterest.
                foreach (ChartPanel valueOfInterest in chartPanels.Values)
                {
                    //技术指标单独处理
                    if (valueOfInterest.PanelName == "IndicatorMenu")
                    {
                        // The indicator menu panel is skipped as a target, so its YMaxValue and
                        // YMinValue are never written here.
                        continue;
                    }

                    // These start at opposite extremes, so the first value seen sets both. If no
                    // series feeds this panel, they stay at MaxValue and MinValue and are written
                    // to the panel unchanged.
                    decimal tMin = decimal.MaxValue;
                    decimal tMax = decimal.MinValue;

                    // Every panel is scanned as a source because a series can sit on one panel
                    // while its OriginalPanelName names another. Matching on OriginalPanelName
                    // lets a moved series still count toward the panel it came from.
                    foreach (ChartPanel myChartPanel in chartPanels.Values)
                    {
                        //找出屏为单位的最大值跟最小值
                        if (myChartPanel.PanelName == "IndicatorMenu")
                        {
                            // The menu panel is not scanned as a source either, so any series it
                            // holds get no visible range.
                            continue;
                        }
                        //计算K线的最大值跟最小值
                        foreach (CandleStickSeries candleStickSeries in myChartPanel.CandleStickSeriesList)
                        {
                            // An empty series keeps its previous visible range and extreme
                            // indexes, because the assignments at the end of this block are
                            // skipped.
                            if (candleStickSeries.CandleStickPoints.Count == 0)
                            {
                                continue;
                            }

                            // These start fresh for each series, unlike tMin and tMax, so each
                            // series stores only its own extremes.
                            decimal minValue = decimal.MaxValue;
                            decimal maxValue = decimal.MinValue;

                            // The extreme indexes are zero-based positions in CandleStickPoints,
                            // and they stay -1 until a bar is compared.
                            int maxIndex = -1;
                            int minIndex = -1;
                            //计算叠加以后的数据
                            candleStickSeries.FirstVisibleNotNullRecord = firstVisibleRecordIndex - 1;
                            // Records 10 to 40, for example, read points 9 through 39.
                            for (int i = firstVisibleRecordIndex - 1; i < lastVisibleRecordIndex; i++)
                            {
                                // In overlay mode all securities share one percent scale, because
                                // their absolute prices are not comparable.
                                if (isSuperposedState)
                                {
                                    // The stored base index moves only while it still equals its
                                    // starting value. For a series with IsSuperposed false it
                                    // stays at the first visible bar. Because the base open below
                                    // is read inside the loop, each percent value uses whatever
                                    // index is stored at that step.
                                    if (candleStickSeries.IsSuperposed && candleStickSeries.CandleStickPoints[i] != null && candleStickSeries.FirstVisibleNotNullRecord == firstVisibleRecordIndex - 1)
                                    {
                                        candleStickSeries.FirstVisibleNotNullRecord = i;
                                    }
                                    //叠加股票时，该条数据为空
                                    if (candleStickSeries.IsSuperposed && candleStickSeries.CandleStickPoints[i] == null)
                                    {
                                        // Skipping here keeps the null bar out of the panel totals
                                        // and out of the series extremes.
                                        continue;
                                    }

                                    // In overlay mode each candle is shown as percent change from
                                    // the base open. With a base open of 10.00, a low of 9.50
                                    // gives (9.50 - 10.00) / 10.00 = -0.05.
                                    decimal firstVisibleNotNullRecord = candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord].OpenPrice;
                                    //找出屏的最大最小值
                                    if (candleStickSeries.OriginalPanelName == valueOfInterest.PanelName)
                                    {
                                        // Only series that started on the panel being ranged feed
                                        // tMin and tMax. In overlay mode they always add the
                                        // percent form, wherever the series is drawn now.
                                        if (tMin > (candleStickSeries.CandleStickPoints[i].LowPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord)
                                        {
                                            tMin = (candleStickSeries.CandleStickPoints[i].LowPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord;
                                        }
                                        if (tMax < (candleStickSeries.CandleStickPoints[i].HighPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord)
                                        {
                                            tMax = (candleStickSeries.CandleStickPoints[i].HighPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord;
                                        }
                                    }

                                    // A series still drawn on its own panel uses the percent
                                    // scale. A series moved to another panel keeps raw prices,
                                    // which are later rescaled to the host panel.
                                    if (candleStickSeries.OriginalPanelName == candleStickSeries.CurrentPanelName)
                                    {
                                        if (minValue > (candleStickSeries.CandleStickPoints[i].LowPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord)
                                        {
                                            minValue = (candleStickSeries.CandleStickPoints[i].LowPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord;
                                            // The index of the extreme candle is stored with the
                                            // value so the caller can find that bar again, for
                                            // example to mark the high and low.
                                            minIndex = i;
                                        }
                                        if (maxValue < (candleStickSeries.CandleStickPoints[i].HighPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord)
                                        {
                                            maxValue = (candleStickSeries.CandleStickPoints[i].HighPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord;
                                            maxIndex = i;
                                        }
                                    }
                                    else
                                    {
                                        // In this case the series extremes hold raw prices, while
                                        // tMin and tMax above took the percent form of the same
                                        // bars.
                                        if (minValue > candleStickSeries.CandleStickPoints[i].LowPrice)
                                        {
                                            minValue = candleStickSeries.CandleStickPoints[i].LowPrice;
                                            minIndex = i;
                                        }
                                        if (maxValue < candleStickSeries.CandleStickPoints[i].HighPrice)
                                        {
                                            maxValue = candleStickSeries.CandleStickPoints[i].HighPrice;
                                            maxIndex = i;
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside overlay mode this series can be shorter than the
                                    // visible window. Stopping here keeps the indexer in range.
                                    if (candleStickSeries.CandleStickPoints.Count() <= i)
                                    {
                                        // The break ends the scan of this series only. The
                                        // extremes gathered so far are still stored after the
                                        // loop.
                                        break;
                                    }

                                    //找出屏的最大最小值
                                    if (candleStickSeries.OriginalPanelName == valueOfInterest.PanelName)
                                    {
                                        // Outside overlay mode raw prices feed both the panel
                                        // totals and the series extremes, with no rebasing.
                                        if (tMin > candleStickSeries.CandleStickPoints[i].LowPrice)
                                        {
                                            tMin = candleStickSeries.CandleStickPoints[i].LowPrice;
                                        }

                                        if (tMax < candleStickSeries.CandleStickPoints[i].HighPrice)
                                        {
                                            tMax = candleStickSeries.CandleStickPoints[i].HighPrice;
                                        }
                                    }

                                    // The comparisons are strict, so the first bar that reaches an
                                    // extreme keeps it. With equal highs at points 12 and 15,
                                    // IndexOfMax is 12.
                                    if (minValue > candleStickSeries.CandleStickPoints[i].LowPrice)
                                    {
                                        minValue = candleStickSeries.CandleStickPoints[i].LowPrice;
                                        minIndex = i;
                                    }
                                    if (maxValue < candleStickSeries.CandleStickPoints[i].HighPrice)
                                    {
                                        maxValue = candleStickSeries.CandleStickPoints[i].HighPrice;
                                        maxIndex = i;
                                    }
                                }
                            }

                            // When every visible point was skipped, the stored range stays at
                            // MaxValue and MinValue, and both indexes stay at -1.
                            candleStickSeries.VisibleMaxValue = maxValue;
                            candleStickSeries.VisibleMinValue = minValue;
                            candleStickSeries.IndexOfMax = maxIndex;
                            candleStickSeries.IndexOfMin = minIndex;
                        }

                        //计算多列的最大值跟最小值
                        foreach (ColumnSeries columnSeries in myChartPanel.ColumnSeriesList)
                        {
                            // Indexing runs up to lastVisibleRecordIndex - 1, so a column series
                            // that is not empty needs at least lastVisibleRecordIndex points.
                            if (columnSeries.ColumnPoints.Count == 0)
                            {
                                continue;
                            }

                            decimal minValue = decimal.MaxValue;
                            decimal maxValue = decimal.MinValue;

                            for (int i = firstVisibleRecordIndex - 1; i < lastVisibleRecordIndex; i++)
                            {
                                //找出屏的最大最小值
                                if (columnSeries.OriginalPanelName == valueOfInterest.PanelName)
                                {
                                    // Column values always enter as raw values. Unlike candles and
                                    // price lines, columns have no percent form in overlay mode.
                                    if (tMin > columnSeries.ColumnPoints[i].Data)
                                    {
                                        tMin = columnSeries.ColumnPoints[i].Data;
                                    }
                                    if (tMax < columnSeries.ColumnPoints[i].Data)
                                    {
                                        tMax = columnSeries.ColumnPoints[i].Data;
                                    }
                                }

                                if (minValue > columnSeries.ColumnPoints[i].Data)
                                {
                                    minValue = columnSeries.ColumnPoints[i].Data;
                                }
                                if (maxValue < columnSeries.ColumnPoints[i].Data)
                                {
                                    maxValue = columnSeries.ColumnPoints[i].Data;
                                }
                            }
                            // The volume column axis always starts at 0 so bar heights are
                            // proportional to volume. Only the top follows the data.
                            if (columnSeries.ColumnName == "Vol")//根据策略要求固定最小值
                            {
                                // Only the series named Vol gets the zero floor. Any other column
                                // series keeps its lowest visible value, which can be negative.
                                columnSeries.VisibleMinValue = 0;
                                columnSeries.VisibleMaxValue = maxValue;
                            }
                            else
                            {
                                columnSeries.VisibleMinValue = minValue;
                                columnSeries.VisibleMaxValue = maxValue;
                            }
                        }

                        //计算多线的最大值跟最小值
                        foreach (TrendLineSeries trendLineSeries in myChartPanel.TrendLineSeriesList)
                        {
                            // As with candles, an empty line keeps the range it had last time.
                            if (trendLineSeries.TrendLinePoints.Count == 0)
                            {
                                continue;
                            }

                            // kLines is read at firstVisibleRecordIndex - 1 for every non-empty
                            // line, even outside overlay mode, so kLines must reach that index
                            // whenever such a line exists.
                            decimal minValue = decimal.MaxValue;
                            decimal maxValue = decimal.MinValue;
                            // Overlaid trend lines are rebased on the main security's first
                            // visible open. This base comes from kLines, not from the line itself.
                            decimal orgPrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                            // Gap points hold decimal.MinValue and are left out of every
                            // comparison below. A line that is all gap in view therefore stores
                            // decimal.MaxValue as its minimum and decimal.MinValue as its maximum.
                            for (int i = firstVisibleRecordIndex - 1; i < lastVisibleRecordIndex; i++)
                            {
                                //找出屏的最大最小值
                                if (trendLineSeries.OriginalPanelName == valueOfInterest.PanelName)
                                {
                                    // The percent form applies only to lines from the KLine panel
                                    // in overlay mode, so price lines and the rebased candles
                                    // share one scale. Lines from other panels keep raw values.
                                    if (isSuperposedState && trendLineSeries.OriginalPanelName == "KLine")
                                    {
                                        //叠加走势图的最大最小值跟其他公式没有关系
                                        if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && tMin > (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice)
                                        {
                                            // With orgPrice 20.00 and a line value of 21.00, the
                                            // percent value is (21.00 - 20.00) / 20.00 = 0.05.
                                            tMin = (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice;
                                        }
                                        if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && tMax < (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice)
                                        {
                                            tMax = (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice;
                                        }

                                    }
                                    else
                                    {
                                        if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && tMin > trendLineSeries.TrendLinePoints[i].Data)
                                        {
                                            tMin = trendLineSeries.TrendLinePoints[i].Data;
                                        }
                                        if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && tMax < trendLineSeries.TrendLinePoints[i].Data)
                                        {
                                            tMax = trendLineSeries.TrendLinePoints[i].Data;
                                        }
                                    }

                                }
                                // This branch depends on the panel the line is drawn on now. The
                                // branch above depends on where the line came from, so a moved
                                // line is scaled by its host.
                                if (isSuperposedState && trendLineSeries.CurrentPanelName == "KLine")
                                {
                                    if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && minValue > (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice)
                                    {
                                        minValue = (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice;
                                    }
                                    if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && maxValue < (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice)
                                    {
                                        maxValue = (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice;
                                    }
                                }
                                else
                                {
                                    if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && minValue > trendLineSeries.TrendLinePoints[i].Data)
                                    {
                                        minValue = trendLineSeries.TrendLinePoints[i].Data;
                                    }
                                    if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && maxValue < trendLineSeries.TrendLinePoints[i].Data)
                                    {
                                        maxValue = trendLineSeries.TrendLinePoints[i].Data;
                                    }
                                }
                            }
                            // The hit test passes these stored values to ConvertedValueAtNewPanel
                            // when the line is drawn on another panel.
                            trendLineSeries.VisibleMaxValue = maxValue;
                            trendLineSeries.VisibleMinValue = minValue;
                        }

                        // The volume panel always has a floor of zero. Its top is the largest
                        // value gathered for that panel.
                        if (valueOfInterest.PanelName == "Volume")
                        {
                            // 0 * 10000 is 0. It keeps the same unit scaling that is written out
                            // where volume is divided by 10^4.
                            valueOfInterest.YMinValue = 0 * 10000;
                            // This top is the largest raw value from every series that started on
                            // the Volume panel, columns and trend lines alike.
                            valueOfInterest.YMaxValue = tMax;
                        }
                        else
                        {
                            // This block sits inside the source loop, so the panel's range is
                            // rewritten after each source panel. The last write holds the totals
                            // from all of them.
                            valueOfInterest.YMaxValue = tMax;
                            valueOfInterest.YMinValue = tMin;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the range pass is logged and swallowed, so painting continues
                // with whatever ranges were already set.
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
        }
        /// <summary>
        /// 根据可见的第一个索引和最后一个索引设置指定走势图数据的最大值和最小值
        /// </summary>
        /// <param name="targetChartPanel">指定走势图</param>
        private void SetVisiblePanelMaxAndMin(ChartPanel targetChartPanel)
        {
            // The target's Y range comes only from series whose OriginalPanelName matches it, but
            // the visible range of every series on every panel is still recomputed on the way.
            try
            {
                if (WorkSpaceWidth <= 0 || firstVisibleRecordIndex == 0 || lastVisibleRecordIndex == 0)
                {
                    // An early return leaves the target's Y range and every series range as they
                    // were.
                    return;
                }

                // These totals are kept across all panels in the loop. Only series whose original
                // panel is the target add to them.
                decimal tMin = decimal.MaxValue;
                decimal tMax = decimal.MinValue;

                // There is one pass over the panels here, so each series is ranged once per call
                // rather than once per panel.
                foreach (ChartPanel myChartPanel in chartPanels.Values)
                {
                    //找出屏为单位的最大值跟最小值
                    if (myChartPanel.PanelName == "IndicatorMenu")
                    {
                        continue;
                    }
                    //计算K线的最大值跟最小值
                    foreach (CandleStickSeries candleStickSeries in myChartPanel.CandleStickSeriesList)
                    {
                        if (candleStickSeries.CandleStickPoints.Count == 0)
                        {
                            continue;
                        }

                        decimal minValue = decimal.MaxValue;
                        decimal maxValue = decimal.MinValue;

                        int maxIndex = -1;
                        int minIndex = -1;
                        //计算叠加以后的数据
                        candleStickSeries.FirstVisibleNotNullRecord = firstVisibleRecordIndex - 1;
                        // The index conversion and the base candle rules are the same as in the
                        // overload without parameters.
                        for (int i = firstVisibleRecordIndex - 1; i < lastVisibleRecordIndex; i++)
                        {
                            if (isSuperposedState)
                            {
                                if (candleStickSeries.IsSuperposed && candleStickSeries.CandleStickPoints[i] != null && candleStickSeries.FirstVisibleNotNullRecord == firstVisibleRecordIndex - 1)
                                {
                                    candleStickSeries.FirstVisibleNotNullRecord = i;
                                }
                                //叠加股票时，该条数据为空
                                if (candleStickSeries.IsSuperposed && candleStickSeries.CandleStickPoints[i] == null)
                                {
                                    continue;
                                }

                                // As in the all-panel pass, the base open comes from whatever
                                // index FirstVisibleNotNullRecord holds at this step.
                                decimal firstVisibleNotNullRecord = candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord].OpenPrice;
                                //找出屏的最大最小值
                                if (candleStickSeries.OriginalPanelName == targetChartPanel.PanelName)
                                {
                                    if (tMin > (candleStickSeries.CandleStickPoints[i].LowPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord)
                                    {
                                        tMin = (candleStickSeries.CandleStickPoints[i].LowPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord;
                                    }
                                    if (tMax < (candleStickSeries.CandleStickPoints[i].HighPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord)
                                    {
                                        tMax = (candleStickSeries.CandleStickPoints[i].HighPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord;
                                    }
                                }

                                if (candleStickSeries.OriginalPanelName == candleStickSeries.CurrentPanelName)
                                {
                                    if (minValue > (candleStickSeries.CandleStickPoints[i].LowPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord)
                                    {
                                        minValue = (candleStickSeries.CandleStickPoints[i].LowPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord;
                                        minIndex = i;
                                    }
                                    if (maxValue < (candleStickSeries.CandleStickPoints[i].HighPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord)
                                    {
                                        maxValue = (candleStickSeries.CandleStickPoints[i].HighPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord;
                                        maxIndex = i;
                                    }
                                }
                                else
                                {
                                    if (minValue > candleStickSeries.CandleStickPoints[i].LowPrice)
                                    {
                                        minValue = candleStickSeries.CandleStickPoints[i].LowPrice;
                                        minIndex = i;
                                    }
                                    if (maxValue < candleStickSeries.CandleStickPoints[i].HighPrice)
                                    {
                                        maxValue = candleStickSeries.CandleStickPoints[i].HighPrice;
                                        maxIndex = i;
                                    }
                                }
                            }
                            else
                            {
                                if (candleStickSeries.CandleStickPoints.Count() <= i)
                                {
                                    break;
                                }

                                //找出屏的最大最小值
                                if (candleStickSeries.OriginalPanelName == targetChartPanel.PanelName)
                                {
                                    if (tMin > candleStickSeries.CandleStickPoints[i].LowPrice)
                                    {
                                        tMin = candleStickSeries.CandleStickPoints[i].LowPrice;
                                    }

                                    if (tMax < candleStickSeries.CandleStickPoints[i].HighPrice)
                                    {
                                        tMax = candleStickSeries.CandleStickPoints[i].HighPrice;
                                    }
                                }

                                if (minValue > candleStickSeries.CandleStickPoints[i].LowPrice)
                                {
                                    minValue = candleStickSeries.CandleStickPoints[i].LowPrice;
                                    minIndex = i;
                                }
                                if (maxValue < candleStickSeries.CandleStickPoints[i].HighPrice)
                                {
                                    maxValue = candleStickSeries.CandleStickPoints[i].HighPrice;
                                    maxIndex = i;
                                }
                            }
                        }

                        candleStickSeries.VisibleMaxValue = maxValue;
                        candleStickSeries.VisibleMinValue = minValue;
                        candleStickSeries.IndexOfMax = maxIndex;
                        candleStickSeries.IndexOfMin = minIndex;
                    }

                    //计算多列的最大值跟最小值
                    foreach (ColumnSeries columnSeries in myChartPanel.ColumnSeriesList)
                    {
                        if (columnSeries.ColumnPoints.Count == 0)
                        {
                            continue;
                        }

                        decimal minValue = decimal.MaxValue;
                        decimal maxValue = decimal.MinValue;

                        for (int i = firstVisibleRecordIndex - 1; i < lastVisibleRecordIndex; i++)
                        {
                            //找出屏的最大最小值
                            if (columnSeries.OriginalPanelName == targetChartPanel.PanelName)
                            {
                                if (tMin > columnSeries.ColumnPoints[i].Data)
                                {
                                    tMin = columnSeries.ColumnPoints[i].Data;
                                }
                                if (tMax < columnSeries.ColumnPoints[i].Data)
                                {
                                    tMax = columnSeries.ColumnPoints[i].Data;
                                }
                            }

                            if (minValue > columnSeries.ColumnPoints[i].Data)
                            {
                                minValue = columnSeries.ColumnPoints[i].Data;
                            }
                            if (maxValue < columnSeries.ColumnPoints[i].Data)
                            {
                                maxValue = columnSeries.ColumnPoints[i].Data;
                            }
                        }

                        // The Vol floor is applied to that series whichever panel is the target.
                        if (columnSeries.ColumnName == "Vol")//根据策略要求固定最小值
                        {
                            columnSeries.VisibleMinValue = 0;
                            columnSeries.VisibleMaxValue = maxValue;
                        }
                        else
                        {
                            columnSeries.VisibleMinValue = minValue;
                            columnSeries.VisibleMaxValue = maxValue;
                        }
                    }

                    //计算多线的最大值跟最小值
                    foreach (TrendLineSeries trendLineSeries in myChartPanel.TrendLineSeriesList)
                    {
                        if (trendLineSeries.TrendLinePoints.Count == 0)
                        {
                            continue;
                        }

                        decimal minValue = decimal.MaxValue;
                        decimal maxValue = decimal.MinValue;
                        // The base for overlaid lines is the main candle list's first visible
                        // open. The all-panel pass and the hit test use the same base, so the
                        // ranges and hit boxes line up.
                        decimal orgPrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                        for (int i = firstVisibleRecordIndex - 1; i < lastVisibleRecordIndex; i++)
                        {
                            //找出屏的最大最小值
                            if (trendLineSeries.OriginalPanelName == targetChartPanel.PanelName)
                            {
                                if (isSuperposedState && trendLineSeries.OriginalPanelName == "KLine")
                                {
                                    //如果是叠加的话，走势图的最大最小值跟公式其他的图表没有关系
                                    if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && tMin > (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice)
                                    {
                                        tMin = (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice;
                                    }

                                    if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && tMax < (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice)
                                    {
                                        tMax = (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice;
                                    }
                                }
                                else
                                {
                                    //非叠加
                                    if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && tMin > trendLineSeries.TrendLinePoints[i].Data)
                                    {
                                        tMin = trendLineSeries.TrendLinePoints[i].Data;
                                    }

                                    // Only the upper bound is tested here. decimal.MinValue can
                                    // never be greater than tMax, so a gap marker cannot raise the
                                    // maximum anyway.
                                    if (tMax < trendLineSeries.TrendLinePoints[i].Data)
                                    {
                                        tMax = trendLineSeries.TrendLinePoints[i].Data;
                                    }
                                }

                            }
                            if (isSuperposedState && trendLineSeries.CurrentPanelName == "KLine")
                            {
                                if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && minValue > (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice)
                                {
                                    minValue = (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice;
                                }
                                if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && maxValue < (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice)
                                {
                                    maxValue = (trendLineSeries.TrendLinePoints[i].Data - orgPrice) / orgPrice;
                                }
                            }
                            else
                            {
                                if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && minValue > trendLineSeries.TrendLinePoints[i].Data)
                                {
                                    minValue = trendLineSeries.TrendLinePoints[i].Data;
                                }
                                if (trendLineSeries.TrendLinePoints[i].Data != decimal.MinValue && maxValue < trendLineSeries.TrendLinePoints[i].Data)
                                {
                                    maxValue = trendLineSeries.TrendLinePoints[i].Data;
                                }
                            }

                        }
                        trendLineSeries.VisibleMaxValue = maxValue;
                        trendLineSeries.VisibleMinValue = minValue;
                    }

                    // This assignment sits inside the panel loop, so it runs after each panel. The
                    // value left at the end uses totals from every panel.
                    if (targetChartPanel.PanelName == "Volume")
                    {
                        targetChartPanel.YMinValue = 0 * 10000;
                        // The bars hold the raw volume, so the top is the raw maximum, as the
                        // all-panel overload above sets it.
                        targetChartPanel.YMaxValue = tMax;
                    }
                    else
                    {
                        // For a target other than Volume with no matching series, tMax is still
                        // decimal.MinValue and tMin is still decimal.MaxValue when they are
                        // written.
                        targetChartPanel.YMaxValue = tMax;
                        targetChartPanel.YMinValue = tMin;
                    }
                }
            }
            catch (Exception ex)
            {
                // An error ends the pass partway through. Series scanned before it keep their new
                // ranges, and the rest keep their old ones.
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// 判断当前鼠标是否移动或选中系列中
        /// </summary>
        /// <param name="_currentIndex"></param>
        /// <param name="_mousePoint"></param>
        /// <returns></returns>
        private object JudgeSelectedAndMouseMovedOnSeries(int _currentIndex, Point _mousePoint)
        {
            // Returns the series that was hit, or null. This method never sets IsSelected or
            // IsMousedOn on a series that is hit; it only clears them on series that are missed.
            try
            {
                // Each hit overwrites the one before, so with overlaps the result is the last
                // match in panel order. Within a panel, candles are tested after columns and
                // columns after trend lines, so a candle wins.
                object selectedSeries = null;
                // Outside the visible bars nothing can be hit. The flags are left unchanged in
                // that case.
                if (_currentIndex < firstVisibleRecordIndex || _currentIndex > lastVisibleRecordIndex)
                {
                   // The bound check compares _currentIndex with the visible record indexes as
                   // they stand. The point lists below are then indexed with _currentIndex
                   // unchanged.
                   return selectedSeries;
                }
                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    if (chartPanel.PanelName == "IndicatorMenu")
                    {
                        continue;
                    }
                    // When the mouse is outside a panel's work area, every series on that panel is
                    // cleared, so no hover state is left behind.
                    if (!chartPanel.WorkSpace.Contains(_mousePoint))
                    {
                        foreach (TrendLineSeries chartSeries in chartPanel.TrendLineSeriesList)
                        {
                            chartSeries.IsSelected = false;
                            chartSeries.IsMousedOn = false;
                        }
                        foreach (ColumnSeries chartSeries in chartPanel.ColumnSeriesList)
                        {
                            chartSeries.IsSelected = false;
                            chartSeries.IsMousedOn = false;
                        }

                        foreach (CandleStickSeries chartSeries in chartPanel.CandleStickSeriesList)
                        {
                            chartSeries.IsSelected = false;
                            chartSeries.IsMousedOn = false;
                        }
                        continue;
                    }

                    foreach (TrendLineSeries chartSeries in chartPanel.TrendLineSeriesList)
                    {
                        // A line that is too short or has a gap at this bar is not drawn here. It
                        // is skipped without clearing its flags.
                        if (_currentIndex >= chartSeries.TrendLinePoints.Count || chartSeries.TrendLinePoints[_currentIndex].Data == decimal.MinValue)
                        {
                            continue;
                        }

                        // This is the center of the bar slot. With LeftSpace 50, _currentIndex 11,
                        // firstVisibleRecordIndex 10 and axisSpace 8, it gives 50 + 3 * 8 - 4 =
                        // 70.
                        float xValue = chartPanel.LeftSpace + (_currentIndex + 2 - firstVisibleRecordIndex) * axisSpace - axisSpace / 2; //工作区左边空间+（当前Index-第一个可见的Index+2）*单位面积-面积的一半
                        // yLowValue is this point's pixel Y and yHighValue is the neighbour's.
                        // Despite the names, either can be the smaller, and the rectangle code
                        // below puts them in order.
                        float yLowValue;
                        float yHighValue;

                        // When looking right, the hit box starts at this bar's center and spans
                        // one axisSpace to the next center.
                        float xLeftArea = xValue;
                        decimal currentData = decimal.MinValue;

                        // The value forms follow the drawing. Volume lines are divided by 10^4,
                        // KLine lines in overlay mode become a percent of the main first open, and
                        // other lines stay raw. A moved line is converted with its stored visible
                        // range instead.
                        if (chartSeries.CurrentPanelName == chartSeries.OriginalPanelName)
                        {
                            if (chartSeries.OriginalPanelName == "Volume")
                            {
                                // Volume lines are scaled by 10^4, the same as the volume panel
                                // axis, so the Y value matches what is drawn.
                                currentData = chartSeries.TrendLinePoints[_currentIndex].Data / Convert.ToDecimal(Math.Pow(10, 4)); //坐标转换
                            }
                            else
                            {
                                if (isSuperposedState && chartSeries.CurrentPanelName == "KLine")
                                {
                                    decimal orgPrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                                    currentData = Convert.ToDecimal((chartSeries.TrendLinePoints[_currentIndex].Data - orgPrice)/orgPrice);
                                }
                                else
                                    currentData = Convert.ToDecimal(chartSeries.TrendLinePoints[_currentIndex].Data);
                            }
                        }
                        else
                            currentData = ConvertedValueAtNewPanel(chartSeries.TrendLinePoints[_currentIndex].Data, chartSeries.VisibleMaxValue, chartSeries.VisibleMinValue, chartPanel);
                        // Only the KLine panel can use a log scale. Every other panel maps values
                        // linearly.
                        if (chartPanel.PanelName == "KLine" && isLogCoordinate )
                        {
                            yLowValue = LogCoordinateValueToPanelValue(chartPanel, currentData); //坐标转换后的Y值
                        }
                        else
                        {
                            yLowValue = CoordinateValueToPanelValue(chartPanel, currentData); //坐标转换后的Y值
                        }

                        //一个单位有左边包括右，不包括左所以要减去一个单位的距离
                        if (_mousePoint.X >= xValue)
                        {

                            //取后一个值的Y值
                            if (_currentIndex + 1 < chartSeries.TrendLinePoints.Count)
                            {
                                // The next point is mapped by the same rules as the current one,
                                // so both ends of the segment share one pixel scale.
                                decimal nextValue = decimal.MinValue;
                                if (chartSeries.CurrentPanelName == chartSeries.OriginalPanelName)
                                {
                                    if (chartPanel.PanelName == "Volume")
                                    {
                                        nextValue = Convert.ToDecimal(chartSeries.TrendLinePoints[_currentIndex + 1].Data / Convert.ToDecimal(Math.Pow(10, 4))); //坐标转换
                                    }
                                    else
                                    {
                                        if (isSuperposedState && chartSeries.CurrentPanelName == "KLine")
                                        {
                                            decimal orgPrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                                            nextValue = Convert.ToDecimal((chartSeries.TrendLinePoints[_currentIndex + 1].Data - orgPrice) / orgPrice);
                                        }
                                        else
                                            nextValue = Convert.ToDecimal(chartSeries.TrendLinePoints[_currentIndex + 1].Data);
                                    }
                                }
                                else
                                {
                                    // The neighbour is converted with the same stored range as the
                                    // current point, so both ends land on the same host scale.
                                    nextValue = ConvertedValueAtNewPanel(chartSeries.TrendLinePoints[_currentIndex + 1].Data, chartSeries.VisibleMaxValue, chartSeries.VisibleMinValue, chartPanel);
                                }
                                if (chartPanel.PanelName == "KLine" && isLogCoordinate)
                                {
                                    yHighValue = Convert.ToSingle(LogCoordinateValueToPanelValue(chartPanel, nextValue)); //坐标转换后的Y值
                                }
                                else
                                {
                                    yHighValue = Convert.ToSingle(CoordinateValueToPanelValue(chartPanel, nextValue)); //坐标转换后的Y值
                                }
                            }
                            else
                                yHighValue = yLowValue;
                        }
                        else
                        {
                            // The box moves one slot left so it covers the segment from the
                            // previous point to this one.
                            xLeftArea = xValue - axisSpace;
                            //取前一个值假如为数据无效则不处理
                            if (_currentIndex > 0 && _currentIndex < chartSeries.TrendLinePoints.Count && chartSeries.TrendLinePoints[_currentIndex - 1].Data != decimal.MinValue)
                            {
                                decimal prevValue = decimal.MinValue;
                                if (chartSeries.CurrentPanelName == chartSeries.OriginalPanelName)
                                {
                                    if (chartPanel.PanelName == "Volume")
                                    {
                                        prevValue = Convert.ToDecimal(chartSeries.TrendLinePoints[_currentIndex - 1].Data / Convert.ToDecimal(Math.Pow(10, 4))); //坐标转换
                                    }
                                    else
                                    {
                                        if (isSuperposedState && chartSeries.CurrentPanelName == "KLine")
                                        {
                                            decimal orgPrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                                            prevValue = Convert.ToDecimal((chartSeries.TrendLinePoints[_currentIndex - 1].Data - orgPrice) / orgPrice);
                                        }
                                        else
                                            prevValue = Convert.ToDecimal(chartSeries.TrendLinePoints[_currentIndex - 1].Data);
                                    }
                                }
                                else
                                {
                                    prevValue = ConvertedValueAtNewPanel(chartSeries.TrendLinePoints[_currentIndex - 1].Data, chartSeries.VisibleMaxValue, chartSeries.VisibleMinValue, chartPanel);
                                }
                                if (chartPanel.PanelName == "KLine" && isLogCoordinate)
                                {
                                    // Unlike the next-value branch, the result is rounded to a
                                    // whole pixel here.
                                    yHighValue = Convert.ToInt32(LogCoordinateValueToPanelValue(chartPanel, prevValue)); //坐标转换后的Y值
                                }
                                else
                                {
                                    yHighValue = Convert.ToInt32(CoordinateValueToPanelValue(chartPanel, prevValue)); //坐标转换后的Y值
                                }
                            }
                            else
                                yHighValue = yLowValue;
                        }

                        RectangleF allAreaRectangleF = new RectangleF();
                        // Screen Y grows downward. The box starts at the smaller Y, and its height
                        // is at least 1 pixel so a flat segment can still be hit.
                        if (yHighValue >= yLowValue)
                            allAreaRectangleF = new RectangleF(xLeftArea, yLowValue, axisSpace, (yHighValue - yLowValue) < 1 ? 1 : (yHighValue - yLowValue));
                        else
                            allAreaRectangleF = new RectangleF(xLeftArea, yHighValue, axisSpace, (yLowValue - yHighValue) < 1 ? 1 : (yLowValue - yHighValue));

                        // RectangleF.Contains includes the left and top edges but not the right
                        // and bottom. A mouse exactly one axisSpace right of xLeftArea therefore
                        // falls outside the box.
                        if (allAreaRectangleF.Contains(_mousePoint))
                        {
                            selectedSeries = chartSeries;
                            continue;
                        }

                        chartSeries.IsSelected = false;
                        chartSeries.IsMousedOn = false;
                    }

                    // Columns are hit tested between the zero line and the top of the bar, in
                    // screen pixels.
                    foreach (ColumnSeries chartSeries in chartPanel.ColumnSeriesList)
                    {
                        // Both names end up holding pixel rows, not values. After the swap below,
                        // valueZero holds the bar's top row and lowerValue its bottom row.
                        decimal lowerValue; //图形低的那一端
                        decimal upperValue; //图形高的那一端
                        decimal currentData;
                        decimal valueZero;

                        // A column too short for this bar is skipped without clearing its flags,
                        // as with trend lines.
                        if (_currentIndex >= chartSeries.ColumnPoints.Count)
                        {
                            continue;
                        }
                        // A column on its own panel is placed by its raw value, and the Vol
                        // scaling is applied below. Its zero row always uses the linear mapping,
                        // even on a log KLine panel.
                        if (chartSeries.CurrentPanelName == chartSeries.OriginalPanelName)
                        {
                            currentData = Convert.ToDecimal(chartSeries.ColumnPoints[_currentIndex].Data);
                            // The pixel row of value 0 is the base of every column.
                            valueZero = Convert.ToDecimal(CoordinateValueToPanelValue(chartPanel, 0));
                        }
                        else
                        {
                            // A moved column places both its value and its zero line on the host
                            // panel through its own stored visible range.
                            currentData = ConvertedValueAtNewPanel(chartSeries.ColumnPoints[_currentIndex].Data, chartSeries.VisibleMaxValue, chartSeries.VisibleMinValue, chartPanel);
                            if (chartPanel.PanelName == "KLine" && isLogCoordinate)
                                valueZero = Convert.ToDecimal(LogCoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(0, chartSeries.VisibleMaxValue, chartSeries.VisibleMinValue, chartPanel)));
                            else
                                valueZero = Convert.ToDecimal(CoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(0, chartSeries.VisibleMaxValue, chartSeries.VisibleMinValue, chartPanel)));
                        }
                        if (chartPanel.PanelName == "KLine" && isLogCoordinate)
                        {
                            // For volume on its own panel, the value is scaled by 10^4, the same
                            // as the axis. This uses the linear mapping even when the KLine panel
                            // is on a log scale.
                            if (chartSeries.ColumnName == "Vol" && chartSeries.CurrentPanelName == chartSeries.OriginalPanelName)
                                upperValue = Convert.ToDecimal(CoordinateValueToPanelValue(chartPanel, currentData / Convert.ToDecimal(Math.Pow(10, 4))));
                            else
                                upperValue = Convert.ToDecimal(CoordinateValueToPanelValue(chartPanel, currentData));
                        }
                        else
                        {
                            if (chartSeries.ColumnName == "Vol" && chartSeries.CurrentPanelName == chartSeries.OriginalPanelName)
                                upperValue = Convert.ToDecimal(CoordinateValueToPanelValue(chartPanel, currentData / Convert.ToDecimal(Math.Pow(10, 4))));
                            else
                                upperValue = Convert.ToDecimal(CoordinateValueToPanelValue(chartPanel, currentData));
                        }
                        //大于0时图形位于零轴上方
                        if (currentData > 0)
                        {
                            // With the zero row at 200 and a positive value at row 150, lowerValue
                            // becomes 200 and valueZero becomes 150. A negative value at row 240
                            // leaves valueZero at 200 and sets lowerValue to 240. A value of
                            // exactly 0 gives a bar with no height, which the strict test below
                            // can never hit.
                            lowerValue = valueZero;
                            valueZero = upperValue;
                        }
                        else
                            lowerValue = upperValue;


                        // The bar must reach into the work area. The mouse must lie strictly
                        // between the bar's top and bottom pixels.
                        if (valueZero >= chartPanel.WorkSpace.Top && lowerValue <= chartPanel.WorkSpace.Bottom && _mousePoint.Y < lowerValue && _mousePoint.Y > valueZero)
                        {
                            selectedSeries = chartSeries;
                            continue;
                        }

                        chartSeries.IsSelected = false;
                        chartSeries.IsMousedOn = false;
                    }

                    foreach (CandleStickSeries chartSeries in chartPanel.CandleStickSeriesList)
                    {
                        // A null candle is a bar with no record for an overlaid security. It can
                        // never be hit.
                        if (_currentIndex >= chartSeries.CandleStickPoints.Count || chartSeries.CandleStickPoints[_currentIndex] == null)
                        {
                            continue;
                        }

                     
                        decimal highValue;
                        decimal lowValue;

                        if (chartSeries.CurrentPanelName == chartSeries.OriginalPanelName)
                        {
                            if (!isSuperposedState)
                            {
                                highValue = chartSeries.CandleStickPoints[_currentIndex].HighPrice;
                                lowValue = chartSeries.CandleStickPoints[_currentIndex].LowPrice;
                            }
                            else
                            {
                                // In overlay mode the candle is rebased on the same first non-null
                                // open chosen in the range pass. This keeps the hit box aligned
                                // with the drawn candle.
                                decimal firstVisibleNotNullRecord = chartSeries.CandleStickPoints[chartSeries.FirstVisibleNotNullRecord].OpenPrice;
                                highValue = (chartSeries.CandleStickPoints[_currentIndex].HighPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord;
                                lowValue = (chartSeries.CandleStickPoints[_currentIndex].LowPrice - firstVisibleNotNullRecord) / firstVisibleNotNullRecord;
                            }
                        }
                        else
                        {
                            // A moved candle is converted with the visible range stored by the
                            // range pass, so that pass must have run for the current window.
                            highValue = ConvertedValueAtNewPanel(chartSeries.CandleStickPoints[_currentIndex].HighPrice, chartSeries.VisibleMaxValue,
                                                                 chartSeries.VisibleMinValue, chartPanel);
                            lowValue = ConvertedValueAtNewPanel(chartSeries.CandleStickPoints[_currentIndex].LowPrice, chartSeries.VisibleMaxValue,
                                                                chartSeries.VisibleMinValue, chartPanel);
                        }

                        decimal highPanelValue;
                        decimal lowPanelValue;
                        if (chartPanel.PanelName == "KLine" && isLogCoordinate == true)
                        {
                            highPanelValue = Convert.ToDecimal(LogCoordinateValueToPanelValue(chartPanel, highValue));
                            lowPanelValue = Convert.ToDecimal(LogCoordinateValueToPanelValue(chartPanel, lowValue));
                        }
                        else
                        {
                            highPanelValue = Convert.ToDecimal(CoordinateValueToPanelValue(chartPanel, highValue));
                            lowPanelValue = Convert.ToDecimal(CoordinateValueToPanelValue(chartPanel, lowValue));
                        }

                        // The high maps to the smaller pixel Y and the low to the larger one, so
                        // the hit band is the candle's wick range. The edges are not included.
                        if (highPanelValue > chartPanel.WorkSpace.Top && lowPanelValue < chartPanel.WorkSpace.Bottom && _mousePoint.Y > highPanelValue && _mousePoint.Y < lowPanelValue)
                        {
                            selectedSeries = chartSeries;
                            continue;
                        }

                        // A candle whose band misses the mouse, or which reaches outside the work
                        // area, loses its hover and selection flags.
                        chartSeries.IsMousedOn = false;
                        chartSeries.IsSelected = false;
                    }
                }
                return selectedSeries;
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
                // On error no series is reported, and flags that were already changed stay as they
                // are.
                return null;
            }

        }
    }
}
