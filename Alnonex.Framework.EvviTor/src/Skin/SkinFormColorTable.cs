/*
 * Holds the thirteen colours SkinForm paints with, each a settable property with a default set in
 * the constructor. SkinForm reads them while painting, so a change shows on the next repaint. Back
 * is the exception: the form copies it only in its constructor and OnLoad.
 * ExpandableObjectConverter lets the property grid unfold the table.
 */
using System.ComponentModel;
using System.Drawing;

namespace Alnonex.Framework.EvviTor.Skin
{
    /// <summary>
    /// The colours a SkinForm draws its frame with: back, border, caption and control boxes.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SkinFormColorTable
    {
        public SkinFormColorTable()
        {
            Back = Color.FromArgb(128, 208, 255);
            Border = Color.FromArgb(55, 126, 168);
            // The alpha of 200 here, and 128 for ControlBoxInnerBorder, lets these near-white
            // lines blend with the colours beneath them.
            InnerBorder = Color.FromArgb(200, 250, 250, 250);
            CaptionActive = Color.FromArgb(75, 188, 254);
            CaptionDeactive = Color.FromArgb(131, 209, 255);
            CaptionText = Color.FromArgb(40, 111, 152);
            ControlBoxActive = Color.FromArgb(51, 153, 204);
            ControlBoxDeactive = Color.FromArgb(88, 172, 218);
            ControlBoxHover = Color.FromArgb(37, 114, 151);
            ControlBoxPressed = Color.FromArgb(27, 84, 111);
            ControlBoxInnerBorder = Color.FromArgb(128, 250, 250, 250);
            ControlCloseBoxHover = Color.FromArgb(213, 66, 22);
            ControlCloseBoxPressed = Color.FromArgb(171, 53, 17);
        }

        public Color Back { get; set; }

        public Color Border { get; set; }

        public Color InnerBorder { get; set; }

        public Color CaptionActive { get; set; }

        public Color CaptionDeactive { get; set; }

        public Color CaptionText { get; set; }

        public Color ControlBoxActive { get; set; }

        public Color ControlBoxDeactive { get; set; }

        public Color ControlBoxHover { get; set; }

        public Color ControlBoxPressed { get; set; }

        public Color ControlBoxInnerBorder { get; set; }

        public Color ControlCloseBoxHover { get; set; }

        public Color ControlCloseBoxPressed { get; set; }

        /// <summary>
        /// An empty string keeps the collapsed ColorTable row in the property grid free of a type
        /// name.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
