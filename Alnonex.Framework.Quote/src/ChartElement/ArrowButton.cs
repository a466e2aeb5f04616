/*
 * Adds a single direction flag to UseButton: it starts false, meaning a right arrow, and is set to
 * true for a left arrow through the one-argument constructor or IsLeft.
 */
using System;

namespace Alnonex.Framework.Quote.ChartElement
{
    public class ArrowButton : UseButton
    {
        private Boolean isLeft = false;

        /// <summary>
        /// 默认箭头的方向为右
        /// </summary>
        public ArrowButton() { }

        /// <summary>
        /// 判断是否为左箭头
        /// </summary>
        /// <param name="_isLeft">true 方向为左</param>
        public ArrowButton(Boolean _isLeft)
        {
            this.isLeft = _isLeft;
        }

        public Boolean IsLeft
        {
            get { return isLeft; }
            set { isLeft = value; }
        }
    }
}
