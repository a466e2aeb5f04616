namespace Alnonex.Framework.EvviTor.Scroll {
    /// <summary>
    /// Values match the first two of EvviTor.ScrollDirection, so the two can be cast between.
    /// </summary>
    public enum ScrollDirection {
        RightToLeft = 0,
        LeftToRight = 1
    }
}
