namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 校验方式
    /// </summary>
    internal enum HSValidateMode
    {
        /// <summary>
        /// 循环
        /// </summary>
        HSCyclicValidate = 0,
        /// <summary>
        /// 默认
        /// </summary>
        HSControlValidate = 1
    }
}
