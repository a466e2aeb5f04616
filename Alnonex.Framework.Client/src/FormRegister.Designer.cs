namespace Alnonex.Framework.Client
{
    partial class FormRegister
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.btnInstitutionRegister = new System.Windows.Forms.Button();
            this.lbInstitution = new System.Windows.Forms.Label();
            this.btnPersonRegister = new System.Windows.Forms.Button();
            this.lbPersion = new System.Windows.Forms.Label();
            this.hsPnlTop = new Alnonex.Framework.EvviTor.hsPanel();
            this.pnlPerson = new Alnonex.Framework.EvviTor.hsPanel();
            this.btnCancelPerson = new Alnonex.Framework.EvviTor.hsButton();
            this.btnRegisterPerson = new Alnonex.Framework.EvviTor.hsButton();
            this.gpbContactInfoPerson = new Alnonex.Framework.EvviTor.hsGroupBox();
            this.hsLabel60 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel59 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel58 = new Alnonex.Framework.EvviTor.hsLabel();
            this.btnVerifyCodePerson = new Alnonex.Framework.EvviTor.hsButton();
            this.tbEmailPerson = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbAddressPerson = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbMobileTelPerson = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbVerifyCodePerson = new Alnonex.Framework.EvviTor.hsTextBox();
            this.lbVerifyCodePerson = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbMobileTelPerson = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbAddressPerson = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbEmailPerson = new Alnonex.Framework.EvviTor.hsLabel();
            this.gpbIdentityInfoPerson = new Alnonex.Framework.EvviTor.hsGroupBox();
            this.hsLabel57 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel56 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel16 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel15 = new Alnonex.Framework.EvviTor.hsLabel();
            this.btnIDcardBack = new Alnonex.Framework.EvviTor.hsButton();
            this.btnIDcardFront = new Alnonex.Framework.EvviTor.hsButton();
            this.tbIdNo = new Alnonex.Framework.EvviTor.hsTextBox();
            this.cmbIdKind = new Alnonex.Framework.EvviTor.hsComboBox();
            this.lbIDcardBack = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbIDcardFront = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbIdNo = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbIdKind = new Alnonex.Framework.EvviTor.hsLabel();
            this.gpbBasicInfoPerson = new Alnonex.Framework.EvviTor.hsGroupBox();
            this.cmbAgentPerson = new Alnonex.Framework.EvviTor.hsComboBox();
            this.hsLabel55 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel54 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel53 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel51 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel50 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsTextBox5 = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbClientName = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbPasswordPerson = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbSurePasswordPerson = new Alnonex.Framework.EvviTor.hsTextBox();
            this.cmbBranchNoPerson = new Alnonex.Framework.EvviTor.hsComboBox();
            this.lbSurePasswordPerson = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbPasswordPerson = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbClientName = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel3 = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbAgentPerson = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbBranchNoPerson = new Alnonex.Framework.EvviTor.hsLabel();
            this.pnlInstitution = new Alnonex.Framework.EvviTor.hsPanel();
            this.gpbBasicInfoInstitution = new Alnonex.Framework.EvviTor.hsGroupBox();
            this.hsLabel37 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel38 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel39 = new Alnonex.Framework.EvviTor.hsLabel();
            this.tbClientNameInstitution = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbSurePasswordInstitution = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbPasswordInstitution = new Alnonex.Framework.EvviTor.hsTextBox();
            this.lbSurePasswordInstitution = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbPasswordInstitution = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbClientNameInstitution = new Alnonex.Framework.EvviTor.hsLabel();
            this.btnCancelInstitution = new Alnonex.Framework.EvviTor.hsButton();
            this.btnRegisterInstitution = new Alnonex.Framework.EvviTor.hsButton();
            this.gpbContactInfoInstitution = new Alnonex.Framework.EvviTor.hsGroupBox();
            this.hsLabel49 = new Alnonex.Framework.EvviTor.hsLabel();
            this.tbRelationName = new Alnonex.Framework.EvviTor.hsTextBox();
            this.hsLabel48 = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbRelationName = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel47 = new Alnonex.Framework.EvviTor.hsLabel();
            this.btnVerifyCodeInstitution = new Alnonex.Framework.EvviTor.hsButton();
            this.hsLabel46 = new Alnonex.Framework.EvviTor.hsLabel();
            this.tbEmailInstitution = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbAddressInstitution = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbMobileTelInstitution = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbVerifyCodeInstitution = new Alnonex.Framework.EvviTor.hsTextBox();
            this.lbVerifyCodeInstitution = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbMobileTelInstitution = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbAddressInstitution = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbEmailInstitution = new Alnonex.Framework.EvviTor.hsLabel();
            this.gpbIdentityInfoInstitution = new Alnonex.Framework.EvviTor.hsGroupBox();
            this.hsLabel45 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel44 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel43 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel36 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel35 = new Alnonex.Framework.EvviTor.hsLabel();
            this.tbBusinessLicence = new Alnonex.Framework.EvviTor.hsTextBox();
            this.tbInstreprIdNo = new Alnonex.Framework.EvviTor.hsTextBox();
            this.lbInstreprIdNo = new Alnonex.Framework.EvviTor.hsLabel();
            this.tbInstreprName = new Alnonex.Framework.EvviTor.hsTextBox();
            this.lbInstreprName = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel21 = new Alnonex.Framework.EvviTor.hsLabel();
            this.btnBusinessLicense = new Alnonex.Framework.EvviTor.hsButton();
            this.tbOrganCode = new Alnonex.Framework.EvviTor.hsTextBox();
            this.cmbInstreprIdKind = new Alnonex.Framework.EvviTor.hsComboBox();
            this.lbBusinessLicense = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbBusinessLicenceNo = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbOrganCode = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbInstreprIdKind = new Alnonex.Framework.EvviTor.hsLabel();
            this.gpbBrokersInfo = new Alnonex.Framework.EvviTor.hsGroupBox();
            this.cmbAgentInstitution = new Alnonex.Framework.EvviTor.hsComboBox();
            this.hsLabel41 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsLabel42 = new Alnonex.Framework.EvviTor.hsLabel();
            this.hsTextBox16 = new Alnonex.Framework.EvviTor.hsTextBox();
            this.cmbBranchNoInstitution = new Alnonex.Framework.EvviTor.hsComboBox();
            this.hsLabel30 = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbAgentInstitution = new Alnonex.Framework.EvviTor.hsLabel();
            this.lbBranchNoInstitution = new Alnonex.Framework.EvviTor.hsLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.hsPnlTop.SuspendLayout();
            this.pnlPerson.SuspendLayout();
            this.gpbContactInfoPerson.SuspendLayout();
            this.gpbIdentityInfoPerson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdKind)).BeginInit();
            this.gpbBasicInfoPerson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAgentPerson)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBranchNoPerson)).BeginInit();
            this.pnlInstitution.SuspendLayout();
            this.gpbBasicInfoInstitution.SuspendLayout();
            this.gpbContactInfoInstitution.SuspendLayout();
            this.gpbIdentityInfoInstitution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInstreprIdKind)).BeginInit();
            this.gpbBrokersInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAgentInstitution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBranchNoInstitution)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("黑体", 11F);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(11, 45, 139);
            this.lblTitle.Location = new System.Drawing.Point(46, 22);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(87, 15);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "新用户注册";
            // 
            // picLogo
            // 
            this.picLogo.Image = Alnonex.Framework.Client.Properties.Resources.logo;
            this.picLogo.InitialImage = null;
            this.picLogo.Location = new System.Drawing.Point(24, 19);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(20, 20);
            this.picLogo.TabIndex = 1;
            this.picLogo.TabStop = false;
            // 
            // btnInstitutionRegister
            // 
            this.btnInstitutionRegister.BackColor = System.Drawing.Color.White;
            this.btnInstitutionRegister.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnInstitutionRegister.Location = new System.Drawing.Point(447, 12);
            this.btnInstitutionRegister.Name = "btnInstitutionRegister";
            this.btnInstitutionRegister.Size = new System.Drawing.Size(126, 44);
            this.btnInstitutionRegister.TabIndex = 3;
            this.btnInstitutionRegister.Text = "机构注册";
            this.btnInstitutionRegister.UseVisualStyleBackColor = false;
            this.btnInstitutionRegister.Visible = false;
            // 
            // lbInstitution
            // 
            this.lbInstitution.AutoSize = true;
            this.lbInstitution.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInstitution.ForeColor = System.Drawing.Color.White;
            this.lbInstitution.Location = new System.Drawing.Point(476, 25);
            this.lbInstitution.Name = "lbInstitution";
            this.lbInstitution.Size = new System.Drawing.Size(72, 16);
            this.lbInstitution.TabIndex = 2;
            this.lbInstitution.Text = "机构注册";
            this.lbInstitution.Click += new System.EventHandler(this.lbInstitution_Click);
            // 
            // btnPersonRegister
            // 
            this.btnPersonRegister.BackColor = System.Drawing.Color.White;
            this.btnPersonRegister.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPersonRegister.Location = new System.Drawing.Point(324, 12);
            this.btnPersonRegister.Name = "btnPersonRegister";
            this.btnPersonRegister.Size = new System.Drawing.Size(126, 44);
            this.btnPersonRegister.TabIndex = 1;
            this.btnPersonRegister.Text = "个人注册";
            this.btnPersonRegister.UseVisualStyleBackColor = false;
            // 
            // lbPersion
            // 
            this.lbPersion.AutoSize = true;
            this.lbPersion.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPersion.ForeColor = System.Drawing.Color.White;
            this.lbPersion.Location = new System.Drawing.Point(353, 25);
            this.lbPersion.Name = "lbPersion";
            this.lbPersion.Size = new System.Drawing.Size(72, 16);
            this.lbPersion.TabIndex = 4;
            this.lbPersion.Text = "个人注册";
            this.lbPersion.Visible = false;
            this.lbPersion.Click += new System.EventHandler(this.lbPersion_Click);
            // 
            // hsPnlTop
            // 
            this.hsPnlTop.BackColor = System.Drawing.Color.FromArgb(132, 168, 215);
            this.hsPnlTop.Controls.Add(this.btnPersonRegister);
            this.hsPnlTop.Controls.Add(this.picLogo);
            this.hsPnlTop.Controls.Add(this.lblTitle);
            this.hsPnlTop.Controls.Add(this.btnInstitutionRegister);
            this.hsPnlTop.Controls.Add(this.lbInstitution);
            this.hsPnlTop.Controls.Add(this.lbPersion);
            this.hsPnlTop.CustomTheme = false;
            this.hsPnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPnlTop.Location = new System.Drawing.Point(0, 0);
            this.hsPnlTop.Name = "hsPnlTop";
            this.hsPnlTop.Size = new System.Drawing.Size(600, 53);
            this.hsPnlTop.TabIndex = 2;
            this.hsPnlTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hsPnlTop_MouseDown);
            this.hsPnlTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.hsPnlTop_MouseMove);
            this.hsPnlTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.hsPnlTop_MouseUp);
            // 
            // pnlPerson
            // 
            this.pnlPerson.Controls.Add(this.btnCancelPerson);
            this.pnlPerson.Controls.Add(this.btnRegisterPerson);
            this.pnlPerson.Controls.Add(this.gpbContactInfoPerson);
            this.pnlPerson.Controls.Add(this.gpbIdentityInfoPerson);
            this.pnlPerson.Controls.Add(this.gpbBasicInfoPerson);
            this.pnlPerson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPerson.Location = new System.Drawing.Point(0, 53);
            this.pnlPerson.Name = "pnlPerson";
            this.pnlPerson.Size = new System.Drawing.Size(600, 547);
            this.pnlPerson.TabIndex = 3;
            // 
            // btnCancelPerson
            // 
            this.btnCancelPerson.CausesValidation = false;
            this.btnCancelPerson.Location = new System.Drawing.Point(460, 500);
            this.btnCancelPerson.Name = "btnCancelPerson";
            this.btnCancelPerson.Size = new System.Drawing.Size(90, 30);
            this.btnCancelPerson.TabIndex = 17;
            this.btnCancelPerson.Text = "取消";
            this.btnCancelPerson.UseVisualStyleBackColor = false;
            this.btnCancelPerson.Click += new System.EventHandler(this.btnCancelPerson_Click);
            // 
            // btnRegisterPerson
            // 
            this.btnRegisterPerson.Location = new System.Drawing.Point(350, 500);
            this.btnRegisterPerson.Name = "btnRegisterPerson";
            this.btnRegisterPerson.Size = new System.Drawing.Size(90, 30);
            this.btnRegisterPerson.TabIndex = 16;
            this.btnRegisterPerson.Text = "立即注册";
            this.btnRegisterPerson.UseVisualStyleBackColor = false;
            this.btnRegisterPerson.Click += new System.EventHandler(this.btnRegisterPerson_Click);
            this.btnRegisterPerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // gpbContactInfoPerson
            // 
            this.gpbContactInfoPerson.Controls.Add(this.hsLabel60);
            this.gpbContactInfoPerson.Controls.Add(this.hsLabel59);
            this.gpbContactInfoPerson.Controls.Add(this.hsLabel58);
            this.gpbContactInfoPerson.Controls.Add(this.btnVerifyCodePerson);
            this.gpbContactInfoPerson.Controls.Add(this.tbEmailPerson);
            this.gpbContactInfoPerson.Controls.Add(this.tbAddressPerson);
            this.gpbContactInfoPerson.Controls.Add(this.tbMobileTelPerson);
            this.gpbContactInfoPerson.Controls.Add(this.tbVerifyCodePerson);
            this.gpbContactInfoPerson.Controls.Add(this.lbVerifyCodePerson);
            this.gpbContactInfoPerson.Controls.Add(this.lbMobileTelPerson);
            this.gpbContactInfoPerson.Controls.Add(this.lbAddressPerson);
            this.gpbContactInfoPerson.Controls.Add(this.lbEmailPerson);
            this.gpbContactInfoPerson.Location = new System.Drawing.Point(12, 358);
            this.gpbContactInfoPerson.Name = "gpbContactInfoPerson";
            this.gpbContactInfoPerson.Size = new System.Drawing.Size(576, 132);
            this.gpbContactInfoPerson.TabIndex = 2;
            this.gpbContactInfoPerson.TabStop = false;
            this.gpbContactInfoPerson.Text = "联系信息";
            // 
            // hsLabel60
            // 
            this.hsLabel60.CustomTheme = false;
            this.hsLabel60.ForeColor = System.Drawing.Color.Red;
            this.hsLabel60.Location = new System.Drawing.Point(425, 99);
            this.hsLabel60.Name = "hsLabel60";
            this.hsLabel60.Size = new System.Drawing.Size(10, 23);
            this.hsLabel60.TabIndex = 136;
            this.hsLabel60.Text = "*";
            this.hsLabel60.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel59
            // 
            this.hsLabel59.CustomTheme = false;
            this.hsLabel59.ForeColor = System.Drawing.Color.Red;
            this.hsLabel59.Location = new System.Drawing.Point(425, 71);
            this.hsLabel59.Name = "hsLabel59";
            this.hsLabel59.Size = new System.Drawing.Size(10, 23);
            this.hsLabel59.TabIndex = 135;
            this.hsLabel59.Text = "*";
            this.hsLabel59.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel58
            // 
            this.hsLabel58.CustomTheme = false;
            this.hsLabel58.ForeColor = System.Drawing.Color.Red;
            this.hsLabel58.Location = new System.Drawing.Point(425, 15);
            this.hsLabel58.Name = "hsLabel58";
            this.hsLabel58.Size = new System.Drawing.Size(10, 23);
            this.hsLabel58.TabIndex = 134;
            this.hsLabel58.Text = "*";
            this.hsLabel58.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnVerifyCodePerson
            // 
            this.btnVerifyCodePerson.BackColor = System.Drawing.Color.FromArgb(132, 168, 215);
            this.btnVerifyCodePerson.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnVerifyCodePerson.CustomTheme = false;
            this.btnVerifyCodePerson.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnVerifyCodePerson.FlatAppearance.BorderSize = 0;
            this.btnVerifyCodePerson.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerifyCodePerson.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVerifyCodePerson.ForeColor = System.Drawing.Color.White;
            this.btnVerifyCodePerson.Location = new System.Drawing.Point(260, 98);
            this.btnVerifyCodePerson.Name = "btnVerifyCodePerson";
            this.btnVerifyCodePerson.Size = new System.Drawing.Size(160, 25);
            this.btnVerifyCodePerson.TabIndex = 14;
            this.btnVerifyCodePerson.Tag = "false";
            this.btnVerifyCodePerson.Text = "获取验证码";
            this.btnVerifyCodePerson.UseVisualStyleBackColor = false;
            this.btnVerifyCodePerson.Click += new System.EventHandler(this.btnVerifyCode_Click);
            this.btnVerifyCodePerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbEmailPerson
            // 
            this.tbEmailPerson.Location = new System.Drawing.Point(120, 16);
            this.tbEmailPerson.Name = "tbEmailPerson";
            this.tbEmailPerson.Size = new System.Drawing.Size(300, 21);
            this.tbEmailPerson.TabIndex = 11;
            this.tbEmailPerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbAddressPerson
            // 
            this.tbAddressPerson.Location = new System.Drawing.Point(120, 44);
            this.tbAddressPerson.Name = "tbAddressPerson";
            this.tbAddressPerson.Size = new System.Drawing.Size(300, 21);
            this.tbAddressPerson.TabIndex = 12;
            this.tbAddressPerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbMobileTelPerson
            // 
            this.tbMobileTelPerson.Location = new System.Drawing.Point(120, 72);
            this.tbMobileTelPerson.Name = "tbMobileTelPerson";
            this.tbMobileTelPerson.Size = new System.Drawing.Size(300, 21);
            this.tbMobileTelPerson.TabIndex = 13;
            this.tbMobileTelPerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            this.tbMobileTelPerson.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Mobile_KeyPress);
            // 
            // tbVerifyCodePerson
            // 
            this.tbVerifyCodePerson.Location = new System.Drawing.Point(120, 100);
            this.tbVerifyCodePerson.Name = "tbVerifyCodePerson";
            this.tbVerifyCodePerson.Size = new System.Drawing.Size(134, 21);
            this.tbVerifyCodePerson.TabIndex = 15;
            this.tbVerifyCodePerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // lbVerifyCodePerson
            // 
            this.lbVerifyCodePerson.Location = new System.Drawing.Point(20, 99);
            this.lbVerifyCodePerson.Name = "lbVerifyCodePerson";
            this.lbVerifyCodePerson.Size = new System.Drawing.Size(100, 23);
            this.lbVerifyCodePerson.TabIndex = 15;
            this.lbVerifyCodePerson.Text = "手机验证码：";
            this.lbVerifyCodePerson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMobileTelPerson
            // 
            this.lbMobileTelPerson.Location = new System.Drawing.Point(20, 71);
            this.lbMobileTelPerson.Name = "lbMobileTelPerson";
            this.lbMobileTelPerson.Size = new System.Drawing.Size(100, 23);
            this.lbMobileTelPerson.TabIndex = 14;
            this.lbMobileTelPerson.Text = "移动电话：";
            this.lbMobileTelPerson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbAddressPerson
            // 
            this.lbAddressPerson.Location = new System.Drawing.Point(20, 43);
            this.lbAddressPerson.Name = "lbAddressPerson";
            this.lbAddressPerson.Size = new System.Drawing.Size(100, 23);
            this.lbAddressPerson.TabIndex = 13;
            this.lbAddressPerson.Text = "联系地址：";
            this.lbAddressPerson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbEmailPerson
            // 
            this.lbEmailPerson.Location = new System.Drawing.Point(20, 15);
            this.lbEmailPerson.Name = "lbEmailPerson";
            this.lbEmailPerson.Size = new System.Drawing.Size(100, 23);
            this.lbEmailPerson.TabIndex = 12;
            this.lbEmailPerson.Text = "电子邮件：";
            this.lbEmailPerson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gpbIdentityInfoPerson
            // 
            this.gpbIdentityInfoPerson.Controls.Add(this.hsLabel57);
            this.gpbIdentityInfoPerson.Controls.Add(this.hsLabel56);
            this.gpbIdentityInfoPerson.Controls.Add(this.hsLabel16);
            this.gpbIdentityInfoPerson.Controls.Add(this.hsLabel15);
            this.gpbIdentityInfoPerson.Controls.Add(this.btnIDcardBack);
            this.gpbIdentityInfoPerson.Controls.Add(this.btnIDcardFront);
            this.gpbIdentityInfoPerson.Controls.Add(this.tbIdNo);
            this.gpbIdentityInfoPerson.Controls.Add(this.cmbIdKind);
            this.gpbIdentityInfoPerson.Controls.Add(this.lbIDcardBack);
            this.gpbIdentityInfoPerson.Controls.Add(this.lbIDcardFront);
            this.gpbIdentityInfoPerson.Controls.Add(this.lbIdNo);
            this.gpbIdentityInfoPerson.Controls.Add(this.lbIdKind);
            this.gpbIdentityInfoPerson.Location = new System.Drawing.Point(12, 211);
            this.gpbIdentityInfoPerson.Name = "gpbIdentityInfoPerson";
            this.gpbIdentityInfoPerson.Size = new System.Drawing.Size(576, 134);
            this.gpbIdentityInfoPerson.TabIndex = 1;
            this.gpbIdentityInfoPerson.TabStop = false;
            this.gpbIdentityInfoPerson.Text = "身份信息";
            // 
            // hsLabel57
            // 
            this.hsLabel57.CustomTheme = false;
            this.hsLabel57.ForeColor = System.Drawing.Color.Red;
            this.hsLabel57.Location = new System.Drawing.Point(425, 43);
            this.hsLabel57.Name = "hsLabel57";
            this.hsLabel57.Size = new System.Drawing.Size(10, 23);
            this.hsLabel57.TabIndex = 140;
            this.hsLabel57.Text = "*";
            this.hsLabel57.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel56
            // 
            this.hsLabel56.CustomTheme = false;
            this.hsLabel56.ForeColor = System.Drawing.Color.Red;
            this.hsLabel56.Location = new System.Drawing.Point(425, 15);
            this.hsLabel56.Name = "hsLabel56";
            this.hsLabel56.Size = new System.Drawing.Size(10, 23);
            this.hsLabel56.TabIndex = 139;
            this.hsLabel56.Text = "*";
            this.hsLabel56.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel16
            // 
            this.hsLabel16.CustomTheme = false;
            this.hsLabel16.ForeColor = System.Drawing.Color.Red;
            this.hsLabel16.Location = new System.Drawing.Point(285, 99);
            this.hsLabel16.Name = "hsLabel16";
            this.hsLabel16.Size = new System.Drawing.Size(220, 23);
            this.hsLabel16.TabIndex = 122;
            this.hsLabel16.Text = "* 仅支持jpg格式且不大于100kb的照片";
            this.hsLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel15
            // 
            this.hsLabel15.CustomTheme = false;
            this.hsLabel15.ForeColor = System.Drawing.Color.Red;
            this.hsLabel15.Location = new System.Drawing.Point(285, 71);
            this.hsLabel15.Name = "hsLabel15";
            this.hsLabel15.Size = new System.Drawing.Size(220, 23);
            this.hsLabel15.TabIndex = 121;
            this.hsLabel15.Text = "* 仅支持jpg格式且不大于100kb的照片";
            this.hsLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnIDcardBack
            // 
            this.btnIDcardBack.BackColor = System.Drawing.Color.FromArgb(132, 168, 215);
            this.btnIDcardBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnIDcardBack.CustomTheme = false;
            this.btnIDcardBack.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnIDcardBack.FlatAppearance.BorderSize = 0;
            this.btnIDcardBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIDcardBack.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIDcardBack.ForeColor = System.Drawing.Color.White;
            this.btnIDcardBack.Location = new System.Drawing.Point(120, 99);
            this.btnIDcardBack.Name = "btnIDcardBack";
            this.btnIDcardBack.Size = new System.Drawing.Size(160, 23);
            this.btnIDcardBack.TabIndex = 10;
            this.btnIDcardBack.Tag = "false";
            this.btnIDcardBack.Text = "请选择照片";
            this.btnIDcardBack.UseVisualStyleBackColor = false;
            this.btnIDcardBack.Click += new System.EventHandler(this.btnIDcardBack_Click);
            this.btnIDcardBack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // btnIDcardFront
            // 
            this.btnIDcardFront.BackColor = System.Drawing.Color.FromArgb(132, 168, 215);
            this.btnIDcardFront.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnIDcardFront.CustomTheme = false;
            this.btnIDcardFront.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnIDcardFront.FlatAppearance.BorderSize = 0;
            this.btnIDcardFront.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIDcardFront.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIDcardFront.ForeColor = System.Drawing.Color.White;
            this.btnIDcardFront.Location = new System.Drawing.Point(120, 71);
            this.btnIDcardFront.Name = "btnIDcardFront";
            this.btnIDcardFront.Size = new System.Drawing.Size(160, 23);
            this.btnIDcardFront.TabIndex = 9;
            this.btnIDcardFront.Tag = "false";
            this.btnIDcardFront.Text = "请选择照片";
            this.btnIDcardFront.UseVisualStyleBackColor = false;
            this.btnIDcardFront.Click += new System.EventHandler(this.btnIDcardFront_Click);
            this.btnIDcardFront.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbIdNo
            // 
            this.tbIdNo.Location = new System.Drawing.Point(120, 44);
            this.tbIdNo.Name = "tbIdNo";
            this.tbIdNo.Size = new System.Drawing.Size(300, 21);
            this.tbIdNo.TabIndex = 8;
            this.tbIdNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // cmbIdKind
            // 
            this.cmbIdKind.ComboBoxDropDown = Alnonex.Framework.EvviTor.ComboBoxDropDown.DropDown;
            this.cmbIdKind.FormattingEnabled = true;
            this.cmbIdKind.Location = new System.Drawing.Point(120, 16);
            this.cmbIdKind.Name = "cmbIdKind";
            this.cmbIdKind.Size = new System.Drawing.Size(300, 20);
            this.cmbIdKind.TabIndex = 7;
            this.cmbIdKind.VisibleColumnIndexs = "1";
            this.cmbIdKind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // lbIDcardBack
            // 
            this.lbIDcardBack.Location = new System.Drawing.Point(20, 99);
            this.lbIDcardBack.Name = "lbIDcardBack";
            this.lbIDcardBack.Size = new System.Drawing.Size(100, 23);
            this.lbIDcardBack.TabIndex = 11;
            this.lbIDcardBack.Text = "证件反面照：";
            this.lbIDcardBack.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbIDcardFront
            // 
            this.lbIDcardFront.Location = new System.Drawing.Point(20, 71);
            this.lbIDcardFront.Name = "lbIDcardFront";
            this.lbIDcardFront.Size = new System.Drawing.Size(100, 23);
            this.lbIDcardFront.TabIndex = 10;
            this.lbIDcardFront.Text = "证件正面照：";
            this.lbIDcardFront.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbIdNo
            // 
            this.lbIdNo.Location = new System.Drawing.Point(20, 43);
            this.lbIdNo.Name = "lbIdNo";
            this.lbIdNo.Size = new System.Drawing.Size(100, 23);
            this.lbIdNo.TabIndex = 9;
            this.lbIdNo.Text = "证件号码：";
            this.lbIdNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbIdKind
            // 
            this.lbIdKind.Location = new System.Drawing.Point(20, 15);
            this.lbIdKind.Name = "lbIdKind";
            this.lbIdKind.Size = new System.Drawing.Size(100, 23);
            this.lbIdKind.TabIndex = 8;
            this.lbIdKind.Text = "证件类型：";
            this.lbIdKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gpbBasicInfoPerson
            // 
            this.gpbBasicInfoPerson.Controls.Add(this.cmbAgentPerson);
            this.gpbBasicInfoPerson.Controls.Add(this.hsLabel55);
            this.gpbBasicInfoPerson.Controls.Add(this.hsLabel54);
            this.gpbBasicInfoPerson.Controls.Add(this.hsLabel53);
            this.gpbBasicInfoPerson.Controls.Add(this.hsLabel51);
            this.gpbBasicInfoPerson.Controls.Add(this.hsLabel50);
            this.gpbBasicInfoPerson.Controls.Add(this.hsTextBox5);
            this.gpbBasicInfoPerson.Controls.Add(this.tbClientName);
            this.gpbBasicInfoPerson.Controls.Add(this.tbPasswordPerson);
            this.gpbBasicInfoPerson.Controls.Add(this.tbSurePasswordPerson);
            this.gpbBasicInfoPerson.Controls.Add(this.cmbBranchNoPerson);
            this.gpbBasicInfoPerson.Controls.Add(this.lbSurePasswordPerson);
            this.gpbBasicInfoPerson.Controls.Add(this.lbPasswordPerson);
            this.gpbBasicInfoPerson.Controls.Add(this.lbClientName);
            this.gpbBasicInfoPerson.Controls.Add(this.hsLabel3);
            this.gpbBasicInfoPerson.Controls.Add(this.lbAgentPerson);
            this.gpbBasicInfoPerson.Controls.Add(this.lbBranchNoPerson);
            this.gpbBasicInfoPerson.Location = new System.Drawing.Point(12, 10);
            this.gpbBasicInfoPerson.Name = "gpbBasicInfoPerson";
            this.gpbBasicInfoPerson.Size = new System.Drawing.Size(576, 186);
            this.gpbBasicInfoPerson.TabIndex = 0;
            this.gpbBasicInfoPerson.TabStop = false;
            this.gpbBasicInfoPerson.Text = "基本信息";
            // 
            // cmbAgentPerson
            // 
            this.cmbAgentPerson.ComboBoxDropDown = Alnonex.Framework.EvviTor.ComboBoxDropDown.DropDown;
            this.cmbAgentPerson.FormattingEnabled = true;
            this.cmbAgentPerson.Location = new System.Drawing.Point(120, 44);
            this.cmbAgentPerson.Name = "cmbAgentPerson";
            this.cmbAgentPerson.Size = new System.Drawing.Size(300, 20);
            this.cmbAgentPerson.TabIndex = 2;
            this.cmbAgentPerson.VisibleColumnIndexs = "2";
            this.cmbAgentPerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // hsLabel55
            // 
            this.hsLabel55.CustomTheme = false;
            this.hsLabel55.ForeColor = System.Drawing.Color.Red;
            this.hsLabel55.Location = new System.Drawing.Point(425, 155);
            this.hsLabel55.Name = "hsLabel55";
            this.hsLabel55.Size = new System.Drawing.Size(10, 23);
            this.hsLabel55.TabIndex = 138;
            this.hsLabel55.Text = "*";
            this.hsLabel55.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel54
            // 
            this.hsLabel54.CustomTheme = false;
            this.hsLabel54.ForeColor = System.Drawing.Color.Red;
            this.hsLabel54.Location = new System.Drawing.Point(425, 127);
            this.hsLabel54.Name = "hsLabel54";
            this.hsLabel54.Size = new System.Drawing.Size(10, 23);
            this.hsLabel54.TabIndex = 137;
            this.hsLabel54.Text = "*";
            this.hsLabel54.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel53
            // 
            this.hsLabel53.CustomTheme = false;
            this.hsLabel53.ForeColor = System.Drawing.Color.Red;
            this.hsLabel53.Location = new System.Drawing.Point(425, 99);
            this.hsLabel53.Name = "hsLabel53";
            this.hsLabel53.Size = new System.Drawing.Size(10, 23);
            this.hsLabel53.TabIndex = 136;
            this.hsLabel53.Text = "*";
            this.hsLabel53.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel51
            // 
            this.hsLabel51.CustomTheme = false;
            this.hsLabel51.ForeColor = System.Drawing.Color.Red;
            this.hsLabel51.Location = new System.Drawing.Point(425, 43);
            this.hsLabel51.Name = "hsLabel51";
            this.hsLabel51.Size = new System.Drawing.Size(10, 23);
            this.hsLabel51.TabIndex = 134;
            this.hsLabel51.Text = "*";
            this.hsLabel51.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel50
            // 
            this.hsLabel50.CustomTheme = false;
            this.hsLabel50.ForeColor = System.Drawing.Color.Red;
            this.hsLabel50.Location = new System.Drawing.Point(425, 15);
            this.hsLabel50.Name = "hsLabel50";
            this.hsLabel50.Size = new System.Drawing.Size(10, 23);
            this.hsLabel50.TabIndex = 133;
            this.hsLabel50.Text = "*";
            this.hsLabel50.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsTextBox5
            // 
            this.hsTextBox5.Location = new System.Drawing.Point(120, 72);
            this.hsTextBox5.Name = "hsTextBox5";
            this.hsTextBox5.Size = new System.Drawing.Size(300, 21);
            this.hsTextBox5.TabIndex = 3;
            this.hsTextBox5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbClientName
            // 
            this.tbClientName.Location = new System.Drawing.Point(120, 100);
            this.tbClientName.Name = "tbClientName";
            this.tbClientName.Size = new System.Drawing.Size(300, 21);
            this.tbClientName.TabIndex = 4;
            this.tbClientName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbPasswordPerson
            // 
            this.tbPasswordPerson.Location = new System.Drawing.Point(120, 128);
            this.tbPasswordPerson.Name = "tbPasswordPerson";
            this.tbPasswordPerson.PasswordChar = '*';
            this.tbPasswordPerson.Size = new System.Drawing.Size(300, 21);
            this.tbPasswordPerson.TabIndex = 5;
            this.tbPasswordPerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbSurePasswordPerson
            // 
            this.tbSurePasswordPerson.Location = new System.Drawing.Point(120, 156);
            this.tbSurePasswordPerson.Name = "tbSurePasswordPerson";
            this.tbSurePasswordPerson.PasswordChar = '*';
            this.tbSurePasswordPerson.Size = new System.Drawing.Size(300, 21);
            this.tbSurePasswordPerson.TabIndex = 6;
            this.tbSurePasswordPerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // cmbBranchNoPerson
            // 
            this.cmbBranchNoPerson.ComboBoxDropDown = Alnonex.Framework.EvviTor.ComboBoxDropDown.DropDown;
            this.cmbBranchNoPerson.FormattingEnabled = true;
            this.cmbBranchNoPerson.Location = new System.Drawing.Point(120, 16);
            this.cmbBranchNoPerson.Name = "cmbBranchNoPerson";
            this.cmbBranchNoPerson.Size = new System.Drawing.Size(300, 20);
            this.cmbBranchNoPerson.TabIndex = 1;
            this.cmbBranchNoPerson.VisibleColumnIndexs = "1";
            this.cmbBranchNoPerson.TextChanged += new System.EventHandler(this.cmbBranchNoPerson_TextChanged);
            this.cmbBranchNoPerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // lbSurePasswordPerson
            // 
            this.lbSurePasswordPerson.Location = new System.Drawing.Point(20, 155);
            this.lbSurePasswordPerson.Name = "lbSurePasswordPerson";
            this.lbSurePasswordPerson.Size = new System.Drawing.Size(100, 23);
            this.lbSurePasswordPerson.TabIndex = 5;
            this.lbSurePasswordPerson.Text = "确认密码：";
            this.lbSurePasswordPerson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbPasswordPerson
            // 
            this.lbPasswordPerson.Location = new System.Drawing.Point(20, 127);
            this.lbPasswordPerson.Name = "lbPasswordPerson";
            this.lbPasswordPerson.Size = new System.Drawing.Size(100, 23);
            this.lbPasswordPerson.TabIndex = 4;
            this.lbPasswordPerson.Text = "设置密码：";
            this.lbPasswordPerson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbClientName
            // 
            this.lbClientName.Location = new System.Drawing.Point(20, 99);
            this.lbClientName.Name = "lbClientName";
            this.lbClientName.Size = new System.Drawing.Size(100, 23);
            this.lbClientName.TabIndex = 3;
            this.lbClientName.Text = "会员姓名：";
            this.lbClientName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hsLabel3
            // 
            this.hsLabel3.Location = new System.Drawing.Point(20, 71);
            this.hsLabel3.Name = "hsLabel3";
            this.hsLabel3.Size = new System.Drawing.Size(100, 23);
            this.hsLabel3.TabIndex = 2;
            this.hsLabel3.Text = "推荐人：";
            this.hsLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbAgentPerson
            // 
            this.lbAgentPerson.Location = new System.Drawing.Point(20, 43);
            this.lbAgentPerson.Name = "lbAgentPerson";
            this.lbAgentPerson.Size = new System.Drawing.Size(100, 23);
            this.lbAgentPerson.TabIndex = 1;
            this.lbAgentPerson.Text = "经纪商：";
            this.lbAgentPerson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBranchNoPerson
            // 
            this.lbBranchNoPerson.Location = new System.Drawing.Point(20, 15);
            this.lbBranchNoPerson.Name = "lbBranchNoPerson";
            this.lbBranchNoPerson.Size = new System.Drawing.Size(100, 23);
            this.lbBranchNoPerson.TabIndex = 0;
            this.lbBranchNoPerson.Text = "经纪机构：";
            this.lbBranchNoPerson.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlInstitution
            // 
            this.pnlInstitution.Controls.Add(this.gpbBasicInfoInstitution);
            this.pnlInstitution.Controls.Add(this.btnCancelInstitution);
            this.pnlInstitution.Controls.Add(this.btnRegisterInstitution);
            this.pnlInstitution.Controls.Add(this.gpbContactInfoInstitution);
            this.pnlInstitution.Controls.Add(this.gpbIdentityInfoInstitution);
            this.pnlInstitution.Controls.Add(this.gpbBrokersInfo);
            this.pnlInstitution.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInstitution.Location = new System.Drawing.Point(0, 53);
            this.pnlInstitution.Name = "pnlInstitution";
            this.pnlInstitution.Size = new System.Drawing.Size(600, 547);
            this.pnlInstitution.TabIndex = 16;
            this.pnlInstitution.Visible = false;
            // 
            // gpbBasicInfoInstitution
            // 
            this.gpbBasicInfoInstitution.Controls.Add(this.hsLabel37);
            this.gpbBasicInfoInstitution.Controls.Add(this.hsLabel38);
            this.gpbBasicInfoInstitution.Controls.Add(this.hsLabel39);
            this.gpbBasicInfoInstitution.Controls.Add(this.tbClientNameInstitution);
            this.gpbBasicInfoInstitution.Controls.Add(this.tbSurePasswordInstitution);
            this.gpbBasicInfoInstitution.Controls.Add(this.tbPasswordInstitution);
            this.gpbBasicInfoInstitution.Controls.Add(this.lbSurePasswordInstitution);
            this.gpbBasicInfoInstitution.Controls.Add(this.lbPasswordInstitution);
            this.gpbBasicInfoInstitution.Controls.Add(this.lbClientNameInstitution);
            this.gpbBasicInfoInstitution.Location = new System.Drawing.Point(308, 10);
            this.gpbBasicInfoInstitution.Name = "gpbBasicInfoInstitution";
            this.gpbBasicInfoInstitution.Size = new System.Drawing.Size(280, 105);
            this.gpbBasicInfoInstitution.TabIndex = 16;
            this.gpbBasicInfoInstitution.TabStop = false;
            this.gpbBasicInfoInstitution.Text = "基本信息";
            // 
            // hsLabel37
            // 
            this.hsLabel37.CustomTheme = false;
            this.hsLabel37.ForeColor = System.Drawing.Color.Red;
            this.hsLabel37.Location = new System.Drawing.Point(265, 71);
            this.hsLabel37.Name = "hsLabel37";
            this.hsLabel37.Size = new System.Drawing.Size(10, 23);
            this.hsLabel37.TabIndex = 130;
            this.hsLabel37.Text = "*";
            this.hsLabel37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel38
            // 
            this.hsLabel38.CustomTheme = false;
            this.hsLabel38.ForeColor = System.Drawing.Color.Red;
            this.hsLabel38.Location = new System.Drawing.Point(265, 43);
            this.hsLabel38.Name = "hsLabel38";
            this.hsLabel38.Size = new System.Drawing.Size(10, 23);
            this.hsLabel38.TabIndex = 131;
            this.hsLabel38.Text = "*";
            this.hsLabel38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel39
            // 
            this.hsLabel39.CustomTheme = false;
            this.hsLabel39.ForeColor = System.Drawing.Color.Red;
            this.hsLabel39.Location = new System.Drawing.Point(265, 15);
            this.hsLabel39.Name = "hsLabel39";
            this.hsLabel39.Size = new System.Drawing.Size(10, 23);
            this.hsLabel39.TabIndex = 132;
            this.hsLabel39.Text = "*";
            this.hsLabel39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbClientNameInstitution
            // 
            this.tbClientNameInstitution.Location = new System.Drawing.Point(110, 16);
            this.tbClientNameInstitution.Name = "tbClientNameInstitution";
            this.tbClientNameInstitution.Size = new System.Drawing.Size(150, 21);
            this.tbClientNameInstitution.TabIndex = 4;
            this.tbClientNameInstitution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbSurePasswordInstitution
            // 
            this.tbSurePasswordInstitution.Location = new System.Drawing.Point(110, 72);
            this.tbSurePasswordInstitution.Name = "tbSurePasswordInstitution";
            this.tbSurePasswordInstitution.PasswordChar = '*';
            this.tbSurePasswordInstitution.Size = new System.Drawing.Size(150, 21);
            this.tbSurePasswordInstitution.TabIndex = 6;
            this.tbSurePasswordInstitution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbPasswordInstitution
            // 
            this.tbPasswordInstitution.Location = new System.Drawing.Point(110, 44);
            this.tbPasswordInstitution.Name = "tbPasswordInstitution";
            this.tbPasswordInstitution.PasswordChar = '*';
            this.tbPasswordInstitution.Size = new System.Drawing.Size(150, 21);
            this.tbPasswordInstitution.TabIndex = 5;
            this.tbPasswordInstitution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // lbSurePasswordInstitution
            // 
            this.lbSurePasswordInstitution.Location = new System.Drawing.Point(10, 71);
            this.lbSurePasswordInstitution.Name = "lbSurePasswordInstitution";
            this.lbSurePasswordInstitution.Size = new System.Drawing.Size(100, 23);
            this.lbSurePasswordInstitution.TabIndex = 2;
            this.lbSurePasswordInstitution.Text = "确认密码：";
            this.lbSurePasswordInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbPasswordInstitution
            // 
            this.lbPasswordInstitution.Location = new System.Drawing.Point(10, 43);
            this.lbPasswordInstitution.Name = "lbPasswordInstitution";
            this.lbPasswordInstitution.Size = new System.Drawing.Size(100, 23);
            this.lbPasswordInstitution.TabIndex = 1;
            this.lbPasswordInstitution.Text = "设置密码：";
            this.lbPasswordInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbClientNameInstitution
            // 
            this.lbClientNameInstitution.Location = new System.Drawing.Point(10, 15);
            this.lbClientNameInstitution.Name = "lbClientNameInstitution";
            this.lbClientNameInstitution.Size = new System.Drawing.Size(100, 23);
            this.lbClientNameInstitution.TabIndex = 0;
            this.lbClientNameInstitution.Text = "机构全称：";
            this.lbClientNameInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancelInstitution
            // 
            this.btnCancelInstitution.CausesValidation = false;
            this.btnCancelInstitution.Location = new System.Drawing.Point(460, 500);
            this.btnCancelInstitution.Name = "btnCancelInstitution";
            this.btnCancelInstitution.Size = new System.Drawing.Size(90, 30);
            this.btnCancelInstitution.TabIndex = 20;
            this.btnCancelInstitution.Text = "取消";
            this.btnCancelInstitution.UseVisualStyleBackColor = false;
            this.btnCancelInstitution.Click += new System.EventHandler(this.btnCancelInstitution_Click);
            // 
            // btnRegisterInstitution
            // 
            this.btnRegisterInstitution.Location = new System.Drawing.Point(350, 500);
            this.btnRegisterInstitution.Name = "btnRegisterInstitution";
            this.btnRegisterInstitution.Size = new System.Drawing.Size(90, 30);
            this.btnRegisterInstitution.TabIndex = 19;
            this.btnRegisterInstitution.Text = "立即注册";
            this.btnRegisterInstitution.UseVisualStyleBackColor = false;
            this.btnRegisterInstitution.Click += new System.EventHandler(this.btnRegisterInstitution_Click);
            this.btnRegisterInstitution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // gpbContactInfoInstitution
            // 
            this.gpbContactInfoInstitution.Controls.Add(this.hsLabel49);
            this.gpbContactInfoInstitution.Controls.Add(this.tbRelationName);
            this.gpbContactInfoInstitution.Controls.Add(this.hsLabel48);
            this.gpbContactInfoInstitution.Controls.Add(this.lbRelationName);
            this.gpbContactInfoInstitution.Controls.Add(this.hsLabel47);
            this.gpbContactInfoInstitution.Controls.Add(this.btnVerifyCodeInstitution);
            this.gpbContactInfoInstitution.Controls.Add(this.hsLabel46);
            this.gpbContactInfoInstitution.Controls.Add(this.tbEmailInstitution);
            this.gpbContactInfoInstitution.Controls.Add(this.tbAddressInstitution);
            this.gpbContactInfoInstitution.Controls.Add(this.tbMobileTelInstitution);
            this.gpbContactInfoInstitution.Controls.Add(this.tbVerifyCodeInstitution);
            this.gpbContactInfoInstitution.Controls.Add(this.lbVerifyCodeInstitution);
            this.gpbContactInfoInstitution.Controls.Add(this.lbMobileTelInstitution);
            this.gpbContactInfoInstitution.Controls.Add(this.lbAddressInstitution);
            this.gpbContactInfoInstitution.Controls.Add(this.lbEmailInstitution);
            this.gpbContactInfoInstitution.Location = new System.Drawing.Point(12, 330);
            this.gpbContactInfoInstitution.Name = "gpbContactInfoInstitution";
            this.gpbContactInfoInstitution.Size = new System.Drawing.Size(576, 160);
            this.gpbContactInfoInstitution.TabIndex = 2;
            this.gpbContactInfoInstitution.TabStop = false;
            this.gpbContactInfoInstitution.Text = "联系信息";
            // 
            // hsLabel49
            // 
            this.hsLabel49.CustomTheme = false;
            this.hsLabel49.ForeColor = System.Drawing.Color.Red;
            this.hsLabel49.Location = new System.Drawing.Point(425, 127);
            this.hsLabel49.Name = "hsLabel49";
            this.hsLabel49.Size = new System.Drawing.Size(10, 23);
            this.hsLabel49.TabIndex = 136;
            this.hsLabel49.Text = "*";
            this.hsLabel49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbRelationName
            // 
            this.tbRelationName.Location = new System.Drawing.Point(120, 16);
            this.tbRelationName.Name = "tbRelationName";
            this.tbRelationName.Size = new System.Drawing.Size(300, 21);
            this.tbRelationName.TabIndex = 13;
            this.tbRelationName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // hsLabel48
            // 
            this.hsLabel48.CustomTheme = false;
            this.hsLabel48.ForeColor = System.Drawing.Color.Red;
            this.hsLabel48.Location = new System.Drawing.Point(425, 99);
            this.hsLabel48.Name = "hsLabel48";
            this.hsLabel48.Size = new System.Drawing.Size(10, 23);
            this.hsLabel48.TabIndex = 135;
            this.hsLabel48.Text = "*";
            this.hsLabel48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRelationName
            // 
            this.lbRelationName.Location = new System.Drawing.Point(20, 15);
            this.lbRelationName.Name = "lbRelationName";
            this.lbRelationName.Size = new System.Drawing.Size(100, 23);
            this.lbRelationName.TabIndex = 118;
            this.lbRelationName.Text = "联系人：";
            this.lbRelationName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hsLabel47
            // 
            this.hsLabel47.CustomTheme = false;
            this.hsLabel47.ForeColor = System.Drawing.Color.Red;
            this.hsLabel47.Location = new System.Drawing.Point(425, 43);
            this.hsLabel47.Name = "hsLabel47";
            this.hsLabel47.Size = new System.Drawing.Size(10, 23);
            this.hsLabel47.TabIndex = 134;
            this.hsLabel47.Text = "*";
            this.hsLabel47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnVerifyCodeInstitution
            // 
            this.btnVerifyCodeInstitution.BackColor = System.Drawing.Color.FromArgb(132, 168, 215);
            this.btnVerifyCodeInstitution.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnVerifyCodeInstitution.CustomTheme = false;
            this.btnVerifyCodeInstitution.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnVerifyCodeInstitution.FlatAppearance.BorderSize = 0;
            this.btnVerifyCodeInstitution.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerifyCodeInstitution.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVerifyCodeInstitution.ForeColor = System.Drawing.Color.White;
            this.btnVerifyCodeInstitution.Location = new System.Drawing.Point(260, 126);
            this.btnVerifyCodeInstitution.Name = "btnVerifyCodeInstitution";
            this.btnVerifyCodeInstitution.Size = new System.Drawing.Size(160, 25);
            this.btnVerifyCodeInstitution.TabIndex = 17;
            this.btnVerifyCodeInstitution.Tag = "false";
            this.btnVerifyCodeInstitution.Text = "获取验证码";
            this.btnVerifyCodeInstitution.UseVisualStyleBackColor = false;
            this.btnVerifyCodeInstitution.Click += new System.EventHandler(this.btnVerifyCode_Click);
            this.btnVerifyCodeInstitution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // hsLabel46
            // 
            this.hsLabel46.CustomTheme = false;
            this.hsLabel46.ForeColor = System.Drawing.Color.Red;
            this.hsLabel46.Location = new System.Drawing.Point(425, 15);
            this.hsLabel46.Name = "hsLabel46";
            this.hsLabel46.Size = new System.Drawing.Size(10, 23);
            this.hsLabel46.TabIndex = 133;
            this.hsLabel46.Text = "*";
            this.hsLabel46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbEmailInstitution
            // 
            this.tbEmailInstitution.Location = new System.Drawing.Point(120, 44);
            this.tbEmailInstitution.Name = "tbEmailInstitution";
            this.tbEmailInstitution.Size = new System.Drawing.Size(300, 21);
            this.tbEmailInstitution.TabIndex = 14;
            this.tbEmailInstitution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbAddressInstitution
            // 
            this.tbAddressInstitution.Location = new System.Drawing.Point(120, 72);
            this.tbAddressInstitution.Name = "tbAddressInstitution";
            this.tbAddressInstitution.Size = new System.Drawing.Size(300, 21);
            this.tbAddressInstitution.TabIndex = 15;
            this.tbAddressInstitution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbMobileTelInstitution
            // 
            this.tbMobileTelInstitution.Location = new System.Drawing.Point(120, 100);
            this.tbMobileTelInstitution.Name = "tbMobileTelInstitution";
            this.tbMobileTelInstitution.Size = new System.Drawing.Size(300, 21);
            this.tbMobileTelInstitution.TabIndex = 16;
            this.tbMobileTelInstitution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            this.tbMobileTelInstitution.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Mobile_KeyPress);
            // 
            // tbVerifyCodeInstitution
            // 
            this.tbVerifyCodeInstitution.Location = new System.Drawing.Point(120, 128);
            this.tbVerifyCodeInstitution.Name = "tbVerifyCodeInstitution";
            this.tbVerifyCodeInstitution.Size = new System.Drawing.Size(134, 21);
            this.tbVerifyCodeInstitution.TabIndex = 18;
            this.tbVerifyCodeInstitution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // lbVerifyCodeInstitution
            // 
            this.lbVerifyCodeInstitution.Location = new System.Drawing.Point(20, 127);
            this.lbVerifyCodeInstitution.Name = "lbVerifyCodeInstitution";
            this.lbVerifyCodeInstitution.Size = new System.Drawing.Size(100, 23);
            this.lbVerifyCodeInstitution.TabIndex = 15;
            this.lbVerifyCodeInstitution.Text = "手机验证码：";
            this.lbVerifyCodeInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMobileTelInstitution
            // 
            this.lbMobileTelInstitution.Location = new System.Drawing.Point(20, 99);
            this.lbMobileTelInstitution.Name = "lbMobileTelInstitution";
            this.lbMobileTelInstitution.Size = new System.Drawing.Size(100, 23);
            this.lbMobileTelInstitution.TabIndex = 14;
            this.lbMobileTelInstitution.Text = "移动电话：";
            this.lbMobileTelInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbAddressInstitution
            // 
            this.lbAddressInstitution.Location = new System.Drawing.Point(20, 71);
            this.lbAddressInstitution.Name = "lbAddressInstitution";
            this.lbAddressInstitution.Size = new System.Drawing.Size(100, 23);
            this.lbAddressInstitution.TabIndex = 13;
            this.lbAddressInstitution.Text = "联系地址：";
            this.lbAddressInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbEmailInstitution
            // 
            this.lbEmailInstitution.Location = new System.Drawing.Point(20, 43);
            this.lbEmailInstitution.Name = "lbEmailInstitution";
            this.lbEmailInstitution.Size = new System.Drawing.Size(100, 23);
            this.lbEmailInstitution.TabIndex = 12;
            this.lbEmailInstitution.Text = "电子邮件：";
            this.lbEmailInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gpbIdentityInfoInstitution
            // 
            this.gpbIdentityInfoInstitution.Controls.Add(this.hsLabel45);
            this.gpbIdentityInfoInstitution.Controls.Add(this.hsLabel44);
            this.gpbIdentityInfoInstitution.Controls.Add(this.hsLabel43);
            this.gpbIdentityInfoInstitution.Controls.Add(this.hsLabel36);
            this.gpbIdentityInfoInstitution.Controls.Add(this.hsLabel35);
            this.gpbIdentityInfoInstitution.Controls.Add(this.tbBusinessLicence);
            this.gpbIdentityInfoInstitution.Controls.Add(this.tbInstreprIdNo);
            this.gpbIdentityInfoInstitution.Controls.Add(this.lbInstreprIdNo);
            this.gpbIdentityInfoInstitution.Controls.Add(this.tbInstreprName);
            this.gpbIdentityInfoInstitution.Controls.Add(this.lbInstreprName);
            this.gpbIdentityInfoInstitution.Controls.Add(this.hsLabel21);
            this.gpbIdentityInfoInstitution.Controls.Add(this.btnBusinessLicense);
            this.gpbIdentityInfoInstitution.Controls.Add(this.tbOrganCode);
            this.gpbIdentityInfoInstitution.Controls.Add(this.cmbInstreprIdKind);
            this.gpbIdentityInfoInstitution.Controls.Add(this.lbBusinessLicense);
            this.gpbIdentityInfoInstitution.Controls.Add(this.lbBusinessLicenceNo);
            this.gpbIdentityInfoInstitution.Controls.Add(this.lbOrganCode);
            this.gpbIdentityInfoInstitution.Controls.Add(this.lbInstreprIdKind);
            this.gpbIdentityInfoInstitution.Location = new System.Drawing.Point(12, 125);
            this.gpbIdentityInfoInstitution.Name = "gpbIdentityInfoInstitution";
            this.gpbIdentityInfoInstitution.Size = new System.Drawing.Size(576, 195);
            this.gpbIdentityInfoInstitution.TabIndex = 1;
            this.gpbIdentityInfoInstitution.TabStop = false;
            this.gpbIdentityInfoInstitution.Text = "身份信息";
            // 
            // hsLabel45
            // 
            this.hsLabel45.CustomTheme = false;
            this.hsLabel45.ForeColor = System.Drawing.Color.Red;
            this.hsLabel45.Location = new System.Drawing.Point(425, 127);
            this.hsLabel45.Name = "hsLabel45";
            this.hsLabel45.Size = new System.Drawing.Size(10, 23);
            this.hsLabel45.TabIndex = 132;
            this.hsLabel45.Text = "*";
            this.hsLabel45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel44
            // 
            this.hsLabel44.CustomTheme = false;
            this.hsLabel44.ForeColor = System.Drawing.Color.Red;
            this.hsLabel44.Location = new System.Drawing.Point(425, 99);
            this.hsLabel44.Name = "hsLabel44";
            this.hsLabel44.Size = new System.Drawing.Size(10, 23);
            this.hsLabel44.TabIndex = 131;
            this.hsLabel44.Text = "*";
            this.hsLabel44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel43
            // 
            this.hsLabel43.CustomTheme = false;
            this.hsLabel43.ForeColor = System.Drawing.Color.Red;
            this.hsLabel43.Location = new System.Drawing.Point(425, 71);
            this.hsLabel43.Name = "hsLabel43";
            this.hsLabel43.Size = new System.Drawing.Size(10, 23);
            this.hsLabel43.TabIndex = 130;
            this.hsLabel43.Text = "*";
            this.hsLabel43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel36
            // 
            this.hsLabel36.CustomTheme = false;
            this.hsLabel36.ForeColor = System.Drawing.Color.Red;
            this.hsLabel36.Location = new System.Drawing.Point(425, 43);
            this.hsLabel36.Name = "hsLabel36";
            this.hsLabel36.Size = new System.Drawing.Size(10, 23);
            this.hsLabel36.TabIndex = 129;
            this.hsLabel36.Text = "*";
            this.hsLabel36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel35
            // 
            this.hsLabel35.CustomTheme = false;
            this.hsLabel35.ForeColor = System.Drawing.Color.Red;
            this.hsLabel35.Location = new System.Drawing.Point(425, 15);
            this.hsLabel35.Name = "hsLabel35";
            this.hsLabel35.Size = new System.Drawing.Size(10, 23);
            this.hsLabel35.TabIndex = 128;
            this.hsLabel35.Text = "*";
            this.hsLabel35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbBusinessLicence
            // 
            this.tbBusinessLicence.Location = new System.Drawing.Point(120, 128);
            this.tbBusinessLicence.Name = "tbBusinessLicence";
            this.tbBusinessLicence.Size = new System.Drawing.Size(300, 21);
            this.tbBusinessLicence.TabIndex = 11;
            this.tbBusinessLicence.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbInstreprIdNo
            // 
            this.tbInstreprIdNo.Location = new System.Drawing.Point(120, 72);
            this.tbInstreprIdNo.Name = "tbInstreprIdNo";
            this.tbInstreprIdNo.Size = new System.Drawing.Size(300, 21);
            this.tbInstreprIdNo.TabIndex = 9;
            this.tbInstreprIdNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // lbInstreprIdNo
            // 
            this.lbInstreprIdNo.Location = new System.Drawing.Point(20, 71);
            this.lbInstreprIdNo.Name = "lbInstreprIdNo";
            this.lbInstreprIdNo.Size = new System.Drawing.Size(100, 23);
            this.lbInstreprIdNo.TabIndex = 125;
            this.lbInstreprIdNo.Text = "法人证件号码：";
            this.lbInstreprIdNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbInstreprName
            // 
            this.tbInstreprName.Location = new System.Drawing.Point(120, 16);
            this.tbInstreprName.Name = "tbInstreprName";
            this.tbInstreprName.Size = new System.Drawing.Size(300, 21);
            this.tbInstreprName.TabIndex = 7;
            this.tbInstreprName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // lbInstreprName
            // 
            this.lbInstreprName.Location = new System.Drawing.Point(20, 15);
            this.lbInstreprName.Name = "lbInstreprName";
            this.lbInstreprName.Size = new System.Drawing.Size(100, 23);
            this.lbInstreprName.TabIndex = 123;
            this.lbInstreprName.Text = "法人代表：";
            this.lbInstreprName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hsLabel21
            // 
            this.hsLabel21.CustomTheme = false;
            this.hsLabel21.ForeColor = System.Drawing.Color.Red;
            this.hsLabel21.Location = new System.Drawing.Point(285, 155);
            this.hsLabel21.Name = "hsLabel21";
            this.hsLabel21.Size = new System.Drawing.Size(220, 23);
            this.hsLabel21.TabIndex = 122;
            this.hsLabel21.Text = "* 仅支持jpg格式且不大于500kb的照片";
            this.hsLabel21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnBusinessLicense
            // 
            this.btnBusinessLicense.BackColor = System.Drawing.Color.FromArgb(132, 168, 215);
            this.btnBusinessLicense.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBusinessLicense.CustomTheme = false;
            this.btnBusinessLicense.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnBusinessLicense.FlatAppearance.BorderSize = 0;
            this.btnBusinessLicense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBusinessLicense.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBusinessLicense.ForeColor = System.Drawing.Color.White;
            this.btnBusinessLicense.Location = new System.Drawing.Point(120, 155);
            this.btnBusinessLicense.Name = "btnBusinessLicense";
            this.btnBusinessLicense.Size = new System.Drawing.Size(160, 23);
            this.btnBusinessLicense.TabIndex = 12;
            this.btnBusinessLicense.Tag = "false";
            this.btnBusinessLicense.Text = "请选择照片";
            this.btnBusinessLicense.UseVisualStyleBackColor = false;
            this.btnBusinessLicense.Click += new System.EventHandler(this.btnBusinessLicense_Click);
            this.btnBusinessLicense.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // tbOrganCode
            // 
            this.tbOrganCode.Location = new System.Drawing.Point(120, 100);
            this.tbOrganCode.Name = "tbOrganCode";
            this.tbOrganCode.Size = new System.Drawing.Size(300, 21);
            this.tbOrganCode.TabIndex = 10;
            this.tbOrganCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // cmbInstreprIdKind
            // 
            this.cmbInstreprIdKind.ComboBoxDropDown = Alnonex.Framework.EvviTor.ComboBoxDropDown.DropDown;
            this.cmbInstreprIdKind.FormattingEnabled = true;
            this.cmbInstreprIdKind.Location = new System.Drawing.Point(120, 44);
            this.cmbInstreprIdKind.Name = "cmbInstreprIdKind";
            this.cmbInstreprIdKind.Size = new System.Drawing.Size(300, 20);
            this.cmbInstreprIdKind.TabIndex = 8;
            this.cmbInstreprIdKind.VisibleColumnIndexs = "1";
            this.cmbInstreprIdKind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // lbBusinessLicense
            // 
            this.lbBusinessLicense.Location = new System.Drawing.Point(20, 155);
            this.lbBusinessLicense.Name = "lbBusinessLicense";
            this.lbBusinessLicense.Size = new System.Drawing.Size(100, 23);
            this.lbBusinessLicense.TabIndex = 11;
            this.lbBusinessLicense.Text = "营业执照正本：";
            this.lbBusinessLicense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBusinessLicenceNo
            // 
            this.lbBusinessLicenceNo.Location = new System.Drawing.Point(20, 127);
            this.lbBusinessLicenceNo.Name = "lbBusinessLicenceNo";
            this.lbBusinessLicenceNo.Size = new System.Drawing.Size(100, 23);
            this.lbBusinessLicenceNo.TabIndex = 10;
            this.lbBusinessLicenceNo.Text = "营业执照号码：";
            this.lbBusinessLicenceNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbOrganCode
            // 
            this.lbOrganCode.Location = new System.Drawing.Point(20, 99);
            this.lbOrganCode.Name = "lbOrganCode";
            this.lbOrganCode.Size = new System.Drawing.Size(100, 23);
            this.lbOrganCode.TabIndex = 9;
            this.lbOrganCode.Text = "组织机构代码：";
            this.lbOrganCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbInstreprIdKind
            // 
            this.lbInstreprIdKind.Location = new System.Drawing.Point(20, 43);
            this.lbInstreprIdKind.Name = "lbInstreprIdKind";
            this.lbInstreprIdKind.Size = new System.Drawing.Size(100, 23);
            this.lbInstreprIdKind.TabIndex = 8;
            this.lbInstreprIdKind.Text = "法人证件类型：";
            this.lbInstreprIdKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gpbBrokersInfo
            // 
            this.gpbBrokersInfo.Controls.Add(this.cmbAgentInstitution);
            this.gpbBrokersInfo.Controls.Add(this.hsLabel41);
            this.gpbBrokersInfo.Controls.Add(this.hsLabel42);
            this.gpbBrokersInfo.Controls.Add(this.hsTextBox16);
            this.gpbBrokersInfo.Controls.Add(this.cmbBranchNoInstitution);
            this.gpbBrokersInfo.Controls.Add(this.hsLabel30);
            this.gpbBrokersInfo.Controls.Add(this.lbAgentInstitution);
            this.gpbBrokersInfo.Controls.Add(this.lbBranchNoInstitution);
            this.gpbBrokersInfo.Location = new System.Drawing.Point(12, 10);
            this.gpbBrokersInfo.Name = "gpbBrokersInfo";
            this.gpbBrokersInfo.Size = new System.Drawing.Size(280, 105);
            this.gpbBrokersInfo.TabIndex = 0;
            this.gpbBrokersInfo.TabStop = false;
            this.gpbBrokersInfo.Text = "经纪商信息";
            // 
            // cmbAgentInstitution
            // 
            this.cmbAgentInstitution.ComboBoxDropDown = Alnonex.Framework.EvviTor.ComboBoxDropDown.DropDown;
            this.cmbAgentInstitution.FormattingEnabled = true;
            this.cmbAgentInstitution.Location = new System.Drawing.Point(110, 44);
            this.cmbAgentInstitution.Name = "cmbAgentInstitution";
            this.cmbAgentInstitution.Size = new System.Drawing.Size(150, 20);
            this.cmbAgentInstitution.TabIndex = 2;
            this.cmbAgentInstitution.VisibleColumnIndexs = "2";
            this.cmbAgentInstitution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // hsLabel41
            // 
            this.hsLabel41.CustomTheme = false;
            this.hsLabel41.ForeColor = System.Drawing.Color.Red;
            this.hsLabel41.Location = new System.Drawing.Point(265, 43);
            this.hsLabel41.Name = "hsLabel41";
            this.hsLabel41.Size = new System.Drawing.Size(10, 23);
            this.hsLabel41.TabIndex = 134;
            this.hsLabel41.Text = "*";
            this.hsLabel41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsLabel42
            // 
            this.hsLabel42.CustomTheme = false;
            this.hsLabel42.ForeColor = System.Drawing.Color.Red;
            this.hsLabel42.Location = new System.Drawing.Point(265, 15);
            this.hsLabel42.Name = "hsLabel42";
            this.hsLabel42.Size = new System.Drawing.Size(10, 23);
            this.hsLabel42.TabIndex = 135;
            this.hsLabel42.Text = "*";
            this.hsLabel42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hsTextBox16
            // 
            this.hsTextBox16.Location = new System.Drawing.Point(110, 72);
            this.hsTextBox16.Name = "hsTextBox16";
            this.hsTextBox16.Size = new System.Drawing.Size(150, 21);
            this.hsTextBox16.TabIndex = 3;
            this.hsTextBox16.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // cmbBranchNoInstitution
            // 
            this.cmbBranchNoInstitution.ComboBoxDropDown = Alnonex.Framework.EvviTor.ComboBoxDropDown.DropDown;
            this.cmbBranchNoInstitution.FormattingEnabled = true;
            this.cmbBranchNoInstitution.Location = new System.Drawing.Point(110, 16);
            this.cmbBranchNoInstitution.Name = "cmbBranchNoInstitution";
            this.cmbBranchNoInstitution.Size = new System.Drawing.Size(150, 20);
            this.cmbBranchNoInstitution.TabIndex = 1;
            this.cmbBranchNoInstitution.VisibleColumnIndexs = "1";
            this.cmbBranchNoInstitution.TextChanged += new System.EventHandler(this.cmbBranchNoInstitution_TextChanged);
            this.cmbBranchNoInstitution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Controls_KeyDown);
            // 
            // hsLabel30
            // 
            this.hsLabel30.Location = new System.Drawing.Point(10, 71);
            this.hsLabel30.Name = "hsLabel30";
            this.hsLabel30.Size = new System.Drawing.Size(100, 23);
            this.hsLabel30.TabIndex = 2;
            this.hsLabel30.Text = "推荐人：";
            this.hsLabel30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbAgentInstitution
            // 
            this.lbAgentInstitution.Location = new System.Drawing.Point(10, 43);
            this.lbAgentInstitution.Name = "lbAgentInstitution";
            this.lbAgentInstitution.Size = new System.Drawing.Size(100, 23);
            this.lbAgentInstitution.TabIndex = 1;
            this.lbAgentInstitution.Text = "经纪商：";
            this.lbAgentInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBranchNoInstitution
            // 
            this.lbBranchNoInstitution.Location = new System.Drawing.Point(10, 15);
            this.lbBranchNoInstitution.Name = "lbBranchNoInstitution";
            this.lbBranchNoInstitution.Size = new System.Drawing.Size(100, 23);
            this.lbBranchNoInstitution.TabIndex = 0;
            this.lbBranchNoInstitution.Text = "经纪机构：";
            this.lbBranchNoInstitution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 600);
            this.ControlBox = false;
            this.Controls.Add(this.pnlPerson);
            this.Controls.Add(this.pnlInstitution);
            this.Controls.Add(this.hsPnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRegister";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.hsPnlTop.ResumeLayout(false);
            this.hsPnlTop.PerformLayout();
            this.pnlPerson.ResumeLayout(false);
            this.gpbContactInfoPerson.ResumeLayout(false);
            this.gpbContactInfoPerson.PerformLayout();
            this.gpbIdentityInfoPerson.ResumeLayout(false);
            this.gpbIdentityInfoPerson.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdKind)).EndInit();
            this.gpbBasicInfoPerson.ResumeLayout(false);
            this.gpbBasicInfoPerson.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAgentPerson)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBranchNoPerson)).EndInit();
            this.pnlInstitution.ResumeLayout(false);
            this.gpbBasicInfoInstitution.ResumeLayout(false);
            this.gpbBasicInfoInstitution.PerformLayout();
            this.gpbContactInfoInstitution.ResumeLayout(false);
            this.gpbContactInfoInstitution.PerformLayout();
            this.gpbIdentityInfoInstitution.ResumeLayout(false);
            this.gpbIdentityInfoInstitution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInstreprIdKind)).EndInit();
            this.gpbBrokersInfo.ResumeLayout(false);
            this.gpbBrokersInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAgentInstitution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBranchNoInstitution)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Button btnInstitutionRegister;
        private System.Windows.Forms.Label lbInstitution;
        private System.Windows.Forms.Button btnPersonRegister;
        private System.Windows.Forms.Label lbPersion;
        private Alnonex.Framework.EvviTor.hsPanel hsPnlTop;
        private Alnonex.Framework.EvviTor.hsPanel pnlPerson;
        private Alnonex.Framework.EvviTor.hsButton btnCancelPerson;
        private Alnonex.Framework.EvviTor.hsButton btnRegisterPerson;
        private Alnonex.Framework.EvviTor.hsGroupBox gpbContactInfoPerson;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel60;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel59;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel58;
        private Alnonex.Framework.EvviTor.hsButton btnVerifyCodePerson;
        private Alnonex.Framework.EvviTor.hsTextBox tbEmailPerson;
        private Alnonex.Framework.EvviTor.hsTextBox tbAddressPerson;
        private Alnonex.Framework.EvviTor.hsTextBox tbMobileTelPerson;
        private Alnonex.Framework.EvviTor.hsTextBox tbVerifyCodePerson;
        private Alnonex.Framework.EvviTor.hsLabel lbVerifyCodePerson;
        private Alnonex.Framework.EvviTor.hsLabel lbMobileTelPerson;
        private Alnonex.Framework.EvviTor.hsLabel lbAddressPerson;
        private Alnonex.Framework.EvviTor.hsLabel lbEmailPerson;
        private Alnonex.Framework.EvviTor.hsGroupBox gpbIdentityInfoPerson;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel57;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel56;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel16;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel15;
        private Alnonex.Framework.EvviTor.hsButton btnIDcardBack;
        private Alnonex.Framework.EvviTor.hsButton btnIDcardFront;
        private Alnonex.Framework.EvviTor.hsTextBox tbIdNo;
        private Alnonex.Framework.EvviTor.hsComboBox cmbIdKind;
        private Alnonex.Framework.EvviTor.hsLabel lbIDcardBack;
        private Alnonex.Framework.EvviTor.hsLabel lbIDcardFront;
        private Alnonex.Framework.EvviTor.hsLabel lbIdNo;
        private Alnonex.Framework.EvviTor.hsLabel lbIdKind;
        private Alnonex.Framework.EvviTor.hsGroupBox gpbBasicInfoPerson;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel55;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel54;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel53;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel51;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel50;
        private Alnonex.Framework.EvviTor.hsTextBox hsTextBox5;
        private Alnonex.Framework.EvviTor.hsTextBox tbClientName;
        private Alnonex.Framework.EvviTor.hsTextBox tbPasswordPerson;
        private Alnonex.Framework.EvviTor.hsTextBox tbSurePasswordPerson;
        private Alnonex.Framework.EvviTor.hsComboBox cmbBranchNoPerson;
        private Alnonex.Framework.EvviTor.hsLabel lbSurePasswordPerson;
        private Alnonex.Framework.EvviTor.hsLabel lbPasswordPerson;
        private Alnonex.Framework.EvviTor.hsLabel lbClientName;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel3;
        private Alnonex.Framework.EvviTor.hsLabel lbAgentPerson;
        private Alnonex.Framework.EvviTor.hsLabel lbBranchNoPerson;
        private Alnonex.Framework.EvviTor.hsPanel pnlInstitution;
        private Alnonex.Framework.EvviTor.hsGroupBox gpbBasicInfoInstitution;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel37;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel38;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel39;
        private Alnonex.Framework.EvviTor.hsTextBox tbClientNameInstitution;
        private Alnonex.Framework.EvviTor.hsTextBox tbSurePasswordInstitution;
        private Alnonex.Framework.EvviTor.hsTextBox tbPasswordInstitution;
        private Alnonex.Framework.EvviTor.hsLabel lbSurePasswordInstitution;
        private Alnonex.Framework.EvviTor.hsLabel lbPasswordInstitution;
        private Alnonex.Framework.EvviTor.hsLabel lbClientNameInstitution;
        private Alnonex.Framework.EvviTor.hsButton btnCancelInstitution;
        private Alnonex.Framework.EvviTor.hsButton btnRegisterInstitution;
        private Alnonex.Framework.EvviTor.hsGroupBox gpbContactInfoInstitution;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel49;
        private Alnonex.Framework.EvviTor.hsTextBox tbRelationName;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel48;
        private Alnonex.Framework.EvviTor.hsLabel lbRelationName;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel47;
        private Alnonex.Framework.EvviTor.hsButton btnVerifyCodeInstitution;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel46;
        private Alnonex.Framework.EvviTor.hsTextBox tbEmailInstitution;
        private Alnonex.Framework.EvviTor.hsTextBox tbAddressInstitution;
        private Alnonex.Framework.EvviTor.hsTextBox tbMobileTelInstitution;
        private Alnonex.Framework.EvviTor.hsTextBox tbVerifyCodeInstitution;
        private Alnonex.Framework.EvviTor.hsLabel lbVerifyCodeInstitution;
        private Alnonex.Framework.EvviTor.hsLabel lbMobileTelInstitution;
        private Alnonex.Framework.EvviTor.hsLabel lbAddressInstitution;
        private Alnonex.Framework.EvviTor.hsLabel lbEmailInstitution;
        private Alnonex.Framework.EvviTor.hsGroupBox gpbIdentityInfoInstitution;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel45;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel44;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel43;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel36;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel35;
        private Alnonex.Framework.EvviTor.hsTextBox tbBusinessLicence;
        private Alnonex.Framework.EvviTor.hsTextBox tbInstreprIdNo;
        private Alnonex.Framework.EvviTor.hsLabel lbInstreprIdNo;
        private Alnonex.Framework.EvviTor.hsTextBox tbInstreprName;
        private Alnonex.Framework.EvviTor.hsLabel lbInstreprName;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel21;
        private Alnonex.Framework.EvviTor.hsButton btnBusinessLicense;
        private Alnonex.Framework.EvviTor.hsTextBox tbOrganCode;
        private Alnonex.Framework.EvviTor.hsComboBox cmbInstreprIdKind;
        private Alnonex.Framework.EvviTor.hsLabel lbBusinessLicense;
        private Alnonex.Framework.EvviTor.hsLabel lbBusinessLicenceNo;
        private Alnonex.Framework.EvviTor.hsLabel lbOrganCode;
        private Alnonex.Framework.EvviTor.hsLabel lbInstreprIdKind;
        private Alnonex.Framework.EvviTor.hsGroupBox gpbBrokersInfo;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel41;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel42;
        private Alnonex.Framework.EvviTor.hsTextBox hsTextBox16;
        private Alnonex.Framework.EvviTor.hsComboBox cmbBranchNoInstitution;
        private Alnonex.Framework.EvviTor.hsLabel hsLabel30;
        private Alnonex.Framework.EvviTor.hsLabel lbAgentInstitution;
        private Alnonex.Framework.EvviTor.hsLabel lbBranchNoInstitution;
        private Alnonex.Framework.EvviTor.hsComboBox cmbAgentPerson;
        private Alnonex.Framework.EvviTor.hsComboBox cmbAgentInstitution;
    }
}
