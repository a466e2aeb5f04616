/*
 * Draws a grid of watched stock quotes on a black WinForms container, with painted scroll bars,
 * sorting by header click, row selection and removal with the Delete key. LoadQuoteData reads the
 * OptionalStocks SQLite table into columns and rows, fills each row from the H5 adapter, caches a
 * five-day volume average per code, subscribes every code and paints. Pushed quotes arrive in
 * RecvSubStock, pass through the thread pool and BeginInvoke to UpdateNewestDataToPanel on the UI
 * thread, which rewrites that row's text cells and redraws the row if it is visible. Row and
 * column rectangles are built by UpdateColumnHeaderRegion and UpdateRowRegion from the scroll
 * state (firstVisibleRowIndex, firstMovedColumnIndex and the two thumb offsets), and hit tests and
 * drawing read them. H5 must be assigned before LoadQuoteData, because loading queries the adapter
 * for each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Data.SQLite;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.StockInfo;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// Columns 0 to lastFixedVisibleColumnIndex stay pinned at the left, and the horizontal bar
    /// picks which further columns follow them, starting at firstMovedColumnIndex. Rows are shown
    /// from firstVisibleRowIndex down as far as the work area allows. Row height, bar thickness and
    /// spacing come from measuring contentFont and stockMenuFont each time SpaceSize or
    /// StockMenuHeight is read, so they follow the device the control draws on.
    /// </summary>
    public class O4QuotePanel : ContainerControl
    {
        //最近点击的股票数据行
        private Row clickedStockRow = null;
        //当前选中的列索引
        private int selectedColumnIndex = -1;
        //当前可见的第一行股票数据行在行集合中的索引
        private int firstVisibleRowIndex = 0;
        //水平滚动条所代表的列集合的值
        private int moHValue = 0;
        //鼠标左键按下时，鼠标点的坐标X
        private int nHClickPointX = 0;
        //水平滚动条的Thumb左侧坐标X
        private int moHThumbLeft = 0;
        //鼠标左键在Horizontal Thumb是否已经按下
        private bool moHThumbDown = false;
        //水平滚动条滚动间隔
        private int moHSmallChange = 1;
        //垂直滚动条所代表的行集合的值
        private int moVValue = 0;
        //鼠标左键按下时，鼠标点的坐标Y
        private int nVClickPointY = 0;
        //垂直滚动条的Thumb顶部坐标Y
        private int moVThumbTop = 0;
        //鼠标左键在Vertical Thumb是否已经按下
        private bool moVThumbDown = false;
        //垂直滚动条滚动间隔
        private int moVSmallChange = 1;
        //列(标题行，最右侧滚动条及下侧滚动条不包括在内)集合
        private List<Column> columnCollection = new List<Column>();
        //行集合
        private List<Row> rowCollection = new List<Row>();
        //监听自选行情表的股票代码集合
        List<string> optionalStockCodeCollection = new List<string>();
        //缓存行情数据的队列
        private Queue<KeyValue<string, object[]>> cacheQuoteData = new Queue<KeyValue<string, object[]>>();
        //各自选股历史五日成交量均值缓存
        private Dictionary<string, KeyValuePair<double, bool>> historyAverageTradedVolumes = new Dictionary<string, KeyValuePair<double, bool>>();
        //股票行情应用接口
        private IH5Adapter h5 = null;
        //固定不随水平滑动条滑动的列索引
        private int lastFixedVisibleColumnIndex = 4;
        //第一个非固定列索引
        private int firstMovedColumnIndex = 5;

        //行情数据所在面板字体
        private Font contentFont = new Font("宋体", 12);
        //显示菜单的字体
        private Font stockMenuFont = new Font("宋体", 10);
        //显示行情数据所在面板字体颜色
        private Brush fontBrush = new SolidBrush(Color.White);
        //刷新锁
        private readonly object refresh_lock = new object();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Construction only sets the background. The grid stays empty until LoadQuoteData runs,
        /// and until then both thumb properties return empty rectangles because both collections
        /// are empty.
        /// </summary>
        public O4QuotePanel()
        {
            InitializeComponent();
        }



        #region 属性

        /// <summary>
        /// 股票菜单高
        /// </summary>
        private float StockMenuHeight
        {
            get
            {
                // The sample text is measured only for its height. That height sets the thickness
                // of both scroll bars and the side of every arrow square, and each read creates a
                // new Graphics from the control.
                return new SizeF(this.CreateGraphics().MeasureString("示例文字", stockMenuFont)).Height;
            }
        }

        /// <summary>
        /// 水平滚动条行情数据间隔
        /// </summary>
        private SizeF SpaceSize
        {
            get
            {
                // This character height is the row and header height everywhere: UpdateRowRegion,
                // DrawRows, GetLastVisibleRowIndex and the header-click test in OnMouseClick all
                // step by it.
                SizeF fontSize = this.CreateGraphics().MeasureString("字", contentFont);
                // The row height equals the height of one character in the content font. The
                // horizontal spacing is two thirds of that character's width.
                return new SizeF(fontSize.Width / 1.5f, fontSize.Height);
            }
        }

        /// <summary>
        /// 工作区域
        /// </summary>
        private Rectangle WorkSpaceRectangle
        {
            // Example: an 800 x 600 control with a menu height of 14 gives a 786 x 586 work area
            // at the origin. Convert.ToInt32 rounds the float height to the nearest integer, with
            // halves going to even.
            get
            {
                // The work area leaves a strip one menu-font height wide at the right and bottom.
                // The scroll bars are drawn there.
                return new Rectangle(new Point(0, 0), new Size(Width - Convert.ToInt32(StockMenuHeight), Height - Convert.ToInt32(StockMenuHeight)));
            }
        }

        /// <summary>
        /// 左箭头矩形区域
        /// </summary>
        private Rectangle LeftArrowRectangle
        {
            get
            {
                // The left arrow is a square whose side is the menu height, directly under the
                // work area at its left edge, inside the bottom strip.
                Rectangle workSpaceRect = WorkSpaceRectangle;
                return new Rectangle(new Point(workSpaceRect.Left, WorkSpaceRectangle.Bottom), new Size(Convert.ToInt32(StockMenuHeight), Convert.ToInt32(StockMenuHeight)));
            }
        }

        /// <summary>
        /// 右箭头矩形区域
        /// </summary>
        private Rectangle RightArrowRectangle
        {
            get
            {
                // The right arrow mirrors the left one and ends at the work area's right edge. The
                // corner square below the vertical bar and right of the horizontal bar therefore
                // belongs to neither bar.
                Rectangle workSpaceRect = WorkSpaceRectangle;
                return new Rectangle(new Point(workSpaceRect.Right - Convert.ToInt32(StockMenuHeight), WorkSpaceRectangle.Bottom), new Size(Convert.ToInt32(StockMenuHeight), Convert.ToInt32(StockMenuHeight)));
            }
        }

        /// <summary>
        /// 滚动条轨迹矩形区域
        /// </summary>
        private Rectangle HTrackRectangle
        {
            get
            {
                // The track spans the bottom strip between the two arrows. Example: a work width
                // of 786 and a menu height of 14 give a track that starts at x 14 and is 758 wide.
                Rectangle workSpaceRect = WorkSpaceRectangle;
                return new Rectangle(new Point(workSpaceRect.Left + Convert.ToInt32(StockMenuHeight), WorkSpaceRectangle.Bottom), new Size(WorkSpaceRectangle.Width - 2 * Convert.ToInt32(StockMenuHeight), Convert.ToInt32(StockMenuHeight)));
            }
        }

        /// <summary>
        /// 滚动条
        /// </summary>
        private Rectangle HThumbRectangle
        {
            get
            {
                // With no columns an empty rectangle is returned, so Contains fails in OnMouseDown
                // and nothing visible is drawn for the thumb.
                if (columnCollection.Count != 0)
                {
                    // The thumb width is the share of columns in view, counting fixed and moved
                    // columns, out of all columns, scaled to the track width. Example: 5 fixed
                    // plus 4 moved columns out of 18 on a 360 px track gives a 180 px thumb.
                    int thumbWidth = Convert.ToInt32(Convert.ToSingle((lastFixedVisibleColumnIndex + GetLastMovedColumnIndex() - firstMovedColumnIndex + 2)) / columnCollection.Count * HTrackRectangle.Width);
                    // moHThumbLeft is kept relative to the track's left edge. The mouse handlers
                    // clamp it between 0 and the track width minus the thumb width.
                    return new Rectangle(new Point(moHThumbLeft + HTrackRectangle.Left, HTrackRectangle.Top), new Size(thumbWidth, HTrackRectangle.Height));
                }
                return new Rectangle(new Point(0, 0), new Size(0, 0));
            }
        }

        /// <summary>
        /// 顶部箭头矩形区域
        /// </summary>
        private Rectangle TopArrowRectangle
        {
            get
            {
                // The up arrow sits just right of the work area at its top, in the right strip,
                // which is one menu height wide.
                Rectangle workSpaceRect = WorkSpaceRectangle;
                return new Rectangle(new Point(workSpaceRect.Right, WorkSpaceRectangle.Top), new Size(Convert.ToInt32(StockMenuHeight), Convert.ToInt32(StockMenuHeight)));
            }
        }

        /// <summary>
        ///  底部箭头矩形区域
        /// </summary>
        private Rectangle BottomArrowRectangle
        {
            get
            {
                // The down arrow's bottom lines up with the work area's bottom, so the vertical
                // bar ends where the bottom strip begins.
                Rectangle workSpaceRect = WorkSpaceRectangle;
                return new Rectangle(new Point(workSpaceRect.Right, WorkSpaceRectangle.Bottom - Convert.ToInt32(StockMenuHeight)), new Size(Convert.ToInt32(StockMenuHeight), Convert.ToInt32(StockMenuHeight)));
            }
        }

        /// <summary>
        ///  垂直滚动条轨迹矩形区域(不包括头尾的箭头)
        /// </summary>
        private Rectangle VTrackRectangle
        {
            get
            {
                // The vertical track fills the right strip between the two arrows. Example: a work
                // height of 586 and a menu height of 14 give a track that starts at y 14 and is
                // 558 high.
                Rectangle workSpaceRect = WorkSpaceRectangle;
                return new Rectangle(new Point(workSpaceRect.Right, TopArrowRectangle.Bottom), new Size(TopArrowRectangle.Width, BottomArrowRectangle.Top - TopArrowRectangle.Bottom));
            }
        }

        /// <summary>
        ///  垂直滚动条
        /// </summary>
        private Rectangle VThumbRectangle
        {
            get
            {
                // With no rows an empty rectangle is returned, so OnMouseDown never treats a press
                // there as grabbing the thumb.
                if (rowCollection.Count != 0)
                {
                    // The thumb height is visible rows divided by total rows, times the track
                    // height. Example: 10 of 40 rows on a 200 px track gives a 50 px thumb.
                    int thumbHeight = Convert.ToInt32(Convert.ToSingle(GetLastVisibleRowIndex() - firstVisibleRowIndex + 1) * VTrackRectangle.Height / rowCollection.Count);
                    // moVThumbTop is relative to the track's top. The mouse handlers clamp it to
                    // the range from 0 to the track height minus the thumb height.
                    Rectangle vTrackRect = VTrackRectangle;
                    return new Rectangle(new Point(vTrackRect.Left, moVThumbTop + VTrackRectangle.Top), new Size(VTrackRectangle.Width, thumbHeight));
                }
                return new Rectangle(new Point(0, 0), new Size(0, 0));
            }
        }

        /// <summary>
        /// The adapter must be set before LoadQuoteData. LoadOptionalStocks and InitCommunication
        /// call it for every row, and the subscriptions made there call back into this panel.
        /// </summary>
        public IH5Adapter H5
        {
            get { return h5; }
            set { h5 = value; }
        }
        /// <summary>
        /// 用户监听的股票代码集合
        /// </summary>
        public List<string> OptionalStockCodeCollection
        {
            // The getter hands out the live list that RecvSubStock and UpdateNewestDataToPanel
            // check, so changes made through it change which pushed quotes are accepted.
            get { return optionalStockCodeCollection; }
            private set { optionalStockCodeCollection = value; }
        }
        #endregion

        #region 事件

        /// <summary>
        /// 双击报价数据行事件(传出股票代码)
        /// </summary>
        public event EventHandler DoubleClickStockEvent;
        
        #endregion

        #region 从数据库中读取自选股票行情指标

        /// <summary>
        /// A reload starts from scratch: rows, columns, watched codes and the volume cache are all
        /// cleared before the table is read again. The scroll indices and thumb offsets keep their
        /// values.
        /// </summary>
        private void LoadOptionalStocks()
        {
            rowCollection.Clear();
            columnCollection.Clear();
            optionalStockCodeCollection.Clear();
            historyAverageTradedVolumes.Clear();
            // The whole OptionalStocks table is read. Its column order becomes the display order,
            // and its row order becomes the load order.
            string sql = "Select * From OptionalStocks";
            SQLiteDataHandler sqLiteDataHandler = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD");
            List<SQLiteParameter> parameter = new List<SQLiteParameter>();
            // The query has no placeholders, so an empty parameter list is passed.
            DataTable dtOptionalStock = sqLiteDataHandler.ExecuteDataTable(sql,parameter);
            //初始化列集合
            foreach (DataColumn column in dtOptionalStock.Columns)
            {
                // ID and the two cache columns are not shown as columns. They are still read into
                // each row's Contents below.
                if(column.ColumnName == "ID" || column.ColumnName == "HistoryFiveAverageTradedVolume" || column.ColumnName == "TradedDate")
                {
                    continue;
                }
                // Columns are added in table order, so the first five shown columns of the table
                // are the ones that indices 0 to 4 pin at the left.
                Column newColumn = new Column(column.ColumnName);
                // Each column is twice as wide as its header text in the content font.
                newColumn.ColumnWidth = this.CreateGraphics().MeasureString(column.ColumnName, contentFont).Width*2;
                columnCollection.Add(newColumn);
            }
            
            //初始化行集合
            int index = 1;
            // i is only a by-ref argument for GetSupportMarketInfo, passed once per row. Nothing
            // here reads it afterwards.
            int i = 0;
            foreach (DataRow row in dtOptionalStock.Rows)
            {
                Row newStockRow = new Row();
                // OriginalIndex numbers rows from 1 in the order the table returned them.
                newStockRow.OriginalIndex = index++;
                foreach (DataColumn column in dtOptionalStock.Columns)
                {
                    // Every table column, shown or hidden, is stored as text. The display and
                    // update code later parses numbers back out of these strings.
                    newStockRow.Contents.Add(column.ColumnName,Convert.ToString(row[column.ColumnName]));
                    // The 代码 value becomes the row's key. Lookups, updates, deletion and the feed
                    // subscription all match on it.
                    if("代码"==column.ColumnName)
                    {
                        newStockRow.MainIndex = newStockRow.Contents[column.ColumnName];
                    }
                }
                // rowCollection and optionalStockCodeCollection are filled in the same order, one
                // code per row.
                rowCollection.Add(newStockRow);
                optionalStockCodeCollection.Add(newStockRow.MainIndex);
                bool isSameDate=false;
                // The stored date is compared with the market's current trade date. A match marks
                // the cached five-day average as valid for today.
                if(Convert.ToString(row["TradedDate"]) == Convert.ToString(h5.GetSupportMarketInfo(StockConstInfo.GetMarketType(newStockRow.MainIndex), 2000, ref i, false).TradeDate))
                {
                    isSameDate = true;
                }
                else
                {
                    isSameDate = false;
                }
                // Dictionary.Add throws on a duplicate code, so each code may appear only once in
                // the table.
                historyAverageTradedVolumes.Add(newStockRow.MainIndex, new KeyValuePair<double, bool>(Convert.ToDouble(row["HistoryFiveAverageTradedVolume"]), isSameDate));
            }
            // Column and row geometry is laid out right after loading, so that hit-testing and
            // drawing have regions to work with.
            UpdateSizeChange();
        }
        #endregion

        #region 列和行辅助方法

        /// <summary>
        /// 得到最后一个没有隐藏的非固定列的索引
        /// </summary>
        /// <returns></returns>
        private int GetLastMovedColumnIndex()
        {
            // The fixed columns are always counted first, so moved columns only get the width the
            // fixed ones leave over.
            float widthSum = 0; //非固定列可见的宽度之和
            int lastMovedColumnIndex = (int)firstMovedColumnIndex;
            // This loop indexes columns 0..lastFixedVisibleColumnIndex directly, so it assumes at
            // least five columns exist.
            for (int i = 0; i <= lastFixedVisibleColumnIndex; i++)  //将所有固定列可见的宽度相加之后的结果设为widthSum
            {
                widthSum += Convert.ToSingle(columnCollection[i].ColumnWidth);
            }
            // Moved columns are added from firstMovedColumnIndex while their accumulated width
            // still fits. If not even one fits, firstMovedColumnIndex is still returned.
            for (int i = (int)firstMovedColumnIndex; i < columnCollection.Count; i++)
            {
                // The limit is WorkSpaceRectangle.Right measured from x 0, the same edge
                // UpdateColumnHeaderRegion uses. Example: fixed widths summing to 400, a right
                // edge of 786 and moved columns 100 wide each. Three fit (reaching 700), the
                // fourth would reach 800, so the result is firstMovedColumnIndex + 2.
                if ((widthSum + Convert.ToSingle(columnCollection[i].ColumnWidth) > WorkSpaceRectangle.Right))
                {
                    break;
                }
                widthSum += Convert.ToSingle(columnCollection[i].ColumnWidth);
                lastMovedColumnIndex = i;
            }
            return lastMovedColumnIndex;
        }

        /// <summary>
        /// 获取最后一条可见数据行行集合获索引
        /// </summary>
        /// <returns></returns>
        private int GetLastVisibleRowIndex()
        {
            // Example: a row height of 16 and a work height of 586 leave 16 for the header and
            // room for 35 rows, since a 36th would bring the total to 592. The result is
            // firstVisibleRowIndex + 34, or less when the list ends first.
            int lastVisibleRowIndex = firstVisibleRowIndex;
            double heightSum;
            int i;
            // The first SpaceSize height is reserved for the header line. Rows are then counted
            // while one more row still fits in the work area.
            heightSum = SpaceSize.Height;
            // If no row fits, firstVisibleRowIndex is returned anyway. Callers therefore always
            // treat at least one row as visible.
            for (i = firstVisibleRowIndex; i < rowCollection.Count; i++)
            {
                if (((heightSum + SpaceSize.Height) > WorkSpaceRectangle.Height))
                {
                    break;
                }
                heightSum += SpaceSize.Height;
                lastVisibleRowIndex = i;
            }
            return lastVisibleRowIndex;
        }

        /// <summary>
        /// 获取被选中的列索引
        /// </summary>
        /// <returns></returns>
        private int GetSelectedColumnIndex()
        {
            // This local variable hides the field of the same name, which this method leaves
            // unchanged. Fixed columns are searched first. A selected moved column counts only
            // while it is scrolled into view, and -1 comes back when nothing qualifies.
            int selectedColumnIndex = -1;
            //在可见的固定列的位置区域内
            for (int i = 0; i <= lastFixedVisibleColumnIndex; i++)
            {
                if (columnCollection[i].IsSelected)
                {
                    selectedColumnIndex = i;
                    break;
                }
            }

            if (-1 != selectedColumnIndex)
            {
                return selectedColumnIndex;
            }

            int lastMovedColumnIndex = GetLastMovedColumnIndex();
            //在可见的非固定列的位置区域内
            for (int i = (int)firstMovedColumnIndex; i <= lastMovedColumnIndex; i++)
            {
                if (columnCollection[i].IsSelected)
                {
                    selectedColumnIndex = i;
                    break;
                }
            }

            return selectedColumnIndex;
        }

        /// <summary>
        /// 根据列名获取列索引
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private int GetColumnIndexByName(string columnName)
        {
            // Both ranges are always searched, so a name found among the fixed columns is still
            // looked up among the visible moved ones. DataTable column names are unique, so at
            // most one column matches. Keys with no visible column, such as ID or a column
            // scrolled off, give -1, and the drawing code skips them.
            int columnIndex = -1;
            for (int i = 0; i <= lastFixedVisibleColumnIndex; i++)
            {
                if (columnName == columnCollection[i].HeaderName)
                {
                    columnIndex = i;
                    break;
                }
            }

            int lastMovedColumnIndex = GetLastMovedColumnIndex();
            for (int i = (int)firstMovedColumnIndex; i <= lastMovedColumnIndex; i++)
            {
                if (columnCollection[i].HeaderName == columnName)
                {
                    columnIndex = i;
                    break;
                }
            }

            return columnIndex;
        }

        /// <summary>
        /// Reorders rowCollection in place by the header at targetColumnIndex. OnMouseClick resets
        /// the scroll position before calling and rebuilds the row rectangles afterwards.
        /// </summary>
        private void RowSort(int targetColumnIndex)
        {
            if (-1 == targetColumnIndex)
            {
                return;
            }

            // The two lists are filled only in the numeric case, where rows with data and rows
            // without are sorted separately.
            List<Row> hasData = new List<Row>();
            List<Row> noData = new List<Row>();

            // Headers not listed in the cases below fall to default and leave the order as it is.
            switch (columnCollection[targetColumnIndex].HeaderName)
            {
                case "还原":
                    // The 还原 column sorts with a null key. This restores the order in which the
                    // rows were loaded.
                    rowCollection.Sort(new RowComparer(null, RowComparer.Direction.asc, TypeCode.Double));
                    break;
                case "代码":
                case "名称":
                    // OnMouseClick has already flipped IsIncreased for this click, so it holds the
                    // direction to sort in now.
                    if (columnCollection[targetColumnIndex].IsIncreased)  //按增序排列
                    {
                        rowCollection.Sort(new RowComparer(columnCollection[targetColumnIndex].HeaderName, RowComparer.Direction.asc, TypeCode.String));
                    }
                    else  //按减序排列
                    {
                        rowCollection.Sort(new RowComparer(columnCollection[targetColumnIndex].HeaderName, RowComparer.Direction.desc, TypeCode.String));
                    }
                    break;
                case "现价":
                case "总手":
                case "现手":
                case "昨收":
                case "开盘":
                case "最高":
                case "最低":
                case "买价":
                case "卖价":
                case "量比":
                case "买量":
                case "卖量":
                case "委比%":
                case "振幅%":
                case "涨跌":
                case "金额":
                case "涨幅%":
                    // Rows whose value is "—" are split out and placed after all rows with data,
                    // whatever the direction. They are ordered by code, so parsing a non-number is
                    // never attempted.
                    foreach (Row sortRow in rowCollection)
                    {
                        // Only the exact text "—" marks a row as having no data for this column.
                        if ("—" != sortRow.Contents[columnCollection[targetColumnIndex].HeaderName])
                        {
                            hasData.Add(sortRow);
                        }
                        else
                        {
                            noData.Add(sortRow);
                        }

                    }
                    if (columnCollection[targetColumnIndex].IsIncreased)  //按增序排列
                    {
                        
                        hasData.Sort(new RowComparer(columnCollection[targetColumnIndex].HeaderName, RowComparer.Direction.asc, TypeCode.Double));
                        // The no-data group also follows the chosen direction, ordered by code
                        // ascending or descending.
                        noData.Sort(new RowComparer("代码", RowComparer.Direction.asc, TypeCode.String));
                    }
                    else  //按减序排列
                    {
                        hasData.Sort(new RowComparer(columnCollection[targetColumnIndex].HeaderName, RowComparer.Direction.desc, TypeCode.Double));
                        noData.Sort(new RowComparer("代码", RowComparer.Direction.desc, TypeCode.String));
                    }
                    // Clearing and refilling keeps the same Row objects, so clickedStockRow and
                    // the rows' selection flags still refer to live rows.
                    rowCollection.Clear();
                    rowCollection.AddRange(hasData);
                    rowCollection.AddRange(noData);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 根据股票代码,返回相应数据行集合中的索引
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        private int GetRowIndex(string stockCode)
        {
            // A linear scan by code that returns -1 when the code is absent. Callers add 1 to the
            // result to get the number shown in the 还原 column.
            int rowIndex = -1;
            if (rowCollection.Count != 0)
            {
                for (int i = 0; i < rowCollection.Count; i++)
                {
                    if (stockCode == rowCollection[i].MainIndex)
                    {
                        rowIndex = i;
                        break;
                    }
                }
            }
            return rowIndex;
        }

        /// <summary>
        /// 根据股票代码返回行集合中所相应行对象的引用
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        private Row GetStockRow(string stockCode)
        {
            // Returns the first row whose code matches, or null. UpdateNewestDataToPanel checks
            // for null before writing.
            Row stockRow = null;
            foreach (Row row in rowCollection)
            {
                if (stockCode == row.MainIndex)
                {
                    stockRow = row;
                    break;
                }
            }
            return stockRow;
        }

        #endregion

        #region 注册行情数据更新和取得行情关键数据

        /// <summary>
        /// Runs once per load on the calling thread. Each row gets a synchronous snapshot from the
        /// adapter before any pushed update can arrive, because subscription happens only after the
        /// loop.
        /// </summary>
        private void InitCommunication()
        {
           
            foreach (Row stockRow in rowCollection)
            {
                // A stock with no info, or no simple quote, keeps the text read from the database
                // in every cell.
                IStockInfo stockInfo= h5.GetStockInfo(StockConstInfo.GetMarketType(stockRow.MainIndex), stockRow.MainIndex, false);
                if(stockInfo!=null)
                {
                    ISimpleQuote simpleQuote = stockInfo.GetSimpleQuoteInfo(null, -1);
                    if(simpleQuote!=null)
                    {
                       // Convert.ToString(value, 16) yields hex digits with no prefix and
                       // lowercase letters, so ToUpper gives forms such as "FF" for 255. The
                       // prefix and suffix tests below and FormatDigitNumber all take this string.
                       string codeType =Convert.ToString(StockConstInfo.GetCodeType(stockRow.MainIndex), 16).ToUpper();
                       //更新简版行情部分  
                       stockRow.Contents["现价"] = StockConstInfo.FormatDigitNumber(codeType, simpleQuote.LastPrice);
                       stockRow.Contents["开盘"] = StockConstInfo.FormatDigitNumber(codeType, simpleQuote.OpenPrice);
                       stockRow.Contents["最高"] = StockConstInfo.FormatDigitNumber(codeType, simpleQuote.HighPrice);
                       stockRow.Contents["最低"] = StockConstInfo.FormatDigitNumber(codeType, simpleQuote.LowPrice);
                       // Code types whose hex form starts with "1" and ends with "0" are handled
                       // as indices. Their volume is shown unscaled and their amount is multiplied
                       // by 100. All other types divide volume by 100 and show the amount as is.
                       if (codeType.StartsWith("1") && codeType.EndsWith("0"))  //指数  总量及总额将进行相应转换
                       {
                           stockRow.Contents["总手"] = Convert.ToString(simpleQuote.Volume);
                           stockRow.Contents["金额"] = Convert.ToString(simpleQuote.Amount * 100);
                       }
                       else
                       {
                           stockRow.Contents["总手"] = Convert.ToString(simpleQuote.Volume / 100);
                           stockRow.Contents["金额"] = Convert.ToString(simpleQuote.Amount);
                       }

                       // These depth cells start as "—" so that a stock with no order-book data
                       // still sorts into the no-data group and draws in white.
                       stockRow.Contents["现手"] = "—";
                       stockRow.Contents["买价"] = "—";
                       stockRow.Contents["卖价"] = "—";
                       stockRow.Contents["买量"] = "—";
                       stockRow.Contents["卖量"] = "—";
                       stockRow.Contents["委比%"] = "—";
                       //昨收价判断
                       decimal preClosePrice = 1;
                       // Code types whose hex form starts with "4" take the previous settlement
                       // price as the baseline. All others use the previous close. Every change,
                       // percent and amplitude column below is relative to this value.
                       if (codeType.StartsWith("4"))
                       {
                           // If the chosen baseline is zero, the decimal divisions for 涨幅% and 振幅%
                           // below throw DivideByZeroException. The exception leaves
                           // InitCommunication and LoadQuoteData before any code is subscribed.
                           preClosePrice = simpleQuote.PreJieSuanPrice;
                       }
                       else
                       {
                           preClosePrice = simpleQuote.PrevPrice;
                       } 
                       //昨收
                       stockRow.Contents["昨收"] =StockConstInfo.FormatDigitNumber(codeType, preClosePrice);
                       //涨幅 
                       stockRow.Contents["涨幅%"] = string.Format("{0:0.00}", (simpleQuote.LastPrice - preClosePrice) / preClosePrice * 100);
                       //涨跌 
                       stockRow.Contents["涨跌"] = StockConstInfo.FormatDigitNumber(codeType, simpleQuote.LastPrice - preClosePrice);
                       //振幅
                       stockRow.Contents["振幅%"] =StockConstInfo.FormatDigitNumber(codeType, (simpleQuote.HighPrice - simpleQuote.LowPrice) / preClosePrice * 100);

                       //更新盘口信息
                       IBidOffer bidOffer = stockInfo.GetBidOffer(null, -1);
                       // Everything up to the 量比 assignment is inside this check. A stock without
                       // an order book keeps its depth cells at "—" and keeps the 量比 text read
                       // from the table. 量比 is 总手 divided by the cached per-interval average times
                       // CurrentMinute + 1. Example: 总手 5000, an average of 100 and CurrentMinute
                       // 24 give 5000 / 2500 = 2.00.
                       if (bidOffer != null)
                       {
                          
                           // With zero levels the depth cells stay at "—", but the 量比 code further
                           // down still runs.
                           if (bidOffer != null && bidOffer.Levels > 0)
                           {
                               //计算委比%
                               int levels = bidOffer.Levels;
                               long totalBid = default(Int64);
                               long totalOffer = default(Int64);
                               //盘口不足10档时，只统计相应档位的委比值
                               for (int j = 0; j < levels; j++)
                               {
                                   // Levels bounds both loops, so only the levels the book reports
                                   // are summed.
                                   totalBid += bidOffer.GetBidInfo(j).Volume;
                               }
                               for (int j = 0; j < levels; j++)
                               {
                                   totalOffer += bidOffer.GetOfferInfo(j).Volume;
                               }

                               // Index 0 is the first level on each side. Its price and volume
                               // fill the four depth cells, with volumes divided by 100 as 总手 is
                               // for codes that are not indices.
                               stockRow.Contents["买价"] = StockConstInfo.FormatDigitNumber(codeType, bidOffer.GetBidInfo(0).Price);
                               stockRow.Contents["卖价"] = StockConstInfo.FormatDigitNumber(codeType, bidOffer.GetOfferInfo(0).Price);
                               stockRow.Contents["买量"] = Convert.ToString(bidOffer.GetBidInfo(0).Volume/100);
                               stockRow.Contents["卖量"] = Convert.ToString(bidOffer.GetOfferInfo(0).Volume/100);
                               if (0 !=(totalBid+totalOffer))
                               {
                                   // Order imbalance is (bid - offer) / (bid + offer) * 100 over
                                   // all available levels. Example: bids of 600 against offers of
                                   // 400 give 20.00. The zero-sum check above keeps the division
                                   // defined when both sides are empty.
                                   stockRow.Contents["委比%"] = string.Format("{0:0.00}", Convert.ToDouble(totalBid - totalOffer) / (totalBid + totalOffer) * 100);
                               }
                               else
                               {
                                   // Both sides summing to zero leaves the ratio undefined, so the
                                   // cell shows "—". That also puts the row in the no-data group
                                   // when sorting by 委比%.
                                   stockRow.Contents["委比%"] = "—";
                               }
                           }

                           //计算量比
                           KeyValuePair<double, bool> historyInfo = historyAverageTradedVolumes[stockRow.MainIndex];
                           // The cached average is recomputed only when its flag is false. The
                           // flag is set at load time by comparing the stored TradedDate with the
                           // market's current trade date, so the K-line query and database write
                           // happen at most once per trading day per stock.
                           if (historyInfo.Value == false)
                           {
                               //获取股票交易日历历史最近五个自然日不为空的成交量
                               int queryTimes = 6;
                               // The sum is ulong, so the divisions that follow are whole-number
                               // divisions. They drop any remainder before the three-decimal
                               // format is applied, so the stored text always ends in .000.
                               ulong tradedVolumeSum = 0L;
                               // queryTimes goes in as 6 and is passed by ref. After the two calls
                               // below, the code uses it as the count of daily bars available for
                               // indexing.
                               IKInfo tempKInfo = stockInfo.GetKInfo(KType.KDay, 1, 0, ref queryTimes, null, -1);
                               if (tempKInfo != null)
                               {
                                   // Only the by-ref counter and the bars later read through
                                   // GetKLineByIndex are used from this call. Its return value is
                                   // not read.
                                   tempKInfo.GetKLine(KType.KDay, 0, 0, ref queryTimes);
                                   // Only the last entry of this market's capacity table is used,
                                   // as the divisor that turns a daily total into a per-interval
                                   // figure.
                                   int[] intervalCapacity = StockConstInfo.GetIntervalCapacity(StockConstInfo.GetMarketType(stockRow.MainIndex));
                                   // When no bar comes back, the flag stays false and nothing is
                                   // written to the database. 量比 below then uses the average
                                   // loaded from the table, and the next load tries again.
                                   if (queryTimes != 0)
                                   {
                                       string avTradedVolume;
                                       // A separate by-ref argument for the trade-date lookup in
                                       // the database update below.
                                       int i = 0;
                                       if (queryTimes <= 5)  //表示周期数据条数不足5条
                                       {
                                           if (queryTimes == 1)
                                           {
                                               // With a single bar, that bar's TotalVolume is
                                               // stored as the average unchanged, with no division
                                               // by the capacity entry.
                                               avTradedVolume = string.Format("{0:0.000}", tempKInfo.GetKLineByIndex(0).TotalVolume);
                                           }
                                           else
                                           {
                                               // Index queryTimes - 1 is skipped. With queryTimes
                                               // 4, the bars at indices 2, 1 and 0 are summed.
                                               for (int k = queryTimes - 2; k >= 0; k--)  //从有数据的最近一天向后取得除第一天数据外的volume和
                                               {
                                                   tradedVolumeSum += tempKInfo.GetKLineByIndex(k).TotalVolume;
                                               }
                                               // With fewer than six daily bars, the newest bar
                                               // (index queryTimes - 1) is left out of the sum. The
                                               // remaining queryTimes - 1 days are divided by that
                                               // count times the last entry of the
                                               // interval-capacity table. This turns the total into
                                               // a per-interval average. Example: queryTimes 4,
                                               // capacity 240 and a sum of 720000 give 720000 / (3
                                               // * 240) = 1000.
                                               avTradedVolume = string.Format("{0:0.000}", tradedVolumeSum / Convert.ToUInt64(((queryTimes - 1) * intervalCapacity[intervalCapacity.Length - 1])));
                                           }
                                       }
                                       else
                                       {
                                           // With six or more bars, this sums the five bars just
                                           // before the newest one, indices queryTimes-2 down to
                                           // queryTimes-6. The newest bar is skipped in every
                                           // branch, so the average comes from completed days
                                           // only.
                                           for (int k = queryTimes - 2; k >= queryTimes - 6; k--)  //从有数据的最近一天向后取得除第一天数据外的volume和
                                           {
                                               tradedVolumeSum += tempKInfo.GetKLineByIndex(k).TotalVolume;
                                           }
                                           // The five-day sum is divided by 5 times the last
                                           // capacity entry. Example: a sum of 1200000 with
                                           // capacity 240 gives 1200000 / 1200 = 1000 per
                                           // interval.
                                           avTradedVolume = string.Format("{0:0.000}", tradedVolumeSum / Convert.ToUInt64((5 * intervalCapacity[intervalCapacity.Length - 1])));
                                       }
                                       //更新量比对象
                                       historyAverageTradedVolumes[stockRow.MainIndex] = new KeyValuePair<double, bool>(Convert.ToDouble(avTradedVolume), true);
                                       //更新数据库
                                       SQLiteDataHandler sqLiteDataHandler = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD");
                                       string sql = "Update OptionalStocks Set HistoryFiveAverageTradedVolume = @volume, TradedDate = @tradedDate Where 代码 = @code";
                                       List<SQLiteParameter> updateParameters = new List<SQLiteParameter>();
                                       // Parameters carry the values, so the average, the date and
                                       // the code are bound rather than written into the SQL text.
                                       updateParameters.Add(new SQLiteParameter("@volume", avTradedVolume));
                                       // The trade date is fetched again from the adapter for this
                                       // stock's market. Storing it lets the next
                                       // LoadOptionalStocks mark the cached average as current for
                                       // that day.
                                       updateParameters.Add(new SQLiteParameter("@tradedDate", Convert.ToString(h5.GetSupportMarketInfo(StockConstInfo.GetMarketType(stockRow.MainIndex), 2000, ref i, false).TradeDate)));
                                       updateParameters.Add(new SQLiteParameter("@code", stockRow.MainIndex));
                                       // Only the row whose 代码 equals this code is changed. If the
                                       // code is missing from the table, no row is updated.
                                       sqLiteDataHandler.ExecuteNonQuery(sql, updateParameters);
                                   }
                               }
                           }
                           //更新量比
                           stockRow.Contents["量比"] = string.Format("{0:0.00}", Convert.ToDouble(stockRow.Contents["总手"]) / (historyAverageTradedVolumes[stockRow.MainIndex].Key * (simpleQuote.CurrentMinute+1)));
                       }
                       

                    }
                }
            }

            //注册股票监听
            int[] regID = new int[2]{5,3};
            // Every watched code is subscribed with the same registration IDs and the same
            // callback, RecvSubStock.
            foreach(string stockCode in optionalStockCodeCollection)
            {
                // The same regID variable is passed by ref on every call, so whatever the adapter
                // leaves in it is what the next code is registered with.
                h5.SubStock(1, 7, StockConstInfo.GetMarketType(stockCode), stockCode, 2, ref regID, RecvSubStock, -1, false);
            }
           
        }

       
        //股票行情订阅回报
        private int RecvSubStock(IStockInfo stockInfo, int regID, int results, ref int[] resultId, int connectID)
        {
            // This callback may run off the UI thread, so it only reads the stock and queues work.
            // ThreadPoolCallBack later checks InvokeRequired before touching the control.
            string stockCode = stockInfo.GetInItInfo().StockCode;
            // Callbacks for disposed panels or codes no longer watched are dropped before any work
            // is done.
            if(this.IsDisposed||!optionalStockCodeCollection.Contains(stockCode))
            {
               return 0;
            }
            // Both snapshots are taken here, and either may be null. UpdateNewestDataToPanel
            // handles each null case separately.
            ISimpleQuote simpleQuote = stockInfo.GetSimpleQuoteInfo(null, -1);
            IBidOffer bidOffer = stockInfo.GetBidOffer(null, -1);
            // The quote and the order book are captured together on the feed thread and passed on
            // as one object array.
            object[] data = new object[2]{simpleQuote,bidOffer};
            cacheQuoteData.Enqueue(new KeyValue<string, object[]>(stockCode,data));
            // Each queued quote is handed to the thread pool. The pool thread then marshals it to
            // the UI thread, so the feed callback returns without drawing.
            while(cacheQuoteData.Count>0&&!this.IsDisposed)
            {
                // The loop drains everything currently queued, so each quote normally leaves the
                // queue in the same callback that added it.
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadPoolCallBack), cacheQuoteData.Dequeue());
            }
            return 0;
        }

        /// <summary>
        /// 进程池线程回调方法
        /// </summary>
        private void ThreadPoolCallBack(object quoteData)
        {
           
            try
             {
                // The cast expects the item type RecvSubStock queues. Anything else throws and is
                // caught below.
                KeyValue<string, object[]> data = (KeyValue<string, object[]>)quoteData;
                //主线程触发
                if (this.InvokeRequired)
                {
                    // BeginInvoke posts the update to the UI thread and returns at once, so the
                    // pool thread does not wait for the drawing.
                    this.BeginInvoke(new Action<string, object[]>(UpdateNewestDataToPanel),data.Key, data.Value);
                }
                else
                {
                    // InvokeRequired is false when already on the UI thread, or when the control
                    // has no window handle. In either case the update runs right here.
                    UpdateNewestDataToPanel(data.Key, data.Value);
                }
             }
             catch(Exception ex)
             {
                // An exception, for example from BeginInvoke once the control's handle is gone, is
                // printed and that quote is dropped.
                Console.WriteLine(ex.Message); 
             }
            
        }
        #endregion
        
 

        #region 加载股票报价数据

        /// <summary>
        /// 加载自选股票行情数据
        /// </summary>
        public void LoadQuoteData()
        {
            // The order matters. Rows and the average cache must exist before InitCommunication
            // fills them and subscribes, and the first draw comes last.
            LoadOptionalStocks();
            // Each row gets its first snapshot before the subscriptions are made, so pushed
            // updates find rows that are already filled.
            InitCommunication();
            // Paints directly with a buffered Graphics instead of waiting for a Paint message.
            DrawQuotePanel();
        }

        #endregion

        #region 通知外部大小改变调用

        /// <summary>
        /// 外部大小改变时调用
        /// </summary>
        public void UpdateSizeChange()
        {
            // Layout is skipped at zero width or height, where the work area has no room for
            // columns or rows.
            if (this.Width == 0 || this.Height == 0)
            {
                return;
            }
            // Columns are laid out before rows, although row layout depends only on the row height
            // and the visible range.
            UpdateColumnHeaderRegion();
            // Unlike OnSizeChanged, nothing is drawn here, so the caller decides when to repaint.
            UpdateRowRegion(firstVisibleRowIndex);
        }

        #endregion

        #region 重写部分方法

        /// <summary>
        /// The whole panel is redrawn through DrawQuotePanel, which creates its own Graphics.
        /// e.Graphics and the clip rectangle are not used.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawQuotePanel();
        }

        public override void Refresh()
        {
            // Control.Refresh invalidates and repaints at once, which reaches OnPaint and so
            // DrawQuotePanel.
            base.Refresh();
            // After a refresh, the panel takes focus so that it receives the Delete key.
            this.Focus();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.Width == 0 || this.Height == 0)
            {
                return;
            }
            // The scroll offsets are kept. The same first row and first moved column stay in view
            // while the visible extent is recomputed for the new size.
            UpdateColumnHeaderRegion();
            UpdateRowRegion(firstVisibleRowIndex);
            DrawQuotePanel();
        }

        /// <summary>
        /// A press is tested against the regions in a fixed order: horizontal thumb, left arrow,
        /// right arrow, vertical thumb, up arrow, down arrow. The first hit ends the handling.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point mousePos = e.Location;
            // e.Clicks is 1 for a single press and 2 for the second press of a double-click. Other
            // counts are ignored.
            switch (e.Clicks)
            {
                case 1:
                    //判断是否点击水平滚动条Thumb
                    Rectangle hThumbRect = HThumbRectangle;
                    // Grabbing the thumb only records the press. OnMouseMove does the scrolling
                    // while the flag stays set.
                    if (hThumbRect.Contains(mousePos))
                    {
                        moHThumbDown = true;
                        // The press X is kept for the whole drag and is not updated during moves.
                        nHClickPointX = mousePos.X;
                        break;
                    }
                    //判断是否点击左箭头
                    Rectangle leftArrowRect = LeftArrowRectangle;
                    if (leftArrowRect.Contains(mousePos))  //点击左侧的箭头
                    {
                        // Here hTrackRect holds the thumb and hBarRect holds the track. barWidth
                        // is how far the thumb can travel.
                        Rectangle hTrackRect = HThumbRectangle;
                        Rectangle hBarRect = HTrackRectangle;
                        int barWidth = hBarRect.Width - hTrackRect.Width;
                        // No travel room, or no columns to divide by, means there is nothing to
                        // scroll.
                        if (barWidth <= 0 || columnCollection.Count == 0)
                        {
                            break;
                        }
                        // One click moves the thumb by the track width divided by the column
                        // count. The pixel offset is then mapped back to a column offset. The
                        // first moved column always comes right after the last fixed one plus that
                        // offset.
                        int minStep = Convert.ToInt32(moHSmallChange * Convert.ToSingle(HTrackRectangle.Width) / columnCollection.Count);
                        // Example: a 758 px track and 18 columns give a step of 42 px. From an
                        // offset of 126 the thumb moves to 84, moHValue becomes round(84 / 758 *
                        // 18) = 2, and the first moved column becomes 2 + 4 + 1 = 7.
                        moHThumbLeft = (moHThumbLeft - minStep <= 0) ? 0 : moHThumbLeft - minStep;
                        moHValue = Convert.ToInt32(moHThumbLeft / Convert.ToSingle(HTrackRectangle.Width) * columnCollection.Count());
                        firstMovedColumnIndex = moHValue + lastFixedVisibleColumnIndex + 1;
                        // Only column regions change when scrolling sideways, because row
                        // rectangles already span the full work width.
                        UpdateColumnHeaderRegion();
                        DrawQuotePanel();
                        break;
                    }

                    //判断是否点击右箭头
                    Rectangle rightArrowRect = RightArrowRectangle;
                    if (rightArrowRect.Contains(mousePos))  //点击右侧箭头
                    {
                        Rectangle hTrackRect = HThumbRectangle;
                        Rectangle hBarRect = HTrackRectangle;
                        int barWidth = hBarRect.Width - hTrackRect.Width;
                        if (barWidth <= 0 || columnCollection.Count == 0)
                        {
                            break;
                        }
                        // The step uses the same formula as the left arrow, so one click moves the
                        // thumb by one column's share of the track.
                        int minStep = Convert.ToInt32(moHSmallChange * Convert.ToSingle(HTrackRectangle.Width) / columnCollection.Count);

                        // The thumb is clamped to the track width minus the thumb width, so the
                        // thumb never runs past the right arrow.
                        moHThumbLeft = (moHThumbLeft + minStep >= barWidth) ? barWidth : moHThumbLeft + minStep;
                        moHValue = Convert.ToInt32(moHThumbLeft / Convert.ToSingle(HTrackRectangle.Width) * columnCollection.Count);
                        firstMovedColumnIndex = moHValue + lastFixedVisibleColumnIndex + 1;
                        UpdateColumnHeaderRegion();
                        DrawQuotePanel();
                        break;
                    }

                    //判断是否点击垂直滚动条Thumb
                    Rectangle vThumbRect = VThumbRectangle;
                    if (vThumbRect.Contains(mousePos))
                    {
                        moVThumbDown = true;
                        // The press Y is kept for the vertical drag in OnMouseMove.
                        nVClickPointY = mousePos.Y;
                        break;
                    }

                    //判断是否点击上箭头
                    Rectangle topArrowRect = TopArrowRectangle;
                    if (topArrowRect.Contains(mousePos))
                    {
                        // Here vTrackRect holds the thumb and vBarRect holds the track. barHeight
                        // is the thumb's free travel.
                        Rectangle vTrackRect = VThumbRectangle;
                        Rectangle vBarRect = VTrackRectangle;
                        int barHeight = vBarRect.Height - vTrackRect.Height;
                        // If every row fits, the thumb fills the whole track and the arrows do
                        // nothing.
                        if (barHeight <= 0 || rowCollection.Count == 0)
                        {
                            break;
                        }
                        // One click moves the thumb by the track height divided by the row count.
                        // The resulting offset is converted back into the index of the first
                        // visible row.
                        int minStep = Convert.ToInt32(moVSmallChange * Convert.ToSingle(VTrackRectangle.Height) / rowCollection.Count);
                        // Example: a 400 px track and 40 rows give a 10 px step. From 40 the thumb
                        // goes to 30, moVValue becomes round(30 / 400 * 40) = 3, and rows are
                        // shown from index 3.
                        moVThumbTop = (moVThumbTop - minStep <= 0) ? 0 : moVThumbTop - minStep;
                        moVValue = Convert.ToInt32(moVThumbTop / Convert.ToSingle(VTrackRectangle.Height) * rowCollection.Count());
                        firstVisibleRowIndex = moVValue;
                        // Row rectangles are rebuilt for the new first row, so later clicks hit
                        // the rows now on screen.
                        UpdateRowRegion(firstVisibleRowIndex);
                        DrawQuotePanel();
                        break;
                    }

                    //判断是否点击下箭头
                    Rectangle bottomArrowRect = BottomArrowRectangle;
                    if (bottomArrowRect.Contains(mousePos))
                    {
                        Rectangle vTrackRect = VThumbRectangle;
                        Rectangle vBarRect = VTrackRectangle;
                        int barHeight = vBarRect.Height - vTrackRect.Height;
                        if (barHeight <= 0 || rowCollection.Count == 0)
                        {
                            break;
                        }
                        int minStep = Convert.ToInt32(moVSmallChange * Convert.ToSingle(VTrackRectangle.Height) / rowCollection.Count);
                        // The thumb is clamped so that its bottom never passes the bottom arrow.
                        // firstVisibleRowIndex is then derived from that clamped pixel position.
                        moVThumbTop = (moVThumbTop + minStep >= barHeight) ? barHeight : moVThumbTop + minStep;
                        moVValue = Convert.ToInt32(moVThumbTop / Convert.ToSingle(VTrackRectangle.Height) * rowCollection.Count());
                        firstVisibleRowIndex = moVValue;
                        UpdateRowRegion(firstVisibleRowIndex);
                        DrawQuotePanel();
                        break;
                    }
                    break;
                case 2:
                    // A double-click counts only in the band between the header and the bottom
                    // scroll bar. Only rows with a computed Location can be hit.
                    if (e.Y >= StockMenuHeight && e.Y <= this.Height - StockMenuHeight)
                    {
                        // Every row loses its selection, and the rows whose rectangle contains the
                        // point are selected. No redraw follows here, so the change shows at the
                        // next draw.
                        foreach (Row stockRow in rowCollection)
                        {
                            stockRow.IsSelected = false;
                            if (stockRow.Location.Contains(e.Location))  //鼠标左键双击行
                            {
                                stockRow.IsSelected = true;
                                if (DoubleClickStockEvent != null)
                                {
                                    // The code passed out is the row's 代码 cell, the same text as
                                    // its MainIndex.
                                    StockCodeEventArgs stockCodeArgs = new StockCodeEventArgs();
                                    stockCodeArgs.StockCode = stockRow.Contents["代码"];
                                    // Handlers run synchronously on the UI thread before this
                                    // press handling returns.
                                    DoubleClickStockEvent(this, stockCodeArgs);
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Releasing any button ends both drags, whichever bar was grabbed.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            //鼠标左键放开水平滚动条Thumb
            moHThumbDown = false;
            //鼠标左键放开垂直滚动条Thumb
            moVThumbDown = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Mouse moves without a grabbed thumb do nothing.
            if (moHThumbDown)
            {
                // hThumbRect is read before moHThumbLeft changes, so its Left is the thumb's
                // current screen X.
                Rectangle hThumbRect = HThumbRectangle;
                Rectangle hBarRect = HTrackRectangle;
                int barWidth = hBarRect.Width - hThumbRect.Width;
                if (barWidth <= 0)
                {
                    return;
                }
                //根据本次移动获得滚动条Thumb左端的理论点横坐标
                int thumbPotentialX = hThumbRect.Left + e.X - nHClickPointX - HTrackRectangle.Left;
                if ((thumbPotentialX <= 0))
                {
                    moHThumbLeft = 0;
                }
                else if ((thumbPotentialX >= barWidth))
                {
                    moHThumbLeft = barWidth;
                }
                else
                {
                    moHThumbLeft = thumbPotentialX;
                }
                // Example: an offset of 379 on a 758 px track with 18 columns gives moHValue 9, so
                // the first moved column becomes 14.
                moHValue = Convert.ToInt32(Convert.ToSingle(moHThumbLeft) / Convert.ToSingle(HTrackRectangle.Width) * columnCollection.Count());
                // Dragging changes only which moved columns are shown. Columns
                // 0..lastFixedVisibleColumnIndex always stay in place.
                firstMovedColumnIndex = moHValue + lastFixedVisibleColumnIndex + 1;
                UpdateColumnHeaderRegion();
                DrawQuotePanel();
                // Returning here keeps a vertical drag from also being processed in the same move.
                return;
            }

            if (moVThumbDown)
            {
                Rectangle vThumbRect = VThumbRectangle;
                Rectangle vBarRect = VTrackRectangle;
                int barHeight = vBarRect.Height - vThumbRect.Height;
                if (barHeight <= 0)
                {
                    return;
                }
                // Vertical drag uses the same rule as horizontal drag: the thumb offset plus the
                // mouse travel, clamped to the range from 0 to the free track height.
                int thumbPotentialY = vThumbRect.Top - VTrackRectangle.Top + e.Y - nVClickPointY;
                if (thumbPotentialY <= 0)
                {
                    moVThumbTop = 0;
                }
                else if (thumbPotentialY >= barHeight)
                {
                    moVThumbTop = barHeight;
                }
                else
                {
                    moVThumbTop = thumbPotentialY;
                }
                // Example: an offset of 100 on a 400 px track with 40 rows shows rows from index
                // 10.
                moVValue = Convert.ToInt32(Convert.ToSingle(moVThumbTop) / Convert.ToSingle(VTrackRectangle.Height) * rowCollection.Count());
                firstVisibleRowIndex = moVValue;
                UpdateRowRegion(firstVisibleRowIndex);
                DrawQuotePanel();
            }

        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Double-clicks are handled in OnMouseDown. Here only single clicks are processed.
            if (e.Clicks != 1)
            {
                return;
            }
     
            //鼠标左键单击列标题所有列和部分单击行数据
            if (e.Y <= SpaceSize.Height)  //单击列标题
            {
                // Header clicks over the vertical scroll bar are ignored.
                if (e.X < VTrackRectangle.Left)  //在滚动条区域之外的标题点击
                {
                    // Each fixed column is hit-tested against the Region set by
                    // UpdateColumnHeaderRegion. A hit selects the column and flips its direction,
                    // and a miss clears a column that was selected before.
                    for (int i = 0; i <= lastFixedVisibleColumnIndex; i++)
                    {
                        if (columnCollection[i].LocationRegion.IsVisible(e.Location))
                        {
                            selectedColumnIndex = i;
                            columnCollection[i].IsSelected = true;
                            // Clicking the same header again flips the sort direction. Clicking a
                            // different header clears the old column's direction, so its next
                            // selection starts ascending.
                            columnCollection[i].IsIncreased = !columnCollection[i].IsIncreased;
                        }
                        else if (!columnCollection[i].LocationRegion.IsVisible(e.Location) && columnCollection[i].IsSelected)
                        {
                            columnCollection[i].IsSelected = false;
                            columnCollection[i].IsIncreased = false;
                        }
                    }

                    int lastMovedColumnIndex = GetLastMovedColumnIndex();
                    // Columns that are scrolled out of view lose their selection. A sort marker is
                    // then never left on a hidden column.
                    for (int i = (int)(lastFixedVisibleColumnIndex + 1); i < firstMovedColumnIndex; i++)  //将不可见的而且以前被选中的列设为未选中
                    {
                        columnCollection[i].IsSelected = false;
                    }
                    // Visible moved columns get the same hit rule as the fixed ones.
                    for (int i = (int)firstMovedColumnIndex; i <= lastMovedColumnIndex; i++)
                    {
                        if (columnCollection[i].LocationRegion.IsVisible(e.Location))
                        {
                            selectedColumnIndex = i;
                            columnCollection[i].IsSelected = true;
                            columnCollection[i].IsIncreased = !columnCollection[i].IsIncreased;
                        }
                        else if (!columnCollection[i].LocationRegion.IsVisible(e.Location) && columnCollection[i].IsSelected)
                        {
                            columnCollection[i].IsSelected = false;
                            columnCollection[i].IsIncreased = false;
                        }
                    }
                    //排序之后应该显示Row的第一条，滚动条显示到开头的位置
                    moVValue = 0;
                    moVThumbTop = 0;
                    firstVisibleRowIndex = 0;
                    // selectedColumnIndex is the field, so a header click that hits no column
                    // sorts again by the column hit last, using that column's current direction
                    // flag. Before any hit the field is -1 and RowSort returns at once.
                    RowSort(selectedColumnIndex);
                    UpdateRowRegion(firstVisibleRowIndex);
                    DrawQuotePanel();
                    // Returning keeps a header click from also being treated as a row click.
                    return;
                }
            }

            // Clicks in the rows area above the bottom scroll strip change the row selection.
            // Clicks in the header row over the vertical bar also reach this test.
            if (e.Y <= this.Height - StockMenuHeight)
            {
                Row nowClickedRow = null;
                Row previousClickedRow = null;
                foreach (Row stockRow in rowCollection)
                {
                    if (stockRow.IsSelected)
                    {
                        // The previously selected row is remembered so that its highlight can be
                        // erased by redrawing it.
                        previousClickedRow = stockRow;
                    }
                    stockRow.IsSelected = false;
                    if (stockRow.Location.Contains(e.Location))
                    {
                        stockRow.IsSelected = true;
                        nowClickedRow = stockRow;
                        // clickedStockRow keeps the last row hit, which the Delete key acts on.
                        clickedStockRow = stockRow;
                    }
                }
                if (nowClickedRow != null)
                {
                    // The row's current position plus 1 is passed as its sequence number. Only the
                    // newly selected and the previously selected rows are redrawn, not the whole
                    // panel.
                    DrawRow(nowClickedRow, GetRowIndex(nowClickedRow.MainIndex) + 1);
                }

                if (previousClickedRow != null)
                {
                    DrawRow(previousClickedRow, GetRowIndex(previousClickedRow.MainIndex) + 1);
                }
            }
        
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Only the last single-clicked row is deleted. The row is removed from the database,
            // the row list and the code list. Removal from the code list makes feed callbacks and
            // updates for this stock return early.
            if (clickedStockRow != null && e.KeyCode == Keys.Delete)  //删除自选股配置中最后一次选中的数据行对应的股票
            {
                string stockCode = clickedStockRow.MainIndex;
                SQLiteDataHandler sqLiteDataHandler = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD");
                string sql = "Delete From OptionalStocks Where 代码 = @code";
                List<SQLiteParameter> deleteParameters = new List<SQLiteParameter>();
                deleteParameters.Add(new SQLiteParameter("@code", stockCode));
                // The delete binds the code as a parameter.
                sqLiteDataHandler.ExecuteNonQuery(sql, deleteParameters);
                // Removing by reference drops exactly the clicked Row object.
                rowCollection.Remove(clickedStockRow);
                optionalStockCodeCollection.Remove(stockCode);
                // After a deletion, the view is reset to the top so that firstVisibleRowIndex
                // cannot point past the shortened list.
                moVValue = 0;
                moVThumbTop = 0;
                firstVisibleRowIndex = 0;
                UpdateRowRegion(firstVisibleRowIndex);
                DrawQuotePanel();
            }
        }
        #endregion

        #region 释放资源

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// 初始化O4QuotePanel
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // O4QuotePanel
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);

        }

        #region 绘制行情Panel

        /// <summary>
        /// 重绘行情panel
        /// </summary>
        private void DrawQuotePanel()
        {
            //加锁保证双缓冲始终得到刷新
            lock (refresh_lock)
            {
                // The shared buffered-graphics context allocates an off-screen surface the size of
                // the client area, so the frame appears all at once when Render copies it.
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics targetGraphics = CreateGraphics();
                BufferedGraphics bufferedGraphics = currentContext.Allocate(targetGraphics, ClientRectangle);
                Graphics graphic = bufferedGraphics.Graphics;
                // Clearing to the back color erases the previous frame inside the buffer.
                graphic.Clear(this.BackColor);
                // Drawing order matters: header, rows, then the scroll bars. Later layers paint
                // over earlier ones in the same buffer.
                DrawColumnHeader(graphic);
                DrawRows(graphic);
                DrawHScrollBar(graphic);
                DrawVScrollBar(graphic);
                // Render copies the buffer onto the control Graphics it was allocated for.
                bufferedGraphics.Render();
                // The buffer is disposed before the target Graphics it draws to.
                bufferedGraphics.Dispose();
                targetGraphics.Dispose();
            }

        }

        /// <summary>
        /// 绘制列表头
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawColumnHeader(Graphics graphics)
        {
            SizeF textSize = new SizeF();
            // Nothing is drawn before columns exist, which also keeps the index loops below from
            // reading an empty list.
            if (columnCollection.Count == 0)
            {
                return;
            }

            // Fixed columns are drawn at the StartX set by UpdateColumnHeaderRegion. Only this
            // loop gives 还原 its special look, so the 还原 header gets it only when it is one of the
            // fixed columns.
            for (int i = 0; i <= lastFixedVisibleColumnIndex; i++)
            {
                Column column = columnCollection[i];
                if ("还原" == column.HeaderName)
                {
                    // The 还原 header is drawn 3 points smaller than the content font, inside a red
                    // box.
                    textSize = graphics.MeasureString(column.HeaderName, new Font(contentFont.FontFamily, contentFont.Size - 3));
                    // The 还原 header is drawn from the column's left edge, not centered.
                    graphics.DrawString(column.HeaderName, new Font(contentFont.FontFamily, contentFont.Size - 3), fontBrush, new PointF(Convert.ToSingle(column.StartX), WorkSpaceRectangle.Y));
                    graphics.DrawRectangle(new Pen(Color.Red, 0.1f), Convert.ToInt32(column.StartX), WorkSpaceRectangle.Top, textSize.Width, textSize.Height);
                }
                else
                {
                    textSize = graphics.MeasureString(column.HeaderName, contentFont);
                    if (column.IsSelected)
                    {
                        // A selected header is shifted left by the arrow's width, so that text
                        // plus arrow stay centered in the column.
                        SizeF arrowSize = new SizeF(textSize.Width + SpaceSize.Width, textSize.Height);
                        // Example: a column width of 120, a text width of 40 and a SpaceSize width
                        // of 10 make arrowSize 50. The text then starts at StartX + 35 and the
                        // arrow at StartX + 75.
                        graphics.DrawString(column.HeaderName, contentFont, fontBrush, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle(column.ColumnWidth - arrowSize.Width) / 2, WorkSpaceRectangle.Top));
                        if (column.IsIncreased) //升序排列画上向上箭头
                        {
                            // The arrow box is two thirds of SpaceSize in each direction and is
                            // drawn from the header's top.
                            DrawArrow(graphics, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle(column.ColumnWidth - arrowSize.Width) / 2 + textSize.Width, WorkSpaceRectangle.Top), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), true);
                        }
                        else  //降续排列画上向下箭头
                        {
                            DrawArrow(graphics, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle(column.ColumnWidth - arrowSize.Width) / 2 + textSize.Width, WorkSpaceRectangle.Top), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), false);
                        }
                    }
                    else
                    {
                        // An unselected header is centered. With a width of 120 and text 40 wide,
                        // it starts at StartX + 40.
                        graphics.DrawString(column.HeaderName, contentFont, fontBrush, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle(column.ColumnWidth - textSize.Width) / 2, WorkSpaceRectangle.Top));
                    }
                }
            }

            int lastMovedColumnIndex = GetLastMovedColumnIndex();
            // Moved columns are drawn the same way, but without the 还原 case.
            for (int i = (int)firstMovedColumnIndex; i <= lastMovedColumnIndex; i++)
            {
                Column column = columnCollection[i];
                textSize = graphics.MeasureString(columnCollection[i].HeaderName, contentFont);
                if (columnCollection[i].IsSelected)
                {
                    SizeF arrowSize = new SizeF(textSize.Width + SpaceSize.Width, textSize.Height);
                    graphics.DrawString(columnCollection[i].HeaderName, contentFont, fontBrush, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle(columnCollection[i].ColumnWidth - arrowSize.Width) / 2, WorkSpaceRectangle.Top));
                    if (columnCollection[i].IsIncreased) //升序排列画上向上箭头
                    {
                        DrawArrow(graphics, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle(columnCollection[i].ColumnWidth - arrowSize.Width) / 2 + textSize.Width, WorkSpaceRectangle.Top), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), true);
                    }
                    else  //降续排列画上向下箭头
                    {
                        DrawArrow(graphics, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle(columnCollection[i].ColumnWidth - arrowSize.Width) / 2 + textSize.Width, WorkSpaceRectangle.Top), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), false);
                    }
                }
                else
                {
                    graphics.DrawString(columnCollection[i].HeaderName, contentFont, fontBrush, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle(columnCollection[i].ColumnWidth - textSize.Width) / 2, WorkSpaceRectangle.Top));
                }
            }

        }

        /// <summary>
        /// 绘制水平滚动条
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawHScrollBar(Graphics graphics)
        {
            // A new path is built for each arrow. The track is filled before the thumb, so the
            // thumb stays on top.
            GraphicsPath arrowPath = new GraphicsPath();
            Rectangle hThumbRect = HThumbRectangle;
            //绘制左箭头
            graphics.DrawRectangle(new Pen(Color.White, 0.2f), LeftArrowRectangle);
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(100, 100, 100)), LeftArrowRectangle);
            // The left triangle's tip is at one quarter of the width, at mid-height, and its base
            // is at three quarters.
            arrowPath.AddLines(new PointF[3]{new PointF(LeftArrowRectangle.X + LeftArrowRectangle.Width/4,LeftArrowRectangle.Y + LeftArrowRectangle.Height/2 ),
                                             new PointF(LeftArrowRectangle.X + LeftArrowRectangle.Width*3/4,LeftArrowRectangle.Y+LeftArrowRectangle.Height/4),
                                             new PointF(LeftArrowRectangle.X + LeftArrowRectangle.Width*3/4,LeftArrowRectangle.Y+LeftArrowRectangle.Height*3/4)});
            graphics.FillPath(new SolidBrush(Color.White), arrowPath);

            //绘制右箭头
            graphics.DrawRectangle(new Pen(Color.FromArgb(192, 192, 192), 0.1f), RightArrowRectangle);
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(100, 100, 100)), RightArrowRectangle);
            arrowPath = new GraphicsPath();
            // The right triangle mirrors it, with its base at one quarter and its tip at three
            // quarters.
            arrowPath.AddLines(new PointF[]{new PointF(RightArrowRectangle.X + RightArrowRectangle.Width/4,RightArrowRectangle.Y + RightArrowRectangle.Height/4 ),
                                             new PointF(RightArrowRectangle.X + RightArrowRectangle.Width/4,RightArrowRectangle.Y+RightArrowRectangle.Height*3/4),
                                             new PointF(RightArrowRectangle.X + RightArrowRectangle.Width*3/4,RightArrowRectangle.Y+RightArrowRectangle.Height/2)});
            graphics.FillPath(new SolidBrush(Color.White), arrowPath);

            //绘制滚动条轨迹矩形
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(170, 170, 170)), HTrackRectangle);
            graphics.DrawRectangle(new Pen(Color.White, 0.2f), hThumbRect);
            // The thumb's outline and fill both use HThumbRectangle as read once at the start.
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(128, 128, 128)), hThumbRect);
        }

        /// <summary>
        /// 绘制垂直滚动条
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawVScrollBar(Graphics graphics)
        {
            // Same layout as the horizontal bar, with the triangles turned to point up and down.
            GraphicsPath arrowPath = new GraphicsPath();
            //绘制顶部箭头
            graphics.DrawRectangle(new Pen(Color.FromArgb(192, 192, 192), 0.1f), TopArrowRectangle);
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(100, 100, 100)), TopArrowRectangle);
            arrowPath.AddLines(new PointF[3]{new PointF(TopArrowRectangle.X + TopArrowRectangle.Width/4,TopArrowRectangle.Y+TopArrowRectangle.Height*3/4),
                                             new PointF(TopArrowRectangle.X + TopArrowRectangle.Width/2,TopArrowRectangle.Y + TopArrowRectangle.Height/4),
                                             new PointF(TopArrowRectangle.X + TopArrowRectangle.Width*3/4,TopArrowRectangle.Y+TopArrowRectangle.Height*3/4 )});
            graphics.FillPath(new SolidBrush(Color.White), arrowPath);

            //绘制底部箭头
            graphics.DrawRectangle(new Pen(Color.FromArgb(192, 192, 192), 0.1f), BottomArrowRectangle);
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(100, 100, 100)), BottomArrowRectangle);
            arrowPath = new GraphicsPath();
            arrowPath.AddLines(new PointF[]{new PointF(BottomArrowRectangle.X + BottomArrowRectangle.Width/4,BottomArrowRectangle.Y + BottomArrowRectangle.Height/4 ),
                                             new PointF(BottomArrowRectangle.X + BottomArrowRectangle.Width*3/4,BottomArrowRectangle.Y+BottomArrowRectangle.Height/4),
                                             new PointF(BottomArrowRectangle.X + BottomArrowRectangle.Width/2,BottomArrowRectangle.Y+BottomArrowRectangle.Height*3/4)});
            graphics.FillPath(new SolidBrush(Color.White), arrowPath);
            // The track is filled before the early return below, so it is drawn even when no thumb
            // is.
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(170, 170, 170)), VTrackRectangle);
            //如果当前可见记录数等于总的记录数
            int lastVisibleRowIndex = GetLastVisibleRowIndex();
            // When every row fits on screen, no vertical thumb is drawn. The track stays empty.
            if (lastVisibleRowIndex - firstVisibleRowIndex + 1 == rowCollection.Count)
            {
                return;
            }
            graphics.DrawRectangle(new Pen(Color.White, 0.2f), VThumbRectangle);
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(128, 128, 128)), VThumbRectangle);
        }

        /// <summary>
        /// 绘制行情数据
        /// </summary>
        private void DrawRows(Graphics graphics)
        {
            if (rowCollection.Count == 0)
            {
                return;
            }
            SizeF textSize;
            //用于记录数据行坐标
            double lo = WorkSpaceRectangle.Top + SpaceSize.Height;
            // Rows are drawn from firstVisibleRowIndex to this index. lo starts one header height
            // down and grows by the row height, close to the tops set by UpdateRowRegion, which
            // rounds them to whole pixels.
            int lastVisibleRowIndex = GetLastVisibleRowIndex();
            for(int rowIndex = firstVisibleRowIndex;rowIndex <= lastVisibleRowIndex;rowIndex++)
            {
                // The highlight uses the row's stored Location from UpdateRowRegion.
                if (rowCollection[rowIndex].IsSelected)
                {
                    graphics.FillRectangle(new SolidBrush(Color.FromArgb(64, 0, 128)), rowCollection[rowIndex].Location);
                }
                // The 还原 cell is rewritten at every paint with the row's position in the current
                // order. Its text therefore follows sorting and scrolling.
                rowCollection[rowIndex].Contents["还原"] = Convert.ToString(rowIndex + 1);
                // Every stored key is tried, hidden ones included, and GetColumnIndexByName
                // decides where, or whether, each is drawn.
                foreach(KeyValuePair<string,string> stockData in rowCollection[rowIndex].Contents)
                {
                    int columnIndex = GetColumnIndexByName(stockData.Key);
                    if(-1 == columnIndex)
                    {
                        continue;
                    }
                    // Empty text draws nothing in any column.
                    if("" == stockData.Value)
                    {
                        continue;
                    }
                    switch(stockData.Key)
                    {
                        // The row number is drawn in the smaller font. It is offset from the
                        // column's left edge by half the width of the header text, not half the
                        // width of the number.
                        case "还原":
                            textSize = graphics.MeasureString(stockData.Key, new Font(contentFont.FontFamily, contentFont.Size - 3));
                            graphics.DrawString(Convert.ToString(rowIndex + 1), new Font(contentFont.FontFamily, contentFont.Size - 3), new SolidBrush(Color.DarkGray), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + textSize.Width / 2), Convert.ToSingle(lo)));
                            break;
                        // Code and name are drawn in yellow whatever the price does.
                        case "代码":
                        case "名称":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Yellow), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            break;
                        // Red for positive, white for zero and green (0, 230, 0) for negative. 委比%
                        // and 涨跌 use the same three colors, while 量比 switches at 1.
                        case "涨幅%":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            if (stockData.Value.Equals("—"))
                            {
                                graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            }
                            else
                            {
                                if (Convert.ToDouble(stockData.Value) > 0)
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else if (Convert.ToDouble(stockData.Value) == 0)
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                            }
                            break;
                        case "现价":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            if (stockData.Value.Equals("—"))
                            {
                                graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            }
                            else
                            {
                                // Price cells are colored red above the previous close, white when
                                // equal and green below it. 昨收 must therefore already hold a
                                // number.
                                if (Convert.ToDouble(stockData.Value) > Convert.ToDouble(rowCollection[rowIndex].Contents["昨收"]))
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else if (Convert.ToDouble(stockData.Value) == Convert.ToDouble(rowCollection[rowIndex].Contents["昨收"]))
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                            }
                            break;
                        case "总手":
                        case "现手":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            if (stockData.Value.Equals("—"))
                            {
                                graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            }
                            else
                            {
                                // Volumes of 100000 or more are shown in 万 with two decimals.
                                // Example: 256000 is shown as 25.60万.
                                if (Convert.ToDouble(stockData.Value) >= Math.Pow(10, 5))
                                {
                                    string value = string.Format("{0:0.00}", Convert.ToDouble(stockData.Value) / Math.Pow(10, 4)) + "万";
                                    textSize = graphics.MeasureString(value, contentFont);
                                    graphics.DrawString(value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else
                                {
                                    // Below 100000 the value is rounded to a whole number by
                                    // Convert.ToInt64, with halves going to even, so 1234.5 shows
                                    // as 1234.
                                    string value = Convert.ToString(Convert.ToInt64(Convert.ToDouble(stockData.Value)));
                                    textSize = graphics.MeasureString(value, contentFont);
                                    graphics.DrawString(value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                            }
                            break;
                        case "昨收":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            break;
                        // These prices follow the same red, white or green rule against 昨收 as 现价.
                        case "开盘":
                        case "最高":
                        case "最低":
                        case "买价":
                        case "卖价":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            if (stockData.Value.Equals("—"))
                            {
                                graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            }
                            else
                            {
                                if (Convert.ToDouble(stockData.Value) > Convert.ToDouble(rowCollection[rowIndex].Contents["昨收"]))
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else if (Convert.ToDouble(stockData.Value) == Convert.ToDouble(rowCollection[rowIndex].Contents["昨收"]))
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                            }
                            break;
                        // Bid volume is always red and offer volume always green, with no
                        // comparison.
                        case "买量":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            break;
                        case "卖量":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            break;
                        // Above 1 is red, exactly 1 is white and below 1 is green.
                        case "量比":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            if (stockData.Value.Equals("—"))
                            {
                                graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            }
                            else
                            {
                                if (Convert.ToDouble(stockData.Value) > 1)
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else if (Convert.ToDouble(stockData.Value) == 1)
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                            }
                            break;
                        case "委比%":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            if (stockData.Value.Equals("—"))
                            {
                                graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            }
                            else
                            {
                                if (Convert.ToDouble(stockData.Value) > 0)
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else if (Convert.ToDouble(stockData.Value) == 0)
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                            }
                            break;
                        // Amplitude is always drawn in dark gray.
                        case "振幅%":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.DarkGray), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            break;
                        case "涨跌":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            if (stockData.Value.Equals("—"))
                            {
                                graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            }
                            else
                            {
                                if (Convert.ToDouble(stockData.Value) > 0)
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else if (Convert.ToDouble(stockData.Value) == 0)
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else
                                {
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                            }
                            break;
                        case "金额":
                            textSize = graphics.MeasureString(stockData.Value, contentFont);
                            if (stockData.Value.Equals("—"))
                            {
                                graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                            }
                            else
                            {
                                // Amounts above 1e8 are shown in 亿. Amounts above 1e5 are shown in
                                // 万. Example: 350000000 is shown as 3.50亿 and 250000 as 25.00万.
                                if (Convert.ToDouble(stockData.Value) / Math.Pow(10, 8) > 1)
                                {
                                    string value = string.Format("{0:0.00}", Convert.ToDouble(stockData.Value) / Math.Pow(10, 8)) + "亿";
                                    textSize = graphics.MeasureString(value, contentFont);
                                    graphics.DrawString(value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else if (Convert.ToDouble(stockData.Value) / Math.Pow(10, 5) > 1)
                                {
                                    // The 万 branch tests against 1e5 but divides by 1e4. A value
                                    // of exactly 1e8 is not above the first limit, so it shows as
                                    // 10000.00万.
                                    string value = string.Format("{0:0.00}", Convert.ToDouble(stockData.Value) / Math.Pow(10, 4)) + "万";
                                    textSize = graphics.MeasureString(value, contentFont);
                                    graphics.DrawString(value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                                else
                                {
                                    // Below both limits the raw text is drawn, centered using the
                                    // width measured before the branches.
                                    graphics.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(lo)));
                                }
                            }
                            break;
                        // Shown columns not listed in this switch are skipped, so a new column
                        // needs its own case to appear.
                        default:
                            break;
                    }
                }
                // The next row is drawn one row height lower.
                lo += SpaceSize.Height;
            }
        }

        /// <summary>
        /// 绘制行情数据
        /// </summary>
        private void DrawRows()
        {
            // Only the work area below a top band of StockMenuHeight is allocated and rendered.
            // The header and the scroll strips outside that rectangle are left as they are on
            // screen.
            lock (refresh_lock)
            {
                Rectangle stockRectangle = new Rectangle(new Point(WorkSpaceRectangle.X, WorkSpaceRectangle.Y + Convert.ToInt32(StockMenuHeight)), new Size(WorkSpaceRectangle.Width, Convert.ToInt32(WorkSpaceRectangle.Height - StockMenuHeight)));
                BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                Graphics targetGraphics = CreateGraphics();
                BufferedGraphics bufferedGraphics = currentContext.Allocate(targetGraphics, stockRectangle);
                Graphics graphic = bufferedGraphics.Graphics;
                graphic.Clear(this.BackColor);
                // Rows are drawn at their absolute positions, the same as in a full redraw.
                DrawRows(graphic);
                bufferedGraphics.Render();
                bufferedGraphics.Dispose();
                targetGraphics.Dispose();
            }

        }

        /// <summary>
        /// 刷新指定数据行
        /// </summary>
        /// <param name="stockRow"></param>
        /// <param name="currentRowIndex"></param>
        private void DrawRow(Row stockRow,int currentRowIndex)
        {
            // Called from OnMouseClick and UpdateNewestDataToPanel, both on the UI thread, to
            // repaint one row without touching the rest of the panel.
            BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
            // The buffer covers only this row's rectangle. Clearing it erases only that row before
            // its cells are redrawn.
            Graphics targetGraphics = CreateGraphics();
            BufferedGraphics bufferedGraphics = currentContext.Allocate(targetGraphics, stockRow.Location);
            Graphics graphic = bufferedGraphics.Graphics;
            graphic.Clear(this.BackColor);
            
            SizeF textSize = new SizeF();
           
            // The selection fill is drawn first, so the cell text lands on top of the highlight.
            if (stockRow.IsSelected)
            {
                graphic.FillRectangle(new SolidBrush(Color.FromArgb(64, 0, 128)), stockRow.Location);
            }
            // The 还原 cell takes the caller's number, which is the row's current index plus 1.
            stockRow.Contents["还原"] =Convert.ToString(currentRowIndex);
           
            // Each cell follows the same color and unit rules as DrawRows. Only the y position
            // differs, and it comes from the row's Location.Top.
            foreach (KeyValuePair<string, string> stockData in stockRow.Contents)
            {
                int columnIndex = GetColumnIndexByName(stockData.Key);
                if (-1 == columnIndex)
                {
                    continue;
                }
                if (string.Empty == stockData.Value)
                {
                    continue;
                }
                switch (stockData.Key)
                {
                    // The width is measured from the header text, as in DrawRows, so the number's
                    // offset matches a full redraw.
                    case "还原":
                        textSize = graphic.MeasureString(stockData.Key, new Font(contentFont.FontFamily, contentFont.Size - 3));
                        graphic.DrawString(Convert.ToString(currentRowIndex), new Font(contentFont.FontFamily, contentFont.Size - 3), new SolidBrush(Color.DarkGray), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + textSize.Width / 2), Convert.ToSingle(stockRow.Location.Top)));
                        break;
                    case "代码":
                    case "名称":
                        textSize = graphic.MeasureString(stockData.Value, contentFont);
                        graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Yellow), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        break;
                    case "涨幅%":
                        textSize = graphic.MeasureString(stockData.Value, contentFont);
                        if (stockData.Value.Equals("—"))
                        {
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        else
                        {
                            if (Convert.ToDouble(stockData.Value) > 0)
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else if (Convert.ToDouble(stockData.Value) == 0)
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                        }
                        break;
                    case "现价":
                        textSize = graphic.MeasureString(stockData.Value, contentFont);
                        if (stockData.Value.Equals("—"))
                        {
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        else
                        {
                            if (Convert.ToDouble(stockData.Value) > Convert.ToDouble(stockRow.Contents["昨收"]))
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else if (Convert.ToDouble(stockData.Value) == Convert.ToDouble(stockRow.Contents["昨收"]))
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                        }
                        break;
                    case "总手":
                    case "现手":
                        textSize = graphic.MeasureString(stockData.Value, contentFont);
                        if (stockData.Value.Equals("—"))
                        {
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        else
                        {
                            if (Convert.ToDouble(stockData.Value) >=Math.Pow(10,5))
                            {
                                string value = string.Format("{0:0.00}", Convert.ToDouble(stockData.Value) / Math.Pow(10, 4))+"万";
                                textSize = graphic.MeasureString(value, contentFont);
                                graphic.DrawString(value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else
                            {
                                string value = Convert.ToString(Convert.ToInt64(Convert.ToDouble(stockData.Value)));
                                textSize = graphic.MeasureString(value, contentFont);
                                graphic.DrawString(value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                        }
                        break;
                    case "昨收":
                        textSize = graphic.MeasureString(stockData.Value, contentFont);
                        graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        break;
                    case "开盘":
                    case "最高":
                    case "最低":
                    case "买价":
                    case "卖价":
                        textSize = graphic.MeasureString(stockData.Value, contentFont);
                        if (stockData.Value.Equals("—"))
                        {
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        else
                        {
                            if (Convert.ToDouble(stockData.Value) > Convert.ToDouble(stockRow.Contents["昨收"]))
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else if (Convert.ToDouble(stockData.Value) == Convert.ToDouble(stockRow.Contents["昨收"]))
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                        }
                        break;
                    case "买量":
                        if (stockData.Value.Equals("—"))
                        {
                            textSize = graphic.MeasureString(stockData.Value, contentFont);
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        else
                        {
                            textSize = graphic.MeasureString(stockData.Value, contentFont);
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        break;
                    case "卖量":
                        if (stockData.Value.Equals("—"))
                        {
                            textSize = graphic.MeasureString(stockData.Value, contentFont);
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        else
                        {
                            textSize = graphic.MeasureString(stockData.Value, contentFont);
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        break;
                    case "量比":
                        textSize = graphic.MeasureString(stockData.Value, contentFont);
                        if (stockData.Value.Equals("—"))
                        {
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        else
                        {
                            if (Convert.ToDouble(stockData.Value) > 1)
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else if (Convert.ToDouble(stockData.Value) == 1)
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                        }
                        break;
                    case "委比%":
                        textSize = graphic.MeasureString(stockData.Value, contentFont);
                        if (stockData.Value.Equals("—"))
                        {
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        else
                        {
                            if (Convert.ToDouble(stockData.Value) > 0)
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else if (Convert.ToDouble(stockData.Value) == 0)
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                        }
                        break;
                    case "振幅%":
                        textSize = graphic.MeasureString(stockData.Value, contentFont);
                        graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.DarkGray), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        break;
                    case "涨跌":
                        textSize = graphic.MeasureString(stockData.Value, contentFont);
                        if (stockData.Value.Equals("—"))
                        {
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        else
                        {
                            if (Convert.ToDouble(stockData.Value) > 0)
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.Red), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else if (Convert.ToDouble(stockData.Value) == 0)
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.White), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(0, 230, 0)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                        }
                        break;
                    case "金额":
                        textSize = graphic.MeasureString(stockData.Value, contentFont);
                        if (stockData.Value.Equals("—"))
                        {
                            graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                        }
                        else
                        {                               
                            if (Convert.ToDouble(stockData.Value) / Math.Pow(10, 8) > 1)
                            {
                                string value = string.Format("{0:0.00}", Convert.ToDouble(stockData.Value) / Math.Pow(10, 8)) + "亿";
                                textSize = graphic.MeasureString(value, contentFont);
                                graphic.DrawString(value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else if (Convert.ToDouble(stockData.Value) / Math.Pow(10, 5) > 1)
                            {
                                string value = string.Format("{0:0.00}", Convert.ToDouble(stockData.Value) / Math.Pow(10, 4)) + "万";
                                textSize = graphic.MeasureString(value, contentFont);
                                graphic.DrawString(value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                            else
                            {
                                graphic.DrawString(stockData.Value, contentFont, new SolidBrush(Color.FromArgb(2, 226, 244)), new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX + Convert.ToSingle(columnCollection[columnIndex].ColumnWidth - textSize.Width) / 2), Convert.ToSingle(stockRow.Location.Top)));
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
           
            // Render puts the row on screen and leaves the rest of the panel untouched.
            bufferedGraphics.Render();
            bufferedGraphics.Dispose();
            targetGraphics.Dispose();
        }

        /// <summary>
        /// 画箭头
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="startPoint"></param>
        /// <param name="size"></param>
        /// <param name="isUp"></param>
        private void DrawArrow(Graphics graphics, PointF startPoint, SizeF size, bool isUp)
        {
            GraphicsPath arrowPath = new GraphicsPath();
            if (isUp)
            {
                // The up arrow is a closed outline: a triangular head over a stem half as wide.
                arrowPath.AddLine(new PointF(startPoint.X, startPoint.Y + size.Height / 2), new PointF(startPoint.X + size.Width / 2, startPoint.Y));
                arrowPath.AddLine(new PointF(startPoint.X + size.Width / 2, startPoint.Y), new PointF(startPoint.X + size.Width, startPoint.Y + size.Height / 2));
                arrowPath.AddLine(new PointF(startPoint.X + size.Width, startPoint.Y + size.Height / 2), new PointF(startPoint.X + 0.75f * size.Width, startPoint.Y + size.Height / 2));
                arrowPath.AddLine(new PointF(startPoint.X + 0.75f * size.Width, startPoint.Y + size.Height / 2), new PointF(startPoint.X + 0.75f * size.Width, startPoint.Y + size.Height));
                arrowPath.AddLine(new PointF(startPoint.X + 0.75f * size.Width, startPoint.Y + size.Height), new PointF(startPoint.X + 0.25f * size.Width, startPoint.Y + size.Height));
                arrowPath.AddLine(new PointF(startPoint.X + 0.25f * size.Width, startPoint.Y + size.Height), new PointF(startPoint.X + 0.25f * size.Width, startPoint.Y + size.Height / 2));
                arrowPath.AddLine(new PointF(startPoint.X + 0.25f * size.Width, startPoint.Y + size.Height / 2), new PointF(startPoint.X, startPoint.Y + size.Height / 2));
            }
            else
            {
                // The down arrow reverses the shape: a stem across the top half, from one quarter
                // to three quarters of the width, and the triangle's point at the bottom center.
                arrowPath.AddLine(new PointF(startPoint.X, startPoint.Y + size.Height / 2), new PointF(startPoint.X + 0.25f * size.Width, startPoint.Y + size.Height / 2));
                arrowPath.AddLine(new PointF(startPoint.X + 0.25f * size.Width, startPoint.Y + size.Height / 2), new PointF(startPoint.X + 0.25f * size.Width, startPoint.Y));
                arrowPath.AddLine(new PointF(startPoint.X + 0.25f * size.Width, startPoint.Y), new PointF(startPoint.X + 0.75f * size.Width, startPoint.Y));
                arrowPath.AddLine(new PointF(startPoint.X + 0.75f * size.Width, startPoint.Y), new PointF(startPoint.X + 0.75f * size.Width, startPoint.Y + size.Height / 2));
                arrowPath.AddLine(new PointF(startPoint.X + 0.75f * size.Width, startPoint.Y + size.Height / 2), new PointF(startPoint.X + size.Width, startPoint.Y + size.Height / 2));
                arrowPath.AddLine(new PointF(startPoint.X + size.Width, startPoint.Y + size.Height / 2), new PointF(startPoint.X + size.Width / 2, startPoint.Y + size.Height));
                arrowPath.AddLine(new PointF(startPoint.X + size.Width / 2, startPoint.Y + size.Height), new PointF(startPoint.X, startPoint.Y + size.Height / 2));
            }
            // SmoothingMode stays set on the Graphics passed in, so everything drawn on it later
            // in the same frame is also anti-aliased.
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            // The arrow is filled with fontBrush, the same color as the header text.
            graphics.FillPath(fontBrush, arrowPath);
        }

        private void DrawArrowButton(Graphics graphics,UseButton useButton)
        {
            ArrowButton arrowButton = useButton as ArrowButton;
            // The button's region is filled dark gray, then a white triangle is drawn inside its
            // rectangle.
            graphics.FillRegion(new SolidBrush(Color.DarkGray), arrowButton.LocationRegion);
            GraphicsPath arrowPath = new GraphicsPath();
            // When IsLeft is false the triangle points right, and when it is true it points left.
            // Both use the same quarter points as DrawHScrollBar.
            if (!(arrowButton.IsLeft))
            {
                arrowPath.AddLines(new PointF[3]{new PointF(arrowButton.LocationRectangle.X + arrowButton.LocationRectangle.Width/4,arrowButton.LocationRectangle.Y + arrowButton.LocationRectangle.Height/4),
                                                 new PointF(arrowButton.LocationRectangle.X + arrowButton.LocationRectangle.Width/4,arrowButton.LocationRectangle.Y+arrowButton.LocationRectangle.Height*3/4),
                                                 new PointF(arrowButton.LocationRectangle.X + arrowButton.LocationRectangle.Width*3/4,arrowButton.LocationRectangle.Y+arrowButton.LocationRectangle.Height/2)});
            }
            else
            {
                arrowPath.AddLines(new PointF[3]{new PointF(arrowButton.LocationRectangle.X + arrowButton.LocationRectangle.Width/4,arrowButton.LocationRectangle.Y + arrowButton.LocationRectangle.Height/2 ),
                                                 new PointF(arrowButton.LocationRectangle.X + arrowButton.LocationRectangle.Width*3/4,arrowButton.LocationRectangle.Y+arrowButton.LocationRectangle.Height/4),
                                                 new PointF(arrowButton.LocationRectangle.X + arrowButton.LocationRectangle.Width*3/4,arrowButton.LocationRectangle.Y+arrowButton.LocationRectangle.Height*3/4)});
            }
            graphics.FillPath(new SolidBrush(Color.White), arrowPath);
        }

        /// <summary>
        /// 根据外部提供的行情，更新到行情Panel
        /// </summary>
        /// <param name="_stockCode"></param>
        /// <param name="_quoteData"></param>
        private void UpdateNewestDataToPanel(string _stockCode,object[] _quoteData)
        {
            try
            {
                // The code is checked again on the UI thread because the stock may have been
                // deleted after the callback queued it.
                if (!optionalStockCodeCollection.Contains(_stockCode)|| this.IsDisposed)
                {
                    return;
                }
                // The as-casts give null for an entry that is missing or of another type. Each
                // part below is used only when present.
                ISimpleQuote simpleQuote = _quoteData[0] as ISimpleQuote;
                IBidOffer bidOffer = _quoteData[1] as IBidOffer;
                Row stockRow = GetStockRow(_stockCode);
                if (null == stockRow)
                {
                    return;
                }
                // The code-type string is built the same way as in InitCommunication, so both
                // paths pick the same index branch and the same number formatting.
                string codeType = Convert.ToString(StockConstInfo.GetCodeType(_stockCode), 16).ToUpper();
                //刷新简版行情
                if (simpleQuote != null)
                {
                    // 昨收 is never rewritten here. The change, percent and amplitude cells parse
                    // the 昨收 text set at load, so the baseline chosen in InitCommunication stays
                    // in force for every tick.
                    stockRow.Contents["现价"] = StockConstInfo.FormatDigitNumber(codeType, simpleQuote.LastPrice);
                    stockRow.Contents["开盘"] = StockConstInfo.FormatDigitNumber(codeType, simpleQuote.OpenPrice);
                    stockRow.Contents["最高"] = StockConstInfo.FormatDigitNumber(codeType, simpleQuote.HighPrice);
                    stockRow.Contents["最低"] = StockConstInfo.FormatDigitNumber(codeType, simpleQuote.LowPrice);
                    if (codeType.StartsWith("1") && codeType.EndsWith("0"))  //指数  总量及总额将进行相应转换
                    {
                        // 现手 is derived as the difference between the new cumulative volume and
                        // the previous 总手 text. It is only recomputed when the volume changed, so
                        // an unchanged tick keeps the last nonzero value.
                        if (Convert.ToString(simpleQuote.Volume) != stockRow.Contents["总手"])
                        {
                            // This subtraction needs the previous 总手 to be numeric. Before it
                            // runs, the row must have been populated by InitCommunication or an
                            // earlier tick.
                            stockRow.Contents["现手"] = Convert.ToString(simpleQuote.Volume - Convert.ToDecimal(stockRow.Contents["总手"]));
                        }
                        stockRow.Contents["总手"] = Convert.ToString(simpleQuote.Volume);
                        stockRow.Contents["金额"] = Convert.ToString(simpleQuote.Amount * 100);
                    }
                    else
                    {
                        // The non-index volume is divided by 100 before it is compared and stored,
                        // matching the unit used in InitCommunication. Example: a Volume of 123400
                        // is shown as 1234.
                        if (Convert.ToString(simpleQuote.Volume / 100) != stockRow.Contents["总手"])
                        {
                            // Example: a 总手 of 1200 and a new Volume of 125000 give 1250, so 现手
                            // becomes 50.
                            stockRow.Contents["现手"] = Convert.ToString(simpleQuote.Volume / 100 - Convert.ToDecimal(stockRow.Contents["总手"]));
                        }
                        stockRow.Contents["总手"] = Convert.ToString(simpleQuote.Volume / 100);
                        stockRow.Contents["金额"] = Convert.ToString(simpleQuote.Amount);
                    }
                    stockRow.Contents["涨幅%"] = string.Format("{0:0.00}", (simpleQuote.LastPrice - Convert.ToDecimal(stockRow.Contents["昨收"])) / Convert.ToDecimal(stockRow.Contents["昨收"]) * 100);
                    stockRow.Contents["涨跌"] = StockConstInfo.FormatDigitNumber(codeType, simpleQuote.LastPrice - Convert.ToDecimal(stockRow.Contents["昨收"]));
                    stockRow.Contents["振幅%"] = StockConstInfo.FormatDigitNumber(codeType, (simpleQuote.HighPrice - simpleQuote.LowPrice) / Convert.ToDecimal(stockRow.Contents["昨收"]) * 100);

                    //计算量比
                    stockRow.Contents["量比"] = string.Format("{0:0.00}", Convert.ToDouble(stockRow.Contents["总手"]) / (historyAverageTradedVolumes[stockRow.MainIndex].Key*(simpleQuote.CurrentMinute + 1)));

                    // Unlike at load time, 量比 above is refreshed whether or not an order book came
                    // with the tick. Only the depth cells depend on it here.
                    if (bidOffer != null)
                    {
                        if (bidOffer != null && bidOffer.Levels > 0)
                        {
                            //计算委比%
                            int levels = bidOffer.Levels;
                            long totalBid = default(Int64);
                            long totalOffer = default(Int64);
                            //盘口不足10档时，只统计相应档位的委比值
                            for (int j = 0; j < levels; j++)
                            {
                                totalBid += bidOffer.GetBidInfo(j).Volume;
                            }
                            for (int j = 0; j < levels; j++)
                            {
                                totalOffer += bidOffer.GetOfferInfo(j).Volume;
                            }

                            stockRow.Contents["买价"] = StockConstInfo.FormatDigitNumber(codeType, bidOffer.GetBidInfo(0).Price);
                            stockRow.Contents["卖价"] = StockConstInfo.FormatDigitNumber(codeType, bidOffer.GetOfferInfo(0).Price);
                            stockRow.Contents["买量"] = Convert.ToString(bidOffer.GetBidInfo(0).Volume / 100);
                            stockRow.Contents["卖量"] = Convert.ToString(bidOffer.GetOfferInfo(0).Volume / 100);
                            if (0 != totalBid + totalOffer)
                            {
                                // This is the same imbalance formula as at load time, computed in
                                // decimal. When both sides are empty the cell gets "—".
                                stockRow.Contents["委比%"] = string.Format("{0:0.00}",Convert.ToDecimal(totalBid - totalOffer) / (totalBid + totalOffer) * 100);
                            }
                            else
                            {
                                // An order book that is empty on both sides sets "—" again,
                                // replacing any earlier ratio.
                                stockRow.Contents["委比%"] = "—";
                            }
                        }
                    }
                    int rowIndex = GetRowIndex(_stockCode);
                    // Rows outside the visible range are updated in memory but not drawn. They
                    // show the new values when they next scroll into view.
                    if (rowIndex < firstVisibleRowIndex || rowIndex > GetLastVisibleRowIndex())
                    {
                        return;
                    }
                    //刷新
                    DrawRow(stockRow, rowIndex+1);
                }
            }
            catch(Exception ex)
            {
                  // Any exception, for example a format error on a cell that does not parse, is
                  // printed and the tick is dropped. Cells written before the failure keep their
                  // new text.
                  Console.WriteLine(ex.Message);
            }
           
        }
        #endregion

        /// <summary>
        /// 更新列头内容
        /// </summary>
        private void UpdateColumnHeaderRegion()
        {
            if (columnCollection.Count == 0)
            {
                return;
            }
            //该值决定下一列的绘制点的X值
            float pathWidthSum = 0;
            // Fixed columns are placed left to right from x 0. Each gets a Region for hit-testing
            // and a StartX for drawing.
            for (int i = 0; i <= lastFixedVisibleColumnIndex; i++)
            {
                Column column = columnCollection[i];
                // Layout stops at the first column that would cross the right edge of the work
                // area. Columns after it keep their previous region.
                if (pathWidthSum + column.ColumnWidth > WorkSpaceRectangle.Right)
                {
                    break;
                }
                // Example: five fixed columns 100 wide start at 0, 100, 200, 300 and 400, so the
                // first moved column starts at 500.
                column.LocationRegion = new Region(new RectangleF(pathWidthSum, WorkSpaceRectangle.Top, Convert.ToSingle(column.ColumnWidth), SpaceSize.Height));
                column.StartX = Convert.ToDouble(pathWidthSum);
                pathWidthSum += Convert.ToSingle(column.ColumnWidth);
            }

            // Moved columns continue from where the fixed ones end.
            int lastMovedColumnIndex = GetLastMovedColumnIndex();
            for (int i = (int)firstMovedColumnIndex; i <= lastMovedColumnIndex; i++)
            {
                Column column = columnCollection[i];
                if (pathWidthSum + column.ColumnWidth > WorkSpaceRectangle.Right)
                {
                    return;
                }
                column.LocationRegion = new Region(new RectangleF(pathWidthSum, WorkSpaceRectangle.Y, Convert.ToSingle(column.ColumnWidth), SpaceSize.Height));
                column.StartX = pathWidthSum;
                pathWidthSum += Convert.ToSingle(column.ColumnWidth);
            }
        }

        /// <summary>
        /// 更新行数据位置信息
        /// </summary>
        /// <param name="paramFirstVisibleRowIndex"></param>
        private void UpdateRowRegion(int paramFirstVisibleRowIndex)
        {
            float eachRowPosY;
            int eachRowPosX;
            int lastVisibleRowIndex;
            // The first row starts one header height below the top, since the header band is one
            // row height tall.
            eachRowPosY = SpaceSize.Height;

            eachRowPosX = WorkSpaceRectangle.Left;
            // Nothing is laid out when the first visible index is past the end of the list, for
            // example after rows are removed.
            if (rowCollection.Count < paramFirstVisibleRowIndex + 1)
            {
                return;
            }
            lastVisibleRowIndex = GetLastVisibleRowIndex();
            // Rows outside this range keep whatever Location an earlier layout gave them.
            for (int i = paramFirstVisibleRowIndex; i <= lastVisibleRowIndex; i++)
            {
                // Rows start one header height below the top and are stacked at a fixed height.
                // These rectangles are used for hit-testing and for the single-row redraw.
                rowCollection[i].Location = new Rectangle(new Point(eachRowPosX, Convert.ToInt32(eachRowPosY)), new Size(WorkSpaceRectangle.Width, Convert.ToInt32(SpaceSize.Height)));
                eachRowPosY += SpaceSize.Height;
            }
        }
    }
}
