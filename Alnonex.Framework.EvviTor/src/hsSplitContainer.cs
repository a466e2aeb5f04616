/*
 * Colours a SplitContainer from the skin chosen by HSTheme for as long as CustomTheme stays on.
 * SetControlTheme copies the theme's back and fore colours into the base colours; it runs when
 * HSTheme or CustomTheme changes and once the window handle exists. Assigning BackColor turns
 * CustomTheme off, so later theme changes no longer overwrite it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The library's split container: a Windows Forms SplitContainer that takes its colours from the
    /// current skin (ControlTheme.SplitContainer_*) until a colour is set on it, like hsSplitter.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.SplitContainer))]
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DesignTimeVisible(true)]
    public class hsSplitContainer : System.Windows.Forms.SplitContainer, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        private HSControl_THEME hsTheme;
        private bool useCustomTheme = true;

        private void SetControlTheme()
        {
            // Turning CustomTheme off arrives here and changes nothing, so the control keeps the
            // skin colours it last had.
            if (CustomTheme)
            {
                // In the designer the designer's own colours stay; nothing is read from the theme.
                if (DesignMode)
                {
                    return;
                }
                ControlTheme defaultTheme = ControlTheme.GetDefaultTheme(this.hsTheme);

                // Without a theme both colours stay as they are.
                if (defaultTheme == null) return;

                base.BackColor = defaultTheme.SplitContainer_BackColor;
                base.ForeColor = defaultTheme.SplitContainer_ForeColor;
            }
        }

        /// <summary>
        /// ForeColor has no such override, so setting it leaves CustomTheme on and the next theme
        /// refresh replaces it.
        /// </summary>
        [DefaultValue(typeof(Color), "Control")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // The colour is written before CustomTheme is switched off; that switch reaches
                // SetControlTheme with CustomTheme already false, so this colour is not replaced.
                base.BackColor = value;
                // An explicit back colour switches the skin colours off.
                this.CustomTheme = false;
            }
        }

        [DefaultValue(true)]
        [Category("Data"), Description("是否启用系统主题样式")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool CustomTheme
        {
            get { return this.useCustomTheme; }
            set
            {
                if (this.useCustomTheme != value)
                {
                    this.useCustomTheme = value;
                    this.SetControlTheme();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            get
            {
                return hsTheme;
            }
            set
            {
                // Every assignment reapplies the skin, even of the same theme.
                this.hsTheme = value;
                this.SetControlTheme();
            }
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            // The class has no constructor of its own, so this is where the skin first reaches the
            // control when HSTheme was never set.
            this.SetControlTheme();
        }

        #region IHSSkipSupport实现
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
    }
}
