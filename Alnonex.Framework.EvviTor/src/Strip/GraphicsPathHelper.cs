/*
 * Builds a closed GraphicsPath for a rectangle with the chosen corners rounded, for filling or
 * stroking control shapes. Each rounded corner is an arc drawn in a radius-by-radius square, so
 * the curve's real radius is half the value passed; GraphicsPath joins consecutive arcs and lines
 * with straight segments, and CloseFigure draws the last side back to the start. The caller
 * receives the path and owns it.
 */
using System.Drawing;
using Alnonex.Framework.EvviTor.PushPanel;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor.Strip
{
    /// <summary>
    /// 路径辅助操作类
    /// </summary>
    public static class GraphicsPathHelper
    {
        #region 函数

        /// <summary>
        /// 建立带圆角的路径
        /// </summary>
        /// <param name="rect">大小</param>
        /// <param name="radius">半径</param>
        /// <param name="style">样式</param>
        /// <param name="correction">是否修正</param>
        /// <returns>带圆角的路径</returns>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            // With correction the right and bottom edges move in by one pixel, because
            // Rectangle.Right and Bottom lie one past the last pixel; this keeps a stroked outline
            // inside the rectangle. Left and top edges are not moved.
            int inset = correction ? 1 : 0;
            switch (style)
            {
                case RoundStyle.None:
                    path.AddRectangle(rect);
                    break;

                case RoundStyle.All:
                    {
                        // Angles start at 180 for the top-left corner and go clockwise: 270
                        // top-right, 0 bottom-right, 90 bottom-left. For rect (0,0,100,40), radius
                        // 8 and correction, the right squares start at x = 100-8-1 = 91 and the
                        // bottom ones at y = 40-8-1 = 31.
                        path.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
                        path.AddArc((rect.Right) - radius - inset, rect.Y, radius, radius, 270f, 90f);
                        path.AddArc((rect.Right) - radius - inset, (rect.Bottom) - radius - inset, radius, radius, 0f, 90f);
                        path.AddArc(rect.X, (rect.Bottom) - radius - inset, radius, radius, 90f, 90f);
                        break;
                    }
                case RoundStyle.Left:
                    {
                        path.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
                        // Only the left corners are rounded; the right side is one straight line,
                        // and the top and bottom edges come from the figure joining the arcs to
                        // it.
                        path.AddLine((rect.Right) - inset, rect.Y, (rect.Right) - inset, (rect.Bottom) - inset);
                        path.AddArc(rect.X, (rect.Bottom) - radius - inset, radius, radius, 90f, 90f);
                        break;
                    }
                case RoundStyle.Right:
                    {
                        path.AddArc((rect.Right) - radius - inset, rect.Y, radius, radius, 270f, 90f);
                        path.AddArc((rect.Right) - radius - inset, (rect.Bottom) - radius - inset, radius, radius, 0f, 90f);
                        path.AddLine(rect.X, (rect.Bottom) - inset, rect.X, rect.Y);
                        break;
                    }
                case RoundStyle.Top:
                    {
                        path.AddArc(rect.X, rect.Y, radius, radius, 180f, 90f);
                        path.AddArc((rect.Right) - radius - inset, rect.Y, radius, radius, 270f, 90f);
                        path.AddLine((rect.Right) - inset, (rect.Bottom) - inset, rect.X, (rect.Bottom) - inset);
                        break;
                    }
                case RoundStyle.Bottom:
                    {
                        path.AddArc((rect.Right) - radius - inset, (rect.Bottom) - radius - inset, radius, radius, 0f, 90f);
                        path.AddArc(rect.X, (rect.Bottom) - radius - inset, radius, radius, 90f, 90f);
                        path.AddLine(rect.X, rect.Y, (rect.Right) - inset, rect.Y);
                        break;
                    }

                // Single-corner styles trace the remaining sides as explicit lines; a style with
                // no case here leaves the path empty.
                case RoundStyle.BottomLeft:
                    {
                        path.AddArc(rect.X, (rect.Bottom) - radius - inset, radius, radius, 90f, 90f);
                        path.AddLine(rect.X, rect.Y, (rect.Right) - inset, rect.Y);
                        path.AddLine((rect.Right) - inset, rect.Y, (rect.Right) - inset, (rect.Bottom) - inset);
                        break;
                    }

                case RoundStyle.BottomRight:
                    {
                        path.AddArc((rect.Right) - radius - inset, (rect.Bottom) - radius - inset, radius, radius, 0f, 90f);
                        path.AddLine(rect.X, (rect.Bottom) - inset, rect.X, rect.Y);
                        path.AddLine(rect.X, rect.Y, (rect.Right) - inset, rect.Y);
                        break;
                    }
            }
            path.CloseFigure();
            return path;
        }

        #endregion Functions
    }
}
