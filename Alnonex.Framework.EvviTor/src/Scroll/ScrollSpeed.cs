namespace Alnonex.Framework.EvviTor.Scroll {
    /// <summary>
    /// 滚动条控件 - 速度类型
    /// </summary>
    /// <remarks>
    /// 0 - 低速 缓慢
    /// 1 - 常速 常规速度
    /// 2 - 高速 快速模式
    /// </remarks>
    public enum ScrollSpeed {
        Low = 0,
        Normal = 1,
        High = 2
    }
}
