/*
 * Draws the overlay layer of an intraday time-line chart on a GDI+ Graphics: the cross-hair lines,
 * the boxed time, value and percent tips on the axes, the 30-minute vertical grid, the title
 * strings of each panel, and the indicator menu tabs. All five methods read shared state of the
 * partial class: chartPanels keyed by panel name, crossCurveIndex, isKeyDown, preClosePrice and
 * the trend unit collections. The cross-hair position comes from the "TimeLine" series point at
 * crossCurveIndex when isKeyDown is set, and from GetCrossCurvePoint otherwise. DrawAxisTip clears
 * isKeyDown after drawing, so DrawCrossCurve has to run before it in the same paint for both to
 * use keyboard mode. Every loop over panels skips the one named "IndicatorMenu"; only
 * DrawIndicatorMenu draws that panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.Communication;
using System.Linq;

namespace Alnonex.Framework.Quote
{
    public partial class NewTimeLineChart : QuoteChart
    {
        #region private functions

        /// <summary>
        /// 画横坐标上边文字
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawAxisTip(Graphics graphics)
        {
            // With no data for today there is no point to describe, so nothing is drawn.
            if (trendUnitsToday == null || trendUnitsToday.Count == 0)
                return;
            // crossCurveIndex indexes TrendLinePoints directly below, so it must lie in [0,
            // CurrentPointsNum) or the list access would throw.
            if (crossCurveIndex < 0 || crossCurveIndex >= CurrentPointsNum)
            {
                return;
            }

            // The second-to-last aided panel supplies the x origin, LeftSpace and bottom edge used
            // for the time and value tips. The list needs at least two entries or this index
            // throws.
            ChartPanel panel = aidedChartPanels[aidedChartPanels.Count - 2];
            string tipStr;
            // Keyboard mode pins the tips to the TimeLine series value at crossCurveIndex. Mouse
            // mode, in the else branch, uses the value under the mouse's y position instead.
            if (isKeyDown)
            {
                // Despite its name, posy holds the cross-hair x pixel: left edge + 2 + AxisSpace
                // per point. Example: Left 50, AxisSpace 2.5, index 10 gives posx 52 and posy 52 +
                // 25 = 77. DrawCrossCurve uses the same formula, so the tip lines up with the
                // vertical line.
                int posx = panel.WorkSpace.Left + 2, posy = Convert.ToInt32(posx + AxisSpace * crossCurveIndex);

                // The label is formatted as month-day hour:minute from the time that
                // CrossCurveIndexToDateTime maps the index to.
                tipStr = string.Format("{0:MM-dd HH:mm}", CrossCurveIndexToDateTime(crossCurveIndex));
                SizeF sLen = graphics.MeasureString(tipStr, tipFont);
                // The box's right edge is placed at the cross-hair x, so the label sits just left
                // of the vertical line, directly under the panel's work space.
                RectangleF rect = new RectangleF(new PointF(posy - sLen.Width, panel.WorkSpace.Bottom), new SizeF(sLen.Width, sLen.Height));//<<<画布左上角位置，约束高宽>>>
                // Outline, background and text are drawn in that order into the same rectangle;
                // the fill is painted after the outline.
                graphics.DrawRectangle(new Pen(tipFontBrush, 0.1f), rect.X, rect.Y, rect.Width, rect.Height);
                graphics.FillRectangle(tipBackgroundBrush, rect);
                graphics.DrawString(tipStr, tipFont, tipFontBrush, rect);

                //TimeLine
                string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
                // CodeType is turned into an uppercase hexadecimal string, and FormatDigitNumber
                // uses it to format the price. The price is point crossCurveIndex of the first
                // TimeLine series.
                string tipStr1 = StockConstInfo.FormatDigitNumber(codeType, chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data);

                SizeF sLen1 = graphics.MeasureString(tipStr1, tipFont);
                // The price box ends at the TimeLine panel's LeftSpace, so it sits in the left
                // margin. Its top is the pixel y that CoordinateValueToPanelValue gives for the
                // price.
                RectangleF rect1 = new
                    RectangleF(new PointF(chartPanels["TimeLine"].LeftSpace - sLen1.Width,
                        CoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)), new SizeF(sLen1.Width, sLen1.Height));//<<<画布左上角位置，约束高宽>>>

                graphics.DrawRectangle(new Pen(tipFontBrush), rect1.X, rect1.Y, rect1.Width, rect1.Height);
                graphics.FillRectangle(tipBackgroundBrush, rect1);
                graphics.DrawString(tipStr1, tipFont, tipFontBrush, rect1);

                // The percent tip needs a known previous close; the check also keeps the division
                // below from dividing by zero.
                if (preClosePrice != 0)
                {
                    // k = (price - preClose) / preClose. Example: price 10.50 and preClose 10.00
                    // give 0.05, which {0:P} shows as 5.00% (the exact text depends on culture).
                    // Only the absolute value is printed, so the colour alone carries the sign.
                    decimal k = (chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data -
                        preClosePrice) / preClosePrice;
                    SizeF sLen2 = graphics.MeasureString(string.Format("{0:P}", Math.Abs(k)), tipFont);
                    // The percent box starts at the right edge of the TimeLine work space, at the
                    // same y as the price box on the left. Its size is taken from the price text
                    // measurement.
                    rect1 = new RectangleF(new PointF(chartPanels["TimeLine"].WorkSpace.Right,
                            CoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)), new SizeF(sLen1.Width, sLen1.Height));//<<<画布左上角位置，约束高宽>>>

                    graphics.DrawRectangle(new Pen(tipFontBrush), rect1.X, rect1.Y, rect1.Width, rect1.Height);
                    graphics.FillRectangle(tipBackgroundBrush, rect1);
                    // Red marks a rise above the previous close, white no change, and green a
                    // fall.
                    if (k > 0)
                    {
                        graphics.DrawString(string.Format("{0:P}", Math.Abs(k)), tipFont, new SolidBrush(Color.Red), rect1);
                    }
                    else if (k == 0)
                    {
                        graphics.DrawString(string.Format("{0:P}", Math.Abs(k)), tipFont, new SolidBrush(Color.White), rect1);
                    }
                    else
                    {
                        graphics.DrawString(string.Format("{0:P}", Math.Abs(k)), tipFont, new SolidBrush(Color.Green), rect1);
                    }
                }
                // The flag is cleared so the next paint falls back to mouse mode unless a key sets
                // it again.
                isKeyDown = false;
            }
            else
            {
                // GetCrossCurvePoint returns the mouse point plus a flag. When the flag is false,
                // no tips are drawn beyond this point.
                KeyValuePair<Point, bool> crossCurvePoint = GetCrossCurvePoint();

                if (!crossCurvePoint.Value)
                    return;

                // The x position still comes from crossCurveIndex, not from the mouse x, so the
                // time tip snaps to the nearest data column.
                int posx = panel.WorkSpace.Left + 2, posy = Convert.ToInt32(posx + AxisSpace * crossCurveIndex);

                tipStr = string.Format("{0:MM-dd HH:mm}", CrossCurveIndexToDateTime(crossCurveIndex));
                SizeF sLen = graphics.MeasureString(tipStr, tipFont);
                RectangleF rect = new RectangleF(new PointF(posy - sLen.Width, panel.WorkSpace.Bottom), new SizeF(sLen.Width, sLen.Height));//<<<画布左上角位置，约束高宽>>>
                graphics.DrawRectangle(new Pen(tipFontBrush), rect.X, rect.Y, rect.Width, rect.Height);
                graphics.FillRectangle(tipBackgroundBrush, rect);
                graphics.DrawString(tipStr, tipFont, tipFontBrush, rect);

                //Left
                string leftStr = string.Empty;
                // The value at the mouse y is converted back to a data value. Over the Volume
                // panel it is printed as a whole number: Convert.ToUInt64 rounds it, and a
                // negative value would raise an OverflowException.
                if ("Volume" == GetChartPanelName(crossCurvePoint.Key.Y))
                {
                    leftStr = Convert.ToString(Convert.ToUInt64(PanelValueToCoordinateValue(crossCurvePoint.Key.Y)));
                }
                else
                {
                    string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
                    // Over any other panel, the value is formatted as a price for the stock's code
                    // type.
                    leftStr = StockConstInfo.FormatDigitNumber(codeType, PanelValueToCoordinateValue(crossCurvePoint.Key.Y));
                }

                SizeF sLen1 = graphics.MeasureString(leftStr, tipFont);
                // The value box ends at the aided panel's LeftSpace, with its top at the mouse y.
                RectangleF rect1 = new
                    RectangleF(new PointF(panel.LeftSpace - sLen1.Width, crossCurvePoint.Key.Y), new SizeF(sLen1.Width, sLen1.Height));//<<<画布左上角位置，约束高宽>>>

                graphics.DrawRectangle(new Pen(tipFontBrush), rect1.X, rect1.Y, rect1.Width, rect1.Height);
                graphics.FillRectangle(tipBackgroundBrush, rect1);
                graphics.DrawString(leftStr, tipFont, tipFontBrush, rect1);

                //添加右坐标轴内容
                if (preClosePrice != 0)
                {
                    // The percent change is shown only while the mouse is over the TimeLine panel,
                    // because only there is the axis value a price.
                    if (GetChartPanelName(crossCurvePoint.Key.Y) == "TimeLine")
                    {
                        // The formula is the same as in keyboard mode, but it uses the price under
                        // the mouse rather than a data point.
                        decimal k = (PanelValueToCoordinateValue(crossCurvePoint.Key.Y) - preClosePrice) / preClosePrice;
                        SizeF sLen2 = graphics.MeasureString(string.Format("{0:P}", Math.Abs(k)), tipFont);
                        // The box is placed at the right edge of the TimeLine work space at the
                        // mouse y, using the size measured for the left box.
                        rect1 = new
                         RectangleF(new PointF(chartPanels["TimeLine"].WorkSpace.Right, Convert.ToSingle(crossCurvePoint.Key.Y)), new SizeF(sLen1.Width, sLen1.Height));//<<<画布左上角位置，约束高宽>>>

                        graphics.DrawRectangle(new Pen(tipFontBrush), rect1.X, rect1.Y, rect1.Width, rect1.Height);
                        graphics.FillRectangle(tipBackgroundBrush, rect1);
                        if (k > 0)
                        {
                            graphics.DrawString(string.Format("{0:P}", Math.Abs(k)), tipFont, new SolidBrush(Color.Red), rect1);
                        }
                        else if (k == 0)
                        {
                            graphics.DrawString(string.Format("{0:P}", Math.Abs(k)), tipFont, new SolidBrush(Color.White), rect1);
                        }
                        else
                        {
                            graphics.DrawString(string.Format("{0:P}", Math.Abs(k)), tipFont, new SolidBrush(Color.Green), rect1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 画十字光标
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawCrossCurve(Graphics graphics)
        {
            // Nothing is drawn when the cross-hair is hidden or the index falls outside the loaded
            // points.
            if (!isShowCrossCurve || crossCurveIndex >= CurrentPointsNum || crossCurveIndex < 0)
                return;
            // In keyboard mode, the horizontal line goes through the TimeLine price at
            // crossCurveIndex and spans only the TimeLine work space.
            if (isKeyDown)
            {
                graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(chartPanels["TimeLine"].WorkSpace.Left, CoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)),
                    new PointF(chartPanels["TimeLine"].WorkSpace.Right, CoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)));
                // Each panel gets a vertical line at the same x formula DrawAxisTip uses, so the
                // line and the time tip stay aligned across panels.
                foreach (ChartPanel panel in chartPanels.Values)
                {
                    if (panel.PanelName == "IndicatorMenu") continue;
                    int posx = panel.WorkSpace.Left + 2, posy = Convert.ToInt32(posx + AxisSpace * crossCurveIndex);
                    graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(posy, panel.WorkSpace.Top), new PointF(posy, panel.WorkSpace.Bottom));
                }
            }
            else
            {
                // In mouse mode, the horizontal line follows the mouse y, but the vertical lines
                // still snap to crossCurveIndex rather than the mouse x.
                KeyValuePair<Point, bool> crossCurvePoint = GetCrossCurvePoint();

                if (!crossCurvePoint.Value)
                    return;

                // The horizontal line is limited to the TimeLine panel's left and right work-space
                // edges, even when the mouse is over another panel.
                graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(chartPanels["TimeLine"].WorkSpace.Left, crossCurvePoint.Key.Y), new PointF(chartPanels["TimeLine"].WorkSpace.Right, crossCurvePoint.Key.Y));
                foreach (ChartPanel panel in chartPanels.Values)
                {
                    if (panel.PanelName == "IndicatorMenu") continue;
                    int posx = panel.WorkSpace.Left + 2, posy = Convert.ToInt32(posx + AxisSpace * crossCurveIndex);
                    // This branch uses integer Point endpoints; posy is already an int, so nothing
                    // is lost.
                    graphics.DrawLine(new Pen(Color.White, 0.5f), new Point(posy, panel.WorkSpace.Top), new Point(posy, panel.WorkSpace.Bottom));
                }
            }
        }

        /// <summary>
        /// 画竖坐标
        /// </summary>
        private void DrawGrid(Graphics graphics)
        {
            // The grid is skipped until there is data for today.
            if (trendUnitsToday == null || trendUnitsToday.Count == 0)
                return;

            //设置垂直刻度间隔
            int unitsNum = trendUnitsCollection.Count;
            // unitsNum counts the trend units. With one unit, 30-minute ticks span the full width;
            // with more, the width is split into equal unit slots. startAndEndTime.Value[0] and
            // [1] bound the time walked for ticks.
            DateTime startTime = startAndEndTime.Value[0], endTime = startAndEndTime.Value[1];
            foreach (ChartPanel panel in chartPanels.Values)
            {
                if (panel.PanelName == "IndicatorMenu") continue;
                // Single-unit layout: ticks are spaced across the whole work-space width.
                if (unitsNum == 1)
                {
                    // space is the pixel width of 30 minutes. Example: width 480 and
                    // totalMinuterCapacity 240 give 480 * 30 / 240 = 60 px per tick.
                    double space = Convert.ToDouble(WorkSpaceWidth) * 30 / totalMinuterCapacity;
                    // A single pen per panel has its width and dash style set again before every
                    // line, because earlier branches leave it either solid 2 px or dotted 0.1.
                    Pen linesPen = new Pen(Color.Red);
                    DateTime currentTime = startTime;
                    double posx = panel.WorkSpace.Left;
                    // The time is advanced by 30 minutes before drawing, and the walk stops on
                    // reaching endTime, so no tick lands on the start or end edge.
                    while (currentTime.CompareTo(endTime) < 0)
                    {
                        currentTime = currentTime.AddMinutes(30);
                        if (currentTime.CompareTo(endTime) >= 0)
                        {
                            break;
                        }

                        // isDrawSpace records whether any break handled this tick; if none did, an
                        // ordinary dotted tick is drawn after the loop.
                        bool isDrawSpace = false;
                        foreach (KeyValuePair<DateTime, DateTime> breakTime in breakTimes)
                        {
                            // Only the Hours and Minutes of the span are used. The test passes for
                            // any currentTime before the break end (a negative span) and up to 29
                            // minutes after it. Example: break 11:30–13:00 and currentTime 11:00
                            // give -120, so it matches and falls into the "before break start"
                            // case.
                            if ((currentTime.Subtract(breakTime.Value).Hours * 60 + currentTime.Subtract(breakTime.Value).Minutes) < 30)
                            {
                                //当 currentTime 处于 [breakTime.Key] ~ [breakTime.Value] 时需要特殊处理
                                if (currentTime.CompareTo(breakTime.Key) < 0)
                                {
                                    //画出刻度，继续循环
                                    isDrawSpace = true;
                                    // Before the break starts, the tick is ordinary: one step
                                    // right, dotted.
                                    posx += space;
                                    linesPen.Width = 0.1f;
                                    linesPen.DashStyle = DashStyle.Dot;
                                    graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));
                                    break;
                                }
                                else if (currentTime.CompareTo(breakTime.Key) == 0)
                                {
                                    //画出刻度，然后跳到 breakTime.Value 时刻
                                    isDrawSpace = true;
                                    // At the exact break start, the tick steps right. A break of
                                    // 30 minutes or more gets a solid 2 px line, and time jumps to
                                    // the break end, so the break takes no width. Example: start
                                    // 9:30 and break 11:30–13:00 give a solid line at left + 4 *
                                    // space, and the next tick is 13:30.
                                    posx += space;
                                    if ((breakTime.Value.Subtract(breakTime.Key).Hours * 60 + breakTime.Value.Subtract(breakTime.Key).Minutes) < 30)
                                    {
                                        linesPen.Width = 0.1f;
                                        linesPen.DashStyle = DashStyle.Dot;
                                    }
                                    else
                                    {
                                        linesPen.Width = 2;
                                        linesPen.DashStyle = DashStyle.Solid;
                                        currentTime = breakTime.Value;
                                    }
                                    graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));
                                    break;
                                }
                                else
                                {
                                    isDrawSpace = true;
                                    // currentTime is past the break start. A break shorter than 30
                                    // minutes is treated as normal time and gets a dotted step.
                                    if (((breakTime.Value.Subtract(breakTime.Key).Hours * 60 + breakTime.Value.Subtract(breakTime.Key).Minutes) < 30))
                                    {
                                        posx += space;
                                        linesPen.Width = 0.1f;
                                        linesPen.DashStyle = DashStyle.Dot;
                                        graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));
                                        break;
                                    }
                                    else if (currentTime.CompareTo(breakTime.Value) <= 0)
                                    {
                                        linesPen.Width = 2;
                                        linesPen.DashStyle = DashStyle.Solid;
                                        posx = panel.WorkSpace.Left + (breakTime.Key.Subtract(startTime).Hours * 60 + breakTime.Key.Subtract(startTime).Minutes) / 30 * space;
                                        graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));
                                        currentTime = breakTime.Value;
                                        break;
                                    }
                                    else
                                    {
                                        // Between 1 and 29 minutes after a long break ends, the
                                        // tick is an ordinary dotted step.
                                        linesPen.Width = 0.1f;
                                        linesPen.DashStyle = DashStyle.Dot;
                                        posx += space;
                                        graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));
                                        break;
                                    }
                                }
                            }
                        }
                        // When no break rule applied, an ordinary dotted tick is drawn one step
                        // right.
                        if (!isDrawSpace)
                        {
                            linesPen.Width = 0.1f;
                            linesPen.DashStyle = DashStyle.Dot;
                            posx += space;
                            graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));
                        }
                    }
                }
                else
                {
                    // Multi-unit layout: solid 2 px red lines separate the unit slots.
                    Pen linesPen = new Pen(Color.Red, 2);

                    // Integer division drops leftover pixels. Example: width 1000 and 3 units give
                    // slots of 333, with separators at left + 333 and left + 666.
                    int unitSpaceWidth = WorkSpaceWidth / unitsNum;
                    DateTime currentTime = startTime;
                    // perSpace is the pixel width of 30 minutes inside one slot, rather than
                    // across the full width.
                    double perSpace = Convert.ToDouble(unitSpaceWidth) * 30 / totalMinuterCapacity;
                    // unitsNum slots need unitsNum - 1 separators; the outer edges get none.
                    for (int i = 1; i < unitsNum; i++)
                    {
                        graphics.DrawLine(linesPen, new PointF(panel.WorkSpace.Left + i * unitSpaceWidth, panel.WorkSpace.Top),
                            new PointF(panel.WorkSpace.Left + i * unitSpaceWidth, panel.WorkSpace.Bottom));

                    }

                    // The 30-minute ticks start at the left of the last, rightmost slot, so only
                    // that slot gets ticks. Example: Right 1050 and slot 333 give a start at 717.
                    double posx = panel.WorkSpace.Right - unitSpaceWidth;
                    // The tick walk is the same as in the single-unit branch, with perSpace in
                    // place of space and the last slot as the origin.
                    while (currentTime.CompareTo(endTime) < 0)
                    {
                        currentTime = currentTime.AddMinutes(30);
                        if (currentTime.CompareTo(endTime) >= 0)
                        {
                            break;
                        }

                        bool isDrawSpace = false;
                        foreach (KeyValuePair<DateTime, DateTime> breakTime in breakTimes)
                        {
                            // The break test is the same as in the single-unit branch: any time
                            // before the break end, or less than 30 minutes after it, matches.
                            if ((currentTime.Subtract(breakTime.Value).Hours * 60 + currentTime.Subtract(breakTime.Value).Minutes) < 30)
                            {
                                //当 currentTime 处于 [breakTime.Key] ~ [breakTime.Value] 时需要特殊处理
                                if (currentTime.CompareTo(breakTime.Key) < 0)
                                {
                                    //画出刻度，继续循环
                                    isDrawSpace = true;
                                    posx += perSpace;
                                    linesPen.Width = 0.1f;
                                    linesPen.DashStyle = DashStyle.Dot;
                                    graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));
                                    break;
                                }
                                else if (currentTime.CompareTo(breakTime.Key) == 0)
                                {
                                    //画出刻度，然后跳到 breakTime.Value 时刻
                                    isDrawSpace = true;
                                    // At the exact break start, a long break draws a solid line
                                    // and skips time to the break end.
                                    posx += perSpace;
                                    if ((breakTime.Value.Subtract(breakTime.Key).Hours * 60 + breakTime.Value.Subtract(breakTime.Key).Minutes) < 30)
                                    {
                                        linesPen.Width = 0.1f;
                                        linesPen.DashStyle = DashStyle.Dot;
                                    }
                                    else
                                    {
                                        linesPen.Width = 2;
                                        linesPen.DashStyle = DashStyle.Solid;
                                        currentTime = breakTime.Value;
                                    }
                                    graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));
                                    break;
                                }
                                else
                                {
                                    isDrawSpace = true;
                                    if (((breakTime.Value.Subtract(breakTime.Key).Hours * 60 + breakTime.Value.Subtract(breakTime.Key).Minutes) < 30))
                                    {
                                        posx += perSpace;
                                        linesPen.Width = 0.1f;
                                        linesPen.DashStyle = DashStyle.Dot;
                                        graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));
                                        break;
                                    }
                                    else if (currentTime.CompareTo(breakTime.Value) <= 0)
                                    {
                                        linesPen.Width = 2;
                                        linesPen.DashStyle = DashStyle.Solid;
                                        // The break position is recomputed relative to the last
                                        // slot's left edge, using the same integer count of
                                        // 30-minute steps from startTime.
                                        posx = panel.WorkSpace.Right - unitSpaceWidth + (breakTime.Key.Subtract(startTime).Hours * 60 + breakTime.Key.Subtract(startTime).Minutes) / 30 * perSpace;
                                        graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));
                                        currentTime = breakTime.Value;
                                        break;
                                    }
                                    else
                                    {
                                        linesPen.Width = 0.1f;
                                        linesPen.DashStyle = DashStyle.Dot;
                                        posx += perSpace;
                                        graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));
                                        break;
                                    }
                                }
                            }
                        }
                        // When no break rule applied, an ordinary dotted tick is drawn inside the
                        // last slot.
                        if (!isDrawSpace)
                        {
                            linesPen.Width = 0.1f;
                            linesPen.DashStyle = DashStyle.Dot;
                            posx += perSpace;
                            graphics.DrawLine(linesPen, new PointF(Convert.ToSingle(posx), panel.WorkSpace.Top), new PointF(Convert.ToSingle(posx), panel.WorkSpace.Bottom));

                        }
                    }
                }
            }
        }

        /// <summary>
        /// 画标题
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawTitle(Graphics graphics)
        {
            // Titles are drawn only once today's data exists.
            if (trendUnitsToday == null || trendUnitsToday.Count == 0)
                return;
            SizeF sLen = new SizeF();
            foreach (ChartPanel panel in chartPanels.Values)
            {
                if (panel.PanelName == "IndicatorMenu") continue;
                sLen = new SizeF();
                // xPos is a running cursor: each drawn string moves it right by its measured
                // width, so title parts sit side by side.
                int posx = panel.WorkSpace.Left + 2;
                float xPos = posx;
                switch (panel.PanelName)
                {
                    // The TimeLine title is a fixed label followed by the stock name and ID in
                    // brackets, drawn in red.
                    case "TimeLine":
                        sLen = graphics.MeasureString("分时走势", panel.TitleFont);
                        // The text is centred vertically in the title strip: top + (TitleHeight -
                        // text height) / 2. Example: TitleHeight 20 and text height 14 place it 3
                        // px below the panel top.
                        graphics.DrawString("分时走势", panel.TitleFont, panel.TitleFontBrush, new PointF(xPos, panel.RectPanel.Top + (panel.TitleHeight - sLen.Height) / 2));
                        xPos += sLen.Width;
                        sLen = graphics.MeasureString(correspondingStockCodeInfo.StockName + "(" + correspondingStockCodeInfo.StockID + ")", panel.TitleFont);
                        graphics.DrawString(correspondingStockCodeInfo.StockName + "(" + correspondingStockCodeInfo.StockID + ")", panel.TitleFont, new SolidBrush(Color.Red), new PointF(xPos, panel.RectPanel.Top + (panel.TitleHeight - sLen.Height) / 2));
                        xPos += sLen.Width;
                        break;
                    // The Volume panel gets only a short fixed label; its column value follows
                    // without a name prefix.
                    case "Volume":
                        sLen = graphics.MeasureString("量:", panel.TitleFont);
                        graphics.DrawString("量:", panel.TitleFont, panel.TitleFontBrush, new PointF(xPos, panel.RectPanel.Top + (panel.TitleHeight - sLen.Height) / 2));
                        xPos += sLen.Width;
                        break;
                    default:
                        // Other panels are titled with their name and periods, such as
                        // "MACD(12,26,9)".
                        string periodsString = panel.PanelName + "(";
                        for (int j = 0; j < panel.Periods.Count; ++j)
                        {
                            periodsString = periodsString + Convert.ToString(panel.Periods[j]) + ",";
                        }
                        // With no periods, removing the last character drops the "(", leaving the
                        // bare name. Otherwise it drops the trailing comma and ")" is added.
                        if (panel.Periods.Count == 0)
                        {
                            periodsString = periodsString.Substring(0, periodsString.Length - 1);
                        }
                        else
                        {
                            periodsString = periodsString.Substring(0, periodsString.Length - 1) + ")";
                        }

                        sLen = graphics.MeasureString(periodsString, panel.TitleFont);
                        graphics.DrawString(periodsString, panel.TitleFont, panel.TitleFontBrush, new PointF(xPos, panel.RectPanel.Top + (panel.TitleHeight - sLen.Height) / 2));
                        xPos += sLen.Width;
                        break;
                }
                // Each non-empty column series adds its value at crossCurveIndex. A negative index
                // shows the first point, and an index past the end shows the last point.
                foreach (ColumnSeries column in panel.ColumnSeriesList)
                {
                    if (column.ColumnPoints.Count != 0)
                    {
                        decimal chartValue = 0;
                        string titleStr = string.Empty;
                        // TradeVolume gets no name prefix, so only its number follows the panel
                        // label.
                        if (column.ColumnName == "TradeVolume")
                        {
                            titleStr = "";
                        }
                        else
                        {
                            titleStr = column.ColumnName + ":";
                        }
                        if (crossCurveIndex < 0)
                        {
                            titleStr += string.Format("{0:0.00}", column.ColumnPoints[0].Data);
                            chartValue = column.ColumnPoints[0].Data;
                        }
                        else if (crossCurveIndex >= column.ColumnPoints.Count)
                        {
                            titleStr += string.Format("{0:0.00}", column.ColumnPoints[column.ColumnPoints.Count - 1].Data);
                            chartValue = column.ColumnPoints[column.ColumnPoints.Count - 1].Data;
                        }
                        else
                        {
                            titleStr += string.Format("{0:0.00}", column.ColumnPoints[crossCurveIndex].Data);
                            chartValue = column.ColumnPoints[crossCurveIndex].Data;
                        }
                        sLen = graphics.MeasureString(titleStr, panel.TitleFont);
                        // Zero and positive values are red; negative values are green.
                        if (chartValue >= 0)
                        {
                            graphics.DrawString(titleStr, panel.TitleFont, new SolidBrush(Color.Red), new PointF(xPos, panel.RectPanel.Top + (panel.TitleHeight - sLen.Height) / 2));
                        }
                        else
                        {
                            graphics.DrawString(titleStr, panel.TitleFont, new SolidBrush(Color.Green), new PointF(xPos, panel.RectPanel.Top + (panel.TitleHeight - sLen.Height) / 2));
                        }
                        xPos += sLen.Width;
                    }
                }
                // Each non-empty trend line adds "name:value" in its own pen colour. A superposed
                // line is named after its related stock.
                foreach (TrendLineSeries trendLine in panel.TrendLineSeriesList)
                {
                    if (trendLine.TrendLinePoints.Count != 0)
                    {
                        string titleStr = string.Empty;
                        if (trendLine.IsSuperposed)
                        {
                            titleStr = trendLine.RelatedStockCodeInfo.StockName + ":";
                        }
                        else
                        {
                            titleStr = trendLine.TrendLineName + ":";
                        }
                        if (crossCurveIndex < 0)
                        {
                            // A point equal to decimal.MinValue gets no text, and xPos does not
                            // move, so the next title closes the gap.
                            if (trendLine.TrendLinePoints[0].Data != decimal.MinValue)
                            {
                                titleStr += string.Format("{0:0.00}", trendLine.TrendLinePoints[0].Data);
                                sLen = graphics.MeasureString(titleStr, panel.TitleFont);
                                graphics.DrawString(titleStr, panel.TitleFont, new SolidBrush(trendLine.LinePen.Color), new PointF(xPos, panel.RectPanel.Top + (panel.TitleHeight - sLen.Height) / 2));
                                xPos += sLen.Width;
                            }
                        }
                        else if (crossCurveIndex >= trendLine.TrendLinePoints.Count)
                        {
                            // When the cursor is past this series' end, its last point is shown
                            // instead.
                            if (trendLine.TrendLinePoints[trendLine.TrendLinePoints.Count - 1].Data != decimal.MinValue)
                            {
                                titleStr += string.Format("{0:0.00}", trendLine.TrendLinePoints[trendLine.TrendLinePoints.Count - 1].Data);
                                sLen = graphics.MeasureString(titleStr, panel.TitleFont);
                                graphics.DrawString(titleStr, panel.TitleFont, new SolidBrush(trendLine.LinePen.Color), new PointF(xPos, panel.RectPanel.Top + (panel.TitleHeight - sLen.Height) / 2));
                                xPos += sLen.Width;
                            }
                        }
                        else
                        {
                            // Otherwise the value at the cursor index is shown, using the same
                            // MinValue check.
                            if (trendLine.TrendLinePoints[crossCurveIndex].Data != decimal.MinValue)
                            {
                                titleStr += string.Format("{0:0.00}", trendLine.TrendLinePoints[crossCurveIndex].Data);
                                sLen = graphics.MeasureString(titleStr, panel.TitleFont);
                                graphics.DrawString(titleStr, panel.TitleFont, new SolidBrush(trendLine.LinePen.Color), new PointF(xPos, panel.RectPanel.Top + (panel.TitleHeight - sLen.Height) / 2));
                                xPos += sLen.Width;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 画指标菜单
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawIndicatorMenu(Graphics graphics)
        {
            // Charts without an indicator menu panel skip this method.
            if (!chartPanels.ContainsKey("IndicatorMenu"))
            {
                return;
            }
            ChartPanel menuPanel = chartPanels["IndicatorMenu"];
            // The menu panel is refreshed by UpdateIndicatorMenuPanel before the items' paths and
            // regions are read.
            UpdateIndicatorMenuPanel(menuPanel);
            UseMenuItem selectedMenuItem = new UseMenuItem();
            // The smoothing mode stays set on the passed Graphics, so any later drawing with it is
            // anti-aliased too.
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            // Unselected items are drawn first: outline, dark gray fill, then the name offset by
            // overlapWidth from the path's first point. The matching item is held back.
            foreach (UseMenuItem menuItem in indicatorMenuItems)
            {
                if (menuItem.MenuItemID == selectedMenuItemID)
                {
                    selectedMenuItem = menuItem;
                }
                else
                {
                    graphics.DrawPath(menuItem.GraphPathPen, menuItem.MenuPath);
                    graphics.FillRegion(new SolidBrush(Color.DarkGray), menuItem.LocationRegion);
                    graphics.DrawString(menuItem.MenuItemName, indicatorMenuFont, menuItem.FontBrush, new PointF(menuItem.MenuPath.PathPoints[0].X + overlapWidth, menuItem.MenuPath.PathPoints[0].Y));
                }
            }
            // The selected item is drawn after the loop so it lies on top of overlapping
            // neighbours, filled with its SelectedBrush.
            graphics.DrawPath(selectedMenuItem.GraphPathPen, selectedMenuItem.MenuPath);
            graphics.FillRegion(selectedMenuItem.SelectedBrush, selectedMenuItem.LocationRegion);
            graphics.DrawString(selectedMenuItem.MenuItemName, indicatorMenuFont, selectedMenuItem.FontBrush, new PointF(selectedMenuItem.MenuPath.PathPoints[0].X + overlapWidth, selectedMenuItem.MenuPath.PathPoints[0].Y));
        }
        #endregion
    }

}
