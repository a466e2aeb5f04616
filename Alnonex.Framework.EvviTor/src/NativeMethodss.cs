/*
 * Each public method calls the private user32 import only when the platform is Win32NT and
 * otherwise returns a neutral answer. The exceptions are GetCursorPos, which falls back to
 * WinForms' Cursor.Position, and PtInRect, which is computed in managed code. RECT and PAINTSTRUCT
 * are laid out sequentially so they marshal in the field order of the native structures.
 * BeginPaint and EndPaint work as a pair on the same window and structure.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The Win32 calls hsTabControlEx makes to find and paint the tab strip's scroll (up-down) buttons.
    /// </summary>
    internal static class NativeMethodss
    {
        /// <summary>
        /// A pointer-sized 1, the Win32 TRUE value, for places that need it as an IntPtr.
        /// </summary>
        public static readonly IntPtr TRUE = new IntPtr(1);

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct PAINTSTRUCT
        {
            public IntPtr hdc;
            public int fErase;
            public RECT rcPaint;
            public int fRestore;
            public int fIncUpdate;
            /// <summary>
            /// The native structure ends with 32 reserved bytes, and SizeConst makes the marshalled
            /// array exactly that long so the structure's size matches.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] rgbReserved;
        }

        // user32 is only at hand on Windows; elsewhere (Mono) the tab strip has no native up-down
        // window, so the calls answer "none": no window, not visible, empty rectangles, keys up.
        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        public static IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow)
        {
            // IntPtr.Zero means no matching child window, both from Win32 and on other platforms,
            // so callers test for it.
            return IsWindows ? User32.FindWindowEx(hwndParent, hwndChildAfter, lpszClass, lpszWindow) : IntPtr.Zero;
        }

        public static bool IsWindowVisible(IntPtr hWnd)
        {
            return IsWindows && User32.IsWindowVisible(hWnd);
        }

        public static bool GetWindowRect(IntPtr hWnd, ref RECT lpRect)
        {
            return IsWindows && User32.GetWindowRect(hWnd, ref lpRect);
        }

        public static bool GetClientRect(IntPtr hWnd, ref RECT lpRect)
        {
            return IsWindows && User32.GetClientRect(hWnd, ref lpRect);
        }

        public static short GetKeyState(int nVirtKey)
        {
            // A key is down when the high-order bit of the result is set, which makes the value
            // negative; the 0 returned off Windows reads as up and not toggled.
            return IsWindows ? User32.GetKeyState(nVirtKey) : (short)0;
        }

        public static bool GetCursorPos(ref Point lpPoint)
        {
            if (!IsWindows)
            {
                // Cursor.Position is in screen coordinates, as GetCursorPos is, so callers can
                // compare it with GetWindowRect results either way.
                lpPoint = System.Windows.Forms.Cursor.Position;
                return true;
            }
            return User32.GetCursorPos(ref lpPoint);
        }

        public static bool PtInRect(ref RECT lprc, Point pt)
        {
            // Right and Bottom are exclusive, as in Win32: with Left 0 and Right 10, x 9 is inside
            // and x 10 is not.
            return pt.X >= lprc.Left && pt.X < lprc.Right && pt.Y >= lprc.Top && pt.Y < lprc.Bottom;
        }

        public static IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint)
        {
            // Off Windows the device context is IntPtr.Zero, which gives callers nothing to draw
            // on.
            return IsWindows ? User32.BeginPaint(hWnd, ref lpPaint) : IntPtr.Zero;
        }

        public static bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint)
        {
            return IsWindows && User32.EndPaint(hWnd, ref lpPaint);
        }

        private static class User32
        {
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

            [DllImport("user32.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool IsWindowVisible(IntPtr hWnd);

            [DllImport("user32.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

            [DllImport("user32.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool GetClientRect(IntPtr hWnd, ref RECT lpRect);

            [DllImport("user32.dll")]
            public static extern short GetKeyState(int nVirtKey);

            [DllImport("user32.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool GetCursorPos(ref Point lpPoint);

            [DllImport("user32.dll")]
            public static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint);

            [DllImport("user32.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint);
        }
    }
}
