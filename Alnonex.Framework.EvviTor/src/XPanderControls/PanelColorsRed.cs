/*
 * Defines a red colour scheme for the XPander panels. The base PanelColors fills a table keyed by
 * KnownColors, and this override then replaces entries with red shades. Both constructors pass
 * straight through to the base class.
 */
#region namespace
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Design;
using Alnonex.Framework.EvviTor.XPanderControls;
#endregion namespace
namespace Alnonex.Framework.EvviTor.XPanderControls
{
    /// <summary>
    /// 树型LINK按钮组的红色调
    /// </summary>
    public class PanelColorsRed : PanelColors
    {
        /// <summary>
        /// Neither constructor adds state. The only difference between them is whether a BasePanel
        /// is handed to the base class.
        /// </summary>
        public PanelColorsRed()
        {
        }
        /// <param name="basePanel"></param>
        public PanelColorsRed(BasePanel basePanel)
            : base(basePanel)
        {
        }
        /// <summary>
        /// 给颜色数组赋值
        /// </summary>
        /// <param name="rgbTable"></param>
        protected override void InitColors(
            Dictionary<KnownColors, Color> rgbTable)
        {
            // The base call comes first, so the assignments below override it for every key they
            // set. If the base call ran after them, any value it writes for those keys would
            // replace the red ones.
            base.InitColors(rgbTable);
            // Every entry the panels read for this scheme is set here; the table is passed in
            // and filled in place, so a key left out keeps whatever the base class put there
            // before this override ran.
            rgbTable[KnownColors.BorderColor] = Color.FromArgb(201, 6, 6);
            rgbTable[KnownColors.InnerBorderColor] = Color.FromArgb(255, 203, 203);
            rgbTable[KnownColors.PanelCaptionCloseIcon] = Color.FromArgb(255, 255, 255);
            rgbTable[KnownColors.PanelCaptionExpandIcon] = Color.FromArgb(255, 255, 255);
            // The panel caption runs from 255,0,0 at its begin and middle stops to a darker
            // 192,0,0 at its end.
            rgbTable[KnownColors.PanelCaptionGradientBegin] = Color.FromArgb(255, 0, 0);
            rgbTable[KnownColors.PanelCaptionGradientEnd] = Color.FromArgb(192, 0, 0);
            rgbTable[KnownColors.PanelCaptionGradientMiddle] = Color.FromArgb(255, 0, 0);
            //最下端渐变开始色
            rgbTable[KnownColors.PanelContentGradientBegin] = Color.FromArgb(250, 232, 233);
            //最下端渐变结束色
            rgbTable[KnownColors.PanelContentGradientEnd] = Color.FromArgb(250, 232, 233);
            // Caption text and both caption icons are white, set against the red caption
            // gradients.
            rgbTable[KnownColors.PanelCaptionText] = Color.FromArgb(255, 255, 255);
            // Collapsed captions use dark red text instead of white.
            rgbTable[KnownColors.PanelCollapsedCaptionText] = Color.FromArgb(192, 0, 0);
            rgbTable[KnownColors.XPanderPanelBackColor] = Color.FromArgb(255, 203, 203);
            rgbTable[KnownColors.XPanderPanelCaptionCloseIcon] = Color.FromArgb(255, 255, 255);
            rgbTable[KnownColors.XPanderPanelCaptionExpandIcon] = Color.FromArgb(255, 255, 255);
            rgbTable[KnownColors.XPanderPanelCaptionText] = Color.FromArgb(255, 255, 255);
            rgbTable[KnownColors.XPanderPanelCaptionGradientBegin] = Color.FromArgb(255, 0, 0);
            rgbTable[KnownColors.XPanderPanelCaptionGradientEnd] = Color.FromArgb(192, 0, 0);
            rgbTable[KnownColors.XPanderPanelCaptionGradientMiddle] = Color.FromArgb(255, 0, 0);
            // The flat caption runs from 230,0,0 to the lighter 255,90,90, which is the opposite
            // direction to the other caption gradients, since they go from 255,0,0 down to
            // 192,0,0.
            rgbTable[KnownColors.XPanderPanelFlatCaptionGradientBegin] = Color.FromArgb(230, 0, 0);
            rgbTable[KnownColors.XPanderPanelFlatCaptionGradientEnd] = Color.FromArgb(255, 90, 90);
            // Pressed and selected captions use yellow-to-orange shades instead of red.
            rgbTable[KnownColors.XPanderPanelPressedCaptionBegin] = Color.FromArgb(255, 252, 222);
            rgbTable[KnownColors.XPanderPanelPressedCaptionEnd] = Color.FromArgb(255, 230, 158);
            rgbTable[KnownColors.XPanderPanelPressedCaptionMiddle] = Color.FromArgb(255, 215, 103);
            rgbTable[KnownColors.XPanderPanelSelectedCaptionBegin] = Color.FromArgb(255, 217, 170);
            rgbTable[KnownColors.XPanderPanelSelectedCaptionEnd] = Color.FromArgb(254, 225, 122);
            rgbTable[KnownColors.XPanderPanelSelectedCaptionMiddle] = Color.FromArgb(255, 171, 63);
            // Selected caption text is black, where every other caption text in this scheme is
            // white or dark red.
            rgbTable[KnownColors.XPanderPanelSelectedCaptionText] = Color.FromArgb(0, 0, 0);
        }
    }
}
