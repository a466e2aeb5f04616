/*
 * Overrides the colour properties of the Windows Forms professional colour table, whose name it
 * shares, so the base is written in full. Each override looks its name up in a per-instance
 * dictionary and returns the inherited value when the name is missing. The dictionary is created
 * on the first read of any overridden colour, filled through the virtual InitColors and never
 * refilled, so a subclass defines a scheme by overriding InitColors alone. PanelColorTable
 * separately supplies panel colours; by default this is a PanelColors table created on first
 * access and tied to no panel.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Alnonex.Framework.EvviTor.XPanderControls
{
    /// <summary>
    /// The tool strip colour table of the XPander controls: a Windows Forms ProfessionalColorTable whose
    /// colours a scheme sets by name in InitColors (names it leaves out keep the system colours), and
    /// which names the colours of its panels (PanelColorTable).
    /// </summary>
    public class ProfessionalColorTable : System.Windows.Forms.ProfessionalColorTable
    {
        /// <summary>
        /// A separate type from PanelColors.KnownColors despite the same name. A name changes a
        /// colour only where one of the overrides below passes it to FromKnownColor.
        /// </summary>
        public enum KnownColors
        {
            ButtonPressedBorder,
            ButtonPressedGradientBegin,
            ButtonPressedGradientEnd,
            ButtonPressedGradientMiddle,
            ButtonSelectedBorder,
            ButtonSelectedGradientBegin,
            ButtonSelectedGradientEnd,
            ButtonSelectedGradientMiddle,
            ButtonSelectedHighlightBorder,
            CheckBackground,
            CheckSelectedBackground,
            GripDark,
            GripLight,
            ImageMarginGradientBegin,
            MenuBorder,
            MenuItemBorder,
            MenuItemPressedGradientBegin,
            MenuItemPressedGradientEnd,
            MenuItemPressedGradientMiddle,
            MenuItemSelected,
            MenuItemSelectedGradientBegin,
            MenuItemSelectedGradientEnd,
            MenuItemText,
            MenuItemTopLevelSelectedBorder,
            MenuItemTopLevelSelectedGradientBegin,
            MenuStripGradientBegin,
            MenuStripGradientEnd,
            OverflowButtonGradientBegin,
            OverflowButtonGradientEnd,
            OverflowButtonGradientMiddle,
            RaftingContainerGradientBegin,
            RaftingContainerGradientEnd,
            SeparatorDark,
            SeparatorLight,
            StatusStripGradientBegin,
            StatusStripGradientEnd,
            StatusStripText,
            ToolStripBorder,
            ToolStripContentPanelGradientBegin,
            ToolStripContentPanelGradientEnd,
            ToolStripDropDownBackground,
            ToolStripGradientBegin,
            ToolStripGradientEnd,
            ToolStripGradientMiddle,
            ToolStripPanelGradientBegin,
            ToolStripPanelGradientEnd,
            ToolStripText
        }

        /// <summary>
        /// Null until the first colour read; names that InitColors leaves out fall through to the
        /// inherited colours.
        /// </summary>
        private Dictionary<KnownColors, Color> rgbTable;
        /// <summary>
        /// Created on the first read of PanelColorTable and returned on every later read.
        /// </summary>
        private PanelColors panelColorTable;

        /// <summary>
        /// The colours of the panels that go with this scheme.
        /// </summary>
        public virtual PanelColors PanelColorTable
        {
            get
            {
                if (panelColorTable == null)
                {
                    // The default table has no panel. Because the property is virtual, a subclass
                    // can return a table of its own instead.
                    panelColorTable = new PanelColors();
                }
                return panelColorTable;
            }
        }

        /// <summary>
        /// Fills the scheme's colours; the base sets none.
        /// </summary>
        protected virtual void InitColors(Dictionary<KnownColors, Color> rgbTable)
        {
        }

        private Color FromKnownColor(KnownColors name, Color systemColor)
        {
            if (rgbTable == null)
            {
                // The field is assigned before InitColors runs, so a colour read from inside
                // InitColors sees the partly filled table and gets the inherited value for names
                // not set yet.
                rgbTable = new Dictionary<KnownColors, Color>();
                InitColors(rgbTable);
            }
            Color color;
            // If InitColors sets only ButtonPressedBorder, that property returns the scheme colour
            // while ButtonSelectedBorder returns base.ButtonSelectedBorder.
            return rgbTable.TryGetValue(name, out color) ? color : systemColor;
        }

        public override Color ButtonPressedBorder
        {
            // The inherited value is passed as the fallback and read on every call, even when the
            // scheme sets the name, so an unset name follows whatever the base table returns at
            // that moment.
            get { return FromKnownColor(KnownColors.ButtonPressedBorder, base.ButtonPressedBorder); }
        }

        public override Color ButtonPressedGradientBegin
        {
            get { return FromKnownColor(KnownColors.ButtonPressedGradientBegin, base.ButtonPressedGradientBegin); }
        }

        public override Color ButtonPressedGradientEnd
        {
            get { return FromKnownColor(KnownColors.ButtonPressedGradientEnd, base.ButtonPressedGradientEnd); }
        }

        public override Color ButtonPressedGradientMiddle
        {
            // Begin, Middle and End of a gradient fall back one by one, so a scheme that sets only
            // Begin and End still draws with the inherited Middle.
            get { return FromKnownColor(KnownColors.ButtonPressedGradientMiddle, base.ButtonPressedGradientMiddle); }
        }

        public override Color ButtonSelectedBorder
        {
            get { return FromKnownColor(KnownColors.ButtonSelectedBorder, base.ButtonSelectedBorder); }
        }

        public override Color ButtonSelectedGradientBegin
        {
            get { return FromKnownColor(KnownColors.ButtonSelectedGradientBegin, base.ButtonSelectedGradientBegin); }
        }

        public override Color ButtonSelectedGradientEnd
        {
            get { return FromKnownColor(KnownColors.ButtonSelectedGradientEnd, base.ButtonSelectedGradientEnd); }
        }

        public override Color ButtonSelectedGradientMiddle
        {
            get { return FromKnownColor(KnownColors.ButtonSelectedGradientMiddle, base.ButtonSelectedGradientMiddle); }
        }

        public override Color ButtonSelectedHighlightBorder
        {
            // The highlight border has a name of its own; setting ButtonSelectedBorder leaves it
            // at the inherited colour.
            get { return FromKnownColor(KnownColors.ButtonSelectedHighlightBorder, base.ButtonSelectedHighlightBorder); }
        }

        public override Color CheckBackground
        {
            get { return FromKnownColor(KnownColors.CheckBackground, base.CheckBackground); }
        }

        public override Color CheckSelectedBackground
        {
            get { return FromKnownColor(KnownColors.CheckSelectedBackground, base.CheckSelectedBackground); }
        }

        public override Color GripDark
        {
            // GripDark and GripLight are separate names; setting one leaves the other inherited,
            // so a scheme sets both to recolour the grip as a pair.
            get { return FromKnownColor(KnownColors.GripDark, base.GripDark); }
        }

        public override Color GripLight
        {
            get { return FromKnownColor(KnownColors.GripLight, base.GripLight); }
        }

        public override Color ImageMarginGradientBegin
        {
            get { return FromKnownColor(KnownColors.ImageMarginGradientBegin, base.ImageMarginGradientBegin); }
        }

        public override Color MenuBorder
        {
            // MenuBorder and MenuItemBorder resolve separately; changing the menu's outer border
            // does not change the border of its items.
            get { return FromKnownColor(KnownColors.MenuBorder, base.MenuBorder); }
        }

        public override Color MenuItemBorder
        {
            get { return FromKnownColor(KnownColors.MenuItemBorder, base.MenuItemBorder); }
        }

        public override Color MenuItemPressedGradientBegin
        {
            get { return FromKnownColor(KnownColors.MenuItemPressedGradientBegin, base.MenuItemPressedGradientBegin); }
        }

        public override Color MenuItemPressedGradientEnd
        {
            get { return FromKnownColor(KnownColors.MenuItemPressedGradientEnd, base.MenuItemPressedGradientEnd); }
        }

        public override Color MenuItemPressedGradientMiddle
        {
            get { return FromKnownColor(KnownColors.MenuItemPressedGradientMiddle, base.MenuItemPressedGradientMiddle); }
        }

        public override Color MenuItemSelected
        {
            // MenuItemSelected is a single colour, separate from the MenuItemSelectedGradient pair
            // below; a scheme that sets only one keeps the inherited value for the others.
            get { return FromKnownColor(KnownColors.MenuItemSelected, base.MenuItemSelected); }
        }

        public override Color MenuItemSelectedGradientBegin
        {
            get { return FromKnownColor(KnownColors.MenuItemSelectedGradientBegin, base.MenuItemSelectedGradientBegin); }
        }

        public override Color MenuItemSelectedGradientEnd
        {
            get { return FromKnownColor(KnownColors.MenuItemSelectedGradientEnd, base.MenuItemSelectedGradientEnd); }
        }

        public override Color MenuStripGradientBegin
        {
            get { return FromKnownColor(KnownColors.MenuStripGradientBegin, base.MenuStripGradientBegin); }
        }

        public override Color MenuStripGradientEnd
        {
            get { return FromKnownColor(KnownColors.MenuStripGradientEnd, base.MenuStripGradientEnd); }
        }

        public override Color OverflowButtonGradientBegin
        {
            get { return FromKnownColor(KnownColors.OverflowButtonGradientBegin, base.OverflowButtonGradientBegin); }
        }

        public override Color OverflowButtonGradientEnd
        {
            get { return FromKnownColor(KnownColors.OverflowButtonGradientEnd, base.OverflowButtonGradientEnd); }
        }

        public override Color OverflowButtonGradientMiddle
        {
            // As with the button gradients, leaving out the Middle name keeps the inherited middle
            // colour between scheme-set ends.
            get { return FromKnownColor(KnownColors.OverflowButtonGradientMiddle, base.OverflowButtonGradientMiddle); }
        }

        public override Color RaftingContainerGradientBegin
        {
            // A scheme that omits both rafting names keeps the inherited gradient.
            get { return FromKnownColor(KnownColors.RaftingContainerGradientBegin, base.RaftingContainerGradientBegin); }
        }

        public override Color RaftingContainerGradientEnd
        {
            get { return FromKnownColor(KnownColors.RaftingContainerGradientEnd, base.RaftingContainerGradientEnd); }
        }

        public override Color SeparatorDark
        {
            // The two separator colours resolve separately, like the grip pair.
            get { return FromKnownColor(KnownColors.SeparatorDark, base.SeparatorDark); }
        }

        public override Color SeparatorLight
        {
            get { return FromKnownColor(KnownColors.SeparatorLight, base.SeparatorLight); }
        }

        public override Color StatusStripGradientBegin
        {
            // The status strip gradient falls back per end, so setting only Begin gives a gradient
            // from the scheme colour to the inherited end.
            get { return FromKnownColor(KnownColors.StatusStripGradientBegin, base.StatusStripGradientBegin); }
        }

        public override Color StatusStripGradientEnd
        {
            get { return FromKnownColor(KnownColors.StatusStripGradientEnd, base.StatusStripGradientEnd); }
        }

        public override Color ToolStripBorder
        {
            get { return FromKnownColor(KnownColors.ToolStripBorder, base.ToolStripBorder); }
        }

        public override Color ToolStripContentPanelGradientBegin
        {
            get { return FromKnownColor(KnownColors.ToolStripContentPanelGradientBegin, base.ToolStripContentPanelGradientBegin); }
        }

        public override Color ToolStripContentPanelGradientEnd
        {
            get { return FromKnownColor(KnownColors.ToolStripContentPanelGradientEnd, base.ToolStripContentPanelGradientEnd); }
        }

        public override Color ToolStripDropDownBackground
        {
            // A single colour with no gradient partner; when unset, drop-downs get the inherited
            // background.
            get { return FromKnownColor(KnownColors.ToolStripDropDownBackground, base.ToolStripDropDownBackground); }
        }

        public override Color ToolStripGradientBegin
        {
            get { return FromKnownColor(KnownColors.ToolStripGradientBegin, base.ToolStripGradientBegin); }
        }

        public override Color ToolStripGradientEnd
        {
            get { return FromKnownColor(KnownColors.ToolStripGradientEnd, base.ToolStripGradientEnd); }
        }

        public override Color ToolStripGradientMiddle
        {
            // Completes the tool strip Begin/Middle/End triple; each stop is looked up on its own.
            get { return FromKnownColor(KnownColors.ToolStripGradientMiddle, base.ToolStripGradientMiddle); }
        }

        public override Color ToolStripPanelGradientBegin
        {
            get { return FromKnownColor(KnownColors.ToolStripPanelGradientBegin, base.ToolStripPanelGradientBegin); }
        }

        public override Color ToolStripPanelGradientEnd
        {
            // The last override; the panel gradient pair falls back per end, like every other name
            // here.
            get { return FromKnownColor(KnownColors.ToolStripPanelGradientEnd, base.ToolStripPanelGradientEnd); }
        }
    }
}
