/*
 * Abstract panel base that holds the shared look: a color table created on first read, a corner
 * radius, and the set of rounded corners. Every setter that changes the look invalidates the
 * panel, so the next paint uses the new value. The background is clipped to the rounded outline,
 * and subclasses use BorderWidth to keep content clear of the corners.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Alnonex.Framework.EvviTor.PushPanel
{
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public abstract class PanelBase :Panel
    {
        private PanelColorTable _colorTable;
        private int _radius = 8;
        private RoundStyle _roundStyle = RoundStyle.All;

        public PanelBase()
        {
            // UserPaint with double buffering lets the panel draw itself without flicker, and
            // ResizeRedraw repaints the whole surface so the rounded outline follows a new size.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PanelColorTable ColorTable
        {
            get
            {
                if (_colorTable == null)
                {
                    _colorTable = new PanelColorTable();
                }
                return _colorTable;
            }
            set
            {
                _colorTable = value;
                this.Invalidate();
            }
        }

        [DefaultValue(8)]
        public int Radius
        {
            get { return _radius; }
            set
            {
                if (value != _radius)
                {
                    // Values below 2 are stored as 2, so setting 0 leaves a radius of 2.
                    _radius = value < 2 ? 2 : value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(RoundStyle), "15")]
        public RoundStyle RoundStyle
        {
            get { return _roundStyle; }
            set
            {
                if (value != _roundStyle)
                {
                    _roundStyle = value;
                    this.Invalidate();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override bool AutoScroll
        {
            get { return base.AutoScroll; }
            set { base.AutoScroll = value; }
        }

        protected int BorderWidth
        {
            get
            {
                if (_roundStyle != RoundStyle.None)
                {
                    // 1 - sin 45° is about 0.293, the x and y offset at which a corner arc crosses
                    // the corner's diagonal. After truncation, radius 8 gives 2 and radius 20
                    // gives 5.
                    return (int)(_radius * (1 - Math.Sin(45 * Math.PI / 180)));
                }
                return 1;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // && binds before ||, so the plain base background is used when the panel is
            // transparent with no image, or whenever corners are square.
            if (this.BackColor == Color.Transparent && this.BackgroundImage == null
                || _roundStyle == RoundStyle.None)
            {
                base.OnPaintBackground(e);
                return;
            }

            Graphics g = e.Graphics;
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(this.ClientRectangle, _radius, _roundStyle, true))
            {
                // State is saved so the path clip is dropped before the corners are painted.
                GraphicsState state = g.Save();

                g.SetClip(path);

                base.OnPaintBackground(e);

                g.Restore(state);

                // The area outside the rounded path is filled with the parent's background, so the
                // cut-off corners match what lies behind the panel.
                g.ExcludeClip(new Region(path));
                ButtonRenderer.DrawParentBackground(g, this.ClientRectangle, this);
                g.ResetClip();
            }
        }
    }
}
