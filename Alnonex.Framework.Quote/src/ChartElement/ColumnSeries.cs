using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Quote.StockInfo;


namespace Alnonex.Framework.Quote.ChartElement
{
    /// <summary>
    /// 自定义Y轴坐标点
    /// </summary>
    [Serializable]
    public class ColumnPoint
    {
        /// <summary>
        /// Time stays 0 unless it is set, since no constructor takes a time.
        /// </summary>
        private ulong time = 0;
        private decimal data = 0;

        /// <summary>
        /// 顺序状态的线颜色。
        /// </summary>
        private Pen downPen = new Pen( Color.FromArgb( 84, 255, 255 ), 0.1f );
        /// <summary>
        /// 顺序状态的线颜色。
        /// </summary>
        private Pen upPen = new Pen( Color.FromArgb( 255, 84, 84 ), 0.1f );
        /// <summary>
        /// 顺序状态的线颜色。
        /// </summary>
        private Brush downBrush = new SolidBrush( Color.FromArgb( 84, 255, 255 ) );
        /// <summary>
        /// 顺序状态的线颜色。
        /// </summary>
        private Brush upBrush = new SolidBrush( Color.FromArgb( 18, 18, 18 ) );
        /// <summary>
        /// 差柱图线条宽度预定义
        /// </summary>
        private int lineWidth = 1;
        /// <summary>
        /// 是否只持有自己创建的默认画笔和笔刷
        /// </summary>
        private bool ownsGraphics = true;

        /// <summary>
        /// ColumnPoint构造函数
        /// </summary>
        public ColumnPoint()
        {

        }

        /// <summary>
        /// ColumnPoint构造函数
        /// </summary>
        /// <param name="_data">Y轴坐标为_data的位置产生一个ColumnPoint实例</param>
        public ColumnPoint( decimal _data )
        {
            data = _data;
        }

        /// <summary>
        /// ColumnPoint构造函数
        /// </summary>
        /// <param name="_data">Y轴坐标为_data的位置产生一个ColumnPoint实例</param>
        /// <param name="_downPen">绿色背景色</param>
        /// <param name="_upPen">红色背景色</param>
        /// <param name="_downBrush">绿色笔刷</param>
        /// <param name="_upBrush">红色笔刷</param>
        public ColumnPoint( decimal _data, Pen _downPen, Pen _upPen, Brush _downBrush, Brush _upBrush )
        {
            // The given pens and brushes replace the defaults, which then stay undisposed until
            // collected; passing null leaves that field null, and the finalizer skips null fields.
            data = _data;
            ownsGraphics = false;
            downPen = _downPen;
            upPen = _upPen;
            downBrush = _downBrush;
            upBrush = _upBrush;
        }

        /// <summary>
        /// The finalizer disposes the four pens and brushes only while they are still the defaults
        /// this point created itself and never handed to a clone; pens and brushes passed in through
        /// the constructor or setters are left to their owners.
        /// </summary>
        ~ColumnPoint()
        {
            if ( !ownsGraphics ) return;
            if ( upBrush != null ) upBrush.Dispose();
            if ( downBrush != null ) downBrush.Dispose();
            if ( downPen != null ) downPen.Dispose();
            if ( upPen != null ) upPen.Dispose();
        }
        /// <summary>
        /// 点的时间
        /// </summary>
        public ulong Time
        {
            set { time = value; }
            get { return time; }
        }

        /// <summary>
        /// 点的值
        /// </summary>
        public decimal Data
        {
            set { data = value; }
            get { return data; }
        }

        /// <summary>
        /// 点的绿色背景色
        /// </summary>
        public Pen DownPen
        {
            set { downPen = value; ownsGraphics = false; }
            get { return downPen; }
        }
        /// <summary>
        /// 点的红色背景色
        /// </summary>
        public Pen UpPen
        {
            set { upPen = value; ownsGraphics = false; }
            get { return upPen; }
        }

