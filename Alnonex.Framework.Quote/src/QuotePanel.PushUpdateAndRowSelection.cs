/*
 * Pushes one quote into its table row, lays out the column headers and visible rows, and resolves
 * mouse clicks to a row or a price for this QuotePanel. PushQuoteToPanel runs under refresh_lock,
 * finds the row by stock id and asks PushIsChange for a diff row. It then rewrites each configured
 * column's text, writes the contents back into rowCollection and redraws the row only if it is on
 * screen. UpdateColumnHeaderRegion and UpdateRowRegion set the column StartX and regions and the
 * row Location rectangles. clickSelectRow and getClickPrice hit-test against those values, so
 * their answers reflect the most recent layout. The methods share columnCollection, rowCollection,
 * firstVisibleRowIndex, selectIndex and quickTradeFlag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;
using System.Timers;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Alnonex.Framework.Quote
{
    public partial class QuotePanel : ContainerControl
    {
        #region public methods

        /// <summary>
        /// 更新报价表中的数据
        /// </summary>
        /// <param name="quoteData">行情数据</param>
        private void PushQuoteToPanel(QuoteData quoteData)
        {
            try
            {
                // Holds refresh_lock for the whole update, so any other code that locks the same
                // object cannot interleave with the row writes and the drawing below.
                lock (refresh_lock)
                {
                    try
                    {
                        // A null or empty stock id ends the update before any lookup, so nothing
                        // is written or drawn.
                        if (quoteData.StockID == null || quoteData.StockID.Equals(""))
                            return;

                        // isIndex ends true when at least one of buypx, last or sellpx is nonzero.
                        // It decides only whether the two change columns below skip changeZero.
                        bool isIndex = false;
                        String mystockId = quoteData.StockID;
                        Row differentRow = null;

                        // Quotes for stocks that have no row in the table are dropped silently.
                        Row row = this.GetStockRow(mystockId);
                        if (row == null)
                        {
                            return;
                        }

                        if ((quoteData.buypx != (decimal)0 || quoteData.last != (decimal)0) || quoteData.sellpx != (decimal)0)
                            isIndex = true;

                        // PushIsChange compares the current row with the incoming quote and
                        // returns a Row. Only its Contents count is used here as a gate, and the
                        // whole Row is passed to DrawRow at the end.
                        differentRow = PushIsChange(row, quoteData);

                        // When PushIsChange reports no differences, the row keeps its old text and
                        // is not redrawn. A null result would throw here and end in the catch,
                        // which logs it.
                        if (differentRow.Contents.Count == 0)
                            return;

                        // Every block follows one pattern. The column's display name comes from
                        // getQuoteName, and the value is written only if that name is in
                        // quoteXMLNameList, so unconfigured columns are skipped. Prices use "0.00"
                        // (12.3 becomes "12.30") and counts use "0" (1500.6 rounds to "1501").
                        // Each value then passes through changeZero.
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("XIANJIAItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("XIANJIAItemName")] = changeZero(string.Format("{0:0.00}", quoteData.last));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("KAIPANItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("KAIPANItemName")] = changeZero(string.Format("{0:0.00}", quoteData.open));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUIGAOItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("ZUIGAOItemName")] = changeZero(string.Format("{0:0.00}", quoteData.high));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUIDIItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("ZUIDIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.low));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGLIANGItemName")))
                        {
                            // Total volume is formatted with no decimals, like the other share
                            // counts that use the "0" pattern.
                            row.Contents[tradeBizUnity.getQuoteName("ZONGLIANGItemName")] = changeZero(string.Format("{0:0}", quoteData.vol));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGEItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("ZONGEItemName")] = changeZero(string.Format("{0:0.00}", quoteData.turnover));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("XIANLIANGItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("XIANLIANGItemName")] = changeZero(string.Format("{0:0}", quoteData.lastVol));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIAItemName")] = changeZero(string.Format("{0:0.00}", quoteData.buypx));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIAMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.sellpx));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGItemName")] = changeZero(string.Format("{0:0}", quoteData.buysize));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGMItemName")] = changeZero(string.Format("{0:0}", quoteData.sellsize));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WEIBIItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("WEIBIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.orderPct));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUOSHOUItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")] = changeZero(string.Format("{0:0.00}", quoteData.preClose));
                        }

                        // With isIndex true, the percent change text is written exactly as
                        // formatted, so a true zero shows as "0.00". Otherwise it goes through
                        // changeZero like the other columns.
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGFUItemName")))
                        {
                            if (isIndex)
                                row.Contents[tradeBizUnity.getQuoteName("ZHANGFUItemName")] = string.Format("{0:0.00}", quoteData.chgPct);
                            else
                                row.Contents[tradeBizUnity.getQuoteName("ZHANGFUItemName")] = changeZero(string.Format("{0:0.00}", quoteData.chgPct));
                        }

                        // Same isIndex rule as the percent column, applied to the absolute change
                        // value.
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGDIEItemName")))
                        {
                            if (isIndex)
                                row.Contents[tradeBizUnity.getQuoteName("ZHANGDIEItemName")] = string.Format("{0:0.00}", quoteData.chg);
                            else
                                row.Contents[tradeBizUnity.getQuoteName("ZHANGDIEItemName")] = changeZero(string.Format("{0:0.00}", quoteData.chg));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHENFUItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("ZHENFUItemName")] = changeZero(string.Format("{0:0.00}", quoteData.amplitude));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("LIANGBIItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("LIANGBIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.volRatio));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WEICHAItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("WEICHAItemName")] = changeZero(string.Format("{0:0}", quoteData.orderDiff));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("JUNJIAItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("JUNJIAItemName")] = changeZero(string.Format("{0:0.00}", quoteData.wavg));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGTINGItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("ZHANGTINGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.uppx));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("DIETINGItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("DIETINGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.downpx));
                        }

                        // Inner and outer volume use the two-decimal "0.00" pattern, unlike the
                        // other volume columns, which use "0".
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("NEIPANItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("NEIPANItemName")] = changeZero(string.Format("{0:0.00}", quoteData.invol));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WAIPANItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("WAIPANItemName")] = changeZero(string.Format("{0:0.00}", quoteData.outvol));
                        }

                        // The five bid levels read bidList and bidPriceList at indexes 0 to 4. A
                        // list shorter than five throws into the catch. Columns written before
                        // that point stay changed in row, but the write-back and redraw are
                        // skipped.
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGYIItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGYIItemName")] = changeZero(string.Format("{0:0}", quoteData.bidList[0]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAYIItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIAYIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[0]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGERItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGERItemName")] = changeZero(string.Format("{0:0}", quoteData.bidList[1]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAERItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIAERItemName")] = changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[1]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSANItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGSANItemName")] = changeZero(string.Format("{0:0}", quoteData.bidList[2]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASANItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIASANItemName")] = changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[2]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSIItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGSIItemName")] = changeZero(string.Format("{0:0}", quoteData.bidList[3]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASIItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIASIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[3]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGWUItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGWUItemName")] = changeZero(string.Format("{0:0}", quoteData.bidList[4]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAWUItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIAWUItemName")] = changeZero(string.Format("{0:0.00}", quoteData.bidPriceList[4]));
                        }

                        // The M-suffixed column names take the five offer levels from offerList
                        // and offerPriceList, at indexes 0 to 4 as for the bids.
                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGYIMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGYIMItemName")] = changeZero(string.Format("{0:0}", quoteData.offerList[0]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAYIMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIAYIMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[0]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGERMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGERMItemName")] = changeZero(string.Format("{0:0}", quoteData.offerList[1]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAERMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIAERMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[1]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSANMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGSANMItemName")] = changeZero(string.Format("{0:0}", quoteData.offerList[2]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASANMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIASANMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[2]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSIMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGSIMItemName")] = changeZero(string.Format("{0:0}", quoteData.offerList[3]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASIMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIASIMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[3]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGWUMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAILIANGWUMItemName")] = changeZero(string.Format("{0:0}", quoteData.offerList[4]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAWUMItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("MAIJIAWUMItemName")] = changeZero(string.Format("{0:0.00}", quoteData.offerPriceList[4]));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("HUANSHOUItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("HUANSHOUItemName")] = changeZero(string.Format("{0:0.00}", quoteData.turnoverRatio));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIYINGItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("SHIYINGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.pe));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIJINGItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("SHIJINGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.dynPb));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("LIUTONGItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("LIUTONGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.circulationShares));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("KUCUNLIANGItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("KUCUNLIANGItemName")] = changeZero(string.Format("{0:0.00}", quoteData.totalShares));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIZHIItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("SHIZHIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.circulationValue));
                        }

                        if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGZHIItemName")))
                        {
                            row.Contents[tradeBizUnity.getQuoteName("ZONGZHIItemName")] = changeZero(string.Format("{0:0.00}", quoteData.marketValue));
                        }

                        // Finds the row's position by stock id and stores the updated contents at
                        // that position in rowCollection.
                        int nindex = this.GetRowIndex(mystockId);
                        rowCollection[nindex].Contents = row.Contents;

                        // Rows outside firstVisibleRowIndex to GetLastVisibleRowIndex() get their
                        // data updated but are not drawn here.
                        if (nindex < firstVisibleRowIndex || nindex > this.GetLastVisibleRowIndex())
                            return;

                        // DrawRow receives the position plus one (index 0 is passed as 1), the
                        // same offset clickSelectRow uses for DrawRowClear. It also receives the
                        // diff row from PushIsChange.
                        DrawRow(row, nindex + 1, differentRow);
                    }
                    catch (Exception err)
                    {
                        // Every exception inside the update is logged and swallowed, so the caller
                        // never learns that a push failed.
                        H5sdkLog.h5log.WriteLogFile(err.ToString());
                        return;
                    }
                }
            }
            finally
            {
            }
        }
        #endregion public methods

        #region private methods


        /// <summary>
        /// Lays out header regions from left to right, starting at leftPaddingNow. The fixed
        /// columns 0 to lastFixedVisibleColumnIndex go first, then the moved columns
        /// firstMovedColumnIndex to lastMovedColumnIndex. For example, with padding 20 and widths
        /// 60 and 80, StartX becomes 20 and 80 and nStartX ends at 160.
        /// </summary>
        private void UpdateColumnHeaderRegion()
        {
            // dicColumnInfo is emptied even when there are no columns, before the early return.
            dicColumnInfo.Clear();

            if (this.columnCollection.Count == 0)
                return;
            // nowShowColumn is rebuilt from scratch on each layout, so it lists only the columns
            // placed in this pass.
            if (this.nowShowColumn.Count > 0)
            {
                this.nowShowColumn.Clear();
            }
            float nStartX = this.leftPaddingNow;
            // allWidth records the right edge of the work space at layout time.
            allWidth = WorkSpaceRectangle.Right;
            for (int index = 0; index <= this.lastFixedVisibleColumnIndex; index++)
            {
                Column column = this.columnCollection[index];
                // The first fixed column that would cross the right edge ends the fixed loop. The
                // moved loop still starts from the same nStartX, so a narrower moved column can
                // still be placed.
                if (nStartX + column.ColumnWidth > WorkSpaceRectangle.Right)
                {
                    break;
                }
                // The header region sits 3 pixels below the work space top and is columnHeight
                // tall.
                column.LocationRegion = new Region(new RectangleF(nStartX, WorkSpaceRectangle.Top + 3, Convert.ToSingle(column.ColumnWidth), this.columnHeight));
                column.StartX = Convert.ToDouble(nStartX);
                nStartX += Convert.ToSingle(column.ColumnWidth);

                // HeaderName is the key, so if two columns share a name only the first is kept in
                // nowShowColumn, although both get regions.
                if (!this.nowShowColumn.Keys.Contains(column.HeaderName))
                {
                    this.nowShowColumn.Add(column.HeaderName, column);
                }
            }


            // The moved-column bounds are refreshed here. The loop starts at the existing
            // firstMovedColumnIndex field and ends at the freshly computed lastMovedColumnIndex.
            this.firstColumnVisibleCount = this.GetFirstLastMovedColumnIndex();
            this.lastMovedColumnIndex = this.GetLastMovedColumnIndex();
            for (int i = this.firstMovedColumnIndex; i <= this.lastMovedColumnIndex; i++)
            {
                // A negative start index, or an index past the end of columnCollection, stops the
                // moved loop instead of throwing.
                if (i < 0)
                    break;

                if (this.columnCollection.Count <= i || this.columnCollection.Count <= 0)
                {
                    break;
                }
                Column column = this.columnCollection[i];
                // As with the fixed columns, the first moved column that does not fully fit ends
                // placement.
                if (nStartX + column.ColumnWidth > WorkSpaceRectangle.Right)
                {
                    break;
                }
                column.LocationRegion = new Region(new RectangleF(nStartX, WorkSpaceRectangle.Y + 3, Convert.ToSingle(column.ColumnWidth), this.columnHeight));
                column.StartX = nStartX;
                nStartX += Convert.ToSingle(column.ColumnWidth);

                if (!this.nowShowColumn.Keys.Contains(column.HeaderName))
                {
                    this.nowShowColumn.Add(column.HeaderName, column);
                }
            }

            // The visible width is 30 plus the widths of every column placed in nowShowColumn, as
            // computed by GetNowShowColumnWidth.
            this.nowColumnVisibleWidth = this.GetNowShowColumnWidth();
        }

        /// <summary>
        /// Gives each visible row a Location rectangle that clickSelectRow later hit-tests.
        /// paramFirstVisibleRowIndex is used only in the count check below. The loop itself runs
        /// from the firstVisibleRowIndex field to GetLastVisibleRowIndex().
        /// </summary>
        private void UpdateRowRegion(int paramFirstVisibleRowIndex)
        {
            try
            {
                // Rows start one pixel below the header band. With columnHeight 24 the first row's
                // top is at 25.
                float nStartY = this.columnHeight + 1;    //报价表的顶部
                // Rows start 20 pixels in from the left, leaving the star column free. The same 20
                // appears in isSelectRowLocation.
                int nStartX = 20;        //星标区

                // Layout is skipped when there are fewer rows than the requested first index plus
                // one. For example, a request for index 10 with 10 rows does nothing.
                if (this.rowCollection.Count < paramFirstVisibleRowIndex + 1)
                    return;

                if (this.rowCollection.Count < 0)
                    return;

                // sLastVisibleRowIndex and allowVisibleRowCount are refreshed before the loop,
                // which calls GetLastVisibleRowIndex() again on every pass.
                this.sLastVisibleRowIndex = GetLastVisibleRowIndexS();

                this.allowVisibleRowCount = this.GetAllowVisibleRowCount();

                for (int index = this.firstVisibleRowIndex; index <= this.GetLastVisibleRowIndex(); index++)
                {
                    if (this.rowCollection.Count < index)
                    {
                        break;
                    }

                    if (this.firstVisibleRowIndex < 0)
                    {
                        break;
                    }

                    // Each row is WorkSpaceRectangle.Width - 20 wide and SpaceSize.Height tall,
                    // and rows are stacked with no gap. With height 20 the rows' tops fall at 25,
                    // 45, 65 and so on.
                    this.rowCollection[index].Location = new Rectangle(new Point(nStartX, Convert.ToInt32(nStartY)), new Size(WorkSpaceRectangle.Width - 20, Convert.ToInt32(this.SpaceSize.Height)));
                    nStartY = nStartY + this.SpaceSize.Height;
                }
            }
            catch (Exception err)
            {
                // Errors are logged and swallowed, so rows placed before the failure keep their
                // new Location.
                H5sdkLog.h5log.WriteLogFile(err.ToString());
            }

        }

        /// <summary>
        /// 点击的是报价表
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool isSelectRowLocation(Point point)
        {
            // The point counts when X is in the range (20, work space width] and Y is below one
            // row height but above the work space height. For example, (15, 50) is rejected
            // because it lies in the star column.
            if (point.X > 20 && (point.X <= this.WorkSpaceRectangle.Width) && (point.Y > this.SpaceSize.Height) && (point.Y < this.WorkSpaceRectangle.Height))
                return true;
            else
                return false;

        }

        /// <summary>
        /// Sums the widths in nowShowColumn on top of a base of 30. Two columns of 60 and 80 give
        /// 170.
        /// </summary>
        private double GetNowShowColumnWidth()
        {
            double result = 30;

            foreach (string headerName in this.nowShowColumn.Keys)
            {
                Column column = this.nowShowColumn[headerName];
                result += column.ColumnWidth;
            }

            return result;
        }

        /// <summary>
        /// Returns true when the click moves the selection to a different visible row, or when the
        /// already selected row is clicked with a clickCount other than 1. It returns false for a
        /// single click on the current row, a click on no row, or an empty table. Hits are tested
        /// against the Location rectangles set by UpdateRowRegion.
        /// </summary>
        public bool clickSelectRow(Point point, int clickCount)
        {
            if (this.rowCollection.Count == 0)
                return false;
            else
            {
                int endIndex = GetLastVisibleRowIndex();
                for (int index = this.firstVisibleRowIndex; index <= endIndex; index++)
                {
                    if (index < 0)
                    {
                        break;
                    }

                    if (this.rowCollection[index].Location.Contains(point))
                    {
                        if (this.selectIndex != index)
                        {
                            // If selectIndex no longer points inside rowCollection, the scan stops
                            // and returns false with the selection unchanged.
                            if (this.rowCollection.Count <= this.selectIndex)
                            {
                                break;
                            }

                            // 图形化选中行
                            this.DrawRowClear(this.rowCollection[this.selectIndex], this.selectIndex + 1, false);
                            // Only the old row's highlight is cleared here. The new index is
                            // stored, and drawing it as selected is left to the caller.
                            this.selectIndex = index;

                            return true;
                        }
                        else
                        {
                            if (clickCount != 1)        //双击，才直接跳转
                                return true;
                            else
                                return false;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Finds the column under point.X using the StartX and ColumnWidth set by
        /// UpdateColumnHeaderRegion, checking the fixed columns first and then the moved ones. If
        /// the column is MAIJIA, quickTradeFlag becomes "卖价"; if it is MAIJIAM, it becomes "买价". It
        /// then returns that column's text in the selected row as a decimal, so "12.30" gives
        /// 12.30.
        /// </summary>
        public decimal getClickPrice(Point point)
        {
            int endIndex;
            for (int index = 0; index <= this.lastFixedVisibleColumnIndex; index++)
            {
                if (point.X >= columnCollection[index].StartX && point.X < (columnCollection[index].StartX + columnCollection[index].ColumnWidth))
                {
                    if (columnCollection[index].HeaderName.Equals(tradeBizUnity.getQuoteName("MAIJIAItemName")))
                    {
                        quickTradeFlag = "卖价";
                        string _str = RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAItemName")];
                        // The dash placeholder returns 0 without parsing. Any other non-numeric
                        // text makes Convert.ToDecimal throw, and nothing here catches it.
                        if (_str.Equals("—"))
                            return 0;

                        return Convert.ToDecimal(_str);
                    }

                    if (columnCollection[index].HeaderName.Equals(tradeBizUnity.getQuoteName("MAIJIAMItemName")))
                    {
                        quickTradeFlag = "买价";
                        string _str = RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAMItemName")];
                        if (_str.Equals("—"))
                            return 0;

                        return Convert.ToDecimal(_str);
                    }
                }
            }

            // The end of the moved range is recomputed from GetLastMovedColumnIndex() rather than
            // read from lastMovedColumnIndex.
            endIndex = GetLastMovedColumnIndex();
            for (int index = this.firstMovedColumnIndex; index <= endIndex; index++)
            {
                // A starting index beyond the column count ends the scan at once.
                if (this.columnCollection.Count <= this.firstMovedColumnIndex)
                {
                    break;
                }
                if (point.X >= columnCollection[index].StartX && point.X < (columnCollection[index].StartX + columnCollection[index].ColumnWidth))
                {
                    if (columnCollection[index].HeaderName.Equals(tradeBizUnity.getQuoteName("MAIJIAItemName")))
                    {
                        quickTradeFlag = "卖价";
                        string _str = RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAItemName")];
                        if (_str.Equals("—"))
                            return 0;

                        return Convert.ToDecimal(_str);
                    }
                    if (columnCollection[index].HeaderName.Equals(tradeBizUnity.getQuoteName("MAIJIAMItemName")))
                    {
                        quickTradeFlag = "买价";
                        string _str = RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAMItemName")];
                        if (_str.Equals("—"))
                            return 0;

                        return Convert.ToDecimal(_str);
                    }
                }
            }

            // A point over any other column, or over no column, returns 0 and leaves
            // quickTradeFlag as it was.
            return 0;
        }
        #endregion private methods
    }
}
