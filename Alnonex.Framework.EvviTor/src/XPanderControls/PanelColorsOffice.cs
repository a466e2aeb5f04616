/*
 * Supplies the Office 2007 look for panels. PanelStyle always reports Office2007. InitColors lets
 * PanelColors fill the shared color table first, then overwrites the entries for selected panel
 * captions and for checked, pressed and selected XPanderPanel captions. Because the base call runs
 * first, these values replace whatever the base wrote for the same keys, and every key not listed
 * keeps its base color. The BasePanel constructor only forwards the panel to PanelColors.
 */
using System.Drawing;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace  Alnonex.Framework.EvviTor.XPanderControls {
    /// <summary>
    /// The PanelColorsOffice class inherits from PanelColors and
    /// overrides the neccessary members to provide a specific Panel styled
    /// look for the panel
    /// </summary>
    public class PanelColorsOffice : PanelColors
    {

#region Constructors

        public PanelColorsOffice() {}

        public PanelColorsOffice(BasePanel basePanel) : base(basePanel) {}

#endregion //Constructors

#region Properties

        public override PanelStyle PanelStyle {
            get 
            {
                return PanelStyle.Office2007;
            }
        }

#endregion //Properties

#region Methods

        protected override void InitColors(Dictionary<KnownColors, Color> rgbTable) 
        {
            // Must stay first: the assignments below rely on overwriting the base entries, and a
            // base call placed after them would write the base values back over them.
            base.InitColors(rgbTable);



            rgbTable[KnownColors.PanelCaptionSelectedGradientBegin] = Color.FromArgb(255, 255, 220);
            rgbTable[KnownColors.PanelCaptionSelectedGradientEnd] = Color.FromArgb(247, 193, 94);

            // Each XPanderPanel caption state uses three entries, begin, middle and end, while the
            // panel caption uses only begin and end.
            rgbTable[KnownColors.XPanderPanelCheckedCaptionBegin] = Color.FromArgb(255, 217, 170);
            rgbTable[KnownColors.XPanderPanelCheckedCaptionEnd] = Color.FromArgb(254, 225, 122);
            rgbTable[KnownColors.XPanderPanelCheckedCaptionMiddle] = Color.FromArgb(255, 171, 63);

            rgbTable[KnownColors.XPanderPanelPressedCaptionBegin] = Color.FromArgb(255, 189, 105);
            rgbTable[KnownColors.XPanderPanelPressedCaptionEnd] = Color.FromArgb(254, 211, 100);
            rgbTable[KnownColors.XPanderPanelPressedCaptionMiddle] = Color.FromArgb(251, 140, 60);

            rgbTable[KnownColors.XPanderPanelSelectedCaptionBegin] = Color.FromArgb(255, 252, 222);
            rgbTable[KnownColors.XPanderPanelSelectedCaptionEnd] = Color.FromArgb(255, 230, 158);
            rgbTable[KnownColors.XPanderPanelSelectedCaptionMiddle] = Color.FromArgb(255, 215, 103);
            rgbTable[KnownColors.XPanderPanelSelectedCaptionText] = Color.Black;
        }

#endregion //Methods

    }
}
