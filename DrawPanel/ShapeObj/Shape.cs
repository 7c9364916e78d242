using System;
using System.Collections.Generic;
using System.Drawing;

namespace DrawPanel.ShapeObj
{
    /// <summary>
    /// A figure drawn on a DrawPanel. Its picture is drawn once into a transparent bitmap the size
    /// of its bounds (pen width included) and drawn again after a change; the eraser clears
    /// pixels of that picture.
    /// </summary>
    public abstract class Shape : IDisposable
    {
        /// <summary>Half the side of the eraser.</summary>
        private const int EraserRadius = 8;

        protected Point _originPoint;
        protected Bitmap _orignBitmap;
        protected Bitmap _bitmap;
        private Color lineColor = Color.Black;
        private int lineWidth = 1;

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; Reset(); }
        }

        public int LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; Reset(); }
        }

        /// <summary>The rectangle the picture takes on the panel's bitmap.</summary>
        public Rectangle Bounds
        {
            get { return ComputeBounds(); }
        }

        public Bitmap ShapeBitmap
        {
            get
            {
                if (_bitmap == null)
                {
                    DrawShapeBitmap();
                }
                return _bitmap;
            }
        }

        public Rectangle OutBounds
        {
            get { return ComputeOutBounds(); }
        }

        public Region OutRegion
        {
            get { return ComputeOutRegion(); }
        }

        public Rectangle[] BoundCaps
        {
            get { return ComputeOutBoundCaps(); }
        }

        /// <summary>True once the eraser has cleared every pixel of the picture.</summary>
        public bool IsTransparent()
        {
            Bitmap bmp = ShapeBitmap;
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    if (bmp.GetPixel(x, y).A != 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>Clears the picture's pixels along the eraser's path (panel bitmap points).</summary>
        public void Erase(List<Point> points)
        {
            Rectangle bounds = Bounds;
            Bitmap bmp = ShapeBitmap;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                using (Brush clear = new SolidBrush(Color.Transparent))
                {
                    foreach (Point p in points)
                    {
                        g.FillRectangle(clear, p.X - bounds.X - EraserRadius, p.Y - bounds.Y - EraserRadius, 2 * EraserRadius, 2 * EraserRadius);
                    }
                }
            }
        }

        /// <summary>Drops the picture, so that it is drawn again with the current values.</summary>
        public void Reset()
        {
            if (_bitmap != null)
            {
                _bitmap.Dispose();
                _bitmap = null;
            }
        }

        public virtual void Dispose()
        {
            Reset();
            if (_orignBitmap != null)
            {
                _orignBitmap.Dispose();
            }
        }

        /// <summary>Draws the picture into _orignBitmap and a copy into _bitmap.</summary>
        protected abstract void DrawShapeBitmap();

        public abstract bool IsWithin(Point point);

        /// <summary>The index of the handle at the point, or -1.</summary>
        public abstract int CapIndex(Point point);

        public abstract bool IsWithinOutRegion(Point point);

        public abstract void Resize(int capIndex, Point originalPoint, Point destPoint);

        public abstract void Move(Point originalPoint, Point destPoint);

        protected abstract Rectangle ComputeOutBounds();

        protected abstract Rectangle[] ComputeOutBoundCaps();

        protected abstract Region ComputeOutRegion();

        protected abstract Rectangle ComputeBounds();

        protected abstract Rectangle ComputeRefreshBounds();
    }
}
