/*
 * Composite controls expose their inner input controls, give focus to the whole, and set one
 * tooltip caption.
 */
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Composite Controls要实现的接口
    /// </summary>
    public interface IHSComposeControl : IHSControlBase
    {        
        Control[] InputControls { get; }

        bool Focus();

        void SetToolTip(ToolTip toolTip, string caption);
    }
}
