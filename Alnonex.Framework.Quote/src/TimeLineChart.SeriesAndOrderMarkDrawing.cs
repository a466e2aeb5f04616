/*
 * Paints the intraday time-line chart's plotted content: price and indicator curves, volume and
 * MACD bars, grid dividers between trading days, a shaded backdrop for earlier days, a gradient
 * under the latest-price curve, hover tooltips and order markers. DrawSeries, DrawSeriesTip and
 * DrawOrderInfoMark hold draw_lock while they read series and order data; DrawHistoryBackColor
 * does not take the lock. Every routine walks chartPanels and places point i at startX + i *
 * AxisSpace horizontally, with CoordinateValueToPanelValue giving the vertical pixel.
 * DrawHistoryBackColor fills backgrounds, so the curves and bars drawn by DrawSeries are painted
 * on top only if DrawSeries runs after it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Alnonex.Framework.Quote.ChartElement;
using AddIns_Global_View;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Quote.Properties;

namespace Alnonex.Framework.Quote
{
    /// <summary> 分时图 </summary>
    public partial class TimeLineChart : QuoteChart
    {
        #region 绘图
        /// <summary>
        /// Draws every panel's trend lines, the day grid lines and the column series. Nothing is
        /// drawn until today's trend units hold at least one entry.
        /// </summary>
        private void DrawSeries(Graphics graphics)
        {
            lock (draw_lock)
            {
                // With no data for today there is nothing to scale against, so the whole pass is
                // skipped, including the grid lines.
                if (trendUnitsToday == null || trendUnitsToday.Count == 0) return;

                foreach (ChartPanel panel in this.chartPanels.Values)
                {
                    //根据偏移量绘制所有指标曲线
                    int startX = panel.WorkSpace.Left + 2;
                    // Two pixels of inset from the workspace's left edge, so the first point does
                    // not sit on the panel border.
                    int endX = panel.WorkSpace.Right - 2;
                    // Counts the series in this panel that have actually been drawn; it is only
                    // read by the index-only-first-curve rule below.
                    int counted = 0;
                    //证券类型判断
                    string stockType = GlobalData.getCodeType(StockCode);
                    // Series are drawn in list order, so for index securities the first series
                    // with at least two points is the one kept when extra curves are suppressed.
                    foreach (TrendLineSeries trendLineSeries in panel.TrendLineSeriesList)
                    {
                        // For an index, once one curve has been drawn and the average-price option
                        // is off, every later series in this panel is skipped, including
                        // superposed ones.
                        if (stockType.Contains("INDEX") && counted > 0 && (!GlobalData.isDrawIndexWavg))
                        {
                            //指数行情在未设置显示均价线时，只绘制第一条曲线
                        }
                        else
                        {
                            // A line segment needs two points; a series with 0 or 1 point is
                            // skipped and does not count toward the index rule.
                            if (trendLineSeries.TrendLinePoints.Count < 2)
                            {
                                continue;
                            }
                            // Incremented before drawing, so a series with two or more points
                            // counts as drawn even if all its segments fall outside the workspace.
                            counted++;
                            // Own-instrument series are plotted with their raw values; superposed
                            // series take the else branch and are rescaled first.
                            if (!trendLineSeries.IsSuperposed)
                            {
                                for (int iIndex = 1; iIndex < trendLineSeries.TrendLinePoints.Count; ++iIndex)
                                {
                                    //当前值或者上一个值为无效值时，则不绘制当前线条
                                    if (trendLineSeries.TrendLinePoints[iIndex].Data == decimal.MinValue ||
                                        trendLineSeries.TrendLinePoints[iIndex - 1].Data == decimal.MinValue)
                                        continue;
                                    TrendLinePoint currentTrendPoint = trendLineSeries.TrendLinePoints[iIndex];
                                    // Segment i joins point i-1 to point i. For example, with
                                    // AxisSpace 2 and startX 52, segment 3 runs from x = 56 to x =
                                    // 58.
                                    float lineStartPointX = Convert.ToSingle(startX + (iIndex - 1) * AxisSpace);
                                    float lineStartPointY = CoordinateValueToPanelValue(panel, trendLineSeries.TrendLinePoints[iIndex - 1].Data);
                                    float lineEndPointX = Convert.ToSingle(startX + iIndex * AxisSpace);
                                    float lineEndPointY = CoordinateValueToPanelValue(panel, trendLineSeries.TrendLinePoints[iIndex].Data);
                                    PointF lineStartPoint = new PointF(lineStartPointX, lineStartPointY);
                                    PointF lineEndPoint = new PointF(lineEndPointX, lineEndPointY);
                                    //线段在工作区内才绘制
                                    if (lineStartPoint.Y >= panel.WorkSpace.Top && lineStartPoint.Y <= panel.WorkSpace.Bottom && lineEndPoint.Y >= panel.WorkSpace.Top && lineEndPoint.Y <= panel.WorkSpace.Bottom)
                                    {
                                        // Anti-aliasing is set on the shared Graphics, so it stays
                                        // in effect for everything drawn after this call.
                                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                                        graphics.DrawLine(trendLineSeries.LinePen, lineStartPoint, lineEndPoint);
                                    }
                                    // A selected series gets small white squares along its length
                                    // so the selection is visible.
                                    if (trendLineSeries.IsSelected)
                                    {
                                        // Spaces the markers so that about 20 of them appear
                                        // across the chart, with a minimum step of 2. With 240
                                        // points n = 12, giving markers at indices 12, 24 and so
                                        // on; with 30 points 30/20 = 1, which is raised to 2.
                                        int n = this.CurrentPointsNum / 20 < 2 ? 2 : this.CurrentPointsNum / 20;
                                        if (iIndex % n == 0)
                                        {
                                            int stallsX = Convert.ToInt32(startX + iIndex * AxisSpace);
                                            RectangleF drawRectangle = new RectangleF(stallsX - 3, CoordinateValueToPanelValue(panel, trendLineSeries.TrendLinePoints[iIndex].Data) - 3, 6, 6);
                                            graphics.FillRectangle(Brushes.White, drawRectangle);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //叠加线
                                //用叠加品种的昨收价把历史数据归一化到当前品种的昨收价
                                //交易日多于历史日时，按差值取对应的昨收价
                                decimal pricePower = tradedDates.Count > historyDates.Count ? superposedPreClosePrices[trendLineSeries.RelatedStockCodeInfo][tradedDates.Count - historyDates.Count - 1] : superposedPreClosePrices[trendLineSeries.RelatedStockCodeInfo][0];
                                // pricePower is the superposed instrument's previous close. When
                                // there are more traded dates than history dates it is taken at
                                // offset traded − history − 1 (5 traded and 3 history dates give
                                // index 1); otherwise it is the first entry. A zero close would
                                // divide by zero, so such a series is not drawn.
                                if (pricePower == 0)
                                {
                                    continue;
                                }

                                for (int iIndex = 1; iIndex < trendLineSeries.TrendLinePoints.Count; ++iIndex)
                                {
                                    //当前值或者上一个值为无效值时，则不绘制当前线条
                                    if (trendLineSeries.TrendLinePoints[iIndex].Data == decimal.MinValue ||
                                        trendLineSeries.TrendLinePoints[iIndex - 1].Data == decimal.MinValue)
                                        continue;
                                    TrendLinePoint currentTrendPoint = trendLineSeries.TrendLinePoints[iIndex];
                                    float lineStartPointX = Convert.ToSingle(startX + (iIndex - 1) * AxisSpace);
                                    // Rescales each value into the current instrument's price
                                    // range: value × preClosePrice / pricePower. With a superposed
                                    // close of 20 and a current close of 10, a superposed price of
                                    // 22 plots at 11, so a 10% move shows at the same relative
                                    // height.
                                    float lineStartPointY = CoordinateValueToPanelValue(panel,
                                        trendLineSeries.TrendLinePoints[iIndex - 1].Data * preClosePrice / pricePower);
                                    float lineEndPointX = Convert.ToSingle(startX + iIndex * AxisSpace);
                                    float lineEndPointY = CoordinateValueToPanelValue(panel,
                                        trendLineSeries.TrendLinePoints[iIndex].Data * preClosePrice / pricePower);

                                    PointF lineStartPoint = new PointF(lineStartPointX, lineStartPointY);
                                    PointF lineEndPoint = new PointF(lineEndPointX, lineEndPointY);
                                    //线段在工作区内才绘制
                                    if (lineStartPoint.Y >= panel.WorkSpace.Top && lineStartPoint.Y <= panel.WorkSpace.Bottom && lineEndPoint.Y >= panel.WorkSpace.Top && lineEndPoint.Y <= panel.WorkSpace.Bottom)
                                    {

                                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                                        graphics.DrawLine(trendLineSeries.LinePen, lineStartPoint, lineEndPoint);
                                    }
                                    if (trendLineSeries.IsSelected)
                                    {
                                        // The marker spacing rule is the same as for
                                        // own-instrument series, and the squares are placed on the
                                        // rescaled values.
                                        int n = this.CurrentPointsNum / 20 < 2 ? 2 : this.CurrentPointsNum / 20;
                                        if (iIndex % n == 0)
                                        {
                                            int stallsX = Convert.ToInt32(startX + iIndex * AxisSpace);
                                            RectangleF drawRectangle = new RectangleF(stallsX - 3, CoordinateValueToPanelValue(panel,
                                                trendLineSeries.TrendLinePoints[iIndex].Data * preClosePrice / pricePower) - 3, 6, 6);
                                            graphics.FillRectangle(Brushes.White, drawRectangle);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //绘制分时横坐标时间轴分割线
                    {
                        // gridPen refers to the same Pen object as pen1, so setting its width and
                        // dash style changes pen1 for every later use.
                        Pen gridPen = pen1;
                        gridPen.Width = 1f;
                        gridPen.DashStyle = DashStyle.Solid;
                        // One column per trading-day collection. The width is split by integer
                        // division: a WorkSpaceWidth of 1000 over 3 days gives 333-pixel columns.
                        int tradeDays = trendUnitsCollection.Count;
                        int trendTimeInterval = this.WorkSpaceWidth / tradeDays;
                        foreach (ChartPanel gridPanel in chartPanels.Values)
                        {
                            //跳过对指标菜单的绘制
                            if (gridPanel.PanelName == "IndicatorMenu")
                                continue;
                            // Draws tradeDays − 1 vertical dividers, one at each internal day
                            // boundary; a single day draws none. The dividers are drawn in every
                            // panel except the indicator menu.
                            for (int lineIndex = 1; lineIndex < tradeDays; ++lineIndex)
                                graphics.DrawLine(gridPen, new PointF(gridPanel.WorkSpace.Left + lineIndex * trendTimeInterval, gridPanel.WorkSpace.Top), new PointF(gridPanel.WorkSpace.Left + lineIndex * trendTimeInterval, gridPanel.WorkSpace.Bottom));
                        }
                    }

                    //画图形 
                    foreach (ColumnSeries columnSeries in panel.ColumnSeriesList)
                    {
                        // Empty column series are skipped, because the volume branch reads
                        // ColumnPoints[0].
                        if (columnSeries.ColumnPoints.Count == 0)
                        {
                            continue;
                        }
                        //增加对量线的填充绘制
                        switch (columnSeries.ColumnName)
                        {
                            // Volume bars run vertically from the value down to the zero line.
                            // Their colour comes from the related price series, so that series
                            // must have at least as many points as there are bars.
                            case "TradeVolume":
                                // The first bar compares against the previous close: pen7 if the
                                // first price is above it, otherwise pen8, which includes the case
                                // where the two are equal.
                                if (columnSeries.RelatedTrendLineSeries.TrendLinePoints[0].Data > preClosePrice)
                                {
                                    graphics.DrawLine(pen7, new PointF(startX, CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[0].Data)), new PointF(startX, CoordinateValueToPanelValue(panel, 0)));
                                }
                                else
                                {
                                    graphics.DrawLine(pen8, new PointF(startX, CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[0].Data)), new PointF(startX, CoordinateValueToPanelValue(panel, 0)));
                                }
                                // Each later bar uses pen8 when the price fell from the previous
                                // point and pen7 otherwise, so an unchanged price gets the rising
                                // colour.
                                for (int iIndex = 1; iIndex < columnSeries.ColumnPoints.Count; ++iIndex)
                                {
                                    //按价格涨跌选择量线画笔
                                    if (columnSeries.RelatedTrendLineSeries.TrendLinePoints[iIndex - 1].Data > columnSeries.RelatedTrendLineSeries.TrendLinePoints[iIndex].Data)
                                        graphics.DrawLine(pen8, new PointF(startX + Convert.ToSingle(iIndex * AxisSpace), CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[iIndex].Data)), new PointF(startX + Convert.ToSingle(iIndex * AxisSpace), CoordinateValueToPanelValue(panel, 0)));
                                    else
                                        graphics.DrawLine(pen7, new PointF(startX + Convert.ToSingle(iIndex * AxisSpace), CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[iIndex].Data)), new PointF(startX + Convert.ToSingle(iIndex * AxisSpace), CoordinateValueToPanelValue(panel, 0)));

                                }
                                break;
                            // MACD bars are coloured by sign: pen9 for zero and positive values,
                            // pen10 for negative ones. Each bar is drawn from the zero line to its
                            // value.
                            case "MACDFS":
                                for (int iIndex = 0; iIndex < columnSeries.ColumnPoints.Count; ++iIndex)
                                {
                                    if (columnSeries.ColumnPoints[iIndex].Data >= 0)
                                    {
                                        graphics.DrawLine(pen9, new PointF(startX + Convert.ToSingle(iIndex * AxisSpace), CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[iIndex].Data)), new PointF(startX + Convert.ToSingle(iIndex * AxisSpace), CoordinateValueToPanelValue(panel, 0)));
                                    }
                                    else
                                    {

                                        graphics.DrawLine(pen10, new PointF(startX + Convert.ToSingle(iIndex * AxisSpace), CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[iIndex].Data)), new PointF(startX + Convert.ToSingle(iIndex * AxisSpace), CoordinateValueToPanelValue(panel, 0)));
                                    }
                                }
                                break;
                            default:
                                break;
                        }

                        // Selection markers for columns use the same spacing rule as curves
                        // (CurrentPointsNum / 20, at least 2). Here the loop starts at index 0, so
                        // the first bar is always marked.
                        if (columnSeries.IsSelected)
                        {
                            int n = this.CurrentPointsNum / 20;
                            if (n < 2)
                                n = 2;
                            for (int iIndex = 0; iIndex < columnSeries.ColumnPoints.Count; ++iIndex)
                            {
                                if (iIndex % n == 0)
                                {
                                    int stallsX = Convert.ToInt32(startX + iIndex * AxisSpace);
                                    float stallsHeight = CoordinateValueToPanelValue(panel, columnSeries.ColumnPoints[iIndex].Data);
                                    RectangleF drawRectangle = new RectangleF(stallsX - 3, stallsHeight - 3, 6, 6);
                                    graphics.FillRectangle(Brushes.White, drawRectangle);
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the panel backgrounds: earlier days get a flat fill, and the area under the
        /// latest-price curve gets a vertical gradient. It takes no lock, unlike the other drawing
        /// routines.
        /// </summary>
        private void DrawHistoryBackColor(Graphics graphics)
        {
            //画叠加历史背景灰色
            int tradeDaysCountiMonth = trendUnitsCollection.Count;
            // Only when the chart spans more than one day is there any history to shade; a
            // single-day chart skips straight to the gradient.
            if (tradeDaysCountiMonth > 1)
            {
                foreach (ChartPanel k in chartPanels.Values)
                {
                    //跳过对指标菜单的绘制
                    if (k.PanelName == "IndicatorMenu")
                    {
                        continue;
                    }
                    // Shades everything except the last day's column. With WorkSpaceWidth 1000 and
                    // 5 days the column is 200, so the fill covers Right − Left − 200 pixels
                    // starting at the left edge.
                    int trendTimeIntervaliMonth = WorkSpaceWidth / tradeDaysCountiMonth;
                    double width = k.WorkSpace.Right - trendTimeIntervaliMonth - k.WorkSpace.Left;
                    graphics.FillRectangle(solidBrush14, new Rectangle(k.WorkSpace.Left, k.WorkSpace.Top, Convert.ToInt32(width), k.WorkSpace.Height));
                }
            }
            //背景填充为渐变色
            List<PointF> PointFList;
            // Unlike the grid and history fill, the gradient pass does not skip the indicator menu
            // panel.
            foreach (ChartPanel panel in chartPanels.Values)
            {
                // Uses the same inset as DrawSeries so the filled polygon lines up with the curve
                // drawn later.
                int startX = panel.WorkSpace.Left + 2;
                int endX = panel.WorkSpace.Right - 2;
                // The list is reset per panel, not per series, and only the series named "最新" adds
                // points to it.
                PointFList = new List<PointF>();
                //最新价曲线下方做线性渐变填充
                RectangleF rect = new RectangleF(panel.WorkSpace.Left, panel.WorkSpace.Top, panel.WorkSpace.Width, panel.WorkSpace.Height);
                // The gradient runs from a dark blue at the top of the workspace to near-black at
                // the bottom. The brush is created once per panel and disposed at the end of that
                // panel's pass.
                LinearGradientBrush lgb = new LinearGradientBrush(rect, Color.FromArgb(22, 44, 82), Color.FromArgb(19, 22, 28), LinearGradientMode.Vertical);

                foreach (TrendLineSeries trendLineSeries in panel.TrendLineSeriesList)
                {
                    if (trendLineSeries.TrendLinePoints.Count < 2)
                    {
                        continue;
                    }
                    if (!trendLineSeries.IsSuperposed)
                    {
                        for (int iIndex = 1; iIndex < trendLineSeries.TrendLinePoints.Count; ++iIndex)
                        {
                            //当前值或者上一个值为无效值时，则不绘制当前线条
                            if (trendLineSeries.TrendLinePoints[iIndex].Data == decimal.MinValue ||
                                trendLineSeries.TrendLinePoints[iIndex - 1].Data == decimal.MinValue)
                                continue;
                            TrendLinePoint currentTrendPoint = trendLineSeries.TrendLinePoints[iIndex];
                            float lineStartPointX = Convert.ToSingle(startX + (iIndex - 1) * AxisSpace);
                            float lineStartPointY = CoordinateValueToPanelValue(panel, trendLineSeries.TrendLinePoints[iIndex - 1].Data);
                            float lineEndPointX = Convert.ToSingle(startX + iIndex * AxisSpace);
                            float lineEndPointY = CoordinateValueToPanelValue(panel, trendLineSeries.TrendLinePoints[iIndex].Data);
                            PointF lineStartPoint = new PointF(lineStartPointX, lineStartPointY);
                            PointF lineEndPoint = new PointF(lineEndPointX, lineEndPointY);
                            //线段在工作区内才记录
                            if (lineStartPoint.Y >= panel.WorkSpace.Top && lineStartPoint.Y <= panel.WorkSpace.Bottom && lineEndPoint.Y >= panel.WorkSpace.Top && lineEndPoint.Y <= panel.WorkSpace.Bottom)
                            {
                                // Records the start of each in-range segment and, for the final
                                // segment only, its end point too, so the polygon's top edge
                                // follows the curve. Segments outside the workspace or next to
                                // invalid values leave gaps, and the path bridges them with
                                // straight edges.
                                if (trendLineSeries.TrendLineName == "最新")
                                {
                                    PointFList.Add(lineStartPoint);
                                    //“最新”的最后一段时，添加终点
                                    if (iIndex == trendLineSeries.TrendLinePoints.Count - 1)
                                    {
                                        PointFList.Add(lineEndPoint);
                                    }
                                }
                            }
                        }
                        //背景填充为渐变色
                        if (trendLineSeries.TrendLineName == "最新" && PointFList.Count > 0)
                        {
                            // Closes the shape: straight down from the last recorded point to the
                            // bottom edge, then across to the bottom-left corner. AddLines then
                            // connects back to the first point when the path is filled.
                            PointFList.Add(new PointF(PointFList[PointFList.Count - 1].X, Convert.ToSingle(panel.WorkSpace.Bottom)));
                            PointFList.Add(new PointF(panel.WorkSpace.Left, Convert.ToSingle(panel.WorkSpace.Bottom)));
                            using (GraphicsPath path = new GraphicsPath())
                            {
                                // AddLines needs at least one point; the count check above ensures
                                // at least one curve point before the two closing corners are
                                // added.
                                path.AddLines(PointFList.ToArray());
                                graphics.FillPath(lgb, path);
                            }
                        }
                    }
                }
                // Released per panel because a new brush is sized to each panel's workspace.
                lgb.Dispose();

            }
        }

        /// <summary>
        /// Shows small value labels near the crosshair for every series and column currently under
        /// the mouse, at index crossCurveIndex.
        /// </summary>
        private void DrawSeriesTip(Graphics graphics)
        {
            lock (draw_lock)
            {
                // An index outside 0..CurrentPointsNum−1 means the crosshair is not over data.
                // Each moused-on series still needs at least crossCurveIndex + 1 points for the
                // lookup below.
                if (this.crossCurveIndex < 0 || this.crossCurveIndex >= this.CurrentPointsNum)
                {
                    return;
                }
                foreach (ChartPanel panel in this.chartPanels.Values)
                {
                    //绘制曲线提示
                    foreach (TrendLineSeries trendLineSeries in panel.TrendLineSeriesList)
                    {
                        // Only series flagged as under the mouse get a label, so several labels
                        // can stack at the same spot when more than one is flagged.
                        if (trendLineSeries.IsMousedOn == false)
                        {
                            continue;
                        }
                        SizeF valueSize = new SizeF();
                        valueSize = new SizeF();
                        string drawingValue = string.Empty;
                        TrendLinePoint currentIndexTrendPoint = trendLineSeries.TrendLinePoints[crossCurveIndex];
                        string stockType = Convert.ToString(this.correspondingStockCodeInfo.CodeType).ToUpper();
                        // The value is formatted according to the security type, upper-cased here
                        // to match the format lookup.
                        drawingValue = trendLineSeries.TrendLineName + ": " + StockConstInfo.FormatDigitNumber(stockType, currentIndexTrendPoint.Data);
                        //修改指数均价曲线名称
                        if (this.correspondingStockCodeInfo.CodeType.Contains("INDEX") && trendLineSeries.TrendLineName == "均价")
                        {
                            drawingValue = "领先: " + StockConstInfo.FormatDigitNumber(stockType, currentIndexTrendPoint.Data);
                        }
                        // The box is 1.2 × the text width and 1.5 × its height, leaving padding
                        // around the centred text.
                        valueSize = graphics.MeasureString(drawingValue, this.markTipFont);
                        Point crossPoint = GetCrossCurvePoint().Key;
                        Rectangle rectangle;
                        rectangle = new Rectangle();
                        // By default the box sits 8 px right of and below the crosshair. If its
                        // right edge would pass the control's width, it moves to end at the
                        // crosshair's x instead, keeping the same vertical offset.
                        if (crossPoint.X + 8 + Convert.ToInt32(valueSize.Width * 1.2f) > this.Width)
                            rectangle = new Rectangle(new Point(crossPoint.X - Convert.ToInt32(valueSize.Width * 1.2f), crossPoint.Y + 8), new Size(Convert.ToInt32(valueSize.Width * 1.2f), Convert.ToInt32(valueSize.Height * 1.5f)));
                        else
                            rectangle = new Rectangle(new Point(crossPoint.X + 8, crossPoint.Y + 8), new Size(Convert.ToInt32(valueSize.Width * 1.2), Convert.ToInt32(valueSize.Height * 1.5)));

                        graphics.FillRectangle(this.solidBrush5, rectangle);
                        // The text is centred inside the padded box by splitting the spare width
                        // and height equally on both sides.
                        graphics.DrawString(drawingValue, this.markTipFont, this.solidBrush10, new PointF(rectangle.Left + (rectangle.Width - valueSize.Width) / 2, rectangle.Top + (rectangle.Height - valueSize.Height) / 2));
                    }
                    //绘制柱状提示
                    foreach (ColumnSeries volumeColumnSeries in panel.ColumnSeriesList)
                    {
                        // Column labels follow the same placement and sizing rules as curve
                        // labels.
                        if (volumeColumnSeries.IsMousedOn == false)
                        {
                            continue;
                        }
                        SizeF columnValueSize = new SizeF();
                        columnValueSize = new SizeF();
                        // Reads the bar at the crosshair index, which requires the column series
                        // to be at least that long.
                        ColumnPoint currentIndexVolumeColumnPoint = volumeColumnSeries.ColumnPoints[crossCurveIndex];
                        string drawingColumnValue = string.Empty;
                        //显示成交量外，成交额等列的提示信息
                        if (volumeColumnSeries.ColumnName == "TradeVolume")
                            drawingColumnValue = "量:" + Convert.ToString(currentIndexVolumeColumnPoint.Data);
                        else
                            drawingColumnValue = volumeColumnSeries.ColumnName + ":" + Convert.ToString(string.Format("{0:0.00}", currentIndexVolumeColumnPoint.Data));
                        // Volume shows its raw value after "量:"; other columns show their own name
                        // and the value rounded to two decimals.
                        columnValueSize = graphics.MeasureString(drawingColumnValue, markTipFont);
                        Point columnCrossPoint = GetCrossCurvePoint().Key;
                        Rectangle columnRectangle;
                        columnRectangle = new Rectangle();
                        // When the box would overflow on the right it flips to the crosshair's
                        // left side, as for curve labels.
                        if (columnCrossPoint.X + 8 + Convert.ToInt32(columnValueSize.Width * 1.2) > this.Width)
                            columnRectangle = new Rectangle(new Point(columnCrossPoint.X - Convert.ToInt32(columnValueSize.Width * 1.2), columnCrossPoint.Y + 8), new Size(Convert.ToInt32(columnValueSize.Width * 1.2), Convert.ToInt32(columnValueSize.Height * 1.5)));
                        else
                            columnRectangle = new Rectangle(new Point(columnCrossPoint.X + 8, columnCrossPoint.Y + 8), new Size(Convert.ToInt32(columnValueSize.Width * 1.2), Convert.ToInt32(columnValueSize.Height * 1.5)));

                        graphics.FillRectangle(solidBrush5, columnRectangle);
                        graphics.DrawString(drawingColumnValue, markTipFont, solidBrush10, new PointF(columnRectangle.Left + (columnRectangle.Width - columnValueSize.Width) / 2, columnRectangle.Top + (columnRectangle.Height - columnValueSize.Height) / 2));
                    }
                }

            }


        }
        //绘制委托状态显示
        private void DrawOrderInfoMark(Graphics graphics)
        {
            // Draws a buy or sell icon for each order of the current stock, plus a multi-line
            // detail box for selected orders.
            lock (draw_lock)
            {
                // Orders are filtered one by one: an empty Region means the order has no placement
                // on the chart yet, and orders for other stocks are ignored.
                if (this.orderInfos.Count == 0) return;
                foreach (OrderInfo info in this.orderInfos)
                {
                    if (info.Region.IsEmpty) continue;
                    if (info.StockCode != stockCode) continue;
                    // A buy order uses the E_R icon. Any other direction, not just sell, uses E_G.
                    if (info.OrderDirection == OrderDirectionCategory.Buy)//委托方向买
                        graphics.DrawIcon(Resources.E_R, info.Region);
                    else //委托方向卖
                        graphics.DrawIcon(Resources.E_G, info.Region);

                    //绘制提示信息
                    if (!info.IsSelected) continue;
                    {
                        // First pass: the ten lines are built and measured so the box can be sized
                        // before anything is drawn; the second pass rebuilds the same strings and
                        // draws them.
                        SizeF valueSize = new SizeF();
                        string value = string.Empty;
                        float width = 0;
                        float height = 0;
                        value = "买卖委托(" + info.OrderOperator + ")";
                        valueSize = graphics.MeasureString(value, this.markTipFont);
                        width = valueSize.Width;
                        // height adds up the height of every line, while width keeps the widest
                        // line seen so far.
                        height += valueSize.Height;
                        //行情名称
                        value = string.Format("{0}名称:", GlobalData.productName) + info.StockName + "(" + info.StockCode + ")";
                        valueSize = graphics.MeasureString(value, this.markTipFont);
                        height += valueSize.Height;
                        if (width < valueSize.Width) width = valueSize.Width;
                        value = "委托时间:" + string.Format("{0:HH:mm:ss}", info.OrderTime);
                        valueSize = graphics.MeasureString(value, this.markTipFont);
                        height += valueSize.Height;
                        if (width < valueSize.Width) width = valueSize.Width;
                        if (info.OrderDirection == OrderDirectionCategory.Buy)
                            value = "委托方向:买入";
                        else
                            value = "委托方向:卖出";
                        valueSize = graphics.MeasureString(value, this.markTipFont);
                        height += valueSize.Height;
                        if (width < valueSize.Width) width = valueSize.Width;
                        value = "委托价格:" + Convert.ToString(info.OrderPrice);
                        valueSize = graphics.MeasureString(value, this.markTipFont);
                        height += valueSize.Height;
                        if (width < valueSize.Width) width = valueSize.Width;
                        value = "委托数量:" + Convert.ToString(info.OrderVolume);
                        valueSize = graphics.MeasureString(value, this.markTipFont);
                        height += valueSize.Height;
                        if (width < valueSize.Width) width = valueSize.Width;
                        value = "成交均价:" + Convert.ToString(info.DealAveragePrice);
                        valueSize = graphics.MeasureString(value, this.markTipFont);
                        height += valueSize.Height;
                        if (width < valueSize.Width) width = valueSize.Width;
                        value = "成交数量:" + Convert.ToString(info.DealVolume);
                        valueSize = graphics.MeasureString(value, this.markTipFont);
                        height += valueSize.Height;
                        if (width < valueSize.Width) width = valueSize.Width;
                        value = "合同编号:" + Convert.ToString(info.ContractNO);
                        valueSize = graphics.MeasureString(value, this.markTipFont);
                        height += valueSize.Height;
                        if (width < valueSize.Width) width = valueSize.Width;
                        // Reported orders read "submitted"; every other state is shown as
                        // "filled".
                        if (info.OrderState == OrderStateCategory.Reported)
                        { value = "委托状态:已提交"; }
                        else
                        { value = "委托状态:已成交"; }
                        valueSize = graphics.MeasureString(value, this.markTipFont);
                        height += valueSize.Height;
                        if (width < valueSize.Width) width = valueSize.Width;
                        Point p; p = new Point();
                        // Adds 5% to the widest line; the height is the exact sum of the line
                        // heights.
                        SizeF size = new SizeF(width * 1.05f, height);
                        // If the box would cross the right or bottom edge, it is moved up and to
                        // the left so that its corner touches the crosshair, with no 8 px gap.
                        // Otherwise it sits 8 px right of and below the crosshair.
                        if (GetCrossCurvePoint().Key.X + 8 + size.Width > this.Width ||//提示区域右界越界
                            GetCrossCurvePoint().Key.Y + 8 + size.Height > this.Height)//提示区域下界越界
                        {
                            p = new Point(Convert.ToInt32(GetCrossCurvePoint().Key.X - size.Width), Convert.ToInt32(GetCrossCurvePoint().Key.Y - size.Height));
                        }
                        else
                        {
                            p = new Point(GetCrossCurvePoint().Key.X + 8, GetCrossCurvePoint().Key.Y + 8);
                        }
                        Rectangle rectangle = new Rectangle(p, size.ToSize());
                        //使用两种颜色绘制背景色
                        Rectangle rect1 = new Rectangle(rectangle.Location, new Size(rectangle.Width, Convert.ToInt32(valueSize.Height)));
                        // The header band is one line high, using the height of the last measured
                        // line, and filled with solidBrush5. The rest of the box is filled white
                        // beneath it.
                        graphics.FillRectangle(this.solidBrush5, rect1);
                        graphics.FillRectangle(Brushes.White, new Rectangle(new Point(rect1.Left, rect1.Bottom), new Size(rect1.Width, rectangle.Height - rect1.Height)));
                        // Lines are stacked from the top of the box downward. Each step adds
                        // valueSize.Height, which still holds the last measured (status) line's
                        // height, not each line's own height.
                        float stallsHeight = rect1.Top;//上一个文字绘制高度加上本身文字高度
                        value = "买卖委托(" + info.OrderOperator + ")";
                        graphics.DrawString(value, this.markTipFont, this.solidBrush10, new PointF(rectangle.Left, stallsHeight));
                        // After the header, the product label takes its name from
                        // GlobalData.productName, followed by the stock name and code.
                        stallsHeight += valueSize.Height;
                        //行情名称
                        value = string.Format("{0}名称:", GlobalData.productName) + info.StockName + "(" + info.StockCode + ")";
                        graphics.DrawString(value, this.markTipFont, this.solidBrush10, new PointF(rectangle.Left, stallsHeight));
                        stallsHeight += valueSize.Height;
                        value = "委托时间:" + string.Format("{0:HH:mm:ss}", info.OrderTime);
                        graphics.DrawString(value, this.markTipFont, this.solidBrush10, new PointF(rectangle.Left, stallsHeight));
                        stallsHeight += valueSize.Height;
                        if (info.OrderDirection == OrderDirectionCategory.Buy)
                            value = "委托方向:买入";
                        else
                            value = "委托方向:卖出";
                        graphics.DrawString(value, this.markTipFont, this.solidBrush10, new PointF(rectangle.Left, stallsHeight));
                        stallsHeight += valueSize.Height;
                        value = "委托价格:" + Convert.ToString(info.OrderPrice);
                        graphics.DrawString(value, this.markTipFont, this.solidBrush10, new PointF(rectangle.Left, stallsHeight));
                        stallsHeight += valueSize.Height;
                        value = "委托数量:" + Convert.ToString(info.OrderVolume);
                        graphics.DrawString(value, this.markTipFont, this.solidBrush10, new PointF(rectangle.Left, stallsHeight));
                        stallsHeight += valueSize.Height;
                        value = "成交均价:" + Convert.ToString(info.DealAveragePrice);
                        graphics.DrawString(value, this.markTipFont, this.solidBrush10, new PointF(rectangle.Left, stallsHeight));
                        stallsHeight += valueSize.Height;
                        value = "成交数量:" + Convert.ToString(info.DealVolume);
                        graphics.DrawString(value, this.markTipFont, this.solidBrush10, new PointF(rectangle.Left, stallsHeight));
                        stallsHeight += valueSize.Height;
                        value = "合同编号:" + Convert.ToString(info.ContractNO);
                        graphics.DrawString(value, this.markTipFont, this.solidBrush10, new PointF(rectangle.Left, stallsHeight));
                        stallsHeight += valueSize.Height;
                        // The status line uses the same two-way choice as in the measuring pass,
                        // so the drawn text matches the measured size.
                        if (info.OrderState == OrderStateCategory.Reported)
                        { value = "委托状态:已提交"; }
                        else
                        { value = "委托状态:已成交"; }
                        graphics.DrawString(value, this.markTipFont, this.solidBrush10, new PointF(rectangle.Left, stallsHeight));
                        stallsHeight += valueSize.Height;

                    }
                }

            }
        }
        #endregion
    }
}
