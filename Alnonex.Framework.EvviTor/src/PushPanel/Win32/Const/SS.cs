/*
 * Win32 static control style values; the private constructor keeps this holder from being
 * instantiated.
 */
namespace Alnonex.Framework.EvviTor.PushPanel.Win32.Const
{
    internal class SS
    {
        private SS()
        {
        }

        internal const int SS_OWNERDRAW = 0x0000000D;
        internal const int SS_ETCHEDHORZ = 0x00000010;
        internal const int SS_ETCHEDVERT = 0x00000011;
    }
}
