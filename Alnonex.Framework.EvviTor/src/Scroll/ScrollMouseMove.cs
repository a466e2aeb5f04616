namespace Alnonex.Framework.EvviTor.Scroll {
    /// <summary>
    /// 滚动条控件 - 滚动区域枚举
    /// </summary>
    /// <remarks>
    /// 0 - OnElement 鼠标移到箭头上控件才停止滚动
    /// 1 - OnArea 鼠标移到滚动条区域,控件就会停止滚动
    /// </remarks>
    public enum ScrollMouseMove {
        OnElement = 0,
        OnArea = 1
    }
}
