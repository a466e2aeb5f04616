/*
 * Rebuilds the quote panel rows from start up to end from quote data, all under refresh_lock. When
 * sorting by code or by name, it orders the codes of the current code type into the shared
 * GlobalData.SortId. That code type is the whole market, the .ZX list or the block list. It then
 * fetches quotes in that order with getQuoteInfoList and turns each QuoteData into a Row whose
 * Contents hold formatted text for the configured columns. Other sort fields and the unsorted case
 * hand the request to GlobalData calls and return without building rows here. Rows built here set
 * MainIndex, which the unsorted path reads to request quotes for the codes on screen, and any
 * exception is logged and ends the rebuild, keeping rows already stored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Quote.ChartElement;

namespace Alnonex.Framework.Quote
{
    public partial class QuotePanel : ContainerControl
    {
        #region private

        /// <summary>
        /// Fills rowCollection entries from start up to but not including end. Both bounds are
        /// clamped to zero. Every index in that range must exist in rowCollection, because the
        /// unsorted path reads rowCollection[i] and the build loop writes it. Only the code and
        /// name sorts produce objList; every other path ends at the objList null check after its
        /// GlobalData call, leaving the rows as they were.
        /// </summary>
        private void completeInitCommunacation(int start, int end)
        {
            try
            {
                // The whole rebuild runs under refresh_lock, including the rewrite of the shared
                // GlobalData.SortId and SortName lists and the writes into rowCollection. Other
                // code taking the same lock therefore never sees these lists or rows half built.
                lock (refresh_lock)
                {
                    // Negative bounds are raised to zero; for example start -5 and end 12 become 0
                    // and 12. Nothing checks end against start, so an end at or below start makes
                    // both row loops run zero times.
                    if (start < 0)
                    {
                        start = 0;
                    }

                    if (end < 0)
                    {
                        end = 0;
                    }

                    Row newRow = null;

                    QuoteData[] quoteArray = null;
                    // objList stays null unless one of the code or name sort branches assigns it
                    // from getQuoteInfoList. The null check after the branches relies on that to
                    // end the call for every other path.
                    List<QuoteData> objList = null;

                    // The collection is emptied at the start of every call, including calls that
                    // return early. After an unsorted request or a sort on another field it stays
                    // empty until a later code or name sort rebuilds rows.
                    if (optionalStockCodeCollection.Count > 0)
                        optionalStockCodeCollection.Clear();
                    //获取股票信息
                    if (isNowSort)
                    {
                        // Code and name sorts build the ordered code list here; any other sortName
                        // goes to the else branch further down. Inside, the current code type
                        // chooses the source: getStockCode and GetStockName for a plain market,
                        // GetOptionStocklist for the .ZX type, and tradeBizUnity.getBlockCodeList
                        // for the block type.
                        if ((sortName == "prod_code") || (sortName == "prod_name"))
                        {
                            //如果不是自选股或板块,即按代码或名称排序
                            if ((tradeBizUnity.nowCodeType != GlobalData.MarketType + ".ZX")
                                && (tradeBizUnity.nowCodeType != GlobalData.MarketType + GlobalData.blockCodeType))
                            {
                                if (sortName == "prod_code")
                                {
                                    // A sortType of 1 selects descending order; any other value,
                                    // including 0 or a negative number, gives ascending order.
                                    if (sortType != 1)
                                    {
                                        // The old list object is emptied before SortId is pointed
                                        // at the freshly fetched list, so the previous ordering is
                                        // not left in that object.
                                        if (GlobalData.SortId.Count != 0)
                                            GlobalData.SortId.Clear();
                                        GlobalData.SortId = GlobalData.getStockCode(tradeBizUnity.nowCodeType);  //取得该市场类型下的股票代码名称列表
                                        // List<string>.Sort with the default string comparer
                                        // compares by the current culture, not ordinally.
                                        GlobalData.SortId.Sort();   //将股票代码名称列表按照字符串大小进行排序
                                        // Every branch passes the same start and
                                        // allowVisibleRowCount + 1. The build loop below therefore
                                        // indexes objList the same way whichever ordering filled
                                        // SortId.
                                        objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);
                                    }
                                    else
                                    {
                                        //按代码排序，降序
                                        //先清空GlobalData.SortId这个队列做准备
                                        if (GlobalData.SortId.Count != 0)
                                            GlobalData.SortId.Clear();
                                        // The new list is replaced at once by the getStockCode
                                        // result; it only gives the variable an initial value.
                                        List<string> idCollectionDes = new List<string>();
                                        //取得代码并给idCollectionDes队列
                                        idCollectionDes = GlobalData.getStockCode(tradeBizUnity.nowCodeType);
                                        // Descending order is made by sorting ascending and
                                        // copying back to front. For example, codes 600001,
                                        // 000002, 300003 sort to 000002, 300003, 600001. The loop
                                        // with k from 3 down to 1 then appends indexes 2, 1 and 0,
                                        // giving 600001, 300003, 000002.
                                        idCollectionDes.Sort();
                                        //将队列的值倒序赋给GlobalData.SortId
                                        for (int k = idCollectionDes.Count; k > 0; k--)
                                        {
                                            // Appending works only because SortId was cleared
                                            // above. Without the clear, codes left from the
                                            // previous ordering would sit in front of the new ones
                                            // and shift every row.
                                            GlobalData.SortId.Add(idCollectionDes[k - 1]);
                                        }
                                        //得到该市场类型下的股票的行情信息对象List，此前已把市场类型下的股票代码信息放在GlobalData.SortID的队列里
                                        objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);
                                    }
                                }
                                // This is a separate if rather than else if, but sortName cannot
                                // equal both strings, so only one of the two blocks runs per call.
                                if (sortName == "prod_name")
                                {
                                    if (sortType != 1)
                                    {
                                        if (GlobalData.SortId.Count != 0)
                                            GlobalData.SortId.Clear();
                                        // SortName is shared like SortId; it is cleared so that
                                        // the name list from an earlier sort does not survive into
                                        // this one.
                                        if (GlobalData.SortName.Count != 0)
                                            GlobalData.SortName.Clear();
                                        //调用GetStockName方法返回一个队列，队列中返回的是所有的股票中文名称
                                        GlobalData.SortName = GlobalData.GetStockName(tradeBizUnity.nowCodeType);
                                        //对SortNmae队列进行排序，.Sort方法会按照首字母大小写顺序排列
                                        GlobalData.SortName.Sort();
                                        //将SortName队列的中的每一股票中文名称对应的代码返回，放到SortID队列中
                                        GlobalData.SortId = GlobalData.GetStockID(GlobalData.SortName);
                                        // For name order, SortId is not sorted itself. GetStockID
                                        // rebuilds it from the sorted SortName list, so the quote
                                        // fetch follows the order of that list.
                                        objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);//得到该市场类型下的股票的行情信息对象List

                                    }
                                    else
                                    {
                                        //按名称进行首字母排序，降序
                                        if (GlobalData.SortId.Count != 0)
                                            GlobalData.SortId.Clear();
                                        // In the descending name case SortName is filled by
                                        // appending, so this clear keeps names from the earlier
                                        // sort out of the reversed list.
                                        if (GlobalData.SortName.Count != 0)
                                            GlobalData.SortName.Clear();
                                        List<string> SortNameDes = new List<string>();

                                        // Names for the current code type come from GetStockName
                                        // and are the only input to this ordering; GetStockID
                                        // recovers the codes from them below.
                                        SortNameDes = GlobalData.GetStockName(tradeBizUnity.nowCodeType);
                                        // Names are sorted ascending with the default culture
                                        // comparison and then copied back to front into SortName.
                                        // For names A, C, B the sort gives A, B, C and the loop
                                        // appends C, B, A.
                                        SortNameDes.Sort();
                                        for (int i = SortNameDes.Count; i > 0; i--)
                                        {
                                            GlobalData.SortName.Add(SortNameDes[i - 1]);
                                        }
                                        //将SortName队列的中的每一股票中文名称对应的代码返回，放到SortID队列中
                                        GlobalData.SortId = GlobalData.GetStockID(GlobalData.SortName);
                                        //得到该市场类型下的股票的行情信息对象List
                                        objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);
                                    }
                                }
                            }
                            else
                            {
                                //如果是自选股
                                if (tradeBizUnity.nowCodeType == GlobalData.MarketType + ".ZX")
                                {
                                    // The .ZX code type takes its codes from GetOptionStocklist
                                    // instead of the market list. Otherwise it follows the same
                                    // ascending and descending steps as the market branch.
                                    if (sortName == "prod_code")
                                    {
                                        if (sortType != 1)
                                        {
                                            if (GlobalData.SortId.Count != 0)
                                                GlobalData.SortId.Clear();
                                            // 调用GetOptionStocklist返回一个队列 
                                            GlobalData.SortId = GlobalData.GetOptionStocklist();
                                            GlobalData.SortId.Sort();
                                            objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);//得到自选股的行情信息对象List

                                        }
                                        else
                                        {
                                            //按代码排序，降序
                                            //先清空GlobalData.SortId这个队列做准备
                                            if (GlobalData.SortId.Count != 0)
                                                GlobalData.SortId.Clear();
                                            List<string> idCollectionDes = new List<string>();
                                            //取得自选股代码并给idCollectionDes队列 
                                            idCollectionDes = GlobalData.GetOptionStocklist();
                                            // Same back-to-front copy as the market branch: sort
                                            // ascending, then append from the last index down to 0
                                            // into the cleared SortId.
                                            idCollectionDes.Sort();
                                            //将队列的值倒序赋给GlobalData.SortId
                                            for (int k = idCollectionDes.Count; k > 0; k--)
                                            {
                                                GlobalData.SortId.Add(idCollectionDes[k - 1]);
                                            }
                                            //得到自选股的行情信息对象List
                                            objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);
                                        }
                                    }
                                    //按名称排序
                                    if (sortName == "prod_name")
                                    {

                                        // CodeCollectionDes is only used by the descending branch,
                                        // where it receives the names that GetNamelist returns for
                                        // the .ZX codes.
                                        List<string> CodeCollectionDes = new List<string>();

                                        if (sortType != 1)
                                        {
                                            if (GlobalData.SortId.Count != 0)
                                                GlobalData.SortId.Clear();
                                            if (GlobalData.SortName.Count != 0)
                                                GlobalData.SortName.Clear();
                                            // Codes come first from GetOptionStocklist and
                                            // GetNamelist turns them into names. The names are
                                            // sorted and then mapped back to codes by GetStockID
                                            // to give SortId.
                                            List<String> codeid = GlobalData.GetOptionStocklist();
                                            GlobalData.SortName = GlobalData.GetNamelist(codeid);
                                            //对SortNmae队列进行排序，.Sort方法会按照首字母大小写顺序排列
                                            GlobalData.SortName.Sort();
                                            //将SortName队列的中的每一股票中文名称对应的代码返回，放到SortID队列中
                                            GlobalData.SortId = GlobalData.GetStockID(GlobalData.SortName);
                                            objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);//得到自选股的行情信息对象List

                                        }
                                        else
                                        {
                                            //按名称进行首字母排序，降序
                                            if (GlobalData.SortId.Count != 0)
                                                GlobalData.SortId.Clear();
                                            if (GlobalData.SortName.Count != 0)
                                                GlobalData.SortName.Clear();
                                            List<String> codeid = GlobalData.GetOptionStocklist();
                                            // The names are sorted ascending here and then copied
                                            // back to front into the cleared SortName, the same
                                            // reversal used for the market name sort.
                                            CodeCollectionDes = GlobalData.GetNamelist(codeid);
                                            CodeCollectionDes.Sort();
                                            for (int i = CodeCollectionDes.Count; i > 0; i--)
                                            {
                                                GlobalData.SortName.Add(CodeCollectionDes[i - 1]);
                                            }
                                            //将SortName队列的中的每一股票中文名称对应的代码返回，放到SortID队列中
                                            GlobalData.SortId = GlobalData.GetStockID(GlobalData.SortName);
                                            objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);
                                        }
                                    }
                                }
                                else
                                {
                                    //按代码排序
                                    if (sortName == "prod_code")
                                    {
                                        if (sortType != 1)
                                        {
                                            if (GlobalData.SortId.Count != 0)
                                                GlobalData.SortId.Clear();
                                            // A null block list ends the call here; leaving the
                                            // lock block releases refresh_lock, and rowCollection
                                            // keeps its old rows. An empty list is not stopped
                                            // here, so it sorts nothing and goes on to
                                            // getQuoteInfoList with an empty SortId.
                                            GlobalData.SortId = tradeBizUnity.getBlockCodeList();
                                            if (GlobalData.SortId == null)
                                                return;
                                            GlobalData.SortId.Sort();

                                            // With a non-null list, the block codes are sorted
                                            // ascending in place and fetched from start, as in the
                                            // market branch.
                                            objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);
                                        }
                                        else
                                        {
                                            //按代码排序，降序
                                            //先清空GlobalData.SortId这个队列做准备
                                            if (GlobalData.SortId.Count != 0)
                                                GlobalData.SortId.Clear();
                                            List<string> idCollectionDes = new List<string>();
                                            //取得板块代码并给idCollectionDes队列
                                            idCollectionDes = tradeBizUnity.getBlockCodeList();
                                            // Same null check for the descending path. Only null
                                            // ends the call, so an empty block list still reaches
                                            // getQuoteInfoList with an empty SortId.
                                            if (idCollectionDes == null)
                                                return;
                                            idCollectionDes.Sort();
                                            //将队列的值倒序赋给GlobalData.SortId
                                            for (int k = idCollectionDes.Count; k > 0; k--)
                                            {
                                                // Back-to-front copy into the cleared SortId, as in
                                                // the market branch.
                                                GlobalData.SortId.Add(idCollectionDes[k - 1]);
                                            }
                                            //得到板块的行情信息对象List
                                            objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);
                                        }
                                    }
                                    if (sortName == "prod_name")
                                    {

                                        // stockCollection receives the block codes, and
                                        // CodeCollectionDes receives the names in the descending
                                        // case; both initial lists are replaced before use.
                                        List<string> CodeCollectionDes = new List<string>();
                                        List<string> stockCollection = new List<string>();

                                        if (sortType != 1)
                                        {
                                            if (GlobalData.SortId.Count != 0)
                                                GlobalData.SortId.Clear();
                                            if (GlobalData.SortName.Count != 0)
                                                GlobalData.SortName.Clear();
                                            //返回板块所有股票代码
                                            stockCollection = tradeBizUnity.getBlockCodeList();
                                            // Unlike the block code sort, the name sort also ends
                                            // the call on an empty list, so GetNamelist is reached
                                            // only with at least one code.
                                            if ((stockCollection != null) && stockCollection.Count > 0)
                                            {
                                                //调用GetNamelist方法返回这些股票的中文名称
                                                GlobalData.SortName = GlobalData.GetNamelist(stockCollection);
                                                //对SortNmae队列进行排序，.Sort方法会按照首字母大小写顺序排列
                                                GlobalData.SortName.Sort();
                                                //将SortName队列的中的每一股票中文名称对应的代码返回，放到SortID队列中
                                                GlobalData.SortId = GlobalData.GetStockID(GlobalData.SortName);
                                                // GetStockID turns the sorted block names back into
                                                // codes, and the quotes are fetched in that order
                                                // from start.
                                                objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);//得到板块的行情信息对象List
                                            }
                                            else
                                                return;

                                        }
                                        else
                                        {
                                            //按名称进行首字母排序，降序
                                            if (GlobalData.SortId.Count != 0)
                                                GlobalData.SortId.Clear();
                                            if (GlobalData.SortName.Count != 0)
                                                GlobalData.SortName.Clear();
                                            //返回板块所有股票代码
                                            stockCollection = tradeBizUnity.getBlockCodeList();
                                            // Same null-or-empty guard as the ascending name
                                            // branch. On return, SortId and SortName have already
                                            // been cleared by the lines above, and the rows are
                                            // left unchanged.
                                            if ((stockCollection != null) && stockCollection.Count > 0)
                                            {
                                                //调用GetNamelist方法返回这些股票的中文名称
                                                CodeCollectionDes = GlobalData.GetNamelist(stockCollection);
                                                CodeCollectionDes.Sort();
                                                for (int i = CodeCollectionDes.Count; i > 0; i--)
                                                {
                                                    // Names are appended from the last sorted index down
                                                    // to 0, so SortName, and then SortId, come out in
                                                    // descending name order.
                                                    GlobalData.SortName.Add(CodeCollectionDes[i - 1]);
                                                }
                                                //将SortName队列的中的每一股票中文名称对应的代码返回，放到SortID队列中
                                                GlobalData.SortId = GlobalData.GetStockID(GlobalData.SortName);
                                                objList = GlobalData.getQuoteInfoList(start, GlobalData.SortId, allowVisibleRowCount + 1);
                                            }
                                            else
                                                return;

                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any other sortName is handed to GlobalData together with sortName
                            // and sortType. The results of these calls are not stored in objList,
                            // so the method then reaches the null check and returns without
                            // rebuilding rows here.
                            if (tradeBizUnity.nowCodeType == GlobalData.MarketType + ".ZX")
                            {
                                List<String> codeList = new List<string>();
                                codeList = GlobalData.GetOptionStocklist();
                                // The .ZX codes from GetOptionStocklist go to getSortZXList with
                                // the same start and allowVisibleRowCount + 1 used by the code and
                                // name sorts.
                                GlobalData.getSortZXList(start, codeList, sortName, sortType, allowVisibleRowCount + 1);
                            }
                            else if (tradeBizUnity.nowCodeType == GlobalData.MarketType + GlobalData.blockCodeType)
                            {
                                List<String> codeList = new List<string>();
                                codeList = tradeBizUnity.getBlockCodeList();
                                // A null or empty block list ends the call before getSortZXList is
                                // reached.
                                if (codeList == null || codeList.Count <= 0)
                                    return;
                                GlobalData.getSortZXList(start, codeList, sortName, sortType, allowVisibleRowCount + 1);
                            }
                            else
                            {
                                // For a plain market, the code type itself is passed instead of a
                                // code list.
                                GlobalData.getSortQuoteInfoList(start, tradeBizUnity.nowCodeType, sortName, sortType, allowVisibleRowCount + 1);
                            }
                        }
                    }
                    else
                    {
                        //请求当前屏的代码
                         List<string> stockIdlist=new List<string>();

                        string logTempContent;
                         // Without sorting, the codes already shown in rowCollection from start to
                         // end are gathered, each only once, and sent as one request. For example,
                         // rows holding MainIndex A, B, A, C give the list A, B, C, and the second
                         // A is logged as dropped.
                         for (int i = start; i < end; i++)
                         {
                             if (!stockIdlist.Contains(rowCollection[i].MainIndex))
                             {
                                 stockIdlist.Add(rowCollection[i].MainIndex);
                                 GlobalData.WriteLogToFile("请求代码：" + rowCollection[i].MainIndex);
                             }
                             else {
                                 GlobalData.WriteLogToFile("丢掉代码："+rowCollection[i].MainIndex);
                             }
                         }
                         // The deduplicated list goes out with the tag manyCodeInfo. objList is
                         // never set on this path, so the method returns at the null check right
                         // after the logging.
                         GlobalData.AsynQuoteInfoList(stockIdlist,"manyCodeInfo");
                         // For three unique codes with start 0 and end 10, this logs
                         // 请求代码个数：3end:10start:0, with no separators between the parts.
                         logTempContent = "请求代码个数：" + stockIdlist.Count + "end:" + end + "start:" + start;
                         
                        GlobalData.WriteLogToFile(logTempContent);
                    }
                    // Every path except a successful code or name sort arrives here with objList
                    // still null and leaves without touching rowCollection.
                    if (objList == null)
                    {
                        return;                        
                    }
                    // hasPrice is decided separately for each row and set back to false at the end
                    // of each pass, so one priced row does not affect the next.
                    bool hasPrice = false;
                    
                    for (int i = start; i < end; i++)
                    {
                        //创建行情内容对象
                        newRow = new Row();
                        // objList holds quotes beginning at the requested start, so the row index
                        // is shifted back by downMoveCount to reach the matching quote. This lines
                        // up only while downMoveCount equals the offset used for the fetch. For
                        // example, if start is 20 and downMoveCount is 20, row 20 reads quoteArray[0].
                        int quoteIndex = i - downMoveCount;
                        // objList is copied to a new array on every pass, and the quote is read
                        // from that copy.
                        quoteArray = objList.ToArray();
                        // If quoteIndex is negative or past the end of objList, the array read
                        // throws. The catch below logs it, and rows stored by earlier passes stay
                        // in rowCollection.
                        QuoteData q = quoteArray[quoteIndex];
                        // A null quote stops the loop; rows from this index to end - 1 keep
                        // whatever they held before.
                        if (q == null)
                        {
                            break;
                        }
                        // A row counts as priced when any of buypx, last or sellpx is nonzero;
                        // only the two change columns below read this flag.
                        if (q.buypx != 0 || q.last != 0 || q.sellpx != 0)
                            hasPrice = true;

                        //代码
                        newRow.Contents[tradeBizUnity.getQuoteName("DAIMAItemName")] = changeZero(Convert.ToString(q.StockID));
                        // Codes are added in row order. After a build, optionalStockCodeCollection
                        // lists the built rows' codes from start up to the row where the loop
                        // stopped.
                        optionalStockCodeCollection.Add(q.StockID);
                        // MainIndex holds the code as text; the unsorted request path above reads
                        // it back from rowCollection to know which codes are on screen.
                        newRow.MainIndex = Convert.ToString(q.StockID);
                        //名称
                        newRow.Contents[tradeBizUnity.getQuoteName("MINGCHENGItemName")] = changeZero(Convert.ToString(q.StockName));

                        //现价
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("XIANJIAItemName")))
                        {
                            // Each optional column follows this pattern: it is filled only when
                            // the name getQuoteName gives for its key is in
                            // GlobalData.quoteXMLNameList, and that same name is the Contents key.
                            // Prices use {0:0.00}, so a last of 1234.567 becomes 1234.57, in the
                            // current culture, before changeZero sees it.
                            newRow.Contents[tradeBizUnity.getQuoteName("XIANJIAItemName")] = changeZero(String.Format("{0:0.00}", q.last));
                        }
                        //开盘
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("KAIPANItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("KAIPANItemName")] = changeZero(String.Format("{0:0.00}", q.open));
                        }
                        //最高
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUIGAOItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("ZUIGAOItemName")] = changeZero(String.Format("{0:0.00}", q.high));
                        }
                        //最低
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUIDIItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("ZUIDIItemName")] = changeZero(String.Format("{0:0.00}", q.low));
                        }
                        //总量
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGLIANGItemName")))
                        {
                            // Volumes use {0:0}, which rounds to a whole number, so a vol of
                            // 1500.4 is written as 1500 before changeZero.
                            newRow.Contents[tradeBizUnity.getQuoteName("ZONGLIANGItemName")] = changeZero(String.Format("{0:0}", q.vol));
                        }
                        //总额
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGEItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("ZONGEItemName")] = changeZero(String.Format("{0:0.00}", q.turnover));
                        }
                        //现量
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("XIANLIANGItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("XIANLIANGItemName")] = changeZero(String.Format("{0:0}", q.lastVol));
                        }
                        //买价
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIAItemName")] = changeZero(String.Format("{0:0.00}", q.buypx));
                        }
                        //卖价
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAMItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIAMItemName")] = changeZero(String.Format("{0:0.00}", q.sellpx));
                        }
                        //买量
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGItemName")] = changeZero(String.Format("{0:0}", q.buysize));
                        }
                        //卖量
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGMItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGMItemName")] = changeZero(String.Format("{0:0}", q.sellsize));
                        }
                        //委比
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WEIBIItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("WEIBIItemName")] = changeZero(String.Format("{0:0.00}", q.orderPct));
                        }
                        //昨收
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUOSHOUItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")] = changeZero(String.Format("{0:0.00}", q.preClose));
                        }
                        //涨跌幅
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGFUItemName")))
                        {
                            // When the row has a price, the change percent is written as
                            // formatted, without changeZero, so a true 0.00 change still shows its
                            // formatted text. Rows with buypx, last and sellpx all zero pass it
                            // through changeZero like the other columns.
                            if (hasPrice)
                                newRow.Contents[tradeBizUnity.getQuoteName("ZHANGFUItemName")] = String.Format("{0:0.00}", q.chgPct);
                            else
                                newRow.Contents[tradeBizUnity.getQuoteName("ZHANGFUItemName")] = changeZero(String.Format("{0:0.00}", q.chgPct));
                        }
                        //涨跌
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGDIEItemName")))
                        {
                            // Same rule as the change percent: chg skips changeZero only on rows
                            // that have a price.
                            if (hasPrice)
                                newRow.Contents[tradeBizUnity.getQuoteName("ZHANGDIEItemName")] = String.Format("{0:0.00}", q.chg);
                            else
                                newRow.Contents[tradeBizUnity.getQuoteName("ZHANGDIEItemName")] = changeZero(String.Format("{0:0.00}", q.chg));
                        }
                        //振幅
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHENFUItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("ZHENFUItemName")] = changeZero(String.Format("{0:0.00}", q.amplitude));
                        }
                        //量比
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("LIANGBIItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("LIANGBIItemName")] = changeZero(String.Format("{0:0.00}", q.volRatio));
                        }
                        //委差
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WEICHAItemName")))
                        {
                            // orderDiff uses the whole-number format, like the volume columns.
                            newRow.Contents[tradeBizUnity.getQuoteName("WEICHAItemName")] = changeZero(String.Format("{0:0}", q.orderDiff));
                        }
                        //均价
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("JUNJIAItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("JUNJIAItemName")] = changeZero(String.Format("{0:0.00}", q.wavg));
                        }
                        //涨停
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGTINGItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("ZHANGTINGItemName")] = changeZero(String.Format("{0:0.00}", q.uppx));
                        }
                        //跌停
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("DIETINGItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("DIETINGItemName")] = changeZero(String.Format("{0:0.00}", q.downpx));
                        }
                        //内盘
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("NEIPANItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("NEIPANItemName")] = changeZero(String.Format("{0:0.00}", q.invol));
                        }
                        //外盘
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WAIPANItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("WAIPANItemName")] = changeZero(String.Format("{0:0.00}", q.outvol));
                        }
                        //买量一
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGYIItemName")))
                        {
                            // The five-level columns read bidList, bidPriceList, offerList and
                            // offerPriceList at indexes 0 to 4, so a configured level column needs
                            // at least that many entries in its list. A shorter list throws, the
                            // catch logs it, and the build stops at this row.
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGYIItemName")] = changeZero(String.Format("{0:0}", q.bidList[0]));
                        }
                        //买价一
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAYIItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIAYIItemName")] = changeZero(String.Format("{0:0.00}", q.bidPriceList[0]));
                        }
                        //买量二
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGERItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGERItemName")] = changeZero(String.Format("{0:0}", q.bidList[1]));
                        }
                        //买价二
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAERItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIAERItemName")] = changeZero(String.Format("{0:0.00}", q.bidPriceList[1]));
                        }
                        //买量三
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSANItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSANItemName")] = changeZero(String.Format("{0:0}", q.bidList[2]));
                        }
                        //买价三
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASANItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIASANItemName")] = changeZero(String.Format("{0:0.00}", q.bidPriceList[2]));
                        }
                        //买量四
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSIItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSIItemName")] = changeZero(String.Format("{0:0}", q.bidList[3]));
                        }
                        //买价四
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASIItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIASIItemName")] = changeZero(String.Format("{0:0.00}", q.bidPriceList[3]));
                        }
                        //买量五
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGWUItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGWUItemName")] = changeZero(String.Format("{0:0}", q.bidList[4]));
                        }
                        //买价五
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAWUItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIAWUItemName")] = changeZero(String.Format("{0:0.00}", q.bidPriceList[4]));
                        }
                        //卖量一
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGYIMItemName")))
                        {
                            // The offer side mirrors the bid side, reading offerList for sizes
                            // with {0:0} and offerPriceList for prices with {0:0.00}.
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGYIMItemName")] = changeZero(String.Format("{0:0}", q.offerList[0]));
                        }
                        //卖价一
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAYIMItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIAYIMItemName")] = changeZero(String.Format("{0:0.00}", q.offerPriceList[0]));
                        }
                        //卖量二
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGERMItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGERMItemName")] = changeZero(String.Format("{0:0}", q.offerList[1]));
                        }
                        //卖价二
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAERMItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIAERMItemName")] = changeZero(String.Format("{0:0.00}", q.offerPriceList[1]));
                        }
                        //卖量三
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSANMItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSANMItemName")] = changeZero(String.Format("{0:0}", q.offerList[2]));
                        }
                        //卖价三
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASANMItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIASANMItemName")] = changeZero(String.Format("{0:0.00}", q.offerPriceList[2]));
                        }
                        //卖量四
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSIMItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSIMItemName")] = changeZero(String.Format("{0:0}", q.offerList[3]));
                        }
                        //卖价四
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASIMItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIASIMItemName")] = changeZero(String.Format("{0:0.00}", q.offerPriceList[3]));
                        }
                        //卖量五
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGWUMItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAILIANGWUMItemName")] = changeZero(String.Format("{0:0}", q.offerList[4]));
                        }
                        //卖价五
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAWUMItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("MAIJIAWUMItemName")] = changeZero(String.Format("{0:0.00}", q.offerPriceList[4]));
                        }
                        //换手
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("HUANSHOUItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("HUANSHOUItemName")] = changeZero(String.Format("{0:0.00}", q.turnoverRatio));
                        }
                        //市盈
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIYINGItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("SHIYINGItemName")] = changeZero(String.Format("{0:0.00}", q.pe));
                        }
                        //市净
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIJINGItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("SHIJINGItemName")] = changeZero(String.Format("{0:0.00}", q.dynPb));
                        }
                        //流通
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("LIUTONGItemName")))
                        {
                            // Share counts and values here use {0:0.00}, keeping two decimals,
                            // unlike the volume columns.
                            newRow.Contents[tradeBizUnity.getQuoteName("LIUTONGItemName")] = changeZero(String.Format("{0:0.00}", q.circulationShares));
                        }
                        //库存量
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("KUCUNLIANGItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("KUCUNLIANGItemName")] = changeZero(String.Format("{0:0.00}", q.totalShares));
                        }
                        //市值
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIZHIItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("SHIZHIItemName")] = changeZero(String.Format("{0:0.00}", q.circulationValue));
                        }
                        //总值
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGZHIItemName")))
                        {
                            newRow.Contents[tradeBizUnity.getQuoteName("ZONGZHIItemName")] = changeZero(String.Format("{0:0.00}", q.marketValue));
                        }
                        //存储新的行信息
                        newRow.isInit = true;
                        // isInit is set before the row is stored, and the new Row replaces the old
                        // entry at index i. Nothing from the old row's Contents carries over,
                        // including columns that are now left out.
                        rowCollection[i] = newRow;
                        newRow = null;
                        hasPrice = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the branches or the build loop is written to the H5sdkLog
                // file and ends the call, for example a bad index into objList, rowCollection or a
                // level list. refresh_lock has already been released by the lock block, and rows
                // stored before the failure remain.
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }

        }
        #endregion
    }
}
