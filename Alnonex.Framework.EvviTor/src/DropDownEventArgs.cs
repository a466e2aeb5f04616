using System;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Data of DropDownTree's FinishEditing and ValueChanged events: the node picked, or null to cancel.
    /// </summary>
    public class DropDownValueChangedEventArgs : EventArgs
    {
        public DropDownValueChangedEventArgs(object value)
        {
            this.Value = value;
        }

        public object Value { get; private set; }
    }

    public class DropDownCancelEventArgs : CancelEventArgs
    {
    }

    public class DropDownClosedEventArgs : EventArgs
    {
    }
}
