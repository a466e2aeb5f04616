using System;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// hsListView 列样式类。用于配置HSListView 的列属性,如标题标题宽度,是否自动调整等
    /// </summary>
    [Serializable]
    public class ListViewColumnStyle
    {

        /// <summary>
        /// 列标题名称
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 列标题宽度 
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 是否自动调整，为true时，按照列标题或列数据的宽度来设置列宽。
        /// <remarks>该属性仅设计时有效</remarks>
        /// </summary>
        public bool Auto { get; set; }

    }


}
