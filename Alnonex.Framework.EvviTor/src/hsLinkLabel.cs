/*
 * A LinkLabel whose six colors follow a shared theme until any of them is set by hand. The
 * constructor applies static default colors. Assigning HSTheme, or turning CustomTheme on, applies
 * the colors again: the static defaults in the designer, or at run time the palette that
 * ControlTheme.GetDefaultTheme returns for the stored theme. Each color setter that actually
 * changes a value writes it and switches CustomTheme off, so later theme assignments leave the
 * colors alone.
 */
namespace Alnonex.Framework.EvviTor
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [DesignTimeVisible(true), ToolboxItemFilter("Alnonex.Framework.EvviTor"), ToolboxItem(true), ToolboxBitmap(typeof(hsLinkLabel), "Label.hsLinkLabel.bmp")]
    public class hsLinkLabel : LinkLabel, IHSControlBase, IHSSkinBase
    {
        private HSControl_THEME hsTheme;
        private object tagEx;
        /// <summary>
        /// Starts true so that a theme given through HSTheme is applied until some color is set
        /// directly.
        /// </summary>
        private bool useCustomTheme = true;

        public hsLinkLabel()
        {
            InitDefault();
        }

        /// <summary>
        /// Writes through base rather than through the new color properties below, so these
        /// defaults never clear CustomTheme.
        /// </summary>
        private void InitDefault()
        {
            base.BackColor = ControlTheme.Static_LinkLabel_BackColor;
            base.ForeColor = ControlTheme.Static_LinkLabel_ForeColor;
            base.ActiveLinkColor = ControlTheme.Static_LinkLabel_ActiveLinkColor;
            base.DisabledLinkColor = ControlTheme.Static_LinkLabel_DisabledLinkColor;
            base.LinkColor = ControlTheme.Static_LinkLabel_LinkColor;
            base.VisitedLinkColor = ControlTheme.Static_LinkLabel_VisitedLinkColor;
        }

        [Description("是否启用系统主题样式"), Category("Data"), DefaultValue(true), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }
            set
            {
                // Setting true applies the current theme at once; setting false only stores the
                // flag, because SetControlTheme then does nothing and the current colors stay.
                this.useCustomTheme = value;
                this.SetControlTheme();
            }
        }

        /// <summary>
        /// Write-only; the stored theme is kept, so turning CustomTheme back on later applies it
        /// without assigning it again.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            set
            {
                this.hsTheme = value;
                this.SetControlTheme();
            }
        }

        private void SetControlTheme()
        {
            if (this.CustomTheme)
            {
                // In the designer the static defaults are used instead of looking up hsTheme.
                if (base.DesignMode)
                {
                    this.InitDefault();
                }
                else
                {
                    ControlTheme defaultTheme = ControlTheme.GetDefaultTheme(this.hsTheme);
                    // When no palette is found for the stored theme, the colors are left as they
                    // were.
                    if (defaultTheme != null)
                    {
                        // Writes through base so that applying a theme does not itself switch
                        // CustomTheme off, as the new setters would.
                        base.ActiveLinkColor = defaultTheme.LinkLabel_ActiveLinkColor;
                        base.BackColor = defaultTheme.LinkLabel_BackColor;
                        base.DisabledLinkColor = defaultTheme.LinkLabel_DisabledLinkColor;
                        base.ForeColor = defaultTheme.LinkLabel_ForeColor;
                        base.LinkColor = defaultTheme.LinkLabel_LinkColor;
                        base.VisitedLinkColor = defaultTheme.LinkLabel_VisitedLinkColor;
                    }
                }
            }
        }

        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Comparing first means that assigning the color already shown, for example
                // Transparent over Transparent, keeps theming on; only a real change counts as a
                // manual override.
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                    // Clearing the flag calls SetControlTheme, which returns without changes when
                    // the flag is false, so the color just written survives.
                    this.CustomTheme = false;
                }
            }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // Same override rule as BackColor: a changed fore color turns theming off.
                if (base.ForeColor != value)
                {
                    base.ForeColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [DefaultValue(typeof(Color), "255, 0, 0")]
        public new Color ActiveLinkColor
        {
            get
            {
                return base.ActiveLinkColor;
            }
            set
            {
                // Same override rule for each link color setter below: any real change disables
                // CustomTheme.
                if (base.ActiveLinkColor != value)
                {
                    base.ActiveLinkColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [DefaultValue(typeof(Color), "37, 60, 84")]
        public new Color DisabledLinkColor
        {
            get
            {
                return base.DisabledLinkColor;
            }
            set
            {
                if (base.DisabledLinkColor != value)
                {
                    base.DisabledLinkColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [DefaultValue(typeof(Color), "0, 0, 255")]
        public new Color LinkColor
        {
            get
            {
                return base.LinkColor;
            }
            set
            {
                if (base.LinkColor != value)
                {
                    base.LinkColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        [DefaultValue(typeof(Color), "128, 0, 128")]
        public new Color VisitedLinkColor
        {
            get
            {
                return base.VisitedLinkColor;
            }
            set
            {
                if (base.VisitedLinkColor != value)
                {
                    base.VisitedLinkColor = value;
                    this.CustomTheme = false;
                }
            }
        }

        /// <summary>
        /// An extra object slot, separate from Control.Tag, that the designer shows and serializes;
        /// nothing in this class reads it.
        /// </summary>
        [Browsable(true), DefaultValue((string) null), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("获取或设置TagEx的值"), Category("Data")]
        public object TagEx
        {
            get
            {
                return this.tagEx;
            }
            set
            {
                this.tagEx = value;
            }
        }

        /// <summary>
        /// The interface members are explicit implementations that forward to the inherited Control
        /// properties, so resizing through IHSControlBase resizes the label itself.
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
    }
}
