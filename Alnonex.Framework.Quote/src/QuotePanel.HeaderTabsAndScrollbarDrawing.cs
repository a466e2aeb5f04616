/*
 * Paints three parts of the quote panel: the column header row, the strip of market code-type
 * tabs, and the vertical scrollbar at the right edge. Each method draws on the Graphics it is
 * given and places its shapes from WorkSpaceRectangle plus fixed pixel offsets. The header and tab
 * painters also record what they drew: column positions through initColumnDic, tab and drop-down
 * rectangles in dictionaries and lists, and arrow rectangles on AddIns_Global_View.tradeBizUnity,
 * so that other code can look them up later. The tab painter reads scroll state from
 * AddIns_Global_View.GlobalData and writes a clamped scroll offset and the tab capacity back
 * there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Alnonex.Framework.Quote.Properties;

namespace Alnonex.Framework.Quote
{
    /// <summary>
    /// 视图类，集成界面设计，事件处理和数据绑定等
    /// </summary>
    public partial class QuotePanel : ContainerControl
    {
        #region 列头
        /// <summary>
        /// Draws the fixed columns 0..lastFixedVisibleColumnIndex first, then the horizontally
        /// scrolled columns firstMovedColumnIndex..lastMovedColumnIndex. Every header caption sits
        /// at y = WorkSpaceRectangle.Top + 3 + 7, and each drawn column is passed to initColumnDic.
        /// </summary>
        private void DrawColumnHeader(Graphics graphics)
        {
            // Reused for every column; it holds the measured caption size of the column being
            // drawn.
            SizeF labelSizeRight = new SizeF();
            //表头的y坐标
            int headerHight = WorkSpaceRectangle.Top + 3;
            // Stays 0, so it adds no vertical offset to any caption.
            int cY = 0;


            //若不存在任何列定义，则不绘制
            if (columnCollection.Count == 0)
                return;
            //循环绘制每一个固定栏位，并记录，以便于进行横向移动处理。



            for (int iFixed = 0; iFixed <= lastFixedVisibleColumnIndex; iFixed++)
            {
                // Fixed columns are matched against localized names from getQuoteName to pick a
                // layout for each caption.
                ChartElement.Column column = columnCollection[iFixed];

                // This caption is right-aligned with a 20 px inset: x = StartX - 20 + (ColumnWidth
                // - textWidth). For example, StartX 0, width 60 and text width 24 give x = 16.
                if (AddIns_Global_View.tradeBizUnity.getQuoteName("XUHAOItemName") == column.HeaderName)
                {
                    labelSizeRight = graphics.MeasureString(column.HeaderName, contentFont);
                    graphics.DrawString(column.HeaderName, contentFont, fontBrush, new PointF((Convert.ToInt32(column.StartX - 20) + Convert.ToSingle(column.ColumnWidth - labelSizeRight.Width)), cY + headerHight + 7));
                }
                else
                {

                    labelSizeRight = graphics.MeasureString(column.HeaderName, contentFont);

                    // A selected column shows its caption followed by a sort arrow. The arrow is
                    // two thirds of SpaceSize and starts right after the text. DrawArrow gets
                    // false when IsIncreased is set and true otherwise.
                    if (column.IsSelected)
                    {
                        if (AddIns_Global_View.tradeBizUnity.getQuoteName("MINGCHENGItemName") == column.HeaderName)
                        {
                            // Names shorter than 3 characters centre the caption plus one
                            // SpaceSize width of arrow room. Longer names start half a SpaceSize
                            // width to the right of StartX.
                            if (column.HeaderName.Length < 3)
                            {
                                SizeF UP_Triangle_Size = new SizeF(labelSizeRight.Width + SpaceSize.Width, labelSizeRight.Height);
                                graphics.DrawString(column.HeaderName, contentFont, fontBrush, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle((column.ColumnWidth - UP_Triangle_Size.Width)) / 2, cY + headerHight + 7));
                                if (column.IsIncreased)
                                    DrawArrow(graphics, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle((column.ColumnWidth - UP_Triangle_Size.Width)) / 2 + labelSizeRight.Width, cY + headerHight + 7), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), false);

                                else
                                    DrawArrow(graphics, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle((column.ColumnWidth - UP_Triangle_Size.Width)) / 2 + labelSizeRight.Width, cY + headerHight + 7), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), true);
                            }
                            else
                            {
                                SizeF Down_Triangle_Size = new SizeF(SpaceSize.Width, labelSizeRight.Height);
                                graphics.DrawString(column.HeaderName, contentFont, fontBrush, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle(Down_Triangle_Size.Width) / 2, cY + headerHight + 7));
                                if (column.IsIncreased)
                                    DrawArrow(graphics, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle(Down_Triangle_Size.Width) / 2 + labelSizeRight.Width, cY + headerHight + 7), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), false);
                                else
                                    DrawArrow(graphics, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle(Down_Triangle_Size.Width) / 2 + labelSizeRight.Width, cY + headerHight + 7), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), true);
                            }
                        }
                        else
                        {
                            // Centres the caption and arrow as one group. For example, width 80,
                            // text width 30 and SpaceSize width 12 give a group of 42, so the text
                            // starts at StartX + 19 and the arrow at StartX + 49.
                            SizeF Replace_Space_Size = new SizeF(labelSizeRight.Width + SpaceSize.Width, labelSizeRight.Height);
                            graphics.DrawString(column.HeaderName, contentFont, fontBrush, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle((column.ColumnWidth - Replace_Space_Size.Width)) / 2, cY + headerHight + 7));
                            if (column.IsIncreased)
                                DrawArrow(graphics, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle((column.ColumnWidth - Replace_Space_Size.Width)) / 2 + labelSizeRight.Width, cY + headerHight + 7), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), false);

                            else
                                DrawArrow(graphics, new PointF(Convert.ToInt32(column.StartX) + Convert.ToSingle((column.ColumnWidth - Replace_Space_Size.Width)) / 2 + labelSizeRight.Width, cY + headerHight + 7), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), true);
                        }
                    }
                    else
                    {
                        // Unselected fixed columns use solidBrush4 rather than fontBrush and draw
                        // no arrow.
                        if (AddIns_Global_View.tradeBizUnity.getQuoteName("DAIMAItemName") == column.HeaderName)
                        {
                            graphics.DrawString(column.HeaderName, contentFont, solidBrush4, new PointF((Convert.ToInt32(column.StartX - 20) + Convert.ToSingle((column.ColumnWidth - labelSizeRight.Width))), cY + headerHight + 7));
                        }
                        else if (AddIns_Global_View.tradeBizUnity.getQuoteName("MINGCHENGItemName") == column.HeaderName)
                        {
                            if (column.HeaderName.Length < 3)
                            {
                                // Short names are centred after the same 20 px left shift. Longer
                                // names start exactly at StartX.
                                graphics.DrawString(column.HeaderName, contentFont, solidBrush4, new PointF((Convert.ToInt32(column.StartX - 20) + Convert.ToSingle((column.ColumnWidth - labelSizeRight.Width)) / 2), cY + headerHight + 7));
                            }
                            else
                            {
                                graphics.DrawString(column.HeaderName, contentFont, solidBrush4, new PointF(Convert.ToInt32(column.StartX), cY + headerHight + 7));
                            }
                        }
                        else
                        {
                            graphics.DrawString(column.HeaderName, contentFont, solidBrush4, new PointF((Convert.ToInt32(column.StartX - 20) + Convert.ToSingle((column.ColumnWidth - labelSizeRight.Width))), cY + headerHight + 7));
                        }
                    }
                }

                // Records this fixed column's start, width and name for the current paint.
                initColumnDic(column.StartX, column.ColumnWidth, column.HeaderName);
            }


            // The left-scroll image is drawn at a fixed point (250, 2) only while some columns
            // have been scrolled past.
            if (rightMoveCount > 0)//当是否右移超过0的时候会出现向左的箭头图片
            {
                graphics.DrawImage(Alnonex.Framework.Quote.Properties.Resources.zuo1, new Point(250, 2));
            }
            // Clamps a negative start index to 0 so the loop below never indexes before the first
            // column.
            if (firstMovedColumnIndex < 0)
            {
                firstMovedColumnIndex = 0;
            }
            for (int i = firstMovedColumnIndex; i <= lastMovedColumnIndex; i++)
            {
                // Ends the loop when the collection has no more entries than
                // firstMovedColumnIndex.
                if (!(columnCollection.Count > firstMovedColumnIndex))
                {
                    break;
                }



                ChartElement.Column column1 = columnCollection[i];
                labelSizeRight = graphics.MeasureString(columnCollection[i].HeaderName, contentFont);

                if (columnCollection[i].IsSelected)
                {
                    // For selected scrolled columns, short names centre the text together with the
                    // arrow room. Longer names put the group against the right edge, at x = StartX
                    // + ColumnWidth - textWidth - SpaceSize.Width. The arrow then starts one
                    // SpaceSize width before the right edge and, at two thirds of that width, fits
                    // inside the column.
                    if (columnCollection[i].HeaderName.Length < 3)
                    {
                        SizeF UP_Triangle_Size = new SizeF(labelSizeRight.Width + SpaceSize.Width, labelSizeRight.Height);
                        graphics.DrawString(columnCollection[i].HeaderName, contentFont, fontBrush, new PointF(Convert.ToInt32(column1.StartX) + Convert.ToSingle((columnCollection[i].ColumnWidth - UP_Triangle_Size.Width)) / 2, cY + headerHight + 7));
                        if (columnCollection[i].IsIncreased)
                            DrawArrow(graphics, new PointF(Convert.ToInt32(column1.StartX) + Convert.ToSingle((columnCollection[i].ColumnWidth - UP_Triangle_Size.Width)) / 2 + labelSizeRight.Width, cY + headerHight + 7), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), false);
                        else
                            DrawArrow(graphics, new PointF(Convert.ToInt32(column1.StartX) + Convert.ToSingle((columnCollection[i].ColumnWidth - UP_Triangle_Size.Width)) / 2 + labelSizeRight.Width, cY + headerHight + 7), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), true);
                    }
                    else
                    {
                        SizeF UP_Triangle_Size = new SizeF(labelSizeRight.Width + SpaceSize.Width, labelSizeRight.Height);
                        graphics.DrawString(columnCollection[i].HeaderName, contentFont, fontBrush, new PointF(Convert.ToInt32(column1.StartX) + Convert.ToSingle((columnCollection[i].ColumnWidth - UP_Triangle_Size.Width)), cY + headerHight + 7));
                        if (columnCollection[i].IsIncreased)
                            DrawArrow(graphics, new PointF(Convert.ToInt32(column1.StartX) + Convert.ToSingle((columnCollection[i].ColumnWidth - UP_Triangle_Size.Width)) + labelSizeRight.Width, cY + headerHight + 7), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), false);
                        else
                            DrawArrow(graphics, new PointF(Convert.ToInt32(column1.StartX) + Convert.ToSingle((columnCollection[i].ColumnWidth - UP_Triangle_Size.Width)) + labelSizeRight.Width, cY + headerHight + 7), new SizeF(SpaceSize.Width / 1.5f, SpaceSize.Height / 1.5f), true);
                    }

                }
                else
                {//当该列没被选中的时候
                    // Unselected scrolled columns use fontBrush. Names shorter than 3 characters
                    // are centred, and longer names end flush with the column's right edge.
                    if (columnCollection[i].HeaderName.Length < 3)
                    {
                        graphics.DrawString(columnCollection[i].HeaderName, contentFont, fontBrush, new PointF(Convert.ToInt32(column1.StartX) + Convert.ToSingle((columnCollection[i].ColumnWidth - labelSizeRight.Width)) / 2, cY + headerHight + 7));
                    }
                    else
                    {
                        graphics.DrawString(columnCollection[i].HeaderName, contentFont, fontBrush, new PointF(Convert.ToInt32(column1.StartX) + Convert.ToSingle((columnCollection[i].ColumnWidth - labelSizeRight.Width)), cY + headerHight + 7));
                    }
                }
                // These fields are overwritten on every pass, so after the loop they hold the
                // values of the last scrolled column drawn. If no scrolled column is drawn they
                // keep their earlier values.
                workSpaceWidth = WorkSpaceRectangle.Width;
                colunmNameHight = labelSizeRight.Height;
                colunmNameWidth = column1.ColumnWidth;
                // Records this scrolled column's start, width and name for the current paint.
                initColumnDic(column1.StartX, column1.ColumnWidth, column1.HeaderName);

            }

            // The right-scroll image is drawn on every paint, at x = WorkSpaceRectangle.Width and
            // y = 2.
            graphics.DrawImage(Alnonex.Framework.Quote.Properties.Resources.you1, new Point(WorkSpaceRectangle.Width, 2));

        }
        #endregion

        #region 市场代码
        /// <summary>
        /// 绘制行情选项卡
        /// </summary>
        /// <param name="graphics">当前的Graphics对象</param>
        private void DrawAllTabs(Graphics graphics)
        {
            // Without session info nothing is drawn, and the lists and dictionaries from the
            // previous paint are left as they were.
            if (AddIns_Global_View.GlobalData.GetSessioninfo() == null)
            {
                return;
            }

            int lableTabH = Convert.ToInt32(WorkSpaceRectangle.Height + 10);
            int upper_linHS = Convert.ToInt32(WorkSpaceRectangle.Height + 5);

            // Horizontal step between tabs. Each tab's outer outline is 104 px wide, so
            // neighbouring outlines overlap by 6 px.
            int lableTabS = 98; //每页签占据横坐标长度
            int heightYSS = Convert.ToInt32(WorkSpaceRectangle.Height);  //市场代码的类型所在的纵坐标

            // Publishes the tab step and the strip's y position to fields outside this method.
            allLineS = lableTabS;
            heightYS = heightYSS;

            int labelHight = LongSizeOut.Height; //页签的高度

            GraphicsPath pathBack = new GraphicsPath();
            GraphicsPath pathFront = new GraphicsPath();

            List<Rectangle> lbsLayoutList = new List<Rectangle>();
            List<Rectangle> lbsBlockLayoutList = new List<Rectangle>();

            Rectangle lbsLayout;


            //可以绘制的代码类型的数量
            int drawNum = Convert.ToInt32((WorkSpaceRectangle.Width - 50) / lableTabS);

            AddIns_Global_View.GlobalData.CanDrawCount = drawNum;

            int v = 0;
            int q = 0;

            // These collections are rebuilt on every paint, so they describe only the tabs drawn
            // this time.
            if (AddIns_Global_View.GlobalData.codeTypenowList.Count > 0)
                AddIns_Global_View.GlobalData.codeTypenowList.Clear();

            if (blockRectangleDic.Count > 0)
                blockRectangleDic.Clear();

            if (blockCodeRectangleDic.Count > 0)
                blockCodeRectangleDic.Clear();


            List<string> clipCodeTypes = new List<string>();
            string indexCodetype = "";

            // Keeps every key that does not contain "INDEX". An INDEX key that contains a
            // non-empty marketIndexType is set aside; if several match, the last one seen wins.
            // All other INDEX keys are kept.
            foreach (string key in AddIns_Global_View.GlobalData.codeTypeCNameList.Keys)
            {
                if (!key.Contains("INDEX"))
                {
                    clipCodeTypes.Add(key);
                }
                else
                {
                    if (AddIns_Global_View.GlobalData.marketIndexType != "" && key.Contains(AddIns_Global_View.GlobalData.marketIndexType))
                    {
                        indexCodetype = key;
                    }
                    else
                    {
                        clipCodeTypes.Add(key);
                    }
                }
            }

            // Sorts with the default string comparer. The set-aside index key is then inserted
            // just before the last entry, so [A, B, C] becomes [A, B, IDX, C]. If no other key
            // exists, the index key is not shown at all.
            clipCodeTypes.Sort();
            if (indexCodetype != "" && indexCodetype.Contains("INDEX"))
            {
                if (clipCodeTypes.Count > 0)
                {
                    clipCodeTypes.Insert(clipCodeTypes.Count - 1, indexCodetype);
                }
            }


            // Draws the strip's black border, then fills it 1 px inside with the inactive tab
            // colour.
            graphics.DrawRectangle
                (menuBorderPenBlack,
                new Rectangle(new Point(WorkSpaceRectangle.Left, heightYSS + 1),
                    new Size(WorkSpaceRectangle.Width + 18, Convert.ToInt32(StockMenuHeight))));
            graphics.FillRectangle(solidBrush5,
                new Rectangle(new Point(WorkSpaceRectangle.Left + 1, heightYSS + 2),
                    new Size(WorkSpaceRectangle.Width + 18, Convert.ToInt32(StockMenuHeight - 2))));

            int codeXInt = WorkSpaceRectangle.Left;
            int nameListCount = clipCodeTypes.Count;

            List<int> clipedPointList = new List<int>();

            // When there are more types than fit, an 18 px left arrow is drawn and its rectangle
            // stored, and the tabs start 18 px further right.
            if (clipCodeTypes.Count > drawNum)
            {
                AddIns_Global_View.tradeBizUnity.leftCodeTypeRec =
                    new Rectangle(codeXInt, heightYSS + 3, 18, LongSize.Height - 5);

                graphics.DrawImage(Alnonex.Framework.Quote.Properties.Resources.jiant_z,
                    AddIns_Global_View.tradeBizUnity.leftCodeTypeRec);
                codeXInt += 18;

                nameListCount = drawNum;

                // The visible window always keeps the first and the last type, plus drawNum - 2
                // middle entries that slide with codeTypeRightCount.
                clipedPointList.Add(0);

                // With 10 types and drawNum 5: an offset of 2 selects indices [0, 3, 4, 5, 9]. An
                // offset of 7 runs past the end, so it selects [0, 6, 7, 8, 9] and stores the
                // offset clamped to 10 - 5 = 5.
                if ((AddIns_Global_View.GlobalData.codeTypeRightCount + drawNum) > (clipCodeTypes.Count))
                {
                    int bb = clipCodeTypes.Count - drawNum + 1;

                    for (; bb < clipCodeTypes.Count - 1; bb++)
                    {
                        clipedPointList.Add(bb);
                    }

                    AddIns_Global_View.GlobalData.codeTypeRightCount = clipCodeTypes.Count - drawNum;
                }
                else
                {
                    for (int bb = 1; bb < drawNum - 1; bb++)
                    {
                        clipedPointList.Add(AddIns_Global_View.GlobalData.codeTypeRightCount + bb);
                    }
                }

                clipedPointList.Add(clipCodeTypes.Count - 1);
            }
            else
            {
                // When everything fits, every sorted type is shown in order.
                for (int bb = 0; bb < clipCodeTypes.Count; bb++)
                {
                    clipedPointList.Add(bb);
                }
            }

            for (int i = 0; i < clipedPointList.Count; i++)
            {
                string key = clipCodeTypes[clipedPointList[i]];

                // Returns early once more than drawNum entries have been processed, which skips
                // the right arrow and the rectangle hand-off below.
                if (q > drawNum) return;
                string stockRowRange = AddIns_Global_View.GlobalData.getStockIndexCount(key);
                // Takes the text after the last dot of the key.
                string codeType = key.Substring(key.LastIndexOf(".") + 1);

                // A tab is drawn only if the type has a stock row range other than "none", or if
                // it is MarketType + ".ZX". Skipped keys do not advance v, so they leave no gap.
                if (!stockRowRange.Equals("none") || key.Equals(AddIns_Global_View.GlobalData.MarketType + ".ZX"))
                {
                    lbsLayout =
                        new Rectangle(new Point(codeXInt + v + 3, heightYSS + 3), LongSize);
                    SolidBrush backBrush;
                    string typeCName;
                    // The current code type gets the GlobalData background colour with light grey
                    // text (222). The other tabs keep the strip fill with darker grey text (153).
                    if (key.Equals(AddIns_Global_View.tradeBizUnity.nowCodeType))
                    {

                        SolidBrush wanToBack = new SolidBrush(AddIns_Global_View.GlobalData.backColor);
                        backBrush = new SolidBrush(System.Drawing.Color.FromArgb(222, 222, 222));
                        graphics.FillRectangle(wanToBack, lbsLayout);
                        wanToBack.Dispose();
                    }
                    else
                    {
                        backBrush = new SolidBrush(System.Drawing.Color.FromArgb(153, 153, 153));

                        graphics.FillRectangle(solidBrush5, lbsLayout);

                    }

                    // A white outline 102 x 22 and a black outline 104 x 23, each offset 1 px
                    // further out, frame the tab.
                    graphics.DrawRectangle(menuBorderPenWhite,
                       new Rectangle(new Point(codeXInt + v + 2, heightYSS + 2),
                           new Size(102, 22)));
                    graphics.DrawRectangle(menuBorderPenBlack, new Rectangle
                       (new Point(codeXInt + v + 1, heightYSS + 1), new Size(104, 23)));


                    // Keys missing from the name table fall back to a fixed caption.
                    typeCName = "";
                    if (!AddIns_Global_View.GlobalData.codeTypeCNameList.ContainsKey(key))
                    {
                        typeCName = "浙江板块";
                    }
                    else
                    {
                        typeCName = AddIns_Global_View.GlobalData.codeTypeCNameList[key];
                    }
                    // Two-character names start 7 px further right (32 instead of 25) so they look
                    // centred in the tab.
                    if (AddIns_Global_View.GlobalData.codeTypeCNameList[key].Length == 2)
                        graphics.DrawString(typeCName, labelFont, backBrush, new PointF(codeXInt + 32 + v, heightYSS + 7));
                    else
                        graphics.DrawString(typeCName, labelFont, backBrush, new PointF(codeXInt + 25 + v, heightYSS + 7));

                    // Keys that contain blockCodeType and "yes" get a drop-down image in the tab's
                    // right 18 px. blockRectangleDic maps the image rectangle to the key, and
                    // blockCodeRectangleDic maps the tab rectangle to the image rectangle. Because
                    // v grows for every drawn tab, these rectangles are distinct within one paint,
                    // which Dictionary.Add requires.
                    if (key.Contains(AddIns_Global_View.GlobalData.blockCodeType) && key.Contains("yes"))
                    {
                        Rectangle block_code_rec =
                            new Rectangle(lbsLayout.Location.X + lbsLayout.Size.Width - 18, lbsLayout.Location.Y,
                                18, lbsLayout.Height - 5);
                        graphics.DrawImage(Alnonex.Framework.Quote.Properties.Resources.jiant, block_code_rec);
                        AddIns_Global_View.GlobalData.codeTypeCNameCount++;
                        lbsBlockLayoutList.Add(block_code_rec);
                        blockRectangleDic.Add(block_code_rec, key);
                        blockCodeRectangleDic.Add(lbsLayout, block_code_rec);
                    }

                    // The text brush is created per tab, so it is disposed at the end of each
                    // pass.
                    backBrush.Dispose();

                    v += lableTabS;
                    lbsLayoutList.Add(lbsLayout);

                    // Records the keys actually drawn, in on-screen order.
                    AddIns_Global_View.GlobalData.codeTypenowList.Add(key);

                }

                q++;
            }

            // The right arrow sits 8 px after the last drawn tab, and its rectangle is stored next
            // to the left one.
            if (clipCodeTypes.Count > drawNum)
            {
                AddIns_Global_View.tradeBizUnity.rightCodeTypeRec =
                    new Rectangle(codeXInt + v + 8, heightYSS + 3, 18, LongSize.Height - 5);
                graphics.DrawImage(Alnonex.Framework.Quote.Properties.Resources.jiant_y, AddIns_Global_View.tradeBizUnity.rightCodeTypeRec);
            }

            // The left edge of the workspace plus the total width of the drawn tabs.
            int lastTabSS = WorkSpaceRectangle.Left + v;
            lastTabS = lastTabSS;

            // Hands the drawn tab rectangles, and separately the drop-down rectangles, to
            // codeTypeRec and codeTypeRecBock.
            if (lbsLayoutList != null && lbsLayoutList.Count > 0)
                codeTypeRec(lbsLayoutList);

            if (lbsBlockLayoutList != null && lbsBlockLayoutList.Count > 0)
            {
                codeTypeRecBock(lbsBlockLayoutList);


            }


        }
        #endregion

        #region 绘制纵向滚动条
        /// <summary>
        /// 绘制纵向滚动条,这个时候上上下的小箭头都画出来了！
        /// 
        /// </summary>                          
        /// <param name="graphics">当前Graphics对象</param>
        private void DrawVerScrollbar(Graphics graphics)
        {


            // The scrollbar track starts 26 px below the top of the workspace at its right edge.
            // It is 18 px wide and Height - 26 tall.
            int rY = Convert.ToInt32(WorkSpaceRectangle.Top + 26);
            int rX = WorkSpaceRectangle.Right;
            int rXHeight = WorkSpaceRectangle.Height;
            GraphicsPath path = new GraphicsPath();

            graphics.DrawRectangle(menuBorderPenWhite
                         , new Rectangle(new Point(rX, rY), new Size(18, Convert.ToInt32(WorkSpaceRectangle.Height - 26))));

            // Fills the track 1 px inside its border, which leaves a 16 px wide interior.
            graphics.FillRectangle(solidBrush6, new Rectangle(new Point(rX + 1, rY + 1), new Size(16, Convert.ToInt32(WorkSpaceRectangle.Height - 26) - 2)));


            // The up button uses VUpLittleRectangle with a 13 x 13 fill. Its triangle has its apex
            // at (rX + 9, rY + 6) and its base at rY + 11.5 spanning rX + 5..rX + 13, so it points
            // up.
            graphics.DrawRectangle(littleRectPen, VUpLittleRectangle);
            graphics.FillRectangle(littleRectBrush, new Rectangle(new Point(VUpLittleRectangle.Left + 1, VUpLittleRectangle.Top + 1), new Size(13, 13)));
            path.AddLines(new PointF[]{  new PointF(rX + 5, rY + 17 - 5.5F),
                                            new PointF(rX + 9, rY + 6),
                                             new PointF(rX + 13, rY + 17 - 5.5F)});
            graphics.FillPath(littleTriangleBrush, path);
            path = null;

            // The down button mirrors the up button. Its apex is at Height - 5.5 and its base at
            // Height - 12.5, measured from rXHeight rather than from the track's top.
            graphics.DrawRectangle(littleRectPen, VDownLittleRectangle);
            graphics.FillRectangle(littleRectBrush, new Rectangle(new Point(VDownLittleRectangle.Left + 1, VDownLittleRectangle.Top + 1), new Size(13, 13)));
            path = new GraphicsPath();
            path.AddLines(new PointF[]{  new PointF(rX + 5, rXHeight - 18 + 5.5F),
                                            new PointF(rX + 9, rXHeight - 5.5F),
                                             new PointF(rX + 13, rXHeight - 18 + 5.5F)});
            graphics.FillPath(littleTriangleBrush, path);
            path = null;

            // Outlines the thumb rectangle kept in VScorrBarleRectangle.
            graphics.DrawRectangle(littleRectPen, VScorrBarleRectangle);


            int vScroH = rY - 7 + Convert.ToInt32(StockMenuHeight + downMoveCount * (WorkSpaceRectangle.Height - 2f * StockMenuHeight + 2) / allRowCounts) + 1;
            int vScroHH = 12 + Convert.ToInt32((GetLastVisibleRowIndex() - downMoveCount + 1) * (WorkSpaceRectangle.Height - 2f * StockMenuHeight - 2) / allRowCounts - 2);
            LinearGradientBrush gradientBrush = new LinearGradientBrush(new Point(rX + 3, vScroH), new Point(rX + 15, vScroH), Color.FromArgb(112, 112, 112), Color.FromArgb(50, 50, 50));
            // Fills the thumb 13 px wide from one pixel below its top, using the same brush as the
            // arrow buttons.
            graphics.FillRectangle(littleRectBrush, new Rectangle(new Point(rX + 3, VScorrBarleRectangle.Top + 1), new Size(13, VScorrBarleRectangle.Height - 1)));

        }
        #endregion
    }
}
