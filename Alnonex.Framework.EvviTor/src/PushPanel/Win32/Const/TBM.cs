/*
 * Win32 trackbar messages, each sent to the native trackbar with SendMessage to read or set its
 * range, position, ticks, selection, page and line sizes, and thumb geometry.
 */
using System;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Const
{
    /// <summary>
    /// commctrl.h
    /// </summary>
    internal static class TBM
    {
        /// <summary>
        /// Control-specific messages are numbered upward from WM_USER, so each id below is 0x0400
        /// plus its offset.
        /// </summary>
        private const Int32 WM_USER = 0x0400;
        public const Int32 TBM_GETRANGEMIN = (WM_USER + 1);
        public const Int32 TBM_GETRANGEMAX = (WM_USER + 2);
        public const Int32 TBM_GETTIC = (WM_USER + 3);
        public const Int32 TBM_SETTIC = (WM_USER + 4);
        /// <summary>
        /// For example, TBM_SETPOS is 0x0400 + 5, which is 0x0405.
        /// </summary>
        public const Int32 TBM_SETPOS = (WM_USER + 5);
        public const Int32 TBM_SETRANGE = (WM_USER + 6);
        public const Int32 TBM_SETRANGEMIN = (WM_USER + 7);
        public const Int32 TBM_SETRANGEMAX = (WM_USER + 8);
        public const Int32 TBM_CLEARTICS = (WM_USER + 9);
        public const Int32 TBM_SETSEL = (WM_USER + 10);
        public const Int32 TBM_SETSELSTART = (WM_USER + 11);
        public const Int32 TBM_SETSELEND = (WM_USER + 12);
        public const Int32 TBM_GETPTICS = (WM_USER + 14);
        public const Int32 TBM_GETTICPOS = (WM_USER + 15);
        public const Int32 TBM_GETNUMTICS = (WM_USER + 16);
        public const Int32 TBM_GETSELSTART = (WM_USER + 17);
        public const Int32 TBM_GETSELEND = (WM_USER + 18);
        public const Int32 TBM_CLEARSEL = (WM_USER + 19);
        public const Int32 TBM_SETTICFREQ = (WM_USER + 20);
        public const Int32 TBM_SETPAGESIZE = (WM_USER + 21);
        public const Int32 TBM_GETPAGESIZE = (WM_USER + 22);
        public const Int32 TBM_SETLINESIZE = (WM_USER + 23);
        public const Int32 TBM_GETLINESIZE = (WM_USER + 24);
        /// <summary>
        /// The last message, TBM_GETTHUMBLENGTH, is 0x0400 + 28, which is 0x041C.
        /// </summary>
        public const Int32 TBM_GETTHUMBRECT = (WM_USER + 25);
        public const Int32 TBM_GETCHANNELRECT = (WM_USER + 26);
        public const Int32 TBM_SETTHUMBLENGTH = (WM_USER + 27);
        public const Int32 TBM_GETTHUMBLENGTH = (WM_USER + 28);
    }
}
