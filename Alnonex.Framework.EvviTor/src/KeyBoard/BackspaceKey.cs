using System.Drawing;

namespace Alnonex.Framework.EvviTor.KeyBoard
{
    /// <summary>
    /// The soft keyboard's Backspace key: its KeyChar is the virtual-key code of Backspace (8), which
    /// the popup sends to the input box as WM_KEYDOWN.
    /// </summary>
    public class BackspaceKey : Key
    {
        private const string CONST_BACKSPACE = "Backspace";

        private char _backspaceChar;

        public BackspaceKey()
        {
            _backspaceChar = '\b';
            this.Size = new Size(50, 24);
        }

        public override char KeyChar
        {
            get
            {
                return _backspaceChar;
            }
        }

        protected override void DrawKey(Graphics graphic)
        {
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            graphic.DrawString(CONST_BACKSPACE, Font, new SolidBrush(ForeColor), rect, format);
        }
    }
}
