using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 日期格式的类型
    /// </summary>
    public enum DateTimeFormatType
    {
        /// <summary>
        /// 年月日
        /// </summary>
        Date = 0,
        /// <summary>
        /// 时分秒
        /// </summary>
        Time = 1
    }
}
