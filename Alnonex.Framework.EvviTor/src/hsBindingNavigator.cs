/*
 * BindingNavigator that starts with a fixed light blue background and a hidden grip, and carries
 * the IHSControlBase, IHSSkinBase and IHSSkipSupport members. Assigning BackColor turns
 * CustomTheme off. Turning CustomTheme on or assigning HSTheme calls SetControlTheme, which in
 * design mode puts the fixed background back and otherwise looks up ControlTheme.GetDefaultTheme
 * for the stored theme.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// hsBindingNavigator
    /// </summary>
    [Obsolete("该控件不提供外部使用了，其使用hsPager", false)]
    [DesignTimeVisible(false), ToolboxItem(false)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsBindingNavigator: BindingNavigator,IHSControlBase,IHSSkinBase,IHSSkipSupport
    {
        private System.ComponentModel.IContainer components;

        private HSControl_THEME hsTheme;

        /// <summary>
        /// The components container is disposed only on an explicit Dispose and only when it
        /// exists; the base then releases the navigator itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Initial values are written through base.BackColor, which bypasses the overriding
        /// BackColor setter that would switch CustomTheme off.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // hsBindingNavigator
            // 
            base.BackColor = Color.FromArgb(234, 247, 254);
            this.GripStyle = ToolStripGripStyle.Hidden;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion 组件初始化
        #region 属性

        private bool useCustomTheme = true;
        
        #endregion 属性

        #region 构造函数

        public hsBindingNavigator()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A non-null container takes ownership, so disposing the container also disposes this
        /// navigator; null is allowed.
        /// </summary>
        public hsBindingNavigator(IContainer container)
            : base()
        {
            if (container != null) container.Add(this);

            InitializeComponent();
        }
        #endregion 构造函数

        private void SetControlTheme()
        {
            if (CustomTheme)
            {
                // Design mode restores the fixed background and skips the theme lookup.
                if (this.DesignMode)
                {
                    base.BackColor = Color.FromArgb(234, 247, 254);
                    return;
                }

                ControlTheme ct = ControlTheme.GetDefaultTheme(hsTheme);
            }
        }

        #region 扩展属性
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("是否启用系统主题样式"), Category("Data"), DefaultValue(true)]
        [Browsable(true)]
        public bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }
            set
            {
                // SetControlTheme runs only when the value actually changes.
                if (useCustomTheme != value)
                {
                    this.useCustomTheme = value;
                    SetControlTheme();
                }
            }

        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public HSControl_THEME HSTheme
        {
            get
            {
                // With CustomTheme off, reading this property overwrites the stored theme with
                // Default, so a theme assigned earlier is lost on the first read.
                if (!useCustomTheme) hsTheme = HSControl_THEME.Default;

                return this.hsTheme;
            } 
            set
            {
                hsTheme = value;
                SetControlTheme();
            }
        }

        [DefaultValue(typeof(Color), "234, 247, 254")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                // Any assignment, even of the current color, turns CustomTheme off. The color is
                // stored first, and SetControlTheme then does nothing because CustomTheme is
                // false.
                CustomTheme = false;
            }
        }

        [DefaultValue(typeof(ToolStripGripStyle), "Hidden")]
        public new ToolStripGripStyle GripStyle
        {
            get
            {
                return base.GripStyle;
            }
            set
            {
                base.GripStyle = value;
            }
        }

        #endregion


        #region IHSSkipSupport

        /// <summary>
        /// Each skip flag is fixed at false regardless of the navigator's state.
        /// </summary>
        bool IHSSkipSupport.IsSkipByUp
        {
            get { return false; }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get { return false; }
        }

        bool IHSSkipSupport.IsSkipByEnter
        {
            get { return false; }
        }

        #endregion

        /// <summary>
        /// Exceptions from base.CreateHandle are swallowed. If no handle exists afterwards,
        /// RecreateHandle is called in the finally block, so the first failure does not reach the
        /// caller.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
            {
                try
                {
                    base.CreateHandle();
                }
                catch
                {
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

        #region IHSControlBase 成员

        /// <summary>
        /// The IHSControlBase members forward straight to the Control properties of the same name.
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
