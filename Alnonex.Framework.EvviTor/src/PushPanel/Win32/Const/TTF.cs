/*
 * Bit flags for a tooltip tool's uFlags, combined with OR; TTF_IDISHWND | TTF_SUBCLASS gives
 * 0x0011. TTF_IDISHWND means the tool id is a window handle. TTF_SUBCLASS has the tooltip relay
 * mouse messages from that window, and TTF_TRACK enables tracking placement.
 */
namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Const
{
    /// <summary>
    /// TTF控件相关定义
    /// </summary>
    /// <remarks>
    /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/winui/winui/windowsuserinterface/windowing/toolstooltiptool/toolstooltipreference/ttf_idishwnd.asp
    /// </remarks>
    internal static class TTF{

        public const int TTF_IDISHWND = 0x0001;
        public const int TTF_CENTERTIP = 0x0002;
        public const int TTF_RTLREADING = 0x0004;
        public const int TTF_SUBCLASS = 0x0010;
        public const int TTF_TRACK = 0x0020;
        public const int TTF_ABSOLUTE = 0x0080;
        public const int TTF_TRANSPARENT = 0x0100;
        public const int TTF_PARSELINKS = 0x1000;
        public const int TTF_DI_SETITEM = 0x8000;
    }
}
