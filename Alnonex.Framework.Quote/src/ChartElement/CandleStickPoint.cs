using System;
using Alnonex.Framework.Communication;
using System.Drawing;

namespace Alnonex.Framework.Quote.ChartElement
{
    [Serializable]
    public class CandleStickPoint
    {
        /// <summary>
        /// Each point owns its own pens and brushes, so every bar can be recoloured independently
        /// of its neighbours.
        /// </summary>
        private Pen upPen = new Pen(Color.FromArgb(255, 84, 84),0.1F);
        private Pen downPen = new Pen(Color.FromArgb(84, 255, 255),0.1F);
        /// <summary>
        /// The up brush matches the panel background colour, so rising bars draw hollow and only
        /// falling bars are filled.
        /// </summary>
        private Brush upBrush = new SolidBrush(Color.FromArgb(18, 18, 18)); //空心   
        private Brush downBrush = new SolidBrush(Color.FromArgb(84, 255, 255));//实心

        public CandleStickPoint() { }

        /// <summary>
        /// The finalizer disposes the GDI objects, so a pen or brush assigned through the setters
        /// is disposed with this point even if it is shared elsewhere.
        /// </summary>
        ~CandleStickPoint()
        {
            if (upPen != null)
                upPen.Dispose();
            if (downPen != null)
                downPen.Dispose();
            if (upBrush != null)
                upBrush.Dispose();
            if (downBrush != null)
                downBrush.Dispose();
        }

        /// <summary>
        /// 数时间
        /// </summary>
        public ulong Time { get; set; }

        /// <summary>
        /// 点的开盘价格
        /// </summary>
        public Decimal OpenPrice { get; set; }
        /// <summary>
        /// 点的收盘价格
        /// </summary>
        public Decimal ClosePrice { get; set; }
        /// <summary>
        /// 点的最高价格
        /// </summary>
        public Decimal HighPrice { get; set; }
        /// <summary>
        /// 点的最低价格
        /// </summary>
        public Decimal LowPrice { get; set; }
        /// <summary>
        /// 点的成交量
        /// </summary>
        public ulong TradeVolume { get; set; }
        /// <summary>
        /// 点的成交额
        /// </summary>
        public Decimal TradeAmount { get; set; }

        public Pen UpPen
        {
            get { return upPen; }
            set { upPen = value; }
        }
        public Pen DownPen
        {
            get { return downPen; }
            set { downPen = value; }
        }
        public Brush UpBrush
        {
            get { return upBrush; }
            set { upBrush = value; }
        }
        public Brush DownBrush
        {
            get { return downBrush; }
            set { downBrush = value; }
        }

        /// <summary>
        /// 根据现有实例复制一个新实例
        /// </summary>
        /// <returns></returns>
        public new CandleStickPoint Clone()
        {
            // MemberwiseClone copies the pen and brush references, so the clone is given its own
            // copies of them and each point's finalizer disposes only its own.
            CandleStickPoint point = (CandleStickPoint)this.MemberwiseClone();
            point.upPen = upPen == null ? null : (Pen)upPen.Clone();
            point.downPen = downPen == null ? null : (Pen)downPen.Clone();
            point.upBrush = upBrush == null ? null : (Brush)upBrush.Clone();
            point.downBrush = downBrush == null ? null : (Brush)downBrush.Clone();
            return point;
        }
    }
}
