/*
 * Hosts a DateTimePicker as the in-cell editor of a DataGridView. The grid hands the control its
 * grid and row index through the interface properties. Every value change, whether the user picks
 * a date or the grid pushes a string in, goes through NotifyDataGridViewOfValueChange. That sets
 * the shared valueChanged flag and marks the current cell dirty, so the grid knows to commit the
 * edit. The control reads back a DateTime, keeps the arrow and paging keys for itself, and takes
 * its font and calendar colors from the cell style.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class DataGridViewDateTimeFormatEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        /// <summary>
        /// Row of the cell being edited; it is only stored and returned for the grid.
        /// </summary>
        protected int rowIndex;
        /// <summary>
        /// Grid that hosts this editor. It must be assigned before any value change, because
        /// NotifyDataGridViewOfValueChange dereferences it.
        /// </summary>
        protected DataGridView dataGridView;
        /// <summary>
        /// Set on every value change and read or reset by the grid through
        /// EditingControlValueChanged.
        /// </summary>
        protected bool valueChanged = false;

        public DataGridViewDateTimeFormatEditingControl()
        {
        }

        /// <summary>
        /// Runs the base first so the picker's own ValueChanged handlers fire before the grid hears
        /// that the cell is dirty.
        /// </summary>
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);

            NotifyDataGridViewOfValueChange();
        }

        private void NotifyDataGridViewOfValueChange()
        {
            valueChanged = true;
            // Without this call the grid would not treat the cell as edited, and the new date
            // would not be committed when editing ends.
            dataGridView.NotifyCurrentCellDirty(true);
        }

        #region IDataGridViewEditingControl メンバ

        public Cursor EditingPanelCursor
        {
            get
            {
                return Cursors.IBeam;
            }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        /// <summary>
        /// The getter hands back the DateTime itself, not a formatted string.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                return this.Value;
            }
            set
            {
                // Only strings are parsed, with DateTime.Parse under the current culture. Any
                // other type, or null, is ignored and leaves the value unchanged. A string that
                // cannot be parsed throws FormatException.
                string s = value as string;
                if (s != null)
                {
                    this.Value = DateTime.Parse(s);
                    NotifyDataGridViewOfValueChange();
                }
            }
        }

        public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops the modifier bits, so Shift+Left still matches Left.
            // These navigation keys stay with the picker to move between date fields. Every other
            // key returns false and goes to the grid.
            switch (key & Keys.KeyCode)
            {
                case Keys.Home:
                case Keys.End:
                case Keys.Next:
                case Keys.Prior:
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;

                default:
                    return false;

            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public virtual bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        #endregion

        #region IDataGridViewEditingControl メンバ


        /// <summary>
        /// Only the font and the calendar's text and background colors are copied from the cell
        /// style. The picker's own field colors are left as they are.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
            this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        #endregion

    }
}
