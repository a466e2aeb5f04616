/*
 * Turns mouse, wheel, key and context-menu input on the quote grid into scrolling, selection,
 * column sorting and commands. The handlers share one set of scroll fields. downMoveCount counts
 * the rows scrolled past, firstVisibleRowIndex is set equal to it after each change, and
 * selectIndex is the highlighted row; rightMoveCount and firstMovedColumnIndex do the same for
 * columns. Most handlers first refresh allowVisibleRowCount from GetnowAllowVisibleRowCount, then
 * move these fields, then redraw. Many paths pass the selected code plus ",BJP" to
 * quoteCodeChangeBJP. Menu handlers forward to the buy/sell senders, the optional-stock methods,
 * the column dialog and the Excel export.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Quote.QuoteControl;



namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 行情SORT及LOAD的一些方法
    /// </summary>
    public partial class QuotePanel : ContainerControl
    {
        #region set get 方法



        /// <summary>
        /// Runs when a button is released. It commits a vertical or horizontal thumb drag, or
        /// treats a press and release on the same header column as a sort click.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {

           

            try
            {

                


                string indexBt, indexM;
                // Re-reads the visible row count at release, so the vertical branch below compares
                // against the current layout.
                nowallowVisibleRowCount = GetnowAllowVisibleRowCount();
                allowVisibleRowCount = nowallowVisibleRowCount;



                // btpt is the point where the button went down. When the column names under btpt
                // and under the release point match, the gesture counts as a header click rather
                // than a drag.
                indexBt = this.getColumnName(btpt.X, 0);
                indexM = this.getColumnName(e.X, 0);
                // Both thumb-pressed flags are cleared on every release, whichever branch runs
                // next.
                this.moHThumbDown = false;
                this.moVThumbDown = false;

                // downMoveCount was already moved while dragging in OnMouseMove, so release only
                // makes it the first visible row. The else branch also re-reads the visible count
                // before redrawing.
                if (this.VFlagArrow == true)
                {


                    if (allowVisibleRowCount < this.RowCollection.Count)
                    {
                        firstVisibleRowIndex = downMoveCount;
                        this.refDraw();
                        this.VFlagArrow = false;
                    }
                    else
                    {
                        firstVisibleRowIndex = downMoveCount;
                        allowVisibleRowCount = GetnowAllowVisibleRowCount();
                        this.refDraw();
                        this.VFlagArrow = false;
                    }
                }



                // Horizontal thumb drag. It converts the pixel distance between press and release
                // into a number of columns to scroll.
                if (this.flagArrow == true)
                {

                    this.flagArrow = false;


                    // els is the largest allowed rightMoveCount. It equals the columns after
                    // lastMovedColumnIndex plus the current offset. Example: 20 columns,
                    // lastMovedColumnIndex 15 and rightMoveCount 2 give 20-15+2-1 = 6, and
                    // rightMoveCount is then clamped to 0..6.
                    int els = this.columnCollection.Count - this.lastMovedColumnIndex + rightMoveCount - 1;
                    if (this.rightMoveCount >= els)
                    {
                        this.rightMoveCount = els;
                    }
                    if (this.rightMoveCount <= 0)
                    {
                        this.rightMoveCount = 0;
                    }


                    if (e.Location.X > this.btpt.X && this.rightMoveCount < els)
                    {
                        // Scales the rightward drag by column count over track width (workspace
                        // width minus lastTabS minus 25). Example: a 100 px drag with 20 columns
                        // on a 400 px track moves 100*20/400 = 5 columns.
                        int el1 = Convert.ToInt32((e.Location.X - this.btpt.X) * this.columnCollection.Count / (this.WorkSpaceRectangle.Width - lastTabS - 25));
                        // A drag that reaches past the remaining columns jumps straight to the
                        // right end instead of adding el1.
                        if (el1 >= this.columnCollection.Count - this.lastMovedColumnIndex - 1)
                        {
                            this.rightMoveCount = this.columnCollection.Count - this.lastMovedColumnIndex - 1 + this.rightMoveCount;
                        }
                        else
                        {
                            this.rightMoveCount = this.rightMoveCount + el1;
                        }

                    }



                    // A leftward drag uses the same scaling and stops at offset 0, so
                    // rightMoveCount never goes negative.
                    if (e.Location.X < this.btpt.X && this.rightMoveCount > 0)
                    {
                        int el2 = Convert.ToInt32((this.btpt.X - e.Location.X) * this.columnCollection.Count / (this.WorkSpaceRectangle.Width - this.lastTabS - 25));
                        if (this.rightMoveCount < el2)
                        {
                            this.rightMoveCount = 0;
                        }
                        else
                        {
                            this.rightMoveCount = this.rightMoveCount - el2;
                        }


                    }





                    // The first scrolling column sits just after the fixed columns, shifted by the
                    // offset. Example: lastFixedVisibleColumnIndex 2 and rightMoveCount 3 give
                    // column 6.
                    this.firstMovedColumnIndex = this.rightMoveCount + this.lastFixedVisibleColumnIndex + 1;
                    this.UpdateColumnHeaderRegion();

                    if (quoteCodeChangeBJP!=null)
                    {
                        quoteCodeChangeBJP(getSelectCode()+",BJP",null);
                    }
                    

                  

                    this.DrawQuotePanel();

                }


                else if (indexBt == indexM && e.Y <= SpaceSize.Height && e.X < this.VTrackRectangle.Left)
                {
                    // With no rows there is nothing to sort, so the click is ignored.
                    if (this.RowCollection == null || !(this.RowCollection.Count > 0)) return;

                    if (this.headerPressed)
                    {

                        #region 排序

                        // isNowSort is set before the column scan and reset to false on every
                        // early return for an unsortable column.
                        this.isNowSort = true;
                        // Scans the fixed columns. The clicked column becomes selected and flips
                        // its direction; any other selected column loses both its selection and
                        // its direction.
                        for (int i = 0; i <= lastFixedVisibleColumnIndex; i++)
                        {
                            if (this.columnCollection[i].LocationRegion.IsVisible(e.Location))
                            {

                                sortName = AddIns_Global_View.GlobalData.getSortEnName(this.columnCollection[i].HeaderName);

                                // An empty sort field name means the header has no sortable field.
                                // The whole click is dropped and sortOneColumn is not reached.
                                if (sortName.Equals(""))
                                {
                                    this.isNowSort = false;
                                    return;
                                }



                                // When initCodeType contains "INDEX", the five amount, bid and
                                // offer fields cannot be sorted either.
                                if (AddIns_Global_View.GlobalData.initCodeType.Contains("INDEX"))
                                {

                                    if (sortName.Equals("current_amount") || sortName.Equals("bid_price1") || sortName.Equals("offer_price1") || sortName.Equals("bid_qty1") || sortName.Equals("offer_qty1"))
                                    {
                                        this.isNowSort = false;
                                        return;
                                    }
                                }


                                this.columnCollection[i].IsSelected = true;

                                // Each click on the same column alternates the direction. A column
                                // whose IsIncreased is false turns true on the first click, which
                                // gives sortType 1.
                                this.columnCollection[i].IsIncreased = !this.columnCollection[i].IsIncreased;
                                if (this.columnCollection[i].IsIncreased)
                                {
                                    this.sortType = 1;
                                }
                                else
                                {
                                    this.sortType = 0;
                                }
                            }
                            else if (!this.columnCollection[i].LocationRegion.IsVisible(e.Location) && this.columnCollection[i].IsSelected)
                            {
                                this.columnCollection[i].IsSelected = false;
                                this.columnCollection[i].IsIncreased = false;
                            }


                        }






                        // Columns scrolled out of view between the fixed and the first moved
                        // column lose their selection. Their IsIncreased is kept.
                        int lastVisuableIndex = this.GetLastMovedColumnIndex();
                        for (int j = lastFixedVisibleColumnIndex + 1; j < this.firstMovedColumnIndex; j++)
                        {
                            this.columnCollection[j].IsSelected = false;
                        }



                        // Same hit test as the fixed-column loop, for the scrolling columns
                        // visible up to GetLastMovedColumnIndex.
                        for (int i = this.firstMovedColumnIndex; i <= lastVisuableIndex; i++)
                        {
                            if (this.columnCollection[i].LocationRegion.IsVisible(e.Location))
                            {


                                sortName = AddIns_Global_View.GlobalData.getSortEnName(this.columnCollection[i].HeaderName);

                                if (sortName.Equals(""))
                                {
                                    this.isNowSort = false;
                                    return;
                                }

                                if (AddIns_Global_View.GlobalData.initCodeType.Contains("INDEX"))
                                {

                                    if (sortName.Equals("current_amount") || sortName.Equals("bid_price1") || sortName.Equals("offer_price1") || sortName.Equals("bid_qty1") || sortName.Equals("offer_qty1"))
                                    {
                                        this.isNowSort = false;
                                        return;
                                    }
                                }


                                this.columnCollection[i].IsSelected = true;
                                this.columnCollection[i].IsIncreased = !this.columnCollection[i].IsIncreased;
                                if (this.columnCollection[i].IsIncreased)
                                {
                                    this.sortType = 1;
                                }
                                else
                                {
                                    this.sortType = 0;
                                }


                            }
                            else if (!this.columnCollection[i].LocationRegion.IsVisible(e.Location) && this.columnCollection[i].IsSelected)
                            {
                                this.columnCollection[i].IsSelected = false;
                                this.columnCollection[i].IsIncreased = false;
                            }

                        }

               

                        // If the click hit no column region, all columns end up unselected, while
                        // sortName and sortType keep their earlier values before sortOneColumn
                        // runs.
                        this.sortOneColumn();

                        if (quoteCodeChangeBJP!=null)
                        {
                            quoteCodeChangeBJP(getSelectCode() + ",BJP", null);
                        }
                        
                      

                           

                        #endregion


                    }


                }
                else if (e.Y <= SpaceSize.Height && e.X < this.VTrackRectangle.Left)
                {

                    // A header release that is not a sort click only clears headerPressed and does nothing
                    // else.
                    if (this.headerPressed)
                    {
                        this.headerPressed = false;
                        return;
                    }

                }

            }
            catch (System.Exception ex)
            {
                // Any exception in the release handling is written to the log and swallowed, so
                // the control keeps processing input.
                AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(ex.ToString());
            }
          
        }

        /// <summary>
        /// Drives vertical thumb dragging. When every row already fits in view, or no drag is
        /// active, the move is ignored.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            

                nowallowVisibleRowCount = GetnowAllowVisibleRowCount();
                allowVisibleRowCount = nowallowVisibleRowCount;

                if (allowVisibleRowCount >= this.RowCollection.Count)
                {
                    return;
                }

                if (this.VFlagArrow==true)
                {
                   

                    if (btpt.Y < e.Y)
                    {
                    

                    // Converts the vertical pixel movement into rows, in proportion to the track
                    // height (workspace height minus 2*StockMenuHeight, plus 2). Example: 30 px
                    // with 300 rows on a 600 px track moves 15 rows.
                    int n = Convert.ToInt32((e.Y - btpt.Y) * allRowCounts / (WorkSpaceRectangle.Height-2 *StockMenuHeight+2));
                    this.downMoveCount = this.downMoveCount + n;
                    // Pushes the selection down so it never sits above the new top row.
                    if (downMoveCount > selectIndex)
                    {
                        selectIndex = downMoveCount;
                    }

                    if (allRowCounts < allowVisibleRowCount )
                    {
                       selectIndex = downMoveCount;
                    }
                    else if (downMoveCount >= (allRowCounts - allowVisibleRowCount - 1))
                    {
                        downMoveCount = allRowCounts - allowVisibleRowCount - 1;
                        selectIndex = downMoveCount ;
                    }

                }

                    else
                    {
                        // An upward drag at the top returns before btpt is updated, so the anchor
                        // stays where it was.
                        if (downMoveCount <= 0)
                        {
                            return;
                        }
                        int n = Convert.ToInt32((btpt.Y - e.Y) * allRowCounts / (WorkSpaceRectangle.Height - 2 * StockMenuHeight+2));
                        if (n >= downMoveCount)
                        {
                            downMoveCount = 0;
                        }
                        else
                        {
                            downMoveCount = downMoveCount - n;
                        }
                     
                              // Keeps the selection from lying beyond the last row of the
                              // scrolled-up view.
                              if (selectIndex > (downMoveCount + allowVisibleRowCount) )
                              {
                                  selectIndex = downMoveCount + allowVisibleRowCount;
                              }




                 }
                   
                   
                   

                    // Moves the anchor to the current point, so the next move event measures only
                    // its own delta instead of the total drag.
                    btpt = e.Location;

                    firstVisibleRowIndex = downMoveCount;

                    if (quoteCodeChangeBJP!=null)
                    {
                        quoteCodeChangeBJP(getSelectCode()+",BJP",null);
                    }
                    
                    this.DrawQuotePanel();

                }


           
           
        }

        /// <summary>
        /// 单击
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {



            // Single clicks take no action in this override.
            if (e.Clicks == 1)
            {



     

            }
        }

        /// <summary>
        /// Scrolls by whole wheel notches when there are more rows than fit. A positive Delta
        /// scrolls up, a negative Delta scrolls down.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (this.rowCollection.Count <= this.allowVisibleRowCount)
            {
                return;
            }

            nowallowVisibleRowCount = GetnowAllowVisibleRowCount();
            allowVisibleRowCount = nowallowVisibleRowCount;

            // 120 units make one notch: Delta 240 gives 2, Delta -120 gives -1. Subtracting
            // rowCounts from downMoveCount therefore scrolls up for positive values and down for
            // negative ones.
            int rowCounts = e.Delta / 120;
            if (e.Delta > 0)
            {
                if (this.downMoveCount <= 0)
                {
                    return;
                }

                
                // Limits the upward scroll to the current top row, so downMoveCount cannot drop
                // below 0.
                if (rowCounts >= this.firstVisibleRowIndex)
                {
                    rowCounts = this.firstVisibleRowIndex;
                }


                // A selection on the last visible row moves up with the view, so it stays on
                // screen.
                if (selectIndex == sLastVisibleRowIndex - 1)
                {
                    selectIndex = selectIndex - rowCounts;
                }

                int Lasted = this.GetLastVisibleRowIndex();

                // Example: Lasted 40, selectIndex 38 and rowCounts 3 give 3 >= 2, so selectIndex
                // becomes 37.
                if (rowCounts >= Lasted - selectIndex)
                {
                    selectIndex = Lasted - rowCounts;
                }


             


                this.downMoveCount = this.downMoveCount - rowCounts;
            }
            else
            {
                // Stops when nothing can scroll or when the view already shows the final row
                // (downMoveCount + visible + 1 == allRowCounts).
                if (this.allRowCounts - this.allowVisibleRowCount - 1 <= 0) return;
                if (allRowCounts == (downMoveCount + allowVisibleRowCount + 1)) return;

             

                // rowCounts is negative here, so subtracting it moves the selection down together
                // with the top row.
                if (this.downMoveCount == this.selectIndex)
                {
                    selectIndex = selectIndex - rowCounts;
                }

                // If the selection would fall above the new top row, it is placed on that row.
                // Example: top 10 and rowCounts -2 give selectIndex 12.
                if ((selectIndex - firstVisibleRowIndex + rowCounts) <= 0)
                {
                   
                     selectIndex = firstVisibleRowIndex - rowCounts;
               
                   
                }

                
                
                this.downMoveCount = this.downMoveCount - rowCounts;
                // Clamps at the same bottom limit as dragging and moves the selection to the new
                // top row.
                if (this.downMoveCount >= allRowCounts - allowVisibleRowCount -1)
                {
                    this.downMoveCount = allRowCounts - allowVisibleRowCount - 1;
                    selectIndex = downMoveCount;
                }
            }



            this.firstVisibleRowIndex = this.downMoveCount;

            this.refDraw();
           
        }

        /// <summary>
        /// Handles the navigation keys, plus Delete for removing a clicked optional stock. Every
        /// key does nothing when the grid has no rows.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {

            if (!(this.rowCollection.Count > 0)) return;

            nowallowVisibleRowCount = GetnowAllowVisibleRowCount();
            allowVisibleRowCount = nowallowVisibleRowCount;
            int down,temp,j;
            if (e.KeyCode == Keys.Down)
            {

                if (this.RowCollection.Count <= 0) return;

                // refeshData below runs only while keyDownOrUpCount equals 1, i.e. on the first
                // Up/Down press counted. Later presses skip it.
                this.keyDownOrUpCount = this.keyDownOrUpCount + 1;

                if ((selectIndex) < allRowCounts - 1)
                {

                    // When the selection is on or past the last visible row, the view scrolls one
                    // row and the whole panel is redrawn and Register() is called. Otherwise only
                    // the old and new rows are repainted.
                    if ((selectIndex) >= sLastVisibleRowIndex - 1)
                    {
                        this.selectIndex = this.selectIndex + 1;
                        this.downMoveCount = this.downMoveCount + 1;
                        this.firstVisibleRowIndex = this.downMoveCount;
                        if (quoteCodeChangeBJP!=null)
                            {
                                quoteCodeChangeBJP(getSelectCode() + ",BJP", null);
                            }

                        if (this.keyDownOrUpCount == 1)
                        {
                            refeshData();
                        }
                        this.DrawQuotePanel();
                        Register();

                        

                    }
                    else
                    {
                      

                        // Clears the highlight of the old row before selectIndex changes. Both
                        // draw calls receive the index plus one.
                        this.DrawRowClear(this.rowCollection[this.selectIndex], this.selectIndex + 1, false);
                        this.selectIndex = this.selectIndex + 1;

                        if (quoteCodeChangeBJP!=null)
                        {
                            quoteCodeChangeBJP(getSelectCode() + ",BJP", null);
                        }

                        this.DrawRow(this.rowCollection[this.selectIndex], this.selectIndex + 1, null);
                    }





                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                this.keyDownOrUpCount = this.keyDownOrUpCount + 1;
                // At row 0 Up does nothing. This check also keeps downMoveCount from going
                // negative in the scroll branch.
                if (this.selectIndex == 0) { return; }

                // A selection at or above the first visible row scrolls the view up one row.
                // Otherwise only the two affected rows are repainted.
                if ((this.selectIndex) <= this.firstVisibleRowIndex)//切换行
                {

                    this.selectIndex = this.selectIndex - 1;
                    this.downMoveCount = this.downMoveCount - 1;
                    this.firstVisibleRowIndex = this.downMoveCount;


                    if (quoteCodeChangeBJP!=null)
                    {
                        quoteCodeChangeBJP(getSelectCode() + ",BJP", null);
                    }


                    if (this.keyDownOrUpCount == 1)
                    {
                        refeshData();
                    }
                    this.DrawQuotePanel();
                    Register();
                }
                else
                {

                    this.DrawRowClear(this.rowCollection[this.selectIndex], this.selectIndex + 1, false);
                    this.selectIndex = this.selectIndex - 1;

                    if (quoteCodeChangeBJP!=null)
                    {
                        quoteCodeChangeBJP(getSelectCode() + ",BJP", null);
                    }

                    this.DrawRow(this.rowCollection[this.selectIndex], this.selectIndex + 1, null);


                }



            }
            else if (e.KeyCode == Keys.PageDown)
            {
                // PageDown moves the view by allowVisibleRowCount+1 rows. Example: 100 rows, 20
                // visible, top 0, selection 5 give a new top of 21 and selection 26. Once the view
                // is at the bottom (top 79), it wraps to the top and keeps the selection's offset
                // within the view.
                if (this.rowCollection.Count <= this.allowVisibleRowCount) return;
                if (this.firstVisibleRowIndex != allRowCounts - 1 - allowVisibleRowCount)
                {
                    down = this.downMoveCount + this.allowVisibleRowCount + 1;
                    temp = this.selectIndex - this.downMoveCount;
                    if (down >= this.allRowCounts - 1 - allowVisibleRowCount)
                    {
                        this.downMoveCount = this.allRowCounts - 1 - allowVisibleRowCount;
                    }
                    else
                    {
                        this.downMoveCount = down;
                    }

                    this.firstVisibleRowIndex = this.downMoveCount;

                    j = this.selectIndex + allowVisibleRowCount + 1;
                    // Near the end, the selection keeps its offset from the new top row instead of
                    // jumping by a full page.
                    if (j >= this.allRowCounts - 1)
                    {
                        selectIndex = downMoveCount + temp;
                    }
                    else
                    {
                        selectIndex = j;
                    }

                }
                else
                {
                    temp = this.selectIndex - this.downMoveCount;
                    this.firstVisibleRowIndex = 0;
                    this.downMoveCount = this.firstVisibleRowIndex;
                    this.selectIndex = this.downMoveCount + temp;
                }
                this.refDraw();

                
            }

            else if (e.KeyCode == Keys.PageUp)
            {
                // PageUp mirrors PageDown. At the top it wraps to the bottom view, and the
                // selection keeps its offset within the view.
                if (this.allRowCounts <= this.allowVisibleRowCount) return;
                if (this.firstVisibleRowIndex != 0)
                {
                    down = this.downMoveCount - this.allowVisibleRowCount - 1;
                    temp = this.selectIndex - this.downMoveCount;
                    if (down <= 0)
                    {
                        this.downMoveCount = 0;
                    }
                    else
                    {
                        this.downMoveCount = down;
                    }

                    this.firstVisibleRowIndex = this.downMoveCount;

                    j = this.selectIndex - allowVisibleRowCount - 1;
                    if (j <= 0)
                    {
                        selectIndex = downMoveCount + temp;
                    }
                    else
                    {
                        selectIndex = j;
                    }

                }
                else
                {
                    int temp1 = this.selectIndex - this.downMoveCount;
                    this.firstVisibleRowIndex = allRowCounts - allowVisibleRowCount - 1;
                    this.downMoveCount = this.firstVisibleRowIndex;
                    this.selectIndex = this.downMoveCount + temp1;
                }
                this.refDraw();

            }
            else if (e.KeyCode == Keys.Home)
            {

                // Home resets selection and scroll to the first row.
                this.selectIndex = 0;
                this.downMoveCount = 0;
                this.firstVisibleRowIndex = 0;
                this.refDraw();
            }
            else if (e.KeyCode == Keys.End)
            {
                // End shows the last page and keeps the selection's distance from the top row.
                if (this.allRowCounts <= this.allowVisibleRowCount) return;
                int temp2;
                temp2 = this.selectIndex - this.downMoveCount;
                this.firstVisibleRowIndex = allRowCounts - allowVisibleRowCount - 1;
                this.downMoveCount = this.firstVisibleRowIndex;
                this.selectIndex = this.downMoveCount + temp2;
                this.refDraw();
            }


            // Delete on a clicked row removes that stock from the OptionalStocks table in
            // Quotation.db3, matched by its MainIndex through a bound parameter. The stock is then
            // dropped from the grid rows and the code collection, scrolling and selection are
            // reset to the top, and the row regions are rebuilt.
            if (clickedStockRow != null)
            {
                if (e.KeyCode == Keys.Delete)
                {


                    String stockCode = clickedStockRow.MainIndex;

                    SQLiteDataHandler pSQLiteDataHandler = new SQLiteDataHandler("Quotation.db3", "DB_PASSWORD_PLACEHOLDER");

                    String inertSql = "Delete From OptionalStocks Where 代码 = @code";

                    pSQLiteDataHandler.ExecuteNonQuery(inertSql, new List<SQLiteParameter> { new SQLiteParameter("@code", stockCode) });

                    this.rowCollection.Remove(clickedStockRow);


                    optionalStockCodeCollection.Remove(stockCode);


                    moVValue = 0;
                    moVThumbTop = 0;
                    downMoveCount = 0;
                    selectIndex = 0;
                    firstVisibleRowIndex = 0;
                    UpdateRowRegion(firstVisibleRowIndex);
                    this.DrawQuotePanel();

                    

                }
            }
        
        }

        /// <summary>
        /// Every buy entry of the context menu calls sendBuyInfoClick, and every sell entry calls
        /// sendSellInfoClick. The variants differ only in which menu item was clicked.
        /// </summary>
        private void buyItem_Click(object sender, EventArgs e)
        {
            this.sendBuyInfoClick();
        }

        private void sellItem_Click(object sender, EventArgs e)
        {
            this.sendSellInfoClick();
        }

        private void addSelectSellItem_Click(object sender, EventArgs e)
        {
            this.addSelcetStock();
        }

        private void MoveSelectSellItem_Click(object sender, EventArgs e)
        {

            this.moveSelcetStock();
        }

        private void priceBuyItem_Click(object sender, EventArgs e)
        {
            this.sendBuyInfoClick();
        }

        private void priceSellItem_Click(object sender, EventArgs e)
        {
            this.sendSellInfoClick();
        }

        private void agreeBuyItem_Click(object sender, EventArgs e)
        {
            this.sendBuyInfoClick();
        }

        private void agreeSellItem_Click(object sender, EventArgs e)
        {
            this.sendSellInfoClick();
        }

        private void investorBuyItem_Click(object sender, EventArgs e)
        {
            this.sendBuyInfoClick();
        }

        private void investorSellItem_Click(object sender, EventArgs e)
        {
            this.sendSellInfoClick();
        }

        private void marketBuyItem_Click(object sender, EventArgs e)
        {
            this.sendBuyInfoClick();
        }

        private void marketSellItem_Click(object sender, EventArgs e)
        {
            this.sendSellInfoClick();
        }

        /// <summary>
        /// 列设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddcolumnSellItem_Click(object sender, EventArgs e)
        {
            // Column data is reloaded only when the dialog returns OK. A failure while reloading
            // shows a warning box instead of propagating.
            QuoteNameForm theForm = new QuoteNameForm();

            if (theForm.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
            {

                try
                {
                    this.LoadQuoteData();

                }
                catch
                {
                    MessageBox.Show("列设置有误！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }

            }




        }

        private void outPortItem_Click(object sender, EventArgs e)
        {
            // A null snapshot list means nothing is exported. Otherwise the column names and rows
            // go to outPortDataToExcle under the table name "实时快照".
            List<QuoteData> quoteCollectionEXCEL = GlobalData.getQuoteInfoListEXCEL();
            if (quoteCollectionEXCEL != null)
            {
                List<string> columnName = tradeBizUnity.getQuoteColumnName();



                string tableMame = "实时快照";
                tradeBizUnity.outPortDataToExcle(columnName, quoteCollectionEXCEL, null, null, "quoteData", tableMame, "", "");



            }

        }

        /// <summary>
        /// 自选股设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OptionalItem_Click(object sender, EventArgs e)
        {
            // Unlike the column dialog, the data is reloaded after the optional-stocks dialog
            // closes, whatever it returned.
            OptionalStocksForm theForm = new OptionalStocksForm();
            theForm.ShowDialog();
            this.LoadQuoteData();
        }

        #endregion set get 方法
    }
}
