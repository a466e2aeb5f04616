/*
 * Provides a collapsible caption panel whose colours come either from built-in static defaults or
 * from a selectable system theme. The constructor sets layout defaults and loads the static
 * colours through InitDefault. Later, setting HSTheme or switching CustomTheme on calls
 * SetControlTheme, which copies the matching theme's colours into CustomColors. Both InitDefault
 * and SetControlTheme detach the CustomThemeChanged handler while they write colours, so only
 * outside edits to CustomColors, BackColor or ForeColor turn CustomTheme off and freeze the
 * current look. Explicit interface members pass size and enabled state through and answer false to
 * every skip query.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using Alnonex.Framework.EvviTor.XPanderControls;

namespace Alnonex.Framework.EvviTor.XPanderControls
{
    [System.Drawing.ToolboxBitmap(typeof(hsPanel), "Panel.hsPanel.bmp")]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [Designer(typeof(System.Windows.Forms.Design.ScrollableControlDesigner))]
    public class hsCollapsePanel : Panel, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        /// <summary>
        /// Theme chosen through HSTheme. It keeps the enum's default value until HSTheme is
        /// assigned, and SetControlTheme passes it to ControlTheme.GetDefaultTheme.
        /// </summary>
        private HSControl_THEME hsTheme;
        /// <summary>
        /// Backing field for CustomTheme. It starts true, so a new panel follows the system theme
        /// until a colour is edited by hand.
        /// </summary>
        private bool useCustomTheme = true;

        public hsCollapsePanel()
        {
            this.Dock = DockStyle.Top;
            this.ShowExpandIcon = true;
            this.PanelStyle = XPanderControls.PanelStyle.Office2007;
            this.MinimumSize = new Size(0, 0);
            // Loads the static colours after Dock, ShowExpandIcon and PanelStyle are set.
            // CaptionHeight is assigned last.
            this.InitDefault();
            this.CaptionHeight = 25;
        }

        internal void InitDefault()
        {
            // Removing the handler first keeps the colour writes below from raising
            // CustomThemeChanged, which would switch CustomTheme off. It also prevents the handler
            // from being attached twice when this method runs again.
            this.CustomColors.CustomThemeChanged -= new EventHandler<EventArgs>(CustomColors_CustomThemeChanged);
            // This writes base.BackColor and base.ForeColor rather than the overriding properties,
            // because those would reset CustomTheme.
            base.BackColor = ControlTheme.Static_Transparent;
            base.ForeColor = ControlTheme.Static_ForeColor;
            this.ColorScheme = Alnonex.Framework.EvviTor.XPanderControls.ColorScheme.Custom;
            this.CustomColors.BorderColor = ControlTheme.Static_CollapsePanel_BorderColor;
            this.CustomColors.CaptionCloseIcon = ControlTheme.Static_CollapsePanel_CaptionCloseIcon;
            this.CustomColors.CaptionExpandIcon = ControlTheme.Static_CollapsePanel_CaptionExpandIcon;
            this.CustomColors.CaptionGradientBegin = ControlTheme.Static_CollapsePanel_CaptionGradientBegin;
            this.CustomColors.CaptionGradientEnd = ControlTheme.Static_CollapsePanel_CaptionGradientEnd;
            this.CustomColors.CaptionGradientMiddle = ControlTheme.Static_CollapsePanel_CaptionGradientMiddle;
            this.CustomColors.CaptionSelectedGradientBegin = ControlTheme.Static_CollapsePanel_CaptionSelectedGradientBegin;
            this.CustomColors.CaptionSelectedGradientEnd = ControlTheme.Static_CollapsePanel_CaptionSelectedGradientEnd;
            this.CustomColors.CaptionText = ControlTheme.Static_CollapsePanel_CaptionText;
            this.CustomColors.CollapsedCaptionText = ControlTheme.Static_CollapsePanel_CollapsedCaptionText;
            this.CustomColors.ContentGradientBegin = ControlTheme.Static_CollapsePanel_ContentGradientBegin;
            this.CustomColors.ContentGradientEnd = ControlTheme.Static_CollapsePanel_ContentGradientEnd;
            this.CustomColors.InnerBorderColor = ControlTheme.Static_CollapsePanel_InnerBorderColor;
            this.CustomColors.CustomThemeChanged += new EventHandler<EventArgs>(CustomColors_CustomThemeChanged);
        }

        /// <summary>
        /// Runs only for edits made while the handler is attached, that is, edits from outside
        /// InitDefault and SetControlTheme. Any such manual colour change opts the panel out of
        /// theming, so later HSTheme changes leave its colours alone.
        /// </summary>
        void CustomColors_CustomThemeChanged(object sender, EventArgs e)
        {
            this.CustomTheme = false;
        }

        internal void SetControlTheme()
        {
            // With CustomTheme false the method does nothing, so the colours the user set stay as
            // they are.
            if (this.CustomTheme)
            {
                // In the designer the static defaults are shown instead of a looked-up theme.
                if (this.DesignMode)
                {
                    this.InitDefault();
                    return;
                }
                // ColorScheme is set to Custom before the lookup. If no theme is found for
                // hsTheme, the method returns with the current colours unchanged.
                this.ColorScheme = Alnonex.Framework.EvviTor.XPanderControls.ColorScheme.Custom;
                ControlTheme item = ControlTheme.GetDefaultTheme(hsTheme);
                if (item == null)
                    return;
                this.CustomColors.CustomThemeChanged -= new EventHandler<EventArgs>(CustomColors_CustomThemeChanged);
                // The panel background and text come from the ContainerPanel entries, while the
                // caption and content colours come from the CollapsePanel entries.
                base.BackColor = item.ContainerPanel_BackColor;
                base.ForeColor = item.ContainerPanel_ForeColor;
                this.CustomColors.BorderColor = item.CollapsePanel_BorderColor;
                this.CustomColors.CaptionCloseIcon = item.CollapsePanel_CaptionCloseIcon;
                this.CustomColors.CaptionExpandIcon = item.CollapsePanel_CaptionExpandIcon;
                this.CustomColors.CaptionGradientBegin = item.CollapsePanel_CaptionGradientBegin;
                this.CustomColors.CaptionGradientEnd = item.CollapsePanel_CaptionGradientEnd;
                this.CustomColors.CaptionGradientMiddle = item.CollapsePanel_CaptionGradientMiddle;
                this.CustomColors.CaptionSelectedGradientBegin = item.CollapsePanel_CaptionSelectedGradientBegin;
                this.CustomColors.CaptionSelectedGradientEnd = item.CollapsePanel_CaptionSelectedGradientEnd;
                this.CustomColors.CaptionText = item.CollapsePanel_CaptionText;
                this.CustomColors.CollapsedCaptionText = item.CollapsePanel_CollapsedCaptionText;
                this.CustomColors.ContentGradientBegin = item.CollapsePanel_ContentGradientBegin;
                this.CustomColors.ContentGradientEnd = item.CollapsePanel_ContentGradientEnd;
                this.CustomColors.InnerBorderColor = item.CollapsePanel_InnerBorderColor;
                this.CustomColors.CustomThemeChanged += new EventHandler<EventArgs>(CustomColors_CustomThemeChanged);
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
                // Assigning the colour the panel already has is ignored, so re-applying an
                // identical value keeps the theme active.
                if (base.BackColor == value) return;
                base.BackColor = value;
                // A real change opts out of theming. The CustomTheme setter then calls
                // SetControlTheme, which does nothing because the flag is now false.
                this.CustomTheme = false;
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
                // This works the same way as BackColor: an unchanged value is ignored and a new
                // value turns CustomTheme off.
                if (base.ForeColor == value) return;
                base.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(XPanderControls.PanelStyle.Office2007)]
        public override PanelStyle PanelStyle
        {
            get
            {
                return base.PanelStyle;
            }
            set
            {
                base.PanelStyle = value;
            }
        }

        [DefaultValue(DockStyle.Top)]
        public override DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; }
        }

        [DefaultValue(true)]
        public override bool ShowExpandIcon
        {
            get
            {
                return base.ShowExpandIcon;
            }
            set
            {
                base.ShowExpandIcon = value;
            }
        }

        /// <summary>
        /// 是否启用系统主题样式
        /// </summary>
        [Description("是否启用系统主题样式")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Data"), DefaultValue(true), Browsable(true)]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                // Setting the flag true re-applies the current theme at once. Setting it false
                // keeps whatever colours are showing.
                useCustomTheme = value;
                this.SetControlTheme();
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // This property is write-only. Each assignment stores the theme and re-applies
            // colours, but only while CustomTheme is true.
            set
            {
                this.hsTheme = value;
                this.SetControlTheme();
            }
        }
        bool IHSSkipSupport.IsSkipByUp
        {
            // All three skip queries return false, so navigation by Up, Down or Enter treats this
            // panel as a regular stop.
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

        /// <summary>
        /// The IHSControlBase members forward directly to the inherited Control properties and add
        /// no logic of their own.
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
    }
}
