/*
 * Draws the value axis of one chart panel: the left axis line, in one panel also the bottom axis
 * line, and ticks with labels and optional dashed grid lines along the left edge. DrawAxis picks a
 * scale by panel name and, for the "KLine" panel, by coordinate mode: ordinary, percentage, or
 * otherwise logarithmic. CalculateSpaceScale supplies a start value and a step, and the code walks
 * upward to the panel's YMaxValue. CoordinateValueToPanelValue or LogCoordinateValueToPanelValue
 * turns each value into a pixel row, and the label is right-aligned against the tick. The "MACD"
 * panel instead takes four tick values and spacings from getZuoBiao and getZuoBiaoSpace.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote
{
    public partial class KLineChart:QuoteChart
    {
        /// <summary>
        /// 画坐标轴
        /// </summary>
        /// <param name="g">绘图图面</param>
        /// <param name="chartPanel">要画坐标轴的面板</param>
        private void DrawAxis(Graphics g, ChartPanel chartPanel)
        {
            // CalculateSpaceScale fills yValue and yStep. startYImageConst counts every step from
            // the first scale value, including steps at or below YMinValue that are not drawn, so
            // labelled ticks fall on every GridInterval-th step counted from there.
            decimal yValue = 0;
            decimal yStep = 0;
            int yScaleNum = 0;
            int startYImageConst = 0;
            SizeF ourStringSize;

            // Only one panel gets the horizontal axis line: the last panel when there are one or
            // two panels, otherwise the second-to-last. For example, with four panels (IDs 0 to 3)
            // only panel 2 gets it. The line sits XAxisTipHeight above the panel's bottom and
            // leaves that strip free below it.
            if ((this.chartPanels.Count <= 2 && chartPanel.PanelID == this.chartPanels.Count - 1) || 
                (this.chartPanels.Count > 2 && chartPanel.PanelID == this.chartPanels.Count - 2))
            {
                g.DrawLine(chartPanel.AxisPen, new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new Point(chartPanel.WorkSpace.Right, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
            }
            // Every panel gets the vertical axis along the work space's left edge, from the panel
            // top down to the height of the horizontal axis line.
            g.DrawLine(chartPanel.AxisPen, new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top), new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));

            // yScaleNum comes from how many label-height rows fit in the work space, rounded and
            // then scaled by 40/30 in integer arithmetic. For example, height 300 with text height
            // 15 gives 20 rows, and 20*40/30 = 26. Each scaled branch passes it to
            // CalculateSpaceScale.
            ourStringSize = g.MeasureString(" ", chartPanel.LabelFont);
            yScaleNum = Convert.ToInt32(chartPanel.WorkSpace.Height / ourStringSize.Height) * 40 / 30;

            // codeType is the upper-cased code type of the chart's stock;
            // StockConstInfo.FormatDigitNumber uses it to format price labels in the ordinary and
            // logarithmic KLine modes.
            string codeType = Convert.ToString(this.correspondingStockCodeInfo.CodeType).ToUpper();
            if (chartPanel.PanelName == "KLine")
            {
                if (this.isOrdinaryCoordinate)  //普通坐标系
                {
                    // new decimal(1,0,0,false,3) is 0.001; the percentage and logarithmic modes
                    // pass 0.0001 here instead.
                    CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, yScaleNum, ref yValue, ref yStep, new decimal(1, 0, 0, false, 3));

                    // decimal(-1,-1,-1,true,0) and decimal(-1,-1,-1,false,0) are decimal.MinValue
                    // and decimal.MaxValue; if yValue comes back as either, no ticks are drawn.
                    if (yValue == new Decimal(-1, -1, -1, true, 0) || yValue == new Decimal(-1, -1, -1, false, 0))
                    {
                        return;
                    }

                    // A zero or negative step would never move yValue past YMaxValue, so the loop
                    // below would not end.
                    if (yStep <= 0)
                    {
                        return;
                    }

                    // Walk from the first scale value up to YMaxValue inclusive; values at or
                    // below YMinValue only advance the counter.
                    while (yValue <= chartPanel.YMaxValue)
                    {
                        if (yValue > chartPanel.YMinValue)
                        {
                            // Step 0 never gets a label, even when it lies on screen. With
                            // GridInterval 5, steps 5, 10, 15 and so on get a 10-pixel tick, a
                            // label and an optional grid line; every other drawn step gets a
                            // 5-pixel tick.
                            if (startYImageConst != 0 && startYImageConst % chartPanel.GridInterval == 0)
                            {
                                g.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, yValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, yValue)));
                                // The label's right edge touches the long tick, and subtracting
                                // half the measured height centres it vertically on the tick row.
                                ourStringSize = g.MeasureString(String.Format("{0:0.00}", yValue), chartPanel.LabelFont);
                                g.DrawString(StockConstInfo.FormatDigitNumber(codeType, yValue), chartPanel.LabelFont, chartPanel.LabelBrush, new PointF(chartPanel.WorkSpace.Left - 10 - ourStringSize.Width, CoordinateValueToPanelValue(chartPanel, yValue) - ourStringSize.Height / 2));

                                if (chartPanel.IsShowGrid == true)
                                {
                                    // This sets the dash style on the panel's own GridPen, so the
                                    // pen keeps the dashed style after this call.
                                    chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                    g.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, yValue)), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, yValue)));
								}
                            }
                            else
                            {
                                g.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, yValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, yValue)));
                            }
                        }
                        // The counter advances on every pass, drawn or not, which keeps the label
                        // rhythm tied to the scale rather than to the visible range.
                        yValue += yStep; startYImageConst++;
                    }
                }
                else if (this.isPercentageCoordinate) //百分比坐标系
                {
                    if (!this.isSuperposedState)   //无叠加方式
                    {
                        // Percentage mode measures change against the open price of the record
                        // just before the first visible one, so such a record must exist. At index
                        // 0 only the axis lines are drawn.
                        if (firstVisibleRecordIndex < 1)
                        {
                            return;
                        }
                        decimal lastYValue = this.kLines[firstVisibleRecordIndex - 1].OpenPrice;

                        // The price range becomes relative change from lastYValue. With lastYValue
                        // 10, YMinValue 9 and YMaxValue 12, the scale runs from -0.1 to 0.2.
                        CalculateSpaceScale((chartPanel.YMinValue - lastYValue) / lastYValue, (chartPanel.YMaxValue - lastYValue) / lastYValue, yScaleNum, ref yValue, ref yStep, new Decimal(1, 0, 0, false, 4));

                        if (yValue == new Decimal(-1, -1, -1, true, 0) || yValue == new Decimal(-1, -1, -1, false, 0))
                        {
                            return;
                        }

                        if (yStep <= 0)
                        {
                            return;
                        }

                        // The relative bounds are recomputed on every pass. Each tick value maps
                        // back to a price as lastYValue + lastYValue * yValue before
                        // CoordinateValueToPanelValue, so 0.05 on a base of 10 is placed at price
                        // 10.5.
                        while (yValue <= (chartPanel.YMaxValue - lastYValue) / lastYValue)
                        {
                            if (yValue > (chartPanel.YMinValue - lastYValue) / lastYValue)
                            {
                                if (startYImageConst != 0 && startYImageConst % chartPanel.GridInterval == 0)
                                {
                                    g.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, lastYValue + lastYValue * yValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, lastYValue + lastYValue * yValue)));
                                    // "{0:P}" formats the fraction as a percentage in the current
                                    // culture, so 0.05 shows as five percent.
                                    ourStringSize = g.MeasureString(String.Format("{0:P}", yValue), chartPanel.LabelFont);

                                    // Multiplying by 10^4 and comparing with 1 treats any |yValue|
                                    // below 0.0001 as no change and draws it with solidBrush8.
                                    // Larger rises use solidBrush6 and falls use solidBrush7.
                                    if (Math.Abs(yValue * Convert.ToDecimal(Math.Pow(10, 4))) < 1)
                                    {
                                        g.DrawString(String.Format("{0:P}", yValue), chartPanel.LabelFont, solidBrush8, new PointF(chartPanel.WorkSpace.Left - 10 - ourStringSize.Width, CoordinateValueToPanelValue(chartPanel, lastYValue + lastYValue * yValue) - ourStringSize.Height / 2));
                                    }
                                    else
                                    {
                                        if (yValue > 0)
                                        {
                                            g.DrawString(String.Format("{0:P}", yValue), chartPanel.LabelFont, solidBrush6, new PointF(chartPanel.WorkSpace.Left - 10 - ourStringSize.Width, CoordinateValueToPanelValue(chartPanel, lastYValue + lastYValue * yValue) - ourStringSize.Height / 2));
                                        }
                                        else
                                        {
                                            g.DrawString(String.Format("{0:P}", yValue), chartPanel.LabelFont, solidBrush7, new PointF(chartPanel.WorkSpace.Left - 10 - ourStringSize.Width, CoordinateValueToPanelValue(chartPanel, lastYValue + lastYValue * yValue) - ourStringSize.Height / 2));
                                        }
                                    }

                                    if (chartPanel.IsShowGrid == true)
                                    {
                                        chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                        g.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, lastYValue + lastYValue * yValue)), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, lastYValue + lastYValue * yValue)));
                                    }
                                }
                                else
                                {
                                    // Unlabelled steps get the short tick at the same price-mapped
                                    // row as labelled ones.
                                    g.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, lastYValue + lastYValue * yValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, lastYValue + lastYValue * yValue)));
                                }
                            }
                            yValue += yStep; startYImageConst++;
                        }
                    }
                    else         //叠加方式
                    {
                        // In superposed mode YMinValue and YMaxValue are used directly as relative
                        // values with no base price, and tick values are placed without
                        // conversion.
                        CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, yScaleNum, ref yValue, ref yStep, new decimal(1, 0, 0, false, 4));

                        if (yValue == new Decimal(-1, -1, -1, true, 0) || yValue == new Decimal(-1, -1, -1, false, 0))
                        {
                            return;
                        }

                        if (yStep <= 0)
                        {
                            return;
                        }

                        while (yValue <= chartPanel.YMaxValue)
                        {
                            if (yValue > chartPanel.YMinValue)
                            {
                                if (startYImageConst != 0 && startYImageConst % chartPanel.GridInterval == 0)
                                {
                                    g.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, yValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, yValue)));
                                    ourStringSize = g.MeasureString(String.Format("{0:P}", yValue), chartPanel.LabelFont);

                                    // The near-zero test matches the non-superposed branch, but no
                                    // change is drawn with solidBrush9 here; rises and falls still
                                    // use solidBrush6 and solidBrush7.
                                    if (Math.Abs(yValue * Convert.ToDecimal(Math.Pow(10, 4))) < 1)
                                    {
                                        g.DrawString(String.Format("{0:P}", yValue), chartPanel.LabelFont, solidBrush9, new PointF(chartPanel.WorkSpace.Left - 10 - ourStringSize.Width, CoordinateValueToPanelValue(chartPanel, yValue) - ourStringSize.Height / 2));
                                    }
                                    else
                                    {
                                        if (yValue > 0)
                                        {
                                            g.DrawString(String.Format("{0:P}", yValue), chartPanel.LabelFont, solidBrush6, new PointF(chartPanel.WorkSpace.Left - 10 - ourStringSize.Width, CoordinateValueToPanelValue(chartPanel, yValue) - ourStringSize.Height / 2));
                                        }
                                        else
                                        {
                                            g.DrawString(String.Format("{0:P}", yValue), chartPanel.LabelFont, solidBrush7, new PointF(chartPanel.WorkSpace.Left - 10 - ourStringSize.Width, CoordinateValueToPanelValue(chartPanel, yValue) - ourStringSize.Height / 2));
                                        }
                                    }

                                    if (chartPanel.IsShowGrid == true)
                                    {
                                        chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                        g.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, yValue)), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, yValue)));
                                    }
                                }
                                else
                                {
                                    g.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, yValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, yValue)));
                                }
                            }
                            yValue += yStep; startYImageConst++;
                        }
                    }
                }
                else  //对数坐标系
                {
                    // The log scale is skipped when the lower bound is zero, or when either bound
                    // is negative or equals decimal.MaxValue.
                    if (!(chartPanel.YMinValue <= 0 || chartPanel.YMaxValue == new Decimal(-1, -1, -1, false, 0) || chartPanel.YMaxValue < 0 || chartPanel.YMinValue == new Decimal(-1, -1, -1, false, 0)))
                    {
                        // The scale is built on the base-10 logarithms of the bounds, so yValue
                        // and yStep are exponents. For example, bounds 10 and 100 give a range of
                        // 1 to 2.
                        CalculateSpaceScale(Convert.ToDecimal(System.Math.Log10(Convert.ToDouble(chartPanel.YMinValue))), Convert.ToDecimal(System.Math.Log10(Convert.ToDouble(chartPanel.YMaxValue))), yScaleNum, ref yValue, ref yStep, new decimal(1, 0, 0, false, 4));

                        if (yValue == new Decimal(-1, -1, -1, true, 0) || yValue == new Decimal(-1, -1, -1, false, 0))
                        {
                            return;
                        }

                        if (yStep <= 0)
                        {
                            return;
                        }

                        // The log bounds are recomputed through double conversion on every pass,
                        // and yValue is compared against them as an exponent.
                        while (yValue <= Convert.ToDecimal(System.Math.Log10(Convert.ToDouble(chartPanel.YMaxValue))))
                        {
                            if (yValue > Convert.ToDecimal(System.Math.Log10(Convert.ToDouble(chartPanel.YMinValue))))
                            {
                                if (startYImageConst != 0 && startYImageConst % chartPanel.GridInterval == 0)
                                {
                                    // Each exponent turns back into a price as 10^yValue, both for
                                    // placement by LogCoordinateValueToPanelValue and for the
                                    // label, so exponent 1.5 is placed and labelled at about
                                    // 31.62.
                                    g.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(yValue))))), new PointF(chartPanel.WorkSpace.Left, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(yValue))))));
                                    ourStringSize = g.MeasureString(StockConstInfo.FormatDigitNumber(codeType, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(yValue)))), chartPanel.LabelFont);
                                    g.DrawString(StockConstInfo.FormatDigitNumber(codeType, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(yValue)))), chartPanel.LabelFont, chartPanel.LabelBrush, new PointF(chartPanel.WorkSpace.Left - 10 - ourStringSize.Width, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(yValue)))) - ourStringSize.Height / 2));

                                    if (chartPanel.IsShowGrid == true)
                                    {
                                        chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                        g.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(yValue))))), new PointF(chartPanel.WorkSpace.Right, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(yValue))))));
                                    }
                                }
                                else
                                {
                                    g.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(yValue))))), new PointF(chartPanel.WorkSpace.Left, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(yValue))))));
                                }
                            }
                            yValue += yStep; startYImageConst++;
                        }
                    }
                }
            }
            else if (chartPanel.PanelName == "MACD")
            {
                // The MACD panel is skipped when YMinValue equals decimal.MaxValue or YMaxValue
                // equals decimal.MinValue.
                if (chartPanel.YMinValue == new decimal(-1, -1, -1, false, 0) || chartPanel.YMaxValue == new decimal(-1, -1, -1, true, 0))
                {
                    return;
                }
                // getZuoBiao supplies the label values and getZuoBiaoSpace their spacings, both
                // from the panel's range and work space height. The loop below reads the first
                // four entries of each list.
                List<decimal> yzuobiao = getZuoBiao(chartPanel.YMaxValue, chartPanel.YMinValue);
                List<decimal> yzuobiaoJuLi = getZuoBiaoSpace(chartPanel.YMaxValue, chartPanel.YMinValue, Convert.ToDecimal(chartPanel.WorkSpace.Height), yzuobiao);
                // leiJiYZuo is a running total of the spacings and is the value passed to
                // CoordinateValueToPanelValue. So tick i sits at the sum of spacings 0 through i,
                // while its label shows yzuobiao[i].
                decimal leiJiYZuo = 0;

                // Exactly four ticks are drawn, each with a long tick, a two-decimal label and an
                // optional grid line. This panel has no short ticks and does not use GridInterval.
                for (int i = 0; i < 4; i++)
                {
                    leiJiYZuo += yzuobiaoJuLi[i];
                    g.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, leiJiYZuo)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, leiJiYZuo)));
                    ourStringSize = g.MeasureString(String.Format("{0:0.00}", yzuobiao[i]), chartPanel.LabelFont);
                    g.DrawString(String.Format("{0:0.00}", yzuobiao[i]), chartPanel.LabelFont, chartPanel.LabelBrush, new PointF(chartPanel.WorkSpace.Left - 10 - ourStringSize.Width, CoordinateValueToPanelValue(chartPanel, leiJiYZuo) - ourStringSize.Height / 2));
                    if (chartPanel.IsShowGrid == true)
                    {
                        chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        g.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, leiJiYZuo)), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, leiJiYZuo)));
                    }
                }
            }
            else
            {
                // All other panels use the same sentinel check as MACD, then the same stepping as
                // the ordinary KLine mode.
                if (chartPanel.YMinValue == new decimal(-1, -1, -1, false, 0) || chartPanel.YMaxValue == new decimal(-1, -1, -1, true, 0))
                {
                    return;
                }

                this.CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, yScaleNum, ref yValue, ref yStep, new decimal(1, 0, 0, false, 3));

                if (yValue == new Decimal(-1, -1, -1, true, 0) || yValue == new Decimal(-1, -1, -1, false, 0))
                {
                    return;
                }

                if (yStep <= 0)
                {
                    return;
                }

                // As in the KLine loop, only steps above YMinValue are drawn, and labels fall on
                // nonzero multiples of GridInterval.
                while (yValue <= chartPanel.YMaxValue)
                {
                    if (yValue > chartPanel.YMinValue)
                    {
                        if (startYImageConst != 0 && startYImageConst % chartPanel.GridInterval == 0)
                        {
                            g.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, yValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, yValue)));
                            // Convert.ToInt64 rounds volume labels to whole numbers. These labels
                            // are drawn with their top at the tick row rather than centred on it,
                            // and their width is measured from the two-decimal form.
                            if (chartPanel.PanelName == "Volume")
                            {
                                ourStringSize = g.MeasureString(String.Format("{0:0.00}", yValue), chartPanel.LabelFont);
                                g.DrawString(Convert.ToInt64(yValue).ToString(), chartPanel.LabelFont, chartPanel.LabelBrush, new PointF(chartPanel.WorkSpace.Left - 10 - ourStringSize.Width, CoordinateValueToPanelValue(chartPanel, yValue)));
                            }
                            else
                            {
                                // Indicator panels other than Volume always show two decimals,
                                // whatever the stock's code type.
                                ourStringSize = g.MeasureString(String.Format("{0:0.00}", yValue), chartPanel.LabelFont);
                                g.DrawString(String.Format("{0:0.00}", yValue), chartPanel.LabelFont, chartPanel.LabelBrush, new PointF(chartPanel.WorkSpace.Left - 10 - ourStringSize.Width, CoordinateValueToPanelValue(chartPanel, yValue) - ourStringSize.Height / 2));
                            }

                            if (chartPanel.IsShowGrid == true)
                            {
                                chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                g.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, yValue)), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, yValue)));
                            }
                        }
                        else
                        {
                            g.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, yValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, yValue)));
                        }
                    }
                    // yValue and the counter advance together, so the loop ends once yValue passes
                    // YMaxValue.
                    yValue += yStep; startYImageConst++;
                }
            }
        }
    }
}
