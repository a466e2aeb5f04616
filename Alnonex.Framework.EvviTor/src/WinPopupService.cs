using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The popup service of the desktop client: shows and hides popup windows (tips, drop-downs) over
    /// the form they belong to and keeps them on top.
    /// </summary>
    public class WinPopupService : IPopupService
    {
        public bool SetVisibleCore(Control control, bool newVisible)
        {
            if (control == null)
            {
                return false;
            }
            if (control.Visible != newVisible)
            {
                control.Visible = newVisible;
            }
            return true;
        }

        /// <summary>
        /// As SetVisibleCore; a popup form shown over parentForm gets that form as its owner, so it stays above it.
        /// </summary>
        public bool SetSimpleVisibleCore(Control control, IntPtr parentForm, bool newVisible)
        {
            Form popup = control as Form;
            Form owner = parentForm == IntPtr.Zero ? null : Control.FromHandle(parentForm) as Form;
            if (newVisible && popup != null && owner != null && popup.Owner == null && popup != owner)
            {
                popup.Owner = owner;
            }
            return SetVisibleCore(control, newVisible);
        }

        public void UpdateTopMost(IntPtr handle)
        {
            Form form = Control.FromHandle(handle) as Form;
            if (form != null)
            {
                form.TopMost = true;
            }
        }
    }
}
