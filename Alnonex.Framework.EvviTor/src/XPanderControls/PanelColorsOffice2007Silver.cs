/*
 * Silver variant of the Office 2007 scheme. It keeps PanelStyle and the caption-state colors from
 * PanelColorsOffice, because its InitColors calls that method first. It then replaces the border,
 * icon, caption gradient, caption text and content colors for both panels and XPanderPanels. Keys
 * assigned nowhere in this chain keep the values from PanelColors. Subclasses can layer further
 * changes the same way, by calling this method before their own assignments.
 */
using System.Drawing;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace Alnonex.Framework.EvviTor.XPanderControls {
    /// <summary>
    /// The PanelColorsOffice2007Silver class inherits from PanelColorsOffice and
    /// overrides the neccessary members to provide a specific Panel styled
    /// look for the panel
    /// </summary>
	public class PanelColorsOffice2007Silver : PanelColorsOffice
	{

#region Constructors

		public PanelColorsOffice2007Silver(){}

		public PanelColorsOffice2007Silver(BasePanel basePanel) : base(basePanel) {}

#endregion //Constructors

#region Methods

		protected override void InitColors(Dictionary<KnownColors, Color> rgbTable)  
		{
			// Runs the Office overrides first, so the selected, pressed and checked caption colors
			// set there carry over unchanged. The silver values below win only for the keys they
			// name.
			base.InitColors(rgbTable);

			rgbTable[KnownColors.BorderColor] = Color.FromArgb(111, 112, 116);
			rgbTable[KnownColors.InnerBorderColor] = Color.White;
			rgbTable[KnownColors.PanelCaptionCloseIcon] = Color.FromArgb(75, 79, 85);
			rgbTable[KnownColors.PanelCaptionExpandIcon] = Color.FromArgb(101, 104, 112);
			rgbTable[KnownColors.PanelCaptionGradientBegin] = Color.FromArgb(248, 248, 248);
			rgbTable[KnownColors.PanelCaptionGradientEnd] = Color.FromArgb(199, 203, 209);
			rgbTable[KnownColors.PanelCaptionGradientMiddle] = Color.FromArgb(218, 219, 231);

			// Begin and end are the same color, so the content gradient draws as one flat fill.
			rgbTable[KnownColors.PanelContentGradientBegin] = Color.FromArgb(240, 241, 242);
			rgbTable[KnownColors.PanelContentGradientEnd] = Color.FromArgb(240, 241, 242);
            // Expanded and collapsed captions get the same text color, so collapsing a panel does
            // not change its caption text.
            rgbTable[KnownColors.PanelCaptionText] = Color.FromArgb(21, 66, 139);
            rgbTable[KnownColors.PanelCollapsedCaptionText] = Color.FromArgb(21, 66, 139);

			// Transparent lets whatever lies behind an XPanderPanel show through instead of a
			// solid fill.
			rgbTable[KnownColors.XPanderPanelBackColor] = Color.Transparent;
			rgbTable[KnownColors.XPanderPanelCaptionCloseIcon] = Color.FromArgb(75, 79, 85);
			rgbTable[KnownColors.XPanderPanelCaptionExpandIcon] = Color.FromArgb(101, 104, 112);
			rgbTable[KnownColors.XPanderPanelCaptionText] = Color.FromArgb(76, 83, 92);
			rgbTable[KnownColors.XPanderPanelCaptionGradientBegin] = Color.FromArgb(235, 238, 250);
			rgbTable[KnownColors.XPanderPanelCaptionGradientEnd] = Color.FromArgb(212, 216, 226);
			rgbTable[KnownColors.XPanderPanelCaptionGradientMiddle] = Color.FromArgb(197, 199, 209);
			rgbTable[KnownColors.XPanderPanelFlatCaptionGradientBegin] = Color.FromArgb(213, 219, 231);
			rgbTable[KnownColors.XPanderPanelFlatCaptionGradientEnd] = Color.FromArgb(253, 253, 254);
		}

#endregion //Methods
	}
}
