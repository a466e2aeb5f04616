/*
 * Draws a single-color border for a PanelBase and shrinks the area its children use so they stay
 * inside that border. Painting runs the base paint first and the border last. Square corners go
 * through ControlPaint.DrawBorder, and rounded ones through a GraphicsPathHelper path drawn inside
 * a SmoothingModeGraphics scope.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor.PushPanel
{
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class BorderPanel : PanelBase
    {
        public BorderPanel()
            : base()
        {
        }

        /// <summary>
        /// Each side is inset by BorderWidth. With the default radius 8 and rounded corners that is
        /// 2, so a 100x50 base rectangle becomes 96x46 starting at (2,2).
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rect = base.DisplayRectangle;
                int width = BorderWidth;
                rect.Inflate(-width, -width);
                return rect;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            OnPaintBorder(e);
        }

        protected virtual void OnPaintBorder(PaintEventArgs e)
        {
            RenderBorder(e.Graphics, this.ClientRectangle);
        }

        private void RenderBorder(Graphics g, Rectangle bounds)
        {
            if (this.RoundStyle == RoundStyle.None)
            {
                ControlPaint.DrawBorder(g, bounds, ColorTable.Border, ButtonBorderStyle.Solid);
            }
            else
            {
                using (SmoothingModeGraphics smoothing = new SmoothingModeGraphics(g))
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(bounds, this.Radius, this.RoundStyle, true))
                    {
                        using (Pen pen = new Pen(ColorTable.Border))
                        {
                            g.DrawPath(pen, path);
                        }
                    }
                }
            }
        }
    }
}
