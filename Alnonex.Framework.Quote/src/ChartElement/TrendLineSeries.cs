/*
 * Describes a chart curve as an ordered list of value and time points, plus the pen that draws it,
 * the panel it came from and the panel it sits in now. The series also carries display state: the
 * visible value range and whether it is selected, overlaid or under the mouse. Nothing here
 * computes the range or checks the points; callers fill both in. TrendLinePoint.Clone copies a
 * single point.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote.ChartElement
{
    /// <summary>
    /// 曲线中的某个点
    /// </summary>
    [Serializable]
    public class TrendLinePoint
    {
        /// <summary>
        /// Decimal keeps price-like values exact; a new point starts at 0.
        /// </summary>
        private decimal data = 0;
        /// <summary>
        /// Raw time value; this class gives it no unit or format.
        /// </summary>
        private ulong time = 0;

        #region 构造函数
        public TrendLinePoint()
        {
        }
        public TrendLinePoint(decimal _data)
        {
            data = _data;
        }
        #endregion
        #region 属性
        /// <summary>
        /// 数据值
        /// </summary>
        public decimal Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// 时间值
        /// </summary>
        public ulong Time
        {
            get { return time; }
            set { time = value; }
        }

        #endregion

        /// <summary>
        /// MemberwiseClone is a shallow copy, but both fields are value types, so the clone is
        /// fully independent of the original.
        /// </summary>
        public TrendLinePoint Clone()
        {
            return this.MemberwiseClone() as TrendLinePoint;
        }
    }

    /// <summary>
    /// 曲线
    /// </summary>
    [Serializable]
    public class TrendLineSeries
    {
        private bool isSelected = false;
        private bool isSuperposed = false;
        private string trendLineName = String.Empty;
        /// <summary>
        /// Never created here; stays null until LinePen is set, and the series does not dispose it.
        /// </summary>
        private Pen linePen;
        private string oringinalPanelName;//此曲线数据最初属于的PanelName
        /// <summary>
        /// Can differ from the original panel once the curve is moved onto another panel.
        /// </summary>
        private string currentPanelName;
        /// <summary>
        /// Both bounds start at 0 and are only stored here; whoever sets them must keep min at or
        /// below max.
        /// </summary>
        private decimal visibleMinValue = 0;
        private decimal visibleMaxValue = 0;
        /// <summary>
        /// Starts empty rather than null, so callers can add points at once.
        /// </summary>
        private List<TrendLinePoint> trendLinePoints = new List<TrendLinePoint>();
        private bool isMousedOn = false;

        #region 构造函数
        public TrendLineSeries()
        {
        }
        #endregion

        /// <summary>
        /// Drops the reference to the pen when the object is finalized. The pen itself is left to
        /// its owner, since it may be shared with another series or with a caller.
        /// </summary>
        ~TrendLineSeries()
        {
            if (linePen != null)
                linePen = null;
        }

        #region 属性
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        /// <summary>
        /// 是否叠加
        /// </summary>
        public bool IsSuperposed
        {
            get { return isSuperposed; }
            set { isSuperposed = value; }
        }
        /// <summary>
        /// 曲线名称
        /// </summary>
        public string TrendLineName
        {
            get { return trendLineName; }
            set { trendLineName = value; }
        }
        /// <summary>
        /// 绘制曲线的画笔
        /// </summary>
        public Pen LinePen
        {
            get { return linePen; }
            set { linePen = value; }
        }
        /// <summary>
        /// 可见坐标最小值
        /// </summary>
        public decimal VisibleMinValue
        {
            get { return visibleMinValue; }
            set { visibleMinValue = value; }
        }
        /// <summary>
        /// 可见坐标最大值
        /// </summary>
        public decimal VisibleMaxValue
        {
            get { return visibleMaxValue; }
            set { visibleMaxValue = value; }
        }

        /// <summary>
        /// 点的坐标列表
        /// </summary>
        public List<TrendLinePoint> TrendLinePoints
        {
            get { return trendLinePoints; }
            // Replaces the list reference itself, so the series then shares the caller's list and
            // later edits on either side are seen by both.
            set { trendLinePoints = value; }
        }

        /// <summary>
        /// 此曲线数据最初属于的PanelName
        /// </summary>
        public string OriginalPanelName
        {
            get { return oringinalPanelName; }
            set { oringinalPanelName = value; }
        }

        /// <summary>
        /// 当前曲线属于的PanelName
        /// </summary>
        public string CurrentPanelName
        {
            get { return currentPanelName; }
            set { currentPanelName = value; }
        }

        public bool IsMousedOn
        {
            get { return isMousedOn; }
            set { isMousedOn = value; }
        }

        /// <summary>
        /// 关联的StockCodeInfo
        /// </summary>
        public StockCodeInfo RelatedStockCodeInfo
        {
            // Null until assigned.
            get;
            set;
        }
        #endregion
    }
}
