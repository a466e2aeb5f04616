/*
 * Shows a one-row summary strip under an hsDataGridView. An inner grid mirrors the target grid's
 * columns, and each column's header text holds the aggregate of the target's visible, non-new
 * rows. The top-left header cell names the current mode. The constructor copies sizing from the
 * target, and BindTargetGridEvents(true) must then be called. After that, each DataBindingComplete
 * rebuilds the mirror columns with CopyColumns, recomputes every value with RefreshText, and only
 * then starts following column add, remove, width, order and visibility changes. footerColumns
 * holds each column's mode and last value, footerList the shown text, and each refresh builds a
 * fresh AggregateCalc snapshot of the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Drawing;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    internal partial class hsDataGridViewFooter : UserControl
    {
        /// <summary>
        /// One entry per mirrored column, holding its aggregate mode and last computed value.
        /// CopyColumns rebuilds it, and the column add and remove handlers keep it in step with
        /// innerGrid.Columns, because RefreshText indexes innerGrid by each entry's name.
        /// </summary>
        private FooterColumns footerColumns;
        /// <summary>
        /// The grid being summarised; every aggregate reads its rows and every scroll bar decision
        /// reads its widths.
        /// </summary>
        private hsDataGridView targetGrid;
        /// <summary>
        /// Column names separated by commas or semicolons whose footers stay blank;
        /// GetExcludeAggregateColumnNames parses it again on each refresh.
        /// </summary>
        private string excludeAggregateColumns;

        /// <summary>
        /// Mode given to each footer column when it is created; assigning it through the property
        /// also overwrites the mode of every existing column.
        /// </summary>
        private AggregateMode aggregateMode = AggregateMode.Sum;
        /// <summary>
        /// Colour of the line drawn in innerGrid_Paint and the source of the inner grid's
        /// GridColor.
        /// </summary>
        private Color borderColor = SystemColors.ControlDarkDark;
        /// <summary>
        /// Maps column name to displayed text, for aggregated columns only. Values are strings,
        /// empty when the aggregate did not yield a double, never raw numbers.
        /// </summary>
        private Dictionary<string, object> footerList = new Dictionary<string, object>();


        /// <summary>
        /// targetGrid must be non-null, since CopyPropertiesFromTargetGrid reads its width and row
        /// header settings at once. No columns are copied and no events are bound until
        /// BindTargetGridEvents is called and the target completes a data binding.
        /// </summary>
        public hsDataGridViewFooter(hsDataGridView targetGrid)
        {
            InitializeComponent();

            this.targetGrid = targetGrid;
            this.footerColumns = new FooterColumns();

            // Setting the field skips the property setter, so the top-left label has to be set by
            // the explicit RefreshHeaderText call that follows.
            this.aggregateMode = AggregateMode.Sum;
            RefreshHeaderText();

            CopyPropertiesFromTargetGrid();
        }

        /// <summary>
        /// 每一列对应的统计信息
        /// </summary>
        [Category("Footer")]
        internal Dictionary<string, object> FooterList {
            get { return this.footerList; }
            // The assigned dictionary becomes the one RefreshText clears and fills, so it must not
            // be null.
            set { this.footerList = value; }
        }

        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                // Transparent is not passed on to the inner grid's background;
                // SystemColors.Control, the designer's default, is used instead.
                if (value != Color.Transparent)
                {
                    this.innerGrid.BackgroundColor = value;
                }
                else { this.innerGrid.BackgroundColor = SystemColors.Control; }
            }
        }

        [DefaultValue(typeof(SystemColors), "ControlDarkDark")]
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                // Transparent falls back to SystemColors.Control for the grid lines, while the
                // line painted in innerGrid_Paint still uses the stored value, transparent
                // included.
                if (value != Color.Transparent)
                {
                    this.innerGrid.GridColor = value;
                }
                else { this.innerGrid.GridColor = SystemColors.Control; }
                this.Invalidate();
            }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                // Applied both to cell text and to the column header style, because the aggregate
                // values are shown as column header text; transparent maps to WindowText.
                if (value != Color.Transparent)
                {
                    this.innerGrid.ForeColor = value;
                    this.innerGrid.ColumnHeadersDefaultCellStyle.ForeColor = value;
                }
                else
                {
                    this.innerGrid.ForeColor = SystemColors.WindowText;
                    this.innerGrid.ColumnHeadersDefaultCellStyle.ForeColor = SystemColors.WindowText;
                }
            }
        }

        /// <summary>
        /// 统台模式
        /// </summary>
        [Category("Footer")]
        [DefaultValue(AggregateMode.Sum)]
        internal AggregateMode AggregateMode
        {
            get { return aggregateMode; }
            set
            {
                // Pushes the new mode into every footer column, discarding any per-column mode set
                // through SetColumnAggregateMode, then relabels the top-left cell. Values are not
                // recomputed until RefreshText runs.
                aggregateMode = value;
                foreach (var columnFooter in footerColumns)
                {
                    columnFooter.AggregateMode = this.aggregateMode;
                }
                RefreshHeaderText();
            }
        }

        [Category("Footer")]
        internal string HeaderText
        {
            // Convert.ToString turns an unset (null) cell value into an empty string.
            get { return Convert.ToString(innerGrid.TopLeftHeaderCell.Value); }
            set
            {
                // The cell's tooltip carries the same label as the cell.
                innerGrid.TopLeftHeaderCell.Value = value;
                innerGrid.TopLeftHeaderCell.ToolTipText = value;
            }
        }

        /// <summary>
        /// 初始空间高度
        /// </summary>
        internal int InitHeight
        {
            // Matches the 19-pixel height the designer gives both this control and the inner
            // grid's column header row, where the values appear.
            get { return 19; }
        }

        private int BorderWidth
        {
            get { return 1; }
        }

        internal string ExcludeAggregateColumns
        {
            get { return excludeAggregateColumns; }
            set { excludeAggregateColumns = value; }
        }

        /// <summary>
        /// 获取 需要排除统计的列集合
        /// </summary>
        /// <returns></returns>
        private string[] GetExcludeAggregateColumnNames()
        {
            // A null, empty or whitespace-only setting yields null, which both refresh methods
            // test for before matching names.
            if (string.IsNullOrWhiteSpace(this.excludeAggregateColumns))
            {
                return null;
            }

            // Only the whole string is trimmed, and empty pieces are dropped. For example " A;;b,
            // C " gives A, b and " C", and the piece keeping its leading space does not match a
            // column named C, even under the case-insensitive comparison the refresh methods use.
            var columnNames = this.excludeAggregateColumns.Trim().Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            return columnNames;
        }

        private void CopyPropertiesFromTargetGrid()
        {
            // These values are copied once. Later row header width and background changes arrive
            // through bound handlers, but RowHeadersVisible and ColumnHeadersBorderStyle are not
            // followed afterwards, and target size changes only affect the scroll bar.
            this.Width = targetGrid.Width;
            innerGrid.ColumnHeadersBorderStyle = targetGrid.ColumnHeadersBorderStyle;
            innerGrid.RowHeadersVisible = targetGrid.RowHeadersVisible;
            innerGrid.RowHeadersWidth = targetGrid.RowHeadersWidth;
        }

        /// <summary>
        /// 绑定目标表格的事件
        /// </summary>
        internal void BindTargetGridEvents(bool isBindEvent)
        {

            // Each handler is removed before it is added, so calling this twice with true still
            // leaves one subscription per event and one refresh per binding.
            if (isBindEvent)
            {
                targetGrid.BackgroundColorChanged -= new EventHandler(targetGrid_BackgroundColorChanged);
                targetGrid.SizeChanged -= new EventHandler(targetGrid_SizeChanged);
                targetGrid.DataBindingComplete -= new DataGridViewBindingCompleteEventHandler(targetGrid_DataBindingComplete);
                targetGrid.RowHeadersWidthChanged -= new EventHandler(targetGrid_RowHeadersWidthChanged);

                targetGrid.BackgroundColorChanged += new EventHandler(targetGrid_BackgroundColorChanged);
                targetGrid.SizeChanged += new EventHandler(targetGrid_SizeChanged);
                targetGrid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(targetGrid_DataBindingComplete);
                targetGrid.RowHeadersWidthChanged += new EventHandler(targetGrid_RowHeadersWidthChanged);
            }
            else
            {
                // Unbinding also detaches the column handlers attached in
                // targetGrid_DataBindingComplete; removing a handler that was never added has no
                // effect.
                targetGrid.BackgroundColorChanged -= new EventHandler(targetGrid_BackgroundColorChanged);
                targetGrid.SizeChanged -= new EventHandler(targetGrid_SizeChanged);
                targetGrid.DataBindingComplete -= new DataGridViewBindingCompleteEventHandler(targetGrid_DataBindingComplete);
                targetGrid.RowHeadersWidthChanged -= new EventHandler(targetGrid_RowHeadersWidthChanged);

                targetGrid.ColumnAdded -= new DataGridViewColumnEventHandler(targetGrid_ColumnAdded);
                targetGrid.ColumnDisplayIndexChanged -= new DataGridViewColumnEventHandler(targetGrid_ColumnDisplayIndexChanged);
                targetGrid.ColumnRemoved -= new DataGridViewColumnEventHandler(targetGrid_ColumnRemoved);
                targetGrid.ColumnWidthChanged -= new DataGridViewColumnEventHandler(targetGrid_ColumnWidthChanged);
                targetGrid.ColumnStateChanged -= new DataGridViewColumnStateChangedEventHandler(targetGrid_ColumnStateChanged);
            }
        }

        internal void SetColumnAggregateMode(string columnName, AggregateMode aggregateMode)
        {
            // The lookup is an exact, case-sensitive linear search. An unknown name throws, and so
            // does every name before the first data binding has copied the columns.
            if (!this.footerColumns.Contains(columnName))
            {
                throw new ArgumentException("不包含该列", "columnName");
            }
            // Only the mode is stored. The shown value changes only when RefreshText runs, and a
            // later AggregateMode assignment overwrites this setting.
            this.footerColumns[columnName].AggregateMode = aggregateMode;
        }

        /// <summary>
        /// 刷新文本
        /// </summary>
        internal void RefreshText()
        {
            // Cleared first so that removed or newly excluded columns leave no stale text; every
            // kept column is added back below.
            this.footerList.Clear();

            // Collects the columns that will actually be aggregated. Columns skipped for mode None
            // or for exclusion get an empty header, so an older value is not left visible.
            FooterColumns exceptedColumns = new FooterColumns();
            var excludeColumnNames = GetExcludeAggregateColumnNames();

            foreach (var columnFooter in this.footerColumns)
            {
                if (columnFooter.AggregateMode == Alnonex.Framework.EvviTor.AggregateMode.None)
                {
                    innerGrid.Columns[columnFooter.ColumnName].HeaderText = string.Empty;
                    continue;
                }

                // Exclusion names are compared case-insensitively, unlike the case-sensitive
                // FooterColumns lookups.
                if (excludeColumnNames != null && excludeColumnNames.Contains(columnFooter.ColumnName, StringComparer.OrdinalIgnoreCase))
                {
                    innerGrid.Columns[columnFooter.ColumnName].HeaderText = string.Empty;
                    continue;
                }

                exceptedColumns.Add(columnFooter);
            }

            // One calculator serves the whole pass, so every column is computed from the same
            // snapshot of visible, non-new rows.
            AggregateCalc calc = new AggregateCalc(this.targetGrid);
            foreach (var columnFooter in exceptedColumns)
            {
                // A mode outside the four handled ones leaves the previous Value in place; None
                // never reaches this point because it was filtered out above.
                switch (columnFooter.AggregateMode)
                {
                    case Alnonex.Framework.EvviTor.AggregateMode.Sum:
                        columnFooter.Value = calc.GetSumValue(columnFooter.ColumnName);
                        break;
                    case Alnonex.Framework.EvviTor.AggregateMode.Average:
                        columnFooter.Value = calc.GetAvgValue(columnFooter.ColumnName);
                        break;
                    case Alnonex.Framework.EvviTor.AggregateMode.Min:
                        columnFooter.Value = calc.GetMinValue(columnFooter.ColumnName);
                        break;
                    case Alnonex.Framework.EvviTor.AggregateMode.Max:
                        columnFooter.Value = calc.GetMaxValue(columnFooter.ColumnName);
                        break;
                    default:
                        break;
                }
                // Only double results are shown. Each calculator method returns a double, or an
                // empty string when there are no rows, the type is unsupported or a conversion
                // fails, so such columns show blank. The text uses the current culture, e.g.
                // 1234.5 or 1234,5.
                string value = string.Empty;
                if (columnFooter.Value is double)
                {
                    value = ((double)columnFooter.Value).ToString();
                }
                innerGrid.Columns[columnFooter.ColumnName].HeaderText = value;
                //加入footerList 对象
                if (!footerList.ContainsKey(columnFooter.ColumnName))
                {
                    // footerList was cleared at the start, so each column is added once; the guard
                    // only matters if two footer entries share a name.
                    footerList.Add(columnFooter.ColumnName, value);
                }
            }
        }

        /// <summary>
        /// Recomputes a single column when the target gains one after binding. It repeats
        /// RefreshText's exclusion and formatting rules but builds its own row snapshot and does
        /// not clear footerList.
        /// </summary>
        private void RefreshTextByFooterColumn(FooterColumn cf)
        {
            var excludeColumnNames = GetExcludeAggregateColumnNames();

            if (cf.AggregateMode == Alnonex.Framework.EvviTor.AggregateMode.None)
            {
                innerGrid.Columns[cf.ColumnName].HeaderText = string.Empty;
                return;
            }

            if (excludeColumnNames != null && excludeColumnNames.Contains(cf.ColumnName, StringComparer.OrdinalIgnoreCase))
            {
                innerGrid.Columns[cf.ColumnName].HeaderText = string.Empty;
                return;
            }


            AggregateCalc calc = new AggregateCalc(this.targetGrid);
            switch (cf.AggregateMode)
            {
                case Alnonex.Framework.EvviTor.AggregateMode.Sum:
                    cf.Value = calc.GetSumValue(cf.ColumnName);
                    break;
                case Alnonex.Framework.EvviTor.AggregateMode.Average:
                    cf.Value = calc.GetAvgValue(cf.ColumnName);
                    break;
                case Alnonex.Framework.EvviTor.AggregateMode.Min:
                    cf.Value = calc.GetMinValue(cf.ColumnName);
                    break;
                case Alnonex.Framework.EvviTor.AggregateMode.Max:
                    cf.Value = calc.GetMaxValue(cf.ColumnName);
                    break;
                default:
                    break;
            }
            string value = string.Empty;
            if (cf.Value is double)
            {
                value = ((double)cf.Value).ToString();
            }

            innerGrid.Columns[cf.ColumnName].HeaderText = value;
            //加入footerList 对象
            if (!footerList.ContainsKey(cf.ColumnName))
            {
                // Unlike RefreshText, an entry that already exists is kept, so its old text would
                // stay in footerList while the header shows the new value.
                footerList.Add(cf.ColumnName, value);
            }
        }

        /// <summary>
        /// 表格是否显示横向滚动条
        /// </summary>
        internal void ChangeVisibilityHScrollBar()
        {
            int verticalBarWidth;

            if (targetGrid.VScrollBar.Visible)
            {
                verticalBarWidth = targetGrid.VScrollBar.Width;
            }
            // Row headers take room only while they are shown.
            int rowHeadersWidth = targetGrid.RowHeadersVisible ? targetGrid.RowHeadersWidth : 0;
            int columnsWidth = CalculateColumnsWidth();

            // Shows the inner grid's horizontal scroll bar when the target cannot fit its row
            // headers plus columns. For example, width 300 with 41-pixel row headers and visible
            // columns of 100, 120 and 80 needs 341, so the bar is shown; at width 341 or more it
            // is hidden. The Visible checks avoid setting the property to the value it already
            // has.
            if (targetGrid.Width < (rowHeadersWidth + columnsWidth))
            {
                if (!innerGrid.HScrollBar.Visible)
                {
                    innerGrid.HScrollBar.Visible = true;
                }
            }
            else
            {
                if (innerGrid.HScrollBar.Visible)
                {
                    innerGrid.HScrollBar.Visible = false;
                }
            }
        }

        /// <summary>
        /// Sums the target's visible columns, counting a Fill column only at its MinimumWidth
        /// because a Fill column's width follows the space available. A fixed 100 column, a Fill
        /// column with MinimumWidth 5 and a hidden 80 column give 105.
        /// </summary>
        private int CalculateColumnsWidth()
        {
            int columnsWidth = 0;
            foreach (DataGridViewColumn column in targetGrid.Columns)
            {
                if (!column.Visible)
                {
                    continue;
                }
                if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
                {
                    columnsWidth += column.MinimumWidth;
                }
                else
                {
                    columnsWidth += column.Width;
                }
            }
            return columnsWidth;
        }

        /// <summary>
        /// 画底边框
        /// </summary>
        /// <param name="e"></param>
        private void innerGrid_Paint(object sender, PaintEventArgs e)
        {
            // Draws one horizontal line in BorderColor, 1 pixel wide, starting at the top-left
            // corner of the area being repainted. A transparent BorderColor is used as it is, so
            // the line then does not show.
            Pen pen = new Pen(new SolidBrush(this.BorderColor), 1);
            e.Graphics.DrawLine(pen, e.ClipRectangle.Location, new Point(e.ClipRectangle.Location.X + e.ClipRectangle.Right, e.ClipRectangle.Location.Y));
        }

        /// <summary>
        /// 刷新头标题
        /// </summary>
        private void RefreshHeaderText()
        {
            //TopLeftHeaderCell
            string value = "总计";
            // None, and any mode not listed, keeps the Sum label set above.
            switch (aggregateMode)
            {
                case Alnonex.Framework.EvviTor.AggregateMode.Sum:
                    value = "总计";
                    break;
                case Alnonex.Framework.EvviTor.AggregateMode.Average:
                    value = "平均";
                    break;
                case Alnonex.Framework.EvviTor.AggregateMode.Min:
                    value = "最小";
                    break;
                case Alnonex.Framework.EvviTor.AggregateMode.Max:
                    value = "最大";
                    break;
                default: break;
            }
            // Goes through the HeaderText property so that the tooltip is updated too.
            HeaderText = value;
        }

        private void targetGrid_BackgroundColorChanged(object sender, EventArgs e)
        {
            // Keeps the footer background matching later background changes on the target.
            innerGrid.BackgroundColor = targetGrid.BackgroundColor;
        }

        private void targetGrid_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // This handler is attached only after the first data binding completes; columns that
            // exist earlier are picked up by CopyColumns instead.
            DoAddColumnOfTargetGrid(e.Column);
            ChangeVisibilityHScrollBar();
        }

        private void targetGrid_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            DoRemoveColumnOfTargetGrid(e.Column);
            ChangeVisibilityHScrollBar();
        }

        private void targetGrid_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Equal counts mean every target column has its copy, so each target display position
            // exists in the inner grid.
            if (innerGrid.Columns.Count == targetGrid.Columns.Count
                && innerGrid.Columns.Contains(e.Column.Name))
            {
                innerGrid.Columns[e.Column.Name].DisplayIndex = e.Column.DisplayIndex;
            }
        }

        private void targetGrid_ColumnStateChanged(object sender, DataGridViewColumnStateChangedEventArgs e)
        {
            // Only visibility changes are mirrored; other state changes, such as frozen, read-only
            // or selected, are ignored.
            if (e.StateChanged == DataGridViewElementStates.Visible)
            {
                if (innerGrid.Columns.Contains(e.Column.Name))
                {
                    innerGrid.Columns[e.Column.Name].Visible = e.Column.Visible;
                }
            }
        }

        private void targetGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Widths follow the target column by column so each value stays under its data column.
            // The scroll bar check runs even for unmirrored columns, because the target's total
            // width has changed.
            if (innerGrid.Columns.Contains(e.Column.Name))
            {
                innerGrid.Columns[e.Column.Name].Width = e.Column.Width;
            }
            ChangeVisibilityHScrollBar();
        }

        private void targetGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Order matters: the columns must be copied before RefreshText indexes
            // innerGrid.Columns by footer column names, and the column handlers are attached only
            // after both steps.
            CopyColumns();
            ChangeVisibilityHScrollBar();
            RefreshText();



            // Removing before adding keeps a single subscription when binding completes
            // repeatedly, such as each time a new DataSource is assigned.
            targetGrid.ColumnAdded -= new DataGridViewColumnEventHandler(targetGrid_ColumnAdded);
            targetGrid.ColumnDisplayIndexChanged -= new DataGridViewColumnEventHandler(targetGrid_ColumnDisplayIndexChanged);
            targetGrid.ColumnRemoved -= new DataGridViewColumnEventHandler(targetGrid_ColumnRemoved);
            targetGrid.ColumnWidthChanged -= new DataGridViewColumnEventHandler(targetGrid_ColumnWidthChanged);
            targetGrid.ColumnStateChanged -= new DataGridViewColumnStateChangedEventHandler(targetGrid_ColumnStateChanged);
            targetGrid.ColumnAdded += new DataGridViewColumnEventHandler(targetGrid_ColumnAdded);
            targetGrid.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(targetGrid_ColumnDisplayIndexChanged);
            targetGrid.ColumnRemoved += new DataGridViewColumnEventHandler(targetGrid_ColumnRemoved);
            targetGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(targetGrid_ColumnWidthChanged);
            targetGrid.ColumnStateChanged += new DataGridViewColumnStateChangedEventHandler(targetGrid_ColumnStateChanged);
        }

        private void DoAddColumnOfTargetGrid(DataGridViewColumn col)
        {
            // A name is required because every later lookup between the two grids and
            // footerColumns is by column name; an unnamed column throws ArgumentNullException.
            if (string.IsNullOrWhiteSpace(col.Name))
            {
                throw new ArgumentNullException("col", "使用页脚统计功能后，请在动态添加新列的时候，设置新列的Name属性。");
            }

            // Skips columns already mirrored under that name, and columns no longer in the
            // target's collection.
            if (targetGrid.Columns.Contains(col) && !innerGrid.Columns.Contains(col.Name))
            {
                DataGridViewColumn newCol = new DataGridViewTextBoxColumn();
                newCol.Name = col.Name;
                newCol.Visible = col.Visible;
                // Inserting at the target column's Index keeps both collections in the same order,
                // as long as the inner grid already mirrors every earlier column.
                innerGrid.Columns.Insert(col.Index, newCol);
                //此列必须在内存控件的列创建成功后，才可访问修改
                newCol.MinimumWidth = col.MinimumWidth;
                newCol.Width = col.Width;
                // The new footer column takes the control-wide mode, not any mode previously set
                // for a column of the same name.
                this.footerColumns.Add(new FooterColumn() { ColumnName = col.Name, AggregateMode = this.AggregateMode });

                // The display position is set once the column is in the collection. The column's
                // value is then computed at once instead of waiting for a full RefreshText.
                newCol.DisplayIndex = col.DisplayIndex;
                RefreshTextByFooterColumn(footerColumns[col.Name]);
            }
        }

        private void DoRemoveColumnOfTargetGrid(DataGridViewColumn col)
        {
            // Same naming rule as for added columns, since removal also looks columns up by name.
            if (string.IsNullOrWhiteSpace(col.Name))
            {
                throw new ArgumentNullException("col", "使用页脚统计功能后，请在动态删除列的时候，设置该列的Name属性。");
            }
            // Removes the column from all three stores. A column that was never mirrored is
            // ignored.
            if (innerGrid.Columns.Contains(col.Name))
            {
                if (footerColumns.Contains(col.Name))
                {
                    footerColumns.Remove(footerColumns[col.Name]);
                }
                if (innerGrid.Columns.Contains(col.Name))
                {
                    innerGrid.Columns.Remove(col.Name);
                }
                if (footerList.ContainsKey(col.Name))
                {
                    footerList.Remove(col.Name);
                }
            }
        }

        private void CopyColumns()
        {
            // Rebuilds the mirror from scratch on each binding. Inner columns and footer entries
            // are dropped together so they stay one-to-one; footerList is left for the RefreshText
            // call that follows to clear.
            if (innerGrid.Columns.Count > 0)
            {
                innerGrid.Columns.Clear();
                this.footerColumns.Clear();
            }

            DataGridViewColumn newCol = null;
            foreach (DataGridViewColumn col in targetGrid.Columns)
            {
                // Every copy is a plain text box column, whatever the target column's type, since
                // it only shows header text; the text stays empty until RefreshText fills it.
                newCol = new DataGridViewTextBoxColumn();
                newCol.Name = col.Name;
                newCol.Visible = col.Visible;
                newCol.DisplayIndex = col.DisplayIndex;
                newCol.HeaderText = string.Empty;
                innerGrid.Columns.Add(newCol);
                //此列必须在内存控件的列创建成功后，才可访问修改
                newCol.MinimumWidth = col.MinimumWidth;
                newCol.Width = col.Width;
                // Footer entries are appended in target column order with the control-wide mode,
                // so per-column modes set through SetColumnAggregateMode do not survive a
                // rebinding.
                this.footerColumns.Add(new FooterColumn() { ColumnName = col.Name, AggregateMode = this.AggregateMode });

            }
        }

        private void targetGrid_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            // Matching row header widths keep the inner columns lined up under the target's
            // columns.
            innerGrid.RowHeadersWidth = targetGrid.RowHeadersWidth;
        }

        private void targetGrid_SizeChanged(object sender, EventArgs e)
        {
            // The scroll bar check is skipped while the footer has no parent.
            if (this.Parent != null)
            {
                ChangeVisibilityHScrollBar();
            }
        }


        /// <summary>
        /// State for one mirrored column: the aggregate to show and its last result. That result is
        /// a double or an empty string from AggregateCalc, or null before the first computation.
        /// </summary>
        private class FooterColumn
        {
            public AggregateMode AggregateMode { get; set; }

            public string ColumnName { get; internal set; }

            public Object Value { get; internal set; }
        }

        /// <summary>
        /// Name lookups are linear scans using ordinal, case-sensitive string equality. The indexer
        /// returns the first match, or null for an unknown name. Contains(string) sits beside the
        /// inherited Contains(FooterColumn).
        /// </summary>
        private class FooterColumns : List<FooterColumn>
        {
            public FooterColumn this[string columnName]
            {
                get
                {
                    foreach (var columnFooter in this)
                    {
                        if (columnFooter.ColumnName == columnName)
                        {
                            return columnFooter;
                        }
                    }
                    return null;
                }
            }
            public bool Contains(string columnName)
            {
                foreach (var columnFooter in this)
                {
                    if (columnFooter.ColumnName == columnName)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Computes one aggregate per call over the rows captured at construction. Each method
        /// returns a double on success and an empty string otherwise, which the refresh methods
        /// show as blank.
        /// </summary>
        private sealed class AggregateCalc
        {
            private hsDataGridView targetGrid;
            private List<DataGridViewRow> validDataRows;

            internal AggregateCalc(hsDataGridView targetGrid)
            {
                this.targetGrid = targetGrid;
                // Snapshot of the rows that are visible and are not the new-row placeholder.
                // Hidden rows are left out, and rows added or changed afterwards are not seen by
                // this instance.
                this.validDataRows = targetGrid.Rows.Cast<DataGridViewRow>().Where(row => row.Visible == true && !row.IsNewRow).ToList();

            }

            /// <summary>
            /// 求平均数
            /// 只适合数值（包括Decimal、Int、Float、Double等）列
            /// </summary>
            /// <param name="columnName"></param>
            /// <returns></returns>
            internal object GetAvgValue(string columnName)
            {
                Type valueType = this.targetGrid.Columns[columnName].ValueType;
                if (valueType == typeof(Decimal) || valueType == typeof(Double) || valueType == typeof(Single) || valueType == typeof(Int32) || valueType == typeof(Int16) || valueType == typeof(Int64) || valueType == typeof(UInt32) || valueType == typeof(UInt16) || valueType == typeof(UInt64))
                {
                    try
                    {
                        var rows = this.validDataRows;
                        if (rows.Count == 0)
                        {
                            return "";
                        }

                        int rowCount = rows.Count;
                        // A single row is its own average, which also avoids the pair loop below.
                        if (rowCount == 1)
                        {
                            return Convert.ToDouble(rows[0].Cells[columnName].Value);
                        }

                        // Rows are taken in pairs and a running mean of the pair means is kept.
                        // This equals the plain mean because every pair has the same weight; an
                        // odd last row is folded in afterwards.
                        bool isEven = rowCount % 2 == 0;
                        int len = isEven ? rowCount : rowCount - 1;

                        double tempAvg = 0d;
                        double avg = 0d;

                        double temp1 = 0d;
                        double temp2 = 0d;

                        for (int i = 0; i < len; i += 2)
                        {
                            temp2 = Convert.ToDouble(rows[i].Cells[columnName].Value);
                            temp1 = Convert.ToDouble(rows[i + 1].Cells[columnName].Value);

                            tempAvg = (temp2 + temp1) / 2d;
                            if (i == 0)
                            {
                                avg = tempAvg;
                            }
                            else
                            {
                                // Incremental mean: after k pairs, avg becomes avg + (pairMean -
                                // avg) / k, with k = i / 2 + 1 using integer division on the even
                                // index i.
                                avg = avg + (tempAvg - avg) / (i / 2 + 1);
                            }
                        }

                        if (!isEven)
                        {
                            double tempLast = Convert.ToDouble(rows[rows.Count - 1].Cells[columnName].Value);
                            // Worked example for 2, 4, 6, 8, 9: len is 4, the pair means 3 and 7
                            // give avg 3 and then 3 + (7 - 3) / 2 = 5, and the last row gives 5 *
                            // 4 / 5 + 9 / 5 = 5.8, the plain mean 29 / 5.
                            avg = avg * ((double)len / Convert.ToDouble(rowCount)) + tempLast / rowCount;
                        }

                        return avg;
                    }
                    catch { return ""; }
                }
                // Reached for non-numeric or unset value types.
                return "";
            }

            /// <summary>
            /// 求最大值
            /// 适合除时间外的所有列
            /// </summary>
            /// <param name="columnName"></param>
            /// <returns></returns>
            internal object GetMaxValue(string columnName)
            {
                // A column whose ValueType is not one of the nine numeric types falls through to
                // the empty string at the end.
                Type valueType = this.targetGrid.Columns[columnName].ValueType;
                var rows = this.validDataRows;
                // No rows gives an empty string rather than a number.
                if (rows.Count == 0)
                {
                    return "";
                }

                // Each branch unboxes the cell value to exactly the column's ValueType, so every
                // visible cell must hold a boxed value of that type; the cast throws for null,
                // DBNull or another numeric type, giving an empty string. Results are returned as
                // double so RefreshText shows them.
                try
                {
                if (valueType == typeof(Decimal))
                {
                    Decimal max = new decimal(0);
                    // Seeded from the first row so the zero initialiser never takes part in the
                    // comparison; values -5, -2 and -9 give -2.
                    max = (Decimal)rows[0].Cells[columnName].Value;//初始值
                    for (int i = 1; i < rows.Count; i++)
                    {
                        Decimal currValue = (Decimal)rows[i].Cells[columnName].Value;
                        max = Math.Max(currValue, max);
                    }
                    // The explicit conversion to double can lose digits beyond double precision.
                    return (double)max;
                }
                if (valueType == typeof(Int32))
                {
                    Int32 max = 0;
                    max = (Int32)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        Int32 currValue = (Int32)rows[i].Cells[columnName].Value;
                        max = Math.Max(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(Int16))
                {
                    Int16 max = 0;
                    max = (Int16)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        Int16 currValue = (Int16)rows[i].Cells[columnName].Value;
                        max = Math.Max(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(Int64))
                {
                    Int64 max = 0;
                    max = (Int64)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        Int64 currValue = (Int64)rows[i].Cells[columnName].Value;
                        max = Math.Max(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(UInt32))
                {
                    UInt32 max = 0;
                    max = (UInt32)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        UInt32 currValue = (UInt32)rows[i].Cells[columnName].Value;
                        max = Math.Max(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(UInt16))
                {
                    UInt16 max = 0;
                    max = (UInt16)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        UInt16 currValue = (UInt16)rows[i].Cells[columnName].Value;
                        max = Math.Max(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(UInt64))
                {
                    UInt64 max = 0;
                    max = (UInt64)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        UInt64 currValue = (UInt64)rows[i].Cells[columnName].Value;
                        max = Math.Max(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(Single))
                {
                    Single max = 0;
                    max = (Single)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        Single currValue = (Single)rows[i].Cells[columnName].Value;
                        max = Math.Max(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(Double))
                {
                    Double max = 0;
                    max = (Double)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        Double currValue = (Double)rows[i].Cells[columnName].Value;
                        max = Math.Max(currValue, max);
                    }
                    // Already a double, so it is returned without conversion.
                    return max;
                }
                }
                catch { return ""; }

                return "";
            }

            /// <summary>
            /// 求最小值
            /// 适合除时间外的所有列
            /// </summary>
            /// <param name="columnName"></param>
            /// <returns></returns>
            internal object GetMinValue(string columnName)
            {
                // Mirrors GetMaxValue with Math.Min, giving the same empty results for no rows,
                // unsupported types and failed unboxing; the locals named max carry the running
                // minimum.
                Type valueType = this.targetGrid.Columns[columnName].ValueType;
                var rows = this.validDataRows;
                if (rows.Count == 0)
                {
                    return "";
                }

                try
                {

                if (valueType == typeof(Decimal))
                {
                    Decimal max = new decimal(0);
                    // Seeded from the first row, so 3, 7 and 1 give 1, and a single row gives its
                    // own value.
                    max = (Decimal)rows[0].Cells[columnName].Value;//初始值
                    for (int i = 1; i < rows.Count; i++)
                    {
                        Decimal currValue = (Decimal)rows[i].Cells[columnName].Value;
                        max = Math.Min(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(Int32))
                {
                    Int32 max = 0;
                    max = (Int32)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        Int32 currValue = (Int32)rows[i].Cells[columnName].Value;
                        max = Math.Min(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(Int16))
                {
                    Int16 max = 0;
                    max = (Int16)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        Int16 currValue = (Int16)rows[i].Cells[columnName].Value;
                        max = Math.Min(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(Int64))
                {
                    Int64 max = 0;
                    max = (Int64)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        Int64 currValue = (Int64)rows[i].Cells[columnName].Value;
                        max = Math.Min(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(UInt32))
                {
                    UInt32 max = 0;
                    max = (UInt32)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        UInt32 currValue = (UInt32)rows[i].Cells[columnName].Value;
                        max = Math.Min(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(UInt16))
                {
                    UInt16 max = 0;
                    max = (UInt16)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        UInt16 currValue = (UInt16)rows[i].Cells[columnName].Value;
                        max = Math.Min(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(UInt64))
                {
                    UInt64 max = 0;
                    max = (UInt64)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        UInt64 currValue = (UInt64)rows[i].Cells[columnName].Value;
                        max = Math.Min(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(Single))
                {
                    Single max = 0;
                    max = (Single)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        Single currValue = (Single)rows[i].Cells[columnName].Value;
                        max = Math.Min(currValue, max);
                    }
                    return (double)max;
                }
                if (valueType == typeof(Double))
                {
                    Double max = 0;
                    max = (Double)rows[0].Cells[columnName].Value;//初始值
                    for (Int32 i = 1; i < rows.Count; i++)
                    {
                        Double currValue = (Double)rows[i].Cells[columnName].Value;
                        max = Math.Min(currValue, max);
                    }
                    return max;
                }
                }
                catch { return ""; }
                return "";
            }

            /// <summary>
            /// 求列总和
            /// 只适合数值（包括Decimal、Int、Float、Double等）列
            /// </summary>
            /// <param name="columnName"></param>
            /// <returns></returns>
            internal object GetSumValue(string columnName)
            {
                // DataGridViewColumnCollection's string indexer returns null for an unknown name,
                // which yields an empty string here.
                if (this.targetGrid.Columns[columnName] == null)
                {
                    return "";
                }

                Type valueType = this.targetGrid.Columns[columnName].ValueType;
                double sum = 0d;
                // Same nine numeric types as GetAvgValue; any other type returns an empty string
                // without reading cells.
                if (valueType == typeof(Decimal) || valueType == typeof(Double) || valueType == typeof(Single) || valueType == typeof(Int32) || valueType == typeof(Int16) || valueType == typeof(Int64) || valueType == typeof(UInt32) || valueType == typeof(UInt16) || valueType == typeof(UInt64))
                {
                    var rows = this.validDataRows;
                    if (rows.Count == 0)
                    {
                        // No rows gives a blank footer, not 0.
                        return "";
                    }
                    try
                    {
                        foreach (DataGridViewRow row in rows)
                        {
                            sum += Convert.ToDouble(row.Cells[columnName].Value);
                        }
                        return sum;
                    }
                    catch { return ""; }
                }
                return "";
            }

        }


    }




}
