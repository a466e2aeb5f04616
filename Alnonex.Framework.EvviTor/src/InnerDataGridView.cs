/*
 * Exposes the grid's protected HorizontalScrollBar and VerticalScrollBar to the rest of the
 * assembly through the internal HScrollBar and VScrollBar properties.
 */
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    //公开内部的水平和垂直滚动条
    internal class InnerDataGridView : DataGridView
    {
        internal ScrollBar HScrollBar
        {
            get
            {
                return this.HorizontalScrollBar;
            }
        }

        internal ScrollBar VScrollBar
        {
            get
            {
                return this.VerticalScrollBar;
            }
        }
    }
}
