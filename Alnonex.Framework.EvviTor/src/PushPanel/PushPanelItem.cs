using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.PushPanel
{
    /// <summary>
    /// An item of a push panel: a bordered panel with a caption bar showing its Text at the top; clicking
    /// the caption raises CaptionClick with the item (the panel pushes that item open).
    /// </summary>
    [ToolboxItem(false)]
    public class PushPanelItem : BorderPanel
    {
        private const int CaptionHeight = 24;

        public PushPanelItem()
        {
            this.Padding = new Padding(0, CaptionHeight, 0, 0);
        }

        public event PushPanelItemCaptionClickEventHandler CaptionClick;

        private Rectangle CaptionRectangle
        {
            get { return new Rectangle(0, 0, Width, CaptionHeight); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(6, 0, Width - 12, CaptionHeight), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            using (Pen pen = new Pen(ColorTable.Border))
            {
                e.Graphics.DrawLine(pen, BorderWidth, CaptionHeight - 1, Width - BorderWidth - 1, CaptionHeight - 1);
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate(CaptionRectangle);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (CaptionRectangle.Contains(e.Location) && CaptionClick != null)
            {
                CaptionClick(this, new PushPanelItemCaptionClickEventArgs(this));
            }
        }
    }
}
