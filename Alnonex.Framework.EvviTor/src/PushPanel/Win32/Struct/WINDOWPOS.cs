/*
 * Payload of window-position messages. x and y give the position, cx and cy give the size, and
 * flags holds the SWP_ options, in native field order.
 */
using System;
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
    /// <summary>
    /// WinUser.h WM_WINDOWPOSCHANGED WM_WINDOWPOSCHANGING
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct WINDOWPOS
    {
        internal IntPtr hWnd;
        internal IntPtr hWndInsertAfter;
        internal Int32 x;
        internal Int32 y;
        internal Int32 cx;
        internal Int32 cy;
        internal Int32 flags;
    }
}
