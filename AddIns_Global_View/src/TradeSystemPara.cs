using System.Collections.Generic;

namespace AddIns_Global_View
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class tradeSystemPara
    {
        /// <summary>
        /// 委托后自动解锁时间
        /// </summary>
        public static int unLockTime = 30;
        /// <summary>
        /// 自动锁定时间
        /// </summary>
        public static int lockTime = 10;
        /// <summary>
        /// 自动刷新时间
        /// </summary>
        public static int freshTime = 8;
        /// <summary>
        /// 公告拖动时间
        /// </summary>
        public static int paoMaDengTime = 20;
        /// <summary>
        /// 是否退出提示
        /// </summary>
        public static bool isExitTip = true;
        /// <summary>
        /// 是否最小化隐藏
        /// </summary>
        public static bool isMinHide = false;
        /// <summary>
        ///  是否行情拉动交易
        /// </summary>
        public static bool isQuoteTrade = false;
        /// <summary>
        /// 是否清空输入信息
        /// </summary>
        public static bool isClearInfo = true;
        /// <summary>
        /// 是否撤单提示
        /// </summary>
        public static bool isCancleTip = true;
        /// <summary>
        /// 是否委托提示
        /// </summary>
        public static bool isOperationTip = true;
        /// <summary>
        ///是否滚动请求
        /// </summary>
        public static bool isAddSelfCheck = true;
        /// <summary>
        /// 双击挂牌
        /// </summary>
        public static bool isDoubleClickHold = true;
        /// <summary>
        /// 是否右向键盘输入
        /// </summary>
        public static bool isUseKeyBoard = true;

        /// <summary>
        /// 左按钮
        /// </summary>
        public static List<string> buttonList;
        /// <summary>
        ///右按钮
        /// </summary>
        public static List<string> buttonSelectList;
        /// <summary>
        /// 行情列表的量是否带单位(万、亿)
        /// </summary>
        public static bool isShowUnit = true;


        


    }
}
