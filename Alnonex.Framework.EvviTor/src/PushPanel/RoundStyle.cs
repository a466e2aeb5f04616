/*
 * Each corner has its own bit, and the sides are OR-combinations of corners. For example, Top is
 * TopLeft 1 plus TopRight 2, which gives 3.
 */
namespace Alnonex.Framework.EvviTor.PushPanel
{
    public enum RoundStyle
    {
        None = 0,
        //尽量和四角位置相对应
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,

        Left = TopLeft | BottomLeft,          // 5
        Right = TopRight | BottomRight,       // 10
        Top = TopLeft | TopRight,             // 3
        Bottom = BottomLeft | BottomRight,    // 12
        All = Top | Bottom                    // 15
    }
}
