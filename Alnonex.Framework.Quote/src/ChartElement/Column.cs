/*
 * Holds one column's header text, starting x, width, hit region, selection flag and rise flag as
 * plain values with no logic; the two constructors differ only in whether the header is set.
 */
using System;
using System.Drawing;

namespace Alnonex.Framework.Quote.ChartElement
{
    /// <summary>
    /// 单列数据对象，除转头数据外用于存储序列属性
    /// </summary>
    public class Column
    {
        #region 成员属性定义

        /// <summary>
        /// 头部文字，同时用于标识数据的名称，例如：日期，开盘，收盘 etc.
        /// </summary>
        private String headerName;
        /// <summary>
        /// 起始横坐标
        /// </summary>
        private double startX;
        private Boolean isSelected = false;
        /// <summary>
        /// K线涨跌
        /// </summary>
        private Boolean isIncreased = false;
        #endregion
        #region 属性
        public String HeaderName
        {
            get { return headerName; }
            set { headerName = value; }
        }

        public double StartX
        {
            get { return startX; }
            set { startX = value; }
        }

        /// <summary>
        /// Both are auto-properties: ColumnWidth starts at 0 and LocationRegion at null until a
        /// caller assigns them.
        /// </summary>
        public double ColumnWidth { get; set; }
        public Region LocationRegion { get; set; }

        /// <summary>
        /// 序列是否选择
        /// </summary>
        public Boolean IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        /// <summary>
        /// K线涨跌
        /// </summary>
        public bool IsIncreased
        {
            get { return isIncreased; }
            set { isIncreased = value; }
        }
        #endregion

        #region 构造函数,析构函数

        public Column() { }

        /// <summary>
        /// Only the header is set here; StartX and ColumnWidth stay 0, LocationRegion stays null
        /// and both flags stay false.
        /// </summary>
        public Column(String _headerName)
        {
            headerName = _headerName;
        }

        #endregion
    }
}
