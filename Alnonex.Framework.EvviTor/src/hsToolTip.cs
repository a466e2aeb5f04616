/*
 * A ToolTip subclass that, when built with a container and a target control, counts one-second
 * timer ticks and on the third tick hides its tip from that control, clears all tips and disposes
 * itself. If that teardown throws, the count restarts and the teardown is retried. The same
 * constructor also reads the nonpublic Handle property by reflection. Outside design mode,
 * SetToolTip passes controls implementing IHSComposeControl to the control itself. The
 * parameterless constructor creates no timer, so nothing is torn down automatically.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// ToolTip 相关控件
    /// </summary>
    [ToolboxBitmap(typeof(hsToolTip), "Strip.hsToolTip.bmp")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public partial class hsToolTip : ToolTip
    {
        #region "private value"

        private Boolean useCustomTheme = true;
        private Object tagEx = null;
        private object piHandleValue = null;  //只能指向对象的指针
        private Control c = null;  //所显示的控件
        private Timer timer;  //计时器

        /// <summary>
        /// Number of ticks before teardown; with the 1000 ms interval this is about three seconds.
        /// </summary>
        private static readonly int TIME_CUE = 3;  //提示窗的延迟秒数
        /// <summary>
        /// Tick counter compared with TIME_CUE; it goes back to 0 only when teardown throws.
        /// </summary>
        private int i = 0;  //计时器
        #endregion


        #region "property"

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("获取或设置TagEx的值")]
        [DefaultValue("")]
        [Category("Data")]
        public Object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }
        #endregion


        #region "constructor and function"
        /// <summary>
        /// 构造函数
        /// </summary>
        public hsToolTip() : base()
        {
        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        /// <param name="cont"></param>
        public hsToolTip(System.ComponentModel.IContainer cont, Control c): base(cont)
        {
            this.c = c;
            timer = new Timer();
            timer.Tick += new System.EventHandler(timer_Tick);
            timer.Interval = 1000; //提示窗计时器，单位毫秒(1000=1秒)，Enabled属性指出了是否启动计时器  
            // The timer starts at construction, so the countdown runs from creation, not from when
            // a tip is first shown.
            timer.Enabled = true;

            PropertyInfo pi = this.GetType().GetProperty("Handle",
            BindingFlags.NonPublic | BindingFlags.Instance);

            // The Handle value is kept only when the property lookup succeeded; otherwise
            // piHandleValue stays null.
            if (pi != null)
                piHandleValue = pi.GetValue(this, null);
        }


        /// <summary>
        /// 计时器到时间隔触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            i++;
            // Ticks 1 and 2 only count; on tick 3 the timer is stopped first so no further Tick
            // arrives during teardown.
            if (i == TIME_CUE)
            {
                timer.Enabled = false;
                try
                {
                    // Teardown runs only while the target control still has a live handle;
                    // otherwise the timer simply stays stopped.
                    if (c != null && c.IsHandleCreated && !c.IsDisposed)
                    {
                        base.Hide(c);
                        base.RemoveAll();
                        base.Dispose();
                    }
                }
                catch (Exception)
                {
                    // Any exception restarts the count, so teardown is tried again three ticks
                    // later.
                    i = 0;
                    timer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 设置控件的提示文本，组合控件由其自身处理
        /// </summary>
        /// <param name="control"></param>
        /// <param name="caption"></param>
        public  void SetToolTip(Control control, string caption)
        {
            // In the designer the base behaviour is used, so composite controls are not asked to
            // handle the caption.
            if (this.DesignMode)
            {
                base.SetToolTip(control, caption);
                return;
            }
            else if (control is IHSComposeControl)
            {
                (control as IHSComposeControl).SetToolTip(this, caption);
                return;
            }
            // Controls that are not composite fall through to the standard ToolTip registration.
            base.SetToolTip(control, caption);
        }

        #endregion
    }
}
