/*
 * A button split into a main area and an arrow strip on its image side. Clicking inside the strip
 * opens a drop-down menu; clicking elsewhere raises ButtonClick. When the control is created it
 * draws arrow bitmaps for the normal, hover, pressed, focused and disabled states into its own
 * ImageList. It uses that list only if no ImageList was set. Mouse, focus and enabled changes then
 * swap ImageKey among those keys. The strip is the rectangle GetImageRect derives from the normal
 * image and ImageAlign. Colors follow CustomTheme and HSTheme, and menu items are added with
 * AddItem.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using Alnonex.Framework.EvviTor.Properties;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxItem(true),
        ToolboxBitmap(typeof(hsSplitButton), "Button.hsToolStripSplitButton.bmp"),
        ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsSplitButton : hsButton, IHSControlBase, IHSSkinBase
    {
        ///<summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Created in InitializeComponent; AddItem and ClearItems fill and empty it. Arrow presses
        /// show it below the button, and right presses hide it.
        /// </summary>
        public hsContextMenuStrip hsSplitButtonDropDown;

        /// <summary>
        /// These are the ImageList keys for each visual state. focusedImage defaults to the same
        /// key as hoverImage, so focus looks like hover.
        /// </summary>
        private string normalImage;
        private string hoverImage;
        private string clickImage;
        private string disabledImage;
        private string focusedImage;
        /// <summary>
        /// The generated arrow images. This list becomes ImageList only when the caller has not
        /// supplied one.
        /// </summary>
        private ImageList defaultSplitImages;

        private HSControl_THEME hsTheme;

        #region Component Designer generated code

        ///<summary>
        ///Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.SuspendLayout();

            //
            // SplitButtonDropDown
            //
            hsSplitButtonDropDown = new hsContextMenuStrip();
            hsSplitButtonDropDown.Name = "SplitButtonDropDown";
            hsSplitButtonDropDown.Size = new System.Drawing.Size(61, 4);

            this.ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// True means colors are taken from the theme and not from direct assignment.
        /// </summary>
        private bool useCustomTheme = true;
        /// <summary>
        /// public Constructor 
        /// </summary> 
        public hsSplitButton()
        {
            InitializeComponent();
            // The text goes left and the arrow image right; these match the DefaultValue
            // attributes on the two properties below.
            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            InitDefault();
        }


        /// <summary>
        /// Raised from OnClick only when the click lands outside the arrow strip.
        /// </summary>
        [Browsable(true), Category("Action"), Description("点击SplitButton按钮部分触发事件")]
        public event EventHandler ButtonClick;



        /// <summary>
        /// The setter ignores every assignment, so no context menu can be attached. The property is
        /// also hidden from the designer and from IntelliSense.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override ContextMenu ContextMenu
        {
            get
            {
                return base.ContextMenu;
            }
            set
            {
            }
        }

        /// <summary>
        /// Same as ContextMenu: assignments are dropped, keeping the right button free of a context
        /// menu.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
            }
        }

        /// <summary>
        /// Overridden only to declare MiddleLeft as the default, matching the constructor, so the
        /// designer does not serialize it.
        /// </summary>
        [DefaultValue(System.Drawing.ContentAlignment.MiddleLeft)]
        public override System.Drawing.ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
            }
        }

        /// <summary>
        /// GetImageRect reads this to place the arrow strip, so changing it moves the clickable
        /// arrow area.
        /// </summary>
        [DefaultValue(System.Drawing.ContentAlignment.MiddleRight)]
        public System.Drawing.ContentAlignment ImageAlign
        {
            get
            {
                return base.ImageAlign;
            }
            set
            {
                base.ImageAlign = value;
            }
        }
        /// <summary>
        /// Applies ControlTheme's static split-button colors. It runs from the constructor and from
        /// SetControlTheme in design mode.
        /// </summary>
        private void InitDefault()
        {
            base.BackColor = ControlTheme.Static_SplitButton_BackColor;
            base.ForeColor = ControlTheme.Static_SplitButton_ForeColor;
        }
        /// <summary>
        /// Does nothing while CustomTheme is false. In the designer it uses the static defaults.
        /// Otherwise it takes the theme's colors, or leaves the colors unchanged when no theme is
        /// found. Writing through base keeps CustomTheme on.
        /// </summary>
        private void SetControlTheme()
        {
            if (CustomTheme)
            {
                if (this.DesignMode)
                {
                    InitDefault();
                    return;
                }
                ControlTheme curTheme = ControlTheme.GetDefaultTheme(hsTheme);
                if (curTheme == null)
                    return;
                base.BackColor = curTheme.SplitButton_BackColor;
                base.ForeColor = curTheme.SplitButton_ForeColor;
            }
        }
        /// <summary>
        /// An equal value returns early, so reassigning the current color does not switch theming
        /// off.
        /// </summary>
        [DefaultValue(typeof(Color), "230, 237, 247")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                if (this.BackColor == value)
                    return;
                base.BackColor = value;
                CustomTheme = false;
            }
        }
        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                // As with BackColor, only a real change disables CustomTheme.
                if (this.ForeColor == value)
                    return;
                base.ForeColor = value;
                CustomTheme = false;
            }
        }


        [Description("是否启用系统主题样式")
        , Category("Data")
        , DefaultValue(true)
        , Browsable(true)
        , DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            set
            {
                // Setting this to true reapplies the theme colors immediately.
                useCustomTheme = value; SetControlTheme();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        , Browsable(false)
        , EditorBrowsable(EditorBrowsableState.Never)]
        public HSControl_THEME HSTheme
        {
            // Write-only: it stores the theme and reapplies it if CustomTheme is on.
            set { hsTheme = value; SetControlTheme(); }
        }
        /// <summary>
        /// Resets every state key to its default, points ImageKey at the normal image, and then
        /// builds the bitmaps only if the list is still empty. Because refresh is false, a list
        /// that already holds images keeps its old drawing.
        /// </summary>
        private void InitDefaultSplitImages()
        {
            normalImage = "Normal";
            hoverImage = "Hover";
            clickImage = "Click";
            disabledImage = "Disabled";
            focusedImage = "Hover";
            this.ImageKey = "Normal";
            InitDefaultSplitImages(false);

        }

        /// <summary>
        /// Refills any key left null or empty and creates the list on first use. It redraws all
        /// bitmaps when the list is empty or refresh is true, clearing old images first.
        /// </summary>
        private void InitDefaultSplitImages(bool refresh)
        {
            if (string.IsNullOrEmpty(normalImage))
                normalImage = "Normal";
            if (string.IsNullOrEmpty(hoverImage))
                hoverImage = "Hover";
            if (string.IsNullOrEmpty(clickImage))
                clickImage = "Click";
            if (string.IsNullOrEmpty(disabledImage))
                disabledImage = "Disabled";
            if (string.IsNullOrEmpty(focusedImage))
                focusedImage = "Hover";
            if (defaultSplitImages == null)
                defaultSplitImages = new ImageList();

            if (defaultSplitImages.Images.Count == 0 || refresh)
            {
                if (defaultSplitImages.Images.Count > 0)
                    defaultSplitImages.Images.Clear();

                try
                {
                    // Each image is 18 pixels wide and as tall as the control at this moment.
                    // ImageList accepts sides from 1 to 256 only, so a taller or zero-height
                    // control throws here and lands in the catch below.
                    int imageWidth = 18;
                    int imageHeight = this.Height;
                    this.defaultSplitImages.ImageSize = new Size(imageWidth, imageHeight);

                    /**************************
                    * draw triangle
                    **************************/
                    int x = imageWidth / 2 + imageWidth % 2;
                    // x is the horizontal middle, rounded up. With width 18, x = 9. For a
                    // 23-pixel-high button, y = 11, so the normal triangle has the corners (7,10),
                    // (12,10) and (9,13), which points downward.
                    int y = imageHeight / 2;
                    using (SolidBrush brush = new SolidBrush(this.ForeColor))
                    {
                        //draw for normal
                        Bitmap normalBitmap = new Bitmap(imageWidth, imageHeight);
                        using (Graphics g = Graphics.FromImage(normalBitmap))
                        {
                            g.CompositingQuality = CompositingQuality.HighQuality;
                            // Every state draws a divider at its left edge, a shadow line at x = 1
                            // and a face line at x = 2, before drawing the triangle.
                            g.DrawLine(SystemPens.ButtonShadow, new Point(1, 1), new Point(1, imageHeight - 2));
                            g.DrawLine(SystemPens.ButtonFace, new Point(2, 1), new Point(2, imageHeight));
                            g.FillPolygon(brush, new Point[] {
                              new Point(x - 2, y -1) ,
                              new Point(x + 3, y - 1),
                              new Point(x , y + 2)});
                        }
                        defaultSplitImages.Images.Add(this.normalImage, normalBitmap);

                        //draw for hovered
                        Bitmap hoverBitmap = new Bitmap(imageWidth, imageHeight);
                        using (Graphics g = Graphics.FromImage(hoverBitmap))
                        {
                            g.CompositingQuality = CompositingQuality.HighQuality;
                            g.DrawLine(SystemPens.ButtonShadow, new Point(1, 1), new Point(1, imageHeight - 2));
                            g.DrawLine(SystemPens.ButtonFace, new Point(2, 1), new Point(2, imageHeight));
                            // The hover triangle is larger. In the 23-pixel example its corners
                            // are (6,9), (13,9) and (9,13).
                            g.FillPolygon(brush, new Point[] {
                              new Point(x - 3, y -2) ,
                              new Point(x + 4, y - 2),
                              new Point(x , y + 2)});
                        }
                        defaultSplitImages.Images.Add(this.hoverImage, hoverBitmap);

                        //draw for pressed
                        Bitmap clickBitmap = new Bitmap(imageWidth, imageHeight);
                        using (Graphics g = Graphics.FromImage(clickBitmap))
                        {
                            g.CompositingQuality = CompositingQuality.HighQuality;
                            g.DrawLine(SystemPens.ButtonShadow, new Point(1, 1), new Point(1, imageHeight - 2));
                            g.DrawLine(SystemPens.ButtonFace, new Point(2, 1), new Point(2, imageHeight));
                            // The pressed and focused images use the same triangle as the normal
                            // one.
                            g.FillPolygon(brush, new Point[] {
                              new Point(x - 2, y -1) ,
                              new Point(x + 3, y - 1),
                              new Point(x , y + 2)});
                        }
                        defaultSplitImages.Images.Add(this.clickImage, clickBitmap);

                        //draw for focused
                        Bitmap focusedBitmap = new Bitmap(imageWidth, imageHeight);
                        using (Graphics g = Graphics.FromImage(focusedBitmap))
                        {
                            g.CompositingQuality = CompositingQuality.HighQuality;
                            g.DrawLine(SystemPens.ButtonShadow, new Point(1, 1), new Point(1, imageHeight - 2));
                            g.DrawLine(SystemPens.ButtonFace, new Point(2, 1), new Point(2, imageHeight));
                            g.FillPolygon(brush, new Point[] {
                              new Point(x - 2, y -1) ,
                              new Point(x + 3, y - 1),
                              new Point(x , y + 2)});
                        }
                        defaultSplitImages.Images.Add(this.focusedImage, focusedBitmap);
                    }

                    //draw for disabledtriangle
                    using (SolidBrush brush = new SolidBrush(SystemColors.GrayText))
                    {
                        // The disabled image uses GrayText for both the triangle and a single
                        // divider line.
                        Bitmap disabledBitmap = new Bitmap(imageWidth, imageHeight);
                        using (Graphics g = Graphics.FromImage(disabledBitmap))
                        {
                            g.CompositingQuality = CompositingQuality.HighQuality;
                            g.DrawLine(SystemPens.GrayText, new Point(1, 1), new Point(1, imageHeight - 2));
                            g.FillPolygon(brush, new Point[] {
                                  new Point(x - 2, y -1) ,
                                  new Point(x + 3, y - 1),
                                  new Point(x , y + 2)});
                        }
                        defaultSplitImages.Images.Add(this.disabledImage, disabledBitmap);
                    }
                    /**************************
                    * End draw triangle
                    **************************/
                }
                catch (Exception e)
                {
                    // Any drawing or sizing failure is rethrown as a plain Exception that carries
                    // only the inner message.
                    throw new Exception(string.Format("创建图片失败，详细信息：{0}", e.Message));
                }
            }
        }

        /// <summary>
        /// Changes ImageKey only when the key exists in the current ImageList. A null or empty
        /// name, or a supplied ImageList without these keys, leaves the image unchanged.
        /// </summary>
        private void SetSplitImage(string imgName)
        {
            if (!string.IsNullOrEmpty(imgName))
            {
                if (this.ImageList != null && this.ImageList.Images.ContainsKey(imgName))
                {
                    this.ImageKey = imgName;
                }
            }
        }

        /// <summary>
        /// Hit-tests the current mouse position, converted to client coordinates, against the
        /// normal image's rectangle. If that image is missing, the rectangle is empty and no point
        /// falls inside it.
        /// </summary>
        private bool IsInSplitImageRect()
        {
            Rectangle r = this.GetImageRect(this.normalImage);

            return r.Contains(this.PointToClient(Control.MousePosition));
        }

        /// <summary>
        /// The image size plus one is capped at the control size and placed by ImageAlign, with any
        /// odd pixel going right or down. Height is then stretched to the full control height, and
        /// a positive x or y is stepped back one pixel. For example, a 100x23 button with an 18x23
        /// image at MiddleRight gives w = 19, h = 23, x = 81 then 80 and y = 0, so the rectangle is
        /// (80,0,19,23).
        /// </summary>
        private Rectangle GetImageRect(string imgName)
        {
            Image image = this.GetImage(imgName);
            if (image == null)
                return Rectangle.Empty;

            int x = 0;
            int y = 0;

            int w = (image.Width + 1) > this.Width ? this.Width : (image.Width + 1);
            int h = (image.Height + 1) > this.Height ? this.Height : (image.Height + 1);

            switch (this.ImageAlign)
            {
                case ContentAlignment.TopLeft:
                    x = y = 0;
                    break;
                case ContentAlignment.TopRight:
                    x = this.Width - w;
                    y = 0;
                    break;
                case ContentAlignment.TopCenter:
                    x = (this.Width - w) / 2;
                    y = 0;
                    x += (this.Width - w) % 2;
                    break;
                case ContentAlignment.MiddleLeft:
                    x = 0;
                    y = (this.Height - h) / 2;
                    y += (this.Height - h) % 2;
                    break;
                case ContentAlignment.MiddleRight:
                    x = this.Width - w;
                    y = (this.Height - h) / 2;
                    y += (this.Height - h) % 2;
                    break;
                case ContentAlignment.MiddleCenter:
                    x = (this.Width - w) / 2;
                    y = (this.Height - h) / 2;
                    x += (this.Width - w) % 2;
                    y += (this.Height - h) % 2;
                    break;
                case ContentAlignment.BottomLeft:
                    x = 0;
                    y = this.Height - h;
                    break;
                case ContentAlignment.BottomRight:
                    x = this.Width - w;
                    y = this.Height - h;
                    break;
                case ContentAlignment.BottomCenter:
                    x = (this.Width - w) / 2;
                    x += (this.Width - w) % 2;
                    y = this.Height - h;
                    break;
            }
            // Stretching to the full height makes the whole vertical strip clickable, whatever the
            // vertical alignment.
            if (h < this.Height)
                h = this.Height;
            if (x > 0)
                x--;
            if (y > 0)
                y--;

            return new Rectangle(x, y, w, h);
        }


        private Image GetImage(string imgName)
        {
            if (this.ImageList != null)
            {
                if (this.ImageList.Images.ContainsKey(imgName))
                {
                    return this.ImageList.Images[imgName];
                }
            }

            return null;
        }

        /// <summary>
        /// The arrow images are rebuilt on each control creation. The default list is installed
        /// only when none is set, and the starting image is chosen from Enabled before the base
        /// runs.
        /// </summary>
        protected override void OnCreateControl()
        {
            this.InitDefaultSplitImages();

            if (this.ImageList == null)
                this.ImageList = this.defaultSplitImages;

            if (this.Enabled)
            {
                this.SetSplitImage(this.normalImage);
            }
            else
            {
                SetSplitImage(this.disabledImage);
            }

            base.OnCreateControl();
        }

        protected override void OnClick(EventArgs e)
        {
            // The base raises Click for every click. ButtonClick follows only when the pointer is
            // outside the arrow strip at that moment.
            base.OnClick(e);
            if (!this.IsInSplitImageRect())
            {
                if (this.ButtonClick != null)
                    this.ButtonClick(this, e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // A right press hides the menu and returns before the base call, so the base never
            // sees right-button presses.
            if (mevent.Button == MouseButtons.Right)
            {
                this.hsSplitButtonDropDown.Hide();
                return;
            }
            else
            {
                if (this.Enabled)
                {
                    // Pressing in the arrow strip shows the pressed image and opens the menu at
                    // the button's bottom-left corner. An empty menu is never shown.
                    if (this.IsInSplitImageRect())
                    {
                        this.SetSplitImage(this.clickImage);
                        if (this.hsSplitButtonDropDown != null)
                        {
                            if (this.hsSplitButtonDropDown.Items.Count > 0)
                            {
                                this.hsSplitButtonDropDown.Show(this,
                                    new Point(0, this.Height));
                            }
                        }

                    }
                    else
                    {
                        this.SetSplitImage(this.normalImage);
                    }
                }
            }
            base.OnMouseDown(mevent);
        }

        /// <summary>
        /// Release shows hover over the strip and the normal image elsewhere. A disabled button
        /// keeps its disabled image.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (this.Enabled)
            {
                if (this.IsInSplitImageRect())
                {
                    this.SetSplitImage(this.hoverImage);
                }
                else
                {
                    this.SetSplitImage(this.normalImage);
                }
            }

            base.OnMouseUp(mevent);
        }

        protected override void OnMouseLeave(EventArgs e)
        {

            // Leaving the control resets the image, unless the button is disabled.
            if (this.Enabled)
                this.SetSplitImage(this.normalImage);

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// The hover image appears only while the pointer is over the arrow strip, not over the
        /// whole button.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            if (this.Enabled)
            {

                if (this.IsInSplitImageRect())
                {
                    this.SetSplitImage(this.hoverImage);
                }
                else
                {
                    this.SetSplitImage(this.normalImage);
                }
            }

            base.OnMouseMove(mevent);
        }

        /// <summary>
        /// Focus shows focusedImage, which is the hover image by default.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (this.Enabled)
                this.SetSplitImage(this.focusedImage);
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (this.Enabled)
                this.SetSplitImage(this.normalImage);
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Enabling or disabling swaps between the normal and disabled arrow images.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (!this.Enabled)
            {
                this.SetSplitImage(this.disabledImage);
            }
            else
            {
                SetSplitImage(this.normalImage);
            }

            base.OnEnabledChanged(e);
        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Runs only when no handle exists yet. Errors from the base creation are swallowed, and
        /// RecreateHandle is tried if the handle is still missing.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
            {
                try
                {
                    try
                    {
                        base.CreateHandle();
                    }
                    catch { }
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

        public void AddItem(string text, EventHandler handler)
        {
            AddItem(text, null, handler);
        }

        public void AddItem(string text, Image image, EventHandler handler)
        {
            // Wraps the text, optional image and click handler in a menu item, then passes it to
            // the overload below.
            hsToolStripMenuItem item = new hsToolStripMenuItem(text, image, handler);

            this.AddItem(item);
        }

        /// <summary>
        /// A null item is ignored. The menu width is set to the button's width on each add, so a
        /// later resize reaches the menu only at the next AddItem.
        /// </summary>
        public void AddItem(hsToolStripMenuItem item)
        {
            if (item == null)
                return;

            this.hsSplitButtonDropDown.Width = this.Width;
            this.hsSplitButtonDropDown.Items.Add(item);
        }

        /// <summary>
        /// After clearing, arrow presses open nothing, because OnMouseDown checks Items.Count.
        /// </summary>
        public void ClearItems()
        {
            this.hsSplitButtonDropDown.Items.Clear();
        }

        #region IHSControlBase 成员

        /// <summary>
        /// These explicit interface members forward straight to the Control properties of the same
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
