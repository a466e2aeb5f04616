/*
 * Handles mouse navigation, scrolling and zooming for a candlestick chart control, along with its
 * indicator menu and the indicator calculations. The visible window is a 1-based inclusive range
 * from firstVisibleRecordIndex to lastVisibleRecordIndex over kLines, and axisSpace, the pixel
 * width per bar, sets how many bars fit through VisibleRecordNum. ScrollLeft, ScrollRight, ZoomIn,
 * ZoomOut and the cross-curve movers shift both ends of that range, and CrossCurveIndex turns a
 * mouse X position back into a 0-based bar index. OnMouseDown sends each click to selection, the
 * indicator menu, the history time-sharing form or the context menu, then checks for panel
 * resizing and axis dragging. The Calculate* methods read only their arguments and return parallel
 * lists that have one entry per input bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Timer = System.Windows.Forms.Timer;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 概述：股票日K线图、周K线、月K线图(或分钟K线)
    /// </summary>
    public partial class NewKLineChart : QuoteChart
    {
        private bool isOrdinaryKLine = true;       //是否是普通K线图（反之为叠加图）
        private bool isOrdinaryCoordinate = true;  //是否是普通坐标
        /// <summary>
        /// Pixel width given to each bar. ZoomIn multiplies it by 1.2 and ZoomOut divides it by
        /// 1.2, and VisibleRecordNum and CrossCurveIndex both divide by it.
        /// </summary>
        private float axisSpace = 12;              //K线平均间隔

        private Font indicatorMenuFont = new Font("New Times Roman", 9.5f);   //指标菜单栏的字体
        private int overlapWidth = 10;             //重叠间隔

        /// <summary>
        /// Buttons drawn on the indicator menu panel. OnMouseClickIndicatorMenuPanel hit-tests
        /// these through each button's LocationRegion.
        /// </summary>
        private List<UseButton> indicatorPanelButtons = new List<UseButton>(); //指标面板菜单栏所有按钮列表
        /// <summary>
        /// Menu items on the indicator menu panel. A selected item's MenuItemID is also used as its
        /// index in this list when it is deselected.
        /// </summary>
        private List<UseMenuItem> indicatorMenuItems = new List<UseMenuItem>(); //指标图面板菜单栏所有条目列表
        /// <summary>
        /// MenuItemID of the currently selected indicator menu item, compared against clicked items
        /// so that clicking the selected item again does nothing.
        /// </summary>
        private int selectedMenuItemID = -1;        //被选中菜单条目的ID

        private KType preKType = KType.DAY;         //点击十字线前的K线周期类型
        /// <summary>
        /// Passed to ChangeIndicatorPanel as the name of the indicator panel being replaced when a
        /// different menu item is picked.
        /// </summary>
        private string currentIndicatorName = string.Empty;

        //其他变量类型
        private List<decimal> closePrices = new List<decimal>();   //收盘价集合
        /// <summary>
        /// Bar data behind the chart. Its Count is the upper bound for lastVisibleRecordIndex and
        /// for the cross-curve index.
        /// </summary>
        private List<Kline> kLines = new List<Kline>();   //K线类型集合
        private KType currentKType = KType.DAY;           //当前K线周期类型

        /// <summary>
        /// Stocks overlaid on the current chart, keyed by string.
        /// </summary>
        private Dictionary<string, StockCodeInfo> superposedStockCollection = new Dictionary<string, StockCodeInfo>(); //包含叠加股票的集合


        /// <summary>
        /// 构造函数
        /// </summary>
        public NewKLineChart()
        {
            // The designer setup runs first so the black background is in place before the menu
            // and panels are built.
            InitializeComponent();

            //初始化鼠标事件的右键菜单
            ContextMenuStrip = new ContextMenuStrip();  
            // The context menu must exist before IsSuperposedState or OnMouseDown use it, because
            // both index its Items directly (item 0 through item 4 and item 7).
            InitContextMenuStrip();
            
            // The chart is reset before any panels are added, so the panels below are added after
            // the reset.
            ResetChart();

            //添加K线图和成交量图
            AddChartPanel("KLine", 55, 20, 20, 20, 0);

            // The volume panel is added after the K-line panel. OnMouseDown locates the date axis
            // by the panel's position in the list relative to the end.
            AddChartPanel("Volume", 40, 20, 0, 0, 20);

            // The indicator menu panel is added last and looked up by the key "IndicatorMenu"
            // during left clicks.
            AddChartPanel("IndicatorMenu", 5, 0, 0, 0, 0, false, false, false);

        }

        #region Public Property

        /// <summary>
        /// 收盘价集合
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<decimal> ClosePrices
        {
            get { return closePrices; }
            set { closePrices = value; }
        }

        /// <summary>
        /// K线集合
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<Kline> KLines
        {
            get { return kLines; }
        }

        /// <summary>
        /// 当前K线周期类型
        /// </summary>
        internal KType CurrentKType
        {
            get { return currentKType; }
            set { currentKType = value; }
        }

        /// <summary>
        /// 是否是叠加态(当前股票图)
        /// </summary>
        internal bool IsSuperposedState
        {
            get { return isSuperposedState; }
            set
            {
                // Besides storing the flag, the setter switches the coordinate mode and updates
                // the check marks in the context menu, so the chart and the menu stay in step.
                isSuperposedState = value;

                //叠加态时，坐标为百分比坐标
                if (value)
                {
                    // Overlay mode forces percentage coordinates. Exactly one of the three
                    // coordinate flags ends up true, and the matching drop-down entry under
                    // context menu item 7 (entry 1) is checked while entries 0 and 2 are cleared.
                    // The casts need item 7 to be a ToolStripMenuItem with at least three
                    // drop-down entries; otherwise the as-cast yields null and the access throws.
                    isOrdinaryCoordinate = false;
                    isLogCoordinate = false;
                    isPercentageCoordinate = true;

                    //更改右键菜单栏的“坐标方式”项的状态
                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[0] as ToolStripMenuItem).Checked = false;
                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[1] as ToolStripMenuItem).Checked = true;
                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[2] as ToolStripMenuItem).Checked = false;
                    
                   
                }
                else //正常时，坐标为普通坐标
                {
                    // Normal mode returns to ordinary coordinates and checks drop-down entry 0
                    // under item 7, clearing the other two entries.
                    isOrdinaryCoordinate = true;
                    isLogCoordinate = false;
                    isPercentageCoordinate = false;

                    //更改右键菜单栏的“坐标方式”项的状态
                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[0] as ToolStripMenuItem).Checked = true;
                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[1] as ToolStripMenuItem).Checked = false;
                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[2] as ToolStripMenuItem).Checked = false;
                   
                }
            }
        }

        /// <summary>
        /// 包含叠加股票的集合
        /// </summary>
        internal Dictionary<string, StockCodeInfo> SuperposedStockCollection
        {
            get { return superposedStockCollection; }
            set { superposedStockCollection = value; }
        }

        #endregion
        #region 内部辅助属性

        /// <summary>
        /// K线图可视区域所能容纳的最大K线条数（K线平均间隔确定）
        /// </summary>
        private int VisibleRecordNum
        {
            get
            {
                // A zero bar width would divide by zero, so the whole width in pixels is returned
                // instead, which treats each pixel as one bar. Otherwise the count is floored: for
                // example, a width of 600 with axisSpace 12 gives 50, and with axisSpace 14.4 it
                // gives 41.
                if (0 == axisSpace)
                {
                    return WorkSpaceWidth;
                }

                //有精度误差问题
                return Convert.ToInt32(Math.Floor(WorkSpaceWidth / axisSpace));
            }
        }

        /// <summary>
        /// 当前十字线定位到的索引位置（十字线所对的K线的下标(集合中的)）
        /// </summary>
        private int CrossCurveIndex
        {
            get
            {
                // -1 means the mouse is not over a position where the cross curve can be placed.
                int tValue = -1;
                KeyValuePair<Point, bool> tCurvePoint = GetCrossCurvePoint();
                if (tCurvePoint.Value)
                {
                    // Converts the pixel offset from the left margin into a 0-based index within
                    // kLines. For example, X = 110, LeftSpace = 50 and axisSpace = 12 give 60 / 12
                    // = 5, and with firstVisibleRecordIndex = 1 the result is 5 + 1 - 1 = 5. The
                    // int cast truncates toward zero.
                    tValue = (int)((tCurvePoint.Key.X - LeftSpace) / axisSpace + firstVisibleRecordIndex - 1);
                }

                return tValue;
            }
        }
            
        #endregion


            #region Window 窗体设计器生成的代码
            /// <summary> 
            /// 清理所有正在使用的资源。
            /// </summary>
            /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
            protected override void Dispose(bool disposing)
            {
                // Standard designer disposal of the components container, followed by the base
                // control's disposal.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #region 组件设计器生成的代码

            /// <summary> 
            /// 设计器支持所需的方法 - 不要使用代码编辑器修改
            /// 此方法的内容。
            /// </summary>
            private void InitializeComponent()
            {
                this.SuspendLayout();
                // 
                // NewKLineChart
                // 
                this.BackColor = System.Drawing.Color.Black;
                this.ResumeLayout(false);

            }

            #endregion
        #endregion

        #region 事件处理

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The pressed state and the snapped press point are recorded before any branching, so
            // they are set for every button and click count.
            isMouseDown = true;
            KeyValuePair<Point, bool> curvePoint = GetCrossCurvePoint(); //获得十字线定位的坐标
            // Stores the cross-curve-snapped point rather than the raw e.Location. All hit tests
            // below use this same point.
            mouseDownPoint = curvePoint.Key;

            switch (e.Button)
            {
                case MouseButtons.Left:
                    switch (e.Clicks)
                    {
                        case 1: //单击

                            #region 悬停K线
                            // A valid cross-curve point means the click landed on the chart area.
                            // The cursor index is refreshed, the crosshair is shown, and whichever
                            // series lies under the point is marked selected before the redraw.
                            if (curvePoint.Value)
                            {
                                 crossCurveIndex = CrossCurveIndex; //更新十字线所在的K线索引
                             
                                 //记录十字线悬停状态为true
                                 isShowCrossCurve = true;
                                

                                //判断是否为选中态以及鼠标是否在序列上(实际是在序列对象的工作区)，并返回在工作区上被鼠标事件关联的序列
                                 selectedObject = JudgeSelectedAndMouseMovedOnSeries(crossCurveIndex, curvePoint.Key);
                                 // Only these three series types have their IsSelected flag set
                                 // here. Any other object returned is kept in selectedObject but
                                 // is not flagged.
                                 if (selectedObject is TrendLineSeries)
                                 {
                                     (selectedObject as TrendLineSeries).IsSelected = true;
                                 }
                                 else if (selectedObject is ColumnSeries)
                                 {
                                     (selectedObject as ColumnSeries).IsSelected = true;
                                 }
                                 else if (selectedObject is CandleStickSeries)
                                 {
                                     (selectedObject as CandleStickSeries).IsSelected = true;
                                 }

                                //重画图形
                                 DrawKLineChart();
                            }
                            #endregion

                            #region 指标菜单及标注
                            else
                            {
                                //指标菜单条目选择处理
                                if (chartPanels.ContainsKey("IndicatorMenu"))
                                {
                                    // Clicks inside the indicator menu panel refresh its layout
                                    // first, so that button and item regions are current before
                                    // they are hit-tested.
                                    if (chartPanels["IndicatorMenu"].RectPanel.Contains(curvePoint.Key))
                                    {
                                        UpdateIndicatorMenuPanel(chartPanels["IndicatorMenu"]);

                                        OnMouseClickIndicatorMenuPanel(curvePoint.Key);
                                        // This break leaves only the inner click-count switch. The
                                        // panel-resize and axis-drag checks at the end of the
                                        // method still run for menu clicks, but the crosshair
                                        // reset and redraw below are skipped.
                                        break;
                                    }
                                }

                                //十字线悬停状态为false
                                isShowCrossCurve = false; 

                                //拖动标注的关闭按钮
                                Rectangle closingButtonRectangle = AnnotationClosingRectangle;
                                // A click on the close box of the draggable annotation hides the
                                // left annotation. The redraw that follows applies the change.
                                if (closingButtonRectangle.Contains(curvePoint.Key))
                                {
                                    isShowLeftAnnotation = false;
                                }
                                //重画图形
                                DrawKLineChart();
                            }
                            #endregion
                            break;

                        case 2: //双击
                            if (MouseButtons.Left == e.Button)
                            {
                                #region 历史分时图

                                // A double click on the chart opens the intraday history form for
                                // the bar under the cursor, but only when that bar belongs to a
                                // candlestick series.
                                if (curvePoint.Value)
                                {
                                    crossCurveIndex = CrossCurveIndex; //更新十字线所在的K线索引

                                    //记录十字线悬停状态为false
                                    isShowCrossCurve = false; 

                                    //判断是否为选中态以及鼠标是否在序列上(实际是在序列对象的工作区)，并返回在工作区上被鼠标事件关联的序列
                                    selectedObject = JudgeSelectedAndMouseMovedOnSeries(crossCurveIndex, curvePoint.Key);
                                    if (selectedObject is CandleStickSeries)
                                    {
                                        CandleStickSeries candleSeries = selectedObject as CandleStickSeries;
                                        candleSeries.IsSelected = true;

                                        // Returns early when the index falls outside the range
                                        // this check allows, before any point is read. Returning
                                        // also skips the resize and drag checks at the end of the
                                        // method.
                                        if (crossCurveIndex < 0 || crossCurveIndex >= candleSeries.CandleStickPoints.Count - 1)
                                        {
                                            return;
                                        }
                                        string timeStr = string.Empty;
                                        // Times with exactly 10 digits are rewritten before being
                                        // passed to the form. Any other length is passed through
                                        // unchanged.
                                        if (Convert.ToString(candleSeries.CandleStickPoints[crossCurveIndex].Time).Length == 10)  //日线
                                        {
                                            ulong candleStickTime = candleSeries.CandleStickPoints[crossCurveIndex].Time;
                                            // The first two digits are read as a number and 1990
                                            // is added, and the six digits after them are
                                            // appended. For example, 2401021500 gives 24 + 1990 =
                                            // 2014 followed by "010215", which is 2014010215. The
                                            // last two digits are dropped.
                                            timeStr = Convert.ToString(Convert.ToInt32(candleStickTime.ToString().Substring(0, 2)) + 1990) + candleSeries.CandleStickPoints[crossCurveIndex].Time.ToString().Substring(2, 6);
                                        }
                                        else   //分钟线
                                        {
                                            timeStr = Convert.ToString(candleSeries.CandleStickPoints[crossCurveIndex].Time);
                                        }

                                        // The first bar has no previous bar, so its own open price
                                        // serves as the reference price. Later bars use the
                                        // previous bar's close. preClosePrice is passed as the
                                        // final argument in both cases.
                                        if (crossCurveIndex == 0)//为第一根K线,根据收盘价比较值
                                        {
                                            historyTSForm = new NewHistoryTimeSharingForm(candleSeries.RelatedStockCodeInfo.StockID,
                                                                                 candleSeries.RelatedStockCodeInfo.StockName,
                                                                                 Convert.ToUInt64(timeStr),
                                                                                 candleSeries.CandleStickPoints[crossCurveIndex].OpenPrice,
                                                                                 preClosePrice);

                                            historyTSForm.Show();
                                        }
                                        else//根据前一收盘价比较值
                                        {
                                            // Same form as the branch above, except the reference
                                            // price is the close of the bar at crossCurveIndex -
                                            // 1.
                                            historyTSForm = new NewHistoryTimeSharingForm(candleSeries.RelatedStockCodeInfo.StockID,
                                                                                 candleSeries.RelatedStockCodeInfo.StockName,
                                                                                 Convert.ToUInt64(timeStr),
                                                                                 candleSeries.CandleStickPoints[crossCurveIndex - 1].ClosePrice,
                                                                                 preClosePrice);

                                            historyTSForm.Show();
                                        }
                                    }
                                }
                                else
                                {
                                    // A double click away from the chart hides the crosshair and
                                    // clears the selection. No redraw is requested here.
                                    isShowCrossCurve = false; //记录十字线悬停状态为false

                                    selectedObject = null;
                                }
                                #endregion
                            }
                            break;
                    }

                    break;

                 #region 鼠标右键响应菜单

                // Any button other than the left one, including the middle button, comes here. A
                // single click prepares the context menu's item states before the menu is shown.
                default:
                    switch (e.Clicks)
                    {
                        case 1: //单击
                            //判断本地数据库是否有该股票信息
                                string tSelect = "Select * From OptionalStocks Where 代码 = @StockID";
                                // Looks up the current stock's ID in the local OptionalStocks
                                // table through a parameterised query. Whether any row comes back
                                // decides the text of the first menu item.
                                SQLiteDataHandler database = new SQLiteDataHandler("Quotation.db3", "<database-password>");
                                List<SQLiteParameter> tParameters = new List<SQLiteParameter>();
                                tParameters.Add(new SQLiteParameter("@StockID", correspondingStockCodeInfo.StockID));

                                using (SQLiteDataReader tReader = database.ExecuteReader(tSelect, tParameters))
                                {
                                // With no matching row, the first item reads as "add to
                                // watchlist"; when a row exists, it reads as "remove from
                                // watchlist". The reader is disposed by the using block before
                                // series selection runs.
                                if (!tReader.HasRows)
                                {
                                    ContextMenuStrip.Items[0].Text = "加入自选股";
                                }
                                else
                                {
                                    ContextMenuStrip.Items[0].Text = "删除自选股";
                                }
                              }
                            //鼠标事件在哪个序列工作区上，并返回该序列
                            selectedObject = JudgeSelectedAndMouseMovedOnSeries(crossCurveIndex, curvePoint.Key);
                            // Reuses crossCurveIndex from the last left click rather than
                            // recomputing it. Items 0 through 3 are enabled for every selected
                            // series type, and item 4 is enabled only for trend lines.
                            if (selectedObject is TrendLineSeries)
                            {
                                (selectedObject as TrendLineSeries).IsSelected = true;
                                ContextMenuStrip.Items[0].Enabled = true;
                                ContextMenuStrip.Items[1].Enabled = true; 
                                ContextMenuStrip.Items[2].Enabled = true;    
                                ContextMenuStrip.Items[3].Enabled = true;   
                                ContextMenuStrip.Items[4].Enabled = true;
                            }
                            else if (selectedObject is ColumnSeries)
                            {
                                (selectedObject as ColumnSeries).IsSelected = true;
                                ContextMenuStrip.Items[0].Enabled = true;
                                ContextMenuStrip.Items[1].Enabled = true; 
                                ContextMenuStrip.Items[2].Enabled = true;    
                                ContextMenuStrip.Items[3].Enabled = true;   
                                ContextMenuStrip.Items[4].Enabled = false;
                            }
                            else if (selectedObject is CandleStickSeries)
                            {
                                (selectedObject as CandleStickSeries).IsSelected = true;
                                ContextMenuStrip.Items[0].Enabled = true;
                                ContextMenuStrip.Items[1].Enabled = true; 
                                ContextMenuStrip.Items[2].Enabled = true;   
                                ContextMenuStrip.Items[3].Enabled = true;   
                                ContextMenuStrip.Items[4].Enabled = false;
                            }
                            else
                            {
                                // With no series under the pointer, only items 0, 1 and 2 are
                                // enabled.
                                ContextMenuStrip.Items[0].Enabled = true;
                                ContextMenuStrip.Items[1].Enabled = true;
                                ContextMenuStrip.Items[2].Enabled = true; 
                                ContextMenuStrip.Items[3].Enabled = false;
                                ContextMenuStrip.Items[4].Enabled = false;
                            }

                            // Item 7 is disabled while the chart is in overlay mode and re-enabled
                            // otherwise.
                            if (isSuperposedState)  //叠加态时，禁用“叠加”选项
                            {
                                ContextMenuStrip.Items[7].Enabled = false;
                            }
                            else
                            {
                                ContextMenuStrip.Items[7].Enabled = true;
                            }
                            break;

                        case 2: //双击
                            break;
                    }

                    break;
                    #endregion
            }

            #region 调节画布面板大小
            // Looks for a panel border under the press point so that a following drag can resize
            // that panel.
            foreach (ChartPanel item in aidedChartPanels)
            {
                // Skips the panel whose PanelID equals chartPanels.Count - 1, which is the last
                // panel, so its bottom edge cannot be dragged.
                if (item.PanelID != chartPanels.Count - 1)
                {
                    // The grab strip is 4 pixels tall and centred on the panel's bottom edge, from
                    // Bottom - 2 to Bottom + 2, and spans the work space width.
                    Rectangle tResizeRectangle = new Rectangle(item.WorkSpace.Left, item.RectPanel.Bottom - 2, item.WorkSpace.Width, 4);
                    if (tResizeRectangle.Contains(curvePoint.Key))
                    {
                        this.Cursor = Cursors.SizeNS;
                        resizeChartPanel = item;
                        break;
                    }
                    else
                    {
                        // Cleared on each miss. When the final panel checked is not hit,
                        // resizeChartPanel ends up null; a hit breaks out of the loop and keeps
                        // the found panel.
                        resizeChartPanel = null;
                    }
                }
            }
            #endregion

            #region 十字线定位到坐标轴上拉动十字线
            ChartPanel tVolumePanel;
            // The date axis sits on the second-to-last aided panel, which is the one just above
            // the indicator menu panel. With fewer than two panels, the last panel is used. The
            // index comes from chartPanels.Count but is applied to aidedChartPanels, so both lists
            // need the same number of panels.
            if (chartPanels.Count < 2)
            {
                tVolumePanel = aidedChartPanels[chartPanels.Count - 1];
            }
            else
            {
                tVolumePanel = aidedChartPanels[chartPanels.Count - 2];
            }


            //当鼠标点在坐标轴的日期上时
            Rectangle tRectXAxis = new Rectangle(new Point(tVolumePanel.WorkSpace.Left, tVolumePanel.RectPanel.Bottom - tVolumePanel.XAxisTipHeight), new Size(tVolumePanel.WorkSpace.Width, tVolumePanel.XAxisTipHeight));
            // The date strip covers the bottom XAxisTipHeight pixels of that panel across its work
            // space. Pressing there starts a horizontal crosshair drag.
            if (tRectXAxis.Contains(curvePoint.Key))
            {
                isDrag = true;

                //拖动十字线
                this.Cursor = Cursors.SizeWE;
            }
            #endregion
        }

        /// <summary>
        /// K线图向左滚动一定的步长
        /// </summary>
        /// <param name="step">滚动步长</param>
        private void ScrollLeft(int step)
        {
            //防止有时画布左移后，kLines中的数据可能还没从缓冲区获取到导致tRecordNum计算为0的情况
            //K线总的记录数要大于可视区域记录数，firstVisibleRecordIndex最小值为1
            if (kLines.Count > VisibleRecordNum && firstVisibleRecordIndex > 1)
            {
                // Moves both ends by the same step so the window width stays constant. When the
                // step would pass index 1, the window is moved only as far as index 1.
                if (firstVisibleRecordIndex - step >= 1)
                {
                    firstVisibleRecordIndex = firstVisibleRecordIndex - step;
                    lastVisibleRecordIndex = lastVisibleRecordIndex - step;
                }
                else
                {
                    // For example, first = 5, last = 54 and step = 10 would give first = -5.
                    // Instead, last becomes 54 - 4 = 50 and first becomes 1, keeping the 50-bar
                    // width.
                    lastVisibleRecordIndex = lastVisibleRecordIndex - (firstVisibleRecordIndex - 1);
                    firstVisibleRecordIndex = 1;
                }
            }
        }

        /// <summary>
        /// K线图向右滚动一定的步长
        /// </summary>
        /// <param name="step">滚动步长</param>
        private void ScrollRight(int step)
        {
            //防止有时画布右移后，kLines中的数据可能还没从缓冲区获取到导致tRecordNum计算为0的情况
            //K线总的记录数要大于可视区域记录数，lastVisibleRecordIndex最大值为 kLines.Count
            if (kLines.Count > VisibleRecordNum && lastVisibleRecordIndex < kLines.Count)
            {
                // Mirror of ScrollLeft: the right end stops at kLines.Count. Nothing moves unless
                // there are more bars than fit on screen.
                if (lastVisibleRecordIndex + step > kLines.Count)
                {
                    // For example, Count = 100, first = 40, last = 89 and step = 20 would go past
                    // the end. The window shifts by 100 - 89 = 11 instead, to 51 through 100.
                    firstVisibleRecordIndex = firstVisibleRecordIndex + (kLines.Count - lastVisibleRecordIndex);
                    lastVisibleRecordIndex = kLines.Count;
                }
                else
                {
                    firstVisibleRecordIndex = firstVisibleRecordIndex + step;
                    lastVisibleRecordIndex = lastVisibleRecordIndex + step;
                }
            }
        }


        /// <summary>
        /// 十字线左移一定的步长
        /// </summary>
        /// <param name="step">滚动步长</param>
        private void CrossCurveScrollLeft(int step)
        {
            // Clamped at 0 so the cursor cannot move before the first bar.
            crossCurveIndex = crossCurveIndex - step;
            if (crossCurveIndex < 0)
            {
                crossCurveIndex = 0;
            }

            // Once the cursor index falls below the start of the visible window, the chart scrolls
            // left by the same step to follow it.
            if (crossCurveIndex < firstVisibleRecordIndex)
            {
                ScrollLeft(step);
            }
        }

        /// <summary>
        /// 十字线右移一定的步长
        /// </summary>
        /// <param name="step">滚动步长</param>
        private void CrossCurveScrollRight(int step)
        {
            // Clamped to the last bar index, kLines.Count - 1.
            crossCurveIndex = crossCurveIndex + step;
            if (crossCurveIndex >= kLines.Count)
            {
                crossCurveIndex = kLines.Count - 1;
            }
            // Scrolling starts as soon as the cursor comes within step bars of the right edge, so
            // the cursor stays inside the visible window while moving right.
            if (crossCurveIndex >= lastVisibleRecordIndex - step)
            {
                ScrollRight(step);
            }
        }


        /// <summary>
        /// 放大K线图
        /// </summary>
        private void ZoomIn()
        {
            //防止连续点击缩小数据，变为看不到一根完整的K线
            if (VisibleRecordNum <= 25)
            {
                return;
            }

            // Both the old and new counts are needed to decide how much to shrink the window. For
            // example, a width of 600 gives 50 bars before zooming and 41 after, with axisSpace
            // going from 12 to 14.4.
            int formerVisibleNum = VisibleRecordNum;

            //放大效果为gridColumn的宽度乘以1.2倍
            axisSpace *= 1.2f;

            int latterVisibleNum = VisibleRecordNum;


            // Bars removed from view by this zoom step, 9 in the example above.
            int changeNum = formerVisibleNum - latterVisibleNum;

            // If there is still room for every bar after zooming, the indices are left unchanged;
            // only axisSpace has grown.
            if (kLines.Count < latterVisibleNum)//集合中的数据小于放大后的可视记录数
            {
                return; //不做任何改变
            }

            // Fewer bars than the old view held but at least as many as the new one: the window is
            // pinned to the end. For example, Count = 45 with 41 visible gives 5 through 45.
            if (kLines.Count < formerVisibleNum)//集合中的数据大于放大前的可视记录数小于放大后的可视记录数
            {
                lastVisibleRecordIndex = kLines.Count; //直接切换至全屏幕有数据状态
                firstVisibleRecordIndex = lastVisibleRecordIndex - latterVisibleNum + 1;
                return;
            }
            else
            {
                // A window already showing the newest bar stays pinned to the end. For example,
                // Count = 100 with 41 visible gives 60 through 100.
                if (kLines.Count == lastVisibleRecordIndex) //kLines中有比较多的数据，可视数据的最后一个为kLines.Count
                {
                    lastVisibleRecordIndex = kLines.Count; //直接切换至数据最后状态
                    firstVisibleRecordIndex = lastVisibleRecordIndex - latterVisibleNum + 1;
                    return;
                }
                else
                {
                    // Otherwise the window shrinks evenly from both sides, by integer division.
                    // With changeNum = 9, first moves forward 4 and last is set so that the window
                    // spans exactly 41 bars.
                    firstVisibleRecordIndex = firstVisibleRecordIndex + changeNum / 2;
                    lastVisibleRecordIndex = firstVisibleRecordIndex + latterVisibleNum - 1;
                }
            }
        }

        /// <summary>
        /// 缩小K线图
        /// </summary>
        private void ZoomOut()
        {
            // Nothing to do when every bar is already on screen. Returning here also leaves
            // axisSpace unchanged.
            if (1 == firstVisibleRecordIndex && lastVisibleRecordIndex == kLines.Count)
            {
                return;
            }

            int formerVisibleNum = VisibleRecordNum;

            //缩小效果为gridColumn的宽度除以1.2倍
            axisSpace /= 1.2f;
            // Dividing axisSpace by 1.2 lets more bars fit. For example, a width of 600 goes from
            // 50 bars at axisSpace 12 to 60 bars at 10, so changeNum is 10.
            int latterVisibleNum = VisibleRecordNum;
                int changeNum = latterVisibleNum - formerVisibleNum;
                // If the widened view can hold every bar, the window becomes the full range 1
                // through kLines.Count.
                if (latterVisibleNum >= kLines.Count)//如果当前切换后的数量大于等于集合总的数量直接实现全屏
                {
                    firstVisibleRecordIndex = 1;
                    lastVisibleRecordIndex = kLines.Count;
                    return;
                }
                else
                {
                    if (lastVisibleRecordIndex == kLines.Count)//可视数据的最后一个为集合总的数量
                    {
                        lastVisibleRecordIndex = kLines.Count;
                        // The window is pinned to the newest bar, so only its start moves back.
                        // For example, first = 51 with changeNum = 10 gives 42. A negative result
                        // is replaced by 0.
                        if (firstVisibleRecordIndex - changeNum + 1 >= 0)
                        {
                            firstVisibleRecordIndex = firstVisibleRecordIndex - changeNum + 1;
                        }
                        else
                        {
                            firstVisibleRecordIndex = 0;
                        }
                        return;
                    }
                    else
                    {
                        // Otherwise the window widens on both sides by half of changeNum each. The
                        // cases below clamp whichever end would leave the range 1 through
                        // kLines.Count.
                        int tVisibleFirst = firstVisibleRecordIndex - changeNum / 2;
                        int tVisibleLast = lastVisibleRecordIndex + changeNum / 2;
                        // Both ends would overflow, so the whole series is shown.
                        if (tVisibleFirst < 1 && tVisibleLast > kLines.Count)
                        {
                            firstVisibleRecordIndex = 1;
                            lastVisibleRecordIndex = kLines.Count;
                            return;
                        }
                        else if (tVisibleFirst < 1)
                        {
                            // The start hit index 1, so the full changeNum is added to the end
                            // instead, capped at kLines.Count.
                            firstVisibleRecordIndex = 1;
                            lastVisibleRecordIndex = lastVisibleRecordIndex + changeNum;
                            if (lastVisibleRecordIndex > kLines.Count)
                            {
                                lastVisibleRecordIndex = kLines.Count;
                                return;
                            }
                        }
                        else if (tVisibleLast > kLines.Count)
                        {
                            // The end hit kLines.Count, so the full changeNum is taken from the
                            // start instead, floored at 1.
                            lastVisibleRecordIndex = kLines.Count;
                            firstVisibleRecordIndex = firstVisibleRecordIndex - changeNum;
                            if (firstVisibleRecordIndex < 1)
                            {
                                firstVisibleRecordIndex = 1;
                                return;
                            }
                        }
                        else
                        {
                            // Both widened ends fit, so they are taken as they are. For example,
                            // 30 through 79 widened by 5 on each side becomes 25 through 84.
                            firstVisibleRecordIndex = tVisibleFirst;
                            lastVisibleRecordIndex = tVisibleLast;
                        }
                    }
                }
        }
        #endregion
        #region 指标菜单栏按钮点击处理
        /// <summary>
        /// 指标菜单面板鼠标点击处理
        /// </summary>
        /// <param name="clickPoint">鼠标点击坐标</param>
        private void OnMouseClickIndicatorMenuPanel(Point clickPoint)
        {
            //鼠标有没有点击在面板所有按钮上
            for (int i = 0; i < indicatorPanelButtons.Count; i++)
            {
                UseButton useButton = indicatorPanelButtons[i];
                // Every button is tested. The loop does not stop after a hit, and the menu item
                // loop below still runs for the same click.
                if (useButton.LocationRegion.IsVisible(clickPoint))
                {
                    // Arrow buttons page the menu strip by one item, and any other button opens a
                    // new indicator settings form.
                    if (useButton is ArrowButton)
                    {
                        ArrowButton arrowButton = useButton as ArrowButton;
                        if (arrowButton.IsLeft)
                        {
                            // Left arrow: the first visible menu item index moves back by one,
                            // stopping at 0.
                            firstVisibleMenuItemIndex = firstVisibleMenuItemIndex - 1 >= 0 ? firstVisibleMenuItemIndex - 1 : 0;
                        }
                        else
                        {
                            // Right arrow: the index moves forward by one, stopping at the last
                            // item, indicatorMenuItems.Count - 1.
                            firstVisibleMenuItemIndex = firstVisibleMenuItemIndex + 1 < indicatorMenuItems.Count ? firstVisibleMenuItemIndex + 1 : indicatorMenuItems.Count - 1;
                        }
                        DrawKLineChart();
                    }
                    else
                    {
                        indicatorSForm = new NewIndicatorSetForm();
                        indicatorSForm.Show();
                    }
                }   
            }


            //鼠标有没有点击在所有菜单项上
            foreach (UseMenuItem menuItem in indicatorMenuItems)
            {
                // A click on the item that is already selected is ignored, because its MenuItemID
                // equals selectedMenuItemID.
                if (menuItem.LocationRegion.IsVisible(clickPoint) && menuItem.MenuItemID != selectedMenuItemID)
                {
                    // An indicator that already has a chart panel under the item's name cannot be
                    // opened a second time. The user is told, and the method returns without
                    // changing the selection.
                    if (chartPanels.ContainsKey(menuItem.MenuItemName))
                    {
                        System.Windows.Forms.MessageBox.Show("该指标已显示", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    #region 切换被选中菜单条目
                    // The previous selection is cleared by using selectedMenuItemID as an index
                    // into indicatorMenuItems, then the clicked item is marked selected and its ID
                    // is stored.
                    indicatorMenuItems[selectedMenuItemID].IsSelected = false;
                    menuItem.IsSelected = true;
                    selectedMenuItemID = menuItem.MenuItemID;
                    #endregion

                    // Replaces the panel for currentIndicatorName with the clicked item's root
                    // indicator, then redraws the menu so the new selection shows. The break stops
                    // after the first matching item.
                    ChangeIndicatorPanel(currentIndicatorName, menuItem.RootMenuName); //更换指标图

                    DrawIndicatorMenuPanel();

                    break;
                }
            }
        }

        #endregion

        #region 计算指标算法
        /// <summary>
        /// 成交量算法公式
        /// </summary>
        /// <param name="sourceKLines">成交量指标输入值，即K线数据集合(K线的成交量用于计算)</param>
        /// <param name="firstPeriod">指标时间周期</param>
        /// <param name="secondPeriod">指标时间周期</param>
        /// <param name="thirdPeriod">指标时间周期</param>
        private List<decimal>[] CalculateVolume(List<Kline> sourceKLines, int firstPeriod, int secondPeriod, int thirdPeriod)
        {
            // Returns null rather than empty lists when there is no data, so callers need to check
            // for null.
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            List<decimal> volumes = new List<decimal>();    //成交量数据
            List<decimal> firstMA = new List<decimal>();    //第一条成交量平均线数据
            List<decimal> secondMA = new List<decimal>();   //第二条成交量平均线数据
            List<decimal> thirdMA = new List<decimal>();    //第三条成交量平均线数据
            // Three running window sums are kept so that each average is computed without
            // re-summing its whole window.
            decimal first = 0;
            decimal second = 0;
            decimal third = 0;
            for (int i = 0; i < sourceKLines.Count; i++)
            {
                volumes.Add(sourceKLines[i].TotalVolume);
                first += sourceKLines[i].TotalVolume;
                second += sourceKLines[i].TotalVolume;
                third += sourceKLines[i].TotalVolume;
                // Positions before a window is full get -1 as a placeholder. Once full, the
                // average is recorded and the oldest volume is dropped from the sum. For example,
                // with period 5, index 4 averages bars 0 through 4 and then subtracts bar 0.
                if (i < firstPeriod - 1)
                {
                    firstMA.Add(-1);
                }
                else
                {
                    firstMA.Add(first / firstPeriod);
                    first -= sourceKLines[i - firstPeriod + 1].TotalVolume;
                }
                if (i < secondPeriod - 1)
                {
                    secondMA.Add(-1);
                }
                else
                {
                    secondMA.Add(second / secondPeriod);
                    second -= sourceKLines[i - secondPeriod + 1].TotalVolume;
                }
                if (i < thirdPeriod - 1)
                {
                    thirdMA.Add(-1);
                }
                else
                {
                    thirdMA.Add(third / thirdPeriod);
                    third -= sourceKLines[i - thirdPeriod + 1].TotalVolume;
                }
            }

            // The result order is the raw volumes, then the first, second and third averages. Each
            // list has one entry per input bar.
            List<decimal>[] results = { volumes, firstMA, secondMA, thirdMA };

            return results;
        }


        /// <summary>
        /// 平滑移动平均线指标算法公式
        /// </summary>
        /// <param name="targetIndicator">成交量指标输入值数据,短期EXP(开盘价),长期EXP</param>
        /// <param name="period">时间周期</param>
        private List<decimal> CalculateSimpleMovingAverage(List<decimal> targetIndicator, int period)
        {
            // Returns null for null or empty input.
            if (targetIndicator == null || targetIndicator.Count == 0)
            {
                return null;
            }

            decimal total = 0; //累加变量，某些区段中targetIndicator的值相加
            List<decimal> results = new List<decimal>();
            for (int i = 0; i < targetIndicator.Count; i++)
            {
                total += targetIndicator[i];
                // Same sliding-sum method as CalculateVolume. For example, inputs 2, 4, 6 with
                // period 2 give -1, 3, 5: the sum 6 is divided by 2, then 2 is subtracted, then 6
                // is added and 10 / 2 = 5.
                if (i < period - 1)
                {
                    results.Add(-1);
                }
                else
                {
                    results.Add(total / period);
                    total -= targetIndicator[i - period + 1];
                }
            }

            return results;
        }


        /// <summary>
        /// MACD指标算法公式
        /// </summary>
        /// <param name="sourceKLines">输入值，即K线数据集合之中的收盘价</param>
        /// <param name="shortPeriod">短期EXP</param>
        /// <param name="longPeriod">长期EXP</param>
        /// <param name="period">DIF平滑移动平均线DEA，一般为9日</param>
        private List<decimal>[] CalculateMACD(List<Kline> sourceKLines, int shortPeriod, int longPeriod, int period)
        {
            // Returns null for null or empty input.
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            decimal prevEXPShortClose;   //上一次短期收盘指数平滑值
            decimal prevEXPLongClose;    //上一次长期收盘指数平滑值
            decimal prevDIF;             //上一次指标DIF平滑移动平均值
            decimal currentEXPShortClose;//当前短期收盘指数平滑值
            decimal currentEXPLongClose; //当前长期收盘指数平滑值
            decimal currentDIF;          //当前指标DIF的值
            decimal currentDEA;          //当前指标DEA的值
            decimal currentMACDBar;      //当前指标MACD的值
            // Standard exponential smoothing factor 2 / (n + 1). For example, shortPeriod 12 gives
            // 2/13, longPeriod 26 gives 2/27, and period 9 gives 0.2 for mA.
            decimal mS = new decimal(2) / Convert.ToDecimal(shortPeriod + 1); //短期指数平滑移动平均值的用法
            decimal mL = new decimal(2) / Convert.ToDecimal(longPeriod + 1);  //长期指数平滑移动平均值的用法
            decimal mA = new decimal(2) / Convert.ToDecimal(1 + period);     //移动平均线用法
            // Both averages start from the first close, so index 0 produces DIF, DEA and bar
            // values of 0, and the loop begins at 1.
            prevEXPShortClose = sourceKLines[0].ClosePrice;
            prevEXPLongClose = sourceKLines[0].ClosePrice;
            prevDIF = 0;
            List<decimal> difValues = new List<decimal>();     //DIF指标值
            List<decimal> deaValues = new List<decimal>();     //DEA指标值
            List<decimal> macdValues = new List<decimal>();     //MACD指标值
            difValues.Add(0);
            deaValues.Add(0);
            macdValues.Add(0);
            for (int i = 1; i < sourceKLines.Count; i++)
            {
                currentEXPShortClose = mS * sourceKLines[i].ClosePrice + (1 - mS) * prevEXPShortClose;
                currentEXPLongClose = mL * sourceKLines[i].ClosePrice + (1 - mL) * prevEXPLongClose;
                currentDIF = currentEXPShortClose - currentEXPLongClose;
                difValues.Add(currentDIF);
                prevEXPShortClose = currentEXPShortClose;
                prevEXPLongClose = currentEXPLongClose;
                // DEA is the exponential average of DIF. Despite its name, prevDIF holds the
                // previous DEA, and it starts at 0.
                currentDEA = difValues[i] * mA + (1 - mA) * prevDIF;
                deaValues.Add(currentDEA);
                prevDIF = currentDEA;
                // The histogram bar is twice the gap between DIF and DEA. For example, DIF 0.5 and
                // DEA 0.3 give 0.4.
                currentMACDBar = 2 * (difValues[i] - deaValues[i]);
                macdValues.Add(currentMACDBar);
            }

            List<decimal>[] results = { difValues, deaValues, macdValues };

            return results;
        }

        /// <summary>
        /// KDJ指标算法公式
        /// </summary>
        /// <param name="sourceKLines">输入值，即K线数据集合</param>
        /// <param name="rsvPeriod">RSV周期天数</param>
        /// <param name="dPeriod">K指标周期天数</param>
        /// <param name="jPeriod">D指标周期天数</param>
        private List<decimal>[] CalculateKDJ(List<Kline> sourceKLines, int rsvPeriod, int dPeriod, int jPeriod)
        {
            // Returns null for null or empty input.
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            decimal currentRSV;//当前未成熟随机值
            decimal currentK;  //当前K指标的值
            decimal currentD;  //当前D指标的值
            decimal currentJ;  //当前J指标的值
            // Seeded from bar 0. During the first rsvPeriod bars the lowest and highest values
            // grow to cover every bar seen so far.
            decimal lowestPrice = sourceKLines[0].LowPrice;     //rsvPeriod周期内最低价
            decimal highestPrice = sourceKLines[0].HighPrice;   //rsvPeriod周期内最高价
            // Weights for the smoothing steps. For example, dPeriod 3 and jPeriod 3 give 2/3 for
            // the previous value and 1/3 for the new one.
            decimal rsvMA = Convert.ToDecimal(dPeriod - 1) / dPeriod;
            decimal kdMA = 1 / Convert.ToDecimal(jPeriod);
            List<decimal> rsvValues = new List<decimal>();     //RSV指标值
            List<decimal> kValues = new List<decimal>();       //K指标值
            List<decimal> dValues = new List<decimal>();       //D指标值
            List<decimal> jValues = new List<decimal>();       //J指标值
            for (int i = 0; i < sourceKLines.Count; i++)
            {
                // For the first rsvPeriod bars the low/high window runs from bar 0. After that,
                // the last rsvPeriod bars are rescanned for each bar.
                if (i < rsvPeriod)
                {
                    lowestPrice = lowestPrice <= sourceKLines[i].LowPrice ? lowestPrice : sourceKLines[i].LowPrice;
                    highestPrice = highestPrice >= sourceKLines[i].HighPrice ? highestPrice : sourceKLines[i].HighPrice;
                    // A flat range would divide by zero, so the previous RSV is repeated, or 0 is
                    // used at bar 0.
                    if (highestPrice == lowestPrice)
                    {
                        if (i == 0)
                        {
                            currentRSV = 0;
                        }
                        else
                        {
                            currentRSV = rsvValues[i - 1];
                        }
                    }
                    else
                    {
                        // RSV shows where the close sits in the range, as a percentage. For
                        // example, close 12, low 10 and high 15 give (12 - 10) / 5 * 100 = 40.
                        currentRSV = (sourceKLines[i].ClosePrice - lowestPrice) / (highestPrice - lowestPrice) * 100;
                    }
                }
                else
                {
                    // The window covers bars i - rsvPeriod + 1 through i, which is exactly
                    // rsvPeriod bars, rescanned on every step.
                    lowestPrice = sourceKLines[i - rsvPeriod + 1].LowPrice;
                    highestPrice = sourceKLines[i - rsvPeriod + 1].HighPrice;
                    for (int j = i - rsvPeriod + 1; j <= i; j++)
                    {
                        lowestPrice = lowestPrice <= sourceKLines[j].LowPrice ? lowestPrice : sourceKLines[j].LowPrice;
                        highestPrice = highestPrice >= sourceKLines[j].HighPrice ? highestPrice : sourceKLines[j].HighPrice;
                    }
                    if (highestPrice == lowestPrice)
                    {
                        currentRSV = rsvValues[i - 1];
                    }
                    else
                    {
                        currentRSV = (sourceKLines[i].ClosePrice - lowestPrice) / (highestPrice - lowestPrice) * 100;
                    }
                }
                rsvValues.Add(currentRSV);
                // K and D both start at the first RSV, clamped to the range 0 to 100.
                if (i == 0)
                {
                    if (rsvValues[0] < 0)
                    {
                        kValues.Add(0);
                        dValues.Add(0);

                    }
                    else if (rsvValues[0] > 100)
                    {
                        kValues.Add(100);
                        dValues.Add(100);
                    }
                    else
                    {
                        kValues.Add(rsvValues[0]);
                        dValues.Add(rsvValues[0]);
                    }
                }
                else
                {
                    // K blends the previous K with the new RSV and is clamped to 0 to 100. D then
                    // blends the previous D with this K the same way. For example, previous K 60
                    // and RSV 90 give 2/3 * 60 + 1/3 * 90 = 70.
                    currentK = rsvMA * kValues[i - 1] + kdMA * rsvValues[i];
                    if (currentK < 0)
                    {
                        kValues.Add(0);
                    }
                    else if (currentK > 100)
                    {
                        kValues.Add(100);
                    }
                    else
                    {
                        kValues.Add(currentK);
                    }
                    currentD = rsvMA * dValues[i - 1] + kdMA * kValues[i];
                    if (currentD < 0)
                    {
                        dValues.Add(0);
                    }
                    else if (currentD > 100)
                    {
                        dValues.Add(100);
                    }
                    else
                    {
                        dValues.Add(currentD);
                    }
                }
                // J is not clamped and can go below 0 or above 100. For example, K 70 and D 50
                // give 110.
                currentJ = 3 * kValues[i] - 2 * dValues[i];
                jValues.Add(currentJ);
            }

            // Only K, D and J are returned; the RSV values are kept only for the calculation.
            List<decimal>[] results = { kValues, dValues, jValues };

            return results;
        }

        /// <summary>
        /// DMA指标算法公式
        /// </summary>
        /// <param name="sourceKLines">输入值，即K线数据集合之中的收盘价</param>
        /// <param name="shortPeriod">短期N1</param>
        /// <param name="longPeriod">长期N2</param>
        /// <param name="period">移动平均线长度M</param>
        private List<decimal>[] CalculateDMA(List<Kline> sourceKLines, int shortPeriod, int longPeriod, int period)
        {
            // Returns null for null or empty input.
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            decimal shortSum = 0;   //DIF的short周期内收盘价总和
            decimal longSum = 0;    //DIF的long周期内收盘价总和
            decimal difSum = 0;     //DDD的period周期内DIF总和
            decimal currentShortMA; //当前shortPeriod移动平均线
            decimal currentLongMA;  //当前longPeriod移动平均线
            decimal currentDIF;     //当前DIF周期
            decimal currentDDD;     //当前DDD周期
            // DDD averaging counts from index longPeriod - 1, the first bar where DIF can have a
            // real value.
            int index = longPeriod - 1;
            List<decimal> maShortValues = new List<decimal>();    //短期移动平均线集合
            List<decimal> maLongValues = new List<decimal>();     //长期移动平均线集合
            List<decimal> difValues = new List<decimal>();        //DIF指标值
            List<decimal> dddValues = new List<decimal>();       //DDD指标值
            for (int i = 0; i < sourceKLines.Count; i++)
            {
                // Until the short window fills, both sums collect closes and every output gets -1
                // as a placeholder.
                if (i < shortPeriod - 1)
                {
                    shortSum += sourceKLines[i].ClosePrice;
                    longSum += sourceKLines[i].ClosePrice;
                    maShortValues.Add(-1);
                    maLongValues.Add(-1);
                    difValues.Add(-1);
                }
                else
                {
                    shortSum += sourceKLines[i].ClosePrice;
                    maShortValues.Add(shortSum / shortPeriod);
                    shortSum -= sourceKLines[i - shortPeriod + 1].ClosePrice;
                    // The short average runs from here on. The long sum keeps collecting, and DIF
                    // stays -1 until the long window fills at index longPeriod - 1.
                    if (i < longPeriod - 1)
                    {
                        longSum += sourceKLines[i].ClosePrice;
                        maLongValues.Add(-1);
                        difValues.Add(-1);
                    }
                    else
                    {
                        longSum += sourceKLines[i].ClosePrice;
                        maLongValues.Add(longSum / longPeriod);
                        longSum -= sourceKLines[i - longPeriod + 1].ClosePrice;
                        difValues.Add(maShortValues[i] - maLongValues[i]);
                    }
                }

                // A DIF of -1 marks a bar without a value, so no DDD is produced for it and it is
                // not added to difSum.
                if (-1 == difValues[i])
                {
                    dddValues.Add(-1);
                }
                else if (index + period - 1 > i)
                {
                    difSum += difValues[i];
                    dddValues.Add(-1);
                }
                else
                {
                    // DDD is the sliding average of the last period DIF values. It first appears
                    // at index longPeriod + period - 2; for example, longPeriod 50 and period 10
                    // give index 58, which averages DIF values 49 through 58.
                    difSum += difValues[i];
                    dddValues.Add(difSum / period);
                    difSum -= difValues[i - period + 1];
                }
            }

            // Only DIF and DDD are returned. The two moving-average lists are kept only for the
            // calculation.
            List<decimal>[] results = { difValues, dddValues };

            return results;
        }

        #endregion
    }
}
