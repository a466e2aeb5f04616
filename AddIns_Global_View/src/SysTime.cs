/*
 * Two process-wide static values: StartTime, set to the clock when the class is first used, and
 * the site speed-test switch.
 */
using System;

namespace AddIns_Global_View
{
    /// <summary>
    /// 登录成功的时间(系统状态里显示)
    /// </summary>
    public class SysTime
    {
        public static DateTime StartTime = DateTime.Now;
    }

    /// <summary>
    /// 行情站点设置：是否自动测速选择站点
    /// </summary>
    public class QuoteinfoXml
    {
        public static bool isVelocimetry = false;
    }
}
