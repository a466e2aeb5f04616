namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 数据源类型
    /// </summary>
    internal enum DataSourceType
    {
        /// <summary>
        /// 直接的数据源类型
        /// </summary>
        DataTable,
        /// <summary>
        /// 列表
        /// </summary>
        List,
    }
}
