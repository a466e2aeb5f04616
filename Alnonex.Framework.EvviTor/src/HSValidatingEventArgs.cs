using System;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Data of a control's HSValidating event: a handler sets Result to false and gives ErrorMessage
    /// to fail the check.
    /// </summary>
    public class HSValidatingEventArgs : EventArgs
    {
        public HSValidatingEventArgs(bool result)
        {
            this.Result = result;
            this.ErrorMessage = "";
        }

        public bool Result { get; set; }

        public string ErrorMessage { get; set; }
    }
}
