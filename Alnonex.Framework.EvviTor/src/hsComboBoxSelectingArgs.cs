/*
 * Event data with one flag, SelectState, passed by hsComboBoxDropDownControlHost.Select to
 * Selecting handlers.
 */
namespace Alnonex.Framework.EvviTor
{
    using System;

    public class hsComboBoxSelectingArgs : EventArgs
    {
        public bool SelectState { get; set; }

        public hsComboBoxSelectingArgs(bool SelectState)
        {
            this.SelectState = SelectState;
        }
    }
}
