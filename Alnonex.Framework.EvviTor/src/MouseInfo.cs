/*
 * Image is the zero value, so default(MouseInfo) is Image, not None.
 */
namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 鼠标的活动状态
    /// </summary>
    internal enum MouseInfo
    {
        Image,
        Text,
        None
    }
}
