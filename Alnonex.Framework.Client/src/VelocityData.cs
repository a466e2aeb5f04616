/*
 * Gathers the results of a quote-station speed test and shows them. The velocimetry callbacks feed
 * static state: each answered endpoint becomes a SucceedResult in SucceedData, each failed one
 * goes into FailData, and the completion callback sets velocityflag. VelocimetryForm reads both
 * lists once, when it is constructed, and turns them into rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Alnonex.Framework.Communication;
using Alnonex.H5.SDK;

namespace Alnonex.Framework.Client
{
    /// <summary>One answered quote station of a speed test.</summary>
    public class SucceedResult
    {
        public string name;
        public string ip;
        public ushort port;
        public int delay;
        public int load;
        /// <summary>Sort key of the results: delay plus load, the smaller the better.</summary>
        public int delayload;
    }

    /// <summary>
    /// Collects the answers of the quote stations' speed test (T2newConfig's "测速" button):
    /// the velocimetry events land in these static handlers.
    /// </summary>
    public static class VelocityData
    {
        /// <summary>
        /// Both lists are shared by the callbacks; each handler locks the list it adds to, so adds
        /// from separate callbacks do not interleave.
        /// </summary>
        public static List<SucceedResult> SucceedData = new List<SucceedResult>();
        public static List<Endpoint> FailData = new List<Endpoint>();
        /// <summary>
        /// Only speedTest_OnCompleteEvent sets this, to true; no handler here clears it.
        /// </summary>
        public static bool velocityflag = false;

        public static int speedTest_OnSucceedEvent(Endpoint endpoint, int delay, int load)
        {
            SucceedResult result = new SucceedResult();
            // The station name comes from the endpoint's UserData bytes, decoded with
            // Encoding.Default; null UserData gives an empty name.
            result.name = endpoint.UserData == null ? "" : Encoding.Default.GetString(endpoint.UserData);
            result.ip = endpoint.IP;
            result.port = endpoint.Port;
            result.delay = delay;
            result.load = load;
            // Example: a delay of 30 and a load of 5 give 35.
            result.delayload = delay + load;
            lock (SucceedData)
            {
                SucceedData.Add(result);
            }
            // Every handler here returns 0 to the caller.
            return 0;
        }

        public static int speedTest_OnFailEvent(Endpoint endpoint, VelocimetryErrorNo errorNo)
        {
            lock (FailData)
            {
                FailData.Add(endpoint);
            }
            return 0;
        }

        public static int speedTest_OnCompleteEvent()
        {
            // Marks that the whole test has finished, not that any station answered.
            velocityflag = true;
            return 0;
        }
    }

    /// <summary>Shows the speed test's results, fastest first.</summary>
    public class VelocimetryForm : Form
    {
        public VelocimetryForm()
        {
            this.Text = "测速结果";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(420, 240);
            ListView list = new ListView();
            list.View = View.Details;
            list.FullRowSelect = true;
            list.GridLines = true;
            list.Location = new Point(8, 8);
            list.Size = new Size(404, 190);
            list.Columns.Add("名称", 110);
            list.Columns.Add("地址", 110);
            list.Columns.Add("端口", 60);
            list.Columns.Add("延迟(毫秒)", 60);
            list.Columns.Add("负载", 50);
            // Rows follow list order: every success first, in the order it was added, then the
            // failures.
            foreach (SucceedResult r in VelocityData.SucceedData)
            {
                list.Items.Add(new ListViewItem(new string[] { r.name, r.ip, r.port.ToString(), r.delay.ToString(), r.load.ToString() }));
            }
            foreach (Endpoint ep in VelocityData.FailData)
            {
                // A failed station has only its endpoint, so its name is decoded the same way, the
                // delay column holds a failure mark and the load column is empty.
                list.Items.Add(new ListViewItem(new string[] { ep.UserData == null ? "" : Encoding.Default.GetString(ep.UserData), ep.IP, ep.Port.ToString(), "失败", "" }));
            }
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.Location = new Point(337, 207);
            // Shown modally, the button closes the dialog with OK; as AcceptButton it also answers
            // Enter.
            btnOK.DialogResult = DialogResult.OK;
            this.Controls.Add(list);
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
        }
    }
}
