using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// A node of hsDropDownTreeView whose text is picked from a list: clicking it shows its ComboBox over
    /// the node, and the chosen text becomes the node's text.
    /// </summary>
    public class DropDownTreeNode : TreeNode
    {
        private ComboBox comboBox = new ComboBox();

        public DropDownTreeNode()
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public DropDownTreeNode(string text)
            : base(text)
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public ComboBox ComboBox
        {
            get { return comboBox; }
            set { comboBox = value; }
        }
    }
}
