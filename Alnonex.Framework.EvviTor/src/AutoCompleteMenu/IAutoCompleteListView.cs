/*
 * Contract for the list behind an autocomplete menu: it holds the visible items, the selected
 * index, colors and images, and raises ItemSelected.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace Alnonex.Framework.EvviTor.AutoCompleteMenu
{
    public interface IAutoCompleteListView
    {
        ImageList ImageList { get; set; }
        int SelectedItemIndex { get; set; }
        Color SelectedItemBackColor { get; set; }
        Color BaseColor { get; set; }
        IList<AutoCompleteItem> VisibleItems {get; set; }

        event EventHandler ItemSelected;
    }
}
