/*
 * Extends the tree view with theme-driven back, fore and line colors, a designer tag, and a retry
 * when handle creation fails. The constructor applies static default colors. Setting HSTheme or
 * CustomTheme re-reads ControlTheme.GetDefaultTheme, and assigning any of the three colors
 * directly turns CustomTheme off so later theme changes leave it alone. Its IHSSkipSupport answers
 * are all fixed at false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxItem(true),
    DesignTimeVisible(true),
    ToolboxBitmap(typeof(hsTreeView), "TreeView.hsTreeView.bmp")]
    public class hsTreeView : TreeView,
        IHSControlBase, IHSSkinBase,
        IHSSkipSupport
    {
        HSControl_THEME hsTheme;
        object tagEx;
        bool useCustomTheme = true;

        public hsTreeView()
        {
            this.InitDefault();
        }

        /// <summary>
        /// Writes the base properties rather than the new ones, so CustomTheme stays on.
        /// </summary>
        internal void InitDefault()
        {
            base.BackColor = ControlTheme.Static_TreeView_BackColor;
            base.ForeColor = ControlTheme.Static_TreeView_ForeColor;
            base.LineColor = ControlTheme.Static_TreeView_LineColor;
        }

        /// <summary>
        /// Applies the theme only while CustomTheme is true. Design mode uses the static defaults,
        /// and a null theme leaves the colors unchanged.
        /// </summary>
        void SetControlTheme()
        {
            if (this.CustomTheme == false)
                return;
            if (this.DesignMode)
            {
                InitDefault();
                return;
            }

            ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);
            if (theme == null)
                return;

            base.BackColor = theme.TreeView_BackColor;
            base.ForeColor = theme.TreeView_ForeColor;
            base.LineColor = theme.TreeView_LineColor;
        }

        #region  属性

        /// <summary>
        /// A changed value turns CustomTheme off, and the SetControlTheme call in that setter then
        /// returns at once; assigning the same color changes nothing.
        /// </summary>
        [DefaultValue(typeof(Color), "Window")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                if (base.BackColor == value)
                    return;
                base.BackColor = value;
                this.CustomTheme = false;
            }
        }
        /// <summary>
        /// Same rule as BackColor.
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                if (base.ForeColor == value)
                    return;
                base.ForeColor = value;
                this.CustomTheme = false;
            }
        }
        /// <summary>
        /// Same rule as BackColor.
        /// </summary>
        [DefaultValue(typeof(Color), "ControlText")]
        public new Color LineColor
        {
            get { return base.LineColor; }
            set
            {
                if (base.LineColor == value)
                    return;
                base.LineColor = value;
                this.CustomTheme = false;
            }
        }

        /// <summary>
        /// Unlike the picker's copy, this one is shown and serialized by the designer. Setting true
        /// re-applies hsTheme immediately.
        /// </summary>
        [Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("是否启用系统主题样式"), DefaultValue(true), Category("Data")]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            set { useCustomTheme = value; this.SetControlTheme(); }
        }

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Never)]
        public HSControl_THEME HSTheme
        {
            // Write-only. It stores the theme and re-applies it only while CustomTheme is true.
            set { hsTheme = value; this.SetControlTheme(); }
        }
        [Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Data"),
        DefaultValue(null)]
        [Description("获取或设置TagEx的值")]
        [TypeConverter(typeof(StringConverter))]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }
        #endregion

        #region IHSSkipSupport 成员

        /// <summary>
        /// Up, Down and Enter always return false, with no setting to change them.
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
        #region 低频率控件处理控件句柄机制

        /// <summary>
        /// Does nothing if a handle already exists. Exceptions from base.CreateHandle are
        /// swallowed, and if there is still no handle it falls back to RecreateHandle.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
            {
                try
                {
                    base.CreateHandle();
                }
                catch { }
                finally
                {
                    if (!this.IsHandleCreated)
                        this.RecreateHandle();
                }
            }
        }

        #endregion
        #region IHSControlBase 成员

        /// <summary>
        /// These explicit members forward to the Control properties of the same name.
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
