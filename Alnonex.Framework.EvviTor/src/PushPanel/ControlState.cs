/*
 * Visual states; Normal is the zero value and the default.
 */
namespace Alnonex.Framework.EvviTor.PushPanel
{
    public enum ControlState
    {
        Normal, Hover, Pressed, Focused
    }
}
