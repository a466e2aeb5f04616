/*
 * Builds and refreshes the chart's panels and series, and feeds live quotes into them.
 * UpdateChartElement rebuilds chartPanels with the candle-stick, volume and indicator-menu panels
 * and attaches moving-average lines to them. AddIndicatorLines, ChangeIndicatorPanel and
 * UpdateNewPeriodToIndicatorPanel read an indicator's row from the IndicatorIntroduction table,
 * split its slash-separated fields, and call a private Calculate<Name> method by reflection with
 * kLines followed by each period. InitCommunication fills the shared kLines, times, closePrices
 * and tradeVolumes lists that these builders read, sets currentVolume and currentTradingTime, and
 * subscribes RecvSubStock, which queues quotes under a lock for a worker thread to pass to the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote
{
	public partial class NewKLineChart : QuoteChart
	{
        #region 更新图表元素。
        /// <summary>
        /// 更新指标菜单面板，设置各按钮和指标菜单项的位置。
        /// </summary>
        /// <param name="chartPanel">指标菜单面板。</param>
        private void UpdateIndicatorMenuPanel(ChartPanel chartPanel)
        {
            // Layout runs left to right from x = 10: an optional pair of arrow buttons, then the
            // 设置 button, then the menu items from firstVisibleMenuItemIndex onward, with positionX
            // advanced past each element and its gap.
            float positionX = 10f;
            // The size of the 设置 text fixes the row height for every button, and the arrow buttons
            // are squares whose side is that height.
            SizeF itemSize = this.CreateGraphics().MeasureString("设置", indicatorMenuFont);
            // Centres the row vertically in the panel; for example, a panel top of 400, a panel
            // height of 30 and a text height of 14 give y = 400 + 8 = 408.
            float positionY = chartPanel.RectPanel.Top + (chartPanel.RectPanel.Height - itemSize.Height) / 2f;
            // The button list is rebuilt on every call, so positions left over from an earlier
            // layout are dropped.
            indicatorPanelButtons.Clear();

            // 指标菜单项超出面板时，添加两个箭头按钮。
            if (IsOverFlowChartPanel(chartPanel, Convert.ToInt32(positionX + itemSize.Width + 5f)))
            {
                // The overflow test starts its items where the first one would sit if no arrows
                // were drawn, at 10 + the 设置 width + 5.
                ArrowButton firstArrowButton = new ArrowButton(true);
                firstArrowButton.LocationRectangle = new RectangleF(positionX, positionY, itemSize.Height, itemSize.Height);
                indicatorPanelButtons.Add(firstArrowButton);
                // Each arrow advances x by its side plus a 1-unit gap, and the second arrow adds a
                // 5-unit gap before the 设置 button.
                positionX += itemSize.Height + 1f;

                ArrowButton secondArrowButton = new ArrowButton(false);
                secondArrowButton.LocationRectangle = new RectangleF(positionX, positionY, itemSize.Height, itemSize.Height);
                indicatorPanelButtons.Add(secondArrowButton);
                positionX += itemSize.Height + 5f;
            }

            // 添加“设置”按钮。
            UseButton settingButton = new UseButton("设置");
            settingButton.LocationRectangle = new RectangleF(positionX, positionY, itemSize.Width, itemSize.Height);
            indicatorPanelButtons.Add(settingButton);
            // The first menu item starts 5 units after the 设置 button.
            positionX += itemSize.Width + 5f;

            // 设置每个可见指标菜单项的外形和区域。
            for (int i = firstVisibleMenuItemIndex; i < indicatorMenuItems.Count; i++)
            {
                // Each item is measured by its own name, so widths differ per item while the row's
                // y and height stay fixed.
                itemSize = this.CreateGraphics().MeasureString(indicatorMenuItems[i].MenuItemName, indicatorMenuFont);
                // The outline is a trapezoid: the top edge runs from x to x + w + 2·overlapWidth,
                // the bottom from x + overlapWidth to x + overlapWidth + w, and the fifth point
                // closes the shape back at the start.
                PointF[] points = new PointF[]
                {
                    new PointF(positionX, positionY),
                    new PointF(positionX + itemSize.Width + 2 * overlapWidth, positionY),
                    new PointF(positionX + overlapWidth + itemSize.Width, positionY + itemSize.Height),
                    new PointF(positionX + overlapWidth, positionY + itemSize.Height),
                    new PointF(positionX, positionY)
                };
                GraphicsPath menuPath = new GraphicsPath();
                menuPath.AddLines(points);
                indicatorMenuItems[i].MenuPath = menuPath;
                indicatorMenuItems[i].LocationRegion = new Region(indicatorMenuItems[i].MenuPath);
                // The next item starts at x + overlapWidth + w, which is overlapWidth before this
                // item's top-right corner, so neighbouring tabs overlap; for example, w = 40,
                // overlapWidth = 8 and x = 100 give a top edge of 100–156 and a next start at 148.
                positionX += overlapWidth + itemSize.Width;
            }
        }
        /// <summary>
        /// 把图表中所有的面板全部更新。
        /// 向“chartPanels”面板组中增加需要显示的面板，并设置各个面板的属性；更新“aidedChartPanels”面板中的系列。
        /// </summary>
        private void UpdateChartElement()
        {
            // Both collections are emptied first, so each call builds the panel set from nothing.
            chartPanels.Clear();
            aidedChartPanels.Clear();

            // 向面板组添加菜单面板对象。
            AddChartPanel("KLine", 55.0, 20, 20, 20, 0, true, true, false);

            // 向面板组添加成交量面板对象。
            AddChartPanel("Volume", 40.0, 20, 0, 0, 20, true, true, false);

            // 向面板组添加指标菜单面板对象。
            AddChartPanel("IndicatorMenu", 5.0, 0, 0, 0, 0, false, false, false);

            // 更新K线面板对象。
            int i = 0;
            // The five periods produce lines named MA5 to MA60 over closePrices, each colored by
            // the next entry of the KLine panel's ColorCollection, which needs at least five
            // colors.
            chartPanels["KLine"].Periods = new List<int>(new int[] { 5, 10, 20, 30, 60 });
            // The candle series is kept in a local so the volume columns below can be linked to
            // it.
            CandleStickSeries kLineSeries = AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
            kLineSeries.RelatedStockCodeInfo = this.correspondingStockCodeInfo;
            foreach (int each in chartPanels["KLine"].Periods)
            {
                AddSimpleMovingAverageTrendLine("KLine", "MA" + Convert.ToString(each), closePrices, new Pen(chartPanels["KLine"].ColorCollection[i++], 0.1f), each);
            }

            // 更新成交量面板对象。
            i = 0;
            // The volume moving averages MAVOL5, MAVOL10 and MAVOL20 are computed over
            // tradeVolumes rather than closePrices.
            chartPanels["Volume"].Periods = new List<int>(new int[] { 5, 10, 20 });
            ColumnSeries columnSeries = AddColumnSeries("Volume", "Vol", tradeVolumes, times);
            columnSeries.RelatedCandleStickSeries = kLineSeries;
            foreach (int each in chartPanels["Volume"].Periods)
            {
                // Colors are taken from the KLine panel's collection with i restarted at 0, so
                // MAVOL5 shares MA5's color, MAVOL10 shares MA10's, and so on.
                AddSimpleMovingAverageTrendLine("Volume", "MAVOL" + Convert.ToString(each), tradeVolumes, new Pen(chartPanels["KLine"].ColorCollection[i++], 0.1f), each);
            }
        }
        /// <summary>
        /// 更新指标面板，添加指标面板中的曲线。
        /// </summary>
        /// <param name="chartPanel">指标面板。</param>
        private void AddIndicatorLines(ChartPanel chartPanel)
        {
            // A panel with no name cannot be matched to a table row, so it is left without lines.
            if (null == chartPanel.PanelName)
            {
                return;
            }
            int i = 0;
            SQLiteDataHandler handler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
            // Single quotes in the name are doubled so the name stays inside the SQL literal; O'X
            // becomes 'O''X'.
            string cmdText = "Select * From IndicatorIntroduction Where Name = '" + chartPanel.PanelName.Replace("'", "''") + "'";
            DataRow drIndicatorIntro = handler.ExecuteDataRow(cmdText);
            // An empty Period field, which is also what Convert.ToString gives for DBNull, means
            // there is nothing to compute, and the panel keeps no lines.
            if (string.IsNullOrEmpty(Convert.ToString(drIndicatorIntro["Period"])))
            {
                return;
            }
            // LineName and LineCategory are parallel slash-separated lists whose entry j describes
            // output line j; names A/B/C with categories Trend/Trend/Column give two pen lines and
            // one column series.
            string[] lineNames = Convert.ToString(drIndicatorIntro["LineName"]).Split('/');
            string[] lineCategories = Convert.ToString(drIndicatorIntro["LineCategory"]).Split('/');

            //当计算指标曲线时，使用反射调用，把“kLines”和每个周期值都作为参数传入。
            List<object> parameters = new List<object>();
            //获取所有周期值，并保存到“chartPanel.Periods”值中。
            chartPanels[chartPanel.PanelName].Periods = new List<int>();
            // A Period value of "12/26/9" yields the periods 12, 26 and 9, and a part that is not
            // an integer makes Convert.ToInt32 throw.
            string[] periods = Convert.ToString(drIndicatorIntro["Period"]).Split('/');
            foreach (string each in periods)
            {
                chartPanels[chartPanel.PanelName].Periods.Add(Convert.ToInt32(each));
                // InitialPeriods keeps the periods read from the table; it is appended to here
                // rather than replaced.
                chartPanels[chartPanel.PanelName].InitialPeriods.Add(Convert.ToInt32(each));
            }

            // The argument order is kLines and then each period in table order, so periods 12/26/9
            // invoke Calculate<Name>(kLines, 12, 26, 9), and the method's parameter list has to
            // match that count.
            parameters.Add(kLines);
            foreach (int each in chartPanels[chartPanel.PanelName].Periods)
            {
                parameters.Add(each);
            }
            //计算指标数值。
            Type type = this.GetType();
            // Only a private or otherwise non-public instance method named Calculate plus the
            // panel name is found, and if none exists the panel is left without lines.
            MethodInfo method = type.GetMethod("Calculate" + chartPanel.PanelName,
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            // Element j of the returned array holds the values for line j of LineName.
            List<decimal>[] valueArrays = method.Invoke(this, parameters.ToArray()) as List<decimal>[];
            // 更新指标指标曲线面板对象。
            for (int j = 0; j < lineNames.Length; j++)
            {
                // Trend lines take the next color of the panel's collection, Column lines become
                // column series, Aid lines get a white dashed pen, and any other category is
                // skipped; i only advances for Trend lines.
                switch (lineCategories[j])
                {
                    case "Trend":
                        chartPanel.AddTrendLineSeries(lineNames[j], valueArrays[j], times, new Pen(chartPanel.ColorCollection[i++], 0.1f));
                        break;
                    case "Column":
                        chartPanel.AddColumnSeries(lineNames[j], valueArrays[j], times, false);
                        break;
                    case "Aid":
                        Pen aidPen = new Pen(Color.White, 0.1f);
                        aidPen.DashStyle = DashStyle.Dash;
                        chartPanel.AddTrendLineSeries(lineNames[j], valueArrays[j], times, aidPen);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 改变指标图表面板名称和曲线。
        /// </summary>
        /// <param name="oldIndicatorName">当前指标对象名称。</param>
        /// <param name="newIndicatorName">新指标对象名称。</param>
        private void ChangeIndicatorPanel(string oldIndicatorName, string newIndicatorName)
        {
            // Nothing happens when there is no current name or when the new name already has a
            // panel, so one panel is never stored under two keys.
            if (null == oldIndicatorName || chartPanels.ContainsKey(newIndicatorName))
            {
                return;
            }
            int i = 0;
            // The panel already stored under the old name is reused, so every property not cleared
            // below carries over to the new indicator.
            ChartPanel indicatorPanel = new ChartPanel();
            indicatorPanel = chartPanels[oldIndicatorName];
            //把所有曲线对象、标题画刷和周期都清除掉。
            indicatorPanel.PanelName = newIndicatorName;
            // Clearing all three series lists and both period lists leaves an empty panel to be
            // refilled from the new indicator's row.
            indicatorPanel.TrendLineSeriesList.Clear();
            indicatorPanel.CandleStickSeriesList.Clear();
            indicatorPanel.ColumnSeriesList.Clear();
            indicatorPanel.TitleFontBrush = new SolidBrush(Color.White);
            indicatorPanel.Periods.Clear();
            indicatorPanel.InitialPeriods.Clear();
            //将原先保存在“chartPanels”字典类型对象中的项移除，添加新的项。
            chartPanels.Remove(oldIndicatorName);
            aidedChartPanels[1] = indicatorPanel;
            chartPanels.Add(newIndicatorName, indicatorPanel);
            SQLiteDataHandler handler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
            string cmdText = "Select * From IndicatorIntroduction Where Name = '" + newIndicatorName.Replace("'", "''") + "'";
            DataRow drIndicatorIntro = handler.ExecuteDataRow(cmdText);
            // Unlike AddIndicatorLines, a Period made only of spaces also counts as empty;
            // returning here leaves the panel renamed but empty, and currentIndicatorName
            // unchanged.
            if (null == drIndicatorIntro["Period"] || Convert.ToString(drIndicatorIntro["Period"]).Trim() == string.Empty)
            {
                return;
            }
            string[] lineNames = Convert.ToString(drIndicatorIntro["LineName"]).Split('/');
            string[] lineCategories = Convert.ToString(drIndicatorIntro["LineCategory"]).Split('/');
            //当计算指标曲线时，使用反射调用，把“kLines”和每个周期值都作为参数传入。
            List<object> parameters = new List<object>();
            //获取所有周期值，并保存到“chartPanel.Periods”值中。
            chartPanels[newIndicatorName].Periods = new List<int>();
            string[] periods = Convert.ToString(drIndicatorIntro["Period"]).Split('/');
            foreach (string each in periods)
            {
                chartPanels[newIndicatorName].Periods.Add(Convert.ToInt32(each));
                chartPanels[newIndicatorName].InitialPeriods.Add(Convert.ToInt32(each));
            }

            // The reflection call takes kLines first and then each period, in the same way as
            // AddIndicatorLines.
            parameters.Add(kLines);
            foreach (int each in chartPanels[newIndicatorName].Periods)
            {
                parameters.Add(each);
            }
            //计算指标数值。
            Type type = this.GetType();
            MethodInfo method = type.GetMethod("Calculate" + newIndicatorName,
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            List<decimal>[] valueArrays = method.Invoke(this, parameters.ToArray()) as List<decimal>[];
            // 更新指标指标曲线面板对象。
            for (int j = 0; j < lineNames.Length; j++)
            {
                switch (lineCategories[j])
                {
                    case "Trend":
                        chartPanels[newIndicatorName].AddTrendLineSeries(lineNames[j], valueArrays[j], times,
                            new Pen(chartPanels[newIndicatorName].ColorCollection[i++], 0.1f));
                        break;
                    case "Column":
                        // A Volume indicator's columns are created with the flag set to true and
                        // linked to the candle series named KLine in the KLine panel, as
                        // UpdateChartElement does for the main volume panel.
                        if (newIndicatorName == "Volume")
                        {
                            ColumnSeries cs = chartPanels[newIndicatorName].AddColumnSeries(lineNames[j], valueArrays[j],
                                times, true);
                            cs.RelatedCandleStickSeries = chartPanels["KLine"].FindCandleStickSeries("KLine");
                        }
                        else
                            chartPanels[newIndicatorName].AddColumnSeries(lineNames[j], valueArrays[j], times, false);
                        break;
                    case "Aid":
                        Pen aidPen = new Pen(Color.White, 0.1f);
                        aidPen.DashStyle = DashStyle.Dash;
                        chartPanels[newIndicatorName].AddTrendLineSeries(lineNames[j], valueArrays[j], times, aidPen);
                        break;
                    default:
                        break;
                }
            }
            // currentIndicatorName changes only after the lines are added, and then only this
            // panel's range is recomputed and redrawn.
            currentIndicatorName = newIndicatorName;
            SetVisiblePanelMaxAndMin(chartPanels[newIndicatorName]);
            DrawChartPanel(chartPanels[newIndicatorName]);
        }
        /// <summary>
        /// 给面板增加新的曲线对象。
        /// </summary>
        /// <param name="indicatorName">面板名称。</param>
        /// <param name="_periods">全部周期。必须包含之前的周期，如果不包括，不会计算之前的曲线。</param>
        internal void UpdateNewPeriodToIndicatorPanel(string indicatorName, List<int> _periods)
        {
            // An unknown indicator name is ignored.
            if (!chartPanels.ContainsKey(indicatorName))
            {
                return;
            }
            int i = 0;
            ChartPanel indicatorPanel = chartPanels[indicatorName];
            SQLiteDataHandler handler = new SQLiteDataHandler("Quotation.db3", "<database-password>");
            string cmdText = "Select * From IndicatorIntroduction Where Name = '" + indicatorName.Replace("'", "''") + "'";
            // No Period check is made here because the periods come from the caller; the panel's
            // Periods and InitialPeriods lists are left unchanged.
            DataRow drIndicatorIntro = handler.ExecuteDataRow(cmdText);
            string[] lineNames = Convert.ToString(drIndicatorIntro["LineName"]).Split('/');
            string[] lineCategories = Convert.ToString(drIndicatorIntro["LineCategory"]).Split('/');
            //当计算指标曲线时，使用反射调用，把“kLines”和每个周期值都作为参数传入。
            List<object> parameters = new List<object>();
            // _periods has to hold every period the Calculate method expects, in order; for
            // example, passing [5, 10, 20, 60] invokes Calculate<Name>(kLines, 5, 10, 20, 60).
            parameters.Add(kLines);
            foreach (int each in _periods)
            {
                parameters.Add(each);
            }
            //计算指标数值。
            Type type = this.GetType();
            MethodInfo method = type.GetMethod("Calculate" + indicatorName,
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            // The new series are added to whatever the panel already holds, because nothing is
            // cleared first.
            List<decimal>[] valueArrays = method.Invoke(this, parameters.ToArray()) as List<decimal>[];
            // 更新指标指标曲线面板对象。
            for (int j = 0; j < lineNames.Length; j++)
            {
                switch (lineCategories[j])
                {
                    case "Trend":
                        chartPanels[indicatorName].AddTrendLineSeries(lineNames[j], valueArrays[j], times, new Pen(chartPanels[indicatorName].ColorCollection[i++], 0.1f));
                        break;
                    case "Column":
                        chartPanels[indicatorName].AddColumnSeries(lineNames[j], valueArrays[j], times, false);
                        break;
                    case "Aid":
                        Pen aidPen = new Pen(Color.White, 0.1f);
                        aidPen.DashStyle = DashStyle.Dash;
                        chartPanels[indicatorName].AddTrendLineSeries(lineNames[j], valueArrays[j], times, aidPen);
                        break;
                    default:
                        break;
                }
            }
            // The value range is recomputed before drawing, so the added lines are scaled together
            // with the existing ones.
            SetVisiblePanelMaxAndMin(chartPanels[indicatorName]);
            DrawChartPanel(chartPanels[indicatorName]);
        }
        #endregion 更新图表元素。
        #region 辅助方法。
        /// <summary>
        /// 检查指定索引中的记录与它之前记录的日期进行比较，都查当前记录是否为新的一个月的第一天。
        /// </summary>
        /// <param name="index">要检查判断的记录。</param>
        private bool IsFirstDayOfMonth(int index, List<Kline> _kLines)
        {
            bool result = false;
            // An index out of range is never treated as a month start, and index 0 always is.
            if (index < 0 || index >= kLines.Count)
            {
                result = false;
            }
            else if (index == 0)
            {
                result = true;
            }
            else
            {
                string dateOfBefore = Convert.ToString(_kLines[index - 1].Time);
                string dateOfCurrent = Convert.ToString(_kLines[index].Time);
                // The bar time is compared as a decimal string: in an eight-digit yyyyMMdd value,
                // characters 4–5 are MM, so the result is true exactly when MM differs from that
                // of the previous bar.
                if (dateOfCurrent.Substring(4, 2) != dateOfBefore.Substring(4, 2))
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
        /// 判断从指定x坐标开始排列的指标菜单项是否会超出指定面板。
        /// </summary>
        /// <param name="chartPanel">指定面板。</param>
        /// <param name="startX">开始的x坐标。</param>
        /// <returns></returns>
        private bool IsOverFlowChartPanel(ChartPanel chartPanel, int startX)
        {
            bool isOverFlow = false;
            int beginPositionX = startX;
            // Each item advances the start by its rounded width plus overlapWidth, the same step
            // the layout uses, and overflow is reported once a start position reaches the panel's
            // right edge.
            for (int i = 0; i < indicatorMenuItems.Count; i++)
            {
                // Only start positions are tested; with right edge 500, start 100 and items 120
                // wide with overlapWidth 8, the starts are 100, 228, 356 and 484, so a fifth item,
                // starting at 612, is needed to report overflow.
                if (beginPositionX >= chartPanel.RectPanel.Right)
                {
                    isOverFlow = true;
                    break;
                }

                // Measuring begins at item 0 whatever firstVisibleMenuItemIndex is, so the test
                // covers the whole menu.
                SizeF itemSize = this.CreateGraphics().MeasureString(
                    indicatorMenuItems[i].MenuItemName, indicatorMenuFont);
                beginPositionX += Convert.ToInt32(itemSize.Width);
                beginPositionX += overlapWidth;
            }
            return isOverFlow;
        }
        /// <summary>
        /// 获取指标面板的名字。
        /// </summary>
        /// <param name="location">鼠标移动时，鼠标所处的当前位置。</param>
        /// <returns></returns>
        private string GetChartPanelName(Point location)
        {
            string result = null;
            // The first panel in dictionary order whose rectangle contains the point wins, and
            // null is returned when the point lies outside every panel.
            foreach (ChartPanel each in chartPanels.Values)
            {
                if (each.RectPanel.Contains(location))
                {
                    result = each.PanelName;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 把日期和时间转换为星期。
        /// </summary>
        /// <param name="_dateAndTime"></param>
        /// <returns></returns>
        private string WeekConverter(ulong _dateAndTime)
        {
            string result = string.Empty;
            string dateAndTime = Convert.ToString(_dateAndTime);
            DateTime timeValue = new DateTime();
            // A ten-digit value is a minute-bar time whose first two digits are years after 1990,
            // followed by month and day; any other value is read as yyyyMMdd from its first eight
            // digits.
            if (dateAndTime.Length == 10)
            {
                //当K线类型为分钟时，时间为10位数字，前两位为相对1990年的年份。
                int year = Convert.ToInt32(dateAndTime.Substring(0, 2)) + 1990;
                int month = Convert.ToInt32(dateAndTime.Substring(2, 2));
                int day = Convert.ToInt32(dateAndTime.Substring(4, 2));
                timeValue = new DateTime(year, month, day);
            }
            else
            {
                timeValue = new DateTime(Convert.ToInt32(dateAndTime.Substring(0, 4)), 
                    Convert.ToInt32(dateAndTime.Substring(4, 2)),
                    Convert.ToInt32(dateAndTime.Substring(6, 2)));
            }
            // The result is a single Chinese weekday character; the default branch covers only
            // Sunday, since the other six days have their own cases.
            DayOfWeek week = timeValue.DayOfWeek;
            switch (week)
            {
                case DayOfWeek.Monday:
                    result = "一";
                    break;
                case DayOfWeek.Tuesday:
                    result = "二";
                    break;
                case DayOfWeek.Wednesday:
                    result = "三";
                    break;
                case DayOfWeek.Thursday:
                    result = "四";
                    break;
                case DayOfWeek.Friday:
                    result = "五";
                    break;
                case DayOfWeek.Saturday:
                    result = "六";
                    break;
                default:
                    result = "日";
                    break;
            }
            return result;
        }
        /// <summary>
        /// 截取出需要显示的K线类型。
        /// </summary>
        /// <param name="kType">行情数据中的K线类型。</param>
        /// <returns></returns>
        private string KTypeToString(KType kType)
        {
            // A K-line type not listed below gives an empty string.
            string result = string.Empty;
            switch (kType)
            {
                case Alnonex.Framework.Communication.KType.KTYPE_MIN:
                    result = "1分钟";
                    break;
                case Alnonex.Framework.Communication.KType.KTYPE_MIN5:
                    result = "5分钟";
                    break;
                case Alnonex.Framework.Communication.KType.KTYPE_MIN15:
                    result = "15分钟";
                    break;
                case Alnonex.Framework.Communication.KType.KTYPE_MIN30:
                    result = "30分钟";
                    break;
                case Alnonex.Framework.Communication.KType.KTYPE_MIN60:
                    result = "60分钟";
                    break;
                case Alnonex.Framework.Communication.KType.KTYPE_MIN120:
                    result = "120分钟";
                    break;
                case Alnonex.Framework.Communication.KType.KTYPE_DAY:
                    result = "日线";
                    break;
                case Alnonex.Framework.Communication.KType.KTYPE_WEEK:
                    result = "周线";
                    break;
                case Alnonex.Framework.Communication.KType.KTYPE_MONTH:
                    result = "月线";
                    break;
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// 将“crossCurveIndex”重置为正确的值。
        /// </summary>
        private void ResetCrossCurveIndex()
        {
            // Nothing is changed while the cross curve is hidden.
            if (!isShowCrossCurve)
            {
                return;
            }
            //如果当前“crossCurveIndex”越界了，选择最大值与最小值之间的中间值。
            if (crossCurveIndex< firstVisibleRecordIndex - 1 || crossCurveIndex > lastVisibleRecordIndex - 1)
            {
                // The midpoint uses Convert.ToInt32, which rounds halves to even; first 100 and
                // last 161 give 0.5 × 261 = 130.5, which becomes 130.
                crossCurveIndex = Convert.ToInt32(0.5 * (firstVisibleRecordIndex + lastVisibleRecordIndex));
            }
        }
        #endregion 辅助方法。
        /// <summary>
        /// 初始化通讯。
        /// </summary>
        private void InitCommunication()
        {
            // nResult is passed by reference, and after GetKLine its value is used as the number
            // of bars to read.
            int nResult = 20000;
            int marketResult = 0;
            int requestResultForNewestKLine = 1;

            // If the stock or its K-line info is missing, the method returns before the lists are
            // touched, so they keep their previous contents.
            IStockInfo correspondingStockObject = h5.GetStockInfo(correspondingStockCodeInfo.MarketType, stockCode, false);
            if (null == correspondingStockObject)
            {
                return;
            }
            IKInfo kInfo = correspondingStockObject.GetKInfo(currentKType, 1, 0, ref nResult);
            if (null == kInfo)
            {
                return;
            }
            kInfo.GetKLine(currentKType, 0, 0, ref nResult);
            // The four lists are parallel: index i in each refers to the same bar, and a null bar
            // is skipped in all four so they stay aligned.
            kLines.Clear();
            times.Clear();
            closePrices.Clear();
            tradeVolumes.Clear();
            for (int i = 0; i < nResult; i++)
            {
                Kline kLine = kInfo.GetKLineByIndex(i);
                if (null != kLine)
                {
                    kLines.Add(kLine);
                    times.Add(kLine.Time);
                    closePrices.Add(kLine.ClosePrice);
                    tradeVolumes.Add(kLine.TotalVolume);
                    // The last bar's time is parsed with the same two layouts as WeekConverter:
                    // ten digits with a 1990 year offset for minute types, and yyyyMMdd otherwise.
                    if (i == nResult - 1)
                    {
                        switch (currentKType)
                        {
                            case Alnonex.Framework.Communication.KType.KTYPE_MIN:
                            case Alnonex.Framework.Communication.KType.KTYPE_MIN5:
                            case Alnonex.Framework.Communication.KType.KTYPE_MIN15:
                            case Alnonex.Framework.Communication.KType.KTYPE_MIN30:
                            case Alnonex.Framework.Communication.KType.KTYPE_MIN60:
                            case Alnonex.Framework.Communication.KType.KTYPE_MIN120:
                                int year = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(0, 2)) + 1990;
                                int month = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(2, 2));
                                int day = Convert.ToInt32(Convert.ToString(kLine.Time).Substring(4, 2));
                                currentTradingTime = new DateTime(year, month, day);
                                break;
                            default:
                                currentTradingTime = new DateTime(Convert.ToInt32(Convert.ToString(kLine.Time).Substring(0, 4)),
                                    Convert.ToInt32(Convert.ToString(kLine.Time).Substring(4, 2)),
                                    Convert.ToInt32(Convert.ToString(kLine.Time).Substring(6, 2)));
                                break;
                        }
                    }
                }
            }
            // A separate day-bar request is made; after GetKLine, requestResultForNewestKLine
            // holds the number of day bars, and the last of them supplies the volume.
            IKInfo kInfo_0 = correspondingStockObject.GetKInfo(KType.KTYPE_DAY, 1, 0, ref requestResultForNewestKLine);
            kInfo_0.GetKLine(KType.KTYPE_DAY, 0, 0, ref requestResultForNewestKLine);
            // CodeType is written as upper-case hexadecimal: a value whose text starts with 1 and
            // ends with 0, such as 0x1100 ("1100"), keeps TotalVolume as it is, while one such as
            // 0x1201 ("1201") multiplies it by 100.
            string marketWeekILL = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();

			if (requestResultForNewestKLine != 0)
            {
                if (Convert.ToString(marketWeekILL).StartsWith("1") && Convert.ToString(marketWeekILL).Substring(Convert.ToString(marketWeekILL).Length - 1, 1) == "0")
                {
                    currentVolume = kInfo_0.GetKLineByIndex(requestResultForNewestKLine - 1).TotalVolume;
                }
                else
                {
                    currentVolume = kInfo_0.GetKLineByIndex(requestResultForNewestKLine - 1).TotalVolume * 100;
				}
			}
			else
			{
				// With no day bars returned, the current volume is zero.
				currentVolume = 0;
			}

            // 给“currentTradingTime”变量赋值。
            IMarketOverview correspondingMarketObject = h5.GetSupportMarketInfo(correspondingStockCodeInfo.MarketType, 2000, ref marketResult);
            if (correspondingMarketObject.TradeDate != 0)
            {
                string tradeDate = Convert.ToString(correspondingMarketObject.TradeDate);
                currentTradingTime = new DateTime(Convert.ToInt32(tradeDate.Substring(0, 4)), Convert.ToInt32(tradeDate.Substring(4, 2)), Convert.ToInt32(tradeDate.Substring(6, 2)));
            }
            else if (requestResultForNewestKLine != 0) //没有返回最新K线时，不能使用最新K线的时间。
            {
                string lastTradingTime = Convert.ToString(kInfo_0.GetKLineByIndex(requestResultForNewestKLine - 1).Time);
                currentTradingTime = new DateTime(Convert.ToInt32(lastTradingTime.Substring(0, 4)), Convert.ToInt32(lastTradingTime.Substring(4, 2)), Convert.ToInt32(lastTradingTime.Substring(6, 2)));
            }
            else
            {
                currentTradingTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            }

            // The stock is subscribed for two request types at the day K-line type, and
            // RecvSubStock receives the updates.
            int[] arrRequestIDS = { (int)RequestType.NewestDataType, (int)RequestType.DynamicDataType };
            h5.SubStock((byte)1, (ushort)KType.KTYPE_DAY, correspondingStockCodeInfo.MarketType, stockCode, 2, ref arrRequestIDS, RecvSubStock, -1);
        }
        /// <summary>
        /// 接收最新的股票信息。
        /// </summary>
        /// <param name="stockInfo">股票对象。</param>
        /// <param name="regID">注册ID。</param>
        /// <param name="results">接收的数据结果集。</param>
        /// <param name="resultId">结果ID。</param>
        /// <param name="connectID">连接ID。</param>
        /// <returns></returns>
        internal int RecvSubStock(IStockInfo stockInfo, int regID, int results, ref int[] resultId, int connectID)
        {
            // Quotes for codes other than this chart's stock or its superposed stocks are ignored,
            // as is anything after the control is disposed; every path returns 0.
            string stockCode = stockInfo.GetInItInfo().StockCode;

            if ((stockCode != this.stockCode && !superposedStockCollection.ContainsKey(stockCode)) || this.IsDisposed)
            {
                return 0;
            }

            // The callback only queues the quote under a lock on the queue; drawing happens
            // elsewhere.
            ISimpleQuote simpleQuote = stockInfo.GetSimpleQuoteInfo();
            if (null != simpleQuote)
            {
                // 把接收到的股票信息都保存到集合中。
                lock (stockCodeSimpleQuotes)
                {
                    stockCodeSimpleQuotes.Enqueue(new KeyValuePair<string, ISimpleQuote>(stockCode, simpleQuote));
                }
            }

            // A new worker thread is created only when none exists or the previous one has
            // stopped, so one thread at a time drains the queue.
            if (updateDataToQuoteChartThread == null || updateDataToQuoteChartThread.ThreadState == System.Threading.ThreadState.Stopped)
            {
                this.updateDataToQuoteChartThread = new System.Threading.Thread(
                    delegate()
                    {
                        try
                        {
                            // The worker ends at once if the control is disposed, the queue is
                            // empty or there are no panels to update.
                            if (this.IsDisposed || stockCodeSimpleQuotes == null || stockCodeSimpleQuotes.Count == 0 || chartPanels.Count == 0)
                            {
                                return;
                            }
                            // Count is read outside the lock and checked again inside it before
                            // Dequeue, so an empty queue is never dequeued.
                            while (stockCodeSimpleQuotes.Count > 0 && !this.IsDisposed)
                            {
                                KeyValuePair<string, ISimpleQuote> newestQuote;
                                lock (stockCodeSimpleQuotes)
                                {
                                    if (stockCodeSimpleQuotes.Count == 0)
                                    {
                                        break;
                                    }
                                    newestQuote = stockCodeSimpleQuotes.Dequeue();
                                }
                                // BeginInvoke posts each quote to the UI thread without waiting,
                                // so the worker can keep draining the queue.
                                if (this.InvokeRequired)
                                {
                                    this.BeginInvoke(new SubControlInvoke(UpdateNewestDataToChart), new object[] { newestQuote });
                                }
                                else
                                {
                                    UpdateNewestDataToChart(newestQuote);
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // An exception ends the worker after its message is printed, and the
                            // next callback finds the thread Stopped and starts a new one.
                            Console.WriteLine(exception.Message);
                        }
                    }
                );
                updateDataToQuoteChartThread.Start();
            }
            else if (updateDataToQuoteChartThread.ThreadState == System.Threading.ThreadState.Unstarted)
            {
                // A thread that was created but never started is started here instead of being
                // replaced.
                this.updateDataToQuoteChartThread.Start();
            }
            return 0;
        }
    }
}
