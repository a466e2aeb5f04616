/*
 * Switches a Graphics object to a given smoothing mode, anti-aliasing by default, for the span of
 * a using block, and puts the earlier mode back on Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.PushPanel
{
    public class SmoothingModeGraphics : IDisposable
    {
        private SmoothingMode _oldMode;
        private Graphics _graphics;

        public SmoothingModeGraphics(Graphics graphics)
            : this(graphics, SmoothingMode.AntiAlias)
        {
        }

        public SmoothingModeGraphics(Graphics graphics, SmoothingMode newMode)
        {
            _graphics = graphics;
            _oldMode = graphics.SmoothingMode;
            graphics.SmoothingMode = newMode;
        }

        #region IDisposable Members
        /// <summary>
        /// Only the mode is restored here; the Graphics itself stays with the caller and is not
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            _graphics.SmoothingMode = _oldMode;
        }
        #endregion
    }
}
