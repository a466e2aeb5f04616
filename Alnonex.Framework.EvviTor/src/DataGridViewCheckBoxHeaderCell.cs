/*
 * Draws a check box in the centre of a grid column header and keeps it in step with the check box
 * cells below it. Paint records where the box was drawn and, on the first paint outside the
 * designer, subscribes the cell to the grid's CellValueChanged and CurrentCellDirtyStateChanged
 * events. A click inside the recorded box flips _checked and writes that value into every row's
 * cell of the column. Edits to a cell of the column are committed at once and trigger a rescan of
 * all rows, so the header shows checked only while every row is checked.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using System.ComponentModel;
using System;

namespace Alnonex.Framework.EvviTor
{
    public class DataGridViewCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        #region Fields

        /// <summary>
        /// Header state, changed by clicks and by the row scan and only read by Paint.
        /// </summary>
        private bool _checked;
        private Point _cellLocation = new Point();
        /// <summary>
        /// Box position in grid coordinates and glyph size from the last Paint, used for hit
        /// testing in OnMouseClick; both stay zero until the first paint.
        /// </summary>
        private Point checkBoxLocation;
        private Size checkBoxSize;

        private CheckBoxState _cbState = CheckBoxState.UncheckedNormal;

        #endregion

        #region constructor

        public DataGridViewCheckBoxHeaderCell()
        {
            Value = "";
        }

        #endregion

        #region override

        private bool isBindCellEvent = false;

        protected override void Paint(Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates dataGridViewElementState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            //父类绘制，在此修改
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
                value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // isBindCellEvent limits the subscription to one per cell, and removing the handlers
            // before adding them keeps a handler from being attached twice.
            if (!isBindCellEvent
                && DataGridView != null
                && LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime
                )
            {
                //设计模式中不绑定，否则加载之后表头会变成空白
                //绑定数据
                DataGridView.CellValueChanged -= new DataGridViewCellEventHandler(DataGridView_CellValueChanged);
                DataGridView.CurrentCellDirtyStateChanged -= new EventHandler(DataGridView_CurrentCellDirtyStateChanged);

                DataGridView.CellValueChanged += new DataGridViewCellEventHandler(DataGridView_CellValueChanged);
                DataGridView.CurrentCellDirtyStateChanged += new EventHandler(DataGridView_CurrentCellDirtyStateChanged);
                isBindCellEvent = true;
            }

            //获取Check框大小
            CheckBoxState state = CheckBoxState.UncheckedNormal;
            // This local hides the field of the same name; the computed point is copied to the
            // field below.
            Point checkBoxLocation = new Point(0, 0);
            Size checkBoxSize = CheckBoxRenderer.GetGlyphSize(graphics, state);


            //check框的坐标
            Point point = cellBounds.Location;
            // Centres the glyph: for a 100-wide cell at X 200 and a 13-wide glyph, X is 200 + 50 -
            // 6 = 244.
            checkBoxLocation.X = point.X + cellBounds.Width / 2 - checkBoxSize.Width / 2;
            checkBoxLocation.Y = cellBounds.Location.Y + cellBounds.Height / 2 - checkBoxSize.Height / 2;

            //保存以备需要
            _cellLocation = cellBounds.Location;
            this.checkBoxLocation = checkBoxLocation;
            this.checkBoxSize = checkBoxSize;

            if (_checked)
                _cbState = CheckBoxState.CheckedNormal;
            else
                _cbState = CheckBoxState.UncheckedNormal;

            CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, _cbState);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (this.DataGridView.ReadOnly)
            {
                return;
            }

            //列属性为只读也不行
            if (this.OwningColumn.ReadOnly)
            {
                return;
            }

            // Mouse coordinates are relative to the cell, so the cell's painted location is added
            // before comparing them with checkBoxLocation, which is in grid coordinates.
            Point p = new Point(e.X + _cellLocation.X, e.Y + _cellLocation.Y);
            if (p.X >= checkBoxLocation.X && p.X <= checkBoxLocation.X + checkBoxSize.Width &&
                p.Y >= checkBoxLocation.Y && p.Y <= checkBoxLocation.Y + checkBoxSize.Height)
            {
                //选中Check框

                //获取当前DataGridView的当前cell
                //在函数最后恢复当前cell，避免强制刷新DataGridView的时候无意中修改了它
                DataGridViewCell currentCell = this.DataGridView.CurrentCell;

                _checked = !_checked;
                //设置全部选中或者全部非选中
                RaiseSelectAllCellsOnClicked(_checked);

                //解决 区域选定时CurrentCell为NULL，而下面的Invalidate会引发Assert错误
                this.DataGridView.CurrentCell = null;

                //强制刷新DataGridView
                this.DataGridView.InvalidateColumn(e.ColumnIndex);

                //恢复当前cell
                this.DataGridView.CurrentCell = currentCell;
            }

            base.OnMouseClick(e);
        }

        private void RaiseSelectAllCellsOnClicked(bool state)
        {
            // Only a DataGridViewCheckBoxColumn has its rows written; for other column types no
            // row changes.
            if (!(this.DataGridView.Columns[this.ColumnIndex] is DataGridViewCheckBoxColumn))
                return;

            DataGridViewCheckBoxCell cell = null;
            // Setting each Value raises CellValueChanged, and the handler below then recomputes
            // _checked from all rows.
            foreach (DataGridViewRow row in DataGridView.Rows)
            {
                cell = row.Cells[this.ColumnIndex] as DataGridViewCheckBoxCell;
                if (cell != null)
                {
                    //设置每行的值
                    cell.Value = state;
                }
            }
        }
        private void DataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView dataSender = sender as DataGridView;
            DataGridViewCheckBoxColumn oldColumn = this.OwningColumn as DataGridViewCheckBoxColumn;
            if (oldColumn == null || dataSender == null || dataSender.CurrentCell == null)
                return;
            //解决 鼠标小键盘编辑CheckBox框时不刷新表头的问题
            //行序号和列序号都大于0说明不是表头值，且owning列序号大于0，如果等于当前编辑格子的列则提交编辑
            if (dataSender.CurrentCell.RowIndex >= 0 && dataSender.CurrentCell.ColumnIndex >= 0
                && this.OwningColumn.Index >= 0 && dataSender.CurrentCell.ColumnIndex == this.OwningColumn.Index)
            {
                // Committing on every dirty change in the owning column makes CellValueChanged
                // fire as soon as a check box is toggled, not only when the current cell is left.
                dataSender.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void DataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //简单处理，缺点：带有状态栏的表格，一但行数发生变化header的选择状态不会跟着自动变动。
            //行序号和列序号都大于0说明不是表头值，且owning列序号大于0，且等于变化格子的列
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0
                && this.OwningColumn.Index >= 0 && e.ColumnIndex == this.OwningColumn.Index)
            {
                DataGridView grdSender = sender as DataGridView;
                DataGridViewCheckBoxColumn oldColumn = this.OwningColumn as DataGridViewCheckBoxColumn;
                if (grdSender == null || oldColumn == null)
                    return;

                // checkState starts true, so a grid with no rows leaves the header checked; any
                // row whose formatted value is not a true bool makes it false.
                bool checkState = true;
                bool cellState = false;
                object cellObj = null;
                //遍历DataGridView的所有行，只要有一行没有选中，表头就不是CheckBox[Checked]
                foreach (DataGridViewRow row in grdSender.Rows)
                {
                    cellObj = row.Cells[oldColumn.Name].FormattedValue;
                    cellState = cellObj is bool ? (bool)cellObj : false;
                    if (cellState == false)
                    {
                        checkState = false;
                        break;
                    }
                }

                if (_checked != checkState)//如有必要才改变状态
                {
                    _checked = checkState;
                    // InvalidateCell runs only on a real change and repaints the header with the
                    // new state.
                    this.DataGridView.InvalidateCell(this);
                }
            }
        }

        #endregion
    }
}
