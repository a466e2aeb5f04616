/*
 * Implements a right-aligned numeric text box that stores its number as an unsigned digit string
 * (valueString, parsed with the invariant culture, so its separator is ".") plus a separate sign
 * flag (isLessThanZero), and renders Text from them with FormatString and the CultureInfo
 * property. The key handlers edit that digit string directly and re-render it through ParseValue.
 * They then check the result against Minimum, Maximum, MinAllow and MaxAllow, and restore the
 * caret, digits, sign and text when the check fails. Changes made in code through Value and the
 * range properties are clamped instead, by CheckValidateAndSetValue. The HSValidating and
 * HSValidated events back the validation interfaces, while the remaining members map theme colours
 * and skip flags and hide TextBox members that could change Text without updating valueString.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 数值编辑器
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(hsNumericEditor), "ComboBox.hsNumericUpDown.bmp")]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DesignTimeVisible(true)]
    public class hsNumericEditor : System.Windows.Forms.TextBox, IHSControlBase, IHSSkinBase, IHSNumericConverter, IHSControlValidate, IHSCyclicValidateSponsor, IHSCyclicValidateParticipant, IHSSkipSupport, INotifyPropertyChanged
    {
        #region Member Variants
        private const string Format_Specifier_N = "N";
        private const string Format_Specifier_F = "F";
        private HSCyclicValidator hsCyclicValidator;
        private HSControlValidator ctrlValidator;
        /// <summary>
        /// Holds the last value that passed cyclic validation: the cyclic DoValidate stores Value
        /// in it on success, Reset clears it, and the cyclic DoValidated raises HSValidated only
        /// when it reports ValidatedValueChanged.
        /// </summary>
        private ValidatedValuePair<decimal> validatedValuePair;
        /// <summary>
        /// Set through either interface's SetValid; the IsValid setter repaints the control on
        /// every write.
        /// </summary>
        private bool isValid;
        private EventHandler<HSValidatedEventArgs> hsValidatedEvent;
        private EventHandler<HSValidatingEventArgs> hsValidatingEvent;
        /// <summary>
        /// enableInstantValidation and enableFireCyclicValidate are set to true in the constructor;
        /// the other two flags keep their default of false.
        /// </summary>
        private bool enableInstantValidation;
        private bool enableSkipCyclicValidate;
        private bool enableFireCyclicValidate;
        private bool isFocusErrorControl;
        /// <summary>
        /// True only while Backspace() runs, so that Delete(bool) leaves the caret where the
        /// removed character was instead of stepping it past the decimal separator.
        /// </summary>
        private bool isBackSpace;
        #endregion

        #region Implements IHSControlValidate

        /// <summary>
        /// Raises HSValidating with one HSValidatingEventArgs and reports its Result and
        /// ErrorMessage; with no subscribers it returns true and an empty message. Every handler
        /// receives the same args object, so a later handler sees, and can overwrite, what an
        /// earlier one set.
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";
            bool rslt = true;

            if (rslt && hsValidatingEvent != null)
            {
                HSValidatingEventArgs e = new HSValidatingEventArgs(true);
                this.hsValidatingEvent(this, e);
                rslt = e.Result;
                errorMsg = e.ErrorMessage;
            }

            return rslt;
        }

        /// <summary>
        /// Raises HSValidated whenever there is a subscriber; the cyclic DoValidated below adds the
        /// changed-value condition before calling this.
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (hsValidatedEvent != null)
            {
                this.hsValidatedEvent(this, HSValidatedEventArgs.Empty);
            }
        }

        /// <summary>
        /// Both interfaces forward their events to the public HSValidating and HSValidated
        /// accessors, so a handler added through either interface or through the public event lands
        /// in the same delegate field.
        /// </summary>
        event EventHandler<HSValidatingEventArgs> IHSControlValidate.HSValidating
        {
            add { this.HSValidating += value; }
            remove { this.HSValidating -= value; }
        }
        event EventHandler<HSValidatedEventArgs> IHSControlValidate.HSValidated
        {
            add { this.HSValidated += value; }
            remove { this.HSValidated -= value; }
        }

        void IHSControlValidate.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        bool IHSControlValidate.EnableInstantValidation
        {
            get { return this.EnableInstantValidation; }
        }
        #endregion

        #region Implements IHSCyclicValidateParticipant

        /// <summary>
        /// Runs the same HSValidating check as IHSControlValidate.DoValidate and stores the current
        /// Value only on success; a failed check leaves the previously stored value in place, so
        /// DoValidated is judged against the last value that passed.
        /// </summary>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            bool tmp = ((IHSControlValidate)this).DoValidate(out errorMsg);
            if (tmp)
            {
                this.validatedValuePair.SetValidatedValue(this.Value);
            }
            return tmp;
        }

        /// <summary>
        /// Raises HSValidated only when validatedValuePair reports a change after the
        /// SetValidatedValue call made in DoValidate.
        /// </summary>
        void IHSCyclicValidateParticipant.DoValidated()
        {
            if (this.validatedValuePair.ValidatedValueChanged)
            {
                ((IHSControlValidate)this).DoValidated();
            }
        }

        void IHSCyclicValidateParticipant.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get { return this.EnableSkipCyclicValidate; }
        }

        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get { return this.IsFocusErrorControl; }
        }

        event EventHandler<HSValidatingEventArgs> IHSCyclicValidateParticipant.HSValidating
        {
            add { this.HSValidating += value; }
            remove { this.HSValidating -= value; }
        }
        event EventHandler<HSValidatedEventArgs> IHSCyclicValidateParticipant.HSValidated
        {
            add { this.HSValidated += value; }
            remove { this.HSValidated -= value; }
        }
        #endregion

        #region Implements IHSCyclicValidateSponsor


        /// <summary>
        /// The sponsor members expose the base Control's GotFocus and Validating events under the
        /// IHSCyclicValidateSponsor interface.
        /// </summary>
        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get { return this.EnableFireCyclicValidate; }
        }

        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            add { this.GotFocus += value; }
            remove { this.GotFocus -= value; }
        }
        event CancelEventHandler IHSCyclicValidateSponsor.Validating
        {
            add { this.Validating += value; }
            remove { this.Validating -= value; }
        }

        #endregion

        #region Property

        /// <summary>
        /// 获取一个值，该值是否通过验证
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        internal bool IsValid
        {
            get { return this.isValid; }
            // Each write calls Invalidate, even when the value is unchanged, so the control is
            // repainted with the new validation state.
            private set
            {
                this.isValid = value;
                this.Invalidate();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// 重置控件状态，重置最后验证通过的值
        /// </summary>
        public void Reset()
        {
            // Clears only the recorded validated value; Text, Value and IsValid stay as they are.
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// 清空控件文本和值信息
        /// </summary>
        public void Clear()
        {
            // Value is set before Reset, so the recorded validated value is cleared after any
            // ValueChanged raised by the zeroing; if the cached value is already 0, the Value
            // setter does nothing and only the reset happens.
            this.Value = 0;
            this.Reset();
        }
        #endregion

        #region Events

        /// <summary>
        /// 校验成功后挂接事件
        /// </summary>
        [Description("校验成功后事件")]
        [Category("Action")]
        public event EventHandler<HSValidatedEventArgs> HSValidated
        {
            // Lock-free add: take a snapshot of the field, build the combined delegate, and
            // publish it with CompareExchange only if the field still holds the snapshot; if
            // another thread changed it in between, the returned value differs from the snapshot
            // and the loop retries from that value.
            add
            {
                EventHandler<HSValidatedEventArgs> eventHandler = this.hsValidatedEvent;
                EventHandler<HSValidatedEventArgs> snapshot;
                do
                {
                    snapshot = eventHandler;
                    EventHandler<HSValidatedEventArgs> updated = (EventHandler<HSValidatedEventArgs>)Delegate.Combine(snapshot, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<HSValidatedEventArgs>>(ref this.hsValidatedEvent, updated, snapshot);
                }
                while (eventHandler != snapshot);
            }
            // Removal uses the same retry loop with Delegate.Remove; removing a handler that was
            // never added returns the same delegate, so the exchange succeeds and the loop ends
            // after one pass.
            remove
            {
                EventHandler<HSValidatedEventArgs> eventHandler = this.hsValidatedEvent;
                EventHandler<HSValidatedEventArgs> snapshot;
                do
                {
                    snapshot = eventHandler;
                    EventHandler<HSValidatedEventArgs> updated = (EventHandler<HSValidatedEventArgs>)Delegate.Remove(snapshot, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<HSValidatedEventArgs>>(ref this.hsValidatedEvent, updated, snapshot);
                }
                while (eventHandler != snapshot);
            }
        }

        /// <summary>
        /// 校验事件
        /// </summary>
        [Description("校验事件")]
        [Category("Action")]
        public event EventHandler<HSValidatingEventArgs> HSValidating
        {
            // Same compare-and-swap loops as HSValidated, applied to hsValidatingEvent.
            add
            {
                EventHandler<HSValidatingEventArgs> eventHandler = this.hsValidatingEvent;
                EventHandler<HSValidatingEventArgs> snapshot;
                do
                {
                    snapshot = eventHandler;
                    EventHandler<HSValidatingEventArgs> updated = (EventHandler<HSValidatingEventArgs>)Delegate.Combine(snapshot, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<HSValidatingEventArgs>>(ref this.hsValidatingEvent, updated, snapshot);
                }
                while (eventHandler != snapshot);
            }
            remove
            {
                EventHandler<HSValidatingEventArgs> eventHandler = this.hsValidatingEvent;
                EventHandler<HSValidatingEventArgs> snapshot;
                do
                {
                    snapshot = eventHandler;
                    EventHandler<HSValidatingEventArgs> updated = (EventHandler<HSValidatingEventArgs>)Delegate.Remove(snapshot, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<HSValidatingEventArgs>>(ref this.hsValidatingEvent, updated, snapshot);
                }
                while (eventHandler != snapshot);
            }
        }

        #endregion

        #region IHSControlValidate 成员

        /// <summary>
        /// Read by IHSControlValidate.EnableInstantValidation; the constructor sets it to true to
        /// match its DefaultValue, and a change triggers nothing beyond storing it.
        /// </summary>
        [Browsable(false)]
        [Description("是否启用控件即时校验,默认启用校验")]
        [DefaultValue(true)]
        public bool EnableInstantValidation
        {
            get
            {
                return this.enableInstantValidation;
            }
            set
            {
                if (this.enableInstantValidation != value)
                {
                    this.enableInstantValidation = value;
                }
            }
        }

        /// <summary>
        /// Reported through IHSCyclicValidateParticipant.EnableSkipCyclicValidate; false by
        /// default.
        /// </summary>
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        [DefaultValue(false)]
        public bool EnableSkipCyclicValidate
        {
            get
            {
                return this.enableSkipCyclicValidate;
            }
            set
            {
                if (this.enableSkipCyclicValidate != value)
                {
                    this.enableSkipCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// Internal and not browsable, so only code in this assembly can stop this control from
        /// acting as a cyclic validation sponsor; the constructor sets it to true.
        /// </summary>
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        [DefaultValue(true)]
        [Browsable(false)]
        internal bool EnableFireCyclicValidate
        {
            get
            {
                return this.enableFireCyclicValidate;
            }
            set
            {
                if (this.enableFireCyclicValidate != value)
                {
                    this.enableFireCyclicValidate = value;
                }
            }
        }

        /// <summary>
        /// Reported through IHSCyclicValidateParticipant.IsFocusErrorControl; false by default.
        /// </summary>
        [Description("是否聚焦错误控件在校验错误的时候")]
        [DefaultValue(false)]
        public bool IsFocusErrorControl
        {
            get
            {
                return this.isFocusErrorControl;
            }
            set
            {
                if (this.isFocusErrorControl != value)
                {
                    this.isFocusErrorControl = value;
                }
            }
        }
        #endregion

        #region 数值编辑器变量定义

        /// <summary>
        /// Fields are assigned directly instead of through their properties, so none of the
        /// ParseValue, clamping or ValueChanged logic in those setters runs before the state is
        /// complete. formatString "F0" agrees with decimalPlaces 0 and thousandsSeparator false.
        /// maxAllow is not set and stays false, so by default a value equal to Maximum is rejected
        /// while a value equal to Minimum is accepted.
        /// </summary>
        public hsNumericEditor()
        {
            this.validatedValuePair = new ValidatedValuePair<decimal>();
            this.enableInstantValidation = true;
            this.enableFireCyclicValidate = true;

            this.formatString = "F0";
            this.maximum = decimal.MaxValue;
            this.minimum = decimal.MinValue;
            this.valueString = "0";
            this.minAllow = true;
            this.useCustomTheme = true;
            this.hsBackColor = ControlTheme.Static_NumericEditor_BackColor;
            this.hsForeColor = ControlTheme.Static_NumericEditor_ForeColor;
            this.disabledHSBackColor = ControlTheme.Static_NumericEditor_DisabledBackColor;
            this.disabledHSForeColor = ControlTheme.Static_NumericEditor_DisabledForeColor;
            this.isSkipNextControl = true;

            // The display culture starts as the current UI culture; it decides DecimalSeparator
            // and the formatting in SetFormattedText, while valueString keeps ".".
            this.cultureInfo = CultureInfo.CurrentUICulture;
            this.TextAlign = HorizontalAlignment.Right;
            this.TextChanged += new EventHandler(this.InputBase_TextChanged);

            // This goes straight to base.Text and does not touch valueString; both hold "0"
            // afterwards.
            this.Text = "0";
            // Empty menus are assigned through base because the public ContextMenu and
            // ContextMenuStrip setters below discard assignments; a right-click therefore offers
            // no commands.
            base.ContextMenu = new ContextMenu();
            base.ContextMenuStrip = new ContextMenuStrip();


            // The validators receive this control after every field is initialised; InitDefault
            // then writes the default colours to the base BackColor and ForeColor.
            this.ctrlValidator = new HSControlValidator(this, this);
            this.hsCyclicValidator = new HSCyclicValidator(this);
            this.InitDefault();
        }
        /// <summary>
        /// Free-form user data stored in its own field, separate from Tag; StringConverter lets the
        /// property grid edit it as a string.
        /// </summary>
        [DefaultValue((string)null)]
        [Description("获取或设置TagEx的值")]
        [Category("Data")]
        [TypeConverter(typeof(StringConverter))]
        public object TagEx
        {
            get
            {
                return _tagEx;
            }
            set
            {
                _tagEx = value;
            }
        }
        private object _tagEx;
        #region Event functions
        /// <summary>
        /// Raised only from OnValueChanged, which drops calls whose old and new values are equal.
        /// </summary>
        [Category("Action")]
        [Description("当值已经改变时发生")]
        public event System.EventHandler ValueChanged;
        #endregion

        #region Event handling functions

        /// <summary>
        /// Snapshots the caret, value, digit string, text and sign first, so that an edit rejected
        /// by the range check at the end can be rolled back exactly. Only the pass-through keys and
        /// Ctrl+A reach base.OnKeyDown, so KeyDown subscribers are not raised for the keys this
        /// method handles itself. Digits and "-" land in the final else branch here; they are
        /// inserted in OnKeyPress.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            int oldSelectionStart = this.SelectionStart;
            int oldSelectionLength = this.SelectionLength;

            int pointIndex = Text.IndexOf(".");
            int oldLength = Text.Length;

            decimal oldValue = this.Value;
            string oldValueString = this.ValueString;
            string oldText = this.Text;
            bool oldIsLessThanZero = this.IsLessThanZero;
            bool bValueChanged = false;
            bool bValidated = true;

            // Read-only mode, Left and Right (plain or with Shift), Tab, Shift+Tab and Escape go
            // to the TextBox unchanged.
            if (this.ReadOnly || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || (IsShiftDown() && e.KeyCode == Keys.Tab) || (e.KeyCode == Keys.Tab || (IsShiftDown() && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) || e.KeyCode == Keys.Escape)))
            {
                base.OnKeyDown(e);
                return;
            }

            // Ctrl+Z, Ctrl+Y and Ctrl+X are marked handled and have no effect here.
            if (IsCtrlDown() && (e.KeyCode == Keys.Z || e.KeyCode == Keys.Y || e.KeyCode == Keys.X))
            {
                e.Handled = true;
                return;
            }

            // Up, Down and Return are marked handled and leave the text alone.
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Return))
            {
                e.Handled = true;
                return;
            }

            // IsCtrlDown requires Control held alone, so Ctrl+Shift+A does not count as Ctrl+A and
            // falls through to the final else branch.
            if (IsCtrlDown() && e.KeyCode == Keys.A)
            {
                base.OnKeyDown(e);
                this.SelectAll();
                return;
            }
            else if (IsCtrlDown() && e.KeyCode == Keys.C)
            {
                // Copies the current selection of the displayed text, including any group
                // separators and sign, not valueString.
                this.CtrlC();
                e.Handled = true;
                return;
            }
            else if (IsCtrlDown() && e.KeyCode == Keys.V)
            {
                // Paste goes through CtrlV, which parses and range-checks the clipboard text
                // instead of inserting it.
                this.CtrlV();
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.Back)
            {
                // The three sign cases come first. With the caret just after a leading "-" and
                // nothing selected, Backspace removes only the sign: clearing isLessThanZero and
                // calling ParseValue strips the "-" from Text. When exactly the "-" is selected,
                // the sign is cleared and then Backspace() runs as well. When a selection starts
                // with "-" and also covers digits, the digits are removed first and the sign is
                // cleared afterwards.
                if (TextLength > 0 && SelectionLength == 0 && SelectionStart == 1 && Text[0] == '-')
                {
                    this.isLessThanZero = false;
                    ParseValue();
                }
                else if (SelectionStart == 0 && SelectionLength == 1 && SelectedText == "-")
                {
                    this.isLessThanZero = false;
                    ParseValue();
                    Backspace();
                }
                else if (SelectionStart == 0 && SelectionLength > 1 && SelectedText[0] == '-')
                {
                    Backspace();
                    this.isLessThanZero = false;
                    ParseValue();
                }
                else
                {
                    Backspace();
                }
                // Every Backspace path sets both flags, so the edit is range-checked below and
                // ValueChanged is raised if Value moved.
                bValidated = true;
                bValueChanged = true;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Mirrors Backspace, but the caret test is at position 0, in front of the sign,
                // and a selection of only the "-" just clears the sign without a further Delete().
                if (TextLength > 0 && SelectionLength == 0 && SelectionStart == 0 && Text[0] == '-')
                {
                    this.isLessThanZero = false;
                    ParseValue();
                }
                else if (SelectionStart == 0 && SelectionLength == 1 && SelectedText == "-")
                {
                    this.isLessThanZero = false;
                    ParseValue();
                }
                else if (SelectionStart == 0 && SelectionLength > 1 && SelectedText[0] == '-')
                {
                    Delete();
                    this.isLessThanZero = false;
                    ParseValue();
                }
                else
                {
                    Delete();
                }
                bValidated = true;
                bValueChanged = true;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.End)
            {
                // End and Home without Shift collapse the selection to the end or the start of the
                // text. With Shift they are swallowed, so Shift+End and Shift+Home do not extend
                // the selection. Neither path changes the value.
                if (!IsShiftDown())
                {
                    EndKey();
                    bValidated = false;
                    bValueChanged = false;
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Home)
            {
                if (!IsShiftDown())
                {
                    HomeKey();
                    bValidated = false;
                    bValueChanged = false;
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
            else if ((this.DecimalSeparator.Equals(",") && e.KeyCode == Keys.Oemcomma) ||
                e.KeyValue == 110 ||
                (this.DecimalSeparator.Equals(".") && e.KeyValue == 190) ||
                (!this.DecimalSeparator.Equals(".") && e.KeyValue == 190))
            {
                // Reached for Oemcomma when the separator is "," and for key values 110 and 190;
                // the two tests on 190 together accept it under any separator. If the text has a
                // separator with at least one character after it, the caret jumps just past it so
                // typing continues in the decimal part. Otherwise the key is neither handled nor
                // passed to the base class, and the unchanged value is validated.
                int decIndex = StringUtility.GetSeparatorPositionInText(this.DecimalSeparator, this.Text);
                if (decIndex >= 0 && decIndex + 1 < this.Text.Length)
                {
                    this.SelectionStart = decIndex + 1;
                    bValidated = false;
                    bValueChanged = false;
                    e.Handled = true;
                }
            }
            else
            {
                //非合法输入过滤
                e.Handled = true;
                // Every other key is marked handled and returns without validation, digits and "-"
                // included; their characters are dealt with in OnKeyPress.
                bValidated = false;
                bValueChanged = false;

                //非合法输入,直接返回
                return;
            }


            if (bValidated)
            {
                // valueString is unsigned, and ValidatedValueIsPassed prefixes "-" from
                // isLessThanZero before comparing. The rollback writes the fields directly and
                // sets Text through the base setter, so it raises no ValueChanged. The caret and
                // selection are restored after Text because assigning Text moves the caret.
                bool valueIsPassValidated = ValidatedValueIsPassed(valueString);
                if (!valueIsPassValidated)
                {
                    //恢复控件显示和最后有效值
                    this.innerValue = oldValue;
                    this.isLessThanZero = oldIsLessThanZero;
                    this.valueString = oldValueString;
                    this.Text = oldText;
                    this.SelectionLength = oldSelectionLength;
                    this.SelectionStart = oldSelectionStart;
                }
                else
                {
                    if (bValueChanged)
                    {
                        // Value is rebuilt from valueString and the sign, so oldValue is compared
                        // with the edited number.
                        OnValueChanged(oldValue, Value);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the characters that change the number: the full-width full stop moves the caret
        /// past the decimal separator, "-" toggles the sign, and digits are inserted through Insert
        /// once CanInsertDigitText allows them. Every other character, such as those produced by
        /// Backspace, Enter or letters, is marked handled, so typed characters reach Text only
        /// through this class. In read-only mode everything goes to the base class.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.ReadOnly)
            {
                base.OnKeyPress(e);
                return;
            }
            int oldSelectionStart = this.SelectionStart;
            int oldSelectionLength = this.SelectionLength;

            int pointIndex = Text.IndexOf(".");
            int oldLength = Text.Length;
            // selectAllOldText means the whole text is selected; partiallyOldText means a
            // non-empty selection that is not the whole text. Either one lifts the integer-length
            // limit in CanInsertIntPartText, because the selected characters are replaced.
            bool selectAllOldText = oldLength > 0 && oldLength == oldSelectionLength;
            bool partiallyOldText = oldLength > 0 && oldSelectionLength > 0 && oldLength != oldSelectionLength;

            decimal oldValue = Value;
            string oldValueString = this.ValueString;
            string oldText = this.Text;
            bool oldIsLessThanZero = this.IsLessThanZero;
            bool bValueChanged = false;
            bool bValidated = true;

            int decIndex;
            string str;
            bool valueIsPassValidated;
            // Behaves like the separator key in OnKeyDown, except that the character is always
            // swallowed and no validation follows.
            if (e.KeyChar.ToString() == "。")
            {

                decIndex = StringUtility.GetSeparatorPositionInText(this.DecimalSeparator, this.Text);
                if (decIndex >= 0 && decIndex + 1 < this.Text.Length)
                {
                    this.SelectionStart = decIndex + 1;
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
                return;
            }
            else if (e.KeyChar == '-')
            {
                // A sign can be typed only when Minimum is negative. Each "-" flips the sign of
                // the whole number wherever the caret is; ParseValue adds or strips the leading
                // "-", and the range check below undoes the flip if the negated value is out of
                // range. Example: with Minimum -10 and Value 20, pressing "-" gives -20, which
                // fails, so 20 is restored.
                if (Minimum >= 0)
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    isLessThanZero = !isLessThanZero;
                    ParseValue();
                    bValidated = true;
                    bValueChanged = true;
                    e.Handled = true;
                }

            }
            else if (char.IsDigit(e.KeyChar))
            {
                str = e.KeyChar.ToString();
                if (string.IsNullOrWhiteSpace(str))
                {
                    bValidated = false;
                    bValueChanged = false;
                    e.Handled = true;
                }
                else
                {
                    // The check works on the snapshot taken before any change. Exceptions from
                    // Insert are swallowed, and the range check below still decides whether the
                    // resulting state is kept.
                    if (this.CanInsertDigitText(oldValueString, oldText, selectAllOldText, partiallyOldText, oldSelectionStart, pointIndex, oldIsLessThanZero))
                    {
                        try
                        {
                            Insert(str);
                        }
                        catch { }
                        bValidated = true;
                        bValueChanged = true;
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            else
            {
                e.Handled = true;
                return;
            }
            if (bValidated)
            {
                valueIsPassValidated = ValidatedValueIsPassed(valueString);
                if (!valueIsPassValidated)
                {
                    //恢复控件显示和最后有效值
                    this.innerValue = oldValue;
                    this.isLessThanZero = oldIsLessThanZero;
                    this.valueString = oldValueString;
                    this.Text = oldText;
                    this.SelectionLength = oldSelectionLength;
                    this.SelectionStart = oldSelectionStart;
                }
                else
                {
                    if (bValueChanged)
                    {
                        OnValueChanged(oldValue, Value);
                    }
                }
            }
        }

        /// <summary>
        /// Marks every key-up as handled, after the base call has already raised KeyUp for
        /// subscribers.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            e.Handled = true;
        }

        private void CtrlC()
        {
            this.Copy();
        }

        /// <summary>
        /// Pastes only when the control is enabled and editable and the clipboard holds text made
        /// only of digits, "." and "-", so text with group separators or a "," separator is
        /// ignored. The range check runs on the clipboard text with the control's current sign
        /// forced onto it, and an out-of-range paste is dropped rather than clamped. The number is
        /// parsed with the current thread culture and assigned through Value, which formats it,
        /// clamps it and raises ValueChanged.
        /// </summary>
        private void CtrlV()
        {
            if (!this.Enabled || this.ReadOnly)
            {
                return;
            }
            IDataObject data = Clipboard.GetDataObject();
            if (!data.GetDataPresent(DataFormats.Text))
            {
                return;
            }

            string content = (string)data.GetData(DataFormats.Text);
            if (string.IsNullOrWhiteSpace(content))
            {
                return;
            }

            foreach (char chr in content)
            {
                if (!char.IsDigit(chr) && chr != '.' && chr != '-')
                {
                    return;
                }
            }
            bool passValidated = false;
            KeyValuePair<decimal, string> validedValueAndTxt = this.GetValidatedValueAndText(content, out passValidated);
            if (!passValidated)
            {
                return;
            }
            try
            {
                this.Value = decimal.Parse(content);
            }
            catch
            {
                bool maxPassed = false;
                // If decimal.Parse throws, Text is set to the result GetValidatedValueAndText
                // gives for a fixed long digit string, and the caret moves to the end; only Text
                // changes here, while valueString and the sign stay as they were.
                KeyValuePair<decimal, string> maxValueAndTxt = this.GetValidatedValueAndText("792281625142643375935439503359", out maxPassed);
                this.Text = maxValueAndTxt.Value;
                this.SelectionStart = this.TextLength;
                this.SelectionLength = 0;
            }
            return;
        }

        private void HomeKey()
        {
            this.SelectionStart = 0;
            this.SelectionLength = 0;
        }

        private void EndKey()
        {
            this.SelectionStart = this.Text.Length;
            this.SelectionLength = 0;
        }


        /// <summary>
        /// With no selection, the caret first steps back one place so that Delete removes the
        /// character before it. It steps back once more when that character is neither a digit nor
        /// the decimal separator, such as a group separator. Example: in "1,234" with the caret
        /// after ",", the caret moves onto "," and then before "1", and Delete works from there.
        /// </summary>
        private void Backspace()
        {
            if (this.SelectionStart == 0 && this.SelectionLength == 0)
            {
                return;
            }

            this.isBackSpace = true;
            if (this.SelectionStart > 0 && this.SelectionLength == 0)
            {
                this.SelectionStart -= 1;
            }
            if (this.SelectionStart > 0 && this.SelectionLength == 0 && this.Text.Length > this.SelectionStart && !char.IsDigit(this.Text[this.SelectionStart]))
            {
                if (!this.Text[this.SelectionStart].ToString().Equals(this.DecimalSeparator))
                {
                    this.SelectionStart -= 1;
                }
            }
            this.Delete();
            // Keeps the caret after a leading "-"; from that position the next Backspace is the
            // sign-removal case in OnKeyDown.
            if (this.SelectionStart == 0 && this.TextLength > 0 && this.Text[0] == '-')
            {
                this.SelectionStart = 1;
            }
            this.isBackSpace = false;
        }

        /// <summary>
        /// Does nothing when nothing follows the caret; otherwise at least one value character is
        /// removed, even with no selection.
        /// </summary>
        private void Delete()
        {
            if (this.SelectionStart == this.TextLength)
            {
                return;
            }
            this.Delete(true);
        }

        /// <summary>
        /// Works on valueString, not Text. ValueString is rebuilt from the displayed text, and the
        /// caret and selection are mapped to positions in it. RemoveRange then removes the range,
        /// zeroing removed decimal digits and keeping the separator. Finally Text is re-rendered
        /// and the value position is mapped back to a caret position.
        /// </summary>
        private void Delete(bool deleteWithoutSelection)
        {
            int selStart = this.SelectionStart;
            int selLength = this.SelectionLength;
            this.ValueString = StringUtility.GetValueString(this.Text, this.DecimalSeparator, this.HasDecimalSeparator);
            int indexInValue = StringUtility.GetSelectionInValue(selStart, this.Text, this.DecimalSeparator, this.HasDecimalSeparator);
            int selLengthInValue = StringUtility.GetSelectionLengthInValue(selStart, selLength, this.Text, this.DecimalSeparator);
            if (deleteWithoutSelection)
            {
                selLengthInValue = Math.Max(1, selLengthInValue);
            }
            this.RemoveRange(indexInValue, selLengthInValue, this.ValueString, ".", false);
            this.ParseValue();
            int selIndex = StringUtility.GetSelectionPositionFromValuePosition(indexInValue, this.Text, this.DecimalSeparator, this.HasDecimalSeparator);
            this.SelectionStart = selIndex;
            // A deleted decimal digit becomes "0" and the text keeps its length, so after a
            // forward delete at or past the separator the caret steps right onto the next digit;
            // the same step skips the "0" of a "0.xx" text when the caret would be left in front
            // of it.
            if (this.SelectionStart == 0 && this.Text.IndexOf(this.DecimalSeparator) == 1 && this.Text[0] == '0' && this.HasDecimalSeparator && !this.isBackSpace)
            {
                this.SelectionStart++;
            }
            else if (this.HasDecimalSeparator && selIndex >= this.Text.IndexOf(this.DecimalSeparator) && !this.isBackSpace)
            {
                this.SelectionStart++;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Chooses by where the caret was before the keystroke: a caret past the "." of the old
        /// text goes to the decimal-digit check, any other position to the integer-digit check.
        /// </summary>
        private bool CanInsertDigitText(string oldValueString, string oldText, bool oldIsAllSelect, bool oldIsPartSelect, int oldSelectionStart, int oldPointIndex, bool oldIsLessThanZero)
        {
            int pointIndex = oldText.IndexOf(".");
            if (pointIndex >= 0 && oldSelectionStart > pointIndex)
            {
                return this.CanInsertDecPartText(oldSelectionStart);
            }
            return this.CanInsertIntPartText(oldValueString, oldText, oldIsAllSelect, oldIsPartSelect, oldSelectionStart, oldPointIndex, oldIsLessThanZero);
        }

        /// <summary>
        /// Limits the integer part to the number of integer digits in the bound on the side of the
        /// current sign: |Minimum| for negative values, |Maximum| otherwise. Example: Maximum
        /// 999.99 gives a limit of 3, so with "123" and nothing selected a fourth digit is refused.
        /// Any selection skips the limit, because the selected text is replaced, but the range
        /// check after the insert still applies.
        /// </summary>
        private bool CanInsertIntPartText(string oldValueString, string oldText, bool oldIsAllSelect, bool oldIsPartSelect, int oldSelectionStart, int oldPointIndex, bool oldIsLessThanZero)
        {
            int pointIndex = oldText.IndexOf(".");
            int oldValStrPointIndex = oldValueString.IndexOf(".");
            string oldIntPart = oldValueString;
            if (oldValStrPointIndex >= 0)
            {
                oldIntPart = oldValueString.Substring(0, oldValStrPointIndex);
            }
            int oldIntPartLength = oldIntPart.Length;
            bool bOldIntPartEqualZero = (oldIntPart == "0");

            string maxValueString = Math.Abs(this.maximum).ToString();
            int maxPointIndex = maxValueString.IndexOf(".");
            int max = (maxPointIndex >= 0) ? maxPointIndex : maxValueString.Length;


            string minValueString = Math.Abs(this.minimum).ToString();
            int minPointIndex = minValueString.IndexOf(".");
            int min = (minPointIndex >= 0) ? minPointIndex : minValueString.Length;

            if (!oldIsAllSelect && !oldIsPartSelect)
            {
                if (oldIsLessThanZero)
                {
                    if (oldIntPart.Length == min)
                        return false;
                }
                else
                {
                    if (oldIntPart.Length == max)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Decimal digits overwrite fixed positions (see InsertDigit), so once the caret is at the
        /// end of a text with decimals there is nothing left to overwrite and the digit is refused.
        /// </summary>
        private bool CanInsertDecPartText(int oldSelectionStart)
        {
            if (this.DecimalPlaces > 0)
            {
                if (oldSelectionStart == this.TextLength)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns without change when the caret is at the very end of a text with decimals, or
        /// when the insertion contains a non-digit. Otherwise the selection is mapped into
        /// valueString and removed with RemoveRange, and each digit goes through InsertDigit at
        /// consecutive value positions. oldValue is passed along so the leading-zero rules can see
        /// the value from before the selection was removed.
        /// </summary>
        private void Insert(string insertion)
        {
            if (this.SelectionStart == this.Text.Length && this.HasDecimalSeparator)
            {
                return;
            }

            for (int i = 0; i < insertion.Length; i++)
            {
                if (!char.IsDigit(insertion[i]))
                    return;
            }

            decimal oldValue = Value;

            int selectionStart = SelectionStart;
            int selectionLength = SelectionLength;

            ValueString = StringUtility.GetValueString(Text, DecimalSeparator, HasDecimalSeparator);
            // now lets examine how many characters are selected and how many are before that. Depending on them,we can do much more easier calculations
            int selStartInValue = StringUtility.GetSelectionInValue(selectionStart, Text, DecimalSeparator, HasDecimalSeparator);
            int selLengthInValue = StringUtility.GetSelectionLengthInValue(selectionStart, selectionLength, Text, DecimalSeparator);


            // isInfinity marks a caret on the value's "." while the number is below 1 and
            // StringUtility classes the position as BeforeSeparator. In that case InsertDigit
            // overwrites the leading "0", so the caret position is taken one place further left.
            // Example: "0.25" with the caret before "." and 7 typed gives "7.25", with the caret
            // still before ".".
            bool isInfinity = false;
            decimal tempDecimal;
            if (selStartInValue < ValueString.Length && this.HasDecimalSeparator)
            {
                if (ValueString[selStartInValue] == '.')
                {
                    InsertType selectInsertType = StringUtility.GetInsertTypeByPositionInValue(selStartInValue, DecimalSeparator, Text, HasDecimalSeparator);

                    if (decimal.TryParse(ValueString, NumberStyles.Number, CultureInfo.InvariantCulture, out tempDecimal))
                    {
                        if (tempDecimal <= 0.9999999999m && selectInsertType == InsertType.BeforeSeparator)
                        {
                            isInfinity = true;
                        }
                    }
                }
            }

            int selectedLength = SelectionLength;
            int pointIndex = Text.IndexOf(".");
            int oldLength = Text.Length;

            bool selectAllOldText = oldLength > 0 && oldLength == selectedLength;
            // Here partiallyOldText means a selection from the start that covers exactly the
            // integer part of the text.
            bool partiallyOldText = SelectionStart == 0 && pointIndex > 0 && selectedLength > 0 && selectedLength == pointIndex;

            RemoveRange(selStartInValue, selLengthInValue, ValueString, DecimalSeparator, false);
            for (int i = 0; i < insertion.Length; i++)
            {
                string strDigit;
                strDigit = insertion[i].ToString();
                this.InsertDigit(strDigit, selStartInValue + i, (selLengthInValue > 0), oldValue);
            }
            if (isInfinity)
            {
                selStartInValue--;
            }
            // The caret goes one value position past the inserted digit, or to the very end when
            // that position is the end of valueString.
            int newSelStart = StringUtility.GetSelectionPositionFromValuePosition(selStartInValue + 1, this.Text, this.DecimalSeparator, this.HasDecimalSeparator);
            if ((this.ValueString).Length == selStartInValue + 1)
            {
                this.SelectionStart = Text.Length;
            }
            else
            {
                this.SelectionStart = newSelStart;
            }

            // When the whole text or exactly the integer part was replaced by one digit, the caret
            // is placed on the ".", so further digits keep extending the integer part.
            if (selectAllOldText || partiallyOldText)
            {
                if (this.TextLength > 1)
                {
                    if (insertion.Length == 1 && pointIndex > 0 && Text.Contains("."))
                    {
                        this.SelectionStart = Text.IndexOf(".");
                    }
                }
            }
        }

        /// <summary>
        /// Decides between overwriting and inserting at a valueString position. Positions that
        /// StringUtility reports as AfterSeparator always overwrite, which keeps the number of
        /// decimals fixed. Before the separator, a digit overwrites only while the number is below
        /// 1, so the lone leading "0" is replaced instead of giving "05"; elsewhere the digit is
        /// inserted and shifts the rest right. Example with 2 places: "0.00" plus 5 at the start
        /// gives "5.00", 3 at the first decimal then gives "5.30", and 1 at the start gives
        /// "15.30".
        /// </summary>
        private void InsertDigit(string digit, int position, bool isSelectInsert, decimal selectedOldValue)
        {
            string valueStr = StringUtility.GetValueString(ValueString, DecimalSeparator, HasDecimalSeparator);
            // With decimals, a position past the end is pulled back onto the last character, which
            // is then overwritten.
            if (this.HasDecimalSeparator && position >= valueStr.Length)
            {
                position = valueStr.Length - 1;
            }
            char positionChar = '\0';
            if (position < valueStr.Length)
            {
                positionChar = valueStr[position];
            }

            bool separatorReplaced = false;
            // Landing on the "." means the digit belongs to the integer part just before it, so
            // the position moves left by one. separatorReplaced lets the insert path move it back,
            // so that the digit goes in before the "." rather than over the last integer digit.
            if (positionChar.Equals('.'))
            {
                if (position > 0)
                {
                    position--;
                }
                separatorReplaced = true;
            }

            InsertType insertType = StringUtility.GetInsertTypeByPositionInValue(position, DecimalSeparator, ValueString, HasDecimalSeparator);

            decimal tempValue;
            bool canInsert = false;
            if (decimal.TryParse(valueStr, NumberStyles.Number, CultureInfo.InvariantCulture, out tempValue))
            {
                decimal maxValue = 0.9999999999m;
                if (tempValue <= maxValue && insertType == InsertType.BeforeSeparator)
                {
                    // For an insert over a selection, overwriting also requires the value from
                    // before the removal to be at most 1. A zero value at position 0 takes the
                    // insert path instead, where the tail is dropped and the digit becomes the
                    // whole digit string; formatting then restores the decimals, so 7 over a
                    // selected "0.00" shows "7.00".
                    if (!isSelectInsert || (selectedOldValue <= 1 && !(digit.Length > 0 && char.IsDigit(digit[0]) && Convert.ToInt32(digit[0]) > 0 && tempValue == 0 && position == 0)))
                    {
                        canInsert = true;
                    }
                }
                else
                {
                    if (separatorReplaced)
                    {
                        position++;
                    }
                }
            }


            if (insertType == InsertType.AfterSeparator)
            {
                canInsert = true;
            }
            string strValue = "";
            if (canInsert)
            {
                string headerStr = valueStr.Substring(0, position);
                string tailStr = "";
                if (position + 1 < valueStr.Length)
                {
                    tailStr = valueStr.Substring(position + 1);
                }

                strValue = headerStr + digit + tailStr;
            }
            else
            {
                string headerStr = valueStr.Substring(0, position);
                string tailStr = valueStr.Substring(position);
                if (isSelectInsert)
                {
                    if (digit.Length > 0 && char.IsDigit(digit[0]) && Convert.ToInt32(digit[0]) > 0 && tempValue == 0 && position == 0)
                    {
                        tailStr = "";
                    }
                }
                strValue = headerStr + digit + tailStr;
            }

            ValueString = strValue;
            ParseValue();
        }

        /// <summary>
        /// Moves the caret right until it is position characters from the end, stopping at the end
        /// if that distance cannot be reached; the caret never moves left.
        /// </summary>
        private void SetPosition(int position)
        {
            while (Text.Length - this.SelectionStart != position)
            {
                if (this.SelectionStart + 1 > Text.Length)
                {
                    return;
                }
                this.SelectionStart += 1;
            }
        }

        /// <summary>
        /// Range-checks the displayed text after changes made in code. When
        /// GetValidatedValueAndText clamps it to a different text, the clamped number is written to
        /// innerValue, the sign and valueString (rounded to DecimalPlaces by the "N" format), and
        /// the caret goes before the decimal separator or to the end. The method raises no
        /// ValueChanged, because callers compare old and new Value themselves. Example: with
        /// Maximum 100 and MaxAllow false, setting Value to 150 stores 99.
        /// </summary>
        private bool CheckValidateAndSetValue()
        {
            bool valueIsPassValidated;
            KeyValuePair<decimal, string> validedValueAndTxt = this.GetValidatedValueAndText(Text, out valueIsPassValidated);
            if (!valueIsPassValidated && validedValueAndTxt.Value != Text)
            {
                this.innerValue = validedValueAndTxt.Key;
                this.isLessThanZero = !(this.innerValue >= 0);
                int decimalPlaces = this.DecimalPlaces;
                if (!HasDecimalSeparator)
                {
                    decimalPlaces = 0;
                }
                string formatString = "N" + decimalPlaces;
                string value = this.innerValue.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
                this.ValueString = StringUtility.GetValueString(value, ".", this.HasDecimalSeparator);

                this.SelectionLength = 0;
                int decIndex = StringUtility.GetSeparatorPositionInText(this.DecimalSeparator, this.Text);
                if (decIndex >= 0)
                {
                    this.SelectionStart = decIndex;
                }
                else
                {
                    this.SelectionStart = this.TextLength;
                }
            }
            return valueIsPassValidated;
        }

        /// <summary>
        /// Re-renders Text from valueString and the sign. Formatting happens only when valueString
        /// parses with the invariant culture. The sign is applied to Text in every case, by adding
        /// or removing a literal leading "-" rather than the culture's NegativeSign. Returns false
        /// when parsing or formatting fails.
        /// </summary>
        private bool ParseValue()
        {
            bool ret = false;
            bool parseResult = true;
            decimal result;
            if (!decimal.TryParse(ValueString, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
            {
                parseResult = false;
            }
            if (parseResult)
            {
                if (string.IsNullOrEmpty(ValueString))
                {
                    return ret;
                }
                ret = SetFormattedText();
            }

            //如果为负数，则把-号加上，而封装数不包含负号。
            if (IsLessThanZero)
            {
                if (this.Text.Length > 0)
                {
                    char aChar = this.Text[0];
                    if (aChar.ToString() != "-")
                    {
                        this.Text = this.Text.Insert(0, "-");
                    }
                }
            }
            else
            {
                if (this.Text.Length > 0)
                {
                    if (this.Text[0].ToString() == "-")
                    {
                        this.Text = this.Text.Substring(1);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Removes selectionLenInValue characters from valueStr starting at indexInValue. Inside
        /// the range, the separator is kept, digits after the separator become "0" so the number of
        /// decimals stays fixed, and digits before it are dropped and counted in the return value.
        /// Example, with the separator of "123.45" found at index 3: removing 3 characters from
        /// index 1 gives "1.45" and returns 2, and removing 1 character from index 4 gives
        /// "123.05". With updateText false the result goes through ValueString and so re-renders
        /// Text.
        /// </summary>
        private int RemoveRange(int indexInValue, int selectionLenInValue, string valueStr, string separatorChar, bool updateText)
        {
            int sLength = selectionLenInValue;
            int res = 0;
            if (sLength == 0)
            {
                return res;
            }
            int decIndex = StringUtility.GetSeparatorPositionInText(separatorChar, valueStr);
            if (!updateText)
            {
                decIndex = StringUtility.GetSeparatorPositionInText(".", valueStr);
            }
            // With no decimals and no separator found, decIndex moves past the end, so every
            // removed digit is dropped. A one-character string keeps decIndex below 0, so its
            // removed digit becomes "0", the same result the empty-string rule gives.
            if (decIndex < 0 && !this.HasDecimalSeparator && valueStr.Length > 1)
            {
                decIndex = valueStr.Length;
            }
            string renewValueStr = "";
            for (int i = 0; i < valueStr.Length; i++)
            {
                if (i < indexInValue || i >= (indexInValue + sLength))
                {
                    renewValueStr += valueStr[i];
                }
                else if (valueStr[i].ToString().Equals(separatorChar))
                {
                    renewValueStr += separatorChar;
                }
                else if (i > decIndex)
                {
                    renewValueStr += "0";
                }
                else if (char.IsDigit(valueStr[i]))
                {
                    res++;
                }
            }
            if (renewValueStr.Length == 0)
            {
                renewValueStr = "0";
            }
            if (updateText)
            {
                this.Text = renewValueStr;
            }
            else
            {
                this.ValueString = renewValueStr;
            }
            return res;
        }

        /// <summary>
        /// Formats the unsigned valueString with FormatString in the CultureInfo property and
        /// writes base.Text; ParseValue adds the sign afterwards. Example: valueString "1234.5"
        /// with "N2", in a culture that uses "," for groups and "." for decimals, shows "1,234.50".
        /// A parse or format error leaves Text unchanged and returns false.
        /// </summary>
        private bool SetFormattedText()
        {
            try
            {
                string strFormat = "{0:" + FormatString + "}";
                decimal newValue = decimal.Parse(ValueString, System.Globalization.CultureInfo.InvariantCulture);
                base.Text = string.Format(this.CultureInfo, strFormat, newValue);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Forces the current sign onto txt, parses it with the current thread culture, and clamps
        /// it into range. It returns the clamped number with its FormatString text, and sets
        /// passValidated to false whenever clamping happened. The bounds are inclusive while
        /// MinAllow and MaxAllow are true; when one is false, that bound itself is rejected and
        /// replaced by the bound moved inward by GetDefaultIncrement. Example: Minimum 0, MinAllow
        /// false and 2 decimal places turn 0 into 0.01; Maximum 100, MaxAllow false and no decimals
        /// turn 150 into 99.
        /// </summary>
        private KeyValuePair<decimal, string> GetValidatedValueAndText(string txt, out bool passValidated)
        {
            decimal dVal;

            if (this.IsLessThanZero)
            {
                if (txt.Length > 0)
                {
                    char aChar = txt[0];
                    if (aChar.ToString() != "-")
                    {
                        txt = txt.Insert(0, "-");
                    }
                }
            }
            else
            {
                if (txt.Length > 0)
                {
                    if (txt[0].ToString() == "-")
                    {
                        txt = txt.Substring(1);
                    }
                }
            }
            passValidated = true;
            if (decimal.TryParse(txt, out dVal))
            {
                if (MinAllow && dVal < Minimum)
                {
                    dVal = Minimum;
                    passValidated = false;
                }
                else if (!MinAllow && dVal <= Minimum)
                {
                    dVal = Minimum + decimal.Parse(GetDefaultIncrement(dVal), CultureInfo.InvariantCulture);//内部值
                    passValidated = false;
                }
                else if (MaxAllow && dVal > Maximum)
                {
                    dVal = Maximum;
                    passValidated = false;
                }
                else if (!MaxAllow && dVal >= Maximum)
                {
                    dVal = Maximum - decimal.Parse(GetDefaultIncrement(dVal), CultureInfo.InvariantCulture);
                    passValidated = false;
                }
            }
            else
            {
                // Text that does not parse counts as too large when its digit string is at least
                // as long as decimal.MaxValue formatted with FormatString, and is mapped to the
                // upper bound; anything shorter is mapped to the lower bound. The returned text
                // uses the current thread culture, not the CultureInfo property.
                string txtValue = StringUtility.GetValueString(txt, DecimalSeparator, HasDecimalSeparator);
                string maxValueString = StringUtility.GetValueString(decimal.MaxValue.ToString(FormatString), DecimalSeparator, HasDecimalSeparator);
                if (txtValue.Length >= maxValueString.Length)
                {
                    if (MaxAllow)
                    {
                        dVal = Maximum;
                        passValidated = false;
                    }
                    else
                    {
                        if (!MaxAllow)
                        {
                            dVal = Maximum - decimal.Parse(GetDefaultIncrement(Maximum), CultureInfo.InvariantCulture);
                            passValidated = false;
                        }
                    }
                }
                else
                {
                    if (MinAllow)
                    {
                        dVal = Minimum;
                        passValidated = false;
                    }
                    else
                    {
                        if (!MinAllow)
                        {
                            dVal = Minimum + decimal.Parse(GetDefaultIncrement(Minimum), CultureInfo.InvariantCulture);
                            passValidated = false;
                        }
                    }
                }
            }
            return new KeyValuePair<decimal, string>(dVal, dVal.ToString(FormatString));
        }

        /// <summary>
        /// Applies the same sign handling and bound rules as GetValidatedValueAndText, without
        /// clamping, and parses with the invariant culture so valueString can be passed directly.
        /// Text that does not parse fails in every branch. Example: with Minimum -10 and MinAllow
        /// true, "-10" passes and "-10.5" fails.
        /// </summary>
        private bool ValidatedValueIsPassed(string txt)
        {
            bool passValidated = true;
            decimal dVal;

            if (this.IsLessThanZero)
            {
                if (txt.Length > 0)
                {
                    char aChar = txt[0];
                    if (aChar.ToString() != "-")
                    {
                        txt = txt.Insert(0, "-");
                    }
                }
            }
            else
            {
                if (txt.Length > 0)
                {
                    if (txt[0].ToString() == "-")
                    {
                        txt = txt.Substring(1);
                    }
                }
            }
            if (decimal.TryParse(txt, NumberStyles.Number, CultureInfo.InvariantCulture, out dVal))
            {
                if (MinAllow && dVal < Minimum)
                {
                    passValidated = false;
                }
                else if (!MinAllow && dVal <= Minimum)
                {
                    passValidated = false;
                }
                else if (MaxAllow && dVal > Maximum)
                {
                    passValidated = false;
                }
                else if (!MaxAllow && dVal >= Maximum)
                {
                    passValidated = false;
                }
            }
            else
            {
                string txtValue = StringUtility.GetValueString(txt, DecimalSeparator, HasDecimalSeparator);
                string maxValueString = StringUtility.GetValueString(decimal.MaxValue.ToString(FormatString), DecimalSeparator, HasDecimalSeparator);
                if (txtValue.Length >= maxValueString.Length)
                {
                    if (MaxAllow)
                    {
                        passValidated = false;
                    }
                    else
                    {
                        if (!MaxAllow)
                        {
                            passValidated = false;
                        }
                    }
                }
                else
                {
                    if (MinAllow)
                    {
                        passValidated = false;
                    }
                    else
                    {
                        if (!MinAllow)
                        {
                            passValidated = false;
                        }
                    }
                }
            }
            return passValidated;
        }

        #endregion
        #endregion

        #region string Format_Specifier_F

        /// <summary>
        /// Kept as "N" or "F" followed by decimalPlaces by the ThousandsSeparator and DecimalPlaces
        /// setters; the constructor starts it at "F0".
        /// </summary>
        private string formatString;
        private CultureInfo cultureInfo;
        private int decimalPlaces;
        /// <summary>
        /// The sign of the number, held apart from valueString; ParseValue adds it to Text and the
        /// Value getter applies it.
        /// </summary>
        private bool isLessThanZero;
        private decimal maximum;
        private decimal minimum;
        /// <summary>
        /// Cache of the last number read or assigned; the Value getter rewrites it on every read,
        /// and the setter compares against it to skip unchanged assignments.
        /// </summary>
        private decimal innerValue;
        /// <summary>
        /// Unsigned digits parsed with the invariant culture; both the Value getter and the
        /// rendered Text are derived from it.
        /// </summary>
        private string valueString;
        private bool maxAllow;
        private bool minAllow;
        private bool thousandsSeparator;
        /// <summary>
        /// Switches the format between "N" (with group separators) and "F" and re-renders Text; the
        /// value itself does not change.
        /// </summary>
        [Category("Behavior")]
        [Description("是否显示千位符")]
        [DefaultValue(false)]
        public bool ThousandsSeparator
        {
            get
            {
                return this.thousandsSeparator;
            }
            set
            {
                if (this.thousandsSeparator != value)
                {
                    this.thousandsSeparator = value;

                    if (this.thousandsSeparator)
                    {
                        this.formatString = "N" + this.decimalPlaces;
                    }
                    else
                    {
                        this.formatString = "F" + this.decimalPlaces;
                    }
                    this.ParseValue();
                }
            }
        }

        private bool IsLessThanZero
        {
            get
            {
                return this.isLessThanZero;
            }
        }
        private string FormatString
        {
            get
            {
                return this.formatString;
            }
            set
            {
                this.formatString = value;
            }
        }

        /// <summary>
        /// A new culture re-renders Text through ParseValue, which also changes DecimalSeparator
        /// and the group characters; valueString is unaffected.
        /// </summary>
        [DefaultValue(typeof(CultureInfo), "zh-CN")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CultureInfo CultureInfo
        {
            get
            {
                return this.cultureInfo;
            }
            set
            {
                this.cultureInfo = value;

                this.ParseValue();
            }
        }

        /// <summary>
        /// Values outside 0 to 15, or equal to the current count, are ignored. A new count changes
        /// the format and re-renders Text, but valueString keeps its digits, so Value keeps the
        /// same number. Example: 1.26 with places lowered to 1 shows "1.3" while Value stays 1.26.
        /// </summary>
        [DefaultValue(0)]
        [Category("Behavior")]
        [Description("设置或获取小数位数,默认0位，最多15位")]
        [TypeConverter(typeof(DecimalPlacesConverter))]
        public int DecimalPlaces
        {
            get
            {
                return this.decimalPlaces;
            }
            set
            {
                if (this.decimalPlaces != value && value >= 0 && value <= 15)
                {
                    this.decimalPlaces = value;

                    if (this.thousandsSeparator)
                    {
                        this.formatString = "N" + this.decimalPlaces;
                    }
                    else
                    {
                        this.formatString = "F" + this.decimalPlaces;
                    }
                    this.ParseValue();
                }
            }
        }

        /// <summary>
        /// Toggling re-renders Text, re-clamps the current value under the new rule, and raises
        /// ValueChanged if clamping moved it. Example: with Maximum 10 and Value 10, setting
        /// MaxAllow to false makes the value 9.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("是否允许到达最大值")]
        public bool MaxAllow
        {
            get
            {
                return this.maxAllow;
            }
            set
            {
                if (this.maxAllow != value)
                {
                    this.maxAllow = value;
                    decimal oldValue = this.Value;
                    this.ParseValue();
                    this.CheckValidateAndSetValue();

                    this.OnValueChanged(oldValue, this.Value);

                }
            }
        }

        /// <summary>
        /// A Maximum below Minimum is ignored, so set Maximum first when moving both bounds up and
        /// Minimum first when moving both down. An accepted value clamps the current value at once
        /// and raises ValueChanged if it moved.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(typeof(decimal), "79228162514264337593543950335")]
        [Description("获取或设置最大值")]
        public decimal Maximum
        {
            get
            {
                return this.maximum;
            }
            set
            {
                decimal valNow = this.Value;
                if (value >= this.Minimum)
                {
                    this.maximum = value;
                    decimal oldValue = this.Value;
                    this.ParseValue();
                    this.CheckValidateAndSetValue();
                    this.OnValueChanged(oldValue, this.Value);
                }
            }
        }

        /// <summary>
        /// Re-clamps the current value the same way as MaxAllow, for the lower bound.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("是否允许到达最小值")]
        public bool MinAllow
        {
            get
            {
                return this.minAllow;
            }
            set
            {
                if (this.minAllow != value)
                {
                    this.minAllow = value;
                    decimal oldValue = this.Value;
                    this.ParseValue();
                    this.CheckValidateAndSetValue();
                    this.OnValueChanged(oldValue, this.Value);
                }
            }
        }

        /// <summary>
        /// Ignored when above Maximum. The current value is clamped at once, so raising Minimum can
        /// change Value and raise ValueChanged; a negative Minimum is also what allows "-" to be
        /// typed.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(typeof(decimal), "-79228162514264337593543950335")]
        [Description("获取或设置最小值")]
        public decimal Minimum
        {
            get
            {
                return this.minimum;
            }
            set
            {
                if (value <= this.Maximum)
                {
                    this.minimum = value;

                    decimal oldValue = this.Value;
                    this.ParseValue();
                    this.CheckValidateAndSetValue();

                    this.OnValueChanged(oldValue, this.Value);
                }
            }
        }

        /// <summary>
        /// Read from the CultureInfo property on each access; it describes Text only, since
        /// valueString is parsed with the invariant culture.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DecimalSeparator
        {
            get
            {
                return this.CultureInfo.NumberFormat.NumberDecimalSeparator;
            }
        }

        /// <summary>
        /// Every assignment re-renders Text through ParseValue, so code that must not touch Text
        /// writes the valueString field instead, as the key-handler rollback does.
        /// </summary>
        private string ValueString
        {
            get
            {
                return this.valueString;
            }
            set
            {
                this.valueString = value;

                this.ParseValue();
            }
        }

        [DefaultValue(typeof(decimal), "0")]
        [Category("Behavior")]
        [Description("获取或设置值")]
        public decimal Value
        {
            // Parses valueString with the invariant culture on every read and applies the sign, so
            // Value follows the digit string rather than the displayed text; an unparsable
            // valueString makes the read throw.
            get
            {
                this.innerValue = decimal.Parse(this.ValueString, CultureInfo.InvariantCulture);
                if (this.isLessThanZero)
                {
                    this.innerValue = -this.innerValue;
                }
                return this.innerValue;
            }
            // Assignments equal to the cached innerValue are skipped. Otherwise the number is
            // rounded to DecimalPlaces by the "N" format and stored as valueString, which
            // re-renders Text. It is then clamped by CheckValidateAndSetValue, and ValueChanged is
            // raised if the final Value differs from the old one. Example: with 2 places,
            // assigning 1.236 leaves Value at 1.24.
            set
            {
                //防止数值赋值相同时引发值改变事件
                if (this.innerValue != value)
                {
                    decimal oldValue = this.Value;
                    this.innerValue = value;

                    this.isLessThanZero = !(this.innerValue >= 0);
                    int decimalPlaces = this.DecimalPlaces;
                    if (!HasDecimalSeparator)
                    {
                        decimalPlaces = 0;
                    }
                    string formatString = "N" + decimalPlaces;
                    string strVal = value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
                    this.ValueString = StringUtility.GetValueString(strVal, ".", this.HasDecimalSeparator);

                    this.CheckValidateAndSetValue();
                    this.OnValueChanged(oldValue, this.Value);
                }
            }
        }

        /// <summary>
        /// Decimal digits and the separator exist only when DecimalPlaces is above 0.
        /// </summary>
        private bool HasDecimalSeparator
        {
            get
            {
                return this.DecimalPlaces > 0;
            }
        }
        #endregion

        #region 单个属性转换
        public Int16 ToInt16()
        {
            return Convert.ToInt16(this.Value);
        }
        public int ToInt32()
        {
            return Convert.ToInt32(this.Value);
        }
        public Int64 ToInt64()
        {
            return Convert.ToInt64(this.Value);
        }
        public float ToFloat()
        {
            return Convert.ToSingle(this.Value);
        }
        public double ToDouble()
        {
            return Convert.ToDouble(this.Value);
        }
        /// <summary>
        /// Formats with FormatString in the current thread culture, so the result can differ from
        /// Text, which uses the CultureInfo property.
        /// </summary>
        public override string ToString()
        {
            return this.Value.ToString(FormatString);
        }
        #endregion

        #region Event handling functions

        /// <summary>
        /// Re-renders from valueString only when Text equals the control's Name, replacing that
        /// text with the formatted number; any other text change is left alone.
        /// </summary>
        private void InputBase_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(Name) && Text.Equals(Name))
            {
                ParseValue();
            }
        }


        /// <summary>
        /// Exact comparisons: the modifier must be held alone, so Ctrl+Shift or Ctrl+Alt
        /// combinations match neither helper.
        /// </summary>
        private bool IsCtrlDown()
        {
            return ModifierKeys == Keys.Control;
        }
        private bool IsShiftDown()
        {
            return ModifierKeys == Keys.Shift;
        }
        /// <summary>
        /// Returns the step used to move an exclusive bound inward. With decimals and a target of
        /// at most 0.999999999 it is one unit in the last decimal place; in every other case it is
        /// 1. Example: 3 places and target 0.5 give "0.001", target 5 gives "1", and negative
        /// targets fall under the first case.
        /// </summary>
        private string GetDefaultIncrement(decimal targetValue)
        {
            string increment = "";
            if (this.DecimalPlaces > 0)
            {
                if (targetValue <= 0.999999999m)
                {
                    increment = "0.";
                    for (int i = 1; i < this.DecimalPlaces; i++)
                    {
                        increment += "0";
                    }
                }
            }
            increment += "1";
            return increment;
        }
        #endregion

        #region Event functions

        /// <summary>
        /// Raises ValueChanged only when the two values differ, so callers can pass the before and
        /// after values of any operation without checking first.
        /// </summary>
        protected internal void OnValueChanged(decimal oldValue, decimal newValue)
        {
            if (oldValue != newValue)
            {
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Creates the window handle only when none exists. An exception from the base call is
        /// swallowed, and if there is still no handle afterwards, RecreateHandle is tried.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
            {
                try
                {
                    try
                    {
                        base.CreateHandle();
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    if (!this.IsHandleCreated)
                    {
                        this.RecreateHandle();
                    }
                }
            }
        }

        #endregion

        #region 屏蔽属性和事件
        /// <summary>
        /// Present to satisfy INotifyPropertyChanged, and hidden from the property grid and
        /// IntelliSense.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("该事件与此类无关", false)]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The hidden members keep their base getters, but their setters discard the value, so
        /// assignments through an hsNumericEditor reference are ignored. A reference typed as
        /// TextBox or TextBoxBase still reaches the base members, because new hides a member rather
        /// than overriding it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此属性与此类无关", false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool CanUndo
        {
            get
            {
                return base.CanUndo;
            }
            set
            {
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此属性与此类无关", false)]
        public new ContextMenu ContextMenu
        {
            get
            {
                return base.ContextMenu;
            }
            set
            {
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("此属性与此类无关", false)]
        public new ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此属性与此类无关", false)]
        public new bool CausesValidation
        {
            get
            {
                return base.CausesValidation;
            }
            set
            {
            }
        }
        /// <summary>
        /// Unlike the other hidden properties, Text passes assignments to the base TextBox. The
        /// text changes but valueString and the sign do not, so Value keeps reporting the old
        /// number until something re-renders from valueString.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此属性与此类无关", false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        /// <summary>
        /// Reports false whatever the base control holds.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此属性与此类无关", false)]
        public new bool Multiline
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此属性与此类无关", false)]
        public new bool AcceptsReturn
        {
            get
            {
                return base.AcceptsReturn;
            }
            set
            {
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此属性与此类无关", false)]
        public new bool AcceptsTab
        {
            get
            {
                return base.AcceptsTab;
            }
            set
            {
            }
        }
        [Obsolete("此属性与此类无关", false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get
            {
                return base.AutoCompleteCustomSource;
            }
            set
            {
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("此属性与此类无关", false)]
        public new AutoCompleteMode AutoCompleteMode
        {
            get
            {
                return base.AutoCompleteMode;
            }
            set
            {
            }
        }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("此属性与此类无关", false)]
        public new AutoCompleteSource AutoCompleteSource
        {
            get
            {
                return base.AutoCompleteSource;
            }
            set
            {
            }
        }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("此属性与此类无关", false)]
        public new CharacterCasing CharacterCasing
        {
            get
            {
                return base.CharacterCasing;
            }
            set
            {
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此属性与此类无关", false)]
        [Browsable(false)]
        public new ScrollBars ScrollBars
        {
            get
            {
                return base.ScrollBars;
            }
            set
            {
            }
        }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("此属性与此类无关", false)]
        public new bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此属性与此类无关", false)]
        public new string[] Lines
        {
            get
            {
                return base.Lines;
            }
            set
            {
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此属性与此类无关", false)]
        public new int MaxLength
        {
            get
            {
                return base.MaxLength;
            }
            set
            {
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Obsolete("此属性与此类无关", false)]
        public new bool WordWrap
        {
            get
            {
                return base.WordWrap;
            }
            set
            {
            }
        }
        /// <summary>
        /// Marked obsolete with error set to true, so any use of these events or methods through
        /// this type fails to compile; the methods have empty bodies.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Obsolete("此事件与此类无关", true)]
        public new event EventHandler AcceptsTabChanged;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Obsolete("此事件与此类无关", true)]
        public new event EventHandler MultilineChanged;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此方法与此类无关", true)]
        public new void AppendText(string text)
        {
        }
        [Obsolete("此方法与此类无关", true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new void Cut()
        {
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此方法与此类无关", true)]
        public new void Paste()
        {
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此方法与此类无关", true)]
        public new void DeselectAll()
        {
        }
        [Obsolete("此方法与此类无关", true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new void ClearUndo()
        {
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此方法与此类无关", true)]
        public new void Undo()
        {
        }

        #endregion
        #region Implements IHSControlBase
        /// <summary>
        /// The explicit IHSControlBase members forward straight to the base control's properties.
        /// </summary>
        bool IHSControlBase.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }
        int IHSControlBase.Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }
        bool IHSControlBase.IsHandleCreated
        {
            get
            {
                return base.IsHandleCreated;
            }
        }
        int IHSControlBase.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }
        #endregion
        #region Implements IHSSkinBase
        #region 变量定义
        /// <summary>
        /// Starts false here, but the constructor sets it to true, and the constructor runs after
        /// this initializer.
        /// </summary>
        private bool useCustomTheme = false;

        /// <summary>
        /// Written only through HSTheme and read by SetControlTheme to look up the theme colours.
        /// </summary>
        private HSControl_THEME hsTheme;

        /// <summary>
        /// Applied to the base control by RefreshStyle; the disabled pair is used while ReadOnly is
        /// true.
        /// </summary>
        private Color hsBackColor;
        private Color hsForeColor;

        private Color disabledHSBackColor;
        private Color disabledHSForeColor;
        #endregion

        #region 方法
        /// <summary>
        /// Loads the static default colours and applies them; called by the constructor and by
        /// SetControlTheme in design mode.
        /// </summary>
        internal void InitDefault()
        {
            this.hsBackColor = ControlTheme.Static_NumericEditor_BackColor;
            this.hsForeColor = ControlTheme.Static_NumericEditor_ForeColor;
            this.disabledHSBackColor = ControlTheme.Static_NumericEditor_DisabledBackColor;
            this.disabledHSForeColor = ControlTheme.Static_NumericEditor_DisabledForeColor;
            this.RefreshStyle();
        }
        /// <summary>
        /// Chooses the colour pair by ReadOnly, not Enabled, and writes it to the base properties,
        /// because the public BackColor and ForeColor here only store values.
        /// </summary>
        internal void RefreshStyle()
        {
            if (ReadOnly)
            {
                base.BackColor = disabledHSBackColor;
                base.ForeColor = disabledHSForeColor;
            }
            else
            {
                base.BackColor = hsBackColor;
                base.ForeColor = hsForeColor;
            }
        }

        /// <summary>
        /// With CustomTheme on, design mode uses the static defaults, and at run time the four
        /// colours are copied from the theme for hsTheme, keeping the current ones if no theme is
        /// returned. With CustomTheme off, the stored colours stay. In every case RefreshStyle then
        /// applies them.
        /// </summary>
        private void SetControlTheme()
        {
            if (this.CustomTheme)
            {
                if (this.DesignMode)
                {
                    this.InitDefault();
                    return;
                }
                ControlTheme theme = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (theme != null)
                {
                    this.hsBackColor = theme.NumericEditor_BackColor;
                    this.hsForeColor = theme.NumericEditor_ForeColor;
                    this.disabledHSBackColor = theme.NumericEditor_DisabledBackColor;
                    this.disabledHSForeColor = theme.NumericEditor_DisabledForeColor;
                }
            }
            this.RefreshStyle();
        }
        #endregion

        #region 属性

        [Description("是否启用系统主题样式")]
        [DefaultValue(true)]
        [HSCategory]
        public bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }
            // Has no equality check, so each write reapplies colours; turning it on reloads the
            // theme colours over any set through the colour properties.
            set
            {
                this.useCustomTheme = value;
                this.SetControlTheme();
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // Write-only; each assignment reapplies the theme, which changes the colours only
            // while CustomTheme is true.
            set
            {
                this.hsTheme = value;
                this.SetControlTheme();
            }
        }

        [Description("获取或设置NumericEditor的背景色。")]
        [DefaultValue(typeof(System.Drawing.Color), "Window")]
        [HSCategory]
        public new Color BackColor
        {
            get { return this.hsBackColor; }
            // The colour is stored before CustomTheme is turned off, so the SetControlTheme call
            // made by that setter applies it at once, even when CustomTheme was already off. The
            // other three colour setters follow the same order.
            set
            {
                if (this.hsBackColor == value)
                {
                    return;
                }
                this.hsBackColor = value;
                this.CustomTheme = false;
            }
        }

        [Description("获取或设置NumericEditor的前景色。")]
        [DefaultValue(typeof(System.Drawing.Color), "ControlText")]
        [HSCategory]
        new public Color ForeColor
        {
            get { return this.hsForeColor; }
            set
            {
                if (this.hsForeColor == value)
                {
                    return;
                }
                this.hsForeColor = value;
                this.CustomTheme = false;
            }
        }

        [Description("获取或设置NumericEditor不可用时的背景色。")]
        [DefaultValue(typeof(System.Drawing.Color), "236,236,236")]
        [HSCategory]
        public Color DisabledBackColor
        {
            get { return this.disabledHSBackColor; }
            set
            {
                if (this.disabledHSBackColor == value)
                {
                    return;
                }
                this.disabledHSBackColor = value;
                this.CustomTheme = false;
            }
        }

        [Description("获取或设置NumericEditor不可用时的前景色。")]
        [DefaultValue(typeof(System.Drawing.Color), "173,173,173")]
        [HSCategory]
        public Color DisabledForeColor
        {
            get { return this.disabledHSForeColor; }
            set
            {
                if (this.disabledHSForeColor == value)
                {
                    return;
                }
                this.disabledHSForeColor = value;
                this.CustomTheme = false;
            }
        }

        [Description("控制能否更改数值控件的文本。")]
        [DefaultValue(false)]
        [HSCategory]
        new public bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            // A change switches between the normal and disabled colour pairs through
            // SetControlTheme and makes the key handlers pass keys to the base TextBox; with
            // CustomTheme on it also reloads the theme colours.
            set
            {
                if (base.ReadOnly != value)
                {
                    base.ReadOnly = value;
                    SetControlTheme();
                }
            }
        }

        /// <summary>
        /// One flag answers all three IHSSkipSupport questions, so skipping by Enter, Up and Down
        /// is switched on or off together; the constructor sets it to true.
        /// </summary>
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool IsSkipNextControl
        {
            get
            {
                return isSkipNextControl;
            }
            set
            {
                isSkipNextControl = value;
            }
        }
        bool IHSSkipSupport.IsSkipByEnter
        {
            get { return this.IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByUp
        {
            get { return this.IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get { return this.IsSkipNextControl; }
        }
        private bool isSkipNextControl;
        #endregion
        #endregion
    }
}
