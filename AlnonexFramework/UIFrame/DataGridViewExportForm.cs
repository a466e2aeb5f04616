using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Alnonex.Framework.UIFrame
{
    /// <summary>
    /// Dialog that exports the visible columns and rows of a grid to a CSV file, under the given
    /// title lines.
    /// </summary>
    public class DataGridViewExportForm : Form
    {
        private readonly DataGridView grid;
        private readonly string[] titles;
        private readonly TextBox txtFile = new TextBox();

        public DataGridViewExportForm(DataGridView grid, string[] titles)
        {
            this.grid = grid;
            this.titles = titles;
            Text = "导出";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(420, 90);

            Label lblFile = new Label { Text = "文件：", Left = 10, Top = 15, Width = 50 };
            txtFile.SetBounds(60, 12, 260, 21);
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
                Export(txtFile.Text);
                DialogResult = DialogResult.OK;
            };
            Button btnCancel = new Button { Text = "取消", Left = 330, Top = 52, Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblFile, txtFile, btnBrowse, btnExport, btnCancel });
            AcceptButton = btnExport;
            CancelButton = btnCancel;
        }

        /// <summary>Writes the title lines, the header and the rows of the grid's visible columns to <paramref name="file"/>.</summary>
        public void Export(string file)
        {
            List<DataGridViewColumn> columns = grid.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            StringBuilder text = new StringBuilder();
            if (titles != null)
                foreach (string title in titles)
                    text.AppendLine(Field(title));
            text.AppendLine(string.Join(",", columns.Select(c => Field(c.HeaderText))));
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow)
                    continue;
                text.AppendLine(string.Join(",", columns.Select(c => Field(Convert.ToString(row.Cells[c.Index].FormattedValue)))));
            }
            File.WriteAllText(file, text.ToString(), new UTF8Encoding(true));
        }

        private static string Field(string value)
        {
            value = value ?? "";
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
