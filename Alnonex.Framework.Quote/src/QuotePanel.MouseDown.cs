/*
 * Handles mouse presses on the quote panel by testing the press point against a chain of screen
 * rectangles in a fixed order; only the first matching region acts. A left press in the
 * column-header strip scrolls the columns left or records a header press. Elsewhere, a single left
 * click first notifies SingleClickStockEvent for the row under the point, then scrolls columns or
 * rows, selects a row, opens a block menu, or switches the shown code type. A double click selects
 * the row and raises DoubleClickStockEvent. Any other button selects a row and opens one of four
 * context menus, chosen from the selected row's code. Column scrolling is kept in rightMoveCount
 * and row scrolling in downMoveCount, while code-type state is written to tradeBizUnity and to
 * static GlobalData fields, so the rest of the program shares it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alnonex.Framework.Quote.ChartElement;
using AddIns_Global_View;


namespace Alnonex.Framework.Quote
{
    public partial class QuotePanel : ContainerControl
    {

        #region 报价系统内部函数
        /// <summary>
        /// Overrides the base press handler and never calls base.OnMouseDown, so the base MouseDown
        /// event is not raised for presses on this panel. The else-if chains below are tested in
        /// order and only the first match acts, so reordering branches changes which region wins
        /// where rectangles overlap.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The visible row count is recomputed on every press, before any branch reads
            // allowVisibleRowCount. The scroll guards and selection clamps below therefore use the
            // panel's current size rather than a value from an earlier layout.
            nowallowVisibleRowCount = GetnowAllowVisibleRowCount();
            allowVisibleRowCount = nowallowVisibleRowCount;
            // Focus is taken before any test, so key handling follows the click even for presses
            // that return early below.
            this.Focus();
            // Only the left button enters this branch. Right, middle and extra buttons all fall to
            // the context-menu branch at the end.
            if (e.Button == MouseButtons.Left)
            {
                // The press point is stored in the btpt field, not in a local, so it outlives this
                // call. The header test reads btpt, while the rest of the left branch works on its
                // own copy p.
                btpt = e.Location;
                // This is the column-header strip: workSpaceWidth wide and colunmNameHight tall,
                // starting at the top-left corner. In it only the left scroll arrow acts at once;
                // every other header hit just sets headerPressed. The button test repeats the outer check
                // and never changes the result.
                if (btpt.X <= this.workSpaceWidth && btpt.Y <= colunmNameHight && btpt.X >= 0 && btpt.Y >= 0 && e.Button == MouseButtons.Left)
                {
                    //picLeft
                    if (LeftRectangle.Contains(btpt))
                    {
                        // With no columns there is nothing to scroll, so the press is dropped
                        // before the counter is touched.
                        if (columnCollection.Count == 0)
                            return;
                        // rightMoveCount counts the scrollable columns shifted out to the left. It
                        // is only lowered while above zero, so it never becomes negative.
                        if (rightMoveCount > 0)
                        {
                            rightMoveCount--;
                            // The first scrolled column shown sits just after the fixed columns,
                            // offset by the scroll count. With lastFixedVisibleColumnIndex 2 and
                            // rightMoveCount lowered from 4 to 3, firstMovedColumnIndex becomes 3
                            // + 2 + 1 = 6.
                            firstMovedColumnIndex = rightMoveCount + lastFixedVisibleColumnIndex + 1;
                            // The header region is rebuilt from the new firstMovedColumnIndex
                            // before the full redraw, so the repaint lays out the headers for the
                            // new scroll position.
                            UpdateColumnHeaderRegion();
                            DrawQuotePanel();
                        }
                    }

                    else
                    {
                        // The press is only recorded here. Whatever header action follows, such as
                        // sorting or dragging, is decided by code that reads headerPressed later.
                        headerPressed = true;
                    }
                }
                else
                {
                    // Every test in the rest of the left branch uses p, a copy of the press
                    // location.
                    Point p = e.Location;

                    // WinForms raises MouseDown for each press, with Clicks 1 on the first press
                    // of a double click and 2 on the second. A double click therefore runs all of
                    // case 1 first and then case 2. A triple click or higher count matches neither
                    // case and does nothing.
                    switch (e.Clicks)
                    {
                        case 1:
                            // Rows are scanned for the first one whose bounds hold the point. The
                            // break ends only this loop, so the region chain below still runs for
                            // the same press even after a row was hit.
                            foreach (Row row in rowCollection)
                            {
                                if (row.Location.Contains(p))
                                {
                                    // The event is raised only when it has a subscriber; otherwise
                                    // a row hit has no effect here.
                                    if (this.SingleClickStockEvent != null)
                                    {
                                        StockCodeEventArgs stockCodeEventArgs = new StockCodeEventArgs();
                                        // The code sent out is the row cell keyed by whatever
                                        // getQuoteName returns for its argument, read straight
                                        // from row.Contents; no selection is changed on this path.
                                        stockCodeEventArgs.StockCode = row.Contents[tradeBizUnity.getQuoteName("DAIMAItemName")];
                                        SingleClickStockEvent(this, stockCodeEventArgs);

                                    }
                                    break;
                                }
                            }
                            // This is the same one-column left step as in the header strip. It is
                            // reached for presses on LeftRectangle that lie outside that strip's
                            // bounds.
                            if (LeftRectangle.Contains(p))
                            {
                                if (columnCollection.Count == 0)
                                    return;
                                if (rightMoveCount > 0)
                                {
                                    rightMoveCount--;
                                    firstMovedColumnIndex = rightMoveCount + lastFixedVisibleColumnIndex + 1;
                                    UpdateColumnHeaderRegion();
                                    DrawQuotePanel();
                                }
                            }
                            //PRBJP
                            else if (isSelectRowLocation(p))
                            {
                                // Only when clickSelectRow(p, 1) returns true is the row at
                                // selectIndex redrawn, by itself, with selectIndex + 1 passed as
                                // its position, instead of repainting the whole panel.
                                if (clickSelectRow(p, 1))
                                {
                                    // 绘制选中行
                                    DrawRow(rowCollection[selectIndex], selectIndex + 1, null);
                                }

                                // The code-change callback fires whenever the press lands in the
                                // row area, whether or not clickSelectRow returned true. It
                                // receives getSelectCode() joined by a comma to a fixed tag, and
                                // null as its second argument.
                                if (quoteCodeChangeBJP != null)
                                {
                                    quoteCodeChangeBJP(getSelectCode() + "," + "BJP", null);
                                }

                                // 点击的是竖直方向行头的部分，		    
                            }
                            //QuoteSetOnClick
                            else if (LeftSetRectangle.Contains(p) && p.Y > 130)
                            {
                                // This branch needs the point both inside LeftSetRectangle and
                                // below y = 130. The handler receives this panel and null
                                // arguments.
                                QuoteSetOnClick(this, null);
                            }//right
                            else if (RightRectangle.Contains(p))
                            {
                                // An empty column set leaves nothing to scroll right.
                                if (columnCollection.Count == 0)
                                    return;
                                // dd is the largest scroll count allowed to the right, rebuilt
                                // from the current state on each press. With 30 columns,
                                // lastMovedColumnIndex 20 and rightMoveCount 4, dd = 30 - 20 + 4 -
                                // 1 = 13.
                                int dd = this.columnCollection.Count - lastMovedColumnIndex
                                       + rightMoveCount - 1;
                                // The counter grows only while it is strictly below dd, so one
                                // step can bring it to dd but never past it.
                                if (rightMoveCount < dd)
                                {
                                    this.rightMoveCount++;
                                    // This uses the same mapping as the left step, so the first
                                    // scrolled column moves one place to the right.
                                    firstMovedColumnIndex = rightMoveCount + lastFixedVisibleColumnIndex + 1;
                                    UpdateColumnHeaderRegion();
                                    DrawQuotePanel();
                                }
                            }//BArrowRectangle
                            else if (BAllRectangle.Contains(p)
                                && (this.BArrowRectangle.X >= p.X
                                || !(p.X < this.BArrowRectangle.X + this.BArrowRectangle.Width)))
                            {
                                // This branch takes presses in the horizontal track at or left of
                                // the thumb's left edge, or at or past its right edge. Presses on
                                // the thumb body fail the condition and fall to later branches. An
                                // empty column set returns before any paging.
                                if (columnCollection.Count == 0)
                                    return;

                                // A point strictly left of the thumb pages back. Every other point
                                // reaching this branch is handled as a page to the right.
                                if (p.X < this.BArrowRectangle.X)
                                {
                                    // 点击滚动条之前的灰色部分	
                                    if (!(this.rightMoveCount > 0))
                                    {
                                        // The view is already at the leftmost offset, so there is
                                        // nothing to page back.
                                        return;
                                    }

                                    // The pixel gap between the press and the thumb is scaled by
                                    // columns per track pixel and rounded up. With the thumb at
                                    // 300, the press at 240, 30 columns, and
                                    // WorkSpaceRectangle.Width - lastTabS - 25 equal to 600, the
                                    // result is ceil(60 * 30 / 600) = 3 columns. The float cast
                                    // keeps the fraction, so a small positive result still becomes
                                    // one column.
                                    int movecount =
                                        (int)(Math.Ceiling((this.BArrowRectangle.X - p.X)
                                        * (float)(columnCollection.Count) / (WorkSpaceRectangle.Width - lastTabS - 25)));

                                    // A page of zero or fewer columns returns without changing the
                                    // offset or redrawing.
                                    if (!(movecount > 0))
                                        return;
                                    if (this.rightMoveCount < movecount)
                                    {
                                        // A page larger than the current offset clamps to zero.
                                        // With rightMoveCount 2 and movecount 3, the counter
                                        // becomes 0 rather than -1.
                                        this.rightMoveCount = 0;
                                    }
                                    else
                                    {
                                        // Otherwise the whole page is subtracted, for example 7 -
                                        // 3 = 4.
                                        this.rightMoveCount -= movecount;
                                    }

                                }
                                else
                                {
                                    // 点击滚动条之后的灰色部分						
                                    int dd = this.columnCollection.Count - lastMovedColumnIndex
                                       + rightMoveCount - 1;
                                    // This uses the same dd formula as the right arrow. If dd is
                                    // zero or less, there is no room to page right.
                                    if(!(dd>0))
                                        return;
                                    if (!(this.rightMoveCount < dd))
                                    {
                                        // The counter has already reached dd, the right limit, so
                                        // the press is ignored.
                                        return;
                                    }
                                    // This is the same scaling as the left page, but measured from
                                    // the thumb's right edge to the press point.
                                    int movecount =
                                        (int)(Math.Ceiling((p.X - (this.BArrowRectangle.X
                                        + this.BArrowRectangle.Width))
                                        * (float)(columnCollection.Count) / (WorkSpaceRectangle.Width - lastTabS - 25)));

                                    {
                                        // The page is compared against Count -
                                        // lastMovedColumnIndex - 1; with 30 columns and
                                        // lastMovedColumnIndex 20 that bound is 9. A larger page
                                        // is not added as it is, but replaced by one of the two
                                        // assignments below.
                                        if (movecount > this.columnCollection.Count - lastMovedColumnIndex - 1)
                                        {
                                            // Worked through with 30 columns and
                                            // lastMovedColumnIndex 20: at rightMoveCount 4 the
                                            // test value is 30 - 20 - 1 - 4 - 1 = 4, which is
                                            // positive, so the else branch sets the counter to dd
                                            // = 13. At rightMoveCount 8 the test value is 0, so
                                            // this branch adds (30 - 1) - 20 - 1 = 8 instead,
                                            // giving 16.
                                            if (!(this.columnCollection.Count - lastMovedColumnIndex - 1 - rightMoveCount - 1 > 0))
                                            {
                                                this.rightMoveCount += ((this.columnCollection.Count - 1) - lastMovedColumnIndex - 1);
                                            }
                                            else
                                            {
                                                // Otherwise the scroll count is set to dd, the count
                                                // at which the last column becomes visible.
                                                this.rightMoveCount = dd;
                                            }
                                        }
                                        else
                                        {
                                            // A page within the bound is added directly; a
                                            // movecount of 3 takes rightMoveCount from 4 to 7.
                                            this.rightMoveCount += movecount;
                                        }

                                    }
                                }
                                // Both paging directions share this tail, so
                                // firstMovedColumnIndex, the header region and the panel are
                                // rebuilt once after the counter settles. Early returns above skip
                                // it, which leaves the display untouched.
                                firstMovedColumnIndex = rightMoveCount + lastFixedVisibleColumnIndex + 1;
                                UpdateColumnHeaderRegion();
                                DrawQuotePanel();
                            }//VUpLittle
                            else if (VUpLittleRectangle.Contains(p))
                            {
                                // The first row is already shown, so the up arrow does nothing.
                                if (downMoveCount == 0)
                                    return;
                                {
                                    // When the selection sits at sLastVisibleRowIndex - 1, it
                                    // moves up one, so it stays inside the window after the rows
                                    // shift by one.
                                    if (selectIndex == this.sLastVisibleRowIndex - 1)
                                    {
                                        selectIndex--;
                                    }
                                }
                                // downMoveCount and firstVisibleRowIndex are changed together on
                                // every vertical step in this handler, so they always hold the
                                // same value afterward.
                                this.downMoveCount--;
                                firstVisibleRowIndex = downMoveCount;
                                // AsySendQuote is called after firstVisibleRowIndex is updated, so
                                // it sees the new window. No direct redraw is made on this path.
                                AsySendQuote();
                            }//VDownLittle	
                            else if (VDownLittleRectangle.Contains(p))
                            {
                                // Scrolling down stops when the last visible row index has reached
                                // allRowCounts. It also stops when fewer rows are loaded than the
                                // panel can show, in which case all loaded rows already fit.
                                if (sLastVisibleRowIndex >= allRowCounts || rowCollection.Count < allowVisibleRowCount)
                                    return;
                                {
                                    // A selection on the window's first row would scroll out of
                                    // view, so it moves down with the window. A selection anywhere
                                    // else keeps its index.
                                    if (downMoveCount == selectIndex)
                                    {
                                        selectIndex++;
                                    }
                                }

                                // The window moves down one row, and its new start is copied to
                                // firstVisibleRowIndex before AsySendQuote runs.
                                this.downMoveCount++;
                                firstVisibleRowIndex = downMoveCount;
                                AsySendQuote();
                            }//VScorrBar	
                            else if (VScorrBarleRectangle.Contains(p))
                            {
                                // A press on the vertical thumb only sets VFlagArrow; nothing
                                // scrolls on the press itself.
                                VFlagArrow = true;
                            }//　VAllleRectangle
                            else if (VAllleRectangle.Contains(p) && !VScorrBarleRectangle.Contains(p))
                            {
                                // With no rows loaded there is nothing to page, so the press is
                                // dropped.
                                if (rowCollection.Count == 0)
                                    return;
                                // Comparing against the thumb's top edge splits the track: points
                                // above it page up, and points below the thumb page down.
                                if (p.Y < VScorrBarleRectangle.Y)
                                {
                                    // 点击滚动条之上的部分	
                                    if (!(this.downMoveCount > 0))
                                    {
                                        // The view is already at the top, so paging up has no
                                        // effect.
                                        return;
                                    }
                                    // The pixel gap is turned into rows in proportion to
                                    // allRowCounts over Height - 2 * StockMenuHeight + 2. A
                                    // 60-pixel gap with 500 rows, a height of 600 and
                                    // StockMenuHeight 25 gives 60 * 500 / 552 ≈ 54.3. Because the
                                    // divisor is a float, the quotient keeps its fraction, and
                                    // Convert.ToInt32 rounds it to the nearest whole number, with
                                    // halves going to even, giving 54.
                                    int movecount =
                                        Convert.ToInt32((VScorrBarleRectangle.Y - p.Y)
                                        * allRowCounts
                                        / (this.WorkSpaceRectangle.Height
                                        - 2f * StockMenuHeight + 2f));

                                    // The scroll count is clamped at 0, so paging up past the
                                    // first row just shows the start.
                                    downMoveCount = Math.Max(0, downMoveCount - movecount);


                                    {
                                        // After paging up, the selection is held no further down
                                        // than downMoveCount + allowVisibleRowCount. For example,
                                        // with downMoveCount 46, 20 visible rows and selectIndex
                                        // 110, selectIndex becomes 66.
                                        if (selectIndex > downMoveCount + allowVisibleRowCount)
                                        {
                                            selectIndex = downMoveCount + allowVisibleRowCount;
                                        }
                                    }

                                }
                                else
                                {
                                    // 点击滚动条之下的部分	
                                    if (sLastVisibleRowIndex >= allRowCounts || rowCollection.Count < allowVisibleRowCount)
                                    {
                                        // This is the same end-of-list and short-list guard as the
                                        // down arrow.
                                        return;
                                    }

                                    // This is the same conversion as the upward page, measured
                                    // from the thumb's bottom edge down to the press point.
                                    int movecount =
                                        Convert.ToInt32((p.Y - VScorrBarleRectangle.Y - VScorrBarleRectangle.Height)
                                        * allRowCounts
                                        / (WorkSpaceRectangle.Height - 2f * StockMenuHeight + 2f));


                                    // The computed page is added to the offset as it is; for
                                    // example, 46 + 54 gives 100.
                                    downMoveCount += movecount;

                                    {

                                        // If the window now starts past the selection, the
                                        // selection is pulled to that first row so it stays in
                                        // view. With downMoveCount 100 and selectIndex 60,
                                        // selectIndex becomes 100.
                                        if (downMoveCount > selectIndex)
                                        {
                                            selectIndex = downMoveCount;
                                        }
                                    }

                                }
                                // This tail is shared by both paging directions: the window start
                                // is copied and AsySendQuote is called once.
                                firstVisibleRowIndex = downMoveCount;
                                AsySendQuote();
                            }

                            else if (tradeBizUnity.blockRec.Contains(p))
                            {
                                // The menu anchor is blockRec's top-left corner, passed together
                                // with the press point itself.
                                Point pQuote = new Point(tradeBizUnity.blockRec.X, tradeBizUnity.blockRec.Y);
                                showBlockItem(pQuote, p);

                            }
                            //左边CodeType右三角
                            else if (tradeBizUnity.leftCodeTypeRec.Contains(p))
                            {
                                // The offset codeTypeRightCount grows only while CanDrawCount plus
                                // the offset stays below codeTypeCNameCount. With 8 drawable,
                                // offset 5 and 14 names, 13 < 14 allows offset 6; at that point 14
                                // < 14 stops any further step.
                                if (GlobalData.CanDrawCount + GlobalData.codeTypeRightCount
                                    < GlobalData.codeTypeCNameCount)
                                {
                                    // The offset is a GlobalData field, so the change is shared
                                    // beyond this panel instance; DrawQuotePanel repaints with the
                                    // new offset.
                                    GlobalData.codeTypeRightCount++;
                                    DrawQuotePanel();
                                }

                            }
                            //左边CodeType有三角
                            else if (tradeBizUnity.rightCodeTypeRec.Contains(p))
                            {
                                // The offset is lowered only while it is positive, so it never
                                // drops below zero.
                                if (GlobalData.codeTypeRightCount > 0)
                                {
                                    GlobalData.codeTypeRightCount--;
                                    DrawQuotePanel();
                                }

                            }//深证原A股
                            else if (SZYXGRectangleBlock1.Contains(p))
                            {
                                // The button rectangle itself is the key into blockRectangleDic,
                                // and the lookup gives the code type bound to this button. The
                                // menu is built and shown only when that code type has an entry in
                                // blockFirstShowText and systemBlockNode is set; otherwise the
                                // press does nothing. Block buttons are tested before the
                                // code-type tabs, so where the two overlap the button wins.
                                string codeType = blockRectangleDic[SZYXGRectangleBlock1];
                                if (tradeBizUnity.blockFirstShowText.Keys.Contains(codeType))
                                {
                                    string showText = tradeBizUnity.blockFirstShowText[codeType];
                                    if (tradeBizUnity.systemBlockNode != null)
                                    {

                                        // InitContextMenuStrip runs first, then showBlockItem
                                        // receives the button's own top-left corner and the press
                                        // point, so each block menu opens at the button that was
                                        // pressed.
                                        InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codeType);
                                        Point po = new Point(SZYXGRectangleBlock1.X, SZYXGRectangleBlock1.Y);
                                        showBlockItem(po, p);
                                    }
                                }


                            }
                            //深证ETF基金
                            else if (SZETFRectangleBlock2.Contains(p))
                            {
                                // This follows the same lookup, check and menu sequence as the
                                // first block button, keyed by SZETFRectangleBlock2.
                                string codeType = blockRectangleDic[SZETFRectangleBlock2];
                                if (tradeBizUnity.blockFirstShowText.Keys.Contains(codeType))
                                {
                                    string showText = tradeBizUnity.blockFirstShowText[codeType];
                                    if (tradeBizUnity.systemBlockNode != null)
                                    {

                                        // The menu is built from this button's show text and code
                                        // type, with the shared systemBlockNode.
                                        InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codeType);
                                        Point po = new Point(SZETFRectangleBlock2.X, SZETFRectangleBlock2.Y);
                                        showBlockItem(po, p);
                                    }
                                }

                            }
                            //深证ETF债券
                            else if (SZQZRectangleBlock3.Contains(p))
                            {
                                // SZQZRectangleBlock3 follows the same pattern. A missing show
                                // text or a null systemBlockNode leaves the press without effect.
                                string codeType = blockRectangleDic[SZQZRectangleBlock3];
                                if (tradeBizUnity.blockFirstShowText.Keys.Contains(codeType))
                                {
                                    string showText = tradeBizUnity.blockFirstShowText[codeType];
                                    if (tradeBizUnity.systemBlockNode != null)
                                    {

                                        InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codeType);
                                        Point po = new Point(SZQZRectangleBlock3.X, SZQZRectangleBlock3.Y);
                                        showBlockItem(po, p);
                                    }
                                }
                            }
                            //深证B股
                            else if (SZQTRectangleBlock4.Contains(p))
                            {
                                // SZQTRectangleBlock4 follows the same pattern, anchored at its
                                // own corner.
                                string codeType = blockRectangleDic[SZQTRectangleBlock4];
                                if (tradeBizUnity.blockFirstShowText.Keys.Contains(codeType))
                                {
                                    string showText = tradeBizUnity.blockFirstShowText[codeType];
                                    if (tradeBizUnity.systemBlockNode != null)
                                    {

                                        InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codeType);
                                        Point po = new Point(SZQTRectangleBlock4.X, SZQTRectangleBlock4.Y);
                                        showBlockItem(po, p);
                                    }
                                }
                            }
                            //深证科创板

                            else if (SZQTRectangleBlock5.Contains(p))
                            {
                                // SZQTRectangleBlock5 follows the same pattern as the buttons
                                // above.
                                string codeType = blockRectangleDic[SZQTRectangleBlock5];
                                if (tradeBizUnity.blockFirstShowText.Keys.Contains(codeType))
                                {
                                    string showText = tradeBizUnity.blockFirstShowText[codeType];
                                    if (tradeBizUnity.systemBlockNode != null)
                                    {

                                        InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codeType);
                                        Point po = new Point(SZQTRectangleBlock5.X, SZQTRectangleBlock5.Y);
                                        showBlockItem(po, p);
                                    }
                                }
                            }
                            //深证创业板
                            else if (SZQZRectangleBlock6.Contains(p))
                            {
                                // SZQZRectangleBlock6 follows the same lookup-then-menu pattern.
                                string codeType = blockRectangleDic[SZQZRectangleBlock6];
                                if (tradeBizUnity.blockFirstShowText.Keys.Contains(codeType))
                                {
                                    string showText = tradeBizUnity.blockFirstShowText[codeType];
                                    if (tradeBizUnity.systemBlockNode != null)
                                    {

                                        InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codeType);
                                        Point po = new Point(SZQZRectangleBlock6.X, SZQZRectangleBlock6.Y);
                                        showBlockItem(po, p);
                                    }
                                }
                            }
                            //深证存托凭证
                            else if (SZQTRectangleBlock7.Contains(p))
                            {
                                // SZQTRectangleBlock7 follows the same lookup-then-menu pattern.
                                string codeType = blockRectangleDic[SZQTRectangleBlock7];
                                if (tradeBizUnity.blockFirstShowText.Keys.Contains(codeType))
                                {
                                    string showText = tradeBizUnity.blockFirstShowText[codeType];
                                    if (tradeBizUnity.systemBlockNode != null)
                                    {

                                        InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codeType);
                                        Point po = new Point(SZQTRectangleBlock7.X, SZQTRectangleBlock7.Y);
                                        showBlockItem(po, p);
                                    }
                                }
                            }
                            else if (SZQTRectangleBlock8.Contains(p))
                            {

                                // SZQTRectangleBlock8 is the last block button in the chain; the
                                // code-type tabs are tested only after it misses.
                                string codeType = blockRectangleDic[SZQTRectangleBlock8];
                                if (tradeBizUnity.blockFirstShowText.Keys.Contains(codeType))
                                {
                                    string showText = tradeBizUnity.blockFirstShowText[codeType];
                                    if (tradeBizUnity.systemBlockNode != null)
                                    {

                                        InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codeType);
                                        Point po = new Point(SZQTRectangleBlock8.X, SZQTRectangleBlock8.Y);
                                        showBlockItem(po, p);
                                    }
                                }

                            }//深证A股
                            else if (SZAGRectangle.Contains(p) && !(GlobalData.codeTypeCNameCount < 1))
                            {
                                // Tab slot 0 always reads the first entry of codeTypenowList. The
                                // branch is taken only when codeTypeCNameCount is at least 1, one
                                // more than the index used, so a tab with no name behind it falls
                                // through to later branches.
                                int i = 0;
                                string codetype = GlobalData.codeTypenowList[i];

                                // Code types containing GlobalData.blockCodeType take the block
                                // path below. Every other code type switches straight away through
                                // changeCodeType.
                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    // A block code type with no cached entry in
                                    // blockFirstBlockQuote must be loaded or chosen first. A code
                                    // type that already has an entry is switched to at once in the
                                    // else branch.
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                // A code type containing the fixed text "yes" opens
                                                // a menu at the position stored for this tab in
                                                // blockCodeRectangleDic. Any other code type loads
                                                // its first type code through InitFirstTypeCode.
                                                if (codetype.Contains("yes"))
                                                {
                                                    // This path leaves nowCodeType and initCodeType
                                                    // unchanged; only the menu is built and shown.
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZAGRectangle].X, blockCodeRectangleDic[SZAGRectangle].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    // nowCodeType is assigned before
                                                    // GlobalData.initCodeType copies it, so both hold
                                                    // the same value before InitFirstTypeCode runs.
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The order matters here. The cache lookup below is keyed
                                        // by nowCodeType, so nowCodeType must be set first, and
                                        // nowBlockQuote is replaced from the cache before
                                        // changeCodeType runs.
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    // Non-block code types skip both the cache and the menu and
                                    // switch directly.
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }
                            }
                            //上证B股
                            else if (SZBGRectangle.Contains(p) && !(GlobalData.codeTypeCNameCount < 2))
                            {
                                // Slot 1 is taken only when codeTypeCNameCount is at least 2. It
                                // reads codeTypenowList[1] and otherwise follows slot 0 step for
                                // step.
                                int i = 1;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    // The anchor comes from blockCodeRectangleDic keyed
                                                    // by the tab rectangle, not from the tab rectangle
                                                    // itself.
                                                    Point po = new Point(blockCodeRectangleDic[SZBGRectangle].X, blockCodeRectangleDic[SZBGRectangle].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }


                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        // The cached quote for the code type becomes nowBlockQuote
                                        // before the switch, so changeCodeType starts from the
                                        // stored block data.
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }

                            }//上证债券
                            else if (SZZQRectangle.Contains(p) && !(GlobalData.codeTypeCNameCount < 3))
                            {
                                // Slot 2 is taken when codeTypeCNameCount is at least 3, using
                                // codeTypenowList[2] and the same block, cache and direct paths.
                                int i = 2;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZZQRectangle].X, blockCodeRectangleDic[SZZQRectangle].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    // As in slot 0, initCodeType mirrors nowCodeType
                                                    // before the first type code is loaded.
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }

                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }

                            }//上证基金
                            else if (SZJJRectangle.Contains(p) && !(GlobalData.codeTypeCNameCount < 4))
                            {
                                // Slot 3 is taken when codeTypeCNameCount is at least 4. Each
                                // slot's guard is its index plus one, so the number of active tabs
                                // follows the names count.
                                int i = 3;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZJJRectangle].X, blockCodeRectangleDic[SZJJRectangle].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }

                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        // The cached path both sets the state and switches, with
                                        // no menu shown.
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }

                            }//上证指数
                            else if (SZZSRectangle.Contains(p) && !(GlobalData.codeTypeCNameCount < 5))
                            {
                                // Slot 4 is taken when codeTypeCNameCount is at least 5, reading
                                // codeTypenowList[4].
                                int i = 4;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZZSRectangle].X, blockCodeRectangleDic[SZZSRectangle].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    // A non-block code type in this slot switches directly, as in
                                    // every other slot.
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }
                            }
                            //上证原A股
                            else if (SZYXGRectangle.Contains(p) && !(GlobalData.codeTypeCNameCount < 6))
                            {
                                // Slot 5 is taken when codeTypeCNameCount is at least 6, with
                                // SZYXGRectangle as the key for its menu anchor.
                                int i = 5;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZYXGRectangle].X, blockCodeRectangleDic[SZYXGRectangle].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }
                            }
                            //上证ETF基金
                            else if (SZETFRectangle.Contains(p) && !(GlobalData.codeTypeCNameCount < 7))
                            {
                                // Slot 6 is taken when codeTypeCNameCount is at least 7, reading
                                // codeTypenowList[6].
                                int i = 6;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZETFRectangle].X, blockCodeRectangleDic[SZETFRectangle].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }
                            }
                            //上证债券
                            else if (SZQZRectangle.Contains(p) && !(GlobalData.codeTypeCNameCount < 8))
                            {
                                // Slot 7 is taken when codeTypeCNameCount is at least 8. Its menu
                                // anchor is keyed by SZQZRectangle.
                                int i = 7;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZQZRectangle].X, blockCodeRectangleDic[SZQZRectangle].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }
                            }
                            //上证存托凭证
                            else if (SZQTRectangle.Contains(p) && !(GlobalData.codeTypeCNameCount < 9))
                            {
                                // Slot 8 is taken when codeTypeCNameCount is at least 9, reading
                                // codeTypenowList[8].
                                int i = 8;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZQTRectangle].X, blockCodeRectangleDic[SZQTRectangle].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }
                            }
                            //深证原A股
                            else if (SZYXGRectangle1.Contains(p) && !(GlobalData.codeTypeCNameCount < 10))
                            {
                                // Slot 9 is taken when codeTypeCNameCount is at least 10, keyed by
                                // SZYXGRectangle1.
                                int i = 9;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZYXGRectangle1].X, blockCodeRectangleDic[SZYXGRectangle1].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }
                            }
                            //深证ETF基金
                            else if (SZETFRectangle2.Contains(p) && !(GlobalData.codeTypeCNameCount < 11))
                            {
                                // Slot 10 is taken when codeTypeCNameCount is at least 11, reading
                                // codeTypenowList[10].
                                int i = 10;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZETFRectangle2].X, blockCodeRectangleDic[SZETFRectangle2].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }
                            }
                            //深证债券
                            else if (SZQZRectangle3.Contains(p) && !(GlobalData.codeTypeCNameCount < 12))
                            {
                                // Slot 11 is taken when codeTypeCNameCount is at least 12, keyed
                                // by SZQZRectangle3.
                                int i = 11;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZQZRectangle3].X, blockCodeRectangleDic[SZQZRectangle3].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }
                            }
                            //深证B股
                            else if (SZQTRectangle4.Contains(p) && !(GlobalData.codeTypeCNameCount < 13))
                            {
                                // Slot 12 is taken when codeTypeCNameCount is at least 13, reading
                                // codeTypenowList[12].
                                int i = 12;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZQTRectangle4].X, blockCodeRectangleDic[SZQTRectangle4].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }

                            }
                            //深证科创版
                            else if (SZQTRectangle5.Contains(p) && !(GlobalData.codeTypeCNameCount < 14))
                            {
                                // Slot 13 is the last tab branch, taken when codeTypeCNameCount is
                                // at least 14. Code-type names past the fourteenth have no branch
                                // of their own in this chain.
                                int i = 13;
                                string codetype = GlobalData.codeTypenowList[i];

                                if (codetype.Contains(GlobalData.blockCodeType))
                                {
                                    if (!tradeBizUnity.blockFirstBlockQuote.ContainsKey(codetype))
                                    {

                                        if (tradeBizUnity.blockFirstShowText.Keys.Contains(codetype))
                                        {
                                            string showText = tradeBizUnity.blockFirstShowText[codetype];
                                            if (tradeBizUnity.systemBlockNode != null)
                                            {
                                                if (codetype.Contains("yes"))
                                                {
                                                    InitContextMenuStrip(showText, tradeBizUnity.systemBlockNode, codetype);
                                                    Point po = new Point(blockCodeRectangleDic[SZQTRectangle5].X, blockCodeRectangleDic[SZQTRectangle5].Y);
                                                    showBlockItem(po, p);
                                                }
                                                else
                                                {
                                                    tradeBizUnity.nowCodeType = codetype;
                                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                                    InitFirstTypeCode(showText, tradeBizUnity.systemBlockNode);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        tradeBizUnity.nowCodeType = codetype;
                                        GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                        tradeBizUnity.nowBlockQuote = tradeBizUnity.blockFirstBlockQuote[tradeBizUnity.nowCodeType];
                                        changeCodeType(tradeBizUnity.nowCodeType);

                                    }
                                }
                                else
                                {
                                    tradeBizUnity.nowCodeType = codetype;
                                    GlobalData.initCodeType = tradeBizUnity.nowCodeType;
                                    changeCodeType(tradeBizUnity.nowCodeType);

                                }
                            }


                            // Case 1 ends here whichever branch matched, if any. A press outside
                            // every region has only had the row scan above applied to it.
                            break;
                        case 2:
                            // Double clicks act only between StockMenuHeight and Height -
                            // StockMenuHeight. Presses in the top and bottom bands of that height
                            // are ignored.
                            if (e.Y >= StockMenuHeight && e.Y <= this.Height - StockMenuHeight)
                            {
                                // Every row is visited and its flag cleared, and the flag is set
                                // again only on rows whose bounds hold the point. The loop has no
                                // break, so if two rows held the point, both would be marked and
                                // the event raised twice.
                                foreach (Row row in rowCollection)
                                {
                                    row.IsSelected = false;
                                    if (row.Location.Contains(e.Location))
                                    {
                                        row.IsSelected = true;

                                        if (this.DoubleClickStockEvent != null)
                                        {
                                            StockCodeEventArgs stockCodeEventArgs = new StockCodeEventArgs();
                                            // The code is read from the same cell key as in the
                                            // single-click event.
                                            stockCodeEventArgs.StockCode = row.Contents[tradeBizUnity.getQuoteName("DAIMAItemName")];
                                            DoubleClickStockEvent(this, stockCodeEventArgs);
                                        }
                                    }
                                }


                            }

                            // Case 2 ends after the scan; no redraw is made on this path.
                            break;
                    }
                }
            }//单击右键
            else
            {

                // A press within the top SpaceSize.Height pixels and left of VTrackRectangle's
                // left edge returns before any selection or menu.
                if (e.Y <= SpaceSize.Height && e.X < this.VTrackRectangle.Left)
                    return;
                // A press in the row area selects that row first, so the menu below is chosen from
                // the row just pressed. A press elsewhere keeps the earlier selectIndex.
                if (isSelectRowLocation(e.Location))
                {

                    // 点击的是竖直方向行头的部分，
                    if (clickSelectRow(e.Location, 1))
                    {
                        // Unlike the left-click path, the callback here fires only when
                        // clickSelectRow returned true, and it fires before the row is redrawn.
                        if (quoteCodeChangeBJP != null)
                        {
                            quoteCodeChangeBJP(getSelectCode() + "," + "BJP", null);
                        }

                        // 绘制选中行
                        this.DrawRow(rowCollection[selectIndex], selectIndex + 1, null);
                    }
                }

                // When selectIndex is not below the row count, no row can be read, so the
                // optional-item menu is shown instead. This also covers an empty rowCollection.
                if (!(this.rowCollection.Count > selectIndex))
                {
                    showOptionalItem(e.Location);
                }
                else
                {
                    // The selected row's code cell is classified by GlobalData.getCodeType, and
                    // the result picks one of three trade menus, each shown at the press point.
                    string code = GlobalData.getCodeType(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("DAIMAItemName")]);
                    if (code == GlobalData.agreeValue)
                    {
                        // A code whose type equals GlobalData.agreeValue gets the agree-trade
                        // menu.
                        showAgreeTrade(e.Location);
                    }
                    else if (code == GlobalData.marketValue)
                    {
                        // A code whose type equals GlobalData.marketValue gets the investor-trade
                        // menu.
                        showInvestorTrade(e.Location);
                    }
                    else
                    {
                        // Any other value returned by getCodeType falls to the general trade menu.
                        showGenerayTrade(e.Location);
                    }

                }


            }
        }
        #endregion
    }

}
