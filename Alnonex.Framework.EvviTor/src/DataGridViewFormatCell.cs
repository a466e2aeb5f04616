using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The cell of DataGridViewFormatColumn: a text cell shown through the column's cell style format.
    /// </summary>
    public class DataGridViewFormatCell : DataGridViewTextBoxCell
    {
    }
}
