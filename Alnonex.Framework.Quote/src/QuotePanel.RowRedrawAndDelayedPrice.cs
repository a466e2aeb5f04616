/*
 * Repaints parts of the quote table straight to the screen through off-screen buffers, without
 * waiting for a full paint of the panel. DrawRowClear redraws one whole row. It allocates a buffer
 * over the row's rectangle, clears it and writes the row index into the row's data. It then draws
 * each cell with column-specific alignment, units and up/down coloring, and adds the scrollbar.
 * startOtherTheard waits half a second on a pool thread, then moves back to the UI thread to
 * repaint only the XIANJIA cell of a row, and only if that row has not moved and no sort flag is
 * set. Both methods read the panel's column layout, fonts, brushes and scroll offsets and the
 * GlobalData visibility and resize flags, and they push the buffer to the screen only when the
 * row's stock code is visible and no resize is under way. DrawArrow fills a small up or down arrow
 * outline with the panel's font brush.
 */
namespace Alnonex.Framework.Quote
{
    using AddIns_Global_View;
    using Alnonex.Framework.Quote.ChartElement;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Threading;
    using System.Windows.Forms;

    public partial class QuotePanel : ContainerControl
    {
        /// <summary>
        /// Redraws one row into a buffer sized to stockRow.Location and renders it onto _graphics.
        /// currentRowIndex becomes the text of the XUHAO cell. Any exception is swallowed and the
        /// row then stays as it was on screen, because Render is never reached. Examples are a
        /// value that does not parse where a number is expected, or a missing ZUOSHOU entry.
        /// </summary>
        private void DrawRowClear(Row stockRow, int currentRowIndex, bool isSelectDraw)
        {
            BufferedGraphics bufferedGraphics = null;
            BufferedGraphicsContext context = null;
            try
            {
                context = BufferedGraphicsManager.Current;
                // The buffer covers only the row's rectangle. Anything drawn outside it, such as
                // the selection fill when another row is selected, is clipped when the buffer is
                // rendered.
                bufferedGraphics = context.Allocate(_graphics, stockRow.Location);
                Graphics graphics = bufferedGraphics.Graphics;
                // With this translation every coordinate below is in panel space, so column StartX
                // values and row_top are used as they are, without subtracting the row origin.
                graphics.Transform = new Matrix(1, 0, 0, 1, -stockRow.Location.X, -stockRow.Location.Y); // panel coordinates (Mono's buffer does not translate)
                SizeF textSize = new SizeF();
                // The whole row is first painted with the dark background, so text from earlier
                // values does not show through the new text.
                graphics.Clear(Color.FromArgb(18, 18, 18));
                
                // Fills the selection highlight at the selected row's y: (selectIndex -
                // downMoveCount) times the row height, plus columnHeight. Example: row height 24,
                // selectIndex 7, downMoveCount 3 and columnHeight 30 give y = 126. The fill is
                // visible only when this row's rectangle covers that y.
                graphics.FillRectangle(solidBrushBackColor, new System.Drawing.Rectangle(new System.Drawing.Point(20, Convert.ToInt32(this.SpaceSize.Height * (this.selectIndex - this.downMoveCount) + this.columnHeight)), this.selectSize));
                // Stores the row index in the row's own Contents under the display name of XUHAO,
                // so the loop below draws it and the value stays in the row data afterwards.
                stockRow.Contents[tradeBizUnity.getQuoteName("XUHAOItemName")] = Convert.ToString(currentRowIndex);
                Color color;            
                // Text y for every cell is the row's top plus the padding downYCount. The
                // MINGCHENG cell lifts itself from here by downYNameCount.
                int row_top = stockRow.Location.Top + this.downYCount;
                Dictionary<string, string> dictionary = stockRow.Contents;
                // The keys are copied to a list so the loop can walk them by index. Each key is a
                // display name, not the internal item name.
                List<string> keys = new List<string>(dictionary.Keys);

                for (int i = 0; i < keys.Count; i++)
                {
                    int columnIndexByName = this.GetColumnIndexByName(keys[i]);

                    // Keys with no matching column (-1) and empty values are skipped, so such a
                    // cell keeps the cleared background.
                    if (columnIndexByName == -1 || dictionary[keys[i]] == string.Empty)
                    {
                        continue;
                    }
                    // getQuoteStr maps the display key back to the internal item name that the
                    // cases test. A key that maps to none of the cases draws nothing.
                    switch (tradeBizUnity.getQuoteStr(keys[i]))
                    {
                        case "XUHAOItemName":
                            // The x position is StartX + ColumnWidth minus the width of the key
                            // text measured in contentFont. Unlike the other numeric cells, no
                            // rightToLeft margin is subtracted here.
                            textSize = graphics.MeasureString(keys[i], this.contentFont);
                            graphics.DrawString(Convert.ToString(dictionary[keys[i]]), this.boldNumberFont, this.solidBrush10, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)), Convert.ToSingle(row_top)));
                            break;

                        case "DAIMAItemName":
                            textSize = graphics.MeasureString(dictionary[keys[i]], this.contentFont);
                            // DAIMA is left-aligned, starting stockRightToLeft pixels after the
                            // column's StartX, so the measured size does not affect its placement.
                            graphics.DrawString(dictionary[keys[i]], this.boldNumberFont, this.solidBrush15, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + this.stockRightToLeft), Convert.ToSingle(row_top)));
                            break;

