/*
 * Splits the stock info panel into full-width bands stacked downward from its top edge, and keeps
 * the panel's quote fields current from pushed quote data. InitPanelRegion fills
 * splittedRegionsDictionary with each band's percentage share and rectangle, choosing an index
 * layout or a stock layout. It then calls UpdatePriceRegion to place the price cells inside the
 * CommonSecurityInfo band, and reDetail later resizes only the TradeDetail band by the same rules.
 * The two push handlers share refresh_lock and do nothing until the dictionary has entries. Each
 * rebuilds the five-level bid and offer lists, copies the quote fields and redraws; the fuller one
 * also infers single trades and queues them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Quote.StockInfo;
using Alnonex.Framework.Communication;
using AddIns_Global_View;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 个股信息的Panel
    /// </summary>
    public partial class StockInfoPanel : ContainerControl
    {
        #region 初始化各区域（窗口加载时候使用）
        /// <summary>
        /// Rebuilds every band from scratch. Each band's height is a percentage of allHight, and
        /// top advances by that same rounded height, so each band starts where the previous one
        /// ends. The dictionary value pairs the percentage with the rectangle.
        /// </summary>
        private void InitPanelRegion()
        {
            int value;
            int top = this.Location.Y;
            // The code type text is upper-cased and only the part after the last dot is compared,
            // so "X.index" and "INDEX" both select the index layout. With no dot, LastIndexOf
            // returns -1 and the whole string is used.
            string allCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
            string curentCodetype = allCodeType.Substring(allCodeType.LastIndexOf(".") + 1);
            // Cleared first because Dictionary.Add throws on a duplicate key, which a second call
            // would otherwise hit.
            splittedRegionsDictionary.Clear();
            if (curentCodetype.Equals("INDEX"))
            {
                // Index layout: code and name, summary info, bid ratio, buy/sell amount and index
                // info take 10, 20, 5, 10 and 14 percent, in that order.
                value = 10;
                // Convert.ToInt32 on a double rounds halves to even. With allHight 750 this band
                // is 75 px, the next 150, and the 5 percent band's 37.5 becomes 38.
                Rectangle firstRegion = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                splittedRegionsDictionary.Add("StockCodeAndName", new KeyValue<int, Rectangle>(value, firstRegion));
                top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));

                value = 20;
                Rectangle secondRegion = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                splittedRegionsDictionary.Add("DrawZSCommonSecurityInfo", new KeyValue<int, Rectangle>(value, secondRegion));
                top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));

                value = 5;
                Rectangle thirdRegion = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                splittedRegionsDictionary.Add("BidRationAndDifference", new KeyValue<int, Rectangle>(value, thirdRegion));
                top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));
//------------------------------------------指数滑动条--------------------------------
                value = 10;
                Rectangle fourthRegion = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                splittedRegionsDictionary.Add("DrawBuySellAmount", new KeyValue<int, Rectangle>(value, fourthRegion));
                top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));

                value = 14;
                Rectangle fifthRegion = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                splittedRegionsDictionary.Add("DrawWJSIndexInfo", new KeyValue<int, Rectangle>(value, fifthRegion));
                top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));
                // The trade list gets a height tied to GlobalData.quoteHeight only when the panel
                // is more than 11 px taller than quoteHeight; otherwise it takes a fixed share.
                if ((allHight - GlobalData.quoteHeight) > 11)//必须展示分笔明细
                {
                    // valueP is the space between 58 percent of allHight and quoteHeight + 10.
                    // With allHight 600 and quoteHeight 400, valueP = 410 - 348 = 62, so the list
                    // is 62 px tall. With quoteHeight 300 it is 310 - 348 = -38, and the 42
                    // percent branch gives 252 px instead.
                    double valueP = GlobalData.quoteHeight + 10 - (Convert.ToDouble(allHight * 58) / 100);
                    if (valueP > 0)//第一种情况,撑开部分画出来
                    {
                        Rectangle fifthRegion2 = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32(valueP)));
                        // The stored percentage here is still 14, carried over from the
                        // DrawWJSIndexInfo band, since value is not reset on this path.
                        splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(value, fifthRegion2));
                        top = top + Convert.ToInt32(valueP);
                    }
                    else//第二种情况,调整价格 
                    {
                        value = 42;
                        // In this branch valueP is zero or less, and the trade list simply takes
                        // 42% of allHight.
                        Rectangle fifthRegion2 = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                        splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(value, fifthRegion2));
                        top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));
                    }

                }
                else  //默认界面高度大于750*0.58=435
                {
                    // Reached when allHight exceeds quoteHeight by 11 px or less, including when
                    // it is smaller.
                    value = 42;
                    Rectangle fifthRegion2 = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                    splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(value, fifthRegion2));
                    top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));
                }
            }
            else
            {
                // Stock layout: code and name 5, bid ratio 3, offer levels 16 and bid levels 16
                // percent. These add up to the 40 percent used in the unexpanded trade-list
                // formula; the expanded panel's 29 percent band brings the total to the 69 percent
                // used there.
                value = 5;
                Rectangle firstRegion = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                splittedRegionsDictionary.Add("StockCodeAndName", new KeyValue<int, Rectangle>(value, firstRegion));
                top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));

                value = 3;
                Rectangle secondRegion = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                splittedRegionsDictionary.Add("BidRationAndDifference", new KeyValue<int, Rectangle>(value, secondRegion));
                top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));

                value = 16;
                Rectangle fourthRegion = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                // The offer-level band sits above the bid-level band, and both rectangles are also
                // kept in their own fields besides the dictionary.
                sellLevelInfoRectangle = fourthRegion;
                splittedRegionsDictionary.Add("SellFiveBidOffer", new KeyValue<int, Rectangle>(value, fourthRegion));
                top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));

                value = 16;
                Rectangle thirdRegion = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                buyLevelInfoRectangle = thirdRegion;
                splittedRegionsDictionary.Add("BuyFiveBidOffer", new KeyValue<int, Rectangle>(value, thirdRegion));
                top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));
                // Only the expanded stock layout adds a CommonSecurityInfo band, which
                // UpdatePriceRegion needs; in every other layout that method returns at once.
                if (isExpend == true)
                {
                    value = 29;
                    Rectangle fifthRegion = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                    splittedRegionsDictionary.Add("CommonSecurityInfo", new KeyValue<int, Rectangle>(value, fifthRegion));
                    top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));
//-------------------------------------------------------分析明细
                    if ((allHight - GlobalData.quoteHeight) > 11)
                    {
                        // Same scheme as the index case but measured from 69 percent. With
                        // allHight 600 and quoteHeight 450, valueP = 460 - 414 = 46 px.
                        double valueP = GlobalData.quoteHeight + 10 - (Convert.ToDouble(allHight * 69) / 100);
                        if (valueP > 0)//第一种情况,撑开部分画出来
                        {
                            Rectangle fifthRegion2 = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32(valueP)));
                            // The stored percentage stays at 29, carried over from the
                            // CommonSecurityInfo band.
                            splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(value, fifthRegion2));
                            top = top + Convert.ToInt32(valueP);
                        }
                        else//第二种情况,调整价格                           
                        {
                            value = 31;
                            // The trade list share is 31%, which makes the expanded layout total
                            // 100%.
                            Rectangle fifthRegion2 = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                            splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(value, fifthRegion2));
                            top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));
                        }

                    }
                    else
                    {
                        value = 31;
                        Rectangle fifthRegion2 = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                        splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(value, fifthRegion2));
                        top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));
                    }
                }
                else
                {
                    if ((allHight - GlobalData.quoteHeight) > 11)//普通个股，不扩展信息面板
                    {
                        // Measured from 40 percent, the share of the four bands above. allHight
                        // 600 and quoteHeight 400 give valueP = 410 - 240 = 170 px.
                        double valueP = GlobalData.quoteHeight + 10 - (Convert.ToDouble(allHight * 40) / 100);
                        if (valueP > 0)//第一种情况,撑开部分画出来
                        {
                            Rectangle fifthRegion2 = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32(valueP)));
                            // The stored percentage stays at 16, carried over from the bid-level
                            // band.
                            splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(value, fifthRegion2));
                            top = top + Convert.ToInt32(valueP);
                        }
                        else//第二种情况,调整价格                            
                        {
                            value = 60;
                            Rectangle fifthRegion2 = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100))));
                            splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(value, fifthRegion2));
                            top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));
                        }
                    }
                    else
                    {
                        value = 60;
                        // Here the height is 60 percent of allHight minus allHight plus
                        // quoteHeight, that is quoteHeight less 40 percent of allHight. allHight
                        // 500 and quoteHeight 495 give 300 - 500 + 495 = 295 px, while top still
                        // advances by the full 60 percent.
                        Rectangle fifthRegion2 = new Rectangle(new Point(this.Location.X, top), new Size(this.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100) - allHight + GlobalData.quoteHeight)));
                        splittedRegionsDictionary.Add("TradeDetail", new KeyValue<int, Rectangle>(value, fifthRegion2));
                        top = top + Convert.ToInt32((Convert.ToDouble(allHight * value) / 100));
                    }
                    
                }
            }
            // Runs after the dictionary is complete because it reads the CommonSecurityInfo
            // rectangle built above.
            this.UpdatePriceRegion();
        }
        #endregion

        #region  获取下部公共信息面板的指定矩形区域并更新涨停价，跌停价矩形区域
        /// <summary>
        /// Places the value cells of the common info band on a seven-row grid. Each cell is as wide
        /// as its text measured in contentFont, and its right edge sits either at the band's
        /// horizontal middle or at the band's right edge.
        /// </summary>
        private void UpdatePriceRegion()
        {

            if (!splittedRegionsDictionary.ContainsKey("CommonSecurityInfo")) return;
            SizeF stringSize = new SizeF();
            string curContent = string.Empty;
            Rectangle rect = splittedRegionsDictionary["CommonSecurityInfo"].Value;
            // Kept as a float so rows do not drift. A 200 px band gives rows of about 28.57 px, so
            // row 2 starts at rect.Top + 57 after 57.14 is rounded.
            float rowHight = Convert.ToSingle(rect.Height) / 7;
            string codeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
            // new decimal(-1, -1, -1, true, 0) sets all 96 magnitude bits with a negative sign,
            // which is decimal.MinValue. Here it marks a price with no value, shown and measured
            // as "— —".
            if (new decimal(-1, -1, -1, true, 0) == lastestPrice)
                curContent = "— —";
            else
                curContent = StockConstInfo.FormatDigitNumber(codeType, lastestPrice);
            stringSize = this.CreateGraphics().MeasureString(curContent, contentFont);
            // Row 0, right-aligned to the band's middle. Text 40 px wide in a 300 px band starting
            // at x 0 puts the cell at x 150 - 40 = 110.
            this.lastPriceRectangle = new Rectangle(new Point(Convert.ToInt32(rect.Left + rect.Width / 2 - stringSize.Width), rect.Top), new Size(Convert.ToInt32(stringSize.Width), Convert.ToInt32(rowHight)));
            if (new decimal(-1, -1, -1, true, 0) == preClosePrice)
                curContent = "— —";
            else
                curContent = StockConstInfo.FormatDigitNumber(codeType, preClosePrice);
            stringSize = this.CreateGraphics().MeasureString(curContent, contentFont);
            // Also row 0, but right-aligned to the band's right edge, so pre-close shares the
            // first row with the latest price.
            this.preClosePriceRectangle = new Rectangle(new Point(Convert.ToInt32(rect.Right - stringSize.Width), rect.Top), new Size(Convert.ToInt32(stringSize.Width), Convert.ToInt32(rowHight)));
            if (new decimal(-1, -1, -1, true, 0) == openPrice)
                curContent = "— —";
            else
                curContent = StockConstInfo.FormatDigitNumber(codeType, openPrice);
            stringSize = this.CreateGraphics().MeasureString(curContent, contentFont);
            // Row 1, right-aligned to the band's right edge.
            this.openPriceRectangle = new Rectangle(new Point(Convert.ToInt32(rect.Right - stringSize.Width), Convert.ToInt32(rect.Top + rowHight)), new Size(Convert.ToInt32(stringSize.Width), Convert.ToInt32(rowHight)));
            if (new decimal(-1, -1, -1, true, 0) == highPrice)
                curContent = "— —";
            else
                curContent = StockConstInfo.FormatDigitNumber(codeType, highPrice);
            // Row 2, right-aligned to the band's right edge.
            this.highPriceRectangle = new Rectangle(new Point(Convert.ToInt32(rect.Right - stringSize.Width), Convert.ToInt32(rect.Top + 2 * rowHight)), new Size(Convert.ToInt32(stringSize.Width), Convert.ToInt32(rowHight)));
            if (new decimal(-1, -1, -1, true, 0) == lowPrice)
                curContent = "— —";
            else
                curContent = StockConstInfo.FormatDigitNumber(codeType, lowPrice);
            // Row 3, right-aligned to the band's right edge; rows 4 and 5 get no cell in this
            // method.
            this.lowPriceRectangle = new Rectangle(new Point(Convert.ToInt32(rect.Right - stringSize.Width), Convert.ToInt32(rect.Top + 3 * rowHight)), new Size(Convert.ToInt32(stringSize.Width), Convert.ToInt32(rowHight)));
            if (new decimal(-1, -1, -1, true, 0) == highLimit)
                curContent = "— —";
            else
                curContent = StockConstInfo.FormatDigitNumber(codeType, highLimit);
            // Row 6, right-aligned to the band's middle like the latest price.
            this.highLimitRectangle = new Rectangle(new Point(Convert.ToInt32(rect.Left + rect.Width / 2 - stringSize.Width), Convert.ToInt32(rect.Top + 6 * rowHight)), new Size(Convert.ToInt32(stringSize.Width), Convert.ToInt32(rowHight)));
            if (new decimal(-1, -1, -1, true, 0) == lowLimit)
                curContent = "— —";
            else
                curContent = StockConstInfo.FormatDigitNumber(codeType, lowLimit);
            // Row 6 again, right-aligned to the band's right edge, so both limits share the last
            // row.
            this.lowLimitRectangle = new Rectangle(new Point(Convert.ToInt32(rect.Right - stringSize.Width), Convert.ToInt32(rect.Top + 6 * rowHight)), new Size(Convert.ToInt32(stringSize.Width), Convert.ToInt32(rowHight)));
        }
        #endregion

        #region 根据实际情况调整分笔对应的区域高度
        /// <summary>
        /// Recomputes only the TradeDetail band's height from allHight and GlobalData.quoteHeight,
        /// keeping its X, Y and width, so no other band moves. The branches mirror InitPanelRegion,
        /// but the stored percentage can differ.
        /// </summary>
        private void reDetail()
        {
            // Returns if InitPanelRegion has not built the band yet, since the indexer below would
            // throw KeyNotFoundException.
            if (!splittedRegionsDictionary.ContainsKey("TradeDetail")) return;
            int value = 0;
            string allCodeType = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
            // Same code-type test as InitPanelRegion, so both methods pick the same layout.
            string curentCodetype = allCodeType.Substring(allCodeType.LastIndexOf(".") + 1);
            if (curentCodetype.Equals("INDEX"))
            {
                if ((allHight - GlobalData.quoteHeight) > 11)//必须展示分笔明细
                {
                    double valueP = GlobalData.quoteHeight + 10 - (Convert.ToDouble(allHight * 58) / 100);
                    if (valueP > 0)//第一种情况,撑开部分画出来
                    {
                        // The stored percentage is 42 on every index path, including this valueP
                        // one, where InitPanelRegion kept 14.
                        value = 42;
                        Rectangle fifthRegion2 = splittedRegionsDictionary["TradeDetail"].Value;
                        // Rectangle is a struct, so a new one is built and written back into the
                        // dictionary; changing only the fetched copy would leave the stored band
                        // as it was.
                        fifthRegion2 = new Rectangle(fifthRegion2.X, fifthRegion2.Y, fifthRegion2.Width, Convert.ToInt32(valueP));
                        splittedRegionsDictionary["TradeDetail"] = new KeyValue<int, Rectangle>(value, fifthRegion2);

                    }
                    else//第二种情况,调整价格 
                    {
                        value = 42;
                        Rectangle fifthRegion2 = splittedRegionsDictionary["TradeDetail"].Value;
                        fifthRegion2 = new Rectangle(fifthRegion2.X, fifthRegion2.Y, fifthRegion2.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100)));
                        splittedRegionsDictionary["TradeDetail"] = new KeyValue<int, Rectangle>(value, fifthRegion2);
                    }

                }
                else  //默认界面高度大于750*0.58=435
                {
                    value = 42;
                    Rectangle fifthRegion2 = splittedRegionsDictionary["TradeDetail"].Value;
                    fifthRegion2 = new Rectangle(fifthRegion2.X, fifthRegion2.Y, fifthRegion2.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100)));
                    splittedRegionsDictionary["TradeDetail"] = new KeyValue<int, Rectangle>(value, fifthRegion2);
                }
            }
            else
            {
                if (isExpend == true)
                {
                    if ((allHight - GlobalData.quoteHeight) > 11)
                    {
                        // With isExpend set, the stored percentage is 31 on every path.
                        value = 31;
                        double valueP = GlobalData.quoteHeight + 10 - (Convert.ToDouble(allHight * 69) / 100);
                        if (valueP > 0)//第一种情况,撑开部分画出来
                        {
                            Rectangle fifthRegion2 = splittedRegionsDictionary["TradeDetail"].Value;
                            fifthRegion2 = new Rectangle(fifthRegion2.X, fifthRegion2.Y, fifthRegion2.Width, Convert.ToInt32(valueP));
                            splittedRegionsDictionary["TradeDetail"] = new KeyValue<int, Rectangle>(value, fifthRegion2);
                        }
                        else//第二种情况,调整价格 
                        {
                            value = 31;
                            Rectangle fifthRegion2 = splittedRegionsDictionary["TradeDetail"].Value;
                            fifthRegion2 = new Rectangle(fifthRegion2.X, fifthRegion2.Y, fifthRegion2.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100)));
                            splittedRegionsDictionary["TradeDetail"] = new KeyValue<int, Rectangle>(value, fifthRegion2);
                        }
                    }
                    else
                    {
                        value = 31;
                        Rectangle fifthRegion2 = splittedRegionsDictionary["TradeDetail"].Value;
                        fifthRegion2 = new Rectangle(fifthRegion2.X, fifthRegion2.Y, fifthRegion2.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100)));
                        splittedRegionsDictionary["TradeDetail"] = new KeyValue<int, Rectangle>(value, fifthRegion2);
                    }
                }
                else
                {
                    if ((allHight - GlobalData.quoteHeight) > 11)
                    {
                        double valueP = GlobalData.quoteHeight + 10 - (Convert.ToDouble(allHight * 40) / 100);
                        if (valueP > 0)//第一种情况,撑开部分画出来
                        {
                            Rectangle fifthRegion2 = splittedRegionsDictionary["TradeDetail"].Value;
                            fifthRegion2 = new Rectangle(fifthRegion2.X, fifthRegion2.Y, fifthRegion2.Width, Convert.ToInt32(valueP));
                            // value is still 0 from its declaration here, so the pair stores 0 as
                            // the percentage.
                            splittedRegionsDictionary["TradeDetail"] = new KeyValue<int, Rectangle>(value, fifthRegion2);

                        }
                        else//第二种情况,调整价格 
                        {
                            value = 60;
                            Rectangle fifthRegion2 = splittedRegionsDictionary["TradeDetail"].Value;
                            fifthRegion2 = new Rectangle(fifthRegion2.X, fifthRegion2.Y, fifthRegion2.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100)));
                            splittedRegionsDictionary["TradeDetail"] = new KeyValue<int, Rectangle>(value, fifthRegion2);
                        }
                    }
                    else
                    {
                        // Unlike InitPanelRegion's matching branch, the height here is a plain 60
                        // percent of allHight with no quoteHeight term: allHight 500 gives 300 px.
                        value = 60;
                        Rectangle fifthRegion2 = splittedRegionsDictionary["TradeDetail"].Value;
                        fifthRegion2 = new Rectangle(fifthRegion2.X, fifthRegion2.Y, fifthRegion2.Width, Convert.ToInt32((Convert.ToDouble(allHight * value) / 100)));
                        splittedRegionsDictionary["TradeDetail"] = new KeyValue<int, Rectangle>(value, fifthRegion2);

                    }

                }

            }
        }
        #endregion

        #region 根据推送过来的数据去更新各个区域里面的数据
        /// <summary>
        /// 数据推送刷新
        /// </summary>
        private void UpdateNewestDataToPanel(string _stockCode, object[] _quoteData)
        {
            // Handles one pushed quote. refresh_lock keeps it from running at the same time as the
            // lighter handler. Any exception is logged and swallowed, and fields already assigned
            // before it keep their new values.
            lock (refresh_lock)
            {
                try
                {


                    // Nothing happens until regions and subscriptions exist; returning from inside
                    // the lock still releases it.
                    if (_stockCode == null || subscribeStockInfos == null || splittedRegionsDictionary.Count == 0) return;
                    if (_quoteData[0] != null)
                    {

                        // An as-cast yields null for any other type, and reading Hand then throws
                        // into the catch below, so such a push is only logged.
                        SimpleQuoteData simpleData = _quoteData[0] as SimpleQuoteData;
                        // A Hand of zero drops the push without touching levels or prices and
                        // without redrawing.
                        if (simpleData.Hand == 0) return;//通过数据处理，已经得到了。
                        //得到增仓减仓信息  
                        List<long> buyDiff = getBuyDifAmount(simpleData.bidPriceList, simpleData.bidList, buyLevels);
                        // Both diff lists compare against the levels from the previous push, so
                        // they must be computed before those lists are cleared below. A null
                        // result, as on the first push, gives every level a change of 0.
                        List<long> sellDiff = getSellDifAmount(simpleData.offerPriceList, simpleData.offerList, sellLevels);
                        //update data                       
                        if (_stockCode == stockCode && simpleData.offerList.Count > 0 && simpleData.bidList.Count > 0)
                        {
                            // Levels are rebuilt only for the stock this panel shows, and only
                            // when both sides carry at least one level; otherwise the old levels
                            // stay.
                            sellLevels.Clear();
                            buyLevels.Clear();
                            // The bid count drives both loops, so the offer lists are read at the
                            // same indexes.
                            int count = simpleData.bidList.Count;
                            for (int i = 0; i < count; i++)//买入五档
                            {
                                LevelFiveInfo li = new LevelFiveInfo();
                                li.Volume = simpleData.bidList[i];
                                li.Price = simpleData.bidPriceList[i];
                                if (buyDiff == null)//第一次推送五档
                                {
                                    li.difVolume = 0;
                                }
                                else
                                {
                                    li.difVolume = buyDiff[i];
                                }
                                buyLevels.Add(li);
                            }
                            for (int i = 0; i < count; i++)//卖出五档
                            {
                                LevelFiveInfo li = new LevelFiveInfo();
                                li.Volume = simpleData.offerList[i];
                                li.Price = simpleData.offerPriceList[i];
                                if (sellDiff == null)//第一次推送五档               
                                {
                                    li.difVolume = 0;
                                }
                                else
                                {
                                    li.difVolume = sellDiff[i];
                                }
                                sellLevels.Add(li);
                            }
                            // Sides with fewer than five levels are padded to five with
                            // placeholders: Volume long.MinValue and Price decimal.MinValue, the
                            // same marker UpdatePriceRegion shows as empty.
                            if (count < 5)//指数增加-1字段
                            {
                                for (int i = count; i < 5; i++)
                                {
                                    LevelFiveInfo li = new LevelFiveInfo();
                                    li.Volume = long.MinValue;
                                    li.Price = new decimal(-1, -1, -1, true, 0);
                                    buyLevels.Add(li);
                                    sellLevels.Add(li);
                                }
                            }
                            // Reversing puts offers in descending level order with the padding
                            // first. Three offers s1, s2, s3 become pad, pad, s3, s2, s1.
                            sellLevels.Reverse();
                        }
                        if (simpleData.Hand == 0) return;
                        //通过数据处理，已经得到了。
                        string UpAndDownFlag = "";
                        if (_stockCode == stockCode)
                        {
                            openPrice = simpleData.OpenPrice;
                            lowPrice = simpleData.LowPrice;
                            highPrice = simpleData.HighPrice;
                            //UpAndDownFlag
                            if (lastestPrice <= 0)
                            {
                                // A previous price at or below zero, which includes the
                                // decimal.MinValue marker before any push, gives "..". Otherwise
                                // the previous lastestPrice is compared with the new one, so the
                                // flag must be set before lastestPrice is overwritten below.
                                UpAndDownFlag = "..";
                            }
                            else
                            {
                                if (lastestPrice < simpleData.LastPrice)
                                {
                                    UpAndDownFlag = "▲";
                                }
                                else if (lastestPrice == simpleData.LastPrice)
                                {
                                    UpAndDownFlag = "..";
                                }
                                else
                                {
                                    UpAndDownFlag = "▼";
                                }
                            }
                            lastestPrice = simpleData.LastPrice;
                            highLimit = simpleData.uppx;
                            lowLimit = simpleData.downpx;
                            circulationShares = simpleData.circulationShares;
                            totalShares = simpleData.totalShares;
                            marketValue = simpleData.marketValue;
                            circulationValue = simpleData.circulationValue;
                            turnoverRatio = simpleData.turnoverRatio;
                            invol = simpleData.invol;
                            outvol = simpleData.outvol;
                            wavg = simpleData.wavg;
                            pe = simpleData.pe;
                            vol = simpleData.vol;
                        
                            dynPb = simpleData.dynPb;
                            orderPct = simpleData.orderPct;
                            orderDiff = simpleData.orderDiff;
                            lastvol = simpleData.lastvol;
                            chg = simpleData.chg;
                            chgPct = simpleData.chgPct;

                            preClosePrice = simpleData.preClosePrice;
                            amplitude = simpleData.amplitude;//振幅,计算
                            tolBuyAmount = simpleData.tolBuyAmount;//买入总量
                            tolSellAmount = simpleData.tolSellAmount;//卖出总量

                            //上涨家数等等
                            riseCount = simpleData.riseCount;
                            fallCount = simpleData.fallCount;
                            // Flat members are members minus risers minus fallers: 50 members, 20
                            // up and 25 down give 5 flat.
                            flatCount = simpleData.memberCount - simpleData.riseCount - simpleData.fallCount;
                            tradeStatus = simpleData.tradeStatus;

                            // Both operands are unsigned. If the new volume is below the stored
                            // total, the subtraction wraps in an unchecked context or throws in a
                            // checked one; the test below also requires growth, so a wrapped value
                            // is never used. A negative Volume makes Convert.ToUInt64 throw,
                            // ending in the catch.
                            decimal diffr = Convert.ToUInt64(simpleData.Volume) - totalTradedVolume;

                            // A trade is recognised only when the cumulative volume grew by
                            // exactly lastvol. A total of 1000, a new Volume of 1020 and a lastvol
                            // of 20 qualify; a lastvol of 15 does not, and currentTradedVolume
                            // then keeps its earlier value.
                            if (Convert.ToUInt64(simpleData.Volume) > totalTradedVolume && diffr == simpleData.lastvol)
                            {
                                //指数推过来的现手是基于成交数量为100的，所以，需要此处的特殊处理，天软盘口瘦身没有对指数特别处理
                                if (correspondingStockCodeInfo.CodeType.Contains("INDEX"))
                                {
                                    // 指数盘口：  成交量Volume单位为  手  ， 现手字段为99X 
                                    //            成交数量可以由 ：  (Volume - totalTradedVolume)  得到
                                    currentTradedVolume = Convert.ToUInt64(simpleData.Volume) - totalTradedVolume;
                                }
                                else
                                {
                                    // Given the equality test above, the volume growth and lastvol
                                    // are the same number, so either branch stores that amount.
                                    currentTradedVolume = Convert.ToUInt64(simpleData.lastvol);
                                }
                            }
                            totalTradedAmount = simpleData.Amount;
                            volumeRation = simpleData.volRatio;
                            // Same growth test again, this time to record the trade. It must run
                            // before totalTradedVolume is replaced at the end, since it compares
                            // against the old total.
                            if (Convert.ToUInt64(simpleData.Volume) > totalTradedVolume && diffr == simpleData.lastvol)
                            {//处理成交量有变化的推送

                                string tTime = simpleData.timestamp;
                                lock (refreshInfo_lock)
                                {
                                    //得到BuyAndSell
                                    String BuyAndSell = "S";
                                    // The side is judged against the bid and offer kept from the
                                    // previous push: at or below the old bid is a sell, at or
                                    // above the old offer is a buy, and between them the new bid
                                    // decides. With an old bid of 10.00 and offer of 10.02, a
                                    // price of 10.02 is "B", 10.00 is "S", and 10.01 is "S" only
                                    // if the new bid is at least 10.01.
                                    if (simpleData.LastPrice <= buypx)
                                    {
                                        BuyAndSell = "S";
                                    }
                                    else if (simpleData.LastPrice >= sellpx)
                                    {
                                        BuyAndSell = "B";

                                    }
                                    else
                                    {
                                        if (simpleData.LastPrice <= simpleData.buypx)
                                        {
                                            BuyAndSell = "S";
                                        }
                                        else
                                        {
                                            BuyAndSell = "B";

                                        }

                                    }
                                    // Stored only after classification, so the next trade is
                                    // judged against this push's quotes.
                                    buypx = simpleData.buypx;
                                    sellpx = simpleData.sellpx;
                                    // The record holds the push's timestamp, the last price, the
                                    // inferred volume, the side letter and the direction flag
                                    // worked out above.
                                    TradeDetail fenbi = new TradeDetail(tTime, simpleData.LastPrice, Convert.ToUInt64(currentTradedVolume), BuyAndSell);
                                    fenbi.UpAndDownFlag = UpAndDownFlag;
                                    //存储分笔图逐笔数据                            
                                    if (GlobalData.isShowFenBi)
                                    {
                                        // Comma-separated in the order time, price, volume, side,
                                        // then the StockCode member.
                                        string strFenbi = tTime + "," + simpleData.LastPrice + "," + Convert.ToUInt64(currentTradedVolume) + "," + BuyAndSell + "," + StockCode;
                                        GlobalData.callFenBi(strFenbi);

                                    }
                                    // Queued while refreshInfo_lock is still held, the same lock
                                    // that covers classification and the buypx/sellpx update.
                                    tradeDetails.Enqueue(fenbi);
                                }
                            }
                            // Replaced only after both growth tests, so they compared against the
                            // previous total; GlobalData.totalTradedVolume is kept equal to it.
                            totalTradedVolume = Convert.ToUInt64(simpleData.Volume);
                            GlobalData.totalTradedVolume = totalTradedVolume;
                        }
                    }
                    // Redraws even when the push was for another code or carried a null first
                    // element, as long as the early guards passed.
                    DrawStockInfoPanel();
                }
                catch (Exception e)
                {
                    // The push is dropped after logging, and the lock is released as the block
                    // exits.
                    H5sdkLog.h5log.WriteLogFile(e.ToString());
                    return;
                }
              
            }
        }


        /// <summary>
        /// 数据推送刷新（轻量）
        /// </summary>
        private void UpdateNewestDataToPanelInfo(string _stockCode, object[] _quoteData)
        {
            // Lighter variant that shares refresh_lock with the full handler. It applies the same
            // guards and level rebuild and the same field copies except amplitude. It infers no
            // trades, queues nothing, makes no fenbi callback, and redraws through
            // DrawStockInfoPanelInfo.
            lock (refresh_lock)
            {
                try
                {
                    if (_stockCode == null || subscribeStockInfos == null || splittedRegionsDictionary.Count == 0) return;
                    if (_quoteData[0] != null)
                    {
                        SimpleQuoteData simpleData = _quoteData[0] as SimpleQuoteData;
                        if (simpleData.Hand == 0) return;//通过数据处理，已经得到了。
                        //得到增仓减仓信息  
                        List<long> buyDiff = getBuyDifAmount(simpleData.bidPriceList, simpleData.bidList, buyLevels);
                        // As in the full handler, both diffs compare against the previous levels
                        // and must come before the lists are cleared.
                        List<long> sellDiff = getSellDifAmount(simpleData.offerPriceList, simpleData.offerList, sellLevels);
                        //update data                       
                        if (_stockCode == stockCode && simpleData.offerList.Count > 0 && simpleData.bidList.Count > 0)
                        {
                            sellLevels.Clear();
                            buyLevels.Clear();
                            int count = simpleData.bidList.Count;
                            for (int i = 0; i < count; i++)//买入五档
                            {
                                LevelFiveInfo li = new LevelFiveInfo();
                                li.Volume = simpleData.bidList[i];
                                li.Price = simpleData.bidPriceList[i];
                                if (buyDiff == null)//第一次推送五档
                                {
                                    li.difVolume = 0;
                                }
                                else
                                {
                                    li.difVolume = buyDiff[i];
                                }
                                buyLevels.Add(li);
                            }
                            for (int i = 0; i < count; i++)//卖出五档
                            {
                                LevelFiveInfo li = new LevelFiveInfo();
                                li.Volume = simpleData.offerList[i];
                                li.Price = simpleData.offerPriceList[i];
                                if (sellDiff == null)//第一次推送五档               
                                {
                                    li.difVolume = 0;
                                }
                                else
                                {
                                    li.difVolume = sellDiff[i];
                                }
                                sellLevels.Add(li);
                            }
                            // Padding works as in the full handler, except each placeholder's
                            // difVolume is also set to 0 here.
                            if (count < 5)//指数增加-1字段
                            {
                                for (int i = count; i < 5; i++)
                                {
                                    LevelFiveInfo li = new LevelFiveInfo();
                                    li.Volume = long.MinValue;
                                    li.Price = new decimal(-1, -1, -1, true, 0);
                                    li.difVolume = 0;
                                    buyLevels.Add(li);
                                    sellLevels.Add(li);
                                }
                            }
                            sellLevels.Reverse();
                        }
                        if (simpleData.Hand == 0) return;
                        //通过数据处理，已经得到了。
                        string UpAndDownFlag = "";
                        if (_stockCode == stockCode)
                        {
                            openPrice = simpleData.OpenPrice;
                            lowPrice = simpleData.LowPrice;
                            highPrice = simpleData.HighPrice;
                            //UpAndDownFlag
                            if (lastestPrice < simpleData.LastPrice)
                            {
                                // There is no guard here for a previous price at or below zero, so
                                // the decimal.MinValue marker compares below any real price and
                                // the first push yields "▲".
                                UpAndDownFlag = "▲";
                            }
                            else if (lastestPrice == simpleData.LastPrice)
                            {
                                UpAndDownFlag = "..";
                            }
                            else
                            {
                                UpAndDownFlag = "▼";
                            }
                            lastestPrice = simpleData.LastPrice;
                            highLimit = simpleData.uppx;
                            lowLimit = simpleData.downpx;
                            circulationShares = simpleData.circulationShares;
                            totalShares = simpleData.totalShares;
                            marketValue = simpleData.marketValue;
                            circulationValue = simpleData.circulationValue;
                            turnoverRatio = simpleData.turnoverRatio;
                            invol = simpleData.invol;
                            outvol = simpleData.outvol;
                            wavg = simpleData.wavg;
                            pe = simpleData.pe;
                            vol = simpleData.vol;
               
                            dynPb = simpleData.dynPb;
                            orderPct = simpleData.orderPct;
                            orderDiff = simpleData.orderDiff;
                            lastvol = simpleData.lastvol;
                            chg = simpleData.chg;
                            chgPct = simpleData.chgPct;
                          
                            preClosePrice = simpleData.preClosePrice;
                     

                            tradeStatus = simpleData.tradeStatus;
                            totalTradedAmount = simpleData.Amount;
                            tolBuyAmount = simpleData.tolBuyAmount;//买入总量
                            tolSellAmount = simpleData.tolSellAmount;//卖出总量
                            riseCount = simpleData.riseCount;
                            fallCount = simpleData.fallCount;
                            flatCount = simpleData.memberCount - simpleData.riseCount - simpleData.fallCount;
                            tradeStatus = simpleData.tradeStatus;
                            tolBuyAmount = simpleData.tolBuyAmount;//买入总量
                            tolSellAmount = simpleData.tolSellAmount;//卖出总量
                            riseCount = simpleData.riseCount;
                            fallCount = simpleData.fallCount;
                            flatCount = simpleData.memberCount - simpleData.riseCount - simpleData.fallCount;
                            volumeRation = simpleData.volRatio;
                            // The total is overwritten with no trade check. A later call of
                            // UpdateNewestDataToPanel therefore measures its growth from this
                            // push, and volume that arrived through this path produces no trade
                            // record.
                            totalTradedVolume = Convert.ToUInt64(simpleData.Volume);
                          
                            GlobalData.totalTradedVolume = totalTradedVolume;
                        }
                    }
                    // Redraws through the lighter drawing method, even when the push was for
                    // another code.
                    DrawStockInfoPanelInfo();
                }
                catch (Exception e)
                {
                    H5sdkLog.h5log.WriteLogFile(e.ToString());
                    return;
                }
            }
        }
        #endregion
    }
}
