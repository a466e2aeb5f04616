/*
 * Draws the text-only blocks of a quote panel with GDI+: a five-row, two-column grid of quote
 * figures for the current security, lists of subscribed index codes for two code groups, a
 * three-row rise/flat/fall count, and a two-row pair of totals. Each method takes a Graphics and a
 * target rectangle, splits the rectangle into equal-height rows, and centres each string
 * vertically in its row. Labels come from tradeBizUnity.getQuoteInfoName by key. Values come from
 * fields of this panel that these methods only read. Values are coloured with one of three
 * brushes, picked by comparing the value with a reference price.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Alnonex.Framework.Quote.StockInfo;
using System.Resources;
using System.Data.SQLite;

namespace Alnonex.Framework.Quote
{
    public partial class StockInfoPanel : ContainerControl
    {
        /// <summary>
        /// Lays out five rows of two label/value pairs. In each pair the label is drawn
        /// left-aligned at the start of its half, and the value is right-aligned against the end of
        /// that half, so left-column values end at the midpoint and right-column values end at the
        /// right edge. columnX and rowTop are moved by hand between pairs, so inserting or
        /// reordering a pair means resetting columnX for the next half.
        /// </summary>
        private void DrawZSCommonSecurityInfo(Graphics graphics, Rectangle _targetRectangle)
        {
            SizeF sizeF = new SizeF();
            // The shared global rectangle-to-string dictionary is created on first use if it is
            // null, so later code that reads it finds an empty map rather than null.
            if (AddIns_Global_View.GlobalData.dicDrawRectangle == null)
            {
                AddIns_Global_View.GlobalData.dicDrawRectangle = new Dictionary<RectangleF, string>();
            }
            //专业版和专家版股票信息项
            //最新	昨收	
            //涨跌	开盘	
            //涨幅	最高	
            //总量	        最低	
            //总额	        振幅	
            string item = string.Empty;
            // Rows start 2 pixels below the rectangle top. Each row is one fifth of the height: a
            // height of 100 gives rows of 20 starting at Top+2, Top+22, Top+42, Top+62 and Top+82.
            float rowTop = (float)(_targetRectangle.Top + 2);
            float columnX =(float) _targetRectangle.Left;
            float rowHeight = Convert.ToSingle(_targetRectangle.Height) / 5f;
            // The upper-cased code type is passed to StockConstInfo.FormatDigitNumber for every
            // price formatted below.
            string codeType = Convert.ToString(this.correspondingStockCodeInfo.CodeType).ToUpper();
            string stockId = Convert.ToString(this.correspondingStockCodeInfo.StockID);
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("ZUIXINItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            // Vertical centring used throughout: the text top is rowTop plus half the free space
            // in the row. A row of 20 and a text height of 14 put the text 3 pixels below rowTop.
            graphics.DrawString(item, this.contentFont, this.solidBrush2, columnX, rowTop + (rowHeight - sizeF.Height) / 2f);
            // The midpoint of the rectangle is where the left column's values end and the right
            // column's labels begin.
            columnX += Convert.ToSingle(_targetRectangle.Width) / 2f;
            //------------------------------------
            //最新

            if (decimal.MinValue == this.lastestPrice || decimal.Zero == this.lastestPrice)
            {
                // Both decimal.MinValue and zero are treated as "no value", and a dash in
                // solidBrush3 is drawn instead of a number. The same test guards most fields
                // below.
                item = "—";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            else
            {

                // Subtracting the measured width from columnX right-aligns the number so that its
                // right edge sits at the column boundary.
                item = StockConstInfo.FormatDigitNumber(codeType, lastestPrice);
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                // Colour rule shared by the price fields: solidBrush8 when above the previous
                // close, solidBrush5 when equal, and solidBrush9 when below. With preClosePrice
                // 10.00, a latest price of 10.05 uses solidBrush8.
                if (this.lastestPrice > this.preClosePrice)
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush8, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                else if (this.lastestPrice == this.preClosePrice)
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush5, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                else
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush9, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            // Records the drawn value's box, padded by 1 pixel on each side. sizeF here belongs to
            // whichever string, number or dash, was last measured.
            RectangleF rect1 = new RectangleF(new PointF(columnX - sizeF.Width - 1f, rowTop + (rowHeight - sizeF.Height) / 2f - 1f), new SizeF(sizeF.Width + 2f, sizeF.Height + 2f));
            ////////////////////////////////////昨收//////////////////////
            //昨收								
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("ZUOSHOUItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, columnX, rowTop + (rowHeight - sizeF.Height) / 2f);
            // Switches to the right edge so that the previous-close value is right-aligned at the
            // rectangle's right side.
            columnX = Convert.ToSingle(_targetRectangle.Right);
            if (decimal.MinValue == this.preClosePrice || decimal.Zero == this.preClosePrice)
            {
                item = "—";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            else
            {
                item = StockConstInfo.FormatDigitNumber(codeType, preClosePrice);
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                // The previous close is the reference for the other colours, so it is always drawn
                // in the "equal" brush.
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush5, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            RectangleF rect2 = new RectangleF(new PointF(columnX - sizeF.Width - 1f, rowTop + (rowHeight - sizeF.Height) / 2f - 1f), new SizeF(sizeF.Width + 2f, sizeF.Height + 2f));
            //--------------- 
            //涨跌
            rowTop += rowHeight;
            // Second row: the change and the open price.
            columnX = Convert.ToSingle(_targetRectangle.Left);
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("ZHANGDIEItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, columnX, rowTop + (rowHeight - sizeF.Height) / 2f);
            columnX += Convert.ToSingle(_targetRectangle.Width) / 2f;
            if (decimal.MinValue == this.chg || decimal.Zero == this.chg)
            {
                item = "—";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            else
            {
                item = StockConstInfo.FormatDigitNumber(codeType, chg);
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                // The change is coloured by comparing the latest price with the previous close,
                // not by the sign of chg itself. A change of exactly zero has already been routed
                // to the dash branch.
                if (this.lastestPrice > this.preClosePrice)
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush8, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                else if (this.lastestPrice == this.preClosePrice)
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush5, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                else
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush9, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            //开盘
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("KAIPANItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, columnX, rowTop + (rowHeight - sizeF.Height) / 2f);
            columnX = Convert.ToSingle(_targetRectangle.Right);
            if (decimal.MinValue == this.openPrice || decimal.Zero == this.openPrice)
            {
                item = "—";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            else
            {
                item = StockConstInfo.FormatDigitNumber(codeType, openPrice);
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                // The open price gets the same three-brush comparison against the previous close.
                if (this.openPrice > this.preClosePrice)
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush8, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                else if (this.openPrice == this.preClosePrice)
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush5, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                else
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush9, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            RectangleF rect3 = new RectangleF(new PointF(columnX - sizeF.Width - 1f, rowTop + (rowHeight - sizeF.Height) / 2f - 1f), new SizeF(sizeF.Width + 2f, sizeF.Height + 2f));
            //------------------------------------------------------
            //涨幅
            columnX = Convert.ToSingle(_targetRectangle.Left);
            // Third row: the percentage change and the high.
            rowTop += rowHeight;
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("ZHANGFUItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, columnX, rowTop + (rowHeight - sizeF.Height) / 2f);
            // This step uses integer division, unlike the other rows: a width of 201 moves columnX
            // by 100, not 100.5.
            columnX += _targetRectangle.Width / 2;
            // The percentage is hidden when the previous close has no value, because it is
            // measured against that price; chgPct itself is not checked for MinValue here.
            if (decimal.MinValue == this.preClosePrice || decimal.Zero == this.preClosePrice)
            {
                item = "—";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            else
            {
                // The percentage is shown with decimal.ToString plus "%", so it keeps whatever
                // scale chgPct carries and is not rounded here.
                item = this.chgPct.ToString() + "%";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                if (this.chgPct > decimal.Zero)
                {
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush8, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                }
                else if (this.chgPct == decimal.Zero)
                {
                    // A zero percentage is replaced by the dash in solidBrush3, matching how zero
                    // is treated for the other fields, and is remeasured so that the dash stays
                    // right-aligned.
                    item = "—";
                    sizeF = graphics.MeasureString(item, this.boldNumberFont);
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                }
                else
                {
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush9, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                }
            }
            //最高
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("ZUIGAOItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, columnX, rowTop + (rowHeight - sizeF.Height) / 2f);
            columnX = Convert.ToSingle(_targetRectangle.Right);
            if (decimal.MinValue == this.highPrice || decimal.Zero == this.highPrice)
            {
                item = "—";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            else
            {
                item = StockConstInfo.FormatDigitNumber(codeType, highPrice);
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                // The high price uses the same above/equal/below comparison with the previous
                // close.
                if (this.highPrice > this.preClosePrice)
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush8, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                else if (this.highPrice == this.preClosePrice)
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush5, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                else
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush9, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }

            RectangleF rect4 = new RectangleF(new PointF(columnX - sizeF.Width - 1f, rowTop + (rowHeight - sizeF.Height) / 2f - 1f), new SizeF(sizeF.Width + 2f, sizeF.Height + 2f));
            //----------------------
            //总量
            columnX = Convert.ToSingle(_targetRectangle.Left);
            // Fourth row: the volume and the low.
            rowTop += rowHeight;
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("ZONGLIANGItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, columnX, rowTop + (rowHeight - sizeF.Height) / 2f);
            columnX += Convert.ToSingle(_targetRectangle.Width) / 2f;
            if (decimal.MinValue == this.vol || decimal.Zero == this.vol)
            {
                item = "—";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            else
            {
                // Volume is printed with Convert.ToString, with no unit scaling, and always in
                // solidBrush3 whatever its direction.
                item = Convert.ToString(this.vol);
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            //最低
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("ZUIDIItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, columnX, rowTop + (rowHeight - sizeF.Height) / 2f);
            columnX = _targetRectangle.Right;
            if (decimal.MinValue == this.lowPrice || decimal.Zero == this.lowPrice)
            {
                item = "—";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            else
            {
                item = StockConstInfo.FormatDigitNumber(codeType, lowPrice);
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                // The low price is coloured against the previous close in the same way as the
                // other prices.
                if (this.lowPrice > this.preClosePrice)
                {
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush8, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                }
                else if (this.lowPrice == this.preClosePrice)
                {
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush5, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                }
                else
                {
                    graphics.DrawString(item, this.boldNumberFont, this.solidBrush9, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
                }
            }
            RectangleF rect5 = new RectangleF(new PointF(columnX - sizeF.Width - 1f, rowTop + (rowHeight - sizeF.Height) / 2f - 1f), new SizeF(sizeF.Width + 2f, sizeF.Height + 2f));
            //-----------------
            //总额
            columnX = _targetRectangle.Left;
            // Fifth row: the turnover and the amplitude.
            rowTop += rowHeight;
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("ZONGEItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, columnX, rowTop + (rowHeight - sizeF.Height) / 2f);
            columnX += Convert.ToSingle(_targetRectangle.Width) / 2f;
            // Only zero counts as "no value" for the turnover; decimal.MinValue is not tested
            // here.
            if (decimal.Zero == this.totalTradedAmount)
            {
                item = "—";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            else
            {
                // Turnover is scaled into Chinese units with two decimals. 12345.678 stays
                // "12345.68". From 10^5 up to below 10^8 it is divided by 10^4 with 万 appended, so
                // 56780000 gives "5678.00万". From 10^8 up it is divided by 10^8 with 亿 appended,
                // so 250000000 gives "2.50亿".
                if (this.totalTradedAmount < Convert.ToDecimal(Math.Pow(10, 5)))
                    item = string.Format("{0:0.00}", this.totalTradedAmount);
                else if (this.totalTradedAmount < Convert.ToDecimal(Math.Pow(10, 8)))
                    item = string.Format("{0:0.00}", (this.totalTradedAmount / Convert.ToDecimal(Math.Pow(10, 4)))) + "万";
                else
                    item = string.Format("{0:0.00}", (this.totalTradedAmount / Convert.ToDecimal(Math.Pow(10, 8)))) + "亿";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            //振幅
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("ZHENFUItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, columnX, rowTop + (rowHeight - sizeF.Height) / 2f);
            columnX = Convert.ToSingle(_targetRectangle.Right);
            // Amplitude hides on zero or MinValue. Otherwise it is drawn with Convert.ToString and
            // no "%" or rounding, always in the neutral solidBrush5.
            if (decimal.Zero == this.amplitude || decimal.MinValue == this.amplitude)
            {
                item = "—";
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush3, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
            else
            {
                item = Convert.ToString(this.amplitude);
                sizeF = graphics.MeasureString(item, this.boldNumberFont);
                graphics.DrawString(item, this.boldNumberFont, this.solidBrush5, columnX - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f);
            }
        }

        /// <summary>
        /// Draws one row per subscribed code whose code type matches the first group. Each row
        /// shows the stock name at the left in DarkGray, element 1 of its value array centred, and
        /// element 1 minus element 0 right-aligned, all coloured by comparing the two elements.
        /// </summary>
        private void DrawSHIndexInfo(Graphics graphics, Rectangle _targetRectangle)
        {
            // With nothing subscribed there is nothing to filter, so the method returns before
            // building the dictionary.
            if (this.subscribeStockPreClosePrices.Count == 0)
                return;
            Dictionary<string, decimal[]> dictionary = new Dictionary<string, decimal[]>();
            foreach (KeyValuePair<string, decimal[]> keyValuePair in this.subscribeStockPreClosePrices)
            {
                // The code type of each subscription key is resolved through
                // StockConstInfo.GetCodeType and upper-cased before the character tests.
                string codeType = Convert.ToString(StockConstInfo.GetCodeType(keyValuePair.Key)).ToUpper();

                // Keeps only codes whose type has "1" as its second character and "0" as its last.
                // The type string must have at least two characters, or Substring throws.
                if (codeType.Substring(1, 1) == "1" && codeType.Substring(codeType.Length - 1, 1) == "0")
                {
                    // Entries are keyed by display name, so two matching codes with the same name
                    // would make Dictionary.Add throw. Each value array must hold at least two
                    // elements for the indexing below.
                    dictionary.Add(StockConstInfo.GetStockName(keyValuePair.Key), keyValuePair.Value);
                }
            }
            //如果字典里没有上证，后来程序又订阅了上证，这个Count就会不为0，所以要加上这一判断
            if (dictionary.Count == 0)
                return;
            SizeF sizeF = new SizeF();
            float left = Convert.ToSingle(_targetRectangle.Left);
            float rowTop = Convert.ToSingle(_targetRectangle.Top);
            // The rectangle is split evenly among the matched entries: a height of 60 with 3
            // entries gives rows of 20. The earlier Count check keeps this from dividing by zero.
            float rowHeight = Convert.ToSingle(_targetRectangle.Height) / (float)dictionary.Count;
            foreach (KeyValuePair<string, decimal[]> keyValuePair in dictionary)
            {
                sizeF = graphics.MeasureString(keyValuePair.Key, this.contentFont);
                graphics.DrawString(keyValuePair.Key, this.contentFont, Brushes.DarkGray, new PointF(left, rowTop + (rowHeight - sizeF.Height) / 2f));
                // The value is centred horizontally: left plus half of the rectangle width minus
                // the text width. A width of 200 and a text width of 60 place it at left+70.
                sizeF = graphics.MeasureString(string.Format("{0:0.00}", keyValuePair.Value[1]), this.contentFont);
                // Element 0 is the reference and element 1 the shown value. Higher uses
                // solidBrush8, equal uses solidBrush5 and lower uses solidBrush9.
                if (keyValuePair.Value[0] < keyValuePair.Value[1])
                    graphics.DrawString(string.Format("{0:0.00}", keyValuePair.Value[1]), this.contentFont, this.solidBrush8, new PointF(left + Convert.ToSingle(_targetRectangle.Width - sizeF.Width) / 2f, rowTop + (rowHeight - sizeF.Height) / 2f));
                else if (keyValuePair.Value[0] == keyValuePair.Value[1])
                    graphics.DrawString(string.Format("{0:0.00}", keyValuePair.Value[1]), this.contentFont, this.solidBrush5, new PointF(left + Convert.ToSingle(_targetRectangle.Width - sizeF.Width) / 2f, rowTop + (rowHeight - sizeF.Height) / 2f));
                else
                    graphics.DrawString(string.Format("{0:0.00}", keyValuePair.Value[1]), this.contentFont, this.solidBrush9, new PointF(left + Convert.ToSingle(_targetRectangle.Width - sizeF.Width) / 2f, rowTop + (rowHeight - sizeF.Height) / 2f));
                // The difference is formatted to two decimals, so a negative value carries its own
                // minus sign. For [3000.00, 3012.35] it shows "12.35" in solidBrush8.
                sizeF = graphics.MeasureString(string.Format("{0:0.00}", (keyValuePair.Value[1] - keyValuePair.Value[0])), this.contentFont);
                if (keyValuePair.Value[0] < keyValuePair.Value[1])
                    graphics.DrawString(string.Format("{0:0.00}", (keyValuePair.Value[1] - keyValuePair.Value[0])), this.contentFont, this.solidBrush8, new PointF((float)_targetRectangle.Right - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f));
                else if (keyValuePair.Value[0] == keyValuePair.Value[1])
                    graphics.DrawString(string.Format("{0:0.00}", (keyValuePair.Value[1] - keyValuePair.Value[0])), this.contentFont, this.solidBrush5, new PointF((float)_targetRectangle.Right - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f));
                else
                    graphics.DrawString(string.Format("{0:0.00}", (keyValuePair.Value[1] - keyValuePair.Value[0])), this.contentFont, this.solidBrush9, new PointF((float)_targetRectangle.Right - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f));
                // Moves down one row for the next entry; rows follow the dictionary's enumeration
                // order.
                rowTop += rowHeight;
            }
        }

        /// <summary>
        /// Same layout as the first-group method, but it selects codes whose type has "2" as its
        /// second character and "0" as its last.
        /// </summary>
        private void DrawSZIndexInfo(Graphics graphics, Rectangle _targetRectangle)
        {
            if (this.subscribeStockPreClosePrices.Count == 0)
                return;
            Dictionary<string, decimal[]> dictionary = new Dictionary<string, decimal[]>();
            foreach (KeyValuePair<string, decimal[]> keyValuePair in this.subscribeStockPreClosePrices)
            {
                string codeType = Convert.ToString(StockConstInfo.GetCodeType(keyValuePair.Key)).ToUpper();
                // Only the second-character test differs from the first-group filter; the same
                // length and duplicate-name rules apply.
                if (codeType.Substring(1, 1) == "2" && codeType.Substring(codeType.Length - 1, 1) == "0")
                {
                    dictionary.Add(StockConstInfo.GetStockName(keyValuePair.Key), keyValuePair.Value);
                }
            }
            if (dictionary.Count == 0)
                return;
            SizeF sizeF = new SizeF();
            float left = Convert.ToSingle(_targetRectangle.Left);
            float rowTop = Convert.ToSingle(_targetRectangle.Top);
            float rowHeight = Convert.ToSingle(_targetRectangle.Height) / (float)dictionary.Count;
            foreach (KeyValuePair<string, decimal[]> keyValuePair in dictionary)
            {
                sizeF = graphics.MeasureString(keyValuePair.Key, this.contentFont);
                graphics.DrawString(keyValuePair.Key, this.contentFont, Brushes.DarkGray, new PointF(left, rowTop + (rowHeight - sizeF.Height) / 2f));
                sizeF = graphics.MeasureString(string.Format("{0:0.00}", keyValuePair.Value[1]), this.contentFont);
                if (keyValuePair.Value[0] < keyValuePair.Value[1])
                    graphics.DrawString(string.Format("{0:0.00}", keyValuePair.Value[1]), this.contentFont, this.solidBrush8, new PointF(left + Convert.ToSingle(_targetRectangle.Width - sizeF.Width) / 2f, rowTop + (rowHeight - sizeF.Height) / 2f));
                else if (keyValuePair.Value[0] == keyValuePair.Value[1])
                    graphics.DrawString(string.Format("{0:0.00}", keyValuePair.Value[1]), this.contentFont, this.solidBrush5, new PointF(left + Convert.ToSingle(_targetRectangle.Width - sizeF.Width) / 2f, rowTop + (rowHeight - sizeF.Height) / 2f));
                else
                    graphics.DrawString(string.Format("{0:0.00}", keyValuePair.Value[1]), this.contentFont, this.solidBrush9, new PointF(left + Convert.ToSingle(_targetRectangle.Width - sizeF.Width) / 2f, rowTop + (rowHeight - sizeF.Height) / 2f));
                sizeF = graphics.MeasureString(string.Format("{0:0.00}", (keyValuePair.Value[1] - keyValuePair.Value[0])), this.contentFont);
                if (keyValuePair.Value[0] < keyValuePair.Value[1])
                    graphics.DrawString(string.Format("{0:0.00}", (keyValuePair.Value[1] - keyValuePair.Value[0])), this.contentFont, this.solidBrush8, new PointF((float)_targetRectangle.Right - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f));
                else if (keyValuePair.Value[0] == keyValuePair.Value[1])
                    graphics.DrawString(string.Format("{0:0.00}", (keyValuePair.Value[1] - keyValuePair.Value[0])), this.contentFont, this.solidBrush5, new PointF((float)_targetRectangle.Right - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f));
                else
                    graphics.DrawString(string.Format("{0:0.00}", (keyValuePair.Value[1] - keyValuePair.Value[0])), this.contentFont, this.solidBrush9, new PointF((float)_targetRectangle.Right - sizeF.Width, rowTop + (rowHeight - sizeF.Height) / 2f));
                rowTop += rowHeight;
            }
        }

        /// <summary>
        /// Draws three fixed rows, each with a label at the left and a count formatted with no
        /// decimals: riseCount in solidBrush8, flatCount in solidBrush5 and fallCount in
        /// solidBrush9.
        /// </summary>
        private void DrawWJSIndexInfo(Graphics graphics, Rectangle _targetRectangle)
        {
            string item = string.Empty;
            SizeF sizeF = new SizeF();
            float left = Convert.ToSingle(_targetRectangle.Left);
            float rowTop = Convert.ToSingle(_targetRectangle.Top);
            // The rectangle height is split into three equal rows, one per count.
            float rowHeight = Convert.ToSingle(_targetRectangle.Height) / 3f;
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("SHANGZHANGItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, new PointF(left, rowTop + (rowHeight - sizeF.Height) / 2f));
            // The count's x is left plus the rectangle width minus the label's measured width, and
            // its y uses the label's height. With a width of 150 and a label width of 40, the
            // number starts at left+110.
            graphics.DrawString(string.Format("{0:0}", this.riseCount), this.boldNumberFont, this.solidBrush8, new PointF(left + Convert.ToSingle((float)_targetRectangle.Width - sizeF.Width), rowTop + (rowHeight - sizeF.Height) / 2f));
            rowTop = rowTop + rowHeight;
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("PINGPANItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, new PointF(left, rowTop + (rowHeight - sizeF.Height) / 2f));
            graphics.DrawString(string.Format("{0:0}", this.flatCount), this.boldNumberFont, this.solidBrush5, new PointF(left + Convert.ToSingle((float)_targetRectangle.Width - sizeF.Width), rowTop + (rowHeight - sizeF.Height) / 2f));
            rowTop = rowTop + rowHeight;
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("XIADIEItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, new PointF(left, rowTop + (rowHeight - sizeF.Height) / 2f));
            graphics.DrawString(string.Format("{0:0}", this.fallCount), this.boldNumberFont, this.solidBrush9, new PointF(left + Convert.ToSingle((float)_targetRectangle.Width - sizeF.Width), rowTop + (rowHeight - sizeF.Height) / 2f));
        }

        /// <summary>
        /// Draws two rows: the tolBuyAmount total in solidBrush8 and the tolSellAmount total in
        /// solidBrush9, each after a label fetched by key. Both use the same positioning as the
        /// count rows.
        /// </summary>
        private void DrawBuySellAmount(Graphics graphics, Rectangle _targetRectangle)
        {
            string item = string.Empty;
            SizeF sizeF = new SizeF();
            float left = Convert.ToSingle(_targetRectangle.Left);
            float rowTop = Convert.ToSingle(_targetRectangle.Top);
            // Two equal rows; a height of 40 gives 20 pixels each.
            float rowHeight = Convert.ToSingle(_targetRectangle.Height) / 2f;
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("WEIMAISHOUSHUItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, new PointF(left, rowTop + (rowHeight - sizeF.Height) / 2f));
            // "{0:0}" drops the decimals with rounding, so 1234.6 is shown as "1235". The x offset
            // is derived from the label width, as in the count rows.
            graphics.DrawString(string.Format("{0:0}", this.tolBuyAmount), this.boldNumberFont, this.solidBrush8, new PointF(left + Convert.ToSingle((float)_targetRectangle.Width - sizeF.Width), rowTop + (rowHeight - sizeF.Height) / 2f));
            rowTop = rowTop + rowHeight;
            item = AddIns_Global_View.tradeBizUnity.getQuoteInfoName("WEIMAISHOUSHUMItemNameInfo");
            sizeF = graphics.MeasureString(item, this.contentFont);
            graphics.DrawString(item, this.contentFont, this.solidBrush2, new PointF(left, rowTop + (rowHeight - sizeF.Height) / 2f));
            // The sell total sits in the second row, coloured with the "below" brush used
            // elsewhere for falling values.
            graphics.DrawString(string.Format("{0:0}", this.tolSellAmount), this.boldNumberFont, this.solidBrush9, new PointF(left + Convert.ToSingle((float)_targetRectangle.Width - sizeF.Width), rowTop + (rowHeight - sizeF.Height) / 2f));
            rowTop = rowTop + rowHeight;
        }
    }
}
