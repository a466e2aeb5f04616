/*
 * hsMenuStrip is a MenuStrip whose colors follow a shared theme until a color is set by hand. The
 * constructor applies ControlTheme's static defaults. Turning CustomTheme on, or changing HSTheme
 * while it is on, loads colors from ControlTheme.GetDefaultTheme for the stored theme, except in
 * design mode, where the static defaults are used. Assigning a different BackColor or ForeColor
 * turns CustomTheme off, so later theme changes leave that choice alone. The skip-support flags
 * are all false, and CreateHandle swallows a failed creation and retries.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxBitmap(typeof(hsMenuStrip), "Strip.hsMenuStrip.bmp")]
    [DesignTimeVisible(true)]
    public class hsMenuStrip : MenuStrip, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        private HSControl_THEME hsTheme = HSControl_THEME.JAVA_DYNAMIC_THEME;

        /// <summary>
        /// Starts true, but the constructor does not call SetControlTheme, so the static colors
        /// stay until CustomTheme or HSTheme is assigned.
        /// </summary>
        bool useCustomTheme = true;

        public hsMenuStrip()
        {
            InitDefault();
        }

        void InitDefault()
        {
            base.BackColor = ControlTheme.Static_HSMenuStrip_BackColor;
            base.ForeColor = ControlTheme.Static_HSMenuStrip_ForeColor;
        }

        private void SetControlTheme()
        {
            // Does nothing while CustomTheme is off. If no theme object is found, the current
            // colors are kept.
            if (this.CustomTheme)
            {
                if (this.DesignMode)
                {
                    this.InitDefault();
                    return;
                }
                ControlTheme controlTheme = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (controlTheme == null)
                {
                    return;
                }
                base.BackColor = controlTheme.HSMenuStrip_BackColor;
                base.ForeColor = controlTheme.HSMenuStrip_ForeColor;
            }
        }


        [DefaultValue(typeof(Color), "230, 237, 247")]
        public new Color BackColor
        {
            get { return base.BackColor;  }
            set
            {
                // Assigning the color already in place does not switch off the theme.
                if (this.BackColor == value)
                {
                    return;
                }
                base.BackColor = value;
                // The color is stored first; setting CustomTheme to false does not call
                // SetControlTheme, so the new color survives.
                this.CustomTheme = false;
            }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                if (this.ForeColor == value)
                {
                    return;
                }
                base.ForeColor = value;
                this.CustomTheme = false;
            }
        }



        [DefaultValue(true)]
        [Browsable(true)]
        [Category("Data")]
        [Description("是否启用系统主题样式")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            // Setting true reapplies the theme at once and overwrites any hand-set colors; setting
            // false keeps the current colors.
            set
            {
                this.useCustomTheme = value;
                if (this.useCustomTheme)
                {
                    this.SetControlTheme();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // Write-only and hidden from the designer. The value is stored even while CustomTheme
            // is off and is applied when CustomTheme is next set to true.
            set
            {
                this.hsTheme = value;
                if (this.CustomTheme)
                {
                    this.SetControlTheme();
                }
            }
        }

        #region IHSSkipSupport 成员

        /// <summary>
        /// This control never asks to be skipped by Up, Down or Enter navigation.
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

        protected override void CreateHandle()
        {
            // An exception from base.CreateHandle is discarded. If no handle exists afterwards,
            // RecreateHandle is tried once, and anything it throws is not caught.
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

        #region IHSSkinBase 成员

        /// <summary>
        /// These explicit interface members only forward to the Control properties of the same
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
