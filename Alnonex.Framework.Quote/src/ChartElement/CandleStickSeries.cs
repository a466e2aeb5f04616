/*
 * Holds one named series of candle points together with the display state that chart code reads
 * and writes: selection and hover flags, indexes of the extreme points, the visible value range,
 * the first visible non-null record, a colour, the related stock code info and the panel names.
 * Slots in the point list may be null, because ChartPanel.AddCandleStickSeries keeps a null slot
 * for each null source bar. UpdateCandleStickPoint overwrites an existing slot in place from a
 * Kline and never adds one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote.ChartElement
{
    /// <summary>
    /// 记录K线数据类
    /// </summary>
    [Serializable]
    public class CandleStickSeries
    {
        /// <summary>
        /// K线数据的名称,这个名称在同一个面板里面必须是唯一的
        /// </summary>
        private String candleStickName = String.Empty;
        /// <summary>
        /// K线点序列
        /// </summary>
        private List<CandleStickPoint> candleStickPoints = new List<CandleStickPoint>();

        /// <summary>
        /// K线是否被选中，鼠标事件处理
        /// </summary>
        private Boolean isSelected = false;
        /// <summary>
        /// 鼠标是否掠过
        /// </summary>
        private Boolean isMousedOn = false;
        /// <summary>
        /// 记录最大值的索引
        /// </summary>
        private Int32 indexOfMax = 0;
        /// <summary>
        /// 记录最小值的索引
        /// </summary>
        private Int32 indexOfMin = 0;

        /// <summary>
        /// The visible range starts at 0 to 0 and nothing in this class recomputes it, so it holds
        /// whatever a caller last set.
        /// </summary>
        private Decimal visibleMinValue = 0;
        private Decimal visibleMaxValue = 0;
        private Boolean isSuperposed = false;
        /// <summary>
        /// Filled once with the panel the series first joins: ChartPanel's add methods overwrite
        /// CurrentPanelName every time but OriginalPanelName only while it still equals
        /// String.Empty, so after a move between panels the two names differ.
        /// </summary>
        private String oringinalPanelName = String.Empty;
        private String currentPanelName = String.Empty;

        /// <summary>
        /// Starts at -1, which is not a valid index into candleStickPoints, and keeps that value
        /// until a caller sets it.
        /// </summary>
        private Int32 firstVisibleNotNullRecord = -1;
        /// <summary>
        /// 序列的颜色
        /// </summary>
        private Color seriesColor;

        /// <summary>
        /// 序列关联的证券代码信息
        /// </summary>
        private StockCodeInfo relatedStockCodeInfo;

        public CandleStickSeries() { }

        [System.ComponentModel.Browsable(true)]
        public String CandleStickName
        {
            get { return candleStickName; }
            set { candleStickName = value; }
        }
        /// <summary>
        /// The setter stores the caller's list itself, so later changes made through either
        /// reference show in both.
        /// </summary>
        public List<CandleStickPoint> CandleStickPoints
        {
            get { return candleStickPoints; }
            set { candleStickPoints = value; }
        }
        public Boolean IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }
        public Boolean IsMousedOn
        {
            get { return isMousedOn; }
            set { isMousedOn = value; }
        }
        /// <summary>
        /// Both indexes start at 0 and are only stored here; this class does not compute them or
        /// adjust them when the point list changes.
        /// </summary>
        public Int32 IndexOfMax
        {
            get { return indexOfMax; }
            set { indexOfMax = value; }
        }
        public Int32 IndexOfMin
        {
            get { return indexOfMin; }
            set { indexOfMin = value; }
        }
        public Decimal VisibleMinValue
        {
            get { return visibleMinValue; }
            set { visibleMinValue = value; }
        }
        public Decimal VisibleMaxValue
        {
            get { return visibleMaxValue; }
            set { visibleMaxValue = value; }
        }
        /// <summary>
        /// 是否叠加序列
        /// </summary>
        public Boolean IsSuperposed
        {
            get { return isSuperposed; }
            set { isSuperposed = value; }
        }
        public String OriginalPanelName
        {
            get { return oringinalPanelName; }
            set { oringinalPanelName = value; }
        }
        public String CurrentPanelName
        {
            get { return currentPanelName; }
            set { currentPanelName = value; }
        }

        public Int32 FirstVisibleNotNullRecord
        {
            get { return firstVisibleNotNullRecord; }
            set { firstVisibleNotNullRecord = value; }
        }

        public System.Drawing.Color SeriesColor
        {
            get { return seriesColor; }
            set { seriesColor = value; }
        }

        public StockCodeInfo RelatedStockCodeInfo
        {
            get { return relatedStockCodeInfo; }
            set { relatedStockCodeInfo = value; }
        }

        #region 分时器特有方法
        //根据服务器返回的最新存储数据更新K线
        //根据服务器返回的最新存储数据更新分时
        public void UpdateCandleStickPoint(Kline kline, Int32 targetIndex)
        {
            // An index at or past Count is ignored, so the method only overwrites existing slots
            // and never grows the series; the slot at targetIndex must already hold a point,
            // because the fields are written straight onto it.
            if (targetIndex < this.CandleStickPoints.Count)
            {
                candleStickPoints[targetIndex].ClosePrice = kline.ClosePrice;
                candleStickPoints[targetIndex].OpenPrice = kline.OpenPrice;
                candleStickPoints[targetIndex].LowPrice = kline.LowPrice;
                candleStickPoints[targetIndex].HighPrice = kline.HighPrice;
                candleStickPoints[targetIndex].Time = kline.Time;
                candleStickPoints[targetIndex].TradeVolume = kline.TotalVolume;
                candleStickPoints[targetIndex].TradeAmount = kline.AvgPrice;
            }
        }
        #endregion
    }
}
