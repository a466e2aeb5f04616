/*
 * LeftRight (5) and UpDown (6) are values of their own, not bit combinations.
 */
namespace Alnonex.Framework.EvviTor.PushPanel
{
    public enum ThumbArrowDirection
    {
        None, Left, Right, Up, Down, LeftRight, UpDown
    }
}
