/*
 * A drop-down that holds exactly one list-view control for the autocomplete menu, wrapped in a
 * ToolStripControlHost as its only item. Assigning ListView replaces that control, sizes it from
 * the owning menu's MaximumSize, recomputes the drop-down size through CalcSize and re-adds the
 * host. RightToLeft changes are passed on to the hosted control as well.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor;

namespace Alnonex.Framework.EvviTor.AutoCompleteMenu
{
    [System.ComponentModel.DesignTimeVisible(false)]
    [ToolboxItem(false)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")] 
    class AutoCompleteMenuHost : ToolStripDropDown
    {
        public readonly hsAutoCompleteMenu Menu;
        IAutoCompleteListView listView;
        public ToolStripControlHost Host { get; set; }

        public AutoCompleteMenuHost(hsAutoCompleteMenu menu)
        {
            // With AutoClose off, the drop-down does not close itself when it loses focus, so
            // closing it is up to the calling code.
            AutoClose = false;
            this.AutoSize = false;
            this.Margin = Padding.Empty;
            this.Padding = Padding.Empty;

            // Menu must be stored before ListView is assigned below, because the ListView setter
            // reads Menu.MaximumSize.
            this.Menu = menu;

            ListView = new AutoCompleteListView();
        }

        /// <summary>
        /// Container of ListView. 
        /// Only one listView can be hosted!
        /// </summary>
        public IAutoCompleteListView ListView
        {
            get { return listView; }
            set
            {
                // A null assignment falls back to a new default list view, so this setter never
                // leaves the field null.
                if (value == null)
                    value = new AutoCompleteListView();

                // The value must be a Control because it is wrapped in a ToolStripControlHost and
                // cast to Control throughout this class.
                if (!(value is Control))
                    throw new Exception("ListView must be derived from Control class");

                listView = value;

                // A new host is built on every assignment, and Items.Clear below removes the
                // previous one, so only one host is ever an item.
                Host = new ToolStripControlHost(value as Control);
                Host.Margin = new Padding(2, 2, 2, 2);
                Host.Padding = Padding.Empty;
                Host.AutoSize = false;
                Host.AutoToolTip = false;
                (value as Control).MaximumSize = Menu.MaximumSize;
                (value as Control).Size = Menu.MaximumSize;
                // CalcSize writes Host.Size, so it has to run after the new host exists.
                CalcSize();
                Items.Clear();
                Items.Add(Host);
                (value as Control).Parent = this;
            }
        }

        internal void CalcSize()
        {
            Host.Size = ((Control)listView).Size;
            // The drop-down is 4 pixels larger in each direction, matching the host's 2-pixel
            // margin on every side. For example, a 200x100 list view gives a 204x104 drop-down.
            Size = new System.Drawing.Size(((Control)listView).Size.Width + 4, ((Control)listView).Size.Height + 4);
        }

        public override RightToLeft RightToLeft
        {
            get
            {
                return base.RightToLeft;
            }
            set
            {
                base.RightToLeft = value;
                (listView as Control).RightToLeft = value;
            }
        }
    }
}
