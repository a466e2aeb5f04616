namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Chooses whether the drop-down presents items as a list or as a tree.
    /// </summary>
    public enum ComboBoxSelectionStyle        //选择样式
    {
        /// <summary>
        /// 列表样式
        /// </summary>
        List = 0,
        /// <summary>
        /// 树样式
        /// </summary>
        Tree = 1
    }
}
