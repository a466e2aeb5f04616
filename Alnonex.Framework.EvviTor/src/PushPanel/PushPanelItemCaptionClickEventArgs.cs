/*
 * Event data that carries one PushPanelItem, supplied through the constructor or assigned later
 * through the read-write Item property.
 */
using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.PushPanel
{
    /// <summary>
    /// Provides data for the caption click event of a push panel item.
    /// </summary>
    public class PushPanelItemCaptionClickEventArgs : System.EventArgs
    {
        #region Private data.

        private PushPanelItem _item;

        #endregion Private data.

        #region Construction.

        /// <summary>
        /// Leaves Item null until it is assigned.
        /// </summary>
        public PushPanelItemCaptionClickEventArgs()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor before storing the item, which may be null.
        /// </summary>
        public PushPanelItemCaptionClickEventArgs(PushPanelItem item)
            : this()
        {
            _item = item; 
        }

        #endregion Construction.

        #region Public properties.

        public PushPanelItem Item
        {
            get { return _item; }
            set { _item = value; }
        }

        #endregion Public properties.
    }
}
