/*
 * A Panel whose top strip is painted as a caption bar and kept clear of child controls by a top
 * padding of the same height. Each appearance property stores its value and invalidates, so
 * OnPaint redraws the bar with the new settings. OnPaint fills the bar, places the image with
 * Align and lays out the text with ToTextFormat. When the image sits in the left half, the text
 * area starts after it. NavPanePageDesigner builds the smart-tag action list once and caches it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.NavPane
{
    /// <summary>
    /// A page of a navigation pane: a panel with a caption (text and image with their alignments) drawn
    /// at its top, its controls below it.
    /// </summary>
    [ToolboxItem(false)]
    [Designer(typeof(NavPanePageDesigner))]
    public class NavPanePage : Panel
    {
        /// <summary>
        /// The padding and the painted bar both use this height, so changing it moves both
        /// together.
        /// </summary>
        private const int CaptionHeight = 24;
        private Image image;
        private ContentAlignment imageAlign = ContentAlignment.MiddleLeft;
        private ContentAlignment textAlign = ContentAlignment.MiddleLeft;

        public NavPanePage()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            // The top padding keeps docked children below the caption bar. ResizeRedraw repaints
            // the whole page on resize, so the bar follows the new width.
            this.Padding = new Padding(0, CaptionHeight, 0, 0);
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // Panel hides Text from the designer; this override shows and serializes it, and
                // Invalidate repaints the caption with the new text.
                base.Text = value;
                Invalidate();
            }
        }

        [DefaultValue(null)]
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Invalidate();
            }
        }

        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment ImageAlign
        {
            get { return imageAlign; }
            set
            {
                imageAlign = value;
                Invalidate();
            }
        }

        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set
            {
                textAlign = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            // The bar is the back colour slightly darkened, painted over what base.OnPaint drew.
            using (Brush brush = new SolidBrush(ControlPaint.Dark(BackColor, 0.05f)))
            {
                e.Graphics.FillRectangle(brush, caption);
            }
            Rectangle textBounds = caption;
            if (image != null)
            {
                Rectangle imageBounds = Align(new Rectangle(Point.Empty, image.Size), caption, imageAlign);
                e.Graphics.DrawImage(image, imageBounds);
                // An image whose left edge lies in the left half takes text space: with Width 200
                // and a 16-pixel image at x 4, the text starts at x 22 and is 178 wide. A
                // right-aligned image at x 180 leaves the text the whole bar.
                if (imageBounds.Left < caption.Width / 2)
                {
                    textBounds = new Rectangle(imageBounds.Right + 2, 0, Width - imageBounds.Right - 2, CaptionHeight);
                }
            }
            // SingleLine from ToTextFormat keeps the caption on one line, and EndEllipsis ends
            // text that does not fit with an ellipsis.
            TextRenderer.DrawText(e.Graphics, Text, Font, textBounds, ForeColor, ToTextFormat(textAlign) | TextFormatFlags.EndEllipsis);
        }

        private static Rectangle Align(Rectangle item, Rectangle bounds, ContentAlignment align)
        {
            // The default is left with a 4-pixel margin and centred vertically: a 16-high image in
            // the 24-high bar gets y 4.
            int x = bounds.Left + 4;
            int y = bounds.Top + (bounds.Height - item.Height) / 2;
            // Each ContentAlignment value is a single bit, so masking with the three centre or the
            // three right values picks the column; the masks below pick the row the same way.
            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                x = bounds.Left + (bounds.Width - item.Width) / 2;
            else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                x = bounds.Right - item.Width - 4;
            // Top and bottom alignments sit flush with no margin: a 16-high image aligned to the
            // bottom gets y 8.
            if ((align & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
                y = bounds.Top;
            else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                y = bounds.Bottom - item.Height;
            return new Rectangle(x, y, item.Width, item.Height);
        }

        private static TextFormatFlags ToTextFormat(ContentAlignment align)
        {
            // Follows the same column and row tests as Align. Left needs no flag because it is the
            // default, and a row that is neither top nor bottom gets VerticalCenter.
            TextFormatFlags flags = TextFormatFlags.SingleLine;
            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                flags |= TextFormatFlags.HorizontalCenter;
            else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                flags |= TextFormatFlags.Right;
            if ((align & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
                flags |= TextFormatFlags.Top;
            else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                flags |= TextFormatFlags.Bottom;
            else
                flags |= TextFormatFlags.VerticalCenter;
            return flags;
        }
    }

    /// <summary>
    /// The designer of a page: offers NavPanePageActionList's smart tag (font, text, alignments, image, name).
    /// </summary>
    internal class NavPanePageDesigner : System.Windows.Forms.Design.ScrollableControlDesigner
    {
        private System.ComponentModel.Design.DesignerActionListCollection actionLists;

        public override System.ComponentModel.Design.DesignerActionListCollection ActionLists
        {
            get
            {
                if (actionLists == null)
                {
                    actionLists = new System.ComponentModel.Design.DesignerActionListCollection();
                    // The list is built for this page on first request and cached, so later
                    // smart-tag openings reuse the same instance.
                    actionLists.Add(new NavPanePageActionList((NavPanePage)Component));
                }
                return actionLists;
            }
        }
    }
}
