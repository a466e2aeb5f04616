/*
 * Carries the clicked ScrollElement; ID gives that element's ID, or an empty string when Element
 * is null.
 */
using System;
using System.Windows.Forms;
using System.Security;

namespace Alnonex.Framework.EvviTor.Scroll
{
    public class ScrollEventArgs : EventArgs
    {
        public string ID { get { return Element == null ? "" : Element.ID; } }
        public ScrollElement Element { get; set; }
    }
}
