/*
 * Holds a key, a contains-match type and a list-view index as plain settable sort data.
 */
namespace Alnonex.Framework.EvviTor
{
    public class hsComboBoxListViewSortItem
    {
        public string Key { get; set; }

        public ContainsType ContainsType { get; set; }

        public int ListViewIndex { get; set; }
    }
}
