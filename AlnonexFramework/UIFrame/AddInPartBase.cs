using System.ComponentModel;
using System.Windows.Forms;
using Alnonex.Framework.MVP.WinForms;

namespace Alnonex.Framework.UIFrame
{
    /// <summary>
    /// Base of the add-in parts: a user control that the main window shows as its document.
    /// </summary>
    public class AddInPartBase : UserControl
    {
        private readonly AddInController addInController = new AddInController();

        /// <summary>The controller of the add-ins, whose work item the part shares with the others.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AddInController AddInController
        {
            get { return addInController; }
        }
    }
}
