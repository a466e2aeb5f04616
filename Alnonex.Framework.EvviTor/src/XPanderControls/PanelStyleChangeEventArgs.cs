#region Using directives

using System;

#endregion

namespace Alnonex.Framework.EvviTor.XPanderControls
{
    /// <summary>
    /// Panel style change event arguments.
    /// </summary>
    public class PanelStyleChangeEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Set once in the constructor; the style has no setter.
        /// </summary>
        private PanelStyle m_ePanelStyle;

        /// <summary>
        /// Current panel style.
        /// </summary>
        public PanelStyle PanelStyle
        {
            get
            {
                return m_ePanelStyle;
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Instantiates a PanelStyleChangeEventArgs.
        /// </summary>
        /// <param name="ePanelStyle">The new panel style.</param>
        public PanelStyleChangeEventArgs(PanelStyle ePanelStyle)
        {
            m_ePanelStyle = ePanelStyle;
        }

        #endregion
    }
}
