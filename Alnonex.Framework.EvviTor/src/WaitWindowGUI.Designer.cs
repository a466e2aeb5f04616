namespace Alnonex.Framework.EvviTor
{
    internal partial class WaitWindowGUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitWindowGUI));
            this.hsPanelMain = new hsPanel();
            this.hsPanelContent = new hsPanel();
            this.pbWait = new System.Windows.Forms.PictureBox();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.hsPanelMain.SuspendLayout();
            this.hsPanelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWait)).BeginInit();
            this.SuspendLayout();
            // 
            // hsPanelMain
            // 
            this.hsPanelMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.hsPanelMain.Controls.Add(this.hsPanelContent);
            this.hsPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelMain.Location = new System.Drawing.Point(0, 0);
            this.hsPanelMain.Name = "hsPanelMain";
            this.hsPanelMain.Size = new System.Drawing.Size(401, 39);
            this.hsPanelMain.TabIndex = 0;
            // 
            // hsPanelContent
            // 
            this.hsPanelContent.Controls.Add(this.pbWait);
            this.hsPanelContent.Controls.Add(this.lblPrompt);
            this.hsPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelContent.Location = new System.Drawing.Point(0, 0);
            this.hsPanelContent.Name = "hsPanelContent";
            this.hsPanelContent.Size = new System.Drawing.Size(399, 37);
            this.hsPanelContent.TabIndex = 4;
            // 
            // pbWait
            // 
            this.pbWait.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pbWait.BackColor = System.Drawing.Color.Transparent;
            this.pbWait.Image = ((System.Drawing.Image)(resources.GetObject("pbWait.Image")));
            this.pbWait.Location = new System.Drawing.Point(7, 8);
            this.pbWait.Name = "pbWait";
            this.pbWait.Size = new System.Drawing.Size(20, 20);
            this.pbWait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbWait.TabIndex = 5;
            this.pbWait.TabStop = false;
            // 
            // lblPrompt
            // 
            this.lblPrompt.BackColor = System.Drawing.Color.Transparent;
            this.lblPrompt.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblPrompt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrompt.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.lblPrompt.Image = global::Alnonex.Framework.EvviTor.Properties.Resources.ClearTextLeave;
            this.lblPrompt.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblPrompt.Location = new System.Drawing.Point(34, 0);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(365, 37);
            this.lblPrompt.TabIndex = 4;
            this.lblPrompt.Text = "1111111111222222222233333333334444444444555555555566666666667777777777111111111122222222223333333333\r\naaaaaaaaaa\r\nbbbbbbbbbb";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WaitWindowGUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(401, 39);
            this.ControlBox = false;
            this.Controls.Add(this.hsPanelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitWindowGUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更新";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WaitWindowGUI_FormClosed);
            this.Load += new System.EventHandler(this.WaitWindowGUI_Load);
            this.hsPanelMain.ResumeLayout(false);
            this.hsPanelContent.ResumeLayout(false);
            this.hsPanelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWait)).EndInit();
            this.ResumeLayout(false);

        }

        private hsPanel hsPanelMain;
        private hsPanel hsPanelContent;
        internal System.Windows.Forms.PictureBox pbWait;
        internal System.Windows.Forms.Label lblPrompt;
    }
}
