/*
 * Event data for an autocomplete selection: the chosen item, which only this assembly can set, and
 * a settable control.
 */
using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.AutoCompleteMenu
{
    public class SelectedEventArgs : EventArgs
    {
        public AutoCompleteItem Item { get; internal set; }
        public Control Control { get; set; }
    }
}
