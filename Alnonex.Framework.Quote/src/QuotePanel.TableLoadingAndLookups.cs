/*
 * Builds the quote table's columns from the Quote.xml file in the working directory, fills one
 * placeholder row per stock of a code type, and offers lookups over those rows and columns.
 * LoadOptionalStocks drives the load: refeshColumn gets a fresh DataTable from ReadParseXml and
 * turns its columns into sized Column objects, then InitRowInfo uses the same table's column names
 * as keys for every row's cells. The visible-range helpers add column widths from leftPaddingNow
 * against WorkSpaceRectangle.Right, and row heights from columnHeight against
 * WorkSpaceRectangle.Height. InitCommunication turns downMoveCount and allowVisibleRowCount into a
 * row range for completeInitCommunacation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using Alnonex.Framework.Quote;
using Alnonex.Framework.Quote.ChartElement;
using Alnonex.Framework.Communication;
using AddIns_Global_View;

namespace Alnonex.Framework.Quote
{
    public partial class QuotePanel
    {
        /// <summary>
        ///  自选股 加载 
        /// </summary>
        /// <param name="codeType">股票类型</param>
        private void LoadOptionalStocks(string codeType)
        {          
            // The returned table must exist before InitRowInfo, because each row gets one cell per
            // table column; the size update runs last, once both collections are rebuilt.
            DataTable dataNullTable = refeshColumn();          
            AddIns_Global_View.tradeBizUnity.nowCodeType = codeType;
            this.InitRowInfo(dataNullTable, codeType);          
            UpdateSizeChange();           
        }

        /// <summary>
        /// 根据XML配置文件创建行列报价表;  
        /// </summary>
        /// <returns></returns>
        private DataTable refeshColumn()
        {             
            // Clearing first keeps repeated loads from appending a second set of columns.
            if (this.columnCollection.Count > 0)
            {
                this.columnCollection.Clear();
            }
            // 导入盘口列设置
            DataTable dataNullTable = this.ReadParseXml();
            foreach (DataColumn vColumn in dataNullTable.Columns)
            {
                // A table column named ID gets no Column object, so from that point
                // columnCollection indexes no longer match the table's column indexes.
                if (vColumn.ColumnName == "ID")
                {
                    continue;
                }
                Column column = new Column(vColumn.ColumnName);
                column.IsSelected = false;

                // For the name column, a header shorter than 3 characters is measured itself,
                // while longer headers are measured as the fixed two-character text. A 24-pixel
                // measurement then gives a width of 86.4.
                if (vColumn.ColumnName == AddIns_Global_View.tradeBizUnity.getQuoteName("MINGCHENGItemName"))
                {
                    if (vColumn.ColumnName.Length<3)
                        column.ColumnWidth = this.CreateGraphics().MeasureString(vColumn.ColumnName, contentFont).Width * 3.6;    
                    else
                        column.ColumnWidth = this.CreateGraphics().MeasureString("名称", contentFont).Width * 3.6; 
                }
                else if (vColumn.ColumnName == AddIns_Global_View.tradeBizUnity.getQuoteName("ZONGEItemName"))
                {
                    // 是否显示单位
                    if (AddIns_Global_View.tradeSystemPara.isShowUnit)
                    {
                        // The total-amount column is narrower when units are shown: a 30-pixel
                        // header gives 57 with units and 78 without.
                        column.ColumnWidth = this.CreateGraphics().MeasureString(vColumn.ColumnName, contentFont).Width * 1.9;
                    }
                    else
                    {
                        column.ColumnWidth = this.CreateGraphics().MeasureString(vColumn.ColumnName, contentFont).Width * 2.6; 
                    }; 
                }
                else if (vColumn.ColumnName == AddIns_Global_View.tradeBizUnity.getQuoteName("ZONGLIANGItemName"))
                {
                    if (AddIns_Global_View.tradeSystemPara.isShowUnit)
                    {
                        column.ColumnWidth = this.CreateGraphics().MeasureString(vColumn.ColumnName, contentFont).Width * 1.9;
                    }
                    else
                    {
                        // Without units, the volume column uses 2.2 instead of 1.9, so a 30-pixel
                        // header gives 66 rather than 57.
                        column.ColumnWidth = this.CreateGraphics().MeasureString(vColumn.ColumnName, contentFont).Width * 2.2; 
                    }; 
                }
                else
                {
                    column.ColumnWidth = this.CreateGraphics().MeasureString(vColumn.ColumnName, contentFont).Width * 1.9;    
                };
                columnCollection.Add(column);
            }

            return dataNullTable;
        }
        

        /// <summary>
        /// 生成报价表的行
        /// </summary>
        /// <param name="dataNullTable">报价表</param>
        /// <param name="codeType">代码类型</param>
        private void InitRowInfo(DataTable dataNullTable, string codeType)
        {
            // When rowCollection is null it is not created here (InitSortRow does create it), and
            // the method returns before touching the global lists.
            if (rowCollection == null) return;
            if (rowCollection.Count > 0)
            {
                rowCollection.Clear();
            }
            // The clear above has already run, so a null table or null code list leaves the panel
            // with no rows.
            if (dataNullTable == null) return;
            DataTable stockCodeDt = AddIns_Global_View.GlobalData.getStockCodeTypeDt(codeType);
            if (stockCodeDt == null) return;
            if (stockCodeDt.Rows.Count > 0)
            {
                int i = 0;
                #region 动态创建新行
                // InitSortRow later builds exactly this many placeholder rows, so the count must
                // match the stock list.
                this.allRowCounts = stockCodeDt.Rows.Count;
                Row row = null;

                // StockCodeVisibleList is rebuilt so that it holds the codes in the same order as
                // rowCollection.
                if (AddIns_Global_View.GlobalData.StockCodeVisibleList == null)
                {
                    AddIns_Global_View.GlobalData.StockCodeVisibleList = new List<string>();
                }
                if (AddIns_Global_View.GlobalData.StockCodeVisibleList.Count > 0)
                    AddIns_Global_View.GlobalData.StockCodeVisibleList.Clear();
                foreach (DataRow vrow in stockCodeDt.Rows)
                {
                        row = new Row();
                        // OriginalIndex records the position in the stock list (0, 1, 2, ...), so
                        // the load order can still be known after the rows are reordered.
                        row.OriginalIndex = i++;
                        row.isInit = false;
                        // 循环新列 
                        foreach (DataColumn vColumn in dataNullTable.Columns)
                        {
                            if (vColumn.ColumnName.Equals(AddIns_Global_View.tradeBizUnity.getQuoteName("DAIMAItemName")))
                            {
                                // Contents is keyed by column name. The code is also stored as
                                // MainIndex, which is the key GetRowIndex and GetStockRow match
                                // on.
                                row.Contents.Add(vColumn.ColumnName, Convert.ToString(vrow["StockID"]));
                                row.MainIndex = row.Contents[vColumn.ColumnName];
                                AddIns_Global_View.GlobalData.StockCodeVisibleList.Add(Convert.ToString(vrow["StockID"]));
                            }
                            else if (vColumn.ColumnName.Equals(AddIns_Global_View.tradeBizUnity.getQuoteName("MINGCHENGItemName")))
                            {
                                row.Contents.Add(vColumn.ColumnName, Convert.ToString(vrow["StockName"]));
                            }
                            else
                            {
                                // Every cell other than code and name starts as a dash; isInit is
                                // false until real values arrive.
                                row.Contents.Add(vColumn.ColumnName, "—");
                            }
                        }
                        rowCollection.Add(row);
                        row = null;
                }

                #endregion

            }
        }

        /// <summary>
        /// 用于排序生成报价表的行
        /// </summary>
        /// <param name="dataNullTable">报价表</param>
        private void InitSortRow(DataTable dataNullTable)
        {
            // Unlike InitRowInfo, a missing collection is created here. The rows get no MainIndex
            // or OriginalIndex, and every cell, the code column included, is a dash.
            if (rowCollection == null)
            {
                rowCollection = new List<Row>();
            }
            if (rowCollection == null)
            {
                rowCollection = new List<Row>();
            }
            if (rowCollection.Count > 0)
            {
                rowCollection.Clear();
            }
            Row row = null;

            for (int rowI = 0; rowI < this.allRowCounts; rowI++)
            {
                row = new Row();
                row.isInit = false;
                foreach (DataColumn vColumn in dataNullTable.Columns)
                {

                        row.Contents.Add(vColumn.ColumnName, "—");

                }
                rowCollection.Add(row);
                row = null;
            }
        }


        /// <summary>
        /// 读取XML配置文件
        /// </summary>
        private DataTable ReadParseXml()
        {
            // The shared table field is replaced on each call. The global name list is emptied and
            // refilled in step, so both describe the same file.
            table = new DataTable();

            if (AddIns_Global_View.GlobalData.quoteXMLNameList.Count > 0)
                AddIns_Global_View.GlobalData.quoteXMLNameList.Clear();

            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs or other resources the file refers to are not fetched.
            doc.XmlResolver = null;
               String xmlstr = Environment.CurrentDirectory;
                // The path is built from the process's current directory, which is not necessarily
                // the program's folder. A missing file makes Load throw.
                doc.Load(xmlstr + @"\" + "Quote.xml");
                // The root must be a columns element; without it xn is null and reading ChildNodes
                // throws.
                XmlNode xn = doc.SelectSingleNode("columns");
                XmlNodeList xnl = xn.ChildNodes;

                #region 结点信息

                foreach (XmlNode xnf in xnl)
                {
                    // Each child of columns is cast to XmlElement, so a comment or text node there
                    // throws InvalidCastException.
                    XmlElement xe = (XmlElement)xnf;

                    XmlNodeList xnf1 = xe.ChildNodes;

                    foreach (XmlNode xn2 in xnf1)
                    {
                        // Only child elements named name become string columns, in document order,
                        // and other children are ignored. A repeated name makes Columns.Add throw
                        // DuplicateNameException before the global list is checked.
                        if ("name".Equals(xn2.Name))
                        {
                            DataColumn dc = new DataColumn();
                            dc.DataType = System.Type.GetType("System.String");
                            dc.ColumnName = xn2.InnerText;
                            table.Columns.Add(dc);
                            if (!AddIns_Global_View.GlobalData.quoteXMLNameList.Contains(xn2.InnerText))
                            {
                                AddIns_Global_View.GlobalData.quoteXMLNameList.Add(xn2.InnerText);
                            }
                        }
                    }
                }
                #endregion

            return table;

        }

        #region  

        /// <summary>
        /// 获取最后可见活动列索引
        /// </summary>
        /// <returns></returns>
        private int GetLastMovedColumnIndex()
        {
            //最后可见列；
            float xCount = this.leftPaddingNow;
            // Columns 0 through lastFixedVisibleColumnIndex are always drawn. Their widths are
            // added first, and scrolling columns are then added from firstMovedColumnIndex until
            // the next one would pass the right edge. Example: padding 2, fixed widths 40 and 60,
            // right edge 300, moved widths 80, 90 and 70 from index 3. The running sum is 102,
            // then 182 (index 3), then 272 (index 4); 342 would pass 300, so the method returns 4.
            int tempIndex = this.firstMovedColumnIndex;
            for (var i = 0; i <= lastFixedVisibleColumnIndex; i++)
                xCount += Convert.ToSingle(this.columnCollection[i].ColumnWidth);

            // The fixed widths above are summed even when this returns 0. If not even the first
            // moved column fits, the result is firstMovedColumnIndex.
            if (firstMovedColumnIndex < 0)
                return 0;
            else
            {
                for (int index = this.firstMovedColumnIndex; index < this.columnCollection.Count; index++)
                {
                    if (xCount + Convert.ToSingle(this.columnCollection[index].ColumnWidth) > this.WorkSpaceRectangle.Right)
                    {
                        break;
                    }
                    xCount += Convert.ToSingle(this.columnCollection[index].ColumnWidth);
                    tempIndex = index;

                }
                return tempIndex;
            }
        }

        /// <summary>
        /// 获取从第一个活动列起最后可见列索引
        /// </summary>
        /// <returns></returns>
        private int GetFirstLastMovedColumnIndex()
        {
            float xCount = this.leftPaddingNow;
            // Same walk as GetLastMovedColumnIndex, but it ignores the current scroll and assumes
            // moved columns start at index 3. It returns 3 when none of them fit.
            int tempIndex = 3; //最后可见列；
            for (var i = 0; i <= lastFixedVisibleColumnIndex; i++)
                xCount += Convert.ToSingle(this.columnCollection[i].ColumnWidth);
           
            for (int index = 3; index < this.columnCollection.Count; index++)
            {
                if (xCount + Convert.ToSingle(this.columnCollection[index].ColumnWidth) > this.WorkSpaceRectangle.Right)
                {
                    break;
                }
                xCount += Convert.ToSingle(this.columnCollection[index].ColumnWidth);
                tempIndex = index;

            }
            return tempIndex;

        }
        #endregion

        #region 获取可见和允许的行数

        /// <summary>
        /// 获取最后一行索引
        /// </summary>
        private int GetLastVisibleRowIndex()
        {
            // Rows are stacked below the header height one SpaceSize.Height at a time. Example:
            // header 30, row 20, work area 110. The sum goes 50, 70, 90, 110, and 130 would exceed
            // 110, so the result is firstVisibleRowIndex + 3. The walk also stops at the last row.
            int tempIndex = this.firstVisibleRowIndex;
            double height = this.columnHeight;
            if (this.rowCollection.Count == 0)
            {
                return 0;
            }

            for (int index = this.firstVisibleRowIndex; index < this.rowCollection.Count; index++)
            {
                if (height + this.SpaceSize.Height > this.WorkSpaceRectangle.Height)
                {
                    break;
                }
                height += this.SpaceSize.Height;
                tempIndex = index;

            }

            return tempIndex;
        }


        /// <summary>
        /// 获取最后一行索引S
        /// </summary>
        private int GetLastVisibleRowIndexS()
        {
            // This variant returns one past the last fitting row (firstVisibleRowIndex + 4 in the
            // example above). Its loop is bounded by the row count rather than the row indexes, so
            // the result can exceed rowCollection's last index when firstVisibleRowIndex is above
            // 0.
            int tempIndex = firstVisibleRowIndex;
            double height = this.columnHeight;

            if (this.rowCollection.Count == 0)
            {
                return 0;
            }

            for (int index = this.firstVisibleRowIndex, count = 0; count < this.rowCollection.Count; index++, count++)
            {
                if (height + this.SpaceSize.Height > this.WorkSpaceRectangle.Height)
                {
                    break;
                }
                height += this.SpaceSize.Height;
                tempIndex = index+1; 
            }
            return tempIndex;
        }

        /// <summary>
        /// 获取允许可见的行数
        /// </summary>
        private int GetAllowVisibleRowCount()
        {
            // The loop has no index limit and ends only when the height passes the work area, so
            // SpaceSize.Height must be positive. The result is the zero-based index of the last
            // fitting row (3 when four rows fit), not a count.
            int tempIndex = 0;
            double height = this.columnHeight;
            for (int index = 0; ; index++)
            {
                if (height + this.SpaceSize.Height > this.WorkSpaceRectangle.Height)
                {
                    break;
                }
                height += this.SpaceSize.Height;
                tempIndex = index;

            }
            return tempIndex;
        }

        /// <summary>
        /// 获取允许可见的行数
        /// </summary>
        private int GetnowAllowVisibleRowCount()
        {
            // Same computation as GetAllowVisibleRowCount.
            int tempIndex = 0;
            double height = this.columnHeight;
            for (int index = 0; ; index++)
            {
                if (height + this.SpaceSize.Height > this.WorkSpaceRectangle.Height)
                {
                    break;
                }
                height += this.SpaceSize.Height;
                tempIndex = index;

            }
            return tempIndex;

        }

        #endregion

        #region 获取列和行集合中元素的序号
        /// <summary>
        /// 根据列的名字获取列的索引
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private int GetColumnIndexByName(string columnName)
        {
            // Only fixed columns and the moved range currently on screen are searched, with an
            // exact, case-sensitive header match. A scrolled-off column returns -1.
            int tempIndex = -1;
            for (var i = 0; i <= this.lastFixedVisibleColumnIndex; i++)
            {
                if (columnName ==columnCollection[i].HeaderName)
                {  
                    return i;
                }
            }

            for (int index = firstMovedColumnIndex; index <= lastMovedColumnIndex; index++)
            {
                if (this.columnCollection[index].HeaderName == columnName)
                {
                    return index;
                }
            }

            return tempIndex;

        }

        /// <summary>
        /// 根据行的代码获取行的索引
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        private int GetRowIndex(string stockCode)
        {
            // This is a linear scan on MainIndex that takes the first match and writes a log line
            // for each hit. It returns -1 when the code is absent or the collection is empty.
            int tempIndex = -1;
            if (this.rowCollection.Count != 0)
            {
                for (int index = 0; index < this.rowCollection.Count; index++)
                {
                    if (stockCode == this.rowCollection[index].MainIndex)
                    {
                        tempIndex = index;
                        string wResult = stockCode + "主推变化索引：" + index;
                        AddIns_Global_View.GlobalData.WriteLogToFile(wResult);
                        break;
                    }
                }
            }

            return tempIndex;
        }

        /// <summary>
        /// 根据行的代码获取行的内容
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        public Row GetStockRow(string stockCode)
        {
            // Returns the same Row instance held in rowCollection, so changes through it show up
            // in the table. Returns null when no row has that code.
            Row Resultrow = null;
            foreach (Row rowTemp in this.rowCollection)
            {
                if (stockCode == rowTemp.MainIndex)
                {
                    Resultrow = rowTemp;
                    break;
                }
            }

            return Resultrow;
        }
        #endregion
        /// <summary>
        /// 初始化通信
        /// </summary>
        private void InitCommunication()
        {
            // The range starts at downMoveCount and ends at downMoveCount + allowVisibleRowCount +
            // 1, capped at the row count. Example: 50 rows, downMoveCount 10 and
            // allowVisibleRowCount 19 give 10 and 30; with 25 rows the end is 25.
            int rowCount = this.rowCollection.Count;
            if (rowCount <= 0)
                return;
            if (rowCount <= allowVisibleRowCount)
            {
                this.completeInitCommunacation(this.downMoveCount, rowCount);

            }
            else
            {
                if (this.downMoveCount + allowVisibleRowCount + 1 > rowCount)
                    this.completeInitCommunacation(this.downMoveCount,rowCount);
                else
                this.completeInitCommunacation(this.downMoveCount, this.downMoveCount + allowVisibleRowCount + 1);
            }
        }
    }
}
