/*
 * Pages rows for a toolbar control in one of two modes. When both TargetGrid and TargetDataSource
 * are set, it slices the table itself and binds the current page to the grid. Otherwise it raises
 * EventPaging with the page number so outside code supplies the rows. The buttons, Enter in the
 * page box and the page-size selector all end in a Go method, which sets CurrentPageIndex and then
 * calls OnPaging. OnPaging clamps the index through RefreshText before any rows are chosen.
 * Setting RecordCount or PageSize only recomputes PageCount and the labels; a later Go call does
 * the repaging. Colors come from ControlTheme while CustomTheme is on, and assigning BackColor or
 * ForeColor turns it off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// hsPager控件
    /// </summary>
    [DefaultEvent("EventPaging")]
    [DefaultProperty("PageSize")]
    [ToolboxBitmap(typeof(Alnonex.Framework.EvviTor.hsPager), "Pager.hsPager.bmp")]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public partial class hsPager : UserControl, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        #region register EventHandler
        #region AfterAutoPaging
        /// <summary>
        /// 在目标列表中更换显示的数据后触发
        /// </summary>
        [Description("采用自动分页后事件。你设置TargetGrid和DataSource属性即可实现自动分页")]
        [Category("Action")]
        public event EventHandler AfterAutoPaging;
        #endregion

        #region EventPaging
        /// <summary>
        /// 当需要进行分页操作时触发
        /// </summary> 
        public event EventPagingHandler EventPaging;
        #endregion
        #endregion


        /// <summary>
        /// 主键列的数据类型
        /// </summary>
        internal enum PrimaryKeyDataType
        {
            /// <summary>
            /// Each value picks how OnPagingClientByView writes a key literal into its IN filter:
            /// bare for Numeric, in single quotes for String, between # marks for DateTime.
            /// </summary>
            Numeric,
            String,
            DateTime,
        }

        #region 字段
        /// <summary>
        /// 目标grid
        /// </summary>
        private hsDataGridView targetGrid;
        /// <summary>
        /// 数据源
        /// </summary>
        private DataTable dataSource;

        #region 属性变量
        /// <summary>
        /// 每页记录数
        /// </summary>
        private int _pageSize = 20;
        /// <summary>
        /// 总记录数
        /// </summary>
        private int _recordCount;
        /// <summary>
        /// 最大页数
        /// </summary>
        private int _pageCount;
        /// <summary>
        /// 当前页
        /// </summary>
        private int _currentPageIndex;
        /// <summary>
        /// 使用自定义的主题
        /// </summary>
        private bool useCustomTheme = true;
        /// <summary>
        /// Stored by the HSTheme setter and passed to ControlTheme.GetDefaultTheme when the runtime
        /// theme is applied.
        /// </summary>
        private HSControl_THEME hsTheme;
        #endregion
        #endregion

        #region pager;
        /// <summary>
        /// 构造函数
        /// </summary>
        public hsPager()
        {
            // The designer code must run first, because every later line reads the toolbar items
            // it creates.
            InitializeComponent();
            this.bindingNavigator.BackgroundImageLayout = ImageLayout.Stretch;
            this.Dock = DockStyle.Bottom;
            // Shows the record label for zero records until RecordCount is first set.
            this.lblMaxPage.Text = string.Format(Properties.Resources.Record, 0);

            // The selector starts at the default page size of 20. Its handlers are attached only
            // after this assignment, so setting the text here runs no page-size logic.
            this.cbPageSize.Text = PageSize.ToString();
            this.cbPageSize.SelectedIndexChanged += new EventHandler(cbPageSize_SelectedIndexChanged);
            this.cbPageSize.KeyPress += new KeyPressEventHandler(cbPageSize_KeyPress);
            this.cbPageSize.Validated += new EventHandler(cbPageSize_Validated);
            this.cbPageSize.CmdKeyDown += new EventHandler<KeyEventArgs>(cbPageSize_CmdKeyDown);
            // Applies the static pager colors, since CustomTheme starts out true.
            InitDefault();
        }

        #region targetGrid
        /// <summary>
        /// 设置分页的目标，略过原始数据源的第一种方式
        /// 若设置该项，则原始数据源需要TargetDataSource属性
        /// 若不设置该项，则可以订阅EventPaging事件，手工设置分页应显示的数据
        /// </summary>
        [Description("设置客户端分页的目标Grid")]
        [DefaultValue(null)]
        [Category("分页")]
        [TypeConverter(typeof(GridReferenceConverter))]
        public hsDataGridView TargetGrid
        {
            get { return this.targetGrid; }
            set
            {
                // Null and repeated assignments are ignored, so once a grid is set it can't be
                // cleared through this property. The first paging runs only when the data table is
                // already set; setting both properties in either order triggers it exactly once.
                if (this.targetGrid != value && value != null)
                {
                    this.targetGrid = value;
                    if (this.dataSource != null)
                    {
                        // 进行一次初始化分页
                        InitClientPageInfo(this.dataSource.Rows.Count);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 客户端分页只给出初始化信息
        /// </summary>
        /// <param name="recordCount"></param>
        private void InitClientPageInfo(int recordCount)
        {
            // The RecordCount setter recomputes PageCount and the labels but loads no rows;
            // GoFirst then binds page 1.
            this.RecordCount = recordCount;
            this.GoFirst();
        }

        /// <summary>
        /// 绑定到目标grid的原始数据源
        /// 如果设置了targetGrid后，该项才有意义
        /// </summary>
        [Browsable(false)]
        public DataTable TargetDataSource
        {
            get { return this.dataSource; }
            set
            {
                // As with TargetGrid, null is ignored. The record count is taken from Rows.Count,
                // so rows hidden by the table's DefaultView filter still count.
                if (this.dataSource != value && value != null)
                {
                    this.dataSource = value;
                    if (this.targetGrid != null)
                    {
                        // 进行一次初始化分页
                        InitClientPageInfo(this.dataSource.Rows.Count);
                    }
                }
            }
        }

        /// <summary>
        /// 是否为第一页
        /// </summary>
        [Browsable(false)]
        public bool IsFirstPage
        {
            // This is false when there are no records, because RefreshText then leaves the index
            // at 0.
            get { return this.CurrentPageIndex == 1; }
        }

        /// <summary>
        /// 是否为最后一页
        /// </summary>
        [Browsable(false)]
        public bool IsLastPage
        {
            // The PageCount > 0 check keeps an empty source from counting as the last page, even
            // though the index and PageCount are both 0 then.
            get { return this.CurrentPageIndex == this.PageCount && this.PageCount > 0; }
        }

        /// <summary>
        /// 每页显示记录数
        /// </summary>
        [Category("分页")]
        [DefaultValue(20)]
        [Description("每页显示记录数")]
        public int PageSize
        {
            get
            {
                return _pageSize;
            }
            set
            {
                // Values below 1 are dropped silently, leaving the old size and the selector text
                // unchanged.
                if (value < 1) return;
                // The selector text is rewritten and the caret moved to its end even when the size
                // is unchanged. This also restores the text after the user typed something else.
                cbPageSize.Text = value.ToString();
                cbPageSize.SelectionStart = this.cbPageSize.Text.Length;
                // Only a real change recomputes PageCount and the labels. No rows are reloaded
                // here; FirePageSizeChanged follows this with GoFirst.
                if (this._pageSize != value)
                {
                    this._pageSize = value;
                    this.SetPageCount();
                    this.RefreshText();
                }
            }
        }

        [Browsable(false)]
        public int? PageSizeInSelector
        {
            // Reads what is typed in the selector without committing it. Text that isn't a whole
            // number, and any value below 1, both give null.
            get
            {
                int temp = 0;
                if (int.TryParse(this.cbPageSize.Text, out temp))
                {
                    if (temp < 1)
                    {
                        return null;
                    }
                    return temp;
                }
                return null;
            }
        }

        /// <summary>
        /// 记录总数
        /// </summary>
        [Browsable(false)]
        public int RecordCount
        {
            get
            {
                return _recordCount;
            }

            // Each assignment recomputes the page count and clamps the current index, but binds no
            // rows. In EventPaging mode, outside code can set this after loading a page so the
            // labels and buttons follow.
            set
            {
                this._recordCount = value;
                this.SetPageCount();
                this.RefreshText();
            }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        [Browsable(false)]
        public int PageCount
        {
            get
            {
                return _pageCount;
            }

            // Only SetPageCount writes this value, so it always matches RecordCount and PageSize.
            private set
            {
                this._pageCount = value;
            }
        }

        /// <summary>
        /// 当前页
        /// </summary>
        [Browsable(false)]
        public int CurrentPageIndex
        {
            get
            {
                return _currentPageIndex;
            }

            // The setter is private, and the Go methods are the way to move. btnGo_Click writes
            // the backing field directly through TryParse.
            private set
            {
                this._currentPageIndex = value;
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // Keeps the Go button a bold copy of whatever font the control gets; a null font
                // leaves the button alone.
                base.Font = value;
                if (value != null)
                {
                    btnGo.Font = new Font(value, FontStyle.Bold);
                }
            }
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// 引发分页相关事件
        /// </summary>
        private void OnPaging()
        {
            // Writes the committed page size back into the selector, replacing any text that was
            // typed but not accepted.
            this.cbPageSize.Text = this.PageSize.ToString();
            // Clamping must come before the slice bounds are computed. For example, GoNext from
            // the last page of 3 gives 4, which is brought back to 3 here.
            this.RefreshText();
            if (this.targetGrid != null && this.dataSource != null)
            {
                // 客户端分页
                if (RecordCount == 0)
                {
                    // With no records, the grid still gets the source's columns through an empty
                    // clone of its schema.
                    this.targetGrid.DataSource = this.dataSource.Clone();
                    return;
                }
                int beginIndex = 0;
                int endIndex = 0;
                if (this.IsLastPage)
                {
                    // Worked example: with 45 records and a page size of 20, page 3 is last. 45 %
                    // 20 = 5, so begin = 40 and end = 45. With 40 records the remainder is 0, so
                    // the full 20 is used: begin = 20, end = 40.
                    int lastPageRecordCount = this.RecordCount % this.PageSize;
                    lastPageRecordCount = (lastPageRecordCount == 0) ? this.PageSize : lastPageRecordCount;
                    beginIndex = (this.CurrentPageIndex - 1) * this.PageSize;
                    endIndex = beginIndex + lastPageRecordCount;
                }
                else
                {
                    // On every page that isn't last, the end index is exclusive and exactly
                    // PageSize rows past the begin index. For example, page 2 of size 20 covers
                    // 20..39.
                    beginIndex = (this.CurrentPageIndex - 1) * this.PageSize;
                    endIndex = this.CurrentPageIndex * this.PageSize;
                }

                // 最优化实现方式
                KeyValuePair<string, PrimaryKeyDataType>? primaryKeyPair = GetPrimaryKeyPair(dataSource);

                // A single-column primary key allows a filtered view over the live table.
                // Otherwise the rows are copied into a separate table.
                if (primaryKeyPair.HasValue)
                {
                    OnPagingClientByView(beginIndex, endIndex, primaryKeyPair.Value);
                }
                else
                {
                    OnPagingClientByTable(beginIndex, endIndex);
                }

                // Raised only in client mode, after the grid has its new data source. The
                // empty-source return above skips it.
                if (this.AfterAutoPaging != null)
                {
                    this.AfterAutoPaging(this, EventArgs.Empty);
                }
            }
            else
            {
                // 如果targetGrid为空就主动引发EventPaging事件，由外部处理分页
                if (this.EventPaging != null)
                {
                    // The handler gets the page index after clamping, which is 0 when there are no
                    // records.
                    this.EventPaging(new EventPagingArg(this.CurrentPageIndex));
                }
            }
        }

        private void OnPagingClientByTable(int beginIndex, int endIndex)
        {
            // The filter is cleared for the copy, so that DefaultView indexes count over all rows
            // and line up with the record count taken from Rows.Count.
            string rowFilter = this.dataSource.DefaultView.RowFilter;
            if (!string.IsNullOrWhiteSpace(rowFilter))
            {
                this.dataSource.DefaultView.RowFilter = "";
            }
            // Clone copies the columns and constraints but no rows. ImportRow then adds copies, so
            // grid edits don't reach the source table.
            DataTable dt = dataSource.Clone();
            for (int i = beginIndex; i < endIndex; i++)
            {
                DataRow dr = this.dataSource.DefaultView[i].Row;
                dt.ImportRow(dr);
            }

            if (!string.IsNullOrWhiteSpace(rowFilter))
            {
                // Restores the caller's filter, so the source's DefaultView looks as it did before
                // paging.
                this.dataSource.DefaultView.RowFilter = rowFilter;
            }
            // The grid is bound to a detached table that holds only this page's rows.
            this.targetGrid.DataSource = dt;
        }

        private KeyValuePair<string, PrimaryKeyDataType>? GetPrimaryKeyPair(DataTable table)
        {
            DataColumn[] keyColumns = table.PrimaryKey;
            // Composite keys and tables without a key give null, which sends paging to the
            // table-copy path.
            if (keyColumns == null || keyColumns.Length != 1)
            {
                return null;
            }
            DataColumn primaryColumn = keyColumns[0];
            PrimaryKeyDataType pkDataType = PrimaryKeyDataType.String;
            // DateTime is checked first. Primitive types and decimal are treated as numeric and
            // written unquoted in the filter; every other type is quoted as a string.
            if (primaryColumn.DataType == typeof(DateTime))
            {
                pkDataType = PrimaryKeyDataType.DateTime;
            }
            else if (primaryColumn.DataType.IsPrimitive || primaryColumn.DataType == typeof(decimal))
            {
                pkDataType = PrimaryKeyDataType.Numeric;
            }
            else
            {
                pkDataType = PrimaryKeyDataType.String;
            }
            return new KeyValuePair<string, PrimaryKeyDataType>(primaryColumn.ColumnName, pkDataType);
        }

        /// <summary>
        /// Builds an expression of the form "Key IN (v1,v2,...)" over a new DataView of the source
        /// table. Grid edits then go to the source rows themselves. For example, string keys a and
        /// O'b produce "Key IN ('a','O''b')".
        /// </summary>
        private void OnPagingClientByView(int beginIndex, int endIndex, KeyValuePair<string, PrimaryKeyDataType> primaryKeyPair)
        {
            string normalTypeBuildTemplate = "{0}"; // 数值型，如int
            bool isDateTime = false;
            bool isString = false;
            if (primaryKeyPair.Value == PrimaryKeyDataType.String)
            {
                normalTypeBuildTemplate = "'{0}'"; // 字符型
                isString = true;
            }
            else if (primaryKeyPair.Value == PrimaryKeyDataType.DateTime)
            {
                // 日期型
                normalTypeBuildTemplate = "#{0}#";
                isDateTime = true;
            }

            string primaryKeyColumnName = primaryKeyPair.Key;

            DataView dv = new DataView(this.dataSource);
            string rowFilter = "";
            string inExpressionTemplate = primaryKeyColumnName + " IN ({0})";
            // The invariant culture and seven fraction digits spell out the full DateTime value
            // between # marks, whatever the current culture.
            string dateTimeFormat = "yyyy/MM/dd HH:mm:ss.fffffff";
            System.Text.StringBuilder val = new System.Text.StringBuilder();
            for (int i = beginIndex; i < endIndex; i++)
            {
                // Rows are taken by table position, so the page follows the row order of the Rows
                // collection and not any DefaultView sort or filter.
                DataRow sourceRow = this.dataSource.Rows[i];
                // A deleted row throws when its current version is read, so its original key is
                // used instead.
                object value = sourceRow.RowState == DataRowState.Deleted
                    ? sourceRow[primaryKeyColumnName, DataRowVersion.Original]
                    : sourceRow[primaryKeyColumnName];
                if (isDateTime)
                {
                    DateTime dt = (DateTime)value;
                    val.AppendFormat(normalTypeBuildTemplate, dt.ToString(dateTimeFormat, System.Globalization.CultureInfo.InvariantCulture));
                }
                else if (isString)
                {
                    // A single quote is doubled so it stays a literal inside the quoted filter
                    // value.
                    val.AppendFormat(normalTypeBuildTemplate, Convert.ToString(value).Replace("'", "''"));
                }
                else
                {
                    // Numeric keys are written with AppendFormat's default formatting for the
                    // value's type.
                    val.AppendFormat(normalTypeBuildTemplate, value);
                }
                // A comma goes between values but not after the last one, so the list inside
                // IN(...) is comma-separated with no trailing comma.
                if (i != endIndex - 1)
                { val.Append(","); }
            }
            rowFilter = string.Format(inExpressionTemplate, val.ToString());
            // Assigning RowFilter makes the view show only the rows whose key is in the list.
            dv.RowFilter = rowFilter;
            this.targetGrid.DataSource = dv;
        }

        /// <summary>
        /// 设定总页数
        /// </summary>
        private void SetPageCount()
        {
            // Uses ceiling division. For example, 45 records at 20 per page give 45 / 20 = 2.25,
            // which rounds up to 3. Zero or negative record counts give 0 pages.
            if (this.RecordCount > 0)
            {
                //rounding
                this.PageCount = (System.Convert.ToInt32(Math.Ceiling(System.Convert.ToDouble(this.RecordCount) / System.Convert.ToDouble(this.PageSize))));
            }
            else
            {
                this.PageCount = 0;
            }
        }

        /// <summary>
        /// 刷新分页相关文本
        /// </summary>
        public void RefreshText()
        {
            // The clamps run in order. Below 1 becomes 1, then anything above PageCount becomes
            // PageCount. With 0 pages that leaves the index at 0, and the last check restores 1
            // only when records exist.
            if (this.CurrentPageIndex <= 0)
            {
                this.CurrentPageIndex = 1;
            }

            if (this.CurrentPageIndex > this.PageCount)
            {
                this.CurrentPageIndex = this.PageCount;
            }

            if (this.PageCount == 1)
            {
                this.CurrentPageIndex = 1;
            }

            if (this.RecordCount > 0 && this.CurrentPageIndex == 0)
            {
                this.CurrentPageIndex = 1;
            }

            this.lblPageCount.Text = this.PageCount.ToString();
            this.txtCurrentPage.Text = this.CurrentPageIndex.ToString();
            this.lblMaxPage.Text = string.Format(Properties.Resources.Record, this.RecordCount);

            // Previous and First are enabled only past page 1. Next and Last are enabled only
            // before the last page.
            if (this.CurrentPageIndex <= 1)
            {
                this.btnPrev.Enabled = false;
                this.btnFirst.Enabled = false;
            }
            else
            {
                this.btnPrev.Enabled = true;
                this.btnFirst.Enabled = true;
            }

            if (this.CurrentPageIndex >= this.PageCount)
            {
                this.btnLast.Enabled = false;
                this.btnNext.Enabled = false;
            }
            else
            {
                this.btnLast.Enabled = true;
                this.btnNext.Enabled = true;
            }

            // With no records, all four navigation buttons are disabled, whatever the index checks
            // above decided.
            if (this.RecordCount == 0)
            {
                this.btnNext.Enabled = false;
                this.btnLast.Enabled = false;
                this.btnFirst.Enabled = false;
                this.btnPrev.Enabled = false;
            }
        }
        #endregion

        #region 可以在事件中引用的方法
        /// <summary>
        /// 跳到第一页
        /// </summary>
        public void GoFirst()
        {
            this.CurrentPageIndex = 1;
            this.OnPaging();
        }

        /// <summary>
        /// 跳到上一页
        /// </summary>
        public void GoPrev()
        {
            // Stepping below page 1 is allowed here; OnPaging's RefreshText brings it back to 1.
            this.CurrentPageIndex = this.CurrentPageIndex - 1;
            this.OnPaging();
        }

        /// <summary>
        /// 跳到下一页
        /// </summary>
        public void GoNext()
        {
            this.CurrentPageIndex = this.CurrentPageIndex + 1;
            this.OnPaging();
        }

        /// <summary>
        /// 跳到最后一页
        /// </summary>
        public void GoLast()
        {
            // With 0 pages this sets 0; RefreshText keeps it at 0 because there are no records.
            this.CurrentPageIndex = this.PageCount;
            this.OnPaging();
        }

        /// <summary>
        /// 跳到指定页
        /// </summary>
        /// <param name="pageIndex">页码</param>
        public void GoPage(int pageIndex)
        {
            this.CurrentPageIndex = pageIndex;
            this.OnPaging();
        }
        #endregion

        #region 控件事件

        #region 翻页按键
        /// <summary>
        /// 翻到第一页
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件参数</param>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            this.GoFirst();
        }

        /// <summary>
        /// 翻到上一页
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件参数</param>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            this.GoPrev();
        }

        /// <summary>
        /// 翻到下一页
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件参数</param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.GoNext();
        }

        /// <summary>
        /// 翻到最后一页
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件参数</param>
        private void btnLast_Click(object sender, EventArgs e)
        {
            this.GoLast();
        }

        /// <summary>
        /// 翻到指定页
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件参数</param>
        private void btnGo_Click(object sender, EventArgs e)
        {
            if (this.txtCurrentPage.Text != null && this.txtCurrentPage.Text != "")
            {
                // TryParse writes straight into the backing field. When it fails, the field is set
                // to 0 and only the error message follows, with no refresh of the labels.
                if (int.TryParse(this.txtCurrentPage.Text, out this._currentPageIndex))
                {
                    this.GoPage(this._currentPageIndex);
                }
                else
                {
                    MessageUtility.ShowError(Properties.Resources.NumberError);
                }
            }
        }

        /// <summary>
        /// 在页码框中按回车时翻到指定页
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件参数</param>
        private void txtCurrentPage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the page box runs the same parse-and-go path as the Go button. The null
                // arguments are fine because btnGo_Click doesn't read them.
                btnGo_Click(null, null);
            }
        }
        #endregion

        /// <summary>
        /// 系统渲染模式下裁剪工具栏的绘制区域
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件參數</param>
        private void toolStrip_Paint(object sender, PaintEventArgs e)
        {
            // This runs only in System render mode, which the designer sets. It limits this paint
            // pass's clip to the strip minus its bottom 3 pixels.
            if ((sender as ToolStrip).RenderMode == ToolStripRenderMode.System)
            {
                Rectangle r = new Rectangle(0, 0, this.bindingNavigator.Width, this.bindingNavigator.Height - 3);
                e.Graphics.SetClip(r);
            }
        }

        /// <summary>
        /// 重载 CreateHandle,捕获异常
        /// </summary>
        protected override void CreateHandle()
        {
            // An exception from the base call is swallowed. If no handle exists afterwards,
            // RecreateHandle is tried once instead.
            if (this.IsHandleCreated != true)
            {
                try
                {
                    base.CreateHandle();
                }
                catch
                { }
                finally
                {
                    if (this.IsHandleCreated != true) { this.RecreateHandle(); }
                }
            }
        }



        #endregion

        #region 控件属性

        internal void InitDefault()
        {
            // Writes base.BackColor and base.ForeColor directly, skipping the hiding properties
            // below, which would switch CustomTheme off.
            base.BackColor = ControlTheme.Static_Pager_BackColor;
            base.ForeColor = ControlTheme.Static_Pager_ForeColor;
            this.btnPrev.ForeColor = base.ForeColor;
            this.btnFirst.ForeColor = base.ForeColor;
            this.btnLast.ForeColor = base.ForeColor;
            this.btnNext.ForeColor = base.ForeColor;
        }

        private void SetControlTheme()
        {
            // When CustomTheme is off, nothing is changed, so colors assigned explicitly stay as
            // they are.
            if (CustomTheme)
            {
                // At design time the static defaults are used instead of looking up a runtime
                // theme.
                if (this.DesignMode)
                {
                    InitDefault();
                }
                else
                {
                    ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
                    // When no theme is found for hsTheme, the colors stay as they were and
                    // Invalidate is skipped.
                    if (theme == null) return;
                    base.BackColor = theme.Pager_BackColor;
                    base.ForeColor = theme.Pager_ForeColor;
                    this.btnPrev.ForeColor = theme.Pager_ForeColor;
                    this.btnFirst.ForeColor = theme.Pager_ForeColor;
                    this.btnLast.ForeColor = theme.Pager_ForeColor;
                    this.btnNext.ForeColor = theme.Pager_ForeColor;
                }
                this.Invalidate();
            }
        }
        #endregion
        #region IHSSkinBase 成员
        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // An actual color change is also copied to the toolbar and turns CustomTheme off.
                // Setting the color again to the same value keeps the theme on.
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                    bindingNavigator.BackColor = value;
                    // Turning the theme off calls SetControlTheme, which returns at once when
                    // CustomTheme is false.
                    this.CustomTheme = false;
                }
            }
        }

        [DefaultValue(typeof(System.Drawing.Color), "ControlText")]
        public new Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                if (base.ForeColor != value)
                {
                    base.ForeColor = value;
                    // The color also goes to the toolbar, and CustomTheme turns off just as in the
                    // BackColor setter.
                    bindingNavigator.ForeColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [DefaultValue(true)]
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("是否启用系统主题样式")]
        [Browsable(true)]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                // Assigning true reapplies the theme colors right away. Assigning false leaves the
                // current colors in place.
                useCustomTheme = value;
                SetControlTheme();
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            set
            {
                // This property is write-only; each assignment stores the theme and applies it at
                // once if CustomTheme is on.
                hsTheme = value;
                SetControlTheme();
            }
        }


        #endregion

        #region IHSSkipSupport 成员

        bool IHSSkipSupport.IsSkipByUp
        {
            // The pager never asks to be skipped, whether focus moves by Up, Down or Enter.
            get { return false; }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get { return false; }
        }

        bool IHSSkipSupport.IsSkipByEnter
        {
            get { return false; }
        }
        #endregion

        #region PageSizeChanged Events

        private void FirePageSizeChanged()
        {
            int result = 0;
            // A positive number becomes the page size, and the view jumps to page 1. Zero,
            // negative or non-numeric text shows an error and puts focus back in the selector,
            // leaving the size unchanged.
            if (int.TryParse(this.cbPageSize.Text, out result))
            {
                if (result < 1)
                {
                    MessageUtility.ShowError("分页大小必须大于0。");
                    this.cbPageSize.Focus();
                    return;
                }
                this.PageSize = result;
                // GoFirst runs even when the size didn't change, so every accepted selector entry
                // reloads page 1.
                this.GoFirst();
            }
            else
            {
                MessageUtility.ShowError(Properties.Resources.NumberError);
                this.cbPageSize.Focus();
            }
        }

        private void cbPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking an entry from the list applies it at once.
            FirePageSizeChanged();
        }

        private void cbPageSize_CmdKeyDown(object sender, KeyEventArgs e)
        {
            // Tab runs only the validation, not the apply step. The key is marked handled.
            if (e.KeyCode == Keys.Tab)
            {
                cbPageSize_Validated(null, null);
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                // Escape is marked handled and does nothing else.
                e.Handled = true;
                return;
            }
        }

        private void cbPageSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control characters get through. A minus sign or any letter is
            // dropped before it reaches the text.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
                return;
            }
            // Character 13 is Enter, which commits the typed size.
            if (e.KeyChar == 13)
            {
                FirePageSizeChanged();
                e.Handled = true;
                return;
            }
        }

        private void cbPageSize_Validated(object sender, EventArgs e)
        {
            // This only checks the text and shows messages; it never changes PageSize. Text that
            // isn't a number gives no message here.
            if (string.IsNullOrWhiteSpace(this.cbPageSize.Text))
            {
                MessageUtility.ShowError("分页大小不能为空。");
                this.cbPageSize.Focus();
                return;
            }

            int result = 0;
            if (int.TryParse(this.cbPageSize.Text, out result))
            {
                if (result < 1)
                {
                    MessageUtility.ShowError("分页大小必须大于0。");
                    cbPageSize.Focus();
                }
            }
        }
        #endregion

        private void txtCurrentPage_LocationChanged(object sender, EventArgs e)
        {
            // Centers the text box vertically in the control. For example, a control 27 high with
            // a 21-high box gives Top = 3. When the control is shorter than the box, Top is 0.
            if ((this.Height - this.txtCurrentPage.TextBox.Height) < 0)
            {
                this.txtCurrentPage.TextBox.Top = 0;
            }
            else
            {
                this.txtCurrentPage.TextBox.Top = (this.Height - this.txtCurrentPage.TextBox.Height) / 2;
            }
        }



        #region IHSControlBase 成员

        /// <summary>
        /// The members of this interface forward to the control's own Enabled, Height, Width and
        /// IsHandleCreated.
        /// </summary>
        bool IHSControlBase.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        int IHSControlBase.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        bool IHSControlBase.IsHandleCreated
        {
            get { return this.IsHandleCreated; }
        }

        int IHSControlBase.Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }
        #endregion
    }
}
