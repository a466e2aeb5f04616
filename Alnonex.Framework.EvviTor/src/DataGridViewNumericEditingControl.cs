/*
 * Hosts the numeric editor as a DataGridView editing control. A change to the value sets the
 * changed flag and tells the grid that the current cell is dirty. The formatted value is the
 * decimal Value as text. Incoming text is parsed back into Value, and text that does not parse
 * leaves Value unchanged.
 */
using System;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// The editing control of DataGridViewNumericCell: the library's numeric editor hosted in the grid,
    /// handing its value back to the cell.
    /// </summary>
    public class DataGridViewNumericEditingControl : hsNumericEditor, IDataGridViewEditingControl
    {
        private int rowIndex;
        private DataGridView dataGridView;
        private bool valueChanged;

        public DataGridViewNumericEditingControl()
        {
            this.ValueChanged += new EventHandler(DataGridViewNumericEditingControl_ValueChanged);
        }

        private void DataGridViewNumericEditingControl_ValueChanged(object sender, EventArgs e)
        {
            valueChanged = true;
            if (dataGridView != null)
            {
                // Without this notification the grid would not treat the cell as edited while the
                // editor holds a new value.
                dataGridView.NotifyCurrentCellDirty(true);
            }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.IBeam; }
        }

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            // The decimal is formatted with the current culture.
            get { return this.Value.ToString(); }
            set
            {
                decimal result;
                // A null value becomes empty text and fails to parse, as does text such as "abc";
                // both leave Value unchanged, while "12.5" sets 12.5.
                if (decimal.TryParse(Convert.ToString(value), out result))
                {
                    this.Value = result;
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Modifier bits are masked off first. Caret and deletion keys always stay in the
            // editor; any other key, such as Up, goes to the grid whenever the grid wants it.
            switch (key & Keys.KeyCode)
            {
                case Keys.Home:
                case Keys.End:
                case Keys.Left:
                case Keys.Right:
                case Keys.Delete:
                case Keys.Back:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                this.SelectAll();
            }
        }

        public bool RepositionEditingControlOnValueChange
        {
            // The editor keeps its place when its value changes.
            get { return false; }
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            // The font follows the cell style, but the text is always right-aligned, whatever
            // alignment the style asks for.
            this.TextAlign = HorizontalAlignment.Right;
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            // The ValueChanged handler sets this flag, and the grid reads and writes it through
            // this property.
            set { valueChanged = value; }
        }
    }
}
