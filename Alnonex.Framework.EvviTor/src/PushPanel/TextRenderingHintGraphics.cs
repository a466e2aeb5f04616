/*
 * Temporarily switches a Graphics object's text rendering hint: the constructor saves the current
 * hint and applies a new one, and Dispose restores the saved hint, so a using block confines the
 * change.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.PushPanel
{
    /// <summary>
    /// Provides an optimized graphics class used to render text.
    /// </summary>
    internal class TextRenderingHintGraphics : IDisposable
    {
        #region Private data.

        private Graphics _graphics;
        private TextRenderingHint _oldTextRenderingHint;

        #endregion Private data.

        #region Construction.

        public TextRenderingHintGraphics(Graphics graphics)
            : this(graphics, TextRenderingHint.AntiAlias)
        {
        }

        public TextRenderingHintGraphics(Graphics graphics, TextRenderingHint newTextRenderingHint)
        {
            _graphics = graphics;

            // Read before the assignment below; otherwise Dispose would restore the new hint
            // instead of the caller's.
            _oldTextRenderingHint = graphics.TextRenderingHint;

            _graphics.TextRenderingHint = newTextRenderingHint;
        }

        #endregion Construction.

        #region Public methods.

        /// <summary>
        /// Leaves the Graphics itself undisposed, since the caller owns it; calling again just
        /// reapplies the saved hint.
        /// </summary>
        public void Dispose()
        {
            _graphics.TextRenderingHint = _oldTextRenderingHint;
        }

        #endregion Public methods.
    }
}
