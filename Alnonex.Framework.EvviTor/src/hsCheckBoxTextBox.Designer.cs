namespace Alnonex.Framework.EvviTor
{
    partial class hsCheckBoxTextBox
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
            this.pnlLeft = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsCheckBox1 = new Alnonex.Framework.EvviTor.hsCheckBox();
            this.hsPanel1 = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsTextBox1 = new Alnonex.Framework.EvviTor.hsTextBox();
            this.lblUnit = new Alnonex.Framework.EvviTor.hsLabel();
            this.pnlLeft.SuspendLayout();
            this.hsPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.hsCheckBox1);
            this.pnlLeft.CustomTheme = false;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.LayoutIntervalHorizontal = 8;
            this.pnlLeft.LayoutIntervalVertical = 8;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(70, 21);
            this.pnlLeft.TabIndex = 7;
            // 
            // hsCheckBox1
            // 
            this.hsCheckBox1.AutoSize = true;
            this.hsCheckBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.hsCheckBox1.Location = new System.Drawing.Point(4, 0);
            this.hsCheckBox1.Margin = new System.Windows.Forms.Padding(0);
            this.hsCheckBox1.Name = "hsCheckBox1";
            this.hsCheckBox1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.hsCheckBox1.Size = new System.Drawing.Size(66, 21);
            this.hsCheckBox1.TabIndex = 0;
            this.hsCheckBox1.TabStop = false;
            this.hsCheckBox1.Text = "ChkBox1";
            this.hsCheckBox1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.hsCheckBox1.UseVisualStyleBackColor = true;
            // 
            // hsPanel1
            // 
            this.hsPanel1.Controls.Add(this.hsTextBox1);
            this.hsPanel1.Controls.Add(this.lblUnit);
            this.hsPanel1.CustomTheme = false;
            this.hsPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.hsPanel1.LayoutIntervalHorizontal = 8;
            this.hsPanel1.LayoutIntervalVertical = 8;
            this.hsPanel1.Location = new System.Drawing.Point(70, 0);
            this.hsPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new System.Drawing.Size(150, 21);
            this.hsPanel1.TabIndex = 6;
            // 
            // hsTextBox1
            // 
            this.hsTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.hsTextBox1.CustomTheme = false;
            this.hsTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsTextBox1.Font = new System.Drawing.Font("宋体", 9F);
            this.hsTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.hsTextBox1.Location = new System.Drawing.Point(0, 0);
            this.hsTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.hsTextBox1.Name = "hsTextBox1";
            this.hsTextBox1.ReadOnly = true;
            this.hsTextBox1.Size = new System.Drawing.Size(150, 21);
            this.hsTextBox1.TabIndex = 9;
            this.hsTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hsTextBox1_KeyDown);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.CustomTheme = false;
            this.lblUnit.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblUnit.Location = new System.Drawing.Point(150, 0);
            this.lblUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblUnit.Size = new System.Drawing.Size(0, 16);
            this.lblUnit.TabIndex = 8;
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hsCheckBoxTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.hsPanel1);
            this.Name = "hsCheckBoxTextBox";
            this.Size = new System.Drawing.Size(220, 21);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hsTextBox1_KeyDown);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.hsPanel1.ResumeLayout(false);
            this.hsPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private hsCheckBox hsCheckBox1;
        internal hsTextBox hsTextBox1;
        private hsLabel lblUnit;
        private hsPanel pnlLeft;
        private hsPanel hsPanel1;

    }
}
