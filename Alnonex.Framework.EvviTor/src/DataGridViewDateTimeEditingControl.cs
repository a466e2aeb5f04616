namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The editing control of DataGridViewDateTimeCell: the date picker that edits the cells of
    /// DataGridViewDateTimeFormatColumn.
    /// </summary>
    public class DataGridViewDateTimeEditingControl : DataGridViewDateTimeFormatEditingControl
    {
    }
}
