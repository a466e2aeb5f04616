/*
 * Interop layout of the Win32 tooltip tool description, with fields in the order the native
 * structure expects.
 */
using System;
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
    [StructLayout(LayoutKind.Sequential)]
        internal struct TOOLINFO
        {
            public int cbSize;
            public int uFlags;
            public IntPtr hwnd;
            public IntPtr uId;
            public RECT rect;
            public IntPtr hinst;
            public IntPtr lpszText;
            public IntPtr lParam;

            /// <summary>
            /// Sets cbSize to the marshaled size of the struct, which the native side reads to
            /// recognise the layout, and zeroes every other field except the given flags.
            /// </summary>
            internal TOOLINFO(int flags)
            {
                this.cbSize = Marshal.SizeOf(typeof(TOOLINFO));
                this.uFlags = flags;
                this.hwnd = IntPtr.Zero;
                this.uId = IntPtr.Zero;
                this.rect = new RECT(0, 0, 0, 0);
                this.hinst = IntPtr.Zero;
                this.lpszText = IntPtr.Zero;
                this.lParam = IntPtr.Zero;
            }
        }
}
