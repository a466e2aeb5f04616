namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Text helpers of hsNumericEditor. The editor shows Text (digits with group separators and its
    /// DecimalSeparator) and edits ValueString (the same number with only digits, the minus sign and
    /// "." as separator); these map positions and lengths between the two.
    /// </summary>
    internal static class StringUtility
    {
        private static bool IsValueChar(char c, string decimalSeparator, bool hasDecimalSeparator)
        {
            if (char.IsDigit(c) || c == '-')
                return true;
            return hasDecimalSeparator && !string.IsNullOrEmpty(decimalSeparator) && c == decimalSeparator[0];
        }

        /// <summary>
        /// The value string of a text: digits and minus sign kept, the decimal separator turned into "."
        /// (dropped when the editor has no decimals), everything else (group separators) removed.
        /// </summary>
        internal static string GetValueString(string text, string decimalSeparator, bool hasDecimalSeparator)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
            bool separatorSeen = false;
            foreach (char c in text)
            {
                if (char.IsDigit(c) || c == '-')
                {
                    sb.Append(c);
                }
                else if (hasDecimalSeparator && !separatorSeen && !string.IsNullOrEmpty(decimalSeparator) && c == decimalSeparator[0])
                {
                    sb.Append('.');
                    separatorSeen = true;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Where the separator stands in the text; -1 when it does not.
        /// </summary>
        internal static int GetSeparatorPositionInText(string separator, string text)
        {
            if (string.IsNullOrEmpty(separator) || string.IsNullOrEmpty(text))
                return -1;
            return text.IndexOf(separator, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// How many value characters stand before the text position.
        /// </summary>
        internal static int GetSelectionInValue(int selectionStart, string text, string decimalSeparator, bool hasDecimalSeparator)
        {
            int count = 0;
            for (int i = 0; i < selectionStart && i < text.Length; i++)
            {
                if (IsValueChar(text[i], decimalSeparator, hasDecimalSeparator))
                    count++;
            }
            return count;
        }

        /// <summary>
        /// How many value characters the selection covers.
        /// </summary>
        internal static int GetSelectionLengthInValue(int selectionStart, int selectionLength, string text, string decimalSeparator)
        {
            int count = 0;
            for (int i = selectionStart; i < selectionStart + selectionLength && i < text.Length; i++)
            {
                if (IsValueChar(text[i], decimalSeparator, true))
                    count++;
            }
            return count;
        }

        /// <summary>
        /// The text position that has the given number of value characters before it.
        /// </summary>
        internal static int GetSelectionPositionFromValuePosition(int valuePosition, string text, string decimalSeparator, bool hasDecimalSeparator)
        {
            int count = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (count == valuePosition)
                    return i;
                if (IsValueChar(text[i], decimalSeparator, hasDecimalSeparator))
                    count++;
            }
            return text.Length;
        }

        /// <summary>
        /// Whether a position lies in the integer part (before the separator) or in the decimals.
        /// </summary>
        internal static InsertType GetInsertTypeByPositionInValue(int position, string decimalSeparator, string valueString, bool hasDecimalSeparator)
        {
            if (!hasDecimalSeparator || string.IsNullOrEmpty(valueString))
                return InsertType.BeforeSeparator;
            int separatorIndex = valueString.IndexOf('.');
            if (separatorIndex < 0 && !string.IsNullOrEmpty(decimalSeparator))
                separatorIndex = valueString.IndexOf(decimalSeparator, System.StringComparison.Ordinal);
            if (separatorIndex < 0 || position <= separatorIndex)
                return InsertType.BeforeSeparator;
            return InsertType.AfterSeparator;
        }
    }
}
