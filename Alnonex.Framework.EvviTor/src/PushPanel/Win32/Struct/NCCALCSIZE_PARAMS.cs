/*
 * WM_NCCALCSIZE payload: three rectangles followed by a WINDOWPOS pointer, in native sequential
 * order.
 */
using System;
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
    /// <summary>
    /// WinUser.h
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NCCALCSIZE_PARAMS
    {
        internal RECT rgrc0;
        internal RECT rgrc1;
        internal RECT rgrc2;
        internal IntPtr lppos;
    }
}
