/*
 * Paints a gradient background for a rectangle, either rounded or plain, with an optional
 * highlight band, a glass overlay and a two-line border. The two shorter overloads fill in
 * defaults and forward to the full overload, which does all the drawing. The full overload builds
 * a four-stop gradient whose colors come from GetColor, which shifts each channel of the base
 * color and clamps it to 0..255. Rounded styles draw through GraphicsPathHelper.CreatePath paths,
 * RoundStyle.None uses plain rectangles, and both branches run the same steps in the same order:
 * fill, highlight, glass, then outer and inner border.
 */
using System;
using Alnonex.Framework.EvviTor.PushPanel;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    internal class ComboBoxRenderHelper
    {
        internal static void RenderBackgroundInternal(System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Color baseColor, System.Drawing.Color borderColor, System.Drawing.Color innerBorderColor, RoundStyle style, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            // Uses a corner radius of 8 when the caller gives none.
            RenderBackgroundInternal(g, rect, baseColor, borderColor, innerBorderColor, style, 8, drawBorder, drawGlass, mode);
        }
        internal static void RenderBackgroundInternal(System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Color baseColor, System.Drawing.Color borderColor, System.Drawing.Color innerBorderColor, RoundStyle style, int roundWidth, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            // Uses a base position of 0.45, which puts the gradient step at 45% of the rectangle
            // along the gradient direction.
            RenderBackgroundInternal(g, rect, baseColor, borderColor, innerBorderColor, style, roundWidth, 0.45f, drawBorder, drawGlass, mode);
        }

        /// <summary>
        /// basePosition sets the stops 0, basePosition, basePosition + 0.05 and 1, and ColorBlend
        /// positions must rise from 0 to 1, so it has to stay between 0 and 0.95.
        /// </summary>
        internal static void RenderBackgroundInternal(System.Drawing.Graphics g, System.Drawing.Rectangle rect, System.Drawing.Color baseColor, System.Drawing.Color borderColor, System.Drawing.Color innerBorderColor, RoundStyle style, int roundWidth, float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            // A one-pixel pen drawn on a rectangle covers its right and bottom edge lines, so
            // shrinking first keeps the border inside the area given; a 100x20 rect becomes 100x20
            // on screen instead of 101x21.
            if (drawBorder)
            {
                rect.Width--;
                rect.Height--;
            }
            // The two transparent colors are placeholders; setting InterpolationColors below
            // replaces them with the four-stop blend.
            using (LinearGradientBrush gPath = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode))
            {
                // Outer stops lighten the base by adding 35, 24 and 9 to R, G and B, so base
                // (255,100,150,200) gives (255,135,174,209); the second stop is lighter by less
                // and the third is the base itself, making a sharp change at basePosition.
                Color[] cs = new Color[]
                {
                    GetColor(baseColor, 0, 35, 24, 9),
                    GetColor(baseColor, 0, 13, 8, 3),
                    baseColor,
                    GetColor(baseColor, 0, 35, 24, 9)
                };
                ColorBlend blend = new ColorBlend();
                blend.Positions = new float[] { 0f, basePosition, basePosition + 0.05f, 1f };
                blend.Colors = cs;
                gPath.InterpolationColors = blend;

                if (style != RoundStyle.None)
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(gPath, path);
                    }
                    // The white highlight is drawn only when the base is fairly opaque (alpha
                    // above 80), and covers the leading basePosition share with top-rounded
                    // corners.
                    if (baseColor.A > 80)
                    {
                        Rectangle r = rect;
                        if (mode == LinearGradientMode.Vertical)
                        {
                            // The cast truncates, e.g. height 19 times 0.45 is 8.55, giving an
                            // 8-pixel band.
                            r.Height = (int)(r.Height * basePosition);
                        }
                        else
                        {
                            r.Width = (int)(rect.Width * basePosition);
                        }
                        using (GraphicsPath path = GraphicsPathHelper.CreatePath(r, roundWidth, RoundStyle.Top, false))
                        using (SolidBrush sBrush = new SolidBrush(Color.FromArgb(128, 255, 255, 255)))
                        {
                            g.FillPath(sBrush, path);
                        }
                    }
                    if (drawGlass)
                    {
                        // The glass area starts at basePosition and is twice as long as the
                        // remaining part, e.g. Y 0 and height 19 give Y 8.55 and height 20.9,
                        // running past the far edge.
                        RectangleF rectGlass = rect;
                        if (mode == LinearGradientMode.Vertical)
                        {
                            rectGlass.Y = rect.Y + (rect.Height * basePosition);
                            rectGlass.Height = (rect.Height - rect.Height * basePosition) * 2;
                        }
                        else
                        {
                            rectGlass.X = rect.X + (rect.Width * basePosition);
                            rectGlass.Width = (rect.Width - rect.Width * basePosition) * 2;
                        }
                        ControlPaintEx.DrawGlass(g, rectGlass, 170, 0);
                    }
                    // The outer border is drawn on the path used for the fill, so it lines up with
                    // the filled shape.
                    if (drawBorder)
                    {
                        using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        using (Pen outsideBorderPen = new Pen(borderColor))
                        {
                            g.DrawPath(outsideBorderPen, path);
                        }
                        //运用Rectangle的Inflate,使矩形框缩小一个像素
                        rect.Inflate(-1, -1);
                        // After the Inflate above the inner path sits one pixel inside the outer
                        // one on each side, e.g. 99x19 at (0,0) becomes 97x17 at (1,1).
                        using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        using (Pen innerBorderPen = new Pen(innerBorderColor))
                        {
                            g.DrawPath(innerBorderPen, path);
                        }
                    }
                }
                else
                {
                    // Square-cornered branch: the same steps as above, using rectangles instead of
                    // paths.
                    g.FillRectangle(gPath, rect);
                    if (baseColor.A > 80)
                    {
                        Rectangle r = rect;
                        if (mode == LinearGradientMode.Vertical)
                        {
                            r.Height = (int)(r.Height * basePosition);
                        }
                        else
                        {
                            r.Width = (int)(rect.Width * basePosition);
                        }
                        using (SolidBrush sBrush = new SolidBrush(Color.FromArgb(128, 255, 255, 255)))
                        {
                            g.FillRectangle(sBrush, r);
                        }
                    }
                    if (drawGlass)
                    {
                        RectangleF rectGlass = rect;
                        if (mode == LinearGradientMode.Vertical)
                        {
                            rectGlass.Y = rect.Y + (rect.Height * basePosition);
                            rectGlass.Height = (rect.Height - rect.Height * basePosition) * 2;
                        }
                        else
                        {
                            rectGlass.X = rect.X + (rect.Width * basePosition);
                            rectGlass.Width = (rect.Width - rect.Width * basePosition) * 2;
                        }
                        ControlPaintEx.DrawGlass(g, rectGlass, 200, 0);
                    }
                    if (drawBorder)
                    {
                        using (Pen outsideBorderPen = new Pen(borderColor))
                        {
                            g.DrawRectangle(outsideBorderPen, rect);
                        }
                        //运用Rectangle的Inflate,使矩形框缩小一个像素
                        rect.Inflate(-1, -1);
                        using (Pen innerBorderPen = new Pen(innerBorderColor))
                        {
                            g.DrawRectangle(innerBorderPen, rect);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a per-channel offset to colorBase and clamps each sum to 0..255; with R 240 and
        /// offset 35 the sum 275 becomes 255, and a negative offset taking a channel below zero
        /// gives 0.
        /// </summary>
        internal static Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            int da = colorBase.A;
            int dr = colorBase.R;
            int dg = colorBase.G;
            int db = colorBase.B;
            // The upper bound is checked first, and Math.Max then covers sums that fall below
            // zero.
            if (a + da > 255)
                a = 255;
            else
                a = Math.Max(0, a + da);
            if (r + dr > 255)
                r = 255;
            else
                r = Math.Max(0, r + dr);
            if (g + dg > 255)
                g = 255;
            else
                g = Math.Max(0, g + dg);
            if (b + db > 255)
                b = 255;
            else
                b = Math.Max(0, b + db);
            return Color.FromArgb(a, r, g, b);
        }
    }
}
