/*
 * Control that draws one straight line through its center, vertical or horizontal, using a cached
 * Pen built from separatorColor and separatorWidth. Any change to the color or width disposes that
 * pen and builds a new one before repainting. With CustomTheme on, assigning CustomTheme or
 * HSTheme applies the static defaults in design mode, or the theme's separator colors at run time.
 * Any explicit new BackColor, ForeColor or SeparatorColor turns CustomTheme off. Margin and
 * Padding are hidden and always read as zero.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// hsSplitter 的摘要说明

    /// </summary>
    [ToolboxBitmap(typeof(hsSeparator), "Panel.hsSplitter.bmp")]
    public class hsSeparator : System.Windows.Forms.Control, IHSControlBase, IHSSkinBase
    {

        #region 属性

        /// <summary>

        /// 分隔条的画笔
        /// </summary>
        private System.Drawing.Pen separatorPen;

        private HSControl_THEME hsTheme;
        private Orientation orientation = Orientation.Vertical;
        /// <summary>
        /// The constructor overwrites this through InitDefault with the static separator color.
        /// </summary>
        private Color separatorColor = SystemColors.ControlDark;
        /// <summary>
        /// Line thickness in pixels; the setter keeps it at 1 or more.
        /// </summary>
        private int separatorWidth = 2;
        private bool useCustomTheme = true;
        #endregion 属性

        #region 构造函数声明

        /// <summary>

        /// 构造函数

        /// </summary>

        public hsSeparator()
        {
            // UserPaint routes all drawing through OnPaint, the double-buffer styles avoid
            // flicker, and UpdateStyles applies the new styles.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            UpdateStyles();
            // The 10x100 default size fits the default vertical orientation.
            this.Height = 100;
            this.Width = 10;
            // This first pen uses the field's default color; InitDefault replaces it at once with
            // a pen in the static theme color.
            separatorPen = new Pen(separatorColor, (float)separatorWidth);
            InitDefault();

        }

        #endregion 构造函数声明

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new System.Windows.Forms.Padding Margin
        {
            // Reads always give zero and assignments are discarded, so the control keeps no
            // margin.
            get { return new Padding(0); }
            set { }
        }

        /// <summary>
        /// 控制分隔线的方向
        /// </summary>
        [Category("Layout")]
        [DefaultValue(Orientation.Vertical)]
        [Description("分隔符的填充的方向")]
        public Orientation Orientation
        {
            get { return this.orientation; }
            set
            {
                if (this.orientation != value)
                {
                    this.orientation = value;
                    // Width and height are swapped in either direction, e.g. a vertical 10x100
                    // separator becomes horizontal 100x10 and back again.
                    if (this.orientation == Orientation.Horizontal)
                    {
                        int t = this.Width;
                        this.Width = this.Height;
                        this.Height = t;
                    }
                    else
                    {
                        int t = this.Height;
                        this.Height = this.Width;
                        this.Width = t;
                    }

                    this.Invalidate();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new System.Windows.Forms.Padding Padding
        {
            get { return new Padding(0); }
            set { }
        }

        /// <summary>
        /// 分隔线的宽度
        /// </summary>
        [Category("Layout")]
        [DefaultValue(2)]
        [Description("分隔线的宽度")]
        public int SeparatorWidth
        {
            get { return this.separatorWidth; }
            set
            {
                // Values below 1 become 2, not 1, so 0 or -3 both give a 2-pixel line.
                if (value < 1)
                {
                    value = 2;
                }

                if (this.separatorWidth != value)
                {
                    this.separatorWidth = value;
                    // The old pen is disposed before the replacement is built, which releases its
                    // GDI+ resources.
                    if (this.separatorPen != null) this.separatorPen.Dispose();

                    this.separatorPen = new Pen(this.separatorColor, (float)this.separatorWidth);
                }

                // Repaints even when the width did not change.
                this.Invalidate();
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new System.Drawing.Size Size
        {
            // Passes through to base.Size but is hidden from the property grid and the editor.
            get { return base.Size; }
            set { base.Size = value; }
        }

        /// <summary>
        /// Colors are written through base and the field, which bypasses the overriding setters
        /// that would switch CustomTheme off; ResetSeparatorPen then rebuilds the pen in the new
        /// color.
        /// </summary>
        internal void InitDefault()
        {
            base.BackColor = ControlTheme.Static_Separator_BackColor;
            base.ForeColor = ControlTheme.Static_Separator_ForeColor;
            separatorColor = ControlTheme.Static_Separator_SeparatorColor;
            this.ResetSeparatorPen();
        }

        /// <summary>
        /// Disposes the current pen, builds a new one from separatorColor and separatorWidth, and
        /// repaints. It is used whenever the color is replaced by a theme or by the SeparatorColor
        /// setter.
        /// </summary>
        private void ResetSeparatorPen()
        {
            if (this.separatorPen != null) this.separatorPen.Dispose();

            this.separatorPen = new Pen(this.separatorColor, (float)this.separatorWidth);

            Invalidate();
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

                // A missing theme leaves every color unchanged.
                if (ct == null) return;
                base.BackColor = ct.Separator_BackColor;
                base.ForeColor = ct.Separator_ForeColor;
                separatorColor = ct.Separator_SeparatorColor;
                this.ResetSeparatorPen();
            }
        }

        /// <summary>

        /// 分隔栏的颜色

        /// </summary>

        [Category("Layout"), DefaultValue(typeof(Color), "160,160,160"), Description("分隔线的颜色")]
        public Color SeparatorColor
        {
            get { return this.separatorColor; }
            set
            {
                // Only a different color rebuilds the pen. The new color is stored first, so when
                // setting CustomTheme to false runs SetControlTheme, it finds the theme off and
                // keeps that color.
                if (this.separatorColor != value)
                {
                    this.separatorColor = value;
                    this.ResetSeparatorPen();
                    CustomTheme = false;
                }
            }
        }

        [DefaultValue(typeof(Color), "Window")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Assigning the current color returns early and keeps CustomTheme on.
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
                // Same rule as BackColor: an equal color changes nothing.
                if (base.ForeColor == value) return;
                base.ForeColor = value;
                CustomTheme = false;
            }
        }

        [Category("Data"), DefaultValue(true), Description("是否启用系统主题样式")]
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CustomTheme
        {
            get
            {
                return this.useCustomTheme;
            }
            set
            {
                // Every assignment reruns SetControlTheme, so setting true again reapplies the
                // theme colors and rebuilds the pen.
                this.useCustomTheme = value;
                SetControlTheme();
            }

        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public HSControl_THEME HSTheme
        {
            // Write-only; the theme is kept for this and later SetControlTheme calls.
            set
            {
                hsTheme = value;
                SetControlTheme();
            }
        }

        #region 处理过程

        /// <summary>

        /// 处理绘制的过程

        /// </summary>

        /// <param name="e">PaintEventArgs</param>

        protected override void OnPaint(PaintEventArgs e)
        {
            Point from, to;
            // The line runs through the middle using integer division. A horizontal separator 10
            // high draws at y = Y + 5 from Left to Right; a vertical one 10 wide draws at x = Left
            // + 5 from top to Bottom.
            if (this.orientation == Orientation.Horizontal)
            {
                from = new Point(this.ClientRectangle.Left, this.ClientRectangle.Y + this.ClientRectangle.Height / 2);
                to = new Point(this.ClientRectangle.Right, this.ClientRectangle.Y + this.ClientRectangle.Height / 2);
            }
            else
            {
                from = new Point((this.ClientRectangle.Left + this.ClientRectangle.Width / 2), this.ClientRectangle.Y);
                to = new Point((this.ClientRectangle.Left + this.ClientRectangle.Width / 2), this.ClientRectangle.Bottom);
            }

            e.Graphics.DrawLine(this.separatorPen, from, to);

            // Base painting runs after the line, so Paint handlers draw on top of it.
            base.OnPaint(e);
        }

        #endregion 处理过程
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
        /// Forwarded unchanged to the Control's own properties.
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
