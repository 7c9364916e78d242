using System.Drawing;
using System.Drawing.Imaging;

namespace DrawPanel.ShapeObj
{
    /// <summary>Text written with the text tool: the box's content in its font and the pen colour.</summary>
    public class Text : BoxShape
    {
        private string content;
        private Font font;

        public Text(string content, Font font, Point point, Size size)
            : base(point, point + size)
        {
            this.content = content;
            this.font = font;
        }

        protected override void Draw(Graphics g, Pen pen, Point start, Point end)
        {
            using (Brush brush = new SolidBrush(LineColor))
            {
                g.DrawString(content, font, brush, new RectangleF(start.X, start.Y, end.X - start.X, end.Y - start.Y));
            }
        }
    }
}
