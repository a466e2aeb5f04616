/*
 * Colours a rich text box from the skin chosen by HSTheme, and shows the disabled pair of colours
 * while ReadOnly is set. The four colour fields start from ControlTheme's static defaults.
 * SetControlTheme overwrites them from the theme when CustomTheme is on, the control is outside
 * design mode and a theme is found; RefreshStyle then writes the chosen pair into the base
 * colours. Changing HSTheme, CustomTheme or ReadOnly always ends in RefreshStyle.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The library's rich text box: colours from the current skin (ControlTheme.RichTextBox_*), the
    /// disabled colours when read-only, until CustomTheme is switched off.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DesignTimeVisible(true)]
    public class hsRichTextBox : RichTextBox, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        private HSControl_THEME hsTheme;
        private bool useCustomTheme = true;
        private Color hsBackColor = ControlTheme.Static_RichTextBox_BackColor;
        private Color hsForeColor = ControlTheme.Static_RichTextBox_ForeColor;
        private Color disabledHSBackColor = ControlTheme.Static_RichTextBox_DisabledBackColor;
        private Color disabledHSForeColor = ControlTheme.Static_RichTextBox_DisabledForeColor;

        public hsRichTextBox()
        {
            RefreshStyle();
        }

        private void RefreshStyle()
        {
            // With CustomTheme off the base colours are left untouched, so switching it off keeps
            // the colours last shown rather than restoring any default.
            if (!useCustomTheme)
                return;
            // Only ReadOnly picks the disabled pair; Enabled is not consulted here.
            base.BackColor = this.ReadOnly ? disabledHSBackColor : hsBackColor;
            base.ForeColor = this.ReadOnly ? disabledHSForeColor : hsForeColor;
        }

        private void SetControlTheme()
        {
            if (useCustomTheme && !this.DesignMode)
            {
                ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
                // A null theme keeps the previous four colours, and they are still applied below.
                if (theme != null)
                {
                    hsBackColor = theme.RichTextBox_BackColor;
                    hsForeColor = theme.RichTextBox_ForeColor;
                    disabledHSBackColor = theme.RichTextBox_DisabledBackColor;
                    disabledHSForeColor = theme.RichTextBox_DisabledForeColor;
                }
            }
            // Runs even when no theme was read, so the current ReadOnly state is shown after every
            // HSTheme or CustomTheme change.
            RefreshStyle();
        }

        protected override void OnReadOnlyChanged(System.EventArgs e)
        {
            // The base call comes first so ReadOnly already holds its new value when RefreshStyle
            // reads it.
            base.OnReadOnlyChanged(e);
            RefreshStyle();
        }

        [DefaultValue(true)]
        [Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            set
            {
                // Assigning the current value does nothing; only a real change reloads the theme.
                if (useCustomTheme != value)
                {
                    useCustomTheme = value;
                    SetControlTheme();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            get { return hsTheme; }
            set
            {
                // Unlike CustomTheme, every assignment reloads, even of the same theme.
                hsTheme = value;
                SetControlTheme();
            }
        }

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
    }
}
