/*
 * A value type holding four edge colours and a flag that records whether they are one colour. All
 * reads back that colour only while the flag is set. RefreshProperties makes the property grid
 * reread every field after any edit, so All and the edges stay in step. ShouldSerializeAll lets
 * only All be written while the flag holds.
 */
using System.ComponentModel;
using System.Drawing;

namespace Alnonex.Framework.EvviTor.NavPane
{
    /// <summary>
    /// The colours of the four borders of a navigation pane part; All is the common colour while the four
    /// are one (Color.Empty otherwise), like CornerRadius.All.
    /// </summary>
    [TypeConverter(typeof(BorderColorConverter))]
    public struct BorderColor
    {
        private bool _all;
        private Color _left;
        private Color _top;
        private Color _right;
        private Color _bottom;

        public BorderColor(Color all)
        {
            _all = true;
            _left = all;
            _top = all;
            _right = all;
            _bottom = all;
        }

        public BorderColor(Color left, Color top, Color right, Color bottom)
        {
            _left = left;
            _top = top;
            _right = right;
            _bottom = bottom;
            // Four equal colours count as uniform, so new BorderColor(c, c, c, c) behaves like new
            // BorderColor(c).
            _all = (left == top && left == right && left == bottom);
        }

        [RefreshProperties(RefreshProperties.All)]
        public Color All
        {
            get { return _all ? _left : Color.Empty; }
            set
            {
                _all = true;
                _left = value;
                _top = value;
                _right = value;
                _bottom = value;
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public Color Left
        {
            get { return _left; }
            // Setting one edge clears the flag even when the new colour equals the others, so All
            // reads Color.Empty until All itself is set again.
            set { _left = value; _all = false; }
        }

        [RefreshProperties(RefreshProperties.All)]
        public Color Top
        {
            get { return _top; }
            set { _top = value; _all = false; }
        }

        [RefreshProperties(RefreshProperties.All)]
        public Color Right
        {
            get { return _right; }
            set { _right = value; _all = false; }
        }

        [RefreshProperties(RefreshProperties.All)]
        public Color Bottom
        {
            get { return _bottom; }
            set { _bottom = value; _all = false; }
        }

        public bool ShouldSerializeAll()
        {
            return _all;
        }
    }
}
