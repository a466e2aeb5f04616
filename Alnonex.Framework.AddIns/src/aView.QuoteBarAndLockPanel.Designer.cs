using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.IoC;
using Alnonex.Framework.MVP;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.AddIns.Properties;
using Alnonex.Framework.AddIns;

namespace Alnonex.Framework.AddIns
{
    public partial class aView : AddInPartBase
    {
        /// <summary>
        /// Sets up the toolbar buttons, the quote grid (rows loaded from resources) and the hidden
        /// unlock panel.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aView));
            this.hsFlowLayoutPanel21.Name = "hsFlowLayoutPanel21";
            this.hsFlowLayoutPanel21.Size = new System.Drawing.Size(685, 38);
            this.hsFlowLayoutPanel21.TabIndex = 8;
            this.hsPanel83.Controls.Add(this.btnBackCD);
            this.hsPanel83.Controls.Add(this.btnSellCD);
            this.hsPanel83.Controls.Add(this.btnBuyCD);
            this.hsPanel83.Controls.Add(this.btnFenBiCD);
            this.hsPanel83.Controls.Add(this.btnZiXunCD);
            this.hsPanel83.Controls.Add(this.btnBJPCD);
            this.hsPanel83.Controls.Add(this.btnKLineCD);
            this.hsPanel83.Controls.Add(this.btnTimeCD);
            this.hsPanel83.Location = new System.Drawing.Point(1, 1);
            this.hsPanel83.Margin = new System.Windows.Forms.Padding(1);
            this.hsPanel83.Name = "hsPanel83";
            this.hsPanel83.Size = new System.Drawing.Size(683, 36);
            this.hsPanel83.TabIndex = 19;
            // 
            // btnBackCD
            // 
            this.btnBackCD.BackColor = System.Drawing.Color.Transparent;
            this.btnBackCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newfanhui;
            this.btnBackCD.CustomTheme = false;
            this.btnBackCD.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnBackCD.FlatAppearance.BorderSize = 0;
            this.btnBackCD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBackCD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBackCD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackCD.Location = new System.Drawing.Point(8, 9);
            this.btnBackCD.Name = "btnBackCD";
            this.btnBackCD.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnBackCD.Size = new System.Drawing.Size(12, 19);
            this.btnBackCD.TabIndex = 7;
            this.toolTipBase.SetToolTip(this.btnBackCD, "返回");
            this.btnBackCD.UseVisualStyleBackColor = false;
            this.btnBackCD.Click += new System.EventHandler(this.hsPictureBoxBack_Click);
            this.btnBackCD.MouseLeave += new System.EventHandler(this.btnBackCD_MouseLeave);
            this.btnBackCD.MouseHover += new System.EventHandler(this.btnBackCD_MouseHover);
            // 
            // btnSellCD
            // 
            this.btnSellCD.BackColor = System.Drawing.Color.Transparent;
            this.btnSellCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.sold;
            this.btnSellCD.CustomTheme = false;
            this.btnSellCD.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSellCD.FlatAppearance.BorderSize = 0;
            this.btnSellCD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSellCD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSellCD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSellCD.Location = new System.Drawing.Point(584, 4);
            this.btnSellCD.Name = "btnSellCD";
            this.btnSellCD.Size = new System.Drawing.Size(59, 29);
            this.btnSellCD.TabIndex = 6;
            this.toolTipBase.SetToolTip(this.btnSellCD, "闪电卖出");
            this.btnSellCD.UseVisualStyleBackColor = false;
            this.btnSellCD.Click += new System.EventHandler(this.hsPictureBoxSELL_Click);
            this.btnSellCD.MouseLeave += new System.EventHandler(this.btnSellCD_MouseLeave);
            this.btnSellCD.MouseHover += new System.EventHandler(this.btnSellCD_MouseHover);
            // 
            // btnBuyCD
            // 
            this.btnBuyCD.BackColor = System.Drawing.Color.Transparent;
            this.btnBuyCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.buy;
            this.btnBuyCD.CustomTheme = false;
            this.btnBuyCD.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnBuyCD.FlatAppearance.BorderSize = 0;
            this.btnBuyCD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBuyCD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBuyCD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuyCD.Location = new System.Drawing.Point(523, 4);
            this.btnBuyCD.Name = "btnBuyCD";
            this.btnBuyCD.Size = new System.Drawing.Size(59, 29);
            this.btnBuyCD.TabIndex = 5;
            this.toolTipBase.SetToolTip(this.btnBuyCD, "闪电买入");
            this.btnBuyCD.UseVisualStyleBackColor = false;
            this.btnBuyCD.Click += new System.EventHandler(this.hsPictureBoxBUY_Click);
            this.btnBuyCD.MouseLeave += new System.EventHandler(this.btnBuyCD_MouseLeave);
            this.btnBuyCD.MouseHover += new System.EventHandler(this.btnBuyCD_MouseHover);
            // 
            // btnFenBiCD
            // 
            this.btnFenBiCD.BackColor = System.Drawing.Color.Transparent;
            this.btnFenBiCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newfenbi;
            this.btnFenBiCD.CustomTheme = false;
            this.btnFenBiCD.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnFenBiCD.FlatAppearance.BorderSize = 0;
            this.btnFenBiCD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFenBiCD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFenBiCD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFenBiCD.Location = new System.Drawing.Point(410, 4);
            this.btnFenBiCD.Name = "btnFenBiCD";
            this.btnFenBiCD.Size = new System.Drawing.Size(100, 29);
            this.btnFenBiCD.TabIndex = 4;
            this.toolTipBase.SetToolTip(this.btnFenBiCD, "分笔成交");
            this.btnFenBiCD.UseVisualStyleBackColor = false;
            this.btnFenBiCD.Click += new System.EventHandler(this.hsPictureBoxFenBi_Click);
            this.btnFenBiCD.MouseLeave += new System.EventHandler(this.btnFenBiCD_MouseLeave);
            this.btnFenBiCD.MouseHover += new System.EventHandler(this.btnFenBiCD_MouseHover);
            // 
            // btnZiXunCD
            // 
            this.btnZiXunCD.BackColor = System.Drawing.Color.Transparent;
            this.btnZiXunCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newzixun;
            this.btnZiXunCD.CustomTheme = false;
            this.btnZiXunCD.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnZiXunCD.FlatAppearance.BorderSize = 0;
            this.btnZiXunCD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnZiXunCD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnZiXunCD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZiXunCD.Location = new System.Drawing.Point(300, 4);
            this.btnZiXunCD.Name = "btnZiXunCD";
            this.btnZiXunCD.Size = new System.Drawing.Size(107, 29);
            this.btnZiXunCD.TabIndex = 3;
            this.toolTipBase.SetToolTip(this.btnZiXunCD, "资讯");
            this.btnZiXunCD.UseVisualStyleBackColor = false;
            this.btnZiXunCD.Click += new System.EventHandler(this.hsPictureBoxInfo_Click);
            this.btnZiXunCD.MouseLeave += new System.EventHandler(this.btnZiXunCD_MouseLeave);
            this.btnZiXunCD.MouseHover += new System.EventHandler(this.btnZiXunCD_MouseHover);
            // 
            // btnBJPCD
            // 
            this.btnBJPCD.BackColor = System.Drawing.Color.Transparent;
            this.btnBJPCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newbaojia;
            this.btnBJPCD.CustomTheme = false;
            this.btnBJPCD.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnBJPCD.FlatAppearance.BorderSize = 0;
            this.btnBJPCD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBJPCD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBJPCD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBJPCD.Location = new System.Drawing.Point(211, 4);
            this.btnBJPCD.Name = "btnBJPCD";
            this.btnBJPCD.Size = new System.Drawing.Size(86, 29);
            this.btnBJPCD.TabIndex = 2;
            this.toolTipBase.SetToolTip(this.btnBJPCD, "报价盘");
            this.btnBJPCD.UseVisualStyleBackColor = false;
            this.btnBJPCD.Click += new System.EventHandler(this.hsPictureBoxBJP_Click);
            this.btnBJPCD.MouseLeave += new System.EventHandler(this.btnBJPCD_MouseLeave);
            this.btnBJPCD.MouseHover += new System.EventHandler(this.btnBJPCD_MouseHover);
            // 
            // btnKLineCD
            // 
            this.btnKLineCD.BackColor = System.Drawing.Color.Transparent;
            this.btnKLineCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newkxian;
            this.btnKLineCD.CustomTheme = false;
            this.btnKLineCD.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnKLineCD.FlatAppearance.BorderSize = 0;
            this.btnKLineCD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnKLineCD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnKLineCD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKLineCD.Location = new System.Drawing.Point(122, 4);
            this.btnKLineCD.Name = "btnKLineCD";
            this.btnKLineCD.Size = new System.Drawing.Size(86, 29);
            this.btnKLineCD.TabIndex = 1;
            this.toolTipBase.SetToolTip(this.btnKLineCD, "K线");
            this.btnKLineCD.UseVisualStyleBackColor = false;
            this.btnKLineCD.Click += new System.EventHandler(this.hsPictureBoxKLine_Click);
            this.btnKLineCD.MouseLeave += new System.EventHandler(this.btnKLineCD_MouseLeave);
            this.btnKLineCD.MouseHover += new System.EventHandler(this.btnKLineCD_MouseHover);
            // 
            // btnTimeCD
            // 
            this.btnTimeCD.BackColor = System.Drawing.Color.Transparent;
            this.btnTimeCD.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.newfenshi;
            this.btnTimeCD.CustomTheme = false;
            this.btnTimeCD.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTimeCD.FlatAppearance.BorderSize = 0;
            this.btnTimeCD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTimeCD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTimeCD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTimeCD.Location = new System.Drawing.Point(33, 4);
            this.btnTimeCD.Name = "btnTimeCD";
            this.btnTimeCD.Size = new System.Drawing.Size(86, 29);
            this.btnTimeCD.TabIndex = 0;
            this.toolTipBase.SetToolTip(this.btnTimeCD, "分时");
            this.btnTimeCD.UseVisualStyleBackColor = false;
            this.btnTimeCD.Click += new System.EventHandler(this.hsPictureBoxTime_Click);
            this.btnTimeCD.MouseLeave += new System.EventHandler(this.btnTimeCD_MouseLeave);
            this.btnTimeCD.MouseHover += new System.EventHandler(this.btnTimeCD_MouseHover);
            // 
            // hsFlowLayoutPanel12
            // 
            this.hsFlowLayoutPanel12.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.White;
            this.hsFlowLayoutPanel12.Controls.Add(this.hsPanel19);
            this.hsFlowLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsFlowLayoutPanel12.Location = new System.Drawing.Point(0, 0);
            this.hsFlowLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
            this.hsFlowLayoutPanel12.Name = "hsFlowLayoutPanel12";
            this.hsFlowLayoutPanel12.Size = new System.Drawing.Size(685, 38);
            this.hsFlowLayoutPanel12.TabIndex = 7;
            // 
            // hsPanel19
            // 
            this.hsPanel19.Controls.Add(this.hsPictureBoxFenBi);
            this.hsPanel19.Controls.Add(this.hsPictureBoxBUY);
            this.hsPanel19.Controls.Add(this.hsPictureBoxInfo);
            this.hsPanel19.Controls.Add(this.hsPictureBoxBJP);
            this.hsPanel19.Controls.Add(this.hsPictureBoxKLine);
            this.hsPanel19.Controls.Add(this.hsPictureBoxTime);
            this.hsPanel19.Controls.Add(this.hsPictureBoxBack);
            this.hsPanel19.Controls.Add(this.hsPictureBoxSELL);
            this.hsPanel19.Location = new System.Drawing.Point(1, 1);
            this.hsPanel19.Margin = new System.Windows.Forms.Padding(1);
            this.hsPanel19.Name = "hsPanel19";
            this.hsPanel19.Size = new System.Drawing.Size(682, 36);
            this.hsPanel19.TabIndex = 19;
            // 
            // hsPictureBoxFenBi
            // 
            this.hsPictureBoxFenBi.Dock = System.Windows.Forms.DockStyle.Left;
            this.hsPictureBoxFenBi.Image = global::Alnonex.Framework.AddIns.Properties.Resources.btnFenBi;
            this.hsPictureBoxFenBi.Location = new System.Drawing.Point(453, 0);
            this.hsPictureBoxFenBi.Name = "hsPictureBoxFenBi";
            this.hsPictureBoxFenBi.Size = new System.Drawing.Size(120, 36);
            this.hsPictureBoxFenBi.TabIndex = 21;
            this.hsPictureBoxFenBi.TabStop = false;
            this.hsPictureBoxFenBi.Tag = "false";
            this.toolTipBase.SetToolTip(this.hsPictureBoxFenBi, "资讯");
            this.hsPictureBoxFenBi.Click += new System.EventHandler(this.hsPictureBoxFenBi_Click);
            this.hsPictureBoxFenBi.MouseLeave += new System.EventHandler(this.hsPictureBoxFenBi_MouseLeave);
            this.hsPictureBoxFenBi.MouseHover += new System.EventHandler(this.hsPictureBoxFenBi_MouseHover);
            // 
            // hsPictureBoxBUY
            // 
            this.hsPictureBoxBUY.Image = global::Alnonex.Framework.AddIns.Properties.Resources.topmr;
            this.hsPictureBoxBUY.Location = new System.Drawing.Point(568, 3);
            this.hsPictureBoxBUY.Name = "hsPictureBoxBUY";
            this.hsPictureBoxBUY.Size = new System.Drawing.Size(40, 35);
            this.hsPictureBoxBUY.TabIndex = 19;
            this.hsPictureBoxBUY.TabStop = false;
            this.hsPictureBoxBUY.Tag = "false";
            this.toolTipBase.SetToolTip(this.hsPictureBoxBUY, "闪电买入");
            this.hsPictureBoxBUY.Visible = false;
            this.hsPictureBoxBUY.Click += new System.EventHandler(this.hsPictureBoxBUY_Click);
            this.hsPictureBoxBUY.MouseLeave += new System.EventHandler(this.hsPictureBoxBUY_MouseLeave);
            this.hsPictureBoxBUY.MouseHover += new System.EventHandler(this.hsPictureBoxBUY_MouseHover);
            // 
            // hsPictureBoxSELL
            // 
            this.hsPictureBoxSELL.Image = global::Alnonex.Framework.AddIns.Properties.Resources.topmc;
            this.hsPictureBoxSELL.Location = new System.Drawing.Point(0, 0);
            this.hsPictureBoxSELL.Name = "hsPictureBoxSELL";
            this.hsPictureBoxSELL.Size = new System.Drawing.Size(40, 35);
            this.hsPictureBoxSELL.TabIndex = 20;
            this.hsPictureBoxSELL.TabStop = false;
            this.hsPictureBoxSELL.Tag = "false";
            this.toolTipBase.SetToolTip(this.hsPictureBoxSELL, "闪电卖出");
            this.hsPictureBoxSELL.Visible = false;
            this.hsPictureBoxSELL.Click += new System.EventHandler(this.hsPictureBoxSELL_Click);
            this.hsPictureBoxSELL.MouseLeave += new System.EventHandler(this.hsPictureBoxSELL_MouseLeave);
            this.hsPictureBoxSELL.MouseHover += new System.EventHandler(this.hsPictureBoxSELL_MouseHover);
            // 
            // hsFlowLayoutPanel16
            // 
            this.hsFlowLayoutPanel16.Controls.Add(this.hsPanel13);
            this.hsFlowLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsFlowLayoutPanel16.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel16.Location = new System.Drawing.Point(0, 0);
            this.hsFlowLayoutPanel16.Margin = new System.Windows.Forms.Padding(0);
            this.hsFlowLayoutPanel16.Name = "hsFlowLayoutPanel16";
            this.hsFlowLayoutPanel16.Size = new System.Drawing.Size(782, 38);
            this.hsFlowLayoutPanel16.TabIndex = 23;
            // 
            // hsPanel13
            // 
            this.hsPanel13.Controls.Add(this.panel1);
            this.hsPanel13.Controls.Add(this.hsLabel104);
            this.hsPanel13.Controls.Add(this.hsButton19);
            this.hsPanel13.Location = new System.Drawing.Point(1, 0);
            this.hsPanel13.Margin = new System.Windows.Forms.Padding(0);
            this.hsPanel13.Name = "hsPanel13";
            this.hsPanel13.Size = new System.Drawing.Size(781, 36);
            this.hsPanel13.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbzixun);
            this.panel1.Location = new System.Drawing.Point(50, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(729, 33);
            this.panel1.TabIndex = 22;
            // 
            // lbzixun
            // 
            this.lbzixun.AutoSize = true;
            this.lbzixun.CustomTheme = false;
            this.lbzixun.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbzixun.ForeColor = System.Drawing.Color.Black;
            this.lbzixun.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbzixun.Location = new System.Drawing.Point(980, 6);
            this.lbzixun.Name = "lbzixun";
            this.lbzixun.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbzixun.Size = new System.Drawing.Size(14, 14);
            this.lbzixun.TabIndex = 20;
            this.lbzixun.Text = "*";
            this.lbzixun.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbzixun.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbzixun_MouseDown);
            this.lbzixun.MouseLeave += new System.EventHandler(this.lbzixun_MouseLeave);
            this.lbzixun.MouseHover += new System.EventHandler(this.lbzixun_MouseHover);
            // 
            // hsLabel104
            // 
            this.hsLabel104.Image = global::Alnonex.Framework.AddIns.Properties.Resources.top_btn_line;
            this.hsLabel104.Location = new System.Drawing.Point(1, 5);
            this.hsLabel104.Name = "hsLabel104";
            this.hsLabel104.Size = new System.Drawing.Size(10, 24);
            this.hsLabel104.TabIndex = 19;
            // 
            // hsButton19
            // 
            this.hsButton19.BackColor = System.Drawing.Color.Transparent;
            this.hsButton19.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.laba;
            this.hsButton19.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.hsButton19.CustomTheme = false;
            this.hsButton19.Enabled = false;
            this.hsButton19.FlatAppearance.BorderSize = 0;
            this.hsButton19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.hsButton19.ForeColor = System.Drawing.Color.White;
            this.hsButton19.Location = new System.Drawing.Point(10, 8);
            this.hsButton19.Name = "hsButton19";
            this.hsButton19.Size = new System.Drawing.Size(27, 23);
            this.hsButton19.TabIndex = 21;
            this.hsButton19.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.hsButton19.UseVisualStyleBackColor = false;
            this.hsButton19.Visible = false;
            // 
            // hsPictureBoxAbout
            // 
            this.hsPictureBoxAbout.Image = global::Alnonex.Framework.AddIns.Properties.Resources.btn7;
            this.hsPictureBoxAbout.Location = new System.Drawing.Point(555, 3);
            this.hsPictureBoxAbout.Name = "hsPictureBoxAbout";
            this.hsPictureBoxAbout.Size = new System.Drawing.Size(54, 20);
            this.hsPictureBoxAbout.TabIndex = 6;
            this.hsPictureBoxAbout.TabStop = false;
            this.toolTipBase.SetToolTip(this.hsPictureBoxAbout, "关于系统");
            this.hsPictureBoxAbout.Visible = false;
            this.hsPictureBoxAbout.Click += new System.EventHandler(this.hsPictureBoxAbout_Click);
            // 
            // btnQuote
            // 
            this.btnQuote.BackColor = System.Drawing.Color.Transparent;
            this.btnQuote.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.hangqing;
            this.btnQuote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnQuote.CustomTheme = false;
            this.btnQuote.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnQuote.FlatAppearance.BorderSize = 0;
            this.btnQuote.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnQuote.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnQuote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuote.ForeColor = System.Drawing.Color.Black;
            this.btnQuote.Location = new System.Drawing.Point(79, 1);
            this.btnQuote.Name = "btnQuote";
            this.btnQuote.Size = new System.Drawing.Size(68, 22);
            this.btnQuote.TabIndex = 19;
            this.toolTipBase.SetToolTip(this.btnQuote, "行情最大化");
            this.btnQuote.UseVisualStyleBackColor = false;
            this.btnQuote.Visible = false;
            this.btnQuote.Click += new System.EventHandler(this.btnQuote_Click_1);
            this.btnQuote.MouseLeave += new System.EventHandler(this.btnQuote_MouseLeave);
            this.btnQuote.MouseHover += new System.EventHandler(this.btnQuote_MouseHover);
            // 
            // btnTrade
            // 
            this.btnTrade.BackColor = System.Drawing.Color.Transparent;
            this.btnTrade.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.jiaoyi;
            this.btnTrade.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTrade.CustomTheme = false;
            this.btnTrade.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTrade.FlatAppearance.BorderSize = 0;
            this.btnTrade.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTrade.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTrade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTrade.ForeColor = System.Drawing.Color.Black;
            this.btnTrade.Location = new System.Drawing.Point(152, 1);
            this.btnTrade.Name = "btnTrade";
            this.btnTrade.Size = new System.Drawing.Size(68, 22);
            this.btnTrade.TabIndex = 20;
            this.toolTipBase.SetToolTip(this.btnTrade, "交易");
            this.btnTrade.UseVisualStyleBackColor = false;
            this.btnTrade.Visible = false;
            this.btnTrade.Click += new System.EventHandler(this.btnTrade_Click_1);
            this.btnTrade.MouseLeave += new System.EventHandler(this.btnTrade_MouseLeave);
            this.btnTrade.MouseHover += new System.EventHandler(this.btnTrade_MouseHover);
            // 
            // hsPanel3
            // 
            this.hsPanel3.Controls.Add(this.hsPanel2);
            this.hsPanel3.Controls.Add(this.hsPanel1);
            this.hsPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel3.Location = new System.Drawing.Point(0, 0);
            this.hsPanel3.Name = "hsPanel3";
            this.hsPanel3.Size = new System.Drawing.Size(1473, 267);
            this.hsPanel3.TabIndex = 2;
            // 
            // hsPanel2
            // 
            this.hsPanel2.Controls.Add(this.ucQuoteEx1);
            this.hsPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel2.Location = new System.Drawing.Point(0, 0);
            this.hsPanel2.Name = "hsPanel2";
            this.hsPanel2.Size = new System.Drawing.Size(1473, 267);
            this.hsPanel2.TabIndex = 2;
            // 
            // ucQuoteEx1
            // 
            this.ucQuoteEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucQuoteEx1.H5 = null;
            this.ucQuoteEx1.IsKLineVisible = false;
            this.ucQuoteEx1.IsStockInfoVisible = false;
            this.ucQuoteEx1.IsTimeLineVisible = false;
            this.ucQuoteEx1.Location = new System.Drawing.Point(0, 0);
            this.ucQuoteEx1.Name = "ucQuoteEx1";
            this.ucQuoteEx1.Size = new System.Drawing.Size(1473, 267);
            this.ucQuoteEx1.StockNo = "600001";
            this.ucQuoteEx1.TabIndex = 0;
            // 
            // hsPanel1
            // 
            this.hsPanel1.Controls.Add(this.quotePanel1);
            this.hsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel1.Location = new System.Drawing.Point(0, 0);
            this.hsPanel1.Name = "hsPanel1";
            this.hsPanel1.Size = new System.Drawing.Size(1473, 267);
            this.hsPanel1.TabIndex = 4;
            // 
            // quotePanel1
            // 
            this.quotePanel1.AllRowCounts = 1000;
            this.quotePanel1.BackColor = System.Drawing.Color.Black;
            this.quotePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quotePanel1.DownMoveCount = 0;
            this.quotePanel1.FirstVisibleRowIndex = 0;
            this.quotePanel1.H5 = null;
            this.quotePanel1.IsSelected = false;
            this.quotePanel1.Location = new System.Drawing.Point(0, 0);
            this.quotePanel1.Name = "quotePanel1";
            this.quotePanel1.RowCollection = new System.Collections.Generic.List<Alnonex.Framework.Quote.ChartElement.Row>();
            this.quotePanel1.SelectIndex = 0;
            this.quotePanel1.SelectRow = null;
            this.quotePanel1.SelectStockCode = null;
            this.quotePanel1.Size = new System.Drawing.Size(1473, 267);
            this.quotePanel1.TabIndex = 5;
            this.quotePanel1.Text = "quotePanel1";
            this.quotePanel1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.quotePanel1_KeyDown);
            this.quotePanel1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.quotePanel1_DoubleClick);
            // 
            // hsPanel12
            // 
            this.hsPanel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.hsPanel12.Controls.Add(this.hsPanel73);
            this.hsPanel12.Controls.Add(this.hsPanel58);
            this.hsPanel12.Controls.Add(this.hsPanel33);
            this.hsPanel12.Controls.Add(this.lbLoginPassword);
            this.hsPanel12.CustomTheme = false;
            this.hsPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsPanel12.Location = new System.Drawing.Point(0, 0);
            this.hsPanel12.Name = "hsPanel12";
            this.hsPanel12.Size = new System.Drawing.Size(1473, 258);
            this.hsPanel12.TabIndex = 50;
            this.hsPanel12.Visible = false;
            // 
            // hsPanel73
            // 
            this.hsPanel73.Controls.Add(this.hsFlowLayoutPanel20);
            this.hsPanel73.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel73.Location = new System.Drawing.Point(0, 0);
            this.hsPanel73.Name = "hsPanel73";
            this.hsPanel73.Size = new System.Drawing.Size(1473, 25);
            this.hsPanel73.TabIndex = 26;
            // 
            // hsFlowLayoutPanel20
            // 
            this.hsFlowLayoutPanel20.Controls.Add(this.hsPanel76);
            this.hsFlowLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Right;
            this.hsFlowLayoutPanel20.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel20.Location = new System.Drawing.Point(1273, 0);
            this.hsFlowLayoutPanel20.Name = "hsFlowLayoutPanel20";
            this.hsFlowLayoutPanel20.Size = new System.Drawing.Size(200, 25);
            this.hsFlowLayoutPanel20.TabIndex = 25;
            // 
            // hsPanel76
            // 
            this.hsPanel76.Controls.Add(this.hsPanel74);
            this.hsPanel76.Controls.Add(this.hsPanel10);
            this.hsPanel76.Location = new System.Drawing.Point(-3, 3);
            this.hsPanel76.Name = "hsPanel76";
            this.hsPanel76.Size = new System.Drawing.Size(200, 27);
            this.hsPanel76.TabIndex = 28;
            // 
            // hsPanel74
            // 
            this.hsPanel74.Controls.Add(this.hsButton23);
            this.hsPanel74.Controls.Add(this.hsButton22);
            this.hsPanel74.Location = new System.Drawing.Point(119, 0);
            this.hsPanel74.Name = "hsPanel74";
            this.hsPanel74.Size = new System.Drawing.Size(79, 24);
            this.hsPanel74.TabIndex = 26;
            // 
            // hsButton23
            // 
            this.hsButton23.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.hsButton23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.hsButton23.Location = new System.Drawing.Point(22, 0);
            this.hsButton23.Name = "hsButton23";
            this.hsButton23.Size = new System.Drawing.Size(53, 23);
            this.hsButton23.TabIndex = 24;
            this.hsButton23.UseVisualStyleBackColor = false;
            this.hsButton23.Visible = false;
            this.hsButton23.Click += new System.EventHandler(this.hsButton23_Click);
            this.hsButton23.MouseLeave += new System.EventHandler(this.hsButton23_MouseLeave);
            this.hsButton23.MouseHover += new System.EventHandler(this.hsButton23_MouseHover);
            // 
            // hsButton22
            // 
            this.hsButton22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.hsButton22.CustomTheme = false;
            this.hsButton22.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.hsButton22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.hsButton22.Location = new System.Drawing.Point(23, 0);
            this.hsButton22.Name = "hsButton22";
            this.hsButton22.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.hsButton22.Size = new System.Drawing.Size(53, 23);
            this.hsButton22.TabIndex = 23;
            this.hsButton22.UseVisualStyleBackColor = false;
            this.hsButton22.Click += new System.EventHandler(this.hsButton22_Click);
            this.hsButton22.MouseLeave += new System.EventHandler(this.hsButton22_MouseLeave);
            this.hsButton22.MouseHover += new System.EventHandler(this.hsButton22_MouseHover);
            // 
            // hsPanel10
            // 
            this.hsPanel10.Controls.Add(this.btnLockClose);
            this.hsPanel10.Controls.Add(this.btnLockMin);
            this.hsPanel10.Location = new System.Drawing.Point(119, 2);
            this.hsPanel10.Name = "hsPanel10";
            this.hsPanel10.Size = new System.Drawing.Size(79, 24);
            this.hsPanel10.TabIndex = 27;
            // 
            // btnLockClose
            // 
            this.btnLockClose.BackColor = System.Drawing.Color.Transparent;
            this.btnLockClose.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.guanbi1;
            this.btnLockClose.CustomTheme = false;
            this.btnLockClose.FlatAppearance.BorderSize = 0;
            this.btnLockClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLockClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLockClose.Location = new System.Drawing.Point(51, 2);
            this.btnLockClose.Name = "btnLockClose";
            this.btnLockClose.Size = new System.Drawing.Size(18, 18);
            this.btnLockClose.TabIndex = 2;
            this.btnLockClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipBase.SetToolTip(this.btnLockClose, "关闭交易");
            this.btnLockClose.UseVisualStyleBackColor = false;
            this.btnLockClose.Click += new System.EventHandler(this.btnLockClose_Click);
            this.btnLockClose.MouseLeave += new System.EventHandler(this.btnLockClose_MouseLeave);
            this.btnLockClose.MouseHover += new System.EventHandler(this.btnLockClose_MouseHover);
            // 
            // btnLockMin
            // 
            this.btnLockMin.BackColor = System.Drawing.Color.Transparent;
            this.btnLockMin.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.suoxiao1;
            this.btnLockMin.CustomTheme = false;
            this.btnLockMin.FlatAppearance.BorderSize = 0;
            this.btnLockMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLockMin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLockMin.Location = new System.Drawing.Point(28, 2);
            this.btnLockMin.Name = "btnLockMin";
            this.btnLockMin.Size = new System.Drawing.Size(18, 18);
            this.btnLockMin.TabIndex = 1;
            this.btnLockMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTipBase.SetToolTip(this.btnLockMin, "最小化");
            this.btnLockMin.UseVisualStyleBackColor = false;
            this.btnLockMin.Click += new System.EventHandler(this.btnLockMin_Click);
            this.btnLockMin.MouseLeave += new System.EventHandler(this.btnLockMin_MouseLeave);
            this.btnLockMin.MouseHover += new System.EventHandler(this.btnLockMin_MouseHover);
            // 
            // hsPanel58
            // 
            this.hsPanel58.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.hsPanel58.Controls.Add(this.hsPanel61);
            this.hsPanel58.CustomTheme = false;
            this.hsPanel58.Location = new System.Drawing.Point(369, 41);
            this.hsPanel58.Name = "hsPanel58";
            this.hsPanel58.Size = new System.Drawing.Size(620, 198);
            this.hsPanel58.TabIndex = 22;
            // 
            // hsPanel61
            // 
            this.hsPanel61.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.hsPanel61.Controls.Add(this.hsLinkLabel1);
            this.hsPanel61.Controls.Add(this.hsLabel40);
            this.hsPanel61.Controls.Add(this.btnSoftKeyBoard);
            this.hsPanel61.Controls.Add(this.btnLogin);
            this.hsPanel61.Controls.Add(this.tbPassword);
            this.hsPanel61.Controls.Add(this.btnLoginExit);
            this.hsPanel61.Controls.Add(this.hsLabel3);
            this.hsPanel61.Controls.Add(this.tbAccount);
            this.hsPanel61.Controls.Add(this.hsLabel37);
            this.hsPanel61.Controls.Add(this.btnCancleLogin);
            this.hsPanel61.CustomTheme = false;
            this.hsPanel61.Location = new System.Drawing.Point(17, 18);
            this.hsPanel61.Name = "hsPanel61";
            this.hsPanel61.Size = new System.Drawing.Size(586, 162);
            this.hsPanel61.TabIndex = 22;
            // 
            // hsLinkLabel1
            // 
            this.hsLinkLabel1.CustomTheme = false;
            this.hsLinkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.hsLinkLabel1.Location = new System.Drawing.Point(248, 115);
            this.hsLinkLabel1.Name = "hsLinkLabel1";
            this.hsLinkLabel1.Size = new System.Drawing.Size(71, 23);
            this.hsLinkLabel1.TabIndex = 22;
            this.hsLinkLabel1.TabStop = true;
            this.hsLinkLabel1.Text = "退出系统";
            this.hsLinkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.hsLinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.hsLinkLabel1_LinkClicked);
            // 
            // hsLabel40
            // 
            this.hsLabel40.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.hsLabel40.Location = new System.Drawing.Point(66, 16);
            this.hsLabel40.Name = "hsLabel40";
            this.hsLabel40.Size = new System.Drawing.Size(353, 26);
            this.hsLabel40.TabIndex = 6;
            this.hsLabel40.Text = "请输入交易密码解锁";
            this.hsLabel40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSoftKeyBoard
            // 
            this.btnSoftKeyBoard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.btnSoftKeyBoard.CustomTheme = false;
            this.btnSoftKeyBoard.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnSoftKeyBoard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSoftKeyBoard.Location = new System.Drawing.Point(303, 81);
            this.btnSoftKeyBoard.Name = "btnSoftKeyBoard";
            this.btnSoftKeyBoard.Size = new System.Drawing.Size(54, 23);
            this.btnSoftKeyBoard.TabIndex = 21;
            this.btnSoftKeyBoard.Text = "软键盘";
            this.btnSoftKeyBoard.UseVisualStyleBackColor = false;
            this.btnSoftKeyBoard.Click += new System.EventHandler(this.btnSoftKeyBoard_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(71)))), ((int)(((byte)(69)))));
            this.btnLogin.CustomTheme = false;
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.Location = new System.Drawing.Point(161, 112);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(78, 25);
            this.btnLogin.TabIndex = 10;
            this.btnLogin.Text = "确定";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // tbPassword
            // 
            this.tbPassword.BackColor = System.Drawing.Color.White;
            this.tbPassword.Font = new System.Drawing.Font("宋体", 10.5F);
            this.tbPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(73)))), ((int)(((byte)(73)))));
            this.tbPassword.Location = new System.Drawing.Point(160, 81);
            this.tbPassword.MaxLength = 20;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(141, 23);
            this.tbPassword.TabIndex = 9;
            this.tbPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPassword_KeyDown);
            // 
            // btnLoginExit
            // 
            this.btnLoginExit.BackColor = System.Drawing.Color.Transparent;
            this.btnLoginExit.CustomTheme = false;
            this.btnLoginExit.Location = new System.Drawing.Point(444, 123);
            this.btnLoginExit.Name = "btnLoginExit";
            this.btnLoginExit.Size = new System.Drawing.Size(55, 23);
            this.btnLoginExit.TabIndex = 11;
            this.btnLoginExit.Text = "退出";
            this.btnLoginExit.UseVisualStyleBackColor = false;
            this.btnLoginExit.Visible = false;
            this.btnLoginExit.Click += new System.EventHandler(this.btnLoginExit_Click);
            // 
            // hsLabel3
            // 
            this.hsLabel3.Location = new System.Drawing.Point(105, 82);
            this.hsLabel3.Name = "hsLabel3";
            this.hsLabel3.Size = new System.Drawing.Size(47, 23);
            this.hsLabel3.TabIndex = 3;
            this.hsLabel3.Text = "密码:";
            this.hsLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbAccount
            // 
            this.tbAccount.ComboBoxDropDown = Alnonex.Framework.EvviTor.ComboBoxDropDown.Up;
            this.tbAccount.DefaultSelect = 0;
            this.tbAccount.Location = new System.Drawing.Point(160, 50);
            this.tbAccount.Name = "tbAccount";
            this.tbAccount.Size = new System.Drawing.Size(197, 20);
            this.tbAccount.TabIndex = 5;
            this.tbAccount.VisibleColumnIndexs = "0";
            this.tbAccount.ValueChanged += new System.EventHandler<Alnonex.Framework.EvviTor.ComboBoxValueChangedEventArgs>(this.tbAccount_ValueChanged);
            this.tbAccount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbAccount_KeyDown);
            // 
            // hsLabel37
            // 
            this.hsLabel37.Location = new System.Drawing.Point(105, 49);
            this.hsLabel37.Name = "hsLabel37";
            this.hsLabel37.Size = new System.Drawing.Size(48, 23);
            this.hsLabel37.TabIndex = 4;
            this.hsLabel37.Text = "账号:";
            this.hsLabel37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancleLogin
            // 
            this.btnCancleLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnCancleLogin.CustomTheme = false;
            this.btnCancleLogin.Location = new System.Drawing.Point(442, 95);
            this.btnCancleLogin.Name = "btnCancleLogin";
            this.btnCancleLogin.Size = new System.Drawing.Size(55, 23);
            this.btnCancleLogin.TabIndex = 12;
            this.btnCancleLogin.Text = "取消";
            this.btnCancleLogin.UseVisualStyleBackColor = false;
            this.btnCancleLogin.Visible = false;
            this.btnCancleLogin.Click += new System.EventHandler(this.btnCancleLogin_Click);
            // 
            // hsPanel33
            // 
            this.hsPanel33.Controls.Add(this.hsTableLayoutPanel7);
            this.hsPanel33.Location = new System.Drawing.Point(1364, 65);
            this.hsPanel33.Name = "hsPanel33";
            this.hsPanel33.Size = new System.Drawing.Size(76, 149);
            this.hsPanel33.TabIndex = 20;
            this.hsPanel33.Visible = false;
            // 
            // hsTableLayoutPanel7
            // 
            this.hsTableLayoutPanel7.ColumnCount = 13;
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.hsTableLayoutPanel7.Controls.Add(this.hsButton85, 0, 4);
            this.hsTableLayoutPanel7.Controls.Add(this.hsButton84, 0, 4);
            this.hsTableLayoutPanel7.Controls.Add(this.hsButton83, 0, 4);
            this.hsTableLayoutPanel7.Controls.Add(this.hsButton82, 0, 4);
            this.hsTableLayoutPanel7.Controls.Add(this.hsButton81, 0, 4);
            this.hsTableLayoutPanel7.Controls.Add(this.hsButton74, 9, 4);
            this.hsTableLayoutPanel7.Controls.Add(this.hsButton73, 0, 4);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard14, 0, 1);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard15, 0, 1);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard16, 0, 1);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard2, 1, 0);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard1, 0, 0);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard3, 2, 0);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard4, 3, 0);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard5, 4, 0);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard6, 5, 0);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard7, 6, 0);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard8, 7, 0);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard9, 8, 0);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard10, 9, 0);
            this.hsTableLayoutPanel7.Controls.Add(this.btnSoftKeyBoard11, 10, 0);
        }
    }
}
