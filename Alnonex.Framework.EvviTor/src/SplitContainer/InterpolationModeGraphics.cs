using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor.SplitContainer
{
    /// <summary>
    /// Helper class for drawing with a specific Interpolation Mode,
    /// restoring old mode when this instance is disposed
    /// </summary>
    public class InterpolationModeGraphics : IDisposable
    {
        /// <summary>
        /// Captured before the new mode is applied, so Dispose can put back whatever mode the
        /// caller had.
        /// </summary>
        InterpolationMode _oldMode;
        Graphics _graphics;

        public InterpolationModeGraphics(Graphics graphics)
            : this(graphics, InterpolationMode.HighQualityBicubic)
        {
        }

        /// <summary>
        /// Throws NullReferenceException on a null graphics. Meant for a using block, so the old
        /// mode comes back even if drawing throws.
        /// </summary>
        public InterpolationModeGraphics(Graphics graphics, InterpolationMode newMode)
        {
            _graphics = graphics;
            _oldMode = graphics.InterpolationMode;
            graphics.InterpolationMode = newMode;
        }

        public void Dispose()
        {
            // Calling Dispose again just restores the same saved mode.
            _graphics.InterpolationMode = _oldMode;
        }
    }
}
