/*
 * Lets the user filter one grid column in one of two ways: by ticking the distinct values found in
 * the bound table (basic), or by chaining string comparison conditions (advanced). Init runs on
 * Load and fills the checklist and/or the condition editors, restoring them from the column's
 * current single filter. It then shows the right panel. btnToggle.Tag is the shared bool that
 * records which panel is active (true means advanced). On OK, the active panel is turned into a
 * SetFilter of unchecked values or a FilterGroup of StringFilters, which replaces the column's
 * Filters. Cancel leaves Filters untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 列值过滤器窗体 。 工作在hsDataGridView环境下有数据绑定，对象支持Filter接口
    /// </summary>
    internal partial class ColumnFilterForm : Form
    {
        #region fields

        /// <summary>
        /// Its Filters list is read to restore the previous choice and is overwritten on OK; its
        /// Column gives the grid, header text, value type and bound property name.
        /// </summary>
        private DataGridViewFilterColumn filterColumn;

        /// <summary>
        /// Advanced editors in creation order; each editor's name ends in its 1-based position in
        /// this list, which editor_SelectedIndexChanged parses back.
        /// </summary>
        private List<FilterValueEditor> filterValueEditors;

        /// <summary>
        /// Decides which of InitBasic and InitAdv run and which panels and buttons SetUIVisible
        /// shows.
        /// </summary>
        private FilterDisplayMode filterDisplayMode;

        /// <summary>
        /// Distinct text values of the column; once filled, index 0 is the "(全选)" entry, matching
        /// index 0 of checkedListBox1.
        /// </summary>
        private List<BasicBindItem> basicBindItems = new List<BasicBindItem>();

        #endregion fields

        #region constructor

        /// <summary>
        /// 初始化ColumnFilterForm实例
        /// </summary>
        public ColumnFilterForm(DataGridViewFilterColumn filterColumn, FilterDisplayMode filterDisplayMode)
        {
            InitializeComponent();

            // Cancel is the default result so any close other than through btnOk_Click reports
            // Cancel.
            this.DialogResult = DialogResult.Cancel;

            this.filterValueEditors = new List<FilterValueEditor>();

            // Provisional layout only; SetUIVisible sets the real panel visibility after Load.
            pnlAdv.Visible = false;
            pnlBasic.Visible = true;

            this.filterColumn = filterColumn;
            this.filterDisplayMode = filterDisplayMode;
        }

        #endregion constructor

        #region UI events

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Tag is only assigned in SetUIVisible and SetDefaultDisplayModeUIVisible, so this
            // unboxing relies on Load having run Init first.
            bool filterMode = (bool)btnToggle.Tag;
            IFilterBase filter = filterMode ? SerializeAdvFilter() : SerializeBasicFilter();
            // Clearing before adding leaves exactly one filter, the shape InitBasic and InitAdv
            // look for (Filters.Count == 1) when the form is opened again.
            this.filterColumn.Filters.Clear();
            this.filterColumn.Filters.Add(filter);

            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnToggle_Click(object sender, EventArgs e)
        {
            // The button is only visible in Default mode, so switching panels happens only there.
            SetDefaultDisplayModeUIVisible(!(bool)btnToggle.Tag);
        }

        /// <summary>
        /// Keeps the select-all item at index 0 consistent with the value items; SetItemChecked
        /// does not change the selection, so the changes made here do not re-enter this handler.
        /// </summary>
        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selIndex = checkedListBox1.SelectedIndex;
            // Select-all was chosen: copy its checked state onto every value item.
            if (selIndex == 0)
            {
                BasicBindItem item = (BasicBindItem)checkedListBox1.SelectedItem;
                bool state = checkedListBox1.GetItemChecked(selIndex);
                for (int i = 1; i < checkedListBox1.Items.Count; i++)
                {
                    checkedListBox1.SetItemChecked(i, state);
                }
            }
            else if (selIndex > 0)
            {
                BasicBindItem item = (BasicBindItem)checkedListBox1.SelectedItem;
                bool state = checkedListBox1.GetItemChecked(selIndex);
                if (state)
                {
                    // CheckedItems counts only checked items and item 0 is unchecked here, so this
                    // equals Items.Count - 1 exactly when every value item is checked, e.g. 4
                    // items with items 1–3 checked gives 3 == 3.
                    int checkedCount = checkedListBox1.CheckedItems.Count;
                    if (checkedCount == checkedListBox1.Items.Count - 1 && (!checkedListBox1.GetItemChecked(0)))
                    {
                        // make all selection checkbox checked
                        checkedListBox1.SetItemChecked(0, true);
                    }
                }
                else
                {
                    // make all selection checkbox unchecked
                    if (checkedListBox1.GetItemChecked(0))
                    {
                        // Unchecking any single value clears select-all but leaves the other
                        // values as they are.
                        checkedListBox1.SetItemChecked(0, false);
                    }
                }
            }
        }

        #endregion UI events

        #region methods

        /// <summary>
        /// Linear search by exact, case-sensitive name; returns -1 for a null collection or when no
        /// property matches.
        /// </summary>
        private int GetPropertyIndex(PropertyDescriptorCollection propCollection, string propertyName)
        {
            if (propCollection == null)
            {
                return -1;
            }

            int i = 0;
            while (i < propCollection.Count && propCollection[i].Name != propertyName)
            {
                i++;
            }

            if (i == propCollection.Count)
            {
                return -1;
            }
            else
            {
                return i;
            }
        }

        /// <summary>
        /// Each early return below happens before any item is added, so the checklist stays empty
        /// and OK would save an empty set filter.
        /// </summary>
        private void InitBasic()
        {
            basicBindItems.Clear();

            // The column must belong to an hsDataGridView, because GetDataView supplies the rows.
            hsDataGridView dataGridView = this.filterColumn.Column.DataGridView as hsDataGridView;
            if (dataGridView == null)
            {
                return;
            }

            object dataSource = dataGridView.DataSource;
            if (dataSource == null)
            {
                return;
            }

            CurrencyManager currencyManager = dataGridView.BindingContext[dataSource, dataGridView.DataMember] as CurrencyManager;
            if (currencyManager == null)
            {
                return;
            }

            PropertyDescriptorCollection itemProperties = currencyManager.GetItemProperties();
            // Confirms the column's DataPropertyName is a property of the bound list before rows
            // are read by that name.
            int propertyIndex = GetPropertyIndex(itemProperties, this.filterColumn.Column.DataPropertyName);
            if (propertyIndex == -1)
            {
                return;
            }

            DataView dataView = dataGridView.GetDataView();
            if (dataView == null)
            {
                return;
            }

            // Reads every row of the underlying table, not only rows visible in the view, so
            // values hidden by the current filter still appear and can be re-checked.
            for (int i = 0; i < dataView.Table.Rows.Count; i++)
            {
                DataRow row = dataView.Table.Rows[i];
                // Reading fields of a deleted DataRow throws DeletedRowInaccessibleException, so
                // such rows are skipped.
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                object value = row[itemProperties[propertyIndex].Name];
                // Convert.ToString turns null and DBNull into an empty string, so missing values
                // show up as one blank item.
                basicBindItems.Add(new BasicBindItem { Value = Convert.ToString(value), FormattedValue = Convert.ToString(value) });
            }

            //去重处理
            basicBindItems = basicBindItems.Distinct().ToList(); 
            // if not exists, will cause exception when select item.
            checkedListBox1.Items.Clear();

            // Distinct above compares items by Value through BasicBindItem's equality, keeping the
            // first occurrence of each text in row order.
            if (basicBindItems.Count > 0)
            {
                // insert all selection item
                basicBindItems.Insert(0, new BasicBindItem { Value = "AllSelected", FormattedValue = "(全选)" });

                // Items are added as BasicBindItem, so the list shows ToString, which is
                // FormattedValue.
                foreach (BasicBindItem item in basicBindItems)
                {
                    checkedListBox1.Items.Add(item);
                }
                // Subscribed before SelectedIndex is set so the next lines run the handler; Init
                // runs this once per Load, so it is attached once.
                checkedListBox1.SelectedIndexChanged += this.checkedListBox1_SelectedIndexChanged;

                // select 'all selection' item and set checked by default
                checkedListBox1.SetItemChecked(0, true);
                // Selecting index 0 raises SelectedIndexChanged, and the handler copies item 0's
                // checked state (true) to every value, so all values start checked.
                checkedListBox1.SelectedIndex = 0;

                // handle setfilter restriction
                if (filterColumn.Filters.Count == 1 && filterColumn.Filters[0] is ISetFilter)
                {
                    // Restores a saved set filter by unchecking each value whose state is false;
                    // the text is parsed exactly as SerializeBasicFilter parsed it, so the lookup
                    // keys match.
                    if (IsNumric())
                    {
                        bool findItem = false;
                        SetFilter<double?> setFilter = filterColumn.Filters[0] as SetFilter<double?>;
                        for (int i = 1; i < checkedListBox1.Items.Count; i++)
                        {
                            BasicBindItem item = (BasicBindItem)checkedListBox1.Items[i];
                            double value = 0;
                            // Text that does not parse gives 0, the same key SerializeBasicFilter
                            // stored for it.
                            double.TryParse(item.Value, out value);
                            if (!setFilter.GetItemState(value))
                            {
                                checkedListBox1.SetItemChecked(i, false);
                                findItem = true;
                            }
                        }

                        // Any restored exclusion means not all values are checked, so select-all
                        // is cleared.
                        if (findItem)
                        {
                            checkedListBox1.SetItemChecked(0, false);
                        }
                    }
                    else if (filterColumn.Column.ValueType == typeof(DateTime) || filterColumn.Column.ValueType == typeof(DateTime?))
                    {
                        bool findItem = false;
                        SetFilter<DateTime?> setFilter = filterColumn.Filters[0] as SetFilter<DateTime?>;
                        for (int i = 1; i < checkedListBox1.Items.Count; i++)
                        {
                            BasicBindItem item = (BasicBindItem)checkedListBox1.Items[i];
                            DateTime value = DateTime.MinValue;
                            // Unparseable text gives DateTime.MinValue, matching what
                            // SerializeBasicFilter stored.
                            DateTime.TryParse(item.Value, out value);
                            if (!setFilter.GetItemState(value))
                            {
                                checkedListBox1.SetItemChecked(i, false);
                                findItem = true;
                            }
                        }

                        if (findItem)
                        {
                            checkedListBox1.SetItemChecked(0, false);
                        }
                    }
                    else
                    {
                        bool findItem = false;
                        SetFilter<string> setFilter = filterColumn.Filters[0] as SetFilter<string>;
                        for (int i = 1; i < checkedListBox1.Items.Count; i++)
                        {
                            BasicBindItem item = (BasicBindItem)checkedListBox1.Items[i];
                            if (!setFilter.GetItemState(item.Value))
                            {
                                checkedListBox1.SetItemChecked(i, false);
                                findItem = true;
                            }
                        }

                        if (findItem)
                        {
                            checkedListBox1.SetItemChecked(0, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the advanced panel while editors are added and laid out, then restores its earlier
        /// visibility.
        /// </summary>
        private void InitAdv()
        {
            bool visible = pnlAdv.Visible;
            pnlAdv.Visible = true;

            // The first editor is always created and is reused for subfilter 0 when an earlier
            // group is restored.
            FilterValueEditor editor = AddFilterValueEditor();
            // Only a previous FilterGroup<string> is restored, with one editor per subfilter;
            // otherwise a single blank editor is left.
            if (filterColumn.Filters.Count == 1 && filterColumn.Filters[0] is IFilterGroup)
            {
                FilterGroup<string> filterGroup = filterColumn.Filters[0] as FilterGroup<string>;
                if (filterGroup != null)
                {
                    FilterValueEditor valueEditor = null;
                    for (int i = 0; i < filterGroup.FiltersCount; i++)
                    {
                        if (i == 0)
                        {
                            valueEditor = editor;
                        }
                        else
                        {
                            valueEditor = AddFilterValueEditor();
                        }

                        // The operator at i + 1 joins subfilters i and i + 1 and is stored on
                        // editor i, which is where SerializeAdvFilter reads it: for A AND B OR C,
                        // editor 1 gets AND, editor 2 gets OR, and editor 3 gets none.
                        if (i != filterGroup.FiltersCount - 1)
                        {
                            valueEditor.FilterOperator = filterGroup.GetOperatorAt(i + 1);
                        }

                        var subfilter = filterGroup.GetFilterAt(i) as StringFilter;
                        valueEditor.SetComparisonOperator(subfilter.ComparisonOperator.ToString());
                        valueEditor.SetFilterValue(subfilter.Value);

                        // Every editor gets the handler, so a change in the last one appends a new
                        // blank editor.
                        valueEditor.SelectedIndexChanged += this.editor_SelectedIndexChanged; 
                    }
                }
            }
            else
            {
                editor.SelectedIndexChanged += this.editor_SelectedIndexChanged;
            }

            pnlAdv.Visible = visible;
        }

        /// <summary>
        /// AutoScroll is turned off while the editor is added and laid out by DoLayout, then turned
        /// back on.
        /// </summary>
        private FilterValueEditor AddFilterValueEditor(bool setfocus = false)
        {
            pnlEditors.AutoScroll = false;

            FilterValueEditor filterValueEditor = new FilterValueEditor();
            // Count + 1 is read before the add, so the name's number equals the editor's 1-based
            // position, e.g. the third editor is "filterValueEditor_3".
            filterValueEditor.Name = "filterValueEditor_" + (filterValueEditors.Count + 1);
            filterValueEditor.ValueType = typeof(string);
            filterValueEditors.Add(filterValueEditor);
            pnlEditors.Controls.Add(filterValueEditor);
            pnlEditors.DoLayout(true);

            pnlEditors.AutoScroll = true;
            filterValueEditor.Visible = true;

            // Only the handler path passes true, moving focus to the newly appended editor.
            if (setfocus && filterValueEditor.CanFocus)
            {
                filterValueEditor.Focus();
            }

            return filterValueEditor;
        }

        private void editor_SelectedIndexChanged(object sender, EventArgs e)
        {
            FilterValueEditor filterValueEditor = sender as FilterValueEditor;
            var editorName = filterValueEditor.Name;
            // Parses the number after the first underscore, e.g. "filterValueEditor_3" gives 3;
            // equality with Count means the last editor changed.
            int index = int.Parse(editorName.Substring(editorName.IndexOf("_") + 1));
            if (index == filterValueEditors.Count)
            {
                // Keeps one spare editor at the end; changing editor 2 of 3 adds nothing, but
                // changing editor 3 adds editor 4.
                FilterValueEditor fve = AddFilterValueEditor(true);
                fve.SelectedIndexChanged += this.editor_SelectedIndexChanged;
            }
        }

        private void Init()
        {
            // Fills the {0} placeholder from the designer text with the header; Init runs once per
            // Load, so the placeholder is consumed once.
            lblCol.Text = string.Format(lblCol.Text, filterColumn.Column.HeaderText);

            switch (filterDisplayMode)
            {
                case FilterDisplayMode.Basic:
                    InitBasic();
                    break;
                case FilterDisplayMode.Advanced:
                    InitAdv();
                    break;
                // Default builds both panels so btnToggle can switch between them without
                // rebuilding.
                case FilterDisplayMode.Default:
                default:
                    InitBasic();
                    InitAdv();
                    break;
            }
            SetUIVisible();
        }

        /// <summary>
        /// Listed integer and floating types (double, float, decimal, int, long, Int16 and their
        /// nullable forms) share the SetFilter&lt;double?&gt; path; any other type, such as byte,
        /// falls to the DateTime check or the string path.
        /// </summary>
        private bool IsNumric()
        {
            if (filterColumn.Column.ValueType == typeof(double) || filterColumn.Column.ValueType == typeof(double?) 
                || filterColumn.Column.ValueType == typeof(float) || filterColumn.Column.ValueType == typeof(float?) 
                || filterColumn.Column.ValueType == typeof(decimal?) || filterColumn.Column.ValueType == typeof(decimal) 
                || filterColumn.Column.ValueType == typeof(int?) || filterColumn.Column.ValueType == typeof(int)
                || filterColumn.Column.ValueType == typeof(long?) || filterColumn.Column.ValueType == typeof(long) 
                || filterColumn.Column.ValueType == typeof(Int16) || filterColumn.Column.ValueType == typeof(Int16?))
            {
                return true;
            }
            return false;
        }

        private void Locate()
        {
            DataGridView dataGridView = filterColumn.Column.DataGridView;
            // Places the form relative to the screen point of the grid's Location, shifted right
            // and down by the header height plus 10, e.g. a 23-pixel header gives an offset of
            // 33,33.
            Point location = dataGridView.PointToScreen(dataGridView.Location);
            location.Offset(dataGridView.ColumnHeadersHeight + 10, dataGridView.ColumnHeadersHeight + 10);
            this.StartPosition = FormStartPosition.Manual;
            this.Location = location;
        }

        /// <summary>
        /// Editors without a comparison operator, including the trailing spare one, are skipped; if
        /// none qualify the result is an empty group.
        /// </summary>
        private IFilterBase SerializeAdvFilter()
        {
            FilterGroup<string> filterGroup = new FilterGroup<string>();
            FilterValueEditor prevEditor = null;
            foreach (FilterValueEditor editor in this.filterValueEditors)
            {
                if (editor.HasComparisonOperator)
                {
                    StringFilter filter = new StringFilter();
                    filter.ComparisonOperator = (StringFilterComparisonOperator)editor.GetComparisonOperator();
                    filter.Value = (string)editor.GetValue();
                    // The first filter takes its own editor's operator, and each later one takes
                    // the previous included editor's operator, matching how InitAdv stored
                    // GetOperatorAt(i + 1) on editor i.
                    filterGroup.AddFilter(prevEditor == null ? editor.FilterOperator : prevEditor.FilterOperator, filter);
                    prevEditor = editor;
                }
            }
            return filterGroup;
        }

        /// <summary>
        /// Only unchecked values are added, each with state false, so the set lists exclusions; if
        /// everything is checked the filter is empty. Index 0 (select-all) is skipped by starting
        /// at 1.
        /// </summary>
        private IFilterBase SerializeBasicFilter()
        {
            if (IsNumric())
            {
                SetFilter<double?> setFilter = new SetFilter<double?>();
                for (int i = 1; i < checkedListBox1.Items.Count; i++)
                {
                    BasicBindItem item = (BasicBindItem)checkedListBox1.Items[i];
                    if (!checkedListBox1.GetItemChecked(i))
                    {
                        double value = 0;
                        // Unparseable text is stored as 0, the same key InitBasic looks up when
                        // restoring.
                        double.TryParse(item.Value, out value);
                        setFilter.AddItem(value);
                        setFilter.SetItemState(value, false);
                    }
                }
                return setFilter;
            }
            else if (filterColumn.Column.ValueType == typeof(DateTime) || filterColumn.Column.ValueType == typeof(DateTime?))
            {
                SetFilter<DateTime?> setFilter = new SetFilter<DateTime?>();
                for (int i = 1; i < checkedListBox1.Items.Count; i++)
                {
                    BasicBindItem item = (BasicBindItem)checkedListBox1.Items[i];
                    if (!checkedListBox1.GetItemChecked(i))
                    {
                        DateTime value = DateTime.MinValue;
                        // Parsing uses the same current-culture text that Convert.ToString
                        // produced in InitBasic.
                        DateTime.TryParse(item.Value, out value);
                        setFilter.AddItem(value);
                        setFilter.SetItemState(value, false);
                    }
                }
                return setFilter;
            }
            else
            {
                SetFilter<string> setFilter = new SetFilter<string>();
                for (int i = 1; i < checkedListBox1.Items.Count; i++)
                {
                    BasicBindItem item = (BasicBindItem)checkedListBox1.Items[i];
                    if (!checkedListBox1.GetItemChecked(i))
                    {
                        string value = item.Value;
                        setFilter.AddItem(value);
                        setFilter.SetItemState(value, false);
                    }
                }
                return setFilter;
            }
        }

        /// <summary>
        /// Sets btnToggle.Tag, which btnOk_Click reads: Basic and Advanced fix it and hide the
        /// toggle, and Default starts on the basic panel.
        /// </summary>
        private void SetUIVisible()
        {
            switch (filterDisplayMode)
            {
                case FilterDisplayMode.Basic:
                    pnlBasic.Visible = true;
                    pnlAdv.Visible = false;
                    btnToggle.Visible = false;
                    btnToggle.Tag = false;
                    break;
                case FilterDisplayMode.Advanced:
                    pnlAdv.Visible = true;
                    pnlBasic.Visible = false;
                    btnToggle.Visible = false;
                    btnToggle.Tag = true;
                    break;
                case FilterDisplayMode.Default:
                default:
                    SetDefaultDisplayModeUIVisible(false);
                    break;
            }
        }

        private void SetDefaultDisplayModeUIVisible(bool visibleAdv)
        {
            pnlBasic.Visible = !visibleAdv;
            pnlAdv.Visible = visibleAdv;
            // The button names the panel it would switch to, so it reads "基本..." while the
            // advanced panel is shown.
            btnToggle.Text = visibleAdv ? "基本..." : "高级...";
            btnToggle.Tag = visibleAdv;
        }

        #endregion methods

        #region windows forms messages

        /// <summary>
        /// All data-dependent setup runs here rather than in the constructor, so it happens when
        /// the form is shown.
        /// </summary>
        private void ColumnFilterForm_Load(object sender, EventArgs e)
        {
            Init();
        }

        #endregion

        #region inner class

        /// <summary>
        /// Checklist item whose ToString supplies the display text; equality compares Value only,
        /// with ordinal string ==.
        /// </summary>
        internal struct BasicBindItem : IEqualityComparer<BasicBindItem>
        {
            public string FormattedValue { get; set; }

            public string Value { get; set; }

            public override string ToString()
            {
                return FormattedValue;
            }

            public override bool Equals(object obj)
            {
                if (obj == null || obj.GetType() != typeof(BasicBindItem))
                    return false;
                var son = (BasicBindItem)obj;
                // Delegates to the IEqualityComparer overload, so both Equals paths compare only
                // Value.
                return this.Equals(this, son);
            }

            /// <summary>
            /// The hash uses FormattedValue, which InitBasic always sets to the same text as Value,
            /// so items with equal Values hash alike for Distinct; it returns 0 when either
            /// property is null.
            /// </summary>
            public override int GetHashCode()
            {
                if (Value == null || FormattedValue == null)
                    return 0;
                return FormattedValue.GetHashCode();
            }

            public bool Equals(BasicBindItem x, BasicBindItem y)
            {
                return x.Value == y.Value;
            }

            public int GetHashCode(BasicBindItem obj)
            {
                return obj.GetHashCode();
            }
        }
        #endregion
    }
}
