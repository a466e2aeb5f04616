/*
 * Backs a quote grid's right-click trading menus and the accessors a trade panel reads from the
 * selected row. Every lookup goes through rowCollection (or RowCollection) and selectIndex (or
 * SelectIndex), and maps internal keys to column headers with tradeBizUnity.getQuoteName. Each
 * menu builder finds the column under the click and calls setTradePrice, so the tradePrice field
 * holds that column's value (or a fallback) once the menu is open. The watch-list items and the
 * add/remove methods read and write the OptionalStocks table in the local SQLite file. Those
 * methods keep GlobalData.optionCode and GlobalData.OptionalStocksDT in line with the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using AddIns_Global_View;
using Alnonex.Framework.EvviTor;
namespace Alnonex.Framework.Quote
{
    public partial class QuotePanel : ContainerControl
    {
        #region 右键卖出点击事件,从GlobalData中工具条过来的

        /// <summary>
        ///  根据点击列的表头设置交易价格
        /// </summary>
        public void setTradePrice(string value)
        {
            // Each branch compares the clicked header with the display name mapped for one key.
            // Any header that matches none of them, including unrelated columns, falls into the
            // final MAIJIAItemName branch. The method indexes rowCollection[selectIndex] with no
            // range check, so callers must make sure a valid row is selected. A cell that is not
            // the dash placeholder goes through Convert.ToDecimal, which throws on non-numeric
            // text.
            if (value.Equals(tradeBizUnity.getQuoteName("XIANJIAItemName")))
            {
                // The dash is the grid's placeholder for an empty cell. Most branches then fall
                // back to the ZUOSHOUItemName cell, and to 0 when that is empty too.
                if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("XIANJIAItemName")]).Equals("—"))
                {
                    tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("XIANJIAItemName")]);
                }
                else
                {
                    // Fallback example: an empty XIANJIA cell and a ZUOSHOU cell of "10.50" set
                    // tradePrice to 10.50. If both are dashes, it becomes 0.
                    if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]).Equals("—"))
                    {
                        tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]);
                    }
                    else
                    {
                        tradePrice = 0;
                    }
                }
            }
            else if (value.Equals(tradeBizUnity.getQuoteName("ZUOSHOUItemName")))
            {
                // The ZUOSHOUItemName column has no further fallback, because it is the column the
                // other branches fall back to.
                if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]).Equals("—"))
                {
                    tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]);
                }
                else
                {
                    tradePrice = 0;
                }
            }
            else if (value.Equals(tradeBizUnity.getQuoteName("KAIPANItemName")))
            {
                // Same shape as the XIANJIA branch: use the clicked column when it has a value,
                // otherwise the ZUOSHOU cell, otherwise 0.
                if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("KAIPANItemName")]).Equals("—"))
                {
                    tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("KAIPANItemName")]);
                }
                else
                {
                    if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]).Equals("—"))
                    {
                        tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]);
                    }
                    else
                    {
                        tradePrice = 0;
                    }
                }
            }
            else if (value.Equals(tradeBizUnity.getQuoteName("ZUIGAOItemName")))
            {
                if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUIGAOItemName")]).Equals("—"))
                {
                    tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUIGAOItemName")]);
                }
                else
                {
                    if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]).Equals("—"))
                    {
                        tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]);
                    }
                    else
                    {
                        tradePrice = 0;
                    }
                }
            }
            else if (value.Equals(tradeBizUnity.getQuoteName("ZUIDIItemName")))
            {
                if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUIDIItemName")]).Equals("—"))
                {
                    tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUIDIItemName")]);
                }
                else
                {
                    if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]).Equals("—"))
                    {
                        tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]);
                    }
                    else
                    {
                        tradePrice = 0;
                    }
                }
            }
            else if (value.Equals(tradeBizUnity.getQuoteName("MAIJIAMItemName")))
            {
                if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAMItemName")]).Equals("—"))
                {
                    tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAMItemName")]);
                }
                else
                {
                    if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]).Equals("—"))
                    {
                        tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]);
                    }
                    else
                    {
                        tradePrice = 0;
                    }
                }
            }
            else if (value.Equals(tradeBizUnity.getQuoteName("JUNJIAItemName")))
            {
                if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("JUNJIAItemName")]).Equals("—"))
                {
                    tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("JUNJIAItemName")]);
                }
                else
                {
                    if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]).Equals("—"))
                    {
                        tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]);
                    }
                    else
                    {
                        tradePrice = 0;
                    }
                }
            }
            else
            {
                // Default branch for any other header. It prices from the MAIJIAItemName cell,
                // then ZUOSHOU, then 0.
                if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAItemName")]).Equals("—"))
                {
                    tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAItemName")]);
                }
                else
                {
                    if (!Convert.ToString(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]).Equals("—"))
                    {
                        tradePrice = Convert.ToDecimal(rowCollection[selectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]);
                    }
                    else
                    {
                        tradePrice = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 描绘一般右键菜单
        /// </summary>
        /// <param name="point"></param>
        private void showGenerayTrade(Point point)
        {
            ToolStripMenuItem buyItem = new ToolStripMenuItem();
            ToolStripMenuItem sellItem = new ToolStripMenuItem();
            ToolStripMenuItem SelectItem = new ToolStripMenuItem();
            ToolStripMenuItem AddcolumnSellItem = new ToolStripMenuItem();
            ToolStripMenuItem outPortItem = new ToolStripMenuItem();
            ToolStripMenuItem OptionalItem = new ToolStripMenuItem();

            // The watch-list item's text depends on whether the selected code already has a row in
            // OptionalStocks. With no row selected, the code is "" and the query is run with that
            // empty value.
            string code = getSelectCode();
            string sql = "Select * From OptionalStocks Where 代码 = @code";
            SQLiteDataHandler dh = new SQLiteDataHandler("Quotation.db3", "12345678");
            using (SQLiteDataReader dr = dh.ExecuteReader(sql, new List<SQLiteParameter> { new SQLiteParameter("@code", code) }))
            {
                // HasRows decides between the add text and the remove text. The reader is disposed
                // when the using block ends, before any handler is attached.
                if (!dr.HasRows)
                    SelectItem.Text = "加入自选";
                else
                    SelectItem.Text = "删除自选";
            }

            SelectItem.Name = "SelectItem";
            SelectItem.Size = new Size(153, 29);
            SelectItem.Visible = true;
            SelectItem.BackColor = Color.FromArgb(176, 206, 226);
            // The click handler is picked by comparing the text set just above, so these literals
            // must stay identical to the ones in the query block.
            if (SelectItem.Text == "加入自选") SelectItem.Click += new EventHandler(this.addSelectSellItem_Click);
            if (SelectItem.Text == "删除自选") SelectItem.Click += new EventHandler(this.MoveSelectSellItem_Click);
            buyItem.Name = "buyItem";
            buyItem.Size = new Size(153, 29);
            // The buy and sell captions come from GlobalData. Visible is first set to true, but
            // the later assignment from GlobalData.isShowQuitBuy is the one that takes effect.
            buyItem.Text = GlobalData.buyShanDian;
            buyItem.Visible = true;
            buyItem.BackColor = Color.FromArgb(176, 206, 226);
            buyItem.Click += new EventHandler(this.buyItem_Click);
            buyItem.Visible = GlobalData.isShowQuitBuy;
            sellItem.Name = "sellItem";
            sellItem.Size = new Size(153, 29);
            sellItem.Text = GlobalData.sellShanDian;
            sellItem.Visible = true;
            sellItem.BackColor = Color.FromArgb(213, 230, 241);
            sellItem.Click += new EventHandler(this.sellItem_Click);
            // As with buyItem, GlobalData.isShowQuitSell overrides the earlier Visible = true.
            sellItem.Visible = GlobalData.isShowQuitSell;
            AddcolumnSellItem.Name = "AddcolumnSellItem";
            AddcolumnSellItem.Size = new Size(153, 29);
            AddcolumnSellItem.Text = "字段设置";
            AddcolumnSellItem.Visible = true;
            AddcolumnSellItem.BackColor = Color.FromArgb(213, 230, 241);
            AddcolumnSellItem.Click += new EventHandler(this.AddcolumnSellItem_Click);
            outPortItem.Name = "outPortItem";
            outPortItem.Size = new Size(153, 29);
            outPortItem.Text = "数据导出";
            outPortItem.Visible = true;
            outPortItem.BackColor = Color.FromArgb(213, 230, 241);
            outPortItem.Click += new EventHandler(this.outPortItem_Click);

            OptionalItem.Name = "OptionalItem";
            OptionalItem.Size = new Size(153, 29);
            OptionalItem.Text = "自选设置";
            OptionalItem.Visible = true;
            OptionalItem.BackColor = Color.FromArgb(213, 230, 241);
            OptionalItem.Click += new EventHandler(this.OptionalItem_Click);

            hsContextMenuStrip buySellMenu = new hsContextMenuStrip();
            // OptionalItem is appended only when the current code type equals
            // GlobalData.MarketType followed by ".ZX". Otherwise the menu has five items.
            if (tradeBizUnity.nowCodeType == (GlobalData.MarketType + ".ZX"))
            {
                buySellMenu.Items.AddRange(new ToolStripItem[] {
                buyItem,
                sellItem,
                SelectItem,
                AddcolumnSellItem,
                outPortItem,
                OptionalItem});
            }
            else
            {
                buySellMenu.Items.AddRange(new ToolStripItem[] {
                buyItem,
                sellItem,
                SelectItem,
                AddcolumnSellItem,
                outPortItem});
            }

            buySellMenu.Name = "hsContextMenuStrip1";
            buySellMenu.Size = new Size(153, 83);
            // The click point is in control coordinates. It is shifted by the main form's
            // location, 5 pixels right, and 3.5 menu heights down. Example: point (40, 60) with
            // StockMenuHeight 20 gives X = 45 + mainFormLocaX and Y = 60 + 70 + mainFormLocaY.
            Point p = new Point(point.X + 5 + GlobalData.mainFormLocaX,
                point.Y + (int)(StockMenuHeight * 3.5) + GlobalData.mainFormLocaY);
            buySellMenu.Show(p);
            // After the menu is shown, the fixed columns 0 through lastFixedVisibleColumnIndex are
            // hit-tested against point.X. A match passes that header to setTradePrice.
            for (int columnIndex = 0; columnIndex <= lastFixedVisibleColumnIndex; columnIndex++)
            {
                // The test is half-open: with StartX 100 and width 80, X = 179 hits this column
                // and X = 180 does not. If no column contains X, setTradePrice is not called and
                // tradePrice keeps its previous value.
                if (point.X >= columnCollection[columnIndex].StartX &&
                    point.X < columnCollection[columnIndex].StartX + columnCollection[columnIndex].ColumnWidth)
                {
                    setTradePrice(columnCollection[columnIndex].HeaderName);
                }
            }

            int lastMovedColumnIndex = this.GetLastMovedColumnIndex();
            // Next the scrolled columns from firstMovedColumnIndex to the index returned by
            // GetLastMovedColumnIndex are tested the same way. They share the X range with the
            // fixed columns, so a later match overwrites tradePrice.
            for (int columnIndex = firstMovedColumnIndex; columnIndex <= lastMovedColumnIndex; columnIndex++)
            {
                if (point.X >= columnCollection[columnIndex].StartX &&
                    point.X < columnCollection[columnIndex].StartX + columnCollection[columnIndex].ColumnWidth)
                {
                    setTradePrice(columnCollection[columnIndex].HeaderName);
                }
            }
        }


        /// <summary>
        /// 描绘自选设置右键菜单
        /// </summary>
        /// <param name="point"></param>
        private void showOptionalItem(Point point)
        {
            ToolStripMenuItem OptionalItem = new ToolStripMenuItem();
            OptionalItem.Name = "OptionalItem";
            OptionalItem.Size = new Size(153, 29);
            OptionalItem.Text = "自选设置";
            OptionalItem.Visible = true;
            OptionalItem.BackColor = Color.FromArgb(213, 230, 241);
            OptionalItem.Click += new EventHandler(this.OptionalItem_Click);

            hsContextMenuStrip buySellMenu = new hsContextMenuStrip();
            // When the current code type is not the ".ZX" type, no item is added and an empty menu
            // is shown at the same offset.
            if (tradeBizUnity.nowCodeType == (GlobalData.MarketType + ".ZX"))
            {
                buySellMenu.Items.AddRange(new ToolStripItem[] { OptionalItem });
            }

            buySellMenu.Name = "hsContextMenuStrip1";
            buySellMenu.Size = new Size(153, 83);
            Point p = new Point(point.X + 5 + GlobalData.mainFormLocaX,
                point.Y + (int)(StockMenuHeight * 3.5) + GlobalData.mainFormLocaY);
            buySellMenu.Show(p);
        }

        /// <summary>
        /// 描绘定价及确定买卖右键菜单
        /// </summary>
        /// <param name="point"></param>
        private void showAgreeTrade(Point point)
        {
            ToolStripMenuItem priceBuyItem = new ToolStripMenuItem();
            ToolStripMenuItem priceSellItem = new ToolStripMenuItem();
            ToolStripMenuItem agreeBuyItem = new ToolStripMenuItem();
            ToolStripMenuItem agreeSellItem = new ToolStripMenuItem();
            ToolStripMenuItem SelectItem = new ToolStripMenuItem();
            ToolStripMenuItem AddcolumnSellItem = new ToolStripMenuItem();

            // The watch-list query works as in showGenerayTrade: the add or remove text, and its
            // handler, depends on whether OptionalStocks holds the selected code.
            string code = getSelectCode();
            string sql = "Select * From OptionalStocks Where 代码 = @code";
            SQLiteDataHandler dh = new SQLiteDataHandler("Quotation.db3", "12345678");
            using (SQLiteDataReader dr = dh.ExecuteReader(sql, new List<SQLiteParameter> { new SQLiteParameter("@code", code) }))
            {
                if (!dr.HasRows) 
                    SelectItem.Text = "加入自选"; 
                else 
                    SelectItem.Text = "删除自选";
            }
            
            SelectItem.Name = "priceBuyItem";
            SelectItem.Size = new Size(153, 29);
            SelectItem.Visible = true;
            SelectItem.BackColor = Color.FromArgb(176, 206, 226);
            if (SelectItem.Text == "加入自选") SelectItem.Click += new EventHandler(this.addSelectSellItem_Click);
            if (SelectItem.Text == "删除自选") SelectItem.Click += new EventHandler(this.MoveSelectSellItem_Click);

            priceBuyItem.Name = "priceBuyItem";
            priceBuyItem.Size = new Size(153, 29);
            priceBuyItem.Text = "定价买入";
            priceBuyItem.Visible = true;
            priceBuyItem.BackColor = Color.FromArgb(176, 206, 226);
            priceBuyItem.Click += new EventHandler(this.priceBuyItem_Click);
            priceSellItem.Name = "priceSellItem";
            priceSellItem.Size = new Size(153, 29);
            priceSellItem.Text = "定价卖出";
            priceSellItem.Visible = true;
            priceSellItem.BackColor = Color.FromArgb(213, 230, 241);
            priceSellItem.Click += new EventHandler(this.priceSellItem_Click);
            agreeBuyItem.Name = "agreeBuyItem";
            agreeBuyItem.Size = new Size(153, 29);
            agreeBuyItem.Text = "确定买入";
            agreeBuyItem.Visible = true;
            agreeBuyItem.BackColor = Color.FromArgb(176, 206, 226);
            agreeBuyItem.Click += new EventHandler(this.agreeBuyItem_Click);
            agreeSellItem.Name = "agreeSellItem";
            agreeSellItem.Size = new Size(153, 29);
            agreeSellItem.Text = "确定卖出";
            agreeSellItem.Visible = true;
            agreeSellItem.BackColor = Color.FromArgb(213, 230, 241);
            agreeSellItem.Click += new EventHandler(this.agreeSellItem_Click);
            AddcolumnSellItem.Name = "AddcolumnSellItem";
            AddcolumnSellItem.Size = new Size(153, 29);
            AddcolumnSellItem.Text = "字段设置";
            AddcolumnSellItem.Visible = true;
            AddcolumnSellItem.BackColor = Color.FromArgb(213, 230, 241);
            AddcolumnSellItem.Click += new EventHandler(this.AddcolumnSellItem_Click);
            hsContextMenuStrip buySellMenu = new hsContextMenuStrip();
            buySellMenu.Items.AddRange(new ToolStripItem[] {
                priceBuyItem,
                priceSellItem,
                agreeBuyItem,
                agreeSellItem,
                SelectItem,
                AddcolumnSellItem});
            buySellMenu.Name = "hsContextMenuStrip1";
            // The strip height is set for six items. The menu is positioned with the same offset
            // formula as the general menu.
            buySellMenu.Size = new Size(153, 146);
            Point p = new Point(point.X + 5 + GlobalData.mainFormLocaX,
                point.Y + (int)(StockMenuHeight * 3.5) + GlobalData.mainFormLocaY);
            buySellMenu.Show(p);
            // Finds the clicked fixed or scrolled column, after showing the menu, so tradePrice
            // matches the column under the pointer.
            for (int columnIndex = 0; columnIndex <= lastFixedVisibleColumnIndex; columnIndex++)
            {
                if (point.X >= columnCollection[columnIndex].StartX &&
                    point.X < columnCollection[columnIndex].StartX + columnCollection[columnIndex].ColumnWidth)
                {
                    setTradePrice(columnCollection[columnIndex].HeaderName);
                }
            }

            int lastMovedColumnIndex = this.GetLastMovedColumnIndex();
            for (int columnIndex = firstMovedColumnIndex; columnIndex <= lastMovedColumnIndex; columnIndex++)
            {
                if (point.X >= columnCollection[columnIndex].StartX &&
                    point.X < columnCollection[columnIndex].StartX + columnCollection[columnIndex].ColumnWidth)
                {
                    setTradePrice(columnCollection[columnIndex].HeaderName);
                }
            }
        }

        /// <summary>
        /// 描绘投资者买卖右键菜单
        /// </summary>
        /// <param name="point"></param>
        private void showInvestorTrade(Point point)
        {
            ToolStripMenuItem investorBuyItem = new ToolStripMenuItem();
            ToolStripMenuItem investorSellItem = new ToolStripMenuItem();
            ToolStripMenuItem marketBuyItem = new ToolStripMenuItem();
            ToolStripMenuItem marketSellItem = new ToolStripMenuItem();
            ToolStripMenuItem SelectItem = new ToolStripMenuItem();
            ToolStripMenuItem AddcolumnSellItem = new ToolStripMenuItem();

            // Same OptionalStocks lookup that decides the watch-list item's text and handler in
            // the other menus.
            string code = getSelectCode();
            string sql = "Select * From OptionalStocks Where 代码 = @code";
            SQLiteDataHandler dh = new SQLiteDataHandler("Quotation.db3", "12345678");
            using (SQLiteDataReader dr = dh.ExecuteReader(sql, new List<SQLiteParameter> { new SQLiteParameter("@code", code) }))
            {
                if (!dr.HasRows) 
                    SelectItem.Text = "加入自选"; 
                else 
                    SelectItem.Text = "删除自选";
            }
            
            SelectItem.Name = "priceBuyItem";
            SelectItem.Size = new Size(153, 29);
            SelectItem.Visible = true;
            SelectItem.BackColor = Color.FromArgb(176, 206, 226);
            if (SelectItem.Text == "加入自选") SelectItem.Click += new EventHandler(this.addSelectSellItem_Click);
            if (SelectItem.Text == "删除自选") SelectItem.Click += new EventHandler(this.MoveSelectSellItem_Click);

            investorBuyItem.Name = "investorBuyItem";
            investorBuyItem.Size = new Size(153, 29);
            investorBuyItem.Text = "投资者买入";
            investorBuyItem.Visible = true;
            investorBuyItem.BackColor = Color.FromArgb(176, 206, 226);
            investorBuyItem.Click += new EventHandler(this.investorBuyItem_Click);
            investorSellItem.Name = "investorSellItem";
            investorSellItem.Size = new Size(153, 29);
            investorSellItem.Text = "投资者卖出";
            investorSellItem.Visible = true;
            investorSellItem.BackColor = Color.FromArgb(213, 230, 241);
            investorSellItem.Click += new EventHandler(this.investorSellItem_Click);
            marketBuyItem.Name = "marketBuyItem";
            marketBuyItem.Size = new Size(153, 29);
            marketBuyItem.Text = "做市商买入";
            marketBuyItem.Visible = true;
            marketBuyItem.BackColor = Color.FromArgb(176, 206, 226);
            marketBuyItem.Click += new EventHandler(this.marketBuyItem_Click);
            marketSellItem.Name = "marketSellItem";
            marketSellItem.Size = new Size(153, 29);
            marketSellItem.Text = "做市商卖出";
            marketSellItem.Visible = true;
            marketSellItem.BackColor = Color.FromArgb(213, 230, 241);
            marketSellItem.Click += new EventHandler(this.marketSellItem_Click);
            AddcolumnSellItem.Name = "AddcolumnSellItem";
            AddcolumnSellItem.Size = new Size(153, 29);
            AddcolumnSellItem.Text = "字段设置";
            AddcolumnSellItem.Visible = true;
            AddcolumnSellItem.BackColor = Color.FromArgb(213, 230, 241);
            AddcolumnSellItem.Click += new EventHandler(this.AddcolumnSellItem_Click);
            hsContextMenuStrip buySellMenu = new hsContextMenuStrip();
            buySellMenu.Items.AddRange(new ToolStripItem[] {
                investorBuyItem,
                investorSellItem,
                marketBuyItem,
                marketSellItem,
                SelectItem,
                AddcolumnSellItem});
            buySellMenu.Name = "hsContextMenuStrip1";
            buySellMenu.Size = new Size(153, 149);
            Point p = new Point(point.X + 5 + GlobalData.mainFormLocaX,
                point.Y + (int)(StockMenuHeight * 3.5) + GlobalData.mainFormLocaY);
            buySellMenu.Show(p);
            // Column hit-testing works as in showGenerayTrade: fixed columns first, then the
            // scrolled range. The last match wins.
            for (int columnIndex = 0; columnIndex <= lastFixedVisibleColumnIndex; columnIndex++)
            {
                if (point.X >= columnCollection[columnIndex].StartX &&
                    point.X < columnCollection[columnIndex].StartX + columnCollection[columnIndex].ColumnWidth)
                {
                    setTradePrice(columnCollection[columnIndex].HeaderName);
                }
            }

            int lastMovedColumnIndex = this.GetLastMovedColumnIndex();
            for (int columnIndex = firstMovedColumnIndex; columnIndex <= lastMovedColumnIndex; columnIndex++)
            {
                if (point.X >= columnCollection[columnIndex].StartX &&
                    point.X < columnCollection[columnIndex].StartX + columnCollection[columnIndex].ColumnWidth)
                {
                    setTradePrice(columnCollection[columnIndex].HeaderName);
                }
            }
        }

        /// <summary>
        /// 获取股票初始化信息表
        /// </summary>
        /// <returns></returns>
        public DataTable getAllStockInfo()
        {
            // Passes straight through to GlobalData.getStockInitDt, with no filtering by this
            // panel.
            return GlobalData.getStockInitDt();
        }

        /// <summary>
        /// 取得交易数据: the quote of the code (levels, prices) that the trade panel shows as the
        /// five levels when a code is typed there; null when the quote server has none.
        /// </summary>
        public QuoteData getTradeData(string stockCode)
        {
            // Passes straight through to GlobalData.getQuoteInfo. The result does not depend on
            // the grid or the selected row.
            return GlobalData.getQuoteInfo(stockCode);
        }

        /// <summary>
        ///  根据卖出方式返回卖出价格
        /// </summary>
        /// <returns>卖出价格</returns>
        public decimal getSellPrice()
        {
            // Sell price fallback chain: MAIJIAMItemName, then XIANJIAItemName, then
            // ZUOSHOUItemName. A dash or empty string moves on to the next column. If none has a
            // value, or no row is selected, the result is 0.
            string type = "";
            // The bounds check covers both ends, so a negative SelectIndex or one past the last
            // row leaves type as "" and returns 0.
            if (RowCollection.Count > SelectIndex && SelectIndex >= 0)
            {
                type = this.RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAMItemName")];
                if (type.Equals("—") || type.Equals(""))
                {
                    type = this.RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("XIANJIAItemName")];
                }
                if (type.Equals("—") || type.Equals(""))
                {
                    type = this.RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")];
                }
            }
            // Example: MAIJIAM "—", XIANJIA "" and ZUOSHOU "8.20" return 8.20. Non-numeric text
            // that is neither a dash nor empty makes Convert.ToDecimal throw.
            if (type.Equals("—") || type.Equals("")) return 0; else return Convert.ToDecimal(type);
        }

        /// <summary>
        ///  根据界面显示value（非空行情中买入方式）返回卖出价格
        /// </summary>
        /// <returns>卖出价格</returns>
        public decimal getSellPriceAview()
        {
            // Unlike getSellPrice, this reads only the MAIJIAMItemName cell with no fallback. An
            // empty cell gives 0, which sendBuyInfoClick treats as "no price".
            string type = "";
            if (RowCollection.Count > SelectIndex && SelectIndex >= 0)
            {
                type = this.RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAMItemName")];
                
            }
            if (type.Equals("—") || type.Equals("")) return 0; else return Convert.ToDecimal(type);
        }

        /// <summary>
        /// 根据买入方式返回买入价格
        /// </summary>
        /// <returns>买入价格</returns>
        public decimal getBuyPrice()
        {
            // Buy-side fallback chain: MAIJIAItemName, then XIANJIAItemName, then ZUOSHOUItemName.
            // It ends at 0 when all are empty or no row is selected.
            string type = "";
            if (RowCollection.Count > SelectIndex && SelectIndex >= 0)
            {
                type = this.RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAItemName")];
                if (type.Equals("—") || type.Equals(""))
                {
                    type = this.RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("XIANJIAItemName")];
                }
                if (type.Equals("—") || type.Equals(""))
                {
                    type = this.RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")];
                }
            }
            if (type.Equals("—") || type.Equals("")) return 0; else return Convert.ToDecimal(type);
        }

        /// <summary>
        /// 根据界面显示value（非空行情中买入方式）返回买入价格
        /// </summary>
        /// <returns>买入价格</returns>
        public decimal getBuyPriceAview()
        {
            // Only the MAIJIAItemName cell is read. sendSellInfoClick relies on the 0 it returns
            // for an empty cell.
            string type = "";
            if (RowCollection.Count > SelectIndex && SelectIndex >= 0)
            {
                type = this.RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("MAIJIAItemName")];
            }
            if (type.Equals("—") || type.Equals("")) return 0; else return Convert.ToDecimal(type);
        }
        /// <summary>
        /// 根据买入方式返回买入数量
        /// </summary>
        /// <returns>返回买入数量</returns>
        public decimal getBuyAmount()
        {
            // The MAILIANGItemName cell is read as a count of lots and multiplied by
            // GlobalData.sharesPerHandAmount. For example, "12" with a lot size of 100 gives 1200.
            string type = "";
            if (RowCollection.Count > SelectIndex && SelectIndex >= 0)
            {
                type = this.RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("MAILIANGItemName")];
            }
            if (type.Equals("—") || type.Equals("")) return 0; else return Convert.ToDecimal(type)*(decimal)GlobalData.sharesPerHandAmount;
        }

        /// <summary>
        ///  根据卖出方式返回卖出数量
        /// </summary>
        /// <returns>返回卖出数量</returns>
        public decimal getSellAmount()
        {
            // Same conversion as getBuyAmount, applied to the MAILIANGMItemName cell. An empty
            // cell or no selected row gives 0 before any multiplication.
            string type = "";
            if (RowCollection.Count > SelectIndex && SelectIndex >= 0)
            {
                type = this.RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("MAILIANGMItemName")];
            }
            if (type.Equals("—") || type.Equals("")) return 0; else return Convert.ToDecimal(type) * (decimal)GlobalData.sharesPerHandAmount;
        }


        /// <summary>
        /// 返回股票代码
        /// </summary>
        /// <returns>包含市场代码的股票代码</returns>
        public string getSelectCode()
        {
            // Like the getters above, it rejects a negative SelectIndex. It returns "" when no row
            // is selected, and callers treat that as no code.
            if (RowCollection.Count > SelectIndex&&SelectIndex>=0)
            {
                return RowCollection[SelectIndex].MainIndex;
            }
            return "";
        }
        /// <summary>
        /// 获取选择行的股票名称
        /// </summary>
        /// <returns>选择行中的股票名称</returns>
        public string getSelectCodeName()
        {
            // Same range check as getSelectCode. The name comes from the column mapped for
            // MINGCHENGItemName.
            if (RowCollection.Count > SelectIndex && SelectIndex >= 0)
            {
                return RowCollection[SelectIndex].Contents[tradeBizUnity.getQuoteName("MINGCHENGItemName")];
            }
            return "";
        }

        /// <summary>
        /// 获取当前股票的股票名称
        /// </summary>
        /// <param name="code">股票代码</param>
        /// <returns>字符串股票名称</returns>
        public string getNowCodeName(string code)
        {
            // Linear scan that compares each row's MainIndex exactly with code and returns the
            // first match's name. It returns "" when no row matches, so a code that is not on
            // screen is indistinguishable from a nameless one.
            for (int i = 0; i < RowCollection.Count; i++)
            {
                if (RowCollection[i].MainIndex.Equals(code))
                {
                    return RowCollection[i].Contents[tradeBizUnity.getQuoteName("MINGCHENGItemName")];
                }
            }
            return "";
        }

        /// <summary>
        /// 获取行情整个界面的宽度
        /// </summary>
        /// <returns>整个此界面的宽度（间距+行情表的宽度）</returns>
        public int getWidth()
        {
            // Right is the work area's left offset plus its width, so the value includes the
            // margin before the table.
            return this.WorkSpaceRectangle.Right;
        }

        /// <summary>
        /// 判断是否符合股票代码的判断
        /// <param name="code">股票的代码</param>
        /// </summary>
        public string isLegelCode(string code)
        {
            // Passes straight through to GlobalData.getCodeType. Callers get its string result
            // unchanged.
            return GlobalData.getCodeType(code);
        }

        #endregion

        /// <summary>
        /// 卖出按钮响应方法.
        /// </summary>
        public void sendSellInfoClick()
        {
            // The sell action is priced from the MAIJIAItemName cell through getBuyPriceAview. A 0
            // result means the cell was empty or no row was selected, and a tip naming that column
            // is shown instead of sending.
            decimal v = getBuyPriceAview();
            if (v == 0m)
            {
                string columnName = tradeBizUnity.getQuoteName("MAIJIAItemName");
                GlobalData.showTip("暂无" + columnName + "!");
            }
            else
            {
                // The message is comma-separated: the action text, the price, the selected row's
                // name and the selected code. Example: "卖出yes,9.85,name,code". A comma inside the
                // name would shift the later fields.
                string valueT = "卖出yes," + v + "," + this.getSelectCodeName() + "," + this.getSelectCode();
                SendSuccess(valueT, null);
            }
        }

        /// <summary>
        /// 买入按钮响应方法.
        /// </summary>
        public void sendBuyInfoClick()
        {
            // The buy action is priced from the MAIJIAMItemName cell through getSellPriceAview. An
            // empty cell gives 0, and a tip naming that column is shown.
            decimal v = getSellPriceAview();
            if (v == 0m)
            {
                string columnName = tradeBizUnity.getQuoteName( "MAIJIAMItemName");
                GlobalData.showTip("暂无" + columnName + "!");
            }
            else
            {
                // Same four-field comma layout as the sell message, with the buy action text
                // first.
                string valueT = "买入yes," + v + "," + this.getSelectCodeName() + "," + this.getSelectCode();
                SendSuccess(valueT, null);
            }
        }

        /// <summary>
        /// 添加自选股
        /// </summary>
        public void addSelcetStock()
        {
            string type = string.Empty;
            // Each call opens its own SQLiteDataHandler on Quotation.db3, the file the menu
            // builders query.
            SQLiteDataHandler dh = new SQLiteDataHandler("Quotation.db3", "12345678");
            string code = this.getSelectCode();
            // Returns early when no row is selected (code is "") or the code is the dash
            // placeholder. Nothing is written in that case.
            if (code != null && !code.Equals("") && !code.Equals("—")) { }
            else return;
            string name = this.getSelectCodeName();
            // The in-memory list gains the code only when it is absent. The database insert below
            // still runs for a code already in the list, adding another row with a new ID.
            if (!GlobalData.optionCode.Contains(code)) GlobalData.optionCode.Add(code);
            String tyepC = GlobalData.getStrMarket(GlobalData.getMarketType(code));
            String ji = "";
            // HistoryFiveAverageTradedVolume is always inserted as the fixed text "0.000".
            ji = "0.000";
            String sqlT = " Select Max(ID) As MaxID From optionalstocks ";
            // The new ID is one more than the current maximum. For an empty table MAX returns
            // NULL, which ToString turns into "", so MaxID stays 0 and the first row gets ID 1.
            DataTable dtJ = dh.ExecuteDataTable(sqlT);
            int MaxID = 0;
            if (dtJ!=null && dtJ.Rows.Count > 0)
            {
                if (dtJ.Rows[0]["MaxID"].ToString() != "")
                {
                    MaxID = Convert.ToInt32(dtJ.Rows[0]["MaxID"]);
                }
            }

            // The row goes into GlobalData.OptionalStocksDT before the SQL insert, so the cached
            // table gains the row even if ExecuteNonQuery fails afterwards.
            DataRow dr = GlobalData.OptionalStocksDT.NewRow();
            dr["ID"] = MaxID + 1;
            dr["StockID"] = code;
            dr["StockName"] = name;
            GlobalData.OptionalStocksDT.Rows.Add(dr);

            // Single quotes in the code and name are doubled to form SQL string literals, and a
            // null name becomes "". TradedDate is the year followed by the two-digit month and
            // day, so month 3 is written as "03".
            type = " Insert Into OptionalStocks (ID, 代码, 名称, HistoryFiveAverageTradedVolume, TradedDate) Values ("
                + (MaxID + 1).ToString() + ", '" + code.Replace("'", "''") + "', '" + (name ?? "").Replace("'", "''") + "', '" + ji + "', '" + Convert.ToString(DateTime.Now.Year) + string.Format("{0:D2}", DateTime.Now.Month) + string.Format("{0:D2}", DateTime.Now.Day) + "')";
            dh.ExecuteNonQuery(type);
        }

        /// <summary>
        /// 删除自选股
        /// </summary>
        public void moveSelcetStock()
        {
            string type = string.Empty;
            // The delete removes every OptionalStocks row whose code equals the selected code.
            // With no row selected, the code is "" and the WHERE clause matches only rows with an
            // empty code.
            SQLiteDataHandler dh = new SQLiteDataHandler("Quotation.db3", "12345678");
            string code = this.getSelectCode();
            type = "Delete From  OptionalStocks Where 代码 = '" + (code ?? "").Replace("'", "''") + "'";
            dh.ExecuteNonQuery(type);
            // After the table is updated, the code is taken out of GlobalData.optionCode if it is
            // present.
            if (GlobalData.optionCode.Contains(code)) GlobalData.optionCode.Remove(code);

            // Rows in the cached OptionalStocksDT whose StockID equals the code are removed by
            // index while the loop advances.
            for (int i = 0; i < GlobalData.OptionalStocksDT.Rows.Count; i++)
            {
                if (GlobalData.OptionalStocksDT.Rows[i]["StockID"].ToString().Equals(code))
                {
                    GlobalData.OptionalStocksDT.Rows.RemoveAt(i);
                }

            }  
            // LoadQuoteData runs last, after the table, the list and the cached DataTable have all
            // been updated.
            LoadQuoteData();
            
        }
    }
}
