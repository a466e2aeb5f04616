/*
 * Borderless, 90 percent opaque form that shows a wrapped progress message for a WaitWindow, with
 * an optional close icon in the label's top-right 20 by 20 pixel corner. If the WaitWindow has no
 * Parent control, it is a centred top-level window; otherwise it is embedded in that control and
 * fills it. SetMessage marshals to the UI thread, stores the text and repaints the label, whose
 * Paint handler wraps the text with GetHeight, resizes the form and draws the lines. Showing the
 * form calls Start. The close icon calls End and sets Cancel, and closing with Cancel calls
 * RollBack.
 */
using System;
using Alnonex.Framework.AddIn;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Alnonex.Framework.EvviTor.Properties;
using System.Collections.Generic;

namespace Alnonex.Framework.EvviTor
{
    internal partial class WaitWindowGUI : Form
    {
        /// <summary>
        /// Win32 call used in the Load handler to replace the window's extended style.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(IntPtr window, int index, int value);

        /// <summary>
        /// Message text drawn by the label's Paint handler; it is set through Msg.
        /// </summary>
        private string dataText = "";
        /// <summary>
        /// Smallest form height SetText will apply, in pixels.
        /// </summary>
        private int minHeight = 37;

        public WaitWindowGUI(WaitWindow parent, bool canClose)
        {
            InitializeComponent();

            _Parent = parent;
            lblPrompt.Click += new EventHandler(lblPrompt_Click);
            lblPrompt.MouseMove += new MouseEventHandler(lblPrompt_MouseMove);

            this.Opacity = 0.9;

            CanClose = canClose;

            // Without close permission, the close image is removed from the label so it is not
            // shown.
            if (!CanClose)
            {
                lblPrompt.Image = null;
            }


            if (_Parent.Parent == null)
            {
                this.TopLevel = true;
                this.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                // Embedded mode: the form becomes a child control filling the parent. The label is
                // widened to the parent width less its 34-pixel left offset, and the outer border
                // is removed.
                this.TopLevel = false;
                _Parent.Parent.Controls.Add(this);
                this.Dock = DockStyle.Fill;
                this.BringToFront();
                lblPrompt.Width = _Parent.Parent.Width - 34;
                hsPanelMain.BorderStyle = BorderStyle.None;
                hsPanelMain.BackColor = Color.WhiteSmoke;
            }

            if (BaseTheme.Theme != null)
            {
                // Takes the tip color from the current theme when one is set; the theme must be a
                // ControlTheme here.
                this.lblPrompt.ForeColor = (BaseTheme.Theme as ControlTheme).WaitingTip_ForeColor;
            }

            hsPanelMain.Paint += new PaintEventHandler(hsPanelMain_Paint);
            lblPrompt.Paint += new PaintEventHandler(lblPrompt_Paint);
        }

        private void hsPanelMain_Paint(object sender, PaintEventArgs e)
        {
            // Draws a raised 3D frame around the form's client area onto the panel.
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Raised);
           
        }

        internal bool CanClose { get; set; }

        internal string Msg
        {
            set
            {
                this.dataText = value;
            }
        }

        

        void lblPrompt_Paint(object sender, PaintEventArgs e)
        {

            SetText(dataText, e.Graphics);
        }


        /// <summary>
        /// Draws a red two-pixel X across the 20 by 20 close area at the label's top-right corner
        /// when closing is allowed.
        /// </summary>
        private void DrawCloseIcon(Graphics g)
        {
            if (!CanClose)
            {
                return;
            }
            RectangleF rectImage = new RectangleF(lblPrompt.Width - 20, 0, 20, 20);

            using (Pen pen = new Pen(Color.Red, 2f))
            {
                System.Drawing.PointF startPoint = new PointF(rectImage.X, rectImage.Y);
                System.Drawing.PointF endPoint = new PointF(rectImage.X + rectImage.Width, rectImage.Y + rectImage.Height);
                g.DrawLine(pen, startPoint, endPoint);

                System.Drawing.PointF startPoint2 = new PointF(rectImage.X, rectImage.Y + rectImage.Height);
                System.Drawing.PointF endPoint2 = new PointF(rectImage.X + rectImage.Width, rectImage.Y);
                g.DrawLine(pen, startPoint2, endPoint2);
            }

        }


