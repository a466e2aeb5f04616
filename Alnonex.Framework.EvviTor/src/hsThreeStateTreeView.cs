/*
 * A tree view whose nodes show a three-state check box through their own image index instead of
 * native check boxes. A Space key press or a click on the node image, found with a native hit
 * test, toggles a node. The new state is pushed down to every descendant and then recombined up
 * the ancestor chain, where each parent becomes checked, unchecked or indeterminate from its
 * children. State lives only in each node's ImageIndex and SelectedImageIndex, whose values 0, 1
 * and 2 line up with ThreeCheckState and with the image list order, so the images and the enum
 * must stay in step. Several inherited image and layout properties are hidden and ignore writes,
 * and colors follow a theme until one is set directly.
 */
namespace Alnonex.Framework.EvviTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Alnonex.Framework.EvviTor.PushPanel;
    using System.Collections.Generic;
    using System.Resources;

    /// <summary>
    /// 三态树控件
    /// </summary>
    [ToolboxItemFilter("Alnonex.Framework.EvviTor"), Designer(typeof(ControlDesigner))]
    [ToolboxBitmap(typeof(hsThreeStateTreeView), "TreeView.hsThreeStateTreeView.bmp")]
    [DesignTimeVisible(true), ToolboxItem(true)]
    public class hsThreeStateTreeView : TreeView, IHSControlBase, IHSSkinBase, IHSSkipSupport
    {
        /// <summary>
        /// Holds the indeterminate, unchecked and checked pictures at indexes 0, 1 and 2; it is the
        /// base ImageList whenever check boxes are shown.
        /// </summary>
        private System.Windows.Forms.ImageList m_TriStateImages;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

      
        private HSControl_THEME hsTheme;
        private object tagEx;
        /// <summary>
        /// True while colors follow the theme; setting a different color directly clears it.
        /// </summary>
        bool useCustomTheme = true;
        public hsThreeStateTreeView()
        {
            InitializeComponent();

            // The tri-state images go to base because the ImageList property of this class is
            // hidden and ignores writes.
            base.ImageList = this.m_TriStateImages;
            // Index 1 is Unchecked, so a node whose own ImageIndex is still negative draws as
            // unchecked; GetThreeCheckState and ChangeNodeState also treat negative indexes as
            // unchecked.
            base.ImageIndex = 1;
            base.SelectedImageIndex = 1;

            // Sets the static default colors through base, which leaves CustomTheme true.
            InitDefault();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码


        /// <summary>
        /// Builds the tri-state image list from the stream resource; when that yields no images,
        /// the drawn check boxes are added instead so the three key names below have images at
        /// indexes 0 to 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(hsThreeStateTreeView));
            this.m_TriStateImages = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // m_TriStateImages
            // 
            this.m_TriStateImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_TriStateImages.ImageStream")));
            this.m_TriStateImages.TransparentColor = System.Drawing.Color.Magenta;
            if (this.m_TriStateImages.Images.Count == 0)
                this.m_TriStateImages.Images.AddRange(DrawTriStateImages());
            this.m_TriStateImages.Images.SetKeyName(0, "Indeterminate.png");
            this.m_TriStateImages.Images.SetKeyName(1, "UnChecked.png");
            this.m_TriStateImages.Images.SetKeyName(2, "Checked.png");
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The three state pictures (indeterminate, unchecked, checked) drawn as check boxes, where
        /// the resources hold none.
        /// </summary>
        private static System.Drawing.Image[] DrawTriStateImages()
        {
            // Order matches ThreeCheckState: a greyed checked box stands for Indeterminate, then a
            // blank box, then a checked box.
            ButtonState[] states = { ButtonState.Checked | ButtonState.Inactive, ButtonState.Normal, ButtonState.Checked };
            System.Drawing.Image[] images = new System.Drawing.Image[states.Length];
            for (int i = 0; i < states.Length; i++)
            {
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(16, 16);
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    // Magenta fills the background because the image list treats that color as
                    // transparent.
                    g.Clear(System.Drawing.Color.Magenta);
                    // Each box is 13 pixels square at offset 2, so it ends at pixel 14 and leaves
                    // a one-pixel margin at the far edges of the 16 by 16 bitmap.
                    ControlPaint.DrawCheckBox(g, 2, 2, 13, 13, states[i] | ButtonState.Flat);
                }
                images[i] = bitmap;
            }
            return images;
        }

        #endregion

        /// <summary>
        /// click事件 
        /// 设计目的：当CheckBox选中时，将同父和同子节点状态进行改变.
        /// 例如：当点击中间节点时，同父和同子节点的状态会改变，如果选中同子包括当前节点时，则同父选中
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // Without the image list there are no check pictures, so clicks leave node states
            // alone.
            if (!this.ShowThiCheckBox)
            {
                return;
            }

            // A native hit test is needed because only a hit on the node image should toggle; a
            // click elsewhere on the row does not change the state.
            TV_HITTESTINFO hitTestInfo = new TV_HITTESTINFO();

            // Get the cursor position.
            hitTestInfo.pt = this.PointToClient(Control.MousePosition);

            // Do the hit test.
            SendMessage(this.Handle, TreeViewMessages.TVM_HITTEST, 0, ref hitTestInfo);

            // Check to see if the hit was on a sign.
            if ((hitTestInfo.flags & TVHit.OnItemIcon) == TVHit.OnItemIcon)
            {
                TreeNode node = GetNodeAt(hitTestInfo.pt);

                if (node != null)
                {
                    ChangeNodeState(node);
                }
            }
        }

        /// <summary>
        /// KeyDown事件 
        ///				按下Space键，选中当前节点.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (!this.ShowThiCheckBox)
            {
                return;
            }

            // Space toggles the selected node just as a click on its image would; nothing happens
            // without a selection.
            if (e.KeyCode == Keys.Space && this.SelectedNode != null)
            {
                // 选中当前节点
                ChangeNodeState(this.SelectedNode);
            }
        }

        /// <summary>
        /// 创建一个句柄
        /// 在CreateHandle函数前进行处理,当TreeView的HideSelection &amp; FullRowSelect为True的时候，控件无法创建
        /// </summary>
        protected override void CreateHandle()
        {

            if (!IsHandleCreated)
            {
                try
                {
                    // Any exception from the base creation is discarded; whether a handle exists
                    // is checked afterwards instead.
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
                    // If the first attempt left no handle, RecreateHandle tries again; when a
                    // handle already existed on entry nothing is done at all.
                    if (!IsHandleCreated)
                    {
                        RecreateHandle();
                    }
                }
            }
        }

        /// <summary>
        /// 递归设置当前节点及子节点的状态
        /// </summary>
        private void CheckNode(TreeNode node, ThreeCheckState state)
        {
            // Both indexes are set so the picture stays the same whether or not the node is
            // selected.
            node.ImageIndex = (int)state;
            node.SelectedImageIndex = (int)state;

            // Descendants receive the same state without being recombined, so checking a node
            // checks its whole subtree.
            foreach (TreeNode subNode in node.Nodes)
            {
                CheckNode(subNode, state);
            }
        }

        /// <summary>
        /// 递归改变当前节点的父节点的状态
        /// </summary>
        private void ChangeParent(TreeNode node)
        {
            // Null means the walk has gone past a root node, so the upward recursion ends here.
            if (node == null)
            {
                return;
            }

            //获取第一个子节点的值
            ThreeCheckState state = GetThreeCheckState(node.FirstNode);

            //将当前节点的父节点的子节点作比较
            foreach (TreeNode subNode in node.Nodes)
            {
                // Combines child states with a bitwise AND on Indeterminate 0, Unchecked 1 and
                // Checked 2: two Checked children give 2 & 2 = 2, Checked with Unchecked gives 2 &
                // 1 = 0 (Indeterminate), all Unchecked stay 1, and any Indeterminate child forces
                // 0. The first child, read before the loop and again inside it, does not change
                // the result since x & x = x.
                state &= GetThreeCheckState(subNode);
            }

            // Only this node's own indexes change here; unlike CheckNode, its children are not
            // touched.
            InternalSetChecked(node, state);

            //迭代当前节点的父节点
            this.ChangeParent(node.Parent);
        }
        /// <summary>
        /// 改变指定节点的状态
        /// </summary>
        private void ChangeNodeState(TreeNode node)
        {
            // BeginUpdate and EndUpdate bracket the subtree and ancestor changes so the tree
            // repaints once rather than for every node.
            this.BeginUpdate();

            ThreeCheckState state = ThreeCheckState.Unchecked;


            // Unchecked (1) or an unset negative index becomes Checked; Checked (2), Indeterminate
            // (0) and anything above 2 become Unchecked, so clicking a partly checked node clears
            // it.
            if (node.ImageIndex == 1 || node.ImageIndex < 0)
            {
                state = ThreeCheckState.Checked;
            }
            else
            {
                state = ThreeCheckState.Unchecked;
            }

            // The subtree is set first so that ChangeParent recombines the ancestors from this
            // node's updated state.
            CheckNode(node, state);
            ChangeParent(node.Parent);

            EndUpdate();
        }

        private void InternalSetChecked(TreeNode node, ThreeCheckState state)
        {
            node.ImageIndex = (int)state;
            node.SelectedImageIndex = (int)state;
        }

        private ThreeCheckState GetThreeCheckState(TreeNode node)
        {
            // Indexes outside 0 to 2, including the unset value -1, read as Unchecked.
            if (node == null || node.ImageIndex < 0 || node.ImageIndex > 2)
            {
                return ThreeCheckState.Unchecked;
            }

            return (ThreeCheckState)node.ImageIndex;
        }

        private void SetThreeCheckState(System.Windows.Forms.TreeNode node, ThreeCheckState state)
        {
            if (node == null)
            {
                return;
            }

            // Sets the node itself before CheckNode sets it again along with every descendant;
            // ancestors are then recombined, with no BeginUpdate around the changes.
            InternalSetChecked(node, state);

            CheckNode(node, state);
            ChangeParent(node.Parent);
        }

        /// <summary>
        /// 返回树节点对应CheckState状态
        /// </summary>
        public CheckState GetChecked(TreeNode node)
        {
            CheckState ckState = CheckState.Unchecked;
            ThreeCheckState thState = GetThreeCheckState(node);
            // Converts by member name rather than number, because CheckState numbers Unchecked 0,
            // Checked 1 and Indeterminate 2 while ThreeCheckState uses 1, 2 and 0; for example
            // Checked (2) becomes the text Checked and then CheckState.Checked (1).
            Enum.TryParse(thState + "", true, out ckState);

            return ckState;
        }

        /// <summary>
        /// 设置树节点对应CheckState状态
        /// </summary>
        public void SetChecked(TreeNode node, CheckState state)
        {
            ThreeCheckState thState = ThreeCheckState.Unchecked;
            // The same name-based conversion in reverse, so CheckState.Indeterminate (2) becomes
            // ThreeCheckState.Indeterminate (0) and image index 0.
            Enum.TryParse(state + "", true, out thState);
            SetThreeCheckState(node, thState);
        }

        /// <summary>
        /// 返回全部CheckState=CheckState.Checked的树节点
        /// </summary>
        public List<TreeNode> GetCheckedTreeNodes()
        {
            return GetTreeNodes(CheckState.Checked);
        }

        /// <summary>
        /// 返回全部CheckState=CheckState.UnChecked的树节点
        /// </summary>
        public List<TreeNode> GetUncheckedTreeNodes()
        {
            return GetTreeNodes(CheckState.Unchecked);
        }

        /// <summary>
        /// 返回全部CheckState=CheckState.Indeterminate的树节点
        /// </summary>
        public List<TreeNode> GetIndeterminateTreeNodes()
        {
            return GetTreeNodes(CheckState.Indeterminate);
        }

        /// <summary>
        /// 按照特定CheckState返回树节点
        /// </summary>
        private List<TreeNode> GetTreeNodes(CheckState checkState)
        {
            List<TreeNode> lstNode = new List<TreeNode>();

            // Walks each root in order and collects matches depth first, each node before its
            // descendants.
            foreach (TreeNode node in this.Nodes)
            {
                lstNode.AddRange(GetTreeNodesOfRecur(node, checkState));

            }

            return lstNode;
        }

        private List<TreeNode> GetTreeNodesOfRecur(TreeNode parentNode, CheckState checkState)
        {
            List<TreeNode> lstNode = new List<TreeNode>();
            // Each node is tested on its own, so an indeterminate parent is left out of a Checked
            // search while its checked children are included.
            if (GetChecked(parentNode) == checkState)
            {
                lstNode.Add(parentNode);
            }
            foreach (TreeNode node in parentNode.Nodes)
            {
                lstNode.AddRange(GetTreeNodesOfRecur(node, checkState));
            }

            return lstNode;
        }

        /// <summary>
        /// Reads pass through to the base value; writes to CausesValidation are ignored.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public bool CausesValidation
        {
            get
            {
                return base.CausesValidation;
            }
            set
            {

            }
        }

        /// <summary>
        /// 三态树采用图像列表实现，CheckBox的样式有图像来替代，所以该属性不需要，即不受支持
        /// </summary>
        [Obsolete("三态树采用图像列表实现，CheckBox的样式有图像来替代，所以该属性不需要，即不受支持")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public bool CheckBoxes
        {
            // Reads false and drops writes, which keeps the native check boxes off so only the
            // image-based ones appear.
            get
            {
                return false;
            }
            set
            {

            }
        }

        /// <summary>
        /// Microsfot BUG
        /// </summary>
        [Obsolete("Microsfot BUG")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public bool FullRowSelect
        {
            // Reads false and ignores writes, so this property never changes the base value.
            get
            {
                return false;
            }
            set
            {

            }
        }

        /// <summary>
        /// Microsfot BUG
        /// </summary>
        [Obsolete("Microsfot BUG")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public bool HideSelection
        {
            get
            {
                return false;
            }
            set
            {

            }
        }

        /// <summary>
        /// 三态树采用图像列表实现，设置图像的属性不受支持
        /// </summary>
        [Obsolete("三态树采用图像列表实现，设置图像的属性不受支持")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public int ImageIndex
        {
            // Reads the tree default, set to 1 (Unchecked) in the constructor; writes are ignored
            // so it stays there.
            get
            {
                return base.ImageIndex;
            }
            set
            {

            }
        }

        /// <summary>
        /// 三态树采用图像列表实现，设置图像的属性不受支持
        /// </summary>
        [Obsolete("三态树采用图像列表实现，设置图像的属性不受支持")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public string ImageKey
        {
            get
            {
                return base.ImageKey;
            }
            set
            {

            }
        }

        /// <summary>
        /// 三态树采用图像列表实现，设置图像的属性不受支持
        /// </summary>
        [Obsolete("三态树采用图像列表实现，设置图像的属性不受支持")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public ImageList ImageList
        {
            // Reads null even though base.ImageList holds the tri-state images; ShowThiCheckBox is
            // what turns them on or off.
            get
            {
                return null;
            }
            set
            {

            }
        }

        /// <summary>
        /// 三态树采用图像列表实现，设置图像的属性不受支持
        /// </summary>
        [Obsolete("三态树采用图像列表实现，设置图像的属性不受支持")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public ImageList StateImageList
        {
            // Reads null and drops writes, keeping state images from being set through this
            // property.
            get
            {
                return null;
            }
            set
            {

            }
        }

        /// <summary>
        /// 三态树采用图像列表实现，设置图像的属性不受支持
        /// </summary>
        [Obsolete("三态树采用图像列表实现，设置图像的属性不受支持")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public int SelectedImageIndex
        {
            get
            {
                return base.SelectedImageIndex;
            }
            set
            {

            }
        }

        /// <summary>
        /// 三态树采用图像列表实现，设置图像的属性不受支持
        /// </summary>
        [Obsolete("三态树采用图像列表实现，设置图像的属性不受支持")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public string SelectedImageKey
        {
            get
            {
                return base.SelectedImageKey;
            }
            set
            {

            }
        }

        /// <summary>
        /// Indent超过一定的大小，会有点选不中的现象
        /// </summary>
        [Obsolete("Indent超过一定的大小，会有点选不中的现象")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public int Indent
        {
            get
            {
                return base.Indent;
            }
            // Writes are dropped, so the indent stays at the base value.
            set
            {

            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public Padding Margin
        {
            get
            {
                return base.Margin;
            }
            set
            {

            }
        }

        /// <summary>
        /// Reads pass through to the base; writes are ignored.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool RightToLeftLayout
        {
            get
            {
                return base.RightToLeftLayout;
            }
            set
            {

            }
        }

        #region 控件皮肤
        /// <summary>
        /// Writes through base so the overriding color setters do not clear CustomTheme; it is also
        /// the design-time fallback in SetControlTheme.
        /// </summary>
        internal void InitDefault()
        {
            base.BackColor = ControlTheme.Static_ThreeStateTreeView_BackColor;
            base.ForeColor = ControlTheme.Static_ThreeStateTreeView_ForeColor;
            base.LineColor = ControlTheme.Static_ThreeStateTreeView_LineColor;
        }

        /// <summary>
        /// Does nothing once CustomTheme is false, so directly set colors survive later theme
        /// assignments.
        /// </summary>
        void SetControlTheme()
        {
            if (this.CustomTheme) // 没有设置属性，启用系统皮肤
            {
                // In the designer the static defaults are used instead of a theme lookup.
                if (DesignMode)	//inner form control draw invalid.
                {
                    InitDefault();
                    return;
                }

                ControlTheme ctContol = ControlTheme.GetDefaultTheme(this.hsTheme);
                // With no theme found for hsTheme the current colors are kept.
                if (ctContol == null)
                    return;

                base.BackColor = ctContol.ThreeStateTreeView_BackColor;
                base.ForeColor = ctContol.ThreeStateTreeView_ForeColor;
                base.LineColor = ctContol.ThreeStateTreeView_LineColor;
            }
        }

        [DefaultValue(typeof(Color), "Window")]
        new public Color BackColor
        {
            get
            {
                return base.BackColor;
            }

            set
            {
                // Setting the current color again returns early and so leaves CustomTheme on.
                if (base.BackColor == value)
                    return;

                base.BackColor = value;
                // A different color turns the theme off; SetControlTheme then returns at once, so
                // the new value stays.
                this.CustomTheme = false;
            }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        new public Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }

            set
            {
                if (base.ForeColor == value)
                    return;

                base.ForeColor = value;
                this.CustomTheme = false;
            }
        }

        [DefaultValue(typeof(Color), "ControlText")]
        new public Color LineColor
        {
            get
            {
                return base.LineColor;
            }

            set
            {
                if (base.LineColor == value)
                    return;

                base.LineColor = value;
                // As with BackColor and ForeColor, a changed line color turns the theme off.
                CustomTheme = false;
            }
        }

        /// <summary>
        /// 是否启用 自定义样式（True：不受系统颜色样式影响，False：受系统颜色样式影响）
        /// </summary>
        [Category("Data"), DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        [Description("是否启用系统主题样式")]
        public bool CustomTheme
        {
            get
            {
                return useCustomTheme;
            }
            set
            {
                useCustomTheme = value;
                // Turning the theme back on reapplies it immediately from the stored hsTheme.
                SetControlTheme();
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // Write-only; each assignment reapplies the theme, which takes effect only while
            // CustomTheme is true.
            set
            {
                hsTheme = value;
                SetControlTheme();
            }
        }

        /// <summary>
        /// The value is only stored and returned by this class.
        /// </summary>
        [DefaultValue(null)]
        [Category("Data")]
        [Description("获取或设置TagEx的值")]
        [TypeConverter(typeof(System.ComponentModel.StringConverter))]
        public object TagEx
        {
            get
            {
                return tagEx;

            }
            set
            {
                tagEx = value;
            }

        }
        /// <summary>
        /// 是否显示CheckBox
        /// </summary>
        [Browsable(false)]
        public bool ShowThiCheckBox
        {
            get
            {
                // Visibility is judged from the base image list, the one OnClick and OnKeyDown
                // depend on.
                return base.ImageList != null;
            }
            set
            {
                // Removing the list hides the pictures and makes clicks and Space do nothing; node
                // indexes are kept, so states show again when the list is restored.
                if (value == false)
                {
                    base.ImageList = null;
                }
                else
                {
                    base.ImageList = this.m_TriStateImages;
                }
            }
        }

        #endregion

        #region IHSSkipSupport 成员

        /// <summary>
        /// All three skip checks answer false for this control.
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

        #region IHSControlBase 成员

        /// <summary>
        /// The IHSControlBase members pass straight through to the inherited values.
        /// </summary>
        bool IHSControlBase.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        int IHSControlBase.Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        bool IHSControlBase.IsHandleCreated
        {
            get
            {
                return base.IsHandleCreated;
            }
        }

        int IHSControlBase.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        #endregion

        /// <summary>
        /// Member values double as image indexes and as bit patterns for the AND in ChangeParent,
        /// so their order must not change.
        /// </summary>
        enum ThreeCheckState
        {
            Indeterminate,
            Unchecked,
            Checked
        }

        // TV_HITTESTINFO的鼠标hit位置标志
        [Flags]
        private enum TVHit
        {

            NoWhere = 0x1,
            OnItemIcon = 0x2,
            OnItemLabel = 0x4,
            OnItemIndent = 0x8,
            OnItemButton = 0x10,
            OnItemRight = 0x20,
            OnItemStateIcon = 0x40,

            /// <summary>
            /// OnItem groups the icon, label and state-icon hits; OnClick tests OnItemIcon alone.
            /// </summary>
            OnItem = (OnItemIcon | OnItemLabel | OnItemStateIcon),

            Above = 0x100,
            Below = 0x200,
            ToRight = 0x400,
            ToLeft = 0x800
        }

        // 需要点击测试才能判断是否点击了checkbox
        [StructLayout(LayoutKind.Sequential)]
        private struct TV_HITTESTINFO
        {
            /// <summary>
            /// Field order and sizes follow the native hit-test structure: a client point of two
            /// ints, the flags, then the item handle, which this code does not read.
            /// </summary>
            public Point pt;
            public TVHit flags;
            public IntPtr hItem;
        }

        private enum TreeViewMessages
        {
            TV_FIRST = 0x1100,
            /// <summary>
            /// Evaluates to 0x1111, the tree view hit-test message.
            /// </summary>
            TVM_HITTEST = (TV_FIRST + 17)
        }

        /// <summary>
        /// Fills hitTestInfo in place through the ref parameter; OnClick ignores the return value.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, TreeViewMessages msg, int wParam, ref TV_HITTESTINFO lParam);
    }
}
