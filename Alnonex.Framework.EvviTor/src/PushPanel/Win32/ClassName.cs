/*
 * Win32 window class names for the static control and the common-controls tooltip.
 */
namespace Alnonex.Framework.EvviTor.PushPanel.Win32
{
    internal static class ClassName
    {
        public const string STATIC = "STATIC";
        public const string TOOLTIPS_CLASS = "tooltips_class32";
    }
}
