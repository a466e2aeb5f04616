/*
 * Edits one condition of a filter: an And/Or choice, a comparison operator picked from a list, and
 * a value typed into a text box, a number box or a date picker. Setting ValueType is the step that
 * ties these together. It reduces the type to string, double? or DateTime?, refills the operator
 * list with a placeholder and the operators for that type, and shows the matching editor.
 * HasValue, GetValue and GetComparisonOperator then branch on which editor is visible, and
 * SetFilterValue branches on the reduced type. ValueType should therefore be set first, because
 * until then the operator list is empty and the date picker is the only visible editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
	/// <summary>
	/// 过滤中的值编辑控件
	/// 包括：And or =、比较运算符、比较的值（文本编辑框、数字编辑框、日期编辑框）
	/// </summary>
	internal class FilterValueEditor : UserControl
	{
		#region 私有常量

		/// <summary>
		/// 选择提示
		/// </summary>
		private const string SelectItemTip = "--SelectItem--";

		#endregion

		#region 内嵌控件

        private System.ComponentModel.IContainer components;
        private ComboBox cmbOperators;
        private RadioButton rdoAnd;
        private RadioButton rdoOr;
        private ComboBox comboBox1;
        /// <summary>
        /// Starts unchecked with its check box shown, so a fresh date editor reports no value until
        /// the box is ticked or SetFilterValue checks it.
        /// </summary>
        private DateTimePicker dtEditor;
        private Label label1;
        /// <summary>
        /// Its range is the full decimal range, so any decimal it holds converts to double in
        /// GetValue without overflow.
        /// </summary>
        private NumericUpDown numEditor;
        private TextBox txtStringEditor;

		#endregion

		#region 字段区

        /// <summary>
        /// 值类型
        /// </summary>
        private Type valueType = typeof(string);

		#endregion

		#region 构造函数、析构函数

		/// <summary>
		/// After this call the date picker is the only visible editor, because the number and text
		/// boxes start hidden and the operator list starts empty.
		/// </summary>
		public FilterValueEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Releases the components container when disposing is true, then lets the base class
		/// dispose the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region 代码块

		/// <summary>
		/// Lays out a fixed 249 by 97 surface. The three value editors overlap at the same point,
		/// and visibility alone decides which one shows. BeginInit and EndInit bracket the number
		/// box so its range settings are applied as one initialization.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmbOperators = new System.Windows.Forms.ComboBox();
            this.rdoAnd = new System.Windows.Forms.RadioButton();
            this.rdoOr = new System.Windows.Forms.RadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.dtEditor = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.numEditor = new System.Windows.Forms.NumericUpDown();
            this.txtStringEditor = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbOperators
            // 
            this.cmbOperators.FormattingEnabled = true;
            this.cmbOperators.Location = new System.Drawing.Point(2, 3);
            this.cmbOperators.Name = "cmbOperators";
            this.cmbOperators.Size = new System.Drawing.Size(243, 20);
            this.cmbOperators.TabIndex = 21;
            // 
            // rdoAnd
            // 
            this.rdoAnd.AutoSize = true;
            this.rdoAnd.Location = new System.Drawing.Point(5, 78);
            this.rdoAnd.Name = "rdoAnd";
            this.rdoAnd.Size = new System.Drawing.Size(47, 16);
            this.rdoAnd.TabIndex = 22;
            this.rdoAnd.Text = "而且";
            this.rdoAnd.UseVisualStyleBackColor = true;
            this.rdoAnd.CheckedChanged += new System.EventHandler(this.rdoAnd_CheckedChanged);
            // 
            // rdoOr
            // 
            this.rdoOr.AutoSize = true;
            this.rdoOr.Location = new System.Drawing.Point(58, 78);
            this.rdoOr.Name = "rdoOr";
            this.rdoOr.Size = new System.Drawing.Size(47, 16);
            this.rdoOr.TabIndex = 23;
            this.rdoOr.Text = "或者";
            this.rdoOr.UseVisualStyleBackColor = true;
            this.rdoOr.CheckedChanged += new System.EventHandler(this.rdoOr_CheckedChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(-4, 0);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.TabIndex = 0;
            // 
            // dtEditor
            // 
            this.dtEditor.Checked = false;
            this.dtEditor.Location = new System.Drawing.Point(2, 51);
            this.dtEditor.Name = "dtEditor";
            this.dtEditor.ShowCheckBox = true;
            this.dtEditor.Size = new System.Drawing.Size(243, 21);
            this.dtEditor.TabIndex = 24;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 12);
            this.label1.TabIndex = 25;
            this.label1.Text = "值:";
            // 
            // numEditor
            // 
            this.numEditor.Location = new System.Drawing.Point(2, 51);
            this.numEditor.Maximum = decimal.MaxValue;
            this.numEditor.Minimum = decimal.MinValue;
            this.numEditor.Name = "numEditor";
            this.numEditor.Size = new System.Drawing.Size(243, 21);
            this.numEditor.TabIndex = 26;
            this.numEditor.Visible = false;
            // 
            // txtStringEditor
            // 
            this.txtStringEditor.Location = new System.Drawing.Point(2, 51);
            this.txtStringEditor.Name = "txtStringEditor";
            this.txtStringEditor.Size = new System.Drawing.Size(243, 21);
            this.txtStringEditor.TabIndex = 27;
            this.txtStringEditor.Visible = false;
            // 
            // FilterValueEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbOperators);
            this.Controls.Add(this.rdoAnd);
            this.Controls.Add(this.rdoOr);
            this.Controls.Add(this.txtStringEditor);
            this.Controls.Add(this.numEditor);
            this.Controls.Add(this.dtEditor);
            this.Name = "FilterValueEditor";
            this.Size = new System.Drawing.Size(249, 97);
            ((System.ComponentModel.ISupportInitialize)(this.numEditor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		#region 事件区

		/// <summary>
		/// Handlers receive this control as sender and empty arguments, so they must read
		/// FilterOperator to learn the current choice.
		/// </summary>
		internal event EventHandler SelectedIndexChanged;

		#endregion

		#region 属性区

        /// <summary>
        /// 值类型
        /// </summary>
        public Type ValueType
        {
            get { return valueType; }
            // The stored type is reduced to one of three: double? for the listed numeric types,
            // DateTime? for dates, and string for everything else, including other value types
            // such as bool. The getter returns this reduced type, and SetFilterValue compares
            // against it.
            set
            {
                // The check runs before anything is changed, so a null value leaves the previous
                // operator list and editor in place.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // The raw type is stored first and overwritten by the reduced type in each branch.
                // For example, typeof(bool) is a value type but is not in the numeric list, so it
                // fails the DateTime test and ends as string.
                valueType = value;
                // Clearing the items also clears the selection, so HasComparisonOperator is false
                // after every type change until an item is picked again.
                this.cmbOperators.Items.Clear();
                // The placeholder always sits at index 0. HasComparisonOperator and
                // GetComparisonOperator treat index 0 as no operator chosen, so its value never
                // reaches Enum.Parse.
                this.cmbOperators.Items.Add(new ValueText(SelectItemTip, "选择一项"));

                // Nullable types are value types too, so int? and similar types pass this test.
                if (valueType.IsValueType)
                {
                    // Only int, long, short, float, double, decimal and their nullable forms are
                    // listed. Other numeric types such as byte or uint take the text editor. For
                    // example, typeof(int?) matches here, gets 0 decimal places and is stored as
                    // double?.
                    if (valueType == typeof(float) || valueType == typeof(double) || valueType == typeof(decimal) ||
                        valueType == typeof(float?) || valueType == typeof(double?) || valueType == typeof(decimal?) ||
                        valueType == typeof(int?) || valueType == typeof(int) || valueType == typeof(long?) || valueType == typeof(long) ||
                        valueType == typeof(short) || valueType == typeof(short?)
                        )
                    {
                        // Floating types get two decimal places in the number box, and integer
                        // types get none.
                        if (valueType == typeof(float) || valueType == typeof(double) || valueType == typeof(decimal) ||
                            valueType == typeof(float?) || valueType == typeof(double?) || valueType == typeof(decimal?))
                        {
                            this.numEditor.DecimalPlaces = 2;
                        }
                        else
                        {
                            this.numEditor.DecimalPlaces = 0;
                        }

                        // The early return at the end of this branch skips the DateTime test, so a
                        // numeric type can never reach the later branches.
                        valueType = typeof(double?);
                        // Exactly one of the three editors, which share one position, is left
                        // visible. HasValue, GetValue and GetComparisonOperator choose their
                        // branch by that visibility.
                        this.txtStringEditor.Visible = false;
                        this.dtEditor.Visible = false;
                        this.numEditor.Visible = true;
                        // Each item's value is the enum member name, so GetComparisonOperator can
                        // Enum.Parse it back.
                        this.cmbOperators.Items.Add(new ValueText(NumericComparisonOperator.EQUAL.ToString(), "等于"));
                        this.cmbOperators.Items.Add(new ValueText(NumericComparisonOperator.NOT_EQUAL.ToString(), "不等于"));
                        this.cmbOperators.Items.Add(new ValueText(NumericComparisonOperator.GREATER_THAN.ToString(), "大于"));
                        this.cmbOperators.Items.Add(new ValueText(NumericComparisonOperator.GREATER_THAN_OR_EQUAL.ToString(), "大于等于"));
                        this.cmbOperators.Items.Add(new ValueText(NumericComparisonOperator.LESS_THAN.ToString(), "小于"));
                        this.cmbOperators.Items.Add(new ValueText(NumericComparisonOperator.LESS_THAN_OR_EQUAL.ToString(), "小于等于"));
                        this.cmbOperators.Items.Add(new ValueText(NumericComparisonOperator.NULL.ToString(), "空"));
                        this.cmbOperators.Items.Add(new ValueText(NumericComparisonOperator.NOT_NULL.ToString(), "非空"));
                        return;
                    }
                }

                // For example, typeof(DateTime) and typeof(DateTime?) both end up stored as
                // DateTime? and show the date picker.
                if (valueType == typeof(DateTime) || valueType == typeof(DateTime?))
                {
                    this.txtStringEditor.Visible = false;
                    this.dtEditor.Visible = true;
                    this.numEditor.Visible = false;
                    valueType = typeof(DateTime?);
                    this.cmbOperators.Items.Add(new ValueText(DateTimeComparisonOperator.EQUAL.ToString(), "等于"));
                    this.cmbOperators.Items.Add(new ValueText(DateTimeComparisonOperator.NOT_EQUAL.ToString(), "不等于"));
                    this.cmbOperators.Items.Add(new ValueText(DateTimeComparisonOperator.GREATER_THAN.ToString(), "大于"));
                    this.cmbOperators.Items.Add(new ValueText(DateTimeComparisonOperator.GREATER_THAN_OR_EQUAL.ToString(), "大于等于"));
                    this.cmbOperators.Items.Add(new ValueText(DateTimeComparisonOperator.LESS_THAN.ToString(), "小于"));
                    this.cmbOperators.Items.Add(new ValueText(DateTimeComparisonOperator.LESS_THAN_OR_EQUAL.ToString(), "小于等于"));
                    this.cmbOperators.Items.Add(new ValueText(DateTimeComparisonOperator.NULL.ToString(), "空"));
                    this.cmbOperators.Items.Add(new ValueText(DateTimeComparisonOperator.NOT_NULL.ToString(), "非空"));
                }
                else
                {
                    // Every type not handled above ends here, such as Guid or an enum, and gets
                    // the text box with 13 string operators.
                    valueType = typeof(string);
                    this.txtStringEditor.Visible = true;
                    this.dtEditor.Visible = false;
                    this.numEditor.Visible = false;
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.CONTAINS.ToString(), "包含"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.CONTAINS_CASE_SENSITIVE.ToString(), "包含（区分大小写）"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.DOES_NOT_CONTAIN.ToString(), "不包含"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.DOES_NOT_CONTAIN_CASE_SENSITIVE.ToString(), "不包含（区分大小写）"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.EQUAL.ToString(), "等于"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.EQUAL_CASE_SENSITIVE.ToString(), "等于（区分大小写）"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.STARTS_WITH.ToString(), "开头匹配"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.STARTS_WITH_CASE_SENSITIVE.ToString(), "开头匹配（区分大小写）"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.ENDS_WITH.ToString(), "结尾匹配"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.ENDS_WITH_CASE_SENSITIVE.ToString(), "结尾匹配（区分大小写）"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.EMPTY.ToString(), "空字符串"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.NOT_EMPTY.ToString(), "非空字符串"));
                    this.cmbOperators.Items.Add(new ValueText(StringFilterComparisonOperator.REGEX.ToString(), "正则匹配"));
                }
            }
        }

        /// <summary>
        /// 过滤操作符是And还是Or
        /// </summary>
        internal FilterOperator FilterOperator
        {
            get
            {
                // Reports OR when neither button is checked.
                return this.rdoAnd.Checked ? FilterOperator.AND : FilterOperator.OR;
            }
            set
            {
                // Any value other than AND selects Or.
                if (value == FilterOperator.AND)
                {
                    this.rdoAnd.Checked = true;
                }
                else
                {
                    this.rdoOr.Checked = true;
                }
            }
        }

        /// <summary>
        /// This is false both for the placeholder at index 0 and for no selection at -1, which is
        /// the state right after ValueType is set.
        /// </summary>
        internal bool HasComparisonOperator
        {
            get { return this.cmbOperators.SelectedIndex > 0; }
        }

        /// <summary>
        /// 当前控件是否录入了值
        /// </summary>
        internal bool HasValue
        {
            get
            {
                // Blank or whitespace-only text in the number box counts as no value.
                if (this.numEditor.Visible)
                {
                    return this.numEditor.Text.Trim().Length != 0;
                }
                else if (this.dtEditor.Visible)
                {
                    // The picker shows a check box, and an unchecked box means no date was
                    // entered.
                    return this.dtEditor.Checked;
                }
                else
                {
                    // The same trim test applies to the text box, so text such as "   " counts as
                    // no value and GetValue returns null.
                    return this.txtStringEditor.Text.Trim().Length != 0;
                }
            }
        }

		#endregion

		#region 方法区

		/// <summary>
		/// Returns a boxed NumericComparisonOperator, DateTimeComparisonOperator or
		/// StringFilterComparisonOperator according to the visible editor, so callers must cast to
		/// the enum that matches ValueType.
		/// </summary>
		internal object GetComparisonOperator()
		{
            if (this.numEditor.Visible)
            {
                // With the placeholder or nothing selected, the result falls back to EQUAL here
                // and to CONTAINS for strings.
                NumericComparisonOperator oper = NumericComparisonOperator.EQUAL;
                if (cmbOperators.SelectedIndex > 0)
                {
                    // Every item added by the ValueType setter is a ValueText, so this cast does
                    // not produce null for an index above 0.
                    ValueText text = cmbOperators.SelectedItem as ValueText;
                    // The parse succeeds because each item value was produced by ToString on a
                    // member of this same enum in the ValueType setter.
                    oper = (NumericComparisonOperator)Enum.Parse(typeof(NumericComparisonOperator), text.Value);
                }

                return oper;
            }
            else if (dtEditor.Visible)
            {
                DateTimeComparisonOperator oper = DateTimeComparisonOperator.EQUAL;
                if (cmbOperators.SelectedIndex > 0)
                {
                    ValueText text = cmbOperators.SelectedItem as ValueText;
                    oper = (DateTimeComparisonOperator)Enum.Parse(typeof(DateTimeComparisonOperator), text.Value);
                }

                return oper;
            }
            else
            {
                StringFilterComparisonOperator oper = StringFilterComparisonOperator.CONTAINS;
                if (cmbOperators.SelectedIndex > 0)
                {
                    ValueText text = cmbOperators.SelectedItem as ValueText;
                    oper = (StringFilterComparisonOperator)Enum.Parse(typeof(StringFilterComparisonOperator), text.Value);
                }

                return oper;
            }
		}

        /// <summary>
        /// Returns null when HasValue is false. Otherwise it returns a double, a DateTime or the
        /// trimmed text, matching the reduced ValueType.
        /// </summary>
        internal object GetValue()
        {
            // Checking HasValue first means blank text or an unchecked date box never reaches the
            // conversions below.
            if (HasValue == false)
            {
                return null;
            }
            if (numEditor.Visible)
            {
                // NumericUpDown holds a decimal, which is converted so the result matches the
                // double? ValueType.
                return Convert.ToDouble(numEditor.Value);
            }

            if (dtEditor.Visible)
            {
                return dtEditor.Value;
            }

            // Surrounding spaces are removed, so "  ab " is returned as "ab", matching the trim
            // used by HasValue.
            return this.txtStringEditor.Text.Trim();
        }

        /// <summary>
        /// 重置数值比较符号列表的选择状态
        /// </summary>
        /// <param name="operValue"></param>
        internal void SetComparisonOperator(string operValue)
        {
            // Matching is ordinal and ignores case. When nothing matches, the current selection is
            // left unchanged.
            for(int i = 0; i < cmbOperators.Items.Count; i++)
            {
                // For example, with a numeric ValueType, "greater_than" matches the GREATER_THAN
                // item at index 3. "CONTAINS" matches nothing in that list, and the string
                // "--SelectItem--" selects the placeholder, which then reads as no operator.
                ValueText text = cmbOperators.Items[i] as ValueText;
                if (text.Value.Equals(operValue, StringComparison.OrdinalIgnoreCase))
                {
                    this.cmbOperators.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// 设置过滤值
        /// </summary>
        /// <param name="filterValue"></param>
        internal void SetFilterValue(string filterValue)
        {
            // Relies on the ValueType setter having reduced the type to exactly one of these
            // three.
            if (ValueType == typeof(string))
            {
                this.txtStringEditor.Text = filterValue;
                return;
            }
            // The operator list is not touched here, so SetComparisonOperator must be called
            // separately to restore the operator.
            if (ValueType == typeof(double?))
            {
                this.numEditor.Text = filterValue;
                return;
            }
            if (ValueType == typeof(DateTime?))
            {
                // The picker converts the text into its Value, so the string must be a date the
                // picker can read.
                this.dtEditor.Text = filterValue;
                // Checking the box after the text is set makes HasValue report a value.
                this.dtEditor.Checked = true;
            }
        }
		#endregion

        #region 事件

        /// <summary>
        /// Raised only by the And/Or buttons, never by the operator list. Switching buttons
        /// unchecks one and checks the other, so the event fires twice per switch.
        /// </summary>
        private void rdoAnd_CheckedChanged(object sender, EventArgs e)
        {
            // Any change to the And button's state raises this event, including changes made by
            // the FilterOperator setter, not only clicks.
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Mirrors the And handler, so whichever button changes, subscribers get the same single
        /// event type.
        /// </summary>
        private void rdoOr_CheckedChanged(object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
