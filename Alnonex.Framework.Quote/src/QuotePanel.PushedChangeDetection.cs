/*
 * For one pushed quote, works out which configured grid columns now show different text, and
 * returns only those as a fresh Row. PushIsChange checks a fixed sequence of column keys. For each
 * key, tradeBizUnity.getQuoteName gives the column name, and the column is skipped unless
 * GlobalData.quoteXMLNameList contains that name. The new QuoteData value is formatted to fixed
 * text and passed through changeZero, the current stockRow cell is read for comparison, and any
 * column whose text differs is added to the result. stockRow is only read here, never assigned to.
 */
using AddIns_Global_View;
using Alnonex.Framework.Quote.ChartElement;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using Alnonex.Framework.Quote.Properties;
using Alnonex.Framework.EvviTor;

namespace Alnonex.Framework.Quote
{
    public partial class QuotePanel : ContainerControl
    {
        /**
           * @describe:调用唯一函数，形成修改后返回的数据
           * @Description : 和行情实时刷新有关
           */
        private Row PushIsChange(Row stockRow, QuoteData quoteData)
        {
            // changeRow starts empty and gains an entry only for a column whose compared text
            // differs, so a push that changes nothing visible yields a Row whose Contents is empty
            // rather than a copy of stockRow.
            Row changeRow = new Row();
            // Each block resolves the same key through getQuoteName up to three times, for the
            // list check, the stockRow read and the Add, so all three resolutions must return one
            // name. A column missing from quoteXMLNameList is neither read from stockRow nor
            // compared.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("XIANJIAItemName")))
            {
                // Both sides are compared as strings after formatting, not as numbers. If last
                // moves from 10.001 to 10.004 and the cell holds "10.00", "{0:0.00}" gives "10.00"
                // both times and nothing is added, so moves finer than two decimals never reach
                // changeRow.
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("XIANJIAItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.last)))))
                {
                    // The stored text is the exact string that was compared, so once this value is
                    // written into the row, the next push with the same price compares equal and
                    // adds nothing. Without a provider, string.Format uses the current thread
                    // culture, so the separator can be a comma, as in "10,00".
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("XIANJIAItemName"), changeZero(string.Format("{0:0.00}", quoteData.last)));
                }
            }
            // The open price uses the same two-decimal text as the other prices. Keys in the
            // result are the names from getQuoteName, not the literal key strings passed to it.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("KAIPANItemName")))
            {
                if (!(stockRow.Contents[tradeBizUnity.getQuoteName("KAIPANItemName")].Equals(changeZero(string.Format("{0:0.00}", quoteData.open)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("KAIPANItemName"), changeZero(string.Format("{0:0.00}", quoteData.open)));
                }
            }
            // The high is compared at two decimals. A value of 12 formats as "12.00" before
            // changeZero, so a cell that already holds that text after changeZero counts as
            // unchanged.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUIGAOItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("ZUIGAOItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.high)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("ZUIGAOItemName"), changeZero(string.Format("{0:0.00}", quoteData.high)));
                }
            }
            // The low follows the same rule as the high, compared and stored at two decimals.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUIDIItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("ZUIDIItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.low)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("ZUIDIItemName"), changeZero(string.Format("{0:0.00}", quoteData.low)));
                }
            }
            // "{0:0}" rounds to a whole number with no decimals. A vol of 12345.6 gives "12346",
            // so this column changes only when the rounded whole number changes.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGLIANGItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("ZONGLIANGItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.vol)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("ZONGLIANGItemName"), changeZero(string.Format("{0:0}", quoteData.vol)));
                }
            }
            // turnover is kept at two decimals, while vol above is whole-number text, so the two
            // columns update at different granularities.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGEItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("ZONGEItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.turnover)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("ZONGEItemName"), changeZero(string.Format("{0:0.00}", quoteData.turnover)));
                }
            }
            // lastVol uses the whole-number format, so 99.4 and 99.2 both read "99" and do not
            // count as a change.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("XIANLIANGItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("XIANLIANGItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.lastVol)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("XIANLIANGItemName"), changeZero(string.Format("{0:0}", quoteData.lastVol)));
                }
            }
            // MAIJIAItemName is filled from buypx. The next block fills MAIJIAMItemName from
            // sellpx, so the trailing M pairs a column with the sell-side field.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.buypx)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIAItemName"), changeZero(string.Format("{0:0.00}", quoteData.buypx)));
                }
            }
            // This block compares and stores the sell-side price sellpx under MAIJIAMItemName, at
            // two decimals.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAMItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAMItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.sellpx)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIAMItemName"), changeZero(string.Format("{0:0.00}", quoteData.sellpx)));
                }
            }
            // buysize is compared as whole-number text, mirroring the buypx column above.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.buysize)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGItemName"), changeZero(string.Format("{0:0}", quoteData.buysize)));
                }
            }
            // sellsize goes under MAILIANGMItemName, again with the trailing M for the sell-side
            // value, formatted to a whole number.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGMItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGMItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.sellsize)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGMItemName"), changeZero(string.Format("{0:0}", quoteData.sellsize)));
                }
            }
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WEIBIItemName")))
            {
                // The comparison uses the formatted orderPct. When it differs, the value added is
                // the same formatted number.
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("WEIBIItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.orderPct)))))
                {
                    // The added value matches the compared value, so what the grid shows
                    // for this column follows orderPct's digits.
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("WEIBIItemName"), changeZero(string.Format("{0:0.00}", quoteData.orderPct)));
                }
            }
            // preClose is compared like any other field, so this column is only added when the
            // pushed value's two-decimal text differs from the stored cell.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUOSHOUItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.preClose)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("ZUOSHOUItemName"), changeZero(string.Format("{0:0.00}", quoteData.preClose)));
                }
            }
            // chgPct is formatted to two decimals with no percent sign. A value of 1.5 gives
            // "1.50", and the sign is kept, so -1.5 gives "-1.50".
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGFUItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("ZHANGFUItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.chgPct)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("ZHANGFUItemName"), changeZero(string.Format("{0:0.00}", quoteData.chgPct)));
                }
            }
            // chg follows the same two-decimal rule. A move from 0.004 to -0.004 formats as "0.00"
            // and "-0.00" and so compares unequal unless changeZero maps both to one text.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGDIEItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("ZHANGDIEItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.chg)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("ZHANGDIEItemName"), changeZero(string.Format("{0:0.00}", quoteData.chg)));
                }
            }
            // amplitude is compared and stored at two decimals.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHENFUItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("ZHENFUItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.amplitude)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("ZHENFUItemName"), changeZero(string.Format("{0:0.00}", quoteData.amplitude)));
                }
            }
            // volRatio is compared at two decimals, so 1.234 and 1.231 both give "1.23" and add
            // nothing.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("LIANGBIItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("LIANGBIItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.volRatio)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("LIANGBIItemName"), changeZero(string.Format("{0:0.00}", quoteData.volRatio)));
                }
            }
            // orderDiff uses the whole-number format, which keeps the sign and rounds halves away
            // from zero, so -42.7 gives "-43" and 42.5 gives "43".
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WEICHAItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("WEICHAItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.orderDiff)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("WEICHAItemName"), changeZero(string.Format("{0:0}", quoteData.orderDiff)));
                }
            }
            // wavg is compared at two decimals like the other prices.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("JUNJIAItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("JUNJIAItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.wavg)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("JUNJIAItemName"), changeZero(string.Format("{0:0.00}", quoteData.wavg)));
                }
            }
            // uppx is compared at two decimals and enters changeRow only when its text moves.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGTINGItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("ZHANGTINGItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.uppx)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("ZHANGTINGItemName"), changeZero(string.Format("{0:0.00}", quoteData.uppx)));
                }
            }
            // downpx follows the same two-decimal rule as uppx.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("DIETINGItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("DIETINGItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.downpx)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("DIETINGItemName"), changeZero(string.Format("{0:0.00}", quoteData.downpx)));
                }
            }
            // invol is formatted with "{0:0.00}" rather than the whole-number format used for vol
            // and lastVol, so 300 appears as "300.00" before changeZero.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("NEIPANItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("NEIPANItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.invol)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("NEIPANItemName"), changeZero(string.Format("{0:0.00}", quoteData.invol)));
                }
            }
            // outvol uses the same two-decimal format as invol.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WAIPANItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("WAIPANItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.outvol)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("WAIPANItemName"), changeZero(string.Format("{0:0.00}", quoteData.outvol)));
                }
            }
            // The buy-side depth columns read bidList and bidPriceList at indices 0 to 4, in the
            // key order YI, ER, SAN, SI, WU. Each configured column reads its index, so both lists
            // need an entry at every index that a configured column uses.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGYIItemName")))
            {
                // Sizes from bidList are compared as whole-number text.
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGYIItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.bidList[0])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGYIItemName"), changeZero(string.Format("{0:0}", quoteData.bidList[0])));
                }
            }
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAYIItemName")))
            {
                // Prices from bidPriceList are compared at two decimals. Sizes and prices at one
                // index are checked independently, so a push can add the price without the size.
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAYIItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[0])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIAYIItemName"), changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[0])));
                }
            }
            // The ER columns read index 1 of bidList.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGERItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGERItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.bidList[1])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGERItemName"), changeZero(string.Format("{0:0}", quoteData.bidList[1])));
                }
            }
            // MAIJIAERItemName takes bidPriceList[1], the price paired with the size above.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAERItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAERItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[1])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIAERItemName"), changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[1])));
                }
            }
            // The SAN columns read index 2.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSANItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSANItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.bidList[2])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGSANItemName"), changeZero(string.Format("{0:0}", quoteData.bidList[2])));
                }
            }
            // bidPriceList[2] fills MAIJIASANItemName at two decimals.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASANItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIASANItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[2])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIASANItemName"), changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[2])));
                }
            }
            // The SI columns read index 3.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSIItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSIItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.bidList[3])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGSIItemName"), changeZero(string.Format("{0:0}", quoteData.bidList[3])));
                }
            }
            // bidPriceList[3] fills MAIJIASIItemName.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASIItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIASIItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[3])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIASIItemName"), changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[3])));
                }
            }
            // The WU columns read index 4, the last index read from the bid lists.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGWUItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGWUItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.bidList[4])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGWUItemName"), changeZero(string.Format("{0:0}", quoteData.bidList[4])));
                }
            }
            // bidPriceList[4] fills MAIJIAWUItemName.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAWUItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAWUItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[4])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIAWUItemName"), changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[4])));
                }
            }
            // The sell-side depth runs in reverse: the YIM columns read offerList[4] and
            // offerPriceList[4], and each later key reads one index lower, down to the WUM columns
            // at index 0. Any change to list order must keep this reversed mapping in step across
            // all ten blocks.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGYIMItemName")))
            {
                // offerList[4] is compared as whole-number text, like the bid-side sizes.
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGYIMItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.offerList[4])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGYIMItemName"), changeZero(string.Format("{0:0}", quoteData.offerList[4])));
                }
            }
            // offerPriceList[4] fills MAIJIAYIMItemName at two decimals.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAYIMItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAYIMItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[4])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIAYIMItemName"), changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[4])));
                }
            }
            // The ERM columns read index 3 of the offer lists.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGERMItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGERMItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.offerList[3])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGERMItemName"), changeZero(string.Format("{0:0}", quoteData.offerList[3])));
                }
            }
            // offerPriceList[3] fills MAIJIAERMItemName.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAERMItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAERMItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[3])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIAERMItemName"), changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[3])));
                }
            }
            // The SANM columns read index 2, the same index as the bid-side SAN columns, because
            // the middle of the reversed order lines up with the forward one.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSANMItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSANMItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.offerList[2])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGSANMItemName"), changeZero(string.Format("{0:0}", quoteData.offerList[2])));
                }
            }
            // offerPriceList[2] fills MAIJIASANMItemName.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASANMItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIASANMItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[2])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIASANMItemName"), changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[2])));
                }
            }
            // The SIM columns read index 1.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSIMItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGSIMItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.offerList[1])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGSIMItemName"), changeZero(string.Format("{0:0}", quoteData.offerList[1])));
                }
            }
            // offerPriceList[1] fills MAIJIASIMItemName.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASIMItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIASIMItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[1])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIASIMItemName"), changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[1])));
                }
            }
            // The WUM columns read index 0, the first entry of the offer lists.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGWUMItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAILIANGWUMItemName")]).Equals(changeZero(string.Format("{0:0}", quoteData.offerList[0])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAILIANGWUMItemName"), changeZero(string.Format("{0:0}", quoteData.offerList[0])));
                }
            }
            // offerPriceList[0] fills MAIJIAWUMItemName, which closes the depth section.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAWUMItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("MAIJIAWUMItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[0])))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("MAIJIAWUMItemName"), changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[0])));
                }
            }
            // turnoverRatio is compared at two decimals.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("HUANSHOUItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("HUANSHOUItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.turnoverRatio)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("HUANSHOUItemName"), changeZero(string.Format("{0:0.00}", quoteData.turnoverRatio)));
                }
            }
            // pe is compared at two decimals. Negative values keep their sign, so -8.2 gives
            // "-8.20".
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIYINGItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("SHIYINGItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.pe)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("SHIYINGItemName"), changeZero(string.Format("{0:0.00}", quoteData.pe)));
                }
            }
            // dynPb fills SHIJINGItemName at two decimals.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIJINGItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("SHIJINGItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.dynPb)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("SHIJINGItemName"), changeZero(string.Format("{0:0.00}", quoteData.dynPb)));
                }
            }
            // circulationShares uses "{0:0.00}", which has no group separator, so 1234567 gives
            // "1234567.00" with no thousands commas.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("LIUTONGItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("LIUTONGItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.circulationShares)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("LIUTONGItemName"), changeZero(string.Format("{0:0.00}", quoteData.circulationShares)));
                }
            }
            // totalShares fills KUCUNLIANGItemName with the same ungrouped two-decimal text.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("KUCUNLIANGItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("KUCUNLIANGItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.totalShares)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("KUCUNLIANGItemName"), changeZero(string.Format("{0:0.00}", quoteData.totalShares)));
                }
            }
            // circulationValue fills SHIZHIItemName at two decimals.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIZHIItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("SHIZHIItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.circulationValue)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("SHIZHIItemName"), changeZero(string.Format("{0:0.00}", quoteData.circulationValue)));
                }
            }
            // marketValue is the last field checked. The blocks add entries in source order, so
            // this one comes last in the result when several columns change.
            if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGZHIItemName")))
            {
                if (!(changeZero(stockRow.Contents[tradeBizUnity.getQuoteName("ZONGZHIItemName")]).Equals(changeZero(string.Format("{0:0.00}", quoteData.marketValue)))))
                {
                    changeRow.Contents.Add(tradeBizUnity.getQuoteName("ZONGZHIItemName"), changeZero(string.Format("{0:0.00}", quoteData.marketValue)));
                }
            }
            // The returned Row holds only the changed columns, keyed by the resolved names. It is
            // empty when nothing differs or when no checked column is configured.
            return changeRow;
        }
    }
}
