/*
 * Provides shape paths for custom-drawn controls: rounded rectangles chosen by RoundStyle, and
 * track bar thumbs with an optional pointed end. Both methods add lines and arcs in order to a new
 * GraphicsPath. The path joins each segment to the previous one and closes the figure at the end,
 * so only the corner points have to be listed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor.PushPanel
{
    /// <summary>
    /// Both methods return a new path that belongs to the caller and should be disposed after
    /// drawing.
    /// </summary>
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// radius is the side of the square bounding each corner arc, so a radius of 10 gives
        /// corners of 5-pixel curvature. correction pulls the right and bottom edges in by one
        /// pixel so they fall on the rectangle's last column and row.
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, Int32 radius, RoundStyle style, Boolean correction)
        {
            GraphicsPath path = new GraphicsPath();
            Int32 radiusOffset = (correction) ? 1 : 0;

            switch (style)
            {
                // AddRectangle uses the whole rect, so radius and correction are ignored.
                case RoundStyle.None:
                    path.AddRectangle(rect);
                    break;
                case RoundStyle.All:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - radiusOffset, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - radiusOffset, rect.Bottom - radius - radiusOffset, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - radiusOffset, radius, radius, 90, 90);
                    break;
                // Single-side styles round one pair of corners; the lone AddLine gives the
                // opposite edge, and its joins to the arcs form square corners.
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
                // Single-corner styles add one arc and two lines for the far edges; the remaining
                // edge comes from the joins and from CloseFigure.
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
                // The top-left arc joins to the right edge along the top, then the right and
                // bottom lines follow, and closing returns up the left side.
                case RoundStyle.TopLeft:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddLine(rect.Right - radiusOffset, rect.Y, rect.Right - radiusOffset, rect.Bottom - radiusOffset);
                    path.AddLine(rect.Right - radiusOffset, rect.Bottom - radiusOffset, rect.X, rect.Bottom - radiusOffset);
                    break;
                case RoundStyle.TopRight:
                    path.AddArc(rect.Right - radius - radiusOffset, rect.Y, radius, radius, 270, 90);
                    path.AddLine(rect.Right - radiusOffset, rect.Bottom - radiusOffset, rect.X, rect.Bottom - radiusOffset);
                    path.AddLine(rect.X, rect.Bottom - radiusOffset, rect.X, rect.Y);
                    break;
                // An unlisted style adds nothing, leaving an empty path.
                default:
                    break;
            }
            path.CloseFigure();
            return path;
        }


        /// <summary>
        /// Builds a thumb outline pointing toward arrowDirection, or a plain rectangle for None.
        /// </summary>
        public static GraphicsPath CreateTrackBarThumbPath(Rectangle rect, ThumbArrowDirection arrowDirection)
        {
            GraphicsPath path = new GraphicsPath();
            // The center gives the arrow tip's coordinate across the thumb.
            PointF center = new PointF(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
            float offset = 0f;
            switch (arrowDirection)
            {
                case ThumbArrowDirection.Left:
                case ThumbArrowDirection.Right:
                    // The sloped part of the arrow runs half the thumb's length less 4 pixels.
                    // Example: Left on rect (0,0,20,10) gives offset 6, tip (0,5), slopes to (6,0)
                    // and (6,10), and a square back from x = 6 to 20.
                    offset = rect.Width / 2f - 4f;
                    break;
                case ThumbArrowDirection.Up:
                case ThumbArrowDirection.Down:
                    offset = rect.Height / 2f - 4f;
                    break;
            }

            // The three lines for each direction are one slope, the far straight edge and the
            // other slope; the path's joins and CloseFigure supply the remaining sides.
            switch (arrowDirection)
            {
                case ThumbArrowDirection.Left:
                    path.AddLine(rect.X, center.Y, rect.X + offset, rect.Y);
                    path.AddLine(rect.Right, rect.Y, rect.Right, rect.Bottom);
                    path.AddLine(rect.X + offset, rect.Bottom, rect.X, center.Y);
                    break;
                case ThumbArrowDirection.Right:
                    path.AddLine(rect.Right, center.Y, rect.Right - offset, rect.Bottom);
                    path.AddLine(rect.X, rect.Bottom, rect.X, rect.Y);
                    path.AddLine(rect.Right - offset, rect.Y, rect.Right, center.Y);
                    break;
                case ThumbArrowDirection.Up:
                    path.AddLine(center.X, rect.Y, rect.X, rect.Y + offset);
                    path.AddLine(rect.X, rect.Bottom, rect.Right, rect.Bottom);
                    path.AddLine(rect.Right, rect.Y + offset, center.X, rect.Y);
                    break;
                case ThumbArrowDirection.Down:
                    path.AddLine(center.X, rect.Bottom, rect.X, rect.Bottom - offset);
                    path.AddLine(rect.X, rect.Y, rect.Right, rect.Y);
                    path.AddLine(rect.Right, rect.Bottom - offset, center.X, rect.Bottom);
                    break;
                // None keeps offset at 0 and draws the full rectangle.
                case ThumbArrowDirection.None:
                    path.AddRectangle(rect);
                    break;
            }
            path.CloseFigure();
            return path;
        }
    }
}