                        case "MINGCHENGItemName":
                            textSize = graphics.MeasureString(dictionary[keys[i]], this.contentFontName);
                            // Left-aligned like DAIMA, but drawn downYNameCount pixels above the
                            // row's text y.
                            graphics.DrawString(dictionary[keys[i]], this.contentFont, this.solidBrush12, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + this.stockRightToLeft), Convert.ToSingle(row_top - this.downYNameCount)));                         
                            break;

                        case "ZONGLIANGItemName":
                            textSize = graphics.MeasureString(dictionary[keys[i]], this.boldNumberFont);
                            // The dash placeholder is drawn as it is, in white. Any other value
                            // must parse as a number, or the exception aborts the whole row.
                            if (dictionary[keys[i]].Equals("—"))                        
                                graphics.DrawString(dictionary[keys[i]], this.boldNumberFont, System.Drawing.Brushes.White, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                            else
                            {
                                string formattedValue;
                                // At or above 10^8 the value is divided by 10^8 and gets "亿"; at
                                // or above 10^4 it is divided by 10^4 and gets "万". The units are
                                // used only when isShowUnit is set. Example: 123456789 becomes
                                // "1.23亿" and 56789 becomes "5.68万". Without units, or below 10^4,
                                // the value is rounded to a whole number by Convert.ToInt64.
                                if (Convert.ToDouble(dictionary[keys[i]]) >= Math.Pow(10.0, 8.0))
                                {
                                    if (tradeSystemPara.isShowUnit)
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 8.0)) + "亿";
                                    }
                                    else
                                    {
                                        formattedValue = Convert.ToString(Convert.ToInt64(Convert.ToDouble(Convert.ToDouble(dictionary[keys[i]]))));
                                    }

                                }
                                else if (Convert.ToDouble(dictionary[keys[i]]) >= Math.Pow(10.0, 4.0))
                                {
                                    if (tradeSystemPara.isShowUnit)
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 4.0)) + "万";
                                    }
                                    else
                                    {
                                        formattedValue = Convert.ToString(Convert.ToInt64(Convert.ToDouble(Convert.ToDouble(dictionary[keys[i]]))));
                                    }
                                }
                                else
                                {
                                    formattedValue = Convert.ToString(Convert.ToInt64(Convert.ToDouble(Convert.ToDouble(dictionary[keys[i]]))));
                                }
                                // Remeasured after formatting, so the right alignment uses the
                                // width of the text actually drawn.
                                textSize = graphics.MeasureString(formattedValue, this.boldNumberFont);
                                graphics.DrawString(formattedValue, this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                            }

                            break;

                        case "NEIPANItemName":
                        case "WAIPANItemName":
                        case "LIUTONGItemName":
                        case "KUCUNLIANGItemName":
                        case "XIANLIANGItemName":
                        case "SHIYINGItemName":
                        case "SHIJINGItemName":
                            {
                                textSize = graphics.MeasureString(dictionary[keys[i]], this.boldNumberFont);
                                if (dictionary[keys[i]].Equals("—"))                         
                                    graphics.DrawString(dictionary[keys[i]], this.boldNumberFont, System.Drawing.Brushes.White, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));  
                                else
                                {
                                    string formattedValue;
                                    // Same thresholds as ZONGLIANG, but the unit is always added,
                                    // whatever isShowUnit says. Example: 20000 becomes "2.00万" and
                                    // 9999 stays "9999".
                                    if (Convert.ToDouble(dictionary[keys[i]]) >= Math.Pow(10.0, 8.0))
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 8.0)) + "亿";
                                    }
                                    else if (Convert.ToDouble(dictionary[keys[i]]) >= Math.Pow(10.0, 4.0))
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 4.0)) + "万";
                                    }
                                    else
                                    {
                                        formattedValue = Convert.ToString(Convert.ToInt64(Convert.ToDouble(Convert.ToDouble(dictionary[keys[i]]))));
                                    }
                                    textSize = graphics.MeasureString(formattedValue, this.boldNumberFont);
                                    graphics.DrawString(formattedValue, this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));                             

                                }
                                break;
                            }

                        case "ZUOSHOUItemName":
                            {
                                textSize = graphics.MeasureString(dictionary[keys[i]], this.boldNumberFont);
                                // ZUOSHOU is drawn uncolored in light grey. Its value is the
                                // reference the XIANJIA through MAIJIAWUM cells below are compared
                                // with.
                                SolidBrush brush = new SolidBrush(Color.FromArgb(222, 222, 222));
                                graphics.DrawString(dictionary[keys[i]], this.boldNumberFont, brush, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                                // A new brush is made for every cell, so it is disposed as soon as
                                // the text is drawn.
                                brush.Dispose();
                                break;
                            }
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
                            {
                                textSize = graphics.MeasureString(dictionary[keys[i]], this.boldNumberFont);
                                if (dictionary[keys[i]].Equals("—"))
                                {
                                    color = Color.FromArgb(222, 222, 222);
                                }
                                else
                                {
                                    // Colored against the same row's ZUOSHOU value: higher is red,
                                    // equal is grey, lower is green, and either value being the
                                    // dash gives grey. Example: ZUOSHOU 10.00 and a value of 10.05
                                    // give red. The ZUOSHOU entry must exist in Contents, or the
                                    // lookup throws and the row is not rendered.
                                    if (!stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")].Equals("—"))
                                    {
                                        if (Convert.ToDouble(dictionary[keys[i]]) > Convert.ToDouble(stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]))
                                        {
                                            color = Color.FromArgb(232, 54, 51);
                                        }
                                        else if (Convert.ToDouble(dictionary[keys[i]]) == Convert.ToDouble(stockRow.Contents[tradeBizUnity.getQuoteName("ZUOSHOUItemName")]))
                                        {
                                            color = Color.FromArgb(222, 222, 222);
                                        }
                                        else
                                        {
                                            color = Color.FromArgb(111, 178, 79);
                                        }
                                    }
                                    else
                                    {
                                        color = Color.FromArgb(222, 222, 222);
                                    }
                                }
                                SolidBrush brush2 = new SolidBrush(color);
                                graphics.DrawString(dictionary[keys[i]], this.boldNumberFont, brush2, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                                brush2.Dispose();
                                break;
                            }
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
                            {
                                // Default grey for this group. The two MAILIANG key sets below
                                // switch to cyan and keep the raw text. ZHENFU and HUANSHOU stay
                                // grey and get a percent sign unless they are the dash.
                                color = Color.FromArgb(192, 192, 192);
                                string text = dictionary[keys[i]];
                                // keys[i] holds display names, so the comparisons go through
                                // getQuoteName instead of testing the internal names the switch
                                // used.
                                if (keys[i] == tradeBizUnity.getQuoteName("MAILIANGItemName") || keys[i] == tradeBizUnity.getQuoteName("MAILIANGYIItemName") || keys[i] == tradeBizUnity.getQuoteName("MAILIANGERItemName") || keys[i] == tradeBizUnity.getQuoteName("MAILIANGSANItemName") || keys[i] == tradeBizUnity.getQuoteName("MAILIANGSIItemName") || keys[i] == tradeBizUnity.getQuoteName("MAILIANGWUItemName"))
                                {
                                    color = Color.FromArgb(2, 226, 244);
                                }
                                else if (keys[i] == tradeBizUnity.getQuoteName("MAILIANGMItemName") || keys[i] == tradeBizUnity.getQuoteName("MAILIANGYIMItemName") || keys[i] == tradeBizUnity.getQuoteName("MAILIANGERMItemName") || keys[i] == tradeBizUnity.getQuoteName("MAILIANGSANMItemName") || keys[i] == tradeBizUnity.getQuoteName("MAILIANGSIMItemName") || keys[i] == tradeBizUnity.getQuoteName("MAILIANGWUMItemName"))
                                {
                                    color = Color.FromArgb(2, 226, 244);
                                }
                                else
                                {
                                    // Only ZHENFU and HUANSHOU reach this branch. The percent sign
                                    // is appended to the text as received; the number itself is
                                    // not reformatted.
                                    if (!text.Equals("—"))
                                    {
                                        text = text + "%";
                                    }                                 
                                }
                                textSize = graphics.MeasureString(text, this.boldNumberFont);
                                SolidBrush brush3 = new SolidBrush(color);
                                graphics.DrawString(text, this.boldNumberFont, brush3, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                                brush3.Dispose();
                                break;
                            }
                        case "LIANGBIItemName":
                            {
                                textSize = graphics.MeasureString(dictionary[keys[i]], this.boldNumberFont);
                                // LIANGBI is drawn as received, in grey, with no unit or sign
                                // coloring.
                                SolidBrush brush4 = new SolidBrush(Color.FromArgb(192, 192, 192));
                                graphics.DrawString(dictionary[keys[i]], this.boldNumberFont, brush4, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                                brush4.Dispose();
                                break;
                            }
                        case "WEIBIItemName":
                        case "ZHANGFUItemName":
                        case "ZHANGDIEItemName":
                        case "WEICHAItemName":
                            {
                                string text = dictionary[keys[i]];
                                // WEIBI and ZHANGFU get a percent sign; ZHANGDIE and WEICHA are
                                // drawn as given.
                                if (keys[i].Equals(tradeBizUnity.getQuoteName("WEIBIItemName")) || keys[i].Equals(tradeBizUnity.getQuoteName("ZHANGFUItemName")))
                                {
                                    text = text + "%";
                                }
                                // For the dash the text is reset to the bare dash, so no percent
                                // sign is shown with it.
                                if (dictionary[keys[i]].Equals("—"))                          
                                {
                                    color = Color.FromArgb(222, 222, 222);
                                    text = dictionary[keys[i]];
                                }
                                else
                                {
                                    // Color follows the sign: positive is red, zero is grey,
                                    // negative is green. Example: ZHANGFU "-1.25" parses to -1.25
                                    // and is drawn in green as "-1.25%".
                                    if (Convert.ToDouble(dictionary[keys[i]]) > 0.0)
                                    {
                                        color = Color.FromArgb(232, 54, 51);
                                    }
                                    else if (Convert.ToDouble(dictionary[keys[i]]) == 0.0)
                                    {
                                        color = Color.FromArgb(222, 222, 222);
                                    }
                                    else
                                    {
                                        color = Color.FromArgb(111, 178, 79);
                                    }
                                }
                                textSize = graphics.MeasureString(text, this.boldNumberFont);
                                SolidBrush brush5 = new SolidBrush(color);
                                graphics.DrawString(text, this.boldNumberFont, brush5, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                                brush5.Dispose();
                                break;
                            }
                        case "ZONGEItemName":                      
                            textSize = graphics.MeasureString(dictionary[keys[i]], this.boldNumberFont);

                            if (dictionary[keys[i]].Equals("—"))                          
                                graphics.DrawString(dictionary[keys[i]], this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                            else
                            {
                                // ZONGE thresholds are strict and differ from ZONGLIANG's. Above
                                // 10^11 the value is divided by 10^11, above 10^8 by 10^8, and
                                // above 10^5 by 10^4. Example: 250000 becomes "25.00万", while
                                // 90000 and exactly 100000 fall through to the raw text. With
                                // isShowUnit off, each scaled branch prints the full value with
                                // two decimals instead.
                                if (Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 11.0) > 1.0)
                                {
                                    string formattedValue = "";
                                    if (tradeSystemPara.isShowUnit)
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 11.0)) + "千亿";
                                    }
                                    else
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]));
                                    }
                                    textSize = graphics.MeasureString(formattedValue, this.boldNumberFont);
                                    graphics.DrawString(formattedValue, this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));

                                }
                                else if (Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 8.0) > 1.0)
                                {
                                    string formattedValue = "";
                                    if (tradeSystemPara.isShowUnit)
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 8.0)) + "亿";
                                    }
                                    else
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]));
                                    }
                                    textSize = graphics.MeasureString(formattedValue, this.boldNumberFont);
                                    graphics.DrawString(formattedValue, this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                                }
                                else if (Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 5.0) > 1.0)
                                {
                                    string formattedValue = "";
                                    if (tradeSystemPara.isShowUnit)
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 4.0)) + "万";
                                    }
                                    else
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]));
                                    }
                                    textSize = graphics.MeasureString(formattedValue, this.boldNumberFont);
                                    graphics.DrawString(formattedValue, this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                                }
                                else
                                {                               
                                    // Values at or below 10^5 are drawn as received, right-aligned
                                    // with the width measured before the dash check.
                                    graphics.DrawString(dictionary[keys[i]], this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));

                                }
                            }

                            break;

                        case "SHIZHIItemName":
                        case "ZONGZHIItemName":
                            {
                                textSize = graphics.MeasureString(dictionary[keys[i]], this.boldNumberFont);
                                if (dictionary[keys[i]].Equals("—"))                         
                                    graphics.DrawString(dictionary[keys[i]], this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));                          
                                else
                                {
                                    string formattedValue;
                                    // SHIZHI and ZONGZHI use the ZONGE thresholds, but they always
                                    // apply the unit and ignore isShowUnit.
                                    if (Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 11.0) > 1.0)
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 11.0)) + "千亿";
                                        textSize = graphics.MeasureString(formattedValue, this.boldNumberFont);
                                        graphics.DrawString(formattedValue, this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                                    }
                                    else if (Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 8.0) > 1.0)
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 8.0)) + "亿";
                                        textSize = graphics.MeasureString(formattedValue, this.boldNumberFont);
                                        graphics.DrawString(formattedValue, this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                                    }
                                    else if (Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 5.0) > 1.0)
                                    {
                                        formattedValue = string.Format("{0:0.00}", Convert.ToDouble(dictionary[keys[i]]) / Math.Pow(10.0, 4.0)) + "万";
                                        textSize = graphics.MeasureString(formattedValue, this.boldNumberFont);
                                        graphics.DrawString(formattedValue, this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));
                                    }
                                    else
                                        graphics.DrawString(dictionary[keys[i]], this.boldNumberFont, this.solidBrush13, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(row_top)));                           

                                }
                                break;
                            }
                    }

                }

                // The scrollbar is drawn into the same buffer, so any part of it inside the row
                // rectangle is painted again over the cleared background.
                this.DrawVerScrollbar(graphics);

                // The buffer is shown only when the row's stock code is in the visible list and no
                // resize is in progress. Otherwise the drawing is discarded and the finally block
                // frees the buffer.
                if (!GlobalData.StockCodeVisibleList.Contains(stockRow.Contents[tradeBizUnity.getQuoteName("DAIMAItemName")]) || GlobalData.isSizeChange)
                {
                    return;
                }
                bufferedGraphics.Render();
            }
            catch (Exception)
            {
                // Any failure while drawing leaves the screen unchanged, because the buffer was
                // never rendered.
                return;
            }
            finally
            {
                // Only the buffer is disposed; the context is the application-wide one from
                // BufferedGraphicsManager.Current.
                if (bufferedGraphics != null)
                {
                    bufferedGraphics.Dispose();
                }
            }
        }

        /// <summary>
        /// Schedules a repaint, half a second later, of the XIANJIA cell in the row holding code,
        /// colored by comparing lastPrice with prePrice. top is the text y used to draw the cell.
        /// currentRowIndexLast must be one more than the index GetRowIndex returns for the row, or
        /// the repaint is skipped.
        /// </summary>
        private void startOtherTheard(string code, string prePrice, string lastPrice, int top, int currentRowIndexLast)
        {
            // The delegates below read these locals when they run later on other threads.
            string codeNow = code;
            string prePriceNow = prePrice;
            string lastPriceNow = lastPrice;
            int topNow = top;
            int currentRowIndexLastNow = currentRowIndexLast;

            // BeginInvoke needs a window handle, so nothing is queued before the handle exists or
            // after the panel is disposed.
            if (this.IsHandleCreated && !this.IsDisposed)
            {

                ThreadPool.QueueUserWorkItem(delegate
                {
                    // The event is never signaled, so WaitOne only blocks this pool thread for 500
                    // ms before the repaint is posted.
                    AutoResetEvent autoEvent = new AutoResetEvent(false);
                    autoEvent.WaitOne(500);
                    // BeginInvoke posts the drawing to the UI thread and returns at once. If the
                    // handle is gone by then it throws InvalidOperationException, which the outer
                    // catch ignores.
                    try
                    {
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                    BufferedGraphics bufferedGraphics = null;
                    BufferedGraphicsContext context = null;
                    try
                    {
                        int rowIndex = GetRowIndex(codeNow);

                        // Skips the repaint if the row has moved since the call. Example: called
                        // with currentRowIndexLast 5, the code must still be at index 4.
                        if (rowIndex != (currentRowIndexLastNow - 1))
                        {
                            return;
                        }

                        // No repaint while GlobalData.isSortFlag is set.
                        if (GlobalData.isSortFlag)
                        {
                            return;
                        }


                        // Only the XIANJIA column is redrawn. If that column is absent the index
                        // is -1, the collection lookup throws, and the catch drops the repaint.
                        int columnIndexByName = this.GetColumnIndexByName(tradeBizUnity.getQuoteName("XIANJIAItemName"));
                        // The cell rectangle starts 10 pixels left of the column's StartX, is 3
                        // pixels narrower than the column and one row tall. Its top is topNow -
                        // downYCount, which is the row's top when topNow was computed like
                        // DrawRowClear's row_top.
                        Rectangle rectangle = new Rectangle(Convert.ToInt32((double)(this.columnCollection[columnIndexByName].StartX - 10.0)), Convert.ToInt32(topNow - this.downYCount), Convert.ToInt32(this.columnCollection[columnIndexByName].ColumnWidth - 3.0), Convert.ToInt32(this.SpaceSize.Height));
                        context = BufferedGraphicsManager.Current;
                        bufferedGraphics = context.Allocate(_graphics, rectangle);
                        Graphics graphics = bufferedGraphics.Graphics;
                        graphics.Transform = new Matrix(1, 0, 0, 1, -rectangle.X, -rectangle.Y); // panel coordinates (Mono's buffer does not translate)
                        graphics.Clear(Color.FromArgb(18, 18, 18));
                        Color color;
                        SizeF textSize = new SizeF();
                        // Same selected-row y as in DrawRowClear. When the cell's top equals it,
                        // the cell is filled with selectColor so the highlight survives the clear.
                        int y = Convert.ToInt32(this.SpaceSize.Height * (this.selectIndex - this.downMoveCount) + this.columnHeight);
                        if (topNow - this.downYCount == y)
                        {
                            graphics.FillRectangle(this.selectColor, rectangle);
                        }
                        textSize = graphics.MeasureString(lastPriceNow, this.boldNumberFont);
                        // Same red, grey and green rule as the XIANJIA cells in DrawRowClear, but
                        // comparing lastPriceNow with prePriceNow; a dash on either side gives
                        // grey.
                        if (lastPriceNow.Equals("—"))                       
                            color = Color.FromArgb(222, 222, 222);                       
                        else
                        {
                            if (!prePriceNow.Equals("—"))
                            {
                                if (Convert.ToDouble(lastPriceNow) > Convert.ToDouble(prePriceNow))
                                {
                                    color = Color.FromArgb(232, 54, 51);
                                }
                                else if (Convert.ToDouble(lastPriceNow) == Convert.ToDouble(prePriceNow))
                                {
                                    color = Color.FromArgb(222, 222, 222);
                                }
                                else
                                {
                                    color = Color.FromArgb(111, 178, 79);
                                }
                            }
                            else
                            {
                                color = Color.FromArgb(222, 222, 222);
                            }
                        }
                        
                        SolidBrush brush3 = new SolidBrush(color);
                        // Drawn at topNow as given, right-aligned with the rightToLeft margin like
                        // the other numeric cells.
                        graphics.DrawString(lastPriceNow, this.boldNumberFont, brush3, new PointF((Convert.ToSingle(this.columnCollection[columnIndexByName].StartX) + Convert.ToSingle(this.columnCollection[columnIndexByName].ColumnWidth - textSize.Width)) - this.rightToLeft, Convert.ToSingle(topNow)));
                        brush3.Dispose();

                        // Same visibility and resize check as DrawRowClear; if it fails, the
                        // finally block discards the buffer unseen.
                        if (!GlobalData.StockCodeVisibleList.Contains(codeNow) || GlobalData.isSizeChange)
                        {
                            return;
                        }
                        bufferedGraphics.Render();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    finally
                    {
                        if (bufferedGraphics != null)
                        {
                            bufferedGraphics.Dispose();
                        }
                    }
                    });
                    }
                    catch (InvalidOperationException)
                    {
                    }
                });


            }
        }

        /// <summary>
        /// Fills an arrow inside the box at startPoint with the given size. The head spans the full
        /// width over half the height, and the shaft is the middle half of the width. Example:
        /// start (0,0), size (8,10) and isUp give the outline (0,5), (4,0), (8,5), (6,5), (6,10),
        /// (2,10), (2,5).
        /// </summary>
        private void DrawArrow(Graphics graphics, PointF startPoint, SizeF size, bool isUp)
        {
            GraphicsPath path = new GraphicsPath();
            if (isUp)
            {
                path.AddLine(new PointF(startPoint.X, startPoint.Y + (size.Height / 2f)), new PointF(startPoint.X + (size.Width / 2f), startPoint.Y));
                path.AddLine(new PointF(startPoint.X + (size.Width / 2f), startPoint.Y), new PointF(startPoint.X + size.Width, startPoint.Y + (size.Height / 2f)));
                path.AddLine(new PointF(startPoint.X + size.Width, startPoint.Y + (size.Height / 2f)), new PointF(startPoint.X + (0.75f * size.Width), startPoint.Y + (size.Height / 2f)));
                path.AddLine(new PointF(startPoint.X + (0.75f * size.Width), startPoint.Y + (size.Height / 2f)), new PointF(startPoint.X + (0.75f * size.Width), startPoint.Y + size.Height));
                path.AddLine(new PointF(startPoint.X + (0.75f * size.Width), startPoint.Y + size.Height), new PointF(startPoint.X + (0.25f * size.Width), startPoint.Y + size.Height));
                path.AddLine(new PointF(startPoint.X + (0.25f * size.Width), startPoint.Y + size.Height), new PointF(startPoint.X + (0.25f * size.Width), startPoint.Y + (size.Height / 2f)));
                path.AddLine(new PointF(startPoint.X + (0.25f * size.Width), startPoint.Y + (size.Height / 2f)), new PointF(startPoint.X, startPoint.Y + (size.Height / 2f)));
            }
            else
            {
                // Down arrow: the shaft fills the upper half and the head narrows to the bottom
                // centre point, at (size.Width/2, size.Height) from startPoint.
                path.AddLine(new PointF(startPoint.X, startPoint.Y + (size.Height / 2f)), new PointF(startPoint.X + (0.25f * size.Width), startPoint.Y + (size.Height / 2f)));
                path.AddLine(new PointF(startPoint.X + (0.25f * size.Width), startPoint.Y + (size.Height / 2f)), new PointF(startPoint.X + (0.25f * size.Width), startPoint.Y));
                path.AddLine(new PointF(startPoint.X + (0.25f * size.Width), startPoint.Y), new PointF(startPoint.X + (0.75f * size.Width), startPoint.Y));
                path.AddLine(new PointF(startPoint.X + (0.75f * size.Width), startPoint.Y), new PointF(startPoint.X + (0.75f * size.Width), startPoint.Y + (size.Height / 2f)));
                path.AddLine(new PointF(startPoint.X + (0.75f * size.Width), startPoint.Y + (size.Height / 2f)), new PointF(startPoint.X + size.Width, startPoint.Y + (size.Height / 2f)));
                path.AddLine(new PointF(startPoint.X + size.Width, startPoint.Y + (size.Height / 2f)), new PointF(startPoint.X + (size.Width / 2f), startPoint.Y + size.Height));
                path.AddLine(new PointF(startPoint.X + (size.Width / 2f), startPoint.Y + size.Height), new PointF(startPoint.X, startPoint.Y + (size.Height / 2f)));
            }
            // Turns on antialiasing for the caller's Graphics; the setting stays in effect after
            // this method returns.
            graphics.SmoothingMode = SmoothingMode.HighQuality;

            // The closed outline is filled, not stroked, with fontBrush.
            graphics.FillPath(this.fontBrush, path);

        }

    }
}
