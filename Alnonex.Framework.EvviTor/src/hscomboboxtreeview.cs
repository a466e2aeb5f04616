/*
 * Hosts an hsTreeView as drop-down content of a combo box, removing its border and subscribing to
 * its AfterSelect and AfterCheck events through empty virtual handlers that subclasses can
 * override.
 */
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    class hsComboBoxTreeView : hsComboBoxControlHost
    {
        protected hsTreeView treeView;

        public bool ExpandAll { get; set; }

        public hsComboBoxTreeView(hsTreeView _treeView)
            : base(_treeView)
        {
            treeView = _treeView;
            treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
            treeView.AfterCheck += new TreeViewEventHandler(treeView_AfterCheck);

            treeView.BorderStyle = BorderStyle.None;
        }

        public virtual void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {

        }

        public virtual void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            
        }

        /// <summary>
        /// Expands every node only when ExpandAll is set; otherwise the override does nothing.
        /// </summary>
        public override void ShowDropDown()
        {
            if (ExpandAll)
            {
                treeView.ExpandAll();
            }
        }
    }
}
