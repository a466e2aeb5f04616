/*
 * Computes a set of chart indicator series (DMI, BIAS, VR, ARBR, WR, TRIX, DPO, BBI, RSI, ROC,
 * MTM) from a list of K-line bars. Each method stands alone and shares no fields with the others.
 * Each method returns null for a null or empty list. VR and ARBR also return null when there are
 * fewer bars than the period. Otherwise a method returns an array of List<decimal> whose lists
 * each hold exactly one entry per input bar, so index i in any output lines up with bar i, and
 * decimal.MinValue fills the positions where a window is not yet full. Most methods keep running
 * window sums: add the current bar, emit the result, then subtract the bar that leaves the next
 * window.
 */
using System;
using System.Collections.Generic;
using Alnonex.Framework.Communication;
using System.Windows.Forms;
using Alnonex.Framework.Quote;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// k线图类
    /// </summary>
	public partial class NewKLineChart : QuoteChart
	{
        /// <summary>
        /// 计算DMI
        /// </summary>
        /// <param name="sourceKLines">原始数据</param>
        /// <param name="longPeriod">
        /// 首要设置参数。要考虑的时间段单位数，通常为14。
        /// 当前周期的DM与平均DM相差20%是考虑的有效变化。
        /// 例日线：先设为14日(14个数据)
        /// </param>
        /// <param name="shortPeriod">平滑移动平均线周期数，一般为6(2-14都可行)</param>
        /// <return>计算结果：{+DI,-DI,ADX，ADXR}</return>
        private List<decimal>[] CalculateDMI(List<Kline> sourceKLines, int longPeriod, int shortPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            // Running window sums. Each one is added to for bar i, divided for that bar's output,
            // then reduced by the oldest bar, so it already holds the first longPeriod - 1 values
            // of the next window.
            decimal curAllTR = 0;//TR总和
            decimal curAllPDM = 0;//+dm总和
            decimal curAllMDM = 0;//-dm总和
            decimal curAllDX = 0;

            List<decimal> allTR = new List<decimal>();//TR
            List<decimal> avgTR = new List<decimal>();
            List<decimal> pdi = new List<decimal>();
            List<decimal> pdm = new List<decimal>();
            List<decimal> mdi = new List<decimal>();
            List<decimal> mdm = new List<decimal>();
            List<decimal> pdiAll = new List<decimal>();
            List<decimal> mdiAll = new List<decimal>();
            List<decimal> DirectionalIndex = new List<decimal>();
            List<decimal> adx = new List<decimal>();
            List<decimal> adxr = new List<decimal>();
            // Bar 0 has no previous close. Its TR, DM and DX are seeded with 0 and its DI, ADX and
            // ADXR with the MinValue marker, and the loop then starts at bar 1 so every list index
            // matches the bar index.
            allTR.Add(0);
            avgTR.Add(0);
            pdm.Add(0);
            pdiAll.Add(0);
            mdm.Add(0);
            mdiAll.Add(0);
            pdi.Add(decimal.MinValue);
            mdi.Add(decimal.MinValue);
            DirectionalIndex.Add(0);
            adx.Add(decimal.MinValue);
            adxr.Add(decimal.MinValue);

            for (int i = 1; i < sourceKLines.Count; i++)
            {
                //算TR
                decimal curValue1 = Math.Abs(sourceKLines[i].HighPrice - sourceKLines[i].LowPrice);
                decimal curValue2 = Math.Abs(sourceKLines[i].HighPrice - sourceKLines[i - 1].ClosePrice);
                decimal curValue3 = Math.Abs(sourceKLines[i].LowPrice - sourceKLines[i - 1].ClosePrice);
                // The nested ternary picks the largest of the three ranges, which is the true
                // range. Example: high 12, low 10 and previous close 9 give 2, 3 and 1, so TR is
                // 3.
                decimal curValue = (curValue1 > curValue2 ? curValue1 : curValue2) > curValue3 ? (curValue1 > curValue2 ? curValue1 : curValue2) : curValue3;

                decimal curPdm = sourceKLines[i].HighPrice - sourceKLines[i - 1].HighPrice;
                decimal curMdm = sourceKLines[i - 1].LowPrice - sourceKLines[i].LowPrice;
                allTR.Add(curValue);
                // +DM counts only an up-move that is positive and larger than the down-move, and
                // -DM mirrors this, so equal moves give 0 to both. Example: the high rises 2 and
                // the low falls 1, giving +DM 2 and -DM 0.
                if (curPdm > 0 && curPdm > curMdm)
                {
                    pdm.Add(curPdm);
                }
                else
                {
                    pdm.Add(0);
                }

                if (curMdm > 0 && curMdm > curPdm)
                {
                    mdm.Add(curMdm);
                }
                else
                {
                    mdm.Add(0);
                }

                // Warm-up bars only accumulate. Because allTR[0], pdm[0] and mdm[0] are 0, the
                // first average at i = longPeriod - 1 divides the longPeriod - 1 real values of
                // bars 1..longPeriod-1 by longPeriod; with 14 that is bars 1..13 over 14.
                // Subtracting index 0 then removes nothing, and from bar 14 on each window holds
                // 14 real bars.
                if (i < longPeriod - 1)
                {
                    curAllTR += curValue;
                    avgTR.Add(decimal.MinValue);
                    curAllPDM += pdm[i];
                    pdiAll.Add(decimal.MinValue);
                    curAllMDM += mdm[i];
                    mdiAll.Add(decimal.MinValue);
                    pdi.Add(decimal.MinValue);//信号
                    mdi.Add(decimal.MinValue);//信号
                    DirectionalIndex.Add(0);
                    adx.Add(decimal.MinValue);
                    adxr.Add(decimal.MinValue);
                }
                else
                {
                    curAllTR += curValue;
                    avgTR.Add(curAllTR / longPeriod);
                    // The subtracted index i - longPeriod + 1 is the oldest bar of the current
                    // window, so the sum is ready for bar i + 1 before the next iteration adds it.
                    curAllTR -= allTR[i - longPeriod + 1];
                    curAllPDM += pdm[i];
                    pdiAll.Add(curAllPDM / longPeriod);
                    curAllPDM -= pdm[i - longPeriod + 1];
                    curAllMDM += mdm[i];
                    mdiAll.Add(curAllMDM / longPeriod);
                    curAllMDM -= mdm[i - longPeriod + 1];
                    if (0 == avgTR[i])
                    {
                        pdi.Add(pdi[i - 1]);
                        mdi.Add(mdi[i - 1]);
                    }
                    else
                    {
                        // Divides the averaged +DM by the averaged TR. Where that
                        // is zero the previous DI is carried forward instead, which can be
                        // decimal.MinValue if no DI has been produced yet.
                        pdi.Add(pdiAll[i] * 100 / avgTR[i]);
                        mdi.Add(mdiAll[i] * 100 / avgTR[i]);
                    }

                    // DX is |(-DI) - (+DI)| * 100 / ((-DI) + (+DI)), and when the two DIs add to
                    // zero the previous DX is repeated. Example: +DI 30 and -DI 10 give 20 * 100 /
                    // 40 = 50.
                    if (0 == mdi[i] + pdi[i])
                    {
                        DirectionalIndex.Add(DirectionalIndex[i - 1]);
                    }
                    else
                    {
                        DirectionalIndex.Add(Math.Abs(mdi[i] - pdi[i]) * 100 / (mdi[i] + pdi[i]));

                    }

                    // ADX needs shortPeriod DX values, and DX only starts at i = longPeriod - 1.
                    // So the first ADX appears at i = longPeriod + shortPeriod - 2; with 14 and 6
                    // that is bar 18.
                    if (i < longPeriod + shortPeriod - 2)
                    {
                        // DX enters the sum only from bar longPeriod - 1 on, and the earlier 0
                        // placeholders never do. So at i = longPeriod + shortPeriod - 2 the sum
                        // holds exactly shortPeriod values: bars 13..18 for 14 and 6.
                        curAllDX += DirectionalIndex[i];
                        adx.Add(decimal.MinValue);
                        adxr.Add(decimal.MinValue);
                    }
                    else
                    {
                        curAllDX += DirectionalIndex[i];
                        adx.Add(curAllDX / shortPeriod);
                        // Drops the oldest DX of the window, which the first time is bar
                        // longPeriod - 1.
                        curAllDX -= DirectionalIndex[i - shortPeriod + 1];
                        // ADXR averages the current ADX with the ADX shortPeriod bars earlier, so
                        // it waits until that earlier ADX is itself a real value. With 14 and 6
                        // the first ADXR is at bar 24.
                        if (i >= longPeriod + 2 * shortPeriod - 2)
                        {
                            adxr.Add((adx[i] + adx[i - shortPeriod]) / 2);
                        }
                        else
                        {
                            adxr.Add(decimal.MinValue);
                        }
                    }
                }
            }

            // Only +DI, -DI, ADX and ADXR are returned; the TR, DM and DX lists stay local.
            List<decimal>[] tempSeries = { pdi, mdi, adx, adxr };
            return tempSeries;
        }
        /// <summary>
        /// 计算BIAS
        /// </summary>
        /// <param name="sourceKLines">源数据</param>
        /// <param name="shortPeriod">第一条线的分析周期</param>
        /// <param name="middlePeriod">第二条线的分析周期</param>
        /// <param name="longPeriod">第三条线的分析周期</param>
        /// <return>计算结果</return>
        private List<decimal>[] CalculateBIAS(List<Kline> sourceKLines, int shortPeriod, int middlePeriod, int longPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            // One running close sum per line. Every close is added exactly once to each sum,
            // whichever branch runs, and each sum is trimmed only after its own window is full.
            decimal curAllClose1 = 0;
            decimal curAllClose2 = 0;
            decimal curAllClose3 = 0;

            List<decimal> BIASShort = new List<decimal>(); //短线BIAS
            List<decimal> BIASMiddle = new List<decimal>(); //中线BIAS
            List<decimal> BIASLong = new List<decimal>();   //长线BIAS
            decimal curMA, curBIAS;

            for (int i = 0; i < sourceKLines.Count; i++)
            {
                // The branches are nested, so the middle line is examined only once the short
                // window is full, and the long line only once the middle one is. With short ≤
                // middle ≤ long, each line starts at index period - 1; for example, periods 6, 12
                // and 24 start at 5, 11 and 23.
                if (i < shortPeriod - 1)  //处理短线BIAS
                {
                    curAllClose1 += sourceKLines[i].ClosePrice;
                    curAllClose2 += sourceKLines[i].ClosePrice;
                    curAllClose3 += sourceKLines[i].ClosePrice;
                    BIASShort.Add(decimal.MinValue);//信号
                    BIASMiddle.Add(decimal.MinValue);
                    BIASLong.Add(decimal.MinValue);
                }
                else
                {
                    curAllClose1 += sourceKLines[i].ClosePrice;
                    curMA = curAllClose1 / shortPeriod;
                    // Trimming after use leaves the newest shortPeriod - 1 closes in the sum when
                    // the next bar is added.
                    curAllClose1 -= sourceKLines[i - shortPeriod + 1].ClosePrice;
                    // BIAS is the percentage distance of the close from its moving average.
                    // Example: a close of 10.5 over an average of 10 gives 0.5 / 10 * 100 = 5.
                    curBIAS = (sourceKLines[i].ClosePrice - curMA) / curMA * 100;
                    BIASShort.Add(curBIAS);
                    if (i < middlePeriod - 1) //处理中线BIAS
                    {
                        curAllClose2 += sourceKLines[i].ClosePrice;
                        curAllClose3 += sourceKLines[i].ClosePrice;
                        BIASMiddle.Add(decimal.MinValue);
                        BIASLong.Add(decimal.MinValue);
                    }
                    else
                    {
                        curAllClose2 += sourceKLines[i].ClosePrice;
                        curMA = curAllClose2 / middlePeriod;
                        curAllClose2 -= sourceKLines[i - middlePeriod + 1].ClosePrice;
                        curBIAS = (sourceKLines[i].ClosePrice - curMA) / curMA * 100;
                        BIASMiddle.Add(curBIAS);
                        if (i < longPeriod - 1) //处理长线BIAS
                        {
                            curAllClose3 += sourceKLines[i].ClosePrice;
                            BIASLong.Add(decimal.MinValue);
                        }
                        else
                        {
                            curAllClose3 += sourceKLines[i].ClosePrice;
                            curMA = curAllClose3 / longPeriod;
                            curAllClose3 -= sourceKLines[i - longPeriod + 1].ClosePrice;
                            curBIAS = (sourceKLines[i].ClosePrice - curMA) / curMA * 100;
                            BIASLong.Add(curBIAS);
                        }
                    }
                }
            }
            List<decimal>[] tempSeries = { BIASShort, BIASMiddle, BIASLong };
            return tempSeries;
        }
        /// <summary>
        /// 计算VR
        /// </summary>
        /// <param name="sourceKLines">源数据</param>
        /// <param name="period">分析周期</param>
        /// <param name="aidPeriod1">VR预警指标线</param>
        /// <param name="aidPeriod2">VR预警指标线</param>
        /// <return></return>
        private List<decimal>[] CalculateVR(List<Kline> sourceKLines, int period, int aidPeriod1, int aidPeriod2)
        {
            if (sourceKLines == null || sourceKLines.Count == 0 || sourceKLines.Count < period)
            {
                return null;
            }


            // Volume is split by bars whose close rose, stayed level or fell. The level volume is
            // later shared half to each side of the ratio.
            decimal curAllUp = 0;
            decimal curAllDown = 0;
            decimal curAllEqua = 0;

            List<decimal> VR = new List<decimal>(); //VR
            List<decimal> _aidPeriod1 = new List<decimal>();
            List<decimal> _aidPeriod2 = new List<decimal>();

            // Index 0 gets no VR, but bar 0's volume is still classified and counted, by its own
            // open against close because there is no previous close.
            VR.Add(decimal.MinValue);
            _aidPeriod1.Add(100);
            _aidPeriod2.Add(200);

            if (sourceKLines[0].OpenPrice < sourceKLines[0].ClosePrice)
            {
                curAllUp += sourceKLines[0].TotalVolume;
            }
            else if (sourceKLines[0].OpenPrice == sourceKLines[0].ClosePrice)
            {
                curAllEqua += sourceKLines[0].TotalVolume;
            }
            else
            {
                curAllDown += sourceKLines[0].TotalVolume;
            }
            for (int i = 1; i < sourceKLines.Count; i++)
            {
                // From bar 1 on, a bar is up, level or down by its close against the previous
                // close.
                if (sourceKLines[i].ClosePrice > sourceKLines[i - 1].ClosePrice)
                {
                    curAllUp += sourceKLines[i].TotalVolume;
                }
                else if (sourceKLines[i].ClosePrice == sourceKLines[i - 1].ClosePrice)
                {
                    curAllEqua += sourceKLines[i].TotalVolume;
                }
                else
                {
                    curAllDown += sourceKLines[i].TotalVolume;
                }

                // The sums cover bars 0..i, so at i = period - 1 they first hold period bars and a
                // VR can be output.
                if (i < period - 1)
                {
                    VR.Add(decimal.MinValue);
                }
                else
                {
                    if ((curAllDown + 0.5M * curAllEqua) != 0)
                    {
                        // VR = (up + half of level) / (down + half of level) * 100. Example: up
                        // 300, level 100 and down 200 give 350 / 250 * 100 = 140.
                        decimal curVR = (curAllUp + 0.5M * curAllEqua) / (curAllDown + 0.5M * curAllEqua);
                        VR.Add(curVR * 100);
                    }
                    else
                    {
                        // A zero denominator repeats the previous entry, which is decimal.MinValue
                        // if no VR has been produced yet.
                        VR.Add(VR[VR.Count - 1]);
                    }

                    // The leaving bar must come out of the same sum it went into. So bar 0 is
                    // reclassified by its open against its close, and any later bar by its close
                    // against the close before it.
                    if (i - period + 1 == 0)
                    {
                        if (sourceKLines[i - period + 1].OpenPrice < sourceKLines[i - period + 1].ClosePrice)
                        {
                            curAllUp -= sourceKLines[i - period + 1].TotalVolume;
                        }
                        else if (sourceKLines[i - period + 1].OpenPrice == sourceKLines[i - period + 1].ClosePrice)
                        {
                            curAllEqua -= sourceKLines[i - period + 1].TotalVolume;
                        }
                        else
                        {
                            curAllDown -= sourceKLines[i - period + 1].TotalVolume;
                        }
                    }
                    else
                    {
                        if (sourceKLines[i - period].ClosePrice < sourceKLines[i - period + 1].ClosePrice)
                        {
                            curAllUp -= sourceKLines[i - period + 1].TotalVolume;
                        }
                        else if (sourceKLines[i - period].ClosePrice == sourceKLines[i - period + 1].ClosePrice)
                        {
                            curAllEqua -= sourceKLines[i - period + 1].TotalVolume;
                        }
                        else
                        {
                            curAllDown -= sourceKLines[i - period + 1].TotalVolume;
                        }
                    }
                }

                // Both reference lines are filled with the fixed values 100 and 200 on every bar.
                _aidPeriod1.Add(100);
                _aidPeriod2.Add(200);
            }
            List<decimal>[] tempSeries = { VR, _aidPeriod1, _aidPeriod2 };
            return tempSeries;
        }
        /// <summary>
        /// 计算ARBR
        /// </summary>
        /// <param name="sourceKLines">源数据</param>
        /// <param name="period">分析周期</param>
        /// <param name="aidPeriod1">ARBR的预警指标线</param>
        /// <param name="aidPeriod2">ARBR的预警指标线</param>
        /// <return></return>
        private List<decimal>[] CalculateARBR(List<Kline> sourceKLines, int period, int aidPeriod1, int aidPeriod2)
        {
            if (sourceKLines == null || sourceKLines.Count == 0 || sourceKLines.Count < period)
            {
                return null;
            }
            // AR sums high - open and open - low. BR sums the part of the high above the previous
            // close and the part of the previous close above the low.
            decimal curAllHC = 0;
            decimal curAllHO = 0;
            decimal curAllOL = 0;
            decimal curAllLO = 0;

            List<decimal> arValue = new List<decimal>();
            List<decimal> brValue = new List<decimal>();
            // Per-bar terms are stored so that the exact amount added for a bar can be subtracted
            // when it leaves the window.
            List<decimal> tempHC = new List<decimal>();
            List<decimal> tempHO = new List<decimal>();
            List<decimal> tempOL = new List<decimal>();
            List<decimal> tempLO = new List<decimal>();
            List<decimal> _aidPeriod1 = new List<decimal>();
            List<decimal> _aidPeriod2 = new List<decimal>();
            decimal tempValue;

            arValue.Add(decimal.MinValue);
            brValue.Add(decimal.MinValue);
            tempHC.Add(0);
            tempOL.Add(0);
            // Bar 0 contributes to the AR sums, but its BR terms are 0 because it has no previous
            // close.
            tempHO.Add(sourceKLines[0].HighPrice - sourceKLines[0].OpenPrice);
            tempLO.Add(sourceKLines[0].OpenPrice - sourceKLines[0].LowPrice);
            _aidPeriod1.Add(70);
            _aidPeriod2.Add(150);
            curAllHO += sourceKLines[0].HighPrice - sourceKLines[0].OpenPrice;
            curAllLO += sourceKLines[0].OpenPrice - sourceKLines[0].LowPrice;
            for (int i = 1; i < sourceKLines.Count; i++)
            {
                //处理tempHC
                tempValue = sourceKLines[i].HighPrice > sourceKLines[i - 1].ClosePrice ? sourceKLines[i].HighPrice - sourceKLines[i - 1].ClosePrice : 0;
                tempHC.Add(tempValue);
                //处理tempOL
                tempValue = sourceKLines[i - 1].ClosePrice > sourceKLines[i].LowPrice ? sourceKLines[i - 1].ClosePrice - sourceKLines[i].LowPrice : 0;
                tempOL.Add(tempValue);
                tempHO.Add(sourceKLines[i].HighPrice - sourceKLines[i].OpenPrice);
                tempLO.Add(sourceKLines[i].OpenPrice - sourceKLines[i].LowPrice);
                curAllOL += tempOL[i];
                curAllHO += tempHO[i];
                curAllLO += tempLO[i];
                curAllHC += tempHC[i];
                // As in VR, the sums start at bar 0, so the first AR and BR appear at i = period -
                // 1 with exactly period bars.
                if (i < period - 1)
                {
                    arValue.Add(decimal.MinValue);
                    brValue.Add(decimal.MinValue);
                }
                else
                {
                    if (curAllLO != 0)
                    {
                        // AR = sum(high - open) * 100 / sum(open - low). Example: sums of 6 and 4
                        // give 150. A zero denominator repeats the previous value, which may be
                        // the MinValue marker.
                        arValue.Add(curAllHO * 100 / curAllLO);
                    }
                    else
                    {
                        arValue.Add(arValue[arValue.Count - 1]);
                    }

                    if (curAllOL != 0)
                    {
                        // BR = sum of the high above the previous close * 100 / sum of the
                        // previous close above the low, with the same carry-forward on a zero
                        // denominator.
                        brValue.Add(curAllHC * 100 / curAllOL);
                    }
                    else
                    {
                        brValue.Add(brValue[brValue.Count - 1]);
                    }
                    //减去最后一个值
                    curAllOL -= tempOL[i - period + 1];
                    curAllHO -= tempHO[i - period + 1];
                    curAllLO -= tempLO[i - period + 1];
                    curAllHC -= tempHC[i - period + 1];
                }
                // The reference lines are filled with the fixed values 70 and 150 on every bar.
                _aidPeriod1.Add(70);
                _aidPeriod2.Add(150);
            }
            List<decimal>[] tempSeries = { arValue, brValue, _aidPeriod1, _aidPeriod2 };
            return tempSeries;
        }
        /// <summary>
        /// 计算WR
        /// </summary>
        /// <param name="sourceKLines">源数据</param>
        /// <param name="period">周期</param>
        /// <param name="aidPeriod1">WR的预警指标线</param>
        /// <param name="aidPeriod2">WR的预警指标线</param>
        /// <return></return>
        private List<decimal>[] CalculateWR(List<Kline> sourceKLines, int period, int aidPeriod1, int aidPeriod2)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }
            // maxValue and minValue track the highest high and lowest low of the range that WR is
            // measured against.
            decimal maxValue = 0;
            decimal minValue = 0;
            decimal curValue;
            maxValue = sourceKLines[0].HighPrice;
            minValue = sourceKLines[0].LowPrice;
            List<decimal> wr = new List<decimal>();
            List<decimal> _aidPeriod1 = new List<decimal>();
            List<decimal> _aidPeriod2 = new List<decimal>();
            for (int i = 0; i < sourceKLines.Count; i++)
            {
                // During warm-up the range grows from bar 0 and a WR value is still emitted. So
                // the first period - 1 entries use a shorter range instead of the MinValue marker.
                if (i < period - 1)
                {
                    if (maxValue < sourceKLines[i].HighPrice)
                    {
                        maxValue = sourceKLines[i].HighPrice;
                    }
                    if (minValue > sourceKLines[i].LowPrice)
                    {
                        minValue = sourceKLines[i].LowPrice;
                    }
                }
                else
                {
                    // Once the window is full, the extremes are rescanned over bars i - period +
                    // 1..i, costing period steps per bar.
                    maxValue = sourceKLines[i].HighPrice;
                    minValue = sourceKLines[i].LowPrice;
                    for (int j = i; j >= i - period + 1; j--)
                    {

                        if (sourceKLines[j].HighPrice > maxValue)
                        {
                            maxValue = sourceKLines[j].HighPrice;
                        }

                        if (sourceKLines[j].LowPrice < minValue)
                        {
                            minValue = sourceKLines[j].LowPrice;
                        }

                    }
                }
                // A flat range would divide by zero, so the previous WR is repeated, or 0 is used
                // for the first bar.
                if (maxValue == minValue)
                {
                    if (wr.Count > 0)
                    {
                        wr.Add(wr[wr.Count - 1]);
                    }
                    else
                    {
                        wr.Add(0);
                    }
                }
                else
                {
                    // WR = (highest - close) / (highest - lowest) * 100, which runs from 0 at the
                    // high to 100 at the low. Example: high 12, low 8 and close 11 give 1 / 4 *
                    // 100 = 25.
                    curValue = (maxValue - sourceKLines[i].ClosePrice) / (maxValue - minValue) * 100;
                    wr.Add(curValue);
                }
                // The reference lines are filled with the fixed values 20 and 80 on every bar.
                _aidPeriod1.Add(20);
                _aidPeriod2.Add(80);
            }
            List<decimal>[] tempSeries = { wr, _aidPeriod1, _aidPeriod2 };
            return tempSeries;
        }
        /// <summary>
        /// 计算TRIX
        /// </summary>
        /// <param name="sourceKLines">源数据</param>
        /// <param name="firstPeriod">第一平滑周期</param>
        /// <param name="secondPeriod">第二平滑周期</param>
        /// <return></return>
        private List<decimal>[] CalculateTRIX(List<Kline> sourceKLines, int firstPeriod, int secondPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }
            decimal dfK, dfM;
            // The EMA weight is 2 / (N + 1), and Convert.ToDecimal makes the division decimal
            // instead of integer. Example: N = 12 gives about 0.1538 for the new value and 0.8462
            // for the previous EMA.
            dfK = 2 / Convert.ToDecimal(firstPeriod + 1);
            dfM = 1 - dfK;
            decimal curAll = 0;
            List<decimal> trix = new List<decimal>();
            List<decimal> aidPeriod1 = new List<decimal>();
            List<decimal> tr1 = new List<decimal>();
            List<decimal> tr2 = new List<decimal>();
            List<decimal> tr3 = new List<decimal>();
            // All three EMAs are seeded with the first close, so they run without a warm-up; index
            // 0 has no TRIX or signal.
            tr1.Add(sourceKLines[0].ClosePrice);
            tr2.Add(sourceKLines[0].ClosePrice);
            tr3.Add(sourceKLines[0].ClosePrice);
            aidPeriod1.Add(decimal.MinValue);
            trix.Add(decimal.MinValue);
            for (int i = 1; i < sourceKLines.Count; i++)
            {
                //计算EMA(close,N),Q1  
                decimal curQ1 = dfK * sourceKLines[i].ClosePrice + dfM * tr1[i - 1];
                tr1.Add(curQ1);

                //计算EMA(Q1,N),Q2   
                decimal curQ2 = dfK * curQ1 + dfM * tr2[i - 1];
                tr2.Add(curQ2);

                //计算EMA(Q2,N)即TR   
                decimal curQ3 = dfK * curQ2 + dfM * tr3[i - 1];
                tr3.Add(curQ3);

                //计算TRIX即TRIX   
                decimal trix1 = (curQ3 - tr3[i - 1]) / tr3[i - 1] * 100;
                trix.Add(trix1);

                // trix[0] is never summed because the loop starts at 1. So at i = secondPeriod the
                // sum holds bars 1..secondPeriod, exactly secondPeriod values; with 9, the first
                // signal is at bar 9.
                if (i < secondPeriod)
                {
                    curAll += trix1;
                    aidPeriod1.Add(decimal.MinValue);
                }
                else
                {
                    curAll = curAll + trix1;
                    aidPeriod1.Add(curAll / secondPeriod);
                    // Removes the oldest TRIX in the window, which is bar 1 the first time.
                    curAll = curAll - trix[i - secondPeriod + 1];
                }
            }
            List<decimal>[] tempSeries = { trix, aidPeriod1 };
            return tempSeries;
        }
        /// <summary>
        /// 计算DPO
        /// </summary>
        /// <param name="sourceKLines">源数据</param>
        /// <param name="firstPeriod">第一个周期</param>
        /// <param name="secondPeriod">第二个周期</param>
        /// <param name="thirdPeriod">第三个周期</param>
        /// <return></return>
        private List<decimal>[] CalculateDPO(List<Kline> sourceKLines, int firstPeriod, int secondPeriod, int thirdPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }
            // curAll is the running close sum for the firstPeriod average, and curAllDPO is the
            // running DPO sum for the thirdPeriod average.
            decimal curAll = 0;
            decimal curAllDPO = 0;
            List<decimal> temp1 = new List<decimal>();
            List<decimal> dpo = new List<decimal>();
            List<decimal> madpo = new List<decimal>();
            decimal tempValue;
            for (int i = 0; i < sourceKLines.Count; i++)
            {
                curAll += sourceKLines[i].ClosePrice;
                if (i < firstPeriod - 1)
                {
                    // temp1 holds 0 until its window is full. These entries are never read,
                    // because DPO starts later.
                    temp1.Add(0);
                    dpo.Add(decimal.MinValue);
                    madpo.Add(decimal.MinValue);
                }
                else
                {

                    temp1.Add(curAll / firstPeriod);
                    curAll -= sourceKLines[i - firstPeriod + 1].ClosePrice;
                    if (i < firstPeriod + secondPeriod - 1)
                    {
                        dpo.Add(decimal.MinValue);
                        madpo.Add(decimal.MinValue);
                    }
                    else
                    {
                        // DPO subtracts the average from secondPeriod bars earlier. The first DPO,
                        // at i = firstPeriod + secondPeriod - 1, reads temp1[firstPeriod - 1], the
                        // first real average; with 20 and 10, bar 29 reads the average at bar 19.
                        tempValue = sourceKLines[i].ClosePrice - temp1[i - secondPeriod];
                        curAllDPO += tempValue;
                        dpo.Add(tempValue);
                        // MADPO waits for thirdPeriod DPO values. With 20, 10 and 6, DPO starts at
                        // 29 and the first MADPO, at 34, averages bars 29..34.
                        if (i < firstPeriod + secondPeriod + thirdPeriod - 2)
                        {
                            madpo.Add(decimal.MinValue);
                        }
                        else
                        {
                            madpo.Add(curAllDPO / thirdPeriod);
                            curAllDPO -= dpo[i - thirdPeriod + 1];
                        }
                    }
                }
            }
            List<decimal>[] tempSeries = { dpo, madpo };
            return tempSeries;
        }
        /// <summary>
        /// 计算BBI
        /// </summary>
        /// <param name="sourceKLines">源数据</param>
        /// <param name="firstPeriod">第一个周期(3)</param>
        /// <param name="secondPeriod">第二个周期(6)</param>
        /// <param name="thirdPeriod">第三个周期(12)</param>
        /// <param name="fourthPeriod">第四个周期(24)</param>
        /// <return></return>
        private List<decimal>[] CalculateBBI(List<Kline> sourceKLines, int firstPeriod, int secondPeriod, int thirdPeriod, int fourthPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }
            // One running close sum per moving average. Each close is added to all four sums
            // before any window check.
            decimal curAllCP1 = 0;
            decimal curAllCP2 = 0;
            decimal curAllCP3 = 0;
            decimal curAllCP4 = 0;

            List<decimal> bbiValue = new List<decimal>();
            List<decimal> closePrice = new List<decimal>();

            for (int i = 0; i < sourceKLines.Count; i++)
            {
                closePrice.Add(sourceKLines[i].ClosePrice);
                curAllCP1 += sourceKLines[i].ClosePrice;
                curAllCP2 += sourceKLines[i].ClosePrice;
                curAllCP3 += sourceKLines[i].ClosePrice;
                curAllCP4 += sourceKLines[i].ClosePrice;
                // Through the nesting, output waits until the longest window is full, and each sum
                // is trimmed only once every shorter window is full too. That keeps the sums exact
                // when the periods ascend, as 3, 6, 12 and 24 do, and with those the first BBI is
                // at bar 23.
                if (i < firstPeriod - 1)
                {
                    bbiValue.Add(decimal.MinValue);
                }
                else
                {
                    if (i < secondPeriod - 1)
                    {
                        bbiValue.Add(decimal.MinValue);
                    }
                    else
                    {
                        if (i < thirdPeriod - 1)
                        {
                            bbiValue.Add(decimal.MinValue);
                        }
                        else
                        {
                            if (i < fourthPeriod - 1)
                            {
                                bbiValue.Add(decimal.MinValue);
                            }
                            else
                            {
                                // BBI is the plain mean of the four moving averages. Example:
                                // averages of 10, 11, 12 and 13 give 11.5.
                                decimal curValue = (curAllCP1 / firstPeriod + curAllCP2 / secondPeriod + curAllCP3 / thirdPeriod + curAllCP4 / fourthPeriod) / 4;
                                bbiValue.Add(curValue);
                                // Each sum drops its oldest close after use, innermost first, so
                                // every sum holds period - 1 closes when the next bar is added.
                                curAllCP4 -= sourceKLines[i - fourthPeriod + 1].ClosePrice;
                            }
                            curAllCP3 -= sourceKLines[i - thirdPeriod + 1].ClosePrice;
                        }
                        curAllCP2 -= sourceKLines[i - secondPeriod + 1].ClosePrice;
                    }
                    curAllCP1 -= sourceKLines[i - firstPeriod + 1].ClosePrice;
                }
            }
            // The raw closes are returned as a second series with the same bar alignment.
            List<decimal>[] tempSeries = { bbiValue, closePrice };
            return tempSeries;
        }
        /// <summary>
        /// 计算RSI
        /// </summary>
        /// <param name="sourceKLines">源数据</param>
        /// <param name="firstPeriod">时间周期1</param>
        /// <param name="secondPeriod">时间周期2</param>
        /// <param name="thirdPeriod">时间周期3</param>
        /// <return></return>
        private List<decimal>[] CalculateRSI(List<Kline> sourceKLines, int firstPeriod, int secondPeriod, int thirdPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }

            // The Big sums hold the gains in each window. The Small sums hold the absolute
            // changes, that is gains plus losses.
            decimal curAllBig1 = 0;
            decimal curAllBig2 = 0;
            decimal curAllBig3 = 0;

            decimal curAllSmall1 = 0;
            decimal curAllSmall2 = 0;
            decimal curAllSmall3 = 0;

            List<decimal> temp = new List<decimal>();
            List<decimal> rsi1 = new List<decimal>();
            List<decimal> rsi2 = new List<decimal>();
            List<decimal> rsi3 = new List<decimal>();
            // Bar 0 has no change, so temp gets a 0 placeholder and each RSI line starts with the
            // MinValue marker.
            temp.Add(0);
            rsi1.Add(decimal.MinValue);
            rsi2.Add(decimal.MinValue);
            rsi3.Add(decimal.MinValue);
            for (int i = 1; i < sourceKLines.Count; i++)
            {
                decimal curValue = sourceKLines[i].ClosePrice - sourceKLines[i - 1].ClosePrice;

                ////计算大
                curAllBig1 += curValue > 0 ? curValue : 0;
                curAllBig2 += curValue > 0 ? curValue : 0;
                curAllBig3 += curValue > 0 ? curValue : 0;
                ////计算小
                curAllSmall1 += Math.Abs(curValue);
                curAllSmall2 += Math.Abs(curValue);
                curAllSmall3 += Math.Abs(curValue);

                temp.Add(curValue);
                // Before a window is full, RSI is still emitted over the changes seen so far (bars
                // 1..i) instead of a marker. Each sum is trimmed only once the enclosing shorter
                // windows are full, so with ascending periods every window is exact.
                if (i < firstPeriod)
                {

                    if (curAllSmall1 == 0)
                    {
                        rsi1.Add(rsi1[rsi1.Count - 1]);
                    }
                    else
                    {
                        // RSI = gains / total movement * 100. Example: changes of +2, -1 and +1
                        // give 3 / 4 * 100 = 75. With no movement the previous value repeats,
                        // which is MinValue if none exists yet.
                        rsi1.Add(curAllBig1 / curAllSmall1 * 100);
                    }

                    if (curAllSmall2 == 0)
                    {
                        rsi2.Add(rsi2[rsi2.Count - 1]);
                    }
                    else
                    {
                        rsi2.Add(curAllBig2 / curAllSmall2 * 100);
                    }

                    if (curAllSmall3 == 0)
                    {
                        rsi3.Add(rsi3[rsi3.Count - 1]);
                    }
                    else
                    {
                        rsi3.Add(curAllBig3 / curAllSmall3 * 100);
                    }

                }
                else
                {
                    if (curAllSmall1 == 0)
                    {
                        rsi1.Add(rsi1[rsi1.Count - 1]);
                    }
                    else
                    {
                        rsi1.Add(curAllBig1 / curAllSmall1 * 100);
                    }

                    if (i < secondPeriod)
                    {
                        if (curAllSmall2 == 0)
                        {
                            rsi2.Add(rsi2[rsi2.Count - 1]);
                        }
                        else
                        {
                            rsi2.Add(curAllBig2 / curAllSmall2 * 100);
                        }

                        if (curAllSmall3 == 0)
                        {
                            rsi3.Add(rsi3[rsi3.Count - 1]);
                        }
                        else
                        {
                            rsi3.Add(curAllBig3 / curAllSmall3 * 100);
                        }

                    }
                    else
                    {
                        if (curAllSmall2 == 0)
                        {
                            rsi2.Add(rsi2[rsi2.Count - 1]);
                        }
                        else
                        {
                            rsi2.Add(curAllBig2 / curAllSmall2 * 100);
                        }

                        if (i < thirdPeriod)
                        {
                            if (curAllSmall3 == 0)
                            {
                                rsi3.Add(rsi3[rsi3.Count - 1]);
                            }
                            else
                            {
                                rsi3.Add(curAllBig3 / curAllSmall3 * 100);
                            }
                        }
                        else
                        {
                            if (curAllSmall3 == 0)
                            {
                                rsi3.Add(rsi3[rsi3.Count - 1]);
                            }
                            else
                            {
                                rsi3.Add(curAllBig3 / curAllSmall3 * 100);
                            }

                            // At i = thirdPeriod the sums hold changes 1..thirdPeriod. The oldest
                            // change, temp[i - thirdPeriod + 1], is removed from both sums,
                            // keeping the window thirdPeriod changes long; the same applies to the
                            // other two lines below.
                            curAllSmall3 -= Math.Abs(temp[i - thirdPeriod + 1]);
                            curAllBig3 -= temp[i - thirdPeriod + 1] > 0 ? temp[i - thirdPeriod + 1] : 0;
                        }

                        curAllSmall2 -= Math.Abs(temp[i - secondPeriod + 1]);
                        curAllBig2 -= temp[i - secondPeriod + 1] > 0 ? temp[i - secondPeriod + 1] : 0;
                    }
                    curAllSmall1 -= Math.Abs(temp[i - firstPeriod + 1]);
                    curAllBig1 -= temp[i - firstPeriod + 1] > 0 ? temp[i - firstPeriod + 1] : 0;
                }
            }
            List<decimal>[] tempSeries = { rsi1, rsi2, rsi3 };
            return tempSeries;
        }
        /// <summary>
        /// 计算ROC
        /// </summary>
        /// <param name="sourceKLines">源数据</param>
        /// <param name="firstPeriod">第一个周期</param>
        /// <param name="secondPeriod">第二个周期</param>
        /// <return></return>
        private List<decimal>[] CalculateROC(List<Kline> sourceKLines, int firstPeriod, int secondPeriod)
        {
            if (sourceKLines == null || sourceKLines.Count == 0)
            {
                return null;
            }
            // Running sum of ROC values for the secondPeriod average.
            decimal curAllROC = 0;
            List<decimal> roc = new List<decimal>();
            List<decimal> rocma = new List<decimal>();
            for (int i = 0; i < sourceKLines.Count; i++)
            {
                // ROC needs the close from firstPeriod bars back, so the first value is at i =
                // firstPeriod.
                if (i < firstPeriod)
                {
                    roc.Add(decimal.MinValue);
                    rocma.Add(decimal.MinValue);
                }
                else
                {
                    // This is the percentage change over firstPeriod bars. Example: a close moving
                    // from 10 to 11 gives 10.
                    decimal curROC = (sourceKLines[i].ClosePrice - sourceKLines[i - firstPeriod].ClosePrice) / sourceKLines[i - firstPeriod].ClosePrice * 100;
                    roc.Add(curROC);
                    curAllROC += curROC;
                    // The average needs secondPeriod ROC values, so it starts at firstPeriod +
                    // secondPeriod - 1. With 12 and 6, ROC starts at 12 and the average at 17,
                    // covering bars 12..17.
                    if (i < firstPeriod + secondPeriod - 1)
                    {
                        rocma.Add(decimal.MinValue);
                    }
                    else
                    {
                        rocma.Add(curAllROC / secondPeriod);
                        // Drops the oldest ROC so the sum holds secondPeriod - 1 values when the
                        // next one is added.
                        curAllROC -= roc[i - secondPeriod + 1];
                    }
                }
            }
            List<decimal>[] tempSeries = { roc, rocma };
            return tempSeries;
        }
        /// <summary>
        /// 计算MTM
        /// </summary>
        /// <param name="sourcekLines">原始数据</param>
        /// <param name="firstPeriod">第一个周期</param>
        /// <param name="secondPeriod">第二个周期</param>
        /// <return></return>
        private List<decimal>[] CalculateMTM(List<Kline> sourcekLines, int firstPeriod, int secondPeriod)
        {
            if (sourcekLines == null || sourcekLines.Count == 0)
            {
                return null;
            }
            // Running sum of MTM values for the secondPeriod average.
            decimal curAll = 0;
            List<decimal> mtm = new List<decimal>();
            List<decimal> mamtm = new List<decimal>();
            for (int i = 0; i < sourcekLines.Count; i++)
            {
                if (i < firstPeriod)
                {
                    mtm.Add(decimal.MinValue);
                    mamtm.Add(decimal.MinValue);
                }
                else
                {
                    // Momentum is the plain price difference over firstPeriod bars, not a
                    // percentage. Example: 10 to 10.5 gives 0.5.
                    decimal curMTM = sourcekLines[i].ClosePrice - sourcekLines[i - firstPeriod].ClosePrice;
                    mtm.Add(curMTM);
                    // This is the same window as ROC: the first average appears at i = firstPeriod
                    // + secondPeriod - 1 and covers secondPeriod MTM values.
                    if (i < firstPeriod + secondPeriod - 1)
                    {
                        curAll += curMTM;
                        mamtm.Add(decimal.MinValue);
                    }
                    else
                    {
                        curAll += curMTM;
                        mamtm.Add(curAll / secondPeriod);
                        // Drops the oldest MTM so the sum holds secondPeriod - 1 values when the
                        // next one is added.
                        curAll -= mtm[i - secondPeriod + 1];
                    }
                }
            }
            List<decimal>[] tempSeries = { mtm, mamtm };
            return tempSeries;
        }
	}
}
