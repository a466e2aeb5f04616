// Stand-in for DevExpress.XtraGrid (the DevExpress data grid, not available here), built on a Windows Forms
// DataGridView: a GridControl shows the rows of its DataSource through its MainView (a GridView), whose
// GridColumns say which fields show, with which captions and widths; display text, focus, selection,
// clicks, hit tests and footer sums work as part 004 uses them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid control: hosts the rows shown by its main view.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        internal readonly DataGridView Grid;
        internal readonly Label Footer;
        private object dataSource;
        private BaseView mainView;
        private readonly Repository.ViewRepositoryCollection viewCollection = new Repository.ViewRepositoryCollection();

        public GridControl()
        {
            Grid = new DataGridView();
            Grid.Dock = DockStyle.Fill;
            Grid.AutoGenerateColumns = false;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToResizeRows = false;
            Grid.ReadOnly = true;
            Grid.MultiSelect = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.BackgroundColor = Color.White;
            Grid.BorderStyle = BorderStyle.None;
            Grid.EnableHeadersVisualStyles = false;
            Grid.RowHeadersVisible = false;
            Footer = new Label();
            Footer.Dock = DockStyle.Bottom;
            Footer.Height = 22;
            Footer.TextAlign = ContentAlignment.MiddleLeft;
            Footer.Visible = false;
            Controls.Add(Grid);
            Controls.Add(Footer);
        }

        /// <summary>The rows to show: a DataTable, a DataView or any list.</summary>
        [DefaultValue(null)]
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                GridView view = mainView as GridView;
                if (view != null) view.Rebind();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                {
                    if (!viewCollection.Contains(value)) viewCollection.Add(value);
                    value.GridControl = this;
                }
            }
        }

        public Repository.ViewRepositoryCollection ViewCollection { get { return viewCollection; } }

        /// <summary>
        /// BeginInit does nothing in this stub, unlike DevExpress, which holds back updates until
        /// EndInit. Here, columns added and a data source set during initialization rebind the grid
        /// at once.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { GridView view = mainView as GridView; if (view != null) view.Rebind(); }
    }

    /// <summary>Sum of one column shown in group footers.</summary>
    public class GridGroupSummaryItem
    {
        public string FieldName { get; set; }
        public DevExpress.Data.SummaryItemType SummaryType { get; set; }
        public string DisplayFormat { get; set; }
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    /// <summary>
    /// Group summaries are only kept in this stub and never computed or shown, unlike DevExpress,
    /// which shows them in the group footers of a grouped view. This stub has no grouping at all.
    /// </summary>
    public class GridGroupSummaryItemCollection : Collection<GridGroupSummaryItem> { }

    /// <summary>Total of one column shown in the view's footer.</summary>
    public class GridColumnSummaryItem
    {
        public GridColumnSummaryItem() { SummaryType = DevExpress.Data.SummaryItemType.None; DisplayFormat = "{0}"; }
        public DevExpress.Data.SummaryItemType SummaryType { get; set; }
        public string DisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraGrid.Repository
{
    /// <summary>The views a grid control owns.</summary>
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView v in views) if (!Contains(v)) Add(v);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>One column of a view: which field it shows, under which caption and how wide.</summary>
    public class GridColumn
    {
        private bool visible = true;
        internal int width = 75;
        private string caption;

        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            SummaryItem = new GridColumnSummaryItem();
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get { return caption ?? FieldName; } set { caption = value; } }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public GridColumnSummaryItem SummaryItem { get; private set; }
        public GridView View { get; internal set; }

        private void Changed() { if (View != null) View.Rebind(); }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }

        /// <summary>The column bound to the field, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }

        public GridColumn ColumnByName(string name)
        {
            return this.FirstOrDefault(c => c.Name == name);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = view;
            base.InsertItem(index, item);
            view.Rebind();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.Rebind();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn c in this) c.View = null;
            base.ClearItems();
            view.Rebind();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A view of a grid control.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null) OnGridControlAttached();
            }
        }

        protected virtual void OnGridControlAttached() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>Lets a handler replace the text a cell shows for its value.</summary>
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
        {
            Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex;
        }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; private set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

    public class GridViewAppearances
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class GridOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        /// <summary>
        /// ShowGroupPanel and GroupFooterShowMode are only stored in this stub, which has no group
        /// panel or group footers. In DevExpress they show or hide those parts of the view.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; } = GroupFooterShowMode.VisibleIfExpanded;
    }

    public class GridOptionsBehavior { public bool Editable { get; set; } = true; }
    /// <summary>
    /// AllowFilter, like EnableColumnMenu and EnableAppearanceFocusedCell below, is only stored in
    /// this stub and changes nothing on the DataGridView. In DevExpress these switch the filter UI,
    /// the column header menu and the focused cell's look.
    /// </summary>
    public class GridOptionsCustomization { public bool AllowFilter { get; set; } = true; public bool AllowColumnMoving { get; set; } = true; }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; }

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle; Column = column;
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>
    /// The table view: shows the grid control's rows under its columns (or under every field of the data
    /// when it has none), and reports focus, selection and clicks by row handle (the row's index on screen).
    /// </summary>
    public class GridView : BaseView
    {
        private readonly GridColumnCollection columns;
        private int rowHeight = -1;
        private int columnPanelRowHeight = -1;

        public GridView()
        {
            columns = new GridColumnCollection(this);
            Appearance = new GridViewAppearances();
            OptionsView = new GridOptionsView();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsMenu = new GridOptionsMenu();
            OptionsSelection = new GridOptionsSelection();
            GroupSummary = new GridGroupSummaryItemCollection();
        }

        public GridColumnCollection Columns { get { return columns; } }
        public GridViewAppearances Appearance { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridGroupSummaryItemCollection GroupSummary { get; private set; }
        /// <summary>
        /// FocusRectStyle and GroupRowHeight are only stored in this stub and never applied,
        /// whereas DevExpress uses them when drawing the focus frame and group rows.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int GroupRowHeight { get; set; }
        public int RowHeight { get { return rowHeight; } set { rowHeight = value; ApplyLook(); } }
        public int ColumnPanelRowHeight { get { return columnPanelRowHeight; } set { columnPanelRowHeight = value; ApplyLook(); } }

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowCellClickEventHandler RowCellClick;
        public event MouseEventHandler MouseDown;
        public event EventHandler DoubleClick;
        public event EventHandler GotFocus;

        private DataGridView Grid { get { return GridControl == null ? null : GridControl.Grid; } }

        protected override void OnGridControlAttached()
        {
            DataGridView g = Grid;
            g.CellFormatting += Grid_CellFormatting;
            g.CellMouseClick += Grid_CellMouseClick;
            g.MouseDown += (s, e) => { if (MouseDown != null) MouseDown(this, e); };
            g.DoubleClick += (s, e) => { if (DoubleClick != null) DoubleClick(this, e); };
            g.GotFocus += (s, e) => { if (GotFocus != null) GotFocus(this, e); };
            g.DataBindingComplete += (s, e) => UpdateFooter();
            // a width the user gives a screen column (not filled by the grid) is kept by its view column for the next rebind
            g.ColumnWidthChanged += (s, e) => { GridColumn c = e.Column.Tag as GridColumn; if (c != null && g.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.None) c.width = e.Column.Width; };
            Rebind();
        }

        public override void EndInit() { Rebind(); }

        /// <summary>Builds the screen columns from the view's columns (or the data's fields) and binds the rows.</summary>
        internal void Rebind()
        {
            DataGridView g = Grid;
            if (g == null) return;
            object source = GridControl.DataSource;
            g.DataSource = null;
            g.Columns.Clear();
            if (columns.Count > 0)
            {
                foreach (GridColumn c in columns)
                {
                    DataGridViewTextBoxColumn dc = new DataGridViewTextBoxColumn();
                    dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                    dc.DataPropertyName = c.FieldName;
                    dc.HeaderText = c.Caption;
                    dc.Width = c.Width;
                    dc.Visible = c.Visible;
                    dc.Tag = c;
                    dc.SortMode = DataGridViewColumnSortMode.Automatic;
                    dc.DefaultCellStyle.Alignment = Align(c.AppearanceCell.TextOptions.HAlignment);
                    dc.HeaderCell.Style.Alignment = Align(c.AppearanceHeader.TextOptions.HAlignment);
                    g.Columns.Add(dc);
                }
            }
            else
            {
                // Without view columns, this stub builds screen columns only for a DataTable or
                // DataView. Any other list shows no columns, because AutoGenerateColumns is off.
                // DevExpress instead creates columns from the fields of any bound list.
                DataTable table = TableOf(source);
                if (table != null)
                {
                    foreach (DataColumn col in table.Columns)
                    {
                        DataGridViewTextBoxColumn dc = new DataGridViewTextBoxColumn();
                        dc.Name = col.ColumnName;
                        dc.DataPropertyName = col.ColumnName;
                        dc.HeaderText = col.Caption;
                        g.Columns.Add(dc);
                    }
                }
            }
            ApplyLook();
            g.DataSource = source;
            UpdateFooter();
        }

        private static DataGridViewContentAlignment Align(HorzAlignment a)
        {
            switch (a)
            {
                case HorzAlignment.Center: return DataGridViewContentAlignment.MiddleCenter;
                case HorzAlignment.Far: return DataGridViewContentAlignment.MiddleRight;
                default: return DataGridViewContentAlignment.MiddleLeft;
            }
        }

        private static DataTable TableOf(object source)
        {
            if (source is DataTable) return (DataTable)source;
            if (source is DataView) return ((DataView)source).Table;
            return null;
        }

        private void ApplyLook()
        {
            DataGridView g = Grid;
            if (g == null) return;
            g.RowHeadersVisible = OptionsView.ShowIndicator;
            g.ReadOnly = !OptionsBehavior.Editable;
            g.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (rowHeight > 0) g.RowTemplate.Height = rowHeight;
            if (columnPanelRowHeight > 0)
            {
                g.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                g.ColumnHeadersHeight = columnPanelRowHeight;
            }
            if (Appearance.HeaderPanel.Options.UseBackColor) g.ColumnHeadersDefaultCellStyle.BackColor = Appearance.HeaderPanel.BackColor;
            if (OptionsView.EnableAppearanceOddRow && Appearance.OddRow.Options.UseBackColor) g.RowsDefaultCellStyle.BackColor = Appearance.OddRow.BackColor;
            if (OptionsView.EnableAppearanceEvenRow && Appearance.EvenRow.Options.UseBackColor) g.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor;
            if (Appearance.FocusedRow.Options.UseBackColor) g.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
            else if (Appearance.SelectedRow.Options.UseBackColor) g.DefaultCellStyle.SelectionBackColor = Appearance.SelectedRow.BackColor;
            g.DefaultCellStyle.SelectionForeColor = g.DefaultCellStyle.ForeColor.IsEmpty ? Color.Black : g.DefaultCellStyle.ForeColor;
        }

        /// <summary>Shows the footer totals of the columns that sum (when the footer is on).</summary>
        private void UpdateFooter()
        {
            if (GridControl == null) return;
            Label footer = GridControl.Footer;
            footer.Visible = OptionsView.ShowFooter;
            if (!OptionsView.ShowFooter) return;
            DataTable table = TableOf(GridControl.DataSource);
            List<string> parts = new List<string>();
            foreach (GridColumn c in columns)
            {
                // Only Sum totals are shown in this stub, as one line of text in a label under the
                // grid. Min, Max, Count, Average and Custom totals are skipped, unlike DevExpress,
                // which computes each kind and shows it under its own column.
                if (!c.Visible || c.SummaryItem.SummaryType != DevExpress.Data.SummaryItemType.Sum) continue;
                decimal sum = 0;
                // The stub adds up every row of the underlying table that is not deleted, so a
                // DataView's RowFilter is ignored. If the source is neither a table nor a view,
                // the total is 0. DevExpress totals only the rows the view shows.
                if (table != null && table.Columns.Contains(c.FieldName))
                {
                    foreach (DataRow r in table.Rows)
                    {
                        if (r.RowState == DataRowState.Deleted) continue;
                        decimal v;
                        if (decimal.TryParse(Convert.ToString(r[c.FieldName]), out v)) sum += v;
                    }
                }
                parts.Add(c.Caption + " " + string.Format(c.SummaryItem.DisplayFormat ?? "{0}", sum));
            }
            footer.Text = string.Join("    ", parts.ToArray());
        }

        private GridColumn ColumnOf(int columnIndex)
        {
            DataGridView g = Grid;
            if (g == null || columnIndex < 0 || columnIndex >= g.Columns.Count) return null;
            GridColumn c = g.Columns[columnIndex].Tag as GridColumn;
            if (c != null) return c;
            // a column shown for a field of the data when the view has no columns of its own
            DataGridViewColumn dc = g.Columns[columnIndex];
            c = new GridColumn();
            c.Name = dc.Name; c.FieldName = dc.DataPropertyName; c.Caption = dc.HeaderText;
            dc.Tag = c;
            return c;
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (CustomColumnDisplayText == null || e.RowIndex < 0) return;
            GridColumn column = ColumnOf(e.ColumnIndex);
            if (column == null) return;
            object value = e.Value;
            string text = value == null || value == DBNull.Value ? "" : Convert.ToString(value);
            CustomColumnDisplayTextEventArgs args = new CustomColumnDisplayTextEventArgs(column, value, text, e.RowIndex);
            CustomColumnDisplayText(this, args);
            e.Value = args.DisplayText;
            e.FormattingApplied = true;
            if (column.AppearanceCell.Options.UseForeColor) e.CellStyle.ForeColor = column.AppearanceCell.ForeColor;
        }

        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (RowCellClick == null || e.RowIndex < 0) return;
            RowCellClick(this, new RowCellClickEventArgs(e, e.RowIndex, ColumnOf(e.ColumnIndex)));
        }

        /// <summary>Number of rows shown.</summary>
        public int RowCount { get { return Grid == null ? 0 : Grid.Rows.Count; } }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public int[] GetSelectedRows()
        {
            if (Grid == null) return new int[0];
            return Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        /// <summary>Handle of the row with the focus, or GridControl.InvalidRowHandle when there is none.</summary>
        public int FocusedRowHandle
        {
            get
            {
                DataGridView g = Grid;
                if (g == null || g.Rows.Count == 0) return GridControl.InvalidRowHandle;
                if (g.CurrentCell != null) return g.CurrentCell.RowIndex;
                return g.SelectedRows.Count > 0 ? g.SelectedRows[0].Index : GridControl.InvalidRowHandle;
            }
            set
            {
                DataGridView g = Grid;
                if (g == null || value < 0 || value >= g.Rows.Count) return;
                DataGridViewCell cell = g.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) { try { g.CurrentCell = cell; } catch (InvalidOperationException) { } }
                g.ClearSelection();
                g.Rows[value].Selected = true;
            }
        }

        public void SelectRow(int rowHandle)
        {
            DataGridView g = Grid;
            if (g == null || rowHandle < 0 || rowHandle >= g.Rows.Count) return;
            if (!g.MultiSelect) g.ClearSelection();
            g.Rows[rowHandle].Selected = true;
        }

        /// <summary>The data row behind the row handle, or null.</summary>
        public DataRow GetDataRow(int rowHandle)
        {
            DataGridView g = Grid;
            if (g == null || rowHandle < 0 || rowHandle >= g.Rows.Count) return null;
            DataRowView drv = g.Rows[rowHandle].DataBoundItem as DataRowView;
            return drv == null ? null : drv.Row;
        }

        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

        public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo CalcHitInfo(Point pt)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo();
            DataGridView g = Grid;
            if (g == null) return hi;
            DataGridView.HitTestInfo t = g.HitTest(pt.X, pt.Y);
            hi.InRow = t.RowIndex >= 0 && (t.Type == DataGridViewHitTestType.Cell || t.Type == DataGridViewHitTestType.RowHeader);
            hi.RowHandle = t.RowIndex >= 0 ? t.RowIndex : GridControl.InvalidRowHandle;
            hi.Column = ColumnOf(t.ColumnIndex);
            return hi;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What lies under a point of the view.</summary>
    public class GridHitInfo
    {
        public bool InRow { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
    }
}
