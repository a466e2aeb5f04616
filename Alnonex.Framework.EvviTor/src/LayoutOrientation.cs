namespace Alnonex.Framework.EvviTor
{
    public enum LayoutOrientation
    {
        /// <summary>
        /// 横向排布
        /// </summary>
        Horizontal,

        /// <summary>
        /// 纵向排布
        /// </summary>
        Vertical
    }
}
