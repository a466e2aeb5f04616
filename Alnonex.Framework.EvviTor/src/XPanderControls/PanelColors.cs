/*
 * Resolves panel colours by name. Each colour property calls FromKnownColor, which on first use
 * fills a dictionary through the virtual InitColors and afterwards only reads from it. A scheme
 * subclass overrides InitColors. An override that skips the base call starts from an empty table,
 * and any name that no InitColors in the chain sets reads as Color.Empty. The table is built once
 * per instance and never refilled. Panel creates these tables tied to itself, and
 * ProfessionalColorTable creates one without a panel.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Alnonex.Framework.EvviTor.XPanderControls
{
    /// <summary>
    /// The colours of the XPander panels of one scheme, by name. The base fills the default (blue)
    /// scheme; a scheme overrides InitColors and changes the names it wants.
    /// </summary>
    public class PanelColors
    {
        /// <summary>
        /// Only the names from BorderColor through PanelContentGradientEnd have a property here and
        /// a value in the base InitColors. The XPanderPanel names have neither in this class, so
        /// they read as Color.Empty unless a subclass sets them.
        /// </summary>
        public enum KnownColors
        {
            BorderColor,
            InnerBorderColor,
            PanelCaptionCloseIcon,
            PanelCaptionExpandIcon,
            PanelCaptionGradientBegin,
            PanelCaptionGradientEnd,
            PanelCaptionGradientMiddle,
            PanelCaptionSelectedGradientBegin,
            PanelCaptionSelectedGradientEnd,
            PanelCaptionText,
            PanelCollapsedCaptionText,
            PanelContentGradientBegin,
            PanelContentGradientEnd,
            XPanderPanelBackColor,
            XPanderPanelCaptionCloseIcon,
            XPanderPanelCaptionExpandIcon,
            XPanderPanelCaptionGradientBegin,
            XPanderPanelCaptionGradientEnd,
            XPanderPanelCaptionGradientMiddle,
            XPanderPanelCaptionText,
            XPanderPanelCheckedCaptionBegin,
            XPanderPanelCheckedCaptionEnd,
            XPanderPanelCheckedCaptionMiddle,
            XPanderPanelFlatCaptionGradientBegin,
            XPanderPanelFlatCaptionGradientEnd,
            XPanderPanelPressedCaptionBegin,
            XPanderPanelPressedCaptionEnd,
            XPanderPanelPressedCaptionMiddle,
            XPanderPanelSelectedCaptionBegin,
            XPanderPanelSelectedCaptionEnd,
            XPanderPanelSelectedCaptionMiddle,
            XPanderPanelSelectedCaptionText
        }

        /// <summary>
        /// Null until the first colour is read; then filled once and only read afterwards.
        /// </summary>
        private Dictionary<KnownColors, Color> rgbTable;

        public PanelColors()
        {
        }

        /// <summary>
        /// Ties the table to a panel, as Panel.StyleColors does; the parameterless form leaves
        /// Panel null.
        /// </summary>
        public PanelColors(BasePanel basePanel)
        {
            this.Panel = basePanel;
        }

        /// <summary>
        /// The panel the colours are for (null for a shared table).
        /// </summary>
        public BasePanel Panel { get; private set; }

        public virtual PanelStyle PanelStyle
        {
            // The base reports Default; a scheme subclass may override this to report its own
            // style.
            get { return PanelStyle.Default; }
        }

        public Color BorderColor { get { return FromKnownColor(KnownColors.BorderColor); } }
        public Color InnerBorderColor { get { return FromKnownColor(KnownColors.InnerBorderColor); } }
        public Color PanelCaptionCloseIcon { get { return FromKnownColor(KnownColors.PanelCaptionCloseIcon); } }
        public Color PanelCaptionExpandIcon { get { return FromKnownColor(KnownColors.PanelCaptionExpandIcon); } }
        public Color PanelCaptionGradientBegin { get { return FromKnownColor(KnownColors.PanelCaptionGradientBegin); } }
        public Color PanelCaptionGradientEnd { get { return FromKnownColor(KnownColors.PanelCaptionGradientEnd); } }
        public Color PanelCaptionGradientMiddle { get { return FromKnownColor(KnownColors.PanelCaptionGradientMiddle); } }
        public Color PanelCaptionSelectedGradientBegin { get { return FromKnownColor(KnownColors.PanelCaptionSelectedGradientBegin); } }
        public Color PanelCaptionSelectedGradientEnd { get { return FromKnownColor(KnownColors.PanelCaptionSelectedGradientEnd); } }
        public Color PanelCaptionText { get { return FromKnownColor(KnownColors.PanelCaptionText); } }
        public Color PanelCollapsedCaptionText { get { return FromKnownColor(KnownColors.PanelCollapsedCaptionText); } }
        public Color PanelContentGradientBegin { get { return FromKnownColor(KnownColors.PanelContentGradientBegin); } }
        public Color PanelContentGradientEnd { get { return FromKnownColor(KnownColors.PanelContentGradientEnd); } }

        protected virtual void InitColors(Dictionary<KnownColors, Color> rgbTable)
        {
            // Writes by index, so an override can call this first and then overwrite any name.
            // Equal begin and end colours, as for the content here, give a flat fill.
            rgbTable[KnownColors.BorderColor] = Color.FromArgb(101, 147, 207);
            rgbTable[KnownColors.InnerBorderColor] = Color.White;
            rgbTable[KnownColors.PanelCaptionCloseIcon] = Color.FromArgb(21, 66, 139);
            rgbTable[KnownColors.PanelCaptionExpandIcon] = Color.FromArgb(21, 66, 139);
            rgbTable[KnownColors.PanelCaptionGradientBegin] = Color.FromArgb(227, 239, 255);
            rgbTable[KnownColors.PanelCaptionGradientEnd] = Color.FromArgb(173, 209, 255);
            rgbTable[KnownColors.PanelCaptionGradientMiddle] = Color.FromArgb(199, 224, 255);
            rgbTable[KnownColors.PanelCaptionSelectedGradientBegin] = Color.FromArgb(255, 255, 220);
            rgbTable[KnownColors.PanelCaptionSelectedGradientEnd] = Color.FromArgb(247, 193, 94);
            rgbTable[KnownColors.PanelCaptionText] = Color.FromArgb(21, 66, 139);
            rgbTable[KnownColors.PanelCollapsedCaptionText] = Color.FromArgb(21, 66, 139);
            rgbTable[KnownColors.PanelContentGradientBegin] = Color.FromArgb(227, 239, 255);
            rgbTable[KnownColors.PanelContentGradientEnd] = Color.FromArgb(227, 239, 255);
        }


        private Color FromKnownColor(KnownColors name)
        {
            // The table is filled in a local and stored only after InitColors returns, so if
            // InitColors throws the field stays null and the next lookup tries again.
            if (rgbTable == null)
            {
                Dictionary<KnownColors, Color> table = new Dictionary<KnownColors, Color>();
                InitColors(table);
                rgbTable = table;
            }
            Color color;
            // A name missing from the table yields Color.Empty rather than an exception.
            return rgbTable.TryGetValue(name, out color) ? color : Color.Empty;
        }
    }

    /// <summary>
    /// The base of the dark panel schemes (PanelColorsBlack).
    /// </summary>
    public class PanelColorsBse : PanelColors
    {
        public PanelColorsBse()
        {
        }

        /// <summary>
        /// Passes the panel through unchanged; with no InitColors of its own, this class reads the
        /// base colours.
        /// </summary>
        public PanelColorsBse(BasePanel basePanel)
            : base(basePanel)
        {
        }
    }

    /// <summary>
    /// The blue Office 2007 panel scheme.
    /// </summary>
    public class PanelColorsOffice2007Blue : PanelColorsOffice
    {
        public PanelColorsOffice2007Blue()
        {
        }

        /// <summary>
        /// Hands the panel to PanelColorsOffice; this class adds no colours, so every value comes
        /// from that base.
        /// </summary>
        public PanelColorsOffice2007Blue(BasePanel basePanel)
            : base(basePanel)
        {
        }
    }

    /// <summary>
    /// How an XPander panel is drawn.
    /// </summary>
    public enum PanelStyle
    {
        /// <summary>
        /// Panel.StyleColors builds the default PanelColors table for this value, and for any value
        /// other than Office2007.
        /// </summary>
        Default = 0,
        Office2007 = 1
    }

    /// <summary>
    /// Where an XPander panel takes its colours: the colour table of its style, or its CustomColors.
    /// </summary>
    public enum ColorScheme
    {
        /// <summary>
        /// With Professional, Panel paints from the table of its PanelStyle; with Custom, it paints
        /// from its CustomColors whatever the style.
        /// </summary>
        Professional = 0,
        Custom = 1
    }
}
