/*
 * A skinned form whose colours, caption and window options all come from InitializeComponent.
 */
using System.Windows.Forms;
using Alnonex.Framework.EvviTor.Skin;

namespace Alnonex.Framework.Quote
{
    public partial class SharingHolderForm : SkinForm
    {
        public SharingHolderForm()
        {
            // Applies the skin colour table and hides the icon, taskbar entry and
            // maximize/minimize boxes.
            InitializeComponent();
        }
    }
}
