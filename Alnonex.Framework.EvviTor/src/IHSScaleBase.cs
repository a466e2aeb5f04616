using System.Drawing;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// SizeF carries separate horizontal and vertical factors, so width and height can scale
    /// unequally.
    /// </summary>
    public interface IHSScaleBase
    {
        /// <summary>
        /// 根据缩放因子对控件进行缩放
        /// </summary>
        /// <param name="factor"></param>
        void ControlScale(SizeF factor);
    }
}
