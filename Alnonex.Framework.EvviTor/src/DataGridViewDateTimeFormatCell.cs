/*
 * Shows a long cell value as a date or a time by reading its digits as yyyyMMdd or HHmmss, and
 * edits it with DataGridViewDateTimeFormatEditingControl. The owning
 * DataGridViewDateTimeFormatColumn supplies FormatType, which picks the date or time reading, and
 * Format, the display pattern. GetFormattedValue turns the stored number into display text,
 * InitializeEditingControl loads the number into the editor, and ParseFormattedValue turns the
 * editor's DateTime back into digits that the base class converts to the long ValueType. Zero
 * stands for an empty value.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    public class DataGridViewDateTimeFormatCell : DataGridViewTextBoxCell
    {
        public DataGridViewDateTimeFormatCell()
        {
        }
        private static Type defaultEditType = typeof(DataGridViewDateTimeFormatEditingControl);
        private static Type defaultValueType = typeof(long);

        public override Type EditType
        {
            get
            {
                return DataGridViewDateTimeFormatCell.defaultEditType;
            }
        }
        public override Type ValueType
        {
            get
            {
                return DataGridViewDateTimeFormatCell.defaultValueType;
            }
        }
        public override Object DefaultNewRowValue
        {
            get
            {
                // New rows start at 0, which displays as blank.
                return 0;
            }
        }

        public DataGridViewDateTimeFormatColumn Column
        {
            get
            {
                // Null when the cell sits in another column type; the methods below read
                // FormatType and Format through this property.
                return this.OwningColumn as DataGridViewDateTimeFormatColumn;
            }
        }
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            string convertedValue = "";
            try
            {
                long valueInt64 = Convert.ToInt64(value);
                if (valueInt64 == 0)
                {
                    convertedValue = "";
                }
                else if (this.Column.FormatType == DataGridViewDateTimeFormatColumn.FormatTypes.Date)
                {
                    DateTime valueDate = System.DateTime.ParseExact(valueInt64.ToString(), "yyyyMMdd", null);
                    convertedValue = valueDate.ToString(this.Column.Format);
                }
                else if (this.Column.FormatType == DataGridViewDateTimeFormatColumn.FormatTypes.Time)
                {
                    // Times are stored without leading zeros, so they are padded to six digits:
                    // 93000 becomes 093000 and is read as 09:30:00.
                    convertedValue = System.DateTime.ParseExact(valueInt64.ToString().PadLeft(6, '0'), "HHmmss", null).ToString(this.Column.Format);
                }
            }
            catch (Exception)
            {
                // A value that is not a valid number, date or time is shown as its raw text.
                convertedValue = value.ToString();
            }
            
            return base.GetFormattedValue(convertedValue, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewDateTimeFormatEditingControl dtp = this.DataGridView.EditingControl as DataGridViewDateTimeFormatEditingControl;
            if (dtp == null)
            {
                return;
            }

            long nColumnValue = 0;
            try
            {
                nColumnValue = Convert.ToInt64(this.DataGridView.Rows[rowIndex].Cells[this.ColumnIndex].Value);
            }
            catch (Exception)
            {
                // Values that cannot be read as a number open the picker like an empty value.
            }
            DateTime parsedValue;
            if (this.Column.FormatType == DataGridViewDateTimeFormatColumn.FormatTypes.Date)
            {
                if (nColumnValue == 0)
                {
                    dtp.Value = System.DateTime.Now;
                }
                dtp.Format = DateTimePickerFormat.Short;
                dtp.ShowUpDown = false;
                // A zero or unparsable date opens the editor at the current date and time.
                dtp.Value = nColumnValue != 0 && System.DateTime.TryParseExact(nColumnValue.ToString(), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out parsedValue) ? parsedValue : System.DateTime.Now;
                return;
            }
            else if (this.Column.FormatType == DataGridViewDateTimeFormatColumn.FormatTypes.Time)
            {
                // Times are edited with up-down buttons, while dates use the drop-down calendar.
                dtp.Format = DateTimePickerFormat.Time;
                dtp.ShowUpDown = true;
                dtp.Value = nColumnValue != 0 && System.DateTime.TryParseExact(nColumnValue.ToString().PadLeft(6, '0'), "HHmmss", null, System.Globalization.DateTimeStyles.None, out parsedValue) ? parsedValue : System.DateTime.Now;
            }
        }

        public override Object ParseFormattedValue(Object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            //EndEdit调用这个函数。EndEdit编辑完成才执行，编辑正在进行不执行。
            if (this.Column.FormatType == DataGridViewDateTimeFormatColumn.FormatTypes.Date)
            {
                // formattedValue is the DateTime from the editor here; it becomes the eight
                // yyyyMMdd digits, which the base call converts to the long ValueType.
                DateTime value = (DateTime)formattedValue;
                formattedValue = value.ToString("yyyyMMdd");
            }
            else if (this.Column.FormatType == DataGridViewDateTimeFormatColumn.FormatTypes.Time)
            {
                // Times become HHmmss digits, so 09:05:07 gives 090507 and is stored as 90507,
                // which GetFormattedValue pads back to six digits.
                formattedValue = ((DateTime)formattedValue).ToString("HHmmss");
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }
}
