/*
 * Supplies color tables for the XPander controls. OfficeColorTable adds only a public
 * parameterless constructor to ProfessionalColorTable. Office2007BlueColorTable overrides
 * InitColors to set fixed RGB values for a list of KnownColors keys and creates its
 * PanelColorsOffice2007Blue panel colors the first time PanelColorTable is read.
 */
using System.Drawing;
using System.Collections.Generic;

namespace Alnonex.Framework.EvviTor.XPanderControls
{
	/// <summary>
	/// 表示Office色彩表
	/// </summary>
    public class OfficeColorTable : ProfessionalColorTable
	{
        public OfficeColorTable()
        {
        }
    }

	/// <summary>
	/// 表示Office2007蓝色色彩表
	/// </summary>
    public class Office2007BlueColorTable : OfficeColorTable
	{
        /// <summary>
        /// Null until PanelColorTable is first read; holds the single PanelColorsOffice2007Blue
        /// instance afterwards.
        /// </summary>
        private PanelColors m_panelColorTable;

        public override PanelColors PanelColorTable
        {
            get
            {
                // The instance is built on first access and the same one is returned on every
                // later read.
                if (m_panelColorTable == null)
                {
                    m_panelColorTable = new PanelColorsOffice2007Blue();
                }
                return m_panelColorTable;
            }
        }

