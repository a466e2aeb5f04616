namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 控件状态
    /// </summary>
    public enum ControlState
    {
        /// <summary>
        /// 正常状态
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 鼠标悬停
        /// </summary>
        Hover = 1,

        /// <summary>
        /// 鼠标按下
        /// </summary>
        Pressed = 2,

        /// <summary>
        /// 获取焦点
        /// </summary>
        Focused = 3
    }
}
