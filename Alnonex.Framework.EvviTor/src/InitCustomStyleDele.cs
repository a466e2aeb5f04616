/*
 * Callback that styles one ListViewItem from the data object bound to it.
 */
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    public delegate void InitCustomStyleDele(object data, ListViewItem item);
}
