using System.Drawing;

namespace Alnonex.Framework.Client.Properties
{
    /// <summary>
    /// The client's resources, written by hand: the images are blank placeholders made in code
    /// (transparent bitmaps of the size the forms show them at), the strings are the prompts the
    /// settings dialog shows.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
            }
            return bitmap;
        }

        // Login window: button backgrounds (mouse out / over), account list delete mark,
        // soft keyboard mark, close mark, busy mark.
        internal static Bitmap leave { get { return Blank(80, 30); } }
        internal static Bitmap enter { get { return Blank(80, 30); } }
        internal static Bitmap close { get { return Blank(14, 15); } }
        internal static Bitmap KeyBoardLeave { get { return Blank(22, 16); } }
        internal static Bitmap guanbi { get { return Blank(20, 20); } }
        internal static Bitmap loading { get { return Blank(16, 16); } }
        // Register window logo; title bar minimise mark of the status and settings windows.
        internal static Bitmap logo { get { return Blank(32, 32); } }
        internal static Bitmap min { get { return Blank(20, 20); } }

        internal static string Prompt { get { return "提示"; } }
        internal static string Error { get { return "错误"; } }
        internal static string Warning { get { return "警告"; } }
        internal static string DownconfigFail { get { return "下载版本配置文件失败"; } }
        internal static string mbTextSeverError { get { return "服务器地址或端口不正确！"; } }
        internal static string mbTextProxySeverError { get { return "代理服务器地址或端口不正确！"; } }
        internal static string t2CfgFormTestConnectError { get { return "连接测试失败！"; } }
        internal static string t2CfgFormTestConnectSuccess { get { return "连接测试成功！"; } }
        internal static string t2TargetFileIsExitst { get { return "目标文件已存在，是否覆盖？"; } }
        internal static string t2DeleteLicenseFile { get { return "确定要删除许可证文件{0}吗？"; } }
        internal static string h5PleaseSelectOneItem { get { return "请先选择一项！"; } }
        internal static string h5DeleteServerPrompt { get { return "确定要删除行情服务器{0}吗？"; } }
    }
}
