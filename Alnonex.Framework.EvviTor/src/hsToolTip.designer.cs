namespace Alnonex.Framework.EvviTor
{
    using System.Drawing;
    using System.Windows.Forms;

    public partial class hsToolTip : ToolTip
    {
        public Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }
    }
}
