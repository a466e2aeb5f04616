/*
 * Provides a tool-strip button whose colors follow a shared theme until a caller sets a color
 * directly, and whose image can be picked from embedded resources by command type. Setting
 * BackColor or ForeColor turns CustomTheme off, and SetControlTheme then leaves the colors alone;
 * turning it back on, or assigning HSTheme, reapplies theme colors. When EnableAutoValidate is
 * set, each click runs auto-validation after the normal Click handling: it builds a validation
 * provider on first use, raises BeforeAutoValidate, validates, then raises AfterAutoValidate with
 * the result. The two validation events keep their handler lists with lock-free compare-and-swap
 * accessors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security;


namespace Alnonex.Framework.EvviTor
{
    [ToolboxBitmap(typeof(hsToolStripButton), "Button.hsToolStripButton.bmp")]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsToolStripButton : ToolStripButton, IHSControlBase, IHSSkinBase, IAutoValidateRaiser, IHSSupportInitialize
    {
        /// <summary>
        /// Theme selector passed to ControlTheme.GetDefaultTheme; it stays the enum default until
        /// HSTheme is assigned.
        /// </summary>
        HSControl_THEME hsTheme = default(global::Alnonex.Framework.EvviTor.HSControl_THEME);
        /// <summary>
        /// True means theme colors are applied; explicit color assignments clear it.
        /// </summary>
        bool useCustomTheme = true;

        object tagEx;
        /// <summary>
        /// Container reported as the regional validation container; null until set.
        /// </summary>
        hsPanel targetValidateContainer = null;

        HSButton_CommandType commandType = HSButton_CommandType.Other;

        #region construct & destruct
        public hsToolStripButton()
        {
            InitDefault();
        }

        /// <summary>
        /// Static fallback colors, used at construction and whenever theming is reapplied in design
        /// mode.
        /// </summary>
        private void InitDefault()
        {
            base.BackColor = ControlTheme.Static_ToolStripButton_BackColor;
            base.ForeColor = ControlTheme.Static_ToolStripButton_ForeColor;
        }

        /// <summary>
        /// Applies colors from the selected theme, but only while CustomTheme is on; called from
        /// both the CustomTheme and HSTheme setters.
        /// </summary>
        private void SetControlTheme()
        {
            if (!this.CustomTheme)
                return;

            // In the designer the static defaults are used instead of a looked-up theme.
            if (this.DesignMode)
            {
                InitDefault();
                return;
            }
            ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);

            // When no theme is found for hsTheme the current colors stay as they are.
            if (null == theme)
                return;


            base.BackColor = theme.ToolStripButton_BackColor;
            base.ForeColor = theme.ToolStripButton_ForeColor;
        }
        #endregion construct & destruct

        #region Proties
        [DefaultValue(typeof(System.Drawing.Color), "Transparent")]
        public new System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Color.Empty and an unchanged color are ignored, so neither disables theming; any
                // other color is kept and CustomTheme is switched off.
                if (value.IsEmpty || base.BackColor == value)
                    return;

                base.BackColor = value;
                // Goes through the property so SetControlTheme runs, but it returns at once
                // because CustomTheme is now false, leaving the new color in place.
                this.CustomTheme = false;
            }
        }

        [DefaultValue(typeof(System.Drawing.Color), "ControlText")]
        public new System.Drawing.Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                if (value.IsEmpty || base.ForeColor == value)
                    return;

                base.ForeColor = value;
                // Same rule as BackColor: a real change to the text color turns theming off for
                // both colors.
                this.CustomTheme = false;
            }
        }

        [HSCategory]
        [DefaultValue(true)]
        [Description("是否启用系统主题样式")]
        [Browsable(true)]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            set
            {
                useCustomTheme = value;
                // Setting true reapplies theme colors and overwrites any colors set by hand;
                // setting false returns early and changes nothing.
                SetControlTheme();
            }
        }

        [Browsable(false),
        EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // Write-only: the chosen theme is stored and applied at once if CustomTheme is on.
            set
            {
                this.hsTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// Reports no window handle: the getter always returns IntPtr.Zero.
        /// </summary>
        public new IntPtr Handle
        {
            get { return IntPtr.Zero; }
        }

        /// <summary>
        /// Always false, matching the zero Handle.
        /// </summary>
        public bool IsHandleCreated
        {
            get { return false; }
        }

        /// <summary>
        /// 设置按钮图片类型
        /// </summary>
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [DefaultValue(HSButton_CommandType.Other)]
        [Description("获取或设置按钮图片类型")]
        public HSButton_CommandType CommandType
        {
            get { return commandType; }
            set
            {
                commandType = value;
                // Any command other than Other loads a resource image and also resets image
                // layout; Other only clears Image, so layout settings from an earlier command
                // stay.
                if (commandType != HSButton_CommandType.Other)
                {
                    this.Image = GetImage(commandType);
                }
                else
                {
                    this.Image = null;
                }
            }
        }

        /// <summary>
        /// Looks up the image named after the command and sets image and text layout on this button
        /// as a side effect, whether or not the lookup succeeds.
        /// </summary>
        private Image GetImage(HSButton_CommandType cmd)
        {
            // For a command value X the resource key is "Button_X".
            string imageName = "Button_" + cmd.ToString();
            Image image = (Image)Properties.Resources.ResourceManager.GetObject(imageName);

            this.ImageScaling = ToolStripItemImageScaling.None;
            this.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;

            // A missing resource falls back to the shared error image, so Image is never set to
            // null here.
            if (null != image)
                return image;

            return Alnonex.Framework.EvviTor.Properties.Resources.Button_ErrorImage;
        }

        /// <summary>
        /// Extra user data; in the designer it is edited as text through StringConverter.
        /// </summary>
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [DefaultValue(null)]
        [TypeConverter(typeof(StringConverter))]
        [Description("获取或设置TagEx的值")]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }
        #endregion

        #region IAutoValidateRaiser Members

        /// <summary>
        /// The raiser's parent is the ToolStrip currently hosting this item.
        /// </summary>
        Control IAutoValidateRaiser.Parent
        {
            get { return this.Parent; }
        }

        /// <summary>
        /// Exposes TargetValidateContainer through the raiser interface; it may be null.
        /// </summary>
        IRegionalValidateContainer IAutoValidateRaiser.RegionalValidateContainer
        {
            get { return TargetValidateContainer; }
        }

        /// <summary>
        /// 目标校验容器, 目前约定为hsPanel
        /// </summary>
        [Category("Data")]
        [Browsable(true)]
        [TypeConverter(typeof(RegionalValidateContainerReferenceConverter))]
        [DefaultValue(null)]
        [Description("目标校验容器,目前约定为hsPanel")]
        public hsPanel TargetValidateContainer
        {
            get { return targetValidateContainer; }
            set { targetValidateContainer = value; }
        }

        /// <summary>
        /// Off by default; OnClick checks it before doing any validation work.
        /// </summary>
        bool enableAutoValidate;

        [Description("是否启用自动校验,默认不启用自动校验")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool EnableAutoValidate
        {
            get { return enableAutoValidate; }
            set { enableAutoValidate = value; }
        }

        #endregion

        #region 事件定义
        /// <summary>
        /// Backing delegates for AfterAutoValidate and BeforeAutoValidate; null while no handler is
        /// attached.
        /// </summary>
        event EventHandler<AutoValidateResultEventArgs> autoValidateEvent;
        event EventHandler<AutoValidateCustomEventArgs> autoValidateCustomEvent;

        /// <summary>
        /// 自动校验后事件
        /// </summary>
        [Description("自动校验后事件，返回校验结果是否通过")]
        [Category("Action")]
        public event EventHandler<AutoValidateResultEventArgs> AfterAutoValidate
        {
            // Lock-free add: combine the handler into a snapshot and publish it only if the field
            // still holds that snapshot.
            add
            {
                EventHandler<AutoValidateResultEventArgs> snapshot;
                EventHandler<AutoValidateResultEventArgs> current = this.autoValidateEvent;
                do
                {
                    snapshot = current;
                    EventHandler<AutoValidateResultEventArgs> updated = (EventHandler<AutoValidateResultEventArgs>)global::System.Delegate.Combine(snapshot, value);
                    // CompareExchange returns the field's value before the call; if another thread
                    // changed it since the snapshot, the loop retries with that newer list instead
                    // of losing its handler.
                    current = global::System.Threading.Interlocked.CompareExchange<EventHandler<AutoValidateResultEventArgs>>(ref autoValidateEvent, updated, snapshot);
                } while (current != snapshot);
            }
            // Removal uses the same retry loop; removing a handler that is not attached leaves the
            // list unchanged.
            remove
            {
                EventHandler<AutoValidateResultEventArgs> snapshot;
                EventHandler<AutoValidateResultEventArgs> current = autoValidateEvent;
                do
                {
                    snapshot = current;
                    EventHandler<AutoValidateResultEventArgs> updated = (EventHandler<AutoValidateResultEventArgs>)global::System.Delegate.Remove(snapshot, value);
                    current = global::System.Threading.Interlocked.CompareExchange<EventHandler<AutoValidateResultEventArgs>>(ref autoValidateEvent, updated, snapshot);
                } while (current != snapshot);
            }
        }

        /// <summary>
        /// 自动校验前事件
        /// </summary>
        [Category("Action")]
        [Description("自动校验前事件")]
        public event EventHandler<AutoValidateCustomEventArgs> BeforeAutoValidate
        {
            // Same compare-and-swap add as AfterAutoValidate, on the before-validation handler
            // list.
            add
            {
                EventHandler<AutoValidateCustomEventArgs> snapshot;
                EventHandler<AutoValidateCustomEventArgs> current = this.autoValidateCustomEvent;
                do
                {
                    snapshot = current;
                    EventHandler<AutoValidateCustomEventArgs> updated = (EventHandler<AutoValidateCustomEventArgs>)global::System.Delegate.Combine(snapshot, value);
                    current = global::System.Threading.Interlocked.CompareExchange<EventHandler<AutoValidateCustomEventArgs>>(ref autoValidateCustomEvent, updated, snapshot);
                } while (current != snapshot);
            }
            remove
            {
                EventHandler<AutoValidateCustomEventArgs> snapshot;
                EventHandler<AutoValidateCustomEventArgs> current = this.autoValidateCustomEvent;
                do
                {
                    snapshot = current;
                    EventHandler<AutoValidateCustomEventArgs> updated = (EventHandler<AutoValidateCustomEventArgs>)global::System.Delegate.Remove(snapshot, value);
                    current = global::System.Threading.Interlocked.CompareExchange<EventHandler<AutoValidateCustomEventArgs>>(ref autoValidateCustomEvent, updated, snapshot);
                } while (current != snapshot);
            }
        }
        #endregion

        IAutoValidateProvider autoValidateHelper;

        /// <summary>
        /// Runs auto-validation on click, in a fixed order: Click handlers, provider setup,
        /// expired-validator cleanup, BeforeAutoValidate, validation, AfterAutoValidate.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // Base handling first, so ordinary Click subscribers run before any validation.
            base.OnClick(e);

            if (this.enableAutoValidate)
            {
                // The provider is created on the first validating click and cached; the factory
                // receives this button as the IAutoValidateRaiser.
                if (autoValidateHelper == null)
                {
                    IHSValidateServiceFactory factory = HSValidateServiceLocator.Instance.GetServiceFactory();
                    autoValidateHelper = factory.GetAutoValidateProvider(this);
                }

                // Expired validators are cleared before every run, not only when the provider is
                // first built.
                autoValidateHelper.ClearExpiredValidators();

                // Before-handlers get the provider's own CustomEventArgs object rather than a new
                // one, before RaiseAutoValidate is called.
                if (autoValidateCustomEvent != null) autoValidateCustomEvent(this, autoValidateHelper.CustomEventArgs);

                bool result = autoValidateHelper.RaiseAutoValidate();
                // The boolean outcome is wrapped in a new AutoValidateResultEventArgs for
                // after-handlers; a failed validation does not stop them from being raised.
                if (autoValidateEvent != null) autoValidateEvent(this, new AutoValidateResultEventArgs(result));
            }
        }

        #region IHSSupportInitialize Members

        void IHSSupportInitialize.OnInitialized()
        {
        }

        #endregion

        #region IHSControlBase Members

        /// <summary>
        /// Interface size members forward straight to the item's own Height and Width.
        /// </summary>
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
