/*
 * Collects an appointment share count for one product and shows its running fee as the count is
 * typed. The caller fills the public labels, pick-up controls and both fee fields before showing
 * the form, then reads the inputs back after DialogResult.OK. Typing updates the fee label, and
 * the OK button checks the count before it closes the dialog.
 */
namespace Alnonex.Framework.AddIns
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Alnonex.Framework.EvviTor;

    /// <summary>
    /// 预约托管：显示产品（代码、名称、发行价、最低数量），填写预约份额、提货方式和提货地址；
    /// 确定后（DialogResult.OK）由主界面发出预约。托管费单价和评估费由主界面给出，用来显示费用合计。
    /// </summary>
    public class AppointmentHostingForm : Form
    {
        /// <summary>
        /// The product labels are public so the caller can write their text; low_amount's text is
        /// parsed again on OK as the minimum count.
        /// </summary>
        public Label otc_code;
        public Label otc_name;
        public Label issue_price;
        public Label low_amount;
        public TextBox apply_count;
        public ComboBox picking_type;
        public hsComboBox picking_address;
        private Label lbFare;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>每份托管费</summary>
        public decimal trustee_fare_unit = 0;
        /// <summary>评估费</summary>
        public decimal appraisal_fare = 0;

        public AppointmentHostingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Places a caption at x 10 and its control at x 96 on one 30-pixel row, so row 7 sits at y
        /// 224, just above the buttons at y 262.
        /// </summary>
        private Label addRow(string caption, Control value, int row)
        {
            Label label = new Label();
            label.Text = caption;
            label.TextAlign = ContentAlignment.MiddleRight;
            label.Location = new Point(10, 14 + row * 30);
            label.Size = new Size(80, 22);
            value.Location = new Point(96, 14 + row * 30);
            value.Size = new Size(190, 22);
            this.Controls.Add(label);
            this.Controls.Add(value);
            return label;
        }

        private void InitializeComponent()
        {
            this.otc_code = new Label();
            this.otc_name = new Label();
            this.issue_price = new Label();
            this.low_amount = new Label();
            this.apply_count = new TextBox();
            this.picking_type = new ComboBox();
            this.picking_address = new hsComboBox();
            this.lbFare = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            addRow("产品代码：", this.otc_code, 0);
            addRow("产品名称：", this.otc_name, 1);
            addRow("发行价格：", this.issue_price, 2);
            addRow("最低数量：", this.low_amount, 3);
            addRow("预约份额：", this.apply_count, 4);
            addRow("提货方式：", this.picking_type, 5);
            addRow("提货地址：", this.picking_address, 6);
            addRow("托管费用：", this.lbFare, 7);
            this.picking_type.DropDownStyle = ComboBoxStyle.DropDownList;
            this.picking_type.Items.AddRange(new object[] { "自提", "邮寄" });
            this.picking_type.SelectedIndex = 0;
            this.picking_address.KeyName = "picking_address";
            this.apply_count.TextChanged += new EventHandler(this.apply_count_TextChanged);
            this.btnOK.Text = "确定";
            this.btnOK.Location = new Point(96, 262);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(196, 262);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(300, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppointmentHostingForm";
            this.ShowInTaskbar = false;
            this.Text = "预约托管";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 费用合计 = 份额 × 每份托管费 + 评估费
        /// </summary>
        private void apply_count_TextChanged(object sender, EventArgs e)
        {
            decimal count;
            if (decimal.TryParse(apply_count.Text, out count))
            {
                // Example: count 10, unit fee 2.5 and appraisal fee 5 give "30.00"; the fee fields
                // are read only here, so changing them later does not refresh the label.
                lbFare.Text = (count * trustee_fare_unit + appraisal_fare).ToString("0.00");
            }
            else
            {
                lbFare.Text = "";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal count;
            decimal low;
            // Empty, non-numeric, zero and negative counts are all rejected here.
            if (!decimal.TryParse(apply_count.Text, out count) || count <= 0)
            {
                MessageBox.Show("预约份额不能为空，请重新输入！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // If the minimum label's text does not parse, the minimum check is skipped rather than
            // failing.
            if (decimal.TryParse(low_amount.Text, out low) && count < low)
            {
                MessageBox.Show("预约份额不能小于最低数量" + low + "，请重新输入！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // btnOK has no DialogResult of its own, so Enter through AcceptButton also passes
            // these checks; setting it here closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