        /// <summary>
        /// Dictionary indexer assignment adds a missing key or replaces an existing one, so each
        /// key listed here ends up with the value below, and keys not listed keep what the
        /// dictionary already held.
        /// </summary>
        protected override void InitColors(Dictionary<KnownColors, Color> rgbTable)
        {
            // Color.FromArgb with three arguments gives fully opaque colors (alpha 255) for every
            // entry in this method.
            rgbTable[ProfessionalColorTable.KnownColors.ButtonPressedBorder] = Color.FromArgb(255, 189, 105);
            rgbTable[ProfessionalColorTable.KnownColors.ButtonPressedGradientBegin] = Color.FromArgb(248, 181, 106);
            rgbTable[ProfessionalColorTable.KnownColors.ButtonPressedGradientEnd] = Color.FromArgb(255, 208, 134);
            rgbTable[ProfessionalColorTable.KnownColors.ButtonPressedGradientMiddle] = Color.FromArgb(251, 140, 60);
            // ButtonPressedBorder, ButtonSelectedBorder, ButtonSelectedHighlightBorder and
            // MenuItemBorder repeat one value as separate entries, so changing one leaves the
            // others as they are.
            rgbTable[ProfessionalColorTable.KnownColors.ButtonSelectedBorder] = Color.FromArgb(255, 189, 105);
            rgbTable[ProfessionalColorTable.KnownColors.ButtonSelectedGradientBegin] = Color.FromArgb(255, 245, 204);
            rgbTable[ProfessionalColorTable.KnownColors.ButtonSelectedGradientEnd] = Color.FromArgb(255, 219, 117);
            rgbTable[ProfessionalColorTable.KnownColors.ButtonSelectedGradientMiddle] = Color.FromArgb(255, 231, 162);
            rgbTable[ProfessionalColorTable.KnownColors.ButtonSelectedHighlightBorder] = Color.FromArgb(255, 189, 105);
            // Check background colors for the unselected and selected states.
            rgbTable[ProfessionalColorTable.KnownColors.CheckBackground] = Color.FromArgb(255, 227, 149);
            rgbTable[ProfessionalColorTable.KnownColors.CheckSelectedBackground] = Color.FromArgb(254, 128, 62);
            // GripDark holds the same value as ToolStripBorder below.
            rgbTable[ProfessionalColorTable.KnownColors.GripDark] = Color.FromArgb(111, 157, 217);
            rgbTable[ProfessionalColorTable.KnownColors.GripLight] = Color.FromArgb(255, 255, 255);
            // Only the begin color of the image margin gradient is set here.
            rgbTable[ProfessionalColorTable.KnownColors.ImageMarginGradientBegin] = Color.FromArgb(233, 238, 238);
            rgbTable[ProfessionalColorTable.KnownColors.MenuBorder] = Color.FromArgb(134, 134, 134);
            rgbTable[ProfessionalColorTable.KnownColors.MenuItemBorder] = Color.FromArgb(255, 189, 105);
            // The pressed menu item triple holds the same three values as the ToolStripGradient
            // begin, middle and end entries further down.
            rgbTable[ProfessionalColorTable.KnownColors.MenuItemPressedGradientBegin] = Color.FromArgb(227, 239, 255);
            rgbTable[ProfessionalColorTable.KnownColors.MenuItemPressedGradientEnd] = Color.FromArgb(152, 186, 230);
            rgbTable[ProfessionalColorTable.KnownColors.MenuItemPressedGradientMiddle] = Color.FromArgb(222, 236, 255);
            rgbTable[ProfessionalColorTable.KnownColors.MenuItemSelected] = Color.FromArgb(255, 238, 194);
            rgbTable[ProfessionalColorTable.KnownColors.MenuItemSelectedGradientBegin] = Color.FromArgb(255, 245, 204);
            rgbTable[ProfessionalColorTable.KnownColors.MenuItemSelectedGradientEnd] = Color.FromArgb(255, 223, 132);
            rgbTable[ProfessionalColorTable.KnownColors.MenuItemText] = Color.FromArgb(0, 0, 0);
            // Begin and end are equal here, so the menu strip gradient draws as one flat color;
            // the rafting container, tool strip panel and the two lines below work the same way.
            rgbTable[ProfessionalColorTable.KnownColors.MenuStripGradientBegin] = Color.FromArgb(191, 219, 255);
            rgbTable[ProfessionalColorTable.KnownColors.MenuStripGradientEnd] = Color.FromArgb(191, 219, 255);
            // The overflow button's begin and middle share one value, so its gradient changes only
            // toward the end.
            rgbTable[ProfessionalColorTable.KnownColors.OverflowButtonGradientBegin] = Color.FromArgb(167, 204, 251);
            rgbTable[ProfessionalColorTable.KnownColors.OverflowButtonGradientEnd] = Color.FromArgb(101, 147, 207);
            rgbTable[ProfessionalColorTable.KnownColors.OverflowButtonGradientMiddle] = Color.FromArgb(167, 204, 251);
            rgbTable[ProfessionalColorTable.KnownColors.RaftingContainerGradientBegin] = Color.FromArgb(191, 219, 255);
            rgbTable[ProfessionalColorTable.KnownColors.RaftingContainerGradientEnd] = Color.FromArgb(191, 219, 255);
            // Dark and light separator colors are set together.
            rgbTable[ProfessionalColorTable.KnownColors.SeparatorDark] = Color.FromArgb(173, 209, 255);
            rgbTable[ProfessionalColorTable.KnownColors.SeparatorLight] = Color.FromArgb(255, 255, 255);
            // Status strip gradient begin and end, then its text color.
            rgbTable[ProfessionalColorTable.KnownColors.StatusStripGradientBegin] = Color.FromArgb(227, 239, 255);
            rgbTable[ProfessionalColorTable.KnownColors.StatusStripGradientEnd] = Color.FromArgb(173, 209, 255);
            rgbTable[ProfessionalColorTable.KnownColors.StatusStripText] = Color.FromArgb(21, 66, 139);
            // Tool strip entries follow: border, content panel gradient, drop-down background, the
            // three-stop tool strip gradient and the panel gradient.
            rgbTable[ProfessionalColorTable.KnownColors.ToolStripBorder] = Color.FromArgb(111, 157, 217);
            rgbTable[ProfessionalColorTable.KnownColors.ToolStripContentPanelGradientBegin] = Color.FromArgb(191, 219, 255);
            rgbTable[ProfessionalColorTable.KnownColors.ToolStripContentPanelGradientEnd] = Color.FromArgb(101, 145, 205);
            rgbTable[ProfessionalColorTable.KnownColors.ToolStripDropDownBackground] = Color.FromArgb(250, 250, 250);
            rgbTable[ProfessionalColorTable.KnownColors.ToolStripGradientBegin] = Color.FromArgb(227, 239, 255);
            rgbTable[ProfessionalColorTable.KnownColors.ToolStripGradientEnd] = Color.FromArgb(152, 186, 230);
            rgbTable[ProfessionalColorTable.KnownColors.ToolStripGradientMiddle] = Color.FromArgb(222, 236, 255);
            rgbTable[ProfessionalColorTable.KnownColors.ToolStripPanelGradientBegin] = Color.FromArgb(191, 219, 255);
            rgbTable[ProfessionalColorTable.KnownColors.ToolStripPanelGradientEnd] = Color.FromArgb(191, 219, 255);
            // ToolStripText matches MenuItemText, both opaque black.
            rgbTable[ProfessionalColorTable.KnownColors.ToolStripText] = Color.FromArgb(0, 0, 0);
        }
    }
}
