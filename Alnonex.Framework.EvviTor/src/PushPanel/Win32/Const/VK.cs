using System;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Const
{
    /// <summary>
    /// VK_* 虚拟键
    /// </summary>
    internal static class VK
    {
        /// <summary>
        /// Mouse buttons share the virtual-key space, so GetKeyState accepts these codes.
        /// </summary>
        public const Int32 VK_LBUTTON = 0x01;//Left mouse button 
        public const Int32 VK_RBUTTON = 0x02;//Right mouse button
    }
}
