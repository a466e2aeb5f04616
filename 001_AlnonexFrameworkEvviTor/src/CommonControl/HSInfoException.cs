using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.CommonControl
{
    /// <summary>
    /// Shows information, warnings and errors to the user in a message box of the matching kind.
    /// </summary>
    public interface IInfoException
    {
        void ShowInfoException(string title, string message, MessageInfo info, IInfoException.InfoType infoType);

        public enum InfoType
        {
            Information = 0,
            Warning = 1,
            Error = 2
        }
    }

    /// <summary>
    /// Where a message is shown: the window it belongs to (the active window when it was asked for).
    /// </summary>
    public class MessageInfo
    {
        public IWin32Window Owner { get; set; }
    }

    public class HSInfoException : IInfoException
    {
        public void ShowInfoException(string title, string message, MessageInfo info, IInfoException.InfoType infoType)
        {
            MessageBoxIcon icon = MessageBoxIcon.Information;
            if (infoType == IInfoException.InfoType.Warning)
                icon = MessageBoxIcon.Warning;
            else if (infoType == IInfoException.InfoType.Error)
                icon = MessageBoxIcon.Error;

            IWin32Window owner = info == null ? null : info.Owner;
            if (owner != null)
                MessageBox.Show(owner, message, title, MessageBoxButtons.OK, icon);
            else
                MessageBox.Show(message, title, MessageBoxButtons.OK, icon);
        }
    }
}
