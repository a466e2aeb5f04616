/*
 * A tool strip that takes its back and fore colors from a theme until a color is set directly, and
 * clips its system-style painting. The constructor hooks the Paint handler and applies static
 * default colors through base. CustomTheme and HSTheme reapply theme colors via SetControlTheme,
 * while the overriding BackColor and ForeColor setters turn the theme off when the value changes.
 * Handle creation swallows a failed first attempt and retries, and the IHSControlBase and
 * IHSSkipSupport members pass through to the base or answer false.
 */
namespace Alnonex.Framework.EvviTor
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Alnonex.Framework.EvviTor.PushPanel;

    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxBitmap(typeof(hsToolStrip), "Strip.hsToolStrip.bmp"), DesignTimeVisible(true), ToolboxItem(true)]
    public class hsToolStrip : ToolStrip, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        /// <summary>
        ///  主题的方法
        /// </summary>
        HSControl_THEME hsTheme;
        /// <summary>
        /// True while colors follow the theme; setting a different color directly clears it.
        /// </summary>
        bool useCustomTheme = true;
        public hsToolStrip()
        {
            this.Paint += new PaintEventHandler(hsToolStrip_Paint);
            InitDefault();
        }

        private void hsToolStrip_Paint(object sender, PaintEventArgs e)
        {
            // Only the System render mode is clipped; other renderers are left alone.
            if ((sender as ToolStrip).RenderMode == ToolStripRenderMode.System)
            {
                // Excludes the bottom three pixel rows from the clip for the rest of this paint
                // pass; on a 25-pixel tall strip the region covers rows 0 to 21.
                Rectangle redraw = new Rectangle(0, 0, this.Width, this.Height - 3);
                e.Graphics.SetClip(redraw);
            }
        }
        #region 控件皮肤
        /// <summary>
        /// Writes through base so CustomTheme stays true; it is also the design-time fallback in
        /// SetControlTheme.
        /// </summary>
        private void InitDefault()
        {
            base.BackColor = ControlTheme.Static_HSToolStrip_BackColor;
            base.ForeColor = ControlTheme.Static_HSToolStrip_ForeColor;
        }

        /// <summary>
        /// Does nothing when CustomTheme is false, so colors set directly are kept.
        /// </summary>
        private void SetControlTheme()
        {
            if (this.CustomTheme) // 没有设置属性，启用系统皮肤
            {
                // In the designer the static defaults replace the theme lookup.
                if (DesignMode)	//inner form control draw invalid.
                {
                    InitDefault();
                    return;
                }

                ControlTheme ctContol = ControlTheme.GetDefaultTheme(this.hsTheme);
                // Without a theme for hsTheme the current colors stay.
                if (ctContol == null)
                    return;

                base.BackColor = ctContol.HSToolStrip_BackColor;
                base.ForeColor = ctContol.HSToolStrip_ForeColor;
            }
        }

        [DefaultValue(typeof(Color), "230, 237, 247")]
        new public Color BackColor
        {
            get
            {
                return base.BackColor;
            }

            set
            {
                // Assigning the same color returns early and leaves the theme on.
                if (base.BackColor == value)
                    return;

                base.BackColor = value;
                // A new color turns the theme off, and the SetControlTheme call that follows
                // returns at once, so the value sticks.
                this.CustomTheme = false;
            }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        new public Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }

            set
            {
                if (base.ForeColor == value)
                    return;

                base.ForeColor = value;
                this.CustomTheme = false;
            }
        }


        /// <summary>
        /// 是否启用 自定义样式（True：不受系统颜色样式影响，False：受系统颜色样式影响）
        /// </summary>
        [Category("Data"), DefaultValue(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                // Switching the theme on applies it at once from the stored hsTheme.
                useCustomTheme = value;
                SetControlTheme();
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // Write-only; each assignment reapplies the theme while CustomTheme is true.
            set
            {
                hsTheme = value;
                SetControlTheme();
            }
        }
        #endregion

        #region IHSSkipSupport 成员

        /// <summary>
        /// All three skip checks answer false for this control.
        /// </summary>
        bool IHSSkipSupport.IsSkipByUp
        {
            get { return false; }
        }

        bool IHSSkipSupport.IsSkipByDown
        {
            get { return false; }
        }

        bool IHSSkipSupport.IsSkipByEnter
        {
            get { return false; }
        }

        #endregion

        #region IHSControlBase 成员

        /// <summary>
        /// 创建一个句柄
        /// </summary>
        protected override void CreateHandle()
        {

            if (!IsHandleCreated)
            {
                try
                {
                    // Exceptions from the base creation are discarded; the handle is checked
                    // afterwards instead.
                    try
                    {
                        base.CreateHandle();
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    // A missing handle after the first attempt leads to one RecreateHandle call;
                    // an existing handle on entry skips all of this.
                    if (!IsHandleCreated)
                    {
                        RecreateHandle();
                    }
                }
            }
        }

        /// <summary>
        /// These members pass straight through to the inherited control properties.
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
            get
            {
                return base.IsHandleCreated;
            }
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
