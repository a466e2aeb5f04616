/*
 * Design-time Behavior subclass whose single override, mouse-up, passes the glyph and button
 * straight to the base Behavior handling.
 */
using System.Windows.Forms.Design.Behavior;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.NavPane
{
    public class NavPaneBehavior : Behavior
    {
        /// <summary>
        /// 鼠标弹起
        /// </summary>
        /// <param name="g"></param>
        /// <param name="button"></param>
        public override bool OnMouseUp(Glyph g, MouseButtons button)
        {
            return base.OnMouseUp(g, button);
        }  
    }
}
