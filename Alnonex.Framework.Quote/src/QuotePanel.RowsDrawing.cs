/*
 * Paints the visible rows of a quote table. The parameterless DrawRows takes refresh_lock and
 * allocates an off-screen buffer over the area below the stock menu on _graphics. It then lets
 * DrawRows(Graphics) paint into that buffer and renders the buffer in one step. The painting
 * method walks row indices from firstVisibleRowIndex to GetLastVisibleRowIndex(), fills the
 * selected row's band, and draws each cell whose key maps to a column into that column's slot.
 * tradeBizUnity.getQuoteStr turns each cell key into a fixed identifier, and that identifier
 * decides how the value is formatted, scaled into 万/亿/千亿 units and colored, while each row's y
 * grows by SpaceSize.Height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Alnonex.Framework.Quote.ChartElement;
using AddIns_Global_View;
using System.Timers;
using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Quote
{
    public partial class QuotePanel : ContainerControl
    {
        #region 计算
        /// <summary>
        /// 绘制行
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawRows(Graphics graphics)
        {
            try
            {
                // With no rows nothing is drawn at all, not even the separator below.
                if (rowCollection.Count == 0)
                    return;
                SizeF sizef = new SizeF();
                #region 绘制行分隔线条
                // Horizontal rule 30 pixels below the workspace top, from x = 20 to x =
                // WorkSpaceRectangle.Width. The end x is the width, not Right, so it meets the
                // right edge only when the workspace starts at x = 0.
                graphics.DrawLine(new Pen(Color.FromArgb(46, 46, 46)), new Point(20, WorkSpaceRectangle.Top + 30), new Point(WorkSpaceRectangle.Width, WorkSpaceRectangle.Top + 30));
                #endregion

                // Text y of the first visible row, which is the header height plus the downYCount
                // offset. Each processed row adds SpaceSize.Height, so with columnHeight 30,
                // downYCount 4 and a row height of 24, the rows are drawn at 34, 58 and 82.
                double nextRowY = columnHeight + downYCount;

                //行数据绘制
                int lastIndex = GetLastVisibleRowIndex();


                #region 处理绘制数据

                // Inclusive range, so rows before firstVisibleRowIndex take no space and nextRowY
                // only counts visible rows.
                for (int i = firstVisibleRowIndex; i <= lastIndex; i++)
                {
                    if (i == selectIndex)
                    {
                        // The band is drawn before the row's text so the text paints over it. Its
                        // y is computed apart from nextRowY: with row height 24, columnHeight 30,
                        // selectIndex 7 and downMoveCount 5 it starts at y = 78. Its height is one
                        // pixel less than selectSize.Height, which leaves a gap before the next
                        // row.
                        graphics.FillRectangle(selectColor, new Rectangle(new Point(20, Convert.ToInt32(SpaceSize.Height * (selectIndex - downMoveCount) + columnHeight)), new Size(selectSize.Width, selectSize.Height - 1)));//选中行填充颜色
                        selectIndex = i;
                    }

                    // The 1-based sequence number is written into the row's own Contents on every
                    // paint, under the key that getQuoteName gives for the sequence column, so row
                    // index 0 shows "1". This happens before the cells are enumerated, so the
                    // number is drawn in the same pass.
                    this.rowCollection[i].Contents[tradeBizUnity.getQuoteName("XUHAOItemName")] = Convert.ToString(i + 1);
                    ChartElement.Row item = this.rowCollection[i];
                    // Each pair is one cell, with the key naming its column and the value being
                    // the text to show.
                    foreach (KeyValuePair<string, string> keyValuePair in item.Contents)
                    {
                        int columnIndex = GetColumnIndexByName(keyValuePair.Key);
                        // Cells whose key has no column (index -1) or whose text is empty are not
                        // drawn. The placeholder "—" is not empty, so it reaches the cases below.
                        if (columnIndex == -1 || keyValuePair.Value == string.Empty)
                        {
                            continue;
                        }

                        // Cases match the identifier that getQuoteStr returns for the key, and
                        // keys whose identifier matches no case are skipped. The sequence number
                        // is stored under getQuoteName("XUHAOItemName"), so that key must map back
                        // to "XUHAOItemName" here for the number to appear.
                        switch (tradeBizUnity.getQuoteStr(keyValuePair.Key))
                        {

                            case "XUHAOItemName":
                                // The x comes from the width of the key text in contentFont, not
                                // of the number, and no rightToLeft margin is applied. The number
                                // therefore starts at the same x whatever its digit count.
                                sizef = graphics.MeasureString(keyValuePair.Key, contentFont);
                                graphics.DrawString(keyValuePair.Value, boldNumberFont, solidBrush10, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width), Convert.ToSingle(nextRowY)));
                                break;
                            case "DAIMAItemName":
                                sizef = graphics.MeasureString(keyValuePair.Value, contentFont);
                                // Code text is left-aligned at StartX plus stockRightToLeft, and
                                // the measured size is not used for placement.
                                graphics.DrawString(keyValuePair.Value, boldNumberFont, solidBrush11, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + stockRightToLeft, Convert.ToSingle(nextRowY)));
                                break;
                            case "MINGCHENGItemName":
                                sizef = graphics.MeasureString(keyValuePair.Value, contentFontName);
                                // Name text uses contentFont and is raised by downYNameCount. Its
                                // y goes through Convert.ToInt32, which rounds halves to even, so
                                // 57.5 becomes 58 and 56.5 becomes 56.
                                graphics.DrawString(keyValuePair.Value, contentFont, solidBrush12, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + stockRightToLeft, Convert.ToInt32(nextRowY - downYNameCount)));
                                break;
                            case "ZONGLIANGItemName":
                                sizef = graphics.MeasureString(keyValuePair.Value, boldNumberFont);
                                if (keyValuePair.Value.Equals("—"))
                                    graphics.DrawString(keyValuePair.Value, boldNumberFont, Brushes.White, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                else
                                {
                                    string value;
                                    // With tradeSystemPara.isShowUnit set, values of at least 10^8
                                    // become 亿 and values of at least 10^4 become 万, both with two
                                    // decimals. For example, 123456789 gives "1.23亿" and 56789
                                    // gives "5.68万". With units off, 56789 stays "56789".
                                    if (Convert.ToDouble(keyValuePair.Value) >= Math.Pow(10, 8))
                                    {
                                        if (tradeSystemPara.isShowUnit)
                                        {
                                            value = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 8)) + "亿";
                                        }
                                        else
                                        {
                                            value = Convert.ToString(Convert.ToInt64(Convert.ToDouble(Convert.ToDouble(keyValuePair.Value))));
                                        }
                                    }
                                    else if (Convert.ToDouble(keyValuePair.Value) >= Math.Pow(10, 4))
                                    {
                                        if (tradeSystemPara.isShowUnit)
                                        {
                                            value = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 4)) + "万";
                                        }
                                        else
                                        {
                                            value = Convert.ToString(Convert.ToInt64(Convert.ToDouble(Convert.ToDouble(keyValuePair.Value))));
                                        }
                                    }
                                    else
                                    {
                                        // Values under 10^4 are shown whole, and Convert.ToInt64
                                        // rounds halves to even, so 1234.5 shows "1234" and 1235.5
                                        // shows "1236".
                                        value = Convert.ToString(Convert.ToInt64(Convert.ToDouble(Convert.ToDouble(keyValuePair.Value))));
                                    }
                                    // The formatted string is measured again so its right edge
                                    // lands at StartX + ColumnWidth - rightToLeft. With StartX
                                    // 100, ColumnWidth 80, rightToLeft 5 and text 30 pixels wide,
                                    // it starts at x = 145.
                                    sizef = graphics.MeasureString(value, boldNumberFont);
                                    graphics.DrawString(value, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                }
                                break;
                            case "NEIPANItemName":
                            case "WAIPANItemName":
                            case "LIUTONGItemName":
                            case "KUCUNLIANGItemName":
                            case "XIANLIANGItemName":
                            case "SHIYINGItemName":
                            case "SHIJINGItemName":
                                // These columns use the same 亿/万 thresholds but ignore isShowUnit,
                                // so units are always shown; 25000 gives "2.50万" and 987 gives
                                // "987".
                                sizef = graphics.MeasureString(keyValuePair.Value, boldNumberFont);
                                // Here the placeholder's y is rounded to an int, while the numeric
                                // branch passes it as a float.
                                if (keyValuePair.Value.Equals("—"))
                                    graphics.DrawString(keyValuePair.Value, boldNumberFont, Brushes.White, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToInt32(nextRowY)));
                                else
                                {
                                    string value;
                                    if (Convert.ToDouble(keyValuePair.Value) >= Math.Pow(10, 8))
                                    {
                                        value = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 8)) + "亿";
                                    }
                                    else if (Convert.ToDouble(keyValuePair.Value) >= Math.Pow(10, 4))
                                    {
                                        value = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 4)) + "万";
                                    }
                                    else
                                    {
                                        value = Convert.ToString(Convert.ToInt64(Convert.ToDouble(Convert.ToDouble(keyValuePair.Value))));
                                    }

                                    sizef = graphics.MeasureString(value, boldNumberFont);
                                    graphics.DrawString(value, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                }
                                break;
                            case "ZUOSHOUItemName":
                                // Previous-close column, always drawn light gray. Its text is also
                                // the reference the price columns below compare against.
                                sizef = graphics.MeasureString(keyValuePair.Value, boldNumberFont);
                                var zuoshoubrush = new SolidBrush(Color.FromArgb(222, 222, 222));
                                graphics.DrawString(keyValuePair.Value, boldNumberFont, zuoshoubrush, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                // A brush is created for this one cell and disposed right after
                                // the draw.
                                zuoshoubrush.Dispose();
                                break;
                            case "XIANJIAItemName":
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
                                // Price-like columns take their color from the same row's ZUOSHOU
                                // value: higher is red (232,54,51), equal is light gray and lower
                                // is green (111,178,79). With a close of 10.00, 10.50 is drawn red
                                // and 9.80 green.
                                sizef = graphics.MeasureString(keyValuePair.Value, boldNumberFont);
                                Color BoldColor;
                                if (keyValuePair.Value.Equals("—"))
                                {
                                    // The placeholder is never parsed and is shown in neutral
                                    // gray.
                                    BoldColor = Color.FromArgb(222, 222, 222);
                                }
                                else
                                {
                                    // The row must contain the close column's key, or the indexer
                                    // throws and the catch ends the whole paint. A "—" close
                                    // leaves every price in the row gray.
                                    if (!item.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")].Equals("—"))
                                    {
                                        if (Convert.ToDouble(keyValuePair.Value) > Convert.ToDouble(item.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]))
                                        {
                                            BoldColor = Color.FromArgb(232, 54, 51);
                                        }
                                        else if (Convert.ToDouble(keyValuePair.Value) == Convert.ToDouble(item.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]))
                                        {
                                            BoldColor = Color.FromArgb(222, 222, 222);//字体颜色RGB
                                        }
                                        else
                                        {
                                            BoldColor = Color.FromArgb(111, 178, 79);
                                        }
                                    }
                                    else
                                    {
                                        BoldColor = Color.FromArgb(222, 222, 222);
                                    }
                                }
                                // The color can differ per cell, so a brush is built each time and
                                // disposed after drawing.
                                var brush = new SolidBrush(BoldColor);
                                graphics.DrawString(keyValuePair.Value, boldNumberFont, brush, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                brush.Dispose();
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
                                // Volume and rate columns start in gray (192,192,192). The twelve
                                // MAILIANG keys switch to cyan (2,226,244), and only ZHENFU and
                                // HUANSHOU get a "%" suffix, unless they hold "—".
                                BoldColor = Color.FromArgb(192, 192, 192);
                                var volumeOrRateText = keyValuePair.Value;
                                // The group is chosen by comparing the raw key with getQuoteName
                                // of each identifier, so that mapping must return these keys
                                // exactly. Both MAILIANG groups end up with the same color.
                                if (keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGItemName") || keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGYIItemName") || keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGERItemName") || keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGSANItemName") || keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGSIItemName") || keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGWUItemName"))
                                {
                                    BoldColor = Color.FromArgb(2, 226, 244);
                                }
                                else if (keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGMItemName") || keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGYIMItemName") || keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGERMItemName") || keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGSANMItemName") || keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGSIMItemName") || keyValuePair.Key == tradeBizUnity.getQuoteName("MAILIANGWUMItemName"))
                                {
                                    BoldColor = Color.FromArgb(2, 226, 244);
                                }
                                else
                                {
                                    if (!volumeOrRateText.Equals("—"))
                                    {
                                        volumeOrRateText = volumeOrRateText + "%";
                                    }
                                }
                                // Measured after any suffix is added, so the "%" stays inside the
                                // right margin.
                                sizef = graphics.MeasureString(volumeOrRateText, boldNumberFont);
                                var volumeOrRateBrush = new SolidBrush(BoldColor);
                                graphics.DrawString(volumeOrRateText, boldNumberFont, volumeOrRateBrush, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                volumeOrRateBrush.Dispose();
                                break;
                            case "LIANGBIItemName":
                                sizef = graphics.MeasureString(keyValuePair.Value, boldNumberFont);
                                // Volume-ratio text is drawn as given, in the same gray and with
                                // no suffix or scaling.
                                var liangbiBrush = new SolidBrush(Color.FromArgb(192, 192, 192));
                                graphics.DrawString(keyValuePair.Value, boldNumberFont, liangbiBrush, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                liangbiBrush.Dispose();
                                break;
                            case "WEIBIItemName":
                            case "ZHANGFUItemName":
                            case "ZHANGDIEItemName":
                            case "WEICHAItemName":
                                // Signed values are colored by sign, and WEIBI and ZHANGFU also
                                // get "%". For example, ZHANGFU "-1.25" shows "-1.25%" in green
                                // and "0" shows "0%" in gray.
                                var signedText = keyValuePair.Value;
                                if (keyValuePair.Key.Equals(tradeBizUnity.getQuoteName("WEIBIItemName")) || keyValuePair.Key.Equals(tradeBizUnity.getQuoteName("ZHANGFUItemName")))
                                {
                                    signedText = signedText + "%";
                                }
                                if (keyValuePair.Value.Equals("—"))
                                {
                                    BoldColor = Color.FromArgb(222, 222, 222);
                                    // The placeholder drops the suffix added above, so "—" is
                                    // drawn bare in gray.
                                    signedText = keyValuePair.Value;
                                }
                                else
                                {
                                    if (Convert.ToDouble(keyValuePair.Value) > 0)
                                    {
                                        BoldColor = Color.FromArgb(232, 54, 51);
                                    }
                                    else if (Convert.ToDouble(keyValuePair.Value) == 0)
                                    {
                                        BoldColor = Color.FromArgb(222, 222, 222);
                                    }
                                    else
                                    {
                                        BoldColor = Color.FromArgb(111, 178, 79);
                                    }
                                }
                                sizef = graphics.MeasureString(signedText, boldNumberFont);
                                var signedTextBrush = new SolidBrush(BoldColor);
                                graphics.DrawString(signedText, boldNumberFont, signedTextBrush, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                signedTextBrush.Dispose();
                                break;
                            case "ZONGEItemName":
                                sizef = graphics.MeasureString(keyValuePair.Value, boldNumberFont);
                                if (keyValuePair.Value.Equals("—"))
                                    graphics.DrawString(keyValuePair.Value, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                else
                                {
                                    // Amounts use strict greater-than on the ratio: above 10^11
                                    // gives 千亿 and above 10^8 gives 亿. Exactly 10^8 fails the 亿
                                    // test and falls through to the 万 branch, where it shows
                                    // "10000.00万".
                                    if (Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 11) > 1)
                                    {
                                        string formattedValue = "";
                                        if (tradeSystemPara.isShowUnit)
                                        {
                                            formattedValue = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 11)) + "千亿";
                                        }
                                        else
                                        {
                                            // With units off, the full amount keeps two decimals,
                                            // so 123456789 shows "123456789.00".
                                            formattedValue = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value));
                                        }

                                        sizef = graphics.MeasureString(formattedValue, boldNumberFont);
                                        graphics.DrawString(formattedValue, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                    }
                                    else if (Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 8) > 1)
                                    {
                                        string formattedValue = "";
                                        if (tradeSystemPara.isShowUnit)
                                        {
                                            formattedValue = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 8)) + "亿";
                                        }
                                        else
                                        {
                                            formattedValue = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value));
                                        }
                                        sizef = graphics.MeasureString(formattedValue, boldNumberFont);
                                        graphics.DrawString(formattedValue, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                    }
                                    else if (Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 5) > 1)
                                    {
                                        string formattedValue = "";
                                        if (tradeSystemPara.isShowUnit)
                                        {
                                            // The test is against 10^5 but the division is by
                                            // 10^4, so the 万 form starts above 100000; 150000
                                            // becomes "15.00万". Values of 100000 and below are
                                            // drawn as the raw text, using the width measured at
                                            // the start of this case.
                                            formattedValue = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 4)) + "万";
                                        }
                                        else
                                        {
                                            formattedValue = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value));
                                        }

                                        sizef = graphics.MeasureString(formattedValue, boldNumberFont);
                                        graphics.DrawString(formattedValue, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                    }
                                    else
                                        graphics.DrawString(keyValuePair.Value, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));

                                }
                                break;
                            case "SHIZHIItemName":
                            case "ZONGZHIItemName":
                                sizef = graphics.MeasureString(keyValuePair.Value, boldNumberFont);
                                if (keyValuePair.Value.Equals("—"))
                                    graphics.DrawString(keyValuePair.Value, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                else
                                {
                                    // Same thresholds and fall-through as the amount column, but
                                    // the units are always applied, whatever isShowUnit says.
                                    if (Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 11) > 1)
                                    {
                                        string formattedValue = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 11)) + "千亿";
                                        sizef = graphics.MeasureString(formattedValue, boldNumberFont);
                                        graphics.DrawString(formattedValue, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                    }
                                    else if (Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 8) > 1)
                                    {
                                        string formattedValue = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 8)) + "亿";
                                        sizef = graphics.MeasureString(formattedValue, boldNumberFont);
                                        graphics.DrawString(formattedValue, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                    }
                                    else if (Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 5) > 1)
                                    {
                                        string formattedValue = string.Format("{0:0.00}", Convert.ToDouble(keyValuePair.Value) / Math.Pow(10, 4)) + "万";
                                        sizef = graphics.MeasureString(formattedValue, boldNumberFont);
                                        graphics.DrawString(formattedValue, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                    }
                                    else
                                        graphics.DrawString(keyValuePair.Value, boldNumberFont, solidBrush13, new PointF(Convert.ToSingle(this.columnCollection[columnIndex].StartX) + Convert.ToSingle(this.columnCollection[columnIndex].ColumnWidth - sizef.Width) - rightToLeft, Convert.ToSingle(nextRowY)));
                                }
                                break;
                        }
                    }
                    // Moves to the next row's y even when every cell of this row was skipped,
                    // keeping a fixed pitch.
                    nextRowY += SpaceSize.Height;
                }

                #endregion
            }
            catch (Exception)
            {
            }
        }

        //绘制行
        private void DrawRows()
        {
            // The lock is held for the whole allocate, draw and render sequence, so another caller
            // taking refresh_lock cannot paint over _graphics midway.
            lock (refresh_lock)
            {
                // The target area is the workspace minus a band of StockMenuHeight at the top, so
                // rendering leaves the menu alone. A workspace at y 0 with height 600 and a menu
                // height of 40 gives an area from y 40 that is 560 high.
                var ccccc = new Rectangle(new Point(WorkSpaceRectangle.X, WorkSpaceRectangle.Y + Convert.ToInt32(StockMenuHeight)), new Size(WorkSpaceRectangle.Width, Convert.ToInt32(WorkSpaceRectangle.Height - StockMenuHeight)));
                var currentContext = BufferedGraphicsManager.Current;
                // The buffer keeps the coordinates of _graphics, so DrawRows(Graphics) draws at
                // absolute workspace positions. Anything drawn outside this rectangle never
                // reaches the screen.
                var myBuffer = currentContext.Allocate(_graphics, ccccc);
                Graphics graphics = myBuffer.Graphics;
                DrawRows(graphics);
                // Render copies the whole buffered area to _graphics at once, so cells do not
                // appear one by one. The buffer is disposed because each call allocates a new one.
                myBuffer.Render();
                myBuffer.Dispose();
            }
        }
        #endregion
    }
}
