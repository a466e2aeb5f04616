/*
 * Defines a grid column whose cells are DataGridViewFormatCell: the constructor supplies one as
 * the template, and the setter rejects other cell types.
 */
using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    public class DataGridViewFormatColumn : DataGridViewColumn
    {
        public DataGridViewFormatColumn()
            : base(new DataGridViewFormatCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template passes this check; any other cell not derived from
                // DataGridViewFormatCell throws InvalidCastException.
                if (value != null && !typeof(DataGridViewFormatCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Not DataGridViewFormatColumn");
                }
                base.CellTemplate = value;
            }
        }
    }
}
