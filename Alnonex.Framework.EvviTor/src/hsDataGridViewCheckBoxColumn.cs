/*
 * Checkbox column whose header is a DataGridViewCheckBoxHeaderCell and whose header text stays
 * empty. HeaderText hides the base property from the designer, always reads "" and writes "" to
 * the base.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    public class hsDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        public hsDataGridViewCheckBoxColumn()
            : base()
        {
            HeaderCell = new DataGridViewCheckBoxHeaderCell();
            HeaderText = "";
        }

        #region 重写一些屏蔽属性
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public string HeaderText
        {
            get
            {
                return "";
            }
            set
            {
                base.HeaderText = "";
            }
        }
        #endregion

        public override object Clone()
        {
            DataGridViewColumn clone = base.Clone() as DataGridViewColumn;
            // clone is typed as the base column, so this sets the base HeaderText directly rather
            // than going through the hiding property.
            clone.HeaderText = "";
            return clone;
        }
    }
}
