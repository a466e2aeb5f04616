using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// A small borderless window that floats above the others and is moved by dragging it with the
    /// left mouse button anywhere on it; a scrolling text placed on it hands its mouse events here so
    /// dragging works over the text too.
    /// </summary>
    public class FormFloating : Form, IFloating
    {
        private bool dragging;
        private Point dragCursor;
        private Point dragLocation;

        public FormFloating()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.MouseDown += new MouseEventHandler(FormFloating_MouseDown);
            this.MouseMove += new MouseEventHandler(FormFloating_MouseMove);
            this.MouseUp += new MouseEventHandler(FormFloating_MouseUp);
        }

        internal void FormFloating_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            dragging = true;
            dragCursor = Cursor.Position;
            dragLocation = this.Location;
        }

        internal void FormFloating_MouseMove(object sender, MouseEventArgs e)
        {
            if (!dragging)
                return;
            Point cursor = Cursor.Position;
            this.Location = new Point(dragLocation.X + cursor.X - dragCursor.X, dragLocation.Y + cursor.Y - dragCursor.Y);
        }

        internal void FormFloating_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        /// <summary>
        /// Brings the window back on screen in its normal size.
        /// </summary>
        public void RestoreWindow()
        {
            this.WindowState = FormWindowState.Normal;
            this.Show();
            this.Activate();
        }
    }
}
