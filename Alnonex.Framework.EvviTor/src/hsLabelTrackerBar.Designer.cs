namespace Alnonex.Framework.EvviTor
{
    partial class hsLabelTrackerBar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private hsLabel hsLabel1;

        private hsPanel pnlLeft;
        private hsPanel hsPanel1;
        internal hsTrackBar hsTrackBar1;
        private hsLabel lblUnit;
        private hsLabel lblLock;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsPanel1 = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsTrackBar1 = new Alnonex.Framework.EvviTor.hsTrackBar();
            this.lblLock = new Alnonex.Framework.EvviTor.hsLabel();
            this.lblUnit = new Alnonex.Framework.EvviTor.hsLabel();
            this.pnlLeft = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hsTrackBar1)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // hsLabel1
            // 
            this.hsLabel1.AutoSize = true;
            this.hsLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.hsLabel1.Location = new System.Drawing.Point(17, 0);
            this.hsLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.hsLabel1.Name = "hsLabel1";
            this.hsLabel1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.hsLabel1.Size = new System.Drawing.Size(53, 14);
            this.hsLabel1.TabIndex = 10;
            this.hsLabel1.Text = "hsLabel1";
            this.hsLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hsPanel1
            // 
            this.hsPanel1.Controls.Add(this.hsTrackBar1);
            this.hsPanel1.Controls.Add(this.lblLock);
            this.hsPanel1.Controls.Add(this.lblUnit);
            this.hsPanel1.CustomTheme = false;
            this.hsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel1.LayoutIntervalHorizontal = 8;
            this.hsPanel1.LayoutIntervalVertical = 8;
            this.hsPanel1.Location = new System.Drawing.Point(70, 0);
            this.hsPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new System.Drawing.Size(150, 21);
            this.hsPanel1.TabIndex = 9;
            // 
            // hsTrackBar1
            // 
            this.hsTrackBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsTrackBar1.Location = new System.Drawing.Point(0, 0);
            this.hsTrackBar1.Margin = new System.Windows.Forms.Padding(0);
            this.hsTrackBar1.Name = "hsTrackBar1";
            this.hsTrackBar1.Size = new System.Drawing.Size(130, 21);
            this.hsTrackBar1.TabIndex = 9;
            // 
            // lblLock
            // 
            this.lblLock.CustomTheme = false;
            this.lblLock.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblLock.Location = new System.Drawing.Point(130, 0);
            this.lblLock.Name = "lblLock";
            this.lblLock.Size = new System.Drawing.Size(20, 21);
            this.lblLock.TabIndex = 11;
            this.lblLock.Visible = false;
            this.lblLock.MouseEnter += new System.EventHandler(this.lblLock_MouseEnter);
            this.lblLock.MouseLeave += new System.EventHandler(this.lblLock_MouseLeave);
            this.lblLock.Click += new System.EventHandler(this.lblLock_Click);
            // 
            // lblUnit
            // 
            this.lblUnit.CustomTheme = false;
            this.lblUnit.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblUnit.Location = new System.Drawing.Point(150, 0);
            this.lblUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(0, 21);
            this.lblUnit.TabIndex = 8;
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.hsLabel1);
            this.pnlLeft.CustomTheme = false;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(70, 21);
            this.pnlLeft.TabIndex = 11;
            // 
            // hsLabelTrackerBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hsPanel1);
            this.Controls.Add(this.pnlLeft);
            this.Name = "hsLabelTrackerBar";
            this.Size = new System.Drawing.Size(220, 21);
            this.hsPanel1.ResumeLayout(false);
            this.hsPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hsTrackBar1)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
