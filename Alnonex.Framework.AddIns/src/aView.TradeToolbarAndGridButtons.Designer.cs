namespace Alnonex.Framework.AddIns
{
    /// <summary>
    /// 示例界面
    /// </summary>
public partial class aView : Alnonex.Framework.UIFrame.AddInPartBase
{
        #region add
        private void InitializeComponentPart16()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aView));
            hsLabel68.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            hsLabel67.Location = new System.Drawing.Point(18, 6);
            hsLabel67.Name = "hsLabel67";
            hsLabel67.Size = new System.Drawing.Size(36, 15);
            hsLabel67.TabIndex = 7;
            hsLabel67.Text = "卖⑩";
            hsLabel67.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            shapeContainer5.Location = new System.Drawing.Point(0, 0);
            shapeContainer5.Margin = new System.Windows.Forms.Padding(0);
            shapeContainer5.Name = "shapeContainer5";
            shapeContainer5.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.lineShape6});
            shapeContainer5.Size = new System.Drawing.Size(1325, 50);
            shapeContainer5.TabIndex = 17;
            shapeContainer5.TabStop = false;
            this.lineShape6.BorderColor = System.Drawing.Color.Black;
            this.lineShape6.Name = "lineShape6";
            this.lineShape6.X1 = 16;
            this.lineShape6.X2 = 325;
            this.lineShape6.Y1 = 178;
            this.lineShape6.Y2 = 178;
            this.hsPanel15First.Controls.Add(this.hsFlowLayoutPanel4);
            this.hsPanel15First.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel15First.Location = new System.Drawing.Point(0, 137);
            this.hsPanel15First.Name = "hsPanel15First";
            this.hsPanel15First.Size = new System.Drawing.Size(1325, 35);
            this.hsPanel15First.TabIndex = 0;
            //
            // hsFlowLayoutPanel4
            //
            this.hsFlowLayoutPanel4.Controls.Add(this.btnCCOut);
            this.hsFlowLayoutPanel4.Controls.Add(this.btnCCFresh);
            this.hsFlowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsFlowLayoutPanel4.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.hsFlowLayoutPanel4.Name = "hsFlowLayoutPanel4";
            this.hsFlowLayoutPanel4.Size = new System.Drawing.Size(1325, 35);
            this.hsFlowLayoutPanel4.TabIndex = 4;
            //
            // btnCCOut
            //
            this.btnCCOut.Location = new System.Drawing.Point(1269, 3);
            this.btnCCOut.Name = "btnCCOut";
            this.btnCCOut.Size = new System.Drawing.Size(53, 23);
            this.btnCCOut.TabIndex = 3;
            this.btnCCOut.Text = "输出";
            this.btnCCOut.UseVisualStyleBackColor = false;
            this.btnCCOut.Click += new System.EventHandler(this.btnCCOut_Click);
            //
            // btnCCFresh
            //
            this.btnCCFresh.Location = new System.Drawing.Point(1210, 3);
            this.btnCCFresh.Name = "btnCCFresh";
            this.btnCCFresh.Size = new System.Drawing.Size(53, 23);
            this.btnCCFresh.TabIndex = 2;
            this.btnCCFresh.Text = "刷新";
            this.btnCCFresh.UseVisualStyleBackColor = false;
            this.btnCCFresh.Click += new System.EventHandler(this.btnCCFresh_Click);
            //
            // hsPanel17First
            //
            this.hsPanel17First.Controls.Add(this.hsFlowLayoutPanel6);
            this.hsPanel17First.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel17First.Location = new System.Drawing.Point(0, 102);
            this.hsPanel17First.Name = "hsPanel17First";
            this.hsPanel17First.Size = new System.Drawing.Size(1325, 35);
            this.hsPanel17First.TabIndex = 1;
            //
            // hsFlowLayoutPanel6
            //
            this.hsFlowLayoutPanel6.Controls.Add(this.btnCJOut);
            this.hsFlowLayoutPanel6.Controls.Add(this.btnCJFresh);
            this.hsFlowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsFlowLayoutPanel6.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.hsFlowLayoutPanel6.Name = "hsFlowLayoutPanel6";
            this.hsFlowLayoutPanel6.Size = new System.Drawing.Size(1325, 35);
            this.hsFlowLayoutPanel6.TabIndex = 4;
            //
            // btnCJOut
            //
            this.btnCJOut.Location = new System.Drawing.Point(1269, 3);
            this.btnCJOut.Name = "btnCJOut";
            this.btnCJOut.Size = new System.Drawing.Size(53, 23);
            this.btnCJOut.TabIndex = 3;
            this.btnCJOut.Text = "输出";
            this.btnCJOut.UseVisualStyleBackColor = false;
            this.btnCJOut.Click += new System.EventHandler(this.btnCJOut_Click);
            //
            // btnCJFresh
            //
            this.btnCJFresh.Location = new System.Drawing.Point(1210, 3);
            this.btnCJFresh.Name = "btnCJFresh";
            this.btnCJFresh.Size = new System.Drawing.Size(53, 23);
            this.btnCJFresh.TabIndex = 2;
            this.btnCJFresh.Text = "刷新";
            this.btnCJFresh.UseVisualStyleBackColor = false;
            this.btnCJFresh.Click += new System.EventHandler(this.btnCJFresh_Click);
            //
            // hsPanel20First
            //
            this.hsPanel20First.Controls.Add(this.hsFlowLayoutPanel7);
            this.hsPanel20First.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel20First.Location = new System.Drawing.Point(0, 70);
            this.hsPanel20First.Name = "hsPanel20First";
            this.hsPanel20First.Size = new System.Drawing.Size(1325, 32);
            this.hsPanel20First.TabIndex = 4;
            //
            // hsFlowLayoutPanel7
            //
            this.hsFlowLayoutPanel7.Controls.Add(this.btnTransferOut);
            this.hsFlowLayoutPanel7.Controls.Add(this.btnTransferFresh);
            this.hsFlowLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsFlowLayoutPanel7.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            this.hsFlowLayoutPanel7.Name = "hsFlowLayoutPanel7";
            this.hsFlowLayoutPanel7.Size = new System.Drawing.Size(1325, 32);
            this.hsFlowLayoutPanel7.TabIndex = 4;
            //
            // btnTransferOut
            //
            this.btnTransferOut.Location = new System.Drawing.Point(1269, 3);
            this.btnTransferOut.Name = "btnTransferOut";
            this.btnTransferOut.Size = new System.Drawing.Size(53, 23);
            this.btnTransferOut.TabIndex = 2;
            this.btnTransferOut.Text = "输出";
            this.btnTransferOut.UseVisualStyleBackColor = false;
            this.btnTransferOut.Click += new System.EventHandler(this.btnTransferOut_Click);
            //
            // btnTransferFresh
            //
            this.btnTransferFresh.Location = new System.Drawing.Point(1210, 3);
            this.btnTransferFresh.Name = "btnTransferFresh";
            this.btnTransferFresh.Size = new System.Drawing.Size(53, 23);
            this.btnTransferFresh.TabIndex = 0;
            this.btnTransferFresh.Text = "刷新";
            this.btnTransferFresh.UseVisualStyleBackColor = false;
            this.btnTransferFresh.Click += new System.EventHandler(this.btnTransferFresh_Click);
            //
            // hsPanel14First
            //
            this.hsPanel14First.Controls.Add(this.hsFlowLayoutPanel8);
            this.hsPanel14First.Controls.Add(this.hsFlowLayoutPanel9);
            this.hsPanel14First.Controls.Add(this.hsFlowLayoutPanel10);
            this.hsPanel14First.Controls.Add(this.hsFlowLayoutPanel11);
            this.hsPanel14First.Controls.Add(this.hsFlowLayoutPanel5);
            this.hsPanel14First.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel14First.Location = new System.Drawing.Point(0, 35);
            this.hsPanel14First.Name = "hsPanel14First";
            this.hsPanel14First.Size = new System.Drawing.Size(1325, 35);
            this.hsPanel14First.TabIndex = 0;
            //
            // hsFlowLayoutPanel8
            //
            this.hsFlowLayoutPanel8.Controls.Add(this.btnPriceOut);
            this.hsFlowLayoutPanel8.Controls.Add(this.btnPriceFresh);
            this.hsFlowLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsFlowLayoutPanel8.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel8.Location = new System.Drawing.Point(0, 140);
            this.hsFlowLayoutPanel8.Name = "hsFlowLayoutPanel8";
            this.hsFlowLayoutPanel8.Size = new System.Drawing.Size(1325, 35);
            this.hsFlowLayoutPanel8.TabIndex = 5;
            //
            // btnPriceOut
            //
            this.btnPriceOut.Location = new System.Drawing.Point(1269, 3);
            this.btnPriceOut.Name = "btnPriceOut";
            this.btnPriceOut.Size = new System.Drawing.Size(53, 23);
            this.btnPriceOut.TabIndex = 3;
            this.btnPriceOut.Text = "输出";
            this.btnPriceOut.UseVisualStyleBackColor = false;
            this.btnPriceOut.Click += new System.EventHandler(this.btnPriceOut_Click);
            //
            // btnPriceFresh
            //
            this.btnPriceFresh.Location = new System.Drawing.Point(1210, 3);
            this.btnPriceFresh.Name = "btnPriceFresh";
            this.btnPriceFresh.Size = new System.Drawing.Size(53, 23);
            this.btnPriceFresh.TabIndex = 2;
            this.btnPriceFresh.Text = "刷新";
            this.btnPriceFresh.UseVisualStyleBackColor = false;
            this.btnPriceFresh.Click += new System.EventHandler(this.btnPriceFresh_Click);
            //
            // hsFlowLayoutPanel9
            //
            this.hsFlowLayoutPanel9.Controls.Add(this.btnPriceSOut);
            this.hsFlowLayoutPanel9.Controls.Add(this.btnPriceSFresh);
            this.hsFlowLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsFlowLayoutPanel9.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel9.Location = new System.Drawing.Point(0, 105);
            this.hsFlowLayoutPanel9.Name = "hsFlowLayoutPanel9";
            this.hsFlowLayoutPanel9.Size = new System.Drawing.Size(1325, 35);
            this.hsFlowLayoutPanel9.TabIndex = 6;
            //
            // btnPriceSOut
            //
            this.btnPriceSOut.Location = new System.Drawing.Point(1269, 3);
            this.btnPriceSOut.Name = "btnPriceSOut";
            this.btnPriceSOut.Size = new System.Drawing.Size(53, 23);
            this.btnPriceSOut.TabIndex = 3;
            this.btnPriceSOut.Text = "输出";
            this.btnPriceSOut.UseVisualStyleBackColor = false;
            this.btnPriceSOut.Click += new System.EventHandler(this.btnPriceSOut_Click);
            //
            // btnPriceSFresh
            //
            this.btnPriceSFresh.Location = new System.Drawing.Point(1210, 3);
            this.btnPriceSFresh.Name = "btnPriceSFresh";
            this.btnPriceSFresh.Size = new System.Drawing.Size(53, 23);
            this.btnPriceSFresh.TabIndex = 2;
            this.btnPriceSFresh.Text = "刷新";
            this.btnPriceSFresh.UseVisualStyleBackColor = false;
            this.btnPriceSFresh.Click += new System.EventHandler(this.btnPriceSFresh_Click);
            //
            // hsFlowLayoutPanel10
            //
            this.hsFlowLayoutPanel10.Controls.Add(this.btnAgreementOut);
            this.hsFlowLayoutPanel10.Controls.Add(this.btnAgreementFresh);
            this.hsFlowLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsFlowLayoutPanel10.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel10.Location = new System.Drawing.Point(0, 70);
            this.hsFlowLayoutPanel10.Name = "hsFlowLayoutPanel10";
            this.hsFlowLayoutPanel10.Size = new System.Drawing.Size(1325, 35);
            this.hsFlowLayoutPanel10.TabIndex = 7;
            //
            // btnAgreementOut
            //
            this.btnAgreementOut.Location = new System.Drawing.Point(1269, 3);
            this.btnAgreementOut.Name = "btnAgreementOut";
            this.btnAgreementOut.Size = new System.Drawing.Size(53, 23);
            this.btnAgreementOut.TabIndex = 3;
            this.btnAgreementOut.Text = "输出";
            this.btnAgreementOut.UseVisualStyleBackColor = false;
            this.btnAgreementOut.Click += new System.EventHandler(this.btnAgreementOut_Click);
            //
            // btnAgreementFresh
            //
            this.btnAgreementFresh.Location = new System.Drawing.Point(1210, 3);
            this.btnAgreementFresh.Name = "btnAgreementFresh";
            this.btnAgreementFresh.Size = new System.Drawing.Size(53, 23);
            this.btnAgreementFresh.TabIndex = 2;
            this.btnAgreementFresh.Text = "刷新";
            this.btnAgreementFresh.UseVisualStyleBackColor = false;
            this.btnAgreementFresh.Click += new System.EventHandler(this.btnAgreementFresh_Click);
            //
            // hsFlowLayoutPanel11
            //
            this.hsFlowLayoutPanel11.Controls.Add(this.btnAgreementSOut);
            this.hsFlowLayoutPanel11.Controls.Add(this.btnAgreementSFresh);
            this.hsFlowLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsFlowLayoutPanel11.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel11.Location = new System.Drawing.Point(0, 35);
            this.hsFlowLayoutPanel11.Name = "hsFlowLayoutPanel11";
            this.hsFlowLayoutPanel11.Size = new System.Drawing.Size(1325, 35);
            this.hsFlowLayoutPanel11.TabIndex = 8;
            //
            // btnAgreementSOut
            //
            this.btnAgreementSOut.Location = new System.Drawing.Point(1269, 3);
            this.btnAgreementSOut.Name = "btnAgreementSOut";
            this.btnAgreementSOut.Size = new System.Drawing.Size(53, 23);
            this.btnAgreementSOut.TabIndex = 3;
            this.btnAgreementSOut.Text = "输出";
            this.btnAgreementSOut.UseVisualStyleBackColor = false;
            this.btnAgreementSOut.Click += new System.EventHandler(this.btnAgreementSOut_Click);
            //
            // btnAgreementSFresh
            //
            this.btnAgreementSFresh.Location = new System.Drawing.Point(1210, 3);
            this.btnAgreementSFresh.Name = "btnAgreementSFresh";
            this.btnAgreementSFresh.Size = new System.Drawing.Size(53, 23);
            this.btnAgreementSFresh.TabIndex = 2;
            this.btnAgreementSFresh.Text = "刷新";
            this.btnAgreementSFresh.UseVisualStyleBackColor = false;
            this.btnAgreementSFresh.Click += new System.EventHandler(this.btnAgreementSFresh_Click);
            //
            // hsFlowLayoutPanel5
            //
            this.hsFlowLayoutPanel5.Controls.Add(this.btnCDOut);
            this.hsFlowLayoutPanel5.Controls.Add(this.btnCDfresh);
            this.hsFlowLayoutPanel5.Controls.Add(this.btnCD);
            this.hsFlowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsFlowLayoutPanel5.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.hsFlowLayoutPanel5.Name = "hsFlowLayoutPanel5";
            this.hsFlowLayoutPanel5.Size = new System.Drawing.Size(1325, 35);
            this.hsFlowLayoutPanel5.TabIndex = 3;
            //
            // btnCDOut
            //
            this.btnCDOut.Location = new System.Drawing.Point(1269, 3);
            this.btnCDOut.Name = "btnCDOut";
            this.btnCDOut.Size = new System.Drawing.Size(53, 23);
            this.btnCDOut.TabIndex = 2;
            this.btnCDOut.Text = "输出";
            this.btnCDOut.UseVisualStyleBackColor = false;
            this.btnCDOut.Click += new System.EventHandler(this.btnCDOut_Click);
            //
            // btnCDfresh
            //
            this.btnCDfresh.Location = new System.Drawing.Point(1210, 3);
            this.btnCDfresh.Name = "btnCDfresh";
            this.btnCDfresh.Size = new System.Drawing.Size(53, 23);
            this.btnCDfresh.TabIndex = 0;
            this.btnCDfresh.Text = "刷新";
            this.btnCDfresh.UseVisualStyleBackColor = false;
            this.btnCDfresh.Click += new System.EventHandler(this.btnCDfresh_Click);
            //
            // btnCD
            //
            this.btnCD.Location = new System.Drawing.Point(1151, 3);
            this.btnCD.Name = "btnCD";
            this.btnCD.Size = new System.Drawing.Size(53, 23);
            this.btnCD.TabIndex = 1;
            this.btnCD.Text = "撤单";
            this.btnCD.UseVisualStyleBackColor = false;
            this.btnCD.Click += new System.EventHandler(this.btnCD_Click);
            //
            // hsPanel16First
            //
            this.hsPanel16First.Controls.Add(this.hsFlowLayoutPanel3);
            this.hsPanel16First.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel16First.Location = new System.Drawing.Point(0, 0);
            this.hsPanel16First.Name = "hsPanel16First";
            this.hsPanel16First.Size = new System.Drawing.Size(1325, 35);
            this.hsPanel16First.TabIndex = 1;
            //
            // hsFlowLayoutPanel3
            //
            this.hsFlowLayoutPanel3.Controls.Add(this.btnDDOut);
            this.hsFlowLayoutPanel3.Controls.Add(this.btnDDFresh);
            this.hsFlowLayoutPanel3.Controls.Add(this.btnDDCD);
            this.hsFlowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsFlowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.hsFlowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.hsFlowLayoutPanel3.Name = "hsFlowLayoutPanel3";
            this.hsFlowLayoutPanel3.Size = new System.Drawing.Size(1325, 35);
            this.hsFlowLayoutPanel3.TabIndex = 3;
            //
            // btnDDOut
            //
            this.btnDDOut.Location = new System.Drawing.Point(1269, 3);
            this.btnDDOut.Name = "btnDDOut";
            this.btnDDOut.Size = new System.Drawing.Size(53, 23);
            this.btnDDOut.TabIndex = 2;
            this.btnDDOut.Text = "输出";
            this.btnDDOut.UseVisualStyleBackColor = false;
            this.btnDDOut.Click += new System.EventHandler(this.btnDDOut_Click);
            //
            // btnDDFresh
            //
            this.btnDDFresh.Location = new System.Drawing.Point(1210, 3);
            this.btnDDFresh.Name = "btnDDFresh";
            this.btnDDFresh.Size = new System.Drawing.Size(53, 23);
            this.btnDDFresh.TabIndex = 0;
            this.btnDDFresh.Text = "刷新";
            this.btnDDFresh.UseVisualStyleBackColor = false;
            this.btnDDFresh.Click += new System.EventHandler(this.btnDDFresh_Click);
            //
            // btnDDCD
            //
            this.btnDDCD.Location = new System.Drawing.Point(1151, 3);
            this.btnDDCD.Name = "btnDDCD";
            this.btnDDCD.Size = new System.Drawing.Size(53, 23);
            this.btnDDCD.TabIndex = 1;
            this.btnDDCD.Text = "撤单";
            this.btnDDCD.UseVisualStyleBackColor = false;
            //
            // hsPanel8
            //
            this.hsPanel8.BackColor = System.Drawing.Color.White;
            this.hsPanel8.Controls.Add(hsFlowLayoutPanel1);
            this.hsPanel8.Controls.Add(hsFlowLayoutPanel2);
            this.hsPanel8.CustomTheme = false;
            this.hsPanel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel8.Location = new System.Drawing.Point(0, 0);
            this.hsPanel8.Name = "hsPanel8";
            this.hsPanel8.Size = new System.Drawing.Size(1325, 36);
            this.hsPanel8.TabIndex = 0;
            //
            // hsFlowLayoutPanel1
            //
            this.hsFlowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.hsFlowLayoutPanel1.Controls.Add(this.hsPanel68);
            this.hsFlowLayoutPanel1.CustomTheme = false;
            this.hsFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hsFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.hsFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.hsFlowLayoutPanel1.Name = "hsFlowLayoutPanel1";
            this.hsFlowLayoutPanel1.Size = new System.Drawing.Size(598, 36);
            this.hsFlowLayoutPanel1.TabIndex = 11;
            //
            // hsPanel68
            //
            this.hsPanel68.Controls.Add(this.btnBuy);
            this.hsPanel68.Controls.Add(this.btnSell);
            this.hsPanel68.Controls.Add(this.btnTopHuBaoSell);
            this.hsPanel68.Controls.Add(this.btnRevoke);
            this.hsPanel68.Controls.Add(this.btnTopMarket);
            this.hsPanel68.Controls.Add(this.btnFund);
            this.hsPanel68.Controls.Add(this.btnTopHuBaoBuy);
            this.hsPanel68.Controls.Add(this.btnNowDayOrder);
            this.hsPanel68.Controls.Add(this.btnDeal);
            this.hsPanel68.Controls.Add(this.btnTopIn);
            this.hsPanel68.Controls.Add(this.btnTopOut);
            this.hsPanel68.Controls.Add(this.btnTopPriceBuy);
            this.hsPanel68.Controls.Add(this.btnTopPriceSell);
            this.hsPanel68.Controls.Add(this.btnTopAgreementBuy);
            this.hsPanel68.Controls.Add(this.btnTopAgreementSell);
            this.hsPanel68.Controls.Add(this.btnTopInvestorBuy);
            this.hsPanel68.Controls.Add(this.btnTopInvestorSell);
            this.hsPanel68.Dock = System.Windows.Forms.DockStyle.Top;
            this.hsPanel68.Location = new System.Drawing.Point(0, 0);
            this.hsPanel68.Margin = new System.Windows.Forms.Padding(0);
            this.hsPanel68.Name = "hsPanel68";
            this.hsPanel68.Size = new System.Drawing.Size(598, 36);
            this.hsPanel68.TabIndex = 21;
            //
            // btnBuy
            //
            this.btnBuy.BackColor = System.Drawing.Color.Transparent;
            this.btnBuy.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.btn8;
            this.btnBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBuy.CustomTheme = false;
            this.btnBuy.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnBuy.FlatAppearance.BorderSize = 0;
            this.btnBuy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBuy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBuy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuy.ForeColor = System.Drawing.Color.Black;
            this.btnBuy.Location = new System.Drawing.Point(5, 7);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(55, 23);
            this.btnBuy.TabIndex = 0;
            this.btnBuy.Tag = "false";
            this.btnBuy.Text = "买入F2";
            this.toolTipBase.SetToolTip(this.btnBuy, "普通买入");
            this.btnBuy.UseVisualStyleBackColor = false;
            this.btnBuy.Visible = false;
            this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
            this.btnBuy.MouseLeave += new System.EventHandler(this.btnBuy_MouseLeave);
            this.btnBuy.MouseHover += new System.EventHandler(this.btnBuy_MouseHover);
            //
            // btnSell
            //
            this.btnSell.BackColor = System.Drawing.Color.Transparent;
            this.btnSell.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.btn8;
            this.btnSell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSell.CustomTheme = false;
            this.btnSell.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSell.FlatAppearance.BorderSize = 0;
            this.btnSell.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSell.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSell.ForeColor = System.Drawing.Color.Black;
            this.btnSell.Location = new System.Drawing.Point(67, 7);
            this.btnSell.Name = "btnSell";
            this.btnSell.Size = new System.Drawing.Size(55, 23);
            this.btnSell.TabIndex = 1;
            this.btnSell.Tag = "false";
            this.btnSell.Text = "卖出F3";
            this.toolTipBase.SetToolTip(this.btnSell, "普通卖出");
            this.btnSell.UseVisualStyleBackColor = false;
            this.btnSell.Visible = false;
            this.btnSell.Click += new System.EventHandler(this.btnSell_Click);
            this.btnSell.MouseLeave += new System.EventHandler(this.btnSell_MouseLeave);
            this.btnSell.MouseHover += new System.EventHandler(this.btnSell_MouseHover);
            //
            // btnTopHuBaoSell
            //
            this.btnTopHuBaoSell.BackColor = System.Drawing.Color.Transparent;
            this.btnTopHuBaoSell.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTopHuBaoSell.BackgroundImage")));
            this.btnTopHuBaoSell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTopHuBaoSell.CustomTheme = false;
            this.btnTopHuBaoSell.FlatAppearance.BorderSize = 0;
            this.btnTopHuBaoSell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopHuBaoSell.ForeColor = System.Drawing.Color.White;
            this.btnTopHuBaoSell.Location = new System.Drawing.Point(556, 5);
            this.btnTopHuBaoSell.Name = "btnTopHuBaoSell";
            this.btnTopHuBaoSell.Size = new System.Drawing.Size(49, 23);
            this.btnTopHuBaoSell.TabIndex = 20;
            this.btnTopHuBaoSell.Tag = "false";
            this.btnTopHuBaoSell.Text = "互卖";
            this.toolTipBase.SetToolTip(this.btnTopHuBaoSell, "做市商互报卖出");
            this.btnTopHuBaoSell.UseVisualStyleBackColor = false;
            this.btnTopHuBaoSell.Visible = false;
            this.btnTopHuBaoSell.Click += new System.EventHandler(this.btnTopHuBaoSell_Click);
            this.btnTopHuBaoSell.MouseLeave += new System.EventHandler(this.btnTopHuBaoSell_MouseLeave);
            this.btnTopHuBaoSell.MouseHover += new System.EventHandler(this.btnTopHuBaoSell_MouseHover);
            //
            // btnRevoke
            //
            this.btnRevoke.BackColor = System.Drawing.Color.Transparent;
            this.btnRevoke.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.btn8;
            this.btnRevoke.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRevoke.CustomTheme = false;
            this.btnRevoke.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnRevoke.FlatAppearance.BorderSize = 0;
            this.btnRevoke.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRevoke.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRevoke.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRevoke.ForeColor = System.Drawing.Color.Black;
            this.btnRevoke.Location = new System.Drawing.Point(129, 7);
            this.btnRevoke.Name = "btnRevoke";
            this.btnRevoke.Size = new System.Drawing.Size(55, 23);
            this.btnRevoke.TabIndex = 5;
            this.btnRevoke.Tag = "false";
            this.btnRevoke.Text = "撤单F4";
            this.toolTipBase.SetToolTip(this.btnRevoke, "可撤委托查询");
            this.btnRevoke.UseVisualStyleBackColor = false;
            this.btnRevoke.Visible = false;
            this.btnRevoke.Click += new System.EventHandler(this.btnRevoke_Click);
            this.btnRevoke.MouseLeave += new System.EventHandler(this.btnRevoke_MouseLeave);
            this.btnRevoke.MouseHover += new System.EventHandler(this.btnRevoke_MouseHover);
            //
            // btnTopMarket
            //
            this.btnTopMarket.BackColor = System.Drawing.Color.Transparent;
            this.btnTopMarket.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTopMarket.BackgroundImage")));
            this.btnTopMarket.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTopMarket.CustomTheme = false;
            this.btnTopMarket.FlatAppearance.BorderSize = 0;
            this.btnTopMarket.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopMarket.ForeColor = System.Drawing.Color.White;
            this.btnTopMarket.Location = new System.Drawing.Point(543, 6);
            this.btnTopMarket.Name = "btnTopMarket";
            this.btnTopMarket.Size = new System.Drawing.Size(55, 23);
            this.btnTopMarket.TabIndex = 18;
            this.btnTopMarket.Tag = "false";
            this.btnTopMarket.Text = "做市";
            this.toolTipBase.SetToolTip(this.btnTopMarket, "做市商买卖");
            this.btnTopMarket.UseVisualStyleBackColor = false;
            this.btnTopMarket.Visible = false;
            this.btnTopMarket.Click += new System.EventHandler(this.btnTopMarket_Click);
            this.btnTopMarket.MouseLeave += new System.EventHandler(this.btnTopMarket_MouseLeave);
            this.btnTopMarket.MouseHover += new System.EventHandler(this.btnTopMarket_MouseHover);
            //
            // btnFund
            //
            this.btnFund.BackColor = System.Drawing.Color.Transparent;
            this.btnFund.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.btn8;
            this.btnFund.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFund.CustomTheme = false;
            this.btnFund.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnFund.FlatAppearance.BorderSize = 0;
            this.btnFund.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFund.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFund.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFund.ForeColor = System.Drawing.Color.Black;
            this.btnFund.Location = new System.Drawing.Point(191, 7);
            this.btnFund.Name = "btnFund";
            this.btnFund.Size = new System.Drawing.Size(55, 23);
            this.btnFund.TabIndex = 3;
            this.btnFund.Tag = "false";
            this.btnFund.Text = "持仓F7";
            this.toolTipBase.SetToolTip(this.btnFund, "持仓查询");
            this.btnFund.UseVisualStyleBackColor = false;
            this.btnFund.Visible = false;
            this.btnFund.Click += new System.EventHandler(this.btnFund_Click);
            this.btnFund.MouseLeave += new System.EventHandler(this.btnFund_MouseLeave);
            this.btnFund.MouseHover += new System.EventHandler(this.btnFund_MouseHover);
            //
            // btnTopHuBaoBuy
            //
            this.btnTopHuBaoBuy.BackColor = System.Drawing.Color.Transparent;
            this.btnTopHuBaoBuy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTopHuBaoBuy.BackgroundImage")));
            this.btnTopHuBaoBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTopHuBaoBuy.CustomTheme = false;
            this.btnTopHuBaoBuy.FlatAppearance.BorderSize = 0;
            this.btnTopHuBaoBuy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopHuBaoBuy.ForeColor = System.Drawing.Color.White;
            this.btnTopHuBaoBuy.Location = new System.Drawing.Point(543, 7);
            this.btnTopHuBaoBuy.Name = "btnTopHuBaoBuy";
            this.btnTopHuBaoBuy.Size = new System.Drawing.Size(55, 23);
            this.btnTopHuBaoBuy.TabIndex = 19;
            this.btnTopHuBaoBuy.Tag = "false";
            this.btnTopHuBaoBuy.Text = "互买";
            this.toolTipBase.SetToolTip(this.btnTopHuBaoBuy, "做市商互报买入");
            this.btnTopHuBaoBuy.UseVisualStyleBackColor = false;
            this.btnTopHuBaoBuy.Visible = false;
            this.btnTopHuBaoBuy.Click += new System.EventHandler(this.btnTopHuBaoBuy_Click);
            this.btnTopHuBaoBuy.MouseLeave += new System.EventHandler(this.btnTopHuBaoBuy_MouseLeave);
            this.btnTopHuBaoBuy.MouseHover += new System.EventHandler(this.btnTopHuBaoBuy_MouseHover);
            //
            // btnNowDayOrder
            //
            this.btnNowDayOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnNowDayOrder.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.btn8;
            this.btnNowDayOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNowDayOrder.CustomTheme = false;
            this.btnNowDayOrder.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNowDayOrder.FlatAppearance.BorderSize = 0;
            this.btnNowDayOrder.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNowDayOrder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNowDayOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNowDayOrder.ForeColor = System.Drawing.Color.Black;
            this.btnNowDayOrder.Location = new System.Drawing.Point(253, 7);
            this.btnNowDayOrder.Name = "btnNowDayOrder";
            this.btnNowDayOrder.Size = new System.Drawing.Size(55, 23);
            this.btnNowDayOrder.TabIndex = 9;
            this.btnNowDayOrder.Tag = "false";
            this.btnNowDayOrder.Text = "订单F8";
            this.toolTipBase.SetToolTip(this.btnNowDayOrder, "当日订单查询");
            this.btnNowDayOrder.UseVisualStyleBackColor = false;
            this.btnNowDayOrder.Visible = false;
            this.btnNowDayOrder.Click += new System.EventHandler(this.btnNowDayOrder_Click);
            this.btnNowDayOrder.MouseLeave += new System.EventHandler(this.btnNowDayOrder_MouseLeave);
            this.btnNowDayOrder.MouseHover += new System.EventHandler(this.btnNowDayOrder_MouseHover);
            //
            // btnDeal
            //
            this.btnDeal.BackColor = System.Drawing.Color.Transparent;
            this.btnDeal.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.btn8;
            this.btnDeal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDeal.CustomTheme = false;
            this.btnDeal.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDeal.FlatAppearance.BorderSize = 0;
            this.btnDeal.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeal.ForeColor = System.Drawing.Color.Black;
            this.btnDeal.Location = new System.Drawing.Point(315, 7);
            this.btnDeal.Name = "btnDeal";
            this.btnDeal.Size = new System.Drawing.Size(55, 23);
            this.btnDeal.TabIndex = 4;
            this.btnDeal.Tag = "false";
            this.btnDeal.Text = "成交F9";
            this.toolTipBase.SetToolTip(this.btnDeal, "当日成交查询");
            this.btnDeal.UseVisualStyleBackColor = false;
            this.btnDeal.Visible = false;
            this.btnDeal.Click += new System.EventHandler(this.btnDeal_Click);
            this.btnDeal.MouseLeave += new System.EventHandler(this.btnDeal_MouseLeave);
            this.btnDeal.MouseHover += new System.EventHandler(this.btnDeal_MouseHover);
            //
            // btnTopIn
            //
            this.btnTopIn.BackColor = System.Drawing.Color.Transparent;
            this.btnTopIn.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.btn8;
            this.btnTopIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTopIn.CustomTheme = false;
            this.btnTopIn.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTopIn.FlatAppearance.BorderSize = 0;
            this.btnTopIn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTopIn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTopIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopIn.ForeColor = System.Drawing.Color.Black;
            this.btnTopIn.Location = new System.Drawing.Point(377, 7);
            this.btnTopIn.Name = "btnTopIn";
            this.btnTopIn.Size = new System.Drawing.Size(55, 23);
            this.btnTopIn.TabIndex = 14;
            this.btnTopIn.Tag = "false";
            this.btnTopIn.Text = "入金";
            this.toolTipBase.SetToolTip(this.btnTopIn, "交易所入金操作");
            this.btnTopIn.UseVisualStyleBackColor = false;
            this.btnTopIn.Visible = false;
            this.btnTopIn.Click += new System.EventHandler(this.btnTopIn_Click);
            this.btnTopIn.MouseLeave += new System.EventHandler(this.btnTopIn_MouseLeave);
            this.btnTopIn.MouseHover += new System.EventHandler(this.btnTopIn_MouseHover);
            //
            // btnTopOut
            //
            this.btnTopOut.BackColor = System.Drawing.Color.Transparent;
            this.btnTopOut.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.btn8;
            this.btnTopOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTopOut.CustomTheme = false;
            this.btnTopOut.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTopOut.FlatAppearance.BorderSize = 0;
            this.btnTopOut.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTopOut.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTopOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopOut.ForeColor = System.Drawing.Color.Black;
            this.btnTopOut.Location = new System.Drawing.Point(439, 7);
            this.btnTopOut.Name = "btnTopOut";
            this.btnTopOut.Size = new System.Drawing.Size(55, 23);
            this.btnTopOut.TabIndex = 15;
            this.btnTopOut.Tag = "false";
            this.btnTopOut.Text = "出金";
            this.toolTipBase.SetToolTip(this.btnTopOut, "交易所出金操作");
            this.btnTopOut.UseVisualStyleBackColor = false;
            this.btnTopOut.Visible = false;
            this.btnTopOut.Click += new System.EventHandler(this.btnTopOut_Click);
            this.btnTopOut.MouseLeave += new System.EventHandler(this.btnTopOut_MouseLeave);
            this.btnTopOut.MouseHover += new System.EventHandler(this.btnTopOut_MouseHover);
            //
            // btnTopPriceBuy
            //
            this.btnTopPriceBuy.BackColor = System.Drawing.Color.Transparent;
            this.btnTopPriceBuy.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.btn8;
            this.btnTopPriceBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTopPriceBuy.CustomTheme = false;
            this.btnTopPriceBuy.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTopPriceBuy.FlatAppearance.BorderSize = 0;
            this.btnTopPriceBuy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTopPriceBuy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTopPriceBuy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopPriceBuy.ForeColor = System.Drawing.Color.Black;
            this.btnTopPriceBuy.Location = new System.Drawing.Point(501, 7);
            this.btnTopPriceBuy.Name = "btnTopPriceBuy";
            this.btnTopPriceBuy.Size = new System.Drawing.Size(55, 23);
            this.btnTopPriceBuy.TabIndex = 10;
            this.btnTopPriceBuy.Tag = "false";
            this.btnTopPriceBuy.Text = "定买";
            this.toolTipBase.SetToolTip(this.btnTopPriceBuy, "协议定价买入");
            this.btnTopPriceBuy.UseVisualStyleBackColor = false;
            this.btnTopPriceBuy.Visible = false;
            this.btnTopPriceBuy.Click += new System.EventHandler(this.btnTopPriceBuy_Click);
            this.btnTopPriceBuy.MouseLeave += new System.EventHandler(this.btnTopPriceBuy_MouseLeave);
            this.btnTopPriceBuy.MouseHover += new System.EventHandler(this.btnTopPriceBuy_MouseHover);
            //
            // btnTopPriceSell
            //
            this.btnTopPriceSell.BackColor = System.Drawing.Color.Transparent;
            this.btnTopPriceSell.BackgroundImage = global::Alnonex.Framework.AddIns.Properties.Resources.btn8;
            this.btnTopPriceSell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTopPriceSell.CustomTheme = false;
            this.btnTopPriceSell.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTopPriceSell.FlatAppearance.BorderSize = 0;
            this.btnTopPriceSell.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTopPriceSell.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTopPriceSell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopPriceSell.ForeColor = System.Drawing.Color.Black;
            this.btnTopPriceSell.Location = new System.Drawing.Point(501, 7);
            this.btnTopPriceSell.Name = "btnTopPriceSell";
            this.btnTopPriceSell.Size = new System.Drawing.Size(55, 23);
            this.btnTopPriceSell.TabIndex = 11;
            this.btnTopPriceSell.Tag = "false";
            this.btnTopPriceSell.Text = "定卖";
            this.toolTipBase.SetToolTip(this.btnTopPriceSell, "协议定价卖出");
            this.btnTopPriceSell.UseVisualStyleBackColor = false;
            this.btnTopPriceSell.Visible = false;
            this.btnTopPriceSell.Click += new System.EventHandler(this.btnTopPriceSell_Click);
            this.btnTopPriceSell.MouseLeave += new System.EventHandler(this.btnTopPriceSell_MouseLeave);
            this.btnTopPriceSell.MouseHover += new System.EventHandler(this.btnTopPriceSell_MouseHover);
            //
            // btnTopAgreementBuy
            //
            this.btnTopAgreementBuy.BackColor = System.Drawing.Color.Transparent;
            this.btnTopAgreementBuy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTopAgreementBuy.BackgroundImage")));
            this.btnTopAgreementBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTopAgreementBuy.CustomTheme = false;
            this.btnTopAgreementBuy.FlatAppearance.BorderSize = 0;
            this.btnTopAgreementBuy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopAgreementBuy.ForeColor = System.Drawing.Color.White;
            this.btnTopAgreementBuy.Location = new System.Drawing.Point(495, 6);
            this.btnTopAgreementBuy.Name = "btnTopAgreementBuy";
            this.btnTopAgreementBuy.Size = new System.Drawing.Size(55, 23);
            this.btnTopAgreementBuy.TabIndex = 12;
            this.btnTopAgreementBuy.Tag = "false";
            this.btnTopAgreementBuy.Text = "确买";
            this.toolTipBase.SetToolTip(this.btnTopAgreementBuy, "协议确定买入");
            this.btnTopAgreementBuy.UseVisualStyleBackColor = false;
            this.btnTopAgreementBuy.Visible = false;
            this.btnTopAgreementBuy.Click += new System.EventHandler(this.btnTopAgreementBuy_Click);
            this.btnTopAgreementBuy.MouseLeave += new System.EventHandler(this.btnTopAgreementBuy_MouseLeave);
            this.btnTopAgreementBuy.MouseHover += new System.EventHandler(this.btnTopAgreementBuy_MouseHover);
            //
            // btnTopAgreementSell
            //
            this.btnTopAgreementSell.BackColor = System.Drawing.Color.Transparent;
            this.btnTopAgreementSell.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTopAgreementSell.BackgroundImage")));
            this.btnTopAgreementSell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTopAgreementSell.CustomTheme = false;
            this.btnTopAgreementSell.FlatAppearance.BorderSize = 0;
            this.btnTopAgreementSell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTopAgreementSell.ForeColor = System.Drawing.Color.White;
            this.btnTopAgreementSell.Location = new System.Drawing.Point(501, 10);
            this.btnTopAgreementSell.Name = "btnTopAgreementSell";
            this.btnTopAgreementSell.Size = new System.Drawing.Size(55, 23);
            this.btnTopAgreementSell.TabIndex = 13;
            this.btnTopAgreementSell.Tag = "false";
            this.btnTopAgreementSell.Text = "确卖";
            this.toolTipBase.SetToolTip(this.btnTopAgreementSell, "协议确定卖出");
            this.btnTopAgreementSell.UseVisualStyleBackColor = false;
            this.btnTopAgreementSell.Visible = false;
            this.btnTopAgreementSell.Click += new System.EventHandler(this.btnTopAgreementSell_Click);
            this.btnTopAgreementSell.MouseLeave += new System.EventHandler(this.btnTopAgreementSell_MouseLeave);
            this.btnTopAgreementSell.MouseHover += new System.EventHandler(this.btnTopAgreementSell_MouseHover);
            //
            // btnTopInvestorBuy
            //
            this.btnTopInvestorBuy.BackColor = System.Drawing.Color.Transparent;
        }
        #endregion
    }
}
