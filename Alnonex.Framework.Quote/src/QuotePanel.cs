using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 报价表画布
    /// </summary>
    public partial class QuotePanel : ContainerControl
    {
        /// <summary>
        /// 异步发送交易数据委托
        /// </summary>
        Action Aysn_SendSuccess;        
        /// <summary>
        /// 记录选中的行
        /// </summary>
        private Alnonex.Framework.Quote.ChartElement.Row selectRow;
        /// <summary>
        /// 当前可见部分列宽
        /// </summary>
        private double nowColumnVisibleWidth;
        /// <summary>
        /// 向左最后一次移动的列的索引
        /// </summary>
        private int lastMovedColumnIndex;
        /// <summary>
        /// 当前选中股票代码
        /// </summary>
        private string selectStockCode;
        /// <summary>
        /// 排序名字
        /// </summary>
        private string sortName = "";

        #region 工作区绘图

        /// <summary>
        /// 工作区宽度
        /// </summary>
        [Category("布局")]
        [DefaultValue(typeof(Single), "183")]
        private float workSpaceWidth;
        /// <summary>
        /// 列名高度 
        /// </summary>
        [Category("布局")]
        [DefaultValue(typeof(Single), "40")]
        private float colunmNameHight = 66;
        /// <summary>
        /// 列名宽度
        /// </summary>
        [Category("布局")]
        [DefaultValue(typeof(Single), "12")]
        private double colunmNameWidth=0;
        /// <summary>
        /// 前一次切换的标签序号 窗口切换
        /// </summary>
        private int lastTabS = 0;
        /// <summary>
        /// allLineS starts at 1 so that at least one line is counted.
        /// </summary>
        private int allLineS = 1;
        private int heightYS = 0;
        private System.Drawing.Point btpt;
        #region 1标  
        /// <summary>
        /// A股画图的矩形区域 1
        /// </summary>
        private Rectangle SZAGRectangle = new Rectangle(0, 0, 50, 22);
        /// <summary>
        /// B股画图的矩形区域 2
        /// </summary>
        private Rectangle SZBGRectangle = new Rectangle(55, 0, 50, 22);
        /// <summary>
        /// 债券画图的矩形区域 3
        /// </summary>
        private Rectangle SZZQRectangle = new Rectangle(110, 0, 50, 22);
        /// <summary>
        /// 基金画图的矩形区域 。。
        /// </summary>
        private Rectangle SZJJRectangle = new Rectangle(165, 0, 50, 22);

        /// <summary>
        /// 指数画图的矩形区域
        /// </summary>
        private Rectangle SZZSRectangle = new Rectangle(225, 0, 50, 22);

        /// <summary>
        /// 优先股画图的矩形区域
        /// </summary>
        private Rectangle SZYXGRectangle = new Rectangle(280, 0, 50, 22);

        /// <summary>
        /// ETF画图的矩形区域
        /// </summary>
        private Rectangle SZETFRectangle = new Rectangle(335, 0, 50, 22);

        /// <summary>
        /// 权证画图的矩形区域
        /// </summary>
        private Rectangle SZQZRectangle = new Rectangle(390, 0, 50, 22);

        /// <summary>
        /// 其他画图的矩形区域
        /// </summary>
        private Rectangle SZQTRectangle = new Rectangle(445, 0, 50, 22);

        #endregion

        #region 2标 
        /// <summary>
        /// 优先股画图的矩形区域
        /// </summary>
        private Rectangle SZYXGRectangle1;

        /// <summary>
        /// ETF画图的矩形区域
        /// </summary>
        private Rectangle SZETFRectangle2;

        /// <summary>
        /// 权证画图的矩形区域
        /// </summary>
        private Rectangle SZQZRectangle3;

        /// <summary>
        /// 其他画图的矩形区域
        /// </summary>
        private Rectangle SZQTRectangle4;

        /// <summary>
        /// 其他画图的矩形区域
        /// </summary>
        private Rectangle SZQTRectangle5;


        /// <summary>
        /// 优先股画图的矩形区域
        /// </summary>
        private Rectangle SZYXGRectangleBlock1;

        /// <summary>
        /// ETF画图的矩形区域
        /// </summary>
        private Rectangle SZETFRectangleBlock2;

        /// <summary>
        /// 权证画图的矩形区域
        /// </summary>
        private Rectangle SZQZRectangleBlock3;

        /// <summary>
        /// 其他画图的矩形区域
        /// </summary>
        private Rectangle SZQTRectangleBlock4;

        /// <summary>
        /// 其他画图的矩形区域
        /// </summary>
        private Rectangle SZQTRectangleBlock5;

        /// <summary>
        /// 权证画图的矩形区域
        /// </summary>
        private Rectangle SZQZRectangleBlock6;

        /// <summary>
        /// 其他画图的矩形区域
        /// </summary>
        private Rectangle SZQTRectangleBlock7;

        /// <summary>
        /// 其他画图的矩形区域
        /// </summary>
        private Rectangle SZQTRectangleBlock8;
        #endregion
        #endregion

        /// <summary>
        /// These hold the click offsets recorded when a click lands on a scroll bar.
        /// </summary>
        private int nHClickPointX;
        private int nVClickPointY;

        /// <summary>
        /// The menu is built once with the panel and reused for every category switch.
        /// </summary>
        private ContextMenuStrip ContextMenuStripType = new ContextMenuStrip();

        /// <summary>
        /// 通信
        /// </summary>
        private IH5Adapter h5;
    }
}
