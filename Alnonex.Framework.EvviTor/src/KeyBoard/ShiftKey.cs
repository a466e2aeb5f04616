/*
 * A toggle key for the on-screen keyboard: a mouse press flips IsMousePressed and a release does
 * nothing, so the pressed state stays until the next click. KeyChar always returns one fixed
 * character, and the key paints the word Shift centred on its face.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.KeyBoard
{
    /// <summary>
    /// 键盘上的切换键
    /// </summary>
	public class ShiftKey : Key
	{
		private const string CONST_SHIFT = "Shift";

        private char _shiftChar;

		public ShiftKey()
		{
            _shiftChar = '\u0010';
            this.Size = new Size(40, 24);
		}

        protected override void OnMouseDownDeal(MouseEventArgs e)
        {
            // Flips instead of setting, so a second click releases the key.
            IsMousePressed = !IsMousePressed;
        }

        protected override void OnMouseUpDeal(MouseEventArgs e)
        {
        }

        /// <summary>
        /// 获得key对应的字符
        /// </summary>
        /// <value></value>
        public override char KeyChar
        {
			get
			{
				return _shiftChar;
			}
        }

        protected override void DrawKey(Graphics graphic)
        {
            // The rectangle is one pixel smaller on the right and bottom than the control, so the
            // centred label stays inside the drawn area.
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
            graphic.DrawString(CONST_SHIFT, Font, new SolidBrush(ForeColor), rect, format);
        }
    }
}
