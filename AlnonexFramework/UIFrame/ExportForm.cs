/*
 * Exports table data to a CSV file from a small dialog. Each grid kind is reduced to a function
 * that yields the header line and then one string array per row. The dialog keeps that function
 * and calls it only inside Export, so the rows written are those present at export time. Export
 * writes the title lines and then every line, with each field quoted by Field, as UTF-8 with a
 * byte order mark.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace Alnonex.Framework.UIFrame
{
    /// <summary>
    /// Dialog that exports the visible columns and the rows of a grid view to a CSV file, under
    /// the given title lines.
    /// </summary>
    public class ExportForm : Form
    {
        private readonly string[] titles;
        /// <summary>
        /// Called once per Export, so exporting twice reads the grid twice.
        /// </summary>
        private readonly Func<IEnumerable<string[]>> lines;
        private readonly TextBox txtFile = new TextBox();

        /// <summary>Exports the visible columns of <paramref name="view"/> and its rows.</summary>
        public ExportForm(string title, GridView view)
            : this(new[] { title }, () => Lines(view))
        {
        }

        /// <param name="titles">Lines written above the table.</param>
        /// <param name="lines">The header line and then the rows, read when exporting.</param>
        protected ExportForm(string[] titles, Func<IEnumerable<string[]>> lines)
        {
            this.titles = titles;
            this.lines = lines;
            Text = "导出";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(420, 90);

            Label lblFile = new Label { Text = "文件：", Left = 10, Top = 15, Width = 50 };
            txtFile.SetBounds(60, 12, 260, 21);
            // The default file is the first title plus ".csv" in the user's Personal folder, or
            // "export.csv" when there is no title.
            txtFile.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                (titles != null && titles.Length > 0 ? titles[0] : "export") + ".csv");
            Button btnBrowse = new Button { Text = "浏览...", Left = 330, Top = 10, Width = 80 };
            btnBrowse.Click += (s, e) =>
            {
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = txtFile.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        txtFile.Text = dialog.FileName;
                }
            };
            Button btnExport = new Button { Text = "导出", Left = 240, Top = 52, Width = 80 };
            btnExport.Click += (s, e) =>
            {
                // If Export throws, DialogResult is never set and the dialog stays open.
                Export(txtFile.Text);
                DialogResult = DialogResult.OK;
            };
            Button btnCancel = new Button { Text = "取消", Left = 330, Top = 52, Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblFile, txtFile, btnBrowse, btnExport, btnCancel });
            AcceptButton = btnExport;
            CancelButton = btnCancel;
        }

        /// <summary>Writes the title lines, the header and the rows to <paramref name="file"/> (UTF-8 CSV).</summary>
        public void Export(string file)
        {
            StringBuilder text = new StringBuilder();
            if (titles != null)
                foreach (string title in titles)
                    text.AppendLine(Field(title));
            foreach (string[] line in lines())
                text.AppendLine(string.Join(",", line.Select(Field)));
            // UTF8Encoding(true) writes the byte order mark at the start of the file.
            File.WriteAllText(file, text.ToString(), new UTF8Encoding(true));
        }

        private static IEnumerable<string[]> Lines(GridView view)
        {
            // Only visible columns are taken, in the order of view.Columns; this list fixes the
            // width of the header and of every row.
            var columns = view.Columns.Where(c => c.Visible).ToList();
            yield return columns.Select(c => c.Caption).ToArray();
            for (int i = 0; i < view.RowCount; i++)
            {
                DataRow row = view.GetDataRow(i);
                // Rows that have no DataRow behind them are skipped.
                if (row == null)
                    continue;
                // A column whose FieldName is not in the row's table yields "", so each row stays
                // as wide as the header.
                yield return columns.Select(c => row.Table.Columns.Contains(c.FieldName) ? Convert.ToString(row[c.FieldName]) : "").ToArray();
            }
        }

        private static string Field(string value)
        {
            value = value ?? "";
            // Only values holding a comma, quote, CR or LF get quoted, with inner quotes doubled:
            // a,b"c becomes "a,b""c", abc stays abc, and null becomes "".
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }

    /// <summary>Dialog that exports the visible columns and the rows of a DataGridView to a CSV file.</summary>
    public class DataGridViewExportForm : ExportForm
    {
        public DataGridViewExportForm(DataGridView grid, string[] titles)
            : base(titles, () => Lines(grid))
        {
        }

        private static IEnumerable<string[]> Lines(DataGridView grid)
        {
            List<DataGridViewColumn> columns = grid.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            yield return columns.Select(c => c.HeaderText).ToArray();
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The grid's placeholder row for new entries is left out.
                if (!row.IsNewRow)
                    yield return columns.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue)).ToArray();
            }
        }
    }
}
