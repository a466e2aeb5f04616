#region Using

using SD = System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

#endregion

namespace Alnonex.Framework.EvviTor.XPanderControls
{
	#region BseColorTable

    /// <summary>
    /// BseColorTable
    /// </summary>
    public class BseColorTable : ProfessionalColorTable
    {
        #region Construction

        /// <summary>
        /// Constructor of BseColorTable
        /// </summary>
        public BseColorTable()
        {
        }

        #endregion
    }

	#endregion
}
