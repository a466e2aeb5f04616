/*
 * Gives the library's resources as static members: a lazily created ResourceManager for lookups by
 * name, a settable Culture, bitmap properties and fixed Chinese message strings. Every bitmap
 * property builds a new 16x16 bitmap on each read. Several strings carry composite-format
 * placeholders such as {0} and {1}.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Alnonex.Framework.EvviTor.Properties
{
    /// <summary>
    /// The library's resources, written by hand: the strings its controls show and blank placeholder images.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        /// <summary>
        /// Looks up images by name (e.g. "Button_" + command type); no image is embedded, so GetObject returns null
        /// and the callers fall back to Button_ErrorImage.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first use and then reused; it looks up names under the
                // given base name in this assembly.
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("Alnonex.Framework.EvviTor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static Bitmap Blank(int width, int height)
        {
            // Each call allocates a new Bitmap, so every property read returns a distinct object
            // that the caller owns and disposes.
            return new Bitmap(width, height);
        }

        internal static Bitmap Button_ErrorImage { get { return Blank(16, 16); } }
        internal static Bitmap ClearTextEnter { get { return Blank(16, 16); } }
        internal static Bitmap ClearTextLeave { get { return Blank(16, 16); } }
        internal static Bitmap LockEnter { get { return Blank(16, 16); } }
        internal static Bitmap LockLeave { get { return Blank(16, 16); } }
        internal static Bitmap UnLockEnter { get { return Blank(16, 16); } }
        internal static Bitmap UnLockLeave { get { return Blank(16, 16); } }
        internal static Bitmap email { get { return Blank(16, 16); } }
        internal static Bitmap icon_arrowdown { get { return Blank(16, 16); } }
        internal static Bitmap icon_arrowup { get { return Blank(16, 16); } }

        internal static string DateIntergerValueBetweenFormat { get { return "日期值必须在{0}和{1}之间"; } }
        internal static string TimeIntergerValueBetweenFormat { get { return "时间值必须在{0}和{1}之间"; } }
        internal static string ModifyTimeIntergerValueMaxDateErrorFormat { get { return "最大日期为{0}时不能修改时间值"; } }
        internal static string IDS_ArgumentException { get { return "参数{0}不能为空"; } }
        /// <summary>
        /// Takes three arguments: string.Format(LenInMinAndMax, "Name", 2, 10) reads
        /// "Name的长度必须在2和10之间".
        /// </summary>
        internal static string LenInMinAndMax { get { return "{0}的长度必须在{1}和{2}之间"; } }
        internal static string LenShouldInSpec { get { return "{0}的长度必须为{1}"; } }
        internal static string NotNull { get { return "不能为空"; } }
        internal static string NoPic { get { return "没有图片"; } }
        internal static string NumberError { get { return "请输入正确的数字"; } }
        /// <summary>
        /// One argument, the record count: string.Format(Record, 25) gives "共25条记录".
        /// </summary>
        internal static string Record { get { return "共{0}条记录"; } }
        internal static string ShowConfirm { get { return "确认"; } }
        internal static string ShowError { get { return "错误"; } }
        internal static string ShowTips { get { return "提示"; } }
        internal static string ShowWarning { get { return "警告"; } }
    }
}
