/*
 * Paints the top block of a quote panel: the stock code and name, the bid ratio and bid difference
 * pair, a compact best-sell and best-buy view for narrow layouts, and full five-level sell and buy
 * ladders. Each method draws into a rectangle passed in by its caller, using the panel's fonts and
 * brushes. Text is centred vertically in its row, and the brush is picked by sign or by comparison
 * with preClosePrice. A value equal to zero or to its type's MinValue counts as no data and is
 * drawn as a dash. The ladder methods also store hit rectangles for each row's price and label in
 * GlobalData.dicDrawRectangle and GlobalData.dicDrawLableRectangle, keyed to the price text shown;
 * the sell ladder clears both maps and the buy ladder only adds to them, so in each paint pass the
 * sell ladder must be drawn before the buy ladder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.Quote.StockInfo;
using AddIns_Global_View;
using Alnonex.Framework.Communication;
namespace Alnonex.Framework.Quote
{
    public partial class StockInfoPanel : ContainerControl
    {
        /// <summary>
        /// 在指定区域画出股票代码及名称
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="_targetRectangle"></param>
        private void DrawStockCodeAndName(
            System.Drawing.Graphics graphics,
            Rectangle _targetRectangle
            )
        {
            // Nothing is drawn when either the stored name or the ID is empty. This test reads
            // StockName as the previous paint left it, because this method rewrites StockName
            // further down.
            if (correspondingStockCodeInfo.StockName == String.Empty || correspondingStockCodeInfo.StockID == String.Empty)
                return;

            // The code is right-aligned so that it ends 25 pixels left of the rectangle's
            // horizontal centre, and it is centred vertically. For example, with Left 0, Width 200
            // and a code 60 pixels wide, it starts at x = 0 + (100 - 60 - 25) = 15.
            SizeF StringSize = graphics.MeasureString(correspondingStockCodeInfo.StockID, titleFont);
            graphics.DrawString(correspondingStockCodeInfo.StockID,  titleFont,
                solidBrush12, new PointF(
                _targetRectangle.Left + ((_targetRectangle.Width / 2) - StringSize.Width - 25),
                _targetRectangle.Top + (_targetRectangle.Height - StringSize.Height) / 2)
                );
            // This measures the same string with the same font, so StringSize still holds the
            // code's size. Its height is also used to centre the name vertically below.
            StringSize = graphics.MeasureString(correspondingStockCodeInfo.StockID, titleFont);
            // The width comes from the full name that StockConstInfo.GetStockName returns for
            // stockCode, not from the stored StockName, which may already be shortened. So the fit
            // test below is made afresh on every paint.
            SizeF StringName = graphics.MeasureString(StockConstInfo.GetStockName(stockCode), titleFont);
            //当股票名称长度超出指定的长度限定时，截取至长度限定之前的字符
            if (_targetRectangle.Left + _targetRectangle.Width / 2 - 16 + StringName.Width > _targetRectangle.Width)
            {
                // The name would start 16 pixels left of centre; if its end would pass the
                // rectangle's width value, a name longer than six characters is cut to its first
                // five plus an ellipsis. With Left 0, Width 200 and a name 130 wide, 0 + 100 - 16
                // + 130 = 214 > 200, so the cut applies. The cut result is six characters long, so
                // a later paint does not cut it again. A name of six characters or fewer is left
                // as stored.
                if (correspondingStockCodeInfo.StockName.Length > 6)
                    correspondingStockCodeInfo.StockName = correspondingStockCodeInfo.StockName.Substring(0, 5) + "…";
            }
            else
            {
                // When the full name fits, it is written back into StockName. This undoes a cut
                // that an earlier, narrower paint may have made.
                correspondingStockCodeInfo.StockName = StockConstInfo.GetStockName(stockCode);
            }
            // The name starts 16 pixels left of centre, which leaves a 9-pixel gap after the code,
            // since the code ends 25 pixels left of centre. The code's measured height is used to
            // centre the name vertically.
            graphics.DrawString(correspondingStockCodeInfo.StockName, titleFont, solidBrush1, new PointF((float)(_targetRectangle.Left + _targetRectangle.Width / 2 - 16), _targetRectangle.Top + (_targetRectangle.Height - StringSize.Height) / 2));
        }
        /// <summary>
        /// 在指定区域画出委比和委差
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="_targetRectangle"></param>
        private void DrawBidRationAndDifference(
            System.Drawing.Graphics graphics,
            Rectangle _targetRectangle
            )
        {
            // Both captions come from tradeBizUnity.getQuoteInfoName by key. The first starts at
            // the rectangle's left edge and the second at its horizontal centre. OrderPct serves
            // as a scratch size for every string this method measures.
            SizeF OrderPct = graphics.MeasureString(tradeBizUnity.getQuoteInfoName("WEIBIItemNameInfo"), contentFont);
            graphics.DrawString(
                tradeBizUnity.getQuoteInfoName("WEIBIItemNameInfo"),
                contentFont, solidBrush2, new PointF(_targetRectangle.Left, _targetRectangle.Top + (_targetRectangle.Height - OrderPct.Height) / 2)
            );
            // The second caption is measured on its own so that its height, not the first
            // caption's, centres it in the row.
            OrderPct = graphics.MeasureString(tradeBizUnity.getQuoteInfoName("WEICHAItemNameInfo"), contentFont);
            graphics.DrawString(
                tradeBizUnity.getQuoteInfoName("WEICHAItemNameInfo"),
                contentFont, solidBrush2, new PointF(_targetRectangle.Left + _targetRectangle.Width / 2, _targetRectangle.Top + (_targetRectangle.Height - OrderPct.Height) / 2)
            );

            // The ratio value is right-aligned to end 2 pixels left of centre, so it closes the
            // left half after its caption. Zero or decimal.MinValue is shown as a dash in
            // solidBrush3.
            if (0 == orderPct || decimal.MinValue == orderPct)
            {
                OrderPct = graphics.MeasureString("—", boldNumberFont);
                graphics.DrawString("—", boldNumberFont, solidBrush3, new PointF(_targetRectangle.Left + _targetRectangle.Width / 2 - OrderPct.Width - 2, _targetRectangle.Top + (_targetRectangle.Height - OrderPct.Height) / 2)
                );
            }
            else
            {
                // The ratio is printed with Convert.ToString, which formats the decimal by the
                // current culture, and is followed by a percent sign. The width is measured on
                // that full text so the right alignment includes the sign.
                OrderPct = graphics.MeasureString(System.Convert.ToString(orderPct) + "%", boldNumberFont);
                // A positive ratio uses solidBrush8 and a negative one uses solidBrush9.
                if (orderPct > 0)

                    graphics.DrawString(System.Convert.ToString(orderPct) + "%", boldNumberFont, solidBrush8, new PointF(_targetRectangle.Left + _targetRectangle.Width / 2 - OrderPct.Width - 2, _targetRectangle.Top + (_targetRectangle.Height - OrderPct.Height) / 2)
                    );
                else if (orderPct == 0)
                    graphics.DrawString(System.Convert.ToString(orderPct) + "%", boldNumberFont, solidBrush5, new PointF(_targetRectangle.Left + _targetRectangle.Width / 2 - OrderPct.Width - 2, _targetRectangle.Top + (_targetRectangle.Height - OrderPct.Height) / 2)
                    );
                else
                    graphics.DrawString(System.Convert.ToString(orderPct) + "%", boldNumberFont, solidBrush9, new PointF(_targetRectangle.Left + _targetRectangle.Width / 2 - OrderPct.Width - 2, _targetRectangle.Top + (_targetRectangle.Height - OrderPct.Height) / 2)
                    );
            }
            // The difference is right-aligned against the rectangle's right edge. It follows the
            // same no-data dash and sign-to-brush rules as the ratio, but has no percent sign.
            if (0 == orderDiff || decimal.MinValue == orderDiff)
            {
                OrderPct = graphics.MeasureString("—", boldNumberFont);
                graphics.DrawString("—", boldNumberFont, solidBrush3, new PointF(_targetRectangle.Right - OrderPct.Width, _targetRectangle.Top + (_targetRectangle.Height - OrderPct.Height) / 2)
                );

            }
            else
            {
                // The measured width of the printed difference sets where its text starts, so
                // numbers of any length end flush with the right edge.
                OrderPct = graphics.MeasureString(System.Convert.ToString(orderDiff), boldNumberFont);
                if (orderDiff > 0)
                    graphics.DrawString(System.Convert.ToString(orderDiff), boldNumberFont, solidBrush8, new PointF(_targetRectangle.Right - OrderPct.Width, _targetRectangle.Top + (_targetRectangle.Height - OrderPct.Height) / 2)
                    );
                else if (orderDiff == 0)
                    graphics.DrawString(System.Convert.ToString(orderDiff), boldNumberFont, solidBrush5, new PointF(_targetRectangle.Right - OrderPct.Width, _targetRectangle.Top + (_targetRectangle.Height - OrderPct.Height) / 2)
                    );
                else
                    graphics.DrawString(System.Convert.ToString(orderDiff), boldNumberFont, solidBrush9, new PointF(_targetRectangle.Right - OrderPct.Width, _targetRectangle.Top + (_targetRectangle.Height - OrderPct.Height) / 2)
                    );
            }

        }
        /// <summary>
        /// 画在宽度比较小时的简约版顶部五档行情显示状态
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="_targetRectangle"></param>
        private void DrawSingleBuyAndSellBidOffer(
            System.Drawing.Graphics graphics,
            Rectangle _targetRectangle
            )
        {
            // The method needs at least one level in each list, because it reads the last sell
            // level and the first buy level by index. If the five-level methods have filled an
            // empty list with placeholders, this test passes and the rows show dashes.
            if (sellLevels.Count == 0 || buyLevels.Count == 0) return;
            SizeF sz;                                //声明SzieF类型变量sz
            SizeF sizePrice;                           //声明SzieF类型变量size
            sz = new SizeF();
            sizePrice = new SizeF();
            string drawString = string.Empty;
            float pointY = Convert.ToSingle(_targetRectangle.Top);    //指定Y坐标
            float pointX = Convert.ToSingle(_targetRectangle.Left);  //指定X坐标
            // The rectangle is split into two rows of half its height each: the sell row on top
            // and the buy row below.
            float drawLength = Convert.ToSingle(_targetRectangle.Height) / 2;                  //绘制行情的行距
            // In this compact view the unit is half the width, so prices are centred on the
            // rectangle's middle. Volumes are right-aligned at its right edge.
            float drawPriceLength = Convert.ToSingle(_targetRectangle.Width) / 2;              //绘制行情中数据的列宽单位，总四列（委托方向，价格，委托量，撤单量）：方向和委托量一个单位，价格两个单位
            // The upper-cased code type is the first argument that
            // StockConstInfo.FormatDigitNumber receives when it formats each price here.
            string scale = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
            drawString = "卖价";
            sz = graphics.MeasureString(drawString, contentFont);
            graphics.DrawString(drawString, contentFont, solidBrush2, new PointF(pointX, pointY + (drawLength - sz.Height) / 2));
            // The top row shows the last element of sellLevels. The sell ladder labels that
            // element as level 1, because it numbers its rows Count - i. A price of zero or
            // decimal.MinValue is shown as a dash.
            if (decimal.MinValue == sellLevels[sellLevels.Count - 1].Price || 0 == sellLevels[sellLevels.Count - 1].Price)
            {
                drawString = "—";
                sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                graphics.DrawString(drawString, boldNumberFont, solidBrush8, new PointF(pointX + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
            }
            else
            {
                // The formatted text is measured before it is drawn so the price can be centred on
                // the middle line, half its width to each side.
                drawString = StockConstInfo.FormatDigitNumber(scale, sellLevels[sellLevels.Count - 1].Price);
                sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                // A price above preClosePrice uses solidBrush8, an equal price uses solidBrush5,
                // and a lower price uses solidBrush9. For example, with preClosePrice 10.00, a
                // sell price of 10.05 uses solidBrush8.
                if (sellLevels[sellLevels.Count - 1].Price > preClosePrice)
                    graphics.DrawString(drawString, boldNumberFont, solidBrush8, new PointF(pointX + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                else if (sellLevels[sellLevels.Count - 1].Price == preClosePrice)
                    graphics.DrawString(drawString, boldNumberFont, solidBrush5, new PointF(pointX + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                else
                    graphics.DrawString(drawString, boldNumberFont, solidBrush9, new PointF(pointX + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
            }

            // The volume is right-aligned at the right edge in solidBrush3. Zero or long.MinValue
            // shows a dash.
            if (long.MinValue == sellLevels[sellLevels.Count - 1].Volume || 0 == sellLevels[sellLevels.Count - 1].Volume)
            {
                drawString = "—";
                sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Right - sizePrice.Width, pointY + (drawLength - sizePrice.Height) / 2));
            }
            else
            {
                drawString = Convert.ToString(sellLevels[sellLevels.Count - 1].Volume);
                sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Right - sizePrice.Width, pointY + (drawLength - sizePrice.Height) / 2));
            }
            /////来自买一行情
            pointX = Convert.ToSingle(_targetRectangle.Left);
            // This moves down one half-height to the buy row. That row shows buyLevels[0], which
            // the buy ladder numbers as level 1.
            pointY += drawLength;
            drawString = "买价";
            sz = graphics.MeasureString(drawString, contentFont);
            graphics.DrawString(drawString, contentFont, solidBrush2, new PointF(pointX, pointY + (drawLength - sz.Height) / 2));
            // A buy price of zero or decimal.MinValue is shown as a dash, centred on the middle
            // line like a real price.
            if (decimal.MinValue == buyLevels[0].Price || 0 == buyLevels[0].Price)
            {
                drawString = "—";
                sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(pointX + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
            }
            else
            {
                drawString = StockConstInfo.FormatDigitNumber(scale, buyLevels[0].Price);
                sizePrice = graphics.MeasureString(drawString, boldNumberFont);

                // The buy price is coloured against preClosePrice with the same three brushes as
                // the sell row.
                if (buyLevels[0].Price > preClosePrice)
                    graphics.DrawString(drawString, boldNumberFont, solidBrush8, new PointF(pointX + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                else if (buyLevels[0].Price == preClosePrice)
                    graphics.DrawString(drawString, boldNumberFont, solidBrush5, new PointF(pointX + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                else
                    graphics.DrawString(drawString, boldNumberFont, solidBrush9, new PointF(pointX + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));

            }

            // The buy volume is right-aligned at the right edge, with the same dash rule as the
            // sell volume.
            if (long.MinValue == buyLevels[0].Volume || 0 == buyLevels[0].Volume)
            {
                drawString = "—";
                sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Right - sizePrice.Width, pointY + (drawLength - sizePrice.Height) / 2));
            }
            else
            {
                drawString = Convert.ToString(buyLevels[0].Volume);
                sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Right - sizePrice.Width, pointY + (drawLength - sizePrice.Height) / 2));
            }

        }
        /// <summary>
        /// 画卖五行情
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="_targetRectangle"></param>
        private void DrawSellFiveBidOffer(
            System.Drawing.Graphics graphics,
            Rectangle _targetRectangle
            )
        {
            // Any exception raised while laying out or drawing is caught below and logged. The
            // rows drawn before the failure stay on screen.
            try
            {
                // With no sell data, five placeholder levels are added so that the ladder still
                // draws five rows of dashes. They stay in sellLevels after this call, and they
                // also keep the row-height division below from dividing by zero.
                if (sellLevels.Count == 0)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        LevelFiveInfo fiveInfo = new LevelFiveInfo();
                        // MinValue price and volume and a zero difVolume each match the no-data
                        // tests in the row loop.
                        fiveInfo.Volume = long.MinValue;
                        fiveInfo.Price = decimal.MinValue;
                        fiveInfo.difVolume = 0;
                        sellLevels.Add(fiveInfo);
                    }
                    sellLevels.Reverse();
                }
                // The two shared hit-rectangle maps are created on first use and cleared here,
                // once per sell-ladder paint. The buy ladder only adds to them, so drawing sell
                // first leaves exactly one entry per visible row. If the buy ladder were painted
                // twice with no clearing in between, Add could meet an equal RectangleF key,
                // throw, and end that ladder early through its catch.
                if (GlobalData.dicDrawRectangle == null)
                {
                    GlobalData.dicDrawRectangle = new Dictionary<RectangleF, string>();
                }
                if (GlobalData.dicDrawRectangle.Count > 0)
                {
                    GlobalData.dicDrawRectangle.Clear();
                }
                if (GlobalData.dicDrawLableRectangle == null)
                {
                    GlobalData.dicDrawLableRectangle = new Dictionary<RectangleF, string>();
                }
                if (GlobalData.dicDrawLableRectangle.Count > 0)
                {
                    GlobalData.dicDrawLableRectangle.Clear();
                }
                SizeF sz;
                SizeF sizePrice;
                sz = new SizeF();
                sizePrice = new SizeF();
                string drawString = string.Empty;
                float pointY = _targetRectangle.Top;    //指定Y坐标
                // Row height divides the rectangle evenly among the levels. For example, Height
                // 100 with five levels gives rows 20 pixels tall.
                float drawLength = Convert.ToSingle(_targetRectangle.Height) / sellLevels.Count;              //绘制行情的行距
                // Here the unit is a third of the width. Prices are centred on the one-third line,
                // volumes on the two-thirds line, and difVolume is right-aligned at the right
                // edge.
                float drawPriceLength = Convert.ToSingle(_targetRectangle.Width) / 3;              //绘制行情中数据的列宽单位，总四列（委托方向，价格，委托量，撤单量）：方向和委托量一个单位，价格两个单位
                string scale = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
                RectangleF drawLabelRec1;
                RectangleF drawRec;
                // Rows run top to bottom from index 0. The number in the circle is Count - i, so
                // with five levels the top row reads 5 and the bottom row reads 1.
                for (int i = 0; i < sellLevels.Count; i++)
                {
                    drawString = "卖";
                    sz = graphics.MeasureString(drawString, contentFont);
                    graphics.DrawString(drawString, contentFont, solidBrush2, new PointF(_targetRectangle.Left, pointY + (drawLength - sz.Height) / 2));

                    //后面，画圈；
                    graphics.DrawEllipse(pen2, _targetRectangle.Left + sz.Width, pointY + (drawLength - sz.Height) / 2, sz.Height - 5.5f, sz.Height - 5.5f);

                    //后面，多少行情；
                    drawString = Convert.ToString(sellLevels.Count - i);
                    // The level number is centred horizontally on the circle drawn after the
                    // label, then shifted 2 pixels left and 2 pixels up.
                    sizePrice = graphics.MeasureString(drawString, contentFont);
                    graphics.DrawString(drawString, contentFont, solidBrush2, new PointF(_targetRectangle.Left + sz.Width + sz.Height / 2 - sizePrice.Width / 2 - 2, pointY + (drawLength - sz.Height) / 2 + (sz.Height - sizePrice.Height) / 2 - 2));

                    //画价格坐标区域矩形块 用于鼠标穿透提示
                    drawLabelRec1 = new RectangleF(new PointF(_targetRectangle.Left, pointY - 1), new SizeF(sz.Width + sz.Height - 4.5f, sz.Height - 4.5f));

                    // A price of zero or decimal.MinValue counts as no data and is drawn as a dash
                    // centred on the one-third line.
                    if (decimal.MinValue == sellLevels[i].Price || 0 == sellLevels[i].Price)
                    {
                        drawString = "—";
                        sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                        graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Left + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                    }
                    else
                    {
                        // The price is formatted with the code type and coloured against
                        // preClosePrice: solidBrush8 above, solidBrush5 equal, solidBrush9 below.
                        drawString = StockConstInfo.FormatDigitNumber(scale, sellLevels[i].Price);
                        sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                        if (sellLevels[i].Price > preClosePrice)
                            graphics.DrawString(drawString, boldNumberFont, solidBrush8, new PointF(_targetRectangle.Left + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                        else if (sellLevels[i].Price == preClosePrice)
                            graphics.DrawString(drawString, boldNumberFont, solidBrush5, new PointF(_targetRectangle.Left + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                        else
                            graphics.DrawString(drawString, boldNumberFont, solidBrush9, new PointF(_targetRectangle.Left + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));

                    }
                    //画价格坐标区域矩形块 用于鼠标穿透提示
                    drawRec = new RectangleF(new PointF(_targetRectangle.Left + drawPriceLength - sizePrice.Width / 2 - 1, pointY + (drawLength - sizePrice.Height) / 2 - 1), new SizeF(sizePrice.Width + 2, sizePrice.Height - 2));
                    // drawString still holds the price text or dash here, because the volume text
                    // is assigned only afterwards. The price rectangle wraps the measured price
                    // text, starting 1 pixel to its left and top, 2 pixels wider and 2 pixels
                    // shorter. The label rectangle spans the label and its circle. Both rectangles
                    // map to the price text.
                    GlobalData.dicDrawRectangle.Add(drawRec, drawString);
                    GlobalData.dicDrawLableRectangle.Add(drawLabelRec1, drawString);
                    // The volume is centred on the two-thirds line in solidBrush3. Zero or
                    // long.MinValue shows a dash.
                    if (long.MinValue == sellLevels[i].Volume || 0 == sellLevels[i].Volume)
                    {
                        drawString = "—";
                        sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                        graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Left + 2 * drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                    }
                    else
                    {
                        drawString = Convert.ToString(sellLevels[i].Volume);
                        sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                        graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Left + 2 * drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                    }
                    // A zero or long.MinValue difVolume draws an empty string, which leaves that
                    // column blank. Otherwise a negative value uses solidBrush9 and a positive one
                    // uses solidBrush8, right-aligned at the edge.
                    if (long.MinValue == sellLevels[i].difVolume || 0 == sellLevels[i].difVolume)
                    {
                        drawString = "";
                        sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                        graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Right - sizePrice.Width, pointY + (drawLength - sizePrice.Height) / 2));

                    }
                    else
                    {
                        Int64 difVolume = sellLevels[i].difVolume;
                        if (difVolume < 0)
                        {
                            drawString = Convert.ToString(sellLevels[i].difVolume);
                            sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                            graphics.DrawString(drawString, boldNumberFont, solidBrush9, new PointF(_targetRectangle.Right - sizePrice.Width, pointY + (drawLength - sizePrice.Height) / 2));
                        }
                        else
                        {
                            drawString = Convert.ToString(sellLevels[i].difVolume);
                            sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                            graphics.DrawString(drawString, boldNumberFont, solidBrush8, new PointF(_targetRectangle.Right - sizePrice.Width, pointY + (drawLength - sizePrice.Height) / 2));
                        }
                    }
                    // This advances to the next row. The row height is fixed, so the last row ends
                    // at the rectangle's bottom.
                    pointY += drawLength;
                }
            }
            catch (Exception e)
            {
                // The full exception text goes to H5sdkLog and nothing is rethrown, so a failure
                // only cuts this ladder short and the rest of the paint continues.
                H5sdkLog.h5log.WriteLogFile(e.ToString());
            }
        }
        /// <summary>
        /// 画买五行情
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="_targetRectangle"></param>
        private void DrawBuyFiveBidOffer(
            System.Drawing.Graphics graphics,
            Rectangle _targetRectangle
            )
        {
            try
            {
                // With no buy data, five placeholder levels are added, as for the sell side but
                // without a reversal. They stay in buyLevels after this call.
                if (buyLevels.Count == 0)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        LevelFiveInfo fiveInfo = new LevelFiveInfo();
                        fiveInfo.Volume = long.MinValue;
                        fiveInfo.Price = decimal.MinValue;
                        fiveInfo.difVolume = 0;
                        buyLevels.Add(fiveInfo);
                    }
                }
                // The maps are created if missing but never cleared here. This relies on the sell
                // ladder having cleared them earlier in the same paint; the buy entries are added
                // after the sell ones.
                if (GlobalData.dicDrawRectangle == null)
                {
                    GlobalData.dicDrawRectangle = new Dictionary<RectangleF, string>();
                }
                if (GlobalData.dicDrawLableRectangle == null)
                {
                    GlobalData.dicDrawLableRectangle = new Dictionary<RectangleF, string>();
                }
                SizeF sz;
                SizeF sizePrice;
                sz = new SizeF();
                sizePrice = new SizeF();
                string drawString = string.Empty;
                float pointY = _targetRectangle.Top;    //指定Y坐标
                // Row height splits the rectangle evenly among the buy levels, as in the sell
                // ladder.
                float drawLength = Convert.ToSingle(_targetRectangle.Height) / buyLevels.Count;              //绘制行情的行距
                float drawPriceLength = Convert.ToSingle(_targetRectangle.Width) / 3;              //绘制行情中数据的列宽单位，总四列（委托方向，价格，委托量，撤单量）：方向和委托量一个单位，价格两个单位
                string scale = Convert.ToString(correspondingStockCodeInfo.CodeType).ToUpper();
                RectangleF drawLabelRec;
                RectangleF drawRec;
                // Rows run top to bottom and are numbered i + 1, so level 1 is the top row. This
                // is the opposite order to the sell ladder.
                for (int i = 0; i < buyLevels.Count; i++)
                {
                    drawString = "买";
                    sz = graphics.MeasureString(drawString, contentFont);
                    graphics.DrawString(drawString, contentFont, solidBrush2, new PointF(_targetRectangle.Left, pointY + (drawLength - sz.Height) / 2));

                    //后面，画圈；
                    graphics.DrawEllipse(pen2, _targetRectangle.Left + sz.Width, pointY + (drawLength - sz.Height) / 2, sz.Height - 5.5f, sz.Height - 5.5f);

                    //后面，多少行情；
                    drawString = Convert.ToString(i + 1);
                    sizePrice = graphics.MeasureString(drawString, contentFont);
                    // The number is centred on the circle after the "买" label, with the same
                    // 2-pixel shifts as on the sell side.
                    graphics.DrawString(drawString, contentFont, solidBrush2, new PointF(_targetRectangle.Left + sz.Width + sz.Height / 2 - sizePrice.Width / 2 - 2, pointY + (drawLength - sz.Height) / 2 + (sz.Height - sizePrice.Height) / 2 - 2));

                    //画价格坐标区域矩形块 用于鼠标穿透提示
                    drawLabelRec = new RectangleF(new PointF(_targetRectangle.Left, pointY - 1), new SizeF(sz.Width + sz.Height - 4.5f, sz.Height - 4.5f));


                    // A no-data price is shown as a dash. The dash is then measured and recorded
                    // as this row's hit text.
                    if (decimal.MinValue == buyLevels[i].Price || 0 == buyLevels[i].Price)
                    {
                        drawString = "—";
                        sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                        graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Left + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));

                    }
                    else
                    {
                        drawString = StockConstInfo.FormatDigitNumber(scale, buyLevels[i].Price);

                        sizePrice = graphics.MeasureString(drawString, boldNumberFont);

                        // A buy price above preClosePrice uses solidBrush8, an equal one
                        // solidBrush5, and a lower one solidBrush9.
                        if (buyLevels[i].Price > preClosePrice)
                            graphics.DrawString(drawString, boldNumberFont, solidBrush8, new PointF(_targetRectangle.Left + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                        else if (buyLevels[i].Price == preClosePrice)
                            graphics.DrawString(drawString, boldNumberFont, solidBrush5, new PointF(_targetRectangle.Left + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                        else
                            graphics.DrawString(drawString, boldNumberFont, solidBrush9, new PointF(_targetRectangle.Left + drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                    }
                    //绘制定的委买价格
                    drawRec = new RectangleF(new PointF(_targetRectangle.Left + drawPriceLength - sizePrice.Width / 2 - 1, pointY + (drawLength - sizePrice.Height) / 2 - 1), new SizeF(sizePrice.Width + 2, sizePrice.Height - 2));
                    // drawString still holds the price text or dash at this point. Both rectangles
                    // map to it, and an equal rectangle already present in a map makes Add throw.
                    GlobalData.dicDrawRectangle.Add(drawRec, drawString);
                    GlobalData.dicDrawLableRectangle.Add(drawLabelRec, drawString);
                    // The volume is centred on the two-thirds line. Zero or long.MinValue shows a
                    // dash.
                    if (long.MinValue == buyLevels[i].Volume || 0 == buyLevels[i].Volume)
                    {
                        drawString = "—";
                        sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                        graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Left + 2 * drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                    }
                    else
                    {
                        drawString = Convert.ToString(buyLevels[i].Volume);
                        sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                        graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Left + 2 * drawPriceLength - sizePrice.Width / 2, pointY + (drawLength - sizePrice.Height) / 2));
                    }
                    // A zero or long.MinValue difVolume leaves the column blank. Negative values
                    // use solidBrush9 and non-negative values use solidBrush8.
                    if (long.MinValue == buyLevels[i].difVolume || 0 == buyLevels[i].difVolume)
                    {
                        drawString = "";
                        sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                        graphics.DrawString(drawString, boldNumberFont, solidBrush3, new PointF(_targetRectangle.Right - sizePrice.Width, pointY + (drawLength - sizePrice.Height) / 2));

                    }
                    else
                    {
                        Int64 difVolume = buyLevels[i].difVolume;
                        if (difVolume < 0)
                        {
                            drawString = Convert.ToString(buyLevels[i].difVolume);
                            sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                            graphics.DrawString(drawString, boldNumberFont, solidBrush9, new PointF(_targetRectangle.Right - sizePrice.Width, pointY + (drawLength - sizePrice.Height) / 2));
                        }
                        else
                        {
                            drawString = Convert.ToString(buyLevels[i].difVolume);
                            sizePrice = graphics.MeasureString(drawString, boldNumberFont);
                            graphics.DrawString(drawString, boldNumberFont, solidBrush8, new PointF(_targetRectangle.Right - sizePrice.Width, pointY + (drawLength - sizePrice.Height) / 2));
                        }
                    }
                    // This advances one row height down to the next level.
                    pointY += drawLength;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the caller continues painting with
                // this ladder possibly incomplete.
                H5sdkLog.h5log.WriteLogFile(e.ToString());
            }
        }
    }
}
