/*
 * Lists every column of the grid given to the constructor in a checked list, in on-screen order,
 * with each box ticked when its column is visible. OnLoad fills the list through Init. Ticking or
 * unticking an item at once sets Visible on the grid column found by its stored name, so the form
 * keeps no pending changes of its own and has nothing to apply or cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 列选择器
    /// </summary>
    internal class ColumnChooserForm : Form
    {
        /// <summary>
        /// Grid whose columns are listed and toggled; the constructor throws ArgumentNullException
        /// when it is null.
        /// </summary>
        private hsDataGridView targetGrid;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        private hsCheckedListBox lstColumns;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ColumnChooserForm(hsDataGridView targetGrid)
        {
            this.InitializeComponent();
            this.targetGrid = targetGrid;
            if (targetGrid == null)
            {
                throw new ArgumentNullException("targetGrid");
            }
        }

        /// <summary>
        /// 界面已加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Init();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void Init()
        {
            this.lstColumns.Items.Clear();
            // Sorting by DisplayIndex rather than by position in Columns makes the list follow the
            // on-screen order after columns have been reordered.
            var cols = from col in targetGrid.Columns.Cast<DataGridViewColumn>()
                       orderby col.DisplayIndex
                       select col;

            foreach (var col in cols)
            {
                // The item keeps Name for the lookup in lstColumns_ItemCheck and shows HeaderText
                // through its ToString.
                var column = new ColumnStructure { Name = col.Name, HeaderText = col.HeaderText };
                lstColumns.Items.Add(column, col.Visible);
            }

            if (lstColumns.Items.Count > 0)
            {
                lstColumns.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 勾选发生改变事件
        /// </summary>
        private void lstColumns_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (targetGrid == null)
            {
                return;
            }

            // ItemCheck is raised before the check state changes, so the new state is read from
            // e.NewValue rather than from the list.
            var visible = e.NewValue == CheckState.Checked;
            var column = (ColumnStructure)lstColumns.Items[e.Index];
            // Indexing Columns by name finds the right column whatever its display position.
            targetGrid.Columns[column.Name].Visible = visible;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.lstColumns = new hsCheckedListBox();
            this.SuspendLayout();
            // 
            // lstColumns
            // 
            this.lstColumns.BackColor = SystemColors.Control;
            this.lstColumns.CheckOnClick = true;
            this.lstColumns.Dock = DockStyle.Fill;
            this.lstColumns.FormattingEnabled = true;
            this.lstColumns.Location = new Point(0, 0);
            this.lstColumns.Name = "lstColumns";
            this.lstColumns.Size = new Size(146, 283);
            this.lstColumns.TabIndex = 1;
            this.lstColumns.TagEx = null;
            this.lstColumns.ItemCheck += new ItemCheckEventHandler(this.lstColumns_ItemCheck);
            // 
            // ColumnChooserForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(146, 283);
            this.Controls.Add(this.lstColumns);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnChooserForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "列选择器";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 选择的列
        /// </summary>
        private struct ColumnStructure
        {
            /// <summary>
            /// 列头文本
            /// </summary>
            internal string HeaderText;

            /// <summary>
            /// 名称
            /// </summary>
            internal string Name;

            /// <summary>
            /// To the string.
            /// </summary>
            /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
            public override string ToString()
            {
                return this.HeaderText;
            }
        }
    }
}
