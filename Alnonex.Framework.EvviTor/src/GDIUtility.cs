using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Drawing helpers of the controls: the focus rectangle of read-only boxes and the red wave line
    /// under a box that failed validation.
    /// </summary>
    internal static class GDIUtility
    {
        internal static void DrawFocusCues(IntPtr hWnd, Rectangle rect)
        {
            using (Graphics g = Graphics.FromHwnd(hWnd))
            {
                ControlPaint.DrawFocusRectangle(g, rect);
            }
        }

        /// <summary>
        /// Draws a zigzag from (x, y) over width pixels: it swings waveHeight / 2 above and below y and
        /// turns every waveStep pixels.
        /// </summary>
        internal static void DrawWaveLine(Graphics g, int x, int y, int width, Color color, float penWidth, int waveHeight, int waveStep)
        {
            if (width <= 0 || waveStep <= 0)
                return;

            int half = waveHeight / 2;
            List<Point> points = new List<Point>();
            bool up = true;
            for (int px = x; px <= x + width; px += waveStep)
            {
                points.Add(new Point(px, up ? y - half : y + half));
                up = !up;
            }
            if (points.Count < 2)
                return;

            using (Pen pen = new Pen(color, penWidth))
            {
                g.DrawLines(pen, points.ToArray());
            }
        }
    }
}
