using System;

namespace Alnonex.Framework.EvviTor.PushPanel.Win32
{
    /// <summary>
    /// 用于表示一般处理时所需要的结果类型
    /// </summary>
    internal static class Result
    {
        /// <summary>
        /// 获取 <c>true</c> 的表示形式
        /// </summary>
        public static readonly IntPtr TRUE = new IntPtr(1);

        /// <summary>
        /// 获取 <c>false</c> 的表示形式
        /// </summary>
        public static readonly IntPtr FALSE = new IntPtr(0);
    }
}
