/*
 * A DataGridView text-box cell that holds decimal values and is edited with
 * DataGridViewNumericEditingControl. When editing begins, InitializeEditingControl copies the
 * owning DataGridViewNumericColumn's decimal places, minimum, maximum and thousands-separator
 * setting onto the control, then loads the cell's stored value into it. New rows start at 0M, and
 * ParseFormattedValue turns whatever the editor returns into text before the base class parses it
 * into a decimal.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    public class DataGridViewNumericCell : DataGridViewTextBoxCell
    {
        private static Type defaultEditType = typeof(DataGridViewNumericEditingControl);
        private static Type defaultValueType = typeof(decimal);

        public DataGridViewNumericCell() : base()
        {
            
        }

        public override Type EditType
        {
            get
            {
                return DataGridViewNumericCell.defaultEditType;
            }
        }

        public override Type ValueType
        {
            get
            {
                return DataGridViewNumericCell.defaultValueType;
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return 0M;
            }
        }

        public DataGridViewNumericColumn Column
        {
            get
            {
                // Null when the cell sits in a column that is not a DataGridViewNumericColumn.
                return this.OwningColumn as DataGridViewNumericColumn;
            }
        }

        public override void InitializeEditingControl(int rowIndex,
            object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            var editingControl = this.DataGridView.EditingControl as
                DataGridViewNumericEditingControl;

            // If the grid is hosting some other editing control, none of the numeric settings are
            // applied.
            if (editingControl == null)
            {
                return;
            }
            editingControl.MinAllow = true;
            editingControl.MaxAllow = true;
            editingControl.DecimalPlaces = this.Column.DecimalPlaces;
            editingControl.Minimum = this.Column.Minimum;
            editingControl.Maximum = this.Column.Maximum;
            editingControl.ThousandsSeparator = this.Column.ThousandsSeparator;

            // The stored value is read here instead of initialFormattedValue, so the control
            // receives the raw number and not its display text.
            object cellValue = this.DataGridView.Rows[rowIndex].Cells[ColumnIndex].Value;
            // DBNull becomes 0M; for example, a stored 12.5 becomes 12.5M, and a null reference
            // also yields 0 through Convert.ToDecimal.
            decimal val = cellValue is DBNull ? 0M : Convert.ToDecimal(cellValue);

            editingControl.Value = val;

        }

        public override object ParseFormattedValue(object formattedValue,
           DataGridViewCellStyle cellStyle,
           TypeConverter formattedValueTypeConverter,
           TypeConverter valueTypeConverter)
        {
            // A decimal handed back by the editor becomes text here, so the base parse always gets
            // a string; a null becomes an empty string.
            formattedValue = Convert.ToString(formattedValue);
            return base.ParseFormattedValue(formattedValue, cellStyle,
                formattedValueTypeConverter, valueTypeConverter);
        }
    }
}
