/*
 * Drives a candlestick chart. Bar data is requested asynchronously through GlobalData and arrives
 * through event handlers that LoadQuoteData registers. Each answer is moved onto the control's
 * thread and used to rebuild the shared parallel lists kLines, times, closePrices and tradeVolumes
 * before the chart is redrawn. Panels are rebuilt by name: KLine gets candles and close-price
 * moving averages, Volume gets columns and volume averages, and every other panel reads its line
 * names and styles from the IndicatorIntroduction table and gets its values from a Calculate
 * method found by reflection. Live quote pushes are queued and applied one at a time on the
 * control's thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;
using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// K线图控件（继承自QuoteChart）
    /// </summary>
    public partial class KLineChart : QuoteChart
    {
        #region 私有字段
        /// <summary>
        /// 鼠标按下时所处的坐标
        /// </summary>
        private Point mouseDownPoint;

        /// <summary>
        /// 复权参数窗口
        /// </summary>
        private NewAdjustParameterForm adjustPForm;

        /// <summary>
        /// 指标说明窗口
        /// </summary>
        private NewIndicatorIntroductionForm indicatorIForm;

        /// <summary>
        /// 指标设置窗口
        /// </summary>
        private NewIndicatorSetForm indicatorSForm;

        /// <summary>
        /// 历史分时窗口
        /// </summary>
        private NewHistoryTimeSharingForm historyTSForm;

        /// <summary>
        /// K线叠加窗口
        /// </summary>
        private NewSuperposedStockForm superposedSForm;

        /// <summary>
        /// 自定义委托
        /// </summary>
        public changeDataDelegate changeDataD;

        /// <summary>
        /// 设置鼠标位置所需代码
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        public static extern int SetCursorPos(int x, int y);
        #endregion

        #region 重写基类方法(6个)
        /// <summary>
        /// 判断一天是否为本月的第一天
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        new private bool IsFirstDayOfMonth(int index, List<Kline> _kLines)
        {
            // A null or empty list, or an index outside the list, gives false. Index 0 counts as a
            // month start because there is no earlier bar to compare it with.
            if (_kLines == null || _kLines.Count == 0)
            {
                return false;
            }
            if (index < 0 || index >= _kLines.Count)
            {
                return false;
            }
            if (index == 0)
            {
                return true;
            }
            // Compares characters 4–5 of neighbouring bar times. For eight-digit yyyyMMdd values
            // these are the month digits, so 20130531 followed by 20130603 compares "05" with "06"
            // and returns true. A time shorter than six digits throws from Substring.
            string preDay = Convert.ToString(_kLines[index - 1].Time);
            string day = Convert.ToString(_kLines[index].Time);
            if (day.Substring(4, 2) != preDay.Substring(4, 2))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断在K线图表的右边显示指标菜单时，是否会超出K线图表
        /// </summary>
        /// <returns></returns>
        new private bool IsOverFlowChartPanel(ChartPanel chartPanel, int startX)
        {
            // x is the running left edge of the next menu item, starting at startX. The result
            // stays false when there are no menu items.
            bool result = false;
            int x = startX;
            if (indicatorMenuItems != null)
            {
                for (int i = 0; i < indicatorMenuItems.Count; ++i)
                {
                    // The check runs before an item's width is added, so it asks whether item i
                    // would start at or past the right edge. Example: startX 100, right edge 300,
                    // each name 120 wide, overlapWidth 10. Items start at 100, 230 and 360, so a
                    // third item gives true; with only two items the result is false.
                    if (x >= chartPanel.RectPanel.Right)
                    {
                        result = true;
                        break;
                    }
                    SizeF size;
                    // A Graphics is created and disposed for each item, and the text is measured
                    // against the control's own surface with the menu font.
                    using (Graphics measureGraphics = this.CreateGraphics())
                        size = measureGraphics.MeasureString(
                            indicatorMenuItems[i].MenuItemName, indicatorMenuFont);
                    // Convert.ToInt32 rounds the fractional width to the nearest integer, with
                    // ties going to the even number, before the gap between items is added.
                    x += Convert.ToInt32(size.Width);
                    x += overlapWidth;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取图表面板的名字（移动光标时用到）
        /// </summary>
        /// <returns></returns>
        new private string GetChartPanelName(Point location)
        {
            string result = null;
            if (chartPanels != null)
            {
                // Returns the name of the first panel, in the dictionary's enumeration order,
                // whose rectangle contains the point. The result is null when there are no panels
                // or none of them contains the point, so callers must handle null.
                foreach (ChartPanel panel in chartPanels.Values)
                {
                    if (panel.RectPanel.Contains(location))
                    {
                        result = panel.PanelName;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The trading date of a bar time. A ten-digit time is read as a two-digit year offset from
        /// 1990, then month and day: 2305041500 gives 2013-05-04. Every other length is read as
        /// yyyyMMdd; a value shorter than eight digits throws from Substring, and an impossible month
        /// or day throws from the DateTime constructor.
        /// </summary>
        private static DateTime TradingDate(UInt64 time)
        {
            string dateAndTime = time.ToString();
            if (dateAndTime.Length == 10)
                return new DateTime(Convert.ToInt32(dateAndTime.Substring(0, 2)) + 1990, Convert.ToInt32(dateAndTime.Substring(2, 2)), Convert.ToInt32(dateAndTime.Substring(4, 2)));
            return new DateTime(Convert.ToInt32(dateAndTime.Substring(0, 4)), Convert.ToInt32(dateAndTime.Substring(4, 2)), Convert.ToInt32(dateAndTime.Substring(6, 2)));
        }

        /// <summary>
        /// 将星期用中文来表示
        /// </summary>
        /// <param name="_dateAndTime"></param>
        /// <returns></returns>
        new private string WeekConverter(UInt64 _dateAndTime)
        {
            string result = string.Empty;
            DateTime day = TradingDate(_dateAndTime);

            // TradingDate throws on a malformed time, so this conversion can throw for the same
            // inputs.
            switch (day.DayOfWeek)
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
                // Sunday is the only DayOfWeek value left for the default branch, so it gets the
                // Sunday label.
                default:
                    result = "日";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 将单位时间转化为文本格式
        /// </summary>
        /// <param name="kType"></param>
        /// <returns></returns>
        new private string KTypeToString(uint kType)
        {
            string result = string.Empty;
            // Period codes 1 to 8 map to labels running from one-minute bars to monthly bars. Any
            // other code returns an empty string.
            switch (kType)
            {
                case 1:
                    result = "1分钟";
                    break;
                case 2:
                    result = "5分钟";
                    break;
                case 3:
                    result = "15分钟";
                    break;
                case 4:
                    result = "30分钟";
                    break;
                case 5:
                    result = "60分钟";
                    break;
                case 6:
                    result = "日线";
                    break;
                case 7:
                    result = "周线";
                    break;
                case 8:
                    result = "月线";
                    break;

            }
            return result;
        }

        /// <summary>
        /// isShowCrossCurve变为false的时候，
        /// 如果crossCurveIndex不在当前屏幕，则把它重置到当前一屏的中部
        /// </summary>
        new private void ResetCrossCurveIndex()
        {
            // Acts only while the cross curve is shown. When it is hidden, the index is left
            // unchanged.
            if (!isShowCrossCurve)
            {
                return;
            }
            // The accepted range runs from one below firstVisibleRecordIndex to one below
            // lastVisibleRecordIndex. Example: first 100, last 150 and crossCurveIndex 40 fall
            // outside it, so the index becomes 0.5 × 250 = 125, the middle of the screen.
            if ((crossCurveIndex < firstVisibleRecordIndex - 1) || (crossCurveIndex > lastVisibleRecordIndex - 1))
            {
                crossCurveIndex = Convert.ToInt32(0.5 * (firstVisibleRecordIndex + lastVisibleRecordIndex));
            }
        }
        #endregion

        #region  重写基类方法-InitCommunication(1个)
        /// <summary>
        /// 初始化本地通信资源（异步请求K线数据）
        /// </summary>
        new private void InitCommunication()
        {
            // The four parallel lists are emptied before the requests go out, so answers fill them
            // from scratch and index i refers to the same bar in every list.
            kLines.Clear();
            times.Clear();
            closePrices.Clear();
            tradeVolumes.Clear();
            // The current code is stored globally before the requests are sent.
            GlobalData.SbKinelinestock = stockCode;
            string srtMarket = GlobalData.getStrMarket(GlobalData.getMarketType(stockCode));//根据股票代码返回，上海市场还是深圳市场

            // The call returns before any data arrives. The chart is filled later by the
            // registered answer handler, and the tag string identifies which request this is.
            GlobalData.AsyngetKLineInfo(stockCode, srtMarket, currentKType, "initKLine");//异步请求
            // The day bar gives the day's volume and turnover so far, from which the live pushes
            // are counted (as on a period change).
            GlobalData.AsyngetKLineInfo(stockCode, srtMarket, RequestNo.H5SDK_ENUM_PEROID_DAY, "volumKLine");
        }

        #endregion

        #region 覆盖父类指标数据的函数

        /// <summary>
        /// 点击指标二级菜单
        /// </summary>
        new private void ChangeKPeriodType()
        {
            // The market string is derived from the stock code, the same way as in
            // InitCommunication.
            string srtMarket = GlobalData.getStrMarket(GlobalData.getMarketType(stockCode));

            // Only sends requests. currentKType must already hold the new period, and the bars now
            // on screen stay until an answer arrives.
            GlobalData.AsyngetKLineInfo(stockCode, srtMarket, currentKType, "changeKLine");
            // For the day period, the main request already returns day bars, so the extra day-bar
            // request is skipped.
            if (currentKType != RequestNo.H5SDK_ENUM_PEROID_DAY)
            {
                //如果当前的bar不是日线那么取一次日线的成回去计算成交量MAVOL均线值
                GlobalData.AsyngetKLineInfo(stockCode, srtMarket, RequestNo.H5SDK_ENUM_PEROID_DAY, "volumKLine");
            }
        }

        /// <summary>
        /// 加载K线图控件需要的数据
        /// </summary>
        new private void otherKlineData()
        {
            List<Kline> kLines1 = null;
            // Extra history is loaded only for period codes up to GlobalData.KlineTypeReq. For
            // larger codes the method does nothing.
            if (currentKType <= GlobalData.KlineTypeReq)
            {
                string srtMarket = GlobalData.getStrMarket(GlobalData.getMarketType(stockCode));
                // This call returns the bars directly rather than through a handler. A null or
                // empty result leaves the current chart untouched.
                kLines1 = GlobalData.getKLineInfoDay(stockCode, srtMarket, currentKType, "nextKLine", false);
                if (!(kLines1 != null && kLines1.Count > 0))
                    return;
                // len is the number of newly fetched bars. It is used at the end to shift the
                // visible window.
                int len = kLines1.Count;//新数据的长度
                int iC;
                int iVolume = 0;
                // The existing bars are appended after the fetched ones, so the fetched bars come
                // first in the merged list: fetched A, B plus current C, D gives A, B, C, D.
                for (int i = 0; i < kLines.Count; i++)
                {
                    kLines1.Add(kLines[i]);
                }
                kLines.Clear();
                times.Clear();
                closePrices.Clear();
                tradeVolumes.Clear();
                // preKType records the period of the data now shown. AsynKLineChange_Success
                // restores currentKType from it when a period change returns no data.
                preKType = currentKType;
                iC = kLines1.Count;
                for (int i = 0; i < iC; i++)
                {
                    Kline item = kLines1[i];
                    if (item != null)
                    {
                        kLines.Add(item);
                        times.Add(item.Time);
                        closePrices.Add(item.ClosePrice);
                        tradeVolumes.Add(item.TotalVolume);
                        if (i == iC - 1)
                        {
                            // The last record's time sets currentTradingTime.
                            currentTradingTime = TradingDate(item.Time);
                        }
                    }
                }
                // iVolume is a colour index shared by every panel in the loop below. It is not
                // reset between panels, so each panel's pens start at the index where the previous
                // panel stopped.
                iVolume = 0;

                //2013-05-04当前bar发生变化的时候获取一次成交量的数据
                if (currentKType != RequestNo.H5SDK_ENUM_PEROID_DAY)
                {
                    //如果当前的bar不是日线那么取一次日线的成回去计算成交量MAVOL均线值
                    GlobalData.AsyngetKLineInfo(stockCode, srtMarket, RequestNo.H5SDK_ENUM_PEROID_DAY, "volumKLine");
                }

                // Every panel except the indicator menu has all its series cleared and rebuilt
                // from the merged lists.
                foreach (ChartPanel panel in chartPanels.Values)//更新新的图表面板上的数据
                {
                    if (panel.PanelName == "IndicatorMenu")
                    {
                        continue;
                    }
                    panel.CandleStickSeriesList.Clear();
                    panel.ColumnSeriesList.Clear();
                    panel.TrendLineSeriesList.Clear();
                    switch (panel.PanelName)
                    {
                        case "KLine":
                            // Adds candles plus one moving average of the close for each entry in
                            // panel.Periods; for example, periods 5 and 10 give MA5 and MA10.
                            AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                            foreach (int val in panel.Periods)
                            {
                                AddSimpleMovingAverageTrendLine("KLine", "MA" + Convert.ToString(val),
                                    closePrices, new Pen(panel.ColorCollection[iVolume++], 0.1F), val);
                            }
                            break;
                        case "Volume":
                            ColumnSeries series = AddColumnSeries("Volume", "Vol",
                                tradeVolumes, times, true);
                            // The volume columns are tied to the KLine panel's candle series. A
                            // missing KLine panel makes the dictionary indexer throw.
                            series.RelatedCandleStickSeries =
                                chartPanels["KLine"].FindCandleStickSeries("KLine");
                            foreach (int val in panel.Periods)
                            {
                                AddSimpleMovingAverageTrendLine("Volume", "MAVOL" + Convert.ToString(val),
                                    tradeVolumes, new Pen(panel.ColorCollection[iVolume++], 0.1F), val);
                            }
                            break;
                        default:
                            // Any other panel name is an indicator, described by its row in the
                            // IndicatorIntroduction table.
                            SQLiteDataHandler dataHandler = new SQLiteDataHandler("Quotation.db3", "<DATABASE_PASSWORD>");
                            // Single quotes in the panel name are doubled so the name stays a
                            // single SQL string literal. A null name becomes an empty string.
                            string strSql = "Select * From IndicatorIntroduction Where Name = '" + (panel.PanelName ?? string.Empty).Replace("'", "''") + "'";
                            DataRow dr = dataHandler.ExecuteDataRow(strSql);
                            // LineName and LineCategory are slash-separated lists read in
                            // parallel. The BOLL row added in GetInitIndicatorMenu gives lines
                            // BBIBOLL, UPR and DWN, each with style Trend. styles needs at least
                            // as many entries as lines, or styles[i] throws.
                            string[] lines = Convert.ToString(dr["LineName"]).Split(new char[] { '/' });
                            string[] styles = Convert.ToString(dr["LineCategory"]).Split(new char[] { '/' });

                            // The calculation is looked up by name as a non-public instance
                            // method, so a BOLL panel needs a CalculateBOLL method. GetMethod
                            // returns null when no such method exists, and the call below then
                            // throws.
                            System.Reflection.MethodInfo cal = this.GetType().GetMethod("Calculate" + panel.PanelName,
                                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                            // The arguments are the bar list followed by each period in order.
                            // Their number must match the method's parameter count, or Invoke
                            // throws.
                            List<object> paraList = new List<object>();
                            paraList.Add(kLines);
                            foreach (int val in panel.Periods)
                            {
                                paraList.Add(val);
                            }
                            // The as cast yields null if the method returns another type.
                            // finalValues[i] is the data for lines[i].
                            List<decimal>[] finalValues = cal.Invoke(this, paraList.ToArray()) as List<decimal>[];

                            for (int i = 0; i < lines.Length; ++i)
                            {
                                switch (styles[i])
                                {
                                    case "Trend"://趋势线
                                        // A trend line is drawn only while a colour remains at
                                        // iVolume. Further trend lines are skipped without error.
                                        if (panel.ColorCollection.Count() > iVolume)
                                        {
                                            panel.AddTrendLineSeries(lines[i], finalValues[i],
                                                times, new Pen(panel.ColorCollection[iVolume++], 0.1F));
                                        }
                                        break;
                                    case "Column":
                                        panel.AddColumnSeries(lines[i], finalValues[i],
                                            times, false);
                                        break;
                                    // The CandleStick style adds nothing to the panel.
                                    case "CandleStick":

                                        break;
                                    case "Aid"://辅助线
                                        // Aid lines always use a dashed white pen and do not
                                        // consume a colour index.
                                        Pen aidPen = new Pen(Color.White, 0.1F); //辅助线设置为虚线
                                        aidPen.DashStyle = DashStyle.Dash;
                                        panel.AddTrendLineSeries(lines[i], finalValues[i],
                                            times, aidPen);
                                        break;
                                }
                            }
                            break;
                    }
                }
                // The window shifts by len − 1 so the same bars stay roughly in view after the
                // prepend. Example: 100 fetched bars and a firstVisibleRecordIndex of 50 give 149.
                firstVisibleRecordIndex = firstVisibleRecordIndex + len - 1;
                lastVisibleRecordIndex = lastVisibleRecordIndex + len - 1;
                // The cross curve moves to the first visible bar, then the value ranges are
                // recomputed before drawing.
                crossCurveIndex = firstVisibleRecordIndex;
                this.SetVisiblePanelMaxAndMin();
                this.DrawKLineChart();
            }
        }

        /// <summary>
        /// 获取初始的指标菜单
        /// </summary>
        new private void GetInitIndicatorMenu()
        {
            int i = 0;
            List<string> names = new List<string>();
            string strSql = string.Empty;
            // The menu is rebuilt on every call. Item IDs are numbered from 0 in the order the
            // reader returns rows.
            indicatorMenuItems.Clear();
            SQLiteDataHandler dataHandler = new SQLiteDataHandler("Quotation.db3", "<DATABASE_PASSWORD>");
            strSql = strSql = "Select Name From IndicatorIntroduction Where Category = 'Index/Stock'";
            using (SQLiteDataReader reader = dataHandler.ExecuteReader(strSql))
            {

                while (reader.Read())
                {
                    UseMenuItem menuItem = new UseMenuItem(Convert.ToString(reader[0]), false);
                    menuItem.MenuItemID = i++;
                    names.Add(menuItem.MenuItemName);
                    // The Volume item starts selected and becomes the current indicator. If no
                    // Volume row exists, the selection fields keep their previous values.
                    if (menuItem.MenuItemName == "Volume")
                    {
                        menuItem.IsSelected = true;
                        selectedMenuItemID = menuItem.MenuItemID;
                        currentIndicatorName = menuItem.MenuItemName;
                    }
                    indicatorMenuItems.Add(menuItem);
                }
            }
            // If the BOLL row is missing, it is inserted so later reads of the table find it,
            // including the lookup for an indicator panel. The next call finds BOLL among the
            // names and skips the insert. The new item's ID follows the last row read.
            if (!names.Contains("BOLL"))
            {
                names.Add("BOLL");
                strSql = "INSERT INTO IndicatorIntroduction VALUES ('BOLL', '11/6', 'Index/Stock', 'BBIBOLL/UPR/DWN', 'Trend/Trend/Trend' )";
                dataHandler.ExecuteNonQuery(strSql);
                UseMenuItem menuItem = new UseMenuItem(Convert.ToString("BOLL"), false);
                menuItem.MenuItemID = i++;
                indicatorMenuItems.Add(menuItem);
            }
        }
        #endregion

        #region 加载要在K线图上展示的数据

        /// <summary>
        /// 加载要在K线图上展示的若干个默认数据
        /// </summary>
        public new void LoadQuoteData()
        {
            try
            {
                #region 注册SDK返回事件用于异步获取数据
                //取消主推行情
                AddIns_Global_View.Subscribe.CallBackEventKLine -= new Action<AddIns_Global_View.QuoteData>(AsynKLine_SendSuccess);
                //注册行情数据返回通知事件
                AddIns_Global_View.Subscribe.CallBackEventKLine += new Action<AddIns_Global_View.QuoteData>(AsynKLine_SendSuccess);

                //异步加载K线数据
                AddIns_Global_View.SdkCallback.CallKineInitEvent -= new EventHandler(InitKine_Success);//获取K线完成之后将K线加载入K线图中
                // Each handler is removed before it is added, so repeated calls to LoadQuoteData
                // keep one subscription per event instead of stacking duplicates.
                AddIns_Global_View.SdkCallback.CallKineInitEvent += new EventHandler(InitKine_Success);
                AddIns_Global_View.AnswerProcess.AnswerKineList -= new Action<List<Kline>>(AsynKLine_Success);//异步获取K线数据
                AddIns_Global_View.AnswerProcess.AnswerKineList += new Action<List<Kline>>(AsynKLine_Success);
                AddIns_Global_View.AnswerProcess.AnswerKineListChange -= new Action<List<Kline>>(AsynKLineChange_Success);
                AddIns_Global_View.AnswerProcess.AnswerKineListChange += new Action<List<Kline>>(AsynKLineChange_Success);//切换时异步获取K线数据

                //作为当前日线的成交量数据数据进行获取回来
                AddIns_Global_View.AnswerProcess.AnswerKineListVolum -= new Action<List<Kline>>(AsynKLineVolum_Success);//获取日线数据
                AddIns_Global_View.AnswerProcess.AnswerKineListVolum += new Action<List<Kline>>(AsynKLineVolum_Success);//获取日线数据
                #endregion
                //股票代码填充完毕
                this.InitStockInfo();
                // A bad stock code stops loading before any request is sent. The handlers
                // registered above stay attached.
                if (isWrongStockCode)//股票代码出错
                {
                    return;
                }
                // The answers are taken on the chart's thread through its handle, which a chart
                // in a panel not yet shown does not have.
                if (!this.IsHandleCreated)
                    this.CreateHandle();
                //填充K线图
                this.InitCommunication();
                // The requests above have only been sent at this point, so the window and menu are
                // set up on whatever the lists hold. The answer handlers repeat these steps once
                // data arrives.
                this.InitFirstAndLastRecordIndex();
                this.GetInitIndicatorMenu();
                UpdateChartElement();
                Refresh();
            }
            catch
            { }

        }

        /// <summary>
        /// 关闭K线图与竞价图tooltip
        /// </summary>
        private void AsynKLineCloseForm_SendSuccess(object sender, EventArgs e)
        {
            // The tooltip form closes only if it exists and the global flag says it is shown.
            // Clearing the flag keeps a later call from closing it again.
            if (TimeAndKLineInfoForm != null && GlobalData.isShowKLineInfoForm)
            {
                TimeAndKLineInfoForm.Close();
                GlobalData.isShowKLineInfoForm = false;
            }
        }

        /// <summary>
        /// 异步接收行情主推的数据
        /// </summary>
        /// <param name="sender"></param>
        private void AsynKLine_SendSuccess(QuoteData sender)
        {
            // Locking on the control serialises this enqueue with the dequeue posted below, which
            // locks the same object on the control's thread.
            lock (this)
            {
                string sCode = sender.StockID; //股票代码or指数代码
                // A push with a zero open price but a non-zero last price is logged and dropped.
                if (sender.open == 0 && sender.last != 0)
                {
                    H5sdkLog.h5log.WriteLogFile("K线主推开盘价为0"); //记录日志
                    return;
                }
                // Only pushes for the main stock or a superposed stock are kept.
                if (sCode != stockCode && !this.superposedStockCollection.ContainsKey(sCode))
                    return;
                if (this.IsDisposed)
                    return;
                // A push that converts to null is not queued, but a dequeue is still scheduled
                // below; that dequeue returns early if the queue is empty.
                SimpleQuoteData data = getSimpleQuote(sender);
                if (data != null) this.stockCodeSimpleQuotes.Enqueue(new KeyValuePair<string, AddIns_Global_View.SimpleQuoteData>(sCode, data));//报价数据加入队列
                // Each accepted push schedules one dequeue. A pool thread posts it to the
                // control's thread with BeginInvoke, so the thread delivering pushes never waits
                // for drawing.
                if (this.IsHandleCreated && !this.IsDisposed)
                    ThreadPool.QueueUserWorkItem((o) =>
                    {
                        if (this.IsHandleCreated && !this.IsDisposed)
                            this.BeginInvoke(new MethodInvoker(() =>
                                {
                                    if (this.IsHandleCreated && !this.IsDisposed)
                                    {
                                        lock (this)
                                        {
                                            // The state is checked again on the control's thread,
                                            // because the control may have been disposed, or the
                                            // queue drained by earlier posts, between scheduling
                                            // and running.
                                            if (this.IsDisposed || this.stockCodeSimpleQuotes == null
                                            || this.stockCodeSimpleQuotes.Count == 0 || this.chartPanels.Count == 0)
                                                return;
                                            if (this.stockCodeSimpleQuotes.Count > 0)
                                            {
                                                // The posted delegate already runs on the control's
                                                // thread, so the direct call is the branch normally
                                                // taken. Each run applies exactly one queued quote.
                                                if (this.InvokeRequired)
                                                    this.BeginInvoke(new SubControlInvoke(this.UpdateNewestDataToChart),
                                                        this.stockCodeSimpleQuotes.Dequeue());
                                                else
                                                    this.UpdateNewestDataToChart(this.stockCodeSimpleQuotes.Dequeue());
                                            }
                                        }

                                    }
                                }
                            ));
                    });
            }
        }

        //K线初始化完成后重新加载并绘制K线图
        private void InitKine_Success(object sender, EventArgs e)
        {
            // Repeats the fill sequence of LoadQuoteData, then also recomputes the value ranges
            // and draws.
            this.InitStockInfo();
            if (isWrongStockCode)//股票代码出错
            {
                return;
            }
            //填充K线图
            this.InitCommunication();
            this.InitFirstAndLastRecordIndex();
            this.GetInitIndicatorMenu();
            this.UpdateChartElement();
            this.SetVisiblePanelMaxAndMin();
            this.DrawKLineChart();
        }
        //将主推K线数据加入K线数据并且绘制出来
        private void AsynKLine_Success(List<Kline> Send)
        {
            // answers come on a pool thread
            if (this.InvokeRequired)
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                    this.BeginInvoke(new Action<List<Kline>>(AsynKLine_Success), Send);
                return;
            }
            // The answer replaces the lists wholesale. Null items are skipped in every list, so
            // the lists stay the same length. currentTradingTime is updated only when the last
            // item is non-null.
            List<Kline> kLines1 = Send;
            int len = kLines1.Count;
            kLines.Clear();
            times.Clear();
            closePrices.Clear();
            tradeVolumes.Clear();
            for (int i = 0; i < len; i++)
            {
                Kline item = kLines1[i];
                if (item != null)
                {
                    kLines.Add(item);
                    times.Add(item.Time);
                    closePrices.Add(item.ClosePrice);
                    tradeVolumes.Add(item.TotalVolume);
                    if (i == len - 1)
                    {
                        currentTradingTime = TradingDate(item.Time);
                    }
                }
            }
            // Window indexes, menu and chart elements are reset for the new data, which runs
            // before clickIndic.
            this.InitFirstAndLastRecordIndex();
            this.GetInitIndicatorMenu();
            this.UpdateChartElement();
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                // clickIndic and Refresh are posted rather than called, so they run after this
                // handler returns and after messages already queued.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        clickIndic();
                        Refresh();
                    }
                }
                            ));
            }
        }
        /// <summary>
        /// 切换类型的时候将K线数据绘制出来
        /// </summary>
        /// <param name="Send"></param>
        private void AsynKLineChange_Success(List<Kline> Send)
        {
            // answers come on a pool thread
            if (this.InvokeRequired)
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                    this.BeginInvoke(new Action<List<Kline>>(AsynKLineChange_Success), Send);
                return;
            }
            List<Kline> kLines1 = Send;
            // A null answer keeps the old bars and restores the previous period. An empty list
            // instead clears the chart.
            if (kLines1 == null)//2013-06-09当切换K线的时候没有取回数据的时候继续显示上一个K线的图形
            {
                currentKType = preKType;
            }
            else
            {
                kLines.Clear();
                times.Clear();
                closePrices.Clear();
                tradeVolumes.Clear();
                preKType = currentKType;
                int iC = kLines1.Count;
                int iVolume;
                for (int i = 0; i < iC; i++)
                {
                    Kline item = kLines1[i];
                    if (item != null)
                    {
                        kLines.Add(item);
                        times.Add(item.Time);
                        closePrices.Add(item.ClosePrice);
                        tradeVolumes.Add(item.TotalVolume);
                        if (i == iC - 1)
                        {
                            currentTradingTime = TradingDate(item.Time);
                        }
                    }
                }
                iVolume = 0;

                #region 周期切换绘制K线图-以下几行
                // Same rebuild as in otherKlineData: series are cleared per panel and refilled
                // from the new lists, with iVolume carrying colour positions across panels.
                foreach (ChartPanel panel in chartPanels.Values)//更新新的图表面板上的数据
                {
                    if (panel.PanelName == "IndicatorMenu")
                    {
                        continue;
                    }
                    panel.CandleStickSeriesList.Clear();
                    panel.ColumnSeriesList.Clear();
                    panel.TrendLineSeriesList.Clear();
                    switch (panel.PanelName)
                    {
                        case "KLine":
                            AddCandleStickSeries(kLines, "KLine", "KLine", correspondingStockCodeInfo);
                            foreach (int val in panel.Periods)
                            {
                                AddSimpleMovingAverageTrendLine("KLine", "MA" + Convert.ToString(val),
                                    closePrices, new Pen(panel.ColorCollection[iVolume++], 0.1F), val);
                            }
                            break;
                        case "Volume":
                            ColumnSeries series = AddColumnSeries("Volume", "Vol",
                                tradeVolumes, times, true);
                            series.RelatedCandleStickSeries =
                                chartPanels["KLine"].FindCandleStickSeries("KLine");
                            foreach (int val in panel.Periods)
                            {
                                AddSimpleMovingAverageTrendLine("Volume", "MAVOL" + Convert.ToString(val),
                                    tradeVolumes, new Pen(panel.ColorCollection[iVolume++], 0.1F), val);
                            }
                            break;
                        default:
                            SQLiteDataHandler dataHandler = new SQLiteDataHandler("Quotation.db3", "<DATABASE_PASSWORD>");
                            // Doubling single quotes keeps the panel name a single SQL string
                            // literal.
                            string strSql = "Select * From IndicatorIntroduction Where Name = '" + (panel.PanelName ?? string.Empty).Replace("'", "''") + "'";
                            DataRow dr = dataHandler.ExecuteDataRow(strSql);
                            string[] lines = Convert.ToString(dr["LineName"]).Split(new char[] { '/' });
                            string[] styles = Convert.ToString(dr["LineCategory"]).Split(new char[] { '/' });

                            // As in otherKlineData, the indicator's Calculate method is found by
                            // name and called with the bars followed by the panel's periods.
                            System.Reflection.MethodInfo cal = this.GetType().GetMethod("Calculate" + panel.PanelName,
                                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                            List<object> paraList = new List<object>();
                            paraList.Add(kLines);
                            foreach (int val in panel.Periods)
                            {
                                paraList.Add(val);
                            }
                            List<decimal>[] finalValues = cal.Invoke(this, paraList.ToArray()) as List<decimal>[];

                            for (int i = 0; i < lines.Length; ++i)
                            {
                                switch (styles[i])
                                {
                                    case "Trend"://趋势线
                                        if (panel.ColorCollection.Count() > iVolume)
                                        {
                                            panel.AddTrendLineSeries(lines[i], finalValues[i],
                                                times, new Pen(panel.ColorCollection[iVolume++], 0.1F));
                                        }
                                        break;
                                    case "Column":
                                        panel.AddColumnSeries(lines[i], finalValues[i],
                                            times, false);
                                        break;
                                    case "CandleStick":

                                        break;
                                    case "Aid"://辅助线
                                        Pen aidPen = new Pen(Color.White, 0.1F); //辅助线设置为虚线
                                        aidPen.DashStyle = DashStyle.Dash;
                                        panel.AddTrendLineSeries(lines[i], finalValues[i],
                                            times, aidPen);
                                        break;
                                }
                            }
                            break;
                    }
                }
                #endregion
                #region 主图叠加

                // Each superposed stock is fetched again for the new period and redrawn on the
                // KLine panel.
                foreach (KeyValuePair<string, StockCodeInfo> item in superposedStockCollection)
                {
                    string srtMarket = AddIns_Global_View.GlobalData.getStrMarket(AddIns_Global_View.GlobalData.getMarketType(item.Key))
                                        + "." + AddIns_Global_View.GlobalData.getCodeType(item.Key);
                    // The market string here also carries a code-type suffix. A null result skips
                    // that overlay.
                    kLines1 = AddIns_Global_View.GlobalData.getKLineInfo(item.Key, srtMarket, currentKType);
                    List<Kline> overlayKLines = new List<Kline>();
                    List<Kline> alignedOverlayKLines = new List<Kline>();
                    if (kLines1 == null)
                        continue;
                    int len1 = kLines1.Count;
                    for (int i = 0; i < len1; ++i)
                    {
                        Kline kline = kLines1[i];
                        if (kline == null)
                            continue;
                        overlayKLines.Add(kline);
                    }
                    // Each overlay record is matched to a main-stock record, so alignedOverlayKLines has one
                    // entry per main record and lines up with the main time axis.
                    foreach (Kline kline in kLines)
                        alignedOverlayKLines.Add(StockConstInfo.BinarySearch(overlayKLines, kline));
                    string name = item.Key + "KLine";
                    // The overlay series is named after its code with a "KLine" suffix, and it is
                    // built from the aligned list so its bars share the main stock's time axis.
                    CandleStickSeries series = AddCandleStickSeries(alignedOverlayKLines, "KLine", name, item.Key, item.Value.StockName);
                    series.RelatedStockCodeInfo = superposedStockCollection[item.Key];
                    series.IsSuperposed = true;
                    series.SeriesColor = (chartPanels["KLine"]).ColorCollection[superposedStockCollection.Count - 1];
                }
                #endregion

                // After a period change the visible window is reset to its initial position,
                // rather than shifted as in otherKlineData.
                this.InitFirstAndLastRecordIndex();
                this.SetVisiblePanelMaxAndMin();
                this.DrawKLineChart();
            }
        }

        #endregion
    }
}
