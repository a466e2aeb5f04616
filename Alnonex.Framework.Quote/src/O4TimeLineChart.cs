/*
 * Draws one trading day's intraday chart as a Windows Forms control, with latest-price and
 * average-price lines in a "TimeLine" panel and per-minute volume bars in a "Volume" panel.
 * LoadQuoteData rebuilds everything: the day's trend fills the parallel lists trendUnits,
 * lastPrices, averagePrices and tradeVolumes, which must stay index-aligned, and these are bound
 * to series. Refresh then sets the Y ranges before the order and deal mark regions, which depend
 * on them. RecvSubStock queues pushed quotes, and a worker thread hands each one to
 * UpdateNewestDataToChart on the UI thread. Mouse and arrow-key handlers move the crosshair index
 * that the drawing steps read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 当日分时走势图控件
    /// </summary>
    public class O4TimeLineChart : QuoteChart
    {
        #region 字段
        /// <summary>
        /// 当前分钟序号
        /// </summary>
        private int currentMinuter;

        /// <summary>
        /// 昨收价（期货为昨结算价）
        /// </summary>
        private decimal preClosePrice;

        /// <summary>
        /// 组件容器
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 存储当前交易日的最新价格数据信息
        /// </summary>
        private List<decimal> lastPrices = new List<decimal>();

        /// <summary>
        /// 存储当前交易日的价格均线数据信息
        /// </summary>
        private List<decimal> averagePrices = new List<decimal>();

        /// <summary>
        /// 存储当前交易日的数据信息
        /// </summary>
        private List<TrendUnit> trendUnits = new List<TrendUnit>();

        /// <summary>
        /// 存储委托信息数据
        /// </summary>
        private List<OrderInfo> orderInfos = new List<OrderInfo>();

        /// <summary>
        /// 存储成交信息数据
        /// </summary>
        private List<DealInfo> dealInfos = new List<DealInfo>();
        #endregion

        #region 属性
        /// <summary>
        /// 一个分钟数据点的工作区域横坐标大小(由于精度问题，需要进行四舍五入)
        /// </summary>
        private double AxisSpace
        {
            // Pixels per minute along the X axis. Holding back 4 pixels leaves room for the
            // 2-pixel inset that CrossCurveIndex, DrawSeries and DrawCrossCurve add to the left
            // edge. Example: WorkSpaceWidth 484 and totalMinuterCapacity 240 give 480 / 240 = 2.0
            // pixels per minute.
            get
            {
                // A zero capacity would divide by zero, so -1 is returned instead; CrossCurveIndex
                // treats any value not above zero as having no valid index.
                if (0 == this.totalMinuterCapacity)
                {
                    return -1;
                }
                return Convert.ToDouble(this.WorkSpaceWidth - 4) / this.totalMinuterCapacity;
            }
        }

        /// <summary>
        /// 当前数据点数量
        /// </summary>
        private int CurrentPointsNum
        {
            get
            {
                if (chartPanels.ContainsKey("TimeLine") && chartPanels["TimeLine"].TrendLineSeriesList.Count > 0)
                {
                    // UpdateChartElement adds the latest-price line to TimeLine first, so this
                    // count is the number of plotted minutes, filler minutes for short breaks
                    // included. DrawAxis, DrawGrid, DrawTitle and DrawSeries draw nothing while it
                    // is 0.
                    return chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// 以当前鼠标横坐标锁定焦点折线的序号（从0开始计数）
        /// </summary>
        private int CrossCurveIndex
        {
            get
            {
                // -1 means no index. That happens when the bool half of GetCrossCurvePoint is
                // false or when AxisSpace is not positive.
                int index = -1;
                KeyValuePair<Point, bool> crossPoint = GetCrossCurvePoint();
                if (crossPoint.Value && this.AxisSpace > 0)
                {
                    // The mouse X is offset by the panel's LeftSpace plus the 2-pixel inset and
                    // divided by the per-minute width; Convert.ToInt32 rounds half to even.
                    // Example: X 101, LeftSpace 60 and AxisSpace 2 give 39 / 2 = 19.5, which
                    // becomes index 20. The result is not clamped, so readers compare it with
                    // CurrentPointsNum or a series' point count.
                    index = Convert.ToInt32((crossPoint.Key.X - this.chartPanels["TimeLine"].LeftSpace - 2) / this.AxisSpace);
                }
                return index;
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 进入重点关注状态的事件
        /// </summary>
        public event EventHandler EnterActiveEvent;
        #endregion

        #region 外部函数
        /// <summary>
        /// 设置鼠标光标位置
        /// </summary>
        /// <param name="x">屏幕横坐标</param>
        /// <param name="y">屏幕纵坐标</param>
        /// <returns>调用结果</returns>
        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        public static extern int SetCursorPos(int x, int y);
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public O4TimeLineChart()
        {
            // InitializeComponent only sets the black background. The constructor loads no data;
            // that is left to LoadQuoteData.
            InitializeComponent();
            // 添加图形区域
            AddChartPanel("TimeLine", 65, 20, 0, 0, 0, true, true, true);
            // Every other method looks panels up in chartPanels by the keys "TimeLine" and
            // "Volume", so renaming a panel breaks those lookups. OnSizeChanged stacks the panels
            // in the order chartPanels enumerates them.
            AddChartPanel("Volume", 35, 20, 0, 0, 20, true, true, true);
        }
        #endregion

        #region 重写父类方法
        /// <summary>
        /// 重写dispose方法
        /// </summary>
        /// <param name="disposing">如果要释放托管和非托管资源,则为true；如果只释放非托管资源,则为false</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the managed path; the base Dispose still runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 组件初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 初始化通讯接口来拉取数据
        /// </summary>
        private void InitCommunication()
        {
            // The same resultNum is the capacity of the monthly K-line request and, set again, the
            // in/out count for GetTrend.
            int resultNum = 20000;
            // type is passed by reference to GetSupportMarketInfo and is not read again in this
            // method.
            int type = 0;
            // Each early return below comes before the subscription at the end. Such a load ends
            // with empty lists and receives no pushed quotes.
            IStockInfo pi =  this.h5.GetStockInfo(this.correspondingStockCodeInfo.MarketType, this.stockCode, false);
            if (pi == null)
            {
                return;
            }

            // A missing quote also stops the load before the trading date and trend are read.
            ISimpleQuote quote = pi.GetSimpleQuoteInfo(null, -1);
            if (quote == null)
            {
                return;
            }

            // Sets the reference price for the whole chart: PreJieSuanPrice when the hexadecimal
            // form of CodeType begins with "4", PrevPrice otherwise. Every percentage, every up or
            // down colour and the symmetric Y range are measured from this value.
            this.preClosePrice = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper().StartsWith("4") ? quote.PreJieSuanPrice : quote.PrevPrice;
            IMarketOverview overview = this.h5.GetSupportMarketInfo(this.correspondingStockCodeInfo.MarketType, 2000, ref type, false);
            // A nonzero TradeDate is read as an eight-digit number in year, month, day order and
            // split by string position.
            if (overview.TradeDate != 0)
            {
                string dateString = Convert.ToString(overview.TradeDate);
                this.currentTradingTime = new DateTime(Convert.ToInt32(dateString.Substring(0, 4)), Convert.ToInt32(dateString.Substring(4, 2)), Convert.ToInt32(dateString.Substring(6, 2)));
            }
            else
            {
                // Without a trade date, the newest monthly K-line bar supplies the date, and its
                // Time is parsed the same way. If there is no K-line info either, today's local
                // date is used.
                IKInfo ikInfo = pi.GetKInfo(KType.K_1Mon, 1, 0, ref resultNum, null, -1);
                if (ikInfo != null)
                {
                    // resultNum is reset to 1 to ask GetKLine for a single bar. GetKLine writes
                    // back how many bars it returned, and the bar at that count minus 1 is read.
                    resultNum = 1;
                    ikInfo.GetKLine(KType.K_1Mon, 0, 0, ref resultNum);

                    string ds = Convert.ToString(ikInfo.GetKLineByIndex(resultNum - 1).Time);
                    this.currentTradingTime = new DateTime(Convert.ToInt32(ds.Substring(0, 4)), Convert.ToInt32(ds.Substring(4, 2)), Convert.ToInt32(ds.Substring(6, 2)));
                }
                else
                {
                    this.currentTradingTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                }
            }

            ISimpleTrend trend = pi.GetSimpleTrendInfo(null, -1);
            if (trend == null)
            {
                return;
            }
            // GetTrend reads 20000 as its capacity and writes back the number of trend units held.
            // currentMinuter therefore becomes the minute number of the last unit, which is later
            // compared with each quote's CurrentMinute.
            resultNum = 20000;
            trend.GetTrend(ref resultNum);
            this.currentMinuter = resultNum - 1;

            // 存储被跳过的分钟数索引,将不考虑跨年以及跨天的情况
            int splitPointCount = 0;
            // Counts how many session breaks the loaded minutes have passed, using the cumulative
            // minute counts in intervalMinuterCapacity. Example: with {120, 240}, a trend of 90
            // units stops at the first check with 0 breaks. A trend of 150 units falls between 120
            // and 240 and gives 1.
            for (int i = 0; i < this.intervalMinuterCapacity.Length - 1; ++i)
            {
                if (0 == i && resultNum <= this.intervalMinuterCapacity[i])
                {
                    break;
                }

                if (resultNum > this.intervalMinuterCapacity[i] && resultNum <= this.intervalMinuterCapacity[i + 1])
                {
                    splitPointCount = i + 1;
                    break;
                }
            }

            // One flag per passed break. A break shorter than 30 minutes is marked true, and its
            // minutes are drawn as flat filler points rather than cut from the axis. Longer breaks
            // stay out of the data; SetOrderInfoMarkRegion subtracts them, and DrawAxis and
            // DrawGrid jump over them.
            bool[] isSkipBags = new bool[splitPointCount];
            for (int index = 0; index < splitPointCount; ++index)
            {
                DateTime startTime = this.breakTimes[index].Key;
                DateTime endTime = this.breakTimes[index].Value;
                // The break length is built from the TimeSpan Hours and Minutes fields, so seconds
                // are dropped. A 15-minute break counts as short.
                if (Convert.ToInt32(endTime.Subtract(startTime).Hours * 60 + endTime.Subtract(startTime).Minutes) < 30)
                {
                    isSkipBags[index] = true;
                }
                else
                {
                    isSkipBags[index] = false;
                }
            }

            // Trend DealVolume is cumulative. lastVolume holds the previous unit's total so that
            // each bar gets only that minute's volume.
            ulong lastVolume = 0;
            for (int index = 0; index < resultNum; ++index)
            {
                // index counts trend units as delivered, before any padding. The padding test
                // compares it with the cumulative counts, not with the list position.
                TrendUnit unit = trend.GetTrendByIndex(index);

                // u = 0 never pads. For u above 0, padding happens just before the unit at minute
                // intervalMinuterCapacity[u - 1] + 1, if that break was flagged.
                for (int u = 0; u <= splitPointCount; ++u)
                {
                    // 需要将集合竞价不需要显示的那部分进行补齐
                    if (0 != u && index == this.intervalMinuterCapacity[u - 1] + 1 && isSkipBags[u - 1])
                    {
                        DateTime startTime = this.breakTimes[u - 1].Key;
                        DateTime endTime = this.breakTimes[u - 1].Value;
                        // Example: intervalMinuterCapacity[0] is 120 and the break lasts 15
                        // minutes. Before unit 121 is appended, 15 filler units with zero volume
                        // are added, so unit 121 lands at list position 136. At least one unit is
                        // always stored by then, so the last-unit reads are valid.
                        int tempMinutes = Convert.ToInt32(endTime.Subtract(startTime).Hours * 60 + endTime.Subtract(startTime).Minutes);
                        for (int tempIndex = 0; tempIndex < tempMinutes; ++tempIndex)
                        {
                            TrendUnit tempUnit = new TrendUnit();
                            // Fillers copy the last stored unit, so each one repeats the price and
                            // average of the minute before the break.
                            tempUnit.LastPrice = this.trendUnits[this.trendUnits.Count - 1].LastPrice;
                            tempUnit.AveragePrice = this.trendUnits[this.trendUnits.Count - 1].AveragePrice;
                            tempUnit.DealVolume = 0;
                            this.trendUnits.Add(tempUnit);

                            this.lastPrices.Add(tempUnit.LastPrice);
                            this.averagePrices.Add(tempUnit.AveragePrice);
                            this.tradeVolumes.Add(0);
                        }
                    }
                }

                // The four lists grow together, one entry per minute, and must stay the same
                // length; UpdateNewestDataToChart indexes all of them with trendUnits.Count - 1.
                this.trendUnits.Add(unit);
                this.lastPrices.Add(unit.LastPrice);
                this.averagePrices.Add(unit.AveragePrice);
                // The per-minute bar is the change in the cumulative total. Example: totals 1200
                // then 1500 give a bar of 300. The stored unit keeps the cumulative total, and
                // fillers add 0 without moving lastVolume.
                this.tradeVolumes.Add(unit.DealVolume - lastVolume);
                lastVolume = unit.DealVolume;

                // currentVolume keeps the cumulative total at the last unit.
                // UpdateNewestDataToChart subtracts it from each pushed quote's Volume.
                if (index == resultNum - 1)
                {
                    this.currentVolume = unit.DealVolume;
                }
            }

            int[] subids = { 5, 3 };
            // Subscribes this stock with RecvSubStock as the callback. Execution reaches here only
            // when every lookup above succeeded, and each LoadQuoteData call subscribes again.
            this.h5.SubStock(1, 7, correspondingStockCodeInfo.MarketType, stockCode, 2, ref subids, RecvSubStock, -1, false);
        }

        /// <summary>
        /// 当某一支股票被注册时回调执行的方法
        /// </summary>
        /// <param name="stockInfo">订阅的股票信息</param>
        /// <param name="regID">注册ID</param>
        /// <param name="results">股票数量</param>
        /// <param name="resultId">期望参数</param>
        /// <param name="connectID">连接ID</param>
        /// <returns>处理结果</returns>
        private int RecvSubStock(IStockInfo stockInfo, int regID, int results, ref int[] resultId, int connectID)
        {
            // Pushes for another stock code, or pushes that arrive after the control is disposed,
            // are dropped with a return of 0.
            if (stockInfo.GetInItInfo().StockCode != this.stockCode || this.IsDisposed)
            {
                return 0;
            }
            // -1 is returned only when the pushed stock info yields no quote.
            ISimpleQuote quote = stockInfo.GetSimpleQuoteInfo(null, -1);
            if (quote == null)
            {
                return -1;
            }

            // Queuing lets the callback return at once. The worker below drains the queue and
            // applies the quotes in arrival order.
            this.simpleQuotes.Enqueue(quote);

            // A new worker is created only when there is none or the previous one has stopped. The
            // worker exits as soon as it finds the queue empty, so a later push starts a fresh
            // thread.
            if (null == this.updateDataToQuoteChartThread || System.Threading.ThreadState.Stopped == this.updateDataToQuoteChartThread.ThreadState)
            {
                this.updateDataToQuoteChartThread = new System.Threading.Thread(delegate()
                {
                    try
                    {
                        // The worker stops when the queue is empty or the control is disposed.
                        // Quotes still queued at disposal are not applied.
                        while (this.simpleQuotes != null && this.simpleQuotes.Count > 0 && !this.IsDisposed)
                        {
                            // UpdateNewestDataToChart changes the chart lists and draws, so from
                            // the worker thread it is posted to the UI thread with BeginInvoke.
                            // The posts run there in the order they were made, and the worker
                            // keeps dequeuing without waiting for them.
                            if (this.InvokeRequired)
                            {
                                this.BeginInvoke(new ControlInvoke(this.UpdateNewestDataToChart), new object[] { this.simpleQuotes.Dequeue() });
                            }
                            else
                            {
                                this.UpdateNewestDataToChart(this.simpleQuotes.Dequeue());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception ends the worker and is only written to the console. Quotes
                        // left in the queue wait until the next push starts a new worker.
                        System.Console.WriteLine(ex.Message);
                    }
                });
                this.updateDataToQuoteChartThread.Start();
            }
            else if (System.Threading.ThreadState.Unstarted == this.updateDataToQuoteChartThread.ThreadState)
            {
                // A thread that was created but never started is started here rather than
                // replaced.
                this.updateDataToQuoteChartThread.Start();
            }

            return 0;
        }

        /// <summary>
        /// 清空缓存数据
        /// </summary>
        private void ClearDataCollection()
        {
            // The per-minute lists and the pending quote queue are emptied together, so they
            // restart index-aligned. orderInfos and dealInfos are left alone; only
            // FilterOrderInfoAndDealInfo narrows them.
            this.trendUnits.Clear();
            this.tradeVolumes.Clear();
            this.simpleQuotes.Clear();
            this.lastPrices.Clear();
            this.averagePrices.Clear();
        }

        /// <summary>
        /// 过滤无关委托和成交信息
        /// </summary>
        private void FilterOrderInfoAndDealInfo()
        {
            // Keeps only records for the shown stock code whose date equals currentTradingTime's
            // date. This method must run after InitCommunication has set that date.
            List<OrderInfo> tempOrderInfos = new List<OrderInfo>();
            foreach (OrderInfo info in this.orderInfos)
            {
                if (info.StockCode != this.stockCode)
                {
                    continue;
                }

                if (info.OrderTime.Date != this.currentTradingTime.Date)
                {
                    continue;
                }

                tempOrderInfos.Add(info);
            }
            // The field now points at a new list, so a list obtained earlier from GetOrderInfos is
            // no longer the one the control reads.
            this.orderInfos = tempOrderInfos;

            List<DealInfo> tempDealInfos = new List<DealInfo>();
            foreach (DealInfo info in this.dealInfos)
            {
                if (info.StockCode != this.stockCode)
                {
                    continue;
                }

                if (info.DealTime.Date != this.currentTradingTime.Date)
                {
                    continue;
                }

                tempDealInfos.Add(info);
            }
            // The same replacement applies to deal records and to lists obtained from
            // GetDealInfos.
            this.dealInfos = tempDealInfos;
        }

        /// <summary>
        /// 更新Chart元素
        /// </summary>
        private void UpdateChartElement()
        {
            // Series are rebuilt from scratch on each load. FindTrendLineSeries and
            // FindColumnSeries later look up the names "最新", "均价" and "TradeVolume". "最新" must be
            // added first, because CurrentPointsNum, DrawAxisTip and DrawCrossCurve read
            // TrendLineSeriesList[0].
            ChartPanel panel = this.chartPanels["TimeLine"];
            // Clearing both series lists of the panel keeps a second load from stacking duplicate
            // lines.
            panel.TrendLineSeriesList.Clear();
            panel.ColumnSeriesList.Clear();
            // 添加最新线和均价线
            TrendLineSeries lps = AddTrendLineSeries("TimeLine", "最新", this.lastPrices, new Pen(Color.White));
            TrendLineSeries aps = AddTrendLineSeries("TimeLine", "均价", this.averagePrices, new Pen(Color.Yellow));

            // The volume bars are linked to the latest-price line so that DrawSeries can colour
            // each bar by whether the price rose or fell in that minute.
            panel = this.chartPanels["Volume"];
            panel.TrendLineSeriesList.Clear();
            panel.ColumnSeriesList.Clear();
            // 添加成交量线
            ColumnSeries tvs = AddColumnSeries("Volume", "TradeVolume", this.tradeVolumes);
            // 为成交量指定关联线条数据
            tvs.RelatedTrendLineSeries = lps;
        }

        /// <summary>
        /// 设置可见Y轴最大最小值
        /// </summary>
        private void SetVisibleYAxisMaxAndMin()
        {
            // Each panel's range comes from its own series. The start values decimal.MaxValue and
            // decimal.MinValue stay in place when a panel has no points, and DrawAxis checks for
            // them before writing volume labels.
            foreach (ChartPanel panel in this.chartPanels.Values)
            {
                decimal yMinValue = decimal.MaxValue;
                decimal yMaxValue = decimal.MinValue;

                foreach (TrendLineSeries series in panel.TrendLineSeriesList)
                {
                    if (0 == series.TrendLinePoints.Count)
                    {
                        continue;
                    }

                    for (int pointIndex = 0; pointIndex < series.TrendLinePoints.Count; ++pointIndex)
                    {
                        // decimal.MinValue marks a missing point and is left out of the range.
                        if (series.TrendLinePoints[pointIndex].Data == decimal.MinValue)
                        {
                            continue;
                        }

                        if (yMinValue > series.TrendLinePoints[pointIndex].Data)
                        {
                            yMinValue = series.TrendLinePoints[pointIndex].Data;
                        }

                        if (yMaxValue < series.TrendLinePoints[pointIndex].Data)
                        {
                            yMaxValue = series.TrendLinePoints[pointIndex].Data;
                        }
                    }
                }

                foreach (ColumnSeries series in panel.ColumnSeriesList)
                {
                    if (0 == series.ColumnPoints.Count)
                    {
                        continue;
                    }

                    for (int pointIndex = 0; pointIndex < series.ColumnPoints.Count; ++pointIndex)
                    {
                        if (yMaxValue < series.ColumnPoints[pointIndex].Data)
                        {
                            yMaxValue = series.ColumnPoints[pointIndex].Data;
                        }

                        if (yMinValue > series.ColumnPoints[pointIndex].Data)
                        {
                            yMinValue = series.ColumnPoints[pointIndex].Data;
                        }
                    }
                }

                // Volume always starts at zero, so bar heights are proportional to volume.
                if ("Volume" == panel.PanelName)
                {
                    panel.YMinValue = 0;
                    panel.YMaxValue = yMaxValue;
                }
                else
                {
                    // With no points the price panel keeps its range.
                    if (yMaxValue == decimal.MinValue) continue;
                    // The price range is made symmetric around preClosePrice so that the previous
                    // close sits on the middle line DrawAxis draws. benchmarkValue is the larger
                    // of the lowest and highest prices' distances from it.
                    decimal benchmarkValue = Math.Abs(this.preClosePrice - yMinValue) > Math.Abs(this.preClosePrice - yMaxValue) ? Math.Abs(this.preClosePrice - yMinValue) : Math.Abs(this.preClosePrice - yMaxValue);
                    // Example: preClosePrice 10 and prices from 9.60 to 10.30 give distances 0.40
                    // and 0.30. The benchmark 0.40 is below 1.00, so the range becomes 10 ± 0.48,
                    // from 9.52 to 10.48, with 20 percent headroom.
                    if (benchmarkValue < preClosePrice * 0.1M)
                    {
                        panel.YMaxValue = this.preClosePrice + benchmarkValue * 1.2M;
                        panel.YMinValue = this.preClosePrice - benchmarkValue * 1.2M;
                    }
                    else
                    {
                        // A move of 10 percent or more falls back to a fixed band 15 percent
                        // either side of preClosePrice.
                        panel.YMaxValue = 1.15M * this.preClosePrice;
                        panel.YMinValue = 0.85M * this.preClosePrice;
                    }
                }
            }
        }

        /// <summary>
        /// 设置用于检测鼠标移动下是否存在委托线的区域
        /// </summary>
        private void SetOrderInfoMarkRegion()
        {
            // Nothing happens until there are orders and the latest-price line exists. Regions
            // come from CoordinateValueToPanelValue, so SetVisibleYAxisMaxAndMin must run first;
            // otherwise the marks sit at positions from the old range.
            if (0 == this.orderInfos.Count || !this.chartPanels.ContainsKey("TimeLine") || this.chartPanels["TimeLine"].TrendLineSeriesList.Count == 0)
            {
                return;
            }

            foreach (OrderInfo info in this.orderInfos)
            {
                DateTime time = info.OrderTime;
                // The minute offset is counted from the session start in startAndEndTime, placed
                // on the order's own day. TimeSpan Hours and Minutes drop the seconds, so an order
                // at 13:05:59 counts as 13:05.
                DateTime transformTime = new DateTime(time.Year, time.Month, time.Day, startAndEndTime.Value[0].Hour, startAndEndTime.Value[0].Minute, 0);
                int minuteDivergence = Convert.ToInt32(time.Subtract(transformTime).Hours * 60 + time.Subtract(transformTime).Minutes);
                // Long breaks (30 minutes or more) that ended before the order take no axis space,
                // so their length is subtracted. Short breaks stay, because their minutes are
                // padded in as filler points. Example: session start 9:30, break 11:30 to 13:00,
                // order at 13:05 gives 215 minus 90, which is point 125.
                foreach (KeyValuePair<DateTime, DateTime> pair in this.breakTimes)
                {
                    if (pair.Value.CompareTo(time) < 0 && pair.Value.Subtract(pair.Key).Hours * 60 + pair.Value.Subtract(pair.Key).Minutes >= 30)
                    {
                        minuteDivergence -= (pair.Value.Subtract(pair.Key).Hours * 60 + pair.Value.Subtract(pair.Key).Minutes);
                    }
                }

                // An order before the session start or past the last plotted point gets no new
                // Region and keeps whatever it had; DrawOrderInfoMark skips empty regions.
                if (minuteDivergence >= 0 && (this.chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints.Count - 1) >= minuteDivergence)
                {
                    // X is LeftSpace plus the minute offset times AxisSpace; Y is the latest price
                    // at that minute converted to pixels.
                    float xaxis = Convert.ToSingle(this.LeftSpace + minuteDivergence * this.AxisSpace);
                    float yaxis = this.CoordinateValueToPanelValue(this.chartPanels["TimeLine"], this.chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints[minuteDivergence].Data);
                    // The hit box is a square four minutes wide, centred horizontally on the point
                    // and sitting just above it. With AxisSpace 2 it is 8 by 8 pixels. OnMouseMove
                    // tests this box to select the mark.
                    info.Region = new Rectangle(new Point(Convert.ToInt32(xaxis - 2 * this.AxisSpace), Convert.ToInt32(yaxis - 4 * this.AxisSpace)), new Size(Convert.ToInt32(4 * this.AxisSpace), Convert.ToInt32(4 * this.AxisSpace)));
                }
            }
        }

        /// <summary>
        /// 设置用于检测鼠标移动下是否存在成交线的区域
        /// </summary>
        private void SetDealInfoMarkRegion()
        {
            // The minute mapping and break subtraction are the same as in SetOrderInfoMarkRegion,
            // applied to deal times.
            if (0 == this.dealInfos.Count || !this.chartPanels.ContainsKey("TimeLine") || this.chartPanels["TimeLine"].TrendLineSeriesList.Count == 0)
            {
                return;
            }

            foreach (DealInfo info in this.dealInfos)
            {
                DateTime time = info.DealTime;
                DateTime transformTime = new DateTime(time.Year, time.Month, time.Day, startAndEndTime.Value[0].Hour, startAndEndTime.Value[0].Minute, 0);
                int minuteDivergence = Convert.ToInt32(time.Subtract(transformTime).Hours * 60 + time.Subtract(transformTime).Minutes);
                foreach (KeyValuePair<DateTime, DateTime> pair in this.breakTimes)
                {
                    if (pair.Value.CompareTo(time) < 0 && pair.Value.Subtract(pair.Key).Hours * 60 + pair.Value.Subtract(pair.Key).Minutes >= 30)
                    {
                        minuteDivergence -= (pair.Value.Subtract(pair.Key).Hours * 60 + pair.Value.Subtract(pair.Key).Minutes);
                    }
                }

                if (minuteDivergence >= 0 && (this.chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints.Count - 1) >= minuteDivergence)
                {
                    float xaxis = Convert.ToSingle(this.LeftSpace + minuteDivergence * this.AxisSpace);
                    float yaxis = this.CoordinateValueToPanelValue(this.chartPanels["TimeLine"], this.chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints[minuteDivergence].Data);
                    // Unlike the order box, this box starts at the price point and extends below
                    // it, so a deal mark and an order mark at the same minute do not overlap.
                    info.Region = new Rectangle(new Point(Convert.ToInt32(xaxis - 2 * this.AxisSpace), Convert.ToInt32(yaxis)), new Size(Convert.ToInt32(4 * this.AxisSpace), Convert.ToInt32(4 * this.AxisSpace)));
                }
            }
        }

        /// <summary>
        /// 依据当前Series数组中的值的大小以及横坐标区域值来決定每条线是否被选中或者被划过
        /// </summary>
        /// <param name="currentIndex">当前集合下标</param>
        /// <param name="mousePoint">当前鼠标所处的位置</param>
        /// <returns>被选中或者被划过的Series对象</returns>
        private object JudgeSelectedAndMousedOnSeries(int currentIndex, Point mousePoint)
        {
            // Returns the series under the mouse, or null; when several match, the last one found
            // wins. Non-matching series have IsSelected and IsMousedOn cleared here, and the
            // caller sets the flag on the returned series.
            object obj = null;
            foreach (ChartPanel panel in this.chartPanels.Values)
            {
                // Every series in a panel the mouse is not over loses both flags.
                if (!panel.WorkSpace.Contains(mousePoint))
                {
                    foreach (TrendLineSeries series in panel.TrendLineSeriesList)
                    {
                        series.IsSelected = false;
                        series.IsMousedOn = false;
                    }

                    foreach (ColumnSeries series in panel.ColumnSeriesList)
                    {
                        series.IsSelected = false;
                        series.IsMousedOn = false;
                    }

                    continue;
                }

                foreach (TrendLineSeries series in panel.TrendLineSeriesList)
                {
                    // Indexes outside this series are skipped. This also covers the -1 that
                    // CrossCurveIndex gives when there is no index.
                    if (currentIndex >= series.TrendLinePoints.Count || currentIndex < 0)
                    {
                        continue;
                    }

                    // The point's X is the work-space left edge, plus the 2-pixel inset, plus
                    // index times AxisSpace.
                    float xRegion1 = panel.WorkSpace.Left + 2 + Convert.ToSingle(currentIndex * this.AxisSpace);
                    float xRegion2 = xRegion1;
                    decimal dValue = Convert.ToDecimal(series.TrendLinePoints[currentIndex].Data);
                    float yRegion1 = this.CoordinateValueToPanelValue(panel, dValue);
                    float yRegion2;
                    // With the mouse at or right of the point, the hit strip runs to the next
                    // point, or repeats the last point at the end of the series. Left of the
                    // point, the strip starts one minute earlier and runs from the previous point.
                    // Example: Left 60, AxisSpace 2 and index 20 give x 102, so a mouse at x 103
                    // tests the segment from point 20 to 21.
                    if (mousePoint.X >= xRegion1)
                    {
                        decimal tempNum = decimal.MinValue;
                        if ((currentIndex + 1) < series.TrendLinePoints.Count)
                        {
                            tempNum = Convert.ToDecimal(series.TrendLinePoints[currentIndex + 1].Data);
                        }
                        else
                        {
                            tempNum = Convert.ToDecimal(series.TrendLinePoints[series.TrendLinePoints.Count - 1].Data);
                        }
                        yRegion2 = Convert.ToSingle(this.CoordinateValueToPanelValue(panel, tempNum));
                    }
                    else
                    {
                        xRegion2 = Convert.ToSingle(xRegion1 - this.AxisSpace);
                        // This test reads the crossCurveIndex field, which both callers also pass
                        // in as currentIndex. At index 0 the strip uses point 0 for both ends.
                        if (this.crossCurveIndex > 0 && this.crossCurveIndex < series.TrendLinePoints.Count)
                        {
                            decimal tempNum = Convert.ToDecimal(series.TrendLinePoints[currentIndex - 1].Data);
                            yRegion2 = Convert.ToInt32(this.CoordinateValueToPanelValue(panel, tempNum));
                        }
                        else
                        {
                            decimal tempNum = Convert.ToDecimal(series.TrendLinePoints[0].Data);
                            yRegion2 = Convert.ToInt32(this.CoordinateValueToPanelValue(panel, tempNum));
                        }
                    }

                    RectangleF region = new RectangleF();
                    if (yRegion2 >= yRegion1)
                    {
                        // The strip is one minute wide and covers the segment's vertical extent.
                        // It is at least 1 pixel tall, so a flat segment can still be hit.
                        region = new RectangleF(new PointF(xRegion2, yRegion1), new SizeF(Convert.ToSingle(this.AxisSpace), (yRegion2 - yRegion1) < 1 ? 1 : (yRegion2 - yRegion1)));
                    }
                    else
                    {
                        region = new RectangleF(new PointF(xRegion2, yRegion2), new SizeF(Convert.ToSingle(this.AxisSpace), (yRegion1 - yRegion2) < 1 ? 1 : (yRegion1 - yRegion2)));
                    }

                    if (region.Contains(mousePoint))
                    {
                        obj = series;
                    }
                    else
                    {
                        series.IsMousedOn = false;
                        series.IsSelected = false;
                    }
                }

                foreach (ColumnSeries series in panel.ColumnSeriesList)
                {
                    if (currentIndex >= series.ColumnPoints.Count || currentIndex < 0)
                    {
                        continue;
                    }

                    float yRegion1 = Convert.ToSingle(this.CoordinateValueToPanelValue(panel, Convert.ToDecimal(series.ColumnPoints[currentIndex].Data)));
                    float yRegion2 = Convert.ToSingle(this.CoordinateValueToPanelValue(panel, 0));
                    // A bar is hit when the mouse Y lies strictly between its top and the zero
                    // line and both of these are inside the panel's work space.
                    if (yRegion1 >= panel.WorkSpace.Top && yRegion2 <= panel.WorkSpace.Bottom && mousePoint.Y < yRegion2 && mousePoint.Y > yRegion1)
                    {
                        obj = series;
                    }
                    else
                    {
                        series.IsMousedOn = false;
                        series.IsSelected = false;
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// 更新最新数据到图形控件
        /// </summary>
        /// <param name="simpleQuote">简易行情信息</param>
        private void UpdateNewestDataToChart(ISimpleQuote simpleQuote)
        {
            // Until the trend load has produced a unit (as when loaded before the first traded
            // minute), a live quote loads the day's trend again instead of extending it.
            if (null == this.trendUnits || this.trendUnits.Count == 0)
            {
                this.LoadQuoteData();
                return;
            }

            try
            {
                // Quote volume is cumulative, so the increment since the last quote is added;
                // Convert.ToInt32 throws if that increment exceeds int range. A volume below the
                // stored one (as after a feed reset) adds nothing and becomes the new baseline below.
                int currentVolume = Convert.ToInt32(Math.Max(0, simpleQuote.Volume - Convert.ToInt64(this.currentVolume)));

                // index is the last minute on the chart. The series points are read by the same
                // index as the lists, so all of them must be the same length.
                int index = this.trendUnits.Count - 1;
                TrendLineSeries lineSeries = this.chartPanels["TimeLine"].FindTrendLineSeries("最新");
                TrendLineSeries aveSeries = this.chartPanels["TimeLine"].FindTrendLineSeries("均价");
                ColumnSeries volumeSeries = this.chartPanels["Volume"].FindColumnSeries("TradeVolume");
                // A quote for the minute already shown changes the last point instead of adding
                // one.
                if (simpleQuote.CurrentMinute == this.currentMinuter)
                {
                    decimal temp = this.trendUnits[index].LastPrice;
                    this.trendUnits[index].LastPrice = simpleQuote.LastPrice;
                    // The average moves by the price change divided by the point count. Example:
                    // with 50 points and the price going from 10.00 to 10.10, the average rises by
                    // 0.10 / 50 = 0.002.
                    this.trendUnits[index].AveragePrice += (simpleQuote.LastPrice - temp) / aveSeries.TrendLinePoints.Count;
                    this.trendUnits[index].DealVolume += Convert.ToUInt64(currentVolume);

                    // The lists and the series points are updated separately, each with the same
                    // change, so they stay equal.
                    this.lastPrices[index] = simpleQuote.LastPrice;
                    this.averagePrices[index] += (simpleQuote.LastPrice - temp) / aveSeries.TrendLinePoints.Count;
                    this.tradeVolumes[index] += Convert.ToInt32(currentVolume);

                    lineSeries.TrendLinePoints[index].Data = simpleQuote.LastPrice;
                    aveSeries.TrendLinePoints[index].Data += (simpleQuote.LastPrice - temp) / aveSeries.TrendLinePoints.Count;
                    volumeSeries.ColumnPoints[index].Data += Convert.ToInt32(currentVolume);
                }
                else
                {
                    // Any other CurrentMinute, earlier or later, appends exactly one new point,
                    // plus fillers at a short break. A jump of several minutes still appends only
                    // one point.
                    int catalog = -1;
                    for (int item = 0; item < this.intervalMinuterCapacity.Length - 1; ++item)
                    {
                        // intervalMinuterCapacity holds cumulative minute counts, as the initial
                        // load reads it. Minute intervalMinuterCapacity[item] + 1 is where the load
                        // pads break item, so a quote for it after a break shorter than 30 minutes
                        // first adds one filler minute per minute of that break.
                        if (simpleQuote.CurrentMinute == this.intervalMinuterCapacity[item] + 1 && this.breakTimes[item].Value.Subtract(this.breakTimes[item].Key).TotalMinutes < 30)
                        {
                            catalog = item;
                            break;
                        }
                    }

                    if (-1 != catalog)
                    {
                        // Example: a 15-minute break found here adds 15 filler points with zero
                        // volume before the quote's point. This matches the padding the initial
                        // load adds at the same minute.
                        int skipMinutes = Convert.ToInt32(this.breakTimes[catalog].Value.Subtract(this.breakTimes[catalog].Key).TotalMinutes);
                        for (int item = 0; item < skipMinutes; ++item)
                        {
                            TrendUnit unit = new TrendUnit();
                            unit.LastPrice = this.trendUnits[this.trendUnits.Count - 1].LastPrice;
                            // Fillers take the average of the point that was last before padding
                            // began.
                            unit.AveragePrice = this.trendUnits[index].AveragePrice;
                            unit.DealVolume = 0;
                            this.trendUnits.Add(unit);

                            this.lastPrices.Add(unit.LastPrice);
                            this.averagePrices.Add(unit.AveragePrice);
                            this.tradeVolumes.Add(0);

                            TrendLinePoint lineTempPoint = new TrendLinePoint();
                            lineTempPoint.Data = unit.LastPrice;
                            lineSeries.TrendLinePoints.Add(lineTempPoint);
                            TrendLinePoint aveTempPoint = new TrendLinePoint();
                            aveTempPoint.Data = unit.AveragePrice;
                            aveSeries.TrendLinePoints.Add(aveTempPoint);
                            ColumnPoint volumeTempPoint = new ColumnPoint();
                            volumeTempPoint.Data = 0;
                            volumeSeries.ColumnPoints.Add(volumeTempPoint);
                        }
                    }

                    // index is read again so that it points at the last filler, if any were added.
                    index = this.trendUnits.Count - 1;
                    TrendUnit tempUnit = new TrendUnit();
                    tempUnit.LastPrice = simpleQuote.LastPrice;
                    // The new average treats every existing point as one sample. Example: an
                    // average of 10.00 over 50 points and a price of 10.51 give (500 + 10.51) / 51
                    // = 10.01.
                    tempUnit.AveragePrice = ((aveSeries.TrendLinePoints[index].Data * aveSeries.TrendLinePoints.Count) + simpleQuote.LastPrice) / (aveSeries.TrendLinePoints.Count + 1);
                    // The new unit stores this quote's volume increment as its DealVolume.
                    tempUnit.DealVolume = Convert.ToUInt64(currentVolume);
                    this.trendUnits.Add(tempUnit);

                    this.lastPrices.Add(tempUnit.LastPrice);
                    this.averagePrices.Add(tempUnit.AveragePrice);
                    this.tradeVolumes.Add(tempUnit.DealVolume);

                    TrendLinePoint temp1Point = new TrendLinePoint();
                    temp1Point.Data = simpleQuote.LastPrice;
                    lineSeries.TrendLinePoints.Add(temp1Point);
                    TrendLinePoint temp2Point = new TrendLinePoint();
                    // The series point uses the series' own last average and count, taken before
                    // the new point is added, with the same formula as tempUnit.
                    temp2Point.Data = (aveSeries.TrendLinePoints[index].Data * aveSeries.TrendLinePoints.Count + simpleQuote.LastPrice) / (aveSeries.TrendLinePoints.Count + 1);
                    aveSeries.TrendLinePoints.Add(temp2Point);
                    ColumnPoint temp3Point = new ColumnPoint();
                    temp3Point.Data = currentVolume;
                    volumeSeries.ColumnPoints.Add(temp3Point);

                    // currentMinuter takes the quote's minute number, not a list index, because
                    // padding makes the two differ.
                    this.currentMinuter = simpleQuote.CurrentMinute;
                }

                this.currentVolume = Convert.ToUInt64(simpleQuote.Volume);
                // After the data change, the range and mark regions are recomputed in the same
                // order Refresh uses, and the chart is then drawn directly rather than through a
                // repaint.
                SetVisibleYAxisMaxAndMin();
                SetOrderInfoMarkRegion();
                SetDealInfoMarkRegion();
                DrawTimeLineChart();
            }
            catch (Exception ex)
            {
                // A failure, such as a missing series or an overflowing volume conversion, is
                // written to the console and that quote is dropped. Changes made before the
                // failure remain.
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 绘制图形
        /// </summary>
        private void DrawTimeLineChart()
        {
            try
            {
                // Drawing is serialised under refresh_lock so that two callers never paint into
                // the control at once.
                System.Threading.Monitor.Enter(refresh_lock);
                BufferedGraphicsContext context = BufferedGraphicsManager.Current;
                // Drawing goes to a double buffer and is copied to the screen in one step to avoid
                // flicker. The Graphics from CreateGraphics and the buffer are disposed at the end of
                // this block, also when a draw step throws.
                using Graphics targetGraphics = this.CreateGraphics();
                using BufferedGraphics graphicsTemp = context.Allocate(targetGraphics, this.ClientRectangle);
                // Steps paint in order, so later ones draw over earlier ones: the crosshair and
                // tips cover the series, and the left annotation box covers the top-left axis
                // labels. DrawCrossCurve must run before DrawAxisTip, because DrawAxisTip clears
                // isKeyDown, which both of them read.
                Graphics graphics = graphicsTemp.Graphics;
                graphics.Clear(this.BackColor);
                DrawBackgroud(graphics);
                DrawAxis(graphics);
                DrawGrid(graphics);
                DrawSeries(graphics);
                DrawTitle(graphics);
                DrawCrossCurve(graphics);
                DrawAxisTip(graphics);
                DrawSeriesTip(graphics);
                DrawOrderInfoMark(graphics);
                DrawDealInfoMark(graphics);
                DrawLeftAnnotation(graphics);
                // Render is skipped if any draw step throws, though the buffer is still disposed
                // and the lock released.
                graphicsTemp.Render();
            }
            finally
            {
                System.Threading.Monitor.Exit(refresh_lock);
            }
        }

        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="graphics">GDI+绘图绘图图层</param>
        private void DrawBackgroud(Graphics graphics)
        {
            if (this.chartPanels.Count == 0)
            {
                return;
            }

            foreach (ChartPanel panel in this.chartPanels.Values)
            {
                // The border runs from the panel top down to just above the X-axis tip strip and
                // spans the work-space width.
                Rectangle rect = new Rectangle(new Point(panel.WorkSpace.Left, panel.RectPanel.Top), new Size(panel.WorkSpace.Width, panel.RectPanel.Height - panel.XAxisTipHeight));
                graphics.DrawRectangle((Pen)panel.PanelBorderPen, rect);
            }
        }

        /// <summary>
        /// 绘制轴线相关信息
        /// </summary>
        /// <param name="graphics">GDI+绘图图层</param>
        private void DrawAxis(Graphics graphics)
        {
            // No axes are drawn until the latest-price line has points.
            if (0 == this.CurrentPointsNum)
            {
                return;
            }

            // The hexadecimal code type string is passed to FormatDigitNumber with every price
            // label.
            string type = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();
            decimal pixelStep;
            decimal valueStep;
            SizeF labelCarrier;
            int count;
            foreach (ChartPanel panel in this.chartPanels.Values)
            {
                labelCarrier = new SizeF();
                count = 0;
                switch (panel.PanelName)
                {
                    case "TimeLine":
                        {
                            // The price panel gets 8 lines above and 8 below the middle line, so
                            // both the value range and the pixel height are split into 16 steps.
                            // Example: a range of 9.52 to 10.48 and a 320-pixel work space give
                            // 0.06 and 20 pixels per step.
                            count = 8;
                            pixelStep = Convert.ToDecimal(panel.WorkSpace.Height) / (count * 2);
                            valueStep = (panel.YMaxValue - panel.YMinValue) / (count * 2);
                            using (Pen pen = new Pen(Color.Red, 2))
                            {
                                // The thick middle line is labelled with preClosePrice and 0%.
                                // This relies on SetVisibleYAxisMaxAndMin centring the range on
                                // preClosePrice.
                                graphics.DrawLine(pen, new PointF(panel.WorkSpace.Left, panel.WorkSpace.Top + panel.WorkSpace.Height / 2), new PointF(panel.WorkSpace.Right, panel.WorkSpace.Top + panel.WorkSpace.Height / 2));
                            }
                            string yString = StockConstInfo.FormatDigitNumber(type, this.preClosePrice);
                            labelCarrier = graphics.MeasureString(yString, panel.LabelFont);
                            graphics.DrawString(yString, panel.LabelFont, new SolidBrush(Color.White), new PointF(panel.WorkSpace.Left - labelCarrier.Width, panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) - labelCarrier.Height / 2));

                            labelCarrier = graphics.MeasureString(string.Format("{0:P}", 0), panel.LabelFont);
                            graphics.DrawString(string.Format("{0:P}", 0), panel.LabelFont, new SolidBrush(Color.White), new PointF(panel.WorkSpace.Right, panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) - labelCarrier.Height / 2));

                            using (Pen pen = new Pen(Color.Red, 2))
                            {
                                graphics.DrawLine(pen, new PointF(panel.WorkSpace.Left, panel.WorkSpace.Bottom), new PointF(panel.WorkSpace.Right, panel.WorkSpace.Bottom));
                            }
                            // Each step draws a thin line plus a red label above the middle and a
                            // green one below. Example: step 3, with 0.06 per step and
                            // preClosePrice 10, gives 10.18 and 9.82 on the left and 1.80 percent
                            // on the right.
                            for (int index = 1; index <= count; ++index)
                            {
                                decimal upValue = this.preClosePrice + valueStep * index;
                                decimal downValue = this.preClosePrice - valueStep * index;
                                using (Pen pen = new Pen(Color.Red, 0.1F))
                                {
                                    graphics.DrawLine(pen, new PointF(panel.WorkSpace.Left, Convert.ToSingle(panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) - index * pixelStep)), new PointF(panel.WorkSpace.Right, Convert.ToSingle(panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) - index * pixelStep)));
                                }
                                using (Pen pen = new Pen(Color.Red, 0.1F))
                                {
                                    graphics.DrawLine(pen, new PointF(panel.WorkSpace.Left, Convert.ToSingle(panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) + index * pixelStep)), new PointF(panel.WorkSpace.Right, Convert.ToSingle(panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) + index * pixelStep)));
                                }

                                string upLabel = StockConstInfo.FormatDigitNumber(type, upValue);
                                labelCarrier = graphics.MeasureString(upLabel, panel.LabelFont);
                                graphics.DrawString(upLabel, panel.LabelFont, new SolidBrush(Color.Red), new PointF(panel.WorkSpace.Left - labelCarrier.Width, Convert.ToSingle(panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) - index * pixelStep - Convert.ToDecimal(labelCarrier.Height / 2F))));
                                
                                string downLabel = StockConstInfo.FormatDigitNumber(type, downValue);
                                // The lower label reuses the width measured for the upper label to
                                // find its left position.
                                graphics.DrawString(downLabel, panel.LabelFont, new SolidBrush(Color.Green), new PointF(panel.WorkSpace.Left - labelCarrier.Width, Convert.ToSingle(panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) + index * pixelStep - Convert.ToDecimal(labelCarrier.Height / 2F))));

                                // The right-side percentages are skipped when preClosePrice is 0,
                                // to avoid dividing by zero.
                                if (0 != this.preClosePrice)
                                {
                                    decimal upPertage = valueStep * index / this.preClosePrice;
                                    decimal downPertage = valueStep * index / this.preClosePrice;
                                    labelCarrier = graphics.MeasureString(string.Format("{0:P}", upPertage), panel.LabelFont);
                                    graphics.DrawString(string.Format("{0:P}", upPertage), panel.LabelFont, new SolidBrush(Color.Red), new PointF(panel.WorkSpace.Right, Convert.ToSingle(panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) - index * pixelStep - Convert.ToDecimal(labelCarrier.Height / 2F))));
                                    labelCarrier = graphics.MeasureString(string.Format("{0:P}", downPertage), panel.LabelFont);
                                    graphics.DrawString(string.Format("{0:P}", downPertage), panel.LabelFont, new SolidBrush(Color.Green), new PointF(panel.WorkSpace.Right, Convert.ToSingle(panel.WorkSpace.Top + (panel.WorkSpace.Height / 2) + index * pixelStep - Convert.ToDecimal(labelCarrier.Height / 2F))));
                                }
                            }
                        }
                        // continue skips the time labels for the price panel. Only the Volume
                        // panel reaches them through its break, so the time axis appears under the
                        // volume bars.
                        continue;
                    case "Volume":
                        {
                            // The volume axis has 10 steps up from the bottom. Example: a maximum
                            // of 50000 gives a line and a label every 5000.
                            count = 10;
                            valueStep = (panel.YMaxValue - panel.YMinValue) / count;
                            pixelStep = Convert.ToDecimal(panel.WorkSpace.Height) / count;
                            for (int index = 1; index <= count; ++index)
                            {
                                using (Pen pen = new Pen(Color.Red, 0.1F))
                                {
                                    graphics.DrawLine(pen, new PointF(panel.WorkSpace.Left, Convert.ToSingle(panel.WorkSpace.Bottom - index * pixelStep)), new PointF(panel.WorkSpace.Right, Convert.ToSingle(panel.WorkSpace.Bottom - index * pixelStep)));
                                }
                                
                                labelCarrier = graphics.MeasureString(Convert.ToString(Convert.ToUInt64(panel.YMinValue + (valueStep * index))), panel.LabelFont);
                                // Labels are written only once the range has moved off its
                                // decimal.MaxValue and decimal.MinValue start values.
                                if (panel.YMinValue != decimal.MaxValue && panel.YMaxValue != decimal.MinValue)
                                {
                                    graphics.DrawString(Convert.ToString(Convert.ToUInt64(panel.YMinValue + (valueStep * index))), panel.LabelFont, new SolidBrush(Color.MidnightBlue), new PointF(panel.WorkSpace.Left - labelCarrier.Width, Convert.ToSingle(panel.WorkSpace.Bottom - Convert.ToSingle(index * pixelStep) - (labelCarrier.Height / 2F))));
                                }
                            }
                        }
                        break;
                    default:
                        continue;
                }

                DateTime startTime = startAndEndTime.Value[0];
                DateTime endTime = startAndEndTime.Value[1];

                // pixelStep now holds pixels per 30 minutes, and hourly labels advance by two
                // steps. Example: width 480 over 240 minutes gives 60 pixels per half hour and 120
                // per hour.
                pixelStep = Convert.ToDecimal(WorkSpaceWidth) * 30 / Convert.ToDecimal(totalMinuterCapacity);

                labelCarrier = graphics.MeasureString(string.Format("{0:HH:mm}", startTime), panel.LabelFont);
                graphics.DrawString(string.Format("{0:HH:mm}", startTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(panel.WorkSpace.Left - labelCarrier.Width / 2, panel.WorkSpace.Bottom));
                
                labelCarrier = graphics.MeasureString(string.Format("{0:HH:mm}", endTime), panel.LabelFont);
                graphics.DrawString(string.Format("{0:HH:mm}", endTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(panel.WorkSpace.Right - labelCarrier.Width / 2, panel.WorkSpace.Bottom));
                
                DateTime sTime = startTime;
                // xaxis starts half a label width left of the work space, so each label sits
                // roughly centred on its tick.
                decimal xaxis = panel.WorkSpace.Left - Convert.ToDecimal(labelCarrier.Width / 2);
                while (sTime.CompareTo(endTime) < 0)
                {
                    sTime = sTime.AddHours(1);
                    if (sTime.CompareTo(endTime) >= 0)
                    {
                        break;
                    }

                    // Each hour after the session start gets a label. The first break in
                    // breakTimes order that the time is before, or less than an hour past the end
                    // of, decides where that label goes.
                    bool drawFlag = false;
                    foreach (KeyValuePair<DateTime, DateTime> pair in this.breakTimes)
                    {
                        if (sTime.Subtract(pair.Value).Hours < 1)
                        {
                            // Before that break starts, the label is an ordinary one, one hour to
                            // the right of the previous one.
                            if (pair.Key.CompareTo(sTime) > 0)
                            {
                                drawFlag = true;
                                xaxis += pixelStep * 2;
                                graphics.DrawString(string.Format("{0:HH:mm}", sTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(xaxis), panel.WorkSpace.Bottom));
                                break;
                            }
                            else if (pair.Key.CompareTo(sTime) == 0)
                            {
                                // Exactly at the break start, the time is labelled. For a break of
                                // 30 minutes or more the walk then jumps to the break end, since
                                // those minutes take no axis space. Example: start 9:30 with a
                                // break from 11:30 to 13:00 gives labels 10:30, 11:30, then 14:00.
                                drawFlag = true;
                                xaxis += pixelStep * 2;
                                TimeSpan temp = pair.Value.Subtract(pair.Key);
                                graphics.DrawString(string.Format("{0:HH:mm}", sTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(xaxis), panel.WorkSpace.Bottom));
                                if (temp.Hours * 60 + temp.Minutes < 30)
                                {
                                    break;
                                }

                                sTime = pair.Value;
                                break;
                            }
                            else
                            {
                                // At or after the break start, a short break is treated as
                                // ordinary time, because its minutes are padded into the data.
                                drawFlag = true;
                                TimeSpan ts1 = pair.Value.Subtract(pair.Key);
                                if (ts1.Hours * 60 + ts1.Minutes < 30)
                                {
                                    xaxis += pixelStep * 2;
                                    graphics.DrawString(string.Format("{0:HH:mm}", sTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(xaxis), panel.WorkSpace.Bottom));
                                    break;
                                }

                                // During a long break, the label moves back to the break start and
                                // the walk resumes at the break end. The position counts whole
                                // 30-minute units from the session start; for example, a break
                                // starting 150 minutes in gives 150 / 30 = 5 units.
                                if (pair.Value.CompareTo(sTime) >= 0)
                                {
                                    TimeSpan ts2 = pair.Key.Subtract(startTime);
                                    xaxis = panel.WorkSpace.Left - Convert.ToDecimal(labelCarrier.Width / 2) + ((ts2.Hours * 60 + ts2.Minutes) / 30) * pixelStep;
                                    graphics.DrawString(string.Format("{0:HH:mm}", pair.Key), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(xaxis), panel.WorkSpace.Bottom));
                                    sTime = pair.Value;
                                    break;
                                }

                                xaxis += pixelStep * 2;
                                graphics.DrawString(string.Format("{0:HH:mm}", sTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(xaxis), panel.WorkSpace.Bottom));
                                break;
                            }
                        }
                    }

                    // A time near no break gets an ordinary hourly label.
                    if (!drawFlag)
                    {
                        xaxis += pixelStep * 2;
                        graphics.DrawString(string.Format("{0:HH:mm}", sTime), panel.LabelFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(xaxis), panel.WorkSpace.Bottom));
                    }
                }
            }
        }

        /// <summary>
        /// 绘制网格线
        /// </summary>
        /// <param name="graphics">GDI+绘图图层</param>
        private void DrawGrid(Graphics graphics)
        {
            // As in DrawAxis, nothing is drawn until points exist.
            if (0 == this.CurrentPointsNum)
            {
                return;
            }

            DateTime startTime = startAndEndTime.Value[0];
            DateTime endTime = startAndEndTime.Value[1];

            // Pixels per 30 minutes, computed in double arithmetic. It is the same spacing
            // DrawAxis uses for its half-hour step.
            double xaxis = Convert.ToDouble(WorkSpaceWidth * 30) / totalMinuterCapacity;
            
            foreach (ChartPanel panel in this.chartPanels.Values)
            {
                // One pen per panel is reused, so its width and dash style are set before every
                // line.
                Pen pen = new Pen(Color.Red);
                DateTime sTime = startTime;
                double sValue = panel.WorkSpace.Left;
                // The walk moves in 30-minute steps, and sValue advances one step per ordinary
                // line. Minutes of long breaks take no axis space and are jumped over.
                while (sTime.CompareTo(endTime) < 0)
                {
                    sTime = sTime.AddMinutes(30);
                    if (sTime.CompareTo(endTime) >= 0)
                    {
                        break;
                    }

                    bool drawFlag = false;
                    foreach (KeyValuePair<DateTime, DateTime> pair in this.breakTimes)
                    {
                        TimeSpan ts1 = sTime.Subtract(pair.Value);
                        // A break matters when the grid time is before its end or less than 30
                        // minutes past it; the first such break in breakTimes order decides.
                        if (ts1.Hours * 60 + sTime.Subtract(pair.Value).Minutes < 30)
                        {
                            if (sTime.CompareTo(pair.Key) < 0)
                            {
                                drawFlag = true;
                                sValue += xaxis;
                                pen.Width = 0.1F;
                                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                graphics.DrawLine(pen, new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Top), new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Bottom));
                                break;
                            }
                            else if (sTime.CompareTo(pair.Key) == 0)
                            {
                                drawFlag = true;
                                sValue += xaxis;
                                TimeSpan temp = pair.Value.Subtract(pair.Key);
                                if (temp.Hours * 60 + temp.Minutes < 30)
                                {
                                    pen.Width = 0.1F;
                                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                }
                                else
                                {
                                    // The start of a long break gets a solid 2-pixel line where
                                    // the two sessions meet, and the walk continues from the break
                                    // end. Example: a break from 11:30 to 13:00 gives a solid line
                                    // at 11:30, and the next line is at 13:30.
                                    pen.Width = 2;
                                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                    sTime = pair.Value;
                                }

                                graphics.DrawLine(pen, new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Top), new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Bottom));
                                break;
                            }
                            else
                            {
                                drawFlag = true;
                                TimeSpan breakSpan = pair.Value.Subtract(pair.Key);
                                // A short break counts as ordinary time, because its minutes are
                                // padded into the data.
                                if (breakSpan.Hours * 60 + breakSpan.Minutes < 30)
                                {
                                    sValue += xaxis;
                                    pen.Width = 0.1F;
                                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                    graphics.DrawLine(pen, new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Top), new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Bottom));
                                    break;
                                }

                                // A grid time inside a long break redraws the solid line at the
                                // break start, placed by whole 30-minute units from the session
                                // start, and the walk resumes from the break end.
                                if (sTime.CompareTo(pair.Value) <= 0)
                                {
                                    pen.Width = 2;
                                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                    TimeSpan ts2 = pair.Key.Subtract(startTime);
                                    sValue = panel.WorkSpace.Left + (ts2.Hours * 60 + ts2.Minutes) / 30 * xaxis;
                                    graphics.DrawLine(pen, new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Top), new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Bottom));
                                    sTime = pair.Value;
                                    break;
                                }

                                pen.Width = 0.1F;
                                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                sValue += xaxis;
                                graphics.DrawLine(pen, new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Top), new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Bottom));
                                break;
                            }
                        }
                    }

                    if (!drawFlag)
                    {
                        pen.Width = 0.1F;
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        sValue += xaxis;
                        graphics.DrawLine(pen, new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Top), new PointF(Convert.ToSingle(sValue), panel.WorkSpace.Bottom));
                    }
                }
            }
        }

        /// <summary>
        /// 绘制标题
        /// </summary>
        /// <param name="graphics">GDI+二维绘图图层</param>
        private void DrawTitle(Graphics graphics)
        {
            if (0 == this.CurrentPointsNum)
            {
                return;
            }

            foreach (ChartPanel panel in this.chartPanels.Values)
            {
                SizeF labelCarrier = new SizeF();
                // Titles are written left to right, with temp advancing by each measured width.
                int x = panel.WorkSpace.Left + 2;
                float temp = x;
                if ("TimeLine" == panel.PanelName)
                {
                    labelCarrier = graphics.MeasureString("分时走势", panel.TitleFont);
                    // Each title row is centred vertically in the panel's TitleHeight strip.
                    graphics.DrawString("分时走势", panel.TitleFont, panel.TitleFontBrush, new PointF(temp, panel.RectPanel.Y + (panel.TitleHeight - labelCarrier.Height) / 2.0F));
                    temp += labelCarrier.Width;

                    labelCarrier = graphics.MeasureString(string.Format("{0}({1})", this.correspondingStockCodeInfo.StockName, this.correspondingStockCodeInfo.StockID), panel.TitleFont);
                    graphics.DrawString(string.Format("{0}({1})", this.correspondingStockCodeInfo.StockName, this.correspondingStockCodeInfo.StockID), panel.TitleFont, new SolidBrush(Color.Red), new PointF(temp, panel.RectPanel.Y + (panel.TitleHeight - labelCarrier.Height) / 2.0F));
                    temp += labelCarrier.Width;
                }
                else
                {
                    labelCarrier = graphics.MeasureString("量:", panel.TitleFont);
                    graphics.DrawString("量:", panel.TitleFont, panel.TitleFontBrush, new PointF(temp, panel.RectPanel.Y + (panel.TitleHeight - labelCarrier.Height) / 2.0F));
                    temp += labelCarrier.Width;
                }

                foreach (TrendLineSeries tlSeries in panel.TrendLineSeriesList)
                {
                    // Series values appear only while crossCurveIndex points at an existing point.
                    // A series whose last or current point is the decimal.MinValue marker is left
                    // out.
                    if (this.crossCurveIndex >= 0 && this.crossCurveIndex < tlSeries.TrendLinePoints.Count)
                    {
                        if (decimal.MinValue == tlSeries.TrendLinePoints[tlSeries.TrendLinePoints.Count - 1].Data || decimal.MinValue == tlSeries.TrendLinePoints[this.crossCurveIndex].Data)
                        {
                            continue;
                        }

                        string tlString = tlSeries.TrendLineName;
                        string type = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();
                        if (this.crossCurveIndex < tlSeries.TrendLinePoints.Count && this.crossCurveIndex >= 0)
                        {
                            tlString += (":" + StockConstInfo.FormatDigitNumber(type, tlSeries.TrendLinePoints[this.crossCurveIndex].Data));
                        }
                        else
                        {
                            tlString += (":" + StockConstInfo.FormatDigitNumber(type, tlSeries.TrendLinePoints[tlSeries.TrendLinePoints.Count - 1].Data));
                        }

                        labelCarrier = graphics.MeasureString(tlString, panel.TitleFont);
                        graphics.DrawString(tlString, panel.TitleFont, new SolidBrush(tlSeries.LinePen.Color), new PointF(temp, panel.RectPanel.Top + (panel.TitleHeight - labelCarrier.Height) / 2.0F));
                        temp += labelCarrier.Width;
                    }
                }

                foreach (ColumnSeries cSeries in panel.ColumnSeriesList)
                {
                    if (this.crossCurveIndex >= 0 && this.crossCurveIndex < cSeries.ColumnPoints.Count)
                    {
                        labelCarrier = graphics.MeasureString(Convert.ToString(cSeries.ColumnPoints[this.crossCurveIndex].Data), panel.TitleFont);
                        // Volume is red when it is at least the previous minute's volume and green
                        // otherwise; the first minute is compared with preClosePrice instead.
                        if (0 == this.crossCurveIndex)
                        {
                            if (cSeries.ColumnPoints[this.crossCurveIndex].Data >= this.preClosePrice)
                            {
                                graphics.DrawString(Convert.ToString(cSeries.ColumnPoints[this.crossCurveIndex].Data), panel.TitleFont, new SolidBrush(Color.Red), new PointF(temp, panel.RectPanel.Top + (panel.TitleHeight - labelCarrier.Height) / 2.0F));
                            }
                            else
                            {
                                graphics.DrawString(Convert.ToString(cSeries.ColumnPoints[this.crossCurveIndex].Data), panel.TitleFont, new SolidBrush(Color.Green), new PointF(temp, panel.RectPanel.Top + (panel.TitleHeight - labelCarrier.Height) / 2.0F));
                            }
                        }
                        else if (cSeries.ColumnPoints[this.crossCurveIndex].Data >= cSeries.ColumnPoints[this.crossCurveIndex - 1].Data)
                        {
                            graphics.DrawString(Convert.ToString(cSeries.ColumnPoints[this.crossCurveIndex].Data), panel.TitleFont, new SolidBrush(Color.Red), new PointF(temp, panel.RectPanel.Top + (panel.TitleHeight - labelCarrier.Height) / 2.0F));
                        }
                        else
                        {
                            graphics.DrawString(Convert.ToString(cSeries.ColumnPoints[this.crossCurveIndex].Data), panel.TitleFont, new SolidBrush(Color.Green), new PointF(temp, panel.RectPanel.Top + (panel.TitleHeight - labelCarrier.Height) / 2.0F));
                        }

                        temp += labelCarrier.Width;
                    }
                }
            }
        }

        /// <summary>
        /// 绘制坐标提示
        /// </summary>
        /// <param name="graphics">GDI+绘图图层</param>
        private void DrawAxisTip(Graphics graphics)
        {
            if (this.crossCurveIndex < 0 || this.crossCurveIndex >= this.CurrentPointsNum)
            {
                return;
            }

            // The last aided panel supplies the bottom edge below which the time tip is placed.
            ChartPanel panel = this.aidedChartPanels[this.aidedChartPanels.Count - 1];
            // In keyboard mode the tips follow crossCurveIndex: a time tip at the bottom ending at
            // the index's X, and a price tip at the height of the latest price at that index.
            if (this.isKeyDown)
            {
                int lpx = panel.WorkSpace.Left + 2;
                int dealValue = Convert.ToInt32(lpx + this.AxisSpace * this.crossCurveIndex);
                string rValue = string.Format("{0:MM-dd HH:mm}", this.CurrentMinuterToDateTime(this.crossCurveIndex));
                SizeF bulk = graphics.MeasureString(rValue, this.tipFont);
                // The time tip is right-aligned to the crosshair X and hangs below the work space.
                RectangleF baseRect = new RectangleF(new PointF(dealValue - bulk.Width, panel.WorkSpace.Bottom), new SizeF(bulk.Width, bulk.Height));
                graphics.DrawRectangle(new Pen(this.tipFontBrush, 0.1F), baseRect.X, baseRect.Y, baseRect.Width, baseRect.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, baseRect);
                graphics.DrawString(rValue, this.tipFont, this.tipFontBrush, baseRect);

                string tValue = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();
                string mValue = Alnonex.Framework.Quote.StockInfo.StockConstInfo.FormatDigitNumber(tValue, this.chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[this.crossCurveIndex].Data);
                SizeF valueFormat = graphics.MeasureString(mValue, this.tipFont);
                RectangleF valueRect = new RectangleF(new PointF(this.chartPanels["TimeLine"].LeftSpace - valueFormat.Width, CoordinateValueToPanelValue(this.chartPanels["TimeLine"], this.chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[this.crossCurveIndex].Data)), new SizeF(valueFormat.Width, valueFormat.Height));
                graphics.DrawRectangle(new Pen(this.tipFontBrush), valueRect.X, valueRect.Y, valueRect.Width, valueRect.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, valueRect);
                graphics.DrawString(mValue, this.tipFont, this.tipFontBrush, valueRect);
                // isKeyDown is cleared here, after DrawCrossCurve has read it. The next draw
                // therefore returns to mouse mode unless another arrow key is pressed.
                this.isKeyDown = false;
            }
            else
            {
                // In mouse mode the value tip shows the value at the mouse Y. It is an integer
                // volume over the Volume panel and a formatted price elsewhere.
                KeyValuePair<Point, bool> temp = GetCrossCurvePoint();
                if (!temp.Value)
                {
                    return;
                }

                int lpx = panel.WorkSpace.Left + 2;
                int dealValue = Convert.ToInt32(lpx + this.AxisSpace * this.crossCurveIndex);
                string rValue = string.Format("{0:MM-dd HH:mm}", this.CurrentMinuterToDateTime(this.crossCurveIndex));
                SizeF bulk = graphics.MeasureString(rValue, this.tipFont);
                RectangleF baseRect = new RectangleF(new PointF(dealValue - bulk.Width, panel.WorkSpace.Bottom), new SizeF(bulk.Width, bulk.Height));
                graphics.DrawRectangle(new Pen(this.tipFontBrush), baseRect.X, baseRect.Y, baseRect.Width, baseRect.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, baseRect);
                graphics.DrawString(rValue, this.tipFont, this.tipFontBrush, baseRect);

                string rTip = string.Empty;
                if ("Volume" == this.GetChartPanelName(temp.Key.Y))
                {
                    rTip = Convert.ToString(Convert.ToInt32(this.PanelValueToCoordinateValue(temp.Key.Y)));
                }
                else
                {
                    string tempValue = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();
                    rTip = Alnonex.Framework.Quote.StockInfo.StockConstInfo.FormatDigitNumber(tempValue, this.PanelValueToCoordinateValue(temp.Key.Y));
                }
                SizeF qValue = graphics.MeasureString(rTip, this.tipFont);
                // The value tip sits against the left margin, with its top at the mouse Y.
                RectangleF qvRect = new RectangleF(new PointF(panel.LeftSpace - qValue.Width, (float)temp.Key.Y), new SizeF(qValue.Width, qValue.Height));
                graphics.DrawRectangle(new Pen(this.tipFontBrush), qvRect.X, qvRect.Y, qvRect.Width, qvRect.Height);
                graphics.FillRectangle(this.tipBackgroundBrush, qvRect);
                graphics.DrawString(rTip, this.tipFont, this.tipFontBrush, qvRect);
            }
        }

        /// <summary>
        /// 绘制十字焦点线
        /// </summary>
        /// <param name="graphics">GDI+二维绘图层</param>
        private void DrawCrossCurve(Graphics graphics)
        {
            if (!this.isShowCrossCurve || this.crossCurveIndex >= this.CurrentPointsNum || this.crossCurveIndex < 0)
            {
                return;
            }
            
            // In keyboard mode the horizontal line snaps to the latest price at crossCurveIndex;
            // in mouse mode it follows the mouse Y. The vertical line is drawn at the index's X in
            // every panel.
            if (this.isKeyDown)
            {
                using (Pen pen = new Pen(Color.White, 0.5F))
                {
                    graphics.DrawLine(pen, new PointF(this.chartPanels["TimeLine"].WorkSpace.Left, CoordinateValueToPanelValue(this.chartPanels["TimeLine"], this.chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[this.crossCurveIndex].Data)), new PointF(this.chartPanels["TimeLine"].WorkSpace.Right, CoordinateValueToPanelValue(this.chartPanels["TimeLine"], this.chartPanels["TimeLine"].TrendLineSeriesList[0].TrendLinePoints[this.crossCurveIndex].Data)));
                }
                foreach (ChartPanel panel in this.chartPanels.Values)
                {
                    int lpx = panel.WorkSpace.Left + 2;
                    int value = Convert.ToInt32(lpx + this.AxisSpace * this.crossCurveIndex);
                    using (Pen pen = new Pen(Color.White, 0.5F))
                    {
                        graphics.DrawLine(pen, new PointF(value, panel.WorkSpace.Top), new PointF(value, panel.WorkSpace.Bottom));
                    }
                }
            }
            else
            {
                KeyValuePair<Point, bool> temp = GetCrossCurvePoint();
                if (!temp.Value)
                {
                    return;
                }
                using (Pen pen = new Pen(Color.White, 0.5F))
                {
                    graphics.DrawLine(pen, new Point(this.chartPanels["TimeLine"].WorkSpace.Left, temp.Key.Y), new Point(this.chartPanels["TimeLine"].WorkSpace.Right, temp.Key.Y));
                }
                foreach (ChartPanel panel in this.chartPanels.Values)
                {
                    int lpx = panel.WorkSpace.Left + 2;
                    int value = Convert.ToInt32(lpx + this.AxisSpace * this.crossCurveIndex);
                    using (Pen pen = new Pen(Color.White, 0.5F))
                    {
                        graphics.DrawLine(pen, new Point(value, panel.WorkSpace.Top), new Point(value, panel.WorkSpace.Bottom));
                    }
                }
            }
        }


        /// <summary>
        /// 绘制序列
        /// </summary>
        /// <param name="graphics">GDI+绘图图层</param>
        private void DrawSeries(Graphics graphics)
        {
            if (0 == this.CurrentPointsNum)
            {
                return;
            }

            foreach (ChartPanel panel in this.chartPanels.Values)
            {
                // Point i sits at the work-space left edge, plus 2 pixels, plus i times AxisSpace.
                // CrossCurveIndex inverts this same mapping.
                int lpx = panel.WorkSpace.Left + 2;
                foreach (TrendLineSeries tlSeries in panel.TrendLineSeriesList)
                {
                    if (tlSeries.TrendLinePoints.Count < 2)
                    {
                        continue;
                    }

                    for (int index = 1; index < tlSeries.TrendLinePoints.Count; ++index)
                    {
                        float aXaxis = Convert.ToSingle(lpx + (index - 1) * this.AxisSpace);
                        float aYaxis = this.CoordinateValueToPanelValue(panel, tlSeries.TrendLinePoints[index - 1].Data);
                        float bXaxis = Convert.ToSingle(lpx + index * this.AxisSpace);
                        float bYaxis = this.CoordinateValueToPanelValue(panel, tlSeries.TrendLinePoints[index].Data);
                        PointF afPoint = new PointF(aXaxis, aYaxis);
                        PointF bfPoint = new PointF(bXaxis, bYaxis);
                        // A segment is drawn only when both of its ends fall vertically inside the
                        // work space.
                        if (afPoint.Y >= panel.WorkSpace.Top && afPoint.Y <= panel.WorkSpace.Bottom && bfPoint.Y >= panel.WorkSpace.Top && bfPoint.Y <= panel.WorkSpace.Bottom)
                        {
                            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            graphics.DrawLine(tlSeries.LinePen, afPoint, bfPoint);
                        }

                        if (tlSeries.IsSelected)
                        {
                            // A selected series gets white 6-pixel squares on roughly every
                            // twentieth of its points, never more often than every second point.
                            // Example: 241 points give a square at every 12th index.
                            int pointGap = this.CurrentPointsNum / 20 < 2 ? 2 : this.CurrentPointsNum / 20;
                            if (0 == (index % pointGap))
                            {
                                int pXaxis = Convert.ToInt32(lpx + index * this.AxisSpace);
                                RectangleF signalRect = new RectangleF(new PointF(pXaxis - 1.5F - 1.5F, this.CoordinateValueToPanelValue(panel, tlSeries.TrendLinePoints[index].Data) - 1.5F - 1.5F), new SizeF(3F + 3F, 3F + 3F));
                                graphics.FillRectangle(new SolidBrush(Color.White), signalRect);
                            }
                        }
                    }

                }

                foreach (ColumnSeries cSeries in panel.ColumnSeriesList)
                {
                    if (0 == cSeries.ColumnPoints.Count)
                    {
                        continue;
                    }

                    // Bars are coloured from the linked latest-price line. The first bar compares
                    // the first price with preClosePrice; each later bar compares the price with
                    // the previous minute. The linked line needs at least as many points as there
                    // are bars.
                    if (cSeries.RelatedTrendLineSeries.TrendLinePoints[0].Data >= this.preClosePrice)
                    {
                        using (Pen pen = new Pen(Color.Red, 0.5F))
                        {
                            graphics.DrawLine(pen, new PointF(lpx, this.CoordinateValueToPanelValue(panel, cSeries.ColumnPoints[0].Data)), new PointF(lpx, this.CoordinateValueToPanelValue(panel, 0)));
                        }
                    }
                    else
                    {
                        using (Pen pen = new Pen(Color.Green, 0.5F))
                        {
                            graphics.DrawLine(pen, new PointF(lpx, this.CoordinateValueToPanelValue(panel, cSeries.ColumnPoints[0].Data)), new PointF(lpx, this.CoordinateValueToPanelValue(panel, 0)));
                        }
                    }

                    for (int index = 1; index < cSeries.ColumnPoints.Count; ++index)
                    {
                        // A falling price draws a green bar; an equal or rising price draws a red
                        // one.
                        if (cSeries.RelatedTrendLineSeries.TrendLinePoints[index - 1].Data > cSeries.RelatedTrendLineSeries.TrendLinePoints[index].Data)
                        {
                            using (Pen pen = new Pen(Color.Green, 0.5F))
                            {
                                graphics.DrawLine(pen, new PointF(lpx + Convert.ToSingle(index * this.AxisSpace), this.CoordinateValueToPanelValue(panel, cSeries.ColumnPoints[index].Data)), new PointF(lpx + Convert.ToSingle(index * this.AxisSpace), this.CoordinateValueToPanelValue(panel, 0)));
                            }
                        }
                        else
                        {
                            using (Pen pen = new Pen(Color.Red, 0.5F))
                            {
                                graphics.DrawLine(pen, new PointF(lpx + Convert.ToSingle(index * this.AxisSpace), this.CoordinateValueToPanelValue(panel, cSeries.ColumnPoints[index].Data)), new PointF(lpx + Convert.ToSingle(index * this.AxisSpace), this.CoordinateValueToPanelValue(panel, 0)));
                            }
                        }

                        if (cSeries.IsSelected)
                        {
                            int pointGap = this.CurrentPointsNum / 20 < 2 ? 2 : this.CurrentPointsNum / 20;
                            if (0 == (index % pointGap))
                            {
                                int pXaxis = Convert.ToInt32(lpx + index * this.AxisSpace);
                                // The square is 6 pixels wide and centred on the bar top.
                                RectangleF signalRect = new RectangleF(new PointF(pXaxis - 3F, this.CoordinateValueToPanelValue(panel, cSeries.ColumnPoints[index].Data) - 3F), new SizeF(6F, 6F));
                                graphics.FillRectangle(new SolidBrush(Color.White), signalRect);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 委托信息记录
        /// </summary>
        /// <param name="graphics">GDI+绘图图层</param>
        private void DrawOrderInfoMark(Graphics graphics)
        {
            if (this.orderInfos.Count == 0)
            {
                return;
            }
            // Marks without a Region, meaning they were never placed on a plotted minute, are
            // skipped. Buy orders use one icon and all other directions use the other.
            foreach (OrderInfo info in this.orderInfos)
            {
                // 证券代码必须相同以及图形数据点范围之内
                if (info.Region.IsEmpty || info.StockCode != this.stockCode)
                {
                    continue;
                }

                if (info.OrderDirection == OrderDirectionCategory.Buy)
                {
                    graphics.DrawIcon(Alnonex.Framework.Quote.Properties.Resources.E_R, info.Region);
                }
                else
                {
                    graphics.DrawIcon(Alnonex.Framework.Quote.Properties.Resources.E_G, info.Region);
                }

                // The detail box for a selected mark is measured first: its width is the widest
                // line and its height is the sum of all line heights.
                if (info.IsSelected)
                {
                    SizeF temp = new SizeF();
                    string content = string.Empty;
                    float width = 0;
                    float height = 0;

                    content = "买卖委托(" + info.OrderOperator + ")";
                    temp = graphics.MeasureString(content, markTipFont);
                    width = temp.Width;
                    height += temp.Height;

                    content = "证券名称:" + info.StockName + "(" + info.StockCode + ")";
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    content = "委托时间:" + string.Format("{0:HH:mm:ss}", info.OrderTime);
                    temp = graphics.MeasureString(content, markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    if (info.OrderDirection == OrderDirectionCategory.Buy)
                    {
                        content = "委托方向:买入";
                    }
                    else
                    {
                        content = "委托方向:卖出";
                    }
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    content = "委托价格:" + Convert.ToString(info.OrderPrice);
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    content = "委托数量:" + Convert.ToString(info.OrderVolume);
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    content = "成交均价:" + Convert.ToString(info.DealAveragePrice);
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    content = "成交数量:" + Convert.ToString(info.DealVolume);
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    content = "合同编号:" + Convert.ToString(info.ContractNO);
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    // Only Reported shows as submitted; every other state shows as filled.
                    if (info.OrderState == OrderStateCategory.Reported)
                    {
                        content = "委托状态:已提交";
                    }
                    else
                    {
                        content = "委托状态:已成交";
                    }
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    // ↓求可以承载当前所有信息的矩形
                    Point startPoint = new Point();
                    // The box is widened by 5 percent and placed 1 pixel below and right of the
                    // crosshair point. If it would cross the control's right or bottom edge, it is
                    // placed above and left of the point instead.
                    SizeF sizeF = new SizeF(width * 1.05F, height);
                    if (GetCrossCurvePoint().Key.X + 1 + sizeF.Width > this.Width || GetCrossCurvePoint().Key.Y + 1 + sizeF.Height > this.Height)
                    {
                        startPoint = new Point(Convert.ToInt32(GetCrossCurvePoint().Key.X - sizeF.Width), Convert.ToInt32(GetCrossCurvePoint().Key.Y - sizeF.Height));
                    }
                    else
                    {
                        startPoint = new Point(GetCrossCurvePoint().Key.X + 1, GetCrossCurvePoint().Key.Y + 1);
                    }
                    Rectangle totalRect = new Rectangle(startPoint, sizeF.ToSize());
                    // ↑求可以承载当前所有信息的矩形

                    // ↓可以按步骤绘制当前区域面板
                    Rectangle titleRect = new Rectangle(totalRect.Location, new Size(totalRect.Width, Convert.ToInt32(temp.Height)));
                    // The first row is the title strip. Its height, and every row step below it,
                    // reuse temp, the last line measured, which assumes all rows share
                    // markTipFont's height.
                    graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), titleRect);
                    graphics.FillRectangle(new SolidBrush(Color.White), new Rectangle(new Point(titleRect.Left, titleRect.Bottom), new Size(titleRect.Width, totalRect.Height - titleRect.Height)));
                    float yaxis = titleRect.Top;

                    content = "买卖委托(" + info.OrderOperator + ")";
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;

                    content = "证券名称:" + info.StockName + "(" + info.StockCode + ")";
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;
                    
                    content = "委托时间:" + string.Format("{0:HH:mm:ss}", info.OrderTime);
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;

                    if (info.OrderDirection == OrderDirectionCategory.Buy)
                    {
                        content = "委托方向:买入";
                    }
                    else
                    {
                        content = "委托方向:卖出";
                    }
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;
                    
                    content = "委托价格:" + Convert.ToString(info.OrderPrice);
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;
                    
                    content = "委托数量:" + Convert.ToString(info.OrderVolume);
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;
                    
                    content = "成交均价:" + Convert.ToString(info.DealAveragePrice);
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;
 
                    content = "成交数量:" + Convert.ToString(info.DealVolume);
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;

                    content = "合同编号:" + Convert.ToString(info.ContractNO);
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;

                    if (info.OrderState == OrderStateCategory.Reported)
                    {
                        content = "委托状态:已提交";
                    }
                    else
                    {
                        content = "委托状态:已成交";
                    }
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;
                    // ↑可以按步骤绘制当前区域面板
                }
            }
        }

        /// <summary>
        /// 成交信息记录
        /// </summary>
        /// <param name="graphics">GDI+绘图图层</param>
        private void DrawDealInfoMark(Graphics graphics)
        {
            if (this.dealInfos.Count == 0)
            {
                return;
            }
            // Follows DrawOrderInfoMark with deal fields and the other pair of icons. The box has
            // seven rows instead of ten and has no state row.
            foreach (DealInfo info in this.dealInfos)
            {
                // 证券代码必须相同以及图形数据点范围之内
                if (info.Region.IsEmpty || info.StockCode != this.stockCode)
                {
                    continue;
                }

                if (info.OrderDirection == OrderDirectionCategory.Buy)
                {
                    graphics.DrawIcon(Alnonex.Framework.Quote.Properties.Resources.D_R, info.Region);
                }
                else
                {
                    graphics.DrawIcon(Alnonex.Framework.Quote.Properties.Resources.D_G, info.Region);
                }

                if (info.IsSelected)
                {
                    SizeF temp = new SizeF();
                    string content = string.Empty;
                    float width = 0;
                    float height = 0;

                    content = "买卖成交(" + info.DealOperator + ")";
                    temp = graphics.MeasureString(content, markTipFont);
                    width = temp.Width;
                    height += temp.Height;

                    content = "证券名称:" + info.StockName + "(" + info.StockCode + ")";
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    content = "成交时间:" + string.Format("{0:HH:mm:ss}", info.DealTime);
                    temp = graphics.MeasureString(content, markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    if (info.OrderDirection == OrderDirectionCategory.Buy)
                    {
                        content = "委托方向:买入";
                    }
                    else
                    {
                        content = "委托方向:卖出";
                    }
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    content = "成交均价:" + Convert.ToString(info.DealAveragePrice);
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    content = "成交数量:" + Convert.ToString(info.DealVolume);
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    content = "成交编号:" + Convert.ToString(info.ContractNO);
                    temp = graphics.MeasureString(content, this.markTipFont);
                    height += temp.Height;
                    if (width < temp.Width)
                    {
                        width = temp.Width;
                    }

                    // ↓求可以承载当前所有信息的矩形
                    Point startPoint = new Point();
                    SizeF sizeF = new SizeF(width * 1.05F, height);
                    if (GetCrossCurvePoint().Key.X + 1 + sizeF.Width > this.Width || GetCrossCurvePoint().Key.Y + 1 + sizeF.Height > this.Height)
                    {
                        startPoint = new Point(Convert.ToInt32(GetCrossCurvePoint().Key.X - sizeF.Width), Convert.ToInt32(GetCrossCurvePoint().Key.Y - sizeF.Height));
                    }
                    else
                    {
                        startPoint = new Point(GetCrossCurvePoint().Key.X + 1, GetCrossCurvePoint().Key.Y + 1);
                    }
                    Rectangle totalRect = new Rectangle(startPoint, sizeF.ToSize());
                    // ↑求可以承载当前所有信息的矩形

                    // ↓可以按步骤绘制当前区域面板
                    Rectangle titleRect = new Rectangle(totalRect.Location, new Size(totalRect.Width, Convert.ToInt32(temp.Height)));
                    graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), titleRect);
                    graphics.FillRectangle(new SolidBrush(Color.White), new Rectangle(new Point(titleRect.Left, titleRect.Bottom), new Size(titleRect.Width, totalRect.Height - titleRect.Height)));
                    float yaxis = titleRect.Top;

                    content = "买卖成交(" + info.DealOperator + ")";
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;

                    content = "证券名称:" + info.StockName + "(" + info.StockCode + ")";
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;

                    content = "成交时间:" + string.Format("{0:HH:mm:ss}", info.DealTime);
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;

                    if (info.OrderDirection == OrderDirectionCategory.Buy)
                    {
                        content = "委托方向:买入";
                    }
                    else
                    {
                        content = "委托方向:卖出";
                    }
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;

                    content = "成交均价:" + Convert.ToString(info.DealAveragePrice);
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;

                    content = "成交数量:" + Convert.ToString(info.DealVolume);
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;

                    content = "成交编号:" + Convert.ToString(info.ContractNO);
                    graphics.DrawString(content, markTipFont, new SolidBrush(Color.Black), new PointF(totalRect.Left, yaxis));
                    yaxis += temp.Height;
                    // ↑可以按步骤绘制当前区域面板
                }
            }
        }

        /// <summary>
        /// 绘制序列提示
        /// </summary>
        /// <param name="graphics">GDI+绘图图层</param>
        private void DrawSeriesTip(Graphics graphics)
        {
            // A tip is drawn for each series that OnMouseMove flagged IsMousedOn, showing its
            // value at crossCurveIndex.
            if (this.crossCurveIndex < 0 || this.crossCurveIndex >= this.CurrentPointsNum)
            {
                return;
            }

            foreach (ChartPanel panel in this.chartPanels.Values)
            {
                foreach (TrendLineSeries series in panel.TrendLineSeriesList)
                {
                    if (!series.IsMousedOn)
                    {
                        continue;
                    }

                    SizeF sizef = new SizeF();
                    string content = string.Empty;

                    TrendLinePoint tlPoint = series.TrendLinePoints[this.crossCurveIndex];
                    string type = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();
                    content = series.TrendLineName + ": " + StockConstInfo.FormatDigitNumber(type, tlPoint.Data);
                    sizef = graphics.MeasureString(content, this.markTipFont);

                    Point currentPoint = this.GetCrossCurvePoint().Key;
                    Rectangle showTipRect = new Rectangle();
                    // The tip sits 8 pixels below and right of the mouse, and flips to the left
                    // when it would cross the control's right edge. It is padded to 1.2 times the
                    // text width and 1.5 times its height, with the text centred.
                    if (currentPoint.X + 8 + Convert.ToInt32(sizef.Width * 1.2) > this.Width)
                    {
                        showTipRect = new Rectangle(new Point(currentPoint.X - Convert.ToInt32(sizef.Width * 1.2), currentPoint.Y + 8), new Size(Convert.ToInt32(sizef.Width * 1.2), Convert.ToInt32(sizef.Height * 1.5)));
                    }
                    else
                    {
                        showTipRect = new Rectangle(new Point(currentPoint.X + 8, currentPoint.Y + 8), new Size(Convert.ToInt32(sizef.Width * 1.2), Convert.ToInt32(sizef.Height * 1.5)));
                    }

                    graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), showTipRect);
                    graphics.DrawString(content, this.markTipFont, new SolidBrush(Color.Black), new PointF(showTipRect.Left + (showTipRect.Width - sizef.Width) / 2, showTipRect.Top + (showTipRect.Height - sizef.Height) / 2));
                }

                foreach (ColumnSeries series in panel.ColumnSeriesList)
                {
                    if (!series.IsMousedOn)
                    {
                        continue;
                    }

                    SizeF sizef = new SizeF();
                    ColumnPoint temp = series.ColumnPoints[this.crossCurveIndex];
                    string content = "量:" + Convert.ToString(temp.Data);
                    sizef = graphics.MeasureString(content, this.markTipFont);

                    Point currentPoint = this.GetCrossCurvePoint().Key;
                    Rectangle showTipRect = new Rectangle();
                    if (currentPoint.X + 8 + Convert.ToInt32(sizef.Width * 1.2) > this.Width)
                    {
                        showTipRect = new Rectangle(new Point(currentPoint.X - Convert.ToInt32(sizef.Width * 1.2), currentPoint.Y + 8), new Size(Convert.ToInt32(sizef.Width * 1.2), Convert.ToInt32(sizef.Height * 1.5)));
                    }
                    else
                    {
                        showTipRect = new Rectangle(new Point(currentPoint.X + 8, currentPoint.Y + 8), new Size(Convert.ToInt32(sizef.Width * 1.2), Convert.ToInt32(sizef.Height * 1.5)));
                    }

                    graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 192, 0)), showTipRect);
                    graphics.DrawString(content, this.markTipFont, new SolidBrush(Color.Black), new PointF(showTipRect.Left + (showTipRect.Width - sizef.Width) / 2, showTipRect.Top + (showTipRect.Height - sizef.Height) / 2));
                }
            }
        }

        /// <summary>
        /// 绘制左侧委托和成交信息标注
        /// </summary>
        /// <param name="graphics">GDI+绘图图层</param>
        private void DrawLeftAnnotation(Graphics graphics)
        {
            // The box needs a valid crossCurveIndex and a nonzero preClosePrice, which the
            // percentage row divides by. After OnMouseDown clears isShowLeftAnnotation, only the
            // arrow keys in this class set it back to true.
            if (!this.isShowLeftAnnotation || this.crossCurveIndex < 0 || this.crossCurveIndex >= this.CurrentPointsNum || 0 == this.preClosePrice)
            {
                return;
            }

            float height = 0;
            SizeF sizef = new SizeF(0, 0);
            string content = string.Empty;
            string type = Convert.ToString(this.correspondingStockCodeInfo.CodeType, 16).ToUpper();

            // 获取相关序列
            TrendLinePoint tlUpPer = this.chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints[this.crossCurveIndex];
            TrendLinePoint tlDownPer = this.chartPanels["TimeLine"].FindTrendLineSeries("均价").TrendLinePoints[this.crossCurveIndex];
            ColumnPoint cPer = this.chartPanels["Volume"].FindColumnSeries("TradeVolume").ColumnPoints[this.crossCurveIndex];

            content = "时间:";
            sizef = graphics.MeasureString(content, this.annotationFont);
            float wTemp = sizef.Height;
            // The box is LeftSpace wide and 13 line heights tall, anchored at the control's
            // top-left corner.
            height = wTemp * 13;
            Rectangle rect = new Rectangle(new Point(0, 0), new Size(this.chartPanels["TimeLine"].LeftSpace, Convert.ToInt32(height)));
            graphics.FillRectangle(new SolidBrush(Color.Black), rect);
            graphics.DrawRectangle(new Pen(Color.Red, 0.1F), rect);

            float startX = Convert.ToSingle(rect.Top);
            // A square one line high in the top-right corner, crossed by two diagonals, forms the
            // close box. OnMouseDown hides the annotation when a click lands in
            // AnnotationClosingRectangle.
            graphics.DrawRectangle(new Pen(Color.Red, 0.1F), new Rectangle(Convert.ToInt32(rect.Right - sizef.Height), Convert.ToInt32(startX), Convert.ToInt32(sizef.Height), Convert.ToInt32(sizef.Height)));
            graphics.DrawLine(new Pen(Color.Red, 0.1F), new Point(Convert.ToInt32(rect.Right - sizef.Height), Convert.ToInt32(startX)), new Point(Convert.ToInt32(rect.Right), Convert.ToInt32(startX + sizef.Height)));
            graphics.DrawLine(new Pen(Color.Red, 0.1F), new Point(Convert.ToInt32(rect.Right), Convert.ToInt32(startX)), new Point(Convert.ToInt32(rect.Right - sizef.Height), Convert.ToInt32(startX + sizef.Height)));

            // Each entry takes two rows: a grey label at the left, then its value right-aligned on
            // the next row.
            startX += wTemp;
            content = "时间:";
            graphics.DrawString(Convert.ToString(content), this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, startX));
            startX += wTemp;
            content = string.Format("{0:HH:mm}", this.CurrentMinuterToDateTime(this.crossCurveIndex));
            sizef = graphics.MeasureString(content, this.annotationFont);
            graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Right - sizef.Width, startX));
            startX += wTemp;

            content = "最新:";
            sizef = graphics.MeasureString(content, this.annotationFont);
            graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, startX));
            startX += wTemp;
            content = StockConstInfo.FormatDigitNumber(type, tlUpPer.Data);
            sizef = graphics.MeasureString(content, this.annotationFont);
            // Prices above preClosePrice are red, equal prices white and lower prices green.
            if (tlUpPer.Data > this.preClosePrice)
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.Red), new PointF(rect.Right - sizef.Width, startX));
            }
            else if (tlUpPer.Data == this.preClosePrice)
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.White), new PointF(rect.Right - sizef.Width, startX));
            }
            else
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.Green), new PointF(rect.Right - sizef.Width, startX));
            }
            startX += wTemp;

            // The label of the second price row depends on the hexadecimal code type: one that
            // starts and ends with "1" shows 领先, and all others show 均价.
            if (type.StartsWith("1") && "1" == type.Substring(type.Length - 1, 1))
            {
                content = "领先:";
            }
            else
            {
                content = "均价:";
            }
            sizef = graphics.MeasureString(content, this.annotationFont);
            graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, startX));
            startX += wTemp;
            content = StockConstInfo.FormatDigitNumber(type, tlDownPer.Data);
            sizef = graphics.MeasureString(content, this.annotationFont);
            if (tlUpPer.Data > this.preClosePrice)
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.Red), new PointF(rect.Right - sizef.Width, startX));
            }
            else if (tlUpPer.Data == this.preClosePrice)
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.White), new PointF(rect.Right - sizef.Width, startX));
            }
            else
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.Green), new PointF(rect.Right - sizef.Width, startX));
            }
            startX += wTemp;

            content = "涨跌:";
            sizef = graphics.MeasureString(content, this.annotationFont);
            graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, startX));
            startX += wTemp;
            // Change and percentage are both relative to preClosePrice. Example: preClosePrice 10
            // and a latest price of 10.25 give 0.25 and 2.50 percent.
            content = string.Format("{0:0.00}", (tlUpPer.Data - this.preClosePrice));
            sizef = graphics.MeasureString(content, this.annotationFont);
            if (tlUpPer.Data > this.preClosePrice)
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.Red), new PointF(rect.Right - sizef.Width, startX));
            }
            else if (tlUpPer.Data == this.preClosePrice)
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.White), new PointF(rect.Right - sizef.Width, startX));
            }
            else
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.Green), new PointF(rect.Right - sizef.Width, startX));
            }
            startX += wTemp;

            content = "涨幅:";
            sizef = graphics.MeasureString(content, this.annotationFont);
            graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, startX));
            startX += wTemp;
            content = string.Format("{0:P}", ((tlUpPer.Data - this.preClosePrice) / (this.preClosePrice)));
            sizef = graphics.MeasureString(content, this.annotationFont);
            if (tlUpPer.Data > this.preClosePrice)
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.Red), new PointF(rect.Right - sizef.Width, startX));
            }
            else if (tlUpPer.Data == this.preClosePrice)
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.White), new PointF(rect.Right - sizef.Width, startX));
            }
            else
            {
                graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.Green), new PointF(rect.Right - sizef.Width, startX));
            }
            startX += wTemp;

            content = "分时量:";
            sizef = graphics.MeasureString(content, this.annotationFont);
            graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Left, startX));
            startX += sizef.Height;
            content = Convert.ToString(cPer.Data);
            sizef = graphics.MeasureString(content, this.annotationFont);
            graphics.DrawString(content, this.annotationFont, new SolidBrush(Color.DarkGray), new PointF(rect.Right - sizef.Width, startX));
        }
        #endregion
        
        #region 事件处理函数
        /// <summary>
        /// 触发控件重绘的事件
        /// </summary>
        /// <param name="e">System.Windows.Forms.PaintEventArgs对象</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The chart is drawn by DrawTimeLineChart with its own Graphics from CreateGraphics,
            // not with the one in PaintEventArgs.
            DrawTimeLineChart();
        }

        /// <summary>
        /// 触发控件修改大小的事件
        /// </summary>
        /// <param name="e">System.EventArgs对象</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A zero-sized control, such as a minimised one, keeps its old layout.
            if (0 == this.Size.Width || 0 == this.Size.Height)
            {
                return;
            }

            // 设定当前面板布局
            int y = 0;
            // Panels are stacked top to bottom, each getting its VerticalPercent share of the
            // height rounded to whole pixels. Example: height 400 with percents 65 and 35 gives
            // 260 and 140.
            foreach (ChartPanel panel in this.chartPanels.Values)
            {
                panel.RectPanel = new Rectangle(new Point(0, y), new Size(this.Width, Convert.ToInt32(panel.VerticalPercent / 100.0F * this.Height)));
                y += Convert.ToInt32(panel.VerticalPercent / 100.0F * this.Height);
            }
            // This class's Refresh recomputes ranges and mark regions for the new sizes before
            // repainting.
            this.Refresh();
        }

        /// <summary>
        /// 触发鼠标移动的事件
        /// </summary>
        /// <param name="e">System.Windows.Forms.MouseEventArgs对象</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // While the bool from GetCrossCurvePoint is true, the crosshair follows the mouse. The
            // index is recomputed, the series under the mouse gets IsMousedOn, and each order or
            // deal mark is selected exactly when its Region contains the point.
            KeyValuePair<Point, bool> point = GetCrossCurvePoint();
            if (point.Value)
            {
                isShowCrossCurve = true;
                crossCurveIndex = this.CrossCurveIndex;
                object temp = JudgeSelectedAndMousedOnSeries(crossCurveIndex, point.Key);
                if (temp is CandleStickSeries)
                {
                    (temp as CandleStickSeries).IsMousedOn = true;
                }
                else if (temp is TrendLineSeries)
                {
                    (temp as TrendLineSeries).IsMousedOn = true;
                }
                else if (temp is ColumnSeries)
                {
                    (temp as ColumnSeries).IsMousedOn = true;
                }

                // 更新委托和成交标记的选中状态
                foreach (OrderInfo info in this.orderInfos)
                {
                    if (info.Region.Contains(point.Key))
                    {
                        info.IsSelected = true;
                    }
                    else
                    {
                        info.IsSelected = false;
                    }
                }
                foreach (DealInfo info in this.dealInfos)
                {
                    if (info.Region.Contains(point.Key))
                    {
                        info.IsSelected = true;
                    }
                    else
                    {
                        info.IsSelected = false;
                    }
                }

                DrawTimeLineChart();
            }
            else
            {
                // Otherwise every series loses its moused-on flag, candlestick series included, so
                // no series tip remains.
                foreach (ChartPanel panel in this.chartPanels.Values)
                {
                    foreach (CandleStickSeries series in panel.CandleStickSeriesList)
                    {
                        series.IsMousedOn = false;
                    }

                    foreach (ColumnSeries series in panel.ColumnSeriesList)
                    {
                        series.IsMousedOn = false;
                    }

                    foreach (TrendLineSeries series in panel.TrendLineSeriesList)
                    {
                        series.IsMousedOn = false;
                    }
                }
                DrawTimeLineChart();
            }
        }

        /// <summary>
        /// 触发鼠标按下的事件
        /// </summary>
        /// <param name="e">System.Windows.Forms.MouseEventArgs对象</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            KeyValuePair<Point, bool> point = GetCrossCurvePoint();
            // Only single left clicks count. A click on the chart selects the series under the
            // mouse and stores it in selectedObject. A click elsewhere hides the crosshair and
            // closes the left annotation if it lands in the close box.
            if (e.Button == MouseButtons.Left && 1 == e.Clicks)
            {
                if (point.Value)
                {
                    isShowCrossCurve = true;
                    crossCurveIndex = this.CrossCurveIndex;
                    selectedObject = JudgeSelectedAndMousedOnSeries(crossCurveIndex, point.Key);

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
                }
                else
                {
                    isShowCrossCurve = false;
                    // 判断关闭左侧标注矩形的点击区域
                    if (this.AnnotationClosingRectangle.Contains(point.Key))
                    {
                        isShowLeftAnnotation = false;
                    }
                }
                DrawTimeLineChart();
            }
        }

        /// <summary>
        /// 预处理键盘按下事件
        /// </summary>
        /// <param name="e">System.Windows.Forms.PreviewKeyDownEventArgs对象</param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            bool update = false;
            switch (e.KeyData)
            {
                // The arrow keys switch to keyboard mode: isKeyDown makes the next draw place the
                // crosshair at crossCurveIndex rather than at the mouse, and the left annotation
                // is shown again.
                case Keys.Left:
                    // SetCursorPos moves the system pointer to a screen point computed from the
                    // control's Location plus its width and height.
                    update = true;
                    // 设置按键按下状态
                    this.isKeyDown = true;
                    // 设置显示坐标标注信息
                    this.isShowCrossCurve = true;
                    // 设置左侧标注可见性
                    this.isShowLeftAnnotation = true;
                    // 设置移动步长
                    this.currentScrollStep = 1;
                    // 设置虚拟鼠标位置
                    SetCursorPos(PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y)).X, this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);
                    // Left sets the step to 1 and stops at index 0. Example: from 5 the index
                    // becomes 4, and from 1 or 0 it becomes 0.
                    crossCurveIndex = (crossCurveIndex - currentScrollStep > 0) ? crossCurveIndex - currentScrollStep : 0;
                    break;
                case Keys.Right:
                    update = true;
                    // 设置按键按下状态
                    this.isKeyDown = true;
                    // 设置显示坐标标注信息
                    this.isShowCrossCurve = true;
                    // 设置左侧标注可见性
                    this.isShowLeftAnnotation = true;
                    // 设置虚拟鼠标位置
                    SetCursorPos(PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y)).X, this.PointToScreen(new Point(this.Location.X + this.Width, this.Location.Y + this.Height)).Y);
                    // Right moves by currentScrollStep, which in this class only the Left branch
                    // sets, and stops at the last point. Example: with 100 points, an index of 99
                    // stays at 99.
                    crossCurveIndex = (crossCurveIndex + currentScrollStep < this.CurrentPointsNum) ? crossCurveIndex + currentScrollStep : this.CurrentPointsNum - 1;
                    break;
                case Keys.Return:
                    // Enter raises EnterActiveEvent if anything has subscribed.
                    if (this.EnterActiveEvent != null)
                    {
                        this.EnterActiveEvent(this, new EventArgs());
                    }
                    break;
                case Keys.Up:
                    break;
            }

            // Key moves recompute ranges and marks and then draw directly, in the same order
            // Refresh uses.
            if (update)
            {
                SetVisibleYAxisMaxAndMin();
                SetOrderInfoMarkRegion();
                SetDealInfoMarkRegion();
                this.DrawTimeLineChart();
            }
        }
        #endregion

        /// <summary>
        /// 刷新
        /// </summary>
        public override void Refresh()
        {
            // Ranges are set first and mark regions second, because the regions convert prices to
            // pixels using the new range.
            SetVisibleYAxisMaxAndMin();
            SetOrderInfoMarkRegion();
            SetDealInfoMarkRegion();
            // Focus keeps keyboard input on the control, so that arrow keys reach
            // OnPreviewKeyDown.
            Focus();
            base.Refresh();
        }

        /// <summary>
        /// 添加委托信息
        /// </summary>
        /// <param name="orderInfo">委托信息类</param>
        public void AddOrderInfo(OrderInfo orderInfo)
        {
            // An added record is filtered by stock and day only at the next LoadQuoteData. Its
            // mark appears once Refresh, a quote update or an arrow key computes its Region.
            this.orderInfos.Add(orderInfo);
        }

        /// <summary>
        /// 清除委托信息
        /// </summary>
        public void ClearOrdrInfo()
        {
            // Removes every order mark; the change shows at the next draw.
            this.orderInfos.Clear();
        }

        /// <summary>
        /// 获取所有委托信息
        /// </summary>
        /// <returns>所有委托信息</returns>
        public List<OrderInfo> GetOrderInfos()
        {
            // Returns the live list, not a copy, so changes a caller makes affect what is drawn
            // until LoadQuoteData replaces the list.
            return this.orderInfos;
        }

        /// <summary>
        /// 添加成交信息
        /// </summary>
        /// <param name="dealInfo">成交信息类</param>
        public void AddDealInfo(DealInfo dealInfo)
        {
            this.dealInfos.Add(dealInfo);
        }

        /// <summary>
        /// 清除成交信息
        /// </summary>
        public void ClearDealInfo()
        {
            this.dealInfos.Clear();
        }

        /// <summary>
        /// 获取所有成交信息
        /// </summary>
        /// <returns>所有成交信息</returns>
        public List<DealInfo> GetDealInfos()
        {
            // Returns the live deal list, with the same sharing as GetOrderInfos.
            return this.dealInfos;
        }

        /// <summary>
        /// 重新拉取并装载数据，刷新图像显示
        /// </summary>
        public void LoadQuoteData()
        {
            // InitStockInfo runs first and sets isWrongStockCode. For a wrong code the method
            // returns at once and the existing data stays as it was.
            InitStockInfo();
            if (this.isWrongStockCode)
            {
                return;
            }
            // The order matters. The lists are cleared before InitCommunication refills them, and
            // the filter needs the trading date InitCommunication sets. Series are then bound to
            // the filled lists, and Refresh sets ranges and mark regions before repainting.
            ClearDataCollection();
            InitCommunication();

            // 过滤无关委托和成交信息
            FilterOrderInfoAndDealInfo();

            UpdateChartElement();
            this.Refresh();
        }
    }
}
