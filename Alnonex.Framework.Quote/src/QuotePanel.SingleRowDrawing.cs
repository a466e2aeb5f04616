/*
 * Paints one quote row of the panel into an off-screen buffer covering the row's rectangle, then
 * copies it to the panel's `_graphics` surface. DrawRow first rejects rows outside the scrolled
 * window, clears the buffer and draws the selection highlight. It then writes the 1-based row
 * index into the row's contents and walks every content entry, where the field type of each key
 * picks font, brush, alignment, number scaling and colour. The buffer is rendered only when the
 * row's code is in GlobalData.StockCodeVisibleList and no size change is flagged, after which rows
 * given change data are passed to startOtherTheard. Exceptions are logged, and the buffer is
 * disposed in finally on every exit once allocated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Alnonex.Framework.Quote.Properties;
using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 可视化行情面板，所有列和行的绘图在此实现<br/>
    /// </summary>
    public partial class QuotePanel : ContainerControl
    {
        /// <summary>
        /// 绘制行
        /// </summary>
        /// <param name="row"></param>
        private void DrawRow(ChartElement.Row stockRow, int currentRowIndex, ChartElement.Row DrawChangeRows)
        {
            // Declared outside the try so the finally block can dispose the buffer; it stays null
            // if the method returns before allocation.
            BufferedGraphics bufferGraphics = null;
            BufferedGraphicsContext currentContext = null;
            try
            {
                /****绘制数据区，实现行撑大，滑动过程中进行局部刷新 ****/
                if (!(currentRowIndex > downMoveCount && currentRowIndex <= downMoveCount + allowVisibleRowCount + 1))
                {
                    return;
                }
                currentContext = BufferedGraphicsManager.Current;//使用单例获取当前的BufferedGraphicsContext对象
                // The buffer covers only stockRow.Location, so Render later repaints just this
                // row's rectangle and leaves the rest of the panel untouched.
                bufferGraphics = currentContext.Allocate(_graphics, stockRow.Location);//给指定的图形设备和目标绘制表面分配一个BufferedGraphics。
                Graphics gp = bufferGraphics.Graphics;//从当前BufferedGraphics对象得到图形清单。
                // This shifts drawing by minus the row's origin, so the code below can use panel
                // coordinates. Example: with the row at Top 120, text drawn at panel y 125 lands
                // at buffer y 5.
                gp.Transform = new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, -stockRow.Location.X, -stockRow.Location.Y); // panel coordinates (Mono's buffer does not translate)
                // The whole row rectangle is repainted from scratch, so the fill has to wipe the
                // previous frame's text before new values are drawn over it.
                gp.Clear(Color.FromArgb(18, 18, 18));
                // Reused by every case below; each case measures its own text before computing a
                // right-aligned x.
                SizeF measureSize = new SizeF();
                // The selection test and the highlight rectangle are computed while refresh_lock
                // is held.
                lock (refresh_lock)
                {
                    //选中绘制
                    if (currentRowIndex == selectIndex + 1) // Format base on 1
                    {
                        // selectIndex is 0-based, hence the +1 in the test above. The top edge is
                        // SpaceSize.Height * (selectIndex - downMoveCount) + columnHeight,
                        // measured from the panel. Example: Height 24, selectIndex 7,
                        // downMoveCount 5 and columnHeight 30 give y 78, at a fixed x of 20. The
                        // plain background brush is filled first and selectColor is filled over
                        // the same rectangle.
                        gp.FillRectangle(solidBrushBackColor, new Rectangle(new Point(20, Convert.ToInt32(SpaceSize.Height * (selectIndex - downMoveCount) + columnHeight)), selectSize));
                        //绘制鼠标背景
                        gp.FillRectangle(selectColor, new Rectangle(new Point(20, Convert.ToInt32(SpaceSize.Height * (selectIndex - downMoveCount) + columnHeight)), selectSize));
                    }

                }
                // The entry's value is overwritten with the 1-based row index on every draw.
                // getQuoteName turns a field type into the content key, and getQuoteStr in the
                // loop turns a key back into its field type.
                stockRow.Contents[tradeBizUnity.getQuoteName("XUHAOItemName")] = Convert.ToString(currentRowIndex);
                // Text baseline for every cell: the row's top plus downYCount. The change
                // highlight below subtracts downYCount again to get back to the row's top.
                int y = stockRow.Location.Top + downYCount;
                // The loop enumerates a copy of the keys, so the dictionary can be indexed freely
                // while it runs.
                foreach (string key in new List<string>(stockRow.Contents.Keys))
                {
                    KeyValuePair<string, string> kv = new KeyValuePair<string, string>(key, stockRow.Contents[key]);
                    int columnIndex = GetColumnIndexByName(kv.Key);
                    // Entries with no matching column (-1) or an empty value are skipped without
                    // drawing.
                    if (columnIndex == -1 || kv.Value == string.Empty) continue;
                    // The switch dispatches on the field type, not the display key, and types it
                    // does not list draw nothing. Most cases right-align with x = StartX +
                    // (ColumnWidth - textWidth) - rightToLeft. Example: StartX 300, width 80, text
                    // width 50 and rightToLeft 5 give x 325, so the text ends at 375.
                    string fieldType = tradeBizUnity.getQuoteStr(kv.Key);
                    switch (fieldType)
                    {
                        case "XUHAOItemName":
                            // The alignment width here comes from the key text measured in
                            // contentFont, while the drawn text is the row index in
                            // boldNumberFont.
                            measureSize = gp.MeasureString(kv.Key, contentFont);
                            gp.DrawString(Convert.ToString(kv.Value), boldNumberFont, solidBrush10, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)), y));
                            break;
                        case "DAIMAItemName":
                            measureSize = gp.MeasureString(kv.Value, contentFont);
                            // This cell is left-aligned at StartX plus stockRightToLeft, so the
                            // measured width is not used for its position.
                            gp.DrawString(kv.Value, boldNumberFont, solidBrush15, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + stockRightToLeft, y));
                            break;
                        case "MINGCHENGItemName":
                            measureSize = gp.MeasureString(kv.Value, contentFontName);
                            // Drawn in contentFont and raised by downYNameCount from the shared
                            // baseline.
                            gp.DrawString(kv.Value, contentFont, solidBrush12, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + stockRightToLeft, y - downYNameCount));
                            break;
                        case "ZONGLIANGItemName":
                            measureSize = gp.MeasureString(kv.Value, boldNumberFont);
                            if (kv.Value.Equals("—"))
                                gp.DrawString(kv.Value, boldNumberFont, Brushes.White, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            else
                            {
                                string val;
                                // Scaling thresholds are inclusive. With isShowUnit, 123456789
                                // becomes "1.23亿" and 56789 becomes "5.68万". Without it, or below
                                // 10^4, the value is printed as a whole number. Convert.ToInt64
                                // rounds to the nearest even integer on a tie, so 12.5 prints as
                                // 12. Any non-numeric text throws, and the catch then abandons the
                                // whole row before Render.
                                if (Convert.ToDouble(kv.Value) >= Math.Pow(10, 8))
                                {
                                    if (tradeSystemPara.isShowUnit)
                                    {
                                        val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value) / Math.Pow(10, 8)) + "亿";
                                    }
                                    else
                                    {
                                        val = Convert.ToString(Convert.ToInt64(Convert.ToDouble((Convert.ToDouble(kv.Value)))));
                                    }
                                }
                                else if (Convert.ToDouble(kv.Value) >= Math.Pow(10, 4))
                                {
                                    if (tradeSystemPara.isShowUnit)
                                    {
                                        val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value) / Math.Pow(10, 4)) + "万";
                                    }
                                    else
                                    {
                                        val = Convert.ToString(Convert.ToInt64(Convert.ToDouble((Convert.ToDouble(kv.Value)))));
                                    }
                                }
                                else
                                {
                                    val = Convert.ToString(Convert.ToInt64(Convert.ToDouble((Convert.ToDouble(kv.Value)))));
                                }
                                measureSize = gp.MeasureString(val, boldNumberFont);
                                gp.DrawString(val, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            }
                            break;
                        case "NEIPANItemName":
                        case "WAIPANItemName":
                        case "LIUTONGItemName":
                        case "KUCUNLIANGItemName":
                        case "XIANLIANGItemName":
                        case "SHIYINGItemName":
                        case "SHIJINGItemName":
                            measureSize = gp.MeasureString(kv.Value, boldNumberFont);
                            if (kv.Value.Equals("—"))
                                gp.DrawString(kv.Value, boldNumberFont, Brushes.White, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            else
                            {
                                string val;
                                // The same inclusive 10^8 and 10^4 scaling as above, but units are
                                // applied without checking isShowUnit.
                                if (Convert.ToDouble(kv.Value) >= Math.Pow(10, 8))
                                {
                                    val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value) / Math.Pow(10, 8)) + "亿";
                                }
                                else if (Convert.ToDouble(kv.Value) >= Math.Pow(10, 4))
                                {
                                    val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value) / Math.Pow(10, 4)) + "万";
                                }
                                else
                                {
                                    val = Convert.ToString(Convert.ToInt64(Convert.ToDouble((Convert.ToDouble(kv.Value)))));
                                }
                                measureSize = gp.MeasureString(val, boldNumberFont);
                                gp.DrawString(val, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            }
                            break;
                        case "ZUOSHOUItemName":
                            measureSize = gp.MeasureString(kv.Value, boldNumberFont);
                            // A brush is created and disposed for each cell; the fixed (222, 222,
                            // 222) colour is not compared with anything.
                            SolidBrush preCloseBrush = new SolidBrush(Color.FromArgb(222, 222, 222));
                            gp.DrawString(kv.Value, boldNumberFont, preCloseBrush, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            preCloseBrush.Dispose();
                            break;
                        case "XIANJIAItemName":
                            // Change highlight: when DrawChangeRows carries this key, a rectangle
                            // starting 10 px left of StartX, ColumnWidth - 3 wide and
                            // SpaceSize.Height tall is filled from the row's top. It is filled
                            // before the text so the price stays visible on top of it.
                            if (DrawChangeRows != null && DrawChangeRows.Contents.Count > 0)
                            {
                                if (DrawChangeRows.Contents.Keys.Contains(kv.Key))
                                {
                                    gp.FillRectangle(solidBrush16, new Rectangle(Convert.ToInt32(columnCollection[columnIndex].StartX - 10), Convert.ToInt32(y - downYCount), Convert.ToInt32(columnCollection[columnIndex].ColumnWidth - 3), Convert.ToInt32(SpaceSize.Height)));
                                }
                            }
                            measureSize = gp.MeasureString(kv.Value, boldNumberFont);
                            Color colorString;
                            if (kv.Value.Equals("—"))
                            {
                                colorString = Color.FromArgb(222, 222, 222);
                            }
                            else
                            {
                                // The colour compares the value with the same row's ZUOSHOU entry.
                                // Above it uses (232, 54, 51), equal uses (222, 222, 222) and
                                // below uses (111, 178, 79). If that entry is "—" the neutral
                                // colour is kept. Example: 10.50 against 10.20 takes the first
                                // colour.
                                if (!(stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")].Equals("—")))
                                {
                                    if (Convert.ToDouble(kv.Value) > Convert.ToDouble(stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]))
                                    {
                                        colorString = Color.FromArgb(232, 54, 51);
                                    }
                                    else if (Convert.ToDouble(kv.Value) == Convert.ToDouble(stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]))
                                    {
                                        colorString = Color.FromArgb(222, 222, 222);
                                    }
                                    else
                                    {
                                        colorString = Color.FromArgb(111, 178, 79);
                                    }
                                }
                                else
                                {
                                    colorString = Color.FromArgb(222, 222, 222);
                                }
                            }
                            // The brush lives only for this one DrawString and is disposed right
                            // after it.
                            SolidBrush lastPriceBrush = new SolidBrush(colorString);
                            gp.DrawString(kv.Value, boldNumberFont, lastPriceBrush, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            lastPriceBrush.Dispose();
                            break;
                        case "JUNJIAItemName":
                        case "ZHANGTINGItemName":
                        case "DIETINGItemName":
                        case "KAIPANItemName":
                        case "ZUIGAOItemName":
                        case "ZUIDIItemName":
                        case "MAIJIAItemName":
                        case "MAIJIAMItemName":
                        case "MAIJIAYIItemName":
                        case "MAIJIAERItemName":
                        case "MAIJIASANItemName":
                        case "MAIJIASIItemName":
                        case "MAIJIAWUItemName":
                        case "MAIJIAYIMItemName":
                        case "MAIJIAERMItemName":
                        case "MAIJIASANMItemName":
                        case "MAIJIASIMItemName":
                        case "MAIJIAWUMItemName":
                            // Every price-type field in this group is coloured by the same ZUOSHOU
                            // comparison as the case above, but no change highlight is drawn.
                            measureSize = gp.MeasureString(kv.Value, boldNumberFont);
                            if (kv.Value.Equals("—"))
                            {
                                colorString = Color.FromArgb(222, 222, 222);
                            }
                            else
                            {
                                // The reference value is parsed on every comparison; a
                                // non-numeric, non-"—" reference throws and ends the row through
                                // the catch.
                                if (!(stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")].Equals("—")))
                                {
                                    if (Convert.ToDouble(kv.Value) > Convert.ToDouble(stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]))
                                    {
                                        colorString = Color.FromArgb(232, 54, 51);
                                    }
                                    else if (Convert.ToDouble(kv.Value) == Convert.ToDouble(stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]))
                                    {
                                        colorString = Color.FromArgb(222, 222, 222);
                                    }
                                    else
                                    {
                                        colorString = Color.FromArgb(111, 178, 79);
                                    }
                                }
                                else
                                {
                                    colorString = Color.FromArgb(222, 222, 222);
                                }
                            }
                            SolidBrush priceBrush = new SolidBrush(colorString);
                            gp.DrawString(kv.Value, boldNumberFont, priceBrush, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            priceBrush.Dispose();
                            break;
                        case "MAILIANGItemName":
                        case "MAILIANGYIItemName":
                        case "MAILIANGERItemName":
                        case "MAILIANGSANItemName":
                        case "MAILIANGSIItemName":
                        case "MAILIANGWUItemName":
                        case "MAILIANGMItemName":
                        case "MAILIANGYIMItemName":
                        case "MAILIANGERMItemName":
                        case "MAILIANGSANMItemName":
                        case "MAILIANGSIMItemName":
                        case "MAILIANGWUMItemName":
                        case "ZHENFUItemName":
                        case "HUANSHOUItemName":
                            // The default colour applies to the ZHENFU and HUANSHOU types; both
                            // MAILIANG key groups switch to (2, 226, 244) and are drawn without a
                            // suffix.
                            colorString = Color.FromArgb(192, 192, 192);
                            string volumeOrRateText = kv.Value;
                            // These comparisons test the display key against each type's mapped
                            // name, because the switch has already merged all fourteen types into
                            // one case.
                            if (kv.Key == tradeBizUnity.getQuoteName("MAILIANGItemName") || kv.Key == tradeBizUnity.getQuoteName("MAILIANGYIItemName") || kv.Key == tradeBizUnity.getQuoteName("MAILIANGERItemName") || kv.Key == tradeBizUnity.getQuoteName("MAILIANGSANItemName") || kv.Key == tradeBizUnity.getQuoteName("MAILIANGSIItemName") || kv.Key == tradeBizUnity.getQuoteName("MAILIANGWUItemName"))
                            {
                                colorString = Color.FromArgb(2, 226, 244);
                            }
                            else if (kv.Key == tradeBizUnity.getQuoteName("MAILIANGMItemName") || kv.Key == tradeBizUnity.getQuoteName("MAILIANGYIMItemName") || kv.Key == tradeBizUnity.getQuoteName("MAILIANGERMItemName") || kv.Key == tradeBizUnity.getQuoteName("MAILIANGSANMItemName") || kv.Key == tradeBizUnity.getQuoteName("MAILIANGSIMItemName") || kv.Key == tradeBizUnity.getQuoteName("MAILIANGWUMItemName"))
                            {
                                colorString = Color.FromArgb(2, 226, 244);
                            }
                            else
                            {
                                // Only the non-MAILIANG types get a "%" suffix, and a "—"
                                // placeholder stays bare. Example: "3.2" is drawn as "3.2%".
                                if (!volumeOrRateText.Equals("—"))
                                {
                                    volumeOrRateText += "%";
                                }
                            }
                            // The width is measured after the suffix is added, so the percent sign
                            // is included in the right alignment.
                            measureSize = gp.MeasureString(volumeOrRateText, boldNumberFont);
                            SolidBrush volumeOrRateBrush = new SolidBrush(colorString);
                            gp.DrawString(volumeOrRateText, boldNumberFont, volumeOrRateBrush, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            volumeOrRateBrush.Dispose();
                            break;
                        case "LIANGBIItemName":
                            measureSize = gp.MeasureString(kv.Value, boldNumberFont);
                            // Fixed (192, 192, 192) colour with no comparison or scaling; the raw
                            // value is drawn right-aligned.
                            SolidBrush solidBrush20 = new SolidBrush(Color.FromArgb(192, 192, 192));
                            gp.DrawString(kv.Value, boldNumberFont, solidBrush20, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            solidBrush20.Dispose();
                            break;
                        case "WEIBIItemName":
                        case "ZHANGFUItemName":
                        case "ZHANGDIEItemName":
                        case "WEICHAItemName":
                            string val5 = kv.Value;
                            // Only the WEIBI and ZHANGFU types get "%"; the ZHANGDIE and WEICHA
                            // types are drawn bare.
                            if (kv.Key.Equals(tradeBizUnity.getQuoteName("WEIBIItemName")) || kv.Key.Equals(tradeBizUnity.getQuoteName("ZHANGFUItemName")))
                            {
                                val5 += "%";
                            }
                            // A "—" value resets the text to the bare placeholder, undoing any "%"
                            // added above.
                            if (kv.Value.Equals("—"))
                            {
                                colorString = Color.FromArgb(222, 222, 222);
                                val5 = kv.Value;
                            }
                            else
                            {
                                // These fields are coloured by their own sign rather than by a
                                // reference value. Example: "-1.25" under ZHANGFU draws "-1.25%"
                                // in (111, 178, 79), and "0" uses the neutral colour.
                                if (Convert.ToDouble(kv.Value) > 0)
                                {
                                    colorString = Color.FromArgb(232, 54, 51);
                                }
                                else if (Convert.ToDouble(kv.Value) == 0)
                                {
                                    colorString = Color.FromArgb(222, 222, 222);
                                }
                                else
                                {
                                    colorString = Color.FromArgb(111, 178, 79);
                                }
                            }
                            measureSize = gp.MeasureString(val5, boldNumberFont);
                            SolidBrush solidBrush21 = new SolidBrush(colorString);
                            gp.DrawString(val5, boldNumberFont, solidBrush21, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            solidBrush21.Dispose();
                            break;
                        case "ZONGEItemName":
                            measureSize = gp.MeasureString(kv.Value, boldNumberFont);
                            if (kv.Value.Equals("—"))
                                gp.DrawString(kv.Value, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            else
                            {
                                // The thresholds are strict, and the third one tests 10^5 but
                                // divides by 10^4. Example with isShowUnit: 150000 gives "15.00万",
                                // 50000 falls through and is drawn raw, and exactly 10^8 gives
                                // "10000.00万". Without units, the value is printed with two
                                // decimals.
                                if (Convert.ToDouble(kv.Value) / Math.Pow(10, 11) > 1)
                                {
                                    string val = "";
                                    if (tradeSystemPara.isShowUnit)
                                    {
                                        val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value) / Math.Pow(10, 11)) + "千亿";
                                    }
                                    else
                                    {
                                        // Without units, the full amount is printed with two
                                        // decimals and measured again before drawing.
                                        val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value));
                                    }
                                    measureSize = gp.MeasureString(val, boldNumberFont);
                                    gp.DrawString(val, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                                }
                                else if (Convert.ToDouble(kv.Value) / Math.Pow(10, 8) > 1)
                                {
                                    string val = "";
                                    if (tradeSystemPara.isShowUnit)
                                    {
                                        val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value) / Math.Pow(10, 8)) + "亿";
                                    }
                                    else
                                    {
                                        val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value));
                                    }
                                    measureSize = gp.MeasureString(val, boldNumberFont);
                                    gp.DrawString(val, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                                }
                                else if (Convert.ToDouble(kv.Value) / Math.Pow(10, 5) > 1)
                                {
                                    string val = "";
                                    if (tradeSystemPara.isShowUnit)
                                    {
                                        val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value) / Math.Pow(10, 4)) + "万";
                                    }
                                    else
                                    {
                                        val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value));
                                    }
                                    measureSize = gp.MeasureString(val, boldNumberFont);
                                    gp.DrawString(val, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                                }
                                else
                                    gp.DrawString(kv.Value, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            }
                            break;
                        case "SHIZHIItemName":
                        case "ZONGZHIItemName":
                            measureSize = gp.MeasureString(kv.Value, boldNumberFont);
                            if (kv.Value.Equals("—"))
                                gp.DrawString(kv.Value, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            else
                            {
                                // The same strict thresholds as the ZONGE case, with 10^5 tested
                                // and 10^4 divided, but units are always applied regardless of
                                // isShowUnit.
                                if (Convert.ToDouble(kv.Value) / Math.Pow(10, 11) > 1)
                                {
                                    string val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value) / Math.Pow(10, 11)) + "千亿";
                                    measureSize = gp.MeasureString(val, boldNumberFont);
                                    gp.DrawString(val, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                                }
                                else if (Convert.ToDouble(kv.Value) / Math.Pow(10, 8) > 1)
                                {
                                    string val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value) / Math.Pow(10, 8)) + "亿";
                                    measureSize = gp.MeasureString(val, boldNumberFont);
                                    gp.DrawString(val, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                                }
                                else if (Convert.ToDouble(kv.Value) / Math.Pow(10, 5) > 1)
                                {
                                    string val = string.Format("{0:0.00}", Convert.ToDouble(kv.Value) / Math.Pow(10, 4)) + "万";
                                    measureSize = gp.MeasureString(val, boldNumberFont);
                                    gp.DrawString(val, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                                }
                                else
                                    gp.DrawString(kv.Value, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(columnCollection[columnIndex].StartX) + Convert.ToSingle((columnCollection[columnIndex].ColumnWidth - measureSize.Width)) - rightToLeft, y));
                            }
                            break;
                    }
                }
                // The finished buffer is discarded unless the row's code is in
                // GlobalData.StockCodeVisibleList and isSizeChange is false. The return still runs
                // the finally, so the buffer is disposed and the screen keeps its old pixels.
                if (!AddIns_Global_View.GlobalData.StockCodeVisibleList.Contains((stockRow.Contents[tradeBizUnity.getQuoteName("DAIMAItemName")])) || AddIns_Global_View.GlobalData.isSizeChange)
                {
                    return;
                }
                //渲染修改后的缓冲图形
                bufferGraphics.Render();
                // The handoff below only needs DrawChangeRows to be non-null; an empty change row
                // still passes, unlike the highlight test inside the loop.
                if (DrawChangeRows != null)
                {   //股票代码，昨收价，最新价，当前行对应的位置
                    string stockCode = stockRow.MainIndex;
                    string yesClsPx = stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")];
                    string likePx = stockRow.Contents[tradeBizUnity.getQuoteName("XIANJIAItemName")];
                    // The position passed on is the same text baseline the cells used: the row's
                    // top plus downYCount.
                    int TopPosition = stockRow.Location.Top + downYCount;
                    startOtherTheard(stockCode, yesClsPx, likePx, TopPosition, currentRowIndex);
                }
            }
            catch (Exception ex)
            {
                H5sdkLog.h5log.WriteLogFile(ex.ToString());
                return;
            }
            finally
            {
                // Runs on every exit path. The null check covers the early return taken before a
                // buffer was allocated.
                if (bufferGraphics != null)
                {
                    bufferGraphics.Dispose();
                }
            }
        }
    }
}
