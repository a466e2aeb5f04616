/*
 * A WinForms panel that clears the input controls inside it and arranges its visible children in
 * columns, with a right-aligned row of buttons underneath, then reports the size that arrangement
 * needs. DoLayout chooses vertical or horizontal distribution by LayoutOrientation. Both
 * distributions sort the visible non-button children by TabIndex into per-column lists and pass
 * them to DoLayoutCtrlsAndButtons, which sets every child's position, places the buttons and
 * stores the result in layoutedSize. The layouted flag makes later calls return that stored size
 * unless reLayout is true. Colors come from InitDefault or the theme, and assigning a different
 * BackColor or ForeColor switches CustomTheme off.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using Alnonex.Framework.EvviTor.Properties;
namespace Alnonex.Framework.EvviTor
{
    #region hsPanel

    /// <summary>
    /// 面板控件
    /// </summary>
    [ToolboxItem(true), ToolboxBitmap(typeof(hsPanel), "Panel.hsPanel.bmp"),
    DesignTimeVisible(true), ToolboxItemFilter("Alnonex.Framework.EvviTor")]
    public class hsPanel : System.Windows.Forms.Panel, IHSControlBase, IHSSkinBase, IRegionalValidateContainer, IHSSkipSupport
    {
        /// <summary>
        /// Set to true once DoLayoutCtrlsAndButtons finishes. While it is true, both layout methods
        /// return layoutedSize without moving anything unless they are called with reLayout set to
        /// true.
        /// </summary>
        private bool layouted;

        //hsTheme
        private HSControl_THEME hsTheme;

        #region 布局

        /// <summary>
        /// The four margin fields are what the layout code reads. Each of their setters silently
        /// ignores negative values.
        /// </summary>
        private int layoutLeft = 20;

        private int layoutTop = 15;

        private int layoutRight = 20;

        private int layoutBottom = 15;

        /// <summary>
        /// Only LayoutMargin reads or writes this Padding. Its setter copies the sides into the
        /// four margin fields, but setting LayoutLeft and the others directly does not update it.
        /// </summary>
        private Padding layoutMargin = new Padding(20, 15, 20, 15);

        //控件间隔
        private int interval = 10;

        /// <summary>
        /// Gap added between stacked controls in a column, and between the tallest column and the
        /// button row.
        /// </summary>
        private int layoutIntervalVertical = 10;

        /// <summary>
        /// Gap added between adjacent columns.
        /// </summary>
        private int layoutIntervalHorizontal = 10;

        /// <summary>
        /// Gap between neighbouring buttons in the bottom row.
        /// </summary>
        private int layoutIntervalButton = 6;

        /// <summary>
        /// Upper limit on the number of columns. The setter accepts any value from zero upward.
        /// </summary>
        private int col = 2;

        /// <summary>
        /// Selects which distribution DoLayout uses. Vertical fills each column in turn; Horizontal
        /// deals controls out across the columns.
        /// </summary>
        private LayoutOrientation layoutOrientation = LayoutOrientation.Vertical;

        // 排布后的控件大小
        private Size layoutedSize = Size.Empty;
        #endregion

        #region 公共属性

        /// <summary>
        /// 是否启用系统主题样式
        /// </summary>
        private bool useCustomTheme = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public hsPanel() : base()
        {
            // Only the static panel colors are applied here. Theme colors are applied later,
            // through the CustomTheme or HSTheme setters.
            InitDefault();
        }
        #endregion   

        #region 公共方法

        /// <summary>
        /// 清除控件
        /// </summary>
        /// <param name="isRecur">是否递归清除子面板中的控件</param> 
        public void ResetChildren(bool isRecur = false)
        {
            // A disabled panel clears nothing, and this includes its nested panels.
            if (this.Enabled == false)
            {
                return;
            }
            // Only direct children are visited. Nested hsPanels are reset only when isRecur is
            // true, and the flag is passed down so the whole tree is covered. The if-chain stops
            // at the first matching type, so a control that matches several tested types gets only
            // the first reset.
            foreach (Control item in this.Controls)
            {
                // Disabled children keep their values.
                if (item.Enabled==false)
                {
                    continue;
                }
                if (!(item is hsPanel))
                {
                    if (item is CheckBox)
                    {
                        (item as CheckBox).Checked = false;
                    }
                    else if (item is hsComboBox)
                    {
                        var combBox = item as hsComboBox;
                        // A read-only hsComboBox keeps its value; otherwise it is cleared by
                        // emptying ValueMatch.
                        if (combBox.ReadOnly == false)
                        {
                            combBox.ValueMatch = String.Empty;
                        }
                    }
                    else if (item is System.Windows.Forms.ComboBox)
                    {
                        (item as System.Windows.Forms.ComboBox).Text = String.Empty;
                    }
                    else if (item is DomainUpDown)
                    {
                        var combBox = item as DomainUpDown;
                        if (combBox.ReadOnly == false)
                        {
                            // The selection is cleared before the text so that the empty text is
                            // not replaced by a selected item.
                            combBox.SelectedIndex = -1;
                            combBox.Text = String.Empty;
                        }
                    }
                    else if (item is NumericUpDown)
                    {
                        var combBox = item as NumericUpDown;
                        if (combBox.ReadOnly == false)
                        {
                            combBox.Text = String.Empty;
                            // A NumericUpDown cannot be truly empty, so its Value is set back to
                            // Minimum after the text is blanked.
                            combBox.Value = combBox.Minimum;
                        }
                    }
                    else if (item is RadioButton)
                    {
                        (item as RadioButton).Checked = false;
                    }
                    else if (item is ListBox)
                    {
                        (item as ListBox).SelectedIndex = -1;
                    }
                    else if (item is ProgressBar)
                    {
                        (item as ProgressBar).Value = (item as ProgressBar).Minimum;
                    }
                    else if (item is TrackBar)
                    {
                        (item as TrackBar).Value = (item as TrackBar).Minimum;
                    }
                    else if (item is ScrollBar)
                    {
                        (item as ScrollBar).Value = (item as ScrollBar).Minimum;
                    }
                    else if (item is VScrollBar)
                    {
                        (item as VScrollBar).Value = (item as VScrollBar).Minimum;
                    }
                    else if (item is TextBoxBase)
                    {
                        var txtBox = item as TextBoxBase;
                        // Read-only text boxes keep their content.
                        if (txtBox.ReadOnly == false)
                        {
                            txtBox.Text = String.Empty;
                        }
                    }
                    else if (item is hsScrollingTextEx)
                    {
                        (item as hsScrollingTextEx).Text = String.Empty;
                    }
                    else if (item is DateTimePicker)
                    {
                        (item as DateTimePicker).Text = String.Empty;
                    }
                    else if (item is hsLabelTextBox)
                    {
                       var labelTextBox = item as hsLabelTextBox;
                       if (labelTextBox.Enabled )
                        {
                            // The labelled wrapper controls are cleared through their own Value or
                            // ResetText members rather than through inner controls.
                            labelTextBox.Value = String.Empty;
                        }
                    }
                    else if (item is hsLabelNumericEditor)
                    {
                        var labelnumWithUnit = item as hsLabelNumericEditor;
                        if (labelnumWithUnit.Enabled)
                        {
                            // ResetText is used for the numeric editors, while the other labelled
                            // controls have Value or Text emptied.
                            labelnumWithUnit.ResetText();
                        }
                    }
                    else if (item is hsLabelNumericUpDown)
                    {
                        var labeNumericUpDown = item as hsLabelNumericUpDown;
                        if (labeNumericUpDown.Enabled)
                        {
                            labeNumericUpDown.ResetText();
                        }
                    }
                    else if (item is hsLabelDomainUpDown)
                    {
                        var labelDomainUpDown = item as hsLabelDomainUpDown;
                        if (labelDomainUpDown.Enabled)
                        {
                            // As with the plain DomainUpDown, the selection is dropped first and
                            // then the shown value is emptied.
                            labelDomainUpDown.SelectedIndex = -1;
                            labelDomainUpDown.Value = String.Empty;
                        }
                    }
                    else if (item is hsLabelDateTimePicker)
                    {
                        var datetime = item as hsLabelDateTimePicker;
                        if (datetime.Enabled)
                        {
                            datetime.Text = String.Empty;
                        }
                    }
                    else if (item is hsLabelComboBox)
                    {
                        var cmb = item as hsLabelComboBox;
                        // The labelled combo box is cleared only when it is both enabled and not
                        // read-only.
                        if (cmb.Enabled && cmb.ReadOnly==false)
                        {
                            cmb.Value = String.Empty;
                        }                       
                    }
                }
                else if (isRecur)
                {
                    ((hsPanel)item).ResetChildren(isRecur);
                }
            }
        }

        #region 布局的属性

        /// <summary>
        /// 左边距
        /// </summary>
        [Description("获取或设置左边距")]
        [Category("Layout")]
        [DefaultValue(20)]
        [Browsable(false)] 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        public int LayoutLeft
        {
            get { return layoutLeft; }
            set
            {
                // A negative left margin is dropped silently, and the previous value stays in
                // place.
                if (value < 0) { return; }
                layoutLeft = value;
            }
        }

        /// <summary>
        /// 上边距
        /// </summary>
        [Category("Layout")]
        [Description("获取或设置上边距")]
        [DefaultValue(15)]
        [Browsable(false)] 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
        public int LayoutTop
        {
            get { return layoutTop; }
            set
            {
                if (value < 0) { return; }
                layoutTop = value;
            }
        }

        /// <summary>
        /// 右边距
        /// </summary>
        [Description("获取或设置右边距")]
        [Category("Layout")]
        [DefaultValue(20)]
        [Browsable(false)] 
        public int LayoutRight
        {
            get { return layoutRight; }
            set
            {
                if (value < 0) { return; }
                layoutRight = value;
            }
        }

        /// <summary>
        /// 下边距
        /// </summary>
        [DefaultValue(15)]
        [Category("Layout")]
        [Description("获取或设置下边距")]
        [Browsable(false)] 
        public int LayoutBottom
        {
            get { return layoutBottom; }
            set
            {
                if (value < 0) { return; }
                layoutBottom = value;
            }
        }

        /// <summary>
        /// 布局的边距
        /// </summary>
        [TypeConverter(typeof(PaddingConverter))]
        [Browsable(true)]
        [Category("Layout")]
        [Description("布局的边距")]
        [DefaultValue(typeof(Padding), "20, 15, 20, 15")]
        public Padding LayoutMargin
        {
            get { return layoutMargin; }
            set
            {
                // If any side is negative the whole Padding is rejected, and none of the four
                // fields change.
                if (value.Bottom < 0 || value.Top < 0 || value.Left < 0 || value.Right < 0) { return; }
                layoutMargin = value;
                // The sides are pushed into the separate fields because DoLayoutCtrlsAndButtons
                // reads LayoutLeft, LayoutTop, LayoutRight and LayoutBottom, not this Padding.
                LayoutTop = layoutMargin.Top;
                LayoutBottom = layoutMargin.Bottom;
                LayoutLeft = layoutMargin.Left;
                layoutRight = layoutMargin.Right;
            }
        }


        /// <summary>
        /// 获取或设置水平和垂直间隔，单位：像素，默认为10
        /// </summary>
        [Category("Layout"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(10), Browsable(false)]
        [Description("获取或设置水平和垂直间隔")]
        public int LayoutInterval
        {
            set
            {
                if (value < 0)
                {
                    return;
                }
                // Both directional gaps are overwritten. This field only remembers the last value
                // given here for the getter, so it can differ from later directional settings.
                interval = value;
                LayoutIntervalHorizontal = value;
                LayoutIntervalVertical = value;
            }
            get { return interval; }
        }

        /// <summary>
        /// 获取或设置控件垂直间隔，单位：像素，默认父窗口间隔为10
        /// </summary>
        [Description("获取或设置控件垂直方向上的间隔")]
        [Category("Layout"), DefaultValue(10), Browsable(true)]
        public int LayoutIntervalVertical
        {
            set
            {
                if (value < 0)
                {
                    return;
                }
                // Zero is allowed, which stacks controls directly against each other.
                layoutIntervalVertical = value;
            }
            get { return layoutIntervalVertical; }
        }

        /// <summary>
        /// 获取或设置控件水平间隔，单位：像素，默认父窗口间隔为10
        /// </summary>
        [Category("Layout")]
        [Description("获取或设置控件水平方向上的间隔")]
        [DefaultValue(10), Browsable(true)]
        public int LayoutIntervalHorizontal
        {
            set
            {
                if (value < 0)
                {
                    return;
                }
                // Zero is allowed, which puts columns edge to edge.
                layoutIntervalHorizontal = value;
            }
            get { return layoutIntervalHorizontal; }
        }

        /// <summary>
        /// 获取或设置按钮间隔，单位：像素，默认为6
        /// </summary>
        [DefaultValue(6), Browsable(true)]
        [Description("获取或设置按钮之间的间隔")]
        [Category("Layout")]
        public int LayoutIntervalButton
        {
            set
            {
                if (value < 0)
                {
                    return;
                }
                // Zero is allowed, which puts buttons edge to edge.
                layoutIntervalButton = value;
            }
            get { return layoutIntervalButton; }
        }

        /// <summary>
        /// 获取或设置控件列数，默认为2
        /// </summary>
        [DefaultValue(2)]
        [Category("Layout")]
        [Description("获取或设置控件列数")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public int LayoutCol
        {
            set
            {
                if (value < 0)
                {
                    return;
                }
                // Zero passes this check, and negative values are ignored.
                col = value;
            }
            get { return col; }
        }

        /// <summary>
        /// “确定”和“取消”按钮垂直布局：确定在上，取消在下，水平布局：确定在左，取消在右
        /// </summary>
        [Browsable(true)]
        [DefaultValue(LayoutOrientation.Vertical)]
        [Description("自动布局方式，默认按照Tab顺序垂直布局")]
        public LayoutOrientation LayoutOrientation
        {
            set
            {
                // Changing the orientation does not rearrange anything by itself. The new
                // orientation takes effect on the next DoLayout call with reLayout set to true, or
                // on the first call.
                this.layoutOrientation = value;
            }
            get
            {
                return this.layoutOrientation;
            }
        }

        #endregion

        /// <summary>
        /// 执行布局。本方法会自动根据布局方式进行程序内布局
        /// </summary>
        /// <param name="reLayout">表明是重新执行布局，而不是使用上一次布局的结果，默认为false
        /// </param>
        public Size DoLayout(bool reLayout = false)
        {
            // Any orientation other than Vertical falls through to the horizontal distribution.
            if (LayoutOrientation == LayoutOrientation.Vertical)
            {
                return DoLayoutVertical(reLayout);
            }
            else
            {
                return DoLayoutHorizontal(reLayout);
            }
        }

        /// <summary>
        /// 垂直布局：按tabIndex依序从上到下从左向右排列，Button控件单独排列在最后一行，水平右对齐排列
        /// </summary>
        /// <param name="reLayout">重新布局</param>
        /// <returns></returns>
        private Size DoLayoutVertical(bool reLayout = false)
        {
            // With no children, layoutedSize is returned as it is: Size.Empty before any layout,
            // or otherwise the last size computed.
            if (Controls.Count == 0)
            {
                return layoutedSize;
            }

            // A cached result is reused even if children were added or resized since then.
            if (layouted && !reLayout)
            {
                return layoutedSize;
            }

            // 其它控件（排序）
            var otherCtrls = from Control p in Controls
                             where p.Visible && !(p is Button)
                             orderby p.TabIndex ascending
                             select p;

            // 所有控件个数
            var totalCount = otherCtrls.Count();

            // 只有button控件时，面板的大小不会动态变化
            if (totalCount == 0)
            {
                // When the only visible children are buttons, nothing is moved, not even the
                // buttons, and the previous size is kept.
                return layoutedSize;
            }

            // 统计需要分布的列数
            var columnCount = LayoutCol;

            // With fewer controls than columns, each control gets a column of its own.
            if (totalCount <= LayoutCol)
            {
                columnCount = totalCount;
            }

            // 每列的控件，根据列数分组
            List<List<Control>> ctrlTable = new List<List<Control>>(columnCount);

            // 初始化每列的控件列表
            for (var j = 0; j < columnCount; j++)
            {
                List<Control> li = new List<Control>();
                ctrlTable.Add(li);
            }

            // 每列应该分布的控件个数
            int count = totalCount / columnCount;
            // The remainder goes to the first columns, one extra each. For example, 7 controls in
            // 3 columns gives count 2 and remainder 1, so the columns hold 3, 2 and 2.
            int c = totalCount % columnCount;
            int[] everyColumnCount = new int[columnCount];
            for (var i = 0; i < columnCount; i++)
            {
                if (i + 1 <= c)
                {
                    everyColumnCount[i] = count + 1;
                }
                else
                {
                    everyColumnCount[i] = count;
                }
            }

            // 平衡每列控件个数
            int balance = columnCount - c - 1;
            // When the last column would be taller than the shortfall, each middle column gets one
            // more control and the last column gives them up, so the total is unchanged. For 7
            // controls in 3 columns, balance is 1, so 3, 2, 2 becomes 3, 3, 1. For 5 controls in 4
            // columns, balance is 2, which is not less than 1, so the counts stay 2, 1, 1, 1.
            // Every column keeps at least one control.
            if (c != 0 && (balance > 0 && balance < everyColumnCount[columnCount - 1]))
            {
                // 将每列多余的控件往最后一列分布
                for (var i = c; i < columnCount - 1; i++)
                {
                    everyColumnCount[i] = everyColumnCount[i] + 1;
                }
                everyColumnCount[columnCount - 1] = everyColumnCount[columnCount - 1] - balance;
            }

            // 给每个列控件赋值
            int skipTotalCount = 0;
            // Columns take consecutive slices of the TabIndex order, so column 0 holds the first
            // controls and the next column continues from where it stopped. The query is deferred,
            // so it is run again over Controls for each slice.
            for (var i = 0; i < columnCount; i++)
            {
                if (i == 0)
                {
                    // Taking from the start is the same as skipping zero. The first column is
                    // handled separately only in form.
                    ctrlTable[i].AddRange(otherCtrls.Take(everyColumnCount[i]));
                }
                else
                {
                    ctrlTable[i].AddRange(otherCtrls.Skip(skipTotalCount).Take(everyColumnCount[i]));
                }

                // A running offset marks where the next column's slice begins in the sorted
                // sequence.
                skipTotalCount += everyColumnCount[i];
            }

            // The column lists are always non-empty here, which the width and height maximums in
            // DoLayoutCtrlsAndButtons depend on.
            return DoLayoutCtrlsAndButtons(columnCount, ctrlTable);
        }

        /// <summary>
        /// 水平布局：按tabIndex依序从左向右从上到下排列，Button控件单独排列在最后一行，水平右对齐排列
        /// </summary>
        /// <param name="reLayout">重新布局</param>
        /// <returns></returns>
        private Size DoLayoutHorizontal(bool reLayout = false)
        {
            if (Controls.Count == 0)
            {
                return layoutedSize;
            }

            if (layouted && !reLayout)
            {
                return layoutedSize;
            }

            // 其它控件（排序）
            var otherCtrls = from Control p in Controls
                             where p.Visible && !(p is Button)
                             orderby p.TabIndex ascending
                             select p;

            // 所有控件个数
            var totalCount = otherCtrls.Count();

            // 只有button控件时，面板的大小不会动态变化
            if (totalCount == 0)
            {
                return layoutedSize;
            }

            // 统计需要分布的列数
            var columnCount = LayoutCol;

            if (totalCount <= LayoutCol)
            {
                columnCount = totalCount;
            }

            // 每列的控件，根据列数分组
            List<List<Control>> ctrlTable = new List<List<Control>>(columnCount);

            // 初始化每列的控件列表
            for (var j = 0; j < columnCount; j++)
            {
                List<Control> li = new List<Control>();
                ctrlTable.Add(li);
            }

            // Control k goes to column k modulo columnCount. With 5 controls and 2 columns, column
            // 0 gets the 1st, 3rd and 5th, and column 1 gets the 2nd and 4th. Since columnCount is
            // never more than the number of controls, every column gets at least one.
            int index = 0;
            foreach (var control in otherCtrls)
            {
                if (index < columnCount)
                {
                    ctrlTable[index].Add(control);
                    index ++;
                }
                else
                {
                    // After the last column the index wraps back to the first column, which starts
                    // a new row.
                    index = 0;
                    ctrlTable[index].Add(control);
                    index++;
                }
            }

            return DoLayoutCtrlsAndButtons(columnCount, ctrlTable);
        }

        /// <summary>
        /// Positions the controls in the given columns, places the buttons in a row below them, and
        /// computes the total size from the margins, column sizes, gaps and button height. It also
        /// sets the layouted flag so later calls reuse that size.
        /// </summary>
        private Size DoLayoutCtrlsAndButtons(int colCount, List<List<Control>> ctrlTable)
        {
            // Button 控件（排序）
            var buttons = from Control p in Controls
                          where p.Visible && p is Button
                          orderby p.TabIndex descending
                          select p;

            // 定位控件所有列的宽度
            int[] maxWidthPerColumn = new int[colCount];

            // 业务部分面板的高度
            int[] maxHeightPerColumn = new int[colCount];

            // 近似将所有列的宽度等于该列显示控件的最大宽度
            for (var i = 0; i < colCount; i++)
            {
                // A column's width is its widest control. Its height is the sum of its control
                // heights plus one vertical gap between each neighbouring pair. Max would throw on
                // an empty column, so both callers make sure every column has a control.
                maxWidthPerColumn[i] = ctrlTable[i].Select(p => p.Width).Max();

                // 近似将业务部分面板的高度等于最高列控件的总高度加上间距
                maxHeightPerColumn[i] = ctrlTable[i].Select(p => p.Height).Sum() + (ctrlTable[i].Count - 1) * LayoutIntervalVertical;
            }

            // 为每列控件定位
            for (var i = 0; i < colCount; i++)
            {
                // Each column is stacked on its own, so in horizontal mode the rows line up across
                // columns only when the controls in them have equal heights.
                for (var j = 0; j < ctrlTable[i].Count; j++)
                {
                    // X方向
                    if (i == 0)
                    {
                        // Controls are right-aligned inside their column. With the default left
                        // margin of 20, a column 120 wide and a control 80 wide, Left becomes 20 +
                        // 40 = 60.
                        ctrlTable[i][j].Left = LayoutLeft + (maxWidthPerColumn[i] - ctrlTable[i][j].Width);
                    }
                    else
                    {
                        // Later columns are shifted right by the widths of all earlier columns
                        // plus one horizontal gap for each. For column 1, Left is LayoutLeft +
                        // width0 + gap + (width1 − control width).
                        ctrlTable[i][j].Left = LayoutLeft
                        + (maxWidthPerColumn.Take(i).Sum() + i * LayoutIntervalHorizontal)
                        + (maxWidthPerColumn[i] - ctrlTable[i][j].Width);
                    }

                    // Y方向
                    if (j == 0)
                    {
                        // The first control in each column starts at the top margin.
                        ctrlTable[i][j].Top = LayoutTop;
                    }
                    else
                    {
                        // Each later control sits below the heights of the controls above it in
                        // the same column, plus one vertical gap for each of them.
                        ctrlTable[i][j].Top = LayoutTop
                        + ctrlTable[i].Take(j).Select(p => p.Height).Sum()
                        + j * LayoutIntervalVertical;
                    }
                }
            }

            // “确定”、“取消”等按钮的高度
            int maxHeight = 0;

            // Buttons go on one row just below the tallest column, one vertical gap lower.
            if (buttons.Count() > 0)
            {
                // 定位垂直方向上使用的最大高度
                int maxTop = LayoutTop + maxHeightPerColumn.Max() + LayoutIntervalVertical;

                // 水平方向右对齐，最低位置
                int maxLeft = LayoutLeft + maxWidthPerColumn.Sum() + (colCount - 1) * LayoutIntervalHorizontal;

                foreach (var item in buttons)
                {
                    // Buttons are laid out from the right edge of the last column towards the
                    // left, in descending TabIndex order, so the highest TabIndex sits at the far
                    // right. With a right edge of 300, a gap of 6 and buttons 75 wide, the first
                    // lands at 225 and the second at 144.
                    maxLeft -= item.Width;

                    item.Left = maxLeft;
                    item.Top = maxTop;

                    maxLeft -= LayoutIntervalButton;
                }

                // 按钮核定高度
                maxHeight = buttons.Select(p => p.Height).Max();
            }

            // This runs after every child has been moved, so the Chinese-number labels recompute
            // against their final positions.
            DoLayoutChineseNumberLabel();

            // 核定面板总大小
            var width = LayoutLeft
            + maxWidthPerColumn.Sum()
            + (colCount - 1) * LayoutIntervalHorizontal
            + LayoutRight;

            // The vertical gap is counted even when there are no buttons, in which case the button
            // height is 0. For example, 15 + 200 + 10 + 0 + 15 gives 240.
            var height = LayoutTop
            + maxHeightPerColumn.Max()
            + LayoutIntervalVertical
            + maxHeight
            + LayoutBottom;

            // The size is only stored and returned. The panel's own Size is not changed here; that
            // is left to the caller.
            layoutedSize = new Size(width, height);

            layouted = true;

            return layoutedSize;
        }

        /// <summary>
        /// 对需要显示中文数字的控件继续执行一次布局命令，目的是为了重新设置他们的坐标，使得
        /// 中文数字有合适的显示距离
        /// </summary>
        private void DoLayoutChineseNumberLabel()
        {
            // Every visible numeric editor and numeric up-down among the direct children is
            // included, whether or not it was part of the column layout.
            var toDoList = this.Controls.Cast<Control>().Where(p =>
                p.Visible && (p is hsLabelNumericEditor || p is hsLabelNumericUpDown));

            foreach (var item in toDoList)
            {
                if (item is hsLabelNumericEditor)
                {
                    var c = item as hsLabelNumericEditor;

                    // Turning the property off and then on again makes its setter run once more,
                    // while the final value stays true.
                    if (c.ShowChineseNumber)
                    {
                        c.ShowChineseNumber = false;
                        c.ShowChineseNumber = true;
                    }
                }
                else
                {
                    var c = item as hsLabelNumericUpDown;

                    // The same off-then-on toggle is used for the up-down variant.
                    if (c.ShowChineseNumber)
                    {
                        c.ShowChineseNumber = false;
                        c.ShowChineseNumber = true;
                    }
                }
            }
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// Writes through base rather than through this class's BackColor and ForeColor, so
        /// assigning them here does not switch CustomTheme off.
        /// </summary>
        internal void InitDefault()
        {
            // 窗体背景色及前景色
            base.BackColor = ControlTheme.Static_Panel_BackColor;
            base.ForeColor = ControlTheme.Static_Panel_ForeColor;
        }

        /// <summary>
        /// 设置控件外观风格
        /// </summary>
        private void SetControlTheme()
        {
            // When CustomTheme is off, the current colors are left as they are.
            if (CustomTheme)
            {
                // In the designer the static default colors are used instead of a looked-up theme.
                if (DesignMode)
                {
                    InitDefault();
                    return;
                }
                // The theme is looked up from the value last set through HSTheme. If no theme is
                // found, the colors stay unchanged.
                ControlTheme theme = ControlTheme.GetDefaultTheme(hsTheme);

                if (theme == null) { return; }

                // 窗体前景色
                base.ForeColor = theme.Panel_ForeColor;                
            }
        }
        #endregion

        [System.ComponentModel.DefaultValue(typeof(Color), "Transparent")]
        public new Color BackColor
        {
            set
            {
                // Assigning the current color again is ignored, which keeps CustomTheme as it was.
                // Any different color turns the theme off.
                if (base.BackColor == value)
                {
                    return;
                }
                base.BackColor = value;
                this.CustomTheme = false;
            }
            get
            {
                return base.BackColor;
            }
        }

        [System.ComponentModel.DefaultValue(typeof(Color), "ControlText")]
        public new Color ForeColor
        {
            set
            {
                // Same rule as BackColor: only a real change switches CustomTheme off.
                if (base.ForeColor == value)
                {
                    return;
                }
                base.ForeColor = value;
                this.CustomTheme = false;
            }
            get
            {
                return base.ForeColor;
            }
        }

        #region 主题属性

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("是否启用系统主题样式")]
        [Category("Data")]
        [DefaultValue(true), Browsable(true)]
        public bool CustomTheme
        {
            set
            {
                // The theme is reapplied straight away. Setting this to false leaves the current
                // colors in place.
                this.useCustomTheme = value;
                SetControlTheme();
            }
            get { return this.useCustomTheme; }
        }

        //hsTheme
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSControl_THEME HSTheme
        {
            // Write-only. Each assignment reapplies the theme when CustomTheme is on.
            set
            {
                hsTheme = value;
                SetControlTheme();
            }
        }

        #endregion 主题属性

        #region IRegionalValidateContainer 成员

        /// <summary>
        /// Gives the validation container interface the panel's direct children.
        /// </summary>
        Control.ControlCollection IRegionalValidateContainer.Controls
        {
            get
            {
                return Controls;
            }
        }

        #endregion

        #region IHSSkipSupport 成员

        /// <summary>
        /// The panel never asks to be skipped during key navigation; up, down and Enter all return
        /// false.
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

        #region 兼容WIN8 .NET 2.0
        protected override void CreateHandle()
        {
            // A handle that already exists is not created again.
            if (!IsHandleCreated)
            {
                try
                {
                    // Any exception from creating the handle is swallowed. If no handle exists
                    // afterwards, RecreateHandle is called once more.
                    base.CreateHandle();
                }
                catch {}
                finally
                {
                    if (!IsHandleCreated)
                    {
                        RecreateHandle();
                    }
                }
            }
        }
        #endregion

        #region IHSControlBase 成员

        /// <summary>
        /// The IHSControlBase members below forward straight to the base Control properties.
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
            get { return base.IsHandleCreated; }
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
    }

    #endregion hsPanel
}
