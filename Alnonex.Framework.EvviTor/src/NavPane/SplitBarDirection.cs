/*
 * Split bar orientation; Horizontal is the zero value and the default.
 */
namespace Alnonex.Framework.EvviTor.NavPane
{
    public enum SplitBarDirection
    {
        Horizontal,
        Vertical
    }
}
