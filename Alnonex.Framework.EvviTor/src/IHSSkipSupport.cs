namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 所有需要被每折叶窗体使用的控件必须继承该接口
    /// </summary>
    public interface IHSSkipSupport
    {
        /// <summary>
        /// 是否可以被向上移
        /// </summary>
        bool IsSkipByUp { get; }
        /// <summary>
        /// 是否可以被向下移
        /// </summary>
        bool IsSkipByDown { get; }
        /// <summary>
        /// 是否可以被回车移动
        /// </summary>
        bool IsSkipByEnter { get; }
    }
}
