/*
 * A flow layout panel that takes its colors from a shared theme until a color is set directly.
 * Setting BackColor or ForeColor to a new value turns CustomTheme off. Setting CustomTheme or the
 * write-only HSTheme reapplies the theme while CustomTheme is on. If the first handle creation
 * fails, it tries once more by recreating the handle. The three skip queries all return false.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Alnonex.Framework.EvviTor
{
	[ToolboxItem(true)]
	[ToolboxItemFilter("Alnonex.Framework.EvviTor")]
	[ToolboxBitmap(typeof(hsFlowLayoutPanel), "Panel.hsFlowLayoutPanel.bmp")]
	[DesignTimeVisible(true)]
	public class hsFlowLayoutPanel :  FlowLayoutPanel, IHSControlBase, IHSSkinBase, IHSSkipSupport
	{
		private HSControl_THEME hsTheme;
		private bool useCustomTheme = true;

		public hsFlowLayoutPanel()
		{
			InitDefault();
		}
		internal void InitDefault()
		{
			base.BackColor = ControlTheme.Static_FlowLayoutPanel_BackColor;
			base.ForeColor = ControlTheme.Static_FlowLayoutPanel_ForeColor;
		}

		/// <summary>
		/// Does nothing while CustomTheme is off. In the designer it restores the static defaults.
		/// At run time it copies only the foreground color from the theme selected by hsTheme and
		/// leaves BackColor unchanged. It returns early if no theme is found.
		/// </summary>
		private void SetControlTheme()
		{
			if (CustomTheme)
			{
				if (this.DesignMode)
				{
					InitDefault();
				}
				else
				{
					ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
					if (theme == null)
						return;
					base.ForeColor = theme.FlowLayoutPanel_ForeColor;
				}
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
				// Assigning the current value returns here, so re-setting the same color keeps
				// theming enabled.
				if (this.BackColor == value)
					return;

				base.BackColor = value;
				// A real color change turns theming off, so later HSTheme assignments leave the
				// colors alone.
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
				if (this.ForeColor == value)
					return;

				base.ForeColor = value;
				CustomTheme = false;
			}
		}


		[Description("是否启用系统主题样式")]
		[Category("Data")]
		[DefaultValue(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CustomTheme
		{
			get
			{
				return useCustomTheme;
			}
			set
			{
				// The field is stored first because SetControlTheme reads CustomTheme to decide
				// whether to apply anything.
				useCustomTheme = value;

				SetControlTheme();
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HSControl_THEME HSTheme
		{
			set
			{
				hsTheme = value;

				SetControlTheme();
			}
		}

		#region IHSSkipSupport 成员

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
        /// An exception from the base call is swallowed. If no handle exists afterwards,
        /// RecreateHandle is called as a second attempt.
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
                        this.RecreateHandle();
                }
            }
        }

        #region IHSControlBase 成员
        bool IHSControlBase.Enabled
        {
            get { return  this.Enabled; }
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
