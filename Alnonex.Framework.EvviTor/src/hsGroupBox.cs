/*
 * A GroupBox that starts with the static group-box back and fore colors from ControlTheme and,
 * while its CustomTheme flag is on, takes its fore color from the theme chosen through HSTheme.
 * Setting BackColor or ForeColor to a different value turns the flag off, so later theme
 * selections are no longer applied. In design mode, applying the theme falls back to the static
 * defaults instead of looking up a theme. The skip-support members all report false, and the
 * IHSControlBase members forward to the inherited Control properties.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;

namespace Alnonex.Framework.EvviTor
{  
    [DesignTimeVisible(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxBitmap(typeof(hsGroupBox), "Panel.hsGroupBox.bmp")]
    [ToolboxItem(true)]

    public class hsGroupBox : GroupBox,IHSControlBase, IHSSkinBase, IHSSkipSupport
    {

        /// <summary>
        /// 控件主题色
        /// </summary>
        private HSControl_THEME hsTheme;
        /// <summary>
        /// Starts true, so a new control follows the theme until a color is set explicitly.
        /// </summary>
        private bool useCustomTheme = true;

        public hsGroupBox()
        {
            InitDefault();
        }

        /// <summary>
        /// Writes the base colors directly, bypassing this class's setters so CustomTheme is not
        /// cleared.
        /// </summary>
        internal void InitDefault()
        {
            base.BackColor = ControlTheme.Static_GroupBox_BackColor;
            base.ForeColor = ControlTheme.Static_GroupBox_ForeColor;
        }

        private void SetControlTheme()
        {
            if (!CustomTheme)
            {
                return;
            }

            if (this.DesignMode) //如果是在设计状态
            {
                this.InitDefault();
            }
            else
            {
                // Only the fore color comes from the theme; the back color keeps whatever was set
                // before.
                ControlTheme theme = ControlTheme.GetDefaultTheme(this.hsTheme);

                // With no theme returned, the current colors are left as they are.
                if (theme == null)
                    return;

                base.ForeColor = theme.GroupBox_ForeColor;
            }
        }

        [DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Equal values return early, so reassigning the current color leaves CustomTheme
                // on.
                if (base.BackColor == value)
                {
                    return;
                }

                base.BackColor = value;
                // A real change marks the colors as chosen by hand; SetControlTheme then returns
                // at once because the flag is now false.
                this.CustomTheme = false;
            }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                if (base.ForeColor == value)
                {
                    return;
                }

                base.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        #region IHSControlBase 成员


        [Browsable(true), DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Data")]
        [Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get { return this.useCustomTheme; }
            set
            {
                // Stored before SetControlTheme runs, because that method reads the flag;
                // switching it back on reapplies the theme immediately.
                this.useCustomTheme = value;
                this.SetControlTheme();
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public HSControl_THEME HSTheme
        {
            // Write-only: the selection is kept in hsTheme and applied right away if CustomTheme
            // is on.
            set
            {
                this.hsTheme = value;
                this.SetControlTheme();
            }
        }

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

        protected override void CreateHandle()
        {

            if (!IsHandleCreated)
            {
                // Any exception from base handle creation is swallowed; if no handle exists
                // afterwards, RecreateHandle is requested as a further attempt.
                try
                {
                    base.CreateHandle();
                }
                catch { }
                finally
                {
                    if (!IsHandleCreated)
                    {
                        RecreateHandle();
                    }
                }
            }
        }

        #region IHSControlBase 成员

        /// <summary>
        /// These explicit implementations forward to the inherited Control members of the same
        /// names.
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
            get { return this.IsHandleCreated; }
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
