/*
 * ScrollElement is one item of a scrolling text strip owned by an hsScrollingTextEx parent: an ID
 * and texts, an optional icon, and the rectangles where the icon and text sit. DoDraw only lays
 * the item out from a start position, measuring the title with the parent's font. Draw(canvas,
 * img, showImg) recomputes both rectangles from the current X and paints them. Draw(canvas)
 * repeats the image and visibility chosen at the last layout. Width is built from those
 * rectangles, so it is meaningful only after one of these calls, and the internal DoImageClick and
 * DoTextClick let assembly code raise the two click events.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Alnonex.Framework.EvviTor.Scroll
{
    public class ScrollElement : IDisposable
    {
        #region 属性
        public string ID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime Time { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Created when ForeColor is set to a value, or on the first Draw from the parent's
        /// ForeColor; once it exists every later Draw reuses it, so changing the parent's ForeColor
        /// afterwards does not recolor this element.
        /// </summary>
        Brush foregroundBrush;

        internal hsScrollingTextEx ParentControl { get; private set; }

        /// <summary>
        /// This is the string that is both measured and painted; it returns Title, and it is
        /// virtual so a subclass can show other text.
        /// </summary>
        public virtual string Text
        {
            get { return Title; }
        }

        private Image _buildImage = Properties.Resources.email;
        public virtual Image BuildImage
        {
            get { return _buildImage; }
            set { _buildImage = value; }
        }

        /// <summary>
        /// Img is the image used at the last layout, and ImgShow records whether it was shown;
        /// Draw(Graphics) replays both.
        /// </summary>
        internal Image Img { get; set; }
        private bool ImgShow { get; set; }

        private Color? foreColor;
        public Color? ForeColor
        {
            private get { return foreColor; }
            set
            {
                foreColor = value;
                // Assigning null keeps whatever brush already exists.
                if (value.HasValue)
                    foregroundBrush = new SolidBrush(foreColor.Value);
            }
        }

        /// <summary>
        /// Left edge of the element; DoDraw in LeftToRight mode moves it to the text's left edge.
        /// </summary>
        internal float X { get; set; }

        internal RectangleF ImgRec { get; private set; }
        internal RectangleF TextRec { get; private set; }

        /// <summary>
        /// Example: image 16 wide, ImgGap 4, text 80 gives 100; with the image hidden ImgRec is
        /// empty but the gap is still added, giving 84.
        /// </summary>
        internal float Width
        {
            get
            {
                return this.ImgRec.Width + ParentControl.ImgGap + this.TextRec.Width;
            }
        }
        #endregion

        public event EventHandler<ScrollEventArgs> ImageClick;
        public event EventHandler<ScrollEventArgs> TextClick;

        /// <summary>
        /// The null check lets the element be clicked when nobody has subscribed.
        /// </summary>
        private void OnImageClick(object sender, ScrollEventArgs e)
        {
            if (ImageClick != null) ImageClick(sender, e);
        }

        internal void DoImageClick(object sender, ScrollEventArgs e)
        {
            this.OnImageClick(sender, e);
        }

        private void OnTextClick(object sender, ScrollEventArgs e)
        {
            if (TextClick != null) TextClick(sender, e);
        }
        internal void DoTextClick(object sender, ScrollEventArgs e)
        {
            this.OnTextClick(sender, e);
        }

        /// <summary>
        /// Defaults to empty content and status and the current time.
        /// </summary>
        public ScrollElement(string id, string title, hsScrollingTextEx parent)
            : this(id, title, "", DateTime.Now, "", parent)
        {
        }

        public ScrollElement(string id, string title,
            string content, DateTime time, string status, hsScrollingTextEx parent)
        {
            this.ID = id;
            this.Title = title;
            this.Content = content;
            this.Time = time;
            this.Status = status;
            this.ParentControl = parent;
        }

        ~ScrollElement()
        {
            if (foregroundBrush != null)
                foregroundBrush.Dispose();
        }

        public void Dispose()
        {
            if (foregroundBrush != null)
                foregroundBrush.Dispose();
        }

        /// <summary>
        /// Lays out without painting. In RightToLeft x is the image's left edge; in LeftToRight x
        /// is the image's right edge and the element grows leftwards. Example: x=200, image 16, gap
        /// 4, text 80 gives imgX 184, textX 100 and X 100.
        /// </summary>
        internal void DoDraw(float x)
        {
            Graphics canvas = ParentControl.CreateGraphics();
            bool showImg = ParentControl.IsShowImage;
            Image img = this.BuildImage;
            this.ImgShow = showImg;
            this.X = x;
            float imgX = 0, imgY = 0;
            float textX = 0, textY = 0;
            SizeF textSize = canvas.MeasureString(this.Text, ParentControl.Font);
            if (showImg)
            {
                if (img == null)
                {
                    // Showing images with a null BuildImage is an error; the message comes from
                    // the resources.
                    throw new Exception(Properties.Resources.NoPic);
                }
                this.Img = img;
                if (ParentControl.ScrollDirection == EvviTor.ScrollDirection.RightToLeft)
                {
                    imgX = this.X;
                    textX = imgX + this.Img.Width + ParentControl.ImgGap;
                }
                else if (ParentControl.ScrollDirection == EvviTor.ScrollDirection.LeftToRight)
                {
                    imgX = x - Img.Width;
                    textX = imgX - ParentControl.ImgGap - textSize.Width;
                    this.X = textX;
                }
                // Vertical placement is left to the parent, which receives only the height being
                // placed.
                imgY = ParentControl.GetY(Img.Height);
                this.ImgRec = new RectangleF(imgX, imgY, Img.Width, Img.Height);
            }
            else
            {
                this.ImgRec = new RectangleF(0, 0, 0, 0);
                // With no image, x is the text's left edge in either direction.
                textX = this.X;
            }
            textY = ParentControl.GetY(textSize.Height);
            TextRec = new RectangleF(textX, textY, textSize.Width, textSize.Height);
        }

        /// <summary>
        /// Recomputes positions from X on every call, so changing X between calls moves the
        /// element. For a direction other than the two handled, imgX and textX stay 0.
        /// </summary>
        internal void Draw(Graphics canvas, Image img, bool showImg)
        {
            this.ImgShow = showImg;
            float imgX = 0, imgY = 0;
            float textX = 0, textY = 0;
            SizeF textSize = canvas.MeasureString(this.Text, ParentControl.Font);
            if (showImg)
            {
                if (img == null)
                {
                    throw new Exception(Properties.Resources.NoPic);
                }
                this.Img = img;
                if (ParentControl.ScrollDirection == EvviTor.ScrollDirection.RightToLeft)
                {
                    imgX = this.X;
                    textX = imgX + this.Img.Width + ParentControl.ImgGap;
                }
                else if (ParentControl.ScrollDirection == EvviTor.ScrollDirection.LeftToRight)
                {
                    // Text first, then the gap, then the image, matching DoDraw's LeftToRight
                    // result: with X=100, text 80 and gap 4 the image lands at 184.
                    imgX = this.X + textSize.Width + ParentControl.ImgGap;
                    textX = this.X;
                }
                imgY = ParentControl.GetY(Img.Height);
                this.ImgRec = new RectangleF(imgX, imgY, Img.Width, Img.Height);
                canvas.DrawImage(Img, this.ImgRec);
            }
            else
            {
                this.ImgRec = new RectangleF(0, 0, 0, 0);
                textX = this.X;
            }
            textY = ParentControl.GetY(textSize.Height);
            TextRec = new RectangleF(textX, textY, textSize.Width, textSize.Height);
            if (foregroundBrush == null)
            {
                foregroundBrush = new SolidBrush(ParentControl.ForeColor);
            }
            canvas.DrawString(Text, ParentControl.Font, foregroundBrush, this.TextRec);
        }

        internal void Draw(Graphics canvas)
        {
            // If DoDraw has never run, Img is null and ImgShow false, so only the text is drawn.
            this.Draw(canvas, Img, this.ImgShow);
        }
    }
}
