namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Default is 0, so an unassigned field of this type means Default.
    /// </summary>
    internal enum HSValidateServiceMode
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default = 0,
        /// <summary>
        /// 不允许禁用
        /// </summary>
        NotAllowDisabled = 1
    }
}
