/*
 * Extends the WinForms Splitter with the framework's theme switch. While CustomTheme is on,
 * assigning HSTheme looks up a ControlTheme and copies its container panel colours; with it off,
 * the system control colours are used. The splitter opts out of key skipping, swallows errors from
 * its first handle creation and forwards the IHSControlBase members to its own properties.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Alnonex.Framework.EvviTor.PushPanel.Win32;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxBitmap(typeof(hsSplitter), "Panel.hsSplitter.bmp")]
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [DesignTimeVisible(true)]
    public class hsSplitter : Splitter, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        #region ---UI---
        private HSControl_THEME hsTheme;//主题设置,设计器UI
        /// <summary>
        /// The constructor applies no theme, so the colours stay the Splitter defaults until
        /// HSTheme is assigned or CustomTheme actually changes.
        /// </summary>
        private bool useCustomTheme = true;//默认启用自定义主题样式
        /// <summary>
        /// Inside the designer the theme is not applied; with CustomTheme off, the system control
        /// colours are used.
        /// </summary>
        private void SetControlTheme()
        {
            if (CustomTheme)
            {
                if (DesignMode)
                {
                    return;
                }
                ControlTheme defaultTheme = ControlTheme.GetDefaultTheme(this.hsTheme);

                if (defaultTheme == null) return;

                // The back colour is set on the base control, bypassing this control's BackColor
                // setter, so CustomTheme stays on.
                base.BackColor = defaultTheme.ContainerPanel_BackColor;
                this.ForeColor = defaultTheme.ContainerPanel_ForeColor;
            }
            else
            {
                // This goes through this class's BackColor setter, which assigns false to
                // CustomTheme again. Since the value is already false, the equality check in the
                // CustomTheme setter keeps this from looping back here.
                this.BackColor = SystemColors.Control;
                this.ForeColor = SystemColors.ControlText;
            }
        }

        [DefaultValue(typeof(Color), "Control")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                // Any explicit back colour switches CustomTheme off.
                this.CustomTheme = false;
            }
        }

        [DefaultValue(true)]
        [Category("Data"), Description("是否启用系统主题样式")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool CustomTheme
        {
            get { return this.useCustomTheme; }
            set
            {
                // Only a real change reapplies the colours. Assigning true while it is already
                // true does nothing, so it does not refresh the theme.
                if (this.useCustomTheme != value)
                {
                    this.useCustomTheme = value;
                    this.SetControlTheme();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            get
            {
                // When the custom theme is off, the getter resets the stored theme to Default as a
                // side effect.
                if (!useCustomTheme)
                {
                    hsTheme = HSControl_THEME.Default;
                }
                return hsTheme;
            }
            set
            {
                // Every assignment reapplies, even of the same theme. While CustomTheme is off,
                // the call takes the system colour branch instead.
                this.hsTheme = value;
                this.SetControlTheme();
            }

        }
        #endregion


        #region   IHSSkipSupport实现
        /// <summary>
        /// The splitter never takes part in skipping to the next control by Up, Down or Enter.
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

        /// <summary>
        /// 防止创建句柄时抛出异常
        /// </summary>
        protected override void CreateHandle()
        {
            // Runs only while no handle exists. An exception from the base call is swallowed by
            // the inner catch. If still no handle results, RecreateHandle is called from the
            // finally, outside that catch, so its exceptions are passed on.
            if (!this.IsHandleCreated)
            {
                try
                {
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
                    if (!this.IsHandleCreated)
                    {
                        this.RecreateHandle();
                    }
                }
            }
        }

        #region   Constructors
        public hsSplitter()
        {
            
        }
        #endregion

        #region 接口实现

        /// <summary>
        /// These explicit members only forward to the inherited Control properties of the same
        /// names.
        /// </summary>
        bool IHSControlBase.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        int IHSControlBase.Height
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        bool IHSControlBase.IsHandleCreated
        {
            get { return this.IsHandleCreated; }
        }

        int IHSControlBase.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }
        #endregion
    }
}
