/*
 * Renders one Shape onto a caller's Graphics by drawing the shape's prebuilt bitmap at its bounds
 * location. When Selected is true, selection decorations are layered on top. The tool keeps the
 * shape it was built with and a selection flag set through Selected. draw reads the shape's cached
 * OutRegion, OutBounds and BoundCaps rather than computing any geometry itself.
 */
using DrawPanel.ShapeObj;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace DrawPanel
{
    public class DrawShapeTool 
    {
        protected bool _selected;
        protected Shape _shape;
        public DrawShapeTool(Shape shape)
        {
            _shape = shape;
        }

        public void draw(Graphics g)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            Pen pen = new Pen(_shape.LineColor, _shape.LineWidth);
            g.DrawImage(_shape.ShapeBitmap, _shape.Bounds.Location);
            // Curves and text get no selection decorations, so even when selected they show only
            // their bitmap.
            if (_selected && !(this._shape is Curve) && !(this._shape is Text))
            {
                if (_shape.OutRegion != null)
                {
                    var brush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal, Color.Gray, Color.White);
                    g.FillRegion(brush,_shape.OutRegion);
                    brush.Dispose();
                }
                if (!_shape.OutBounds.IsEmpty)
                {
                    var pen1 = new Pen(Color.Black);
                    pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                    g.DrawRectangle(pen1, _shape.OutBounds);
                    pen1.Dispose();
                }
                //顶点
                var rects = _shape.BoundCaps;
                // Shapes with no resize handles return an empty array, which skips this fill.
                if (rects.Length > 0)
                {
                    // Handles are filled in semi-transparent blue so the shape underneath stays
                    // visible.
                    var brush = new System.Drawing.SolidBrush(Color.FromArgb(150,0,0,200));
                    g.FillRectangles(brush, rects);
                    brush.Dispose();
                }
                
            }
            pen.Dispose();
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Selected
        {
            set
            {
                _selected = value;
            }
            get
            {
                return _selected;
            }
        }
    }
}
