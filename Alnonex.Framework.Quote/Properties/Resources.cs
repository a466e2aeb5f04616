namespace Alnonex.Framework.Quote.Properties
{
    using System.Drawing;

    /// <summary>
    /// The images the quote screens draw. The original art is not shipped: each one is a blank
    /// (transparent) placeholder of the size the screens lay out for it.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }

        private static Icon BlankIcon()
        {
            return Icon.FromHandle(Blank(16, 16).GetHicon());
        }

        /// <summary>Quote board: page-left arrow of the block tabs.</summary>
        internal static Bitmap zuo1 { get { return Blank(16, 16); } }

        /// <summary>Quote board: page-right arrow of the block tabs.</summary>
        internal static Bitmap you1 { get { return Blank(16, 16); } }

        /// <summary>Quote board: arrows of the block tab menus.</summary>
        internal static Bitmap jiant { get { return Blank(12, 12); } }
        internal static Bitmap jiant_y { get { return Blank(12, 12); } }
        internal static Bitmap jiant_z { get { return Blank(12, 12); } }

        /// <summary>Quote name window: minimise button.</summary>
        internal static Bitmap min { get { return Blank(16, 16); } }

        /// <summary>Stock option list: item mark and selected item mark.</summary>
        internal static Bitmap rmb { get { return Blank(16, 16); } }
        internal static Bitmap rmb_mo { get { return Blank(16, 16); } }

        /// <summary>Time-line chart: deal marks (red buy, green sell) and order marks.</summary>
        internal static Icon D_R { get { return BlankIcon(); } }
        internal static Icon D_G { get { return BlankIcon(); } }
        internal static Icon E_R { get { return BlankIcon(); } }
        internal static Icon E_G { get { return BlankIcon(); } }

        /// <summary>Quote column window: button faces, close and minimise marks, background.</summary>
        internal static Bitmap 按钮11 { get { return Blank(79, 24); } }
        internal static Bitmap 按钮12 { get { return Blank(76, 24); } }
        internal static Bitmap 按钮13 { get { return Blank(76, 24); } }
        internal static Bitmap 按钮14 { get { return Blank(76, 24); } }
        internal static Bitmap 按钮15 { get { return Blank(76, 24); } }
        internal static Bitmap 按钮16 { get { return Blank(76, 24); } }
        internal static Bitmap 关闭11 { get { return Blank(16, 15); } }
        internal static Bitmap 背景1 { get { return Blank(589, 420); } }
    }
}
