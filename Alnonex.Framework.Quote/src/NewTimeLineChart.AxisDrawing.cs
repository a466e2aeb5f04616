/*
 * Draws the horizontal grid lines and y-axis labels for every chart panel, then the time labels
 * along the bottom of one panel. DrawAxis reads class state filled elsewhere: today's trend units,
 * the chart and aided panel collections, the previous close, the start/end time pair, the break
 * periods, WorkSpaceWidth and totalMinuterCapacity. The price panel centres its grid on the
 * previous close and labels both sides with prices and percentages, while the volume and other
 * panels stack lines up from the bottom. For the x axis, a single day is scaled by minutes and
 * several days split the width evenly; both then step forward an hour at a time and jump over
 * break periods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Quote
{
    public partial class NewTimeLineChart : QuoteChart
    {
        private void DrawAxis(Graphics graphics)
        {
            // With no trend data for today nothing is drawn at all, not even the panel grids or
            // the x axis.
            if (this.trendUnitsToday == null || this.trendUnitsToday.Count == 0)
                return;

            foreach (ChartPanel panel in this.chartPanels.Values)
            {
                // The indicator menu panel gets no grid or labels.
                if (panel.PanelName == "IndicatorMenu")
                    continue;

                // Grid lines per side of the price panel, or in total for the other panels.
                Int32 xAxisNum = 0;

                SizeF size = new SizeF();

                // The code type is turned into an uppercase hexadecimal string and passed to
                // FormatDigitNumber with each price label.
                String codeType = System.Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();

                // With three panels the price and volume panels get a denser grid (8 and 10 lines)
                // than in any other layout (6 each); every other named panel gets 4.
                switch (panel.PanelName)
                {
                    case "TimeLine":
                        if (this.chartPanels.Count == 3)
                        {
                            xAxisNum = 8;
                        }
                        else
                        {
                            xAxisNum = 6;
                        }
                        break;
                    case "Volume":
                        if (this.chartPanels.Count == 3)
                        {
                            xAxisNum = 10;
                        }
                        else
                        {
                            xAxisNum = 6;
                        }
                        break;
                    default:
                        xAxisNum = 4;
                        break;
                }

                if (panel.PanelName == "TimeLine")
                {
                    // Half the height is split into xAxisNum steps, so line i = xAxisNum lands
                    // exactly on Top above and Bottom below. For example, height 400 with 8 lines
                    // gives 25 pixels per step.
                    Decimal iOffsetYForXAxis = Convert.ToDecimal(panel.WorkSpace.Height) / (xAxisNum * 2);

                    // The price step is the full range divided by 2 × xAxisNum, so labels are
                    // symmetric around the previous close: YMax 11 and YMin 9 with 8 lines give
                    // 0.125 per step, and the top label reads preClose + 1.0.
                    Decimal value = (panel.YMaxValue - panel.YMinValue) / (xAxisNum * 2);

                    // A thick red line marks the previous close at the vertical middle of the
                    // panel.
                    graphics.DrawLine(new Pen(System.Drawing.Color.Red, 2), new PointF(panel.WorkSpace.Left, panel.WorkSpace.Top + panel.WorkSpace.Height / 2), new PointF(panel.WorkSpace.Right, panel.WorkSpace.Top + panel.WorkSpace.Height / 2));

                    // The label is right-aligned against the left edge of the work space, which is
                    // why its measured width is subtracted.
                    String str_PreClosePrice = StockInfo.StockConstInfo.FormatDigitNumber(codeType, this.preClosePrice);
                    size = graphics.MeasureString(str_PreClosePrice, panel.LabelFont);

                    graphics.DrawString(str_PreClosePrice, panel.LabelFont, new SolidBrush(System.Drawing.Color.White), new PointF(panel.WorkSpace.Left - size.Width, panel.WorkSpace.Top + panel.WorkSpace.Height / 2 - size.Height / 2));

                    // The middle line gets a 0 % label on the right, formatted with the current
                    // culture's percent pattern.
                    size = graphics.MeasureString(String.Format("{0:P}", 0), panel.LabelFont);

                    graphics.DrawString(String.Format("{0:P}", 0), panel.LabelFont, new SolidBrush(System.Drawing.Color.White), new PointF(panel.WorkSpace.Right, panel.WorkSpace.Top + (int)panel.WorkSpace.Height / 2 - size.Height / 2));
                    // The bottom border is drawn separately; the loop's lowest thin line falls at
                    // the same height.
                    graphics.DrawLine(new Pen(System.Drawing.Color.Red, 2), new PointF(panel.WorkSpace.Left, panel.WorkSpace.Bottom), new PointF(panel.WorkSpace.Right, panel.WorkSpace.Bottom));

                    for (Int32 i = 1; i <= xAxisNum; i++)
                    {
                        // maxValue labels the line i steps above the middle and minValue the line
                        // i steps below it.
                        Decimal maxValue = this.preClosePrice + value * i;
                        Decimal minValue = this.preClosePrice - value * i;

                        graphics.DrawLine(new Pen(System.Drawing.Color.Red, 0.1F), new PointF(panel.WorkSpace.Left, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) - i * iOffsetYForXAxis)), new PointF(panel.WorkSpace.Right, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) - i * iOffsetYForXAxis)));


                        graphics.DrawLine(new Pen(System.Drawing.Color.Red, 0.1F), new PointF(panel.WorkSpace.Left, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) + i * iOffsetYForXAxis)), new PointF(panel.WorkSpace.Right, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) + i * iOffsetYForXAxis)));

                        String str_MaxValue = StockInfo.StockConstInfo.FormatDigitNumber(codeType, maxValue);

                        size = graphics.MeasureString(str_MaxValue, panel.LabelFont);
                        graphics.DrawString(str_MaxValue, panel.LabelFont, new SolidBrush(Color.Red), new PointF(panel.WorkSpace.Left - size.Width, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) - i * iOffsetYForXAxis - Convert.ToDecimal(size.Height / 2))));

                        String str_MinValue = StockInfo.StockConstInfo.FormatDigitNumber(codeType, minValue);

                        // The lower label reuses the width measured for the upper label, so both
                        // share one x position.
                        graphics.DrawString(str_MinValue, panel.LabelFont, new SolidBrush(Color.Green), new PointF(panel.WorkSpace.Left - size.Width, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) + i * iOffsetYForXAxis - Convert.ToDecimal(size.Height / 2))));

                        // Skipping the percentages when the previous close is zero avoids a
                        // division by zero; the price labels are still drawn.
                        if (new decimal(0) != this.preClosePrice)
                        {
                            // Both ratios hold the same positive value. They differ only in
                            // colour: red above the middle, green below it.
                            Decimal kOfPreClosePrice1 = value * i / this.preClosePrice;    //上半轴线代表的涨幅
                            Decimal kOfPreClosePrice2 = value * i / this.preClosePrice;     //下半轴线代表的涨幅

                            size = graphics.MeasureString(String.Format("{0:P}", kOfPreClosePrice1), panel.LabelFont);
                            graphics.DrawString(String.Format("{0:P}", kOfPreClosePrice1), panel.LabelFont, new SolidBrush(Color.Red), new PointF(panel.WorkSpace.Right, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) - i * iOffsetYForXAxis - Convert.ToDecimal(size.Height / 2))));

                            size = graphics.MeasureString(String.Format("{0:P}", kOfPreClosePrice2), panel.LabelFont);
                            graphics.DrawString(String.Format("{0:P}", kOfPreClosePrice2), panel.LabelFont, new SolidBrush(Color.Green), new PointF(panel.WorkSpace.Right, Convert.ToSingle((panel.WorkSpace.Top + panel.WorkSpace.Height / 2) + i * iOffsetYForXAxis - Convert.ToDecimal(size.Height / 2))));
                        }
                    }
                }
                else if (panel.PanelName == "Volume")
                {
                    // Decimal.MaxValue as the minimum or Decimal.MinValue as the maximum means the
                    // range was never filled. In that case the step is 0, and the lines are still
                    // drawn but carry no labels.
                    Decimal value = (panel.YMinValue != Decimal.MaxValue && panel.YMaxValue != Decimal.MinValue) ? (panel.YMaxValue - panel.YMinValue) / xAxisNum : 0;

                    // Lines count up from the bottom, so line i = xAxisNum sits on Top.
                    Decimal iOffsetYForXAxis = Convert.ToDecimal(panel.WorkSpace.Height) / xAxisNum;

                    for (Int32 i = 1; i <= xAxisNum; i++)
                    {
                        graphics.DrawLine(new Pen(System.Drawing.Color.Red, 0.1F), new PointF(panel.WorkSpace.Left, Convert.ToSingle(panel.WorkSpace.Bottom - i * iOffsetYForXAxis)), new PointF(panel.WorkSpace.Right, Convert.ToSingle(panel.WorkSpace.Bottom - i * iOffsetYForXAxis)));

                        // The label is the volume at that line, rounded to a whole number by
                        // Convert.ToUInt64. For example, YMin 0, YMax 1000 and 10 lines give 100,
                        // 200, up to 1000.
                        String str_Volume = (panel.YMinValue != Decimal.MaxValue && panel.YMaxValue != Decimal.MinValue) ? Convert.ToString(Convert.ToUInt64(panel.YMinValue + value * i)) : String.Empty;

                        // The empty string is still measured when the range is unset, but nothing
                        // is drawn below.
                        size = graphics.MeasureString(str_Volume, panel.LabelFont);

                        if (panel.YMinValue != Decimal.MaxValue && panel.YMaxValue != Decimal.MinValue)
                        {
                            graphics.DrawString(str_Volume, panel.LabelFont, new SolidBrush(Color.MidnightBlue), new PointF(panel.WorkSpace.Left - size.Width, panel.WorkSpace.Bottom - Convert.ToSingle(i * iOffsetYForXAxis) - size.Height / 2));
                        }
                    }
                }
                else
                {
                    // Other panels use the same bottom-up layout as volume, with 4 lines.
                    Decimal iOffsetYForXAxis = Convert.ToDecimal(panel.WorkSpace.Height) / xAxisNum;

                    Decimal value = (panel.YMinValue != Decimal.MaxValue && panel.YMaxValue != Decimal.MinValue) ? (panel.YMaxValue - panel.YMinValue) / xAxisNum : 0;

                    for (Int32 i = 1; i <= xAxisNum; i++)
                    {
                        graphics.DrawLine(new Pen(System.Drawing.Color.Red, 0.1F), new PointF(panel.WorkSpace.Left, Convert.ToSingle(panel.WorkSpace.Bottom - i * iOffsetYForXAxis)), new PointF(panel.WorkSpace.Right, Convert.ToSingle(panel.WorkSpace.Bottom - i * iOffsetYForXAxis)));

                        Decimal axisValue = panel.YMinValue + i * value;
                        // Indicator values are shown with two decimals instead of the
                        // stock-specific price formatting.
                        String str_AxisValue = String.Format("{0:0.00}", axisValue);

                        size = graphics.MeasureString(str_AxisValue, panel.LabelFont);

                        if (panel.YMinValue != Decimal.MaxValue && panel.YMaxValue != Decimal.MinValue)
                        {
                            // Sign decides the colour: zero or above is red, below zero is green.
                            if (axisValue >= 0)
                            {
                                graphics.DrawString(str_AxisValue, panel.LabelFont, new SolidBrush(Color.Red), new PointF(panel.WorkSpace.Left - size.Width, panel.WorkSpace.Bottom - Convert.ToSingle(i * iOffsetYForXAxis) - size.Height / 2));
                            }
                            else
                            {
                                graphics.DrawString(str_AxisValue, panel.LabelFont, new SolidBrush(Color.Green), new PointF(panel.WorkSpace.Left - size.Width, panel.WorkSpace.Bottom - Convert.ToSingle(i * iOffsetYForXAxis) - size.Height / 2));
                            }
                        }
                    }
                }
            }

            // Time labels go under the aided panel at index Count - 2 of the chart panel count,
            // not under a panel looked up by name.
            ChartPanel panelTimeLine = this.aidedChartPanels[this.chartPanels.Count - 2];

            /*******************Draw X Axis*******************/

            if (this.trendUnitsCollection.Count == 1)
            {
                // Index 0 of the pair is the session start and index 1 the session end; both are
                // labelled, and hours in between are filled in below.
                DateTime startTime = this.startAndEndTime.Value[0];
                DateTime endTime = this.startAndEndTime.Value[1];

                // Pixels per 30 minutes of trading. For example, width 480 and capacity 240
                // minutes give 60 pixels, so each hourly label moves 2 × 60 = 120 pixels.
                Decimal increment = Convert.ToDecimal(this.WorkSpaceWidth) * 30 / totalMinuterCapacity;

                SizeF size = graphics.MeasureString(String.Format("{0:HH:mm}", startTime), panelTimeLine.LabelFont);

                // Start and end labels are centred on the left and right edges of the work space.
                graphics.DrawString(String.Format("{0:HH:mm}", startTime), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(panelTimeLine.WorkSpace.Left - size.Width / 2, panelTimeLine.WorkSpace.Bottom));

                size = graphics.MeasureString(String.Format("{0:HH:mm}", endTime), panelTimeLine.LabelFont);

                graphics.DrawString(String.Format("{0:HH:mm}", endTime), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(panelTimeLine.WorkSpace.Right - size.Width / 2, panelTimeLine.WorkSpace.Bottom));

                DateTime temp = startTime;

                // The running x position starts half a label width left of the work space, so
                // adding whole hour widths keeps each later label centred on its tick.
                Decimal heightOffet = (panelTimeLine.WorkSpace.Left - System.Convert.ToDecimal(size.Width / 2));

                // The loop advances one hour per pass. Reaching or passing the end time returns
                // from the method, which is safe only because nothing follows this loop.
                while (endTime.CompareTo(temp) > 0)
                {
                    temp = temp.AddHours(1);

                    if (temp.CompareTo(endTime) >= 0)
                    {
                        return;
                    }
                
                    Boolean isAssign = false;

                    //目前只支持是时间去掉已经到了关盘时间，中间有休市的时间段的
                    foreach (KeyValuePair<DateTime, DateTime> keyValue in this.breakTimes)
                    {
                        // TimeSpan.Hours is the hours component, negative when temp is before the
                        // break's end. A break is considered while temp is before its end or less
                        // than a full hour past it.
                        if (temp.Subtract(keyValue.Value).Hours < 1)
                        {
                            // The break starts after this hour, so the hour is drawn at the next
                            // normal step.
                            if (keyValue.Key.CompareTo(temp) > 0)
                            {
                                isAssign = true;
                                heightOffet = heightOffet + increment * 2;
                                graphics.DrawString(String.Format("{0:HH:mm}", temp), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(heightOffet), panelTimeLine.WorkSpace.Bottom));
                                break;
                            }
                            else if (keyValue.Key.CompareTo(temp) == 0)
                            {
                                isAssign = true;
                                heightOffet = heightOffet + increment * 2;
                                TimeSpan closeToBreak = keyValue.Value.Subtract(keyValue.Key);
                                graphics.DrawString(String.Format("{0:HH:mm}", temp), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(heightOffet), panelTimeLine.WorkSpace.Bottom));
                                // A break shorter than 30 minutes is not skipped. For a longer
                                // one, the next hour is counted from the break end: in the
                                // example, 13:00 becomes the base, so 14:00 is drawn right after
                                // 11:30.
                                if (closeToBreak.Hours * 60 + closeToBreak.Minutes < 30)
                                {
                                    break;
                                }
                                temp = keyValue.Value;
                                break;
                            }
                            else
                            {
                                isAssign = true;
                                // From here on, temp is past the break start.
                                TimeSpan breakToClose = keyValue.Value.Subtract(keyValue.Key);
                                // A break under 30 minutes is ignored, and the hour advances
                                // normally.
                                if (breakToClose.Hours * 60 + breakToClose.Minutes < 30)
                                {
                                    heightOffet = heightOffet + increment * 2;
                                    graphics.DrawString(String.Format("{0:HH:mm}", temp), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(heightOffet), panelTimeLine.WorkSpace.Bottom));
                                    break;
                                }
                                else if (keyValue.Value.CompareTo(temp) >= 0)
                                {
                                    TimeSpan tempBreak = keyValue.Key.Subtract(startTime);
                                    heightOffet = panelTimeLine.WorkSpace.Left - System.Convert.ToDecimal(size.Width / 2) + (tempBreak.Hours * 60 + tempBreak.Minutes)/30 * increment;
                                    graphics.DrawString(String.Format("{0:HH:mm}", keyValue.Key), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(heightOffet), panelTimeLine.WorkSpace.Bottom));
                                    temp = keyValue.Value;
                                    break;
                                }
                                else
                                {
                                    // temp is past the break end, but by less than an hour, so it
                                    // advances normally.
                                    heightOffet = heightOffet + increment * 2;
                                    graphics.DrawString(String.Format("{0:HH:mm}", temp), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(heightOffet), panelTimeLine.WorkSpace.Bottom));
                                    break;
                                }
                            }
                        }
                    }

                    // No break matched this hour, so it is drawn one hour (two half-hour
                    // increments) to the right of the previous label.
                    if (isAssign == false)
                    {
                        heightOffet = heightOffet + increment * 2;
                        graphics.DrawString(String.Format("{0:HH:mm}", temp), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(heightOffet), panelTimeLine.WorkSpace.Bottom));
                    }
                }
            }
            else
            {
                // 显示多日分时，分时线的横坐标轴交易时间与大盘成交量就不一样了，一个只含有交易时段的，另一个完整的日交易时间。
                DateTime startTime = this.startAndEndTime.Value[0];
                // Across several days, every day shares the same closing time. That time is what
                // gets labelled at each day boundary.
                DateTime endTime = this.startAndEndTime.Value[1];
                
                String formatString = String.Format("{0:HH:mm}", endTime);
                SizeF size = graphics.MeasureString(formatString, panelTimeLine.LabelFont);

                // Position of the last drawn boundary label, starting half a label width left of
                // the work space.
                Decimal height_offet = (panelTimeLine.WorkSpace.Left - System.Convert.ToDecimal(size.Width / 2));

                Int32 xAxisCount = this.trendUnitsCollection.Count;

                // The width is split evenly per day. For example, 600 pixels over 3 days puts
                // boundaries 200 pixels apart, at Left + 200 and Left + 400.
                Decimal spaceOfXAxis = Convert.ToDecimal(this.WorkSpaceWidth) / xAxisCount;

                for (Int32 index = 1; index < xAxisCount; index++)
                {
                    // A boundary is labelled only if it would start more than one label width
                    // after the previous label, so crowded boundaries are skipped rather than
                    // overlapped.
                    if (panelTimeLine.WorkSpace.Left + Convert.ToSingle(index * spaceOfXAxis) - size.Width / 2 - Convert.ToSingle(height_offet) > size.Width)
                    {
                        graphics.DrawString(formatString, panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(panelTimeLine.WorkSpace.Left + Convert.ToSingle(index * spaceOfXAxis) - size.Width / 2), panelTimeLine.WorkSpace.Bottom));
                        // Only drawn boundaries move the reference, so the next gap check is made
                        // against the last label actually shown.
                        height_offet = panelTimeLine.WorkSpace.Left + index * spaceOfXAxis - System.Convert.ToDecimal(size.Width / 2);
                    }
                }

                //最后一次的强制显示
                formatString = String.Format("{0:HH:mm}", endTime);
                size = graphics.MeasureString(formatString, panelTimeLine.LabelFont);

                // The final closing time is always drawn, centred on the right edge, whatever the
                // spacing check decided.
                graphics.DrawString(formatString, panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(panelTimeLine.WorkSpace.Right - size.Width / 2, panelTimeLine.WorkSpace.Bottom));

                DateTime temp = startTime;

                // The hourly walk repeats the single-day rules. It continues from the last
                // boundary label's position (or the left edge if none was drawn) and moves two day
                // widths per hour instead of two half-hour increments.
                while (endTime.CompareTo(temp) > 0)
                {
                    temp = temp.AddHours(1);

                    
                    // As in the single-day case, reaching the end time leaves the method.
                    if (temp.CompareTo(endTime) >= 0)
                    {
                        return;
                    }
                
                    Boolean isAssign = false;

                    //目前只支持是时间去掉已经到了关盘时间，中间有休市的时间段的
                    foreach (KeyValuePair<DateTime, DateTime> keyValue in this.breakTimes)
                    {
                        // Same break test as above: temp before the break end, or less than a full
                        // hour past it.
                        if (temp.Subtract(keyValue.Value).Hours < 1)
                        {
                            // The break is still ahead, so the hour is drawn one step further
                            // right.
                            if (keyValue.Key.CompareTo(temp) > 0)
                            {
                                isAssign = true;
                                height_offet = height_offet + spaceOfXAxis * 2;
                                graphics.DrawString(String.Format("{0:HH:mm}", temp), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(height_offet), panelTimeLine.WorkSpace.Bottom));
                                break;
                            }
                            else if (keyValue.Key.CompareTo(temp) == 0)
                            {
                                
                                // temp is exactly at a break start. A long break makes the next
                                // hour count from the break end.
                                isAssign = true;
                                height_offet = height_offet + spaceOfXAxis * 2;
                                TimeSpan closeToBreak = keyValue.Value.Subtract(keyValue.Key);
                                graphics.DrawString(String.Format("{0:HH:mm}", temp), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(height_offet), panelTimeLine.WorkSpace.Bottom));
                                // Breaks under 30 minutes are not skipped.
                                if (closeToBreak.Hours * 60 + closeToBreak.Minutes < 30)
                                {
                                    break;
                                }
                                temp = keyValue.Value;
                                break;
                            }
                            else
                            {
                                // temp is after the break start. Short breaks advance normally,
                                // and long ones are checked for whether temp falls inside them.
                                isAssign = true;
                                TimeSpan breakToClose = keyValue.Value.Subtract(keyValue.Key);
                                if (breakToClose.Hours * 60 + breakToClose.Minutes < 30)
                                {
                                    height_offet = height_offet + spaceOfXAxis * 2;
                                    graphics.DrawString(String.Format("{0:HH:mm}", temp), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(height_offet), panelTimeLine.WorkSpace.Bottom));
                                    break;
                                }
                                else if (keyValue.Value.CompareTo(temp) >= 0)
                                {
                                    TimeSpan tempBreak = keyValue.Key.Subtract(startTime);
                                    // Inside a long break, the position is rebuilt from whole
                                    // 30-minute steps before the break start, each scaled by one
                                    // day width. The label shows the break start time, and
                                    // counting resumes at the break end.
                                    height_offet = panelTimeLine.WorkSpace.Left - System.Convert.ToDecimal(size.Width / 2) + (tempBreak.Hours * 60 + tempBreak.Minutes)/30 * spaceOfXAxis;
                                    graphics.DrawString(String.Format("{0:HH:mm}", keyValue.Key), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(height_offet), panelTimeLine.WorkSpace.Bottom));
                                    temp = keyValue.Value;
                                    break;
                                }
                                else
                                {
                                    // temp is past the break end by under an hour and advances
                                    // normally.
                                    height_offet = height_offet + spaceOfXAxis * 2;
                                    graphics.DrawString(String.Format("{0:HH:mm}", temp), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(height_offet), panelTimeLine.WorkSpace.Bottom));
                                    break;
                                }
                            }
                        }
                    }

                    // No break matched, so the hour label moves two day widths right of the
                    // previous one.
                    if (isAssign == false)
                    {
                        height_offet = height_offet + spaceOfXAxis * 2;
                        graphics.DrawString(String.Format("{0:HH:mm}", temp), panelTimeLine.LabelFont, new SolidBrush(Color.Red), new PointF(System.Convert.ToSingle(height_offet), panelTimeLine.WorkSpace.Bottom));
                    }
                }
            }
        }
    }
}
