namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    ///  日期比较法
    /// </summary>
    internal enum DateTimeComparisonOperator
    {
        /// <summary>
        /// 等于
        /// </summary>
        EQUAL = 0,
        /// <summary>
        /// 不等于
        /// </summary>
        NOT_EQUAL = 1,
        /// <summary>
        /// 小于
        /// </summary>
        LESS_THAN = 2,
        /// <summary>
        /// 小于等于
        /// </summary>
        LESS_THAN_OR_EQUAL = 3,
        /// <summary>
        /// 大于
        /// </summary>
        GREATER_THAN = 4,
        /// <summary>
        /// 大于等于
        /// </summary>
        GREATER_THAN_OR_EQUAL = 5,
        /// <summary>
        /// 为空
        /// </summary>
        NULL = 6,
        /// <summary>
        /// 不为空
        /// </summary>
        NOT_NULL = 7
    }
}
