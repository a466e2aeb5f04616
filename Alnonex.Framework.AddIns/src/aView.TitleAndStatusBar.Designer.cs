using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Alnonex.Framework.Communication;
using System.Drawing;
using Microsoft.VisualBasic;
using Alnonex.Framework.Quote;
using System.Drawing.Printing;
using Alnonex.Framework.AddIns.Properties;
using Alnonex.Framework.EvviTor;

namespace Alnonex.Framework.AddIns
{
public partial class aView : Alnonex.Framework.UIFrame.AddInPartBase
{
    private void InitializeComponentPart18()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Alnonex.Framework.AddIns.aView));
        this.btnLeftInvestorBuy.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLeftInvestorBuy.Appearance.Options.UseFont = true;
        this.btnLeftInvestorBuy.Caption = "投资者买入";
        this.btnLeftInvestorBuy.Name = "btnLeftInvestorBuy";
        this.btnLeftInvestorBuy.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftInvestorBuy_LinkClicked);
        // 
        // btnLeftInvestorSell
        // 
        this.btnLeftInvestorSell.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLeftInvestorSell.Appearance.Options.UseFont = true;
        this.btnLeftInvestorSell.Caption = "投资者卖出";
        this.btnLeftInvestorSell.Name = "btnLeftInvestorSell";
        this.btnLeftInvestorSell.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftInvestorSell_LinkClicked);
        // 
        // btnLeftMakerBuy
        // 
        this.btnLeftMakerBuy.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLeftMakerBuy.Appearance.Options.UseFont = true;
        this.btnLeftMakerBuy.Caption = "做市商买卖";
        this.btnLeftMakerBuy.Name = "btnLeftMakerBuy";
        this.btnLeftMakerBuy.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftMakerBuy_LinkClicked);
        // 
        // btnLeftHuBaoBuy
        // 
        this.btnLeftHuBaoBuy.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLeftHuBaoBuy.Appearance.Options.UseFont = true;
        this.btnLeftHuBaoBuy.Caption = "互报买入";
        this.btnLeftHuBaoBuy.Name = "btnLeftHuBaoBuy";
        this.btnLeftHuBaoBuy.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftHuBaoBuy_LinkClicked);
        // 
        // btnLeftHuBaoSell
        // 
        this.btnLeftHuBaoSell.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLeftHuBaoSell.Appearance.Options.UseFont = true;
        this.btnLeftHuBaoSell.Caption = "互报卖出";
        this.btnLeftHuBaoSell.Name = "btnLeftHuBaoSell";
        this.btnLeftHuBaoSell.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftHuBaoSell_LinkClicked);
        // 
        // btnLeftBankToExHK
        // 
        this.btnLeftBankToExHK.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLeftBankToExHK.Appearance.Options.UseFont = true;
        this.btnLeftBankToExHK.Caption = "入金";
        this.btnLeftBankToExHK.Name = "btnLeftBankToExHK";
        this.btnLeftBankToExHK.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftBankToExHK_LinkClicked);
        // 
        // btnLeftExToBankHK
        // 
        this.btnLeftExToBankHK.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLeftExToBankHK.Appearance.Options.UseFont = true;
        this.btnLeftExToBankHK.Caption = "出金";
        this.btnLeftExToBankHK.Name = "btnLeftExToBankHK";
        this.btnLeftExToBankHK.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftExToBankHK_LinkClicked);
        // 
        // btnLeftTransferHK
        // 
        this.btnLeftTransferHK.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLeftTransferHK.Appearance.Options.UseFont = true;
        this.btnLeftTransferHK.Caption = "历史流水";
        this.btnLeftTransferHK.Name = "btnLeftTransferHK";
        this.btnLeftTransferHK.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftTransferHK_LinkClicked);
        // 
        // btnLeftBankMoney
        // 
        this.btnLeftBankMoney.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLeftBankMoney.Appearance.Options.UseFont = true;
        this.btnLeftBankMoney.Caption = "银行余额";
        this.btnLeftBankMoney.Name = "btnLeftBankMoney";
        this.btnLeftBankMoney.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftBankMoney_LinkClicked);
        // 
        // btnLeftChangePassword
        // 
        this.btnLeftChangePassword.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLeftChangePassword.Appearance.Options.UseFont = true;
        this.btnLeftChangePassword.Caption = "修改密码";
        this.btnLeftChangePassword.Name = "btnLeftChangePassword";
        this.btnLeftChangePassword.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftChangePassword_LinkClicked);
        // 
        // btnLeftChangePasswordDY
        // 
        this.btnLeftChangePasswordDY.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLeftChangePasswordDY.Appearance.Options.UseFont = true;
        this.btnLeftChangePasswordDY.Caption = "修改登录密码";
        this.btnLeftChangePasswordDY.Name = "btnLeftChangePasswordDY";
        this.btnLeftChangePasswordDY.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftChangePasswordDY_LinkClicked);

        this.hsButton20.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.left_btn_0_0;
        this.hsButton20.Dock = System.Windows.Forms.DockStyle.Fill;
        this.hsButton20.FlatAppearance.BorderSize = 0;
        this.hsButton20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.hsButton20.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.hsButton20.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.hsButton20.Location = new System.Drawing.Point(3, 83);
        this.hsButton20.Name = "hsButton20";
        this.hsButton20.Size = new System.Drawing.Size(140, 18);
        this.hsButton20.TabIndex = 82;
        this.hsButton20.Text = "   订单[F8]";
        this.hsButton20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.hsButton20.UseVisualStyleBackColor = false;

        this.lockTimer.Enabled = true;
        this.lockTimer.Interval = 1000;
        
        this.freshTimer.Enabled = true;
        this.freshTimer.Interval = 20;
        this.freshTimer.Tick += new System.EventHandler(this.freshTimer_Tick);
        // 
        // hsSplitContainer2
        // 
        this.hsSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.hsSplitContainer2.Location = new System.Drawing.Point(0, 70);
        this.hsSplitContainer2.Name = "hsSplitContainer2";
        this.hsSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // hsSplitContainer2.Panel1
        // 
        this.hsSplitContainer2.Panel1.Controls.Add(this.hsPanel3);
        this.hsSplitContainer2.Panel1MinSize = 250;
        // 
        // hsSplitContainer2.Panel2
        // 
        this.hsSplitContainer2.Panel2.Controls.Add(this.hsPanel5);
        this.hsSplitContainer2.Panel2.Controls.Add(this.hsPanel12);
        this.hsSplitContainer2.Size = new System.Drawing.Size(1473, 529);
        this.hsSplitContainer2.SplitterDistance = 267;
        this.hsSplitContainer2.TabIndex = 51;
        // 
        // hsPanel14
        // 
        this.hsPanel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.hsPanel14.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.ding_bg;
        this.hsPanel14.Controls.Add(this.hsFlowLayoutPanel14);
        this.hsPanel14.Controls.Add(this.hsFlowLayoutPanel15);
        this.hsPanel14.CustomTheme = false;
        this.hsPanel14.Dock = System.Windows.Forms.DockStyle.Top;
        this.hsPanel14.Location = new System.Drawing.Point(0, 0);
        this.hsPanel14.Name = "hsPanel14";
        this.hsPanel14.Size = new System.Drawing.Size(1473, 30);
        this.hsPanel14.TabIndex = 52;
        this.hsPanel14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hsPanel14_MouseDown);
        // 
        // hsFlowLayoutPanel14
        // 
        this.hsFlowLayoutPanel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.hsFlowLayoutPanel14.Controls.Add(this.hsPanel15);
        this.hsFlowLayoutPanel14.Controls.Add(this.hsPanel16);
        this.hsFlowLayoutPanel14.Controls.Add(this.hsPanel18);
        this.hsFlowLayoutPanel14.CustomTheme = false;
        this.hsFlowLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Right;
        this.hsFlowLayoutPanel14.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
        this.hsFlowLayoutPanel14.Location = new System.Drawing.Point(996, 0);
        this.hsFlowLayoutPanel14.Name = "hsFlowLayoutPanel14";
        this.hsFlowLayoutPanel14.Size = new System.Drawing.Size(477, 30);
        this.hsFlowLayoutPanel14.TabIndex = 12;
        this.hsFlowLayoutPanel14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hsFlowLayoutPanel14_MouseDown);
        // 
        // hsPanel15
        // 
        this.hsPanel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.hsPanel15.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources._248;
        this.hsPanel15.Controls.Add(this.btnTopMin);
        this.hsPanel15.Controls.Add(this.btnTopFull);
        this.hsPanel15.Controls.Add(this.btnTopClose);
        this.hsPanel15.CustomTheme = false;
        this.hsPanel15.Location = new System.Drawing.Point(371, 3);
        this.hsPanel15.Name = "hsPanel15";
        this.hsPanel15.Size = new System.Drawing.Size(103, 27);
        this.hsPanel15.TabIndex = 14;
        // 
        // btnTopMin
        // 
        this.btnTopMin.BackColor = System.Drawing.Color.Transparent;
        this.btnTopMin.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.min;
        this.btnTopMin.CustomTheme = false;
        this.btnTopMin.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.btnTopMin.FlatAppearance.BorderSize = 0;
        this.btnTopMin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
        this.btnTopMin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        this.btnTopMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnTopMin.Location = new System.Drawing.Point(17, 3);
        this.btnTopMin.Name = "btnTopMin";
        this.btnTopMin.Size = new System.Drawing.Size(16, 15);
        this.btnTopMin.TabIndex = 14;
        this.btnTopMin.UseVisualStyleBackColor = false;
        this.btnTopMin.Click += new System.EventHandler(this.btnTopMin_Click);
        this.btnTopMin.MouseLeave += new System.EventHandler(this.btnTopMin_MouseLeave);
        this.btnTopMin.MouseHover += new System.EventHandler(this.btnTopMin_MouseHover);
        // 
        // btnTopFull
        // 
        this.btnTopFull.BackColor = System.Drawing.Color.Transparent;
        this.btnTopFull.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.windows;
        this.btnTopFull.CustomTheme = false;
        this.btnTopFull.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.btnTopFull.FlatAppearance.BorderSize = 0;
        this.btnTopFull.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
        this.btnTopFull.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        this.btnTopFull.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnTopFull.Location = new System.Drawing.Point(47, 3);
        this.btnTopFull.Name = "btnTopFull";
        this.btnTopFull.Size = new System.Drawing.Size(16, 15);
        this.btnTopFull.TabIndex = 13;
        this.btnTopFull.UseVisualStyleBackColor = false;
        this.btnTopFull.Click += new System.EventHandler(this.btnTopFull_Click);
        this.btnTopFull.MouseLeave += new System.EventHandler(this.btnTopFull_MouseLeave);
        this.btnTopFull.MouseHover += new System.EventHandler(this.btnTopFull_MouseHover);
        // 
        // btnTopClose
        // 
        this.btnTopClose.BackColor = System.Drawing.Color.Transparent;
        this.btnTopClose.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.close;
        this.btnTopClose.CustomTheme = false;
        this.btnTopClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.btnTopClose.FlatAppearance.BorderSize = 0;
        this.btnTopClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
        this.btnTopClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        this.btnTopClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnTopClose.Location = new System.Drawing.Point(75, 3);
        this.btnTopClose.Name = "btnTopClose";
        this.btnTopClose.Size = new System.Drawing.Size(16, 15);
        this.btnTopClose.TabIndex = 12;
        this.btnTopClose.UseVisualStyleBackColor = false;
        this.btnTopClose.Click += new System.EventHandler(this.btnTopClose_Click);
        this.btnTopClose.MouseLeave += new System.EventHandler(this.btnTopClose_MouseLeave);
        this.btnTopClose.MouseHover += new System.EventHandler(this.btnTopClose_MouseHover);
        // 
        // hsPanel16
        // 
        this.hsPanel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.hsPanel16.Controls.Add(this.btnGongGao);
        this.hsPanel16.Controls.Add(this.hsButton12);
        this.hsPanel16.Controls.Add(this.hsButton13);
        this.hsPanel16.CustomTheme = false;
        this.hsPanel16.Location = new System.Drawing.Point(WM_SYSCOMMAND, 3);
        this.hsPanel16.Name = "hsPanel16";
        this.hsPanel16.Size = new System.Drawing.Size(91, 27);
        this.hsPanel16.TabIndex = 17;
        // 
        // btnGongGao
        // 
        this.btnGongGao.BackColor = System.Drawing.Color.Transparent;
        this.btnGongGao.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.news;
        this.btnGongGao.CustomTheme = false;
        this.btnGongGao.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.btnGongGao.FlatAppearance.BorderSize = 0;
        this.btnGongGao.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.btnGongGao.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        this.btnGongGao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnGongGao.Location = new System.Drawing.Point(8, 0);
        this.btnGongGao.Name = "btnGongGao";
        this.btnGongGao.Size = new System.Drawing.Size(27, 23);
        this.btnGongGao.TabIndex = 17;
        this.btnGongGao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.toolTipBase.SetToolTip(this.btnGongGao, "公告");
        this.btnGongGao.UseVisualStyleBackColor = false;
        this.btnGongGao.Click += new System.EventHandler(this.btnGongGao_Click);
        this.btnGongGao.MouseLeave += new System.EventHandler(this.btnGongGao_MouseLeave);
        this.btnGongGao.MouseHover += new System.EventHandler(this.btnGongGao_MouseHover);
        // 
        // hsButton12
        // 
        this.hsButton12.BackColor = System.Drawing.Color.Transparent;
        this.hsButton12.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.setting;
        this.hsButton12.CustomTheme = false;
        this.hsButton12.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.hsButton12.FlatAppearance.BorderSize = 0;
        this.hsButton12.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.hsButton12.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        this.hsButton12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.hsButton12.Location = new System.Drawing.Point(35, 0);
        this.hsButton12.Name = "hsButton12";
        this.hsButton12.Size = new System.Drawing.Size(27, 23);
        this.hsButton12.TabIndex = 16;
        this.hsButton12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.toolTipBase.SetToolTip(this.hsButton12, "设置");
        this.hsButton12.UseVisualStyleBackColor = false;
        this.hsButton12.Click += new System.EventHandler(this.hsPictureBoxSet_Click);
        this.hsButton12.MouseLeave += new System.EventHandler(this.hsButton12_MouseLeave);
        this.hsButton12.MouseHover += new System.EventHandler(this.hsButton12_MouseHover);
        // 
        // hsButton13
        // 
        this.hsButton13.BackColor = System.Drawing.Color.Transparent;
        this.hsButton13.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.help;
        this.hsButton13.CustomTheme = false;
        this.hsButton13.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.hsButton13.FlatAppearance.BorderSize = 0;
        this.hsButton13.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.hsButton13.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        this.hsButton13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.hsButton13.Location = new System.Drawing.Point(62, 0);
        this.hsButton13.Name = "hsButton13";
        this.hsButton13.Size = new System.Drawing.Size(27, 23);
        this.hsButton13.TabIndex = 15;
        this.hsButton13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTipBase.SetToolTip(this.hsButton13, "关于");
        this.hsButton13.UseVisualStyleBackColor = false;
        this.hsButton13.Click += new System.EventHandler(this.hsPictureBoxAbout_Click);
        this.hsButton13.MouseLeave += new System.EventHandler(this.hsButton13_MouseLeave);
        this.hsButton13.MouseHover += new System.EventHandler(this.hsButton13_MouseHover);
        // 
        // hsPanel18
        // 
        this.hsPanel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.hsPanel18.Controls.Add(this.btnGuanWang);
        this.hsPanel18.Controls.Add(this.btnTrade);
        this.hsPanel18.Controls.Add(this.btnQuote);
        this.hsPanel18.CustomTheme = false;
        this.hsPanel18.Location = new System.Drawing.Point(39, 3);
        this.hsPanel18.Name = "hsPanel18";
        this.hsPanel18.Size = new System.Drawing.Size(229, 29);
        this.hsPanel18.TabIndex = 21;
        // 
        // btnGuanWang
        // 
        this.btnGuanWang.BackColor = System.Drawing.Color.Transparent;
        this.btnGuanWang.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.guanwang;
        this.btnGuanWang.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.btnGuanWang.CustomTheme = false;
        this.btnGuanWang.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.btnGuanWang.FlatAppearance.BorderSize = 0;
        this.btnGuanWang.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
        this.btnGuanWang.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
        this.btnGuanWang.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnGuanWang.ForeColor = System.Drawing.Color.Black;
        this.btnGuanWang.Location = new System.Drawing.Point(6, 1);
        this.btnGuanWang.Name = "btnGuanWang";
        this.btnGuanWang.Size = new System.Drawing.Size(68, 22);
        this.btnGuanWang.TabIndex = 21;
        this.toolTipBase.SetToolTip(this.btnGuanWang, "官网");
        this.btnGuanWang.UseVisualStyleBackColor = false;
        this.btnGuanWang.Visible = false;
        this.btnGuanWang.Click += new System.EventHandler(this.btnGuanWang_Click);
        this.btnGuanWang.MouseLeave += new System.EventHandler(this.btnGuanWang_MouseLeave);
        this.btnGuanWang.MouseHover += new System.EventHandler(this.btnGuanWang_MouseHover);
        // 
        // hsFlowLayoutPanel15
        // 
        this.hsFlowLayoutPanel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.hsFlowLayoutPanel15.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources._248;
        this.hsFlowLayoutPanel15.Controls.Add(this.hsPanel17);
        this.hsFlowLayoutPanel15.Controls.Add(this.hsPictureBoxSet);
        this.hsFlowLayoutPanel15.Controls.Add(this.hsPictureBoxAbout);
        this.hsFlowLayoutPanel15.CustomTheme = false;
        this.hsFlowLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
        this.hsFlowLayoutPanel15.Location = new System.Drawing.Point(0, 0);
        this.hsFlowLayoutPanel15.Name = "hsFlowLayoutPanel15";
        this.hsFlowLayoutPanel15.Size = new System.Drawing.Size(1473, 30);
        this.hsFlowLayoutPanel15.TabIndex = 11;
        this.hsFlowLayoutPanel15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hsFlowLayoutPanel15_MouseDown);
        // 
        // hsPanel17
        // 
        this.hsPanel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
        this.hsPanel17.Controls.Add(this.hsLabel185);
        this.hsPanel17.Controls.Add(this.hsButton15);
        this.hsPanel17.CustomTheme = false;
        this.hsPanel17.Location = new System.Drawing.Point(3, 3);
        this.hsPanel17.Name = "hsPanel17";
        this.hsPanel17.Size = new System.Drawing.Size(501, 22);
        this.hsPanel17.TabIndex = 1;
        this.hsPanel17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hsPanel17_MouseDown);
        // 
        // hsLabel185
        // 
        this.hsLabel185.Location = new System.Drawing.Point(38, -1);
        this.hsLabel185.Name = "hsLabel185";
        this.hsLabel185.Size = new System.Drawing.Size(410, 23);
        this.hsLabel185.TabIndex = 6;
        this.hsLabel185.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        this.hsLabel185.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hsLabel185_MouseDown);
        // 
        // hsButton15
        // 
        this.hsButton15.BackColor = System.Drawing.Color.Transparent;
        this.hsButton15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.hsButton15.CustomTheme = false;
        this.hsButton15.Enabled = false;
        this.hsButton15.FlatAppearance.BorderSize = 0;
        this.hsButton15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.hsButton15.ForeColor = System.Drawing.Color.White;
        this.hsButton15.Location = new System.Drawing.Point(3, 1);
        this.hsButton15.Name = "hsButton15";
        this.hsButton15.Size = new System.Drawing.Size(35, 23);
        this.hsButton15.TabIndex = 5;
        this.hsButton15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.hsButton15.UseVisualStyleBackColor = false;
        // 
        // toolStripLabelTime
        // 
        this.toolStripLabelTime.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabelTime.AutoSize = false;
        this.toolStripLabelTime.ForeColor = System.Drawing.Color.White;
        this.toolStripLabelTime.Name = "toolStripLabelTime";
        this.toolStripLabelTime.Size = new System.Drawing.Size(89, 20);
        // 
        // toolStripLabel2
        // 
        this.toolStripLabel2.ForeColor = System.Drawing.Color.White;
        this.toolStripLabel2.Name = "toolStripLabel2";
        this.toolStripLabel2.Size = new System.Drawing.Size(68, 20);
        this.toolStripLabel2.Text = "当前用户：";
        // 
        // nowAccount
        // 
        this.nowAccount.ForeColor = System.Drawing.Color.White;
        this.nowAccount.Name = "nowAccount";
        this.nowAccount.Size = new System.Drawing.Size(96, 20);
        this.nowAccount.Text = "toolStripLabel2";
        // 
        // toolStripLabelConnect
        // 
        this.toolStripLabelConnect.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabelConnect.AutoSize = false;
        this.toolStripLabelConnect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabelConnect.Image")));
        this.toolStripLabelConnect.Name = "toolStripLabelConnect";
        this.toolStripLabelConnect.Size = new System.Drawing.Size(23, 20);
        this.toolStripLabelConnect.ToolTipText = "   ";
        this.toolStripLabelConnect.Click += new System.EventHandler(this.toolStripLabelConnect_Click);
        // 
        // toolStripLabelInfo
        // 
        this.toolStripLabelInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabelInfo.AutoSize = false;
        this.toolStripLabelInfo.ForeColor = System.Drawing.Color.Red;
        this.toolStripLabelInfo.Name = "toolStripLabelInfo";
        this.toolStripLabelInfo.Size = new System.Drawing.Size(300, 20);
        // 
        // hsPanel20
        // 
        this.hsPanel20.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hsPanel20.BackgroundImage")));
        this.hsPanel20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.hsPanel20.Controls.Add(this.hsToolStrip1);
        this.hsPanel20.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.hsPanel20.Location = new System.Drawing.Point(0, 599);
        this.hsPanel20.Name = "hsPanel20";
        this.hsPanel20.Size = new System.Drawing.Size(1473, 34);
        this.hsPanel20.TabIndex = 53;
        // 
        // hsToolStrip1
        // 
        this.hsToolStrip1.BackColor = System.Drawing.Color.Transparent;
        this.hsToolStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hsToolStrip1.BackgroundImage")));
        this.hsToolStrip1.CustomTheme = false;
        this.hsToolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.hsToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripLabel1,
        this.toolStripLabel3,
        this.toolStripLabel4,
        this.toolStripLabel7,
        this.toolStripLabel5,
        this.toolStripLabel9,
        this.toolStripLabel6,
        this.toolStripLabel11,
        this.toolStripLabel10,
        this.toolStripLabel8});
        this.hsToolStrip1.Location = new System.Drawing.Point(0, 0);
        this.hsToolStrip1.Name = "hsToolStrip1";
        this.hsToolStrip1.Size = new System.Drawing.Size(1471, 32);
        this.hsToolStrip1.TabIndex = 1;
        this.hsToolStrip1.Text = "hsToolStrip1";
        // 
        // toolStripLabel1
        // 
        this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.toolStripLabel1.ForeColor = System.Drawing.Color.White;
        this.toolStripLabel1.Name = "toolStripLabel1";
        this.toolStripLabel1.Size = new System.Drawing.Size(0, 29);
        // 
        // toolStripLabel3
        // 
        this.toolStripLabel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
        this.toolStripLabel3.ForeColor = System.Drawing.Color.White;
        this.toolStripLabel3.Name = "toolStripLabel3";
        this.toolStripLabel3.Size = new System.Drawing.Size(68, 29);
        this.toolStripLabel3.Text = "服务热线：";
        // 
        // toolStripLabel4
        // 
        this.toolStripLabel4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.toolStripLabel4.ForeColor = System.Drawing.Color.White;
        this.toolStripLabel4.Name = "toolStripLabel4";
        this.toolStripLabel4.Size = new System.Drawing.Size(102, 29);
        this.toolStripLabel4.Text = "toolStripLabel2";
        // 
        // toolStripLabel7
        // 
        this.toolStripLabel7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabel7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.toolStripLabel7.ForeColor = System.Drawing.Color.White;
        this.toolStripLabel7.Name = "toolStripLabel7";
        this.toolStripLabel7.Size = new System.Drawing.Size(0, 29);
        // 
        // toolStripLabel5
        // 
        this.toolStripLabel5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabel5.AutoSize = false;
        this.toolStripLabel5.Name = "toolStripLabel5";
        this.toolStripLabel5.Size = new System.Drawing.Size(50, 20);
        this.toolStripLabel5.Text = "      ";
        this.toolStripLabel5.ToolTipText = "   ";
        this.toolStripLabel5.Click += new System.EventHandler(this.toolStripLabel5_Click);
        this.toolStripLabel5.MouseLeave += new System.EventHandler(this.toolStripLabel5_MouseLeave);
        this.toolStripLabel5.MouseHover += new System.EventHandler(this.toolStripLabel5_MouseHover);
        // 
        // toolStripLabel9
        // 
        this.toolStripLabel9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabel9.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.toolStripLabel9.ForeColor = System.Drawing.Color.White;
        this.toolStripLabel9.Name = "toolStripLabel9";
        this.toolStripLabel9.Size = new System.Drawing.Size(68, 29);
        this.toolStripLabel9.Text = "连接状态：";
        // 
        // toolStripLabel6
        // 
        this.toolStripLabel6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabel6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.toolStripLabel6.ForeColor = System.Drawing.Color.White;
        this.toolStripLabel6.Name = "toolStripLabel6";
        this.toolStripLabel6.Size = new System.Drawing.Size(104, 29);
        this.toolStripLabel6.Text = "账户状态：正常   ";
        // 
        // toolStripLabel11
        // 
        this.toolStripLabel11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabel11.AutoSize = false;
        this.toolStripLabel11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.toolStripLabel11.ForeColor = System.Drawing.Color.White;
        this.toolStripLabel11.Name = "toolStripLabel11";
        this.toolStripLabel11.Size = new System.Drawing.Size(10, 29);
        this.toolStripLabel11.Text = "  ";
        // 
        // toolStripLabel10
        // 
        this.toolStripLabel10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabel10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.toolStripLabel10.ForeColor = System.Drawing.Color.White;
        this.toolStripLabel10.Name = "toolStripLabel10";
        this.toolStripLabel10.Size = new System.Drawing.Size(0, 29);
        // 
        // toolStripLabel8
        // 
        this.toolStripLabel8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabel8.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        this.toolStripLabel8.ForeColor = System.Drawing.Color.White;
        this.toolStripLabel8.Name = "toolStripLabel8";
        this.toolStripLabel8.Size = new System.Drawing.Size(68, 29);
        this.toolStripLabel8.Text = "系统状态：";
        //
        // aView
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.Controls.Add(this.hsSplitContainer2);
        this.Controls.Add(this.hsPanel20);
        this.Controls.Add(this.hsPanel4);
        this.Controls.Add(this.hsPanel14);
        this.Name = "aView";
        this.Size = new System.Drawing.Size(1473, 633);
        this.SizeChanged += new System.EventHandler(this.aView_SizeChanged);
        ((System.ComponentModel.ISupportInitialize)(this.hsPictureBoxBack)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.hsPictureBoxTime)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.hsPictureBoxKLine)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.hsPictureBoxBJP)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.hsPictureBoxSet)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.hsPictureBoxInfo)).EndInit();
        this.hsPanel4.ResumeLayout(false);
        this.hsSplitContainer1.Panel1.ResumeLayout(false);
        this.hsSplitContainer1.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.hsSplitContainer1)).EndInit();
        this.hsSplitContainer1.ResumeLayout(false);
        this.hsFlowLayoutPanel21.ResumeLayout(false);
        this.hsPanel83.ResumeLayout(false);
        this.hsFlowLayoutPanel12.ResumeLayout(false);
        this.hsPanel19.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.hsPictureBoxFenBi)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.hsPictureBoxBUY)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.hsPictureBoxSELL)).EndInit();
        this.hsFlowLayoutPanel16.ResumeLayout(false);
        this.hsPanel13.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.hsPictureBoxAbout)).EndInit();
        this.hsPanel3.ResumeLayout(false);
        this.hsPanel2.ResumeLayout(false);
        this.hsPanel1.ResumeLayout(false);
        this.hsPanel12.ResumeLayout(false);
        this.hsPanel73.ResumeLayout(false);
        this.hsFlowLayoutPanel20.ResumeLayout(false);
        this.hsPanel76.ResumeLayout(false);
        this.hsPanel74.ResumeLayout(false);
        this.hsPanel10.ResumeLayout(false);
        this.hsPanel58.ResumeLayout(false);
        this.hsPanel61.ResumeLayout(false);
        this.hsPanel61.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tbAccount)).EndInit();
        this.hsPanel33.ResumeLayout(false);
        this.hsTableLayoutPanel7.ResumeLayout(false);
        this.hsPanel5.ResumeLayout(false);
        this.hsPanel7.ResumeLayout(false);
        this.hsPanel9.ResumeLayout(false);
        this.hsPanelHistoryOrder.ResumeLayout(false);
        this.hsPanel42.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvHistoryOrder)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvHistoryOrderView)).EndInit();
        this.hsPanel43.ResumeLayout(false);
        this.hsPanelHold.ResumeLayout(false);
        this.hsPanel15Third.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvHoldAmount2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvHoldAmountView2)).EndInit();
        this.hsPanel15second.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvAssetsInfo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvAssetsInfoView)).EndInit();
        this.hsPanelInvestorSell.ResumeLayout(false);
        this.hsPanel24Third.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvHoldAmount5)).EndInit();
        this.hsPanel24Second.ResumeLayout(false);
        this.hsPanel24Second.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudInvestorSellAmount)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudInvestorSellPrice)).EndInit();
        this.hsPanelInvestorBuy.ResumeLayout(false);
        this.hsPanel23Third.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvHoldAmount4)).EndInit();
        this.hsPanel23Second.ResumeLayout(false);
        this.hsPanel23Second.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudInvestorBuyAmount)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudInvestorBuyPrice)).EndInit();
        this.hsPanelBuy.ResumeLayout(false);
        this.hsPanel12Third.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvHoldAmount)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvHoldAmountView)).EndInit();
        this.hsPanel12Second.ResumeLayout(false);
        this.hsPanel12Four.ResumeLayout(false);
        this.groupBox1.ResumeLayout(false);
        this.hsPanel12First.ResumeLayout(false);
        this.hsPanelAddBuy.ResumeLayout(false);
        this.hsPanelAddBuy.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cmbShenGouText)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.tbStockCode)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nupBuyAmount)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nupBuyPrice)).EndInit();
        this.hsPanelBankToEx.ResumeLayout(false);
        this.hsPanel34.ResumeLayout(false);
        this.hsPanel51.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentQuery1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentQueryView1)).EndInit();
        this.hsPanel52.ResumeLayout(false);
        this.hsPanel22.ResumeLayout(false);
        this.hsGroupBox5.ResumeLayout(false);
        this.hsGroupBox5.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cmbInMoneyType)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbInBankName)).EndInit();
        this.hsPanelProductInfo.ResumeLayout(false);
        this.hsPanel48.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvProductInfo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvProductInfoView)).EndInit();
        this.hsPanelBankMoney.ResumeLayout(false);
        this.hsPanel46.ResumeLayout(false);
        this.hsGroupBox3.ResumeLayout(false);
        this.hsGroupBox3.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.hsLabelComboBox1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.hsLabelComboBox3)).EndInit();
        this.hsPanelPasswordEdit.ResumeLayout(false);
        this.hsPanel82.ResumeLayout(false);
        this.hsPanelBankExWeb.ResumeLayout(false);
        this.hsPanel81.ResumeLayout(false);
        this.hsPanelTransfer.ResumeLayout(false);
        this.hsPanel57.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentHisToryQuery)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentHisToryQueryView)).EndInit();
        this.hsPanel56.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.cmbTransType)).EndInit();
        this.hsPanelAppointmentHosting.ResumeLayout(false);
        this.hsPanel49.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvAppointmentHosting)).EndInit();
        this.hsPanel50.ResumeLayout(false);
        this.hsPanelDelivery.ResumeLayout(false);
        this.hsPanel41.ResumeLayout(false);
        this.hsPanel44.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvDelivery)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvDeliveryView)).EndInit();
        this.hsPanel45.ResumeLayout(false);
        this.hsPanel47.ResumeLayout(false);
        this.hsGroupBox4.ResumeLayout(false);
        this.hsPanelTransferHK.ResumeLayout(false);
        this.hsPanel30.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentHisToryQueryHK)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentHisToryQueryHKView)).EndInit();
        this.hsPanel32.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.cmbTransTypeHK)).EndInit();
        this.hsPanelBankToExHK.ResumeLayout(false);
        this.hsPanel24.ResumeLayout(false);
        this.hsPanel26.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentQueryHK1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentQueryHK1View)).EndInit();
        this.hsPanel25.ResumeLayout(false);
        this.hsPanel23.ResumeLayout(false);
        this.hsGroupBox1.ResumeLayout(false);
        this.hsGroupBox1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cmbInMoneyTypeHK)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbInBankAccountHK)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbInBankNameHK)).EndInit();
        this.hsPanelExToBankHK.ResumeLayout(false);
        this.hsPanel28.ResumeLayout(false);
        this.hsPanel31.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentQueryHK2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentQueryHK2View)).EndInit();
        this.hsPanel29.ResumeLayout(false);
        this.hsPanel27.ResumeLayout(false);
        this.hsGroupBox2.ResumeLayout(false);
        this.hsGroupBox2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cmbOutBnakAccountHK)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbOutBnakNameHK)).EndInit();
        this.hsPanelExToBank.ResumeLayout(false);
        this.hsPanel53.ResumeLayout(false);
        this.hsPanel54.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentQuery2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvPaymentQueryView2)).EndInit();
        this.hsPanel55.ResumeLayout(false);
        this.hsPanel21.ResumeLayout(false);
        this.hsGroupBox6.ResumeLayout(false);
        this.hsGroupBox6.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cmbOutMoneyType)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbOutBnakName)).EndInit();
        this.hsPanelCancle.ResumeLayout(false);
        this.hsPanel14Second.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvRevokeDeal)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvRevokeDealView)).EndInit();
        this.hsPanel75.ResumeLayout(false);
        this.hsPanelNowDayDeal.ResumeLayout(false);
        this.hsPanel17Second.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvNowDayDeal)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvNowDayDealView)).EndInit();
        this.hsPanelHistoryDeal.ResumeLayout(false);
        this.hsPanel39.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvHistoryDeal)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvHistoryDealView)).EndInit();
        this.hsPanel40.ResumeLayout(false);
        this.hsPanelPeihao.ResumeLayout(false);
        this.hsPanel35.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvPeiHao)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvPeiHaoView)).EndInit();
        this.hsPanel36.ResumeLayout(false);
        this.hsPanelZhongQian.ResumeLayout(false);
        this.hsPanel37.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvZhongQian)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvZhongQianView)).EndInit();
        this.hsPanel38.ResumeLayout(false);
        this.hsPanelJiaoGe.ResumeLayout(false);
        this.hsPanel59.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvJiaoGe)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgvJiaoGeView)).EndInit();
    }
}
}