        /// <summary>
        /// Wraps data at 56 units per line and grows the form to the text height plus 5 pixels
        /// above and below, at least minHeight. It then clears the surface and draws the lines
        /// centred vertically. Example: three lines of 12 pixels give 36 + 10 = 46, so Height
        /// becomes 46 and drawing starts at Y = (46 - 36) / 2 = 5.
        /// </summary>
        internal void SetText(string data, Graphics g)
        {
            int margin = 5;

            this.lblPrompt.Text = data;
            List<string> list = null;
            List<float> listH = null;
            float ret = GetHeight(data, 56, lblPrompt, out list, out listH);
            float promptHeight = ret;
            ret += (float)margin * 2;

            ret = ret > minHeight ? ret : minHeight;
            this.Height = (int)Math.Ceiling((double)ret);
            g.Clear(this.BackColor);
            float startX = 0;
            float startY = (float)(this.Height - promptHeight) / 2;
            for (int i = 0; i < list.Count; i++)
            {
                g.DrawString(list[i], lblPrompt.Font, new SolidBrush(lblPrompt.ForeColor), startX, startY);
                startY += listH[i];
            }
            // The close image occupies the same 20 by 20 corner that the click and cursor handlers
            // test.
            if (CanClose)
            {
                g.DrawImage(Resources.ClearTextLeave, new Rectangle(lblPrompt.Width - 20, 0, 20, 20));
            }

        }

        private void lblPrompt_TextChanged(object sender, EventArgs e)
        {

        }

        private void lblPrompt_DoubleClick(object sender, EventArgs e)
        {

        }

        private WaitWindow _Parent;

