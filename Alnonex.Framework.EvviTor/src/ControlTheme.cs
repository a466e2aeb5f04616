/*
 * Holds one colour skin for a family of controls and fills it from an XML skin node. Each colour
 * exists at three levels: a Const_ string usable where a compile-time constant is required, a
 * Static_ Color parsed once from that string when the type is first touched, and a public instance
 * field that starts as a copy of the Static_ value. Init walks the skin node, runs SetDefault
 * first and then one Set… method per control, and each setter reads attributes through GetColor,
 * GetSize or GetFont and overwrites the instance fields. A missing attribute falls back either to
 * the Static_ default or to the field's present value, depending on the setter. The two static
 * Adapter methods convert between the HSControl_THEME enum and the Chinese theme names that
 * GetDefaultTheme and SetTheme pass to the base class.
 */
using System;
using Alnonex.Framework.AddIn;
using System.Xml;
using System.Drawing;



namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// 控件主题配置类
    /// </summary>
	public class ControlTheme : BaseTheme
	{
        #region 控件默认颜色常量属性

        #region 静态成员常量 for 设计器内多选组合编辑器
        #region HSToolStrip
        /// <summary>
        /// The Const_ strings exist so they can appear where a compile-time constant is required,
        /// such as designer attribute arguments. They use the same text ConvertColor parses: "R, G,
        /// B" or a colour name. The matching Static_ fields below hold the parsed Color.
        /// </summary>
        public const string Const_HSToolStrip_BackColor = "230, 237, 247";
        /// <summary>
        /// Written as a colour name, the second text form ConvertColor accepts, while the back
        /// colour above is a numeric triple. One control's colours may mix both forms freely.
        /// </summary>
        public const string Const_HSToolStrip_ForeColor = "ControlText";
        #endregion HSToolStrip
        #region Label
        /// <summary>
        /// Label takes a transparent background with ControlText text, the pairing that most
        /// composite and container controls below repeat. The Label instance fields are later
        /// refreshed from the skin's own "Label" node, not from the shared container node.
        /// </summary>
        public const string Const_Label_BackColor = "Transparent";
        public const string Const_Label_ForeColor = "ControlText";
        #endregion Label
        #region ThreeStateTreeView
        /// <summary>
        /// The three tree controls, this one and TreeView and DropDownTreeView further down, carry
        /// identical default text. Keeping them equal means that a skin with no TreeView attributes
        /// still leaves all three trees looking the same.
        /// </summary>
        public const string Const_ThreeStateTreeView_BackColor = "Window";
        public const string Const_ThreeStateTreeView_ForeColor = "ControlText";
        public const string Const_ThreeStateTreeView_LineColor = "ControlText";
        #endregion ThreeStateTreeView
        #region SplitContainerEx
        /// <summary>
        /// The SplitContainerEx brush runs from 206,238,255 to 105,200,254, and the hover pair is
        /// 21,66,139 against 80,136,228 when not hovered. Init reads them from a node of the same
        /// name, and a missing attribute restores the value written here.
        /// </summary>
        public const string Const_SplitContainerEx_BrushBeginColor = "206, 238, 255";
        public const string Const_SplitContainerEx_BrushEndColor = "105, 200, 254";
        public const string Const_SplitContainerEx_MouseHoverColor = "21, 66, 139";
        public const string Const_SplitContainerEx_MouseNoHoverColor = "80, 136, 228";
        #endregion SplitContainerEx
        #region CheckBoxTextBox
        /// <summary>
        /// CheckBoxTextBox and LabelTrackerBar below use the same "Transparent" and "ControlText"
        /// text as Const_Transparent and Const_ForeColor. They are separate constants, so editing
        /// one leaves the others as they are.
        /// </summary>
        public const string Const_CheckBoxTextBox_BackColor = "Transparent";
        public const string Const_CheckBoxTextBox_ForeColor = "ControlText";
        #endregion CheckBoxTextBox
        #region LabelTrackerBar
        public const string Const_LabelTrackerBar_BackColor = "Transparent";
        public const string Const_LabelTrackerBar_ForeColor = "ControlText";
        #endregion LabelTrackerBar
        #region TabControlEx
        /// <summary>
        /// The seven TabControlEx colours are read from a node named "TabControl". Any attribute
        /// missing there restores the value given in these constants, not the value the instance
        /// held before.
        /// </summary>
        public const string Const_TabControlEx_BaseColor = "166, 222, 255";
        /// <summary>
        /// Spaces after the commas are optional. "54,129,202" and "54, 129, 202" parse alike.
        /// </summary>
        public const string Const_TabControlEx_SelectedBaseColor = "54,129,202";
        /// <summary>
        /// The selected tab pairs a numeric base colour of 54,129,202 with a named text colour.
        /// ConvertColor handles each string on its own, so the two forms can sit side by side.
        /// </summary>
        public const string Const_TabControlEx_SelectedForeColor = "ControlText";
        public const string Const_TabControlEx_BackColor = "234, 247, 254";
        public const string Const_TabControlEx_BorderColor = "23, 169, 254";
        public const string Const_TabControlEx_ArrowColor = "0, 79, 125";
        /// <summary>
        /// Gives the same 230, 237, 247 triple as Const_BackColor, the strip constants and the
        /// button constants. Each is its own literal, so changing the shared base value does not
        /// move this one.
        /// </summary>
        public const string Const_TabControlEx_TabPageBackColor = "230, 237, 247";
        #endregion TabControlEx
        #region RadioButtonList
        /// <summary>
        /// The list-like controls start on the "Window" background. RadioButtonList is later
        /// refreshed from the "ListBox" node together with ListBox and CheckedListBox, so these
        /// defaults match theirs.
        /// </summary>
        public const string Const_RadioButtonList_BackColor = "Window";
        public const string Const_RadioButtonList_ForeColor = "ControlText";
        #endregion RadioButtonList
        #region SplitContainer
        /// <summary>
        /// SplitContainer is one of the controls fed by the shared "ContainerPanel" node. A missing
        /// attribute there restores these two values.
        /// </summary>
        public const string Const_SplitContainer_BackColor = "Transparent";
        public const string Const_SplitContainer_ForeColor = "ControlText";
        #endregion SplitContainer
                

        /// <summary>
        /// Shared named values, reused by fields such as ContainerPanel_BackColor.
        /// </summary>
        public const string Const_Transparent = "Transparent";
        public const string Const_InputBackColor = "Window";

        #region MaskedTextBox
        /// <summary>
        /// Input controls such as MaskedTextBox start on "Window" with "ControlText". Their enabled
        /// colours come back to these constants whenever the "TextBox" node omits them.
        /// </summary>
        public const string Const_MaskedTextBox_BackColor = "Window";
        public const string Const_MaskedTextBox_ForeColor = "ControlText";
        /// <summary>
        /// The disabled pair 236,236,236 and 173,173,173 recurs for every input control. It matches
        /// Const_DisabledBackColor and Const_DisabledForeColor, which the Default node can override
        /// at load time.
        /// </summary>
        public const string Const_MaskedTextBox_DisabledBackColor = "236,236,236";
        public const string Const_MaskedTextBox_DisabledForeColor = "173,173,173";
        #endregion MaskedTextBox

        #region HSMenuStrip
        /// <summary>
        /// HSMenuStrip shares the 230, 237, 247 background with HSToolStrip, HSStatusStrip and
        /// ContextMenuStrip. All four are refreshed from the one "Strip" node.
        /// </summary>
        public const string Const_HSMenuStrip_BackColor = "230, 237, 247";
        public const string Const_HSMenuStrip_ForeColor = "ControlText";
        #endregion HSMenuStrip

        #region CheckBox
        /// <summary>
        /// CheckBox is transparent with ControlText text. Its disabled pair is restored only when
        /// neither the CheckBox node nor the Default node supplies one, because the disabled
        /// fallback goes through the Defalut_ fields.
        /// </summary>
        public const string Const_CheckBox_BackColor = "Transparent";
        public const string Const_CheckBox_ForeColor = "ControlText";
        public const string Const_CheckBox_DisabledBackColor = "236,236,236";
        public const string Const_CheckBox_DisabledForeColor = "173,173,173";
        #endregion CheckBox

        #region CollapsePanel
        /// <summary>
        /// The CollapsePanel caption gradient runs from 227,239,255 through 203,225,252 to
        /// 123,164,224. Its selected gradient has only two stops, 255,255,222 to 255,203,136, and
        /// the content gradient runs 158,190,245 to 196,218,250.
        /// </summary>
        public const string Const_CollapsePanel_BorderColor = "39, 65, 118";
        public const string Const_CollapsePanel_CaptionCloseIcon = "ControlText";
        public const string Const_CollapsePanel_CaptionExpandIcon = "ControlText";
        public const string Const_CollapsePanel_CaptionGradientBegin = "227, 239, 255";
        public const string Const_CollapsePanel_CaptionGradientEnd = "123, 164, 224";
        public const string Const_CollapsePanel_CaptionGradientMiddle = "203, 225, 252";
        public const string Const_CollapsePanel_CaptionSelectedGradientBegin = "255, 255, 222";
        public const string Const_CollapsePanel_CaptionSelectedGradientEnd = "255, 203, 136";
        public const string Const_CollapsePanel_CaptionText = "ControlText";
        public const string Const_CollapsePanel_CollapsedCaptionText = "ControlText";
        public const string Const_CollapsePanel_ContentGradientBegin = "158, 190, 245";
        public const string Const_CollapsePanel_ContentGradientEnd = "196, 218, 250";
        public const string Const_CollapsePanel_InnerBorderColor = "255, 255, 255";
        #endregion CollapsePanel

        #region ListView
        /// <summary>
        /// ListView starts on "Window" with "ControlText". Its setter keeps the current value when
        /// the skin omits an attribute, so these constants matter only until a skin sets the
        /// colour.
        /// </summary>
        public const string Const_ListView_BackColor = "Window";
        public const string Const_ListView_ForeColor = "ControlText";
        #endregion ListView

        #region Button
        // 按钮背景色
        public const string Const_Button_BackColor = "230, 237, 247";
        /// <summary>
        /// The button text default is a name while the background is a triple. SplitButton below
        /// repeats both values, and Init feeds both controls from the "Button" node.
        /// </summary>
        public const string Const_Button_ForeColor = "ControlText";
        #endregion Button

        #region LabelComboBox
        /// <summary>
        /// LabelComboBox is one of the Label composites skinned from "ContainerPanel". Its
        /// transparent background lets the parent show through unless the skin sets one.
        /// </summary>
        public const string Const_LabelComboBox_BackColor = "Transparent";
        public const string Const_LabelComboBox_ForeColor = "ControlText";
        #endregion LabelComboBox

        #region TextBox
        /// <summary>
        /// The "TextBox" node drives five controls, and these four strings give the TextBox member
        /// of that group its fallbacks. The disabled pair only applies when the Default node also
        /// lacks disabled colours.
        /// </summary>
        public const string Const_TextBox_BackColor = "Window";
        public const string Const_TextBox_ForeColor = "ControlText";
        public const string Const_TextBox_DisabledBackColor = "236,236,236";
        public const string Const_TextBox_DisabledForeColor = "173,173,173";
        #endregion TextBox

        #region PictureBox
        /// <summary>
        /// PictureBox has a background entry only. Its setter reads just "BackColor" from the
        /// "PictureBox" node.
        /// </summary>
        public const string Const_PictureBox_BackColor = "Transparent";
        #endregion PictureBox

        #region LinkLabel
        /// <summary>
        /// LinkLabel keeps four link states apart: link 0,0,255, visited 128,0,128, active 255,0,0
        /// and disabled 37,60,84. Each state is read from its own attribute of the "LinkLabel"
        /// node.
        /// </summary>
        public const string Const_LinkLabel_BackColor = "Transparent";
        public const string Const_LinkLabel_ForeColor = "ControlText";
        public const string Const_LinkLabel_ActiveLinkColor = "255, 0, 0";
        public const string Const_LinkLabel_DisabledLinkColor = "37, 60, 84";
        public const string Const_LinkLabel_LinkColor = "0, 0, 255";
        public const string Const_LinkLabel_VisitedLinkColor = "128, 0, 128";
        #endregion LinkLabel

        #region ToolStripMenuItem
        /// <summary>
        /// ToolStripMenuItem, ToolStripButton and ToolStripDropDownButton all default to
        /// transparent with ControlText. All three are refreshed from the "ToolStripItem" node, so
        /// they stay alike unless their code paints them differently.
        /// </summary>
        public const string Const_ToolStripMenuItem_BackColor = "Transparent";
        public const string Const_ToolStripMenuItem_ForeColor = "ControlText";
        #endregion ToolStripMenuItem

        #region ListBox
        /// <summary>
        /// ListBox defaults match CheckedListBox and RadioButtonList, the other two controls read
        /// from the "ListBox" node.
        /// </summary>
        public const string Const_ListBox_BackColor = "Window";
        public const string Const_ListBox_ForeColor = "ControlText";
        #endregion ListBox

        #region XPanderPanel
        /// <summary>
        /// There are 21 XPanderPanel colours. The caption has three-stop gradients for the normal,
        /// checked, pressed and selected states, plus a two-stop flat gradient. The flat begin
        /// 203,225,252 equals the normal middle stop, and the flat end 227,239,255 equals the
        /// normal begin stop.
        /// </summary>
        public const string Const_XPanderPanel_BackColor = "230, 237, 247";
        public const string Const_XPanderPanel_BorderColor = "39, 65, 118";
        public const string Const_XPanderPanel_CaptionCheckedGradientBegin = "255, 223, 154";
        public const string Const_XPanderPanel_CaptionCheckedGradientEnd = "255, 166, 76";
        public const string Const_XPanderPanel_CaptionCheckedGradientMiddle = "255, 195, 116";
        public const string Const_XPanderPanel_CaptionCloseIcon = "ControlText";
        public const string Const_XPanderPanel_CaptionExpandIcon = "ControlText";
        public const string Const_XPanderPanel_CaptionGradientBegin = "227, 239, 255";
        public const string Const_XPanderPanel_CaptionGradientEnd = "123, 164, 224";
        public const string Const_XPanderPanel_CaptionGradientMiddle = "203, 225, 252";
        public const string Const_XPanderPanel_CaptionPressedGradientBegin = "254, 128, 62";
        public const string Const_XPanderPanel_CaptionPressedGradientEnd = "255, 223, 154";
        public const string Const_XPanderPanel_CaptionPressedGradientMiddle = "255, 177, 109";
        public const string Const_XPanderPanel_CaptionSelectedGradientBegin = "255, 255, 222";
        public const string Const_XPanderPanel_CaptionSelectedGradientEnd = "255, 203, 136";
        public const string Const_XPanderPanel_CaptionSelectedGradientMiddle = "255, 225, 172";
        public const string Const_XPanderPanel_CaptionSelectedText = "ControlText";
        public const string Const_XPanderPanel_CaptionText = "ControlText";
        public const string Const_XPanderPanel_FlatCaptionGradientBegin = "203, 225, 252";
        public const string Const_XPanderPanel_FlatCaptionGradientEnd = "227, 239, 255";
        public const string Const_XPanderPanel_InnerBorderColor = "255, 255, 255";
        #endregion XPanderPanel

        #region ToolStripDropDownButton
        /// <summary>
        /// The drop-down button uses the same transparent and ControlText pair as the other tool
        /// strip items.
        /// </summary>
        public const string Const_ToolStripDropDownButton_BackColor = "Transparent";
        public const string Const_ToolStripDropDownButton_ForeColor = "ControlText";
        #endregion ToolStripDropDownButton

        #region GroupBox
        /// <summary>
        /// GroupBox is fed from "ContainerPanel". A skin that sets a container background there
        /// also recolours GroupBox.
        /// </summary>
        public const string Const_GroupBox_BackColor = "Transparent";
        public const string Const_GroupBox_ForeColor = "ControlText";
        #endregion GroupBox

        /// <summary>
        /// UnitBackColor and UnitForeColor are exposed only through internal fields.
        /// </summary>
        public const string Const_UnitBackColor = "GradientInactiveCaption";
        /// <summary>
        /// The unit colours are given as names, "GradientInactiveCaption" for the background and
        /// "DeepPink" for the text. Init does not read them from the skin.
        /// </summary>
        public const string Const_UnitForeColor = "DeepPink";

        #region ComboBox
        /// <summary>
        /// ComboBox starts on "Window". Its setter keeps the current enabled colours when the node
        /// omits them but always re-derives the disabled pair.
        /// </summary>
        public const string Const_ComboBox_BackColor = "Window";
        public const string Const_ComboBox_ForeColor = "ControlText";
        public const string Const_ComboBox_DisabledBackColor = "236,236,236";
        public const string Const_ComboBox_DisabledForeColor = "173,173,173";
        #endregion ComboBox

        #region CheckedListBox
        /// <summary>
        /// CheckedListBox takes the same two defaults as ListBox.
        /// </summary>
        public const string Const_CheckedListBox_BackColor = "Window";
        public const string Const_CheckedListBox_ForeColor = "ControlText";
        #endregion CheckedListBox

        #region TableLayoutPanel
        /// <summary>
        /// TableLayoutPanel is fed from "ContainerPanel" along with the other layout panels.
        /// </summary>
        public const string Const_TableLayoutPanel_BackColor = "Transparent";
        public const string Const_TableLayoutPanel_ForeColor = "ControlText";
        #endregion TableLayoutPanel

        #region Separator
        /// <summary>
        /// Separator has a third colour for the line itself, 160,160,160, next to its back and text
        /// colours. All three are restored from these constants when the "Separator" node omits
        /// them.
        /// </summary>
        public const string Const_Separator_BackColor = "Window";
        public const string Const_Separator_ForeColor = "ControlText";
        public const string Const_Separator_SeparatorColor = "160,160,160";
        #endregion Separator

        #region SplitButton
        /// <summary>
        /// SplitButton repeats the Button values exactly. Init reads it from the "Button" node, so
        /// the two stay alike under any skin.
        /// </summary>
        public const string Const_SplitButton_BackColor = "230, 237, 247";
        public const string Const_SplitButton_ForeColor = "ControlText";
        #endregion SplitButton

        #region LabelDateTimePicker
        /// <summary>
        /// LabelDateTimePicker, like the other Label composites, takes its colours from
        /// "ContainerPanel" rather than from the "DateTime" node.
        /// </summary>
        public const string Const_LabelDateTimePicker_BackColor = "Transparent";
        public const string Const_LabelDateTimePicker_ForeColor = "ControlText";
        #endregion LabelDateTimePicker

        #region NumericUpDown
        /// <summary>
        /// NumericUpDown belongs to the "TextBox" group. Its disabled pair below is the fallback
        /// only when the Default node gives no disabled colours.
        /// </summary>
        public const string Const_NumericUpDown_BackColor = "Window";
        public const string Const_NumericUpDown_ForeColor = "ControlText";
        public const string Const_NumericUpDown_DisabledBackColor = "236,236,236";
        public const string Const_NumericUpDown_DisabledForeColor = "173,173,173";
        #endregion NumericUpDown

        #region WaitingTip
        /// <summary>
        /// The waiting tip text defaults to 255,0,0, written without spaces, which parses the same
        /// as "255, 0, 0".
        /// </summary>
        public const string Const_WaitingTip_ForeColor = "255,0,0";
        #endregion

        #region ProgressBar
        /// <summary>
        /// The progress bar defaults to a 240,240,240 background with a 0,255,0 fill colour. Its
        /// setter keeps the current values when the "ProgressBar" node omits them.
        /// </summary>
        public const string Const_ProgressBar_BackColor = "240,240,240";
        public const string Const_ProgressBar_ForeColor = "0,255,0";
        #endregion
                
        #region ToolStripButton
        /// <summary>
        /// Default pair for ToolStripButton, restored whenever the "ToolStripItem" node omits an
        /// attribute.
        /// </summary>
        public const string Const_ToolStripButton_BackColor = "Transparent";
        public const string Const_ToolStripButton_ForeColor = "ControlText";
        #endregion ToolStripButton

        #endregion 静态成员常量 for 设计器内多选组合编辑器 end

        #region 共享基础
        /// <summary>
        /// These base values are the fallbacks SetDefault uses when the Default node omits an
        /// attribute.
        /// </summary>
        public const string Const_BackColor = "230, 237, 247";
        /// <summary>
        /// The base text colour is a name. It also seeds ContainerPanel_ForeColor through
        /// Static_ForeColor.
        /// </summary>
        public const string Const_ForeColor = "ControlText";
        /// <summary>
        /// The base disabled pair, 236,236,236 background and 173,173,173 text. Every per-control
        /// disabled constant above repeats these literals.
        /// </summary>
        public const string Const_DisabledBackColor = "236,236,236";
        public const string Const_DisabledForeColor = "173,173,173";
        #endregion

        #region LabelTextBox
        /// <summary>
        /// LabelTextBox is a container-fed composite. The "TextBox" node's colours do not reach it.
        /// </summary>
        public const string Const_LabelTextBox_BackColor = "Transparent";
        public const string Const_LabelTextBox_ForeColor = "ControlText";
        #endregion LabelTextBox

        #region LabelRangeDateTimePicker
        /// <summary>
        /// LabelRangeDateTimePicker follows the same container rule as LabelDateTimePicker.
        /// </summary>
        public const string Const_LabelRangeDateTimePicker_BackColor = "Transparent";
        public const string Const_LabelRangeDateTimePicker_ForeColor = "ControlText";
        #endregion LabelRangeDateTimePicker

        #region DateTimePicker
        /// <summary>
        /// DateTimePicker has eight colours. The field is a triple, the month area is "Window", the
        /// title uses "ActiveCaption" and "ActiveCaptionText", and trailing days use "GrayText".
        /// Init reads them from the node named "DateTime".
        /// </summary>
        public const string Const_DateTimePicker_ForeColor = "ControlText";
        public const string Const_DateTimePicker_BackColor = "230, 237, 247";
        public const string Const_DateTimePicker_MonthBackground = "Window";
        public const string Const_DateTimePicker_TitleBackColor = "ActiveCaption";
        public const string Const_DateTimePicker_TitleForeColor = "ActiveCaptionText";
        public const string Const_DateTimePicker_TrailingForeColor = "GrayText";
        /// <summary>
        /// These disabled values are the only fallback for DateTimePicker, because its setter does
        /// not look at the Default node.
        /// </summary>
        public const string Const_DateTimePicker_DisabledBackColor = "236,236,236";
        public const string Const_DateTimePicker_DisabledForeColor = "173,173,173";
        #endregion DateTimePicker
        #region ScrollingText
        /// <summary>
        /// ScrollingText draws text in the named colour "Tomato" over the common 230, 237, 247
        /// background, with a "Highlight" border.
        /// </summary>
        public const string Const_ScrollingText_BackColor = "230, 237, 247";
        public const string Const_ScrollingText_ForeColor = "Tomato";
        public const string Const_ScrollingText_BorderColor = "Highlight";
        #endregion ScrollingText

        #region DomainUpDown
        /// <summary>
        /// DomainUpDown has its own "DomainUpDown" node rather than joining the "TextBox" group,
        /// yet its disabled pair still comes from the Default node.
        /// </summary>
        public const string Const_DomainUpDown_BackColor = "Window";
        public const string Const_DomainUpDown_ForeColor = "ControlText";
        public const string Const_DomainUpDown_DisabledBackColor = "236,236,236";
        public const string Const_DomainUpDown_DisabledForeColor = "173,173,173";
        #endregion DomainUpDown
        #region LabelNumericUpDown
        /// <summary>
        /// LabelNumericUpDown follows the container-fed Label composite pattern.
        /// </summary>
        public const string Const_LabelNumericUpDown_BackColor = "Transparent";
        public const string Const_LabelNumericUpDown_ForeColor = "ControlText";
        #endregion LabelNumericUpDown
        #region Panel
        /// <summary>
        /// Panel is fed from "ContainerPanel".
        /// </summary>
        public const string Const_Panel_BackColor = "Transparent";
        public const string Const_Panel_ForeColor = "ControlText";
        #endregion Panel
        #region NumericEditor
        /// <summary>
        /// NumericEditor belongs to the "TextBox" group. The same four-value pattern appears for
        /// TextBox, MaskedTextBox, NumericUpDown and RichTextBox.
        /// </summary>
        public const string Const_NumericEditor_BackColor = "Window";
        public const string Const_NumericEditor_ForeColor = "ControlText";
        public const string Const_NumericEditor_DisabledBackColor = "236,236,236";
        public const string Const_NumericEditor_DisabledForeColor = "173,173,173";
        #endregion NumericEditor
        #region ContextMenuStrip
        /// <summary>
        /// ContextMenuStrip shares the "Strip" node and the 230, 237, 247 background with the three
        /// HS strips.
        /// </summary>
        public const string Const_ContextMenuStrip_BackColor = "230, 237, 247";
        public const string Const_ContextMenuStrip_ForeColor = "ControlText";
        #endregion ContextMenuStrip
        #region RadioButton
        /// <summary>
        /// RadioButton is read from the "CheckBox" node, but it has no disabled pair of its own.
        /// </summary>
        public const string Const_RadioButton_BackColor = "Transparent";
        public const string Const_RadioButton_ForeColor = "ControlText";
        #endregion RadioButton
        #region TreeView
        /// <summary>
        /// TreeView defaults, equal to those of the other two trees.
        /// </summary>
        public const string Const_TreeView_BackColor = "Window";
        public const string Const_TreeView_ForeColor = "ControlText";
        public const string Const_TreeView_LineColor = "ControlText";
        #endregion TreeView
        #region Pager
        /// <summary>
        /// Pager starts transparent. Its setter keeps whatever it holds when the "Pager" node omits
        /// an attribute.
        /// </summary>
        public const string Const_Pager_BackColor = "Transparent";
        public const string Const_Pager_ForeColor = "ControlText";
        #endregion Pager
        #region LabelNumericEditor
        /// <summary>
        /// LabelNumericEditor follows the container-fed Label composite pattern.
        /// </summary>
        public const string Const_LabelNumericEditor_BackColor = "Transparent";
        public const string Const_LabelNumericEditor_ForeColor = "ControlText";
        #endregion LabelNumericEditor
        #region DGV
        /// <summary>
        /// The ten grid colours are all names: workspace background, window cells, highlight
        /// selection, control-coloured headers and "ControlDark" grid lines. The alternating row
        /// pair equals the plain cell pair, so alternate rows look the same until a skin changes
        /// them.
        /// </summary>
        public const string Const_DGV_BackgroundColor = "AppWorkspace";
        public const string Const_DGV_CellBackColor = "Window";
        public const string Const_DGV_CellForeColor = "ControlText";
        public const string Const_DGV_CellSelectionBackColor = "Highlight";
        public const string Const_DGV_CellSelectionForeColor = "HighlightText";
        public const string Const_DGV_AlternatingBackColor = "Window";
        public const string Const_DGV_AlternatingForeColor = "ControlText";
        public const string Const_DGV_ColumnHeaderBackColor = "Control";
        public const string Const_DGV_ColumnHeaderForeColor = "WindowText";
        public const string Const_DGV_GridColor = "ControlDark";
        #endregion DGV
        #region RichTextBox
        /// <summary>
        /// RichTextBox is the fifth member of the "TextBox" group.
        /// </summary>
        public const string Const_RichTextBox_BackColor = "Window";
        public const string Const_RichTextBox_ForeColor = "ControlText";
        public const string Const_RichTextBox_DisabledBackColor = "236,236,236";
        public const string Const_RichTextBox_DisabledForeColor = "173,173,173";
        #endregion RichTextBox
        #region LabelDomainUpDown
        /// <summary>
        /// LabelDomainUpDown follows the container-fed Label composite pattern.
        /// </summary>
        public const string Const_LabelDomainUpDown_BackColor = "Transparent";
        public const string Const_LabelDomainUpDown_ForeColor = "ControlText";
        #endregion LabelDomainUpDown
        #region DropDownTreeView
        /// <summary>
        /// DropDownTreeView defaults, the third set equal to the TreeView values.
        /// </summary>
        public const string Const_DropDownTreeView_BackColor = "Window";
        public const string Const_DropDownTreeView_ForeColor = "ControlText";
        public const string Const_DropDownTreeView_LineColor = "ControlText";
        #endregion DropDownTreeView
        #region HSStatusStrip
        /// <summary>
        /// HSStatusStrip completes the four controls read from the "Strip" node.
        /// </summary>
        public const string Const_HSStatusStrip_BackColor = "230, 237, 247";
        public const string Const_HSStatusStrip_ForeColor = "ControlText";
        #endregion HSStatusStrip
        #region TrackBar
        /// <summary>
        /// TrackBar has a background and a disabled background but no text colour constant.
        /// </summary>
        public const string Const_TrackBar_BackColor = "Window";
        public const string Const_TrackBar_DisabledBackColor = "236,236,236";
        #endregion TrackBar
        #region FlowLayoutPanel
        /// <summary>
        /// FlowLayoutPanel is fed from "ContainerPanel".
        /// </summary>
        public const string Const_FlowLayoutPanel_BackColor = "Transparent";
        public const string Const_FlowLayoutPanel_ForeColor = "ControlText";
        #endregion FlowLayoutPanel

        #endregion 控件默认颜色常量属性

        #region 静态默认颜色
        /// <summary>
        /// Static readonly fields initialise in textual order when the class is first used. Each
        /// parses its Const_ string once, so a malformed constant would fail the type initialiser
        /// and make the whole class unusable.
        /// </summary>
        public static readonly Color Static_HSToolStrip_BackColor = ConvertColor(Const_HSToolStrip_BackColor);
        /// <summary>
        /// Keep each Static_ field reading only a Const_ string. A Static_ field that read another
        /// Static_ field declared further down would see the empty default Color, because static
        /// initialisers run from top to bottom.
        /// </summary>
        public static readonly Color Static_HSToolStrip_ForeColor = ConvertColor(Const_HSToolStrip_ForeColor);
        public static readonly Color Static_Label_BackColor = ConvertColor(Const_Label_BackColor);
        public static readonly Color Static_Label_ForeColor = ConvertColor(Const_Label_ForeColor);
        public static readonly Color Static_ThreeStateTreeView_BackColor = ConvertColor(Const_ThreeStateTreeView_BackColor);
        public static readonly Color Static_ThreeStateTreeView_ForeColor = ConvertColor(Const_ThreeStateTreeView_ForeColor);
        public static readonly Color Static_ThreeStateTreeView_LineColor = ConvertColor(Const_ThreeStateTreeView_LineColor);
        /// <summary>
        /// These four are the defaults SetSplitContainerEx restores whenever the node omits an
        /// attribute.
        /// </summary>
        public static readonly Color Static_SplitContainerEx_BrushBeginColor = ConvertColor(Const_SplitContainerEx_BrushBeginColor);
        public static readonly Color Static_SplitContainerEx_BrushEndColor = ConvertColor(Const_SplitContainerEx_BrushEndColor);
        public static readonly Color Static_SplitContainerEx_MouseHoverColor = ConvertColor(Const_SplitContainerEx_MouseHoverColor);
        public static readonly Color Static_SplitContainerEx_MouseNoHoverColor = ConvertColor(Const_SplitContainerEx_MouseNoHoverColor);
        public static readonly Color Static_CheckBoxTextBox_BackColor = ConvertColor(Const_CheckBoxTextBox_BackColor);
        public static readonly Color Static_CheckBoxTextBox_ForeColor = ConvertColor(Const_CheckBoxTextBox_ForeColor);
        public static readonly Color Static_LabelTrackerBar_BackColor = ConvertColor(Const_LabelTrackerBar_BackColor);
        public static readonly Color Static_LabelTrackerBar_ForeColor = ConvertColor(Const_LabelTrackerBar_ForeColor);
        /// <summary>
        /// The TabControlEx Static_ fields are declared in a different order from their constants.
        /// That is harmless, because each reads only a compile-time constant.
        /// </summary>
        public static readonly Color Static_TabControlEx_BaseColor = ConvertColor(Const_TabControlEx_BaseColor);
        public static readonly Color Static_TabControlEx_BackColor = ConvertColor(Const_TabControlEx_BackColor);
        public static readonly Color Static_TabControlEx_BorderColor = ConvertColor(Const_TabControlEx_BorderColor);
        public static readonly Color Static_TabControlEx_ArrowColor = ConvertColor(Const_TabControlEx_ArrowColor);
        public static readonly Color Static_TabControlEx_TabPageBackColor = ConvertColor(Const_TabControlEx_TabPageBackColor);
        public static readonly Color Static_TabControlEx_SelectedBaseColor = ConvertColor(Const_TabControlEx_SelectedBaseColor);
        public static readonly Color Static_TabControlEx_SelectedForeColor = ConvertColor(Const_TabControlEx_SelectedForeColor);
        public static readonly Color Static_RadioButtonList_BackColor = ConvertColor(Const_RadioButtonList_BackColor);
        public static readonly Color Static_RadioButtonList_ForeColor = ConvertColor(Const_RadioButtonList_ForeColor);
        public static readonly Color Static_SplitContainer_BackColor = ConvertColor(Const_SplitContainer_BackColor);
        public static readonly Color Static_SplitContainer_ForeColor = ConvertColor(Const_SplitContainer_ForeColor);
        /// <summary>
        /// Static_Transparent is parsed from the shared Const_Transparent and seeds
        /// ContainerPanel_BackColor. No per-control field is built from it.
        /// </summary>
        public static readonly Color Static_Transparent = ConvertColor(Const_Transparent);
        public static readonly Color Static_MaskedTextBox_BackColor = ConvertColor(Const_MaskedTextBox_BackColor);
        public static readonly Color Static_MaskedTextBox_ForeColor = ConvertColor(Const_MaskedTextBox_ForeColor);
        /// <summary>
        /// Each control's disabled Static_ pair is parsed separately from the same 236,236,236 and
        /// 173,173,173 text, so each holds its own equal Color value.
        /// </summary>
        public static readonly Color Static_MaskedTextBox_DisabledBackColor = ConvertColor(Const_MaskedTextBox_DisabledBackColor);
        public static readonly Color Static_MaskedTextBox_DisabledForeColor = ConvertColor(Const_MaskedTextBox_DisabledForeColor);
        public static readonly Color Static_HSMenuStrip_BackColor = ConvertColor(Const_HSMenuStrip_BackColor);
        public static readonly Color Static_HSMenuStrip_ForeColor = ConvertColor(Const_HSMenuStrip_ForeColor);
        public static readonly Color Static_CheckBox_BackColor = ConvertColor(Const_CheckBox_BackColor);
        public static readonly Color Static_CheckBox_ForeColor = ConvertColor(Const_CheckBox_ForeColor);
        public static readonly Color Static_CheckBox_DisabledBackColor = ConvertColor(Const_CheckBox_DisabledBackColor);
        public static readonly Color Static_CheckBox_DisabledForeColor = ConvertColor(Const_CheckBox_DisabledForeColor);
        public static readonly Color Static_CollapsePanel_BorderColor = ConvertColor(Const_CollapsePanel_BorderColor);
        public static readonly Color Static_CollapsePanel_CaptionCloseIcon = ConvertColor(Const_CollapsePanel_CaptionCloseIcon);
        public static readonly Color Static_CollapsePanel_CaptionExpandIcon = ConvertColor(Const_CollapsePanel_CaptionExpandIcon);
        public static readonly Color Static_CollapsePanel_CaptionGradientBegin = ConvertColor(Const_CollapsePanel_CaptionGradientBegin);
        public static readonly Color Static_CollapsePanel_CaptionGradientEnd = ConvertColor(Const_CollapsePanel_CaptionGradientEnd);
        public static readonly Color Static_CollapsePanel_CaptionGradientMiddle = ConvertColor(Const_CollapsePanel_CaptionGradientMiddle);
        public static readonly Color Static_CollapsePanel_CaptionSelectedGradientBegin = ConvertColor(Const_CollapsePanel_CaptionSelectedGradientBegin);
        public static readonly Color Static_CollapsePanel_CaptionSelectedGradientEnd = ConvertColor(Const_CollapsePanel_CaptionSelectedGradientEnd);
        public static readonly Color Static_CollapsePanel_CaptionText = ConvertColor(Const_CollapsePanel_CaptionText);
        public static readonly Color Static_CollapsePanel_CollapsedCaptionText = ConvertColor(Const_CollapsePanel_CollapsedCaptionText);
        public static readonly Color Static_CollapsePanel_ContentGradientBegin = ConvertColor(Const_CollapsePanel_ContentGradientBegin);
        public static readonly Color Static_CollapsePanel_ContentGradientEnd = ConvertColor(Const_CollapsePanel_ContentGradientEnd);
        public static readonly Color Static_CollapsePanel_InnerBorderColor = ConvertColor(Const_CollapsePanel_InnerBorderColor);
        public static readonly Color Static_ListView_BackColor = ConvertColor(Const_ListView_BackColor);
        public static readonly Color Static_ListView_ForeColor = ConvertColor(Const_ListView_ForeColor);
        public static readonly Color Static_Button_BackColor = ConvertColor(Const_Button_BackColor);
        public static readonly Color Static_Button_ForeColor = ConvertColor(Const_Button_ForeColor);
        public static readonly Color Static_LabelComboBox_BackColor = ConvertColor(Const_LabelComboBox_BackColor);
        public static readonly Color Static_LabelComboBox_ForeColor = ConvertColor(Const_LabelComboBox_ForeColor);
        public static readonly Color Static_TextBox_BackColor = ConvertColor(Const_TextBox_BackColor);
        public static readonly Color Static_TextBox_ForeColor = ConvertColor(Const_TextBox_ForeColor);
        public static readonly Color Static_TextBox_DisabledBackColor = ConvertColor(Const_TextBox_DisabledBackColor);
        public static readonly Color Static_TextBox_DisabledForeColor = ConvertColor(Const_TextBox_DisabledForeColor);
        public static readonly Color Static_PictureBox_BackColor = ConvertColor(Const_PictureBox_BackColor);
        public static readonly Color Static_LinkLabel_BackColor = ConvertColor(Const_LinkLabel_BackColor);
        public static readonly Color Static_LinkLabel_ForeColor = ConvertColor(Const_LinkLabel_ForeColor);
        public static readonly Color Static_LinkLabel_ActiveLinkColor = ConvertColor(Const_LinkLabel_ActiveLinkColor);
        public static readonly Color Static_LinkLabel_DisabledLinkColor = ConvertColor(Const_LinkLabel_DisabledLinkColor);
        public static readonly Color Static_LinkLabel_LinkColor = ConvertColor(Const_LinkLabel_LinkColor);
        public static readonly Color Static_LinkLabel_VisitedLinkColor = ConvertColor(Const_LinkLabel_VisitedLinkColor);
        public static readonly Color Static_ToolStripMenuItem_BackColor = ConvertColor(Const_ToolStripMenuItem_BackColor);
        public static readonly Color Static_ToolStripMenuItem_ForeColor = ConvertColor(Const_ToolStripMenuItem_ForeColor);
        public static readonly Color Static_ListBox_BackColor = ConvertColor(Const_ListBox_BackColor);
        public static readonly Color Static_ListBox_ForeColor = ConvertColor(Const_ListBox_ForeColor);
        public static readonly Color Static_XPanderPanel_BackColor = ConvertColor(Const_XPanderPanel_BackColor);
        public static readonly Color Static_XPanderPanel_BorderColor = ConvertColor(Const_XPanderPanel_BorderColor);
        public static readonly Color Static_XPanderPanel_CaptionCheckedGradientBegin = ConvertColor(Const_XPanderPanel_CaptionCheckedGradientBegin);
        public static readonly Color Static_XPanderPanel_CaptionCheckedGradientEnd = ConvertColor(Const_XPanderPanel_CaptionCheckedGradientEnd);
        public static readonly Color Static_XPanderPanel_CaptionCheckedGradientMiddle = ConvertColor(Const_XPanderPanel_CaptionCheckedGradientMiddle);
        public static readonly Color Static_XPanderPanel_CaptionCloseIcon = ConvertColor(Const_XPanderPanel_CaptionCloseIcon);
        public static readonly Color Static_XPanderPanel_CaptionExpandIcon = ConvertColor(Const_XPanderPanel_CaptionExpandIcon);
        public static readonly Color Static_XPanderPanel_CaptionGradientBegin = ConvertColor(Const_XPanderPanel_CaptionGradientBegin);
        public static readonly Color Static_XPanderPanel_CaptionGradientEnd = ConvertColor(Const_XPanderPanel_CaptionGradientEnd);
        public static readonly Color Static_XPanderPanel_CaptionGradientMiddle = ConvertColor(Const_XPanderPanel_CaptionGradientMiddle);
        public static readonly Color Static_XPanderPanel_CaptionPressedGradientBegin = ConvertColor(Const_XPanderPanel_CaptionPressedGradientBegin);
        public static readonly Color Static_XPanderPanel_CaptionPressedGradientEnd = ConvertColor(Const_XPanderPanel_CaptionPressedGradientEnd);
        public static readonly Color Static_XPanderPanel_CaptionPressedGradientMiddle = ConvertColor(Const_XPanderPanel_CaptionPressedGradientMiddle);
        public static readonly Color Static_XPanderPanel_CaptionSelectedGradientBegin = ConvertColor(Const_XPanderPanel_CaptionSelectedGradientBegin);
        public static readonly Color Static_XPanderPanel_CaptionSelectedGradientEnd = ConvertColor(Const_XPanderPanel_CaptionSelectedGradientEnd);
        public static readonly Color Static_XPanderPanel_CaptionSelectedGradientMiddle = ConvertColor(Const_XPanderPanel_CaptionSelectedGradientMiddle);
        public static readonly Color Static_XPanderPanel_CaptionSelectedText = ConvertColor(Const_XPanderPanel_CaptionSelectedText);
        public static readonly Color Static_XPanderPanel_CaptionText = ConvertColor(Const_XPanderPanel_CaptionText);
        public static readonly Color Static_XPanderPanel_FlatCaptionGradientBegin = ConvertColor(Const_XPanderPanel_FlatCaptionGradientBegin);
        public static readonly Color Static_XPanderPanel_FlatCaptionGradientEnd = ConvertColor(Const_XPanderPanel_FlatCaptionGradientEnd);
        public static readonly Color Static_XPanderPanel_InnerBorderColor = ConvertColor(Const_XPanderPanel_InnerBorderColor);
        public static readonly Color Static_ToolStripDropDownButton_BackColor = ConvertColor(Const_ToolStripDropDownButton_BackColor);
        public static readonly Color Static_ToolStripDropDownButton_ForeColor = ConvertColor(Const_ToolStripDropDownButton_ForeColor);
        public static readonly Color Static_GroupBox_BackColor = ConvertColor(Const_GroupBox_BackColor);
        public static readonly Color Static_GroupBox_ForeColor = ConvertColor(Const_GroupBox_ForeColor);
        /// <summary>
        /// The unit colours are parsed here like the others. They seed the internal UnitBackColor
        /// and UnitForeColor fields, which Init leaves alone.
        /// </summary>
        public static readonly Color Static_UnitBackColor = ConvertColor(Const_UnitBackColor);
        public static readonly Color Static_UnitForeColor = ConvertColor(Const_UnitForeColor);
        public static readonly Color Static_ComboBox_BackColor = ConvertColor(Const_ComboBox_BackColor);
        public static readonly Color Static_ComboBox_ForeColor = ConvertColor(Const_ComboBox_ForeColor);
        public static readonly Color Static_ComboBox_DisabledBackColor = ConvertColor(Const_ComboBox_DisabledBackColor);
        public static readonly Color Static_ComboBox_DisabledForeColor = ConvertColor(Const_ComboBox_DisabledForeColor);
        public static readonly Color Static_CheckedListBox_BackColor = ConvertColor(Const_CheckedListBox_BackColor);
        public static readonly Color Static_CheckedListBox_ForeColor = ConvertColor(Const_CheckedListBox_ForeColor);
        public static readonly Color Static_TableLayoutPanel_BackColor = ConvertColor(Const_TableLayoutPanel_BackColor);
        public static readonly Color Static_TableLayoutPanel_ForeColor = ConvertColor(Const_TableLayoutPanel_ForeColor);
        public static readonly Color Static_Separator_BackColor = ConvertColor(Const_Separator_BackColor);
        public static readonly Color Static_Separator_ForeColor = ConvertColor(Const_Separator_ForeColor);
        public static readonly Color Static_Separator_SeparatorColor = ConvertColor(Const_Separator_SeparatorColor);
        public static readonly Color Static_SplitButton_BackColor = ConvertColor(Const_SplitButton_BackColor);
        public static readonly Color Static_SplitButton_ForeColor = ConvertColor(Const_SplitButton_ForeColor);
        public static readonly Color Static_LabelDateTimePicker_BackColor = ConvertColor(Const_LabelDateTimePicker_BackColor);
        public static readonly Color Static_LabelDateTimePicker_ForeColor = ConvertColor(Const_LabelDateTimePicker_ForeColor);
        public static readonly Color Static_NumericUpDown_BackColor = ConvertColor(Const_NumericUpDown_BackColor);
        public static readonly Color Static_NumericUpDown_ForeColor = ConvertColor(Const_NumericUpDown_ForeColor);
        public static readonly Color Static_NumericUpDown_DisabledBackColor = ConvertColor(Const_NumericUpDown_DisabledBackColor);
        public static readonly Color Static_NumericUpDown_DisabledForeColor = ConvertColor(Const_NumericUpDown_DisabledForeColor);
        /// <summary>
        /// The WaitingTip default is both the initial field value and the fallback SetWaitingTip
        /// restores.
        /// </summary>
        public static readonly Color Static_WaitingTip_ForeColor = ConvertColor(Const_WaitingTip_ForeColor);
        public static readonly Color Static_ProgressBar_BackColor = ConvertColor(Const_ProgressBar_BackColor);
        public static readonly Color Static_ProgressBar_ForeColor = ConvertColor(Const_ProgressBar_ForeColor);
        public static readonly Color Static_ToolStripButton_BackColor = ConvertColor(Const_ToolStripButton_BackColor);
        public static readonly Color Static_ToolStripButton_ForeColor = ConvertColor(Const_ToolStripButton_ForeColor);
        /// <summary>
        /// These four base colours initialise the Defalut_ fields and are SetDefault's fallbacks.
        /// They come after most other Static_ fields, which works because they read only constants.
        /// </summary>
        public static readonly Color Static_BackColor = ConvertColor(Const_BackColor);
        public static readonly Color Static_ForeColor = ConvertColor(Const_ForeColor);
        public static readonly Color Static_DisabledBackColor = ConvertColor(Const_DisabledBackColor);
        public static readonly Color Static_DisabledForeColor = ConvertColor(Const_DisabledForeColor);
        public static readonly Color Static_LabelTextBox_BackColor = ConvertColor(Const_LabelTextBox_BackColor);
        public static readonly Color Static_LabelTextBox_ForeColor = ConvertColor(Const_LabelTextBox_ForeColor);
        public static readonly Color Static_LabelRangeDateTimePicker_BackColor = ConvertColor(Const_LabelRangeDateTimePicker_BackColor);
        public static readonly Color Static_LabelRangeDateTimePicker_ForeColor = ConvertColor(Const_LabelRangeDateTimePicker_ForeColor);
        /// <summary>
        /// DateTimePicker's eight Static_ values serve as both initial field values and
        /// SetDateTimePicker's fallbacks, including the disabled pair.
        /// </summary>
        public static readonly Color Static_DateTimePicker_ForeColor = ConvertColor(Const_DateTimePicker_ForeColor);
        public static readonly Color Static_DateTimePicker_BackColor = ConvertColor(Const_DateTimePicker_BackColor);
        public static readonly Color Static_DateTimePicker_MonthBackground = ConvertColor(Const_DateTimePicker_MonthBackground);
        public static readonly Color Static_DateTimePicker_TitleBackColor = ConvertColor(Const_DateTimePicker_TitleBackColor);
        public static readonly Color Static_DateTimePicker_TitleForeColor = ConvertColor(Const_DateTimePicker_TitleForeColor);
        public static readonly Color Static_DateTimePicker_TrailingForeColor = ConvertColor(Const_DateTimePicker_TrailingForeColor);
        public static readonly Color Static_DateTimePicker_DisabledBackColor = ConvertColor(Const_DateTimePicker_DisabledBackColor);
        public static readonly Color Static_DateTimePicker_DisabledForeColor = ConvertColor(Const_DateTimePicker_DisabledForeColor);
        public static readonly Color Static_ScrollingText_BackColor = ConvertColor(Const_ScrollingText_BackColor);
        public static readonly Color Static_ScrollingText_ForeColor = ConvertColor(Const_ScrollingText_ForeColor);
        public static readonly Color Static_ScrollingText_BorderColor = ConvertColor(Const_ScrollingText_BorderColor);
        public static readonly Color Static_DomainUpDown_BackColor = ConvertColor(Const_DomainUpDown_BackColor);
        public static readonly Color Static_DomainUpDown_ForeColor = ConvertColor(Const_DomainUpDown_ForeColor);
        public static readonly Color Static_DomainUpDown_DisabledBackColor = ConvertColor(Const_DomainUpDown_DisabledBackColor);
        public static readonly Color Static_DomainUpDown_DisabledForeColor = ConvertColor(Const_DomainUpDown_DisabledForeColor);
        public static readonly Color Static_LabelNumericUpDown_BackColor = ConvertColor(Const_LabelNumericUpDown_BackColor);
        public static readonly Color Static_LabelNumericUpDown_ForeColor = ConvertColor(Const_LabelNumericUpDown_ForeColor);
        public static readonly Color Static_Panel_BackColor = ConvertColor(Const_Panel_BackColor);
        public static readonly Color Static_Panel_ForeColor = ConvertColor(Const_Panel_ForeColor);
        public static readonly Color Static_NumericEditor_BackColor = ConvertColor(Const_NumericEditor_BackColor);
        public static readonly Color Static_NumericEditor_ForeColor = ConvertColor(Const_NumericEditor_ForeColor);
        public static readonly Color Static_NumericEditor_DisabledBackColor = ConvertColor(Const_NumericEditor_DisabledBackColor);
        public static readonly Color Static_NumericEditor_DisabledForeColor = ConvertColor(Const_NumericEditor_DisabledForeColor);
        public static readonly Color Static_ContextMenuStrip_BackColor = ConvertColor(Const_ContextMenuStrip_BackColor);
        public static readonly Color Static_ContextMenuStrip_ForeColor = ConvertColor(Const_ContextMenuStrip_ForeColor);
        public static readonly Color Static_RadioButton_BackColor = ConvertColor(Const_RadioButton_BackColor);
        public static readonly Color Static_RadioButton_ForeColor = ConvertColor(Const_RadioButton_ForeColor);
        public static readonly Color Static_TreeView_BackColor = ConvertColor(Const_TreeView_BackColor);
        public static readonly Color Static_TreeView_ForeColor = ConvertColor(Const_TreeView_ForeColor);
        public static readonly Color Static_TreeView_LineColor = ConvertColor(Const_TreeView_LineColor);
        public static readonly Color Static_Pager_BackColor = ConvertColor(Const_Pager_BackColor);
        public static readonly Color Static_Pager_ForeColor = ConvertColor(Const_Pager_ForeColor);
        public static readonly Color Static_LabelNumericEditor_BackColor = ConvertColor(Const_LabelNumericEditor_BackColor);
        public static readonly Color Static_LabelNumericEditor_ForeColor = ConvertColor(Const_LabelNumericEditor_ForeColor);
        /// <summary>
        /// Grid Static_ values only seed the DGV instance fields. SetDGV falls back to the instance
        /// fields, never to these.
        /// </summary>
        public static readonly Color Static_DGV_BackgroundColor = ConvertColor(Const_DGV_BackgroundColor);
        public static readonly Color Static_DGV_CellBackColor = ConvertColor(Const_DGV_CellBackColor);
        public static readonly Color Static_DGV_CellForeColor = ConvertColor(Const_DGV_CellForeColor);
        public static readonly Color Static_DGV_CellSelectionBackColor = ConvertColor(Const_DGV_CellSelectionBackColor);
        public static readonly Color Static_DGV_CellSelectionForeColor = ConvertColor(Const_DGV_CellSelectionForeColor);
        public static readonly Color Static_DGV_AlternatingBackColor = ConvertColor(Const_DGV_AlternatingBackColor);
        public static readonly Color Static_DGV_AlternatingForeColor = ConvertColor(Const_DGV_AlternatingForeColor);
        public static readonly Color Static_DGV_ColumnHeaderBackColor = ConvertColor(Const_DGV_ColumnHeaderBackColor);
        public static readonly Color Static_DGV_ColumnHeaderForeColor = ConvertColor(Const_DGV_ColumnHeaderForeColor);
        public static readonly Color Static_DGV_GridColor = ConvertColor(Const_DGV_GridColor);
        public static readonly Color Static_RichTextBox_BackColor = ConvertColor(Const_RichTextBox_BackColor);
        public static readonly Color Static_RichTextBox_ForeColor = ConvertColor(Const_RichTextBox_ForeColor);
        public static readonly Color Static_RichTextBox_DisabledBackColor = ConvertColor(Const_RichTextBox_DisabledBackColor);
        public static readonly Color Static_RichTextBox_DisabledForeColor = ConvertColor(Const_RichTextBox_DisabledForeColor);
        public static readonly Color Static_LabelDomainUpDown_BackColor = ConvertColor(Const_LabelDomainUpDown_BackColor);
        public static readonly Color Static_LabelDomainUpDown_ForeColor = ConvertColor(Const_LabelDomainUpDown_ForeColor);
        public static readonly Color Static_DropDownTreeView_BackColor = ConvertColor(Const_DropDownTreeView_BackColor);
        public static readonly Color Static_DropDownTreeView_ForeColor = ConvertColor(Const_DropDownTreeView_ForeColor);
        public static readonly Color Static_DropDownTreeView_LineColor = ConvertColor(Const_DropDownTreeView_LineColor);
        public static readonly Color Static_HSStatusStrip_BackColor = ConvertColor(Const_HSStatusStrip_BackColor);
        public static readonly Color Static_HSStatusStrip_ForeColor = ConvertColor(Const_HSStatusStrip_ForeColor);
        /// <summary>
        /// TrackBar's disabled Static_ value seeds the field, but SetTrackBar's fallback for it is
        /// ct.Defalut_DisabledBackColor.
        /// </summary>
        public static readonly Color Static_TrackBar_BackColor = ConvertColor(Const_TrackBar_BackColor);
        public static readonly Color Static_TrackBar_DisabledBackColor = ConvertColor(Const_TrackBar_DisabledBackColor);
        public static readonly Color Static_FlowLayoutPanel_BackColor = ConvertColor(Const_FlowLayoutPanel_BackColor);
        public static readonly Color Static_FlowLayoutPanel_ForeColor = ConvertColor(Const_FlowLayoutPanel_ForeColor);
        #endregion 静态默认颜色

        #region MainForm FormBase
        /// <summary>
        /// Form colours are created directly with Color.FromArgb, not from Const_ strings, and only
        /// SetFormBase changes them.
        /// </summary>
        public System.Drawing.Color Form_CaptionActiveColor = Color.FromArgb(75, 188, 254);
        /// <summary>
        /// The three-argument FromArgb used for these form colours gives full opacity, alpha 255.
        /// </summary>
        public System.Drawing.Color Form_CaptionDeactiveColor = Color.FromArgb(131, 209, 255);
        public System.Drawing.Color Form_CaptionTextColor = Color.FromArgb(40, 111, 152);
        public System.Drawing.Color Form_BorderColor = Color.FromArgb(55, 126, 168);
        /// <summary>
        /// The four-argument form gives alpha first. 200 of 255 is about 78% opaque over
        /// 250,250,250.
        /// </summary>
        public System.Drawing.Color Form_InnerBorderColor = Color.FromArgb(200, 250, 250, 250);
        /// <summary>
        /// The form background 128,208,255 is opaque. Only the two inner border colours carry
        /// partial alpha.
        /// </summary>
        public System.Drawing.Color Form_BackColor = Color.FromArgb(128, 208, 255);
        /// <summary>
        /// The control-box colours step darker from active 51,153,204 to deactive 88,172,218, hover
        /// 37,114,151 and pressed 27,84,111. SetFormBase can replace each one on its own.
        /// </summary>
        public System.Drawing.Color Form_ControlBoxActiveColor = Color.FromArgb(51, 153, 204);
        public System.Drawing.Color Form_ControlBoxDeactiveColor = Color.FromArgb(88, 172, 218);
        public System.Drawing.Color Form_ControlBoxHoverColor = Color.FromArgb(37, 114, 151);
        public System.Drawing.Color Form_ControlBoxPressedColor = Color.FromArgb(27, 84, 111);
        /// <summary>
        /// The close box has its own hover 213,66,22 and pressed 171,53,17, separate from the other
        /// control boxes.
        /// </summary>
        public System.Drawing.Color Form_ControlCloseBoxHoverColor = Color.FromArgb(213, 66, 22);
        public System.Drawing.Color Form_ControlCloseBoxPressedColor = Color.FromArgb(171, 53, 17);
        /// <summary>
        /// An alpha of 128 is about 50% opaque.
        /// </summary>
        public System.Drawing.Color Form_ControlBoxInnerBorderColor = Color.FromArgb(128, 250, 250, 250);
        #endregion MainForm Background
        #region HSToolStrip
        /// <summary>
        /// The instance fields start from the Static_ defaults, so a fresh ControlTheme shows the
        /// built-in look before Init applies a skin.
        /// </summary>
        public Color HSToolStrip_BackColor = Static_HSToolStrip_BackColor;
        /// <summary>
        /// Color is a struct, so each instance field holds its own copy. Changing a field on one
        /// ControlTheme never alters the Static_ default or another instance.
        /// </summary>
        public Color HSToolStrip_ForeColor = Static_HSToolStrip_ForeColor;
        #endregion HSToolStrip
        #region Label
        public Color Label_ForeColor = Static_Label_BackColor;
        public Color Label_BackColor = Static_Label_ForeColor;
        #endregion Label
        #region ThreeStateTreeView
        /// <summary>
        /// ThreeStateTreeView fields are refreshed from the "TreeView" node. Because their setter
        /// keeps current values, a skin reload without tree attributes leaves earlier tree colours
        /// in place.
        /// </summary>
        public Color ThreeStateTreeView_BackColor = Static_ThreeStateTreeView_BackColor;
        public Color ThreeStateTreeView_ForeColor = Static_ThreeStateTreeView_ForeColor;
        public Color ThreeStateTreeView_LineColor = Static_ThreeStateTreeView_LineColor;
        #endregion ThreeStateTreeView
        #region SplitContainerEx
        /// <summary>
        /// Rewritten by SetSplitContainerEx from the node of the same name. Absent attributes
        /// restore the Static_ values.
        /// </summary>
        public Color SplitContainerEx_BrushBeginColor = Static_SplitContainerEx_BrushBeginColor;
        public Color SplitContainerEx_BrushEndColor = Static_SplitContainerEx_BrushEndColor;
        public Color SplitContainerEx_MouseHoverColor = Static_SplitContainerEx_MouseHoverColor;
        public Color SplitContainerEx_MouseNoHoverColor = Static_SplitContainerEx_MouseNoHoverColor;
        #endregion SplitContainerEx
        #region CheckBoxTextBox
        public Color CheckBoxTextBox_ForeColor = Static_CheckBoxTextBox_BackColor;
        public Color CheckBoxTextBox_BackColor = Static_CheckBoxTextBox_ForeColor;
        #endregion CheckBoxTextBox
        #region LabelTrackerBar
        public Color LabelTrackerBar_ForeColor = Static_LabelTrackerBar_BackColor;
        public Color LabelTrackerBar_BackColor = Static_LabelTrackerBar_ForeColor;
        #endregion LabelTrackerBar
        #region TabControlEx
        /// <summary>
        /// Filled from the "TabControl" node. Whatever a field held before, an absent attribute
        /// returns it to its Static_ default.
        /// </summary>
        public Color TabControlEx_BaseColor = Static_TabControlEx_BaseColor;
        public Color TabControlEx_BackColor = Static_TabControlEx_BackColor;
        public Color TabControlEx_BorderColor = Static_TabControlEx_BorderColor;
        public Color TabControlEx_ArrowColor = Static_TabControlEx_ArrowColor;
        public Color TabControlEx_TabPageBackColor = Static_TabControlEx_TabPageBackColor;
        #endregion TabControlEx
        #region TabControlEx
        /// <summary>
        /// The selected-tab pair is set in the same SetTabControlEx call as the fields above, in
        /// the same way.
        /// </summary>
        public Color TabControlEx_SelectedBaseColor = Static_TabControlEx_SelectedBaseColor;
        public Color TabControlEx_SelectedForeColor = Static_TabControlEx_SelectedForeColor;
        #endregion TabControlEx
        #region RadioButtonList
        /// <summary>
        /// RadioButtonList reads the "ListBox" node but keeps its own fields, so code that
        /// recolours ListBox_BackColor at run time does not change it.
        /// </summary>
        public Color RadioButtonList_BackColor = Static_RadioButtonList_BackColor;
        public Color RadioButtonList_ForeColor = Static_RadioButtonList_ForeColor;
        #endregion RadioButtonList
        #region SplitContainer
        public Color SplitContainer_ForeColor = Static_SplitContainer_BackColor;
        public Color SplitContainer_BackColor = Static_SplitContainer_ForeColor;
        #endregion SplitContainer

        #region 共享基础
        /// <summary>
        /// The container panel background is transparent, so the parent's background shows through.
        /// </summary>
        public Color ContainerPanel_BackColor = Static_Transparent;
        /// <summary>
        /// Init assigns neither ContainerPanel field. The "ContainerPanel" node writes the
        /// per-control fields instead, so these two keep their initial values unless a caller sets
        /// them.
        /// </summary>
        public Color ContainerPanel_ForeColor = Static_ForeColor;
        // 系统文字和背景色
        public int Sys_Text_Sml_Size = 12;

        public int Sys_Text_Big_Size = 14;

        /// <summary>
        /// The constructor copies this value into AddPart_Bg_Color. Since Color is a struct, later
        /// changes here are not seen there.
        /// </summary>
        public Color Sys_Bg_Color = Color.White;

        /// <summary>
        /// The add-in toolstrip background runs from 255,255,255 to 237,237,237 over a 10 by 26
        /// area.
        /// </summary>
        public Color AddPart_ToolStrip_Bg_StartColor = ConvertColor("255,255,255");

        /// <summary>
        /// ConvertColor must be static, as it is used in field initialisers, which cannot use
        /// instance members. Init does not assign these two gradient colours.
        /// </summary>
        public Color AddPart_ToolStrip_Bg_EndColor = ConvertColor("237,237,237");

        /// <summary>
        /// Init does not assign the add-in tool strip size fields, so 10 and 26 stay unless a
        /// caller sets them.
        /// </summary>
        public int AddPart_ToolStrip_Bg_Width = 10;

        public int AddPart_ToolStrip_Bg_Height = 26;

        /// <summary>
        /// Starts as White and is then overwritten by the constructor with Sys_Bg_Color, which is
        /// also White, so the assignment only matters if Sys_Bg_Color's initial value changes.
        /// </summary>
        public Color AddPart_Bg_Color = Color.White;
        #endregion 共享基础

        #region MaskedTextBox
        /// <summary>
        /// MaskedTextBox fields are refreshed from the "TextBox" node. The disabled pair is
        /// resolved through the Default node first.
        /// </summary>
        public Color MaskedTextBox_BackColor = Static_MaskedTextBox_BackColor;
        public Color MaskedTextBox_ForeColor = Static_MaskedTextBox_ForeColor;
        public Color MaskedTextBox_DisabledBackColor = Static_MaskedTextBox_DisabledBackColor;
        public Color MaskedTextBox_DisabledForeColor = Static_MaskedTextBox_DisabledForeColor;
        #endregion MaskedTextBox

        #region HSMenuStrip
        /// <summary>
        /// Refreshed from the "Strip" node with Static_ fallbacks.
        /// </summary>
        public Color HSMenuStrip_BackColor = Static_HSMenuStrip_BackColor;
        public Color HSMenuStrip_ForeColor = Static_HSMenuStrip_ForeColor;
        #endregion HSMenuStrip

        #region CheckBox
        public Color CheckBox_ForeColor = Static_CheckBox_BackColor;
        public Color CheckBox_BackColor = Static_CheckBox_ForeColor;
        /// <summary>
        /// The disabled pair starts at 236,236,236 and 173,173,173. After Init it holds the
        /// CheckBox node's value, or else the Default node's, or else the built-in grey.
        /// </summary>
        public Color CheckBox_DisabledBackColor = Static_CheckBox_DisabledBackColor;
        public Color CheckBox_DisabledForeColor = Static_CheckBox_DisabledForeColor;
        #endregion CheckBox

        #region CollapsePanel
        /// <summary>
        /// Each of the thirteen CollapsePanel fields is kept as is when the "CollapsePanel" node
        /// omits its attribute.
        /// </summary>
        public Color CollapsePanel_BorderColor = Static_CollapsePanel_BorderColor;
        public Color CollapsePanel_CaptionCloseIcon = Static_CollapsePanel_CaptionCloseIcon;
        public Color CollapsePanel_CaptionExpandIcon = Static_CollapsePanel_CaptionExpandIcon;
        public Color CollapsePanel_CaptionGradientBegin = Static_CollapsePanel_CaptionGradientBegin;
        public Color CollapsePanel_CaptionGradientEnd = Static_CollapsePanel_CaptionGradientEnd;
        public Color CollapsePanel_CaptionGradientMiddle = Static_CollapsePanel_CaptionGradientMiddle;
        public Color CollapsePanel_CaptionSelectedGradientBegin = Static_CollapsePanel_CaptionSelectedGradientBegin;
        public Color CollapsePanel_CaptionSelectedGradientEnd = Static_CollapsePanel_CaptionSelectedGradientEnd;
        public Color CollapsePanel_CaptionText = Static_CollapsePanel_CaptionText;
        public Color CollapsePanel_CollapsedCaptionText = Static_CollapsePanel_CollapsedCaptionText;
        public Color CollapsePanel_ContentGradientBegin = Static_CollapsePanel_ContentGradientBegin;
        public Color CollapsePanel_ContentGradientEnd = Static_CollapsePanel_ContentGradientEnd;
        public Color CollapsePanel_InnerBorderColor = Static_CollapsePanel_InnerBorderColor;
        #endregion CollapsePanel

        #region ListView
        /// <summary>
        /// ListView fields keep earlier skin values when a reloaded skin lacks them.
        /// </summary>
        public Color ListView_BackColor = Static_ListView_BackColor;
        public Color ListView_ForeColor = Static_ListView_ForeColor;
        #endregion ListView

        #region Button
        // 按钮前景色
        public Color Button_ForeColor = Static_Button_ForeColor;
        // 按钮背景色
        public Color Button_BackColor = Static_Button_BackColor;
        #endregion Button

        #region LabelComboBox
        /// <summary>
        /// Set from the "ContainerPanel" node. An absent attribute gives back the transparent or
        /// ControlText default.
        /// </summary>
        public Color LabelComboBox_ForeColor = Static_LabelComboBox_ForeColor;
        public Color LabelComboBox_BackColor = Static_LabelComboBox_BackColor;
        #endregion LabelComboBox

        #region TextBox
        /// <summary>
        /// The TextBox fields follow the "TextBox" group rules: enabled colours restore Static_
        /// values, disabled ones restore the Default node's values.
        /// </summary>
        public Color TextBox_BackColor = Static_TextBox_BackColor;
        public Color TextBox_ForeColor = Static_TextBox_ForeColor;
        public Color TextBox_DisabledBackColor = Static_TextBox_DisabledBackColor;
        public Color TextBox_DisabledForeColor = Static_TextBox_DisabledForeColor;
        #endregion TextBox

        #region PictureBox
        /// <summary>
        /// The only PictureBox colour. It is refreshed from the "PictureBox" node on every Init.
        /// </summary>
        public Color PictureBox_BackColor = Static_PictureBox_BackColor; 
        #endregion PictureBox

        #region LinkLabel
        /// <summary>
        /// The six LinkLabel fields are each replaced by the matching "LinkLabel" attribute, or
        /// reset to their Static_ default.
        /// </summary>
        public Color LinkLabel_ForeColor = Static_LinkLabel_ForeColor;
        public Color LinkLabel_BackColor = Static_LinkLabel_BackColor;
        public Color LinkLabel_ActiveLinkColor = Static_LinkLabel_ActiveLinkColor;
        public Color LinkLabel_DisabledLinkColor = Static_LinkLabel_DisabledLinkColor;
        public Color LinkLabel_LinkColor = Static_LinkLabel_LinkColor;
        public Color LinkLabel_VisitedLinkColor = Static_LinkLabel_VisitedLinkColor;
        #endregion LinkLabel

        #region ToolStripMenuItem
        /// <summary>
        /// Refreshed from "ToolStripItem".
        /// </summary>
        public Color ToolStripMenuItem_ForeColor = Static_ToolStripMenuItem_ForeColor;
        public Color ToolStripMenuItem_BackColor = Static_ToolStripMenuItem_BackColor;
        #endregion ToolStripMenuItem

        #region ListBox
        /// <summary>
        /// ListBox fields keep earlier values on reload, like the other two "ListBox" node readers.
        /// </summary>
        public Color ListBox_BackColor = Static_ListBox_BackColor;
        public Color ListBox_ForeColor = Static_ListBox_ForeColor;
        #endregion ListBox

        #region XPanderPanel
        /// <summary>
        /// These 21 fields are refreshed from "XPanderPanelList", and each keeps its present value
        /// when the attribute is absent.
        /// </summary>
        public Color XPanderPanel_BackColor = Static_XPanderPanel_BackColor;
        public Color XPanderPanel_BorderColor = Static_XPanderPanel_BorderColor;
        public Color XPanderPanel_CaptionCheckedGradientBegin = Static_XPanderPanel_CaptionCheckedGradientBegin;
        public Color XPanderPanel_CaptionCheckedGradientEnd = Static_XPanderPanel_CaptionCheckedGradientEnd;
        public Color XPanderPanel_CaptionCheckedGradientMiddle = Static_XPanderPanel_CaptionCheckedGradientMiddle;
        public Color XPanderPanel_CaptionCloseIcon = Static_XPanderPanel_CaptionCloseIcon;
        public Color XPanderPanel_CaptionExpandIcon = Static_XPanderPanel_CaptionExpandIcon;
        public Color XPanderPanel_CaptionGradientBegin = Static_XPanderPanel_CaptionGradientBegin;
        public Color XPanderPanel_CaptionGradientEnd = Static_XPanderPanel_CaptionGradientEnd;
        public Color XPanderPanel_CaptionGradientMiddle = Static_XPanderPanel_CaptionGradientMiddle;
        public Color XPanderPanel_CaptionPressedGradientBegin = Static_XPanderPanel_CaptionPressedGradientBegin;
        public Color XPanderPanel_CaptionPressedGradientEnd = Static_XPanderPanel_CaptionPressedGradientEnd;
        public Color XPanderPanel_CaptionPressedGradientMiddle = Static_XPanderPanel_CaptionPressedGradientMiddle;
        public Color XPanderPanel_CaptionSelectedGradientBegin = Static_XPanderPanel_CaptionSelectedGradientBegin;
        public Color XPanderPanel_CaptionSelectedGradientEnd = Static_XPanderPanel_CaptionSelectedGradientEnd;
        public Color XPanderPanel_CaptionSelectedGradientMiddle = Static_XPanderPanel_CaptionSelectedGradientMiddle;
        public Color XPanderPanel_CaptionSelectedText = Static_XPanderPanel_CaptionSelectedText;
        public Color XPanderPanel_CaptionText = Static_XPanderPanel_CaptionText;
        public Color XPanderPanel_FlatCaptionGradientBegin = Static_XPanderPanel_FlatCaptionGradientBegin;
        public Color XPanderPanel_FlatCaptionGradientEnd = Static_XPanderPanel_FlatCaptionGradientEnd;
        public Color XPanderPanel_InnerBorderColor = Static_XPanderPanel_InnerBorderColor;
        #endregion XPanderPanel

        #region ToolStripDropDownButton
        /// <summary>
        /// Refreshed from "ToolStripItem" with Static_ fallbacks.
        /// </summary>
        public Color ToolStripDropDownButton_ForeColor = Static_ToolStripDropDownButton_ForeColor;
        public Color ToolStripDropDownButton_BackColor = Static_ToolStripDropDownButton_BackColor;
        #endregion ToolStripDropDownButton


        public Color GroupBox_ForeColor = Static_GroupBox_BackColor;
        public Color GroupBox_BackColor = Static_GroupBox_ForeColor;

        /// <summary>
        /// Internal, so only this assembly can change the unit colours.
        /// </summary>
        internal Color UnitBackColor = Static_UnitBackColor;
        internal Color UnitForeColor = Static_UnitForeColor;

        #region ComboBox
        /// <summary>
        /// ComboBox enabled colours persist across reloads, while the disabled pair tracks the
        /// Default node.
        /// </summary>
        public Color ComboBox_BackColor = Static_ComboBox_BackColor;
        public Color ComboBox_ForeColor = Static_ComboBox_ForeColor;
        public Color ComboBox_DisabledBackColor = Static_ComboBox_DisabledBackColor;
        public Color ComboBox_DisabledForeColor = Static_ComboBox_DisabledForeColor;
        #endregion ComboBox

        #region CheckedListBox
        /// <summary>
        /// CheckedListBox keeps current values on reload.
        /// </summary>
        public Color CheckedListBox_BackColor = Static_CheckedListBox_BackColor;
        public Color CheckedListBox_ForeColor = Static_CheckedListBox_ForeColor;
        #endregion CheckedListBox

        #region TableLayoutPanel
        public Color TableLayoutPanel_ForeColor = Static_TableLayoutPanel_BackColor;
        public Color TableLayoutPanel_BackColor = Static_TableLayoutPanel_ForeColor;
        #endregion TableLayoutPanel

        #region Separator
        /// <summary>
        /// Separator's three fields are reset to Static_ values when the "Separator" node omits
        /// them.
        /// </summary>
        public Color Separator_BackColor = Static_Separator_BackColor;
        public Color Separator_ForeColor = Static_Separator_ForeColor;
        public Color Separator_SeparatorColor = Static_Separator_SeparatorColor;
        #endregion Separator

        #region SplitButton
        public Color SplitButton_ForeColor = Static_SplitButton_BackColor;
        public Color SplitButton_BackColor = Static_SplitButton_ForeColor;
        #endregion SplitButton

        #region LabelDateTimePicker
        /// <summary>
        /// Set from the "ContainerPanel" node.
        /// </summary>
        public Color LabelDateTimePicker_ForeColor = Static_LabelDateTimePicker_ForeColor;
        public Color LabelDateTimePicker_BackColor = Static_LabelDateTimePicker_BackColor;
        #endregion LabelDateTimePicker

        #region NumericUpDown
        /// <summary>
        /// NumericUpDown follows the "TextBox" group rules.
        /// </summary>
        public Color NumericUpDown_BackColor = Static_NumericUpDown_BackColor;
        public Color NumericUpDown_ForeColor = Static_NumericUpDown_ForeColor;
        public Color NumericUpDown_DisabledBackColor = Static_NumericUpDown_DisabledBackColor;
        public Color NumericUpDown_DisabledForeColor = Static_NumericUpDown_DisabledForeColor;
        #endregion NumericUpDown

        /// <summary>
        /// Replaced by SetWaitingTip on every Init, and reset to 255,0,0 when the attribute is
        /// absent.
        /// </summary>
        public Color WaitingTip_ForeColor = Static_WaitingTip_ForeColor;

        #region ProgressBar
        /// <summary>
        /// ProgressBar fields keep their values across reloads that omit them.
        /// </summary>
        public Color ProgressBar_BackColor = Static_ProgressBar_BackColor;
        public Color ProgressBar_ForeColor = Static_ProgressBar_ForeColor;
        #endregion ProgressBar

        #region ToolStripButton
        /// <summary>
        /// Refreshed from "ToolStripItem".
        /// </summary>
        public Color ToolStripButton_ForeColor = Static_ToolStripButton_ForeColor;
        public Color ToolStripButton_BackColor = Static_ToolStripButton_BackColor;
        #endregion ToolStripButton

        #region 共享基础 2
        /// <summary>
        /// These four hold the Default node's values after SetDefault, and the per-control disabled
        /// colours fall back to them.
        /// </summary>
        internal Color Defalut_BackColor = Static_BackColor;
        internal Color Defalut_ForeColor = Static_ForeColor;
        internal Color Defalut_DisabledBackColor = Static_DisabledBackColor;
        internal Color Defalut_DisabledForeColor = Static_DisabledForeColor;
        #endregion

        #region LabelTextBox
        /// <summary>
        /// Set from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public Color LabelTextBox_ForeColor = Static_LabelTextBox_ForeColor;
        public Color LabelTextBox_BackColor = Static_LabelTextBox_BackColor;
        #endregion LabelTextBox

        #region LabelRangeDateTimePicker
        /// <summary>
        /// Set from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public Color LabelRangeDateTimePicker_ForeColor = Static_LabelRangeDateTimePicker_ForeColor;
        public Color LabelRangeDateTimePicker_BackColor = Static_LabelRangeDateTimePicker_BackColor;
        #endregion LabelRangeDateTimePicker

        #region DateTimePicker
        /// <summary>
        /// The eight DateTimePicker fields are all reset to Static_ values when the "DateTime" node
        /// omits an attribute, the disabled pair included.
        /// </summary>
        public Color DateTimePicker_ForeColor = Static_DateTimePicker_ForeColor;
        public Color DateTimePicker_BackColor = Static_DateTimePicker_BackColor;
        public Color DateTimePicker_MonthBackground = Static_DateTimePicker_MonthBackground;
        public Color DateTimePicker_TitleBackColor = Static_DateTimePicker_TitleBackColor;
        public Color DateTimePicker_TitleForeColor = Static_DateTimePicker_TitleForeColor;
        public Color DateTimePicker_TrailingForeColor = Static_DateTimePicker_TrailingForeColor;
        public Color DateTimePicker_DisabledBackColor = Static_DateTimePicker_DisabledBackColor;
        public Color DateTimePicker_DisabledForeColor = Static_DateTimePicker_DisabledForeColor;
        #endregion DateTimePicker
        #region ScrollingText
        /// <summary>
        /// Refreshed from "ScrollingText" with Static_ fallbacks.
        /// </summary>
        public Color ScrollingText_BackColor = Static_ScrollingText_BackColor;
        public Color ScrollingText_ForeColor = Static_ScrollingText_ForeColor;
        public Color ScrollingText_BorderColor = Static_ScrollingText_BorderColor;
        #endregion ScrollingText
        #region DomainUpDown
        /// <summary>
        /// DomainUpDown keeps its enabled colours on reload, and its disabled pair follows the
        /// Default node.
        /// </summary>
        public Color DomainUpDown_BackColor = Static_DomainUpDown_BackColor;
        public Color DomainUpDown_ForeColor = Static_DomainUpDown_ForeColor;
        public Color DomainUpDown_DisabledBackColor = Static_DomainUpDown_DisabledBackColor;
        public Color DomainUpDown_DisabledForeColor = Static_DomainUpDown_DisabledForeColor;
        #endregion DomainUpDown
        #region LabelNumericUpDown
        /// <summary>
        /// Set from "ContainerPanel".
        /// </summary>
        public Color LabelNumericUpDown_ForeColor = Static_LabelNumericUpDown_ForeColor;
        public Color LabelNumericUpDown_BackColor = Static_LabelNumericUpDown_BackColor;
        #endregion LabelNumericUpDown
        #region Panel
        public Color Panel_ForeColor = Static_Panel_BackColor;
        public Color Panel_BackColor = Static_Panel_ForeColor;
        #endregion Panel
        #region NumericEditor
        /// <summary>
        /// NumericEditor follows the "TextBox" group rules.
        /// </summary>
        public Color NumericEditor_BackColor = Static_NumericEditor_BackColor;
        public Color NumericEditor_ForeColor = Static_NumericEditor_ForeColor;
        public Color NumericEditor_DisabledBackColor = Static_NumericEditor_DisabledBackColor;
        public Color NumericEditor_DisabledForeColor = Static_NumericEditor_DisabledForeColor;
        #endregion NumericEditor
        #region ContextMenuStrip
        /// <summary>
        /// Refreshed from "Strip".
        /// </summary>
        public Color ContextMenuStrip_BackColor = Static_ContextMenuStrip_BackColor;
        public Color ContextMenuStrip_ForeColor = Static_ContextMenuStrip_ForeColor;
        #endregion ContextMenuStrip
        #region RadioButton
        public Color RadioButton_ForeColor = Static_RadioButton_BackColor;
        public Color RadioButton_BackColor = Static_RadioButton_ForeColor;
        #endregion RadioButton
        #region TreeView
        /// <summary>
        /// TreeView fields keep earlier values on reload.
        /// </summary>
        public Color TreeView_BackColor = Static_TreeView_BackColor;
        public Color TreeView_ForeColor = Static_TreeView_ForeColor;
        public Color TreeView_LineColor = Static_TreeView_LineColor;
        #endregion TreeView
        #region Pager
        /// <summary>
        /// Pager fields keep earlier values on reload.
        /// </summary>
        public Color Pager_BackColor = Static_Pager_BackColor;
        public Color Pager_ForeColor = Static_Pager_ForeColor;
        #endregion Pager
        #region LabelNumericEditor
        /// <summary>
        /// Set from "ContainerPanel".
        /// </summary>
        public Color LabelNumericEditor_ForeColor = Static_LabelNumericEditor_ForeColor;
        public Color LabelNumericEditor_BackColor = Static_LabelNumericEditor_BackColor;
        #endregion LabelNumericEditor
        #region DGV

        /// <summary>
        /// Grid fields keep their values across reloads, so a skin that sets one grid colour and a
        /// later skin that omits it leaves the first colour in place.
        /// </summary>
        public Color DGV_BackgroundColor = Static_DGV_BackgroundColor;
        public Color DGV_CellBackColor = Static_DGV_CellBackColor;
        public Color DGV_CellForeColor = Static_DGV_CellForeColor;
        public Color DGV_CellSelectionBackColor = Static_DGV_CellSelectionBackColor;
        public Color DGV_CellSelectionForeColor = Static_DGV_CellSelectionForeColor;
        public Color DGV_AlternatingBackColor = Static_DGV_AlternatingBackColor;
        public Color DGV_AlternatingForeColor = Static_DGV_AlternatingForeColor;
        public Color DGV_ColumnHeaderBackColor = Static_DGV_ColumnHeaderBackColor;
        public Color DGV_ColumnHeaderForeColor = Static_DGV_ColumnHeaderForeColor;
        public Color DGV_GridColor = Static_DGV_GridColor;
        #endregion DGV
        #region RichTextBox
        /// <summary>
        /// RichTextBox follows the "TextBox" group rules.
        /// </summary>
        public Color RichTextBox_BackColor = Static_RichTextBox_BackColor;
        public Color RichTextBox_ForeColor = Static_RichTextBox_ForeColor;
        public Color RichTextBox_DisabledBackColor = Static_RichTextBox_DisabledBackColor;
        public Color RichTextBox_DisabledForeColor = Static_RichTextBox_DisabledForeColor;
        #endregion RichTextBox
        #region LabelDomainUpDown
        /// <summary>
        /// Set from "ContainerPanel".
        /// </summary>
        public Color LabelDomainUpDown_ForeColor = Static_LabelDomainUpDown_ForeColor;
        public Color LabelDomainUpDown_BackColor = Static_LabelDomainUpDown_BackColor;
        #endregion LabelDomainUpDown
        #region DropDownTreeView
        /// <summary>
        /// DropDownTreeView fields keep earlier values on reload.
        /// </summary>
        public Color DropDownTreeView_BackColor = Static_DropDownTreeView_BackColor;
        public Color DropDownTreeView_ForeColor = Static_DropDownTreeView_ForeColor;
        public Color DropDownTreeView_LineColor = Static_DropDownTreeView_LineColor;
        #endregion DropDownTreeView
        #region HSStatusStrip
        /// <summary>
        /// Refreshed from "Strip".
        /// </summary>
        public Color HSStatusStrip_BackColor = Static_HSStatusStrip_BackColor;
        public Color HSStatusStrip_ForeColor = Static_HSStatusStrip_ForeColor;
        #endregion HSStatusStrip
        #region TrackBar
        /// <summary>
        /// TrackBar's background resets to "Window" when absent. Its disabled background follows
        /// the Default node.
        /// </summary>
        public Color TrackBar_BackColor = Static_TrackBar_BackColor;
        public Color TrackBar_DisabledBackColor = Static_TrackBar_DisabledBackColor;
        #endregion TrackBar
        #region FlowLayoutPanel
        public Color FlowLayoutPanel_ForeColor = Static_FlowLayoutPanel_BackColor;
        public Color FlowLayoutPanel_BackColor = Static_FlowLayoutPanel_ForeColor;
        #endregion FlowLayoutPanel

        #region 构造函数
        /// <summary>
        /// 控件皮肤主题类构造函数
        /// </summary>
        public ControlTheme()
        {
            // 初始化默认字体样式
            AddPart_Bg_Color = Sys_Bg_Color;
            // Field initialisers run before this body, so Sys_Bg_Color and Sys_Text_Sml_Size
            // already hold White and 12 here. ToolStrip_Text_FontSize belongs to the base class.
            ToolStrip_Text_FontSize = Sys_Text_Sml_Size;
            
        }

        #endregion

        #region Init...(从XmlNode获取控件配置)

        /// <summary>
        /// 根据XmlNode初始化皮肤配置
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public override BaseTheme Init(XmlNode node)
        {
            // Init fills this same instance in place and returns it, so every Set… call below
            // writes to the object that was asked to initialise.
            ControlTheme ct = this;

            // Only an alias. Every lookup below reads a direct child name from the node given to
            // Init.
            XmlNode SkinNode = node;            
            // The Default node feeds the skin-wide fallbacks that later setters read through
            // ct.Defalut_ fields.
            XmlNode DefaultNode = GetNode(SkinNode, "Default");
            // SetDefault has to run before the setters that read ct.Defalut_DisabledBackColor and
            // ct.Defalut_DisabledForeColor (MaskedTextBox, CheckBox, TextBox, ComboBox,
            // NumericUpDown, DomainUpDown, NumericEditor, RichTextBox, TrackBar). Run it later and
            // those controls fall back to the built-in 236,236,236 and 173,173,173 greys instead
            // of the skin's Default node.
            SetDefault(DefaultNode);
            // Apart from SetDefault, the setters write separate fields and read no field another
            // setter writes, so their order relative to each other does not change the result.
            XmlNode FormBaseNode = GetNode(SkinNode, "FormBase");
            // With ct set to this, the fallbacks SetFormBase reads from this instance and the
            // fields it writes are the same ones.
            SetFormBase(ct, FormBaseNode);
            XmlNode AddInPartNode = GetNode(SkinNode, "AddInPart");
            // Applies the dock-pane and add-in colours and the dock-pane font.
            SetAddPart(ct, AddInPartNode);

            // A single attribute, ForeColor, is read from this node.
            XmlNode WaitingTipNode = GetNode(SkinNode, "WaitingTip");
            SetWaitingTip(ct, WaitingTipNode);


            #region MenuStrip
            // The "MenuStrip" node feeds only the main menu text colours and font size, not
            // HSMenuStrip.
            XmlNode MenuStrip = GetNode(SkinNode, "MenuStrip");
            SetMainMenuStrip(ct, MenuStrip);
            #endregion
            #region ToolStrip
            // The "ToolStrip" node feeds only the main tool strip text settings. HSToolStrip is
            // read later from "Strip".
            XmlNode ToolStrip = GetNode(SkinNode, "ToolStrip");
            SetMainToolStrip(ct, ToolStrip);
            #endregion

            #region Button
            XmlNode Button = GetNode(SkinNode, "Button");
            // Button colours come from this node. SplitButton reads the same node further down.
            SetButton(ct, Button);
            #endregion

            #region CheckBox
            XmlNode CheckBoxNode = GetNode(SkinNode, "CheckBox");
            // CheckBox's disabled fallbacks depend on SetDefault having run above.
            SetCheckBox(ct, CheckBoxNode);
            #endregion

            #region CheckBoxTextBox
            // Many controls read the shared "ContainerPanel" node rather than a node of their own.
            // These are CheckBoxTextBox, FlowLayoutPanel, GroupBox, the Label* composites,
            // LabelTrackerBar, Panel, SplitContainer and TableLayoutPanel. One BackColor or
            // ForeColor attribute there changes all of them at once.
            XmlNode CheckBoxTextBoxNode = GetNode(SkinNode, "ContainerPanel");
            // The same "ContainerPanel" name is looked up again for each container-fed control
            // below, each call handing its node to a different setter.
            SetCheckBoxTextBox(ct, CheckBoxTextBoxNode);
            #endregion

            #region CheckedListBox
            // CheckedListBox, ListBox and RadioButtonList all take their colours from the
            // "ListBox" node.
            XmlNode CheckedListBoxNode = GetNode(SkinNode, "ListBox");
            // CheckedListBox, ListBox and RadioButtonList all keep current values when this node
            // omits an attribute.
            SetCheckedListBox(ct, CheckedListBoxNode);
            #endregion

            #region CollapsePanel
            XmlNode CollapsePanelNode = GetNode(SkinNode, "CollapsePanel");
            // CollapsePanel has its own node with thirteen possible attributes.
            SetCollapsePanel(ct, CollapsePanelNode);
            #endregion

            #region ComboBox
            XmlNode ComboBoxNode = GetNode(SkinNode, "ComboBox");
            // ComboBox is not in the "TextBox" group; it has its own node but shares the
            // Default-node disabled fallback.
            SetComboBox(ct, ComboBoxNode);
            #endregion

            #region ContextMenuStrip
            // ContextMenuStrip, HSMenuStrip, HSStatusStrip and HSToolStrip share the "Strip" node.
            // The separate "MenuStrip" and "ToolStrip" nodes above only feed the main strip text
            // settings.
            XmlNode ContextMenuStripNode = GetNode(SkinNode, "Strip");
            // The "Strip" node is looked up four times in total, here and for HSMenuStrip,
            // HSStatusStrip and HSToolStrip.
            SetContextMenuStrip(ct, ContextMenuStripNode);
            #endregion

            #region DataGridView
            XmlNode DGVNode = GetNode(SkinNode, "DataGridView");
            // The grid reads ten attribute names, such as "CellBackColor" and "GridColor", from
            // the "DataGridView" node.
            SetDGV(ct, DGVNode);
            #endregion

            #region DateTimePicker
            // The node name here is "DateTime", not "DateTimePicker".
            XmlNode DateTimePickerNode = GetNode(SkinNode, "DateTime");
            // A skin that names this node "DateTimePicker" would leave DateTimePicker at its
            // Static_ defaults, because every attribute would then be absent.
            SetDateTimePicker(ct, DateTimePickerNode);
            #endregion

            #region DomainUpDown
            XmlNode DomainUpDownNode = GetNode(SkinNode, "DomainUpDown");
             // DomainUpDown has its own node rather than sharing "TextBox".
             SetDomainUpDown(ct, DomainUpDownNode);
            #endregion

            #region DropDownTreeView
            // DropDownTreeView, ThreeStateTreeView and TreeView all read the "TreeView" node.
            XmlNode DropDownTreeViewNode = GetNode(SkinNode, "TreeView");
            // The "TreeView" node is looked up again below for ThreeStateTreeView and TreeView.
            SetDropDownTreeView(ct, DropDownTreeViewNode);
            #endregion

            #region FlowLayoutPanel
            XmlNode FlowLayoutPanelNode = GetNode(SkinNode, "ContainerPanel");
            // FlowLayoutPanel reads the shared container node.
            SetFlowLayoutPanel(ct, FlowLayoutPanelNode);
            #endregion

            #region GroupBox
            XmlNode GroupBoxNode = GetNode(SkinNode, "ContainerPanel");
            // GroupBox reads the shared container node.
            SetGroupBox(ct, GroupBoxNode);
            #endregion
            
            #region TabControlEx
            XmlNode TabControlExNode = GetNode(SkinNode, "TabControl");
            // The node name is "TabControl", while the fields and setter use TabControlEx.
            SetTabControlEx(ct, TabControlExNode);
            #endregion

            #region Label
            XmlNode LabelNode = GetNode(SkinNode, "Label");  
            // Label is the one plain label with its own node, unlike the Label composites that
            // follow.
            SetLabel(ct, LabelNode);
            #endregion

            #region LabelComboBox
            XmlNode LabelComboBoxNode = GetNode(SkinNode, "ContainerPanel");
            // The Label composites from here to LabelTrackerBar all read "ContainerPanel", so one
            // attribute there recolours all of them.
            SetLabelComboBox(ct, LabelComboBoxNode);
            #endregion

            #region LabelDateTimePicker
            XmlNode LabelDateTimePickerNode = GetNode(SkinNode, "ContainerPanel");
            SetLabelDateTimePicker(ct, LabelDateTimePickerNode);
            #endregion

            #region LabelDomainUpDown
            XmlNode LabelDomainUpDownNode = GetNode(SkinNode, "ContainerPanel");
            SetLabelDomainUpDown(ct, LabelDomainUpDownNode);
            #endregion

            #region LabelNumericEditor
            XmlNode LabelNumericEditorNode = GetNode(SkinNode, "ContainerPanel");
            SetLabelNumericEditor(ct, LabelNumericEditorNode);
            #endregion

            #region LabelNumericUpDown
            XmlNode LabelNumericUpDownNode = GetNode(SkinNode, "ContainerPanel");
            SetLabelNumericUpDown(ct, LabelNumericUpDownNode);
            #endregion

            #region LabelRangeDateTimePicker
            XmlNode LabelRangeDateTimePickerNode = GetNode(SkinNode, "ContainerPanel");
            SetLabelRangeDateTimePicker(ct, LabelRangeDateTimePickerNode);
            #endregion

            #region LabelTextBox
            XmlNode LabelTextBoxNode = GetNode(SkinNode, "ContainerPanel");
            SetLabelTextBox(ct, LabelTextBoxNode);
            #endregion

            #region LabelTrackerBar
            XmlNode LabelTrackerBarNode = GetNode(SkinNode, "ContainerPanel");
            SetLabelTrackerBar(ct, LabelTrackerBarNode);
            #endregion

            #region LinkLabel
            XmlNode LinkLabelNode = GetNode(SkinNode, "LinkLabel");
            // LinkLabel has its own node with six attributes.
            SetLinkLabel(ct, LinkLabelNode);
            #endregion

            #region ListBox
            XmlNode ListBoxNode = GetNode(SkinNode, "ListBox");
            // The second of three "ListBox" lookups.
            SetListBox(ct, ListBoxNode);
            #endregion

            #region ListView
            XmlNode ListViewNode = GetNode(SkinNode, "ListView");
            // ListView has its own node.
            SetListView(ct, ListViewNode);
            #endregion

            #region MaskedTextBox
            // MaskedTextBox, NumericEditor, NumericUpDown, RichTextBox and TextBox all read the
            // "TextBox" node, so its disabled colours apply to all five.
            XmlNode MaskedTextBoxNode = GetNode(SkinNode, "TextBox");
            // The first of five "TextBox" lookups. The remaining four are NumericEditor,
            // NumericUpDown, RichTextBox and TextBox.
            SetMaskedTextBox(ct, MaskedTextBoxNode);
            #endregion

            #region HSMenuStrip
            XmlNode HSMenuStripNode = GetNode(SkinNode, "Strip");
            // HSMenuStrip reads the shared "Strip" node.
            SetHSMenuStrip(ct, HSMenuStripNode);
            #endregion

            #region NumericEditor
            XmlNode NumericEditorNode = GetNode(SkinNode, "TextBox");
            // NumericEditor reads the "TextBox" node.
            SetNumericEditor(ct, NumericEditorNode);
            #endregion

            #region NumericUpDown
            XmlNode NumericUpDownNode = GetNode(SkinNode, "TextBox");
            // NumericUpDown reads the "TextBox" node.
            SetNumericUpDown(ct, NumericUpDownNode);
            #endregion

            #region Pager
            XmlNode PagerNode = GetNode(SkinNode, "Pager");
            // Pager has its own node.
            SetPager(ct, PagerNode);
            #endregion

            #region Panel
            XmlNode PanelNode = GetNode(SkinNode, "ContainerPanel");
            // Panel reads the shared container node.
            SetPanel(ct, PanelNode);
            #endregion

            #region PictureBox
            XmlNode PictureBoxNode = GetNode(SkinNode, "PictureBox");
            // PictureBox has its own node with one attribute.
            SetPictureBox(ct, PictureBoxNode);
            #endregion

            #region ProgressBar
            XmlNode ProgressBarNode = GetNode(SkinNode, "ProgressBar");
            // ProgressBar has its own node.
            SetProgressBar(ct, ProgressBarNode); 
            #endregion

            #region RadioButton
            // RadioButton reuses the "CheckBox" node.
            XmlNode RadioButtonNode = GetNode(SkinNode, "CheckBox");
            // Only BackColor and ForeColor are taken from the CheckBox node for RadioButton. Its
            // disabled attributes affect CheckBox alone.
            SetRadioButton(ct, RadioButtonNode);
            #endregion

            #region RadioButtonList
            XmlNode RadioButtonListNode = GetNode(SkinNode, "ListBox");
            // RadioButtonList reads the "ListBox" node.
            SetRadioButtonList(ct, RadioButtonListNode);
            #endregion

            #region RichTextBox
            XmlNode RichTextBoxNode = GetNode(SkinNode, "TextBox");
            // RichTextBox reads the "TextBox" node.
            SetRichTextBox(ct, RichTextBoxNode);
            #endregion

            #region ScrollingText
            XmlNode ScrollingTextNode = GetNode(SkinNode, "ScrollingText");
            // ScrollingText has its own node with three attributes.
            SetScrollingText(ct, ScrollingTextNode);
            #endregion

            #region Separator
            XmlNode SeparatorNode = GetNode(SkinNode, "Separator");
            // Separator has its own node with three attributes.
            SetSeparator(ct, SeparatorNode);
            #endregion

            #region SplitButton
            // SplitButton reuses the "Button" node.
            XmlNode SplitButtonNode = GetNode(SkinNode, "Button");
            // With SplitButton reading the "Button" node, one Button attribute recolours both
            // controls.
            SetSplitButton(ct, SplitButtonNode);
            #endregion

            #region SplitContainer
            XmlNode SplitContainerNode = GetNode(SkinNode, "ContainerPanel");
            // SplitContainer reads the shared container node.
            SetSplitContainer(ct, SplitContainerNode);
            #endregion

            #region HSStatusStrip
            XmlNode HSStatusStripNode = GetNode(SkinNode, "Strip");
            // HSStatusStrip reads the shared "Strip" node.
            SetHSStatusStrip(ct, HSStatusStripNode);
            #endregion

            #region TableLayoutPanel
            XmlNode TableLayoutPanelNode = GetNode(SkinNode, "ContainerPanel");
            // TableLayoutPanel reads the shared container node.
            SetTableLayoutPanel(ct, TableLayoutPanelNode);
            #endregion

            #region TextBox
            XmlNode TextBoxNode = GetNode(SkinNode, "TextBox");
            // TextBox reads the "TextBox" node.
            SetTextBox(ct, TextBoxNode);
            #endregion

            #region ThreeStateTreeView
            XmlNode ThreeStateTreeViewNode = GetNode(SkinNode, "TreeView");
            // ThreeStateTreeView reads the "TreeView" node.
            SetThreeStateTreeView(ct, ThreeStateTreeViewNode);
            #endregion

            #region HSToolStrip
            XmlNode HSToolStripNode = GetNode(SkinNode, "Strip");
            // HSToolStrip reads the shared "Strip" node.
            SetHSToolStrip(ct, HSToolStripNode);
            #endregion

            #region TrackBar
            XmlNode TrackBarNode = GetNode(SkinNode, "TrackBar");
            // TrackBar has its own node but reads only BackColor and DisabledBackColor.
            SetTrackBar(ct, TrackBarNode);
            #endregion

            #region TreeView
            XmlNode TreeViewNode = GetNode(SkinNode, "TreeView");
            // TreeView reads the "TreeView" node.
            SetTreeView(ct, TreeViewNode);
            #endregion

            #region XPanderPanelList
            XmlNode XPanderPanelListNode = GetNode(SkinNode, "XPanderPanelList");
            // The node is named "XPanderPanelList", while the fields use the XPanderPanel prefix.
            SetXPanderPanelList(ct, XPanderPanelListNode);
            #endregion

            #region SplitContainerEx
            XmlNode SplitContainerExNode = GetNode(SkinNode, "SplitContainerEx");
            // SplitContainerEx has its own node with four attributes.
            SetSplitContainerEx(ct, SplitContainerExNode);
            #endregion

            #region ToolStripButton
            // ToolStripButton, ToolStripMenuItem and ToolStripDropDownButton share the
            // "ToolStripItem" node.
            XmlNode ToolStripButtonNode = GetNode(SkinNode, "ToolStripItem");
            // The first of three "ToolStripItem" lookups.
            SetToolStripButton(ct, ToolStripButtonNode);
            #endregion

            #region ToolStripMenuItem
            XmlNode ToolStripMenuItemNode = GetNode(SkinNode, "ToolStripItem");
            // ToolStripMenuItem reads the "ToolStripItem" node.
            SetToolStripMenuItem(ct, ToolStripMenuItemNode);
            #endregion

            #region ToolStripDropDownButton
            XmlNode ToolStripDropDownButtonNode = GetNode(SkinNode, "ToolStripItem");
            // ToolStripDropDownButton reads the "ToolStripItem" node.
            SetToolStripDropDownButton(ct, ToolStripDropDownButtonNode);
            #endregion

            // Returns the same instance typed as BaseTheme, so a caller needs a cast back to
            // ControlTheme to reach the colour fields.
            return ct;
        }

        #endregion



        #region 语言转换台和枚举类型值的转换

        #region HSControl_THEME取值 只负责源换

		#region
		/// <summary>
		/// Maps a theme enum value to the Chinese name the base theme registry is keyed by. Any
		/// value outside the four listed members, including an integer cast to the enum, yields
		/// "默认".
		/// </summary>
		public static string Adapter(HSControl_THEME theme)
		{
            // Starts from the default name so every path through the switch returns a registered
            // key.
            string strTheme = "默认";
			// Each listed member maps to a fixed string, so
			// Adapter(Adapter(HSControl_THEME.Brown)) returns Brown again. The same round trip
			// holds for the other three members.
			switch (theme)
			{
				case HSControl_THEME.Default:
                    strTheme = "默认";
					break;
				case HSControl_THEME.Brown:
                    strTheme = "棕色";
					break;
				case HSControl_THEME.Romantic:
                    strTheme = "浪漫";
					break;
				case HSControl_THEME.Blue:
                    strTheme = "浅蓝";
					break;
				default:
                    strTheme = "默认";
					break;
			}
			// The result is never null, so callers such as GetDefaultTheme always pass a real name
			// on.
			return strTheme;
		}		
		#endregion

        /// <summary>
        /// 取字符串相应的枚举类型值
        /// </summary>
        /// <param name="Name">字符串</param>
        /// <returns>枚举类型</returns>
        public static HSControl_THEME Adapter(string Name)
        {
            // Starts at Default so that any name the switch does not match yields Default.
            HSControl_THEME theme = HSControl_THEME.Default;
            // String matching is exact and case-sensitive, so "浅蓝 " with a trailing space yields
            // Default. A null Name also reaches the default branch rather than throwing.
            switch (Name)
            {
                case "默认":
                    theme = HSControl_THEME.Default;
                    break;
                case "棕色":
                    theme = HSControl_THEME.Brown;
                    break;
                case "浪漫":
                    theme = HSControl_THEME.Romantic;
                    break;
                case "浅蓝":
                    theme = HSControl_THEME.Blue;
                    break;
                default:
                    theme = HSControl_THEME.Default;
                    break;
            }
            // Unknown names cannot be told apart from "默认" by the result alone, since both give
            // Default.
            return theme;
        }
        #endregion

        /// <summary>
        /// 当前默认主题获取
        /// </summary>
        /// <param name="theme"></param>
        /// <returns></returns>
        public static ControlTheme GetDefaultTheme(HSControl_THEME theme)
        {
            // The cast uses "as", so if the registered theme under that name is not a ControlTheme
            // the result is null rather than an exception.
            return BaseTheme.GetTheme(Adapter(theme)) as ControlTheme; 
        }

        /// <summary>
        /// Converts the enum to its name with Adapter and hands it to the base class. Any value
        /// outside the four members therefore selects the "默认" name.
        /// </summary>
        public void SetTheme(HSControl_THEME theme)
        {
                // Switches the active skin by its Chinese name, as produced by Adapter, so the
                // names in Adapter must match the keys SetThemeAsCurrent looks up.
                SetThemeAsCurrent(Adapter(theme));
        }

        #region Default
        /// <summary>
        /// Reads the skin-wide base colours. A missing attribute restores the built-in Static_
        /// value, not whatever this instance held before. The disabled pair set here becomes the
        /// fallback for the per-control disabled colours read later in Init.
        /// </summary>
        public void SetDefault(XmlNode Default)
        {
            // Writes this instance's Defalut_ fields, not ct's. Init calls it on the same object,
            // so the later setters reading ct.Defalut_ see these values.
            Defalut_BackColor = GetColor(Default, "BackColor", Static_BackColor);
            Defalut_ForeColor = GetColor(Default, "ForeColor", Static_ForeColor);
            // Example: DisabledBackColor="200,200,200" in the Default node, with no override in
            // the TextBox node, makes TextBox, MaskedTextBox, NumericEditor, NumericUpDown and
            // RichTextBox all disable to 200,200,200.
            Defalut_DisabledBackColor = GetColor(Default, "DisabledBackColor", Static_DisabledBackColor);
            Defalut_DisabledForeColor = GetColor(Default, "DisabledForeColor", Static_DisabledForeColor);
        }
        #endregion Default

        #region FormBase
        /// <summary>
        /// Example: a FormBase node with only BackColor="1,2,3" changes Form_BackColor and leaves
        /// the other twelve form colours as they were.
        /// </summary>
        public void SetFormBase(ControlTheme ct, XmlNode FormBase)
        {
            // FormBase falls back to the current instance field values. When ct is this, as in
            // Init, a missing attribute keeps the colour already held, including one loaded by an
            // earlier Init.
            ct.Form_BackColor = GetColor(FormBase, "BackColor", Form_BackColor);
            ct.Form_BorderColor = GetColor(FormBase, "BorderColor", Form_BorderColor);
            ct.Form_CaptionActiveColor = GetColor(FormBase, "CaptionActiveColor", Form_CaptionActiveColor);
            ct.Form_CaptionDeactiveColor = GetColor(FormBase, "CaptionDeactiveColor", Form_CaptionDeactiveColor);
            ct.Form_CaptionTextColor = GetColor(FormBase, "CaptionTextColor", Form_CaptionTextColor);
            ct.Form_ControlBoxActiveColor = GetColor(FormBase, "ControlBoxActiveColor", Form_ControlBoxActiveColor);
            ct.Form_ControlBoxDeactiveColor = GetColor(FormBase, "ControlBoxDeactiveColor", Form_ControlBoxDeactiveColor);
            ct.Form_ControlBoxHoverColor = GetColor(FormBase, "ControlBoxHoverColor", Form_ControlBoxHoverColor);
            // The control-box inner border is read as a plain colour. Its alpha is whatever
            // ConvertColor produces from the attribute, not necessarily the 128 of the initial
            // value.
            ct.Form_ControlBoxInnerBorderColor = GetColor(FormBase, "ControlBoxInnerBorderColor", Form_ControlBoxInnerBorderColor);
            ct.Form_ControlBoxPressedColor = GetColor(FormBase, "ControlBoxPressedColor", Form_ControlBoxPressedColor);
            ct.Form_ControlCloseBoxHoverColor = GetColor(FormBase, "ControlCloseBoxHoverColor", Form_ControlCloseBoxHoverColor);
            ct.Form_ControlCloseBoxPressedColor = GetColor(FormBase, "ControlCloseBoxPressedColor", Form_ControlCloseBoxPressedColor);
            // Called with ct not equal to this, each absent attribute copies this instance's form
            // colour into ct.
            ct.Form_InnerBorderColor = GetColor(FormBase, "InnerBorderColor", Form_InnerBorderColor);
        }
        #endregion FormBase

        #region AddPart
        /// <summary>
        /// Ten values are read from the AddInPart node, nine colours and one font. Each is written
        /// to ct, with the fallback read from this instance.
        /// </summary>
        public void SetAddPart(ControlTheme ct, XmlNode AddPart)
        {
            // The AddPart_ and DockPaneSkin fields belong to the base class. Each falls back to
            // its present value, so an absent attribute leaves it unchanged.
            ct.AddPart_BackColor = GetColor(AddPart, "BackColor", AddPart_BackColor);
            // The active tab gradient has start, end and text colours, each read from its own
            // "DockPaneSkin_ActiveTabGradient_" attribute.
            ct.AddPart_DockPaneSkin_ActiveTabGradient_StartColor = GetColor(AddPart, "DockPaneSkin_ActiveTabGradient_StartColor", AddPart_DockPaneSkin_ActiveTabGradient_StartColor);
            ct.AddPart_DockPaneSkin_ActiveTabGradient_EndColor = GetColor(AddPart, "DockPaneSkin_ActiveTabGradient_EndColor", AddPart_DockPaneSkin_ActiveTabGradient_EndColor);
            ct.AddPart_DockPaneSkin_ActiveTabGradient_TextColor = GetColor(AddPart, "DockPaneSkin_ActiveTabGradient_TextColor", AddPart_DockPaneSkin_ActiveTabGradient_TextColor);
            // A font attribute is parsed by FontConverter, for example "SimSun, 9pt". A malformed
            // string makes ConvertFrom throw, and that exception is not caught here.
            ct.AddPart_DockPaneSkin_TextFont = GetFont(AddPart, "DockPaneSkin_TextFont", AddPart_DockPaneSkin_TextFont);
            // The inactive tab gradient mirrors the active one's three attributes.
            ct.AddPart_DockPaneSkin_InactiveTabGradient_StartColor = GetColor(AddPart, "DockPaneSkin_InactiveTabGradient_StartColor", AddPart_DockPaneSkin_InactiveTabGradient_StartColor);
            ct.AddPart_DockPaneSkin_InactiveTabGradient_EndColor = GetColor(AddPart, "DockPaneSkin_InactiveTabGradient_EndColor", AddPart_DockPaneSkin_InactiveTabGradient_EndColor);
            ct.AddPart_DockPaneSkin_InactiveTabGradient_TextColor = GetColor(AddPart, "DockPaneSkin_InactiveTabGradient_TextColor", AddPart_DockPaneSkin_InactiveTabGradient_TextColor);
            // The dock strip gradient has only a start and an end colour.
            ct.AddPart_DockPaneSkin_DockStripGradient_StartColor = GetColor(AddPart, "DockPaneSkin_DockStripGradient_StartColor", AddPart_DockPaneSkin_DockStripGradient_StartColor);
            ct.AddPart_DockPaneSkin_DockStripGradient_EndColor = GetColor(AddPart, "DockPaneSkin_DockStripGradient_EndColor", AddPart_DockPaneSkin_DockStripGradient_EndColor);
        }
        #endregion AddPart

        #region WaitingTip
        /// <summary>
        /// Init reads this from the "WaitingTip" node.
        /// </summary>
        public void SetWaitingTip(ControlTheme ct, XmlNode WaitingTip)
        {
            // Falls back to the built-in 255,0,0 rather than the current field.
            ct.WaitingTip_ForeColor = GetColor(WaitingTip, "ForeColor", Static_WaitingTip_ForeColor);
        }
        #endregion WaitingTip

        #region MenuStrip
        /// <summary>
        /// Four values: three text colours and a font size. Each keeps its present value when
        /// absent.
        /// </summary>
        public void SetMainMenuStrip(ControlTheme ct, XmlNode MenuStrip)
        {
            // These MenuStrip_Text_ fields are inherited from the base class, and the fallback
            // reads this instance's copies.
            ct.MenuStrip_Text_DefaultColor = GetColor(MenuStrip, "Text_DefaultColor", MenuStrip_Text_DefaultColor);
            ct.MenuStrip_Text_DropDownColor = GetColor(MenuStrip, "Text_DropDownColor", MenuStrip_Text_DropDownColor);
            ct.MenuStrip_Text_MouseEnterColor = GetColor(MenuStrip, "Text_MouseEnterColor", MenuStrip_Text_MouseEnterColor);
            // GetSize uses Convert.ToInt32, so a non-numeric value throws FormatException and a
            // value past Int32 range throws OverflowException.
            ct.MenuStrip_Text_FontSize = GetSize(MenuStrip, "Text_FontSize", MenuStrip_Text_FontSize);
        }
        #endregion MenuStrip

        #region ToolStrip
        /// <summary>
        /// Five values for the main tool strip text. Each keeps its present value when absent.
        /// </summary>
        public void SetMainToolStrip(ControlTheme ct, XmlNode ToolStrip)
        {
            // Like the menu strip colours, these fields belong to the base class.
            ct.ToolStrip_Text_DefaultColor = GetColor(ToolStrip, "Text_DefaultColor", ToolStrip_Text_DefaultColor);
            ct.ToolStrip_Text_DropDownColor = GetColor(ToolStrip, "Text_DropDownColor", ToolStrip_Text_DropDownColor);
            // The default is the current ToolStrip_Text_FontSize, which the constructor set to
            // Sys_Text_Sml_Size (12) unless changed since.
            ct.ToolStrip_Text_FontSize = GetSize(ToolStrip, "Text_FontSize", ToolStrip_Text_FontSize);
            ct.ToolStrip_Text_MouseEnterBgColor = GetColor(ToolStrip, "Text_MouseEnterBgColor", ToolStrip_Text_MouseEnterBgColor);
            ct.ToolStrip_Text_MouseEnterColor = GetColor(ToolStrip, "Text_MouseEnterColor", ToolStrip_Text_MouseEnterColor);
        }
        #endregion ToolStrip

        #region HSToolStrip
        /// <summary>
        /// HSToolStrip is reset to Static_ values on every call that lacks its attributes.
        /// </summary>
        public void SetHSToolStrip(ControlTheme ct, XmlNode HSToolStrip)
        {
            // Setters that fall back to a Static_ field reset the colour to the built-in default
            // when the attribute is missing. Setters that fall back to an instance field keep the
            // current value instead. Which style a setter uses decides whether reloading a skin
            // without an attribute clears an earlier override.
            ct.HSToolStrip_BackColor = GetColor(HSToolStrip, "BackColor", Static_HSToolStrip_BackColor);
            ct.HSToolStrip_ForeColor = GetColor(HSToolStrip, "ForeColor", Static_HSToolStrip_ForeColor);
        }
        #endregion HSToolStrip

        #region Label
        /// <summary>
        /// Whatever values the Label fields held before, after this call they hold the "Label"
        /// node's colours or the Static_Label_ defaults.
        /// </summary>
        public void SetLabel(ControlTheme ct, XmlNode Label)
        {
            ct.Label_BackColor = GetColor(Label, "BackColor", Static_Label_BackColor);
            ct.Label_ForeColor = GetColor(Label, "ForeColor", Static_Label_ForeColor);
        }
        #endregion Label

        #region ThreeStateTreeView
        /// <summary>
        /// Fed from the "TreeView" node. An absent attribute copies this instance's current tree
        /// colour into ct.
        /// </summary>
        public void SetThreeStateTreeView(ControlTheme ct, XmlNode ThreeStateTreeView)
        {
            // Falls back to the instance's current value, so an absent attribute keeps any earlier
            // override.
            ct.ThreeStateTreeView_BackColor = GetColor(ThreeStateTreeView, "BackColor", ThreeStateTreeView_BackColor);
            ct.ThreeStateTreeView_ForeColor = GetColor(ThreeStateTreeView, "ForeColor", ThreeStateTreeView_ForeColor);
            ct.ThreeStateTreeView_LineColor = GetColor(ThreeStateTreeView, "LineColor", ThreeStateTreeView_LineColor);
        }
        #endregion ThreeStateTreeView

        #region MaskedTextBox
        /// <summary>
        /// The enabled pair is reset from Static_ values. The disabled pair is resolved through
        /// ct's Defalut_ fields.
        /// </summary>
        public void SetMaskedTextBox(ControlTheme ct, XmlNode MaskedTextBox)
        {
            ct.MaskedTextBox_BackColor = GetColor(MaskedTextBox, "BackColor", Static_MaskedTextBox_BackColor);
            ct.MaskedTextBox_ForeColor = GetColor(MaskedTextBox, "ForeColor", Static_MaskedTextBox_ForeColor);
            // The disabled fallbacks read ct.Defalut_*, which depend on SetDefault having already
            // run for this skin.
            ct.MaskedTextBox_DisabledBackColor = GetColor(MaskedTextBox, "DisabledBackColor", ct.Defalut_DisabledBackColor);
            ct.MaskedTextBox_DisabledForeColor = GetColor(MaskedTextBox, "DisabledForeColor", ct.Defalut_DisabledForeColor);
        }
        #endregion MaskedTextBox

        #region HSMenuStrip
        /// <summary>
        /// Reset from Static_ values when the "Strip" node omits an attribute.
        /// </summary>
        public void SetHSMenuStrip(ControlTheme ct, XmlNode HSMenuStrip)
        {
            ct.HSMenuStrip_BackColor = GetColor(HSMenuStrip, "BackColor", Static_HSMenuStrip_BackColor);
            ct.HSMenuStrip_ForeColor = GetColor(HSMenuStrip, "ForeColor", Static_HSMenuStrip_ForeColor);
        }
        #endregion HSMenuStrip

        #region CheckBox
        /// <summary>
        /// The result for BackColor and ForeColor does not depend on the fields' earlier values,
        /// because the fallbacks are Static_ constants.
        /// </summary>
        public void SetCheckBox(ControlTheme ct, XmlNode CheckBox)
        {
            ct.CheckBox_BackColor = GetColor(CheckBox, "BackColor", Static_CheckBox_BackColor);
            ct.CheckBox_ForeColor = GetColor(CheckBox, "ForeColor", Static_CheckBox_ForeColor);
            // The disabled fallback reads ct's Defalut_ fields, so for any ct other than this the
            // Default values come from ct, not from this instance.
            ct.CheckBox_DisabledBackColor = GetColor(CheckBox, "DisabledBackColor", ct.Defalut_DisabledBackColor);
            ct.CheckBox_DisabledForeColor = GetColor(CheckBox, "DisabledForeColor", ct.Defalut_DisabledForeColor);
        }
        #endregion CheckBox

        #region CollapsePanel
        /// <summary>
        /// With ct not equal to this, absent attributes copy this instance's thirteen CollapsePanel
        /// colours into ct.
        /// </summary>
        public void SetCollapsePanel(ControlTheme ct, XmlNode node)
        {
            // Every CollapsePanel colour falls back to the instance's current value.
            ct.CollapsePanel_BorderColor = GetColor(node, "BorderColor", CollapsePanel_BorderColor);
            ct.CollapsePanel_CaptionCloseIcon = GetColor(node, "CaptionCloseIcon", CollapsePanel_CaptionCloseIcon);
            ct.CollapsePanel_CaptionExpandIcon = GetColor(node, "CaptionExpandIcon", CollapsePanel_CaptionExpandIcon);
            ct.CollapsePanel_CaptionGradientBegin = GetColor(node, "CaptionGradientBegin", CollapsePanel_CaptionGradientBegin);
            ct.CollapsePanel_CaptionGradientEnd = GetColor(node, "CaptionGradientEnd", CollapsePanel_CaptionGradientEnd);
            ct.CollapsePanel_CaptionGradientMiddle = GetColor(node, "CaptionGradientMiddle", CollapsePanel_CaptionGradientMiddle);
            ct.CollapsePanel_CaptionSelectedGradientBegin = GetColor(node, "CaptionSelectedGradientBegin", CollapsePanel_CaptionSelectedGradientBegin);
            ct.CollapsePanel_CaptionSelectedGradientEnd = GetColor(node, "CaptionSelectedGradientEnd", CollapsePanel_CaptionSelectedGradientEnd);
            ct.CollapsePanel_CaptionText = GetColor(node, "CaptionText", CollapsePanel_CaptionText);
            ct.CollapsePanel_CollapsedCaptionText = GetColor(node, "CollapsedCaptionText", CollapsePanel_CollapsedCaptionText);
            ct.CollapsePanel_ContentGradientBegin = GetColor(node, "ContentGradientBegin", CollapsePanel_ContentGradientBegin);
            ct.CollapsePanel_ContentGradientEnd = GetColor(node, "ContentGradientEnd", CollapsePanel_ContentGradientEnd);
            ct.CollapsePanel_InnerBorderColor = GetColor(node, "InnerBorderColor", CollapsePanel_InnerBorderColor);
        }
        #endregion CollapsePanel

        #region ListView
        /// <summary>
        /// ListView reads its own node.
        /// </summary>
        public void SetListView(ControlTheme ct, XmlNode ListView)
        {
            // Falls back to the instance's current value.
            ct.ListView_BackColor = GetColor(ListView, "BackColor", ListView_BackColor);
            ct.ListView_ForeColor = GetColor(ListView, "ForeColor", ListView_ForeColor);
        }
        #endregion ListView

        #region Button
        /// <summary>
        /// Also the source for SplitButton, which uses separate Static_SplitButton_ fallbacks with
        /// the same values.
        /// </summary>
        public void SetButton(ControlTheme ct, XmlNode Button)
        {
            ct.Button_BackColor = GetColor(Button, "BackColor", Static_Button_BackColor);
            ct.Button_ForeColor = GetColor(Button, "ForeColor", Static_Button_ForeColor);
        }
        #endregion Button

        #region LabelComboBox
        /// <summary>
        /// Fed from "ContainerPanel". The result does not depend on the fields' earlier values.
        /// </summary>
        public void SetLabelComboBox(ControlTheme ct, XmlNode LabelComboBox)
        {
            ct.LabelComboBox_BackColor = GetColor(LabelComboBox, "BackColor", Static_LabelComboBox_BackColor);
            ct.LabelComboBox_ForeColor = GetColor(LabelComboBox, "ForeColor", Static_LabelComboBox_ForeColor);
        }
        #endregion LabelComboBox

        #region TextBox
        /// <summary>
        /// Enabled colours reset from Static_ values, disabled colours from the Default node.
        /// </summary>
        public void SetTextBox(ControlTheme ct, XmlNode TextBox)
        {
            ct.TextBox_BackColor = GetColor(TextBox, "BackColor", Static_TextBox_BackColor);
            ct.TextBox_ForeColor = GetColor(TextBox, "ForeColor", Static_TextBox_ForeColor);
            // Example: with no DisabledBackColor in either the TextBox node or the Default node,
            // this becomes 236,236,236 by way of Static_DisabledBackColor.
            ct.TextBox_DisabledBackColor = GetColor(TextBox, "DisabledBackColor", ct.Defalut_DisabledBackColor);
            ct.TextBox_DisabledForeColor = GetColor(TextBox, "DisabledForeColor", ct.Defalut_DisabledForeColor);
        }
        #endregion TextBox

        #region PictureBox
        /// <summary>
        /// One attribute only.
        /// </summary>
        public void SetPictureBox(ControlTheme ct, XmlNode PictureBox)
        {
            ct.PictureBox_BackColor = GetColor(PictureBox, "BackColor", Static_PictureBox_BackColor);
        }
        #endregion PictureBox

        #region LinkLabel
        /// <summary>
        /// Each of the six LinkLabel colours is reset to its Static_ value when absent.
        /// </summary>
        public void SetLinkLabel(ControlTheme ct, XmlNode LinkLabel)
        {
            ct.LinkLabel_BackColor = GetColor(LinkLabel, "BackColor", Static_LinkLabel_BackColor);
            ct.LinkLabel_ForeColor = GetColor(LinkLabel, "ForeColor", Static_LinkLabel_ForeColor);
            ct.LinkLabel_ActiveLinkColor = GetColor(LinkLabel, "ActiveLinkColor", Static_LinkLabel_ActiveLinkColor);
            ct.LinkLabel_DisabledLinkColor = GetColor(LinkLabel, "DisabledLinkColor", Static_LinkLabel_DisabledLinkColor);
            ct.LinkLabel_LinkColor = GetColor(LinkLabel, "LinkColor", Static_LinkLabel_LinkColor);
            ct.LinkLabel_VisitedLinkColor = GetColor(LinkLabel, "VisitedLinkColor", Static_LinkLabel_VisitedLinkColor);

        }
        #endregion LinkLabel

        #region ToolStripMenuItem
        /// <summary>
        /// Fed from "ToolStripItem" with Static_ fallbacks.
        /// </summary>
        public void SetToolStripMenuItem(ControlTheme ct, XmlNode ToolStripMenuItem)
        {
            ct.ToolStripMenuItem_BackColor = GetColor(ToolStripMenuItem, "BackColor", Static_ToolStripMenuItem_BackColor);
            ct.ToolStripMenuItem_ForeColor = GetColor(ToolStripMenuItem, "ForeColor", Static_ToolStripMenuItem_ForeColor);
        }
        #endregion ToolStripMenuItem

        #region ListBox
        /// <summary>
        /// With ct not equal to this, absent attributes copy this instance's ListBox colours into
        /// ct.
        /// </summary>
        public void SetListBox(ControlTheme ct, XmlNode ListBox)
        {
            // Falls back explicitly to this instance's fields. In Init, this is ct.
            ct.ListBox_BackColor = GetColor(ListBox, "BackColor", this.ListBox_BackColor);
            ct.ListBox_ForeColor = GetColor(ListBox, "ForeColor", this.ListBox_ForeColor);
        }
        #endregion ListBox

        #region XPanderPanelList
        /// <summary>
        /// Example: a node with only BorderColor="0,0,0" changes XPanderPanel_BorderColor and
        /// leaves the other twenty XPanderPanel colours untouched.
        /// </summary>
        public void SetXPanderPanelList(ControlTheme ct, XmlNode node)
        {
            // All XPanderPanel colours fall back to the instance's current values, whether written
            // with or without "this.".
            ct.XPanderPanel_BackColor = GetColor(node, "BackColor", XPanderPanel_BackColor);
            ct.XPanderPanel_BorderColor = GetColor(node, "BorderColor", this.XPanderPanel_BorderColor);
            ct.XPanderPanel_CaptionCheckedGradientBegin = GetColor(node, "CaptionCheckedGradientBegin", this.XPanderPanel_CaptionCheckedGradientBegin);
            ct.XPanderPanel_CaptionCheckedGradientEnd = GetColor(node, "CaptionCheckedGradientEnd", XPanderPanel_CaptionCheckedGradientEnd);
            ct.XPanderPanel_CaptionCheckedGradientMiddle = GetColor(node, "CaptionCheckedGradientMiddle", XPanderPanel_CaptionCheckedGradientMiddle);
            ct.XPanderPanel_CaptionCloseIcon = GetColor(node, "CaptionCloseIcon", XPanderPanel_CaptionCloseIcon);
            ct.XPanderPanel_CaptionExpandIcon = GetColor(node, "CaptionExpandIcon", XPanderPanel_CaptionExpandIcon);
            ct.XPanderPanel_CaptionGradientBegin = GetColor(node, "CaptionGradientBegin", XPanderPanel_CaptionGradientBegin);
            ct.XPanderPanel_CaptionGradientEnd = GetColor(node, "CaptionGradientEnd", XPanderPanel_CaptionGradientEnd);
            ct.XPanderPanel_CaptionGradientMiddle = GetColor(node, "CaptionGradientMiddle", XPanderPanel_CaptionGradientMiddle);
            ct.XPanderPanel_CaptionPressedGradientBegin = GetColor(node, "CaptionPressedGradientBegin", this.XPanderPanel_CaptionPressedGradientBegin);
            ct.XPanderPanel_CaptionPressedGradientEnd = GetColor(node, "CaptionPressedGradientEnd", XPanderPanel_CaptionPressedGradientEnd);
            ct.XPanderPanel_CaptionPressedGradientMiddle = GetColor(node, "CaptionPressedGradientMiddle", XPanderPanel_CaptionPressedGradientMiddle);
            ct.XPanderPanel_CaptionSelectedGradientBegin = GetColor(node, "CaptionSelectedGradientBegin", XPanderPanel_CaptionSelectedGradientBegin);
            ct.XPanderPanel_CaptionSelectedGradientEnd = GetColor(node, "CaptionSelectedGradientEnd", XPanderPanel_CaptionSelectedGradientEnd);
            ct.XPanderPanel_CaptionSelectedGradientMiddle = GetColor(node, "CaptionSelectedGradientMiddle", XPanderPanel_CaptionSelectedGradientMiddle);
            ct.XPanderPanel_CaptionSelectedText = GetColor(node, "CaptionSelectedText", XPanderPanel_CaptionSelectedText);
            ct.XPanderPanel_CaptionText = GetColor(node, "CaptionText", XPanderPanel_CaptionText);
            ct.XPanderPanel_FlatCaptionGradientBegin = GetColor(node, "FlatCaptionGradientBegin", XPanderPanel_FlatCaptionGradientBegin);
            ct.XPanderPanel_FlatCaptionGradientEnd = GetColor(node, "FlatCaptionGradientEnd", XPanderPanel_FlatCaptionGradientEnd);
            ct.XPanderPanel_InnerBorderColor = GetColor(node, "InnerBorderColor", XPanderPanel_InnerBorderColor);
        }
        #endregion XPanderPanel

        #region ToolStripDropDownButton
        /// <summary>
        /// Fed from "ToolStripItem" with Static_ fallbacks.
        /// </summary>
        public void SetToolStripDropDownButton(ControlTheme ct, XmlNode ToolStripDropDownButton)
        {
            ct.ToolStripDropDownButton_BackColor = GetColor(ToolStripDropDownButton, "BackColor", Static_ToolStripDropDownButton_BackColor);
            ct.ToolStripDropDownButton_ForeColor = GetColor(ToolStripDropDownButton, "ForeColor", Static_ToolStripDropDownButton_ForeColor);
        }
        #endregion ToolStripDropDownButton

        #region GroupBox
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetGroupBox(ControlTheme ct, XmlNode GroupBox)
        {
            ct.GroupBox_BackColor = GetColor(GroupBox, "BackColor", Static_GroupBox_BackColor);
            ct.GroupBox_ForeColor = GetColor(GroupBox, "ForeColor", Static_GroupBox_ForeColor);
        }
        #endregion GroupBox

        #region ComboBox
        /// <summary>
        /// Example: a skin sets ComboBox BackColor "255,0,0", then a second skin with no ComboBox
        /// BackColor is loaded into the same instance. The field stays 255,0,0, while
        /// TextBox_BackColor would return to "Window".
        /// </summary>
        public void SetComboBox(ControlTheme ct, XmlNode node)
        {
            // The enabled colours keep the instance's current value when absent. The disabled
            // colours come from the Default node.
            ct.ComboBox_BackColor = GetColor(node, "BackColor", ComboBox_BackColor);
            ct.ComboBox_ForeColor = GetColor(node, "ForeColor", ComboBox_ForeColor);
            ct.ComboBox_DisabledBackColor = GetColor(node, "DisabledBackColor", ct.Defalut_DisabledBackColor);
            ct.ComboBox_DisabledForeColor = GetColor(node, "DisabledForeColor", ct.Defalut_DisabledForeColor);
        }
        #endregion ComboBox

        #region CheckedListBox
        /// <summary>
        /// Fed from the "ListBox" node.
        /// </summary>
        public void SetCheckedListBox(ControlTheme ct, XmlNode CheckedListBox)
        {
            // Falls back to the instance's current value.
            ct.CheckedListBox_BackColor = GetColor(CheckedListBox, "BackColor", CheckedListBox_BackColor);
            ct.CheckedListBox_ForeColor = GetColor(CheckedListBox, "ForeColor", CheckedListBox_ForeColor);
        }
        #endregion CheckedListBox

        #region TableLayoutPanel
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetTableLayoutPanel(ControlTheme ct, XmlNode TableLayoutPanel)
        {
            ct.TableLayoutPanel_BackColor = GetColor(TableLayoutPanel, "BackColor", Static_TableLayoutPanel_BackColor);
            ct.TableLayoutPanel_ForeColor = GetColor(TableLayoutPanel, "ForeColor", Static_TableLayoutPanel_ForeColor);
        }
        #endregion TableLayoutPanel

        #region Separator
        /// <summary>
        /// The line colour is a separate "SeparatorColor" attribute from the back and text colours.
        /// </summary>
        public void SetSeparator(ControlTheme ct, XmlNode Separator)
        {
            ct.Separator_BackColor = GetColor(Separator, "BackColor", Static_Separator_BackColor);
            ct.Separator_ForeColor = GetColor(Separator, "ForeColor", Static_Separator_ForeColor);
            ct.Separator_SeparatorColor = GetColor(Separator, "SeparatorColor", Static_Separator_SeparatorColor);
        }
        #endregion Separator

        #region SplitButton
        /// <summary>
        /// Fed from the "Button" node.
        /// </summary>
        public void SetSplitButton(ControlTheme ct, XmlNode SplitButton)
        {
            ct.SplitButton_BackColor = GetColor(SplitButton, "BackColor", Static_SplitButton_BackColor);
            ct.SplitButton_ForeColor = GetColor(SplitButton, "ForeColor", Static_SplitButton_ForeColor);
        }
        #endregion SplitButton

        #region LabelDateTimePicker
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetLabelDateTimePicker(ControlTheme ct, XmlNode LabelDateTimePicker)
        {
            ct.LabelDateTimePicker_BackColor = GetColor(LabelDateTimePicker, "BackColor", Static_LabelDateTimePicker_BackColor);
            ct.LabelDateTimePicker_ForeColor = GetColor(LabelDateTimePicker, "ForeColor", Static_LabelDateTimePicker_ForeColor);
        }
        #endregion LabelDateTimePicker

        #region NumericUpDown
        /// <summary>
        /// A "TextBox" group member. Its disabled pair comes through ct's Defalut_ fields.
        /// </summary>
        public void SetNumericUpDown(ControlTheme ct, XmlNode NumericUpDown)
        {
            ct.NumericUpDown_BackColor = GetColor(NumericUpDown, "BackColor", Static_NumericUpDown_BackColor);
            ct.NumericUpDown_ForeColor = GetColor(NumericUpDown, "ForeColor", Static_NumericUpDown_ForeColor);
            ct.NumericUpDown_DisabledBackColor = GetColor(NumericUpDown, "DisabledBackColor", ct.Defalut_DisabledBackColor);
            ct.NumericUpDown_DisabledForeColor = GetColor(NumericUpDown, "DisabledForeColor", ct.Defalut_DisabledForeColor);
        }
        #endregion NumericUpDown

        #region ProgressBar
        /// <summary>
        /// The fallback reads this instance, so with ct not equal to this an absent attribute
        /// copies this instance's progress colours into ct.
        /// </summary>
        public void SetProgressBar(ControlTheme ct, XmlNode ProgressBar)
        {
            // Falls back to the instance's current value, initially 240,240,240 and 0,255,0.
            ct.ProgressBar_BackColor = GetColor(ProgressBar, "BackColor", ProgressBar_BackColor);
            ct.ProgressBar_ForeColor = GetColor(ProgressBar, "ForeColor", ProgressBar_ForeColor);
        }
        #endregion ProgressBar

        #region ToolStripButton
        /// <summary>
        /// Fed from "ToolStripItem" with Static_ fallbacks.
        /// </summary>
        public void SetToolStripButton(ControlTheme ct, XmlNode ToolStripButton)
        {
            ct.ToolStripButton_BackColor = GetColor(ToolStripButton, "BackColor", Static_ToolStripButton_BackColor);
            ct.ToolStripButton_ForeColor = GetColor(ToolStripButton, "ForeColor", Static_ToolStripButton_ForeColor);
        }
        #endregion ToolStripButton

        #region LabelTextBox
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetLabelTextBox(ControlTheme ct, XmlNode LabelTextBox)
        {
            ct.LabelTextBox_BackColor = GetColor(LabelTextBox, "BackColor", Static_LabelTextBox_BackColor);
            ct.LabelTextBox_ForeColor = GetColor(LabelTextBox, "ForeColor", Static_LabelTextBox_ForeColor);
        }
        #endregion LabelTextBox

        #region LabelRangeDateTimePicker
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetLabelRangeDateTimePicker(ControlTheme ct, XmlNode LabelRangeDateTimePicker)
        {
            ct.LabelRangeDateTimePicker_BackColor = GetColor(LabelRangeDateTimePicker, "BackColor", Static_LabelRangeDateTimePicker_BackColor);
            ct.LabelRangeDateTimePicker_ForeColor = GetColor(LabelRangeDateTimePicker, "ForeColor", Static_LabelRangeDateTimePicker_ForeColor);
        }
        #endregion LabelRangeDateTimePicker

        #region DateTimePicker
        /// <summary>
        /// Fed from the node named "DateTime". All eight colours reset to Static_ values when
        /// absent.
        /// </summary>
        public void SetDateTimePicker(ControlTheme ct, XmlNode DateTimePicker)
        {
            ct.DateTimePicker_ForeColor = GetColor(DateTimePicker, "ForeColor", Static_DateTimePicker_ForeColor);
            ct.DateTimePicker_BackColor = GetColor(DateTimePicker, "BackColor", Static_DateTimePicker_BackColor);
            ct.DateTimePicker_MonthBackground = GetColor(DateTimePicker, "MonthBackground", Static_DateTimePicker_MonthBackground);
            ct.DateTimePicker_TitleBackColor = GetColor(DateTimePicker, "TitleBackColor", Static_DateTimePicker_TitleBackColor);
            ct.DateTimePicker_TitleForeColor = GetColor(DateTimePicker, "TitleForeColor", Static_DateTimePicker_TitleForeColor);
            ct.DateTimePicker_TrailingForeColor = GetColor(DateTimePicker, "TrailingForeColor", Static_DateTimePicker_TrailingForeColor);
            // Unlike TextBox and ComboBox, the disabled colours here fall back to the built-in
            // Static_ values, so the Default node's disabled colours do not reach DateTimePicker.
            ct.DateTimePicker_DisabledBackColor = GetColor(DateTimePicker, "DisabledBackColor", Static_DateTimePicker_DisabledBackColor);
            ct.DateTimePicker_DisabledForeColor = GetColor(DateTimePicker, "DisabledForeColor", Static_DateTimePicker_DisabledForeColor);
        }
        #endregion DateTimePicker

        #region ScrollingText
        /// <summary>
        /// Three attributes, each reset to Static_ when absent.
        /// </summary>
        public void SetScrollingText(ControlTheme ct, XmlNode ScrollingText)
        {
            ct.ScrollingText_BackColor = GetColor(ScrollingText, "BackColor", Static_ScrollingText_BackColor);
            ct.ScrollingText_ForeColor = GetColor(ScrollingText, "ForeColor", Static_ScrollingText_ForeColor);
            ct.ScrollingText_BorderColor = GetColor(ScrollingText, "BorderColor", Static_ScrollingText_BorderColor);
        }
        #endregion ScrollingText

        #region DomainUpDown
        /// <summary>
        /// DomainUpDown reads its own node, yet follows the same mixed fallback as ComboBox.
        /// </summary>
        public void SetDomainUpDown(ControlTheme ct, XmlNode DomainUpDown)
        {
            // The enabled colours keep the current value when absent. The disabled colours come
            // from the Default node.
            ct.DomainUpDown_BackColor = GetColor(DomainUpDown, "BackColor", DomainUpDown_BackColor);
            ct.DomainUpDown_ForeColor = GetColor(DomainUpDown, "ForeColor", DomainUpDown_ForeColor);
            ct.DomainUpDown_DisabledBackColor = GetColor(DomainUpDown, "DisabledBackColor", ct.Defalut_DisabledBackColor);
            ct.DomainUpDown_DisabledForeColor = GetColor(DomainUpDown, "DisabledForeColor", ct.Defalut_DisabledForeColor);
        }
        #endregion DomainUpDown

        #region LabelNumericUpDown
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetLabelNumericUpDown(ControlTheme ct, XmlNode LabelNumericUpDown)
        {
            ct.LabelNumericUpDown_BackColor = GetColor(LabelNumericUpDown, "BackColor", Static_LabelNumericUpDown_BackColor);
            ct.LabelNumericUpDown_ForeColor = GetColor(LabelNumericUpDown, "ForeColor", Static_LabelNumericUpDown_ForeColor);
        }
        #endregion LabelNumericUpDown

        #region Panel
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetPanel(ControlTheme ct, XmlNode Panel)
        {
            ct.Panel_BackColor = GetColor(Panel, "BackColor", Static_Panel_BackColor);
            ct.Panel_ForeColor = GetColor(Panel, "ForeColor", Static_Panel_ForeColor);
        }
        #endregion Panel

        #region NumericEditor
        /// <summary>
        /// A "TextBox" group member with Default-node disabled fallbacks.
        /// </summary>
        public void SetNumericEditor(ControlTheme ct, XmlNode NumericEditor)
        {
            ct.NumericEditor_BackColor = GetColor(NumericEditor, "BackColor", Static_NumericEditor_BackColor);
            ct.NumericEditor_ForeColor = GetColor(NumericEditor, "ForeColor", Static_NumericEditor_ForeColor);
            ct.NumericEditor_DisabledBackColor = GetColor(NumericEditor, "DisabledBackColor", ct.Defalut_DisabledBackColor);
            ct.NumericEditor_DisabledForeColor = GetColor(NumericEditor, "DisabledForeColor", ct.Defalut_DisabledForeColor);
        }
        #endregion NumericEditor

        #region ContextMenuStrip
        /// <summary>
        /// Fed from "Strip" with Static_ fallbacks.
        /// </summary>
        public void SetContextMenuStrip(ControlTheme ct, XmlNode ContextMenuStrip)
        {
            ct.ContextMenuStrip_BackColor = GetColor(ContextMenuStrip, "BackColor", Static_ContextMenuStrip_BackColor);
            ct.ContextMenuStrip_ForeColor = GetColor(ContextMenuStrip, "ForeColor", Static_ContextMenuStrip_ForeColor);
        }
        #endregion ContextMenuStrip

        #region RadioButton
        /// <summary>
        /// Fed from the "CheckBox" node, taking only the enabled pair.
        /// </summary>
        public void SetRadioButton(ControlTheme ct, XmlNode RadioButton)
        {
            ct.RadioButton_BackColor = GetColor(RadioButton, "BackColor", Static_RadioButton_BackColor);
            ct.RadioButton_ForeColor = GetColor(RadioButton, "ForeColor", Static_RadioButton_ForeColor);
        }
        #endregion RadioButton

        #region TreeView
        /// <summary>
        /// The third reader of the "TreeView" node. Like the other two, it keeps current values
        /// when absent.
        /// </summary>
        public void SetTreeView(ControlTheme ct, XmlNode TreeView)
        {
            // Falls back to the instance's current value.
            ct.TreeView_BackColor = GetColor(TreeView, "BackColor", TreeView_BackColor);
            ct.TreeView_ForeColor = GetColor(TreeView, "ForeColor", TreeView_ForeColor);
            ct.TreeView_LineColor = GetColor(TreeView, "LineColor", TreeView_LineColor);
        }
        #endregion TreeView

        #region Pager
        /// <summary>
        /// Pager reads its own node.
        /// </summary>
        public void SetPager(ControlTheme ct, XmlNode Pager)
        {
            // Falls back to the instance's current value.
            ct.Pager_BackColor = GetColor(Pager, "BackColor", Pager_BackColor);
            ct.Pager_ForeColor = GetColor(Pager, "ForeColor", Pager_ForeColor);
        }
        #endregion Pager

        #region LabelNumericEditor
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetLabelNumericEditor(ControlTheme ct, XmlNode LabelNumericEditor)
        {
            ct.LabelNumericEditor_BackColor = GetColor(LabelNumericEditor, "BackColor", Static_LabelNumericEditor_BackColor);
            ct.LabelNumericEditor_ForeColor = GetColor(LabelNumericEditor, "ForeColor", Static_LabelNumericEditor_ForeColor);
        }
        #endregion LabelNumericEditor

        #region DGV
        /// <summary>
        /// With ct not equal to this, absent attributes copy this instance's ten grid colours into
        /// ct.
        /// </summary>
        public void SetDGV(ControlTheme ct, XmlNode node)
        {
            // All grid colours fall back to the instance's current values. Their built-in defaults
            // are system colour names, so they follow the Windows colour scheme until a skin sets
            // them.
            ct.DGV_BackgroundColor = GetColor(node, "BackgroundColor", DGV_BackgroundColor);
            ct.DGV_CellBackColor = GetColor(node, "CellBackColor", DGV_CellBackColor);
            ct.DGV_CellForeColor = GetColor(node, "CellForeColor", DGV_CellForeColor);
            ct.DGV_CellSelectionBackColor = GetColor(node, "CellSelectionBackColor", DGV_CellSelectionBackColor);
            ct.DGV_CellSelectionForeColor = GetColor(node, "CellSelectionForeColor", DGV_CellSelectionForeColor);
            ct.DGV_AlternatingBackColor = GetColor(node, "AlternatingBackColor", DGV_AlternatingBackColor);
            ct.DGV_AlternatingForeColor = GetColor(node, "AlternatingForeColor", DGV_AlternatingForeColor);
            ct.DGV_ColumnHeaderBackColor = GetColor(node, "ColumnHeaderBackColor", DGV_ColumnHeaderBackColor);
            ct.DGV_ColumnHeaderForeColor = GetColor(node, "ColumnHeaderForeColor", DGV_ColumnHeaderForeColor);
            ct.DGV_GridColor = GetColor(node, "GridColor", DGV_GridColor);
        }
        #endregion DGV

        #region RichTextBox
        /// <summary>
        /// A "TextBox" group member with Default-node disabled fallbacks.
        /// </summary>
        public void SetRichTextBox(ControlTheme ct, XmlNode RichTextBox)
        {
            ct.RichTextBox_BackColor = GetColor(RichTextBox, "BackColor", Static_RichTextBox_BackColor);
            ct.RichTextBox_ForeColor = GetColor(RichTextBox, "ForeColor", Static_RichTextBox_ForeColor);
            ct.RichTextBox_DisabledBackColor = GetColor(RichTextBox, "DisabledBackColor", ct.Defalut_DisabledBackColor);
            ct.RichTextBox_DisabledForeColor = GetColor(RichTextBox, "DisabledForeColor", ct.Defalut_DisabledForeColor);
        }
        #endregion RichTextBox

        #region LabelDomainUpDown
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetLabelDomainUpDown(ControlTheme ct, XmlNode LabelDomainUpDown)
        {
            ct.LabelDomainUpDown_BackColor = GetColor(LabelDomainUpDown, "BackColor", Static_LabelDomainUpDown_BackColor);
            ct.LabelDomainUpDown_ForeColor = GetColor(LabelDomainUpDown, "ForeColor", Static_LabelDomainUpDown_ForeColor);
        }
        #endregion LabelDomainUpDown

        #region DropDownTreeView
        /// <summary>
        /// Fed from the "TreeView" node.
        /// </summary>
        public void SetDropDownTreeView(ControlTheme ct, XmlNode DropDownTreeView)
        {
            // Falls back to the instance's current value.
            ct.DropDownTreeView_BackColor = GetColor(DropDownTreeView, "BackColor", DropDownTreeView_BackColor);
            ct.DropDownTreeView_ForeColor = GetColor(DropDownTreeView, "ForeColor", DropDownTreeView_ForeColor);
            ct.DropDownTreeView_LineColor = GetColor(DropDownTreeView, "LineColor", DropDownTreeView_LineColor);
        }
        #endregion DropDownTreeView

        #region HSStatusStrip
        /// <summary>
        /// Fed from "Strip" with Static_ fallbacks.
        /// </summary>
        public void SetHSStatusStrip(ControlTheme ct, XmlNode HSStatusStrip)
        {
            ct.HSStatusStrip_BackColor = GetColor(HSStatusStrip, "BackColor", Static_HSStatusStrip_BackColor);
            ct.HSStatusStrip_ForeColor = GetColor(HSStatusStrip, "ForeColor", Static_HSStatusStrip_ForeColor);
        }
        #endregion HSStatusStrip

        #region TrackBar
        /// <summary>
        /// Two attributes: the background, which resets to Static_ when absent, and the disabled
        /// background, which follows the Default node.
        /// </summary>
        public void SetTrackBar(ControlTheme ct, XmlNode TrackBar)
        {
            ct.TrackBar_BackColor = GetColor(TrackBar, "BackColor", Static_TrackBar_BackColor);
            // TrackBar has no ForeColor entry. Only the background and the disabled background are
            // skinned.
            ct.TrackBar_DisabledBackColor = GetColor(TrackBar, "DisabledBackColor", ct.Defalut_DisabledBackColor);
        }
        #endregion TrackBar

        #region FlowLayoutPanel
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetFlowLayoutPanel(ControlTheme ct, XmlNode FlowLayoutPanel)
        {
            ct.FlowLayoutPanel_BackColor = GetColor(FlowLayoutPanel, "BackColor", Static_FlowLayoutPanel_BackColor);
            ct.FlowLayoutPanel_ForeColor = GetColor(FlowLayoutPanel, "ForeColor", Static_FlowLayoutPanel_ForeColor);
        }
        #endregion FlowLayoutPanel

        #region SplitContainerEx
        /// <summary>
        /// Four attributes from the "SplitContainerEx" node, each reset to Static_ when absent.
        /// </summary>
        public void SetSplitContainerEx(ControlTheme ct, XmlNode node)
        {
            ct.SplitContainerEx_BrushBeginColor = GetColor(node, "BrushBeginColor", Static_SplitContainerEx_BrushBeginColor);
            ct.SplitContainerEx_BrushEndColor = GetColor(node, "BrushEndColor", Static_SplitContainerEx_BrushEndColor);
            ct.SplitContainerEx_MouseHoverColor = GetColor(node, "MouseHoverColor", Static_SplitContainerEx_MouseHoverColor);
            ct.SplitContainerEx_MouseNoHoverColor = GetColor(node, "MouseNoHoverColor", Static_SplitContainerEx_MouseNoHoverColor);
        }

        #endregion

        #region CheckBoxTextBox
        /// <summary>
        /// Fed from "ContainerPanel". This is the first setter Init calls with that node.
        /// </summary>
        public void SetCheckBoxTextBox(ControlTheme ct, XmlNode CheckBoxTextBox)
        {
            ct.CheckBoxTextBox_BackColor = GetColor(CheckBoxTextBox, "BackColor", Static_CheckBoxTextBox_BackColor);
            ct.CheckBoxTextBox_ForeColor = GetColor(CheckBoxTextBox, "ForeColor", Static_CheckBoxTextBox_ForeColor);
        }
        #endregion CheckBoxTextBox

        #region LabelTrackerBar
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetLabelTrackerBar(ControlTheme ct, XmlNode LabelTrackerBar)
        {
            ct.LabelTrackerBar_BackColor = GetColor(LabelTrackerBar, "BackColor", Static_LabelTrackerBar_BackColor);
            ct.LabelTrackerBar_ForeColor = GetColor(LabelTrackerBar, "ForeColor", Static_LabelTrackerBar_ForeColor);
        }
        #endregion LabelTrackerBar

        #region TabControlEx
        /// <summary>
        /// Seven attributes from the "TabControl" node, each reset to Static_ when absent.
        /// </summary>
        public void SetTabControlEx(ControlTheme ct, XmlNode TabControlEx)
        {
            ct.TabControlEx_BaseColor = GetColor(TabControlEx, "BaseColor", Static_TabControlEx_BaseColor);
            ct.TabControlEx_SelectedBaseColor = GetColor(TabControlEx, "SelectedBaseColor", Static_TabControlEx_SelectedBaseColor);
            ct.TabControlEx_SelectedForeColor = GetColor(TabControlEx, "SelectedForeColor", Static_TabControlEx_SelectedForeColor);
            ct.TabControlEx_BackColor = GetColor(TabControlEx, "BackColor", Static_TabControlEx_BackColor);
            ct.TabControlEx_BorderColor = GetColor(TabControlEx, "BorderColor", Static_TabControlEx_BorderColor);
            ct.TabControlEx_ArrowColor = GetColor(TabControlEx, "ArrowColor", Static_TabControlEx_ArrowColor);
            ct.TabControlEx_TabPageBackColor = GetColor(TabControlEx, "TabPageBackColor", Static_TabControlEx_TabPageBackColor);
        }

        #endregion

        #region RadioButtonList
        /// <summary>
        /// Fed from the "ListBox" node.
        /// </summary>
        public void SetRadioButtonList(ControlTheme ct, XmlNode RadioButtonList)
        {
            // Falls back to the instance's current value.
            ct.RadioButtonList_BackColor = GetColor(RadioButtonList, "BackColor", RadioButtonList_BackColor);
            ct.RadioButtonList_ForeColor = GetColor(RadioButtonList, "ForeColor", RadioButtonList_ForeColor);
        }
        #endregion RadioButtonList

        #region SplitContainer
        /// <summary>
        /// Fed from "ContainerPanel" with Static_ fallbacks.
        /// </summary>
        public void SetSplitContainer(ControlTheme ct, XmlNode SplitContainer)
        {
            ct.SplitContainer_BackColor = GetColor(SplitContainer, "BackColor", Static_SplitContainer_BackColor);
            ct.SplitContainer_ForeColor = GetColor(SplitContainer, "ForeColor", Static_SplitContainer_ForeColor);
        }
        #endregion SplitContainer

        #region 共享函数
        /// <summary>
        /// 从XmlNode根据attrName获取颜色的值,若获取失败或为空,返回defaltColor
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attrName"></param>
        /// <param name="defaltColor"></param>
        /// <returns></returns>
        public System.Drawing.Color GetColor(XmlNode node, string attrName, Color defaultColor)
        {
            // Only a null result from GetValue counts as absent. Any other string, including an
            // empty one, is passed to ConvertColor.
            string result = base.GetValue(node, attrName);
            // The node and attribute name go straight to the base GetValue. Only its null result
            // selects the fallback.
            if (result != null)
            {
                // The text uses the same form as the Const_ strings: either "R, G, B" with or
                // without spaces, or a known or system colour name such as "ControlText".
                return ConvertColor(result);
            }
            else
            {
                // Color is a struct, so the caller receives a copy of the fallback value.
                return defaultColor;
            }
        }
        /// <summary>
        /// 从XmlNode根据attrName获取样式尺寸值,若获取失败或为空,返回defaltSize
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attrName"></param>
        /// <param name="defaltSize"></param>
        /// <returns></returns>
        public int GetSize(XmlNode node, string attrName, int defaultSize)
        {
            // Only a null result counts as absent. An empty or non-numeric string reaches
            // Convert.ToInt32 and throws.
            string result = base.GetValue(node, attrName);
            // Same null-only absence rule as GetColor.
            if (result != null)
            {
                // Convert.ToInt32 parses in the current culture and allows surrounding spaces and
                // a sign. So "14" and " 14 " give 14, "-3" gives -3 with no range check, and
                // "12.5" throws FormatException.
                return Convert.ToInt32(result);
            }
            else
            {
                // Returned unchanged, so a caller passing its own field keeps that size.
                return defaultSize;
            }
        }

        /// <summary>
        /// 从XmlNode根据attrName获取字体值,若获取失败或为空,返回defaltFont
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attrName"></param>
        /// <param name="defaultFont"></param>
        /// <returns></returns>
        public Font GetFont(XmlNode node, string attrName, Font defaultFont)
        {
            // Only a null result counts as absent. Each call with a value builds a new Font, which
            // the caller then holds.
            string result = base.GetValue(node, attrName);
            // Same null-only absence rule as GetColor and GetSize.
            if (result != null)
            {
                // FontConverter parses the text with the current culture's list separator, so a
                // font string written for one culture can fail on a machine set to another.
                return (Font)new FontConverter().ConvertFrom(result);
            }
            else
            {
                // The default Font object itself is returned, not a new one, so the field keeps
                // referring to the font it already held.
                return defaultFont;
            }
        }
        #endregion 共享函数
        #endregion
    }
}
