/*
 * Label that starts with the static label colors from ControlTheme and can follow a theme instead.
 * While CustomTheme is on, assigning CustomTheme or HSTheme reapplies colors: the static defaults
 * in design mode, or the theme's label fore color at run time. Assigning a new BackColor or a
 * non-empty new ForeColor turns CustomTheme off, so explicit colors stay.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// Label 的摘要说明
    /// </summary>
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxBitmap(typeof(hsLabel), "Label.hsLabel.bmp")]
    [ToolboxItem(true), DesignTimeVisible(true)]
    public class hsLabel : Label, IHSControlBase, IHSSkinBase
    {
        #region 属性
        private HSControl_THEME hsTheme;
        private bool useCustomTheme = true;
        #endregion 属性

        #region 构造函数声明
        public hsLabel()
        {
            InitDefault();
        }
        #endregion 构造函数声明

        /// <summary>
        /// Writes through base, which bypasses the overriding color setters that would switch
        /// CustomTheme off.
        /// </summary>
        internal void InitDefault()
        {
            base.BackColor = ControlTheme.Static_Label_BackColor;
            base.ForeColor = ControlTheme.Static_Label_ForeColor;
        }

        private void SetControlTheme()
        {
            if (CustomTheme)
            {
                if (this.DesignMode)
                {
                    InitDefault();
                    return;
                }

                ControlTheme ct = ControlTheme.GetDefaultTheme(hsTheme);

                // A missing theme leaves the current colors. Otherwise only ForeColor is taken
                // from it, and BackColor keeps its value.
                if (ct == null) return;
                base.ForeColor = ct.Label_ForeColor;
            }
        }

        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Assigning the current color returns early, so CustomTheme stays on.
                if (base.BackColor == value) return;
                base.BackColor = value;
                CustomTheme = false;
            }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // Color.Empty is ignored as well: assigning it changes neither ForeColor nor
                // CustomTheme.
                if (base.ForeColor == value || Color.Empty == value) return;
                base.ForeColor = value;
                CustomTheme = false;
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("是否启用系统主题样式"), Category("Data"), DefaultValue(true)]
        public bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }
            set
            {
                // There is no equality check, so every assignment reruns SetControlTheme. Setting
                // true again reapplies the theme colors, and setting false leaves the colors as
                // they are.
                this.useCustomTheme = value;
                SetControlTheme();
            }

        }
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public HSControl_THEME HSTheme
        {
            // Write-only; the stored theme is read by SetControlTheme on this call and on any
            // later one.
            set
            {
                hsTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// Exceptions from base.CreateHandle are swallowed, and RecreateHandle is called when no
        /// handle exists afterwards.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
            {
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
                    {
                        this.RecreateHandle();
                    }
                }
            }
        }

        #region IHSControlBase 成员

        /// <summary>
        /// Forwarded unchanged to the Label's own properties.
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
