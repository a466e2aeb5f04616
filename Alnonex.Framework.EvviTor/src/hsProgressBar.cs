/*
 * Progress bar whose colors follow a theme while CustomTheme is true, and stop following it once a
 * color is set directly. Setting CustomTheme or HSTheme runs SetControlTheme, which looks up the
 * theme for hsTheme and writes the base colors, so those writes never switch CustomTheme off. The
 * public BackColor and ForeColor setters do switch it off after a real change. The constructor
 * only applies the static default colors. Handle creation swallows failures from the base class
 * and falls back to RecreateHandle.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [System.Drawing.ToolboxBitmap(typeof(hsProgressBar), "Other.hsProgressBar.bmp")]
    [ToolboxItem(true), DesignTimeVisible(true)]
    public class hsProgressBar : ProgressBar, IHSControlBase, IHSSkinBase
    {
        /// <summary>
        /// Theme selector, which takes effect only the next time SetControlTheme runs.
        /// </summary>
        private HSControl_THEME hsTheme = HSControl_THEME.Default;
        bool useCustomTheme = true;
        private object tagEx = null;

        public hsProgressBar()
        {
            InitDefault();
        }

        /// <summary>
        /// Writes the base colors directly, so CustomTheme keeps its value; used by the constructor
        /// and in design mode.
        /// </summary>
        internal void InitDefault()
        {
            base.BackColor = ControlTheme.Static_ProgressBar_BackColor;
            base.ForeColor= ControlTheme.Static_ProgressBar_ForeColor;
        }

        private void SetControlTheme()
        {
            // When CustomTheme is false nothing is touched, so colors the user set stay in place.
            if (this.CustomTheme)
            {
                // At design time the static defaults are used instead of a looked-up theme.
                if (this.DesignMode)
                {
                    this.InitDefault();
                    return;
                }
                ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
                // If no theme is found, the current colors are left unchanged.
                if (theme == null)
                {
                    return;  
                }

                base.BackColor = theme.ProgressBar_BackColor;
                base.ForeColor = theme.ProgressBar_ForeColor;
            }
        }

        [DefaultValue(typeof(Color), "240,240,240")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Assigning the current color does nothing, so setting the same value again keeps
                // the theme active.
                if(base.BackColor ==value)
                {
                    return;
                }

                base.BackColor = value;
                // Turning the theme off stops a later HSTheme change from overwriting this color;
                // SetControlTheme returns at once while CustomTheme is false.
                this.CustomTheme = false;
            }
        }

        [DefaultValue(typeof(Color), "0,255,0")]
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
                base.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        [Category("Data")]
        [DefaultValue(true)]
        [Description("是否启用系统主题样式")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                // Every assignment reapplies the theme, so setting true again puts the theme
                // colors back over any custom ones.
                useCustomTheme = value;
                SetControlTheme();
            }
        }


        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // Write-only; the new theme is applied right away only while CustomTheme is true.
            set
            {
                hsTheme = value;
                SetControlTheme();
            }
        }


        [Category("Data")]
        [Description("获取或设置TagEx的值")]
        [DefaultValue(null)]
        [TypeConverter(typeof(StringConverter))]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }

        protected override void CreateHandle()
        {
            // A handle that already exists is left as it is.
            if (!this.IsHandleCreated)
            {
                try
                {
                    try
                    {
                        // Exceptions from the base class are discarded here; the finally block
                        // decides whether to try again.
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
                        // Fallback attempt when the first creation threw or produced no handle.
                        this.RecreateHandle();
                    }
                }
            }
        }

        #region IHSControlBase 成员

        /// <summary>
        /// These explicit interface members forward to the inherited control properties.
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
