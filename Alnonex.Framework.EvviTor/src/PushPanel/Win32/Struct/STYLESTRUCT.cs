/*
 * Payload of style-change messages: the previous and proposed style values, in native order.
 */
using System;
using System.Runtime.InteropServices ;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
    /// <summary>
    /// 用于WM_STYLECHANGING  WM_STYLECHANGED  WM_GETSTYLE  WM_SETSTYLE
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct STYLESTRUCT
    {
        internal Int32 styleOld;
        internal Int32 styleNew;
    }
}
