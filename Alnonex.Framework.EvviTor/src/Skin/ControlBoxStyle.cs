/*
 * None is zero; Minimize, Maximize and Close are distinct values, not flags.
 */
namespace Alnonex.Framework.EvviTor.Skin {
    /// <summary>
    /// 控制按钮状态类型,可最小或最大化和关闭
    /// </summary>
    public enum ControlBoxStyle {
        None = 0,
        Minimize = 1,
        Maximize = 2,
        Close = 3
    }
}
