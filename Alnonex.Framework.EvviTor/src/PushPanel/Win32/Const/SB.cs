/*
 * Win32 scroll bar constants. SB_HORZ, SB_VERT and SB_BOTH select which bar a call acts on. The
 * rest are request codes, where each vertical name shares its value with the matching horizontal
 * name, such as SB_LINEUP and SB_LINELEFT both being 0.
 */
namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Const
{
    internal class SB
    {
        public SB()
        {
        }

        internal const int SB_HORZ = 0;
        internal const int SB_VERT = 1;

        internal const int SB_LINEUP = 0;
        internal const int SB_LINELEFT = 0;
        internal const int SB_LINEDOWN = 1;
        internal const int SB_LINERIGHT = 1;
        internal const int SB_PAGEUP = 2;
        internal const int SB_PAGELEFT = 2;
        internal const int SB_PAGEDOWN = 3;
        internal const int SB_PAGERIGHT = 3;
        /// <summary>
        /// SB_BOTH has the same value as SB_PAGEDOWN, so its meaning depends on which argument it
        /// is passed as.
        /// </summary>
        internal const int SB_BOTH = 3;
        internal const int SB_THUMBPOSITION = 4;
        internal const int SB_THUMBTRACK = 5;
        internal const int SB_TOP = 6;
        internal const int SB_LEFT = 6;
        internal const int SB_BOTTOM = 7;
        internal const int SB_RIGHT = 7;
        internal const int SB_ENDSCROLL = 8;
    }
}
