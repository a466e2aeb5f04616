/*
 * A TrackBar coloured from the skin, with a ReadOnly mode in which keys, left clicks and the wheel
 * cannot move the slider. Two fields hold the normal and disabled back colours; BackColor,
 * DisabledBackColor, InitDefault and SetControlTheme write them, and RefreshStyle picks one for
 * the base back colour. Read-only and disabled both show the disabled colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The library's track bar (the slider of hsLabelTrackerBar): skin colours (ControlTheme.TrackBar_*),
    /// a read-only mode in which the user cannot move it, shown with DisabledBackColor.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DesignTimeVisible(true)]
    public class hsTrackBar : TrackBar, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        private HSControl_THEME hsTheme;
        private bool useCustomTheme = true;
        private bool readOnly;
        private Color hsBackColor = ControlTheme.Static_TrackBar_BackColor;
        private Color disabledBackColor = ControlTheme.Static_TrackBar_DisabledBackColor;

        public hsTrackBar()
        {
            this.EnableInstantValidation = true;
            this.EnableFireCyclicValidate = true;
            RefreshStyle();
        }

        /// <summary>
        /// Resets both colours to the static defaults, discarding theme colours and any colour set
        /// through the properties.
        /// </summary>
        internal void InitDefault()
        {
            hsBackColor = ControlTheme.Static_TrackBar_BackColor;
            disabledBackColor = ControlTheme.Static_TrackBar_DisabledBackColor;
            RefreshStyle();
        }

        private void RefreshStyle()
        {
            // Example: ReadOnly false but Enabled false gives disabledBackColor; only when both
            // allow input is hsBackColor shown.
            base.BackColor = (readOnly || !this.Enabled) ? disabledBackColor : hsBackColor;
        }

        private void SetControlTheme()
        {
            // Unlike hsRichTextBox, RefreshStyle still writes with CustomTheme off, using whatever
            // the two fields hold.
            if (useCustomTheme && !this.DesignMode)
            {
                ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
                if (theme != null)
                {
                    hsBackColor = theme.TrackBar_BackColor;
                    disabledBackColor = theme.TrackBar_DisabledBackColor;
                }
            }
            RefreshStyle();
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                // No change check: every assignment repaints the colour.
                readOnly = value;
                RefreshStyle();
            }
        }

        public Color DisabledBackColor
        {
            get { return disabledBackColor; }
            set
            {
                disabledBackColor = value;
                RefreshStyle();
            }
        }

        public override Color BackColor
        {
            // Returns the colour actually shown, which is the disabled colour while read-only or
            // disabled, not necessarily the value last set.
            get { return base.BackColor; }
            set
            {
                // Stores only the normal colour; it appears once the control is editable. It does
                // not turn CustomTheme off, so a later HSTheme assignment overwrites it.
                hsBackColor = value;
                RefreshStyle();
            }
        }

        [Browsable(false)]
        public bool EnableInstantValidation { get; set; }

        [Browsable(false)]
        public bool EnableFireCyclicValidate { get; set; }

        [DefaultValue(true)]
        [Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            set
            {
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
                hsTheme = value;
                SetControlTheme();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // RefreshStyle reads Enabled, so the colour follows each Enabled change.
            RefreshStyle();
        }

        // In read-only mode neither keys nor the mouse move the slider.
        protected override bool IsInputKey(Keys keyData)
        {
            // While read-only, keys such as the arrows are no longer taken as input for the
            // slider; OnKeyDown below catches any key that still arrives.
            return !readOnly && base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (readOnly)
            {
                // Skipping the base call also keeps the key from reaching KeyDown subscribers.
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_LBUTTONDOWN = 0x0201;
            const int WM_MOUSEWHEEL = 0x020A;
            // Only button-down and wheel are swallowed; without a button-down no drag starts.
            // Focus is still given, so a click still selects the control.
            if (readOnly && (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_MOUSEWHEEL))
            {
                this.Focus();
                return;
            }
            base.WndProc(ref m);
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
