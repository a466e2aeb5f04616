/*
 * A DataGridView column whose cells are DataGridViewDateTimeFormatCell, holding a format string
 * (default "yyyy-MM-dd") and a Date/Time format type, both shown in the designer. The template
 * setter guards the cell type, and Clone carries both settings over to copies.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace  Alnonex.Framework.EvviTor
{
    public class DataGridViewDateTimeFormatColumn : DataGridViewColumn 
    {
        public DataGridViewDateTimeFormatColumn()
            : base(new DataGridViewDateTimeFormatCell())
        {
        }

        /// <summary>
        /// Left unset, this is FormatTypes.Date, the enum's zero value.
        /// </summary>
        DataGridViewDateTimeFormatColumn.FormatTypes formatType;
        string format = "yyyy-MM-dd";

        [Browsable(true)]
        public string Format
        {
            get { return format; }
            set { format = value; }
        }

        [Browsable(true)]
        public DataGridViewDateTimeFormatColumn.FormatTypes FormatType
        {
            get { return formatType; }
            set { formatType = value; }
        }
        public enum FormatTypes
        {
            Date = 0,
            Time = 1,

        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            // A null template goes straight to the base. Any other value throws
            // InvalidCastException unless its type is assignable from
            // DataGridViewDateTimeFormatCell.
            set 
            {
                // 确保存储进来的单元格占位符都是DataGridViewDateTimeFormatCell.
                if (value != null &&
                        !value.GetType().IsAssignableFrom(typeof(DataGridViewDateTimeFormatCell)))
                {

                    throw new InvalidCastException("Not DataGridViewDateTimeFormatCell");
                }
                base.CellTemplate = value; 
            }
        }

        public override object Clone()
        {

            DataGridViewDateTimeFormatColumn col = (DataGridViewDateTimeFormatColumn)base.Clone();
            // Format and FormatType are fields of this subclass, so they are copied here after the
            // base clone.
            col.Format = this.Format;
            col.FormatType = this.FormatType;
            return col;

        }
    }
}
