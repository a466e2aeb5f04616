/*
 * Wraps a hsComboBoxDropDownControl so it can sit in a tool-strip drop-down, filling the available
 * space. The constructor gives the control a back-reference through Host. The internal Close and
 * Select calls raise the Closing and Selecting events, and nothing happens if no handler is
 * attached.
 */
using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    class hsComboBoxDropDownControlHost : System.Windows.Forms.ToolStripControlHost
    {
        public event EventHandler Closing;
        internal void Close() {
            if (Closing != null) {
                Closing(this, null);
            }
        }

        public event EventHandler<hsComboBoxSelectingArgs> Selecting;
        internal void Select(bool all){
            if (Selecting != null) {
                Selecting(this, new hsComboBoxSelectingArgs(all));
            }
        }

        public hsComboBoxDropDownControlHost(hsComboBoxDropDownControl ctrl) : base(ctrl) {
            ctrl.Host = this;
            this.AutoSize = false;
            this.Dock = DockStyle.Fill;
        }
    }
}
