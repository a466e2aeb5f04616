/*
 * A stock K-line chart control that keeps its view and menu state in fields and builds three
 * stacked chart panels when constructed. Indicator helpers turn a list of bars into BBI, RSI, ROC,
 * MTM and CR series. Each helper returns null for a null or empty input; otherwise it returns
 * parallel lists whose length equals the bar count, with -1 marking bars whose window is not yet
 * filled. A resize lays the panels out from their percentages, recomputes the visible range and
 * scale, and redraws. Handle creation and destruction manage a cached Graphics, and final
 * destruction also disposes the pens and brushes.
 */
#region
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using AddIns_Global_View;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;
using System.Drawing.Drawing2D;
using System.Data.SQLite;
using System.Net.Security;
using System.ComponentModel;

#endregion
namespace Alnonex.Framework.Quote
{
    public partial class KLineChart : QuoteChart
    {
        #region//Local variable
        bool isMouseDown = false;
        protected bool isShowKLineInfo = false;
        bool isDrag = false;
        ChartPanel resizeChartPanel = null;

        // Multiple drawing methods
        bool isOrdinaryKLine = true;
        bool isAmericanKLine = false;
        bool isClosePriceLine = false;

        // Y-axis scale mode
        bool isOrdinaryCoordinate = true;
        /// <summary>
        /// The only code here that changes these three flags is the IsSuperposedState setter, and
        /// it always leaves exactly one of them true.
        /// </summary>
        bool isPercentageCoordinate = false;
        bool isLogCoordinate = false;

        // Axis spacing
        float axisSpace = 12F;

        protected bool isShowKLineLeftAnnotation = false;

        #region
        /// <summary>
        /// CrossCurveIndex uses firstVisibleRecordIndex to turn a pixel column into a bar index.
        /// </summary>
        int firstVisibleRecordIndex = 0;
        int lastVisibleRecordIndex = 0;

        Font indicatorMenuFont = new Font("New Times Roman", 9);
        int overlapWidth = 10;

        List<UseButton> indicatorPanelButtons = new List<UseButton>();
        List<UseMenuItem> indicatorMenuItems = new List<UseMenuItem>();

        int firstVisibleMenuItemIndex = 0;
        int selectedMenuItemID = -1;
        int selectedMenuItemIDMy=0;
        string selectedMenuItemName = "Volume";
        string selectedRootMenuItemName = "";

        uint preKType = RequestNo.H5SDK_ENUM_PEROID_DAY;

        string currentIndicatorName = string.Empty;

        List<decimal> closePrices = new List<decimal>();

        /// <summary>
        /// KLines exposes this list without a setter, so callers change its contents in place and
        /// the field keeps the same list object.
        /// </summary>
        List<Alnonex.Framework.Communication.Kline> kLines = new List<Alnonex.Framework.Communication.Kline>();
        
        uint currentKType = RequestNo.H5SDK_ENUM_PEROID_DAY; // Current K-line type

        bool isSuperposedState = false;
        Dictionary<string, StockCodeInfo> superposedStockCollection = new Dictionary<string, StockCodeInfo>();

        /// <summary>
        /// 当前历史数Count数量
        /// </summary>
        private int nowHistoryTrendCount = 0;

        /// <summary>
        /// 当前多图标识，4表示4图
        /// </summary>
        private int duoTuFlag = 2;

        private float minHeight = 0.8f;

        private KLineInfoForm TimeAndKLineInfoForm = null;

