namespace Alnonex.Framework.EvviTor.AutoCompleteMenu
{
    /// <summary>
    /// An entry of the auto-complete menu: the text it puts in place of the typed fragment, the text it
    /// shows (MenuText, the Text when empty) and its picture in the menu's image list.
    /// </summary>
    public class AutoCompleteItem
    {
        public AutoCompleteItem()
        {
            ImageIndex = -1;
        }

        public AutoCompleteItem(string text)
            : this()
        {
            Text = text;
        }

        public string Text { get; set; }

        public string MenuText { get; set; }

        public int ImageIndex { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// Shown and chosen when the text starts with the fragment, shown when it contains it, else hidden.
        /// </summary>
        public virtual CompareResult Compare(string fragmentText)
        {
            if (string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(fragmentText))
                return CompareResult.Hidden;
            if (Text.StartsWith(fragmentText, System.StringComparison.OrdinalIgnoreCase) && Text.Length != fragmentText.Length)
                return CompareResult.VisibleAndSelected;
            if (Text.IndexOf(fragmentText, System.StringComparison.OrdinalIgnoreCase) >= 0 && Text.Length != fragmentText.Length)
                return CompareResult.Visible;
            return CompareResult.Hidden;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(MenuText) ? Text : MenuText;
        }
    }
}
