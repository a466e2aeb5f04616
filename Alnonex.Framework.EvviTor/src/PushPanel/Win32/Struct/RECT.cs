using System;
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
    /// <summary>
    /// The Win32 RECT the other structs of this folder carry.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public Int32 Left;
        public Int32 Top;
        public Int32 Right;
        public Int32 Bottom;

        public RECT(Int32 left, Int32 top, Int32 right, Int32 bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

    }
}
