using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Base of the popup forms (the soft keyboard): a borderless top-most window outside the task bar
    /// that shows without taking the focus from the input box it serves.
    /// </summary>
    public class PopupFormBase : Form
    {
        public PopupFormBase()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
    }
}
