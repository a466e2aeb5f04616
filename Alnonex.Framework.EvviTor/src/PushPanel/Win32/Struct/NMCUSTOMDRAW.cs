/*
 * NM_CUSTOMDRAW payload read from a notification's lParam; field order must match the native
 * layout. dwDrawStage holds a CDDS value. NMTTCUSTOMDRAW starts with this struct, so a tooltip
 * pointer can be read as either type.
 */
using System;
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
    /// <summary>
    /// commctrl.h
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NMCUSTOMDRAW
    {
        internal NMHDR hdr;
        internal uint dwDrawStage;
        internal IntPtr hdc;
        internal RECT rc;
        internal IntPtr dwItemSpec;
        internal uint uItemState;
        internal IntPtr lItemlParam;
    }

    /// <summary>
    /// commctrl.h
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NMTTCUSTOMDRAW
    {
        internal NMCUSTOMDRAW nmcd;
        internal uint uDrawFlags;
    }
}
