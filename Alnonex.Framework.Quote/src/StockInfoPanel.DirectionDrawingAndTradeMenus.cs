/*
 * Draws parts of StockInfoPanel straight onto the control through BufferedGraphics, outside the
 * normal Paint cycle: a highlighted price cell and its restore, and the time-and-sales list. It
 * also builds trade pop-up menus, maps a mouse point to the cell under it through the rectangle
 * dictionaries in GlobalData, builds comma-joined trade strings passed to SendSuccess, and
 * compares order-book snapshots to get per-level volume changes. drawRectangleF and drawContent
 * carry the last highlighted cell from DrawNewRec to DrawOldRec, preClosePrice decides every
 * up/flat/down colour, and tradeDetails is trimmed in place while drawing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Quote.StockInfo;
using System.Drawing.Drawing2D;
using Alnonex.Framework.EvviTor;
using AddIns_Global_View;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Quote
{
    public partial class StockInfoPanel : ContainerControl
    {
        
        #region 绘制两方持买持卖
        /// <summary>
        /// 两方持买持卖
        /// </summary>
        private void DrawOldRec()
        {
            // Repaints the cell last highlighted by DrawNewRec with the normal dark background, so
            // it must run before DrawNewRec records a new cell, or the old one stays highlighted.
            string content = "";
            if (GlobalData.dicDrawRectangle.Count > 0)
            {
                foreach (var item in GlobalData.dicDrawRectangle)
                {
                    // True when the remembered cell lies wholly inside the key rectangle; the loop
                    // does not break, so if several keys contain it the last one enumerated
                    // supplies the text.
                    if (item.Key.Contains(drawRectangleF))
                    {
                        content = item.Value;
                    }
                }
                // Empty means no key matched or the cell is blank, and "—" marks a level without a
                // price; either would make Convert.ToDecimal throw, so nothing is drawn.
                if (content == "" || content == "—") return;
                decimal contentD = Convert.ToDecimal(content);
                // The pixel box starts one pixel in and is one pixel larger than the float cell
                // after truncation, e.g. X 10.6 and width 40.9 give X 11 and width 41.
                Rectangle rect = new Rectangle(new Point((int)drawRectangleF.X + 1, (int)drawRectangleF.Y + 1), new Size((int)drawRectangleF.Width + 1, (int)drawRectangleF.Height + 1));
                BufferedGraphicsContext context;
                BufferedGraphics bg;
                // 获取当前应用程序域的BufferedGraphicsContext对象  
                context = BufferedGraphicsManager.Current;

                // 将context对象按照指定的绘制图面大小创建BufferedGraphics对象  
                bg = context.Allocate(CreateGraphics(), rect);

                // 获取将要绘制到的Graphics对象  
                Graphics g = bg.Graphics;

                // 填充背景  
                SolidBrush bkGroundBrush = new SolidBrush(Color.FromArgb(18, 18, 18));
                g.FillRectangle(bkGroundBrush, rect);
                bkGroundBrush.Dispose();

                // Colour follows the price against the previous close: above uses solidBrush8,
                // equal solidBrush5, below solidBrush9; DrawNewRec uses the same rule so the text
                // colour stays the same when the background toggles.
                if (contentD > preClosePrice)
                    g.DrawString(content, boldNumberFont, solidBrush8, new PointF(drawRectangleF.X + 1, drawRectangleF.Y + 1));
                else if (contentD == preClosePrice)
                    g.DrawString(content, boldNumberFont, solidBrush5, new PointF(drawRectangleF.X + 1, drawRectangleF.Y + 1));
                else
                    g.DrawString(content, boldNumberFont, solidBrush9, new PointF(drawRectangleF.X + 1, drawRectangleF.Y + 1));
                // Render copies the off-screen buffer onto the control; nothing drawn into g
                // appears before this call.
                bg.Render();
                bg.Dispose();
            }
        }
        /// <summary>
        /// Highlights one price cell with a blue background and records it so DrawOldRec can later
        /// restore it; content must parse as a decimal under the current culture or
        /// Convert.ToDecimal throws, and there is no catch here.
        /// </summary>
        private void DrawNewRec(RectangleF recF, string content)
        {
            // The cell and text are stored before parsing, so even when the parse throws the
            // fields already point at the new cell.
            drawRectangleF = recF;
            drawContent = content;
            decimal contentD = Convert.ToDecimal(content);
            Rectangle rect = new Rectangle(new Point((int)recF.X + 1, (int)recF.Y + 1),new Size((int)recF.Width + 1, (int)recF.Height + 1));
            BufferedGraphicsContext context;
            BufferedGraphics bg;

            // 获取当前应用程序域的BufferedGraphicsContext对象  
            context = BufferedGraphicsManager.Current;

            // 将context对象按照指定的绘制图面大小创建BufferedGraphics对象  
            bg = context.Allocate(CreateGraphics(), rect);

            // 获取将要绘制到的Graphics对象  
            Graphics g = bg.Graphics;

            // 填充背景  
            SolidBrush bkGroundBrush = new SolidBrush(Color.FromArgb(37, 56, 102));
            g.FillRectangle(bkGroundBrush, rect);
            bkGroundBrush.Dispose();

            if (contentD > preClosePrice)
                g.DrawString(content, boldNumberFont, solidBrush8, new PointF(recF.X + 1, recF.Y + 1));
            else if (contentD == preClosePrice)
                g.DrawString(content, boldNumberFont, solidBrush5, new PointF(recF.X + 1, recF.Y + 1));
            else
                g.DrawString(content, boldNumberFont, solidBrush9, new PointF(recF.X + 1, recF.Y + 1));
            bg.Render();
            bg.Dispose();
        }
        #endregion

        #region 绘制分时成交
        /// <summary>
        /// Renders the time-and-sales list under refresh_lock: a 22-pixel header with the title,
        /// then one row per trade with time at the left, price from the middle, and volume followed
        /// by the B/S flag against the right edge.
        /// </summary>
        private void DrawDirection(Rectangle _targetRectangle)
        {
            lock (refresh_lock)
            {
                try
                {
                    BufferedGraphicsContext context;
                    BufferedGraphics bg;
                    // 获取当前应用程序域的BufferedGraphicsContext对象  
                    context = BufferedGraphicsManager.Current;

                    // 将context对象按照指定的绘制图面大小创建BufferedGraphics对象  
                    bg = context.Allocate(CreateGraphics(), _targetRectangle);

                    // 获取将要绘制到的Graphics对象  
                    Graphics g = bg.Graphics;

                    //头 背景
                    g.FillRectangle(new SolidBrush(Color.FromArgb(37, 45, 57)), new RectangleF(new PointF(_targetRectangle.Left, _targetRectangle.Top), new SizeF(_targetRectangle.Width, 22f)));

                    //头 文字
                    SizeF size = g.MeasureString("分时成交", new Font("宋体", 10));
                    // The title's x position is half the free width, so it depends on the width of
                    // the "分时成交" text measured just above.
                    g.DrawString("分时成交", new Font("宋体", 10), new SolidBrush(Color.White), new PointF((_targetRectangle.Width - size.Width) / 2, _targetRectangle.Top + 4));


                    //计算行高
                    float lineheight = g.MeasureString(" ", contentFont).Height;
                    // Rows available below the header. Example: height 222 and line height 16 give
                    // 200 / 16 = 12.5, which Convert.ToInt32 rounds to even, 12.
                    int rowCount = Convert.ToInt32((_targetRectangle.Height - 22) / lineheight);
                    // With no trades the method returns before Render, so the header drawn into
                    // the buffer never reaches the screen.
                    if (this.tradeDetails.Count == 0)
                        return;
                    // Drops the oldest trades from the shared queue itself until at most rowCount
                    // - 3 remain, e.g. 9 rows for rowCount 12; a rowCount of 3 or less empties it.
                    while (this.tradeDetails.Count > rowCount - 3)
                    {
                        this.tradeDetails.Dequeue();
                    }
                    float punchCardx = _targetRectangle.Left;
                    float punchCardy = _targetRectangle.Top + 22;
                    float rowx = punchCardx;
                    float rowy = punchCardy;
                    SizeF sizeX, sizeY;
                    sizeX = new SizeF();
                    sizeY = new SizeF();
                    // Upper-cased security type handed to StockConstInfo.FormatDigitNumber for
                    // every price in the loop.
                    String codeType = Convert.ToString(this.correspondingStockCodeInfo.CodeType).ToUpper();
                    Queue<TradeDetail> detail = new Queue<TradeDetail>();

                    // detail refers to the same queue as tradeDetails, so the loop walks the queue
                    // just trimmed above.
                    detail = this.tradeDetails;

                    foreach (TradeDetail trade in detail)
                    {

                        sizeX = g.MeasureString(trade.Time, contentFont);
                        g.DrawString(trade.Time, boldNumberFont, new SolidBrush(Color.DarkGray), new PointF(rowx, rowy));

                        rowx = (_targetRectangle.Left + _targetRectangle.Right) / 2;
                        // Green below the previous close, red above, white when equal.
                        if (trade.TradePrice < this.preClosePrice)
                            g.DrawString(StockConstInfo.FormatDigitNumber(codeType, trade.TradePrice), boldNumberFont, new SolidBrush(Color.FromArgb(0, 229, 1)), new PointF(rowx, rowy));
                        else if (trade.TradePrice > this.preClosePrice)
                            g.DrawString(StockConstInfo.FormatDigitNumber(codeType, trade.TradePrice), boldNumberFont, new SolidBrush(Color.Red), new PointF(rowx, rowy));
                        else
                            g.DrawString(StockConstInfo.FormatDigitNumber(codeType, trade.TradePrice), boldNumberFont, new SolidBrush(Color.White), new PointF(rowx, rowy));
                        sizeY = g.MeasureString(trade.BuyAndSellFlag, contentFont);

                        // The flag is right-aligned to the control edge and the volume placed
                        // directly to its left, e.g. Right 300 and a flag 8 wide put the flag at
                        // 292, then a volume 30 wide at 262.
                        rowx = _targetRectangle.Right - sizeY.Width ;
                        if (trade.BuyAndSellFlag == "B")
                            g.DrawString(Convert.ToString(trade.BuyAndSellFlag), contentFont, new SolidBrush(Color.Red), new PointF(rowx, rowy));
                        else if (trade.BuyAndSellFlag == "S")
                            g.DrawString(Convert.ToString(trade.BuyAndSellFlag), contentFont, new SolidBrush(Color.FromArgb(78, 179, 47)), new PointF(rowx, rowy));
                        else
                            g.DrawString(Convert.ToString(trade.BuyAndSellFlag), contentFont, new SolidBrush(Color.White), new PointF(rowx, rowy));

                        sizeY = g.MeasureString(Convert.ToString(trade.TradeVolume), contentFont);
                        rowx = rowx - sizeY.Width;
                        g.DrawString(Convert.ToString(trade.TradeVolume), boldNumberFont, new SolidBrush(Color.Yellow), new PointF(rowx, rowy));

                        rowx = punchCardx;
                        // Each row moves down by the measured height of its volume text in
                        // contentFont, even though the numbers are drawn in boldNumberFont.
                        rowy = rowy + sizeY.Height;
                    }

                    bg.Render();
                    bg.Dispose();
                }
                catch (Exception e)
                {
                    // Any drawing failure is logged and the frame is skipped; leaving the lock
                    // block releases refresh_lock.
                    AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(e.ToString());
                    return;
                }
            }
        }

        #endregion

        #region 点击菜单
        /// <summary>
        /// Builds a new two-item buy/sell menu on every call, with labels taken from GlobalData,
        /// and shows it 5 pixels right of and 70 pixels below the given point, which Show treats as
        /// screen coordinates.
        /// </summary>
        private void showGenerayTrade(Point point)
        {
            System.Windows.Forms.ToolStripMenuItem buyItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem sellItem = new System.Windows.Forms.ToolStripMenuItem();
            buyItem.Name = "buyItem";
            buyItem.Size = new System.Drawing.Size(100, 25);
            buyItem.Text = GlobalData.buyShanDian;
            buyItem.Visible = true;
            buyItem.BackColor = System.Drawing.Color.FromArgb(176, 206, 226);
            buyItem.Click += new System.EventHandler(buyItem_Click);

            sellItem.Name = "sellItem";
            sellItem.Size = new System.Drawing.Size(100, 25);
            sellItem.Text = GlobalData.sellShanDian;
            sellItem.Visible = true;
            sellItem.BackColor = System.Drawing.Color.FromArgb(213, 230, 241);
            sellItem.Click += new System.EventHandler(sellItem_Click);

            hsContextMenuStrip hsContextMenuStrip = new hsContextMenuStrip();
            hsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { buyItem, sellItem });
            hsContextMenuStrip.Name = "hsContextMenuStrip1";
            hsContextMenuStrip.Size = new System.Drawing.Size(100, 51);
            Point p = new Point(point.X + 5, point.Y + 70);
            hsContextMenuStrip.Show(p);
        }
        /// <summary>
        /// Four-item menu: fixed-price buy and sell, then confirm buy and sell, each wired to its
        /// own click handler and shown at the same offset as the other menus.
        /// </summary>
        private void showAgreeTrade(Point point)
        {
            System.Windows.Forms.ToolStripMenuItem priceBuyItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem priceSellItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem agreeBuyItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem agreeSellItem = new System.Windows.Forms.ToolStripMenuItem();
            priceBuyItem.Name = "priceBuyItem";
            priceBuyItem.Size = new System.Drawing.Size(50, 25);
            priceBuyItem.Text = "定价买入";
            priceBuyItem.Visible = true;
            priceBuyItem.BackColor = System.Drawing.Color.FromArgb(176, 206, 226);
            priceBuyItem.Click += new System.EventHandler(priceBuyItem_Click);
            priceSellItem.Name = "priceSellItem";
            priceSellItem.Size = new System.Drawing.Size(50, 25);
            priceSellItem.Text = "定价卖出";
            priceSellItem.Visible = true;
            priceSellItem.BackColor = System.Drawing.Color.FromArgb(213, 230, 241);
            priceSellItem.Click += new System.EventHandler(priceSellItem_Click);
            agreeBuyItem.Name = "agreeBuyItem";
            agreeBuyItem.Size = new System.Drawing.Size(50, 25);
            agreeBuyItem.Text = "确定买入";
            agreeBuyItem.Visible = true;
            agreeBuyItem.BackColor = System.Drawing.Color.FromArgb(176, 206, 226);
            agreeBuyItem.Click += new System.EventHandler(agreeBuyItem_Click);
            agreeSellItem.Name = "agreeSellItem";
            agreeSellItem.Size = new System.Drawing.Size(50, 25);
            agreeSellItem.Text = "确定卖出";
            agreeSellItem.Visible = true;
            agreeSellItem.BackColor = System.Drawing.Color.FromArgb(213, 230, 241);
            agreeSellItem.Click += new System.EventHandler(agreeSellItem_Click);
            hsContextMenuStrip hsContextMenuStrip = new hsContextMenuStrip();
            hsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { priceBuyItem, priceSellItem, agreeBuyItem, agreeSellItem });
            hsContextMenuStrip.Name = "hsContextMenuStrip1";
            hsContextMenuStrip.Size = new System.Drawing.Size(50, 101);
            Point p = new Point(point.X + 5, point.Y + 70);
            hsContextMenuStrip.Show(p);
        }
        /// <summary>
        /// Four-item menu: investor buy and sell, then market-maker buy and sell, shown at the same
        /// offset as the other menus.
        /// </summary>
        private void showInvestorTrade(Point point)
        {
            System.Windows.Forms.ToolStripMenuItem investorBuyItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem investorSellItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem marketBuyItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem marketSellItem = new System.Windows.Forms.ToolStripMenuItem();
            investorBuyItem.Name = "investorBuyItem";
            investorBuyItem.Size = new System.Drawing.Size(100, 25);
            investorBuyItem.Text = "投资者买入";
            investorBuyItem.Visible = true;
            investorBuyItem.BackColor = System.Drawing.Color.FromArgb(176, 206, 226);
            investorBuyItem.Click += new System.EventHandler(investorBuyItem_Click);
            investorSellItem.Name = "investorSellItem";
            investorSellItem.Size = new System.Drawing.Size(100, 25);
            investorSellItem.Text = "投资者卖出";
            investorSellItem.Visible = true;
            investorSellItem.BackColor = System.Drawing.Color.FromArgb(213, 230, 241);
            investorSellItem.Click += new System.EventHandler(investorSellItem_Click);
            marketBuyItem.Name = "marketBuyItem";
            marketBuyItem.Size = new System.Drawing.Size(100, 25);
            marketBuyItem.Text = "做市商买入";
            marketBuyItem.Visible = true;
            marketBuyItem.BackColor = System.Drawing.Color.FromArgb(176, 206, 226);
            marketBuyItem.Click += new System.EventHandler(marketBuyItem_Click);
            marketSellItem.Name = "marketSellItem";
            marketSellItem.Size = new System.Drawing.Size(100, 25);
            marketSellItem.Text = "做市商卖出";
            marketSellItem.Visible = true;
            marketSellItem.BackColor = System.Drawing.Color.FromArgb(213, 230, 241);
            marketSellItem.Click += new System.EventHandler(marketSellItem_Click);
            hsContextMenuStrip hsContextMenuStrip = new hsContextMenuStrip();
            hsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { investorBuyItem, investorSellItem, marketBuyItem, marketSellItem });
            hsContextMenuStrip.Name = "hsContextMenuStrip1";
            hsContextMenuStrip.Size = new System.Drawing.Size(100, 101);
            Point p = new Point(point.X + 5, point.Y + 70);
            hsContextMenuStrip.Show(p);
        }

        #endregion

        #region 判断位置信息
        /// <summary>
        /// P1和P5 得到实例化对象
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public String getPriceAndTradeDic(Point point)
        {
            // Returns "side,value,stock name" for the cell under the point, or "" when there is
            // none or it shows "—". The side comes from the cell's position ii in
            // GlobalData.dicDrawRectangle's enumeration order, so the code relies on that order.
            if (GlobalData.dicDrawRectangle == null || GlobalData.dicDrawRectangle.Count <= 0)
            {
                return "";
            }
            else
            {
                int ii = 0;
                foreach (var item in GlobalData.dicDrawRectangle)
                {
                    if (item.Key.Contains(point))
                    {
                        if (item.Value.Equals("—")) return "";
                        string content = "";
                        // Positions 5 to 9 are the sell side and every other position, including
                        // 10 and above, the buy side; only position 5 is tagged yes on the sell
                        // side and only 4 on the buy side. Example: position 2 with value 12.30
                        // gives "买入no,12.30,<name>".
                        if (ii > 4 && ii < 10)
                        {
                            if (ii == 5)
                            {
                                content = "卖出yes";
                            }
                            else
                            {
                                content = "卖出no";
                            }
                        }
                        else
                        {
                            if (ii == 4)
                            {
                                content = "买入yes";
                            }
                            else
                            {
                                content = "买入no";
                            }
                        }
                        content = content + "," + Convert.ToString(item.Value) + "," + this.correspondingStockCodeInfo.StockName;
                        return content;
                    }
                    ii++;
                }
                return "";
            }
        }
        /// <summary>
        /// P2和P6 得到即时买卖(下最后的标签)实例化对象
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public String getPriceAndTradeDicLable(Point point)
        {
            // Same lookup over GlobalData.dicDrawLableRectangle, but the side text carries no
            // yes/no tag, e.g. position 7 gives "卖出,<value>,<name>".
            if (GlobalData.dicDrawLableRectangle == null || GlobalData.dicDrawLableRectangle.Count <= 0)
            {
                return "";
            }
            else
            {
                int ii = 0;
                foreach (var item in GlobalData.dicDrawLableRectangle)
                {
                    if (item.Key.Contains(point))
                    {
                        if (item.Value.Equals("—")) return "";
                        string content = "";
                        if (ii > 4 && ii < 10)
                        {
                            content = "卖出";
                        }
                        else
                        {
                            content = "买入";
                        }
                        content = content + "," + Convert.ToString(item.Value) + "," + this.correspondingStockCodeInfo.StockName;
                        return content;
                    }
                    ii++;
                }
                return "";
            }
        }
        #endregion
        private delegate void ControlInvoke(string stockCode, object[] quoteData);

        //卖的点击事件
        public void sendSellInfoClick()
        {
            // Sends "卖出,tradePrice,stock name,stock code" to SendSuccess with a null second
            // argument; numbers are turned into text by string concatenation.
            string sendStr = "卖出," + tradePrice+"," + this.correspondingStockCodeInfo.StockName + ","+StockCode;
            SendSuccess(sendStr, null);
            return;
        }
        //买的点击事件
        public void sendBuyInfoClick()
        {
            // Same as the sell message with "买入" as the side.
            string sendStr = "买入," + tradePrice + "," + this.correspondingStockCodeInfo.StockName + "," + StockCode;
            SendSuccess(sendStr, null);
            return;
        }
        /// <summary>
        /// 买入情况下 计算挂单情况
        /// </summary>
        /// <param name="tPrice"></param>
        /// <param name="tAmount"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public List<long> getBuyDifAmount(List<decimal> tPrice, List<long> tAmount,List<LevelFiveInfo> info)
        {
            // Compares the order book in info with the price list tPrice and volume list tAmount.
            // If every price and volume matches by index, it returns each level's stored
            // difVolume; otherwise, for each index in tPrice, tAmount minus info's volume when the
            // prices agree and 0 when they differ. Example: tPrice [10.0, 9.9], tAmount [500,
            // 300], info prices [10.0, 9.8] with volume 400 at index 0 give [100, 0].
            try
            {
                if (tPrice == null || tPrice.Count <= 0) return null;
                if (tAmount == null || tAmount.Count <= 0) return null;
                if (info == null || info.Count <= 0) return null;
                // Null or empty inputs, or info shorter than either list, give null instead of a
                // list.
                if (info.Count < tPrice.Count) return null;
                if (info.Count < tAmount.Count) return null;
                bool isSame = true;
                List<long> result = new List<long>();
                for (int i = 0; i < tPrice.Count; i++)
                {
                    if (tPrice[i] != info[i].Price)
                    {
                        isSame = false;
                        break;
                    }
                }
                if (isSame)
                {
                    for (int i = 0; i < tAmount.Count; i++)
                    {
                        if (tAmount[i] != info[i].Volume)
                        {
                            isSame = false;
                            break;
                        }
                    }
                }
                // The result has info.Count entries in this case but tPrice.Count entries in the
                // other.
                if (isSame)
                {
                    for (int i = 0; i < info.Count; i++)
                    {
                        result.Add(info[i].difVolume);
                    }
                }
                else
                {
                    for (int i = 0; i < tPrice.Count; i++)
                    {
                        long xx = 0;
                        if (tPrice[i] == info[i].Price)
                        {
                            xx = tAmount[i] - info[i].Volume;
                        }
                        result.Add(xx);
                    }
                }
                return result;
            }
            catch { }
            return null;
        }
        /// <summary>
        /// 卖出情况下 计算挂单情况
        /// </summary>
        /// <param name="tPrice"></param>
        /// <param name="tAmount"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public List<long> getSellDifAmount(List<decimal> tPrice, List<long> tAmount,List<LevelFiveInfo> info)
        {
            // Works like getBuyDifAmount, except that info's order is reversed before the
            // comparison, so index 0 of tPrice is matched against info's last level.
            try
            {
                if (tPrice == null || tPrice.Count <= 0) return null;
                if (tAmount == null || tAmount.Count <= 0) return null;
                if (info == null || info.Count <= 0) return null;
                if (info.Count < tPrice.Count) return null;
                if (info.Count < tAmount.Count) return null;
                // List.Reverse reorders the caller's list in place, so the list stays reversed
                // after the call and a second call on it flips it back.
                info.Reverse();
                bool isSame = true;
                List<long> result = new List<long>();
                for (int i = 0; i < tPrice.Count; i++)
                {
                    if (tPrice[i] != info[i].Price)
                    {
                        isSame = false;
                        break;
                    }
                }
                if (isSame)
                {
                    for (int i = 0; i < tAmount.Count; i++)
                    {
                        if (tAmount[i] != info[i].Volume)
                        {
                            isSame = false;
                            break;
                        }
                    }
                }
                if (isSame)
                {
                    for (int i = 0; i < info.Count; i++)
                    {
                        result.Add(info[i].difVolume);
                    }
                }
                else
                {
                    for (int i = 0; i < tPrice.Count; i++)
                    {
                        long xx = 0;
                        if (tPrice[i] == info[i].Price)
                        {
                            xx = tAmount[i] - info[i].Volume;
                        }
                        result.Add(xx);
                    }
                }
                return result;
            }
            catch { }
            return null;
        }
    }
}
