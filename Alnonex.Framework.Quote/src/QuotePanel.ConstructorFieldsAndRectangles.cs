/*
 * Holds the quote panel's setup, drawing state and layout geometry, and paints the strip of
 * market-type tabs and the horizontal column scroller below the grid. The constructor builds the
 * designer components. Most other fields are plain defaults, fonts, brushes and pens that the
 * paint code reuses. DrawBackground paints into an off-screen buffer that targets _graphics, then
 * records the tab strip's end (lastTabS) and its top (heightYS). The computed rectangles
 * BArrowRectangle and BAllRectangle read those two values, so they are only meaningful after a
 * DrawBackground pass. codeTypeRec and codeTypeRecBock copy a list of rectangles, by position,
 * into fixed rectangle fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;
using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    public partial class QuotePanel : System.Windows.Forms.ContainerControl
    {
        #region 构造
        /// <summary>
        /// Runs the designer setup first, because the members it creates must exist before anything
        /// else is configured.
        /// </summary>
        public QuotePanel()
        {
            InitializeComponent();
            // The context menu is created only when the shared tradeBizUnity has a
            // systemBlockNode; otherwise ContextMenuStripType keeps whatever value it has after
            // InitializeComponent. ShowImageMargin false removes the left icon column from the
            // menu.
            if (AddIns_Global_View.tradeBizUnity.systemBlockNode != null)
            {
                ContextMenuStripType = new ContextMenuStrip();
                ContextMenuStripType.ShowImageMargin = false;
            }
        }
        #endregion

        #region Event
        public event System.EventHandler quoteCodeChangeBJP;
        public event EventHandler SendSuccess;

        public event EventHandler QuoteSetOnClick;
        #endregion

        /// <summary>
        /// These properties read and write the backing fields directly, with no range checks or
        /// change notification, so callers must keep indexes consistent with rowCollection
        /// themselves.
        /// </summary>
        public bool IsSelected { get { return isSelected; } set { isSelected = value; } }
        public Row SelectRow { get { return selectRow; } set { selectRow = value; } }
        public string SelectStockCode { get { return selectStockCode; } set { selectStockCode = value; } }
        /// <summary>
        /// The setter replaces the list reference rather than copying items, so the panel and the
        /// caller then share the same List&lt;Row&gt;.
        /// </summary>
        public List<Row> RowCollection { get { return rowCollection; } set { rowCollection = value; } }
        public int DownMoveCount { get { return downMoveCount; } set { downMoveCount = value; } }
        public int FirstVisibleRowIndex { get { return firstVisibleRowIndex; } set { firstVisibleRowIndex = value; } }
        public int AllRowCounts { get { return allRowCounts; } set { allRowCounts = value; } }
        public int SelectIndex { get { return selectIndex; } set { selectIndex = value; } }
        Mutex m = new Mutex();
        #region 成员
        public float leftPaddingNow = 15;
        public string quickTradeFlag = "";
        public int allWidth = 0;
        public string flagBOS = "";
        public decimal tradePrice = 0;          // 交易价格
        private int firstColumnVisibleCount = 0;
        private int rightToLeft = 15;
        private int stockRightToLeft = 5;
        private Row clickedStockRow = null;
        private object refresh_lock = new object();
        private object ansy_lock = new object();
        private object refresh_lock_DrawRow = new object();
        private string[] columnHighLook = new string[] { "现价" };
        private DataTable table = null;
        private Font contentFont = new Font("宋体", 11);
        private Font contentFontName = new Font("宋体", 10);
        private Font boldNumberFont = new Font("MS Gothic", 10, FontStyle.Bold);
        private Font boldScrollFont = new Font("华文琥珀", 10, FontStyle.Bold);
        private Font labelFont = new Font("宋体", 9);
        private Font stockMenuFont = new Font("宋体", 10);
        private Brush fontBrush = new SolidBrush(Color.FromArgb(153, 153, 153));
        private List<Column> columnCollection = new List<Column>();
        private List<Row> rowCollection = new List<Row>();
        private SolidBrush selectColor = new SolidBrush(Color.FromArgb(22, 42, 83));
        private bool headerPressed = false;
        private bool flagArrow = false;
        private bool VFlagArrow = false;
        private bool isSelected = false;
        private int lastFixedVisibleColumnIndex = 2;
        private int firstMovedColumnIndex = 3;
        private int rightMoveCount = 0;
        private int downMoveCount = 0;
        private int firstVisibleRowIndex = 0;
        private int sLastVisibleRowIndex = 0;
        private int allowVisibleRowCount = 0;
        private int nowallowVisibleRowCount = 0;
        /// <summary>
        /// Default row total before any data arrives; the AllRowCounts property exposes it to
        /// callers.
        /// </summary>
        private int allRowCounts = 1000;
        private int arrowLengthInt = 0;
        private bool isNowSort = false;
        private List<string> listColumnName = new List<string>();
        private Dictionary<string, ColumnLocation> dicColumnInfo = new Dictionary<string, ColumnLocation>();
        private int sortType = 2;
        private int keyDownOrUpCount = 0;
        private int selectIndex = 0;
        private int downYCount = 5;
        private int downYNameCount = 1;
        /// <summary>
        /// Items are first-in, first-out: each entry pairs a string key with an object array of
        /// values.
        /// </summary>
        private Queue<KeyValue<string, object[]>> cacheQuoteData = new Queue<KeyValue<string, object[]>>();
        private Dictionary<string, Column> nowShowColumn = new Dictionary<string, Column>();
        /// <summary>
        /// Keyed by string; each value pairs a double with a bool flag.
        /// </summary>
        private Dictionary<string, KeyValuePair<double, bool>> historyAverageTradedVolumes = new Dictionary<string, KeyValuePair<double, bool>>();
        #region 系统板块
        /// <summary>
        /// Rectangle is a value type with value equality, so two rectangles with identical bounds
        /// map to the same key here and in blockCodeRectangleDic.
        /// </summary>
        private Dictionary<Rectangle, string> blockRectangleDic = new Dictionary<Rectangle, string>();
        private Dictionary<Rectangle, Rectangle> blockCodeRectangleDic = new Dictionary<Rectangle, Rectangle>();

        /// <summary>
        /// 绘制指数标签时根据指数种类加载不同数量的背景块
        /// </summary>
        /// <param name="rectangles"></param>
        private void codeTypeRec(List<Rectangle> rectangles)
        {
            // Copies rectangles into the type-tab fields by position, filling as many fields as
            // the list has entries (1 to 13), in the fixed order SZAG, SZBG, SZZQ, SZJJ, SZZS,
            // SZYXG, SZETF, SZQZ, SZQT, SZYXG1, SZETF2, SZQZ3, SZQT4. Fields beyond the count are
            // not reset and keep earlier values. For example, a 3-item list sets only
            // SZAGRectangle, SZBGRectangle and SZZQRectangle.
            switch (rectangles.Count)
            {
                case 1:
                    SZAGRectangle = rectangles[0];
                    break;
                case 2:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    break;
                case 3:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2];
                    break;
                case 4:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2]; SZJJRectangle = rectangles[3];
                    break;
                case 5:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2]; SZJJRectangle = rectangles[3];
                    SZZSRectangle = rectangles[4];
                    break;
                case 6:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2]; SZJJRectangle = rectangles[3];
                    SZZSRectangle = rectangles[4]; SZYXGRectangle = rectangles[5];
                    break;
                case 7:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2]; SZJJRectangle = rectangles[3];
                    SZZSRectangle = rectangles[4]; SZYXGRectangle = rectangles[5];
                    SZETFRectangle = rectangles[6];
                    break;
                case 8:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2]; SZJJRectangle = rectangles[3];
                    SZZSRectangle = rectangles[4]; SZYXGRectangle = rectangles[5];
                    SZETFRectangle = rectangles[6]; SZQZRectangle = rectangles[7];
                    break;
                case 9:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2]; SZJJRectangle = rectangles[3];
                    SZZSRectangle = rectangles[4]; SZYXGRectangle = rectangles[5];
                    SZETFRectangle = rectangles[6]; SZQZRectangle = rectangles[7];
                    SZQTRectangle = rectangles[8];
                    break;
                case 10:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2]; SZJJRectangle = rectangles[3];
                    SZZSRectangle = rectangles[4]; SZYXGRectangle = rectangles[5];
                    SZETFRectangle = rectangles[6]; SZQZRectangle = rectangles[7];
                    SZQTRectangle = rectangles[8]; SZYXGRectangle1 = rectangles[9];
                    break;
                case 11:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2]; SZJJRectangle = rectangles[3];
                    SZZSRectangle = rectangles[4]; SZYXGRectangle = rectangles[5];
                    SZETFRectangle = rectangles[6]; SZQZRectangle = rectangles[7];
                    SZQTRectangle = rectangles[8]; SZYXGRectangle1 = rectangles[9];
                    SZETFRectangle2 = rectangles[10];
                    break;
                case 12:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2]; SZJJRectangle = rectangles[3];
                    SZZSRectangle = rectangles[4]; SZYXGRectangle = rectangles[5];
                    SZETFRectangle = rectangles[6]; SZQZRectangle = rectangles[7];
                    SZQTRectangle = rectangles[8]; SZYXGRectangle1 = rectangles[9];
                    SZETFRectangle2 = rectangles[10]; SZQZRectangle3 = rectangles[11];
                    break;
                case 13:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2]; SZJJRectangle = rectangles[3];
                    SZZSRectangle = rectangles[4]; SZYXGRectangle = rectangles[5];
                    SZETFRectangle = rectangles[6]; SZQZRectangle = rectangles[7];
                    SZQTRectangle = rectangles[8]; SZYXGRectangle1 = rectangles[9];
                    SZETFRectangle2 = rectangles[10]; SZQZRectangle3 = rectangles[11];
                    SZQTRectangle4 = rectangles[12];
                    break;
                // Any count outside 1 to 13 lands here and reads indexes 0 to 13. A list of 14 or
                // more fills all fourteen fields and ignores the rest. An empty list, or one with
                // more than 13 but fewer than 14 items, is impossible to satisfy, and an empty
                // list throws ArgumentOutOfRangeException on rectangles[0].
                default:
                    SZAGRectangle = rectangles[0]; SZBGRectangle = rectangles[1];
                    SZZQRectangle = rectangles[2]; SZJJRectangle = rectangles[3];
                    SZZSRectangle = rectangles[4]; SZYXGRectangle = rectangles[5];
                    SZETFRectangle = rectangles[6]; SZQZRectangle = rectangles[7];
                    SZQTRectangle = rectangles[8]; SZYXGRectangle1 = rectangles[9];
                    SZETFRectangle2 = rectangles[10]; SZQZRectangle3 = rectangles[11];
                    SZQTRectangle4 = rectangles[12]; SZQTRectangle5 = rectangles[13];
                    break;

            }
        }
        /// <summary>
        /// 绘制某个指数板块的背景时，根据该板块所包含的种类不同导入背景布局
        /// </summary>
        /// <param name="rectangles"></param>
        private void codeTypeRecBock(List<Rectangle> rectangles)
        {
            // Same positional copy as codeTypeRec, for the block layout: 1 to 8 items fill that
            // many of the Block1 to Block8 fields in order, and fields past the count keep their
            // previous values.
            switch (rectangles.Count)
            {
                case 1:
                    SZYXGRectangleBlock1 = rectangles[0];
                    break;
                case 2:
                    SZYXGRectangleBlock1 = rectangles[0]; SZETFRectangleBlock2 = rectangles[1];
                    break;
                case 3:
                    SZYXGRectangleBlock1 = rectangles[0]; SZETFRectangleBlock2 = rectangles[1];
                    SZQZRectangleBlock3 = rectangles[2];
                    break;
                case 4:
                    SZYXGRectangleBlock1 = rectangles[0]; SZETFRectangleBlock2 = rectangles[1];
                    SZQZRectangleBlock3 = rectangles[2]; SZQTRectangleBlock4 = rectangles[3];
                    break;
                case 5:
                    SZYXGRectangleBlock1 = rectangles[0]; SZETFRectangleBlock2 = rectangles[1];
                    SZQZRectangleBlock3 = rectangles[2]; SZQTRectangleBlock4 = rectangles[3];
                    SZQTRectangleBlock5 = rectangles[4];
                    break;
                case 6:
                    SZYXGRectangleBlock1 = rectangles[0]; SZETFRectangleBlock2 = rectangles[1];
                    SZQZRectangleBlock3 = rectangles[2]; SZQTRectangleBlock4 = rectangles[3];
                    SZQTRectangleBlock5 = rectangles[4]; SZQZRectangleBlock6 = rectangles[5];
                    break;
                case 7:
                    SZYXGRectangleBlock1 = rectangles[0]; SZETFRectangleBlock2 = rectangles[1];
                    SZQZRectangleBlock3 = rectangles[2]; SZQTRectangleBlock4 = rectangles[3];
                    SZQTRectangleBlock5 = rectangles[4]; SZQZRectangleBlock6 = rectangles[5];
                    SZQTRectangleBlock7 = rectangles[6];
                    break;
                case 8:
                    SZYXGRectangleBlock1 = rectangles[0]; SZETFRectangleBlock2 = rectangles[1];
                    SZQZRectangleBlock3 = rectangles[2]; SZQTRectangleBlock4 = rectangles[3];
                    SZQTRectangleBlock5 = rectangles[4]; SZQZRectangleBlock6 = rectangles[5];
                    SZQTRectangleBlock7 = rectangles[6]; SZQTRectangleBlock8 = rectangles[7];
                    break;
                // Counts above 8 use only the first eight rectangles. An empty list also reaches
                // this branch and throws on rectangles[0], so callers must pass at least one item.
                default:
                    SZYXGRectangleBlock1 = rectangles[0]; SZETFRectangleBlock2 = rectangles[1];
                    SZQZRectangleBlock3 = rectangles[2]; SZQTRectangleBlock4 = rectangles[3];
                    SZQTRectangleBlock5 = rectangles[4]; SZQZRectangleBlock6 = rectangles[5];
                    SZQTRectangleBlock7 = rectangles[6]; SZQTRectangleBlock8 = rectangles[7];
                    break;

            }
        }

        #endregion
        /// <summary>
        /// Grey outline pen used by DrawBackground for the tab strip border, both arrow buttons and
        /// the scroller thumb outline.
        /// </summary>
        private Pen pen = new Pen(Color.FromArgb(140, 140, 140), 1);

        /// <summary>
        /// Same colour as pen and the default width of 1, so it draws identically.
        /// </summary>
        private Pen pen1 = new Pen(Color.FromArgb(140, 140, 140));

        private Pen menuBorderPenWhite = new Pen(Color.FromArgb(44, 45, 45), 1);
        private Pen menuBorderPenBlack = new Pen(Color.FromArgb(9, 4, 5), 1);
        private Pen vScrollBorderPen = new Pen(Color.FromArgb(9, 4, 5), 1);
        private Pen littleRectPen = new Pen(Color.FromArgb(67, 68, 68));

        #region SolidBrush
        /// <summary>
        /// The numbered brushes are created once per panel and reused on every paint.
        /// DrawBackground uses 7, 8, 9, 17, 18 and 19.
        /// </summary>
        private SolidBrush solidBrush1 = new SolidBrush(Color.FromArgb(54, 60, 72));
        private SolidBrush solidBrush2 = new SolidBrush(Color.FromArgb(89, 138, 229));
        private SolidBrush solidBrush3 = new SolidBrush(Color.FromArgb(85, 96, 120));
        private SolidBrush solidBrush4 = new SolidBrush(Color.FromArgb(152, 152, 152));
        private SolidBrush solidBrush5 = new SolidBrush(Color.FromArgb(30, 31, 32));
        private SolidBrush solidBrush6 = new SolidBrush(Color.FromArgb(17, 17, 17));
        private SolidBrush solidBrush7 = new SolidBrush(Color.FromArgb(35, 41, 50));
        private SolidBrush solidBrush8 = new SolidBrush(Color.FromArgb(34, 34, 34));
        private SolidBrush solidBrush9 = new SolidBrush(Color.FromArgb(56, 64, 78));
        private SolidBrush solidBrush10 = new SolidBrush(Color.FromArgb(153, 153, 153));
        private SolidBrush solidBrush11 = new SolidBrush(Color.FromArgb(0, 253, 254));
        private SolidBrush solidBrush12 = new SolidBrush(Color.FromArgb(252, 218, 78));
        private SolidBrush solidBrush13 = new SolidBrush(Color.FromArgb(2, 226, 244));
        private SolidBrush solidBrush14 = new SolidBrush(Color.FromArgb(0, 230, 0));
        private SolidBrush solidBrush15 = new SolidBrush(Color.FromArgb(44, 237, 236));
        private SolidBrush solidBrush16 = new SolidBrush(Color.FromArgb(41, 82, 148));
        private SolidBrush solidBrush17 = new SolidBrush(Color.FromArgb(30, 30, 30));
        private SolidBrush solidBrush18 = new SolidBrush(Color.FromArgb(50, 56, 70));
        private SolidBrush solidBrush19 = new SolidBrush(Color.FromArgb(46, 97, 191));
        private SolidBrush solidBrush20 = new SolidBrush(Color.FromArgb(232, 54, 51));
        private SolidBrush solidBrush21 = new SolidBrush(Color.FromArgb(111, 178, 79));

        private SolidBrush solidBrushBackColor = new SolidBrush(Color.FromArgb(18, 18, 18));
        private SolidBrush solidBrushBlack = new SolidBrush(Color.FromArgb(0, 0, 0));

        private SolidBrush littleTriangleBrush = new SolidBrush(Color.FromArgb(4, 0, 0));
        private SolidBrush littleRectBrush = new SolidBrush(Color.FromArgb(44, 45, 45));
        #endregion

        /// <summary>
        /// Scroll state for the horizontal and vertical bars: small-change step, current value,
        /// thumb offset, and whether the thumb is being held.
        /// </summary>
        private int moHSmallChange = 1;
        private int moHValue = 0;
        private int moHThumbLeft = 0;
        private bool moHThumbDown = false;
        private int moVSmallChange = 1;
        private int moVValue = 0;
        private int moVThumbTop = 0;
        private bool moVThumbDown = false;
        private List<string> optionalStockCodeCollection = new List<string>();
        private Row changeRow = new Row();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The Graphics that DrawBackground's buffer renders to; it must be assigned before
        /// DrawBackground runs.
        /// </summary>
        private Graphics _graphics { get; set; }
        #endregion

        /// <summary>
        /// Header row height, which with SpaceSize's fixed height of 22 is always 31.5.
        /// </summary>
        private float columnHeight { get { return SpaceSize.Height + 9.5f; } }
        /// <summary>
        /// Number of columns from lastMovedColumnIndex to the end of columnCollection; for example,
        /// 20 columns with lastMovedColumnIndex 5 gives 15.
        /// </summary>
        private int StaticCountColumn { get { return columnCollection.Count - lastMovedColumnIndex; } }
        private float StockMenuHeight { get { return 25F; } }
        /// <summary>
        /// Width is two-thirds of the measured width of one full-width character in contentFont,
        /// and height is fixed at 22. It measures through a new Graphics from CreateGraphics on
        /// every read, so frequent reads repeat the measurement.
        /// </summary>
        private SizeF SpaceSize { get { return new SizeF(this.CreateGraphics().MeasureString("恒", contentFont).Width / 1.5f, 22); } }
        /// <summary>
        /// Selection box sized to 98% of nowColumnVisibleWidth, rounded, by one text line: a
        /// visible width of 500 gives 490 x 22.
        /// </summary>
        private Size selectSize { get { return new Size(Convert.ToInt32(nowColumnVisibleWidth * 0.98), Convert.ToInt32(SpaceSize.Height)); } }
        /// <summary>
        /// Each type tab is 100 x 25, and ShortSize (18 x 25) is the small marker block drawn
        /// inside a tab. The Out variants return the same sizes.
        /// </summary>
        private Size LongSize { get { return new Size(100, Convert.ToInt32(StockMenuHeight)); } }
        private Size LongSizeOut { get { return new Size(100, Convert.ToInt32(StockMenuHeight)); } }
        private Size ShortSize { get { return new Size(18, Convert.ToInt32(StockMenuHeight)); } }
        private Size ShortSizeOut { get { return new Size(18, Convert.ToInt32(StockMenuHeight)); } }
        /// <summary>
        /// Fixed 18 x 25 box at (250, 2), independent of the control size.
        /// </summary>
        private Rectangle LeftRectangle { get { return new Rectangle(new Point(250, 2), new Size(18, 25)); } }
        /// <summary>
        /// Sits at x = WorkSpaceRectangle.Width, which is inside the 18-pixel margin that
        /// WorkSpaceRectangle leaves on the right.
        /// </summary>
        private Rectangle RightRectangle { get { return new Rectangle(new Point(WorkSpaceRectangle.Width, 2), new Size(14, 25)); } }
        private Rectangle BArrowRectangle
        {
            get
            {
                // Thumb of the column scroller, matching the thumb DrawBackground paints. The
                // track starts 24 px right of lastTabS and its x offset is (lastMovedColumnIndex -
                // firstColumnVisibleCount) * (Width - lastTabS - 25) / column count, in integer
                // arithmetic. Example: Width 782, lastTabS 308, 20 columns, lastMovedColumnIndex
                // 5, firstColumnVisibleCount 2 gives 3 * 449 / 20 = 67, so x = 399. Width is (782
                // - 308 - 16) * 3 / 20 - 1 = 67, and height is 19. With zero or one column, a
                // fixed 99-wide thumb is used instead.
                if (columnCollection.Count > 1)
                    return new Rectangle(new Point(lastTabS + 24 + Convert.ToInt32((lastMovedColumnIndex - firstColumnVisibleCount) * (WorkSpaceRectangle.Width - lastTabS - 25) / columnCollection.Count), heightYS + 3), new Size(Convert.ToInt32((WorkSpaceRectangle.Width - lastTabS - 16) * (firstColumnVisibleCount + 1) / columnCollection.Count - 1), Convert.ToInt32(StockMenuHeight - 6)));
                else
                    return new Rectangle(new Point(lastTabS + 24, heightYS + 3),
                        new Size(99, Convert.ToInt32(StockMenuHeight - 6)));
            }
        }
        /// <summary>
        /// Interior of the scroller strip to the right of the tabs, the same area DrawBackground
        /// fills with solidBrush8. It depends on lastTabS and heightYS from the last paint.
        /// </summary>
        private Rectangle BAllRectangle { get { return new Rectangle(new Point(lastTabS + 1, heightYS + 1), new Size(WorkSpaceRectangle.Width - lastTabS + 16, Convert.ToInt32(StockMenuHeight - 2))); } }
        /// <summary>
        /// Grid area: it keeps the control's Location as its origin and reserves 18 px on the right
        /// and the 25 px menu height at the bottom. An 800 x 600 control gives a 782 x 575
        /// workspace.
        /// </summary>
        public Rectangle WorkSpaceRectangle { get { return new Rectangle(this.Location, new Size(this.Width - 18, this.Height - Convert.ToInt32(StockMenuHeight))); } }
        private Rectangle LeftArrowRectangle
        {
            // A 25 x 25 square just below the workspace's bottom-left corner; RightArrowRectangle
            // mirrors it at the bottom-right.
            get { return new Rectangle(new Point(WorkSpaceRectangle.Left, WorkSpaceRectangle.Bottom), new Size(Convert.ToInt32(StockMenuHeight), Convert.ToInt32(StockMenuHeight))); }
        }
        private Rectangle LeftOneRectangle
        {
            // 20 x 150 strip at the workspace's top-left; LeftTowRectangle continues below it at a
            // fixed y of 152 with height 100.
            get { return new Rectangle(new Point(WorkSpaceRectangle.Left, WorkSpaceRectangle.Top), new Size(20, 150)); }
        }
        private Rectangle LeftTowRectangle
        {
            get { return new Rectangle(new Point(WorkSpaceRectangle.Left, 152), new Size(20, 100)); }

        }
        private Rectangle LeftSetRectangle
        {
            // 20-pixel-wide strip down the full workspace height on the left edge.
            get { return new Rectangle(new Point(WorkSpaceRectangle.Left, WorkSpaceRectangle.Top), new Size(20, Convert.ToInt32(WorkSpaceRectangle.Height))); }
        }
        private Rectangle RightArrowRectangle
        {
            get { return new Rectangle(new Point(WorkSpaceRectangle.Right - Convert.ToInt32(StockMenuHeight), WorkSpaceRectangle.Bottom), new Size(Convert.ToInt32(StockMenuHeight), Convert.ToInt32(StockMenuHeight))); }
        }
        private Rectangle HTrackRectangle
        {
            // Track between the two 25-pixel arrow squares, so its width is the workspace width
            // minus 50; a 782-wide workspace gives 732.
            get { return new Rectangle(new Point(WorkSpaceRectangle.Left + Convert.ToInt32(StockMenuHeight), WorkSpaceRectangle.Bottom), new Size(WorkSpaceRectangle.Width - 2 * Convert.ToInt32(StockMenuHeight), Convert.ToInt32(StockMenuHeight))); }


        }

        /// <summary>
        /// Paints the bottom bar: one tab per market type, then the scroller strip with left and
        /// right arrow buttons and the column thumb. It also publishes allLineS, heightYS, lastTabS
        /// and arrowLengthInt for the geometry properties and other members.
        /// </summary>
        private void DrawBackground(RectangleF recF, string IndexType)
        {
            // The buffer covers recF shifted by one pixel right and down and grown by one pixel
            // each way, truncating the float coordinates to int.
            Rectangle rect = new Rectangle(new Point((int)recF.X + 1, (int)recF.Y + 1), new Size((int)recF.Width + 1, (int)recF.Height + 1));
            // Drawing into an off-screen buffer and rendering once avoids flicker from the many
            // separate fills below.
            BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
            BufferedGraphics myBuffer = currentContext.Allocate(_graphics, rect);
            Graphics gs = myBuffer.Graphics;

            int y = Convert.ToInt32(WorkSpaceRectangle.Height + 10);
            int y1 = Convert.ToInt32(WorkSpaceRectangle.Height + 5);
            int y2 = 77;
            // Tabs are drawn at y = workspace height, not WorkSpaceRectangle.Bottom, so a nonzero
            // Location.Y does not move the strip.
            int height = Convert.ToInt32(WorkSpaceRectangle.Height);
            // The 77-pixel tab step is exposed as allLineS, and the strip's top as heightYS, for
            // the hit-test rectangles.
            allLineS = y2;
            heightYS = height;
            int s = LongSizeOut.Height;
            GraphicsPath path = new GraphicsPath();
            GraphicsPath path1 = new GraphicsPath();

            List<Rectangle> rectanglesList = new List<Rectangle>(); Rectangle temp;
            int widthCrom = 0;
            // Tabs are laid out in the iteration order of codeTypeCNameList's keys, and each key
            // is the label text shown on its tab.
            foreach (var keyC in AddIns_Global_View.GlobalData.codeTypeCNameList.Keys)
            {

                string stockRowRange = AddIns_Global_View.GlobalData.getStockIndexCount(AddIns_Global_View.GlobalData.codeTypeCNameList[keyC]);
                // Types whose index count is reported as "none" get no tab and take no horizontal
                // space.
                if (!stockRowRange.Equals("none"))
                {
                    // Each tab is 100 wide but the next one starts only 77 px later, so later tabs
                    // are drawn over the right part of earlier ones.
                    temp = new Rectangle(new Point(WorkSpaceRectangle.Left + widthCrom, height), LongSize);
                    // The darker fill (solidBrush17) marks the tab for IndexType only when that
                    // type differs from tradeBizUnity.nowCodeType; in every other case the tab
                    // gets solidBrush18.
                    if (AddIns_Global_View.GlobalData.codeTypeCNameList[keyC].Equals(IndexType) &&
                        !AddIns_Global_View.GlobalData.codeTypeCNameList[keyC].Equals(AddIns_Global_View.tradeBizUnity.nowCodeType))
                    {
                        gs.FillRectangle(solidBrush17, temp);
                    }
                    else
                    {
                        gs.FillRectangle(solidBrush18, temp);
                    }

                    // The label is inset 5 px horizontally and 2.5 px vertically inside the tab.
                    gs.DrawString(keyC, labelFont, Brushes.White, new PointF(WorkSpaceRectangle.Left + 5 + widthCrom, height + 2.5F));

                    // The 18-pixel block at offset 75 is drawn in blue (solidBrush19) for the tab
                    // matching IndexType, whatever nowCodeType is.
                    if (AddIns_Global_View.GlobalData.codeTypeCNameList[keyC].Equals(IndexType))
                    {
                        gs.FillRectangle(solidBrush19, new Rectangle(new Point(WorkSpaceRectangle.Left + 75 + widthCrom, height), ShortSize));
                    }
                    else
                    {
                        gs.FillRectangle(solidBrush7, new Rectangle(new Point(WorkSpaceRectangle.Left + 75 + widthCrom, height), ShortSize));
                    }
                    // Advances by 77 per drawn tab: with four tabs widthCrom ends at 308.
                    widthCrom += y2;
                }

            }
            // The scroller starts where the last tab step ends, and lastTabS keeps that x for
            // BArrowRectangle, BAllRectangle and the thumb math below.
            int sl = WorkSpaceRectangle.Left + widthCrom;
            lastTabS = sl;
            // The count check keeps codeTypeRec from receiving an empty list, which would fall
            // into its default branch and throw.
            if (rectanglesList != null && rectanglesList.Count > 0) codeTypeRec(rectanglesList);

            // The strip border runs 18 px past the workspace width, into the right margin, so it
            // spans the full control width from sl onward.
            gs.DrawRectangle(pen, new Rectangle(new Point(sl, height), new Size(this.WorkSpaceRectangle.Width - sl + 18, Convert.ToInt32(StockMenuHeight))));
            gs.FillRectangle(solidBrush8, new Rectangle(new Point(sl + 1, height + 1), new Size(this.WorkSpaceRectangle.Width - sl + 16, Convert.ToInt32(StockMenuHeight - 2))));
            // Left arrow button: a 16-pixel outlined box at sl + 3, filled 1 px inside.
            gs.DrawRectangle(pen, new Rectangle(new Point(sl + 3, height + 2), new Size(16, Convert.ToInt32(StockMenuHeight - 4))));
            path = null;
            path = new GraphicsPath();
            gs.FillRectangle(solidBrush9, new Rectangle(new Point(sl + 4, height + 3), new Size(14, Convert.ToInt32(StockMenuHeight - 6))));
            // A white triangle pointing left, with its tip at sl + 7 and mid-height (12.5 px down
            // for a 25-pixel bar) and its base at sl + 15 from 5 px below the top to 5 px above
            // the bottom.
            path.AddLines(new PointF[] { new PointF(sl + 15, WorkSpaceRectangle.Height + 5), new PointF(sl + 7, WorkSpaceRectangle.Height + StockMenuHeight / 2), new PointF(sl + 15, WorkSpaceRectangle.Height + StockMenuHeight - 5) });
            gs.FillPath(Brushes.White, path);
            path = null;
            //箭头
            gs.DrawRectangle(pen, new Rectangle(new Point(WorkSpaceRectangle.Width - 1, height + 2), new Size(16, Convert.ToInt32(StockMenuHeight - 4))));
            // Right arrow button sits in the right margin at the workspace width, and its triangle
            // mirrors the left one, pointing right with its tip at +12.
            gs.FillRectangle(solidBrush9, new Rectangle(new Point(WorkSpaceRectangle.Width, height + 3), new Size(14, Convert.ToInt32(StockMenuHeight - 6))));
            path = new GraphicsPath();
            path.AddLines(new PointF[] { new PointF(WorkSpaceRectangle.Width + 4, WorkSpaceRectangle.Height + 5), new PointF(WorkSpaceRectangle.Width + 12, WorkSpaceRectangle.Height + StockMenuHeight / 2), new PointF(WorkSpaceRectangle.Width + 4, WorkSpaceRectangle.Height + StockMenuHeight - 5) });
            gs.FillPath(Brushes.White, path);

            // The thumb is drawn only when columns exist, because its position and width divide by
            // columnCollection.Count.
            if (columnCollection.Count > 0)
            {
                // The outline is one pixel left of the fill and 3 px narrower than the fill's
                // track share. This formula uses (Width - lastTabS - 25) for the width term,
                // whereas BArrowRectangle uses -16, so the two widths can differ.
                gs.DrawRectangle(pen, new Rectangle(new Point(sl + 23 + Convert.ToInt32((lastMovedColumnIndex - firstColumnVisibleCount) * (WorkSpaceRectangle.Width - lastTabS - 25) / columnCollection.Count), height + 2), new Size(Convert.ToInt32((WorkSpaceRectangle.Width - lastTabS - 25) * (firstColumnVisibleCount + 1) / columnCollection.Count - 3), Convert.ToInt32(StockMenuHeight - 4))));
                int y4 = heightYS + 3;
                int h = Convert.ToInt32(StockMenuHeight - 6);
                // Same offset as BArrowRectangle's x: the shift (lastMovedColumnIndex -
                // firstColumnVisibleCount) times the track length, divided by the column count.
                int x = sl + 24 + Convert.ToInt32((lastMovedColumnIndex - firstColumnVisibleCount) * (WorkSpaceRectangle.Width - lastTabS - 25) / columnCollection.Count);
                // Vertical gradient from light grey at the thumb's top to dark grey at its bottom,
                // spanning exactly the 19-pixel fill height.
                LinearGradientBrush lgb = new LinearGradientBrush(new Point(x, y4), new Point(x, y4 + h), Color.FromArgb(112, 112, 112), Color.FromArgb(50, 50, 50));
                gs.FillRectangle(lgb, new Rectangle(new Point(x, y4), new Size(Convert.ToInt32((WorkSpaceRectangle.Width - lastTabS - 25) * (firstColumnVisibleCount + 1) / columnCollection.Count - 4), h)));
                // Stores the track length used in the thumb formulas: for Width 782 and lastTabS
                // 308 it is 449.
                arrowLengthInt = Convert.ToInt32(WorkSpaceRectangle.Width - lastTabS - 25);
            }
            // Render copies the buffer onto _graphics and must come before Dispose, which releases
            // the buffer.
            myBuffer.Render();
            myBuffer.Dispose();
        }
    }
}
