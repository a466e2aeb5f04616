/*
 * Turns keyboard and mouse input on the K-line chart into changes of its shared view state. Arrow
 * keys move the cross curve by one bar or by one screenful, and Up and Down zoom. Space on a day
 * bar opens a history time-sharing form, and that form's changeData event and the chart's
 * changeDataD delegate pass bar changes between the two. A mouse press records mouseDownPoint,
 * selectedObject, resizeChartPanel and isDrag. Mouse moves read that state to drag-scroll the
 * visible window and set hover flags and cursors. A mouse release uses it to move a picked series
 * onto another panel or to apply a splitter resize.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;
using System.Data.SQLite;

using AddIns_Global_View;


#endregion

namespace Alnonex.Framework.Quote
{
    public partial class KLineChart : QuoteChart
    {
        /// <summary>
        /// Does nothing with no bars loaded. Each key sets needsRedraw, and one step at the end
        /// either resets the cross curve, rescales the visible panels and redraws, or calls
        /// otherKlineData when no redraw was asked for.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (kLines.Count == 0)
                return;

            bool needsRedraw = false;
            // KeyData carries the modifier bits, so Ctrl+Left or Ctrl+Right matches no case here
            // and is handled only by the Control checks below the switch.
            switch (e.KeyData)
            {
                case Keys.Left:
                    // At the first visible record, and with a period that does not compare above
                    // the 60-minute value, Left asks for no redraw, so the final step calls
                    // otherKlineData instead of redrawing.
                    if (firstVisibleRecordIndex == 1 && !(currentKType > RequestNo.H5SDK_ENUM_PEROID_60MIN))
                    {
                        needsRedraw = false;
                    }
                    else
                    {
                        needsRedraw = true;
                    }
                    // A step of one moves the cross curve by a single bar. isKeyDown and
                    // isShowCrossCurve tell the rest of the chart that the cross curve is now
                    // driven by keys.
                    currentScrollStep = 1;
                    isKeyDown = true;
                    isShowCrossCurve = true;

                    // Moves the system mouse pointer to the screen position of the point
                    // (Location.X + Width, Location.Y + Height), converted from client
                    // coordinates. The same point is computed twice, once for each coordinate.
                    SetCursorPos(this.PointToScreen(new Point(Location.X + Width, Location.Y + Height)).X, this.PointToScreen(new Point(Location.X + Width, Location.Y + Height)).Y);
                    CrossCurveScrollLeft(currentScrollStep);
                    // The bar info form is refreshed only when the global flag says it is open.
                    if (GlobalData.isShowKLineInfoForm) LoadKLineInfo();
                    break;
                case Keys.Right:
                    needsRedraw = true;
                    currentScrollStep = 1;
                    isKeyDown = true;
                    isShowCrossCurve = true;
                    // Unlike plain Left, Right always redraws and also turns the left annotation
                    // back on.
                    isShowLeftAnnotation = true;
                    SetCursorPos(this.PointToScreen(new Point(Location.X + Width, Location.Y + Height)).X, this.PointToScreen(new Point(Location.X + Width, Location.Y + Height)).Y);
                    CrossCurveScrollRight(currentScrollStep);
                    if (GlobalData.isShowKLineInfoForm) LoadKLineInfo();
                    break;
                //当向上键或向下键按下时，绽放K线宽度
                case Keys.Up:
                    needsRedraw = true;
                    ZoomIn();
                    break;
                case Keys.Down:
                    needsRedraw = true;
                    ZoomOut();
                    break;
                case Keys.Space:
                    {
                        // The returned pair is not read here. CrossCurveIndex replaces the stored
                        // crossCurveIndex only when it is above zero, so an index of 0 or less
                        // keeps the previous value.
                        var pair = GetCrossCurvePoint();

                        if (CrossCurveIndex > 0)
                        {
                            crossCurveIndex = CrossCurveIndex;
                        }

                        // The bar index is stored as the history count before any check, so it is
                        // updated even when the checks below end the handler.
                        nowHistoryTrendCount = crossCurveIndex;
                        isShowCrossCurve = false;
                        // An index outside 0 to Count-1 returns at once. That also skips the
                        // Control checks and the redraw below, and the cross curve stays hidden.
                        if (crossCurveIndex < 0 || crossCurveIndex > kLines.Count - 1)
                            return;

                        // Only day bars open the history form. Other periods return here with the
                        // cross curve hidden.
                        if (currentKType != RequestNo.H5SDK_ENUM_PEROID_DAY)
                            return;

                        string stkname = AddIns_Global_View.GlobalData.getStockName(StockCode);
                        string date = String.Empty;

                        // A ten-character time has its first four characters run through an int
                        // and back, which drops any leading zeros, and then has the next six
                        // appended. For example, 2021030415 gives "2021" + "030415". Any other
                        // length is used as it is. The result must parse as UInt64 below, or
                        // Convert throws.
                        if (Convert.ToString(kLines[crossCurveIndex].Time).Length == 10)
                            date = Convert.ToString(Convert.ToInt32(kLines[crossCurveIndex].Time.ToString().Substring(0, 4))) + kLines[crossCurveIndex].Time.ToString().Substring(4, 6);
                        else
                            date = Convert.ToString(kLines[crossCurveIndex].Time);

                        // The first bar has no earlier bar, so this constructor takes no previous
                        // close. Any later bar passes the close of the bar before it.
                        if (crossCurveIndex == 0)
                        {
                            historyTSForm = new NewHistoryTimeSharingForm(StockCode, stkname, Convert.ToUInt64(date), kLines[crossCurveIndex], h5);
                            // Removing before adding keeps exactly one subscription. Removing a
                            // handler that is not attached does nothing, and delegates with the
                            // same target and method compare equal.
                            historyTSForm.changeData -= new EventHandler(changeData_KeyDown);
                            historyTSForm.changeData += new EventHandler(changeData_KeyDown);
                            // The same remove-then-add keeps a single copy of this form's method
                            // in changeDataD.
                            changeDataD -= new changeDataDelegate(historyTSForm.secondNewHistoryTimeSharingForm);
                            changeDataD += new changeDataDelegate(historyTSForm.secondNewHistoryTimeSharingForm);
                            // KlineCount is the chosen bar index and KlineCountAll is the last
                            // valid index. For example, with 250 bars the form gets 249.
                            historyTSForm.KlineCount = nowHistoryTrendCount;
                            historyTSForm.KlineCountAll = kLines.Count - 1;
                            historyTSForm.Show(this);
                        }
                        else
                        {
                            // Same setup as the first-bar branch, but the previous bar's close is
                            // passed as an extra argument.
                            historyTSForm = new NewHistoryTimeSharingForm(StockCode, stkname, Convert.ToUInt64(date), kLines[crossCurveIndex - 1].ClosePrice, kLines[crossCurveIndex], h5);
                            historyTSForm.changeData -= new EventHandler(changeData_KeyDown);
                            historyTSForm.changeData += new EventHandler(changeData_KeyDown);
                            changeDataD -= new changeDataDelegate(historyTSForm.secondNewHistoryTimeSharingForm);
                            changeDataD += new changeDataDelegate(historyTSForm.secondNewHistoryTimeSharingForm);
                            historyTSForm.KlineCount = nowHistoryTrendCount;
                            historyTSForm.KlineCountAll = kLines.Count - 1;
                            historyTSForm.Show(this);
                        }
                        // A closed form's method leaves changeDataD, so it is no longer called.
                        NewHistoryTimeSharingForm shownForm = historyTSForm;
                        // The local copy pins this form for the lambda, so a later Space press
                        // that replaces historyTSForm still unhooks the right form when this one
                        // closes.
                        shownForm.FormClosed += (s, ev) => changeDataD -= new changeDataDelegate(shownForm.secondNewHistoryTimeSharingForm);

                        break;
                    }
            }

            // Ctrl+Left and Ctrl+Right move by one screenful. For example, with records 10 to 70
            // visible the step is 70 - 10 = 60 bars.
            if (e.Control && e.KeyCode == Keys.Left)
            {
                needsRedraw = true;
                isKeyDown = true;
                isShowLeftAnnotation = true;
                SetCursorPos(this.PointToScreen(new Point(Location.X + Width, Location.Y + Height)).X, this.PointToScreen(new Point(Location.X + Width, Location.Y + Height)).Y);
                currentScrollStep = lastVisibleRecordIndex - firstVisibleRecordIndex;
                CrossCurveScrollLeft(currentScrollStep);
            }
            else if (e.Control && e.KeyCode == Keys.Right)
            {
                needsRedraw = true;
                isKeyDown = true;
                isShowLeftAnnotation = true;
                currentScrollStep = lastVisibleRecordIndex - firstVisibleRecordIndex;
                SetCursorPos(this.PointToScreen(new Point(Location.X + Width, Location.Y + Height)).X, this.PointToScreen(new Point(Location.X + Width, Location.Y + Height)).Y);
                CrossCurveScrollRight(currentScrollStep);
            }

            // When no redraw was asked for, the reset, rescale and draw steps are skipped, and
            // otherKlineData is called in their place.
            if (needsRedraw)
            {
                //重置十字线光标的位置
                ResetCrossCurveIndex();
                //重新设置面板参数并重绘图形
                SetVisiblePanelMaxAndMin();
                DrawKLineChart();
            }
            else
            {
                this.otherKlineData();
            }

        }
        /// <summary>
        /// Handles the history form's changeData event. The bar index arrives boxed as an int in
        /// sender. It is then passed through changeDataD along with the bar's date string, its
        /// previous close and the bar itself.
        /// </summary>
        private void changeData_KeyDown(object sender, EventArgs e)
        {
            // Any sender that is not a boxed int is ignored.
            if (sender != null && sender is Int32)
            {
                int changeValue = (int)sender;
                // A negative index, or one at or past the bar count, causes no call.
                if (changeValue < 0)
                    return;
                if (kLines.Count > changeValue)
                {
                    string date = "";
                    decimal ylaseclose = 0;
                    Kline kline = kLines[changeValue];
                    // Builds the date with the same ten-character rule as the Space key. The
                    // result must parse as UInt64.
                    if (Convert.ToString(kline.Time).Length == 10)
                    {
                        date = Convert.ToString(Convert.ToInt32(kline.Time.ToString().Substring(0, 4))) + kline.Time.ToString().Substring(4, 6);
                    }
                    else
                    {
                        date = Convert.ToString(kline.Time);
                    }
                    // The first bar has no earlier close, so its own open is used as the previous
                    // close and the global first-day flag is set. For index 5, the previous close
                    // comes from kLines[4].ClosePrice.
                    if (changeValue == 0)
                    {
                        AddIns_Global_View.GlobalData.isFirstDay = true;
                        ylaseclose = kline.OpenPrice;
                    }
                    else
                    {
                        AddIns_Global_View.GlobalData.isFirstDay = false;
                        ylaseclose = kLines[changeValue - 1].ClosePrice;
                    }
                    string stkname = AddIns_Global_View.GlobalData.getStockName(StockCode);
                    // Invokes every form method subscribed through the Space key path.
                    changeDataD(StockCode, stkname, Convert.ToUInt64(date), ylaseclose, kline);
                }
            }
        }


        /// <summary>
        /// A release ends any press or drag. It then does two things: it drops the selected series
        /// onto the panel under the pointer, and it applies a pending splitter resize. The empty
        /// catch drops any exception, so a failing step leaves whatever was already changed in
        /// place.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                // Mouse-move reads both flags, so clearing them here stops drag-scrolling.
                isMouseDown = false;
                isDrag = false;
                //光标设置为默认
                this.Cursor = Cursors.Default;
                Rectangle rect;

                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    // The hit area is the panel's work space widened by its right space, so a
                    // release over the right axis also counts as a drop.
                    rect = new Rectangle(new Point(
                            chartPanel.WorkSpace.X,
                            chartPanel.WorkSpace.Y),
                            new Size(chartPanel.WorkSpace.Width + chartPanel.RightSpace, chartPanel.WorkSpace.Height));
                    if (!rect.Contains(e.Location))
                        continue;
                    // The indicator menu strip draws no series, so it takes no drop.
                    if (chartPanel.PanelName == "IndicatorMenu")
                        continue;

                    //清除图形序列所在窗口,并把图形序列移动到当前窗口中

                    if (selectedObject is TrendLineSeries)
                    {
                        TrendLineSeries selectedTrendLine = selectedObject as TrendLineSeries;
                        // Releasing on the panel the series already sits on returns from the whole
                        // handler. That also skips the splitter resize below and leaves
                        // selectedObject set.
                        if (chartPanel.PanelName == selectedTrendLine.CurrentPanelName)
                            return;

                        // A series from the main K-line or volume panel moves alone.
                        if (selectedTrendLine.OriginalPanelName == "KLine" || selectedTrendLine.OriginalPanelName == "Volume")
                        {
                            chartPanels[selectedTrendLine.CurrentPanelName].RemoveTrendLineSeries(selectedTrendLine);
                            chartPanel.AddTrendLineSeries(selectedTrendLine);
                        }
                        else
                        {
                            // Any other series moves together with every trend line, column and
                            // candle series on its current panel that share its OriginalPanelName.
                            // The other series stay, and each list is rebuilt and assigned back.
                            string panelName = selectedTrendLine.CurrentPanelName;
                            List<TrendLineSeries> tempTrendLineSeriesList = new List<TrendLineSeries>();
                            for (int i = 0; i < chartPanels[panelName].TrendLineSeriesList.Count; i++)
                            {
                                TrendLineSeries trendLineSeries = chartPanels[panelName].TrendLineSeriesList[i];
                                if (trendLineSeries.OriginalPanelName != selectedTrendLine.OriginalPanelName)
                                {
                                    tempTrendLineSeriesList.Add(trendLineSeries);
                                }
                                else
                                    chartPanel.AddTrendLineSeries(trendLineSeries);
                            }
                            // The filtered list replaces the old one. Items are never removed
                            // while the loop is walking the list.
                            chartPanels[panelName].TrendLineSeriesList = tempTrendLineSeriesList;

                            List<ColumnSeries> tempColumnSeriesList = new List<ColumnSeries>();
                            for (Int32 i = 0; i < chartPanels[panelName].ColumnSeriesList.Count; i++)
                            {
                                ColumnSeries columnSeries = chartPanels[panelName].ColumnSeriesList[i];
                                if (columnSeries.OriginalPanelName != selectedTrendLine.OriginalPanelName)
                                {
                                    tempColumnSeriesList.Add(columnSeries);
                                }
                                else
                                    chartPanel.AddColumnSeries(columnSeries);
                            }
                            chartPanels[panelName].ColumnSeriesList = tempColumnSeriesList;

                            List<CandleStickSeries> tempCandleStickSeriesList = new List<CandleStickSeries>();
                            for (Int32 i = 0; i < chartPanels[panelName].CandleStickSeriesList.Count; i++)
                            {
                                CandleStickSeries candleStickSeries = chartPanels[panelName].CandleStickSeriesList[i];
                                if (candleStickSeries.OriginalPanelName != selectedTrendLine.OriginalPanelName)
                                {
                                    tempCandleStickSeriesList.Add(candleStickSeries);
                                }
                                else
                                    chartPanel.AddCandleStickSeries(candleStickSeries);
                            }
                            chartPanels[panelName].CandleStickSeriesList = tempCandleStickSeriesList;
                        }
                    }
                    else if (selectedObject is ColumnSeries)
                    {
                        ColumnSeries selectedColumn = selectedObject as ColumnSeries;
                        if (chartPanel.PanelName == selectedColumn.CurrentPanelName)
                            return;

                        // Same rule as for a selected trend line. Only a series that started on
                        // the K-line or volume panel moves by itself.
                        if (selectedColumn.OriginalPanelName == "KLine" || selectedColumn.OriginalPanelName == "Volume")
                        {
                            chartPanels[selectedColumn.CurrentPanelName].RemoveColumnSeries(selectedColumn);
                            chartPanel.AddColumnSeries(selectedColumn);
                        }
                        else
                        {
                            // Moves every series of the selected column's original group, of all
                            // three kinds, in the same way as the trend-line branch.
                            string panelName = selectedColumn.CurrentPanelName;
                            List<TrendLineSeries> tempTrendLineSeriesList = new List<TrendLineSeries>();
                            for (Int32 i = 0; i < chartPanels[panelName].TrendLineSeriesList.Count; i++)
                            {
                                TrendLineSeries trendLineSeries = chartPanels[panelName].TrendLineSeriesList[i];
                                if (trendLineSeries.OriginalPanelName != selectedColumn.OriginalPanelName)
                                {
                                    tempTrendLineSeriesList.Add(trendLineSeries);
                                }
                                else
                                    chartPanel.AddTrendLineSeries(trendLineSeries);
                            }
                            chartPanels[panelName].TrendLineSeriesList = tempTrendLineSeriesList;

                            List<ColumnSeries> tempColumnSeriesList = new List<ColumnSeries>();
                            for (Int32 i = 0; i < chartPanels[panelName].ColumnSeriesList.Count; i++)
                            {
                                ColumnSeries columnSeries = chartPanels[panelName].ColumnSeriesList[i];
                                if (columnSeries.OriginalPanelName != selectedColumn.OriginalPanelName)
                                {
                                    tempColumnSeriesList.Add(columnSeries);
                                }
                                else
                                    chartPanel.AddColumnSeries(columnSeries);
                            }
                            chartPanels[panelName].ColumnSeriesList = tempColumnSeriesList;

                            List<CandleStickSeries> tempCandleStickSeriesList = new List<CandleStickSeries>();
                            for (int i = 0; i < chartPanels[panelName].CandleStickSeriesList.Count; i++)
                            {
                                CandleStickSeries candleStickSeries = chartPanels[panelName].CandleStickSeriesList[i];
                                if (candleStickSeries.OriginalPanelName != selectedColumn.OriginalPanelName)
                                {
                                    tempCandleStickSeriesList.Add(candleStickSeries);
                                }
                                else
                                    chartPanel.AddCandleStickSeries(candleStickSeries);
                            }
                            chartPanels[panelName].CandleStickSeriesList = tempCandleStickSeriesList;
                        }
                    }
                    else if (selectedObject is CandleStickSeries)
                    {
                        CandleStickSeries selectedCandle = selectedObject as CandleStickSeries;
                        if (chartPanel.PanelName == selectedCandle.CurrentPanelName)
                            return;

                        // A superposed candle series dropped anywhere except the K-line panel is
                        // removed rather than moved. The chart is then rescaled and redrawn here,
                        // and the handler returns.
                        if (selectedCandle.IsSuperposed && chartPanel.PanelName != "KLine")
                        {
                            chartPanels[selectedCandle.CurrentPanelName].RemoveCandleStickSeries(selectedCandle);
                            // The superposition key is the candle name without its last five
                            // characters. For example, an 11-character name gives a key made of
                            // its first six.
                            superposedStockCollection.Remove(selectedCandle.CandleStickName.Substring(0, selectedCandle.CandleStickName.Length - 5));
                            if (superposedStockCollection.Count == 0)
                                IsSuperposedState = false;
                            // Once the last superposed stock is gone, the superposed state is
                            // cleared. This re-enables the superpose menu item on the next
                            // right-click.
                            SetVisiblePanelMaxAndMin();
                            DrawKLineChart();
                            return;
                        }

                        // Same move rule as the other series kinds: a candle series from the
                        // K-line or volume panel moves alone, and any other moves with its whole
                        // group.
                        if (selectedCandle.OriginalPanelName == "KLine" || selectedCandle.OriginalPanelName == "Volume")
                        {
                            chartPanels[selectedCandle.CurrentPanelName].RemoveCandleStickSeries(selectedCandle);
                            chartPanel.AddCandleStickSeries(selectedCandle);
                        }
                        else
                        {
                            string panelName = selectedCandle.CurrentPanelName;
                            List<TrendLineSeries> tempTrendLineSeriesList = new List<TrendLineSeries>();
                            for (Int32 i = 0; i < chartPanels[panelName].TrendLineSeriesList.Count; i++)
                            {
                                TrendLineSeries trendLineSeries = chartPanels[panelName].TrendLineSeriesList[i];
                                if (trendLineSeries.OriginalPanelName != selectedCandle.OriginalPanelName)
                                {
                                    tempTrendLineSeriesList.Add(trendLineSeries);
                                }
                                else
                                    chartPanel.AddTrendLineSeries(trendLineSeries);
                            }
                            chartPanels[panelName].TrendLineSeriesList = tempTrendLineSeriesList;

                            List<ColumnSeries> tempColumnSeriesList = new List<ColumnSeries>();
                            for (Int32 i = 0; i < chartPanels[panelName].ColumnSeriesList.Count; i++)
                            {
                                ColumnSeries columnSeries = chartPanels[panelName].ColumnSeriesList[i];
                                if (columnSeries.OriginalPanelName != selectedCandle.OriginalPanelName)
                                {
                                    tempColumnSeriesList.Add(columnSeries);
                                }
                                else
                                    chartPanel.AddColumnSeries(columnSeries);
                            }
                            chartPanels[panelName].ColumnSeriesList = tempColumnSeriesList;

                            List<CandleStickSeries> tempCandleStickSeriesList = new List<CandleStickSeries>();
                            for (Int32 i = 0; i < chartPanels[panelName].CandleStickSeriesList.Count; i++)
                            {
                                CandleStickSeries candleStickSeries = chartPanels[panelName].CandleStickSeriesList[i];
                                if (candleStickSeries.OriginalPanelName != selectedCandle.OriginalPanelName)
                                {
                                    tempCandleStickSeriesList.Add(candleStickSeries);
                                }
                                else
                                    chartPanel.AddCandleStickSeries(candleStickSeries);
                            }
                            chartPanels[panelName].CandleStickSeriesList = tempCandleStickSeriesList;
                        }
                    }

                    // Runs for every panel the pointer is over, even when nothing was selected, so
                    // such a release still rescales and redraws.
                    SetVisiblePanelMaxAndMin();
                    DrawKLineChart();
                    // Clearing the pick makes any further panel hit in this loop only rescale and
                    // redraw.
                    selectedObject = null;
                }

                // resizeChartPanel was set during mouse-down or mouse-move when the pointer sat on
                // a panel's bottom edge. The panel below it is looked up by the next PanelID in
                // aidedChartPanels.
                if (resizeChartPanel != null)
                {
                    ChartPanel nextChartPanel = aidedChartPanels[resizeChartPanel.PanelID + 1];

                    if (resizeChartPanel.RectPanel.Contains(e.Location))
                    {
                        // A release inside the resized panel counts only below its work-space top.
                        // This keeps the panel from shrinking past its header.
                        if (e.Y > resizeChartPanel.WorkSpace.Top)
                        {
                            double tempPercent = resizeChartPanel.VerticalPercent;
                            // The new share is the distance from the panel's top to the pointer,
                            // as a percent of the control height. The change is given to the next
                            // panel, so their sum stays the same. For example, with a height of
                            // 500, a top at 100 and a release at 250, the share becomes 30; if it
                            // was 40, the next panel gains 10.
                            resizeChartPanel.VerticalPercent = Convert.ToDouble(e.Y - resizeChartPanel.RectPanel.Top) / this.Height * 100;
                            nextChartPanel.VerticalPercent = nextChartPanel.VerticalPercent + (tempPercent - resizeChartPanel.VerticalPercent);
                        }
                    }
                    else if (nextChartPanel.RectPanel.Contains(e.Location))
                    {
                        // A release inside the next panel counts only if that panel keeps more
                        // height than its top annotation plus its title. Both shares are then
                        // measured from the pointer: the upper one from its top, the lower one
                        // down to its bottom.
                        if (nextChartPanel.RectPanel.Bottom - e.Y > (nextChartPanel.TopAnnotationHeight + nextChartPanel.TitleHeight))
                        {
                            resizeChartPanel.VerticalPercent = Convert.ToDouble(e.Y - resizeChartPanel.RectPanel.Top) / this.Height * 100;
                            nextChartPanel.VerticalPercent = Convert.ToDouble(nextChartPanel.RectPanel.Bottom - e.Y) / this.Height * 100;
                        }
                    }

                    // Lays the panels out again from y = 0, in dictionary order. Each height is
                    // its percent of the control height, rounded, and each panel starts where the
                    // one before it ended. For example, 40 percent of 500 is 200, so the next
                    // panel starts at 200.
                    Int32 nextLocationTop = 0;
                    Int32 currentPanelHeight = 0;
                    foreach (ChartPanel aidedChartPanel in chartPanels.Values)
                    {
                        currentPanelHeight = Convert.ToInt32(aidedChartPanel.VerticalPercent * (this.Height) / 100);
                        aidedChartPanel.RectPanel = new Rectangle(new Point(aidedChartPanel.RectPanel.X, nextLocationTop), new Size(aidedChartPanel.RectPanel.Width, currentPanelHeight));
                        nextLocationTop += currentPanelHeight;
                    }
                    DrawKLineChart();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Updates hover flags when the pointer is over the chart area, clears them when it is not,
        /// scrolls while the x-axis is being dragged, and sets the cursor for a pending drop or for
        /// a panel edge. Exceptions are written to the log.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                var pair = GetCrossCurvePoint();
                // The pair holds the pointer position and whether it is inside the area where the
                // cross curve can show.
                if (pair.Value)
                {
                    crossCurveIndex = CrossCurveIndex;
                    // Only the series under the pointer is flagged. Flags set on earlier moves are
                    // cleared only when the pointer leaves the area.
                    object mousedOnObject = JudgeSelectedAndMouseMovedOnSeries(crossCurveIndex, pair.Key);
                    if (mousedOnObject is CandleStickSeries)
                        (mousedOnObject as CandleStickSeries).IsMousedOn = true;
                    else if (mousedOnObject is TrendLineSeries)
                        (mousedOnObject as TrendLineSeries).IsMousedOn = true;
                    else if (mousedOnObject is ColumnSeries)
                        (mousedOnObject as ColumnSeries).IsMousedOn = true;

                    DrawKLineChart();
                    LoadKLineInfo();

                }
                else
                {
                    //设置选中的图形序列选中状态为false
                    foreach (ChartPanel chartPanel in chartPanels.Values)
                    {
                        // Clears the hover flag on every series kind in every panel.
                        foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                            candleStickSeries.IsMousedOn = false;
                        foreach (ColumnSeries series in chartPanel.ColumnSeriesList)
                            series.IsMousedOn = false;
                        foreach (TrendLineSeries series in chartPanel.TrendLineSeriesList)
                            series.IsMousedOn = false;
                    }
                    DrawKLineChart();
                }

                // Drag-scrolling needs a press that began on the main x-axis strip, which is where
                // isDrag is set. It is also skipped when the recorded press X is 0.
                if (isMouseDown && isDrag && mouseDownPoint.X != 0)
                {
                    // Each move event shifts the window by exactly one record, whatever the
                    // distance. The press point then moves to the pointer, so the next step is
                    // measured from here. Dragging right shows earlier records.
                    if (mouseDownPoint.X < pair.Key.X)
                    {
                        // Visible indices are 1-based and inclusive. The window stops when the
                        // first index is 1 or the last index equals the bar count, and the return
                        // also skips the cursor update below.
                        if (1 == firstVisibleRecordIndex)
                            return;
                        firstVisibleRecordIndex--;
                        lastVisibleRecordIndex--;
                        mouseDownPoint = pair.Key;
                        SetVisiblePanelMaxAndMin();
                    }
                    else if (mouseDownPoint.X > pair.Key.X)
                    {
                        // Dragging left shows later records, until the last bar is visible.
                        if (lastVisibleRecordIndex == kLines.Count)
                            return;
                        lastVisibleRecordIndex++;
                        firstVisibleRecordIndex++;
                        mouseDownPoint = pair.Key;
                        SetVisiblePanelMaxAndMin();
                    }

                    DrawKLineChart();
                }

                // While the button is held, a picked series shows a cross cursor to mark a pending
                // drop onto another panel.
                if (isMouseDown)
                {
                    if (selectedObject != null)
                        this.Cursor = Cursors.Cross;
                }
                else
                {
                    // With no button held, a 4-pixel strip centred on each panel's bottom edge
                    // shows the vertical resize cursor and becomes the pending splitter. The
                    // indicator menu strip is skipped.
                    foreach (ChartPanel aidedChartPanel in chartPanels.Values)
                    {
                        if (aidedChartPanel.PanelName == "IndicatorMenu")
                            continue;
                        Rectangle resizeChartRectangle = new Rectangle(aidedChartPanel.RectPanel.Left, aidedChartPanel.RectPanel.Bottom - 2, aidedChartPanel.RectPanel.Width, 4);
                        if (resizeChartRectangle.Contains(pair.Key))
                        {
                            this.Cursor = Cursors.SizeNS;
                            resizeChartPanel = aidedChartPanel;
                            break;
                        }
                        else
                        {
                            // The loop stops at the first hit. Without a hit, every pass resets
                            // the cursor and the pending splitter, so both end up cleared.
                            this.Cursor = Cursors.Default;
                            resizeChartPanel = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
        }
        /// <summary>
        /// Records the press point and reacts by button and click count. It also marks a pending
        /// splitter resize or an x-axis drag for mouse-move and mouse-up to use.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {

            isMouseDown = true;
            // Only the press that picks a series drops it on mouse-up, so a pick left from an
            // earlier click is let go here.
            selectedObject = null;

            // The pair's position is also the drag origin that mouse-move compares against.
            var pair = GetCrossCurvePoint();
            //记录鼠标按下时的位置
            mouseDownPoint = pair.Key;
            //处理鼠标的按钮
            if (e.Button == MouseButtons.Left)
            {
                switch (e.Clicks)
                {
                    case 1:
                        // A single left click inside the chart area toggles the cross curve. When
                        // the cross curve is showing, the click only hides it and closes the bar
                        // info form, and it returns before any series can be picked.
                        if (pair.Value)
                        {
                            //显示或关闭十字线
                            if (isShowCrossCurve)
                            {
                                isShowCrossCurve = false;
                                GlobalData.closeKLineForm();
                                return;
                            }
                            //如果鼠标点击的是K线图上的点,显示十字线
                            if (e.X > LeftSpace)
                                showKLineInfo();
                            // Takes the current index and the series under the pointer. The
                            // flagged series is what mouse-up moves when the button is released
                            // over another panel.
                            crossCurveIndex = CrossCurveIndex;
                            isShowCrossCurve = true;
                            selectedObject = JudgeSelectedAndMouseMovedOnSeries(crossCurveIndex, pair.Key);

                            if (selectedObject is TrendLineSeries)
                                (selectedObject as TrendLineSeries).IsSelected = true;
                            else if (selectedObject is ColumnSeries)
                                (selectedObject as ColumnSeries).IsSelected = true;
                            else if (selectedObject is CandleStickSeries)
                                (selectedObject as CandleStickSeries).IsSelected = true;

                            DrawKLineChart();
                        }
                        else
                        {
                            // Outside the chart area, a click on the indicator menu strip goes to
                            // the menu. Any other click hides the cross curve and also closes the
                            // left annotation if it lands on its closing box.
                            if (chartPanels.ContainsKey("IndicatorMenu") && chartPanels["IndicatorMenu"].RectPanel.Contains(pair.Key))
                            {
                                UpdateIndicatorMenuPanel(chartPanels["IndicatorMenu"]);
                                OnMouseClickIndicatorMenuPanel(pair.Key);
                            }
                            else
                            {
                                isShowCrossCurve = false;

                                if (AnnotationClosingRectangle.Contains(pair.Key))
                                    isShowLeftAnnotation = false;
                                DrawKLineChart();
                            }
                        }
                        break;
                    case 2:
                        // A left double click returns at once, so the splitter and x-axis checks
                        // below do not run.
                        return;
                }
            }
            else
            {
                // Right-click prepares the context menu. Item 0 is relabelled from the watchlist
                // table. Items 0 to 4 are enabled by what kind of series is under the pointer.
                // Item 11 appears only for day bars, and item 7 is disabled while stocks are
                // superposed.
                switch (e.Clicks)
                {
                    case 1:
                        //把需要右击的股票代码放进自选股
                        var strSql = "Select * From OptionalStocks Where 代码 = @StockID";
                        // Looks up the current stock's code in the OptionalStocks table of the
                        // local SQLite file, using a bound parameter.
                        SQLiteDataHandler sqlh = new SQLiteDataHandler("Quotation.db3", "YOUR_DB_PASSWORD");
                        List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                        parameters.Add(new SQLiteParameter("@StockID", correspondingStockCodeInfo.StockID));
                        using (SQLiteDataReader reader = sqlh.ExecuteReader(strSql, parameters))
                        {
                            // With no row, item 0 gets the add text and the code is added to the
                            // global optionCode list. With a row, it gets the remove text and the
                            // code is removed. The Contains checks keep the list free of
                            // duplicates.
                            if (!reader.HasRows)
                            {

                                this.ContextMenuStrip.Items[0].Text = "加入自选";
                                if (!AddIns_Global_View.GlobalData.optionCode.Contains(correspondingStockCodeInfo.StockID))
                                    AddIns_Global_View.GlobalData.optionCode.Add(correspondingStockCodeInfo.StockID);
                            }
                            else
                            {
                                this.ContextMenuStrip.Items[0].Text = "删除自选";
                                if (AddIns_Global_View.GlobalData.optionCode.Contains(correspondingStockCodeInfo.StockID))
                                    AddIns_Global_View.GlobalData.optionCode.Remove(correspondingStockCodeInfo.StockID);
                            }

                        }
                        // Uses the crossCurveIndex left over from the last move or key, since a
                        // right-click does not refresh it.
                        selectedObject = JudgeSelectedAndMouseMovedOnSeries(crossCurveIndex, pair.Key);

                        // Items 0 to 2 are enabled in every case. Item 3 is enabled only when a
                        // series is hit, and item 4 only when that series is a trend line.
                        if (selectedObject is TrendLineSeries)
                        {
                            (selectedObject as TrendLineSeries).IsSelected = true;
                            this.ContextMenuStrip.Items[0].Enabled = true;
                            this.ContextMenuStrip.Items[1].Enabled = true;
                            this.ContextMenuStrip.Items[2].Enabled = true;
                            this.ContextMenuStrip.Items[3].Enabled = true;
                            this.ContextMenuStrip.Items[4].Enabled = true;
                        }
                        else if (selectedObject is ColumnSeries)
                        {
                            (selectedObject as ColumnSeries).IsSelected = true;
                            this.ContextMenuStrip.Items[0].Enabled = true;
                            this.ContextMenuStrip.Items[1].Enabled = true;
                            this.ContextMenuStrip.Items[2].Enabled = true;
                            this.ContextMenuStrip.Items[3].Enabled = true;
                            this.ContextMenuStrip.Items[4].Enabled = false;
                        }
                        else if (selectedObject is CandleStickSeries)
                        {
                            (selectedObject as CandleStickSeries).IsSelected = true;
                            this.ContextMenuStrip.Items[0].Enabled = true;
                            this.ContextMenuStrip.Items[1].Enabled = true;
                            this.ContextMenuStrip.Items[2].Enabled = true;
                            this.ContextMenuStrip.Items[3].Enabled = true;
                            this.ContextMenuStrip.Items[4].Enabled = false;
                        }
                        else
                        {
                            this.ContextMenuStrip.Items[0].Enabled = true;
                            this.ContextMenuStrip.Items[1].Enabled = true;
                            this.ContextMenuStrip.Items[2].Enabled = true;
                            this.ContextMenuStrip.Items[3].Enabled = false;
                            this.ContextMenuStrip.Items[4].Enabled = false;
                        }
                        // Menu item 11 is shown and enabled only for the day period, the same
                        // period that Space needs to open the history form.
                        if (currentKType == RequestNo.H5SDK_ENUM_PEROID_DAY)
                        {
                            this.ContextMenuStrip.Items[11].Visible = true;
                            this.ContextMenuStrip.Items[11].Enabled = true;
                        }
                        else
                        {
                            this.ContextMenuStrip.Items[11].Visible = false;
                            this.ContextMenuStrip.Items[11].Enabled = false;
                        }
                        //处于叠加状态时,不能进行叠加操作
                        if (isSuperposedState)
                            this.ContextMenuStrip.Items[7].Enabled = false;
                        else
                            this.ContextMenuStrip.Items[7].Enabled = true;
                        break;
                    case 2:
                        break;
                }
            }
            //如果光标放在面板间的衔接面,光标改为上下拉动形式
            foreach (ChartPanel aidedChartPanel in aidedChartPanels)
            {
                // The panel whose PanelID equals the panel count minus one has no panel below it,
                // so its bottom edge is not a splitter.
                if (aidedChartPanel.PanelID == chartPanels.Count - 1)
                    continue;

                // Unlike mouse-move, this strip spans only the work space horizontally. It still
                // covers 2 pixels above and below the panel's bottom.
                Rectangle resizeChartRectangle = new Rectangle(
                    aidedChartPanel.WorkSpace.Left,
                    aidedChartPanel.RectPanel.Bottom - 2,
                    aidedChartPanel.WorkSpace.Width,
                    4);

                if (resizeChartRectangle.Contains(pair.Key))
                {
                    this.Cursor = Cursors.SizeNS;
                    resizeChartPanel = aidedChartPanel;
                    break;
                }
                else resizeChartPanel = null;
            }
            //如果光标放在主时间轴上,光标改为左右拉动形式

            ChartPanel mainChartPanel;
            // The main time axis sits on the second-to-last panel when there are at least two
            // panels, and on the only panel otherwise. For example, with four panels it is index
            // 2.
            if (chartPanels.Count < 2)
                mainChartPanel = aidedChartPanels[chartPanels.Count - 1];
            else
                mainChartPanel = aidedChartPanels[chartPanels.Count - 2];

            // The strip is the bottom XAxisTipHeight pixels of that panel, across its work space.
            Rectangle rect = new Rectangle(new Point(
                mainChartPanel.WorkSpace.Left,
                mainChartPanel.RectPanel.Bottom - mainChartPanel.XAxisTipHeight),
                new Size(mainChartPanel.WorkSpace.Width, mainChartPanel.XAxisTipHeight));

            // A press on this strip sets isDrag, which lets mouse-move scroll the window until
            // release.
            if (rect.Contains(pair.Key))
            {
                isDrag = true;
                this.Cursor = Cursors.SizeWE;
            }
        }

        /// <summary>
        /// Moves the visible window toward earlier records by step, keeping its width. For example,
        /// with the first index at 20 and a step of 10, it goes to 10 to 10 + width - 1.
        /// </summary>
        private void ScrollLeft(int step)
        {
            // Nothing moves when every record already fits or when the window already starts at
            // record 1.
            if (kLines.Count > VisibleRecordNum && firstVisibleRecordIndex > 1)
            {
                if (firstVisibleRecordIndex - step >= 1)
                {
                    firstVisibleRecordIndex -= step;
                    lastVisibleRecordIndex -= step;
                }
                else
                {
                    // A step that would pass record 1 clamps the window to start at 1 and end at
                    // VisibleRecordNum. For example, with the first index at 5 and a step of 10,
                    // the window becomes 1 to VisibleRecordNum.
                    int visibleNum = VisibleRecordNum;
                    firstVisibleRecordIndex = 1;
                    lastVisibleRecordIndex = firstVisibleRecordIndex + visibleNum - 1;
                }
            }
        }
    }
}
