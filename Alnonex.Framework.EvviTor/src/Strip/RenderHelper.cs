/*
 * Paints gradient backgrounds for strip items into a rectangle, either with rounded corners
 * through GraphicsPathHelper or as a plain rectangle. The two shorter overloads only fill in
 * defaults, a corner width of 8 and a gradient split of 0.45, and forward to the full overload.
 * The full overload layers, in order, a four-stop gradient fill, an optional white highlight on
 * the leading part, an optional glass effect and an optional two-pixel border. GetColor derives
 * the lighter gradient stops by adding clamped offsets to the base color.
 */
using System;
using Alnonex.Framework.EvviTor.PushPanel;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Alnonex.Framework.EvviTor.Strip
{
    internal class RenderHelper
    {
        /// <summary>
        /// Uses a corner width of 8 and forwards to the next overload.
        /// </summary>
        internal static void RenderBackgroundInternal(Graphics g,
            Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {

            RenderBackgroundInternal(g, rect, baseColor, borderColor, innerBorderColor, style, 8, drawBorder, drawGlass, mode);
        }

        /// <summary>
        /// Uses a gradient split of 0.45 and forwards to the full overload.
        /// </summary>
        internal static void RenderBackgroundInternal(Graphics g,
            Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int roundWidth, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            RenderBackgroundInternal(g, rect, baseColor, borderColor, innerBorderColor, style, roundWidth, 0.45f, drawBorder, drawGlass, mode);
        }

        /// <summary>
        /// basePosition is the fraction of the rectangle where the gradient reaches the base color
        /// and the highlight ends. It must stay between 0 and 0.95 so the blend positions 0,
        /// basePosition, basePosition + 0.05 and 1 stay ascending. rect is a copy, so shrinking and
        /// inflating it here does not affect the caller.
        /// </summary>
        internal static void RenderBackgroundInternal(Graphics g,
            Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int roundWidth, float basePosition,
            bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            // A pen outline covers one pixel past the right and bottom edges, so the rectangle is
            // shrunk first to keep the border inside the requested bounds.
            if (drawBorder)
            {
                rect.Width -= 1;
                rect.Height -= 1;
            }


            // The two transparent colors are placeholders; the InterpolationColors assigned below
            // replace them.
            using (LinearGradientBrush bgBrush = new LinearGradientBrush(
                rect,
                Color.Transparent, Color.Transparent,
                mode))
            {
                // Stops run lighter, slightly lighter, base color, then lighter again. For a base
                // of (255, 100, 150, 200) the first stop is (255, 135, 174, 209).
                Color[] blendColors = new Color[]{ 
                    GetColor(baseColor, 0, 35, 24, 9),
                    GetColor(baseColor, 0, 13, 8, 3),
                    baseColor,
                    GetColor(baseColor, 0, 35, 24, 9)};
                ColorBlend blend = new ColorBlend();
                blend.Positions = new float[] { 0f, basePosition, basePosition + 0.05f, 1f };
                blend.Colors = blendColors;
                bgBrush.InterpolationColors = blend;

                // Rounded styles use paths for every layer; RoundStyle.None takes the rectangle
                // branch below, which draws the same layers.
                if (style != RoundStyle.None)
                {
                    using (GraphicsPath pth = GraphicsPathHelper.CreatePath(rect, roundWidth, style,
                    false))
                    {
                        g.FillPath(bgBrush, pth);
                    }

                    // Only fairly opaque base colors get the white overlay, which covers the first
                    // basePosition fraction of the height in vertical mode, or of the width
                    // otherwise. For a height of 30 and a split of 0.45, the overlay is 13 pixels
                    // high after truncation.
                    if (baseColor.A > 80)
                    {
                        Rectangle topRect = rect;
                        if (mode == LinearGradientMode.Vertical)
                        {
                            topRect.Height = (int)(topRect.Height * basePosition);
                        }
                        else
                        {
                            topRect.Width = (int)(rect.Width * basePosition);
                        }

                        // The overlay always uses rounded top corners, whatever style was passed.
                        using (GraphicsPath topPath = GraphicsPathHelper.CreatePath(topRect, roundWidth, RoundStyle.Top,
                            false))
                        {
                            using (SolidBrush br = new SolidBrush(Color.FromArgb(128, 255, 255, 255)))
                            {
                                g.FillPath(br, topPath);
                            }
                        }
                    }

                    if (drawGlass)
                    {
                        // The glass area starts at the split and is twice as long as the part that
                        // remains, so it reaches past the rectangle. A height of 30 and a split of
                        // 0.45 give Y + 13.5 and a height of 33.
                        RectangleF glassRect = rect;
                        if (mode == LinearGradientMode.Vertical)
                        {
                            glassRect.Y = rect.Y + rect.Height * basePosition;
                            glassRect.Height = (rect.Height - rect.Height * basePosition) * 2;
                        }
                        else
                        {
                            glassRect.X = rect.X + rect.Width * basePosition;
                            glassRect.Width = (rect.Width - rect.Width * basePosition) * 2;
                        }
                        ControlPaintEx.DrawGlass(g, glassRect,170,0);
                    }


                    // The outer border is drawn on rect and the inner one on rect shrunk by one
                    // pixel on each side, giving a two-pixel border.
                    if (drawBorder)
                    {
                        using (GraphicsPath pth = GraphicsPathHelper.CreatePath(rect, roundWidth, style,
                            false))
                        {
                            using (Pen outer = new Pen(borderColor))
                            {
                                g.DrawPath(outer, pth);
                            }
                        }

                        rect.Inflate(-1, -1);

                        using (GraphicsPath pth = GraphicsPathHelper.CreatePath(rect, roundWidth, style,
                            false))
                        {
                            using (Pen inner = new Pen(innerBorderColor))
                            {
                                g.DrawPath(inner, pth);
                            }
                        }
                    }
                }
                else
                {


                    // Draws the same layers as the rounded branch, with rectangles instead of
                    // paths.
                    g.FillRectangle(bgBrush, rect);

                    if (baseColor.A > 80)
                    {
                        Rectangle topRect = rect;
                        if (mode == LinearGradientMode.Vertical)
                        {
                            topRect.Height = (int)(topRect.Height * basePosition);
                        }
                        else
                        {
                            topRect.Width = (int)(rect.Width * basePosition);
                        }

                        using (SolidBrush br = new SolidBrush(Color.FromArgb(128, 255, 255, 255)))
                        {
                            g.FillRectangle(br, topRect);
                        }
                    }

                    if (drawGlass)
                    {

                        RectangleF glassRect = rect;
                        if (mode == LinearGradientMode.Vertical)
                        {
                            glassRect.Y = rect.Y + rect.Height * basePosition;
                            glassRect.Height = (rect.Height - rect.Height * basePosition) * 2;
                        }
                        else
                        {
                            glassRect.X = rect.X + rect.Width * basePosition;
                            glassRect.Width = (rect.Width - rect.Width * basePosition) * 2;
                        }
                        ControlPaintEx.DrawGlass(g, glassRect ,200,0);
                    }


                    if (drawBorder)
                    {
                        using (Pen outer = new Pen(borderColor))
                        {
                            g.DrawRectangle(outer, rect);
                        }

                        rect.Inflate(-1, -1);

                        using (Pen inner = new Pen(innerBorderColor))
                        {
                            g.DrawRectangle(inner, rect);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Adds each offset to the matching channel of colorBase and clamps the sum to the range 0
        /// to 255, so negative offsets darken. Example: B 250 + 9 = 259 becomes 255, and R 100 + 35
        /// becomes 135.
        /// </summary>
        internal static Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            int cBaseA = colorBase.A;
            int cBaseR = colorBase.R;
            int cBaseG = colorBase.G;
            int cBaseB = colorBase.B;

            if (a + cBaseA > 255)
            {
                a = 255;
            }
            else
            {
                a = Math.Max(0, a + cBaseA);
            }

            if (r + cBaseR > 255)
            {
                r = 255;
            }
            else
            {
                r = Math.Max(0, r + cBaseR);
            }

            if (g + cBaseG > 255)
            {
                g = 255;
            }
            else
            {
                g = Math.Max(0, g + cBaseG);
            }

            if (b + cBaseB > 255)
            {
                b = 255;
            }
            else
            {
                b = Math.Max(0, b + cBaseB);
            }

            return Color.FromArgb(a, r, g, b);
        }
    }
}
