/*
 * Computes indicator series from a list of k-line bars in one forward pass per method. Most
 * methods keep running window sums: each adds the newest bar, is used, and then drops the oldest
 * one. Each method returns an array of lists whose entries line up index for index with the input
 * bars, so the caller can draw bar i against value i. In most output lists, bars without enough
 * history hold decimal.MinValue, which marks "no value" rather than a real number. The methods
 * share no state and may be called in any order; all return null for a null or empty list, and
 * BOLL, VR and ARBR also return null for lists shorter than their window.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 历史走势图控件-k线图
    /// </summary>
    public partial class KLineChart : QuoteChart
    {
        #region  方法

        #region 获取布林线Boll
        /// <summary>
        /// 布林线Boll
        /// </summary>
        /// <param name="sourceKLines"></param>
        /// <param name="mPeriod"></param>
        /// <param name="nPeriod"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private List<decimal>[] CalculateBOLL(List<Communication.Kline> sourceKLines, int mPeriod, int nPeriod)
        {
            // The fixed windows of 3, 6, 12 and 24 closes put the first middle value at index 23,
            // so at least 24 bars are required and shorter lists give null. mPeriod is used as the
            // multiplier of the standard deviation and nPeriod as the number of middle values the
            // deviation covers.
            if (sourceKLines == null || sourceKLines.Count < 24)
            {
                return null;
            }

            // temp1 to temp4 are running sums of closes for windows of 3, 6, 12 and 24 bars; each
            // is added to before its average is taken and the oldest close is removed afterwards,
            // so at index i temp1/3 averages closes i-2..i.
            decimal temp1 = 0;
            decimal temp2 = 0;
            decimal temp3 = 0;
            decimal temp4 = 0;

            // temp5 is the running sum of the last nPeriod middle values, whose mean is the centre
            // the deviation is measured from.
            decimal temp5 = 0;

            // Only middles, uppers and lowers are returned; ds1 to ds5 are internal and use 0
            // instead of MinValue as their filler.
            List<decimal> middles = new List<decimal>();

            List<decimal> ds1 = new List<decimal>();
            List<decimal> ds2 = new List<decimal>();
            List<decimal> ds3 = new List<decimal>();
            List<decimal> ds4 = new List<decimal>();
            List<decimal> ds5 = new List<decimal>();

            List<decimal> uppers = new List<decimal>();
            List<decimal> lowers = new List<decimal>();

            List<Communication.Kline> kLines = sourceKLines;
            for (int i = 0; i < kLines.Count; i++)
            {
                // Before index 2 no window is full, so closes are only summed into all four
                // windows. Example: at i = 2 temp1 holds closes 0, 1 and 2, ds1[2] is their mean
                // and close 0 is then subtracted.
                if (i < 2)
                {
                    temp1 += kLines[i].ClosePrice;
                    temp2 += kLines[i].ClosePrice;
                    temp3 += kLines[i].ClosePrice;
                    temp4 += kLines[i].ClosePrice;

                    ds1.Add( 0);
                    ds2.Add(0);
                    ds3.Add(0);
                    ds4.Add(0);
                    ds5.Add(0);

                    middles.Add(decimal.MinValue);
                    uppers.Add(decimal.MinValue);
                    lowers.Add(decimal.MinValue);
                }
                else if (i < 5)
                {
                    // From index 2 the 3-bar average exists; the 6-bar window fills at index 5, so
                    // temp2 to temp4 only keep accumulating.
                    temp1 += kLines[i].ClosePrice;
                    ds1.Add(temp1 / 3);
                    temp1 -= kLines[i - 2].ClosePrice;
                    temp2 += kLines[i].ClosePrice;
                    temp3 += kLines[i].ClosePrice;
                    temp4 += kLines[i].ClosePrice;

                    middles.Add(decimal.MinValue);
                    ds2.Add(0);
                    ds3.Add(0);
                    ds4.Add(0);
                    ds5.Add(0);
                    uppers.Add(decimal.MinValue);
                    lowers.Add(decimal.MinValue);

                }
                else if (i < 11)
                {

                    // From index 5 the 6-bar average exists too, and temp2 now drops close i-5
                    // after each use.
                    temp1 += kLines[i].ClosePrice;
                    ds1.Add(temp1 / 3);
                    temp1 -= kLines[i - 2].ClosePrice;
                    temp2 += kLines[i].ClosePrice;
                    ds2.Add(temp2 / 6);
                    temp2 -= kLines[i - 5].ClosePrice;
                    temp3 += kLines[i].ClosePrice;
                    temp4 += kLines[i].ClosePrice;

                    ds5.Add(0);

                    middles.Add(decimal.MinValue);
                    ds3.Add(0);
                    ds4.Add(0);
                    uppers.Add(decimal.MinValue);
                    lowers.Add(decimal.MinValue);
                }
                else if (i < 23)
                {
                    // From index 11 the 12-bar average also exists; only the 24-bar window is
                    // still filling.
                    temp1 += kLines[i].ClosePrice;
                    ds1.Add(temp1 / 3);
                    temp1 -= kLines[i - 2].ClosePrice;
                    temp2 += kLines[i].ClosePrice;
                    ds2.Add(temp2 / 6);
                    temp2 -= kLines[i - 5].ClosePrice;
                    temp3 += kLines[i].ClosePrice;
                    ds3.Add(temp3 / 12);
                    temp3 -= kLines[i - 11].ClosePrice;
                    temp4 += kLines[i].ClosePrice;

                    ds5.Add(0);

                    middles.Add(decimal.MinValue);
                    ds4.Add(0);
                    uppers.Add(decimal.MinValue);
                    lowers.Add(decimal.MinValue);
                }
                else
                {
                    // From index 23 all four windows are full, so every dsN[i] is a real average
                    // and the middle line can be formed.
                    temp1 += kLines[i].ClosePrice;
                    ds1.Add(temp1 / 3);
                    temp1 -= kLines[i - 2].ClosePrice;
                    temp2 += kLines[i].ClosePrice;
                    ds2.Add(temp2 / 6);
                    temp2 -= kLines[i - 5].ClosePrice;
                    temp3 += kLines[i].ClosePrice;
                    ds3.Add(temp3 / 12);
                    temp3 -= kLines[i - 11].ClosePrice;
                    temp4 += kLines[i].ClosePrice;

                    ds4.Add(temp4 / 24);
                    temp4 -= kLines[i - 23].ClosePrice;

                    // The middle is the plain mean of the four moving averages; ds1[i] to ds4[i]
                    // match bar i because every list receives exactly one entry per bar.
                    middles.Add((ds1[i] + ds2[i] + ds3[i] + ds4[i]) / 4);

                    // The first middle is at index 23, so temp5 first holds nPeriod middles at
                    // index 22 + nPeriod. Example: nPeriod = 20 gives the first band at index 42,
                    // averaging middles 23..42.
                    if (i < 22 + nPeriod)
                    {
                        temp5 += middles[i];

                        ds5.Add(0);
                        uppers.Add(decimal.MinValue);
                        lowers.Add(decimal.MinValue);
                    }
                    else
                    {
                        temp5 += middles[i];

                        ds5.Add(temp5 / nPeriod);

                        // temp6 sums the squared distances of the last nPeriod middles from their
                        // mean ds5[i]; dividing by nPeriod and taking the root gives the
                        // population standard deviation. The square and root go through double, so
                        // the bands carry double rather than decimal precision.
                        decimal temp6 = 0;
                        for (int j = i; j > i - nPeriod; j--)
                        {
                            temp6 += Convert.ToDecimal(Math.Pow(Convert.ToDouble((middles[j] - ds5[i])), 2));
                        }

                        decimal md = Convert.ToDecimal(Math.Sqrt(Convert.ToDouble(temp6 / nPeriod)));

                        // Example: middle 10.00, md 0.50 and mPeriod 2 give an upper band of 11.00
                        // and a lower band of 9.00.
                        uppers.Add(middles[i] + (mPeriod * md));
                        lowers.Add(middles[i] - (mPeriod * md));

                        // The oldest middle leaves temp5 only after it was used in the deviation
                        // loop above.
                        temp5 -= middles[i - nPeriod + 1];

                    }
                }
            }

            // Callers read index 0 as the middle line, 1 as the upper band and 2 as the lower
            // band.
            List<decimal>[] decisionData = {middles, uppers, lowers};
            return decisionData;
        }
        #endregion


        #region DMA平行线差
        /// <summary>
        /// DMA平行线差
        /// </summary>
        /// <param name="sourceKLines"></param>
        /// <param name="shortPeriod"></param>
        /// <param name="longPeriod"></param>
        /// <param name="period"></param>
        /// <remarks></remarks>
        private List<decimal>[] CalculateDMA(List<Communication.Kline> sourceKLines, int shortPeriod, int longPeriod, int period)
        {
            // Only a null or empty list returns null; shorter lists give all-MinValue outputs.
            // shortPeriod is expected not to exceed longPeriod: temp2 is fed in both branches, and
            // if the short window were longer, the long sum would hold more than longPeriod closes
            // when it is first divided.
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            // temp1 and temp2 are running sums of closes over the short and long windows, and
            // temp3 is the running sum of the short-minus-long differences over period bars.
            decimal temp1 = 0;
            decimal temp2 = 0;
            decimal temp3 = 0;

            // startBlancePos is the first index with a long average, and so the first index with a
            // difference value.
            int startBlancePos = longPeriod - 1;

            List<decimal> singleShortBalances = new List<decimal>();
            List<decimal> singleLongBalances = new List<decimal>();
            List<decimal> sigleDistance = new List<decimal>();
            List<decimal> distances = new List<decimal>();

            List<Communication.Kline> kLines = sourceKLines;
            for (int i = 0; i < sourceKLines.Count; i++)
            {
                // Until the short window is full, both sums only accumulate and all three per-bar
                // lists get MinValue.
                if (i < shortPeriod - 1)
                {
                    temp1 += kLines[i].ClosePrice;
                    temp2 += kLines[i].ClosePrice;

                    singleShortBalances.Add(decimal.MinValue);
                    singleLongBalances.Add(decimal.MinValue);
                    sigleDistance.Add(decimal.MinValue);
                }
                else
                {
                    temp1 += kLines[i].ClosePrice;
                    singleShortBalances.Add(temp1 / shortPeriod);
                    temp1 -= kLines[i - shortPeriod + 1].ClosePrice;

                    // Past the short window but before the long one, only the short average is
                    // real and the difference stays MinValue.
                    if (i < longPeriod - 1)
                    {
                        temp2 += kLines[i].ClosePrice;
                        singleLongBalances.Add(decimal.MinValue);

                        sigleDistance.Add(decimal.MinValue);
                    }
                    else
                    {
                        temp2 += kLines[i].ClosePrice;
                        singleLongBalances.Add(temp2 / longPeriod);
                        temp2 -= kLines[i - longPeriod + 1].ClosePrice;

                        // The difference is the short average minus the long average at the same
                        // bar.
                        sigleDistance.Add(singleShortBalances[i] - singleLongBalances[i]);

                    }
                }

                // Checking for MinValue keeps placeholders out of temp3, so the averaging of
                // differences starts counting only at startBlancePos.
                if (decimal.MinValue == sigleDistance[i])
                {
                    distances.Add(decimal.MinValue);
                }
                else
                {
                    // temp3 gathers period differences starting at longPeriod - 1, so the first
                    // average appears at longPeriod + period - 2. Example: longPeriod 50 and
                    // period 10 give the first difference at 49 and the first average at 58,
                    // covering differences 49..58.
                    if ((startBlancePos + period - 1) > i)
                    {
                        temp3 += sigleDistance[i];
                        distances.Add(decimal.MinValue);
                    }
                    else
                    {
                        temp3 += sigleDistance[i];
                        distances.Add(temp3 / period);
                        temp3 -= sigleDistance[i - period + 1];

                    }

                }

            }
            // Index 0 holds the per-bar difference and index 1 holds its period-bar average.
            List<decimal>[] decisionData = {sigleDistance, distances};

            return decisionData;

        }

        #endregion

        #region 顺势DMI
        /// <summary>
        /// DMI顺势  
        /// </summary>
        /// <returns></returns>        
        private List<decimal>[] CalculateDMI(List<Communication.Kline> sourceKLines, int longPeriod, int shortPeriod)
        {
            // longPeriod sets the window of the true range and directional sums, and shortPeriod
            // sets the window for averaging the values in adxs.
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            decimal temp1 = 0;
            decimal temp2 = 0;
            decimal temp3 = 0;
            decimal temp4 = 0;

            // trs, hds and lds hold the raw per-bar true range and up/down moves, while sTRs,
            // dmpDMs and dmmDMs hold their longPeriod averages. Index 0 has no previous bar, so it
            // is seeded with zeros and MinValue before the loop starts at 1.
            List<decimal> trs = new List<decimal>();
            List<decimal> sTRs = new List<decimal>();
            List<decimal> hds = new List<decimal>();
            List<decimal> lds = new List<decimal>();
            List<decimal> dmpDMs = new List<decimal>();
            List<decimal> dmmDMs = new List<decimal>();
            List<decimal> pdi = new List<decimal>();
            List<decimal> mdi = new List<decimal>();
            List<decimal> adxs = new List<decimal>();
            List<decimal> adxrs = new List<decimal>();
            List<decimal> adxr1s = new List<decimal>();

            trs.Add(0);
            sTRs.Add(0);
            hds.Add(0);
            lds.Add(0);
            dmpDMs.Add(0);
            dmmDMs.Add(0);
            pdi.Add(decimal.MinValue);
            mdi.Add(decimal.MinValue);
            adxs.Add(0);
            adxrs.Add(decimal.MinValue);
            adxr1s.Add(decimal.MinValue);

            List<Communication.Kline> kLines = sourceKLines;
            for (int i = 1; i < kLines.Count; i++)
            {
                // The true range is the largest of the bar's own range and the distances from its
                // high and low to the previous close, so gaps between bars count. Example:
                // previous close 10, high 12 and low 11 give 1, 2 and 1, so tr = 2.
                decimal tr1 = Math.Abs(kLines[i].HighPrice - kLines[i].LowPrice);
                decimal tr2 = Math.Abs(kLines[i].HighPrice - kLines[i - 1].ClosePrice);
                decimal tr3 = Math.Abs(kLines[i].LowPrice - kLines[i - 1].ClosePrice);
                decimal tr = Math.Max(Math.Max(tr1, tr2), tr3);

                // hd is the rise in the high and ld the fall in the low versus the previous bar;
                // at most one of them is kept per bar, and neither is kept when they are equal or
                // not positive.
                decimal hd = kLines[i].HighPrice - kLines[i - 1].HighPrice;
                decimal ld = kLines[i - 1].LowPrice - kLines[i].LowPrice;
                trs.Add(tr);

                if (hd > 0 && hd > ld)
                {
                    hds.Add(hd);
                }
                else
                {
                    hds.Add(0);
                }

                if (ld > 0 && ld > hd)
                {
                    lds.Add(ld);
                }
                else
                {
                    lds.Add(0);
                }

                // The sums start at index 1, but the window of longPeriod entries at index
                // longPeriod - 1 also covers the seeded zero at index 0. Example: longPeriod 14
                // first averages trs[0..13] at i = 13 and then subtracts trs[0].
                if (i < longPeriod - 1)
                {
                    temp1 += tr;
                    sTRs.Add(decimal.MinValue);
                    temp2 += hds[i];
                    dmpDMs.Add(decimal.MinValue);
                    temp3 += lds[i];
                    dmmDMs.Add(decimal.MinValue);

                    pdi.Add(decimal.MinValue);
                    mdi.Add(decimal.MinValue);
                    adxs.Add(0);
                    adxrs.Add(decimal.MinValue);
                    adxr1s.Add(decimal.MinValue);
                }
                else
                {
                    temp1 += tr;
                    sTRs.Add(temp1 / longPeriod);
                    temp1 -= trs[i - longPeriod + 1];

                    temp2 += hds[i];
                    dmpDMs.Add(temp2 / longPeriod);
                    temp2 -= hds[i - longPeriod + 1];

                    temp3 += lds[i];
                    dmmDMs.Add(temp3 / longPeriod);
                    temp3 -= lds[i - longPeriod + 1];

                    // When the smoothed true range is zero, the previous directional values are carried
                    // forward to avoid dividing by zero. At the first computable bar the previous
                    // value is the MinValue sentinel, so the sentinel is carried.
                    if (0 == sTRs[i])
                    {
                        pdi.Add(pdi[i - 1]);
                        mdi.Add(mdi[i - 1]);
                    }
                    else
                    {
                        // The directional values are the averaged up or down moves expressed as a
                        // percentage of the averaged true range.
                        pdi.Add((dmpDMs[i] * 100) / sTRs[i]);
                        mdi.Add((dmmDMs[i] * 100) / sTRs[i]);
                    }

                    // While either directional value is the MinValue sentinel, 0 is stored, and
                    // that 0 is what enters temp4 if it falls inside the averaging window.
                    if (decimal.MinValue == mdi[i] || decimal.MinValue == pdi[i])
                    {
                        adxs.Add(0);
                    }
                    else
                    {
                        // The value is |pdi - mdi| as a percentage of their sum, and when both are
                        // zero the previous value is repeated. Example: pdi 30 and mdi 10 give 20
                        // * 100 / 40 = 50.
                        if (0 == mdi[i] + pdi[i])
                        {
                            adxs.Add(adxs[i - 1]);
                        }
                        else
                        {
                            adxs.Add((Math.Abs(pdi[i] - mdi[i]) * 100) / (mdi[i] + pdi[i]));
                        }

                    }

                    // The ADX average first appears at longPeriod+shortPeriod-2, averaging
                    // shortPeriod ADX values.
                    if (i < longPeriod + shortPeriod - 2)
                    {
                        temp4 += adxs[i];
                        adxrs.Add(decimal.MinValue);
                        adxr1s.Add(decimal.MinValue);
                    }
                    else
                    {
                        temp4 += adxs[i];
                        adxrs.Add(temp4 / shortPeriod);
                        temp4 -= adxs[i - shortPeriod + 1];

                        // adxr1 averages the current value with the one shortPeriod bars back. It
                        // therefore waits until that earlier value is also real, at
                        // longPeriod+2*shortPeriod-2.
                        if (i >= longPeriod + 2 * shortPeriod - 2)
                        {
                            adxr1s.Add((adxrs[i] + adxrs[i - shortPeriod]) / 2);
                        }
                        else
                        {
                            adxr1s.Add(decimal.MinValue);
                        }
                    }
                }
            }

            // Callers read the lists in this order: pdi, mdi, the shortPeriod average of adxs and
            // the two-point average.
            List<decimal>[] decisionData = {pdi, mdi, adxrs, adxr1s};

            return decisionData;
        }
        #endregion

        #region 获取乖离率BIAS
        /// <summary>
        /// 乖离率BIAS
        /// </summary>        
        /// <param name="shortPeriod"></param>
        /// <param name="middlePeriod"></param>
        /// <param name="longPeriod"></param>
        /// <returns></returns>
        private List<decimal>[] CalculateBIAS(List<Communication.Kline> sourceKLines, int shortPeriod, int middlePeriod, int longPeriod)
        {
            // Three deviations of the close from its own moving average are built as percentages
            // from three running sums. The nested checks assume shortPeriod ≤ middlePeriod ≤
            // longPeriod, because the middle and long sums are fed inside the shorter window's
            // branches and other orders would leave them holding the wrong number of closes.
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            decimal temp1 = 0;
            decimal temp2 = 0;
            decimal temp3 = 0;

            List<decimal> ds1 = new List<decimal>();
            List<decimal> ds2 = new List<decimal>();
            List<decimal> ds3 = new List<decimal>();

            List<Communication.Kline> kLines = sourceKLines;
            for (int i = 0; i < kLines.Count; i++)
            {
                if (i < shortPeriod - 1)
                {
                    temp1 += kLines[i].ClosePrice;
                    temp2 += kLines[i].ClosePrice;
                    temp3 += kLines[i].ClosePrice;

                    ds1.Add(decimal.MinValue);
                    ds2.Add(decimal.MinValue);
                    ds3.Add(decimal.MinValue);
                }
                else
                {
                    temp1 += kLines[i].ClosePrice;
                    // Example: shortPeriod 6, a short average of 10 and a last close of 10.5 give
                    // (10.5 - 10) / 10 * 100 = 5.
                    decimal m = temp1 / shortPeriod;
                    temp1 -= kLines[i - shortPeriod + 1].ClosePrice;

                    // A zero short average stores 0 instead of dividing.
                    if (0 == m)
                        ds1.Add(0);
                    else
                        ds1.Add(((kLines[i].ClosePrice - m) / m) * 100);

                    // Until the middle window is full, the middle and long sums keep accumulating
                    // and their outputs stay MinValue. Example: periods 6, 12 and 24 give the
                    // first values at indexes 5, 11 and 23.
                    if (i < middlePeriod - 1)
                    {
                        temp2 += kLines[i].ClosePrice;
                        temp3 += kLines[i].ClosePrice;

                        ds2.Add(decimal.MinValue);
                        ds3.Add(decimal.MinValue);
                    }
                    else
                    {
                        temp2 += kLines[i].ClosePrice;
                        decimal n = temp2 / middlePeriod;
                        temp2 -= kLines[i - middlePeriod + 1].ClosePrice;

                        if (0 == m)
                            ds2.Add(0);
                        else
                            ds2.Add(((kLines[i].ClosePrice - n) / n) * 100);

                        if (i < longPeriod - 1)
                        {
                            temp3 += kLines[i].ClosePrice;
                            ds3.Add(decimal.MinValue);
                        }
                        else
                        {
                            temp3 += kLines[i].ClosePrice;
                            decimal o = temp3 / longPeriod;
                            temp3 -= kLines[i - longPeriod + 1].ClosePrice;

                            if (0 == m)
                                ds3.Add(0);
                            else
                                ds3.Add(((kLines[i].ClosePrice - o) / o) * 100);
                        }
                    }
                }
            }

            // The output order follows the short, middle and long windows.
            List<decimal>[] decisionData = {ds1, ds2, ds3};

            return decisionData;
        }
        #endregion

        #region 获取大势型VR
        /// <summary>
        /// 大势型VR
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private List<decimal>[] CalculateVR(List<Communication.Kline> sourceKLines, int period, int aidPeriod1, int aidPeriod2)
        {
            // Volume is grouped into up, flat and down bars over a window of period bars, and
            // fewer bars than period return null. The two extra lists are constant lines of 100
            // and 200 for every bar.
            if (sourceKLines == null || sourceKLines.Count == 0 || sourceKLines.Count < period)
            { return null; }

            // temp1, temp2 and temp3 hold the window's total volume of up, flat and down bars.
            decimal temp1 = 0;
            decimal temp2 = 0;
            decimal temp3 = 0;

            List<decimal> vrs = new List<decimal>();
            List<decimal> hes = new List<decimal>();
            List<decimal> les = new List<decimal>();

            vrs.Add(decimal.MinValue);
            hes.Add(new decimal(100));
            les.Add(new decimal(200));

            List<Communication.Kline> kLines = sourceKLines;
            // Bar 0 has no previous close, so it is classified by its own open versus close; later
            // bars compare their close with the previous close.
            if (kLines[0].OpenPrice < kLines[0].ClosePrice)
                temp1 = temp1 + (decimal)kLines[0].TotalVolume;
            else if (kLines[0].OpenPrice == kLines[0].ClosePrice)
                temp2 = temp2 + (decimal)kLines[0].TotalVolume;
            else
                temp3 = temp3 + (decimal)kLines[0].TotalVolume;

            for (int i = 1; i < kLines.Count; i++)
            {

                if (kLines[i].ClosePrice > kLines[i - 1].ClosePrice)
                    temp1 = temp1 + (decimal)kLines[i].TotalVolume;
                else if (kLines[i].ClosePrice == kLines[i - 1].ClosePrice)
                    temp2 = temp2 + (decimal)kLines[i].TotalVolume;
                else
                    temp3 = temp3 + (decimal)kLines[i].TotalVolume;

                if (i < period - 1)
                {
                    vrs.Add(decimal.MinValue);
                }
                else
                {
                    // Flat volume counts half to each side, so the value is (up + flat/2) / (down
                    // + flat/2) * 100. Example: up 600, flat 200 and down 300 give 700 / 400 * 100
                    // = 175. A zero denominator repeats the previous entry, which is MinValue at
                    // the first computed bar.
                    if ((temp3 + 0.5m * temp2) != 0)
                    {
                        decimal m = (temp1 + 0.5m * temp2) / (temp3 + 0.5m * temp2);
                        vrs.Add(m * 100);
                    }
                    else
                        vrs.Add(vrs[vrs.Count - 1]);

                    // The bar leaving the window must be taken from the same group it was added
                    // to, so bar 0 is again classified by open versus close and any other bar by
                    // its close against the close before it. At i = period - 1 the sums cover bars
                    // 0..period - 1 before the oldest is dropped.
                    if (i - period + 1 == 0)
                    {
                        if (kLines[i - period + 1].OpenPrice < kLines[i - period + 1].ClosePrice)
                            temp1 = temp1 - (decimal)kLines[i - period + 1].TotalVolume;
                        else if (kLines[i - period + 1].OpenPrice == kLines[i - period + 1].ClosePrice)
                            temp2 = temp2 - (decimal)kLines[i - period + 1].TotalVolume;
                        else
                            temp3 = temp3 - (decimal)kLines[i - period + 1].TotalVolume;
                    }
                    else
                    {
                        if (kLines[i - period].ClosePrice < kLines[i - period + 1].ClosePrice)
                            temp1 = temp1 - (decimal)kLines[i - period + 1].TotalVolume;
                        else if (kLines[i - period].ClosePrice == kLines[i - period + 1].ClosePrice)
                            temp2 = temp2 - (decimal)kLines[i - period + 1].TotalVolume;
                        else
                            temp3 = temp3 - (decimal)kLines[i - period + 1].TotalVolume;
                    }
                }

                // The constant lists get one entry per bar so they stay aligned with vrs.
                hes.Add(new decimal(100));
                les.Add(new decimal(200));

            }

            List<decimal>[] decisionData = {vrs, hes, les};

            return decisionData;
        }
        #endregion

        #region 获取人气意愿线ARBR

        /// <summary>
        /// Computes two ratios over a window of period bars: ars compares high-minus-open with
        /// open-minus-low, and brs compares rises above the previous close with falls below it.
        /// Lists shorter than period return null, and hes and les are constant lines at 70 and 150.
        /// </summary>
        private List<decimal>[] CalculateARBR(List<Communication.Kline> sourceKLines, int period, int aidPeriod1, int aidPeriod2)
        {
            if (sourceKLines == null || sourceKLines.Count == 0 || sourceKLines.Count < period)
            {
                return null;
            }

            decimal temp1 = 0;
            decimal temp2 = 0;
            decimal temp3 = 0;
            decimal temp4 = 0;

            List<decimal> ars = new List<decimal>();
            List<decimal> brs = new List<decimal>();
            List<decimal> ahs = new List<decimal>();
            List<decimal> bhs = new List<decimal>();
            List<decimal> hs = new List<decimal>();
            List<decimal> ls = new List<decimal>();
            List<decimal> hes = new List<decimal>();
            List<decimal> les = new List<decimal>();

            ars.Add(decimal.MinValue);
            brs.Add(decimal.MinValue);

            ahs.Add(0);
            bhs.Add(0);

            hs.Add(sourceKLines[0].HighPrice - sourceKLines[0].OpenPrice);
            ls.Add(sourceKLines[0].OpenPrice - sourceKLines[0].LowPrice);

            hes.Add(70);
            les.Add(150);

            // Bar 0 has no previous close, so only its high-minus-open and open-minus-low enter
            // the sums, and its previous-close terms are seeded as 0.
            temp1 += sourceKLines[0].HighPrice - sourceKLines[0].OpenPrice;
            temp2 += sourceKLines[0].OpenPrice - sourceKLines[0].LowPrice;

            List<Communication.Kline> kLines = sourceKLines;
            for (int i = 1; i < kLines.Count; i++)
            {
                // sah first takes the part of the high above the previous close, or 0, and is then
                // reused for the part of the previous close above the low. Example: previous close
                // 10, high 11 and low 9.5 give 1 and 0.5.
                decimal sah = kLines[i].HighPrice > kLines[i - 1].ClosePrice ? (kLines[i].HighPrice - kLines[i - 1].ClosePrice) : 0;
                ahs.Add(sah);

                sah = kLines[i - 1].ClosePrice > kLines[i].LowPrice ? (kLines[i - 1].ClosePrice - kLines[i].LowPrice) : 0;
                bhs.Add(sah);

                hs.Add(kLines[i].HighPrice - kLines[i].OpenPrice);
                ls.Add(kLines[i].OpenPrice - kLines[i].LowPrice);

                temp3 += ahs[i];
                temp1 += hs[i];

                temp4 += bhs[i];
                temp2 += ls[i];

                if (i < period - 1)
                {
                    ars.Add(decimal.MinValue);
                    brs.Add(decimal.MinValue);
                }
                else
                {
                    // Example: window sums of 6 for high-minus-open and 4 for open-minus-low give
                    // 6 * 100 / 4 = 150. A zero denominator repeats the previous entry, which is
                    // MinValue at the first computed bar.
                    if (temp2 != 0)
                    {
                        ars.Add(temp1 * 100 / temp2);
                    }
                    else
                        ars.Add(ars[ars.Count - 1]);

                    if (temp4 != 0)
                    {
                        brs.Add(temp3 * 100 / temp4);
                    }
                    else
                        brs.Add(brs[brs.Count - 1]);

                    // All four sums drop the oldest bar only after both ratios were taken, so at
                    // index i the window covers bars i - period + 1 to i.
                    temp3 -= ahs[i - period + 1];
                    temp1 -= hs[i - period + 1];
                    temp4 -= bhs[i - period + 1];
                    temp2 -= ls[i - period + 1];
                }

                hes.Add(70);
                les.Add(150);

            }

            // Index order is ars, brs, then the two constant lines.
            List<decimal>[] decisionData = {ars, brs, hes, les};

            return decisionData;
        }
        #endregion

        #region 获取威廉指数WR
        /// <summary>
        /// 威廉指数
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private List<decimal>[] CalculateWR(List<Communication.Kline> sourceKLines, int period, int aidPeriod1, int aidPeriod2)
        {
            // Only a null or empty list returns null; shorter lists still get values, because
            // early bars use the highest high and lowest low seen so far.
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            decimal temp = 0;
            decimal maxPrice = sourceKLines[0].HighPrice;
            decimal minPrice = sourceKLines[0].LowPrice;

            List<decimal> wrs = new List<decimal>();
            List<decimal> hes = new List<decimal>();
            List<decimal> les = new List<decimal>();

            List<Communication.Kline> kLines = sourceKLines;
            for (int i = 0; i < kLines.Count; i++)
            {
                // Until a full window exists, maxPrice and minPrice grow over bars 0..i, so the
                // first period - 1 values use a shorter range.
                if (i < period - 1)
                {
                    if (maxPrice < kLines[i].HighPrice)
                    {
                        maxPrice = kLines[i].HighPrice;
                    }

                    if (minPrice > kLines[i].LowPrice)
                    {
                        minPrice = kLines[i].LowPrice;
                    }
                }
                else
                {
                    // From index period - 1 the extremes are rescanned over the last period bars,
                    // since they can fall back when an old extreme leaves the window.
                    maxPrice = kLines[i].HighPrice;
                    minPrice = kLines[i].LowPrice;

                    for (int j = i; j >= (i - period + 1); j--)
                    {
                        if (kLines[j].HighPrice > maxPrice) maxPrice = kLines[j].HighPrice;
                        if (kLines[j].LowPrice < minPrice) minPrice = kLines[j].LowPrice;
                    }
                }

                // A flat range would divide by zero, so the previous value is repeated, or 0 on
                // the first bar; this list never holds MinValue.
                if (maxPrice == minPrice)
                {
                    if (wrs.Count > 0) wrs.Add(wrs[wrs.Count - 1]);
                    else wrs.Add(0);
                }
                else
                {
                    // Example: highest 12, lowest 8 and close 11 give (12 - 11) / 4 * 100 = 25; a
                    // close at the high gives 0 and a close at the low gives 100.
                    temp = ((maxPrice - kLines[i].ClosePrice) / (maxPrice - minPrice)) * 100;

                    wrs.Add(temp);

                }

                // Constant lines at 20 and 80 get one entry per bar to stay aligned with wrs.
                hes.Add(20);
                les.Add(80);
            }

            List<decimal>[] decisionData = {wrs, hes, les};

            return decisionData;
        }

        #endregion

        #region TRIX
        /// <summary>
        /// Smooths the close three times with the same exponential factor from firstPeriod, takes
        /// the per-bar percentage change of the third smoothing and averages those changes over
        /// secondPeriod bars. All three smoothings start from the first close, so index 0 has no
        /// change value.
        /// </summary>
        private List<decimal>[] CalculateTRIX(List<Communication.Kline> sourceKLines, int firstPeriod, int secondPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }
            // Example: firstPeriod 12 gives para1 = 2/13 ≈ 0.1538 and para2 ≈ 0.8462, so each new
            // value weighs its input by 0.1538 and the previous smoothed value by 0.8462.
            decimal para1 = Convert.ToDecimal(2) / Convert.ToDecimal(firstPeriod + 1);
            decimal para2 = Convert.ToDecimal(1) - para1;

            decimal temp = 0;

            decimal ema1;
            decimal ema2;
            decimal ema3;

            List<decimal> ema1s = new List<decimal>();
            List<decimal> ema2s = new List<decimal>();
            List<decimal> ema3s = new List<decimal>();
            List<decimal> trixs = new List<decimal>();
            List<decimal> matrixs = new List<decimal>();

            ema1s.Add(sourceKLines[0].ClosePrice);
            ema2s.Add(sourceKLines[0].ClosePrice);
            ema3s.Add(sourceKLines[0].ClosePrice);

            trixs.Add(decimal.MinValue);
            matrixs.Add(decimal.MinValue);

            List<Communication.Kline> kLines = sourceKLines;
            for (int i = 1; i < kLines.Count; i++)
            {
                ema1 = para1 * kLines[i].ClosePrice + para2 * ema1s[i - 1];
                ema1s.Add(ema1);

                // Each smoothing feeds on the output of the previous one at the same bar, so the
                // order ema1, ema2, ema3 is required.
                ema2 = para1 * ema1 + para2 * ema2s[i - 1];
                ema2s.Add(ema2);

                ema3 = para1 * ema2 + para2 * ema3s[i - 1];
                ema3s.Add(ema3);

                // The change is ema3 against its value one bar earlier, as a percentage; a zero
                // earlier value gives 0.
                decimal trix = (ema3s[i - 1] == 0) ? 0 : (ema3 - ema3s[i - 1]) / ema3s[i - 1] * 100;
                trixs.Add(trix);

                // temp sums changes from index 1, so at index secondPeriod it holds exactly
                // secondPeriod values, which gives the first average before the oldest is removed.
                // Example: secondPeriod 9 averages changes 1..9 at index 9.
                if (i < secondPeriod)
                {
                    temp += trix;
                    matrixs.Add(decimal.MinValue);
                }
                else
                {
                    temp += trix;
                    matrixs.Add(temp / secondPeriod);

                    temp -= trixs[i - secondPeriod + 1];
                }

            }
            // Index 0 holds the per-bar change and index 1 its secondPeriod average.
            List<decimal>[] decisionData = {trixs, matrixs};

            return decisionData;
        }

        #endregion

        #region 区间震荡线DPO
        /// <summary>
        /// 区间震荡线
        /// </summary>
        /// <param name="sourceKLines"></param>
        /// <param name="firstPeriod"></param>
        /// <param name="secondPeriod"></param>
        /// <param name="thirdPeriod"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private List<decimal>[] CalculateDPO(List<Communication.Kline> sourceKLines, int firstPeriod, int secondPeriod, int thirdPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            // temp is the running sum of closes over firstPeriod bars, and temp2 the running sum
            // of DPO values over thirdPeriod bars.
            decimal temp = 0;
            decimal temp2 = 0;
            //[DPO(8,14,12)]
            //DPO:CLOSE-REF(MA(CLOSE,M1),M2+1),COLORSTICK;
            //MADPO:MA(DPO,M3),COLORYELLOW;

            List<decimal> scopes = new List<decimal>();
            List<decimal> firstMA = new List<decimal>();
            List<decimal> sDPO = new List<decimal>();
            List<decimal> secMA = new List<decimal>();

            List<Communication.Kline> kLines = sourceKLines;
            for (int i = 0; i < kLines.Count; i++)
            {
                // The close is added before the branch, so at i = firstPeriod - 1 temp already
                // holds a full window.
                temp += kLines[i].ClosePrice;

                if (i < firstPeriod - 1)
                {
                    // scopes uses 0 as filler, but those entries are never read, because the first
                    // DPO looks back exactly to index firstPeriod - 1.
                    scopes.Add(0);
                    sDPO.Add(decimal.MinValue);
                    secMA.Add(decimal.MinValue);
                }
                else
                {
                    scopes.Add(temp / firstPeriod);
                    temp -= kLines[i - firstPeriod + 1].ClosePrice;

                    // DPO needs the average from secondPeriod bars earlier to exist, which first
                    // happens at index firstPeriod + secondPeriod - 1.
                    if (i < firstPeriod + secondPeriod - 1)
                    {
                        sDPO.Add(decimal.MinValue);
                        secMA.Add(decimal.MinValue);
                    }
                    else
                    {
                        // Example: a close of 20 now and a firstPeriod average of 18.5 from
                        // secondPeriod bars earlier give 1.5.
                        decimal dpo = (kLines[i].ClosePrice - scopes[i - secondPeriod]);
                        temp2 += dpo;
                        sDPO.Add(dpo);

                        // temp2 collects DPO values from their first index, so thirdPeriod of them
                        // are present at firstPeriod + secondPeriod + thirdPeriod - 2. Example:
                        // periods (8, 14, 12) give the first DPO at 21 and the first average at
                        // 32.
                        if (i < firstPeriod + secondPeriod + thirdPeriod - 2)
                        {
                            secMA.Add(decimal.MinValue);
                        }
                        else
                        {
                            secMA.Add(temp2 / thirdPeriod);
                            temp2 -= sDPO[i - thirdPeriod + 1];
                        }
                    }
                }
            }

            // Index 0 holds the DPO values and index 1 their thirdPeriod average.
            List<decimal>[] decisionData = {sDPO, secMA};
            return decisionData;
        }

        #endregion

        #endregion


    }
}
