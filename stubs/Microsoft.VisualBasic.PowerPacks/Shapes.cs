// Stand-in for Microsoft.VisualBasic.PowerPacks (ShapeContainer, Shape, RectangleShape, BackStyle):
// a transparent overlay control that paints the rectangles the forms' designers place on it.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public enum BackStyle { Transparent, Opaque }

    public abstract class Shape : Component
    {
        internal ShapeContainer Owner;
        public string Name { get; set; }
        public AnchorStyles Anchor { get; set; } = AnchorStyles.Top | AnchorStyles.Left;

        public void Refresh()
        {
            Owner?.Refresh();
        }

        internal abstract void Paint(Graphics g);
        internal abstract void Anchored(int dx, int dy);
    }

    public class RectangleShape : Shape
    {
        private Rectangle _bounds = new Rectangle(0, 0, 75, 23);
        private Color _borderColor = Color.Black;
        private int _borderWidth = 1;
        private Color _backColor = Color.White;
        private BackStyle _backStyle;

        public Point Location { get => _bounds.Location; set { _bounds.Location = value; Changed(); } }
        public Size Size { get => _bounds.Size; set { _bounds.Size = value; Changed(); } }
        public int Width { get => _bounds.Width; set { _bounds.Width = value; Changed(); } }
        public Color BorderColor { get => _borderColor; set { _borderColor = value; Changed(); } }
        public int BorderWidth { get => _borderWidth; set { _borderWidth = value; Changed(); } }
        public Color BackColor { get => _backColor; set { _backColor = value; Changed(); } }
        public BackStyle BackStyle { get => _backStyle; set { _backStyle = value; Changed(); } }

        private void Changed()
        {
            Owner?.Invalidate();
        }

        internal override void Paint(Graphics g)
        {
            if (_backStyle == BackStyle.Opaque)
            {
                using (var brush = new SolidBrush(_backColor)) g.FillRectangle(brush, _bounds);
            }
            if (_borderWidth <= 0) return;
            // The border is drawn inside the bounds.
            float half = _borderWidth / 2f;
            using (var pen = new Pen(_borderColor, _borderWidth))
            {
                g.DrawRectangle(pen, _bounds.X + half, _bounds.Y + half, _bounds.Width - _borderWidth, _bounds.Height - _borderWidth);
            }
        }

        internal override void Anchored(int dx, int dy)
        {
            if ((Anchor & AnchorStyles.Right) != 0)
            {
                if ((Anchor & AnchorStyles.Left) != 0) _bounds.Width += dx; else _bounds.X += dx;
            }
            if ((Anchor & AnchorStyles.Bottom) != 0)
            {
                if ((Anchor & AnchorStyles.Top) != 0) _bounds.Height += dy; else _bounds.Y += dy;
            }
        }
    }

    public class ShapeCollection
    {
        private readonly ShapeContainer _owner;
        internal readonly List<Shape> Items = new List<Shape>();

        internal ShapeCollection(ShapeContainer owner)
        {
            _owner = owner;
        }

        public void AddRange(Shape[] shapes)
        {
            foreach (Shape shape in shapes)
            {
                shape.Owner = _owner;
                Items.Add(shape);
            }
            _owner.Invalidate();
        }
    }

    /// <summary>
    /// Fills its parent under the other controls (the designers add it last) and paints its shapes
    /// over the parent's background. Controls added to the parent later stay above it, so they show
    /// and take clicks. Shapes follow their Anchor once the container is on its parent.
    /// </summary>
    public class ShapeContainer : Control
    {
        private Size _lastSize;
        private Control _parent;

        public ShapeContainer()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Dock = DockStyle.Fill;
            Shapes = new ShapeCollection(this);
        }

        public ShapeCollection Shapes { get; }

        protected override void OnResize(System.EventArgs e)
        {
            if (Parent != null)
            {
                foreach (Shape shape in Shapes.Items) shape.Anchored(Width - _lastSize.Width, Height - _lastSize.Height);
            }
            _lastSize = Size;
            base.OnResize(e);
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            if (_parent != null) _parent.ControlAdded -= ParentControlAdded;
            _parent = Parent;
            if (_parent != null) _parent.ControlAdded += ParentControlAdded;
            base.OnParentChanged(e);
        }

        private void ParentControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control != this) SendToBack();
        }

        /// <summary>
        /// This stub only paints the shapes. PowerPacks shapes also take mouse input and raise
        /// their own Click and mouse events, which no shape here ever does.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Shape shape in Shapes.Items) shape.Paint(e.Graphics);
        }
    }
}
