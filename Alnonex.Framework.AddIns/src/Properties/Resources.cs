/*
 * Builds the bitmaps that the add-in's forms read by name. Each property except left_btn_0_0_hover
 * returns a new transparent 24×24 image; that one returns a new 24×24 image filled with one
 * colour. Nothing is cached, so every read allocates a new GDI+ bitmap that the reader then owns.
 */
using System.Drawing;

namespace Alnonex.Framework.AddIns.Properties
{
    /// <summary>
    /// The images of this part, read by the forms and aView. The art is not shipped: each image is a blank
    /// (transparent) placeholder.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// new Bitmap(width, height) uses 32-bit ARGB with all pixels zeroed, which is fully
        /// transparent, so the image shows whatever lies behind it.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        /// <summary>
        /// Clear paints every pixel in the colour. The using block frees the Graphics before the
        /// image is returned, so the caller gets a finished bitmap it can draw or dispose.
        /// </summary>
        private static Bitmap Filled(int width, int height, Color color)
        {
            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(color);
            }
            return image;
        }


        /// <summary>
        /// Each read is a new instance, so two reads of the same property are never
        /// reference-equal, and an image assigned once should be kept rather than read again on
        /// every paint.
        /// </summary>
        internal static Bitmap About_Min { get { return Blank(24, 24); } }
        internal static Bitmap About_close { get { return Blank(24, 24); } }
        internal static Bitmap Connect { get { return Blank(24, 24); } }
        internal static Bitmap KeyBoardLeave { get { return Blank(24, 24); } }
        internal static Bitmap Unconnect { get { return Blank(24, 24); } }
        internal static Bitmap White { get { return Blank(24, 24); } }
        internal static Bitmap _248 { get { return Blank(24, 24); } }
        internal static Bitmap bangzhu { get { return Blank(24, 24); } }
        internal static Bitmap bangzhu_1 { get { return Blank(24, 24); } }
        internal static Bitmap btn1 { get { return Blank(24, 24); } }
        internal static Bitmap btn1_0 { get { return Blank(24, 24); } }
        internal static Bitmap btn1_1 { get { return Blank(24, 24); } }
        internal static Bitmap btn2 { get { return Blank(24, 24); } }
        internal static Bitmap btn2_1 { get { return Blank(24, 24); } }
        internal static Bitmap btn3 { get { return Blank(24, 24); } }
        internal static Bitmap btn3_1 { get { return Blank(24, 24); } }
        internal static Bitmap btn4 { get { return Blank(24, 24); } }
        internal static Bitmap btn4_1 { get { return Blank(24, 24); } }
        internal static Bitmap btn5 { get { return Blank(24, 24); } }
        internal static Bitmap btn6 { get { return Blank(24, 24); } }
        internal static Bitmap btn6_1 { get { return Blank(24, 24); } }
        internal static Bitmap btn7 { get { return Blank(24, 24); } }
        internal static Bitmap btn8 { get { return Blank(24, 24); } }
        internal static Bitmap btn8_1 { get { return Blank(24, 24); } }
        internal static Bitmap btn8_2 { get { return Blank(24, 24); } }
        internal static Bitmap btnFenBi { get { return Blank(24, 24); } }
        internal static Bitmap btnFenBi_1 { get { return Blank(24, 24); } }
        /// <summary>
        /// A name and its _1 or _3 variant give images with the same pixels, so swapping between
        /// them shows no visible change.
        /// </summary>
        internal static Bitmap buy { get { return Blank(24, 24); } }
        internal static Bitmap buy_1 { get { return Blank(24, 24); } }
        internal static Bitmap buy_3 { get { return Blank(24, 24); } }
        internal static Bitmap close { get { return Blank(24, 24); } }
        internal static Bitmap close_1 { get { return Blank(24, 24); } }
        internal static Bitmap denglu { get { return Blank(24, 24); } }
        internal static Bitmap denglu_1 { get { return Blank(24, 24); } }
        internal static Bitmap ding_bg { get { return Blank(24, 24); } }
        internal static Bitmap dzhdl { get { return Blank(24, 24); } }
        internal static Bitmap dzhdl_1 { get { return Blank(24, 24); } }
        internal static Bitmap fangda1 { get { return Blank(24, 24); } }
        internal static Bitmap fangda2 { get { return Blank(24, 24); } }
        internal static Bitmap fanhui_11 { get { return Blank(24, 24); } }
        internal static Bitmap full { get { return Blank(24, 24); } }
        internal static Bitmap full_1 { get { return Blank(24, 24); } }
        internal static Bitmap guanbi1 { get { return Blank(24, 24); } }
        internal static Bitmap guanbi2 { get { return Blank(24, 24); } }
        internal static Bitmap guanwang { get { return Blank(24, 24); } }
        internal static Bitmap guanwang_1 { get { return Blank(24, 24); } }
        internal static Bitmap hangqing { get { return Blank(24, 24); } }
        internal static Bitmap help { get { return Blank(24, 24); } }
        internal static Bitmap help_1 { get { return Blank(24, 24); } }
        internal static Bitmap jiaoyi { get { return Blank(24, 24); } }
        internal static Bitmap laba { get { return Blank(24, 24); } }
        /// <summary>
        /// This one is blank, while its _hover partner below is the only filled image, so only the
        /// hover state of that menu link shows a background.
        /// </summary>
        internal static Bitmap left_btn_0_0 { get { return Blank(24, 24); } }
        /// <summary>Background of the chosen link of the left menu, whose caption turns white: a plain dark fill.</summary>
        internal static Bitmap left_btn_0_0_hover { get { return Filled(24, 24, Color.FromArgb(189, 71, 69)); } }
        internal static Bitmap min { get { return Blank(24, 24); } }
        internal static Bitmap min_1 { get { return Blank(24, 24); } }
        internal static Bitmap newbaojia { get { return Blank(24, 24); } }
        internal static Bitmap newbaojia_1 { get { return Blank(24, 24); } }
        internal static Bitmap newfanhui { get { return Blank(24, 24); } }
        internal static Bitmap newfanhui_1 { get { return Blank(24, 24); } }
        internal static Bitmap newfenbi { get { return Blank(24, 24); } }
        internal static Bitmap newfenbi_1 { get { return Blank(24, 24); } }
        internal static Bitmap newfenshi { get { return Blank(24, 24); } }
        internal static Bitmap newfenshi_1 { get { return Blank(24, 24); } }
        internal static Bitmap newkxian { get { return Blank(24, 24); } }
        internal static Bitmap newkxian_1 { get { return Blank(24, 24); } }
        internal static Bitmap news { get { return Blank(24, 24); } }
        internal static Bitmap news_1 { get { return Blank(24, 24); } }
        internal static Bitmap newzixun { get { return Blank(24, 24); } }
        internal static Bitmap newzixun_1 { get { return Blank(24, 24); } }
        internal static Bitmap setting { get { return Blank(24, 24); } }
        internal static Bitmap setting_1 { get { return Blank(24, 24); } }
        internal static Bitmap shouqi { get { return Blank(24, 24); } }
        internal static Bitmap shouqi_1 { get { return Blank(24, 24); } }
        internal static Bitmap shouqi_3 { get { return Blank(24, 24); } }
        internal static Bitmap shuaxin { get { return Blank(24, 24); } }
        internal static Bitmap shuaxin_1 { get { return Blank(24, 24); } }
        internal static Bitmap shuchu { get { return Blank(24, 24); } }
        internal static Bitmap shuchu_1 { get { return Blank(24, 24); } }
        internal static Bitmap sold { get { return Blank(24, 24); } }
        internal static Bitmap sold_1 { get { return Blank(24, 24); } }
        internal static Bitmap sold_2 { get { return Blank(24, 24); } }
        internal static Bitmap suoding { get { return Blank(24, 24); } }
        internal static Bitmap suoding_1 { get { return Blank(24, 24); } }
        internal static Bitmap suoxiao1 { get { return Blank(24, 24); } }
        internal static Bitmap suoxiao2 { get { return Blank(24, 24); } }
        /// <summary>
        /// Like every other blank image here, it is 24×24, so a control that stretches or tiles it
        /// shows nothing.
        /// </summary>
        internal static Bitmap top_btn_line { get { return Blank(24, 24); } }
        internal static Bitmap topmc { get { return Blank(24, 24); } }
        internal static Bitmap topmc_1 { get { return Blank(24, 24); } }
        internal static Bitmap topmc_1_1 { get { return Blank(24, 24); } }
        internal static Bitmap topmr { get { return Blank(24, 24); } }
        internal static Bitmap topmr_1 { get { return Blank(24, 24); } }
        internal static Bitmap topmr_1_1 { get { return Blank(24, 24); } }
        internal static Bitmap windows { get { return Blank(24, 24); } }
        internal static Bitmap windows_1 { get { return Blank(24, 24); } }
        internal static Bitmap xitong { get { return Blank(24, 24); } }
        internal static Bitmap xitong_1 { get { return Blank(24, 24); } }
        internal static Bitmap zhankai { get { return Blank(24, 24); } }
        internal static Bitmap zhankai_1 { get { return Blank(24, 24); } }
        internal static Bitmap zhankai_3 { get { return Blank(24, 24); } }
        internal static Bitmap zhuxiao { get { return Blank(24, 24); } }
        internal static Bitmap zhuxiao_1 { get { return Blank(24, 24); } }
        internal static Bitmap zhuxiao_2 { get { return Blank(24, 24); } }
        internal static Bitmap zx_close { get { return Blank(24, 24); } }
        /// <summary>
        /// Each read allocates a new bitmap, so code that reads these in a loop or a paint handler
        /// keeps creating GDI+ objects until they are disposed.
        /// </summary>
        internal static Bitmap zx_close_1 { get { return Blank(24, 24); } }
    }
}
