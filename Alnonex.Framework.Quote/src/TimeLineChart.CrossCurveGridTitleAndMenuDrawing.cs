/*
 * Paints the overlays of the time-line chart onto a supplied Graphics: the cross-hair, the time
 * grid, each panel's title row of labels and values, and the indicator menu tab bar along the
 * bottom. Every method holds draw_lock for its whole body, so these passes never overlap each
 * other or any other code that locks the same object. That lock matters because DrawGrid changes
 * Width and DashStyle on the shared pen6 and pen1 objects in place. The panel named
 * "IndicatorMenu" is skipped by the cross-hair, grid and title passes and is painted only by
 * DrawIndicatorMenu. The cross-hair and the title values both read crossCurveIndex, so the title
 * row shows the values at the cross-hair's column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Alnonex.Framework.Quote
{
    public partial class TimeLineChart : Alnonex.Framework.Quote.ChartElement.QuoteChart
    {
        #region 画制竖线
        /// <summary>
        /// 绘制竖线
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawCrossCurve(Graphics graphics)
        {
            // Held for the whole method, as in the other drawing methods here, so the index, the
            // panels and the shared pens are not used by another locked pass at the same time.
            lock (draw_lock)
            {
                // Nothing is drawn unless the cross-hair is switched on and crossCurveIndex lies
                // in 0 to CurrentPointsNum - 1. An index of -1, or one at or past
                // CurrentPointsNum, returns at once.
                if (!(base.isShowCrossCurve && base.crossCurveIndex < CurrentPointsNum && base.crossCurveIndex >= 0))
                {
                    return;
                }
                // When isKeyDown is set, the horizontal line follows the data. Its Y is the first
                // trend series of the "TimeLine" panel at crossCurveIndex, mapped to pixels by
                // CoordinateValueToPanelValue. This needs that panel and at least crossCurveIndex
                // + 1 points in that series.
                if (isKeyDown)
                {
                    graphics.DrawLine(
                        pen5,
                        new PointF(chartPanels["TimeLine"].WorkSpace.Left,
                        CoordinateValueToPanelValue(chartPanels["TimeLine"],
                        chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data)),
                        new PointF(
                            chartPanels["TimeLine"].WorkSpace.Right,
                            CoordinateValueToPanelValue(chartPanels["TimeLine"],
                            chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[crossCurveIndex].Data))
                        );
                    // The vertical line is drawn at one x through every panel except the menu, so
                    // it crosses all stacked panels at the same time slot.
                    foreach (Alnonex.Framework.Quote.ChartElement.ChartPanel chartPanel in chartPanels.Values)
                    {
                        if (chartPanel.PanelName == "IndicatorMenu") continue;
                        int x1 = chartPanel.WorkSpace.Left + 2;
                        // x comes from the index, not from a pointer position: the work space Left
                        // + 2, plus AxisSpace per point. Example: Left 50, AxisSpace 2 and index
                        // 10 give 52 + 20 = 72.
                        int x = Convert.ToInt32(x1 + AxisSpace * crossCurveIndex);
                        graphics.DrawLine(
                            pen5,
                            new PointF(x, chartPanel.WorkSpace.Top),
                            new PointF(x, chartPanel.WorkSpace.Bottom)
                        );
                    }
                }
                else
                {
                    // Otherwise GetCrossCurvePoint supplies a point and a flag. Only the point's Y
                    // is used here, and when the flag is false neither line is drawn.
                    KeyValuePair<Point, bool> crosscurvePointAndNeedToDraw = GetCrossCurvePoint();
                    if (crosscurvePointAndNeedToDraw.Value)
                    {
                        graphics.DrawLine(
                            pen5,
                            new PointF(chartPanels["TimeLine"].WorkSpace.Left, crosscurvePointAndNeedToDraw.Key.Y),
                            new PointF(chartPanels["TimeLine"].WorkSpace.Right, crosscurvePointAndNeedToDraw.Key.Y)
                        );
                        foreach (Alnonex.Framework.Quote.ChartElement.ChartPanel chartPanel in chartPanels.Values)
                        {
                            if (chartPanel.PanelName == "IndicatorMenu") continue;
                            int x1 = chartPanel.WorkSpace.Left + 2;
                            // Same x formula as the isKeyDown branch, so both modes put the
                            // vertical line on the same column for a given index. Only the
                            // horizontal line's Y comes from a different source.
                            int x = Convert.ToInt32(x1 + AxisSpace * crossCurveIndex);
                            graphics.DrawLine(
                                pen5,
                                new Point(x, chartPanel.WorkSpace.Top),
                                new Point(x, chartPanel.WorkSpace.Bottom)
                            );
                        }
                    }
                }
            }
        }

        #endregion

        #region 画分割线
        /// <summary>
        /// 绘制网格状分割线，横竖都是
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawGrid(Graphics graphics)
        {
            // Same lock as the other drawing passes. DrawGrid mutates shared pens, so overlapping
            // passes would see each other's pen settings.
            lock (draw_lock)
            {
                // Without any of today's units there is no grid at all: nothing is drawn and the
                // pens are left as they were.
                if (trendUnitsToday == null || trendUnitsToday.Count == 0) return;
                // The number of entries in trendUnitsCollection picks the layout. One entry gives
                // a single full-width time axis. More entries split the width into equal blocks,
                // with the 30-minute lines drawn only in the last block.
                int intervalCount = trendUnitsCollection.Count;
                // startAndEndTime must hold a value with at least two elements. Lines mark every
                // 30 minutes strictly after the start and strictly before the end.
                DateTime startDataTime = startAndEndTime.Value[0];
                DateTime endDataTime = startAndEndTime.Value[1];
                foreach (Alnonex.Framework.Quote.ChartElement.ChartPanel chartPanel in chartPanels.Values)
                {
                    if (chartPanel.PanelName == "IndicatorMenu") continue;
                    if (intervalCount == 1)
                    {
                        // Pixels per 30 minutes are WorkSpaceWidth * 30 / totalMinuterCapacity.
                        // Example: width 480 and capacity 240 give 60 px, so a line every 60 px.
                        double intervalWidth = Convert.ToDouble(WorkSpaceWidth) * 30 / totalMinuterCapacity;
                        // pen refers to the same Pen object as pen6, so each Width and DashStyle
                        // change below stays on pen6 after this method returns.
                        Pen pen = pen6;
                        DateTime dateTimeSplitTheLine = startDataTime;
                        // xStartPosition is a running cursor. Most cases move it right by one
                        // intervalWidth before drawing, so a time span the loop jumps over adds no
                        // width.
                        double xStartPosition = (double)chartPanel.WorkSpace.Left;
                        while (dateTimeSplitTheLine.CompareTo(endDataTime) < 0)
                        {
                            // The time is stepped first and then tested against the end, so
                            // neither the start time nor the end time gets a line.
                            dateTimeSplitTheLine = dateTimeSplitTheLine.AddMinutes(30);
                            if (dateTimeSplitTheLine.CompareTo(endDataTime) >= 0)
                            {
                                break;
                            }
                            bool handledByBreak = false;
                            // The first break in breakTimes, in enumeration order, that passes the
                            // test below decides how this line is drawn, and later entries are
                            // ignored for it. The test subtracts the break end (Value) from the
                            // line time and counts only the Hours and Minutes parts. A line time
                            // before the break end gives a negative total and passes; one 30 or
                            // more minutes past the end fails and moves on to the next break.
                            foreach (KeyValuePair<DateTime, DateTime> breakTime in breakTimes)
                            {
                                //offset是否小于30分钟
                                if (!(dateTimeSplitTheLine.Subtract(breakTime.Value).Hours * 60 + dateTimeSplitTheLine.Subtract(breakTime.Value).Minutes < 30))
                                {
                                    continue;
                                }
                                // Line time before the break start (Key): an ordinary thin dotted
                                // line one step to the right.
                                if (dateTimeSplitTheLine.CompareTo(breakTime.Key) < 0)
                                {  //当前时间早于休息开始时间
                                    handledByBreak = true;
                                    xStartPosition = xStartPosition + intervalWidth;
                                    pen.Width = 0.1f;
                                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                    graphics.DrawLine(
                                        pen,
                                        new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Top),
                                        new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Bottom)
                                    );
                                    break;
                                }
                                // Line exactly at the break start. A break shorter than 30 minutes
                                // still gets a dotted line. A longer one gets a 2 px solid line,
                                // and the time jumps to the break end, so the break takes no
                                // width. Example: start 9:30, break 11:30 to 13:00, 60 px per
                                // step, Left 0. The 11:30 line is solid at 240, and the next line
                                // is 13:30, dotted at 300.
                                if (dateTimeSplitTheLine.CompareTo(breakTime.Key) == 0)
                                {   //与开始时间重叠
                                    handledByBreak = true;
                                    xStartPosition = xStartPosition + intervalWidth;
                                    // Break length counts only its Hours and Minutes parts,
                                    // compared with 30.
                                    TimeSpan sp = breakTime.Value.Subtract(breakTime.Key);
                                    if ((sp.Hours * 60 + sp.Minutes) < 30)//休息时间小于30分钟 虚线画
                                    {
                                        pen.Width = 0.1f;
                                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                    }
                                    else
                                    {
                                        pen.Width = 2f;
                                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                        dateTimeSplitTheLine = breakTime.Value;
                                    }

                                    graphics.DrawLine(
                                        pen,
                                        new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Top),
                                        new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Bottom)
                                    );
                                    break;
                                }
                                else
                                { //break Start -- End 之间
                                    // Line time after the break start and, by the test above,
                                    // before or less than 30 minutes past the break end.
                                    handledByBreak = true;
                                    TimeSpan sp = breakTime.Value.Subtract(breakTime.Key);
                                    // A break shorter than 30 minutes never gets a solid line or a
                                    // jump; the grid just carries on in 30-minute steps.
                                    if ((sp.Hours * 60 + sp.Minutes) < 30)//小于30分钟，虚线过
                                    {
                                        xStartPosition = xStartPosition + intervalWidth;
                                        pen.Width = 0.1f;
                                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                        graphics.DrawLine(
                                            pen,
                                            new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Top),
                                            new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Bottom)
                                        );
                                    }
                                    else
                                    {
                                        // The line time is still inside a long break. The solid
                                        // line is placed from the break start, not from the
                                        // cursor. Minutes from the chart start to the break start
                                        // are divided by 30 in integer arithmetic, so the line
                                        // lands on the last 30-minute mark at or before the break
                                        // start. Example: start 9:30, break at 11:45, 60 px steps:
                                        // 135 / 30 = 4, so x = Left + 240.
                                        if (dateTimeSplitTheLine.CompareTo(breakTime.Value) <= 0)
                                        {
                                            pen.Width = 2f;
                                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                            //时间的偏移，换算成像素值，这个就是最近一次线的位置
                                            TimeSpan offset = breakTime.Key.Subtract(startDataTime);
                                            xStartPosition = chartPanel.WorkSpace.Left + ((offset.Hours * 60 + offset.Minutes) / 30) * intervalWidth;
                                            graphics.DrawLine(//然后画出
                                            pen,
                                            new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Top),
                                            new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Bottom));
                                            // The loop next marks break end + 30 minutes, with the
                                            // cursor left at the recomputed position, so the break
                                            // adds no width.
                                            dateTimeSplitTheLine = breakTime.Value;
                                        }
                                        else
                                        {//时间如果没结束，该加30接着画
                                            // Past the end of a long break but within 30 minutes
                                            // of it: an ordinary dotted line one step on.
                                            pen.Width = 0.1f;
                                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                            xStartPosition = xStartPosition + intervalWidth;
                                            graphics.DrawLine(
                                                pen,
                                                new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Top),
                                                new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Bottom)
                                             );
                                        }
                                    }
                                    break;
                                }
                            }
                            // No break matched, so this is an ordinary dotted 30-minute line one
                            // step to the right.
                            if (!handledByBreak)
                            {
                                pen.Width = 0.1f;
                                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                xStartPosition = xStartPosition + intervalWidth;
                                graphics.DrawLine(
                                    pen,
                                    new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Top),
                                    new PointF(Convert.ToSingle(xStartPosition), chartPanel.WorkSpace.Bottom)
                                );
                            }
                        }

                    }
                    else
                    {
                        // pen is the shared pen1 object. It is reset to 1 px solid for each panel
                        // because the loop below leaves it dotted or 2 px, and the day separators
                        // drawn next rely on the reset.
                        Pen pen = pen1;
                        pen.Width = 1f;
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                        // Integer division gives each block WorkSpaceWidth / intervalCount whole
                        // pixels, dropping any remainder. Example: width 600 and 3 blocks give 200
                        // px. With totalMinuterCapacity 240, intervalWidthDivideMinute is 200 * 30
                        // / 240 = 25 px per 30 minutes.
                        int intervalWidth = WorkSpaceWidth / intervalCount;
                        DateTime DateTimeSplitTheLine = startDataTime;
                        double intervalWidthDivideMinute = Convert.ToDouble(intervalWidth) * 30 / totalMinuterCapacity;
                        // Solid separators sit at Left + i * intervalWidth for i from 1 to
                        // intervalCount - 1. With 3 blocks of 200 px that is Left + 200 and Left +
                        // 400, with none at either edge.
                        for (int i = 1; i < intervalCount; i++)
                            graphics.DrawLine(
                                pen,
                                new PointF(chartPanel.WorkSpace.Left + i * intervalWidth, chartPanel.WorkSpace.Top),
                                new PointF(chartPanel.WorkSpace.Left + i * intervalWidth, chartPanel.WorkSpace.Bottom)
                            );
                        // The 30-minute lines go only inside the last block, whose left edge is
                        // Right - intervalWidth. The cursor starts there and follows the same
                        // break rules as the single-block case, using intervalWidthDivideMinute as
                        // the step.
                        double intervalX11 = chartPanel.WorkSpace.Right - intervalWidth;
                        while (DateTimeSplitTheLine.CompareTo(endDataTime) < 0)
                        {
                            DateTimeSplitTheLine = DateTimeSplitTheLine.AddMinutes(30);
                            if (DateTimeSplitTheLine.CompareTo(endDataTime) >= 0)
                            {
                                break;
                            }
                            bool handledByBreak = false;
                            // Same first-match rule and same Hours-and-Minutes test against the
                            // break end as in the single-block case.
                            foreach (KeyValuePair<DateTime, DateTime> breakTime in breakTimes)
                            {
                                //offset是否小于30分钟
                                if (!(DateTimeSplitTheLine.Subtract(breakTime.Value).Hours * 60 + DateTimeSplitTheLine.Subtract(breakTime.Value).Minutes < 30))
                                {
                                    continue;
                                }
                                if (DateTimeSplitTheLine.CompareTo(breakTime.Key) < 0)
                                {  //当前时间早于休息开始时间
                                    handledByBreak = true;
                                    intervalX11 = intervalX11 + intervalWidthDivideMinute;
                                    pen.Width = 0.1f;
                                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                    graphics.DrawLine(
                                        pen,
                                        new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Top),
                                        new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Bottom)
                                    );
                                    break;
                                }
                                if (DateTimeSplitTheLine.CompareTo(breakTime.Key) == 0)
                                {   //与开始时间重叠
                                    handledByBreak = true;
                                    intervalX11 = intervalX11 + intervalWidthDivideMinute;
                                    TimeSpan sp = breakTime.Value.Subtract(breakTime.Key);
                                    if ((sp.Hours * 60 + sp.Minutes) < 30)//休息时间小于30分钟 虚线画
                                    {
                                        pen.Width = 0.1f;
                                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                    }
                                    else
                                    {
                                        // A long break starting exactly on a mark: solid 2 px
                                        // line, then the time jumps to the break end, so the next
                                        // mark is 30 minutes after it.
                                        pen.Width = 2f;
                                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                        DateTimeSplitTheLine = breakTime.Value;
                                    }

                                    graphics.DrawLine(
                                        pen,
                                        new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Top),
                                        new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Bottom)
                                    );
                                    break;
                                }
                                else
                                { //break Start -- End 之间
                                    handledByBreak = true;
                                    TimeSpan sp = breakTime.Value.Subtract(breakTime.Key);
                                    if ((sp.Hours * 60 + sp.Minutes) < 30)//小于30分钟，虚线过
                                    {
                                        intervalX11 = intervalX11 + intervalWidthDivideMinute;
                                        pen.Width = 0.1f;
                                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                        graphics.DrawLine(
                                            pen,
                                            new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Top),
                                            new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Bottom)
                                        );
                                    }
                                    else
                                    {
                                        if (DateTimeSplitTheLine.CompareTo(breakTime.Value) <= 0)
                                        {
                                            pen.Width = 2f;
                                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                            //时间的偏移，换算成像素值，这个就是最近一次线的位置
                                            TimeSpan offset = breakTime.Key.Subtract(startDataTime);
                                            // Same break-start placement as the single-block case,
                                            // but measured from the last block's left edge. The
                                            // minutes to the break start are divided by 30 as
                                            // integers before the multiply. Example: 135 minutes
                                            // at 25 px steps gives 4 * 25 = 100 px into the last
                                            // block.
                                            intervalX11 = chartPanel.WorkSpace.Right - intervalWidth + (offset.Hours * 60 + offset.Minutes) / 30 * intervalWidthDivideMinute;
                                            graphics.DrawLine(
                                            pen,
                                            new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Top),
                                            new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Bottom)
                                        );
                                            // After the jump the cursor stays at the break-start
                                            // position, so the break takes no width in the last
                                            // block.
                                            DateTimeSplitTheLine = breakTime.Value;
                                        }
                                        else
                                        {//时间如果没结束，该加30接着画
                                            pen.Width = 0.1f;
                                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                            intervalX11 = intervalX11 + intervalWidthDivideMinute;
                                            graphics.DrawLine(
                                            pen,
                                            new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Top),
                                            new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Bottom)
                                        );
                                        }
                                    }
                                    break;
                                }
                            }
                            if (!handledByBreak)
                            {
                                pen.Width = 0.1f;
                                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                // No break matched: ordinary dotted line one step on within the
                                // last block.
                                intervalX11 = intervalX11 + intervalWidthDivideMinute;
                                graphics.DrawLine(
                                    pen,
                                    new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Top),
                                    new PointF(Convert.ToSingle(intervalX11), chartPanel.WorkSpace.Bottom)
                                );
                            }
                        }
                    }
                }
            }
        }

        #endregion

        //画标题
        private void DrawTitle(Graphics graphics)
        {
            lock (draw_lock)
            {
                // Titles are drawn only when there is data for today.
                if (trendUnitsToday == null || trendUnitsToday.Count == 0) return;
                foreach (Alnonex.Framework.Quote.ChartElement.ChartPanel chartPanel in chartPanels.Values)
                {
                    if (chartPanel.PanelName == "IndicatorMenu") continue;
                    int intervalCount = trendUnitsCollection.Count;
                    SizeF size = new SizeF();
                    // xp is the left edge of the next text piece. Each piece drawn advances it by
                    // its measured width, so labels sit one after another along the title row.
                    float xp = chartPanel.WorkSpace.Left + 2;

                    switch (chartPanel.PanelName)
                    {
                        case "TimeLine":
                            {
                                if (intervalCount > 1)
                                {
                                    // Width is measured with a fixed "9日" prefix instead of the
                                    // actual count, so the advance past this label does not depend
                                    // on the count's digits.
                                    size = graphics.MeasureString("9日" + AddIns_Global_View.GlobalData.FSZSTextStr, chartPanel.TitleFont);//分时字母所占宽度
                                    // Text is centred vertically in the title band at
                                    // RectPanel.Top + (TitleHeight - text height) / 2. Example:
                                    // TitleHeight 20 and text height 14 put the text 3 px below
                                    // the panel top.
                                    graphics.DrawString(
                                        intervalCount.ToString() + "日" + AddIns_Global_View.GlobalData.FSZSTextStr,
                                        chartPanel.TitleFont,
                                        solidBrush9,
                                        new PointF(xp, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - size.Height) / 2)
                                    );
                                }
                                else
                                {
                                    size = graphics.MeasureString(AddIns_Global_View.GlobalData.FSZSTextStr, chartPanel.TitleFont);//分时字母所占宽度
                                    graphics.DrawString(
                                        AddIns_Global_View.GlobalData.FSZSTextStr,
                                        chartPanel.TitleFont,
                                        solidBrush9,
                                        new PointF(xp, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - size.Height) / 2)
                                    );
                                }
                                xp += size.Width;
                                // Stock name and ID follow as Name(ID), in solidBrush6 instead of
                                // the label's solidBrush9.
                                size = graphics.MeasureString(correspondingStockCodeInfo.StockName + "(" + correspondingStockCodeInfo.StockID + ")", chartPanel.TitleFont);

                                graphics.DrawString(
                                    correspondingStockCodeInfo.StockName + "(" + correspondingStockCodeInfo.StockID + ")",
                                    chartPanel.TitleFont,
                                    solidBrush6,
                                    new PointF(xp, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - size.Height) / 2)
                                );
                                xp += size.Width;
                                break;
                            }
                        case "Volume":
                            {
                                // The "Volume" panel is titled with the fixed text "量:", measured
                                // so xp moves past it.
                                size = graphics.MeasureString("量:", chartPanel.TitleFont);
                                graphics.DrawString(
                                    "量:",
                                    chartPanel.TitleFont,
                                    solidBrush9,
                                    new PointF(xp, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - size.Height) / 2)
                                );
                                xp += size.Width;
                                break;
                            }
                        default:
                            {
                                // Builds PanelName(p1,p2,...) from Periods. Example: "ABC" with
                                // periods 12, 26 and 9 grows to "ABC(12,26,9,", and the last comma
                                // is replaced by ")". With no periods, "ABC(" loses its last
                                // character and shows just "ABC".
                                string str = chartPanel.PanelName + "(";
                                for (int i = 0; i < chartPanel.Periods.Count; i++)
                                    str = str + Convert.ToString(chartPanel.Periods[i]) + ",";
                                if (chartPanel.Periods.Count == 0)
                                    str = str.Substring(0, str.Length - 1);
                                else
                                    str = str.Substring(0, str.Length - 1) + ")";
                                size = graphics.MeasureString(str, chartPanel.TitleFont);
                                graphics.DrawString(
                                    str,
                                    chartPanel.TitleFont,
                                    solidBrush9,
                                    new PointF(xp, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - size.Height) / 2)
                                );
                                xp += size.Width;
                                break;
                            }
                    }
                    foreach (Alnonex.Framework.Quote.ChartElement.ColumnSeries column in chartPanel.ColumnSeriesList)
                    {
                        // Empty column series are skipped with no text and no change to xp.
                        if (column.ColumnPoints.Count == 0) continue;
                        decimal _closePrice = 0;
                        string s = string.Empty;
                        // The "TradeVolume" column shows its value without a name prefix; every
                        // other column is prefixed with its name and a colon.
                        if (column.ColumnName == "TradeVolume")
                        {
                            s = "";
                        }
                        else
                        {
                            s = column.ColumnName + ":";
                        }

                        // The value is picked from crossCurveIndex. Below 0 uses the first point,
                        // at or past the count uses the last, and otherwise the point at the index
                        // is used. It is shown with two decimals, e.g. 3.5 as "3.50".
                        if (crossCurveIndex < 0)
                        {
                            s += string.Format("{0:0.00}", column.ColumnPoints[0].Data);
                            _closePrice = column.ColumnPoints[0].Data;
                        }
                        else if (crossCurveIndex >= column.ColumnPoints.Count)
                        {
                            s += string.Format("{0:0.00}", column.ColumnPoints[column.ColumnPoints.Count - 1].Data);
                            _closePrice = column.ColumnPoints[column.ColumnPoints.Count - 1].Data;
                        }
                        else
                        {
                            s += string.Format("{0:0.00}", column.ColumnPoints[crossCurveIndex].Data);
                            _closePrice = column.ColumnPoints[crossCurveIndex].Data;
                        }

                        size = graphics.MeasureString(s, chartPanel.TitleFont);
                        // Zero and positive values use solidBrush6, and negative values use
                        // solidBrush7.
                        if (_closePrice >= 0)
                        {
                            graphics.DrawString(
                                s,
                                chartPanel.TitleFont,
                                solidBrush6,
                                new PointF(xp, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - size.Height) / 2)
                            );
                        }
                        else
                        {
                            graphics.DrawString(
                                s,
                                chartPanel.TitleFont,
                                solidBrush7,
                                new PointF(xp, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - size.Height) / 2)
                            );
                        }

                        xp += size.Width;
                    }

                    // Code type of the current stock, used only to relabel the "均价" line when the
                    // type contains "INDEX".
                    string codeType = AddIns_Global_View.GlobalData.getCodeType(StockCode);
                    foreach (Alnonex.Framework.Quote.ChartElement.TrendLineSeries trendLine in chartPanel.TrendLineSeriesList)
                    {
                        if (trendLine.TrendLinePoints.Count == 0) continue;
                        string s = string.Empty;
                        // Superposed lines are labelled with their related stock's name; others
                        // use their own line name.
                        if (trendLine.IsSuperposed)
                        {
                            s = trendLine.RelatedStockCodeInfo.StockName + ":";
                        }
                        else
                        {
                            s = trendLine.TrendLineName + ":";
                        }
                        // This override comes after the superposed choice, so it applies to any
                        // line named "均价" whenever the type contains "INDEX".
                        if (codeType.Contains("INDEX") && trendLine.TrendLineName.Equals("均价"))
                        {
                            s = "领先:";
                        }

                        // Same index rules as the columns. A point whose Data is -1 is skipped
                        // entirely, with no text and no change to xp, so the next label moves into
                        // its place.
                        if (crossCurveIndex < 0)
                        {
                            if (trendLine.TrendLinePoints[0].Data == -1)
                            {
                                continue;
                            }
                            // Labels of "领先:" are drawn only when isDrawIndexWavg is true; every
                            // other label is always drawn.
                            if (s != "领先:" || AddIns_Global_View.GlobalData.isDrawIndexWavg == true)
                            {
                                s += string.Format("{0:0.00}", trendLine.TrendLinePoints[0].Data);
                                size = graphics.MeasureString(s, chartPanel.TitleFont);

                                // Text colour matches the line's pen. The brush is created for
                                // each label and disposed once the text is drawn.
                                SolidBrush sb = new SolidBrush(trendLine.LinePen.Color);
                                graphics.DrawString(
                                    s,
                                    chartPanel.TitleFont,
                                    sb,
                                    new PointF(xp, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - size.Height) / 2)
                                );
                                xp += size.Width;
                                sb.Dispose();
                            }
                        }
                        else if (crossCurveIndex >= trendLine.TrendLinePoints.Count)
                        {
                            if (trendLine.TrendLinePoints[trendLine.TrendLinePoints.Count - 1].Data == -1)
                            {
                                continue;
                            }
                            if (s != "领先:" || AddIns_Global_View.GlobalData.isDrawIndexWavg == true)
                            {
                                s += string.Format("{0:0.00}", trendLine.TrendLinePoints[trendLine.TrendLinePoints.Count - 1].Data);
                                size = graphics.MeasureString(s, chartPanel.TitleFont);
                                SolidBrush sb = new SolidBrush(trendLine.LinePen.Color);
                                graphics.DrawString(
                                    s,
                                    chartPanel.TitleFont,
                                    sb,
                                    new PointF(xp, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - size.Height) / 2)
                                );
                                xp += size.Width;
                                sb.Dispose();
                            }
                        }
                        else
                        {
                            if (trendLine.TrendLinePoints[crossCurveIndex].Data == -1)
                            {
                                continue;
                            }
                            if (s != "领先:" || AddIns_Global_View.GlobalData.isDrawIndexWavg == true)
                            {
                                s += string.Format("{0:0.00}", trendLine.TrendLinePoints[crossCurveIndex].Data);
                                size = graphics.MeasureString(s, chartPanel.TitleFont);
                                SolidBrush sb = new SolidBrush(trendLine.LinePen.Color);
                                graphics.DrawString(
                                    s,
                                    chartPanel.TitleFont,
                                    sb,
                                    new PointF(xp, chartPanel.RectPanel.Top + (chartPanel.TitleHeight - size.Height) / 2)
                                );
                                xp += size.Width;
                                sb.Dispose();
                            }
                        }
                    }

                }
            }
        }

        #region 画指标菜单
        /// <summary>
        /// 绘制指标菜单
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawIndicatorMenu(Graphics graphics)
        {
            lock (draw_lock)
            {
                // Nothing is drawn unless a panel named "IndicatorMenu" exists. The other passes
                // skip that panel, so this is the only place it is painted.
                if (!chartPanels.ContainsKey("IndicatorMenu")) return;
                Alnonex.Framework.Quote.ChartElement.ChartPanel chartPanel = chartPanels["IndicatorMenu"];
                // The bar is a 24 px strip along the bottom of the menu panel's work space. It
                // starts 90 px left of the work space X and is 125 px wider than it. The outer
                // border starts one pixel further left and up, giving a double edge there.
                graphics.DrawRectangle(
                    penMenuBorderInner,
                    new Rectangle(new Point(chartPanel.WorkSpace.X - 90, chartPanel.WorkSpace.Y + chartPanel.WorkSpace.Height - 24), new Size(chartPanel.WorkSpace.Width + 125, 24))
                );
                graphics.DrawRectangle(
                    penMenuBorderOuter,
                    new Rectangle(new Point(chartPanel.WorkSpace.X - 91, chartPanel.WorkSpace.Y + chartPanel.WorkSpace.Height - 25), new Size(chartPanel.WorkSpace.Width + 124, 25))
                );
                // The fill covers the same rectangle as the inner border and is painted after both
                // borders.
                graphics.FillRectangle(solidBrush4,
                    new Rectangle(new Point(chartPanel.WorkSpace.X - 90, chartPanel.WorkSpace.Y + chartPanel.WorkSpace.Height - 24), new Size(chartPanel.WorkSpace.Width + 125, 24))
                );
                // A trapezoid tab at fixed x positions 0 to 60, whatever the panel's X. Its top
                // edge runs from 10 to 50 at the top of the strip, and its bottom edge from 0 to
                // 60 at the strip's bottom.
                PointF[] indicatorPoint = new PointF[]{
                    new PointF(10,chartPanel.WorkSpace.Y + chartPanel.WorkSpace.Height -24),
                    new PointF(50,chartPanel.WorkSpace.Y + chartPanel.WorkSpace.Height -24),
                    new PointF(60,chartPanel.WorkSpace.Y + chartPanel.WorkSpace.Height ),
                    new PointF(0,chartPanel.WorkSpace.Y + chartPanel.WorkSpace.Height)
                    };
                System.Drawing.Drawing2D.GraphicsPath graphPath = new System.Drawing.Drawing2D.GraphicsPath();
                graphPath.AddLines(indicatorPoint);
                graphics.FillRegion(solidBrush41, new System.Drawing.Region(graphPath));
                // The outline reuses the tab's corners, with the top two raised by 2 px.
                graphics.DrawPolygon(
                    penMenuBorderOuter,
                    new PointF[]{
                        new PointF(indicatorPoint[0].X,indicatorPoint[0].Y - 2),
                        new PointF(indicatorPoint[1].X,indicatorPoint[1].Y - 2),
                        new PointF(indicatorPoint[2].X,indicatorPoint[2].Y),
                        new PointF(indicatorPoint[3].X,indicatorPoint[3].Y)
                        }
                );
                // The label "指标" sits at x 15, 3 px below the top of the strip, inside the tab.
                graphics.DrawString(
                    "指标",
                    indicatorMenuFont,
                    solidBrush9,
                    new Point(15, Convert.ToInt32(chartPanel.WorkSpace.Y + chartPanel.WorkSpace.Height - 24) + 3)
                );
                // UpdateIndicatorMenuPanel is called with the menu panel before any item is drawn.
                // The paths, regions and pens used below are read from the items in
                // indicatorMenuItems.
                this.UpdateIndicatorMenuPanel(chartPanels["IndicatorMenu"]);
                // Placeholder for the selected item. If no item's MenuItemID equals
                // selectedMenuItemID, this default-constructed UseMenuItem is the one drawn last.
                ChartElement.UseMenuItem selectedIndicatorMenu = new Alnonex.Framework.Quote.ChartElement.UseMenuItem();
                // HighQuality smoothing is set on the caller's Graphics and not restored here, so
                // it stays in effect after return.
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                foreach (ChartElement.UseMenuItem indicatorMenu in indicatorMenuItems)
                {
                    // Text is centred inside a fixed tab width of 58 px: x + (58 - textWidth) / 2.
                    // The Graphics that CreateGraphics makes here is disposed after measuring.
                    SizeF sizeF;
                    using (Graphics measureGraphics = this.CreateGraphics()) sizeF = measureGraphics.MeasureString(indicatorMenu.MenuItemName, indicatorMenuFont);
                    // The selected item is held back and painted after all the others, so it ends
                    // up on top of any overlap. Unselected items get their path, a solidBrush4
                    // fill, an outer path and text in solidBrush13.
                    if (indicatorMenu.MenuItemID == selectedMenuItemID)
                        selectedIndicatorMenu = indicatorMenu;
                    else
                    {
                        graphics.DrawPath(indicatorMenu.GraphPathPen, indicatorMenu.MenuPath);
                        graphics.FillRegion(solidBrush4, indicatorMenu.LocationRegion);
                        graphics.DrawPath(indicatorMenu.GraphPathPenOut, indicatorMenu.MenuPathOut);
                        graphics.DrawString(
                            indicatorMenu.MenuItemName,
                            indicatorMenuFont,
                            solidBrush13,
                            new PointF(indicatorMenu.MenuPath.PathPoints[0].X + (58 - sizeF.Width) / 2, indicatorMenu.MenuPath.PathPoints[0].Y + 2)
                        );
                    }
                }
                SizeF selSizF;
                // The selected item is painted with its own SelectedBrush and solidBrush9 text,
                // and without the outer path that unselected items get. Its text is centred in the
                // same 58 px tab width.
                using (Graphics measureGraphics = this.CreateGraphics()) selSizF = measureGraphics.MeasureString(selectedIndicatorMenu.MenuItemName, indicatorMenuFont);
                graphics.DrawPath(selectedIndicatorMenu.GraphPathPen, selectedIndicatorMenu.MenuPath);
                graphics.FillRegion(selectedIndicatorMenu.SelectedBrush, selectedIndicatorMenu.LocationRegion);
                graphics.DrawString(
                    selectedIndicatorMenu.MenuItemName,
                    indicatorMenuFont,
                    solidBrush9,
                    new PointF(selectedIndicatorMenu.MenuPath.PathPoints[0].X + (58 - selSizF.Width) / 2, selectedIndicatorMenu.MenuPath.PathPoints[0].Y + 2)
                );
            }
        }

        #endregion
    }
}
