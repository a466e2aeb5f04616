/*
 * Holds the drawing state of the time-line chart (locks, brushes, pens, per-day trend lists,
 * price-range fields and child form references). It also computes intraday KDJ, MACD, RSI and BOLL
 * series from a TrendLineSeries' point data. Each indicator method reads nothing but its arguments
 * and returns an array of lists with one entry per input point, or null when there is too little
 * input. DrawDealInfoMark paints a buy or sell icon for each of the current stock's deals under
 * draw_lock, plus a details box beside the cross-curve point for any selected deal. AxisSpace,
 * LeftSpace and RightSpace read the geometry of the panel keyed "TimeLine" and fall back to zero
 * when it cannot be read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;
using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 分时图表示类
    /// </summary>
    public partial class TimeLineChart : QuoteChart
    {
        /// <summary>
        /// 分时线的刷新锁
        /// </summary>
        private object refresh_lock = new object();

        /// <summary>
        /// 分时线的绘图锁
        /// </summary>
        private object draw_lock = new object();

        #region 颜色画刷

        /// <summary>
        /// 绿色画刷
        /// </summary>
        private SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(0, 230, 0));

        /// <summary>
        /// 黄色画刷
        /// </summary>
        private SolidBrush solidBrush2 = new SolidBrush(Color.FromArgb(255, 255, 0));

        /// <summary>
        /// 灰色画刷
        /// </summary>
        private SolidBrush solidBrush3 = new SolidBrush(Color.FromArgb(153, 153, 153));

        /// <summary>
        /// 黑色画刷
        /// </summary>
        private SolidBrush solidBrush4 = new SolidBrush(Color.FromArgb(30, 31, 32));

        private SolidBrush solidBrush41 = new SolidBrush(Color.FromArgb(23, 46, 90));

        /// <summary>
        /// Fill for the title band of the selected-deal tooltip drawn by DrawDealInfoMark.
        /// </summary>
        private SolidBrush solidBrush5 = new SolidBrush(Color.FromArgb(192, 192, 0));

        /// <summary>
        /// 深红色画刷
        /// </summary>
        private SolidBrush solidBrush6 = new SolidBrush(Color.FromArgb(232, 54, 51));

        /// <summary>
        /// 深绿色画刷
        /// </summary>
        private SolidBrush solidBrush7 = new SolidBrush(Color.FromArgb(111, 178, 79));

        /// <summary>
        /// 水平方向竖线画刷
        /// </summary>
        private SolidBrush solidBrush8 = new SolidBrush(Color.FromArgb(192, 192, 192));

        private SolidBrush solidBrush9 = new SolidBrush(Color.FromArgb(222, 222, 222));

        /// <summary>
        /// Text colour for every row of the selected-deal tooltip drawn by DrawDealInfoMark.
        /// </summary>
        private SolidBrush solidBrush10 = new SolidBrush(Color.FromArgb(18, 18, 18));

        private SolidBrush solidBrush11 = new SolidBrush(Color.FromArgb(23, 43, 85));

        private SolidBrush solidBrush13 = new SolidBrush(Color.FromArgb(153, 153, 153));

        private SolidBrush solidBrush14 = new SolidBrush(Color.FromArgb(20, 24, 33));

        #endregion

        #region 画笔

        private Pen pen = new Pen(Color.FromArgb(39, 43, 43), 1.0f);

        /// <summary>
        /// 边框画笔
        /// </summary>
        private Pen pen1 = new Pen(Color.FromArgb(39, 43, 43), 1.0f);

        private Pen hispen1 = new Pen(Color.FromArgb(39, 43, 43), 2.0f);

        /// <summary>
        /// 水平方向竖线画笔
        /// </summary>
        private Pen pen2 = new Pen(Color.FromArgb(30, 30, 30), 0.1f);

        private Pen pen3 = new Pen(Color.FromArgb(68, 88, 132), 0.1f);

        private Pen pen4 = new Pen(Brushes.White);

        private Pen pen5 = new Pen(Color.FromArgb(98, 98, 98), 0.5f);

        /// <summary>
        /// 垂直方向竖线画笔
        /// </summary>
        private Pen pen6 = new Pen(Color.FromArgb(30, 30, 30));

        private Pen pen7 = new Pen(Color.FromArgb(215, 10, 30), 0.7f);

        private Pen pen8 = new Pen(Color.FromArgb(58, 195, 18), 0.7f);

        private Pen pen9 = new Pen(Color.FromArgb(255, 84, 84), 0.1f);

        private Pen pen10 = new Pen(Color.FromArgb(84, 255, 255), 0.1f);

        private Pen penMenuBorderOuter = new Pen(Color.FromArgb(9, 4, 5), 0.1f);

        private Pen penMenuBorderInner = new Pen(Color.FromArgb(44, 45, 45));

        #endregion

        /// <summary>
        /// 当前时间菜单中选中项的ID，与资源文件中图片后缀名字一致
        /// </summary>
        private int selectedMenuItemID = 0;

        private int selectedMenuItemIDMy = 0;
        private string selectedMenuItemName = "Volume";

        /// <summary>
        /// 日期列表
        /// </summary>
        private List<DateTime> historyDates = new List<DateTime>();

        /// <summary>
        /// 分钟线精度
        /// </summary>
        private uint currentMinuter = 0;

        /// <summary>
        /// 最近交易的时间列表
        /// </summary>
        private List<DateTime> tradedDates = new List<DateTime>();

        private List<TrendUnitEx> trendUnitsToday = new List<TrendUnitEx>();

        /// <summary>
        /// Outer list count is the number of segments laid side by side on the x axis; AxisSpace
        /// divides the panel width by this count times the minute capacity.
        /// </summary>
        private List<List<TrendUnitEx>> trendUnitsCollection = new List<List<TrendUnitEx>>();

        /// <summary>
        /// 记录前几个交易日的收盘价（历史交易日，包括当日）
        /// </summary>
        private List<decimal> historyPreClosePrices = new List<decimal>();

        /// <summary>
        /// Keyed by StockCodeInfo, so lookups depend on that type's equality and hash behaviour, as
        /// with any Dictionary key.
        /// </summary>
        private Dictionary<StockCodeInfo, List<decimal>> superposedPreClosePrices = new Dictionary<StockCodeInfo, List<decimal>>();

        private decimal preClosePrice = 0.0M;

        /// <summary>
        /// 相邻分钟线重叠宽度
        /// </summary>
        private int overlapWidth = 15;

        /// <summary>
        /// 当前指标名
        /// </summary>
        private string currentIndicatorName = string.Empty;

        /// <summary>
        /// Same keying rule as superposedPreClosePrices; each value mirrors the shape of
        /// trendUnitsCollection for one overlaid stock.
        /// </summary>
        private Dictionary<StockCodeInfo, List<List<TrendUnitEx>>> superposedTrendUnitsCollection = new Dictionary<StockCodeInfo, List<List<TrendUnitEx>>>();

        /// <summary>
        /// 右菜单中指标栏子菜单属性
        /// </summary>
        private Font indicatorMenuFont = new Font("New Times Roman", 9.0F);

        /// <summary>
        /// 右菜单中指标栏子菜单项表
        /// </summary>
        private List<UseMenuItem> indicatorMenuItems = new List<UseMenuItem>();

        #region 价格坐标相关参数

        /// <summary>
        /// 价格坐标最大值
        /// </summary>
        private decimal upLimitPrice = 0.0M;

        /// <summary>
        /// 价格坐标最小值
        /// </summary>
        private decimal downLimitPrice = 0.0M;
        private bool isPriceLimitCoordinate = false;

        #endregion

        private List<decimal> lastPrices = new List<decimal>();

        private List<decimal> averagePrices = new List<decimal>();

        private IStockInfo stockInfo = null;
        private SharingHolderForm sharingHolderForm = null;
        private bool isSuperposedState = false;

        /// <summary>
        /// 当前十档行情数据集合
        /// </summary>
        private List<OrderInfo> orderInfos = new List<OrderInfo>();

        /// <summary>
        /// 当前成交明细数据集合
        /// </summary>
        private List<DealInfo> dealInfos = new List<DealInfo>();

        private AdjustingParameterForm adjustingParameterForm = null;
        private SuperposingStockForm superposingStockForm = null;
        private BasicInfoForm basicInfoForm = null;
        private BelongedPlateForm belongedPlateForm = null;

        /// <summary>
        /// 股票备忘录窗体
        /// </summary>
        private StockMemorandumForm stockMemorandumForm = null;

        private TimeInfoForm TimeAndKLineInfoForm = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters: a fresh ContextMenuStrip is assigned after InitializeComponent and
        /// before InitContextMenuStrip runs, so that call sees this.ContextMenuStrip already set.
        /// </summary>
        public TimeLineChart()
        {
            InitializeComponent();
            this.ContextMenuStrip = new ContextMenuStrip();
            InitContextMenuStrip();
        }

        /// <summary>
        /// 当日悬浮成交信息提示
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawDealInfoMark(Graphics graphics)
        {
            // Takes draw_lock for the whole pass so dealInfos is walked and painted as one unit
            // against other holders of the same lock.
            lock (draw_lock)
            {
                if (dealInfos.Count == 0)
                    return;
                foreach (DealInfo info in dealInfos)
                {
                    // Deals with an empty Region have no place on the chart and are skipped
                    // entirely, tooltip included.
                    if (info.Region.IsEmpty)
                        continue;
                    // Only deals whose code matches the chart's current stockCode are drawn; deals
                    // for other stocks stay in the list untouched.
                    if (info.StockCode != stockCode)
                        continue;
                    // Buy deals get the D_R icon and every other direction gets D_G, each
                    // stretched into the deal's own Region.
                    if (info.OrderDirection == OrderDirectionCategory.Buy)
                        graphics.DrawIcon(global::Alnonex.Framework.Quote.Properties.Resources.D_R, info.Region);
                    else
                        graphics.DrawIcon(global::Alnonex.Framework.Quote.Properties.Resources.D_G, info.Region);
                    // A selected deal gets a tooltip built in two passes: first every row is
                    // measured to size the box, then the same rows are drawn in the same order.
                    if (info.IsSelected)
                    {
                        SizeF sizef = new SizeF();
                        string text = string.Empty;
                        float width = 0.0F;
                        float height = 0.0F;
                        text = "买卖成交(" + info.DealOperator + ")";
                        sizef = graphics.MeasureString(text, markTipFont);
                        width = sizef.Width;
                        // Height is the sum of all seven row heights and width is the widest row;
                        // the first row seeds width directly.
                        height += sizef.Height;
                        text = AddIns_Global_View.GlobalData.productName + "名称:" + info.StockName + "(" + info.StockCode + ")";
                        sizef = graphics.MeasureString(text, markTipFont);
                        height += sizef.Height;
                        if (width < sizef.Width)
                            width = sizef.Width;
                        text = "成交时间:" + string.Format("{0:HH:mm:ss}", info.DealTime);
                        sizef = graphics.MeasureString(text, markTipFont);
                        height += sizef.Height;
                        if (width < sizef.Width)
                            width = sizef.Width;
                        if (info.OrderDirection == OrderDirectionCategory.Buy)
                            text = "委托方向:买入";
                        else
                            text = "委托方向:卖出";
                        sizef = graphics.MeasureString(text, markTipFont);
                        height += sizef.Height;
                        if (width < sizef.Width)
                            width = sizef.Width;
                        text = "成交均价:" + Convert.ToString(info.DealAveragePrice);
                        sizef = graphics.MeasureString(text, markTipFont);
                        height += sizef.Height;
                        if (width < sizef.Width)
                            width = sizef.Width;
                        text = "成交数量:" + Convert.ToString(info.DealVolume);
                        sizef = graphics.MeasureString(text, markTipFont);
                        height += sizef.Height;
                        if (width < sizef.Width)
                            width = sizef.Width;
                        text = "成交编号:" + Convert.ToString(info.ContractNO);
                        sizef = graphics.MeasureString(text, markTipFont);
                        height += sizef.Height;
                        if (width < sizef.Width)
                            width = sizef.Width;

                        Point locatePoint = new Point();
                        // The box is 5% wider than the widest row as a margin, e.g. a widest row
                        // of 200 gives 210.
                        SizeF rectanleSizef = new SizeF(width * 1.05F, height);
                        // The box normally sits 8 px right and below the cross-curve point; it
                        // flips to end at that point (up and left) when it would cross the
                        // control's right or bottom edge, or run past x = 665.
                        if ((GetCrossCurvePoint().Key.X + 8 + rectanleSizef.Width) > this.Width || GetCrossCurvePoint().Key.Y + 8 + rectanleSizef.Height > this.Height 
                            || (GetCrossCurvePoint().Key.X + 8 + rectanleSizef.Width) > 665)
                            locatePoint = new Point(Convert.ToInt32(GetCrossCurvePoint().Key.X - rectanleSizef.Width), Convert.ToInt32(GetCrossCurvePoint().Key.Y - rectanleSizef.Height));
                        else
                            locatePoint = new Point(GetCrossCurvePoint().Key.X + 8, GetCrossCurvePoint().Key.Y + 8);
                        Rectangle deriveRectangle = new Rectangle(locatePoint, rectanleSizef.ToSize());
                        // The title band's height comes from the last MeasureString call (the
                        // contract-number row), treated as one row's height; the same value spaces
                        // every drawn row below.
                        Rectangle titleRectangle = new Rectangle(deriveRectangle.Location, new Size(deriveRectangle.Width, Convert.ToInt32(sizef.Height)));
                        graphics.FillRectangle(solidBrush5, titleRectangle);
                        // The body below the title band is filled white, so the band covers only
                        // the first row and the remaining rows sit on white.
                        graphics.FillRectangle(Brushes.White, new Rectangle(new Point(titleRectangle.Left, titleRectangle.Bottom), new Size(titleRectangle.Width, deriveRectangle.Height - titleRectangle.Height)));
                        float y = titleRectangle.Top;
                        text = "买卖成交(" + info.DealOperator + ")";
                        graphics.DrawString(text, markTipFont, solidBrush10, new PointF(deriveRectangle.Left, y));
                        y += sizef.Height;
                        text = AddIns_Global_View.GlobalData.productName + "名称:" + info.StockName + "(" + info.StockCode + ")";
                        graphics.DrawString(text, markTipFont, solidBrush10, new PointF(deriveRectangle.Left, y));
                        y += sizef.Height;
                        text = "成交时间:" + string.Format("{0:HH:mm:ss}", info.DealTime);
                        graphics.DrawString(text, markTipFont, solidBrush10, new PointF(deriveRectangle.Left, y));
                        y += sizef.Height;
                        if (info.OrderDirection == OrderDirectionCategory.Buy)
                            text = "委托方向:买入";
                        else
                            text = "委托方向:卖出";
                        graphics.DrawString(text, markTipFont, solidBrush10, new PointF(deriveRectangle.Left, y));
                        y += sizef.Height;
                        text = "成交均价:" + Convert.ToString(info.DealAveragePrice);
                        graphics.DrawString(text, markTipFont, solidBrush10, new PointF(deriveRectangle.Left, y));
                        y += sizef.Height;
                        text = "成交数量:" + Convert.ToString(info.DealVolume);
                        graphics.DrawString(text, markTipFont, solidBrush10, new PointF(deriveRectangle.Left, y));
                        y += sizef.Height;
                        text = "成交编号:" + Convert.ToString(info.ContractNO);
                        graphics.DrawString(text, markTipFont, solidBrush10, new PointF(deriveRectangle.Left, y));
                        y += sizef.Height;
                    }
                }
            }
        }

        /// <summary>
        /// 计算分时KDJ指标
        /// </summary>
        private List<decimal>[] CalculateKDJFS(TrendLineSeries timeLineTrendLine, int rsvPeriod, int kPeriod, int dPeriod)
        {
            // A null series or one with no points yields null rather than empty lists.
            if (timeLineTrendLine == null || timeLineTrendLine.TrendLinePoints.Count == 0)
                return null;

            List<decimal> rsvValues = new List<decimal>();
            // The high and low are seeded from the first point, so RSV at index 0 is always 0,
            // because high equals low there.
            decimal highest = timeLineTrendLine.TrendLinePoints[0].Data;
            decimal lowest = timeLineTrendLine.TrendLinePoints[0].Data;
            // For the first rsvPeriod points the window grows from the start, tracking a running
            // high and low; when rsvPeriod exceeds the point count, the loop stops at the last
            // point.
            for (int i = 0; i < rsvPeriod; i++)
            {
                if (i < timeLineTrendLine.TrendLinePoints.Count)
                {
                    decimal data = timeLineTrendLine.TrendLinePoints[i].Data;
                    if (highest < data)
                        highest = data;
                    if (lowest > data)
                        lowest = data;
                    // A flat window (high equals low) gives RSV 0 instead of dividing by zero.
                    if (highest == lowest)
                        rsvValues.Add(0M);
                    else
                        rsvValues.Add((data - lowest) / (highest - lowest) * 100M);
                }
            }
            // From index rsvPeriod on, the window slides: high and low are rescanned over the last
            // rsvPeriod points, ending at i. For example, data 10, 12, 11 gives low 10 and high
            // 12, so RSV = (11−10)/(12−10)×100 = 50.
            for (int i = rsvPeriod; i < timeLineTrendLine.TrendLinePoints.Count; i++)
            {
                lowest = timeLineTrendLine.TrendLinePoints[i - rsvPeriod + 1].Data;
                highest = timeLineTrendLine.TrendLinePoints[i - rsvPeriod + 1].Data;
                for (int n = i - rsvPeriod + 1; n <= i; n++)
                {
                    decimal data = timeLineTrendLine.TrendLinePoints[n].Data;
                    if (lowest > data)
                        lowest = data;
                    if (highest < data)
                        highest = data;
                }
                if (lowest == highest)
                    rsvValues.Add(0M);
                else
                    rsvValues.Add((timeLineTrendLine.TrendLinePoints[i].Data - lowest) / (highest - lowest) * 100M);
            }

            List<decimal> kValues = new List<decimal>();
            // K is seeded with 0 at index 0, so rsvValues[0] never enters the smoothing.
            kValues.Add(0M);
            for (int i = 1; i < rsvValues.Count; i++)
            {
                // K is a weighted blend of the previous K and the current RSV. For example, with
                // kPeriod 3, a previous K of 30 and RSV 60 gives 2/3×30 + 1/3×60 = 40. kPeriod
                // must be non-zero, because decimal division by zero throws.
                decimal value = Convert.ToDecimal(kPeriod - 1) / kPeriod * kValues[i - 1] + 1M / Convert.ToDecimal(kPeriod) * rsvValues[i];
                // K is clamped to 0–100. D below applies the same blend to K with dPeriod, and the
                // same clamp.
                if (value < 0M)
                    value = 0M;
                else if (value > 100M)
                    value = 100M;
                kValues.Add(value);
            }

            List<decimal> dValues = new List<decimal>();
            dValues.Add(0M);
            for (int i = 1; i < kValues.Count; i++)
            {
                decimal value = Convert.ToDecimal(dPeriod - 1) / dPeriod * dValues[i - 1] + 1M / Convert.ToDecimal(dPeriod) * kValues[i];
                if (value < 0M)
                    value = 0M;
                else if (value > 100M)
                    value = 100M;
                dValues.Add(value);
            }

            List<decimal> jValues = new List<decimal>();
            for (int i = 0; i < kValues.Count; i++)
            {
                // J = 3K − 2D, also clamped to 0–100. For example, K 80 and D 60 give 120, stored
                // as 100.
                decimal value = 3M * kValues[i] - 2M * dValues[i];
                if (value < 0M)
                    value = 0M;
                else if (value > 100M)
                    value = 100M;
                jValues.Add(value);
            }

            return new List<decimal>[] { kValues, dValues, jValues };
        }

        /// <summary>
        /// 计算分时MACD指标
        /// </summary>
        private List<decimal>[] CalculateMACDFS(TrendLineSeries timeLineTrendLine, int diffShortPeriod, int diffLongPeriod, int deaPeriod)
        {
            // A null or empty series returns null, since the EMAs below are seeded from point 0.
            if (timeLineTrendLine == null || timeLineTrendLine.TrendLinePoints.Count == 0)
                return null;

            List<decimal> diffValues = new List<decimal>();
            List<decimal> deaValues = new List<decimal>();
            List<decimal> macdValues = new List<decimal>();
            List<decimal> zeroValues = new List<decimal>();
            // Every output list starts with 0 at index 0, so all four stay index-aligned with the
            // input points.
            diffValues.Add(0M);
            deaValues.Add(0M);
            macdValues.Add(0M);
            zeroValues.Add(0M);

            // Smoothing factors are 2/(n+1). For example, a short period of 12 gives 2/13 ≈
            // 0.1538, so each new price carries about 15% weight.
            decimal shortFactor = 2M / Convert.ToDecimal(diffShortPeriod + 1);
            decimal longFactor = 2M / Convert.ToDecimal(diffLongPeriod + 1);
            decimal deaFactor = 2M / Convert.ToDecimal(deaPeriod + 1);
            decimal lastDea = 0M;
            // Both EMAs start at the first price, so DIF begins near zero instead of jumping from
            // an empty average.
            decimal lastShortEma = timeLineTrendLine.TrendLinePoints[0].Data;
            decimal lastLongEma = timeLineTrendLine.TrendLinePoints[0].Data;

            for (int i = 1; i < timeLineTrendLine.TrendLinePoints.Count; i++)
            {
                decimal shortEma = shortFactor * timeLineTrendLine.TrendLinePoints[i].Data + (1M - shortFactor) * lastShortEma;
                decimal longEma = longFactor * timeLineTrendLine.TrendLinePoints[i].Data + (1M - longFactor) * lastLongEma;
                diffValues.Add(shortEma - longEma);
                lastShortEma = shortEma;
                lastLongEma = longEma;
                // DEA smooths DIF from a seed of 0, so the first DEA is deaFactor × DIF[1].
                decimal dea = deaFactor * diffValues[i] + (1M - deaFactor) * lastDea;
                deaValues.Add(dea);
                lastDea = dea;
                // The bar value is twice the gap. For example, DIF 0.3 and DEA 0.1 give 2 × 0.2 =
                // 0.4.
                macdValues.Add(2M * (diffValues[i] - deaValues[i]));
                // zeroValues is a flat 0 line, the same length as the other series.
                zeroValues.Add(0M);
            }

            return new List<decimal>[] { diffValues, deaValues, macdValues, zeroValues };
        }

        /// <summary>
        /// 计算分时RSI指标
        /// </summary>
        private List<decimal>[] CalculateRSIFS(TrendLineSeries timeLineTrendLine, int firstPeriod, int secondPeriod, int thirdPeriod)
        {
            // A null or empty series returns null.
            if (timeLineTrendLine == null || timeLineTrendLine.TrendLinePoints.Count == 0)
                return null;

            // Three running sums of rises and of absolute changes, one pair per period, are kept
            // so each RSI is updated incrementally rather than rescanned.
            decimal totalChange1 = 0M;
            decimal totalChange2 = 0M;
            decimal totalChange3 = 0M;
            decimal totalRise1 = 0M;
            decimal totalRise2 = 0M;
            decimal totalRise3 = 0M;
            List<decimal> changes = new List<decimal>();
            List<decimal> rsi1Values = new List<decimal>();
            List<decimal> rsi2Values = new List<decimal>();
            List<decimal> rsi3Values = new List<decimal>();
            List<decimal> lowLineValues = new List<decimal>();
            List<decimal> highLineValues = new List<decimal>();
            changes.Add(0M);
            // Index 0 holds decimal.MinValue in all three RSI lists. That value carries forward
            // while a running change total stays zero, e.g. through a flat opening.
            rsi1Values.Add(decimal.MinValue);
            rsi2Values.Add(decimal.MinValue);
            rsi3Values.Add(decimal.MinValue);
            // The 20 and 80 lists are constant reference levels, one entry per point, like the RSI
            // lists.
            lowLineValues.Add(20M);
            highLineValues.Add(80M);

            for (int i = 1; i < timeLineTrendLine.TrendLinePoints.Count; i++)
            {
                lowLineValues.Add(20M);
                highLineValues.Add(80M);
                decimal change = timeLineTrendLine.TrendLinePoints[i].Data - timeLineTrendLine.TrendLinePoints[i - 1].Data;
                decimal rise = change > 0M ? change : 0M;
                totalRise1 += rise;
                totalRise2 += rise;
                totalRise3 += rise;
                totalChange1 += Math.Abs(change);
                totalChange2 += Math.Abs(change);
                totalChange3 += Math.Abs(change);
                changes.Add(change);

                // RSI is total rise over total absolute change × 100. For example, rises summing
                // to 3 out of absolute moves summing to 4 give 75. A zero total repeats the
                // previous value.
                rsi1Values.Add(totalChange1 == 0M ? rsi1Values[i - 1] : totalRise1 / totalChange1 * 100M);
                rsi2Values.Add(totalChange2 == 0M ? rsi2Values[i - 1] : totalRise2 / totalChange2 * 100M);
                rsi3Values.Add(totalChange3 == 0M ? rsi3Values[i - 1] : totalRise3 / totalChange3 * 100M);

                // Trimming starts only once i reaches firstPeriod. Before that, each window grows;
                // at i = firstPeriod the totals hold exactly firstPeriod changes.
                if (i < firstPeriod)
                    continue;
                // The second and third trims are nested inside the first-period check and the
                // second inside the third, so each window reaches full length only when
                // firstPeriod ≤ secondPeriod ≤ thirdPeriod.
                if (i >= secondPeriod)
                {
                    if (i >= thirdPeriod)
                    {
                        decimal oldChange3 = changes[i - thirdPeriod + 1];
                        totalChange3 -= Math.Abs(oldChange3);
                        totalRise3 -= oldChange3 > 0M ? oldChange3 : 0M;
                    }
                    decimal oldChange2 = changes[i - secondPeriod + 1];
                    totalChange2 -= Math.Abs(oldChange2);
                    totalRise2 -= oldChange2 > 0M ? oldChange2 : 0M;
                }
                // The oldest change in the window is removed after the RSI is recorded. For
                // example, with firstPeriod 6 at i = 6, change 1 is dropped, leaving changes 2–6
                // ready for change 7 to be added next pass.
                decimal oldChange1 = changes[i - firstPeriod + 1];
                totalChange1 -= Math.Abs(oldChange1);
                totalRise1 -= oldChange1 > 0M ? oldChange1 : 0M;
            }

            return new List<decimal>[] { rsi1Values, rsi2Values, rsi3Values, lowLineValues, highLineValues };
        }

        /// <summary>
        /// 计算分时BOLL指标
        /// </summary>
        private List<decimal>[] CalculateBOLLFS(TrendLineSeries timeLineTrendLine, int mPeriod, int nPeriod)
        {
            // At least 24 points are required because the longest moving average spans 24; shorter
            // input returns null.
            if (timeLineTrendLine == null || timeLineTrendLine.TrendLinePoints.Count < 24)
                return null;

            decimal sum3 = 0M;
            decimal sum6 = 0M;
            decimal sum12 = 0M;
            decimal sum24 = 0M;
            decimal sumAverage = 0M;
            List<decimal> averageValues = new List<decimal>();
            List<decimal> ma3Values = new List<decimal>();
            List<decimal> ma6Values = new List<decimal>();
            List<decimal> ma12Values = new List<decimal>();
            List<decimal> ma24Values = new List<decimal>();
            List<decimal> middleValues = new List<decimal>();
            List<decimal> upperValues = new List<decimal>();
            List<decimal> lowerValues = new List<decimal>();

            for (int i = 0; i < timeLineTrendLine.TrendLinePoints.Count; i++)
            {
                decimal data = timeLineTrendLine.TrendLinePoints[i].Data;
                // Points 0 and 1 only feed the running sums. The lists get placeholders: 0 for the
                // MAs and middle, decimal.MinValue for average, upper and lower.
                if (i < 2)
                {
                    sum3 += data;
                    sum6 += data;
                    sum12 += data;
                    sum24 += data;
                    ma3Values.Add(0M);
                    ma6Values.Add(0M);
                    ma12Values.Add(0M);
                    ma24Values.Add(0M);
                    middleValues.Add(0M);
                    averageValues.Add(decimal.MinValue);
                    upperValues.Add(decimal.MinValue);
                    lowerValues.Add(decimal.MinValue);
                    continue;
                }

                // Each running sum adds the current point, records the average, then drops the
                // oldest point, so it holds one point fewer than the window, ready for the next
                // add. For example, at i = 2, sum3 covers points 0–2, then keeps 1–2.
                sum3 += data;
                ma3Values.Add(sum3 / 3M);
                sum3 -= timeLineTrendLine.TrendLinePoints[i - 2].Data;

                // sum6 gathers points 0–4 here, so at i = 5 the add makes six; the 12 and 24
                // stages follow the same pattern with cut-offs 11 and 23.
                if (i < 5)
                {
                    sum6 += data;
                    sum12 += data;
                    sum24 += data;
                    ma6Values.Add(0M);
                    ma12Values.Add(0M);
                    ma24Values.Add(0M);
                    averageValues.Add(decimal.MinValue);
                    middleValues.Add(0M);
                    upperValues.Add(decimal.MinValue);
                    lowerValues.Add(decimal.MinValue);
                    continue;
                }

                sum6 += data;
                ma6Values.Add(sum6 / 6M);
                sum6 -= timeLineTrendLine.TrendLinePoints[i - 5].Data;

                if (i < 11)
                {
                    sum12 += data;
                    sum24 += data;
                    ma12Values.Add(0M);
                    ma24Values.Add(0M);
                    averageValues.Add(decimal.MinValue);
                    middleValues.Add(0M);
                    upperValues.Add(decimal.MinValue);
                    lowerValues.Add(decimal.MinValue);
                    continue;
                }

                sum12 += data;
                ma12Values.Add(sum12 / 12M);
                sum12 -= timeLineTrendLine.TrendLinePoints[i - 11].Data;

                if (i < 23)
                {
                    sum24 += data;
                    ma24Values.Add(0M);
                    averageValues.Add(decimal.MinValue);
                    middleValues.Add(0M);
                    upperValues.Add(decimal.MinValue);
                    lowerValues.Add(decimal.MinValue);
                    continue;
                }

                sum24 += data;
                ma24Values.Add(sum24 / 24M);
                sum24 -= timeLineTrendLine.TrendLinePoints[i - 23].Data;

                // From index 23 on, the average is the mean of MA3, MA6, MA12 and MA24; sumAverage
                // starts collecting these averages from that index.
                averageValues.Add((ma3Values[i] + ma6Values[i] + ma12Values[i] + ma24Values[i]) / 4M);
                sumAverage += averageValues[i];
                // The middle line needs nPeriod averages. Averages start at 23, so the first full
                // window ends at i = 22 + nPeriod; for example, nPeriod 2 first fills at i = 24.
                if (i < 22 + nPeriod)
                {
                    middleValues.Add(0M);
                    upperValues.Add(decimal.MinValue);
                    lowerValues.Add(decimal.MinValue);
                }
                else
                {
                    // The middle line is the mean of the last nPeriod averages, and the deviation
                    // is their population standard deviation around it. For example, averages 10
                    // and 12 give middle 11, squares 1 + 1, variance 1 and deviation 1.
                    middleValues.Add(sumAverage / nPeriod);
                    decimal squareSum = 0M;
                    for (int n = i; n > i - nPeriod; n--)
                    {
                        // The squares go through double for Math.Pow and Math.Sqrt, so precision
                        // is double-level rather than decimal-level here.
                        squareSum += Convert.ToDecimal(Math.Pow(Convert.ToDouble(averageValues[n] - middleValues[i]), 2.0));
                    }
                    decimal deviation = Convert.ToDecimal(Math.Sqrt(Convert.ToDouble(squareSum / nPeriod)));
                    // The bands are centred on the current average, not the middle line.
                    // Continuing the example with mPeriod 2: 12 ± 2 × 1 gives 14 and 10.
                    upperValues.Add(averageValues[i] + mPeriod * deviation);
                    lowerValues.Add(averageValues[i] - mPeriod * deviation);
                    // The oldest average leaves sumAverage only after the band is computed, so the
                    // sum holds nPeriod − 1 averages until the next add.
                    sumAverage -= averageValues[i - nPeriod + 1];
                }
            }

            // Only the average and the two bands are returned; middleValues feeds the deviation
            // alone.
            return new List<decimal>[] { averageValues, upperValues, lowerValues };
        }

        private Graphics _graphics
        {
            get;
            set;
        }

        private double AxisSpace
        {
            get
            {
                try
                {
                    // Pixel step between adjacent minute slots across all segments: the panel
                    // width less 4, divided by segments × (capacity + 1) − 1. For example, one
                    // segment with a capacity of 240 and a width of 484 gives 480 / 240 = 2.0.
                    Rectangle workSpace = chartPanels["TimeLine"].WorkSpace;
                    return Convert.ToDouble(workSpace.Width - 4) / (trendUnitsCollection.Count * (totalMinuterCapacity + 1) - 1);
                }
                catch
                {
                    // Any failure, such as no "TimeLine" panel in chartPanels, yields 0 rather
                    // than throwing from the getter.
                    return 0.0D;
                }
            }
        }

        private int LeftSpace
        {
            get
            {
                // With no "TimeLine" panel the margin is 0; RightSpace below follows the same
                // rule.
                if (chartPanels.ContainsKey("TimeLine"))
                    return chartPanels["TimeLine"].LeftSpace;
                return 0;
            }
        }

        private int RightSpace
        {
            get
            {
                if (chartPanels.ContainsKey("TimeLine"))
                    return chartPanels["TimeLine"].RightSpace;
                return 0;
            }
        }
    }
}
