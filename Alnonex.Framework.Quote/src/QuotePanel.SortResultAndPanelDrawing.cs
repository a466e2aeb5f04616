/*
 * Refills the on-screen rows of the quote panel from a sorted list of quote records, then repaints
 * the panel through an off-screen buffer. Ref_CodeSort works out which row slots the current
 * scroll offset exposes and fills each one it can from the matching QuoteData. It then notifies
 * quoteCodeChangeBJP, updates row regions, calls DrawQuotePanel and Register, all while holding
 * refresh_lock. DrawQuotePanel takes the same lock again, which works because a C# lock can be
 * re-entered by the thread that already holds it. DrawLeftRec paints the left strip for
 * DrawQuotePanel, and initColumnDic records where a named column starts and how wide it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Alnonex.Framework.Quote.ChartElement;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.Framework.EvviTor;
using System.Data.SQLite;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 行情面板
    /// </summary>
    public partial class QuotePanel : ContainerControl
    {
        /// <summary>
        /// sender is read in order: its element 0 goes to row slot downMoveCount, element 1 to the
        /// next slot, and so on. The list must therefore already be in display order and begin at
        /// the first visible row. Nothing changes when rowCollection is empty or sender is null.
        /// </summary>
        public void Ref_CodeSort(List<QuoteData> sender)
        {
            // Holding refresh_lock for the whole rebuild and repaint keeps any other code that
            // locks it, including DrawQuotePanel called from another thread, from seeing rows half
            // replaced.
            lock (refresh_lock)
            {
                // mark is worked out per record from its prices and cleared at the end of each
                // pass, so one record never affects the next.
                bool mark = false;
                int all_row_count = rowCollection.Count;
                int start_pos = 0;
                int end_pos = 0;
                // There are no row slots to fill, so the method returns before touching anything.
                if (!(all_row_count > 0)) return;
                else
                {
                    // All rows fit on screen, so the range runs from the scroll offset to the last
                    // slot.
                    if (all_row_count <= allowVisibleRowCount)
                    {
                        start_pos = downMoveCount;
                        end_pos = all_row_count;
                    }
                    else
                    {
                        // Example with 25 slots, 20 visible rows and downMoveCount 10: 10+20+1 =
                        // 31 exceeds 25, so end_pos becomes 25 and only slots 10 to 24 are
                        // touched.
                        if (downMoveCount + allowVisibleRowCount + 1 > all_row_count)
                        {
                            start_pos = downMoveCount;
                            end_pos = all_row_count;
                        }
                        else
                        {
                            start_pos = downMoveCount;
                            // The range covers allowVisibleRowCount + 1 slots, one past the
                            // visible count, and it stays within rowCollection because this branch
                            // is taken only when that sum fits.
                            end_pos = downMoveCount + allowVisibleRowCount + 1;
                            // Example with 50 slots, 20 visible rows, downMoveCount 10 and 15
                            // records: end_pos starts at 31, but 15+10 = 25 is smaller, so slots
                            // 10 to 24 are filled from records 0 to 14.
                            if ((sender.Count + downMoveCount) < end_pos)
                            {
                                end_pos = sender.Count + downMoveCount;
                            }
                        }
                        
                    }
                }
                List<QuoteData> qd_list = new List<QuoteData>();
                QuoteData qd = null;
                qd_list = sender;

                Row r = null;
                // A null list stops here, after the range is computed but before any row or
                // collection is changed.
                if (qd_list == null)
                    return;
                for (int i = start_pos; i < end_pos; i++)
                {
                    // A new Row object is built for every slot, so nothing from the row previously
                    // stored at that slot carries over into the new contents.
                    r = new Row();
                    // p maps the slot index back to the record index; because i starts at
                    // downMoveCount, p starts at 0 and rises by one per slot.
                    int p = i - downMoveCount;
                    if (p < 0)
                    {
                        break;
                    }
                    // The loop stops when sender runs out of records, and the remaining slots in
                    // the range keep the rows they already had.
                    if (!(qd_list.Count > p))
                    {
                        break;
                    }
                    qd = qd_list[p];
                    // A null record also ends the loop, so later slots keep their old rows even if
                    // later records are present.
                    if (qd == null)
                    {
                        //缓存
                        break;
                    }
                    // The condition is true when any of buypx, last or sellpx is non-zero.
                    // Example: buypx 0, last 0 and sellpx 10.5 set mark; all three at zero leave
                    // it false.
                    if ((!(qd.buypx == decimal.Zero && qd.last == decimal.Zero)) || qd.sellpx != decimal.Zero)
                        mark = true;
                    // The code and name columns are always written; every other column below is
                    // written only when its display name is listed in GlobalData.quoteXMLNameList.
                    r.Contents[tradeBizUnity.getQuoteName("DAIMAItemName")] = changeZero(Convert.ToString(qd.StockID));
                    // Each code shown is added to optionalStockCodeCollection once; the Contains
                    // check keeps repeated sorts from adding duplicates.
                    if (!optionalStockCodeCollection.Contains(qd.StockID))
                    {
                        optionalStockCodeCollection.Add(qd.StockID);
                    }
                    // MainIndex carries the code as text and is the value written to the log for
                    // this slot.
                    r.MainIndex = Convert.ToString(qd.StockID);

                    r.Contents[tradeBizUnity.getQuoteName("MINGCHENGItemName")] = changeZero(Convert.ToString(qd.StockName));
                    // Prices and ratios use the 0.00 pattern and volumes the 0 pattern, and nearly
                    // every result passes through changeZero before it is stored under the
                    // column's display name.
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("XIANJIAItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("XIANJIAItemName")] = changeZero(string.Format("{0:0.00}", qd.last));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("KAIPANItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("KAIPANItemName")] = changeZero(string.Format("{0:0.00}", qd.open));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUIGAOItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("ZUIGAOItemName")] = changeZero(string.Format("{0:0.00}", qd.high));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUIDIItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("ZUIDIItemName")] = changeZero(string.Format("{0:0.00}", qd.low));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGLIANGItemName")))
                    {
                        // The 0 pattern rounds to a whole number, so a volume of 1234.6 is stored
                        // as the text 1235.
                        r.Contents[tradeBizUnity.getQuoteName("ZONGLIANGItemName")] = changeZero(string.Format("{0:0}", qd.vol));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGEItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("ZONGEItemName")] = changeZero(string.Format("{0:0.00}", qd.turnover));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("XIANLIANGItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("XIANLIANGItemName")] = changeZero(string.Format("{0:0}", qd.lastVol));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIAItemName")] = changeZero(string.Format("{0:0.00}", qd.buypx));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAMItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIAMItemName")] = changeZero(string.Format("{0:0.00}", qd.sellpx));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGItemName")] = changeZero(string.Format("{0:0}", qd.buysize));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGMItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGMItemName")] = changeZero(string.Format("{0:0}", qd.sellsize));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WEIBIItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("WEIBIItemName")] = changeZero(string.Format("{0:0.00}", qd.orderPct));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZUOSHOUItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")] = changeZero(string.Format("{0:0.00}", qd.preClose));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGFUItemName")))
                    {
                        // When the record has a non-zero price (mark true) the change percent is
                        // stored exactly as formatted, skipping changeZero; otherwise it goes
                        // through changeZero like the other columns.
                        if (mark)
                            r.Contents[tradeBizUnity.getQuoteName("ZHANGFUItemName")] = string.Format("{0:0.00}", qd.chgPct);
                        else
                            r.Contents[tradeBizUnity.getQuoteName("ZHANGFUItemName")] = changeZero(string.Format("{0:0.00}", qd.chgPct));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGDIEItemName")))
                    {
                        // The change amount follows the same rule as the change percent:
                        // changeZero is skipped whenever mark is true.
                        if (mark)
                            r.Contents[tradeBizUnity.getQuoteName("ZHANGDIEItemName")] = string.Format("{0:0.00}", qd.chg);
                        else
                            r.Contents[tradeBizUnity.getQuoteName("ZHANGDIEItemName")] = changeZero(string.Format("{0:0.00}", qd.chg));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHENFUItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("ZHENFUItemName")] = changeZero(string.Format("{0:0.00}", qd.amplitude));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("LIANGBIItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("LIANGBIItemName")] = changeZero(string.Format("{0:0.00}", qd.volRatio));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WEICHAItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("WEICHAItemName")] = changeZero(string.Format("{0:0}", qd.orderDiff));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("JUNJIAItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("JUNJIAItemName")] = changeZero(string.Format("{0:0.00}", qd.wavg));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZHANGTINGItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("ZHANGTINGItemName")] = changeZero(string.Format("{0:0.00}", qd.uppx));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("DIETINGItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("DIETINGItemName")] = changeZero(string.Format("{0:0.00}", qd.downpx));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("NEIPANItemName")))
                    {
                        // The inner and outer volume columns use the 0.00 pattern, unlike the
                        // other volume columns in this method.
                        r.Contents[tradeBizUnity.getQuoteName("NEIPANItemName")] = changeZero(string.Format("{0:0.00}", qd.invol));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("WAIPANItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("WAIPANItemName")] = changeZero(string.Format("{0:0.00}", qd.outvol));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGYIItemName")))
                    {
                        // The five bid levels read bidList and bidPriceList at indexes 0 to 4, so
                        // when these columns are configured each list needs at least five entries,
                        // otherwise an index exception leaves the method; the lock is still
                        // released.
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGYIItemName")] = changeZero(string.Format("{0:0}", qd.bidList[0]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAYIItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIAYIItemName")] = changeZero(string.Format("{0:0.00}", qd.bidPriceList[0]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGERItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGERItemName")] = changeZero(string.Format("{0:0}", qd.bidList[1]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAERItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIAERItemName")] = changeZero(string.Format("{0:0.00}", qd.bidPriceList[1]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSANItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGSANItemName")] = changeZero(string.Format("{0:0}", qd.bidList[2]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASANItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIASANItemName")] = changeZero(string.Format("{0:0.00}", qd.bidPriceList[2]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSIItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGSIItemName")] = changeZero(string.Format("{0:0}", qd.bidList[3]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASIItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIASIItemName")] = changeZero(string.Format("{0:0.00}", qd.bidPriceList[3]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGWUItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGWUItemName")] = changeZero(string.Format("{0:0}", qd.bidList[4]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAWUItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIAWUItemName")] = changeZero(string.Format("{0:0.00}", qd.bidPriceList[4]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGYIMItemName")))
                    {
                        // The offer side mirrors the bid side, reading offerList and
                        // offerPriceList at indexes 0 to 4 with the same five-entry requirement.
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGYIMItemName")] = changeZero(string.Format("{0:0}", qd.offerList[0]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAYIMItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIAYIMItemName")] = changeZero(string.Format("{0:0.00}", qd.offerPriceList[0]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGERMItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGERMItemName")] = changeZero(string.Format("{0:0}", qd.offerList[1]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAERMItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIAERMItemName")] = changeZero(string.Format("{0:0.00}", qd.offerPriceList[1]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSANMItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGSANMItemName")] = changeZero(string.Format("{0:0}", qd.offerList[2]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASANMItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIASANMItemName")] = changeZero(string.Format("{0:0.00}", qd.offerPriceList[2]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGSIMItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGSIMItemName")] = changeZero(string.Format("{0:0}", qd.offerList[3]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIASIMItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIASIMItemName")] = changeZero(string.Format("{0:0.00}", qd.offerPriceList[3]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAILIANGWUMItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAILIANGWUMItemName")] = changeZero(string.Format("{0:0}", qd.offerList[4]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("MAIJIAWUMItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("MAIJIAWUMItemName")] = changeZero(string.Format("{0:0.00}", qd.offerPriceList[4]));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("HUANSHOUItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("HUANSHOUItemName")] = changeZero(string.Format("{0:0.00}", qd.turnoverRatio));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIYINGItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("SHIYINGItemName")] = changeZero(string.Format("{0:0.00}", qd.pe));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIJINGItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("SHIJINGItemName")] = changeZero(string.Format("{0:0.00}", qd.dynPb));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("LIUTONGItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("LIUTONGItemName")] = changeZero(string.Format("{0:0.00}", qd.circulationShares));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("KUCUNLIANGItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("KUCUNLIANGItemName")] = changeZero(string.Format("{0:0.00}", qd.totalShares));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("SHIZHIItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("SHIZHIItemName")] = changeZero(string.Format("{0:0.00}", qd.circulationValue));
                    }
                    if (GlobalData.quoteXMLNameList.Contains(tradeBizUnity.getQuoteName("ZONGZHIItemName")))
                    {
                        r.Contents[tradeBizUnity.getQuoteName("ZONGZHIItemName")] = changeZero(string.Format("{0:0.00}", qd.marketValue));
                    }
                    // isInit is set before the row is stored, so the slot is marked as filled at
                    // the moment it replaces the old row.
                    r.isInit = true;
                    // The row at slot i is replaced in place; i stays below rowCollection.Count
                    // because end_pos never exceeds it in any of the three range cases.
                    rowCollection[i] = r;
                    // Each stored code is logged together with its slot index.
                    GlobalData.WriteLogToFile("排序代码："+r.MainIndex+"代码索引："+i);
                    r = null;
                    // mark is cleared so the next record is judged only on its own prices.
                    mark = false;
                }
                // Once all rows are replaced, the selected code with a ",BJP" suffix goes to
                // quoteCodeChangeBJP; row regions are then recomputed from firstVisibleRowIndex
                // before the repaint, and Register runs last.
                quoteCodeChangeBJP.Invoke(getSelectCode() + ",BJP", null);
                UpdateRowRegion(firstVisibleRowIndex);
                DrawQuotePanel();
                Register();
            }

        }
        /// <summary>
        /// Paints the whole client area into an off-screen buffer and copies it to _graphics in one
        /// step, so partial drawing is never shown.
        /// </summary>
        private void DrawQuotePanel()
        {
            lock (refresh_lock)
            {
                BufferedGraphics bufferGraphics = null;
                BufferedGraphicsContext bufferContext = null;
                try
                {
                    // 建立一个缓冲区给视窗.
                    bufferContext = BufferedGraphicsManager.Current;
                    // The buffer covers ClientRectangle and targets _graphics, so nothing drawn to
                    // g appears on screen until Render is called.
                    bufferGraphics = bufferContext.Allocate(this._graphics, this.ClientRectangle);
                    // 取得Graphics
                    Graphics g = bufferGraphics.Graphics;
                    // 清除Client区域.
                    this.BackColor = Color.FromArgb(18, 18, 18);

                    // Clearing comes first because each later call paints over what came before;
                    // the order left strip, header, rows, tabs, scrollbar decides what ends up on
                    // top.
                    g.Clear(BackColor);

                    //绘制左侧定位点图形
                    this.DrawLeftRec(g);

                    //绘制表头
                    this.DrawColumnHeader(g);

                    //绘制行
                    this.DrawRows(g);
                    //绘制表签
                    this.DrawAllTabs(g);                    
                    // The scrollbar is drawn only when the total exceeds what fits: 30 rows with
                    // 20 visible draws it, while 20 rows with 20 visible does not.
                    if (allRowCounts> GetAllowVisibleRowCount())
                    {
                        this.DrawVerScrollbar(g);
                    }
                    // Render copies the finished frame from the buffer to _graphics.
                    bufferGraphics.Render();

                }
                catch
                {
                    // Any exception during drawing is swallowed and the frame is skipped; the
                    // finally block still disposes the buffer.
                    return;
                }
                finally
                {
                    // Only the buffer is disposed here; the context from
                    // BufferedGraphicsManager.Current is the application's shared one and is not
                    // disposed.
                    if (bufferGraphics != null)
                    {
                        bufferGraphics.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// 绘制左侧框和定位图形
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawLeftRec(Graphics graphics)
        {

            // The strip is filled with the same dark color as the panel background, and both bands
            // are painted on top of it.
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(18, 18, 18)), LeftSetRectangle);
            ///变幻图形
        graphics.FillPolygon(new SolidBrush(Color.FromArgb(246, 194, 79)), new Point[] {  
            new Point(WorkSpaceRectangle.Left,WorkSpaceRectangle.Top+20),  
            new Point(WorkSpaceRectangle.Left+20,WorkSpaceRectangle.Top),  
            new Point(WorkSpaceRectangle.Left+20,WorkSpaceRectangle.Top+140),  
            new Point(WorkSpaceRectangle.Left,WorkSpaceRectangle.Top+120), }, FillMode.Alternate);


            // The gold band above is 20 pixels wide and runs from the workspace top to Top+140,
            // with slanted ends. The label positions here are fixed client coordinates, not
            // offsets from WorkSpaceRectangle, so they do not follow it if it moves.
            PointF pointf = new PointF(2, 50);

            StringFormat vformat = new StringFormat();
            // DirectionVertical draws the text from top to bottom so it fits inside the 20-pixel
            // strip.
            vformat.FormatFlags = StringFormatFlags.DirectionVertical;

            SolidBrush solidBrush = new SolidBrush(Color.FromArgb(52, 52, 52));

            // The first label is drawn in black on the gold band.
            graphics.DrawString("行 情", labelFont, Brushes.Black, pointf, vformat);
            solidBrush.Dispose();


            ///变幻图形
            graphics.FillPolygon(new SolidBrush(Color.FromArgb(30, 31, 32)), new Point[] {  
            new Point(WorkSpaceRectangle.Left,WorkSpaceRectangle.Top+140),  
            new Point(WorkSpaceRectangle.Left+10,WorkSpaceRectangle.Top+130),  
            new Point(WorkSpaceRectangle.Left+20,WorkSpaceRectangle.Top+140),  
            new Point(WorkSpaceRectangle.Left+20,WorkSpaceRectangle.Top+260),  
            new Point(WorkSpaceRectangle.Left,WorkSpaceRectangle.Top+240), }, FillMode.Alternate);

            // The second band runs from Top+130 to Top+260 with a notch at Left+10, Top+130. It is
            // painted after the first band and overlaps its lower end. Its label sits at y 170 and
            // uses the same vertical format.
            PointF pointf1 = new PointF(2, 170);
            // solidBrush10 is a field, not one of the brushes created in this method, so its color
            // is set elsewhere.
            graphics.DrawString("设 置", labelFont, solidBrush10, pointf1, vformat);


        }
 
        /// <summary>
        /// Stores a column's start and width under its name. A repeated name replaces the earlier
        /// entry, where a plain Add would throw on the duplicate key.
        /// </summary>
        private void initColumnDic(double start, double width, string columnName)
        {
            ColumnLocation c = new ColumnLocation(start, width);

            if (dicColumnInfo.Keys.Contains(columnName))
            {
                dicColumnInfo[columnName] = c;
            }
            else
            {
                dicColumnInfo.Add(columnName, c);
            }
        }
    }
}
