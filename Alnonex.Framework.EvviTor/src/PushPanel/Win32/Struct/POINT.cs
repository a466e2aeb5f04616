/*
 * Pair of int coordinates in sequential layout, so X then Y match the Win32 POINT layout in native
 * calls.
 */
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Struct
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct POINT
    {

         public POINT(int x, int y)
        {
            this.X=x;
            this.Y=y;
        }

        public int X;
        public int Y;
    }
}
