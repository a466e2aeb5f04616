/*
 * A fixed-size modal dialog showing an icon, a message and one OK button, and running a
 * caller-supplied action once it is on screen. Show fills the label, caption and picture, stores
 * the action, then blocks in ShowDialog. OnShown then invokes the stored action, so the field must
 * be set before ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// A message box with one OK button that runs an action once it is on screen (MessageUtility's
    /// ShowTips/ShowError overloads with a showEvent).
    /// </summary>
    internal class OKForm : Form
    {
        private readonly Label lblMessage;
        private readonly PictureBox picIcon;
        private readonly Button btnOK;
        private Action showEvent;

        public OKForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 120);

            picIcon = new PictureBox { Location = new Point(12, 16), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
            lblMessage = new Label { Location = new Point(52, 16), Size = new Size(256, 60), AutoSize = false };
            btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Size = new Size(75, 25), Location = new Point(122, 84) };

            this.Controls.Add(picIcon);
            this.Controls.Add(lblMessage);
            this.Controls.Add(btnOK);
            // The one button serves both Enter and Escape, so either key closes the box with
            // DialogResult.OK.
            this.AcceptButton = btnOK;
            this.CancelButton = btnOK;
        }

        /// <summary>
        /// Shows the message modally; showEvent runs when the box has appeared.
        /// </summary>
        public DialogResult Show(string message, string caption, Image icon, Action showEvent)
        {
            this.lblMessage.Text = message;
            this.Text = caption;
            this.picIcon.Image = icon;
            // Hidden when no icon is given; the label keeps its position, leaving the icon's space
            // blank.
            this.picIcon.Visible = icon != null;
            this.showEvent = showEvent;
            return this.ShowDialog();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (showEvent != null)
            {
                showEvent();
            }
        }
    }
}
