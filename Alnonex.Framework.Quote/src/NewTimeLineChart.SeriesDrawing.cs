/*
 * Renders the intraday chart's series and its mouse overlays onto one Graphics. DrawSeries draws
 * the trend lines and column bars of every panel. DrawSeriesTip draws a tooltip box beside the
 * cross-curve for each series the mouse is on. DrawLeftAnnotation fills a box at the top-left with
 * the time, price, change and volume at the cross-curve index. All three place point i at the
 * panel WorkSpace left plus 2 plus i times AxisSpace, convert values to vertical positions through
 * CoordinateValueToPanelValue, and compare prices with preClosePrice.
 */
using System;
using System.Drawing;

using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 分时走势图
    /// </summary>
    public partial class NewTimeLineChart : QuoteChart
    {
        /// <summary>
        /// Draws nothing at all while today's trend units are missing or empty, even if panels
        /// still hold older series points.
        /// </summary>
        private void DrawSeries(Graphics graphics)
        {
            if(trendUnitsToday == null || trendUnitsToday.Count == 0)
            {
                return;
            }

            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                // Horizontal origin shared by every series in this panel: point i sits at
                // WorkSpace.Left + 2 + i * AxisSpace, so with Left 50 and AxisSpace 1.5, point 4
                // lands at x = 58.
                int leftCanvasSpace = chartPanel.WorkSpace.Left + 2;

                foreach (TrendLineSeries trendLine in chartPanel.TrendLineSeriesList)
                {
                    // A segment needs two points, so a series with fewer points draws nothing
                    // here, not even its selection markers.
                    if (trendLine.TrendLinePoints.Count >= 2)
                    {
                        //正常的非叠加
                        if(trendLine.IsSuperposed == false)
                        {
                            for (int i = 1; i < trendLine.TrendLinePoints.Count; i++)
                            {
                                // A Data value of -1 marks a missing minute; any segment touching
                                // one is skipped, leaving a gap in the line.
                                if (trendLine.TrendLinePoints[i].Data != -1 && trendLine.TrendLinePoints[i - 1].Data != -1)
                                {
                                    float x1 = Convert.ToSingle(leftCanvasSpace + (i - 1) * AxisSpace);
                                    float y1 = CoordinateValueToPanelValue(chartPanel, trendLine.TrendLinePoints[i - 1].Data);

                                    float x2 = Convert.ToSingle(leftCanvasSpace + i * AxisSpace);
                                    float y2 = CoordinateValueToPanelValue(chartPanel, trendLine.TrendLinePoints[i].Data);

                                    PointF start = new PointF(x1, y1);
                                    PointF end = new PointF(x2, y2);

                                    // The segment is drawn only when both ends fall within the
                                    // vertical range of WorkSpace; a segment partly outside is
                                    // dropped whole rather than clipped. The selection markers
                                    // below are not subject to this check.
                                    if (start.Y >= chartPanel.WorkSpace.Top && start.Y <= chartPanel.WorkSpace.Bottom && end.Y >= chartPanel.WorkSpace.Top && end.Y <= chartPanel.WorkSpace.Bottom)
                                    {
                                        // SmoothingMode is a property of the Graphics object, so
                                        // HighQuality stays in effect for everything drawn
                                        // afterwards, including the column bars.
                                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                        graphics.DrawLine(trendLine.LinePen, start, end);
                                    }

                                    if (trendLine.IsSelected)
                                    {
                                        // Markers go on every space-th point, with space =
                                        // CurrentPointsNum / 20 and a minimum of 2: 241 points
                                        // give 12 (i = 12, 24, ...), while 30 points give 1, which
                                        // is raised to 2.
                                        int space = CurrentPointsNum / 20 < 2 ? 2 : CurrentPointsNum / 20;

                                        // Markers are placed only where the segment ending at i
                                        // has no -1 end. Because the loop starts at 1, point 0 of
                                        // a trend line never gets a marker.
                                        if (i % space == 0)
                                        {
                                            int horizon = Convert.ToInt32(leftCanvasSpace + i * AxisSpace);
                                            // A 6 by 6 white square centred on the point.
                                            RectangleF aRectangle = new RectangleF(horizon - 3, CoordinateValueToPanelValue(chartPanel, trendLine.TrendLinePoints[i].Data) - 3, 6, 6);
                                            graphics.FillRectangle(new SolidBrush(Color.White), aRectangle);
                                        }
                                    }
                                }
                            }
                        }
                        //叠加
                        else
                        {
                            // Picks the overlaid stock's previous close. When tradedDates holds
                            // more entries than historyDates, the index is their difference minus
                            // one; for example, 3 and 1 give index 1. Otherwise the first entry is
                            // used.
                            decimal pcp = tradedDates.Count > historyDates.Count ? superposedPreClosePrices[trendLine.RelatedStockCodeInfo][tradedDates.Count - historyDates.Count - 1] : superposedPreClosePrices[trendLine.RelatedStockCodeInfo][0];
                            
                            //防止初始状态除0，不然画不出数字
                            if (pcp != 0)
                            {
                                for (int i = 1; i < trendLine.TrendLinePoints.Count; i++)
                                {
                                    if (trendLine.TrendLinePoints[i].Data != -1 && trendLine.TrendLinePoints[i - 1].Data != -1)
                                    {
                                        float x1 = Convert.ToSingle(leftCanvasSpace + (i - 1) * AxisSpace);
                                        // Overlay values are rescaled by preClosePrice / pcp, so
                                        // the overlay's own previous close maps onto this chart's
                                        // previous close and both lines show the same relative
                                        // move. An overlay at 22 with pcp 20 and preClosePrice 10
                                        // is plotted at 11, a 10% rise in both cases.
                                        float y1 = CoordinateValueToPanelValue(chartPanel, trendLine.TrendLinePoints[i - 1].Data * preClosePrice / pcp);

                                        float x2 = Convert.ToSingle(leftCanvasSpace + i * AxisSpace);
                                        float y2 = CoordinateValueToPanelValue(chartPanel, trendLine.TrendLinePoints[i].Data * preClosePrice / pcp);

                                        PointF start = new PointF(x1, y1);
                                        PointF end = new PointF(x2, y2);

                                        if (start.Y >= chartPanel.WorkSpace.Top && start.Y <= chartPanel.WorkSpace.Bottom && end.Y >= chartPanel.WorkSpace.Top && end.Y <= chartPanel.WorkSpace.Bottom)
                                        {
                                            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                            graphics.DrawLine(trendLine.LinePen, start, end);
                                        }

                                        if (trendLine.IsSelected)
                                        {
                                            int space = CurrentPointsNum / 20 < 2 ? 2 : CurrentPointsNum / 20;

                                            if (i % space == 0)
                                            {
                                                int horizon = Convert.ToInt32(leftCanvasSpace + i * AxisSpace);
                                                // The marker uses the same rescaled value so that it
                                                // sits on the overlay line rather than at the raw
                                                // price.
                                                RectangleF aRectangle = new RectangleF(horizon - 3, CoordinateValueToPanelValue(chartPanel, trendLine.TrendLinePoints[i].Data * preClosePrice / pcp) - 3, 6, 6);
                                                graphics.FillRectangle(new SolidBrush(Color.White), aRectangle);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        
                    }
                }

                // Columns are drawn after the trend lines of the same panel, so they paint over
                // the lines wherever the two overlap.
                foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                {
                    // An empty column series is skipped completely, including its selection
                    // markers.
                    if (columnSeries.ColumnPoints.Count == 0)
                        continue;

                    //画柱状色
                    switch (columnSeries.ColumnName)
                    {
                        // Each volume bar is a vertical line from the zero baseline up to the
                        // value. Its colour follows the related trend line, whose indexes must
                        // cover every column point.
                        case "TradeVolume":
                            //画第一个柱子
                            if (columnSeries.RelatedTrendLineSeries.TrendLinePoints[0].Data > preClosePrice)
                            {
                                // The first bar compares the first price with preClosePrice: it is
                                // red only when the price is strictly above it, so an unchanged or
                                // lower open gives green.
                                graphics.DrawLine(new Pen(Color.Red, 0.5f), new PointF(leftCanvasSpace, CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[0].Data)), new PointF(leftCanvasSpace, CoordinateValueToPanelValue(chartPanel, 0)));
                            }
                            else
                            {
                                graphics.DrawLine(new Pen(Color.Green, 0.5f), new PointF(leftCanvasSpace, CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[0].Data)), new PointF(leftCanvasSpace, CoordinateValueToPanelValue(chartPanel, 0)));
                            }
                            for (int i = 1; i < columnSeries.ColumnPoints.Count; i++)
                            {
                                // From the second bar on, a bar is green only when the price fell
                                // from the previous point; an unchanged price gives red.
                                if (columnSeries.RelatedTrendLineSeries.TrendLinePoints[i - 1].Data > columnSeries.RelatedTrendLineSeries.TrendLinePoints[i].Data)
                                {
                                    graphics.DrawLine(new Pen(Color.Green, 0.5f), new PointF(leftCanvasSpace + Convert.ToSingle(i * AxisSpace), CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data)), new PointF(leftCanvasSpace + Convert.ToSingle(i * AxisSpace), CoordinateValueToPanelValue(chartPanel, 0)));
                                }
                                else
                                {
                                    graphics.DrawLine(new Pen(Color.Red, 0.5f), new PointF(leftCanvasSpace + Convert.ToSingle(i * AxisSpace), CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data)), new PointF(leftCanvasSpace + Convert.ToSingle(i * AxisSpace), CoordinateValueToPanelValue(chartPanel, 0)));
                                }
                            }
                            break;
                        // Bars for this series are coloured by sign: zero and above red, below
                        // zero green, each drawn with a 0.1 width pen from the zero baseline.
                        case "MACDFS":
                            // Unlike the volume loop, this loop starts at index 0 because colour
                            // depends only on the bar's own value.
                            for (int i = 0; i < columnSeries.ColumnPoints.Count; i++)
                            {
                                if (columnSeries.ColumnPoints[i].Data >= 0)
                                {
                                    graphics.DrawLine(new Pen(Color.Red, 0.1f), new PointF(leftCanvasSpace + Convert.ToSingle(i * AxisSpace), CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data)), new PointF(leftCanvasSpace + Convert.ToSingle(i * AxisSpace), CoordinateValueToPanelValue(chartPanel, 0)));
                                }
                                else
                                {
                                    graphics.DrawLine(new Pen(Color.Green, 0.1f), new PointF(leftCanvasSpace + Convert.ToSingle(i * AxisSpace), CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data)), new PointF(leftCanvasSpace + Convert.ToSingle(i * AxisSpace), CoordinateValueToPanelValue(chartPanel, 0)));
                                }
                            }
                            break;
                    }


                    // Selection markers are drawn for any selected column series with points,
                    // including ones whose ColumnName matched neither case above and so drew no
                    // bars.
                    if (columnSeries.IsSelected)
                    {
                        // Same spacing as the trend-line markers, but this loop starts at 0, so
                        // the first bar is always marked.
                        int space = CurrentPointsNum / 20 < 2 ? 2 : CurrentPointsNum / 20;

                        for (int i = 0; i < columnSeries.ColumnPoints.Count; i++)
                        {
                            if (i % space == 0)
                            {
                                int horizon = Convert.ToInt32(leftCanvasSpace + i * AxisSpace);
                                float vertical = CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data);
                                RectangleF aRectangle = new RectangleF(horizon - 3, vertical - 3, 6, 6);
                                graphics.FillRectangle(new SolidBrush(Color.White), aRectangle);
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// For each series flagged IsMousedOn, builds a one-line label from the value at
        /// crossCurveIndex and measures it with markTipFont. It then fills a box 1.2 times the text
        /// width and 1.5 times its height, 8 pixels right of and below the cross-curve point, and
        /// centres the text in it. Nothing is drawn when the index lies outside 0 to
        /// CurrentPointsNum - 1.
        /// </summary>
        private void DrawSeriesTip(Graphics graphics)
        {
            if (crossCurveIndex < 0 || crossCurveIndex >= CurrentPointsNum)
            {
                return;
            }

            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                foreach (TrendLineSeries trendLine in chartPanel.TrendLineSeriesList)
                {
                    if (trendLine.IsMousedOn)
                    {
                        SizeF aSize = new SizeF(0, 0);
                        string aString = string.Empty;

                        TrendLinePoint trendLinePoint = trendLine.TrendLinePoints[crossCurveIndex];
                        // The stock's code type written as uppercase hexadecimal, for example
                        // 0x1101 becomes "1101". FormatDigitNumber uses it to format the value.
                        string stockType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
                        aString = trendLine.TrendLineName + ": " + StockConstInfo.FormatDigitNumber(stockType, trendLinePoint.Data);
                        aSize = graphics.MeasureString(aString, markTipFont);

                        //确定十字光标交点
                        Point crossCurvePoint = GetCrossCurvePoint().Key;
                        Rectangle aRectangle = new Rectangle();
                        // Flips the box to the left when it would run past the control's width.
                        // With the cross at X 700, text 100 wide and Width 800: 700 + 8 + 120 =
                        // 828 > 800, so the box starts at 580 and ends at the cross X with no 8
                        // pixel gap.
                        if (crossCurvePoint.X + 8 + Convert.ToInt32(aSize.Width * 1.2f) > Width)
                        {
                            aRectangle = new Rectangle(new Point(crossCurvePoint.X - Convert.ToInt32(aSize.Width * 1.2f), crossCurvePoint.Y + 8), new Size(Convert.ToInt32(aSize.Width * 1.2f), Convert.ToInt32(aSize.Height * 1.5)));
                        }
                        else
                        {
                            aRectangle = new Rectangle(new Point(crossCurvePoint.X + 8, crossCurvePoint.Y + 8), new Size(Convert.ToInt32(aSize.Width * 1.2), Convert.ToInt32(aSize.Height * 1.5)));
                        }
                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), aRectangle);
                        // Centres the text within the box using the measured size, which is why
                        // the box dimensions are scaled from that size.
                        graphics.DrawString(aString, markTipFont, new SolidBrush(Color.Black), new PointF(aRectangle.Left + (aRectangle.Width - aSize.Width) / 2f, aRectangle.Top + (aRectangle.Height - aSize.Height) / 2f));
                    }
                }

                foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                {
                    if (columnSeries.IsMousedOn)
                    {
                        SizeF aSize = new SizeF(0, 0);
                        ColumnPoint columnPoint = columnSeries.ColumnPoints[crossCurveIndex];
                        string aString = string.Empty;
                        // Volume shows its raw value after the label 量:, while every other column
                        // series shows its ColumnName and the value with two decimals.
                        if (columnSeries.ColumnName == "TradeVolume")
                        {
                            aString = "量:" + Convert.ToString(columnPoint.Data);
                        }
                        else
                        {
                            aString = columnSeries.ColumnName + ":" + Convert.ToString(string.Format("{0:0.00}", columnPoint.Data));
                        }
                        aSize = graphics.MeasureString(aString, markTipFont);

                        //确定十字光标交点
                        Point crossCurvePoint = GetCrossCurvePoint().Key;
                        Rectangle aRectangle = new Rectangle();
                        if (crossCurvePoint.X + 8 + Convert.ToInt32(aSize.Width * 1.2) > Width)
                        {
                            aRectangle = new Rectangle(new Point(crossCurvePoint.X - Convert.ToInt32(aSize.Width * 1.2), crossCurvePoint.Y + 8), new Size(Convert.ToInt32(aSize.Width * 1.2), Convert.ToInt32(aSize.Height * 1.5)));
                        }
                        else
                        {
                            aRectangle = new Rectangle(new Point(crossCurvePoint.X + 8, crossCurvePoint.Y + 8), new Size(Convert.ToInt32(aSize.Width * 1.2), Convert.ToInt32(aSize.Height * 1.5)));
                        }
                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), aRectangle);
                        graphics.DrawString(aString, markTipFont, new SolidBrush(Color.Black), new PointF(aRectangle.Left + (aRectangle.Width - aSize.Width) / 2f, aRectangle.Top + (aRectangle.Height - aSize.Height) / 2f));
                    }
                }
            }
        }

        /// <summary>
        /// Draws only when isShowLeftAnnotation is set, the cross-curve index is in range and
        /// preClosePrice is non-zero. The non-zero check also keeps the percentage division further
        /// down from dividing by zero. The box sits at the origin, as wide as the TimeLine panel's
        /// LeftSpace, and is 13 text lines tall.
        /// </summary>
        private void DrawLeftAnnotation(Graphics graphics)
        {
            if (!isShowLeftAnnotation)
                return;

            if (crossCurveIndex < 0 || crossCurveIndex >= CurrentPointsNum || 0 == preClosePrice)
            {
                return;
            }

            float height = 0;
            SizeF aSize = new SizeF();

            string aDesc = string.Empty;

            //获取当前位置 时间－最新－均价－成交量
            string stockType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
            // Relies on panels keyed "TimeLine" and "Volume" that hold these exact series names;
            // the results are indexed directly at crossCurveIndex.
            TrendLinePoint newestValue = chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints[crossCurveIndex];
            TrendLinePoint avgValue = chartPanels["TimeLine"].FindTrendLineSeries("均价").TrendLinePoints[crossCurveIndex];
            ColumnPoint volumeValue = chartPanels["Volume"].FindColumnSeries("TradeVolume").ColumnPoints[crossCurveIndex];

            aDesc = "时间:";
            aSize = graphics.MeasureString(aDesc, annotationFont);
            float charHeight = aSize.Height;
            // Thirteen lines fit the close-button row plus six label/value pairs: time, latest,
            // average, change, change percent and volume.
            height = charHeight * 13;

            Rectangle borderRectangle = new Rectangle(new Point(0, 0), new Size(chartPanels["TimeLine"].LeftSpace, Convert.ToInt32(height)));

            graphics.FillRectangle(new SolidBrush(Color.Black), borderRectangle);

            graphics.DrawRectangle(new Pen(Color.Red, 0.1f), borderRectangle);


            //x按钮
            float annotationHeight = Convert.ToSingle(borderRectangle.Top);
            // A square, one text line on each side, at the top-right corner, crossed by two
            // diagonals to form the close mark.
            graphics.DrawRectangle(new Pen(Color.Red, 0.1f), new Rectangle(Convert.ToInt32(borderRectangle.Right - charHeight), Convert.ToInt32(annotationHeight), Convert.ToInt32(charHeight), Convert.ToInt32(charHeight)));
            graphics.DrawLine(new Pen(Color.Red, 0.1f), new Point(Convert.ToInt32(borderRectangle.Right - charHeight), Convert.ToInt32(annotationHeight)), new Point(borderRectangle.Right, Convert.ToInt32(annotationHeight + charHeight)));
            graphics.DrawLine(new Pen(Color.Red, 0.1f), new Point(borderRectangle.Right, Convert.ToInt32(annotationHeight)), new Point(Convert.ToInt32(borderRectangle.Right - charHeight), Convert.ToInt32(annotationHeight + charHeight)));

            annotationHeight += charHeight;
            aDesc = "时间:";
            graphics.DrawString(Convert.ToString(aDesc), annotationFont, new SolidBrush(Color.DarkGray), new PointF(borderRectangle.Left, annotationHeight));
            annotationHeight += charHeight;
            // The minute under the cross-curve, formatted as hours and minutes. Like every value
            // row, it is right-aligned by subtracting its measured width from the box's right
            // edge.
            aDesc = string.Format("{0:HH:mm}", CrossCurveIndexToDateTime(crossCurveIndex));
            aSize = graphics.MeasureString(aDesc, annotationFont);
            graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.DarkGray), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            annotationHeight += charHeight;


            aDesc = "最新:";
            aSize = graphics.MeasureString(aDesc, annotationFont);
            graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.DarkGray), new PointF(borderRectangle.Left, annotationHeight));
            annotationHeight += charHeight;
            aDesc = StockConstInfo.FormatDigitNumber(stockType, newestValue.Data);
            aSize = graphics.MeasureString(aDesc, annotationFont);
            // Value colour rule used on the following rows: red above the previous close, white
            // when equal, green below.
            if (newestValue.Data > preClosePrice)
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.Red), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            else if (newestValue.Data == preClosePrice)
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.White), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            else
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.Green), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            annotationHeight += charHeight;



            // When the hexadecimal code type both starts and ends with "1" (for example "1101"),
            // the label reads 领先: instead of 均价:. The value below comes from the same 均价 series
            // either way.
            if (stockType.StartsWith("1") && "1" == stockType.Substring(stockType.Length - 1, 1))
            {
                aDesc = "领先:";
            }
            else
            {
                aDesc = "均价:";
            }
            aSize = graphics.MeasureString(aDesc, annotationFont);
            graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.DarkGray), new PointF(borderRectangle.Left, annotationHeight));
            annotationHeight += charHeight;
            aDesc = StockConstInfo.FormatDigitNumber(stockType, avgValue.Data);
            aSize = graphics.MeasureString(aDesc, annotationFont);
            // The colour here is chosen by the latest price, not by the average value, so this row
            // always takes the same colour as the 最新 row.
            if (newestValue.Data > preClosePrice)
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.Red), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            else if (newestValue.Data == preClosePrice)
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.White), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            else
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.Green), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            annotationHeight += charHeight;



            aDesc = "涨跌:";
            aSize = graphics.MeasureString(aDesc, annotationFont);
            graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.DarkGray), new PointF(borderRectangle.Left, annotationHeight));
            annotationHeight += charHeight;
            // Absolute change from the previous close to two decimals; for example, 10.50 - 10.00
            // gives "0.50", and a fall shows a minus sign.
            aDesc = string.Format("{0:0.00}", newestValue.Data - preClosePrice);
            aSize = graphics.MeasureString(aDesc, annotationFont);
            if (newestValue.Data > preClosePrice)
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.Red), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            else if (newestValue.Data == preClosePrice)
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.White), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            else
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.Green), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            annotationHeight += charHeight;


            aDesc = "涨幅:";
            aSize = graphics.MeasureString(aDesc, annotationFont);
            graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.DarkGray), new PointF(borderRectangle.Left, annotationHeight));
            annotationHeight += charHeight;
            // Relative change: (10.50 - 10.00) / 10.00 = 0.05, shown with the P format as a
            // percentage with two decimals in the current culture's style.
            aDesc = string.Format("{0:P}", (newestValue.Data - preClosePrice) / preClosePrice);
            aSize = graphics.MeasureString(aDesc, annotationFont);
            if (newestValue.Data > preClosePrice)
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.Red), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            else if (newestValue.Data == preClosePrice)
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.White), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            else
            {
                graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.Green), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
            }
            annotationHeight += charHeight;


            aDesc = "分时量:";
            aSize = graphics.MeasureString(aDesc, annotationFont);
            graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.DarkGray), new PointF(borderRectangle.Left, annotationHeight));
            // This step advances by the measured height of the volume label rather than by
            // charHeight.
            annotationHeight += aSize.Height;
            // Volume is shown unformatted and always in grey, whatever the price direction.
            aDesc = Convert.ToString(volumeValue.Data);
            aSize = graphics.MeasureString(aDesc, annotationFont);
            graphics.DrawString(aDesc, annotationFont, new SolidBrush(Color.DarkGray), new PointF(borderRectangle.Right - aSize.Width, annotationHeight));
        }

    }




}
