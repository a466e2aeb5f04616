namespace Alnonex.Framework.EvviTor
{
    partial class hsDataGridViewFooter
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.innerGrid = new Alnonex.Framework.EvviTor.InnerDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.innerGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // innerGrid
            // 
            this.innerGrid.AllowUserToAddRows = false;
            this.innerGrid.AllowUserToDeleteRows = false;
            this.innerGrid.AllowUserToResizeColumns = false;
            this.innerGrid.AllowUserToResizeRows = false;
            this.innerGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.innerGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.innerGrid.CausesValidation = false;
            this.innerGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.innerGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.innerGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.innerGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.innerGrid.ColumnHeadersHeight = 19;
            this.innerGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.innerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.innerGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.innerGrid.EnableHeadersVisualStyles = false;
            this.innerGrid.Location = new System.Drawing.Point(0, 0);
            this.innerGrid.Margin = new System.Windows.Forms.Padding(0);
            this.innerGrid.MultiSelect = false;
            this.innerGrid.Name = "innerGrid";
            this.innerGrid.ReadOnly = true;
            this.innerGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.innerGrid.RowTemplate.Height = 23;
            this.innerGrid.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.innerGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.innerGrid.ShowCellErrors = false;
            this.innerGrid.ShowCellToolTips = false;
            this.innerGrid.ShowEditingIcon = false;
            this.innerGrid.ShowRowErrors = false;
            this.innerGrid.Size = new System.Drawing.Size(295, 19);
            this.innerGrid.StandardTab = true;
            this.innerGrid.TabIndex = 0;
            this.innerGrid.VirtualMode = true;
            this.innerGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.innerGrid_Paint);
            // 
            // hsDataGridViewFooter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.innerGrid);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "hsDataGridViewFooter";
            this.Size = new System.Drawing.Size(295, 19);
            ((System.ComponentModel.ISupportInitialize)(this.innerGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal InnerDataGridView innerGrid;
    }
}
