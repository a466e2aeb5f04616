/*
 * Shows the rows of a DataTable as combo box items and exposes the chosen row's key column as
 * Value. DataSource keeps a DataTable, or a copy of a DataView, in dataSourceEx. FillItems
 * rebuilds base.Items from those rows, filtered by Includes, Excludes and typed keys, and records
 * each item's table row in itemRows; SelectedRow, Value and the Get/Set methods use itemRows to
 * map SelectedIndex back to a row. The filling flag silences ValueChanged during rebuilds, and
 * FireValueChanged raises the event only when Value differs from lastValue. Colours come from the
 * static defaults, from a theme through HSTheme and CustomTheme, or from the colour properties,
 * and RefreshStyle applies them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The library's combo box over a DataTable: each row is an item shown by the columns named in
    /// VisibleColumnIndexs; Value is the KeyName column of the chosen row (or the typed text when no row
    /// is chosen), GetValueToString reads another column of it. Typing filters the list, DefaultSelect
    /// picks a row when data arrives, ValueChanged tells each change of Value. Colours follow the skin.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DesignTimeVisible(true)]
    [DefaultEvent("ValueChanged")]
    public class hsComboBox : ComboBox, IHSControlBase, IHSSkinBase, ISupportInitialize, IHSSkipSupport
    {
        #region 成员变量
        /// <summary>
        /// Passed to ControlTheme.GetDefaultTheme when CustomTheme is on.
        /// </summary>
        private HSControl_THEME hsTheme;
        private bool useCustomTheme = true;
        /// <summary>
        /// Start from the static defaults; SetControlTheme or the colour properties replace them.
        /// </summary>
        private Color comboBoxBackColor = ControlTheme.Static_ComboBox_BackColor;
        private Color comboBoxForeColor = ControlTheme.Static_ComboBox_ForeColor;
        private Color disabledComboBoxBackColor = ControlTheme.Static_ComboBox_DisabledBackColor;
        private Color disabledComboBoxForeColor = ControlTheme.Static_ComboBox_DisabledForeColor;

        /// <summary>
        /// The object as given; dataSourceEx is the table the rows are actually read from.
        /// </summary>
        private object dataSource;
        private DataTable dataSourceEx;
        // Row index in DataSourceEx of each item shown in the list, in list order.
        private readonly List<int> itemRows = new List<int>();
        private string keyName = "";
        private string visibleColumnIndexs = "0";
        private string pinYinColumnIndexs = "";
        private int defaultSelect = -1;
        private ComboBoxDropDown comboBoxDropDown = ComboBoxDropDown.DropDown;
        private bool readOnly;
        /// <summary>
        /// Between BeginInit and EndInit, setting DataSource fills the list but leaves
        /// DefaultSelect to EndInit.
        /// </summary>
        private bool initializing;
        /// <summary>
        /// True only inside FillItems, so clearing and re-adding items does not raise ValueChanged.
        /// </summary>
        private bool filling;
        /// <summary>
        /// Value at the last ValueChanged; starting at "" means the first non-empty Value fires.
        /// </summary>
        private string lastValue = "";
        private char itemsSplitChar = '|';
        private string displayTextJoinStr = " ";
        private string displayValueJoinStr = ",";

        /// <summary>
        /// Optional replacements set by SetDisplayTextDele, SetDisplayValueDele and SetCompareDele
        /// for the display text, the key value and the row match.
        /// </summary>
        private DisplayTextDele displayTextDele;
        private DisplayValueDele displayValueDele;
        private CompareDele compareDele;

        /// <summary>
        /// When true, Contains also searches each pinyin column named by PinYinColumnIndexs.
        /// </summary>
        internal bool usePinYin;
        #endregion

        public hsComboBox()
        {
            // These values equal the DefaultValue attributes, so the designer treats them as
            // defaults.
            this.AllItemCaption = "全选";
            this.AllItemValue = "-1";
            this.Lv_ColumnStyles = new List<ListViewColumnStyle>();
            // TreeNodeCollection and ListViewItemCollection need an owning control, so throwaway
            // TreeView and list view instances supply one.
            this.Tv_Nodes = new TreeView().Nodes;
            this.Lv_Items = new ListView.ListViewItemCollection(new hsComposeComboBoxListView());
            this.EnableInstantValidation = true;
            this.EnableFireCyclicValidate = true;
            this.EnableLostFocusValidate = true;
            this.ShowBottom = true;
            this.ColumnsWidth = "0";
            InitDefault();
        }

        #region 主题
        internal void InitDefault()
        {
            // Resets to the static defaults, dropping any theme or custom colours, then repaints.
            comboBoxBackColor = ControlTheme.Static_ComboBox_BackColor;
            comboBoxForeColor = ControlTheme.Static_ComboBox_ForeColor;
            disabledComboBoxBackColor = ControlTheme.Static_ComboBox_DisabledBackColor;
            disabledComboBoxForeColor = ControlTheme.Static_ComboBox_DisabledForeColor;
            RefreshStyle();
        }

        private void RefreshStyle()
        {
            // Read-only uses the disabled colours even though the control stays Enabled.
            if (this.readOnly || !this.Enabled)
            {
                base.BackColor = disabledComboBoxBackColor;
                base.ForeColor = disabledComboBoxForeColor;
            }
            else
            {
                base.BackColor = comboBoxBackColor;
                base.ForeColor = comboBoxForeColor;
            }
        }

        private void SetControlTheme()
        {
            // In design mode, or when no theme is found, the current colours stay; RefreshStyle
            // still reapplies them, so turning CustomTheme off keeps the colours last taken from a
            // theme.
            if (useCustomTheme && !this.DesignMode)
            {
                ControlTheme controlTheme = ControlTheme.GetDefaultTheme(hsTheme);
                if (controlTheme != null)
                {
                    comboBoxBackColor = controlTheme.ComboBox_BackColor;
                    comboBoxForeColor = controlTheme.ComboBox_ForeColor;
                    disabledComboBoxBackColor = controlTheme.ComboBox_DisabledBackColor;
                    disabledComboBoxForeColor = controlTheme.ComboBox_DisabledForeColor;
                }
            }
            RefreshStyle();
        }

        [DefaultValue(true)]
        [Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            set
            {
                // Only a real change re-reads the theme.
                if (useCustomTheme != value)
                {
                    useCustomTheme = value;
                    SetControlTheme();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            get { return hsTheme; }
            set
            {
                // Every set re-reads the theme, even when the value is unchanged.
                hsTheme = value;
                SetControlTheme();
            }
        }

        public Color ComboBoxBackColor
        {
            get { return comboBoxBackColor; }
            // Each colour setter repaints at once through RefreshStyle.
            set { comboBoxBackColor = value; RefreshStyle(); }
        }

        public Color ComboBoxForeColor
        {
            get { return comboBoxForeColor; }
            set { comboBoxForeColor = value; RefreshStyle(); }
        }

        public Color DisabledComboBoxBackColor
        {
            get { return disabledComboBoxBackColor; }
            set { disabledComboBoxBackColor = value; RefreshStyle(); }
        }

        public Color DisabledComboBoxForeColor
        {
            get { return disabledComboBoxForeColor; }
            set { disabledComboBoxForeColor = value; RefreshStyle(); }
        }

        public Font ComboBoxFont
        {
            get { return this.Font; }
            set { this.Font = value; }
        }

        public int ComboBoxWidth
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Enabling or disabling swaps between the normal and disabled colour pairs.
            RefreshStyle();
        }
        #endregion

        #region 外观和行为属性
        /// <summary>
        /// DropDownList only lets the user pick from the list; the other styles also take typed text.
        /// </summary>
        [DefaultValue(ComboBoxDropDown.DropDown)]
        public ComboBoxDropDown ComboBoxDropDown
        {
            get { return comboBoxDropDown; }
            set
            {
                comboBoxDropDown = value;
                // Only DropDownList maps to ComboBoxStyle.DropDownList; any other value becomes
                // DropDown, so typed text is accepted.
                this.DropDownStyle = value == ComboBoxDropDown.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            // Here ReadOnly only changes colours; OnKeyPress is what blocks typing.
            set { readOnly = value; RefreshStyle(); }
        }

        [DefaultValue(ComboBoxSelectionModel.Single)]
        public ComboBoxSelectionModel ComboBoxSelectionModel { get; set; }

        [DefaultValue(ComboBoxSelectionStyle.List)]
        public ComboBoxSelectionStyle ComboBoxSelectionStyle { get; set; }

        /// <summary>
        /// Ignore makes HasPart match regardless of case; any other value compares ordinally.
        /// </summary>
        [DefaultValue(ComboBoxStringEqualType.Strict)]
        public ComboBoxStringEqualType EqualType { get; set; }

        [DefaultValue("0")]
        public string ColumnsWidth { get; set; }

        [DefaultValue(false)]
        public bool InsertNullItem { get; set; }

        [DefaultValue(false)]
        public bool AllItemVisible { get; set; }

        [DefaultValue("全选")]
        public string AllItemCaption { get; set; }

        [DefaultValue("-1")]
        public string AllItemValue { get; set; }

        [DefaultValue(false)]
        public bool ShowCheckBoxes { get; set; }

        [DefaultValue(false)]
        public bool EnableSelectedStyle { get; set; }

        [DefaultValue(false)]
        public bool IsSupportDropDownListEnter { get; set; }

        /// <summary>
        /// Gates hsComboBoxValidating in OnValidating.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableLostFocusValidate { get; set; }

        [DefaultValue(false)]
        public bool AllowZoom { get; set; }

        [DefaultValue(true)]
        public bool ShowBottom { get; set; }

        [DefaultValue(false)]
        public bool ShowTop { get; set; }

        [Browsable(false)]
        public bool BottomBorderUseWaveLine { get; set; }

        [Browsable(false)]
        public bool EnableInstantValidation { get; set; }

        [Browsable(false)]
        public bool EnableFireCyclicValidate { get; set; }

        [Browsable(false)]
        public string ValidatedSuccessValue { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal List<ListViewColumnStyle> Lv_ColumnStyles { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal TreeNodeCollection Tv_Nodes { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal ListView.ListViewItemCollection Lv_Items { get; private set; }

        /// <summary>
        /// The control the list is shown in (the combo box itself).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Control Control
        {
            get { return this; }
        }

        [Browsable(false)]
        internal bool DropDownVisible
        {
            get { return this.DroppedDown; }
        }

        /// <summary>
        /// Separator used to split Includes, Excludes, the values given to SetValueToString, and
        /// plain items into columns when there is no data source.
        /// </summary>
        [DefaultValue('|')]
        public char ItemsSplitChar
        {
            get { return itemsSplitChar; }
            set { itemsSplitChar = value; }
        }

        /// <summary>
        /// Joins the visible columns in DisplayText: with columns "0,1" and a row ("01", "A") the
        /// item reads "01 A".
        /// </summary>
        [DefaultValue(" ")]
        public string DisplayTextJoinStr
        {
            get { return displayTextJoinStr; }
            set { displayTextJoinStr = value; }
        }

        [Browsable(false)]
        internal string DisplayTextJoinStrUseSingle { get; set; }

        [DefaultValue(",")]
        internal string DisplayValueJoinStr
        {
            get { return displayValueJoinStr; }
            set { displayValueJoinStr = value; }
        }

        /// <summary>
        /// Values of the KeyName column left out of the list (split by ItemsSplitChar).
        /// </summary>
        [DefaultValue("")]
        public string Excludes { get; set; }

        /// <summary>
        /// When set, only rows whose KeyName value is listed here (split by ItemsSplitChar) are shown.
        /// </summary>
        [DefaultValue("")]
        public string Includes { get; set; }
        #endregion

        #region 数据
        /// <summary>
        /// The column whose value of the chosen row is Value.
        /// </summary>
        [DefaultValue("")]
        public string KeyName
        {
            get { return keyName; }
            // Null is stored as "", so KeyColumn falls back to the first column.
            set { keyName = value ?? ""; }
        }

        /// <summary>
        /// Indexes of the columns shown for each row, separated by commas (e.g. "0" or "0,1").
        /// </summary>
        [DefaultValue("0")]
        public string VisibleColumnIndexs
        {
            get { return visibleColumnIndexs; }
            set
            {
                // Rebuilds the list at once with no filter, so any typed filter is dropped.
                visibleColumnIndexs = value ?? "";
                FillItems(null);
            }
        }

        /// <summary>
        /// Indexes of the columns also matched through their pinyin column when typing.
        /// </summary>
        [DefaultValue("")]
        public string PinYinColumnIndexs
        {
            get { return pinYinColumnIndexs; }
            // Null is stored as "".
            set { pinYinColumnIndexs = value ?? ""; }
        }

        [DefaultValue(-1)]
        public int DefaultSelect
        {
            get { return defaultSelect; }
            // Read only by SelectDefault; changing it does not reselect by itself.
            set { defaultSelect = value; }
        }

        /// <summary>
        /// The rows: a DataTable (or a DataView of one).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                // null while the Items are the rows (FillItems) keeps them
                bool itemsKept = value == null && dataSource == null && base.Items.Count > 0;
                // A DataView is copied with ToTable, so later sort or filter changes on the view
                // are not seen until DataSource is set again, and itemRows index the copy.
                dataSource = value;
                if (value is DataView)
                    dataSourceEx = ((DataView)value).ToTable();
                else if (!itemsKept)
                    dataSourceEx = value as DataTable;
                // The list is rebuilt from the new rows on every set, including null.
                FillItems(null);
                // During initialisation DefaultSelect waits for EndInit, when the rest of the
                // designer properties are in.
                if (!initializing)
                {
                    SelectDefault();
                }
            }
        }

        [Browsable(false)]
        internal DataTable DataSourceEx
        {
            get { return dataSourceEx; }
        }

        /// <summary>
        /// How many items the open list shows at once.
        /// </summary>
        [DefaultValue(8)]
        public int ItemCount
        {
            get { return this.MaxDropDownItems; }
            set
            {
                // Zero and negative values are ignored, keeping the current count.
                if (value > 0)
                    this.MaxDropDownItems = value;
            }
        }

        internal List<string> ShowColumnNames
        {
            // Built anew from the current table on each call, so callers may add to the list it
            // returns.
            get { return ColumnNames(visibleColumnIndexs); }
        }

        internal List<string> PinYinColumnNames
        {
            get { return ColumnNames(pinYinColumnIndexs); }
        }

        internal string GetPinYinColumnName(string columnName)
        {
            // The pinyin column of "Name" is "Name_PinYin".
            return columnName + "_PinYin";
        }

        private List<string> ColumnNames(string indexes)
        {
            List<string> names = new List<string>();
            // With no table, or no indexes, the result is empty.
            if (dataSourceEx == null || string.IsNullOrWhiteSpace(indexes))
                return names;
            foreach (string part in indexes.Split(','))
            {
                int index;
                // Each part is read as a column index first, then as a column name; other parts
                // are dropped. On a three-column table "0,9" yields only the first column's name,
                // unless a column is named "9".
                if (int.TryParse(part.Trim(), out index) && index >= 0 && index < dataSourceEx.Columns.Count)
                {
                    names.Add(dataSourceEx.Columns[index].ColumnName);
                }
                else if (dataSourceEx.Columns.Contains(part.Trim()))
                    names.Add(part.Trim());   // a column given by its name
            }
            return names;
        }

        private string KeyColumn
        {
            get
            {
                // KeyName when the table has that column, else the first column; null when there
                // is no table or no column.
                if (dataSourceEx == null)
                    return null;
                if (!string.IsNullOrEmpty(keyName) && dataSourceEx.Columns.Contains(keyName))
                    return keyName;
                return dataSourceEx.Columns.Count > 0 ? dataSourceEx.Columns[0].ColumnName : null;
            }
        }

        private bool IsListed(DataRow row)
        {
            string key = KeyColumn;
            // With no key column every row is listed.
            if (key == null)
                return true;
            // The key is compared as text, exactly and untrimmed: Includes "A|B" lists rows keyed
            // A or B, but "A| B" yields " B", which does not match "B". Excludes is checked after
            // Includes, so a key in both is left out.
            string value = Convert.ToString(row[key]);
            if (!string.IsNullOrEmpty(Includes) && !Includes.Split(itemsSplitChar).Contains(value))
                return false;
            if (!string.IsNullOrEmpty(Excludes) && Excludes.Split(itemsSplitChar).Contains(value))
                return false;
            return true;
        }

        /// <summary>
        /// Rebuilds the list from the rows, keeping those that match the typed keys (all when keys is null).
        /// </summary>
        private void FillItems(List<string> keys)
        {
            // Set before the items are touched and cleared in finally, so ValueChanged stays
            // silent during the rebuild even if it throws.
            filling = true;
            try
            {
                // Items given without a data source (not filled from rows) are the rows, their parts
                // split by ItemsSplitChar the columns "0", "1", ...
                if (dataSourceEx == null && itemRows.Count == 0 && base.Items.Count > 0)
                {
                    // Plain items added without a data source become a table once: "01|A" and
                    // "02|B" turn into rows with columns "0" and "1". After that dataSourceEx is
                    // set, so this does not run again.
                    dataSourceEx = new DataTable();
                    foreach (object item in base.Items)
                    {
                        string[] parts = Convert.ToString(item).Split(itemsSplitChar);
                        while (dataSourceEx.Columns.Count < parts.Length) dataSourceEx.Columns.Add(dataSourceEx.Columns.Count.ToString());
                        dataSourceEx.Rows.Add(parts);
                    }
                }
                // BeginUpdate and EndUpdate keep the box from redrawing for each added item.
                this.BeginUpdate();
                base.Items.Clear();
                // Cleared together with Items so that itemRows[k] stays the table row of item k.
                itemRows.Clear();
                if (dataSourceEx != null)
                {
                    for (int i = 0; i < dataSourceEx.Rows.Count; i++)
                    {
                        DataRow row = dataSourceEx.Rows[i];
                        // Reading values from a row in the Deleted state throws, so such rows are
                        // skipped, as are rows Includes or Excludes leave out.
                        if (row.RowState == DataRowState.Deleted || !IsListed(row))
                            continue;
                        // Null or empty keys keep every listed row.
                        if (keys != null && keys.Count > 0)
                        {
                            string match = "";
                            // compareDele replaces Contains when set; only None drops the row, so
                            // rows matching just some keys stay.
                            ContainsType contains = compareDele != null ? compareDele(row, keys, ref match) : Contains(row, keys, ref match);
                            if (contains == ContainsType.None)
                                continue;
                        }
                        // The item text comes from the HSDisplayingText event first, then
                        // displayTextDele, then DisplayText; with several event handlers, the last
                        // one's return value is used.
                        base.Items.Add(HSDisplayingText != null ? HSDisplayingText(row) : displayTextDele != null ? displayTextDele(row) : DisplayText(row));
                        // Stores the table index, so skipped rows leave gaps: if rows 0 and 2 are
                        // listed, itemRows is [0, 2].
                        itemRows.Add(i);
                    }
                }
                this.EndUpdate();
            }
            finally
            {
                filling = false;
            }
        }

        /// <summary>
        /// The text shown for a row: its visible columns joined by DisplayTextJoinStr.
        /// </summary>
        public string DisplayText(object data)
        {
            // Anything that is not a DataRow is shown as its own text.
            DataRow row = data as DataRow;
            if (row == null)
                return Convert.ToString(data);
            List<string> columns = ShowColumnNames;
            // With no visible columns resolved, the first column is shown.
            if (columns.Count == 0 && row.Table.Columns.Count > 0)
                columns.Add(row.Table.Columns[0].ColumnName);
            // Convert.ToString turns DBNull into "", so empty cells show as nothing.
            return string.Join(displayTextJoinStr, columns.Select(c => Convert.ToString(row[c])).ToArray());
        }

        /// <summary>
        /// How a row matches the typed keys: All when every key is found in a visible (or pinyin) column,
        /// Part when some are, None otherwise; match gets the first column text that matched.
        /// </summary>
        public ContainsType Contains(DataRow row, List<string> keys, ref string match)
        {
            // A fresh list each call, so adding pinyin columns here does not change
            // ShowColumnNames.
            List<string> columns = ShowColumnNames;
            if (usePinYin)
            {
                // Only pinyin columns that exist in the row's table are searched.
                columns.AddRange(PinYinColumnNames.Select(GetPinYinColumnName).Where(c => row.Table.Columns.Contains(c)));
            }
            int found = 0;
            // Each key counts once, at its first matching column: keys ["ab", "x"] against a
            // column "abc" find 1 of 2, giving Part, with match "abc".
            foreach (string key in keys)
            {
                foreach (string column in columns)
                {
                    string text = Convert.ToString(row[column]);
                    if (HasPart(text, new[] { key }))
                    {
                        // Keeps the first matched text across all keys; a caller's non-empty match
                        // is left as is.
                        if (string.IsNullOrEmpty(match))
                            match = text;
                        found++;
                        break;
                    }
                }
            }
            if (found == 0)
                return ContainsType.None;
            return found == keys.Count ? ContainsType.All : ContainsType.Part;
        }

        /// <summary>
        /// True when the text contains every one of the parts (case ignored when EqualType is Ignore).
        /// </summary>
        internal bool HasPart(string text, string[] parts)
        {
            StringComparison comparison = EqualType == ComboBoxStringEqualType.Ignore ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (string part in parts)
            {
                // Empty parts are skipped, so an array of only empty parts matches any text.
                if (string.IsNullOrEmpty(part))
                    continue;
                // A null text fails any non-empty part.
                if (text == null || text.IndexOf(part, comparison) < 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Shows only the rows that match the key (all rows for an empty key).
        /// </summary>
        public void Filter(string key, bool isCheck = false)
        {
            // The text is saved before the rebuild and put back unless isCheck, so typed text
            // survives the new item list.
            string text = this.Text;
            // An empty key lists every row again.
            FillItems(string.IsNullOrEmpty(key) ? null : new List<string> { key });
            if (!isCheck)
            {
                this.Text = text;
            }
        }

        public void SetDisplayTextDele(DisplayTextDele dele)
        {
            // Used from the next FillItems on; the value delegate is read by the Value getter on
            // each call.
            displayTextDele = dele;
        }

        public void SetDisplayValueDele(DisplayValueDele dele)
        {
            displayValueDele = dele;
        }

        public void SetCompareDele(CompareDele dele)
        {
            compareDele = dele;
        }

        /// <summary>
        /// Chooses the DefaultSelect-th row when it exists.
        /// </summary>
        public void SelectDefault()
        {
            // DefaultSelect is an index into the current, possibly filtered, item list, not a
            // table row; out of range leaves the selection unchanged.
            if (defaultSelect >= 0 && defaultSelect < base.Items.Count)
            {
                this.SelectedIndex = defaultSelect;
            }
        }

        public void InitCustom(Control ctrl)
        {
        }

        public object CreatNew()
        {
            return new hsComboBox();
        }

        internal void Scale()
        {
        }

        internal void InitDataOnLoad()
        {
            // Rebuilds without a filter, then applies DefaultSelect.
            FillItems(null);
            SelectDefault();
        }

        public void CloseDropDown()
        {
            this.DroppedDown = false;
        }
        #endregion

        #region 取值
        private DataRow SelectedRow
        {
            get
            {
                // Maps the list index through itemRows to the table row; -1 or any index past the
                // recorded rows gives null.
                int index = this.SelectedIndex;
                // rows cleared from the table after the list was filled are gone
                if (dataSourceEx == null || index < 0 || index >= itemRows.Count || itemRows[index] >= dataSourceEx.Rows.Count)
                    return null;
                return dataSourceEx.Rows[itemRows[index]];
            }
        }

        /// <summary>
        /// The KeyName value of the chosen row; the typed text when no row is chosen. Setting it chooses
        /// the row with that key, or puts the text in the box when there is none.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Value
        {
            get
            {
                DataRow row = SelectedRow;
                if (row == null)
                    return this.Text;
                if (displayValueDele != null && !string.IsNullOrEmpty(keyName))
                    return displayValueDele(itemRows[this.SelectedIndex]);
                return Convert.ToString(row[KeyColumn]);
            }
            set
            {
                string key = KeyColumn;
                if (key != null)
                {
                    // Only listed items are searched, in list order, and the first whose key text
                    // equals value exactly is chosen; filtered-out rows cannot be chosen this way.
                    for (int i = 0; i < itemRows.Count; i++)
                    {
                        if (itemRows[i] < dataSourceEx.Rows.Count && Convert.ToString(dataSourceEx.Rows[itemRows[i]][key]) == value)
                        {
                            this.SelectedIndex = i;
                            return;
                        }
                    }
                }
                // With no match, the choice is cleared; DropDownList cannot show text outside the
                // list, so only the other styles take the value as text.
                this.SelectedIndex = -1;
                if (this.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    this.Text = value;
                }
            }
        }

        /// <summary>
        /// Sets Value from outside (an empty string clears the box).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string ValueMatch
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        public string GetValueToString(string fieldName)
        {
            DataRow row = SelectedRow;
            // An unknown column or no chosen row gives "".
            if (row == null || !row.Table.Columns.Contains(fieldName))
                return "";
            return Convert.ToString(row[fieldName]);
        }

        public string GetValueToString(int fieldIndex)
        {
            DataRow row = SelectedRow;
            if (row == null || fieldIndex < 0 || fieldIndex >= row.Table.Columns.Count)
                return "";
            return Convert.ToString(row[fieldIndex]);
        }

        /// <summary>
        /// Chooses the row whose fieldName column has the value (the first of fieldValues, split by ItemsSplitChar).
        /// </summary>
        public void SetValueToString(string fieldName, string fieldValues)
        {
            if (dataSourceEx == null || !dataSourceEx.Columns.Contains(fieldName) || fieldValues == null)
                return;
            // Only the first part is used: "A|B" looks for "A". With no match, the current choice
            // stays.
            string first = fieldValues.Split(itemsSplitChar)[0];
            for (int i = 0; i < itemRows.Count; i++)
            {
                if (Convert.ToString(dataSourceEx.Rows[itemRows[i]][fieldName]) == first)
                {
                    this.SelectedIndex = i;
                    return;
                }
            }
        }

        public List<T> GetValue<T>(string fieldName)
        {
            List<T> list = new List<T>();
            DataRow row = SelectedRow;
            // A DBNull cell gives an empty list; otherwise Convert.ChangeType converts the cell,
            // "12" to 12 for int, and throws for text it cannot convert.
            if (row != null && row.Table.Columns.Contains(fieldName) && row[fieldName] != DBNull.Value)
                list.Add((T)System.Convert.ChangeType(row[fieldName], typeof(T)));
            return list;
        }

        public List<T> GetValue<T>(int fieldIndex)
        {
            DataRow row = SelectedRow;
            if (row == null || fieldIndex < 0 || fieldIndex >= row.Table.Columns.Count)
                return new List<T>();
            // The index is turned into the column name and handled by the name overload.
            return GetValue<T>(row.Table.Columns[fieldIndex].ColumnName);
        }

        public List<T> GetValue<T>()
        {
            List<T> list = new List<T>();
            // Goes through Value, so with no row chosen it converts the typed text.
            string value = this.Value;
            if (!string.IsNullOrEmpty(value))
                list.Add((T)System.Convert.ChangeType(value, typeof(T)));
            return list;
        }

        internal void SetValue<T>(List<T> list)
        {
            // Only the first element counts; a null or empty list sets Value to "", which chooses
            // a row keyed "" if one is listed and otherwise clears the choice.
            this.Value = list == null || list.Count == 0 ? "" : Convert.ToString(list[0]);
        }

        public List<int> GetSelectItemIndexs()
        {
            List<int> indexes = new List<int>();
            // The box selects a single item, so the list holds at most one index.
            if (this.SelectedIndex >= 0)
                indexes.Add(this.SelectedIndex);
            return indexes;
        }

        public int GetSelectItemIndex()
        {
            return this.SelectedIndex;
        }

        /// <summary>
        /// The chosen row (a DataRow), or null.
        /// </summary>
        public object GetSelectItem()
        {
            return SelectedRow;
        }

        public T GetSelectItem<T>()
        {
            object item = GetSelectItem();
            // A chosen row that is not a T, or no row, gives default(T).
            return item is T ? (T)item : default(T);
        }

        public List<object> GetSelectItems()
        {
            List<object> items = new List<object>();
            if (SelectedRow != null)
                items.Add(SelectedRow);
            return items;
        }

        public List<T> GetSelectItems<T>()
        {
            return GetSelectItems().OfType<T>().ToList();
        }

        /// <summary>
        /// Empties the box: no row chosen and no text.
        /// </summary>
        public void Clear()
        {
            // Deselecting first, then clearing the text, leaves neither a row nor typed text
            // behind.
            this.SelectedIndex = -1;
            this.Text = "";
        }
        #endregion

        #region 事件
        public event EventHandler BeforeShowDropDown;

        public event EventHandler<ComboBoxValueChangedEventArgs> ValueChanged;

        public event InitCustomStyleDele HSInitCustomStyle;

        public event DisplayTextDele HSDisplayingText;

        internal event DisplayValueDele HSDisplayingValue;

        /// <summary>
        /// Raised when the box is left, for the validation of the control that hosts it.
        /// </summary>
        internal event EventHandler hsComboBoxValidating;

        protected override void OnDropDown(EventArgs e)
        {
            // Raised before the base DropDown handlers run.
            if (BeforeShowDropDown != null)
                BeforeShowDropDown(this, e);
            base.OnDropDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Selection and text changes both go through FireValueChanged, which fires only when
            // Value actually changes.
            FireValueChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FireValueChanged();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (readOnly)
            {
                // Only character input is swallowed; other key handling is left to the base.
                e.Handled = true;
                return;
            }
            base.OnKeyPress(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            // Raised after the base Validating handlers, and only while EnableLostFocusValidate is
            // on.
            if (EnableLostFocusValidate && hsComboBoxValidating != null)
                hsComboBoxValidating(this, EventArgs.Empty);
        }

        /// <summary>
        /// True when a mouse press at the screen point falls on the box's own drop-down button, so an
        /// open drop-down does not close itself for that press.
        /// </summary>
        internal bool OnMouseDown(Point screenPoint)
        {
            Rectangle bounds = this.RectangleToScreen(this.ClientRectangle);
            // The button is taken as a strip at the right edge, as wide as a vertical scroll bar
            // and as tall as the box, in screen coordinates.
            Rectangle button = new Rectangle(bounds.Right - SystemInformation.VerticalScrollBarWidth, bounds.Top, SystemInformation.VerticalScrollBarWidth, bounds.Height);
            return button.Contains(screenPoint);
        }

        private void FireValueChanged()
        {
            if (filling)
                return;
            string value = this.Value;
            // Compared with the last reported Value, so choosing another row with the same key, or
            // a text change that leaves Value equal, raises nothing.
            if (value == lastValue)
                return;
            lastValue = value;
            if (ValueChanged != null)
                ValueChanged(this, new ComboBoxValueChangedEventArgs { Text = this.Text });
        }
        #endregion

        #region ISupportInitialize
        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            // Applies DefaultSelect once, after the properties set during initialisation are in
            // place.
            SelectDefault();
        }
        #endregion

        #region IHSSkipSupport实现
        bool IHSSkipSupport.IsSkipByUp
        {
            // Reports the open drop-down for Up, Down and Enter alike.
            get { return this.DroppedDown; }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get { return this.DroppedDown; }
        }

        bool IHSSkipSupport.IsSkipByEnter
        {
            get { return this.DroppedDown; }
        }
        #endregion
    }

    /// <summary>
    /// The list view behind the designer's item collection of a combo box host.
    /// </summary>
    [ToolboxItem(false)]
    internal class hsComposeComboBoxListView : ListView
    {
    }

    /// <summary>
    /// The control a combo box shows in its drop-down tool strip; it keeps the host that raises Closing and Selecting.
    /// </summary>
    [ToolboxItem(false)]
    internal class hsComboBoxDropDownControl : UserControl
    {
        /// <summary>
        /// Set by the host that shows this control.
        /// </summary>
        internal hsComboBoxDropDownControlHost Host { get; set; }
    }
}
