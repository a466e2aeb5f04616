/*
 * Rebuilds and paints the candlestick chart and its indicator panels for a stock. When an older
 * batch of bars arrives, AsynKLineNext_Success puts it in front of the loaded bars and refills the
 * parallel lists kLines, times, closePrices and tradeVolumes. It then re-creates every panel's
 * series, shifts the visible window so the same bars stay on screen, and calls DrawKLineChart.
 * DrawKLineChart paints one frame off-screen under the aw lock, in a fixed layer order: panel
 * borders (DrawBackgroud), the Y axes with ticks, labels and grid lines (DrawAxis), and then
 * series, tips and overlays. The axes follow one of three scales for the KLine panel: ordinary,
 * percentage or logarithmic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Communication;
using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    public partial class KLineChart : ChartElement.QuoteChart
    {
        #region 异步请求在成功后的回调
        /// <summary>
        /// 异步请求K线图历史数据在成功后的回调
        /// </summary>
        private void AsynKLineNext_Success(List<Kline> Send)
        {
            // The caller's list is used directly, so the bars appended below extend that same list
            // object.
            List<Kline> klines = Send;
            // The history is merged only for bar periods whose enum value is at or below the
            // 60-minute period; any other period leaves the chart unchanged. A null or empty batch
            // does the same.
            if (currentKType <= RequestNo.H5SDK_ENUM_PEROID_60MIN)
            {
                if (klines != null && klines.Count > 0)
                {
                    // This is the number of fetched bars, which now sit in front of the old ones.
                    // It is used below to shift the visible window. For example, with 100 fetched
                    // bars, first index 1 becomes 1 + 100 - 1 = 100.
                    int recordPointIndex = klines.Count; //记录当前线与历史数据的节点
                    // The bars already loaded go after the fetched batch, so the fetched bars are
                    // placed as the earlier history.
                    for (int index = 0; index < kLines.Count; index++)
                    {
                        klines.Add(kLines[index]);
                    }
                    // All four lists are cleared and refilled together so they stay parallel:
                    // index i in kLines, times, closePrices and tradeVolumes describes the same
                    // bar.
                    kLines.Clear();
                    times.Clear();
                    closePrices.Clear();
                    tradeVolumes.Clear();
                    // Records the period whose bars the buffers now hold.
                    preKType = currentKType;
                    int klinesCount = klines.Count;
                    for (int iRecord = 0; iRecord < klinesCount; iRecord++)
                    {
                        Kline kLine = klines[iRecord];
                        // A null bar is dropped from all four lists, so those lists can end up
                        // shorter than klines.
                        if (kLine == null)
                        {
                            continue;
                        }
                        kLines.Add(kLine);
                        times.Add(kLine.Time);
                        closePrices.Add(kLine.ClosePrice);
                        tradeVolumes.Add(kLine.TotalVolume);
                        // Only the last element sets the trading date. If that last element is
                        // null, currentTradingTime keeps its previous value.
                        if (iRecord == klinesCount - 1)
                        {
                            currentTradingTime = TradingDate(kLine.Time);
                        }
                    }
                    // One colour counter runs across all panels and is never reset. Each MA, MAVOL
                    // or trend line takes the next index into its own panel's ColorCollection, so
                    // later panels start further along in their collections.
                    int colorCount = 0;
                    foreach (ChartPanel tempChartPanel in chartPanels.Values)
                    {
                        // The indicator menu panel holds no data series and keeps its contents.
                        if (tempChartPanel.PanelName == "IndicatorMenu")
                        {
                            continue;
                        }
                        else
                        {
                            // Each data panel's series lists are emptied before they are rebuilt
                            // from the refreshed buffers, so series are not added twice.
                            tempChartPanel.CandleStickSeriesList.Clear();
                            tempChartPanel.ColumnSeriesList.Clear();
                            tempChartPanel.TrendLineSeriesList.Clear();
                        }

                        switch (tempChartPanel.PanelName)
                        {
                            case "KLine":
                                // The KLine panel gets the candles plus one simple moving average
                                // of close prices for each configured period. Each average is
                                // named "MA" plus its period.
                                AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                                foreach (int periodTemp in tempChartPanel.Periods)
                                {
                                    AddSimpleMovingAverageTrendLine("KLine", "MA" + Convert.ToString(periodTemp), closePrices,
                                        new Pen(tempChartPanel.ColorCollection[colorCount++], 0.1f), periodTemp);
                                }
                                break;
                            case "Volume":
                                // The volume columns are built from tradeVolumes and times. They
                                // are then linked to the candlestick series on the KLine panel, so
                                // that panel must exist in chartPanels under the key "KLine".
                                ColumnSeries columnSeries = AddColumnSeries("Volume", "Vol", tradeVolumes, times, true);
                                columnSeries.RelatedCandleStickSeries = chartPanels["KLine"].FindCandleStickSeries("KLine");
                                foreach (int periodTemp in tempChartPanel.Periods)
                                {
                                    // Volume averages are named "MAVOL" plus the period and take
                                    // their colours from the same shared counter.
                                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL" + Convert.ToString(periodTemp), tradeVolumes,
                                        new Pen(tempChartPanel.ColorCollection[colorCount++], 0.1f), periodTemp);
                                }
                                break;
                            default:
                                // Every other panel is treated as an indicator. Its line layout is
                                // read from the IndicatorIntroduction row whose Name equals the
                                // panel name, with single quotes doubled inside the SQL literal.
                                SQLiteDataHandler handler = new SQLiteDataHandler("Quotation.db3", "DATABASE_PASSWORD");
                                string sqlString = "Select * From IndicatorIntroduction Where Name = '" + (tempChartPanel.PanelName ?? string.Empty).Replace("'", "''") + "'";
                                DataRow indicatorInfo = handler.ExecuteDataRow(sqlString);
                                // LineName and LineCategory are '/'-separated lists matched by
                                // position. For example, "A/B" with "Trend/Column" gives a trend
                                // line A and a column series B.
                                string[] lineNames = Convert.ToString(indicatorInfo["LineName"]).Split(new char[] { '/' });
                                string[] lineCategories = Convert.ToString(indicatorInfo["LineCategory"]).Split(new char[] { '/' });
                                // The calculation is found by reflection: a non-public instance
                                // method named "Calculate" followed by the panel name. It is
                                // invoked with kLines as the first argument and then each period
                                // in the panel's Periods order.
                                MethodInfo calculate = this.GetType().GetMethod("Calculate" + tempChartPanel.PanelName, BindingFlags.NonPublic | BindingFlags.Instance);
                                List<object> parameterCollection = new List<object>();
                                parameterCollection.Add(kLines);
                                foreach (int periodTemp in tempChartPanel.Periods)
                                {
                                    parameterCollection.Add(periodTemp);
                                }
                                // The calculation result is expected to be an array of decimal
                                // lists with one entry per line name, indexed the same way as
                                // lineNames.
                                List<decimal>[] lineValues = calculate.Invoke(this, parameterCollection.ToArray()) as List<decimal>[];
                                for (int lineIndex = 0; lineIndex < lineNames.Length; lineIndex++)
                                {
                                    // A category other than Trend, Column or Aid adds no series
                                    // for that line.
                                    switch (lineCategories[lineIndex])
                                    {
                                        case "Trend":
                                            // A trend line is added only while the panel still has
                                            // an unused colour at the shared counter. Otherwise
                                            // that line is skipped.
                                            if (tempChartPanel.ColorCollection.Count() > colorCount)
                                            {
                                                tempChartPanel.AddTrendLineSeries(lineNames[lineIndex], lineValues[lineIndex], times,
                                                    new Pen(tempChartPanel.ColorCollection[colorCount++], 0.1f));
                                            }
                                            break;
                                        case "Column":
                                            tempChartPanel.AddColumnSeries(lineNames[lineIndex], lineValues[lineIndex], times, false);
                                            break;
                                        case "Aid":
                                            // Aid lines are drawn dashed in white and do not use
                                            // up a colour from the panel's collection.
                                            Pen dashPen = new Pen(Color.White, 0.1f);
                                            dashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                            tempChartPanel.AddTrendLineSeries(lineNames[lineIndex], lineValues[lineIndex], times, dashPen);
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                    // Both ends of the visible window move right by the fetched count minus one,
                    // so the window lands on the bars that were shown before the merge.
                    firstVisibleRecordIndex = firstVisibleRecordIndex + recordPointIndex - 1;
                    lastVisibleRecordIndex = lastVisibleRecordIndex + recordPointIndex - 1;
                    // The crosshair is reset to the first visible bar.
                    crossCurveIndex = firstVisibleRecordIndex;
                    // The Y ranges are recomputed for the new window before the frame is painted,
                    // because DrawAxis reads YMinValue and YMaxValue.
                    SetVisiblePanelMaxAndMin();
                    DrawKLineChart();
                }
            }
        }

        /// <summary>
        /// 异步请求K线图历史数据在成功后的回调
        /// </summary>
        private void AsynKLineVolum_Success(List<Kline> Send)
        {
            // Reads the most recent bar of a one-off fetch and stores nothing else. A null or
            // empty list leaves the current figures unchanged.
            List<Kline> klines = Send;
            if (klines != null && klines.Count > 0)
            {
                int recordPointIndex = klines.Count;
                // The last bar in the list gives the current total volume, and its AvgPrice is
                // stored as currentTurnover.
                currentVolume = klines[recordPointIndex - 1].TotalVolume;
                currentTurnover = klines[recordPointIndex - 1].AvgPrice;
            }
        }
        #endregion

        /// <summary>
        /// 初始化AddIns_Global_View.SimpleQuoteData对象
        /// </summary>
        private AddIns_Global_View.SimpleQuoteData getSimpleQuote(AddIns_Global_View.QuoteData quote)
        {
            // Copies a pushed quote into the compact quote object field by field, with no other
            // conversion than the one below.
            AddIns_Global_View.SimpleQuoteData simpleQuote = new AddIns_Global_View.SimpleQuoteData();
            simpleQuote.StockID = quote.StockID;
            simpleQuote.LastPrice = quote.last;
            simpleQuote.Hand = quote.sharesPerHand;
            // The pushed volume is in hands; the bars are in shares, so it is converted using the lot size.
            simpleQuote.Volume = quote.vol * quote.sharesPerHand;
            simpleQuote.turnover = quote.turnover;
            simpleQuote.CurrentMinute = quote.mins;
            simpleQuote.HighPrice = quote.high;
            simpleQuote.LowPrice = quote.low;
            simpleQuote.OpenPrice = quote.open;
            // Amount and turnover both receive the quote's turnover value.
            simpleQuote.Amount = quote.turnover;
            return simpleQuote;
        }

        #region 画图
        /// <summary>
        /// 画图区
        /// </summary>
        private void DrawKLineChart()
        {
            // The aw lock keeps two calls from painting into the buffer at the same time.
            lock (aw)
            {
                BufferedGraphics freshGraphic = null;
                try
                {
                    BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                    // The frame is painted off-screen in a buffer over the whole client area. Only
                    // Render at the end copies it onto _graphics, so the control never shows a
                    // half-painted frame.
                    freshGraphic = currentContext.Allocate(this._graphics, this.ClientRectangle);
                    Graphics graphics = freshGraphic.Graphics;
                    // The background is reset to dark gray (RGB 18, 18, 18) on every paint, and
                    // the buffer is cleared to that colour.
                    this.BackColor = Color.FromArgb(18, 18, 18);
                    graphics.Clear(this.BackColor);

                    // The order matters because each layer paints over the ones before it. Borders
                    // and axes go first, then series, tips and the crosshair, and the indicator
                    // menu and annotations go on top.
                    DrawBackgroud(graphics);
                    DrawAxis(graphics);
                    DrawSeries(graphics);
                    DrawAxisTip(graphics);
                    DrawTitle(graphics);
                    DrawCrossCurve(graphics);
                    DrawIndicatorMenuPanel(graphics);

                    DrawSeriesTip(graphics);

                    DrawLeftAnnotation(graphics);

                    freshGraphic.Render();
                }
                catch (Exception exception)
                {
                    // Any drawing exception is logged, and the frame is dropped without calling
                    // Render. The screen keeps its previous image.
                    AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(string.Format("K线画线异常：,({0})", exception.ToString()));
                }
                finally
                {
                    // The buffer is released whether or not painting succeeded. It is null only if
                    // Allocate itself failed.
                    if (freshGraphic != null)
                    {
                        freshGraphic.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 画背景
        /// </summary>
        /// <param name="graphics">引用的Graphics</param>
        private void DrawBackgroud(Graphics graphics)
        {
            // Draws the border of each panel's work area. The height stops above the strip
            // reserved for X-axis tips, and the width is reduced by one pixel so the right edge
            // stays inside WorkSpace.
            foreach (ChartPanel chartPanel in this.chartPanels.Values)
            {
                // With a single panel, that panel always gets a border.
                if (chartPanels.Count < 2)
                {
                    Rectangle rectangle = new Rectangle(new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top), new Size(chartPanel.WorkSpace.Width - 1, chartPanel.RectPanel.Height - chartPanel.XAxisTipHeight));
                    graphics.DrawRectangle(chartPanel.PanelBorderPen, rectangle);
                }
                else
                {
                    // With two or more panels, the panel whose PanelID equals Count - 1 gets no
                    // border. For example, with 3 panels the panel with ID 2 is skipped.
                    if (chartPanel.PanelID == chartPanels.Count - 1)
                    {
                        continue;
                    }
                    Rectangle rectangle = new Rectangle(new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top), new Size(chartPanel.WorkSpace.Width - 1, chartPanel.RectPanel.Height - chartPanel.XAxisTipHeight));
                    graphics.DrawRectangle(chartPanel.PanelBorderPen, rectangle);
                }
            }
        }

        /// <summary>
        /// 画特定panel背景
        /// </summary>
        /// <param name="graphics">引用的Graphics</param>
        /// <param name="chartPanel">特定的panel</param>
        private void DrawBackgroud(Graphics graphics, ChartPanel chartPanel)
        {
            // Draws the border of one panel only. Here the cut-off is two panels or fewer, so with
            // exactly two panels both get a border, while the version above skips the one with ID
            // 1.
            if (chartPanels.Count <= 2)
            {
                Rectangle rectangle = new Rectangle(new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top), new Size(chartPanel.WorkSpace.Width - 1, chartPanel.RectPanel.Height - chartPanel.XAxisTipHeight));
                graphics.DrawRectangle(chartPanel.PanelBorderPen, rectangle);
            }
            else
            {
                if (chartPanel.PanelID == chartPanels.Count - 1)
                {
                    return;
                }
                Rectangle rectangle = new Rectangle(new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top), new Size(chartPanel.WorkSpace.Width - 1, chartPanel.RectPanel.Height - chartPanel.XAxisTipHeight));
                graphics.DrawRectangle(chartPanel.PanelBorderPen, rectangle);
            }
        }

        /// <summary>
        /// 画坐标轴
        /// </summary>
        /// <param name="graphics">引用的Graphics</param>
        private void DrawAxis(Graphics graphics)
        {
            // For each data panel, draws the axis lines, then walks evenly spaced Y values from
            // the panel's minimum to its maximum. Every value gets a short tick, and every
            // GridInterval-th value also gets a label and, if enabled, a dashed grid line.
            foreach (ChartPanel chartPanel in this.chartPanels.Values)
            {
                // The menu panel is skipped, and so is any panel whose YMinValue or YMaxValue
                // still holds decimal.MinValue or decimal.MaxValue, since such a panel has no
                // range to scale.
                if (chartPanel.PanelName == "IndicatorMenu" || chartPanel.YMaxValue == decimal.MinValue || chartPanel.YMinValue == decimal.MaxValue || chartPanel.YMinValue == decimal.MinValue || chartPanel.YMaxValue == decimal.MaxValue)
                {
                    continue;
                }
                decimal start = 0m;
                decimal space = 0m;
                int tipsCount = 0;
                int tempTipsCount = 0;

                //底部的线
                if ((chartPanels.Count <= 2 && chartPanel.PanelID == chartPanels.Count - 1) || (chartPanels.Count > 2 && chartPanel.PanelID == chartPanels.Count - 2))
                {
                    graphics.DrawLine(chartPanel.AxisPen, new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight),
                                    new Point(chartPanel.WorkSpace.Right, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));
                }

                // 左边的线
                graphics.DrawLine(chartPanel.AxisPen, new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Top),
                                 new Point(chartPanel.WorkSpace.Left, chartPanel.RectPanel.Bottom - chartPanel.XAxisTipHeight));

                //计算图表间隔多少行
                SizeF sizeF1 = graphics.MeasureString(" ", chartPanel.LabelFont);
                // The number of ticks is the work-area height divided by one text line's height,
                // rounded, then multiplied by 40/30 using integer division. For example, height
                // 300 and line height 15 give 20, then 800 / 30 = 26.
                tipsCount = Convert.ToInt32(chartPanel.WorkSpace.Height / sizeF1.Height) * 40 / 30;

                if (chartPanel.PanelName == "KLine")
                {
                    string formatString = "0";

                    //普通坐标系
                    if (isOrdinaryCoordinate)
                    {
                        // CalculateSpaceScale fills start (the first tick value) and space (the
                        // step between ticks) for the range. A sentinel start or a non-positive
                        // step ends the drawing.
                        CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, tipsCount, ref start, ref space, 0.001m);
                        if (start == decimal.MinValue || start == decimal.MaxValue)
                        {
                            return;
                        }
                        if (space <= 0)
                        {
                            return;
                        }

                        while (start <= chartPanel.YMaxValue)
                        {
                            // Only values strictly above the minimum get a tick, so nothing is
                            // drawn on the bottom edge. tempTipsCount still counts the skipped
                            // steps.
                            if (start > chartPanel.YMinValue)
                            {
                                // The first step (count 0) never gets a label. With GridInterval
                                // 2, steps 2, 4, 6 and so on get a 10-pixel tick and a label, and
                                // the other steps get a 5-pixel tick.
                                if (tempTipsCount != 0 && tempTipsCount % chartPanel.GridInterval == 0)
                                {
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, this.CoordinateValueToPanelValue(chartPanel, start)),
                                        new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel, start)));
                                    sizeF1 = graphics.MeasureString(string.Format("{0:0.00}", start), chartPanel.LabelFont);
                                    // The label is right-aligned to end 10 pixels left of the axis
                                    // and centred vertically on the tick. Its width comes from the
                                    // measured string.
                                    graphics.DrawString(StockInfo.StockConstInfo.FormatDigitNumber(formatString, start), chartPanel.LabelFont, solidBrush13, new PointF(chartPanel.WorkSpace.Left - 10 - sizeF1.Width, CoordinateValueToPanelValue(chartPanel, start) - sizeF1.Height / 2));
                                    if (chartPanel.IsShowGrid)
                                    {
                                        // The shared GridPen is set to a dashed style before each
                                        // grid line is drawn.
                                        chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                        graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel, start)),
                                            new PointF(chartPanel.WorkSpace.Right, this.CoordinateValueToPanelValue(chartPanel, start)));
                                    }
                                }
                                else
                                {
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, this.CoordinateValueToPanelValue(chartPanel, start)),
                                        new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel, start)));
                                }
                            }
                            start += space;
                            tempTipsCount++;
                        }
                    }
                    else if (isPercentageCoordinate)    // 百分比坐标 
                    {
                        if (!isSuperposedState)   //非叠加态
                        {
                            // The scale is relative to the open of the bar before the first
                            // visible bar, so it needs firstVisibleRecordIndex of at least 1.
                            // Otherwise this panel is skipped and the loop moves to the next
                            // panel.
                            if (firstVisibleRecordIndex < 1)
                            {
                                continue;
                            }
                            decimal firstOpenPrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                            // Ticks run over fractional change from that open price. For example,
                            // open 10 with a range of 9.5 to 11 gives -0.05 to 0.10.
                            CalculateSpaceScale((chartPanel.YMinValue - firstOpenPrice) / firstOpenPrice,
                                (chartPanel.YMaxValue - firstOpenPrice) / firstOpenPrice, tipsCount, ref start, ref space,
                                0.0001m);
                            if (start == decimal.MinValue || start == decimal.MaxValue)
                            {
                                return;
                            }
                            if (space <= 0)
                            {
                                return;
                            }

                            while (start <= (chartPanel.YMaxValue - firstOpenPrice) / firstOpenPrice)
                            {
                                if (start > (chartPanel.YMinValue - firstOpenPrice) / firstOpenPrice)
                                {
                                    if (tempTipsCount != 0 && tempTipsCount % chartPanel.GridInterval == 0)
                                    {
                                        // A fraction f is drawn at the price open × (1 + f). For
                                        // example, f = 0.05 with open 10 is placed at 10.5.
                                        graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10,
                                            this.CoordinateValueToPanelValue(chartPanel, firstOpenPrice + firstOpenPrice * start)),
                                            new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel,
                                            firstOpenPrice + firstOpenPrice * start)));
                                        sizeF1 = graphics.MeasureString(string.Format("{0:P}", start), chartPanel.LabelFont);
                                        // A fraction whose size is below 0.0001 counts as zero and
                                        // uses solidBrush8. Above that, positive fractions use
                                        // solidBrush6 and negative ones solidBrush7.
                                        if (Math.Abs(start * Convert.ToDecimal(Math.Pow(10, 4))) < 1)
                                        {
                                            graphics.DrawString(string.Format("{0:P}", start), chartPanel.LabelFont, solidBrush8, new PointF(chartPanel.WorkSpace.Left - 10 - sizeF1.Width, CoordinateValueToPanelValue(chartPanel, firstOpenPrice + firstOpenPrice * start) - sizeF1.Height / 2));
                                        }
                                        else
                                        {
                                            if (start > 0)
                                            {
                                                graphics.DrawString(string.Format("{0:P}", start), chartPanel.LabelFont, solidBrush6, new PointF(chartPanel.WorkSpace.Left - 10 - sizeF1.Width, CoordinateValueToPanelValue(chartPanel, firstOpenPrice + firstOpenPrice * start) - sizeF1.Height / 2));
                                            }
                                            else
                                            {
                                                graphics.DrawString(string.Format("{0:P}", start), chartPanel.LabelFont, solidBrush7, new PointF(chartPanel.WorkSpace.Left - 10 - sizeF1.Width, CoordinateValueToPanelValue(chartPanel, firstOpenPrice + firstOpenPrice * start) - sizeF1.Height / 2));
                                            }
                                        }
                                        if (chartPanel.IsShowGrid)
                                        {
                                            chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                            graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel,
                                                firstOpenPrice + firstOpenPrice * start)), new PointF(chartPanel.WorkSpace.Right,
                                            this.CoordinateValueToPanelValue(chartPanel, firstOpenPrice + firstOpenPrice * start)));
                                        }
                                    }
                                    else
                                    {
                                        graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5,
                                            this.CoordinateValueToPanelValue(chartPanel, firstOpenPrice + firstOpenPrice * start)),
                                            new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel,
                                            firstOpenPrice + firstOpenPrice * start)));
                                    }
                                }
                                start += space;
                                tempTipsCount++;
                            }
                        }
                        else
                        {
                            // In the superposed state the panel's own Y range is used directly as
                            // the ratio scale. The tick values are placed as-is and written with
                            // the {0:P} format.
                            CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, tipsCount, ref start, ref space, 0.0001m);
                            if (start == decimal.MinValue || start == decimal.MaxValue)
                            {
                                return;
                            }
                            if (space <= 0)
                            {
                                return;
                            }

                            while (start <= chartPanel.YMaxValue)
                            {
                                if (start > chartPanel.YMinValue)
                                {
                                    if (tempTipsCount != 0 && tempTipsCount % chartPanel.GridInterval == 0)
                                    {
                                        graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, this.CoordinateValueToPanelValue(chartPanel, start)),
                                            new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel, start)));
                                        sizeF1 = graphics.MeasureString(string.Format("{0:P}", start), chartPanel.LabelFont);
                                        // Near-zero values use solidBrush9 here, while signed
                                        // values use the same brushes as the non-superposed
                                        // percentage scale.
                                        if (Math.Abs(start * Convert.ToDecimal(Math.Pow(10, 4))) < 1)
                                        {
                                            graphics.DrawString(string.Format("{0:P}", start), chartPanel.LabelFont, solidBrush9, new PointF(chartPanel.WorkSpace.Left - 10 - sizeF1.Width, CoordinateValueToPanelValue(chartPanel, start) - sizeF1.Height / 2));
                                        }
                                        else
                                        {
                                            if (start > 0)
                                            {
                                                graphics.DrawString(string.Format("{0:P}", start), chartPanel.LabelFont, solidBrush6, new PointF(chartPanel.WorkSpace.Left - 10 - sizeF1.Width, CoordinateValueToPanelValue(chartPanel, start) - sizeF1.Height / 2));
                                            }
                                            else
                                            {
                                                graphics.DrawString(string.Format("{0:P}", start), chartPanel.LabelFont, solidBrush7, new PointF(chartPanel.WorkSpace.Left - 10 - sizeF1.Width, CoordinateValueToPanelValue(chartPanel, start) - sizeF1.Height / 2));
                                            }
                                        }
                                        if (chartPanel.IsShowGrid)
                                        {
                                            chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                            graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel, start)),
                                                new PointF(chartPanel.WorkSpace.Right, this.CoordinateValueToPanelValue(chartPanel, start)));
                                        }
                                    }
                                    else
                                    {
                                        graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, this.CoordinateValueToPanelValue(chartPanel, start)),
                                            new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel, start)));
                                    }
                                }
                                start += space;
                                tempTipsCount++;
                            }
                        }
                    }
                    else    //对数坐标 
                    {
                        // A negative minimum cannot be placed on a log scale, so the axis is not
                        // drawn. A minimum of zero makes Log10 return negative infinity, which
                        // Convert.ToDecimal rejects with an OverflowException that DrawKLineChart
                        // logs.
                        if (chartPanel.YMinValue < 0 || chartPanel.YMaxValue == decimal.MaxValue)
                        {
                            return;
                        }
                        // Ticks are spaced evenly in log10 space. For example, a range of 10 to
                        // 100 becomes 1 to 2, and a tick at 1.5 stands for a price of about 31.62.
                        CalculateSpaceScale(Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMinValue))), Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMaxValue))), tipsCount, ref start, ref space, 0.0001m);
                        if (start == decimal.MinValue || start == decimal.MaxValue)
                        {
                            return;
                        }
                        if (space <= 0)
                        {
                            return;
                        }

                        while (start <= Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMaxValue))))
                        {
                            if (start > Convert.ToDecimal(Math.Log10(Convert.ToDouble(chartPanel.YMinValue))))
                            {
                                if (tempTipsCount != 0 && tempTipsCount % chartPanel.GridInterval == 0)
                                {
                                    // Each tick value is turned back into a price with 10 to the
                                    // power of start, and that price is placed with
                                    // LogCoordinateValueToPanelValue instead of the linear
                                    // mapping.
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, this.LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(start))))),
                                        new PointF(chartPanel.WorkSpace.Left, this.LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(start))))));
                                    sizeF1 = graphics.MeasureString(StockInfo.StockConstInfo.FormatDigitNumber(formatString, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(start)))), chartPanel.LabelFont);
                                    graphics.DrawString(StockInfo.StockConstInfo.FormatDigitNumber(formatString, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(start)))), chartPanel.LabelFont, solidBrush13, new PointF(chartPanel.WorkSpace.Left - 10 - sizeF1.Width, LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(start)))) - sizeF1.Height / 2));
                                    if (chartPanel.IsShowGrid)
                                    {
                                        chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                        graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, this.LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(start))))),
                                            new PointF(chartPanel.WorkSpace.Right, this.LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(start))))));
                                    }
                                }
                                else
                                {
                                    graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, this.LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(start))))),
                                        new PointF(chartPanel.WorkSpace.Left, this.LogCoordinateValueToPanelValue(chartPanel, Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(start))))));
                                }
                            }
                            start += space;
                            tempTipsCount++;
                        }
                    }
                }
                else if (chartPanel.PanelName == "MACD")
                {
                    if (chartPanel.YMinValue == decimal.MaxValue || chartPanel.YMaxValue == decimal.MinValue)
                    {
                        return;
                    }
                    // The MACD panel does not use the stepping loop. Its label values come from
                    // getZuoBiao, and exactly the first four entries are drawn, so that list needs
                    // at least four items.
                    List<decimal> listLabel = this.getZuoBiao(chartPanel.YMaxValue, chartPanel.YMinValue);
                    List<decimal> listSpace = this.getZuoBiaoSpace(chartPanel.YMaxValue, chartPanel.YMinValue, Convert.ToDecimal(chartPanel.WorkSpace.Height), listLabel);
                    for (int index = 0; index < 4; index++)
                    {
                        start = listLabel[index];

                        // Every MACD label gets a long tick, a two-decimal label in the panel's
                        // LabelBrush, and a grid line if the grid is enabled. There are no minor
                        // ticks.
                        graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, CoordinateValueToPanelValue(chartPanel, start)),
                            new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, start)));
                        sizeF1 = graphics.MeasureString(string.Format("{0:0.00}", listLabel[index]), chartPanel.LabelFont);
                        graphics.DrawString(string.Format("{0:0.00}", listLabel[index]), chartPanel.LabelFont, chartPanel.LabelBrush, new PointF(chartPanel.WorkSpace.Left - 10 - sizeF1.Width, CoordinateValueToPanelValue(chartPanel, start) - sizeF1.Height / 2));
                        if (chartPanel.IsShowGrid)
                        {
                            chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                            graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, CoordinateValueToPanelValue(chartPanel, start)),
                                new PointF(chartPanel.WorkSpace.Right, CoordinateValueToPanelValue(chartPanel, start)));
                        }
                    }
                }
                else
                {
                    // The volume panel and the remaining indicator panels use the ordinary linear
                    // stepping with the same 0.001 argument as the ordinary KLine scale.
                    CalculateSpaceScale(chartPanel.YMinValue, chartPanel.YMaxValue, tipsCount, ref start, ref space, 0.001m);
                    if (start == decimal.MinValue || start == decimal.MaxValue)
                    {
                        return;
                    }
                    if (space <= 0)
                    {
                        return;
                    }
                    while (start <= chartPanel.YMaxValue)
                    {
                        if (start > chartPanel.YMinValue)
                        {
                            if (tempTipsCount != 0 && tempTipsCount % chartPanel.GridInterval == 0)
                            {
                                graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 10, this.CoordinateValueToPanelValue(chartPanel, start)),
                                    new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel, start)));
                                if (chartPanel.PanelName == "Volume")
                                {
                                    // Volume labels are whole numbers: Convert.ToInt64 rounds the
                                    // tick value to the nearest integer. Other panels show two
                                    // decimals.
                                    sizeF1 = graphics.MeasureString(Convert.ToInt64(start).ToString(), chartPanel.LabelFont);
                                    graphics.DrawString(Convert.ToInt64(start).ToString(), chartPanel.LabelFont, solidBrush13, new PointF(chartPanel.WorkSpace.Left - 10 - sizeF1.Width, CoordinateValueToPanelValue(chartPanel, start) - sizeF1.Height / 2));
                                }
                                else
                                {
                                    sizeF1 = graphics.MeasureString(string.Format("{0:0.00}", start), chartPanel.LabelFont);
                                    graphics.DrawString(string.Format("{0:0.00}", start), chartPanel.LabelFont, solidBrush13, new PointF(chartPanel.WorkSpace.Left - 10 - sizeF1.Width, CoordinateValueToPanelValue(chartPanel, start) - sizeF1.Height / 2));
                                }
                                if (chartPanel.IsShowGrid)
                                {
                                    chartPanel.GridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                    graphics.DrawLine(chartPanel.GridPen, new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel, start)),
                                        new PointF(chartPanel.WorkSpace.Right, this.CoordinateValueToPanelValue(chartPanel, start)));
                                }
                            }
                            else
                            {
                                // Steps that get no label still get a 5-pixel minor tick at the
                                // left edge.
                                graphics.DrawLine(chartPanel.AxisPen, new PointF(chartPanel.WorkSpace.Left - 5, this.CoordinateValueToPanelValue(chartPanel, start)),
                                    new PointF(chartPanel.WorkSpace.Left, this.CoordinateValueToPanelValue(chartPanel, start)));
                            }
                        }
                        start += space;
                        tempTipsCount++;
                    }
                }
            }
        }
        #endregion
    }
}
