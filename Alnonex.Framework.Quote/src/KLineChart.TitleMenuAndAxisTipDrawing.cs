/*
 * Draws the text overlays of a candlestick chart: the title strip of each panel, the tab-style
 * indicator menu at the bottom, and the value tips beside the crosshair on both axes. The title
 * code lays strings out left to right from the panel's WorkSpace.Left. A running x cursor moves on
 * by each string's measured width, and the values come from crossCurveIndex, the bar under the
 * crosshair; the axis-tip code reads the same index. The parameterless DrawIndicatorMenuPanel
 * locks aw, double-buffers the menu panel's rectangle, clears it and calls the Graphics overload,
 * which calls UpdateIndicatorMenuPanel before it draws buttons and tabs. DrawAxisTip has two
 * modes: in keyboard mode tip positions come from the bar index, and in pointer mode they come
 * from the crosshair point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Quote
{
    public partial class KLineChart : QuoteChart
    {
        /// <summary>
        /// 绘制标题
        /// </summary>
        /// <param name="graphics">绘图图层</param>
        private void DrawTitle(Graphics graphics)
        {
            // Every branch below indexes kLines, so with no bars there is nothing to label and the
            // method returns before drawing anything.
            if (kLines == null || kLines.Count == 0) return;

            // Each panel gets its own title strip, and the x cursor, text size and subtitle start
            // fresh for every panel.
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                // The indicator menu panel has no title strip; DrawIndicatorMenuPanel draws its
                // contents.
                if (chartPanel.PanelName == "IndicatorMenu") continue;

                SizeF textSize = new SizeF();
                string subTitle = string.Empty;
                // Each piece of text is drawn at this x and then advances it by its measured
                // width, so titles, names and values sit next to each other in a single row.
                float xPosition = chartPanel.WorkSpace.Left;

                // The separator runs along the bottom edge of the title strip, at RectPanel.Top +
                // TitleHeight, across the full workspace width.
                PointF upLinePos = new PointF(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top + chartPanel.TitleHeight);
                PointF downLinePos = new PointF(chartPanel.WorkSpace.Right, chartPanel.RectPanel.Top + chartPanel.TitleHeight);
                graphics.DrawLine(chartPanel.GridPen, upLinePos, downLinePos);//先画顶上那条线

                switch (chartPanel.PanelName)
                {
                    case "KLine":
                        {
                            //绘制K线的标题，以K线类型为主
                            string mainTitle = KTypeToString(currentKType);
                            // The vertical offset (TitleHeight - text height) / 2 centers text in
                            // the strip; with TitleHeight 20 and a 14 px text height the text
                            // starts 3 px below the panel top.
                            textSize = graphics.MeasureString(mainTitle, chartPanel.TitleFont);
                            graphics.DrawString(mainTitle, chartPanel.TitleFont, solidBrush12,
                                new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                            xPosition += textSize.Width;
                        }
                        break;
                    // The volume label appears only when the crosshair index is a valid bar. Its
                    // colour follows the bar's direction: close >= open uses solidBrush15,
                    // anything lower uses solidBrush3.
                    case "Volume":
                        {
                            //绘制量的标题
                            if (this.crossCurveIndex < kLines.Count && this.crossCurveIndex >= 0)
                            {
                                subTitle = "总量:";
                                textSize = graphics.MeasureString(subTitle, chartPanel.TitleFont);
                                // The chosen brush is stored on the panel's TitleFontBrush, so it
                                // stays on the panel after this method and later text drawn with
                                // that property uses it.
                                if (kLines[crossCurveIndex].ClosePrice >= kLines[crossCurveIndex].OpenPrice)
                                    chartPanel.TitleFontBrush = solidBrush15;
                                else
                                    chartPanel.TitleFontBrush = solidBrush3;
                                graphics.DrawString(subTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush,
                                    new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                                xPosition += textSize.Width;
                            }
                        }
                        break;
                    default:
                        {
                            //绘制其他的标题
                            string appendTitle = chartPanel.PanelName + "(";
                            for (int i = 0; i < chartPanel.Periods.Count; i++)
                            {
                                appendTitle += Convert.ToString(chartPanel.Periods[i]) + ",";
                            }
                            if (chartPanel.Periods.Count == 0)
                                appendTitle = appendTitle.Substring(0, appendTitle.Length - 1);
                            else
                                appendTitle = appendTitle.Substring(0, appendTitle.Length - 1) + ")";
                            textSize = graphics.MeasureString(appendTitle, chartPanel.TitleFont);
                            graphics.DrawString(appendTitle, chartPanel.TitleFont, solidBrush8,
                                    new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                            xPosition += textSize.Width;
                        }
                        break;
                }
                //绘制其他的K线存储器数值到标题
                foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                {
                    if (!candleStickSeries.IsSuperposed)
                    {
                        textSize = graphics.MeasureString(candleStickSeries.RelatedStockCodeInfo.StockName, chartPanel.TitleFont);
                        graphics.DrawString(candleStickSeries.RelatedStockCodeInfo.StockName, chartPanel.TitleFont, solidBrush12,
                             new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                        xPosition += textSize.Width;
                    }
                    else
                    {
                        textSize = graphics.MeasureString("[" + candleStickSeries.RelatedStockCodeInfo.StockName + "]", chartPanel.TitleFont);
                        graphics.DrawString("[" + candleStickSeries.RelatedStockCodeInfo.StockName + "]", chartPanel.TitleFont, solidBrush12,
                             new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                        xPosition += textSize.Width;
                    }
                }

                //绘制列图的标题: 比如：MACD指标中的DIFF
                foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                {
                    // The column name is compared as a string, and only "Vol" gets special
                    // handling.
                    string firstColumnName = columnSeries.ColumnName.ToString();

                    // The crosshair index is the same for every series, so once it is out of
                    // range, break skips all remaining column series of this panel at once.
                    if (this.crossCurveIndex >= kLines.Count || this.crossCurveIndex < 0)
                    {
                        break;
                    }
                    switch (firstColumnName)
                    {
                        // For the volume column the text is the bar's own TotalVolume, not the
                        // series point, and it is coloured by the bar's direction in the same way
                        // as the volume label.
                        case "Vol"://对量要进行特殊处理
                            {
                                subTitle = Convert.ToString(kLines[crossCurveIndex].TotalVolume);
                                textSize = graphics.MeasureString(subTitle, chartPanel.TitleFont);
                                if (kLines[crossCurveIndex].ClosePrice >= kLines[crossCurveIndex].OpenPrice)
                                    chartPanel.TitleFontBrush = solidBrush15;
                                else
                                    chartPanel.TitleFontBrush = solidBrush3;
                            }
                            break;
                        default:
                            {
                                // Other columns show the point at the crosshair index to two
                                // decimals and are coloured by sign: values >= 0 use solidBrush6
                                // and negative values use solidBrush7, so -0.1234 shows as "-0.12"
                                // in solidBrush7. ColumnPoints is indexed with the kLines index,
                                // so the series must be as long as kLines.
                                subTitle = string.Format("{0:0.00}", columnSeries.ColumnPoints[crossCurveIndex].Data);
                                textSize = graphics.MeasureString(subTitle, chartPanel.TitleFont);
                                if (columnSeries.ColumnPoints[crossCurveIndex].Data >= 0)
                                    chartPanel.TitleFontBrush = solidBrush6;
                                else
                                    chartPanel.TitleFontBrush = solidBrush7;
                            }
                            break;
                    }

                    // The brush was just assigned in one of the two branches above, so the value
                    // and its colour always match.
                    graphics.DrawString(subTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush,
                        new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                    xPosition += textSize.Width;
                }

                //绘制折线图的标题:比如：KDJ指标中的K、均线指标中的MA
                foreach (TrendLineSeries trendLine in chartPanel.TrendLineSeriesList)
                {
                    string firstSubName = trendLine.TrendLineName.ToString();

                    //绘制标题

                    if (!(this.crossCurveIndex < kLines.Count && this.crossCurveIndex >= 0)
                        || trendLine.TrendLinePoints[crossCurveIndex].Data == Decimal.MinValue)
                    {
                        continue;
                    }
                    // The label reads "Name:value" to two decimals, for example "MA5:12.35".
                    firstSubName = firstSubName + ":" + string.Format("{0:0.00}", trendLine.TrendLinePoints[crossCurveIndex].Data);
                    textSize = graphics.MeasureString(firstSubName, chartPanel.TitleFont);
                    // A temporary brush in the line's pen colour ties the label to its line; it is
                    // created per label and disposed right after drawing.
                    SolidBrush penBrush = new SolidBrush(trendLine.LinePen.Color);
                    graphics.DrawString(firstSubName, chartPanel.TitleFont, penBrush,
                        new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                    penBrush.Dispose();
                    xPosition += textSize.Width;
                }
            }
        }

        /// <summary>
        /// 绘制标题
        /// </summary>
        /// <param name="graphics">绘图上下文</param>
        /// <param name="chartPanel">绘制的Panel区域</param>
        private void DrawTitle(Graphics graphics, ChartPanel chartPanel)
        {
            // Draws the title strip of a single panel with the same left-to-right layout as the
            // all-panel overload. It has no menu-panel check and uses different brushes: up bars
            // use solidBrush6, the default title uses the panel's TitleFontBrush, and superposed
            // stock names use the series colour.
            if (kLines == null || kLines.Count == 0) return;

            SizeF textSize = new SizeF();
            string subTitle = string.Empty;
            float xPosition = chartPanel.WorkSpace.Left;

            PointF upLinePos = new PointF(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top + chartPanel.TitleHeight);
            PointF downLinePos = new PointF(chartPanel.WorkSpace.Width, chartPanel.RectPanel.Top + chartPanel.TitleHeight);
            graphics.DrawLine(chartPanel.GridPen, upLinePos, downLinePos);//先画顶上那条线

            switch (chartPanel.PanelName)//有些panel要根据panel的种类绘制标题
            {
                case "KLine":
                    {

                        //绘制K线的标题，以K线类型为主
                        string mainTitle = KTypeToString(currentKType);
                        textSize = graphics.MeasureString(mainTitle, chartPanel.TitleFont);
                        graphics.DrawString(mainTitle, chartPanel.TitleFont, solidBrush12,
                            new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                        xPosition += textSize
                            .Width;
                    }
                    break;
                case "Volume":
                    {
                        //绘制量的标题
                        if (this.crossCurveIndex < kLines.Count && this.crossCurveIndex >= 0)
                        {
                            subTitle = "总量:";
                            textSize = graphics.MeasureString(subTitle, chartPanel.TitleFont);
                            // This overload stores solidBrush6 for bars with close >= open and
                            // solidBrush3 otherwise, again by writing to the panel's
                            // TitleFontBrush.
                            if (kLines[crossCurveIndex].ClosePrice >= kLines[crossCurveIndex].OpenPrice)
                                chartPanel.TitleFontBrush = solidBrush6;
                            else
                                chartPanel.TitleFontBrush = solidBrush3;
                            graphics.DrawString(subTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush,
                                new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                            xPosition += textSize.Width;
                        }
                    }
                    break;
                default:
                    {
                        //绘制其他的标题
                        string appendTitle = chartPanel.PanelName + "(";
                        for (int i = 0; i < chartPanel.Periods.Count; i++)
                        {
                            appendTitle += Convert.ToString(chartPanel.Periods[i]) + ",";
                        }
                        if (chartPanel.Periods.Count == 0)
                            appendTitle = appendTitle.Substring(0, appendTitle.Length - 1);
                        else
                            appendTitle = appendTitle.Substring(0, appendTitle.Length - 1) + ")";
                        textSize = graphics.MeasureString(appendTitle, chartPanel.TitleFont);
                        // The title is drawn with whatever brush is currently stored on the panel,
                        // which may be one set earlier by a value colour.
                        graphics.DrawString(appendTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush,
                                new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                        xPosition += textSize.Width;
                    }
                    break;
            }
            //绘制其他的K线存储器数值到标题
            foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
            {
                // The size is reset per series, but both branches measure again before it is used.
                textSize = new SizeF();
                if (!candleStickSeries.IsSuperposed)
                {
                    textSize = graphics.MeasureString(candleStickSeries.RelatedStockCodeInfo.StockName, chartPanel.TitleFont);
                    // A non-superposed name uses the panel's current TitleFontBrush.
                    graphics.DrawString(candleStickSeries.RelatedStockCodeInfo.StockName, chartPanel.TitleFont, chartPanel.TitleFontBrush,
                         new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                    xPosition += textSize.Width;
                }
                else
                {
                    textSize = graphics.MeasureString("[" + candleStickSeries.RelatedStockCodeInfo.StockName + "]", chartPanel.TitleFont);
                    // A superposed name is drawn in the series' own SeriesColor through a
                    // temporary brush, which is disposed once the text is drawn.
                    SolidBrush penBrush = new SolidBrush(candleStickSeries.SeriesColor);
                    graphics.DrawString("[" + candleStickSeries.RelatedStockCodeInfo.StockName + "]", chartPanel.TitleFont, penBrush,
                         new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                    penBrush.Dispose();
                    xPosition += textSize.Width;
                }
            }

            //绘制列图的标题: 比如：MACD指标中的DIFF
            foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
            {
                string firstColumnName = columnSeries.ColumnName.ToString();

                // With an invalid crosshair index, no column value can be shown, so the loop stops
                // for the whole panel.
                if (this.crossCurveIndex >= kLines.Count || this.crossCurveIndex < 0)
                {
                    break;
                }
                switch (firstColumnName)
                {
                    // Volume shows the bar's TotalVolume and is coloured by whether the bar closed
                    // at or above its open.
                    case "Vol"://对量要进行特殊处理
                        {
                            subTitle = Convert.ToString(kLines[crossCurveIndex].TotalVolume);
                            textSize = graphics.MeasureString(subTitle, chartPanel.TitleFont);
                            if (kLines[crossCurveIndex].ClosePrice >= kLines[crossCurveIndex].OpenPrice)
                            {
                                chartPanel.TitleFontBrush = solidBrush6;
                            }
                            else
                            {
                                chartPanel.TitleFontBrush = solidBrush3;
                            }
                        }
                        break;
                    default:
                        {
                            // Other column values are formatted to two decimals and coloured by
                            // sign, non-negative with solidBrush6 and negative with solidBrush7.
                            subTitle = string.Format("{0:0.00}", columnSeries.ColumnPoints[crossCurveIndex].Data);
                            textSize = graphics.MeasureString(subTitle, chartPanel.TitleFont);
                            if (columnSeries.ColumnPoints[crossCurveIndex].Data >= 0)
                            {
                                chartPanel.TitleFontBrush = solidBrush6;
                            }
                            else
                            {
                                chartPanel.TitleFontBrush = solidBrush7;
                            }
                        }
                        break;
                }

                graphics.DrawString(subTitle, chartPanel.TitleFont, chartPanel.TitleFontBrush,
                    new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                xPosition += textSize.Width;

            }

            //绘制折线图的标题:比如：KDJ指标中的K、均线指标中的MA
            foreach (TrendLineSeries trendLine in chartPanel.TrendLineSeriesList)
            {
                string firstSubName = trendLine.TrendLineName.ToString();

                //绘制标题

                if (!(this.crossCurveIndex < kLines.Count && this.crossCurveIndex >= 0)
                    || trendLine.TrendLinePoints[crossCurveIndex].Data == Decimal.MinValue)
                {
                    continue;
                }
                firstSubName = firstSubName + ":" + string.Format("{0:0.00}", trendLine.TrendLinePoints[crossCurveIndex].Data);
                textSize = graphics.MeasureString(firstSubName, chartPanel.TitleFont);
                // The label is drawn in the line's own colour through a short-lived brush, which
                // is disposed straight after use.
                SolidBrush penBrush = new SolidBrush(trendLine.LinePen.Color);
                graphics.DrawString(firstSubName, chartPanel.TitleFont, penBrush,
                    new PointF(xPosition, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - textSize.Height) / 2));
                penBrush.Dispose();
                xPosition += textSize.Width;
            }
        }

        /// <summary>
        /// 绘制下方的指标菜单
        /// </summary>
        /// <param name="graphics">绘图图层</param>
        private void DrawIndicatorMenuPanel(System.Drawing.Graphics graphics)
        {
            // The menu needs at least two panels and a panel named "IndicatorMenu"; otherwise
            // nothing is drawn.
            if (chartPanels.Count < 2 || !chartPanels.ContainsKey("IndicatorMenu")) return;
            ChartPanel menuPanel = chartPanels["IndicatorMenu"];
            //先画边框
            graphics.DrawRectangle(penMenuBorderInner, new Rectangle(new Point(menuPanel.WorkSpace.X + 2,
                                                            menuPanel.WorkSpace.Y + menuPanel.WorkSpace.Height - 24),
                                                            new Size(menuPanel.WorkSpace.Width - 2, 24)));
            // The menu bar takes the bottom 24 to 25 px of the menu workspace: the inner border is
            // 24 high and sits 24 px above the bottom, the outer border is one pixel further out,
            // and the fill then covers the inside in solidBrush4.
            graphics.DrawRectangle(penMenuBorderOuter, new Rectangle(new Point(menuPanel.WorkSpace.X + 1,
                                                            menuPanel.WorkSpace.Y + menuPanel.WorkSpace.Height - 25),
                                                            new Size(menuPanel.WorkSpace.Width - 1, 25)));
            //填充边框内，为了显示选中项
            graphics.FillRectangle(solidBrush4, new Rectangle(new Point(menuPanel.WorkSpace.X + 1, menuPanel.WorkSpace.Y + menuPanel.WorkSpace.Height - 24),
                                                            new Size(menuPanel.WorkSpace.Width, 24)));
            //定位按钮
            this.UpdateIndicatorMenuPanel(menuPanel);
            //先画滚动按钮
            foreach (UseButton button in indicatorPanelButtons)
                this.DrawArrowButton(graphics, button);

            //再画菜单项
            SizeF textSize;
            // Tabs before firstVisibleMenuItemIndex are scrolled off and are not drawn. A tab is
            // also skipped when its second path point lies right of the panel's right edge, or
            // when it is the selected tab, which is drawn last so it sits on top.
            for (int i = firstVisibleMenuItemIndex; i < indicatorMenuItems.Count; i++)
            {
                UseMenuItem item = indicatorMenuItems[i];
                // Each tab's text is measured on a separate Graphics from CreateGraphics, which
                // the using block disposes after each measurement.
                using (Graphics measureGraphics = this.CreateGraphics())
                    textSize = measureGraphics.MeasureString(item.MenuItemName, indicatorMenuFont);
                //当当前绘制的菜单项横坐标大于菜单右边界时不绘制，同时如果菜单项被选中也不绘制
                if (item.MenuPath.PathPoints[1].X > menuPanel.RectPanel.Right || item.MenuItemID == this.selectedMenuItemID)
                    continue;
                // A normal tab is drawn in layers: outline path, region fill in solidBrush4, outer
                // path, then text in solidBrush13.
                graphics.DrawPath(item.GraphPathPen, item.MenuPath);
                graphics.FillRegion(solidBrush4, item.LocationRegion);
                graphics.DrawPath(item.GraphPathPenOut, item.MenuPathOut);
                // The text is centred in a 45 px wide tab: x = tab left + (45 - text width) / 2,
                // so a 25 px label starts 10 px in, and it sits 4 px below the tab top.
                graphics.DrawString(item.MenuItemName, indicatorMenuFont, solidBrush13, new PointF(item.MenuPath.PathPoints[0].X + (45 - textSize.Width) / 2,
                                                                                                     item.MenuPath.PathPoints[0].Y + 4));
            }
            //再画已选中菜单项
            if (this.selectedMenuItemID < indicatorMenuItems.Count && this.selectedMenuItemID >= this.firstVisibleMenuItemIndex)
            {
                // The selected tab is drawn only when selectedMenuItemID is a valid index into
                // indicatorMenuItems and has not scrolled off to the left. It gets its own
                // SelectedBrush fill, solidBrush9 text and no outer path.
                using (Graphics measureGraphics = this.CreateGraphics())
                    textSize = measureGraphics.MeasureString(indicatorMenuItems[selectedMenuItemID].MenuItemName, indicatorMenuFont);
                graphics.DrawPath(indicatorMenuItems[selectedMenuItemID].GraphPathPen, indicatorMenuItems[selectedMenuItemID].MenuPath);
                graphics.FillRegion(indicatorMenuItems[selectedMenuItemID].SelectedBrush, indicatorMenuItems[selectedMenuItemID].LocationRegion);
                graphics.DrawString(indicatorMenuItems[selectedMenuItemID].MenuItemName, indicatorMenuFont, solidBrush9,
                    new PointF(indicatorMenuItems[selectedMenuItemID].MenuPath.PathPoints[0].X + (45 - textSize.Width) / 2, indicatorMenuItems[selectedMenuItemID].MenuPath.PathPoints[0].Y + 4));
            }
        }

        /// <summary>
        /// 绘制下方的指标菜单
        /// </summary>
        private void DrawIndicatorMenuPanel()
        {
            // The lock on aw keeps this repaint from running at the same time as any other code
            // that locks aw.
            lock (aw)
            {
                if (!chartPanels.ContainsKey("IndicatorMenu"))
                    return;

                ChartPanel indicatorMenuPanel = chartPanels["IndicatorMenu"];

                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                // The buffer covers only the menu panel's rectangle on _graphics, so the menu can
                // be repainted alone. Drawing goes into the buffer first and then reaches the
                // screen in a single step.
                BufferedGraphics myBuffer = currentContext.Allocate(_graphics, indicatorMenuPanel.RectPanel);
                Graphics bg = myBuffer.Graphics;
                {
                    // The buffer is cleared to the dark background colour (18, 18, 18) before the
                    // menu is drawn into it.
                    Color bgColor = Color.FromArgb(18, 18, 18);
                    myBuffer.Graphics.Clear(bgColor);
                    DrawIndicatorMenuPanel(bg);
                }
                // Render copies the buffer to _graphics. The buffer is allocated on every call, so
                // it is disposed right after.
                myBuffer.Render();
                myBuffer.Dispose();
            }
        }

        /// <summary>
        /// 在横坐标处的提示文本绘制
        /// </summary>
        /// <param name="graphics">绘制提示文本的上下文</param>
        private void DrawAxisTip(Graphics graphics)
        {
            // Both modes index kLines with crossCurveIndex, so the method returns when there are
            // no bars or the index is outside them.
            if (kLines == null || crossCurveIndex >= kLines.Count || crossCurveIndex < 0)
                return;

            // In keyboard mode the tips follow the selected bar rather than the pointer.
            if (isKeyDown)//当前键盘按下
            {
                // The bar's centre x is LeftSpace + axisSpace * (index - firstVisibleRecordIndex +
                // 1) + axisSpace / 2; with LeftSpace 60, axisSpace 8, index 15 and first visible
                // 10, that is 60 + 48 + 4 = 112.
                string washInfo = string.Empty;
                //根据坐标数值和每个数据点像素数计算横坐标的位置
                int xFactor = Convert.ToInt32(LeftSpace + axisSpace * (this.crossCurveIndex - this.firstVisibleRecordIndex + 1) + axisSpace / 2);
                //-------绘制横坐标裁决线-------
                switch (this.currentKType)
                {
                    // For types 2 to 5, characters 4-5, 6-7, 8-9 and 10-11 of Time's decimal
                    // string become "aa-bb,cc:dd", so the string needs at least 12 characters;
                    // "000012345678" gives "12-34,56:78". For any type not listed here, washInfo
                    // stays empty.
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        {
                            //分时
                            string timeStr = Convert.ToString(kLines[crossCurveIndex].Time);
                            washInfo = timeStr.Substring(4, 2) + "-" + timeStr.Substring(6, 2) + "," + timeStr.Substring(8, 2) + ":" + timeStr.Substring(10, 2);
                        }
                        break;
                    // For types 6 to 8 the tip is the whole Time value, a comma, then
                    // WeekConverter's text for the same value.
                    case 6:
                    case 7:
                    case 8:
                        {
                            washInfo = Convert.ToString(kLines[crossCurveIndex].Time) + "," + WeekConverter(kLines[crossCurveIndex].Time);
                        }
                        break;
                }
                SizeF textSize = graphics.MeasureString(washInfo, tipFont);
                //定位到横坐标裁决线处，并翻译成矩形
                RectangleF xBlocks;
                // With more than two panels the tip sits under the second-to-last aided panel,
                // otherwise under the last one. Its top is at the panel's WorkSpace.Bottom plus
                // BottomAnnotationHeight, and its right edge is at the bar centre.
                if (chartPanels.Count > 2)
                    xBlocks = new RectangleF(new PointF(xFactor - textSize.Width, aidedChartPanels[aidedChartPanels.Count - 2].WorkSpace.Bottom + aidedChartPanels[aidedChartPanels.Count - 2].BottomAnnotationHeight),
                                                        new SizeF(textSize.Width, textSize.Height));
                else
                    xBlocks = new RectangleF(new PointF(xFactor - textSize.Width, aidedChartPanels[aidedChartPanels.Count - 1].WorkSpace.Bottom + aidedChartPanels[aidedChartPanels.Count - 1].BottomAnnotationHeight),
                                                        new SizeF(textSize.Width, textSize.Height));
                // Each tip is drawn as a border in pen4, a fill in solidBrush11 and text in
                // tipFontBrush, all in the same rectangle.
                graphics.DrawRectangle(pen4, xBlocks.X, xBlocks.Y, xBlocks.Width, xBlocks.Height);
                graphics.FillRectangle(solidBrush11, xBlocks);
                graphics.DrawString(washInfo, tipFont, tipFontBrush, xBlocks);

                //-------绘制竖坐标裁决线-------
                washInfo = string.Empty;
                //绘制K线主面板-------------------------------------------
                CandleStickSeries kLineSeries = chartPanels["KLine"].FindCandleStickSeries("KLine");
                // In superposed state the y tip shows the change from the open of the first
                // visible non-null bar: (close - baseOpen) / baseOpen, formatted as a percentage.
                // A base of 10.00 and a close of 10.50 give 0.05, shown as about 5.00 % depending
                // on culture. A null point leaves the text empty.
                if (isSuperposedState)//叠加状态下显示涨跌幅
                {
                    // FirstVisibleNotNullRecord selects the base bar, so every percentage is
                    // measured against the start of the visible range.
                    decimal baseOpenPrice = kLineSeries.CandleStickPoints[kLineSeries.FirstVisibleNotNullRecord].OpenPrice;
                    if (kLineSeries.CandleStickPoints[crossCurveIndex] != null)
                    {
                        decimal changeRate = (kLineSeries.CandleStickPoints[crossCurveIndex].ClosePrice - baseOpenPrice) / baseOpenPrice;
                        washInfo = string.Format("{0:P}", changeRate);
                    }
                }
                else
                    washInfo = Alnonex.Framework.Quote.StockInfo.StockConstInfo.FormatDigitNumber(Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper(), kLines[crossCurveIndex].ClosePrice);
                // Without superposition, the close is formatted by FormatDigitNumber using the
                // upper-cased code type, so the number of decimals follows the instrument.
                textSize = graphics.MeasureString(washInfo, tipFont);
                RectangleF yBlocks = new RectangleF();
                // The tip's y comes from the main panel's mapping: a log scale maps the close
                // through LogCoordinateValueToPanelValue, superposed state maps the change rate,
                // and otherwise the close is mapped linearly. In every case the box's right edge
                // is at LeftSpace.
                if (isLogCoordinate)//是否为对数坐标
                    yBlocks = new RectangleF(new PointF(LeftSpace - textSize.Width, LogCoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)),
                                                                new SizeF(textSize.Width, textSize.Height));
                else if (isSuperposedState)
                {
                    decimal baseOpenPrice = kLineSeries.CandleStickPoints[kLineSeries.FirstVisibleNotNullRecord].OpenPrice;
                    if (kLineSeries.CandleStickPoints[crossCurveIndex] != null)
                    {
                        decimal changeRate = (kLineSeries.CandleStickPoints[crossCurveIndex].ClosePrice - baseOpenPrice) / baseOpenPrice;
                        yBlocks = new RectangleF(new PointF(LeftSpace - textSize.Width, CoordinateValueToPanelValue(chartPanels["KLine"], changeRate)),
                                            new SizeF(textSize.Width, textSize.Height));
                    }
                }
                else
                    yBlocks = new RectangleF(new PointF(LeftSpace - textSize.Width, CoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)),
                                        new SizeF(textSize.Width, textSize.Height));

                // yBlocks keeps its default zero height when the superposed point is null, and
                // this check then skips drawing the empty tip.
                if (Math.Abs(yBlocks.Height) > float.Epsilon)
                {
                    graphics.DrawRectangle(pen4, yBlocks.X, yBlocks.Y, yBlocks.Width, yBlocks.Height);
                    graphics.FillRectangle(solidBrush11, yBlocks);
                    graphics.DrawString(washInfo, tipFont, tipFontBrush, yBlocks);
                }
            }
            else
            {
                //鼠标按下
                KeyValuePair<Point, bool> crossCurvePoint = GetCrossCurvePoint();
                //是否在有效的画板内按下
                if (crossCurvePoint.Value == false)
                    return;
                //----------------横坐标显示--------------
                string xAxisInfo = string.Empty;
                // GetCrossCurvePoint supplies the pointer position and a flag; when the flag is
                // false the pointer is outside a valid panel and no tips are drawn.
                string getTimeStr = string.Empty;
                // The bar centre x is computed as in keyboard mode, and the pointer's distance
                // from it decides which bar's time the tip shows.
                int xFactor = Convert.ToInt32(LeftSpace + axisSpace * (this.crossCurveIndex - this.firstVisibleRecordIndex + 1) + axisSpace / 2);
                switch (currentKType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        {
                            //分时
                            if (crossCurvePoint.Key.X - xFactor > axisSpace / 2)
                            {
                                //点在虚拟桩的右边一半以外
                                if (this.crossCurveIndex + 1 < this.kLines.Count - 1)
                                {
                                    getTimeStr = Convert.ToString(kLines[crossCurveIndex + 1].Time);
                                }
                                else
                                {
                                    getTimeStr = Convert.ToString(kLines[crossCurveIndex].Time);
                                }
                                xAxisInfo = getTimeStr.Substring(4, 2) + "-" + getTimeStr.Substring(6, 2) + "," + getTimeStr.Substring(8, 2) + ":" + getTimeStr.Substring(10, 2);
                            }
                            else if (Math.Abs(crossCurvePoint.Key.X - xFactor) <= axisSpace / 2)
                            {
                                //点在虚拟桩的两边中点处
                                getTimeStr = Convert.ToString(kLines[crossCurveIndex].Time);
                                xAxisInfo = getTimeStr.Substring(4, 2) + "-" + getTimeStr.Substring(6, 2) + "," + getTimeStr.Substring(8, 2) + ":" + getTimeStr.Substring(10, 2);

                            }
                            else
                            {
                                //点在虚拟桩的左边一半以外
                                if (this.crossCurveIndex - 1 >= 0)
                                {
                                    getTimeStr = Convert.ToString(kLines[crossCurveIndex - 1].Time);
                                }
                                else
                                {
                                    getTimeStr = Convert.ToString(kLines[crossCurveIndex].Time);
                                }
                                xAxisInfo = getTimeStr.Substring(4, 2) + "-" + getTimeStr.Substring(6, 2) + "," + getTimeStr.Substring(8, 2) + ":" + getTimeStr.Substring(10, 2);
                            }
                        }
                        break;
                    case 6:
                    case 7:
                    case 8:
                        {
                            // Daily-type tips use the same three-way choice of bar, but show the
                            // whole Time value plus its WeekConverter text.
                            if (crossCurvePoint.Key.X - xFactor > axisSpace / 2)
                            {
                                //点在虚拟桩的右边一半以外
                                if (this.crossCurveIndex + 1 < this.kLines.Count - 1)
                                    xAxisInfo = Convert.ToString(kLines[crossCurveIndex + 1].Time) + "," + WeekConverter(kLines[crossCurveIndex + 1].Time);
                                else
                                    xAxisInfo = Convert.ToString(kLines[crossCurveIndex].Time) + "," + WeekConverter(kLines[crossCurveIndex].Time);
                            }
                            else if (Math.Abs(crossCurvePoint.Key.X - xFactor) <= axisSpace / 2)
                            {
                                //点在虚拟桩的两边中点处
                                xAxisInfo = Convert.ToString(kLines[crossCurveIndex].Time) + "," + WeekConverter(kLines[crossCurveIndex].Time);
                            }
                            else
                            {
                                //点在虚拟桩的左边一半以外
                                if (this.crossCurveIndex - 1 >= 0)
                                    xAxisInfo = Convert.ToString(kLines[crossCurveIndex - 1].Time) + "," + WeekConverter(kLines[crossCurveIndex - 1].Time);
                                else
                                    xAxisInfo = Convert.ToString(kLines[crossCurveIndex].Time) + "," + WeekConverter(kLines[crossCurveIndex].Time);
                            }
                        }
                        break;
                }
                SizeF textSize = graphics.MeasureString(xAxisInfo, tipFont);

                RectangleF blocks;
                // Here aidedChartPanels is indexed by chartPanels.Count minus 2 or 1, and the
                // box's right edge follows the pointer's x rather than the bar centre.
                if (chartPanels.Count > 2)//判定是五区架构还是二区
                {
                    //定位到五区架构的副画板的横坐标裁决线处，并翻译成矩形
                    blocks = new RectangleF(new PointF(crossCurvePoint.Key.X - textSize.Width, aidedChartPanels[chartPanels.Count - 2].WorkSpace.Bottom + aidedChartPanels[chartPanels.Count - 2].BottomAnnotationHeight),
                                                new SizeF(textSize.Width, textSize.Height));
                }
                else
                {
                    //定位到两区架构的主画板的横坐标裁决线处，并翻译成矩形
                    blocks = new RectangleF(new PointF(crossCurvePoint.Key.X - textSize.Width, aidedChartPanels[chartPanels.Count - 1].WorkSpace.Bottom + aidedChartPanels[chartPanels.Count - 1].BottomAnnotationHeight),
                                                 new SizeF(textSize.Width, textSize.Height));
                }
                graphics.DrawRectangle(pen4, blocks.X, blocks.Y, blocks.Width, blocks.Height);
                graphics.FillRectangle(solidBrush11, blocks);
                graphics.DrawString(xAxisInfo, tipFont, tipFontBrush, blocks);

                //--------到此完成横坐标tip绘制，横坐标显示结束-------

                //----------------主panel上坐标轴显示, 竖坐标显示--------------
                string yAxisInfo = null;
                // GetChartPanelName identifies the panel under the pointer's y, which decides how
                // the pixel is turned back into a value and how that value is formatted.
                if (GetChartPanelName(crossCurvePoint.Key.Y) == "KLine")//坐标轴显示区识别为主panel
                {
                    if (isSuperposedState)
                    {
                        // On the main panel in superposed state the pixel maps back to a change
                        // rate and is shown as a percentage.
                        yAxisInfo = string.Format("{0:P}", PanelValueToCoordinateValue(crossCurvePoint.Key.Y));
                    }
                    else if (isLogCoordinate)
                    {
                        // On a log scale the pixel maps through PanelValueToLogCoordinateValue and
                        // is formatted with the instrument's digit rule.
                        yAxisInfo = Alnonex.Framework.Quote.StockInfo.StockConstInfo.FormatDigitNumber(Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper(),
                            PanelValueToLogCoordinateValue(crossCurvePoint.Key.Y));
                    }
                    else
                    {
                        yAxisInfo = Alnonex.Framework.Quote.StockInfo.StockConstInfo.FormatDigitNumber(Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper(),
                            PanelValueToCoordinateValue(crossCurvePoint.Key.Y));

                    }
                }
                else if (GetChartPanelName(crossCurvePoint.Key.Y) == "Volume")
                    yAxisInfo = Convert.ToString(Convert.ToInt64(PanelValueToCoordinateValue(crossCurvePoint.Key.Y)));
                else
                    yAxisInfo = string.Format("{0:0.00}", PanelValueToCoordinateValue(crossCurvePoint.Key.Y));

                textSize = graphics.MeasureString(yAxisInfo, tipFont);
                // The y tip's top edge is at the pointer's y and its right edge at LeftSpace, so
                // it hugs the left axis at the crosshair height.
                RectangleF xblocks = new RectangleF(LeftSpace - textSize.Width, crossCurvePoint.Key.Y,
                    textSize.Width, textSize.Height);
                graphics.DrawRectangle(pen4, xblocks.X, xblocks.Y, xblocks.Width, xblocks.Height);
                graphics.FillRectangle(solidBrush11, xblocks);
                graphics.DrawString(yAxisInfo, tipFont, tipFontBrush, xblocks);
            }
        }
    }
}
