/*
 * Scroll bar message identifiers for Win32 message calls; the private constructor keeps the class
 * from being instantiated, so the values are reached only as constants.
 */
namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Const
{
    class SBM
    {
        private SBM() { }

        #region 可选择的成员
        internal const int SBM_SETPOS = 0x00E0;
        internal const int SBM_GETPOS = 0x00E1;
        internal const int SBM_SETRANGE = 0x00E2;
        internal const int SBM_SETRANGEREDRAW = 0x00E6;
        internal const int SBM_GETRANGE = 0x00E3;
        internal const int SBM_ENABLE_ARROWS = 0x00E4;
        #endregion
        #region Windows 98/Me, Windows 2000/XP:
        internal const int SBM_SETSCROLLINFO = 0x00E9;
        internal const int SBM_GETSCROLLINFO = 0x00EA;
        #endregion
        #region Windows XP:
        internal const int SBM_GETSCROLLBARINFO = 0x00EB;
        #endregion
    }
}
