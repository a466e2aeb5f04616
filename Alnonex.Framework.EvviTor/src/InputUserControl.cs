using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Base of the composite input controls (a label beside an input box: hsLabelTextBox, hsLabelComboBox,
    /// hsLabelDateTimePicker, ...): the input controls inside it take the focus, the tool tip and the
    /// validation tip in its place.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class InputUserControl : UserControl, IHSComposeControl
    {
        private bool customTheme = true;

        /// <summary>
        /// The skin the control and its parts take their colours from.
        /// </summary>
        protected HSControl_THEME hsTheme;

        /// <summary>
        /// The size a new control gets; the controls set their own in their constructors.
        /// </summary>
        protected Size DEFAULT_SIZE = new Size(220, 21);

        protected override Size DefaultSize
        {
            get { return DEFAULT_SIZE; }
        }

        /// <summary>
        /// The input controls inside (the first one gets the validation tip).
        /// </summary>
        protected abstract Control[] GetInputControls();

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control[] InputControls
        {
            get { return GetInputControls(); }
        }

        [DefaultValue(true)]
        [Description("是否启用系统主题样式")]
        public virtual bool CustomTheme
        {
            get { return customTheme; }
            set { customTheme = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual HSControl_THEME HSTheme
        {
            get { return hsTheme; }
            set { hsTheme = value; }
        }

        public new virtual bool Focus()
        {
            Control[] inputs = GetInputControls();
            if (inputs != null && inputs.Length > 0)
            {
                return inputs[0].Focus();
            }
            return base.Focus();
        }

        /// <summary>
        /// The height that fits one line of the font with the input box's border.
        /// </summary>
        internal virtual int PreferredHeight
        {
            get { return this.Font.Height + SystemInformation.BorderSize.Height * 4 + 3; }
        }

        public void SetToolTip(ToolTip toolTip, string caption)
        {
            SetInputToolTip(toolTip, caption);
        }

        /// <summary>
        /// Gives each input control the tool tip; controls with more parts (lock labels) add theirs.
        /// </summary>
        protected virtual void SetInputToolTip(ToolTip toolTip, string caption)
        {
            Control[] inputs = GetInputControls();
            if (inputs == null)
            {
                return;
            }
            foreach (Control input in inputs)
            {
                toolTip.SetToolTip(input, caption);
            }
        }
    }
}
