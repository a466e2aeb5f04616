/*
 * Builds a small tool window of keys at run time: one hsButton per space-separated entry of Rows,
 * then a bottom row of Shift, ← and 确定. A key from Rows sends its current button text through
 * softKeyBoardSend and ← sends "back"; Shift only flips the case of the letter keys. 确定 closes
 * with OK and Escape with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor;

namespace Alnonex.Framework.AddIns
{
    /// <summary>
    /// The soft keyboard of the login forms (FormLogin, ReFormLogin): a small dialog of digit, letter and
    /// sign keys. Each key press raises softKeyBoardSend with the key's text as sender ("&&" stands for
    /// the ampersand, "back" for Backspace); Shift switches the letters to capitals; 确定 closes with OK.
    /// </summary>
    public class softKeyBoardForm : Form
    {
        private const int KeySize = 28;
        private const int Gap = 2;

        /// <summary>
        /// Entries are split on single spaces, so a double space would make an empty key. Rows hold
        /// 10, 10, 9, 7 and 16 keys, so the sign row sets the width.
        /// </summary>
        private static readonly string[] Rows =
        {
            "1 2 3 4 5 6 7 8 9 0",
            "q w e r t y u i o p",
            "a s d f g h j k l",
            "z x c v b n m",
            "! @ # $ % ^ && * ( ) - _ = + . ,"
        };

        private readonly List<hsButton> letterKeys = new List<hsButton>();
        private bool shift;

        public hsButton hsButton1;

        public event EventHandler softKeyBoardSend;

        public softKeyBoardForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "软键盘";
            // Lets OnKeyDown see Escape even while a key button has the focus.
            this.KeyPreview = true;

            int y = Gap;
            int widest = 0;
            foreach (string row in Rows)
            {
                int x = Gap;
                foreach (string key in row.Split(' '))
                {
                    hsButton button = NewKey(key, x, y, KeySize);
                    // Holds the first key built, the "1" key.
                    if (hsButton1 == null)
                    {
                        hsButton1 = button;
                    }
                    // Only single letters change case; digits, signs and "&&" are left out.
                    if (key.Length == 1 && char.IsLetter(key[0]))
                    {
                        letterKeys.Add(button);
                    }
                    button.Click += new EventHandler(Key_Click);
                    x += KeySize + Gap;
                }
                // x already includes the gap after the last key, giving a right margin. Sign row:
                // 2 + 16 × 30 = 482.
                widest = Math.Max(widest, x);
                y += KeySize + Gap;
            }

            // Bottom row: Shift at x 2, ← at 60, 确定 at 118, each 56 wide. These keys do not use
            // Key_Click, so their own text is never sent.
            hsButton shiftKey = NewKey("Shift", Gap, y, KeySize * 2);
            shiftKey.Click += new EventHandler(ShiftKey_Click);
            hsButton backKey = NewKey("←", Gap * 2 + KeySize * 2, y, KeySize * 2);
            backKey.Click += new EventHandler(BackKey_Click);
            hsButton okKey = NewKey("确定", Gap * 3 + KeySize * 4, y, KeySize * 2);
            // Clicking it sets the form's DialogResult and sends nothing.
            okKey.DialogResult = DialogResult.OK;
            this.AcceptButton = okKey;
            y += KeySize + Gap;

            // Five rows give y = 2 + 5 × 30 = 152; the bottom row makes it 182, so the client area
            // is 482 × 182.
            this.ClientSize = new Size(widest, y);
        }

        private hsButton NewKey(string text, int x, int y, int width)
        {
            hsButton button = new hsButton();
            button.Text = text;
            button.Location = new Point(x, y);
            button.Size = new Size(width, KeySize);
            button.Margin = new Padding(0);
            button.TabStop = true;
            this.Controls.Add(button);
            return button;
        }

        private void Send(string key)
        {
            if (softKeyBoardSend != null)
            {
                // The sender is the key's text, not the form; handlers get it by casting sender to
                // string.
                softKeyBoardSend(key, EventArgs.Empty);
            }
        }

        private void Key_Click(object sender, EventArgs e)
        {
            // Sends the current text, so after Shift the letters go out as capitals.
            Send(((Button)sender).Text);
        }

        private void BackKey_Click(object sender, EventArgs e)
        {
            Send("back");
        }

        private void ShiftKey_Click(object sender, EventArgs e)
        {
            shift = !shift;
            foreach (hsButton key in letterKeys)
            {
                // Every letter key is flipped together, following the toggled shift flag.
                key.Text = shift ? key.Text.ToUpperInvariant() : key.Text.ToLowerInvariant();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                // Setting DialogResult closes the form when it is shown modally.
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
