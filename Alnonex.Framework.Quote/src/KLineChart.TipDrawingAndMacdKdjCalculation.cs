/*
 * Draws the K-line chart's cursor overlays and per-panel buffers, and computes indicator series
 * from lists of bars. DrawChartPanel paints one panel into an off-screen buffer in a fixed order
 * that ends with the cross curve. DrawSeriesTip builds value tips for whichever candle, column or
 * trend-line series is under the mouse at crossCurveIndex. Both drawing paths share
 * crossCurveIndex, kLines, chartPanels and the cursor point from GetCrossCurvePoint, and
 * DrawCrossCurve clears isKeyDown after a keyboard-driven draw. The calculation methods take a
 * list plus periods and return parallel lists as long as the input, or null for null or empty
 * input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using System.Data.SQLite;
using System.Data.Common;
using AddIns_Global_View;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    public partial class KLineChart : QuoteChart
    {
        #region 绘图相关方法

        /// <summary>
        /// 绘制图形叉线的标签提示
        /// </summary>
        private void DrawSeriesTip(Graphics graphics)
        {
            // Every series below is indexed by crossCurveIndex, so an index outside kLines ends
            // the whole tip pass before any panel is touched.
            if (crossCurveIndex < 0 || crossCurveIndex >= kLines.Count) return;

            // The upper-cased code type is used only when formatting trend lines that came from
            // the KLine panel.
            string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();

            foreach (ChartPanel chartPanel in this.chartPanels.Values)
            {
                // The indicator menu panel has no series tips, so it is skipped.
                if ("IndicatorMenu" == chartPanel.PanelName) continue;

                foreach (CandleStickSeries candle in chartPanel.CandleStickSeriesList)
                {
                    // Only series flagged as moused-on get a tip, so several tips can be drawn
                    // when several series report the mouse over them.
                    if (!candle.IsMousedOn) continue;

                    SizeF sizeF = new SizeF();
                    string message = string.Empty;
                    // The candle series is read at the same index as kLines, which assumes its
                    // point list is at least as long.
                    CandleStickPoint point = candle.CandleStickPoints[crossCurveIndex];
                    ulong time = point.Time;

                    // Intraday periods keep the raw time value; every other period is reduced to
                    // its first eight digits below.
                    if (currentKType == RequestNo.H5SDK_ENUM_PEROID_1MIN ||
                        currentKType == RequestNo.H5SDK_ENUM_PEROID_5MIN ||
                        currentKType == RequestNo.H5SDK_ENUM_PEROID_15MIN ||
                        currentKType == RequestNo.H5SDK_ENUM_PEROID_30MIN ||
                        currentKType == RequestNo.H5SDK_ENUM_PEROID_60MIN)
                    {
                        /**		do nothing !  **/
                    }
                    else
                    {
                        // The first four characters go through Int32 and back, which drops any
                        // leading zeros, and are then joined to the next four. For example
                        // 123456789012 becomes 12345678. The time string must have at least eight
                        // characters, or Substring throws.
                        string td = Convert.ToString(point.Time);
                        string tdY = Convert.ToString(Convert.ToInt32(td.Substring(0, 4)));
                        string tdMD = td.Substring(4, 4);
                        time = Convert.ToUInt64(tdY + tdMD);
                    }
                    // The tip width and height are accumulated line by line: width is the widest
                    // line measured, and height is the sum of all line heights.
                    message = Convert.ToString(time) + "," + WeekConverter(time);
                    sizeF = graphics.MeasureString(message, markTipFont);
                    float tipWidth = sizeF.Width;
                    float tipHeight = sizeF.Height;

                    message = candle.RelatedStockCodeInfo.StockName;
                    sizeF = graphics.MeasureString(message, markTipFont);
                    tipHeight += sizeF.Height;
                    if (tipWidth < sizeF.Width) tipWidth = sizeF.Width;

                    message = "开:" + Convert.ToString(point.OpenPrice);
                    sizeF = graphics.MeasureString(message, markTipFont);
                    tipHeight += sizeF.Height;
                    if (tipWidth < sizeF.Width) tipWidth = sizeF.Width;

                    message = "低:" + Convert.ToString(point.LowPrice);
                    sizeF = graphics.MeasureString(message, markTipFont);
                    tipHeight += sizeF.Height;
                    if (tipWidth < sizeF.Width) tipWidth = sizeF.Width;

                    message = "高:" + Convert.ToString(point.HighPrice);
                    sizeF = graphics.MeasureString(message, markTipFont);
                    tipHeight += sizeF.Height;
                    if (tipWidth < sizeF.Width) tipWidth = sizeF.Width;

                    message = "收:" + Convert.ToString(point.ClosePrice);
                    sizeF = graphics.MeasureString(message, markTipFont);
                    tipHeight += sizeF.Height;
                    if (tipWidth < sizeF.Width) tipWidth = sizeF.Width;

                    // Volume below 100000 is shown whole. Below 10^8 it is divided by 10^4 and
                    // suffixed 万. Anything larger is divided by 10^8 and suffixed 亿. For example
                    // 2345678 gives 234.5678, which formats as 235万.
                    if (point.TradeVolume < Convert.ToDecimal(Math.Pow(10, 5)))
                        message = "量:" + string.Format("{0:0}", point.TradeVolume);
                    else if (point.TradeVolume < Convert.ToDecimal(Math.Pow(10, 8)))
                        message = "量:" + string.Format("{0:0}", ((decimal)point.TradeVolume) / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                    else
                        message = "量:" + string.Format("{0:0}", ((decimal)point.TradeVolume) / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";

                    sizeF = graphics.MeasureString(message, markTipFont);
                    tipHeight += sizeF.Height;
                    if (tipWidth < sizeF.Width) tipWidth = sizeF.Width;

                    // The amount uses the same thresholds as the volume but keeps two decimals and
                    // has its own suffixes. Only the width it measures feeds into the box size.
                    if (point.TradeAmount < Convert.ToDecimal(Math.Pow(10, 5)))
                        message = "额:" + string.Format("{0:0.00}", point.TradeAmount);
                    else if (point.TradeAmount < Convert.ToDecimal(Math.Pow(10, 8)))
                        message = "额:" + string.Format("{0:0.00}", point.TradeAmount / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                    else
                        message = "额:" + string.Format("{0:0.00}", point.TradeAmount / Convert.ToDecimal(Math.Pow(10, 8))) + "千亿";
                    
                    sizeF = graphics.MeasureString(message, markTipFont);
                    tipHeight += sizeF.Height;
                    if (tipWidth < sizeF.Width) tipWidth = sizeF.Width;

                    // The box is 1.2 times the widest line so the text has side margin.
                    Rectangle tipRectangle = new Rectangle();

                    // The cursor position comes from GetCrossCurvePoint, the same source the
                    // mouse-driven cross curve uses.
                    Point crossCurvePoint = this.GetCrossCurvePoint().Key;

                    // When the box would cross the control's right edge it is placed to the left
                    // of the cursor instead. With a width of 800, a cursor X of 750 and a tipWidth
                    // of 100, 750+8+120=878 exceeds 800, so the box starts at 630.
                    if (crossCurvePoint.X + 8 + Convert.ToInt32(tipWidth * 1.2) > this.Width)
                        tipRectangle = new Rectangle(new Point(crossCurvePoint.X - Convert.ToInt32(tipWidth * 1.2), crossCurvePoint.Y + 8), new Size(Convert.ToInt32(tipWidth * 1.2), Convert.ToInt32(tipHeight)));
                    else
                        tipRectangle = new Rectangle(new Point(crossCurvePoint.X + 8, crossCurvePoint.Y + 8), new Size(Convert.ToInt32(tipWidth * 1.2), Convert.ToInt32(tipHeight)));

                    // The header band is one line tall, using sizeF from the last line measured.
                    // It is filled with solidBrush5, and the rest of the box gets solidBrush9.
                    Rectangle firstTipRectangle = new Rectangle(tipRectangle.Location, new Size(tipRectangle.Width, Convert.ToInt32(sizeF.Height)));
                    graphics.FillRectangle(solidBrush5, firstTipRectangle);
                    graphics.FillRectangle(solidBrush9, new Rectangle(new Point(firstTipRectangle.Left, firstTipRectangle.Bottom), new Size(firstTipRectangle.Width, tipRectangle.Height - firstTipRectangle.Height)));

                    // The drawn lines are spaced by that same last-measured height, not by each
                    // line's own height.
                    float verticalSpace = firstTipRectangle.Top;
                    message = Convert.ToString(time) + "," + WeekConverter(time);
                    graphics.DrawString(message, markTipFont, Brushes.Black, new PointF(tipRectangle.Left, verticalSpace));
                    verticalSpace += sizeF.Height;

                    message = candle.RelatedStockCodeInfo.StockName;
                    graphics.DrawString(message, markTipFont, Brushes.Black, new PointF(tipRectangle.Left, verticalSpace));
                    verticalSpace += sizeF.Height;

                    message = "开:" + Convert.ToString(point.OpenPrice);
                    graphics.DrawString(message, markTipFont, Brushes.Black, new PointF(tipRectangle.Left, verticalSpace));
                    verticalSpace += sizeF.Height;

                    message = "低:" + Convert.ToString(point.LowPrice);
                    graphics.DrawString(message, markTipFont, Brushes.Black, new PointF(tipRectangle.Left, verticalSpace));
                    verticalSpace += sizeF.Height;

                    message = "高:" + Convert.ToString(point.HighPrice);
                    graphics.DrawString(message, markTipFont, Brushes.Black, new PointF(tipRectangle.Left, verticalSpace));
                    verticalSpace += sizeF.Height;

                    message = "收:" + Convert.ToString(point.ClosePrice);
                    graphics.DrawString(message, markTipFont, Brushes.Black, new PointF(tipRectangle.Left, verticalSpace));
                    verticalSpace += sizeF.Height;

                    // The volume text is rebuilt with the same thresholds as in the measuring
                    // pass, so the drawn text matches the measured width.
                    if (point.TradeVolume < Convert.ToDecimal(Math.Pow(10, 5)))
                        message = "量:" + string.Format("{0:0}", point.TradeVolume);
                    else if (point.TradeVolume < Convert.ToDecimal(Math.Pow(10, 8)))
                        message = "量:" + string.Format("{0:0}", ((decimal)point.TradeVolume) / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                    else
                        message = "量:" + string.Format("{0:0}", ((decimal)point.TradeVolume) / Convert.ToDecimal(Math.Pow(10, 8))) + "亿";

                    graphics.DrawString(message, markTipFont, Brushes.Black, new PointF(tipRectangle.Left, verticalSpace));
                    verticalSpace += sizeF.Height;

                    // The drawn amount line is always divided by 10^4 and suffixed 万, whatever its
                    // size.
                    message = "额:" + string.Format("{0:0.00}", point.TradeAmount / Convert.ToDecimal(Math.Pow(10, 4))) + "万";
                    graphics.DrawString(message, markTipFont, Brushes.Black, new PointF(tipRectangle.Left, verticalSpace));
                }

                // Column series show a single-line tip.
                foreach (ColumnSeries column in chartPanel.ColumnSeriesList)
                {
                    if (!column.IsMousedOn) continue;

                    SizeF sizeF = new SizeF();
                    string message = string.Empty;
                    ColumnPoint columnPoint = column.ColumnPoints[crossCurveIndex];

                    // The Vol column prints its raw value. Other columns use ###.##, which drops a
                    // leading zero, so 0.5 prints as .5.
                    if (column.ColumnName == "Vol")
                        message = "总量: " + columnPoint.Data;
                    else
                        message = column.ColumnName + ":" + string.Format("{0:###.##}", columnPoint.Data);

                    sizeF = graphics.MeasureString(message, markTipFont);
                    Rectangle tipRectangle = new Rectangle();

                    Point crossCurvePoint = this.GetCrossCurvePoint().Key;

                    // The placement rule is the same as for candles. The box is 1.2 times the text
                    // width and 1.5 times the text height, and the text is centred inside it.
                    if (crossCurvePoint.X + 8 + Convert.ToInt32(sizeF.Width * 1.2) > this.Width)
                        tipRectangle = new Rectangle(new Point(crossCurvePoint.X - Convert.ToInt32(sizeF.Width * 1.2), crossCurvePoint.Y + 8), new Size(Convert.ToInt32(sizeF.Width * 1.2), Convert.ToInt32(sizeF.Height * 1.5)));
                    else
                        tipRectangle = new Rectangle(new Point(crossCurvePoint.X + 8, crossCurvePoint.Y + 8), new Size(Convert.ToInt32(sizeF.Width * 1.2), Convert.ToInt32(sizeF.Height * 1.5)));

                    graphics.FillRectangle(solidBrush5, tipRectangle);

                    graphics.DrawString(message, markTipFont, Brushes.Black, new PointF(tipRectangle.Left + (tipRectangle.Width - sizeF.Width) / 2, tipRectangle.Top + (tipRectangle.Height - sizeF.Height) / 2));
                }

                // Trend-line tips are formatted according to the panel the line came from.
                foreach (TrendLineSeries trendLine in chartPanel.TrendLineSeriesList)
                {
                    if (!trendLine.IsMousedOn) continue;

                    SizeF sizeF = new SizeF();
                    string message = string.Empty;
                    TrendLinePoint trendLinePoint = trendLine.TrendLinePoints[crossCurveIndex];

                    // KLine values use the code-type formatter, Volume values are rounded to a
                    // whole unsigned number, and all others use ###.##.
                    if ("KLine" == trendLine.OriginalPanelName)
                        message = trendLine.TrendLineName + ": " + StockConstInfo.FormatDigitNumber(codeType, trendLinePoint.Data);
                    else if ("Volume" == trendLine.OriginalPanelName)
                        message = trendLine.TrendLineName + ": " + Convert.ToString(Convert.ToUInt64(trendLinePoint.Data));
                    else
                        message = trendLine.TrendLineName + ": " + string.Format("{0:###.##}", trendLinePoint.Data);

                    sizeF = graphics.MeasureString(message, markTipFont);
                    Point crossCurvePoint = this.GetCrossCurvePoint().Key;
                    Rectangle tipRectangle = new Rectangle();

                    if (crossCurvePoint.X + 8 + Convert.ToInt32(sizeF.Width * 1.2) > this.Width)
                        tipRectangle = new Rectangle(new Point(crossCurvePoint.X - Convert.ToInt32(sizeF.Width * 1.2), crossCurvePoint.Y + 8), new Size(Convert.ToInt32(sizeF.Width * 1.2), Convert.ToInt32(sizeF.Height * 1.5)));
                    else
                        tipRectangle = new Rectangle(new Point(crossCurvePoint.X + 8, crossCurvePoint.Y + 8), new Size(Convert.ToInt32(sizeF.Width * 1.2), Convert.ToInt32(sizeF.Height * 1.5)));

                    graphics.FillRectangle(solidBrush5, tipRectangle);

                    graphics.DrawString(message, markTipFont, Brushes.Black, new PointF(tipRectangle.Left + (tipRectangle.Width - sizeF.Width) / 2, tipRectangle.Top + (tipRectangle.Height - sizeF.Height) / 2));
                }
            }
        }

        /// <summary>
        /// 绘制用户十字光标
        /// </summary>
        private void DrawCrossCurve(Graphics graphics)
        {
            // Nothing is drawn while the cross curve is hidden. Keyboard moves and mouse moves
            // take separate paths below.
            if (!this.isShowCrossCurve)
                return;

            //如果按键按下, 作为例外, x轴移动到下一个k线中点，y轴移动到下一我k线的点收盘点。通过KeyEventArgs响应按键事件，把isKeyDown设为true。
            if (this.isKeyDown)
            {
                //施行安全检查
                if (crossCurveIndex >= kLines.Count) return;

                //设置十字托管y轴坐标
                if (!isLogCoordinate)
                {
                    // Superposed mode plots rate of change, so the horizontal line is placed at
                    // the change of the cursor bar's close relative to firstClosePrice.
                    if (isSuperposedState)
                    {
                        // firstClosePrice actually holds the open price of the first visible
                        // non-null record in the KLine candle series.
                        CandleStickSeries candleStickSeries = chartPanels["KLine"].FindCandleStickSeries("KLine");
                        decimal firstClosePrice = candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord].OpenPrice;

                        // The line is drawn only when the candle at the cursor exists. For
                        // example, an open of 10 and a close of 11 give a rate of 0.1.
                        if (candleStickSeries.CandleStickPoints[crossCurveIndex] != null)
                        {
                            decimal rateOfChange = (candleStickSeries.CandleStickPoints[crossCurveIndex].ClosePrice - firstClosePrice) / firstClosePrice;
                            graphics.DrawLine(this.pen3, new PointF(this.LeftSpace, this.CoordinateValueToPanelValue(chartPanels["KLine"], rateOfChange)),
                            new PointF(this.chartPanels["KLine"].RectPanel.Right, this.CoordinateValueToPanelValue(chartPanels["KLine"], rateOfChange)));
                        }
                    }
                    else
                    {
                        // In plain mode the horizontal line sits at the cursor bar's close,
                        // converted to a panel Y coordinate.
                        graphics.DrawLine(this.pen3, new PointF(this.LeftSpace, this.CoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)),
                            new PointF(this.chartPanels["KLine"].RectPanel.Right, this.CoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)));
                    }
                }
                else
                    graphics.DrawLine(this.pen3, new PointF(this.LeftSpace, this.LogCoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)),
                        new PointF(this.chartPanels["KLine"].RectPanel.Right, this.LogCoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)));

                //设置十字托管x轴坐标，如果该点是用户自己选择的十字光标

                int tempIntX = Convert.ToInt32(LeftSpace + this.axisSpace * (crossCurveIndex - this.firstVisibleRecordIndex + 1) + this.axisSpace / 2);

                // tempIntX puts the vertical line at the middle of the bar's slot: LeftSpace +
                // axisSpace*(index-first+1) + axisSpace/2. For example 50 + 10*(12-10+1) + 5 = 85.
                foreach (ChartPanel chartPanel in this.chartPanels.Values)
                {
                    // With two panels or fewer every panel gets the vertical line. With more, a
                    // panel whose PanelID equals Count-1 is skipped.
                    if (chartPanels.Count <= 2)
                        graphics.DrawLine(this.pen3, new PointF(tempIntX, chartPanel.RectPanel.Y + chartPanel.TitleHeight),
                            new PointF(tempIntX, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
                    else
                    {
                        // Each line runs from below the panel title down to above the X-axis tip
                        // area.
                        if (chartPanel.PanelID < this.chartPanels.Count - 1)
                            graphics.DrawLine(this.pen3, new PointF(tempIntX, chartPanel.RectPanel.Y + chartPanel.TitleHeight),
                                new PointF(tempIntX, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
                    }
                }

                //下次不再是user-defined cursor
                isKeyDown = false;
            }

            //如果鼠标在图形上移动，把它记录下来，画十字即可。
            else
            {
                // The bool in the pair says whether the cursor point is usable. If it is false,
                // nothing is drawn.
                KeyValuePair<Point, bool> crossCurveInfo = GetCrossCurvePoint();

                // The horizontal line spans only the KLine panel's work space at the mouse Y,
                // while the vertical lines follow the same panel rule as the keyboard path.
                if (!crossCurveInfo.Value) return;

                // Horizontal line at the mouse Y across the KLine work space.
                graphics.DrawLine(this.pen3, new PointF(chartPanels["KLine"].WorkSpace.Left, crossCurveInfo.Key.Y), new PointF(chartPanels["KLine"].WorkSpace.Right, crossCurveInfo.Key.Y));

                // Vertical line at the mouse X, with the same panel-count rule as above.
                foreach (ChartPanel chartPanel in this.chartPanels.Values)
                {
                    // Two panels or fewer: draw in every panel.
                    if (chartPanels.Count <= 2)
                        graphics.DrawLine(this.pen3, new PointF(crossCurveInfo.Key.X, chartPanel.RectPanel.Top + chartPanel.TitleHeight), new PointF(crossCurveInfo.Key.X, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
                    else
                    {
                        // More than two panels: skip the panel whose PanelID equals Count-1.
                        if (chartPanel.PanelID < this.chartPanels.Count - 1)
                            graphics.DrawLine(this.pen3, new PointF(crossCurveInfo.Key.X, chartPanel.RectPanel.Y + chartPanel.TitleHeight),
                                new PointF(crossCurveInfo.Key.X, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
                    }
                }
            }
        }

        /// <summary>
        /// 绘制箭头型按钮
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="_useButton"></param>
        private void DrawArrowButton(Graphics graphics, UseButton _useButton)
        {
            // Any exception while drawing the button is caught and written to the console, so a
            // failed button never stops the paint.
            try
            {
                // Arrow buttons get a dark-gray region with a triangle; any other button is drawn
                // as the indicator menu tab.
                if (_useButton is ArrowButton)
                {
                    ArrowButton usingButton = _useButton as ArrowButton;

                    // The button's region is filled first so the arrow is painted on top of it.
                    graphics.FillRegion(Brushes.DarkGray, usingButton.LocationRegion);

                    // The triangle's vertices sit at the thirds of the button rectangle.
                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

                    if (!usingButton.IsLeft)
                    {
                        // A right-pointing arrow. For a 30 by 30 rectangle at the origin the
                        // vertices are (10,10), (10,20) and (20,15).
                        path.AddLines(new PointF[] { new PointF(usingButton.LocationRectangle.X + usingButton.LocationRectangle.Width / 3f, usingButton.LocationRectangle.Y + usingButton.LocationRectangle.Height / 3f),
                            new PointF(usingButton.LocationRectangle.X + usingButton.LocationRectangle.Width / 3f, usingButton.LocationRectangle.Y + usingButton.LocationRectangle.Height * 2f / 3f),
                            new PointF(usingButton.LocationRectangle.X + usingButton.LocationRectangle.Width * 2f / 3f, usingButton.LocationRectangle.Y + usingButton.LocationRectangle.Height / 2f)});
                    }
                    else
                    {
                        // A left-pointing arrow: the tip is at one third of the width, and the
                        // base is at two thirds.
                        path.AddLines(new PointF[] { new PointF(usingButton.LocationRectangle.X + usingButton.LocationRectangle.Width / 3f, usingButton.LocationRectangle.Y + usingButton.LocationRectangle.Height / 2f),
                            new PointF(usingButton.LocationRectangle.X + usingButton.LocationRectangle.Width * 2f / 3f, usingButton.LocationRectangle.Y + usingButton.LocationRectangle.Height / 3f),
                            new PointF(usingButton.LocationRectangle.X + usingButton.LocationRectangle.Width * 2f / 3f, usingButton.LocationRectangle.Y + usingButton.LocationRectangle.Height * 2f / 3f)});
                    }

                    // The filled triangle uses solidBrush9.
                    graphics.FillPath(solidBrush9, path);
                }
                else
                {
                    // A trapezoid 50 pixels wide and 23 high, with a top edge that runs from 10 to
                    // 40, is used as the menu tab shape.
                    PointF[] points = new PointF[] { new PointF(_useButton.LocationRectangle.X + 10, 
                        _useButton.LocationRectangle.Y ), 
                        new PointF(_useButton.LocationRectangle.X + 40, _useButton.LocationRectangle.Y), 
                        new PointF(_useButton.LocationRectangle.X + 50, _useButton.LocationRectangle.Y + 23), 
                        new PointF(_useButton.LocationRectangle.X , _useButton.LocationRectangle.Y +23 )};
                    
                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                    path.AddLines(points);

                    // The tab is filled as a region built from the closed path.
                    graphics.FillRegion(solidBrush41, new Region(path));

                    // The border's top corners are raised 2 pixels above the filled shape, while
                    // the bottom corners match it.
                    graphics.DrawPolygon(penMenuBorderOuter, new PointF[]{new PointF(points[0].X, points[0].Y - 2),
                        new PointF(points[1].X, points[1].Y - 2),
                        new PointF(points[2].X, points[2].Y),
                        new PointF(points[3].X, points[3].Y)});

                    // The label's X is a fixed 11 pixels, not taken from the button rectangle;
                    // only the Y follows the button.
                    graphics.DrawString("指标", indicatorMenuFont, solidBrush9, new PointF(Convert.ToInt32(11),
                        Convert.ToInt32(_useButton.LocationRectangle.Y) + 4));
                }
            }
            catch (Exception e)
            {
                // The failure is only reported here; nothing is redrawn.
                Console.WriteLine("DrawArrowButton:" + e.Message);
            }
            
        }

        /// <summary>
        /// Taken while one panel is painted.
        /// </summary>
        private readonly object drawingLock = new object();

        /// <summary>
        /// 为指定的ChartPanel对象绘图
        /// </summary>
        /// <param name="chartPanel"></param>
        private void DrawChartPanel(ChartPanel chartPanel)
        {
            // The lock keeps two callers from painting panels into the shared _graphics target at
            // the same time.
            lock (drawingLock)
            {
                // The buffer covers only this panel's rectangle, so the other panels are not
                // repainted.
                BufferedGraphicsContext graphicsContext = BufferedGraphicsManager.Current;
                BufferedGraphics bufferedGraphics = graphicsContext.Allocate(this._graphics, chartPanel.RectPanel);
                // Steps run in painting order, so the cross curve drawn last ends up above the
                // series, titles and axis tips.
                Graphics bufferDrawing = bufferedGraphics.Graphics;

                //绘背景
                DrawBackgroud(bufferDrawing, chartPanel);

                //绘坐标
                DrawAxis(bufferDrawing, chartPanel);

                //绘序列
                DrawSeries(bufferDrawing, chartPanel);

                //绘标签
                DrawTitle(bufferDrawing, chartPanel);

                //绘轴的提示信息
                DrawAxisTip(bufferDrawing);

                //绘叉线
                DrawCrossCurve(bufferDrawing);

                // Render copies the buffer onto _graphics, and Dispose then releases it. Drawing
                // after Dispose would be invalid.
                bufferedGraphics.Render();
                bufferedGraphics.Dispose();
            }
        }

        /// <summary>
        /// 绘制左年末线
        /// </summary>
        private void DrawLeftAnnotation(Graphics graphics)
        {
        }

        #endregion

        #region 指标计算

        /// <summary>
        /// 简单移动平均线
        /// </summary>
        /// <param name="targetIndicator"></param>
        /// <param name="period"></param>
        /// <returns></returns>
        private List<decimal> CalculateSimpleMovingAverage(List<decimal> targetIndicator, int period)
        {
            // Null or empty input returns null rather than an empty list.
            if (targetIndicator == null || targetIndicator.Count == 0)
                return null;

            // A running window sum is used: each value is added, and once an average is emitted
            // the oldest value in the window is subtracted.
            decimal sum = 0;
            // The result has one entry per input value.
            List<decimal> simpleMovingAverage = new List<decimal>();

            // For period 3 and input [1,2,3,4] the sum goes 1, 3, 6 and then 9. The output is
            // [Min, Min, 2, 3], and after each average the sum drops by t[i-2].
            for (int i = 0; i < targetIndicator.Count; i++)
            {
                sum += targetIndicator[i];

                // The first period-1 entries have no full window and are filled with
                // decimal.MinValue, which marks them as empty.
                if (i < period - 1)
                    simpleMovingAverage.Add(decimal.MinValue);
                else
                {
                    simpleMovingAverage.Add(sum / period);
                    // The value leaving the window is removed after the average is recorded, so
                    // the next iteration adds one value to a sum of period-1 values.
                    sum -= targetIndicator[i - period + 1];
                }
            }

            return simpleMovingAverage;
        }

        /// <summary>
        /// 计算量能
        /// </summary>
        /// <param name="sourceKLines"></param>
        /// <param name="firstPeriod"></param>
        /// <param name="secondPeriod"></param>
        /// <param name="thirdPeriod"></param>
        /// <returns></returns>
        private List<decimal>[] CalculateVolume(List<Kline> sourceKLines, int firstPeriod, int secondPeriod, int thirdPeriod)
        {
            // Null or empty input returns null.
            if (sourceKLines == null || sourceKLines.Count == 0)
                return null;

            // The four returned lists are parallel and as long as the input: raw volume, then the
            // three moving averages.
            List<decimal> volumeList = new List<decimal>();
            List<decimal> volumeMovingAverageFirst = new List<decimal>();
            List<decimal> volumeMovingAverageSecond = new List<decimal>();
            List<decimal> volumeMovingAverageThird = new List<decimal>();

            // Each period keeps its own running sum, built the same way as
            // CalculateSimpleMovingAverage but over TotalVolume.
            decimal firstSum = 0;
            decimal secondSum = 0;
            decimal thirdSum = 0;

            for (int i = 0; i < sourceKLines.Count; i++)
            {
                volumeList.Add(sourceKLines[i].TotalVolume);

                firstSum = firstSum + sourceKLines[i].TotalVolume;
                secondSum = secondSum + sourceKLines[i].TotalVolume;
                thirdSum = thirdSum + sourceKLines[i].TotalVolume;

                // Entries before a full window are decimal.MinValue. After that the average is
                // added and the oldest volume in that window is subtracted.
                if (i < firstPeriod - 1)
                    volumeMovingAverageFirst.Add(decimal.MinValue);
                else
                {
                    volumeMovingAverageFirst.Add(firstSum / firstPeriod);
                    firstSum -= sourceKLines[i - firstPeriod + 1].TotalVolume;
                }

                if (i < secondPeriod - 1)
                    volumeMovingAverageSecond.Add(decimal.MinValue);
                else
                {
                    volumeMovingAverageSecond.Add(secondSum / secondPeriod);
                    secondSum -= sourceKLines[i - secondPeriod + 1].TotalVolume;
                }

                if (i < thirdPeriod - 1)
                    volumeMovingAverageThird.Add(decimal.MinValue);
                else
                {
                    volumeMovingAverageThird.Add(thirdSum / thirdPeriod);
                    thirdSum -= sourceKLines[i - thirdPeriod + 1].TotalVolume;
                }
            }

            // The return order is volume, first, second, third.
            return new List<decimal>[] { volumeList, volumeMovingAverageFirst, volumeMovingAverageSecond, volumeMovingAverageThird };
        }

        /// <summary>
        /// 计算MACD
        /// </summary>
        /// <param name="sourceKLines"></param>
        /// <param name="shortPeriod"></param>
        /// <param name="longPeriod"></param>
        /// <param name="period"></param>
        /// <returns></returns>
        private List<decimal>[] CalculateMACD(List<Kline> sourceKLines, int shortPeriod, int longPeriod, int period)
        {
            // Null or empty input returns null.
            if (sourceKLines == null || sourceKLines.Count == 0) return null;

            decimal shortMovingAverage, latertShortMovingAverage;
            decimal longMovingAverage, latertLongMovingAverage;
            decimal differenceOfMovingAverage;
            decimal emaOfDifferenceOfMovingAverage, latertEmaOfDifferenceOfMovingAverage;
            decimal macdOfDifferenceOfMovingAverage;

            // The smoothing factor for an exponential average is 2/(n+1). For example, a
            // shortPeriod of 12 gives about 0.1538 and a period of 9 gives 0.2.
            decimal shortPeriodAffect = new decimal(2) / Convert.ToDecimal(shortPeriod + 1);
            decimal longPeriodAffect = new decimal(2) / Convert.ToDecimal(longPeriod + 1);
            decimal emaOfDaysAffect = new decimal(2) / Convert.ToDecimal(1 + period);

            // Both averages are seeded with the first close, and the signal average is seeded with
            // zero.
            latertShortMovingAverage = sourceKLines[0].ClosePrice;
            latertLongMovingAverage = sourceKLines[0].ClosePrice;
            latertEmaOfDifferenceOfMovingAverage = 0;

            List<decimal> differenceOfMovingAverageList = new List<decimal>();
            List<decimal> emaOfDifferenceOfMovingAverageList = new List<decimal>();
            List<decimal> macdOfDifferenceOfMovingAverageList = new List<decimal>();

            //初始值
            differenceOfMovingAverageList.Add(decimal.Zero);
            emaOfDifferenceOfMovingAverageList.Add(decimal.Zero);
            macdOfDifferenceOfMovingAverageList.Add(decimal.Zero);

            for (int i = 1; i < sourceKLines.Count; i++)
            {
                // Each average is factor*close + (1-factor)*previous value, carried in the latert
                // variables.
                shortMovingAverage = shortPeriodAffect * sourceKLines[i].ClosePrice + (decimal.One - shortPeriodAffect) * latertShortMovingAverage;
                longMovingAverage = longPeriodAffect * sourceKLines[i].ClosePrice + (decimal.One - longPeriodAffect) * latertLongMovingAverage;
                // The difference line is the short average minus the long average.
                differenceOfMovingAverage = shortMovingAverage - longMovingAverage;
                differenceOfMovingAverageList.Add(differenceOfMovingAverage);

                latertShortMovingAverage = shortMovingAverage;
                latertLongMovingAverage = longMovingAverage;

                // The signal line smooths the difference line with the period factor, starting
                // from zero.
                emaOfDifferenceOfMovingAverage = differenceOfMovingAverageList[i] * emaOfDaysAffect + (decimal.One - emaOfDaysAffect) * latertEmaOfDifferenceOfMovingAverage;
                emaOfDifferenceOfMovingAverageList.Add(emaOfDifferenceOfMovingAverage);
                latertEmaOfDifferenceOfMovingAverage = emaOfDifferenceOfMovingAverage;

                // The histogram is twice the difference minus the signal. For example, a
                // difference of 0.5 and a signal of 0.3 give 0.4.
                macdOfDifferenceOfMovingAverage = new decimal(2) * (differenceOfMovingAverageList[i] - emaOfDifferenceOfMovingAverageList[i]);
                macdOfDifferenceOfMovingAverageList.Add(macdOfDifferenceOfMovingAverage);
            }

            // The return order is difference, signal, histogram.
            return new List<decimal>[] { differenceOfMovingAverageList, emaOfDifferenceOfMovingAverageList, macdOfDifferenceOfMovingAverageList };
        }

        /// <summary>
        /// 计算KDJ
        /// </summary>
        /// <param name="sourceKLines"></param>
        /// <param name="rsvPeriod"></param>
        /// <param name="dPeriod"></param>
        /// <param name="jPeriod"></param>
        /// <returns></returns>
        private List<decimal>[] CalculateKDJ(List<Kline> sourceKLines, int rsvPeriod, int dPeriod, int jPeriod)
        {
            // Null or empty input returns null.
            if (sourceKLines == null || sourceKLines.Count == 0)
                return null;

            decimal rsvOfPeriod, kOfDays, dOfPeriod;
            decimal minimalPrice = sourceKLines[0].LowPrice;
            decimal maximalPrice = sourceKLines[0].HighPrice;
            // kComplementValue is (dPeriod-1)/dPeriod and dComplementValue is 1/jPeriod. Both
            // weights are applied to K and to D. For example, dPeriod=jPeriod=3 gives 2/3 and 1/3.
            decimal kComplementValue = Convert.ToDecimal(dPeriod - 1) / dPeriod;
            decimal dComplementValue = decimal.One / Convert.ToDecimal(jPeriod);

            List<decimal> rsvOfPeriodList = new List<decimal>();
            List<decimal> kOfDaysList = new List<decimal>();
            List<decimal> dOfPeriodList = new List<decimal>();
            List<decimal> jOfDaysList = new List<decimal>();

            // All four lists gain one entry per bar, so index i in each list refers to bar i.
            for (int i = 0; i < sourceKLines.Count; i++)
            {
                // For the first rsvPeriod bars the low and high grow cumulatively from bar 0, so
                // the window widens until it is full.
                if (i < rsvPeriod)
                {
                    if (minimalPrice > sourceKLines[i].LowPrice)
                        minimalPrice = sourceKLines[i].LowPrice;
                    if (maximalPrice < sourceKLines[i].HighPrice)
                        maximalPrice = sourceKLines[i].HighPrice;

                    // A flat range would divide by zero, so the previous RSV is reused instead, or
                    // zero at the first bar.
                    if (maximalPrice == minimalPrice)
                    {
                        if (i == 0)
                            rsvOfPeriod = 0;
                        else
                            rsvOfPeriod = rsvOfPeriodList[i - 1];
                    }
                    else
                        rsvOfPeriod = (sourceKLines[i].ClosePrice - minimalPrice) / (maximalPrice - minimalPrice) * new decimal(100);
                }
                else
                {
                    // Once the window is full, the low and high are rescanned over the last
                    // rsvPeriod bars, ending at i.
                    minimalPrice = sourceKLines[i - rsvPeriod + 1].LowPrice;
                    maximalPrice = sourceKLines[i - rsvPeriod + 1].HighPrice;

                    for (int j = i - rsvPeriod + 1; j <= i; j++)
                    {
                        if (minimalPrice > sourceKLines[j].LowPrice)
                            minimalPrice = sourceKLines[j].LowPrice;
                        if (maximalPrice < sourceKLines[j].HighPrice)
                            maximalPrice = sourceKLines[j].HighPrice;
                    }

                    // A flat window repeats the previous RSV, which exists because i is at least
                    // rsvPeriod here.
                    if (maximalPrice == minimalPrice)
                        rsvOfPeriod = rsvOfPeriodList[i - 1];
                    else
                        rsvOfPeriod = (sourceKLines[i].ClosePrice - minimalPrice) / (maximalPrice - minimalPrice) * new decimal(100);
                }

                rsvOfPeriodList.Add(rsvOfPeriod);

                // The first K and D both start from the first RSV, clamped to the range 0 to 100.
                if (i == 0)
                {
                    if (rsvOfPeriodList[0] < decimal.Zero)
                    {
                        kOfDaysList.Add(decimal.Zero);
                        dOfPeriodList.Add(decimal.Zero);
                    }
                    else if (rsvOfPeriodList[0] > new decimal(100))
                    {
                        kOfDaysList.Add(new decimal(100));
                        dOfPeriodList.Add(new decimal(100));
                    }
                    else
                    {
                        kOfDaysList.Add(rsvOfPeriodList[0]);
                        dOfPeriodList.Add(rsvOfPeriodList[0]);
                    }
                }
                else
                {
                    // K is the weighted previous K plus the weighted current RSV, clamped to 0 to
                    // 100. For example, a previous K of 50 and an RSV of 80 with weights 2/3 and
                    // 1/3 give 60.
                    kOfDays = kComplementValue * kOfDaysList[i - 1] + dComplementValue * rsvOfPeriodList[i];

                    if (kOfDays < decimal.Zero)
                        kOfDaysList.Add(decimal.Zero);
                    else if (kOfDays > new decimal(100))
                        kOfDaysList.Add(new decimal(100));
                    else
                        kOfDaysList.Add(kOfDays);

                    // D smooths the K just stored, with the same weights and clamp. Continuing the
                    // example, a previous D of 50 gives 53.33.
                    dOfPeriod = kComplementValue * dOfPeriodList[i - 1] + dComplementValue * kOfDaysList[i];

                    if (dOfPeriod < decimal.Zero)
                        dOfPeriodList.Add(decimal.Zero);
                    else if (dOfPeriod > new decimal(100))
                        dOfPeriodList.Add(new decimal(100));
                    else
                        dOfPeriodList.Add(dOfPeriod);
                }

                // J is 3K-2D and is not clamped, so it can leave the 0 to 100 range. The example
                // gives 180-106.67=73.33.
                decimal jOfDays = new decimal(3) * kOfDaysList[i] - new decimal(2) * dOfPeriodList[i];
                jOfDaysList.Add(jOfDays);
            }

            // The RSV list is used only inside the method; it returns K, D and J.
            return new List<decimal>[] { kOfDaysList, dOfPeriodList, jOfDaysList };
        }

        #endregion
    }
}
