/*
 * Loads the quote board's rows for a code type, subscribes their codes for pushed prices, and
 * fills rows in place when quote answers arrive. LoadQuoteData attaches the event handlers once,
 * then builds the rows, calls InitCommunication, draws and subscribes; Init_Success repeats that
 * same sequence once the connection is initialized. When the code list arrives, CodeList_Success
 * subscribes the codes of the rows from downMoveCount to one past the visible window. Ref_CodeList
 * turns the answered QuoteData list into display rows for that same window, swaps them into
 * rowCollection by code and redraws once. Single pushed quotes pass through Asyn_SendSuccess to
 * PushQuoteToPanel only for visible codes, while the refresh, sort and code type methods reset
 * scroll and selection state to different degrees before they rebuild and redraw.
 */
using AddIns_Global_View;
using Alnonex.Framework.Quote.ChartElement;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 行情面板
    /// </summary>
    public partial class QuotePanel : ContainerControl
    {

        /// <summary>
        /// Maps the empty string, "0" and "0.00" to a dash, so missing or zero values show as "—".
        /// Any other text, such as "0.000" or "12.50", is returned unchanged.
        /// </summary>
        private string changeZero(string price)
        {
            // Only exact text is compared here, so a value like "-0.00" or "0.0" is not seen as
            // zero.
            if (!(price.Equals("")) && !(price.Equals("0.00")))
            {
                if (price.Equals("0"))
                {
                    return "—";
                }
                else
                {
                    return price;
                }
            }
            else
            {
                return "—";
            }
        }
        /// <summary>
        /// Subscribes every code held in optionalStockCodeCollection. Ref_CodeList adds each code
        /// it fills to that collection, so the set grows as answers arrive and is sent again in
        /// full on each call.
        /// </summary>
        public void Register()
        {
            AddIns_Global_View.GlobalData.subscribeCodes(optionalStockCodeCollection);

        }
        /// <summary>
        /// Entry point for the board. It can be called again safely, because each handler is
        /// removed before it is added again.
        /// </summary>
        public void LoadQuoteData()
        {
            // Removing a handler that was never attached does nothing in C#, so each pair below
            // leaves exactly one subscription. Without the removal, a second call would run every
            // handler twice per event.
            Subscribe.CallBackEvent -= Asyn_SendSuccess;
            Subscribe.CallBackEvent += Asyn_SendSuccess;

            SdkCallback.CallInitEvent -= Init_Success;
            SdkCallback.CallInitEvent += Init_Success;

            SdkCallback.CallCodeListEvent -= CodeList_Success;
            SdkCallback.CallCodeListEvent += CodeList_Success;

            AnswerProcess.AnswerQuoteList -= Ref_CodeList;
            AnswerProcess.AnswerQuoteList += Ref_CodeList;

            AnswerProcess.AnswerSortList -= Ref_CodeSort;
            AnswerProcess.AnswerSortList += Ref_CodeSort;

            // For the two code types built from MarketType, either with ".ZX" or with
            // blockCodeType appended, the selection goes back to the first row. Other code types
            // keep the current selectIndex.
            if ((GlobalData.initCodeType == GlobalData.MarketType + ".ZX")
               || (GlobalData.initCodeType == GlobalData.MarketType + GlobalData.blockCodeType))
            {
                selectIndex = 0;
            }

            // The order matters: the rows must exist before InitCommunication and the drawing use
            // them, and Register runs last so the subscription covers the codes just loaded.
            LoadOptionalStocks(GlobalData.initCodeType);
            InitCommunication();
            DrawQuotePanel();
            Register();
        }
        /// <summary>
        /// Lighter refresh: it keeps the existing rows and the scroll position and only calls
        /// InitCommunication again and recomputes the row region from firstVisibleRowIndex. It does
        /// not redraw or subscribe by itself.
        /// </summary>
        public void refeshData()
        {
            InitCommunication();
            UpdateRowRegion(firstVisibleRowIndex);
        }

        /// <summary>
        /// QuotePanel外部刷新数据
        /// </summary>
        public void outRefeshData()
        {
            // Rebuilds the rows from GlobalData.initCodeType but keeps firstVisibleRowIndex,
            // selectIndex and downMoveCount, so the board stays scrolled where it was.
            InitRowInfo(table, GlobalData.initCodeType);
            InitCommunication();
            UpdateRowRegion(firstVisibleRowIndex);
            Refresh();
            Register();
        }

        /// <summary>
        /// QuotePanel外部刷新数据 恢复报价表默认设置
        /// </summary>
        public void outRefeshDataRe()
        {
            // Unlike outRefeshData, scroll, selection, the scroll offset used for requests and the
            // sort flag are all reset before the rows are rebuilt, so the board starts again from
            // its top in unsorted order.
            firstVisibleRowIndex = 0;
            selectIndex = 0;
            downMoveCount = 0;
            isNowSort = false;
            InitRowInfo(table, GlobalData.initCodeType);
            InitCommunication();
            UpdateRowRegion(firstVisibleRowIndex);
            Refresh();
            Register();
        }


        /// <summary>
        /// 更新列头区域和行集区域的范围.
        /// </summary>
        public void UpdateSizeChange()
        {
            // A control with no size yet gets a fixed fallback width and height, so the header and
            // row regions are never computed from zero.
            if (this.Width == 0 || this.Height == 0)
            {
                this.Width = 703;
                this.Height = 450;
            }
            // The column header region is computed first, and then the row region from the current
            // first visible row.
            UpdateColumnHeaderRegion();
            UpdateRowRegion(firstVisibleRowIndex);
        }

        /// <summary>
        /// 更改交易首页的codeType
        /// </summary>
        /// <param name="codeType">codeType</param>
        
        private void changeCodeType(string codeType)
        {
            // Switching code types resets scroll, selection and sorting, then rebuilds the rows
            // for the given codeType instead of GlobalData.initCodeType.
            firstVisibleRowIndex = 0;
            selectIndex = 0;
            downMoveCount = 0;
            isNowSort = false;
            InitRowInfo(table, codeType);

            // Clears the selection and direction flags on every column, so no header still shows a
            // sort from the previous code type.
            for (int i = 0; i < columnCollection.Count; i++)
            {
                columnCollection[i].IsSelected = false;
                columnCollection[i].IsIncreased = false;
            }
            // refDraw notifies the listener of the selected code, refreshes, draws and subscribes
            // again.
            refDraw();
        }

        /// <summary>
        /// Sends the selected code with a ",BJP" suffix to quoteCodeChangeBJP, then refreshes and
        /// subscribes again, but does not redraw the panel.
        /// </summary>
        private void AsySendQuote()
        {
            // Here the delegate is invoked without the null check that refDraw uses.
            quoteCodeChangeBJP(getSelectCode() + ",BJP", null);
            InitCommunication();
            UpdateRowRegion(firstVisibleRowIndex);
            Register();
        }

        /// <summary>
        /// 重绘
        /// </summary>
        private void refDraw()
        {
            // The notification is skipped when nothing is attached to quoteCodeChangeBJP. The
            // refresh, the drawing and the subscription run in either case.
            if (quoteCodeChangeBJP != null)
            {
                quoteCodeChangeBJP(getSelectCode() + ",BJP", null);
            }
            // refeshData calls InitCommunication and recomputes the row region before
            // DrawQuotePanel paints, so the drawing uses the updated layout.
            refeshData();
            DrawQuotePanel();
            Register();
        }

        /// <summary>
        /// 行情表头排序逻辑
        /// </summary>
        private void sortOneColumn()
        {
            // GlobalData.isSortFlag is true only while the sorted rows are built and drawn, and is
            // set back to false when refDraw returns.
            GlobalData.isSortFlag = true;
            // Sorting always goes back to the top of the list with the first row selected.
            // isNowSort is left as it is here.
            firstVisibleRowIndex = 0;
            selectIndex = 0;
            downMoveCount = 0;
            InitSortRow(table);
            refDraw();
            GlobalData.isSortFlag = false;
        }

        /// <summary>
        /// 异步接收订阅的数据
        /// </summary>
        private void Asyn_SendSuccess(QuoteData sender)
        {
            // The single pushed quote is wrapped in a one-item list, so the loop below runs once.
            List<QuoteData> getList = new List<QuoteData> { sender };
            QuoteData quoteData = null;
            for (int i = 0; i < getList.Count; i++)
            {
                quoteData = getList[i];
                // A null quote ends the handler without any update.
                if (quoteData == null)
                {
                    return;
                }
                string stockId = quoteData.StockID;
                // Quotes for codes that are not in the visible list are ignored, and so are all
                // quotes while GlobalData.isSizeChange is set. That keeps pushes from touching
                // rows during a resize.
                if (!GlobalData.StockCodeVisibleList.Contains(stockId)
                    || GlobalData.isSizeChange)
                {
                    continue;
                }
                GlobalData.WriteLogToFileTest("主推代码：" + stockId + "  最新价:" + quoteData.last);
                PushQuoteToPanel(getList[i]);
            }
        }

        /// <summary>
        /// 连接服务器成功，进行初始化后，默认发送的请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Init_Success(object sender, EventArgs e)
        {
            // Runs after the server connection is initialized. It uses the same load, communicate,
            // draw and subscribe sequence as LoadQuoteData, but does not attach any handlers.
            LoadOptionalStocks(GlobalData.initCodeType);
            this.InitCommunication();
            this.DrawQuotePanel();

            Register();
        }
        /// <summary>
        /// 获取codelist成功
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeList_Success(object sender, EventArgs e)
        {
            // With no row collection yet, the event is only logged and nothing is subscribed.
            if (rowCollection == null)
            {
                H5sdkLog.h5log.WriteLogFile("rowCollection集合为空");
                return;
            }
            // The subscribed window starts at downMoveCount, the number of rows scrolled past, not
            // at firstVisibleRowIndex.
            int count = rowCollection.Count;
            if (count <= 0)
            {
                return;
            }
            else if (count <= this.allowVisibleRowCount)
            {
                // With no more rows than fit on screen, the rows from downMoveCount to the last
                // one are subscribed.
                SubStrCodeList(downMoveCount, count);
            }
            else
            {
                // One row beyond the visible count is subscribed as well, so a partly shown last
                // row also gets live data. For example, with 20 visible rows and downMoveCount 5,
                // rows 5 to 25 are requested. Near the bottom the end stops at the row count.
                SubStrCodeList(downMoveCount, Math.Min(count, downMoveCount + this.allowVisibleRowCount + 1));
            }
        }

        /// <summary>
        /// Subscribes the distinct MainIndex codes of rows start to end-1. Negative bounds are
        /// raised to 0, and a start at or past end subscribes nothing. The caller must keep end
        /// within rowCollection.Count, as CodeList_Success does with Math.Min.
        /// </summary>
        private void SubStrCodeList(int start, int end)
        {
            if (start < 0)
            {
                start = 0;
            }
            if (end < 0)
            {
                end = 0;
            }
            List<string> CodeList = new List<string>();
            string strCode = "";

            // For example, rows 0 to 2 with codes A, B, A give the list [A, B], so a code shared
            // by two rows is requested once.
            for (int i = start; i < end; i++)
            {
                strCode = rowCollection[i].MainIndex;
                if (!CodeList.Contains(strCode))
                {
                    CodeList.Add(strCode);
                }
            }
            // An empty range sends no subscription at all instead of an empty one.
            if (CodeList.Count > 0)
            {
                GlobalData.subscribeCodes(CodeList);
            }
        }
        /// <summary>
        /// 获取codelist成功
        /// </summary>
        /// <param name="sender"></param>
        private void Ref_CodeList(List<QuoteData> sender)
        {
            // The answer comes on a pool thread; the board is drawn on its own thread, as Mono
            // lets no two threads draw one window.
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the same call with the same list on the control's thread and
                // returns at once, so the calling thread does not wait for the rows to be filled.
                this.BeginInvoke(new Action<List<QuoteData>>(Ref_CodeList), sender);
                return;
            }
            try
            {
                // The mutex is released on the normal path and on the early returns inside the
                // lock. An exception while rows are filled leaves it held by this thread. A later
                // WaitOne from another thread would then block.
                m.WaitOne();
                // The mutex and the lock are both held while rowCollection is read and rows are
                // replaced, so two answers cannot rebuild the rows at the same time.
                lock (ansy_lock)
                {
                    // needPub is true for a row when its buy, last or sell price is non-zero. It
                    // decides below whether a zero change is shown as a number or as a dash.
                    bool needPub = false;
                    // The window is computed in the same way as in CodeList_Success. For example,
                    // with 50 rows, 20 visible rows and downMoveCount 40, the sum 61 is past the
                    // 50 rows, so rows 40 to 49 are filled; with downMoveCount 5, rows 5 to 25 are
                    // filled.
                    int count = rowCollection.Count;
                    int start_list = 0;
                    int end_list = 0;
                    // An empty row collection releases the mutex before it returns, so the next
                    // answer can enter.
                    if (count <= 0)
                    {
                        m.ReleaseMutex();
                        return;
                    }
                    else if (count <= this.allowVisibleRowCount)
                    {
                        start_list = downMoveCount;
                        end_list = count;
                    }
                    else
                    {
                        if ((downMoveCount + this.allowVisibleRowCount + 1) > count)
                        {
                            start_list = downMoveCount;
                            end_list = count;
                        }
                        else
                        {
                            start_list = downMoveCount;
                            end_list = downMoveCount + this.allowVisibleRowCount + 1;
                        }
                    }
                    List<QuoteData> quoteDataList = new List<QuoteData>();
                    QuoteData quoteData = new QuoteData();
                    QuoteData getQD = null;

                    // Copies the answer into a local list. Only its length and the order of its
                    // items are used below.
                    for (int i = 0; i < sender.Count; i++)
                    {
                        getQD = sender[i];
                        quoteDataList.Add(getQD);
                        getQD = null;
                    }

                    // A one-item answer fills only the row at downMoveCount, whatever the size of
                    // the window.
                    if (quoteDataList.Count == 1)
                    {
                        start_list = downMoveCount;
                        end_list = downMoveCount + 1;
                    }
                    // Answer item k belongs to row downMoveCount + k, so the answer must be in the
                    // same order as the rows it was requested for.
                    int countOfMove = downMoveCount;
                    Row stockRow = null;
                    if (quoteDataList == null)
                    {
                        m.ReleaseMutex();
                        return;
                    }
                    // Each pass builds a new Row from the answer and swaps it in by code. The old
                    // Row objects in rowCollection are replaced, not edited.
                    for (int i = start_list; i < end_list; i++)
                    {
                        stockRow = new Row();
                        // For example, with downMoveCount 5, row 7 reads answer item 2.
                        int ListCount = i - countOfMove;
                        // When the answer has fewer items than the window, the rows that remain
                        // keep their previous content and the count is logged.
                        if (!(quoteDataList.Count > ListCount))
                        {
                            GlobalData.WriteLogToFile("quoteDataList.Count:" + quoteDataList.Count + "ListCount:" + ListCount);
                            break;
                        }
                        quoteData = quoteDataList[ListCount];

                        // A null item also ends the fill, and the rows after it keep their old
                        // values.
                        if (quoteData == null)
                        {
                            break;
                        }
                        // For example, last 10.50 with buy and sell both 0 sets needPub, so a
                        // change of 0 is shown as "0.00". When all three are 0, the change is
                        // shown as "—".
                        if ((quoteData.buypx != 0 || quoteData.last != 0)
                            || quoteData.sellpx != 0)
                            needPub = true;
                        // Column keys come from tradeBizUnity.getQuoteName, and the code and name
                        // cells are written for every row. Every other cell is written only when
                        // its column name is listed in GlobalData.quoteXMLNameList.
                        stockRow.Contents[tradeBizUnity.getQuoteName("DAIMAItemName")] = changeZero(Convert.ToString(quoteData.StockID));
                        // Adding the code here lets the Register call after the loop subscribe it,
                        // and Contains keeps the collection free of duplicates.
                        if (!optionalStockCodeCollection.Contains(quoteData.StockID))
                        {
                            optionalStockCodeCollection.Add(quoteData.StockID);
                        }
                        // MainIndex holds the raw code without changeZero, so it is the key
                        // SubStrCodeList sends when it subscribes.
                        stockRow.MainIndex = Convert.ToString(quoteData.StockID);
                        stockRow.Contents[tradeBizUnity.getQuoteName("MINGCHENGItemName")] = changeZero(Convert.ToString(quoteData.StockName));
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("XIANJIAItemName")))
                        {
                            // "{0:0.00}" rounds to two decimals, so a price of 0 becomes "0.00"
                            // and then a dash. Volume-like fields below use "{0:0}", which rounds
                            // to a whole number.
                            stockRow.Contents[tradeBizUnity.getQuoteName("XIANJIAItemName")] = changeZero(string.Format("{0:0.00}", quoteData.last));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("KAIPANItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("KAIPANItemName")] = changeZero(string.Format("{0:0.00}", quoteData.open));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUIGAOItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("ZUIGAOItemName")] = changeZero(string.Format("{0:0.00}", quoteData.high));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUIDIItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("ZUIDIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.low));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGLIANGItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("ZONGLIANGItemName")] = changeZero(string.Format("{0:0}", quoteData.vol));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGEItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("ZONGEItemName")] = changeZero(string.Format("{0:0.00}", quoteData.turnover));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("XIANLIANGItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("XIANLIANGItemName")] = changeZero(string.Format("{0:0}", quoteData.lastVol));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAItemName")] = changeZero(string.Format("{0:0.00}", quoteData.buypx));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAMItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.sellpx));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGItemName")] = changeZero(string.Format("{0:0}", quoteData.buysize));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGMItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGMItemName")] = changeZero(string.Format("{0:0}", quoteData.sellsize));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WEIBIItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("WEIBIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.orderPct));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUOSHOUItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")] = changeZero(string.Format("{0:0.00}", quoteData.preClose));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGFUItemName")))
                        {
                            // The change percentage skips changeZero when the row has a live
                            // price, so a real zero move stays visible. Without a live price, zero
                            // falls back to the dash.
                            if (needPub)
                                stockRow.Contents[tradeBizUnity.getQuoteName("ZHANGFUItemName")] = string.Format("{0:0.00}", quoteData.chgPct);
                            else
                                stockRow.Contents[tradeBizUnity.getQuoteName("ZHANGFUItemName")] = changeZero(string.Format("{0:0.00}", quoteData.chgPct));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGDIEItemName")))
                        {
                            // Same rule as the change percentage: with needPub a zero change
                            // prints "0.00", and otherwise it prints "—".
                            if (needPub)
                                stockRow.Contents[tradeBizUnity.getQuoteName("ZHANGDIEItemName")] = string.Format("{0:0.00}", quoteData.chg);
                            else
                                stockRow.Contents[tradeBizUnity.getQuoteName("ZHANGDIEItemName")] = changeZero(string.Format("{0:0.00}", quoteData.chg));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHENFUItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("ZHENFUItemName")] = changeZero(string.Format("{0:0.00}", quoteData.amplitude));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("LIANGBIItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("LIANGBIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.volRatio));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WEICHAItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("WEICHAItemName")] = changeZero(string.Format("{0:0}", quoteData.orderDiff));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("JUNJIAItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("JUNJIAItemName")] = changeZero(string.Format("{0:0.00}", quoteData.wavg));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGTINGItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("ZHANGTINGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.uppx));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("DIETINGItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("DIETINGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.downpx));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("NEIPANItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("NEIPANItemName")] = changeZero(string.Format("{0:0.00}", quoteData.invol));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WAIPANItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("WAIPANItemName")] = changeZero(string.Format("{0:0.00}", quoteData.outvol));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGYIItemName")))
                        {
                            // The five bid levels are read by fixed index 0 to 4. An answer with
                            // fewer levels throws here, and the catch at the end of this method
                            // logs the exception.
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGYIItemName")] = changeZero(string.Format("{0:0}", quoteData.bidList[0]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAYIItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAYIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[0]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGERItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGERItemName")] = changeZero(string.Format("{0:0}", quoteData.bidList[1]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAERItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAERItemName")] = changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[1]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSANItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSANItemName")] = changeZero(string.Format("{0:0}", quoteData.bidList[2]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASANItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIASANItemName")] = changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[2]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSIItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSIItemName")] = changeZero(string.Format("{0:0}", quoteData.bidList[3]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASIItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIASIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[3]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGWUItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGWUItemName")] = changeZero(string.Format("{0:0}", quoteData.bidList[4]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAWUItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAWUItemName")] = changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[4]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGYIMItemName")))
                        {
                            // The ask side mirrors the bid side and reads offerList and
                            // offerPriceList at indexes 0 to 4.
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGYIMItemName")] = changeZero(string.Format("{0:0}", quoteData.offerList[0]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAYIMItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAYIMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[0]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGERMItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGERMItemName")] = changeZero(string.Format("{0:0}", quoteData.offerList[1]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAERMItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAERMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[1]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSANMItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSANMItemName")] = changeZero(string.Format("{0:0}", quoteData.offerList[2]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASANMItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIASANMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[2]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSIMItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSIMItemName")] = changeZero(string.Format("{0:0}", quoteData.offerList[3]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASIMItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIASIMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[3]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGWUMItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGWUMItemName")] = changeZero(string.Format("{0:0}", quoteData.offerList[4]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAWUMItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAWUMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[4]));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("HUANSHOUItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("HUANSHOUItemName")] = changeZero(string.Format("{0:0.00}", quoteData.turnoverRatio));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIYINGItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("SHIYINGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.pe));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIJINGItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("SHIJINGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.dynPb));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("LIUTONGItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("LIUTONGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.circulationShares));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("KUCUNLIANGItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("KUCUNLIANGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.totalShares));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIZHIItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("SHIZHIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.circulationValue));
                        }
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGZHIItemName")))
                        {
                            stockRow.Contents[tradeBizUnity.getQuoteName("ZONGZHIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.marketValue));
                        }
                        // isInit is set on the new row before it replaces the old one in
                        // rowCollection.
                        stockRow.isInit = true;
                        // The row goes in only where an existing row's MainIndex matches its "代码"
                        // cell. A code that matches no row is not added.
                        setRowColection(stockRow);
                        // needPub is cleared so the next row's change columns are judged only by
                        // that row's own prices.
                        stockRow = null;
                        needPub = false;
                        // The log reads rowCollection[i], which is the row at the window position
                        // and not necessarily the row just replaced.
                        GlobalData.WriteLogToFile("添加每一行信息" + rowCollection[i].MainIndex + "   end：" + end_list + "start:" + start_list);

                    }
                    GlobalData.WriteLogToFile("——————————————————所有信息添加完成，重绘————————————————");
                    // The region is recomputed and the panel drawn once, after the whole window is
                    // filled, rather than once per row.
                    UpdateRowRegion(firstVisibleRowIndex);
                    DrawQuotePanel();
                    m.ReleaseMutex();
                }
                // Register runs outside the lock and only on the normal path, after the mutex has
                // been released. The early returns above skip it.
                Register();
            }
            catch (Exception e)
            {
                // Exceptions from anywhere in the fill are logged and not rethrown, so a bad
                // answer does not break the thread that delivered it.
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(e.ToString());
            }

        }
        /// <summary>
        /// Replaces the first row whose MainIndex equals the new row's "代码" cell and stops there.
        /// With no match the collection is left unchanged.
        /// </summary>
        private void setRowColection(Row stockRow)
        {
            for (int i = 0; i < rowCollection.Count; i++)
            {
                // This compares the stored key against that cell's text. The cell went through
                // changeZero, so an empty or "0" code would be "—" here and match no row.
                if (rowCollection[i].MainIndex.Equals(stockRow.Contents["代码"]))
                {
                    rowCollection[i] = stockRow;
                    break;
                }
            }
        }

    }
}
