/*
 * A grid column built on a DataGridViewDateTimeCell template whose setter rejects other cell types
 * with InvalidCastException. A null template is passed straight to the base setter.
 */
using System;

using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    public class DataGridViewDateTimeColumn:DataGridViewColumn
    {
        public DataGridViewDateTimeColumn():base(new DataGridViewDateTimeCell())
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
                // The check passes when DataGridViewDateTimeCell is assignable to the value's
                // runtime type, meaning the value is of that exact type or one of its base types.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewDateTimeCell)))
                {
                    throw new InvalidCastException("Not DataGridViewDateTimeCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
