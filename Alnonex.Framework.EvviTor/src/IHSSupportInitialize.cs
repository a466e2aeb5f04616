/*
 * A hook for controls whose setup runs after initialization is deferred.
 */
namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 支持延迟初始化的控件需要实现该接口
    /// </summary>
    public interface IHSSupportInitialize
    {
        void OnInitialized();
    }
}
