/*
 * None is the zero value and the default caption image style.
 */
namespace Alnonex.Framework.EvviTor.PushPanel
{
    public enum CaptionImageStyle
    {
        None, Image, Draw
    }
}
