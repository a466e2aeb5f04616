namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 过滤条件之间的运算符(与:And,或:Or)
    /// </summary>
    internal enum FilterOperator
    {
        /// <summary>
        /// 与
        /// </summary>
        AND = 0,
        /// <summary>
        ///或
        /// </summary>
        OR = 1
    }
}
