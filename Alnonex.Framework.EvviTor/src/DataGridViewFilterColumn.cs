/*
 * Pairs a DataGridView column with a list of IFilterBase filters that starts empty; neither
 * reference can be replaced from outside, but the list's contents can be changed.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 表格过滤列
    /// </summary>
    internal class DataGridViewFilterColumn
    {
        public DataGridViewColumn Column { get; private set; }

        public List<IFilterBase> Filters { get; private set; }

        public DataGridViewFilterColumn(DataGridViewColumn column)
        {
            Column = column;
            Filters = new List<IFilterBase>();
        }
    }
}
