/*
 * Switches a Graphics to anti-aliased smoothing for the life of an instance and puts the earlier
 * mode back on Dispose, so it suits a using block around drawing code.
 */
using System;
using System.Globalization;
using Alnonex.Framework.EvviTor.Properties;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor.XPanderControls
{
    // use smoothingmode antialias on object lifetime
    public class UseAntiAlias : IDisposable
    {
        System.Drawing.Graphics m_graphics;
        SmoothingMode m_smoothingMode;


        public UseAntiAlias(System.Drawing.Graphics graphics)
        {
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics",
                    string.Format(CultureInfo.InvariantCulture, Resources.IDS_ArgumentException, "graphics"));
            }
            m_graphics = graphics;
            // The old mode is saved before it is overwritten, so Dispose can restore it.
            m_smoothingMode = m_graphics.SmoothingMode;
            m_graphics.SmoothingMode = SmoothingMode.AntiAlias;
        }

        /// <summary>
        /// The finalizer passes false, so it never touches the Graphics.
        /// </summary>
        ~UseAntiAlias()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose restores the saved smoothing mode.
            if (disposing)
                m_graphics.SmoothingMode = m_smoothingMode;
        }
    }
}
