/*
 * An on-screen keyboard popup that types into one input control given to its constructor. Every
 * time the form becomes visible, RandomKeyText may give the keys new characters, drawing from
 * three static lists and using one NoRepeatRandomHelper per row. A click on a key either posts a
 * Win32 message to the control's handle or edits a TextBoxBase directly, depending on the
 * platform. The Shift and CapsLock keys copy their IsMousePressed state into the character keys.
 * The target's LostFocus event, a move of its form, and a click on the painted close icon all hide
 * the popup rather than close it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor.KeyBoard;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 表示全键盘，分为A区和B区
    /// </summary>
    public class KeyBoardPopupForm : PopupFormBase
    {
        /// <summary>
        /// Win32 key-press message number. Backspace is sent with it, with the key's KeyChar as
        /// wParam.
        /// </summary>
        public const int WM_KEYDOWN = 0x0100;

        public const int WM_KEYUP = 0x0101;

        /// <summary>
        /// Win32 character message number. Every letter and symbol key is sent with it, with the
        /// character code as wParam.
        /// </summary>
        public const int WM_CHAR = 0x0102;

        /// <summary>
        /// Posts to the input box's message queue and returns at once. Typed characters arrive
        /// after the click handler has returned, in the order the clicks were made.
        /// </summary>
        [DllImport("USER32.dll", CharSet = CharSet.Unicode)]
        public static extern int PostMessage(int hwnd, int wMsg, int wParam, int lParam);

        #region 随机键盘数据
        /// <summary>
        /// Filled once by the static constructor and only read afterwards, so all instances share
        /// these lists. Each list's length must match its panel's key count: 11 pairs for pnlRow1,
        /// 10 for pnlRow2 and 26 letters for pnlRow3. With more entries than keys, some characters
        /// never reach the board.
        /// </summary>
        private static List<KeyValuePair<char, char>> Static_PairRow1 = new List<KeyValuePair<char, char>>();

        /// <summary>
        /// Each pair's Key is passed as SetPairChar's first argument and its Value as the second.
        /// The 10 entries feed pnlRow2's 10 keys.
        /// </summary>
        private static List<KeyValuePair<char, char>> Static_PairRow2 = new List<KeyValuePair<char, char>>();

        /// <summary>
        /// 26 lower-case letters in alphabetical order. RandomKeyText picks from them by index, so
        /// the order here does not fix the order on the board.
        /// </summary>
        private static List<char> Static_AlphaRow3 = new List<char>();

        /// <summary>
        /// The static constructor runs once, before any instance exists. So the lists are full by
        /// the time an instance's RandomKeyText reads them on first show.
        /// </summary>
        static KeyBoardPopupForm()
        {
            // Row 1 is the ten digits plus the backtick, each paired with its shifted symbol,
            // making 11 entries.
            Static_PairRow1.Add(new KeyValuePair<char, char>('1', '!'));
            Static_PairRow1.Add(new KeyValuePair<char, char>('2', '@'));
            Static_PairRow1.Add(new KeyValuePair<char, char>('3', '#'));
            Static_PairRow1.Add(new KeyValuePair<char, char>('4', '$'));
            Static_PairRow1.Add(new KeyValuePair<char, char>('5', '%'));
            Static_PairRow1.Add(new KeyValuePair<char, char>('6', '^'));
            Static_PairRow1.Add(new KeyValuePair<char, char>('7', '&'));
            Static_PairRow1.Add(new KeyValuePair<char, char>('8', '*'));
            Static_PairRow1.Add(new KeyValuePair<char, char>('9', '('));
            Static_PairRow1.Add(new KeyValuePair<char, char>('0', ')'));
            Static_PairRow1.Add(new KeyValuePair<char, char>('`', '~'));

            // Row 2 holds the remaining punctuation, each paired with its shifted form.
            Static_PairRow2.Add(new KeyValuePair<char, char>('-', '_'));
            Static_PairRow2.Add(new KeyValuePair<char, char>(']', '}'));
            Static_PairRow2.Add(new KeyValuePair<char, char>(';', ':'));
            Static_PairRow2.Add(new KeyValuePair<char, char>('\'', '\"'));
            Static_PairRow2.Add(new KeyValuePair<char, char>(',', '<'));
            Static_PairRow2.Add(new KeyValuePair<char, char>('.', '>'));
            Static_PairRow2.Add(new KeyValuePair<char, char>('/', '?'));
            Static_PairRow2.Add(new KeyValuePair<char, char>('=', '+'));
            Static_PairRow2.Add(new KeyValuePair<char, char>('\\', '|'));
            Static_PairRow2.Add(new KeyValuePair<char, char>('[', '{'));

            // 97 to 122 are the ASCII codes of 'a' to 'z', giving the 26 lower-case letters. Upper
            // case comes from the IsShift and IsCapsLock flags set on each key.
            for (int i = 97; i <= 122; i++)
            {
                // The cast turns the loop counter into its character. For example, 97 becomes 'a'
                // and 122 becomes 'z'.
                Static_AlphaRow3.Add((char)i);
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化一个新的键盘弹出框实例 <see cref="KeyBoardPopupForm"/> 到指定的输入控件。
        /// </summary>
        /// <param name="targetControl">键盘对应的输入文本控件。</param>
        /// <exception cref="System.ArgumentNullException">
        /// targetControl
        /// 不能为空。
        /// </exception>
        public KeyBoardPopupForm(Control targetControl)
        {
            // Rejected first, because the box's form and its LostFocus event are used below.
            if (targetControl == null)
            {
                // The check comes before InitializeComponent, so a null argument fails before any
                // child control is created.
                throw new ArgumentNullException("targetControl");
            }

            // This must run before the loops below, because it creates the panels and keys they
            // walk through.
            InitializeComponent();

            // A caller can set IsRandom to false after construction. That only stops reshuffles on
            // later shows; the first show still assigns characters.
            this.IsRandom = true;
            // Stored once and never replaced. The click handlers and SendToTarget all write to
            // this control.
            targetInputControl = targetControl;

            // FindForm returns null when the box is not yet on a form. Then only losing focus
            // hides the popup; moving the window does not.
            Form targetForm = targetInputControl.FindForm();
            if (targetForm != null)
            {
                // A move of the host window would leave the popup out of place, so any
                // LocationChanged hides it.
                targetForm.LocationChanged += new EventHandler(OnHideForm);
            }
            // Clicking a popup key would normally take focus from the box and hide the popup
            // through this event. Whether that happens depends on how the keys handle focus, which
            // is decided outside this form.
            targetInputControl.LostFocus += new EventHandler(OnHideForm);

            // These locals are declared once and reassigned on each pass of the three loops.
            PairCharKey pairKey = null;
            AlphaKey akey = null;

            // Every child of pnlRow1 and pnlRow2 must be a PairCharKey, and every child of pnlRow3
            // an AlphaKey. Any other control makes the cast null and the subscription throw.
            // DoubleClick uses the same handler, so the second of two quick taps also types a
            // character.
            foreach (Control ctl in this.pnlRow1.Controls)
            {
                pairKey = ctl as PairCharKey;
                pairKey.Click += new EventHandler(Key_Click);
                pairKey.DoubleClick += new System.EventHandler(Key_Click);
            }

            foreach (Control ctl in this.pnlRow2.Controls)
            {
                pairKey = ctl as PairCharKey;
                pairKey.Click += new EventHandler(Key_Click);
                pairKey.DoubleClick += new System.EventHandler(Key_Click);
            }

            foreach (Control ctl in this.pnlRow3.Controls)
            {
                akey = ctl as AlphaKey;
                akey.Click += new EventHandler(Key_Click);
                akey.DoubleClick += new System.EventHandler(Key_Click);
            }

            // Backspace gets its own handler because it sends WM_KEYDOWN where the other keys send
            // WM_CHAR.
            this.backspaceKey1.Click += new System.EventHandler(this.backspaceKey1_Click);
            this.backspaceKey1.DoubleClick += new System.EventHandler(this.backspaceKey1_Click);

            // These fields are written directly, bypassing the setters that call
            // RefreshAllKeysColor. The explicit call below is what pushes the colours to the keys.
            _keyNormalColor = ColorTranslator.FromHtml("#d1e1f6");
            _keyPressedBeginColor = ColorTranslator.FromHtml("#7da7e0");
            _keyPressedEndColor = ColorTranslator.FromHtml("#96ccff");
            _keyHoverBeginColor = ColorTranslator.FromHtml("#ffefa4");
            _keyHoverEndColor = ColorTranslator.FromHtml("#ffe066");

            _formBeginBackColor = ColorTranslator.FromHtml("#8fb4e6");
            _formEndBackColor = ColorTranslator.FromHtml("#a4c6f4");
            _formCloseNormalColor = ColorTranslator.FromHtml("#7da7e0");
            _formCloseHoverColor = Color.FromArgb(48, 117, 181);

            // A single pass over all keys, after every colour field has been set.
            RefreshAllKeysColor();
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置是否开启随机键盘
        /// </summary>
        [Browsable(false)]
        public bool IsRandom { get; set; }

        /// <summary>
        /// 获取一个值，表示在右上角显示的关闭图标的区域范围
        /// </summary>
        private Rectangle CloseIconRect
        {
            get
            {
                // Computed once, on first use, from the width at that time; a later resize leaves
                // the icon where it was. For a width of 372 the rectangle is (358, 6, 8, 8).
                if (_closeIconRect == Rectangle.Empty)
                {
                    int deltaX = 6;
                    int size = 8;
                    _closeIconRect = new Rectangle(Width - size - deltaX, deltaX, size, size);
                }
                return _closeIconRect;
            }
        }

        /// <summary>
        /// Rectangle.Empty means not computed yet. Once CloseIconRect has filled it in, it is never
        /// reset.
        /// </summary>
        private Rectangle _closeIconRect = Rectangle.Empty;

        /// <summary>
        /// Starting value for the form's left gradient colour; the constructor assigns the same
        /// colour again.
        /// </summary>
        private Color _formBeginBackColor = ColorTranslator.FromHtml("#8fb4e6");
        /// <summary>
        /// 窗体开始的背景颜色（从左到右开始）
        /// </summary>
        [Browsable(false)]
        public Color FormBeginBackColor
        {
            get
            {
                return _formBeginBackColor;
            }
            // A new value is stored only if it differs and is not Color.Empty. This setter calls
            // no refresh.
            set
            {
                // Color.Empty and unchanged values are ignored. Form colours trigger no repaint,
                // so a new value appears at the next paint.
                if (value != _formBeginBackColor
                    && !value.IsEmpty)
                {
                    _formBeginBackColor = value;
                }
            }
        }

        private Color _formEndBackColor = ColorTranslator.FromHtml("#a4c6f4");
        /// <summary>
        /// 窗体结束的背景颜色（到右边结束）
        /// </summary>
        [Browsable(false)]
        public Color FormEndBackColor
        {
            get
            {
                return _formEndBackColor;
            }
            set
            {
                // Same rule as FormBeginBackColor: Color.Empty and unchanged values are ignored,
                // and nothing is repainted.
                if (value != _formEndBackColor
                    && !value.IsEmpty)
                {
                    _formEndBackColor = value;
                }
            }
        }

        private Color _formCloseNormalColor = ColorTranslator.FromHtml("#7da7e0");
        /// <summary>
        /// 窗体关闭按钮的正常背景颜色
        /// </summary>
        [Browsable(false)]
        public Color FormCloseNormalColor
        {
            get { return _formCloseNormalColor; }
            set
            {
                // Same rule again. This colour is what OnPaint uses for the close icon, and what
                // OnMouseMove uses when the cursor is outside it.
                if (value != _formCloseNormalColor
                    && !value.IsEmpty)
                {
                    _formCloseNormalColor = value;
                }
            }
        }

        /// <summary>
        /// The icon colour while the cursor is inside CloseIconRect. Only OnMouseMove uses it.
        /// </summary>
        private Color _formCloseHoverColor = Color.FromArgb(48, 117, 181);
        /// <summary>
        /// 窗体关闭按钮的悬停背景颜色
        /// </summary>
        [Browsable(false)]
        public Color FormCloseHoverColor
        {
            get { return _formCloseHoverColor; }
            set
            {
                // Ignores Color.Empty and unchanged values, with no repaint.
                if (value != _formCloseHoverColor
                    && !value.IsEmpty)
                {
                    _formCloseHoverColor = value;
                }
            }
        }

        /// <summary>
        /// Each DefaultValue attribute on the key colours matches the field's starting value, so
        /// the designer treats that value as unchanged.
        /// </summary>
        private Color _keyNormalColor = ColorTranslator.FromHtml("#d1e1f6");
        /// <summary>
        /// 按键的正常背景颜色
        /// </summary>
        [DefaultValue(typeof(Color), "#d1e1f6")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color KeyNormalColor
        {
            get { return _keyNormalColor; }
            set
            {
                // Unlike the form colours, key colours are pushed to every key at once.
                if (_keyNormalColor != value
                    && !value.IsEmpty)
                {
                    _keyNormalColor = value;
                    RefreshAllKeysColor();
                }
            }
        }

        private Color _keyPressedBeginColor = ColorTranslator.FromHtml("#7da7e0");
        /// <summary>
        /// 按键的按下背景开始颜色
        /// </summary>
        [DefaultValue(typeof(Color), "#7da7e0")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color KeyPressedBeginColor
        {
            get { return _keyPressedBeginColor; }
            set
            {
                // Same rule as KeyNormalColor. Each accepted change walks the whole control tree
                // once.
                if (_keyPressedBeginColor != value
                    && !value.IsEmpty)
                {
                    _keyPressedBeginColor = value;
                    RefreshAllKeysColor();
                }
            }
        }

        private Color _keyPressedEndColor = ColorTranslator.FromHtml("#96ccff");
        /// <summary>
        /// 按键的按下背景结束颜色
        /// </summary>
        [DefaultValue(typeof(Color), "#96ccff")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color KeyPressedEndColor
        {
            get { return _keyPressedEndColor; }
            set
            {
                // Ignores Color.Empty and repeats; otherwise pushes all five key colours to every
                // key.
                if (_keyPressedEndColor != value
                    && !value.IsEmpty)
                {
                    _keyPressedEndColor = value;
                    RefreshAllKeysColor();
                }
            }
        }

        private Color _keyHoverBeginColor = ColorTranslator.FromHtml("#ffefa4");
        /// <summary>
        /// 按键的光照背景开始颜色
        /// </summary>
        [DefaultValue(typeof(Color), "#ffefa4")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color KeyHoverBeginColor
        {
            get { return _keyHoverBeginColor; }
            set
            {
                // Ignores Color.Empty and repeats, then refreshes every key.
                if (_keyHoverBeginColor != value
                    && !value.IsEmpty)
                {
                    _keyHoverBeginColor = value;
                    RefreshAllKeysColor();
                }
            }
        }

        private Color _keyHoverEndColor = ColorTranslator.FromHtml("#ffe066");
        /// <summary>
        /// 按键的光照背景结束颜色
        /// </summary>
        [DefaultValue(typeof(Color), "#ffe066")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color KeyHoverEndColor
        {
            get { return _keyHoverEndColor; }
            set
            {
                // Ignores Color.Empty and repeats, then refreshes every key.
                if (_keyHoverEndColor != value
                    && !value.IsEmpty)
                {
                    _keyHoverEndColor = value;
                    RefreshAllKeysColor();
                }
            }
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// The walk starts at the form's own Controls. That way keys placed straight on the form
        /// and keys inside the row panels are both reached.
        /// </summary>
        private void RefreshAllKeysColor()
        {
            RecurRefreshKey(base.Controls);
        }

        /// <summary>
        /// Descends only into controls that are not Key. Keys inside the row panels are reached,
        /// while a key's own children are left alone.
        /// </summary>
        private void RecurRefreshKey(Control.ControlCollection collection)
        {
            // An empty or null collection ends this branch of the recursion.
            if (collection == null || collection.Count == 0)
            {
                return;
            }
            Key targetKey = null;
            foreach (Control ctl in collection)
            {
                // A control that is not a Key gives null, so the else branch searches its children
                // instead.
                targetKey = ctl as Key;
                if (targetKey != null)
                {
                    // All five colours are copied together from the backing fields, whichever
                    // property changed.
                    targetKey.NormalColor = this._keyNormalColor;
                    targetKey.PressedBeginColor = this._keyPressedBeginColor;
                    targetKey.PressedEndColor = this._keyPressedEndColor;
                    targetKey.HoverBeginColor = this._keyHoverBeginColor;
                    targetKey.HoverEndColor = this._keyHoverEndColor;
                }
                else
                {
                    // Panels are searched this way. With only one level of nesting, this recursion
                    // goes a single step deep.
                    RecurRefreshKey(ctl.Controls);
                }
            }
        }
        #endregion

        #region 键盘消息
        /// <summary>
        /// Set only in the constructor, which rejects null. The null checks in the handlers
        /// therefore only matter if the field is changed in some other way.
        /// </summary>
        Control targetInputControl;

        private void backspaceKey1_Click(object sender, EventArgs e)
        {
            // The handle is checked before Handle is read, because reading Handle on a control
            // without one would create it.
            if (targetInputControl == null
                || !targetInputControl.IsHandleCreated
                || targetInputControl.IsDisposed)
            {
                return;
            }
            // Only backspaceKey1 is subscribed to this handler, so the sender is always that
            // BackspaceKey.
            char key = (sender as BackspaceKey).KeyChar;
            // Backspace goes as WM_KEYDOWN with KeyChar as the virtual-key code, not as WM_CHAR
            // like the character keys.
            SendToTarget(KeyBoardPopupForm.WM_KEYDOWN, key);
        }

        private void Key_Click(object sender, EventArgs e)
        {
            if (targetInputControl == null
                || !targetInputControl.IsHandleCreated
                || targetInputControl.IsDisposed)
            {
                return;
            }
            // The sender must be a Key; PairCharKey and AlphaKey reach this handler through the
            // subscriptions made in the constructor.
            char key = (sender as Key).KeyChar;
            // The character is whatever the key's KeyChar returns at click time. That value may
            // reflect the key's IsShift and IsCapsLock flags.
            SendToTarget(KeyBoardPopupForm.WM_CHAR, key);
        }

        /// <summary>
        /// Posts the key to the input box where user32 is at hand (Windows); elsewhere (Mono) the
        /// character goes, or Backspace takes one out, at the box's caret directly.
        /// </summary>
        private void SendToTarget(int msg, char key)
        {
            // On Win32NT every key goes through PostMessage. The TextBoxBase path below is used
            // only on other platforms.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // wParam carries the character or key code and lParam is 0. The message goes to
                // the target's window handle, not to whichever control has focus.
                PostMessage(targetInputControl.Handle.ToInt32(), msg, key, 0);
                return;
            }
            // Off Windows, a target that is not a TextBoxBase gets no input at all.
            TextBoxBase box = targetInputControl as TextBoxBase;
            if (box == null)
            {
                return;
            }
            if (msg == KeyBoardPopupForm.WM_CHAR)
            {
                // SelectedText replaces the selection, or inserts at the caret when nothing is
                // selected. For example, "abc" with the caret at 1 and 'x' gives "axbc" with the
                // caret at 2.
                box.SelectedText = key.ToString();
            }
            else if (box.SelectionLength > 0)
            {
                // When there is a selection, Backspace removes the selected text only.
                box.SelectedText = "";
            }
            else if (box.SelectionStart > 0)
            {
                // Example: "abc" with the caret at 2 gives position 1 and text "ac". Assigning
                // Text moves the caret, so the next line puts it back at 1. With the caret at 0
                // nothing is removed.
                int position = box.SelectionStart - 1;
                box.Text = box.Text.Remove(position, 1);
                box.SelectionStart = position;
            }
        }

        /// <summary>
        /// The Shift key's IsMousePressed value serves as the shift state and is copied to every
        /// key in all three rows. Invalidate(true) repaints the keys as well as the panels.
        /// </summary>
        private void shiftKey1_Click(object sender, EventArgs e)
        {
            // Wired to both Click and DoubleClick of shiftKey1 in InitializeComponent. A fast
            // second tap therefore runs this again and re-reads the state.
            PairCharKey pairKey = null;
            AlphaKey alphaKey = null;

            foreach (Control ctl in this.pnlRow1.Controls)
            {
                pairKey = ctl as PairCharKey;
                // The cast assumes every pnlRow1 child is a PairCharKey, the same rule the
                // constructor relies on.
                pairKey.IsShift = this.shiftKey1.IsMousePressed;
            }

            foreach (Control ctl in this.pnlRow2.Controls)
            {
                pairKey = ctl as PairCharKey;
                pairKey.IsShift = this.shiftKey1.IsMousePressed;
            }

            foreach (Control ctl in this.pnlRow3.Controls)
            {
                alphaKey = ctl as AlphaKey;
                alphaKey.IsShift = this.shiftKey1.IsMousePressed;
            }

            // Each panel is invalidated after all three rows are updated, so the keys redraw with
            // their new shift state.
            this.pnlRow1.Invalidate(true);
            this.pnlRow2.Invalidate(true);
            this.pnlRow3.Invalidate(true);
        }

        /// <summary>
        /// Caps lock affects only the letter row; the symbol pairs follow shift alone.
        /// </summary>
        private void capsLockKey1_Click(object sender, EventArgs e)
        {
            // Wired to both Click and DoubleClick of capsLockKey1.
            AlphaKey alphaKey = null;

            foreach (Control ctl in this.pnlRow3.Controls)
            {
                alphaKey = ctl as AlphaKey;
                alphaKey.IsCapsLock = this.capsLockKey1.IsMousePressed;
            }

            this.pnlRow3.Invalidate(true);
        }
        #endregion

        #region 显隐事件,重画事件
        /// <summary>
        /// Its EventHandler signature lets it serve LostFocus and LocationChanged directly. OnClick
        /// calls it with null arguments, which it ignores.
        /// </summary>
        private void OnHideForm(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// False until the form is first shown.
        /// </summary>
        private bool isFirstLoad = false;

        protected override void OnVisibleChanged(EventArgs e)
        {
            // The base call runs first, so VisibleChanged subscribers see the event before the
            // keys are reshuffled.
            base.OnVisibleChanged(e);
            // Only a change to visible matters; hiding leaves the key characters as they are.
            if (this.Visible)
            {
                // The first show always assigns characters, whatever IsRandom says, because keys
                // get their characters only from RandomKeyText. Later shows reshuffle only when
                // IsRandom is true; otherwise the previous layout stays.
                if (!isFirstLoad)
                {
                    // The flag is set after the first assignment. The else branch then handles
                    // every later show.
                    RandomKeyText();
                    isFirstLoad = true;
                }
                else
                {
                    if (this.IsRandom)
                    {
                        RandomKeyText();
                    }
                }
            }
        }

        /// <summary>
        /// 随机显示键盘上面的文字
        /// </summary>
        private void RandomKeyText()
        {
            // One helper per row, sized to that row's list, so indices are drawn from that row
            // alone. When TryGetRandomInt returns false, the key keeps the characters it already
            // had.
            NoRepeatRandomHelper helper = new NoRepeatRandomHelper(Static_PairRow1.Count);
            // Each PairCharKey in row 1 asks the helper for an index into Static_PairRow1, in the
            // order the keys sit in pnlRow1.Controls.
            PairCharKey pairKey = null;
            int index = -1;
            KeyValuePair<char, char> pair;
            foreach (Control ctl in this.pnlRow1.Controls)
            {
                pairKey = ctl as PairCharKey;
                index = -1;
                // Index is reset to -1 before each call and read only when TryGetRandomInt returns
                // true.
                if (helper.TryGetRandomInt(out index))
                {
                    // The chosen pair goes to the key's SetPairChar, replacing both of its
                    // characters.
                    pair = Static_PairRow1[index];
                    pairKey.SetPairChar(pair.Key, pair.Value);
                }
            }

            // A new helper restarts the draw for row 2, which has 10 entries. Indices drawn for
            // row 1 do not affect it.
            helper = new NoRepeatRandomHelper(Static_PairRow2.Count);
            foreach (Control ctl in this.pnlRow2.Controls)
            {
                pairKey = ctl as PairCharKey;
                index = -1;
                if (helper.TryGetRandomInt(out index))
                {
                    pair = Static_PairRow2[index];
                    pairKey.SetPairChar(pair.Key, pair.Value);
                }
            }

            // The third helper is sized 26 for the letter row.
            helper = new NoRepeatRandomHelper(Static_AlphaRow3.Count);
            AlphaKey alphaKey = null;
            int alphaIndex = -1;
            char alphaChar;
            foreach (Control ctl in this.pnlRow3.Controls)
            {
                alphaKey = ctl as AlphaKey;
                alphaIndex = -1;
                if (helper.TryGetRandomInt(out alphaIndex))
                {
                    // SetAlphaChar is given the lower-case letter. How it is shown in upper case
                    // is up to the key's own flags.
                    alphaChar = Static_AlphaRow3[alphaIndex];
                    alphaKey.SetAlphaChar(alphaChar);
                }
            }
        }

        /// <summary>
        /// 绘制背景
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first, and the custom drawing below goes over it.
            base.OnPaint(e);

            // Drawn in this order so that the border, and then the close icon, lie on top of the
            // background. OnPaint always uses the normal icon colour.
            DrawFormBackground(e);
            DrawFormBorder(e);
            DrawLabelCloseIcon(e.Graphics, this._formCloseNormalColor);
        }

        /// <summary>
        /// 绘制窗体整体背景区域
        /// </summary>
        private void DrawFormBackground(PaintEventArgs e)
        {
            //bkg
            LinearGradientBrush brush = new LinearGradientBrush(e.ClipRectangle, this._formBeginBackColor, this._formEndBackColor, LinearGradientMode.Horizontal);
            // The gradient runs left to right across the clip rectangle and fills the same
            // rectangle. On a full repaint that rectangle is the whole client area.
            e.Graphics.FillRectangle(brush, e.ClipRectangle);
        }

        private void DrawFormBorder(PaintEventArgs e)
        {
            //border
            ControlPaint.DrawBorder3D(e.Graphics, e.ClipRectangle, Border3DStyle.RaisedOuter);
        }

        /// <summary>
        /// 绘制窗体右上角的关闭指示图标
        /// </summary>
        /// <param name="g">用于绘图的 Graphics 类型实例</param>
        /// <param name="closeColor">关闭图标颜色</param>
        private void DrawLabelCloseIcon(Graphics g, Color closeColor)
        {
            // CloseIconRect is computed on first use. For the 372-wide client area it is (358, 6,
            // 8, 8).
            Rectangle rect = CloseIconRect;//指定绘制的区域
            using (Pen p = new Pen(closeColor, 2))
            {
                // With that rectangle, the first stroke runs from (358, 6) to (366, 14).
                PointF pt1 = new PointF(rect.X, rect.Y);
                PointF ptn1 = new PointF(rect.X + rect.Width, rect.Y + rect.Height);

                //"\"
                g.DrawLine(p, pt1, ptn1);

                // The second stroke runs from (358, 14) to (366, 6). Together the two 2-pixel
                // lines form an X.
                PointF pt2 = new PointF(rect.X, rect.Y + rect.Height);
                PointF ptn2 = new PointF(rect.X + rect.Width, rect.Y);
                //"/"
                g.DrawLine(p, pt2, ptn2);
            }
        }
        #endregion

        #region 重写的方法
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Color iconColor = _formCloseNormalColor;
            // The test uses client coordinates, the same space as CloseIconRect.
            if (CloseIconRect.Contains(e.Location))
            {
                iconColor = _formCloseHoverColor;
            }
            // Draws straight onto the window outside the paint cycle, so the next OnPaint replaces
            // the hover colour with the normal one.
            using (Graphics g = System.Drawing.Graphics.FromHwnd(Handle))
            {
                // The icon is redrawn on every mouse move, in hover or normal colour. Moving off
                // the icon restores the normal colour.
                DrawLabelCloseIcon(g, iconColor);
            }
            // The base call comes after the drawing, so MouseMove subscribers run once the icon
            // shows its new state.
            base.OnMouseMove(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Reads the cursor position at handling time rather than from event data. It is
            // converted to client coordinates to match CloseIconRect.
            Point pt = Control.MousePosition;
            // A click anywhere outside the 8 × 8 icon area does nothing here, apart from the base
            // call's Click event.
            if (CloseIconRect.Contains(PointToClient(pt)))
            {
                // Hides rather than closes, so the instance and its event subscriptions remain for
                // the next show.
                OnHideForm(null, null);
            }
        }

        /// <summary>
        /// The child keys and panels belong to Controls and are disposed by the base call.
        /// components only holds toolTip1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing
                && components != null)
            {
                // components is null until InitializeComponent runs, hence the check.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Created with components as its container, so Dispose releases it. The code here never
        /// sets any tooltip text.
        /// </summary>
        private ToolTip toolTip1;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The 26 AlphaKeys wrap 13 per line. Each key takes 24 of width plus a left margin of 2,
        /// so 13 × 26 = 338 fits the 339 width, while 14 would need 364.
        /// </summary>
        private FlowLayoutPanel pnlRow3;

        /// <summary>
        /// Ten PairCharKeys at (44, 31), starting where shiftKey1 ends: 4 + 40 = 44.
        /// </summary>
        private FlowLayoutPanel pnlRow2;

        /// <summary>
        /// Its 11 keys take 11 × 26 = 286 of the 288 width, one line. pnlRow2's 10 keys take 260 of
        /// 262.
        /// </summary>
        private FlowLayoutPanel pnlRow1;

        /// <summary>
        /// Placed at (298, 5), right after pnlRow1 (10 + 288 = 298), and 50 wide.
        /// </summary>
        private BackspaceKey backspaceKey1;

        /// <summary>
        /// At (4, 31), 40 wide, on the same line as pnlRow2.
        /// </summary>
        private ShiftKey shiftKey1;

        /// <summary>
        /// At (306, 31), right after pnlRow2 (44 + 262 = 306), 62 wide. 306 + 62 = 368 fits within
        /// the 372 client width.
        /// </summary>
        private CapsLockKey capsLockKey1;

        /// <summary>
        /// The numbers do not follow the rows. pairCharKey10 to 20 sit in pnlRow1, while
        /// pairCharKey1 to 9 and 21 sit in pnlRow2.
        /// </summary>
        private PairCharKey pairCharKey10;

        private PairCharKey pairCharKey1;

        private PairCharKey pairCharKey2;

        private PairCharKey pairCharKey3;

        private PairCharKey pairCharKey4;

        private PairCharKey pairCharKey5;

        private PairCharKey pairCharKey6;

        private PairCharKey pairCharKey7;

        private PairCharKey pairCharKey8;

        private PairCharKey pairCharKey9;

        private PairCharKey pairCharKey21;

        private PairCharKey pairCharKey11;

        private PairCharKey pairCharKey12;

        private PairCharKey pairCharKey13;

        private PairCharKey pairCharKey14;

        private PairCharKey pairCharKey15;

        private PairCharKey pairCharKey16;

        private PairCharKey pairCharKey17;

        private PairCharKey pairCharKey18;

        private PairCharKey pairCharKey19;

        private PairCharKey pairCharKey20;

        /// <summary>
        /// alphaKey1 to alphaKey26 make up pnlRow3 in that order. Keys 1 to 13 sit at y = 2 and
        /// keys 14 to 26 at y = 28.
        /// </summary>
        private AlphaKey alphaKey1;

        private AlphaKey alphaKey2;

        private AlphaKey alphaKey3;

        private AlphaKey alphaKey4;

        private AlphaKey alphaKey5;

        private AlphaKey alphaKey6;

        private AlphaKey alphaKey7;

        private AlphaKey alphaKey8;

        private AlphaKey alphaKey9;

        private AlphaKey alphaKey10;

        private AlphaKey alphaKey11;

        private AlphaKey alphaKey12;

        private AlphaKey alphaKey13;

        private AlphaKey alphaKey14;

        private AlphaKey alphaKey15;

        private AlphaKey alphaKey16;

        private AlphaKey alphaKey17;

        private AlphaKey alphaKey18;

        private AlphaKey alphaKey19;

        private AlphaKey alphaKey20;

        private AlphaKey alphaKey21;

        private AlphaKey alphaKey22;

        private AlphaKey alphaKey23;

        private AlphaKey alphaKey24;

        private AlphaKey alphaKey25;

        private AlphaKey alphaKey26;

        /// <summary>
        /// Builds all controls while layout is suspended and adds the keys to the panels in a fixed
        /// order. That order is the order the constructor, the modifier handlers and RandomKeyText
        /// walk through each panel's Controls. The text set on each key here is replaced once
        /// RandomKeyText assigns characters, if the key shows characters rather than its Text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlRow3 = new System.Windows.Forms.FlowLayoutPanel();
            this.alphaKey1 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey2 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey3 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey4 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey5 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey6 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey7 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey8 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey9 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey10 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey11 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey12 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey13 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey14 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey15 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey16 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey17 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey18 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey19 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey20 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey21 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey22 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey23 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey24 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey25 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.alphaKey26 = new Alnonex.Framework.EvviTor.KeyBoard.AlphaKey();
            this.pnlRow2 = new System.Windows.Forms.FlowLayoutPanel();
            this.pairCharKey1 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey2 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey3 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey4 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey5 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey6 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey7 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey8 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey9 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey21 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pnlRow1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pairCharKey10 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey11 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey12 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey13 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey14 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey15 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey16 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey17 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey18 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey19 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.pairCharKey20 = new Alnonex.Framework.EvviTor.KeyBoard.PairCharKey();
            this.backspaceKey1 = new Alnonex.Framework.EvviTor.KeyBoard.BackspaceKey();
            this.shiftKey1 = new Alnonex.Framework.EvviTor.KeyBoard.ShiftKey();
            this.capsLockKey1 = new Alnonex.Framework.EvviTor.KeyBoard.CapsLockKey();
            this.pnlRow3.SuspendLayout();
            this.pnlRow2.SuspendLayout();
            this.pnlRow1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRow3
            // 
            this.pnlRow3.BackColor = System.Drawing.Color.Transparent;
            this.pnlRow3.Controls.Add(this.alphaKey1);
            this.pnlRow3.Controls.Add(this.alphaKey2);
            this.pnlRow3.Controls.Add(this.alphaKey3);
            this.pnlRow3.Controls.Add(this.alphaKey4);
            this.pnlRow3.Controls.Add(this.alphaKey5);
            this.pnlRow3.Controls.Add(this.alphaKey6);
            this.pnlRow3.Controls.Add(this.alphaKey7);
            this.pnlRow3.Controls.Add(this.alphaKey8);
            this.pnlRow3.Controls.Add(this.alphaKey9);
            this.pnlRow3.Controls.Add(this.alphaKey10);
            this.pnlRow3.Controls.Add(this.alphaKey11);
            this.pnlRow3.Controls.Add(this.alphaKey12);
            this.pnlRow3.Controls.Add(this.alphaKey13);
            this.pnlRow3.Controls.Add(this.alphaKey14);
            this.pnlRow3.Controls.Add(this.alphaKey15);
            this.pnlRow3.Controls.Add(this.alphaKey16);
            this.pnlRow3.Controls.Add(this.alphaKey17);
            this.pnlRow3.Controls.Add(this.alphaKey18);
            this.pnlRow3.Controls.Add(this.alphaKey19);
            this.pnlRow3.Controls.Add(this.alphaKey20);
            this.pnlRow3.Controls.Add(this.alphaKey21);
            this.pnlRow3.Controls.Add(this.alphaKey22);
            this.pnlRow3.Controls.Add(this.alphaKey23);
            this.pnlRow3.Controls.Add(this.alphaKey24);
            this.pnlRow3.Controls.Add(this.alphaKey25);
            this.pnlRow3.Controls.Add(this.alphaKey26);
            this.pnlRow3.Location = new System.Drawing.Point(10, 57);
            this.pnlRow3.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRow3.Name = "pnlRow3";
            this.pnlRow3.Size = new System.Drawing.Size(339, 52);
            this.pnlRow3.TabIndex = 3;
            // 
            // alphaKey1
            // 
            this.alphaKey1.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey1.Location = new System.Drawing.Point(2, 2);
            this.alphaKey1.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey1.Name = "alphaKey1";
            this.alphaKey1.Size = new System.Drawing.Size(24, 24);
            this.alphaKey1.TabIndex = 0;
            this.alphaKey1.Text = "alphaKey1";
            // 
            // alphaKey2
            // 
            this.alphaKey2.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey2.Location = new System.Drawing.Point(28, 2);
            this.alphaKey2.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey2.Name = "alphaKey2";
            this.alphaKey2.Size = new System.Drawing.Size(24, 24);
            this.alphaKey2.TabIndex = 1;
            this.alphaKey2.Text = "alphaKey2";
            // 
            // alphaKey3
            // 
            this.alphaKey3.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey3.Location = new System.Drawing.Point(54, 2);
            this.alphaKey3.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey3.Name = "alphaKey3";
            this.alphaKey3.Size = new System.Drawing.Size(24, 24);
            this.alphaKey3.TabIndex = 2;
            this.alphaKey3.Text = "alphaKey3";
            // 
            // alphaKey4
            // 
            this.alphaKey4.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey4.Location = new System.Drawing.Point(80, 2);
            this.alphaKey4.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey4.Name = "alphaKey4";
            this.alphaKey4.Size = new System.Drawing.Size(24, 24);
            this.alphaKey4.TabIndex = 3;
            this.alphaKey4.Text = "alphaKey4";
            // 
            // alphaKey5
            // 
            this.alphaKey5.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey5.Location = new System.Drawing.Point(106, 2);
            this.alphaKey5.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey5.Name = "alphaKey5";
            this.alphaKey5.Size = new System.Drawing.Size(24, 24);
            this.alphaKey5.TabIndex = 4;
            this.alphaKey5.Text = "alphaKey5";
            // 
            // alphaKey6
            // 
            this.alphaKey6.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey6.Location = new System.Drawing.Point(132, 2);
            this.alphaKey6.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey6.Name = "alphaKey6";
            this.alphaKey6.Size = new System.Drawing.Size(24, 24);
            this.alphaKey6.TabIndex = 5;
            this.alphaKey6.Text = "alphaKey6";
            // 
            // alphaKey7
            // 
            this.alphaKey7.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey7.Location = new System.Drawing.Point(158, 2);
            this.alphaKey7.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey7.Name = "alphaKey7";
            this.alphaKey7.Size = new System.Drawing.Size(24, 24);
            this.alphaKey7.TabIndex = 6;
            this.alphaKey7.Text = "alphaKey7";
            // 
            // alphaKey8
            // 
            this.alphaKey8.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey8.Location = new System.Drawing.Point(184, 2);
            this.alphaKey8.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey8.Name = "alphaKey8";
            this.alphaKey8.Size = new System.Drawing.Size(24, 24);
            this.alphaKey8.TabIndex = 7;
            this.alphaKey8.Text = "alphaKey8";
            // 
            // alphaKey9
            // 
            this.alphaKey9.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey9.Location = new System.Drawing.Point(210, 2);
            this.alphaKey9.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey9.Name = "alphaKey9";
            this.alphaKey9.Size = new System.Drawing.Size(24, 24);
            this.alphaKey9.TabIndex = 8;
            this.alphaKey9.Text = "alphaKey9";
            // 
            // alphaKey10
            // 
            this.alphaKey10.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey10.Location = new System.Drawing.Point(236, 2);
            this.alphaKey10.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey10.Name = "alphaKey10";
            this.alphaKey10.Size = new System.Drawing.Size(24, 24);
            this.alphaKey10.TabIndex = 9;
            this.alphaKey10.Text = "alphaKey10";
            // 
            // alphaKey11
            // 
            this.alphaKey11.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey11.Location = new System.Drawing.Point(262, 2);
            this.alphaKey11.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey11.Name = "alphaKey11";
            this.alphaKey11.Size = new System.Drawing.Size(24, 24);
            this.alphaKey11.TabIndex = 10;
            this.alphaKey11.Text = "alphaKey11";
            // 
            // alphaKey12
            // 
            this.alphaKey12.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey12.Location = new System.Drawing.Point(288, 2);
            this.alphaKey12.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey12.Name = "alphaKey12";
            this.alphaKey12.Size = new System.Drawing.Size(24, 24);
            this.alphaKey12.TabIndex = 11;
            this.alphaKey12.Text = "alphaKey12";
            // 
            // alphaKey13
            // 
            this.alphaKey13.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey13.Location = new System.Drawing.Point(314, 2);
            this.alphaKey13.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey13.Name = "alphaKey13";
            this.alphaKey13.Size = new System.Drawing.Size(24, 24);
            this.alphaKey13.TabIndex = 12;
            this.alphaKey13.Text = "alphaKey13";
            // 
            // alphaKey14
            // 
            this.alphaKey14.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey14.Location = new System.Drawing.Point(2, 28);
            this.alphaKey14.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey14.Name = "alphaKey14";
            this.alphaKey14.Size = new System.Drawing.Size(24, 24);
            this.alphaKey14.TabIndex = 13;
            this.alphaKey14.Text = "alphaKey14";
            // 
            // alphaKey15
            // 
            this.alphaKey15.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey15.Location = new System.Drawing.Point(28, 28);
            this.alphaKey15.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey15.Name = "alphaKey15";
            this.alphaKey15.Size = new System.Drawing.Size(24, 24);
            this.alphaKey15.TabIndex = 14;
            this.alphaKey15.Text = "alphaKey15";
            // 
            // alphaKey16
            // 
            this.alphaKey16.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey16.Location = new System.Drawing.Point(54, 28);
            this.alphaKey16.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey16.Name = "alphaKey16";
            this.alphaKey16.Size = new System.Drawing.Size(24, 24);
            this.alphaKey16.TabIndex = 15;
            this.alphaKey16.Text = "alphaKey16";
            // 
            // alphaKey17
            // 
            this.alphaKey17.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey17.Location = new System.Drawing.Point(80, 28);
            this.alphaKey17.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey17.Name = "alphaKey17";
            this.alphaKey17.Size = new System.Drawing.Size(24, 24);
            this.alphaKey17.TabIndex = 16;
            this.alphaKey17.Text = "alphaKey17";
            // 
            // alphaKey18
            // 
            this.alphaKey18.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey18.Location = new System.Drawing.Point(106, 28);
            this.alphaKey18.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey18.Name = "alphaKey18";
            this.alphaKey18.Size = new System.Drawing.Size(24, 24);
            this.alphaKey18.TabIndex = 17;
            this.alphaKey18.Text = "alphaKey18";
            // 
            // alphaKey19
            // 
            this.alphaKey19.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey19.Location = new System.Drawing.Point(132, 28);
            this.alphaKey19.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey19.Name = "alphaKey19";
            this.alphaKey19.Size = new System.Drawing.Size(24, 24);
            this.alphaKey19.TabIndex = 18;
            this.alphaKey19.Text = "alphaKey19";
            // 
            // alphaKey20
            // 
            this.alphaKey20.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey20.Location = new System.Drawing.Point(158, 28);
            this.alphaKey20.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey20.Name = "alphaKey20";
            this.alphaKey20.Size = new System.Drawing.Size(24, 24);
            this.alphaKey20.TabIndex = 19;
            this.alphaKey20.Text = "alphaKey20";
            // 
            // alphaKey21
            // 
            this.alphaKey21.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey21.Location = new System.Drawing.Point(184, 28);
            this.alphaKey21.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey21.Name = "alphaKey21";
            this.alphaKey21.Size = new System.Drawing.Size(24, 24);
            this.alphaKey21.TabIndex = 20;
            this.alphaKey21.Text = "alphaKey21";
            // 
            // alphaKey22
            // 
            this.alphaKey22.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey22.Location = new System.Drawing.Point(210, 28);
            this.alphaKey22.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey22.Name = "alphaKey22";
            this.alphaKey22.Size = new System.Drawing.Size(24, 24);
            this.alphaKey22.TabIndex = 21;
            this.alphaKey22.Text = "alphaKey22";
            // 
            // alphaKey23
            // 
            this.alphaKey23.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey23.Location = new System.Drawing.Point(236, 28);
            this.alphaKey23.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey23.Name = "alphaKey23";
            this.alphaKey23.Size = new System.Drawing.Size(24, 24);
            this.alphaKey23.TabIndex = 22;
            this.alphaKey23.Text = "alphaKey23";
            // 
            // alphaKey24
            // 
            this.alphaKey24.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey24.Location = new System.Drawing.Point(262, 28);
            this.alphaKey24.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey24.Name = "alphaKey24";
            this.alphaKey24.Size = new System.Drawing.Size(24, 24);
            this.alphaKey24.TabIndex = 23;
            this.alphaKey24.Text = "alphaKey24";
            // 
            // alphaKey25
            // 
            this.alphaKey25.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey25.Location = new System.Drawing.Point(288, 28);
            this.alphaKey25.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey25.Name = "alphaKey25";
            this.alphaKey25.Size = new System.Drawing.Size(24, 24);
            this.alphaKey25.TabIndex = 24;
            this.alphaKey25.Text = "alphaKey25";
            // 
            // alphaKey26
            // 
            this.alphaKey26.Font = new System.Drawing.Font("宋体", 9F);
            this.alphaKey26.Location = new System.Drawing.Point(314, 28);
            this.alphaKey26.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.alphaKey26.Name = "alphaKey26";
            this.alphaKey26.Size = new System.Drawing.Size(24, 24);
            this.alphaKey26.TabIndex = 25;
            this.alphaKey26.Text = "alphaKey26";
            // 
            // pnlRow2
            // 
            this.pnlRow2.BackColor = System.Drawing.Color.Transparent;
            this.pnlRow2.Controls.Add(this.pairCharKey1);
            this.pnlRow2.Controls.Add(this.pairCharKey2);
            this.pnlRow2.Controls.Add(this.pairCharKey3);
            this.pnlRow2.Controls.Add(this.pairCharKey4);
            this.pnlRow2.Controls.Add(this.pairCharKey5);
            this.pnlRow2.Controls.Add(this.pairCharKey6);
            this.pnlRow2.Controls.Add(this.pairCharKey7);
            this.pnlRow2.Controls.Add(this.pairCharKey8);
            this.pnlRow2.Controls.Add(this.pairCharKey9);
            this.pnlRow2.Controls.Add(this.pairCharKey21);
            this.pnlRow2.Location = new System.Drawing.Point(44, 31);
            this.pnlRow2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRow2.Name = "pnlRow2";
            this.pnlRow2.Size = new System.Drawing.Size(262, 24);
            this.pnlRow2.TabIndex = 4;
            // 
            // pairCharKey1
            // 
            this.pairCharKey1.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey1.Location = new System.Drawing.Point(2, 0);
            this.pairCharKey1.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey1.Name = "pairCharKey1";
            this.pairCharKey1.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey1.TabIndex = 1;
            this.pairCharKey1.Text = "pairCharKey1";
            // 
            // pairCharKey2
            // 
            this.pairCharKey2.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey2.Location = new System.Drawing.Point(28, 0);
            this.pairCharKey2.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey2.Name = "pairCharKey2";
            this.pairCharKey2.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey2.TabIndex = 2;
            this.pairCharKey2.Text = "pairCharKey2";
            // 
            // pairCharKey3
            // 
            this.pairCharKey3.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey3.Location = new System.Drawing.Point(54, 0);
            this.pairCharKey3.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey3.Name = "pairCharKey3";
            this.pairCharKey3.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey3.TabIndex = 3;
            this.pairCharKey3.Text = "pairCharKey3";
            // 
            // pairCharKey4
            // 
            this.pairCharKey4.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey4.Location = new System.Drawing.Point(80, 0);
            this.pairCharKey4.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey4.Name = "pairCharKey4";
            this.pairCharKey4.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey4.TabIndex = 4;
            this.pairCharKey4.Text = "pairCharKey4";
            // 
            // pairCharKey5
            // 
            this.pairCharKey5.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey5.Location = new System.Drawing.Point(106, 0);
            this.pairCharKey5.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey5.Name = "pairCharKey5";
            this.pairCharKey5.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey5.TabIndex = 5;
            this.pairCharKey5.Text = "pairCharKey5";
            // 
            // pairCharKey6
            // 
            this.pairCharKey6.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey6.Location = new System.Drawing.Point(132, 0);
            this.pairCharKey6.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey6.Name = "pairCharKey6";
            this.pairCharKey6.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey6.TabIndex = 6;
            this.pairCharKey6.Text = "pairCharKey6";
            // 
            // pairCharKey7
            // 
            this.pairCharKey7.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey7.Location = new System.Drawing.Point(158, 0);
            this.pairCharKey7.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey7.Name = "pairCharKey7";
            this.pairCharKey7.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey7.TabIndex = 7;
            this.pairCharKey7.Text = "pairCharKey7";
            // 
            // pairCharKey8
            // 
            this.pairCharKey8.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey8.Location = new System.Drawing.Point(184, 0);
            this.pairCharKey8.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey8.Name = "pairCharKey8";
            this.pairCharKey8.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey8.TabIndex = 8;
            this.pairCharKey8.Text = "pairCharKey8";
            // 
            // pairCharKey9
            // 
            this.pairCharKey9.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey9.Location = new System.Drawing.Point(210, 0);
            this.pairCharKey9.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey9.Name = "pairCharKey9";
            this.pairCharKey9.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey9.TabIndex = 9;
            this.pairCharKey9.Text = "pairCharKey9";
            // 
            // pairCharKey21
            // 
            this.pairCharKey21.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey21.Location = new System.Drawing.Point(236, 0);
            this.pairCharKey21.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey21.Name = "pairCharKey21";
            this.pairCharKey21.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey21.TabIndex = 10;
            this.pairCharKey21.Text = "pairCharKey21";
            // 
            // pnlRow1
            // 
            this.pnlRow1.BackColor = System.Drawing.Color.Transparent;
            this.pnlRow1.Controls.Add(this.pairCharKey10);
            this.pnlRow1.Controls.Add(this.pairCharKey11);
            this.pnlRow1.Controls.Add(this.pairCharKey12);
            this.pnlRow1.Controls.Add(this.pairCharKey13);
            this.pnlRow1.Controls.Add(this.pairCharKey14);
            this.pnlRow1.Controls.Add(this.pairCharKey15);
            this.pnlRow1.Controls.Add(this.pairCharKey16);
            this.pnlRow1.Controls.Add(this.pairCharKey17);
            this.pnlRow1.Controls.Add(this.pairCharKey18);
            this.pnlRow1.Controls.Add(this.pairCharKey19);
            this.pnlRow1.Controls.Add(this.pairCharKey20);
            this.pnlRow1.Location = new System.Drawing.Point(10, 5);
            this.pnlRow1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRow1.Name = "pnlRow1";
            this.pnlRow1.Size = new System.Drawing.Size(288, 24);
            this.pnlRow1.TabIndex = 1;
            // 
            // pairCharKey10
            // 
            this.pairCharKey10.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey10.Location = new System.Drawing.Point(2, 0);
            this.pairCharKey10.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey10.Name = "pairCharKey10";
            this.pairCharKey10.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey10.TabIndex = 0;
            this.pairCharKey10.Text = "pairCharKey10";
            // 
            // pairCharKey11
            // 
            this.pairCharKey11.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey11.Location = new System.Drawing.Point(28, 0);
            this.pairCharKey11.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey11.Name = "pairCharKey11";
            this.pairCharKey11.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey11.TabIndex = 1;
            this.pairCharKey11.Text = "pairCharKey11";
            // 
            // pairCharKey12
            // 
            this.pairCharKey12.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey12.Location = new System.Drawing.Point(54, 0);
            this.pairCharKey12.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey12.Name = "pairCharKey12";
            this.pairCharKey12.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey12.TabIndex = 2;
            this.pairCharKey12.Text = "pairCharKey12";
            // 
            // pairCharKey13
            // 
            this.pairCharKey13.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey13.Location = new System.Drawing.Point(80, 0);
            this.pairCharKey13.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey13.Name = "pairCharKey13";
            this.pairCharKey13.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey13.TabIndex = 3;
            this.pairCharKey13.Text = "pairCharKey13";
            // 
            // pairCharKey14
            // 
            this.pairCharKey14.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey14.Location = new System.Drawing.Point(106, 0);
            this.pairCharKey14.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey14.Name = "pairCharKey14";
            this.pairCharKey14.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey14.TabIndex = 4;
            this.pairCharKey14.Text = "pairCharKey14";
            // 
            // pairCharKey15
            // 
            this.pairCharKey15.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey15.Location = new System.Drawing.Point(132, 0);
            this.pairCharKey15.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey15.Name = "pairCharKey15";
            this.pairCharKey15.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey15.TabIndex = 5;
            this.pairCharKey15.Text = "pairCharKey15";
            // 
            // pairCharKey16
            // 
            this.pairCharKey16.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey16.Location = new System.Drawing.Point(158, 0);
            this.pairCharKey16.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey16.Name = "pairCharKey16";
            this.pairCharKey16.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey16.TabIndex = 6;
            this.pairCharKey16.Text = "pairCharKey16";
            // 
            // pairCharKey17
            // 
            this.pairCharKey17.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey17.Location = new System.Drawing.Point(184, 0);
            this.pairCharKey17.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey17.Name = "pairCharKey17";
            this.pairCharKey17.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey17.TabIndex = 7;
            this.pairCharKey17.Text = "pairCharKey17";
            // 
            // pairCharKey18
            // 
            this.pairCharKey18.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey18.Location = new System.Drawing.Point(210, 0);
            this.pairCharKey18.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey18.Name = "pairCharKey18";
            this.pairCharKey18.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey18.TabIndex = 8;
            this.pairCharKey18.Text = "pairCharKey18";
            // 
            // pairCharKey19
            // 
            this.pairCharKey19.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey19.Location = new System.Drawing.Point(236, 0);
            this.pairCharKey19.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey19.Name = "pairCharKey19";
            this.pairCharKey19.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey19.TabIndex = 9;
            this.pairCharKey19.Text = "pairCharKey19";
            // 
            // pairCharKey20
            // 
            this.pairCharKey20.Font = new System.Drawing.Font("宋体", 9F);
            this.pairCharKey20.Location = new System.Drawing.Point(262, 0);
            this.pairCharKey20.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.pairCharKey20.Name = "pairCharKey20";
            this.pairCharKey20.Size = new System.Drawing.Size(24, 24);
            this.pairCharKey20.TabIndex = 10;
            this.pairCharKey20.Text = "pairCharKey20";
            // 
            // backspaceKey1
            // 
            this.backspaceKey1.Font = new System.Drawing.Font("宋体", 9F);
            this.backspaceKey1.Location = new System.Drawing.Point(298, 5);
            this.backspaceKey1.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.backspaceKey1.Name = "backspaceKey1";
            this.backspaceKey1.Size = new System.Drawing.Size(50, 24);
            this.backspaceKey1.TabIndex = 5;
            this.backspaceKey1.Text = "backspaceKey1";
            // 
            // shiftKey1
            // 
            this.shiftKey1.Font = new System.Drawing.Font("宋体", 9F);
            this.shiftKey1.Location = new System.Drawing.Point(4, 31);
            this.shiftKey1.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.shiftKey1.Name = "shiftKey1";
            this.shiftKey1.Size = new System.Drawing.Size(40, 24);
            this.shiftKey1.TabIndex = 6;
            this.shiftKey1.Text = "shiftKey1";
            this.shiftKey1.Click += new System.EventHandler(this.shiftKey1_Click);
            this.shiftKey1.DoubleClick += new System.EventHandler(this.shiftKey1_Click);
            // 
            // capsLockKey1
            // 
            this.capsLockKey1.Font = new System.Drawing.Font("宋体", 9F);
            this.capsLockKey1.Location = new System.Drawing.Point(306, 31);
            this.capsLockKey1.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.capsLockKey1.Name = "capsLockKey1";
            this.capsLockKey1.Size = new System.Drawing.Size(62, 24);
            this.capsLockKey1.TabIndex = 0;
            this.capsLockKey1.Text = "capsLockKey1";
            this.capsLockKey1.Click += new System.EventHandler(this.capsLockKey1_Click);
            this.capsLockKey1.DoubleClick += new System.EventHandler(this.capsLockKey1_Click);
            // 
            // KeyBoardPopupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(372, 113);
            this.Controls.Add(this.capsLockKey1);
            this.Controls.Add(this.shiftKey1);
            this.Controls.Add(this.backspaceKey1);
            this.Controls.Add(this.pnlRow2);
            this.Controls.Add(this.pnlRow3);
            this.Controls.Add(this.pnlRow1);
            this.Name = "AllKeyPadPopupForm";
            this.Text = "Form2";
            this.pnlRow3.ResumeLayout(false);
            this.pnlRow2.ResumeLayout(false);
            this.pnlRow1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
