/*
 * Manages a K-line chart on top of QuoteChart. It clears the data and panel collections, works out
 * the one-based window of visible records from the K-line count, builds the right-click menu, and
 * computes visible extremes for each series and Y-axis limits for the panels.
 * firstVisibleRecordIndex and lastVisibleRecordIndex are shared state: InitFirstAndLastRecordIndex
 * and ResetChart write them, and both SetVisiblePanelMaxAndMin overloads read them as the visible
 * window and return early while either is 0. The menu handlers read isSuperposedState, the
 * coordinate flags and PanelProportion to decide whether to call CoordinateChanged or
 * PanelProportionChanged. While a stock is superposed, the scaling code turns candlestick and
 * KLine trend-line prices into fractions of a base open price, so panel limits are relative values
 * rather than prices.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 第三期  =======新===== 页面
    /// K线图控件
    /// </summary>
    public partial class NewKLineChart : QuoteChart
    {
        //以下字段为拖动K线图，记录拖动的原始位置、和当前位置
        private bool isMouseDown;
        //记录鼠标按下时的点坐标
        private Point mouseDownPoint;
        private bool isDrag;
        /// <summary>
        /// Holds the panel group whose elements shrank because a small window was resized or
        /// renamed.
        /// </summary>
        private ChartPanel resizeChartPanel;//因为小窗口大小变化和改名而减小的图元的图元组

        /// <summary>
        /// 设置或获取图表是否采用美国线
        /// </summary>
        private bool isAmericanKLine = false;
        /// <summary>
        /// 设置或获取图表是否是收盘价线
        /// </summary>
        private bool isClosePriceLine = false;
        /// <summary>
        /// 设置或获取图表的坐标是不是百分比坐标
        /// </summary>
        private bool isPercentageCoordinate = false;
        /// <summary>
        /// 设置或获取图表的坐标是不是对数坐标
        /// </summary>
        private bool isLogCoordinate = false;
        /// <summary>
        /// 记录图表中可见部分的第一条记录的序号
        /// </summary>
        private int firstVisibleRecordIndex;
        /// <summary>
        ///　记录一个KLineChart控件当前所显示的最后一条记录的序号
        /// </summary>
        private int lastVisibleRecordIndex;
        /// <summary>
        ///　记录控件当前显示在上方的那个菜单项的序号，用以在控件刷新的时候让上方的菜单正确显示
        /// </summary>
        private int firstVisibleMenuItemIndex;


        //以下是各个菜单栏的窗口引用
        private NewAdjustParameterForm adjustPForm;
        private NewIndicatorIntroductionForm indicatorIForm;
        private NewIndicatorSetForm indicatorSForm;
        private NewHistoryTimeSharingForm historyTSForm;
        /// <summary>
        /// superposedSForm is read by the ordinary and percentage coordinate handlers through its
        /// LogCheckBox whenever isSuperposedState is true, so it must be assigned before either of
        /// those items is clicked in superposed state.
        /// </summary>
        private NewSuperposedStockForm superposedSForm;
        /// <summary>
        /// 标明当前K线窗口是否处于叠加股票状态
        /// </summary>
        private bool isSuperposedState = false;

        private IContainer components;

        #region <<设置鼠标位置函数>>
        /// <summary>
        ///　系统函数，用于重置鼠标的位置信息
        /// </summary>
        /// <param name="x">鼠标位置横坐标</param>
        /// <param name="y">鼠标位置纵坐标</param>
        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        public static extern int SetCursorPos(int x, int y);
        #endregion

        /// <summary>
        /// 清空数据方法
        /// </summary>
        private void ResetChart()
        {
            // The lists are emptied in place rather than replaced, so each of these fields must
            // already hold an instance when ResetChart runs. A null list here throws
            // NullReferenceException before any later field is reset.
            kLines.Clear();
            times.Clear();
            closePrices.Clear();
            tradeVolumes.Clear();
            // currentVolume is zeroed together with the lists so that no running volume survives
            // the reset.
            currentVolume = 0;
            // 12 is the axis spacing restored on every reset.
            axisSpace = (float)12.0;
            // Setting both indexes to 0 puts the chart into its no-data state. Both
            // SetVisiblePanelMaxAndMin overloads return early on 0 until
            // InitFirstAndLastRecordIndex runs again on new data.
            firstVisibleRecordIndex = 0;
            lastVisibleRecordIndex = 0;
            // Both panel collections are emptied as well, so after a reset the scaling loops have
            // no panels to visit. Panels have to be added again before any Y limits can be
            // computed.
            chartPanels.Clear();
            aidedChartPanels.Clear();
        }

        /// <summary>
        /// 设置控件的第一条记录的序号和最后一条记录的序号
        /// </summary>
        private void InitFirstAndLastRecordIndex()
        {
            // A null kLines leaves both indexes unchanged.
            if (kLines == null)
                return;

            //如果K线数据项为零，就把第一条记录序号和最后一条记录序号设为零
            if (kLines.Count == 0)
            {
                // 0 is the no-data marker that both scaling overloads test. It is never a valid
                // record number, because records are numbered from 1.
                firstVisibleRecordIndex = 0;
                lastVisibleRecordIndex = 0;
            }
            else if (kLines.Count < this.VisibleRecordNum)//如果K线数据项的个数小于一个控件能看到的最大记录数，就把第一条记录的序号设为1，最后一条记录设为记录的个数
            {
                // With fewer records than slots the window starts at the first record. For
                // example, 25 records and 60 slots give the range 1..25, leaving 35 slots empty.
                firstVisibleRecordIndex = 1;
                lastVisibleRecordIndex = kLines.Count;
            }
            else//否则把最后一条记录的序号设为记录的个数；第一条记录变成最后一个记录数减最大记录数后加一
            {
                // At the boundary, where Count equals VisibleRecordNum, this branch gives Count -
                // Count + 1 = 1 as the first index, the same window the branch above would give
                // for one record less.
                lastVisibleRecordIndex = kLines.Count;
                // Otherwise the window holds exactly VisibleRecordNum records ending at the last
                // one. For example, 200 records and 60 slots give 141..200. The < 0 test cannot be
                // true here because Count >= VisibleRecordNum, so the +1 branch is the one taken.
                firstVisibleRecordIndex = lastVisibleRecordIndex - this.VisibleRecordNum < 0 ? 1 : lastVisibleRecordIndex - this.VisibleRecordNum + 1;
            }
        }
        
        /// <summary>
        /// 初始化右键菜单
        /// </summary>
        private void InitContextMenuStrip()
        {
            //添加  加入自选股菜单项
            ToolStripMenuItem lineContentMenuItem = new ToolStripMenuItem();
            lineContentMenuItem.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
            });
            // Items are added straight to this.ContextMenuStrip, so the strip must exist before
            // this method is called. Each call appends a new set of items, so the method runs once
            // per strip.
            this.ContextMenuStrip.Items.Add(lineContentMenuItem);

            //添加 分析周期菜单项
            ToolStripMenuItem timePeriodTSMI = new ToolStripMenuItem();
            // The analysis period submenu gets seven items, from 5 minutes through month. Each
            // item's handler assigns one DataType value and then calls KColumnChart_WebNewEvent.
            timePeriodTSMI.Text = "分析周期";
            //添加 分析周期菜单中的5分钟菜单项
            ToolStripMenuItem fiveMinuterTSMI = new ToolStripMenuItem();
            fiveMinuterTSMI.Text = "5分钟";
            // DataType is assigned before KColumnChart_WebNewEvent is called in every period
            // handler, so the call runs with the newly chosen period already in place.
            fiveMinuterTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                //在此，要特别注意DataType和DataArrangeRule之间的关系
                this.DataType = DataType.FivuMinute;
                KColumnChart_WebNewEvent();
            });
            timePeriodTSMI.DropDownItems.Add(fiveMinuterTSMI);
            //添加 分析周期菜单中的15分钟菜单项
            ToolStripMenuItem fifteenMinuterMenuItem;
            fifteenMinuterMenuItem = new ToolStripMenuItem();
            fifteenMinuterMenuItem.Text = "15分钟";
            // Same pattern as the 5-minute item, with FifteenMinute as the period. Declaring the
            // variable on a separate line has no effect on how the item behaves.
            fifteenMinuterMenuItem.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                //在此，要特别注意DataType和DataArrangeRule之间的关系
                this.DataType = DataType.FifteenMinute;
                KColumnChart_WebNewEvent();
            });
            timePeriodTSMI.DropDownItems.Add(fifteenMinuterMenuItem);
            //添加 分析周期菜单中的30分钟菜单项
            ToolStripMenuItem thirtyMinuterTSMI = new ToolStripMenuItem();
            thirtyMinuterTSMI.Text = "30分钟";
            thirtyMinuterTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                //在此，要特别注意DataType和DataArrangeRule之间的关系
                this.DataType = DataType.ThirtyMinute;
                KColumnChart_WebNewEvent();
            });
            timePeriodTSMI.DropDownItems.Add(thirtyMinuterTSMI);
            //添加 分析周期菜单中的60分钟菜单项
            ToolStripMenuItem sixtyMinuterTSMI = new ToolStripMenuItem();
            sixtyMinuterTSMI.Text = "60分钟";
            sixtyMinuterTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                //在此，要特别注意DataType和DataArrangeRule之间的关系
                this.DataType = DataType.SixtyMinute;
                KColumnChart_WebNewEvent();
            });
            timePeriodTSMI.DropDownItems.Add(sixtyMinuterTSMI);
            //添加 分析周期菜单中的日菜单下拉菜单项
            ToolStripMenuItem dayTSMI = new ToolStripMenuItem();
            dayTSMI.Text = "日";
            // Day is checked by default, as the initial period.
            dayTSMI.Checked = true;
            // Day is the period handler that sets OneDayK, the period that matches the item
            // checked by default.
            dayTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                //在此，要特别注意DataType和DataArrangeRule之间的关系
                this.DataType = DataType.OneDayK;
                KColumnChart_WebNewEvent();
            });
            timePeriodTSMI.DropDownItems.Add(dayTSMI);
            //添加 分析周期菜单中的周菜单下拉菜单项
            ToolStripMenuItem weekTSMI = new ToolStripMenuItem();
            weekTSMI.Text = "周";
            weekTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                //在此，要特别注意DataType和DataArrangeRule之间的关系
                this.DataType = DataType.OneWeekK;
                KColumnChart_WebNewEvent();
            });
            timePeriodTSMI.DropDownItems.Add(weekTSMI);
            //添加 分析周期菜单中的月菜单下拉菜单项
            ToolStripMenuItem monthTSMI = new ToolStripMenuItem();
            monthTSMI.Text = "月";
            monthTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                //在此，要特别注意DataType和DataArrangeRule之间的关系
                this.DataType = DataType.OneMonthK;
                KColumnChart_WebNewEvent();
            });
            timePeriodTSMI.DropDownItems.Add(monthTSMI);
            // ContextMenuStrip shows items in the order they are added, so the period submenu
            // appears directly after the first item added above.
            this.ContextMenuStrip.Items.Add(timePeriodTSMI);

            //添加 指标调参菜单项
            ToolStripMenuItem indexAdjustContext = new ToolStripMenuItem();
            indexAdjustContext.Text = "调整指标参数";
            // The anonymous wrapper forwards the clicked item as sender and the click EventArgs
            // unchanged to IndexAdjustContext_Click. The next three top-level items use the same
            // forwarding pattern.
            indexAdjustContext.Click += new EventHandler(delegate(System.Object o, System.EventArgs e){
                IndexAdjustContext_Click(o, e); });
            this.ContextMenuStrip.Items.Add(indexAdjustContext);

            //添加 删除指标菜单
            ToolStripMenuItem indexDeleteContext = new ToolStripMenuItem();
            indexDeleteContext.Text = "删除指标";
            // Clicks are forwarded unchanged to IndexDeleteContext_Click.
            indexDeleteContext.Click += new EventHandler(delegate(System.Object o, System.EventArgs e){
                IndexDeleteContext_Click(o, e); });
            this.ContextMenuStrip.Items.Add(indexDeleteContext);

            //添加 指标说明菜单项
            ToolStripMenuItem indicatorIntroduceControl = new ToolStripMenuItem();
            indicatorIntroduceControl.Text = "指标说明";
            // Clicks are forwarded unchanged to IndicatorIntroduceControl_Click.
            indicatorIntroduceControl.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                IndicatorIntroduceControl_Click(o, e); });
            this.ContextMenuStrip.Items.Add(indicatorIntroduceControl);

            //添加 叠加股票菜单项
            ToolStripMenuItem superposedStockContext = new ToolStripMenuItem();
            superposedStockContext.Text = "叠加股票";
            // Clicks are forwarded unchanged to SuperposedStockContext_Click.
            superposedStockContext.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                SuperposedStockContext_Click(o, e);
            });
            this.ContextMenuStrip.Items.Add(superposedStockContext);
            //添加 删除叠加菜单项
            ToolStripMenuItem deleteSuperposedStockContext = new ToolStripMenuItem();
            deleteSuperposedStockContext.Text = "删除叠加";
            // Clicks are forwarded unchanged to DeleteSuperposedStockContext_Click.
            deleteSuperposedStockContext.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                DeleteSuperposedStockContext_Click(o, e);
            });
            this.ContextMenuStrip.Items.Add(deleteSuperposedStockContext);

            //添加 坐标切换菜单项
            ToolStripMenuItem coordinateSwitchTSMI = new ToolStripMenuItem();
            // The coordinate submenu holds three items: ordinary, percentage and log. Only the
            // ordinary item's Checked state is set in this method, and the other two handlers
            // require it to be true before they request a change.
            coordinateSwitchTSMI.Text = "坐标切换";
            //添加现在的坐标类型
            ToolStripMenuItem ordinaryCoordinateTSMI = new ToolStripMenuItem();
            ordinaryCoordinateTSMI.Text = "普通坐标";
            // Ordinary coordinates are checked by default. The percentage and log handlers test
            // this item's Checked state before switching.
            ordinaryCoordinateTSMI.Checked = true;
            // The handlers close over the local variable ordinaryCoordinateTSMI. At click time
            // they read the live Checked state of that one menu item, not a value copied when the
            // menu was built.
            ordinaryCoordinateTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                // Switching back to ordinary coordinates happens only when percentage or log mode
                // is active. In superposed state, a checked log box on the superposed-stock form
                // also counts. Otherwise the click does nothing.
                if (isSuperposedState)
                {
                    // superposedSForm is reached only when neither of the first two conditions
                    // held. A click in superposed state with both flags false therefore always
                    // reads the form's LogCheckBox.
                    if (isPercentageCoordinate && ordinaryCoordinateTSMI.Checked)
                        this.CoordinateChanged(CoordinateType.OrdinaryShifting);
                    else if (isLogCoordinate && ordinaryCoordinateTSMI.Checked)
                        this.CoordinateChanged(CoordinateType.OrdinaryShifting);
                    else if (superposedSForm.LogCheckBox.Checked && ordinaryCoordinateTSMI.Checked)
                        this.CoordinateChanged(CoordinateType.OrdinaryShifting);
                    else
                        return;
                }
                else
                {
                    // Outside superposed state only the two flags are tested, so this branch never
                    // touches superposedSForm.
                    if (isPercentageCoordinate && ordinaryCoordinateTSMI.Checked)
                        this.CoordinateChanged(CoordinateType.OrdinaryShifting);
                    else if (isLogCoordinate && ordinaryCoordinateTSMI.Checked)
                        this.CoordinateChanged(CoordinateType.OrdinaryShifting);
                    else
                        return;
                }
            });
            coordinateSwitchTSMI.DropDownItems.Add(ordinaryCoordinateTSMI);
            ToolStripMenuItem percentCoordinateTSMI = new ToolStripMenuItem();
            percentCoordinateTSMI.Text = "百分比坐标";
            // The percentage item requests PercentageShifting only when percentage mode is not
            // already on, so a second click while it is active does nothing.
            percentCoordinateTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                if (isSuperposedState)
                {
                    // In superposed state, percentage coordinates are refused while the superposed
                    // form's log option is checked, so percentage and log are never requested
                    // together.
                    if (!isPercentageCoordinate && ordinaryCoordinateTSMI.Checked && !superposedSForm.LogCheckBox.Checked)
                        this.CoordinateChanged(CoordinateType.PercentageShifting);
                    else
                        return;
                }
                else
                {
                    // Outside superposed state percentage mode needs only that it is not already
                    // active and that the ordinary item is checked. No other coordinate flag is
                    // tested in this branch.
                    if (!isPercentageCoordinate && ordinaryCoordinateTSMI.Checked)
                        this.CoordinateChanged(CoordinateType.PercentageShifting);
                    else
                        return;
                }
            });
            coordinateSwitchTSMI.DropDownItems.Add(percentCoordinateTSMI);
            ToolStripMenuItem logCoordinateTSMI = new ToolStripMenuItem();
            logCoordinateTSMI.Text = "对数坐标";
            logCoordinateTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                // Log coordinates are only requested from a non-log, non-percentage state, so the
                // two scales are never combined.
                if (!isLogCoordinate && ordinaryCoordinateTSMI.Checked && !isPercentageCoordinate)
                    this.CoordinateChanged(CoordinateType.LogShifting);
                else
                    return;
            });
            // The log handler does not branch on isSuperposedState, so it never reads
            // superposedSForm and behaves the same with or without a superposed stock.
            coordinateSwitchTSMI.DropDownItems.Add(logCoordinateTSMI);
            this.ContextMenuStrip.Items.Add(coordinateSwitchTSMI);

            //添加 多图组合菜单项，在多图组合菜单项下添加它的下拉菜单，从一图到六图
            ToolStripMenuItem multipleImagesTSMI = new ToolStripMenuItem();
            // The multi-chart submenu holds six items, one to six sub-charts. Every handler
            // returns at once while a stock is superposed, so the layout stays fixed in that
            // state.
            multipleImagesTSMI.Text = "多图组合";
            ToolStripMenuItem oneImageTSMI = new ToolStripMenuItem();
            oneImageTSMI.Text = "一图组合";
            oneImageTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                // The number of sub-charts cannot be changed while a stock is superposed.
                if (isSuperposedState)
                    return;
                else
                {
                    // PanelProportionChanged is only called when the layout actually differs. The
                    // number passed is the sub-chart count: 1 goes with HeavyQuadrant here,
                    // through 6 with SparseQuadrant.
                    if (!QuadrantType.HeavyQuadrant.Equals(this.PanelProportion))
                        this.PanelProportionChanged(1);
                }
            });
            multipleImagesTSMI.DropDownItems.Add(oneImageTSMI);
            ToolStripMenuItem twoImagesTSMI = new ToolStripMenuItem();
            twoImagesTSMI.Text = "二图组合";
            twoImagesTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                if (isSuperposedState)
                    return;
                else
                {
                    // Two sub-charts go with MediumQuadrant. A click when the layout already is
                    // MediumQuadrant does not call PanelProportionChanged.
                    if (!QuadrantType.MediumQuadrant.Equals(this.PanelProportion))
                        this.PanelProportionChanged(2);
                }
            });
            multipleImagesTSMI.DropDownItems.Add(twoImagesTSMI);
            ToolStripMenuItem threeImagesTSMI = new ToolStripMenuItem();
            threeImagesTSMI.Text = "三图组合";
            // Three sub-charts is the layout checked by default.
            threeImagesTSMI.Checked = true;
            // The default three-chart layout pairs with StandardQuadrant. Clicking it while that
            // layout is active changes nothing.
            threeImagesTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                if (isSuperposedState)
                    return;
                else
                {
                    if (!QuadrantType.StandardQuadrant.Equals(this.PanelProportion))
                        this.PanelProportionChanged(3);
                }
            });
            multipleImagesTSMI.DropDownItems.Add(threeImagesTSMI); 
            ToolStripMenuItem fourImagesTSMI = new ToolStripMenuItem();
            fourImagesTSMI.Text = "四图组合";
            fourImagesTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                if (isSuperposedState)
                    return;
                else
                {
                    // Four sub-charts pair with LightQuadrant.
                    if (!QuadrantType.LightQuadrant.Equals(this.PanelProportion))
                        this.PanelProportionChanged(4);
                }
            });
            multipleImagesTSMI.DropDownItems.Add(fourImagesTSMI);
            ToolStripMenuItem fiveImagesTSMI = new ToolStripMenuItem();
            fiveImagesTSMI.Text = "五图组合";
            fiveImagesTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                if (isSuperposedState)
                    return;
                else
                {
                    // Five sub-charts pair with MediumSparseQuadrant.
                    if (!QuadrantType.MediumSparseQuadrant.Equals(this.PanelProportion))
                        this.PanelProportionChanged(5);
                }
            });
            multipleImagesTSMI.DropDownItems.Add(fiveImagesTSMI);
            ToolStripMenuItem sixImagesTSMI = new ToolStripMenuItem();
            sixImagesTSMI.Text = "六图组合";
            sixImagesTSMI.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
                if (isSuperposedState)
                    return;
                else
                {
                    // Six sub-charts pair with SparseQuadrant, the last of the six layouts.
                    if (!QuadrantType.SparseQuadrant.Equals(this.PanelProportion))
                        this.PanelProportionChanged(6);
                }
            });
            multipleImagesTSMI.DropDownItems.Add(sixImagesTSMI);
            // The multi-chart submenu is added only after all six children exist, so it opens
            // fully populated.
            this.ContextMenuStrip.Items.Add(multipleImagesTSMI);

            //添加 复权菜单项，在复权菜单项下添加它的下拉菜单，从向前复权到除权
            ToolStripMenuItem fuQuanTSMI = new ToolStripMenuItem();
            fuQuanTSMI.Text = "复权";
            //添加 向前复权菜单项
            ToolStripMenuItem qianFuQuanItem = new ToolStripMenuItem();
            qianFuQuanItem.Text = "向前复权";
            qianFuQuanItem.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
            });
            fuQuanTSMI.DropDownItems.Add(qianFuQuanItem);
            //添加 向后复权菜单项
            ToolStripMenuItem houyFuQ = new ToolStripMenuItem();
            houyFuQ.Text = "向后复权";
            houyFuQ.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
            });
            fuQuanTSMI.DropDownItems.Add(houyFuQ);
            //添加 高级复权菜单项
            ToolStripMenuItem advFuQ = new ToolStripMenuItem();
            advFuQ.Text = "高级复权";
            advFuQ.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
            });
            fuQuanTSMI.DropDownItems.Add(advFuQ);
            //添加 除权菜单项
            ToolStripMenuItem chuqu = new ToolStripMenuItem();
            chuqu.Text = "除权";
            chuqu.Click += new EventHandler(delegate(System.Object o, System.EventArgs e)
            {
            });
            fuQuanTSMI.DropDownItems.Add(chuqu);
            // The adjustment submenu is added last, so it sits at the bottom of the strip with its
            // four items in the order they were created.
            this.ContextMenuStrip.Items.Add(fuQuanTSMI);
        }

        /// <summary>
        /// 设置可见记录的最大值的最小值
        /// </summary>
        private void SetVisiblePanelMaxAndMin()
        {
            // Scaling is skipped until the control has a drawing width and a visible range. Index
            // 0 means no records, because InitFirstAndLastRecordIndex only sets 0 when kLines is
            // empty.
            if (WorkSpaceWidth <= 0 || firstVisibleRecordIndex == 0 || lastVisibleRecordIndex == 0)
                return;

            // CodeType is formatted as uppercase hexadecimal so its first and last characters can
            // be tested when the Volume panel is scaled below.
            string stockType = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();

            // Each entry of chartPanels.Values is visited as the panel whose Y limits are being
            // computed. IndicatorMenu is skipped both here and in the inner loop, so it never
            // receives limits and its series are never scanned. With no panels the method does
            // nothing.
            foreach (ChartPanel panel in chartPanels.Values)
            {
                // Each panel starts with inverted extremes, so the first compared value always
                // replaces them. If nothing matches the panel, YMaxValue ends as decimal.MinValue
                // and YMinValue as decimal.MaxValue.
                decimal panelMinValue = decimal.MaxValue;
                decimal panelMaxValue = decimal.MinValue;
                    //首先循环整个图面，得到里面的所有子图元
                    if (!Equals(panel.PanelName, "IndicatorMenu"))
                    {
                        // Every panel is scanned for each outer panel. The series found are
                        // written back with their own visible extremes on every pass. The outer
                        // panel only collects values from series whose OriginalPanelName matches
                        // it, so a series contributes to the panel it came from even after being
                        // moved.
                        foreach (ChartPanel existPanel in chartPanels.Values)
                        {
                            // The inner loop walks the same collection again. With N non-menu
                            // panels, every series is scanned N times and its visible extremes are
                            // recomputed N times. The results are the same each time, because they
                            // depend only on the series and the visible window.
                            if (!Equals(existPanel.PanelName, "IndicatorMenu"))
                            {
                                //循环 所有Panel下的 CandleStick，开高低收
                                foreach (CandleStickSeries candleStickSeries in existPanel.CandleStickSeriesList)
                                {
                                    // Empty series are skipped and keep whatever visible values
                                    // they held before. A non-empty series is indexed up to slot
                                    // lastVisibleRecordIndex - 1, and that bound comes from
                                    // kLines.Count, so its point list must be at least as long as
                                    // kLines.
                                    if (candleStickSeries.CandleStickPoints.Count != 0)
                                    {
                                        //开高低收 子图元 循环在可视范围内 取得最大最小值
                                        decimal visibleMinValue = decimal.MaxValue;
                                        // These locals start inverted like the panel extremes. A
                                        // window in which no point is used leaves VisibleMaxValue
                                        // at decimal.MinValue and VisibleMinValue at
                                        // decimal.MaxValue.
                                        decimal visibleMaxValue = decimal.MinValue;
                                        // -1 means no record in the range set a new extreme. This
                                        // stays -1 when every visible superposed slot is null.
                                        int indexOfMax = -1;
                                        // indexOfMax and indexOfMin use the same zero-based
                                        // numbering as i, so slot 0 stands for record 1.
                                        int indexOfMin = -1;
                                        // FirstVisibleNotNullRecord is reset to the first visible
                                        // slot (zero-based) on every pass. The loop below then
                                        // moves it to the first non-null superposed point, and the
                                        // open price at that slot is used as the base of the
                                        // percentage scale.
                                        candleStickSeries.FirstVisibleNotNullRecord = firstVisibleRecordIndex - 1;//把第一条有数据记录的序号赋成第一个显示的记录
                                        // Record indexes are one-based, so the visible range maps
                                        // to list slots firstVisibleRecordIndex-1 up to
                                        // lastVisibleRecordIndex-1. For example, records 1..60 are
                                        // slots 0..59.
                                        for (int i = firstVisibleRecordIndex - 1; i < lastVisibleRecordIndex; i++)
                                        {
                                            //加入叠加股票
                                            if (isSuperposedState)
                                            {
                                                //把第一个有数据记录赋给CandleStickSeries
                                                if (candleStickSeries.IsSuperposed && candleStickSeries.CandleStickPoints[i] != null && candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord] == null)
                                                    candleStickSeries.FirstVisibleNotNullRecord = i;
                                                //如果 不是叠加数据 或 叠加数据的当前记录不为空
                                                if (!candleStickSeries.IsSuperposed || (candleStickSeries.IsSuperposed && candleStickSeries.CandleStickPoints[i] != null))
                                                {
                                                    //取得第一个记录的开盘价
                                                    decimal originalOpenPrice = candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord].OpenPrice;
                                                    //如果该CandleStickSeries的源面板和我们遍历到的面的名称一样 
                                                    if (candleStickSeries.OriginalPanelName == panel.PanelName)
                                                    {
                                                        //如果原有数据的最小值大于当前数据项的最小值。首先都要除以开盘价，变成百分比形式，才能比较出最大值
                                                        if (panelMinValue > (candleStickSeries.CandleStickPoints[i].LowPrice - originalOpenPrice) / originalOpenPrice)
                                                            panelMinValue = (candleStickSeries.CandleStickPoints[i].LowPrice - originalOpenPrice) / originalOpenPrice;
                                                        // Every relative value divides by the base open. A
                                                        // base of 0 makes the decimal division throw
                                                        // DivideByZeroException. A series that is not
                                                        // superposed reaches this branch at every slot, so
                                                        // none of its visible slots may be null.
                                                        if (panelMaxValue < (candleStickSeries.CandleStickPoints[i].HighPrice - originalOpenPrice) / originalOpenPrice)
                                                            panelMaxValue = (candleStickSeries.CandleStickPoints[i].HighPrice - originalOpenPrice) / originalOpenPrice;
                                                    }
                                                    //如果该CandleStickSeries的源面板和当前面板名称一样
                                                    if (candleStickSeries.OriginalPanelName == candleStickSeries.CurrentPanelName)
                                                    {
                                                        //如果 可见的最小值 大于 当前数据项的最小值
                                                        if (visibleMinValue > (candleStickSeries.CandleStickPoints[i].LowPrice - originalOpenPrice) / originalOpenPrice)
                                                        {
                                                            // For example, with a base open of 10.00 a low of
                                                            // 9.50 becomes (9.50 - 10.00) / 10.00 = -0.05 and a
                                                            // high of 11.00 becomes 0.10, so the range kept is
                                                            // -0.05 to 0.10 instead of 9.50 to 11.00.
                                                            visibleMinValue = (candleStickSeries.CandleStickPoints[i].LowPrice - originalOpenPrice) / originalOpenPrice;
                                                            // The slot of the relative minimum is kept, not a
                                                            // record number or a price.
                                                            indexOfMin = i;
                                                        }
                                                        if (visibleMaxValue < (candleStickSeries.CandleStickPoints[i].HighPrice - originalOpenPrice) / originalOpenPrice)
                                                        {
                                                            visibleMaxValue = (candleStickSeries.CandleStickPoints[i].HighPrice - originalOpenPrice) / originalOpenPrice;
                                                            indexOfMax = i;
                                                        }
                                                    }
                                                    else//如果原始数据面名和当前面名称不同
                                                    {
                                                        // A series shown on a panel other than its original
                                                        // one keeps raw Low and High prices for its own
                                                        // visible range. Its contribution to its original
                                                        // panel above is still relative.
                                                        if (visibleMinValue > candleStickSeries.CandleStickPoints[i].LowPrice)
                                                        {
                                                            // Raw minimum for a moved series. For example, lows
                                                            // of 9.50 and 9.20 leave 9.20 here and the slot of
                                                            // the 9.20 in indexOfMin.
                                                            visibleMinValue = candleStickSeries.CandleStickPoints[i].LowPrice;
                                                            indexOfMin = i;
                                                        }
                                                        if (visibleMaxValue < candleStickSeries.CandleStickPoints[i].HighPrice)
                                                        {
                                                            visibleMaxValue = candleStickSeries.CandleStickPoints[i].HighPrice;
                                                            indexOfMax = i;
                                                        }
                                                    }
                                                }
                                            }
                                            else//不在叠加状态
                                            {
                                                //如果 该CandleStickSeries的原始名面名 等于 我们遍历到的面名
                                                if (candleStickSeries.OriginalPanelName == panel.PanelName)
                                                {
                                                    //如果 面板最小值 大于 当前记录的最低价
                                                    if (panelMinValue > candleStickSeries.CandleStickPoints[i].LowPrice)
                                                        panelMinValue = candleStickSeries.CandleStickPoints[i].LowPrice;
                                                    //如果 面板最大值 小于 当前记录的最高价
                                                    if (panelMaxValue < candleStickSeries.CandleStickPoints[i].HighPrice)
                                                        panelMaxValue = candleStickSeries.CandleStickPoints[i].HighPrice;
                                                }
                                                //如果 可见最小值 大于 当前最低价
                                                if (visibleMinValue > candleStickSeries.CandleStickPoints[i].LowPrice)
                                                {
                                                    // Strict comparisons keep the earliest slot when
                                                    // several records share an extreme. For example,
                                                    // lows of 5, 4, 4 put indexOfMin on the slot of the
                                                    // first 4.
                                                    visibleMinValue = candleStickSeries.CandleStickPoints[i].LowPrice;
                                                    indexOfMin = i;
                                                }
                                                //如果 可见最大值 小于 当前最高价
                                                if (visibleMaxValue < candleStickSeries.CandleStickPoints[i].HighPrice)
                                                {
                                                    // Outside superposed state every candlestick keeps
                                                    // raw prices, whichever panel it is shown on.
                                                    visibleMaxValue = candleStickSeries.CandleStickPoints[i].HighPrice;
                                                    indexOfMax = i;
                                                }
                                            }
                                        }   
                                        // The extremes found and their list slots are stored on
                                        // the series. In superposed mode they are relative values
                                        // unless the series was moved off its original panel.
                                        candleStickSeries.VisibleMaxValue = visibleMaxValue;
                                        candleStickSeries.VisibleMinValue = visibleMinValue;
                                        candleStickSeries.IndexOfMax = indexOfMax;
                                        // IndexOfMin, like IndexOfMax, is written back even when
                                        // it is still -1.
                                        candleStickSeries.IndexOfMin = indexOfMin;
                                    }
                                }
                                // Column series are scanned next over the same visible window.
                                // Unlike candlesticks they keep no base price, no first-non-null
                                // marker and no extreme slot indexes.
                                foreach (ColumnSeries columnSeries in existPanel.ColumnSeriesList)
                                {
                                    // A non-empty column series is read at every visible slot, so
                                    // its point list must cover slots up to lastVisibleRecordIndex
                                    // - 1 with no null entries there.
                                    if (columnSeries.ColumnPoints.Count != 0)
                                    {
                                        decimal visibleMinValue = decimal.MaxValue;
                                        decimal visibleMaxValue = decimal.MinValue;
                                        // Column Data is compared raw whether or not a stock is
                                        // superposed. No relative conversion is applied to
                                        // columns.
                                        for (int i = firstVisibleRecordIndex-1; i < lastVisibleRecordIndex; i++)
                                        {
                                            //如果 该柱面的源面板名称和现在的面板名称相同
                                            if (columnSeries.OriginalPanelName == panel.PanelName)
                                            {
                                                //获取所画面板的最小值
                                                if (panelMinValue > columnSeries.ColumnPoints[i].Data)
                                                    panelMinValue = columnSeries.ColumnPoints[i].Data;
                                                //获取所画面板的最大值
                                                if (panelMaxValue < columnSeries.ColumnPoints[i].Data)
                                                    panelMaxValue = columnSeries.ColumnPoints[i].Data;  
                                            }
                                            //获取图元可见部分的最小值
                                            if (visibleMinValue > columnSeries.ColumnPoints[i].Data)
                                                visibleMinValue = columnSeries.ColumnPoints[i].Data;
                                            //获取图元可见部分的最大值
                                            if (visibleMaxValue < columnSeries.ColumnPoints[i].Data)
                                                visibleMaxValue = columnSeries.ColumnPoints[i].Data;
                                        }
                                        // The "Vol" column series always reports a visible minimum
                                        // of 0, matching the zero baseline of the Volume panel.
                                        // Other column series report their true visible minimum,
                                        // which may be negative.
                                        if (Equals(columnSeries.ColumnName, "Vol"))
                                        {
                                            columnSeries.VisibleMinValue = 0;
                                            columnSeries.VisibleMaxValue = visibleMaxValue;
                                        }
                                        else
                                        {
                                            // Non-Vol series report their true range. For example,
                                            // values from -3 to -1 are reported as exactly -3 and
                                            // -1, while a Vol series with values from 100 to 500
                                            // reports 0 to 500.
                                            columnSeries.VisibleMinValue = visibleMinValue;
                                            columnSeries.VisibleMaxValue = visibleMaxValue;
                                        }
                                    }
                                }
                                // Trend lines come last. In superposed state they are the only
                                // series besides candlesticks that can be turned into relative
                                // values.
                                foreach (TrendLineSeries trendLine in existPanel.TrendLineSeriesList)
                                {
                                    // As with the other series, a non-empty trend line is read at
                                    // every visible slot and must reach slot
                                    // lastVisibleRecordIndex - 1.
                                    if (trendLine.TrendLinePoints.Count != 0)
                                    {
                                        decimal visibleMinValue = decimal.MaxValue;
                                        decimal visibleMaxValue = decimal.MinValue;
                                        //取可见第一条记录的开盘价
                                        decimal originalOpenPrice = kLines[firstVisibleRecordIndex-1].OpenPrice;
                                        for (int i = firstVisibleRecordIndex-1; i < lastVisibleRecordIndex; i++)
                                        {
                                            //获取面板最小值、面板最大值
                                            if (trendLine.OriginalPanelName == panel.PanelName) 
                                            {
                                                // Only trend lines from the KLine panel are turned
                                                // into relative values in superposed mode. Indicator
                                                // lines on other panels keep their raw values.
                                                if (this.isSuperposedState && Equals(trendLine.OriginalPanelName, "KLine"))
                                                {
                                                    // decimal.MinValue marks a trend-line slot with no
                                                    // value, for example before an indicator has enough
                                                    // history. Such slots are left out of the range.
                                                    if (trendLine.TrendLinePoints[i].Data != decimal.MinValue 
                                                        && panelMinValue > (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice)
                                                        panelMinValue = (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice;
                                                    if (trendLine.TrendLinePoints[i].Data != decimal.MinValue 
                                                        && panelMaxValue < (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice)
                                                        panelMaxValue = (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice;
                                                }
                                                else
                                                {
                                                    // This raw branch covers trend lines on every panel
                                                    // other than KLine, and KLine lines when no stock is
                                                    // superposed.
                                                    if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && panelMinValue > trendLine.TrendLinePoints[i].Data)
                                                        panelMinValue = trendLine.TrendLinePoints[i].Data;
                                                    if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && panelMaxValue < trendLine.TrendLinePoints[i].Data)
                                                        panelMaxValue = trendLine.TrendLinePoints[i].Data;
                                                }
                                                
                                            }
                                            //获取可见最小值、可见最大值
                                            if (this.isSuperposedState && Equals(trendLine.CurrentPanelName, "KLine"))
                                            {
                                                // The visible range tests CurrentPanelName, while
                                                // the panel contribution above tests
                                                // OriginalPanelName. A line moved onto KLine
                                                // therefore gets relative visible values, and a line
                                                // moved off it gets raw ones. For example, a value
                                                // of 10.50 against a base of 10.00 becomes 0.05.
                                                if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && visibleMinValue > (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice)
                                                    visibleMinValue = (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice;
                                                if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && visibleMaxValue < (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice)
                                                    visibleMaxValue = (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice;
                                            }
                                            else
                                            {
                                                // Raw visible range for lines shown anywhere other
                                                // than KLine, or for any line when nothing is
                                                // superposed. Sentinel slots are skipped here as
                                                // well.
                                                if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && visibleMinValue > trendLine.TrendLinePoints[i].Data)
                                                    visibleMinValue = trendLine.TrendLinePoints[i].Data;
                                                if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && visibleMaxValue < trendLine.TrendLinePoints[i].Data)
                                                    visibleMaxValue = trendLine.TrendLinePoints[i].Data;
                                            }
                                        }
                                        // If every visible slot holds decimal.MinValue, the line
                                        // reports decimal.MinValue as its visible maximum and
                                        // decimal.MaxValue as its minimum.
                                        trendLine.VisibleMaxValue = visibleMaxValue;
                                        trendLine.VisibleMinValue = visibleMinValue;
                                    }
                                }
                                // The Volume panel always starts its Y axis at 0, whatever the
                                // smallest visible value is, so bars grow from a zero baseline.
                                if (Equals(panel.PanelName, "Volume"))
                                {
                                    // When the hex code type starts with "1" and ends with "0",
                                    // the panel maximum is divided by 10^4 before it becomes the Y
                                    // maximum. For example, a visible maximum of 2,500,000 gives a
                                    // YMaxValue of 250. Any other code type keeps the raw maximum.
                                    if (stockType.StartsWith("1") && "0" == stockType.Substring(stockType.Length - 1, 1))
                                    {
                                        // This block sits inside the inner existPanel loop, so the
                                        // outer panel's limits are rewritten after every inner
                                        // pass with the running extremes. Only the values from the
                                        // last pass, which has seen every panel, remain.
                                        panel.YMinValue = 0;
                                        // Math.Pow returns a double, so it is converted to decimal
                                        // to keep the division in decimal arithmetic.
                                        panel.YMaxValue = panelMaxValue / Convert.ToDecimal(Math.Pow(10, 4));
                                    }
                                    else
                                    {
                                        // Any other code type leaves the maximum unscaled, so the
                                        // axis runs from 0 to the largest value collected for the
                                        // panel.
                                        panel.YMinValue = 0;
                                        panel.YMaxValue = panelMaxValue;
                                    }
                                }
                                else
                                {
                                    // Non-volume panels take both extremes as collected. In
                                    // superposed mode these are fractions relative to the base
                                    // open, not prices.
                                    panel.YMaxValue = panelMaxValue;
                                    panel.YMinValue = panelMinValue;
                                }
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// 重载根据所选择的panel设置可见记录的最大值的最小值
        /// </summary>
        private void SetVisiblePanelMaxAndMin(ChartPanel targetChartPanel)
        {
            // Same guard as the full overload. With no drawing width, or with the index range
            // unset, every series and the target panel are left untouched.
            if (WorkSpaceWidth <= 0 || firstVisibleRecordIndex == 0 || lastVisibleRecordIndex == 0)
                return;
            // Computed once here because only the target panel's Volume test at the end uses it.
            string stockType = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();

            // One running min/max is kept across all panels, because the target's series may now
            // sit on any panel.
            decimal panelMinValue = decimal.MaxValue;
            decimal panelMaxValue = decimal.MinValue;
                // Every non-menu panel is scanned once, so each series gets its visible extremes
                // rewritten exactly as in the full overload, but only targetChartPanel receives Y
                // limits. The target is matched by name against each series' OriginalPanelName, so
                // it need not be taken from chartPanels.
                foreach (ChartPanel panel in chartPanels.Values)
                {
                    // targetChartPanel is dereferenced for each non-menu panel visited, so it must
                    // not be null whenever such a panel exists.
                    if (!Equals(panel.PanelName, "IndicatorMenu"))
                    {
                        //循环 所有Panel下的 CandleStick，开高低收
                        foreach (CandleStickSeries candleStickSeries in panel.CandleStickSeriesList)
                        {
                            // Same preconditions as the full overload: a non-empty series must
                            // have points up to slot lastVisibleRecordIndex - 1.
                            if (candleStickSeries.CandleStickPoints.Count != 0)
                            {
                                //开高低收 子图元 循环在可视范围内 取得最大最小值
                                decimal visibleMinValue = decimal.MaxValue;
                                decimal visibleMaxValue = decimal.MinValue;
                                int indexOfMax = -1;
                                int indexOfMin = -1;
                                candleStickSeries.FirstVisibleNotNullRecord = firstVisibleRecordIndex - 1;//把第一条有数据记录的序号赋成第一个显示的记录
                                for (int i = firstVisibleRecordIndex-1; i < lastVisibleRecordIndex; i++)
                                {
                                    //加入叠加股票
                                    if (this.isSuperposedState)
                                    {
                                        // Same first-non-null tracking as in the full overload:
                                        // the marker moves once, from its reset value to the first
                                        // superposed slot holding data.
                                        if (candleStickSeries.IsSuperposed && candleStickSeries.CandleStickPoints[i] != null && candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord] == null)
                                            candleStickSeries.FirstVisibleNotNullRecord = i;
                                        // Ordinary series are read at every slot, superposed ones
                                        // only at slots that hold data. A null superposed slot
                                        // neither widens the target range nor moves the visible
                                        // extremes.
                                        if (!candleStickSeries.IsSuperposed || (candleStickSeries.IsSuperposed && candleStickSeries.CandleStickPoints[i] != null))
                                        {
                                            //取得第一个记录的开盘价
                                            decimal originalOpenPrice = candleStickSeries.CandleStickPoints[candleStickSeries.FirstVisibleNotNullRecord].OpenPrice;
                                            // Because the match is on OriginalPanelName, a series
                                            // moved from the target to another panel still widens
                                            // the target's range, in relative units while a stock
                                            // is superposed.
                                            if (candleStickSeries.OriginalPanelName == targetChartPanel.PanelName)
                                            {
                                                if (panelMinValue > (candleStickSeries.CandleStickPoints[i].LowPrice - originalOpenPrice) / originalOpenPrice)
                                                    panelMinValue = (candleStickSeries.CandleStickPoints[i].LowPrice - originalOpenPrice) / originalOpenPrice;
                                                if (panelMaxValue < (candleStickSeries.CandleStickPoints[i].HighPrice - originalOpenPrice) / originalOpenPrice)
                                                    panelMaxValue = (candleStickSeries.CandleStickPoints[i].HighPrice - originalOpenPrice) / originalOpenPrice;
                                            }

                                            // For example, with a base open of 20 a high of 21 is
                                            // recorded here as 0.05, while the moved-series branch
                                            // below would record 21.
                                            if (candleStickSeries.OriginalPanelName == candleStickSeries.CurrentPanelName)
                                            {
                                                if (visibleMinValue > (candleStickSeries.CandleStickPoints[i].LowPrice - originalOpenPrice) / originalOpenPrice)
                                                {
                                                    visibleMinValue = (candleStickSeries.CandleStickPoints[i].LowPrice - originalOpenPrice) / originalOpenPrice;
                                                    indexOfMin = i;
                                                }
                                                if (visibleMaxValue < (candleStickSeries.CandleStickPoints[i].HighPrice - originalOpenPrice) / originalOpenPrice)
                                                {
                                                    visibleMaxValue = (candleStickSeries.CandleStickPoints[i].HighPrice - originalOpenPrice) / originalOpenPrice;
                                                    indexOfMax = i;
                                                }
                                            }
                                            else
                                            {
                                                if (visibleMinValue > candleStickSeries.CandleStickPoints[i].LowPrice)
                                                {
                                                    visibleMinValue = candleStickSeries.CandleStickPoints[i].LowPrice;
                                                    indexOfMin = i;
                                                }
                                                if (visibleMaxValue < candleStickSeries.CandleStickPoints[i].HighPrice)
                                                {
                                                    visibleMaxValue = candleStickSeries.CandleStickPoints[i].HighPrice;
                                                    indexOfMax = i;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Outside superposed state raw Low and High prices feed
                                        // both the target range and the series' own visible range.
                                        if (candleStickSeries.OriginalPanelName == targetChartPanel.PanelName)
                                        {
                                            if (panelMinValue > candleStickSeries.CandleStickPoints[i].LowPrice)
                                                panelMinValue = candleStickSeries.CandleStickPoints[i].LowPrice;
                                            if (panelMaxValue < candleStickSeries.CandleStickPoints[i].HighPrice)
                                                panelMaxValue = candleStickSeries.CandleStickPoints[i].HighPrice;
                                        }
                                        if (visibleMinValue > candleStickSeries.CandleStickPoints[i].LowPrice)
                                        {
                                            visibleMinValue = candleStickSeries.CandleStickPoints[i].LowPrice;
                                            indexOfMin = i;
                                        }
                                        if (visibleMaxValue < candleStickSeries.CandleStickPoints[i].HighPrice)
                                        {
                                            visibleMaxValue = candleStickSeries.CandleStickPoints[i].HighPrice;
                                            indexOfMax = i;
                                        }
                                    }
                                }
                                candleStickSeries.VisibleMaxValue = visibleMaxValue;
                                candleStickSeries.VisibleMinValue = visibleMinValue;
                                candleStickSeries.IndexOfMax = indexOfMax;
                                candleStickSeries.IndexOfMin = indexOfMin;
                            }
                        }
                        // Columns follow the same raw rule as in the full overload, whether or not
                        // a stock is superposed.
                        foreach (ColumnSeries columnSeries in panel.ColumnSeriesList)
                        {
                            if (columnSeries.ColumnPoints.Count != 0)
                            {
                                decimal visibleMinValue = decimal.MaxValue;
                                decimal visibleMaxValue = decimal.MinValue;
                                for (int i = firstVisibleRecordIndex - 1; i < lastVisibleRecordIndex; i++)
                                {
                                    // A column series whose OriginalPanelName equals the target's
                                    // name adds its raw values to the target. All other column
                                    // series only refresh their own visible range.
                                    if (columnSeries.OriginalPanelName == targetChartPanel.PanelName)
                                    {
                                        if (panelMinValue > columnSeries.ColumnPoints[i].Data)
                                            panelMinValue = columnSeries.ColumnPoints[i].Data;
                                        if (panelMaxValue < columnSeries.ColumnPoints[i].Data)
                                            panelMaxValue = columnSeries.ColumnPoints[i].Data;
                                    }
                                    if (visibleMinValue > columnSeries.ColumnPoints[i].Data)
                                        visibleMinValue = columnSeries.ColumnPoints[i].Data;
                                    if (visibleMaxValue < columnSeries.ColumnPoints[i].Data)
                                        visibleMaxValue = columnSeries.ColumnPoints[i].Data;
                                }
                                // Same Vol rule as in the full overload: the visible minimum is
                                // reported as 0 whatever the data holds.
                                if (Equals(columnSeries.ColumnName, "Vol"))
                                {
                                    columnSeries.VisibleMinValue = 0;
                                    columnSeries.VisibleMaxValue = visibleMaxValue;
                                }
                                else
                                {
                                    columnSeries.VisibleMinValue = visibleMinValue;
                                    columnSeries.VisibleMaxValue = visibleMaxValue;
                                }
                            }
                        }
                        foreach (TrendLineSeries trendLine in panel.TrendLineSeriesList)
                        {
                            if (trendLine.TrendLinePoints.Count != 0)
                            {
                                decimal visibleMinValue = decimal.MaxValue;
                                decimal visibleMaxValue = decimal.MinValue;
                                // Trend lines use the open of the first visible K-line record as
                                // their base, as in the full overload.
                                decimal originalOpenPrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                                for (int i = firstVisibleRecordIndex - 1; i < lastVisibleRecordIndex; i++)
                                {
                                    if (trendLine.OriginalPanelName == targetChartPanel.PanelName)
                                    {
                                        // string == compares contents just as the Equals call in
                                        // the full overload does, so both overloads take the same
                                        // branch for a given trend line.
                                        if (this.isSuperposedState && trendLine.OriginalPanelName == "KLine")
                                        {
                                            if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && panelMinValue > (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice)
                                                panelMinValue = (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice;
                                            if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && panelMaxValue < (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice)
                                                panelMaxValue = (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice;
                                        }
                                        else
                                        {
                                            if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && panelMinValue > trendLine.TrendLinePoints[i].Data)
                                                panelMinValue = trendLine.TrendLinePoints[i].Data;
                                            // No sentinel check is needed on the maximum. A
                                            // decimal.MinValue slot can never be greater than the
                                            // running maximum, which itself starts at
                                            // decimal.MinValue, so the result is the same as with
                                            // the check.
                                            if (panelMaxValue < trendLine.TrendLinePoints[i].Data)
                                                panelMaxValue = trendLine.TrendLinePoints[i].Data;
                                        }
                                        
                                    }
                                    // As in the full overload, the visible range is relative only
                                    // when the line currently sits on KLine while a stock is
                                    // superposed.
                                    if (this.isSuperposedState && trendLine.CurrentPanelName == "KLine")
                                    {
                                        if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && visibleMinValue > (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice)
                                            visibleMinValue = (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice;
                                        if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && visibleMaxValue < (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice)
                                            visibleMaxValue = (trendLine.TrendLinePoints[i].Data - originalOpenPrice) / originalOpenPrice;
                                    }
                                    else
                                    {
                                        if (trendLine.TrendLinePoints[i].Data != decimal.MinValue && visibleMinValue > trendLine.TrendLinePoints[i].Data)
                                            visibleMinValue = trendLine.TrendLinePoints[i].Data;
                                        // The same reasoning applies here: the visible maximum
                                        // starts at decimal.MinValue and the comparison is strict,
                                        // so a sentinel slot never raises it.
                                        if (visibleMaxValue < trendLine.TrendLinePoints[i].Data)
                                            visibleMaxValue = trendLine.TrendLinePoints[i].Data;
                                    }
                                }
                                trendLine.VisibleMaxValue = visibleMaxValue;
                                trendLine.VisibleMinValue = visibleMinValue;
                            }
                        }
                        // The target panel's limits are assigned inside the panel loop, so they
                        // are rewritten after each panel. The values left after the last panel
                        // hold everything collected.
                        if (Equals(targetChartPanel.PanelName, "Volume"))
                        {
                            // Same hex code-type rule as above: the maximum is divided by 10^4,
                            // for example 800,000 becomes 80, and the minimum is pinned to 0.
                            if (stockType.StartsWith("1") && "0" == stockType.Substring(stockType.Length - 1, 1))
                            {
                                targetChartPanel.YMinValue = 0;
                                targetChartPanel.YMaxValue = panelMaxValue / Convert.ToDecimal(Math.Pow(10, 4));
                            }
                            else
                            {
                                targetChartPanel.YMinValue = 0;
                                targetChartPanel.YMaxValue = panelMaxValue;
                            }
                        }
                        else
                        {
                            // This assignment repeats after every panel, so values from an earlier
                            // panel are always overwritten by the fuller running extremes. With no
                            // non-menu panels at all, the target keeps the limits it had before
                            // the call.
                            targetChartPanel.YMaxValue = panelMaxValue;
                            targetChartPanel.YMinValue = panelMinValue;
                        }
                    }
                }
        }
    }
}
