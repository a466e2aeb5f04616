/*
 * Argument to TrackMouseEvent. cbSize must hold the marshalled size, dwFlags takes
 * TRACKMOUSEEVENT_FLAGS, and dwHoverTime is in milliseconds.
 */
using System;
using System.Runtime.InteropServices;

using Alnonex.Framework.EvviTor.PushPanel.Win32.Enum;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
    /// <summary>
    /// WinUser.h 跟踪鼠标事件
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct TRACKMOUSEEVENT
    {
        internal uint cbSize;
        internal TRACKMOUSEEVENT_FLAGS dwFlags;
        internal IntPtr hwndTrack;
        internal uint dwHoverTime;
    }
}
