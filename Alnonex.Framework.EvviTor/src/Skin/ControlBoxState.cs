namespace Alnonex.Framework.EvviTor.Skin {
    /// <summary>
    /// 控制按钮状态
    /// </summary>
    /// <remarks>
    /// 0 - 普通 1 - 鼠标划过 2 - 鼠标按下 3 - 鼠标按下状态下离开控件
    /// </remarks>
    public enum ControlBoxState {
        Normal = 0,
        Hover = 1,
        Pressed = 2,
        PressedLeave = 3
    }
}
