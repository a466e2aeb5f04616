namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// A list item with a value and the text shown for it (the filter editor's operator choices).
    /// </summary>
    internal class ValueText
    {
        public ValueText(string value, string text)
        {
            this.Value = value;
            this.Text = text;
        }

        public string Value { get; private set; }

        public string Text { get; private set; }

        public override string ToString()
        {
            return this.Text;
        }
    }
}
