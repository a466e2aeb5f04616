namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 字符串匹配类型
    /// </summary>
    public enum ComboBoxStringEqualType
    {
        /// <summary>
        /// 区分大小写,全字匹配
        /// </summary>
        Strict,
        /// <summary>
        /// 忽略大小写，包含匹配
        /// </summary>
        Ignore
    }
}
