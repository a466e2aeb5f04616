/*
 * Delegate types for row filtering and matching, display text and values, drop-down events, paging
 * and validation callbacks.
 */
using System.Collections.Generic;
using System.Data;

namespace Alnonex.Framework.EvviTor
{
    public delegate bool CheckFilter(DataRow row);

    /// <summary>
    /// Compares a row against search keys and returns all, part or none; because match is passed by
    /// ref, the callee can hand back the matched text.
    /// </summary>
    public delegate ContainsType CompareDele(DataRow dr, List<string> keys, ref string match);

    public delegate string DisplayTextDele(object data);

    public delegate string DisplayValueDele(int index);

    public delegate void DropDownCancelEventHandler(object sender, DropDownCancelEventArgs e);

    public delegate void DropDownClosedEventHandler(object sender, DropDownClosedEventArgs e);

    public delegate void DropDownValueChangedEventHandler(object sender, DropDownValueChangedEventArgs e);

    public delegate void EventPagingHandler(EventPagingArg e);

    public delegate ValidatingResult ExecuteValidate();
}
