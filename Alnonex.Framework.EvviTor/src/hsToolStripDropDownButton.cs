/*
 * A ToolStripDropDownButton with the same theming and command-image scheme as hsButton. While
 * CustomTheme is on, colors come from ControlTheme for the assigned HSTheme. Explicitly setting a
 * new, non-empty BackColor or ForeColor turns CustomTheme off, so the user's colors are kept.
 * CommandType loads a resource image by name and sets the item's image and text layout. Handle and
 * IsHandleCreated always report no handle: IntPtr.Zero and false.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.EvviTor.Properties;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 平台自带的按钮控件,继承 ToolStripDropDownButton,改变了样式
    /// </summary>
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxBitmap(typeof(hsToolStripDropDownButton), "Button.hsToolStripDropDownButton.bmp")]
    public class hsToolStripDropDownButton : ToolStripDropDownButton, IHSControlBase, IHSSkinBase, IHSSupportInitialize
    {
        /// <summary>
        /// While true, SetControlTheme overwrites the colors. The color setters clear it.
        /// </summary>
        private bool useCustomTheme = true;
        private HSControl_THEME hsTheme;
        private object tagEx;
        private HSButton_CommandType commandType = HSButton_CommandType.Other;

        public hsToolStripDropDownButton()
        {
            // Uses the static default colors, because no theme has been assigned yet.
            this.InitDefault();
        }

        private void InitDefault()
        {
            base.BackColor = ControlTheme.Static_ToolStripDropDownButton_BackColor;
            base.ForeColor = ControlTheme.Static_ToolStripDropDownButton_ForeColor;
        }

        /// <summary>
        /// Does nothing while CustomTheme is off, and shows the static defaults in the designer.
        /// When no theme is found, the colors are left as they are. It writes the base color
        /// properties directly so that CustomTheme is not switched off.
        /// </summary>
        private void SetControlTheme()
        {
            if (CustomTheme)
            {
                if (this.DesignMode)
                {
                    this.InitDefault();
                    return;
                }
                ControlTheme ct = ControlTheme.GetDefaultTheme(this.hsTheme);
                if (ct == null)
                {
                    return;
                }
                base.BackColor = ct.ToolStripDropDownButton_BackColor;
                base.ForeColor = ct.ToolStripDropDownButton_ForeColor;
            }
        }

        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Color.Empty is ignored, and so is the current color. Only a real change disables
                // the theme.
                if (value.IsEmpty)
                {
                    return;
                }
                if (base.BackColor == value)
                {
                    return;
                }
                base.BackColor = value;
                CustomTheme = false;
            }
        }

        [DefaultValue(typeof(System.Drawing.Color), "ControlText")]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                // Same rules as BackColor: an empty or unchanged color is ignored, and a new one
                // turns CustomTheme off.
                if (value.IsEmpty)
                {
                    return;
                }
                if (base.ForeColor == value)
                {
                    return;
                }
                base.ForeColor = value;
                CustomTheme = false;
            }
        }

        #region IHSSkinBase 成员
        [Description("是否启用系统主题样式")]
        [DefaultValue(true)]
        [Browsable(true)]
        [HSCategory]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            // Turning the flag on reapplies the theme at once. Turning it off keeps the current
            // colors.
            set
            {
                useCustomTheme = value;
                this.SetControlTheme();
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // Write-only: storing the theme reapplies colors right away, but only while
            // CustomTheme is on.
            set
            {
                this.hsTheme = value;
                this.SetControlTheme();
            }
        }

        /// <summary>
        /// Hides the inherited member with a fixed IntPtr.Zero.
        /// </summary>
        public new IntPtr Handle
        {
            get { return IntPtr.Zero; }
        }

        /// <summary>
        /// Always false, whatever the item's state.
        /// </summary>
        public new bool IsHandleCreated
        {
            get { return false; }
        }

        [Category("Data")]
        [Browsable(true)]
        [Description("获取或设置按钮图片类型")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(HSButton_CommandType.Other)]
        public HSButton_CommandType CommandType
        {
            get
            {
                return this.commandType;
            }
            // Other clears the image. Any other value loads the resource image without clearing it
            // first.
            set
            {
                this.commandType = value;

                if (this.commandType != HSButton_CommandType.Other)
                {
                    this.Image = this.GetImage(this.commandType);
                }
                else
                {
                    this.Image = null;
                }
            }
        }

        /// <summary>
        /// The resource key is "Button_" plus the enum member name. Before the lookup, the item is
        /// set to show the image unscaled, to treat magenta pixels as transparent, and to draw the
        /// image before the text. A missing resource falls back to Button_ErrorImage.
        /// </summary>
        private Image GetImage(HSButton_CommandType cmd)
        {
            string resourceName = "Button_" + cmd.ToString();
            Image image = (Image)Resources.ResourceManager.GetObject(resourceName);
            this.ImageScaling = ToolStripItemImageScaling.None;
            this.ImageTransparentColor = Color.Magenta;
            this.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
            if (image == null)
            {
                return Resources.Button_ErrorImage;
            }
            return image;
        }
        #endregion

        #region IHSControlBase 成员
        /// <summary>
        /// 获取或设置控件使用者附加信息
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(null)]
        [Category("Data")]
        [Browsable(true)]
        [Description("获取或设置TagEx的值")]
        [TypeConverter(typeof(StringConverter))]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }

        /// <summary>
        /// The initialization callback does nothing for this item.
        /// </summary>
        void IHSSupportInitialize.OnInitialized()
        {
        }

        /// <summary>
        /// These explicit members forward IHSControlBase height and width to the inherited
        /// ToolStripItem properties.
        /// </summary>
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

        int IHSControlBase.Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }
        #endregion
    }
}
