/*
 * Clips a control to a rounded outline of the given bounds and replaces any region it already had,
 * disposing the old one; the short overload uses radius 8 on all corners.
 */
using System.Drawing;
using Alnonex.Framework.EvviTor.PushPanel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor.SplitContainer
{
    public static class RegionHelper
    {
        public static void CreateRegion(Control control, Rectangle bounds, int radius, RoundStyle roundStyle)
        {
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(bounds, radius, roundStyle, true))
            {
                Region region = new Region(path);
                // Widening the path by the one-pixel white pen and taking the union keeps the
                // outline's own edge pixels inside the clip.
                path.Widen(Pens.White);
                region.Union(path);
                if (control.Region != null)
                    control.Region.Dispose();
                control.Region = region;
            }
        }

        public static void CreateRegion(Control control, Rectangle bounds)
        {
            CreateRegion(control, bounds, 8, RoundStyle.All);
        }
    }
}
