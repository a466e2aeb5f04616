/*
 * A horizontal scroll bar that exposes the framework's base-control and skin interfaces, plus a
 * TagEx slot. It guards handle creation the same way as the other controls. The theme members here
 * only store what is assigned, and the control's colours are never changed from them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Reflection.Emit;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 定制控件hsScrollBar
    /// </summary>
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxBitmap(typeof(hsScrollBar), "Other.hsScrollBar.bmp")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    public class hsScrollBar : HScrollBar, IHSControlBase, IHSSkinBase
    {
        #region property
        private HSControl_THEME hsTheme;

        private object tagEx;

        /// <summary>
        /// Kept only to satisfy the skin interface. Its value does not affect how this control is
        /// drawn.
        /// </summary>
        private bool useCustomTheme = true;
        /// <summary>
        /// 是否启用定制Theme
        /// </summary>
        [Category("Data")]
        [Browsable(false)]
        [Obsolete("该属性和该控件无关", false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(true)]
        public bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }

            set
            {
                if (this.useCustomTheme != value)
                {
                    this.useCustomTheme = value;
                }
            }
        }

        /// <summary>
        /// 定制Theme
        /// </summary>
        [Obsolete("该属性和该控件无关", false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public HSControl_THEME HSTheme
        {
            // Write-only. The value is stored, and no colours are applied from it.
            set { this.hsTheme = value; }
        }

        /// <summary>
        /// 附加数据
        /// </summary> 
        [Category("Data")]
        [TypeConverter(typeof(StringConverter))]
        [Description("获取或设置TagEx的值")]
        [Browsable(true)]
        [DefaultValue(null)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public object TagEx
        {
            // A free-form slot that the scroll bar itself never reads.
            get { return this.tagEx; }
            set { this.tagEx = value; }
        }
        #endregion

        #region InitOverride
        /// <summary>
        /// 重载父处理类CreateHandle方法，基类会报错"无法创建连柱于与父级不同的线程中级。" 
        /// </summary>
        protected override void CreateHandle()
        {
            // Creation is attempted only when no handle exists. Exceptions from the base call are
            // swallowed.
            if (!this.IsHandleCreated)
            {
                try
                {
                    try
                    {
                        base.CreateHandle();
                    }
                    catch (Exception)
                    {
                        //吃掉不影响程序运行
                    }
                }
                finally
                {
                    //如果创建失败则强制重新创建
                    if (!this.IsHandleCreated)
                    {
                        // Runs only when the attempt above left the control without a handle.
                        this.RecreateHandle();
                    }
                }
            }
        }
        #endregion

        #region IHSControlBase 成员
        /// <summary>
        /// Passes the base-control interface members straight through to the inherited Control
        /// properties.
        /// </summary>
        bool IHSControlBase.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }
        int IHSControlBase.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }
        bool IHSControlBase.IsHandleCreated
        {
            get
            {
                return this.IsHandleCreated;
            }
        }
        int IHSControlBase.Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }
        #endregion
    }
}
