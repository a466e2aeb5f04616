using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.InteropServices;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// Candlestick chart control. Bars live in kLines. The visible window is the 1-based inclusive
    /// range firstVisibleIndex..lastVisibleIndex, so list access inside it uses index - 1. The
    /// cross-curve index is 0-based.
    /// </summary>
    public class O4KLineChart : QuoteChart
    {
        /// <summary>
        /// Win32 call that moves the system cursor to absolute screen coordinates. The arrow-key
        /// handlers use it to park the mouse at the control's lower-right corner while the cross
        /// curve is driven by the keyboard.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        public static extern int SetCursorPos(int x, int y);

        /// <summary>
        /// Horizontal pixels per bar. Zooming multiplies or divides it by 1.2, and ResetChart
        /// restores 12.
        /// </summary>
        private float axisSpace = 12.0f;
            
        /// <summary>
        /// This index is 1-based. It is 0 only when there are no bars or the chart has just been
        /// reset.
        /// </summary>
        private int firstVisibleIndex;
        /// <summary>
        /// This index is 1-based and inclusive, so it equals kLines.Count when the newest bar is
        /// visible.
        /// </summary>
        private int lastVisibleIndex;

        /// <summary>
        /// Newest bar is last. The candle series is built over this list and
        /// UpdateNewestDataToChart edits or appends its final entry, so it is cleared in place
        /// rather than replaced. InitCommunication and ChangeKType refill it in the same loop as
        /// times, closePrices and tradeVolumes.
        /// </summary>
        private List<Kline> kLines = new List<Kline>();
        /// <summary>
        /// Period currently requested and drawn. The period menu items set it before calling
        /// ChangeKType, which may put preKType back. It also selects the time layout used by
        /// drawing, tips and live updates: intraday periods use the two-digit offset year, the
        /// others yyyyMMdd.
        /// </summary>
        private KType currentKType = KType.DAY;
        /// <summary>
        /// Holds the last period that loaded successfully. ChangeKType falls back to it when a
        /// switch fails, so the menu check marks stay on the old period.
        /// </summary>
        private KType preKType = KType.DAY;

        /// <summary>
        /// Set by OnMouseDown and cleared by OnMouseUp. While it is true, OnMouseMove returns
        /// before updating the resize cursor, so the panel picked at press time stays the one that
        /// OnMouseUp resizes.
        /// </summary>
        private bool isMouseDown = false;

        /// <summary>
        /// True only after a press inside the x-axis label strip of the last aided panel. Together
        /// with isMouseDown it turns horizontal mouse motion into one-bar window steps, and
        /// OnMouseUp clears it.
        /// </summary>
        private bool isDrag;

        /// <summary>
        /// Position of the last drag step. OnMouseMove compares the new X with it to choose a
        /// direction and then replaces it, so each step needs fresh motion. An X of 0 turns drag
        /// stepping off.
        /// </summary>
        private Point mouseDownPoint;

        /// <summary>
        /// Each menu click creates a fresh form and stores it here, replacing any earlier
        /// reference. The forms receive this chart and a panel name.
        /// </summary>
        private AdjustParameterForm adjustPForm;
        private IndicatorIntroductionForm indicatorIForm;

        /// <summary>
        /// Upper panel of the boundary being dragged, or null. It is set when the cursor is within
        /// 2 pixels of the first aided panel's bottom edge, and OnMouseUp trades height between it
        /// and the panel whose index follows it.
        /// </summary>
        private ChartPanel resizeChartPanel = null;

        /// <summary>
        /// These are the same close prices as kLines, added in the same order. The MA trend lines
        /// are built from this list, so it must be refilled together with kLines.
        /// </summary>
        private List<Decimal> closePrices = new List<Decimal>();

        /// <summary>
        /// Replaced by a new non-modal form on each qualifying double-click on a candle.
        /// </summary>
        private HistoryTimeSharingForm historyTimeSharingForm;

        /// <summary>
        /// Designer container. Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public O4KLineChart()
        {
            InitializeComponent();
            // InitContextMenuStrip adds its five items to this strip and OnMouseDown later
            // addresses them by position, so the strip is created before the items are added.
            this.ContextMenuStrip = new ContextMenuStrip();
            InitContextMenuStrip();
            // InitChartElement calls ResetChart, which clears every data list and panel, and then
            // adds the KLine and Volume panels with their series, so the control is ready for
            // LoadQuoteData.
            InitChartElement();
        }

        /// <summary>
        /// Raised only from OnPreviewKeyDown when Enter is pressed and a handler is attached. The
        /// sender is this chart and the arguments carry no data.
        /// </summary>
        public event EventHandler EnterActiveEvent;

        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<Decimal> ClosePrices
        {
            // Returns the live list, not a copy, so anything added or removed through it also
            // changes what the price MA lines are built from on the next UpdateChartElement.
            get { return this.closePrices; }
        }

        /// <summary>
        /// 根据缩放比例计算当前的显示数据个数
        /// </summary>
        private int VisibleRecordNum
        {
            // Example: a 600-pixel workspace at 12 pixels per bar gives floor(600 / 12) = 50
            // visible bars. A zero spacing falls back to one bar per pixel and avoids division by
            // zero.
            get
            {
                if (0.0f == this.axisSpace)
                {
                    return this.WorkSpaceWidth;
                }
                else
                {
                    // WorkSpaceWidth divided by the float spacing gives a float, Math.Floor drops
                    // any partial bar and Convert.ToInt32 turns the whole number into the count.
                    // Example: a 605-pixel workspace at spacing 14.4 gives 42.01, so 42 bars.
                    return Convert.ToInt32(Math.Floor(this.WorkSpaceWidth / this.axisSpace));
                }
            }
        }

        /// <summary>
        /// 获取十字线所在索引，若十字线不在工作区则返回-1
        /// </summary>
        private int CrossCurveIndex
        {
            // Maps the mouse X to a 0-based bar index. Example: LeftSpace 60, spacing 12, X 150
            // and firstVisibleIndex 11 give (150 - 60) / 12 + 11 - 1 = 17 after truncation. The
            // result is -1 when the cursor is outside the workspace.
            get
            {
                int result = -1;

                // The point is the cursor position used for the cross curve, and the flag is true
                // only when that point lies inside the chart workspace; no index is computed
                // otherwise.
                KeyValuePair<Point, Boolean> ltPo = this.GetCrossCurvePoint();

                if (ltPo.Value)
                {
                    // The cast truncates toward zero, so every X inside the same spacing maps to
                    // the same bar. The result is not checked against kLines, so callers compare
                    // it with the window or the list count before indexing.
                    result = (int)((ltPo.Key.X - LeftSpace) / this.axisSpace + firstVisibleIndex - 1);
                }
                
                return result;
            }
        }

        /// <summary>
        /// 刷新图表
        /// </summary>
        public override void Refresh()
        {
            // Recomputes the Y ranges before painting, so the axes match the current window.
            this.SetVisibleMaxAndMin();
            base.Refresh();
            // Takes focus so that OnPreviewKeyDown receives the arrow keys after a refresh.
            this.Focus();
        }
        
        /// <summary>
        /// 重绘图表
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The chart is painted through DrawKLineChart's own buffered graphics created from the
            // control, not through e.Graphics, so a paint message and an event handler both
            // produce the same picture.
            this.DrawKLineChart();
        }

        /// <summary>
        /// 改变大小事件
        /// </summary>
        /// <param name="e">包含事件数据的EventArgs</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            Int32 topPosition;

            // A minimised or zero-sized control would give zero-height panels and a zero bar
            // count. Layout is skipped until the size is real.
            if (0 == this.Size.Width || 0 == this.Size.Height)
            {
                return;
            }

            topPosition = 0;
            // Panels are stacked top to bottom in dictionary order. Each height is VerticalPercent
            // of the control height. Example: 65% and 35% of 400 pixels give 260 and 140.
            foreach (ChartPanel cp in this.chartPanels.Values)
            {
                // VerticalPercent is a double, so dividing by 100 keeps the fraction, and each
                // height is rounded on its own. Example: 65 and 35 percent of 401 pixels give 261
                // and 140 pixels, starting at Y 0 and Y 261.
                cp.RectPanel = new Rectangle(new Point(0, topPosition), new Size(this.Width, Convert.ToInt32((cp.VerticalPercent / 100) * this.Height)));
                // The next panel starts where this one ends, using the same rounded height as the
                // rectangle above, so panels never overlap.
                topPosition += Convert.ToInt32((cp.VerticalPercent / 100) * this.Height);
            }

            // The visible window depends on the width, so it is rebuilt before the Y range is
            // recomputed.
            InitFirstAndLastIndex();
            // The Y range depends on which bars are visible, so it is computed only after the
            // window has been rebuilt for the new width.
            SetVisibleMaxAndMin();
            // The chart is drawn here directly, in addition to any paint that follows the resize.
            DrawKLineChart();
        }

        /// <summary>
        /// 按键预处理事件
        /// </summary>
        /// <param name="e">按键预处理事件参数</param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Without bars there is nothing to scroll or zoom, and the index arithmetic below
            // would run against an empty list.
            if (0 == this.kLines.Count)
            {
                return;
            }

            // Only the arrow keys, with or without Ctrl, set this. Enter raises its event but
            // leaves the chart as it is, so no redraw follows.
            Boolean isNeedUpdate = false;

            // KeyData includes modifier keys, so Ctrl+Left and Ctrl+Right match none of these
            // cases and fall to default. They are handled by the KeyCode checks after the switch.
            switch (e.KeyData)
            {
                // Plain Left steps the cross curve by one bar. It also switches the chart to
                // keyboard mode (isKeyDown), which DrawCrossCurve and DrawAxisTip use to place the
                // curve by bar index instead of by mouse position.
                case Keys.Left:
                    isNeedUpdate = true;
                    // A plain arrow moves the cross curve by exactly one bar.
                    this.currentScrollStep = 1;
                    this.isKeyDown = true;
                    this.isShowCrossCurve = true;
                    // The arrow keys also bring back the left annotation, even after its close box
                    // was clicked.
                    this.isShowLeftAnnotation = true;
                    
                    // Moves the system cursor to the control's lower-right corner, so the mouse
                    // position stops competing with the keyboard-driven cross curve.
                    Point mousePosition = this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height));

                    // The X comes from mousePosition and the Y from the same point converted
                    // again. Both give the control's lower-right corner in screen coordinates.
                    O4KLineChart.SetCursorPos(mousePosition.X, this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);
                    // CrossCurveScrollLeft moves the 0-based index back by one, clamped at 0, and
                    // scrolls the window once the index reaches its left edge.
                    this.CrossCurveScrollLeft(this.currentScrollStep);
                    break;
                case Keys.Right:
                    isNeedUpdate = true;
                    this.currentScrollStep = 1;
                    this.isKeyDown = true;
                    this.isShowCrossCurve = true;
                    this.isShowLeftAnnotation = true;
                    
                    Point mousePoint = this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height));

                    // Same cursor parking as for the Left key.
                    O4KLineChart.SetCursorPos(mousePoint.X, this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);

                    // CrossCurveScrollRight clamps the index at the newest bar and scrolls the
                    // window when the index reaches its right edge.
                    this.CrossCurveScrollRight(this.currentScrollStep);
                    break;
                // Up enlarges the bars and Down shrinks them. The windows are recomputed inside
                // ZoomIn and ZoomOut.
                case Keys.Up:
                    isNeedUpdate = true;
                    // ZoomIn widens the spacing and recomputes firstVisibleIndex and
                    // lastVisibleIndex. The cross curve and Y range are updated in the shared step
                    // at the end of this method.
                    this.ZoomIn();
                    break;
                case Keys.Down:
                    isNeedUpdate = true;
                    // ZoomOut narrows the spacing and widens the window, clamped to the bars that
                    // exist.
                    this.ZoomOut();
                    break;
                // Enter has no effect on the chart itself. It only raises EnterActiveEvent for the
                // host.
                case Keys.Enter:
                    if (this.EnterActiveEvent != null)
                    {
                        // A new empty EventArgs is passed on each Enter.
                        this.EnterActiveEvent(this, new EventArgs());
                    }
                    break;
                default:
                    break;
            }

            // 处理Ctrl按键
            if (e.Control && Keys.Left == e.KeyCode)
            {
                // Unlike the plain arrows, the Ctrl paths do not set isShowCrossCurve, so the
                // cross curve itself is drawn only if it was already showing.
                isNeedUpdate = true;
                this.isKeyDown = true;
                this.isShowLeftAnnotation = true;

                Point mousePoint = this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height));

                O4KLineChart.SetCursorPos(mousePoint.X, this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);

                // With Ctrl held, the step is the current window width, so the chart pages by one
                // screen.
                this.currentScrollStep = this.lastVisibleIndex - this.firstVisibleIndex;
                // Example: a window of 151..200 gives a step of 49, so the index moves back 49
                // bars and ScrollLeft pages the window by the same amount, clamped at the oldest
                // bar.
                this.CrossCurveScrollLeft(this.currentScrollStep);
            }
            else if (e.Control && Keys.Right == e.KeyCode)
            {
                isNeedUpdate = true;
                this.isKeyDown = true;
                this.isShowLeftAnnotation = true;

                // Computed before the cursor moves. Example: a window of 101..150 gives a step of
                // 49.
                this.currentScrollStep = this.lastVisibleIndex - this.firstVisibleIndex;

                Point mousePoint = this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height));

                O4KLineChart.SetCursorPos(mousePoint.X, this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);

                // Pages right. ScrollRight stops the window at the newest bar when fewer than step
                // bars remain beyond it.
                this.CrossCurveScrollRight(this.currentScrollStep);
            }

            if (true == isNeedUpdate)
            {
                // Run in this order: the cross curve is pulled back into the new window, then the
                // Y range is recomputed for that window, then the chart is drawn.
                this.ResetCrossCurveIndex();
                this.SetVisibleMaxAndMin();
                this.DrawKLineChart();
            }
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Stays true until OnMouseUp. OnMouseMove uses it to tell a drag from a hover.
            this.isMouseDown = true;

            // The same point drives the cross-curve index, the hit test and the resize and drag
            // checks at the end.
            KeyValuePair<Point, Boolean> keyPair = this.GetCrossCurvePoint();
            // The press position is the starting point for horizontal drag scrolling in
            // OnMouseMove.
            this.mouseDownPoint = keyPair.Key;

            // Clicks is 1 for a single press and 2 for the second press of a double-click, so a
            // double-click has already run the single-click branch on its first press.
            switch (e.Clicks)
            {
                // 单击
                case 1:
                    // A left click inside the workspace shows the cross curve and marks the series
                    // under the cursor as selected.
                    if (MouseButtons.Left == e.Button)
                    {
                        if (keyPair.Value)
                        {
                            // The index is taken from the mouse X. It is 0-based and may fall
                            // outside kLines, which the hit test and the drawing code check before
                            // indexing.
                            this.crossCurveIndex = this.CrossCurveIndex;
                            this.isShowCrossCurve = true;
                            // The hit test returns the last series found under the point and
                            // clears the hover and selection flags of the series it checks and
                            // does not hit.
                            this.selectedObject = this.JudgeSelectedAndMousedOnSeries(this.crossCurveIndex, keyPair.Key);

                            if (this.selectedObject is TrendLineSeries)
                            {
                                (this.selectedObject as TrendLineSeries).IsSelected = true;
                            }
                            else if (this.selectedObject is ColumnSeries)
                            {
                                (this.selectedObject as ColumnSeries).IsSelected = true;
                            }
                            else if (this.selectedObject is CandleStickSeries)
                            {
                                (this.selectedObject as CandleStickSeries).IsSelected = true;
                            }
                        }
                        else
                        {
                            // A left click outside the workspace hides the cross curve but leaves
                            // the hover and selection flags as they were.
                            this.isShowCrossCurve = false;

                            // A click on the small box in the annotation's top-right corner, drawn
                            // by DrawLeftAnnotation, hides the left annotation.
                            Rectangle closingRect = this.AnnotationClosingRectangle;

                            // The close box is tested against the same cursor point. Clicks
                            // elsewhere outside the workspace only hide the cross curve.
                            if (closingRect.Contains(keyPair.Key))
                            {
                                this.isShowLeftAnnotation = false;
                            }
                        }
                    }
                    else
                    {
                        // Any non-left single click reads the watchlist table. The first menu item
                        // then toggles between adding and removing this stock, and its click
                        // handler acts on that label.
                        String sqlStr = "Select * From OptionalStocks Where 代码 = @code";
                        // A new handler is opened for each non-left click, on the Quotation.db3
                        // database file.
                        SQLiteDataHandler sqliteDataHandler = new SQLiteDataHandler("Quotation.db3", "<db-password>");
                        // The stock ID is bound as a parameter, so its text never becomes part of
                        // the SQL statement.
                        List<SQLiteParameter> parameters = new List<SQLiteParameter> { new SQLiteParameter("@code", this.correspondingStockCodeInfo.StockID) };

                        // The reader is disposed when the block ends. Only HasRows matters; the
                        // row contents are not read.
                        using (SQLiteDataReader sqlDataReader = sqliteDataHandler.ExecuteReader(sqlStr, parameters))
                        {
                            if (sqlDataReader.HasRows)
                            {
                                // This exact text is what the first item's click handler compares
                                // against to run its delete branch.
                                this.ContextMenuStrip.Items[0].Text = "删除自选股";
                            }
                            else
                            {
                                // This exact text selects the insert branch in the click handler.
                                this.ContextMenuStrip.Items[0].Text = "加入自选股";
                            }
                        }

                        // Non-left clicks do not recompute crossCurveIndex, so the hit test uses
                        // the index left by the last mouse move or left click.
                        this.selectedObject = this.JudgeSelectedAndMousedOnSeries(this.crossCurveIndex, keyPair.Key);

                        // Items 3 and 4 (delete indicator, indicator description) are enabled only
                        // when a trend line is under the cursor. Items 0 to 2 are always enabled.
                        if (this.selectedObject is TrendLineSeries)
                        {
                            (this.selectedObject as TrendLineSeries).IsSelected = true;
                            // Item 0 is the watchlist toggle, item 1 the period submenu and item 2
                            // the parameter dialog; all three stay enabled in every branch.
                            this.ContextMenuStrip.Items[0].Enabled = true;
                            this.ContextMenuStrip.Items[1].Enabled = true;
                            this.ContextMenuStrip.Items[2].Enabled = true;
                            this.ContextMenuStrip.Items[3].Enabled = true;
                            this.ContextMenuStrip.Items[4].Enabled = true;
                        }
                        else if (this.selectedObject is ColumnSeries)
                        {
                            (this.selectedObject as ColumnSeries).IsSelected = true;
                            // A column series can be adjusted but not deleted or described, so
                            // items 3 and 4 are disabled.
                            this.ContextMenuStrip.Items[0].Enabled = true;
                            this.ContextMenuStrip.Items[1].Enabled = true;
                            this.ContextMenuStrip.Items[2].Enabled = true;
                            this.ContextMenuStrip.Items[3].Enabled = false;
                            this.ContextMenuStrip.Items[4].Enabled = false;
                        }
                        else if (this.selectedObject is CandleStickSeries)
                        {
                            (this.selectedObject as CandleStickSeries).IsSelected = true;
                            // A candle series gives the same menu state as a column series.
                            this.ContextMenuStrip.Items[0].Enabled = true;
                            this.ContextMenuStrip.Items[1].Enabled = true;
                            this.ContextMenuStrip.Items[2].Enabled = true;
                            this.ContextMenuStrip.Items[3].Enabled = false;
                            this.ContextMenuStrip.Items[4].Enabled = false;
                        }
                        else
                        {
                            // With nothing under the cursor only items 0 to 2 are enabled, as for
                            // columns and candles.
                            this.ContextMenuStrip.Items[0].Enabled = true;
                            this.ContextMenuStrip.Items[1].Enabled = true;
                            this.ContextMenuStrip.Items[2].Enabled = true;
                            this.ContextMenuStrip.Items[3].Enabled = false;
                            this.ContextMenuStrip.Items[4].Enabled = false;
                        }
                    }
                    break;
                // 双击
                case 2:
                    // A left double-click on a candle opens the intraday history window for that
                    // bar.
                    if (MouseButtons.Left == e.Button)
                    {
                        if (keyPair.Value)
                        {
                            // The first press of this double-click already set the index, so this
                            // recomputes the same value from the current point.
                            this.crossCurveIndex = this.CrossCurveIndex;
                            // The cross curve is hidden while the history window opens.
                            this.isShowCrossCurve = false;
                            this.selectedObject = this.JudgeSelectedAndMousedOnSeries(this.crossCurveIndex, keyPair.Key);

                            if (this.selectedObject is CandleStickSeries)
                            {
                                CandleStickSeries candleStickSeries = this.selectedObject as CandleStickSeries;
                                // The candle series stays selected after the form is shown.
                                candleStickSeries.IsSelected = true;
                                
                                // Returns when the index is outside the candle points, and also
                                // for the last point, whose day is still open.
                                if (this.crossCurveIndex < 0 || this.crossCurveIndex >= candleStickSeries.CandleStickPoints.Count - 1)
                                {
                                    // Returning here also skips the resize-band and drag-strip
                                    // checks at the end of OnMouseDown.
                                    return;
                                }
                                
                                String timeStr = String.Empty;

                                // A 10-digit time uses the intraday layout: two year digits offset
                                // from 1990, then MMddHHmm. The first two digits become a
                                // four-digit year and only the month and day are kept. Example:
                                // 3401021030 gives 20240102.
                                if (10 == Convert.ToString(candleStickSeries.CandleStickPoints[this.crossCurveIndex].Time).Length)
                                {
                                    // The time is read as an unsigned 64-bit number, then
                                    // converted to text for its digit count and slices.
                                    ulong trTime = candleStickSeries.CandleStickPoints[this.crossCurveIndex].Time;
                                    // Substring(2, 4) keeps the MMdd digits and drops HHmm, so the
                                    // result is a yyyyMMdd date string.
                                    timeStr = Convert.ToString(Convert.ToInt32(trTime.ToString().Substring(0, 2)) + 1990) + candleStickSeries.CandleStickPoints[this.crossCurveIndex].Time.ToString().Substring(2, 4);
                                }
                                else
                                {
                                    // Daily and longer periods already store yyyyMMdd, which is
                                    // passed on unchanged.
                                    timeStr = Convert.ToString(candleStickSeries.CandleStickPoints[this.crossCurveIndex].Time);
                                }

                                // The reference price passed to the history window is the previous
                                // bar's close. The first bar has no previous close, so its own
                                // open is used instead.
                                if (0 == this.crossCurveIndex)
                                {
                                    // The history window gets the stock ID, the stock name, the
                                    // bar date as a number, the reference price and h5.
                                    this.historyTimeSharingForm = new HistoryTimeSharingForm(this.correspondingStockCodeInfo.StockID, this.correspondingStockCodeInfo.StockName, Convert.ToUInt64(timeStr), candleStickSeries.CandleStickPoints[this.crossCurveIndex].OpenPrice, this.h5);
                                    // Show is non-modal, so the chart keeps handling input while
                                    // the form is open.
                                    this.historyTimeSharingForm.Show();
                                }
                                else
                                {
                                    this.historyTimeSharingForm = new HistoryTimeSharingForm(this.correspondingStockCodeInfo.StockID, this.correspondingStockCodeInfo.StockName, Convert.ToUInt64(timeStr), candleStickSeries.CandleStickPoints[this.crossCurveIndex - 1].ClosePrice, this.h5);
                                    this.historyTimeSharingForm.Show();
                                }
                            }
                        }
                        else
                        {
                            // A double-click outside the workspace clears the selection reference
                            // but not the IsSelected flags on the series.
                            this.isShowCrossCurve = false;
                            this.selectedObject = null;
                        }
                    }
                    break;
                default:
                    break;
            }
        
            // 处理拖动事件
            ChartPanel topChartPanel = this.aidedChartPanels[0];  
            // The resize band is 4 pixels tall, centred on the bottom edge of the first aided
            // panel and as wide as its workspace.
            Rectangle aRect = new Rectangle(topChartPanel.RectPanel.Left, topChartPanel.RectPanel.Bottom - 2, topChartPanel.WorkSpace.Width, 4);

            // A press on the band arms the resize that OnMouseUp completes and shows the
            // vertical-resize cursor.
            if (aRect.Contains(keyPair.Key))
            {
                this.Cursor = Cursors.SizeNS;
                this.resizeChartPanel = topChartPanel;
            }
            else
            {
                // Any other press cancels a resize that hovering may have armed.
                this.resizeChartPanel = null;
            }

            // The variable is reused for the last aided panel, whose bottom strip holds the time
            // labels.
            topChartPanel = this.aidedChartPanels[this.aidedChartPanels.Count - 1];
            // A press inside the x-axis label strip of the last panel starts horizontal drag
            // scrolling.
            Rectangle rt = new Rectangle(new Point(topChartPanel.WorkSpace.Left, topChartPanel.RectPanel.Bottom - topChartPanel.XAxisTipHeight), new Size(topChartPanel.WorkSpace.Width, topChartPanel.XAxisTipHeight));
            if (rt.Contains(keyPair.Key))
            {
                // Drag stepping starts only from this strip and lasts until OnMouseUp.
                this.isDrag = true;
                this.Cursor = Cursors.SizeWE;
            }
        }

        /// <summary>
        /// 鼠标抬起事件
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing any button ends both drag scrolling and the press state.
            this.isMouseDown = false;
            this.isDrag = false;
            // The cursor returns to the default here; the next move without a button re-evaluates
            // the resize band.
            this.Cursor = Cursors.Default ;
            
            // 处理拖动事件
            if (this.resizeChartPanel != null) 
            {
                // The panel being resized trades height with the panel directly below it, found by
                // PanelID + 1.
                ChartPanel bottomChartPanel = this.aidedChartPanels[this.resizeChartPanel.PanelID + 1];

                // The release point decides the branch: inside the upper panel, or inside the
                // panel below it. A release anywhere else changes no percent but still rebuilds
                // the layout.
                if (this.resizeChartPanel.RectPanel.Contains(e.Location))
                {
                    // The new boundary must stay below the top of the upper panel's workspace.
                    if (e.Y > this.resizeChartPanel.WorkSpace.Top)
                    {
                        // The upper panel's old percent is kept so the lower panel can absorb
                        // exactly the difference.
                        Double previousPercent = this.resizeChartPanel.VerticalPercent;
                        // Moving the boundary only shifts percent between the two panels, so the
                        // total stays constant. Example: 65/35 at 400 pixels, released at Y 300,
                        // gives 75/25.
                        this.resizeChartPanel.VerticalPercent = Convert.ToDouble(e.Y - this.resizeChartPanel.RectPanel.Top) / this.Height * 100;
                        bottomChartPanel.VerticalPercent += previousPercent - this.resizeChartPanel.VerticalPercent;
                    }
                }
                else if (bottomChartPanel.RectPanel.Contains(e.Location))
                {
                    // When the boundary moves into the lower panel, that panel must keep at least
                    // its title plus top annotation height.
                    if (bottomChartPanel.RectPanel.Bottom - e.Y > bottomChartPanel.TopAnnotationHeight + bottomChartPanel.TitleHeight)
                    {
                        // Here both percents are computed from the release point. Example: panels
                        // of 260 and 140 pixels in a 400-pixel control, released at Y 350, give
                        // 87.5 and 12.5 percent, provided 50 pixels exceeds the lower panel's
                        // title plus top annotation height.
                        this.resizeChartPanel.VerticalPercent = Convert.ToDouble(e.Y - this.resizeChartPanel.RectPanel.Top) / this.Height * 100;
                        bottomChartPanel.VerticalPercent = Convert.ToDouble(bottomChartPanel.RectPanel.Bottom - e.Y) / this.Height * 100;
                    }
                }
                
                Int32 topPosition = 0;
                Int32 len = 0;
                // Rebuilds the panel rectangles from the new percents, with the same stacking as
                // OnSizeChanged.
                foreach (ChartPanel cp in this.chartPanels.Values)
                {
                    // Each rectangle keeps its X and width, and only its top and height change.
                    // Example: 75 percent of 400 gives 300 pixels for the first panel, so the next
                    // one starts at Y 300.
                    len = Convert.ToInt32(cp.VerticalPercent * this.Height / 100);
                    cp.RectPanel = new Rectangle(cp.RectPanel.X, topPosition, cp.RectPanel.Width, len);
                    topPosition += len;
                }
                
                // The new layout is drawn at once. A release without an armed resize does not
                // redraw.
                this.DrawKLineChart();
            }
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Read once and used by the hover, drag and resize-cursor steps below.
            KeyValuePair<Point, Boolean> keyPair = this.GetCrossCurvePoint();
          
            // Hover state is refreshed on every move, so the series tip follows the cursor.
            if (keyPair.Value)
            {
                // The cross-curve index follows the mouse on every move inside the workspace.
                this.crossCurveIndex = this.CrossCurveIndex;
                // The hit test also clears hover flags on series it checks and does not hit, so
                // only the returned series gets IsMousedOn set below.
                Object mousedObject = this.JudgeSelectedAndMousedOnSeries(this.crossCurveIndex, keyPair.Key);

                if (mousedObject is CandleStickSeries)
                {
                    (mousedObject as CandleStickSeries).IsMousedOn = true;
                }
                else if (mousedObject is TrendLineSeries)
                {
                    (mousedObject as TrendLineSeries).IsMousedOn = true;
                }
                else if (mousedObject is ColumnSeries)
                {
                    (mousedObject as ColumnSeries).IsMousedOn = true;
                }

                // Each move inside the workspace redraws, so the series tip follows the cursor.
                this.DrawKLineChart();
            }
            else
            {
                // Outside the workspace, every hover flag is cleared so no tip stays on screen.
                foreach (ChartPanel chartPanel in this.chartPanels.Values)
                {
                    foreach (CandleStickSeries cs in chartPanel.CandleStickSeriesList)
                    {
                        cs.IsMousedOn = false;
                    }

                    foreach (ColumnSeries cs in chartPanel.ColumnSeriesList)
                    {
                        cs.IsMousedOn = false;
                    }

                    foreach (TrendLineSeries tl in chartPanel.TrendLineSeriesList)
                    {
                        tl.IsMousedOn = false;
                    }
                }

                // The cleared flags take effect in this draw.
                this.DrawKLineChart();
            }

            // Drag scrolling moves one bar per mouse event, whatever the distance. The press point
            // is then reset to the current point, so continued motion keeps stepping. Dragging
            // right reveals older bars.
            if (this.isMouseDown && this.isDrag && 0 != this.mouseDownPoint.X)
            {
                // A smaller press X means the mouse moved right since the last step.
                if (this.mouseDownPoint.X < keyPair.Key.X)
                {
                    // The window already starts at the oldest bar.
                    if (1 == firstVisibleIndex)
                    {
                        return;
                    }

                    // Both ends shift together, so the window keeps its width.
                    this.firstVisibleIndex--;
                    this.lastVisibleIndex--;
                    // The reference point moves with each step, so the next step needs further
                    // motion in either direction.
                    this.mouseDownPoint = keyPair.Key;
                    // The Y range follows the shifted window before the draw below.
                    this.SetVisibleMaxAndMin();
                }
                else if (this.mouseDownPoint.X > keyPair.Key.X)
                {
                    // The window already ends at the newest bar.
                    if (this.lastVisibleIndex == this.kLines.Count)
                    {
                        return;
                    }
                    
                    this.lastVisibleIndex++;
                    // One bar forward. The check above keeps lastVisibleIndex from passing
                    // kLines.Count.
                    this.firstVisibleIndex++;
                    this.mouseDownPoint = keyPair.Key;
                    this.SetVisibleMaxAndMin();
                }

                // This also runs when the mouse X did not change, in which case the window is the
                // same as before.
                this.DrawKLineChart();
            }
                     
            // 处理拖动事件
            if (this.isMouseDown)
            {
                // While a button is held, the resize target and cursor chosen at press time are
                // kept.
                return;
            }

            ChartPanel topChartPanel = this.aidedChartPanels[0];
            // Same 4-pixel band around the first aided panel's bottom edge as in OnMouseDown.
            Rectangle rect = new Rectangle(topChartPanel.RectPanel.Left, topChartPanel.RectPanel.Bottom - 2, topChartPanel.WorkSpace.Width, 4);

            if (rect.Contains(keyPair.Key))
            {
                this.Cursor = Cursors.SizeNS;
                // Hovering over the band already arms the resize, so a press and release there can
                // adjust the split.
                this.resizeChartPanel = topChartPanel;
            }
            else
            {
                this.Cursor = Cursors.Default;
                this.resizeChartPanel = null;
            }

            // This draw runs for every move without a button held, after the hover draw above.
            this.DrawKLineChart();
        }
        
        /// <summary>
        /// 向左滚动
        /// </summary>
        /// <param name="step">滚动步长</param>
        private void ScrollLeft(Int32 step)
        {
            // Scrolls only when there are more bars than fit and the window is not already at the
            // oldest bar.
            if (this.kLines.Count > this.VisibleRecordNum && this.firstVisibleIndex > 1)
            {
                // Example: window 151..200 with step 1 becomes 150..199. With step 1 this branch
                // always applies, because firstVisibleIndex is above 1 here.
                if (this.firstVisibleIndex - step >= 1)
                {
                    this.firstVisibleIndex -= step;
                    this.lastVisibleIndex -= step;
                }
                else
                {
                    // Clamps at the oldest bar. The new end is first + step, so the window can
                    // change width here.
                    this.firstVisibleIndex = 1;
                    // With a Ctrl page step of width minus 1 the clamp keeps the width exactly.
                    // Example: window 30..79 and step 49 give 1..50.
                    this.lastVisibleIndex = this.firstVisibleIndex + step;
                }
            }
        }

        /// <summary>
        /// 向右滚动
        /// </summary>
        /// <param name="step">滚动步长</param>
        private void ScrollRight(Int32 step)
        {
            // Scrolls only when there are more bars than fit and the newest bar is not yet
            // visible.
            if (this.kLines.Count > this.VisibleRecordNum && this.lastVisibleIndex < this.kLines.Count)
            {
                // Example: 200 bars, window 140..189 and step 49. 189 + 49 exceeds 200, so the
                // window moves by 11 to 151..200.
                if (this.lastVisibleIndex + step > this.kLines.Count)
                {
                    // Near the end, the window moves by exactly the remaining bars and stops at
                    // the newest one.
                    this.firstVisibleIndex += this.kLines.Count - this.lastVisibleIndex;
                    this.lastVisibleIndex = this.kLines.Count;
                }
                else
                {
                    // Example: window 101..150 and step 1 become 102..151.
                    this.firstVisibleIndex += step;
                    this.lastVisibleIndex += step;
                }
            }
        }

        /// <summary>
        /// 向左滚动十字线
        /// </summary>
        /// <param name="step">滚动步长</param>
        private void CrossCurveScrollLeft(Int32 step)
        {
            // The cross-curve index is 0-based and clamped at the first bar. The window scrolls
            // once the curve passes its left edge.
            this.crossCurveIndex -= step;
            
            if (this.crossCurveIndex < 0)
            {
                this.crossCurveIndex = 0;
            }
            
            // The 0-based index is compared with the 1-based start, so scrolling begins when the
            // curve reaches the leftmost visible bar. Example: window 11..60 covers indexes
            // 10..59; moving from 11 to 10 gives 10 < 11, and the window becomes 10..59.
            if (this.crossCurveIndex < this.firstVisibleIndex)
            {
                // ScrollLeft does nothing when all bars fit or the window already starts at the
                // first bar, so the index can still move inside a fixed window.
                this.ScrollLeft(step);
            }
        }

        /// <summary>
        /// 向右滚动十字线
        /// </summary>
        /// <param name="step">滚动步长</param>
        private void CrossCurveScrollRight(Int32 step)
        {
            // The index may pass the newest bar here; the clamp below pulls it back.
            this.crossCurveIndex += step;
           
            // Clamps at the last bar. The window starts scrolling step bars before its right edge,
            // so the curve stays inside.
            if (this.crossCurveIndex >= this.kLines.Count)
            {
                this.crossCurveIndex = this.kLines.Count - 1;
            }

            // Example with step 1 and window 101..150, which covers indexes 100..149: moving to
            // 149 gives 149 >= 149, so the window becomes 102..151 and the curve stays inside it.
            if (this.crossCurveIndex >= this.lastVisibleIndex - step)
            {
                // ScrollRight refuses to move when all bars fit or the newest bar is already
                // visible.
                this.ScrollRight(step);
            }
        }

        /// <summary>
        /// 放大
        /// </summary>
        private void ZoomIn()
        {
            // Zooming in stops once 25 or fewer bars would be visible.
            if (this.VisibleRecordNum <= 25)
            {
                return;
            }

            // Measured before the spacing changes, using the current workspace width.
            Int32 visibleRecordNumBeforeZoom = this.VisibleRecordNum;
            // Example: spacing 12 on 600 pixels shows 50 bars. Spacing 14.4 shows floor(600 /
            // 14.4) = 41 bars, a difference of 9.
            this.axisSpace *= 1.2f;
            // Recomputed with the enlarged spacing.
            Int32 visibleRecordNumAfterZoom = this.VisibleRecordNum;
            // How many bars the zoom removes from view.
            Int32 compareresult = visibleRecordNumBeforeZoom - visibleRecordNumAfterZoom;

            // When all bars already fit after zooming, the window is left unchanged.
            if (this.kLines.Count < visibleRecordNumAfterZoom)
            {
                return;
            }
             
            // When there were fewer bars than the old capacity, the window is anchored to the
            // newest bar.
            if (this.kLines.Count < visibleRecordNumBeforeZoom)
            {
                this.lastVisibleIndex = this.kLines.Count;
                // Example: 45 bars, 50 visible before and 41 after. The window becomes 5..45.
                this.firstVisibleIndex = this.lastVisibleIndex - visibleRecordNumAfterZoom + 1;
                return;
            }

            // A window that ends at the newest bar stays pinned to it while zooming.
            if (this.kLines.Count == this.lastVisibleIndex)
            {
                this.lastVisibleIndex = this.kLines.Count;
                // Example: 200 bars in window 151..200 and 41 visible after zooming give 160..200.
                this.firstVisibleIndex = this.lastVisibleIndex - visibleRecordNumAfterZoom + 1;
                return;
            }

            // Otherwise the lost bars are taken roughly half from the left. Example: a difference
            // of 9 advances the start by 4, and the end is placed to hold exactly the new count.
            this.firstVisibleIndex = this.firstVisibleIndex + compareresult / 2;
            // Example: window 101..150 with 41 visible after zooming and a difference of 9 becomes
            // 105..145.
            this.lastVisibleIndex = this.firstVisibleIndex + visibleRecordNumAfterZoom - 1;
        }
        
        /// <summary> 
        /// 缩小
        /// </summary>
        private void ZoomOut()
        {
            // Zooming out stops once the whole series is visible.
            if (1 == this.firstVisibleIndex && this.lastVisibleIndex == this.kLines.Count)
            {
                return;
            }

            Int32 visibleRecordNumBeforeZoom = this.VisibleRecordNum;
            // Example: spacing 12 becomes 10, so a 600-pixel workspace goes from 50 to 60 bars.
            this.axisSpace /= 1.2f;
            Int32 visibleRecordNumAfterZoom = this.VisibleRecordNum;
            // The number of extra bars gained, 10 in that example.
            Int32 compareresult = visibleRecordNumAfterZoom - visibleRecordNumBeforeZoom;

            // When every bar fits at the new spacing, the whole series is shown.
            if (visibleRecordNumAfterZoom >= this.kLines.Count)
            {
                // Example: 55 bars and 60 visible after zooming show 1..55.
                this.firstVisibleIndex = 1;
                this.lastVisibleIndex = this.kLines.Count;
                return;
            }

            // A window that ends at the newest bar stays pinned to it and widens to the left.
            if (this.lastVisibleIndex == this.kLines.Count)
            {
                this.lastVisibleIndex = this.kLines.Count;

                if (this.firstVisibleIndex - compareresult + 1 >= 0)
                {
                    // Example: window 151..200 with 10 bars gained gives 151 - 10 + 1 = 142, so
                    // the window becomes 142..200.
                    this.firstVisibleIndex = this.firstVisibleIndex - compareresult + 1;
                }
                else
                {
                    this.firstVisibleIndex = 0;
                }
                
                return;
            }
            
            // Otherwise the window widens by about half the gained bars on each side, then is
            // clamped to 1..Count.
            Int32 tempIndex = this.firstVisibleIndex - compareresult / 2;
            // Example: window 101..150 with 10 bars gained gives candidates 96 and 155.
            Int32 tempIndex2 = this.lastVisibleIndex + compareresult / 2;

            // When the wider window would overflow on both sides, the whole series is shown.
            if (tempIndex < 1 && tempIndex2 > this.kLines.Count)
            {
                this.firstVisibleIndex = 1;
                this.lastVisibleIndex = this.kLines.Count;
                return;
            }

            if (tempIndex < 1)
            {
                this.firstVisibleIndex = 1;
                // The whole gain goes to the right end. Example: window 3..52 with 10 bars gained
                // becomes 1..62 when at least 62 bars exist.
                this.lastVisibleIndex += compareresult;

                if (this.lastVisibleIndex > this.kLines.Count)
                {
                    this.lastVisibleIndex = this.kLines.Count;
                }
            }
            else if (tempIndex2 > this.kLines.Count)
            {
                this.lastVisibleIndex = this.kLines.Count;
                // The whole gain goes to the left end. Example: 200 bars and window 145..195 with
                // 20 gained: 195 + 10 exceeds 200, so the window becomes 125..200.
                this.firstVisibleIndex -= compareresult;

                if (this.firstVisibleIndex < 1)
                {
                    this.firstVisibleIndex = 1;
                }
            }
            else
            {
                // Neither end overflows. Example: candidates 96 and 155 become the new window.
                this.firstVisibleIndex = tempIndex;
                this.lastVisibleIndex = tempIndex2;
            }
        }

        /// <summary>
        /// 判断指定索引的数据是否为月首日
        /// </summary>
        /// <param name="index">待检测数据在数据源的索引</param>
        /// <returns>是否为月首日</returns>
        private Boolean IsFirstDayOfMonth(Int32 index, List<Kline> _kLines)
        {
            Boolean result = false;

            // A bounds failure, checked against the field kLines, gives false. The first bar
            // always counts as a month start, so the axis gets a label there.
            if (index < 0 || index >= this.kLines.Count)
            {
                result = false;
            }
            else if (0 == index)
            {
                result = true;
            }
            else
            {
                // Compares the month digits at positions 4-5 of the yyyyMMdd time with those of
                // the previous bar.
                String currentDate = Convert.ToString(_kLines[index].Time);
                // The previous bar always exists here, because index is at least 1.
                String preDate = Convert.ToString(_kLines[index - 1].Time);

                // Only the month digits are compared, so a month change between two consecutive
                // bars counts and the year is ignored. Example: month digits 01 on the previous
                // bar and 02 on this one give true.
                if (currentDate.Substring(4, 2) != preDate.Substring(4, 2))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
    
            return result;
        }

        /// <summary>
        /// Expects an 8-digit yyyyMMdd time and returns the Chinese weekday character. Any other
        /// length fails in Substring or in the DateTime constructor.
        /// </summary>
        private String WeekConverter(UInt64 _dateAndTime)
        {
            String week = String.Empty;
            String dateAndTime = Convert.ToString(_dateAndTime);
            // The year, month and day are sliced from positions 0-3, 4-5 and 6-7, so a longer time
            // also parses from its first eight digits. Intraday callers cut their offset layout to
            // yyyyMMdd before calling.
            DateTime dateTime = new DateTime(Convert.ToInt32(dateAndTime.Substring(0, 4)), Convert.ToInt32(dateAndTime.Substring(4, 2)), Convert.ToInt32(dateAndTime.Substring(6, 2)));

            // The weekday comes from the Gregorian date built above.
            DayOfWeek tmpWeek = dateTime.DayOfWeek;
            switch (tmpWeek)
            {
                case DayOfWeek.Monday:
                    week = "一";
                    break;
                case DayOfWeek.Tuesday:
                    week = "二";
                    break;
                case DayOfWeek.Wednesday:
                    week = "三";
                    break;
                case DayOfWeek.Thursday:
                    week = "四";
                    break;
                case DayOfWeek.Friday:
                    week = "五";
                    break;
                case DayOfWeek.Saturday:
                    week = "六";
                    break;
                case DayOfWeek.Sunday:
                // Sunday and any other value both map to the Sunday character.
                default:
                    week = "日";
                    break;
            }
            
            return week;
        }

        /// <summary>
        /// K线类型转换为String类型
        /// </summary>
        /// <param name="kType">K线类型</param>
        /// <returns>对应的String类型</returns>
        private String KTypeToString(KType kType)
        {
            String result = String.Empty;

            // Used for the price panel title. MINUTER1 and MINUTER120 have labels here although
            // the period menu offers neither.
            switch (kType)
            {
                case KType.MINUTER1:
                    result = "1分钟";
                    break;
                case KType.MINUTER5:
                    result = "5分钟";
                    break;
                case KType.MINUTER15:
                    result = "15分钟";
                    break;
                case KType.MINUTER30:
                    result = "30分钟";
                    break;
                case KType.MINUTER60:
                    result = "60分钟";
                    break;
                case KType.MINUTER120:
                    result = "120分钟";
                    break;
                case KType.DAY:
                    result = "日线";
                    break;
                case KType.WEEK:
                    result = "周线";
                    break;
                case KType.MONTH:
                    result = "月线";
                    break;
                // Unlisted types give an empty title.
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// 十字线位置处理
        /// </summary>
        private void ResetCrossCurveIndex()
        {
            // Applies only while the cross curve is shown. A curve that has left the 1-based
            // window is moved to its middle, converted to a 0-based bar index.
            if (!this.isShowCrossCurve)
            {
                return;
            }

            // The window bounds are converted to 0-based by subtracting 1. Example: window
            // 151..200 covers indexes 150..199, so an index of 20 counts as outside.
            if (this.crossCurveIndex < this.firstVisibleIndex - 1 || this.crossCurveIndex > this.lastVisibleIndex - 1)
            {
                // Convert.ToInt32 rounds half to even. Example: window 151..200 gives 0.5 * 351 =
                // 175.5, which becomes 176.
                this.crossCurveIndex = Convert.ToInt32(0.5 * (this.firstVisibleIndex + this.lastVisibleIndex));
            }
        }
        
        /// <summary>
        /// 初始化通讯
        /// </summary>
        private void InitCommunication()
        {
            // Requests up to 20000 bars. The service overwrites the count through ref with the
            // number actually returned, and the loop below uses that number.
            Int32 totalRequestCount = 20000;
            Int32 marketInfoCount = 0;

            // The stock is looked up by market type and stockCode. A null result ends loading with
            // the lists unchanged and no subscription made.
            IStockInfo stockInfo = this.h5.GetStockInfo(this.correspondingStockCodeInfo.MarketType, this.stockCode, false);

            if (null == stockInfo)
            {
                return;
            }

            // A null stock or K-line info leaves the cached lists as they were.
            IKInfo kInfo = stockInfo.GetKInfo(this.currentKType, 1, 0, ref totalRequestCount, null, -1);
           
            if (null == kInfo)
            {
                return;
            }

            // GetKLine loads the bars and replaces totalRequestCount with the count returned, and
            // the loop below reads that many indexes.
            kInfo.GetKLine(this.currentKType, 0, 0, ref totalRequestCount);
            
            // 清除缓存数据
            this.kLines.Clear();
            // Clearing happens only after the stock and K-line info were obtained, so an early
            // return above keeps the previous bars. times and tradeVolumes feed the volume columns
            // and their MA lines.
            this.times.Clear();
            this.closePrices.Clear();
            this.tradeVolumes.Clear();
            
            // Null bars are skipped. kLines, times, closePrices and tradeVolumes stay
            // index-aligned because all four get the same entries.
            for (Int32 i = 0; i < totalRequestCount; i++)
            {
                // GetKLineByIndex may return null for an index, which the check below skips.
                Kline kLine = kInfo.GetKLineByIndex(i);
                
                if (null == kLine)
                {
                    continue;
                }
                
                this.kLines.Add(kLine);
                this.times.Add(kLine.Time);
                this.closePrices.Add(kLine.ClosePrice);
                this.tradeVolumes.Add(kLine.TotalVolume);
                
                // 获取交易时间
                if (totalRequestCount - 1 == i)
                {
                    // Only the bar at the last requested index sets the trading date. If that bar
                    // is null, the continue above skips this step and currentTradingTime keeps its
                    // earlier value.
                    switch (this.currentKType) 
                    {
                        case KType.MINUTER5:
                        case KType.MINUTER15:
                        case KType.MINUTER30:
                        case KType.MINUTER60:
                            // Intraday bars store the year as two digits counted from 1990,
                            // followed by month and day at positions 2-5.
                            Int32 year = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(0, 2)) + 1990;
                            Int32 month = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(2, 2));
                            Int32 day = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(4, 2));
                            this.currentTradingTime = new DateTime(year, month, day);
                            break;
                        default:
                            // Other periods read yyyyMMdd from positions 0-7.
                            this.currentTradingTime = new DateTime(Convert.ToInt32(Convert.ToString(kLine.Time).Substring(0, 4)), Convert.ToInt32(Convert.ToString(kLine.Time).Substring(4, 2)), Convert.ToInt32(Convert.ToString(kLine.Time).Substring(6, 2)));
                            break;
                    }
                }
            }

            // Daily bars are fetched separately to learn today's cumulative volume.
            // UpdateNewestDataToChart subtracts it from each new quote's volume to get the
            // increment for the current bar.
            Int32 totalRequestCoun = 20000;
            // A separate counter is used so the daily request does not overwrite the bar count of
            // the current period.
            IKInfo kInfo2 = stockInfo.GetKInfo(KType.DAY, 1, 0, ref totalRequestCoun, null, - 1 );
            // The counter is replaced by the number of daily bars returned.
            kInfo2.GetKLine(KType.DAY, 0, 0, ref totalRequestCoun);

            // CodeType in upper-case hexadecimal. Here and elsewhere only its first and last
            // digits are tested, to choose volume scaling and number formats.
            String categoryBit = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();
            if (0 != totalRequestCoun)
            {   
                // Codes whose hex form starts with 1 and ends with 0 keep the daily volume as is.
                // All others are scaled by 100 to match the unit used in quotes.
                if (categoryBit.StartsWith("1") && "0" == categoryBit.Substring((categoryBit.Length - 1), 1))
                {
                    // The newest daily bar's total becomes the base that UpdateNewestDataToChart
                    // subtracts from the first quote.
                    this.currentVolume = kInfo2.GetKLineByIndex(totalRequestCoun - 1).TotalVolume;
                }
                else
                {
                    // Other codes are multiplied by 100 so the base is in the quote's Volume unit;
                    // UpdateNewestDataToChart divides the difference by 100 again. Example: a
                    // daily total of 12345 gives a base of 1234500.
                    this.currentVolume = kInfo2.GetKLineByIndex(totalRequestCoun - 1).TotalVolume * 100;
                }
            }
            else
            {
                // Without daily bars the base is zero, so the first quote's whole Volume counts as
                // the increment.
                this.currentVolume = 0x00ul;
            }

            // 尝试从市场总貌获取交易日期，如不存在则使用当前系统时间
            IMarketOverview marketOverview = this.h5.GetSupportMarketInfo(this.correspondingStockCodeInfo.MarketType, 2000, ref marketInfoCount, false);

            // A nonzero trade date replaces the date taken from the bars above.
            if (0 != marketOverview.TradeDate)
            {
                String tradingDate = Convert.ToString(marketOverview.TradeDate);

                // TradeDate is read as yyyyMMdd.
                this.currentTradingTime = new DateTime(Convert.ToInt32(tradingDate.Substring(0, 4)), Convert.ToInt32(tradingDate.Substring(4, 2)), Convert.ToInt32(tradingDate.Substring(6, 2)));
            }
            else if (0 != totalRequestCoun)
            {
                // Falls back to the newest daily bar's yyyyMMdd time.
                String tradingDate = Convert.ToString(kInfo2.GetKLineByIndex(totalRequestCoun - 1).Time);

                this.currentTradingTime = new DateTime(Convert.ToInt32(tradingDate.Substring(0, 4)), Convert.ToInt32(tradingDate.Substring(4, 2)), Convert.ToInt32(tradingDate.Substring(6, 2)));
            }
            else
            {
                // Last fallback: today's local date with the time of day dropped.
                this.currentTradingTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            }

            // 订阅报价数据  
            Int32[] classTypeIds = new Int32[] { 5, 3 };
            // Subscribes to live quotes for this stock. RecvSubStock is the callback.
            this.h5.SubStock((Byte)1, 7, this.correspondingStockCodeInfo.MarketType, this.stockCode, 2, ref classTypeIds, this.RecvSubStock, -1, false);
        }

        /// <summary>
        /// 接收数据回调函数
        /// </summary>       
        /// <param name="stockInfo">股票信息</param>
        /// <param name="regId">请求的ID对应routID</param>
        /// <param name="results">RecvStockInfo被调用的次数</param>
        /// <param name="resultId">分类类型Ids，比如,对传入的{5,2},结果返回分别是{5,2},{2},{5}</param>
        /// <param name="connectId">返回连接管理器id</param>
        /// <returns>函数执行结果,为0表示函数执行成功</returns>
        private Int32 RecvSubStock(IStockInfo stockInfo, int regId, int results, ref int[] resultId, int connectId)
        {
            // The callback may arrive for another stock, or after this control has been disposed.
            // Both cases are ignored.
            if (stockInfo.GetInItInfo().StockCode != this.stockCode || this.IsDisposed)
            {
                // Returning 0 reports the callback as handled, here and at the end.
                return 0;
            }
       
            // The quote snapshot is read on the callback's thread and only queued; nothing on the
            // control is touched here.
            ISimpleQuote rtSimpleQuote = stockInfo.GetSimpleQuoteInfo(null, -1);

            if (null != rtSimpleQuote)
            {
                // The queue is shared with the drain thread, which dequeues under the same lock.
                lock (this.simpleQuotes)
                {
                    this.simpleQuotes.Enqueue(rtSimpleQuote);
                }
            }

            // At most one drain thread exists at a time. A new one starts only when none exists or
            // the last one has stopped. Quotes that arrive while it runs stay in the queue for it
            // to pick up.
            if (null == this.updateDataToQuoteChartThread || ThreadState.Stopped == this.updateDataToQuoteChartThread.ThreadState)
            {
                // The lambda runs on a new worker thread and ends once the queue is empty or the
                // control is disposed.
                this.updateDataToQuoteChartThread = new Thread(() =>
                                 {
                                     try
                                     {
                                         // An empty queue or a chart with no panels ends the
                                         // thread at once.
                                         if (this.IsDisposed || null == this.simpleQuotes || 0 == this.simpleQuotes.Count || 0 == this.chartPanels.Count)
                                         {
                                             return;
                                         }

                                         // Each quote is marshalled to the UI thread with
                                         // BeginInvoke, because UpdateNewestDataToChart changes
                                         // bars and draws.
                                         while (this.simpleQuotes.Count > 0 && !this.IsDisposed)
                                         {
                                             // Declared outside the lock so the quote can be
                                             // posted after the lock is released. The loop reads
                                             // Count outside the lock as a quick test and again
                                             // inside before dequeuing.
                                             ISimpleQuote newestQuote;
                                             lock (this.simpleQuotes)
                                             {
                                                 if (0 == this.simpleQuotes.Count)
                                                 {
                                                     // The queue was emptied between the two checks.
                                                     break;
                                                 }
                                                 newestQuote = this.simpleQuotes.Dequeue();
                                             }
                                             if (this.InvokeRequired)
                                             {
                                                 // BeginInvoke posts the quote to the UI thread and
                                                 // returns without waiting, so the loop drains the
                                                 // queue quickly. Posted calls run on the UI thread
                                                 // in the order they were posted.
                                                 this.BeginInvoke(new ControlInvoke(this.UpdateNewestDataToChart), newestQuote);
                                             }
                                             else
                                             {
                                                 // Reached only when the thread already runs on the
                                                 // control's own thread.
                                                 this.UpdateNewestDataToChart(newestQuote);
                                             }
                                         }
                                     }
                                     catch (Exception ex)
                                     {
                                         // Errors end the drain thread silently. The next callback
                                         // starts a new one.
                                         Console.WriteLine(ex.Message);
                                     }
                                 });
                this.updateDataToQuoteChartThread.Start();
            }
            else if (ThreadState.Unstarted == this.updateDataToQuoteChartThread.ThreadState)
            {
                // Starts a thread object that exists but was never started.
                this.updateDataToQuoteChartThread.Start();
            }

            // Always 0, whether or not a quote was queued.
            return 0;
        }

        /// <summary>
        /// 改变KType
        /// </summary>
        private void ChangeKType()
        {
            // Bar count for the new period; the request overwrites it with the number returned.
            Int32 totalRequestCount = 20000;
            // Separate counter for the daily request at the end.
            Int32 recvCounts = 20000;

            // Looked up by StockID here, while InitCommunication and the watchlist handler use
            // stockCode.
            IStockInfo stockInfo = this.h5.GetStockInfo(this.correspondingStockCodeInfo.MarketType, this.correspondingStockCodeInfo.StockID, false);
            
            // On any failure currentKType is restored from preKType. The menu handlers compare
            // against it to decide whether to move the check mark.
            if (null == stockInfo)
            {
                // preKType holds the last period that loaded, so the menu handler sees its own
                // period was not kept and leaves the check marks alone.
                this.currentKType = preKType;
                return;
            }

            IKInfo kInfo = stockInfo.GetKInfo(this.currentKType, 1, 0, ref totalRequestCount, null, - 1);
            
            if (null == kInfo)
            {
                this.currentKType = preKType;
                return;
            }

            // Bar count of the period being left, taken before the lists are touched.
            Int32 preCountOfKLines = this.kLines.Count;
            // totalRequestCount becomes the number of bars returned for the new period.
            kInfo.GetKLine(this.currentKType, 0, 0, ref totalRequestCount);

            // When the new period returns the same number of bars as the current one, the switch
            // is treated as failed and the old period is kept.
            if (totalRequestCount == preCountOfKLines)
            {
                this.currentKType = preKType;
                return;
            }

            // 清除缓存数据
            this.kLines.Clear();
            // The old bars are discarded only after the new request returned a different count.
            this.times.Clear();
            this.closePrices.Clear();
            this.tradeVolumes.Clear();

            for (Int32 i = 0; i < totalRequestCount; i++)
            {
                Kline kLine = kInfo.GetKLineByIndex(i);
             
                if (null == kLine)
                {
                    continue;
                }
               
                this.kLines.Add(kLine);
                this.times.Add(kLine.Time);
                this.closePrices.Add(kLine.ClosePrice);
                this.tradeVolumes.Add(kLine.TotalVolume);
                // preKType is only updated once at least one bar has loaded.
                this.preKType = currentKType;

                // 获取交易时间
                if (totalRequestCount - 1 == i)
                {
                    switch (this.currentKType)
                    {
                        case KType.MINUTER5:
                        case KType.MINUTER15:
                        case KType.MINUTER30:
                        case KType.MINUTER60:
                            Int32 year = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(0, 2)) + 1990;
                            Int32 month = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(2, 2));
                            Int32 day = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(4, 2));
                            this.currentTradingTime = new DateTime(year, month, day);
                            break;
                        default:
                            this.currentTradingTime = new DateTime(Convert.ToInt32(Convert.ToString(kLine.Time).Substring(0, 4)), Convert.ToInt32(Convert.ToString(kLine.Time).Substring(4, 2)), Convert.ToInt32(Convert.ToString(kLine.Time).Substring(6, 2)));
                            break;
                    }
                }
            }

            // Today's cumulative daily volume is refreshed, as in InitCommunication.
            IKInfo dailyKInfo = stockInfo.GetKInfo(KType.DAY, 1, 0, ref recvCounts, null, -1);
            // recvCounts becomes the number of daily bars returned, and the newest one supplies
            // the volume base.
            dailyKInfo.GetKLine(KType.DAY, 0, 0, ref recvCounts);
            String dailyCategoryBit = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();
            // The multiplier is 1 for codes whose hex form starts with 1 and ends with 0, and 100
            // otherwise, as in InitCommunication. Example: a daily total of 12345 gives a base of
            // 12345 or 1234500.
            this.currentVolume = dailyKInfo.GetKLineByIndex(recvCounts - 1).TotalVolume * ((dailyCategoryBit.StartsWith("1") && "0" == dailyCategoryBit.Substring((dailyCategoryBit.Length - 1), 1)) ? 1UL : 100UL);

            // The series are rebuilt before the window and Y range, because SetVisibleMaxAndMin
            // reads the series point lists.
            this.UpdateChartElement();
            // The window is reset to the newest bars for the new count.
            this.InitFirstAndLastIndex();
            this.SetVisibleMaxAndMin();
            // Draws at once; the menu handler then moves the check mark.
            this.DrawKLineChart();
        }

        /// <summary>
        /// 初始化索引
        /// </summary>
        private void InitFirstAndLastIndex()
        {
            if (null == this.kLines)
            {
                return;
            }

            if (0 == this.kLines.Count)
            {
                // Zero bounds mark an empty window; SetVisibleMaxAndMin and DrawSeries both return
                // early on them.
                this.firstVisibleIndex = 0;
                this.lastVisibleIndex = 0;
                return;
            }

            // When every bar fits, the window covers the whole series.
            if (this.kLines.Count < this.VisibleRecordNum)
            {
                this.firstVisibleIndex = 1;
                // Example: 30 bars with 50 visible give 1..30.
                this.lastVisibleIndex = this.kLines.Count;
                return;
            }
            
            // Otherwise the window is anchored to the newest bar. Example: 200 bars with 50
            // visible give 151..200.
            this.lastVisibleIndex = this.kLines.Count;
            // When the count equals the capacity, last minus capacity is 0 and the start becomes
            // 1. Example: 50 bars and 50 visible give 1..50.
            this.firstVisibleIndex = this.lastVisibleIndex - this.VisibleRecordNum < 0 ? 1 : this.lastVisibleIndex - this.VisibleRecordNum + 1;
        }
      
        /// <summary>
        /// 显示实时行情数据
        /// </summary>
        public void LoadQuoteData()
        {
            // A wrong code stops loading before any request or subscription.
            this.InitStockInfo();
            
            if (this.isWrongStockCode)
            {
                return;
            }

            // Fetches the bars, sets the trading date and volume base, and subscribes to quotes.
            this.InitCommunication();
            // The window is set from the new count before the series are rebuilt.
            this.InitFirstAndLastIndex();
            // The series are rebuilt over the refilled lists, so the MA points exist before
            // Refresh computes the Y ranges.
            this.UpdateChartElement();
            // Refresh runs SetVisibleMaxAndMin, repaints and takes focus for the arrow keys.
            this.Refresh();
        }

        /// <summary>
        /// InitContextMenuStrip
        /// </summary>
        private void InitContextMenuStrip()
        {
            // Item 0. Its text is empty until a non-left click sets it, and the handler below acts
            // only on the two exact labels, so a click with any other text does nothing.
            ToolStripMenuItem optionalShareTSMI = new ToolStripMenuItem();
            // Adds the stock to the local watchlist or removes it, depending on the label set in
            // OnMouseDown.
            optionalShareTSMI.Click += (sender, eventArgs) =>
                                           {
                                               String sqlInsert = String.Empty;
                                               // The handler opens the same Quotation.db3 file as
                                               // the lookup in OnMouseDown.
                                               SQLiteDataHandler sqliteDataHandler = new SQLiteDataHandler("Quotation.db3", "<db-password>");

                                               // The insert branch stores the code, the name, a
                                               // five-day average volume as text and the trading
                                               // date.
                                               if ("加入自选股" == optionalShareTSMI.Text)
                                               {
                                                   // Sum of the selected daily volumes; it starts at
                                                   // zero on each click.
                                                   UInt64 totalVolume = 0;
                                                   String averageVolume;

                                                   // The stored value is the average volume over the
                                                   // five days before the latest one, divided by
                                                   // intervalMinuterCapacity's last entry. Example:
                                                   // five days totalling 1000000 and a divisor of 240
                                                   // give 1000000 / (5 * 240) = 833 in integer
                                                   // division.
                                                   if (this.currentKType == KType.DAY)
                                                   {
                                                       // With five or fewer daily bars, the days before the
                                                       // last are averaged instead. A single bar stores its
                                                       // own volume.
                                                       if (5 >= this.kLines.Count)
                                                       {
                                                           // With no bars the average is stored as zero.
                                                           if (0 == this.kLines.Count)
                                                           {
                                                               averageVolume = "0.000";
                                                           }
                                                           else if (1 == this.kLines.Count)
                                                           {
                                                               // A single bar's volume is formatted directly,
                                                               // without the divisor used below.
                                                               averageVolume = String.Format("{0:0.000}", this.kLines[0].TotalVolume);
                                                           }
                                                           else
                                                           {
                                                               // Sums every bar except the newest, from index Count
                                                               // - 2 down to 0.
                                                               for (Int32 i = this.kLines.Count - 2; i >= 0; i--)
                                                               {
                                                                   totalVolume += this.kLines[i].TotalVolume;
                                                               }

                                                               // The division is between unsigned integers, so the
                                                               // fraction is dropped before formatting and the
                                                               // three decimals print as zeros. Example: three
                                                               // earlier days summing 720000 and a divisor of 240
                                                               // give 720000 / 720 = 1000, stored as 1000.000.
                                                               averageVolume = String.Format("{0:0.000}", totalVolume / Convert.ToUInt64((this.kLines.Count - 1) * this.intervalMinuterCapacity[this.intervalMinuterCapacity.Length - 1]));
                                                           }
                                                       }
                                                       else
                                                       {
                                                           // Five bars, from Count - 2 down to Count - 6,
                                                           // skipping the newest. Example: 30 bars sum indexes
                                                           // 28 down to 24.
                                                           for (Int32 i = this.kLines.Count - 2; i >= this.kLines.Count - 6; i--)
                                                           {
                                                               totalVolume += this.kLines[i].TotalVolume;
                                                           }
                                                         
                                                           averageVolume = String.Format("{0:0.000}", totalVolume / (5 * Convert.ToUInt64(this.intervalMinuterCapacity[this.intervalMinuterCapacity.Length - 1])));
                                                       }
                                                   }
                                                   else
                                                   {
                                                       // For non-daily periods, daily bars are fetched to
                                                       // compute the same five-day average.
                                                       Int32 totalRequestCount = Int32.MaxValue;
                                                       IStockInfo stockInfo = this.h5.GetStockInfo(this.correspondingStockCodeInfo.MarketType, this.stockCode, false);
                                                       IKInfo kInfo = stockInfo.GetKInfo(KType.DAY, 1, 0, ref totalRequestCount, null, -1);

                                                       if (null == kInfo)
                                                       {
                                                           // Without daily K-line info the average is stored as
                                                           // zero.
                                                           averageVolume = "0.000";
                                                       }
                                                       else
                                                       {
                                                           // The request starts from the largest possible
                                                           // count, and GetKLine replaces it with the number of
                                                           // daily bars returned.
                                                           kInfo.GetKLine(KType.DAY, 0, 0, ref totalRequestCount);

                                                           // Fewer than five daily bars follow the same rules
                                                           // as the short case in the daily branch above.
                                                           if (5 > totalRequestCount)
                                                           {
                                                               if (1 == totalRequestCount)
                                                               {
                                                                   // One bar is stored as its plain volume, without the
                                                                   // three-decimal format.
                                                                   averageVolume = Convert.ToString(kInfo.GetKLineByIndex(0).TotalVolume);
                                                               }
                                                               else
                                                               {
                                                                   for (Int32 i = totalRequestCount - 2; i >= 0; i--)
                                                                   {
                                                                       totalVolume += kInfo.GetKLineByIndex(i).TotalVolume;
                                                                   }
                                                                 
                                                                   averageVolume = String.Format("{0:0.000}", totalVolume / Convert.ToUInt64((totalRequestCount - 1) * this.intervalMinuterCapacity[this.intervalMinuterCapacity.Length - 1]));
                                                               }
                                                           }
                                                           else
                                                           {
                                                               // Same five-bar window as the daily branch, read
                                                               // from the daily info instead of kLines.
                                                               for (Int32 i = totalRequestCount - 2; i >= totalRequestCount - 6; i--)
                                                               {
                                                                   totalVolume += kInfo.GetKLineByIndex(i).TotalVolume;
                                                               }

                                                               averageVolume = String.Format("{0:0.000}", totalVolume / (5 * Convert.ToUInt64(this.intervalMinuterCapacity[this.intervalMinuterCapacity.Length - 1])));
                                                           }
                                                       }
                                                   }

                                                   // All values go through parameters, as in the
                                                   // lookup.
                                                   sqlInsert = "Insert Into OptionalStocks (代码, 名称, HistoryFiveAverageTradedVolume, TradedDate) " + "Values (@code, @name, @volume, @date)";
                                                   // The date parameter is built from
                                                   // currentTradingTime as yyyyMMdd with a zero-padded
                                                   // month and day; month 3 and day 7 give 03 and 07.
                                                   List<SQLiteParameter> insertParameters = new List<SQLiteParameter>
                                                   {
                                                       new SQLiteParameter("@code", this.correspondingStockCodeInfo.StockID),
                                                       new SQLiteParameter("@name", this.correspondingStockCodeInfo.StockName),
                                                       new SQLiteParameter("@volume", averageVolume),
                                                       new SQLiteParameter("@date", Convert.ToString(this.currentTradingTime.Year) + String.Format("{0:D2}", this.currentTradingTime.Month) + String.Format("{0:D2}", this.currentTradingTime.Day))
                                                   };
                                                   // ExecuteReader runs the insert; no rows are read
                                                   // from the result.
                                                   sqliteDataHandler.ExecuteReader(sqlInsert, insertParameters);
                                               }
                                               else if ("删除自选股" == optionalShareTSMI.Text)
                                               {
                                                   // Removes every row with this code.
                                                   sqlInsert = "Delete From  OptionalStocks Where 代码 = @code";
                                                   List<SQLiteParameter> deleteParameters = new List<SQLiteParameter> { new SQLiteParameter("@code", this.correspondingStockCodeInfo.StockID) };
                                                   sqliteDataHandler.ExecuteReader(sqlInsert, deleteParameters);
                                               }
                                           };
            
            // Added first, so it is item 0 for OnMouseDown.
            this.ContextMenuStrip.Items.Add(optionalShareTSMI);

            // Item 1, a submenu of periods. Its drop-down items are unchecked together whenever
            // one of them is checked.
            ToolStripMenuItem timePeriodTSMI = new ToolStripMenuItem();
            timePeriodTSMI.Text = "分析周期";
                          
            ToolStripMenuItem fiveMinuterTSMI = new ToolStripMenuItem();
            fiveMinuterTSMI.Text = "5分钟";
            fiveMinuterTSMI.Click += (sender, eventArgs) =>
                                       {
                                           // Clicking the period already shown does nothing.
                                           if (KType.MINUTER5 == this.currentKType)
                                           {
                                               return;
                                           }

                                           // Switching period resets the cross curve to the first
                                           // bar.
                                           this.crossCurveIndex = 0;
                                           this.currentKType = KType.MINUTER5;
                                           // ChangeKType either loads the new period or puts
                                           // currentKType back to preKType.
                                           this.ChangeKType();
                                           
                                           // The check mark moves only when ChangeKType kept the
                                           // new period.
                                           if (KType.MINUTER5 == this.currentKType)
                                           {
                                               // Every period item is unchecked before the clicked
                                               // one is checked, so at most one stays checked.
                                               foreach (ToolStripMenuItem tsmi in timePeriodTSMI.DropDownItems)
                                               {
                                                   tsmi.Checked = false;
                                               }

                                               fiveMinuterTSMI.Checked = true;
                                           }
                                       };
            timePeriodTSMI.DropDownItems.Add(fiveMinuterTSMI);

            // Same flow as the 5-minute item, for MINUTER15.
            ToolStripMenuItem fifteenMinuterTSMI = new ToolStripMenuItem();
            fifteenMinuterTSMI.Text = "15分钟";
            fifteenMinuterTSMI.Click += (sender, eventArgs) =>
                                          {
                                              if (KType.MINUTER15 == this.currentKType)
                                              {
                                                  return;
                                              }

                                              this.crossCurveIndex = 0;
                                              this.currentKType = KType.MINUTER15;
                                              this.ChangeKType();
                                              
                                              if (KType.MINUTER15 == this.currentKType)
                                              {
                                                  foreach (ToolStripMenuItem tsmi in timePeriodTSMI.DropDownItems)
                                                  {
                                                      tsmi.Checked = false;
                                                  }
                                                  
                                                  fifteenMinuterTSMI.Checked = true;
                                              }
                                          };
            timePeriodTSMI.DropDownItems.Add(fifteenMinuterTSMI);

            // Same flow as the 5-minute item, for MINUTER30.
            ToolStripMenuItem thirtyMinuterTSMI = new ToolStripMenuItem();
            thirtyMinuterTSMI.Text = "30分钟";
            thirtyMinuterTSMI.Click += (sender, eventArgs) =>
                                         {
                                             if (KType.MINUTER30 == this.currentKType)
                                             {
                                                 return;
                                             }

                                             this.crossCurveIndex = 0;
                                             this.currentKType = KType.MINUTER30;
                                             this.ChangeKType();
                                             
                                             if (KType.MINUTER30 == this.currentKType)
                                             {
                                                 foreach (ToolStripMenuItem tsmi in timePeriodTSMI.DropDownItems)
                                                 {
                                                     tsmi.Checked = false;
                                                 }
                                                 
                                                 thirtyMinuterTSMI.Checked = true;
                                             }
                                         };
            timePeriodTSMI.DropDownItems.Add(thirtyMinuterTSMI);

            // Same flow as the 5-minute item, for MINUTER60.
            ToolStripMenuItem sixtyMinuterTSMI = new ToolStripMenuItem();
            sixtyMinuterTSMI.Text = "60分钟";
            sixtyMinuterTSMI.Click += (sender, eventArgs) =>
                                        {
                                            if (KType.MINUTER60 == this.currentKType)
                                            {
                                                return;
                                            }

                                            this.crossCurveIndex = 0;
                                            this.currentKType = KType.MINUTER60;
                                            this.ChangeKType();
                                            
                                            if (KType.MINUTER60 == currentKType)
                                            {
                                                foreach (ToolStripMenuItem tsmi in timePeriodTSMI.DropDownItems)
                                                {
                                                    tsmi.Checked = false;
                                                }
                                                
                                                sixtyMinuterTSMI.Checked = true;
                                            }
                                        };
            timePeriodTSMI.DropDownItems.Add(sixtyMinuterTSMI);

            // Same flow as the 5-minute item, for DAY. No item starts checked, and a click while
            // DAY is current does nothing, so this check mark first appears after switching away
            // and back.
            ToolStripMenuItem dayTSMI = new ToolStripMenuItem();
            dayTSMI.Text = "日";
            dayTSMI.Click += (sender, eventArgs) =>
                               {
                                   if (KType.DAY == this.currentKType)
                                   {
                                       return;
                                   }

                                   this.crossCurveIndex = 0;
                                   this.currentKType = KType.DAY;
                                   this.ChangeKType();
                                   
                                   if (KType.DAY == currentKType)
                                   {
                                       foreach (ToolStripMenuItem tsmi in timePeriodTSMI.DropDownItems)
                                       {
                                           tsmi.Checked = false;
                                       }
                                       
                                       dayTSMI.Checked = true;
                                   }
                               };
            timePeriodTSMI.DropDownItems.Add(dayTSMI);

            // Same flow as the 5-minute item, for WEEK.
            ToolStripMenuItem weekTSMI = new ToolStripMenuItem();
            weekTSMI.Text = "周";
            weekTSMI.Click += (sender, eventArgs) =>
                                  {
                                      if (KType.WEEK == this.currentKType)
                                      {
                                          return;
                                      }

                                      this.crossCurveIndex = 0;
                                      this.currentKType = KType.WEEK;

                                      this.ChangeKType();
                                      
                                      if (KType.WEEK == currentKType)
                                      {
                                          foreach (ToolStripMenuItem tsmi in timePeriodTSMI.DropDownItems)
                                          {
                                              tsmi.Checked = false;
                                          }
                                          
                                          weekTSMI.Checked = true;
                                      }
                                  };
            timePeriodTSMI.DropDownItems.Add(weekTSMI);

            // Same flow as the 5-minute item, for MONTH.
            ToolStripMenuItem monthTSMI = new ToolStripMenuItem();
            monthTSMI.Text = "月";
            monthTSMI.Click += (sender, eventArgs) =>
                                 {
                                     if (KType.MONTH == this.currentKType)
                                     {
                                         return;
                                     }

                                     this.crossCurveIndex = 0;
                                     this.currentKType = KType.MONTH;
                                     this.ChangeKType();
                                     
                                     if (KType.MONTH == currentKType)
                                     {
                                         foreach (ToolStripMenuItem tsmi in timePeriodTSMI.DropDownItems)
                                         {
                                             tsmi.Checked = false;
                                         }
                                         
                                         monthTSMI.Checked = true;
                                     }
                                 };
            timePeriodTSMI.DropDownItems.Add(monthTSMI);

            this.ContextMenuStrip.Items.Add(timePeriodTSMI);

            // Items are added in a fixed order. OnMouseDown enables them by index 0 to 4, so the
            // order must not change.
            ToolStripMenuItem adjustIndicatorParameterTSMI = new ToolStripMenuItem();
            // Item 2 opens AdjustParameterForm for the panel under the cursor.
            adjustIndicatorParameterTSMI.Text = "调整指标参数";
            adjustIndicatorParameterTSMI.Click += this.AdjustPFormOpen;
            this.ContextMenuStrip.Items.Add(adjustIndicatorParameterTSMI);

            ToolStripMenuItem deleteIndicatorTSMI = new ToolStripMenuItem();
            deleteIndicatorTSMI.Text = "删除指标";
            // Item 3 removes the selected trend line and its period.
            deleteIndicatorTSMI.Click += this.RemoveIndicator;
            this.ContextMenuStrip.Items.Add(deleteIndicatorTSMI);

            ToolStripMenuItem indicatorIntroductionTSMI = new ToolStripMenuItem();
            indicatorIntroductionTSMI.Text = "指标说明";
            // Item 4 opens IndicatorIntroductionForm for the panel under the cursor.
            indicatorIntroductionTSMI.Click += this.DescriptionFormOpen;
            this.ContextMenuStrip.Items.Add(indicatorIntroductionTSMI);
        }
       
        /// <summary>
        /// InitChartElements
        /// </summary>
        private void InitChartElement()
        {
            // ResetChart empties both panel collections, so the two panels added below are the
            // only ones.
            this.ResetChart();
            // The main price panel takes 65% of the height and the volume panel 35%. These names
            // key chartPanels throughout the class.
            this.AddChartPanel("KLine", 65.0, 20, 20, 20, 0, true, true, false);
            // The name Volume is what DrawTitle and DrawAxisTip compare against to treat values as
            // volumes.
            this.AddChartPanel("Volume", 35.0, 20, 0, 0, 20, true, true, false);

            // Counts into the KLine panel's palette, so each MA line takes the next colour.
            Int32 seriesCount = 0;
            // The candle series shares the kLines list, and the MA lines are built from
            // closePrices.
            CandleStickSeries candleStickSeries = this.AddCandleStickSeries(this.kLines, "KLine", "KLine", this.correspondingStockCodeInfo);
            // Each MA line is named MA plus its period; UpdateNewestDataToChart and
            // RemoveIndicator parse the period back out of that name.
            this.AddSimpleMovingAverageTrendLine("KLine", "MA5", this.closePrices, new Pen(this.chartPanels["KLine"].ColorCollection[seriesCount++], 0.1f), 5);
            this.AddSimpleMovingAverageTrendLine("KLine", "MA10", this.closePrices, new Pen(this.chartPanels["KLine"].ColorCollection[seriesCount++], 0.1f), 10);
            this.AddSimpleMovingAverageTrendLine("KLine", "MA20", this.closePrices, new Pen(this.chartPanels["KLine"].ColorCollection[seriesCount++], 0.1f), 20);
            this.AddSimpleMovingAverageTrendLine("KLine", "MA30", this.closePrices, new Pen(this.chartPanels["KLine"].ColorCollection[seriesCount++], 0.1f), 30);
            this.AddSimpleMovingAverageTrendLine("KLine", "MA60", this.closePrices, new Pen(this.chartPanels["KLine"].ColorCollection[seriesCount++], 0.1f), 60);
            // Periods drive UpdateChartElement, which rebuilds one MA line per non-zero period.
            // Removing a period therefore removes its line on the next rebuild.
            this.chartPanels["KLine"].Periods = new List<Int32>(new Int32[] { 5, 10, 20, 30, 60 });
          
            // The palette index restarts for the volume lines.
            seriesCount = 0;
            // Columns are built from tradeVolumes, with times as their time source.
            ColumnSeries columnSeries = this.AddColumnSeries("Volume", "Vol", this.tradeVolumes, this.times);
            // Links each column to the candle at the same index for its up or down colour.
            columnSeries.RelatedCandleStickSeries = candleStickSeries;
            // The volume MA pens take their colours from the KLine panel's palette.
            this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", this.tradeVolumes, new Pen(this.chartPanels["KLine"].ColorCollection[seriesCount++], 0.1f), 5);
            this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", this.tradeVolumes, new Pen(this.chartPanels["KLine"].ColorCollection[seriesCount++], 0.1f), 10);
            this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", this.tradeVolumes, new Pen(this.chartPanels["KLine"].ColorCollection[seriesCount++], 0.1f), 20);
            // Volume MA periods, read by UpdateChartElement on each rebuild.
            this.chartPanels["Volume"].Periods = new List<Int32>(new Int32[] { 5, 10, 20 });
        }
        
        /// <summary>
        /// 更新图表
        /// </summary>
        private void UpdateChartElement()
        {
            // Palette index. It advances only for nonzero periods, so colours stay in order after
            // a period is removed.
            Int32 k = 0;
            // Looked up by name; the panel must have been created by InitChartElement.
            ChartPanel mainChartPanel = this.chartPanels["KLine"];
            // The old series are discarded and rebuilt from the current lists, so they follow the
            // bar data after a reload.
            mainChartPanel.CandleStickSeriesList.Clear();
            mainChartPanel.TrendLineSeriesList.Clear();
            // A new candle series over kLines replaces the one removed above.
            CandleStickSeries mainCS = this.AddCandleStickSeries(this.kLines, "KLine", "KLine", this.correspondingStockCodeInfo);

            foreach (Int32 period in mainChartPanel.Periods)
            {
                if (0 != period)
                {
                    // Example: periods 5, 10 and 20 give MA5, MA10 and MA20 with palette colours
                    // 0, 1 and 2.
                    this.AddSimpleMovingAverageTrendLine("KLine", "MA" + Convert.ToString(period), this.closePrices, new Pen(mainChartPanel.ColorCollection[k++], 0.1f), period);
                }
            }
            
            k = 0;
            ChartPanel secChartPanel = this.chartPanels["Volume"];
            // The volume panel's columns and trend lines are rebuilt the same way.
            secChartPanel.ColumnSeriesList.Clear();
            secChartPanel.TrendLineSeriesList.Clear();
            ColumnSeries secColumnSeries = this.AddColumnSeries("Volume", "Vol", this.tradeVolumes, this.times);
            // The volume bars take their up or down colour from this candle series.
            secColumnSeries.RelatedCandleStickSeries = mainCS;
            
            foreach (Int32 period in secChartPanel.Periods)
            {
                if (0 != period)
                {
                    // Volume averages are named MAVOL plus the period, which
                    // UpdateNewestDataToChart and RemoveIndicator parse after the five-letter
                    // prefix.
                    this.AddSimpleMovingAverageTrendLine("Volume", "MAVOL" + Convert.ToString(period), this.tradeVolumes, new Pen(secChartPanel.ColorCollection[k++], 0.1f), period);
                }
            }
        }

        /// <summary>
        /// 判断在某个数据及坐标下的图形元素是否选中
        /// </summary>
        /// <param name="_currentIndex">数据的位置</param>
        /// <param name="_mousePoint">坐标</param>
        /// <returns></returns>
        private Object JudgeSelectedAndMousedOnSeries(Int32 _currentIndex, Point _mousePoint)
        {
            // Hit-tests the series at a bar index and mouse point. Returns the last matching
            // series in panel order, or null. Series in panels that do not contain the point lose
            // their hover and selection flags.
            Object selectedObject = null;

            // The 0-based bar index is compared with the 1-based window bounds.
            if (_currentIndex < this.firstVisibleIndex || _currentIndex > this.lastVisibleIndex)
            {
                return selectedObject;
            }

            foreach (ChartPanel chartPanel in this.chartPanels.Values)
            {
                // A panel that does not contain the point cannot hold the hit, so all of its
                // series lose their flags.
                if (!chartPanel.WorkSpace.Contains(_mousePoint))
                {
                    foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                    {
                        trendLineSeries.IsMousedOn = false;
                        trendLineSeries.IsSelected = false;
                    }

                    foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                    {
                        columnSeries.IsMousedOn = false;
                        columnSeries.IsSelected = false;
                    }

                    foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                    {
                        candleStickSeries.IsSelected = false;
                        candleStickSeries.IsMousedOn = false;
                    }

                    continue;
                }

                foreach (TrendLineSeries tls in chartPanel.TrendLineSeriesList)
                {
                    // Decimal.MinValue marks an MA point with too little history. Such points are
                    // never hit.
                    if (_currentIndex < tls.TrendLinePoints.Count && tls.TrendLinePoints[_currentIndex].Data != Decimal.MinValue)
                    {
                        // The hit box spans from the bar's centre to the next bar's (or the
                        // previous bar's) centre. It is as tall as the line's vertical travel
                        // there, with a minimum height of 1 pixel.
                        Single region = chartPanel.LeftSpace + (_currentIndex + 2 - this.firstVisibleIndex) * this.axisSpace - this.axisSpace / 2.0f;
                        Decimal temp;
                        // The category is recomputed for each trend series; only its first and
                        // last hex digits are used.
                        String categoryBit = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();

                        // MAVOL values for codes whose hex form starts with 1 and ends with 0 are
                        // divided by 10000 before mapping to Y, matching the scale set in
                        // SetVisibleMaxAndMin.
                        if (tls.TrendLineName.Length >= 5 && "MAVOL" == tls.TrendLineName.Substring(0, 5) && categoryBit.StartsWith("1") && "0" == categoryBit.Substring((categoryBit.Length - 1), 1))
                        {
                            temp = tls.TrendLinePoints[_currentIndex].Data / Convert.ToDecimal(Math.Pow(10, 4));
                        }
                        else
                        {
                            temp = tls.TrendLinePoints[_currentIndex].Data;
                        }
          
                        // For the right half the box starts at the bar centre.
                        Single coordinate1x = region;
                        // Y pixel of this bar's MA value in this panel.
                        Single coordinate1y = this.CoordinateValueToPanelValue(chartPanel, temp);
                        Single p2y;

                        // A cursor right of the bar centre tests the segment toward the next
                        // point; left of it, toward the previous point.
                        if (_mousePoint.X >= region)
                        {
                            // The newest point has no next point, so the box is flat there.
                            if (_currentIndex + 1 < tls.TrendLinePoints.Count)
                            {
                                Decimal tempb;

                                if (tls.TrendLineName.Length >= 5 && "MAVOL" == tls.TrendLineName.Substring(0, 5) && categoryBit.StartsWith("1") && "0" == categoryBit.Substring((categoryBit.Length - 1), 1))
                                {
                                    tempb = (Convert.ToDecimal(tls.TrendLinePoints[_currentIndex + 1].Data) / Convert.ToDecimal(Math.Pow(10, 4)));
                                }
                                else
                                {
                                    tempb = tls.TrendLinePoints[_currentIndex + 1].Data;
                                }

                                p2y = this.CoordinateValueToPanelValue(chartPanel, tempb);
                            }
                            else 
                            {
                                p2y = coordinate1y;
                            }
                        }
                        else 
                        {
                            // The box moves one spacing left so it spans from the previous centre
                            // to this one.
                            coordinate1x = region - this.axisSpace;

                            if (_currentIndex > 0 && _currentIndex < tls.TrendLinePoints.Count && tls.TrendLinePoints[_currentIndex - 1].Data != Decimal.MinValue)
                            {
                                Decimal preData;

                                if (tls.TrendLineName.Length >= 5 && "MAVOL" == tls.TrendLineName.Substring(0, 5) && categoryBit.StartsWith("1") && "0" == categoryBit.Substring((categoryBit.Length - 1), 1))
                                {
                                    preData = (Convert.ToDecimal(tls.TrendLinePoints[_currentIndex - 1].Data) / Convert.ToDecimal(Math.Pow(10, 4)));
                                }
                                else
                                {
                                    preData = tls.TrendLinePoints[_currentIndex - 1].Data;
                                }

                                // This Y is rounded to a whole pixel, while the other end stays
                                // fractional.
                                p2y = Convert.ToInt32(this.CoordinateValueToPanelValue(chartPanel, preData));
                            }
                            else
                            {
                                p2y = coordinate1y;
                            }
                        }
                      
                        RectangleF rect = new RectangleF();

                        // The box runs from the upper to the lower Y of the two ends. Example:
                        // ends at 100 and 104 give a box from 100 with height 4; equal ends give
                        // height 1.
                        if (p2y >= coordinate1y)
                        {
                            rect = new RectangleF(coordinate1x, coordinate1y, this.axisSpace, (p2y - coordinate1y) < 1.0f ? 1.0f : p2y - coordinate1y);
                        }
                        else 
                        {
                            rect = new RectangleF(coordinate1x, p2y, this.axisSpace, (coordinate1y - p2y) < 1.0f ? 1.0f : coordinate1y - p2y);
                        }

                        if (rect.Contains(_mousePoint)) 
                        {
                            // Later hits overwrite earlier ones, so the last matching series in
                            // panel order is returned.
                            selectedObject = tls;
                        }
                        else 
                        {
                            tls.IsSelected = false;
                            tls.IsMousedOn = false;
                        }
                    }
                }

                foreach (ColumnSeries cs in chartPanel.ColumnSeriesList)
                {
                    // Only indexes within the column points are tested.
                    if (_currentIndex < cs.ColumnPoints.Count)
                    {
                        Decimal p1dataTemp;
                        String categoryBit = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();

                        // For these codes the stored volume is divided by 10000 before mapping, as
                        // the columns are drawn.
                        if (categoryBit.StartsWith("1") && "0" == categoryBit.Substring((categoryBit.Length - 1), 1))
                        {
                            p1dataTemp = cs.ColumnPoints[_currentIndex].Data / Convert.ToDecimal(Math.Pow(10, 4));
                        }
                        else
                        {
                            p1dataTemp = cs.ColumnPoints[_currentIndex].Data;
                        }

                        // A column hits between the zero line and its top. Negative values swap
                        // the two ends.
                        var py2 = Convert.ToDecimal(this.CoordinateValueToPanelValue(chartPanel, 0));
                        var py1 = Convert.ToDecimal(this.CoordinateValueToPanelValue(chartPanel, p1dataTemp));
                        Decimal coordinateUpper;
                        Decimal coordinateLower;

                        if (p1dataTemp > 0)
                        {
                            coordinateUpper = py1;
                            coordinateLower = py2;
                        }
                        else
                        {
                            coordinateUpper = py2;
                            coordinateLower = py1;
                        }

                        // The hit is strictly between the two ends, and only when both ends lie
                        // inside the workspace. Example: zero line at Y 380 and column top at Y
                        // 300 hit for 300 < Y < 380.
                        if (coordinateUpper >= chartPanel.WorkSpace.Top && coordinateLower <= chartPanel.WorkSpace.Bottom && _mousePoint.Y < coordinateLower && _mousePoint.Y > coordinateUpper)
                        {
                            selectedObject = cs;
                        }
                        else
                        {
                            cs.IsSelected = false;
                            cs.IsMousedOn = false;
                        }
                    }
                }

                foreach (CandleStickSeries cs in chartPanel.CandleStickSeriesList)
                {
                    if (_currentIndex < cs.CandleStickPoints.Count)
                    {
                        // A candle hits between its high and low Y positions.
                        Decimal highPrice = cs.CandleStickPoints[_currentIndex].HighPrice;
                        Decimal LowPrice = cs.CandleStickPoints[_currentIndex].LowPrice;
                        Decimal pyM = Convert.ToDecimal(this.CoordinateValueToPanelValue(chartPanel, highPrice));
                        Decimal pyL = Convert.ToDecimal(this.CoordinateValueToPanelValue(chartPanel, LowPrice));

                        // Higher prices map to smaller Y, so the candle spans pyM to pyL. Example:
                        // high at Y 120 and low at Y 160 hit for 120 < Y < 160.
                        if (pyM >= chartPanel.WorkSpace.Top && pyL <= chartPanel.WorkSpace.Bottom && _mousePoint.Y > pyM && _mousePoint.Y < pyL)
                        {
                            selectedObject = cs;
                        }
                        else
                        {
                            cs.IsMousedOn = false;
                            cs.IsSelected = false;
                        }
                    }
                }
            }

            return selectedObject;
        }

        /// <summary>
        /// 更新最新数据到K线图表上
        /// </summary>
        /// <param name="simpleQuote">简要行情</param>
        private void UpdateNewestDataToChart(ISimpleQuote simpleQuote)
        {
            if (null == simpleQuote)
            {
                return;
            }

            // Any failure, such as an empty kLines, a time that does not parse or a conversion
            // overflow, is caught below and the rest of this quote is dropped.
            try
            {
                Int32 currentIntervalTotalVolume = 0;
                String lastestTime;
                String hhMM;
                // The previous close and volume of the newest bar are saved before this quote
                // changes them. The MA increments below use them.
                Decimal lastClosePrice = this.kLines[this.kLines.Count - 1].ClosePrice;
                // Stored as a Double, so the MAVOL and MAMON increments below are computed in
                // floating point.
                Double lastTotalVolume = this.kLines[this.kLines.Count - 1].TotalVolume;

                // dt is the quote's time; the intraday branches compare it with the newest bar's
                // time to decide between updating and appending.
                DateTime dt = this.CurrentMinuterToDateTime(simpleQuote.CurrentMinute);
                String categoryBit = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();

                // The quote's Volume is the day's cumulative total. Subtracting the volume last
                // seen gives what traded since the previous quote, scaled by 100 except for codes
                // whose hex form starts with 1 and ends with 0.
                if (categoryBit.StartsWith("1") && "0" == categoryBit.Substring((categoryBit.Length - 1), 1))
                {
                    // Example: a cumulative Volume of 1500000 and a base of 1480000 give 20000.
                    // InitCommunication stores the base times 100 for other codes, so their
                    // difference is divided by 100 again, giving 200.
                    currentIntervalTotalVolume = Convert.ToInt32(simpleQuote.Volume - Convert.ToInt64(this.currentVolume));
                }
                else
                {
                    currentIntervalTotalVolume = Convert.ToInt32((simpleQuote.Volume - Convert.ToInt64(this.currentVolume)) / 100);
                }
                
                // The intraday cases share one shape and differ only in the minutes added for a
                // new bar.
                switch (this.currentKType)
                {
                    case KType.MINUTER5:
                        {
                            lastestTime = Convert.ToString(this.kLines[this.kLines.Count - 1].Time);
                            // The two-digit year is expanded from its 1990 offset to parse the bar
                            // time. Example: 3401021030 becomes 202401021030.
                            hhMM = Convert.ToString(Convert.ToInt32(lastestTime.Substring(0, 2)) + 1990) + lastestTime.Substring(2, 8);

                            // A time shorter than 10 digits fails in Substring or ParseExact,
                            // which ends this quote in the catch block.
                            DateTime tempDT = DateTime.ParseExact(hhMM, "yyyyMMddHHmm", CultureInfo.CurrentCulture);
                           
                            // A quote at or before the newest bar's time updates that bar. A later
                            // quote opens a new bar one period after it.
                            if (tempDT.CompareTo(dt) >= 0)
                            {
                                // Close always takes the last price; high and low only widen.
                                this.kLines[this.kLines.Count - 1].ClosePrice = simpleQuote.LastPrice;
                                
                                if (simpleQuote.LastPrice > this.kLines[this.kLines.Count - 1].HighPrice)
                                {
                                    this.kLines[this.kLines.Count - 1].HighPrice = simpleQuote.LastPrice;
                                }

                                if (simpleQuote.LastPrice < this.kLines[this.kLines.Count - 1].LowPrice)
                                {
                                    this.kLines[this.kLines.Count - 1].LowPrice = simpleQuote.LastPrice;
                                }

                                // The increment is added to the bar total. A negative increment
                                // fails this conversion and the quote is dropped in the catch
                                // block.
                                this.kLines[this.kLines.Count - 1].TotalVolume += Convert.ToUInt64(currentIntervalTotalVolume);
                            }
                            else
                            {
                                Kline kLine = new Kline();

                                // A new bar starts flat at the last price.
                                kLine.OpenPrice = simpleQuote.LastPrice;
                                kLine.ClosePrice = simpleQuote.LastPrice;
                                kLine.HighPrice = simpleQuote.LastPrice;
                                kLine.LowPrice = simpleQuote.LastPrice;

                                // The new bar's time is the previous bar's time plus one period,
                                // not the quote's own time.
                                DateTime dateTime = DateTime.ParseExact(hhMM, "yyyyMMddHHmm", CultureInfo.CurrentCulture).AddMinutes(5);
                                // The new bar's time is written back in the same two-digit offset
                                // layout.
                                kLine.Time = Convert.ToUInt64(Convert.ToString(dateTime.Year - 1990) + dateTime.ToString("yyyyMMddHHmm").Substring(4, 8));

                                // Its volume starts with the increment since the previous quote.
                                kLine.TotalVolume = Convert.ToUInt64(currentIntervalTotalVolume);

                                // Only kLines gets the new bar; the candle, column and MA series
                                // are extended from lastKline further down.
                                this.kLines.Add(kLine);

                                // The window shifts along with the new bar, so the view keeps the
                                // same width.
                                this.lastVisibleIndex ++;
                                this.firstVisibleIndex ++;
                            }
                            
                            // The cumulative volume is kept for the next increment.
                            this.currentVolume = Convert.ToUInt64(simpleQuote.Volume);
                        }

                        break;

                    // Same steps as the 5-minute case, with a 15-minute period.
                    case KType.MINUTER15:
                        {
                            lastestTime = Convert.ToString(this.kLines[this.kLines.Count - 1].Time);
                            hhMM = Convert.ToString(Convert.ToInt32(lastestTime.Substring(0, 2)) + 1990) + lastestTime.Substring(2, 8);

                            DateTime tempDT = DateTime.ParseExact(hhMM, "yyyyMMddHHmm", CultureInfo.CurrentCulture);
                            
                            if (tempDT.CompareTo(dt) >= 0)
                            {
                                this.kLines[this.kLines.Count - 1].ClosePrice = simpleQuote.LastPrice;
                                
                                if (simpleQuote.LastPrice > this.kLines[this.kLines.Count - 1].HighPrice)
                                {
                                    this.kLines[this.kLines.Count - 1].HighPrice = simpleQuote.LastPrice;
                                }

                                if (simpleQuote.LastPrice < this.kLines[this.kLines.Count - 1].LowPrice)
                                {
                                    this.kLines[this.kLines.Count - 1].LowPrice = simpleQuote.LastPrice;
                                }
                                
                                this.kLines[this.kLines.Count - 1].TotalVolume += Convert.ToUInt64(currentIntervalTotalVolume);
                            }
                            else
                            {
                                Kline kLine = new Kline();

                                kLine.OpenPrice = simpleQuote.LastPrice;
                                kLine.ClosePrice = simpleQuote.LastPrice;
                                kLine.HighPrice = simpleQuote.LastPrice;
                                kLine.LowPrice = simpleQuote.LastPrice;

                                DateTime dateTime = DateTime.ParseExact(hhMM, "yyyyMMddHHmm", CultureInfo.CurrentCulture).AddMinutes(15);
                                kLine.Time = Convert.ToUInt64(Convert.ToString(dateTime.Year - 1990) + dateTime.ToString("yyyyMMddHHmm").Substring(4, 8));

                                kLine.TotalVolume = Convert.ToUInt64(currentIntervalTotalVolume);
                                this.kLines.Add(kLine);

                                this.lastVisibleIndex ++;
                                this.firstVisibleIndex ++;
                            }
                            
                            this.currentVolume = Convert.ToUInt64(simpleQuote.Volume);
                        }

                        break;

                    // Same steps, with a 30-minute period. ParseExact with a null provider uses
                    // the current culture, like the cases above.
                    case KType.MINUTER30:
                        {
                            lastestTime = Convert.ToString(this.kLines[this.kLines.Count - 1].Time);
                            hhMM = Convert.ToString(Convert.ToInt32(lastestTime.Substring(0, 2)) + 1990) + lastestTime.Substring(2,8);

                            DateTime tempDT = DateTime.ParseExact(hhMM, "yyyyMMddHHmm", CultureInfo.CurrentCulture);  
                            
                            if (tempDT.CompareTo(dt) >= 0)
                            {
                                this.kLines[this.kLines.Count - 1].ClosePrice = simpleQuote.LastPrice;
                                
                                if (simpleQuote.LastPrice > this.kLines[this.kLines.Count - 1].HighPrice)
                                {
                                    this.kLines[this.kLines.Count - 1].HighPrice = simpleQuote.LastPrice;
                                }

                                if (simpleQuote.LastPrice < this.kLines[this.kLines.Count - 1].LowPrice)
                                {
                                    this.kLines[this.kLines.Count - 1].LowPrice = simpleQuote.LastPrice;
                                }
                                
                                this.kLines[this.kLines.Count - 1].TotalVolume += Convert.ToUInt64(currentIntervalTotalVolume);
                            }
                            else
                            {
                                Kline kLine = new Kline();

                                kLine.OpenPrice = simpleQuote.LastPrice;
                                kLine.ClosePrice = simpleQuote.LastPrice;
                                kLine.HighPrice = simpleQuote.LastPrice;
                                kLine.LowPrice = simpleQuote.LastPrice;

                                DateTime dateTime = DateTime.ParseExact(hhMM, "yyyyMMddHHmm", null).AddMinutes(30);
                                kLine.Time = Convert.ToUInt64(Convert.ToString(dateTime.Year - 1990) + dateTime.ToString("yyyyMMddHHmm").Substring(4, 8));

                                kLine.TotalVolume = Convert.ToUInt64(currentIntervalTotalVolume);

                                this.kLines.Add(kLine);

                                this.lastVisibleIndex ++;
                                this.firstVisibleIndex ++;
                            }

                            this.currentVolume = Convert.ToUInt64(simpleQuote.Volume);
                        }

                        break;

                    // Same steps, with a 60-minute period.
                    case KType.MINUTER60:
                        {
                            lastestTime = Convert.ToString(this.kLines[this.kLines.Count - 1].Time);
                            hhMM = Convert.ToString(Convert.ToInt32(lastestTime.Substring(0, 2)) + 1990) + lastestTime.Substring(2,8);
            
                            DateTime tempDT = DateTime.ParseExact(hhMM, "yyyyMMddHHmm", CultureInfo.CurrentCulture);
                            if (tempDT.CompareTo(dt) >= 0)
                            {
                                this.kLines[this.kLines.Count - 1].ClosePrice = simpleQuote.LastPrice;
                                
                                if (simpleQuote.LastPrice > this.kLines[this.kLines.Count - 1].HighPrice)
                                {
                                    this.kLines[this.kLines.Count - 1].HighPrice = simpleQuote.LastPrice;
                                }

                                if (simpleQuote.LastPrice < this.kLines[this.kLines.Count - 1].LowPrice)
                                {
                                    this.kLines[this.kLines.Count - 1].LowPrice = simpleQuote.LastPrice;
                                }

                                this.kLines[this.kLines.Count - 1].TotalVolume += Convert.ToUInt64(currentIntervalTotalVolume);
                            }
                            else
                            {
                                Kline kLine = new Kline();

                                kLine.OpenPrice = simpleQuote.LastPrice;
                                kLine.ClosePrice = simpleQuote.LastPrice;
                                kLine.HighPrice = simpleQuote.LastPrice;
                                kLine.LowPrice = simpleQuote.LastPrice;

                                DateTime dateTime = DateTime.ParseExact(hhMM, "yyyyMMddHHmm", null).AddMinutes(60);
                                kLine.Time = Convert.ToUInt64(Convert.ToString(dateTime.Year - 1990) + dateTime.ToString("yyyyMMddHHmm").Substring(4, 8));

                                kLine.TotalVolume = Convert.ToUInt64(currentIntervalTotalVolume);

                                this.kLines.Add(kLine);

                                this.lastVisibleIndex ++;
                                this.firstVisibleIndex ++;
                            }
                            
                            this.currentVolume = Convert.ToUInt64(simpleQuote.Volume);
                        }

                        break;

                    // For daily bars the quote carries the whole day's open, high and low, so the
                    // last bar is overwritten instead of accumulated.
                    case KType.DAY:
                        this.kLines[this.kLines.Count - 1].OpenPrice = simpleQuote.OpenPrice;
                        this.kLines[this.kLines.Count - 1].ClosePrice = simpleQuote.LastPrice;
                        this.kLines[this.kLines.Count - 1].HighPrice = simpleQuote.HighPrice;
                        this.kLines[this.kLines.Count - 1].LowPrice = simpleQuote.LowPrice;
                        
                        if (categoryBit.StartsWith("1") && "0" == categoryBit.Substring((categoryBit.Length - 1), 1))
                        {
                            // For these codes the quote volume is stored as is.
                            this.kLines[this.kLines.Count - 1].TotalVolume = Convert.ToUInt64(simpleQuote.Volume);
                        }
                        else
                        {
                            // Other codes divide the quote volume by 100 into bar units. Example:
                            // 1234500 becomes 12345.
                            this.kLines[this.kLines.Count - 1].TotalVolume = Convert.ToUInt64(simpleQuote.Volume / 100);
                        }
                        
                        // The last bar's time becomes today's date as yyyyMMdd, with invariant
                        // digits.
                        this.kLines[this.kLines.Count - 1].Time = Convert.ToUInt64(DateTime.Now.Date.ToString("yyyyMMdd", DateTimeFormatInfo.InvariantInfo));
                        // The base is kept current, as in the other cases.
                        this.currentVolume = Convert.ToUInt64(simpleQuote.Volume);
                        break;
                    // Weekly and monthly bars only extend high and low and add the volume
                    // increment. The open stays as loaded.
                    case KType.WEEK:
                        if (simpleQuote.LastPrice < this.kLines[this.kLines.Count - 1].LowPrice)
                        {
                            this.kLines[this.kLines.Count - 1].LowPrice = simpleQuote.LastPrice;
                        }

                        if (simpleQuote.LastPrice > this.kLines[this.kLines.Count - 1].HighPrice)
                        {
                            this.kLines[this.kLines.Count - 1].HighPrice = simpleQuote.LastPrice;
                        }

                        // The increment is added on top of the loaded weekly total.
                        this.kLines[this.kLines.Count - 1].TotalVolume += Convert.ToUInt64(currentIntervalTotalVolume);
                        // The weekly bar's time is overwritten with today's yyyyMMdd date.
                        this.kLines[this.kLines.Count - 1].Time = Convert.ToUInt64(DateTime.Now.Date.ToString("yyyyMMdd", DateTimeFormatInfo.InvariantInfo));
                        this.currentVolume = Convert.ToUInt64(simpleQuote.Volume);
                        break;
                    case KType.MONTH:
                        if (simpleQuote.LastPrice < this.kLines[this.kLines.Count - 1].LowPrice)
                        {
                            this.kLines[this.kLines.Count - 1].LowPrice = simpleQuote.LastPrice;
                        }

                        if (simpleQuote.LastPrice > this.kLines[this.kLines.Count - 1].HighPrice)
                        {
                            this.kLines[this.kLines.Count - 1].HighPrice = simpleQuote.LastPrice;
                        }

                        this.kLines[this.kLines.Count - 1].TotalVolume += Convert.ToUInt64(currentIntervalTotalVolume);
                        // Same as the weekly case, for the monthly bar.
                        this.kLines[this.kLines.Count - 1].Time = Convert.ToUInt64(DateTime.Now.Date.ToString("yyyyMMdd", DateTimeFormatInfo.InvariantInfo));
                        this.currentVolume = Convert.ToUInt64(simpleQuote.Volume);
                        break;
                }
                
                // The bar just updated or appended; every series below is brought into line with
                // it.
                Kline lastKline = this.kLines[this.kLines.Count - 1];
                
                foreach (ChartPanel chartPanel in this.chartPanels.Values)
                {
                    foreach (CandleStickSeries candleStickSeries in chartPanel.CandleStickSeriesList)
                    {
                        // The candle series holds its own point list. Its last point is updated
                        // when the time matches, otherwise a new point is appended.
                        if ("KLine" == candleStickSeries.CandleStickName && candleStickSeries.CandleStickPoints.Count > 0)
                        {
                            Int32 lastCandleStickPoint = candleStickSeries.CandleStickPoints.Count - 1;

                            // A matching time means the newest bar was updated rather than
                            // appended, so its point is updated in place.
                            if (candleStickSeries.CandleStickPoints[lastCandleStickPoint].Time == lastKline.Time)
                            {
                                // UpdateCandleStickPoint gets the bar and the position of the
                                // point to update.
                                candleStickSeries.UpdateCandleStickPoint(lastKline, lastCandleStickPoint);
                            }
                            else
                            {
                                CandleStickPoint candleStickPoint = new CandleStickPoint();
                                // A clone of the last point is the template, so fields not
                                // overwritten below come from it.
                                candleStickPoint = candleStickSeries.CandleStickPoints[lastCandleStickPoint].Clone();

                                candleStickPoint.ClosePrice = lastKline.ClosePrice;
                                candleStickPoint.OpenPrice = lastKline.OpenPrice;
                                candleStickPoint.HighPrice = lastKline.HighPrice;
                                candleStickPoint.LowPrice = lastKline.LowPrice;
                                candleStickPoint.Time = lastKline.Time;
                                
                                candleStickSeries.CandleStickPoints.Add(candleStickPoint);
                            }
                        }
                    }

                    foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                    {
                        // Names encode the period after the prefix, for example MAVOL10 and MA20.
                        // Because MAVOL and MAMON are tested first, the MA branch only sees price
                        // averages.
                        if (trendLineSeries.TrendLineName.Length >= 5 && "MAVOL" == trendLineSeries.TrendLineName.Substring(0, 5))
                        {
                            // The digits after MAVOL give the period. Example: MAVOL10 gives 10.
                            Int32 period = Convert.ToInt32(trendLineSeries.TrendLineName.Substring(5, trendLineSeries.TrendLineName.Length - 5));

                            // Lines are patched only once there are at least period bars.
                            if (this.kLines.Count >= period)
                            {
                                // The same time on the last MA point means the newest bar was
                                // updated, not appended.
                                if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    // A rolling average moves by the change in the newest value
                                    // divided by the period. Example: volume up by 5000 over
                                    // MAVOL5 adds 1000.
                                    Double volumeIncrement = (lastKline.TotalVolume - lastTotalVolume) / period;

                                    if (categoryBit.StartsWith("1") && "0" == categoryBit.Substring((categoryBit.Length - 1), 1))
                                    {
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += Convert.ToDecimal(volumeIncrement / Math.Pow(10, 4));
                                    }
                                    else
                                    {
                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += Convert.ToDecimal(volumeIncrement);
                                    }
                                }
                                else
                                {
                                    // On a new bar, the value leaving the window (period bars
                                    // back) is replaced by the new one. Example: MA5 with a new
                                    // close of 11 and a dropped close of 9 adds (11 - 9) / 5 =
                                    // 0.4.
                                    Double volumeIncrement = (Convert.ToDouble(lastKline.TotalVolume) - Convert.ToDouble(this.kLines[this.kLines.Count - 1 - period].TotalVolume)) / period;
                                    TrendLinePoint tp = new TrendLinePoint();

                                    // The new point starts from a clone of the last one and moves
                                    // by the increment.
                                    tp = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                    
                                    if (categoryBit.StartsWith("1") && "0" == categoryBit.Substring((categoryBit.Length - 1), 1))
                                    {
                                        tp.Data += Convert.ToDecimal(volumeIncrement / Math.Pow(10, 4));
                                    }
                                    else
                                    {
                                        tp.Data += Convert.ToDecimal(volumeIncrement);
                                    }

                                    // The new point takes the new bar's time, so the next quote
                                    // for that bar updates it in place.
                                    tp.Time = lastKline.Time;

                                    trendLineSeries.TrendLinePoints.Add(tp);
                                }
                            }
                        }
                        else if (trendLineSeries.TrendLineName.Length >= 5 && "MAMON" == trendLineSeries.TrendLineName.Substring(0, 5))
                        {
                            // Same pattern for MAMON lines, without the 10000 scaling.
                            Int32 period = Convert.ToInt32(trendLineSeries.TrendLineName.Substring(5, trendLineSeries.TrendLineName.Length - 5));

                            if (this.kLines.Count >= period)
                            {
                                if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    // An unsigned total minus a Double gives a Double, which is
                                    // divided and converted to Decimal.
                                    var increment = Convert.ToDecimal((this.kLines[this.kLines.Count - 1].TotalVolume - lastTotalVolume) / period);
                                    trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += increment;
                                }
                                else
                                {
                                    var increment = Convert.ToDecimal((Convert.ToDouble(lastKline.TotalVolume) - Convert.ToDouble(this.kLines[this.kLines.Count - 1 - period].TotalVolume)) / period);
                                    TrendLinePoint tp = new TrendLinePoint();
                                    
                                    tp = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                    tp.Data += increment;
                                    tp.Time = this.kLines[this.kLines.Count - 1].Time;
                                    
                                    trendLineSeries.TrendLinePoints.Add(tp);
                                }
                            }
                        }
                        else if (trendLineSeries.TrendLineName.Length >= 2 && "MA" == trendLineSeries.TrendLineName.Substring(0, 2))
                        {
                            // The digits after MA give the period. Example: MA20 gives 20.
                            Int32 period = Convert.ToInt32(trendLineSeries.TrendLineName.Substring(2, trendLineSeries.TrendLineName.Length - 2));
                           
                            if (this.kLines.Count >= period)
                            {
                                if (trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Time == lastKline.Time)
                                {
                                    // Example: the close moves from 10.00 to 10.10 on MA5, so the
                                    // average rises by 0.02.
                                    var increment = (this.kLines[this.kLines.Count - 1].ClosePrice - lastClosePrice) / period;
                                    trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += increment;
                                }
                                else
                                {
                                    // The close period bars back leaves the average and the new
                                    // close enters it.
                                    var increment = (lastKline.ClosePrice - this.kLines[this.kLines.Count - 1 - period].ClosePrice) / period;
                                    TrendLinePoint tp = new TrendLinePoint();
                                    
                                    tp = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Clone();
                                    tp.Data += increment;
                                    tp.Time = this.kLines[this.kLines.Count - 1].Time;
                                    
                                    trendLineSeries.TrendLinePoints.Add(tp);
                                }
                            }
                        }
                    }

                    foreach (ColumnSeries columnSeries in chartPanel.ColumnSeriesList)
                    {
                        // Only columns named Vol and Mon are patched.
                        if ("Vol" == columnSeries.ColumnName)
                        {
                            if (columnSeries.ColumnPoints.Count > 0)
                            {
                                Int32 lastColumnPoint = columnSeries.ColumnPoints.Count - 1;

                                if (columnSeries.ColumnPoints[lastColumnPoint].Time == lastKline.Time)
                                {
                                    // The newest column takes the bar's running total volume.
                                    columnSeries.ColumnPoints[lastColumnPoint].Data = lastKline.TotalVolume;
                                }
                                else
                                {
                                    ColumnPoint cp = new ColumnPoint();
                                    cp = columnSeries.ColumnPoints[lastColumnPoint].Clone();
                                    cp.Data = lastKline.TotalVolume;
                                    cp.Time = lastKline.Time;
                                    
                                    columnSeries.ColumnPoints.Add(cp);
                                }
                            }
                        }
                        else if ("Mon" == columnSeries.ColumnName)
                        {
                            if (columnSeries.ColumnPoints.Count > 0)
                            {
                                Int32 lastColumnPoint = columnSeries.ColumnPoints.Count - 1;

                                if (columnSeries.ColumnPoints[lastColumnPoint].Time == lastKline.Time)
                                {
                                    // Mon columns take AvgPrice instead of volume.
                                    columnSeries.ColumnPoints[lastColumnPoint].Data = lastKline.AvgPrice;
                                }
                                else
                                {
                                    ColumnPoint cp = new ColumnPoint();
                                    cp = columnSeries.ColumnPoints[lastColumnPoint].Clone();
                                    cp.Data = lastKline.AvgPrice;
                                    cp.Time = lastKline.Time;

                                    columnSeries.ColumnPoints.Add(cp);
                                }
                            }
                        }
                    }
                }

                // The Y range is recomputed before drawing, because a new high, low or volume can
                // widen it.
                this.SetVisibleMaxAndMin();
                this.DrawKLineChart();
            }
            catch (Exception ex)
            {
                // The message is written to the console; changes made before the failure stay in
                // place.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 设置最大最小可见数据的值
        /// </summary>
        private void SetVisibleMaxAndMin()
        {
            // Nothing is computed before the layout has a width and the window has been set.
            if (this.WorkSpaceWidth <= 0 || 0 == this.firstVisibleIndex || 0 == this.lastVisibleIndex)
            {
                return;
            }
            
            // Both bounds must still lie within kLines. Every series is indexed over the same
            // range.
            if (this.firstVisibleIndex > this.kLines.Count || this.lastVisibleIndex > this.kLines.Count)
            {
                return;
            }

            foreach (ChartPanel chartPanel in this.chartPanels.Values)
            {
                // All series in a panel share one Y range, so candles, columns and lines are all
                // scanned together.
                Decimal tempYmin = Decimal.MaxValue;
                Decimal tempYmax = Decimal.MinValue;

                foreach (CandleStickSeries cs in chartPanel.CandleStickSeriesList)
                {
                    if (cs.CandleStickPoints.Count != 0) 
                    {
                        // The high and low positions default to the first visible bar, as 0-based
                        // indexes.
                        Int32 indextemp1 = firstVisibleIndex - 1;
                        Int32 indextemp2 = firstVisibleIndex - 1;

                        // The loop runs over 0-based indexes first - 1 to last - 1. Example:
                        // window 151..200 scans 150..199.
                        for (Int32 i = this.firstVisibleIndex - 1; i < this.lastVisibleIndex; i++)
                        {
                            if (cs.CandleStickPoints[i].LowPrice < tempYmin) 
                            {
                                tempYmin = cs.CandleStickPoints[i].LowPrice;
                                indextemp2 = i;
                            }

                            if (cs.CandleStickPoints[i].HighPrice > tempYmax) 
                            {
                                tempYmax = cs.CandleStickPoints[i].HighPrice;
                                indextemp1 = i;
                            }
                        }

                        // These record where the visible high and low are. DrawSeries draws the
                        // arrow labels there.
                        cs.IndexOfMax = indextemp1;
                        cs.IndexOfMin = indextemp2;
                    }
                }

                foreach (ColumnSeries cs in chartPanel.ColumnSeriesList)
                {
                    if (cs.ColumnPoints.Count != 0)
                    {
                        for (Int32 i = this.firstVisibleIndex - 1; i < this.lastVisibleIndex; i++)
                        {
                            // Columns extend the same range; in the volume panel only the maximum
                            // is used below.
                            if (cs.ColumnPoints[i].Data < tempYmin)
                            {
                                tempYmin = cs.ColumnPoints[i].Data;
                            }

                            if (cs.ColumnPoints[i].Data > tempYmax)
                            {
                                tempYmax = cs.ColumnPoints[i].Data;
                            }
                        }
                    }
                }

                foreach (TrendLineSeries tls in chartPanel.TrendLineSeriesList) 
                {
                    // Trend points are indexed with the same positions, so each line must be at
                    // least as long as the window.
                    for (Int32 i = this.firstVisibleIndex - 1; i < this.lastVisibleIndex; i++)
                    {
                        // Points at Decimal.MinValue mark a missing MA. They are excluded from the
                        // minimum and cannot raise the maximum.
                        if (tls.TrendLinePoints[i].Data != Decimal.MinValue && tls.TrendLinePoints[i].Data < tempYmin) 
                        {
                            tempYmin = tls.TrendLinePoints[i].Data;
                        }

                        if (tls.TrendLinePoints[i].Data > tempYmax) 
                        {
                            tempYmax = tls.TrendLinePoints[i].Data;
                        }
                    }
                }
                
                // The last panel, the volume panel, always starts at 0. For codes whose hex form
                // starts with 1 and ends with 0 its maximum is shown in units of 10000, matching
                // how columns are drawn.
                if (chartPanel.PanelID == this.chartPanels.Count - 1)
                {
                    String categoryBit = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();

                    if (categoryBit.StartsWith("1") && "0" == categoryBit.Substring((categoryBit.Length - 1), 1))
                    {
                        chartPanel.YMinValue = 0;
                        // Example: a visible maximum of 2500000 becomes 250.
                        chartPanel.YMaxValue = tempYmax / Convert.ToDecimal(Math.Pow(10, 4));
                    }
                    else
                    {
                        chartPanel.YMinValue = 0;
                        chartPanel.YMaxValue = tempYmax;
                    }
                }
                else
                {
                    // The price panel's range spans candles and MA lines together.
                    chartPanel.YMaxValue = tempYmax;
                    chartPanel.YMinValue = tempYmin;
                }
            }
        }

        /// <summary>
        /// 重置图表
        /// </summary>
        private void ResetChart()
        {
            // The data lists are cleared in place, not replaced, because the series created
            // afterwards hold references to them.
            this.kLines.Clear();
            this.times.Clear();
            this.closePrices.Clear();
            this.tradeVolumes.Clear();
            // The volume base used for live increments is cleared too.
            this.currentVolume = 0x00;
            // Spacing returns to 12 pixels per bar.
            this.axisSpace = 12.0f;
            // Zero bounds mark an empty window.
            this.firstVisibleIndex = 0;
            this.lastVisibleIndex = 0;

            // Panels are removed; InitChartElement adds them again.
            this.chartPanels.Clear();
            this.aidedChartPanels.Clear();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(Boolean disposing)
        {
            // Only the designer container is released here; base.Dispose handles the rest of the
            // control.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region 组件设计器生产的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // O4KLineChart
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);

        }

        #endregion
        
        /// <summary>
        /// 绘制K线图
        /// </summary>
        private void DrawKLineChart()
        {
            // Records whether Monitor.Enter took the lock, so the finally block releases only a
            // lock that is held.
            Boolean lockTaken = false;

            // 防止前台采用多个线程更新图表时抛出异常
            try
            {
                // Drawing runs from the UI thread and from event paths, and the lock keeps two
                // passes from sharing the buffer.
                Monitor.Enter(this.refresh_lock, ref lockTaken);

                //创建图表内存画布  
                BufferedGraphicsContext context = BufferedGraphicsManager.Current;
                // Draws off-screen and renders once to avoid flicker. The layers are painted back
                // to front, with tips and the annotation on top.
                Graphics targetGraphics = this.CreateGraphics();
                // The buffer covers the client area, and every layer below is drawn into it
                // instead of the screen.
                BufferedGraphics buffer = context.Allocate(targetGraphics, this.ClientRectangle);
                Graphics graphics = buffer.Graphics;

                // Layers in order: panel frames, axes, series, titles, axis tips, cross curve,
                // series tips and left annotation. Later layers cover earlier ones.
                this.DrawBackgroud(graphics);
                this.DrawAxis(graphics);
                this.DrawSeries(graphics);
                this.DrawTitle(graphics);
                this.DrawAxisTip(graphics);
                this.DrawCrossCurve(graphics);
                this.DrawSeriesTip(graphics);
                // 绘制左侧注释框
                this.DrawLeftAnnotation(graphics);
                
                // Copies the finished frame to the control in one operation.
                buffer.Render();
                // The buffer and the control graphics are created per draw and released here.
                buffer.Dispose();
                targetGraphics.Dispose();
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this.refresh_lock);
                }
            }
        }
            
        // 绘制整体背景框
        private void DrawBackgroud(Graphics graphics)
        {
            foreach (ChartPanel cp in this.chartPanels.Values)
            {
                // The frame starts at the workspace's left edge at the panel top, stops above the
                // x-axis strip and is one pixel narrower than the workspace.
                Rectangle aRectangle = new Rectangle(new Point(cp.WorkSpace.Left, cp.RectPanel.Top), new Size(cp.WorkSpace.Width - 1, cp.RectPanel.Height - cp.XAxisTipHeight));
                graphics.DrawRectangle(cp.PanelBorderPen, aRectangle);
            }
        }

        // 绘制坐标轴
        private void DrawAxis(Graphics graphics)
        {
            foreach (ChartPanel cp in this.chartPanels.Values)
            {
                // A maximum of Decimal.MinValue is treated as unset, and that panel gets no axis.
                if (Decimal.MinValue != cp.YMaxValue)
                {
                    Decimal topYValue = 0;
                    Decimal stepScale = 0;
                    Int32 supposedSpacer = 0;
                    Int32 spacerIndex = 0;

                    // Vertical axis line along the workspace's left edge, down to the x-axis
                    // strip.
                    graphics.DrawLine(cp.AxisPen, new Point(cp.WorkSpace.Left, cp.RectPanel.Top), new Point(cp.WorkSpace.Left, cp.RectPanel.Bottom - cp.XAxisTipHeight));
                    
                    // The height of one space character in the label font serves as a row height.
                    SizeF markSize = graphics.MeasureString(" ", cp.LabelFont);
                    // Picks the number of ticks from the panel height in text rows, scaled by 4/3.
                    // Ticks that fall on every GridInterval-th step get labels and grid lines.
                    supposedSpacer = Convert.ToInt32(cp.WorkSpace.Height / markSize.Height) * 40 / 30;
                
                    // Example: a 260-pixel workspace with 13-pixel rows gives 20 rows and 20 * 40
                    // / 30 = 26 ticks in integer arithmetic. CalculateSpaceScale fills topYValue
                    // and stepScale by reference, with 0.001 as its last argument.
                    this.CalculateSpaceScale(cp.YMinValue, cp.YMaxValue, supposedSpacer, ref topYValue, ref stepScale, 0.001M);
                
                    // Ticks are walked upward from topYValue by stepScale until they pass the
                    // maximum.
                    while (topYValue <= cp.YMaxValue)
                    {
                        // Ticks at or below the minimum are skipped but still counted in
                        // spacerIndex.
                        if (topYValue > cp.YMinValue)
                        {
                            // Example: with GridInterval 4, steps 4, 8 and 12 get labels and grid
                            // lines, and step 0 never does.
                            if (spacerIndex != 0 && spacerIndex % cp.GridInterval == 0)
                            {
                                String mark = String.Empty;

                                graphics.DrawLine(cp.AxisPen, new PointF(cp.LeftSpace - 10, this.CoordinateValueToPanelValue(cp, topYValue)), new PointF(cp.LeftSpace, this.CoordinateValueToPanelValue(cp, topYValue)));
                             
                                if ("KLine" == cp.PanelName)
                                {
                                    String categoryBit = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();
                                    // Price labels use the digit format chosen for the code
                                    // category.
                                    mark = StockConstInfo.FormatDigitNumber(categoryBit, topYValue);
                                }
                                else
                                {
                                    // Labels outside the price panel are printed as whole numbers.
                                    mark = Convert.ToString(Convert.ToUInt64(topYValue));
                                }

                                markSize = graphics.MeasureString(mark, cp.LabelFont);
                                // The label is right-aligned 10 pixels left of the workspace and
                                // centred on its tick.
                                graphics.DrawString(mark, cp.LabelFont, cp.LabelBrush, new PointF(cp.WorkSpace.Left - 10 - markSize.Width, this.CoordinateValueToPanelValue(cp, topYValue) - markSize.Height / 2));
                                
                                if (cp.IsShowGrid)
                                {
                                    // The panel's shared grid pen is switched to dashes. DrawTitle
                                    // later draws its separator with the same pen, so that line is
                                    // dashed too once a grid line has been drawn.
                                    cp.GridPen.DashStyle = DashStyle.Dash;
                                    graphics.DrawLine(cp.GridPen, new PointF(cp.WorkSpace.Left, this.CoordinateValueToPanelValue(cp, topYValue)), new PointF(cp.WorkSpace.Right, this.CoordinateValueToPanelValue(cp, topYValue)));
                                }
                            }
                            else
                            {
                                // Unlabelled ticks are 5 pixels long instead of 10.
                                graphics.DrawLine(cp.AxisPen, new PointF(cp.WorkSpace.Left - 5, this.CoordinateValueToPanelValue(cp, topYValue)), new PointF(cp.WorkSpace.Left, this.CoordinateValueToPanelValue(cp, topYValue)));
                            }
                        }
                        
                        topYValue += stepScale;
                        spacerIndex ++;
                    }
                }
            }
        }

        // 绘制数据序列
        private void DrawSeries(Graphics graphics)
        {
            // An empty window (index 0) draws no series.
            if (this.firstVisibleIndex < 1 || this.lastVisibleIndex < 1)
            {
                return;
            }

            // X of the last time label drawn, used to keep labels from overlapping.
            Single monthFlag = 0;
            String stockCodeCategory = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();
            
            foreach (ChartPanel kdchartPanel in this.chartPanels.Values)
            {
                // k is the 0-based bar index, and every series in the panel is indexed with it.
                for (Int32 k = this.firstVisibleIndex - 1; k < this.lastVisibleIndex; k++)
                {
                    // The bar centre is the workspace left edge plus k's offset into the window,
                    // plus half a spacing. Example: left 60, spacing 12, window start 11, k 10
                    // gives 60 + 0 + 6 = 66.
                    Single p11x = kdchartPanel.WorkSpace.Left + (k + 1 - this.firstVisibleIndex) * this.axisSpace + this.axisSpace / 2.0f ;

                    // Time labels go under the last panel only. A new label is drawn only once it
                    // would not overlap the previous one. Daily and longer periods also require a
                    // month change.
                    if (kdchartPanel.PanelID == this.chartPanels.Count - 1)
                    {
                        String timeStr = String.Empty;
                        SizeF markTimeSize = new SizeF();

                        switch (this.currentKType)
                        {
                            case KType.MINUTER5:
                            case KType.MINUTER15:
                            case KType.MINUTER30:
                            case KType.MINUTER60:
                                // Intraday times read HH from positions 6-7 and mm from 8-9.
                                // Example: a time ending in 1030 is labelled 10:30.
                                String timeTmp = Convert.ToString(this.kLines[k].Time);
                                timeStr = timeTmp.Substring(6, 2) + ":" + timeTmp.Substring(8, 2);
                                markTimeSize = graphics.MeasureString(timeStr, kdchartPanel.LabelFont);
                                
                                // The first visible bar is always labelled and sets the starting
                                // X.
                                if (k == this.firstVisibleIndex - 1)
                                {
                                    monthFlag = p11x;
                                    graphics.DrawLine(kdchartPanel.AxisPen, new PointF(p11x, kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight), new PointF(p11x, (kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight + 6)));
                                    graphics.DrawString(timeStr, kdchartPanel.LabelFont, kdchartPanel.LabelBrush, new PointF(p11x - markTimeSize.Width / 2, kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight + 6));
                                }
                                
                                // Example: a 30-pixel label at a 12-pixel spacing labels every
                                // third bar, because 36 exceeds 30. The first bar is not drawn
                                // twice, because its distance from monthFlag is zero.
                                if (p11x - monthFlag > markTimeSize.Width)
                                {
                                    monthFlag = p11x;
                                    graphics.DrawString(timeStr, kdchartPanel.LabelFont, kdchartPanel.LabelBrush, new PointF(p11x - markTimeSize.Width / 2, kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight + 6));
                                    graphics.DrawLine(kdchartPanel.AxisPen, new PointF(p11x, kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight), new PointF(p11x, (kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight + 6)));
                                }
                            
                                break;
                            case KType.DAY:
                            case KType.WEEK:
                            case KType.MONTH:
                                // Daily and longer periods are labelled with their month digits.
                                timeStr = Convert.ToString(this.kLines[k].Time).Substring(4, 2);
                                markTimeSize = graphics.MeasureString(timeStr, kdchartPanel.LabelFont);
                                
                                if (k == this.firstVisibleIndex - 1)
                                {
                                    monthFlag = p11x;
                                    graphics.DrawLine(kdchartPanel.AxisPen, new PointF(p11x, kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight), new PointF(p11x, (kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight + 6)));
                                    graphics.DrawString(timeStr, kdchartPanel.LabelFont, kdchartPanel.LabelBrush, new PointF(p11x - markTimeSize.Width / 2, kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight + 6));
                                }

                                // A label here needs both enough distance from the previous one
                                // and a month change.
                                if (p11x - monthFlag > markTimeSize.Width && this.IsFirstDayOfMonth(k, this.kLines))
                                {
                                    monthFlag = p11x;
                                    graphics.DrawString(timeStr, kdchartPanel.LabelFont, kdchartPanel.LabelBrush, new PointF(p11x - markTimeSize.Width / 2, kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight + 6));
                                    graphics.DrawLine(kdchartPanel.AxisPen, new PointF(p11x, kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight), new PointF(p11x, (kdchartPanel.RectPanel.Bottom - kdchartPanel.XAxisTipHeight + 6)));
                                }

                                break;
                            default: 
                                break;
                        }
                    }

                    foreach (CandleStickSeries cs in kdchartPanel.CandleStickSeriesList)
                    {
                        // Candle points are indexed with the same k, so the series must be as long
                        // as the window.
                        CandleStickPoint cp = cs.CandleStickPoints[k];
                       
                        if (cp != null)
                        {
                            Decimal openPrice = cp.OpenPrice;
                            Decimal closePrice = cp.ClosePrice;
                            Decimal highPrice = cp.HighPrice;
                            Decimal lowPrice = cp.LowPrice;

                            if (openPrice <= closePrice)
                            {
                                // The body height is the price span as a share of the panel's Y
                                // range. A flat body is drawn 1 pixel high.
                                Single rectHeight = closePrice - openPrice != (Decimal)0 ? Convert.ToSingle((closePrice - openPrice) / (kdchartPanel.YMaxValue - kdchartPanel.YMinValue) * kdchartPanel.WorkSpace.Height) : 1.0f;
                                // Example: open 10, close 10.5, a Y range of 9 to 11 and a
                                // 200-pixel workspace give 0.5 / 2 * 200 = 50 pixels. The body is
                                // half a spacing wide, centred on the bar, with its top at the
                                // close.
                                RectangleF rect = new RectangleF(new PointF(p11x - this.axisSpace / 4, this.CoordinateValueToPanelValue(kdchartPanel, closePrice)), new SizeF(this.axisSpace / 2, rectHeight));
                                // The wick runs from the high's Y to the low's Y through the bar
                                // centre.
                                graphics.DrawLine(cp.UpPen, new PointF(p11x, this.CoordinateValueToPanelValue(kdchartPanel, highPrice)), new PointF(p11x, this.CoordinateValueToPanelValue(kdchartPanel, lowPrice)));
                                graphics.FillRectangle(cp.UpBrush, rect);
                                graphics.DrawRectangle(cp.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                            }
                            else
                            {
                                Single rectHeight = openPrice - closePrice != (Decimal)0 ? Convert.ToSingle((openPrice - closePrice) / (kdchartPanel.YMaxValue - kdchartPanel.YMinValue) * kdchartPanel.WorkSpace.Height) : 1.0f;
                                // Falling bars put the body's top at the open, which is the higher
                                // price.
                                RectangleF rect = new RectangleF(new PointF(p11x - this.axisSpace / 4, this.CoordinateValueToPanelValue(kdchartPanel, openPrice)), new SizeF(this.axisSpace / 2, rectHeight));
                                graphics.DrawLine(cp.DownPen, new PointF(p11x, this.CoordinateValueToPanelValue(kdchartPanel, highPrice)), new PointF(p11x, this.CoordinateValueToPanelValue(kdchartPanel, lowPrice)));
                                graphics.FillRectangle(cp.DownBrush, rect);
                                graphics.DrawRectangle(cp.DownPen, rect.X, rect.Y, rect.Width, rect.Height);
                            }

                            if (true == cs.IsSelected)
                            {
                                // Selection markers go on every n-th bar, where n is a fortieth of
                                // the visible count with a minimum of 2.
                                Int32 markPoint = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;

                                // Example: 120 visible bars give n = 3, so bars whose k is
                                // divisible by 3 get a white 6-pixel square at the close.
                                if (0 == k % markPoint)
                                {
                                    RectangleF markRect = new RectangleF(new PointF(Convert.ToSingle(p11x - 3), (Single)this.CoordinateValueToPanelValue(kdchartPanel, closePrice) - 3.0f), new SizeF(6, 6));
                                    graphics.FillRectangle(new SolidBrush(Color.White), markRect);
                                }
                            }

                            // IndexOfMax is set by SetVisibleMaxAndMin for the current window.
                            if (k == cs.IndexOfMax)
                            {
                                using (Pen aPen = new Pen(Color.DarkGray, 0.1f))
                                {
                                    aPen.EndCap = LineCap.ArrowAnchor;

                                    Single py;
                                    py = (Single)this.CoordinateValueToPanelValue(kdchartPanel, highPrice);
                                    SizeF sizef = graphics.MeasureString(String.Format("{0:0.000}", cs.CandleStickPoints[k].HighPrice), markTipFont);

                                    // The extreme-price label points toward whichever window edge
                                    // is farther away, so it stays on screen.
                                    if (Math.Abs(k - this.firstVisibleIndex) >= Math.Abs(k - this.lastVisibleIndex))
                                    {
                                        graphics.DrawLine(aPen, new PointF(p11x - 10.0f, py), new PointF( p11x, py));
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(stockCodeCategory, cp.HighPrice), markTipFont, new SolidBrush(Color.DarkGray), new PointF( p11x - 10.0f - sizef.Width, py - sizef.Height / 2));
                                    }
                                    else
                                    {
                                        graphics.DrawLine(aPen, new PointF(p11x + 10.0f, py), new PointF( p11x, py));
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(stockCodeCategory, cp.HighPrice), markTipFont, new SolidBrush(Color.DarkGray), new PointF( p11x + 10.0f, py - sizef.Height / 2));
                                    }
                                }
                            }

                            // The visible low gets the same arrow label, placed by the same rule.
                            if (k == cs.IndexOfMin)
                            {
                                using (Pen aPen = new Pen(Color.DarkGray, 0.1f))
                                {
                                    aPen.EndCap = LineCap.ArrowAnchor;

                                    Single py = (Single)this.CoordinateValueToPanelValue(kdchartPanel, lowPrice);
                                    SizeF sizef = graphics.MeasureString(String.Format("{0:0.000}", cp.LowPrice), markTipFont);

                                    if (Math.Abs(k - this.firstVisibleIndex) >= Math.Abs(k - this.lastVisibleIndex))
                                    {
                                        graphics.DrawLine(aPen, new PointF(p11x - 10.0f, py), new PointF(p11x, py));
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(stockCodeCategory, cp.LowPrice), markTipFont, new SolidBrush(Color.DarkGray), new PointF(p11x - 10.0f - sizef.Width, py - sizef.Height / 2));
                                    }
                                    else
                                    {
                                        graphics.DrawLine(aPen, new PointF(p11x + 10.0f, py), new PointF(p11x, py));
                                        graphics.DrawString(StockConstInfo.FormatDigitNumber(stockCodeCategory, cp.LowPrice), markTipFont, new SolidBrush(Color.DarkGray), new PointF(p11x + 10.0f, py - sizef.Height / 2));
                                    }
                                }
                            }
                        }
                    }

                    foreach (ColumnSeries cs in kdchartPanel.ColumnSeriesList)
                    {
                        ColumnPoint cp = cs.ColumnPoints[k];
                      
                        RectangleF rect = new RectangleF();

                        if (stockCodeCategory.StartsWith("1") && "0" == stockCodeCategory.Substring((stockCodeCategory.Length - 1), 1))
                        {
                            // For these codes the column value is divided by 10000 to match the
                            // volume axis. The column runs from its top down to the zero line.
                            rect = new RectangleF(new PointF(p11x - this.axisSpace / 4, this.CoordinateValueToPanelValue(kdchartPanel, cp.Data / Convert.ToDecimal(Math.Pow(10, 4)))), new SizeF(this.axisSpace / 2, this.CoordinateValueToPanelValue(kdchartPanel, 0) - this.CoordinateValueToPanelValue(kdchartPanel, cp.Data / Convert.ToDecimal(Math.Pow(10, 4)))));
                        }
                        else
                        {
                            rect = new RectangleF(new PointF(p11x - this.axisSpace / 4, this.CoordinateValueToPanelValue(kdchartPanel, cp.Data)), new SizeF(this.axisSpace / 2, this.CoordinateValueToPanelValue(kdchartPanel, 0) - this.CoordinateValueToPanelValue(kdchartPanel, cp.Data)));
                        }

                        // The column colour follows the candle at the same index, so both series
                        // must have the same length.
                        CandleStickPoint tempCP = cs.RelatedCandleStickSeries.CandleStickPoints[k];

                        // Rising or flat candles give filled and outlined columns; falling candles
                        // give filled columns only.
                        if (tempCP.ClosePrice >= tempCP.OpenPrice)
                        {
                            graphics.FillRectangle(cp.UpBrush, rect);
                            graphics.DrawRectangle(cp.UpPen, rect.X, rect.Y, rect.Width, rect.Height);
                        }
                        else
                        {
                            graphics.FillRectangle(cp.DownBrush, rect);
                        }

                        if (true == cs.IsSelected)
                        {
                            Int32 markPoint = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
            
                            if (0 == k % markPoint)
                            {
                                Single temp1;

                                if (stockCodeCategory.StartsWith("1") && "0" == stockCodeCategory.Substring((stockCodeCategory.Length - 1), 1))
                                {
                                    temp1 = this.CoordinateValueToPanelValue(kdchartPanel, cp.Data / Convert.ToDecimal(Math.Pow(10, 4)));
                                }
                                else
                                {
                                    temp1 = this.CoordinateValueToPanelValue(kdchartPanel, cp.Data);
                                }
                            
                                RectangleF markRect = new RectangleF(p11x - 3, temp1 - 3.0f, 6, 6);
                                graphics.FillRectangle(new SolidBrush(Color.White), markRect);
                            }
                        }
                    }

                    foreach (TrendLineSeries tl in kdchartPanel.TrendLineSeriesList)
                    {
                        // A segment joins bar k-1 to bar k. It is skipped for the first visible
                        // bar and wherever either end is missing.
                        if (k != this.firstVisibleIndex - 1 && tl.TrendLinePoints[k].Data != Decimal.MinValue && tl.TrendLinePoints[k - 1].Data != Decimal.MinValue)
                        {
                            Single py1;
                            Single py2;

                            if (tl.TrendLineName.Length >= 5 && "MAVOL" == tl.TrendLineName.Substring(0, 5) && stockCodeCategory.StartsWith("1") && "0" == stockCodeCategory.Substring((stockCodeCategory.Length - 1), 1))
                            {
                                py1 = this.CoordinateValueToPanelValue(kdchartPanel, (tl.TrendLinePoints[k - 1].Data / Convert.ToDecimal(Math.Pow(10, 4))));
                                py2 = this.CoordinateValueToPanelValue(kdchartPanel, (tl.TrendLinePoints[k].Data / Convert.ToDecimal(Math.Pow(10, 4))));
                            }
                            else
                            {
                                py1 = this.CoordinateValueToPanelValue(kdchartPanel, tl.TrendLinePoints[k - 1].Data);
                                py2 = this.CoordinateValueToPanelValue(kdchartPanel, tl.TrendLinePoints[k].Data);
                            }

                            // x1 is the centre of bar k - 1 and x2 the centre of bar k, the same
                            // as p11x. Example: left 60, spacing 12, first 11 and k 11 give 66 and
                            // 78.
                            Single coordinatex1 = Convert.ToSingle(kdchartPanel.WorkSpace.Left + (k - this.firstVisibleIndex + 1) * this.axisSpace - this.axisSpace / 2.0f);
                            Single coordinatex2 = Convert.ToSingle(kdchartPanel.WorkSpace.Left + (k - this.firstVisibleIndex + 2) * this.axisSpace - this.axisSpace / 2.0f);

                            PointF coordinate1 = new PointF(coordinatex1, py1);
                            PointF coordinate2 = new PointF(coordinatex2, py2);

                            // Segments with either end outside the workspace are not drawn, which
                            // keeps lines from spilling over other panels.
                            if (coordinate1.Y <= kdchartPanel.WorkSpace.Bottom && coordinate1.Y >= kdchartPanel.WorkSpace.Top && coordinate2.Y <= kdchartPanel.WorkSpace.Bottom && coordinate2.Y >= kdchartPanel.WorkSpace.Top)
                            {
                                // 设置抗锯齿
                                graphics.SmoothingMode = SmoothingMode.HighQuality;
                                // The smoothing mode stays set on the buffer graphics for every
                                // later draw in this frame.
                                graphics.DrawLine(tl.LinePen, coordinate1, coordinate2);
                            }

                            if (true == tl.IsSelected)
                            {
                                Int32 markPoint = VisibleRecordNum / 40 < 2 ? 2 : VisibleRecordNum / 40;
                                
                                if (0 == k % markPoint)
                                {
                                    // The selection mark sits at this bar's MA value.
                                    RectangleF markRect = new RectangleF(new PointF(p11x - 3, py2 - 3.0f), new SizeF(6, 6));
                                    graphics.FillRectangle(new SolidBrush(Color.White), markRect);
                                }
                            }
                        }
                    }
                }
            }
        }

        // 绘制指标名称及数值
        private void DrawTitle(Graphics graphics)
        {
            if (null == this.kLines || 0 == this.kLines.Count)
            {
                return;
            }

            String categoryBit = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();

            foreach (ChartPanel cp in this.chartPanels.Values)
            {
                SizeF wholeLenth = new SizeF();
                String detailTitle = String.Empty;

                Single coordinatex = cp.WorkSpace.Left;
                Single coordinatex3 = cp.WorkSpace.Left;
                // A grid-pen line under the title row, from the workspace's left edge to X equal
                // to the workspace width.
                PointF coordinate1 = new PointF(coordinatex3, cp.RectPanel.Top + cp.TitleHeight);
                Single coordinatex2 = cp.WorkSpace.Width;
                PointF coordinate2 = new PointF(coordinatex2, cp.RectPanel.Top + cp.TitleHeight);
                graphics.DrawLine(cp.GridPen, coordinate1, coordinate2);
                
                // 绘制周期
                switch (cp.PanelName)
                {
                    case "KLine":
                        // The price panel title starts with the period name.
                        detailTitle = KTypeToString(this.currentKType);
                        wholeLenth = graphics.MeasureString(detailTitle, cp.TitleFont);
                        graphics.DrawString(detailTitle, cp.TitleFont, cp.TitleFontBrush, new PointF(coordinatex, cp.RectPanel.Top + (cp.TitleHeight - wholeLenth.Height) / 2.0f));
                        coordinatex += wholeLenth.Width;
                        break;
                    case "Volume":
                        // The volume title needs a valid cross-curve index, and its colour follows
                        // that bar's up or down direction.
                        if (this.crossCurveIndex >= this.kLines.Count || this.crossCurveIndex < 0)
                        {
                            break;
                        }
                        detailTitle = "总手:";
                        wholeLenth = graphics.MeasureString(detailTitle, cp.TitleFont);
                        
                        if (this.kLines[this.crossCurveIndex].ClosePrice >= this.kLines[this.crossCurveIndex].OpenPrice)
                        {
                            // The panel's title brush is replaced, so the colour carries into
                            // later text in this panel and later draws. Red marks a bar closing at
                            // or above its open, sky blue a falling bar.
                            cp.TitleFontBrush= new SolidBrush(Color.Red);
                        }
                        else
                        {
                            cp.TitleFontBrush = new SolidBrush(Color.SkyBlue);
                        }

                        graphics.DrawString(detailTitle, cp.TitleFont, cp.TitleFontBrush, new PointF(coordinatex, cp.RectPanel.Top + (cp.TitleHeight - wholeLenth.Height) / 2.0f));
                        coordinatex += wholeLenth.Width;
                        break;
                    default:
                        break;

                }

                // Each candle series adds the stock name after the period.
                foreach (CandleStickSeries cs in cp.CandleStickSeriesList)
                {
                    wholeLenth = graphics.MeasureString(cs.RelatedStockCodeInfo.StockName, cp.TitleFont);
                    graphics.DrawString(cs.RelatedStockCodeInfo.StockName, cp.TitleFont, cp.TitleFontBrush, new PointF(coordinatex, cp.RectPanel.Top + (cp.TitleHeight - wholeLenth.Height) / 2.0f));
                    coordinatex += wholeLenth.Width;
                }

                // The volume of the cross-curve bar follows, coloured by the same up or down rule.
                foreach (ColumnSeries cs in cp.ColumnSeriesList)
                {
                    if (this.crossCurveIndex >= 0 && this.crossCurveIndex < this.kLines.Count)
                    {
                        detailTitle = Convert.ToString((this.kLines[this.crossCurveIndex].TotalVolume));
                        wholeLenth = graphics.MeasureString(detailTitle, cp.TitleFont);
                        
                        if (this.kLines[this.crossCurveIndex].ClosePrice >= this.kLines[this.crossCurveIndex].OpenPrice)
                        {
                            cp.TitleFontBrush= new SolidBrush(Color.Red);
                        }
                        else
                        {
                            cp.TitleFontBrush = new SolidBrush(Color.SkyBlue);
                        }

                        graphics.DrawString(detailTitle, cp.TitleFont, cp.TitleFontBrush, new PointF(coordinatex, cp.RectPanel.Top + (cp.TitleHeight - wholeLenth.Height) / 2.0f));
                        coordinatex += wholeLenth.Width;
                    }
                }

                // Each MA line then shows its value at the cross-curve bar in the line's own
                // colour.
                foreach (TrendLineSeries tl in cp.TrendLineSeriesList)
                {
                    if (this.crossCurveIndex >= 0 && this.crossCurveIndex < this.kLines.Count)
                    {
                        // Missing MA values are left out of the title.
                        if (tl.TrendLinePoints[this.crossCurveIndex].Data != Decimal.MinValue)
                        {
                            if ("KLine" == cp.PanelName)
                            {
                                detailTitle = tl.TrendLineName + ":" + StockConstInfo.FormatDigitNumber(categoryBit, tl.TrendLinePoints[this.crossCurveIndex].Data);
                            }
                            else
                            {
                                // Values outside the price panel are shown as whole numbers.
                                detailTitle = tl.TrendLineName + ":" + Convert.ToString((Convert.ToUInt64(tl.TrendLinePoints[this.crossCurveIndex].Data)));
                            }

                            wholeLenth = graphics.MeasureString(detailTitle, cp.TitleFont);
                            graphics.DrawString(detailTitle, cp.TitleFont, new SolidBrush(tl.LinePen.Color), new PointF(coordinatex, cp.RectPanel.Top + (cp.TitleHeight - wholeLenth.Height) / 2.0f));
                            // Each text starts where the previous one ended.
                            coordinatex += wholeLenth.Width;
                        }
                    }
                }
            }
        }

        // 绘制tips窗口
        private void DrawSeriesTip(Graphics graphics)
        {
            // Tips are drawn for the bar under the cross curve, and only for series flagged as
            // hovered.
            if (this.crossCurveIndex < 0 || this.crossCurveIndex >= this.kLines.Count)
            {
                return;
            }

            String categoryBit = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();

            foreach (ChartPanel cp in this.chartPanels.Values)
            {
                foreach (CandleStickSeries cs in cp.CandleStickSeriesList)
                {
                    if (cs.IsMousedOn)
                    {
                        SizeF labelSize = new SizeF();
                        String labelString = String.Empty;
                       
                        Single labelWidth;
                        Single labelHeight;
                        Rectangle labelRect;
                        Point mousePoint;
                        Rectangle rect1;

                        // The candle point at the cross-curve index supplies every row of the tip.
                        CandleStickPoint cp2 = cs.CandleStickPoints[this.crossCurveIndex];
                        ulong time = cp2.Time;

                        // Intraday times are cut to yyyyMMdd, so WeekConverter can parse them.
                        if (this.currentKType == KType.MINUTER5 || this.currentKType == KType.MINUTER15 || this.currentKType == KType.MINUTER30 || this.currentKType == KType.MINUTER60)
                        {
                            var temp = Convert.ToString(cp2.Time);
                            var year = Convert.ToString(Convert.ToInt32(temp.Substring(0, 2)) + 1990);
                            var left = temp.Substring(2, 4);
                            time = Convert.ToUInt64(year + left);
                        }

                        // First row: date and weekday character.
                        labelString = Convert.ToString(time) + "," +  this.WeekConverter(time);
                        // Each row is measured to find the widest row and the total height.
                        labelSize = graphics.MeasureString(labelString, markTipFont);
                        
                        labelWidth = labelSize.Width;
                        labelHeight = labelSize.Height;

                        String stockName = cs.RelatedStockCodeInfo.StockName;
                        labelString = stockName;
                        labelSize = graphics.MeasureString(labelString, markTipFont);
                        labelHeight += labelSize.Height;

                        if (labelWidth < labelSize.Width)
                        {
                            labelWidth = labelSize.Width;
                        }

                        labelString = "开:" + Convert.ToString(cp2.OpenPrice);
                        labelSize = graphics.MeasureString(labelString, markTipFont);
                        labelHeight += labelSize.Height;

                        if (labelWidth < labelSize.Width)
                        {
                            labelWidth = labelSize.Width;
                        }

                        labelString = "低:" + Convert.ToString(cp2.LowPrice);
                        labelSize = graphics.MeasureString(labelString, markTipFont);
                        labelHeight += labelSize.Height;

                        if (labelWidth < labelSize.Width)
                        {
                            labelWidth = labelSize.Width;
                        }

                        labelString = "高:" + Convert.ToString(cp2.HighPrice);
                        labelSize = graphics.MeasureString(labelString, markTipFont);
                        labelHeight += labelSize.Height;

                        if (labelWidth < labelSize.Width)
                        {
                            labelWidth = labelSize.Width;
                        }

                        labelString = "收:" + Convert.ToString(cp2.ClosePrice);
                        labelSize = graphics.MeasureString(labelString, markTipFont);
                        labelHeight += labelSize.Height;

                        if (labelWidth < labelSize.Width)
                        {
                            labelWidth = labelSize.Width;
                        }

                        // TradeVolume is divided by 10000 and shown with the 万 suffix.
                        labelString = "量:" + String.Format("{0:0.00}",cp2.TradeVolume / (Math.Pow(10, 4)))+ "万";
                        labelSize = graphics.MeasureString(labelString, markTipFont);
                        labelHeight += labelSize.Height;

                        if (labelWidth < labelSize.Width)
                        {
                            labelWidth = labelSize.Width;
                        }

                        // TradeAmount is divided by 10000 and shown with the 千万 suffix.
                        labelString = "额:" + String.Format("{0:0.00}",cp2.TradeAmount / Convert.ToDecimal(Math.Pow(10, 4)))+"千万";
                        labelSize = graphics.MeasureString(labelString, markTipFont);
                        labelHeight += labelSize.Height;

                        if (labelWidth < labelSize.Width)
                        {
                            labelWidth = labelSize.Width;
                        }

                        labelRect = new Rectangle();

                        KeyValuePair<Point, Boolean> ltPo = this.GetCrossCurvePoint();
                        mousePoint = ltPo.Key;

                        // The tip flips to the left of the cursor when it would run past the right
                        // edge.
                        if (mousePoint.X + 8 + Convert.ToInt32(labelWidth * 1.2) > this.Width)
                        {
                            // The box width is 1.2 times the widest row, and the box sits 8 pixels
                            // below the cursor.
                            labelRect = new Rectangle(new Point(mousePoint.X - Convert.ToInt32(labelWidth * 1.2), mousePoint.Y + 8), new Size(Convert.ToInt32(labelWidth * 1.2), Convert.ToInt32(labelHeight))); 
                        }
                        else
                        {
                            labelRect = new Rectangle(new Point(mousePoint.X + 8, mousePoint.Y + 8), new Size(Convert.ToInt32(labelWidth * 1.2), Convert.ToInt32(labelHeight)));
                        }

                        // The first row uses the height of the last measured line.
                        rect1 = new Rectangle(labelRect.Location, new Size(labelRect.Width, Convert.ToInt32(labelSize.Height)));
                        // The first row gets a coloured background and the rest a white one.
                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), rect1);
                        graphics.FillRectangle(new SolidBrush(Color.White), new Rectangle(new Point(rect1.Left, rect1.Bottom), new Size(rect1.Width, labelRect.Height - rect1.Height)));
                        
                        Single ly = rect1.Top;
                        labelString = Convert.ToString(time) + "," + this.WeekConverter(time);
                        graphics.DrawString(labelString, markTipFont, new SolidBrush(Color.Black), new PointF(labelRect.Left, ly));
                        
                        // Rows advance by the height of the last measured row.
                        ly += labelSize.Height;
                        labelString = cs.RelatedStockCodeInfo.StockName;
                        graphics.DrawString(labelString, markTipFont, new SolidBrush(Color.Black), new PointF(labelRect.Left, ly));
                        
                        ly += labelSize.Height;
                        labelString = "开:" + Convert.ToString(cp2.OpenPrice);
                        graphics.DrawString(labelString, markTipFont, new SolidBrush(Color.Black), new PointF(labelRect.Left, ly));

                        ly += labelSize.Height;
                        labelString = "低:" + Convert.ToString(cp2.LowPrice);
                        graphics.DrawString(labelString, markTipFont, new SolidBrush(Color.Black), new PointF(labelRect.Left, ly));

                        ly += labelSize.Height;
                        labelString = "高:" + Convert.ToString(cp2.HighPrice);
                        graphics.DrawString(labelString, markTipFont, new SolidBrush(Color.Black), new PointF(labelRect.Left, ly));

                        ly += labelSize.Height;
                        labelString = "收:" + Convert.ToString(cp2.ClosePrice);
                        graphics.DrawString(labelString, markTipFont, new SolidBrush(Color.Black), new PointF(labelRect.Left, ly));
                       
                        ly += labelSize.Height;
                        labelString = "量:" + String.Format("{0:0.00}",(cp2.TradeVolume / Math.Pow(10, 4))) + "万";
                        graphics.DrawString(labelString, markTipFont, new SolidBrush(Color.Black), new PointF(labelRect.Left, ly));
                      
                        ly += labelSize.Height;
                        labelString = "额:" + String.Format("{0:0.00}",cp2.TradeAmount / Convert.ToDecimal(Math.Pow(10, 4)))+"千万";
                        graphics.DrawString(labelString, markTipFont, new SolidBrush(Color.Black), new PointF(labelRect.Left, ly));
                    }
                }

                foreach (TrendLineSeries tl in cp.TrendLineSeriesList)
                {
                    if (tl.IsMousedOn)
                    {
                        SizeF labelSize = new SizeF();
                        String labelString = String.Empty;

                        // The tip shows this line's value at the cross-curve bar.
                        TrendLinePoint tp = tl.TrendLinePoints[this.crossCurveIndex];
                         
                        if ("KLine" == cp.PanelName)
                        {
                            labelString = tl.TrendLineName + ": " + StockConstInfo.FormatDigitNumber(categoryBit, tp.Data);
                        }
                        else 
                        {
                            labelString = tl.TrendLineName + ": " + Convert.ToString((Convert.ToUInt64(tp.Data)));
                        }

                        labelSize = graphics.MeasureString(labelString, markTipFont);

                        KeyValuePair<Point, Boolean> ltPo = this.GetCrossCurvePoint();

                        Point mousePoint = ltPo.Key;
                        Rectangle labelRect = new Rectangle();

                        if (mousePoint.X + 8 + Convert.ToInt32(labelSize.Width * 1.2) > this.Width)
                        {
                            // Single-row tips are 1.2 times the text width and 1.5 times its
                            // height, with the text centred.
                            labelRect = new Rectangle(new Point(mousePoint.X - Convert.ToInt32(labelSize.Width * 1.2), mousePoint.Y + 8), new Size(Convert.ToInt32(labelSize.Width * 1.2), Convert.ToInt32(labelSize.Height * 1.5)));
                        }
                        else
                        {
                             labelRect = new Rectangle(new Point(mousePoint.X + 8, mousePoint.Y + 8), new Size(Convert.ToInt32(labelSize.Width * 1.2), Convert.ToInt32(labelSize.Height * 1.5)));
                        }
                        
                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), labelRect);
                        graphics.DrawString(labelString, markTipFont, new SolidBrush(Color.Black), new PointF(labelRect.Left + (labelRect.Width - labelSize.Width) / 2, labelRect.Top + (labelRect.Height - labelSize.Height) / 2));
                    }
                }

                foreach (ColumnSeries cs in cp.ColumnSeriesList)
                {
                    if (cs.IsMousedOn)
                    {
                        SizeF labelSize = new SizeF();
                        ColumnPoint tp = cs.ColumnPoints[this.crossCurveIndex];
                        // The raw column value is shown without scaling.
                        String labelString = "总手: " + tp.Data;
                        labelSize = graphics.MeasureString(labelString, markTipFont);
                        
                        KeyValuePair<Point, Boolean> ltPo = this.GetCrossCurvePoint();

                        Point mousePoint = ltPo.Key;
                        Rectangle labelRect = new Rectangle();

                        if (mousePoint.X + 8 + Convert.ToInt32(labelSize.Width * 1.2) > this.Width)
                        {
                            labelRect = new Rectangle(new Point(mousePoint.X - Convert.ToInt32(labelSize.Width * 1.2), mousePoint.Y + 8), new Size(Convert.ToInt32(labelSize.Width * 1.2), Convert.ToInt32(labelSize.Height * 1.5)));
                        }
                        else
                        {
                            labelRect = new Rectangle(new Point(mousePoint.X + 8, mousePoint.Y + 8), new Size(Convert.ToInt32(labelSize.Width * 1.2), Convert.ToInt32(labelSize.Height * 1.5)));
                        }

                        graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), labelRect);
                        graphics.DrawString(labelString, markTipFont, new SolidBrush(Color.Black), new PointF(labelRect.Left + (labelRect.Width - labelSize.Width) / 2, labelRect.Top + (labelRect.Height - labelSize.Height) / 2));
                    }
                }
            }
        }

        private void DrawAxisTip(Graphics graphics)
        {
            if (this.crossCurveIndex < 0 || this.crossCurveIndex >= this.kLines.Count)
            {
                return;
            }

            SizeF strSize;

            // In keyboard mode the tips sit at the cross-curve bar's centre and close price. In
            // mouse mode they sit at the cursor.
            if (this.isKeyDown)
            {
                // Example: LeftSpace 60, spacing 12, first 11 and index 15 give 60 + 12 * 5 + 6 =
                // 126, the bar's centre.
                Int32 xOfCrossCurve = Convert.ToInt32(this.LeftSpace + this.axisSpace * (this.crossCurveIndex - this.firstVisibleIndex + 1) + this.axisSpace / 2);
                String time = String.Empty;

                switch (this.currentKType)
                {
                    case KType.MINUTER5:
                    case KType.MINUTER15:
                    case KType.MINUTER30:
                    case KType.MINUTER60:
                        String temp = Convert.ToString(this.kLines[this.crossCurveIndex].Time);
                        // Intraday labels skip the two year digits and show MM-dd,HH:mm.
                        time = temp.Substring(2, 2) + "-" + temp.Substring(4, 2) + "," + temp.Substring(6, 2) + ":" + temp.Substring(8, 2);
                       break;
                   
                    case KType.DAY:
                    case KType.WEEK:
                    case KType.MONTH:
                       // Daily and longer times show yyyyMMdd and the weekday character.
                       time = Convert.ToString(this.kLines[this.crossCurveIndex].Time) + "," + WeekConverter(this.kLines[this.crossCurveIndex].Time);
                       break; 
                }

                strSize = graphics.MeasureString(time, tipFont);
                // The time tip ends at the cross-curve X, just below the last aided panel's
                // workspace and bottom annotation.
                RectangleF rf = new RectangleF(new PointF(xOfCrossCurve - strSize.Width, this.aidedChartPanels[this.aidedChartPanels.Count - 1].WorkSpace.Bottom + this.aidedChartPanels[this.aidedChartPanels.Count - 1].BottomAnnotationHeight), new SizeF(strSize.Width, strSize.Height));
                graphics.DrawRectangle(new Pen(this.tipFontBrush, 0.1f), rf.X, rf.Y, rf.Width, rf.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, rf);
                graphics.DrawString(time, tipFont, tipFontBrush, rf);

                // The price tip shows the bar's close, formatted for the code category.
                time = StockConstInfo.FormatDigitNumber(Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper(), this.kLines[this.crossCurveIndex].ClosePrice);
                strSize = graphics.MeasureString(time, tipFont);
                // It is placed left of the workspace at the close's Y in the first aided panel.
                RectangleF rf2 = new RectangleF(new PointF(this.LeftSpace - strSize.Width, this.CoordinateValueToPanelValue(this.aidedChartPanels[0], this.kLines[this.crossCurveIndex].ClosePrice)), new SizeF(strSize.Width, strSize.Height));
                graphics.DrawRectangle(new Pen(this.tipFontBrush), rf2.X, rf2.Y, rf2.Width, rf2.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, rf2);
                graphics.DrawString(time, tipFont, tipFontBrush, rf2);
            }
            else
            {
                KeyValuePair<Point, Boolean> ltPo = this.GetCrossCurvePoint();

                if (!ltPo.Value)
                {
                    return;
                }

                String timeStr = String.Empty;
                String time = String.Empty;

                // The bar centre is compared with the cursor X to choose which bar's time is
                // shown.
                Int32 xOfCrossCurve = Convert.ToInt32(this.LeftSpace + this.axisSpace * (this.crossCurveIndex - this.firstVisibleIndex + 1) + this.axisSpace / 2);

                switch (this.currentKType)
                {
                    case KType.MINUTER5:           
                    case KType.MINUTER15:
                    case KType.MINUTER30:
                    case KType.MINUTER60:
                        // A cursor more than half a spacing right of the bar centre shows the next
                        // bar's time. More than half a spacing left shows the previous bar's. The
                        // edges fall back to the current bar.
                        if (ltPo.Key.X - xOfCrossCurve > this.axisSpace / 2)
                        {
                            // Example: 200 bars and index 198 give 199 < 199, which is false, so
                            // the current bar's time is shown.
                            if (this.crossCurveIndex + 1 < this.kLines.Count - 1)
                            {
                                time = Convert.ToString(this.kLines[this.crossCurveIndex + 1].Time);        
                            }
                            else
                            {
                                time = Convert.ToString(this.kLines[this.crossCurveIndex].Time);         
                            }

                            // The label is MM-dd,HH:mm taken from positions 2-9.
                            timeStr = time.Substring(2, 2) + "-" + time.Substring(4, 2) + "," + time.Substring(6, 2) + ":" + time.Substring(8, 2);
                        }
                        else if (Math.Abs(ltPo.Key.X - xOfCrossCurve) <= this.axisSpace / 2)
                        {
                            time = Convert.ToString(this.kLines[this.crossCurveIndex].Time);               
                            timeStr = time.Substring(2, 2) + "-" + time.Substring(4, 2) + "," + time.Substring(6, 2) + ":" + time.Substring(8, 2);
                        }
                        else
                        {
                            if (this.crossCurveIndex - 1 >= 0)
                            {
                                time = Convert.ToString(this.kLines[this.crossCurveIndex - 1].Time);         
                            }
                            else
                            {
                                time = Convert.ToString(this.kLines[this.crossCurveIndex].Time);         
                            }

                            timeStr = time.Substring(2, 2) + "-" + time.Substring(4, 2) + "," + time.Substring(6, 2) + ":" + time.Substring(8, 2);
                        }
                       
                       break;
                    case KType.DAY:
                    case KType.WEEK:
                    case KType.MONTH:
                        if (ltPo.Key.X - xOfCrossCurve > this.axisSpace / 2)
                        {
                            if (this.crossCurveIndex + 1 < this.kLines.Count -1)
                            {
                                timeStr = Convert.ToString(this.kLines[this.crossCurveIndex + 1].Time) + "," + WeekConverter(this.kLines[this.crossCurveIndex + 1].Time);
                            }
                            else
                            {
                                timeStr = Convert.ToString(this.kLines[this.crossCurveIndex].Time) + "," + WeekConverter(this.kLines[this.crossCurveIndex].Time);
                            }
                        }
                        else if (Math.Abs(ltPo.Key.X - xOfCrossCurve) <= this.axisSpace / 2)
                        {
                            timeStr = Convert.ToString(this.kLines[this.crossCurveIndex].Time) + "," + WeekConverter(this.kLines[this.crossCurveIndex].Time);
                        }
                        else
                        {
                            if (this.crossCurveIndex - 1 >= 0 )
                            {
                                timeStr = Convert.ToString(this.kLines[this.crossCurveIndex - 1].Time) + "," + WeekConverter(this.kLines[this.crossCurveIndex - 1].Time);
                            }
                            else
                            {
                                timeStr = Convert.ToString(this.kLines[this.crossCurveIndex].Time) + "," + WeekConverter(this.kLines[this.crossCurveIndex].Time);
                            }
                        }

                        break;
                    default: 
                        break;
                }

                strSize = graphics.MeasureString(timeStr, tipFont);

                // In mouse mode the time tip ends at the cursor X.
                RectangleF rf = new RectangleF(new PointF(ltPo.Key.X - strSize.Width, this.aidedChartPanels[this.aidedChartPanels.Count - 1].WorkSpace.Bottom + this.aidedChartPanels[this.aidedChartPanels.Count - 1].BottomAnnotationHeight), new SizeF(strSize.Width, strSize.Height));
                graphics.DrawRectangle(new Pen(this.tipFontBrush, 0.1f), rf.X, rf.Y, rf.Width, rf.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, rf);
                graphics.DrawString(timeStr, tipFont, tipFontBrush, rf);

                String markString = String.Empty;

                // The price panel shows two decimals. The volume panel shows an integer.
                if ("Volume" != this.GetChartPanelName(ltPo.Key.Y))
                {
                   // The cursor Y is converted back to a value and shown with two decimals.
                   markString = String.Format("{0:0.00}",this.PanelValueToCoordinateValue(ltPo.Key.Y));
                }
                else
                {
                  markString = Convert.ToString(Convert.ToInt32(this.PanelValueToCoordinateValue(ltPo.Key.Y)));
                }

                SizeF strSize1 = graphics.MeasureString(markString, tipFont);

                // The value tip sits left of the workspace with its top at the cursor Y.
                RectangleF rf2 = new RectangleF(this.LeftSpace - strSize1.Width, ltPo.Key.Y, strSize1.Width, strSize1.Height);
                graphics.DrawRectangle(new Pen(this.tipFontBrush, 0.1f), rf2.X, rf2.Y, rf2.Width, rf2.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, rf2);
                graphics.DrawString(markString, tipFont, tipFontBrush, rf2);
            }
        }
       
        // 绘制十字线
        private void DrawCrossCurve(Graphics graphics)
        {
            if (!this.isShowCrossCurve)
            {
                return;
            }

            // The keyboard cross curve is drawn once, then the flag is cleared so the next mouse
            // move returns to cursor tracking.
            if (this.isKeyDown)
            {
                if (this.crossCurveIndex < 0 || this.crossCurveIndex >= this.kLines.Count)
                {
                    return;
                }

                // The horizontal line sits at the bar's close in the first aided panel.
                graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(this.aidedChartPanels[0].WorkSpace.Left, this.CoordinateValueToPanelValue(this.aidedChartPanels[0], this.kLines[this.crossCurveIndex].ClosePrice)),
                new PointF(this.aidedChartPanels[0].WorkSpace.Right, this.CoordinateValueToPanelValue(this.aidedChartPanels[0], this.kLines[this.crossCurveIndex].ClosePrice)));

                // The vertical line is at the bar's centre, as in DrawAxisTip.
                int xOfCrossLine = Convert.ToInt32(this.LeftSpace + this.axisSpace * ( this.crossCurveIndex  - this.firstVisibleIndex + 1) + this.axisSpace / 2);

                foreach (ChartPanel cp in this.chartPanels.Values)
                {
                    // Drawn through every panel, from below the title to the x-axis strip.
                    graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF( xOfCrossLine, cp.RectPanel.Top + cp.TitleHeight), new PointF( xOfCrossLine, cp.RectPanel.Bottom - cp.XAxisTipHeight));
                }

                this.isKeyDown = false;
            }
            else
            {
                KeyValuePair<Point, Boolean> ltPo = this.GetCrossCurvePoint();

                if (!ltPo.Value)
                {
                    return;
                }

                // The horizontal line follows the cursor Y across the first aided panel's
                // workspace.
                graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(this.aidedChartPanels[0].WorkSpace.Left, ltPo.Key.Y), new PointF(this.aidedChartPanels[0].WorkSpace.Right, ltPo.Key.Y));

                foreach (ChartPanel cp in this.chartPanels.Values)
                {
                    graphics.DrawLine(new Pen(Color.White, 0.5f), new PointF(ltPo.Key.X, cp.RectPanel.Top + cp.TitleHeight), new PointF(ltPo.Key.X, cp.RectPanel.Bottom - cp.XAxisTipHeight));
                }
            }
        }

        // 绘制左侧注释框
        private void DrawLeftAnnotation(Graphics graphics)
        {
            // The annotation needs a valid 0-based cross-curve index, because it reads the
            // previous bar for colours and percentages.
            if (this.isShowLeftAnnotation == false || this.crossCurveIndex < 0 || null == this.kLines || this.crossCurveIndex >= this.kLines.Count)
            {
                return;
            }

            Single height = 0;
            SizeF labelSize = new SizeF();
            labelSize = new SizeF();
            String labelString = String.Empty;

            UInt64 time = this.kLines[this.crossCurveIndex].Time;
            String categoryBit = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();

            switch (currentKType)
            {
                case KType.MINUTER5:
                case KType.MINUTER15:
                case KType.MINUTER30:
                case KType.MINUTER60:
                    // Intraday times are cut to yyyyMMdd for the heading.
                    String temp = Convert.ToString(this.kLines[this.crossCurveIndex].Time);
                    String year = Convert.ToString(Convert.ToInt32(temp.Substring(0, 2)) + 1990);
                    String left = temp.Substring(2, 4);
                    time = Convert.ToUInt64(year + left);
                    break;
                case KType.DAY:
                case KType.WEEK:
                case KType.MONTH:
                    time = this.kLines[this.crossCurveIndex].Time;
                    break;
                default:
                    break;
            }

            labelString = Convert.ToString(time);
            labelSize = graphics.MeasureString(labelString, annotationFont);
            // Row height for every row below, from the heading's measured height.
            Single labelHeight = labelSize.Height;

            // Codes whose hex form starts with 1 and ends with 0 get a 20-row box. Other codes get
            // 22 rows, which leaves room for the turnover label at the end.
            if (categoryBit.StartsWith("1") && "0" == categoryBit.Substring((categoryBit.Length - 1), 1))
            {
                height = height + labelSize.Height * 20;
            }
            else
            {
                height = height + labelSize.Height * 22;
            }

            // The box sits at the control's top-left corner and is LeftSpace wide.
            Rectangle markRect = new Rectangle(new Point(0, 0), new Size(this.LeftSpace, Convert.ToInt32(height)));

            // Filled black first so the chart underneath does not show through.
            graphics.FillRectangle(new SolidBrush(Color.Black), markRect);
            graphics.DrawRectangle(new Pen(Color.Red, 0.1f), markRect);

            Single ly = Convert.ToSingle(markRect.Top);
            graphics.DrawString(Convert.ToString(time), markTipFont, new SolidBrush(Color.DarkGray), new PointF(markRect.Left, ly));
            // The small crossed box in the top-right corner is the close target tested by
            // AnnotationClosingRectangle in OnMouseDown.
            graphics.DrawRectangle(new Pen(Color.Red, 0.1f), new Rectangle(Convert.ToInt32(markRect.Right - labelSize.Height), Convert.ToInt32(ly), Convert.ToInt32(labelSize.Height), Convert.ToInt32(labelSize.Height)));
            graphics.DrawLine(new Pen(Color.Red, 0.1f), new Point(Convert.ToInt32(markRect.Right - labelSize.Height), Convert.ToInt32(ly)), new Point(markRect.Right, Convert.ToInt32(ly + labelSize.Height)));
            graphics.DrawLine(new Pen(Color.Red, 0.1f), new Point(markRect.Right, Convert.ToInt32(ly)), new Point(Convert.ToInt32(markRect.Right - labelSize.Height), Convert.ToInt32(ly + labelSize.Height)));

            // Rows alternate: a grey label on the left, then its value right-aligned on the next
            // row.
            ly += labelHeight;
            labelString = "数值:";
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.DarkGray), new PointF(markRect.Left, ly));

            ly += labelHeight; 
            // The 数值 value is the close price, drawn in red.
            labelString = StockConstInfo.FormatDigitNumber(categoryBit, this.kLines[this.crossCurveIndex].ClosePrice);
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.Red), new PointF(markRect.Right - labelSize.Width, ly));

            ly += labelHeight; 
            labelString = "开盘:";
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.DarkGray), new PointF(markRect.Left, ly));

            ly += labelHeight; 
            labelString= StockConstInfo.FormatDigitNumber(categoryBit, this.kLines[this.crossCurveIndex].OpenPrice);
            labelSize = graphics.MeasureString(labelString, annotationFont);

            // Colours compare against the previous close: red at or above it, green below. The
            // first bar has no previous close and is drawn white.
            if (this.crossCurveIndex == 0)
            {
                graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.White), new PointF(markRect.Right - labelSize.Width, ly));
            }
            else
            {
                // An open at or above the previous close is red, below it green.
                if (this.kLines[this.crossCurveIndex - 1].ClosePrice <= this.kLines[this.crossCurveIndex].OpenPrice)
                {
                    graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.Red), new PointF(markRect.Right - labelSize.Width, ly));
                }
                else
                {
                    graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.Green), new PointF(markRect.Right - labelSize.Width, ly));
                }
            }
            
            ly += labelHeight;
            labelString = "最高:";
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.DarkGray), new PointF(markRect.Left, ly));

            ly += labelHeight; 
            labelString = StockConstInfo.FormatDigitNumber(categoryBit, this.kLines[this.crossCurveIndex].HighPrice);
            labelSize = graphics.MeasureString(labelString, annotationFont);

            if (this.crossCurveIndex == 0)
            {
                graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.White), new PointF(markRect.Right - labelSize.Width, ly));
            }
            else
            {
                // Same colour rule for the high.
                if (this.kLines[this.crossCurveIndex - 1].ClosePrice <= this.kLines[this.crossCurveIndex].HighPrice)
                {
                    graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.Red), new PointF(markRect.Right - labelSize.Width, ly));
                }
                else
                {
                    graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.Green), new PointF(markRect.Right - labelSize.Width, ly));
                }
            }
            
            ly += labelHeight; 
            labelString = "最低:";
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.DarkGray), new PointF(markRect.Left, ly));

            ly += labelHeight; 
            labelString = StockConstInfo.FormatDigitNumber(categoryBit, this.kLines[this.crossCurveIndex].LowPrice);
            labelSize = graphics.MeasureString(labelString, annotationFont);

            if (this.crossCurveIndex == 0)
            {
                graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.White), new PointF(markRect.Right - labelSize.Width, ly));
            }
            else
            {
                // Same colour rule for the low.
                if (this.kLines[this.crossCurveIndex - 1].ClosePrice <= this.kLines[this.crossCurveIndex].LowPrice)
                {
                    graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.Red), new PointF(markRect.Right - labelSize.Width, ly));
                }
                else
                {
                    graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.Green), new PointF(markRect.Right - labelSize.Width, ly));
                }
            }

            ly += labelHeight; 
            labelString = "收盘:";
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.DarkGray), new PointF(markRect.Left, ly));

            ly += labelHeight; 
            labelString = StockConstInfo.FormatDigitNumber(categoryBit, this.kLines[this.crossCurveIndex].ClosePrice);
            labelSize = graphics.MeasureString(labelString, annotationFont);

            if (this.crossCurveIndex == 0)
            {
                graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.White), new PointF(markRect.Right - labelSize.Width, ly));
            }
            else
            {
                // Same colour rule for the close.
                if (this.kLines[this.crossCurveIndex - 1].ClosePrice <= this.kLines[this.crossCurveIndex].ClosePrice)
                {
                    graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.Red), new PointF(markRect.Right - labelSize.Width, ly));
                }
                else
                {
                    graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.Green), new PointF(markRect.Right - labelSize.Width, ly));
                }
            }

            ly += labelHeight;
            labelString = "涨幅:";
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.DarkGray), new PointF(markRect.Left, ly));

            ly += labelHeight; 

            if (this.crossCurveIndex == 0)
            {
                // The first bar has no change to show.
                labelString = "—";
                labelSize = graphics.MeasureString(labelString, annotationFont);
                graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.White), new PointF(markRect.Right - labelSize.Width, ly));
            }
            else
            {
                // Change is (close - previous close) / previous close. Example: 10.00 to 10.50
                // gives 5.00%.
                labelString = String.Format("{0:P}", (this.kLines[this.crossCurveIndex].ClosePrice - this.kLines[this.crossCurveIndex - 1].ClosePrice) / this.kLines[this.crossCurveIndex - 1].ClosePrice);
                labelSize = graphics.MeasureString(labelString, annotationFont);

                // The change uses the same red and green rule as the price rows.
                if (this.kLines[this.crossCurveIndex].ClosePrice >= this.kLines[this.crossCurveIndex - 1].ClosePrice)
                {
                    graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.Red), new PointF(markRect.Right - labelSize.Width, ly));
                }
                else
                {
                    graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.Green), new PointF(markRect.Right - labelSize.Width, ly));
                }
            }
        
            ly += labelHeight;
            labelString = "振幅:";
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.DarkGray), new PointF(markRect.Left, ly));  
           
            ly += labelHeight; 
            if (this.crossCurveIndex == 0)
            {
                labelString = "—";
                labelSize = graphics.MeasureString(labelString, annotationFont); 
                graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.White), new PointF(markRect.Right - labelSize.Width, ly));
            }
            else
            {
                // Range is (high - low) / previous close. Example: 10.80 and 10.20 against 10.00
                // give 6.00%.
                labelString = String.Format("{0:P}", (this.kLines[this.crossCurveIndex].HighPrice - this.kLines[this.crossCurveIndex].LowPrice) / this.kLines[this.crossCurveIndex - 1].ClosePrice);
                labelSize = graphics.MeasureString(labelString, annotationFont);
                // The range is drawn in one fixed colour whatever the direction.
                graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.FromArgb(84, 252, 252)), new PointF(markRect.Right - labelSize.Width, ly));
            }

            ly += labelHeight;
            labelString = "总手:";
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.DarkGray), new PointF(markRect.Left, ly));
            
            ly += labelHeight; 
            // TotalVolume divided by 10000, with two decimals and the 万 suffix.
            labelString = String.Format("{0:0.00}",(this.kLines[this.crossCurveIndex].TotalVolume / Math.Pow(10, 4))) + "万";
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.FromArgb(84, 252, 252)), new PointF(markRect.Right - labelSize.Width, ly));

            ly += labelHeight;
            labelString = "金额:";
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.DarkGray), new PointF(markRect.Left, ly));

            ly += labelHeight;
            // AvgPrice is shown here as the amount, divided by 100000 with the 亿 suffix.
            labelString = String.Format("{0:0.00}",(this.kLines[this.crossCurveIndex].AvgPrice / Convert.ToDecimal(Math.Pow(10, 5)))) + "亿";
            labelSize = graphics.MeasureString(labelString, annotationFont);
            graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.FromArgb(84, 252, 252)), new PointF(markRect.Right - labelSize.Width, ly));

            ly += labelHeight;
            
            // The turnover label row appears only for codes whose hex form starts with 1 and does
            // not end with 0.
            if (categoryBit.StartsWith("1") && "0" != categoryBit.Substring((categoryBit.Length - 1), 1))
            {
                labelString = "换手:";
                labelSize = graphics.MeasureString(labelString, annotationFont);
                graphics.DrawString(labelString, annotationFont, new SolidBrush(Color.DarkGray), new PointF(markRect.Left, ly));
            }
        }

        // 调整指标参数事件
        private void AdjustPFormOpen(Object sender, EventArgs eventArgs)
        {
            // The panel is chosen by the cursor Y when the menu item is clicked.
            KeyValuePair<Point, Boolean> ltPo = GetCrossCurvePoint();
            // The form receives this chart and the panel name.
            this.adjustPForm = new AdjustParameterForm(this, this.GetChartPanelName(ltPo.Key.Y));
            this.adjustPForm.Show();
        }

        // 删除指标事件
        private void RemoveIndicator(Object sender, EventArgs eventArgs) 
        {
            // Removes the selected trend line from the panel under the cursor. It also removes its
            // period, so UpdateChartElement does not recreate it.
            if (this.selectedObject is TrendLineSeries)
            { 
                KeyValuePair<Point, Boolean> ltPo = GetCrossCurvePoint();

                TrendLineSeries tempTrendLineSeries = this.selectedObject as TrendLineSeries;
                // The series is removed from the panel under the cursor. No redraw is requested
                // here; the line disappears on the next draw.
                this.chartPanels[this.GetChartPanelName(ltPo.Key.Y)].TrendLineSeriesList.Remove(tempTrendLineSeries);

                if ("KLine" == this.GetChartPanelName(ltPo.Key.Y))
                {
                    // Price MA names carry the period after the two-letter prefix, and volume MA
                    // names after the five-letter prefix.
                    Int32 period = Convert.ToInt32(tempTrendLineSeries.TrendLineName.Substring(2, tempTrendLineSeries.TrendLineName.Length - 2));
                    // Example: MA20 removes 20 from the periods. List.Remove drops only the first
                    // matching value.
                    this.chartPanels[this.GetChartPanelName(ltPo.Key.Y)].Periods.Remove(period);
                }
                else
                {
                   Int32 period = Convert.ToInt32(tempTrendLineSeries.TrendLineName.Substring(5, tempTrendLineSeries.TrendLineName.Length - 5));
                   // Example: MAVOL10 removes 10 from the volume periods.
                   this.chartPanels[this.GetChartPanelName(ltPo.Key.Y)].Periods.Remove(period);
                }
            }
        }

        // 指标描述事件
        private void DescriptionFormOpen(Object sender, EventArgs eventArgs)
        {
            // Same panel choice as AdjustPFormOpen.
            KeyValuePair<Point, Boolean> ltPo = GetCrossCurvePoint();
            indicatorIForm = new IndicatorIntroductionForm(this, this.GetChartPanelName(ltPo.Key.Y));
            indicatorIForm.Show();
        }
    }
}
