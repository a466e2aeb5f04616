/*
 * Vertical scroll bar that implements the shared control, skin and skip interfaces without adding
 * behavior of its own. The theme members only store what is assigned and are never read for
 * drawing. The skip members report false, and the interface size and state members forward to the
 * inherited control. Handle creation follows the same pattern as the progress bar: failures in the
 * base class are swallowed, and RecreateHandle is tried if no handle exists afterward.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 纵向滚动条,该控件不参加owner相关功能
    /// </summary>
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [System.Drawing.ToolboxBitmap(typeof(hsVScrollBar), "Other.hsVScrollBar.bmp")]
    [ToolboxItem(true), DesignTimeVisible(true)]
    public class hsVScrollBar : VScrollBar,IHSControlBase,IHSSkinBase,IHSSkipSupport
    {
        /// <summary>
        /// These values are stored for interface consistency; nothing in this class reads hsTheme
        /// or useCustomTheme to change how the bar looks.
        /// </summary>
        private HSControl_THEME   hsTheme = HSControl_THEME.Default;
        bool                      useCustomTheme = true;
        private object            tagEx = null;   
 
        public hsVScrollBar()
        {
        }
        #region IHSSkinBase 成员
        /// <summary>
        /// 禁用的属性，保留是为了接口一致
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Data")]
        [DefaultValue(true)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("该属性和该控件无关", false)]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            set
            {
                // Only the stored flag changes; no theme is applied in either case.
                if (useCustomTheme != value)
                {
                    useCustomTheme = value;
                }
            }
        }

        /// <summary>
        /// 禁用的属性，保留是为了接口一致
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("该属性和该控件无关", false)]
        public HSControl_THEME HSTheme
        {
            set
            {
                // The value is only kept; unlike the progress bar, nothing is redrawn or
                // recolored.
                hsTheme = value;
            }
        }
        #endregion

        #region IHSControlBase 成员
        [Category("Data")]
        [Description("获取或设置TagEx的值")]
        [DefaultValue(null)]
        [TypeConverter(typeof(StringConverter))]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public object TagEx
        {
            // Free-form value; the StringConverter lets the designer edit it as text.
            get { return tagEx; }
            set { tagEx = value; }
        }
        #endregion

        #region IHSSkipSupport 成员
        /// <summary>
        /// 重载接口返回false
        /// </summary>
        bool IHSSkipSupport.IsSkipByUp
        {
            get { return false; }
        }
        /// <summary>
        /// Like the up key, the down and enter keys never cause this control to be skipped.
        /// </summary>
        bool IHSSkipSupport.IsSkipByDown
        {
            get { return false; }
        }
        bool IHSSkipSupport.IsSkipByEnter
        {
            get { return false; }
        }
        #endregion

        #region IHSControlBase 成员
        /// <summary>
        /// Forwards to the inherited Height, so the interface and the control always report the
        /// same size.
        /// </summary>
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
        #endregion

        #region IHSControlBase 成员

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

        #region IHSControlBase 成员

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

        #endregion

        /// <summary>
        /// 为了争取让滚动条能正确创建出来
        /// </summary>
        protected override void CreateHandle()
        {
            // Creation runs only when no handle exists; an existing handle is kept.
            if (!this.IsHandleCreated)
            {
                try
                {
                    try
                    {
                        // Any exception is discarded so that the finally block can try
                        // RecreateHandle.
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
                        // Second attempt when base creation threw or left no handle.
                        this.RecreateHandle();
                    }
                }
            }
        }
    }
}
