/*
 * Supplies a black color scheme. It lets the base table fill the shared color dictionary, then
 * overwrites the button, menu, grip, separator, status strip and toolstrip entries with fixed RGB
 * values. It also exposes a PanelColorsBlack instance as the panel color table used for panel
 * painting.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.XPanderControls
{
    /// <summary>
    /// Only the two members declared here differ from BseColorTable; every other color and behavior
    /// comes from the base class.
    /// </summary>
    public class ColorTableBlack : BseColorTable
    {

        #region PanelColorTable 重写属性

        /// <summary>
        /// Created lazily on the first read of PanelColorTable and returned on every later read, so
        /// all callers of one color table share the same PanelColorsBlack instance.
        /// </summary>
        private PanelColors m_panelColorTable = null;
        public override PanelColors PanelColorTable
        {
            get
            {
                if (m_panelColorTable == null)
                {
                    m_panelColorTable = new PanelColorsBlack();
                }

                return m_panelColorTable;
            }
        }

        #endregion

        #region 颜色构造

        /// <summary>
        /// 初始化ProfessionalColorTable颜色
        /// </summary>
        /// <param name="rgbTable"></param>
        protected override void InitColors(Dictionary<KnownColors, Color> rgbTable)
        {
            // The base fills the table first, and the assignments below then replace its values;
            // any key not assigned here keeps whatever the base set. The indexer adds an absent
            // key instead of throwing, so this list does not depend on which keys the base wrote.
            base.InitColors(rgbTable);

            // Pressed, selected and overflow buttons use three-stop gradients with begin, middle
            // and end colors, and the pressed border shares its value with the selected highlight
            // border.
            rgbTable[KnownColors.ButtonPressedBorder] = Color.FromArgb(145, 153, 164);
            rgbTable[KnownColors.ButtonPressedGradientBegin] = Color.FromArgb(141, 170, 253);
            rgbTable[KnownColors.ButtonPressedGradientEnd] = Color.FromArgb(98, 101, 252);
            rgbTable[KnownColors.ButtonPressedGradientMiddle] = Color.FromArgb(43, 93, 255);
            rgbTable[KnownColors.ButtonSelectedGradientBegin] = Color.FromArgb(106, 109, 228);
            rgbTable[KnownColors.ButtonSelectedGradientEnd] = Color.FromArgb(88, 111, 226);
            rgbTable[KnownColors.ButtonSelectedGradientMiddle] = Color.FromArgb(39, 39, 217);
            rgbTable[KnownColors.ButtonSelectedHighlightBorder] = Color.FromArgb(145, 153, 164);
            // Grip and separator entries use the same dark and light pair, (102, 102, 102) and
            // (182, 182, 182), so both are drawn with identical colors.
            rgbTable[KnownColors.GripDark] = Color.FromArgb(102, 102, 102);
            rgbTable[KnownColors.GripLight] = Color.FromArgb(182, 182, 182);
            rgbTable[KnownColors.ImageMarginGradientBegin] = Color.FromArgb(239, 239, 239);
            rgbTable[KnownColors.MenuBorder] = Color.FromArgb(0, 0, 0);
            rgbTable[KnownColors.MenuItemSelectedGradientBegin] = Color.FromArgb(231, 239, 243);
            rgbTable[KnownColors.MenuItemSelectedGradientEnd] = Color.FromArgb(218, 235, 243);
            // Menu item, status strip and toolstrip text are all set to (255, 255, 255) and drawn
            // over strip gradients that run from (102, 102, 102) or (100, 100, 100) down to (0, 0,
            // 0).
            rgbTable[KnownColors.MenuItemText] = Color.FromArgb(255, 255, 255);
            rgbTable[KnownColors.MenuItemTopLevelSelectedBorder] = Color.FromArgb(145, 153,164);
            rgbTable[KnownColors.MenuItemTopLevelSelectedGradientBegin] = Color.FromArgb(205, 208, 213);
            rgbTable[KnownColors.MenuStripGradientBegin] = Color.FromArgb(102, 102, 102);
            rgbTable[KnownColors.MenuStripGradientEnd] = Color.FromArgb(0, 0, 0);
            rgbTable[KnownColors.OverflowButtonGradientBegin] = Color.FromArgb(136, 144, 254);
            rgbTable[KnownColors.OverflowButtonGradientEnd] = Color.FromArgb(111, 145, 255);
            rgbTable[KnownColors.OverflowButtonGradientMiddle] = Color.FromArgb(42, 52, 254);
            // Begin and end are equal, so the rafting container paints as one flat color instead
            // of a gradient.
            rgbTable[KnownColors.RaftingContainerGradientBegin] = Color.FromArgb(83, 83, 83);
            rgbTable[KnownColors.RaftingContainerGradientEnd] = Color.FromArgb(83, 83, 83);
            rgbTable[KnownColors.SeparatorDark] = Color.FromArgb(102, 102, 102);
            rgbTable[KnownColors.SeparatorLight] = Color.FromArgb(182, 182, 182);
            rgbTable[KnownColors.StatusStripGradientBegin] = Color.FromArgb(100, 100, 100);
            rgbTable[KnownColors.StatusStripGradientEnd] = Color.FromArgb(0, 0, 0);
            rgbTable[KnownColors.StatusStripText] = Color.FromArgb(255, 255, 255);
            rgbTable[KnownColors.ToolStripBorder] = Color.FromArgb(102, 102, 102);
            // Content panel and toolstrip panel gradients end lower than they begin; for example,
            // the content panel goes from 42 to 10 in each channel.
            rgbTable[KnownColors.ToolStripContentPanelGradientBegin] = Color.FromArgb(42, 42, 42);
            rgbTable[KnownColors.ToolStripContentPanelGradientEnd] = Color.FromArgb(10, 10, 10);
            rgbTable[KnownColors.ToolStripDropDownBackground] = Color.FromArgb(250, 250, 250);
            rgbTable[KnownColors.ToolStripGradientBegin] = Color.FromArgb(102, 102, 102);
            rgbTable[KnownColors.ToolStripGradientEnd] = Color.FromArgb(0, 0, 0);
            rgbTable[KnownColors.ToolStripGradientMiddle] = Color.FromArgb(52, 52, 52);
            rgbTable[KnownColors.ToolStripPanelGradientBegin] = Color.FromArgb(12, 12, 12);
            rgbTable[KnownColors.ToolStripPanelGradientEnd] = Color.FromArgb(2, 2, 2);
            rgbTable[KnownColors.ToolStripText] = Color.FromArgb(255, 255, 255);
        }

        #endregion


    }

}
