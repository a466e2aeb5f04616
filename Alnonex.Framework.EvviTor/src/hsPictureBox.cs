/*
 * A PictureBox whose background color follows a theme until a caller sets BackColor directly. The
 * constructor applies the static default color. Assigning HSTheme or CustomTheme reruns
 * SetControlTheme, which restores the static default in the designer and otherwise copies the
 * color from the theme found for the stored theme value. An explicit color change turns
 * CustomTheme off, and later theme assignments then leave the color alone. CreateHandle swallows
 * creation failures and falls back to RecreateHandle, and the explicit IHSControlBase members
 * forward to the base control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxBitmap(typeof(hsPictureBox), "Other.hsPictureBox.bmp")]
    [ToolboxItem(true), ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DesignTimeVisible(true)]
    public class hsPictureBox : PictureBox, IHSControlBase, IHSSkinBase
    {
        #region 成员变量

        /// <summary>
        /// Written only through the HSTheme setter and read by SetControlTheme to pick the theme.
        /// </summary>
        private HSControl_THEME hsTheme;

        private object tagEx = null;

        /// <summary>
        /// True while colors come from the theme; the BackColor setter switches it off.
        /// </summary>
        bool useCustomTheme = true;


        #endregion

        #region 构造函数

        public hsPictureBox()
            : base()
        {
            this.InitDefault();
        }

        #endregion

        internal void InitDefault()
        {
            base.BackColor = ControlTheme.Static_PictureBox_BackColor;
        }

        #region 根据前台主题设置样式

        /// <summary>
        /// 通过皮肤配置设置控件的样式
        /// </summary>
        private void SetControlTheme()
        {
            // When theming is off nothing changes, so a manually chosen color survives later
            // HSTheme assignments.
            if (this.CustomTheme)
            {
                //UI设计器里面手动设置背景颜色
                if (this.DesignMode)
                {
                    this.InitDefault();
                    return;
                }
                ControlTheme theme = ControlTheme.GetDefaultTheme(this.hsTheme);
                // If no theme is found for the current value, the color already set is kept.
                if (theme == null) return;
                base.BackColor = theme.PictureBox_BackColor;
            }
        }

        #endregion

        #region 重写父类属性背景色
        /// <summary>
        /// 重写父类的属性：背景色
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "Transparent")]
        public new System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Assigning the color that is already showing returns here and keeps CustomTheme
                // on. For example, writing back the theme's own color does not stop theming.
                if (base.BackColor == value) return;
                base.BackColor = value;
                // Turning CustomTheme off runs SetControlTheme again, which does nothing while
                // theming is off.
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// 自定义的属性：是否启动系统主题
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("是否启用系统主题样式")]
        [DefaultValue(true), Category("Data")]
        public bool CustomTheme
        {
            get { return this.useCustomTheme; }
            set
            {
                this.useCustomTheme = value;
                this.SetControlTheme();
            }
        }

        /// <summary>
        /// 隐藏主题属性
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public HSControl_THEME HSTheme
        {
            // Write-only. Each assignment reapplies the theme at once.
            set
            {
                this.hsTheme = value;
                this.SetControlTheme();
            }
        }

        #endregion

        #region 辅助数据

        /// <summary>
        /// Plain storage that the control itself never reads. StringConverter lets the property
        /// grid edit it as text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        [TypeConverter(typeof(StringConverter))]
        [Category("Data"), Description("获取或设置TagEx的值"), DefaultValue(null)]
        public object TagEx
        {
            get
            {
                return this.tagEx;
            }
            set
            {
                this.tagEx = value;
            }
        }

        #endregion

        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
            {
                // Any exception from base.CreateHandle is discarded. The finally block then calls
                // RecreateHandle whenever no handle exists, whether or not the first attempt
                // threw.
                try
                {
                    base.CreateHandle();
                }
                catch
                {
                }
                finally
                {
                    if (!this.IsHandleCreated)
                        this.RecreateHandle();
                }
            }
        }

        #region IHSControlBase Members

        /// <summary>
        /// These explicit members pass straight through to the base control's properties.
        /// </summary>
        bool IHSControlBase.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        int IHSControlBase.Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        bool IHSControlBase.IsHandleCreated
        {
            get { return base.IsHandleCreated; }
        }

        int IHSControlBase.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        #endregion
    }
}
