/*
 * Paints one chart panel for the visible record range, one record at a time. Each record is drawn
 * in layers: an x-axis time tick and label (only on the panel that carries the time axis), then
 * every candlestick series, then every column series, then every trend line series, so later
 * layers paint over earlier ones at the same x. The method reads chart-wide state: the 1-based
 * firstVisibleRecordIndex and lastVisibleRecordIndex, axisSpace, kLines, the code type and the
 * mode flags for log scale, superposed display and candle style. It converts values to pixels with
 * CoordinateValueToPanelValue or LogCoordinateValueToPanelValue. A series drawn outside its
 * original panel is first rescaled with ConvertedValueAtNewPanel.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using System.Data.SQLite;

namespace Alnonex.Framework.Quote
{
	public partial class NewKLineChart : ChartElement.QuoteChart
	{

        /// <summary>
        /// Draws every visible record of chartPanel onto graphics. The visible indices are 1-based,
        /// while the point arrays are indexed from 0, so record k of the window lives at array
        /// index k - 1.
        /// </summary>
        private void DrawSeries(Graphics graphics, ChartPanel chartPanel)
        {
            // With a 1-based window, either index below 1 means no window has been set, so nothing
            // is drawn.
            if (firstVisibleRecordIndex < 1 || lastVisibleRecordIndex < 1)
            {
                return;
            }

            // Holds the x of the most recent time label drawn in this call. The spacing test below
            // compares against it to keep labels from overlapping.
            float tempX = 0;

            // The code type as an upper-case hexadecimal string. It is passed to
            // StockConstInfo.FormatDigitNumber for the max/min tips and tested by prefix and
            // suffix to choose volume scaling.
            string strCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

            // Walks array indices firstVisibleRecordIndex - 1 through lastVisibleRecordIndex - 1
            // inclusive, which covers the whole 1-based window.
            for (int i = firstVisibleRecordIndex - 1; i < lastVisibleRecordIndex; i++)
            {
                // Centre of the record's slot. With LeftSpace 40, axisSpace 10 and
                // firstVisibleRecordIndex 21, index 20 gives 40 + 0 + 5 = 45 and index 21 gives
                // 55.
                float x = chartPanel.LeftSpace + (i + 1 - firstVisibleRecordIndex) * axisSpace + axisSpace / 2;

                // 绘制时间
                if (((chartPanels.Count <= 2 && chartPanel.PanelID == chartPanels.Count - 1)
                    || (chartPanels.Count > 2 && chartPanel.PanelID == chartPanels.Count - 2)))
                {
                    // Reached only on the panel that carries the time axis: the last panel when
                    // there are at most two, otherwise the second to last. For example, with three
                    // panels that is PanelID 1. Other panels skip labelling.
                    string s = string.Empty;
                    SizeF size = new SizeF();

                    // Only the intraday and day/week/month K types produce labels. Any other
                    // currentKType draws no time axis at all.
                    switch (currentKType)
                    {
                        case KType.K_MINUTE:
                        case KType.K_MINUTE5:
                        case KType.K_MINUTE10:
                        case KType.K_MINUTE15:
                        case KType.K_MINUTE30:
                        case KType.K_MINUTE60:
                            // The label is built from the characters at offsets 6–7 and 8–9 of the
                            // record's Time, joined by a colon. The Time text must therefore be at
                            // least ten characters long, or Substring throws.
                            string strTime = Convert.ToString(kLines[i].Time);
                            s = strTime.Substring(6, 2) + ":" + strTime.Substring(8, 2);
                            size = graphics.MeasureString(s, chartPanel.LabelFont);

                            // The first visible record always gets a tick and a label, and it
                            // seeds tempX. Because x - tempX is 0 for that record, the spacing
                            // test below does not draw it a second time.
                            if (i == firstVisibleRecordIndex - 1)
                            {
                                tempX = x;

                                // The tick is a 6-pixel vertical stroke starting at the top of the
                                // x-axis tip strip. The label is centred under it by subtracting
                                // half its measured width.
                                graphics.DrawLine(chartPanel.AxisPen, new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));

                                graphics.DrawString(s, chartPanel.LabelFont, chartPanel.LabelBrush,
                                    new PointF(x - size.Width / 2, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                            }

                            // A later label is drawn only when its centre lies more than its own
                            // width past the last drawn one. For example, with 10-pixel slots and
                            // a 28-pixel label, every third record qualifies.
                            if (x - tempX > size.Width)
                            {
                                tempX = x;

                                graphics.DrawString(s, chartPanel.LabelFont, chartPanel.LabelBrush,
                                    new PointF(x - size.Width / 2, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));

                                graphics.DrawLine(chartPanel.AxisPen, new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                            }
                            break;
                        case KType.K_DAY:
                        case KType.K_WEEK:
                        case KType.K_MONTH:
                            // For day, week and month charts, the label is the two characters at
                            // offset 4 of the record's Time, so the same Substring length rule
                            // applies.
                            s = Convert.ToString(kLines[i].Time).Substring(4, 2);
                            size = graphics.MeasureString(s, chartPanel.LabelFont);

                            if (i == firstVisibleRecordIndex - 1)
                            {
                                tempX = x;

                                graphics.DrawLine(chartPanel.AxisPen, new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));

                                graphics.DrawString(s, chartPanel.LabelFont, chartPanel.LabelBrush,
                                    new PointF(x - size.Width / 2, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                            }

                            // Besides the spacing test, IsFirstDayOfMonth must accept the record,
                            // so labels land only on records that method selects.
                            if (x - tempX > size.Width && IsFirstDayOfMonth(i, kLines))
                            {
                                tempX = x;

                                graphics.DrawString(s, chartPanel.LabelFont, chartPanel.LabelBrush,
                                    new PointF(x - size.Width / 2, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));

                                graphics.DrawLine(chartPanel.AxisPen, new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight), new PointF(x, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                            }
                            break;
                    }
                }

                // 绘制图形
                foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                {
                    // These stay 0 only when a branch below leaves them unset. The log branch
                    // returns no values when its range test fails.
                    decimal open = 0;
                    decimal close = 0;
                    decimal high = 0;
                    decimal low = 0;

                    // The point is read at the shared record index. A null point skips the whole
                    // series for this record, including its tips and selection marker.
                    CandleStickPoint candleStickPoint = candleStickSeries.CandleStickPoints[i];
                    if (candleStickPoint != null)
                    {
                        // The log-scale path is taken only for a non-superposed chart in log mode,
                        // with the series still in its original panel. Every other case falls
                        // through to the linear branch below.
                        if (!isSuperposedState && isLogCoordinate && candleStickSeries.OriginalPanelName == candleStickSeries.CurrentPanelName)
                        {
                            // Log10 needs a positive lower bound and a finite upper bound. When
                            // either test fails, this series draws nothing at all for the record.
                            if (chartPanel.YMinValue > 0 && chartPanel.YMaxValue != decimal.MaxValue)
                            {
                                // 转换为对数坐标

                                open = candleStickPoint.OpenPrice;
                                close = candleStickPoint.ClosePrice;
                                high = candleStickPoint.HighPrice;
                                low = candleStickPoint.LowPrice;

                                if (isOrdinaryKLine)
                                {
                                    // 普通K线
                                    if (open <= close)
                                    {
                                        // The body height is the share of the panel's decade span.
                                        // With YMin 10, YMax 100, a work-space height of 200, open
                                        // 20 and close 40, this gives (1.602 − 1.301) / 1 × 200 ≈
                                        // 60.2 pixels. A flat candle gets 1 pixel so it stays
                                        // visible.
                                        float height = close - open != 0 ?
                                            Convert.ToSingle((Math.Log10(Convert.ToDouble(close)) - Math.Log10(Convert.ToDouble(open))) / (Math.Log10(Convert.ToDouble(chartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(chartPanel.YMinValue))) * chartPanel.WorkSpace.Height) : 1;

                                        // Screen y grows downward, so a rising candle's body
                                        // starts at the close, its higher price, and extends down
                                        // by height.
                                        RectangleF rect = new RectangleF(new PointF(x - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, close)), new SizeF(axisSpace / 2, height));

                                        // The high–low wick is drawn first so the filled body
                                        // covers its middle. The outline is then drawn over the
                                        // fill in the same up pen.
                                        graphics.DrawLine(candleStickPoint.UpPen, new PointF(x, LogCoordinateValueToPanelValue(chartPanel, high)), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, low)));
                                        graphics.FillRectangle(candleStickPoint.UpBrush, rect);
                                        graphics.DrawRectangle(candleStickPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                    else
                                    {
                                        // For a falling candle the open is the higher price, so
                                        // the body is measured from open down to close and
                                        // anchored at the open.
                                        float height = open - close != 0 ?
                                            Convert.ToSingle((Math.Log10(Convert.ToDouble(open)) - Math.Log10(Convert.ToDouble(close))) / (Math.Log10(Convert.ToDouble(chartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(chartPanel.YMinValue))) * chartPanel.WorkSpace.Height) : 1;

                                        RectangleF rect = new RectangleF(new PointF(x - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, open)), new SizeF(axisSpace / 2, height));

                                        graphics.DrawLine(candleStickPoint.DownPen, new PointF(x, LogCoordinateValueToPanelValue(chartPanel, high)), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, low)));
                                        graphics.FillRectangle(candleStickPoint.DownBrush, rect);
                                        graphics.DrawRectangle(candleStickPoint.DownPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                }
                                else if (isAmericanKLine)
                                {
                                    // 美国线
                                    if (open <= close)
                                    {
                                        // Bar style: a high–low stroke, a left tick at the open
                                        // and a right tick at the close, each a quarter slot wide.
                                        graphics.DrawLine(candleStickPoint.UpPen, new PointF(x, LogCoordinateValueToPanelValue(chartPanel, high)), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, low)));
                                        graphics.DrawLine(candleStickPoint.UpPen, new PointF(x - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, open)), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, open)));
                                        graphics.DrawLine(candleStickPoint.UpPen, new PointF(x + axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, close)), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, close)));
                                    }
                                    else
                                    {
                                        graphics.DrawLine(candleStickPoint.DownPen, new PointF(x, LogCoordinateValueToPanelValue(chartPanel, high)), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, low)));
                                        graphics.DrawLine(candleStickPoint.DownPen, new PointF(x - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, open)), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, open)));
                                        graphics.DrawLine(candleStickPoint.DownPen, new PointF(x + axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, close)), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, close)));
                                    }
                                }
                                else
                                {
                                    // 收盘价线
                                    if (i != firstVisibleRecordIndex - 1 && candleStickSeries.CandleStickPoints[i - 1] != null)
                                    {
                                        // Reached only when this is not the first visible record
                                        // and the previous point exists. Each record draws the
                                        // segment from the previous close to its own close.
                                        CandleStickPoint preClose = candleStickSeries.CandleStickPoints[i - 1];

                                        // x1 works out to the previous record's slot centre and x2
                                        // equals x. The segment therefore joins the two slot
                                        // centres.
                                        float x1 = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                        float x2 = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);

                                        PointF p1 = new PointF(x1, LogCoordinateValueToPanelValue(chartPanel, preClose.ClosePrice));
                                        PointF p2 = new PointF(x2, LogCoordinateValueToPanelValue(chartPanel, close));

                                        if (p1.Y <= chartPanel.WorkSpace.Bottom && p1.Y >= chartPanel.WorkSpace.Top
                                            && p2.Y <= chartPanel.WorkSpace.Bottom && p2.Y >= chartPanel.WorkSpace.Top)
                                        {
                                            // A segment is drawn only when both ends fall inside
                                            // the work space vertically. The smoothing mode set
                                            // here stays on the Graphics for everything drawn
                                            // after it, because this method never resets it.
                                            graphics.SmoothingMode = SmoothingMode.HighQuality;
                                            graphics.DrawLine(candleStickPoint.DownPen, p1, p2);
                                        }
                                    }
                                }

                                if (candleStickSeries.IsSelected)
                                {
                                    // Marker stride: VisibleRecordNum 200 gives n = 5, while 60
                                    // gives 1, which is raised to 2. The test uses the absolute
                                    // index i, so markers stay on the same records while
                                    // scrolling.
                                    int n = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                    if (i % n == 0)
                                    {
                                        // A 6×6 white square centred on the close marks a selected
                                        // series.
                                        RectangleF rect = new RectangleF(new PointF(Convert.ToSingle(x - 3), CoordinateValueToPanelValue(chartPanel, close) - 3), new SizeF(6, 6));
                                        graphics.FillRectangle(new SolidBrush(Color.White), rect);
                                    }
                                }

                                // Max and min tips are drawn only when the chart is not in
                                // close-line mode.
                                if (!isClosePriceLine)
                                {
                                    // 当前窗口最大值、最小值的提示信息

                                    if (i == candleStickSeries.IndexOfMax)
                                    {
                                        // A thin dark-gray pen with an arrow cap at its end point.
                                        // The using block disposes it after the tip is drawn.
                                        using (Pen pen = new Pen(Color.DarkGray, 0.1f))
                                        {
                                            // The max tip points at the high of the record whose
                                            // index equals the series' IndexOfMax.
                                            float y1 = CoordinateValueToPanelValue(chartPanel, high);

                                            pen.EndCap = LineCap.ArrowAnchor;

                                            SizeF sizeF = graphics.MeasureString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].HighPrice), markTipFont);

                                            // The tip goes toward the wider side of the window.
                                            // With a window of 21–80, index 70 gives 49 ≥ 10, so
                                            // the tip goes left. Index 25 gives 4 < 55, so it goes
                                            // right.
                                            if (Math.Abs(i - firstVisibleRecordIndex) >= Math.Abs(i - lastVisibleRecordIndex))
                                            {
                                                // The arrow runs 10 pixels from the left into the
                                                // candle, and the text ends where the arrow starts,
                                                // vertically centred on y1.
                                                graphics.DrawLine(pen, new PointF(x - 10, y1), new PointF(x, y1));

                                                graphics.DrawString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].HighPrice), markTipFont,
                                                    new SolidBrush(Color.DarkGray), new PointF(x - 10 - sizeF.Width, y1 - sizeF.Height / 2));
                                            }
                                            else
                                            {
                                                // Mirror image: the arrow comes from 10 pixels to
                                                // the right, and the text starts there.
                                                graphics.DrawLine(pen, new PointF(x + 10, y1), new PointF(x, y1));

                                                graphics.DrawString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].HighPrice), markTipFont,
                                                    new SolidBrush(Color.DarkGray), new PointF(x + 10, y1 - sizeF.Height / 2));
                                            }
                                        }
                                    }

                                    // Same layout as the max tip, but it points at the low of the
                                    // record at IndexOfMin.
                                    if (i == candleStickSeries.IndexOfMin)
                                    {
                                        using (Pen pen = new Pen(Color.DarkGray, 0.1f))
                                        {
                                            pen.EndCap = LineCap.ArrowAnchor;

                                            float y1 = CoordinateValueToPanelValue(chartPanel, low);

                                            SizeF sizeF = graphics.MeasureString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].LowPrice), markTipFont);

                                            if (Math.Abs(i - firstVisibleRecordIndex) >= Math.Abs(i - lastVisibleRecordIndex))
                                            {
                                                graphics.DrawLine(pen, new PointF(x - 10, y1), new PointF(x, y1));

                                                graphics.DrawString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].LowPrice), markTipFont,
                                                    new SolidBrush(Color.DarkGray), new PointF(x - 10 - sizeF.Width, y1 - sizeF.Height / 2));
                                            }
                                            else
                                            {
                                                graphics.DrawLine(pen, new PointF(x + 10, y1), new PointF(x, y1));

                                                graphics.DrawString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].LowPrice), markTipFont,
                                                    new SolidBrush(Color.DarkGray), new PointF(x + 10, y1 - sizeF.Height / 2));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // 常规

                            if (candleStickSeries.OriginalPanelName == candleStickSeries.CurrentPanelName)
                            {
                                // The linear path. In its original panel, a non-superposed chart
                                // uses raw prices.
                                if (!isSuperposedState)
                                {
                                    // 常规K线
                                    open = candleStickPoint.OpenPrice;
                                    close = candleStickPoint.ClosePrice;
                                    high = candleStickPoint.HighPrice;
                                    low = candleStickPoint.LowPrice;
                                }
                                else
                                {
                                    // 叠加K线
                                    decimal tempOpenValue = candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord].OpenPrice;

                                    // When superposed, prices become relative change from the open
                                    // of the series' first visible non-null record. With a base of
                                    // 20, a close of 22 maps to 0.1 and a low of 19 to −0.05. A
                                    // base open of 0 makes the decimal division throw.
                                    open = (candleStickPoint.OpenPrice - tempOpenValue) / tempOpenValue;
                                    close = (candleStickPoint.ClosePrice - tempOpenValue) / tempOpenValue;
                                    high = (candleStickPoint.HighPrice - tempOpenValue) / tempOpenValue;
                                    low = (candleStickPoint.LowPrice - tempOpenValue) / tempOpenValue;
                                }
                            }
                            else
                            {
                                // 转换至当前指标的绘制坐标系
                                if (candleStickSeries.IsSuperposed)
                                {
                                    // A superposed series that has been moved to another panel is
                                    // not drawn there.
                                    continue;
                                }
                                else
                                {
                                    // A series shown outside its original panel is rescaled.
                                    // ConvertedValueAtNewPanel receives the series' visible max
                                    // and min together with the target panel.
                                    open = ConvertedValueAtNewPanel(candleStickPoint.OpenPrice, candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                                    close = ConvertedValueAtNewPanel(candleStickPoint.ClosePrice, candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                                    high = ConvertedValueAtNewPanel(candleStickPoint.HighPrice, candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                                    low = ConvertedValueAtNewPanel(candleStickPoint.LowPrice, candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                                }
                            }

                            // Exactly one style applies: ordinary candles, bar style, or, when
                            // neither flag is set, the close-price line.
                            if (isOrdinaryKLine)
                            {
                                // 普通K线
                                if (open <= close)
                                {
                                    // The linear body height is the price span's share of the
                                    // panel range. With YMin 10, YMax 20, a height of 300, open 12
                                    // and close 15, this gives 3 / 10 × 300 = 90 pixels. A flat
                                    // candle gets 1 pixel, and an equal YMax and YMin makes the
                                    // decimal division throw.
                                    float height = close - open != 0 ? Convert.ToSingle((close - open) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height) : 1;

                                    RectangleF rect = new RectangleF(new PointF(x - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, close)), new SizeF(axisSpace / 2, height));

                                    // Normal series use the point's own up pen and brush. A
                                    // superposed series instead draws in its SeriesColor, with a
                                    // black-filled body so rising candles look hollow.
                                    if (!candleStickSeries.IsSuperposed)
                                    {
                                        graphics.DrawLine(candleStickPoint.UpPen, new PointF(x, CoordinateValueToPanelValue(chartPanel, high)), new PointF(x, CoordinateValueToPanelValue(chartPanel, low)));

                                        graphics.FillRectangle(candleStickPoint.UpBrush, rect);
                                        graphics.DrawRectangle(candleStickPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                    else
                                    {
                                        // A thin pen in the series colour is used for both the
                                        // wick and the outline of the black body.
                                        graphics.DrawLine(new Pen(candleStickSeries.SeriesColor, 0.1f), new PointF(x, CoordinateValueToPanelValue(chartPanel, high)), new PointF(x, CoordinateValueToPanelValue(chartPanel, low)));

                                        graphics.FillRectangle(new SolidBrush(Color.Black), rect);
                                        graphics.DrawRectangle(new Pen(candleStickSeries.SeriesColor, 0.1f), rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                }
                                else
                                {
                                    // The falling-candle counterpart, anchored at the open.
                                    float height = open - close != 0 ? Convert.ToSingle((open - close) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height) : 1;

                                    RectangleF rect = new RectangleF(new PointF(x - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, open)), new SizeF(axisSpace / 2, height));

                                    if (!candleStickSeries.IsSuperposed)
                                    {
                                        graphics.DrawLine(candleStickPoint.DownPen, new PointF(x, CoordinateValueToPanelValue(chartPanel, high)), new PointF(x, CoordinateValueToPanelValue(chartPanel, low)));

                                        graphics.FillRectangle(candleStickPoint.DownBrush, rect);
                                        graphics.DrawRectangle(candleStickPoint.DownPen, rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                    else
                                    {
                                        graphics.DrawLine(new Pen(candleStickSeries.SeriesColor, 0.1f), new PointF(x, CoordinateValueToPanelValue(chartPanel, high)), new PointF(x, CoordinateValueToPanelValue(chartPanel, low)));

                                        // Falling superposed candles are filled solid in the
                                        // series colour and get no separate outline.
                                        graphics.FillRectangle(new SolidBrush(candleStickSeries.SeriesColor), rect);
                                    }
                                }
                            }
                            else if (isAmericanKLine)
                            {
                                // 美国线
                                if (!candleStickSeries.IsSuperposed)
                                {
                                    // The bar style applies only to non-superposed series.
                                    if (open <= close)
                                    {
                                        graphics.DrawLine(candleStickPoint.UpPen, new PointF(x, CoordinateValueToPanelValue(chartPanel, high)), new PointF(x, CoordinateValueToPanelValue(chartPanel, low)));
                                        graphics.DrawLine(candleStickPoint.UpPen, new PointF(x - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, open)), new PointF(x, CoordinateValueToPanelValue(chartPanel, open)));
                                        graphics.DrawLine(candleStickPoint.UpPen, new PointF(x + axisSpace / 4, CoordinateValueToPanelValue(chartPanel, close)), new PointF(x, CoordinateValueToPanelValue(chartPanel, close)));
                                    }
                                    else
                                    {
                                        graphics.DrawLine(candleStickPoint.DownPen, new PointF(x, CoordinateValueToPanelValue(chartPanel, high)), new PointF(x, CoordinateValueToPanelValue(chartPanel, low)));
                                        graphics.DrawLine(candleStickPoint.DownPen, new PointF(x - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, open)), new PointF(x, CoordinateValueToPanelValue(chartPanel, open)));
                                        graphics.DrawLine(candleStickPoint.DownPen, new PointF(x + axisSpace / 4, CoordinateValueToPanelValue(chartPanel, close)), new PointF(x, CoordinateValueToPanelValue(chartPanel, close)));
                                    }
                                }
                                else
                                {
                                    // A superposed series is still drawn as hollow or filled
                                    // candle bodies in bar-style mode, using the same rules as the
                                    // ordinary superposed branch.
                                    if (open <= close)
                                    {
                                        float height = close - open != 0 ? Convert.ToSingle((close - open) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height) : 1;

                                        RectangleF rect = new RectangleF(new PointF(x - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, close)), new SizeF(axisSpace / 2, height));

                                        graphics.DrawLine(new Pen(candleStickSeries.SeriesColor, 0.1f), new PointF(x, CoordinateValueToPanelValue(chartPanel, high)), new PointF(x, CoordinateValueToPanelValue(chartPanel, low)));

                                        graphics.FillRectangle(new SolidBrush(Color.Black), rect);
                                        graphics.DrawRectangle(new Pen(candleStickSeries.SeriesColor, 0.1f), rect.X, rect.Y, rect.Width, rect.Height);
                                    }
                                    else
                                    {
                                        float height = open - close != 0 ? Convert.ToSingle((open - close) / (chartPanel.YMaxValue - chartPanel.YMinValue) * (decimal)chartPanel.WorkSpace.Height) : 1;

                                        RectangleF rect = new RectangleF(new PointF(x - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, open)), new SizeF(axisSpace / 2, height));

                                        graphics.DrawLine(new Pen(candleStickSeries.SeriesColor, 0.1f), new PointF(x, CoordinateValueToPanelValue(chartPanel, high)), new PointF(x, CoordinateValueToPanelValue(chartPanel, low)));

                                        graphics.FillRectangle(new SolidBrush(candleStickSeries.SeriesColor), rect);
                                    }
                                }
                            }
                            else
                            {
                                // 收盘价线
                                if (i != firstVisibleRecordIndex - 1 && candleStickSeries.CandleStickPoints[i - 1] != null)
                                {
                                    // The same previous-close to current-close segment as the log
                                    // branch, but mapped linearly, with the same inside-work-space
                                    // test.
                                    CandleStickPoint preClose = candleStickSeries.CandleStickPoints[i - 1];

                                    float x1 = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                    float x2 = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);

                                    PointF p1 = new PointF(x1, CoordinateValueToPanelValue(chartPanel, preClose.ClosePrice));
                                    PointF p2 = new PointF(x2, CoordinateValueToPanelValue(chartPanel, close));

                                    if (p1.Y <= chartPanel.WorkSpace.Bottom && p1.Y >= chartPanel.WorkSpace.Top
                                        && p2.Y <= chartPanel.WorkSpace.Bottom && p2.Y >= chartPanel.WorkSpace.Top)
                                    {
                                        // This also switches the Graphics to high-quality
                                        // smoothing for all later drawing.
                                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                                        graphics.DrawLine(candleStickPoint.DownPen, p1, p2);
                                    }
                                }
                            }

                            // Same marker stride and square as the log branch, centred on the
                            // value actually used for the close (raw, relative or rescaled).
                            if (candleStickSeries.IsSelected)
                            {
                                int n = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                if (i % n == 0)
                                {
                                    RectangleF rect = new RectangleF(new PointF(Convert.ToSingle(x - 3), CoordinateValueToPanelValue(chartPanel, close) - 3), new SizeF(6, 6));
                                    graphics.FillRectangle(new SolidBrush(Color.White), rect);
                                }
                            }

                            // Max and min tips again, suppressed in close-line mode. They point at
                            // the high and low values computed above.
                            if (!isClosePriceLine)
                            {
                                // 当前窗口最大值、最小值的提示信息

                                if (i == candleStickSeries.IndexOfMax)
                                {
                                    using (Pen pen = new Pen(Color.DarkGray, 0.1f))
                                    {
                                        float y1 = CoordinateValueToPanelValue(chartPanel, high);

                                        pen.EndCap = LineCap.ArrowAnchor;

                                        SizeF sizeF = graphics.MeasureString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].HighPrice), markTipFont);

                                        // The side rule is the same: records nearer the right edge
                                        // of the window get their tip on the left.
                                        if (Math.Abs(i - firstVisibleRecordIndex) >= Math.Abs(i - lastVisibleRecordIndex))
                                        {
                                            graphics.DrawLine(pen, new PointF(x - 10, y1), new PointF(x, y1));

                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].HighPrice), markTipFont,
                                                new SolidBrush(Color.DarkGray), new PointF(x - 10 - sizeF.Width, y1 - sizeF.Height / 2));
                                        }
                                        else
                                        {
                                            graphics.DrawLine(pen, new PointF(x + 10, y1), new PointF(x, y1));

                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].HighPrice), markTipFont,
                                                new SolidBrush(Color.DarkGray), new PointF(x + 10, y1 - sizeF.Height / 2));
                                        }
                                    }
                                }

                                // The min tip mirrors the max tip at the record matching
                                // IndexOfMin.
                                if (i == candleStickSeries.IndexOfMin)
                                {
                                    using (Pen pen = new Pen(Color.DarkGray, 0.1f))
                                    {
                                        pen.EndCap = LineCap.ArrowAnchor;

                                        float y1 = CoordinateValueToPanelValue(chartPanel, low);

                                        SizeF sizeF = graphics.MeasureString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].LowPrice), markTipFont);

                                        if (Math.Abs(i - firstVisibleRecordIndex) >= Math.Abs(i - lastVisibleRecordIndex))
                                        {
                                            graphics.DrawLine(pen, new PointF(x - 10, y1), new PointF(x, y1));

                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].LowPrice), markTipFont,
                                                new SolidBrush(Color.DarkGray), new PointF(x - 10 - sizeF.Width, y1 - sizeF.Height / 2));
                                        }
                                        else
                                        {
                                            graphics.DrawLine(pen, new PointF(x + 10, y1), new PointF(x, y1));

                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(strCodeType, candleStickSeries.CandleStickPoints[i].LowPrice), markTipFont,
                                                new SolidBrush(Color.DarkGray), new PointF(x + 10, y1 - sizeF.Height / 2));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // 绘制柱图
                foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                {
                    // Columns on the "KLine" panel in log mode are always rescaled, whatever their
                    // original panel, and then mapped with the log conversion.
                    if (columnSeries.CurrentPanelName == "KLine" && isLogCoordinate)
                    {
                        ColumnPoint columnPoint = columnSeries.ColumnPoints[i];

                        // Both the value and 0 are rescaled. The column then spans from the
                        // rescaled zero's y to the value's y.
                        decimal newValue = ConvertedValueAtNewPanel(columnPoint.Data, columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);
                        decimal newValue1 = ConvertedValueAtNewPanel(0, columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);

                        if (columnSeries.IsRectangle)
                        {
                            // The rectangle height is the gap between the panel y of the rescaled
                            // zero and the panel y of the value.
                            RectangleF rect = new RectangleF(new PointF(x - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, newValue)),
                                new SizeF(axisSpace / 2, LogCoordinateValueToPanelValue(chartPanel, newValue1) - LogCoordinateValueToPanelValue(chartPanel, newValue)));

                            // The colour follows the related candle at the same index: close ≥
                            // open uses the up style, otherwise the down style. That candle point
                            // is read without a null test.
                            CandleStickPoint candleStickPoint = columnSeries.RelatedCandleStickSeries.CandleStickPoints[i];
                            if (candleStickPoint.ClosePrice >= candleStickPoint.OpenPrice)
                            {
                                graphics.FillRectangle(columnPoint.UpBrush, rect);
                                graphics.DrawRectangle(columnPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                            }
                            else
                            {
                                // Down columns are filled only, with no outline.
                                graphics.FillRectangle(columnPoint.DownBrush, rect);
                            }
                        }
                        else
                        {
                            // Line-style columns are red for positive data and green for zero or
                            // negative data.
                            if (columnPoint.Data > 0)
                            {
                                graphics.DrawLine(new Pen(Color.Red, 0.1f), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, newValue1)), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, newValue)));
                            }
                            else
                            {
                                graphics.DrawLine(new Pen(Color.Green, 0.1f), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, newValue1)), new PointF(x, LogCoordinateValueToPanelValue(chartPanel, newValue)));
                            }
                        }

                        // The selection marker uses the same stride rule and sits at the
                        // log-mapped rescaled value.
                        if (columnSeries.IsSelected)
                        {
                            int n = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                            if (i % n == 0)
                            {
                                float y = LogCoordinateValueToPanelValue(chartPanel, newValue);
                                RectangleF rect = new RectangleF((int)x - 3, y - 3, 6, 6);
                                graphics.FillRectangle(new SolidBrush(Color.White), rect);
                            }
                        }
                    }
                    else
                    {
                        // The column point for this record. It is used directly, with no null
                        // test.
                        ColumnPoint columnPoint = columnSeries.ColumnPoints[i];

                        // 常规
                        if (columnSeries.CurrentPanelName == columnSeries.OriginalPanelName)
                        {
                            // Only the column named "Vol" is drawn as rectangles in its own panel.
                            // Other columns there are drawn as lines, whatever their IsRectangle
                            // flag.
                            if (columnSeries.ColumnName == "Vol")
                            {
                                RectangleF rect = new RectangleF();
                                // For code types whose hex text starts with "1" and ends with "0",
                                // volume is divided by 10^4 before mapping. For example, 1,250,000
                                // becomes 125. The rectangle runs from that value down to the y of
                                // 0.
                                if (strCodeType.StartsWith("1") && strCodeType.Substring(strCodeType.Length - 1, 1) == "0")
                                {
                                    rect = new RectangleF(new PointF(x - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, columnPoint.Data / Convert.ToDecimal(Math.Pow(10, 4)))),
                                    new SizeF(axisSpace / 2, CoordinateValueToPanelValue(chartPanel, 0) - CoordinateValueToPanelValue(chartPanel, columnPoint.Data / Convert.ToDecimal(Math.Pow(10, 4)))));
                                }
                                else
                                {
                                    rect = new RectangleF(new PointF(x - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, columnPoint.Data)),
                                    new SizeF(axisSpace / 2, CoordinateValueToPanelValue(chartPanel, 0) - CoordinateValueToPanelValue(chartPanel, columnPoint.Data)));
                                }

                                // Rise and fall colouring follows the related candle, as in the
                                // log branch.
                                CandleStickPoint candleStickPoint = columnSeries.RelatedCandleStickSeries.CandleStickPoints[i];
                                if (candleStickPoint.ClosePrice >= candleStickPoint.OpenPrice)
                                {
                                    graphics.FillRectangle(columnPoint.UpBrush, rect);
                                    graphics.DrawRectangle(columnPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                }
                                else
                                {
                                    graphics.FillRectangle(columnPoint.DownBrush, rect);
                                }
                            }
                            else
                            {
                                // Non-"Vol" columns in their own panel are single strokes from the
                                // zero line to the value, red above zero and green otherwise.
                                if (columnPoint.Data > 0)
                                {
                                    graphics.DrawLine(new Pen(Color.Red, 0.1f), new PointF(x, CoordinateValueToPanelValue(chartPanel, 0)), new PointF(x, CoordinateValueToPanelValue(chartPanel, columnPoint.Data)));
                                }
                                else
                                {
                                    graphics.DrawLine(new Pen(Color.Green, 0.1f), new PointF(x, CoordinateValueToPanelValue(chartPanel, 0)), new PointF(x, CoordinateValueToPanelValue(chartPanel, columnPoint.Data)));
                                }
                            }
                        }
                        else
                        {
                            // 转换至当前指标的绘制坐标系
                            decimal newValue = ConvertedValueAtNewPanel(columnPoint.Data, columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);
                            // In a foreign panel, zero is rescaled as well, so the baseline
                            // follows the target panel's range rather than a raw 0.
                            decimal newValue1 = ConvertedValueAtNewPanel(0, columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);

                            // Here IsRectangle decides between a bar and a line, unlike the
                            // original-panel branch, which decides by column name.
                            if (columnSeries.IsRectangle)
                            {
                                RectangleF rect = new RectangleF(new PointF(x - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, newValue)), new SizeF(axisSpace / 2, CoordinateValueToPanelValue(chartPanel, newValue1) - CoordinateValueToPanelValue(chartPanel, newValue)));

                                CandleStickPoint candleStickPoint = columnSeries.RelatedCandleStickSeries.CandleStickPoints[i];
                                if (candleStickPoint.ClosePrice >= candleStickPoint.OpenPrice)
                                {
                                    graphics.FillRectangle(columnPoint.UpBrush, rect);
                                    graphics.DrawRectangle(columnPoint.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                                }
                                else
                                {
                                    graphics.FillRectangle(columnPoint.DownBrush, rect);
                                }
                            }
                            else
                            {
                                if (columnPoint.Data > 0)
                                {
                                    graphics.DrawLine(new Pen(Color.Red, 0.1f), new PointF(x, CoordinateValueToPanelValue(chartPanel, newValue1)), new PointF(x, CoordinateValueToPanelValue(chartPanel, newValue)));
                                }
                                else
                                {
                                    graphics.DrawLine(new Pen(Color.Green, 0.1f), new PointF(x, CoordinateValueToPanelValue(chartPanel, newValue1)), new PointF(x, CoordinateValueToPanelValue(chartPanel, newValue)));
                                }
                            }
                        }

                        if (columnSeries.IsSelected)
                        {
                            // Marker stride as elsewhere. The marker's y below is computed with
                            // the same scaling used to draw the column.
                            int n = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                            if (i % n == 0)
                            {
                                float y;

                                // A "Vol" column in its own panel uses the same 10^4 division rule
                                // as its rectangle, so the marker lands on the bar top.
                                if (columnSeries.ColumnName == "Vol" && columnSeries.CurrentPanelName == columnSeries.OriginalPanelName)
                                {
                                    if (strCodeType.StartsWith("1") && strCodeType.Substring(strCodeType.Length - 1, 1) == "0")
                                    {
                                        y = CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                    }
                                    else
                                    {
                                        y = CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data);
                                    }
                                }
                                else if (columnSeries.CurrentPanelName == columnSeries.OriginalPanelName)
                                {
                                    y = CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data);
                                }
                                else
                                {
                                    // A column in a foreign panel is rescaled before mapping, just
                                    // like its drawn bar or line.
                                    y = CoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(columnSeries.ColumnPoints[i].Data, columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel));
                                }

                                RectangleF rect = new RectangleF((int)x - 3, y - 3, 6, 6);
                                graphics.FillRectangle(new SolidBrush(Color.White), rect);
                            }
                        }
                    }
                }

                // 绘制趋势线
                foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                {
                    // The trend point at the current index. It is read before the checks, so every
                    // visible index must hold a point.
                    TrendLinePoint trendLinePoint = trendLineSeries.TrendLinePoints[i];

                    // A segment joins index i - 1 to i. It is skipped for the first visible record
                    // and whenever either end holds decimal.MinValue, which marks a point with no
                    // value.
                    if (i != firstVisibleRecordIndex - 1 && trendLinePoint.Data != decimal.MinValue && trendLineSeries.TrendLinePoints[i - 1].Data != decimal.MinValue)
                    {
                        float y1 = 0;
                        float y2 = 0;

                        // Trend lines on the "KLine" panel use log mapping in log mode. Foreign
                        // series are rescaled first.
                        if (trendLineSeries.CurrentPanelName == "KLine" && isLogCoordinate)
                        {
                            // 对数坐标
                            if (trendLineSeries.OriginalPanelName == trendLineSeries.CurrentPanelName)
                            {
                                y1 = LogCoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[i - 1].Data);
                                y2 = LogCoordinateValueToPanelValue(chartPanel, trendLinePoint.Data);
                            }
                            else
                            {
                                y1 = LogCoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(trendLineSeries.TrendLinePoints[i - 1].Data, trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel));
                                y2 = LogCoordinateValueToPanelValue(chartPanel, ConvertedValueAtNewPanel(trendLinePoint.Data, trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel));
                            }

                            // As with the close line, x1 is the previous slot centre and x2 the
                            // current one.
                            float x1 = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                            float x2 = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);

                            PointF p1 = new PointF(x1, y1);
                            PointF p2 = new PointF(x2, y2);

                            // A segment is clipped as a whole: if either end leaves the work space
                            // vertically, nothing is drawn.
                            if (p1.Y <= chartPanel.WorkSpace.Bottom && p1.Y >= chartPanel.WorkSpace.Top
                                && p2.Y <= chartPanel.WorkSpace.Bottom && p2.Y >= chartPanel.WorkSpace.Top)
                            {
                                graphics.SmoothingMode = SmoothingMode.HighQuality;
                                graphics.DrawLine(trendLineSeries.LinePen, p1, p2);
                            }

                            // The marker sits on the current point, y2, even when the segment
                            // itself was clipped. It is never drawn on the first visible record,
                            // because the outer test excludes that record.
                            if (trendLineSeries.IsSelected)
                            {
                                int n = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                if (i % n == 0)
                                {
                                    RectangleF rect = new RectangleF(new PointF(x - 3, y2 - 3), new SizeF(6, 6));
                                    graphics.FillRectangle(new SolidBrush(Color.White), rect);
                                }
                            }
                        }
                        else
                        {
                            // 常规
                            if (trendLineSeries.OriginalPanelName == trendLineSeries.CurrentPanelName)
                            {
                                // A trend line on the "Volume" panel follows the same 10^4
                                // division rule as the Vol columns, so it lines up with them.
                                if (trendLineSeries.CurrentPanelName == "Volume" && strCodeType.StartsWith("1") && strCodeType.Substring(strCodeType.Length - 1, 1) == "0")
                                {
                                    y1 = CoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[i - 1].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                    y2 = CoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[i].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                }
                                else if (isSuperposedState && trendLineSeries.CurrentPanelName == "KLine")
                                {
                                    // For superposed display on "KLine", values become relative
                                    // change from the open of the first visible K-line record.
                                    // This base comes from kLines, not from the series' first
                                    // non-null record, and a zero open makes the division throw.
                                    decimal tmpOpenValue = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                                    y1 = CoordinateValueToPanelValue(chartPanel, (trendLineSeries.TrendLinePoints[i - 1].Data - tmpOpenValue) / tmpOpenValue);
                                    y2 = CoordinateValueToPanelValue(chartPanel, (trendLineSeries.TrendLinePoints[i].Data - tmpOpenValue) / tmpOpenValue);
                                }
                                else
                                {
                                    // Otherwise the raw values are mapped linearly.
                                    y1 = CoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[i - 1].Data);
                                    y2 = CoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[i].Data);
                                }

                                // Slot centres of the previous and current record, as in the log
                                // branch.
                                float x1 = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                float x2 = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);

                                PointF p1 = new PointF(x1, y1);
                                PointF p2 = new PointF(x2, y2);

                                if (p1.Y <= chartPanel.WorkSpace.Bottom && p1.Y >= chartPanel.WorkSpace.Top
                                    && p2.Y <= chartPanel.WorkSpace.Bottom && p2.Y >= chartPanel.WorkSpace.Top)
                                {
                                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                                    graphics.DrawLine(trendLineSeries.LinePen, p1, p2);
                                }

                                if (trendLineSeries.IsSelected)
                                {
                                    int n = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                    if (i % n == 0)
                                    {
                                        // x is truncated to a whole pixel before the marker is
                                        // centred on it.
                                        RectangleF rect = new RectangleF(new PointF((int)x - 3, y2 - 3), new SizeF(6, 6));
                                        graphics.FillRectangle(new SolidBrush(Color.White), rect);
                                    }
                                }
                            }
                            else
                            {
                                // 转换至当前指标的绘制坐标系
                                decimal v1 = ConvertedValueAtNewPanel(trendLineSeries.TrendLinePoints[i - 1].Data, trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel);
                                // Both ends are rescaled with the series' visible max and min for
                                // the target panel, then mapped linearly.
                                decimal v2 = ConvertedValueAtNewPanel(trendLinePoint.Data, trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel);

                                y1 = CoordinateValueToPanelValue(chartPanel, v1);
                                y2 = CoordinateValueToPanelValue(chartPanel, v2);

                                float x1 = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                float x2 = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);

                                PointF p1 = new PointF(x1, y1);
                                PointF p2 = new PointF(x2, y2);

                                if (p1.Y <= chartPanel.WorkSpace.Bottom && p1.Y >= chartPanel.WorkSpace.Top
                                    && p2.Y <= chartPanel.WorkSpace.Bottom && p2.Y >= chartPanel.WorkSpace.Top)
                                {
                                    // Drawn only when both ends lie inside the work space
                                    // vertically, again leaving high-quality smoothing switched
                                    // on.
                                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                                    graphics.DrawLine(trendLineSeries.LinePen, p1, p2);
                                }

                                if (trendLineSeries.IsSelected)
                                {
                                    int n = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                    if (i % n == 0)
                                    {
                                        // The current point's rescaled value is computed again
                                        // here; it is the same value as v2, so the marker sits on
                                        // the segment's end.
                                        decimal v = ConvertedValueAtNewPanel(trendLineSeries.TrendLinePoints[i].Data, trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel);
                                        RectangleF rect = new RectangleF((int)x - 3, CoordinateValueToPanelValue(chartPanel, v) - 3, 6, 6);
                                        graphics.FillRectangle(new SolidBrush(Color.White), rect);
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
