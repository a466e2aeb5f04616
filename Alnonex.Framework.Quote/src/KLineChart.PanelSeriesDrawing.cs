/*
 * Paints one chart panel's series, record by record, across the visible window. For each visible
 * record it first draws the time-axis tick and label (on one panel only), then each candlestick
 * series, each column series and each trend-line series at that record's horizontal slot. Prices
 * become pixels through a base-10 logarithmic scale or a linear one, chosen from the log and
 * superposed flags and from whether the series still sits in its own panel. A series shown in
 * another panel is first rescaled from its own visible range by ConvertedValueAtNewPanel. Instance
 * state such as the visible record indices, axisSpace, kLines and the shared pens and brushes must
 * be set before the call.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;
using System.Drawing;
using Alnonex.Framework.Quote.StockInfo;
namespace Alnonex.Framework.Quote
{
    public partial class KLineChart : QuoteChart
    {

        /// <summary>
        /// Draws every series of chartPanel for records firstVisibleRecordIndex − 1 through
        /// lastVisibleRecordIndex − 1. The visible indices are therefore treated as one-based,
        /// while kLines and the series point arrays are indexed from zero. The method changes the
        /// Graphics' SmoothingMode and leaves it changed.
        /// </summary>
        private void DrawSeries(Graphics graphics, ChartPanel chartPanel)
        {
            // Either index below one means there is no visible window yet, so nothing is drawn.
            // This also keeps iRecord from starting at a negative index.
            if (firstVisibleRecordIndex < 1 || lastVisibleRecordIndex < 1)
                return;

            // Holds the x of the last drawn axis label, so later labels stay at least one label
            // width apart. It carries across loop iterations and is reset at the first visible
            // record.
            float valueOfRectLeft = 0;
            // The code type as uppercase text. It is passed to StockConstInfo.FormatDigitNumber
            // for the max/min price labels and tested by the volume trend-line scaling rule
            // further down.
            string sCode = System.Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
            // iRecord is a zero-based array index. A window with firstVisibleRecordIndex 10 and
            // lastVisibleRecordIndex 50 visits indices 9 through 49, which is 41 records.
            for (int iRecord = firstVisibleRecordIndex - 1; iRecord < lastVisibleRecordIndex; iRecord++)
            {
                // Centre of this record's slot: the slot number (iRecord + 1 −
                // firstVisibleRecordIndex) times axisSpace, plus half a slot. With LeftSpace 40
                // and axisSpace 8, the first visible record sits at x = 44 and the next at 52.
                float x = chartPanel.LeftSpace +
                                         (iRecord + 1 - firstVisibleRecordIndex) * axisSpace + axisSpace / 2;
                // Only one panel carries the time axis: the last panel when there are one or two
                // panels, otherwise the second-to-last. Every other panel skips the label code.
                if ((chartPanels.Count <= 2 && chartPanel.PanelID == chartPanels.Count - 1)
                    || (chartPanels.Count > 2 && chartPanel.PanelID == chartPanels.Count - 2))
                {
                    string txtDate = string.Empty;
                    SizeF sizeOfDate = new SizeF();
                    // currentKType is compared with EKTypePeriodValue members cast to int. Any
                    // period not listed here gets no axis labels at all.
                    switch (currentKType)
                    {
                        case (int)EKTypePeriodValue.Minutes1:
                        case (int)EKTypePeriodValue.Minutes3:
                        case (int)EKTypePeriodValue.Minutes5:
                        case (int)EKTypePeriodValue.Minutes15:
                        case (int)EKTypePeriodValue.Minutes30:
                            {
                                string cDate = Convert.ToString(kLines[iRecord].Time);
                                // The label joins characters 6–7 and 8–9 of the Time value's
                                // decimal string with a colon. A string shorter than ten
                                // characters makes Substring throw.
                                txtDate = cDate.Substring(6, 2) + ":" + cDate.Substring(8, 2);
                                // The measured width serves both as the centring offset and as the
                                // minimum gap between neighbouring labels.
                                sizeOfDate = graphics.MeasureString(txtDate, chartPanel.LabelFont);

                                // The first visible record always gets a tick and label, so the
                                // axis never starts blank. Setting valueOfRectLeft to x here makes
                                // the gap test below fail for this same record, so its label is
                                // not drawn twice.
                                if (iRecord == firstVisibleRecordIndex - 1)
                                {
                                    valueOfRectLeft = x;
                                    // The tick is a 6-pixel vertical stroke starting at
                                    // RectPanel.Bottom − XAxisTipHeight. The label's top edge sits
                                    // at the tick's lower end, centred on x.
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    graphics.DrawString(txtDate, chartPanel.LabelFont, solidBrush13, new PointF(x - sizeOfDate.Width / 2.0f, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                }

                                // Later records get a label only once they are more than one label
                                // width to the right of the last one. With axisSpace 8 and a
                                // 30-pixel label, labels fall on every fourth record, because 32 >
                                // 30.
                                if (x - valueOfRectLeft > sizeOfDate.Width)
                                {
                                    valueOfRectLeft = x;
                                    graphics.DrawString(txtDate, chartPanel.LabelFont, solidBrush13, new PointF(x - sizeOfDate.Width / 2.0f, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                }
                            }
                            break;
                        case (int)EKTypePeriodValue.Day:
                        case (int)EKTypePeriodValue.Week:
                        case (int)EKTypePeriodValue.Month:
                            {
                                // Day, week and month bars show the two characters at index 4–5 of
                                // the Time string. The string must therefore be at least six
                                // characters long.
                                txtDate = Convert.ToString(kLines[iRecord].Time).Substring(4, 2);
                                sizeOfDate = graphics.MeasureString(txtDate, chartPanel.LabelFont);

                                if (iRecord == firstVisibleRecordIndex - 1)
                                {
                                    valueOfRectLeft = x;
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    graphics.DrawString(txtDate, chartPanel.LabelFont, solidBrush13, new PointF(x - sizeOfDate.Width / 2.0f, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                }

                                // Besides the width gap, a label here also needs IsFirstDayOfMonth
                                // to return true for this record. These labels appear only at
                                // records that method accepts and never closer together than one
                                // label width.
                                if (x - valueOfRectLeft > sizeOfDate.Width
                                    && IsFirstDayOfMonth(iRecord, kLines))
                                {
                                    valueOfRectLeft = x;
                                    graphics.DrawString(txtDate, chartPanel.LabelFont, solidBrush13, new PointF(x - sizeOfDate.Width / 2.0f, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                }
                            }
                            break;
                    }
                }

                // Each candlestick series in the panel draws its point for this record. A null
                // point is a gap and is skipped.
                foreach (CandleStickSeries item in chartPanel.CandleStickSeriesList)
                {
                    decimal orderPrice = decimal.Zero, closePrice = decimal.Zero,
                        highPrice = decimal.Zero, lowPrice = decimal.Zero;

                    // Points are read at the same zero-based iRecord as kLines. Every series is
                    // therefore indexed up to lastVisibleRecordIndex − 1.
                    CandleStickPoint currentCandleStickPoint = item.CandleStickPoints[iRecord];
                    if (currentCandleStickPoint == null)
                        continue;

                    //计算K线蜡烛位置、大小与形状…
                    if (!isSuperposedState && isLogCoordinate
                        && item.OriginalPanelName == item.CurrentPanelName)
                    {
                        // This log branch applies only when log scaling is on, no superposition is
                        // active and the series is in its own panel. Log10 needs a positive lower
                        // bound, so a YMinValue of zero or below, or a YMaxValue equal to
                        // decimal.MaxValue, skips the point instead of taking a logarithm.
                        if (chartPanel.YMinValue <= decimal.Zero || chartPanel.YMaxValue == decimal.MaxValue)//根据传入的范围和最大范围进行判断
                        {
                            continue;
                        }

                        // Raw prices are used as they are; LogCoordinateValueToPanelValue applies
                        // the logarithm when mapping them to pixels.
                        orderPrice = currentCandleStickPoint.OpenPrice;
                        closePrice = currentCandleStickPoint.ClosePrice;
                        highPrice = currentCandleStickPoint.HighPrice;
                        lowPrice = currentCandleStickPoint.LowPrice;

                        // The three styles are exclusive and checked in order: ordinary candles
                        // first, then American bars, otherwise a close-price line. If both flags
                        // are set, ordinary candles win.
                        if (isOrdinaryKLine)
                        {
                            //普通K线（即阳线与阴线的显示的不同绘制方式）
                            if (orderPrice <= closePrice)//开市价小于闭市价（阳线）
                            {
                                // Body height is the share of the panel's log span covered from
                                // open to close, times WorkSpace.Height. Open 10 and close 100 on
                                // a 10–1000 axis give (2 − 1) / (3 − 1) = 0.5, so 100 pixels on a
                                // 200-pixel workspace. Equal open and close give a 1-pixel body.
                                float valueOfRectHeight = (closePrice - orderPrice) != 0
                                    ? Convert.ToSingle((Math.Log10(Convert.ToDouble(closePrice)) - Math.Log10(Convert.ToDouble(orderPrice)))
                                    / (Math.Log10(Convert.ToDouble(chartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(chartPanel.YMinValue)))
                                    * chartPanel.WorkSpace.Height) : 1;
                                // The body is half a slot wide and centred on x. Its top edge is
                                // at the close price's y, and it extends downward by the computed
                                // height.
                                RectangleF rectanglePoint = new RectangleF(new PointF((float)(x - axisSpace / 4), LogCoordinateValueToPanelValue(chartPanel, closePrice)),
                                new SizeF(axisSpace / 2, valueOfRectHeight));
                                // The wick is drawn first, then the fill, then the outline. The
                                // body therefore covers the middle of the wick, and its border
                                // stays visible over the fill.
                                graphics.DrawLine(currentCandleStickPoint.UpPen, new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, highPrice)), new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                graphics.FillRectangle(currentCandleStickPoint.UpBrush, rectanglePoint);
                                graphics.DrawRectangle(currentCandleStickPoint.UpPen, rectanglePoint.X, rectanglePoint.Y, rectanglePoint.Width, rectanglePoint.Height);
                            }
                            else//(阴线)
                            {
                                // Mirrors the rising case for open above close: the log ratio uses
                                // open over close, and the body hangs from the open price's y.
                                float valueOfRectHeight = (orderPrice - closePrice) != 0
                                   ? Convert.ToSingle((Math.Log10(Convert.ToDouble(orderPrice)) - Math.Log10(Convert.ToDouble(closePrice)))
                                   / (Math.Log10(Convert.ToDouble(chartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(chartPanel.YMinValue)))
                                   * chartPanel.WorkSpace.Height) : 1;
                                RectangleF rectanglePoint = new RectangleF(new PointF((float)(x - axisSpace / 4), LogCoordinateValueToPanelValue(chartPanel, orderPrice)),
                                new SizeF(axisSpace / 2, valueOfRectHeight));
                                graphics.DrawLine(currentCandleStickPoint.DownPen, new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, highPrice)), new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                graphics.FillRectangle(currentCandleStickPoint.DownBrush, rectanglePoint);
                                graphics.DrawRectangle(currentCandleStickPoint.DownPen, rectanglePoint.X, rectanglePoint.Y, rectanglePoint.Width, rectanglePoint.Height);
                            }
                        }
                        else if (isAmericanKLine)
                        {
                            //美国线
                            if (orderPrice <= closePrice)//开市价小于闭市价（阳线）
                            {
                                // An American bar is three strokes in the up pen: a vertical
                                // high–low line, a left tick at the open from x − axisSpace/4 to
                                // x, and a right tick at the close from x + axisSpace/4 to x.
                                graphics.DrawLine(currentCandleStickPoint.UpPen, new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, highPrice)), new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                graphics.DrawLine(currentCandleStickPoint.UpPen, new PointF(x - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, orderPrice)), new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, orderPrice)));
                                graphics.DrawLine(currentCandleStickPoint.UpPen, new PointF(x + axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, closePrice)), new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, closePrice)));
                            }
                            else//开市价大于闭市价(阴线)
                            {
                                // The same three strokes as the rising bar, drawn with the down
                                // pen.
                                graphics.DrawLine(currentCandleStickPoint.DownPen, new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, highPrice)), new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                graphics.DrawLine(currentCandleStickPoint.DownPen, new PointF(x - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, orderPrice)), new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, orderPrice)));
                                graphics.DrawLine(currentCandleStickPoint.DownPen, new PointF(x + axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, closePrice)), new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, closePrice)));
                            }
                        }
                        else
                        {
                            //收市价折现
                            if (iRecord != firstVisibleRecordIndex - 1)
                            {
                                // The close line joins the previous record's close to this one.
                                // The segment belongs to the later record, so the first visible
                                // record draws nothing.
                                CandleStickPoint previousCandleStickPoint = item.CandleStickPoints[iRecord - 1];

                                // startPointX works out to x − axisSpace, the previous record's
                                // slot centre, and endPointX equals this record's x. With
                                // LeftSpace 40 and axisSpace 8, the second visible record joins 44
                                // to 52.
                                float startPointX = Convert.ToSingle(chartPanel.LeftSpace +
                                    (iRecord - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                float endPointX = Convert.ToSingle(chartPanel.LeftSpace +
                                    (iRecord - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                PointF starPoint = new PointF(startPointX, LogCoordinateValueToPanelValue(chartPanel, previousCandleStickPoint.ClosePrice));
                                PointF endPoint = new PointF(endPointX, LogCoordinateValueToPanelValue(chartPanel, closePrice));
                                // The segment is drawn only when both ends fall vertically inside
                                // WorkSpace. A segment with one end outside is dropped rather than
                                // clipped.
                                if (starPoint.Y <= chartPanel.WorkSpace.Bottom && starPoint.Y >= chartPanel.WorkSpace.Top
                                    && endPoint.Y <= chartPanel.WorkSpace.Bottom && endPoint.Y >= chartPanel.WorkSpace.Top)
                                {
                                    // HighQuality smoothing set here stays in effect on this
                                    // Graphics for everything drawn afterwards, including later
                                    // records and series.
                                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                    // The line always uses the current point's DownPen, whichever
                                    // way the price moved.
                                    graphics.DrawLine(currentCandleStickPoint.DownPen, starPoint, endPoint);
                                }

                            }
                        }

                        //绘制闭市价标记…
                        if (item.IsSelected)
                        {
                            // Marker spacing is VisibleRecordNum / 40 in integer division, but
                            // never less than 2. 200 visible records mark every 5th index; 60 give
                            // 1, which is raised to 2.
                            int intervalRecord = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;

                            // The test is on the absolute index iRecord, not the position in the
                            // window, so the marked records stay the same while scrolling.
                            if (iRecord % intervalRecord == 0)
                            {
                                // A 6×6 square centred on the close price at x flags the selected
                                // series.
                                RectangleF rect = new RectangleF
                                    (new PointF(Convert.ToSingle(x - 3), LogCoordinateValueToPanelValue(chartPanel, closePrice) - 3), new SizeF(6, 6));
                                graphics.FillRectangle(solidBrush9, rect);
                            }
                        }
                        ////绘制最大最小系列值的数据在图形中的标志...
                        if (!isClosePriceLine)
                        {
                            // Outside close-line mode, the record at the series' IndexOfMax gets
                            // an arrow pointing at its high, and the record at IndexOfMin gets one
                            // pointing at its low. Both can fire on the same record.
                            if (iRecord == item.IndexOfMax)
                            {
                                // A hairline DarkGray pen whose EndCap arrow sits on the second
                                // point. That point is always (x, price y), so the arrow points at
                                // the bar.
                                using (System.Drawing.Pen tmpPen = new System.Drawing.Pen(System.Drawing.Color.DarkGray, 0.1f))
                                {
                                    float dataPoint = (float)LogCoordinateValueToPanelValue(chartPanel, highPrice);
                                    tmpPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                    // The label text is the raw HighPrice formatted by
                                    // StockConstInfo.FormatDigitNumber for sCode. Its measured
                                    // size places the text beside the arrow's tail.
                                    SizeF reducedSize = graphics.MeasureString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].HighPrice), markTipFont);
                                    // The arrow and label go left when the record is at least as
                                    // far from firstVisibleRecordIndex as from
                                    // lastVisibleRecordIndex, otherwise right. With indices 1 and
                                    // 100, record 60 gives 59 ≥ 40, so the label goes left with
                                    // its text right-aligned to the 10-pixel arrow's tail.
                                    if (Math.Abs(iRecord - firstVisibleRecordIndex) >= Math.Abs(iRecord - lastVisibleRecordIndex))
                                    {
                                        graphics.DrawLine(tmpPen, new PointF((float)(x - 10), dataPoint), new PointF((float)(x), dataPoint));
                                        // The text is centred vertically on the price line by
                                        // subtracting half its measured height.
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].HighPrice), markTipFont, Brushes.DarkGray, new PointF((float)(x - 10 - reducedSize.Width), dataPoint - (float)(reducedSize.Height / 2)));
                                    }
                                    else
                                    {
                                        // Right-hand variant: the arrow starts 10 pixels right of
                                        // x, and the text begins at that tail.
                                        graphics.DrawLine(tmpPen, new PointF((float)(x + 10), dataPoint), new PointF((float)(x), dataPoint));
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].HighPrice), markTipFont, Brushes.DarkGray,
                                            new PointF((float)(x + 10), dataPoint - (float)(reducedSize.Height / 2)));
                                    }
                                    tmpPen.Dispose();
                                }

                            }
                            // The low marker follows the high marker's layout, pointing at the low
                            // price's y and labelled with the raw LowPrice.
                            if (iRecord == item.IndexOfMin)
                            {
                                using (System.Drawing.Pen tmpPen = new System.Drawing.Pen(System.Drawing.Color.DarkGray, 0.1f))
                                {
                                    tmpPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                    float dataPoint = (float)LogCoordinateValueToPanelValue(chartPanel, lowPrice);
                                    SizeF reducedSize = graphics.MeasureString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].LowPrice), markTipFont);
                                    if (Math.Abs(iRecord - firstVisibleRecordIndex) >= Math.Abs(iRecord - lastVisibleRecordIndex))
                                    {
                                        graphics.DrawLine(tmpPen, new PointF((float)(x - 10), dataPoint), new PointF((float)(x), dataPoint));
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].LowPrice),
                                            markTipFont, Brushes.DarkGray, new PointF((float)(x - 10 - reducedSize.Width), dataPoint - (float)(reducedSize.Height / 2)));
                                    }
                                    else
                                    {
                                        graphics.DrawLine(tmpPen, new PointF((float)(x + 10), dataPoint), new PointF((float)(x), dataPoint));
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].LowPrice), markTipFont, Brushes.DarkGray, new PointF((float)(x + 10), dataPoint - (float)(reducedSize.Height / 2)));
                                    }
                                    tmpPen.Dispose();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Linear branch. It covers log mode being off, superposed state, and
                        // series moved away from their own panel. Values are first turned into the
                        // units of this panel's linear axis.
                        if (item.OriginalPanelName == item.CurrentPanelName)
                        {
                            if (!isSuperposedState)
                            {
                                // In its own panel without superposition, prices pass through
                                // unchanged.
                                orderPrice = currentCandleStickPoint.OpenPrice;
                                closePrice = currentCandleStickPoint.ClosePrice;
                                highPrice = currentCandleStickPoint.HighPrice;
                                lowPrice = currentCandleStickPoint.LowPrice;
                            }
                            else
                            {
                                // In superposed state, each price becomes its fractional change
                                // from a base, which is the OpenPrice at the series'
                                // FirstVisibleNotNullRecord. A base of 10 and a close of 11 give
                                // 0.1; a base of zero makes the decimal division throw.
                                decimal firstClosePrice = item.CandleStickPoints[item.FirstVisibleNotNullRecord].OpenPrice;
                                orderPrice = (currentCandleStickPoint.OpenPrice - firstClosePrice) / firstClosePrice;
                                closePrice = (currentCandleStickPoint.ClosePrice - firstClosePrice) / firstClosePrice;
                                highPrice = (currentCandleStickPoint.HighPrice - firstClosePrice) / firstClosePrice;
                                lowPrice = (currentCandleStickPoint.LowPrice - firstClosePrice) / firstClosePrice;
                            }
                        }
                        else
                        {
                            // A superposed series outside its own panel is not drawn here.
                            if (item.IsSuperposed)
                                continue;
                            // A series shown in a foreign panel is rescaled by
                            // ConvertedValueAtNewPanel from its own
                            // VisibleMinValue–VisibleMaxValue range onto this panel. All four
                            // prices use the same mapping, so the candle keeps its shape.
                            orderPrice = ConvertedValueAtNewPanel(currentCandleStickPoint.OpenPrice, item.VisibleMaxValue, item.VisibleMinValue, chartPanel);
                            closePrice = ConvertedValueAtNewPanel(currentCandleStickPoint.ClosePrice, item.VisibleMaxValue, item.VisibleMinValue, chartPanel);
                            highPrice = ConvertedValueAtNewPanel(currentCandleStickPoint.HighPrice, item.VisibleMaxValue, item.VisibleMinValue, chartPanel);
                            lowPrice = ConvertedValueAtNewPanel(currentCandleStickPoint.LowPrice, item.VisibleMaxValue, item.VisibleMinValue, chartPanel);
                        }

                        //计算K线蜡烛位置、大小与形状…
                        if (isOrdinaryKLine)
                        {
                            //普通K线（即阳线与阴线的显示的不同绘制方式）

                            if (orderPrice <= closePrice)//开市价小于闭市价（阳线）
                            {
                                // Linear body height is the price difference over the panel's
                                // value span, times WorkSpace.Height. Open 10 and close 12 on a
                                // 10–20 axis with a 200-pixel workspace give 40 pixels; equal
                                // prices give 1 pixel. YMaxValue equal to YMinValue makes the
                                // decimal division throw.
                                float valueOfRectHeight = (closePrice - orderPrice) != 0
                                    ? Convert.ToSingle((closePrice - orderPrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height) : 1;

                                // The body's top is at the close price's y through the linear
                                // mapping; it is half a slot wide and centred on x.
                                RectangleF rectanglePoint = new RectangleF(new PointF(Convert.ToSingle(x - axisSpace / 4), CoordinateValueToPanelValue(chartPanel, closePrice)), new SizeF(axisSpace / 2, valueOfRectHeight));

                                // A series that is not superposed uses the point's own up pen and
                                // brush; a superposed one is drawn in its SeriesColor instead.
                                if (!item.IsSuperposed)
                                {
                                    graphics.DrawLine(currentCandleStickPoint.UpPen, new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, highPrice)),
                                                      new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    graphics.FillRectangle(currentCandleStickPoint.UpBrush, rectanglePoint);
                                    graphics.DrawRectangle(currentCandleStickPoint.UpPen, rectanglePoint.X, rectanglePoint.Y, rectanglePoint.Width, rectanglePoint.Height);
                                }
                                else
                                {
                                    // Superposed rising candle: a hairline SeriesColor wick and
                                    // outline around a black-filled body. The pen is created for
                                    // each record and disposed right after use.
                                    Pen tempPen = new Pen(item.SeriesColor, 0.1f);
                                    graphics.DrawLine(tempPen, new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, highPrice)),
                                                      new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    graphics.FillRectangle(Brushes.Black, rectanglePoint);
                                    graphics.DrawRectangle(tempPen, rectanglePoint.X, rectanglePoint.Y, rectanglePoint.Width, rectanglePoint.Height);
                                    tempPen.Dispose();
                                }
                            }
                            else//(阴线)
                            {
                                // The falling case anchors the body at the open price's y.
                                float valueOfRectHeight = (orderPrice - closePrice) != 0
                                    ? Convert.ToSingle((orderPrice - closePrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height) : 1;
                                RectangleF rectanglePoint = new RectangleF(new PointF(Convert.ToSingle(x - axisSpace / 4), CoordinateValueToPanelValue(chartPanel, orderPrice)), new SizeF(axisSpace / 2, valueOfRectHeight));
                                if (!item.IsSuperposed)
                                {
                                    graphics.DrawLine(currentCandleStickPoint.DownPen, new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, highPrice)),
                                                      new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    graphics.FillRectangle(currentCandleStickPoint.DownBrush, rectanglePoint);
                                    graphics.DrawRectangle(currentCandleStickPoint.DownPen, rectanglePoint.X, rectanglePoint.Y, rectanglePoint.Width, rectanglePoint.Height);
                                }
                                else
                                {
                                    // Superposed falling candle: a SeriesColor wick and a body
                                    // filled solid in SeriesColor with no outline, unlike the
                                    // black-filled rising body.
                                    Pen tempPen = new Pen(item.SeriesColor, 0.1f);
                                    graphics.DrawLine(tempPen, new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, highPrice)),
                                                      new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    tempPen.Dispose();
                                    SolidBrush brush = new SolidBrush(item.SeriesColor);
                                    graphics.FillRectangle(brush, rectanglePoint);
                                    brush.Dispose();
                                }
                            }
                        }
                        else if (isAmericanKLine)
                        {
                            //美国线
                            if (!item.IsSuperposed)
                            {
                                if (orderPrice <= closePrice)//开市价小于闭市价（阳线）
                                {
                                    // American bars that are not superposed use the same three
                                    // strokes as in the log branch, with the linear mapping.
                                    graphics.DrawLine(currentCandleStickPoint.UpPen, new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    graphics.DrawLine(currentCandleStickPoint.UpPen, new PointF(x - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, orderPrice)), new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, orderPrice)));
                                    graphics.DrawLine(currentCandleStickPoint.UpPen, new PointF(x + axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)), new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, closePrice)));
                                }
                                else//开市价大于闭市价(阴线)
                                {
                                    graphics.DrawLine(currentCandleStickPoint.DownPen, new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, highPrice)), new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    graphics.DrawLine(currentCandleStickPoint.DownPen, new PointF(x - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, orderPrice)), new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, orderPrice)));
                                    graphics.DrawLine(currentCandleStickPoint.DownPen, new PointF(x + axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)), new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, closePrice)));
                                }
                            }
                            else
                            {
                                // A superposed series in American mode is drawn as candles, not
                                // bars. It uses the same style as superposed ordinary candles:
                                // black-filled rising bodies and solid falling ones.
                                if (orderPrice <= closePrice)//开市价小于闭市价（阳线）
                                {
                                    float valueOfRectHeight = (closePrice - orderPrice) != 0
                                    ? Convert.ToSingle((closePrice - orderPrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height) : 1;

                                    RectangleF rectanglePoint = new RectangleF(new PointF(Convert.ToSingle(x - axisSpace / 4), CoordinateValueToPanelValue(chartPanel, closePrice)), new SizeF(axisSpace / 2, valueOfRectHeight));
                                    Pen tempPen = new Pen(item.SeriesColor, 0.1f);
                                    graphics.DrawLine(tempPen, new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, highPrice)),
                                                      new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    graphics.FillRectangle(Brushes.Black, rectanglePoint);
                                    graphics.DrawRectangle(tempPen, rectanglePoint.X, rectanglePoint.Y, rectanglePoint.Width, rectanglePoint.Height);
                                    tempPen.Dispose();
                                }
                                else//(阴线)
                                {
                                    float valueOfRectHeight = (orderPrice - closePrice) != 0
                                    ? Convert.ToSingle((orderPrice - closePrice) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height) : 1;
                                    RectangleF rectanglePoint = new RectangleF(new PointF(Convert.ToSingle(x - axisSpace / 4), CoordinateValueToPanelValue(chartPanel, orderPrice)), new SizeF(axisSpace / 2, valueOfRectHeight));
                                    Pen tempPen = new Pen(item.SeriesColor, 0.1f);
                                    graphics.DrawLine(tempPen, new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, highPrice)),
                                                      new PointF(Convert.ToSingle(x), CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    tempPen.Dispose();
                                    SolidBrush brush = new SolidBrush(item.SeriesColor);
                                    graphics.FillRectangle(brush, rectanglePoint);
                                    brush.Dispose();
                                }
                            }
                        }
                        else
                        {
                            //收市价折现
                            if (iRecord != firstVisibleRecordIndex - 1 && item.CandleStickPoints[iRecord - 1] != null)
                            {
                                // Here the previous point is checked for null first, so a gap in
                                // the series leaves no segment on either side of it.
                                CandleStickPoint previousCandleStickPoint = item.CandleStickPoints[iRecord - 1];

                                // The geometry matches the log close line: from the previous slot
                                // centre to x.
                                float startPointX = Convert.ToSingle(chartPanel.LeftSpace +
                                    (iRecord - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                float endPointX = Convert.ToSingle(chartPanel.LeftSpace +
                                    (iRecord - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                PointF starPoint = new PointF(startPointX, CoordinateValueToPanelValue(chartPanel, previousCandleStickPoint.ClosePrice));
                                PointF endPoint = new PointF(endPointX, CoordinateValueToPanelValue(chartPanel, closePrice));
                                if (starPoint.Y <= chartPanel.WorkSpace.Bottom && starPoint.Y >= chartPanel.WorkSpace.Top
                                    && endPoint.Y <= chartPanel.WorkSpace.Bottom && endPoint.Y >= chartPanel.WorkSpace.Top)
                                {
                                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                    // Unlike the candle styles, the close line always uses DownPen
                                    // and ignores IsSuperposed.
                                    graphics.DrawLine(currentCandleStickPoint.DownPen, starPoint, endPoint);
                                }
                            }
                        }

                        //绘制闭市价标记…
                        if (item.IsSelected)
                        {
                            // The same selection-marker rule as in the log branch, placed at the
                            // mapped close price.
                            int intervalRecord = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;

                            if (iRecord % intervalRecord == 0)
                            {
                                RectangleF rect = new RectangleF
                                    (new PointF(Convert.ToSingle(x - 3), CoordinateValueToPanelValue(chartPanel, closePrice) - 3), new SizeF(6, 6));
                                graphics.FillRectangle(solidBrush9, rect);
                            }
                        }

                        ////绘制最大最小系列值的数据在图形中的标志...
                        if (!isClosePriceLine)
                        {
                            // The arrow's y uses highPrice after the superposed ratio or panel
                            // conversion above, while the label still shows the raw HighPrice from
                            // the point.
                            if (iRecord == item.IndexOfMax)
                            {
                                using (System.Drawing.Pen tmpPen = new System.Drawing.Pen(System.Drawing.Color.DarkGray, 0.1f))
                                {
                                    float dataPoint = (float)CoordinateValueToPanelValue(chartPanel, highPrice);
                                    tmpPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                    SizeF reducedSize = graphics.MeasureString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].HighPrice), markTipFont);
                                    if (Math.Abs(iRecord - firstVisibleRecordIndex) >= Math.Abs(iRecord - lastVisibleRecordIndex))
                                    {
                                        graphics.DrawLine(tmpPen, new PointF((float)(x - 10), dataPoint), new PointF((float)(x), dataPoint));
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].HighPrice), markTipFont, Brushes.DarkGray, new PointF((float)(x - 10 - reducedSize.Width), dataPoint - (float)(reducedSize.Height / 2)));
                                    }
                                    else
                                    {
                                        graphics.DrawLine(tmpPen, new PointF((float)(x + 10), dataPoint), new PointF((float)(x), dataPoint));
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].HighPrice), markTipFont, Brushes.DarkGray,
                                            new PointF((float)(x + 10), dataPoint - (float)(reducedSize.Height / 2)));
                                    }
                                    tmpPen.Dispose();
                                }

                            }
                            // The low arrow mirrors the high one, using lowPrice for its position
                            // and LowPrice for its text.
                            if (iRecord == item.IndexOfMin)
                            {
                                using (System.Drawing.Pen tmpPen = new System.Drawing.Pen(System.Drawing.Color.DarkGray, 0.1f))
                                {
                                    tmpPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                    float dataPoint = (float)CoordinateValueToPanelValue(chartPanel, lowPrice);
                                    SizeF reducedSize = graphics.MeasureString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].LowPrice), markTipFont);
                                    if (Math.Abs(iRecord - firstVisibleRecordIndex) >= Math.Abs(iRecord - lastVisibleRecordIndex))
                                    {
                                        graphics.DrawLine(tmpPen, new PointF((float)(x - 10), dataPoint), new PointF((float)(x), dataPoint));
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].LowPrice),
                                            markTipFont, Brushes.DarkGray, new PointF((float)(x - 10 - reducedSize.Width), dataPoint - (float)(reducedSize.Height / 2)));
                                    }
                                    else
                                    {
                                        graphics.DrawLine(tmpPen, new PointF((float)(x + 10), dataPoint), new PointF((float)(x), dataPoint));
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(sCode, item.CandleStickPoints[iRecord].LowPrice), markTipFont, Brushes.DarkGray, new PointF((float)(x + 10), dataPoint - (float)(reducedSize.Height / 2)));
                                    }
                                    tmpPen.Dispose();
                                }
                            }
                        }
                    }
                }

                //绘制柱状系列（直线）
                foreach (ColumnSeries item in chartPanel.ColumnSeriesList)
                {
                    // Column series in the "KLine" panel under log scaling take this branch. Both
                    // the value and the zero line are first converted with
                    // ConvertedValueAtNewPanel, then mapped logarithmically.
                    if (item.CurrentPanelName == "KLine" && isLogCoordinate)
                    {
                        // Column points are read at the same zero-based iRecord as the candles.
                        ColumnPoint currentColumnPoint = item.ColumnPoints[iRecord];
                        decimal dataValue = ConvertedValueAtNewPanel(currentColumnPoint.Data,
                            item.VisibleMaxValue, item.VisibleMinValue, chartPanel);
                        // The zero level is converted too, so bars rise from wherever zero lands
                        // in this panel rather than from the panel bottom.
                        decimal zeroValue = ConvertedValueAtNewPanel(0,
                             item.VisibleMaxValue, item.VisibleMinValue, chartPanel);
                        // Rectangle bars start at the value's y and reach down to the converted
                        // zero's y; they are half a slot wide and centred on x.
                        if (item.IsRectangle)
                        {//成交量绘成矩形
                            RectangleF rectangel = new RectangleF(new PointF((float)(x - axisSpace / 4), LogCoordinateValueToPanelValue(chartPanel, dataValue)),
                                    new SizeF(axisSpace / 2, LogCoordinateValueToPanelValue(chartPanel, zeroValue) - LogCoordinateValueToPanelValue(chartPanel, dataValue)));
                            // Colour follows the related candle. Close at or above open gets the
                            // up brush plus an up-pen outline; otherwise the bar gets the down
                            // brush with no outline.
                            CandleStickPoint tmp = item.RelatedCandleStickSeries.CandleStickPoints[iRecord];
                            if (tmp.ClosePrice >= tmp.OpenPrice)
                            {
                                graphics.FillRectangle(currentColumnPoint.UpBrush, rectangel);
                                graphics.DrawRectangle(currentColumnPoint.UpPen, rectangel.X, rectangel.Y, rectangel.Width, rectangel.Height);
                            }
                            else
                                graphics.FillRectangle(currentColumnPoint.DownBrush, rectangel);
                        }
                        else
                        {
                            // Line columns run from the zero level to the value, in pen1 when Data
                            // is positive and in pen2 when it is zero or negative.
                            if (currentColumnPoint.Data > 0)
                                graphics.DrawLine(pen1, new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, zeroValue)), new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, dataValue)));
                            else
                                graphics.DrawLine(pen2, new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, zeroValue)), new PointF((float)(x), LogCoordinateValueToPanelValue(chartPanel, dataValue)));
                        }

                        if (item.IsSelected)
                        {
                            // Selection markers use the same interval rule as the candles and sit
                            // on the converted value.
                            int intervalRecord = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                            if (iRecord % intervalRecord == 0)
                            {
                                float pointValue = LogCoordinateValueToPanelValue(chartPanel, dataValue);
                                RectangleF rect = new RectangleF((float)((int)x - 3), pointValue - 3, 6, 6);
                                graphics.FillRectangle(solidBrush9, rect);
                            }
                        }
                    }
                    else
                    {
                        // Linear or non-"KLine" columns map values directly in their own panel,
                        // and through ConvertedValueAtNewPanel otherwise.
                        ColumnPoint currentColumnPoint = item.ColumnPoints[iRecord];
                        if (item.CurrentPanelName == item.OriginalPanelName)
                        {
                            // A column named "Vol" in its own panel is always drawn as a rectangle
                            // from 0 to Data, whatever IsRectangle says.
                            if (item.ColumnName == "Vol")
                            {//2010.06.21 修正对VOL系列的处理
                                RectangleF rectangel;
                                rectangel = new RectangleF(new PointF((float)(x - axisSpace / 4), CoordinateValueToPanelValue(chartPanel, currentColumnPoint.Data)),
                                    new SizeF(axisSpace / 2, CoordinateValueToPanelValue(chartPanel, 0) - CoordinateValueToPanelValue(chartPanel, (currentColumnPoint.Data))));

                                // Without a related candle series there is nothing to colour from.
                                // break leaves the column-series loop for this record, so later
                                // column series are skipped for it and drawing moves on to the
                                // trend lines.
                                if (item.RelatedCandleStickSeries == null)
                                    break;

                                CandleStickPoint tmp = item.RelatedCandleStickSeries.CandleStickPoints[iRecord];
                                // Same colour rule as above: a rising related candle gets the up
                                // brush and outline, a falling one the down brush only.
                                if (tmp.ClosePrice >= tmp.OpenPrice)
                                {
                                    graphics.FillRectangle(currentColumnPoint.UpBrush, rectangel);
                                    graphics.DrawRectangle(currentColumnPoint.UpPen, rectangel.X, rectangel.Y, rectangel.Width, rectangel.Height);
                                }
                                else
                                    graphics.FillRectangle(currentColumnPoint.DownBrush, rectangel);
                            }
                            else
                            {
                                // Other own-panel columns are lines from 0 to Data, in pen1 for
                                // positive values and pen2 otherwise.
                                if (currentColumnPoint.Data > 0)
                                    graphics.DrawLine(pen1, new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, 0)), new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, currentColumnPoint.Data)));
                                else
                                    graphics.DrawLine(pen2, new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, 0)), new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, currentColumnPoint.Data)));
                            }
                        }
                        else
                        {
                            // Columns moved to another panel convert both the value and zero
                            // before mapping.
                            decimal dataValue = ConvertedValueAtNewPanel(currentColumnPoint.Data,
                                item.VisibleMaxValue, item.VisibleMinValue, chartPanel);
                            decimal zeroValue = ConvertedValueAtNewPanel(0,
                                 item.VisibleMaxValue, item.VisibleMinValue, chartPanel);
                            // In a foreign panel, IsRectangle decides the shape. The same null
                            // check on RelatedCandleStickSeries ends the column loop for this
                            // record.
                            if (item.IsRectangle)
                            {//成交量绘成矩形
                                RectangleF rectangel = new RectangleF(new PointF((float)(x - axisSpace / 4), CoordinateValueToPanelValue(chartPanel, dataValue)),
                                        new SizeF(axisSpace / 2, CoordinateValueToPanelValue(chartPanel, zeroValue) - CoordinateValueToPanelValue(chartPanel, dataValue)));
                                if (item.RelatedCandleStickSeries == null)
                                    break;
                                CandleStickPoint tmp = item.RelatedCandleStickSeries.CandleStickPoints[iRecord];
                                if (tmp.ClosePrice >= tmp.OpenPrice)
                                {
                                    graphics.FillRectangle(currentColumnPoint.UpBrush, rectangel);
                                    graphics.DrawRectangle(currentColumnPoint.UpPen, rectangel.X, rectangel.Y, rectangel.Width, rectangel.Height);
                                }
                                else
                                    graphics.FillRectangle(currentColumnPoint.DownBrush, rectangel);
                            }
                            else
                            {
                                if (currentColumnPoint.Data > 0)
                                    graphics.DrawLine(pen1, new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, zeroValue)), new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, dataValue)));
                                else
                                    graphics.DrawLine(pen2, new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, zeroValue)), new PointF((float)(x), CoordinateValueToPanelValue(chartPanel, dataValue)));
                            }
                        }

                        if (item.IsSelected)
                        {
                            int intervalRecord = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                            if (iRecord % intervalRecord == 0)
                            {
                                float pointValue;
                                // For an own-panel "Vol" column, the marker is placed at Data
                                // divided by 10,000 (Math.Pow(10, 4)). The bar itself is mapped
                                // from Data unchanged.
                                if (item.ColumnName == "Vol" && item.CurrentPanelName == item.OriginalPanelName)
                                {//2010.06.21 修正对VOL系列的处理
                                    pointValue = CoordinateValueToPanelValue(chartPanel,
                                        item.ColumnPoints[iRecord].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                }
                                else
                                {
                                    // Other columns put the marker on Data directly or, in a
                                    // foreign panel, on its converted value, matching the bar.
                                    if (item.CurrentPanelName == item.OriginalPanelName)
                                        pointValue = CoordinateValueToPanelValue(chartPanel, item.ColumnPoints[iRecord].Data);
                                    else
                                        pointValue = CoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(item.ColumnPoints[iRecord].Data,
                                             item.VisibleMaxValue, item.VisibleMinValue, chartPanel));
                                }

                                // x is truncated to int before the offset, so these markers land
                                // on whole-pixel columns.
                                RectangleF rect = new RectangleF((float)((int)x - 3), pointValue - 3, 6, 6);
                                graphics.FillRectangle(solidBrush9, rect);
                            }
                        }
                    }
                }

                //绘制趋势线系列……
                foreach (TrendLineSeries item in chartPanel.TrendLineSeriesList)
                {
                    // Trend lines draw one segment per record, from the previous record's value to
                    // this one.
                    TrendLinePoint currentTrendLinePoint = item.TrendLinePoints[iRecord];
                    // decimal.MinValue marks a missing value, and a segment is skipped when either
                    // end is missing. The first visible record is also skipped, since it has no
                    // previous point to join.
                    if (iRecord == firstVisibleRecordIndex - 1 
                        || currentTrendLinePoint.Data == decimal.MinValue
                        || item.TrendLinePoints[iRecord - 1].Data == decimal.MinValue)
                        continue;
                    float previousDataPoint = 0, dataPoint = 0;

                    //计算当前元素的坐标位置…
                    if(item .CurrentPanelName=="KLine"&&isLogCoordinate)
                    {
                        //如果当前系列是隶属于这个面板（那么就直接计算坐标值）
                        if (item.OriginalPanelName == item.CurrentPanelName)
                        {
                            // In the "KLine" panel with log scaling, values map through
                            // LogCoordinateValueToPanelValue. They are converted first when the
                            // series comes from another panel.
                            previousDataPoint = LogCoordinateValueToPanelValue(chartPanel, item.TrendLinePoints[iRecord - 1].Data);
                            dataPoint = LogCoordinateValueToPanelValue(chartPanel, currentTrendLinePoint.Data);
                        }
                        else//如果当前系列是隶属于另外一个面板（那么就通过转换公式在计算出其值。）
                        {
                            previousDataPoint = LogCoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(item.TrendLinePoints[iRecord - 1].Data,
                                item.VisibleMaxValue, item.VisibleMinValue, chartPanel));
                            dataPoint = LogCoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(currentTrendLinePoint.Data,
                                item.VisibleMaxValue, item.VisibleMinValue, chartPanel));
                        }

                        // The segment runs from the previous slot centre (x − axisSpace) to this
                        // record's x, as for the close line.
                        float startPointX = Convert.ToSingle(chartPanel.LeftSpace + (iRecord - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                        float endPointX = Convert.ToSingle(chartPanel.LeftSpace + (iRecord - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                        PointF starPoint = new PointF(startPointX, previousDataPoint);
                        PointF endPoint = new PointF(endPointX, dataPoint);
                        // It is drawn only when both ends lie vertically inside the workspace;
                        // otherwise it is dropped.
                        if (starPoint.Y <= chartPanel.WorkSpace.Bottom && starPoint.Y >= chartPanel.WorkSpace.Top
                            && endPoint.Y <= chartPanel.WorkSpace.Bottom && endPoint.Y >= chartPanel.WorkSpace.Top)
                        {
                            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            graphics.DrawLine(item.LinePen, starPoint, endPoint);
                        }
                        if (item.IsSelected)
                        {
                            int intervalRecord = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                            if (iRecord % intervalRecord == 0)
                            {
                                // This marker uses x without int truncation, unlike the linear
                                // branches below.
                                RectangleF rect = new RectangleF(new PointF(x - 3, dataPoint - 3), new SizeF(6, 6));
                                graphics.FillRectangle(solidBrush9, rect);
                            }
                        }
                    }
                    else
                    {
                        if (item.OriginalPanelName == item.CurrentPanelName)
                        {
                            // In the "Volume" panel, for an sCode starting with "1" and ending
                            // with "0", trend values are divided by 10,000 before mapping. Other
                            // codes map unscaled.
                            if (item.CurrentPanelName == "Volume"
                                && sCode.StartsWith("1")
                                && sCode.Substring(sCode.Length - 1, 1) == "0")
                            {
                                //2010.07.06 修正对绘制成交量曲线的的处理
                                previousDataPoint = CoordinateValueToPanelValue(chartPanel,
                                    item.TrendLinePoints[iRecord - 1].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                dataPoint = CoordinateValueToPanelValue(chartPanel,
                                    item.TrendLinePoints[iRecord].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                            }
                            else//如果当前系列是隶属于这个面板（那么就直接计算坐标值）
                            {
                                // Superposed "KLine" trend lines become fractional changes from
                                // the OpenPrice of the first visible kLines record. That base
                                // differs from the candles' base, which is the series'
                                // FirstVisibleNotNullRecord. A zero base makes the division throw.
                                if (isSuperposedState && item.CurrentPanelName == "KLine")
                                {
                                    decimal firstClosePrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                                    previousDataPoint = CoordinateValueToPanelValue(chartPanel, (item.TrendLinePoints[iRecord - 1].Data - firstClosePrice) / firstClosePrice);
                                    dataPoint = CoordinateValueToPanelValue(chartPanel, (item.TrendLinePoints[iRecord].Data - firstClosePrice) / firstClosePrice);
                                }
                                else
                                {
                                    // Otherwise values map directly onto this panel's linear axis.
                                    previousDataPoint = CoordinateValueToPanelValue(chartPanel, item.TrendLinePoints[iRecord - 1].Data);
                                    dataPoint = CoordinateValueToPanelValue(chartPanel, item.TrendLinePoints[iRecord].Data);
                                }
                            }

                            float startPointX = Convert.ToSingle(chartPanel.LeftSpace + (iRecord - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                            float endPointX = Convert.ToSingle(chartPanel.LeftSpace + (iRecord - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                            PointF starPoint = new PointF(startPointX, previousDataPoint);
                            PointF endPoint = new PointF(endPointX, dataPoint);
                            if (starPoint.Y <= chartPanel.WorkSpace.Bottom && starPoint.Y >= chartPanel.WorkSpace.Top
                                && endPoint.Y <= chartPanel.WorkSpace.Bottom && endPoint.Y >= chartPanel.WorkSpace.Top)
                            {
                                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                graphics.DrawLine(item.LinePen, starPoint, endPoint);
                            }
                            if (item.IsSelected)
                            {
                                int intervalRecord = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                if (iRecord % intervalRecord == 0)
                                {
                                    // The marker sits on dataPoint, so it follows the same scaling
                                    // or ratio as the segment's end.
                                    RectangleF rect = new RectangleF(new PointF((float)((int)x - 3), dataPoint - 3), new SizeF(6, 6));
                                    graphics.FillRectangle(solidBrush9, rect);
                                }
                            }
                        }
                        else//如果当前系列是隶属于另外一个面板（那么就通过转换公式在计算出其值。）
                        {
                            // A trend line from another panel is converted from its own visible
                            // range onto this panel before mapping.
                            previousDataPoint = CoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(item.TrendLinePoints[iRecord - 1].Data,
                                                            item.VisibleMaxValue, item.VisibleMinValue, chartPanel));
                            dataPoint = CoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(currentTrendLinePoint.Data,
                                                            item.VisibleMaxValue, item.VisibleMinValue, chartPanel));

                            float startPointX = Convert.ToSingle(chartPanel.LeftSpace + (iRecord - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                            float endPointX = Convert.ToSingle(chartPanel.LeftSpace + (iRecord - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                            PointF starPoint = new PointF(startPointX, previousDataPoint);
                            PointF endPoint = new PointF(endPointX, dataPoint);
                            if (starPoint.Y <= chartPanel.WorkSpace.Bottom && starPoint.Y >= chartPanel.WorkSpace.Top
                                && endPoint.Y <= chartPanel.WorkSpace.Bottom && endPoint.Y >= chartPanel.WorkSpace.Top)
                            {
                                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                graphics.DrawLine(item.LinePen, starPoint, endPoint);
                            }

                            if (item.IsSelected)
                            {
                                int intervalRecord = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                if (iRecord % intervalRecord == 0)
                                {
                                    // The value is converted again here, which gives the same y as
                                    // the segment's end point.
                                    decimal currentValue = ConvertedValueAtNewPanel(item.TrendLinePoints[iRecord].Data, item.VisibleMaxValue, item.VisibleMinValue, chartPanel);
                                    RectangleF rect = new RectangleF((float)((int)x - 3), CoordinateValueToPanelValue(chartPanel, currentValue) - 3, 6, 6);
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
