/*
 * Lays out stacked chart panels inside a Windows Forms container, attaches series to them by panel
 * name, and converts between data values and pixel positions in each panel's work space or history
 * work space. Setting StockCode records the code type; InitStockInfo then loads the market's
 * session start, end and break times, which GetTotalMinuterCapacity and CurrentMinuterToDateTime
 * use to map minute indexes to clock times, so InitStockInfo must succeed before either runs.
 * chartPanels and aidedChartPanels hold the same panels, keyed by name and in insertion order, and
 * the first panel added supplies the shared left space and widths. CalculateSpaceScale, getZuoBiao
 * and getZuoBiaoSpace choose axis marks and their pixel spacing.
 */
namespace Alnonex.Framework.Quote.ChartElement
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System;
    using Alnonex.Framework.Communication;
    using Alnonex.Framework.Quote.StockInfo;
    using AddIns_Global_View;

    /// <summary>
    /// Provide an interface which is used for the creation of quote chart.
    /// </summary>
    public partial class QuoteChart : ContainerControl
    {
        /// <summary>
        /// Initialize the quote chart with the first stock code.
        /// </summary>
        public QuoteChart()
        {
            // Assigning through the property rather than the field runs the setter, so the code
            // type is looked up and preStockCode is seeded with this first code.
            StockCode = GlobalData.GetFirstStockID();
        }
  
        /// <summary>
        /// Gets or Sets the H5.
        /// </summary>
        [Browsable(false)]
        public IH5Adapter H5
        {
            get
            {
                return h5;
            }
            set
            {
                h5 = value;
            }
        }

        /// <summary>
        /// Gets or sets the used stock code.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        public string StockCode
        {
            get
            {
                return stockCode;
            }
            set
            {
                // Only the code type is derived here; name, market, session times and capacity are
                // filled in later by InitStockInfo.
                stockCode = value;
                correspondingStockCodeInfo.CodeType = StockConstInfo.GetCodeType(value);
                // preStockCode is seeded only while it is still empty, so afterwards it changes
                // only in InitStockInfo and keeps the last code that passed the existence check,
                // which InitStockInfo falls back to when a new code is unknown.
                if (string.Empty == preStockCode)
                    preStockCode = value;
            }
        }

        /// <summary>
        /// Get the collection of trade volumes.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<decimal> TradeVolumes
        {
            get
            {
                // Returns the chart's own list instance, so changes made by callers change the
                // chart's data.
                return tradeVolumes;
            }
        }

        /// <summary>
        /// Gets or Sets all the ChartPanels of the StockChart
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Dictionary<string, ChartPanel> ChartPanels
        {
            get
            {
                return chartPanels;
            }
            set
            {
                // Replacing the dictionary does not touch aidedChartPanels, so LeftSpace,
                // WorkSpaceWidth and HistoryWorkSpaceWidth keep reading the first panel of the
                // earlier list.
                chartPanels = value;
            }
        }

        /// <summary>
        /// Get the left space.
        /// </summary>
        protected int LeftSpace
        {
            get
            {
                // The first panel ever added decides the left space for the whole chart; with no
                // panels the value is 0.
                if (aidedChartPanels.Count > 0)
                    return aidedChartPanels[0].LeftSpace;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Get the width of work space without right space.
        /// </summary>
        protected int WorkSpaceWidth
        {
            get
            {
                // Uses the first panel's work space, which excludes the right space; 0 when no
                // panel has been added.
                if (aidedChartPanels.Count == 0)
                    return 0;
                else
                    return aidedChartPanels[0].WorkSpace.Width;
            }
        }

        /// <summary>
        /// Get the width of history work space.
        /// </summary>
        protected int HistoryWorkSpaceWidth
        {
            get
            {
                if (aidedChartPanels.Count == 0)
                    return 0;
                else
                    return aidedChartPanels[0].HistoryWorkSpace.Width;
            }
        }

        /// <summary>
        /// Get the annotation closing rectangle of left annotation.
        /// </summary>
        protected Rectangle AnnotationClosingRectangle
        {
            get
            {
                // With no panels an empty rectangle at the origin is returned.
                Rectangle rect = new Rectangle();
                if (aidedChartPanels.Count == 0)
                    return rect;
                // The height of a single space in the annotation font sets the size of a square
                // placed flush against the left edge of the first panel's work space and aligned
                // with the panel's top; for a measured height of 14 the square is 14 by 14 at
                // (WorkSpace.Left - 14, RectPanel.Top).
                SizeF theSize = this.CreateGraphics().MeasureString(" ", annotationFont);
                rect = new Rectangle(new Point(Convert.ToInt32(aidedChartPanels[0].WorkSpace.Left - theSize.Height), aidedChartPanels[0].RectPanel.Top), new Size(Convert.ToInt32(theSize.Height), Convert.ToInt32(theSize.Height)));
                return rect;
            }
        }

        /// <summary>
        /// Get the stock's info corresponding to this stock chart.
        /// </summary>
        internal StockCodeInfo CorrespondingStockCodeInfo
        {
            get
            {
                return correspondingStockCodeInfo;
            }
            set 
            {
                correspondingStockCodeInfo = value;
            }
        }

        /// <summary>
        /// Gets or Sets the totalMinuterCapacity.
        /// </summary>
        internal int TotalMinuterCapacity
        {
            get
            {
                return totalMinuterCapacity;
            }
            set
            {
                totalMinuterCapacity = value;
            }
        }

        /// <summary>
        /// Init the break time and get the totalMinuterCapacity.
        /// </summary>
        /// <returns></returns>
        private int GetTotalMinuterCapacity()
        {
            // Reads the session start and end loaded by InitStockInfo; before that the pair holds
            // no array and this indexing fails.
            DateTime start = startAndEndTime.Value[0];

            DateTime end = startAndEndTime.Value[1];

            // Only the Hours and Minutes parts of the span are used, so the day part of the span
            // is dropped; 9:30 to 15:00 gives 5 * 60 + 30 = 330.
            int totalMinute = end.Subtract(start).Hours * 60 + end.Subtract(start).Minutes;

            foreach (var item in breakTimes)
            {
                int interval = item.Value.Subtract(item.Key).Hours * 60 + item.Value.Subtract(item.Key).Minutes;
                // Only breaks of 30 minutes or more are subtracted; shorter pauses still count as
                // trading minutes. With a single break from 11:30 to 13:00 the interval is 90, so
                // 330 becomes 240.
                if (interval >= 30)
                    totalMinute -= interval;
            }

            return totalMinute;
        }

        /// <summary>
        /// Calculate space scale.
        /// </summary>
        /// <param name="startingValue"></param>
        /// <param name="endingValue"></param>
        /// <param name="N"></param>
        /// <param name="sMin"></param>
        /// <param name="step"></param>
        /// <param name="m_fTick"></param>
        protected void CalculateSpaceScale(decimal startingValue, decimal endingValue, int N, ref decimal sMin, ref decimal step, decimal m_fTick)
        {
            ////////////////////////////////////////////////////////////////////
            // int bSmall    -可选择的空间分割数,为fMagList数组的元素个数
            // int fMagList  -空间分割数组,表示在1到10的倍数序列里可重大压缩范围的数
            // int nMag      -一级标尺的密度或每级差
            ////////////////////////////////////////////////////////////////////

            int[] fMagList = { 10, 12, 15, 16, 20, 25, 30, 40, 50, 60, 75, 80, 100, 120, 150 };
            // Finds a step and a lowest mark sMin so that N - 1 steps starting at sMin cover the
            // whole value range, the step being an entry of fMagList scaled by a power of ten and,
            // when m_fTick is not zero, rounded down to a multiple of it.
            int bSmall = fMagList.Length;
            int i;
            int nMag, nRadix;
            decimal fMag, fDelta, fMax;
            int iIndex, nCount;
            decimal fTemp;

            // Ensures startingValue is the smaller bound before any sizing.
            if (startingValue > endingValue)
            {
                fTemp = startingValue;
                startingValue = endingValue;
                endingValue = fTemp;
            }
            // A zero-width range is widened so an interval size can be computed: 0 becomes 0 to 1,
            // 50 becomes 50 to 55.
            if (startingValue == endingValue)
                endingValue = startingValue == 0 ? 1 : startingValue + Math.Abs(startingValue) / 10;

            // these conditions assure that zero tick is never used and (T-t)/(zero tick) will always be defined
            if (endingValue <= 0.0m)
                {
                // A range lying wholly at or below zero is mirrored into positive values and
                // flagged with i = 1, so the search runs on positive numbers and the result is
                // mirrored back just before the return.
                i = 1;
                fTemp = startingValue;
                startingValue = -endingValue;
                endingValue = -fTemp;
                }
            else
                i = 0;
            if (N < 2) 
                N = 2; // shouldn't happen, but anyway...
            // nCount is the number of intervals tried in the current pass; it starts at N - 1 and
            // doubles after each failed pass.
            nCount = N - 1;                                 // number of intervals, minus 1 because zero is included
            // Up to three passes are made, with N - 1, 2(N - 1) and 4(N - 1) intervals, each
            // allowing smaller steps.
            for (iIndex = 0; iIndex < 3; iIndex++)			// Make a coarse pass and a fine pass.
            {
                // Example: range 10 to 20 with N = 5 gives nCount 4 and fMag 2.5.
                fMag = (endingValue - startingValue) / (decimal)nCount;               // magnitude that we would need per interval
                fDelta = fMag;                        

                // normalize the difference - set the exponent to 0 by division by powers of 10
                for (nMag = 0; fDelta < 10; nMag--, fDelta *= 10) ;           // negative factors
                for (; fDelta > 100; nMag++, fDelta /= 10) ;                  // positive factors

                nRadix = 0;

                // Picks the first list entry not smaller than the normalized size; for 25 that is
                // the entry 25, and since fDelta never exceeds 100 the index always stays inside
                // the list.
                for (; nRadix < bSmall && fDelta > fMagList[nRadix]; nRadix++)  // The first radix is at least 10
                { };

                do
                {
                    // For the example the step is 25 * 10^-1 = 2.5.
                    step = fMagList[nRadix] * Convert.ToDecimal(Math.Pow(10, nMag));		// The real magnitude of the intervals

                    if (m_fTick != 0)
                    {
                        // Rounding down to the tick can give zero when the tick is larger than the
                        // candidate step.
                        step = Math.Floor(step / m_fTick) * m_fTick;	// modify step size for futues - must be round to tick size
                    }

                    // A zero step skips to the next, larger list entry; continue in a do-while
                    // goes straight to the loop test.
                    if (step == 0)                                  // step size can't be zero
                    {   nRadix++; continue;  }

                    // sMin is the largest multiple of step not above the lower bound; for the
                    // example floor(10 / 2.5) * 2.5 = 10.
                    sMin = Math.Floor(startingValue / step) * step;                   // calc minimum value

                    // fMax = 10 + 4 * 2.5 = 20, which covers the upper bound 20, so the example
                    // returns here.
                    fMax = sMin + nCount * step;                            // calc maximum value with N intervals
                    if(endingValue <= fMax)
                    {
                        // Undoes the mirroring: the positive range sMin to fMax corresponds to
                        // -fMax to -sMin, so -fMax becomes the lowest mark.
                        if (i == 1)
                            sMin = - fMax;
                        // The integer ratio nCount / (N - 1) is 1, 2 or 4 by pass, so the step is
                        // widened again to span the range with the N - 1 intervals requested; in
                        // the example it stays 2.5.
                        step *= (decimal)(nCount / (N - 1));
                        return;
                    }
                    // The candidate did not cover the range, so the next larger multiplier is
                    // tried.
                    nRadix++;
                }
                while (nRadix < bSmall);
                // If no pass fits, the method returns with sMin and step holding the last
                // candidate tried, without the final widening or mirroring.
                nCount *= 2;                                    // make a finer search (with more intervals)
            }
        }

        /// <summary>
        /// Get all the grid info by the positionY, if positionY is between two successive PanelRect, return string.empty.
        /// </summary>
        /// <param name="positionY"></param>
        /// <returns></returns>
        protected string GetChartPanelName(int positionY)
        {
            // An empty name is returned when no panel contains the position; the comparisons are
            // strict, so a y lying exactly on a panel's top or bottom edge matches no panel.
            string panelName = string.Empty;
            // Panels are checked in the dictionary's enumeration order and the first match wins.
            foreach (ChartPanel panel in chartPanels.Values)
            {
                if (positionY > panel.RectPanel.Top && positionY < panel.RectPanel.Bottom)
                {
                    panelName = panel.PanelName;
                    break;
                }
            }
            return panelName;
        }

        /// <summary>
        /// Convert the specific coordinate value to panel value.
        /// </summary>
        /// <param name="yValue"></param>
        /// <returns></returns>
        protected float CoordinateValueToPanelValue(ChartPanel targetChartPanel, decimal yValue)
        {
            // Maps a value linearly so YMaxValue lands on the work space top and YMinValue on its
            // bottom. Example: YMax 20, YMin 10, height 200, top 30, value 15 gives (20 - 15) / 10
            // * 200 + 30 = 130.
            decimal panelValue = 0;
            // The decimal.MinValue and decimal.MaxValue sentinels, such as the placeholders
            // written by AddSimpleMovingAverageTrendLine, are placed at the work space top instead
            // of being scaled.
            if (yValue == decimal.MinValue || yValue == decimal.MaxValue)
            {
                panelValue = targetChartPanel.WorkSpace.Top;
            }
            else
            {
                // Guards the division; a flat range draws at the vertical middle, computed with
                // integer halving, so a height of 201 gives top + 100.
                if (targetChartPanel.YMaxValue != targetChartPanel.YMinValue)
                    panelValue = (targetChartPanel.YMaxValue - yValue) / (targetChartPanel.YMaxValue - targetChartPanel.YMinValue) * targetChartPanel.WorkSpace.Height + targetChartPanel.WorkSpace.Top;
                else
                    panelValue = targetChartPanel.WorkSpace.Height / 2 + targetChartPanel.WorkSpace.Top;
            }

            return Convert.ToSingle(panelValue);
        }

        /// <summary>
        /// Convert the specific coordinate value to history panel value.
        /// </summary>
        /// <param name="yValue"></param>
        /// <returns></returns>
        protected float HistoryCoordinateValueToPanelValue(ChartPanel targetChartPanel, decimal yValue)
        {
            // Same mapping as CoordinateValueToPanelValue but against the history work space of
            // the panel.
            decimal panelValue = 0;
            if (yValue == decimal.MinValue || yValue == decimal.MaxValue)
            {
                panelValue = targetChartPanel.HistoryWorkSpace.Top;
            }
            else
            {
                if (targetChartPanel.YMaxValue != targetChartPanel.YMinValue)
                    panelValue = (targetChartPanel.YMaxValue - yValue) / (targetChartPanel.YMaxValue - targetChartPanel.YMinValue) * targetChartPanel.HistoryWorkSpace.Height + targetChartPanel.HistoryWorkSpace.Top;
                else
                    panelValue = targetChartPanel.HistoryWorkSpace.Height / 2 + targetChartPanel.HistoryWorkSpace.Top;
            }
            
            return Convert.ToSingle(panelValue);
        }

        /// <summary>
        /// Convert the specific log coordinate value to panel value.
        /// </summary>
        /// <param name="yValue"></param>
        /// <returns></returns>
        protected float LogCoordinateValueToPanelValue(ChartPanel targetChartPanel, decimal yValue)
        {
            // Log10 scale: YMaxValue maps to the top, YMinValue to the bottom. Example: YMax 100,
            // YMin 1, value 10 gives (2 - 1) / (2 - 0) = 0.5, the middle of the work space.
            decimal panelValue = 0;
            // Values must be positive; Log10 of zero or a negative number yields infinity or NaN,
            // and Convert.ToDecimal throws on those. Unlike the linear mapping, there is no
            // sentinel check here.
            if (targetChartPanel.YMaxValue != targetChartPanel.YMinValue)
                panelValue = Convert.ToDecimal((Math.Log10(Convert.ToDouble(targetChartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(yValue))) / (Math.Log10(Convert.ToDouble(targetChartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(targetChartPanel.YMinValue)))) * targetChartPanel.WorkSpace.Height + targetChartPanel.WorkSpace.Top;
            else
                panelValue = 0;

            return Convert.ToSingle(panelValue);
        }

        /// <summary>
        /// Convert the specific log coordinate value to history panel value.
        /// </summary>
        /// <param name="yValue"></param>
        /// <returns></returns>
        protected float HistoryLogCoordinateValueToPanelValue(ChartPanel targetChartPanel, decimal yValue)
        {
            // Same log mapping as LogCoordinateValueToPanelValue but against the history work
            // space.
            decimal panelValue = 0;
            if (targetChartPanel.YMaxValue != targetChartPanel.YMinValue)
                panelValue = Convert.ToDecimal((Math.Log10(Convert.ToDouble(targetChartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(yValue))) / (Math.Log10(Convert.ToDouble(targetChartPanel.YMaxValue)) - Math.Log10(Convert.ToDouble(targetChartPanel.YMinValue)))) * targetChartPanel.HistoryWorkSpace.Height + targetChartPanel.HistoryWorkSpace.Top;
            else
                panelValue = 0;

            return Convert.ToSingle(panelValue);
        }

        /// <summary>
        /// Convert the specific panel value to coordinate value.
        /// </summary>
        /// <param name="panelValue"></param>
        /// <returns></returns>
        protected decimal PanelValueToCoordinateValue(float panelValue)
        {
            // Inverse of CoordinateValueToPanelValue; returns 0 when the pixel lies in no panel's
            // work space, whose top and bottom both count as inside.
            decimal yValue = 0;

            // There is no break, so when several panels contain the pixel the last one in
            // enumeration order decides the result.
            foreach (var panel in chartPanels.Values)
            {
                if (panelValue < panel.WorkSpace.Top || panelValue > panel.WorkSpace.Bottom)
                    continue;

                // A panel whose YMaxValue is decimal.MinValue or whose YMinValue is
                // decimal.MaxValue yields 0 instead of a scaled value.
                if (panel.YMaxValue == decimal.MinValue || panel.YMinValue == decimal.MaxValue)
                    yValue = 0;
                else
                {
                    // Example: YMax 20, YMin 10, height 200 gives 0.05 per pixel; pixel 130 with
                    // top 30 gives 20 - 100 * 0.05 = 15.
                    decimal delta = (panel.YMaxValue - panel.YMinValue) / (decimal)panel.WorkSpace.Height;

                    yValue = panel.YMaxValue - Convert.ToDecimal(panelValue - panel.WorkSpace.Top) * delta;
                }          
            }

            return yValue;
        }

        /// <summary>
        /// Convert the specific history panel value to coordinate value.
        /// </summary>
        /// <param name="panelValue"></param>
        /// <returns></returns>
        protected decimal HistoryPanelValueToCoordinateValue(float panelValue)
        {
            // Inverse of HistoryCoordinateValueToPanelValue, with the same last-match behaviour
            // and sentinel check, against the history work space.
            decimal yValue = 0;

            foreach (var panel in chartPanels.Values)
            {
                if (panelValue < panel.HistoryWorkSpace.Top || panelValue > panel.HistoryWorkSpace.Bottom)
                    continue;

                if (panel.YMaxValue == decimal.MinValue || panel.YMinValue == decimal.MaxValue)
                    yValue = 0;
                else
                {
                    decimal delta = (panel.YMaxValue - panel.YMinValue) / (decimal)panel.HistoryWorkSpace.Height;

                    yValue = panel.YMaxValue - Convert.ToDecimal(panelValue - panel.HistoryWorkSpace.Top) * delta;
                }
            }

            return yValue;
        }

        /// <summary>
        /// Convert the specific panel value to log coordinate value.
        /// </summary>
        /// <param name="panelValue"></param>
        /// <returns></returns>
        protected decimal PanelValueToLogCoordinateValue(float panelValue)
        {
            // Inverse of LogCoordinateValueToPanelValue; the first panel containing the pixel
            // decides and the loop stops there.
            decimal yValue = 0;

            foreach (var panel in chartPanels.Values)
            {
                if (panelValue < panel.WorkSpace.Top || panelValue > panel.WorkSpace.Bottom)
                    continue;

                // Interpolates in log10 space from YMaxValue down; with YMax 100, YMin 1 and the
                // pixel at the middle the log is 1, giving 10. No guard for equal or non-positive
                // bounds exists here.
                double panelLog10 = Math.Log10(Convert.ToDouble(panel.YMaxValue)) - (Convert.ToDouble(panelValue) - panel.WorkSpace.Top) / panel.WorkSpace.Height * (Math.Log10(Convert.ToDouble(panel.YMaxValue)) - Math.Log10(Convert.ToDouble(panel.YMinValue)));

                yValue = Convert.ToDecimal(Math.Pow(10, panelLog10));

                break;
            }

            return yValue;
        }

        /// <summary>
        /// Convert the specific panel value to history log coordinate value.
        /// </summary>
        /// <param name="panelValue"></param>
        /// <returns></returns>
        protected decimal HistoryPanelValueToLogCoordinateValue(float panelValue)
        {
            // History counterpart of PanelValueToLogCoordinateValue, using the history work space.
            decimal yValue = 0;

            foreach (var panel in chartPanels.Values)
            {
                if (panelValue < panel.HistoryWorkSpace.Top || panelValue > panel.HistoryWorkSpace.Bottom)
                    continue;

                double panelLog10 = Math.Log10(Convert.ToDouble(panel.YMaxValue)) - (Convert.ToDouble(panelValue) - panel.HistoryWorkSpace.Top) / panel.HistoryWorkSpace.Height * (Math.Log10(Convert.ToDouble(panel.YMaxValue)) - Math.Log10(Convert.ToDouble(panel.YMinValue)));

                yValue = Convert.ToDecimal(Math.Pow(10, panelLog10));

                break;
            }

            return yValue;
        }

        /// <summary>
        /// Get the panel value which is corresponded to the specific coordinate value.
        /// </summary>
        /// <param name="sourceValue"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        /// <param name="targetChartPanel"></param>
        /// <returns></returns>
        protected decimal ConvertedValueAtNewPanel(decimal sourceValue, decimal maxValue, decimal minValue, ChartPanel targetChartPanel)
        {
            // Rescales a value from the range minValue to maxValue onto the target panel's Y range
            // so minValue maps to YMinValue and maxValue to YMaxValue. Example: source range 0 to
            // 100 and target 10 to 20 turn 50 into 50 * 10 / 100 + 1000 / 100 = 15.
            decimal convertedValue = 0;
            // A zero-width source range cannot be rescaled and returns -10.
            if (maxValue == minValue)
                convertedValue = -10;
            else
            {
                // This is the offset that the straight line through both end points has at a
                // source value of zero.
                decimal minBoundValueAtOriginalLine = (maxValue * targetChartPanel.YMinValue - minValue * targetChartPanel.YMaxValue) / (maxValue - minValue);
                convertedValue = sourceValue * (targetChartPanel.YMaxValue - targetChartPanel.YMinValue) / (maxValue - minValue) + minBoundValueAtOriginalLine;
            }

            return convertedValue;
        }

        /// <summary>
        /// Get the coordinates of cross curve.
        /// </summary>
        /// <returns></returns>
        protected KeyValuePair<Point, bool> GetCrossCurvePoint()
        {
            try
            {
                // Returns the mouse position in client coordinates together with whether it lies
                // inside a panel's work space.
                bool isWorkSpace = false;
                // Panels are checked in enumeration order and the first panel that matches either
                // test decides the flag.
                foreach (ChartPanel panel in chartPanels.Values)
                {
                    //不显示菜单上的十字线
                    if (panel.RectPanel.Contains(this.PointToClient(MousePosition)) && panel.PanelName == "IndicatorMenu")
                    {
                        isWorkSpace = false;
                        break;
                    }
                    
                    //显示WorkSapce内的十字线
                    if (panel.WorkSpace.Contains(this.PointToClient(MousePosition)))
                    {
                        isWorkSpace = true;
                        break;
                    }
                }

                // The pointer position is read again here, so it can differ from the one tested
                // inside the loop.
                return new KeyValuePair<Point, bool>(this.PointToClient(MousePosition), isWorkSpace);
            }
            catch
            {
                // Any exception during the checks yields the current pointer position with the
                // flag false.
                return new KeyValuePair<Point, bool>(this.PointToClient(MousePosition), false);
            }
        }

        /// <summary>
        /// Get the coordinates of cross curve.
        /// </summary>
        /// <returns></returns>
        protected KeyValuePair<Point, bool> HistoryGetCrossCurvePoint()
        {
            // Same test as GetCrossCurvePoint but against the history work space, and without the
            // exception handler.
            bool isWorkSpace = false;
            foreach (ChartPanel panel in chartPanels.Values)
            {
                //不显示菜单上的十字线
                if (panel.RectPanel.Contains(this.PointToClient(MousePosition)) && panel.PanelName == "IndicatorMenu")
                {
                    isWorkSpace = false;
                    break;
                }

                //显示WorkSapce内的十字线
                if (panel.HistoryWorkSpace.Contains(this.PointToClient(MousePosition)))
                {
                    isWorkSpace = true;
                    break;
                }
            }

            return new KeyValuePair<Point, bool>(this.PointToClient(MousePosition), isWorkSpace);
        }

        /// <summary>
        /// Convert the specific current minuter to current DateTime,minutes record the time elapsed from trading day start.
        /// </summary>
        /// <param name="_currentMinuter"></param>
        /// <returns></returns>
        protected DateTime CurrentMinuterToDateTime(int _currentMinuter)
        {
            //trdeday不为当前时间
            DateTime nextTradingTime = new DateTime(currentTradingTime.Year, currentTradingTime.Month, currentTradingTime.Day, startAndEndTime.Value[0].Hour, startAndEndTime.Value[0].Minute, 0);

            // Collects alternating lengths in minutes: trading before each break, the break
            // itself, and finally the trading after the last break. It needs at least one break
            // loaded by InitStockInfo.
            List<int> unBreakElpasedMinutes = new List<int>();
            DateTime preBreakEndingTime = startAndEndTime.Value[0];
			TimeSpan broke;
			int elpasedMinute;
			List<int> combinations;

            for (int i = 0; i < breakTimes.Count; i++)
            {
                // Only Hours and Minutes of each span are used, as in GetTotalMinuterCapacity.
                int startMinute = breakTimes[i].Key.Subtract(preBreakEndingTime).Hours * 60 + breakTimes[i].Key.Subtract(preBreakEndingTime).Minutes;

                int endMinute = breakTimes[i].Value.Subtract(breakTimes[i].Key).Hours * 60 + breakTimes[i].Value.Subtract(breakTimes[i].Key).Minutes;

                //上午开始加1
                if (i == 0)
                    unBreakElpasedMinutes.Add(startMinute + 1);
                else
                    unBreakElpasedMinutes.Add(startMinute);

                unBreakElpasedMinutes.Add(endMinute);

                preBreakEndingTime = breakTimes[i].Value;
            }
            // The closing segment runs from the end of the last break to the session end.
            broke = startAndEndTime.Value[1].Subtract(breakTimes[breakTimes.Count - 1].Value);

            unBreakElpasedMinutes.Add(broke.Hours * 60 + broke.Minutes);

            // combinations ends up holding, for every break longer than 30 minutes, the cumulative
            // trading minutes before it followed by its length, and lastly the cumulative total.
            // Shorter breaks are merged into the trading time around them.
            elpasedMinute = 0;
            combinations = new List<int>();
            for (int i = 0; i < unBreakElpasedMinutes.Count; i++)
            {
                if (i % 2 != 0 && unBreakElpasedMinutes[i] > 30)
                {
                    if (combinations.Count == 0)
                    {
                        combinations.Add(elpasedMinute);
                    }
                    else
                    {
                        // The cumulative total before the previous long break sits two entries
                        // back, so it is added to the minutes gathered since that break.
                        combinations.Add(elpasedMinute + combinations[combinations.Count - 2]);
                    }

                    combinations.Add(unBreakElpasedMinutes[i]);

                    elpasedMinute = 0;
                    continue;
                }

                elpasedMinute += unBreakElpasedMinutes[i];

                if (i == unBreakElpasedMinutes.Count - 1)
                    combinations.Add(elpasedMinute + combinations[combinations.Count - 2]);
            }

            // Example: session 9:30 to 15:00 with a break 11:30 to 13:00 gives lengths [121, 90,
            // 120] and combinations [121, 90, 241]. Minute 60 becomes 10:30, minute 120 becomes
            // 11:30, minute 121 becomes 11:31 + 90 = 13:01, and minute 150 becomes 9:30 + 150 + 90
            // = 13:30.
            for (int j = 0; j < combinations.Count - 2; j += 2)
            {
                if (j == 0 && _currentMinuter < combinations[j])
                {
                    nextTradingTime = nextTradingTime.AddMinutes(_currentMinuter);
                    break;
                }
                else if (_currentMinuter == combinations[j])
                {
                    nextTradingTime = nextTradingTime.AddMinutes(_currentMinuter);
                    // Adds the length of each long break up to and including the one just reached;
                    // odd positions hold break lengths.
                    for (int p = 0; p < j + 2; p++)
                    {
                        if (p % 2 == 1) nextTradingTime = nextTradingTime.AddMinutes(combinations[p]);
                    }
                    break;
                }
                else if (_currentMinuter < combinations[j + 2] || j == combinations.Count - 3)
                {
                    nextTradingTime = nextTradingTime.AddMinutes(_currentMinuter);
                    for (int p = 0; p < j + 2; p++)
                    {
                        if (p % 2 == 1) nextTradingTime = nextTradingTime.AddMinutes(combinations[p]);
                    }
                    break;
                }
            }

            return nextTradingTime;
        }

        /// <summary>
        /// Init the corresponding stock's information.
        /// </summary>
        protected void InitStockInfo()
        {
            // An unknown code sets the flag and restores the previous valid code in the field
            // directly, bypassing the setter, and no session data is reloaded.
            if (!StockConstInfo.IsExist(stockCode))
            {
                isWrongStockCode = true;
                stockCode = preStockCode;
            }
            else
            {
                isWrongStockCode = false;
                preStockCode = stockCode;
                correspondingStockCodeInfo.StockID = stockCode;
                correspondingStockCodeInfo.StockName = StockConstInfo.GetStockName(stockCode);
                correspondingStockCodeInfo.CodeType = StockConstInfo.GetCodeType(stockCode);
                correspondingStockCodeInfo.MarketType = StockConstInfo.GetMarketType(stockCode);
                correspondingStockCodeInfo.Exchange = StockConstInfo.GetExchange(correspondingStockCodeInfo.MarketType);
                // Break times and session start and end must be loaded before the capacity is
                // computed on the next lines, because GetTotalMinuterCapacity reads both.
                breakTimes = StockConstInfo.GetBreakTime(correspondingStockCodeInfo.MarketType);
                intervalMinuterCapacity = StockConstInfo.GetIntervalCapacity(correspondingStockCodeInfo.MarketType);
                startAndEndTime = StockConstInfo.GetStartAndEndTime(correspondingStockCodeInfo.MarketType);
                totalMinuterCapacity = GetTotalMinuterCapacity();
            }
        }      

        /// <summary>
        /// Add a ChartPanel.
        /// </summary>
        /// <param name="panelName"></param>
        /// <param name="verticalPercent"></param>
        /// <param name="titleHeight"></param>
        /// <param name="topAnnotationHeight"></param>
        /// <param name="bottomAnnotationHeight"></param>
        /// <param name="xAxisTipHeight"></param>
        /// <param name="isShowGrid"></param>
        /// <param name="hasLeftSpace"></param>
        /// <param name="hasRightSpace"></param>
        /// <returns></returns>
        internal ChartPanel AddChartPanel(string panelName, double verticalPercent, int titleHeight, int topAnnotationHeight, int bottomAnnotationHeight, int xAxisTipHeight, bool isShowGrid, bool hasLeftSpace, bool hasRightSpace)
        {
            // Panels are stacked top to bottom at full control width; each height is its
            // percentage of the control's current height. Example: height 600 with existing panels
            // at 60 and 20 percent puts a new 20 percent panel at y = 360 + 120 = 480 with height
            // 120.
            int y = 0;
            int x = 0;
            int height = 0;
            ChartPanel chartPanel = new ChartPanel();
            chartPanel.PanelName = panelName;
            chartPanel.VerticalPercent = verticalPercent;
            chartPanel.TitleHeight = titleHeight;
            chartPanel.TopAnnotationHeight = topAnnotationHeight;
            chartPanel.XAxisTipHeight = xAxisTipHeight;
            chartPanel.BottomAnnotationHeight = bottomAnnotationHeight;
            chartPanel.IsShowGrid = isShowGrid;
            chartPanel.HasLeftSpace = hasLeftSpace;
            chartPanel.HasRightSpace = hasRightSpace;
            // PanelID is the panel's position in insertion order, starting at 0.
            chartPanel.PanelID = chartPanels.Count;

            foreach (var panel in chartPanels.Values)
            {
                // Each existing height is recalculated from the current control height and rounded
                // separately, so stored rectangles of earlier panels can differ from this sum
                // after a resize.
                y += Convert.ToInt32(panel.VerticalPercent * this.Height / 100.0f);
            }
            height = Convert.ToInt32(verticalPercent * this.Height / 100.0f);

            chartPanel.RectPanel = new Rectangle(x, y, this.Width, height);
            // A duplicate name makes Dictionary.Add throw before the panel reaches
            // aidedChartPanels, so both collections stay the same.
            chartPanels.Add(panelName, chartPanel);
            aidedChartPanels.Add(chartPanel);

            return chartPanel;
        }    

        /// <summary>
        /// Add a CandleStickSeries object.
        /// </summary>
        /// <param name="sourceKLines"></param>
        /// <param name="chartPanelName"></param>
        /// <param name="candleStickName"></param>
        /// <param name="stockCodeInfo"></param>
        /// <returns></returns>
        internal CandleStickSeries AddCandleStickSeries(List<Kline> sourceKLines, string chartPanelName, string candleStickName, StockCodeInfo stockCodeInfo)
        {
            // Returns null when no panel has that name.
            if (!chartPanels.ContainsKey(chartPanelName))
                return null;
            // The passed info supplies only the code and name given to the series.
            CandleStickSeries myCandleStick = chartPanels[chartPanelName].AddCandleStickSeries(sourceKLines, candleStickName, false, stockCodeInfo.StockID, stockCodeInfo.StockName);
            // The series is linked to the chart's own stock info, not the passed one, and only
            // when a series came back and the chart's info already has a StockID.
            if (null != myCandleStick && null != correspondingStockCodeInfo.StockID)
            {
                myCandleStick.RelatedStockCodeInfo = correspondingStockCodeInfo;
            }
            return myCandleStick;
        }

        /// <summary>
        /// Add a CandleStickSeries object.
        /// </summary>
        /// <param name="sourceKLines"></param>
        /// <param name="chartPanelName"></param>
        /// <param name="candleStickName"></param>
        /// <param name="stockCode"></param>
        /// <param name="stockName"></param>
        /// <returns></returns>
        internal CandleStickSeries AddCandleStickSeries(List<Kline> sourceKLines, string chartPanelName, string candleStickName, string stockCode, string stockName)
        {
            if (!chartPanels.ContainsKey(chartPanelName))
                return null;
            // Same as the other overload but takes the code and name directly and always links the
            // chart's stock info to the result.
            CandleStickSeries myCandleStick = chartPanels[chartPanelName].AddCandleStickSeries(sourceKLines, candleStickName, false, stockCode, stockName);
            myCandleStick.RelatedStockCodeInfo = correspondingStockCodeInfo;
            return myCandleStick;
        }

        /// <summary>
        /// Add a ColumnSeries object.
        /// </summary>
        /// <param name="chartPanelName"></param>
        /// <param name="columnSeriesName"></param>
        /// <param name="yValues"></param>
        /// <returns></returns>
        internal ColumnSeries AddColumnSeries(string chartPanelName, string columnSeriesName, List<decimal> yValues, List<ulong> xValues)
        {
            if (!chartPanels.ContainsKey(chartPanelName))
                return null;
            // This overload draws rectangles, passing true for the rectangle flag.
            ColumnSeries theColumnseries = chartPanels[chartPanelName].AddColumnSeries(columnSeriesName, yValues, xValues, true);
            theColumnseries.RelatedStockCodeInfo = correspondingStockCodeInfo;
            return theColumnseries;
        }

        /// <summary>
        /// Add a ColumnSeries object.
        /// </summary>
        /// <param name="chartPanelName"></param>
        /// <param name="columnSeriesName"></param>
        /// <param name="yValues"></param>
        /// <param name="isRectangle"></param>
        /// <returns></returns>
        internal ColumnSeries AddColumnSeries(string chartPanelName, string columnSeriesName, List<decimal> yValues, List<ulong> xValues, bool isRectangle)
        {
            if (!chartPanels.ContainsKey(chartPanelName))
                return null;
            // Like the overload above, but the caller chooses the rectangle flag.
            ColumnSeries theColumnseries = chartPanels[chartPanelName].AddColumnSeries(columnSeriesName, yValues, xValues, isRectangle);
            theColumnseries.RelatedStockCodeInfo = correspondingStockCodeInfo;
            return theColumnseries;
        }


        /// <summary>
        /// Add a ColumnSeries object.
        /// </summary>
        /// <param name="chartPanelName"></param>
        /// <param name="columnSeriesName"></param>
        /// <param name="yValues"></param>
        /// <returns></returns>
        internal ColumnSeries AddColumnSeries(string chartPanelName, string columnSeriesName, List<decimal> yValues)
        {
            if (!chartPanels.ContainsKey(chartPanelName))
                return null;
            // Without x values this overload passes false for the rectangle flag.
            ColumnSeries theColumnseries = chartPanels[chartPanelName].AddColumnSeries(columnSeriesName, yValues, false);
            theColumnseries.RelatedStockCodeInfo = correspondingStockCodeInfo;
            return theColumnseries;
        }

        /// <summary>
        /// Add a ColumnSeries object.
        /// </summary>
        /// <param name="chartPanelName"></param>
        /// <param name="columnSeriesName"></param>
        /// <param name="yValues"></param>
        /// <param name="isRectangle"></param>
        /// <returns></returns>
        internal ColumnSeries AddColumnSeries(string chartPanelName, string columnSeriesName, List<decimal> yValues, bool isRectangle)
        {
            if (!chartPanels.ContainsKey(chartPanelName))
                return null;
            ColumnSeries theColumnseries = chartPanels[chartPanelName].AddColumnSeries(columnSeriesName, yValues, isRectangle);
            theColumnseries.RelatedStockCodeInfo = correspondingStockCodeInfo;
            return theColumnseries;
        }

        /// <summary>
        /// Add a TrendLineSeries object.
        /// </summary>
        /// <param name="chartPanelName"></param>
        /// <param name="trendLineName"></param>
        /// <param name="yValues"></param>
        /// <param name="colorPen"></param>
        /// <returns></returns>
        internal TrendLineSeries AddTrendLineSeries(string chartPanelName, string trendLineName, List<decimal> yValues, Pen colorPen)
        {
            if (!chartPanels.ContainsKey(chartPanelName))
                return null;
            // Adds a line of the given values to the named panel and links it to the chart's stock
            // info; returns null for an unknown panel.
            TrendLineSeries stockTrendLineseries = chartPanels[chartPanelName].AddTrendLineSeries(trendLineName, yValues, colorPen);
            stockTrendLineseries.RelatedStockCodeInfo = correspondingStockCodeInfo;
            return stockTrendLineseries;
        }

        /// <summary>
        /// Add a TrendLineSeries object.
        /// </summary>
        /// <param name="chartPanelName"></param>
        /// <param name="trendLineName"></param>
        /// <param name="yValues"></param>
        /// <param name="colorPen"></param>
        /// <returns></returns>
        internal TrendLineSeries AddTrendLineSeries(string chartPanelName, string trendLineName, List<decimal> yValues, List<ulong> xValues, Pen colorPen)
        {
            if (!chartPanels.ContainsKey(chartPanelName))
                return null;
            // Same as the overload above but with explicit x values for the points.
            TrendLineSeries stockTrendLineseries = chartPanels[chartPanelName].AddTrendLineSeries(trendLineName, yValues, xValues, colorPen);
            stockTrendLineseries.RelatedStockCodeInfo = correspondingStockCodeInfo;
            return stockTrendLineseries;
        }

        /// <summary>
        /// Add a Simple Moving Average of yValues TrendLineSeries object.
        /// </summary>
        /// <param name="chartPanelName"></param>
        /// <param name="trendLineName"></param>
        /// <param name="yValues"></param>
        /// <param name="colorPen"></param>
        /// <param name="period"></param>
        /// <returns></returns>
        internal TrendLineSeries AddSimpleMovingAverageTrendLine(string chartPanelName, string trendLineName, List<decimal> yValues, Pen colorPen, int period)
        {
            // Returns null for an unknown panel or for missing or empty values.
            if (!chartPanels.ContainsKey(chartPanelName) || yValues == null || yValues.Count == 0)
                return null;
            decimal totalValue = 0;
            List<decimal> simpleMovingAverageValues = new List<decimal>();
            TrendLineSeries stockTrendLineseries;

            // Running-sum average: each value is added, and once a full window exists the oldest
            // value in it is subtracted after the average is stored. Example: period 3 and values
            // [1, 2, 3, 4] give [MinValue, MinValue, 2, 3].
            for (int i = 0; i < yValues.Count; i++)
            {
                totalValue += yValues[i];

                if (i < period - 1)
                {
                    // decimal.MinValue marks points that have no full window yet, which the
                    // coordinate mapping places at the work space top.
                    simpleMovingAverageValues.Add(decimal.MinValue);
                    continue;
                }

                simpleMovingAverageValues.Add(totalValue / period);

                totalValue -= yValues[i - period + 1];
            }

            // The x values come from the chart's shared times list, and unlike the other Add
            // methods this series is not linked to the chart's stock info.
            stockTrendLineseries = chartPanels[chartPanelName].AddTrendLineSeries(trendLineName, simpleMovingAverageValues, times, colorPen);

            return stockTrendLineseries;
        }

        /// <summary>
        /// Indicate that want use anther thread to control this control.
        /// </summary>
        /// <param name="simpleQuote"></param>
        protected delegate void ControlInvoke(SimpleQuoteData simpleQuote);

        /// <summary>
        /// Indicate that want use anther thread to control this control.
        /// </summary>
        /// <param name="stockCodeSimpleQuote"></param>
        protected delegate void SubControlInvoke(KeyValuePair<string, SimpleQuoteData> stockCodeSimpleQuote);


        /// <summary>
        /// 获取合理的坐标值
        /// </summary>
        /// <param name="max">soucre max</param>
        /// <param name="min">source min</param>
        /// <returns>theoretical coordinates</returns>
        protected List<decimal> getZuoBiao(decimal max, decimal min)
        {
            // Splits the range into four equal bands and returns the three inner marks plus max;
            // min itself is not in the list.
            decimal height = (max - min) / 4;
            decimal startMark = 0;
            bool includeZero = false;
            int multiple = 0;
            // Only a range strictly crossing zero is shifted; when min or max is exactly 0, plain
            // quarter marks are used.
            if ((max > 0 && min < 0) || (max < 0 && min > 0))
            {
                decimal maxAbs = Decimal.MaxValue;
                includeZero = true;
                // Finds which of the three inner quarter marks lies closest to zero; multiple
                // records its position and startMark its value.
                for (int i = 1; i < 4; i++)
                {
                    decimal temp = Math.Abs(min + i * height);
                    if (maxAbs > temp)
                    {
                        maxAbs = temp;
                        startMark = min + i * height;
                        multiple = i;
                    }
                }
            }

            decimal lable1 = 0;
            decimal lable2 = 0;
            decimal lable3 = 0;
            decimal lable4 = 0;
            if (includeZero)
            {
                // Example: max 100, min -20 gives quarters 10, 40, 70, so multiple is 1 and the
                // labels are 0, 33.33, 66.67, 100.
                if (multiple == 1)
                {
                    lable1 = min + height - startMark;
                    lable2 = min + height - startMark + max / 3;
                    lable3 = min + height - startMark + max / 3 * 2;
                    lable4 = max;

                }
                else if (multiple == 2)
                {
                    // Example: max 40, min -40 gives quarters -20, 0, 20, so multiple is 2 and the
                    // labels are -20, 0, 20, 40.
                    lable1 = min + 2 * height - startMark - max / 2;
                    lable2 = min + 2 * height - startMark;
                    lable3 = min + 2 * height - startMark + max / 2;
                    lable4 = max;
                }
                else if (multiple == 3)
                {
                    // Example: max 20, min -100 gives quarters -70, -40, -10, so multiple is 3 and
                    // the labels are -40, -20, 0, 20.
                    lable1 = min + 3 * height - startMark - 2 * max;
                    lable2 = min + 3 * height - startMark - max;
                    lable3 = min + 3 * height - startMark;
                    lable4 = max;
                }
            }
            else
            {
                // With startMark still 0 these are the plain quarter marks; max 20 and min 10 give
                // 12.5, 15, 17.5, 20.
                lable1 = min + height - startMark;
                lable2 = min + 2 * height - startMark;
                lable3 = min + 3 * height - startMark;
                lable4 = max;
            }


            List<decimal> finalList = new List<decimal>();
            finalList.Add(lable1);
            finalList.Add(lable2);
            finalList.Add(lable3);
            finalList.Add(lable4);

            return finalList;
        }

        /// <summary>
        /// Turns the four labels from getZuoBiao into pixel gaps for a drawing height; needs at
        /// least four labels and max different from min, otherwise the decimal division throws.
        /// </summary>
        protected List<decimal> getZuoBiaoSpace(decimal max, decimal min, decimal height, List<decimal> list)
        {
            // Each gap between neighbouring labels is scaled by height / (max - min); with max 20,
            // min 10, height 200 and labels 12.5, 15, 17.5, 20 every gap is 50.
            decimal heightLeft = (list[3] - list[2]) * height / (max - min);
            decimal heightCenter = (list[2] - list[1]) * height / (max - min);
            decimal heightRight = (list[1] - list[0]) * height / (max - min);

            // The remainder is the span from min up to the first label, 200 - 150 = 50 in the
            // example.
            decimal heightTop = height - heightRight - heightCenter - heightLeft;

            List<decimal> finalList = new List<decimal>();
            // The list is ordered from the bottom band up: remainder first, then the gaps between
            // labels 0-1, 1-2 and 2-3.
            finalList.Add(heightTop);
            finalList.Add(heightRight);
            finalList.Add(heightCenter);
            finalList.Add(heightLeft);

            return finalList;
        }
    }
}
