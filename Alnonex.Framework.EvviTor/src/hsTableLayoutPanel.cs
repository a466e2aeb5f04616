/*
 * A TableLayoutPanel whose colors follow a shared theme until a color is set directly. The
 * constructor applies static default back and fore colors. Setting HSTheme or CustomTheme reruns
 * SetControlTheme, which restores those defaults at design time and copies only the theme's fore
 * color at run time. Assigning a different BackColor or ForeColor turns CustomTheme off, so later
 * theme changes leave the control's colors alone. It also answers false to all three
 * IHSSkipSupport flags and forwards IHSControlBase members to its own properties.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Windows.Forms;
namespace Alnonex.Framework.EvviTor
{
    #region hsTableLayoutPanel

    [ToolboxBitmap(typeof(hsTableLayoutPanel), "Panel.hsTableLayoutPanel.bmp")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsTableLayoutPanel : System.Windows.Forms.TableLayoutPanel, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        /// <summary>
        /// hs用户控件主题  
        /// </summary>
        private HSControl_THEME hsTheme;
        /// <summary>
        /// 是否启用控件样式
        /// </summary>
        private bool useCustomTheme = true;

        #region Constructors

        public hsTableLayoutPanel()
        {
            InitDefault();
        }

        internal void InitDefault()
        {
            // The defaults come from static members, so no theme instance is needed;
            // SetControlTheme calls this again to restore them in design mode.
            base.BackColor = ControlTheme.Static_TableLayoutPanel_BackColor;
            base.ForeColor = ControlTheme.Static_TableLayoutPanel_ForeColor;
        }
        
        #endregion

        /// <summary>
        /// 设置控件主题
        /// </summary>
        private void SetControlTheme()
        {
            // When CustomTheme is false nothing changes, which keeps colors the user set through
            // the BackColor or ForeColor setters.
            if (this.CustomTheme)
            {
                // In the designer the static defaults are shown no matter which hsTheme is stored.
                if (this.DesignMode)
                {
                    InitDefault();
                }
                else
                {
                    ControlTheme defThem = ControlTheme.GetDefaultTheme(hsTheme);
                    // If no theme is found for hsTheme, the current colors stay as they are.
                    if (defThem == null)
                    {
                        return;
                    }
                    // Only the fore color comes from the theme; the back color keeps whatever
                    // InitDefault or a setter left.
                    base.ForeColor = defThem.TableLayoutPanel_ForeColor;
                }
            }
        }

        /// <summary>
        /// 背景色，记住是不启用系统样式
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Comparing first means assigning the current color again does not switch the
                // theme off.
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                    // This runs after the new color is stored; SetControlTheme then returns at
                    // once because CustomTheme is false, so the new color survives.
                    this.CustomTheme = false;
                }
            }
        }

        /// <summary>
        /// 字体颜色，记住不启用系统样式
        /// </summary>
        [DefaultValue(typeof(Color),"ControlText")]
        public new Color ForeColor 
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                if (base.ForeColor != value)
                {
                    base.ForeColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        /// <summary>
        /// 是否启用系统皮肤主题
        /// </summary>
        [Category("Data")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true)]
        [Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                // The field must be stored before SetControlTheme runs, since that method reads
                // CustomTheme; setting true reapplies the theme immediately.
                useCustomTheme = value;
                SetControlTheme();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            set
            {
                // Write-only; the stored value is reused whenever CustomTheme is later set back to
                // true.
                hsTheme = value;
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

        #region IHScontrol成员

        protected override void CreateHandle()
        {
            // Handle creation is attempted only when no handle exists yet.
            if (!this.IsHandleCreated)
            {
                try
                {
                    try
                    {
                        // Any exception thrown here is discarded, and the finally block then
                        // checks whether a handle was actually made.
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
                        // If the first attempt left no handle, RecreateHandle is requested as a
                        // second attempt.
                        this.RecreateHandle();
                    }
                }
            }
        }

        /// <summary>
        /// These explicit members forward to the control's own properties, so setting Height or
        /// Width through the interface resizes the control itself.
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
            get { return this.IsHandleCreated; }
        }


        int IHSControlBase.Width
        {
            get { return this.Width; }
            set
            {
                this.Width = value;
            }
        }

        #endregion
    }
    #endregion 
}
