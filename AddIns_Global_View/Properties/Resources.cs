// Hand-written stand-in for the designer-generated resource class of AddIns_Global_View:
// only the members that the code reads; the images are blank placeholders.
using System.Drawing;

namespace AddIns_Global_View.Properties
{
    internal static class Resources
    {
        /// <summary>Logged when an H5 answer carries a nonzero head error number.</summary>
        internal static string RedataError
        {
            get { return "返回数据错误！"; }
        }

        /// <summary>Minimize glyph of UpdateForm's title bar.</summary>
        internal static Bitmap min
        {
            get { return new Bitmap(16, 16); }
        }

        /// <summary>Close glyph of UpdateForm's title bar.</summary>
        internal static Bitmap close
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
