/*
 * Keeps a selection rectangle built from two drag points, plus eight 6x6 handle squares centred on
 * its corners and edge midpoints. CreateRectangle turns the two points into a top-left origin and
 * a size. Construction, Resize and Move all rebuild mainRect at origionPoint and then call
 * ComputeCapRects, so the handles follow the current rectangle. Callers hit-test with Contains and
 * GetCapIndex, then pass a handle index and the mouse delta to Resize, or the delta alone to Move.
 */
using System;
using System.Linq;
using System.Drawing;

namespace Doccamera.Forms
{
    class ClipRect
    {
        #region Constant
        /// <summary>
        /// Half the handle side, so subtracting 3 centres each 6-pixel handle on its anchor point;
        /// the size 6 is written literally in ComputeCapRects, so the two values must change
        /// together.
        /// </summary>
        private const int halfCapSize = 3;
        #endregion

        #region  Private variable

        /// <summary>
        /// 主矩形
        /// </summary>
        private Rectangle mainRect;

        /// <summary>
        /// 盖形矩形(8个)
        /// </summary>
        private Rectangle[] capRects;

        /// <summary>
        /// 原始点(起端点)
        /// </summary>
        private Point origionPoint;
        #endregion

        public ClipRect(Point startPoint, Point endPoint)
        {
            // CreateRectangle sets origionPoint as a side effect and must run before
            // ComputeCapRects, which reads mainRect; the array holds exactly eight handles.
            mainRect = CreateRectangle(startPoint, endPoint);
            capRects = new Rectangle[8];
            ComputeCapRects();
        }

        /// <summary>
        /// 计算盖形矩形
        /// </summary>
        private void ComputeCapRects()
        {
            // Handles go clockwise from the top-left corner: 0 top-left, 1 top middle, 2
            // top-right, 3 right middle, 4 bottom-right, 5 bottom middle, 6 bottom-left, 7 left
            // middle; Resize and the panel's cursor choice depend on this order. Example: mainRect
            // (10, 20, 100, 50) gives handle 0 at (7, 17), handle 1 at (57, 17) and handle 4 at
            // (107, 67).
            capRects[0] = new Rectangle(mainRect.X - halfCapSize, mainRect.Y - halfCapSize, 6, 6);

            // Integer division, so an odd width such as 101 puts the midpoint handle at X + 50.
            capRects[1] = new Rectangle(mainRect.X - halfCapSize + mainRect.Width / 2, mainRect.Y - halfCapSize, 6, 6);

            capRects[2] = new Rectangle(mainRect.X - halfCapSize + mainRect.Width, mainRect.Y - halfCapSize, 6, 6);

            capRects[3] = new Rectangle(mainRect.X - halfCapSize + mainRect.Width, mainRect.Y - halfCapSize + mainRect.Height / 2, 6, 6);

            capRects[4] = new Rectangle(mainRect.X - halfCapSize + mainRect.Width, mainRect.Y - halfCapSize + mainRect.Height, 6, 6);

            capRects[5] = new Rectangle(mainRect.X - halfCapSize + mainRect.Width / 2, mainRect.Y - halfCapSize + mainRect.Height, 6, 6);

            capRects[6] = new Rectangle(mainRect.X - halfCapSize, mainRect.Y - halfCapSize + mainRect.Height, 6, 6);

            capRects[7] = new Rectangle(mainRect.X - halfCapSize, mainRect.Y - halfCapSize + mainRect.Height / 2, 6, 6);
        }

        /// <summary>
        /// 创建矩形
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <returns></returns>
        private Rectangle CreateRectangle(Point startPoint, Point endPoint)
        {
            Rectangle rect;

            // Absolute differences keep the size non-negative whatever the drag direction; the
            // branches below only choose which corner becomes the origin.
            int width = Math.Abs(endPoint.X - startPoint.X);
            int height = Math.Abs(endPoint.Y - startPoint.Y);

            //分四种画矩形情况
            if (startPoint.X <= endPoint.X && startPoint.Y <= endPoint.Y)
            {
                // Drag from top-left to bottom-right: the start point is already the top-left
                // corner. Tied coordinates also land here, because every test uses <= or >=.
                origionPoint = startPoint;
                rect = new Rectangle(startPoint.X, startPoint.Y, width, height);
            }
            else if (startPoint.X >= endPoint.X && startPoint.Y >= endPoint.Y)
            {
                // Drag from bottom-right to top-left: the end point is the top-left corner.
                origionPoint = endPoint;
                rect = new Rectangle(endPoint.X, endPoint.Y, width, height);

            }
            else if (startPoint.X <= endPoint.X && startPoint.Y >= endPoint.Y)
            {
                // Drag up and to the right: the left edge comes from the start point and the top
                // edge from the end point.
                origionPoint = new Point(startPoint.X, endPoint.Y);
                rect = new Rectangle(startPoint.X, endPoint.Y, width, height);
            }
            else
            {
                // Remaining case, a drag down and to the left. Example: start (50, 40) and end
                // (10, 80) fail the first three tests, giving origin (10, 40) and rectangle (10,
                // 40, 40, 40).
                origionPoint = new Point(endPoint.X, startPoint.Y);
                rect = new Rectangle(endPoint.X, startPoint.Y, width, height);
            }

            return rect;
        }

