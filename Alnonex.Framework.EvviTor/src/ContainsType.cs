namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 匹配程度
    /// </summary>
    public enum ContainsType
    {
        /// <summary>
        /// 全部匹配
        /// </summary>
        All = 0,
        /// <summary>
        /// 部分匹配
        /// </summary>
        Part = 1,
        /// <summary>
        /// 不匹配
        /// </summary>
        None = 2
    }
}
