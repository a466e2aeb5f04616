/*
 * Tooltip hit-test input: a window and a point, plus a TOOLINFO for the result.
 */
using System;
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
    // commctrl.h
    [StructLayout(LayoutKind.Sequential)]
    internal struct TT_HITTESTINFO 
    {
        internal IntPtr hwnd;
        internal POINT pt;
        internal TOOLINFO ti;
    }
}
