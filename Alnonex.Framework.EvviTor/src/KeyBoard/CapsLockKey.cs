/*
 * A soft-keyboard key drawn with its caption centred, whose pressed state is toggled by clicks
 * rather than held, so it stays latched between presses.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.KeyBoard
{
    /// <summary>
    /// The soft keyboard's Caps Lock key: latched like ShiftKey, each press flips it; the popup copies
    /// IsMousePressed to the letter keys' IsCapsLock.
    /// </summary>
    public class CapsLockKey : Key
    {
        private const string CONST_CAPSLOCK = "Caps Lock";

        private char _capsLockChar;

        public CapsLockKey()
        {
            _capsLockChar = '\u0014';
            this.Size = new Size(62, 24);
        }

        /// <summary>
        /// Flips the latch on each press: the first press sets IsMousePressed to true, the second
        /// clears it.
        /// </summary>
        protected override void OnMouseDownDeal(MouseEventArgs e)
        {
            IsMousePressed = !IsMousePressed;
        }

        /// <summary>
        /// Left empty in place of the base release handling, so releasing the mouse keeps the state
        /// the press set.
        /// </summary>
        protected override void OnMouseUpDeal(MouseEventArgs e)
        {
        }

        public override char KeyChar
        {
            get
            {
                return _capsLockChar;
            }
        }

        protected override void DrawKey(Graphics graphic)
        {
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            graphic.DrawString(CONST_CAPSLOCK, Font, new SolidBrush(ForeColor), rect, format);
        }
    }
}