        /// <summary>
        /// The wait cursor is set, and the WaitWindow's work started, only once the form is shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.Cursor = Cursors.WaitCursor;
            _Parent.Start();
        }

        internal void SetMessage(string message)
        {
            // Called from worker threads; it re-enters itself on the UI thread before touching the
            // controls.
            if (this.InvokeRequired)
            {
                Invoke(new Action<string>(SetMessage), message);
                return;
            }
            this.Msg = message;
            // Refresh repaints the label immediately, which runs SetText with the new text.
            this.lblPrompt.Refresh();
        }

        internal void Complete()
        {
            if (this.InvokeRequired)
            {
                Invoke(new Action(Complete));
                return;
            }
            // An embedded form is closed explicitly; a top-level one is only given an OK result
            // here.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            if (_Parent.Parent != null)
            {
                this.Close();
            }
        }

        private void WaitWindowGUI_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only a Cancel result, set by the close icon, triggers RollBack; the OK result from
            // Complete does not.
            if (this.DialogResult == DialogResult.Cancel)
            {
                  _Parent.RollBack();
            }
        }

        private void lblPrompt_Click(object sender, EventArgs e)
        {
            if (CanClose)
            {
                // The position is read from the cursor and converted to label coordinates, so the
                // check covers the label's top-right 20 by 20 pixel square.
                Point mousePos = lblPrompt.PointToClient(Cursor.Position);
                if (mousePos.X >= lblPrompt.Width - 20 && mousePos.Y <= 20)
                {
                    // End is called before the result is set, so the FormClosed handler sees
                    // Cancel and calls RollBack when the form closes.
                    _Parent.End();
                    this.DialogResult = DialogResult.Cancel;
                    if (_Parent.Parent != null)
                    {
                        this.Close();
                    }
                }
            }
        }

        private void lblPrompt_MouseMove(object sender, MouseEventArgs e)
        {
            if (CanClose)
            {
                // Shows a hand cursor over the close square and the wait cursor elsewhere on the
                // label.
                Point mousePos = lblPrompt.PointToClient(Cursor.Position);
                if (mousePos.Y > 20)
                {
                    this.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    if (mousePos.X >= lblPrompt.Width - 20)
                    {
                        this.Cursor = Cursors.Hand;

                    }
                    else
                    {
                        this.Cursor = Cursors.WaitCursor;
                    }
                }
            }
        }

        private void WaitWindowGUI_Load(object sender, EventArgs e)
        {
             const int WS_EX_TOOLWINDOW = 0x00000080;
            // On NT platforms, the extended style is replaced by WS_EX_TOOLWINDOW alone, which
            // keeps the window off the taskbar.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) SetWindowLong(this.Handle, PushPanel.Win32.Const.GWL.GWL_EXSTYLE, WS_EX_TOOLWINDOW);
        }

        private void hsPicClose_Click(object sender, EventArgs e)
        {

        }


        private void hsPicClose_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void hsPicClose_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Counts characters 0 to 255 as one width unit and all others as two, treating wide
        /// scripts as double width.
        /// </summary>
        internal int GetLength(char c)
        {
            if (c >= 0 && c <= 255)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// Splits text on line breaks and wraps each paragraph by GetLength width units, not by
        /// pixels. It returns the wrapped lines, their measured heights and the total height. Null
        /// text returns ctrl.Height with empty lists.
        /// </summary>
        internal float GetHeight(string text, int width, Control ctrl, out List<string> list, out List<float> listH)
        {
            list = new List<string>();
            listH = new List<float>();

            int margin = 4;
            int top = 2;

          

            if (text == null)
            {
                return ctrl.Height;
            }
            using (Graphics g = ctrl.CreateGraphics())
            {
                string englishTest = "a";
                string chineseTest = "张";
                float widthEnglish = g.MeasureString(englishTest, ctrl.Font).Width;
                float widthChinese = g.MeasureString(chineseTest, ctrl.Font).Width;
                float lineHeight = g.MeasureString(englishTest, ctrl.Font).Height;
                // top is the number of lines that overlap the 20-pixel close icon; with a line
                // height of 12 it is 2.
                top = (int)Math.Ceiling((double)(20f / lineHeight));
                Dictionary<int, float> dict = new Dictionary<int, float>();
                dict.Add(1, widthEnglish);
                dict.Add(2, widthChinese);
                
                string[] lines = text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                if (lines.Length == 0)
                {
                    return ctrl.Height;
                }
                List<string> resultLine = new List<string>();

                foreach (var item in lines)
                {
                    // Blank paragraphs are kept as empty lines so the spacing survives.
                    if (item == "")
                    {
                        resultLine.Add(item);
                        continue;
                    }

                    float curWidth = 0;
                    int startIndex = 0;
                    int endIndex = -1;
                    // Each pass of the for loop emits one wrapped line and moves startIndex; the
                    // while loop ends once the last character is in a line.
                    while (endIndex < item.Length - 1)
                    {
                        for (int i = startIndex; i < item.Length; i++)
                        {

                            char c = item[i];
                            curWidth += GetLength(c);
                            int realWidth = width;
                            // When closing is allowed, the first top lines overall, counted across
                            // all paragraphs, are shortened by 4 units to leave room for the icon.
                            if (CanClose && resultLine.Count < top)
                            {
                                realWidth -= margin;
                            }
                            // The character that overflows starts the next line and is counted
                            // again there. Example: 60 ASCII characters at width 56 give a
                            // 56-character line, then a 4-character one.
                            if (curWidth > realWidth)
                            {
                                endIndex = i - 1;
                                resultLine.Add(item.Substring(startIndex, endIndex - startIndex + 1));
                                startIndex = i;
                                curWidth = 0;
                                break;
                            }


                            if (i == item.Length - 1)
                            {
                                endIndex = i;
                                resultLine.Add(item.Substring(startIndex, item.Length - startIndex));
                            }
                        }
                    }

                }
                list = resultLine;
                float totalHeight = 0;

                foreach (string temp in resultLine)
                {
                    // Empty lines take the height measured for a one-character line.
                    if (temp == "")
                    {
                        totalHeight += lineHeight;
                        listH.Add(lineHeight);

                        continue;
                    }

                    float nowHeight = g.MeasureString(temp, ctrl.Font).Height;

                    totalHeight += nowHeight;
                    listH.Add(nowHeight);
                }

                return totalHeight;

            }

        }
    }
}
