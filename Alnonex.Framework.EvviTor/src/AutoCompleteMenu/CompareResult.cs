namespace Alnonex.Framework.EvviTor.AutoCompleteMenu
{
    /// <summary>
    /// 提示菜单的显示状态
    /// </summary>
    public enum CompareResult
    {
        /// <summary>
        /// 不显示提示菜单
        /// </summary>
        Hidden,
        /// <summary>
        /// 显示提示菜单
        /// </summary>
        Visible,
        /// <summary>
        /// 显示提示菜单并且自动选中第一个子项
        /// </summary>
        VisibleAndSelected
    }
}
