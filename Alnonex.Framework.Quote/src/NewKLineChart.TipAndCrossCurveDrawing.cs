/*
 * Draws the hover tooltip, the cross-hair lines and the small arrow or settings buttons of a
 * K-line chart, and repaints one chart panel through an off-screen buffer. DrawChartPanel holds
 * refresh_lock while it paints background, axis, series, title, axis tips and then the cross curve
 * into a buffer sized to the panel, then copies that buffer to the screen. DrawSeriesTip and
 * DrawCrossCurve both work from the shared crossCurveIndex and from the point returned by
 * GetCrossCurvePoint. The keyboard path of DrawCrossCurve places its vertical line from
 * crossCurveIndex, firstVisibleRecordIndex and axisSpace, and clears isKeyDown once it has drawn.
 * The cr handler closes any open parameter form and opens a new one for the panel under the cross
 * point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using System.Windows.Forms;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.EvviTor;

namespace Alnonex.Framework.Quote
{
    public partial class NewKLineChart : QuoteChart
    {
        #region 私有函数
        /// <summary>
        /// 绘制序列提示
        /// </summary>        
        /// <param name="graphics"></param>
        private void DrawSeriesTip(Graphics graphics)
        {

            // The index must be a valid kLines position before anything is drawn; every series
            // point lookup below uses this same index.
            if (crossCurveIndex < 0 || crossCurveIndex >= kLines.Count)
            {
                return;
            }
          
            // CodeType as an upper-case hex string (255 gives "FF"). Only the KLine trend-line
            // branch uses it, to pick the number of price digits.
            String codeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
           
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
               
                // Panels named "IndicatorMenu" get no tooltip. In every other panel, each
                // moused-on series draws its own box at the same spot near the cross point.
                if ("IndicatorMenu" != chartPanel.PanelName)
                {
                    foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                    {
                        if (candleStickSeries.IsMousedOn)
                        {
                            SizeF size=new SizeF();
                            string description = string.Empty;
                            CandleStickPoint candleStickPoint = candleStickSeries.CandleStickPoints[crossCurveIndex];
                            
                        
                            // For day, minute and month K types, the first two digits of Time are
                            // a year offset from 1990 and the next four are month and day. For
                            // example, Time 340115 gives "34" → 2024, then "0115", so g =
                            // 20240115. Any digits after the sixth are dropped, and a Time with
                            // fewer than six digits makes Substring throw. Other K types show Time
                            // unchanged.
                            ulong g = candleStickPoint.Time;
                            if (currentKType == KType.KTYPE_DAY ||
                            currentKType == KType.KTYPE_MINUTE1 ||
                            currentKType == KType.KTYPE_MINUTE15 ||

                            currentKType == KType.KTYPE_MINUTE30 ||
                            currentKType == KType.KTYPE_MINUTE5 ||
                            currentKType == KType.KTYPE_MONTH)
                            {

                                String tmpTime = System.Convert.ToString(candleStickPoint.Time);
                                int millfailY = System.Convert.ToInt32(tmpTime.Substring(0, 2));
                                String curY = System.Convert.ToString(millfailY + 1990);
                                String tmpMD = tmpTime.Substring(2, 4);
                                g = System.Convert.ToUInt64(curY + tmpMD);
                            }
                            // The date line is the date followed by WeekConverter's text after a
                            // comma.
                            description = System.Convert.ToString(g) + "," + WeekConverter(g);
                            
                            // This is the measuring pass: maxWidth tracks the widest line and
                            // totalHight sums the line heights. The drawing pass further down
                            // builds the same eight strings in the same order, so the two passes
                            // must be changed together.
                            size = graphics.MeasureString(description, this.markTipFont);
                            float maxWidth = size.Width;
                            float totalHight = size.Height;

                            StockCodeInfo scInfo = candleStickSeries.RelatedStockCodeInfo;
                            description =  scInfo.StockName;
                            size = graphics.MeasureString(description, this.markTipFont);
                            totalHight += size.Height;
                            if (maxWidth < size.Width)
                            {
                                maxWidth = size.Width;
                            }

                            description = "开:" + Convert.ToString(candleStickPoint.OpenPrice);
                            size = graphics.MeasureString(description, this.markTipFont);
                            totalHight += size.Height;
                            if (maxWidth < size.Width)
                            {
                                maxWidth = size.Width;
                            }
                            description = "低:" + Convert.ToString(candleStickPoint.LowPrice);
                            size = graphics.MeasureString(description, this.markTipFont);
                            totalHight += size.Height;
                            if (maxWidth < size.Width)
                            {
                                maxWidth = size.Width;
                            }
                            description = "高:" + Convert.ToString(candleStickPoint.HighPrice);
                            size = graphics.MeasureString(description, this.markTipFont);
                            totalHight += size.Height;
                            if (maxWidth < size.Width)
                            {
                                maxWidth = size.Width;
                            }
                            description = "收:" + Convert.ToString(candleStickPoint.ClosePrice);
                            size = graphics.MeasureString(description, this.markTipFont);
                            totalHight += size.Height;
                            if (maxWidth < size.Width)
                            {
                                maxWidth = size.Width;
                            }
                            // Volume is divided by 10^4 and shown with two decimals plus 万. For
                            // example, 1234567 becomes "123.46万".
                            description = "量:" + String.Format("{0:0.00}", candleStickPoint.TradeVolume / Math.Pow(10, 4)) + "万";
                            size = graphics.MeasureString(description, this.markTipFont);
                            totalHight += size.Height;
                            if (maxWidth < size.Width)
                            {
                                maxWidth = size.Width;
                            }
                            // Amount is divided by 10^4 as a decimal and labelled 千万. For example,
                            // 56789000 becomes "5678.90千万".
                            description = "额:" + String.Format("{0:0.00}", candleStickPoint.TradeAmount / Convert.ToDecimal(Math.Pow(10, 4))) + "千万";
                            size = graphics.MeasureString(description, this.markTipFont);
                            totalHight += size.Height;
                            if (maxWidth < size.Width)
                            {
                                maxWidth = size.Width;
                            }


                            Rectangle bkRectangle = new Rectangle();
                            KeyValuePair<Point, bool> tmpCross = this.GetCrossCurvePoint();
                            Point pPoint = tmpCross.Key;
                            // The box is 1.2 × the widest line. If it would pass the control's
                            // right edge when placed 8 px right of the cross point, it is put to
                            // the left so that it ends at the cross X. It always sits 8 px below
                            // the cross point. For example, Width 800, X 750 and maxWidth 100 give
                            // 750+8+120 = 878 > 800, so Left = 630.
                            if (pPoint.X + 8 + Convert.ToInt32(maxWidth * 1.2) > this.Width)
                            {
                                 bkRectangle = new Rectangle(new Point(pPoint.X - Convert.ToInt32(maxWidth * 1.2), pPoint.Y + 8), 
                                new Size(Convert.ToInt32(maxWidth * 1.2), Convert.ToInt32(totalHight)));
                            }
                            else
                            {
                             bkRectangle = new Rectangle(new Point(pPoint.X +8, pPoint.Y+ 8),
                                                            new Size(Convert.ToInt32(maxWidth*1.2),Convert.ToInt32(totalHight)));
                            }

                            // The top band takes its height from size, which still holds the last
                            // measured line (the amount line). Every drawn line below also steps
                            // down by that same height.
                            Rectangle signRectangle = new Rectangle(bkRectangle.Location, new Size(bkRectangle.Width, Convert.ToInt32(size.Height)));
                            
                            //绘制代码和日期的背景和底背景
                            graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), signRectangle);
                            // A white body fills the rest of the box under the coloured band, down
                            // to the full measured height.
                            graphics.FillRectangle(new SolidBrush(Color.White), new Rectangle(new Point(signRectangle.Left, signRectangle.Bottom),
                                                                                                   new Size(signRectangle.Width, (bkRectangle.Height - signRectangle.Height))));
                            float drawY = signRectangle.Top;

                            // The drawing pass starts at the band's top. Each string is drawn at
                            // the box's left edge, and drawY advances by one line height after
                            // each.
                            description = Convert.ToString(g) + "," + WeekConverter(g);
                            graphics.DrawString(description, this.markTipFont, new SolidBrush(Color.Black), new PointF(bkRectangle.Left, drawY));
                            drawY += size.Height;



                            description = candleStickSeries.RelatedStockCodeInfo.StockName;
                            graphics.DrawString(description, this.markTipFont, new SolidBrush(Color.Black), new PointF(bkRectangle.Left, drawY));
                            drawY += size.Height;
                            description = "开:" + Convert.ToString(candleStickPoint.OpenPrice);
                            graphics.DrawString(description, this.markTipFont, new SolidBrush(Color.Black), new PointF(bkRectangle.Left, drawY));
                            drawY += size.Height;
                            description = "低:" + Convert.ToString(candleStickPoint.LowPrice);
                            graphics.DrawString(description, this.markTipFont, new SolidBrush(Color.Black), new PointF(bkRectangle.Left, drawY));
                            drawY += size.Height;
                            description = "高:" + Convert.ToString(candleStickPoint.HighPrice);
                            graphics.DrawString(description, this.markTipFont, new SolidBrush(Color.Black), new PointF(bkRectangle.Left, drawY));
                            drawY += size.Height;
                            description = "收:" + Convert.ToString(candleStickPoint.ClosePrice);
                            graphics.DrawString(description, this.markTipFont, new SolidBrush(Color.Black), new PointF(bkRectangle.Left, drawY));
                            drawY += size.Height;
                            description = "量:" + String.Format("{0:0.00}", candleStickPoint.TradeVolume / Math.Pow(10, 4)) + "万";
                            graphics.DrawString(description, this.markTipFont, new SolidBrush(Color.Black), new PointF(bkRectangle.Left, drawY));
                            drawY += size.Height;
                            description = "额:" + String.Format("{0:0.00}", candleStickPoint.TradeAmount / Convert.ToDecimal(Math.Pow(10, 4))) + "千万";
                            graphics.DrawString(description, this.markTipFont, new SolidBrush(Color.Black), new PointF(bkRectangle.Left, drawY));
                        }
                    }
                    foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                    {
                        if (columnSeries.IsMousedOn)
                        {
                            SizeF size = new SizeF();
                            string description = string.Empty;
                            // Column tips are a single line. The "Vol" column shows Data as is,
                            // after 总手. Every other column uses "{0:###.##}", which prints no
                            // integer digit below 1 (0.5 gives ".5") and an empty string for 0.
                            ColumnPoint columnPoint = columnSeries.ColumnPoints[crossCurveIndex];
                            if (columnSeries.ColumnName == "Vol")
                            {
                                description = "总手: " + columnPoint.Data;
                            }
                            else
                            {
                                description = columnSeries.ColumnName + ":" + String.Format("{0:###.##}", columnPoint.Data);
                            }
                            size = graphics.MeasureString(description, this.markTipFont);
                            Rectangle bkRectangle = new Rectangle();
                            KeyValuePair<Point, bool> tmpCross = this.GetCrossCurvePoint();
                            Point pPoint = tmpCross.Key;
                            // This uses the same left-or-right flip as the candle tooltip. Here
                            // the box is 1.2 × text width and 1.5 × text height, leaving a margin
                            // around the single line.
                            if (pPoint.X + 8 + Convert.ToInt32(size.Width * 1.2) > this.Width)
                            {
                                bkRectangle = new Rectangle(
                                                new Point(pPoint.X - Convert.ToInt32(size.Width * 1.2), pPoint.Y + 8),
                                                new Size(Convert.ToInt32(size.Width * 1.2), Convert.ToInt32(size.Height * 1.5)));
                            }
                            else
                            {
                                bkRectangle = new Rectangle(
                                                new Point(pPoint.X +8, pPoint.Y +8),
                                                new Size(Convert.ToInt32(size.Width * 1.2), Convert.ToInt32(size.Height * 1.5)));
                            }

                            graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), bkRectangle);
                            // The text is centred in the box: Left + (boxWidth − textWidth)/2, and
                            // likewise vertically.
                            graphics.DrawString(description, markTipFont, new SolidBrush(Color.Black),
                                                new PointF(bkRectangle.Left + ((bkRectangle.Width - size.Width) / 2),
                                                           bkRectangle.Top + ((bkRectangle.Height - size.Height) / 2)));
                        }
                    }
                    foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                    {
                        if (trendLineSeries.IsMousedOn)
                        {
                            SizeF size = new SizeF();
                            string description = string.Empty;
                            TrendLinePoint trendLinePoint = trendLineSeries.TrendLinePoints[crossCurveIndex];
                            // The format depends on the panel the line came from. KLine lines use
                            // the code type's price digits, Volume lines are converted to an
                            // unsigned integer, and all others use "{0:###.##}".
                            if ("KLine" == trendLineSeries.OriginalPanelName)
                            {
                                description = trendLineSeries.TrendLineName + ": " + StockConstInfo.FormatDigitNumber(codeType, trendLinePoint.Data);
                            }
                            else if ("Volume" == trendLineSeries.OriginalPanelName)
                            {
                                // Convert.ToUInt64 rounds to the nearest whole number and throws
                                // for negative values.
                                description = trendLineSeries.TrendLineName + ": " + Convert.ToString(Convert.ToUInt64(trendLinePoint.Data));
                            }
                            else
                            {
                                description = trendLineSeries.TrendLineName + ": " + String.Format("{0:###.##}", trendLinePoint.Data);
                            }
                            size = graphics.MeasureString(description, this.markTipFont);
                           
                            Point pPoint = this.GetCrossCurvePoint().Key;
                            Rectangle bkRectangle = new Rectangle();
                            // The overflow test and box sizing match the column tip, so trend-line
                            // and column tips line up in the same way.
                            if (pPoint.X + 8 + Convert.ToInt32(size.Width * 1.2) > this.Width)
                            {
                                 bkRectangle = new Rectangle(
                                                 new Point(pPoint.X - Convert.ToInt32(size.Width * 1.2), pPoint.Y + 8),
                                                 new Size(Convert.ToInt32(size.Width * 1.2), Convert.ToInt32(size.Height * 1.5)));
                             
                            }
                            else
                            {
                             bkRectangle = new Rectangle(
                                                 new Point(pPoint.X +8, pPoint.Y +8),
                                                 new Size(Convert.ToInt32(size.Width * 1.2), Convert.ToInt32(size.Height * 1.5)));
                            }
                            graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), bkRectangle);
                            graphics.DrawString(description, this.markTipFont, new SolidBrush(Color.Black),
                                                new PointF(bkRectangle.Left + ((bkRectangle.Width - size.Width) / 2),
                                                           bkRectangle.Top + ((bkRectangle.Height - size.Height) / 2)));
                            
                        }
                    }
                }
            }


        }


        /// <summary>
        /// 绘制坐标轴指示线
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawCrossCurve(Graphics graphics)
        {
            // When the cross curve is switched off, nothing is drawn, including the keyboard path,
            // so isKeyDown stays set.
            if (!isShowCrossCurve)
            {
                return;
            }
            //画水平线
            if (isKeyDown)
            {
                //左右键按下的事件
                if (crossCurveIndex >= kLines.Count)
                    return;

                // In the keyboard path the horizontal line follows the close price of the selected
                // K line. The close is mapped to a y position on a linear or a logarithmic scale,
                // depending on isLogCoordinate.
                if (!isLogCoordinate)
                {
                    if (isSuperposedState)
                    {
                        CandleStickSeries flsCandleStickSeries = chartPanels["KLine"].FindCandleStickSeries("KLine");
                        // In the superposed state the y value is a change rate relative to the
                        // open of the first visible non-null record. For example, reference open
                        // 10 and close 11 give (11−10)/10 = 0.1. A zero reference open makes the
                        // decimal division throw.
                        decimal referenceRate = flsCandleStickSeries.CandleStickPoints[flsCandleStickSeries.FirstVisibleNotNullRecord].OpenPrice;
                        // If the selected point is null, no horizontal line is drawn in the
                        // superposed state, but the vertical line below still is.
                        if (flsCandleStickSeries.CandleStickPoints[crossCurveIndex] != null)
                        {
                            decimal changeRate = (flsCandleStickSeries.CandleStickPoints[crossCurveIndex].ClosePrice - referenceRate) / referenceRate;
                            graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(LeftSpace, CoordinateValueToPanelValue(chartPanels["KLine"], changeRate)),
                                                                      new PointF(chartPanels["KLine"].RectPanel.Right, CoordinateValueToPanelValue(chartPanels["KLine"], changeRate)));
                        }
                    }
                    else
                    {
                        graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(LeftSpace, CoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)),
                                                          new PointF(chartPanels["KLine"].RectPanel.Right, CoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)));
                    }
                }
                else
                {
                    graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(LeftSpace, LogCoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)),
                                                      new PointF(chartPanels["KLine"].RectPanel.Right, LogCoordinateValueToPanelValue(chartPanels["KLine"], kLines[crossCurveIndex].ClosePrice)));
                }
                // The X position is the centre of the selected bar's slot. For example, LeftSpace
                // 50, axisSpace 8, index 12 and first visible 10 give 50 + 8×3 + 4 = 78.
                // Convert.ToInt32 rounds the result to a whole pixel.
                int crossCurvePosition = Convert.ToInt32(this.LeftSpace + this.axisSpace * (this.crossCurveIndex - this.firstVisibleRecordIndex + 1) + this.axisSpace / 2);
                //画垂直线
                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    // With two or fewer panels every panel gets the vertical line. Otherwise, a
                    // panel whose PanelID is Count−1 or higher is skipped. Each line runs from
                    // below the panel title to above the X-axis tip area.
                    if (chartPanels.Count <= 2)
                    {
                        graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(crossCurvePosition, chartPanel.RectPanel.Y + chartPanel.TitleHeight),
                                                          new PointF(crossCurvePosition, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
                    }
                    else if(chartPanel.PanelID < chartPanels.Count - 1) {
                        graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(crossCurvePosition, chartPanel.RectPanel.Y + chartPanel.TitleHeight),
                                                          new PointF(crossCurvePosition, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
                    }
                }
                // Clearing the flag makes the next paint use the mouse path, unless a key handler
                // sets it again.
                this.isKeyDown = false;
            }
            else
            {
                // In the mouse path, a false Value means the cross point is not usable and nothing
                // is drawn. The horizontal line spans the KLine panel's WorkSpace rather than its
                // full RectPanel.
                KeyValuePair<Point, bool> crossCurvePointPair = this.GetCrossCurvePoint();
                if (!crossCurvePointPair.Value)
                {
                    return;
                }
                graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(chartPanels["KLine"].WorkSpace.Left, crossCurvePointPair.Key.Y),
                                                          new PointF(chartPanels["KLine"].WorkSpace.Right, crossCurvePointPair.Key.Y));
                //画垂直线
                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    if (chartPanels.Count <= 2)
                    {
                        graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(crossCurvePointPair.Key.X, chartPanel.RectPanel.Top + chartPanel.TitleHeight),
                                                          new PointF(crossCurvePointPair.Key.X, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
                    }
                    else if (chartPanel.PanelID < chartPanels.Count - 1)
                    {
                        graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(crossCurvePointPair.Key.X, chartPanel.RectPanel.Y + chartPanel.TitleHeight),
                                                    new PointF(crossCurvePointPair.Key.X, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
                    }
                }
            }
        }

        /// <summary>
        /// 绘制Arrow按钮，指标参数设置按钮
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="_useButton"></param>
        private void DrawArrowButton(Graphics graphics, UseButton _useButton)
        {
            // Any exception while drawing a button is written to the console. The rest of that
            // button is skipped, and the paint goes on.
            try
            {
                if (_useButton is ArrowButton)
                {
                    ArrowButton ab = _useButton as ArrowButton;
                    //两边的边框
                    graphics.FillRegion(new SolidBrush(Color.DarkGray), ab.LocationRegion);
                    System.Drawing.Drawing2D.GraphicsPath aGP = new System.Drawing.Drawing2D.GraphicsPath();
                    // The triangle vertices sit at thirds of the button rectangle. A
                    // right-pointing triangle uses (1/3,1/3), (1/3,2/3) and (2/3,1/2); a
                    // left-pointing one is its mirror. For example, a 30×30 rectangle at the
                    // origin gives (10,10), (10,20) and (20,15).
                    if (!ab.IsLeft)
                    {
                        //三角形
                        aGP.AddLines(new PointF[]{ new PointF(ab.LocationRectangle.X + ab.LocationRectangle.Width / 3f, ab.LocationRectangle.Y + ab.LocationRectangle.Height / 3f), 
                            new PointF(ab.LocationRectangle.X + ab.LocationRectangle.Width / 3f, ab.LocationRectangle.Y + ab.LocationRectangle.Height * 2f / 3f),
                            new PointF(ab.LocationRectangle.X + ab.LocationRectangle.Width * 2f / 3f, ab.LocationRectangle.Y + ab.LocationRectangle.Height / 2f)});
                    }
                    else
                    {
                        //三角形
                        aGP.AddLines(new PointF[]{ new PointF(ab.LocationRectangle.X + ab.LocationRectangle.Width / 3f, ab.LocationRectangle.Y + ab.LocationRectangle.Height / 2f),
                            new PointF(ab.LocationRectangle.X + ab.LocationRectangle.Width * 2f / 3f, ab.LocationRectangle.Y + ab.LocationRectangle.Height / 3f),
                            new PointF(ab.LocationRectangle.X + ab.LocationRectangle.Width * 2f / 3f, ab.LocationRectangle.Y + ab.LocationRectangle.Height * 2f / 3f)});
                    }
                    // FillPath closes the open three-point figure, so the third edge need not be
                    // added.
                    graphics.FillPath(new SolidBrush(Color.White), aGP);
                }
                else
                {
                    // Any button that is not an ArrowButton is drawn as a gray region with the 设置
                    // text at its rectangle's top-left corner.
                    graphics.FillRegion(new SolidBrush(Color.DarkGray), _useButton.LocationRegion);
                    //绘制文字
                    graphics.DrawString("设置", indicatorMenuFont, new SolidBrush(Color.Black), _useButton.LocationRectangle.Location);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DrawArrowButton:" + ex.Message);
            }
        }

        /// <summary>
        /// ChartPanel的绘制
        /// </summary>
        /// <param name="chartPanel"></param>
        private void DrawChartPanel(ChartPanel chartPanel)
        {
            // refresh_lock keeps two panel repaints from drawing into buffers at the same time.
            // The buffer covers only chartPanel.RectPanel, so only what falls inside this panel
            // reaches the screen on Render.
            lock (refresh_lock) {
                BufferedGraphicsContext bufferedGraphicsContext = BufferedGraphicsManager.Current;
                Graphics targetGraphics = this.CreateGraphics();
                BufferedGraphics bufferedGraphics = bufferedGraphicsContext.Allocate(targetGraphics, chartPanel.RectPanel);
                Graphics graphics = bufferedGraphics.Graphics;
                //背景
                DrawBackgroud(graphics, chartPanel);
                //轴 （part of 背景）
                DrawAxis(graphics, chartPanel);
                //绘制序列
                DrawSeries(graphics, chartPanel);
                //绘制标题
                DrawTitle(graphics, chartPanel);


                // Axis tips and the cross curve take no panel and draw across the whole chart.
                // They come after the series and title so they appear on top.
                DrawAxisTip(graphics);

                DrawCrossCurve(graphics);

                // Render copies the finished buffer onto the control in one step, which avoids the
                // flicker of drawing directly.
                bufferedGraphics.Render();
                // The buffer is disposed once it has rendered. The Graphics from CreateGraphics is
                // disposed after it.
                bufferedGraphics.Dispose();
                targetGraphics.Dispose();
            }
        }

        private void cr(object sender, EventArgs eventArgs)
        {
            // This handler ignores the pair's flag and uses only the cross point's Y to pick the
            // panel name for the form.
            KeyValuePair<Point, bool> crossCurvePointPair = this.GetCrossCurvePoint();
            // An existing form that is still open is closed first, so adjustPForm refers to one
            // form at a time.
            if ((null != this.adjustPForm) && !(this.adjustPForm.IsDisposed))
            {
                this.adjustPForm.Close();
            }
            this.adjustPForm = new NewAdjustParameterForm(this, GetChartPanelName(crossCurvePointPair.Key.Y));
            this.adjustPForm.Show();
        }


        #endregion
    }
}
