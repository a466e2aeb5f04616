/*
 * Draws the gridlines, scale labels and time-axis labels of the time-sharing chart, and the boxed
 * cross-hair tips for time, value and percent change. DrawAxis walks every chart panel and picks a
 * scale layout by panel name: a price scale centred on preClosePrice for TimeLine, a bottom-up
 * scale for Volume, and a four-line scale for any other panel. It then labels the shared time
 * axis, either as one trading day in half-hour steps or as several dated day columns. DrawAxisTip
 * boxes the time, value and percent at crossCurveIndex, using either the keyboard flag isKeyDown
 * or the mouse point. Both methods hold draw_lock and read shared chart state such as panel
 * ranges, breakTimes and preClosePrice. DrawAxis may write preClosePrice back from
 * GlobalData.prePricelist when it is zero, and DrawAxisTip then reads that value.
 */
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using AddIns_Global_View;
using Alnonex.Framework.Quote.StockInfo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;


namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 分时图
    /// </summary>
    public partial class TimeLineChart : QuoteChart
    {
        /// <summary>
        /// 绘制坐标轴
        /// </summary>
        void DrawAxis(Graphics graphics)
        {
            // The whole pass holds draw_lock, so panel ranges, preClosePrice and the time data are
            // read and drawn as one consistent set. Nothing is drawn until today's trend units
            // exist.
            lock (draw_lock)
            {
                if (trendUnitsToday == null || trendUnitsToday.Count == 0)
                    return;

                foreach (ChartPanel panel in chartPanels.Values)
                {
                    // The indicator menu panel gets no gridlines or scale labels.
                    if (panel.PanelName == "IndicatorMenu")
                        continue;
                    int lineCount = 0;
                    SizeF textSize = SizeF.Empty;
                   

                    // The upper-cased code type selects the digit format that StockConstInfo
                    // applies to every price label of this panel.
                    string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
                    switch (panel.PanelName)
                    {
                        case "TimeLine":

                            #region 绘制分时线坐标
                            // The number of gridline pairs above and below the midline scales with
                            // height. With three chart panels there is one pair per 42 pixels,
                            // capped at 5; otherwise one per 55 pixels, with a floor of 3. A
                            // height of 210 in the three-panel case gives 210/42 = 5 pairs. A
                            // height of 110 in the other case gives 2, which is raised to 3.
                            if (chartPanels.Count == 3)
                            {
                                lineCount = (int)(panel.WorkSpace.Height / 42 + 0.5);
                                if (lineCount > 5)
                                    lineCount = 5;
                            }
                            else
                            {
                                lineCount = (int)(panel.WorkSpace.Height / 55 + 0.5);
                                if (lineCount < 4)
                                    lineCount = 3;
                            }
                            // The panel is cut into lineCount*2 equal bands, so the scale is
                            // symmetric about the vertical midpoint, which stands for
                            // preClosePrice. With YMaxValue 10.5, YMinValue 9.5 and 5 pairs, each
                            // band is worth 1/10 = 0.1.
                            decimal stepHeight = Convert.ToDecimal(panel.WorkSpace.Height) / (lineCount * 2);
                            decimal stepValue = (panel.YMaxValue - panel.YMinValue) / (lineCount * 2);
                            //绘制分时线和均线的照片轴横线
                            graphics.DrawLine(pen, new PointF((float)panel.WorkSpace.Left, (float)(panel.WorkSpace.Top + (panel.WorkSpace.Height / 2))), new PointF((float)panel.WorkSpace.Right, (float)(panel.WorkSpace.Top + (panel.WorkSpace.Height / 2))));
                            String prePriceStr;
                            // new decimal(1,0,0,false,2) is 0.01. When one band is worth less than
                            // a hundredth but more than zero, FormatDigitNumberOther replaces
                            // FormatDigitNumber; the same test is repeated for every price label
                            // below.
                            if (stepValue < new decimal(1, 0, 0, false, 2) && stepValue > 0)
                            {
                                prePriceStr = StockConstInfo.FormatDigitNumberOther(codeType, preClosePrice);
                            }
                            else
                            {
                                prePriceStr = StockConstInfo.FormatDigitNumber(codeType, preClosePrice);
                            }
                            // The reference price is right-aligned against the work space's left
                            // edge and centred on the midline. Its percent change is always zero
                            // and is drawn at the right edge.
                            textSize = graphics.MeasureString(prePriceStr, panel.LabelFont);
                            graphics.DrawString(prePriceStr, panel.LabelFont, solidBrush9,
                                                new PointF(panel.WorkSpace.Left - textSize.Width,
                                                panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) - (textSize.Height / 2.0f))
                                                );
                            textSize = graphics.MeasureString(string.Format("{0:P}", 0), panel.LabelFont);
                            graphics.DrawString(string.Format("{0:P}", 0), panel.LabelFont, solidBrush9,
                                                new PointF(panel.WorkSpace.Right,
                                                panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) - (textSize.Height / 2.0f))
                                                );
                            //绘制分时图 底部横线
                            graphics.DrawLine(pen1, new PointF(panel.WorkSpace.Left, panel.WorkSpace.Bottom), new PointF(panel.WorkSpace.Right, panel.WorkSpace.Bottom));
                         
                            // Each step draws a mirrored pair of gridlines step*stepHeight above
                            // and below the midline. The raised price goes in solidBrush6 on the
                            // upper line and the lowered price in solidBrush7 on the lower line.
                            // With preClosePrice 10.00 and stepValue 0.1, step 1 is labelled 10.10
                            // and 9.90.
                            for (int step = 1; step <= lineCount; step++)
                            {
                                decimal upperPrice = preClosePrice + (stepValue * step);
                                decimal lowerPrice = preClosePrice - (stepValue * step);
                                
                               
                                //绘制分时线坐标刻度线条
                                pen2.Width = pen2.Width * Convert.ToSingle(0.01);
                                // GDI+ y grows downward, so subtracting from the midline moves a
                                // line up toward higher prices and adding moves it down.
                                graphics.DrawLine(pen2, new PointF(panel.WorkSpace.Left, Convert.ToSingle(((panel.WorkSpace.Top + (panel.WorkSpace.Height / 2)) - ((decimal)step * stepHeight)))), new PointF(panel.WorkSpace.Right, Convert.ToSingle(((panel.WorkSpace.Top + (panel.WorkSpace.Height / 2)) - ((decimal)step * stepHeight)))));
                                graphics.DrawLine(pen2, new PointF(panel.WorkSpace.Left, Convert.ToSingle(((panel.WorkSpace.Top + (panel.WorkSpace.Height / 2)) + ((decimal)step * stepHeight)))), new PointF(panel.WorkSpace.Right, Convert.ToSingle(((panel.WorkSpace.Top + (panel.WorkSpace.Height / 2)) + ((decimal)step * stepHeight)))));
                                //绘制比例缓冲
                                if (stepValue < new decimal(1, 0, 0, false, 2) && stepValue > 0)
                                {
                                    prePriceStr = StockConstInfo.FormatDigitNumberOther(codeType, upperPrice);
                                }
                                else
                                {
                                    prePriceStr = StockConstInfo.FormatDigitNumber(codeType, upperPrice);
                                }
                                textSize = graphics.MeasureString(prePriceStr, panel.LabelFont);
                                graphics.DrawString(prePriceStr, panel.LabelFont, solidBrush6, new PointF(panel.WorkSpace.Left - textSize.Width, Convert.ToSingle(((panel.WorkSpace.Top + (panel.WorkSpace.Height / 2)) - ((decimal)step * stepHeight)) - Convert.ToDecimal((textSize.Height / 2.0f)))));
                                //绘制下方比例坐标
                                if (stepValue < new decimal(1, 0, 0, false, 2) && stepValue > 0)
                                {
                                    prePriceStr = StockConstInfo.FormatDigitNumberOther(codeType, lowerPrice);
                                }
                                else
                                {
                                    prePriceStr = StockConstInfo.FormatDigitNumber(codeType, lowerPrice);
                                }
                                // The lower price reuses textSize measured for the upper price, so
                                // both labels are right-aligned by the upper label's width.
                                graphics.DrawString(prePriceStr, panel.LabelFont, solidBrush7,
                                           new PointF(panel.WorkSpace.Left - textSize.Width, Convert.ToSingle(((panel.WorkSpace.Top + (panel.WorkSpace.Height / 2)) + ((decimal)step * stepHeight)) - Convert.ToDecimal((textSize.Height / 2.0f)))));

                                // Both percentages have the same magnitude, stepValue*step divided
                                // by preClosePrice, with no sign; colour alone separates rise from
                                // fall. With 0.1 and 10.00, step 1 gives 0.01, which {0:P} renders
                                // as one percent.
                                if (preClosePrice != decimal.Zero)
                                {
                                    decimal upperPercent = (stepValue * step) / preClosePrice;
                                    decimal lowerPercent = (stepValue * step) / preClosePrice;
                                    textSize = graphics.MeasureString(string.Format("{0:P}", upperPercent), panel.LabelFont);
                                    graphics.DrawString(string.Format("{0:P}", upperPercent), panel.LabelFont, solidBrush6, new PointF(panel.WorkSpace.Right, Convert.ToSingle(((panel.WorkSpace.Top + (panel.WorkSpace.Height / 2)) - ((decimal)step * stepHeight)) - Convert.ToDecimal((textSize.Height / 2.0f)))));
                                    textSize = graphics.MeasureString(string.Format("{0:P}", lowerPercent), panel.LabelFont);
                                    graphics.DrawString(string.Format("{0:P}", lowerPercent), panel.LabelFont, solidBrush7, new PointF(panel.WorkSpace.Right, Convert.ToSingle(((panel.WorkSpace.Top + (panel.WorkSpace.Height / 2)) + ((decimal)step * stepHeight)) - Convert.ToDecimal((textSize.Height / 2.0f)))));
                                }
                                else
                                {
                                    // When the reference price is still zero, it is looked up by
                                    // StockCode and written to the preClosePrice field, so later
                                    // steps, later draws and DrawAxisTip see it. If the list has
                                    // no entry, the percentages fall back to zero instead of
                                    // dividing by zero.
                                    if (GlobalData.prePricelist.Keys.Contains(StockCode))
                                        preClosePrice = GlobalData.prePricelist[StockCode];
                                    decimal upperPercent = preClosePrice == 0 ? 0 : ((stepValue * step) / preClosePrice);
                                    decimal lowerPercent = preClosePrice == 0 ? 0 : ((stepValue * step) / preClosePrice);

                                    textSize = graphics.MeasureString(string.Format("{0:P}", upperPercent), panel.LabelFont);
                                    graphics.DrawString(string.Format("{0:P}", upperPercent), panel.LabelFont, solidBrush6, new PointF(panel.WorkSpace.Right, Convert.ToSingle(((panel.WorkSpace.Top + (panel.WorkSpace.Height / 2)) - ((decimal)step * stepHeight)) - Convert.ToDecimal((textSize.Height / 2.0f)))));
                                    textSize = graphics.MeasureString(string.Format("{0:P}", lowerPercent), panel.LabelFont);
                                    graphics.DrawString(string.Format("{0:P}", lowerPercent), panel.LabelFont, solidBrush7, new PointF(panel.WorkSpace.Right, Convert.ToSingle(((panel.WorkSpace.Top + (panel.WorkSpace.Height / 2)) + ((decimal)step * stepHeight)) - Convert.ToDecimal((textSize.Height / 2.0f)))));
                                }
                            }
                            #endregion
                            break;

                        case "Volume":
                            #region 绘制成交量
                            // Volume lines are spaced one per 30 pixels when the panel is taller
                            // than 110 pixels, and fixed at 4 otherwise; the panel count does not
                            // change the result. A height of 150 gives 5 lines.
                            if (chartPanels.Count == 3)
                            {
                                if (panel.WorkSpace.Height > 110)
                                {
                                    lineCount = (int)(panel.WorkSpace.Height / 30 + 0.5);
                                }
                                else
                                {
                                    lineCount = 4;
                                }

                            }
                            else
                            {
                                if (panel.WorkSpace.Height > 110)
                                {
                                    lineCount = (int)(panel.WorkSpace.Height / 30 + 0.5);
                                }
                                else
                                {
                                    lineCount = 4;
                                }
                            }
                            // Volume bands rise from the panel bottom rather than a midline. Line
                            // step sits step*stepHeight above Bottom and is labelled YMinValue +
                            // step*stepValue, rounded to a whole number by {0:0}. With YMinValue
                            // 0, YMaxValue 10000 and 5 lines at height 150, labels run from 2000
                            // to 10000, 30 pixels apart.
                            stepValue = (panel.YMaxValue - panel.YMinValue) / lineCount;
                            stepHeight = Convert.ToDecimal(panel.WorkSpace.Height) / lineCount;
                            for (int step = 1; step <= lineCount; step++)
                            {
                                graphics.DrawLine(pen2, new PointF(panel.WorkSpace.Left, Convert.ToSingle((decimal)panel.WorkSpace.Bottom - (step * stepHeight))), new PointF(panel.WorkSpace.Right, Convert.ToSingle((decimal)panel.WorkSpace.Bottom - (step * stepHeight))));
                                textSize = graphics.MeasureString(string.Format("{0:0}", panel.YMinValue + (stepValue * step)), panel.LabelFont);
                                // If the label would start at or left of x = 0, its width is taken
                                // as 45, so it is placed 45 pixels left of the work space.
                                if (panel.WorkSpace.Left - textSize.Width <= 0)
                                    textSize.Width = 45;
                                // new decimal(-1,-1,-1,false,0) is decimal.MaxValue and the
                                // negative form is decimal.MinValue. Labels are skipped while
                                // YMinValue or YMaxValue still holds that extreme, but the
                                // gridlines are still drawn.
                                if (panel.YMinValue != new decimal(-1, -1, -1, false, 0) && panel.YMaxValue != new decimal(-1, -1, -1, true, 0))
                                {
                                    if (GlobalData.isShowBeiyouStockinfo)
                                    {
                                        graphics.DrawString(string.Format("{0:0}", panel.YMinValue + (stepValue * step)), panel.LabelFont, solidBrush3,
                                                          new PointF(panel.WorkSpace.Left - textSize.Width, Convert.ToSingle((panel.WorkSpace.Bottom - Convert.ToSingle((step * stepHeight))) - (textSize.Height / 2.0f))));
                                    }
                                    else
                                    {
                                        graphics.DrawString(string.Format("{0:0}", panel.YMinValue + (stepValue * step)), panel.LabelFont, solidBrush3,
                                                          new PointF(panel.WorkSpace.Left - textSize.Width, Convert.ToSingle((panel.WorkSpace.Bottom - Convert.ToSingle((step * stepHeight))) - (textSize.Height / 2.0f))));
                                    }
                                }

                            }
                            #endregion
                            break;

                        default:
                            // Other panels are scaled only when their range is non-zero; a flat
                            // range draws neither lines nor labels.
                            if (!(panel.YMaxValue - panel.YMinValue == 0))
                            {
                                // getZuoBiao supplies the label values and getZuoBiaoSpace the
                                // pixel gap before each line. Four entries of each list are read,
                                // so both must hold at least four or indexing throws.
                                List<decimal> listV = getZuoBiao(panel.YMaxValue,panel.YMinValue);
                                List<decimal> listH = getZuoBiaoSpace(panel.YMaxValue, panel.YMinValue, Convert.ToDecimal(panel.WorkSpace.Height),listV);
                                decimal offset = 0;
                                for (int step = 0; step < 4; step++)
                                {
                                    // The gaps accumulate, so line step sits the sum of
                                    // listH[0..step] above Bottom and carries listV[step] with two
                                    // decimals.
                                    offset += listH[step];

                                    graphics.DrawLine(pen2, new PointF(panel.WorkSpace.Left, Convert.ToSingle((decimal)panel.WorkSpace.Bottom - offset)), new PointF(panel.WorkSpace.Right, Convert.ToSingle((decimal)panel.WorkSpace.Bottom - offset)));
                                    if (listV[step] < 0)
                                    {
                                        textSize = graphics.MeasureString(string.Format("{0:0.00}", listV[step]), panel.LabelFont);
                                    }
                                    else
                                    {
                                        textSize = graphics.MeasureString(string.Format("{0:0.00}", listV[step]), panel.LabelFont);
                                    }

                                    // This is the same extreme-value test as the volume panel;
                                    // continue skips only the label, after its gridline has been
                                    // drawn.
                                    if (panel.YMinValue == new decimal(-1, -1, -1, false, 0) || panel.YMaxValue == new decimal(-1,-1,-1,true,0))
                                        continue;

                                    if (listV[step] >= 0)
                                        graphics.DrawString(string.Format("{0:0.00}", listV[step]), panel.LabelFont, solidBrush3, new PointF(panel.WorkSpace.Left - textSize.Width, Convert.ToSingle(panel.WorkSpace.Bottom - Convert.ToSingle((offset)) - (textSize.Height / 2.0f))));
                                    else
                                        graphics.DrawString(string.Format("{0:0.00}", listV[step]), panel.LabelFont, solidBrush3, new PointF(panel.WorkSpace.Left - textSize.Width, Convert.ToSingle(panel.WorkSpace.Bottom - Convert.ToSingle((offset)) - (textSize.Height / 2.0f))));

                                }
                            }
                            break;
                    }
                }
                // The time axis is drawn beneath aidedChartPanels[chartPanels.Count-2], so that
                // list must hold at least chartPanels.Count-1 panels.
                ChartPanel axisPanel = aidedChartPanels[chartPanels.Count-2];
                // A single trend unit collection means one trading day labelled every 30 minutes.
                // More than one collection switches to the multi-day layout.
                if (trendUnitsCollection.Count == 1)//分时图坐标
                {
                    DateTime bartTime = startAndEndTime.Value[0];
                    DateTime endTime = startAndEndTime.Value[1];
                    // minuteStep is the pixel width of 30 minutes. With WorkSpaceWidth 480 and
                    // totalMinuterCapacity 240, one half hour is 60 pixels.
                    decimal minuteStep = (Convert.ToDecimal(WorkSpaceWidth) * 30) / totalMinuterCapacity;
                    SizeF size = graphics.MeasureString(string.Format("{0:HH:mm}", bartTime), axisPanel.LabelFont);
                    graphics.DrawString(string.Format("{0:HH:mm}", bartTime), axisPanel.LabelFont, solidBrush3,
                                      new PointF(axisPanel.WorkSpace.Left - size.Width / 2.0f, axisPanel.WorkSpace.Bottom));
                    size = graphics.MeasureString(string.Format("{0:HH:mm}", endTime), axisPanel.LabelFont);
                    graphics.DrawString(string.Format("{0:HH:mm}", endTime), axisPanel.LabelFont, solidBrush3, new PointF(axisPanel.WorkSpace.Right - size.Width / 2.0f, axisPanel.WorkSpace.Bottom));
                    // left starts half a label width left of the axis, so each minuteStep advance
                    // roughly centres an HH:mm label on its tick. size holds the end label's
                    // measurement and serves as the width of every label.
                    DateTime temp = bartTime;
                    decimal left = axisPanel.WorkSpace.Left - Convert.ToDecimal(size.Width / 2f);
                    // temp advances 30 minutes per pass and stops before endTime, whose label is
                    // already drawn; each pass draws at most one label.
                    while (endTime.CompareTo(temp) > 0)
                    {
                        temp = temp.AddMinutes(30);
                        if (temp.CompareTo(endTime) >= 0)
                        {
                            break;
                        }
                        bool handledByBreak = false;
                        // Only the first pair whose test holds is applied; Key is the break start
                        // and Value the break end. The test holds when temp precedes Value or
                        // trails it by under an hour, judged by TimeSpan.Hours. Trace with start
                        // 09:30, one break 11:30 to 13:00 and end 15:00: 10:00 through 11:00 fall
                        // before Key, 11:30 equals Key, 13:30 takes the past-break branch, and
                        // 14:00 is a full hour past Value, so no pair matches and the default path
                        // draws it.
                        foreach (KeyValuePair<DateTime, DateTime> pair in breakTimes)//坐标显示。存在休盘周期
                        {
                            if (temp.Subtract(pair.Value).Hours < 1)
                            {
                                if (pair.Key.CompareTo(temp) > 0)
                                {
                                    handledByBreak = true;
                                    left += minuteStep;
                                    graphics.DrawString(string.Format("{0:HH:mm}", temp), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(left), axisPanel.WorkSpace.Bottom));
                                    break;
                                }
                                // At the break start, one combined start/end label is drawn 0.8 of
                                // a slot past the current position (3.2 quarters). For a break of
                                // 30 minutes or more, temp jumps to the break end, so 11:30/13:00
                                // is followed by 13:30. The HH:mm specifier has no effect on an
                                // already-built string, so the text prints as concatenated.
                                if (pair.Key.CompareTo(temp) == 0)
                                {
                                    handledByBreak = true;
                                    decimal labelX = left + ((minuteStep / 4) * 3.2m);
                                    left += minuteStep;
                                    TimeSpan span = pair.Value.Subtract(pair.Key);
                                    String star = string.Format("{0:HH:mm}", temp);
                                    String end = string.Format("{0:HH:mm}", pair.Value);
                                    graphics.DrawString(string.Format("{0:HH:mm}", star + "/" + end), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(labelX), axisPanel.WorkSpace.Bottom));
                                    if (((span.Hours * 60) + span.Minutes) >= 30)
                                        temp = pair.Value;
                                    break;
                                }
                                handledByBreak = true;
                                TimeSpan span2 = pair.Value.Subtract(pair.Key);
                                // Breaks shorter than 30 minutes leave the half-hour rhythm
                                // unchanged.
                                if (((span2.Hours * 60) + span2.Minutes) < 30)
                                {
                                    left += minuteStep;
                                    graphics.DrawString(string.Format("{0:HH:mm}", temp), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(left), axisPanel.WorkSpace.Bottom));
                                }
                                else
                                {
                                    // Here temp falls inside a long break. left is reset to the
                                    // break start, counted in whole 30-minute slots from bartTime
                                    // by integer division; the break-start time is labelled there
                                    // and temp resumes at the break end.
                                    if (pair.Value.CompareTo(temp) >= 0)
                                    {
                                        TimeSpan span3 = pair.Key.Subtract(bartTime);
                                        left = (axisPanel.WorkSpace.Left - Convert.ToDecimal(size.Width / 2f)) + (((span3.Hours * 60) + span3.Minutes) / 30) * minuteStep;
                                        graphics.DrawString(string.Format("{0:HH:mm}", pair.Key), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(left), axisPanel.WorkSpace.Bottom));
                                        temp = pair.Value;
                                    }
                                    else
                                    {
                                        left += minuteStep;
                                        graphics.DrawString(string.Format("{0:HH:mm}", temp), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(left), axisPanel.WorkSpace.Bottom));
                                    }
                                }
                                break;
                            }
                        }
                        // No break rule applied, so the ordinary 30-minute advance and label
                        // happen here.
                        if (!handledByBreak)
                        {
                            left += minuteStep;
                            graphics.DrawString(string.Format("{0:HH:mm}", temp), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(left), axisPanel.WorkSpace.Bottom));
                        }
                    }

                }
                else//分时图五日坐标
                {
                    // The width is split into n equal day columns. Earlier columns get a date and
                    // a "前N日" caption, and time labels are laid out from the newest column's
                    // start.
                    DateTime bartTime = startAndEndTime.Value[0];
                    DateTime endTime = startAndEndTime.Value[1];
                    string endTimeStr = string.Format("{0:HH:mm}", endTime);
                    SizeF size = graphics.MeasureString(endTimeStr, axisPanel.LabelFont);
                    // left tracks the x of the last placed label, so the date loop skips columns
                    // whose label would overlap it.
                    decimal left = axisPanel.WorkSpace.Left - Convert.ToDecimal(size.Width / 2f);

                    int n = trendUnitsCollection.Count;
                    decimal detlaWidth = Convert.ToDecimal(WorkSpaceWidth) / n;
                    for (int i = 1; i < n; i++)
                    {
                        // A date is drawn only when the next column boundary lies more than one
                        // label width past the previous label. tradedDates[Count-(n-i)-1] puts the
                        // oldest of the last n dates in column 0 (index Count-5 when n is 5) and
                        // the second-newest in column n-2. tradedDates must therefore hold at
                        // least n entries.
                        if (axisPanel.WorkSpace.Left + Convert.ToSingle(i * detlaWidth) - (size.Width / 2.0f) - Convert.ToSingle(left) > size.Width)
                        {
                            int index = 0;
                            index = tradedDates.Count - (n - i) - 1;
                            graphics.DrawString(tradedDates[index].ToString("yyyyMMdd"), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(axisPanel.WorkSpace.Left + Convert.ToSingle((i - 1) * detlaWidth) - (size.Width / 2.0f)), axisPanel.WorkSpace.Bottom));
                            //设置时间和前n日的间距和位置
                            graphics.DrawString("前" + Convert.ToString(n - i) + "日", axisPanel.HisLabelFont, solidBrush3, new PointF(Convert.ToSingle(axisPanel.WorkSpace.Left + Convert.ToSingle((i - 1) * detlaWidth)), aidedChartPanels[0].WorkSpace.Top + 5));
                            // left moves to the boundary of column i, so after the loop it marks
                            // the newest column's start if that column's date was placed.
                            left = axisPanel.WorkSpace.Left + i * detlaWidth - Convert.ToDecimal(size.Width / 2f);
                        }
                    }

                    // Here 30 minutes is measured inside one day column: with detlaWidth 96 and
                    // totalMinuterCapacity 240 it is 12 pixels.
                    decimal minuteStep = Convert.ToDecimal(detlaWidth) * 30 / totalMinuterCapacity;//关键点
                    size = graphics.MeasureString(string.Format("{0:HH:mm}", endTime), axisPanel.LabelFont);
                    // The session start is drawn at left, the newest column's start after the date
                    // loop, and the time ticks proceed from there.
                    graphics.DrawString(string.Format("{0:HH:mm}", bartTime), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(left), axisPanel.WorkSpace.Bottom));
                    graphics.DrawString(endTimeStr, axisPanel.LabelFont, solidBrush3, new PointF(axisPanel.WorkSpace.Right - size.Width / 2.0f, axisPanel.WorkSpace.Bottom));
                    DateTime temp = bartTime;
                    int nn = 2;
                    while (endTime.CompareTo(temp) > 0)
                    {
                        // With up to six days the ticks are hourly, two 30-minute slots; above six
                        // they fall every two hours, four slots. nn scales each advance to match.
                        if (n <= 6)
                        {
                            temp = temp.AddHours(1);
                            nn = 2;
                        }
                        else
                        {
                            temp = temp.AddHours(2);
                            nn = 4;
                        }
                        if (temp.CompareTo(endTime) >= 0)
                        {
                            break;
                        }
                        bool handledByBreak = false;
                        // Break handling follows the single-day axis, but advances by
                        // minuteStep*nn and centres the combined start/end label half an advance
                        // past the current position.
                        foreach (KeyValuePair<DateTime, DateTime> pair in breakTimes)//5日分时图
                        {
                            if (temp.Subtract(pair.Value).Hours < 1)
                            {
                                if (pair.Key.CompareTo(temp) > 0)
                                {
                                    handledByBreak = true;
                                    left += minuteStep * nn;
                                    graphics.DrawString(string.Format("{0:HH:mm}", temp), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(left), axisPanel.WorkSpace.Bottom));
                                    break;
                                }
                                if (pair.Key.CompareTo(temp) == 0)
                                {
                                    handledByBreak = true;
                                    decimal labelX = left + minuteStep * nn / 2;
                                    left += minuteStep * nn;
                                    TimeSpan span = pair.Value.Subtract(pair.Key);
                                    String star = string.Format("{0:HH:mm}", temp);
                                    String end = string.Format("{0:HH:mm}", pair.Value);
                                    graphics.DrawString(string.Format("{0:HH:mm}", star + "/" + end), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(labelX), axisPanel.WorkSpace.Bottom));
                                    if (((span.Hours * 60) + span.Minutes) >= 30)
                                        temp = pair.Value;
                                    break;
                                }
                                handledByBreak = true;
                                TimeSpan span2 = pair.Value.Subtract(pair.Key);
                                if (((span2.Hours * 60) + span2.Minutes) < 30)
                                {
                                    left +=  minuteStep * nn ;
                                    graphics.DrawString(string.Format("{0:HH:mm}", temp), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(left), axisPanel.WorkSpace.Bottom));
                                }
                                else
                                {
                                    // Inside a long break, left is recomputed from the axis's left
                                    // edge plus the whole 30-minute slots between bartTime and the
                                    // break start, and temp resumes at the break end.
                                    if (pair.Value.CompareTo(temp) >= 0)
                                    {
                                        TimeSpan span3 = pair.Key.Subtract(bartTime);
                                        left = (axisPanel.WorkSpace.Left - Convert.ToDecimal(size.Width / 2f)) + (((span3.Hours * 60) + span3.Minutes) / 30) * minuteStep;
                                        graphics.DrawString(string.Format("{0:HH:mm}", pair.Key), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(left), axisPanel.WorkSpace.Bottom));
                                        temp = pair.Value;
                                    }
                                    else
                                    {
                                        left += detlaWidth * nn;
                                        graphics.DrawString(string.Format("{0:HH:mm}", temp), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(left), axisPanel.WorkSpace.Bottom));
                                    }
                                }
                                break;
                            }
                        }
                        if (!handledByBreak)
                        {
                            // The default advance is nn slots, matching the label interval.
                            left += minuteStep * nn;
                            graphics.DrawString(string.Format("{0:HH:mm}", temp), axisPanel.LabelFont, solidBrush3, new PointF(Convert.ToSingle(left), axisPanel.WorkSpace.Bottom));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绘制坐标轴提示
        /// </summary>
        void DrawAxisTip(Graphics graphics)
        {
            // Tips are drawn only under draw_lock and only while crossCurveIndex is a valid point
            // index in [0, CurrentPointsNum). The time tip sits under aidedChartPanels[Count-2],
            // the panel DrawAxis labels.
            lock (draw_lock)
            {
                if (this.trendUnitsToday == null || this.trendUnitsToday.Count == 0 || this.crossCurveIndex < 0 || this.crossCurveIndex >= CurrentPointsNum)
                    return;
                ChartPanel panel = aidedChartPanels[aidedChartPanels.Count - 2];
                #region 绘制横纵坐标提示框
                // The keyboard path reads the TimeLine series point at crossCurveIndex directly.
                // The mouse path below converts the pointer's y instead.
                if (isKeyDown)
                {
                    int left = panel.WorkSpace.Left + 2;
                    // The tip's right edge lies at Left + 2 + AxisSpace*crossCurveIndex, just
                    // below the panel. With Left 50, AxisSpace 2 and index 30, it ends at x = 112.
                    int x = Convert.ToInt32(left + AxisSpace * crossCurveIndex);
                    String tip = string.Format("{0:MM-dd HH:mm}", CrossCurveIndexToDateTime(crossCurveIndex));
                    SizeF size1 = graphics.MeasureString(tip, tipFont);
                    RectangleF rect1 = new RectangleF(new PointF(x - size1.Width, panel.WorkSpace.Bottom), new SizeF(size1.Width, size1.Height));
                    graphics.DrawRectangle(pen3, rect1.X, rect1.Y, rect1.Width, rect1.Height);
                    graphics.FillRectangle(solidBrush11, rect1);
                    graphics.DrawString(tip, tipFont, tipFontBrush, rect1);
                    // The price box is right-aligned against TimeLine.LeftSpace, at the y that
                    // CoordinateValueToPanelValue maps the price to. TrendLineSeriesList[0] must
                    // hold a point at crossCurveIndex.
                    String y = StockConstInfo.FormatDigitNumber(Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper(), chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data);
                    SizeF size2 = graphics.MeasureString(y, tipFont);
                    RectangleF rect2 = new RectangleF(new PointF(chartPanels["TimeLine"].LeftSpace - size2.Width, CoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)), new SizeF(size2.Width, size2.Height));
                    graphics.DrawRectangle(pen3, rect2.X, rect2.Y, rect2.Width, rect2.Height);
                    graphics.FillRectangle(solidBrush11, rect2);
                    graphics.DrawString(y, tipFont, tipFontBrush, rect2);
                    // The percent change from preClosePrice is shown as an absolute value in a box
                    // the size of the price box. Colour carries the sign: solidBrush6 for a rise,
                    // solidBrush8 for no change and solidBrush7 for a fall. For example, 10.20
                    // over 10.00 gives 0.02, drawn as two percent in solidBrush6.
                    if (preClosePrice != decimal.Zero)
                    {
                        decimal percent = (chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data - preClosePrice) / preClosePrice;
                        rect2 = new RectangleF(new PointF(chartPanels["TimeLine"].WorkSpace.Right, CoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)), new SizeF(size2.Width, size2.Height));
                        graphics.DrawRectangle(pen4, rect2.X, rect2.Y, rect2.Width, rect2.Height);
                        graphics.FillRectangle(tipBackgroundBrush, rect2);
                        if (percent > 0)
                            graphics.DrawString(string.Format("{0:P}", Math.Abs(percent)), tipFont, solidBrush6, rect2);
                        else if (percent == 0)
                            graphics.DrawString(string.Format("{0:P}", Math.Abs(percent)), tipFont, solidBrush8, rect2);
                        else
                            graphics.DrawString(string.Format("{0:P}", Math.Abs(percent)), tipFont, solidBrush7, rect2);
                    }
                    // Clearing the flag limits the keyboard tip to one draw; the next call takes
                    // the mouse path unless the flag is set again.
                    isKeyDown = false;
                }
                else
                {
                    // The mouse path draws nothing unless GetCrossCurvePoint reports a usable
                    // point.
                    KeyValuePair<Point, bool> keyValue = GetCrossCurvePoint();
                    if (!keyValue.Value)
                        return;
                    #region 显示横轴上刻度的时间和时间
                    int left = panel.WorkSpace.Left + 2;
                    int x = Convert.ToInt32(left + AxisSpace * crossCurveIndex);
                    // This tip shows HH:mm only, unlike the MM-dd HH:mm of the keyboard tip.
                    String tip = string.Format("{0:HH:mm}", CrossCurveIndexToDateTime(crossCurveIndex));
                    SizeF size1 = graphics.MeasureString(tip, tipFont);
                    RectangleF rect1 = new RectangleF(new PointF(x - size1.Width, panel.WorkSpace.Bottom), new SizeF(size1.Width, size1.Height));
                    graphics.DrawRectangle(pen3, rect1.X, rect1.Y, rect1.Width, rect1.Height);
                    graphics.FillRectangle(solidBrush11, rect1);
                    graphics.DrawString(tip, tipFont, tipFontBrush, rect1);
                    #endregion
                    #region 横轴右侧的刻度
                    string strValue = string.Empty;
                    SizeF size2;
                    // On the Volume panel, the value under the pointer becomes a whole number
                    // through Convert.ToUInt64, which rounds and throws OverflowException for a
                    // negative value. Other panels use the price format.
                    if ("Volume" == GetChartPanelName(keyValue.Key.Y))
                        strValue = Convert.ToString(Convert.ToUInt64(PanelValueToCoordinateValue(keyValue.Key.Y)));
                    else
                    {
                        strValue = StockConstInfo.FormatDigitNumber(Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper(), PanelValueToCoordinateValue(keyValue.Key.Y));
                    }
                    // size2 also sizes the percent box below.
                    size2 = graphics.MeasureString(strValue, tipFont);
                    // The percent box appears only when the pointer is over the TimeLine panel and
                    // the reference price is non-zero. It is placed at that panel's right edge at
                    // the pointer's y and shows the absolute change in white.
                    if (preClosePrice != decimal.Zero && GetChartPanelName(keyValue.Key.Y) == "TimeLine")
                    {
                        decimal value = (PanelValueToCoordinateValue(keyValue.Key.Y) - preClosePrice) / preClosePrice;
                        RectangleF rect2 = new RectangleF(new PointF((float)chartPanels["TimeLine"].WorkSpace.Right, Convert.ToSingle(keyValue.Key.Y)), new SizeF(size2.Width, size2.Height));
                        graphics.DrawRectangle(pen3, rect2.X, rect2.Y, rect2.Width, rect2.Height);
                        graphics.FillRectangle(solidBrush11, rect2);
                        graphics.DrawString(string.Format("{0:P}", Math.Abs(value)), tipFont, Brushes.White, rect2);
                    }
                    #endregion

                }
                #endregion
            }
        }
    }
}
