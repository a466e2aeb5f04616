/*
 * Shows a list of matching items under a text box as the user types, and puts the chosen item in
 * place of the word before the caret. SetAutoCompleteMenu hooks a box's TextChanged, KeyDown and
 * LostFocus. Each text change records the box in currentTarget, finds the run of letters and
 * digits before the caret, stores where it starts in fragmentStart, and fills the host's list with
 * the items whose Compare does not hide them. While the list is open, KeyDown moves or commits the
 * selection. ListView_ItemSelected then uses currentTarget and fragmentStart from the last text
 * change to replace the word. Until SetAutoCompleteItems supplies items, every text change just
 * closes the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor.AutoCompleteMenu;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// An auto-complete menu for text boxes: while the user types in the box given to SetAutoCompleteMenu,
    /// the items matching the word before the caret drop down under the box; Up/Down move in the list,
    /// Enter or a click puts the item in place of the word (raising Selected), Escape closes the list.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsAutoCompleteMenu : Component
    {
        private readonly List<AutoCompleteItem> items = new List<AutoCompleteItem>();
        /// <summary>
        /// Boxes already hooked; HashSet.Add returning false stops a second registration from
        /// attaching the handlers twice.
        /// </summary>
        private readonly HashSet<TextBoxBase> targets = new HashSet<TextBoxBase>();
        /// <summary>
        /// Created on first use of Host; null until then, so Close, KeyDown and LostFocus test this
        /// field rather than the property to avoid creating the host.
        /// </summary>
        private AutoCompleteMenuHost host;
        private TextBoxBase currentTarget;
        /// <summary>
        /// Index in currentTarget's text where the word being completed begins; set on each text
        /// change and read when an item is committed.
        /// </summary>
        private int fragmentStart;

        public hsAutoCompleteMenu()
        {
            MaximumSize = new Size(180, 200);
        }

        [DefaultValue(typeof(Size), "180, 200")]
        public Size MaximumSize { get; set; }

        public event EventHandler<SelectedEventArgs> Selected;

        private AutoCompleteMenuHost Host
        {
            get
            {
                // The first access builds the host and wires ItemSelected once; later accesses
                // reuse it.
                if (host == null)
                {
                    host = new AutoCompleteMenuHost(this);
                    host.ListView.ItemSelected += new EventHandler(ListView_ItemSelected);
                }
                return host;
            }
        }

        public void SetAutoCompleteItems(IEnumerable<string> texts)
        {
            SetAutoCompleteItems(texts.Select(t => new AutoCompleteItem(t)));
        }

        public void SetAutoCompleteItems(IEnumerable<AutoCompleteItem> newItems)
        {
            // Replaces the list rather than appending to it; the new items are first matched at
            // the next text change.
            items.Clear();
            items.AddRange(newItems);
        }

        /// <summary>
        /// Turns the menu on for the text box.
        /// </summary>
        public void SetAutoCompleteMenu(TextBoxBase target)
        {
            if (target == null || !targets.Add(target))
                return;
            target.TextChanged += new EventHandler(Target_TextChanged);
            target.KeyDown += new KeyEventHandler(Target_KeyDown);
            target.LostFocus += new EventHandler(Target_LostFocus);
        }

        private void Target_LostFocus(object sender, EventArgs e)
        {
            // Only closes when focus did not move into the host or its list, so clicking the list
            // does not close it before the click selects.
            if (host != null && !host.Focused && !((Control)host.ListView).Focused)
                Close();
        }

        private void Target_TextChanged(object sender, EventArgs e)
        {
            currentTarget = (TextBoxBase)sender;
            string text = currentTarget.Text;
            // Min keeps the caret inside the text before it is used as an index.
            int caret = Math.Min(currentTarget.SelectionStart, text.Length);
            int start = caret;
            // Walks back over letters and digits: for "foo bar" with the caret at 7 it stops at 4
            // (text[3] is a space), giving fragment "bar"; a caret after a space gives an empty
            // fragment.
            while (start > 0 && char.IsLetterOrDigit(text[start - 1]))
                start--;
            fragmentStart = start;
            string fragment = text.Substring(start, caret - start);

            List<AutoCompleteItem> visible = new List<AutoCompleteItem>();
            int selected = 0;
            foreach (AutoCompleteItem item in items)
            {
                CompareResult result = item.Compare(fragment);
                if (result == CompareResult.Hidden)
                    continue;
                // An item answering VisibleAndSelected takes the selection while selected is still
                // 0; with none, the first visible item is selected.
                if (result == CompareResult.VisibleAndSelected && selected == 0)
                    selected = visible.Count;
                visible.Add(item);
            }
            if (visible.Count == 0)
            {
                Close();
                return;
            }
            Host.ListView.VisibleItems = visible;
            Host.ListView.SelectedItemIndex = selected;
            // Shown only when hidden, so further typing refreshes the open list in place; the
            // point (0, Height) puts it just under the box.
            if (!Host.Visible)
                Host.Show(currentTarget, new Point(0, currentTarget.Height));
        }

        private void Target_KeyDown(object sender, KeyEventArgs e)
        {
            // With no open list, keys go to the box unchanged.
            if (host == null || !host.Visible)
                return;
            IAutoCompleteListView list = host.ListView;
            switch (e.KeyCode)
            {
                case Keys.Down:
                    // Clamped to the last item; Up clamps at 0, so neither wraps.
                    list.SelectedItemIndex = Math.Min(list.SelectedItemIndex + 1, list.VisibleItems.Count - 1);
                    e.Handled = true;
                    break;
                case Keys.Up:
                    list.SelectedItemIndex = Math.Max(list.SelectedItemIndex - 1, 0);
                    e.Handled = true;
                    break;
                case Keys.Enter:
                    ListView_ItemSelected(list, EventArgs.Empty);
                    e.Handled = true;
                    // SuppressKeyPress stops the Enter keystroke from also reaching the box as
                    // input.
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Escape:
                    Close();
                    e.Handled = true;
                    break;
            }
        }

        private void ListView_ItemSelected(object sender, EventArgs e)
        {
            IAutoCompleteListView list = Host.ListView;
            // Nothing happens before any text change has set a target, or when the selection is
            // out of range.
            if (currentTarget == null || list.SelectedItemIndex < 0 || list.SelectedItemIndex >= list.VisibleItems.Count)
                return;
            AutoCompleteItem item = list.VisibleItems[list.SelectedItemIndex];
            Close();
            int caret = Math.Min(currentTarget.SelectionStart, currentTarget.TextLength);
            // Selects from the word start to the caret and overwrites it: in "foo ba" with
            // fragmentStart 4 and caret 6, "ba" is replaced by "bar".
            currentTarget.Select(fragmentStart, caret - fragmentStart);
            currentTarget.SelectedText = item.Text;
            if (Selected != null)
                Selected(this, new SelectedEventArgs { Item = item, Control = currentTarget });
        }

        public void Close()
        {
            if (host != null && host.Visible)
                host.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The host is a form the component owns, so it is disposed with it and the field
            // cleared.
            if (disposing && host != null)
            {
                host.Dispose();
                host = null;
            }
            base.Dispose(disposing);
        }
    }
}
