namespace Alnonex.Framework.Client
{
    partial class FormLogin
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogin));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblKeyBoard = new System.Windows.Forms.Label();
            this.lblCancel = new System.Windows.Forms.Label();
            this.lblSettings = new System.Windows.Forms.LinkLabel();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblMessage = new System.Windows.Forms.Label();
            this.tbYanZM = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar = new Alnonex.Framework.EvviTor.hsProgressBar();
            this.hsButton1 = new Alnonex.Framework.EvviTor.hsButton();
            this.hsButton2 = new Alnonex.Framework.EvviTor.hsButton();
            this.hsButton3 = new Alnonex.Framework.EvviTor.hsButton();
            this.cbPassword = new Alnonex.Framework.EvviTor.hsCheckBox();
            this.hsLabel1 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel2 = new Alnonex.Framework.EvviTor.hsLabel();
            this.cmbQuoteStation = new Alnonex.Framework.EvviTor.hsComboBox();
            this.hsLabel3 = new Alnonex.Framework.EvviTor.hsLabel();
            this.btnQuote = new Alnonex.Framework.EvviTor.hsButton();
            this.hsLinkLabel1 = new Alnonex.Framework.EvviTor.hsLinkLabel();
            this.cmbAccount = new System.Windows.Forms.ComboBox();
            this.hsPanelNormal = new Alnonex.Framework.EvviTor.hsPanel();
            this.hsButton6 = new Alnonex.Framework.EvviTor.hsButton();
            this.linklableForgetPassword = new Alnonex.Framework.EvviTor.hsLinkLabel();
            this.lbYanZM = new Alnonex.Framework.EvviTor.hsPictureBox();
            this.hsLabel4 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsButton5 = new Alnonex.Framework.EvviTor.hsButton();
            this.hsButton4 = new Alnonex.Framework.EvviTor.hsButton();
            this.hsPictureBox1 = new Alnonex.Framework.EvviTor.hsPictureBox();
            this.hsPanelTongYiDengLu = new Alnonex.Framework.EvviTor.hsPanel();
            this.btnDYYTExit = new Alnonex.Framework.EvviTor.hsButton();
            this.lbDYYTMessage = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsProgressBar1 = new Alnonex.Framework.EvviTor.hsProgressBar();
            this.lockTimer = new System.Windows.Forms.Timer(this.components);
            this.hsButton7 = new Alnonex.Framework.EvviTor.hsButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbQuoteStation)).BeginInit();
            this.hsPanelNormal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbYanZM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hsPictureBox1)).BeginInit();
            this.hsPanelTongYiDengLu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.errorProvider.SetIconAlignment(this.pnlMain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlMain.IconAlignment"))));
            this.pnlMain.Name = "pnlMain";
            // 
            // lblKeyBoard
            // 
            this.lblKeyBoard.Image = global::Alnonex.Framework.Client.Properties.Resources.KeyBoardLeave;
            resources.ApplyResources(this.lblKeyBoard, "lblKeyBoard");
            this.lblKeyBoard.Name = "lblKeyBoard";
            this.lblKeyBoard.Click += new System.EventHandler(this.lblKeyBoard_Click);
            this.lblKeyBoard.DoubleClick += new System.EventHandler(this.lblKeyBoard_Click);
            this.lblKeyBoard.MouseEnter += new System.EventHandler(this.lblKeyBoard_MouseEnter);
            this.lblKeyBoard.MouseLeave += new System.EventHandler(this.lblKeyBoard_MouseLeave);
            // 
            // lblCancel
            // 
            this.lblCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.lblCancel, "lblCancel");
            this.lblCancel.ForeColor = System.Drawing.Color.FromArgb(110, 64, 1);
            this.errorProvider.SetIconAlignment(this.lblCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCancel.IconAlignment"))));
            this.lblCancel.Name = "lblCancel";
            this.lblCancel.Click += new System.EventHandler(this.btnExit_Click);
            this.lblCancel.MouseLeave += new System.EventHandler(this.lblCancel_MouseLeave);
            this.lblCancel.MouseHover += new System.EventHandler(this.lblCancel_MouseHover);
            // 
            // lblSettings
            // 
            resources.ApplyResources(this.lblSettings, "lblSettings");
            this.lblSettings.ForeColor = System.Drawing.Color.Chocolate;
            this.lblSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lblSettings.LinkColor = System.Drawing.Color.Black;
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.TabStop = true;
            this.lblSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // txtPwd
            // 
            this.txtPwd.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtPwd, "txtPwd");
            this.txtPwd.ForeColor = System.Drawing.Color.FromArgb(73, 73, 73);
            this.errorProvider.SetIconAlignment(this.txtPwd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPwd.IconAlignment"))));
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.ShortcutsEnabled = false;
            this.txtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt2_KeyDown);
            // 
            // lblLogin
            // 
            this.lblLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.lblLogin, "lblLogin");
            this.lblLogin.ForeColor = System.Drawing.Color.FromArgb(110, 64, 1);
            this.errorProvider.SetIconAlignment(this.lblLogin, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblLogin.IconAlignment"))));
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Click += new System.EventHandler(this.btnLogin_Click);
            this.lblLogin.MouseLeave += new System.EventHandler(this.lblLogin_MouseLeave);
            this.lblLogin.MouseHover += new System.EventHandler(this.lblLogin_MouseHover);
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(78, 147, 196);
            this.errorProvider.SetIconAlignment(this.lblVersion, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblVersion.IconAlignment"))));
            this.lblVersion.Name = "lblVersion";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.lblMessage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblMessage.IconAlignment"))));
            this.lblMessage.Name = "lblMessage";
            // 
            // tbYanZM
            // 
            this.tbYanZM.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbYanZM, "tbYanZM");
            this.tbYanZM.ForeColor = System.Drawing.Color.FromArgb(73, 73, 73);
            this.errorProvider.SetIconAlignment(this.tbYanZM, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbYanZM.IconAlignment"))));
            this.tbYanZM.Name = "tbYanZM";
            this.tbYanZM.ShortcutsEnabled = false;
            this.tbYanZM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbYanZM_KeyDown);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(110, 64, 1);
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.label1.Image = global::Alnonex.Framework.Client.Properties.Resources.guanbi;
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // progressBar
            // 
            this.progressBar.CustomTheme = false;
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.ForeColor = System.Drawing.Color.DarkOrange;
            this.progressBar.Name = "progressBar";
            this.progressBar.Step = 20;
            // 
            // hsButton1
            // 
            this.hsButton1.BackColor = System.Drawing.Color.Transparent;
            this.hsButton1.CustomTheme = false;
            resources.ApplyResources(this.hsButton1, "hsButton1");
            this.hsButton1.Name = "hsButton1";
            this.hsButton1.TabStop = false;
            this.hsButton1.UseVisualStyleBackColor = false;
            this.hsButton1.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // hsButton2
            // 
            this.hsButton2.BackColor = System.Drawing.Color.Transparent;
            this.hsButton2.CustomTheme = false;
            resources.ApplyResources(this.hsButton2, "hsButton2");
            this.hsButton2.Name = "hsButton2";
            this.hsButton2.UseVisualStyleBackColor = false;
            this.hsButton2.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // hsButton3
            // 
            this.hsButton3.BackColor = System.Drawing.Color.Transparent;
            this.hsButton3.CustomTheme = false;
            resources.ApplyResources(this.hsButton3, "hsButton3");
            this.hsButton3.Name = "hsButton3";
            this.hsButton3.UseVisualStyleBackColor = false;
            this.hsButton3.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // cbPassword
            // 
            resources.ApplyResources(this.cbPassword, "cbPassword");
            this.cbPassword.Name = "cbPassword";
            this.cbPassword.UseVisualStyleBackColor = false;
            // 
            // hsLabel1
            // 
            resources.ApplyResources(this.hsLabel1, "hsLabel1");
            this.hsLabel1.Name = "hsLabel1";
            // 
            // hsLabel2
            // 
            resources.ApplyResources(this.hsLabel2, "hsLabel2");
            this.hsLabel2.Name = "hsLabel2";
            // 
            // cmbQuoteStation
            // 
            this.cmbQuoteStation.DefaultSelect = 0;
            this.cmbQuoteStation.FormattingEnabled = true;
            this.cmbQuoteStation.KeyName = "svripport";
            resources.ApplyResources(this.cmbQuoteStation, "cmbQuoteStation");
            this.cmbQuoteStation.Name = "cmbQuoteStation";
            this.cmbQuoteStation.VisibleColumnIndexs = "0";
            this.cmbQuoteStation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbQuoteStation_KeyDown);
            // 
            // hsLabel3
            // 
            resources.ApplyResources(this.hsLabel3, "hsLabel3");
            this.hsLabel3.Name = "hsLabel3";
            // 
            // btnQuote
            // 
            this.btnQuote.BackColor = System.Drawing.Color.Transparent;
            this.btnQuote.CustomTheme = false;
            resources.ApplyResources(this.btnQuote, "btnQuote");
            this.btnQuote.Name = "btnQuote";
            this.btnQuote.TabStop = false;
            this.btnQuote.UseVisualStyleBackColor = false;
            this.btnQuote.Click += new System.EventHandler(this.btnQuote_Click);
            // 
            // hsLinkLabel1
            // 
            resources.ApplyResources(this.hsLinkLabel1, "hsLinkLabel1");
            this.hsLinkLabel1.Name = "hsLinkLabel1";
            this.hsLinkLabel1.TabStop = true;
            this.hsLinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.hsLinkLabel1_LinkClicked);
            // 
            // cmbAccount
            // 
            this.cmbAccount.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAccount.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAccount, "cmbAccount");
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbAccount_DrawItem);
            this.cmbAccount.DropDown += new System.EventHandler(this.cmbAccount_DropDown);
            this.cmbAccount.TextChanged += new System.EventHandler(this.cmbAccount_TextChanged);
            this.cmbAccount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbAccount_KeyDown);
            // 
            // hsPanelNormal
            // 
            this.hsPanelNormal.Controls.Add(this.hsButton6);
            this.hsPanelNormal.Controls.Add(this.linklableForgetPassword);
            this.hsPanelNormal.Controls.Add(this.lbYanZM);
            this.hsPanelNormal.Controls.Add(this.tbYanZM);
            this.hsPanelNormal.Controls.Add(this.hsLabel4);
            this.hsPanelNormal.Controls.Add(this.hsButton5);
            this.hsPanelNormal.Controls.Add(this.hsButton4);
            this.hsPanelNormal.Controls.Add(this.hsPictureBox1);
            this.hsPanelNormal.Controls.Add(this.hsLabel3);
            this.hsPanelNormal.Controls.Add(this.cmbAccount);
            this.hsPanelNormal.Controls.Add(this.txtPwd);
            this.hsPanelNormal.Controls.Add(this.lblMessage);
            this.hsPanelNormal.Controls.Add(this.btnQuote);
            this.hsPanelNormal.Controls.Add(this.lblKeyBoard);
            this.hsPanelNormal.Controls.Add(this.hsButton1);
            this.hsPanelNormal.Controls.Add(this.cmbQuoteStation);
            this.hsPanelNormal.Controls.Add(this.hsButton2);
            this.hsPanelNormal.Controls.Add(this.hsLabel2);
            this.hsPanelNormal.Controls.Add(this.hsButton3);
            this.hsPanelNormal.Controls.Add(this.hsLabel1);
            this.hsPanelNormal.Controls.Add(this.cbPassword);
            resources.ApplyResources(this.hsPanelNormal, "hsPanelNormal");
            this.hsPanelNormal.Name = "hsPanelNormal";
            // 
            // hsButton6
            // 
            this.hsButton6.BackColor = System.Drawing.Color.Transparent;
            this.hsButton6.CustomTheme = false;
            resources.ApplyResources(this.hsButton6, "hsButton6");
            this.hsButton6.Name = "hsButton6";
            this.hsButton6.TabStop = false;
            this.hsButton6.UseVisualStyleBackColor = false;
            this.hsButton6.Click += new System.EventHandler(this.hsLinkLabel1_LinkClicked);
            // 
            // linklableForgetPassword
            // 
            resources.ApplyResources(this.linklableForgetPassword, "linklableForgetPassword");
            this.linklableForgetPassword.Name = "linklableForgetPassword";
            this.linklableForgetPassword.TabStop = true;
            this.linklableForgetPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklableForgetPassword_LinkClicked);
            // 
            // lbYanZM
            // 
            resources.ApplyResources(this.lbYanZM, "lbYanZM");
            this.lbYanZM.Name = "lbYanZM";
            this.lbYanZM.TabStop = false;
            this.lbYanZM.Click += new System.EventHandler(this.lbYanZM_Click);
            // 
            // hsLabel4
            // 
            resources.ApplyResources(this.hsLabel4, "hsLabel4");
            this.hsLabel4.Name = "hsLabel4";
            // 
            // hsButton5
            // 
            this.hsButton5.BackColor = System.Drawing.Color.Transparent;
            this.hsButton5.CustomTheme = false;
            resources.ApplyResources(this.hsButton5, "hsButton5");
            this.hsButton5.Name = "hsButton5";
            this.hsButton5.TabStop = false;
            this.hsButton5.UseVisualStyleBackColor = false;
            this.hsButton5.Click += new System.EventHandler(this.hsButton5_Click);
            // 
            // hsButton4
            // 
            this.hsButton4.BackColor = System.Drawing.Color.Transparent;
            this.hsButton4.CustomTheme = false;
            resources.ApplyResources(this.hsButton4, "hsButton4");
            this.hsButton4.Name = "hsButton4";
            this.hsButton4.TabStop = false;
            this.hsButton4.UseVisualStyleBackColor = false;
            this.hsButton4.Click += new System.EventHandler(this.hsButton4_Click);
            // 
            // hsPictureBox1
            // 
            this.hsPictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.hsPictureBox1.Image = global::Alnonex.Framework.Client.Properties.Resources.loading;
            resources.ApplyResources(this.hsPictureBox1, "hsPictureBox1");
            this.hsPictureBox1.Name = "hsPictureBox1";
            this.hsPictureBox1.TabStop = false;
            // 
            // hsPanelTongYiDengLu
            // 
            this.hsPanelTongYiDengLu.Controls.Add(this.btnDYYTExit);
            this.hsPanelTongYiDengLu.Controls.Add(this.lbDYYTMessage);
            this.hsPanelTongYiDengLu.Controls.Add(this.hsProgressBar1);
            resources.ApplyResources(this.hsPanelTongYiDengLu, "hsPanelTongYiDengLu");
            this.hsPanelTongYiDengLu.Name = "hsPanelTongYiDengLu";
            // 
            // btnDYYTExit
            // 
            this.btnDYYTExit.BackColor = System.Drawing.Color.Transparent;
            this.btnDYYTExit.CustomTheme = false;
            resources.ApplyResources(this.btnDYYTExit, "btnDYYTExit");
            this.btnDYYTExit.Name = "btnDYYTExit";
            this.btnDYYTExit.UseVisualStyleBackColor = false;
            this.btnDYYTExit.Click += new System.EventHandler(this.btnDYYTExit_Click);
            // 
            // lbDYYTMessage
            // 
            resources.ApplyResources(this.lbDYYTMessage, "lbDYYTMessage");
            this.lbDYYTMessage.Name = "lbDYYTMessage";
            // 
            // hsProgressBar1
            // 
            resources.ApplyResources(this.hsProgressBar1, "hsProgressBar1");
            this.hsProgressBar1.Name = "hsProgressBar1";
            this.hsProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // lockTimer
            // 
            this.lockTimer.Interval = 1000;
            // 
            // hsButton7
            // 
            this.hsButton7.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.hsButton7.CustomTheme = false;
            this.hsButton7.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(173, 173, 173);
            resources.ApplyResources(this.hsButton7, "hsButton7");
            this.hsButton7.Name = "hsButton7";
            this.hsButton7.UseVisualStyleBackColor = false;
            // 
            // FormLogin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.hsButton7);
            this.Controls.Add(this.hsPanelNormal);
            this.Controls.Add(this.hsPanelTongYiDengLu);
            this.Controls.Add(this.hsLinkLabel1);
            this.Controls.Add(this.lblSettings);
            this.Controls.Add(this.lblCancel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormLogin";
            this.Load += new System.EventHandler(this.FormLogin_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormLogin_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbQuoteStation)).EndInit();
            this.hsPanelNormal.ResumeLayout(false);
            this.hsPanelNormal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbYanZM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hsPictureBox1)).EndInit();
            this.hsPanelTongYiDengLu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.Label lblCancel;
        private System.Windows.Forms.LinkLabel lblSettings;
        private System.Windows.Forms.Label lblMessage;
        private Alnonex.Framework.EvviTor.hsProgressBar progressBar;
        private System.Windows.Forms.Label lblKeyBoard;
        private Alnonex.Framework.EvviTor.hsButton hsButton1;
        private Alnonex.Framework.EvviTor.hsButton hsButton2;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel2;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel1;
        private Alnonex.Framework.EvviTor.hsCheckBox cbPassword;
        private Alnonex.Framework.EvviTor.hsButton hsButton3;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel3;
        private Alnonex.Framework.EvviTor.hsComboBox cmbQuoteStation;
        private Alnonex.Framework.EvviTor.hsButton btnQuote;
        private Alnonex.Framework.EvviTor.hsLinkLabel hsLinkLabel1;
        private System.Windows.Forms.ComboBox cmbAccount;
        private Alnonex.Framework.EvviTor.hsPanel hsPanelNormal;
        private Alnonex.Framework.EvviTor.hsPanel hsPanelTongYiDengLu;
        private Alnonex.Framework.EvviTor.hsButton btnDYYTExit;
        private Alnonex.Framework.EvviTor.hsLabel lbDYYTMessage;
        private Alnonex.Framework.EvviTor.hsProgressBar hsProgressBar1;
        private Alnonex.Framework.EvviTor.hsPictureBox hsPictureBox1;
        private Alnonex.Framework.EvviTor.hsButton hsButton4;
        private Alnonex.Framework.EvviTor.hsButton hsButton5;
        private System.Windows.Forms.TextBox tbYanZM;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel4;
        private Alnonex.Framework.EvviTor.hsPictureBox lbYanZM;
        private Alnonex.Framework.EvviTor.hsLinkLabel linklableForgetPassword;
        private System.Windows.Forms.Timer lockTimer;
        private Alnonex.Framework.EvviTor.hsButton hsButton7;
        private Alnonex.Framework.EvviTor.hsButton hsButton6;
        private System.Windows.Forms.Label label1;
    }
}
