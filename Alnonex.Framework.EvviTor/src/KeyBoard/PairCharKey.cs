/*
 * Key face showing two characters: char1 in the lower part of the left half and char2 in the right
 * half, vertically centred. KeyChar returns char2 when IsShift is true and char1 otherwise.
 * IsShift also swaps which character gets the large font and black colour. Neither IsShift nor
 * SetPairChar repaints, so the face updates only at the next paint.
 */
using System.ComponentModel;
using System.Drawing;

namespace Alnonex.Framework.EvviTor.KeyBoard
{
    /// <summary>
    /// 双字符键（按键上有一大一小两个字符组成）
    /// </summary>
    public class PairCharKey : Key
    {
        #region 静态字段
        /// <summary>
        /// Both fonts are the same face at size 9, so the large and small characters currently
        /// differ only in colour. The statics are shared by every instance.
        /// </summary>
        private static Font LargeFont = new Font("宋体", 9);

        private static Font SmallFont = new Font("宋体", 9);

        private static Color LargeCharColor = Color.Black;

        private static Color SmarlCharColor = Color.Gray;

        #endregion

        #region 构造函数
        /// <summary>
        /// 默认构造函数,默认键为1和！
        /// </summary>
        public PairCharKey()
            : this('1', '!')
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="char1">未按下shift键时显示字符，也表示按键输出的字符（难以输入字符）</param>
        /// <param name="char2">按下shift键时显示字符，也表示按键输出的字符（容易输入字符）</param>
        public PairCharKey(char char1, char char2)
        {
            // Sets the size again after the base constructor, keeping 24x24.
            this.Size = new System.Drawing.Size(24, 24);
            this.SetPairChar(char1, char2);
        }
        #endregion

        #region 事件容器

        /// <summary>
        /// Replaces both characters without repainting.
        /// </summary>
        public void SetPairChar(char char1, char char2)
        {
            this.char1 = char1;
            this.char2 = char2;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 是否按下shift键
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsShift { get; set; }

        /// <summary>
        /// 键值
        /// </summary>
        public override char KeyChar
        {
            get
            {
                // Shifted, the key yields the second character, e.g. '!' for the default ('1',
                // '!') pair.
                if (IsShift)
                {
                    return char2;
                }
                return char1;
            }
        }
        #endregion

        #region 私有字段
        /// <summary>
        /// 未按shift键时的字符
        /// </summary>
        private char char1;

        /// <summary>
        /// 按shift键时的字符
        /// </summary>
        private char char2;
        #endregion

        #region 处理绘制

        protected override void DrawKey(Graphics graphic)
        {
            // Despite its name, this is the gap below the large character, measured from the
            // bottom edge.
            int leftSpace = 2;//下边的间距
            int charHeight = LargeFont.Height;//字符所占区域的高度，这里以大字符的字体的高度为标准
            // The X position Width / 2 - charWidth is always 0 under integer division. For a 24x24
            // key with LargeFont height H, largeRect is (0, 22 - H, 12, H) and smallRect is (12,
            // 12 - H / 2, 12, H).
            int charWidth = this.Width / 2;//字符所占区域的宽度
            //绘制大字符的容器（矩形框，用于限定字符显示的范围，大字符位于靠左下角的位置）
            Rectangle largeRect = new Rectangle(this.Width / 2 - charWidth, this.Height - charHeight - leftSpace, charWidth, charHeight);
            //绘制小字符的容器（矩形框，用于限定字符显示的范围，小字符位于右半部垂直居中）
            Rectangle smallRect = new Rectangle(this.Width / 2, this.Height / 2 - charHeight / 2, charWidth, charHeight);

            //绘制大字符的绘制格式容器
            StringFormat largeFormat = new StringFormat();
            // Far on both axes pushes char1 toward the bottom-right of the left half, next to the
            // split.
            largeFormat.Alignment = StringAlignment.Far;
            largeFormat.LineAlignment = StringAlignment.Far;
            //绘制小字符的绘制格式容器
            StringFormat smallFormat = new StringFormat();
            // Near horizontally and centred vertically keeps char2 at the left edge of the right
            // half.
            smallFormat.Alignment = StringAlignment.Near;
            smallFormat.LineAlignment = StringAlignment.Center;

            Font Font1 = null, Font2 = null;//2种字符使用的字体
            Color Char1Color = Color.Empty, Char2Color = Color.Empty;//2种字符使用的颜色

            //下面根据是否按下shift键，设置绘制2种字符使用的格式（颜色和字体）
            if (IsShift)
            {
                // Shifted: char1 becomes small and grey, and char2 large and black.
                Font1 = SmallFont;
                Font2 = LargeFont;
                Char1Color = SmarlCharColor;
                Char2Color = LargeCharColor;
            }
            else
            {
                Font1 = LargeFont;
                Font2 = SmallFont;
                Char1Color = LargeCharColor;
                Char2Color = SmarlCharColor;
            }
            //绘制2种字符         
            graphic.DrawString(char1.ToString(), Font1, new SolidBrush(Char1Color), largeRect, largeFormat);
            // char1 always goes in largeRect and char2 in smallRect. Shift swaps only the fonts
            // and colours, not the positions.
            graphic.DrawString(char2.ToString(), Font2, new SolidBrush(Char2Color), smallRect, smallFormat);
        }

        #endregion

    }
}
