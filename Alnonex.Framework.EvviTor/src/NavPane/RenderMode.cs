/*
 * Drawing modes; Flat is the zero value and therefore the default.
 */
namespace Alnonex.Framework.EvviTor.NavPane
{
    public enum RenderMode
    {
        Flat,
        Gradient,
        Glass
    }
}
