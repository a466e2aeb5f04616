/*
 * Defines a DataGridView text cell that holds DateTime values, shows them as a short date and
 * edits them through DataGridViewDateTimeEditingControl. When editing starts, the base class
 * prepares the hosted control and the cell then copies its stored DateTime into it. A new row
 * starts with the current date and time.
 */
using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// DataGridView中显示日期的单元格
    /// </summary>
    public class DataGridViewDateTimeCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataGridViewDateTimeCell()
            : base()
        {
            // "d" is the standard short date format, so any time of day stored in the value is not
            // shown.
            this.Style.Format = "d";
        }

        /// <summary>
        /// 初始化Editing控件事件函数
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="initialFormattedValue">初始值</param>
        /// <param name="dataGridViewCellStyle">样式</param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // 调用基类方法
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                dataGridViewCellStyle);

            // 设置控件的值
            DataGridViewDateTimeEditingControl ctl =
                   DataGridView.EditingControl as DataGridViewDateTimeEditingControl;

            // The cell value is read directly rather than taken from initialFormattedValue, so the
            // control receives a DateTime and not the formatted text.
            object value = DataGridView.Rows[rowIndex].Cells[ColumnIndex].Value;
            // If the grid hosts some other editing control, or the cell holds null or a
            // non-DateTime value, the control's value is left as it was.
            if (ctl != null && value is DateTime)
            {
                ctl.Value = (DateTime)value;
            }
        }


        /// <summary>
        /// 用于编辑的控件类型
        /// </summary>
        public override Type EditType
        {
            // 返回日期编辑控件类型
            get { return typeof(DataGridViewDateTimeEditingControl); }
        }

        /// <summary>
        /// 单元格的值类型
        /// </summary>
        public override Type ValueType
        {
            // 返回日期类型
            get { return typeof(System.DateTime); }
        }

        /// <summary>
        /// 添加新行单元格的默认值
        /// </summary>
        public override object DefaultNewRowValue
        {
            // 返回当前日期
            get { return System.DateTime.Now; }
        }

    }

}
