namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 用于指定窗体是否浮动
    /// </summary>
    public interface IFloating {

        /// <summary>
        /// 恢复窗口大小
        /// </summary>
        void RestoreWindow();
    }
}
