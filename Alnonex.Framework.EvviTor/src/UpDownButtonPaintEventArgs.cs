using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Data of hsTabControlEx.PaintUpDownButton: where to draw the scroll buttons and the mouse state over them.
    /// </summary>
    public class UpDownButtonPaintEventArgs : PaintEventArgs
    {
        public UpDownButtonPaintEventArgs(Graphics graphics, Rectangle clipRect, bool mouseOver, bool mousePress, bool mouseInUpButton)
            : base(graphics, clipRect)
        {
            this.MouseOver = mouseOver;
            this.MousePress = mousePress;
            this.MouseInUpButton = mouseInUpButton;
        }

        public bool MouseOver { get; private set; }

        public bool MousePress { get; private set; }

        public bool MouseInUpButton { get; private set; }
    }
}
