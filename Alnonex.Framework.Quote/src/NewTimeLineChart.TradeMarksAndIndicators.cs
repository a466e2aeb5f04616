/*
 * Draws buy and sell icons for order and deal records on the time-line chart, and shows a detail
 * tooltip next to the cross-curve point for each selected record. It also computes KDJ, MACD and
 * RSI series from a trend line's point values. The two drawing methods read the shared orderInfos
 * and dealInfos lists, stockCode, markTipFont and GetCrossCurvePoint, so each record's Region and
 * IsSelected must be set before they run. The three calculators touch no chart state. Each one
 * returns an array of decimal lists indexed like the input points, or null when the series is null
 * or has no points.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    public partial class NewTimeLineChart : QuoteChart
    {
        #region 6.画op委托标记fuct：DrawOrderInfoMark(Graphics graphics)
        /// <summary>
        /// 画op委托标记
        /// </summary>
        private void DrawOrderInfoMark(Graphics graphics)
        {
            #region 遍历委托标记，选中的标记需要显示提示
            // With no order records there is nothing to draw, so the method returns before any
            // measuring or drawing.
            if (this.orderInfos.Count == 0)
            {
                return;
            }
            // These working values are declared once outside the loop and reset at the start of
            // each selected record's tooltip, so one record's sizes never carry into the next.
            SizeF textSizeF;
            string tempString;
            float tempWidth = 0;
            float tempHeight = 0;
            Point tipPoint;
            SizeF tipsSize;
            Rectangle tempRect;
            Rectangle rectTitle;
            float top;


            foreach (OrderInfo orderInfo in this.orderInfos)
            {
                #region 绘图
                // A record is drawn only when its Region has been computed (non-empty) and it
                // belongs to the stock now shown. Records of other stocks, or records without a
                // region, are skipped, tooltip included.
                if (!(orderInfo.Region.IsEmpty)
                    && (orderInfo.StockCode == this.stockCode))
                {
                    // Buy records get the E_R icon. Every other direction value falls to the else
                    // branch and gets E_G. The icon is scaled into the record's Region rectangle.
                    if (orderInfo.OrderDirection == OrderDirectionCategory.Buy)
                    {
                        graphics.DrawIcon(Alnonex.Framework.Quote.Properties.Resources.E_R, orderInfo.Region);
                    }
                    else
                    {
                        graphics.DrawIcon(Alnonex.Framework.Quote.Properties.Resources.E_G, orderInfo.Region);
                    }

                    // Only selected records show a tooltip. Every tooltip is placed from the same
                    // cross-curve point, so if several records are selected at once, later
                    // tooltips are painted over earlier ones.
                    if (orderInfo.IsSelected)
                    {
                        // Reset the running width and height so this tooltip is sized only from
                        // its own lines.
                        textSizeF = new SizeF();
                        tempString = string.Empty;
                        tempWidth = 0;
                        tempHeight = 0;

                        //委托人
                        tempString = "买卖委托(" + orderInfo.OrderOperator + ")";
                        // Measuring pass: each of the nine tooltip lines is measured in
                        // markTipFont. Heights are summed and the width keeps the largest value
                        // seen. For example, widths 120, 150 and 130 leave tempWidth at 150.
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempWidth = textSizeF.Width;
                        tempHeight += textSizeF.Height;

                        tempString = "证券名称:" + orderInfo.StockName + "(" + orderInfo.StockCode + ")";
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //委托时间
                        tempString = "委托时间:" + String.Format("{0:HH:mm:ss}", orderInfo.OrderTime);
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //委托方向
                        if (orderInfo.OrderDirection == OrderDirectionCategory.Buy)
                        {
                            tempString = "委托方向:买入";
                        }
                        else
                        {
                            tempString = "委托方向:卖出";
                        }
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //委托价格
                        tempString = "委托价格:" + Convert.ToString(orderInfo.OrderPrice);
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //委托数量
                        tempString = "委托数量:" + Convert.ToString(orderInfo.OrderVolume);
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //成交均价
                        tempString = "成交均价:" + Convert.ToString(orderInfo.DealAveragePrice);
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //成交数量
                        tempString = "成交数量:" + Convert.ToString(orderInfo.DealVolume);
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //合同编号
                        tempString = "合同编号:" + Convert.ToString(orderInfo.ContractNO);
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //委托状态
                        if (orderInfo.OrderState == OrderStateCategory.Reported)
                        {
                            tempString = "委托状态:已提交";
                        }
                        else
                        {
                            tempString = "委托状态:已成交";
                        }
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }
                        tipPoint = new Point();
                        // The width gets a 5% margin (a widest line of 200 gives 210). The height
                        // is the exact sum of the measured line heights.
                        tipsSize = new SizeF(tempWidth * 1.05F, tempHeight);

                        #region 决定提示的位置
                        // The tooltip normally sits 8 pixels right of and below the cross-curve
                        // point. If that would run past the control's right or bottom edge, both
                        // coordinates flip together, even when only one edge overflows. Example:
                        // Width 400, point X 300, tip width 210 gives 300 + 8 + 210 = 518 > 400,
                        // so the tip moves to X = 300 - 210 = 90.
                        if (this.GetCrossCurvePoint().Key.X + 8 + tipsSize.Width > this.Width
                            || this.GetCrossCurvePoint().Key.Y + 8 + tipsSize.Height > this.Height)
                        {
                            // In the flipped case the box's bottom-right corner lands exactly on
                            // the cross-curve point. The float results are rounded to int by
                            // Convert.ToInt32.
                            tipPoint = new Point(Convert.ToInt32(this.GetCrossCurvePoint().Key.X - tipsSize.Width), Convert.ToInt32(this.GetCrossCurvePoint().Key.Y - tipsSize.Height));
                        }
                        else
                        {
                            tipPoint = new Point(this.GetCrossCurvePoint().Key.X + 8, this.GetCrossCurvePoint().Key.Y + 8);
                        }
                        #endregion

                        // SizeF.ToSize truncates the fractional part, so the filled box can be up
                        // to a pixel smaller than the measured size.
                        tempRect = new Rectangle(tipPoint, tipsSize.ToSize());
                        // At this point textSizeF holds the size of the last measured line, the
                        // status line. Its height sets the title band and, below, the vertical
                        // step between drawn lines.
                        rectTitle = new Rectangle(tempRect.Location, new Size(tempRect.Width, Convert.ToInt32(textSizeF.Height)));
                        // The first row gets an olive band (192, 192, 0) as a title background.
                        // The remaining height under it is filled white for the detail lines.
                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), rectTitle);
                        graphics.FillRectangle(new SolidBrush(Color.White), new Rectangle(new Point(rectTitle.Left, rectTitle.Bottom), new System.Drawing.Size(rectTitle.Width, tempRect.Height - rectTitle.Height)));
                        // Drawing starts at the box top, so the first line (operator) lands inside
                        // the coloured title band.
                        top = rectTitle.Top;

                        //委托人
                        tempString = "买卖委托(" + orderInfo.OrderOperator + ")";
                        // Drawing pass: the same strings are rebuilt in the same order as the
                        // measuring pass. A line added or changed in one pass must be changed in
                        // the other, or the box will not fit the text.
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        tempString = "证券名称:" + orderInfo.StockName + "(" + orderInfo.StockCode + ")";
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //委托时间
                        tempString = "委托时间:" + String.Format("{0:HH:mm:ss}", orderInfo.OrderTime);
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //委托方向
                        if (orderInfo.OrderDirection == OrderDirectionCategory.Buy)
                        {
                            tempString = "委托方向:买入";
                        }
                        else
                        {
                            tempString = "委托方向:卖出";
                        }
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //委托价格
                        tempString = "委托价格:" + Convert.ToString(orderInfo.OrderPrice);
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //委托数量
                        tempString = "委托数量:" + Convert.ToString(orderInfo.OrderVolume);
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //成交均价
                        tempString = "成交均价:" + Convert.ToString(orderInfo.DealAveragePrice);
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //成交数量
                        tempString = "成交数量:" + Convert.ToString(orderInfo.DealVolume);
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //合同编号
                        tempString = "合同编号:" + Convert.ToString(orderInfo.ContractNO);
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //委托状态
                        if (orderInfo.OrderState == OrderStateCategory.Reported)
                        {
                            tempString = "委托状态:已提交";
                        }
                        else
                        {
                            tempString = "委托状态:已成交";
                        }
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion

        #region 7.画op成交标记fuct：DrawDealInfoMark(Graphics graphics)
        /// <summary>
        /// 画op成交标记
        /// </summary>
        private void DrawDealInfoMark(Graphics graphics)
        {
            #region 遍历成交标记，选中的标记需要显示提示
            // No deal records means nothing to draw, so the method returns at once.
            if (this.dealInfos.Count == 0)
            {
                return;
            }
            SizeF textSizeF;
            string tempString;
            float tempWidth = 0;
            float tempHeight = 0;
            Point tipPoint;
            SizeF tipsSize;
            Rectangle tempRect;
            Rectangle rectTitle;
            float top;


            foreach (DealInfo dealInfo in this.dealInfos)
            {
                #region 绘图
                // Same filter as for orders: only deals with a computed Region and the current
                // stock code are drawn or can show a tooltip.
                if (!(dealInfo.Region.IsEmpty)
                    && (dealInfo.StockCode == this.stockCode))
                {
                    // Buy deals use D_R and every other direction uses D_G, drawn scaled into
                    // Region.
                    if (dealInfo.OrderDirection == OrderDirectionCategory.Buy)
                    {
                        graphics.DrawIcon(Alnonex.Framework.Quote.Properties.Resources.D_R, dealInfo.Region);
                    }
                    else
                    {
                        graphics.DrawIcon(Alnonex.Framework.Quote.Properties.Resources.D_G, dealInfo.Region);
                    }

                    // Each selected deal draws its own tooltip from the shared cross-curve point.
                    // Overlapping selections stack in list order.
                    if (dealInfo.IsSelected)
                    {
                        textSizeF = new SizeF();
                        tempString = string.Empty;
                        tempWidth = 0;
                        tempHeight = 0;

                        //成交人
                        tempString = "买卖成交(" + dealInfo.DealOperator + ")";
                        // The deal tooltip measures seven lines: operator, stock, time, direction,
                        // average price, volume and number. It has no order price, order volume or
                        // state lines. The width again keeps the widest line and the height sums
                        // every line.
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempWidth = textSizeF.Width;
                        tempHeight += textSizeF.Height;

                        tempString = "证券名称:" + dealInfo.StockName + "(" + dealInfo.StockCode + ")";
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //成交时间
                        tempString = "成交时间:" + String.Format("{0:HH:mm:ss}", dealInfo.DealTime);
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //委托方向
                        if (dealInfo.OrderDirection == OrderDirectionCategory.Buy)
                        {
                            tempString = "委托方向:买入";
                        }
                        else
                        {
                            tempString = "委托方向:卖出";
                        }
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //成交均价
                        tempString = "成交均价:" + Convert.ToString(dealInfo.DealAveragePrice);
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //成交数量
                        tempString = "成交数量:" + Convert.ToString(dealInfo.DealVolume);
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        //成交编号
                        tempString = "成交编号:" + Convert.ToString(dealInfo.ContractNO);
                        textSizeF = graphics.MeasureString(tempString, this.markTipFont);
                        tempHeight += textSizeF.Height;
                        if (tempWidth < textSizeF.Width)
                        {
                            tempWidth = textSizeF.Width;
                        }

                        tipPoint = new Point();
                        // Width gets the same 5% margin as the order tooltip. Height is the sum of
                        // the seven measured heights.
                        tipsSize = new SizeF(tempWidth * 1.05F, tempHeight);

                        #region 决定提示的位置
                        // Same placement rule as the order tooltip: an 8-pixel offset from the
                        // cross-curve point, or a box ending at that point when it would cross the
                        // right or bottom edge.
                        if (this.GetCrossCurvePoint().Key.X + 8 + tipsSize.Width > this.Width
                            || this.GetCrossCurvePoint().Key.Y + 8 + tipsSize.Height > this.Height)
                        {
                            tipPoint = new Point(Convert.ToInt32(this.GetCrossCurvePoint().Key.X - tipsSize.Width), Convert.ToInt32(this.GetCrossCurvePoint().Key.Y - tipsSize.Height));
                        }
                        else
                        {
                            tipPoint = new Point(this.GetCrossCurvePoint().Key.X + 8, this.GetCrossCurvePoint().Key.Y + 8);
                        }
                        #endregion

                        tempRect = new Rectangle(tipPoint, tipsSize.ToSize());
                        // The title band and row step use the height of the last measured line,
                        // the deal-number line.
                        rectTitle = new Rectangle(tempRect.Location, new Size(tempRect.Width, Convert.ToInt32(textSizeF.Height)));
                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), rectTitle);
                        graphics.FillRectangle(new SolidBrush(Color.White), new Rectangle(new Point(rectTitle.Left, rectTitle.Bottom), new System.Drawing.Size(rectTitle.Width, tempRect.Height - rectTitle.Height)));
                        top = rectTitle.Top;

                        //成交人
                        tempString = "买卖成交(" + dealInfo.DealOperator + ")";
                        // The lines are drawn in the same order they were measured. Both passes
                        // must stay in step for the box to fit.
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        tempString = "证券名称:" + dealInfo.StockName + "(" + dealInfo.StockCode + ")";
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //成交时间
                        tempString = "成交时间:" + String.Format("{0:HH:mm:ss}", dealInfo.DealTime);
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //委托方向
                        if (dealInfo.OrderDirection == OrderDirectionCategory.Buy)
                        {
                            tempString = "委托方向:买入";
                        }
                        else
                        {
                            tempString = "委托方向:卖出";
                        }
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //成交均价
                        tempString = "成交均价:" + Convert.ToString(dealInfo.DealAveragePrice);
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //成交数量
                        tempString = "成交数量:" + Convert.ToString(dealInfo.DealVolume);
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;

                        //成交编号
                        tempString = "成交编号:" + Convert.ToString(dealInfo.ContractNO);
                        graphics.DrawString(tempString, this.markTipFont, new SolidBrush(Color.Black), new PointF(tempRect.Left, top));
                        top += textSizeF.Height;
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion

        #region 21.计算KDJ函数(分时图用)fuc:CalculateKDJFS
        /// <summary>
        /// 计算KDJ函数
        /// </summary>
        private List<decimal>[] CalculateKDJFS(TrendLineSeries timeLineTrendLine, int rsvPeriod, int kPeriod, int dPeriod)
        {
            // A null series or one with no points gives null rather than empty lists, so callers
            // must check for null before indexing the result.
            if (timeLineTrendLine == null || timeLineTrendLine.TrendLinePoints.Count == 0)
            {
                return null;
            }

            // RSV gets one value per point: the warm-up loop adds min(rsvPeriod, count) values and
            // the second loop adds the rest, for a positive rsvPeriod.
            List<decimal> rsv = new List<decimal>();
            decimal max = timeLineTrendLine.TrendLinePoints[0].Data;
            decimal min = timeLineTrendLine.TrendLinePoints[0].Data;

            // The warm-up runs over the first rsvPeriod points using a running max and min from
            // point 0. The RSV for point i uses only points 0..i. If rsvPeriod is larger than the
            // point count, the warm-up stops at the last point.
            for (int i = 0; i < rsvPeriod && i < timeLineTrendLine.TrendLinePoints.Count; i++)
            {
                if (max < timeLineTrendLine.TrendLinePoints[i].Data)
                {
                    max = timeLineTrendLine.TrendLinePoints[i].Data;
                }
                if (min > timeLineTrendLine.TrendLinePoints[i].Data)
                {
                    min = timeLineTrendLine.TrendLinePoints[i].Data;
                }
                // A flat range (max equals min) records 0 instead of dividing by zero, so a price
                // that has not moved yet reads as RSV 0.
                if (max == min)
                {
                    rsv.Add(0);
                }
                else
                {
                    // RSV is the point's position within the range, scaled to 0–100. Example:
                    // points 10, 12, 11 give max 12 and min 10 at the third point, so (11 - 10) /
                    // (12 - 10) * 100 = 50.
                    rsv.Add((timeLineTrendLine.TrendLinePoints[i].Data - min) / (max - min) * 100);
                }
            }

            // Once a full window is available, min and max are found afresh over the last
            // rsvPeriod points, i - rsvPeriod + 1 through i. With rsvPeriod 9, point 9 uses points
            // 1 through 9. This rescan costs rsvPeriod steps per point.
            for (int i = rsvPeriod; i < timeLineTrendLine.TrendLinePoints.Count; i++)
            {
                min = timeLineTrendLine.TrendLinePoints[i - rsvPeriod + 1].Data;
                max = timeLineTrendLine.TrendLinePoints[i - rsvPeriod + 1].Data;

                for (int j = i - rsvPeriod + 1; j <= i; j++)
                {
                    if (min > timeLineTrendLine.TrendLinePoints[j].Data)
                    {
                        min = timeLineTrendLine.TrendLinePoints[j].Data;
                    }
                    if (max < timeLineTrendLine.TrendLinePoints[j].Data)
                    {
                        max = timeLineTrendLine.TrendLinePoints[j].Data;
                    }
                }

                // Same flat-window rule as the warm-up: equal min and max give RSV 0.
                if (min == max)
                {
                    rsv.Add(0);
                }
                else
                {
                    rsv.Add((timeLineTrendLine.TrendLinePoints[i].Data - min) / (max - min) * 100);
                }
            }

            // K starts at 0 no matter what RSV[0] is, and rsv[0] is never used. Each later K is
            // (kPeriod - 1)/kPeriod of the previous K plus RSV/kPeriod. Example: kPeriod 3,
            // previous K 0, RSV 50 gives 50 / 3 ≈ 16.67. A kPeriod of 0 throws
            // DivideByZeroException from the decimal division.
            List<decimal> k = new List<decimal>();
            k.Add(0);
            for (int i = 1; i < rsv.Count; i++)
            {
                decimal data = Convert.ToDecimal(kPeriod - 1) / kPeriod * k[i - 1] + 1 / Convert.ToDecimal(kPeriod) * rsv[i];

                // K is clamped to the 0–100 range before it is stored and used as the next step's
                // previous value.
                if (data < 0)
                {
                    data = 0;
                }
                else if (data > 100)
                {
                    data = 100;
                }
                k.Add(data);
            }

            // D applies the same smoothing to K with dPeriod, starting from 0. A dPeriod of 0
            // throws DivideByZeroException from the decimal division.
            List<decimal> d = new List<decimal>();
            d.Add(0);
            for (int i = 1; i < k.Count; i++)
            {
                decimal data = Convert.ToDecimal(dPeriod - 1) / dPeriod * d[i - 1] + 1 / Convert.ToDecimal(dPeriod) * k[i];

                if (data < 0)
                {
                    data = 0;
                }
                else if (data > 100)
                {
                    data = 100;
                }
                d.Add(data);
            }

            List<decimal> jValues = new List<decimal>();
            for (int i = 0; i < k.Count; i++)
            {
                // J is 3K - 2D, clamped to 0–100. Example: K 60 and D 40 give 100. K 30 and D 50
                // give -10, stored as 0.
                decimal data = 3 * k[i] - 2 * d[i];

                if (data < 0)
                {
                    data = 0;
                }
                else if (data > 100)
                {
                    data = 100;
                }
                jValues.Add(data);
            }
            // Returned in the order K, D, J, each with one value per RSV entry.
            List<decimal>[] returnDateList = new List<decimal>[3] { k, d, jValues };
            return returnDateList;
        }
        #endregion

        #region 16.计算MACD函数(分时图用)fuc:CalculateMACDFS
        /// <summary>
        /// 计算MACD函数
        /// </summary>
        private List<decimal>[] CalculateMACDFS(TrendLineSeries timeLineTrendLine, int diffShortPeriod, int diffLongPeriod, int deaPeriod)
        {
            // A null or empty series returns null, and callers must handle that.
            if (timeLineTrendLine == null || timeLineTrendLine.TrendLinePoints.Count == 0)
            {
                return null;
            }

            List<decimal> diff = new List<decimal>();
            List<decimal> dea = new List<decimal>();
            List<decimal> macd = new List<decimal>();
            List<decimal> dashedLine = new List<decimal>();

            // Index 0 of every list is seeded with 0, so each output list has exactly one value
            // per input point and aligns with the point indexes.
            diff.Add(0);
            dea.Add(0);
            macd.Add(0);
            dashedLine.Add(0);

            // The EMA smoothing factor is 2/(N+1). A period of 12 gives 2/13 ≈ 0.154 and a period
            // of 26 gives 2/27 ≈ 0.074. A period of -1 would divide by zero.
            decimal diffShortCoefficient = 2 / Convert.ToDecimal(diffShortPeriod + 1);
            decimal diffLongCoefficient = 2 / Convert.ToDecimal(diffLongPeriod + 1);
            decimal deaCoefficient = 2 / Convert.ToDecimal(deaPeriod + 1);

            // DEA starts from 0 rather than from the first DIFF, so it rises from zero over the
            // first points.
            decimal previousDEA = 0;

            // Both EMAs start at the first point's value, which is why DIFF at index 0 is 0.
            decimal emaShort = timeLineTrendLine.TrendLinePoints[0].Data;
            decimal emaLong = timeLineTrendLine.TrendLinePoints[0].Data;
            for (int i = 1; i < timeLineTrendLine.TrendLinePoints.Count; i++)
            {
                // Each EMA is factor * current value + (1 - factor) * previous EMA. The previous
                // values are updated only after DIFF is computed from both.
                decimal ema_s = diffShortCoefficient * timeLineTrendLine.TrendLinePoints[i].Data + (1 - diffShortCoefficient) * emaShort;
                decimal ema_l = diffLongCoefficient * timeLineTrendLine.TrendLinePoints[i].Data + (1 - diffLongCoefficient) * emaLong;

                diff.Add(ema_s - ema_l);
                emaShort = ema_s;
                emaLong = ema_l;

                // diff[i] exists here because exactly one DIFF is added per iteration after the
                // seed, keeping the list index equal to the point index.
                decimal deaData = deaCoefficient * diff[i] + (1 - deaCoefficient) * previousDEA;
                dea.Add(deaData);
                previousDEA = deaData;
                // The histogram value is twice DIFF minus DEA. Example: DIFF 0.3 and DEA 0.1 give
                // 0.4.
                decimal macdData = 2 * (diff[i] - dea[i]);
                macd.Add(macdData);
                // dashedLine is a constant zero line of the same length, returned for drawing a
                // reference axis.
                dashedLine.Add(0);
            }
            // Returned in the order DIFF, DEA, MACD histogram, zero line.
            List<decimal>[] returnDateList = new List<decimal>[] { diff, dea, macd, dashedLine };
            return returnDateList;
        }
        #endregion

        #region 17.计算RSI函数(分时图用)fuc:CalculateRSIFS
        /// <summary>
        /// 计算RSI函数
        /// </summary>
        private List<decimal>[] CalculateRSIFS(TrendLineSeries timeLineTrendLine, int firstPeriod, int secondPeriod, int thirdPeriod)
        {
            // A null or empty series returns null, and callers must check for it.
            if (timeLineTrendLine == null || timeLineTrendLine.TrendLinePoints.Count == 0)
            {
                return null;
            }

            // The three "Calculate" sums hold the total absolute change in each window, the
            // denominator. The three sums below hold only the rising changes, the numerator. RSI
            // for a window is rising total / absolute total * 100.
            decimal sumChangeUpDataCalculateGroupFirstPeriod = 0;
            decimal sumChangeUpDataCalculateGroupSecondPeriod = 0;
            decimal sumChangeUpDataCalculateGroupThirdPeriod = 0;

            decimal sumChangeUpDataGroupFirstPeriod = 0;
            decimal sumChangeUpDataGroupSecondPeriod = 0;
            decimal sumChangeUpDataGroupThirdPeriod = 0;

            List<decimal> changeUpList = new List<decimal>();
            List<decimal> rsiFirstPeriodList = new List<decimal>();
            List<decimal> rsiSecondPeriodList = new List<decimal>();
            List<decimal> rsiThirdPeriodList = new List<decimal>();
            List<decimal> dashedLine20List = new List<decimal>();
            List<decimal> dashedLine80List = new List<decimal>();

            // Index 0 seeds every list. The RSI lists start with decimal.MinValue as a marker for
            // no value, and the 20 and 80 lists are constant guide lines, one value per point.
            changeUpList.Add(0);
            rsiFirstPeriodList.Add(decimal.MinValue);
            rsiSecondPeriodList.Add(decimal.MinValue);
            rsiThirdPeriodList.Add(decimal.MinValue);
            dashedLine20List.Add(20);
            dashedLine80List.Add(80);

            for (int i = 1; i < timeLineTrendLine.TrendLinePoints.Count; i++)
            {
                dashedLine20List.Add(20);
                dashedLine80List.Add(80);

                // The change from the previous point goes into all three windows' sums at once and
                // is also kept in changeUpList, so it can be removed later when it leaves a
                // window.
                decimal changeUp = timeLineTrendLine.TrendLinePoints[i].Data - timeLineTrendLine.TrendLinePoints[i - 1].Data;

                sumChangeUpDataGroupFirstPeriod += changeUp > 0 ? changeUp : 0;
                sumChangeUpDataGroupSecondPeriod += changeUp > 0 ? changeUp : 0;
                sumChangeUpDataGroupThirdPeriod += changeUp > 0 ? changeUp : 0;

                sumChangeUpDataCalculateGroupFirstPeriod += Math.Abs(changeUp);
                sumChangeUpDataCalculateGroupSecondPeriod += Math.Abs(changeUp);
                sumChangeUpDataCalculateGroupThirdPeriod += Math.Abs(changeUp);

                changeUpList.Add(changeUp);


                // While i is below firstPeriod, no window is full and each RSI uses every change
                // seen so far.
                if (i < firstPeriod)
                {
                    // When every change so far is zero, the previous RSI is repeated instead of
                    // dividing by zero. At i = 1 that repeats the decimal.MinValue marker.
                    if (sumChangeUpDataCalculateGroupFirstPeriod == 0)
                    {
                        rsiFirstPeriodList.Add(rsiFirstPeriodList[i - 1]);
                    }
                    else
                    {
                        // Example: changes +2, -1, +1 give a rising sum of 3 and an absolute sum
                        // of 4, so RSI = 75.
                        rsiFirstPeriodList.Add(sumChangeUpDataGroupFirstPeriod / sumChangeUpDataCalculateGroupFirstPeriod * 100);
                    }

                    if (sumChangeUpDataCalculateGroupSecondPeriod == 0)
                    {
                        rsiSecondPeriodList.Add(rsiSecondPeriodList[i - 1]);
                    }
                    else
                    {
                        rsiSecondPeriodList.Add(sumChangeUpDataGroupSecondPeriod / sumChangeUpDataCalculateGroupSecondPeriod * 100);
                    }

                    if (sumChangeUpDataCalculateGroupThirdPeriod == 0)
                    {
                        rsiThirdPeriodList.Add(rsiThirdPeriodList[i - 1]);
                    }
                    else
                    {
                        rsiThirdPeriodList.Add(sumChangeUpDataGroupThirdPeriod / sumChangeUpDataCalculateGroupThirdPeriod * 100);
                    }
                }
                else
                {
                    // Here the first window has reached firstPeriod changes. Its value is taken
                    // before the oldest change is removed at the end of this branch.
                    if (sumChangeUpDataCalculateGroupFirstPeriod == 0)
                    {
                        rsiFirstPeriodList.Add(rsiFirstPeriodList[i - 1]);
                    }
                    else
                    {
                        rsiFirstPeriodList.Add(sumChangeUpDataGroupFirstPeriod / sumChangeUpDataCalculateGroupFirstPeriod * 100);
                    }

                    // The second and third windows can only begin dropping old changes inside this
                    // branch, once i has reached firstPeriod. They act as sliding windows of their
                    // own lengths when the periods are given in ascending order.
                    if (i < secondPeriod)
                    {
                        if (sumChangeUpDataCalculateGroupSecondPeriod == 0)
                        {
                            rsiSecondPeriodList.Add(rsiSecondPeriodList[i - 1]);
                        }
                        else
                        {
                            rsiSecondPeriodList.Add(sumChangeUpDataGroupSecondPeriod / sumChangeUpDataCalculateGroupSecondPeriod * 100);
                        }

                        if (sumChangeUpDataCalculateGroupThirdPeriod == 0)
                        {
                            rsiThirdPeriodList.Add(rsiThirdPeriodList[i - 1]);
                        }
                        else
                        {
                            rsiThirdPeriodList.Add(sumChangeUpDataGroupThirdPeriod / sumChangeUpDataCalculateGroupThirdPeriod * 100);
                        }
                    }
                    else
                    {
                        if (sumChangeUpDataCalculateGroupSecondPeriod == 0)
                        {
                            rsiSecondPeriodList.Add(rsiSecondPeriodList[i - 1]);
                        }
                        else
                        {
                            rsiSecondPeriodList.Add(sumChangeUpDataGroupSecondPeriod / sumChangeUpDataCalculateGroupSecondPeriod * 100);
                        }

                        if (i < thirdPeriod)
                        {
                            if (sumChangeUpDataCalculateGroupThirdPeriod == 0)
                            {
                                rsiThirdPeriodList.Add(rsiThirdPeriodList[i - 1]);
                            }
                            else
                            {
                                rsiThirdPeriodList.Add(sumChangeUpDataGroupThirdPeriod / sumChangeUpDataCalculateGroupThirdPeriod * 100);
                            }
                        }
                        else
                        {
                            if (sumChangeUpDataCalculateGroupThirdPeriod == 0)
                            {
                                rsiThirdPeriodList.Add(rsiThirdPeriodList[i - 1]);
                            }
                            else
                            {
                                rsiThirdPeriodList.Add(sumChangeUpDataGroupThirdPeriod / sumChangeUpDataCalculateGroupThirdPeriod * 100);
                            }

                            // After the value at i is taken, the change at i - thirdPeriod + 1
                            // leaves the sums. At i = thirdPeriod the value used changes 1 to
                            // thirdPeriod, then change 1 is dropped, so the next step covers
                            // changes 2 to thirdPeriod + 1.
                            sumChangeUpDataCalculateGroupThirdPeriod -= Math.Abs(changeUpList[i - thirdPeriod + 1]);
                            sumChangeUpDataGroupThirdPeriod -= changeUpList[i - thirdPeriod + 1] > 0 ? changeUpList[i - thirdPeriod + 1] : 0;
                        }

                        // Same removal for the second window: the oldest of its secondPeriod
                        // changes leaves both sums after this step's value is recorded.
                        sumChangeUpDataCalculateGroupSecondPeriod -= Math.Abs(changeUpList[i - secondPeriod + 1]);
                        sumChangeUpDataGroupSecondPeriod -= changeUpList[i - secondPeriod + 1] > 0 ? changeUpList[i - secondPeriod + 1] : 0;
                    }
                    // Same removal for the first window, so the next point's RSI covers exactly
                    // the latest firstPeriod changes.
                    sumChangeUpDataCalculateGroupFirstPeriod -= Math.Abs(changeUpList[i - firstPeriod + 1]);
                    sumChangeUpDataGroupFirstPeriod -= changeUpList[i - firstPeriod + 1] > 0 ? changeUpList[i - firstPeriod + 1] : 0;
                }
            }
            // Returned in the order RSI for the first, second and third periods, then the 20 line
            // and the 80 line, all one value per point.
            List<decimal>[] returnDateList = new List<decimal>[] { rsiFirstPeriodList, rsiSecondPeriodList, rsiThirdPeriodList, dashedLine20List, dashedLine80List };
            return returnDateList;
        }
        #endregion
    }
}
