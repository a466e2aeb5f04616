/*
 * Static dispatch between background quote requests and the screens that show them. GlobalData's
 * Asyn* methods fetch data on a thread-pool thread and then call one of the *Answer methods here,
 * which raises the matching static event. Each *Answer method skips a null list and raises nothing
 * when no handler is attached. When these methods are called from those workers, handlers run on
 * the worker thread, not on a form's UI thread. The file also holds two small data carriers: a
 * block with its member codes, and one exported minute of intraday data.
 */
using System;
using System.Collections.Generic;
using Alnonex.Framework.Communication;
using Alnonex.H5.SDK;

namespace AddIns_Global_View
{
    /// <summary>
    /// 异步行情应答分发：GlobalData的Asyn*请求在后台线程取得应答后，由此通知订阅的界面
    /// (K线、分时、个股信息、逐笔、行情列表、排序)。
    /// </summary>
    public class AnswerProcess
    {
        public static event Action<List<Kline>> AnswerKineList;        //K线初始化 "initKLine"
        public static event Action<List<Kline>> AnswerKineListChange;  //切换周期 "changeKLine"
        public static event Action<List<Kline>> AnswerKineListVolum;   //日线成交量 "volumKLine"
        public static event Action<List<TrendUnitEx>> AnswerTimeList;   //分时
        public static event Action<List<QuoteData>> AnswerQuotePreClose; //分时的昨收快照
        public static event Action<List<QuoteData>> AnswerStockInfoList; //个股信息快照
        public static event Action<List<TickDirection>, string> AnswerDirctionList; //逐笔
        public static event Action<List<QuoteData>> AnswerQuoteList;    //行情列表当前屏
        public static event Action<List<QuoteData>> AnswerSortList;     //排序结果

        /// <summary>
        /// 按请求时带的标识分发K线应答
        /// </summary>
        public static void KLineAnswer(string key, List<Kline> list)
        {
            // A null list means the fetch gave nothing, and no event fires in that case.
            if (list == null)
                return;
            // The event is copied into a local before the null check, so a handler removed by
            // another thread between the check and the call cannot cause a null invocation. A key
            // other than the three literals leaves handler null, and nothing fires.
            Action<List<Kline>> handler = null;
            if (key == "initKLine")
                handler = AnswerKineList;
            else if (key == "changeKLine")
                handler = AnswerKineListChange;
            else if (key == "volumKLine")
                handler = AnswerKineListVolum;
            if (handler != null)
                handler(list);
        }

        public static void TimeAnswer(List<TrendUnitEx> list, List<QuoteData> preClose)
        {
            // The trend list and its pre-close snapshot are raised independently: a missing
            // snapshot still lets the trend event fire, and the reverse also holds.
            if (list != null && AnswerTimeList != null)
                AnswerTimeList(list);
            if (preClose != null && AnswerQuotePreClose != null)
                AnswerQuotePreClose(preClose);
        }

        public static void StockInfoAnswer(List<QuoteData> list)
        {
            if (list != null && AnswerStockInfoList != null)
                AnswerStockInfoList(list);
        }

        public static void DirctionAnswer(List<TickDirection> list, string code)
        {
            // The stock code travels with the ticks so a handler can tell which stock the list
            // belongs to.
            if (list != null && AnswerDirctionList != null)
                AnswerDirctionList(list, code);
        }

        public static void QuoteListAnswer(List<QuoteData> list)
        {
            if (list != null && AnswerQuoteList != null)
                AnswerQuoteList(list);
        }

        public static void SortListAnswer(List<QuoteData> list)
        {
            if (list != null && AnswerSortList != null)
                AnswerSortList(list);
        }
    }

    /// <summary>
    /// 板块：显示名、板块代码标识和成员代码(代码→市场)
    /// </summary>
    public class blockQuote
    {
        public string showText = "";
        public string flag = "";
        public Dictionary<string, string> codeDic = new Dictionary<string, string>();
    }

    /// <summary>
    /// 导出的一分钟分时数据
    /// </summary>
    public class outPortTrendUnit
    {
        public string time { get; set; }
        public decimal lastPrice { get; set; }
        public decimal averagePrice { get; set; }
        public decimal chg { get; set; }
        public decimal chgPct { get; set; }
        public ulong volume { get; set; }
    }
}
