using System;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Const
{
    /// <summary>
    /// AlphaControl 透明空间相关定义 与 shell.h 中相关定义一致
    /// </summary>
    internal static class AC
    {
        public const Byte AC_SRC_OVER = 0x00;
        /// <summary>
        /// AC_SRC_ALPHA requires per-pixel alpha in the source bitmap, as AlphaBlend uses it.
        /// </summary>
        public const Byte AC_SRC_ALPHA = 0x01;
    }
}
