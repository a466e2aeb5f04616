/*
 * Contract for a combo box backed by a DataTable. It extends the host interface with drop-down
 * width and colors, custom initialization, typed value retrieval, key filtering and row
 * comparison.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 通用简码下拉框，自动查询数据支持
    /// </summary>
    public interface IComboBox : IComboBoxControlHost<DataTable>
    {

        /// <summary>
        /// 定义展开之后的实际宽度
        /// </summary>
        int ComboBoxWidth { get; set; }

        Color ComboBoxBackColor { get; set; }

        Color ComboBoxForeColor { get; set; }

        Color DisabledComboBoxBackColor { get; set; }

        Color DisabledComboBoxForeColor { get; set; }

        void InitCustom(Control ctrl);

        List<T> GetValue<T>();

        /// <summary>
        /// isCheck defaults to false, so callers may pass only the key.
        /// </summary>
        void Filter(string key,bool isCheck = false);

        /// <summary>
        /// 	 下拉列表显示的多列连接字符
        /// </summary>
        char ItemsSplitChar { get; set; }

         /// <summary>
         /// Matches a row against the keys and reports all, part or none; the ref argument can
         /// carry back the matched text.
         /// </summary>
         ContainsType Compare(DataRow dr, List<string> keys, ref string match);
    }
}
