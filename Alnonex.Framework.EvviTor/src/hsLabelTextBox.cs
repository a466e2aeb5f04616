using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// A label beside a one-line text box: hsLabelMultiTextBox's label, required marker, length and
    /// pattern checks, on a single line, with the inner box's KeyDown passed on as TextBoxKeyDown.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultProperty("LabelText")]
    [Designer(typeof(LabelInputDesigner))]
    [DefaultEvent("ValueChanged")]
    public class hsLabelTextBox : hsLabelMultiTextBox
    {
        public hsLabelTextBox()
        {
            this.hsTextBox1.Multiline = false;
            this.hsTextBox1.ScrollBars = ScrollBars.None;
            this.Size = new Size(220, 21);
            this.hsTextBox1.KeyDown += new KeyEventHandler(hsTextBox1_KeyDown);
        }

        [Category("Action")]
        [Description("文本框按下键时发生")]
        public event KeyEventHandler TextBoxKeyDown;

        private void hsTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (TextBoxKeyDown != null)
            {
                TextBoxKeyDown(this, e);
            }
        }

        /// <summary>
        /// Empties the text box.
        /// </summary>
        public void Clear()
        {
            this.Value = string.Empty;
        }
    }
}
