/*
 * Holds a Win32 sentinel pointer value used in place of a text pointer.
 */
using System;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Const
{
    class LPSTR
    {
        public LPSTR() { }

        public static readonly IntPtr LPSTR_TEXTCALLBACK = new IntPtr(-1);
    }
}
