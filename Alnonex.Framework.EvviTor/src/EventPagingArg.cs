using System;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Data of hsPager.EventPaging: the page (1-based) to show.
    /// </summary>
    public class EventPagingArg : EventArgs
    {
        public EventPagingArg(int pageIndex)
        {
            this.PageIndex = pageIndex;
        }

        public int PageIndex { get; private set; }
    }
}
