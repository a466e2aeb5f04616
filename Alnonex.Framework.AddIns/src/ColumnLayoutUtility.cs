using System.Collections.Generic;
using System.Windows.Forms;

namespace Alnonex.Framework.AddIns
{
    /// <summary>
    /// Lays out the columns of a plain grid (hsDataGridView) from Resources\ColumnLayout.xml: the layout
    /// group is the query's function number, the grid is found by the grid's Name.
    /// </summary>
    static class ColumnLayoutUtility
    {
        private static MyColumnLayout columnLayout = new MyColumnLayout();

        /// <summary>
        /// Adds the layout's columns the grid does not have yet (bound to the field of the same name) and
        /// sets caption, width, visibility, freezing and order of all of them. Columns named in
        /// hiddenColumns stay hidden. A grid the layout does not name is left as it is.
        /// </summary>
        public static void LoadColumnLayout(string groupName, DataGridView grid, IList<string> hiddenColumns = null)
        {
            MyGroup group = columnLayout.findGroupByName(groupName);
            MyGrid myGrid = group == null ? null : group.findGridByName(grid.Name);
            if (myGrid == null) return;
            foreach (MyGrid.Column layoutColumn in myGrid.ColumnList)
            {
                DataGridViewColumn column = grid.Columns[layoutColumn.Name];
                if (column == null)
                {
                    column = new DataGridViewTextBoxColumn();
                    column.Name = layoutColumn.Name;
                    column.DataPropertyName = layoutColumn.Name;
                    grid.Columns.Add(column);
                }
                column.HeaderText = layoutColumn.HeaderText;
                if (layoutColumn.Width != 0) column.Width = layoutColumn.Width;
                column.Visible = layoutColumn.Visible && (hiddenColumns == null || !hiddenColumns.Contains(layoutColumn.Name));
                column.Frozen = layoutColumn.Frozen;
            }
            // An AutoSize header row grows to its captions as columns come (Windows); Mono leaves it as high as set.
            if (grid.ColumnHeadersHeightSizeMode == DataGridViewColumnHeadersHeightSizeMode.AutoSize)
                grid.AutoResizeColumnHeadersHeight();
            foreach (MyGrid.Column layoutColumn in myGrid.ColumnList)
            {
                if (layoutColumn.DisplayIndex < grid.Columns.Count)
                {
                    grid.Columns[layoutColumn.Name].DisplayIndex = layoutColumn.DisplayIndex;
                }
            }
        }
    }
}
