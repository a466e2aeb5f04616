using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Struct POINT
    /// </summary>
    public struct POINT
    {
        /// <summary>
        /// field x
        /// </summary>
        public int X;

        /// <summary>
        /// field y
        /// </summary>
        public int Y;

        /// <summary>
        /// Constructor POINT
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public POINT(int x, int y)
        {
            // Two 32-bit ints in X, Y order, matching the native POINT layout that MINMAXINFO
            // embeds.
            X = x;
            Y = y;
        }

        /// <summary>
        /// Constructor POINT
        /// </summary>
        /// <param name="pt">The PT.</param>
        public POINT(Point pt)
        {
            X = pt.X;
            Y = pt.Y;
        }

        /// <summary>
        /// To the point.
        /// </summary>
        /// <returns>Point.</returns>
        public Point ToPoint()
        {
            return new Point(X, Y);
        }
    }

    /// <summary>
    /// Struct MINMAXINFO
    /// </summary>
    public struct MINMAXINFO
    {
        /// <summary>
        /// pt Reserved
        /// </summary>
        public POINT ptReserved;
        /// <summary>
        /// pt Max Size
        /// </summary>
        public POINT ptMaxSize;
        /// <summary>
        /// pt Max Position
        /// </summary>
        public POINT ptMaxPosition;
        /// <summary>
        /// pt Min Track Size
        /// </summary>
        public POINT ptMinTrackSize;
        /// <summary>
        /// pt Max Track Size
        /// </summary>
        public POINT ptMaxTrackSize;

        /// <summary>
        /// Reads the MINMAXINFO from the l parameter.
        /// </summary>
        /// <param name="lParam">The l parameter.</param>
        /// <returns>MINMAXINFO.</returns>
        public static MINMAXINFO GetFrom(IntPtr lParam)
        {
            // lParam must point to a native MINMAXINFO block, as sent with WM_GETMINMAXINFO. The
            // five POINT fields above must keep their order and types, because they are copied
            // from that layout. The result is a copy, so changes to it do not reach the native
            // block unless written back.
            return (MINMAXINFO)(Marshal.PtrToStructure(lParam, typeof(MINMAXINFO)));
        }
    }
}
