/*
 * Builds an upper-case abbreviation from a string. ASCII letters and digits are kept and
 * upper-cased, and other ASCII characters are dropped. Each other character is encoded to GB2312
 * and, when it yields two bytes, mapped to a letter through the boundary table; codes outside the
 * table are dropped.
 */
using System.Text;

namespace AddIns_Global_View
{
    /// <summary>
    /// 汉字拼音首字母(股票简称的字母缩写，键盘精灵用)：按GB2312一级汉字的区位码区间取首字母，
    /// 字母和数字原样保留，其他字符略去。
    /// </summary>
    public class PinYinUtility
    {
        private static readonly int[] areaStart = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896,
            50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        private static readonly string areaLetter = "ABCDEFGHJKLMNOPQRSTWXYZ";

        public static string GetFirstPY(string text, bool isLower)
        {
            StringBuilder sb = new StringBuilder();
            Encoding gb = Encoding.GetEncoding("GB2312");
            foreach (char c in text ?? "")
            {
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c))
                        sb.Append(char.ToUpper(c));
                    continue;
                }
                byte[] b = gb.GetBytes(c.ToString());
                if (b.Length < 2)
                    continue;
                // The two bytes form one big-endian number. The loop looks for the i with
                // areaStart[i] <= code < areaStart[i+1], and areaStart has one more entry than
                // areaLetter, so i+1 stays in range. A code below the first boundary, or at or
                // above the last, matches nothing.
                int code = b[0] * 256 + b[1];
                for (int i = 0; i < areaLetter.Length; i++)
                {
                    if (code >= areaStart[i] && code < areaStart[i + 1])
                    {
                        sb.Append(areaLetter[i]);
                        break;
                    }
                }
            }
            // isLower only lowercases the finished result.
            return isLower ? sb.ToString().ToLower() : sb.ToString();
        }
    }
}
