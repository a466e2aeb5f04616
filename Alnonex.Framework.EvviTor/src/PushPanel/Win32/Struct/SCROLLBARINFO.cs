/*
 * Passed to GetScrollBarInfo, which needs cbSize set to the marshalled size first. rgstate is
 * marshalled inline as exactly six ints.
 */
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
    /// <summary>
    /// winuser.h  
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SCROLLBARINFO
    {
        public int cbSize;
        public RECT rcScrollBar;
        public int dxyLineButton;
        public int xyThumbTop;
        public int xyThumbBottom;
        public int reserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        internal int[] rgstate;
    }
}