        /// <summary>
        /// These pens and brushes are released in disPoseAllR when the handle is destroyed for
        /// good, so they must stay valid until then.
        /// </summary>
        private SolidBrush solidBrush3 = new SolidBrush(Color.FromArgb(84, 255, 255));
        private SolidBrush solidBrush4 = new SolidBrush(Color.FromArgb(30, 31, 32));
        private SolidBrush solidBrush41 = new SolidBrush(Color.FromArgb(23, 46, 90));
        private SolidBrush solidBrush5 = new SolidBrush(Color.FromArgb(192, 192, 0));
        private SolidBrush solidBrush6 = new SolidBrush(Color.FromArgb(232, 54, 51));
        private SolidBrush solidBrush7 = new SolidBrush(Color.FromArgb(111, 178, 79));
        private SolidBrush solidBrush8 = new SolidBrush(Color.FromArgb(192, 192, 192));
        private SolidBrush solidBrush9 = new SolidBrush(Color.FromArgb(222, 222, 222));
        private SolidBrush solidBrush10 = new SolidBrush(Color.FromArgb(18, 18, 18));
        private SolidBrush solidBrush11 = new SolidBrush(Color.FromArgb(23, 43, 85));
        private SolidBrush solidBrush12 = new SolidBrush(Color.FromArgb(255, 255, 128));
        private SolidBrush solidBrush13 = new SolidBrush(Color.FromArgb(153, 153, 153));
        private SolidBrush solidBrush14 = new SolidBrush(Color.FromArgb(255, 84, 84));
        private SolidBrush solidBrush15 = new SolidBrush(Color.FromArgb(255, 84, 84));

        private Pen pen = new Pen(Color.DarkGray, 0.1f);
        private Pen pen1 = new Pen(Color.FromArgb(232, 54, 51), 0.1f);
        private Pen pen2 = new Pen(Color.FromArgb(111, 178, 79), 0.1f);
        private Pen pen3 = new Pen(Color.FromArgb(98, 98, 98), 0.3f);
        private Pen pen4 = new Pen(Color.FromArgb(68, 88, 132), 0.1f);
        private Pen penMenuBorderOuter = new Pen(Color.FromArgb(9, 4, 5), 0.1f);
        private Pen penMenuBorderInner = new Pen(Color.FromArgb(44, 45, 45));

        private IContainer components = null;

        private bool isLianxuSend = false;
        #endregion
        #endregion

        #region//Construct function
        /// <summary>
        /// The context menu is built before anything else because the IsSuperposedState setter
        /// indexes into its items.
        /// </summary>
        public KLineChart()
        {
            InitializeComponent();
            ContextMenuStrip = new ContextMenuStrip();
            InitContextMenuStrip();
            ResetChart();
            // The three panels are added in the order they are stacked from the top, and their
            // second arguments add up to 100.
            AddChartPanel("KLine", 55, 20, 20, 20, 0, true, true, false);
            AddChartPanel("Volume", 40, 20, 0, 0, 20, true, true, false);
            AddChartPanel("IndicatorMenu", 5, 0, 0, 0, 0, false, false, false);
        }

        protected override void Dispose(bool disposing)
        {
            // In the code shown, components is assigned only null, so this Dispose comes down to
            // the base class; the drawing resources are released in OnHandleDestroyed instead.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The background colour set here is the same as the colour of solidBrush10.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            // 
            // KLineChart
            // 
            BackColor = Color.FromArgb(18, 18, 18);
            ResumeLayout(false);
            
        }
        #endregion

        #region//Properties
        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<decimal> ClosePrices
        {
            get { return closePrices; }
            set { closePrices = value; }
        }

