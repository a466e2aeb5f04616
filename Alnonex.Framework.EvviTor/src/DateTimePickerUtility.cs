using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Helpers of the date pickers.
    /// </summary>
    internal static class DateTimePickerUtility
    {
        /// <summary>
        /// Makes the picker draw its text again from its current value (after the value was reset
        /// while the picker showed another text).
        /// </summary>
        internal static void RefreshText(DateTimePicker picker)
        {
            DateTimePickerFormat format = picker.Format;
            picker.Format = format == DateTimePickerFormat.Custom ? DateTimePickerFormat.Long : DateTimePickerFormat.Custom;
            picker.Format = format;
            picker.Refresh();
        }
    }
}
