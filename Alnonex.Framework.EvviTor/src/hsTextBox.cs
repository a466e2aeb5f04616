/*
 * Extends the WinForms TextBox with theme-driven colours, a byte-based length limit, a secured
 * mode that blocks copy, cut and paste, and participation in the framework's validation and
 * Enter/arrow skip protocols. Colours flow from ControlTheme into the hs* fields and are pushed to
 * the base control by RefreshStyle, keyed on ReadOnly rather than Enabled. Key presses and the
 * paste message are checked against maxLen by counting bytes of the would-be text through
 * EncodingUtility before the base control is allowed to act. Validation results set IsValid, which
 * turns on a red wave line that WndProc draws over the bottom edge after each paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The class implements several framework interfaces explicitly; most of those members forward
    /// to public or internal properties and events of the same control, so state is kept in one
    /// place.
    /// </summary>
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(hsTextBox), "TextBox.hsTextBox.bmp")]
    public class hsTextBox : TextBox, IHSControlBase, IHSSkinBase, IHSControlValidate, IHSCyclicValidateSponsor, IHSCyclicValidateParticipant, IHSSkipSupport
    {

        #region 成员变量
        /// <summary>
        /// Gets a device context for the whole window, including the non-client area, so WndProc
        /// can paint over the border region the base control has just drawn.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        private const int WM_PAINT = 0xF;

        /// <summary>
        /// While true, SetControlTheme replaces the four colour fields with theme colours; any
        /// explicit colour setter clears it.
        /// </summary>
        private bool useCustomTheme = true;

        private HSCyclicValidator hsCyclicValidator;
        private HSControlValidator hsCtrlValidator;
        private HSControl_THEME hsTheme;

        /// <summary>
        /// Colours used when the box is editable; the disabled pair below is applied whenever
        /// ReadOnly is true.
        /// </summary>
        private Color hsBackColor = ControlTheme.Static_TextBox_BackColor;
        private Color hsForeColor = ControlTheme.Static_TextBox_ForeColor;

        private Color disabledHSBackColor = ControlTheme.Static_TextBox_DisabledBackColor;
        private Color disabledHSForeColor = ControlTheme.Static_TextBox_DisabledForeColor;

        /// <summary>
        /// Menus saved when secured mode is switched on, so they can be restored when it is
        /// switched off.
        /// </summary>
        private ContextMenuStrip oldContextMenuStrip;
        private ContextMenu oldContextMenu;
        /// <summary>
        /// Empty menus assigned in secured mode so a right-click has nothing to offer.
        /// </summary>
        private ContextMenuStrip nullableContextMenuStrip = new ContextMenuStrip();
        private ContextMenu nullableContextMenu = new ContextMenu();

        private bool isSecuredMode = false;
        /// <summary>
        /// Byte limit enforced by OnKeyPress and CtrlV; the native character limit is lifted in the
        /// constructor so only this value applies.
        /// </summary>
        private int maxLen = 32767;

        /// <summary>
        /// Cached result of the ancestor search in CanFindParent; null means not yet computed.
        /// </summary>
        private Nullable<Boolean> canFindParent = null;

        /// <summary>
        /// Re-entrancy guard for the paste message: CtrlV calls Paste, which brings the same
        /// message back to WndProc, and the flag lets that second pass reach the base control.
        /// </summary>
        private bool enableCustomPaste = true;

        private object tagEx;

        /// <summary>
        /// Created lazily on the first blocked key in a password box and reused afterwards.
        /// </summary>
        private ToolTip passwordToolTip;

        #endregion

        /// <summary>
        /// Sets up double buffering, the two validator helpers and the default colours before any
        /// handle exists.
        /// </summary>
        public hsTextBox()
        {
            this.DoubleBuffered = true;
            hsCtrlValidator = new HSControlValidator(this, this);
            hsCyclicValidator = new HSCyclicValidator(this);

            // Lifts the native character limit so the byte-counting checks against maxLen are the
            // only length rule.
            base.MaxLength = System.Int32.MaxValue;

            InitDefault();
        }

        #region 主题相关设置
        /// <summary>
        /// Resets all four colours to the static ControlTheme defaults and applies them at once.
        /// </summary>
        internal void InitDefault()
        {
            hsBackColor = ControlTheme.Static_TextBox_BackColor;
            hsForeColor = ControlTheme.Static_TextBox_ForeColor;

            disabledHSBackColor = ControlTheme.Static_TextBox_DisabledBackColor;
            disabledHSForeColor = ControlTheme.Static_TextBox_DisabledForeColor;

            RefreshStyle();
        }

        /// <summary>
        /// Pushes the stored colours to the base properties; read-only boxes show the disabled
        /// pair, so a box that is only disabled keeps the normal colours here.
        /// </summary>
        internal void RefreshStyle()
        {
            if (this.ReadOnly)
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
        /// Reloads colours from the theme named by hsTheme when CustomTheme is on, then always
        /// reapplies them; with CustomTheme off it just reapplies the stored colours.
        /// </summary>
        private void SetControlTheme()
        {
            if (CustomTheme)
            {
                // In the designer, the static defaults are used instead of the runtime theme
                // lookup.
                if (this.DesignMode)
                {
                    InitDefault();
                    return;
                }

                ControlTheme controlTheme = ControlTheme.GetDefaultTheme(hsTheme);

                // If no theme is found, the colours currently stored are kept unchanged.
                if (controlTheme != null)
                {
                    hsBackColor = controlTheme.TextBox_BackColor;
                    hsForeColor = controlTheme.TextBox_ForeColor;

                    disabledHSBackColor = controlTheme.TextBox_DisabledBackColor;
                    disabledHSForeColor = controlTheme.TextBox_DisabledForeColor;
                }

            }
            RefreshStyle();
        }

        /// <summary>
        /// Setting this back to true discards any explicit colours, because SetControlTheme
        /// overwrites them with theme colours.
        /// </summary>
        [DefaultValue(true)]
        [HSCategory]
        [Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                useCustomTheme = value;
                SetControlTheme();
            }

        }

        /// <summary>
        /// Write-only; each assignment reloads colours from the chosen theme if CustomTheme is on.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            set
            {
                hsTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// Hides the base BackColor; the getter returns the stored editable colour, which differs
        /// from what is shown while ReadOnly is true.
        /// </summary>
        [HSCategory]
        [DefaultValue(typeof(Color), "Window")]
        [Description("获取或设置TextBox的背景色。")]
        public new Color BackColor
        {
            get
            {
                return hsBackColor;
            }

            set
            {
                // Color.Empty and unchanged values are ignored; any real change turns CustomTheme
                // off, which in turn calls RefreshStyle to show the new colour.
                if (hsBackColor != value && value != Color.Empty)
                {
                    hsBackColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        [Description("获取或设置TextBox的前景色。")]
        [HSCategory]
        public new Color ForeColor
        {
            get
            {
                return hsForeColor;
            }

            set
            {
                if (hsForeColor != value && value != Color.Empty)
                {
                    hsForeColor = value;
                    this.CustomTheme = false;
                }


            }
        }

        /// <summary>
        /// Despite the name, this colour is shown when ReadOnly is true (see RefreshStyle), not
        /// when Enabled is false.
        /// </summary>
        [HSCategory]
        [Description("获取或设置TextBox不可用时的背景色。")]
        [DefaultValue(typeof(Color), "236,236,236")]
        public Color DisabledBackColor
        {
            get
            {
                return disabledHSBackColor;
            }

            set
            {
                if (disabledHSBackColor != value && value != Color.Empty)
                {
                    disabledHSBackColor = value;
                    this.CustomTheme = false;
                }

            }
        }

        [Description("获取或设置TextBox不可用时的前景色。")]
        [HSCategory]
        [DefaultValue(typeof(Color), "173,173,173")]
        public Color DisabledForeColor
        {
            get
            {
                return disabledHSForeColor;
            }

            set
            {
                if (disabledHSForeColor != value && value != Color.Empty)
                {
                    disabledHSForeColor = value;
                    this.CustomTheme = false;
                }

            }
        }

        /// <summary>
        /// Hides the base ReadOnly so a change also swaps between the normal and disabled colour
        /// pairs.
        /// </summary>
        [Description("控制能否更改编辑控件的文本。")]
        [HSCategory]
        [DefaultValue(false)]
        public new Boolean ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }

            set
            {
                if (base.ReadOnly != value)
                {
                    base.ReadOnly = value;
                    SetControlTheme();
                }

            }
        }
        #endregion

        /// <summary>
        /// Turning the mode on saves the current menus and installs empty ones; key handlers then
        /// block copy, cut and paste shortcuts.
        /// </summary>
        [Description("获取或设置一个值，该值指示编辑控件是否处在界面的安全模式中。安全模式下将禁止复制,黏贴,剪切快捷键和右键菜单功能。")]
        [HSCategory]
        [DefaultValue(false)]
        public bool IsSecuredMode
        {
            get
            {
                return isSecuredMode;
            }
            set
            {
                if (isSecuredMode != value)
                {
                    isSecuredMode = value;
                    if (value)
                    {
                        // The menus are saved only on an actual change of mode, so setting true
                        // twice cannot overwrite the saved menus with the empty ones.
                        oldContextMenuStrip = this.ContextMenuStrip;
                        oldContextMenu = this.ContextMenu;
                        this.ContextMenuStrip = nullableContextMenuStrip;
                        this.ContextMenu = nullableContextMenu;
                    }
                    else
                    {
                        // Restores the menus saved when the mode was switched on; menus assigned
                        // during secured mode are replaced.
                        this.ContextMenuStrip = oldContextMenuStrip;
                        this.ContextMenu = oldContextMenu;
                    }
                }
            }
        }

        [Description("获取或设置TagEx的值")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Data")]
        [TypeConverter(typeof(StringConverter))]
        [DefaultValue(null)]
        [Browsable(true)]
        public object TagEx
        {
            get
            {
                return tagEx;
            }
            set
            {
                tagEx = value;
            }
        }

        /// <summary>
        /// Hides the base MaxLength; the value counts bytes as measured by EncodingUtility, not
        /// characters, and negative values throw.
        /// </summary>
        [DefaultValue(32767)]
        [Description("指定可以在编辑控件中输入的最大字节数")]
        public Int32 MaxLength
        {
            get
            {
                return maxLen;
            }
            set
            {
                if (maxLen != value)
                {
                    if (value < 0 || value > Int32.MaxValue)
                    {
                        throw new ArgumentOutOfRangeException("MaxLength", string.Format("MaxLength的值需要在{0}到{1}之间。", 0, Int32.MaxValue));
                    }

                    maxLen = value;
                }
            }
        }

        /// <summary>
        /// Walks up from this control to the first InputUserControl ancestor, or to the top if none
        /// is found, and reports whether that ancestor is an hsLabelTextBox or hsLabelMultiTextBox.
        /// The answer is computed on first read and cached.
        /// </summary>
        private Boolean CanFindParent
        {
            get
            {
                if (!this.canFindParent.HasValue)
                {
                    Control ownerControl = this;

                    while (!(ownerControl is InputUserControl))
                    {
                        ownerControl = ownerControl.Parent;

                        if (ownerControl == null)
                        {
                            break;
                        }
                    }

                    // When no InputUserControl is found the loop ends with null, and both type
                    // tests are false.
                    this.canFindParent = ownerControl is hsLabelTextBox || ownerControl is hsLabelMultiTextBox;
                }

                return this.canFindParent.Value;
            }
        }

        #region 屏蔽TextBox默认的键盘功能
        /// <summary>
        /// Shows a balloon error tip naming the blocked operation; only Ctrl+X, Ctrl+V and Ctrl+C
        /// get a specific name, other keys fall back to the generic text.
        /// </summary>
        private void ShowPWDToolTip(KeyEventArgs args)
        {
            if (this.UseSystemPasswordChar || !String.IsNullOrWhiteSpace(PasswordChar.ToString()))
            {
                // The tooltip's appearance is set once here and then reused for later messages.
                if (passwordToolTip == null)
                {
                    passwordToolTip = new ToolTip();
                    this.passwordToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
                    this.passwordToolTip.IsBalloon = true;
                    this.passwordToolTip.ToolTipTitle = "不允许";
                    this.passwordToolTip.AutoPopDelay = 5000;
                    this.passwordToolTip.InitialDelay = 1000;
                    this.passwordToolTip.ReshowDelay = 500;

                }

                // Default wording, replaced below when the key matches one of the three clipboard
                // shortcuts.
                String errorMsg = "使用当前键盘操作";

                if (args.Control && (args.KeyCode == Keys.X))
                {
                    errorMsg = "剪切";
                }
                else if (args.Control && (args.KeyCode == Keys.V))
                {
                    errorMsg = "黏贴";
                }
                else if (args.Control && (args.KeyCode == Keys.C))
                {
                    errorMsg = "复制";
                }

                errorMsg = String.Format("你不能在密码框中{0}。", errorMsg);
                passwordToolTip.SetToolTip(this, errorMsg);
                passwordToolTip.Show(errorMsg, this);
            }
        }

        /// <summary>
        /// Removes the tip text so a stale error does not reappear; a no-op if no tip was ever
        /// created.
        /// </summary>
        private void ClosePWDToolTip()
        {
            if (passwordToolTip != null)
            {
                passwordToolTip.RemoveAll();
            }
        }

        /// <summary>
        /// In secured mode the clipboard shortcuts are marked handled and the tip is shown; every
        /// other key closes any open tip before normal handling.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (isSecuredMode)
            {
                if ((e.Control && e.KeyCode == Keys.C) || (e.Control && e.KeyCode == Keys.V) || (e.Control && e.KeyCode == Keys.X))
                {
                    ShowPWDToolTip(e);
                    e.Handled = true;
                    return;
                }
            }
            // Reached for every key that was not blocked above, including all keys when secured
            // mode is off.
            ClosePWDToolTip();
            base.OnKeyDown(e);
        }




        /// <summary>
        /// Swallows the same shortcuts on release so no key-up handler sees them in secured mode;
        /// no tip is shown here.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (isSecuredMode)
            {
                if ((e.Control && e.KeyCode == Keys.C) || (e.Control && e.KeyCode == Keys.V) || (e.Control && e.KeyCode == Keys.X))
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyUp(e);
        }




        /// <summary>
        /// Blocks three control characters in secured mode, then, unless an hsLabelTextBox or
        /// hsLabelMultiTextBox ancestor was found, rejects printable characters (and Enter in
        /// multiline boxes) whose insertion would push the byte count past maxLen.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (isSecuredMode)
            {
                // These checks run before the parent test, so secured mode applies even inside the
                // label-text-box containers.
                if ((char)22 == e.KeyChar || (char)3 == e.KeyChar || (char)24 == e.KeyChar)
                {
                    e.Handled = true;
                    return;
                }
            }

            // Inside those containers the byte limit is not checked here and the key goes straight
            // to the base handler.
            if (CanFindParent)
            {
                base.OnKeyPress(e);
                return;
            }

            // Enter in a multiline box is the one control character that gets the length check,
            // because it adds text.
            Boolean isMultiLine = this.Multiline && (e.KeyChar == '\r');

            //除了退格和回车，不处理非可打印字符；
            if (char.IsControl(e.KeyChar) && !isMultiLine)
            {
                // Both branches pass the key on unchanged; no non-printable character other than
                // multiline Enter is length-checked.
                if ((int)Keys.Back == (int)e.KeyChar)
                {
                    //这个消息是来自按Backspace键发来的，直接返回处理字符与长度限制没有任何意义；
                    base.OnKeyPress(e);
                    return;
                }
                else
                {
                    base.OnKeyPress(e);
                    return;
                }
            }
            string tmpText = "";
            // 判断输入状态：如果用户在文本中选中了所有的字符，那么现在应该是覆盖模式
            // 如果用户光标选中一部分字符，也是覆盖模式

            int insertPosition = this.SelectionStart;
            // The three modes below decide what text would exist after the key: full selection,
            // partial selection, or none.
            int textLength = this.Text.Length;
            int selectedLength = this.SelectedText.Length;

            // Example: Text "abcde" with all five characters selected makes isOverLay1 true;
            // selecting only "bc" (start 1, length 2) makes isOverLay2 true instead.
            bool isOverLay1 = textLength > 0 && (textLength == selectedLength);
            bool isOverLay2 = textLength > 0 && selectedLength > 0 && (textLength != selectedLength);
            string newChar = e.KeyChar.ToString();

            // Enter in a multiline box inserts a line break pair, so two characters are counted.
            if (isMultiLine)
            {
                newChar = "\r\n";
            }

            // With everything selected, the typed character alone replaces the text.
            if (isOverLay1)
            {
                // 全部覆盖
                tmpText = newChar;
            }
            else if (isOverLay2)
            {
                // 局部覆盖
                string textBeforeRemove = this.Text.Remove(insertPosition, selectedLength);
                // Continuing the example, removing "bc" gives "ade", and typing X yields "adeX" to
                // be measured. The candidate text is used only for its byte count, so the new
                // character is appended rather than placed at the caret.
                tmpText = textBeforeRemove + newChar;
            }
            else // 插入操作有很多种情况要考虑：
            {
                // 1. 原有字符为空，插入位置为0。
                // 2. 插入位置<原有字符长度，插入字符在原有字符的中间
                // 3. 插入位置<原有字符长度，插入字符在原有字符的首部
                // 4. 插入位置=原有字符长度，插入字符位于尾部
                // 不判断光标选中部分，默认为插入模式
                tmpText = this.Text + newChar;
            }

            // If EncodingUtility reports 11 bytes and maxLen is 10, the key is marked handled and
            // never reaches the base control.
            int len = EncodingUtility.GetByteCount(tmpText);

            if (len <= maxLen)
            {
                base.OnKeyPress(e);
                return;
            }
            else
            {
                e.Handled = true; return;
            }

        }

        #endregion

        #region 处理CTRL+V黏贴问题

        /// <summary>
        /// True only when Control is the sole modifier held; Ctrl+Shift returns false.
        /// </summary>
        private bool IsCtrlDown()
        {
            return System.Windows.Forms.Control.ModifierKeys == Keys.Control;
        }


        /// <summary>
        /// Replacement for the paste message: computes the text that would result from pasting the
        /// clipboard text and performs the paste only if its byte count stays within maxLen;
        /// otherwise the paste is dropped without notice.
        /// </summary>
        private void CtrlV()
        {
            // Nothing is pasted into disabled or read-only boxes, or when the clipboard has no
            // text or only empty text.
            if (this.Enabled == false || this.ReadOnly == true)
            {
                return;
            }

            IDataObject iData = Clipboard.GetDataObject();
            if (!iData.GetDataPresent(DataFormats.Text))
            {
                return;
            }

            string mainStr = (string)iData.GetData(DataFormats.Text);

            if (string.IsNullOrEmpty(mainStr))
            {
                return;
            }

            int insertPosition = this.SelectionStart;

            int textLength = Text.Length;
            int selectedLength = this.SelectedText.Length;
            // Same selection rules as in OnKeyPress, applied to the whole clipboard string instead
            // of a single character.
            bool isOverLay1 = textLength > 0 && (textLength == selectedLength);
            bool isOverLay2 = textLength > 0 && selectedLength > 0 && (textLength != selectedLength);

            string tmpText = "";

            if (isOverLay1)
            {
                // select all 覆盖输入
                tmpText = mainStr;
            }
            else if (isOverLay2)
            {
                // 局部覆盖
                string textBeforeRemove = this.Text.Remove(insertPosition, selectedLength);
                tmpText = textBeforeRemove + mainStr;
            }
            else
            {
                // 插入操作有很多种情况要考虑：
                // 1. 原有字符为空，插入位置为0。
                // 2. 插入位置<原有字符长度，插入字符在原有字符的中间
                // 3. 插入位置<原有字符长度，插入字符在原有字符的首部
                // 4. 插入位置=原有字符长度，插入字符位于尾部
                // 不判断光标选中部分，默认为插入模式
                tmpText = this.Text + mainStr;
            }


            // All-or-nothing: an over-long paste is rejected as a whole rather than truncated.
            int len = EncodingUtility.GetByteCount(tmpText);
            if (len > maxLen)
            {
                return;
            }

            // Calls the base Paste, which sends the paste message back through WndProc;
            // enableCustomPaste is false at that point, so it reaches the base control.
            this.Paste();

        }

        #endregion

        private bool bottomBorderUseWaveLine = false;

        /// <summary>
        /// Set from IsValid and EnableSkipCyclicValidate; WndProc reads it after each paint to
        /// decide whether to draw the wave line.
        /// </summary>
        internal bool BottomBorderUseWaveLine
        {
            get
            {
                return bottomBorderUseWaveLine;
            }
            set
            {
                bottomBorderUseWaveLine = value;
            }
        }


        /// <summary>
        /// Filters messages before and after base processing: three messages are dropped while
        /// read-only, the paste message is routed through CtrlV, and after a paint the wave line
        /// may be drawn.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (this.ReadOnly)
            {
                // These three messages are returned without base processing while the box is
                // read-only.
                if (m.Msg == 0x204 || m.Msg == 0x205 || m.Msg == 0x206)
                {
                    return;
                }
            }

            // The flag is false only during the nested Paste call from CtrlV, so that pass falls
            // through to the base handler.
            if (m.Msg == 0x302 && enableCustomPaste)
            {
                enableCustomPaste = false;
                CtrlV();
                enableCustomPaste = true;
                return;
            }

            // The wave line is drawn only after the base has finished painting, otherwise the base
            // paint would cover it.
            base.WndProc(ref m);

            if (m.Msg == hsTextBox.WM_PAINT && this.BottomBorderUseWaveLine)
            {
                // Whether invalid state is shown depends on the validation service mode; in one
                // mode a disabled box shows no line.
                if ((HSValidateServiceLocator.Instance.IsNotAllowDisabledServiceMode && this.Enabled)
                    || HSValidateServiceLocator.Instance.IsDefaultServiceMode)
                {

                    // On non-NT platforms the DC stays zero and nothing is drawn.
                    IntPtr hdc = Environment.OSVersion.Platform == PlatformID.Win32NT ? GetWindowDC(m.HWnd) : IntPtr.Zero;

                    // A zero DC means none was acquired, so there is nothing to release.
                    if (hdc.ToInt32() == 0)
                    {
                        return;
                    }

                    // A strip 3 pixels high, starting 4 pixels above the bottom of the control;
                    // with Height 23 it covers rows 19 to 21.
                    Rectangle viewRectangle = new Rectangle(0, this.Height - 4, this.Width, 3);
                    BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
                    BufferedGraphics bufferedGraphics = currentContext.Allocate(hdc, viewRectangle);

                    Graphics viewGraphics = bufferedGraphics.Graphics;

                    // The strip is first cleared with the colour actually shown, which is the
                    // disabled colour while read-only, then the red wave is drawn over it.
                    viewGraphics.FillRectangle(new SolidBrush(base.BackColor), viewRectangle);
                    viewGraphics.SmoothingMode = SmoothingMode.HighQuality;
                    GDIUtility.DrawWaveLine(viewGraphics, 0, this.Height - 3, this.Width, Color.Red, 1, 2, 3);

                    // Rendering from the off-screen buffer puts the whole strip on screen in one
                    // step.
                    bufferedGraphics.Render(hdc);

                    // The graphics objects and the window DC are released on every drawing pass.
                    viewGraphics.Dispose();
                    bufferedGraphics.Dispose();
                    ReleaseDC(m.HWnd, hdc);
                }

            }
        }



        /// <summary>
        /// With no HSValidating handler the result is success with an empty message. Otherwise all
        /// handlers share one event args object that starts as successful, and the Result and
        /// ErrorMessage left after the last handler decide the outcome.
        /// </summary>
        bool IHSControlValidate.DoValidate(out string errorMsg)
        {
            errorMsg = "";

            bool isSuccess = true;

            if (isSuccess)
            {
                if (HSValidating != null)
                {
                    HSValidatingEventArgs eventArgs = new HSValidatingEventArgs(true);
                    HSValidating(this, eventArgs);
                    isSuccess = eventArgs.Result;
                    errorMsg = eventArgs.ErrorMessage;
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Raises HSValidated with empty args if any handler is attached.
        /// </summary>
        void IHSControlValidate.DoValidated()
        {
            if (HSValidated != null)
            {
                HSValidated(this, HSValidatedEventArgs.Empty);
            }

        }

        /// <summary>
        /// 校验成功后事件
        /// </summary>
        [Category("Action")]
        [Description("校验成功后事件")]
        public event EventHandler<HSValidatedEventArgs> HSValidated;


        /// <summary>
        /// Both validation interfaces map their HSValidating and HSValidated events to these public
        /// events, so a handler added through any path sees every validation.
        /// </summary>
        [Category("Action")]
        [Description("校验事件")]
        public event EventHandler<HSValidatingEventArgs> HSValidating;

        event EventHandler<HSValidatingEventArgs> IHSControlValidate.HSValidating
        {
            add { HSValidating += value; }
            remove { HSValidating -= value; }
        }

        event EventHandler<HSValidatedEventArgs> IHSControlValidate.HSValidated
        {
            add { HSValidated += value; }
            remove { HSValidated -= value; }
        }

        /// <summary>
        /// Routing through IsValid makes a failed validation show the wave line on the next paint.
        /// </summary>
        void IHSControlValidate.SetValid(bool isValid)
        {
            this.IsValid = isValid;
        }

        bool IHSControlValidate.EnableInstantValidation
        {
            get { return this.EnableInstantValidation; }
        }

        /// <summary>
        /// Exposed to the validator through IHSControlValidate.EnableInstantValidation.
        /// </summary>
        private bool enableInstantValidation = true;

        /// <summary>
        /// 是否启用即时校验
        /// </summary>
        [Description("是否启用控件即时校验,默认启用校验")]
        [Browsable(false)]
        [DefaultValue(true)]
        public bool EnableInstantValidation
        {
            get { return enableInstantValidation; }
            set
            {
                if (enableInstantValidation != value)
                {
                    enableInstantValidation = value;
                }
            }
        }

        #region IHSCyclicValidateParticipant

        /// <summary>
        /// Remembers the text from the last successful cyclic validation so HSValidated fires only
        /// when it has changed.
        /// </summary>
        private ValidatedValuePair<String> validatedValuePair = new ValidatedValuePair<string>();

        /// <summary>
        /// Reuses the single-control validation; only a success records the current text as
        /// validated.
        /// </summary>
        bool IHSCyclicValidateParticipant.DoValidate(out string errorMsg)
        {
            bool succeed = ((IHSControlValidate)this).DoValidate(out errorMsg);

            if (succeed)
            {
                this.validatedValuePair.SetValidatedValue(this.Text);
            }

            return succeed;
        }

        /// <summary>
        /// HSValidated is skipped when the validated value reports no change since the last
        /// success, so repeated cycles over the same text do not fire it again.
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

        event EventHandler<HSValidatingEventArgs> IHSCyclicValidateParticipant.HSValidating
        {
            add
            {
                HSValidating += value;
            }
            remove
            {
                HSValidating -= value;
            }
        }

        event EventHandler<HSValidatedEventArgs> IHSCyclicValidateParticipant.HSValidated
        {
            add
            {
                HSValidated += value;
            }
            remove
            {
                HSValidated -= value;
            }
        }

        bool IHSCyclicValidateParticipant.EnableSkipCyclicValidate
        {
            get { return this.EnableSkipCyclicValidate; }
        }

        bool IHSCyclicValidateParticipant.IsFocusErrorControl
        {
            get { return this.IsFocusErrorControl; }
        }

        private bool isValid = false;

        /// <summary>
        /// Setting false turns the wave line on and true turns it off; Invalidate(true) forces a
        /// repaint so WndProc draws or clears it.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool IsValid
        {
            get { return isValid; }
            private set
            {
                isValid = value;
                this.BottomBorderUseWaveLine = !value;
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Clears the remembered validated value, so the next successful cycle counts as a change.
        /// </summary>
        public void Reset()
        {
            this.validatedValuePair.ResetValidatedValue();
        }

        /// <summary>
        /// Empties the text and forgets the validated value.
        /// </summary>
        public void Clear()
        {
            this.Text = "";
            this.Reset();
        }
        #endregion

        private bool enableSkipCyclicValidate = false;

        /// <summary>
        /// 跳过循环校验
        /// </summary>
        [Description("当控件在循环校验列队中时候，是否跳过循环校验")]
        [DefaultValue(false)]
        public bool EnableSkipCyclicValidate
        {
            get { return enableSkipCyclicValidate; }
            // Turning skipping on removes any wave line already shown; turning it off does not
            // bring it back until IsValid is set again.
            set
            {
                if (enableSkipCyclicValidate != value)
                {
                    enableSkipCyclicValidate = value;

                    if (value)
                    {
                        BottomBorderUseWaveLine = false;
                        this.Invalidate(true);
                    }
                }
            }
        }

        #region IHSCyclicValidateSponsor

        /// <summary>
        /// Read by the cyclic validator through IHSCyclicValidateSponsor when this box would start
        /// a validation cycle.
        /// </summary>
        private bool enableFireCyclicValidate = true;

        [Browsable(false)]
        [DefaultValue(true)]
        [Description("当当前控件作为循环校验发起者时，通过该属性决定是否发起循环校验")]
        internal bool EnableFireCyclicValidate
        {
            get { return enableFireCyclicValidate; }
            set
            {
                if (enableFireCyclicValidate != value)
                {
                    enableFireCyclicValidate = value;
                }
            }
        }

        bool IHSCyclicValidateSponsor.EnableFireCyclicValidate
        {
            get { return this.EnableFireCyclicValidate; }
        }

        /// <summary>
        /// Forward the sponsor interface's focus and validating events to the control's own
        /// GotFocus and Validating events.
        /// </summary>
        event EventHandler IHSCyclicValidateSponsor.GotFocus
        {
            add
            {
                GotFocus += value;
            }
            remove
            {
                GotFocus -= value;
            }
        }

        event CancelEventHandler IHSCyclicValidateSponsor.Validating
        {
            add
            {
                Validating += value;
            }
            remove
            {
                Validating -= value;
            }
        }

        private bool isFocusErrorControl = false;

        /// <summary>
        /// Exposed to the cyclic validator through
        /// IHSCyclicValidateParticipant.IsFocusErrorControl.
        /// </summary>
        [DefaultValue(false)]
        [Description("是否聚焦错误控件在校验错误的时候")]
        public bool IsFocusErrorControl
        {
            get { return isFocusErrorControl; }
            set
            {
                if (isFocusErrorControl != value)
                {
                    isFocusErrorControl = value;
                }
            }
        }
        #endregion

        #region IHSSkipSupport
        /// <summary>
        ///     获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。
        /// </summary>
        private bool isSkipNextControl = true;

        /// <summary>
        /// 跳转到下一个控件，默认是启用跳转。
        /// </summary>
        [Browsable(true)]
        [Description("获取或设置一个值，该值指示是否跳转到下一个控件，默认是启用跳转。")]
        [DefaultValue(true)]
        public bool IsSkipNextControl
        {
            get { return isSkipNextControl; }
            set { isSkipNextControl = value; }
        }

        /// <summary>
        /// Enter, Up and Down skipping all follow the single IsSkipNextControl flag, so they cannot
        /// be set independently.
        /// </summary>
        bool IHSSkipSupport.IsSkipByEnter
        {
            get { return IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByUp
        {
            get { return IsSkipNextControl; }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get { return IsSkipNextControl; }
        }



        #endregion

        /// <summary>
        /// Any exception from the base handle creation is discarded; if no handle exists
        /// afterwards, RecreateHandle is tried once.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!IsHandleCreated)
            {
                try
                {
                    base.CreateHandle();
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (!IsHandleCreated)
                    {
                        RecreateHandle();
                    }
                }
            }
        }


        #region IHSControlBase
        /// <summary>
        /// The IHSControlBase members pass straight through to the Control properties of the same
        /// names.
        /// </summary>
        bool IHSControlBase.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        int IHSControlBase.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        bool IHSControlBase.IsHandleCreated
        {
            get
            {
                return this.IsHandleCreated;
            }
        }

        int IHSControlBase.Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }
        #endregion
    }
}
