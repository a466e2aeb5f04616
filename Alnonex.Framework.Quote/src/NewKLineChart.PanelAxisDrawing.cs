/*
 * Draws the axes, tick marks, value labels and optional dashed grid lines for one chart panel. The
 * horizontal axis goes on only one panel: the last one when there are at most two panels,
 * otherwise the second-to-last. Every panel gets a vertical axis at the left edge of its work
 * space. The "KLine" panel's scale depends on the chart's mode (ordinary prices, percentage change
 * or log10 prices), while other panels use a plain linear scale. Each branch gets a first tick and
 * step from CalculateSpaceScale, then walks upward, turning each tick into a pixel row through
 * CoordinateValueToPanelValue or LogCoordinateValueToPanelValue.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    public partial class NewKLineChart : QuoteChart
    {
        /// <summary>
        /// The vertical axis is drawn before any early return, so it appears even when the
        /// percentage or log branch gives up without drawing ticks.
        /// </summary>
        private void DrawAxis(Graphics graphics, ChartPanel chartPanel)
        {
            // CalculateSpaceScale fills these three through ref, and each loop below then advances
            // them in step.
            decimal startValue = 0;
            decimal intervalValue = 0;
            var ySegmentCount = 0;
            // The condition pairs up as (Count <= 2 and last panel) or (Count > 2 and
            // second-to-last panel). With 3 panels, only PanelID 1 gets the horizontal axis line.
            if (chartPanels.Count <= 2 && chartPanel.PanelID == chartPanels.Count - 1 || chartPanels.Count > 2 && chartPanel.PanelID == chartPanels.Count - 2)
            {
                //绘制横轴
                graphics.DrawLine(chartPanel.AxisPen,
                                  new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight),
                                  new Point(chartPanel.WorkSpace.Right, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));

            }
            //绘制纵轴
            graphics.DrawLine(chartPanel.AxisPen, new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top),
                              new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
            //获取字体宽度
            var stringSize = graphics.MeasureString(" ", chartPanel.LabelFont);
            // This estimates how many ticks fit from how many label-height rows the work space
            // holds, scaled by 4/3 in integer arithmetic. For example, a height of 300 with a
            // 12-pixel line gives 25, then 25 * 40 / 30 = 33.
            int maxArleable = Convert.ToInt32(chartPanel.WorkSpace.Height / stringSize.Height) * 40 / 30;
            // The stock's code type is rendered as upper-case hex, which is the form
            // FormatDigitNumber takes to pick the price's decimal format.
            string stockType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
            if (chartPanel.PanelName == "KLine")
            {
                if (isOrdinaryCoordinate)
                {
                    // In ordinary mode the ticks are raw prices between the panel's current
                    // minimum and maximum.
                    CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, maxArleable, ref startValue, ref intervalValue, 0.001M);
                    // The loop runs while the tick is at or below the maximum. It relies on
                    // intervalValue being positive, or it would never end.
                    while (startValue <= chartPanel.YMaxValue)
                    {
                        // Ticks at or below the minimum are skipped but still counted, so the
                        // long-tick rhythm stays aligned with the scale's start value rather than
                        // the first visible tick.
                        if (startValue > chartPanel.YMinValue)
                        {
                            // Every GridInterval-th step gets a 10-pixel tick, a label and a grid
                            // line, while the others get a 5-pixel tick. With GridInterval 2,
                            // steps 2, 4, 6 are labelled and 1, 3, 5 are not. Step 0 is never
                            // labelled, and a GridInterval of 0 would throw on the modulo.
                            if (ySegmentCount != 0 && ySegmentCount % chartPanel.GridInterval == 0)
                            {
                                graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, startValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, startValue)));
                                //绘制轴信息

                                stringSize = graphics.MeasureString(string.Format("{0:0.00}", startValue), chartPanel.LabelFont);
                                // The label's x position comes from the width of the two-decimal
                                // text. Its y position is centred on the tick by subtracting half
                                // the text height.
                                graphics.DrawString(string.Format("{0}",StockConstInfo.FormatDigitNumber(stockType,startValue)), chartPanel.LabelFont, chartPanel.LabelBrush,
                                    new PointF(chartPanel.WorkSpace.Left - 10 - stringSize.Width, CoordinateValueToPanelValue(chartPanel, startValue) - stringSize.Height / 2));

                                //绘制网格
                                if (chartPanel.IsShowGrid)
                                {
                                    // This sets the style on the panel's shared GridPen object, so
                                    // the pen stays dashed for any later drawing that uses it.
                                    chartPanel.GridPen.DashStyle = DashStyle.Dash;
                                    graphics.DrawLine(chartPanel.GridPen,new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, startValue)), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, startValue)));
                                }
                            }
                            else
                            {
                                // A short, unlabelled tick marks the steps between labelled ones.
                                graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, startValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, startValue)));
                            }
                        }
                        // The counter advances on every step, including skipped ones, because the
                        // modulo test above depends on it.
                        startValue += intervalValue;
                        ySegmentCount++;
                    }
                }
                else if (isPercentageCoordinate)
                {
                    if (!isSuperposedState)
                    {
                        // Percentage mode needs a record before the first visible one to use as
                        // its base. Without one, no ticks or labels are drawn.
                        if (firstVisibleRecordIndex < 1)
                        {
                            return;
                        }
                        // The base is the opening price of the record just before the first
                        // visible record. Every tick is expressed as a fraction of change from it,
                        // and a base of zero would make the divisions below throw.
                        decimal lastClose = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                        // The panel's price range is converted to fractional change. For example,
                        // with base 10, minimum 9 and maximum 12, the scale spans -0.1 to 0.2.
                        CalculateSpaceScale((chartPanel.YMinValue - lastClose) / lastClose, (chartPanel.YMaxValue - lastClose) / lastClose, maxArleable, ref startValue, ref intervalValue, 0.0001M);
                        while (startValue <= (chartPanel.YMaxValue - lastClose) / lastClose)
                        {
                            // Ticks are compared as fractions, but each one is turned back into a
                            // price (base + base * fraction) before mapping to pixels.
                            if (startValue > (chartPanel.YMinValue - lastClose) / lastClose)
                            {
                                if (ySegmentCount != 0 && ySegmentCount % chartPanel.GridInterval == 0)
                                {
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, lastClose + lastClose * startValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, lastClose + lastClose * startValue)));
                                    //绘制轴信息
                                    stringSize = graphics.MeasureString(string.Format("{0:P}", startValue), chartPanel.LabelFont);
                                    // A magnitude under 0.0001 counts as zero change. For example,
                                    // 0.00005 takes this branch, while 0.05 takes the positive
                                    // branch and prints as a "P"-formatted percentage.
                                    if (Math.Abs(startValue * Convert.ToDecimal(Math.Pow(10, 4))) < 1)
                                    {
                                        // Near-zero change is drawn in white, rises in red and
                                        // falls in green. Each branch creates a new brush for its
                                        // single call.
                                        graphics.DrawString(string.Format("{0:P}", startValue), chartPanel.LabelFont, new SolidBrush(Color.White),
                                                                           new PointF(chartPanel.WorkSpace.Left - 10 - stringSize.Width, CoordinateValueToPanelValue(chartPanel, lastClose + lastClose * startValue) - stringSize.Height / 2));
                                    }
                                    else if (startValue > 0)
                                    {
                                        graphics.DrawString(string.Format("{0:P}", startValue), chartPanel.LabelFont, new SolidBrush(Color.Red),
                                        new PointF(chartPanel.WorkSpace.Left - 10 - stringSize.Width, CoordinateValueToPanelValue(chartPanel, lastClose + lastClose * startValue) - stringSize.Height / 2));
                                    }
                                    else
                                    {
                                        graphics.DrawString(string.Format("{0:P}", startValue), chartPanel.LabelFont, new SolidBrush(Color.Green),
                                        new PointF(chartPanel.WorkSpace.Left - 10 - stringSize.Width, CoordinateValueToPanelValue(chartPanel, lastClose + lastClose * startValue) - stringSize.Height / 2));
                                    }
                                    //绘制网格
                                    if (chartPanel.IsShowGrid)
                                    {
                                        chartPanel.GridPen.DashStyle = DashStyle.Dash;
                                        graphics.DrawLine(chartPanel.GridPen,
                                                          new PointF(chartPanel.WorkSpace.Left,
                                                                     CoordinateValueToPanelValue(chartPanel, lastClose + lastClose * startValue)),
                                                          new PointF(chartPanel.WorkSpace.Right,
                                                                     CoordinateValueToPanelValue(chartPanel, lastClose + lastClose * startValue)));
                                    }
                                }
                                else
                                {
                                    // The short tick is placed at the price that the fraction maps
                                    // back to, the same as the long tick.
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, lastClose + lastClose * startValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, lastClose + lastClose * startValue)));
                                }
                            }
                            startValue += intervalValue;
                            ySegmentCount++;
                        }
                    }
                    else
                    {
                        // In superposed mode the panel's Y range is used directly as fractions, so
                        // no base price is needed and ticks map to pixels without converting back.
                        CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, maxArleable, ref startValue, ref intervalValue, 0.0001M);
                        while (startValue <= chartPanel.YMaxValue)
                        {
                            if (startValue > chartPanel.YMinValue)
                            {
                                if (ySegmentCount != 0 && ySegmentCount % chartPanel.GridInterval == 0)
                                {
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, startValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, startValue)));
                                    //绘制轴信息

                                    stringSize = graphics.MeasureString(string.Format("{0:P}", startValue), chartPanel.LabelFont);
                                    // This branch uses the same zero, rise and fall split as the
                                    // non-superposed one. The only difference is that near-zero
                                    // labels use the panel's LabelBrush instead of white.
                                    if (Math.Abs(startValue * Convert.ToDecimal(Math.Pow(10, 4))) < 1)
                                    {
                                        graphics.DrawString(string.Format("{0:P}", startValue), chartPanel.LabelFont, chartPanel.LabelBrush,
                                                                           new PointF(chartPanel.WorkSpace.Left - 10 - stringSize.Width, CoordinateValueToPanelValue(chartPanel, startValue) - stringSize.Height / 2));
                                    }
                                    else if (startValue > 0)
                                    {
                                        graphics.DrawString(string.Format("{0:P}", startValue), chartPanel.LabelFont,new SolidBrush(Color.Red),
                                        new PointF(chartPanel.WorkSpace.Left - 10 - stringSize.Width, CoordinateValueToPanelValue(chartPanel, startValue) - stringSize.Height / 2));
                                    }
                                    else
                                    {
                                        graphics.DrawString(string.Format("{0:P}", startValue), chartPanel.LabelFont, new SolidBrush(Color.Green),
                                        new PointF(chartPanel.WorkSpace.Left - 10 - stringSize.Width, CoordinateValueToPanelValue(chartPanel, startValue) - stringSize.Height / 2));
                                    }

                                    //绘制网格
                                    if (chartPanel.IsShowGrid)
                                    {
                                        chartPanel.GridPen.DashStyle = DashStyle.Dash;
                                        graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, startValue)), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, startValue)));
                                    }
                                }
                                else
                                {
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, startValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, startValue)));
                                }
                            }
                            startValue += intervalValue;
                            ySegmentCount++;
                        }

                    }
                }
                else//对数坐标
                {
                    //负数不绘制对数坐标
                    if (chartPanel.YMinValue <= 0 || chartPanel.YMaxValue == decimal.MaxValue)
                    {
                        // The log scale is not drawn when the minimum is zero or negative (log10
                        // is undefined there) or when the maximum equals decimal.MaxValue. The
                        // axis lines drawn earlier remain.
                        return;
                    }
                    // The scale is computed in log10 space. For example, a range of 10 to 1000
                    // becomes 1 to 3, so a tick at 2 stands for a price of 100.
                    CalculateSpaceScale(Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMinValue))), Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMaxValue))), maxArleable, ref startValue, ref intervalValue, 0.0001M);
                    // The log10 bounds are recomputed on each iteration, and they do not change
                    // during the loop.
                    while (startValue <= Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMaxValue))))
                    {
                        if (startValue > Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMinValue))))
                        {
                            if (ySegmentCount != 0 && ySegmentCount % chartPanel.GridInterval == 0)
                            {
                                // Each tick is raised back to a price with 10^tick and mapped
                                // through the log-specific conversion, so equal log steps fall at
                                // equal pixel spacing.
                                graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(startValue))))), new PointF(chartPanel.WorkSpace.Left, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(startValue))))));
                                //绘制轴信息
                                stringSize = graphics.MeasureString(StockConstInfo.FormatDigitNumber(stockType, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(startValue)))), chartPanel.LabelFont);
                                // The label shows the price rather than its logarithm, formatted
                                // for the stock type like ordinary mode.
                                graphics.DrawString(StockConstInfo.FormatDigitNumber(stockType, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(startValue)))), chartPanel.LabelFont, chartPanel.LabelBrush,
                                                                    new PointF(chartPanel.WorkSpace.Left - 10 - stringSize.Width, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(startValue)))) - stringSize.Height / 2));

                                //绘制网格
                                if (chartPanel.IsShowGrid)
                                {
                                    chartPanel.GridPen.DashStyle = DashStyle.Dash;
                                    graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(startValue))))), new PointF(chartPanel.WorkSpace.Right, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(startValue))))));
                                }
                            }
                            else
                            {
                                // A short tick is drawn at the price of an unlabelled log step.
                                graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(startValue))))), new PointF(chartPanel.WorkSpace.Left, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(startValue))))));
                            }
                        }
                        // As in the other branches, the counter must grow on every step to keep
                        // the GridInterval rhythm.
                        startValue += intervalValue;
                        ySegmentCount++;
                    }
                }
            }
            else
            {

                // Panels other than "KLine" use a linear scale over their own Y range, with the
                // same step size limit as ordinary price mode.
                CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, maxArleable, ref startValue, ref intervalValue, 0.001M);
                while (startValue <= chartPanel.YMaxValue)
                {
                    if (startValue > chartPanel.YMinValue)
                    {
                        if (ySegmentCount != 0 && ySegmentCount % chartPanel.GridInterval == 0)
                        {
                            graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, startValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, startValue)));
                            //绘制轴信息
                            if (chartPanel.PanelName == "Volume")
                            {
                                // For the "Volume" panel the position comes from the two-decimal
                                // width, but the label is drawn with its top at the tick rather
                                // than centred on it.
                                stringSize = graphics.MeasureString(string.Format("{0:0.00}", startValue), chartPanel.LabelFont);
                                // The volume value is converted to a whole number before display,
                                // so fractional tick values are rounded.
                                graphics.DrawString(Convert.ToInt32(startValue).ToString(), chartPanel.LabelFont, chartPanel.LabelBrush,
                                                    new PointF(chartPanel.WorkSpace.Left - 10 - stringSize.Width, CoordinateValueToPanelValue(chartPanel, startValue)));

                            }
                            else
                            {
                                // All other indicator panels label ticks with two decimals,
                                // centred vertically on the tick.
                                stringSize = graphics.MeasureString(string.Format("{0:0.00}", startValue), chartPanel.LabelFont);
                                graphics.DrawString(string.Format("{0:0.00}", startValue), chartPanel.LabelFont, chartPanel.LabelBrush,
                                                    new PointF(chartPanel.WorkSpace.Left - 10 - stringSize.Width, CoordinateValueToPanelValue(chartPanel, startValue) - stringSize.Height / 2));

                            }
                            //绘制网格
                            if (chartPanel.IsShowGrid)
                            {
                                chartPanel.GridPen.DashStyle = DashStyle.Dash;
                                // The grid line spans the whole work space width at the labelled
                                // tick's row.
                                graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, startValue)), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, startValue)));
                            }
                        }
                        else
                        {
                            graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, startValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, startValue)));
                        }
                    }
                    // The step and counter advance together, and the loop ends once the tick
                    // passes the panel's maximum.
                    startValue += intervalValue;
                    ySegmentCount++;
                }
            }
        }

    }
}
