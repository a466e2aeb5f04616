using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.CommonControl
{
    /// <summary>
    /// Shows information, warnings and errors to the user: warnings and errors in a message box of the
    /// matching kind, information in a tip over its window.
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
        // the information tip shown now: the next message takes its place
        private static Form tip;

        public void ShowInfoException(string title, string message, MessageInfo info, IInfoException.InfoType infoType)
        {
            IWin32Window owner = info == null ? null : info.Owner;
            Form window = owner as Form ?? Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !f.Modal);
            if (infoType == IInfoException.InfoType.Information && window != null)
            {
                ShowTip(window, message);
                return;
            }
            MessageBoxIcon icon = MessageBoxIcon.Information;
            if (infoType == IInfoException.InfoType.Warning)
                icon = MessageBoxIcon.Warning;
            else if (infoType == IInfoException.InfoType.Error)
                icon = MessageBoxIcon.Error;

            if (owner != null)
                MessageBox.Show(owner, message, title, MessageBoxButtons.OK, icon);
            else
                MessageBox.Show(message, title, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// Information over a window is a tip at its lower right that asks for no answer: the next
        /// message takes its place, an empty one takes it away, and it closes itself after 5 s.
        /// </summary>
        private static void ShowTip(Form window, string message)
        {
            if (tip != null)
                tip.Dispose();
            tip = null;
            if (string.IsNullOrEmpty(message))
                return;
            Form shown = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual,
                AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, BackColor = SystemColors.Info };
            shown.Controls.Add(new Label { Text = message, AutoSize = true, Padding = new Padding(10) });
            shown.Show(window);
            // Mono gives the keyboard to a window shown (even one shown without activation): the
            // control of the window that had it gets it back, so that typing there goes on
            Control focused = window;
            while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
                focused = ((ContainerControl)focused).ActiveControl;
            focused.Focus();
            shown.Location = new Point(window.Right - shown.Width - 20, window.Bottom - shown.Height - 40);
            Timer close = new Timer { Interval = 5000 };
            close.Tick += (sender, e) => { close.Dispose(); shown.Dispose(); };
            close.Start();
            tip = shown;
        }
    }
}
