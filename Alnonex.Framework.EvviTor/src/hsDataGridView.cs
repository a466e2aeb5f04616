/*
 * Extends the WinForms grid with a totals footer, per-column filtering, a column chooser, row
 * numbers, gradient column headers, theme colours and mouse-wheel row selection. When
 * initialization ends, changeParent moves the grid into a new panel, with the footer and a thin
 * spacer docked at the bottom and the grid filling the rest. From then on the re-declared Height
 * and Width act on that panel, and the footer's inner grid owns horizontal scrolling, which is
 * copied back to this grid through its scroll events. A right click on a column header records the
 * column and a screen point, and the chooser and filter dialogs opened from that menu use both.
 * Accepted filters become a NOT ... IN row filter on the bound DataTable, DataView or
 * BindingSource, keyed by one chosen column. Theme colours apply only while CustomTheme is true,
 * and setting any single colour property turns it off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// ISupportInitialize is implemented explicitly, so the EndInit call that a form's designer
    /// code makes after adding the grid to its container is what starts the move into the footer
    /// panel.
    /// </summary>
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxBitmapAttribute(typeof(hsDataGridView), "DataGridView.hsDataGridView.bmp")]
    public class hsDataGridView : DataGridView, ISupportInitialize, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        /// <summary>
        /// Off by default. Row numbers also need RowHeadersVisible, which the constructor turns
        /// off.
        /// </summary>
        private bool enableShowRowNumber = false;

        [Description("获取和设置一个值，该值用于指示hsDataGridView是否显示行号，默认不显示行号。")]
        [DefaultValue(false)]
        public bool EnableShowRowNumber
        {
            get { return enableShowRowNumber; }
            set
            {
                enableShowRowNumber = value;
                // Enabling writes the caption into the top-left header cell. Disabling leaves
                // whatever caption is there and only stops OnRowPostPaint from drawing numbers.
                if (enableShowRowNumber)
                {
                    TopLeftHeaderCell.Value = "行号";
                }
            }
        }

        /// <summary>
        /// Top colour of the vertical gradient that PaintColumnHeader fills header cells with;
        /// HeaderEndColor is the bottom colour. Neither setter repaints, so a change shows on the
        /// next header paint.
        /// </summary>
        private Color headerBeginColor = Color.WhiteSmoke;
        [Category("Data")]
        [Description("获取和设置一个值，该值用于指示hsDataGridView的标题栏的绘制颜色初始值。")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color HeaderBeginColor
        {
            get
            {
                return headerBeginColor;
            }
            set
            {
                headerBeginColor = value;
            }
        }

        private Color headerEndColor = Color.Silver;
        [Description("获取和设置一个值，该值用于指示hsDataGridView的标题栏的绘制颜色结束值。")]
        [Category("Data")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color HeaderEndColor
        {
            get { return headerEndColor; }
            set { headerEndColor = value; }
        }

        /// <summary>
        /// Draws a 1-based row number over the row header after the row itself is painted, e.g.
        /// RowIndex 0 shows "1" and RowIndex 41 shows "42". The number follows the displayed row
        /// index, not any value in the data, so it changes when rows are sorted or filtered.
        /// </summary>
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);

            if (enableShowRowNumber && RowHeadersVisible)
            {
                // The text box spans the row header width minus 4 pixels and the text is
                // right-aligned and vertically centred, which leaves a small gap before the first
                // cell.
                var rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, RowHeadersWidth - 4, e.RowBounds.Height);
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), RowHeadersDefaultCellStyle.Font, rectangle, RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
        }

        /// <summary>
        /// Only column header cells are custom painted: RowIndex -1 marks the header row, and
        /// ColumnIndex -1 is the top-left corner, which is left to the base painting. Handled is
        /// set only after PaintColumnHeader returns, so an exception while painting falls back to
        /// the default header rendering.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex >= 0)
            {
                try
                {
                    PaintColumnHeader(e);
                    e.Handled = true;
                }
                catch
                {
                    base.OnCellPainting(e);
                }
            }
            base.OnCellPainting(e);
        }

        private void dgv_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

        }

        private void PaintColumnHeader(DataGridViewCellPaintingEventArgs e)
        {
            // The rectangle keeps the cell's size but moves up and left by one pixel.
            // DrawRectangle covers width+1 by height+1 pixels, so the outline's right and bottom
            // edges land on the cell's last pixel column and row, while its left and top edges
            // fall on the neighbouring cell's, letting adjacent headers share one line.
            var rectangle = e.CellBounds;
            rectangle.Offset(-1, -1);

            // The gradient brush spans the unshifted cell bounds, from headerBeginColor at the top
            // to headerEndColor at the bottom. Brush and pen are disposed as soon as this one cell
            // is drawn.
            using (Brush headerBackBrush = new LinearGradientBrush(e.CellBounds, headerBeginColor, headerEndColor, LinearGradientMode.Vertical))
            {
                using (Pen pen = new Pen(GridColor))
                {
                    e.Graphics.FillRectangle(headerBackBrush, rectangle);

                    e.Graphics.DrawRectangle(pen, rectangle);
                    // PaintContent draws the header text and any sort glyph over the gradient, so
                    // it has to follow the fill and the outline.
                    e.PaintContent(e.ClipBounds);
                }
            }

            // The filter funnel is drawn last so it sits over the header content. It is skipped
            // unless filtering is enabled and this column has at least one filter.
            PaintColumnHeaderForFilter(e);
        }

        private void PaintColumnHeaderForText(DataGridViewCellPaintingEventArgs e)
        {
            var headerTextSize = e.Graphics.MeasureString((string)e.FormattedValue, e.CellStyle.Font);
            e.Graphics.DrawString((string)e.FormattedValue, e.CellStyle.Font, new SolidBrush(ColumnHeadersDefaultCellStyle.ForeColor), e.CellBounds.X + e.CellBounds.Width / 2 - headerTextSize.Width / 2, e.CellBounds.Y + e.CellBounds.Height / 2 - headerTextSize.Height / 2);
        }

        #region Footer

        /// <summary>
        /// Height in pixels of the spacer panel between the grid and the footer. It is also
        /// subtracted whenever the grid height is derived from the panel height.
        /// </summary>
        int FooterSpace = 2;

        /// <summary>
        /// 聚合（统计）模式，如Sum(汇总)，Average（平均)等等
        /// 默认为汇总
        /// </summary>
        [Category("Footer")]
        [Description("尾部栏的聚合（统计）模式，如Sum(汇总)，Average（平均)等等。默认为汇总")]
        [DefaultValue(AggregateMode.Sum)]
        public AggregateMode FooterAggregateMode
        {
            // The footer properties forward to the footer object that InitFooter creates during
            // construction, so the footer, not this grid, holds their values.
            get { return this.dataGridFooter.AggregateMode; }
            set { this.dataGridFooter.AggregateMode = value; }
        }

        /// <summary>
        /// 聚合统计排除列。填入列名，如果多个columnname使用逗号或者分号分隔。
        /// 对于非数值类型列本身不参与聚合，所以不需要包含在该排除列名串中。
        /// </summary>
        [Category("Footer")]
        [DefaultValue(null)]
        [Description("聚合时候将排除列名串（英文逗号或英文分号分隔）。对于非数值类型列本身不参与聚合，所以不需要包含在该排除列名串中。")]
        public string FooterExcludeAggregateColumns
        {
            get { return this.dataGridFooter.ExcludeAggregateColumns; }
            set
            {
                this.dataGridFooter.ExcludeAggregateColumns = value;
            }
        }

        /// <summary>
        /// Read-only pass-through to the footer's FooterList, hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, object> FooterList
        {
            get
            {
                return dataGridFooter.FooterList;
            }
        }

        /// <summary>
        /// 尾部栏的标题文本。默认根据FooterAggregateMode显示值，如总计，但是你可以根据FooterHeaderText属性重新设置其值
        /// </summary>
        [Description("尾部栏的标题文本。默认根据FooterAggregateMode显示值，如总计，但是你可以根据FooterHeaderText属性重新设置其值")]
        [DefaultValue("总计")]
        [Category("Footer")]
        public string FooterHeaderText
        {
            get { return dataGridFooter.HeaderText; }
            set { dataGridFooter.HeaderText = value; }
        }

        /// <summary>
        /// Backing flag for FooterVisible. It is stored even before the footer and spacer exist,
        /// but visibility and event binding are applied only when both are present.
        /// </summary>
        private bool footerVisible = false;
        [DefaultValue(false)]
        [Description("尾部栏是否可见，默认不可见")]
        [Category("Footer")]
        public bool FooterVisible
        {
            get
            {
                return footerVisible;
            }
            set
            {
                // Showing the footer also binds it to this grid's events, and hiding it unbinds
                // them. Changing the footer's Visible raises its VisibleChanged, whose handler
                // here resizes the grid and switches its scroll bars.
                footerVisible = value;
                if (this.dataGridFooter != null && this.spacePanel != null)
                {
                    this.dataGridFooter.Visible = value;
                    this.spacePanel.Visible = value;
                    dataGridFooter.BindTargetGridEvents(value);
                }
            }
        }


        /// <summary>
        /// panel becomes the grid's new parent in changeParent and takes over the grid's place,
        /// bounds, docking and border; spacePanel is the gap above the footer. Both panels exist
        /// from construction, but panel only holds controls after changeParent has run.
        /// </summary>
        private Panel panel = null;
        private Panel spacePanel = null;
        private hsDataGridViewFooter dataGridFooter;

        /// <summary>
        /// Runs from the constructor, before any footer property can be used. FooterVisible is set
        /// to false before the VisibleChanged handler is attached, so that first assignment cannot
        /// resize the grid. The footer's inner horizontal scroll bar then drives this grid's
        /// horizontal offset and, when it appears or disappears, the footer's height.
        /// </summary>
        private void InitFooter()
        {
            panel = new Panel();
            spacePanel = new Panel();
            dataGridFooter = new hsDataGridViewFooter(this);
            this.FooterVisible = false;

            dataGridFooter.VisibleChanged += new EventHandler(dataGridFooter_VisibleChanged);
            dataGridFooter.innerGrid.HScrollBar.Scroll += new ScrollEventHandler(HScrollBar_Scroll);
            dataGridFooter.innerGrid.HScrollBar.VisibleChanged += new EventHandler(HScrollBar_VisibleChanged);
        }

        /// <summary>
        /// While the footer is visible only the vertical bar can be set here, because horizontal
        /// scrolling uses the footer's inner scroll bar; assigning Both then still gives Vertical.
        /// As a member declared with new, it applies only when reached through an hsDataGridView
        /// reference.
        /// </summary>
        [Browsable(false)]
        public new ScrollBars ScrollBars
        {
            get { return base.ScrollBars; }
            set
            {
                if (FooterVisible)
                {
                    base.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                }
                else
                {
                    base.ScrollBars = value;
                }
            }
        }

        /// <summary>
        /// These expose the base grid's protected scroll bars to other types in this assembly.
        /// </summary>
        internal ScrollBar HScrollBar
        {
            get { return this.HorizontalScrollBar; }
        }

        internal ScrollBar VScrollBar
        {
            get { return this.VerticalScrollBar; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        /// <summary>
        /// The call made inside InitializeComponent comes before the grid has a parent, so
        /// changeParent returns at once. A later call made after the grid has been added to a
        /// container, as a form's designer code does, performs the move into the panel.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            changeParent();
        }

        /// <summary>
        /// 刷新尾部栏文本
        /// </summary>
        public void RefreshFooterText()
        {
            // Skipped while the footer is hidden, so the totals are recomputed only when they can
            // be seen.
            if (this.FooterVisible)
            {
                dataGridFooter.RefreshText();
            }
        }

        /// <summary>
        /// 设置指定列的聚合（统计）模式，如Sum(汇总)，Average（平均)等等。
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="aggregateMode"></param>
        public void SetColumnAggregateMode(string columnName, AggregateMode aggregateMode)
        {
            // Forwards to the footer, which keeps the mode for each column. This method does not
            // refresh the footer text itself, so call RefreshFooterText afterwards if the totals
            // are already shown.
            this.dataGridFooter.SetColumnAggregateMode(columnName, aggregateMode);
        }

        /// <summary>
        /// 设置指定列不进行聚合（统计）
        /// </summary>
        /// <param name="columnName"></param>
        public void SetColumnAggregateModeAsNone(string columnName)
        {
            this.dataGridFooter.SetColumnAggregateMode(columnName, AggregateMode.None);
        }

        /// <summary>
        /// Moves the grid into panel so the footer can sit below it. It runs at most once per
        /// instance because of isChangedParent, and never in the designer or while the grid has no
        /// parent. panel first copies the grid's bounds, colour, docking, anchoring, spacing and
        /// border. The grid is then reset to zero margin, padding and offset, no border, and Fill
        /// docking. In a TableLayoutPanel, panel takes the grid's cell and spans; in any other
        /// container it is simply added. The footer and the spacer dock to the bottom of panel.
        /// </summary>
        private void changeParent()
        {
            if (this.DesignMode || this.Parent == null || isChangedParent)
                return;
            //设置dataGridFooter
            dataGridFooter.BackColor = this.DefaultCellStyle.BackColor;
            // Together with the back colour copied from the cell style just above, these footer
            // colours are set only here. SetControlTheme does not update them later.
            dataGridFooter.ForeColor = Color.Transparent;//透明
            dataGridFooter.RightToLeft = this.RightToLeft;
            //设置panel
            panel.Bounds = this.Bounds;
            // panel inherits the grid's background colour, so any strip not covered by the grid,
            // spacer or footer looks like the grid's own background.
            panel.BackColor = this.BackgroundColor;
            panel.Dock = this.Dock;
            panel.Anchor = this.Anchor;

            // Padding, margin and position move to the panel and the grid's own values are zeroed
            // below, so the pair occupies exactly the space the grid alone had.
            panel.Padding = this.Padding;
            panel.Margin = this.Margin;
            panel.Top = this.Top;
            panel.Left = this.Left;
            panel.BorderStyle = this.BorderStyle;

            //设置this
            this.Margin = new Padding(0);
            this.Padding = new Padding(0);
            this.Top = 0;
            this.Left = 0;
            //设置DockStyle
            dataGridFooter.Dock = DockStyle.Bottom;
            this.Dock = DockStyle.Fill;
            // A TableLayoutPanel places children by cell, so the cell position and both spans are
            // read while the grid is still in the table and then reapplied to panel. Once the grid
            // is removed they can no longer be read.
            if (this.Parent is TableLayoutPanel)
            {
                TableLayoutPanel tlp = this.Parent as TableLayoutPanel;
                //将this替换为panel
                TableLayoutPanelCellPosition poss = tlp.GetCellPosition(this);

                int rowSpan = tlp.GetRowSpan(this);
                int colSpan = tlp.GetColumnSpan(this);
                tlp.Controls.Remove(this);

                tlp.Controls.Add(panel, poss.Column, poss.Row);
                tlp.SetRowSpan(panel, rowSpan);
                tlp.SetColumnSpan(panel, colSpan);
            }
            else
            {
                Control p = this.Parent;
                p.Controls.Remove(this);
                p.Controls.Add(panel);
            }

            // The border now belongs to panel, so the grid drops its own and only one frame is
            // drawn. BringToFront puts panel above its sibling controls in the container.
            this.BorderStyle = BorderStyle.None;
            panel.BringToFront();

            // A fresh spacer replaces the one made in InitFooter. It takes panel's background
            // colour and FooterSpace as its height.
            spacePanel = new Panel();
            spacePanel.Padding = new Padding(0);
            spacePanel.Margin = new Padding(0);
            spacePanel.BackColor = panel.BackColor;

            //设置高度
            spacePanel.Height = this.FooterSpace;

            //设置spacePanel的dock为bottom
            spacePanel.Dock = DockStyle.Bottom;

            //往panel里面添加spacePanel
            panel.Controls.Add(dataGridFooter);
            // The grid is added to panel after the footer and spacer. isChangedParent is set only
            // once all three are in place, and only then is the footer asked to update its
            // horizontal scroll bar.
            panel.Controls.Add(spacePanel);
            panel.Controls.Add(this);

            isChangedParent = true;
            dataGridFooter.ChangeVisibilityHScrollBar();
        }

        /// <summary>
        /// Keeps the grid height in step with the footer. A hidden footer gives the grid the whole
        /// panel height and both scroll bars. A visible footer leaves the panel height minus the
        /// footer height minus FooterSpace, e.g. 300 - 40 - 2 = 258, and only the vertical bar.
        /// base.Height sizes the grid itself, not the panel that the re-declared Height property
        /// would resize.
        /// </summary>
        private void dataGridFooter_VisibleChanged(object sender, EventArgs e)
        {
            if (!dataGridFooter.Visible)
            {
                this.ScrollBars = ScrollBars.Both;
                base.Height = this.panel.Height;
            }
            else
            {
                base.Height = this.panel.Height - dataGridFooter.Height - this.FooterSpace;
                this.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            }
        }

        /// <summary>
        /// Copies the footer inner grid's horizontal offset onto this grid, so the columns scroll
        /// together with the footer's bar. While the footer shows, this grid has no horizontal bar
        /// of its own.
        /// </summary>
        private void HScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            this.HorizontalScrollingOffset = dataGridFooter.innerGrid.HorizontalScrollingOffset;
        }

        private void HScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            RefreshPanelSubControlsHeight();
        }

        /// <summary>
        /// The footer height is its InitHeight plus the inner scroll bar's height when that bar is
        /// visible, e.g. 22 + 17 = 39, and otherwise just InitHeight. The grid is resized only when
        /// the footer height actually changes, to the panel height minus the footer height minus
        /// FooterSpace. Nothing happens while the footer is hidden or the parent is not visible.
        /// </summary>
        private void RefreshPanelSubControlsHeight()
        {
            if (this.FooterVisible && this.Parent != null && this.Parent.Visible)
            {
                int height;
                if (dataGridFooter.innerGrid.HScrollBar.Visible)
                {
                    height = dataGridFooter.InitHeight + dataGridFooter.innerGrid.HScrollBar.Height;
                }
                else
                {
                    height = dataGridFooter.InitHeight;
                }
                if (dataGridFooter.Height != height)
                {
                    dataGridFooter.Height = height;
                    base.Height = this.panel.Height - dataGridFooter.Height - this.FooterSpace;
                }
            }
        }
        #endregion

        #region 扩展Height和Width属性


        /// <summary>
        /// Before the move (in the designer or with no parent yet) the grid itself is resized.
        /// Otherwise the panel is resized and RefreshPanelSubControlsHeight derives the grid height
        /// from it again. Width needs no follow-up, because the grid fills the panel and the footer
        /// stretches along its bottom.
        /// </summary>
        private void SetPanelHeight(int setHeight)
        {
            if (this.DesignMode || this.Parent == null)
            {
                base.Height = setHeight;
            }
            else
            {
                panel.Height = setHeight;
                RefreshPanelSubControlsHeight();
            }
        }

        /// <summary>
        /// Mirrors SetPanelHeight: once the grid has a parent, the reported height is the panel's,
        /// which includes the footer and the spacer.
        /// </summary>
        private int GetPanelHeight()
        {
            if (this.DesignMode || this.Parent == null)
            {
                return base.Height;
            }
            else
            {
                return panel.Height;
            }
        }

        private void SetPanelWidth(int setWidth)
        {
            if (this.DesignMode || this.Parent == null)
            {
                base.Width = setWidth;
            }
            else
            {
                panel.Width = setWidth;
            }
        }

        private int GetPanelWidth()
        {
            if (this.DesignMode || this.Parent == null)
            {
                return base.Width;
            }
            else
            {
                return panel.Width;
            }
        }
        #endregion

        #region Chooser

        /// <summary>
        /// Created on first use and reused while its window still has a handle and is not disposed.
        /// </summary>
        ColumnChooserForm columnChooser = null;
        private bool enableColumnChooser = false;

        /// <summary>
        /// 启用或禁用列选择器，它可以使你显示或隐藏列。
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("启用或禁用列选择器，它可以使你显示或隐藏列。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool EnableColumnChooser
        {
            get
            {
                return enableColumnChooser;
            }
            set
            {
                // The menu item is synced on every assignment, even when the value does not
                // change.
                if (value != enableColumnChooser)
                {
                    enableColumnChooser = value;

                }
                menuItemColumnChooser.Visible = enableColumnChooser;
            }
        }

        private void InitChooser()
        {
            menuItemColumnChooser.Click += menuItemColumnChooser_Click;
        }

        /// <summary>
        /// Opens the chooser at the point recorded by the last header right-click, just below that
        /// header. The fallback point is used only when no right-click has recorded one yet.
        /// </summary>
        void menuItemColumnChooser_Click(object sender, EventArgs e)
        {
            //显示列选择器
            if (columnSettingsWinScreenPoint == Point.Empty)
            {
                columnSettingsWinScreenPoint = this.PointToScreen(new Point(menuColHeader.Left, menuColHeader.Right));
            }
            ShowColumnChooser(columnSettingsWinScreenPoint);
        }

        private void ShowColumnChooser(Point screenLocation)
        {
            if (!EnableColumnChooser)
            {
                return;
            }
            // The previous chooser is reused only if its handle exists and it is not disposed.
            // Otherwise a new form is made with manual positioning, and it is placed at
            // screenLocation. ShowDialog blocks until the chooser closes.
            if (columnChooser == null || !columnChooser.IsHandleCreated || columnChooser.IsDisposed)
            {
                columnChooser = null;
                columnChooser = new ColumnChooserForm(this)
                {
                    StartPosition = FormStartPosition.Manual
                };
            }
            columnChooser.Location = screenLocation;
            columnChooser.ShowDialog(this);
        }
        #endregion

        #region Filters


        /// <summary>
        /// Off by default. When it is on, the header menu offers filter items only for data-bound
        /// columns whose data source passes IsSupportFilter.
        /// </summary>
        private bool enableColumnFilter = false;

        /// <summary>
        /// 启用或禁用列过滤器。
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("启用或禁用列过滤器。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool EnableColumnFilter
        {
            get
            {
                return enableColumnFilter;
            }
            set
            {
                if (value != enableColumnFilter)
                {
                    enableColumnFilter = value;

                }
                // Both filter items follow the flag here, but each header right-click recomputes
                // their visibility for the clicked column.
                menuItemColumnFilter.Visible = enableColumnFilter;
                menuItemClearColumnFilter.Visible = enableColumnFilter;
            }
        }

        /// <summary>
        /// Filter Indicator Normal Color.
        /// </summary>
        [Browsable(false)]
        [Category("列过滤器")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("过滤器的指示器的正常情况下的线条颜色")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Color FilterIndicatorNormalColor
        {
            get
            {
                return filterIndicatorNormalColor;
            }
            set
            {
                // Transparent is ignored so the funnel cannot become invisible. Any other colour
                // is stored and becomes the pen colour in PaintColumnHeaderForFilter.
                if (Color.Transparent == value)
                {
                    return;
                }
                filterIndicatorNormalColor = value;
            }
        }
        private Color filterIndicatorNormalColor = Color.Black;

        /// <summary>
        /// Filter Indicator Highlight Color.
        /// </summary>
        [Browsable(false)]
        [Category("列过滤器")]
        [DefaultValue(typeof(Color), "Orange")]
        [Description("过滤器的指示器的鼠标经过高亮的时候的线条颜色")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        Color FilterIndicatorHighlightColor
        {
            get
            {
                return filterIndicatorHighlightColor;
            }
            set
            {
                if (Color.Transparent == value)
                {
                    return;
                }
                filterIndicatorHighlightColor = value;
            }
        }
        private Color filterIndicatorHighlightColor = Color.Orange;
        /// <summary>
        /// 过滤器的显示模式类型，也即是我们常说的过滤器的显示方式
        /// ，默认过滤器的显示模式包含基本和高级可却换的显示模式（两个模式都显示，基本或者高级模式下通过点击类似下拉框方式切换）
        /// 也还有只显示基本模式，或者高级模式
        /// </summary>
        [Category("列过滤器")]
        [Description("过滤器的显示模式,默认过滤器的显示模式包含基本和高级可却换的显示模式")]
        [DefaultValue(FilterDisplayMode.Default)]
        public FilterDisplayMode FilterDisplayMode
        {
            // Only stored here. It is handed to ColumnFilterForm each time the filter dialog
            // opens, so a change affects the next dialog.
            get { return this.filterDisplayMode; }
            set { this.filterDisplayMode = value; }
        }
        private FilterDisplayMode filterDisplayMode = FilterDisplayMode.Default;

        /// <summary>
        /// A linear search by name that returns the property's position, or -1 for a null
        /// collection or an unknown name. Example: with properties Id, Name, Amount and
        /// propertyName "Amount", the loop ends at i = 2; with "Price" it stops at i = 3, which
        /// equals Count, so -1 is returned.
        /// </summary>
        private int GetPropertyIndex(System.ComponentModel.PropertyDescriptorCollection propCollection, String propertyName)
        {
            if (propCollection == null)
                return -1;

            int i = 0;
            while (i < propCollection.Count && propCollection[i].Name != propertyName)
                i++;

            if (i == propCollection.Count)
                return -1;

            return i;
        }

        /// <summary>
        /// Applies the expression to whichever filterable object the grid is bound to: a DataTable
        /// through its DefaultView, a DataView directly, or a BindingSource or other
        /// IBindingListView through Filter. An empty string removes the filtering. An exception
        /// from an invalid expression reaches the caller, which reports it.
        /// </summary>
        private void SetDataSourceRowFilter(string rowFilter)
        {
            try
            {
                if (this.DataSource != null)
                {
                    if (this.DataSource is DataTable)
                    {
                        (this.DataSource as DataTable).DefaultView.RowFilter = rowFilter;
                    }
                    else if (this.DataSource is DataView)
                    {
                        (this.DataSource as DataView).RowFilter = rowFilter;
                    }
                    else if (this.DataSource is BindingSource)
                    {
                        (this.DataSource as BindingSource).Filter = rowFilter;
                    }
                    else if (this.DataSource is IBindingListView)
                    {
                        (this.DataSource as IBindingListView).Filter = rowFilter;
                    }
                    else
                    {
                        var list = this.DataSource as IList;
                        if (list != null)
                        {
                            //不支持过滤
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// True only for a DataTable or DataView, either bound directly or behind a BindingSource.
        /// GetDataView accepts the same sources, so the two must stay in step. A BindingSource over
        /// anything else, or a plain list, hides the filter menu items.
        /// </summary>
        [Browsable(false)]
        private bool IsSupportFilter
        {
            get
            {
                if (this.DataSource != null)
                {
                    if (this.DataSource is DataTable || this.DataSource is DataView)
                    {
                        return true;
                    }
                    else
                    {
                        var bs = this.DataSource as BindingSource;
                        if (bs != null)
                        {
                            if (bs.DataSource is DataTable || bs.DataSource is DataView)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Decides how key values are written into the row filter: numbers bare, strings in single
        /// quotes, and dates between # signs.
        /// </summary>
        internal enum FilterColumnType
        {
            Numeric, String, DateTime
        }

        /// <summary>
        /// Picks the key column used to exclude rows in the row filter, scanning bound columns in
        /// collection order. The first numeric column wins. Failing that, the first column that is
        /// neither numeric nor DateTime is used, typed String. DateTime columns only record their
        /// name, so if every bound column is DateTime the last one is used. E.g. Date (DateTime),
        /// Name (string), Amount (decimal) gives ("Name", String), because Name ends the scan
        /// before Amount is reached. With no bound columns the name is empty.
        /// </summary>
        private KeyValuePair<string, FilterColumnType> GetFilterColumnPair()
        {
            string columnPropName = "";
            FilterColumnType ct = FilterColumnType.DateTime;

            foreach (DataGridViewColumn col in this.Columns)
            {
                if (!string.IsNullOrWhiteSpace(col.DataPropertyName) && col.IsDataBound)
                {
                    if (col.ValueType == typeof(double) || col.ValueType == typeof(double?) || col.ValueType == typeof(float) || col.ValueType == typeof(float?) || col.ValueType == typeof(decimal?) || col.ValueType == typeof(decimal) || col.ValueType == typeof(int?) || col.ValueType == typeof(int) || col.ValueType == typeof(long?) || col.ValueType == typeof(long) || col.ValueType == typeof(short) || col.ValueType == typeof(short?))
                    {
                        //数值型
                        columnPropName = col.DataPropertyName;
                        ct = FilterColumnType.Numeric;
                        break;
                    }
                    else if (!(col.ValueType == typeof(DateTime) || col.ValueType == typeof(DateTime?)))
                    {
                        //非时间类型
                        columnPropName = col.DataPropertyName;
                        ct = FilterColumnType.String;
                        break;
                    }
                    else
                    {
                        columnPropName = col.DataPropertyName;
                    }
                }
            }

            return new KeyValuePair<string, FilterColumnType>(columnPropName, ct);
        }

        /// <summary>
        /// Returns the view whose Table FilterDataRowsOnDataSource scans: a DataTable's
        /// DefaultView, the DataView itself, or the same for a BindingSource's DataSource. It
        /// returns null for anything else.
        /// </summary>
        internal DataView GetDataView()
        {
            if (this.DataSource is DataTable)
            {
                return (this.DataSource as DataTable).DefaultView;
            }
            else if (this.DataSource is DataView)
            {
                return this.DataSource as DataView;
            }
            else if (this.DataSource is BindingSource)
            {
                var ds = (this.DataSource as BindingSource).DataSource;
                if (ds != null)
                {
                    if (ds is DataTable)
                    {
                        return (ds as DataTable).DefaultView;
                    }
                    else if (ds is DataView)
                    {
                        return ds as DataView;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// 基于数源过滤数据行
        /// </summary>
        private void FilterDataRowsOnDataSource()
        {
            // Rebuilds the whole row filter from every filter column at once. All rows of the
            // underlying table are tested, including rows the current filter hides, so clearing or
            // loosening a filter brings rows back. A row is excluded when any filter of any filter
            // column rejects it. The key values of the excluded rows become a NOT (key IN (...))
            // expression. Filter columns whose DataPropertyName is not a property of the bound
            // list are ignored.
            if (!IsSupportFilter)
            {
                return;
            }
            var filterColumnPair = GetFilterColumnPair();

            if (this.DataSource == null)
            {
                return;
            }

            // The currency manager supplies the property descriptors of the bound list. They map
            // each filter column's DataPropertyName to an index and give the key column's name.
            var manager = (CurrencyManager)this.BindingContext[DataSource, DataMember];
            if (manager == null || (this.filterColumns.Count == 0))
            {
                return;
            }

            var pdc = manager.GetItemProperties();

            // indexes[k] pairs with filterColumns[k]. A value of -1 marks a column without a
            // matching property, which the row test below skips.
            var indexes = new int[filterColumns.Count];

            int i = 0;
            int index;
            foreach (DataGridViewFilterColumn filterColumn in filterColumns)
            {
                index = this.GetPropertyIndex(pdc, filterColumn.Column.DataPropertyName);
                indexes[i++] = index;
            }

            var hiddenIdValues = new List<object>();
            var data = GetDataView();
            if (data == null)
            {
                return;
            }

            for (int j = 0; j < data.Table.Rows.Count; j++)
            {
                DataRow gridRow = data.Table.Rows[j];
                // A deleted row's current values cannot be read, so such rows are left out of the
                // scan.
                if (gridRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                bool isValidated = false;
                // The loop stops at the first column that rejects the row; isValidated true here
                // means the row is to be hidden.
                for (int k = 0; !isValidated && k < indexes.Length; k++)
                {
                    int pInd = indexes[k];
                    if (pInd != -1 && IsRowSkipped(gridRow, pdc[pInd], filterColumns[k].Filters))
                    {
                        isValidated = true;
                    }
                }
                if (isValidated)
                {
                    // Only the key value is kept, so every row that shares this value is excluded
                    // as well, including rows that no filter rejected.
                    hiddenIdValues.Add(gridRow[pdc[filterColumnPair.Key].Name]);
                }
            }

            string rowFilter = "";
            // If nothing is excluded, rowFilter stays empty and lifts any earlier filter. Example
            // with a Numeric key Id and excluded keys 3 and 7: NOT (Id IN ( 3,7 )). A String key
            // Name with the value O'Brien gives NOT (Name IN ( 'O''Brien' )), with the single
            // quote doubled.
            if (hiddenIdValues.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("NOT (").Append(filterColumnPair.Key).Append(" IN ( ");

                for (int j = 0; j < hiddenIdValues.Count; j++)
                {
                    if (filterColumnPair.Value == FilterColumnType.Numeric)
                    {
                        sb.Append(hiddenIdValues[j]);
                    }
                    else if (filterColumnPair.Value == FilterColumnType.String)
                    {
                        sb.Append("'").Append(Convert.ToString(hiddenIdValues[j]).Replace("'", "''")).Append("'");
                    }
                    else
                    {
                        // DateTime keys are wrapped in # delimiters, the DataColumn expression
                        // date literal. The date text uses an invariant format.
                        sb.Append("#").Append(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-ddTHH:mm:ss.fffffff}", hiddenIdValues[j])).Append("#");
                    }
                    if (j != hiddenIdValues.Count - 1)
                    {
                        sb.Append(",");
                    }
                }
                sb.Append(" ))");

                rowFilter = sb.ToString();
            }

            // If the data source rejects the expression, its message is shown in a message box and
            // the method goes on to repaint.
            try
            {
                SetDataSourceRowFilter(rowFilter);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Refresh repaints at once, so the header funnels match the new filter state.
            this.Invalidate();
            this.Refresh();
        }

        /// <summary>
        /// 基于数据行过滤数据行
        /// </summary>
        private void FilterDataRows()
        {
            var tempCurrentCell = this.CurrentCell;

            int currentRowIndex = (this.CurrentCell != null) ? this.CurrentCell.RowIndex : -1;
            this.CurrentCell = null;

            foreach (DataGridViewRow gridRow in this.Rows)
            {
                bool filterRow = false;
                for (int i = 0; !filterRow && i < this.filterColumns.Count; i++)
                {
                    if (IsRowSkipped(gridRow, filterColumns[i]))
                    {
                        filterRow = true;
                    }
                }
                gridRow.Visible = !filterRow;
            }

            if (currentRowIndex != -1 && this.Rows[currentRowIndex].Visible)
            {
                this.CurrentCell = tempCurrentCell;
            }

            if (FooterVisible)
            {
                RefreshFooterText();
            }
        }

        /// <summary>
        /// 并行方式过滤数据行
        /// </summary>
        private void FilterDataRowsOnParallel()
        {
            if (this.Rows.Count == 0)
            {
                return;
            }
            int rowsTaskCount = 300;

            int taskCount = this.Rows.Count / rowsTaskCount;
            int reserveTaskCount = this.Rows.Count % rowsTaskCount;
            bool isReserveTaskCount = reserveTaskCount != 0;
            taskCount = isReserveTaskCount ? taskCount + 1 : taskCount;

            var tasks = new Task<List<KeyValuePair<int, bool>>>[taskCount];

            for (int i = 0; i < taskCount; i++)
            {
                int iBegin, iEnd;

                if (i == (taskCount - 1))
                {
                    iBegin = i * rowsTaskCount;
                    iEnd = isReserveTaskCount ? (iBegin + reserveTaskCount) : (i + 1) * rowsTaskCount;
                }
                else
                {
                    iBegin = i * rowsTaskCount;
                    iEnd = (i + 1) * rowsTaskCount;
                }
                tasks[i] = new Task<List<KeyValuePair<int, bool>>>(state =>
                {
                    var param = (KeyValuePair<int, int>)state;

                    int colsCount = filterColumns.Count;
                    List<KeyValuePair<int, bool>> result = new List<KeyValuePair<int, bool>>(param.Value - param.Key);
                    DataGridViewRow gridRow = null;
                    for (int j = param.Key; j < param.Value; j++)
                    {
                        gridRow = this.Rows[j];
                        bool filterRow = false;
                        for (int k = 0; !filterRow && k < colsCount; k++)
                        {
                            if (IsRowSkipped(gridRow, filterColumns[k]))
                            {
                                filterRow = true;
                            }
                        }
                        result.Add(new KeyValuePair<int, bool>(gridRow.Index, !filterRow));
                    }
                    return result;
                }, new KeyValuePair<int, int>(iBegin, iEnd));

                tasks[i].Start();
            }

            Task.WaitAll(tasks);

            var tempCurrentCell = this.CurrentCell;

            int currentRowIndex = (this.CurrentCell != null) ? this.CurrentCell.RowIndex : -1;
            this.CurrentCell = null;

            foreach (Task<List<KeyValuePair<int, bool>>> task in tasks)
            {
                DataGridViewRow gridRow = null;
                foreach (KeyValuePair<int, bool> kv in task.Result)
                {
                    gridRow = this.Rows[kv.Key];
                    if (gridRow.Visible != kv.Value)
                    {
                        gridRow.Visible = kv.Value;
                    }
                }
            }

            if (currentRowIndex != -1 && this.Rows[currentRowIndex].Visible)
            {
                this.CurrentCell = tempCurrentCell;
            }

            if (FooterVisible)
            {
                RefreshFooterText();
            }

        }

        private void InitFilters()
        {
            // filterColumns is created here, before any header paint or DataSource assignment
            // reads it. The two filter menu items are wired to open and clear the filters of the
            // right-clicked column.
            filterColumns = new List<DataGridViewFilterColumn>();
            menuItemColumnFilter.Click += new EventHandler(menuItemColumnFilter_Click);
            menuItemClearColumnFilter.Click += new EventHandler(menuItemClearColumnFilter_Click);
        }

        private bool IsRowSkipped(DataGridViewRow gridRow, DataGridViewFilterColumn filterColumn)
        {
            var value = gridRow.Cells[filterColumn.Column.Name].Value;
            var formatedValue = gridRow.Cells[filterColumn.Column.Name].FormattedValue;

            foreach (IFilterBase filter in filterColumn.Filters)
            {
                if (filter is IFilterGroup)
                {
                    if (!filter.Evaluate(formatedValue))
                    {
                        return true;
                    }
                }
                else
                {
                    if (!filter.Evaluate(value))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Tests one data row against one column's filters, reading the row field named after the
        /// property. Every filter must accept the value, and the first rejection returns true,
        /// meaning the row is skipped. An empty filter list never skips a row.
        /// </summary>
        private bool IsRowSkipped(DataRow gridRow, PropertyDescriptor pi, List<IFilterBase> filters)
        {
            var value = gridRow[pi.Name];
            foreach (IFilterBase filter in filters)
            {
                if (!filter.Evaluate(value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears only the right-clicked column's filters and then rebuilds the row filter from the
        /// remaining columns. The entry stays in filterColumns with an empty list, which both the
        /// funnel painting and the re-filter treat as no filter. If the column has no entry, or its
        /// list is already empty, nothing is re-filtered.
        /// </summary>
        private void menuItemClearColumnFilter_Click(object sender, EventArgs e)
        {
            if (!EnableColumnFilter)
                return;

            if (this.Columns.Count < columnIndexOnClickRightMouse)
                return;

            string columnName = this.Columns[columnIndexOnClickRightMouse].Name;
            DataGridViewFilterColumn datagridViewfilterColumn = this.filterColumns.Find(col => col.Column.Name == columnName);

            if (datagridViewfilterColumn != null)
            {
                if (datagridViewfilterColumn.Filters.Count == 0)
                {
                    return;
                }
                datagridViewfilterColumn.Filters.Clear();
                FilterDataRowsOnDataSource();
            }
        }

        /// <summary>
        /// Uses the same placement as the chooser: the dialog opens at the point under the
        /// right-clicked header.
        /// </summary>
        private void menuItemColumnFilter_Click(object sender, EventArgs e)
        {
            if (columnSettingsWinScreenPoint == Point.Empty)
            {
                columnSettingsWinScreenPoint = this.PointToScreen(new Point(menuColHeader.Left, menuColHeader.Right));
            }
            ShowColumnFilter(columnSettingsWinScreenPoint);
        }

        /// <summary>
        /// Draws the funnel only for a column that has an entry in filterColumns with at least one
        /// filter. Its left edge is 23 pixels in from the cell's right side. Its top is 4 pixels
        /// above the vertical centre, which centres the 8-pixel-high shape. E.g. a header at X=100
        /// with width 80, Y=0 and height 20 puts the funnel at left 157, top 6.
        /// </summary>
        private void PaintColumnHeaderForFilter(DataGridViewCellPaintingEventArgs e)
        {
            if (!EnableColumnFilter)
                return;

            string columnName = this.Columns[e.ColumnIndex].Name;
            // Entries are matched to columns by Name rather than by index, so reordering the
            // columns keeps each filter on its own column.
            DataGridViewFilterColumn datagridViewfilterColumn = this.filterColumns.Find(col => col.Column.Name == columnName);

            if (datagridViewfilterColumn == null)
                return;

            if (datagridViewfilterColumn.Filters.Count == 0)
            {
                return;
            }

            var pen = new Pen(this.FilterIndicatorNormalColor, 1);
            int left = e.CellBounds.X + e.CellBounds.Width - 23;
            int top = e.CellBounds.Y + (e.CellBounds.Height / 2) - 4;
            PaintFilterIndicator(e.Graphics, pen, left, top);
        }

        /// <summary>
        /// Six 1-pixel lines form a funnel 9 pixels wide and 8 high. A top edge runs from left to
        /// left+8, two slopes lead down to a neck at left+3 and left+5 three pixels lower, two
        /// vertical sides run down to top+7, and a bottom line closes the stem.
        /// </summary>
        private void PaintFilterIndicator(Graphics g, Pen pen, int left, int top)
        {
            g.DrawLine(pen, left, top, left + 8, top);
            g.DrawLine(pen, left, top, left + 3, top + 3);
            g.DrawLine(pen, left + 8, top, left + 5, top + 3);
            g.DrawLine(pen, left + 3, top + 3, left + 3, top + 7);
            g.DrawLine(pen, left + 5, top + 3, left + 5, top + 7);
            g.DrawLine(pen, left + 3, top + 7, left + 5, top + 7);
        }

        /// <summary>
        /// Screen point just under the last right-clicked header, set by the header click handler
        /// and shared by the chooser and filter dialogs. It stays Point.Empty until the first
        /// right-click.
        /// </summary>
        private Point columnSettingsWinScreenPoint = Point.Empty;

        /// <summary>
        /// Finds or creates the filter entry for the right-clicked column, matched by Name, and
        /// opens the modal filter editor on it at screenLocation. A new entry is added to
        /// filterColumns before the dialog opens, so it stays even if the dialog is cancelled.
        /// </summary>
        private void ShowColumnFilter(Point screenLocation)
        {
            if (!EnableColumnFilter)
            {
                return;
            }
            if (this.Columns.Count < columnIndexOnClickRightMouse)
                return;

            string columnName = this.Columns[columnIndexOnClickRightMouse].Name;
            DataGridViewFilterColumn datagridViewfilterColumn = this.filterColumns.Find(col => col.Column.Name == columnName);

            if (datagridViewfilterColumn == null)
            {
                datagridViewfilterColumn = new DataGridViewFilterColumn(this.Columns[columnIndexOnClickRightMouse]);
                filterColumns.Add(datagridViewfilterColumn);
            }
            DialogResult res = new ColumnFilterForm(datagridViewfilterColumn, this.FilterDisplayMode){ StartPosition = FormStartPosition.Manual, Location = screenLocation }.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                // Re-filtering also runs when all filters were removed, so the RowFilter is
                // rebuilt from the remaining columns.
                FilterDataRowsOnDataSource();
            }
        }
        #endregion

        #region KeyAndMouseEvent

        //--属性--

        #region HSButton
        hsContextMenuStrip menuColHeader;
        /// <summary>
        /// The header context menu and its three items are created in InitializeComponent. Their
        /// click handlers are attached in InitChooser and InitFilters.
        /// </summary>
        hsToolStripMenuItem menuItemClearColumnFilter, menuItemColumnChooser, menuItemColumnFilter;
        #endregion

        /// <summary>
        /// Turned on by the constructor. WndProc moves the selection on wheel messages only while
        /// this is true and MultiSelect is false.
        /// </summary>
        private bool enableChangeSelectedRowOnScroll;
        /// <summary>
        /// 是否启用改变选中行，在滚动鼠标时候
        /// </summary>
        [DefaultValue(true)]
        [Description("是否启用改变选中行，在滚动鼠标时候")]
        [Category("Behavior")]
        public bool EnableChangeSelectedRowOnScroll
        {
            get { return enableChangeSelectedRowOnScroll; }
            set { enableChangeSelectedRowOnScroll = value; }
        }


        /// <summary>
        /// 控件高度
        /// </summary>
        public new int Height
        {
            // Hides the base Height, so only code that holds an hsDataGridView reference reaches
            // the panel. Layout done through a Control reference still sizes the grid itself.
            get { return GetPanelHeight(); }
            set { SetPanelHeight(value); }
        }

        /// <summary>
        /// Theme chosen through HSTheme. ControlTheme.GetDefaultTheme turns it into colours each
        /// time SetControlTheme runs with CustomTheme on.
        /// </summary>
        private HSControl_THEME hsTheme;

        /// <summary>
        /// 主题类型
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public HSControl_THEME HSTheme
        {
            // Write-only. Setting it applies the theme at once, but only while CustomTheme is
            // true.
            set
            {
                this.hsTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// 控件宽度
        /// </summary>
        public new int Width
        {
            // Reads and writes the panel's width once the grid has been moved into it, and the
            // grid's own width before that.
            get { return GetPanelWidth(); }
            set { SetPanelWidth(value); }
        }

        //--方法--
        private bool isChangedParent = false;

        /// <summary>
        /// Right-clicks on column headers are caught through the grid's own ColumnHeaderMouseClick
        /// event.
        /// </summary>
        private void InitKeyAndMouseEvent()
        {
            ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(hsDataGridView_ColumnHeaderMouseClick);
        }

        /// <summary>
        /// Index of the column last right-clicked, -1 until then. The menu actions read it after
        /// the menu has closed.
        /// </summary>
        private int columnIndexOnClickRightMouse = -1;

        private void hsDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right click on a real column header opens the menu. The filter items show
            // only when filtering is on, the column is data bound and the source supports
            // filtering; the chooser item follows EnableColumnChooser. With no visible item the
            // menu is not shown, and the stored column and point keep their earlier values.
            if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0)
            {

                menuItemClearColumnFilter.Visible = EnableColumnFilter && this.Columns[e.ColumnIndex].IsDataBound && IsSupportFilter;
                menuItemColumnFilter.Visible = menuItemClearColumnFilter.Visible;

                menuItemColumnChooser.Visible = EnableColumnChooser;
                var visibleItemsCount = menuColHeader.Items.Cast<ToolStripItem>().Where(item => item.Visible).Count();

                if (visibleItemsCount == 0)
                {
                    return;
                }

                // The menu opens at the click point, offset by the screen position of the grid's
                // Location. The dialogs later open at y1, the header's bottom edge, with the same
                // x.
                var datagridLocation = this.PointToScreen(this.Location);
                var rect = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                int x = datagridLocation.X + rect.Left + e.Location.X;
                int y = datagridLocation.Y + e.Location.Y + 1;
                int y1 = datagridLocation.Y + rect.Bottom;

                // The event arguments go into Tag and the column index is stored, so the menu item
                // handlers know which header was clicked.
                menuColHeader.Tag = e;
                menuColHeader.Show(new Point(x, y));

                this.columnSettingsWinScreenPoint = new Point(x, y1);
                this.columnIndexOnClickRightMouse = e.ColumnIndex;
            }
        }

        #region 扩展

        //列过滤
        private List<DataGridViewFilterColumn> filterColumns;
        #endregion
        #endregion

        public hsDataGridView()
        {
            // InitializeComponent must run first, because it creates the context menu items that
            // InitFilters and InitChooser attach handlers to. InitFooter creates the footer and
            // panels before the assignments below. Those assignments match the DefaultValue
            // attributes, so the designer serializes only values that differ.
            InitializeComponent();

            InitFooter();

            InitFilters();

            InitChooser();

            InitKeyAndMouseEvent();

            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.AllowUserToOrderColumns = true;
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.ColumnHeadersHeight = 20;
            this.EditMode = DataGridViewEditMode.EditOnEnter;
            this.MultiSelect = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.EnableChangeSelectedRowOnScroll = true;
            this.RowHeadersVisible = false;
            this.EnableHeadersVisualStyles = false;
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            // The static theme colours are applied last, over the base grid's default cell styles.
            InitDefault();
        }

        /// <summary>
        /// Builds the header context menu and its three items. The BeginInit/EndInit pair here runs
        /// while the grid has no parent, so changeParent returns without moving anything.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuColHeader = new hsContextMenuStrip();
            this.menuItemColumnChooser = new hsToolStripMenuItem();
            this.menuItemColumnFilter = new hsToolStripMenuItem();
            this.menuItemClearColumnFilter = new hsToolStripMenuItem();
            this.menuColHeader.SuspendLayout();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // menuColHeader
            // 
            this.menuColHeader.BackColor = SystemColors.Control;
            this.menuColHeader.Enabled = true;
            this.menuColHeader.Items.AddRange(new ToolStripItem[] {
            this.menuItemColumnChooser,
            this.menuItemColumnFilter,
            this.menuItemClearColumnFilter});
            this.menuColHeader.Name = "hsContextMenuStrip1";
            this.menuColHeader.Size = new Size(125, 70);
            // 
            // menuItemColumnChooser
            // 
            this.menuItemColumnChooser.CommandType = HSButton_CommandType.Other;
            this.menuItemColumnChooser.Name = "menuItemColumnChooser";
            this.menuItemColumnChooser.Size = new Size(124, 22);
            this.menuItemColumnChooser.TagEx = null;
            this.menuItemColumnChooser.Text = "列选择器";
            // 
            // menuItemColumnFilter
            // 
            this.menuItemColumnFilter.CommandType = HSButton_CommandType.Other;
            this.menuItemColumnFilter.Name = "menuItemColumnFilter";
            this.menuItemColumnFilter.Size = new Size(124, 22);
            this.menuItemColumnFilter.TagEx = null;
            this.menuItemColumnFilter.Text = "过滤";
            // 
            // menuItemClearColumnFilter
            // 
            this.menuItemClearColumnFilter.CommandType = HSButton_CommandType.Other;
            this.menuItemClearColumnFilter.Name = "menuItemClearColumnFilter";
            this.menuItemClearColumnFilter.Size = new Size(124, 22);
            this.menuItemClearColumnFilter.TagEx = null;
            this.menuItemClearColumnFilter.Text = "取消过滤";
            this.menuItemClearColumnFilter.ToolTipText = "取消过滤";
            // 
            // hsDataGridView
            // 
            this.RowTemplate.Height = 23;
            this.menuColHeader.ResumeLayout(false);
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Applies the fixed default colours. Background and grid colours go through base and the
        /// styles are changed directly, which bypasses this class's colour properties, whose
        /// setters would turn CustomTheme off.
        /// </summary>
        internal void InitDefault()
        {
            base.BackgroundColor = ControlTheme.Static_DGV_BackgroundColor;
            this.DefaultCellStyle.BackColor = ControlTheme.Static_DGV_CellBackColor;
            this.DefaultCellStyle.ForeColor = ControlTheme.Static_DGV_CellForeColor;
            this.DefaultCellStyle.SelectionBackColor = ControlTheme.Static_DGV_CellSelectionBackColor;
            this.DefaultCellStyle.SelectionForeColor = ControlTheme.Static_DGV_CellSelectionForeColor;
            this.AlternatingRowsDefaultCellStyle.BackColor = ControlTheme.Static_DGV_AlternatingBackColor;
            this.AlternatingRowsDefaultCellStyle.ForeColor = ControlTheme.Static_DGV_AlternatingForeColor;
            this.ColumnHeadersDefaultCellStyle.BackColor = ControlTheme.Static_DGV_ColumnHeaderBackColor;
            this.ColumnHeadersDefaultCellStyle.ForeColor = ControlTheme.Static_DGV_ColumnHeaderForeColor;
            base.GridColor = ControlTheme.Static_DGV_GridColor;
        }



        /// <summary>
        /// Applies theme colours only while CustomTheme is true; otherwise explicit colours stay.
        /// The designer gets the static defaults, and at run time the colours come from the hsTheme
        /// lookup, where a null theme leaves everything unchanged. Assigning through base and the
        /// style objects avoids this class's colour setters, which would turn CustomTheme off and
        /// call back into this method. An empty theme grid colour keeps the current one.
        /// </summary>
        private void SetControlTheme()
        {
            if (CustomTheme)
            {
                if (this.DesignMode)
                {
                    InitDefault();
                }
                else
                {
                    ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
                    if (theme == null)
                    {
                        return;
                    }
                    base.BackgroundColor = theme.DGV_BackgroundColor;
                    this.DefaultCellStyle.BackColor = theme.DGV_CellBackColor;
                    this.DefaultCellStyle.ForeColor = theme.DGV_CellForeColor;
                    this.DefaultCellStyle.SelectionBackColor = theme.DGV_CellSelectionBackColor;
                    this.DefaultCellStyle.SelectionForeColor = theme.DGV_CellSelectionForeColor;
                    this.AlternatingRowsDefaultCellStyle.BackColor = theme.DGV_AlternatingBackColor;
                    this.AlternatingRowsDefaultCellStyle.ForeColor = theme.DGV_AlternatingForeColor;
                    this.ColumnHeadersDefaultCellStyle.BackColor = theme.DGV_ColumnHeaderBackColor;
                    this.ColumnHeadersDefaultCellStyle.ForeColor = theme.DGV_ColumnHeaderForeColor;

                    if (!theme.DGV_GridColor.IsEmpty)
                    {
                        base.GridColor = theme.DGV_GridColor;
                    }
                }
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Hidden from the designer and not serialized; the grid's visible background colour is
        /// BackgroundColor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        /// <summary>
        /// 控件背景色
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "AppWorkspace")]
        [Browsable(true)]
        public new Color BackgroundColor
        {
            get
            {
                return base.BackgroundColor;
            }
            set
            {
                // Equal values are ignored. A real change turns CustomTheme off, so later theme
                // assignments no longer overwrite this colour. The colour properties below follow
                // the same pattern.
                if (base.BackgroundColor == value)
                {
                    return;
                }
                base.BackgroundColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 表格项背景色
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Window")]
        [Browsable(true)]
        public Color CellBackColor
        {
            get
            {
                return this.DefaultCellStyle.BackColor;
            }
            set
            {
                if (this.DefaultCellStyle.BackColor == value)
                {
                    return;
                }
                // SetControlTheme writes DefaultCellStyle directly, so its changes never reach
                // this setter and never turn CustomTheme off.
                this.DefaultCellStyle.BackColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 表格项前景色
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Browsable(true)]
        public Color CellForeColor
        {
            get
            {
                return this.DefaultCellStyle.ForeColor;
            }
            set
            {
                if (this.DefaultCellStyle.ForeColor == value)
                {
                    return;
                }
                this.DefaultCellStyle.ForeColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 表格项选中背景色
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Highlight")]
        [Browsable(true)]
        public Color CellSelectionBackColor
        {
            get
            {
                return this.DefaultCellStyle.SelectionBackColor;
            }
            set
            {
                if (this.DefaultCellStyle.SelectionBackColor == value)
                {
                    return;
                }
                this.DefaultCellStyle.SelectionBackColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 表格项选中前景色
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "HighlightText")]
        [Browsable(true)]
        public Color CellSelectionForeColor
        {
            get
            {
                return this.DefaultCellStyle.SelectionForeColor;
            }
            set
            {
                if (this.DefaultCellStyle.SelectionForeColor == value)
                {
                    return;
                }
                this.DefaultCellStyle.SelectionForeColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 交替行背景色
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Window")]
        [Browsable(true)]
        public Color AlternatingBackColor
        {
            get
            {
                return this.AlternatingRowsDefaultCellStyle.BackColor;
            }
            set
            {
                if (this.AlternatingRowsDefaultCellStyle.BackColor == value)
                {
                    return;
                }
                this.AlternatingRowsDefaultCellStyle.BackColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 交替行前景色
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Browsable(true)]
        public Color AlternatingForeColor
        {
            get
            {
                return this.AlternatingRowsDefaultCellStyle.ForeColor;
            }
            set
            {
                if (this.AlternatingRowsDefaultCellStyle.ForeColor == value)
                {
                    return;
                }
                this.AlternatingRowsDefaultCellStyle.ForeColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 列头背景色
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Control")]
        [Browsable(true)]
        public Color ColumnHeaderBackColor
        {
            get
            {
                return this.ColumnHeadersDefaultCellStyle.BackColor;
            }
            set
            {
                if (this.ColumnHeadersDefaultCellStyle.BackColor == value)
                {
                    return;
                }
                this.ColumnHeadersDefaultCellStyle.BackColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 列头前景色
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "WindowText")]
        [Browsable(true)]
        public Color ColumnHeaderForeColor
        {
            get
            {
                return this.ColumnHeadersDefaultCellStyle.ForeColor;
            }
            set
            {
                if (this.ColumnHeadersDefaultCellStyle.ForeColor == value)
                {
                    return;
                }
                this.ColumnHeadersDefaultCellStyle.ForeColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 网格线颜色
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "ControlDark")]
        [Browsable(true)]
        public new Color GridColor
        {
            get
            {
                return base.GridColor;
            }
            set
            {
                if (base.GridColor == value)
                {
                    return;
                }
                base.GridColor = value;
                // With CustomTheme false, SetControlTheme returns at once, so turning the theme
                // off does not reset any of the other colours.
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 列头行默认单元格样式
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataGridViewCellStyle ColumnHeadersDefaultCellStyle
        {
            // The style objects are hidden from the property grid and from serialization, so the
            // designer stores colours only through the individual colour properties above.
            get
            {
                return base.ColumnHeadersDefaultCellStyle;
            }
            set
            {
                base.ColumnHeadersDefaultCellStyle = value;
            }
        }

        /// <summary>
        /// 单元格默认样式
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataGridViewCellStyle DefaultCellStyle
        {
            get
            {
                return base.DefaultCellStyle;
            }
            set
            {
                base.DefaultCellStyle = value;
            }
        }

        /// <summary>
        /// 行头默认单元格样式
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataGridViewCellStyle RowHeadersDefaultCellStyle
        {
            get
            {
                return base.RowHeadersDefaultCellStyle;
            }
            set
            {
                base.RowHeadersDefaultCellStyle = value;
            }
        }

        /// <summary>
        /// 行默认单元格样式
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataGridViewCellStyle RowsDefaultCellStyle
        {
            get
            {
                return base.RowsDefaultCellStyle;
            }
            set
            {
                base.RowsDefaultCellStyle = value;
            }
        }

        /// <summary>
        /// 交替行默认单元格样式
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataGridViewCellStyle AlternatingRowsDefaultCellStyle
        {
            get
            {
                return base.AlternatingRowsDefaultCellStyle;
            }
            set
            {
                base.AlternatingRowsDefaultCellStyle = value;
            }
        }

        /// <summary>
        /// 允许用户添加行
        /// </summary>
        [DefaultValue(false)]
        public new bool AllowUserToAddRows
        {
            get
            {
                return base.AllowUserToAddRows;
            }
            set
            {
                base.AllowUserToAddRows = value;
            }
        }

        /// <summary>
        /// 允许用户删除行
        /// </summary>
        [DefaultValue(false)]
        public new bool AllowUserToDeleteRows
        {
            get
            {
                return base.AllowUserToDeleteRows;
            }
            set
            {
                base.AllowUserToDeleteRows = value;
            }
        }

        /// <summary>
        /// 允许用户修改行高
        /// </summary>
        [DefaultValue(false)]
        public new bool AllowUserToResizeRows
        {
            get
            {
                return base.AllowUserToResizeRows;
            }
            set
            {
                base.AllowUserToResizeRows = value;
            }
        }

        /// <summary>
        /// 允许用户交换列顺序
        /// </summary>
        [DefaultValue(true)]
        public new bool AllowUserToOrderColumns
        {
            get
            {
                return base.AllowUserToOrderColumns;
            }
            set
            {
                base.AllowUserToOrderColumns = value;
            }
        }

        /// <summary>
        /// Like the other re-declared behaviour properties, this only forwards to base. The
        /// attribute records the value the constructor assigns.
        /// </summary>
        [DefaultValue(DataGridViewAutoSizeColumnsMode.AllCells)]
        public new DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get
            {
                return base.AutoSizeColumnsMode;
            }
            set
            {
                base.AutoSizeColumnsMode = value;
            }
        }

        /// <summary>
        /// 编辑方式
        /// </summary>
        [DefaultValue(DataGridViewEditMode.EditOnEnter)]
        public new DataGridViewEditMode EditMode
        {
            get
            {
                return base.EditMode;
            }
            set
            {
                base.EditMode = value;
            }
        }

        /// <summary>
        /// 选择方式
        /// </summary>
        [DefaultValue(DataGridViewSelectionMode.FullRowSelect)]
        public new DataGridViewSelectionMode SelectionMode
        {
            get
            {
                return base.SelectionMode;
            }
            set
            {
                base.SelectionMode = value;
            }
        }

        /// <summary>
        /// 允许选择多行
        /// </summary>
        [DefaultValue(false)]
        public new bool MultiSelect
        {
            get
            {
                return base.MultiSelect;
            }
            set
            {
                base.MultiSelect = value;
            }
        }

        /// <summary>
        /// 表头边框样式
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new DataGridViewHeaderBorderStyle ColumnHeadersBorderStyle
        {
            get
            {
                return base.ColumnHeadersBorderStyle;
            }
            set
            {
                base.ColumnHeadersBorderStyle = value;
            }
        }

        /// <summary>
        /// Specifies whether to apply system styles to column headers when displaying visual styles.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        [Category("Appearance")]
        public new bool EnableHeadersVisualStyles
        {
            get
            {
                return base.EnableHeadersVisualStyles;
            }
            set
            {
                base.EnableHeadersVisualStyles = value;
            }
        }

        /// <summary>
        /// 是否显示标题行首
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        [Category("Appearance")]
        public new bool RowHeadersVisible
        {
            get
            {
                return base.RowHeadersVisible;
            }
            set
            {
                base.RowHeadersVisible = value;
            }
        }

        /// <summary>
        /// 列头高度
        /// </summary>
        [DefaultValue(20)]
        public new int ColumnHeadersHeight
        {
            get
            {
                return base.ColumnHeadersHeight;
            }
            set
            {
                base.ColumnHeadersHeight = value;
            }
        }

        /// <summary>
        /// Any colour property setter clears this. Setting it back to true reapplies the current
        /// theme over those colours.
        /// </summary>
        private bool useCustomTheme = true;
        /// <summary>
        /// 是否启用系统主题样式
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }
            set
            {
                // SetControlTheme runs on every assignment. With true it applies the theme and
                // repaints; with false it does nothing.
                this.useCustomTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// 获取或设置 System.Windows.Forms.DataGridView 所显示数据的数据源
        /// </summary>
        [AttributeProvider(typeof(IListSource))]
        [DefaultValue(null)]
        [Description("获取或设置 System.Windows.Forms.DataGridView 所显示数据的数据源")]
        [Category("Data")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public new object DataSource
        {
            get
            {
                return base.DataSource;
            }
            set
            {
                // Switching from one non-null source to a different one drops all filter entries,
                // since they belong to the old columns. Setting null or the same source keeps
                // them. A null source also refreshes the footer text.
                if (value != null && base.DataSource != null && base.DataSource != value)
                {
                    this.filterColumns.Clear();
                }
                base.DataSource = value;
                if (value == null)
                {
                    this.RefreshFooterText();
                }
            }
        }

        private void CopyHeaderTextFromDataSource()
        {
            DataTable table = null;
            if (base.DataSource is DataTable)
            {
                table = (DataTable)base.DataSource;
            }
            else if (base.DataSource is DataView)
            {
                var v = (base.DataSource as DataView);
                table = v.Table;
            }
            else if (base.DataSource is DataSet && !string.IsNullOrWhiteSpace(this.DataMember))
            {
                DataSet set = base.DataSource as DataSet;
                if (set.Tables.Contains(this.DataMember))
                {
                    table = set.Tables[this.DataMember];
                }
            }

            if (table != null)
            {
                DataGridViewColumn column = null;
                foreach (DataColumn column2 in table.Columns)
                {
                    if (!string.IsNullOrWhiteSpace(column2.Caption) && this.Columns.Contains(column2.ColumnName))
                    {
                        column = this.Columns[column2.ColumnName];
                        column.HeaderText = column2.Caption;
                    }
                }
            }
        }

        /// <summary>
        /// Turns wheel messages into moving the single selected row one step instead of scrolling,
        /// while EnableChangeSelectedRowOnScroll is on and MultiSelect is off. A turn up selects
        /// the row above and a turn down the row below. At the first or last row, or with other
        /// than exactly one selected row, the message goes to the base grid and scrolls normally.
        /// Only Selected changes; CurrentCell stays where it was.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //鼠标滚动时，如单元格在选中状态时，跟踪最选中状态
            if (m.Msg == 0x20a && this.EnableChangeSelectedRowOnScroll && !MultiSelect) //MultiSelect 为false
            {
                var rows = this.SelectedRows;
                if (rows != null && rows.Count == 1)
                {
                    DataGridViewRow row = rows[0];
                    int rowIndex = row.Index;

                    // The wheel delta is held in the high word of WParam, so the sign of its low
                    // 32 bits read as an int is the sign of the delta: positive for a turn away
                    // from the user.
                    if (unchecked((int)m.WParam.ToInt64()) > 0)
                    {
                        if ((rowIndex - 1) >= 0)
                        {
                            this.Rows[rowIndex - 1].Selected = true;
                            // If the newly selected row is off screen, the view moves one row
                            // toward it; if it is visible, the view stays. Either way the message
                            // is consumed.
                            if (!this.Rows[rowIndex - 1].Displayed)
                            {
                                if (this.FirstDisplayedScrollingRowIndex < (rowIndex - 1))
                                {
                                    this.FirstDisplayedScrollingRowIndex += 1;
                                }
                                else
                                {
                                    this.FirstDisplayedScrollingRowIndex -= 1;
                                }
                            }
                            return;
                        }

                    }
                    else if ((rowIndex + 1) < this.Rows.Count)
                    {
                        // Example: with row 5 selected, a downward turn selects row 6. If row 6 is
                        // already displayed the view still advances one row; if not, it moves one
                        // row toward row 6.
                        this.Rows[rowIndex + 1].Selected = true;
                        if (!this.Rows[rowIndex + 1].Displayed)
                        {
                            if (this.FirstDisplayedScrollingRowIndex < (rowIndex + 1))
                            {
                                this.FirstDisplayedScrollingRowIndex += 1;
                            }
                            else
                            {
                                this.FirstDisplayedScrollingRowIndex -= 1;
                            }
                            return;
                        }
                        this.FirstDisplayedScrollingRowIndex += 1;
                        return;
                    }
                }
            }
            // Every case not handled above, including all other messages, gets the default
            // processing.
            base.WndProc(ref m);
        }

        /// <summary>
        /// 为满足：设置DataGridView在DataSource绑定之_前_，
        /// 动态生成所绑定的数据源的列这一特点
        /// </summary>
        /// <param name="source"></param>
        private void GenerateColumnsInReadOnly(object source)
        {
            if (source == null)
            {
                return;
            }
            if (!base.AutoGenerateColumns)
            {
                return;
            }
            if (!base.ReadOnly)
            {
                return;
            }

            DataTable table = null;
            if (source is DataTable)
            {
                table = source as DataTable;
            }
            else if (source is DataView)
            {
                table = (source as DataView).Table;
            }
            else if (source is DataSet && !string.IsNullOrWhiteSpace(this.DataMember))
            {
                DataSet ds = source as DataSet;
                if (ds.Tables.Contains(this.DataMember))
                {
                    table = ds.Tables[this.DataMember];
                }
            }
            if (table != null)
            {
                DataGridViewColumn tempColumn = null;

                foreach (DataColumn tableCol in table.Columns)
                {
                    if (!this.Columns.Contains(tableCol.ColumnName))
                    {
                        if (tableCol.DataType == typeof(bool))
                        {
                            tempColumn = new DataGridViewCheckBoxColumn();
                        }
                        else
                        {
                            tempColumn = new DataGridViewTextBoxColumn();
                        }
                        tempColumn.Name = tableCol.ColumnName;
                        tempColumn.DataPropertyName = tableCol.ColumnName;
                        tempColumn.HeaderText = (string.IsNullOrWhiteSpace(tableCol.Caption)) ? tableCol.ColumnName : tableCol.Caption;

                        this.Columns.Add(tempColumn);
                    }
                }
            }
        }

        #region IHSControlBase 成员

        /// <summary>
        /// 是否可用
        /// </summary>
        bool IHSControlBase.Enabled
        {
            // These explicit interface members forward to the Control members of the same names.
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        bool IHSControlBase.IsHandleCreated
        {
            get
            {
                return this.IsHandleCreated;
            }
        }
        #endregion

        #region IHSSkinBase 成员
        #endregion

        #region IHSSkipSupport 成员
        /// <summary>
        /// The grid never asks to be skipped for up, down or Enter navigation.
        /// </summary>
        bool IHSSkipSupport.IsSkipByUp
        {
            get
            {
                return false;
            }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get
            {
                return false;
            }
        }

        bool IHSSkipSupport.IsSkipByEnter
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
