/*
 * Holds the geometry shared by two-point figures: bounds widened by a pen margin, a cached
 * transparent bitmap in local coordinates, eight handles, and box hit tests. Subclasses supply
 * only Draw, and get points already shifted so the widened box starts at (0,0). Move and Resize
 * change the two points and then call Reset, so the next ShapeBitmap read draws the picture again.
 * ComputeBounds also sets _originPoint, so DrawShapeBitmap must read Bounds before it shifts the
 * points.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DrawPanel.ShapeObj
{
    /// <summary>
    /// A figure spanned by two points (line, rectangle, ellipse, triangle). It is selected,
    /// moved and resized by its box, which has eight handles: 0 top left, 1 top, 2 top right,
    /// 3 right, 4 bottom right, 5 bottom, 6 bottom left, 7 left.
    /// </summary>
    public abstract class BoxShape : Shape
    {
        /// <summary>
        /// Side in pixels of each square handle; handles are centred on their anchor, so they reach
        /// 3 pixels beyond the box.
        /// </summary>
        private const int CapSize = 6;
        /// <summary>
        /// The points as placed, in panel-bitmap coordinates; either may be the larger on each
        /// axis, and a line's direction depends on which one is.
        /// </summary>
        protected Point _startPoint;
        protected Point _endPoint;

        protected BoxShape(Point startPoint, Point endPoint)
        {
            _startPoint = startPoint;
            _endPoint = endPoint;
        }

        /// <summary>Draws the figure between the two points, in the picture's coordinates.</summary>
        protected abstract void Draw(Graphics g, Pen pen, Point start, Point end);

        /// <summary>
        /// Margin for the stroke, which reaches half the pen width past the geometry; integer
        /// division, so width 1 gives 1 and width 4 gives 3.
        /// </summary>
        private int Radius
        {
            get { return LineWidth / 2 + 1; }
        }

        /// <summary>
        /// Besides returning the box, this stores its corner in _originPoint. Example: LineWidth 3
        /// (r = 2), start (10,20), end (40,5): corner (10,5), origin (8,3), rectangle 8,3,34,19.
        /// </summary>
        protected override Rectangle ComputeBounds()
        {
            int r = Radius;
            int x = Math.Min(_startPoint.X, _endPoint.X);
            int y = Math.Min(_startPoint.Y, _endPoint.Y);
            _originPoint = new Point(x - r, y - r);
            return new Rectangle(x - r, y - r, Math.Abs(_endPoint.X - _startPoint.X) + 2 * r, Math.Abs(_endPoint.Y - _startPoint.Y) + 2 * r);
        }

        protected override void DrawShapeBitmap()
        {
            Rectangle bounds = Bounds;
            _orignBitmap = new Bitmap(Math.Max(1, bounds.Width), Math.Max(1, bounds.Height), PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(_orignBitmap))
            using (Pen pen = new Pen(LineColor, LineWidth))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.Clear(Color.Transparent);
                // Moves both points into bitmap coordinates; with the example above, start (10,20)
                // becomes (2,17).
                Draw(g, pen, new Point(_startPoint.X - _originPoint.X, _startPoint.Y - _originPoint.Y), new Point(_endPoint.X - _originPoint.X, _endPoint.Y - _originPoint.Y));
            }
            // Erase clears pixels in _bitmap, while _orignBitmap keeps the whole picture.
            _bitmap = (Bitmap)_orignBitmap.Clone();
        }

        /// <summary>
        /// Tests the whole box, not the stroke, so a click inside an unfilled rectangle or beside a
        /// diagonal line still hits.
        /// </summary>
        public override bool IsWithin(Point point)
        {
            return Bounds.Contains(point);
        }

        public override bool IsWithinOutRegion(Point point)
        {
            return OutBounds.Contains(point);
        }

        /// <summary>
        /// Checks handles in index order and returns the first hit, so where handles overlap on a
        /// small box the lower index wins.
        /// </summary>
        public override int CapIndex(Point point)
        {
            Rectangle[] caps = BoundCaps;
            for (int i = 0; i < caps.Length; i++)
            {
                if (caps[i].Contains(point))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Moves the box's edges that the handle holds by the mouse's travel.</summary>
        public override void Resize(int capIndex, Point originalPoint, Point destPoint)
        {
            int dx = destPoint.X - originalPoint.X;
            int dy = destPoint.Y - originalPoint.Y;
            int left = Math.Min(_startPoint.X, _endPoint.X);
            int top = Math.Min(_startPoint.Y, _endPoint.Y);
            int right = Math.Max(_startPoint.X, _endPoint.X);
            int bottom = Math.Max(_startPoint.Y, _endPoint.Y);
            // Corner handles move one vertical and one horizontal edge, and middle handles move
            // one edge only. Dragging past the opposite edge leaves left greater than right, and
            // ComputeBounds then takes Min and Abs again.
            if (capIndex == 0 || capIndex == 6 || capIndex == 7) left += dx;
            if (capIndex == 2 || capIndex == 3 || capIndex == 4) right += dx;
            if (capIndex == 0 || capIndex == 1 || capIndex == 2) top += dy;
            if (capIndex == 4 || capIndex == 5 || capIndex == 6) bottom += dy;
            // The line keeps its direction within the new box.
            _startPoint = new Point(_startPoint.X <= _endPoint.X ? left : right, _startPoint.Y <= _endPoint.Y ? top : bottom);
            // This reads the new _startPoint. Example: start (50,10), end (10,30), handle 4
            // dragged by (5,5) gives right 55 and bottom 35, so start becomes (55,10) and end
            // (10,35).
            _endPoint = new Point(_startPoint.X == left ? right : left, _startPoint.Y == top ? bottom : top);
            Reset();
        }

        public override void Move(Point originalPoint, Point destPoint)
        {
            Size delta = new Size(destPoint.X - originalPoint.X, destPoint.Y - originalPoint.Y);
            _startPoint += delta;
            _endPoint += delta;
            Reset();
        }

        protected override Rectangle ComputeOutBounds()
        {
            return Bounds;
        }

        protected override Rectangle[] ComputeOutBoundCaps()
        {
            Rectangle b = OutBounds;
            int h = CapSize / 2;
            Point[] anchors =
            {
                new Point(b.Left, b.Top), new Point(b.Left + b.Width / 2, b.Top), new Point(b.Right, b.Top),
                new Point(b.Right, b.Top + b.Height / 2), new Point(b.Right, b.Bottom), new Point(b.Left + b.Width / 2, b.Bottom),
                new Point(b.Left, b.Bottom), new Point(b.Left, b.Top + b.Height / 2)
            };
            return Array.ConvertAll(anchors, p => new Rectangle(p.X - h, p.Y - h, CapSize, CapSize));
        }

        protected override Region ComputeOutRegion()
        {
            return null;
        }

        protected override Rectangle ComputeRefreshBounds()
        {
            Rectangle b = Bounds;
            // Grows the box by a full CapSize on each side, which covers the handles' 3-pixel
            // overhang; 8,3,34,19 becomes 2,-3,46,31.
            b.Inflate(CapSize, CapSize);
            return b;
        }
    }

    public class Line : BoxShape
    {
        public Line(Point startPoint, Point endPoint) : base(startPoint, endPoint)
        {
        }

        protected override void Draw(Graphics g, Pen pen, Point start, Point end)
        {
            g.DrawLine(pen, start, end);
        }
    }

    public class Rect : BoxShape
    {
        public Rect(Point startPoint, Point endPoint) : base(startPoint, endPoint)
        {
        }

        protected override void Draw(Graphics g, Pen pen, Point start, Point end)
        {
            // Uses the top-left corner and a positive size, so either order of the two points
            // draws the same rectangle.
            g.DrawRectangle(pen, Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Abs(end.X - start.X), Math.Abs(end.Y - start.Y));
        }
    }

    public class Ellipse : BoxShape
    {
        public Ellipse(Point startPoint, Point endPoint) : base(startPoint, endPoint)
        {
        }

        protected override void Draw(Graphics g, Pen pen, Point start, Point end)
        {
            g.DrawEllipse(pen, Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Abs(end.X - start.X), Math.Abs(end.Y - start.Y));
        }
    }

    /// <summary>An isosceles triangle standing on the box's bottom edge, its apex at the top middle.</summary>
    public class Triangle : BoxShape
    {
        public Triangle(Point startPoint, Point endPoint) : base(startPoint, endPoint)
        {
        }

        protected override void Draw(Graphics g, Pen pen, Point start, Point end)
        {
            // The apex uses an integer midpoint, so an odd width puts it half a pixel left of
            // centre.
            int left = Math.Min(start.X, end.X);
            int right = Math.Max(start.X, end.X);
            int top = Math.Min(start.Y, end.Y);
            int bottom = Math.Max(start.Y, end.Y);
            g.DrawPolygon(pen, new[] { new Point((left + right) / 2, top), new Point(right, bottom), new Point(left, bottom) });
        }
    }
}
