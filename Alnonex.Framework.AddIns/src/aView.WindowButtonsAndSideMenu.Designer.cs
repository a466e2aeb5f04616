using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.AddIn;
using System.Drawing;
using Alnonex.Framework.Communication;
using System.IO.Compression;
using System.Xml.Serialization;
using Alnonex.Framework.Quote;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// Sets up the toolbar, order context menus and navigation links. The investor buy and sell
        /// images load by resource key, so renaming either button needs matching keys.
        /// </summary>
        private void InitializeComponentPart17()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aView));
            this.btnTopInvestorBuy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTopInvestorBuy.BackgroundImage")));
            this.btnTopInvestorBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTopInvestorBuy.CustomTheme = false;
            this.btnTopInvestorBuy.FlatAppearance.BorderSize = 0;
            this.btnTopInvestorBuy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopInvestorBuy.ForeColor = System.Drawing.Color.White;
            this.btnTopInvestorBuy.Location = new System.Drawing.Point(543, 7);
            this.btnTopInvestorBuy.Name = "btnTopInvestorBuy";
            this.btnTopInvestorBuy.Size = new System.Drawing.Size(55, 23);
            this.btnTopInvestorBuy.TabIndex = 16;
            this.btnTopInvestorBuy.Tag = "false";
            this.btnTopInvestorBuy.Text = "投买";
            this.toolTipBase.SetToolTip(this.btnTopInvestorBuy, "投资者买入");
            this.btnTopInvestorBuy.UseVisualStyleBackColor = false;
            this.btnTopInvestorBuy.Visible = false;
            this.btnTopInvestorBuy.Click += new System.EventHandler(this.btnTopInvestorBuy_Click);
            this.btnTopInvestorBuy.MouseLeave += new System.EventHandler(this.btnTopInvestorBuy_MouseLeave);
            this.btnTopInvestorBuy.MouseHover += new System.EventHandler(this.btnTopInvestorBuy_MouseHover);
            // 
            // btnTopInvestorSell
            // 
            this.btnTopInvestorSell.BackColor = System.Drawing.Color.Transparent;
            this.btnTopInvestorSell.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTopInvestorSell.BackgroundImage")));
            this.btnTopInvestorSell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTopInvestorSell.CustomTheme = false;
            this.btnTopInvestorSell.FlatAppearance.BorderSize = 0;
            this.btnTopInvestorSell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopInvestorSell.ForeColor = System.Drawing.Color.White;
            this.btnTopInvestorSell.Location = new System.Drawing.Point(542, 7);
            this.btnTopInvestorSell.Name = "btnTopInvestorSell";
            this.btnTopInvestorSell.Size = new System.Drawing.Size(55, 23);
            this.btnTopInvestorSell.TabIndex = 17;
            this.btnTopInvestorSell.Tag = "false";
            this.btnTopInvestorSell.Text = "投卖";
            this.toolTipBase.SetToolTip(this.btnTopInvestorSell, "投资者卖出");
            this.btnTopInvestorSell.UseVisualStyleBackColor = false;
            this.btnTopInvestorSell.Visible = false;
            this.btnTopInvestorSell.Click += new System.EventHandler(this.btnTopInvestorSell_Click);
            this.btnTopInvestorSell.MouseLeave += new System.EventHandler(this.btnTopInvestorSell_MouseLeave);
            this.btnTopInvestorSell.MouseHover += new System.EventHandler(this.btnTopInvestorSell_MouseHover);
            // 
            // hsFlowLayoutPanel2
            // 
            this.hsFlowLayoutPanel2.BackColor = System.Drawing.Color.White;
            this.hsFlowLayoutPanel2.Controls.Add(this.hsPanel72);
            this.hsFlowLayoutPanel2.CustomTheme = false;
            this.hsFlowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.hsFlowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel2.Location = new System.Drawing.Point(598, 0);
            this.hsFlowLayoutPanel2.Name = "hsFlowLayoutPanel2";
            this.hsFlowLayoutPanel2.Size = new System.Drawing.Size(727, 36);
            this.hsFlowLayoutPanel2.TabIndex = 12;
            this.hsFlowLayoutPanel2.WrapContents = false;
            // 
            // hsPanel72
            // 
            this.hsPanel72.Controls.Add(this.btnDeleteAccount);
            this.hsPanel72.Controls.Add(this.hsPanelClose);
            this.hsPanel72.Controls.Add(this.hsPanelCloseSecond);
            this.hsPanel72.Controls.Add(this.btnHelp);
            this.hsPanel72.Controls.Add(this.btnSystem);
            this.hsPanel72.Controls.Add(this.btnLock);
            this.hsPanel72.Controls.Add(this.btnAllOut);
            this.hsPanel72.Controls.Add(this.btnAllFresh);
            this.hsPanel72.Controls.Add(this.cmbManyLoginAccount);
            this.hsPanel72.Controls.Add(this.btnManyLoginAccount);
            this.hsPanel72.Location = new System.Drawing.Point(3, 3);
            this.hsPanel72.Name = "hsPanel72";
            this.hsPanel72.Size = new System.Drawing.Size(721, 33);
            this.hsPanel72.TabIndex = 17;
            // 
            // btnDeleteAccount
            // 
            this.btnDeleteAccount.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteAccount.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.zhuxiao;
            this.btnDeleteAccount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDeleteAccount.CustomTheme = false;
            this.btnDeleteAccount.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDeleteAccount.FlatAppearance.BorderSize = 0;
            this.btnDeleteAccount.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeleteAccount.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeleteAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteAccount.ForeColor = System.Drawing.Color.Black;
            this.btnDeleteAccount.Location = new System.Drawing.Point(270, 4);
            this.btnDeleteAccount.Name = "btnDeleteAccount";
            this.btnDeleteAccount.Size = new System.Drawing.Size(53, 25);
            this.btnDeleteAccount.TabIndex = 18;
            this.toolTipBase.SetToolTip(this.btnDeleteAccount, "注销当前账号");
            this.btnDeleteAccount.UseVisualStyleBackColor = false;
            this.btnDeleteAccount.Click += new System.EventHandler(this.btnDeleteAccount_Click);
            this.btnDeleteAccount.MouseLeave += new System.EventHandler(this.btnDeleteAccount_MouseLeave);
            this.btnDeleteAccount.MouseHover += new System.EventHandler(this.btnDeleteAccount_MouseHover);
            // 
            // hsPanelClose
            // 
            this.hsPanelClose.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources._248;
            this.hsPanelClose.Controls.Add(this.hsButtonOpen);
            this.hsPanelClose.Controls.Add(this.btnMin);
            this.hsPanelClose.Location = new System.Drawing.Point(661, 3);
            this.hsPanelClose.Margin = new System.Windows.Forms.Padding(0);
            this.hsPanelClose.Name = "hsPanelClose";
            this.hsPanelClose.Size = new System.Drawing.Size(60, 26);
            this.hsPanelClose.TabIndex = 14;
            // 
            // hsButtonOpen
            // 
            this.hsButtonOpen.BackColor = System.Drawing.Color.Transparent;
            this.hsButtonOpen.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.zhankai;
            this.hsButtonOpen.CustomTheme = false;
            this.hsButtonOpen.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.hsButtonOpen.FlatAppearance.BorderSize = 0;
            this.hsButtonOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.hsButtonOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.hsButtonOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.hsButtonOpen.Location = new System.Drawing.Point(4, 0);
            this.hsButtonOpen.Name = "hsButtonOpen";
            this.hsButtonOpen.Size = new System.Drawing.Size(53, 22);
            this.hsButtonOpen.TabIndex = 15;
            this.hsButtonOpen.UseVisualStyleBackColor = false;
            this.hsButtonOpen.Click += new System.EventHandler(this.hsButtonOpen_Click);
            this.hsButtonOpen.MouseLeave += new System.EventHandler(this.hsButtonOpen_MouseLeave);
            this.hsButtonOpen.MouseHover += new System.EventHandler(this.hsButtonOpen_MouseHover);
            // 
            // btnMin
            // 
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.zhankai;
            this.btnMin.CustomTheme = false;
            this.btnMin.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnMin.FlatAppearance.BorderSize = 0;
            this.btnMin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMin.Location = new System.Drawing.Point(4, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(53, 22);
            this.btnMin.TabIndex = 14;
            this.btnMin.UseVisualStyleBackColor = false;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            this.btnMin.MouseLeave += new System.EventHandler(this.btnMin_MouseLeave);
            this.btnMin.MouseHover += new System.EventHandler(this.btnMin_MouseHover);
            // 
            // hsPanelCloseSecond
            // 
            this.hsPanelCloseSecond.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources._248;
            this.hsPanelCloseSecond.Controls.Add(this.btnTradeMin);
            this.hsPanelCloseSecond.Controls.Add(this.btnTradeMax);
            this.hsPanelCloseSecond.Controls.Add(this.btnTradeClose);
            this.hsPanelCloseSecond.Location = new System.Drawing.Point(646, 2);
            this.hsPanelCloseSecond.Margin = new System.Windows.Forms.Padding(0);
            this.hsPanelCloseSecond.Name = "hsPanelCloseSecond";
            this.hsPanelCloseSecond.Size = new System.Drawing.Size(75, 29);
            this.hsPanelCloseSecond.TabIndex = 17;
            // 
            // btnTradeMin
            // 
            this.btnTradeMin.BackColor = System.Drawing.Color.Transparent;
            this.btnTradeMin.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.suoxiao1;
            this.btnTradeMin.CustomTheme = false;
            this.btnTradeMin.FlatAppearance.BorderSize = 0;
            this.btnTradeMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTradeMin.Location = new System.Drawing.Point(15, 2);
            this.btnTradeMin.Name = "btnTradeMin";
            this.btnTradeMin.Size = new System.Drawing.Size(18, 18);
            this.btnTradeMin.TabIndex = 2;
            this.btnTradeMin.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.toolTipBase.SetToolTip(this.btnTradeMin, "最小化");
            this.btnTradeMin.UseVisualStyleBackColor = false;
            this.btnTradeMin.Click += new System.EventHandler(this.btnTradeMin_Click);
            this.btnTradeMin.MouseLeave += new System.EventHandler(this.btnTradeMin_MouseLeave);
            this.btnTradeMin.MouseHover += new System.EventHandler(this.btnTradeMin_MouseHover);
            // 
            // btnTradeMax
            // 
            this.btnTradeMax.BackColor = System.Drawing.Color.Transparent;
            this.btnTradeMax.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.fangda1;
            this.btnTradeMax.CustomTheme = false;
            this.btnTradeMax.FlatAppearance.BorderSize = 0;
            this.btnTradeMax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTradeMax.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnTradeMax.Location = new System.Drawing.Point(36, 2);
            this.btnTradeMax.Name = "btnTradeMax";
            this.btnTradeMax.Size = new System.Drawing.Size(18, 18);
            this.btnTradeMax.TabIndex = 1;
            this.toolTipBase.SetToolTip(this.btnTradeMax, "最大化");
            this.btnTradeMax.UseVisualStyleBackColor = false;
            this.btnTradeMax.Click += new System.EventHandler(this.btnTradeMax_Click);
            this.btnTradeMax.MouseLeave += new System.EventHandler(this.btnTradeMax_MouseLeave);
            this.btnTradeMax.MouseHover += new System.EventHandler(this.btnTradeMax_MouseHover);
            // 
            // btnTradeClose
            // 
            this.btnTradeClose.BackColor = System.Drawing.Color.Transparent;
            this.btnTradeClose.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.guanbi1;
            this.btnTradeClose.CustomTheme = false;
            this.btnTradeClose.FlatAppearance.BorderSize = 0;
            this.btnTradeClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTradeClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTradeClose.Location = new System.Drawing.Point(56, 2);
            this.btnTradeClose.Name = "btnTradeClose";
            this.btnTradeClose.Size = new System.Drawing.Size(18, 18);
            this.btnTradeClose.TabIndex = 0;
            this.btnTradeClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipBase.SetToolTip(this.btnTradeClose, "关闭交易");
            this.btnTradeClose.UseVisualStyleBackColor = false;
            this.btnTradeClose.Click += new System.EventHandler(this.btnTradeClose_Click);
            this.btnTradeClose.MouseLeave += new System.EventHandler(this.btnTradeClose_MouseLeave);
            this.btnTradeClose.MouseHover += new System.EventHandler(this.btnTradeClose_MouseHover);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.bangzhu;
            this.btnHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnHelp.CustomTheme = false;
            this.btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(587, 4);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(53, 25);
            this.btnHelp.TabIndex = 10;
            this.toolTipBase.SetToolTip(this.btnHelp, "操作帮助");
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            this.btnHelp.MouseLeave += new System.EventHandler(this.btnHelp_MouseLeave);
            this.btnHelp.MouseHover += new System.EventHandler(this.btnHelp_MouseHover);
            // 
            // btnSystem
            // 
            this.btnSystem.BackColor = System.Drawing.Color.Transparent;
            this.btnSystem.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.xitong;
            this.btnSystem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSystem.CustomTheme = false;
            this.btnSystem.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSystem.FlatAppearance.BorderSize = 0;
            this.btnSystem.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSystem.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSystem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSystem.ForeColor = System.Drawing.Color.White;
            this.btnSystem.Location = new System.Drawing.Point(523, 4);
            this.btnSystem.Name = "btnSystem";
            this.btnSystem.Size = new System.Drawing.Size(53, 25);
            this.btnSystem.TabIndex = 6;
            this.toolTipBase.SetToolTip(this.btnSystem, "系统设置");
            this.btnSystem.UseVisualStyleBackColor = false;
            this.btnSystem.Click += new System.EventHandler(this.btnSystem_Click);
            this.btnSystem.MouseLeave += new System.EventHandler(this.btnSystem_MouseLeave);
            this.btnSystem.MouseHover += new System.EventHandler(this.btnSystem_MouseHover);
            // 
            // btnLock
            // 
            this.btnLock.BackColor = System.Drawing.Color.Transparent;
            this.btnLock.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.suoding;
            this.btnLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnLock.CustomTheme = false;
            this.btnLock.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnLock.FlatAppearance.BorderSize = 0;
            this.btnLock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLock.ForeColor = System.Drawing.Color.White;
            this.btnLock.Location = new System.Drawing.Point(459, 4);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(53, 25);
            this.btnLock.TabIndex = 7;
            this.toolTipBase.SetToolTip(this.btnLock, "锁定交易界面");
            this.btnLock.UseVisualStyleBackColor = false;
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            this.btnLock.MouseLeave += new System.EventHandler(this.btnLock_MouseLeave);
            this.btnLock.MouseHover += new System.EventHandler(this.btnLock_MouseHover);
            // 
            // btnAllOut
            // 
            this.btnAllOut.BackColor = System.Drawing.Color.Transparent;
            this.btnAllOut.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.shuchu;
            this.btnAllOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAllOut.CustomTheme = false;
            this.btnAllOut.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnAllOut.FlatAppearance.BorderSize = 0;
            this.btnAllOut.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAllOut.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAllOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAllOut.ForeColor = System.Drawing.Color.White;
            this.btnAllOut.Location = new System.Drawing.Point(395, 4);
            this.btnAllOut.Name = "btnAllOut";
            this.btnAllOut.Size = new System.Drawing.Size(53, 25);
            this.btnAllOut.TabIndex = 11;
            this.toolTipBase.SetToolTip(this.btnAllOut, "表格的EXCEL导出");
            this.btnAllOut.UseVisualStyleBackColor = false;
            this.btnAllOut.Click += new System.EventHandler(this.btnAllOut_Click);
            this.btnAllOut.MouseLeave += new System.EventHandler(this.btnAllOut_MouseLeave);
            this.btnAllOut.MouseHover += new System.EventHandler(this.btnAllOut_MouseHover);
            // 
            // btnAllFresh
            // 
            this.btnAllFresh.BackColor = System.Drawing.Color.Transparent;
            this.btnAllFresh.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.shuaxin;
            this.btnAllFresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAllFresh.CustomTheme = false;
            this.btnAllFresh.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnAllFresh.FlatAppearance.BorderSize = 0;
            this.btnAllFresh.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAllFresh.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAllFresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAllFresh.ForeColor = System.Drawing.Color.White;
            this.btnAllFresh.Location = new System.Drawing.Point(331, 4);
            this.btnAllFresh.Name = "btnAllFresh";
            this.btnAllFresh.Size = new System.Drawing.Size(53, 25);
            this.btnAllFresh.TabIndex = 8;
            this.btnAllFresh.UseVisualStyleBackColor = false;
            this.btnAllFresh.Click += new System.EventHandler(this.btnAllFresh_Click);
            this.btnAllFresh.MouseLeave += new System.EventHandler(this.btnAllFresh_MouseLeave);
            this.btnAllFresh.MouseHover += new System.EventHandler(this.btnAllFresh_MouseHover);
            // 
            // cmbManyLoginAccount
            // 
            this.cmbManyLoginAccount.ComboBoxDropDown = Framework.EvviTor.ComboBoxDropDown.PopupByColumnName;
            this.cmbManyLoginAccount.DefaultSelect = 0;
            this.cmbManyLoginAccount.FormattingEnabled = true;
            this.cmbManyLoginAccount.Location = new System.Drawing.Point(115, 6);
            this.cmbManyLoginAccount.Name = "cmbManyLoginAccount";
            this.cmbManyLoginAccount.Size = new System.Drawing.Size(150, 20);
            this.cmbManyLoginAccount.TabIndex = 15;
            this.cmbManyLoginAccount.VisibleColumnIndexs = "0";
            this.cmbManyLoginAccount.ValueChanged += new System.EventHandler<Framework.EvviTor.ComboBoxValueChangedEventArgs>(this.cmbManyLoginAccount_ValueChanged);
            // 
            // btnManyLoginAccount
            // 
            this.btnManyLoginAccount.BackColor = System.Drawing.Color.Transparent;
            this.btnManyLoginAccount.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.dzhdl;
            this.btnManyLoginAccount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnManyLoginAccount.CustomTheme = false;
            this.btnManyLoginAccount.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnManyLoginAccount.FlatAppearance.BorderSize = 0;
            this.btnManyLoginAccount.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnManyLoginAccount.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnManyLoginAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnManyLoginAccount.ForeColor = System.Drawing.Color.White;
            this.btnManyLoginAccount.Location = new System.Drawing.Point(32, 4);
            this.btnManyLoginAccount.Name = "btnManyLoginAccount";
            this.btnManyLoginAccount.Size = new System.Drawing.Size(80, 25);
            this.btnManyLoginAccount.TabIndex = 16;
            this.btnManyLoginAccount.UseVisualStyleBackColor = false;
            this.btnManyLoginAccount.Click += new System.EventHandler(this.btnManyLoginAccount_Click);
            this.btnManyLoginAccount.MouseLeave += new System.EventHandler(this.btnManyLoginAccount_MouseLeave);
            this.btnManyLoginAccount.MouseHover += new System.EventHandler(this.btnManyLoginAccount_MouseHover);
            // 
            // hsPanel6
            // 
            this.hsPanel6.AutoScroll = true;
            this.hsPanel6.BackColor = System.Drawing.Color.White;
            this.hsPanel6.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.White;
            this.hsPanel6.Controls.Add(this.hsPanel11);
            this.hsPanel6.CustomTheme = false;
            this.hsPanel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPanel6.Location = new System.Drawing.Point(0, 0);
            this.hsPanel6.Name = "hsPanel6";
            this.hsPanel6.Size = new System.Drawing.Size(148, 258);
            this.hsPanel6.TabIndex = 0;
            // 
            // hsPanel11
            // 
            this.hsPanel11.BackColor = System.Drawing.Color.White;
            this.hsPanel11.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.White;
            this.hsPanel11.Controls.Add(this.hsPanelLeftTop);
            this.hsPanel11.CustomTheme = false;
            this.hsPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel11.Location = new System.Drawing.Point(0, 0);
            this.hsPanel11.Name = "hsPanel11";
            this.hsPanel11.Size = new System.Drawing.Size(148, 258);
            this.hsPanel11.TabIndex = 1;
            // 
            // hsPanelLeftTop
            // 
            this.hsPanelLeftTop.BackColor = System.Drawing.Color.White;
            this.hsPanelLeftTop.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.White;
            this.hsPanelLeftTop.Controls.Add(this.navBarControl1);
            this.hsPanelLeftTop.CustomTheme = false;
            this.hsPanelLeftTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanelLeftTop.Location = new System.Drawing.Point(0, 0);
            this.hsPanelLeftTop.Name = "hsPanelLeftTop";
            this.hsPanelLeftTop.Size = new System.Drawing.Size(148, 258);
            this.hsPanelLeftTop.TabIndex = 48;
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.navBarGroup1;
            this.navBarControl1.BackColor = System.Drawing.Color.White;
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl1.Location = new System.Drawing.Point(0, 0);
            this.navBarControl1.Margin = new System.Windows.Forms.Padding(0);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsNavPane.ExpandedWidth = 148;
            this.navBarControl1.SelectedItem = null;
            this.navBarControl1.Size = new System.Drawing.Size(148, 258);
            this.navBarControl1.TabIndex = 0;
            this.navBarControl1.Text = "navBarControl1";
            this.navBarControl1.View = new H3StandardSkinExplorerBarViewInfoRegistrator("H3");
            this.navBarControl1.CustomDrawLink += new DevExpress.XtraNavBar.ViewInfo.CustomDrawNavBarElementEventHandler(this.navBarControl1_CustomDrawLink);
            this.navBarControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.navBarControl1_MouseClick);
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.navBarGroup1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarGroup1.Appearance.Options.UseFont = true;
            this.navBarGroup1.Caption = "预约托管";
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // hsContextMenuStrip1
            // 
            this.hsContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCancel});
            this.hsContextMenuStrip1.Name = "hsContextMenuStrip1";
            this.hsContextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // toolStripMenuItemCancel
            // 
            this.toolStripMenuItemCancel.Name = "toolStripMenuItemCancel";
            this.toolStripMenuItemCancel.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemCancel.Text = "撤单";
            this.toolStripMenuItemCancel.Click += new System.EventHandler(this.toolStripMenuItemCancel_Click);
            // 
            // hsContextMenuStrip2
            // 
            this.hsContextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOrder});
            this.hsContextMenuStrip2.Name = "hsContextMenuStrip1";
            this.hsContextMenuStrip2.Size = new System.Drawing.Size(101, 26);
            // 
            // toolStripMenuItemOrder
            // 
            this.toolStripMenuItemOrder.Name = "toolStripMenuItemOrder";
            this.toolStripMenuItemOrder.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemOrder.Text = "撤单";
            this.toolStripMenuItemOrder.Click += new System.EventHandler(this.toolStripMenuItemOrder_Click);
            // 
            // navBarGroup9
            // 
            this.navBarGroup9.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.navBarGroup9.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarGroup9.Appearance.Options.UseFont = true;
            this.navBarGroup9.Caption = "新品申购";
            this.navBarGroup9.Name = "navBarGroup9";
            // 
            // navBarGroup10
            // 
            this.navBarGroup10.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.navBarGroup10.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarGroup10.Appearance.Options.UseFont = true;
            this.navBarGroup10.Caption = "提货交割";
            this.navBarGroup10.Name = "navBarGroup10";
            // 
            // navBarGroup11
            // 
            this.navBarGroup11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarGroup11.Appearance.Options.UseFont = true;
            this.navBarGroup11.Caption = "银证转账(示例合作方)";
            this.navBarGroup11.Name = "navBarGroup11";
            // 
            // navBarGroup2
            // 
            this.navBarGroup2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.navBarGroup2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarGroup2.Appearance.Options.UseFont = true;
            this.navBarGroup2.Caption = "交易委托";
            this.navBarGroup2.Name = "navBarGroup2";
            // 
            // navBarGroup3
            // 
            this.navBarGroup3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.navBarGroup3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarGroup3.Appearance.Options.UseFont = true;
            this.navBarGroup3.Caption = "信息查询";
            this.navBarGroup3.Name = "navBarGroup3";
            // 
            // navBarGroup4
            // 
            this.navBarGroup4.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.navBarGroup4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarGroup4.Appearance.Options.UseFont = true;
            this.navBarGroup4.Caption = "银证转账";
            this.navBarGroup4.Name = "navBarGroup4";
            // 
            // navBarGroup5
            // 
            this.navBarGroup5.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.navBarGroup5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarGroup5.Appearance.Options.UseFont = true;
            this.navBarGroup5.Caption = "协议委托";
            this.navBarGroup5.Name = "navBarGroup5";
            // 
            // navBarGroup6
            // 
            this.navBarGroup6.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.navBarGroup6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarGroup6.Appearance.Options.UseFont = true;
            this.navBarGroup6.Caption = "协议委托";
            this.navBarGroup6.Name = "navBarGroup6";
            // 
            // navBarGroup7
            // 
            this.navBarGroup7.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.navBarGroup7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarGroup7.Appearance.Options.UseFont = true;
            this.navBarGroup7.Caption = "做市委托";
            this.navBarGroup7.Expanded = true;
            this.navBarGroup7.Name = "navBarGroup7";
            // 
            // navBarGroup8
            // 
            this.navBarGroup8.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.navBarGroup8.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarGroup8.Appearance.Options.UseFont = true;
            this.navBarGroup8.Caption = "我的信息";
            this.navBarGroup8.Expanded = true;
            this.navBarGroup8.Name = "navBarGroup8";
            // 
            // btnLeftBuy
            // 
            this.btnLeftBuy.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftBuy.Appearance.Options.UseFont = true;
            this.btnLeftBuy.Caption = "普通买入[F2]";
            this.btnLeftBuy.LargeImage = global::Alnonex.Framework.AddIns.Properties.Resources.left_btn_0_0_hover;
            this.btnLeftBuy.Name = "btnLeftBuy";
            this.btnLeftBuy.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftBuy_LinkClicked);
            // 
            // btnLeftSell
            // 
            this.btnLeftSell.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftSell.Appearance.Options.UseFont = true;
            this.btnLeftSell.Caption = "普通卖出[F3]";
            this.btnLeftSell.Name = "btnLeftSell";
            this.btnLeftSell.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftSell_LinkClicked);
            // 
            // btnLeftBuyAndSell
            // 
            this.btnLeftBuyAndSell.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftBuyAndSell.Appearance.Options.UseFont = true;
            this.btnLeftBuyAndSell.Caption = "双向报价";
            this.btnLeftBuyAndSell.Name = "btnLeftBuyAndSell";
            this.btnLeftBuyAndSell.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftBuyAndSell_LinkClicked);
            // 
            // btnLeftMaiDanBuy
            // 
            this.btnLeftMaiDanBuy.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftMaiDanBuy.Appearance.Options.UseFont = true;
            this.btnLeftMaiDanBuy.Caption = "埋买单";
            this.btnLeftMaiDanBuy.Name = "btnLeftMaiDanBuy";
            this.btnLeftMaiDanBuy.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftMaiDanBuy_LinkClicked);
            // 
            // btnLeftMaiDanSell
            // 
            this.btnLeftMaiDanSell.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftMaiDanSell.Appearance.Options.UseFont = true;
            this.btnLeftMaiDanSell.Caption = "埋卖单";
            this.btnLeftMaiDanSell.Name = "btnLeftMaiDanSell";
            this.btnLeftMaiDanSell.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftMaiDanSell_LinkClicked);
            // 
            // btnLeftCancle
            // 
            this.btnLeftCancle.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftCancle.Appearance.Options.UseFont = true;
            this.btnLeftCancle.Caption = "撤单[F4]";
            this.btnLeftCancle.LargeImage = global::Alnonex.Framework.AddIns.Properties.Resources.left_btn_0_0_hover;
            this.btnLeftCancle.Name = "btnLeftCancle";
            this.btnLeftCancle.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftCancle_LinkClicked);
            // 
            // btnLeftDelivery
            // 
            this.btnLeftDelivery.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftDelivery.Appearance.Options.UseFont = true;
            this.btnLeftDelivery.Caption = "提货申请";
            this.btnLeftDelivery.Name = "btnLeftDelivery";
            this.btnLeftDelivery.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftDelivery_LinkClicked);
            // 
            // btnLeftProductInfo
            // 
            this.btnLeftProductInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftProductInfo.Appearance.Options.UseFont = true;
            this.btnLeftProductInfo.Caption = "藏品信息";
            this.btnLeftProductInfo.Name = "btnLeftProductInfo";
            this.btnLeftProductInfo.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftProductInfo_LinkClicked);
            // 
            // btnLeftShengGou
            // 
            this.btnLeftShengGou.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftShengGou.Appearance.Options.UseFont = true;
            this.btnLeftShengGou.Caption = "申购";
            this.btnLeftShengGou.Name = "btnLeftShengGou";
            this.btnLeftShengGou.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftShengGou_LinkClicked);
            // 
            // btnLeftShengGouFund
            // 
            this.btnLeftShengGouFund.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftShengGouFund.Appearance.Options.UseFont = true;
            this.btnLeftShengGouFund.Caption = "申购查询";
            this.btnLeftShengGouFund.Name = "btnLeftShengGouFund";
            this.btnLeftShengGouFund.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftShengGouFund_LinkClicked);
            // 
            // btnLeftAppointmentHosting
            // 
            this.btnLeftAppointmentHosting.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftAppointmentHosting.Appearance.Options.UseFont = true;
            this.btnLeftAppointmentHosting.Caption = "预约信息";
            this.btnLeftAppointmentHosting.Name = "btnLeftAppointmentHosting";
            this.btnLeftAppointmentHosting.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftAppointmentHosting_LinkClicked);
            // 
            // btnLeftHold
            // 
            this.btnLeftHold.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftHold.Appearance.Options.UseFont = true;
            this.btnLeftHold.Caption = "持仓[F7]";
            this.btnLeftHold.Name = "btnLeftHold";
            this.btnLeftHold.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftHold_LinkClicked);
            // 
            // btnLeftOrder
            // 
            this.btnLeftOrder.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftOrder.Appearance.Options.UseFont = true;
            this.btnLeftOrder.Caption = "当日订单[F8]";
            this.btnLeftOrder.Name = "btnLeftOrder";
            this.btnLeftOrder.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftOrder_LinkClicked);
            // 
            // btnLeftDeal
            // 
            this.btnLeftDeal.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftDeal.Appearance.Options.UseFont = true;
            this.btnLeftDeal.Caption = "当日成交[F9]";
            this.btnLeftDeal.Name = "btnLeftDeal";
            this.btnLeftDeal.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftDeal_LinkClicked);
            // 
            // btnLeftHistoryOrder
            // 
            this.btnLeftHistoryOrder.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftHistoryOrder.Appearance.Options.UseFont = true;
            this.btnLeftHistoryOrder.Caption = "历史委托";
            this.btnLeftHistoryOrder.Name = "btnLeftHistoryOrder";
            this.btnLeftHistoryOrder.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftHistoryOrder_LinkClicked);
            // 
            // btnLeftHistoryDeal
            // 
            this.btnLeftHistoryDeal.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftHistoryDeal.Appearance.Options.UseFont = true;
            this.btnLeftHistoryDeal.Caption = "历史成交";
            this.btnLeftHistoryDeal.Name = "btnLeftHistoryDeal";
            this.btnLeftHistoryDeal.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftHistoryDeal_LinkClicked);
            // 
            // btnLeftJiaoGe
            // 
            this.btnLeftJiaoGe.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftJiaoGe.Appearance.Options.UseFont = true;
            this.btnLeftJiaoGe.Caption = "交割查询";
            this.btnLeftJiaoGe.Name = "btnLeftJiaoGe";
            this.btnLeftJiaoGe.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftJiaoGe_LinkClicked);
            // 
            // btnLeftPeiHao
            // 
            this.btnLeftPeiHao.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftPeiHao.Appearance.Options.UseFont = true;
            this.btnLeftPeiHao.Caption = "配号查询";
            this.btnLeftPeiHao.Name = "btnLeftPeiHao";
            this.btnLeftPeiHao.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftPeiHao_LinkClicked);
            // 
            // btnLeftZhongQian
            // 
            this.btnLeftZhongQian.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftZhongQian.Appearance.Options.UseFont = true;
            this.btnLeftZhongQian.Caption = "中签查询";
            this.btnLeftZhongQian.Name = "btnLeftZhongQian";
            this.btnLeftZhongQian.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftZhongQian_LinkClicked);
            // 
            // btnLeftBankToEx
            // 
            this.btnLeftBankToEx.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftBankToEx.Appearance.Options.UseFont = true;
            this.btnLeftBankToEx.Caption = "银行转交易所";
            this.btnLeftBankToEx.Name = "btnLeftBankToEx";
            this.btnLeftBankToEx.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftBankToEx_LinkClicked);
            // 
            // btnLeftBankExWeb
            // 
            this.btnLeftBankExWeb.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftBankExWeb.Appearance.Options.UseFont = true;
            this.btnLeftBankExWeb.Caption = "出入金";
            this.btnLeftBankExWeb.Name = "btnLeftBankExWeb";
            this.btnLeftBankExWeb.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftBankExWeb_LinkClicked);
            // 
            // btnLeftBankExLiuShuiWeb
            // 
            this.btnLeftBankExLiuShuiWeb.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftBankExLiuShuiWeb.Appearance.Options.UseFont = true;
            this.btnLeftBankExLiuShuiWeb.Caption = "出入金流水";
            this.btnLeftBankExLiuShuiWeb.Name = "btnLeftBankExLiuShuiWeb";
            this.btnLeftBankExLiuShuiWeb.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftBankExLiuShuiWeb_LinkClicked);
            // 
            // btnLeftExToBank
            // 
            this.btnLeftExToBank.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftExToBank.Appearance.Options.UseFont = true;
            this.btnLeftExToBank.Caption = "交易所转银行";
            this.btnLeftExToBank.Name = "btnLeftExToBank";
            this.btnLeftExToBank.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftExToBank_LinkClicked);
            // 
            // btnLeftTransfer
            // 
            this.btnLeftTransfer.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftTransfer.Appearance.Options.UseFont = true;
            this.btnLeftTransfer.Caption = "转账流水";
            this.btnLeftTransfer.Name = "btnLeftTransfer";
            this.btnLeftTransfer.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftTransfer_LinkClicked);
            // 
            // btnLeftBankMoney1
            // 
            this.btnLeftBankMoney1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftBankMoney1.Appearance.Options.UseFont = true;
            this.btnLeftBankMoney1.Caption = "银行余额";
            this.btnLeftBankMoney1.Name = "btnLeftBankMoney1";
            this.btnLeftBankMoney1.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftBankMoney1_LinkClicked);
            // 
            // btnLeftPriceBuy
            // 
            this.btnLeftPriceBuy.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftPriceBuy.Appearance.Options.UseFont = true;
            this.btnLeftPriceBuy.Caption = "定价买入";
            this.btnLeftPriceBuy.Name = "btnLeftPriceBuy";
            this.btnLeftPriceBuy.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftPriceBuy_LinkClicked);
            // 
            // btnLeftPriceSell
            // 
            this.btnLeftPriceSell.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftPriceSell.Appearance.Options.UseFont = true;
            this.btnLeftPriceSell.Caption = "定价卖出";
            this.btnLeftPriceSell.Name = "btnLeftPriceSell";
            this.btnLeftPriceSell.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftPriceSell_LinkClicked);
            // 
            // btnLeftDefineBuy
            // 
            this.btnLeftDefineBuy.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftDefineBuy.Appearance.Options.UseFont = true;
            this.btnLeftDefineBuy.Caption = "确定买入";
            this.btnLeftDefineBuy.Name = "btnLeftDefineBuy";
            this.btnLeftDefineBuy.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftDefineBuy_LinkClicked);
            // 
            // btnLeftDefineSell
            // 
            this.btnLeftDefineSell.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftDefineSell.Appearance.Options.UseFont = true;
            this.btnLeftDefineSell.Caption = "确定卖出";
            this.btnLeftDefineSell.Name = "btnLeftDefineSell";
            this.btnLeftDefineSell.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btnLeftDefineSell_LinkClicked);
        }
    }
}
