/*
 * hsToolStripDropDown is a ToolStripDropDown that closes when the mouse is pressed outside it.
 * While open it is registered as an application-wide message filter, added in OnOpening and
 * removed in OnClosed. This lets it see button-down messages for every window in the application's
 * message loop without consuming them. A press whose screen position lies outside Bounds closes
 * it, unless BelongControl is an hsComboBox that claims the point. Validating also closes it. The
 * theme properties are only stored.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Alnonex.Framework.EvviTor
{
    [ToolboxItem(false)]
    [ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    [ToolboxBitmap(typeof(ToolStripDropDown))]
    [DesignTimeVisible(false)]
    class hsToolStripDropDown : ToolStripDropDown, IHSControlBase, IHSSkinBase, IMessageFilter, IHSSkipSupport
    {
        #region 消息常量
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int WM_NCRBUTTONDOWN = 0xA4;
        private const int WM_NCMBUTTONDOWN = 0xA7;
        private const int WM_SETFOCUS = 0x07;
        private const int WM_ACTIVATEAPP = 28;
        private const int WM_KILLFOCUS = 0x08;
        #endregion

        public hsToolStripDropDown()
        {
            // Starts hidden until it is opened.
            this.Visible = false;
        }

        private void hsToolStripDropDown_Click(object sender, EventArgs e)
        {
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            // Close runs after the Validating handlers, whatever they set in e.Cancel.
            Close();
        }

        #region IMessageFilter 成员

        public bool PreFilterMessage(ref Message m)
        {
            // Client-area and non-client presses of the left, right and middle buttons are all
            // handled as the same outside-click test.
            switch (m.Msg)
            {
                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                case WM_MBUTTONDOWN:
                case WM_NCLBUTTONDOWN:
                case WM_NCRBUTTONDOWN:
                case WM_NCMBUTTONDOWN:
                    OnMouseDown();
                    break;
            }

            // Returning false lets every message reach its target; the filter only watches.
            return false;
        }

        private void OnMouseDown()
        {

            Point pos = Cursor.Position;
            // Cursor.Position is in screen coordinates. A press inside the drop-down's own bounds
            // leaves it open for its items to handle.
            if (!this.Bounds.Contains(pos))
            {
                //当点击的是自己的按钮的时候不要自动关闭
                if (this.BelongControl is hsComboBox)  
                {
                    // A true result returns before Close, so the combo's own handling of that
                    // press decides what happens.
                    if ((this.BelongControl as hsComboBox).OnMouseDown(pos)) //下拉按钮
                    {
                        return;
                    }
                }
                this.Close(); //自动关闭
            }
        }

        #endregion

        protected override void OnOpening(CancelEventArgs e)
        {
            // The filter is added only after the base opening logic has run.
            base.OnOpening(e);
            //在这里加入消息绑定
            Application.AddMessageFilter(this);
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            // Removing the filter here pairs with OnOpening, so a closed drop-down stops watching
            // application messages.
            base.OnClosed(e);
            //在此移除消息绑定
            Application.RemoveMessageFilter(this);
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
        /// Only stores the flag; no colors change here, although the HSTheme getter reads it.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        [Category("Data")]
        [Description("是否启用系统主题样式")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CustomTheme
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

        private bool useCustomTheme = true;

        HSControl_THEME hsTheme = HSControl_THEME.JAVA_DYNAMIC_THEME;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public HSControl_THEME HSTheme
        {
            get
            {
                // Reading HSTheme while CustomTheme is off overwrites the stored theme with
                // Default. A theme set earlier is then lost even if CustomTheme is turned back on.
                if (!useCustomTheme)
                {
                    hsTheme = HSControl_THEME.Default;
                }
                return this.hsTheme;
            }
            set
            {
                this.hsTheme = value;
            }
        }

        /// <summary>
        /// Forwards to the base color with no theme side effects.
        /// </summary>
        public new System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set {
                base.BackColor = value;
            }
        }

        #region IHSSkinBase 成员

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

        protected override void CreateHandle()
        {
            // Same as the menu strip: a failed base creation is discarded and RecreateHandle is
            // tried once if there is still no handle.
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

        /// <summary>
        /// The owning control checked in OnMouseDown. When it is null or not an hsComboBox, any
        /// press outside the bounds closes the drop-down.
        /// </summary>
        public Control BelongControl
        {
            get;
            set;
        }
        #endregion
    }
}
