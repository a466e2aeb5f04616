/*
 * Draws a scrolling list of auto-complete items by hand, with rows of fixed height. The scroll
 * range comes from the item count, and painting offsets every row by the scroll position.
 * Assigning VisibleItems replaces the rows and moves the highlight back to the first row. Setting
 * SelectedItemIndex scrolls that row into view and repaints. A mouse click is turned into a row
 * index by the same arithmetic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor.AutoCompleteMenu
{
    /// <summary>
    /// The list the auto-complete menu shows its visible items in: one row per item with its picture,
    /// the chosen row highlighted; a click or Enter on a row raises ItemSelected.
    /// </summary>
    [ToolboxItem(false)]
    internal class AutoCompleteListView : UserControl, IAutoCompleteListView
    {
        /// <summary>
        /// One row height drives the scroll range, painting, hit testing and scroll-into-view.
        /// </summary>
        private const int ItemHeight = 18;
        private IList<AutoCompleteItem> visibleItems = new List<AutoCompleteItem>();
        private int selectedItemIndex;

        public AutoCompleteListView()
        {
            // Double-buffered user painting avoids flicker, and ResizeRedraw repaints the whole
            // list when its size changes.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;
            this.BaseColor = Color.White;
            this.SelectedItemBackColor = Color.FromArgb(51, 153, 255);
            this.AutoScroll = true;
        }

        public ImageList ImageList { get; set; }

        public Color SelectedItemBackColor { get; set; }

        public Color BaseColor { get; set; }

        public int SelectedItemIndex
        {
            get { return selectedItemIndex; }
            set
            {
                // There is no range check; an index outside the rows highlights none.
                selectedItemIndex = value;
                ScrollToSelected();
                Invalidate();
            }
        }

        public IList<AutoCompleteItem> VisibleItems
        {
            get { return visibleItems; }
            set
            {
                // Null becomes an empty list. The scroll range is Count × 18, so 10 items need 180
                // px, and a scroll bar appears once the client area is shorter than that.
                visibleItems = value ?? new List<AutoCompleteItem>();
                selectedItemIndex = 0;
                AutoScrollMinSize = new Size(0, visibleItems.Count * ItemHeight);
                Invalidate();
            }
        }

        public event EventHandler ItemSelected;

        private void ScrollToSelected()
        {
            // AutoScrollPosition reads back negative but is set with positive values. Example: row
            // 12 has top 216; with offset 0 and client height 100, 216 + 18 > 100, so the list
            // scrolls to 134.
            int top = selectedItemIndex * ItemHeight;
            int offset = -AutoScrollPosition.Y;
            if (top < offset)
                AutoScrollPosition = new Point(0, top);
            else if (top + ItemHeight > offset + ClientSize.Height)
                AutoScrollPosition = new Point(0, top + ItemHeight - ClientSize.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BaseColor);
            // The first row starts at the scroll offset, which is zero or negative; rows wholly
            // outside the client area are skipped.
            int y = AutoScrollPosition.Y;
            for (int i = 0; i < visibleItems.Count; i++, y += ItemHeight)
            {
                if (y + ItemHeight < 0 || y > ClientSize.Height)
                    continue;
                Rectangle row = new Rectangle(0, y, ClientSize.Width, ItemHeight);
                Color fore = ForeColor;
                if (i == selectedItemIndex)
                {
                    using (Brush brush = new SolidBrush(SelectedItemBackColor))
                        e.Graphics.FillRectangle(brush, row);
                    fore = Color.White;
                }
                int textLeft = 2;
                AutoCompleteItem item = visibleItems[i];
                // An image is drawn only for a valid index into the image list; the text then
                // moves right to 20 px.
                if (ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
                {
                    e.Graphics.DrawImage(ImageList.Images[item.ImageIndex], 1, y + 1, ItemHeight - 2, ItemHeight - 2);
                    textLeft = ItemHeight + 2;
                }
                // ToString gives MenuText, or Text when MenuText is empty.
                TextRenderer.DrawText(e.Graphics, item.ToString(), Font, new Rectangle(textLeft, y, row.Width - textLeft, ItemHeight), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Example: a click at e.Y = 40 with scroll Y = -36 gives (40 + 36) / 18 = row 4.
            int index = (e.Y - AutoScrollPosition.Y) / ItemHeight;
            if (index >= 0 && index < visibleItems.Count)
            {
                SelectedItemIndex = index;
                // ItemSelected is raised only when the click lands on an existing row.
                if (ItemSelected != null)
                    ItemSelected(this, EventArgs.Empty);
            }
        }
    }
}
