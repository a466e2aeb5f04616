/*
 * Draws every visible record of the K-line chart into its panels: time labels along one panel's X
 * axis, then candlestick, American-line or close-price-line series, column series and trend-line
 * series. DrawSeries walks the panels in chartPanels order and, inside each panel, the records
 * from firstVisibleRecordIndex - 1 up to lastVisibleRecordIndex - 1, so both bounds act as 1-based
 * positions into the zero-based point lists. For each record it works out the slot centre leftX
 * and paints that record's candles, then its columns, then its trend-line segment, so later kinds
 * cover earlier ones. Prices become pixels through LogCoordinateValueToPanelValue in log mode or
 * CoordinateValueToPanelValue otherwise, and a series shown outside its original panel is first
 * rescaled with ConvertedValueAtNewPanel. The flags isLogCoordinate, isSuperposedState,
 * isOrdinaryKLine, isAmericanKLine and isClosePriceLine choose the branch; they, the visible range
 * and axisSpace are read here and never changed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 可交互的K线图表类
    /// </summary>
    public partial class KLineChart : Alnonex.Framework.Quote.ChartElement.QuoteChart
    {
        /// <summary>
        /// 根据数据绘制曲线图表
        /// </summary>
        /// <param name="graphics">绘图环境上下文</param>
        private void DrawSeries(Graphics graphics)
        {
            // Both bounds are 1-based positions. A value below 1 means there is no visible range,
            // so the method draws nothing at all, not even the axis labels. For example,
            // firstVisibleRecordIndex 1 with lastVisibleRecordIndex 0 returns here.
            if (firstVisibleRecordIndex < 1 || lastVisibleRecordIndex < 1)
                return;
            // Holds the X of the last time label drawn and is shared by the whole call. Only the
            // panel that carries the time axis reads or writes it. The first visible record resets
            // it to its own X, so each later label is spaced from the label before it, not from
            // the panel edge.
            float flagXAxisTime = 0;//记录下内容已经输出的时间X坐标
            // Every panel repeats the full record walk below. A series is drawn only in the panel
            // whose series lists hold it, so the same record index is visited once per panel.
            foreach (Alnonex.Framework.Quote.ChartElement.ChartPanel chartPanel in chartPanels.Values)//一份份面板画过去
            {
                // The panel with this name is skipped outright. No axis labels are drawn for it,
                // and none of its series lists are read.
                if (chartPanel.PanelName == "IndicatorMenu") continue;
                // Upper-cased text of the stock code type. It is passed to
                // StockConstInfo.FormatDigitNumber for the high and low labels, and its first and
                // last characters pick the volume scaling further down. It does not depend on the
                // panel, so every iteration yields the same string.
                string formatString = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();

                /////绘制横坐标//
                for (int recordIndex = firstVisibleRecordIndex - 1; recordIndex < lastVisibleRecordIndex; ++recordIndex)
                {
                    // The early return keeps firstVisibleRecordIndex at 1 or more, so the walk
                    // starts at index 0 or later. This stop only matters if that precondition is
                    // ever loosened.
                    if (recordIndex < 0)
                        break;
                    // Reset for every record. The column branch reuses it to hold a value rescaled
                    // into a panel other than the series' original one.
                    decimal i; 
                    // Centre of this record's slot. Slot k (counted from 0 at the first visible
                    // record) spans LeftSpace + k*axisSpace to one axisSpace further on. Example:
                    // LeftSpace 50, axisSpace 8, firstVisibleRecordIndex 11, recordIndex 12 gives
                    // k = 2 and leftX = 50 + 16 + 4 = 70.
                    float leftX = chartPanel.LeftSpace + (recordIndex + 1 - firstVisibleRecordIndex) * axisSpace + axisSpace / 2;//X坐标轴的位置
                    ///每个面板的最后一个绘制横坐标的样式
                    if (chartPanels.Count <= 2 && chartPanel.PanelID == chartPanels.Count - 1 ||
                        chartPanels.Count > 2 && chartPanel.PanelID == chartPanels.Count - 2)//VOL的坐标条
                    {
                        // Reaching this line means the current panel carries the time axis. With
                        // two or fewer panels that is the panel whose PanelID is Count - 1; with
                        // more it is the one whose PanelID is Count - 2. Because && binds tighter
                        // than ||, each count test pairs only with its own PanelID test.
                        string temp = string.Empty;
                        // Stays zero-sized unless one of the K-type cases below measures a label.
                        // Other K types draw no labels at all.
                        SizeF size = new SizeF();
                        ////主图根据时间来显示
                        switch (currentKType)
                        {
                            // K types 1 through 5 label records with the characters at zero-based
                            // positions 8 and 9, a colon, then positions 10 and 11 of the Time
                            // text.
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                                // This check guards only kLines. The series loops below check
                                // their own point counts, so series may still draw at indexes past
                                // the end of kLines even though no label is placed there.
                                if (kLines.Count > recordIndex)
                                {
                                    // Time is turned into text and must have at least 12
                                    // characters, or Substring throws. Example: a 12-digit value
                                    // whose last four digits are 0930 produces the label 09:30.
                                    string time = Convert.ToString(kLines[recordIndex].Time);
                                    temp = time.Substring(8, 2) + ":" + time.Substring(10, 2);
                                    // The measured width sets the minimum horizontal gap between
                                    // consecutive labels and centres the text on its tick.
                                    size = graphics.MeasureString(temp, chartPanel.LabelFont);
                                    // The first visible record is always labelled and gets a tick.
                                    // It also resets flagXAxisTime, so the spacing test just below
                                    // sees a gap of 0 for this record and does not draw the label
                                    // a second time.
                                    if (recordIndex == firstVisibleRecordIndex - 1)
                                    {
                                        flagXAxisTime = leftX;
                                        // The tick is 6 pixels long and runs down from
                                        // RectPanel.Bottom - XAxisTipHeight. The text is placed at
                                        // the tick's lower end.
                                        graphics.DrawLine(chartPanel.AxisPen, new PointF(leftX, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new PointF(leftX, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                        // The x position leftX - size.Width / 2 centres the text
                                        // horizontally on the tick.
                                        graphics.DrawString(temp, chartPanel.LabelFont, solidBrush13, new PointF(leftX - size.Width / 2, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    }
                                    // A later record is labelled only when its distance from the
                                    // previous label exceeds the label width. Example: width 30
                                    // and axisSpace 8 put a label on every fourth slot, since 32 >
                                    // 30 but 24 is not. A label measured wider than the chart's
                                    // free space is simply never repeated.
                                    if (leftX - flagXAxisTime > size.Width)
                                    {
                                        flagXAxisTime = leftX;
                                        graphics.DrawString(temp, chartPanel.LabelFont, solidBrush13, new PointF(leftX - size.Width / 2, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                        graphics.DrawLine(chartPanel.AxisPen, new PointF(leftX, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new PointF(leftX, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    }
                                }
                                break;
                            // K types 6 through 8 label records with only the two characters at
                            // zero-based positions 4 and 5 of the Time text.
                            case 6:
                            case 7:
                            case 8:
                                if (kLines.Count > recordIndex)
                                {
                                    // Substring(4, 2) needs at least six characters of Time text,
                                    // or it throws.
                                    temp = Convert.ToString(kLines[recordIndex].Time).Substring(4, 2);
                                    size = graphics.MeasureString(temp, chartPanel.LabelFont);
                                    if (recordIndex == firstVisibleRecordIndex - 1)
                                    {
                                        flagXAxisTime = leftX;
                                        graphics.DrawLine(chartPanel.AxisPen, new PointF(leftX, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new PointF(leftX, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                        graphics.DrawString(temp, chartPanel.LabelFont, solidBrush13, new PointF(leftX - size.Width / 2, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    }
                                    // Two tests must both pass: there must be room since the last
                                    // label, and IsFirstDayOfMonth(recordIndex, kLines) must
                                    // return true. A record with room that fails the second test
                                    // leaves flagXAxisTime unchanged, so the next record that
                                    // passes can still use the space.
                                    if ((leftX - flagXAxisTime > size.Width) && IsFirstDayOfMonth(recordIndex,kLines))
                                    {
                                        flagXAxisTime = leftX;
                                        graphics.DrawString(temp, chartPanel.LabelFont, solidBrush13, new PointF(leftX - size.Width / 2, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                        graphics.DrawLine(chartPanel.AxisPen, new PointF(leftX, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight ), new PointF(leftX, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    }
                                }
                                // Any other currentKType value matches no case and draws no time
                                // labels, although the axis panel is still picked.
                                break;
                        }
                    }
                    ///绘制最高价、最低价提示标识
                    ///绘制选中数据的标识
                    i = default(decimal);
                    // Candlestick series come first for each record, so columns and trend lines
                    // drawn later in the same record paint over them.
                    foreach (Alnonex.Framework.Quote.ChartElement.CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                    {
                        // All four values are reset for each series. Each branch below fills them
                        // with either raw prices, ratios against a base price, or values rescaled
                        // into this panel.
                        decimal openPrice = 0, closePrice = 0, highPrice = 0, lowPrice = 0;
                        // A series shorter than the current index is skipped for this record only.
                        // continue keeps the later series in the list, unlike the column and
                        // trend-line loops, which break.
                        if (candleStickSeries.CandleStickPoints.Count <= recordIndex) continue;
                        Alnonex.Framework.Quote.ChartElement.CandleStickPoint currentPoint = candleStickSeries.CandleStickPoints[recordIndex];
                        // A null point is a gap. Nothing is drawn for it, including the selection
                        // and high/low markers.
                        if (currentPoint == null)
                        {
                            continue;
                        }
                        ///获取open、close、high、low的值，不同面板下数据映射关系不同
                        ///绘制A线的时候，KLine下划所有线时时的Pen要和红绿线的区分开
                        ///绘制A线的时候，KLine下画出的线
                        #region A线
                        if (!isSuperposedState && isLogCoordinate && candleStickSeries.OriginalPanelName == candleStickSeries.CurrentPanelName)
                        {
                            // This branch handles log scale for a series shown in its own panel
                            // while nothing is overlaid. Log10 of zero is negative infinity and of
                            // a negative value is NaN, so a non-positive panel minimum skips the
                            // series for this record. A maximum equal to Decimal.MaxValue is
                            // rejected too.
                            if (chartPanel.YMinValue <= Decimal.Zero || chartPanel.YMaxValue == Decimal.MaxValue)
                                continue;
                            // In log mode the raw prices are used unchanged. All scaling happens
                            // inside LogCoordinateValueToPanelValue.
                            openPrice = currentPoint.OpenPrice;
                            closePrice = currentPoint.ClosePrice;
                            highPrice = currentPoint.HighPrice;
                            lowPrice = currentPoint.LowPrice;
                            // Ordinary candlestick: a wick from high to low plus a body between
                            // open and close, coloured up or down.
                            if (isOrdinaryKLine)
                            {
                                // Index 0 has no previous record, so the colour depends only on
                                // open versus close. Equal prices count as up.
                                if (recordIndex == 0)
                                {
                                    if (openPrice <= closePrice)
                                    {
                                        // The body height is the share of the panel's log range
                                        // between open and close, times the work-space height.
                                        // Example: YMin 10, YMax 100 (log range 1), open 20, close
                                        // 40, height 300 gives log10(2) * 300 ≈ 90.3 pixels. A
                                        // zero-length body is drawn 1 pixel tall.
                                        float height = closePrice - openPrice != Decimal.Zero ? Convert.ToSingle(((Math.Log10(Convert.ToDouble(closePrice)) - Math.Log10(Convert.ToDouble(openPrice))) / (Math.Log10(Convert.ToDouble(chartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(chartPanel.YMinValue))) * chartPanel.WorkSpace.Height)) : 1;
                                        // The body's top edge is the close's Y and the body
                                        // extends height pixels downward toward the open. It is
                                        // axisSpace / 2 wide, centred on leftX.
                                        RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, closePrice)), new SizeF(axisSpace / 2, height));
                                        // The wick is drawn before the body, so the fill covers
                                        // the part of the wick that lies inside the body.
                                        graphics.DrawLine(currentPoint.UpPen, new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.FillRectangle(currentPoint.UpBrush, rect);
                                        graphics.DrawRectangle(currentPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                    else
                                    {
                                        // Down body: the open is the higher price, so the
                                        // rectangle starts at the open's Y and its height comes
                                        // from log(open) - log(close).
                                        float height = openPrice - closePrice != Decimal.Zero ? Convert.ToSingle(((Math.Log10(Convert.ToDouble(openPrice)) - Math.Log10(Convert.ToDouble(closePrice))) / (Math.Log10(Convert.ToDouble(chartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(chartPanel.YMinValue))) * chartPanel.WorkSpace.Height)) : 1;
                                        RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, openPrice)), new SizeF(axisSpace / 2, height));
                                        graphics.DrawLine(currentPoint.DownPen, new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.FillRectangle(currentPoint.DownBrush, rect);
                                        graphics.DrawRectangle(currentPoint.DownPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                }
                                else
                                {
                                    // From index 1 onward, the up colours need both open <= close
                                    // and a close above the previous point's close. Every other
                                    // case falls to the down colours, including a rising body that
                                    // closes at or below the previous close.
                                    if (openPrice <= closePrice && closePrice > candleStickSeries.CandleStickPoints[recordIndex - 1].ClosePrice)
                                    {
                                        float height = closePrice - openPrice != Decimal.Zero ? Convert.ToSingle(((Math.Log10(Convert.ToDouble(closePrice)) - Math.Log10(Convert.ToDouble(openPrice))) / (Math.Log10(Convert.ToDouble(chartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(chartPanel.YMinValue))) * chartPanel.WorkSpace.Height)) : 1;
                                        RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, closePrice)), new SizeF(axisSpace / 2, height));
                                        graphics.DrawLine(currentPoint.UpPen, new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.FillRectangle(currentPoint.UpBrush, rect);
                                        graphics.DrawRectangle(currentPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                    else
                                    {
                                        // Down colours are chosen here whenever the two up
                                        // conditions are not both met. The height is taken from
                                        // open minus close and the body starts at the open's Y.
                                        float height = openPrice - closePrice != Decimal.Zero ? Convert.ToSingle(((Math.Log10(Convert.ToDouble(openPrice)) - Math.Log10(Convert.ToDouble(closePrice))) / (Math.Log10(Convert.ToDouble(chartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(chartPanel.YMinValue))) * chartPanel.WorkSpace.Height)) : 1;
                                        RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, openPrice)), new SizeF(axisSpace / 2, height));
                                        graphics.DrawLine(currentPoint.DownPen, new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.FillRectangle(currentPoint.DownBrush, rect);
                                        graphics.DrawRectangle(currentPoint.DownPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                }
                            }
                            else if (isAmericanKLine)
                            {
                                //绘制美国线
                                if (openPrice <= closePrice)
                                {
                                    // American line, up case: a vertical stroke from high to low
                                    // in UpPen, with no body.
                                    graphics.DrawLine(currentPoint.UpPen, new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    // The open is marked by a tick reaching axisSpace / 4 to the
                                    // left of the stroke.
                                    graphics.DrawLine(currentPoint.UpPen, new PointF(leftX - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, openPrice)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, openPrice)));
                                    // The close is marked by a tick reaching axisSpace / 4 to the
                                    // right, so open and close read left to right.
                                    graphics.DrawLine(currentPoint.UpPen, new PointF(leftX + axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, closePrice)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, closePrice)));
                                }

                                else
                                {
                                    // Down case of the American line: the same three strokes drawn
                                    // with DownPen.
                                    graphics.DrawLine(currentPoint.DownPen, new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    graphics.DrawLine(currentPoint.DownPen, new PointF(leftX - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, openPrice)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, openPrice)));
                                    graphics.DrawLine(currentPoint.DownPen, new PointF(leftX + axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, closePrice)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, closePrice)));
                                }
                            }
                            else
                            {
                                // Neither candle style is set, so the series is drawn as a
                                // close-price line. Each record adds a segment from the previous
                                // close to its own close. The first visible record has no segment,
                                // because it has no left neighbour on screen.
                                if (recordIndex != firstVisibleRecordIndex - 1)
                                {
                                    // The previous point is read straight from the list to get the
                                    // segment's starting close.
                                    Alnonex.Framework.Quote.ChartElement.CandleStickPoint previousCandleStickPoint = candleStickSeries.CandleStickPoints[recordIndex - 1];
                                    // The two x values are the centres of the previous slot and of
                                    // this slot, so the right end equals leftX. Example: LeftSpace
                                    // 50, axisSpace 8, firstVisibleRecordIndex 11, recordIndex 12
                                    // gives 50 + 16 - 4 = 62 on the left and 70 on the right.
                                    float leftSpace = Convert.ToSingle(chartPanel.LeftSpace + (recordIndex - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                    float rightSpace = Convert.ToSingle(chartPanel.LeftSpace + (recordIndex - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                    PointF leftPoint = new PointF(leftSpace, LogCoordinateValueToPanelValue(chartPanel, previousCandleStickPoint.ClosePrice));
                                    PointF rightPoint = new PointF(rightSpace, LogCoordinateValueToPanelValue(chartPanel, closePrice));
                                    // A segment with either end above or below the work space is
                                    // dropped whole rather than clipped. The line therefore shows
                                    // a gap where a price leaves the visible range.
                                    if (leftPoint.Y <= chartPanel.WorkSpace.Bottom && leftPoint.Y >= chartPanel.WorkSpace.Top && rightPoint.Y <= chartPanel.WorkSpace.Bottom && rightPoint.Y >= chartPanel.WorkSpace.Top)
                                    {
                                        // The smoothing mode is set on the shared Graphics and
                                        // never restored in this method. It therefore stays
                                        // HighQuality for every shape drawn after this point in
                                        // the call.
                                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                                        // The line always uses DownPen, whether the close rose or
                                        // fell.
                                        graphics.DrawLine(currentPoint.DownPen, leftPoint, rightPoint);
                                    }
                                }
                            }
                            if (candleStickSeries.IsSelected)
                            {
                                // Sets the spacing of selection markers: VisibleRecordNum / 40 in
                                // integer division, but never below 2. Example: 200 visible
                                // records mark every 5th record; 60 visible records give 1, which
                                // is raised to 2.
                                int sum = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                // The test uses the absolute record index, so markers stay on the
                                // same records while the view scrolls instead of moving with the
                                // left edge.
                                if (recordIndex % sum == 0)
                                {
                                    // A 6 by 6 square centred on leftX and on the close's Y,
                                    // filled with solidBrush9.
                                    RectangleF rect = new RectangleF(new PointF(Convert.ToSingle(leftX - 3), LogCoordinateValueToPanelValue(chartPanel, closePrice) - 3), new SizeF(6, 6));
                                    graphics.FillRectangle(solidBrush9, rect);
                                }
                            }
                            // High and low markers are left out when isClosePriceLine is set.
                            if (!isClosePriceLine)
                            {
                                // IndexOfMax is compared with the absolute record index, so the
                                // marker appears only while that record is in the walked range.
                                if (recordIndex == candleStickSeries.IndexOfMax)
                                {
                                    // A thin dark-grey line with an arrow cap points at the
                                    // extreme price. The text label sits at the line's other end.
                                    using (Pen p = new Pen(Color.DarkGray, 0.1f))
                                    {
                                        float y = LogCoordinateValueToPanelValue(chartPanel, highPrice);
                                        p.EndCap = LineCap.ArrowAnchor;
                                        // The measured label size places the text next to the
                                        // arrow. The label shows the point's own HighPrice,
                                        // formatted for formatString.
                                        SizeF size = graphics.MeasureString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].HighPrice), markTipFont);
                                        // Picks which side the label goes on. A record at least as
                                        // close to the last visible bound as to the first gets its
                                        // label on the left, keeping it inside the chart;
                                        // otherwise it goes on the right. Example: bounds 11 and
                                        // 50 put index 30 on the right (19 < 20) and index 31 on
                                        // the left (20 >= 19).
                                        if (Math.Abs(recordIndex - firstVisibleRecordIndex) >= Math.Abs(recordIndex - lastVisibleRecordIndex))
                                        {
                                            // The arrow runs 10 pixels from the left and its head
                                            // ends at the high, on the wick's centre line.
                                            graphics.DrawLine(p, new PointF(leftX - 10, y), new PointF(leftX, y));
                                            // The text's right edge meets the arrow's tail, and
                                            // the text is centred vertically on the price's Y.
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].HighPrice), markTipFont, Brushes.DarkGray, new PointF(leftX - 10 - size.Width, y - size.Height / 2));
                                        }
                                        else
                                        {
                                            // Mirror image of the left-hand case: the arrow starts
                                            // 10 pixels to the right and the text begins at its
                                            // tail.
                                            graphics.DrawLine(p, new PointF(leftX + 10, y), new PointF(leftX, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].HighPrice), markTipFont, Brushes.DarkGray, new PointF(leftX + 10, y - size.Height / 2));
                                        }
                                        p.Dispose();
                                    }
                                }
                                // The low marker follows the same rules as the high marker, using
                                // the low's Y and the point's LowPrice for the label.
                                if (recordIndex == candleStickSeries.IndexOfMin)
                                {
                                    using (Pen p = new Pen(Color.DarkGray, 0.1f))
                                    {
                                        p.EndCap = LineCap.ArrowAnchor;
                                        float y = LogCoordinateValueToPanelValue(chartPanel, lowPrice);
                                        SizeF size = graphics.MeasureString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].LowPrice), markTipFont);
                                        // The same left/right rule applies, so high and low labels
                                        // of records at similar positions sit on the same side.
                                        if (Math.Abs(recordIndex - firstVisibleRecordIndex) >= Math.Abs(recordIndex - lastVisibleRecordIndex))
                                        {
                                            graphics.DrawLine(p, new PointF(leftX - 10, y), new PointF(leftX, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].LowPrice), markTipFont, Brushes.DarkGray, new PointF(leftX - 10 - size.Width, y - size.Height / 2));
                                        }
                                        else
                                        {
                                            graphics.DrawLine(p, new PointF(leftX + 10, y), new PointF(leftX, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].LowPrice), markTipFont, Brushes.DarkGray, new PointF(leftX + 10, y - size.Height / 2));
                                        }
                                        p.Dispose();
                                    }
                                }
                            }
                        
                        }
                        #endregion
                        #region B线

                        else 
                        {
                            // The B branch covers all remaining cases: linear scale, the overlaid
                            // (superposed) state, or a series moved to another panel. That last
                            // case includes log mode, and it still maps values with the linear
                            // CoordinateValueToPanelValue.
                            if (candleStickSeries.OriginalPanelName == candleStickSeries.CurrentPanelName)
                            {
                                if (!isSuperposedState)
                                {
                                    // Shown in its own panel with nothing overlaid, the series
                                    // uses its raw prices.
                                    openPrice = currentPoint.OpenPrice;
                                    closePrice = currentPoint.ClosePrice;
                                    highPrice = currentPoint.HighPrice;
                                    lowPrice = currentPoint.LowPrice;
                                }
                                else//叠加情况下比原来的多了一层外层转换关系
                                {
                                    // In the superposed state every price becomes a change
                                    // relative to a base price. The base is the open of this
                                    // series' point at FirstVisibleNotNullRecord, so each overlaid
                                    // series starts near zero at its first visible point.
                                    decimal stockFormerClosePrice = candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord].OpenPrice;
                                    // Example: base 10 and open 10.5 give 0.05. The panel's Y
                                    // range must then be in the same ratio units.
                                    openPrice = (currentPoint.OpenPrice - stockFormerClosePrice) / stockFormerClosePrice;
                                    closePrice = (currentPoint.ClosePrice - stockFormerClosePrice) / stockFormerClosePrice;
                                    highPrice = (currentPoint.HighPrice - stockFormerClosePrice) / stockFormerClosePrice;
                                    lowPrice = (currentPoint.LowPrice - stockFormerClosePrice) / stockFormerClosePrice;
                                }
                            }
                            else
                            {
                                // A series moved into this panel and flagged IsSuperposed is
                                // skipped here and draws nothing in this panel.
                                if (candleStickSeries.IsSuperposed) continue;//非叠加面板情况下直接跳出
                                // Each price is rescaled from the series' own visible range into
                                // this panel's range, so a moved series fits the host panel.
                                openPrice = ConvertedValueAtNewPanel(currentPoint.OpenPrice, candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                                closePrice = ConvertedValueAtNewPanel(currentPoint.ClosePrice, candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                                highPrice = ConvertedValueAtNewPanel(currentPoint.HighPrice, candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                                lowPrice = ConvertedValueAtNewPanel(currentPoint.LowPrice, candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                                // All four rescaled values are equal. break ends the candle-series
                                // loop for this record, so later series in the list draw nothing
                                // at this index either.
                                if (openPrice == closePrice && highPrice == lowPrice && closePrice == highPrice)
                                {
                                    break;
                                }
                            }

                            #region 数据片面板绘图
                            // Ordinary candlesticks on a linear scale. Each case below first
                            // checks for a zero range, then sizes the body and clamps it to
                            // minHeight.
                            if (isOrdinaryKLine)//绘制普通K线
                            {
                                // Index 0 has no previous record, so colour depends only on open
                                // <= close.
                                if (recordIndex == 0)
                                {
                                    if (openPrice <= closePrice)
                                    {
                                        // A non-zero body in a panel whose value range or
                                        // work-space height is zero ends the whole DrawSeries. The
                                        // remaining records, the column and trend-line series, and
                                        // all later panels are then not drawn in this call.
                                        if (closePrice - openPrice != Decimal.Zero && (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height == Decimal.Zero)
                                        {
                                            return;
                                        }
                                        // Linear body height is the body's share of the panel
                                        // range times the work-space height. Example: YMin 10,
                                        // YMax 20, height 200, open 12, close 14 gives 2 / 10 *
                                        // 200 = 40 pixels. A zero body starts at 1 pixel.
                                        float height = closePrice - openPrice != Decimal.Zero ? Convert.ToSingle(((closePrice - openPrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height)) : 1;
                                        #region 最小K线高度

                                        ///如果阳线、阴线的高度小于最小高度，那么采用最小高度绘制
                                        ///在分时-5日的情况下MinHeight=1f ，能够比较好的显示K线;
                                        ///在日线图的情况下，如果MinHeight过大的话，可能会导致在十字光标显示的时候导致OP、CL失去了对齐关系
                                        if (height <= minHeight) height = minHeight;
                                        #endregion
                                        // The top edge is at the close's Y and the body hangs
                                        // downward to the open. It is half a slot wide, centred on
                                        // leftX.
                                        RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)), new SizeF(axisSpace / 2, height));
                                        // A series in its own colours uses the point's pens and
                                        // brushes. A superposed series draws its wick and outline
                                        // in SeriesColor so it can be told apart.
                                        if (!candleStickSeries.IsSuperposed)
                                        {
                                            graphics.DrawLine(currentPoint.UpPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                            graphics.FillRectangle(currentPoint.UpBrush, rect);
                                            graphics.DrawRectangle(currentPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                        }
                                        else
                                        {
                                            // This pen is created for each candle and disposed
                                            // right after the wick and outline are drawn.
                                            Pen upDefaultPen = new Pen(candleStickSeries.SeriesColor, 0.1f);
                                            graphics.DrawLine(upDefaultPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                            graphics.FillRectangle(currentPoint.UpBrush, rect);
                                            graphics.DrawRectangle(upDefaultPen, rect.X, rect.Y, rect.Width, rect.Height);
                                            upDefaultPen.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        // Down case at index 0: the same zero-range guard, with
                                        // the body measured from open down to close.
                                        if (openPrice - closePrice != Decimal.Zero && (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height == Decimal.Zero)
                                        {
                                            return;
                                        }
                                        float height = openPrice - closePrice != Decimal.Zero ? Convert.ToSingle(((openPrice - closePrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height)) : 1;
                                        #region 最小K线高度

                                        ///如果阳线、阴线的高度小于最小高度，那么采用最小高度绘制
                                        ///在分时-5日的情况下MinHeight=1f ，能够比较好的显示K线;
                                        ///在日线图的情况下，如果MinHeight过大的话，可能会导致在十字光标显示的时候导致OP、CL失去了对齐关系
                                        if (height <= minHeight) height = minHeight;
                                        #endregion
                                        // The body starts at the open's Y. Down bodies in this
                                        // branch are filled but never outlined.
                                        RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, openPrice)), new SizeF(axisSpace / 2, height));
                                        if (!candleStickSeries.IsSuperposed)
                                        {
                                            // Down candle in its own colours: the wick uses
                                            // DownPen and the body is filled with DownBrush, with
                                            // no outline stroke.
                                            graphics.DrawLine(currentPoint.DownPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                            graphics.FillRectangle(currentPoint.DownBrush, rect);
                                        }
                                        else
                                        {
                                            // A superposed down candle uses SeriesColor for both
                                            // the wick and a solid body. Both objects are disposed
                                            // right after use.
                                            Pen downDefaultPen = new Pen(candleStickSeries.SeriesColor, 0.1f);
                                            graphics.DrawLine(downDefaultPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                            downDefaultPen.Dispose();
                                            SolidBrush downSolidBrush = new SolidBrush(candleStickSeries.SeriesColor);
                                            graphics.FillRectangle(downSolidBrush, rect);
                                            downSolidBrush.Dispose();
                                        }
                                    }
                                }
                                else
                                {
                                    // From index 1 onward the comparison is strict, and open alone
                                    // decides the colour, unlike the log branch, which also checks
                                    // the previous close. Flat candles fall through to the
                                    // equality case below.
                                    if (openPrice < closePrice)
                                    {
                                        // Same guard as at index 0: a rising body in a zero-range
                                        // or zero-height panel ends the whole method.
                                        if (closePrice - openPrice != Decimal.Zero && (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height == Decimal.Zero)
                                        {
                                            return;
                                        }
                                        float height = closePrice - openPrice != Decimal.Zero ? Convert.ToSingle(((closePrice - openPrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height)) : 1;
                                        #region 最小K线高度

                                        ///如果阳线、阴线的高度小于最小高度，那么采用最小高度绘制
                                        ///在分时-5日的情况下MinHeight=1f ，能够比较好的显示K线;
                                        ///在日线图的情况下，如果MinHeight过大的话，可能会导致在十字光标显示的时候导致OP、CL失去了对齐关系
                                        if (height <= minHeight) height = minHeight;
                                        #endregion
                                        // The up body starts at the close's Y and grows downward
                                        // by the clamped height.
                                        RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)), new SizeF(axisSpace / 2, height));
                                        if (!candleStickSeries.IsSuperposed)
                                        {
                                            graphics.DrawLine(currentPoint.UpPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                            graphics.FillRectangle(currentPoint.UpBrush, rect);
                                            graphics.DrawRectangle(currentPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                        }
                                        else
                                        {
                                            Pen upDefaultPen = new Pen(candleStickSeries.SeriesColor, 0.1f);
                                            graphics.DrawLine(upDefaultPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                            graphics.FillRectangle(currentPoint.UpBrush, rect);
                                            graphics.DrawRectangle(upDefaultPen, rect.X, rect.Y, rect.Width, rect.Height);
                                            upDefaultPen.Dispose();
                                        }
                                    }
                                    else if (openPrice > closePrice)
                                    {
                                        // A falling body in a zero-range or zero-height panel
                                        // likewise returns from DrawSeries at once.
                                        if (openPrice - closePrice != Decimal.Zero && (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height == Decimal.Zero)
                                        {
                                            return;
                                        }
                                        float height = openPrice - closePrice != Decimal.Zero ? Convert.ToSingle(((openPrice - closePrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height)) : 1;
                                        #region 最小K线高度

                                        ///如果阳线、阴线的高度小于最小高度，那么采用最小高度绘制
                                        ///在分时-5日的情况下MinHeight=1f ，能够比较好的显示K线;
                                        ///在日线图的情况下，如果MinHeight过大的话，可能会导致在十字光标显示的时候导致OP、CL失去了对齐关系
                                        if (height <= minHeight) height = minHeight;
                                        #endregion
                                        // The falling body is anchored at the open's Y, the higher
                                        // of the two prices.
                                        RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, openPrice)), new SizeF(axisSpace / 2, height));
                                        if (!candleStickSeries.IsSuperposed)
                                        {
                                            graphics.DrawLine(currentPoint.DownPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                            graphics.FillRectangle(currentPoint.DownBrush, rect);
                                        }
                                        else
                                        {
                                            Pen downDefaultPen = new Pen(candleStickSeries.SeriesColor, 0.1f);
                                            graphics.DrawLine(downDefaultPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                            downDefaultPen.Dispose();
                                            SolidBrush downSolidBrush = new SolidBrush(candleStickSeries.SeriesColor);
                                            graphics.FillRectangle(downSolidBrush, rect);
                                            downSolidBrush.Dispose();
                                        }
                                    }
                                    else if (openPrice == closePrice)//开盘价与收盘价相当
                                    {
                                        // A flat candle is drawn as up when its close is at or
                                        // above the previous close, or when the previous point is a
                                        // gap, and down when it is below.
                                        if (candleStickSeries.CandleStickPoints[recordIndex - 1] == null || closePrice >= candleStickSeries.CandleStickPoints[recordIndex - 1].ClosePrice)//收盘价与当前价格相等，与上一笔收盘价相比应该填充为红色
                                        {
                                            if (closePrice - openPrice != Decimal.Zero && (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height == Decimal.Zero)
                                            {
                                                return;
                                            }
                                            // The open equals the close here, so the height starts
                                            // at 1 and the clamp makes it the larger of 1 and
                                            // minHeight. Every flat candle becomes a thin bar of
                                            // that thickness.
                                            float height = closePrice - openPrice != Decimal.Zero ? Convert.ToSingle(((closePrice - openPrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height)) : 1;
                                            #region 最小K线高度

                                            ///如果阳线、阴线的高度小于最小高度，那么采用最小高度绘制
                                            ///在分时-5日的情况下MinHeight=1f ，能够比较好的显示K线;
                                            ///在日线图的情况下，如果MinHeight过大的话，可能会导致在十字光标显示的时候导致OP、CL失去了对齐关系
                                            if (height <= minHeight) height = minHeight;
                                            #endregion
                                            // The bar is placed at the shared open/close Y and
                                            // extends downward.
                                            RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)), new SizeF(axisSpace / 2, height));
                                            if (!candleStickSeries.IsSuperposed)
                                            {
                                                graphics.DrawLine(currentPoint.UpPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                                graphics.FillRectangle(currentPoint.UpBrush, rect);
                                                graphics.DrawRectangle(currentPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                            }
                                            else
                                            {
                                                Pen upDefaultPen = new Pen(candleStickSeries.SeriesColor, 0.1f);
                                                graphics.DrawLine(upDefaultPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                                graphics.FillRectangle(currentPoint.UpBrush, rect);
                                                graphics.DrawRectangle(upDefaultPen, rect.X, rect.Y, rect.Width, rect.Height);
                                                upDefaultPen.Dispose();
                                            }
                                        }
                                        else if (closePrice < candleStickSeries.CandleStickPoints[recordIndex - 1].ClosePrice)
                                        {
                                            // A flat candle below the previous close uses the down
                                            // colours. Its height is again the larger of 1 and
                                            // minHeight, measured from the open's Y, which equals
                                            // the close's Y.
                                            if (openPrice - closePrice != Decimal.Zero && (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height == Decimal.Zero)
                                            {
                                                return;
                                            }
                                            float height = openPrice - closePrice != Decimal.Zero ? Convert.ToSingle(((openPrice - closePrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height)) : 1;
                                            #region 最小K线高度

                                            ///如果阳线、阴线的高度小于最小高度，那么采用最小高度绘制
                                            ///在分时-5日的情况下MinHeight=1f ，能够比较好的显示K线;
                                            ///在日线图的情况下，如果MinHeight过大的话，可能会导致在十字光标显示的时候导致OP、CL失去了对齐关系
                                            if (height <= minHeight) height = minHeight;
                                            #endregion
                                            RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, openPrice)), new SizeF(axisSpace / 2, height));
                                            if (!candleStickSeries.IsSuperposed)
                                            {
                                                graphics.DrawLine(currentPoint.DownPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                                graphics.FillRectangle(currentPoint.DownBrush, rect);
                                            }
                                            else
                                            {
                                                Pen downDefaultPen = new Pen(candleStickSeries.SeriesColor, 0.1f);
                                                graphics.DrawLine(downDefaultPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                                downDefaultPen.Dispose();
                                                SolidBrush downSolidBrush = new SolidBrush(candleStickSeries.SeriesColor);
                                                graphics.FillRectangle(downSolidBrush, rect);
                                                downSolidBrush.Dispose();
                                            }
                                        }
                                    }
                                }
                            }
                            else if (isAmericanKLine)
                            {
                                //绘制美国线
                                if (!candleStickSeries.IsSuperposed)
                                {
                                    // An American line in its own colours has the same
                                    // three-stroke shape as in the log branch, but mapped
                                    // linearly.
                                    if (openPrice <= closePrice)
                                    {
                                        graphics.DrawLine(currentPoint.UpPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.DrawLine(currentPoint.UpPen, new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, openPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, openPrice)));
                                        graphics.DrawLine(currentPoint.UpPen, new PointF(leftX + axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, closePrice)));
                                    }

                                    else
                                    {
                                        graphics.DrawLine(currentPoint.DownPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.DrawLine(currentPoint.DownPen, new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, openPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, openPrice)));
                                        graphics.DrawLine(currentPoint.DownPen, new PointF(leftX + axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, closePrice)));
                                    }
                                }
                                else
                                {
                                    // A superposed series drawn in American-line mode gets small
                                    // candle bodies in SeriesColor instead of open and close
                                    // ticks. Unlike the ordinary branch, it has no zero-range
                                    // guard.
                                    if (openPrice <= closePrice)
                                    {
                                        // Up body height follows the linear formula and minHeight
                                        // clamp used for ordinary candles.
                                        float height = closePrice - openPrice != Decimal.Zero ? Convert.ToSingle(((closePrice - openPrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height)) : 1;
                                        #region 最小K线高度

                                        ///如果阳线、阴线的高度小于最小高度，那么采用最小高度绘制
                                        ///在分时-5日的情况下MinHeight=1f ，能够比较好的显示K线;
                                        ///在日线图的情况下，如果MinHeight过大的话，可能会导致在十字光标显示的时候导致OP、CL失去了对齐关系
                                        if (height <= minHeight) height = minHeight;
                                        #endregion
                                        RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)), new SizeF(axisSpace / 2, height));
                                        Pen upDefaultPen = new Pen(candleStickSeries.SeriesColor, 0.1f);
                                        graphics.DrawLine(upDefaultPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        // The up body is filled black and outlined in SeriesColor,
                                        // which sets it apart from the solid down body.
                                        graphics.FillRectangle(Brushes.Black, rect);
                                        graphics.DrawRectangle(upDefaultPen, rect.X, rect.Y, rect.Width, rect.Height);
                                        upDefaultPen.Dispose();
                                    }
                                    else
                                    {
                                        // Down body for a superposed American line: height from
                                        // open minus close, clamped to minHeight.
                                        float height = openPrice - closePrice != Decimal.Zero ? Convert.ToSingle(((openPrice - closePrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height)) : 1;
                                        #region 最小K线高度

                                        ///如果阳线、阴线的高度小于最小高度，那么采用最小高度绘制
                                        ///在分时-5日的情况下MinHeight=1f ，能够比较好的显示K线;
                                        ///在日线图的情况下，如果MinHeight过大的话，可能会导致在十字光标显示的时候导致OP、CL失去了对齐关系
                                        if (height <= minHeight) height = minHeight;
                                        #endregion
                                        RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, openPrice)), new SizeF(axisSpace / 2, height));
                                        Pen upDefaultPen = new Pen(candleStickSeries.SeriesColor, 0.1f);
                                        graphics.DrawLine(upDefaultPen, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        upDefaultPen.Dispose();
                                        // The down body is filled solid with SeriesColor and has
                                        // no outline. The brush is disposed straight after the
                                        // fill.
                                        SolidBrush upSolidBrush = new SolidBrush(candleStickSeries.SeriesColor);
                                        graphics.FillRectangle(upSolidBrush, rect);
                                        upSolidBrush.Dispose();
                                    }
                                }
                            }
                            else
                            {
                                // The close-price line also needs a non-null previous point, so a
                                // gap breaks the line on both sides of the missing record.
                                if (recordIndex != firstVisibleRecordIndex - 1 && candleStickSeries.CandleStickPoints[recordIndex - 1] != null)
                                {
                                    Alnonex.Framework.Quote.ChartElement.CandleStickPoint previousCandleStickPoint = candleStickSeries.CandleStickPoints[recordIndex - 1];
                                    // Same slot-centre arithmetic as the log branch: the segment
                                    // runs from the previous slot's centre to leftX.
                                    float leftSpace = Convert.ToSingle(chartPanel.LeftSpace + (recordIndex - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                    float rightSpace = Convert.ToSingle(chartPanel.LeftSpace + (recordIndex - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                    PointF leftPoint = new PointF(leftSpace, CoordinateValueToPanelValue(chartPanel, previousCandleStickPoint.ClosePrice));
                                    PointF rightPoint = new PointF(rightSpace, CoordinateValueToPanelValue(chartPanel, closePrice));
                                    // A segment is drawn only when both of its ends lie inside the
                                    // work space vertically. Otherwise it is skipped whole, not
                                    // cut at the edge.
                                    if (leftPoint.Y <= chartPanel.WorkSpace.Bottom && leftPoint.Y >= chartPanel.WorkSpace.Top && rightPoint.Y <= chartPanel.WorkSpace.Bottom && rightPoint.Y >= chartPanel.WorkSpace.Top)
                                    {
                                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                                        graphics.DrawLine(currentPoint.DownPen, leftPoint, rightPoint);
                                    }
                                }
                            }
                            // The selection marker sits on the value actually drawn. In the
                            // superposed state that is the ratio, mapped linearly.
                            if (candleStickSeries.IsSelected)
                            {
                                // Marker spacing follows the same rule as the log branch: one
                                // record in every max(2, VisibleRecordNum / 40).
                                int sum = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                if (recordIndex % sum == 0)
                                {
                                    RectangleF rect = new RectangleF(new PointF(Convert.ToSingle(leftX - 3), CoordinateValueToPanelValue(chartPanel, closePrice) - 3), new SizeF(6, 6));
                                    graphics.FillRectangle(solidBrush9, rect);
                                }
                            }
                            // The high and low markers below point at the converted Y values used
                            // for drawing in this branch.
                            if (!isClosePriceLine)
                            {
                                if (recordIndex == candleStickSeries.IndexOfMax)
                                {
                                    using (Pen p = new Pen(Color.DarkGray, 0.1f))
                                    {
                                        float y = CoordinateValueToPanelValue(chartPanel, highPrice);
                                        p.EndCap = LineCap.ArrowAnchor;
                                        // The label shows the point's raw HighPrice even when
                                        // highPrice holds a ratio or a rescaled value. In those
                                        // cases the arrow sits at the converted position but the
                                        // text reads the original price.
                                        SizeF size = graphics.MeasureString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].HighPrice), markTipFont);
                                        // Same side rule as before: records nearer the last
                                        // visible bound get their label on the left.
                                        if (Math.Abs(recordIndex - firstVisibleRecordIndex) >= Math.Abs(recordIndex - lastVisibleRecordIndex))
                                        {
                                            graphics.DrawLine(p, new PointF(leftX - 10, y), new PointF(leftX, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].HighPrice), markTipFont, Brushes.DarkGray, new PointF(leftX - 10 - size.Width, y - size.Height / 2));
                                        }
                                        else
                                        {
                                            graphics.DrawLine(p, new PointF(leftX + 10, y), new PointF(leftX, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].HighPrice), markTipFont, Brushes.DarkGray, new PointF(leftX + 10, y - size.Height / 2));
                                        }
                                        p.Dispose();
                                    }
                                }
                                if (recordIndex == candleStickSeries.IndexOfMin)
                                {
                                    using (Pen p = new Pen(Color.DarkGray, 0.1f))
                                    {
                                        p.EndCap = LineCap.ArrowAnchor;
                                        float y = CoordinateValueToPanelValue(chartPanel, lowPrice);
                                        // As with the high, the low label text reads the raw
                                        // LowPrice while its Y comes from the converted lowPrice.
                                        SizeF size = graphics.MeasureString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].LowPrice), markTipFont);
                                        // The low label follows the same left/right choice as the
                                        // high label.
                                        if (Math.Abs(recordIndex - firstVisibleRecordIndex) >= Math.Abs(recordIndex - lastVisibleRecordIndex))
                                        {
                                            graphics.DrawLine(p, new PointF(leftX - 10, y), new PointF(leftX, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].LowPrice), markTipFont, Brushes.DarkGray, new PointF(leftX - 10 - size.Width, y - size.Height / 2));
                                        }
                                        else
                                        {
                                            graphics.DrawLine(p, new PointF(leftX + 10, y), new PointF(leftX, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(formatString, candleStickSeries.CandleStickPoints[recordIndex].LowPrice), markTipFont, Brushes.DarkGray, new PointF(leftX + 10, y - size.Height / 2));
                                        }
                                        p.Dispose();
                                    }
                                }
                            }

                            #endregion
                        }

                        #endregion
                    }
                    ///绘制ColumnSeries
                    foreach (Alnonex.Framework.Quote.ChartElement.ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                    {
                        // Columns in the KLine panel on a log scale are first rescaled into the
                        // panel's range, then mapped through the log transform.
                        if (columnSeries.CurrentPanelName == "KLine" && isLogCoordinate)
                        {
                            // Here the loop breaks instead of continuing, so a short column series
                            // also stops every later column series in the list at this record.
                            if (columnSeries.ColumnPoints.Count <= recordIndex)
                            {
                                break;
                            }
                            Alnonex.Framework.Quote.ChartElement.ColumnPoint columnPoint = columnSeries.ColumnPoints[recordIndex];
                            // Both the value and the zero baseline are rescaled from the series'
                            // visible range. The bar then spans from the rescaled zero to the
                            // rescaled value.
                            decimal targetData = ConvertedValueAtNewPanel(columnPoint.Data, columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);
                            decimal zero = ConvertedValueAtNewPanel(Decimal.Zero, columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);
                            if (columnSeries.IsRectangle)
                            {
                                // The rectangle's top is the value's Y and its height is the
                                // baseline's Y minus that. The bar has positive height only when
                                // the baseline maps lower on screen than the value.
                                RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, targetData)), new SizeF(axisSpace / 2, LogCoordinateValueToPanelValue(chartPanel, zero) - LogCoordinateValueToPanelValue(chartPanel, targetData)));
                                // A rectangle column needs a related candle series for its colour.
                                // Without one, break ends the column loop for this record.
                                if (columnSeries.RelatedCandleStickSeries == null)
                                {
                                    break;
                                }
                                Alnonex.Framework.Quote.ChartElement.CandleStickPoint candleStickPoint = columnSeries.RelatedCandleStickSeries.CandleStickPoints[recordIndex];
                                // The colour follows the related candle at the same index: close
                                // >= open gives a filled and outlined up bar, otherwise a filled
                                // down bar with no outline.
                                if (candleStickPoint.ClosePrice >= candleStickPoint.OpenPrice)
                                {
                                    graphics.FillRectangle(columnPoint.UpBrush, rect);
                                    graphics.DrawRectangle(columnPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                }
                                else
                                    graphics.FillRectangle(columnPoint.DownBrush, rect);

                            }
                            else
                            {
                                // A line column picks pen1 for a raw Data above zero and pen2 for
                                // zero or below. The test reads the raw Data, not the rescaled
                                // value.
                                if (columnPoint.Data > Decimal.Zero)
                                    graphics.DrawLine(pen1, new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, zero)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, targetData)));
                                else
                                    graphics.DrawLine(pen2, new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, zero)), new PointF(leftX, LogCoordinateValueToPanelValue(chartPanel, targetData)));
                            }
                            //绘制选中数据的标识
                            if (columnSeries.IsSelected)
                            {
                                // Spacing rule for column selection markers: every max(2,
                                // VisibleRecordNum / 40) records, counted by absolute index.
                                int sum = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                if (recordIndex % sum == 0)
                                {
                                    float y = LogCoordinateValueToPanelValue(chartPanel, targetData);
                                    // leftX is truncated to an int before the 6 by 6 marker is
                                    // centred, so the marker can sit up to a pixel left of the
                                    // bar's centre.
                                    RectangleF rect = new RectangleF((int)leftX - 3, y - 3, 6, 6);
                                    graphics.FillRectangle(solidBrush9, rect);
                                }
                            }
                        }
                        else
                        {
                            // Linear-scale columns, and columns outside the KLine log case. A
                            // short series breaks the column loop for this record.
                            if (columnSeries.ColumnPoints.Count <= recordIndex)
                            {
                                break;
                            }
                            Alnonex.Framework.Quote.ChartElement.ColumnPoint columnPoint = columnSeries.ColumnPoints[recordIndex];
                            // In its original panel the column is drawn from raw data with no
                            // rescaling.
                            if (columnSeries.CurrentPanelName == columnSeries.OriginalPanelName)
                            {
                                // The series named Vol is always drawn as rectangles coloured by
                                // its related candle, whatever IsRectangle is set to.
                                if (columnSeries.ColumnName == "Vol")
                                {
                                    RectangleF rect = new RectangleF();
                                    // The bar spans from the value's Y down to the Y of zero.
                                    // Example: if 0 maps to 300 and Data maps to 220, the bar is
                                    // 80 pixels tall with its top at 220.
                                    rect = new RectangleF(new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, columnPoint.Data)), new SizeF(axisSpace / 2, CoordinateValueToPanelValue(chartPanel, Decimal.Zero) - CoordinateValueToPanelValue(chartPanel, columnPoint.Data)));
                                    // Without a related candle series there is nothing to take the
                                    // colour from, and break ends the column loop for this record.
                                    if (columnSeries.RelatedCandleStickSeries == null)
                                    {
                                        break;
                                    }
                                    Alnonex.Framework.Quote.ChartElement.CandleStickPoint candleStickPoint = columnSeries.RelatedCandleStickSeries.CandleStickPoints[recordIndex];
                                    if (candleStickPoint.ClosePrice >= candleStickPoint.OpenPrice)
                                    {
                                        graphics.FillRectangle(columnPoint.UpBrush, rect);
                                        graphics.DrawRectangle(columnPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                    else
                                        graphics.FillRectangle(columnPoint.DownBrush, rect);
                                }
                                else
                                {
                                    // A non-Vol series in its own panel draws a vertical line from
                                    // zero to its value: pen1 above zero, pen2 at or below zero.
                                    if (columnPoint.Data > Decimal.Zero)
                                        graphics.DrawLine(pen1, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, Decimal.Zero)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, columnPoint.Data)));
                                    else
                                        graphics.DrawLine(pen2, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, Decimal.Zero)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, columnPoint.Data)));
                                }
                            }
                            else
                            {
                                // Outside its original panel, the value and the zero baseline are
                                // rescaled into this panel. i and z feed the bar or line below.
                                i = ConvertedValueAtNewPanel(columnPoint.Data, columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);
                                decimal z = ConvertedValueAtNewPanel(Decimal.Zero, columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);
                                if (columnSeries.IsRectangle)
                                {
                                    RectangleF rect = new RectangleF(new PointF(leftX - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, i)), new SizeF(axisSpace / 2, CoordinateValueToPanelValue(chartPanel, z) - CoordinateValueToPanelValue(chartPanel, i)));
                                    // Colour comes from the related candle series at the same
                                    // index, read the same way as for the Vol bars above.
                                    Alnonex.Framework.Quote.ChartElement.CandleStickPoint candleStickPoint = columnSeries.RelatedCandleStickSeries.CandleStickPoints[recordIndex];
                                    if (candleStickPoint.ClosePrice >= candleStickPoint.OpenPrice)
                                    {
                                        graphics.FillRectangle(columnPoint.UpBrush, rect);
                                        graphics.DrawRectangle(columnPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                    else
                                        graphics.FillRectangle(columnPoint.DownBrush, rect);
                                }
                                else
                                {
                                    // The pen is again chosen by the sign of the raw Data, while
                                    // the line ends use the rescaled i and z.
                                    if (columnPoint.Data > Decimal.Zero)
                                        graphics.DrawLine(pen1, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, z)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, i)));
                                    else
                                        graphics.DrawLine(pen2, new PointF(leftX, CoordinateValueToPanelValue(chartPanel, z)), new PointF(leftX, CoordinateValueToPanelValue(chartPanel, i )));
                                }
                            }
                            //绘制选中数据的标识
                            if (columnSeries.IsSelected)
                            {
                                // Markers for selected columns use the same spacing rule as
                                // candles and trend lines.
                                int sum = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                if (recordIndex % sum == 0)
                                {
                                    float y;
                                    // A Vol column in its original panel takes its marker Y from
                                    // its data, possibly scaled down first.
                                    if (columnSeries.ColumnName == "Vol" && columnSeries.CurrentPanelName == columnSeries.OriginalPanelName)
                                    {
                                        // When formatString starts with "1" and ends with "0", the
                                        // marker uses Data divided by 10^4. Example: 2,500,000
                                        // places the marker at the Y of 250. The bar above is
                                        // drawn from the undivided Data.
                                        if (formatString.StartsWith("1") && formatString.Substring(formatString.Length - 1, 1) == "0")
                                            y = CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[recordIndex].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                        else
                                            y = CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[recordIndex].Data);
                                    }
                                    else
                                    {
                                        // Other columns take the marker from the raw data in their
                                        // own panel, or from the rescaled value when moved.
                                        if (columnSeries.CurrentPanelName == columnSeries.OriginalPanelName)
                                            y = CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[recordIndex].Data);
                                        else
                                            y = CoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(columnSeries.ColumnPoints[recordIndex].Data, columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel));
                                    }
                                    // A 6 by 6 marker centred on the truncated leftX and on the
                                    // computed y.
                                    RectangleF rect = new RectangleF((int)leftX - 3, y - 3, 6, 6);
                                    graphics.FillRectangle(solidBrush9, rect);
                                }
                            }
                        }
                    }
                    ///绘制TrendLine
                    foreach (Alnonex.Framework.Quote.ChartElement.TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                    {
                        // A trend-line series shorter than the current index breaks the loop, so
                        // later trend-line series are not drawn at this record either.
                        if (trendLineSeries.TrendLinePoints.Count <= recordIndex)
                        {
                            break;
                        }
                        Alnonex.Framework.Quote.ChartElement.TrendLinePoint trendLinePoint = trendLineSeries.TrendLinePoints[recordIndex];
                        // A segment joins the previous point to this one. It is skipped at the
                        // first visible record, and wherever either end equals Decimal.MinValue,
                        // which the code treats as having no value.
                        if (recordIndex != firstVisibleRecordIndex - 1 && trendLinePoint.Data != Decimal.MinValue && trendLineSeries.TrendLinePoints[recordIndex - 1].Data != Decimal.MinValue)
                        {
                            float leftSpace = 0;
                            float rightSpace = 0;
                            // Trend lines in the KLine panel on a log scale are mapped with the
                            // log transform. Moved series are rescaled first.
                            if (trendLineSeries.CurrentPanelName == "KLine" && isLogCoordinate)
                            {
                                if (trendLineSeries.OriginalPanelName == trendLineSeries.CurrentPanelName)
                                {
                                    // Despite their names, leftSpace and rightSpace hold the Y
                                    // pixels of the previous and current values. The X positions
                                    // are computed separately below.
                                    leftSpace = LogCoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[recordIndex - 1].Data);
                                    rightSpace = LogCoordinateValueToPanelValue(chartPanel, trendLinePoint.Data);
                                }
                                else
                                {
                                    // A series moved into the KLine panel is rescaled from its own
                                    // visible range before the log mapping.
                                    leftSpace = LogCoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(trendLineSeries.TrendLinePoints[recordIndex - 1].Data, trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel));
                                    rightSpace = LogCoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(trendLinePoint.Data, trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel));
                                }

                                // The ends sit at the centres of the previous and current slots,
                                // so the right end equals leftX.
                                float startX = Convert.ToSingle(chartPanel.LeftSpace + (recordIndex - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                float endX = Convert.ToSingle(chartPanel.LeftSpace + (recordIndex - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                PointF leftPoint = new PointF(startX, leftSpace);
                                PointF rightPoint = new PointF(endX, rightSpace);
                                // The segment is drawn only when both ends lie inside the work
                                // space vertically. Otherwise it is dropped, leaving a gap.
                                if (leftPoint.Y <= chartPanel.WorkSpace.Bottom && leftPoint.Y >= chartPanel.WorkSpace.Top && rightPoint.Y <= chartPanel.WorkSpace.Bottom && rightPoint.Y >= chartPanel.WorkSpace.Top)
                                {
                                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                                    graphics.DrawLine(trendLineSeries.LinePen, leftPoint, rightPoint);
                                }
                                //绘制选中数据的标识
                                if (trendLineSeries.IsSelected)
                                {
                                    // Trend-line markers are only reached when a segment was
                                    // eligible, so no marker appears at the first visible record
                                    // or beside a missing value.
                                    int sum = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                    if (recordIndex % sum == 0)
                                    {
                                        // The marker is centred on this record's Y, which is
                                        // rightSpace.
                                        RectangleF rect = new RectangleF(new PointF(leftX - 3, rightSpace - 3), new SizeF(6, 6));
                                        graphics.FillRectangle(solidBrush9, rect);
                                    }
                                }
                            }
                            else                            
                            {
                                // Linear-scale trend lines, or any panel other than KLine in log
                                // mode.
                                if (trendLineSeries.OriginalPanelName == trendLineSeries.CurrentPanelName)//原始面板
                                {
                                    // In the Volume panel, when formatString starts with "1" and
                                    // ends with "0", both ends are divided by 10^4 before mapping,
                                    // matching the Vol marker scaling.
                                    if (trendLineSeries.CurrentPanelName == "Volume" && formatString.StartsWith("1") && formatString.Substring(formatString.Length - 1, 1) == "0")
                                    {
                                        leftSpace = CoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[recordIndex - 1].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                        rightSpace = CoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[recordIndex].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                    }
                                    else
                                    {
                                        ///叠加情况下
                                        if (isSuperposedState && trendLineSeries.CurrentPanelName == "KLine")
                                        {
                                            // In the superposed state a KLine trend line is turned
                                            // into ratios against a base taken from kLines at the
                                            // first visible record, not from the series' own first
                                            // non-null point as candles are.
                                            decimal stockFormerClosePrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                                            // Example: base 20 and data 22 map the Y of 0.1, the
                                            // same ratio units as the overlaid candles.
                                            leftSpace = CoordinateValueToPanelValue(chartPanel, (trendLineSeries.TrendLinePoints[recordIndex - 1].Data - stockFormerClosePrice) / stockFormerClosePrice);
                                            rightSpace = CoordinateValueToPanelValue(chartPanel, (trendLinePoint.Data - stockFormerClosePrice) / stockFormerClosePrice);
                                        }
                                        else
                                        {
                                            leftSpace = CoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[recordIndex - 1].Data);
                                            rightSpace = CoordinateValueToPanelValue(chartPanel, trendLinePoint.Data);
                                        }
                                    }
                                    // Same slot-centre ends as the log branch: from the previous
                                    // slot's centre to leftX.
                                    float startX = Convert.ToSingle(chartPanel.LeftSpace + (recordIndex - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                    float endX = Convert.ToSingle(chartPanel.LeftSpace + (recordIndex - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                    PointF leftPoint = new PointF(startX, leftSpace);
                                    PointF rightPoint = new PointF(endX, rightSpace);
                                    // Both ends must lie within the work space vertically, or the
                                    // segment is skipped.
                                    if (leftPoint.Y <= chartPanel.WorkSpace.Bottom && leftPoint.Y >= chartPanel.WorkSpace.Top && rightPoint.Y <= chartPanel.WorkSpace.Bottom && rightPoint.Y >= chartPanel.WorkSpace.Top)
                                    {
                                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                                        graphics.DrawLine(trendLineSeries.LinePen, leftPoint, rightPoint);
                                    }
                                    //绘制选中数据的标识
                                    if (trendLineSeries.IsSelected)
                                    {
                                        int sum = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                        if (recordIndex % sum == 0)
                                        {
                                            // The selection marker is centred on the truncated
                                            // leftX and on the current value's Y.
                                            RectangleF rect = new RectangleF(new PointF((int)leftX - 3, rightSpace - 3), new SizeF(6, 6));
                                            graphics.FillRectangle(solidBrush9, rect);
                                        }
                                    }
                                }
                                else//非原始面板
                                {
                                    // A trend line moved to another panel has both ends rescaled
                                    // from its own visible range before the linear mapping.
                                    decimal leftData = ConvertedValueAtNewPanel(trendLineSeries.TrendLinePoints[recordIndex - 1].Data, trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel);
                                    decimal rightData = ConvertedValueAtNewPanel(trendLineSeries.TrendLinePoints[recordIndex].Data, trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel);
                                    leftSpace = CoordinateValueToPanelValue(chartPanel, leftData);
                                    rightSpace = CoordinateValueToPanelValue(chartPanel, rightData);
                                    float startX = Convert.ToSingle(chartPanel.LeftSpace + (recordIndex - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                    float endX = Convert.ToSingle(chartPanel.LeftSpace + (recordIndex - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                    PointF leftPoint = new PointF(startX, leftSpace);
                                    PointF rightPoint = new PointF(endX, rightSpace);
                                    // Same vertical bounds test: a segment reaching outside the
                                    // work space is not drawn.
                                    if (leftPoint.Y <= chartPanel.WorkSpace.Bottom && leftPoint.Y >= chartPanel.WorkSpace.Top && rightPoint.Y <= chartPanel.WorkSpace.Bottom && rightPoint.Y >= chartPanel.WorkSpace.Top)
                                    {
                                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                                        graphics.DrawLine(trendLineSeries.LinePen, leftPoint, rightPoint);
                                    }
                                    //绘制选中数据的标识
                                    if (trendLineSeries.IsSelected)
                                    {
                                        int sum = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                        if (recordIndex % sum == 0)
                                        {
                                            // The marker recomputes the rescaled current value,
                                            // which equals rightData, and centres the square on
                                            // its Y.
                                            decimal rightData2 = ConvertedValueAtNewPanel(trendLineSeries.TrendLinePoints[recordIndex].Data, trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel);
                                            RectangleF rect = new RectangleF(new PointF((int)leftX - 3, CoordinateValueToPanelValue(chartPanel, rightData2) - 3), new SizeF(6, 6));
                                            graphics.FillRectangle(solidBrush9, rect);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

}
