/*
 * Holds a grid's saved per-user layout: the grid's name plus a list of column settings (name,
 * header text, visibility, display order, frozen state, width, summary type and summary text). The
 * two lookup methods scan that list from the start and compare names with ordinal string equality.
 * The first match wins, so a later column with a duplicate name is never found. ColumnList can be
 * replaced through its setter; if it is set to null, both lookups throw NullReferenceException.
 */
using System.Collections.Generic;

namespace Alnonex.Framework.AddIns
{
   /// <summary>
   /// 存放用户个性化的一些设置
   /// </summary>
    class MyGrid
    {
        /// <summary>
        /// 存放列对象的列表
        /// </summary>
        private List<Column> columnList;
        /// <summary>
        /// Grid的Name属性
        /// </summary>
        private string gridName;

        public MyGrid()
        {
            // The list starts empty rather than null, so lookups on a new instance return false or
            // null instead of throwing.
            columnList = new List<Column>();
        }

        public List<Column> ColumnList
        {
            get { return columnList; }
            set { columnList = value; }
        }

        public string GridName
        {
            get { return gridName; }
            set { gridName = value; }
        }

        /// <summary>
        /// 判断列是否存在
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public bool isColumnExist(string columnName)
        {
            bool exist = false;
            for (int i = 0; i < columnList.Count; i++)
            {
                // String == is case-sensitive, and a null columnName matches a column whose Name
                // is null.
                if (columnList[i].Name == columnName)
                {
                    exist = true;
                    break;
                }
            }
            
            // Example: with columns "Code" and "Qty", isColumnExist("qty") returns false because
            // the comparison is case-sensitive.
            return exist;
        }

        /// <summary>
        /// 找到相应名称的列对象
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public Column findColumnByName(string columnName)
        {
            Column column = null;
            for (int i = 0; i < columnList.Count; i++)
            {
                if (columnList[i].Name == columnName)
                {
                    column = columnList[i];
                    break;
                }
            }
            // Null means no column matched, which includes an empty list, so callers must check
            // the result before using it.
            return column;
        }

        /// <summary>
        /// 列的属性对象
        /// </summary>
        public class Column
        {
            /// <summary>
            /// Column名称
            /// </summary>
            private string name;
            /// <summary>
            /// 列头名
            /// </summary>
            private string headerText;
            /// <summary>
            /// 是否可见
            /// </summary>
            private bool visible;
            /// <summary>
            /// 序号
            /// </summary>
            private int displayIndex;
            /// <summary>
            /// 冻结
            /// </summary>
            private bool frozen;
            /// <summary>
            /// 宽度
            /// </summary>
            private int width;
            /// <summary>
            /// 统计项类型
            /// </summary>
            private int summaryType;
            /// <summary>
            /// 统计项显示的文本
            /// </summary>
            private string summaryDisplayFormat;

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public string HeaderText
            {
                get { return headerText; }
                set { headerText = value; }
            }

            public bool Visible
            {
                get { return visible; }
                set { visible = value; }
            }

            /// <summary>
            /// DisplayIndex is stored as given, with no check here for range or for clashes with
            /// other columns.
            /// </summary>
            public int DisplayIndex
            {
                get { return displayIndex; }
                set { displayIndex = value; }
            }

            public bool Frozen
            {
                get { return frozen; }
                set { frozen = value; }
            }

            public int Width
            {
                get { return width; }
                set { width = value; }
            }

            /// <summary>
            /// SummaryType is kept as a raw int with no range check in this class.
            /// </summary>
            public int SummaryType
            {
                get { return summaryType; }
                set { summaryType = value; }
            }

            public string SummaryDispalyFormat
            {
                get { return summaryDisplayFormat; }
                set { summaryDisplayFormat = value; }
            }
        }
    }
}
