/*
 * Models an on-screen letter key that stores one letter's lower and upper case and reports one of
 * them from its Caps Lock and Shift flags, which callers set before reading KeyChar.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Alnonex.Framework.EvviTor.KeyBoard
{
    public class AlphaKey : Key
    {
        public AlphaKey()
            : this('a')
        {
        }

        public AlphaKey(char alpha)
        {
            // The key is a fixed 24 by 24 size, and the default constructor gives it 'a'.
            Size = new Size(24, 24);

            SetAlphaChar(alpha);
        }

        public void SetAlphaChar(char alpha)
        {
            // Digits or punctuation throw ArgumentException and leave the stored letters
            // unchanged.
            if (!char.IsLetter(alpha))
            {
                throw new ArgumentException("请设置alpha参数为字母字符。", "alpha");
            }

            _lowerAlpha = char.ToLower(alpha);
            _upperAlpha = char.ToUpper(alpha);
        }

        [Browsable(false)]
        public override char KeyChar
        {
            get
            {
                // Shift inverts the case Caps Lock selects: for 'q', Caps Lock alone gives 'Q' and
                // Caps Lock plus Shift gives 'q'.
                if (IsCapsLock)
                {
                    if (IsShift)
                    {
                        return _lowerAlpha;
                    }
                    else
                    {
                        return _upperAlpha;
                    }
                }
                else
                {
                    if (IsShift)
                    {
                        return _upperAlpha;
                    }
                    else
                    {
                        return _lowerAlpha;
                    }
                }
            }
        }

        private char _lowerAlpha;

        private char _upperAlpha;

        /// <summary>
        /// These flags are hidden from the designer, so they are runtime state only and start
        /// false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsCapsLock
        {
            get;
            set;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsShift
        {
            get;
            set;
        }
    }
}
