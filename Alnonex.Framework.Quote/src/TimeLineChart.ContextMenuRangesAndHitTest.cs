/*
 * Builds the right-click menu of the intraday time-line chart, along with the layout helpers its
 * handlers rely on. Menu clicks do one of four things: add or remove the current stock in the
 * local SQLite watch list and the shared GlobalData table and code list; export a quote snapshot
 * or intraday rows through tradeBizUnity; open a dialog form, closing any earlier instance first;
 * or change chart state. Handlers that change the price scale or the overlays then call
 * SetVisibleYAxisMaxAndMin before the mark-region methods and DrawTimeLineChart, because mark
 * rectangles are placed with the Y ranges just computed. JudgeSelectedAndMousedOnSeries hit-tests
 * the series under the mouse, and UpdateIndicatorMenuPanel lays out the indicator tab strip along
 * a panel's bottom edge.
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
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// TimeLineChart类
    /// </summary>
    public partial class TimeLineChart : QuoteChart
    {
        /// <summary>
        /// 初始化右键菜单选项
        /// </summary>
        private void InitContextMenuStrip()
        {
            // All items are built and wired inside one try, so an exception logs and stops adding
            // the remaining items, while items added before the failure stay in the menu.
            try
            {
                //定义菜单列表
                ToolStripMenuItem optionalShareTMSI = new ToolStripMenuItem();

                //自选股菜单
                optionalShareTMSI.Click += delegate(object sender, EventArgs eventArgs)
                {
                    string strSQL = string.Empty;
                    // A fresh handler on the local Quotation.db3 file is opened on each click.
                    SQLiteDataHandler sqlite = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD_PLACEHOLDER");
                    //更新本地自选股
                    if ("加入自选" == optionalShareTMSI.Text)
                    {
                        string AverageTradedVolume = "";
                        string strMarket = GlobalData.getStrMarket(GlobalData.getMarketType(stockCode));//市场名称
                        // A newly added row gets the fixed text 0.000 in its five-day average
                        // volume column.
                        AverageTradedVolume = "0.000";

                        // The new ID is one above the largest existing ID. On an empty table Max
                        // yields NULL, whose text is empty, so i stays 0 and the first row gets ID
                        // 1; with MaxID 7 the new row gets ID 8.
                        System.Data.DataTable DT = sqlite.ExecuteDataTable(" Select Max(ID) As MaxID From optionalstocks ");
                        int i = 0;
                        if (DT != null && DT.Rows.Count > 0)
                        {
                            if (DT.Rows[0]["MaxID"].ToString() != "")
                            {
                                i = Convert.ToInt32(DT.Rows[0]["MaxID"]);
                            }
                        }
                        // The in-memory table gets the same ID, code and name, so views reading
                        // GlobalData.OptionalStocksDT see the stock without reloading the
                        // database.
                        DataRow dr = GlobalData.OptionalStocksDT.NewRow();
                        dr["ID"] = i + 1;
                        dr["StockID"] = correspondingStockCodeInfo.StockID;
                        dr["StockName"] = correspondingStockCodeInfo.StockName;
                        GlobalData.OptionalStocksDT.Rows.Add(dr);

                        // TradedDate is stored as an eight-digit year-month-day text built from
                        // currentTradingTime, with D2 padding turning month 3 and day 5 into 03
                        // and 05. Code and name pass through EscapeSqlText so a quote inside them
                        // stays within the SQL literal.
                        strSQL = " Insert Into OptionalStocks (ID, 代码, 名称, HistoryFiveAverageTradedVolume, TradedDate) Values ("
                            + (i + 1) + ", '"
                            + EscapeSqlText(correspondingStockCodeInfo.StockID) + "', '"
                            + EscapeSqlText(correspondingStockCodeInfo.StockName) + "', '"
                            + AverageTradedVolume + "', '"
                            + Convert.ToString(currentTradingTime.Year)
                            + String.Format("{0:D2}", currentTradingTime.Month)
                            + String.Format("{0:D2}", currentTradingTime.Day)

                            + "')";
                        sqlite.ExecuteNonQuery(strSQL);
                        // The Contains check keeps the code list free of duplicates when the same
                        // stock is added again.
                        if (!GlobalData.optionCode.Contains(correspondingStockCodeInfo.StockID))
                            GlobalData.optionCode.Add(correspondingStockCodeInfo.StockID);
                    }
                    else
                    {
                        // Deletion matches on the code column, so every database row with this
                        // code is removed whatever its ID.
                        strSQL = "Delete From  OptionalStocks Where 代码 = '" + EscapeSqlText(correspondingStockCodeInfo.StockID) + "'";
                        sqlite.ExecuteNonQuery(strSQL);
                        if (GlobalData.optionCode.Contains(correspondingStockCodeInfo.StockID))
                            GlobalData.optionCode.Remove(correspondingStockCodeInfo.StockID);
                        // In-memory rows are matched on the StockID column and removed by
                        // position.
                        for (int index = 0; index < GlobalData.OptionalStocksDT.Rows.Count; index++)
                        {
                            if (GlobalData.OptionalStocksDT.Rows[index]["StockID"].ToString().Equals(correspondingStockCodeInfo.StockID))
                            {
                                GlobalData.OptionalStocksDT.Rows.RemoveAt(index);
                            }
                        }
                    }
                };
                this.ContextMenuStrip.Items.Add(optionalShareTMSI);
                //*************************************
                ToolStripMenuItem sharingHolderTMSI = new ToolStripMenuItem();
                // This item and several later ones are created hidden; they appear only once their
                // Visible is set to true.
                sharingHolderTMSI.Text = "持股机构";
                sharingHolderTMSI.Visible = false;
                // Closing a still-open instance before creating a new one keeps this handler from
                // stacking holder forms; the same close-then-create pattern repeats for the other
                // dialog items below.
                sharingHolderTMSI.Click += delegate(object sender, EventArgs eventArgs)
                { if (sharingHolderForm != null && !sharingHolderForm.IsDisposed) { sharingHolderForm.Close(); }
                sharingHolderForm = new SharingHolderForm();
                sharingHolderForm.StartPosition = FormStartPosition.CenterScreen;
                    sharingHolderForm.Show(); };

                this.ContextMenuStrip.Items.Add(sharingHolderTMSI);
                //*************************************
                ToolStripMenuItem outcardboardSTMI = new ToolStripMenuItem();
                // 导出文件 is a parent item with no click handler of its own; its two sub-items do the
                // exporting.
                outcardboardSTMI.Text = "导出文件";
                ToolStripMenuItem currentQuoteTMSI = new ToolStripMenuItem();
                currentQuoteTMSI.Text = "实时快照";
                // The snapshot export wraps the latest quote for the current code in a one-element
                // list and passes it in the first data slot of outPortDataToExcle, with the other
                // two data slots null. Nothing is exported when no quote is found for the code.
                currentQuoteTMSI.Click += delegate(object sender, EventArgs eventArgs)
                 {
                     List<QuoteData> ltQuoteData = new List<QuoteData>();
                     string strStockCode = correspondingStockCodeInfo.StockID;//代码
                     string strStockName = correspondingStockCodeInfo.StockName;//名称
                     QuoteData qd = GlobalData.getQuoteInfo(strStockCode);
                
                     if (qd != null)
                     {
                         ltQuoteData.Add(qd);

                         List<string> ls = tradeBizUnity.getQuoteColumnName();

                         string strName = strStockCode + "实时快照";

                         tradeBizUnity.outPortDataToExcle(ls, ltQuoteData, null, null, "quoteData", strName, strStockCode, strStockName);
                     }
                 };
                outcardboardSTMI.DropDownItems.Add(currentQuoteTMSI);

                //导出文件
                ToolStripMenuItem CurrentTimesharingTMSI = new ToolStripMenuItem();
                CurrentTimesharingTMSI.Text = "分时数据";
                // The intraday export fetches trend rows for the code, its market name, its stock
                // name and preClosePrice, and passes them in the second data slot. A null or empty
                // result exports nothing.
                CurrentTimesharingTMSI.Click += delegate(object sender, EventArgs eventArgs)
                 {
                     string strStockCode = correspondingStockCodeInfo.StockID;
                     string strStockName = correspondingStockCodeInfo.StockName;
                     string strStockmarket = GlobalData.getStrMarket(GlobalData.getMarketType(strStockCode));

                     List<outPortTrendUnit> ltTrendUnit = GlobalData.getTrendUnitInfo(strStockCode, strStockmarket, strStockName, preClosePrice);

                     if (ltTrendUnit != null && ltTrendUnit.Count > 0)
                     {
                         List<string> ls = tradeBizUnity.getTimeColumnName();

                         string strName = strStockCode + "分时数据";

                         tradeBizUnity.outPortDataToExcle(ls, null, ltTrendUnit, null, "timeData", strName, strStockCode, strStockName);
                     }
                 };
                outcardboardSTMI.DropDownItems.Add(CurrentTimesharingTMSI);
                outcardboardSTMI.Enabled = true;
                this.ContextMenuStrip.Items.Add(outcardboardSTMI);
                //**************************************
                ToolStripMenuItem priceLimitingCoordinateTMSI = new ToolStripMenuItem();
                priceLimitingCoordinateTMSI.Text = "涨跌停坐标";
                // Toggles between a scale fitted to the data and one pinned to the limit prices,
                // and keeps the check mark in line with the flag.
                priceLimitingCoordinateTMSI.Click += delegate(object sender, EventArgs eventArgs)
                {
                    isPriceLimitCoordinate = !isPriceLimitCoordinate;

                    if (isPriceLimitCoordinate)
                        priceLimitingCoordinateTMSI.Checked = true;
                    else
                        priceLimitingCoordinateTMSI.Checked = false;

                    // Ranges are recomputed first because both mark-region methods turn prices
                    // into pixels with the new Y range; the redraw comes last.
                    SetVisibleYAxisMaxAndMin();
                    SetDealInfoMarkRegion();
                    SetOrderInfoMarkRegion();
                    DrawTimeLineChart();
                };
                this.ContextMenuStrip.Items.Add(priceLimitingCoordinateTMSI);
                //**************************************
                ToolStripMenuItem adjustingParameterSTMI = new ToolStripMenuItem();
                adjustingParameterSTMI.Text = "调整指标参数";
                // The cross-curve point's Y picks which panel's indicator parameters the form
                // edits, so it is the panel the cross line currently sits in.
                adjustingParameterSTMI.Click += delegate(object sender, EventArgs eventArgs)
                    {
                        KeyValuePair<Point, bool> isCrossPoint = this.GetCrossCurvePoint();

                        if (adjustingParameterForm != null && !adjustingParameterForm.IsDisposed) { adjustingParameterForm.Close(); }
                        // The form receives this chart and the chosen panel name.
                        adjustingParameterForm = new AdjustingParameterForm(this, GetChartPanelName(isCrossPoint.Key.Y));
                        adjustingParameterForm.StartPosition = FormStartPosition.CenterScreen;
                        adjustingParameterForm.Show();
                    };
                this.ContextMenuStrip.Items.Add(adjustingParameterSTMI);
                //**************************************
                ToolStripMenuItem superposingStockTMSI = new ToolStripMenuItem();
                // The label embeds GlobalData.productName, so it follows that setting.
                superposingStockTMSI.Text = string.Format("叠加{0}", GlobalData.productName);
                superposingStockTMSI.Visible = false;
                superposingStockTMSI.Click += delegate(object sender, EventArgs eventArgs)
                    {
                        if (superposingStockForm != null && !superposingStockForm.IsDisposed) { superposingStockForm.Close(); }
                        superposingStockForm = new SuperposingStockForm(h5, this);
                        superposingStockForm.StartPosition = FormStartPosition.CenterScreen;
                        superposingStockForm.Show();
                    };
                this.ContextMenuStrip.Items.Add(superposingStockTMSI);
                //**************************************
                ToolStripMenuItem deleteOverlappingStockTMSI = new ToolStripMenuItem();
                deleteOverlappingStockTMSI.Text = string.Format("删除叠加{0}", GlobalData.productName);
                deleteOverlappingStockTMSI.Visible = false;
                // Removing overlays rebuilds the TimeLine panel's series list with only the
                // non-superposed series, then clears the overlay previous closes and trend units.
                deleteOverlappingStockTMSI.Click += delegate(object sender, EventArgs eventArgs)
                    {
                        List<TrendLineSeries> trendLineSeriesList = new List<TrendLineSeries>();
                        foreach (TrendLineSeries trendLineSeries in chartPanels[ChartElement.ChartPanelName.TimeLine.ToString()].TrendLineSeriesList)
                        {
                            if (trendLineSeries.IsSuperposed) { continue; }
                            trendLineSeriesList.Add(trendLineSeries);
                        }

                        // After the list is replaced, ranges and marks are recomputed and the
                        // chart is redrawn, so the axis no longer accounts for the removed overlay
                        // lines.
                        chartPanels[ChartElement.ChartPanelName.TimeLine.ToString()].TrendLineSeriesList = trendLineSeriesList;
                        superposedPreClosePrices.Clear();
                        superposedTrendUnitsCollection.Clear();

                        SetVisibleYAxisMaxAndMin();
                        SetOrderInfoMarkRegion();
                        SetDealInfoMarkRegion();
                        DrawTimeLineChart();
                    };
                this.ContextMenuStrip.Items.Add(deleteOverlappingStockTMSI);
                //**************************************
                ToolStripMenuItem basicInformationTMSI = new ToolStripMenuItem();
                basicInformationTMSI.Text = "基本资料";
                basicInformationTMSI.Visible = false;
                basicInformationTMSI.Click += delegate(object sender, EventArgs eventArgs)
                    {
                        if (basicInfoForm != null && !basicInfoForm.IsDisposed) { basicInfoForm.Close(); }
                        basicInfoForm = new BasicInfoForm();
                        basicInfoForm.StartPosition = FormStartPosition.CenterScreen;
                        basicInfoForm.Show();
                    };
                this.ContextMenuStrip.Items.Add(basicInformationTMSI);
                //**************************************
                ToolStripMenuItem belongingPlateTMSI = new ToolStripMenuItem();
                belongingPlateTMSI.Text = "所属板块";
                belongingPlateTMSI.Visible = false;
                belongingPlateTMSI.Click += delegate(object sender, EventArgs eventArgs)
                    {
                        if (belongedPlateForm != null && !belongedPlateForm.IsDisposed) { belongedPlateForm.Close(); }
                        belongedPlateForm = new BelongedPlateForm(this);
                        belongedPlateForm.StartPosition = FormStartPosition.CenterScreen;
                        belongedPlateForm.Show();
                    };
                this.ContextMenuStrip.Items.Add(belongingPlateTMSI);
                //**************************************
                ToolStripMenuItem abolishFunctionMemoTMSI = new ToolStripMenuItem();
                abolishFunctionMemoTMSI.Text = string.Format("{0}备忘录", GlobalData.productName);
                abolishFunctionMemoTMSI.Visible = false;
                abolishFunctionMemoTMSI.Click += delegate(object sender, EventArgs eventArgs)
                    {
                        if (stockMemorandumForm != null && !stockMemorandumForm.IsDisposed) { stockMemorandumForm.Close(); }
                        stockMemorandumForm = new StockMemorandumForm();
                        stockMemorandumForm.StartPosition = FormStartPosition.CenterScreen;
                        stockMemorandumForm.Show();
                    };
                this.ContextMenuStrip.Items.Add(abolishFunctionMemoTMSI);
            }
            catch (Exception e)
            {
                // Failures are only logged; the menu keeps whatever items were added before the
                // exception.
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(e.ToString());
            }
        }

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Doubling a single quote is how SQL puts a quote inside a quoted literal, so ab'c
            // becomes ab''c. Null yields an empty string, so the concatenation never meets null.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据最大最小值的设定，更新面板的最大最小显示值
        /// </summary>
        private void SetVisibleYAxisMaxAndMin()
        {
            // Each panel's Y range is computed independently; a panel with no usable points keeps
            // its previous range.
            try
            {
                //备份chartPanels中的ChartPanel对象
                List<ChartPanel> chartPanelsValueList = new List<ChartPanel>();
                // Values are copied into a list first, so the loop walks a snapshot of the panels
                // present at the start.
                foreach (var item in chartPanels.Values)
                {
                    chartPanelsValueList.Add(item);
                }

                foreach (ChartPanel chartPanel in chartPanelsValueList)
                {
                    // The indicator menu strip carries no data, so it has no range to set.
                    if (chartPanel.PanelName == ChartPanelName.IndicatorMenu.ToString()) continue;

                    // Starting from opposite extremes means any real point replaces them; if none
                    // does, the sentinels survive and the panel is skipped further down.
                    decimal maxValue = decimal.MinValue;
                    decimal minValue = decimal.MaxValue;
                    decimal temp;

                    foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                    {
                        if (0 == trendLineSeries.TrendLinePoints.Count) continue;
                        // While overlays are shown, superposed series on the TimeLine panel are
                        // rescaled into the main stock's price terms: multiplied by preClosePrice
                        // and divided by the overlay's own previous close. With a main close of
                        // 10, an overlay close of 20 and an overlay point of 22, the point maps to
                        // 11 and both lines share one axis.
                        if (ChartPanelName.TimeLine.ToString() == chartPanel.PanelName && isSuperposedState)
                        {
                            if (trendLineSeries.IsSuperposed)
                            {
                                // The overlay's previous close is looked up by its related stock
                                // and indexed by the count difference between tradedDates and
                                // historyDates, minus one. When tradedDates is not longer, the
                                // first entry is used.
                                temp = tradedDates.Count > historyDates.Count ? superposedPreClosePrices[trendLineSeries.RelatedStockCodeInfo][tradedDates.Count - historyDates.Count - 1] : superposedPreClosePrices[trendLineSeries.RelatedStockCodeInfo][0];
                                for (int i = 0; i < trendLineSeries.TrendLinePoints.Count; i++)
                                {
                                    // decimal.MinValue marks a missing point and is kept out of
                                    // the range.
                                    if (trendLineSeries.TrendLinePoints[i].Data == decimal.MinValue) continue;
                                    if (minValue > (trendLineSeries.TrendLinePoints[i].Data * preClosePrice / temp)) minValue = (trendLineSeries.TrendLinePoints[i].Data * preClosePrice / temp);
                                    if (maxValue < (trendLineSeries.TrendLinePoints[i].Data * preClosePrice / temp)) maxValue = (trendLineSeries.TrendLinePoints[i].Data * preClosePrice / temp);
                                }
                            }
                            else
                            {
                                for (int i = 0; i < trendLineSeries.TrendLinePoints.Count; i++)
                                {
                                    if (trendLineSeries.TrendLinePoints[i].Data == decimal.MinValue) continue;
                                    if (minValue > trendLineSeries.TrendLinePoints[i].Data) minValue = trendLineSeries.TrendLinePoints[i].Data;
                                    if (maxValue < trendLineSeries.TrendLinePoints[i].Data) maxValue = trendLineSeries.TrendLinePoints[i].Data;
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < trendLineSeries.TrendLinePoints.Count; i++)
                            {
                                if (trendLineSeries.TrendLinePoints[i].Data == decimal.MinValue) continue;
                                if (minValue > trendLineSeries.TrendLinePoints[i].Data) minValue = trendLineSeries.TrendLinePoints[i].Data;

                                if (maxValue < trendLineSeries.TrendLinePoints[i].Data) maxValue = trendLineSeries.TrendLinePoints[i].Data;
                            }
                        }
                    }

                    // Column series widen the same range; their points are read without the
                    // missing-point check used for trend lines.
                    foreach (ColumnSeries iS in chartPanel.ColumnSeriesList)
                    {
                        if (0 == iS.ColumnPoints.Count) continue;

                        for (int i = 0; i < iS.ColumnPoints.Count; i++)
                        {
                            if (maxValue < iS.ColumnPoints[i].Data) maxValue = iS.ColumnPoints[i].Data;
                            if (minValue > iS.ColumnPoints[i].Data) minValue = iS.ColumnPoints[i].Data;
                        }
                    }

                    // A panel with no data keeps its old range, and the remaining panels are
                    // still updated.
                    if ((minValue == decimal.MaxValue) || (maxValue == decimal.MinValue)) continue;
                    // The volume panel always starts at zero, so its bars grow from the bottom
                    // edge and only the top follows the data.
                    if ((ChartPanelName.Volume.ToString()) == chartPanel.PanelName)
                    {
                        chartPanel.YMinValue = System.Convert.ToDecimal(0);
                        chartPanel.YMaxValue = maxValue;
                    }
                    else if (ChartPanelName.TimeLine.ToString() == chartPanel.PanelName)
                    {
                        // The change-percent scale is symmetric around preClosePrice and uses
                        // whichever of min or max lies further from it.
                        if (!isPriceLimitCoordinate)//涨跌幅坐标
                        {
                            decimal temp1 = Math.Abs(preClosePrice - minValue) > Math.Abs(preClosePrice - maxValue) ? Math.Abs(preClosePrice - minValue) : Math.Abs(preClosePrice - maxValue);

                            // If every point equals the previous close the span would be zero, so
                            // one percent of the close is used instead.
                            if (temp1 == decimal.Zero) temp1 = preClosePrice * new decimal(0.01);
                            // A span above 10 percent, or between 9 and 10.9 percent, is used as
                            // is; any other span is padded by 20 percent. With close 10 and
                            // extreme 10.5, the span 0.5 is padded to 0.6, giving an axis of 9.4
                            // to 10.6. With extreme 11, the span 1.0 falls between 0.9 and 1.09,
                            // so the axis is exactly 9 to 11.
                            if (temp1 > preClosePrice * new decimal(0.1) || (temp1 > preClosePrice * new decimal(0.09) && temp1 < preClosePrice * new decimal(0.109)))
                            {
                                chartPanel.YMaxValue = preClosePrice + temp1;
                                chartPanel.YMinValue = preClosePrice - temp1;
                            }
                            else
                            {
                                chartPanel.YMaxValue = preClosePrice + temp1 * new decimal(1.2);
                                chartPanel.YMinValue = preClosePrice - temp1 * new decimal(1.2);
                            }
                        }
                        else
                        {
                            // Limit-price mode pins the axis to upLimitPrice and downLimitPrice
                            // regardless of the data.
                            chartPanel.YMaxValue = upLimitPrice;
                            chartPanel.YMinValue = downLimitPrice;
                        }
                    }
                    else
                    {
                        // Other indicator panels fit their raw min and max with no padding.
                        chartPanel.YMinValue = minValue;
                        chartPanel.YMaxValue = maxValue;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception here leaves the failing panel and all panels after it with their
                // previous ranges.
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(e.ToString());
            }
        }

        /// <summary>
        /// 更新委托信息
        /// </summary>
        private void SetOrderInfoMarkRegion()
        {
            try
            {
                // Nothing is placed when there are no orders, no TimeLine panel, or no series in
                // that panel yet.
                if (orderInfos.Count == 0 || !chartPanels.ContainsKey(ChartPanelName.TimeLine.ToString())
                    || chartPanels[ChartPanelName.TimeLine.ToString()].TrendLineSeriesList.Count == 0) return;

                foreach (OrderInfo orderInfo in orderInfos)
                {
                    DateTime orderTime = orderInfo.OrderTime;
                    // The point index is the number of minutes since the session start on the
                    // order's own day. Hours*60+Minutes drops seconds, so 09:31:45 after a 09:30
                    // start gives index 1.
                    DateTime startTime = new DateTime(orderTime.Year, orderTime.Month, orderTime.Day, startAndEndTime.Value[0].Hour, startAndEndTime.Value[0].Minute, 0);
                    int index = orderTime.Subtract(startTime).Hours * 60 + orderTime.Subtract(startTime).Minutes;

                    // A break that ended before the order is subtracted from the index, so the
                    // index counts trading minutes only; breaks shorter than 30 minutes are left
                    // in. With a 09:30 start and a break from 11:30 to 13:00, an order at 13:05
                    // gives 215 minus 90, that is index 125.
                    foreach (KeyValuePair<DateTime, DateTime> breakTime in breakTimes)
                    {
                        if (breakTime.Value.CompareTo(orderTime) < 0 && breakTime.Value.Subtract(breakTime.Key).Hours * 60 + breakTime.Value.Subtract(breakTime.Key).Minutes < 30) continue;

                        if (breakTime.Value.CompareTo(orderTime) < 0)
                        {
                            index -= (breakTime.Value.Subtract(breakTime.Key).Hours * 60 + breakTime.Value.Subtract(breakTime.Key).Minutes);
                        }
                    }

                    // An index past the last point of the 最新 series, such as a time beyond the
                    // data received so far, gets no new region and keeps any region it had before.
                    if (chartPanels[ChartPanelName.TimeLine.ToString()].FindTrendLineSeries("最新").TrendLinePoints.Count - 1 < index)
                    {
                        continue;
                    }
                    
                    float x;
                    float y;

                    // X uses the same spacing as the trend points, LeftSpace plus index times
                    // AxisSpace. Y is the latest price at that index mapped into panel pixels.
                    x = Convert.ToSingle(LeftSpace + index * AxisSpace);
                    y = CoordinateValueToPanelValue(chartPanels[ChartPanelName.TimeLine.ToString()], chartPanels[ChartPanelName.TimeLine.ToString()].FindTrendLineSeries("最新").TrendLinePoints[index].Data);

                    // The order mark is a square of side 4*AxisSpace, centred on x, with its
                    // bottom edge at the price point so it sits above the line.
                    orderInfo.Region = new Rectangle(new Point(Convert.ToInt32(x - 2 * AxisSpace), Convert.ToInt32(y - 4 * AxisSpace)), new Size(Convert.ToInt32(4 * AxisSpace), Convert.ToInt32(4 * AxisSpace)));
                }
            }
            catch (Exception e)
            {
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(e.ToString());
            }
        }

        /// <summary>
        /// 更新成交信息
        /// </summary>
        private void SetDealInfoMarkRegion()
        {
            try
            {
                if (dealInfos.Count == 0 || !chartPanels.ContainsKey(ChartPanelName.TimeLine.ToString())
                    || chartPanels[ChartPanelName.TimeLine.ToString()].TrendLineSeriesList.Count == 0) return;

                // Deals use the same index and break arithmetic as orders, applied to the deal
                // time.
                foreach (DealInfo dealInfo in dealInfos)
                {
                    DateTime dealTime = dealInfo.DealTime;
                    DateTime startTime = new DateTime(dealTime.Year, dealTime.Month, dealTime.Day, startAndEndTime.Value[0].Hour, startAndEndTime.Value[0].Minute, 0);
                    // The same rules apply here: whole minutes from the session start, breaks of
                    // 30 minutes or more that ended earlier are subtracted, and indexes past the
                    // last point are skipped.
                    int index = dealTime.Subtract(startTime).Hours * 60 + dealTime.Subtract(startTime).Minutes;

                    foreach (KeyValuePair<DateTime, DateTime> breakTime in breakTimes)
                    {
                        if (breakTime.Value.CompareTo(dealTime) < 0 && breakTime.Value.Subtract(breakTime.Key).Hours * 60 + breakTime.Value.Subtract(breakTime.Key).Minutes < 30) continue;

                        if (breakTime.Value.CompareTo(dealTime) < 0)
                        {
                            index -= (breakTime.Value.Subtract(breakTime.Key).Hours * 60 + breakTime.Value.Subtract(breakTime.Key).Minutes);
                        }
                    }

                    if (chartPanels[ChartPanelName.TimeLine.ToString()].FindTrendLineSeries("最新").TrendLinePoints.Count - 1 < index)
                    {
                        continue;
                    }
                    
                    float x;
                    float y;

                    x = Convert.ToSingle(LeftSpace + index * AxisSpace);
                    y = CoordinateValueToPanelValue(chartPanels[ChartPanelName.TimeLine.ToString()], chartPanels[ChartPanelName.TimeLine.ToString()].FindTrendLineSeries("最新").TrendLinePoints[index].Data);

                    // Unlike the order mark, the deal square hangs below the price point with its
                    // top edge at y, so an order and a deal at the same minute occupy separate
                    // squares.
                    dealInfo.Region = new Rectangle(new Point(Convert.ToInt32(x - 2 * AxisSpace), Convert.ToInt32(y)), new Size(Convert.ToInt32(4 * AxisSpace), Convert.ToInt32(4 * AxisSpace)));
                }
            }
            catch (Exception e)
            {
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(e.ToString());
            }
        }

        /// <summary>
        /// 判断当前显示的指标系列、叠加系列，以便供“调整指标参数spanel”绘图
        /// </summary>
        private Object JudgeSelectedAndMousedOnSeries(int currentIndex, Point mousePoint)
        {
            try
            {
                Object result = null;

                // Panels that do not contain the mouse have every series cleared of its selected
                // and moused-on flags; only the panel under the mouse is hit-tested.
                foreach (ChartPanel chart in chartPanels.Values)
                {
                    if (!chart.WorkSpace.Contains(mousePoint))
                    {
                        foreach (TrendLineSeries trendLineSeries in chart.TrendLineSeriesList)
                        {
                            trendLineSeries.IsSelected = false;
                            trendLineSeries.IsMousedOn = false;
                        }

                        foreach (ColumnSeries columnSeries in chart.ColumnSeriesList)
                        {
                            columnSeries.IsSelected = false;
                            columnSeries.IsMousedOn = false;
                        }
                        continue;
                    }

                    foreach (TrendLineSeries trendLineSeries in chart.TrendLineSeriesList)
                    {
                        // A series too short for currentIndex, or a negative index, is skipped and
                        // keeps its flags.
                        if (currentIndex >= trendLineSeries.TrendLinePoints.Count || currentIndex < 0)
                        {
                            continue;
                        }

                        // x is the pixel of the current point: the workspace left edge plus a
                        // 2-pixel offset plus index times AxisSpace.
                        float x = chart.WorkSpace.Left + 2 + Convert.ToSingle(currentIndex * AxisSpace);

                        // ya starts as the left edge of the hit box, yb is the pixel Y of the
                        // current point, and xa becomes the pixel Y of the neighbouring point.
                        float xa, yb, ya = x;
                        yb = CoordinateValueToPanelValue(chart, Convert.ToDecimal(trendLineSeries.TrendLinePoints[currentIndex].Data));

                        // Right of the point, the neighbour is the next point, or the last point
                        // at the series end, and the box starts at x.
                        if (mousePoint.X >= x)
                        {
                            decimal ya2 = new decimal(-1);
                            if (currentIndex + 1 < trendLineSeries.TrendLinePoints.Count)
                            {
                                ya2 = Convert.ToDecimal(trendLineSeries.TrendLinePoints[currentIndex + 1].Data);
                            }
                            else
                            {
                                ya2 = Convert.ToDecimal(trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data);
                            }
                            xa = Convert.ToSingle(CoordinateValueToPanelValue(chart, ya2));
                        }
                        else
                        {
                            // Left of the point, the box moves one step left. The neighbour is the
                            // previous point when crossCurveIndex is within the series, otherwise
                            // the first point.
                            ya = Convert.ToSingle(x - AxisSpace);
                            if (crossCurveIndex > 0 && crossCurveIndex < trendLineSeries.TrendLinePoints.Count)
                            {
                                xa = Convert.ToInt32(CoordinateValueToPanelValue(chart, Convert.ToDecimal(trendLineSeries.TrendLinePoints[currentIndex - 1].Data)));
                            }
                            else
                            {
                                xa = Convert.ToInt32(CoordinateValueToPanelValue(chart, Convert.ToDecimal(trendLineSeries.TrendLinePoints[0].Data)));
                            }
                        }
                        // The box is one AxisSpace wide and spans vertically between the two pixel
                        // Ys, at least 1 pixel tall so a flat segment can still be hit. With yb at
                        // 100 and xa at 100.4, the box starts at y 100 with height 1.
                        RectangleF area = new RectangleF();
                        if (xa >= yb)
                            area = new RectangleF(new PointF(ya, yb), new SizeF(Convert.ToSingle(AxisSpace), (xa - yb) < 1 ? 1 : xa - yb));
                        else
                            area = new RectangleF(new PointF(ya, xa), new SizeF(Convert.ToSingle(AxisSpace), (yb - xa) < 1 ? 1 : yb - xa));

                        // A hit stores the series in result, and a later hit in the loop replaces
                        // it, so the last matching series wins. Misses lose both flags; a hit
                        // series' flags are left unchanged here.
                        if (area.Contains(mousePoint))
                            result = trendLineSeries;
                        else
                        {
                            trendLineSeries.IsMousedOn = false;
                            trendLineSeries.IsSelected = false;
                        }
                    }

                    foreach (ColumnSeries columnSeries in chart.ColumnSeriesList)
                    {
                        if (currentIndex < 0 || currentIndex >= columnSeries.ColumnPoints.Count)
                        {
                            continue;
                        }

                        // A bar is hit when the mouse Y lies strictly between its top y1 and the
                        // zero line y2. The bar top must also be inside the workspace, and the
                        // zero line must not be below the workspace bottom.
                        double y1 = CoordinateValueToPanelValue(chart, Convert.ToDecimal(columnSeries.ColumnPoints[currentIndex].Data));
                        double y2 = CoordinateValueToPanelValue(chart, 0);

                        // This test assumes the bar top is above the zero line in pixels, which
                        // holds for non-negative values.
                        if ((y1 >= chart.WorkSpace.Top && y2 <= chart.WorkSpace.Bottom) && (mousePoint.Y > y1 && mousePoint.Y < y2))
                        {
                            result = columnSeries;
                        }
                        else
                        {
                            columnSeries.IsMousedOn = false;
                            columnSeries.IsSelected = false;
                        }
                    }
                }

                // The result is null when nothing is under the mouse; otherwise it is a
                // TrendLineSeries or a ColumnSeries, so callers need a type check.
                return result;
            }
            catch (Exception e)
            {
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(e.ToString());

                // On error null is returned, which looks the same to callers as no hit.
                return null;
            }
        }

        /// <summary>
        /// 更新IndicatorMenu中菜单信息
        /// </summary>
        /// <param name="targetChartPanel"></param>
        private void UpdateIndicatorMenuPanel(ChartPanel targetChartPanel)
        {
            try
            {
                // Tabs start 60 pixels from the left edge.
                float menuPathLeftSpace = 60;
                SizeF menuStringSize;
                using (Graphics measureGraphics = this.CreateGraphics()) menuStringSize = measureGraphics.MeasureString("Alnonex", indicatorMenuFont);
                // The fixed 60-pixel width is what drives the horizontal spacing between tabs.
                menuStringSize = new SizeF(60, 24);

                // Tabs sit along the bottom 23 pixels of the target panel's rectangle, so they
                // move with the panel when it is resized.
                float menuPathTopSpace = targetChartPanel.RectPanel.Top + targetChartPanel.RectPanel.Height - 23;

                foreach (UseMenuItem menuItem in indicatorMenuItems)
                {
                    // Each tab is a 58 by 22 rectangle given as four corner points starting from
                    // the top-left.
                    PointF[] menuRectangle = new PointF[] {
                            new PointF(menuPathLeftSpace, menuPathTopSpace), 
                            new PointF(menuPathLeftSpace + 58, menuPathTopSpace),
                            new PointF(menuPathLeftSpace + 58, menuPathTopSpace + 22), 
                            new PointF(menuPathLeftSpace, menuPathTopSpace + 22)};

                    // MenuPath holds the tab outline, and LocationRegion is a Region over the same
                    // outline.
                    GraphicsPath menuPath = new GraphicsPath();
                    menuPath.AddLines(menuRectangle);
                    menuItem.MenuPath = menuPath;
                    menuItem.LocationRegion = new Region(menuPath);

                    // MenuPathOut is the same outline widened by one pixel on each side, raised
                    // two pixels at the top and lowered one at the bottom.
                    GraphicsPath menuPathOut = new GraphicsPath();
                    menuPathOut.AddLines(new PointF[] {
                            new PointF(menuRectangle[0].X - 1, menuRectangle[0].Y - 2), 
                            new PointF(menuRectangle[1].X + 1, menuRectangle[1].Y - 2),
                            new PointF(menuRectangle[2].X + 1, menuRectangle[2].Y + 1), 
                            new PointF(menuRectangle[3].X - 1, menuRectangle[3].Y + 1)});

                    menuItem.MenuPathOut = menuPathOut;

                    // Each step advances by 60 plus 2, so with tabs 58 wide there is a 4-pixel
                    // gap; tabs start at x 60, 122, 184 and so on.
                    menuPathLeftSpace += menuStringSize.Width + 2;
                }
            }
            catch (Exception e)
            {
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(e.ToString());
            }
        }
    }
}
