/*
 * Adds theme settings to the tooltip through the useCustomTheme flag shared with the main partial
 * file. CustomTheme changes that flag. The HSTheme getter returns the stored theme, but while the
 * flag is false it first overwrites the stored value with the default.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Alnonex.Framework.EvviTor
{
    public partial class hsToolTip : ToolTip
    {
        #region "private value"

        private HSControl_THEME hsTheme;
        #endregion


        #region "property"

        [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("是否启用系统主题样式")]
        [DefaultValue(true)]
        [Category("Data")]
        public Boolean CustomTheme
        {
            get { return useCustomTheme; }
            set
            {
                if (useCustomTheme != value)
                {
                    useCustomTheme = value;

                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            get 
            {
                //设置自定义主题为假  则返回默认主题
                if(!useCustomTheme)
                {
                    // Because this writes the field, a theme set earlier is lost and stays Default
                    // even after CustomTheme is switched back on.
                    hsTheme = HSControl_THEME.Default;
                }
                return hsTheme;
            }
            set 
            {
                hsTheme = value;
            }
        }

        #endregion
    }
}
