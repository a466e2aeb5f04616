/*
 * Builds a closed GraphicsPath over a rectangle, rounding the corners chosen by a PushPanel
 * RoundStyle value. Each rounded corner is a quarter-ellipse arc in a square of side radius.
 * GraphicsPath joins each arc or line to the next, and CloseFigure draws the last edge back to the
 * start.
 */
using System;
using Alnonex.Framework.EvviTor.PushPanel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 图形路径帮助类
    /// </summary>
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// 创建指定效果，指定大小的图形路径
        /// </summary>
        /// <param name="rect">矩形</param>
        /// <param name="radius">圆角大小</param>
        /// <param name="style">圆角样式</param>
        /// <param name="correction">是否修正输出</param>
        /// <returns></returns>
        public static GraphicsPath CreatePath(Rectangle rect, Int32 radius, RoundStyle style, Boolean correction)
        {
            GraphicsPath path = new GraphicsPath();
            // Right and Bottom lie one pixel past the rectangle, so correction pulls those edges
            // in by one. Example: rect (0,0,100,50), radius 10, correction true puts the top-right
            // arc at x = 100 - 10 - 1 = 89, and it ends at x = 99.
            Int32 radiusOffset = (correction) ? 1 : 0;

            switch (style)
            {
                #region ** 特定大小的图形 **
                // Here the full rect is used as is, so radius and correction have no effect.
                case RoundStyle.None:
                    path.AddRectangle(rect);
                    break;
                // The arcs start at 180, 270, 0 and 90 degrees, going clockwise from the top-left,
                // and the joins between them form the straight edges.
                case RoundStyle.All:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - radiusOffset, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - radiusOffset, rect.Bottom - radius - radiusOffset, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - radiusOffset, radius, radius, 90, 90);
                    break;
                #endregion

                #region ** 一边圆角 **
                // The line down the right edge meets both left arcs at square corners, because the
                // path joins each segment to the next.
                case RoundStyle.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddLine(rect.Right - radiusOffset, rect.Y, rect.Right - radiusOffset, rect.Bottom - radiusOffset);
                    path.AddArc(rect.X, rect.Bottom - radius - radiusOffset, radius, radius, 90, 90);
                    break;
                case RoundStyle.Right:
                    path.AddArc(rect.Right - radius - radiusOffset, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - radiusOffset, rect.Bottom - radius - radiusOffset, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - radiusOffset, rect.X, rect.Y);
                    break;
                case RoundStyle.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - radiusOffset, rect.Y, radius, radius, 270, 90);
                    path.AddLine(rect.Right - radiusOffset, rect.Bottom - radiusOffset, rect.X, rect.Bottom - radiusOffset);
                    break;
                case RoundStyle.Bottom:
                    path.AddArc(rect.Right - radius - radiusOffset, rect.Bottom - radius - radiusOffset, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - radiusOffset, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - radiusOffset, rect.Y);
                    break;
                #endregion

                #region ** 对角两个圆角 **
                // Only the bottom-left corner is rounded; the two lines trace the top and right
                // edges with square corners.
                case RoundStyle.BottomLeft:
                    path.AddArc(rect.X, rect.Bottom - radius - radiusOffset, radius, radius, 90, 90);
                    path.AddLine(rect.X, rect.Y, rect.Right - radiusOffset, rect.Y);
                    path.AddLine(rect.Right - radiusOffset, rect.Y, rect.Right - radiusOffset, rect.Bottom - radiusOffset);
                    break;
                case RoundStyle.BottomRight:
                    path.AddArc(rect.Right - radius - radiusOffset, rect.Bottom - radius - radiusOffset, radius, radius, 0, 90);
                    path.AddLine(rect.X, rect.Bottom - radiusOffset, rect.X, rect.Y);
                    path.AddLine(rect.X, rect.Y, rect.Right - radiusOffset, rect.Y);
                    break;
                #endregion

                // Any style not listed here, including TopLeft and TopRight, adds nothing and
                // yields an empty path.
                default:
                    break;
            }
            // The returned path is disposable and belongs to the caller.
            path.CloseFigure();
            return path;
        }

    }
}
