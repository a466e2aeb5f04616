/*
 * A small dialog that takes a quote server's name, address and port, prefilled when an existing
 * row of at least three items is passed. On OK the fields are checked, and if they are valid,
 * ListItem is set to name, address, port and the market type given to the constructor, and the
 * dialog closes with OK. Cancel leaves ListItem null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.Client
{
    /// <summary>
    /// Dialog of the settings window's quote tab: enters (or edits) one quote server as name,
    /// address and port. ListItem holds name, ip, port and the market type, the row layout of the
    /// server list.
    /// </summary>
    public class H5AddrForm : Form
    {
        private string marketType;
        private TextBox txtName = new TextBox();
        private TextBox txtIP = new TextBox();
        private TextBox txtPort = new TextBox();

        public List<string> ListItem { get; private set; }

        public H5AddrForm(string marketType)
            : this(marketType, null)
        {
        }

        public H5AddrForm(string marketType, List<string> item)
        {
            this.marketType = marketType;
            this.Text = item == null ? "新增行情服务器" : "修改行情服务器";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(280, 140);
            AddRow("名称", txtName, 12);
            AddRow("地址", txtIP, 42);
            AddRow("端口", txtPort, 72);
            // A row with fewer than three items is ignored and the fields start empty; any items
            // past the third are not used.
            if (item != null && item.Count >= 3)
            {
                txtName.Text = item[0];
                txtIP.Text = item[1];
                txtPort.Text = item[2];
            }
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.Location = new Point(110, 105);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(195, 105);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        private void AddRow(string caption, TextBox box, int y)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(12, y + 3);
            label.Size = new Size(50, 18);
            box.Location = new Point(70, y);
            box.Size = new Size(195, 21);
            this.Controls.Add(label);
            this.Controls.Add(box);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ushort port;
            System.Net.IPAddress address;
            // The name must be non-blank and the address must parse as an IP address, so host
            // names are refused. The port must fit an unsigned 16-bit number: 8080 passes, while
            // 70000 and -1 fail. Any failure shows one message and keeps the dialog open.
            if (txtName.Text.Trim() == "" || !System.Net.IPAddress.TryParse(txtIP.Text.Trim(), out address)
                || !ushort.TryParse(txtPort.Text.Trim(), out port))
            {
                MessageBox.Show(Properties.Resources.mbTextSeverError, Properties.Resources.Prompt);
                return;
            }
            // The port is stored re-formatted from the parsed number, so an input of 080 is saved
            // as 80; the other fields are stored trimmed.
            ListItem = new List<string>() { txtName.Text.Trim(), txtIP.Text.Trim(), port.ToString(), marketType };
            // The OK button has no DialogResult of its own, so only this line closes the dialog,
            // after validation has passed.
            this.DialogResult = DialogResult.OK;
        }
    }
}
