/*
 * Turns a WinForms Form into a borderless window that paints its own caption, control boxes and
 * two-line border, and handles the mouse itself. OnPaint draws the caption, title text, boxes and
 * border in that order. GetBoxRect lays the boxes out from the close box leftwards, and HitBox
 * maps a point back to a box. The mouse handlers share hoverBox, pressedBox and the drag fields: a
 * press on a box acts only if it is released over the same box, and a press elsewhere on the
 * caption drags the window while it is in Normal state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.Skin
{
    /// <summary>
    /// A form that draws its own frame: a borderless window whose caption (24 pixels, with the text and
    /// the minimize, maximize and close boxes) and 3-pixel border lie in its client area, painted with
    /// ColorTable; dragging the caption moves the window. Docked children sit inside Padding (3, 24, 3, 3).
    /// </summary>
    public class SkinForm : Form
    {
        /// <summary>
        /// These sizes drive both the drawing and the hit tests; CaptionHeight and BorderWidth also
        /// set Padding in the constructor, so changing them moves docked children as well.
        /// </summary>
        private const int CaptionHeight = 24;
        private const int BorderWidth = 3;
        private const int BoxWidth = 28;
        /// <summary>
        /// A 20-pixel box in the 24-pixel caption gets top (24 - 20) / 2 = 2, which centres it
        /// vertically.
        /// </summary>
        private const int BoxHeight = 20;

        /// <summary>
        /// The table is created once and never replaced; ColorTable exposes it read-only with
        /// Content serialization, so the designer writes its properties rather than a new object.
        /// </summary>
        private SkinFormColorTable colorTable = new SkinFormColorTable();
        private bool isFlat;
        private bool active;
        /// <summary>
        /// hoverBox is the box under the mouse and pressedBox the box where the left button went
        /// down; GetBoxState combines the two.
        /// </summary>
        private ControlBoxStyle hoverBox = ControlBoxStyle.None;
        private ControlBoxStyle pressedBox = ControlBoxStyle.None;
        /// <summary>
        /// dragStart is the client point of the press; moving the form by the cursor's offset from
        /// it keeps that point under the cursor.
        /// </summary>
        private bool dragging;
        private Point dragStart;

        public SkinForm()
        {
            // UserPaint with double buffering paints everything in OnPaint without flicker;
            // ResizeRedraw repaints the whole form on resize, so the border and the right-aligned
            // boxes follow the new width.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // With no system frame the client area is the whole window, so the caption and border
            // drawn here are the only frame.
            this.FormBorderStyle = FormBorderStyle.None;
            this.Padding = new Padding(BorderWidth, CaptionHeight, BorderWidth, BorderWidth);
            base.BackColor = colorTable.Back;
        }

        [Category("Skin")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SkinFormColorTable ColorTable
        {
            get { return colorTable; }
        }

        [Category("Skin")]
        [DefaultValue(false)]
        [Description("标题栏是否平面绘制(不用渐变)")]
        public bool IsFlat
        {
            get { return isFlat; }
            set
            {
                isFlat = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Raised after the border is drawn, so a form can draw over it.
        /// </summary>
        public event EventHandler<SkinFormBorderRenderEventArgs> RenderSkinFormBorder;

        /// <summary>
        /// Width - 1 and Height - 1 keep the right and bottom lines inside the window, because
        /// DrawRectangle covers one pixel beyond its size. For a 400-pixel-wide form the outer
        /// lines fall at x = 0 and 399, and Inflate(-1, -1) puts the InnerBorder lines at x = 1 and
        /// 398. Handlers run after both lines, so they draw on top.
        /// </summary>
        protected virtual void OnRenderSkinFormBorder(SkinFormBorderRenderEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            using (Pen pen = new Pen(colorTable.Border))
            {
                e.Graphics.DrawRectangle(pen, rect);
            }
            rect.Inflate(-1, -1);
            using (Pen pen = new Pen(colorTable.InnerBorder))
            {
                e.Graphics.DrawRectangle(pen, rect);
            }
            if (RenderSkinFormBorder != null)
            {
                RenderSkinFormBorder(this, e);
            }
        }

        private Rectangle CaptionRect
        {
            get { return new Rectangle(0, 0, Width, CaptionHeight); }
        }

        /// <summary>
        /// Example at Width 400: right = 397, close spans x 369-397, maximize x 341-369, minimize x
        /// 313-341, all at y 2. With MaximizeBox false, max stays empty and minimize sits directly
        /// left of close. With ControlBox false every box is empty.
        /// </summary>
        private Rectangle GetBoxRect(ControlBoxStyle box)
        {
            int right = Width - BorderWidth;
            int top = (CaptionHeight - BoxHeight) / 2;
            Rectangle close = new Rectangle(right - BoxWidth, top, BoxWidth, BoxHeight);
            if (box == ControlBoxStyle.Close)
                return ControlBox ? close : Rectangle.Empty;
            Rectangle max = MaximizeBox ? new Rectangle(close.Left - BoxWidth, top, BoxWidth, BoxHeight) : Rectangle.Empty;
            if (box == ControlBoxStyle.Maximize)
                return ControlBox ? max : Rectangle.Empty;
            if (box == ControlBoxStyle.Minimize && ControlBox && MinimizeBox)
                return new Rectangle((MaximizeBox ? max.Left : close.Left) - BoxWidth, top, BoxWidth, BoxHeight);
            return Rectangle.Empty;
        }

        /// <summary>
        /// Empty rectangles contain no point, so hidden boxes are never hit; a point outside all
        /// boxes gives None.
        /// </summary>
        private ControlBoxStyle HitBox(Point p)
        {
            foreach (ControlBoxStyle box in new[] { ControlBoxStyle.Close, ControlBoxStyle.Maximize, ControlBoxStyle.Minimize })
            {
                if (GetBoxRect(box).Contains(p))
                    return box;
            }
            return ControlBoxStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // active is kept by OnActivated and OnDeactivate, so the caption colour follows window
            // focus.
            Color caption = active ? colorTable.CaptionActive : colorTable.CaptionDeactive;
            if (isFlat)
            {
                using (SolidBrush brush = new SolidBrush(caption))
                {
                    g.FillRectangle(brush, CaptionRect);
                }
            }
            else
            {
                // Vertical gradient from a lightened caption colour at the top to the caption
                // colour at the bottom.
                using (LinearGradientBrush brush = new LinearGradientBrush(CaptionRect, ControlPaint.Light(caption), caption, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, CaptionRect);
                }
            }

            // The text width always reserves three box widths, whether or not all boxes show. At
            // Width 400 that is 400 - 6 - 4 - 84 = 306 pixels from x = 7, and EndEllipsis cuts
            // longer titles.
            Rectangle textRect = new Rectangle(BorderWidth + 4, 0, Width - BorderWidth * 2 - 4 - BoxWidth * 3, CaptionHeight);
            TextRenderer.DrawText(g, Text, Font, textRect, colorTable.CaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);

            foreach (ControlBoxStyle box in new[] { ControlBoxStyle.Minimize, ControlBoxStyle.Maximize, ControlBoxStyle.Close })
            {
                Rectangle rect = GetBoxRect(box);
                if (rect.IsEmpty)
                    continue;
                DrawControlBox(g, rect, box, GetBoxState(box));
            }

            // The border is drawn last so its lines lie over the caption's edges.
            OnRenderSkinFormBorder(new SkinFormBorderRenderEventArgs(this, g, e.ClipRectangle, active));
        }

        /// <summary>
        /// A pressed box still under the mouse draws as Pressed. Once the mouse moves off it, it
        /// becomes PressedLeave, which DrawControlBox paints with the normal colour because it only
        /// changes the colour for Hover and Pressed.
        /// </summary>
        private ControlBoxState GetBoxState(ControlBoxStyle box)
        {
            if (pressedBox == box)
                return hoverBox == box ? ControlBoxState.Pressed : ControlBoxState.PressedLeave;
            if (hoverBox == box)
                return ControlBoxState.Hover;
            return ControlBoxState.Normal;
        }

        private void DrawControlBox(Graphics g, Rectangle rect, ControlBoxStyle box, ControlBoxState state)
        {
            Color back = active ? colorTable.ControlBoxActive : colorTable.ControlBoxDeactive;
            if (state == ControlBoxState.Hover)
                back = box == ControlBoxStyle.Close ? colorTable.ControlCloseBoxHover : colorTable.ControlBoxHover;
            else if (state == ControlBoxState.Pressed)
                back = box == ControlBoxStyle.Close ? colorTable.ControlCloseBoxPressed : colorTable.ControlBoxPressed;

            using (SolidBrush brush = new SolidBrush(back))
            {
                g.FillRectangle(brush, rect);
            }
            using (Pen inner = new Pen(colorTable.ControlBoxInnerBorder))
            {
                g.DrawRectangle(inner, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            }

            // An 8x8 glyph centred in the box: a 28x20 box at (369, 2) gives the glyph at (379,
            // 8).
            Rectangle glyph = new Rectangle(rect.X + rect.Width / 2 - 4, rect.Y + rect.Height / 2 - 4, 8, 8);
            using (Pen pen = new Pen(Color.White, 2))
            {
                switch (box)
                {
                    case ControlBoxStyle.Close:
                        g.DrawLine(pen, glyph.Left, glyph.Top, glyph.Right, glyph.Bottom);
                        g.DrawLine(pen, glyph.Left, glyph.Bottom, glyph.Right, glyph.Top);
                        break;
                    case ControlBoxStyle.Maximize:
                        g.DrawRectangle(pen, glyph);
                        break;
                    case ControlBoxStyle.Minimize:
                        g.DrawLine(pen, glyph.Left, glyph.Bottom, glyph.Right, glyph.Bottom);
                        break;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The designer sets ColorTable.Back after the constructor; the form takes it when loaded.
            base.BackColor = colorTable.Back;
            base.OnLoad(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            active = true;
            Invalidate(CaptionRect);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            active = false;
            Invalidate(CaptionRect);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate(CaptionRect);
        }

        /// <summary>
        /// Only the left button counts. A press on a box records it and repaints. A press on the
        /// caption outside the boxes starts a drag, but only in Normal state, so maximized or
        /// minimized windows cannot be dragged.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            pressedBox = HitBox(e.Location);
            if (pressedBox != ControlBoxStyle.None)
            {
                Invalidate(CaptionRect);
            }
            else if (CaptionRect.Contains(e.Location) && WindowState == FormWindowState.Normal)
            {
                dragging = true;
                dragStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                // Pressed at (50, 10) and moved to (60, 12), the window shifts 10 right and 2
                // down. Hover is not tracked during a drag because of the return.
                Location = new Point(Location.X + e.X - dragStart.X, Location.Y + e.Y - dragStart.Y);
                return;
            }
            ControlBoxStyle hover = HitBox(e.Location);
            if (hover != hoverBox)
            {
                hoverBox = hover;
                Invalidate(CaptionRect);
            }
        }

        /// <summary>
        /// Leaving clears only the hover; pressedBox stays until the button is released, so a
        /// pressed box shows PressedLeave.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hoverBox != ControlBoxStyle.None)
            {
                hoverBox = ControlBoxStyle.None;
                Invalidate(CaptionRect);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Any button release ends a drag. pressedBox is cleared before the action runs, so
            // closing or resizing the form leaves no pressed state behind.
            dragging = false;
            ControlBoxStyle pressed = pressedBox;
            pressedBox = ControlBoxStyle.None;
            if (pressed == ControlBoxStyle.None)
                return;
            Invalidate(CaptionRect);
            // Releasing away from the pressed box cancels the click, as with system buttons.
            if (HitBox(e.Location) != pressed)
                return;
            switch (pressed)
            {
                case ControlBoxStyle.Close:
                    Close();
                    break;
                case ControlBoxStyle.Maximize:
                    WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
                    break;
                case ControlBoxStyle.Minimize:
                    WindowState = FormWindowState.Minimized;
                    break;
            }
        }

        /// <summary>
        /// A double-click on the caption outside the boxes toggles maximize, and only when
        /// MaximizeBox is true.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (MaximizeBox && CaptionRect.Contains(e.Location) && HitBox(e.Location) == ControlBoxStyle.None)
            {
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
        }
    }
}
