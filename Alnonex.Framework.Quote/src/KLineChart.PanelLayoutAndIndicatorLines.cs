/*
 * Lays out the K-line chart's panels and the strip of indicator menu buttons along the bottom of a
 * panel. UpdateChartElement reads duoTuFlag (1 to 5) and rebuilds chartPanels and aidedChartPanels
 * from scratch. It adds a price panel, a volume panel and up to three indicator panels, attaches
 * candles, moving averages and volume columns, and marks the matching indicator menu item as
 * selected. AddIndicatorLines fills an indicator panel: it reads the panel's line names,
 * categories and periods from the IndicatorIntroduction table, then calls a Calculate method found
 * by reflection from the panel name. UpdateIndicatorMenuPanel turns the buttons and the
 * indicatorMenuItems from firstVisibleMenuItemIndex onward into rectangles and paths placed side
 * by side. Each method logs and swallows its exceptions, so a failure leaves in place whatever was
 * already built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote
{
    public partial class KLineChart : QuoteChart
    {
        /// <summary>
        /// 更新副图指标菜单面板
        /// </summary>
        /// <param name="chartPanel">副图指标菜单所属大图板块</param>
        private void UpdateIndicatorMenuPanel(ChartPanel chartPanel)
        {
            try
            {
                // Running x position for the next button. It starts at 0, so the strip begins at
                // the control's left edge, not at chartPanel.RectPanel.Left.
                float singleMenuItemOffset = 0;
                
                // Starts as the fixed 45 by 24 button size. Inside the loop it is overwritten with
                // the measured size of the item text.
                SizeF menuItemSize;

                ArrowButton leftArrowButton, rightArrowButton;

                UseButton useSetButton;
                //菜单的Y轴坐标
                float menuYPosition;

                //设置菜单按钮的大小
                menuItemSize = new SizeF(45, 24);

                //初始化偏移菜单
                menuYPosition = chartPanel.RectPanel.Top + chartPanel.RectPanel.Height - 23;

                //清除设置按钮集合
                indicatorPanelButtons.Clear();

                // Arrow buttons are added only when IsOverFlowChartPanel reports true for 50 (0 +
                // 45 + 5). With arrows the strip runs left 0, right 25, settings 54, first item
                // 104. Without them it runs settings 0, first item 50.
                if (IsOverFlowChartPanel(chartPanel, Convert.ToInt32(singleMenuItemOffset + menuItemSize.Width + 5)))
                {
                    //添加向左方向箭头
                    leftArrowButton = new ArrowButton(true);
                    // Both arrows are square and use the 24 button height for both width and
                    // height.
                    leftArrowButton.LocationRectangle = new RectangleF(singleMenuItemOffset, menuYPosition, menuItemSize.Height, menuItemSize.Height);
                    indicatorPanelButtons.Add(leftArrowButton);
                    // The next x advances by the button height plus 1 (24 + 1 = 25), one past the
                    // 24 width given to the left arrow rectangle, so the right arrow starts at x 25.
                    singleMenuItemOffset += menuItemSize.Height + 1;

                    //添加向右方向箭头
                    rightArrowButton = new ArrowButton(false);
                    rightArrowButton.LocationRectangle = new RectangleF(singleMenuItemOffset, menuYPosition, menuItemSize.Height, menuItemSize.Height);
                    indicatorPanelButtons.Add(rightArrowButton);
                    // Advances 24 + 5 = 29 past the right arrow, so starting from x 25 the
                    // settings button lands at 54.
                    singleMenuItemOffset += menuItemSize.Height + 5;
                }

                //添加指标设置按钮
                useSetButton = new UseButton("设置");
                // The settings button still gets the fixed 45 by 24 size, because menuItemSize has
                // not been remeasured yet at this point.
                useSetButton.LocationRectangle = new RectangleF(singleMenuItemOffset, menuYPosition, menuItemSize.Width, menuItemSize.Height);
                indicatorPanelButtons.Add(useSetButton);
                // Leaves a 5 pixel gap after the 45-wide settings button before the first
                // indicator item.
                singleMenuItemOffset += menuItemSize.Width + 5;

                //设置各可视菜单项的路径
                for (int i = firstVisibleMenuItemIndex; i < indicatorMenuItems.Count; i++)
                {
                    // A Graphics is created for each item and disposed by the using block right
                    // after measuring. The rectangle below keeps a fixed 44 by 22 size whatever
                    // the text length.
                    using (Graphics measureGraphics = this.CreateGraphics())
                        menuItemSize = measureGraphics.MeasureString(indicatorMenuItems[i].MenuItemName, indicatorMenuFont);
                    //设置菜单项路径
                    PointF[] points =
                    {
                        new PointF(singleMenuItemOffset, menuYPosition),
                        new PointF(singleMenuItemOffset + 44, menuYPosition),
                        new PointF(singleMenuItemOffset + 44, menuYPosition + 22),
                        new PointF(singleMenuItemOffset, menuYPosition + 22)
                    };
                    // MenuPath and LocationRegion are both built from the same 44 by 22 rectangle,
                    // traced from its top-left corner.
                    GraphicsPath gp = new GraphicsPath();
                    gp.AddLines(points);
                    indicatorMenuItems[i].MenuPath = gp;
                    indicatorMenuItems[i].LocationRegion = new Region(indicatorMenuItems[i].MenuPath);

                    //菜单项扩展路径
                    GraphicsPath gpOut = new GraphicsPath();
                    // The outer path grows the rectangle by 1 on the left and right, 2 at the top
                    // and 1 at the bottom, giving a 46 by 25 outline. For example, x 50 to 94
                    // becomes 49 to 95.
                    gpOut.AddLines(
                        new[] {
                            new PointF(points[0].X - 1, points[0].Y - 2), new PointF(points[1].X + 1, points[1].Y - 2), 
                            new PointF(points[2].X + 1, points[2].Y + 1), new PointF(points[3].X - 1, points[3].Y + 1)
                        });
                    indicatorMenuItems[i].MenuPathOut = gpOut;


                    // Steps 46 per item: the 44 width plus a 2 pixel gap. Outlines of neighbouring
                    // items then meet at one x, e.g. 49 to 95 and 95 to 141.
                    singleMenuItemOffset += 46;
                }
            }
            catch(System.Exception ex)
            { 
                // Errors are only written to the log. Buttons already in indicatorPanelButtons and
                // paths already set on items stay as they are.
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
        }

        /// <summary>
        ///更新图线
        /// </summary>
        private void UpdateChartElement()
        {
            try
            {
            // Each branch first clears chartPanels and aidedChartPanels, so the layout is rebuilt
            // rather than merged. A flag outside 1 to 5 leaves the existing panels untouched. The
            // second AddChartPanel argument adds up to 100 in every layout, e.g. 52 + 40 + 8 for
            // flag 2.
            if (duoTuFlag == 1)
            {
                aidedChartPanels.Clear();
                chartPanels.Clear();
                // Single-panel layout: only the price panel at 100, with no volume panel and no
                // indicator menu panel. currentIndicatorName ends empty.
                ChartPanel chartPanel_KLine = AddChartPanel("KLine", 100, 20, 20, 20, 20, true, true, false);
                CandleStickSeries candleStickSeries_KLine = AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                int index = 0;
                // index walks the price panel's ColorCollection, so MA5 through MA60 take colors 0
                // to 4 in order.
                AddSimpleMovingAverageTrendLine("KLine", "MA5", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                AddSimpleMovingAverageTrendLine("KLine", "MA10", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                AddSimpleMovingAverageTrendLine("KLine", "MA20", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                AddSimpleMovingAverageTrendLine("KLine", "MA30", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 30);
                AddSimpleMovingAverageTrendLine("KLine", "MA60", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 60);
                // Here Periods is assigned after the lines are added. Flag 2 sets it first and
                // derives the lines from it, and both end with the same 5, 10, 20, 30, 60 list.
                chartPanels["KLine"].Periods = new List<int>(new[] { 5, 10, 20, 30, 60 });
                currentIndicatorName = string.Empty;
            }
            else if (duoTuFlag == 2)
            {
                chartPanels.Clear();
                aidedChartPanels.Clear();
                ChartPanel chartPanel_KLine = AddChartPanel("KLine", 52, 20, 20, 20, 0, true, true, false);
                ChartPanel chartPanel_Volume = AddChartPanel("Volume", 40, 20, 0, 0, 20, true, true, false);
                ChartPanel chartPanel_IndicatorMenu = AddChartPanel("IndicatorMenu", 8, 0, 0, 0, 0, false, false, false);
                int index = 0;
                // Periods is set before the data check, so the list exists even when the method
                // returns early.
                chartPanels["KLine"].Periods = new List<int>(new[] { 5, 10, 20, 30, 60 });
                // With no K-line data the three panels remain but hold no series. No menu item is
                // selected and currentIndicatorName keeps its previous value.
                if (kLines == null || kLines.Count <= 0)
                {
                    return;
                }
                CandleStickSeries candleStickSeries_KLine= AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                candleStickSeries_KLine.RelatedStockCodeInfo = correspondingStockCodeInfo;
                // One moving average per period, named MA plus the period. For example, period 20
                // gives MA20, drawn in color index 2.
                foreach (var period in chartPanels["KLine"].Periods)//ma曲线的显示
                    AddSimpleMovingAverageTrendLine("KLine", "MA" + Convert.ToString(period), closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), period);
                // index restarts, so the volume averages reuse the first three colors of the price
                // panel's ColorCollection, the same ones as MA5, MA10 and MA20.
                index = 0;
                chartPanels["Volume"].Periods = new List<int>(new[] { 5, 10, 20 });
                ColumnSeries columnSeries_Volume = AddColumnSeries("Volume", "Vol", tradeVolumes, times);
                // The volume columns are tied to the candle series through
                // RelatedCandleStickSeries.
                columnSeries_Volume.RelatedCandleStickSeries = candleStickSeries_KLine;
                foreach (var period in chartPanels["Volume"].Periods)
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL" + Convert.ToString(period), tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), period);
                // currentIndicatorName is cleared and then set to Volume, the panel under the
                // price chart in this layout.
                currentIndicatorName = string.Empty;
                string indicatorName = "Volume";
                this.currentIndicatorName = indicatorName;
                // Marks only the first menu item whose name equals the current indicator and
                // records its MenuItemID. The IsSelected flags of other items are not changed
                // here.
                foreach (var indicatorMenuItem in indicatorMenuItems)
                {
                    if (indicatorMenuItem.MenuItemName != indicatorName) continue;
                    indicatorMenuItem.IsSelected = true;
                    selectedMenuItemID = indicatorMenuItem.MenuItemID;
                    break;
                }
            }
            else if (duoTuFlag == 3)
            {
                chartPanels.Clear();
                aidedChartPanels.Clear();
                // Three data panels at 42, 25 and 25 plus the 8 menu strip. Unlike flag 2, there
                // is no empty-data check before the series are added.
                ChartPanel chartPanel_KLine = AddChartPanel("KLine", 42, 20, 20, 20, 0, true, true, false);
                ChartPanel chartPanel_Volume = AddChartPanel("Volume", 25, 20, 0, 0, 0, true, true, false);
                ChartPanel chartPanel_MACD = AddChartPanel("MACD", 25, 20, 0, 0, 20, true, true, false);
                ChartPanel chartPanel_IndicatorMenu = AddChartPanel("IndicatorMenu", 8, 0, 0, 0, 0, false, false, false);
                int index = 0;
                CandleStickSeries candleStickSeries_KLine = AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                AddSimpleMovingAverageTrendLine("KLine", "MA5", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                AddSimpleMovingAverageTrendLine("KLine", "MA10", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                AddSimpleMovingAverageTrendLine("KLine", "MA20", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                AddSimpleMovingAverageTrendLine("KLine", "MA30", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 30);
                AddSimpleMovingAverageTrendLine("KLine", "MA60", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 60);
                chartPanels["KLine"].Periods = new List<int>(new[] { 5, 10, 20, 30, 60 });
                index = 0;
                ColumnSeries columnSeries_Volume = AddColumnSeries("Volume", "Vol", tradeVolumes, times);
                columnSeries_Volume.RelatedCandleStickSeries = candleStickSeries_KLine;
                AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                chartPanels["Volume"].Periods = new List<int>(new[] { 5, 10, 20 });
                // The MACD panel is filled from its database row by AddIndicatorLines, and MACD
                // becomes the selected indicator.
                AddIndicatorLines(chartPanels["MACD"]);
                currentIndicatorName = "MACD";
                foreach (var indicatorMenuItem in indicatorMenuItems)
                {
                    if (indicatorMenuItem.MenuItemName != "MACD") continue;
                    indicatorMenuItem.IsSelected = true;
                    selectedMenuItemID = indicatorMenuItem.MenuItemID;
                    break;
                }
            }
                else if (duoTuFlag == 4)
            {
                chartPanels.Clear();
                aidedChartPanels.Clear();
                // Adds KDJ below MACD with heights 32, 20, 20, 20 and 8. KDJ, the lowest indicator
                // panel, becomes the selected one.
                ChartPanel chartPanel_KLine = AddChartPanel("KLine", 32, 20, 20, 20, 0, true, true, false);
                ChartPanel chartPanel_Volume = AddChartPanel("Volume", 20, 20, 0, 0, 0, true, true, false);
                ChartPanel chartPanel_MACD = AddChartPanel("MACD", 20, 20, 0, 0, 0, true, true, false);
                ChartPanel chartPanel_KDJ = AddChartPanel("KDJ", 20, 20, 0, 0, 20, true, true, false);
                ChartPanel chartPanel_IndicatorMenu = AddChartPanel("IndicatorMenu", 8, 0, 0, 0, 0, false, false, false);
                int index = 0;
                CandleStickSeries candleStickSeries_KLine = AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                AddSimpleMovingAverageTrendLine("KLine", "MA5", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                AddSimpleMovingAverageTrendLine("KLine", "MA10", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                AddSimpleMovingAverageTrendLine("KLine", "MA20", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                AddSimpleMovingAverageTrendLine("KLine", "MA30", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 30);
                AddSimpleMovingAverageTrendLine("KLine", "MA60", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 60);
                chartPanels["KLine"].Periods = new List<int>(new[] { 5, 10, 20, 30, 60 });
                index = 0;
                ColumnSeries columnSeries_Volume = AddColumnSeries("Volume", "Vol", tradeVolumes, times);
                columnSeries_Volume.RelatedCandleStickSeries = candleStickSeries_KLine;
                AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                chartPanels["Volume"].Periods = new List<int>(new[] { 5, 10, 20 });
                AddIndicatorLines(chartPanels["MACD"]);
                AddIndicatorLines(chartPanels["KDJ"]);
                currentIndicatorName = "KDJ";
                foreach (var indicatorMenuItem in indicatorMenuItems)
                {
                    if (indicatorMenuItem.MenuItemName != "KDJ") continue;
                    indicatorMenuItem.IsSelected = true;
                    selectedMenuItemID = indicatorMenuItem.MenuItemID;
                    break;
                }
            }
                else if (duoTuFlag == 5)
                {
                    chartPanels.Clear();
                    aidedChartPanels.Clear();
                    // Stacks MACD, KDJ and RSI with heights 32, 15, 15, 15, 15 and 8. RSI, the
                    // bottom panel, is selected.
                    ChartPanel chartPanel_KLine = AddChartPanel("KLine", 32, 20, 20, 20, 0, true, true, false);
                    ChartPanel chartPanel_Volume = AddChartPanel("Volume", 15, 20, 0, 0, 0, true, true, false);
                    ChartPanel chartPanel_MACD = AddChartPanel("MACD", 15, 20, 0, 0, 0, true, true, false);
                    ChartPanel chartPanel_KDJ = AddChartPanel("KDJ", 15, 20, 0, 0, 0, true, true, false);
                    ChartPanel chartPanel_RSI = AddChartPanel("RSI", 15, 20, 0, 0, 20, true, true, false);
                    ChartPanel chartPanel_IndicatorMenu = AddChartPanel("IndicatorMenu", 8, 0, 0, 0, 0, false, false, false);
                    int index = 0;
                    CandleStickSeries candleStickSeries_KLine = AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                    AddSimpleMovingAverageTrendLine("KLine", "MA5", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                    AddSimpleMovingAverageTrendLine("KLine", "MA10", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                    AddSimpleMovingAverageTrendLine("KLine", "MA20", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                    AddSimpleMovingAverageTrendLine("KLine", "MA30", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 30);
                    AddSimpleMovingAverageTrendLine("KLine", "MA60", closePrices, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 60);
                    chartPanels["KLine"].Periods = new List<int>(new[] { 5, 10, 20, 30, 60 });
                    index = 0;
                    ColumnSeries columnSeries_Volume = AddColumnSeries("Volume", "Vol", tradeVolumes, times);
                    columnSeries_Volume.RelatedCandleStickSeries = candleStickSeries_KLine;
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL5", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 5);
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL10", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 10);
                    AddSimpleMovingAverageTrendLine("Volume", "MAVOL20", tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[index++], 0.1f), 20);
                    chartPanels["Volume"].Periods = new List<int>(new[] { 5, 10, 20 });
                    AddIndicatorLines(chartPanels["MACD"]);
                    AddIndicatorLines(chartPanels["KDJ"]);
                    AddIndicatorLines(chartPanels["RSI"]);
                    currentIndicatorName = "RSI";
                    foreach (var indicatorMenuItem in indicatorMenuItems)
                    {
                        if (indicatorMenuItem.MenuItemName != "RSI") continue;
                        indicatorMenuItem.IsSelected = true;
                        selectedMenuItemID = indicatorMenuItem.MenuItemID;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Logged only. Panels already added by the failing branch remain in chartPanels.
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
        }
        #region 副图指标的相关操作
        /// <summary>
        /// 添加副图指标中的图线
        /// </summary>
        /// <param name="chartPanel">选定的指标坐标</param>
        private void AddIndicatorLines(ChartPanel chartPanel)
        {
            try
            {
            // The panel name is the key for the database row, the chartPanels entry and the
            // Calculate method name, so without it nothing can be looked up.
            if (chartPanel.PanelName == null) return;
            // Only Trend lines advance this, so each trend line takes the next panel color while
            // column and aid lines take none.
            int index = 0;//颜色往后添加
            SQLiteDataHandler sQLiteDataHandler = new SQLiteDataHandler("Quotation.db3", "<database-password>");//基础指标信息表
            // Single quotes in the name are doubled, so the name stays one SQL string literal.
            string LineSql = "Select * From IndicatorIntroduction Where Name = '" + chartPanel.PanelName.Replace("'", "''") + "'";
            DataRow dr = sQLiteDataHandler.ExecuteDataRow(LineSql);
            // A row without periods (null or a database null) stops here.
            if (dr["Period"] == null || Convert.ToString(dr["Period"]).Trim() == string.Empty)
            {
                return;
            }
            
            // LineName, LineCategory and Period each hold slash-separated lists. The i-th name
            // goes with the i-th category and the i-th result list.
            string[] lineNames = Convert.ToString(dr["LineName"]).Split(new char[] { '/' });
            string[] lineCategorys = Convert.ToString(dr["LineCategory"]).Split(new char[] { '/' });
            List<object> values = new List<object>();
            // Periods is replaced with a fresh list on each call, and InitialPeriods receives the
            // same values appended.
            chartPanels[chartPanel.PanelName].Periods = new List<int>();
                    // Each period must parse as an integer. A non-numeric entry throws in
                    // Convert.ToInt32 and ends in the catch block with Periods partly filled.
                    foreach (string str in Convert.ToString(dr["Period"]).Split(new char[] { '/' }))
            {
                chartPanels[chartPanel.PanelName].Periods.Add(Convert.ToInt32(str));
                chartPanels[chartPanel.PanelName].InitialPeriods.Add(Convert.ToInt32(str));
            }
                    // The argument list is kLines followed by every period as an int. For example,
                    // a Period value of 5/10 gives (kLines, 5, 10).
                    values.Add(kLines);
            foreach (int str in chartPanels[chartPanel.PanelName].Periods)
                values.Add(str);
            // Looks up a non-public instance method named Calculate plus the panel name, e.g.
            // CalculateKDJ for the KDJ panel. Its parameters must match kLines followed by one int
            // per period, or Invoke throws.
            System.Reflection.MethodInfo method = this.GetType().GetMethod(("Calculate" + chartPanel.PanelName), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);//关键算法
            // If no method matches, the panel keeps its periods but gets no lines.
            if (method == null) return;
            // The result is expected as an array with one List<decimal> per line. Any other return
            // type leaves lineValues null.
            List<decimal>[] lineValues = method.Invoke(this, values.ToArray()) as List<decimal>[];//用于存放数据的集合
            // The loop runs over the names, so the categories and the result array need at least
            // as many entries. A shorter one throws, is logged, and leaves the lines added so far.
            for (int i = 0; i < lineNames.Length; i++)
            {
                    switch (lineCategorys[i])
                {
                    case "Trend": chartPanel.AddTrendLineSeries(lineNames[i], lineValues[i], times, new Pen(chartPanel.ColorCollection[index++], 0.1f));//添加曲线，依次取用板块颜色
                            break;
                    // Column lines take no pen from ColorCollection and do not advance index.
                    case "Column": chartPanel.AddColumnSeries(lineNames[i], lineValues[i], times, false);//添加条形图
                            break;
                    // CandleStick entries add nothing, and any category not listed here is skipped
                    // the same way.
                    case "CandleStick"://添加蜡烛线
                            break;
                    case "Aid":
                            // Aid lines are always drawn white and dashed at width 0.1, regardless
                            // of the panel's colors.
                            Pen aidedLinePen = new Pen(System.Drawing.Color.White, 0.1f);
                        aidedLinePen.DashStyle = DashStyle.Dash;
                            chartPanel.AddTrendLineSeries(lineNames[i], lineValues[i], times, aidedLinePen);//辅助线从线
                        break;
                }
            }
        }
        catch (System.Exception ex)
        {
            H5sdkLog.h5log.WriteLogFile(ex.ToString());
        }
        }
        #endregion
    }
}
