/*
 * Tool strip host that places a control inside a drop-down and carries a lookup list's settings:
 * selection mode, column styles and widths, null and select-all options, include and exclude
 * strings, key name, data table and value. Most behaviour members are virtual and, in this class,
 * either do nothing or return a fixed default, so calls for selection, focus and paging have no
 * effect here. The members with real logic are the ColumnsWidth parser, SetWidth and SetHeight,
 * which size the drop-down, host and hosted control together, and the space-separated term split
 * and row filter, which take column names and matching from the ComboBox property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    /// <summary> 
    /// 表示一个Windows窗体或ActiveX控件
    /// </summary>
    public class hsComboBoxControlHost : ToolStripControlHost, IComboBoxControlHost<DataTable>
    {
        #region 参数
        /// <summary>
        /// The space character; SingleSelectSplit treats runs of it as separators between search
        /// terms.
        /// </summary>
        internal const Char SingleSelectChar = (Char)32;//空格
        private ComboBoxSelectionModel _ComboBoxSelectionModel;
        private ComboBoxDropDown _ComboBoxDropDown;
        private bool _ShowCheckBoxes = false;
        /// <summary>
        /// _InsertNullItem and _AllItemVisible start false, so both options begin switched off.
        /// </summary>
        private bool _InsertNullItem = false;
        private bool _AllItemVisible = false;
        /// <summary>
        /// Lv_ColumnStyles returns and replaces this list by reference, without copying it.
        /// </summary>
        private List<ListViewColumnStyle> lv_ColumnStyles = new List<ListViewColumnStyle>();
        #endregion 参数

        #region LBFrequentlyQueryControl对外提供的属性源

        /// <summary>
        /// 获取或设置单选或者多选
        /// </summary>
        [Category("Data")]
        [Browsable(true)]
        [DefaultValue(ComboBoxSelectionModel.Single)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("设置单选、多选")]
        public virtual ComboBoxSelectionModel ComboBoxSelectionModel 
        {
            get { return _ComboBoxSelectionModel; }
            set { _ComboBoxSelectionModel = value; }
        }

        /// <summary>
        /// 设置下拉列表的样式：可编辑或者不可编辑
        /// </summary>
        [Category("Data")]
        [Browsable(false)]
        [DefaultValue(ComboBoxDropDown.DropDown)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("设置可以输入、只能选")]
        public virtual ComboBoxDropDown ComboBoxDropDown {
            get { return _ComboBoxDropDown; } 
            set { _ComboBoxDropDown = value; } 
        }

        ///<summary>
        ///获取或设置可见列的列宽、列文本
        ///</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual List<ListViewColumnStyle> Lv_ColumnStyles {
            get { return lv_ColumnStyles; }
            set { lv_ColumnStyles = value; }
        }

        /// <summary>
        /// Raw comma-separated width text; ColumnsWidthList holds its parsed form.
        /// </summary>
        private string _ColumnsWidth = "0";
        /// <summary>
        /// Filled only by the ColumnsWidth setter, so it stays empty until a value has been
        /// assigned through the property, even though the text defaults to "0".
        /// </summary>
        internal List<int> ColumnsWidthList = new List<int>();
        ///<summary>
        ///设置下拉列表可见列第一列的宽度
        ///</summary>
        [DefaultValue("0")]
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("设置下拉列表可见列第一列的宽度")]
        internal string ColumnsWidth {
            get
            {
                return this._ColumnsWidth;
            }
            set
            {
                this._ColumnsWidth = value;

                // The list is rebuilt from scratch on each assignment, with one entry per
                // comma-separated piece.
                ColumnsWidthList.Clear();
                string[] temp = this._ColumnsWidth.Split(',');
                foreach (string t in temp)
                {
                    // Blank pieces count as width 0 and the rest go through Convert.ToInt32, so
                    // "80, ,120" gives 80, 0, 120; a non-numeric piece throws FormatException, and
                    // a null value fails at Split.
                    if (t.Trim() == "")
                        ColumnsWidthList.Add(0);
                    else
                        ColumnsWidthList.Add(Convert.ToInt32(t));
                }
            }
        }
        #region 用于ComboBox
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal List<string> ShowColumnNames
        {
            // Read straight from the ComboBox property, which must be assigned before this
            // property or IsSingleFilter is used.
            get { return this.ComboBox.ShowColumnNames; }
        }
        /// <summary>
        /// 显示Items
        /// </summary>
        public virtual void ShowDropDown() { }

        /// <summary>
        /// 关闭Items
        /// </summary>
        public virtual void CloseDropDown() { this.ComboBox.CloseDropDown(); }
        #endregion 用于ComboBox
        #region 用于TreeView
        /// <summary>
        /// Starts with the Nodes collection of a new hsTreeView, so Tv_Nodes is not null before
        /// anything is assigned.
        /// </summary>
        private System.Windows.Forms.TreeNodeCollection nodes = new hsTreeView().Nodes;
        /// <summary>
        /// 获取或设置TreeView的Nodes
        /// </summary>
        [DefaultValue("")]
        [Description("获取或设置TreeView的Nodes")]
        [Category("Data")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [MergableProperty(false)]
        internal virtual System.Windows.Forms.TreeNodeCollection Tv_Nodes
        {
            get { return this.nodes; }
            set { this.nodes = value; }
        }

        #endregion 用于TreeView
        #region 用于ListView
        /// <summary>
        /// The collection is bound to its own new hsComposeComboBoxListView, which owns the items
        /// added through Lv_Items.
        /// </summary>
        private System.Windows.Forms.ListView.ListViewItemCollection listItemCollection = new System.Windows.Forms.ListView.ListViewItemCollection(new hsComposeComboBoxListView());
        /// <summary>
        /// 获取或设置ListView的Items
        /// </summary>
        [Editor("System.Windows.Forms.Design.ListViewItemCollectionEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [Description("获取或设置ListView的Items")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Data")]
        [Browsable(false)]
        [MergableProperty(false)]
        internal virtual System.Windows.Forms.ListView.ListViewItemCollection Lv_Items
        {
            get { return listItemCollection; }
            // Assignments are ignored; with Content serialization the designer adds items to the
            // existing collection instead of replacing it.
            set { }
        }
        #endregion 用于ListView
        #endregion LBFrequentlyQueryControl对外提供的属性源

        #region 此Control自己的属性、方法
        private bool _AllowEmpty = true;
        /// <summary>
        /// Starts at -1; this class stores the value, but SelectDefault does nothing with it.
        /// </summary>
        private int _DefaultSelect = -1;
        /// <summary>
        /// _KeyName, _Excludes and _Includes start empty, and this class only stores them.
        /// </summary>
        private string _KeyName = "";
        private string _AllItemCaption = "全选";
        private string _AllItemValue = "-1";
        private string _Excludes = "";
        private string _Includes = "";
        /// <summary>
        /// Default join string for DisplayTextJoinStr; _DisplayValueJoinStr defaults to the same
        /// comma.
        /// </summary>
        private string displayTextJoinStr = ",";
        private string _DisplayValueJoinStr = ",";
        /// <summary>
        /// This class only stores these three callbacks; none of its own members invoke them.
        /// </summary>
        public DisplayTextDele displayTextDele;
        public DisplayValueDele displayValueDele;
        public CompareDele compareDele;

        /// <summary>
        /// The hosted control goes to ToolStripControlHost and is what the Control property returns
        /// in SetWidth and SetHeight.
        /// </summary>
        public hsComboBoxControlHost(Control ctrl)
            : base(ctrl)
        {

        }

        void hsComboBoxControlHost_GotFocus(object sender, System.EventArgs e)
        {

        }
        void hsComboBoxControlHost_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Always false in this class, whatever the state of the hosted control's handle.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal virtual bool IsHandleCreated { get { return false; } }
        internal virtual int _ItemCount { get; set; }

        #region 用于ComboBox
        /// <summary>
        /// Source of ShowColumnNames, HasPart, the pin-yin settings and CloseDropDown; those
        /// members throw NullReferenceException while it is null.
        /// </summary>
        public hsComboBox ComboBox { get; set; }

        #endregion 用于ComboBox
        #region 用于Grid
        /// <summary>
        /// Drop-down whose size SetWidth and SetHeight drive; while it is null, both methods do
        /// nothing.
        /// </summary>
        internal hsToolStripDropDown dropDown { get; set; }

        #endregion 用于Grid
        #region 用于ListView
        /// <summary>
        /// 获取或设置元素列表的编辑状态。
        /// </summary>
        public virtual bool AllowEmpty
        {
            get { return this._AllowEmpty; }
            set { this._AllowEmpty = value; }
        }

        /// <summary>
        /// Like IsHandleCreated, fixed at false here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal virtual bool HasFocus { get { return false; } }
        /// <summary>
        /// 获取或设置默认选项。
        /// </summary>
        public virtual int DefaultSelect
        {
            get
            {
                return this._DefaultSelect;
            }
            set
            {
                this._DefaultSelect = value;
            }
        }
        /// <summary>
        /// 选择默认选项。
        /// </summary>
        public virtual void SelectDefault()
        {

        }
        /// <summary>
        /// 获取或设置是否显示复选框。
        /// </summary>
        public virtual bool ShowCheckBoxes
        {
            get
            {
                return this._ShowCheckBoxes;
            }
            set
            {
                this._ShowCheckBoxes = value;
            }
        }
        #endregion 用于ListView
        #region ILookupElement

        /// <summary>
        /// 获取或设置列表的项数组。
        /// </summary>
        public virtual DataTable DataSourceEx { get; set; }
        /// <summary>
        /// 获取或设置主键列的键名。
        /// </summary>
        public virtual string KeyName
        {
            get
            {
                return this._KeyName;
            }
            set
            {
                this._KeyName = value;
            }
        }
        /// <summary>
        /// 创建一个实体
        /// </summary>
        /// <returns></returns>
        public virtual object CreatNew()
        {
            return null;
        }
        internal virtual bool ReadOnly { get; set; }
        /// <summary>
        /// 获取或设置是否显示“空”选项。
        /// </summary>
        public virtual bool InsertNullItem
        {
            get
            {
                return this._InsertNullItem;
            }
            set
            {
                this._InsertNullItem = value;
            }
        }
        /// <summary>
        /// 获取或设置是否显示“全选”选项。
        /// </summary>
        public virtual bool AllItemVisible
        {
            get
            {
                return this._AllItemVisible;
            }
            set
            {
                this._AllItemVisible = value;
            }
        }
        /// <summary>
        /// 获取或设置“全选”选项的标题。
        /// </summary>
        public virtual string AllItemCaption
        {
            get
            {
                return this._AllItemCaption;
            }
            set
            {
                this._AllItemCaption = value;
            }
        }
        /// <summary>
        /// 获取或设置“全选”选项的值。
        /// </summary>
        internal virtual string AllItemValue
        {
            get
            {
                return this._AllItemValue;
            }
            set
            {
                this._AllItemValue = value;
            }
        }
        /// <summary>
        /// 获取或设置需剔除项。
        /// </summary>
        public virtual string Excludes
        {
            get
            {
                return this._Excludes;
            }
            set
            {
                this._Excludes = value;
            }
        }
        /// <summary>
        /// 获取或设置包含项。
        /// </summary>
        public virtual string Includes
        {
            get
            {
                return this._Includes;
            }
            set
            {
                this._Includes = value;
            }
        }

        /// <summary>
        /// 处理数据。
        /// </summary>
        internal virtual void ProcessData()
        {

        }

        /// <summary>
        /// 初始化数据。
        /// </summary>
        /// <param name="isProcessData"></param>
        public virtual void InitData(bool isProcessData = true)
        {

        }

        [Category("Data")]
        [DefaultValue(",")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("连接符号")]
        public string DisplayTextJoinStr
        {
            get
            {
                return this.displayTextJoinStr;
            }
            set
            {
                this.displayTextJoinStr = value;
            }
        }
        [Category("Data")]
        [DefaultValue(",")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("取值时候的连接符号（必须是单字符）")]
        internal string DisplayValueJoinStr
        {
            get
            {
                return this._DisplayValueJoinStr;
            }
            set
            {
                this._DisplayValueJoinStr = value;
            }
        }
        /// <summary>
        /// 获取或设置选中项值。
        /// </summary>
        public virtual string ValueEx { get; set; }

        /// <summary>
        /// 保存数据 设置值
        /// value：值
        /// defaultSort： 是否对值进行排序(加sort)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="defaultSort"></param>/// 
        public virtual void SetValue(string value, bool defaultSort = true)
        {

        }
        #endregion ILookupElement

        #region 设置大小

        /// <summary>
        /// Sets the three widths in one call so the drop-down, host and hosted control stay in
        /// step.
        /// </summary>
        public void SetWidth(int _Width) 
        {
            // Without a drop-down there is nothing to size, so the host keeps its current width.
            if (dropDown == null) return;
            dropDown.Width = _Width;
            // The host and hosted control are made 2 pixels narrower than the drop-down, so
            // SetWidth(200) gives 200 for the drop-down and 198 for both of them.
            this.Width = _Width - 2;
            this.Control.Width = _Width-2;
        }
        public void SetHeight(int _Height) 
        {
            if (dropDown == null) return;
            dropDown.Height = _Height;
            // Unlike the width, the height is applied unchanged to all three.
            this.Height = _Height;
            this.Control.Height = _Height;
        }
        #endregion 设置大小

        public virtual string Select(List<string> keys, ref List<hsComboBoxListViewSortItem> list, bool isCheck = false)
        {
            return "not implement!";
        }
        /// <summary>
        /// Empty in this class; text, defaultSort and isSelected have no effect.
        /// </summary>
        internal virtual void SingleSelectByText(string text, bool defaultSort = true, bool isSelected = true)
        {

        }

        /// <summary>
        /// Returns -1 for every text in this class, as if nothing matched.
        /// </summary>
        internal virtual int GetSingleSelectIndexByText(string text)
        {
            return -1;
        }

        /// <summary>
        /// The base versions return new empty lists, so callers can iterate without a null check.
        /// </summary>
        internal virtual List<int> GetSelectItemIndexs()
        {
            return new List<int>();
        }

        internal virtual List<ListViewItem> GetSelectItems()
        {
            return new List<ListViewItem>();
        }

        internal virtual Color GetItemForeColor(ListViewItem item)
        {
            // The base version just reads the item's own ForeColor; a null item throws
            // NullReferenceException.
            return item.ForeColor;
        }

        internal string[] SingleSelectSplit(string text)
        {
            // Splits on one or more spaces, so "ab  cd" gives "ab" and "cd"; a leading space
            // yields an empty first element, because Regex.Split keeps the text before the first
            // match.
            return Regex.Split(text, "[" + SingleSelectChar + "]+");
        }

        /// <summary>
        /// Returns true as soon as one shown column of the row matches the terms through
        /// ComboBox.HasPart. When none matches and pin-yin is enabled, the terms are upper-cased
        /// and tested against the pin-yin column paired with each entry of PinYinColumnNames.
        /// </summary>
        internal bool IsSingleFilter(string text, string[] ss, System.Data.DataRow row)
        {
            // Starts false, so a row is rejected when there are no shown columns and pin-yin is
            // off.
            bool result = false;
            foreach (string columnName in this.ShowColumnNames)
            {
                // ToString turns DBNull into an empty string, so null cells are tested as empty
                // text.
                if (this.ComboBox.HasPart(row[columnName].ToString(), ss)) { result = true; break; }
            }

            // Pin-yin matching is tried only when no shown column matched, since a match already
            // settles the result.
            if (this.ComboBox.usePinYin && !result)
            {
                // Upper-cased copies go into a new array, so the caller's ss is left as it was.
                string[] pss = new string[ss.Length];
                for (int i = 0; i < ss.Length; i++)
                {
                    // ToUpper uses the current culture, so "zs" becomes "ZS".
                    pss[i] = ss[i].ToUpper();
                }
                foreach (string columnName in this.ComboBox.PinYinColumnNames)
                {
                    // GetPinYinColumnName maps each listed column to the row column that holds its
                    // pin-yin text; that column must exist in the row, or the DataRow indexer
                    // throws ArgumentException.
                    if (this.ComboBox.HasPart(row[this.ComboBox.GetPinYinColumnName(columnName)].ToString(), pss)) 
                    { result = true; break; }
                }
            }
            return result;
        }

        /// <summary>
        /// The focus and selection members from here on have empty bodies in this class, so calling
        /// them on a plain hsComboBoxControlHost has no effect.
        /// </summary>
        internal virtual void FocusedItem()
        {

        }

        /// <summary>
        /// 设置焦点位置
        /// </summary>
        /// <param name="index"></param>
        internal virtual void FocusedItem(int index)
        {

        }

        /// <summary>
        /// 清除焦点位置
        /// </summary>
        internal virtual void ClearFocusedItem()
        {

        }

        /// <summary>
        /// 设置index位置选中Item
        /// </summary>
        /// <param name="index"></param>
        internal virtual void SelectSingle(int index, bool isSelected = true)
        {

        }

        /// <summary>
        /// 设置indexs集合中位置 选中  或 取消选中 Item
        /// </summary>
        /// <param name="indexs"></param>
        /// <param name="selected"></param>
        internal virtual void SelectMultiple(List<int> indexs, bool selected = false)
        {

        }

        /// <summary>
        /// 设置ComboBox上方向键up后的值、value
        /// </summary>
        internal virtual void SetSingleUpText()
        {

        }

        /// <summary>
        /// 设置ComboBox下方向键down后的值、value
        /// </summary>
        internal virtual void SetSingleDownText()
        {

        }

        /// <summary>
        /// 设置ComboBox上方向键up后的值、value
        /// </summary>
        internal virtual void SelectSingleUp()
        {

        }

        /// <summary>
        /// 设置ComboBox下方向键down后的值、value
        /// </summary>
        internal virtual void SelectSingleDown()
        {

        }

        /// <summary>
        /// 设置ComboBox多选时Up后的值、value
        /// </summary>
        internal virtual void SelectMultipleUp()
        {

        }

        /// <summary>
        /// 设置ComboBox多选时Down后的值、value
        /// </summary>
        internal virtual void SelectMultipleDown()
        {

        }

        /// <summary>
        /// 设置ComboBox多选时Pageup后的值、value
        /// </summary>
        internal virtual void PageUp()
        {

        }

        /// <summary>
        /// 设置ComboBox多选时Pagedown后的值、value
        /// </summary>
        internal virtual void PageDown()
        {

        }

        /// <summary>
        /// 多选时用于改变CurrentChecked
        /// </summary>
        internal virtual void ChangeCurrentCheckedState()
        {

        }

        /// <summary>
        /// Another empty hook; no member of this class calls it.
        /// </summary>
        internal virtual void DataChanged()
        {

        }

        internal virtual List<int> ValueIndexs { get; set; }

        /// <summary>
        /// The mouse-move and item-checked add and remove pairs are empty here as well, so calling
        /// them in any order changes nothing in this class.
        /// </summary>
        internal virtual void AddMouseMove()
        {

        }

        internal virtual void RemoveMouseMove()
        {

        }

        internal virtual void AddItemChecked()
        {

        }

        internal virtual void RemoveItemChecked()
        {

        }

        /// <summary>
        /// 选中当前项，用于鼠标移到此控件是选中
        /// </summary>
        internal virtual void SelectSingleCurrent()
        {

        }

        /// <summary>
        /// 选中所有
        /// </summary>
        internal virtual void SelectAll()
        {

        }

        /// <summary>
        /// 设置此控件获得焦点
        /// </summary>
        internal virtual void SetFocus()
        {

        }

        /// <summary>
        /// Does nothing in this class; Lv_ColumnStyles and ColumnsWidthList are left as they are.
        /// </summary>
        internal virtual void ClearColumns()
        {

        }

        #endregion 此Control自己的属性、方法
    }
}
