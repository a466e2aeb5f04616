/*
 * Two controls share the caption-and-fold logic. BasePanel keeps the caption height, the fold
 * state and the style settings, reserves the caption through its top Padding, and toggles Expand
 * on a click in the right-hand icon square. Panel paints everything from those settings. It takes
 * each colour from CustomPanelColors when ColorScheme is Custom, and otherwise from a PanelColors
 * table it builds lazily for the current PanelStyle and drops when the style is set. A change to
 * the style, scheme, caption height, fold state or a custom colour ends in Invalidate, so the next
 * OnPaint draws the new values; a Text change repaints only the caption.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.XPanderControls
{
    /// <summary>
    /// The base of the XPander panels: a caption bar of CaptionHeight at the top drawn in a PanelStyle,
    /// the controls below it; the expand icon in the caption folds the panel to its caption and back.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class BasePanel : ScrollableControl
    {
        private PanelStyle panelStyle = PanelStyle.Default;
        private ColorScheme colorScheme = ColorScheme.Professional;
        /// <summary>
        /// Off by default, so the icon square is neither drawn nor clickable until a caller turns
        /// it on.
        /// </summary>
        private bool showExpandIcon;
        private bool expand = true;
        /// <summary>
        /// Kept equal to Padding.Top by the constructor and the CaptionHeight setter, so the layout
        /// area of child controls starts below the caption.
        /// </summary>
        private int captionHeight = 25;
        /// <summary>
        /// Height before the last fold; written only when Expand goes false and read only when it
        /// goes true again.
        /// </summary>
        private int expandedHeight;

        protected BasePanel()
        {
            // All drawing happens in OnPaint on a double buffer. ResizeRedraw repaints the whole
            // control on a resize because both gradients and the icon position depend on Width and
            // Height.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            // The top padding moves the display rectangle below the caption, so docked children do
            // not cover it.
            this.Padding = new Padding(0, captionHeight, 0, 0);
        }

        public event EventHandler<PanelStyleChangeEventArgs> PanelStyleChanged;

        public event EventHandler ExpandChanged;

        public virtual PanelStyle PanelStyle
        {
            get { return panelStyle; }
            set
            {
                // Setting the same style does nothing; otherwise the panel repaints and then
                // raises PanelStyleChanged with the new style.
                if (panelStyle == value)
                    return;
                panelStyle = value;
                Invalidate();
                if (PanelStyleChanged != null)
                    PanelStyleChanged(this, new PanelStyleChangeEventArgs(value));
            }
        }

        [DefaultValue(ColorScheme.Professional)]
        public ColorScheme ColorScheme
        {
            get { return colorScheme; }
            set
            {
                // Unlike PanelStyle, this repaints even when the value is unchanged and raises no
                // event.
                colorScheme = value;
                Invalidate();
            }
        }

        public virtual bool ShowExpandIcon
        {
            get { return showExpandIcon; }
            set
            {
                showExpandIcon = value;
                Invalidate();
            }
        }

        [DefaultValue(25)]
        public int CaptionHeight
        {
            get { return captionHeight; }
            set
            {
                // No range check is made. Left, right and bottom padding are kept and only the top
                // follows; CaptionHeight 30 turns Padding (0,25,0,0) into (0,30,0,0).
                captionHeight = value;
                this.Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom);
                Invalidate();
            }
        }

        /// <summary>
        /// False while the panel is folded to its caption.
        /// </summary>
        [DefaultValue(true)]
        public bool Expand
        {
            get { return expand; }
            set
            {
                if (expand == value)
                    return;
                expand = value;
                // Folding remembers the current height and shrinks to the caption; unfolding
                // restores it only if it is taller than the caption. Height 200 with caption 25
                // folds to 25 with 200 stored and unfolds back to 200; a panel folded while 25
                // high stays at 25.
                if (!value)
                {
                    expandedHeight = Height;
                    Height = captionHeight;
                }
                else if (expandedHeight > captionHeight)
                {
                    Height = expandedHeight;
                }
                Invalidate();
                // Raised after Height has changed, so handlers see the folded or restored size.
                if (ExpandChanged != null)
                    ExpandChanged(this, EventArgs.Empty);
            }
        }

        protected Rectangle CaptionRectangle
        {
            get { return new Rectangle(0, 0, Width, captionHeight); }
        }

        protected Rectangle ExpandIconRectangle
        {
            // A square of side CaptionHeight at the right end of the caption: with Width 200 and
            // CaptionHeight 25 it is (175, 0, 25, 25). The same square serves for hit testing here
            // and for the chevron in Panel.
            get { return new Rectangle(Width - captionHeight, 0, captionHeight, captionHeight); }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // The base call raises MouseClick first. Only then does a click inside the icon square
            // toggle Expand, and only while the icon is shown.
            base.OnMouseClick(e);
            if (showExpandIcon && ExpandIconRectangle.Contains(e.Location))
            {
                Expand = !Expand;
            }
        }
    }

    /// <summary>
    /// The XPander panel: draws its caption (gradient, text, expand chevron), content background and
    /// borders from the colour table of its PanelStyle, or from CustomColors when ColorScheme is Custom.
    /// </summary>
    [ToolboxItem(false)]
    public class Panel : BasePanel
    {
        /// <summary>
        /// Owned by the panel for its whole life and exposed without a setter; the constructor's
        /// handler repaints the whole panel on any custom colour change.
        /// </summary>
        private readonly CustomPanelColors customColors = new CustomPanelColors();
        /// <summary>
        /// Table for the current PanelStyle; built on first use by StyleColors and reset to null
        /// whenever the style is set.
        /// </summary>
        private PanelColors styleColors;

        public Panel()
        {
            customColors.CustomThemeChanged += delegate { Invalidate(); };
        }

        /// <summary>
        /// Content serialization makes the designer write the individual colours of this object
        /// instead of assigning a new object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CustomPanelColors CustomColors
        {
            get { return customColors; }
        }

        public override PanelStyle PanelStyle
        {
            get { return base.PanelStyle; }
            set
            {
                // Cleared before the base setter runs, so the repaint it triggers builds a table
                // for the new style. Setting the same style costs only one rebuild.
                styleColors = null;
                base.PanelStyle = value;
            }
        }

        private PanelColors StyleColors
        {
            get
            {
                // Office2007 gets the Office 2007 blue table and every other value the default
                // PanelColors; both are tied to this panel.
                if (styleColors == null)
                    styleColors = PanelStyle == PanelStyle.Office2007 ? new PanelColorsOffice2007Blue(this) : new PanelColors(this);
                return styleColors;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Each colour comes from CustomColors when the scheme is Custom and from the style
            // table otherwise; the table is fetched in both cases.
            bool custom = ColorScheme == ColorScheme.Custom;
            PanelColors table = StyleColors;
            Color border = custom ? customColors.BorderColor : table.BorderColor;
            Color innerBorder = custom ? customColors.InnerBorderColor : table.InnerBorderColor;
            Color captionBegin = custom ? customColors.CaptionGradientBegin : table.PanelCaptionGradientBegin;
            Color captionMiddle = custom ? customColors.CaptionGradientMiddle : table.PanelCaptionGradientMiddle;
            Color captionEnd = custom ? customColors.CaptionGradientEnd : table.PanelCaptionGradientEnd;
            // The caption text colour also depends on the fold state, so a folded panel can show
            // its title in another colour.
            Color captionText = Expand
                ? (custom ? customColors.CaptionText : table.PanelCaptionText)
                : (custom ? customColors.CollapsedCaptionText : table.PanelCollapsedCaptionText);
            Color expandIcon = custom ? customColors.CaptionExpandIcon : table.PanelCaptionExpandIcon;
            Color contentBegin = custom ? customColors.ContentGradientBegin : table.PanelContentGradientBegin;
            Color contentEnd = custom ? customColors.ContentGradientEnd : table.PanelContentGradientEnd;

            Graphics g = e.Graphics;
            // The content area is everything below the caption. Math.Max clamps it to zero height
            // when the panel is folded, and the fill is then skipped because a LinearGradientBrush
            // cannot be built on an empty rectangle.
            Rectangle content = new Rectangle(0, CaptionHeight, Width, Math.Max(0, Height - CaptionHeight));
            if (content.Height > 0 && content.Width > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(content, contentBegin, contentEnd, LinearGradientMode.Vertical))
                    g.FillRectangle(brush, content);
            }

            Rectangle caption = CaptionRectangle;
            if (caption.Width > 0 && caption.Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(caption, captionBegin, captionEnd, LinearGradientMode.Vertical))
                {
                    // The blend replaces the brush's two colours with three stops and puts
                    // captionMiddle at half the caption height.
                    ColorBlend blend = new ColorBlend();
                    blend.Colors = new[] { captionBegin, captionMiddle, captionEnd };
                    blend.Positions = new[] { 0f, 0.5f, 1f };
                    brush.InterpolationColors = blend;
                    g.FillRectangle(brush, caption);
                }
                using (UseClearTypeGridFit clearType = new UseClearTypeGridFit(g))
                {
                    // The text starts 6 pixels in, stops before the icon square when it is shown,
                    // and ends in an ellipsis if it is too long. With Width 200, CaptionHeight 25
                    // and the icon on, the text box is (6, 0, 169, 25).
                    TextRenderer.DrawText(g, Text, Font, new Rectangle(6, 0, Width - 6 - (ShowExpandIcon ? CaptionHeight : 0), CaptionHeight), captionText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                }
                if (ShowExpandIcon)
                {
                    Rectangle icon = ExpandIconRectangle;
                    int cx = icon.Left + icon.Width / 2;
                    int cy = icon.Top + icon.Height / 2;
                    // The arms reach 4 pixels either side of the square's centre, and dy flips the
                    // direction. For the square (175, 0, 25, 25) the centre is (187, 12).
                    // Expanded, the points are (183, 14), (187, 10), (191, 14), pointing up;
                    // folded, tip and ends swap sides of the centre, pointing down.
                    int dy = Expand ? -2 : 2;
                    using (UseAntiAlias antiAlias = new UseAntiAlias(g))
                    using (Pen pen = new Pen(expandIcon, 2))
                    {
                        g.DrawLines(pen, new[] { new Point(cx - 4, cy - dy), new Point(cx, cy + dy), new Point(cx + 4, cy - dy) });
                    }
                }
            }

            // DrawRectangle covers width plus one pixels. These sizes put the inner border one
            // pixel inside the edge (columns 1 to Width-2) and the outer border on the edge (0 to
            // Width-1). The line on row CaptionHeight-1 separates caption from content.
            using (Pen pen = new Pen(innerBorder))
                g.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
            using (Pen pen = new Pen(border))
            {
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                g.DrawLine(pen, 0, CaptionHeight - 1, Width, CaptionHeight - 1);
            }
            // Called last, so handlers of the Paint event draw on top of the panel.
            base.OnPaint(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Only the caption shows Text, so only that strip is repainted.
            Invalidate(CaptionRectangle);
        }
    }

    /// <summary>
    /// The colours of a panel whose ColorScheme is Custom; every change raises CustomThemeChanged.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CustomPanelColors
    {
        /// <summary>
        /// Starting colours of a new custom scheme; the border matches the BorderColor of the
        /// default PanelColors table.
        /// </summary>
        private Color borderColor = Color.FromArgb(101, 147, 207);
        private Color captionCloseIcon = Color.Black;
        private Color captionExpandIcon = Color.Black;
        private Color captionGradientBegin = Color.White;
        private Color captionGradientEnd = Color.LightGray;
        private Color captionGradientMiddle = Color.WhiteSmoke;
        private Color captionSelectedGradientBegin = Color.FromArgb(255, 255, 220);
        private Color captionSelectedGradientEnd = Color.FromArgb(247, 193, 94);
        private Color captionText = Color.Black;
        private Color collapsedCaptionText = Color.Black;
        private Color contentGradientBegin = Color.White;
        private Color contentGradientEnd = Color.White;
        private Color innerBorderColor = Color.White;

        public event EventHandler<EventArgs> CustomThemeChanged;

        /// <summary>
        /// Used by every setter. An equal colour raises nothing, so a Panel repaints only on a real
        /// change.
        /// </summary>
        private void Set(ref Color field, Color value)
        {
            if (field == value)
                return;
            field = value;
            if (CustomThemeChanged != null)
                CustomThemeChanged(this, EventArgs.Empty);
        }

        public Color BorderColor { get { return borderColor; } set { Set(ref borderColor, value); } }
        public Color CaptionCloseIcon { get { return captionCloseIcon; } set { Set(ref captionCloseIcon, value); } }
        public Color CaptionExpandIcon { get { return captionExpandIcon; } set { Set(ref captionExpandIcon, value); } }
        public Color CaptionGradientBegin { get { return captionGradientBegin; } set { Set(ref captionGradientBegin, value); } }
        public Color CaptionGradientEnd { get { return captionGradientEnd; } set { Set(ref captionGradientEnd, value); } }
        public Color CaptionGradientMiddle { get { return captionGradientMiddle; } set { Set(ref captionGradientMiddle, value); } }
        public Color CaptionSelectedGradientBegin { get { return captionSelectedGradientBegin; } set { Set(ref captionSelectedGradientBegin, value); } }
        public Color CaptionSelectedGradientEnd { get { return captionSelectedGradientEnd; } set { Set(ref captionSelectedGradientEnd, value); } }
        public Color CaptionText { get { return captionText; } set { Set(ref captionText, value); } }
        public Color CollapsedCaptionText { get { return collapsedCaptionText; } set { Set(ref collapsedCaptionText, value); } }
        public Color ContentGradientBegin { get { return contentGradientBegin; } set { Set(ref contentGradientBegin, value); } }
        public Color ContentGradientEnd { get { return contentGradientEnd; } set { Set(ref contentGradientEnd, value); } }
        public Color InnerBorderColor { get { return innerBorderColor; } set { Set(ref innerBorderColor, value); } }

        /// <summary>
        /// The empty string leaves the property grid with no summary text beside the expandable
        /// CustomColors entry.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
