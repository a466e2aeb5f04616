/*
 * Holds a chart button's caption and its floating-point bounds, and builds a GDI+ Region from
 * those bounds on request.
 */
using System.Drawing;

namespace Alnonex.Framework.Quote.ChartElement
{
    public class UseButton
    {
        private string text;
        private RectangleF locationRectangle = new RectangleF();

        #region 构造函数
        public UseButton()
        {
        }
        public UseButton(string _text)
        {
            text = _text;
        }
        #endregion

        #region 属性
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public RectangleF LocationRectangle
        {
            get { return locationRectangle; }
            set { locationRectangle = value; }
        }

        public Region LocationRegion
        {
            // Each read allocates a new Region; the caller owns it and must dispose it.
            get { return new Region(locationRectangle); }
        }
        #endregion
    }
}