        [Bindable(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<Alnonex.Framework.Communication.Kline> KLines
        {
            // The property has no setter, so the field's list object is never replaced through it.
            get { return kLines; }
        }

        internal uint CurrentKType
        {
            get { return currentKType; }
            set { currentKType = value; }
        }
        
        /// <summary>
        /// Turning superposition on forces the percentage scale and turning it off restores the
        /// ordinary scale, so several stocks can be compared on one axis.
        /// </summary>
        internal bool IsSuperposedState
        {
            get { return isSuperposedState; }
            set
            {
                isSuperposedState = value;

                // Sub-item 0 of context-menu item 7 follows the ordinary flag and sub-item 1 the
                // percentage flag, and sub-item 2 is cleared in both branches. This relies on
                // InitContextMenuStrip having placed the scale submenu at index 7.
                if (value)
                {
                    isOrdinaryCoordinate = false;
                    isLogCoordinate = false;
                    isPercentageCoordinate = true;


                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[0] as ToolStripMenuItem).Checked = false;
                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[1] as ToolStripMenuItem).Checked = true;
                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[2] as ToolStripMenuItem).Checked = false;
                }
                else
                {
                    isOrdinaryCoordinate = true;
                    isLogCoordinate = false;
                    isPercentageCoordinate = false;

                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[0] as ToolStripMenuItem).Checked = true;
                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[1] as ToolStripMenuItem).Checked = false;
                    ((ContextMenuStrip.Items[7] as ToolStripMenuItem).DropDownItems[2] as ToolStripMenuItem).Checked = false;
                }
            }
        }

        internal Dictionary<string, StockCodeInfo> SuperposedStockCollection // 加载叠加数据额时候用到
        {
            get { return superposedStockCollection; }
            set { superposedStockCollection = value; }
        }
        #endregion

        #region//Private Properties
        /// <summary>
        /// Gives the number of bars that fit in the drawing width; with a width of 600 and
        /// axisSpace of 12 that is floor(50) = 50.
        /// </summary>
        int VisibleRecordNum
        {
            get
            {
                // A zero spacing would divide by zero, so in that case one bar per pixel is
                // assumed.
                if (0F == axisSpace)
                    return WorkSpaceWidth;
                else
                    return Convert.ToInt32(Math.Floor(WorkSpaceWidth / axisSpace));
            }
        }

        /// <summary>
        /// Returns -1 when GetCrossCurvePoint reports no active crosshair.
        /// </summary>
        int CrossCurveIndex
        {
            get
            {
                int crossCurveIndex = -1;

                KeyValuePair<Point, bool> crossCurvePoints = GetCrossCurvePoint();

                // The float result is truncated toward zero. For example, X minus LeftSpace = 30
                // with a spacing of 12 gives 2.5; with firstVisibleRecordIndex 100 that is 101.5,
                // which becomes 101.
                if (crossCurvePoints.Value)
                    crossCurveIndex = (int)((crossCurvePoints.Key.X - LeftSpace) / axisSpace + firstVisibleRecordIndex - 1);

                return crossCurveIndex;
            }
        }

        /// <summary>
        /// Set in OnHandleCreated and made again on resize; OnHandleDestroyed disposes it.
        /// </summary>
        private Graphics _graphics { get; set; }
        #endregion
        #region    Calculate Indicators

        /// <summary>
        /// BBI averages four simple moving averages of the close. It returns [bbi, closes], both
        /// the same length as the input. Each period must be greater than zero, and the running
        /// sums are exact windows only when the periods do not decrease from first to fourth.
        /// </summary>
        List<decimal>[] CalculateBBI(List<Communication.Kline> sourceKLines, int firstPeriod, int secondPeriod, int thirdPeriod, int fourthPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
                return null;

            // Each sum takes every close and drops its oldest close once its own window is full,
            // so it holds the last N closes.
            decimal firstCumulative = 0, secondCumulative = 0, thirdCumulative = 0, fourthCumulative = 0;
            List<decimal> bbiValues = new List<decimal>();
            List<decimal> klineCloses = new List<decimal>();

            for (int i = 0; i < sourceKLines.Count; i++)
            {
                klineCloses.Add(sourceKLines[i].ClosePrice);
                firstCumulative += sourceKLines[i].ClosePrice;
                secondCumulative += sourceKLines[i].ClosePrice;
                thirdCumulative += sourceKLines[i].ClosePrice;
                fourthCumulative += sourceKLines[i].ClosePrice;

                // Because of the nesting, a longer window is trimmed only after every shorter
                // window has filled. With periods 3, 6, 12 and 24, the first real value appears at
                // index 23.
                if (i < firstPeriod - 1)
                {
                    bbiValues.Add(-1);
                    continue;
                }
                else
                {
                    if (i < secondPeriod - 1)
                    {
                        bbiValues.Add(-1);
                    }
                    else
                    {
                        if (i < thirdPeriod - 1)
                        {
                            bbiValues.Add(-1);
                        }
                        else
                        {
                            if (i < fourthPeriod - 1)
                            {
                                bbiValues.Add(-1);
                            }
                            else
                            {
                                // Each sum divided by its period gives one moving average, and the
                                // four are averaged again. For example, moving averages of 10, 11,
                                // 12 and 13 give 11.5.
                                decimal bbi = (firstCumulative / firstPeriod + secondCumulative / secondPeriod + thirdCumulative / thirdPeriod + fourthCumulative / fourthPeriod) / 4;
                                bbiValues.Add(bbi);

                                // Removing the oldest close after using the sum prepares the
                                // window for the next bar, which adds one close.
                                fourthCumulative -= sourceKLines[i - fourthPeriod + 1].ClosePrice;
                            }

                            thirdCumulative -= sourceKLines[i - thirdPeriod + 1].ClosePrice;
                        }

                        secondCumulative -= sourceKLines[i - secondPeriod + 1].ClosePrice;
                    }

                    firstCumulative -= sourceKLines[i - firstPeriod + 1].ClosePrice;
                }
            }

            // The second list repeats the raw closes so that callers get them aligned with the BBI
            // values.
            List<decimal>[] result = new List<decimal>[] { bbiValues, klineCloses };

            return result;
        }

        /// <summary>
        /// RSI here is the sum of gains divided by the sum of absolute changes, times 100, over
        /// each window. The result is three lists the same length as the input, and, as with BBI,
        /// the periods should not decrease.
        /// </summary>
        List<decimal>[] CalculateRSI(List<Communication.Kline> sourceKLines, int firstPeriod, int secondPeriod, int thirdPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
                return null;

            decimal firstPositiveCumulative = 0, secondPositiveCumulative = 0, thirdPositiveCumulative = 0;         //记录第N天间内，第N天与第N-1天close差值为正值的和
            decimal firstAbsoluteCumulative = 0, secondAbsoluteCumulative = 0, thirdAbsoluteCumulative = 0;         //记录第N天间内，第N天与第N-1天close的差值绝对值的和

            List<decimal> priceChanges = new List<decimal>();
            List<decimal> firstRSI = new List<decimal>();
            List<decimal> secondRSI = new List<decimal>();
            List<decimal> thirdRSI = new List<decimal>();

            // Bar 0 has no previous close, so its change is stored as 0 and each RSI list starts
            // with -1. This keeps every list index-aligned with the bars.
            priceChanges.Add(0);
            firstRSI.Add(-1);
            secondRSI.Add(-1);
            thirdRSI.Add(-1);

            for (int i = 1; i < sourceKLines.Count; i++)
            {
                decimal priceChange = sourceKLines[i].ClosePrice - sourceKLines[i - 1].ClosePrice;

                #region   Calculate Cumulative Amount
                firstPositiveCumulative += priceChange > 0 ? priceChange : 0;
                secondPositiveCumulative += priceChange > 0 ? priceChange : 0;
                thirdPositiveCumulative += priceChange > 0 ? priceChange : 0;

                firstAbsoluteCumulative += Math.Abs(priceChange);
                secondAbsoluteCumulative += Math.Abs(priceChange);
                thirdAbsoluteCumulative += Math.Abs(priceChange);

                priceChanges.Add(priceChange);
                #endregion

                #region RSI
                // Before a window fills, the RSI is still computed over the changes seen so far
                // rather than reported as -1. For example, gains of 3 and a loss of 1 give 3/4*100
                // = 75.
                if (i < firstPeriod)
                {
                    // When all changes so far are zero, the previous RSI is repeated to avoid
                    // dividing by zero. On the first bars this repeats the -1 seed.
                    firstRSI.Add(firstAbsoluteCumulative == 0 ? firstRSI[firstRSI.Count - 1] : firstPositiveCumulative / firstAbsoluteCumulative * 100);
                    secondRSI.Add(secondAbsoluteCumulative == 0 ? secondRSI[secondRSI.Count - 1] : secondPositiveCumulative / secondAbsoluteCumulative * 100);
                    thirdRSI.Add(thirdAbsoluteCumulative == 0 ? thirdRSI[thirdRSI.Count - 1] : thirdPositiveCumulative / thirdAbsoluteCumulative * 100);
                    continue;
                }
                else
                {
                    firstRSI.Add(firstAbsoluteCumulative == 0 ? firstRSI[firstRSI.Count - 1] : firstPositiveCumulative / firstAbsoluteCumulative * 100);

                    if (i < secondPeriod)
                    {
                        secondRSI.Add(secondAbsoluteCumulative == 0 ? secondRSI[secondRSI.Count - 1] : secondPositiveCumulative / secondAbsoluteCumulative * 100);
                        thirdRSI.Add(thirdAbsoluteCumulative == 0 ? thirdRSI[thirdRSI.Count - 1] : thirdPositiveCumulative / thirdAbsoluteCumulative * 100);
                    }
                    else
                    {
                        secondRSI.Add(secondAbsoluteCumulative == 0 ? secondRSI[secondRSI.Count - 1] : secondPositiveCumulative / secondAbsoluteCumulative * 100);

                        if (i < thirdPeriod)
                        {
                            thirdRSI.Add(thirdAbsoluteCumulative == 0 ? thirdRSI[thirdRSI.Count - 1] : thirdPositiveCumulative / thirdAbsoluteCumulative * 100);
                        }
                        else
                        {
                            thirdRSI.Add(thirdAbsoluteCumulative == 0 ? thirdRSI[thirdRSI.Count - 1] : thirdPositiveCumulative / thirdAbsoluteCumulative * 100);

                            // At i equal to the period, the sums hold changes 1 through N.
                            // Subtracting change i-N+1 leaves N-1 changes, so the next bar's
                            // addition restores a full window of N.
                            thirdAbsoluteCumulative -= Math.Abs(priceChanges[i - thirdPeriod + 1]);
                            thirdPositiveCumulative -= priceChanges[i - thirdPeriod + 1] > 0 ? priceChanges[i - thirdPeriod + 1] : 0;
                        }

                        secondAbsoluteCumulative -= Math.Abs(priceChanges[i - secondPeriod + 1]);
                        secondPositiveCumulative -= priceChanges[i - secondPeriod + 1] > 0 ? priceChanges[i - secondPeriod + 1] : 0;
                    }

                    firstAbsoluteCumulative -= Math.Abs(priceChanges[i - firstPeriod + 1]);
                    firstPositiveCumulative -= priceChanges[i - firstPeriod + 1] > 0 ? priceChanges[i - firstPeriod + 1] : 0;
                }
                #endregion
            }

            // The three lists follow the order of the three periods passed in.
            List<decimal>[] result = new List<decimal>[] { firstRSI, secondRSI, thirdRSI };
            return result;
        }

        /// <summary>
        /// ROC is the percentage change of the close over firstPeriod bars, followed by a
        /// secondPeriod moving average of those values. It returns [values, averages], and the
        /// first firstPeriod entries are -1 in both.
        /// </summary>
        List<decimal>[] CalculateROC(List<Communication.Kline> sourceKLines, int firstPeriod, int secondPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
                return null;

            decimal cumulative = 0;
            List<decimal> values = new List<decimal>();
            List<decimal> mas = new List<decimal>();

            for (int i = 0; i < sourceKLines.Count; i++)
            {
                if (i < firstPeriod)
                {
                    values.Add(-1);
                    mas.Add(-1);
                }
                else
                {
                    // A zero base close gives 0 instead of dividing by zero. For example, a close
                    // of 110 against 100 from firstPeriod bars earlier gives (110-100)/100*100 =
                    // 10.
                    decimal value = sourceKLines[i - firstPeriod].ClosePrice == 0 ? 0 : (sourceKLines[i].ClosePrice - sourceKLines[i - firstPeriod].ClosePrice) / sourceKLines[i - firstPeriod].ClosePrice * 100;
                    values.Add(value);

                    cumulative += value;

                    // The average starts at index firstPeriod+secondPeriod-1. With periods 12 and
                    // 6, values begin at 12 and the first average, over indexes 12 to 17, is at
                    // 17.
                    if (i < firstPeriod + secondPeriod - 1)
                    {
                        mas.Add(-1);
                    }
                    else
                    {
                        mas.Add(cumulative / secondPeriod);

                        // The index dropped is never below firstPeriod, so the -1 placeholders
                        // never enter the sum.
                        cumulative -= values[i - secondPeriod + 1];
                    }
                }
            }

            List<decimal>[] result = new List<decimal>[] { values, mas };
            return result;
        }

        /// <summary>
        /// MTM works like ROC but uses the plain close difference over firstPeriod bars, followed
        /// by a secondPeriod moving average. It returns [values, averages].
        /// </summary>
        List<decimal>[] CalculateMTM(List<Communication.Kline> sourcekLines, int firstPeriod, int secondPeriod)
        {
            if (sourcekLines == null || sourcekLines.Count == 0)
                return null;

            decimal cumulative = 0;
            List<decimal> values = new List<decimal>();
            List<decimal> mas = new List<decimal>();

            for (int i = 0; i < sourcekLines.Count; i++)
            {
                if (i < firstPeriod)
                {
                    values.Add(-1);
                    mas.Add(-1);
                }
                else
                {
                    // For example, a close of 105 against 100 from firstPeriod bars earlier gives
                    // a value of 5.
                    decimal value = sourcekLines[i].ClosePrice - sourcekLines[i - firstPeriod].ClosePrice;
                    values.Add(value);

                    // The sum gathers values until secondPeriod of them are present. After that,
                    // each average is followed by removing the oldest value.
                    if (i < firstPeriod + secondPeriod - 1)
                    {
                        cumulative += value;
                        mas.Add(-1);
                    }
                    else
                    {
                        cumulative += value;
                        mas.Add(cumulative / secondPeriod);

                        cumulative -= values[i - secondPeriod + 1];
                    }
                }
            }

            List<decimal>[] result = new List<decimal>[] { values, mas };
            return result;
        }

        /// <summary>
        /// CR compares each bar's high and low with the previous bar's weighted middle price. It
        /// returns [cr, ma1, ma2, ma3], all as long as the input; the averages use the second,
        /// third and fourth periods, which should not decrease.
        /// </summary>
        List<decimal>[] CalculateCR(List<Communication.Kline> sourceKLines, int firstPeriod, int secondPeriod, int thirdPeriod, int fourthPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
                return null;

            decimal firstCumulative = 0, secondCumulative = 0, thirdCumulative = 0, fourthCumulative = 0, fifthCumulative = 0;
            decimal lowerPriceDistance = 0, midPrice = 0, highHighPriceDistance = 0;

            List<decimal> firstValues = new List<decimal>();
            List<decimal> firstMAs = new List<decimal>();
            List<decimal> secondMAs = new List<decimal>();
            List<decimal> thirdMAs = new List<decimal>();
            List<decimal> lowPriceDistances = new List<decimal>();
            List<decimal> highPriceDistances = new List<decimal>();

            // Bar 0 has no previous bar, so its distances are seeded as 0 and its outputs as -1,
            // keeping every list aligned with the bars.
            firstValues.Add(-1);
            firstMAs.Add(-1);
            secondMAs.Add(-1);
            thirdMAs.Add(-1);
            lowPriceDistances.Add(0);
            highPriceDistances.Add(0);

            for (int i = 1; i < sourceKLines.Count; i++)
            {
                // The middle price is (2*close + high + low)/4 of the previous bar. For example,
                // close 10, high 12 and low 8 give 10; a current high of 13 and low of 9 then give
                // an up distance of 3 and a down distance of 1.
                midPrice = (2 * sourceKLines[i - 1].ClosePrice + sourceKLines[i - 1].HighPrice + sourceKLines[i - 1].LowPrice) / 4;
                highHighPriceDistance = sourceKLines[i].HighPrice - midPrice;
                lowerPriceDistance = midPrice - sourceKLines[i].LowPrice;

                firstCumulative += highHighPriceDistance;
                secondCumulative += lowerPriceDistance;

                highPriceDistances.Add(highHighPriceDistance);
                lowPriceDistances.Add(lowerPriceDistance);

                #region  first CR
                if (i < firstPeriod - 1)
                {
                    firstValues.Add(-1);
                    firstMAs.Add(-1);
                    secondMAs.Add(-1);
                    thirdMAs.Add(-1);

                    continue;
                }
                else
                {
                    decimal firstValue = 0;

                    // When the down-distance sum is zero, the CR value is 0 rather than a division
                    // by zero.
                    if (secondCumulative != 0)
                        firstValue = firstCumulative / secondCumulative * 100;

                    // Each CR value goes into all three average sums before the branches below, so
                    // the continue statements never skip adding it.
                    thirdCumulative += firstValue;
                    fourthCumulative += firstValue;
                    fifthCumulative += firstValue;

                    firstValues.Add(firstValue);

                    // The first subtraction removes index 0, which is the seeded 0. As a result,
                    // the first CR value at index firstPeriod-1 covers firstPeriod-1 distances,
                    // and later values cover firstPeriod.
                    firstCumulative -= highPriceDistances[i - firstPeriod + 1];
                    secondCumulative -= lowPriceDistances[i - firstPeriod + 1];

                    #region others CR
                    // second CR
                    if (i < firstPeriod + secondPeriod - 2)
                    {
                        firstMAs.Add(-1);
                        secondMAs.Add(-1);
                        thirdMAs.Add(-1);

                        continue;
                    }
                    else
                    {
                        // The first average appears at index firstPeriod+secondPeriod-2. With
                        // periods 26 and 10, CR begins at 25 and this average at 34, covering CR
                        // indexes 25 to 34.
                        firstMAs.Add(thirdCumulative / secondPeriod);
                        thirdCumulative -= firstValues[i - secondPeriod + 1];

                        #region third CR
                        if (i < firstPeriod + thirdPeriod - 2)
                        {
                            secondMAs.Add(-1);
                            thirdMAs.Add(-1);

                            continue;
                        }
                        else
                        {
                            // The same scheme applies to the third period: the sum was filled from
                            // index firstPeriod-1 and now drops its oldest CR value.
                            secondMAs.Add(fourthCumulative / thirdPeriod);
                            fourthCumulative -= firstValues[i - thirdPeriod + 1];

                            #region fouth CR
                            if (i < firstPeriod + fourthPeriod - 2)
                            {
                                thirdMAs.Add(-1);
                            }
                            else
                            {
                                thirdMAs.Add(fifthCumulative / fourthPeriod);
                                fifthCumulative -= firstValues[i - fourthPeriod + 1];
                            }
                            #endregion
                        }
                        #endregion
                    }
                    #endregion
                }
                #endregion
            }

            // The order is the raw CR, then the averages for the second, third and fourth periods.
            List<decimal>[] result = new List<decimal>[] { firstValues, firstMAs, secondMAs, thirdMAs };
            return result;
        }
        #endregion

        #region//Method

        /// <summary>
        /// 刷新视图
        /// </summary>
        public override void Refresh()
        {
            // The visible panels' ranges are recomputed first so that DrawKLineChart draws against
            // current data.
            SetVisiblePanelMaxAndMin();
            DrawKLineChart();
            Focus();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Each new handle gets its own Graphics, which is kept for drawing outside OnPaint.
            _graphics = CreateGraphics();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // When the handle is only being recreated, just the Graphics is freed, because
            // OnHandleCreated will make a new one. The pens and brushes must survive for the new
            // handle.
            if (RecreatingHandle)
                _graphics.Dispose();
            else
                disPoseAllR();
        }

        /// <summary>
        /// Releases the cached Graphics, the field pens and brushes, the tip background brush and
        /// every trend-line pen. After this call the chart can no longer draw with them.
        /// </summary>
        private void disPoseAllR()
        {
            if (_graphics != null)
            {
                _graphics.Dispose();
            }
            if (pen != null)
            {
                pen.Dispose();
            }
            if (pen1 != null)
            {
                pen1.Dispose();
            }
            if (solidBrush3 != null)
            {
                solidBrush3.Dispose();
            }
            if (solidBrush4 != null)
            {
                solidBrush4.Dispose();
            }
            if (solidBrush5 != null)
            {
                solidBrush5.Dispose();
            }
            if (solidBrush11 != null)
            {
                solidBrush11.Dispose();
            }
            if (solidBrush6 != null)
            {
                solidBrush6.Dispose();
            }
            if (solidBrush7 != null)
            {
                solidBrush7.Dispose();
            }
            if (solidBrush8 != null)
            {
                solidBrush8.Dispose();
            }
            if (solidBrush9 != null)
            {
                solidBrush9.Dispose();
            }
            if (solidBrush10 != null)
            {
                solidBrush10.Dispose();
            }
            
            if (solidBrush12 != null)
            {
                solidBrush12.Dispose();
            }
            if (solidBrush13 != null)
            {
                solidBrush13.Dispose();
            }
            if (solidBrush14 != null)
            {
                solidBrush14.Dispose();
            }
            if (solidBrush15 != null)
            {
                solidBrush15.Dispose();
            }

            if (solidBrush41 != null)
            {
                solidBrush41.Dispose();
            }

            if (pen2 != null)
            {
                pen2.Dispose();
            }
            if (pen3 != null)
            {
                pen3.Dispose();
            }
            if (pen4 != null)
            {
                pen4.Dispose();
            }
            if (penMenuBorderInner != null)
            {
                penMenuBorderInner.Dispose();
            }
            if (penMenuBorderOuter != null)
            {
                penMenuBorderOuter.Dispose();
            }
            if (tipBackgroundBrush != null)
            {
                tipBackgroundBrush.Dispose();
            }

            // The trend-line pens belong to series in the chart panels, so each panel's series
            // list is walked, skipping null entries.
            if (chartPanels != null && chartPanels.Values != null && chartPanels.Values.Count > 0)
            {
                
                foreach (ChartPanel chartPanel in chartPanels.Values)
                {
                    if (chartPanel != null && chartPanel.TrendLineSeriesList != null && chartPanel.TrendLineSeriesList.Count > 0)
                    {
                        foreach (TrendLineSeries trendLineSeries in chartPanel.TrendLineSeriesList)
                        {
                            if (trendLineSeries != null && trendLineSeries.LinePen != null)
                            {
                                trendLineSeries.LinePen.Dispose();  
                            }
                             
                        }
                    }
                }
            }

        }
        #endregion

        #region//Event hanle

        #region//Form event
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawKLineChart();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A zero width or height would give zero-sized panels, so layout and drawing are
            // skipped.
            if (Size.Width == 0 || Size.Height == 0)
                return;
            // Under Mono a window Graphics keeps the clip of the size it was made at, so the
            // chart draws through one made again for the new size.
            if (IsHandleCreated)
                _graphics = CreateGraphics();

            int tempYPosition = 0;
            // Panels are stacked from the top in dictionary order, each taking VerticalPercent of
            // the height. For example, a height of 600 at 55 percent gives a 330-pixel panel at y
            // 0, and the next panel starts at 330.
            foreach (ChartPanel chartPanel in chartPanels.Values)
            {
                chartPanel.RectPanel = new Rectangle(new Point(0, tempYPosition), new Size(Width, Convert.ToInt32(chartPanel.VerticalPercent * Height / 100)));
                tempYPosition = tempYPosition + Convert.ToInt32(chartPanel.VerticalPercent * Height / 100);
            }

            // The visible record range depends on the new width, the price scale depends on that
            // range, and drawing needs both, so these calls must stay in this order.
            InitFirstAndLastRecordIndex();
            SetVisiblePanelMaxAndMin();
            DrawKLineChart();

            // 如果分笔窗口没有显示，则重新计算高度
            GlobalData.quoteHeight = Height;
            GlobalData.quoteWeight = Width;
            // The new size is published to GlobalData before the dependent windows are resized, so
            // that they can read it.
            if (GlobalData.isShowFenBi)
            { 
                // 当大小发生改变的时候让分笔伸缩
                GlobalData.FenBiChangeSize();
            }

            if (GlobalData.isShowInfoForm)
            {
                GlobalData.InfoChangeSize();
            }
        }
        #endregion
        #endregion
    }
}
