/*
 * Side for the caption; Top is the zero value and the default.
 */
namespace Alnonex.Framework.EvviTor.PushPanel
{
    public enum CaptionStyle
    {
        Top, Left, Bottom, Right
    }
}
