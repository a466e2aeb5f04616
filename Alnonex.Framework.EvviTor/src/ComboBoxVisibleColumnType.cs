namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 可见列的类型
    /// </summary>
    internal enum ComboBoxVisibleColumnType
    {
        /// <summary>
        /// 按序号指定
        /// </summary>
        Index = 0,
        /// <summary>
        /// 按列名指定
        /// </summary>
        Property = 1
    }
}
