/*
 * A fixed-size 284 by 262 form that keeps a reference to the KLineChart passed to its constructor.
 * Its designer method sets only size, scaling and caption, and adds no child controls.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Alnonex.Framework.Quote
{
    public class IntroductionForm : Form
    {
        #region 变量声明
        private IContainer components = null;
        private KLineChart kLineChart;
        #endregion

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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IntroductionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "IntroductionForm";
            this.Text = "IntroductionForm";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The chart is stored after InitializeComponent runs, so designer setup never sees it.
        /// </summary>
        public IntroductionForm(KLineChart _kLineChart)
        {
            InitializeComponent();
            this.kLineChart = _kLineChart;
        }


    }

}
