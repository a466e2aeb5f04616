/*
 * A themed split button for tool strips. It tracks whether it still uses default theme colors,
 * sets a standard image from the command type, and carries an extra untyped tag. Explicit
 * ForeColor, BackColor or Font assignments clear the CustomTheme flag, and HSTheme reads that
 * flag. Setting CommandType loads an image resource by name and fixes the item's image and text
 * layout. The HS interfaces are met by forwarding size to the base item and by an empty
 * initialization hook.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// hsToolStripSplitButton
    /// </summary>
    [ToolboxBitmap(typeof(hsToolStripSplitButton), "Button.hsToolStripSplitButton.bmp")]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsToolStripSplitButton : ToolStripSplitButton, IHSControlBase, IHSSkinBase, IHSSupportInitialize
    {
        /// <summary>
        /// These are restored when CustomTheme turns true in the designer, and they match the
        /// DefaultValue attributes on BackColor and ForeColor.
        /// </summary>
        private static readonly Color DefaultButtonBackColor = Color.Transparent;
        private static readonly Color DefaultButtonForeColor = SystemColors.ControlText;
        /// <summary>
        /// Starts true and turns false on any explicit color or font assignment.
        /// </summary>
        private bool useCustomTheme = true;
        private HSControl_THEME hsTheme;
        /// <summary>
        /// Starts at Other, which means no standard image.
        /// </summary>
        private HSButton_CommandType commandType = HSButton_CommandType.Other;

        /// <summary>
        /// Button控件前景色
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                // Turning the flag off only changes the flag, so the value just assigned stays in
                // place; the Font and BackColor setters work the same way.
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 默认字体
        /// </summary>
        [DefaultValue(typeof(Font), "宋体, 9pt")]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                CustomTheme = false;
            }
        }


        /// <summary>
        /// Button的背景色
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                CustomTheme = false;
            }
        }

        /// <summary>
        ///  获取或设置 是用系统默认主题,如果该值为True系统默认。当用户设置了任何颜色后自动设置为False
        /// </summary>
        [Browsable(true),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
         Category("Data"), DefaultValue(true),
         Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                // Only a change of value does anything, so setting the current value again leaves
                // the colors alone.
                if (useCustomTheme != value)
                {
                    useCustomTheme = value;
                    // Colors go back to the defaults only when the flag turns true in the
                    // designer. At run time the current colors and the font are kept.
                    if (value && DesignMode)
                    {
                        base.BackColor = DefaultButtonBackColor;
                        base.ForeColor = DefaultButtonForeColor;
                    }
                }
            }
        }
        /// <summary>
        /// 获取或设置 按钮主题配色方案
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public HSControl_THEME HSTheme
        {
            get
            {
                // While CustomTheme is false, reading overwrites the stored theme with Default, so
                // a theme set earlier is lost once it is read.
                if (!useCustomTheme)
                {
                    hsTheme = HSControl_THEME.Default;
                }
                return hsTheme;
            }
            set
            {
                // Both branches store the value, so the setter does not depend on the flag; only
                // the getter does.
                if (useCustomTheme)
                {
                    hsTheme = value;
                    return;
                }
                hsTheme = value;
            }
        }

        /// <summary>
        /// 赋值给控件句柄
        /// </summary>
        public new IntPtr Handle
        {
            // Always returns IntPtr.Zero, whatever the item's state.
            get { return IntPtr.Zero; }
        }

        /// <summary>
        /// 返回一个值，该值指示是否已为控件创建句柄
        /// </summary>
        public new bool IsHandleCreated
        {
            // Always reports false, matching the zero Handle above.
            get { return false; }
        }

        #region ** hs标准命令类型按钮 **

        /// <summary>
        /// 获取或设置按钮图片类型,当该属性设置为本类器件按钮类型时会自动将默认图片赋给Image属性
        /// </summary>
        [Browsable(true), DefaultValue(HSButton_CommandType.Other),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("Data"), Description("获取或设置按钮图片类型")]
        public HSButton_CommandType CommandType
        {
            get { return commandType; }
            set
            {
                commandType = value;
                // Choosing any standard type loads its image; GetImage also changes the display
                // settings.
                if (commandType != HSButton_CommandType.Other)
                {
                    this.Image = GetImage(commandType);
                }
                else
                {
                    // Going back to Other clears the image, but the display settings changed by an
                    // earlier GetImage call remain.
                    this.Image = null;
                }
            }
        }

        /// <summary>
        /// 获取Button命令类型
        /// </summary>
        private Image GetImage(HSButton_CommandType cmd)
        {
            // The resource name is "Button_" followed by the enum member name, so a member named X
            // looks up "Button_X".
            string name = "Button_" + cmd.ToString();
            Image img = (Image)Properties.Resources.ResourceManager.GetObject(name);
            // These layout settings are applied even when the resource is missing and the error
            // image is returned.
            this.ImageScaling = ToolStripItemImageScaling.None;
            this.ImageTransparentColor = Color.Magenta;
            this.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
            // A missing resource falls back to the error image rather than leaving Image null.
            if (img != null)
            {
                return img;
            }
            else
            {
                return Properties.Resources.Button_ErrorImage;
            }
        }
        #endregion

        #region ** 存储其他自定义类型数据 **
        /// <summary>
        /// Holds any object; the StringConverter on the property lets the designer edit it as text.
        /// </summary>
        private object tagEx;
        /// <summary>
        /// 获取或设置TagEx的值。该属性设计为Object 目的是能任意赋值
        /// </summary>
        [Browsable(true), Description("获取或设置TagEx的值"),
        TypeConverter(typeof(StringConverter)),
        DefaultValue(null),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("Data")]
        public object TagEx
        {
            get
            {
                return tagEx;
            }
            set
            {
                tagEx = value;
            }
        }
        #endregion
        #region ** 实现接口 **
        /// <summary>
        /// Empty, so initialization notifications have no effect on this item.
        /// </summary>
        void IHSSupportInitialize.OnInitialized()
        {

        }

        /// <summary>
        /// The explicit interface members forward Height and Width to the base item's size.
        /// </summary>
        int IHSControlBase.Height
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        int IHSControlBase.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }
        #endregion
    }
}
