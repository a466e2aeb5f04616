using System;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Data of the AfterAutoValidate event of the buttons and menu items: whether the automatic check passed.
    /// </summary>
    public class AutoValidateResultEventArgs : EventArgs
    {
        public AutoValidateResultEventArgs(bool result)
        {
            this.Result = result;
        }

        public bool Result { get; private set; }
    }
}
