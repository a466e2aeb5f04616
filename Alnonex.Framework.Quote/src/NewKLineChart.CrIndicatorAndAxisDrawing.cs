/*
 * Computes the CR indicator and draws the double-buffered K-line chart: panel borders, left-hand
 * value axes, tick marks, labels and dashed grid lines. CalculateCR is a pure calculation over a
 * list of bars. It returns four lists aligned with those bars, using -1 for slots that have no
 * value yet. DrawKLineChart holds refresh_lock and runs every drawing pass in a fixed order onto
 * one off-screen buffer, then renders it. DrawAxis reads shared chart state (the panel dictionary,
 * the coordinate-mode flags, the superposed flag, the first visible index and the bar list) to
 * choose how each panel's scale is labelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 分析图类
    /// </summary>
    public partial class NewKLineChart : QuoteChart
    {
        #region 画图主函数
        
        /// <summary>
        /// CR指标
        /// </summary>
        /// <param name="sourceKLines"></param>
        /// <param name="firstPeriod"></param>
        /// <param name="secondPeriod"></param>
        /// <param name="thirdPeriod"></param>
        /// <param name="fourthPeriod"></param>
        /// <returns></returns>
        private List<decimal>[] CalculateCR(List<Kline> sourceKLines, int firstPeriod, int secondPeriod, int thirdPeriod, int fourthPeriod)
        {
            // Returns four lists, each as long as sourceKLines: CR, then moving averages of CR
            // over secondPeriod, thirdPeriod and fourthPeriod bars. Index 0 and every index before
            // a window fills hold -1. firstPeriod must be at least 1, because the window removal
            // reads listOfFirstBoundary[i - firstPeriod + 1], which must already exist. A null or
            // empty input returns null, not an empty array.
            if (sourceKLines == null || sourceKLines.Count == 0)
                return null;

            // The three running sums add each new CR and drop the oldest CR once their window is
            // full, so each average costs O(1) per bar.
            decimal sumOfPortion1 = 0;      //第一部分的历史值和
            decimal sumOfPortion2 = 0;      //第二部分的历史值和
            decimal sumOfPortion3 = 0;      //第三部分的历史值和
            // Running sums of the B and A distances over the current firstPeriod window; CR at
            // each bar is their ratio.
            decimal sumFirstBoundary = 0;   //第一个区域（前firstperiod天）的总和
            decimal sumSecondBoundary = 0;  //第二个区域（前firstperiod天）的总和

            // Every list gets exactly one entry per bar, so listOfCR[k] always refers to bar k,
            // and the window removals below can index by bar number.
            List<decimal> listOfCR = new List<decimal>();        // 保存cr值的数组
            List<decimal> listOfPortion1 = new List<decimal>();  //第一部分
            List<decimal> listOfPortion2 = new List<decimal>();  //第二部分
            List<decimal> listOfPortion3 = new List<decimal>();  //第三部分
            List<decimal> listOfFirstBoundary = new List<decimal>();    //第一个区域C
            List<decimal> listOfSecondBoundary = new List<decimal>();   //第二个区域C

            //先添加一个默认的数据 
            listOfCR.Add(-1);
            listOfPortion1.Add(-1);
            listOfPortion2.Add(-1);
            listOfPortion3.Add(-1);
            // Bar 0 has no previous bar to take a reference price from, so its distances are 0.
            // Removing this slot from the sums later changes nothing.
            listOfFirstBoundary.Add(0);
            listOfSecondBoundary.Add(0);
            // Starts at 1 because every bar's distances use the previous bar's prices.
            for (int i = 1; i < sourceKLines.Count; i++)
            {
                // The previous bar's weighted price: close counts twice, high and low once each.
                // Example: close 10, high 11, low 9 gives (20 + 11 + 9) / 4 = 10.
                decimal importantPrice = (sourceKLines[i - 1].ClosePrice * 2 + sourceKLines[i - 1].HighPrice + sourceKLines[i - 1].LowPrice) / 4;  //昨日重要价格
                // B is today's high above that reference and A is the reference above today's low.
                // Either can be negative if the bar lies wholly on one side of it.
                decimal firstBoundary = sourceKLines[i].HighPrice - importantPrice;       //第一个区域。B
                decimal secondBoundary = importantPrice - sourceKLines[i].LowPrice;       //第二个区域 A
                sumFirstBoundary += firstBoundary;
                sumSecondBoundary += secondBoundary;

                listOfFirstBoundary.Add(firstBoundary);
                listOfSecondBoundary.Add(secondBoundary);

                // The first CR comes at i = firstPeriod - 1. Because slot 0 is zero, that first
                // value sums only firstPeriod - 1 real bars. For example, with firstPeriod 26, the
                // CR at bar 25 covers bars 1..25, and from bar 26 on each CR covers exactly 26
                // bars.
                if (i >= firstPeriod - 1)
                {
                    decimal cr = 0;
                    // When the A sum is zero, CR is recorded as 0 rather than dividing by zero.
                    if (sumSecondBoundary != 0)
                    {
                        cr = (sumFirstBoundary / sumSecondBoundary) * 100;
                    }
                    // The same CR feeds all three average sums. Each sum keeps its own window by
                    // subtracting its own oldest CR below.
                    sumOfPortion1 += cr;
                    sumOfPortion2 += cr;
                    sumOfPortion3 += cr;

                    listOfCR.Add(cr);
                    // Drops the oldest bar from the window after CR is computed, so the next bar's
                    // CR again covers firstPeriod bars.
                    sumFirstBoundary -= listOfFirstBoundary[i - firstPeriod + 1];
                    sumSecondBoundary -= listOfSecondBoundary[i - firstPeriod + 1];
                    //第一部分 
                    if (i >= firstPeriod + secondPeriod - 2)
                    {
                        // The averages start once secondPeriod CR values exist, that is from i =
                        // firstPeriod + secondPeriod - 2. For example, with 26 and 10 the first
                        // average is at bar 34 and covers the CRs of bars 25..34. Afterwards
                        // listOfCR[i - secondPeriod + 1] (bar 25 first) is removed. It is never a
                        // -1 placeholder.
                        listOfPortion1.Add(sumOfPortion1 / secondPeriod);
                        sumOfPortion1 -= listOfCR[i - secondPeriod + 1];
                    }
                    else
                        listOfPortion1.Add(-1);
                    //第二部分
                    if (i >= firstPeriod + thirdPeriod - 2)
                    {
                        // Same sliding-window average as the first one, over thirdPeriod CR
                        // values.
                        listOfPortion2.Add(sumOfPortion2 / thirdPeriod);
                        sumOfPortion2 -= listOfCR[i - thirdPeriod + 1];
                    }
                    else
                        listOfPortion2.Add(-1);
                    //第三部分
                    if (i >= firstPeriod + fourthPeriod - 2)
                    {
                        // Same sliding-window average over fourthPeriod CR values.
                        listOfPortion3.Add(sumOfPortion3 / fourthPeriod);
                        sumOfPortion3 -= listOfCR[i - fourthPeriod + 1];
                    }
                    else
                        listOfPortion3.Add(-1);
                }
                else
                {
                    // Bars before the first full CR window get -1 in all four lists, which keeps
                    // the lists aligned with the bars.
                    listOfCR.Add(-1);
                    listOfPortion1.Add(-1);
                    listOfPortion2.Add(-1);
                    listOfPortion3.Add(-1);
                }
            }
            // The order is fixed: CR, then the averages over secondPeriod, thirdPeriod and
            // fourthPeriod. Callers read the results by these positions.
            List<decimal>[] CRs = { listOfCR, listOfPortion1, listOfPortion2, listOfPortion3 };
            return CRs;
        }        

        #endregion

        #region 画图内部函数

        /// <summary>
        /// 分析图双缓冲画图
        /// </summary>
        private void DrawKLineChart()
        {
            // Holding refresh_lock makes this redraw wait for, and block, any other code that
            // locks the same object. Every pass draws onto one off-screen buffer sized to
            // ClientRectangle. Later passes paint over earlier ones, so the crosshair, the
            // indicator menu and the series tip stay on top of the series and the grid. Render
            // copies the finished frame to the control in one step. The buffer and the window
            // Graphics are then disposed.
            lock (refresh_lock)
            {
                BufferedGraphicsContext bufferedGraphicsContext = BufferedGraphicsManager.Current;
                Graphics targetGraphics = this.CreateGraphics();
                BufferedGraphics bufferedGraphics = bufferedGraphicsContext.Allocate(targetGraphics, this.ClientRectangle);
                Graphics bufferGraphics = bufferedGraphics.Graphics;

                DrawBackgroud(bufferGraphics);              //画背景
                DrawAxis(bufferGraphics);                   //画坐标轴及刻度
                DrawSeries(bufferGraphics);                 //画各序列
                DrawAxisTip(bufferGraphics);                //画坐标提示
                DrawTitle(bufferGraphics);                  //画标题
                DrawCrossCurve(bufferGraphics);             //画跟随十字光标的曲线
                DrawIndicatorMenuPanel(bufferGraphics);     //画指标菜单
                DrawSeriesTip(bufferGraphics);              //画图列提示信息
              
                bufferedGraphics.Render();
                bufferedGraphics.Dispose();
                targetGraphics.Dispose();

            }
        }


        /// <summary>
        /// 画背景
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawBackgroud(Graphics graphics)
        {
            //画各个矩形子窗口边框
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                // With fewer than two panels every panel gets a border. Otherwise the panel whose
                // PanelID equals Count - 1 is skipped. The rectangle is one pixel narrower than
                // WorkSpace because DrawRectangle paints width + 1 pixels. Its height stops
                // XAxisTipHeight above the panel bottom, which leaves room for the x-axis tips.
                if (chartPanels.Count < 2)
                {
                    Rectangle rect = new Rectangle(new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top), new System.Drawing.Size(chartPanel.WorkSpace.Width - 1, chartPanel.RectPanel.Height - chartPanel.XAxisTipHeight));
                    graphics.DrawRectangle(chartPanel.PanelBorderPen, rect);
                }
                else
                {
                    if (chartPanel.PanelID != chartPanels.Count - 1)
                    {
                        Rectangle rect = new Rectangle(new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top), new System.Drawing.Size(chartPanel.WorkSpace.Width - 1, chartPanel.RectPanel.Height - chartPanel.XAxisTipHeight));
                        graphics.DrawRectangle(chartPanel.PanelBorderPen, rect);
                    }
                }                                          
            }
        }


        /// <summary>
        /// 画背景--某个矩形子窗口
        /// </summary>       
        /// <param name="graphics"></param>
        /// <param name="chartPanel"></param>
        private void DrawBackgroud(Graphics graphics,ChartPanel chartPanel)
        {           
            //画各个矩形子窗口边框
            if (chartPanels.Count <= 2)//现在只有KLine图
            {
                // Unlike the all-panels version, which switches at fewer than two, this overload
                // switches at two or fewer. So with exactly two panels it draws a border even for
                // the panel with the last ID.
                Rectangle rect = new Rectangle(new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top), new System.Drawing.Size(chartPanel.WorkSpace.Width - 1, chartPanel.RectPanel.Height - chartPanel.XAxisTipHeight));
                graphics.DrawRectangle(chartPanel.PanelBorderPen, rect);
            }
            else
            {
                if (chartPanel.PanelID != chartPanels.Count - 1)
                {
                    Rectangle rect = new Rectangle(new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top), new System.Drawing.Size(chartPanel.WorkSpace.Width - 1, chartPanel.RectPanel.Height - chartPanel.XAxisTipHeight));
                    graphics.DrawRectangle(chartPanel.PanelBorderPen, rect);
                }
            }

        }


        #region 画坐标轴刻度

        /// <summary>
        /// 画坐标轴刻度
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawAxis(Graphics graphics)
        {
            // Draws each eligible panel's axis lines, then walks label values from
            // CalculateSpaceScale upward. Values at or below YMinValue are skipped but still
            // counted in gridIndex. Every GridInterval-th index, except index 0, gets a 10-pixel
            // tick, a label right-aligned to that tick and, if enabled, a dashed grid line. Every
            // other index gets a 5-pixel tick.
            decimal labelValue = 0;      //标签值
            decimal labelValueStep = 0;  //标签值步长
            int gridIndex = 0;//格子索引
            int gridCount=0;//格数
            SizeF charSizeF;//单个字符的尺寸
            string byteMarketType;//市场类型
            decimal tempValue;//临时坐标值

            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                // The indicator menu panel has no value scale, and a YMaxValue or YMinValue of -1
                // marks a panel with no range yet. Both are skipped entirely.
                if (chartPanel.PanelName == "IndicatorMenu") continue;
                if (chartPanel.YMaxValue == -1 || chartPanel.YMinValue==-1) continue;                
                
                // These are reset for each panel so one panel's scale does not carry into the
                // next.
                labelValue = 0;
                labelValueStep = 0;
                gridIndex = 0;
                gridCount = 0;

                //画窗口左侧坐标轴线
                if ((chartPanels.Count <= 2 && chartPanel.PanelID == chartPanels.Count - 1)||(chartPanels.Count>2&&chartPanel.PanelID==chartPanels.Count-2))
                {
                    // Only one panel gets the bottom horizontal axis. With at most two panels it
                    // is the panel with ID Count - 1; with more, it is the panel with ID Count -
                    // 2, the same panel left without a border in DrawBackgroud.
                    graphics.DrawLine(chartPanel.AxisPen, new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new Point(chartPanel.WorkSpace.Right, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
                }
                // The vertical axis runs from the panel top down to the x-axis tip strip, matching
                // the border height.
                graphics.DrawLine(chartPanel.AxisPen, new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top), new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));

                //根据字符size确定画几条格(20为上下边各留的char高度数*2；实际应为30，却使得右侧图的标题显示出界，故改为40)
                charSizeF = graphics.MeasureString(" ", chartPanel.LabelFont);
                // The number of text lines that fit in the work area, scaled by 40/30. For
                // example, a height of 300 and a character height of 12 give 25 lines, and 25 * 40
                // / 30 is 33 in integer arithmetic. Convert.ToInt32 rounds the float quotient to
                // the nearest integer before the scaling.
                gridCount = Convert.ToInt32((chartPanel.WorkSpace.Height / charSizeF.Height)) * 40 / 30;


                // The stock's code type as an upper-case hex string, passed with each price label
                // to StockConstInfo.FormatDigitNumber.
                byteMarketType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
                //画左侧矩形坐标网格//如果是KLine窗口
                if (chartPanel.PanelName == "KLine")
                {
                    // The price panel has three scale modes: plain prices, percentage change, and
                    // a fallback log10 scale when neither flag is set.
                    if (isOrdinaryCoordinate)
                    {
                        // Plain prices use a 0.001 last argument, and the percentage and log
                        // scales use 0.0001.
                        CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, gridCount, out labelValue, out labelValueStep, 0.001M);
                        while (labelValue <= chartPanel.YMaxValue)
                        {
                            if (labelValue > chartPanel.YMinValue)
                            {
                                // Because gridIndex also counts skipped values below YMinValue,
                                // which ticks get labels depends on where the sequence from
                                // CalculateSpaceScale starts, not on the first visible tick.
                                if (gridIndex != 0 && gridIndex % chartPanel.GridInterval == 0)
                                {
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, labelValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, labelValue)));
                                    // The label's width, measured here, is used to end the text
                                    // exactly at the left end of the 10-pixel tick. The label is
                                    // centred vertically on the tick by subtracting half its
                                    // height.
                                    charSizeF = graphics.MeasureString(string.Format("{0:0.00}", labelValue), chartPanel.LabelFont);
                                    graphics.DrawString(StockConstInfo.FormatDigitNumber(byteMarketType,labelValue), chartPanel.LabelFont, chartPanel.LabelBrush, new PointF(chartPanel.WorkSpace.Left - 10 - charSizeF.Width, CoordinateValueToPanelValue(chartPanel, labelValue) - charSizeF.Height / 2));                                   
                                    if (chartPanel.IsShowGrid)
                                    {
                                        // This sets the dash style on the panel's own GridPen, so
                                        // the pen stays dashed for any later use.
                                        chartPanel.GridPen.DashStyle = DashStyle.Dash;
                                        graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, labelValue)), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, labelValue)));
                                    }
                                }
                                else
                                {
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, labelValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, labelValue)));
                                }
                            }
                            labelValue += labelValueStep;
                            gridIndex++;
                        }
                    }
                    else if (isPercentageCoordinate)
                    {
                        if (!isSuperposedState)
                        {
                            // Percentages are measured against the open price of the bar just
                            // before the first visible one. When the first visible bar is index 0
                            // there is no such bar, and no ticks or labels are drawn in this mode.
                            if (firstVisibleRecordIndex >= 1)
                            {
                                tempValue = kLines[firstVisibleRecordIndex - 1].OpenPrice;     //第一条可见记录的前一个开盘价格
                                // The scale is built over relative change: (value - base) / base.
                                // For example, with a base of 10 and a YMaxValue of 11 the upper
                                // bound is 0.1.
                                CalculateSpaceScale((chartPanel.YMinValue - tempValue) / tempValue, (chartPanel.YMaxValue - tempValue) / tempValue, gridCount, out labelValue, out labelValueStep, 0.0001M);
                                while (labelValue <= (chartPanel.YMaxValue - tempValue) / tempValue)
                                {
                                    if (labelValue > (chartPanel.YMinValue - tempValue) / tempValue)
                                    {
                                        if (gridIndex != 0 && gridIndex % chartPanel.GridInterval == 0)
                                        {
                                            // Each ratio is turned back into a price, base + base
                                            // * ratio, before mapping it to a pixel row. For
                                            // example, a ratio of 0.05 with a base of 10 is drawn
                                            // at price 10.5.
                                            graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, (tempValue + tempValue * labelValue))), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, (tempValue + tempValue * labelValue))));
                                            charSizeF = graphics.MeasureString(string.Format("{0:P}", (labelValue)), chartPanel.LabelFont);
                                            // Ratios with an absolute value under 0.0001, which
                                            // format as zero percent, are drawn in white. Positive
                                            // ratios are red and negative ones green. The "P"
                                            // format multiplies the ratio by 100 for display.
                                            if (Math.Abs(labelValue * Convert.ToDecimal(Math.Pow(10, 4))) < 1)
                                            {
                                                graphics.DrawString(string.Format("{0:P}", (labelValue)), chartPanel.LabelFont, new SolidBrush(Color.White), new PointF(chartPanel.WorkSpace.Left - 10 - charSizeF.Width, CoordinateValueToPanelValue(chartPanel, (tempValue + tempValue * labelValue)) - charSizeF.Height / 2));
                                            }
                                            else if (labelValue > 0)
                                            {
                                                graphics.DrawString(string.Format("{0:P}", (labelValue)), chartPanel.LabelFont, new SolidBrush(Color.Red), new PointF(chartPanel.WorkSpace.Left - 10 - charSizeF.Width, CoordinateValueToPanelValue(chartPanel, (tempValue + tempValue * labelValue)) - charSizeF.Height / 2));
                                            }
                                            else
                                            {
                                                graphics.DrawString(string.Format("{0:P}", (labelValue)), chartPanel.LabelFont, new SolidBrush(Color.Green), new PointF(chartPanel.WorkSpace.Left - 10 - charSizeF.Width, CoordinateValueToPanelValue(chartPanel, (tempValue + tempValue * labelValue)) - charSizeF.Height / 2));
                                            }
                                            if (chartPanel.IsShowGrid)
                                            {
                                                chartPanel.GridPen.DashStyle = DashStyle.Dash;
                                                graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, (tempValue + tempValue * labelValue))), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, (tempValue + tempValue * labelValue))));
                                            }
                                        }
                                        else
                                        {
                                            graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, (tempValue + tempValue * labelValue))), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, (tempValue + tempValue * labelValue))));
                                        }
                                    }
                                    labelValue += labelValueStep;
                                    gridIndex++;
                                }
                            }
                        }
                        else
                        {
                            // In the superposed state the panel's Y range is already a ratio. So
                            // it is scaled and mapped directly, with no base price conversion.
                            CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, gridCount, out labelValue, out labelValueStep, 0.0001M);
                            while (labelValue <= chartPanel.YMaxValue)
                            {
                                if (labelValue > chartPanel.YMinValue)
                                {
                                    if (gridIndex != 0 && gridIndex % chartPanel.GridInterval == 0)
                                    {
                                        graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, labelValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, labelValue)));
                                        charSizeF = graphics.MeasureString(string.Format("{0:P}", (labelValue)), chartPanel.LabelFont);
                                        // Same colour rule as above, except that near-zero labels
                                        // use the panel's LabelBrush instead of white.
                                        if (Math.Abs(labelValue * Convert.ToDecimal(Math.Pow(10, 4))) < 1)
                                        {
                                            graphics.DrawString(string.Format("{0:P}", (labelValue)), chartPanel.LabelFont, chartPanel.LabelBrush, new PointF(chartPanel.WorkSpace.Left - 10 - charSizeF.Width, CoordinateValueToPanelValue(chartPanel, labelValue) - charSizeF.Height / 2));
                                        }
                                        else if (labelValue > 0)
                                        {
                                            graphics.DrawString(string.Format("{0:P}", (labelValue)), chartPanel.LabelFont, new SolidBrush(Color.Red), new PointF(chartPanel.WorkSpace.Left - 10 - charSizeF.Width, CoordinateValueToPanelValue(chartPanel, labelValue) - charSizeF.Height / 2));
                                        }
                                        else
                                        {
                                            graphics.DrawString(string.Format("{0:P}", (labelValue)), chartPanel.LabelFont, new SolidBrush(Color.Green), new PointF(chartPanel.WorkSpace.Left - 10 - charSizeF.Width, CoordinateValueToPanelValue(chartPanel, labelValue) - charSizeF.Height / 2));
                                        }
                                        if (chartPanel.IsShowGrid)
                                        {
                                            chartPanel.GridPen.DashStyle = DashStyle.Dash;
                                            graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, labelValue)), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, labelValue)));
                                        }
                                    }
                                    else
                                    {
                                        graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, labelValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, labelValue)));
                                    }
                                }
                                labelValue += labelValueStep;
                                gridIndex++;
                            }
                        }
                    }
                    else
                    {
                        // This return leaves the whole method, so panels after KLine in the
                        // iteration get no axis this frame. Log10 needs a positive minimum, so a
                        // YMinValue of 0 or below also returns here.
                        if (chartPanel.YMinValue <= 0 || chartPanel.YMaxValue == -1)
                        {
                            return;
                        }
                        // The scale runs in log10 space between log10(YMinValue) and
                        // log10(YMaxValue). For example, a minimum of 5 and a maximum of 20 give
                        // bounds of about 0.699 and 1.301. Evenly spaced log steps become prices
                        // that grow by a constant factor.
                        CalculateSpaceScale(Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMinValue))), Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMaxValue))), gridCount, out labelValue, out labelValueStep,0.0001M);
                        while (labelValue <= Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMaxValue))))
                        {
                            if (labelValue > Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMinValue))))
                            {
                                if (gridIndex != 0 && gridIndex % chartPanel.GridInterval == 0)
                                {
                                    // Each log label L is turned back into the price 10^L, then
                                    // placed with LogCoordinateValueToPanelValue and printed
                                    // through FormatDigitNumber. For example, L = 1.0 is drawn at
                                    // and labelled as price 10.
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(labelValue))))), new PointF(chartPanel.WorkSpace.Left, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(labelValue))))));
                                    charSizeF = graphics.MeasureString(StockConstInfo.FormatDigitNumber(byteMarketType, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(labelValue)))), chartPanel.LabelFont);
                                    graphics.DrawString(StockConstInfo.FormatDigitNumber(byteMarketType, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(labelValue)))), chartPanel.LabelFont, chartPanel.LabelBrush, new PointF(chartPanel.WorkSpace.Left - 10 - charSizeF.Width, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(labelValue)))) - charSizeF.Height / 2));                                 
                                    if (chartPanel.IsShowGrid)
                                    {
                                        chartPanel.GridPen.DashStyle = DashStyle.Dash;
                                        graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(labelValue))))), new PointF(chartPanel.WorkSpace.Right, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(labelValue))))));
                                    }
                                }
                                else
                                {
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(labelValue))))), new PointF(chartPanel.WorkSpace.Left, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(labelValue))))));
                                }
                            }
                            labelValue += labelValueStep;
                            gridIndex++;
                        }
                    }
                }
                else//其他窗口
                {
                    // Every panel other than the price panel uses a plain linear scale with the
                    // same 0.001 argument as ordinary prices.
                    CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, gridCount, out labelValue, out labelValueStep, 0.001M);
                    
                    while (labelValue <= chartPanel.YMaxValue)
                    {
                        if (labelValue > chartPanel.YMinValue)
                        {
                            if (gridIndex != 0 && gridIndex % chartPanel.GridInterval == 0)
                            {
                                graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, labelValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, labelValue)));
                                
                                //VOL显示切换
                                if (chartPanel.PanelName == "Volume")
                                {
                                    // Volume labels are whole numbers. Convert.ToInt32 rounds to
                                    // the nearest integer, and exact halves go to the even
                                    // neighbour.
                                    charSizeF = graphics.MeasureString(Convert.ToInt32(labelValue).ToString(), chartPanel.LabelFont);
                                    graphics.DrawString(Convert.ToInt32(labelValue).ToString(), chartPanel.LabelFont, chartPanel.LabelBrush, new PointF(chartPanel.WorkSpace.Left - 10 - charSizeF.Width, CoordinateValueToPanelValue(chartPanel, labelValue) - charSizeF.Height / 2));
                                }
                                else
                                {
                                    // All other indicator panels label with exactly two decimals,
                                    // whatever the market type.
                                    charSizeF = graphics.MeasureString(string.Format("{0:0.00}", labelValue), chartPanel.LabelFont);
                                    graphics.DrawString(string.Format("{0:0.00}", labelValue), chartPanel.LabelFont, chartPanel.LabelBrush, new PointF(chartPanel.WorkSpace.Left - 10 - charSizeF.Width, CoordinateValueToPanelValue(chartPanel, labelValue) - charSizeF.Height / 2));        
                                }
                                                              
                                if (chartPanel.IsShowGrid)
                                {
                                    // As on the price panel, this permanently sets the panel's
                                    // GridPen to dashed before the grid line is drawn.
                                    chartPanel.GridPen.DashStyle = DashStyle.Dash;
                                    graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, labelValue)), new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, labelValue)));
                                }
                            }
                            else
                            {
                                graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, CoordinateValueToPanelValue(chartPanel, labelValue)), new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, labelValue)));
                            }
                        }
                        labelValue += labelValueStep;
                        gridIndex++;
                    }
                }
            }
        }

        #endregion
        #endregion
    }
}