        #region Public Properties
        /// <summary>
        /// The x-coordinate of the upper-left corner.
        /// </summary>
        public int X
        {
            // origionPoint is updated together with mainRect on every change, so X and Y always
            // equal mainRect.X and mainRect.Y.
            get { return origionPoint.X; }
        }

        /// <summary>
        /// The y-coordinate of the upper-left corner.
        /// </summary>
        public int Y
        {
            get { return origionPoint.Y; }
        }

        /// <summary>
        /// The width
        /// </summary>
        public int Width
        {
            get { return mainRect.Width; }
        }

        /// <summary>
        /// the height.
        /// </summary>
        public int Height
        {
            get { return mainRect.Height; }
        }

        /// <summary>
        /// The main rectangle.
        /// </summary>
        public Rectangle MainRect
        {
            get { return mainRect; }
        }

        /// <summary>
        /// The cap rectangles.
        /// </summary>
        public Rectangle[] CapRects
        {
            // Returns the field's own array; ComputeCapRects rewrites its elements, so a held
            // reference sees the handles move after each Resize or Move.
            get { return capRects; }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Determines whether the specified point is contained within the main rectangle.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool Contains(Point point)
        {
            return mainRect.Contains(point);
        }

        /// <summary>
        /// Returns the index of the cap rectangle which contained the specified point,if not contained
        /// returns -1.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public int GetCapIndex(Point point)
        {
            int index = -1;
            // Scans in index order and stops at the first hit, so where handles overlap on a
            // rectangle under 6 pixels per side, the lower index wins.
            for (int i = 0; i < capRects.Count(); i++)
            {
                if (capRects[i].Contains(point))
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Resizes the main rectangle and caps rectangle.
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="index"></param>
        public void Resize(Point startPoint, Point endPoint, int index)
        {
            // These are deltas from the previous mouse position, so the caller must pass the last
            // processed point as startPoint on every call.
            int widthChanged = endPoint.X - startPoint.X;
            int heightChanged = endPoint.Y - startPoint.Y;

            if (index == 0)
            {
                // Top-left handle: the origin follows the mouse and the size shrinks by the same
                // amount, which keeps the bottom-right corner fixed. Example: (10, 20, 100, 50)
                // with delta (+5, +3) becomes (15, 23, 95, 47).
                origionPoint.X = origionPoint.X + widthChanged;
                origionPoint.Y = origionPoint.Y + heightChanged;
                mainRect = new Rectangle(origionPoint.X, origionPoint.Y, mainRect.Width - widthChanged, mainRect.Height - heightChanged);
            }
            else if (index == 1)
            {
                // Top-middle handle: only the top edge moves, and horizontal movement is ignored.
                origionPoint.Y = origionPoint.Y + heightChanged;
                mainRect = new Rectangle(origionPoint.X, origionPoint.Y, mainRect.Width, mainRect.Height - heightChanged);
            }
            else if (index == 2)
            {
                origionPoint.Y = origionPoint.Y + heightChanged;
                // Top-right handle: the top edge moves with the origin, and the right edge moves
                // out by the X delta.
                mainRect = new Rectangle(origionPoint.X, origionPoint.Y, mainRect.Width + widthChanged, mainRect.Height - heightChanged);
            }
            else if (index == 3)
            {
                // Handles 3, 4 and 5 leave the origin alone and only add the delta to the size.
                mainRect = new Rectangle(origionPoint.X, origionPoint.Y, mainRect.Width + widthChanged, mainRect.Height);
            }
            else if (index == 4)
            {
                mainRect = new Rectangle(origionPoint.X, origionPoint.Y, mainRect.Width + widthChanged, mainRect.Height + heightChanged);
            }
            else if (index == 5)
            { mainRect = new Rectangle(origionPoint.X, origionPoint.Y, mainRect.Width, mainRect.Height + heightChanged); }
            else if (index == 6)
            {
                origionPoint.X = origionPoint.X + widthChanged;
                // Bottom-left handle: the left edge moves with the origin while the bottom edge
                // follows the Y delta.
                mainRect = new Rectangle(origionPoint.X, origionPoint.Y, mainRect.Width - widthChanged, mainRect.Height + heightChanged);
            }
            else if (index == 7)
            {
                origionPoint.X = origionPoint.X + widthChanged;
                // Left-middle handle: only the left edge moves, and vertical movement is ignored.
                mainRect = new Rectangle(origionPoint.X, origionPoint.Y, mainRect.Width - widthChanged, mainRect.Height);
            }

            // Nothing here limits the size, so dragging a handle past the opposite edge gives a
            // zero or negative width or height. An index outside 0 to 7 leaves the rectangle as it
            // was before the handles are recomputed.
            ComputeCapRects();
        }

        /// <summary>
        /// Moves the main rectangle and caps rectangle
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        public void Move(Point startPoint, Point endPoint)
        {
            int widthChanged = endPoint.X - startPoint.X;
            int heightChanged = endPoint.Y - startPoint.Y;

            // Shifts the origin by the delta and keeps the size, so the whole box and its handles
            // translate together.
            origionPoint.X = origionPoint.X + widthChanged;
            origionPoint.Y = origionPoint.Y + heightChanged;

            mainRect = new Rectangle(origionPoint.X, origionPoint.Y, mainRect.Width, mainRect.Height);

            ComputeCapRects();
        }
        #endregion
    }
}