        /// <summary>
        /// 点的绿色笔刷
        /// </summary>
        public Brush DownBrush
        {
            set { downBrush = value; ownsGraphics = false; }
            get { return downBrush; }
        }
        /// <summary>
        /// 点的红色笔刷
        /// </summary>
        public Brush UpBrush
        {
            set { upBrush = value; ownsGraphics = false; }
            get { return upBrush; }
        }
        /// <summary>
        /// 差柱图线条宽度
        /// </summary>
        public int LineWidth
        {
            set { lineWidth = value; }
            get { return lineWidth; }
        }

        /// <summary>
        /// MemberwiseClone copies only references, so the clone shares its pens and brushes with
        /// the original; neither one disposes those shared objects when finalized.
        /// </summary>
        public ColumnPoint Clone()
        {
            ownsGraphics = false;
            return (ColumnPoint)this.MemberwiseClone();
        }
    }


    /// <summary>
    /// 自定义差柱图图系列
    /// </summary>
    [Serializable]
    public class ColumnSeries 
    {
        private CandleStickSeries relatedCandleStickSeries = null;
        private TrendLineSeries relatedTrendLineSeries = null;
        private string oringinalPanelName;
        private string currentPanelName;
        private List<ColumnPoint> columnPoints = new List<ColumnPoint>();
        private bool isSelected = false;
        private bool isRectangle = false;
        private string columnName = string.Empty;
        private decimal visibleMinValue = 0;
        private decimal visibleMaxValue = 0;
      
        /// <summary>
        /// IsMousedOn is a separate flag from IsSelected; nothing here keeps the two in step.
        /// </summary>
        private bool isMousedOn = false;

        public ColumnSeries()
        {   
    
        }

        /// <summary>
        /// The setter replaces the list reference, so callers holding the old list no longer see
        /// this series' points.
        /// </summary>
        public List<ColumnPoint> ColumnPoints
        {
            get { return columnPoints; }
            set { columnPoints = value; }
        }

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        /// <summary>
        /// 设置或获取是否是柱状图
        /// </summary>
        public bool IsRectangle
        {
            get { return isRectangle; }
            set { isRectangle = value; }
        }

        /// <summary>
        /// 柱状图名字
        /// </summary>
        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        /// <summary>
        /// K线相对应的CandleStickSeries
        /// </summary>
        public CandleStickSeries RelatedCandleStickSeries
        {
            get { return relatedCandleStickSeries; }
            set { relatedCandleStickSeries = value; }
        }

        /// <summary>
        /// This auto-property has no backing field and defaults to null, like the related
        /// candlestick and trend line series.
        /// </summary>
        public StockCodeInfo RelatedStockCodeInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 设置或获取关联的QuoteTrendLine
        /// </summary>
        public TrendLineSeries RelatedTrendLineSeries
        {
            get { return relatedTrendLineSeries; }
            set { relatedTrendLineSeries = value; }
        }

        /// <summary>
        /// 设置或获取原始的子窗体的名字
        /// </summary>
        public string OriginalPanelName
        {
            get { return oringinalPanelName; }
            set { oringinalPanelName = value; }
        }

        /// <summary>
        /// 设置或获取当前属于的子窗体的名字
        /// </summary>
        public string CurrentPanelName
        {
            get { return currentPanelName; }
            set { currentPanelName = value; }
        }

        /// <summary>
        /// 设置或获取可视状态下的最小值
        /// </summary>
        public decimal VisibleMinValue
        {
            // The visible range starts at 0 to 0 and is never computed or checked against
            // ColumnPoints here; callers keep min not greater than max.
            get { return visibleMinValue; }
            set { visibleMinValue = value; }
        }

        /// <summary>
        /// 设置或获取可视状态下的最大值
        /// </summary>
        public decimal VisibleMaxValue
        {
            get { return visibleMaxValue; }
            set { visibleMaxValue = value; }
        }

        /// <summary>
        /// 判断是否按下了鼠标
        /// </summary>
        public bool IsMousedOn
        {
            get { return isMousedOn; }
            set { isMousedOn = value; }
        }

      
    }
}
