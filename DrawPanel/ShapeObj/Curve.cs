/*
 * A freehand curve shape built from a list of absolute points. ComputeBounds finds the extreme
 * points, pads them by a margin based on the line width, and records the padded top-left corner in
 * _originPoint. DrawShapeBitmap then shifts every point by that origin and draws a smooth curve
 * through them into a transparent bitmap the size of the bounds. Hit tests use the whole bounding
 * rectangle. The resize, move and handle members do nothing, so the curve has no handles or
 * selection region.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace DrawPanel.ShapeObj
{
    internal class Curve : Shape
    {
        /// <summary>
        /// Holds a reference to the caller's list, so later changes to that list show up in the
        /// next bounds and bitmap computation.
        /// </summary>
        private List<Point> _points;

        public Curve(List<Point> points)
        {
            
            _points = points;
        }
        /// <summary>
        /// 画shape
        /// </summary>
        protected override void DrawShapeBitmap()
        {
            //计算矩形的宽和高。 
            var width = Bounds.Width == 0 ? 1 : Bounds.Width;
            // A zero dimension is raised to 1 because a Bitmap cannot be created with zero width
            // or height.
            var height = Bounds.Height == 0 ? 1 : Bounds.Height;

            var points = new List<Point>();
            foreach (var p in _points)
            {
                // Points are shifted into bitmap coordinates using _originPoint, which
                // ComputeBounds sets. If the bounds were not computed for the current points, the
                // curve is drawn at the wrong offset.
                var x = p.X - _originPoint.X ;
                var y = p.Y - _originPoint.Y;
                points.Add(new Point(x, y));
            }

            _orignBitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            _orignBitmap.MakeTransparent(Color.Transparent);

            //创建Graphics对象画曲线。 
            Graphics g = Graphics.FromImage(_orignBitmap);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.Clear(Color.Transparent);
            {
                //如果点数大于1，则绘制曲线 
                if (points.Count() > 1)
                {
                    // DrawCurve needs at least two points; with fewer, the bitmap stays fully
                    // transparent.
                    Pen pen = new Pen(this.LineColor, this.LineWidth);
                    g.DrawCurve(pen,points.ToArray());
                    pen.Dispose();
                }
                g.Dispose();
                _bitmap = (Bitmap)(_orignBitmap.Clone());
            }
           
        }

        /// <summary>
        /// 点是否在物体的Region中
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override bool IsWithin(Point point)
        {
            // Hit testing uses the whole bounding rectangle, so a point anywhere in the box counts
            // as inside, not only one on the stroke.
            return Bounds.Contains(point);
        }

        /// <summary>
        /// 点是否在顶点位置
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override int CapIndex(Point point)
        {
            // -1 reports that no handle is under the point, since the curve exposes none.
            return -1;
        }
        /// <summary>
        /// 点真否在外接框中
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>

        public override bool IsWithinOutRegion(Point point)
        {
            return Bounds.Contains(point);
        }


        /// <summary>
        /// 改变shape大小
        /// </summary>
        /// <param name="capIndex"></param>
        /// <param name="originalPoint"></param>
        /// <param name="destPoint"></param>
        public override void Resize(int capIndex, Point originalPoint, Point destPoint)
        {
           
        }

        public override void Move(Point originalPoint, Point destPoint)
        {
        }

        /// <summary>
        /// 计算外接轮廓
        /// </summary>
        protected override System.Drawing.Rectangle ComputeOutBounds()
        {
            return this.Bounds;
        }
        /// <summary>
        /// 外接轮廓顶点
        /// </summary>
        /// <returns></returns>
        protected override System.Drawing.Rectangle[] ComputeOutBoundCaps()
        {
            var boundCaps = new Rectangle[0];
            return boundCaps;

           
        }

        protected override System.Drawing.Region ComputeOutRegion()
        {
            return null;
        }
      
        protected override System.Drawing.Rectangle ComputeBounds()
        {
            var topPoint = new Point();
            var bottomPoint = new Point();
            var leftPoint = new Point();
            var rightPoint = new Point();


            var first = true;
            foreach (var p in _points)
            {
                // The first point sets all four extremes, so a point at the origin counts too.
                if (first || topPoint.Y > p.Y)
                {
                    topPoint = p;
                }
                if (first || bottomPoint.Y < p.Y)
                {
                    bottomPoint = p;
                }
                if (first || leftPoint.X > p.X)
                {
                    leftPoint = p;
                }
                if (first || rightPoint.X < p.X)
                {
                    rightPoint = p;
                }
                first = false;
            }

            var radius = 0;
            // The padding covers half the stroke plus one pixel so the pen edge is not clipped. A
            // width of 3 gives (3+1)/2+1 = 3, and a width of 4 gives 4/2+1 = 3.
            if (LineWidth % 2 == 0)
            {
                radius = LineWidth / 2 + 1;
            }
            else
            {
                radius = (LineWidth + 1) / 2 + 1;
            }
            _originPoint = new Point(leftPoint.X - radius, topPoint.Y - radius);
            // Example: the points (10,20), (30,5) and (25,40) with width 3 give origin (7,2) and a
            // 26 by 41 rectangle. An empty list leaves every extreme at (0,0), which gives a
            // square of side 2*radius centred on the coordinate origin.
            return new Rectangle(leftPoint.X - radius, topPoint.Y - radius, rightPoint.X - leftPoint.X + 2 * radius, bottomPoint.Y - topPoint.Y + 2 * radius);
        }




        protected override Rectangle ComputeRefreshBounds()
        {
            return Bounds;
        }

        #region IDisposable 成员
        public void Dispose()
        {
            Reset();
            if (_orignBitmap != null)
            {
                _orignBitmap.Dispose();
            }
            if (_bitmap != null)
            {
                _bitmap.Dispose();
            }
            // This clears the list passed to the constructor, since the field refers to that same
            // object.
            _points.Clear();
        }
        #endregion

    }
}
