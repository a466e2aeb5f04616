/*
 * Works out where order and deal marks sit on the "TimeLine" panel, finds which trend-line or
 * column series lies under the mouse at a given point index, lays out the indicator tab strip, and
 * replaces the indicator panel with a new indicator. Mark positions come from turning each event
 * time into a minute index counted from the session start, less any long breaks already over. That
 * index becomes an X through LeftSpace and AxisSpace, and a Y through CoordinateValueToPanelValue
 * on the "最新" series. Switching indicators keeps the old ChartPanel object under a new key, reads
 * its lines from SQLite, fills them through a reflected "Calculate" method, then rescales and
 * redraws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Communication;



namespace Alnonex.Framework.Quote
{
    public partial class NewTimeLineChart : QuoteChart
    {
        #region Event

        /// <summary>
        /// 根据下单信息和图形信息设置下单标记的区域
        /// </summary>
        private void SetOrderInfoMarkRegion()
        {
            // Nothing is placed when there are no orders, no "TimeLine" panel, or no trend series
            // on it yet; every order's existing Region is then left as it was.
            if (orderInfos.Count == 0||!chartPanels.ContainsKey("TimeLine")||chartPanels["TimeLine"].TrendLineSeriesList.Count == 0)
            {
                return;
            }

            foreach (OrderInfo orderInfo in orderInfos)
            {
                DateTime orderTime = orderInfo.OrderTime;
                // Session start on the order's own date, using the hour and minute of the first
                // entry in startAndEndTime.Value with seconds set to zero.
                DateTime currentListDateTimeStartTime = new DateTime(orderTime.Year, orderTime.Month, orderTime.Day, startAndEndTime.Value[0].Hour, startAndEndTime.Value[0].Minute, 0);
                // Only the Hours and Minutes parts of the difference are used, so seconds are
                // dropped. Example: start 9:30 and order at 10:15:40 give 0*60+45 = 45.
                int periodCount = orderTime.Subtract(currentListDateTimeStartTime).Hours * 60 + orderTime.Subtract(currentListDateTimeStartTime).Minutes;
                //去掉12：30到13：30
                foreach (var listInfoTime in breakTimes)
                {
                    // A break is taken off only when its end (Value) is before the order and it
                    // lasts at least 30 minutes, since the axis has no points for those minutes.
                    // Example: start 9:30, break 11:30–13:00 (90 min), order 13:10 gives 220 − 90
                    // = 130.
                    if (listInfoTime.Value.CompareTo(orderTime) < 0 && (listInfoTime.Value.Subtract(listInfoTime.Key).Hours * 60 + listInfoTime.Value.Subtract(listInfoTime.Key).Minutes >= 30))
                    {
                        periodCount = periodCount - ((listInfoTime.Value.Subtract(listInfoTime.Key).Hours) * 60 + (listInfoTime.Value.Subtract(listInfoTime.Key).Minutes));
                    }
                }
                // Only orders that land on a point already present in "最新" get a region. A
                // negative index, from an order before the start, or one past the last point keeps
                // the old Region.
                if (periodCount >= 0 && chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints.Count - 1 >= periodCount)
                {

                    // One AxisSpace per minute to the right of LeftSpace.
                    float baseX = Convert.ToSingle(LeftSpace + periodCount * AxisSpace);
                    float baseY = CoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints[periodCount].Data);

                    // A square of side 4*AxisSpace, centred on the point horizontally and placed
                    // wholly above it, so the order mark sits over the price line. Example:
                    // AxisSpace 2, baseX 100, baseY 50 gives (96, 42, 8, 8).
                    orderInfo.Region = new Rectangle(new Point(Convert.ToInt32(baseX - 2 * AxisSpace), Convert.ToInt32(baseY - 4 * AxisSpace)), new Size(Convert.ToInt32(4 * AxisSpace), Convert.ToInt32(4 * AxisSpace)));
                }
            }
        }
        /// <summary>
        /// 根据成交信息和图形信息设置成交标记的区域
        /// </summary>
        private void SetDealInfoMarkRegion()
        {
            // Same guard as for orders, checked against dealInfos.
            if (dealInfos.Count == 0 || !chartPanels.ContainsKey("TimeLine") || chartPanels["TimeLine"].TrendLineSeriesList.Count == 0)
            {
                return;
            }

            foreach (DealInfo dealInfo in dealInfos)
            {
                DateTime dealTime = dealInfo.DealTime;
                DateTime currentListDateTimeStartTime = new DateTime(dealTime.Year, dealTime.Month, dealTime.Day, startAndEndTime.Value[0].Hour, startAndEndTime.Value[0].Minute, 0);
                // Same minute index as for orders, taken from DealTime, with the same break
                // subtraction below.
                int periodCount = dealTime.Subtract(currentListDateTimeStartTime).Hours * 60 + dealTime.Subtract(currentListDateTimeStartTime).Minutes;
                //去掉12：30到13：30
                foreach (var listInfoTime in breakTimes)
                {
                    if (listInfoTime.Value.CompareTo(dealTime) < 0 && (listInfoTime.Value.Subtract(listInfoTime.Key).Hours * 60 + listInfoTime.Value.Subtract(listInfoTime.Key).Minutes >= 30))
                    {
                        periodCount = periodCount - ((listInfoTime.Value.Subtract(listInfoTime.Key).Hours) * 60 + (listInfoTime.Value.Subtract(listInfoTime.Key).Minutes));
                    }
                }
                if (periodCount >= 0 && chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints.Count - 1 >= periodCount)
                {

                    float baseX = Convert.ToSingle(LeftSpace + periodCount * AxisSpace);
                    float baseY = CoordinateValueToPanelValue(chartPanels["TimeLine"], chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints[periodCount].Data);

                    // Unlike the order mark, the square's top edge is at the price Y, so the deal
                    // mark hangs below the line. Example: baseY 50 and AxisSpace 2 give top 50,
                    // bottom 58.
                    dealInfo.Region = new Rectangle(new Point(Convert.ToInt32(baseX - 2 * AxisSpace), Convert.ToInt32(baseY)), new Size(Convert.ToInt32(4 * AxisSpace), Convert.ToInt32(4 * AxisSpace)));
                }
            }
        }
        /// <summary>
        /// 设置目前选中的曲线，返回鼠标所在的折线，一条
        /// </summary>
        /// <param name="currentIndex"></param>
        /// <param name="mousePoint"></param>
        /// <returns></returns>
        private Object JudgeSelectedAndMousedOnSeries(int currentIndex, Point mousePoint)
        {
            // Stays null unless a series is hit. When several are hit the last one tested wins, so
            // columns beat trend lines in a panel and later panels beat earlier ones.
            Object selectedObject = null;
            float leftY;
            foreach (ChartPanel currentPanel in chartPanels.Values)
            {
                // In panels the mouse is not over, every trend and column series loses its
                // selected and moused-on flags before the panel is skipped.
                if (!currentPanel.WorkSpace.Contains(mousePoint))
                {
                    foreach (TrendLineSeries trendLineSeries in currentPanel.TrendLineSeriesList)
                    {
                        trendLineSeries.IsSelected = false;
                        trendLineSeries.IsMousedOn = false;
                    }
                    foreach (ColumnSeries columnSerie in currentPanel.ColumnSeriesList)
                    {
                        columnSerie.IsSelected = false;
                        columnSerie.IsMousedOn = false;
                    }
                    continue;
                }
                
                foreach (TrendLineSeries currentTrendLineSeries in currentPanel.TrendLineSeriesList)
                {
                    // Series with no point at currentIndex are skipped and keep their flags.
                    if (currentIndex < currentTrendLineSeries.TrendLinePoints.Count && currentIndex>=0)
                    {
                        //第一个横坐标+十字线横坐标
                        float baseX = currentPanel.WorkSpace.Left + 2 + Convert.ToSingle(currentIndex * AxisSpace);
                        float rightXofLeftRect = baseX;
                        decimal mouseOnTrendLineSeriesValue = Convert.ToDecimal(currentTrendLineSeries.TrendLinePoints[currentIndex].Data);
                        float baseY = CoordinateValueToPanelValue(currentPanel, mouseOnTrendLineSeriesValue);
                        // With the mouse at or right of the point, the hit box spans toward the
                        // next point. At the last point it falls back to that point itself, which
                        // gives a flat box.
                        if (mousePoint.X >= baseX)
                        {
                            decimal leftTrendLineSeriesValue = (decimal)(-1.111);
                            if (currentIndex + 1 < currentTrendLineSeries.TrendLinePoints.Count)
                            {
                                leftTrendLineSeriesValue = Convert.ToDecimal(currentTrendLineSeries.TrendLinePoints[currentIndex + 1].Data);
                            }
                            else
                            {
                                leftTrendLineSeriesValue = Convert.ToDecimal(currentTrendLineSeries.TrendLinePoints[currentTrendLineSeries.TrendLinePoints.Count - 1].Data);
                            }
                            leftY = Convert.ToSingle(CoordinateValueToPanelValue(currentPanel, leftTrendLineSeriesValue));
                        }
                        else
                        {
                            // With the mouse left of the point, the box moves one AxisSpace left
                            // and pairs the point with the one before it, or with the first point
                            // when crossCurveIndex is not above zero and in range. These Y values
                            // are rounded to whole pixels.
                            rightXofLeftRect = (Convert.ToSingle(baseX - AxisSpace));
                            if (crossCurveIndex > 0 && crossCurveIndex < currentTrendLineSeries.TrendLinePoints.Count)
                            {
                                decimal rightTrendLineSeriesValue = Convert.ToDecimal(currentTrendLineSeries.TrendLinePoints[currentIndex - 1].Data);
                                leftY = Convert.ToInt32(CoordinateValueToPanelValue(currentPanel, rightTrendLineSeriesValue));
                            }
                            else
                            {
                                //是0的话，就让它显示第一个
                                decimal rightTrendLineSeriesValue = Convert.ToDecimal(currentTrendLineSeries.TrendLinePoints[0].Data);
                                leftY = Convert.ToInt32(CoordinateValueToPanelValue(currentPanel, rightTrendLineSeriesValue));
                            }
                        }
                        RectangleF rectF = new RectangleF();
                        // The box covers the vertical span between the two Ys and is at least 1
                        // pixel tall, so a flat segment can still be hit. Example: baseY 80 and
                        // leftY 83 give top 80, height 3.
                        if (leftY >= baseY)
                        {
                            rectF = new RectangleF(new PointF(rightXofLeftRect, baseY), new SizeF(Convert.ToSingle(AxisSpace), leftY - baseY < 1 ? 1 : leftY - baseY));
                        }
                        else
                        {
                            rectF = new RectangleF(new PointF(rightXofLeftRect, leftY), new SizeF(Convert.ToSingle(AxisSpace), baseY - leftY < 1 ? 1 : baseY - leftY));
                        }
                        // A hit series is returned without its flags being set here; a missed
                        // series is cleared.
                        if (rectF.Contains(mousePoint))
                        {
                            selectedObject = currentTrendLineSeries;
                        }
                        else
                        {
                            currentTrendLineSeries.IsMousedOn = false;
                            currentTrendLineSeries.IsSelected = false;

                        } 
                    }
                }
                foreach (ColumnSeries currentColumnSeries in currentPanel.ColumnSeriesList)
                {
                    if (currentIndex >= 0 && currentIndex < currentColumnSeries.ColumnPoints.Count)
                    {
                        // A column runs from the Y of its value down to the Y of zero.
                        double topY = CoordinateValueToPanelValue(currentPanel, Convert.ToDecimal(currentColumnSeries.ColumnPoints[currentIndex].Data));
                        double bottomY = CoordinateValueToPanelValue(currentPanel, new decimal(0));
                        // A hit counts only when both ends are inside WorkSpace and the mouse Y is
                        // strictly between them. X is not tested, because the column comes from
                        // currentIndex.
                        if (topY >= currentPanel.WorkSpace.Top)
                        {
                            if (bottomY <= currentPanel.WorkSpace.Bottom)
                            {
                                if (mousePoint.Y < bottomY && mousePoint.Y > topY)
                                {
                                    // 移至柱体上
                                    selectedObject = currentColumnSeries;
                                    // Skips the flag clearing below for the column that was hit.
                                    continue;
                                }
                            }
                        }
                        currentColumnSeries.IsMousedOn = false;
                        currentColumnSeries.IsSelected = false;
                    }
                }
            }
            return selectedObject;
        }


        #endregion

        #region Functions to Update
        /// <summary>
        /// Lays indicator tabs left to right as trapezoid paths, keeping each path for drawing and
        /// a Region for hit testing.
        /// </summary>
        private void UpdateIndicatorMenuPanel(ChartPanel targetChartPanel)
        {
            float baseX = 10;
            SizeF menuItemSizeF = new SizeF();
            // The height of a sample string gives every tab the same vertical centre inside
            // RectPanel.
            using (Graphics measureGraphics = CreateGraphics()) menuItemSizeF = measureGraphics.MeasureString("Alnonex", indicatorMenuFont);
            var baseY = targetChartPanel.RectPanel.Top + (targetChartPanel.RectPanel.Height - menuItemSizeF.Height) / 2;
            foreach (var indicatorMenuItem in indicatorMenuItems)
            {
                using (Graphics measureGraphics = CreateGraphics()) menuItemSizeF = measureGraphics.MeasureString(indicatorMenuItem.MenuItemName, indicatorMenuFont);
                // The top edge is the text width plus 2*overlapWidth, the bottom edge is inset by
                // overlapWidth at each side, and the last point closes the shape. Example: baseX
                // 10, width 40, overlap 5, height 12 give top 10→60 and bottom 15→55.
                PointF[] points = new PointF[]{new PointF(baseX, baseY), 
                                               new PointF(baseX + menuItemSizeF.Width +2 * overlapWidth, baseY), 
                                               new PointF(baseX + overlapWidth + menuItemSizeF.Width, baseY + menuItemSizeF.Height), 
                                               new PointF(baseX + overlapWidth, baseY + menuItemSizeF.Height)
                                               ,new PointF(baseX,baseY)};
                GraphicsPath path = new GraphicsPath();
                path.AddLines(points);

                indicatorMenuItem.MenuPath = path;

                indicatorMenuItem.LocationRegion = new Region(path);
                // Moving on by width+overlapWidth makes neighbouring tops overlap by overlapWidth.
                // Example: the next tab starts at 55, left of the previous top-right at 60.
                baseX += (overlapWidth + menuItemSizeF.Width);
            }
        }

        private void ChangeIndicatorPanel(string oldIndicatorName,String newIndicatorName)
        {
            // Does nothing without an old name, or when the new indicator already has a panel.
            if (oldIndicatorName == null || chartPanels.ContainsKey(newIndicatorName)) return;
            //全体移除，产生的个数，参数个数
            int count = 0;
            ChartPanel aidedChartPanel = new ChartPanel();
            // The new ChartPanel is replaced at once by the existing one, so layout is kept while
            // its name, series, brush and periods are reset.
            aidedChartPanel = chartPanels[oldIndicatorName];
            //使用之前的面板的信息，设置名称
            aidedChartPanel.PanelName = newIndicatorName;
            //初始化该面板的相关曲线信息
            aidedChartPanel.TrendLineSeriesList.Clear();
            aidedChartPanel.CandleStickSeriesList.Clear();
            aidedChartPanel.ColumnSeriesList.Clear();
            aidedChartPanel.TitleFontBrush = new SolidBrush(Color.White);


            aidedChartPanel.Periods.Clear();
            aidedChartPanel.InitialPeriods.Clear();

            // The panel is moved from the old key to the new one, and slot 2 of aidedChartPanels
            // is pointed at it.
            chartPanels.Remove(oldIndicatorName);
            //第三个是指标面板
            aidedChartPanels[2] = aidedChartPanel;
            chartPanels.Add(newIndicatorName, aidedChartPanel);
            //更换面板
            SQLiteDataHandler sqliteDataHandler = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD_PLACEHOLDER");
            //判断指标名称
            string sql = "Select * From IndicatorIntroduction Where Name = '" + (newIndicatorName == null ? null : newIndicatorName.Replace("'", "''")) + "'";
            // Reads one row of IndicatorIntroduction with Period, LineName and LineCategory;
            // single quotes in the name are doubled to stay inside the SQL literal.
            DataRow indicatorRow = sqliteDataHandler.ExecuteDataRow(sql);

            //如果不存在的话，则不执行
            if (indicatorRow["Period"] == null || Convert.ToString(indicatorRow["Period"]).Trim() == string.Empty) return;
            //计算参数
            string[] lines = Convert.ToString(indicatorRow["LineName"]).Split('/');
            // LineName and LineCategory are slash-separated lists read side by side, so entry i of
            // each describes one drawn line.
            string[] lineType = Convert.ToString(indicatorRow["LineCategory"]).Split('/');
            List<object> parameters = new List<object>();
            //必须是最新的内存中的走势线
            chartPanels[newIndicatorName].Periods = new List<int>();
            string periods = Convert.ToString(indicatorRow["Period"]);

            // Period holds slash-separated integers. Example: "12/26/9" sets both Periods and
            // InitialPeriods to [12, 26, 9].
            foreach (string parameter in periods.Split('/'))
            {
                chartPanels[newIndicatorName].Periods.Add(Convert.ToInt32(parameter));
                chartPanels[newIndicatorName].InitialPeriods.Add(Convert.ToInt32(parameter));
            }

            //必须依从于分时图，尽量是最新的数据列表
            //添加分时曲线
            parameters.Add(chartPanels["TimeLine"].TrendLineSeriesList[0]);
            // The arguments are the first TimeLine trend series followed by each period in order,
            // e.g. (series, 12, 26, 9). They must match the parameters of the reflected method.
            foreach (int period in chartPanels[newIndicatorName].Periods)
            {
                parameters.Add(period);
            }
            //不必计算分时，只需计算相关指标的相关属性
            MethodInfo dynMethod = this.GetType().GetMethod("Calculate" + newIndicatorName, BindingFlags.NonPublic | BindingFlags.Instance);
            // Looks for a private instance method named "Calculate" plus the indicator name. If
            // none exists, the panel stays renamed and empty and is not redrawn.
            if (dynMethod == null) return;
            // The result is read as one decimal list per line, indexed in step with lines.
            List<decimal>[] indicatorValue = dynMethod.Invoke(this, parameters.ToArray()) as List<decimal>[];
            //根据指标的名称添加相应的画图曲线
            for (int i = 0; i < lines.Length; i++)
            {
                switch (lineType[i])
                {
                    case "Trend":
                        // count hands colors from ColorCollection in turn, so only trend lines use
                        // them: the first gets color 0, the next color 1.
                        chartPanels[newIndicatorName].AddTrendLineSeries(lines[i], indicatorValue[i], new Pen(chartPanels[newIndicatorName].ColorCollection[count++], (float)0.1));
                        break;
                    case "Column":
                        //只有成交量才有之前的柱状图
                        if (newIndicatorName == "Volume")
                        {
                            // Only Volume columns pass true and are linked to the KLine panel's
                            // "最新" series; all other columns pass false and get no link.
                            ColumnSeries tempColumnSeries = chartPanels[newIndicatorName].AddColumnSeries(lines[i], indicatorValue[i], true);
                            tempColumnSeries.RelatedTrendLineSeries = chartPanels["KLine"].FindTrendLineSeries("最新");
                        }
                        else
                        {
                            chartPanels[newIndicatorName].AddColumnSeries(lines[i], indicatorValue[i], false);
                        }
                        break;
                    case "Aid":
                        //虚线
                        Pen pen = new Pen(Color.White, (float)0.1);
                        // Aid lines are thin white dashed reference lines.
                        pen.DashStyle = DashStyle.Dash;
                        chartPanels[newIndicatorName].AddTrendLineSeries(lines[i], indicatorValue[i], pen);
                        break;
                    // Unknown categories add no series.
                    default:
                        break;
                }
            }

            // Set only after the series are added. The visible Y range is then worked out again
            // before drawing, so the new lines fit the panel.
            currentIndicatorName = newIndicatorName;
            //进行描点操作
            SetVisibleYAxisMaxAndMin();
            DrawTimeLineChart();

        }
        #endregion
    }
}
