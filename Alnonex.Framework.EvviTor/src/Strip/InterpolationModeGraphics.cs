/*
 * Switches a Graphics object's interpolation mode for the lifetime of a using block and restores
 * the earlier mode on Dispose, with HighQualityBicubic as the mode the one-argument constructor
 * uses.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor.Strip
{
    /// <summary>
    /// 提供自动销毁插值模式的操作集
    /// </summary>
    public class InterpolationModeGraphics : IDisposable
    {
        private InterpolationMode _oldMode;
        private Graphics _graphics;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public InterpolationModeGraphics(Graphics graphics)
            : this(graphics, InterpolationMode.HighQualityBicubic)
        {
        }

        /// <summary>
        /// 提供自动销毁插值模式的操作集
        /// </summary>
        /// <param name="graphics">绘图对象</param>
        /// <param name="newMode">插值模式</param>
        public InterpolationModeGraphics(Graphics graphics, InterpolationMode newMode)
        {
            _graphics = graphics;
            // The previous mode has to be read before the new one is set, since Dispose restores
            // exactly this value.
            _oldMode = graphics.InterpolationMode;
            graphics.InterpolationMode = newMode;
        }

        /// <summary>
        /// 将插之此块销毁
        /// </summary>
        public void Dispose()
        {
            // Only the mode is restored; the Graphics is not disposed and stays with the caller.
            _graphics.InterpolationMode = _oldMode;
        }
    }
}
