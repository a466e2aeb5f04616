// Stand-in for Microsoft.VisualBasic.PowerPacks (the Visual Basic Power Packs line and shape controls).
// Only the members the client's screens call (ShapeContainer holding LineShape items) are here,
// drawn for real on top of Windows Forms: the container is a transparent control that paints its shapes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    /// <summary>Base of the shapes a ShapeContainer draws.</summary>
    public abstract class Shape : Component
    {
        private Color borderColor = SystemColors.WindowText;

        public string Name { get; set; }

        public ShapeContainer Parent { get; internal set; }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        protected void Invalidate()
        {
            if (Parent != null) Parent.Invalidate();
        }

        internal abstract void Draw(Graphics g);
    }

    /// <summary>A straight line from (X1, Y1) to (X2, Y2) in its container's coordinates.</summary>
    public class LineShape : Shape
    {
        private int x1, y1, x2, y2;

        public int X1 { get { return x1; } set { x1 = value; Invalidate(); } }
        public int Y1 { get { return y1; } set { y1 = value; Invalidate(); } }
        public int X2 { get { return x2; } set { x2 = value; Invalidate(); } }
        public int Y2 { get { return y2; } set { y2 = value; Invalidate(); } }

        internal override void Draw(Graphics g)
        {
            using (Pen pen = new Pen(BorderColor))
            {
                g.DrawLine(pen, x1, y1, x2, y2);
            }
        }
    }

    /// <summary>The shapes of one container.</summary>
    public class ShapeCollection : List<Shape>
    {
        private readonly ShapeContainer owner;

        internal ShapeCollection(ShapeContainer owner)
        {
            this.owner = owner;
        }

        public new void Add(Shape shape)
        {
            shape.Parent = owner;
            base.Add(shape);
            owner.Invalidate();
        }

        public new void AddRange(IEnumerable<Shape> shapes)
        {
            foreach (Shape shape in shapes)
            {
                Add(shape);
            }
        }
    }

    /// <summary>A transparent control that draws the shapes it holds.</summary>
    public class ShapeContainer : UserControl
    {
        private readonly ShapeCollection shapes;

        public ShapeContainer()
        {
            shapes = new ShapeCollection(this);
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
        }

        public ShapeCollection Shapes
        {
            get { return shapes; }
        }

        // the shapes lie under the controls beside them (labels on the lines), as with the original container
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
                Parent.ControlAdded += delegate { SendToBack(); };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Shape shape in shapes)
            {
                shape.Draw(e.Graphics);
            }
        }
    }
}
