/*
 * 0 and 1 match Scroll.ScrollDirection; Bouncing exists only here.
 */
namespace Alnonex.Framework.EvviTor
{
    //定义Scrolling Text移动的方式
    public enum ScrollDirection
    {
        RightToLeft = 0,
        LeftToRight = 1,
        Bouncing = 2
    }
}
