using System;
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

        /// <summary>
        /// Runs the part's load again. The main window does so when it opens after the login: the
        /// part was first loaded during the login, and its second load sets it up for the user
        /// who logged in.
        /// </summary>
        public void Reload()
        {
            OnLoad(EventArgs.Empty);
        }
    }
}
