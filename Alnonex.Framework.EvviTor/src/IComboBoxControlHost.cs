using System.Data;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 关联ComboBox控件与数据源
    /// </summary>
    public interface IComboBoxControlHost<T> where T : DataTable
    {
        /// <summary>
        /// T is limited to DataTable and its subclasses. SelectDefault applies the DefaultSelect
        /// setting.
        /// </summary>
        int DefaultSelect { get; set; }

        void SelectDefault();

        /// <summary>
        /// 下拉框的主键 列 名称
        /// </summary>
        string KeyName { get; set; }

        /// <summary>
        /// 创建一行
        /// </summary>
        /// <returns></returns>
        object CreatNew();
        /// <summary>
        /// Whether implementations add an empty item to the list.
        /// </summary>
        bool InsertNullItem { get; set; }

        /// <summary>
        /// 不包含的
        /// </summary>
        string Excludes { get; set; }

        /// <summary>
        /// 包含的 
        /// </summary>
        string Includes { get; set; }

        /// <summary>
        /// 当显示列有多个时,连接其名称的字符串
        /// </summary>
        string DisplayTextJoinStr { get; set; }

        /// <summary>
        /// 下拉框的选择样式 
        /// </summary>
        ComboBoxSelectionModel ComboBoxSelectionModel { get; set; }
    }
}
