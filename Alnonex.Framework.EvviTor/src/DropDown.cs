/*
 * Provides three WinForms controls: a tree used as a drop-down value picker, a month calendar, and
 * a themed context menu. DropDownTree reports the end of an edit through its FinishEditing event.
 * A mouse selection passes the node under the pointer, Enter passes the selected node, and Escape
 * passes null. The calendar and the menu share two behaviours. Handle creation discards exceptions
 * and retries with RecreateHandle, and IHSControlBase members forward to the matching Control
 * members. Only the context menu applies theme colours, and a manual colour change switches its
 * theme off.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The tree never opens or closes a drop-down itself; the hosting code must subscribe to
    /// FinishEditing and act on the node or null it receives.
    /// </summary>
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class DropDownTree : TreeView, IDropDownAware
    {
        public DropDownTree()
        {

        }

        /// <summary>
        /// FinishEditing is raised with the node found by hit-testing the current mouse position,
        /// not with e.Node. When the pointer rests on no node, nothing is raised even though the
        /// selection changed.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // The base call runs first, so AfterSelect subscribers see the new selection before
            // any FinishEditing listener does.
            base.OnAfterSelect(e);
            //TreeView The TreeViewEventArgs.Node property may be null in some circumstances. In particular, this can occur when selection is wholly blocked. In this case, view HitTest to get the relevant node.
            var node = this.HitTest(this.PointToClient(Cursor.Position)).Node;
            // Both checks are needed. Without listeners there is nothing to call, and a null node
            // means the pointer is outside every item.
            if (_finishEditingEvent != null && node != null)
            {
                _finishEditingEvent(this, new DropDownValueChangedEventArgs(node));
            }
        }
        /// <summary>
        /// The event is raised on key release, after the TreeView has already handled the key press
        /// and moved the selection.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (_finishEditingEvent != null)
            {
                // Only Return and Escape finish editing; arrow keys and every other key just
                // change the selection without notifying listeners.
                switch (e.KeyCode)
                {

                    case Keys.Return:
                        // Value is SelectedNode, so with no node selected Return passes null, the
                        // same argument that Escape uses to mean cancel.
                        _finishEditingEvent(this,new DropDownValueChangedEventArgs(Value));
                        //Return 键，得到正确的数值。
                        break;
                    case Keys.Escape:
                        _finishEditingEvent(this, new DropDownValueChangedEventArgs(null));
                        //Esc, 取消编辑。
                        break;
                }
            }
        }

        /// <summary>
        /// The getter returns any TreeNode that is selected. The setter accepts only DropDownNode
        /// instances and ignores everything else, including null, so Value cannot clear the
        /// selection.
        /// </summary>
        public object Value
        {
            get
            {
                return this.SelectedNode;
            }
            set
            {
                if (value is DropDownNode)
                {
                    this.SelectedNode = value as DropDownNode;
                }
            }
        }
        /// <summary>
        /// A node must be selected before this is read. With SelectedNode null the property access
        /// throws. The path is joined with the tree's PathSeparator.
        /// </summary>
        public string FullPath
        {
            get
            {
                return this.SelectedNode.FullPath;
            }
        }
        /// <summary>
        /// The event uses an explicit backing delegate so that OnAfterSelect and OnKeyUp can test
        /// it for null and invoke it directly.
        /// </summary>
        private DropDownValueChangedEventHandler _finishEditingEvent;
        public event DropDownValueChangedEventHandler FinishEditing
        {
            add { _finishEditingEvent += value; }
            remove { _finishEditingEvent -= value; }
        }
        DropDownValueChangedEventHandler _valueChangedEvent;
        public event DropDownValueChangedEventHandler ValueChanged
        {
            add { _valueChangedEvent += value; }
            remove { _valueChangedEvent -= value; }
        }
    }
}
namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The calendar adds no theming of its own. It keeps TagEx as an extra tag, reports no skip
    /// behaviour, and guards handle creation the same way as hsContextMenuStrip.
    /// </summary>
    [ToolboxBitmap(typeof(hsMonthCalendar), "Time.hsMonthCalendar.bmp")]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class hsMonthCalendar : MonthCalendar, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        private HSControl_THEME hsTheme;
        private bool useCustomTheme = true;
        private object tagEx;

        /// <summary>
        /// 是否启用系统主题样式
        /// </summary>
        [Description("是否启用系统主题样式")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Data")]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("此属性与此类无关", false)]
        public bool CustomTheme
        {
            // The setter discards the value, so the getter returns the field's initial true for
            // the life of the control.
            set { }
            get { return this.useCustomTheme; }
        }

        /// <summary>
        /// 控件主题属性
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("此属性与此类无关", false)]
        public HSControl_THEME HSTheme
        {
            set
            {
                this.hsTheme = value;
            }
        }
        /// <summary>
        /// 获取或设置TagEx的值
        /// </summary>
        [Description("获取或设置TagEx的值")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Data")]
        [DefaultValue(null)]
        [TypeConverter(typeof(System.ComponentModel.StringConverter))]
        public object TagEx
        {
            set
            { this.tagEx = value; }
            get { return this.tagEx; }
        }
        /// <summary>
        /// All three skip flags return false, so focus movement by Up, Down or Enter never passes
        /// over this control.
        /// </summary>
        bool IHSSkipSupport.IsSkipByUp
        {
            get
            {
                return false;
            }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get
            {
                return false;
            }
        }
        bool IHSSkipSupport.IsSkipByEnter
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public hsMonthCalendar()
        {

        }
        #region 私有事件
        /// <summary>
        /// Handle creation runs only when no handle exists yet. Any exception from the base call is
        /// discarded, and the finally block decides whether to try again.
        /// </summary>
        protected override void CreateHandle()
        {
            //hsDataGrid控件更改全选效果后，嵌套在父控件中经常导致
            //下拉列表不能正确释放控件资源，导致Invalid window handle异常。
            //增加此处逻辑作为统一错误处理就是了。资源本就需要重新分配。
            if (!this.IsHandleCreated)
            {
                try
                {
                    base.CreateHandle();
                }
                catch
                {
                    //do nothing.
                }
                finally
                {
                    // This check runs after a successful or a failed base call. RecreateHandle is
                    // reached only when the first attempt left the control without a handle.
                    if (!this.IsHandleCreated)
                    {
                        this.RecreateHandle();
                    }
                }
            }
        }
        #endregion
        #region 使用公共方法封装不包含在自定义接口中的属性
        /// <summary>
        /// The explicit interface members forward to the inherited Control properties, so callers
        /// holding an IHSControlBase get the same values as the control itself.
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
namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Colours come from three sources. The constructor sets the static ControlTheme defaults, and
    /// HSTheme or CustomTheme reapply colours from the chosen theme. A BackColor or ForeColor that
    /// differs from the current one turns CustomTheme off.
    /// </summary>
    [ToolboxBitmap(typeof(hsContextMenuStrip), "Strip.hsContextMenuStrip.bmp")]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public class hsContextMenuStrip : ContextMenuStrip, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        private HSControl_THEME hsTheme;
        private bool useCustomTheme = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public hsContextMenuStrip()
        {
            // The static defaults are in place before any HSTheme is assigned, so a menu that is
            // never given a theme still has defined colours.
            InitDefault();
        }
        /// <summary>
        /// 初始化默认值
        /// </summary>
        private void InitDefault()
        {
            base.BackColor = ControlTheme.Static_ContextMenuStrip_BackColor;
            base.ForeColor = ControlTheme.Static_ContextMenuStrip_ForeColor;
        }

        /// <summary>
        /// 主题改变时重新加载默认值
        /// </summary>
        private void SetControlTheme()
        {
            // When CustomTheme is false, this returns without touching the colours, which keeps
            // manually set values.
            if (this.CustomTheme)
            {
                if (this.DesignMode)//设计态的显示默认值为Static_ContextMenuStrip_BackColor,Static_ContextMenuStrip_ForeColor
                {
                    this.InitDefault();//setControlTheme在根据hstheme来设置默认值时，不是正确值，导致设计态直接显示的效果不正确。
                    return;
                }
                // The theme is looked up from the last value given to HSTheme. A null result
                // leaves the current colours unchanged instead of clearing them.
                ControlTheme theme = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (theme == null)
                {
                    return;
                }
                base.BackColor = theme.ContextMenuStrip_BackColor;
                base.ForeColor = theme.ContextMenuStrip_ForeColor;
            }
        }
        /// <summary>
        /// 表单背景色(手工设置背景色后将不再应用系统主题样式)
        /// </summary>
        [DefaultValue(typeof(Color), "230, 237, 247")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Assigning the colour the menu already has keeps CustomTheme on. For example,
                // re-assigning the current theme colour does not stop later theme changes from
                // applying.
                if (base.BackColor == value)
                {
                    return;
                }
                else
                {
                    base.BackColor = value;
                    // After this, SetControlTheme does nothing, so the manual colour sticks.
                    // Setting CustomTheme back to true reapplies the theme colours over it.
                    this.CustomTheme = false;
                }
            }
        }
        /// <summary>
        /// 表单上的文本颜色
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                if (base.ForeColor == value)
                {
                    return;
                }
                else
                {
                    base.ForeColor = value;
                    this.CustomTheme = false;
                }
            }
        }
        /// <summary>
        /// 是否启用系统主题样式
        /// </summary>
        [Description("是否启用系统主题样式")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Data")]
        [DefaultValue(true)]
        public bool CustomTheme
        {
            // Every assignment reapplies the theme. Setting true overwrites any manual BackColor
            // or ForeColor, while setting false leaves the current colours as they are.
            set
            {
                this.useCustomTheme = value;
                this.SetControlTheme();
            }
            get { return this.useCustomTheme; }
        }

        /// <summary>
        /// 控件主题属性
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public HSControl_THEME HSTheme
        {
            // The property is write-only. Each assignment stores the theme key and applies its
            // colours at once, unless CustomTheme is off.
            set
            {
                this.hsTheme = value;
                SetControlTheme();
            }
        }

        bool IHSSkipSupport.IsSkipByUp
        {
            get
            {
                return false;
            }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get
            {
                return false;
            }
        }
        bool IHSSkipSupport.IsSkipByEnter
        {
            get
            {
                return false;
            }
        }
        #region 私有事件
        /// <summary>
        /// This guard works the same way as hsMonthCalendar.CreateHandle. It runs only without a
        /// handle, discards errors from the base call, and falls back to RecreateHandle when no
        /// handle was made.
        /// </summary>
        protected override void CreateHandle()
        {
            //hsDataGrid控件更改全选效果后，嵌套在父控件中经常导致
            //下拉列表不能正确释放控件资源，导致Invalid window handle异常。
            //增加此处逻辑作为统一错误处理就是了。资源本就需要重新分配。
            if (!this.IsHandleCreated)
            {
                try
                {
                    base.CreateHandle();
                }
                catch
                {
                    //do nothing.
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
        #region 使用公共方法封装不包含在自定义接口中的属性
        /// <summary>
        /// These members forward to the inherited Control properties, so callers that hold the
        /// interface see the same values as the control.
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
