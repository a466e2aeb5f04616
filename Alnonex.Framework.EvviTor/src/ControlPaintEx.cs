using System.Drawing;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Extra painting for the skinned renderers: the white glass glow over buttons and strips.
    /// </summary>
    internal static class ControlPaintEx
    {
        /// <summary>
        /// Fills an ellipse in the rectangle with white fading from alphaCenter in the middle to alphaSurround at the rim.
        /// </summary>
        internal static void DrawGlass(Graphics g, RectangleF glassRect, int alphaCenter, int alphaSurround)
        {
            if (glassRect.Width <= 0 || glassRect.Height <= 0)
                return;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(glassRect);
                using (PathGradientBrush brush = new PathGradientBrush(path))
                {
                    brush.CenterColor = Color.FromArgb(alphaCenter, Color.White);
                    brush.SurroundColors = new Color[] { Color.FromArgb(alphaSurround, Color.White) };
                    brush.CenterPoint = new PointF(glassRect.X + glassRect.Width / 2, glassRect.Y + glassRect.Height / 2);
                    g.FillPath(brush, path);
                }
            }
        }
    }
}
