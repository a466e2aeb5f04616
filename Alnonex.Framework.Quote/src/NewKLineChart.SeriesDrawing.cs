/*
 * Paints every visible record of the K-line chart's panels for one repaint: x-axis time labels,
 * candlestick or bar or close-price series, column series and trend-line series. The outer loop
 * walks the panels and the inner loop walks the visible record range, so within a panel each
 * record's candles, columns and trend lines are drawn before the next record is started. The y
 * values come from the class's helpers. CoordinateValueToPanelValue handles linear scales,
 * LogCoordinateValueToPanelValue handles log scales, and ConvertedValueAtNewPanel rescales a
 * series that has been moved into another panel. The drawing style depends on the chart state
 * fields isLogCoordinate, isSuperposedState, isOrdinaryKLine, isAmericanKLine and
 * isClosePriceLine.
 */
using System;
using System.Drawing;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    #region public partial class NewKLineChart : QuoteChart

    public partial class NewKLineChart : QuoteChart
    {
        /// <summary>
        /// Draws onto the supplied Graphics. It reads firstVisibleRecordIndex and
        /// lastVisibleRecordIndex as 1-based bounds, and it must run after the panels'
        /// YMinValue/YMaxValue, WorkSpace and each series' IndexOfMax/IndexOfMin and visible range
        /// have been set. The Graphics is left with SmoothingMode.HighQuality once any line segment
        /// has been drawn.
        /// </summary>
        private void DrawSeries(Graphics graphics)
        {
            // Both bounds are 1-based, so a value below 1 means nothing is visible yet. Nothing is
            // drawn in that case, not even the axis labels.
            if (firstVisibleRecordIndex < 1 || lastVisibleRecordIndex < 1)
            {
                return;
            }

            // Holds the x of the last time label drawn. It is declared outside the panel loop, but
            // it is only read and written inside the axis-panel block. It is reset on that panel's
            // first visible record, so a previous panel's value never leaks into the spacing test.
            float counterDate = 0f;

            // The panel order comes from the dictionary's Values. Panels overlap only through
            // their own rectangles, so the order matters only if two panels share screen space.
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                //画图(K线、成交量、走势线等)

                if (chartPanel.PanelName == "IndicatorMenu")
                    continue;

                // The hex form of the stock code type is used for two things: price formatting in
                // FormatDigitNumber, and the "starts with 1, ends with 0" test that divides volume
                // by 10^4. For example, a CodeType of 4352 becomes "1100", which passes that test.
                string tmpCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

                // Turns the 1-based bounds into 0-based array indexes. With first = 11 and last =
                // 50, i runs from 10 through 49, which is 40 records. Every per-series array is
                // indexed by this same i.
                for (int i = firstVisibleRecordIndex - 1; i < lastVisibleRecordIndex; i++)
                {
                    // This is the x of the centre of record i's slot. With LeftSpace 50, axisSpace
                    // 8 and first 11, i = 10 gives 50 + 0·8 + 4 = 54, and i = 11 gives 62. Bodies,
                    // ticks, wicks and cursors are all placed relative to this value.
                    float currentDate = chartPanel.LeftSpace +
                        (i + 1 - firstVisibleRecordIndex) * axisSpace + axisSpace / 2f;

                    /////////////////////////////////////////
                    //在画面下边画时间尺度

                    if ((chartPanels.Count <= 2 && chartPanel.PanelID == chartPanels.Count - 1)
                        || (chartPanels.Count > 2 && chartPanel.PanelID == chartPanels.Count - 2))
                    {
                        // Only one panel gets time labels. With two panels or fewer it is the one
                        // whose PanelID is Count − 1; with more panels it is the one whose PanelID
                        // is Count − 2. With four panels, for example, the labels go on the panel
                        // whose ID is 2.
                        string currentDateString = string.Empty;
                        SizeF currentDateSize = new SizeF();
                        // Only the minute, day, week and month request types produce labels. Any
                        // other KType falls through the switch, so no axis ticks or text are drawn
                        // for it.
                        switch (currentKType)
                        {
                            case KType.KLINE_MINUTE1_REQ:
                            case KType.KLINE_MINUTE2_REQ:
                            case KType.KLINE_MINUTE3_REQ:
                            case KType.KLINE_MINUTE4_REQ:
                            case KType.KLINE_MINUTE5_REQ:
                            case KType.KLINE_MINUTE6_REQ:
                                // The record's Time is turned into its decimal digit string. The
                                // label is characters 6–7, a colon, then characters 8–9. A Time
                                // with fewer than 10 digits makes Substring throw
                                // ArgumentOutOfRangeException.
                                string timeString = Convert.ToString(kLines[i].Time);
                                currentDateString = timeString.Substring(6, 2) + ":" + timeString.Substring(8, 2);
                                // The label is measured before drawing. The width is used both to
                                // centre the text on the tick and to decide how far apart labels
                                // must be.
                                currentDateSize = graphics.MeasureString(currentDateString, chartPanel.LabelFont);
                                // The first visible record always gets a 6-pixel tick below the
                                // work area and a centred label, and it sets counterDate. When the
                                // spacing test below runs on the same record, the distance is 0,
                                // so the label is not drawn twice.
                                if (i == firstVisibleRecordIndex - 1)
                                {
                                    counterDate = currentDate;
                                    graphics.DrawLine(chartPanel.AxisPen,
                                        new PointF(currentDate, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight),
                                        new PointF(currentDate, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    graphics.DrawString(currentDateString, chartPanel.LabelFont, chartPanel.LabelBrush,
                                        new PointF(currentDate - currentDateSize.Width / 2,
                                            chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                }
                                // A later record is labelled only when its x is more than one
                                // label width past the last label. With axisSpace 8 and a label 30
                                // px wide, 3 slots (24 px) is not enough but 4 slots (32 px) is,
                                // so about every fourth record gets a label.
                                if (currentDate - counterDate > currentDateSize.Width)
                                {
                                    counterDate = currentDate;
                                    graphics.DrawString(currentDateString, chartPanel.LabelFont, chartPanel.LabelBrush,
                                        new PointF(currentDate - currentDateSize.Width / 2,
                                            chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    graphics.DrawLine(chartPanel.AxisPen,
                                        new PointF(currentDate, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight),
                                        new PointF(currentDate, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                }
                                break;
                            case KType.DAY_KLINE_REQ:
                            case KType.WEEK_KLINE_REQ:
                            case KType.MONTH_KLINE_REQ:
                                // Day, week and month labels are the two characters at positions
                                // 4–5 of the Time digit string. Time needs at least 6 digits here.
                                currentDateString = Convert.ToString(kLines[i].Time).Substring(4, 2);
                                currentDateSize = graphics.MeasureString(currentDateString, chartPanel.LabelFont);
                                if (i == firstVisibleRecordIndex - 1)
                                {
                                    counterDate = currentDate;
                                    graphics.DrawLine(chartPanel.AxisPen,
                                        new PointF(currentDate, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight),
                                        new PointF(currentDate, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    graphics.DrawString(currentDateString, chartPanel.LabelFont, chartPanel.LabelBrush,
                                        new PointF(currentDate - currentDateSize.Width / 2,
                                            chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                }
                                // Besides the width spacing, a label is drawn only where
                                // IsFirstDayOfMonth(i, kLines) returns true. Even a wide gap
                                // produces no label on other records, so labels can be further
                                // apart than one label width.
                                if (currentDate - counterDate > currentDateSize.Width && IsFirstDayOfMonth(i, kLines))
                                {
                                    counterDate = currentDate;
                                    graphics.DrawString(currentDateString, chartPanel.LabelFont, chartPanel.LabelBrush,
                                        new PointF(currentDate - currentDateSize.Width / 2,
                                            chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                    graphics.DrawLine(chartPanel.AxisPen,
                                        new PointF(currentDate, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight),
                                        new PointF(currentDate, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight + 6));
                                }
                                break;
                        }
                    }
                    ////////////////////////////////////////

                    foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                    {
                        // The locals are reset for every series and record. Each branch below
                        // fills them either with raw prices, with superposed relative changes, or
                        // with values rescaled for another panel.
                        decimal openPrice = 0m;
                        decimal closePrice = 0m;
                        decimal highPrice = 0m;
                        decimal lowPrice = 0m;

                        #region 异常信息处理

                        //K线图价格数据为空，不画图
                        if (candleStickSeries.CandleStickPoints[i] == null)
                        {
                            // A null point means there is no price for this record in this series.
                            // The whole series is skipped for the record, including its cursor and
                            // its extreme-value marker.
                            continue;
                        }

                        #endregion

                        CandleStickPoint candleStickPoint = candleStickSeries.CandleStickPoints[i];

                        // Log scaling is applied only when the chart is not superposed, log mode
                        // is on, and the series is still in the panel it started in. Every other
                        // case, including series moved to another panel, goes to the linear branch
                        // at the else below.
                        if (!isSuperposedState && isLogCoordinate
                            && candleStickSeries.OriginalPanelName == candleStickSeries.CurrentPanelName)
                        {
                            #region 对数坐标

                            //异常信息处理
                            if (chartPanel.YMinValue <= 0m || chartPanel.YMaxValue == decimal.MaxValue)
                            {
                                // Log10 is undefined for zero or negative values, and
                                // decimal.MaxValue as the panel maximum is treated as "range not
                                // set". The series is therefore skipped for this record instead of
                                // being drawn at a meaningless height.
                                continue;
                            }

                            openPrice = candleStickPoint.OpenPrice;
                            closePrice = candleStickPoint.ClosePrice;
                            highPrice = candleStickPoint.HighPrice;
                            lowPrice = candleStickPoint.LowPrice;

                            if (isOrdinaryKLine)
                            {
                                //普通K线
                                if (openPrice <= closePrice)
                                {
                                    //涨
                                    float eachHeight = closePrice - openPrice != 0m
                                        ?
                                        Convert.ToSingle((Math.Log10(Convert.ToDouble(closePrice)) - Math.Log10(Convert.ToDouble(openPrice))) /
                                        (Math.Log10(Convert.ToDouble(chartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(chartPanel.YMinValue))) *
                                        chartPanel.WorkSpace.Height)
                                        : 1f;
                                    // The body height above is the share of the panel's log range
                                    // covered by the body, times the work-area height. With open
                                    // 10, close 11, min 10, max 20 and a height of 300:
                                    // log10(1.1)/log10(2) ≈ 0.1375, giving about 41 px. A flat
                                    // candle (open = close) gets 1 px so it stays visible.
                                    RectangleF rectangleTemp = new RectangleF
                                        (new PointF(currentDate - axisSpace / 4,
                                                LogCoordinateValueToPanelValue(chartPanel, closePrice)),
                                        new SizeF(axisSpace / 2, eachHeight));
                                    //绘制上下影线
                                    graphics.DrawLine(candleStickPoint.UpPen,
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, highPrice)),
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    // The wick is drawn from high to low first. The body fill then
                                    // covers the part of the wick inside the body, and the outline
                                    // is drawn last so the body edge stays crisp.
                                    graphics.FillRectangle(candleStickPoint.UpBrush, rectangleTemp);
                                    graphics.DrawRectangle(candleStickPoint.UpPen, rectangleTemp.X, rectangleTemp.Y, rectangleTemp.Width, rectangleTemp.Height);
                                }
                                else
                                {
                                    // This is the falling case. The height uses log(open) −
                                    // log(close), so the result is positive. The rectangle below
                                    // is anchored at open, which is the higher price here.
                                    float eachHeight = openPrice - closePrice != 0m
                                        ?
                                        Convert.ToSingle((Math.Log10(Convert.ToDouble(openPrice)) - Math.Log10(Convert.ToDouble(closePrice))) /
                                        (Math.Log10(Convert.ToDouble(chartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(chartPanel.YMinValue))) *
                                        chartPanel.WorkSpace.Height)
                                        : 1f;
                                    // The body is axisSpace/2 wide and starts axisSpace/4 left of
                                    // the slot centre, so it is centred on currentDate. With
                                    // axisSpace 8, it spans from centre − 2 to centre + 2.
                                    RectangleF rectangleTemp = new RectangleF
                                        (new PointF(currentDate - axisSpace / 4,
                                                LogCoordinateValueToPanelValue(chartPanel, openPrice)),
                                        new SizeF(axisSpace / 2, eachHeight));
                                    graphics.DrawLine(candleStickPoint.DownPen,
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, highPrice)),
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    graphics.FillRectangle(candleStickPoint.DownBrush, rectangleTemp);
                                    graphics.DrawRectangle(candleStickPoint.DownPen, rectangleTemp.X, rectangleTemp.Y, rectangleTemp.Width, rectangleTemp.Height);
                                }
                            }
                            else if (isAmericanKLine)
                            {
                                //美国线
                                if (openPrice <= closePrice)
                                {
                                    //涨
                                    graphics.DrawLine(candleStickPoint.UpPen,
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, highPrice)),
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    // In bar mode the open is a short tick to the left of the
                                    // high–low line, from a quarter slot left of centre to the
                                    // centre.
                                    graphics.DrawLine(candleStickPoint.UpPen,
                                        new PointF(currentDate - axisSpace / 4,
                                            LogCoordinateValueToPanelValue(chartPanel, openPrice)),
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, openPrice)));
                                    // The close is the mirror tick to the right of the centre. A
                                    // bar is therefore only the vertical line plus these two
                                    // ticks, and it has no body.
                                    graphics.DrawLine(candleStickPoint.UpPen,
                                        new PointF(currentDate + axisSpace / 4,
                                            LogCoordinateValueToPanelValue(chartPanel, closePrice)),
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, closePrice)));
                                }
                                else
                                {
                                    graphics.DrawLine(candleStickPoint.DownPen,
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, highPrice)),
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, lowPrice)));
                                    graphics.DrawLine(candleStickPoint.DownPen,
                                        new PointF(currentDate - axisSpace / 4,
                                            LogCoordinateValueToPanelValue(chartPanel, openPrice)),
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, openPrice)));
                                    graphics.DrawLine(candleStickPoint.DownPen,
                                        new PointF(currentDate + axisSpace / 4,
                                            LogCoordinateValueToPanelValue(chartPanel, closePrice)),
                                        new PointF(currentDate,
                                            LogCoordinateValueToPanelValue(chartPanel, closePrice)));
                                }
                            }
                            else
                            {
                                //收盘坐标图
                                if (i != firstVisibleRecordIndex - 1 && candleStickSeries.CandleStickPoints[i - 1] != null)
                                {
                                    // This is the close-price line mode. It joins the previous
                                    // record's close to this record's close. Nothing is drawn for
                                    // the first visible record, or when the previous point is
                                    // null, so a gap in the data breaks the line.
                                    CandleStickPoint previousStickPoint = candleStickSeries.CandleStickPoints[i - 1];
                                    // previousX is the centre of the previous slot and currentX
                                    // equals currentDate. With LeftSpace 50, axisSpace 8, first 11
                                    // and i = 13: previousX = 50 + 3·8 − 4 = 70, and currentX = 50
                                    // + 4·8 − 4 = 78, which matches currentDate.
                                    float previousX = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                    float currentX = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                    PointF previousPoint = new PointF(previousX, LogCoordinateValueToPanelValue(chartPanel, previousStickPoint.ClosePrice));
                                    PointF currentPoint = new PointF(currentX, LogCoordinateValueToPanelValue(chartPanel, closePrice));
                                    // The segment is drawn only if both end points lie inside the
                                    // work area. Otherwise it is skipped entirely, not clipped, so
                                    // a line leaving the visible range disappears for that record.
                                    if (previousPoint.Y <= chartPanel.WorkSpace.Bottom && previousPoint.Y >= chartPanel.WorkSpace.Top
                                        && currentPoint.Y <= chartPanel.WorkSpace.Bottom && currentPoint.Y >= chartPanel.WorkSpace.Top)
                                    {
                                        // Setting SmoothingMode changes the shared Graphics.
                                        // Everything drawn after the first segment, including the
                                        // rest of this call, is anti-aliased.
                                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                        graphics.DrawLine(candleStickPoint.DownPen,
                                            previousPoint, currentPoint);
                                    }
                                }
                            }

                            #region 被选中的K线要画上的光标

                            if (candleStickSeries.IsSelected)
                            {
                                // Selected series get a white marker every scale-th record, and
                                // scale is never below 2. For example, 120 visible records give
                                // 120/40 = 3, while 60 records give 1, which is raised to 2. The
                                // test uses the absolute index i, so markers stay on the same
                                // records while scrolling.
                                int scale = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;

                                //2、4、6……画光标，交替出现
                                if (i % scale == 0)
                                {
                                    // The marker is a 6×6 white square centred on the slot centre
                                    // at the close's y.
                                    RectangleF cursorRect =
                                        new RectangleF
                                        (
                                            new PointF(Convert.ToSingle(currentDate - 3),
                                            CoordinateValueToPanelValue(chartPanel, closePrice) - 3),
                                            new SizeF(6f, 6f)
                                        );
                                    graphics.FillRectangle(new SolidBrush(Color.White), cursorRect);
                                }
                            }

                            #endregion

                            #region 显示历史最高和最低值价格（不显示收线图极值）

                            // The high and low markers are skipped in close-line mode. Otherwise
                            // they are drawn only on the records whose indexes equal the series'
                            // IndexOfMax and IndexOfMin.
                            if (!isClosePriceLine)
                            {
                                if (i == candleStickSeries.IndexOfMax)
                                {
                                    #region 显示历史最高价左右选择

                                    // This is a thin dark-grey pen with an arrow cap at its end
                                    // point. Each line below ends at currentDate, so the arrow
                                    // points at the candle. The pen is disposed in the finally
                                    // block.
                                    Pen pen = new Pen(Color.DarkGray, 0.1f);
                                    try
                                    {
                                        float y = CoordinateValueToPanelValue(chartPanel, highPrice);
                                        pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                        // The label shows the point's stored HighPrice formatted
                                        // for the code type. The arrow's y comes from the local
                                        // highPrice.
                                        SizeF size = graphics.MeasureString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].HighPrice), markTipFont);

                                        // The label goes to the left when the record is at least
                                        // as close to the last visible index as to the first, so
                                        // it extends toward the middle of the chart. With first 11
                                        // and last 50: i = 30 gives 19 < 20, so the label goes
                                        // right; i = 31 gives 20 ≥ 19, so it goes left.
                                        if (Math.Abs(i - firstVisibleRecordIndex) >= Math.Abs(i - lastVisibleRecordIndex))
                                        {
                                            // The arrow runs 10 px from the left to the candle.
                                            // The text's right edge sits at the start of the arrow
                                            // and is vertically centred on the price.
                                            graphics.DrawLine(pen, new PointF(currentDate - 10, y), new PointF(currentDate, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].HighPrice),
                                                markTipFont, new SolidBrush(Color.DarkGray), new PointF(currentDate - 10 - size.Width, y - size.Height / 2));
                                        }
                                        else
                                        {
                                            // The arrow starts 10 px to the right, and the text
                                            // begins at that point.
                                            graphics.DrawLine(pen, new PointF(currentDate + 10, y), new PointF(currentDate, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].HighPrice),
                                                markTipFont, new SolidBrush(Color.DarkGray), new PointF(currentDate + 10, y - size.Height / 2));
                                        }
                                    }
                                    finally
                                    {
                                        if (pen != null)
                                            ((IDisposable)(pen)).Dispose();
                                    }

                                    #endregion
                                }
                                // The low-price marker follows the same layout as the high marker,
                                // using lowPrice and the stored LowPrice. One record can carry
                                // both markers when it is both the maximum and the minimum.
                                if (i == candleStickSeries.IndexOfMin)
                                {
                                    #region 显示历史最低价左右选择

                                    Pen pen = new Pen(Color.DarkGray, 0.1f);
                                    try
                                    {
                                        pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                        float y = CoordinateValueToPanelValue(chartPanel, lowPrice);
                                        SizeF size = graphics.MeasureString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].LowPrice), markTipFont);
                                        if (Math.Abs(i - firstVisibleRecordIndex) >= Math.Abs(i - lastVisibleRecordIndex))
                                        {
                                            graphics.DrawLine(pen, new PointF(currentDate - 10, y), new PointF(currentDate, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].LowPrice),
                                                markTipFont, new SolidBrush(Color.DarkGray), new PointF(currentDate - 10 - size.Width, y - size.Height / 2));
                                        }
                                        else
                                        {
                                            graphics.DrawLine(pen, new PointF(currentDate + 10, y), new PointF(currentDate, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].LowPrice),
                                                markTipFont, new SolidBrush(Color.DarkGray), new PointF(currentDate + 10, y - size.Height / 2));
                                        }
                                    }
                                    finally
                                    {
                                        if (pen != null)
                                            ((IDisposable)(pen)).Dispose();
                                    }
                                    #endregion
                                }
                            }

                            #endregion

                            #endregion
                        }
                        else
                        {
                            #region 增加左右价格坐标

                            // This is the linear branch. A series still in its own panel uses raw
                            // prices, or relative changes when the chart is superposed. A series
                            // moved into another panel is rescaled from its own visible range.
                            if (candleStickSeries.OriginalPanelName == candleStickSeries.CurrentPanelName)
                            {
                                if (!isSuperposedState)
                                {
                                    openPrice = candleStickPoint.OpenPrice;
                                    closePrice = candleStickPoint.ClosePrice;
                                    highPrice = candleStickPoint.HighPrice;
                                    lowPrice = candleStickPoint.LowPrice;
                                }
                                else
                                {
                                    // In superposed mode each price becomes its fractional change
                                    // from the open of the series' first visible non-null record.
                                    // With a base of 20 and a close of 22, the close becomes 0.1.
                                    // A zero base open makes the decimal division throw
                                    // DivideByZeroException.
                                    decimal basePrice = candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord].OpenPrice;
                                    openPrice = (candleStickPoint.OpenPrice - basePrice) / basePrice;
                                    closePrice = (candleStickPoint.ClosePrice - basePrice) / basePrice;
                                    highPrice = (candleStickPoint.HighPrice - basePrice) / basePrice;
                                    lowPrice = (candleStickPoint.LowPrice - basePrice) / basePrice;
                                }
                            }
                            else
                            {
                                // A superposed series is never drawn outside its own panel.
                                if (candleStickSeries.IsSuperposed)
                                {
                                    continue;
                                }

                                // All four prices are passed through ConvertedValueAtNewPanel with
                                // the series' own VisibleMaxValue and VisibleMinValue, so they can
                                // be plotted against this panel's axis.
                                openPrice = ConvertedValueAtNewPanel(candleStickPoint.OpenPrice,
                                    candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                                closePrice = ConvertedValueAtNewPanel(candleStickPoint.ClosePrice,
                                    candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                                highPrice = ConvertedValueAtNewPanel(candleStickPoint.HighPrice,
                                    candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                                lowPrice = ConvertedValueAtNewPanel(candleStickPoint.LowPrice,
                                    candleStickSeries.VisibleMaxValue, candleStickSeries.VisibleMinValue, chartPanel);
                            }
                            #endregion

                            if (isOrdinaryKLine)
                            {
                                //普通K线
                                if (openPrice <= closePrice)
                                {
                                    // The linear body height is the body's share of the panel's
                                    // value range times the work-area height. With open 10, close
                                    // 12, range 10–30 and a height of 200, this gives 2/20·200 =
                                    // 20 px. If YMaxValue equals YMinValue, the decimal division
                                    // throws.
                                    float eachHeight = closePrice - openPrice != 0m
                                                            ?
                                                            Convert.ToSingle((closePrice - openPrice) /
                                                            (chartPanel.YMaxValue - chartPanel.YMinValue) *
                                                            (decimal)chartPanel.WorkSpace.Height)
                                                            : 1f;
                                    // The rising body is anchored at the close's y, which is the
                                    // higher price, and extends downward by eachHeight.
                                    RectangleF rectangleTemp =
                                            new RectangleF(new PointF(currentDate - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)),
                                                    new SizeF(axisSpace / 2, eachHeight));

                                    // Normal series use the point's own up pen and brush.
                                    // Superposed series use a 0.1-wide pen in the series colour
                                    // for the wick and outline so they can be told apart, but they
                                    // keep the point's UpBrush for the fill.
                                    if (!candleStickSeries.IsSuperposed)
                                    {
                                        graphics.DrawLine(candleStickPoint.UpPen,
                                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, highPrice)),
                                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.FillRectangle(candleStickPoint.UpBrush, rectangleTemp);
                                        graphics.DrawRectangle(candleStickPoint.UpPen, rectangleTemp.X, rectangleTemp.Y, rectangleTemp.Width, rectangleTemp.Height);
                                    }
                                    else
                                    {
                                        graphics.DrawLine(
                                            new Pen(candleStickSeries.SeriesColor, 0.1f),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, highPrice)),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.FillRectangle(candleStickPoint.UpBrush, rectangleTemp);
                                        graphics.DrawRectangle(new Pen(candleStickSeries.SeriesColor, 0.1f), rectangleTemp.X, rectangleTemp.Y, rectangleTemp.Width, rectangleTemp.Height);
                                    }
                                }
                                else
                                {
                                    // This is the falling case of the linear body. The height uses
                                    // open − close, and the rectangle below starts at the open's
                                    // y.
                                    float eachHeight = openPrice - closePrice != 0m
                                                            ?
                                                            Convert.ToSingle((openPrice - closePrice) /
                                                            (chartPanel.YMaxValue - chartPanel.YMinValue) *
                                                            (decimal)chartPanel.WorkSpace.Height)
                                                            : 1f;
                                    RectangleF rectangleTemp = 
                                        new RectangleF(new PointF(currentDate - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, openPrice)),
                                                new SizeF(axisSpace / 2, eachHeight));
                                    // Unlike the log branch and the rising case, a normal falling
                                    // body here gets only a DownBrush fill, with no outline.
                                    if (!candleStickSeries.IsSuperposed)
                                    {
                                        graphics.DrawLine(
                                            candleStickPoint.DownPen,
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, highPrice)),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.FillRectangle(candleStickPoint.DownBrush, rectangleTemp);
                                    }
                                    else
                                    {
                                        graphics.DrawLine(
                                            new Pen(candleStickSeries.SeriesColor, 0.1f),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, highPrice)),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        // A superposed falling body is filled solid in the series
                                        // colour.
                                        graphics.FillRectangle(new SolidBrush(candleStickSeries.SeriesColor), rectangleTemp);
                                    }
                                }
                            }
                            else if (isAmericanKLine)
                            {
                                //美国线
                                if (!candleStickSeries.IsSuperposed)
                                {
                                    // Normal series in bar mode draw the same line-and-ticks bar
                                    // as the log branch, using linear y values.
                                    if (openPrice <= closePrice)
                                    {
                                        graphics.DrawLine(
                                            candleStickPoint.UpPen,
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, highPrice)),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.DrawLine(
                                            candleStickPoint.UpPen,
                                            new PointF(currentDate - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, openPrice)),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, openPrice)));
                                        graphics.DrawLine(
                                            candleStickPoint.UpPen,
                                            new PointF(currentDate + axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, closePrice)));
                                    }
                                    else
                                    {
                                        graphics.DrawLine(
                                            candleStickPoint.DownPen,
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, highPrice)),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.DrawLine(
                                            candleStickPoint.DownPen,
                                            new PointF(currentDate - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, openPrice)),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, openPrice)));
                                        graphics.DrawLine(
                                            candleStickPoint.DownPen,
                                            new PointF(currentDate + axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, closePrice)));
                                    }
                                }
                                else
                                {
                                    // In bar mode, superposed series are drawn as candle bodies,
                                    // not bars. The rising bodies are black with a series-colour
                                    // outline, and the falling bodies are solid series colour.
                                    if (openPrice <= closePrice)
                                    {
                                        // The same linear height formula as above is used,
                                        // including the 1 px minimum for a flat candle.
                                        float eachHeight = closePrice - openPrice != 0m
                                                            ?
                                                            Convert.ToSingle((closePrice - openPrice) /
                                                            (chartPanel.YMaxValue - chartPanel.YMinValue) *
                                                            (decimal)chartPanel.WorkSpace.Height)
                                                            : 1f;
                                        RectangleF rectangleTemp = new RectangleF(new PointF(currentDate - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, closePrice)),
                                                new SizeF(axisSpace / 2, eachHeight));
                                        graphics.DrawLine(
                                            new Pen(candleStickSeries.SeriesColor, 0.1f),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, highPrice)),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.FillRectangle(new SolidBrush(Color.Black), rectangleTemp);
                                        graphics.DrawRectangle(new Pen(candleStickSeries.SeriesColor, 0.1f), rectangleTemp.X, rectangleTemp.Y, rectangleTemp.Width, rectangleTemp.Height);
                                    }
                                    else
                                    {
                                        float eachHeight = openPrice - closePrice != 0m
                                                            ?
                                                            Convert.ToSingle((openPrice - closePrice) /
                                                            (chartPanel.YMaxValue - chartPanel.YMinValue) *
                                                            (decimal)chartPanel.WorkSpace.Height)
                                                            : 1f;
                                        RectangleF rectangleTemp =
                                            new RectangleF(new PointF(currentDate - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, openPrice)),
                                                    new SizeF(axisSpace / 2, eachHeight));
                                        graphics.DrawLine(
                                            new Pen(candleStickSeries.SeriesColor, 0.1f),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, highPrice)),
                                            new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, lowPrice)));
                                        graphics.FillRectangle(new SolidBrush(candleStickSeries.SeriesColor), rectangleTemp);
                                    }
                                }
                            }
                            else
                            {
                                //收盘坐标图
                                if (i != firstVisibleRecordIndex - 1 && candleStickSeries.CandleStickPoints[i - 1] != null)
                                {
                                    // The linear close-line segment uses the same slot-centre
                                    // geometry and the same inside-work-area rule as the log
                                    // version, but with linear y values.
                                    CandleStickPoint previousStickPoint = candleStickSeries.CandleStickPoints[i - 1];
                                    float previousX = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                    float currentX = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                    PointF previousPoint = new PointF(previousX, CoordinateValueToPanelValue(chartPanel, previousStickPoint.ClosePrice));
                                    PointF currentPoint = new PointF(currentX, CoordinateValueToPanelValue(chartPanel, closePrice));
                                    if (previousPoint.Y <= chartPanel.WorkSpace.Bottom && previousPoint.Y >= chartPanel.WorkSpace.Top
                                        && currentPoint.Y <= chartPanel.WorkSpace.Bottom && currentPoint.Y >= chartPanel.WorkSpace.Top)
                                    {
                                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                        graphics.DrawLine(candleStickPoint.DownPen,
                                            previousPoint, currentPoint);
                                    }
                                }
                            }

                            #region 被选中的K线要画上的光标

                            // The selected-series marker uses the same every-scale-th-record rule,
                            // centred on the close's y.
                            if (candleStickSeries.IsSelected)
                            {
                                int scale = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;

                                //2、4、6……画光标，交替出现
                                if (i % scale == 0)
                                {
                                    RectangleF cursorRect =
                                        new RectangleF(new PointF(Convert.ToSingle(currentDate - 3),
                                            CoordinateValueToPanelValue(chartPanel, closePrice) - 3), new SizeF(6f, 6f));
                                    graphics.FillRectangle(new SolidBrush(Color.White), cursorRect);
                                }
                            }

                            #endregion

                            #region 显示历史最高和最低值价格（不显示收线图极值）

                            // These are the linear-branch extreme markers. They use the same side
                            // choice and arrow layout as the log branch, with y values from
                            // CoordinateValueToPanelValue.
                            if (!isClosePriceLine)
                            {
                                if (i == candleStickSeries.IndexOfMax)
                                {
                                    #region 显示历史最高价左右选择

                                    Pen pen = new Pen(Color.DarkGray, 0.1f);
                                    try
                                    {
                                        float y = CoordinateValueToPanelValue(chartPanel, highPrice);
                                        pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                        SizeF size = graphics.MeasureString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].HighPrice), markTipFont);

                                        if (Math.Abs(i - firstVisibleRecordIndex) >= Math.Abs(i - lastVisibleRecordIndex))
                                        {
                                            graphics.DrawLine(pen, new PointF(currentDate - 10, y), new PointF(currentDate, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].HighPrice),
                                                markTipFont, new SolidBrush(Color.DarkGray), new PointF(currentDate - 10 - size.Width, y - size.Height / 2));
                                        }
                                        else
                                        {
                                            graphics.DrawLine(pen, new PointF(currentDate + 10, y), new PointF(currentDate, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].HighPrice),
                                                markTipFont, new SolidBrush(Color.DarkGray), new PointF(currentDate + 10, y - size.Height / 2));
                                        }
                                    }
                                    finally
                                    {
                                        if (pen != null)
                                            ((IDisposable)(pen)).Dispose();
                                    }

                                    #endregion
                                }
                                if (i == candleStickSeries.IndexOfMin)
                                {
                                    #region 显示历史最低价左右选择

                                    Pen pen = new Pen(Color.DarkGray, 0.1f);
                                    try
                                    {
                                        pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                                        float y = CoordinateValueToPanelValue(chartPanel, lowPrice);
                                        SizeF size = graphics.MeasureString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].LowPrice), markTipFont);
                                        if (Math.Abs(i - firstVisibleRecordIndex) >= Math.Abs(i - lastVisibleRecordIndex))
                                        {
                                            graphics.DrawLine(pen, new PointF(currentDate - 10, y), new PointF(currentDate, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].LowPrice),
                                                markTipFont, new SolidBrush(Color.DarkGray), new PointF(currentDate - 10 - size.Width, y - size.Height / 2));
                                        }
                                        else
                                        {
                                            graphics.DrawLine(pen, new PointF(currentDate + 10, y), new PointF(currentDate, y));
                                            graphics.DrawString(StockConstInfo.FormatDigitNumber(tmpCodeType, candleStickSeries.CandleStickPoints[i].LowPrice),
                                                markTipFont, new SolidBrush(Color.DarkGray), new PointF(currentDate + 10, y - size.Height / 2));
                                        }
                                    }
                                    finally
                                    {
                                        if (pen != null)
                                            ((IDisposable)(pen)).Dispose();
                                    }
                                    #endregion
                                }
                            }

                            #endregion

                        }
                    }

                    // Column series are drawn after all candle series for the same record. Within
                    // one record, columns therefore cover candles, and trend lines then cover
                    // both.
                    foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                    {
                        //K线图中画成交量(目前仅支持成交量非对数，其他线对数目前没有接口)
                        if (columnSeries.CurrentPanelName == "KLine"
                            && isLogCoordinate)
                        {
                            // This path is taken only when the column series sits in the "KLine"
                            // panel under log scaling. Its values are first rescaled from the
                            // series' own visible range, then mapped through the log transform.
                            ColumnPoint columnPoint = columnSeries.ColumnPoints[i];
                            decimal evalueValue = ConvertedValueAtNewPanel(columnPoint.Data,
                                columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);
                            // The column base is the rescaled zero, not the panel bottom. Each
                            // rectangle spans from the value's y to this base's y.
                            decimal zeroValue = ConvertedValueAtNewPanel(0m,
                                columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);
                            if (columnSeries.IsRectangle)
                            {
                                RectangleF rectangle = new RectangleF(
                                    new PointF(currentDate - axisSpace / 4, LogCoordinateValueToPanelValue(chartPanel, evalueValue)),
                                    new SizeF(axisSpace / 2, LogCoordinateValueToPanelValue(chartPanel, zeroValue) - LogCoordinateValueToPanelValue(chartPanel, evalueValue)));
                                // The colour follows the related candle for the same index: up
                                // styling when close ≥ open, so flat candles count as up.
                                CandleStickPoint candleStickPoint = columnSeries.RelatedCandleStickSeries.CandleStickPoints[i];
                                if (candleStickPoint.ClosePrice >= candleStickPoint.OpenPrice)
                                {
                                    graphics.FillRectangle(columnPoint.UpBrush, rectangle);
                                    graphics.DrawRectangle(columnPoint.UpPen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                                }
                                else
                                {
                                    graphics.FillRectangle(columnPoint.DownBrush, rectangle);
                                }
                            }
                            else
                            {
                                // Non-rectangle columns are thin lines from the base to the value:
                                // red for data above zero, and green for zero or negative data.
                                if (columnPoint.Data > 0m)
                                {
                                    graphics.DrawLine(new Pen(Color.Red, 0.1f),
                                    new PointF(currentDate, LogCoordinateValueToPanelValue(chartPanel, zeroValue)),
                                    new PointF(currentDate, LogCoordinateValueToPanelValue(chartPanel, evalueValue)));
                                }
                                else
                                {
                                    graphics.DrawLine(new Pen(Color.Green, 0.1f),
                                    new PointF(currentDate, LogCoordinateValueToPanelValue(chartPanel, zeroValue)),
                                    new PointF(currentDate, LogCoordinateValueToPanelValue(chartPanel, evalueValue)));
                                }
                            }

                            #region 被选中的数据列要画上的光标

                            if (columnSeries.IsSelected)
                            {
                                // The selected-column marker uses the same spacing rule as
                                // candles, centred on the value's log-scaled y. The x is truncated
                                // to a whole pixel by the int cast.
                                int scale = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;

                                //2、4、6……划光标，交替出现
                                if (i % scale == 0)
                                {
                                    float currentY = LogCoordinateValueToPanelValue(chartPanel, evalueValue);
                                    RectangleF cursorRect =
                                        new RectangleF((int)currentDate - 3, currentY - 3, 6f, 6f);
                                    graphics.FillRectangle(new SolidBrush(Color.White), cursorRect);
                                }
                            }

                            #endregion
                        }
                        else
                        {
                            // These are linear-scale columns. The same-panel case distinguishes
                            // the "Vol" column from other columns, and moved columns are rescaled
                            // the same way as the log path.
                            ColumnPoint columnPoint = columnSeries.ColumnPoints[i];
                            if (columnSeries.CurrentPanelName == columnSeries.OriginalPanelName)
                            {
                                if (columnSeries.ColumnName == "Vol")
                                {
                                    RectangleF rectangle = new RectangleF();
                                    // For code types whose hex string starts with "1" and ends
                                    // with "0", volume is divided by 10^4 before plotting. With
                                    // 250000 as Data, for example, the bar is plotted at 25. The
                                    // cursor and the "Volume" trend lines repeat the same test, so
                                    // they stay aligned with these bars.
                                    if (tmpCodeType.StartsWith("1") && tmpCodeType.Substring(tmpCodeType.Length - 1, 1) == "0")
                                    {
                                        rectangle = new RectangleF(
                                        new PointF(currentDate - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, columnPoint.Data / Convert.ToDecimal(Math.Pow(10, 4)))),
                                        new SizeF(axisSpace / 2, CoordinateValueToPanelValue(chartPanel, 0m) - CoordinateValueToPanelValue(chartPanel, columnPoint.Data / Convert.ToDecimal(Math.Pow(10, 4)))));
                                    }
                                    else
                                    {
                                        rectangle = new RectangleF(
                                            new PointF(currentDate - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, columnPoint.Data)),
                                            new SizeF(axisSpace / 2, CoordinateValueToPanelValue(chartPanel, 0m) - CoordinateValueToPanelValue(chartPanel, columnPoint.Data)));
                                    }
                                    // Volume bars take their colour from the related candle at the
                                    // same index.
                                    CandleStickPoint candleStickPoint
                                        = columnSeries.RelatedCandleStickSeries.CandleStickPoints[i];
                                    if (candleStickPoint.ClosePrice >= candleStickPoint.OpenPrice)
                                    {
                                        graphics.FillRectangle(columnPoint.UpBrush, rectangle);
                                        graphics.DrawRectangle(columnPoint.UpPen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                                    }
                                    else
                                    {
                                        graphics.FillRectangle(columnPoint.DownBrush, rectangle);
                                    }
                                }
                                else
                                {
                                    // Other same-panel columns are drawn as red or green lines
                                    // from the zero line to the value.
                                    if (columnPoint.Data > 0m)
                                    {
                                        graphics.DrawLine(new Pen(Color.Red, 0.1f),
                                        new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, 0m)),
                                        new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, columnPoint.Data)));
                                    }
                                    else
                                    {
                                        graphics.DrawLine(new Pen(Color.Green, 0.1f),
                                        new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, 0m)),
                                        new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, columnPoint.Data)));
                                    }
                                }
                            }
                            else
                            {
                                // A column moved to another panel is rescaled from its own visible
                                // range, along with a rescaled zero as its base. IsRectangle then
                                // chooses between bars and lines.
                                decimal value = ConvertedValueAtNewPanel(columnPoint.Data,
                                                columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);
                                decimal zeroValue = ConvertedValueAtNewPanel(0m,
                                                columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel);
                                if (columnSeries.IsRectangle)
                                {
                                    RectangleF rectangle = new RectangleF
                                        (new PointF(currentDate - axisSpace / 4, CoordinateValueToPanelValue(chartPanel, value)),
                                        new SizeF(axisSpace / 2, CoordinateValueToPanelValue(chartPanel, zeroValue) - CoordinateValueToPanelValue(chartPanel, value)));
                                    CandleStickPoint candleStickPoint = columnSeries.RelatedCandleStickSeries.CandleStickPoints[i];
                                    if (candleStickPoint.ClosePrice >= candleStickPoint.OpenPrice)
                                    {
                                        graphics.FillRectangle(columnPoint.UpBrush, rectangle);
                                        graphics.DrawRectangle(columnPoint.UpPen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                                    }
                                    else
                                    {
                                        graphics.FillRectangle(columnPoint.DownBrush, rectangle);
                                    }
                                }
                                else
                                {
                                    if (columnPoint.Data > 0m)
                                    {
                                        graphics.DrawLine(new Pen(Color.Red, 0.1f),
                                        new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, zeroValue)),
                                        new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, value)));
                                    }
                                    else
                                    {
                                        graphics.DrawLine(new Pen(Color.Green, 0.1f),
                                        new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, zeroValue)),
                                        new PointF(currentDate, CoordinateValueToPanelValue(chartPanel, value)));
                                    }
                                }
                            }
                            // The cursor's y is recomputed with the same scaling as the branch
                            // that drew the column: the 10^4 rule for "Vol", raw values for other
                            // same-panel columns, and rescaled values for moved ones.
                            if (columnSeries.IsSelected)
                            {
                                int scale = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;

                                //2、4、6……划光标，交替出现
                                if (i % scale == 0)
                                {
                                    float currentY;
                                    if (columnSeries.ColumnName == "Vol"
                                        && columnSeries.CurrentPanelName == columnSeries.OriginalPanelName)
                                    {
                                        if (tmpCodeType.StartsWith("1") && tmpCodeType.Substring(tmpCodeType.Length - 1, 1) == "0")
                                        {
                                            currentY = CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                        }
                                        else
                                        {
                                            currentY = CoordinateValueToPanelValue(chartPanel, columnSeries.ColumnPoints[i].Data);
                                        }
                                    }
                                    else if (columnSeries.CurrentPanelName == columnSeries.OriginalPanelName)
                                    {
                                        currentY = CoordinateValueToPanelValue(chartPanel,
                                            columnSeries.ColumnPoints[i].Data);
                                    }
                                    else
                                    {
                                        currentY = CoordinateValueToPanelValue(chartPanel,
                                            ConvertedValueAtNewPanel(columnSeries.ColumnPoints[i].Data, columnSeries.VisibleMaxValue, columnSeries.VisibleMinValue, chartPanel));
                                    }

                                    // The x is truncated to whole pixels before the 6×6 square is
                                    // centred.
                                    RectangleF cursorRect =
                                        new RectangleF((int)currentDate - 3, currentY - 3, 6f, 6f);
                                    graphics.FillRectangle(new SolidBrush(Color.White), cursorRect);
                                }
                            }
                        }
                    }

                    // Trend lines are drawn last for each record. Each segment joins the previous
                    // record to the current one.
                    foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                    {
                        TrendLinePoint trendLinePoint = trendLineSeries.TrendLinePoints[i];
                        // decimal.MinValue marks a missing value. A segment needs both ends
                        // present and is never drawn for the first visible record, so the
                        // selection marker is also never drawn there.
                        if (i != firstVisibleRecordIndex - 1 && trendLinePoint.Data != decimal.MinValue
                            && trendLineSeries.TrendLinePoints[i - 1].Data != decimal.MinValue)
                        {
                            float previousY = 0f;
                            float currentY = 0f;

                            // The log mapping is used only for trend lines in the "KLine" panel
                            // while log scaling is on.
                            if (trendLineSeries.CurrentPanelName == "KLine"
                            && isLogCoordinate)
                            {
                                if (trendLineSeries.OriginalPanelName == trendLineSeries.CurrentPanelName)
                                {
                                    // A line still in its own panel is log-mapped from its raw
                                    // data.
                                    previousY = LogCoordinateValueToPanelValue
                                        (chartPanel, trendLineSeries.TrendLinePoints[i - 1].Data);
                                    currentY = LogCoordinateValueToPanelValue(chartPanel, trendLinePoint.Data);
                                }
                                else
                                {
                                    // A line moved into "KLine" is first rescaled from its own
                                    // visible range and then log-mapped.
                                    previousY = LogCoordinateValueToPanelValue(chartPanel,
                                        ConvertedValueAtNewPanel(trendLineSeries.TrendLinePoints[i - 1].Data,
                                        trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel));
                                    currentY = LogCoordinateValueToPanelValue(chartPanel,
                                         ConvertedValueAtNewPanel(trendLinePoint.Data,
                                        trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel));
                                }
                                // These are the same slot centres as the candle close line:
                                // previousX is one axisSpace left of currentX, and currentX equals
                                // currentDate.
                                float previousX = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                float currentX = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                PointF previousPoint = new PointF(previousX, previousY);
                                PointF currentPoint = new PointF(currentX, currentY);
                                // The segment is skipped whenever either end leaves the work area
                                // vertically.
                                if (previousPoint.Y <= chartPanel.WorkSpace.Bottom && previousPoint.Y >= chartPanel.WorkSpace.Top
                                    && currentPoint.Y <= chartPanel.WorkSpace.Bottom && currentPoint.Y >= chartPanel.WorkSpace.Top)
                                {
                                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                    graphics.DrawLine(trendLineSeries.LinePen,
                                        previousPoint, currentPoint);
                                }

                                #region 被选中的走势线要画上的光标

                                // The marker here sits outside the work-area check. It is still
                                // drawn at currentY when the segment was skipped for being out of
                                // range.
                                if (trendLineSeries.IsSelected)
                                {
                                    int scale = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;

                                    //2、4、6……划光标，交替出现
                                    if (i % scale == 0)
                                    {
                                        RectangleF cursorRect =
                                            new RectangleF
                                            (
                                                new PointF(currentDate - 3, currentY - 3),
                                                new SizeF(6f, 6f)
                                            );
                                        graphics.FillRectangle(new SolidBrush(Color.White), cursorRect);
                                    }
                                }

                                #endregion
                            }
                            else
                            {
                                // This is the linear case for a trend line in its own panel. The y
                                // mapping is chosen by panel and chart state.
                                if (trendLineSeries.OriginalPanelName == trendLineSeries.CurrentPanelName)
                                {
                                    // Trend lines in the "Volume" panel use the same code-type
                                    // test and 10^4 divisor as the volume bars.
                                    if (trendLineSeries.CurrentPanelName == "Volume"
                                        && (tmpCodeType.StartsWith("1") && tmpCodeType.Substring(tmpCodeType.Length - 1, 1) == "0"))
                                    {
                                        previousY = CoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[i - 1].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                        currentY = CoordinateValueToPanelValue(chartPanel, trendLineSeries.TrendLinePoints[i].Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                    }
                                    else if (isSuperposedState && trendLineSeries.CurrentPanelName == "KLine")
                                    {
                                        // When superposed, KLine-panel trend lines are shown as
                                        // fractional change from the open of kLines at the first
                                        // visible record. Candle series instead use their own
                                        // first visible non-null record. A zero open makes the
                                        // division throw.
                                        decimal basePrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;

                                        previousY = CoordinateValueToPanelValue(chartPanel,
                                             (trendLineSeries.TrendLinePoints[i - 1].Data - basePrice) / basePrice);
                                        currentY = CoordinateValueToPanelValue(chartPanel,
                                             (trendLineSeries.TrendLinePoints[i].Data - basePrice) / basePrice);
                                    }
                                    else
                                    {
                                        //走势线与K线在同一个Panel中，这时取当前panel的价格数据（trendLinePoint.Data)和
                                        //分析图的最大值与最小值进行换算，然后转换成当前panel的相应面积
                                        previousY = CoordinateValueToPanelValue(chartPanel,
                                            trendLineSeries.TrendLinePoints[i - 1].Data);
                                        currentY = CoordinateValueToPanelValue(chartPanel,
                                            trendLineSeries.TrendLinePoints[i].Data);
                                    }
                                    // The segment geometry and the inside-work-area rule are the
                                    // same as in the log path.
                                    float previousX = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                    float currentX = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                    PointF previousPoint = new PointF(previousX, previousY);
                                    PointF currentPoint = new PointF(currentX, currentY);
                                    if (previousPoint.Y <= chartPanel.WorkSpace.Bottom && previousPoint.Y >= chartPanel.WorkSpace.Top
                                        && currentPoint.Y <= chartPanel.WorkSpace.Bottom && currentPoint.Y >= chartPanel.WorkSpace.Top)
                                    {
                                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                        graphics.DrawLine(trendLineSeries.LinePen,
                                            previousPoint, currentPoint);
                                    }

                                    #region 被选中的走势线要画上的光标

                                    // The marker is drawn at the already computed currentY. Its x
                                    // is truncated to whole pixels.
                                    if (trendLineSeries.IsSelected)
                                    {
                                        int scale = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;

                                        //2、4、6……划光标，交替出现
                                        if (i % scale == 0)
                                        {
                                            RectangleF cursorRect =
                                                new RectangleF
                                                (
                                                    new PointF((int)currentDate - 3, currentY - 3),
                                                    new SizeF(6f, 6f)
                                                );
                                            graphics.FillRectangle(new SolidBrush(Color.White), cursorRect);
                                        }
                                    }

                                    #endregion
                                }
                                else
                                {
                                    // A trend line moved into another panel has both end values
                                    // rescaled from its own visible range before the linear
                                    // mapping.
                                    decimal convertedPreviousValue = ConvertedValueAtNewPanel(trendLineSeries.TrendLinePoints[i - 1].Data,
                                       trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel);
                                    decimal convertedCuurrentValue = ConvertedValueAtNewPanel(trendLineSeries.TrendLinePoints[i].Data,
                                        trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel);
                                    previousY = CoordinateValueToPanelValue(chartPanel, convertedPreviousValue);
                                    currentY = CoordinateValueToPanelValue(chartPanel, convertedCuurrentValue);

                                    float previousX = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 1) * axisSpace - axisSpace / 2);
                                    float currentX = Convert.ToSingle(chartPanel.LeftSpace + (i - firstVisibleRecordIndex + 2) * axisSpace - axisSpace / 2);
                                    PointF previousPoint = new PointF(previousX, previousY);
                                    PointF currentPoint = new PointF(currentX, currentY);
                                    if (previousPoint.Y <= chartPanel.WorkSpace.Bottom && previousPoint.Y >= chartPanel.WorkSpace.Top
                                        && currentPoint.Y <= chartPanel.WorkSpace.Bottom && currentPoint.Y >= chartPanel.WorkSpace.Top)
                                    {
                                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                        graphics.DrawLine(trendLineSeries.LinePen,
                                            previousPoint, currentPoint);
                                    }

                                    #region 被选中的走势线要画上的光标

                                    // The marker again uses the every-scale-th-record rule.
                                    if (trendLineSeries.IsSelected)
                                    {
                                        int scale = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;

                                        //2、4、6……划光标，交替出现
                                        if (i % scale == 0)
                                        {
                                            // The current value is rescaled the same way as
                                            // convertedCuurrentValue, so the marker lands on the
                                            // segment's right end.
                                            decimal convertedValue = ConvertedValueAtNewPanel(trendLineSeries.TrendLinePoints[i].Data,
                                                trendLineSeries.VisibleMaxValue, trendLineSeries.VisibleMinValue, chartPanel);
                                            float panelY = CoordinateValueToPanelValue(chartPanel, convertedValue);
                                            RectangleF cursorRect =
                                                new RectangleF
                                                (
                                                    new PointF((int)currentDate - 3, panelY - 3),
                                                    new SizeF(6f, 6f)
                                                );
                                            graphics.FillRectangle(new SolidBrush(Color.White), cursorRect);
                                        }
                                    }

                                    #endregion
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    #endregion

}
