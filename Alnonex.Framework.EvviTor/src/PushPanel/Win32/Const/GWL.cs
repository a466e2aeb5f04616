/*
 * Negative indices for GetWindowLong and SetWindowLong that select the window procedure, style or
 * extended style, not an offset into extra window memory.
 */
using System;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Const
{
    /// <summary>
    /// WinUser.h中与GetWindowLong有关的定义  不包括(DWLP_MSGRESULT, DWLP_DLGPROC, DWLP_USER)
    /// </summary>
    /// <remarks>
    /// http://msdn.microsoft.com/library/chs/default.asp?url=/library/chs/winui/winui/windowsuserinterface/windowing/windows/windowreference/windowfunctions/getwindowlong.asp
    /// </remarks>
    internal static class GWL
    {
        public const Int32 GWL_WNDPROC = (-4);
        public const Int32 GWL_STYLE = (-16);
        public const Int32 GWL_EXSTYLE = (-20);
    }
}
