namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 中文数字的对齐方式
    /// </summary>
    public enum ChineseNumberAlign
    {
        /// <summary>
        /// 数字显示的上方
        /// </summary>
        Top = 0x00000000,
        /// <summary>
        /// 数字显示的底部
        /// </summary>
        Bottom = 0x00000001,
        /// <summary>
        /// 数字显示的左侧
        /// </summary>
        Left = 0x00000002,
        /// <summary>
        /// 数字显示的右侧
        /// </summary>
        Right = 0x00000004
    }
}
