#pragma warning disable 1591

namespace Alnonex.Framework.EvviTor
{
    partial class hsLabelComboBox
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
            this.pnlRight = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsComboBox1 = new Alnonex.Framework.EvviTor.hsComboBox();
            this.lblLock = new hsLabel();

            this.lblRequired = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            this.pnlLeft = new Alnonex.Framework.EvviTor.hsPanel();
            this.pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hsComboBox1)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.hsComboBox1);
            this.pnlRight.Controls.Add(this.lblLock);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.LayoutIntervalHorizontal = 8;
            this.pnlRight.LayoutIntervalVertical = 8;
            this.pnlRight.Location = new System.Drawing.Point(70, 0);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(150, 21);
            this.pnlRight.TabIndex = 3;
            // 
            // hsComboBox1
            // 
            this.hsComboBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsComboBox1.FormattingEnabled = true;
            this.hsComboBox1.Location = new System.Drawing.Point(0, 0);
            this.hsComboBox1.Margin = new System.Windows.Forms.Padding(0);
            this.hsComboBox1.Name = "hsComboBox1";
            this.hsComboBox1.Size = new System.Drawing.Size(130, 20);
            this.hsComboBox1.TabIndex = 1;
            // 
            // lblLock
            // 
            this.lblLock.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblLock.Location = new System.Drawing.Point(130, 0);
            this.lblLock.Name = "lblLock";
            this.lblLock.Size = new System.Drawing.Size(20, 21);
            this.lblLock.TabIndex = 15;
            this.lblLock.Visible = false;
            this.lblLock.Click += new System.EventHandler(this.lblLock_Click);
            this.lblLock.MouseEnter += new System.EventHandler(this.lblLock_MouseEnter);
            this.lblLock.MouseLeave += new System.EventHandler(this.lblLock_MouseLeave);

            // 
            // lblRequired
            // 
            this.lblRequired.AutoSize = true;
            this.lblRequired.CustomTheme = false;
            this.lblRequired.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblRequired.ForeColor = System.Drawing.Color.Red;
            this.lblRequired.Location = new System.Drawing.Point(6, 0);
            this.lblRequired.Margin = new System.Windows.Forms.Padding(0);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblRequired.Size = new System.Drawing.Size(11, 16);
            this.lblRequired.TabIndex = 14;
            this.lblRequired.Text = "*";
            this.lblRequired.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRequired.Visible = false;
            // 
            // hsLabel1
            // 
            this.hsLabel1.AutoSize = true;
            this.hsLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.hsLabel1.Font = new System.Drawing.Font("宋体", 9F);
            this.hsLabel1.Location = new System.Drawing.Point(17, 0);
            this.hsLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.hsLabel1.Name = "hsLabel1";
            this.hsLabel1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.hsLabel1.Size = new System.Drawing.Size(53, 16);
            this.hsLabel1.TabIndex = 13;
            this.hsLabel1.Text = "hsLabel1";
            this.hsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lblRequired);
            this.pnlLeft.Controls.Add(this.hsLabel1);
            this.pnlLeft.CustomTheme = false;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(70, 21);
            this.pnlLeft.TabIndex = 15;
            // 
            // hsLabelComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Name = "hsLabelComboBox";
            this.Size = new System.Drawing.Size(220, 21);
            this.pnlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hsComboBox1)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);

        }

        internal hsComboBox hsComboBox1;
        private Alnonex.Framework.EvviTor.hsLabel lblRequired;
        internal Alnonex.Framework.EvviTor.hsLabel hsLabel1;
        private hsPanel pnlLeft;
        private hsPanel pnlRight;

        private hsLabel lblLock;
        #endregion
    }
}
#pragma warning restore 1591
