/*
 * Finds which indicator series the mouse is over at one record index, and returns that series or
 * null. For each chart panel except the indicator menu, it turns series values into pixel y using
 * the panel's linear or logarithmic mapping. Before mapping, it applies the same adjustments the
 * drawing uses: volume scaling, superposed percentage display and rescaling for series moved onto
 * another panel. Trend lines are tested against a box reaching to the neighbouring point, columns
 * against the span between the zero line and the bar end, and candles against their high–low span.
 * Series that are not hit have IsSelected and IsMousedOn cleared, while a hit series' flags are
 * left for the caller to set.
 */
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.Quote
{   
    public partial class NewKLineChart : QuoteChart
    {
        #region 私有方法
        /// <summary>
        /// 判断指标是否被选中，鼠标是否浮动在指标的图形之上
        /// </summary>
        /// <param name="_currentIndex">当前记录的索引</param>
        /// <param name="_mousePoint">鼠标位置</param>
        /// <returns>鼠标所在的指标序列，没有则为null</returns>
        object JudgeSelectedAndMouseMovedOnSeries(int _currentIndex, Point _mousePoint)
        {
            // Each later hit overwrites result, so when several series overlap the pointer the
            // last one reached wins. Within a panel that means candles over columns over trend
            // lines, and later panels over earlier ones in the order chartPanels.Values enumerates
            // them.
            object result = null;

            // Records outside the visible window are never tested, and returning here leaves every
            // series' flags as they were.
            if ((_currentIndex < firstVisibleRecordIndex) || (_currentIndex > lastVisibleRecordIndex))
            {
                return result;
            }
            foreach (ChartPanel _chartPanel in chartPanels.Values)
            {
                // The panel named "IndicatorMenu" is passed over entirely, so its series are
                // neither tested nor cleared.
                if (_chartPanel.PanelName == "IndicatorMenu")
                {
                    continue;
                }

                Rectangle selectedHandlePanel = _chartPanel.WorkSpace;
                // With the pointer outside this panel's work area, none of its series can be under
                // it, so all three kinds lose their selection and hover state and the panel is
                // done.
                if (!selectedHandlePanel.Contains(_mousePoint))
                {
                    foreach (TrendLineSeries _trendLineSeries in _chartPanel.TrendLineSeriesList)
                    {
                        _trendLineSeries.IsSelected = false;
                        _trendLineSeries.IsMousedOn = false;
                    }

                    foreach (ColumnSeries _columnSeries in _chartPanel.ColumnSeriesList)
                    {
                        _columnSeries.IsSelected = false;
                        _columnSeries.IsMousedOn = false;
                    }

                    foreach (CandleStickSeries _candleSeries in _chartPanel.CandleStickSeriesList)
                    {
                        _candleSeries.IsSelected = false;
                        _candleSeries.IsMousedOn = false;
                    }
                    continue;
                }

                // CodeType is written as upper-case hexadecimal. Below, a code type whose hex text
                // starts with "1" and ends with "0" has its volume values divided by 10^4,
                // matching the drawn scale so the hit lands on the drawn line.
                string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType, 16).ToUpper();
                foreach (TrendLineSeries _lineSeries in _chartPanel.TrendLineSeriesList)
                {
                    // A series shorter than the current index has no point here. A Data value of
                    // -1 marks a point that is not drawn, so it cannot be hit.
                    if (_currentIndex >= _lineSeries.TrendLinePoints.Count)
                        continue;                                        
                    if (_lineSeries.TrendLinePoints[_currentIndex].Data == -1)
                        continue;
                    // This is the horizontal centre of the record's slot. Example: LeftSpace 50,
                    // axisSpace 6, first visible index 8 and current index 10 give 50 + (10 + 2 -
                    // 8) * 6 - 3 = 71.
                    float xInPanel = _chartPanel.LeftSpace + (_currentIndex + 2 - firstVisibleRecordIndex) * axisSpace - axisSpace / 2.0f;
                    float sameXCoordinate = xInPanel;
                    // -1 is only a starting value; every branch below assigns it.
                    decimal _sameDecimalValue = -1;
                    //值没有转换过                   
                    if (_lineSeries.CurrentPanelName == _lineSeries.OriginalPanelName)
                    {                        
                        // Example of the volume scaling: a raw value of 250000 is mapped as 25.
                        if ((_lineSeries.OriginalPanelName == "Volume") && codeType.StartsWith("1") && (codeType.Substring(codeType.Length - 1, 1) == "0"))
                        {
                            _sameDecimalValue = _lineSeries.TrendLinePoints[_currentIndex].Data / Convert.ToDecimal(Math.Pow(10, 4.0));
                        }
                        //叠加样式，主图，数据是到前一周期的涨跌幅
                        else
                        if (isSuperposedState && (_lineSeries.CurrentPanelName == "KLine"))
                        {
                            // In superposed mode the main chart shows change relative to the open
                            // price of the record just before the first visible one. Example: open
                            // 20 and data 22 give (22 - 20) / 20 = 0.1.
                            decimal preOpenPrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                            _sameDecimalValue = (Convert.ToDecimal((_lineSeries.TrendLinePoints[_currentIndex].Data - preOpenPrice) / preOpenPrice));
                        }
                        else
                        {
                            _sameDecimalValue = Convert.ToDecimal(_lineSeries.TrendLinePoints[_currentIndex].Data);
                        }
                    }
                    //值已经被转换过了
                    else
                    {
                        // A series moved onto this panel is rescaled by ConvertedValueAtNewPanel
                        // from its own visible max/min range, so it fits this panel's axis.
                        _sameDecimalValue = ConvertedValueAtNewPanel(_lineSeries.TrendLinePoints[_currentIndex].Data, _lineSeries.VisibleMaxValue, _lineSeries.VisibleMinValue, _chartPanel);
                    }

                    float yInPanel;
                    // Only the "KLine" panel uses the logarithmic mapping, and only while
                    // isLogCoordinate is set; every other panel maps linearly.
                    if ((_chartPanel.PanelName == "KLine") && isLogCoordinate)
                    {
                        yInPanel = Convert.ToSingle(LogCoordinateValueToPanelValue(_chartPanel, _sameDecimalValue));
                    }
                    else
                    {
                        yInPanel = Convert.ToSingle(CoordinateValueToPanelValue(_chartPanel, _sameDecimalValue));
                    }
                    float nextYCoordinate;
                    // Which segment is tested depends on the pointer's half of the slot. At or
                    // right of the centre, the box runs from this centre to the next point. Left
                    // of the centre, the box is moved one slot left so it spans from the previous
                    // centre to this one.
                    if (_mousePoint.X >= xInPanel)
                    {
                        // The last point has no successor, so the box falls back to a flat band at
                        // this point's y.
                        if (_currentIndex + 1 < _lineSeries.TrendLinePoints.Count)
                        {
                            decimal nextDecimalValue = -1;
                            //值没有转换过                   
                            if (_lineSeries.CurrentPanelName == _lineSeries.OriginalPanelName)
                            {
                                // The neighbour goes through the same adjustments as the current
                                // point, so both ends of the segment are on one scale. Here the
                                // volume test checks the panel's name rather than the series'
                                // original panel name.
                                if ((_chartPanel.PanelName == "Volume") && codeType.StartsWith("1") && (codeType.Substring(codeType.Length - 1, 1) == "0"))
                                {
                                    nextDecimalValue = Convert.ToDecimal(_lineSeries.TrendLinePoints[_currentIndex + 1].Data / Convert.ToDecimal(Math.Pow(10, 4.0)));
                                }
                                //叠加样式，主图，数据是到前一周期的涨跌幅
                                else
                                if (isSuperposedState && (_lineSeries.CurrentPanelName == "KLine"))
                                {
                                    decimal preOpenPrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                                    nextDecimalValue = Convert.ToDecimal((_lineSeries.TrendLinePoints[_currentIndex + 1].Data - preOpenPrice) / preOpenPrice);
                                }
                                else
                                {
                                    nextDecimalValue = Convert.ToDecimal(_lineSeries.TrendLinePoints[_currentIndex + 1].Data);
                                }
                            }
                            //值已经被转换过了
                            else
                            {
                                nextDecimalValue = ConvertedValueAtNewPanel(_lineSeries.TrendLinePoints[_currentIndex + 1].Data, _lineSeries.VisibleMaxValue, _lineSeries.VisibleMinValue, _chartPanel);
                            }

                            if ((_chartPanel.PanelName == "KLine") && isLogCoordinate)
                            {
                                nextYCoordinate = Convert.ToSingle(LogCoordinateValueToPanelValue(_chartPanel, nextDecimalValue));
                            }
                            else
                            {
                                nextYCoordinate = Convert.ToSingle(CoordinateValueToPanelValue(_chartPanel, nextDecimalValue));
                            }
                        }
                        else
                        {
                            nextYCoordinate = yInPanel;
                        }
                    }
                    else
                    {
                        sameXCoordinate = xInPanel - axisSpace;
                        // The previous point is used only when it exists and is drawn (Data not
                        // -1). Otherwise the band is flat at the current y.
                        if (_currentIndex > 0 && _currentIndex < _lineSeries.TrendLinePoints.Count && _lineSeries.TrendLinePoints[_currentIndex - 1].Data != -1)
                        {
                            decimal preDecimalValue = -1;
                            //值没有转换过                   
                            if (_lineSeries.CurrentPanelName == _lineSeries.OriginalPanelName)
                            {
                                if ((_chartPanel.PanelName == "Volume") && codeType.StartsWith("1") && (codeType.Substring(codeType.Length - 1, 1) == "0"))
                                {
                                    preDecimalValue = Convert.ToDecimal(_lineSeries.TrendLinePoints[_currentIndex - 1].Data / Convert.ToDecimal(Math.Pow(10, 4.0)));
                                }
                                //叠加样式，主图，数据是到前一周期的涨跌幅
                                else
                                if (isSuperposedState && (_lineSeries.CurrentPanelName == "KLine"))
                                {
                                    decimal preOpenPrice = kLines[firstVisibleRecordIndex - 1].OpenPrice;
                                    preDecimalValue = Convert.ToDecimal((_lineSeries.TrendLinePoints[_currentIndex - 1].Data - preOpenPrice) / preOpenPrice);
                                }
                                else
                                {
                                    preDecimalValue = Convert.ToDecimal(_lineSeries.TrendLinePoints[_currentIndex - 1].Data);
                                }
                            }
                            //值已经被转换过了
                            else
                            {
                                preDecimalValue = ConvertedValueAtNewPanel(_lineSeries.TrendLinePoints[_currentIndex - 1].Data, _lineSeries.VisibleMaxValue, _lineSeries.VisibleMinValue, _chartPanel);
                            }

                            if ((_chartPanel.PanelName == "KLine") && isLogCoordinate)
                            {
                                // These y values are rounded to whole pixels by Convert.ToInt32
                                // before being stored as float.
                                nextYCoordinate = Convert.ToInt32(LogCoordinateValueToPanelValue(_chartPanel, preDecimalValue));
                            }
                            else
                            {
                                nextYCoordinate = Convert.ToInt32(CoordinateValueToPanelValue(_chartPanel, preDecimalValue));
                            }
                        }
                        else
                        {
                            nextYCoordinate = yInPanel;
                        }
                    }

                    RectangleF rectangleRange = new RectangleF();
                    // The box spans vertically between the two y values, whichever is larger, and
                    // is at least 1 high so a flat segment can still be hit. Example: y values 100
                    // and 104.5 with axisSpace 6 give a 6 by 4.5 box whose top is 100.
                    if (nextYCoordinate >= yInPanel)
                    {
                        rectangleRange = new RectangleF(sameXCoordinate, yInPanel, axisSpace, (nextYCoordinate - yInPanel) < 1 ? 1 : (nextYCoordinate - yInPanel));
                    }
                    else
                    {
                        rectangleRange = new RectangleF(sameXCoordinate, nextYCoordinate, axisSpace, (yInPanel - nextYCoordinate) < 1 ? 1 : (yInPanel - nextYCoordinate));
                    }
                    // RectangleF.Contains counts the left and top edges as inside and the right
                    // and bottom edges as outside.
                    if (rectangleRange.Contains(_mousePoint))
                    {
                        result = _lineSeries;
                    }
                    else
                    {
                        _lineSeries.IsSelected = false;
                        _lineSeries.IsMousedOn = false;
                    }
                }

                // Columns are tested only on their vertical extent; the horizontal slot is taken
                // as already fixed by _currentIndex.
                foreach (ColumnSeries _columnSeries in _chartPanel.ColumnSeriesList)
                {
                    if (_currentIndex >= _columnSeries.ColumnPoints.Count)
                        continue;
                    decimal convertedValue;
                    decimal zeroPovitCoordinate;
                    // A column on its own panel uses the pixel y of value 0 on the linear mapping
                    // as its baseline. A moved column first sends 0 through
                    // ConvertedValueAtNewPanel, so its baseline follows the rescaled range.
                    if (_columnSeries.CurrentPanelName == _columnSeries.OriginalPanelName)
                    {
                        convertedValue = Convert.ToDecimal(_columnSeries.ColumnPoints[_currentIndex].Data);
                        zeroPovitCoordinate = Convert.ToDecimal(CoordinateValueToPanelValue(_chartPanel, 0));
                    }
                    else
                    {
                        convertedValue = ConvertedValueAtNewPanel(_columnSeries.ColumnPoints[_currentIndex].Data, _columnSeries.VisibleMaxValue, _columnSeries.VisibleMinValue, _chartPanel);
                        if ((_chartPanel.PanelName == "KLine") && isLogCoordinate)
                        {
                            zeroPovitCoordinate = Convert.ToDecimal(LogCoordinateValueToPanelValue(_chartPanel, ConvertedValueAtNewPanel(0, _columnSeries.VisibleMaxValue, _columnSeries.VisibleMinValue, _chartPanel)));
                        }
                        else
                        {
                            zeroPovitCoordinate = Convert.ToDecimal(CoordinateValueToPanelValue(_chartPanel, ConvertedValueAtNewPanel(0, _columnSeries.VisibleMaxValue, _columnSeries.VisibleMinValue, _chartPanel)));
                        }
                    }

                    decimal yCoordinate;
                    if ((_chartPanel.PanelName == "KLine") && isLogCoordinate)
                    {
                        // A column named "Vol" on its original panel gets the same 10^4 volume
                        // scaling as trend lines, but only for its end point; convertedValue
                        // itself stays unscaled for the sign test below.
                        if ((_columnSeries.ColumnName == "Vol") && (_columnSeries.CurrentPanelName == _columnSeries.OriginalPanelName) && codeType.StartsWith("1") && (codeType.Substring(codeType.Length - 1, 1) == "0"))
                        {
                            yCoordinate = Convert.ToDecimal(CoordinateValueToPanelValue(_chartPanel, convertedValue / Convert.ToDecimal(Math.Pow(10, 4.0))));
                        }
                        else
                        {
                            yCoordinate = Convert.ToDecimal(CoordinateValueToPanelValue(_chartPanel, convertedValue));
                        }
                    }
                    else
                    {
                        if ((_columnSeries.ColumnName == "Vol") && (_columnSeries.CurrentPanelName == _columnSeries.OriginalPanelName) && codeType.StartsWith("1") && (codeType.Substring(codeType.Length - 1, 1) == "0"))
                        {
                            yCoordinate = Convert.ToDecimal(CoordinateValueToPanelValue(_chartPanel, convertedValue / Convert.ToDecimal(Math.Pow(10, 4.0))));
                        }
                        else
                        {
                            yCoordinate = Convert.ToDecimal(CoordinateValueToPanelValue(_chartPanel, convertedValue));
                        }
                    }
                    decimal panelMax;
                    decimal panelMin;
                    // For a positive value, panelMax is the baseline and panelMin the bar end;
                    // zero and negative values swap them. The pointer must lie strictly between
                    // the two, so a bar with no height is never hit.
                    if (convertedValue > 0)
                    {
                        panelMax = zeroPovitCoordinate;
                        panelMin = yCoordinate;
                    }
                    else
                    {
                        panelMax = yCoordinate;
                        panelMin = zeroPovitCoordinate;
                    }

                    // A bar whose panelMin lies above the work area's top, or whose panelMax lies
                    // below its bottom, is not hit. On a hit, continue skips the flag clearing.
                    if (panelMin >= (decimal)_chartPanel.WorkSpace.Top)
                    {
                        if ((panelMax <= (decimal)_chartPanel.WorkSpace.Bottom) && ((decimal)_mousePoint.Y < panelMax) && ((decimal)_mousePoint.Y > panelMin))
                        {
                            result = _columnSeries;
                            continue;
                        }
                    }

                    _columnSeries.IsSelected = false;
                    _columnSeries.IsMousedOn = false;
                }

                foreach (CandleStickSeries _candleStickSeries in _chartPanel.CandleStickSeriesList)
                {
                    // Null entries mark records with no candle and are skipped like out-of-range
                    // indices.
                    if ((_currentIndex >= _candleStickSeries.CandleStickPoints.Count) || (_candleStickSeries.CandleStickPoints[_currentIndex] == null))
                        continue;
                    decimal convertedHighPrice;
                    decimal convertedLowPrice;
                    if (_candleStickSeries.CurrentPanelName == _candleStickSeries.OriginalPanelName)
                    {
                        // On its own panel a candle uses its raw high and low, unless superposed
                        // mode turns them into relative change.
                        if (!isSuperposedState)
                        {
                            convertedHighPrice = _candleStickSeries.CandleStickPoints[_currentIndex].HighPrice;
                            convertedLowPrice = _candleStickSeries.CandleStickPoints[_currentIndex].LowPrice;
                        }
                        else
                        {
                            // The base is the open price of the record at
                            // FirstVisibleNotNullRecord. Example: base 10 and high 11 give (11 -
                            // 10) / 10 = 0.1.
                            decimal preClosePrice = _candleStickSeries.CandleStickPoints[_candleStickSeries.FirstVisibleNotNullRecord].OpenPrice;
                            convertedHighPrice = (_candleStickSeries.CandleStickPoints[_currentIndex].HighPrice - preClosePrice) / preClosePrice;
                            convertedLowPrice = (_candleStickSeries.CandleStickPoints[_currentIndex].LowPrice - preClosePrice) / preClosePrice;
                        }

                    }
                    else
                    {
                        // A moved candle has its high and low rescaled separately from the series'
                        // visible max/min range onto this panel.
                        convertedHighPrice = ConvertedValueAtNewPanel(_candleStickSeries.CandleStickPoints[_currentIndex].HighPrice, _candleStickSeries.VisibleMaxValue, _candleStickSeries.VisibleMinValue, _chartPanel);
                        convertedLowPrice = ConvertedValueAtNewPanel(_candleStickSeries.CandleStickPoints[_currentIndex].LowPrice, _candleStickSeries.VisibleMaxValue, _candleStickSeries.VisibleMinValue, _chartPanel);
                    }
                    decimal yMaxCoordinate;
                    decimal yMinCoordinate;
                    if ((_chartPanel.PanelName == "KLine") && isLogCoordinate)
                    {
                        yMaxCoordinate = Convert.ToDecimal(LogCoordinateValueToPanelValue(_chartPanel, convertedHighPrice));
                        yMinCoordinate = Convert.ToDecimal(LogCoordinateValueToPanelValue(_chartPanel, convertedLowPrice));
                    }
                    else
                    {
                        yMaxCoordinate = Convert.ToDecimal(CoordinateValueToPanelValue(_chartPanel, convertedHighPrice));
                        yMinCoordinate = Convert.ToDecimal(CoordinateValueToPanelValue(_chartPanel, convertedLowPrice));
                    }
                    // A hit needs the pointer's y strictly between the high's and low's pixel y,
                    // with yMaxCoordinate below the work area's top edge and yMinCoordinate above
                    // its bottom. Example: high at y 120, low at y 160 and pointer at 140 give a
                    // hit; a pointer exactly at 120 does not.
                    if (yMaxCoordinate > (decimal)_chartPanel.WorkSpace.Top)
                    {
                        if ((yMinCoordinate < (decimal)_chartPanel.WorkSpace.Bottom) && ((decimal)_mousePoint.Y > yMaxCoordinate) && ((decimal)_mousePoint.Y < yMinCoordinate))
                        {
                            result = _candleStickSeries;
                            continue;
                        }
                    }

                    _candleStickSeries.IsMousedOn = false;
                    _candleStickSeries.IsSelected = false;
                }
            }
            // The value is null when no series in any tested panel was hit.
            return result;
        }

        #endregion
    }
}
