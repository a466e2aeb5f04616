using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.XPanderControls
{
    /// <summary>
    /// This object helps hold and set unmanaged resources when we go about drawing.
    /// </summary>
    public class UseClearTypeGridFit : IDisposable
    {
        /// <summary>
        /// Held only so its TextRenderingHint can be put back; this object never disposes the
        /// Graphics.
        /// </summary>
        private Graphics m_graphics;
        private System.Drawing.Text.TextRenderingHint m_textRenderingHint;


        /// <summary>
        /// Initializes a new instance of the <see cref="UseClearTypeGridFit"/> class.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        public UseClearTypeGridFit(Graphics graphics)
        {
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics",
                    string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    Properties.Resources.IDS_ArgumentException, "graphics"));
            }

            // Meant to wrap text drawing in a using block, so the hint is restored even if drawing
            // throws.
            m_graphics = graphics;
            // The caller's hint is captured before it is overwritten, so Dispose restores exactly
            // what was there.
            m_textRenderingHint = m_graphics.TextRenderingHint;
            m_graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method 
        // does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
        /// <summary>
        /// Finalizes an instance of the <see cref="UseClearTypeGridFit"/> class.
        /// </summary>
        ~UseClearTypeGridFit()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }


        protected virtual void Dispose(bool disposing)
        {
            // The hint is restored only on an explicit Dispose; from the finalizer the Graphics
            // may already be finalized, so it is left alone.
            if (disposing)
            {
                // cleanup unmanaged resources.
                m_graphics.TextRenderingHint = m_textRenderingHint;
            }
        }
    }

    /// <summary>
    /// 面板色盘
    /// </summary>
    public class PanelColorsBlack : PanelColorsBse
    {

        #region 构造函数
        
        public PanelColorsBlack() : base() { }
        /// <summary>
        /// Same colours as the parameterless form; the panel is only handed to the base.
        /// </summary>
        public PanelColorsBlack(BasePanel basePanel) : base(basePanel) { }

        #endregion

        #region PanelColorTable 颜色构造

        protected override void InitColors(Dictionary<PanelColors.KnownColors, Color> rgbTable)
        {
            // Base defaults are filled first. Each assignment below overrides one key, and keys
            // not listed keep the base value.
            base.InitColors(rgbTable);

            rgbTable[PanelColors.KnownColors.BorderColor] = Color.FromArgb(0,0,0);
            rgbTable[PanelColors.KnownColors.PanelCaptionCloseIcon] = Color.FromArgb(255, 255, 255);
            rgbTable[PanelColors.KnownColors.PanelCaptionExpandIcon] = Color.FromArgb(255, 255, 255);
            // The caption gradient runs from grey 122 through 80 to black, so the white caption
            // text and icons below stay readable.
            rgbTable[PanelColors.KnownColors.PanelCaptionGradientBegin] = Color.FromArgb(122,122,122);
            rgbTable[PanelColors.KnownColors.PanelCaptionGradientEnd] = Color.FromArgb(0, 0, 0);
            rgbTable[PanelColors.KnownColors.PanelCaptionGradientMiddle] = Color.FromArgb(80, 80, 80);
            // Begin and end are the same light grey, so the content area is drawn flat rather than
            // as a visible gradient.
            rgbTable[PanelColors.KnownColors.PanelContentGradientBegin] = Color.FromArgb(240, 241, 242);
            rgbTable[PanelColors.KnownColors.PanelContentGradientEnd] = Color.FromArgb(240, 241, 242);

            rgbTable[PanelColors.KnownColors.PanelCaptionText] = Color.FromArgb(255, 255, 255);
            // Collapsed captions use black text, unlike the white text of expanded captions.
            rgbTable[PanelColors.KnownColors.PanelCollapsedCaptionText] = Color.FromArgb(0, 0, 0);

            rgbTable[PanelColors.KnownColors.InnerBorderColor] = Color.FromArgb(185, 185, 185);

            //XPanderPanel
            rgbTable[PanelColors.KnownColors.XPanderPanelBackColor] = Color.FromArgb(240, 241, 242);

            rgbTable[PanelColors.KnownColors.XPanderPanelCaptionCloseIcon] = Color.FromArgb(255, 255, 255);
            rgbTable[PanelColors.KnownColors.XPanderPanelCaptionExpandIcon] = Color.FromArgb(255, 255, 255);
            rgbTable[PanelColors.KnownColors.XPanderPanelCaptionText] = Color.FromArgb(255,255,255);
            rgbTable[PanelColors.KnownColors.XPanderPanelCaptionGradientBegin] = Color.FromArgb(155,155,155);
            rgbTable[PanelColors.KnownColors.XPanderPanelCaptionGradientEnd] = Color.FromArgb(47, 47, 47);
            rgbTable[PanelColors.KnownColors.XPanderPanelCaptionGradientMiddle] = Color.FromArgb(0, 0, 0);
            rgbTable[PanelColors.KnownColors.XPanderPanelFlatCaptionGradientBegin] = Color.FromArgb(90,90,90);
            rgbTable[PanelColors.KnownColors.XPanderPanelFlatCaptionGradientEnd] = Color.FromArgb(155,155,155);
        }

        #endregion        

    }

}
