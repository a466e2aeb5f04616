/*
 * 0x12 is the Windows virtual-key code for the Alt key.
 */
namespace Alnonex.Framework.EvviTor
{
    internal static class KeyboardKeys
    {
        public const int KEY_ALT = 0x12; 
    }
}
