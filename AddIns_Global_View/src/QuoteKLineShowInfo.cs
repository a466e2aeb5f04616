using System.Net.Sockets;
using Microsoft.Win32;
using Alnonex.Framework.Communication;
using System.Windows.Forms;

namespace AddIns_Global_View
{
    /// <summary>
    /// K线显示信息
    /// </summary>
    public class QuoteKLineShowInfo
    {
        // 日期
        public string timeDate { get; set; }
        
        /// <summary>
        /// 开
        /// </summary>
        public decimal timeOpen { get; set; }
        /// <summary>
        /// 高
        /// </summary>
        public decimal timeHigh { get; set; }
        /// <summary>
        /// 低
        /// </summary>
        public decimal timeLow { get; set; }
        /// <summary>
        /// 收
        /// </summary>
        public decimal timeClose { get; set; }
        /// <summary>
        /// 量
        /// </summary>
        public string timeVol { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string timeTurnover { get; set; }
        /// <summary>
        /// 涨幅
        /// </summary>
        public string timeChgPct { get; set; }
        /// <summary>
        /// 换手率
        /// </summary>
        public string timeTurnoverRatio { get; set; }
        /// <summary>
        /// 振幅
        /// </summary>
        public string timeAmplitude { get; set; }
    }
}
