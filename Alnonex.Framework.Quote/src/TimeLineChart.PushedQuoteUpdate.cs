/*
 * Keeps an intraday price chart current by editing its in-memory series in place as quote
 * snapshots arrive, rather than reloading them. Cumulative volume and turnover in each snapshot
 * become per-minute increments, measured against the baselines currentVolume and
 * currentTurnoverFS. The snapshot's minute is compared with currentMinuter to decide between
 * overwriting the newest point and appending a new one. The price, average, volume, turnover and
 * indicator series are all addressed by position from their ends, so a change to how one of them
 * grows has to be matched in the others. Indicator values are derived from the price line in the
 * same pass, and several read partner series that were edited moments earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;


using Alnonex.Framework.Communication;

using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    public partial class TimeLineChart : ChartElement.QuoteChart
    {
        #region 处理主动推送更新分时行情图方法
        /// <summary>
        /// This applies one pushed quote snapshot to the intraday chart. It either revises the
        /// current minute or appends a new one, then recalculates the auxiliary indicators and
        /// redraws. Snapshots for overlaid stocks only touch their own line.
        /// </summary>
        private void UpdateNewestDataToChart(KeyValuePair<string, SimpleQuoteData> stockCodeSimpleQuote)
        {
            // Every step runs inside this block, including panel lookups and the many Count − 1
            // indexings. A missing panel, a missing series or an index that is out of range
            // therefore ends the update in the catch below instead of reaching the caller.
            try
            {

                // The numbered log entries show how far a snapshot got. Entry 2 is written after
                // the data guard, 3 after the main-code match, 4 after the volume and minute
                // checks, and 5 after the zero-price substitution.
                GlobalData.WriteLogToFile("自补分钟1:" + stockCodeSimpleQuote.Value.StockID + " " + stockCodeSimpleQuote.Value.CurrentMinute);
                // Updates are applied only once today's data is loaded and the price line has at
                // least one point. Every later step indexes Count − 1 without further checks.
                if (trendUnitsToday != null && trendUnitsToday.Count != 0 && chartPanels.ContainsKey("TimeLine") && chartPanels["TimeLine"].FindTrendLineSeries("最新").TrendLinePoints.Count != 0)
                {
                    GlobalData.WriteLogToFile("自补分钟2:" + stockCodeSimpleQuote.Value.StockID + " " + stockCodeSimpleQuote.Value.CurrentMinute);
                    #region 0.根据z这次获取的全量行情  判断代码是否存在以及更新时间要大于等于last（另一个代码传来的最大值）否则直接返回
                    //默认更新当前主图显示数据
                    string stockcode = stockCodeSimpleQuote.Key;

                    // The dictionary key, not the snapshot's StockID, decides whether this is the
                    // main stock or an overlay. StockID only appears in log text. LastPrice on
                    // this value may be rewritten below when the pushed price is zero. Snapshots
                    // that fail the Hand, Volume or minute test just below skip everything,
                    // including the redraw.
                    SimpleQuoteData simpleQuote = stockCodeSimpleQuote.Value;


                    //当且仅当是需要的数据异步推送到分时图模块更新  主要判断成交笔数（实际）vol和分完成交笔数(需调准) currentVolume 查看是否已经成交
                    if ((simpleQuote.Hand > 0 && simpleQuote.Volume >= 0) && simpleQuote.CurrentMinute >= 0)
                    {
                        //如果推送的数据是否是该分时的主代码
                        if (stockcode == stockCode)
                        {
                            // Hand is known to be positive at this point, so the Volume / Hand
                            // divisions here and later cannot divide by zero. Volume / Hand is the
                            // same cumulative figure that currentVolume is set to at the end of
                            // each applied snapshot. A smaller figure therefore means an older or
                            // out-of-order snapshot, and it is dropped without touching the chart.
                            GlobalData.WriteLogToFile("自补分钟3:" + stockCodeSimpleQuote.Value.StockID + " " + stockCodeSimpleQuote.Value.CurrentMinute);
                            //如果推送过来的成交量小于现在的成交量currentVolume则不更新
                            if (simpleQuote.Volume / simpleQuote.Hand - currentVolume < 0)
                                return;
                            //如果更新小于当前分钟数
                            if (simpleQuote.CurrentMinute < currentMinuter)
                            {
                                // A snapshot whose minute is behind currentMinuter would land on
                                // the wrong point, so it is recorded in the separate FSKBL log
                                // with both minute numbers and ignored. An equal minute goes on to
                                // the revise path, and a larger one goes to the append path.
                                string sFSKBLMessage = "代码：" + StockCode + " 分时主动请求分钟数：" + currentMinuter + " 主推行情快照分钟数：" + simpleQuote.CurrentMinute;
                                GlobalData.WriteLogToFSKBLFile(sFSKBLMessage);
                                return;
                            }
                            GlobalData.WriteLogToFile("自补分钟4:" + stockCodeSimpleQuote.Value.StockID + " " + stockCodeSimpleQuote.Value.CurrentMinute);
                            GlobalData.WriteLogToFile("处理前 上一笔最新价:" + simpleQuote.StockID + " " + GlobalData.Firstlast);
                            GlobalData.WriteLogToFile("处理前 该笔最新价:" + simpleQuote.StockID + " " + simpleQuote.LastPrice);
                            //简单处理下主推

                            GlobalData.WriteLogToFile("分时 昨收价:" + simpleQuote.StockID + " " + preClosePrice);
                            // Only the chart's own preClosePrice serves as the fallback below. The
                            // snapshot's preClosePrice is written to the log and not read anywhere
                            // else here.
                            GlobalData.WriteLogToFile("主推 昨收价:" + simpleQuote.StockID + " " + simpleQuote.preClosePrice);
                            // A zero price is replaced instead of being plotted. The first one
                            // falls back to the previous close, and later ones reuse the last
                            // non-zero price remembered in GlobalData.Firstlast.
                            if (simpleQuote.LastPrice == 0)
                            {
                                // GlobalData.Firstlast is read and written here without reference
                                // to any stock code, so whatever value one call leaves is what the
                                // next call sees. Zero in it means no non-zero price has been kept
                                // yet. For example, prices of 10.50, 0 and 0 set Firstlast to
                                // 10.50 on the first snapshot, and both zeros are then plotted as
                                // 10.50. If the chart's preClosePrice is also zero, the first zero
                                // price ends the update without drawing.
                                if (GlobalData.Firstlast == 0)
                                {


                                    //第一次主推价为0 （可能停盘） 用分时昨日记录和主推昨日报价 不为0替代


                                    if (preClosePrice == 0)
                                    {
                                        //报价和分时都停盘了 无法替代 退出
                                        return;
                                    }
                                    else
                                    {
                                        //主推 替代的最新价
                                        simpleQuote.LastPrice = preClosePrice;
                                      
                                    }

                                    //加入推送最新价缓存
                                    GlobalData.Firstlast = simpleQuote.LastPrice;
                                  
                                }
                                else
                                {
                                    simpleQuote.LastPrice = GlobalData.Firstlast;//暂停交易不再推送 自己替代为前面的
                                }
                               
                            }
                            else
                            {
                              
                                //有主推更新最新价
                                GlobalData.Firstlast = simpleQuote.LastPrice;
                              
                            }
                            GlobalData.WriteLogToFile("处理后 上一笔最新价:" + simpleQuote.StockID + " " + GlobalData.Firstlast);
                            GlobalData.WriteLogToFile("处理后 该笔最新价:" + simpleQuote.StockID + " " + simpleQuote.LastPrice);

                            GlobalData.WriteLogToFile("自补分钟5:" + simpleQuote.StockID + " " + stockCodeSimpleQuote.Value.CurrentMinute);
                            #endregion

                            #region 1.异步推送的其他数据分时行情图可以代替请求前的getDatafromServer()和 getDataToDraw()
                            //更新可以推送过来的  匹配笔数自动推送和更新操作
                            //总的笔数，要到行情来时才更加精确的
                            ulong vCountTrendlinePoint = Convert.ToUInt64(simpleQuote.Volume / simpleQuote.Hand - currentVolume);

                            //本次成交额
                            decimal thisvCountTrendlinePoint = simpleQuote.turnover - currentTurnoverFS;

                            // vCountTrendlinePoint is the quantity traded since the last applied
                            // snapshot. It cannot be negative here because of the earlier return,
                            // which also keeps Convert.ToUInt64 from failing. For example, a
                            // baseline of 5,000 and a snapshot with Volume 600,000 and Hand 100
                            // give 6,000 − 5,000 = 1,000. The turnover delta has no such check and
                            // can be negative. Both branches below edit the price line, the
                            // average line and the volume columns fetched here.
                            TrendLineSeries trendlineseries = chartPanels["TimeLine"].FindTrendLineSeries("最新");
                            TrendLineSeries trendlineseriesAverage = chartPanels["TimeLine"].FindTrendLineSeries("均价");
                            // Unlike TimeLine, the presence of the Volume panel is not checked
                            // before this lookup. If it fails, the exception goes to the catch
                            // block, after the zero-price handling has already updated
                            // GlobalData.Firstlast.
                            ColumnSeries columnseries = chartPanels["Volume"].FindColumnSeries("TradeVolume");
                            //------------------------------------------------------------------------
                            //下面是根据回补的数据来修改当前价格数据显示的，简单地说，如果回补了n笔数据，则将最新的一笔替代回补的最后一笔数据，即，将最后一笔数据删去
                            //然后将回补的n笔数据加好
                            if (simpleQuote.CurrentMinute == currentMinuter)
                            {
                                //取出老的最新价格
                                decimal lastPrice = trendUnitsToday[trendUnitsToday.Count - 1].LastPrice;
                                //更新最新价格
                                trendUnitsToday[trendUnitsToday.Count - 1].LastPrice = simpleQuote.LastPrice;
                                //更新分钟实体线集合趋势单元最新的值
                                trendUnitsCollection[trendUnitsCollection.Count - 1][trendUnitsToday.Count - 1].LastPrice = simpleQuote.LastPrice;

                                //更新均价线 最新的值等于最新值加上新最新值与旧最新值做除数据size；
                                trendUnitsToday[trendUnitsToday.Count - 1].AveragePrice += (simpleQuote.LastPrice - lastPrice) / trendUnitsToday.Count;
                                // The average moves by (new − old) / Count because only one of
                                // Count equally weighted prices changed. For example, with 4
                                // points and a price revised from 10.00 to 10.20, the average
                                // rises by 0.05. The stored unit in trendUnitsCollection's last
                                // list is indexed with trendUnitsToday's count, so these two lists
                                // must be the same length.
                                decimal averagePrice = trendUnitsToday[trendUnitsToday.Count - 1].AveragePrice;
                                //更新成交量
                                trendUnitsToday[trendUnitsToday.Count - 1].DealVolume += vCountTrendlinePoint;

                                //更新成交额
                                trendUnitsToday[trendUnitsToday.Count - 1].DealBalance += thisvCountTrendlinePoint;

                                //更新最新value值
                                trendlineseries.TrendLinePoints[trendlineseries.TrendLinePoints.Count - 1].Data = simpleQuote.LastPrice;
                                //更新均价
                                trendlineseriesAverage.TrendLinePoints[trendlineseriesAverage.TrendLinePoints.Count - 1].Data += (simpleQuote.LastPrice - lastPrice) / trendUnitsToday.Count;
                                // The average line's last point gets the same shift, also divided
                                // by trendUnitsToday.Count rather than by the line's own length.
                                // The plotted average and the stored AveragePrice therefore agree
                                // only while the two have the same number of points.
                                decimal averageValue = trendlineseriesAverage.TrendLinePoints[trendlineseriesAverage.TrendLinePoints.Count - 1].Data;

                                //更新交易量的值
                                columnseries.ColumnPoints[columnseries.ColumnPoints.Count - 1].Data += vCountTrendlinePoint;
                                // tradebalances gets this snapshot's turnover delta added to its
                                // last entry, just as the volume column gets the quantity delta.
                                // Each snapshot in a minute adds only what happened since the
                                // previous one, so together they sum to the minute's total.
                                tradebalances[tradebalances.Count - 1] += thisvCountTrendlinePoint;


                                // Indicators are recalculated only when an auxiliary panel exists.
                                // That panel is taken from aidedChartPanels at chartPanels.Count −
                                // 2.
                                if (chartPanels.Count > 3)
                                {
                                    // For example, with four panels in chartPanels, the auxiliary
                                    // panel read is aidedChartPanels[2]. The test counts
                                    // chartPanels while the index goes into aidedChartPanels, so
                                    // the two collections have to keep that relation.
                                    ChartPanel assistentChartPanel = aidedChartPanels[chartPanels.Count - 2];

                                    // Series are handled in list order, and several cases read
                                    // values that earlier cases have just written (K before D and
                                    // J, DIFF before DEA, BBIBOLL before UPR and DWN).
                                    foreach (TrendLineSeries trendLineSeries in assistentChartPanel.TrendLineSeriesList)
                                    {
                                        // This switch has no cases for DOWN, UPER or ZERO, so
                                        // those series are left as they are when a minute is
                                        // revised. They gain points only in the append path.
                                        switch (trendLineSeries.TrendLineName)
                                        {
                                            case "K":
                                                if (trendLineSeries.TrendLinePoints.Count > 1)
                                                {
                                                    decimal max = trendlineseries.TrendLinePoints[trendlineseries.TrendLinePoints.Count - 1].Data;
                                                    decimal min = trendlineseries.TrendLinePoints[trendlineseries.TrendLinePoints.Count - 1].Data;
                                                    // This scans the last Periods[0] price points for
                                                    // the high and the low.
                                                    for (int i = trendlineseries.TrendLinePoints.Count - 1; i > trendlineseries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[0]; --i)
                                                    {
                                                        // For example, with Periods[0] = 9 and 20 price
                                                        // points, i runs from 19 down to 11, which is nine
                                                        // points. With only 5 points, the negative indices
                                                        // are skipped and all five are scanned.
                                                        if (i >= 0)
                                                        {
                                                            if (trendlineseries.TrendLinePoints[i].Data > max)
                                                                max = trendlineseries.TrendLinePoints[i].Data;

                                                            if (trendlineseries.TrendLinePoints[i].Data < min)
                                                                min = trendlineseries.TrendLinePoints[i].Data;
                                                        }

                                                    }
                                                    // rsv is a fraction from 0 to 1. It is 0 when the
                                                    // newest price is the window's low and 1 when it is
                                                    // the high. A flat window, where max equals min,
                                                    // leaves it at 0 and avoids dividing by zero.
                                                    decimal rsv = 0;
                                                    if (max != min)
                                                        rsv = (trendlineseries.TrendLinePoints[trendlineseries.TrendLinePoints.Count - 1].Data - min) / (max - min);

                                                    // K blends the previous K point with rsv using
                                                    // weights (N−1)/N and 1/N, where N = Periods[1]. For
                                                    // example, with N = 3, a previous K of 60 and rsv of
                                                    // 0.5, K = 40 + 0.1667 ≈ 40.17. Reading Count − 2
                                                    // needs at least two K points, which the guard above
                                                    // ensures.
                                                    decimal kv = Convert.ToDecimal(assistentChartPanel.Periods[1] - 1) / assistentChartPanel.Periods[1] * trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 2].Data + 1 / Convert.ToDecimal(assistentChartPanel.Periods[1]) * rsv;
                                                    if (kv < 0)
                                                        kv = 0;
                                                    else if (kv > 100)
                                                        kv = 100;

                                                    trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = kv;



                                                }
                                                break;
                                            case "D":
                                                if (trendLineSeries.TrendLinePoints.Count > 1)
                                                {
                                                    TrendLineSeries trendLineKSeries = assistentChartPanel.FindTrendLineSeries("K");
                                                    // kData is the K value written a moment ago in this
                                                    // same loop, so D reflects this snapshot's price.
                                                    // The D formula mirrors K, with Periods[2] in place
                                                    // of Periods[1].
                                                    decimal kData = trendLineKSeries.TrendLinePoints[trendLineKSeries.TrendLinePoints.Count - 1].Data;
                                                    // D smooths the fresh K value against the previous D
                                                    // point in the same way, with N = Periods[2]. K must
                                                    // therefore be handled before D in this panel's
                                                    // series list.
                                                    decimal dv = Convert.ToDecimal(assistentChartPanel.Periods[2] - 1) / assistentChartPanel.Periods[2] * trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 2].Data + 1 / Convert.ToDecimal(assistentChartPanel.Periods[2]) * kData;
                                                    if (dv < 0)
                                                        dv = 0;
                                                    else if (dv > 100)
                                                        dv = 100;

                                                    trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = dv;
                                                }
                                                break;
                                            case "J":
                                                // J only needs the newest K and D points, so a
                                                // single J point is enough. The K and D guards need
                                                // two.
                                                if (trendLineSeries.TrendLinePoints.Count > 0)
                                                {
                                                    TrendLineSeries trendLineKSeries = assistentChartPanel.FindTrendLineSeries("K");
                                                    TrendLineSeries trendLineDSeries = assistentChartPanel.FindTrendLineSeries("D");
                                                    decimal kData = trendLineKSeries.TrendLinePoints[trendLineKSeries.TrendLinePoints.Count - 1].Data;
                                                    decimal dData = trendLineDSeries.TrendLinePoints[trendLineDSeries.TrendLinePoints.Count - 1].Data;
                                                    // J = 3K − 2D, clamped to 0..100 like K and D. For
                                                    // example, K = 50 and D = 40 give 70.
                                                    decimal jv = 3 * kData - 2 * dData;
                                                    if (jv < 0)
                                                        jv = 0;
                                                    else if (jv > 100)
                                                        jv = 100;

                                                    trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = jv;
                                                }
                                                break;
                                            case "DIFF":
                                                if (trendLineSeries.TrendLinePoints.Count > 0)
                                                {
                                                    // The two weights are 2/(Periods[0]+1) and
                                                    // 2/(Periods[1]+1), whatever those periods are set
                                                    // to on this panel.
                                                    decimal ema12 = 2 / Convert.ToDecimal(assistentChartPanel.Periods[0] + 1);
                                                    decimal ema26 = 2 / Convert.ToDecimal(assistentChartPanel.Periods[1] + 1);

                                                    // An EMA is linear in its latest input, so revising
                                                    // the last price by Δ moves DIFF by (α12 − α26)·Δ,
                                                    // where α = 2/(period+1). With periods 12 and 26
                                                    // that is (2/13 − 2/27)·Δ ≈ 0.0798·Δ, and the
                                                    // earlier history is not replayed.
                                                    decimal value = (ema12 - ema26) * (trendlineseries.TrendLinePoints[trendlineseries.TrendLinePoints.Count - 1].Data - lastPrice);
                                                    // The price line's last point already holds the new
                                                    // price, and lastPrice was captured before it was
                                                    // overwritten, so the bracket is exactly the
                                                    // revision Δ. A second snapshot in the same minute
                                                    // adds only its own Δ on top.
                                                    trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += value;
                                                }
                                                break;
                                            case "DEA":
                                                if (trendLineSeries.TrendLinePoints.Count > 1)
                                                {
                                                    decimal dea9 = 2 / Convert.ToDecimal(assistentChartPanel.Periods[2] + 1);
                                                    TrendLineSeries trendLineDIFFSeries = assistentChartPanel.FindTrendLineSeries("DIFF");
                                                    // The new DIFF is blended with the previous DEA
                                                    // point, using weight
                                                    // 2/(Periods[2]+1). With Periods[2] = 9 the weight
                                                    // is 0.2.
                                                    decimal value = dea9 * trendLineDIFFSeries.TrendLinePoints[trendLineDIFFSeries.TrendLinePoints.Count - 1].Data + (1 - dea9) * trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 2].Data;
                                                    // For example, a DIFF of 0.05, a previous DEA of
                                                    // 0.03 and a weight of 0.2 give 0.2·0.05 + 0.8·0.03
                                                    // = 0.034, which overwrites the newest DEA point.
                                                    trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = value;

                                                }
                                                break;
                                            case "RSI1":
                                                {
                                                    decimal a1 = 0;
                                                    decimal a2 = 0;
                                                    // While the series is shorter than the period, every
                                                    // available move is used instead of a fixed window.
                                                    if (trendLineSeries.TrendLinePoints.Count - 1 >= assistentChartPanel.Periods[0])
                                                    {

                                                        // When Count − 1 ≥ Periods[0], the lowest i is Count
                                                        // − Periods[0], which is at least 1, so i − 1 never
                                                        // goes negative. For example, 15 RSI points with
                                                        // Periods[0] = 14 sum the 14 moves from index 14
                                                        // down to 1.
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[0]; --i)
                                                        {
                                                            // RSI is the sum of upward moves divided by the sum
                                                            // of absolute moves, times 100. For example, moves
                                                            // of +0.2, −0.1 and +0.1 give 0.3 / 0.4 · 100 = 75.
                                                            // Price points are indexed with the RSI series'
                                                            // count, so the two series must stay the same
                                                            // length.
                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }

                                                    }
                                                    else
                                                    {
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i >= 1; --i)
                                                        {
                                                            // The scan stops when the price series is too short
                                                            // to hold index i − 1.
                                                            if (trendlineseries.TrendLinePoints.Count <= i - 1)
                                                            {
                                                                break;
                                                            }
                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }
                                                    }
                                                    // When there was no price movement, the previous RSI
                                                    // value is left in place.
                                                    if (a2 != 0)
                                                    {
                                                        // a1 is never larger than a2, because each upward
                                                        // move adds the same amount to both. The result
                                                        // therefore stays between 0 and 100 and replaces
                                                        // only the newest RSI1 point.
                                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = a1 / a2 * 100;
                                                    }
                                                }
                                                break;
                                            case "RSI2":
                                                {
                                                    decimal a1 = 0;
                                                    decimal a2 = 0;
                                                    // RSI2 and RSI3 repeat the RSI1 calculation with
                                                    // Periods[1] and Periods[2] as the window length,
                                                    // and they also overwrite only their newest point.
                                                    if (trendLineSeries.TrendLinePoints.Count - 1 >= assistentChartPanel.Periods[1])
                                                    {
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[1]; --i)
                                                        {
                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i >= 1; --i)
                                                        {

                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }
                                                    }
                                                    if (a2 != 0)
                                                    {
                                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = a1 / a2 * 100;
                                                    }
                                                }
                                                break;
                                            case "RSI3":
                                                {
                                                    decimal a1 = 0;
                                                    decimal a2 = 0;
                                                    if (trendLineSeries.TrendLinePoints.Count - 1 >= assistentChartPanel.Periods[2])
                                                    {
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[2]; --i)
                                                        {
                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i >= 1; --i)
                                                        {

                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }
                                                    }
                                                    if (a2 != 0)
                                                    {
                                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = a1 / a2 * 100;
                                                    }
                                                }
                                                break;
                                            case "BBIBOLL":
                                                if (trendLineSeries.TrendLinePoints.Count - 1 >= 23)
                                                {
                                                    // c12 is the revision Δ of the newest price. It is
                                                    // read from the price line at the BBI series' last
                                                    // index, which is the newest price only while both
                                                    // series have the same length.
                                                    decimal c12 = trendlineseries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data - lastPrice;

                                                    // Each of the 3-, 6-, 12- and 24-point means moves
                                                    // by Δ/n when only the newest price changes. BBI
                                                    // therefore moves by the average of those four
                                                    // shifts. For example, Δ = 0.24 gives (0.08 + 0.04 +
                                                    // 0.02 + 0.01) / 4 = 0.0375.
                                                    trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data += (c12 / 3 + c12 / 6 + c12 / 12 + c12 / 24) / 4;

                                                }
                                                break;
                                            case "UPR":
                                                // Bands need 24 BBI points plus Periods[1] more
                                                // before they have a full window.
                                                if (trendLineSeries.TrendLinePoints.Count - 1 >= 22 + assistentChartPanel.Periods[1])
                                                {
                                                    // The threshold of 22 + Periods[1] means, for
                                                    // Periods[1] = 4, at least 27 UPR points. For
                                                    // example, BBI values of 10.0, 10.2, 10.0 and 10.2
                                                    // give a mean of 10.1, squared deviations of 0.01
                                                    // each, y = 0.04 and s = √0.01 = 0.1. The newest BBI
                                                    // value in the window is the one revised earlier in
                                                    // this loop.
                                                    decimal count = 0;
                                                    for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[1]; --i)
                                                    {
                                                        count += assistentChartPanel.FindTrendLineSeries("BBIBOLL").TrendLinePoints[i].Data;

                                                    }
                                                    // Dividing by Periods[1] gives the plain mean. A
                                                    // Periods[1] of zero would throw here, and the
                                                    // exception would end in the catch block.
                                                    decimal averageValue2 = count / assistentChartPanel.Periods[1];
                                                    decimal y = 0;
                                                    // Each deviation passes through double for Math.Pow,
                                                    // and the square root is also taken in double. s
                                                    // therefore has double precision even though the
                                                    // result is stored as decimal.
                                                    for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[1]; --i)
                                                        y += (decimal)System.Math.Pow((double)(assistentChartPanel.FindTrendLineSeries("BBIBOLL").TrendLinePoints[i].Data - averageValue2), 2);
                                                    // s is the square root of the mean squared
                                                    // deviation of the last Periods[1] BBI values from
                                                    // their mean.
                                                    decimal s = (decimal)Math.Sqrt((double)(y / assistentChartPanel.Periods[1]));

                                                    // The upper band is BBI plus Periods[0]·s. For
                                                    // example, a BBI of 10, Periods[0] = 2 and s = 0.1
                                                    // give 10.2.
                                                    trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = assistentChartPanel.FindTrendLineSeries("BBIBOLL").TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data + assistentChartPanel.Periods[0] * s;
                                                }
                                                break;
                                            case "DWN":
                                                {
                                                    // The variable named bbiboll here holds the UPR
                                                    // series, so the mirror below subtracts the upper
                                                    // band that was just revised.
                                                    TrendLineSeries bbiboll = assistentChartPanel.FindTrendLineSeries("UPR");


                                                    if (trendLineSeries.TrendLinePoints.Count - 1 >= 22 + assistentChartPanel.Periods[1])
                                                    {
                                                        // The lower band is the mirror of the upper band
                                                        // around BBI: 2·BBI − UPR equals BBI − Periods[0]·s.
                                                        // It depends on UPR having been revised first.
                                                        trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data = 2 * assistentChartPanel.FindTrendLineSeries("BBIBOLL").TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data - bbiboll.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data;

                                                    }
                                                }
                                                break;

                                        }
                                    }
                                    //遍历想进行MACD的指标计算单独处理

                                    foreach (ColumnSeries columnSeries in assistentChartPanel.ColumnSeriesList)
                                    {
                                        switch (columnSeries.ColumnName)
                                        {
                                            case "MACDFS":
                                                if (columnSeries.ColumnPoints.Count > 0)
                                                {
                                                    // The column loop runs after every trend series has
                                                    // been revised, so DIFF and DEA here already reflect
                                                    // this snapshot.
                                                    TrendLineSeries trendLineDIFFSeries = assistentChartPanel.FindTrendLineSeries("DIFF");
                                                    TrendLineSeries trendLineDEASeries = assistentChartPanel.FindTrendLineSeries("DEA");
                                                    // The MACD column is twice DIFF minus DEA. For
                                                    // example, a DIFF of 0.05 and a DEA of 0.03 give
                                                    // 0.04.
                                                    decimal value = 2 * (trendLineDIFFSeries.TrendLinePoints[trendLineDIFFSeries.TrendLinePoints.Count - 1].Data - trendLineDEASeries.TrendLinePoints[trendLineDEASeries.TrendLinePoints.Count - 1].Data);
                                                    columnSeries.ColumnPoints[columnSeries.ColumnPoints.Count - 1].Data = value;
                                                }
                                                break;
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // j stays −1 unless the new minute is the first one after a break
                                // that qualifies. In that case it holds the break's index into
                                // breakTimes. The loop stops one short of the array's end.
                                int j = -1;
                                //寻找推送过来的数据是否已经添加到数据集中
                                for (int i = 0; i < intervalMinuterCapacity.Length - 1; ++i)
                                {
                                    // intervalMinuterCapacity holds cumulative minute counts, as
                                    // the load reads it. Minute intervalMinuterCapacity[i] + 1 is
                                    // where the load pads break i, so a quote for it after a break
                                    // shorter than 30 minutes first adds one filler minute per
                                    // minute of that break.
                                    if (simpleQuote.CurrentMinute == intervalMinuterCapacity[i] + 1 && breakTimes[i].Value.Subtract(breakTimes[i].Key).TotalMinutes < 30)
                                    {
                                        j = i;
                                        break;
                                    }
                                }

                                //叠加时间序列比较长才执行	//如果长时间的  分钟数没在里面 就补另外的分钟  往前补  如果短 也需要补
                                if (-1 != j)
                                {
                                    // Convert.ToInt32 rounds TotalMinutes to a whole count. For
                                    // example, a 15-minute break produces 15 filler minutes.
                                    // Filler points are created without setting Time, and
                                    // tradebalances is not extended by this loop.
                                    int breakMinutes = Convert.ToInt32(breakTimes[j].Value.Subtract(breakTimes[j].Key).TotalMinutes);
                                    // Each gap minute repeats the last price and average with zero
                                    // volume, so the line stays flat instead of jumping across the
                                    // gap.
                                    for (int i = 0; i < breakMinutes; ++i)
                                    {
                                        // Each filler copies the last unit of trendUnitsToday with
                                        // zero volume. DealBalance is left at its default.
                                        trendUnitsCollection[trendUnitsCollection.Count - 1].Add(new TrendUnitEx { LastPrice = trendUnitsToday[trendUnitsToday.Count - 1].LastPrice, AveragePrice = trendUnitsToday[trendUnitsToday.Count - 1].AveragePrice, DealVolume = 0 });
                                        // The price and average points read back the filler unit
                                        // just added, so the line and the stored unit hold
                                        // identical values.
                                        trendlineseries.TrendLinePoints.Add(new TrendLinePoint { Data = trendUnitsCollection[trendUnitsCollection.Count - 1][trendUnitsCollection[trendUnitsCollection.Count - 1].Count - 1].LastPrice });
                                        trendlineseriesAverage.TrendLinePoints.Add(new TrendLinePoint { Data = trendUnitsCollection[trendUnitsCollection.Count - 1][trendUnitsCollection[trendUnitsCollection.Count - 1].Count - 1].AveragePrice });
                                        // Each gap minute gets a zero volume column, so no trading
                                        // is drawn for the break.
                                        columnseries.ColumnPoints.Add(new ColumnPoint { Data = 0 });
                                    }

                                    foreach (KeyValuePair<StockCodeInfo, List<List<TrendUnitEx>>> superposed in superposedTrendUnitsCollection)
                                    {
                                        // trendUnitExs refers to the same list that receives the
                                        // fillers, so each filler copies the one added just before
                                        // it. All of them carry the overlay's last real values.
                                        List<TrendUnitEx> trendUnitExs = superposed.Value[superposed.Value.Count - 1];

                                        // Overlaid stocks receive the same number of filler points
                                        // so their lines stay index-aligned with the main line.
                                        for (int i = 0; i < breakMinutes; ++i)
                                        {
                                            superposed.Value[superposed.Value.Count - 1].Add(new TrendUnitEx { LastPrice = trendUnitExs[trendUnitExs.Count - 1].LastPrice, DealVolume = 0, AveragePrice = trendUnitExs[trendUnitExs.Count - 1].AveragePrice });

                                            // Overlay lines are found in the TimeLine panel by the
                                            // name StockID + "TimeLine". The overlay branch
                                            // further down uses the same naming.
                                            chartPanels["TimeLine"].FindTrendLineSeries(superposed.Key.StockID + "TimeLine").TrendLinePoints.Add(new TrendLinePoint { Data = superposed.Value[superposed.Value.Count - 1][superposed.Value[superposed.Value.Count - 1].Count - 1].LastPrice });
                                        }
                                    }
                                }

                                //推送的数据新增
                                TrendUnitEx trendMovUnitEx = new TrendUnitEx();
                                // Unlike the revise path, the new minute takes its average
                                // directly from the snapshot's wavg instead of deriving it from
                                // the previous average.
                                trendMovUnitEx.LastPrice = simpleQuote.LastPrice;
                                trendMovUnitEx.AveragePrice = simpleQuote.wavg;
                                // The stored unit keeps the cumulative count, while the volume
                                // column below receives only this snapshot's increment.
                                trendMovUnitEx.DealVolume = Convert.ToUInt64(simpleQuote.Volume / simpleQuote.Hand);
                                // DealBalance likewise stores the snapshot's cumulative turnover,
                                // while tradebalances below receives only the delta.
                                trendMovUnitEx.DealBalance = simpleQuote.turnover;

                                // The unit is appended to the last list in trendUnitsCollection,
                                // which is the list the revise path indexes for the current
                                // minute.
                                trendUnitsCollection[trendUnitsCollection.Count - 1].Add(trendMovUnitEx);
                                //添加折线图数据进去
                                TrendLinePoint trendLinePoint = new TrendLinePoint();
                                trendLinePoint.Data = trendMovUnitEx.LastPrice;
                                // The snapshot's minute number is the Time shared by the appended
                                // price, average and volume points.
                                trendLinePoint.Time = Convert.ToUInt64(simpleQuote.CurrentMinute);
                                trendlineseries.TrendLinePoints.Add(trendLinePoint);
                                //添加均价线
                                TrendLinePoint averageLinePoint = new TrendLinePoint();
                                averageLinePoint.Data = trendMovUnitEx.AveragePrice;
                                averageLinePoint.Time = Convert.ToUInt64(simpleQuote.CurrentMinute);
                                trendlineseriesAverage.TrendLinePoints.Add(averageLinePoint);

                                ColumnPoint columnPoint = new ColumnPoint();
                                // The column holds the increment since the last applied snapshot,
                                // not the cumulative total.
                                columnPoint.Data = vCountTrendlinePoint;
                                columnPoint.Time = Convert.ToUInt64(simpleQuote.CurrentMinute);
                                columnseries.ColumnPoints.Add(columnPoint);
                                // tradebalances runs parallel to the volume columns, with one
                                // turnover delta per minute.
                                tradebalances.Add(thisvCountTrendlinePoint);

                                if (chartPanels.Count > 3)
                                {
                                    // The same panel is chosen as in the revise path. Here each
                                    // case appends one point instead of overwriting, and every
                                    // case that reads a partner series relies on that partner
                                    // having been appended already in this loop.
                                    ChartPanel assistentChartPanel = aidedChartPanels[chartPanels.Count - 2];

                                    foreach (TrendLineSeries trendLineSeries in assistentChartPanel.TrendLineSeriesList)
                                    {
                                        // A series whose name matches no case gets no new point
                                        // and would fall one point behind the price line each
                                        // minute.
                                        switch (trendLineSeries.TrendLineName)
                                        {
                                            case "K":
                                                {
                                                    // The price line already contains the new price, so
                                                    // the window scan and rsv include it. The i >= 0
                                                    // test in the loop condition stops at the first
                                                    // point when fewer than Periods[0] prices exist.
                                                    decimal max = trendlineseries.TrendLinePoints[trendlineseries.TrendLinePoints.Count - 1].Data;
                                                    decimal min = trendlineseries.TrendLinePoints[trendlineseries.TrendLinePoints.Count - 1].Data;
                                                    for (int i = trendlineseries.TrendLinePoints.Count - 1; i >= 0 && i > trendlineseries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[0]; --i)
                                                    {

                                                        if (trendlineseries.TrendLinePoints[i].Data > max)
                                                            max = trendlineseries.TrendLinePoints[i].Data;

                                                        if (trendlineseries.TrendLinePoints[i].Data < min)
                                                            min = trendlineseries.TrendLinePoints[i].Data;
                                                    }
                                                    decimal rsv = 0;
                                                    if (max != min)
                                                        rsv = (trendlineseries.TrendLinePoints[trendlineseries.TrendLinePoints.Count - 1].Data - min) / (max - min);

                                                    // The price series already holds the new point at
                                                    // this stage, so its Count − 2 addresses the last
                                                    // existing K point as long as the two series are
                                                    // aligned.
                                                    decimal kv = Convert.ToDecimal(assistentChartPanel.Periods[1] - 1) / assistentChartPanel.Periods[1] * trendLineSeries.TrendLinePoints[trendlineseries.TrendLinePoints.Count - 2].Data + 1 / Convert.ToDecimal(assistentChartPanel.Periods[1]) * rsv;
                                                    if (kv < 0)
                                                        kv = 0;
                                                    else if (kv > 100)
                                                        kv = 100;

                                                    // Appending rather than overwriting makes this K the
                                                    // newest point, which is the one D and J read later
                                                    // in the loop.
                                                    TrendLinePoint kvTrendPoint = new TrendLinePoint { Data = kv };
                                                    trendLineSeries.TrendLinePoints.Add(kvTrendPoint);
                                                    break;
                                                }
                                            case "D":
                                                {
                                                    TrendLineSeries trendLineKSeries = assistentChartPanel.FindTrendLineSeries("K");
                                                    decimal kData = trendLineKSeries.TrendLinePoints[trendLineKSeries.TrendLinePoints.Count - 1].Data;
                                                    // D has not been appended yet, so Count − 1 is its
                                                    // last existing point. The revise path reads Count −
                                                    // 2 because there the newest point is the one being
                                                    // replaced. For example, a previous D of 40, a new K
                                                    // of 70 and Periods[2] = 3 give 26.67 + 23.33 = 50.
                                                    decimal dv = Convert.ToDecimal(assistentChartPanel.Periods[2] - 1) / assistentChartPanel.Periods[2] * trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data + 1 / Convert.ToDecimal(assistentChartPanel.Periods[2]) * kData;
                                                    if (dv < 0)
                                                        dv = 0;
                                                    else if (dv > 100)
                                                        dv = 100;

                                                    TrendLinePoint dvTrendPoint = new TrendLinePoint { Data = dv };
                                                    trendLineSeries.TrendLinePoints.Add(dvTrendPoint);
                                                }
                                                break;
                                            case "J":
                                                {
                                                    TrendLineSeries trendLineKSeries = assistentChartPanel.FindTrendLineSeries("K");
                                                    TrendLineSeries trendLineDSeries = assistentChartPanel.FindTrendLineSeries("D");
                                                    decimal kData = trendLineKSeries.TrendLinePoints[trendLineKSeries.TrendLinePoints.Count - 1].Data;
                                                    decimal dData = trendLineDSeries.TrendLinePoints[trendLineDSeries.TrendLinePoints.Count - 1].Data;

                                                    decimal jv = 3 * kData - 2 * dData;
                                                    if (jv < 0)
                                                        jv = 0;
                                                    else if (jv > 100)
                                                        jv = 100;

                                                    TrendLinePoint jvTrendPoint = new TrendLinePoint { Data = jv };
                                                    trendLineSeries.TrendLinePoints.Add(jvTrendPoint);
                                                }
                                                break;
                                            case "DIFF":
                                                {
                                                    decimal ema12 = 2 / Convert.ToDecimal(assistentChartPanel.Periods[0] + 1);
                                                    decimal ema26 = 2 / Convert.ToDecimal(assistentChartPanel.Periods[1] + 1);

                                                    // The new DIFF is the previous DIFF plus (α12 − α26)
                                                    // times the change from the previous price point to
                                                    // the new one.
                                                    decimal diffChange = (ema12 - ema26) * (trendlineseries.TrendLinePoints[trendlineseries.TrendLinePoints.Count - 1].Data - trendlineseries.TrendLinePoints[trendlineseries.TrendLinePoints.Count - 2].Data);
                                                    // For example, with periods 12 and 26 and a price
                                                    // moving from 10.00 to 10.10, diffChange ≈ 0.0798 ×
                                                    // 0.10 ≈ 0.008, which is added to the previous DIFF.
                                                    decimal value = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 1].Data + diffChange;

                                                    TrendLinePoint trendPoint = new TrendLinePoint { Data = value };
                                                    trendLineSeries.TrendLinePoints.Add(trendPoint);
                                                }
                                                break;
                                            case "DEA":
                                                {
                                                    decimal dea9 = 2 / Convert.ToDecimal(assistentChartPanel.Periods[2] + 1);
                                                    TrendLineSeries trendLineDIFFSeries = assistentChartPanel.FindTrendLineSeries("DIFF");
                                                    // DIFF has already been appended in this loop, so
                                                    // its Count − 2 is DEA's last existing index. This
                                                    // only holds if DIFF comes before DEA in the series
                                                    // list.
                                                    decimal value = dea9 * trendLineDIFFSeries.TrendLinePoints[trendLineDIFFSeries.TrendLinePoints.Count - 1].Data + (1 - dea9) * trendLineSeries.TrendLinePoints[trendLineDIFFSeries.TrendLinePoints.Count - 2].Data;

                                                    TrendLinePoint trendPoint = new TrendLinePoint { Data = value };
                                                    trendLineSeries.TrendLinePoints.Add(trendPoint);
                                                }
                                                break;
                                            case "RSI1":
                                                {
                                                    decimal a1 = 0;
                                                    decimal a2 = 0;
                                                    // The window here is based on the RSI series' length
                                                    // before its new point is added, while the price
                                                    // line already holds one more point than that.
                                                    if (trendLineSeries.TrendLinePoints.Count - 1 >= assistentChartPanel.Periods[0])
                                                    {
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[0]; --i)
                                                        {
                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > 0; --i)
                                                        {
                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }
                                                    }
                                                    TrendLinePoint rsiPoint = new TrendLinePoint();
                                                    // A zero move sum carries the previous RSI1 value
                                                    // forward, so the series stays as long as the
                                                    // price line.
                                                    rsiPoint.Data = RsiValue(trendLineSeries, a1, a2);

                                                    trendLineSeries.TrendLinePoints.Add(rsiPoint);
                                                }
                                                break;
                                            case "RSI2":
                                                {
                                                    decimal a1 = 0;
                                                    decimal a2 = 0;
                                                    if (trendLineSeries.TrendLinePoints.Count - 1 >= assistentChartPanel.Periods[1])
                                                    {
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[1]; --i)
                                                        {
                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i >= 1; --i)
                                                        {
                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }
                                                    }
                                                    // With no price movement the previous RSI2 value is
                                                    // carried forward.
                                                    TrendLinePoint rsiPoint = new TrendLinePoint { Data = RsiValue(trendLineSeries, a1, a2) };
                                                    trendLineSeries.TrendLinePoints.Add(rsiPoint);
                                                }
                                                break;
                                            case "RSI3":
                                                {
                                                    decimal a1 = 0;
                                                    decimal a2 = 0;
                                                    if (trendLineSeries.TrendLinePoints.Count - 1 >= assistentChartPanel.Periods[2])
                                                    {
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[2]; --i)
                                                        {
                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i >= 1; --i)
                                                        {
                                                            decimal count = trendlineseries.TrendLinePoints[i].Data - trendlineseries.TrendLinePoints[i - 1].Data;
                                                            a1 += count > 0 ? count : 0;
                                                            a2 += System.Math.Abs(count);

                                                        }
                                                    }
                                                    TrendLinePoint rsiPoint = new TrendLinePoint { Data = RsiValue(trendLineSeries, a1, a2) };
                                                    trendLineSeries.TrendLinePoints.Add(rsiPoint);
                                                }
                                                break;
                                            case "BBIBOLL":
                                                {
                                                    TrendLinePoint bbibollPoint = new TrendLinePoint();
                                                    // BBI needs 24 prices, so it starts at the 24th
                                                    // point.
                                                    if (trendLineSeries.TrendLinePoints.Count - 1 >= 23)
                                                    {
                                                        // The window starts 25 points back. Running sums are
                                                        // built for windows of 3, 6, 12 and 24 by adding
                                                        // each point and subtracting the point that falls
                                                        // out of the window. The four means are then
                                                        // averaged.
                                                        int weekIndex = trendLineSeries.TrendLinePoints.Count - 25;
                                                        // Offsets 0 to 2 feed all four sums. After each size
                                                        // threshold (2, 5, 11 and 23), later offsets also
                                                        // subtract an earlier point, at i − 2, i − 5, i − 11
                                                        // and i − 23, from the matching sum.
                                                        decimal count3 = 0, count6 = 0, count12 = 0, count24 = 0;
                                                        for (int i = weekIndex; i <= trendLineSeries.TrendLinePoints.Count - 1; ++i)
                                                        {
                                                            if (i - weekIndex <= 2)
                                                            {
                                                                count3 += trendlineseries.TrendLinePoints[i].Data;
                                                                count6 += trendlineseries.TrendLinePoints[i].Data;
                                                                count12 += trendlineseries.TrendLinePoints[i].Data;
                                                                count24 += trendlineseries.TrendLinePoints[i].Data;
                                                            }
                                                            else if (i - weekIndex <= 5)
                                                            {
                                                                count3 += trendlineseries.TrendLinePoints[i].Data;
                                                                count3 -= trendlineseries.TrendLinePoints[i - 2].Data;
                                                                count6 += trendlineseries.TrendLinePoints[i].Data;
                                                                count12 += trendlineseries.TrendLinePoints[i].Data;
                                                                count24 += trendlineseries.TrendLinePoints[i].Data;
                                                            }
                                                            else if (i - weekIndex <= 11)
                                                            {
                                                                count3 += trendlineseries.TrendLinePoints[i].Data;
                                                                count3 -= trendlineseries.TrendLinePoints[i - 2].Data;
                                                                count6 += trendlineseries.TrendLinePoints[i].Data;
                                                                count6 -= trendlineseries.TrendLinePoints[i - 5].Data;
                                                                count12 += trendlineseries.TrendLinePoints[i].Data;
                                                                count24 += trendlineseries.TrendLinePoints[i].Data;
                                                            }
                                                            else if (i - weekIndex <= 23)
                                                            {
                                                                count3 += trendlineseries.TrendLinePoints[i].Data;
                                                                count3 -= trendlineseries.TrendLinePoints[i - 2].Data;
                                                                count6 += trendlineseries.TrendLinePoints[i].Data;
                                                                count6 -= trendlineseries.TrendLinePoints[i - 5].Data;
                                                                count12 += trendlineseries.TrendLinePoints[i].Data;
                                                                count12 -= trendlineseries.TrendLinePoints[i - 11].Data;
                                                                count24 += trendlineseries.TrendLinePoints[i].Data;

                                                            }
                                                            else
                                                            {
                                                                count3 += trendlineseries.TrendLinePoints[i].Data;
                                                                count3 -= trendlineseries.TrendLinePoints[i - 2].Data;
                                                                count6 += trendlineseries.TrendLinePoints[i].Data;
                                                                count6 -= trendlineseries.TrendLinePoints[i - 5].Data;
                                                                count12 += trendlineseries.TrendLinePoints[i].Data;
                                                                count12 -= trendlineseries.TrendLinePoints[i - 11].Data;
                                                                count24 += trendlineseries.TrendLinePoints[i].Data;
                                                                count24 -= trendlineseries.TrendLinePoints[i - 23].Data;
                                                            }
                                                        }

                                                        bbibollPoint.Data = (count3 / 3 + count6 / 6 + count12 / 12 + count24 / 24) / 4;

                                                    }
                                                    else
                                                    {
                                                        // decimal.MinValue fills the slot until there is
                                                        // enough history, which keeps every indicator point
                                                        // at the same index as its price point.
                                                        bbibollPoint.Data = decimal.MinValue;

                                                    }

                                                    // A point is appended in both cases, so the BBI
                                                    // series grows by exactly one each minute.
                                                    trendLineSeries.TrendLinePoints.Add(bbibollPoint);
                                                }
                                                break;
                                            case "UPR":
                                                {
                                                    TrendLinePoint upperPoint = new TrendLinePoint();
                                                    if (trendLineSeries.TrendLinePoints.Count - 1 >= 22 + assistentChartPanel.Periods[1])
                                                    {
                                                        decimal count = 0;
                                                        // BBIBOLL is handled earlier in the list, so bbiboll
                                                        // already has this minute's point. The upper band
                                                        // adds Periods[0]·s to that newest BBI value.
                                                        TrendLineSeries bbiboll = assistentChartPanel.FindTrendLineSeries("BBIBOLL");
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[1]; --i)
                                                        {
                                                            count += bbiboll.TrendLinePoints[i].Data;

                                                        }
                                                        decimal averageValue2 = count / assistentChartPanel.Periods[1];
                                                        decimal y = 0;
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[1]; --i)
                                                            y += (decimal)System.Math.Pow((double)(assistentChartPanel.FindTrendLineSeries("BBIBOLL").TrendLinePoints[i].Data - averageValue2), 2);
                                                        decimal s = (decimal)Math.Sqrt((double)(y / assistentChartPanel.Periods[1]));

                                                        upperPoint.Data = bbiboll.TrendLinePoints[bbiboll.TrendLinePoints.Count - 1].Data + assistentChartPanel.Periods[0] * s;

                                                    }
                                                    else
                                                    {
                                                        upperPoint.Data = decimal.MinValue;

                                                    }
                                                    trendLineSeries.TrendLinePoints.Add(upperPoint);
                                                }
                                                break;
                                            case "DWN":
                                                {
                                                    TrendLinePoint downPoint = new TrendLinePoint();
                                                    if (trendLineSeries.TrendLinePoints.Count - 1 >= 22 + assistentChartPanel.Periods[1])
                                                    {
                                                        // The lower band repeats the UPR window and
                                                        // deviation calculation instead of mirroring the UPR
                                                        // point, as the revise path does. Here, then, it
                                                        // does not depend on UPR's position in the list.
                                                        decimal count = 0;
                                                        TrendLineSeries bbiboll = assistentChartPanel.FindTrendLineSeries("BBIBOLL");
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[1]; --i)
                                                        {
                                                            count += bbiboll.TrendLinePoints[i].Data;

                                                        }
                                                        decimal averageValue2 = count / assistentChartPanel.Periods[1];
                                                        decimal y = 0;
                                                        for (int i = trendLineSeries.TrendLinePoints.Count - 1; i > trendLineSeries.TrendLinePoints.Count - 1 - assistentChartPanel.Periods[1]; --i)
                                                            y += (decimal)System.Math.Pow((double)(assistentChartPanel.FindTrendLineSeries("BBIBOLL").TrendLinePoints[i].Data - averageValue2), 2);
                                                        decimal s = (decimal)Math.Sqrt((double)(y / assistentChartPanel.Periods[1]));

                                                        // This appends BBI − Periods[0]·s, the lower
                                                        // counterpart of the upper band appended above.
                                                        downPoint.Data = bbiboll.TrendLinePoints[bbiboll.TrendLinePoints.Count - 1].Data - assistentChartPanel.Periods[0] * s;


                                                    }
                                                    else
                                                    {
                                                        downPoint.Data = decimal.MinValue;

                                                    }
                                                    trendLineSeries.TrendLinePoints.Add(downPoint);
                                                }
                                                break;
                                            case "DOWN":
                                                {
                                                    // Reading Count − 2 in DOWN and UPER requires each
                                                    // series to hold at least two points already.
                                                    TrendLinePoint trendLinePoint1 = new TrendLinePoint();
                                                    // These lines carry their previous value forward, so
                                                    // each new minute adds a point and the series keeps
                                                    // the same length as the price line.
                                                    trendLinePoint1.Data = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 2].Data;
                                                    trendLineSeries.TrendLinePoints.Add(trendLinePoint1);
                                                }
                                                break;
                                            case "UPER":
                                                {
                                                    TrendLinePoint trendLinePoint1 = new TrendLinePoint();
                                                    trendLinePoint1.Data = trendLineSeries.TrendLinePoints[trendLineSeries.TrendLinePoints.Count - 2].Data;
                                                    trendLineSeries.TrendLinePoints.Add(trendLinePoint1);
                                                }
                                                break;
                                            case "ZERO":
                                                {
                                                    TrendLinePoint trendLinePoint1 = new TrendLinePoint();
                                                    // The zero reference line gains a point each minute
                                                    // to stay aligned.
                                                    trendLinePoint1.Data = 0;
                                                    trendLineSeries.TrendLinePoints.Add(trendLinePoint1);
                                                }
                                                break;
                                        }
                                    }
                                    //遍历想进行MACD的指标计算单独处理
                                    foreach (ColumnSeries columnSeries in assistentChartPanel.ColumnSeriesList)
                                    {
                                        switch (columnSeries.ColumnName)
                                        {
                                            case "MACDFS":
                                                {
                                                    // For example, a new DIFF of 0.06 and a new DEA of
                                                    // 0.04 append a column of 2 × 0.02 = 0.04.
                                                    ColumnPoint columnPoint1 = new ColumnPoint();
                                                    TrendLineSeries trendLineDIFFSeries = assistentChartPanel.FindTrendLineSeries("DIFF");
                                                    // DEA is indexed with DIFF's count. This works
                                                    // because the trend-series loop above has already
                                                    // appended to both before the column loop runs.
                                                    columnPoint1.Data = 2 * (trendLineDIFFSeries.TrendLinePoints[trendLineDIFFSeries.TrendLinePoints.Count - 1].Data - assistentChartPanel.FindTrendLineSeries("DEA").TrendLinePoints[trendLineDIFFSeries.TrendLinePoints.Count - 1].Data);
                                                    columnSeries.ColumnPoints.Add(columnPoint1);
                                                }
                                                break;
                                        }
                                    }




                                }
                                // The chart's minute is advanced only after the new point is
                                // appended, so the next snapshot for the same minute revises the
                                // point instead of adding another.
                                currentMinuter = simpleQuote.CurrentMinute;

                                //对叠加的组合线处理和分时线类似处理
                                foreach (KeyValuePair<StockCodeInfo, List<List<TrendUnitEx>>> superposed in superposedTrendUnitsCollection)
                                {
                                    // The main snapshot carries no data for overlays, so each
                                    // overlay gets a copy of its own last unit with zero volume.
                                    // Its real price arrives through the overlay branch below.
                                    List<TrendUnitEx> superposedUnits = superposed.Value[superposed.Value.Count - 1];
                                    TrendUnitEx superposedUnitEx = new TrendUnitEx();
                                    superposedUnitEx.LastPrice = superposedUnits[superposedUnits.Count - 1].LastPrice;
                                    if (simpleQuote.Hand == 0)
                                        return;
                                    superposedUnitEx.DealVolume = 0;
                                    superposedUnitEx.AveragePrice = superposedUnits[superposedUnits.Count - 1].AveragePrice;
                                    superposed.Value[superposed.Value.Count - 1].Add(superposedUnitEx);

                                    //折线 
                                    TrendLineSeries trendlineseries1 = chartPanels["TimeLine"].FindTrendLineSeries(superposed.Key.StockID + "TimeLine");
                                    TrendLinePoint superposedLinePoint = new TrendLinePoint();
                                    // Each overlay line repeats its own previous value for the new
                                    // minute, which keeps its length in step with the main line.
                                    superposedLinePoint.Data = trendlineseries1.TrendLinePoints[trendlineseries1.TrendLinePoints.Count - 1].Data;
                                    // The overlay point takes the main snapshot's minute as its
                                    // Time.
                                    superposedLinePoint.Time = Convert.ToUInt64(simpleQuote.CurrentMinute);
                                    trendlineseries1.TrendLinePoints.Add(superposedLinePoint);
                                }
                            }

                            //接收到的数据重置 实现兼容性
                            if (simpleQuote.Hand == 0)
                                return;
                            // These become the baseline for the next snapshot's volume and
                            // turnover deltas.
                            currentVolume = Convert.ToUInt64(simpleQuote.Volume / simpleQuote.Hand);
                            // Both baselines are set after either path, so the next snapshot in
                            // this minute adds only what traded since this one. For example, a
                            // baseline of 6,000 followed by a snapshot of 6,250 adds 250 to the
                            // current column.
                            currentTurnoverFS = simpleQuote.turnover;
                        }
                        else //否则，是获取的是叠加品种的更新数据
                        {
                            // Overlay snapshots only revise the overlay's current-minute point.
                            // Any other minute returns without redrawing.
                            if (currentMinuter == simpleQuote.CurrentMinute) //更新主推品种的数最后的数据
                            {
                                // The loop visits every overlay but updates only the one whose
                                // StockID equals the pushed code. If none matches, nothing
                                // changes, although the chart is still redrawn below.
                                foreach (KeyValuePair<StockCodeInfo, List<List<TrendUnitEx>>> superposed in superposedTrendUnitsCollection)
                                {
                                    if (superposed.Key.StockID != stockcode)
                                        continue;
                                    // When the overlay already has data, only the plotted point
                                    // changes. Its stored TrendUnitEx keeps the earlier price.
                                    TrendLineSeries trendlineseries1 = chartPanels["TimeLine"].FindTrendLineSeries(stockcode + "TimeLine");
                                    // If the overlay has no point yet today, it starts with this
                                    // snapshot's price.
                                    if (superposed.Value[superposed.Value.Count - 1].Count == 0)
                                    {
                                        TrendUnitEx trendMovUnitEx = new TrendUnitEx();
                                        trendMovUnitEx.LastPrice = simpleQuote.LastPrice;
                                        trendMovUnitEx.AveragePrice = simpleQuote.LastPrice;
                                        // The first unit uses the price as its average as well,
                                        // and the cumulative quantity as its volume. Hand was
                                        // checked as positive earlier, so the division is defined.
                                        trendMovUnitEx.DealVolume = Convert.ToUInt64(simpleQuote.Volume / simpleQuote.Hand);
                                        superposed.Value[superposed.Value.Count - 1].Add(trendMovUnitEx);
                                        TrendLinePoint trendLinePoint = new TrendLinePoint();
                                        trendLinePoint.Data = simpleQuote.LastPrice;
                                        trendLinePoint.Time = Convert.ToUInt64(simpleQuote.CurrentMinute);
                                        // The point takes the snapshot's minute as its Time, which
                                        // equals currentMinuter because this branch runs only in
                                        // that case.
                                        trendlineseries1.TrendLinePoints.Add(trendLinePoint);
                                    }
                                    else
                                        trendlineseries1.TrendLinePoints[trendlineseries1.TrendLinePoints.Count - 1].Data = simpleQuote.LastPrice;


                                }
                            }
                            else // 否则不执行任何操作，因为叠加品种更新的数据也被记录在StockCodeInfo中，切换品种主代码的时候再完成绘图
                                return;
                        }





                        //设置绘图区域纵坐标的最大值最小值，设置标志区（当前委托买卖数量横线标志区，当前成交笔数竖线标志区
                        SetVisibleYAxisMaxAndMin();
                        // These setup calls and the draw that follows run for both the main and
                        // the overlay path, always after the series edits above, so they see the
                        // updated data.
                        SetOrderInfoMarkRegion();
                        SetDealInfoMarkRegion();

                        // A redraw happens only after the data has been updated. The early returns
                        // above leave the screen as it was.
                        DrawTimeLineChart();
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed. Changes already made to the series stay
                // in place and are not drawn until the next successful update.
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }

        }

        /// <summary>
        /// RSI from the summed up moves and summed absolute moves. With no movement the
        /// series' previous value is carried forward.
        /// </summary>
        private static decimal RsiValue(TrendLineSeries rsiSeries, decimal a1, decimal a2)
        {
            // For example, a1 = 0.15 and a2 = 0.5 give 30.
            if (a2 != 0)
                return a1 / a2 * 100;
            // An empty series yields decimal.MinValue, the same placeholder the BBI and band
            // series use while they lack history.
            return rsiSeries.TrendLinePoints.Count > 0 ? rsiSeries.TrendLinePoints[rsiSeries.TrendLinePoints.Count - 1].Data : decimal.MinValue;
        }
        #endregion
    }
}
