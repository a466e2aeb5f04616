/*
 * A TreeView whose DropDownTreeNode nodes are edited through an inline combo box, with
 * theme-driven colors. Clicking such a node hosts that node's ComboBox as a child control over the
 * node, wires its events and opens its list. Picking a value, closing the list or turning the
 * mouse wheel calls HideComboBox, which copies the combo's text into the node and removes the
 * combo. m_CurrentNode links these two steps. Colors start from ControlTheme's static defaults and
 * follow the theme given through HSTheme while CustomTheme is true. Setting any color directly
 * turns CustomTheme off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Alnonex.Framework.EvviTor.Properties;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 下拉框树。
    /// </summary>
    [ToolboxItem(true),
     DesignTimeVisible(true),
     ToolboxBitmap(typeof(hsDropDownTreeView), "TreeView.hsDropDownTreeView.bmp"),
     ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsDropDownTreeView : TreeView, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        /// <summary>
        /// The node whose combo box is open, or null when none is open.
        /// </summary>
        private DropDownTreeNode m_CurrentNode;

        private HSControl_THEME hsTheme;
        private object tagEx;

        /// <summary>
        /// True means colors are taken from the theme and not from direct assignment.
        /// </summary>
        private bool useCustomTheme = true;
        public hsDropDownTreeView()
        {
            InitDefault();
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            if (e.Node is DropDownTreeNode)
            {
                m_CurrentNode = (DropDownTreeNode)e.Node;

                // The combo becomes a child of the tree, so it paints on top of the node.
                Controls.Add(m_CurrentNode.ComboBox);
                // Sits the combo just over the node and makes it wider. For example, a node at
                // (20,36) sized 60x16 gives a combo at (19,34), 85 wide and 16 high.
                m_CurrentNode.ComboBox.SetBounds(m_CurrentNode.Bounds.X - 1, m_CurrentNode.Bounds.Y - 2, m_CurrentNode.Bounds.Width + 25, m_CurrentNode.Bounds.Height);
                // These handlers are added on each click and removed again in HideComboBox.
                m_CurrentNode.ComboBox.SelectedValueChanged += new EventHandler(ComboBox_SelectedValueChanged);
                m_CurrentNode.ComboBox.DropDownClosed += new EventHandler(ComboBox_DropDownClosed);
                m_CurrentNode.ComboBox.Show();
                // Opening the list right away means a single click shows the choices.
                m_CurrentNode.ComboBox.DroppedDown = true;
            }
            // The base call comes last, so NodeMouseClick subscribers see the combo already open.
            base.OnNodeMouseClick(e);
        }
        private void ComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            HideComboBox();
        }
        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            HideComboBox();
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Scrolling moves the nodes but not the hosted combo, so the combo is closed before
            // the base scrolls.
            HideComboBox();
            base.OnMouseWheel(e);
        }
        private void HideComboBox()
        {
            if (m_CurrentNode != null)
            {
                // The handlers are removed first, so closing the list below cannot re-enter this
                // method through DropDownClosed. The next click can then wire them again without
                // doubling them.
                m_CurrentNode.ComboBox.SelectedValueChanged -= new EventHandler(ComboBox_SelectedValueChanged);
                m_CurrentNode.ComboBox.DropDownClosed -= new EventHandler(ComboBox_DropDownClosed);
                // The combo's text is committed to the node before the combo goes away.
                m_CurrentNode.Text = m_CurrentNode.ComboBox.Text;
                m_CurrentNode.ComboBox.Hide();
                m_CurrentNode.ComboBox.DroppedDown = false;
                Controls.Remove(m_CurrentNode.ComboBox);
                m_CurrentNode = null;
            }
        }

        /// <summary>
        /// Applies ControlTheme's static default colors. It runs from the constructor and from
        /// SetControlTheme in design mode.
        /// </summary>
        internal void InitDefault()
        {
            base.BackColor = ControlTheme.Static_DropDownTreeView_BackColor;
            base.ForeColor = ControlTheme.Static_DropDownTreeView_ForeColor;
            base.LineColor = ControlTheme.Static_DropDownTreeView_LineColor;
        }
        /// <summary>
        /// Does nothing while CustomTheme is false. In the designer it applies the static defaults.
        /// Otherwise it applies the colors of the theme chosen by hsTheme, and leaves the colors as
        /// they are when GetDefaultTheme returns null. It writes through base so the overriding
        /// setters do not turn CustomTheme off.
        /// </summary>
        private void SetControlTheme()
        {
            if (CustomTheme)
            {
                if (this.DesignMode)
                {
                    InitDefault();
                    return;
                }
                ControlTheme curTheme = ControlTheme.GetDefaultTheme(hsTheme);
                if (curTheme == null)
                    return;
                base.BackColor = curTheme.DropDownTreeView_BackColor;
                base.ForeColor = curTheme.DropDownTreeView_ForeColor;
                base.LineColor = curTheme.DropDownTreeView_LineColor;
            }
        }
        [DefaultValue(typeof(Color), "Window")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Assigning the color already in use returns early, so it leaves CustomTheme
                // unchanged.
                if (this.BackColor == value)
                    return;
                base.BackColor = value;
                // A direct color turns theming off. The CustomTheme setter then calls
                // SetControlTheme, which returns at once because the flag is false.
                CustomTheme = false;
            }
        }
        [DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                if (this.ForeColor == value)
                    return;
                base.ForeColor = value;
                CustomTheme = false;
            }
        } [DefaultValue(typeof(Color), "ControlText")]
        public new Color LineColor
        {
            get { return base.LineColor; }
            set
            {
                if (this.LineColor == value)
                    return;
                base.LineColor = value;
                CustomTheme = false;
            }
        }
        [Description("是否启用系统主题样式")
        , Category("Data")
        , DefaultValue(true)
        , Browsable(true)
        , DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CustomTheme
        {
            get { return useCustomTheme; }
            set
            {
                // Setting this to true reapplies the theme colors immediately.
                useCustomTheme = value; SetControlTheme();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        , Browsable(false)
        , EditorBrowsable(EditorBrowsableState.Never)]
        public HSControl_THEME HSTheme
        {
            // Write-only: it stores the theme and reapplies it if CustomTheme is on.
            set { hsTheme = value; SetControlTheme(); }
        }
        [Category("Data")
        , DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        , TypeConverter(typeof(StringConverter))
        , DefaultValue(null)
        , Browsable(true)
        , Description("获取或设置TagEx的值")]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }

        #region IHSSkipSupport 成员
        /// <summary>
        /// All three skip checks report false for this control.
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
        /// Runs only when no handle exists yet. Any exception from the base creation is swallowed,
        /// and if there is still no handle, RecreateHandle is tried.
        /// </summary>
        protected override void CreateHandle()
        {
            if (!this.IsHandleCreated)
            {
                try
                {
                    try
                    {
                        base.CreateHandle();
                    }
                    catch { }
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
        /// These explicit interface members forward straight to the Control properties of the same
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
