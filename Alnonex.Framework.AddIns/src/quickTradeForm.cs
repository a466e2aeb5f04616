/*
 * Defines a small fixed-border window with no minimize or maximize box. When it loads, it sends
 * two Tab keystrokes to move focus forward. Asyn_SendSuccess has an event-handler signature and
 * closes the window.
 */
namespace Alnonex.Framework.AddIns
{
    public class quickTradeForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        public quickTradeForm() 
        {
            InitializeComponent();
        }
        /// <summary>
        /// base.OnLoad is not called, so Load event handlers are not raised. SendKeys.Send sends
        /// the keys to the active application.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            System.Windows.Forms.SendKeys.Send("{Tab}");
            System.Windows.Forms.SendKeys.Send("{Tab}");
        }
        public void Asyn_SendSuccess(object sender , System.EventArgs e)
        {
            Close( );
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // quickTradeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(225, 221);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "quickTradeForm";
            this.ResumeLayout(false);

        }
    }
}
