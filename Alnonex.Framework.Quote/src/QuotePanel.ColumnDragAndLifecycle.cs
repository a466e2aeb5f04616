/*
 * Lets the user drag a column header sideways to reorder the quote columns, and handles the
 * panel's scroll geometry, drawing resources, resizing, keyboard scrolling and teardown. A left
 * press inside the header band stores the screen cursor position. The release then compares how
 * far the cursor moved with half a header width and maps the start and end points to column names
 * through dicColumnInfo. replace rebuilds listColumnName with the dragged column placed after the
 * target. Quote.xml in the working directory is deleted and rewritten from that list, and
 * LoadQuoteData redraws. One window Graphics plus the shared pens and brushes are kept alive
 * across paints and released when the handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor;
using AddIns_Global_View;
using System.Security.Cryptography;
using Alnonex.Framework.Communication;
using System.Xml;

namespace Alnonex.Framework.Quote
{
    /**
     * <summary>行情资讯基本面板</summary>
    */
    public partial class QuotePanel : ContainerControl
    {
        #region"全局变量定义模块"
        public event EventHandler<StockCodeEventArgs> DoubleClickStockEvent;

        public event EventHandler<StockCodeEventArgs> SingleClickStockEvent;

        #region "绘制常量定义模块"

        private Rectangle HThumbRectangle
        {
            get
            {
                if (columnCollection.Count != 0)
                {
                    // The thumb width is the share of visible columns times the track width. Fixed
                    // columns count lastFixed+1 and moved columns lastMoved-firstMoved+1. For
                    // example, lastFixed 2, firstMoved 5, lastMoved 9, 20 columns and a 400px
                    // track give (2-5+9+2)/20*400 = 160px.
                    Int32 blockWidth = Convert.ToInt32(Convert.ToSingle(lastFixedVisibleColumnIndex - firstMovedColumnIndex + lastMovedColumnIndex + 2) / columnCollection.Count * HTrackRectangle.Width);
                    // The horizontal offset comes from moHThumbLeft relative to the track, so the
                    // thumb moves without the width being recomputed.
                    return new Rectangle(new Point(moHThumbLeft + HTrackRectangle.Left, HTrackRectangle.Top), new Size(blockWidth, HTrackRectangle.Height));
                }
                else
                    return new Rectangle(new Point(0, 0), new Size(0, 0));

            }
        }

        //竖滚动条上面单击按钮区域
        private Rectangle TopArrowRectangle
        {
            get
            {
                // A square whose side is StockMenuHeight, set just right of the work area at its
                // top. VTrackRectangle and BottomArrowRectangle are measured from it.
                return new Rectangle(new Point(WorkSpaceRectangle.Right, WorkSpaceRectangle.Top), new Size(Convert.ToInt32(this.StockMenuHeight), Convert.ToInt32(this.StockMenuHeight)));
            }
        }

        //竖滚动条下面单击按钮区域
        private Rectangle BottomArrowRectangle
        {
            get
            {
                // Set 2px above the work area's bottom edge, with the same square size as the top
                // arrow.
                return new Rectangle(new Point(WorkSpaceRectangle.Right, WorkSpaceRectangle.Bottom - Convert.ToInt32(this.StockMenuHeight) - 2), new Size(Convert.ToInt32(this.StockMenuHeight), Convert.ToInt32(this.StockMenuHeight)));
            }
        }

        //竖滚动条
        private Rectangle VTrackRectangle
        {
            get
            {
                // The track fills exactly the gap between the two arrow buttons, so changing
                // either arrow's geometry resizes it.
                return new Rectangle(new Point(WorkSpaceRectangle.Right, TopArrowRectangle.Bottom), new Size(TopArrowRectangle.Width, BottomArrowRectangle.Top - TopArrowRectangle.Bottom));
            }
        }

        //滚动条内部块
        private Rectangle VThumbRectangle
        {
            get
            {
                if (rowCollection.Count != 0)
                {
                    // The height is the visible row share of the track. Rows 10..29 visible (20
                    // rows) out of 200 on a 300px track give 20*300/200 = 30px.
                    Int32 blockHeight = Convert.ToInt32(Convert.ToSingle(GetLastVisibleRowIndex() - firstVisibleRowIndex + 1) * VTrackRectangle.Height / rowCollection.Count);
                    return new Rectangle(new Point(VTrackRectangle.Left, moVThumbTop + VTrackRectangle.Top), new Size(VTrackRectangle.Width, blockHeight));

                }
                else
                    return new Rectangle(new Point(0, 0), new Size(0, 0));
            }
        }

        private Rectangle VUpLittleRectangle
        {
            get
            {
                return new Rectangle(new Point(WorkSpaceRectangle.Right + 2, Convert.ToInt32(WorkSpaceRectangle.Top) + 26 + 2), new Size(14, 14));
            }
        }

        private Rectangle VDownLittleRectangle
        {
            get
            {
                return new Rectangle(new Point(WorkSpaceRectangle.Right + 2, WorkSpaceRectangle.Height + 7 - Convert.ToInt32(this.StockMenuHeight) + 2), new Size(14, 14));
            }
        }

        private Rectangle VAllleRectangle
        {
            get
            {
                return new Rectangle(new Point(WorkSpaceRectangle.Right + 2, Convert.ToInt32(WorkSpaceRectangle.Top) + Convert.ToInt32((this.StockMenuHeight - 10)) + Convert.ToInt32((WorkSpaceRectangle.Height - 2 * Convert.ToInt32((this.StockMenuHeight - 10)) + 2) / allRowCounts)),
                    new Size(14, WorkSpaceRectangle.Height - 2 * Convert.ToInt32((this.StockMenuHeight - 10)) + 2));
            }
        }

        private Rectangle VScorrBarleRectangle
        {
            get
            {
                // The top sits 44px below the work area plus downMoveCount's share of the
                // remaining height. The height is the visible rows' share of that height, less
                // 16px.
                return new Rectangle(new Point(
                    WorkSpaceRectangle.Right + 2,
                    Convert.ToInt32(WorkSpaceRectangle.Top + 22 + 22 + (downMoveCount * (WorkSpaceRectangle.Height - 44 + 2) / allRowCounts))),
                    new Size(
                        14,
                        Convert.ToInt32((GetLastVisibleRowIndex() - downMoveCount + 1) * (WorkSpaceRectangle.Height - 44 - 2) / allRowCounts) - 16));
            }
        }

        #endregion

        public IH5Adapter H5
        {
            get
            {
                return this.h5;
            }
            set
            {
                this.h5 = value;
            }
        }

        public List<string> OptionalStockCodeCollection
        {
            get { return optionalStockCodeCollection; }
            // Only the panel itself can replace the list; callers may still change the list they
            // get back.
            private set { optionalStockCodeCollection = value; }
        }

        #endregion

        #region 事件重写

        #region 事件

        private void QuotePanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Stored in screen coordinates, not e's client coordinates, because MouseUp compares
            // it with Cursor.Position and converts both through PointToClient.
            btpt = Cursor.Position;
            // A drag only starts on a left press inside the column-name band at the top of the
            // work area.
            if (e.X <= workSpaceWidth && e.Y <= colunmNameHight && e.X >= 0 && e.Y >= 0 && e.Button == MouseButtons.Left)
            {
                headerPressed = true;
            }
        }

        private void QuotePanel_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void QuotePanel_MouseUp(object sender, MouseEventArgs e)
        {
            // Releases that did not start on the header are ignored, so ordinary clicks never
            // rewrite Quote.xml.
            if (!headerPressed)
            {
                return;
            }
            else
            {
                headerPressed = false;

                // A drag must cover at least half a header width in either direction to count. A
                // shorter move leaves key and value empty.
                double halfOfwoodlen = colunmNameWidth / 2;
                String key = "";
                String value = "";
                //往右移动
                if ((System.Windows.Forms.Cursor.Position.X >= btpt.X) && ((System.Windows.Forms.Cursor.Position.X - btpt.X) >= halfOfwoodlen))
                {
                    // The start point uses mode 0 (the column under the press), and the drop point
                    // uses mode 1 (the column the dragged one is placed after).
                    value = getColumnName(PointToClient(btpt).X, 0);
                    key = getColumnName(PointToClient(System.Windows.Forms.Cursor.Position).X, 1);

                }
                //往左移动
                else if ((System.Windows.Forms.Cursor.Position.X <= btpt.X) && ((btpt.X - System.Windows.Forms.Cursor.Position.X) >= halfOfwoodlen))
                {
                    value = getColumnName(PointToClient(btpt).X, 0);
                    key = getColumnName(PointToClient(System.Windows.Forms.Cursor.Position).X, 1);
                }
                // If either name is empty, replace returns without touching listColumnName. The
                // XML is still removed and rewritten from the list as it already stands.
                replace(key, value);
                //删除XML文件
                removeXML();
                //将新的列名写入到新的XML文件
                writeToXML();
                //重绘
                LoadQuoteData();
            }

        }
        /// <summary>
        /// 删除XML文件
        /// </summary>
        private void removeXML()
        {
            // The path is based on the process working directory, not on the assembly location.
            string currentPath = Directory.GetCurrentDirectory() + @"\Quote.xml";
            if (File.Exists(currentPath))
            {
                File.Delete(currentPath);
            }
        }

        /// <summary>
        /// 将新的列名写入到新的XML文件
        /// </summary>
        private void writeToXML()
        {
            String currentPath = Directory.GetCurrentDirectory();
            // Deleting the file first in removeXML leaves this writer to create a fresh file.
            XmlTextWriter xml = new XmlTextWriter(currentPath + @"\Quote.xml", Encoding.UTF8);
            xml.Formatting = Formatting.Indented;
            xml.WriteStartDocument();
            xml.WriteStartElement("columns");
            // All names sit under a single column element, and "ID" is always written first, ahead
            // of the listColumnName entries.
            xml.WriteStartElement("column");
            xml.WriteStartElement("name");
            xml.WriteCData("ID");
            xml.WriteEndElement();
            for (int i = 0; i < listColumnName.Count; i++)
            {
                xml.WriteStartElement("name");
                xml.WriteCData(listColumnName[i]);
                xml.WriteEndElement();
            }
            xml.WriteEndElement();
            xml.WriteEndElement();
            xml.WriteEndDocument();
            xml.Flush();
            xml.Close();
        }

        /// <summary>
        /// mode 0 returns the column whose span contains locationX. Any other mode splits each
        /// column at its midpoint. The left half gives the previous column and the right half gives
        /// this column. "Previous" follows the key order of dicColumnInfo. A hit on the left half
        /// of the first column returns "", as does a point outside every column, and either ""
        /// blocks the swap.
        /// </summary>
        private String getColumnName(int locationX, int mode)
        {
            ColumnLocation columnLocation = null;
            // The keys are copied into a list so the previous key can be reached by index in mode
            // 1.
            List<String> LKeys = new List<String>(dicColumnInfo.Keys);

            for (int i = 0; i < LKeys.Count; i++)
            {
                string key = LKeys[i];
                columnLocation = dicColumnInfo[key];

                // For example, a column from 100 to 180 has midpoint 140. In mode 1, x=130 returns
                // the previous key and x=150 returns this key.
                int middleValue = Convert.ToInt32((columnLocation.getEnd() + columnLocation.getStart()) / 2d);
                if (mode == 0)
                {
                    //返回位置所在的列名
                    if (locationX >= columnLocation.getStart() && locationX <= columnLocation.getEnd())
                    {
                        return key;
                    }
                }
                else
                {
                    //落在列的左半部分时，取前一列
                    //此时如果是在集合中最前面的元素，返回的就是"",此时由于不能与自身进行交换
                    //此时不会执行交换动作
                    if (locationX >= columnLocation.getStart()
                        && locationX <= middleValue)
                    {

                        return i > 0 ? LKeys[i - 1] : "";
                    }
                    //落在列的右半部分时，取当前列
                    else if (locationX > middleValue
                        && locationX <= columnLocation.getEnd())
                    {
                        return key;
                    }
                }
            }
            return "";
        }


        /// <summary>
        /// 交换
        /// </summary>
        private void replace(string beforeColumnName, string afterColumnName)
        {
            // An empty name means a short drag or a drop outside every column. The order then
            // stays as it was.
            if (beforeColumnName.Equals("") || afterColumnName.Equals(""))
                return;

            if (listColumnName.Count > 0)
            {
                // The list is rebuilt from columnCollection's current order on each successful
                // swap.
                listColumnName.Clear();
            }
            for (int i = 0; i < this.columnCollection.Count; i++)
            {
                ChartElement.Column column = this.columnCollection[i];
                // beforeColumnName is the drop target. The dragged column (afterColumnName) is
                // emitted right after it and skipped at its old place. With A B C D, dragging A
                // onto C's right half gives B C A D. Dragging D onto B's left half makes the
                // target A, giving A D B C.
                if (column.HeaderName.Equals(beforeColumnName))
                {
                    if (!listColumnName.Contains(beforeColumnName))
                    {
                        listColumnName.Add(beforeColumnName);
                    }
                    // If both names are the same column (a drop on its own right half), the
                    // Contains checks keep a single entry and the order is unchanged.
                    if (!listColumnName.Contains(afterColumnName))
                    {
                        listColumnName.Add(afterColumnName);
                    }
                    continue;
                }
                if (column.HeaderName.Equals(afterColumnName))
                {
                    continue;
                }
                if (!listColumnName.Contains(column.HeaderName))
                {
                    listColumnName.Add(column.HeaderName);
                }
            }
        }
        #endregion
        #region"释放资源"
        protected override void Dispose(bool disposing)
        {
            // Handlers are removed before base.Dispose so static events no longer call into the
            // disposed panel. Any exception here is swallowed.
            try
            {
                // a board disposed with its document (the BJP menu item closes it) takes no more
                // quote answers: LoadQuoteData's handlers are removed
                Subscribe.CallBackEvent -= Asyn_SendSuccess;
                SdkCallback.CallInitEvent -= Init_Success;
                SdkCallback.CallCodeListEvent -= CodeList_Success;
                AnswerProcess.AnswerQuoteList -= Ref_CodeList;
                AnswerProcess.AnswerSortList -= Ref_CodeSort;
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Only the mouse handlers and the dark background are set here. The drag logic depends on
        /// MouseDown and MouseUp being wired this way.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = Color.FromArgb(18, 18, 18);
            this.MouseDown += new MouseEventHandler(this.QuotePanel_MouseDown);
            this.MouseMove += new MouseEventHandler(this.QuotePanel_MouseMove);
            this.MouseUp += new MouseEventHandler(this.QuotePanel_MouseUp);
            this.ResumeLayout(false);
        }

        #endregion

        #region 重写的事件

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The panel draws itself after the base paint, through the Graphics held in _graphics.
            DrawQuotePanel();
        }

        public override void Refresh()
        {
            base.Refresh();
            // Focusing after each refresh keeps arrow-key presses routed to OnKeyUp.
            this.Focus();
        }

        /// <summary>
        /// Creates one Graphics per window handle. disPoseAllR releases it, together with the
        /// shared pens and brushes, when the handle is destroyed for good; a handle made again
        /// releases only the Graphics.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _graphics = this.CreateGraphics();
        }        

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // During a handle recreate, OnHandleCreated will supply a new Graphics, so only the
            // old one is released here.
            if (this.RecreatingHandle)
                _graphics.Dispose();
            else
                disPoseAllR();
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        private void disPoseAllR()
        {
            if (_graphics != null)
            {
                _graphics.Dispose();
            }
            if (pen != null)
            {
                pen.Dispose();
            }
            if (pen1 != null)
            {
                pen1.Dispose();
            }
            if (solidBrush1 != null)
            {
                solidBrush1.Dispose();
            }
            if (solidBrush2 != null)
            {
                solidBrush2.Dispose();
            }
            if (solidBrush3 != null)
            {
                solidBrush3.Dispose();
            }
            if (solidBrush4 != null)
            {
                solidBrush4.Dispose();
            }
            if (solidBrush5 != null)
            {
                solidBrush5.Dispose();
            }
            if (solidBrush6 != null)
            {
                solidBrush6.Dispose();
            }
            if (solidBrush7 != null)
            {
                solidBrush7.Dispose();
            }
            if (solidBrush8 != null)
            {
                solidBrush8.Dispose();
            }
            if (solidBrush9 != null)
            {
                solidBrush9.Dispose();
            }
            if (solidBrush10 != null)
            {
                solidBrush10.Dispose();
            }
            if (solidBrush11 != null)
            {
                solidBrush11.Dispose();
            }
            if (solidBrush12 != null)
            {
                solidBrush12.Dispose();
            }
            if (solidBrush13 != null)
            {
                solidBrush13.Dispose();
            }
            if (solidBrush14 != null)
            {
                solidBrush14.Dispose();
            }
            if (solidBrush15 != null)
            {
                solidBrush15.Dispose();
            }
            if (solidBrush16 != null)
            {
                solidBrush16.Dispose();
            }
            if (solidBrush17 != null)
            {
                solidBrush17.Dispose();
            }
            if (solidBrush18 != null)
            {
                solidBrush18.Dispose();
            }
            if (solidBrush19 != null)
            {
                solidBrush19.Dispose();
            }
            if (solidBrush20 != null)
            {
                solidBrush20.Dispose();
            }
            if (solidBrush21 != null)
            {
                solidBrush21.Dispose();
            }
            if (solidBrushBackColor != null)
            {
                solidBrushBackColor.Dispose();
            }
            if (solidBrushBlack != null)
            {
                solidBrushBlack.Dispose();
            }
            if (littleTriangleBrush != null)
            {
                littleTriangleBrush.Dispose();
            }
            if (littleRectBrush != null)
            {
                littleRectBrush.Dispose();
            }            
            if (menuBorderPenWhite != null)
            {
                menuBorderPenWhite.Dispose();
            }
            if (menuBorderPenBlack != null)
            {
                menuBorderPenBlack.Dispose();
            }
            if (vScrollBorderPen != null)
            {
                vScrollBorderPen.Dispose();
            }
          
            if (littleRectPen != null)
            {
                littleRectPen.Dispose();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            //当前允许显示的行数
            nowallowVisibleRowCount = GetnowAllowVisibleRowCount();
            allowVisibleRowCount = nowallowVisibleRowCount;
            if (this.Width == 0 || this.Height == 0)
                return;
            // isSizeChange stays true only while the header and row regions are recomputed for the
            // new size.
            GlobalData.isSizeChange = true;
            // Under Mono a window Graphics keeps the clip of the size it was made at, so the
            // chart draws through one made again for the new size.
            if (this.IsHandleCreated)
                _graphics = this.CreateGraphics();
            VFlagArrow = false;
            UpdateColumnHeaderRegion();
            UpdateRowRegion(firstVisibleRowIndex);
            GlobalData.isSizeChange = false;
            refDraw();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    // When the counter is 1, it is only reset. Otherwise the view scrolls only
                    // once the selection reaches the first visible row, by syncing
                    // firstVisibleRowIndex to downMoveCount.
                    if (keyDownOrUpCount == 1)
                    {
                        keyDownOrUpCount = 0;
                    }
                    else
                    {
                        keyDownOrUpCount = 0;
                        if (!(selectIndex > firstVisibleRowIndex))
                        {
                            firstVisibleRowIndex = downMoveCount;
                            refDraw();
                        }
                    }
                    break;
                case Keys.Down:
                    if (keyDownOrUpCount == 1)
                    {
                        keyDownOrUpCount = 0;
                    }
                    else
                    {
                        keyDownOrUpCount = 0;
                        // The same rule applies downward: the view resyncs only when the selection
                        // is at or past the second-to-last visible row.
                        if (!(selectIndex < (sLastVisibleRowIndex - 1)))
                        {
                            firstVisibleRowIndex = downMoveCount;
                            refDraw();
                        }
                    }
                    break;
                case Keys.Left:
                    if (this.columnCollection.Count == 0)
                        return;
                    if (rightMoveCount > 0)
                    {
                        --rightMoveCount;
                        // The first moved column follows the fixed block plus the scroll count.
                        // With lastFixed 2 and rightMoveCount going 3 to 2, it becomes 5.
                        firstMovedColumnIndex = rightMoveCount + lastFixedVisibleColumnIndex + 1;
                        UpdateColumnHeaderRegion();
                        DrawQuotePanel();
                    }
                    break;
                case Keys.Right:
                    if (this.columnCollection.Count == 0)
                        return;
                    // The limit is the current count plus the columns still hidden on the right.
                    // With 20 columns, lastMoved 17 and rightMoveCount 3, the limit is 20-17+3-1 =
                    // 5, so two more steps are allowed.
                    Int32 totalRightCount = this.columnCollection.Count - this.lastMovedColumnIndex + rightMoveCount - 1;
                    if (rightMoveCount < totalRightCount)
                    {
                        ++rightMoveCount;
                        firstMovedColumnIndex = rightMoveCount + lastFixedVisibleColumnIndex + 1;
                        UpdateColumnHeaderRegion();
                        DrawQuotePanel();

                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
        #endregion
    }
}
