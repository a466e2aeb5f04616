/*
 * Paints the text overlays of the K-line chart: the title strip at the top of each chart panel,
 * the row of indicator menu tabs, and the tips that label the cross-hair's place on the time and
 * value axes. Title drawing lays segments out left to right, measuring each string and moving a
 * running x offset so the next segment starts where the last one ended. Per-record values in
 * titles and tips are read at crossCurveIndex, the record under the cross-hair, after it is
 * range-checked against kLines. The menu panel can be repainted on its own through a buffered
 * Graphics under refresh_lock. The axis tip is placed either from the keyboard-selected record or
 * from the mouse point, chosen by isKeyDown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Quote.ChartElement;
using System.Drawing;
using System.Drawing.Drawing2D;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Quote
{
    public partial class NewKLineChart : QuoteChart
    {
        /// <summary>
        /// Draws the title strip of every panel except the indicator menu in one pass. Each strip
        /// gets a separator line at the bottom of the title band, then a panel label, the candle
        /// series names, the column values and the trend line values, each placed after the one
        /// before. Nothing is drawn while kLines is null or empty.
        /// </summary>
        private void DrawTitle(Graphics graphics)
        {
            if (kLines == null || kLines.Count == 0)
            {
                return;
            }
            #region 标题变量声明
            string stateType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
            string strTitle;
            SizeF titleSize = new SizeF();
            strTitle = string.Empty;
            float titleLeftPadding;
            PointF topLineStart;
            PointF topLineEnd;
            string title;
            string kLinePeriodTitle;
            int i;
            string indicatorName;
            #endregion
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                // The menu panel has no title; its tabs are drawn by DrawIndicatorMenuPanel.
                if (chartPanel.PanelName == "IndicatorMenu")
                {
                    continue;
                }
                titleSize = new SizeF();
                strTitle = string.Empty;
                // titleLeftPadding is the running x position. It starts at the work space's left
                // edge and grows by each drawn string's measured width, so segments sit side by
                // side without overlapping.
                titleLeftPadding = chartPanel.WorkSpace.Left;
                // The separator spans the work space TitleHeight below the panel top, which is the
                // bottom of the title band.
                topLineStart = new PointF(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top + chartPanel.TitleHeight);
                topLineEnd = new PointF(chartPanel.WorkSpace.Right, chartPanel.RectPanel.Top + chartPanel.TitleHeight);
                graphics.DrawLine(chartPanel.GridPen, topLineStart, topLineEnd);
                switch (chartPanel.PanelName)
                {
                    case "KLine":
                        // The price panel's label is the name of the current K period.
                        kLinePeriodTitle = KTypeToString(currentKType);
                        titleSize = graphics.MeasureString(kLinePeriodTitle, chartPanel.TitleFont);
                        // Text is centred vertically in the band: a string 12 high in a band 20
                        // high is drawn 4 below the panel top.
                        graphics.DrawString(kLinePeriodTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                        titleLeftPadding += titleSize.Width;
                        break;
                    case "Volume":
                        // With no valid cross-hair index the volume label is left out, but the
                        // series segments below still run.
                        if (crossCurveIndex >= kLines.Count || crossCurveIndex < 0)
                        {
                            break;
                        }
                        strTitle = "总手:";
                        titleSize = graphics.MeasureString(strTitle, chartPanel.TitleFont);
                        // The colour follows the candle under the cross-hair: red when it closed
                        // at or above its open, sky blue otherwise. The brush is stored on the
                        // panel, so stock names drawn later with TitleFontBrush, and later
                        // repaints, keep this colour until it is set again.
                        if (kLines[crossCurveIndex].ClosePrice >= kLines[crossCurveIndex].OpenPrice)
                        {
                            chartPanel.TitleFontBrush = new SolidBrush(Color.Red);
                        }
                        else
                        {
                            chartPanel.TitleFontBrush = new SolidBrush(Color.SkyBlue);
                        }
                        graphics.DrawString(strTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                        titleLeftPadding += titleSize.Width;
                        break;
                    default:
                        #region 除了K线、Volume显示指标名称
                        // Builds the indicator name with its periods. For periods 12, 26 and 9 the
                        // loop gives "MACD(12,26,9,"; the trailing comma is cut and ")" is added,
                        // giving "MACD(12,26,9)". With no periods only the "(" is cut, which
                        // leaves the bare panel name.
                        title = chartPanel.PanelName + "(";
                        for (i = 0; i < chartPanel.Periods.Count; i++)
                        {
                            title = title + Convert.ToString(chartPanel.Periods[i]) + ",";
                        }
                        if (chartPanel.Periods.Count == 0)
                            title = title.Substring(0, title.Length - 1);
                        else
                            title = title.Substring(0, title.Length - 1) + ")";
                        titleSize = graphics.MeasureString(title, chartPanel.TitleFont);
                        graphics.DrawString(title, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                        titleLeftPadding += titleSize.Width;
                        #endregion
                        break;
                }
                // A superposed series is drawn in brackets in its own SeriesColor; any other
                // series is drawn in the panel's title brush.
                foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                {
                    if (!candleStickSeries.IsSuperposed)
                    {
                        titleSize = graphics.MeasureString(candleStickSeries.RelatedStockCodeInfo.StockName, chartPanel.TitleFont);
                        graphics.DrawString(candleStickSeries.RelatedStockCodeInfo.StockName, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                        titleLeftPadding += titleSize.Width;
                    }
                    else
                    {
                        titleSize = graphics.MeasureString("[" + candleStickSeries.RelatedStockCodeInfo.StockName + "]", chartPanel.TitleFont);
                        graphics.DrawString("[" + candleStickSeries.RelatedStockCodeInfo.StockName + "]", chartPanel.TitleFont, new SolidBrush(candleStickSeries.SeriesColor), new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                        titleLeftPadding += titleSize.Width;
                    }
                }
                foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                {
                    indicatorName = columnSeries.ColumnName;
                    // Column values are read at the cross-hair index, so without a valid index
                    // every column series is skipped.
                    if (crossCurveIndex >= kLines.Count || crossCurveIndex < 0)
                        continue;
                    switch (indicatorName)
                    {
                        // The "Vol" column shows the record's total volume, coloured by the
                        // candle's direction in the same way as the volume label.
                        case "Vol":
                            strTitle = Convert.ToString(kLines[crossCurveIndex].TotalVolume);
                            titleSize = graphics.MeasureString(strTitle, chartPanel.TitleFont);
                            if (kLines[crossCurveIndex].ClosePrice >= kLines[crossCurveIndex].OpenPrice)
                            {
                                chartPanel.TitleFontBrush = new SolidBrush(Color.Red);
                            }
                            else
                            {
                                chartPanel.TitleFontBrush = new SolidBrush(Color.SkyBlue);
                            }
                            graphics.DrawString(strTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                            titleLeftPadding += titleSize.Width;
                            break;
                        default:
                            // Any other column shows its value at the cross-hair with two
                            // decimals, red when zero or positive and green when negative.
                            // ColumnPoints must hold an entry at crossCurveIndex, which is only
                            // checked against kLines.Count.
                            strTitle = string.Format("{0:0.00}", columnSeries.ColumnPoints[crossCurveIndex].Data);
                            titleSize = graphics.MeasureString(strTitle, chartPanel.TitleFont);
                            if (columnSeries.ColumnPoints[crossCurveIndex].Data >= 0)
                            {
                                chartPanel.TitleFontBrush = new SolidBrush(Color.Red);
                            }
                            else
                            {
                                chartPanel.TitleFontBrush = new SolidBrush(Color.Green);
                            }
                            graphics.DrawString(strTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                            titleLeftPadding += titleSize.Width;
                            break;
                    }
                }
                // Trend lines add "name:value" segments; when the cross-hair index is out of range
                // they add nothing.
                foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                {
                    indicatorName = trendLineSeries.TrendLineName;
                    if (crossCurveIndex < kLines.Count && crossCurveIndex >= 0)
                    {
                        // A point holding decimal.MinValue has no value at this record and is left
                        // out of the title entirely, name included.
                        if (trendLineSeries.TrendLinePoints[crossCurveIndex].Data != decimal.MinValue)
                        {
                            indicatorName = indicatorName + ":" + string.Format("{0:0.00}", trendLineSeries.TrendLinePoints[crossCurveIndex].Data);
                            titleSize = graphics.MeasureString(indicatorName, chartPanel.TitleFont);
                            // Each trend line's value is drawn in its pen colour, so the text
                            // takes the same colour as the line.
                            graphics.DrawString(indicatorName, chartPanel.TitleFont, new SolidBrush(trendLineSeries.LinePen.Color), new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                            titleLeftPadding += titleSize.Width;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the same title strip for a single panel, with the same segments in the same order
        /// as the all-panels overload. It does not skip the indicator menu panel, so the caller
        /// decides which panel to pass.
        /// </summary>
        private void DrawTitle(Graphics graphics, ChartPanel chartPanel)
        {
            if (kLines == null || kLines.Count == 0)
            {
                return;
            }
            #region 变量声明
            string stateType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
            SizeF titleSize = new SizeF();
            titleSize = new SizeF();
            string strTitle = string.Empty;
            float titleLeftPadding;
            PointF topLineStart;
            PointF topLineEnd;
            string kLinePeriodTitle;
            string title;
            int i;
            string indicatorName;
            #endregion

            // Layout is the same as in the other overload: a separator at the bottom of the title
            // band, then segments laid out left to right from the work space's left edge.
            titleLeftPadding = chartPanel.WorkSpace.Left;
            topLineStart = new PointF(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top + chartPanel.TitleHeight);
            topLineEnd = new PointF(chartPanel.WorkSpace.Right, chartPanel.RectPanel.Top + chartPanel.TitleHeight);
            graphics.DrawLine(chartPanel.GridPen, topLineStart, topLineEnd);
            switch (chartPanel.PanelName)
            {
                case "KLine":
                    kLinePeriodTitle = KTypeToString(currentKType);
                    titleSize = graphics.MeasureString(kLinePeriodTitle, chartPanel.TitleFont);
                    graphics.DrawString(kLinePeriodTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                    titleLeftPadding += titleSize.Width;
                    break;
                case "Volume":
                    if (crossCurveIndex >= kLines.Count || crossCurveIndex < 0)
                    {
                        break;
                    }
                    strTitle = "总手:";
                    titleSize = graphics.MeasureString(strTitle, chartPanel.TitleFont);
                    // As in the other overload, this brush is stored on the panel and stays in use
                    // for later drawing with TitleFontBrush.
                    if (kLines[crossCurveIndex].ClosePrice >= kLines[crossCurveIndex].OpenPrice)
                    {
                        chartPanel.TitleFontBrush = new SolidBrush(Color.Red);
                    }
                    else
                    {
                        chartPanel.TitleFontBrush = new SolidBrush(Color.SkyBlue);
                    }
                    graphics.DrawString(strTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                    titleLeftPadding += titleSize.Width;
                    break;
                default:
                    #region 除了K线、Volume显示指标名称
                    title = chartPanel.PanelName + "(";
                    for (i = 0; i < chartPanel.Periods.Count; i++)
                    {
                        title = title + Convert.ToString(chartPanel.Periods[i]) + ",";
                    }
                    if (chartPanel.Periods.Count == 0)
                        title = title.Substring(0, title.Length - 1);
                    else
                        title = title.Substring(0, title.Length - 1) + ")";
                    titleSize = graphics.MeasureString(title, chartPanel.TitleFont);
                    graphics.DrawString(title, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                    titleLeftPadding += titleSize.Width;
                    #endregion
                    break;
            }
            foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
            {
                titleSize = new SizeF();
                if (!candleStickSeries.IsSuperposed)
                {
                    titleSize = graphics.MeasureString(candleStickSeries.RelatedStockCodeInfo.StockName, chartPanel.TitleFont);
                    graphics.DrawString(candleStickSeries.RelatedStockCodeInfo.StockName, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                    titleLeftPadding += titleSize.Width;
                }
                else
                {
                    titleSize = graphics.MeasureString("[" + candleStickSeries.RelatedStockCodeInfo.StockName + "]", chartPanel.TitleFont);
                    graphics.DrawString("[" + candleStickSeries.RelatedStockCodeInfo.StockName + "]", chartPanel.TitleFont, new SolidBrush(candleStickSeries.SeriesColor), new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                    titleLeftPadding += titleSize.Width;
                }
            }
            foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
            {
                indicatorName = columnSeries.ColumnName;
                // An out-of-range cross-hair index skips every column value, but the names above
                // and the trend line loop below still run.
                if (crossCurveIndex >= kLines.Count || crossCurveIndex < 0)
                    continue;
                switch (indicatorName)
                {
                    case "Vol":
                        strTitle = Convert.ToString(kLines[crossCurveIndex].TotalVolume);
                        titleSize = graphics.MeasureString(strTitle, chartPanel.TitleFont);
                        if (kLines[crossCurveIndex].ClosePrice >= kLines[crossCurveIndex].OpenPrice)
                        {
                            chartPanel.TitleFontBrush = new SolidBrush(Color.Red);
                        }
                        else
                        {
                            chartPanel.TitleFontBrush = new SolidBrush(Color.SkyBlue);
                        }
                        graphics.DrawString(strTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                        titleLeftPadding += titleSize.Width;
                        break;
                    default:
                        strTitle = string.Format("{0:0.00}", columnSeries.ColumnPoints[crossCurveIndex].Data);
                        titleSize = graphics.MeasureString(strTitle, chartPanel.TitleFont);
                        if (columnSeries.ColumnPoints[crossCurveIndex].Data >= 0)
                        {
                            chartPanel.TitleFontBrush = new SolidBrush(Color.Red);
                        }
                        else
                        {
                            chartPanel.TitleFontBrush = new SolidBrush(Color.Green);
                        }
                        graphics.DrawString(strTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush, new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                        titleLeftPadding += titleSize.Width;
                        break;
                }
            }
            foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
            {
                indicatorName = trendLineSeries.TrendLineName;
                if (crossCurveIndex < kLines.Count && crossCurveIndex >= 0)
                {
                    // Points holding decimal.MinValue are left out, name included.
                    if (trendLineSeries.TrendLinePoints[crossCurveIndex].Data != decimal.MinValue)
                    {
                        indicatorName = indicatorName + ":" + string.Format("{0:0.00}", trendLineSeries.TrendLinePoints[crossCurveIndex].Data);
                        titleSize = graphics.MeasureString(indicatorName, chartPanel.TitleFont);
                        graphics.DrawString(indicatorName, chartPanel.TitleFont, new SolidBrush(trendLineSeries.LinePen.Color), new PointF(titleLeftPadding, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - titleSize.Height) / 2));
                        titleLeftPadding += titleSize.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the indicator menu into the given Graphics. It first updates the menu panel and
        /// draws the arrow buttons, then the visible tabs, and draws the selected tab last so it
        /// lies over any neighbour it overlaps. Nothing is drawn unless the chart has at least two
        /// panels, one of them named "IndicatorMenu".
        /// </summary>
        private void DrawIndicatorMenuPanel(Graphics graphics)
        {
            #region

            if (chartPanels.Count < 2 || !chartPanels.ContainsKey("IndicatorMenu"))
            {
                return;
            }
            #endregion
            ChartPanel chartPanel = chartPanels["IndicatorMenu"];
            #region
            UpdateIndicatorMenuPanel(chartPanel);
            foreach (Alnonex.Framework.Quote.ChartElement.UseButton button in indicatorPanelButtons)
            {
                DrawArrowButton(graphics, button);
            }
            #endregion
            UseMenuItem iteratorMenuItem;
            // Tabs before firstVisibleMenuItemIndex are scrolled out and are never drawn.
            for (int i = firstVisibleMenuItemIndex; i < indicatorMenuItems.Count; i++)
            {
                iteratorMenuItem = indicatorMenuItems[i];
                // A tab whose second path point lies past the panel's right edge would run off the
                // panel, so it is skipped. The loop continues rather than stopping, so every later
                // tab is still tested.
                if (iteratorMenuItem.MenuPath.PathPoints[1].X > chartPanel.RectPanel.Right)
                    continue;
                // The selected tab is held back here and drawn after the loop.
                if (iteratorMenuItem.MenuItemID == selectedMenuItemID)
                    continue;
                graphics.DrawPath(iteratorMenuItem.GraphPathPen, iteratorMenuItem.MenuPath);
                // Unselected tabs get a dark grey fill over their region. The label starts
                // overlapWidth to the right of the path's first point.
                graphics.FillRegion(new SolidBrush(Color.DarkGray), iteratorMenuItem.LocationRegion);
                graphics.DrawString(iteratorMenuItem.MenuItemName, indicatorMenuFont, iteratorMenuItem.FontBrush, new PointF(iteratorMenuItem.MenuPath.PathPoints[0].X + overlapWidth, iteratorMenuItem.MenuPath.PathPoints[0].Y));
            }
            // Here selectedMenuItemID is used as an index into indicatorMenuItems, so the tab is
            // drawn only when that index lies inside the list and is not scrolled out. The loop
            // above compares it with MenuItemID, so the two tests agree only when each tab's ID
            // equals its index.
            if (selectedMenuItemID < indicatorMenuItems.Count && selectedMenuItemID >= firstVisibleMenuItemIndex)
            {
                graphics.DrawPath(indicatorMenuItems[selectedMenuItemID].GraphPathPen, indicatorMenuItems[selectedMenuItemID].MenuPath);
                // The selected tab is filled along its whole path with its SelectedBrush instead
                // of the grey region fill.
                graphics.FillPath(indicatorMenuItems[selectedMenuItemID].SelectedBrush, indicatorMenuItems[selectedMenuItemID].MenuPath);
                graphics.DrawString(indicatorMenuItems[selectedMenuItemID].MenuItemName, indicatorMenuFont, indicatorMenuItems[selectedMenuItemID].FontBrush, new PointF(indicatorMenuItems[selectedMenuItemID].MenuPath.PathPoints[0].X + overlapWidth, indicatorMenuItems[selectedMenuItemID].MenuPath.PathPoints[0].Y));
            }
        }

        /// <summary>
        /// Repaints only the indicator menu, outside the normal paint cycle. Under refresh_lock it
        /// draws into a buffer sized to the menu panel's rectangle and renders that buffer onto the
        /// control's surface in one step.
        /// </summary>
        private void DrawIndicatorMenuPanel()
        {
            lock (refresh_lock)
            {
                if (!chartPanels.ContainsKey("IndicatorMenu"))
                {
                    return;
                }
                ChartPanel chartPanel = chartPanels["IndicatorMenu"];
                #region
                BufferedGraphicsContext bufferedGraphicsContext = BufferedGraphicsManager.Current;
                Graphics targetGraphics = CreateGraphics();
                // The buffer covers only the menu panel rectangle, so rendering it leaves the rest
                // of the control as it is.
                BufferedGraphics bufferedGraphics = bufferedGraphicsContext.Allocate(targetGraphics, chartPanel.RectPanel);
                Graphics settingGraphics = bufferedGraphics.Graphics;
                DrawIndicatorMenuPanel(settingGraphics);
                bufferedGraphics.Render();
                #endregion
                // The buffer is allocated for every call and is released once it has been
                // rendered, and so is the Graphics it was allocated against.
                bufferedGraphics.Dispose();
                targetGraphics.Dispose();
            }
        }

        /// <summary>
        /// Draws the two axis tips for the cross-hair: a time label on the horizontal axis and a
        /// value label at the left edge. When isKeyDown is set, both follow the record at
        /// crossCurveIndex; otherwise they follow the mouse point returned by GetCrossCurvePoint.
        /// Nothing is drawn while kLines is null or the index lies outside it.
        /// </summary>
        private void DrawAxisTip(Graphics graphics)
        {
            #region

            if (kLines == null || crossCurveIndex >= kLines.Count || crossCurveIndex < 0)
            {
                return;
            }
            #endregion
            #region DrawHorizontalAxisTip
            if (isKeyDown)
            {
                #region
                string tip = string.Empty;
                // curveCoordinate is the x of the record's centre. LeftSpace 60, axisSpace 10,
                // crossCurveIndex 25 and firstVisibleRecordIndex 20 give 60 + 10 × 6 + 5 = 125.
                int curveCoordinate = Convert.ToInt32(LeftSpace + axisSpace * (crossCurveIndex - firstVisibleRecordIndex + 1) + axisSpace / 2);
                switch (currentKType)
                {
                    case Alnonex.Framework.Communication.KType.Minute:
                    case Alnonex.Framework.Communication.KType.Minute5:
                    case Alnonex.Framework.Communication.KType.Minute15:
                    case Alnonex.Framework.Communication.KType.Minute30:
                    case Alnonex.Framework.Communication.KType.Minute60:
                    case Alnonex.Framework.Communication.KType.Minute120:
                        // Minute periods cut the Time text into pairs of digits, so the text needs
                        // at least ten characters or Substring throws. A Time of 9912345678 gives
                        // "12-34,56:78"; the first two digits are dropped.
                        string strTime = Convert.ToString(kLines[crossCurveIndex].Time);
                        tip = strTime.Substring(2, 2) + "-" + strTime.Substring(4, 2) + "," + strTime.Substring(6, 2) + ":" + strTime.Substring(8, 2);
                        break;
                    case Alnonex.Framework.Communication.KType.Day:
                    case Alnonex.Framework.Communication.KType.Week:
                    case Alnonex.Framework.Communication.KType.Month:
                        // Day, week and month periods show the whole Time followed by
                        // WeekConverter's text for it. Any other period leaves the tip empty.
                        tip = Convert.ToString(kLines[crossCurveIndex].Time) + "," + WeekConverter(kLines[crossCurveIndex].Time);
                        break;
                }
                #endregion
                #region 横坐标显示
                SizeF stringSize = graphics.MeasureString(tip, tipFont);
                RectangleF tipRect;
                // With two panels or fewer the tip sits below the last entry of aidedChartPanels,
                // counting its bottom annotation; otherwise it sits below the second-to-last
                // entry. The box's right edge is at curveCoordinate, so it extends to the left of
                // the record centre.
                if (chartPanels.Count <= 2)
                {
                    tipRect = new RectangleF(new PointF(curveCoordinate - stringSize.Width, aidedChartPanels[aidedChartPanels.Count - 1].WorkSpace.Bottom + aidedChartPanels[aidedChartPanels.Count - 1].BottomAnnotationHeight), new SizeF(stringSize.Width, stringSize.Height));
                }
                else
                {
                    tipRect = new RectangleF(new PointF(curveCoordinate - stringSize.Width, aidedChartPanels[aidedChartPanels.Count - 2].WorkSpace.Bottom + aidedChartPanels[aidedChartPanels.Count - 2].BottomAnnotationHeight), new SizeF(stringSize.Width, stringSize.Height));
                }
                graphics.DrawRectangle(new Pen(tipFontBrush, 0.1f), tipRect.X, tipRect.Y, tipRect.Width, tipRect.Height);
                graphics.FillRectangle(tipBackgroundBrush, tipRect);
                graphics.DrawString(tip, tipFont, tipFontBrush, tipRect);
                #endregion
                #region 纵坐标显示
                string numberString = string.Empty;
                CandleStickSeries candleStickSeries = chartPanels["KLine"].FindCandleStickSeries("KLine");
                // In superposed mode the value is the change against the open of the first visible
                // non-null record. An open of 10 and a close of 11 give 0.1, which {0:P} formats
                // as a percentage of about 10.00%. A zero open makes the decimal division throw
                // DivideByZeroException, and a null point at the cross-hair leaves the text empty.
                if (isSuperposedState)
                {
                    decimal openValue = candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord].OpenPrice;
                    if (candleStickSeries.CandleStickPoints[crossCurveIndex] != null)
                    {
                        decimal tempDecimal = (candleStickSeries.CandleStickPoints[crossCurveIndex].ClosePrice - openValue) / openValue;
                        numberString = string.Format("{0:P}", tempDecimal);
                    }
                }
                else
                {
                    // Otherwise the close is formatted by StockConstInfo.FormatDigitNumber, keyed
                    // by the stock's CodeType written as upper-case hexadecimal.
                    numberString = StockConstInfo.FormatDigitNumber(Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper(), kLines[crossCurveIndex].ClosePrice);
                }
                stringSize = graphics.MeasureString(numberString, tipFont);
                RectangleF numberRect = new RectangleF();
                // The box sits just left of LeftSpace, at the y where the value maps on the price
                // panel. Log scale maps the raw close, linear superposed mode maps the percentage
                // change, and plain linear mode maps the raw close.
                if (isLogCoordinate)
                {
                    numberRect = new RectangleF(new PointF(LeftSpace - stringSize.Width, LogCoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)), new SizeF(stringSize.Width, stringSize.Height));
                }
                else
                {
                    if (isSuperposedState)
                    {
                        decimal openValue = candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord].OpenPrice;
                        if (candleStickSeries.CandleStickPoints[crossCurveIndex] != null)
                        {
                            decimal tempDecimal = (candleStickSeries.CandleStickPoints[crossCurveIndex].ClosePrice - openValue) / openValue;
                            numberRect = new RectangleF(new PointF(LeftSpace - stringSize.Width, CoordinateValueToPanelValue(chartPanels["KLine"], tempDecimal)), new SizeF(stringSize.Width, stringSize.Height));
                        }
                    }
                    else
                    {
                        numberRect = new RectangleF(new PointF(LeftSpace - stringSize.Width, CoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)), new SizeF(stringSize.Width, stringSize.Height));
                    }
                }
                // numberRect keeps zero height when no y was computed, as with a null point in
                // linear superposed mode, and then nothing is drawn.
                if (Math.Abs(numberRect.Height) > Single.Epsilon)
                {
                    graphics.DrawRectangle(new Pen(tipFontBrush, 0.1f), numberRect.X, numberRect.Y, numberRect.Width, numberRect.Height);
                    graphics.FillRectangle(tipBackgroundBrush, numberRect);
                    graphics.DrawString(numberString, tipFont, tipFontBrush, numberRect);
                }
                #endregion
            }
            #endregion
            #region DrawCrossCurveAxisTip
            else
            {
                // A false Value means there is no cross-hair point to label, so both tips are
                // skipped.
                KeyValuePair<Point, bool> mousePoint = GetCrossCurvePoint();
                if (!mousePoint.Value)
                {
                    return;
                }
                string tip = string.Empty;
                string strTime = string.Empty;
                int curveCoordinate = Convert.ToInt32(LeftSpace + axisSpace * (crossCurveIndex - firstVisibleRecordIndex + 1) + axisSpace / 2);
                switch (currentKType)
                {
                    case Alnonex.Framework.Communication.KType.Minute:
                    case Alnonex.Framework.Communication.KType.Minute5:
                    case Alnonex.Framework.Communication.KType.Minute15:
                    case Alnonex.Framework.Communication.KType.Minute30:
                    case Alnonex.Framework.Communication.KType.Minute60:
                    case Alnonex.Framework.Communication.KType.Minute120:
                        // The time label follows the mouse rather than the record centre. With a
                        // centre of 125 and axisSpace 10, a mouse x of 131 is more than half a
                        // slot to the right and shows the next record, 118 is more than half a
                        // slot to the left and shows the previous one, and anything within 5 of
                        // the centre shows the current one.
                        if (mousePoint.Key.X - curveCoordinate > axisSpace / 2)
                        {
                            // The next record is used only while crossCurveIndex + 1 is below
                            // kLines.Count - 1, so at the last two records the current one is
                            // shown instead.
                            if (crossCurveIndex + 1 < kLines.Count - 1)
                            {
                                strTime = Convert.ToString(kLines[crossCurveIndex + 1].Time);
                            }
                            else
                            {
                                strTime = Convert.ToString(kLines[crossCurveIndex].Time);
                            }
                            tip = strTime.Substring(2, 2) + "-" + strTime.Substring(4, 2) + "," + strTime.Substring(6, 2) + ":" + strTime.Substring(8, 2);
                        }
                        else if (mousePoint.Key.X - curveCoordinate <= axisSpace / 2 && (mousePoint.Key.X - curveCoordinate) >= -axisSpace / 2)
                        {
                            strTime = Convert.ToString(kLines[crossCurveIndex].Time);
                            tip = strTime.Substring(2, 2) + "-" + strTime.Substring(4, 2) + "," + strTime.Substring(6, 2) + ":" + strTime.Substring(8, 2);
                        }
                        else
                        {
                            // At the first record there is no previous one, so the current record
                            // is shown.
                            if (crossCurveIndex - 1 >= 0)
                            {
                                strTime = Convert.ToString(kLines[crossCurveIndex - 1].Time);
                            }
                            else
                            {
                                strTime = Convert.ToString(kLines[crossCurveIndex].Time);
                            }
                            tip = strTime.Substring(2, 2) + "-" + strTime.Substring(4, 2) + "," + strTime.Substring(6, 2) + ":" + strTime.Substring(8, 2);
                        }
                        break;
                    case Alnonex.Framework.Communication.KType.Day:
                    case Alnonex.Framework.Communication.KType.Week:
                    case Alnonex.Framework.Communication.KType.Month:
                        if (mousePoint.Key.X - curveCoordinate > axisSpace / 2)
                        {
                            if (crossCurveIndex + 1 < kLines.Count - 1)
                            {
                                tip = Convert.ToString(kLines[crossCurveIndex + 1].Time) + "," + WeekConverter(kLines[crossCurveIndex + 1].Time);
                            }
                            else
                            {
                                tip = Convert.ToString(kLines[crossCurveIndex].Time) + "," + WeekConverter(kLines[crossCurveIndex].Time);
                            }
                        }
                        else if (mousePoint.Key.X - curveCoordinate <= axisSpace / 2 && (mousePoint.Key.X - curveCoordinate) >= -axisSpace / 2)
                        {
                            tip = Convert.ToString(kLines[crossCurveIndex].Time) + "," + WeekConverter(kLines[crossCurveIndex].Time);
                        }
                        else
                        {
                            if (crossCurveIndex - 1 >= 0)
                            {
                                tip = Convert.ToString(kLines[crossCurveIndex - 1].Time) + "," + WeekConverter(kLines[crossCurveIndex - 1].Time);
                            }
                            else
                            {
                                tip = Convert.ToString(kLines[crossCurveIndex].Time) + "," + WeekConverter(kLines[crossCurveIndex].Time);
                            }
                        }
                        break;
                }
                #region 横坐标显示
                SizeF stringSize = graphics.MeasureString(tip, tipFont);
                RectangleF tipRect;
                // Here the entry of aidedChartPanels is indexed by chartPanels.Count, so
                // aidedChartPanels must have at least that many entries. The box's right edge is
                // at the mouse x.
                if (chartPanels.Count <= 2)
                {
                    tipRect = new RectangleF(new PointF(mousePoint.Key.X - stringSize.Width, aidedChartPanels[chartPanels.Count - 1].WorkSpace.Bottom + aidedChartPanels[chartPanels.Count - 1].BottomAnnotationHeight), new SizeF(stringSize.Width, stringSize.Height));
                }
                else
                {
                    tipRect = new RectangleF(new PointF(mousePoint.Key.X - stringSize.Width, aidedChartPanels[chartPanels.Count - 2].WorkSpace.Bottom + aidedChartPanels[chartPanels.Count - 2].BottomAnnotationHeight), new SizeF(stringSize.Width, stringSize.Height));
                }
                graphics.DrawRectangle(new Pen(tipFontBrush, 0.1f), tipRect.X, tipRect.Y, tipRect.Width, tipRect.Height);
                graphics.FillRectangle(tipBackgroundBrush, tipRect);
                graphics.DrawString(tip, tipFont, tipFontBrush, tipRect);
                #endregion
                #region 指标纵坐标
                string numberString = string.Empty;
                // The value is read back from the mouse y and depends on the panel under it. The
                // price panel gives a percentage in superposed mode, otherwise a price through the
                // log or linear reverse mapping. Volume is rounded to a whole number by
                // Convert.ToInt32, and any other panel shows two decimals.
                if (GetChartPanelName(mousePoint.Key.Y) == "KLine")
                {
                    if (isSuperposedState)
                    {
                        numberString = string.Format("{0:P}", PanelValueToCoordinateValue(mousePoint.Key.Y));
                    }
                    else if (isLogCoordinate)
                    {
                        numberString = StockConstInfo.FormatDigitNumber(Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper(), PanelValueToLogCoordinateValue(mousePoint.Key.Y));
                    }
                    else
                    {
                        numberString = StockConstInfo.FormatDigitNumber(Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper(), PanelValueToCoordinateValue(mousePoint.Key.Y));
                    }
                }
                else if (GetChartPanelName(mousePoint.Key.Y) == "Volume")
                {
                    numberString = Convert.ToString(Convert.ToInt32(PanelValueToCoordinateValue(mousePoint.Key.Y)));
                }
                else
                {
                    numberString = string.Format("{0:0.00}", PanelValueToCoordinateValue(mousePoint.Key.Y));
                }
                stringSize = graphics.MeasureString(numberString, tipFont);
                // The value box sits left of LeftSpace, with its top at the mouse y.
                RectangleF numberRect = new RectangleF(LeftSpace - stringSize.Width, mousePoint.Key.Y, stringSize.Width, stringSize.Height);
                graphics.DrawRectangle(new Pen(tipFontBrush, 0.1f), numberRect.X, numberRect.Y, numberRect.Width, numberRect.Height);
                graphics.FillRectangle(tipBackgroundBrush, numberRect);
                graphics.DrawString(numberString, tipFont, tipFontBrush, numberRect);
                #endregion
            }
            #endregion
        }
    }
}
