namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 显示模式
    /// </summary>
    public enum FilterDisplayMode
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default = 0,
        /// <summary>
        /// 基本筛选
        /// </summary>
        Basic = 1,
        /// <summary>
        /// 高级筛选
        /// </summary>
        Advanced = 2
    }
}
