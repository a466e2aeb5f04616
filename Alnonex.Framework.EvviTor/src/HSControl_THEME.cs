namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 控件的主题样式
    /// </summary>
    /// <remarks>
    ///     DGV 样式默认(蓝色样式)
    /// </remarks>
    public enum HSControl_THEME
    {
        /// <summary>
        /// 默认(蓝色样式)
        /// </summary>
        Default = 0,
        /// <summary>
        /// 棕色
        /// </summary>
        Brown = 1,
        /// <summary>
        /// 粉色
        /// </summary>
        Romantic = 2,
        /// <summary>
        /// 蓝色
        /// </summary>
        Blue = 3,
        /// <summary>
        ///白色 
        /// </summary>
        White = 4,
        /// <summary>
        /// 紫色 
        /// </summary>
        Violet = 5,
        /// <summary>
        /// 绿色 
        /// </summary>
        Green = 6,
        JAVA_DYNAMIC_THEME = 7
    }

}
