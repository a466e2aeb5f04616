/*
 * Holds one K-line filter marker as a mutable record: an ID, a content string, a screen rectangle
 * and a selection flag, each read and written through internal properties and starting at zero,
 * empty or false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.Quote.ChartElement
{
    /// <summary>
    /// K线过滤标记点
    /// </summary>
    [Serializable]
    public class MarkTip
    {
        private ulong markTipID = 0;
        private string content = string.Empty;
        /// <summary>
        /// Starts as an empty rectangle at the origin until Region is assigned.
        /// </summary>
        private Rectangle region = new Rectangle();
        private bool isSeleceted = false;

        public MarkTip()
        {
        }

        public MarkTip( ulong _markTipID )
        {
            this.markTipID = _markTipID;
        }

        /// <summary>
        /// Sets both ID and content; the other constructors leave content as an empty string rather
        /// than null.
        /// </summary>
        public MarkTip( ulong _markTipID, string _content )
        {
            this.markTipID = _markTipID;
            this.content = _content;
        }

        /// <summary>
        /// K线显示权限的标识ID
        /// </summary>
        internal ulong MarkTipID
        {
            get { return this.markTipID; }
            set { this.markTipID = value; }
        }

        /// <summary>
        /// K线显示权限描述
        /// </summary>
        internal string Content
        {
            get { return this.content; }
            set { this.content = value; }
        }

        internal Rectangle Region
        {
            get { return this.region; }
            set { this.region = value; }
        }

        internal bool IsSelected
        {
            get { return this.isSeleceted; }
            set { this.isSeleceted = value; }
        }
   
    }
}
