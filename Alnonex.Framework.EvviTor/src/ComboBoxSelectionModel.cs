using System;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 选择样式
    /// </summary>
    [Serializable]
    public enum ComboBoxSelectionModel
    {
        /// <summary>
        /// 单选模式
        /// </summary>
        Single,
        /// <summary>
        /// 多选模式
        /// </summary>
        Multiple
    }
}
