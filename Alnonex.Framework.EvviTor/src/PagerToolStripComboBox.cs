using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// hsPager's page-size box: a tool strip combo box that shows command keys (Tab, Escape) to the pager
    /// through CmdKeyDown before the tool strip handles them.
    /// </summary>
    public class PagerToolStripComboBox : ToolStripComboBox
    {
        public event EventHandler<KeyEventArgs> CmdKeyDown;

        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            if (CmdKeyDown != null)
            {
                KeyEventArgs e = new KeyEventArgs(keyData);
                CmdKeyDown(this, e);
                if (e.Handled)
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref m, keyData);
        }
    }
}
