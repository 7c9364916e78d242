/*
 * Shows one image, or a blank white 1024x768 canvas, inside a scaled and movable picture box. On
 * it the user can draw lines, rectangles, ellipses, triangles, free curves and text, erase along a
 * stroke, and select, move or resize shapes. Three bitmaps hold the state: _originBitmap is the
 * unmarked image, _displayBitmap is that image with every committed shape in _shapeList, and
 * _resizeBitmap is the image with every shape except the one being dragged. The picture box mouse
 * handlers convert positions to bitmap coordinates and branch on the current tool in
 * _drawToolInfo. They either show a temporary clone as a preview or draw into _displayBitmap on
 * commit. btnBlank_Click or InitForImage must run before any drawing, since they create the
 * picture box, the bitmaps and the text box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DrawForm;
using ScanManage.Draw;
using DrawPanel.ShapeObj;
using System.Drawing.Imaging;

namespace DrawPanel
{
    public partial class DrawPanel : UserControl
    {
        /// <summary>
        /// Stores the panel number shown in lblNo and the tool settings object, starts with an
        /// empty shape list and builds the eraser cursor; no picture box or bitmap exists yet at
        /// this point.
        /// </summary>
        public DrawPanel(int no, ref DrawToolInfo drawToolInfo)
        {
            InitializeComponent();

            _no = no;
            _drawToolInfo = drawToolInfo;
            _shapeList = new List<Shape>();

            this.lblNo.Text = _no.ToString();
            // The cursor is built from an icon handle of a bitmap copy. The copy is kept and
            // disposed in DrawPanel_Disposed, with the cursor.
            using (Icon eraser = Resource.eraser)
                this._eraserBmp = eraser.ToBitmap();
            this._earserCursor = new Cursor(this._eraserBmp.GetHicon());

            this.Disposed += new EventHandler(DrawPanel_Disposed);
        }

        /// <summary>
        /// Frees the bitmaps and the eraser cursor when the control is disposed; the bitmap fields
        /// stay null until an image or blank canvas is created, hence the null checks. The cursor
        /// is released together with the bitmap it was built from.
        /// </summary>
        void DrawPanel_Disposed(object sender, EventArgs e)
        {
            if (_displayBitmap != null)
            {
                _displayBitmap.Dispose();
            }
            if (_eraserBmp != null)
            {
                _eraserBmp.Dispose();
                _earserCursor.Dispose();
            }
            if (_originBitmap != null)
            {
                _originBitmap.Dispose();
            }
            if (_resizeBitmap != null)
            {
                _resizeBitmap.Dispose();
            }
        }

        /// <summary>
        /// 清除List中的图形
        /// </summary>
        public void ClearShapes()
        {
            // Disposes every shape from the end of the list, then empties the list in one step;
            // Redraw then rebuilds the view from the unmarked image, and does nothing if no
            // picture box exists yet.
            for (var i = _shapeList.Count - 1; i >= 0; i--)
            {
                var shape = _shapeList[i];

                shape.Dispose();
            }

            _shapeList.Clear();

            Redraw();
        }

        /// <summary>
        /// 缩放值（10-800，图片原始大小缩放100）
        /// </summary>
        public int ZoomValue
        {
            // Sizes the picture box from _displayBitmap and the given percentage, then centers it
            // in panel1; the value is stored as given and an image must already be loaded.
            // Example: a 1024x768 bitmap at 50 gives a 512x384 box placed at ((342-512)/2,
            // (272-384)/2) = (-85, -56) in a 342x272 panel.
            set
            {
                _zoomValue = value;
                _pictureBox.Width = _displayBitmap.Width * _zoomValue / 100;
                _pictureBox.Height = _displayBitmap.Height * _zoomValue / 100;
                this._pictureBox.Left = (this.panel1.Width - this._pictureBox.Width) / 2;
                this._pictureBox.Top = (this.panel1.Height - this._pictureBox.Height) / 2;
            }
            get
            {
                return _zoomValue;
            }
        }

        /// <summary>
        ///  窗体载入
        /// </summary>
        private void DrawPanel_Load(object sender, EventArgs e)
        {
            // Centers the blank-canvas button, puts the image button 5 pixels below it and moves
            // the number label to the bottom-right corner; panel1_ClientSizeChanged repeats this
            // layout whenever the size changes.
            this.btnBlank.Left = (this.Width - this.btnBlank.Width) / 2;
            this.btnBlank.Top = (this.Height - this.btnBlank.Height) / 2;
            this.btnSelImage.Left = (this.Width - this.btnSelImage.Width) / 2;
            this.btnSelImage.Top = this.btnBlank.Top + this.btnBlank.Height + 5;
            this.lblNo.Left = this.Width - this.lblNo.Width;
            this.lblNo.Top = this.Height - this.lblNo.Height;
        }

        /// <summary>
        /// 新建白板
        /// </summary>
        private void btnBlank_Click(object sender, EventArgs e)
        {
            this.btnBlank.Visible = false;
            this.btnSelImage.Visible = false;
            // Builds the unmarked base image: a fixed 1024x768 canvas filled with white.
            _originBitmap = new Bitmap(1024, 768, PixelFormat.Format32bppRgb);
            _originBitmap.MakeTransparent(Color.White);
            Graphics g = Graphics.FromImage(_originBitmap);
            g.Clear(Color.White);
            g.Dispose();
            
            // Shapes are only ever drawn into this clone, so Redraw can always rebuild the view
            // from the untouched _originBitmap.
            _displayBitmap = (Bitmap)_originBitmap.Clone();
            
            _pictureBox = new PictureBox();
            _pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            // Sets _zoomValue to the fit-to-panel percentage and centers the box; see
            // setPictrueBoxSizePos.
            setPictrueBoxSizePos(_displayBitmap.Width, _displayBitmap.Height);
            _pictureBox.Image = _displayBitmap;
            _pictureBox.MouseDown += new MouseEventHandler(_pictureBox_MouseDown);
            _pictureBox.MouseMove += new MouseEventHandler(_pictureBox_MouseMove);
            _pictureBox.MouseUp += new MouseEventHandler(_pictureBox_MouseUp);
            _pictureBox.MouseWheel += new MouseEventHandler(_pictureBox_MouseWheel);
            this.panel1.Controls.Add(this._pictureBox);

            // The text box is parented to the picture box, so it can only be created once the box
            // exists.
            this.InitDrawTextBox();


            this.focusPanel();
        }

        /// <summary>
        /// Zooms by about a tenth of the current value per wheel event and shifts the box so the
        /// bitmap pixel under the cursor stays under it. Events outside the box's client area are
        /// ignored.
        /// </summary>
        private void _pictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            if (!_pictureBox.ClientRectangle.Contains(point))
            {
                return;
            }
            var tmpzoom = _zoomValue;
            int delta = e.Delta;  //获取滚轮滚动值 
            decimal deciZoom = new decimal(0);
            if (delta > 0)
            {
                // The step is round(zoom / 10) with decimal rounding to even: 100 becomes 110,
                // then 121, then 133; at 25 the step 2.5 rounds to 2, giving 27. Zooming in is
                // capped at 800.
                deciZoom = Math.Round(new decimal(_zoomValue) / new decimal(10));
                _zoomValue = _zoomValue + Convert.ToInt32(deciZoom);
                if (_zoomValue > 800)
                {
                    _zoomValue = 800;
                }
            }
            else if (delta < 0)
            {
                // Zooming out subtracts the same step and the result is clamped to at least 20.
                deciZoom = Math.Round(new decimal(_zoomValue) / new decimal(10));
                _zoomValue = _zoomValue - Convert.ToInt32(deciZoom);
                if (_zoomValue < 20)
                {
                    _zoomValue = 20;
                }
            }

            #region 图形控件缩放
            // imgX and imgY are the bitmap pixel under the cursor; moveX and moveY are where that
            // pixel lands in the box after scaling by mul = new zoom / old zoom. Shifting the box
            // by the difference keeps the pixel under the cursor. Example: cursor at X 100, zoom
            // 100 to 110, mul 1.1, mx 110, so the box moves 10 pixels left.
            int imgX = (point.X * _originBitmap.Width / _pictureBox.Width);
            int imgY = (point.Y * _originBitmap.Height / _pictureBox.Height);
            decimal mul = decimal.Divide(_zoomValue, tmpzoom);
            var moveX = decimal.Divide(decimal.Multiply(decimal.Multiply(imgX, _pictureBox.Width), mul), _originBitmap.Width);
            var moveY = decimal.Divide(decimal.Multiply(decimal.Multiply(imgY, _pictureBox.Height), mul), _originBitmap.Height);
            int mx = decimal.ToInt32(decimal.Round(moveX));
            int my = decimal.ToInt32(decimal.Round(moveY));
            _pictureBox.Location = new Point(_pictureBox.Location.X-(mx - point.X), _pictureBox.Location.Y-(my - point.Y));
            // The new box size comes from _originBitmap and the new zoom, for example 1024 wide at
            // 110 gives 112640 / 100 = 1126.
            int picX = _originBitmap.Width * _zoomValue / 100;
            int picY = _originBitmap.Height * _zoomValue / 100;
            _pictureBox.Width = picX;
            _pictureBox.Height = picY;
            #endregion

            // Publishes the new zoom to the tool settings.
            _drawToolInfo.ZoomValue = _zoomValue;
        }

        /// <summary>
        /// 拽图像初始化其它工作
        /// </summary>
        public void InitForImage(Bitmap bitmap)
        {
            // Takes the given bitmap as the new unmarked image and disposes the previous original
            // and display bitmaps. Shapes already in _shapeList are kept and are drawn onto the
            // new image at the next Redraw.
            if (_originBitmap != null)
                _originBitmap.Dispose();
            _originBitmap = bitmap;

            if (_displayBitmap != null)
                _displayBitmap.Dispose();
            _displayBitmap = (Bitmap)_originBitmap.Clone();

            //如果没有白板才初始化
            if (_pictureBox == null)
            {
                // Only a new picture box is fitted to the image and given the mouse handlers; a
                // box that already exists keeps its current size, position and zoom.
                _pictureBox = new PictureBox();
                _pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                setPictrueBoxSizePos(_displayBitmap.Width, _displayBitmap.Height);
                _pictureBox.MouseDown += new MouseEventHandler(_pictureBox_MouseDown);
                _pictureBox.MouseMove += new MouseEventHandler(_pictureBox_MouseMove);
                _pictureBox.MouseUp += new MouseEventHandler(_pictureBox_MouseUp); 
                _pictureBox.MouseWheel += new MouseEventHandler(_pictureBox_MouseWheel); 
                this.panel1.Controls.Add(this._pictureBox);
            }
            _pictureBox.Image = _displayBitmap;

            // The text box is created only once, with the first picture box.
            if (this.rtbText == null)
            {
                this.InitDrawTextBox();
            }
            this.focusPanel();
        }

        /// <summary>
        /// 选择图像
        /// </summary>
        private void btnSelImage_Click(object sender, EventArgs e)
        {
            // Lets the user pick a jpg, png or bmp file; cancelling leaves the panel unchanged,
            // with both buttons still visible.
            OpenFileDialog ofDialog = new OpenFileDialog();
            ofDialog.Filter = "jpg|*.jpg|png|*.png|bmp|*.bmp";

            var dResult = ofDialog.ShowDialog(this);

            if (dResult == DialogResult.OK)
            {
                _imageFile = ofDialog.FileName;
                this.btnBlank.Visible = false;
                this.btnSelImage.Visible = false;

                // The file is copied into a new 32-bit ARGB bitmap of the same size so the loaded
                // image can be disposed right away; the copy becomes the unmarked original through
                // InitForImage.
                var image = (Bitmap)Bitmap.FromFile(_imageFile);
                var width = image.Width;
                var height = image.Height;

                var bitMap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                var gph = Graphics.FromImage(bitMap);
                gph.DrawImage(image, new Rectangle(0, 0, width, image.Height), new Rectangle(0, 0, width, height), GraphicsUnit.Pixel);
                gph.Dispose();
                image.Dispose();

                InitForImage(bitMap);
            }
        }

        /// <summary>
        /// 初始化编辑框
        /// </summary>
        private void InitDrawTextBox()
        {
            // Creates the text tool's rich text box, hidden until a TEXT press, with a single
            // border, no scroll bars and URL detection off. It is a child of the picture box, so
            // its Location is in box coordinates and is converted with TransformPictrueBoxPoint
            // when the text is committed.
            rtbText = new DrawRichTextBox();
            rtbText.Visible = false;
            rtbText.Parent = this._pictureBox;
            rtbText.BorderStyle = BorderStyle.FixedSingle;
            rtbText.ImeMode = ImeMode.On;
            rtbText.DetectUrls = false;
            rtbText.ScrollBars = RichTextBoxScrollBars.None;
            this.rtbText.ContentsResized += new ContentsResizedEventHandler(rtbText_ContentsResized);
            this.rtbText.LostFocus += new EventHandler(rtbText_LostFocus);
        }

        #region 鼠标操作
        /// <summary>
        /// When the text box loses focus, non-empty text becomes a Text shape. It is drawn into
        /// _displayBitmap and added to the list, at the box position converted to bitmap
        /// coordinates and with the box's own size. The box is then hidden.
        /// </summary>
        private void rtbText_LostFocus(object sender, EventArgs e)
        {
            if (rtbText.Text != "")
            {
                var textShape = CreateTextShape(rtbText.Text, _drawToolInfo.TextFont, TransformPictrueBoxPoint(rtbText.Location), rtbText.Size);
                DrawShape(textShape);
                AddShapeToList(textShape);
                rtbText.Text = "";
            }
            rtbText.Visible = false;
        }

        private void rtbText_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
            // Grows the box to the content height plus 10 pixels, because scroll bars are turned
            // off.
            rtbText.Height = e.NewRectangle.Height + 10;
        }

        /// <summary>
        /// 鼠标按下操作（按下、拖动、释放）
        /// </summary>
        private void _pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Any press in the picture box makes this panel current. The point is then converted
            // to bitmap coordinates for shape work, while e.Location stays in box coordinates for
            // panning and for placing the text box.
            this.focusPanel();

            var point = TransformPictrueBoxPoint(e.Location);

            if (e.Button == MouseButtons.Left)
            {
                #region
                // A left press first commits any pending text, the same way rtbText_LostFocus
                // does.
                if (rtbText.Text != "")
                {
                    var textShape = CreateTextShape(rtbText.Text, _drawToolInfo.TextFont, TransformPictrueBoxPoint(rtbText.Location), rtbText.Size);
                    DrawShape(textShape);
                    AddShapeToList(textShape);
                    rtbText.Text = "";
                }
                #endregion;

                //如果单击了选择图形
                if (_selectedShape != null)
                {
                    // _resizeIndex was set by ShowSelectedShapeCursor while hovering. A handle
                    // index starts a resize, -2 (inside the outer region) starts a move, and
                    // anything else deselects. Both drag cases snapshot the other shapes into
                    // _resizeBitmap and return, so no tool below acts on this press.
                    if ((_resizeIndex != -1) && (_resizeIndex != -2))
                    {
                        _originalPoint = point;
                        _shapeResize = true;
                        this.InitResize(_selectedShape);
                        return;
                    }
                    else if (_resizeIndex == -2)
                    {
                        _originalPoint = point;
                        _shapeMove = true;
                        this.InitResize(_selectedShape);
                        return;
                    }
                    else
                    {
                        // Shows the shape without its selection marks before the selection is
                        // cleared.
                        this.RefreshSelectShape(_selectedShape, false);
                        _selectedShape = null;
                    }
                }

                //如果当前不是文本工具
                if (_drawToolInfo.SelectTool != SelectShapeType.TEXT)
                {
                    rtbText.Visible = false;
                }

                //如果当前选择的是移动工具
                if (_drawToolInfo.SelectTool == SelectShapeType.SELECT)
                {
                    // Panning records the grab point in box coordinates; MouseMove shifts the box
                    // by the offset from it.
                    _picOriginalPoint = e.Location;
                    _picMove = true;
                    this._pictureBox.Focus(); //获取焦点
                }

                    //如果当前选择的是选择图形工具
                if (_drawToolInfo.SelectTool == SelectShapeType.SELECT_SHAPE)
                {
                    // Picks the first matching shape in list order, which is the oldest one
                    // containing the point; curves and text are never selected.
                    foreach (Shape shape in _shapeList)
                    {
                        if (shape.IsWithin(point) && (!(shape is Curve)) && (!(shape is global::DrawPanel.ShapeObj.Text)))
                        {
                            _selectedShape = shape;
                            break;
                        }
                    }
                    if (_selectedShape != null)
                    {
                        this.RefreshSelectShape(_selectedShape,true);
                    }
                }
                //画线工具
                if (_drawToolInfo.SelectTool == SelectShapeType.LINE
                    || _drawToolInfo.SelectTool == SelectShapeType.RECT
                    || _drawToolInfo.SelectTool == SelectShapeType.ELLIPSE
                    || _drawToolInfo.SelectTool == SelectShapeType.TRIANGLE)
                {
                    // The two-point tools keep the press point as the anchor; MouseMove previews
                    // from it and MouseUp commits from it.
                    _originalPoint = point;
                    _drawMove = true;
                }
                if (_drawToolInfo.SelectTool == SelectShapeType.CURVE)
                {
                    _originalPoint = point;
                    _drawMove = true;
                    // The curve path starts with the press point and grows on each move.
                    _curvePoints.Add(point);
                }
                if (_drawToolInfo.SelectTool == SelectShapeType.TEXT)
                {
                    _originalPoint = point;
                    _drawMove = true;

                    rtbText.Text = "";
                    rtbText.Font = _drawToolInfo.TextFont;
                    // Places the text box 3 pixels up and left of the click, at most 200 pixels
                    // wide or as wide as the space left to the box's right edge. Example: a click
                    // at X 450 in a 600-wide box gives a width of 600 - 447 = 153.
                    rtbText.Location = new Point(e.Location.X - 3, e.Location.Y - 3);
                    rtbText.Width = _pictureBox.Width - rtbText.Location.X >= 200 ? 200 : _pictureBox.Width - rtbText.Location.X;
                    rtbText.Height = rtbText.Font.Height + 10;
                    rtbText.Visible = true;
                    rtbText.BringToFront();
                    rtbText.Invalidate();
                }
                if (_drawToolInfo.SelectTool == SelectShapeType.ERASER)
                {
                    _originalPoint = point;
                    // An eraser stroke starts a short trail of points that MouseMove passes to
                    // every shape.
                    _eraseMove = true;
                    _eraserPoints.Add(point);
                }
            }
        }

        private void _pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Converted once here; every branch below except panning works in bitmap coordinates.
            Point point = TransformPictrueBoxPoint(e.Location);

            #region 改变为橡皮擦光标
            // The cursor is set on every move, so it follows tool changes without a press.
            if (_drawToolInfo.SelectTool == SelectShapeType.ERASER)
            {
                _pictureBox.Cursor = _earserCursor;
            }
            else
            {
                _pictureBox.Cursor = Cursors.Default;
            }
            #endregion

            //如果当前选择的是移动工具
            if (_drawToolInfo.SelectTool == SelectShapeType.SELECT)
            {
                if (_picMove)
                {
                    // e is relative to the box, which moves with the cursor, so e minus the grab
                    // point is the offset since the previous move.
                    _pictureBox.Left += Convert.ToInt32(e.X - _picOriginalPoint.X);
                    _pictureBox.Top += Convert.ToInt32(e.Y - _picOriginalPoint.Y);
                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.SELECT_SHAPE)
            {
                if (_selectedShape != null)
                {
                    if (_shapeResize)
                    {
                        // Applies the step from the previous point, then stores the current one so
                        // each move passes only its own step. The preview is drawn over
                        // _resizeBitmap.
                        _selectedShape.Resize(_resizeIndex, _originalPoint, point);
                        _originalPoint = point;
                        this.DrawResizingShape(_selectedShape);
                    }
                    else if (_shapeMove)
                    {
                        _selectedShape.Move(_originalPoint, point);
                        _originalPoint = point;
                        this.DrawResizingShape(_selectedShape);
                    }
                    else
                    {
                        // With no drag under way, hovering sets _resizeIndex and the cursor for
                        // the next press.
                        this.ShowSelectedShapeCursor(point);
                    }

                }
                else
                {
                    // Without a selection there is no handle, so any earlier index is cleared.
                    _resizeIndex = -1;
                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.LINE)
            {
                if (_drawMove)
                {
                    // Each move builds a throwaway shape from the anchor, previews it on a clone
                    // of _displayBitmap and disposes it; nothing enters the list before MouseUp.
                    Shape line = CreateLine(_originalPoint, point);

                    this.DrawTempShape(line);
                    line.Dispose();
                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.RECT)
            {
                if (_drawMove)
                {
                    Shape rect = CreateRect(_originalPoint, point);
                    this.DrawTempShape(rect);
                    rect.Dispose();
                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.ELLIPSE)
            {
                if (_drawMove)
                {
                    Shape ellipse = CreateEllipse(_originalPoint, point);
                    this.DrawTempShape(ellipse);
                    ellipse.Dispose();

                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.TRIANGLE)
            {
                if (_drawMove)
                {
                    Shape triangle = CreateTriangle(_originalPoint, point);
                    this.DrawTempShape(triangle);
                    triangle.Dispose();
                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.CURVE)
            {
                if (_drawMove)
                {
                    // The preview curve gets the whole path collected so far.
                    _curvePoints.Add(point);
                    Shape curve = CreateCurve(_curvePoints);
                    this.DrawTempShape(curve);
                    curve.Dispose();
                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.ERASER)
            {
                if (_eraseMove)
                {
                    // Keeps the trail short: once it holds more than 10 points, the oldest 90%,
                    // rounded down, are dropped. Example: 11 points lose 9, leaving 2, and adding
                    // the new point makes 3.
                    if (_eraserPoints.Count > 10)
                    {
                        int count = (int)Math.Floor(_eraserPoints.Count * 0.9);
                        _eraserPoints.RemoveRange(0, count);
                    }
                    _eraserPoints.Add(point);
                    foreach (Shape shape in _shapeList)
                    {
                        // Every shape erases along the trail. Shapes left empty are then disposed
                        // and removed, and the view is rebuilt from the unmarked image.
                        shape.Erase(_eraserPoints);
                    }
                    RemoveEmptyShape();
                    this.Redraw();
                }
            }
        }

        private void _pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Converted as in MouseMove, so the committed points match the previews.
            Point point = TransformPictrueBoxPoint(e.Location);

            //如果当前选择的是移动工具
            if (_drawToolInfo.SelectTool == SelectShapeType.SELECT)
            {
                // Ends panning; panel1_Paint rebuilds the view again once this flag is false.
                _picMove = false;
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.SELECT_SHAPE)
            {
                if (_selectedShape != null)
                {
                    if (_shapeResize)
                    {
                        _shapeResize = false;
                        // Applies the last step from the final move point to the release point,
                        // then writes the shape into _resizeBitmap and _displayBitmap.
                        _selectedShape.Resize(_resizeIndex, _originalPoint, point);
                        this.DrawResizedShape(_selectedShape);
                    }
                    else if (_shapeMove)
                    {
                        _shapeMove = false;
                        _selectedShape.Move(_originalPoint, point);
                        this.DrawResizedShape(_selectedShape);
                    }
                }
                // Clears the handle index, so the next press deselects unless hovering sets the
                // index again.
                _resizeIndex = -1;
                _pictureBox.Cursor = Cursors.Default;
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.LINE)
            {
                if (_drawMove)
                {
                    // A press and release at the same bitmap point creates no shape. Because
                    // points are converted, at zoom 200 a move from box X 10 to 11 maps to 5 both
                    // times and is dropped.
                    if (_originalPoint.Equals(point))
                    {
                        _drawMove = false;
                        return;
                    }
                    Shape line = CreateLine(_originalPoint, point);
                    // Commits the shape: it is drawn straight into _displayBitmap and kept in the
                    // list for later redraws and erasing.
                    this.DrawShape(line);
                    this.AddShapeToList(line);
                    _drawMove = false;
                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.RECT)
            {
                if (_drawMove)
                {
                    if (_originalPoint.Equals(point))
                    {
                        _drawMove = false;
                        return;
                    }
                    Shape rect = CreateRect(_originalPoint, point);
                    this.DrawShape(rect);
                    this.AddShapeToList(rect);
                    _drawMove = false;
                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.ELLIPSE)
            {
                if (_drawMove)
                {
                    if (_originalPoint.Equals(point))
                    {
                        _drawMove = false;
                        return;
                    }
                    Shape ellipse = CreateEllipse(_originalPoint, point);
                    this.DrawShape(ellipse);
                    this.AddShapeToList(ellipse);
                    _drawMove = false;
                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.TRIANGLE)
            {
                if (_drawMove)
                {
                    if (_originalPoint.Equals(point))
                    {
                        _drawMove = false;
                        return;
                    }
                    Shape triangle = CreateTriangle(_originalPoint, point);
                    this.DrawShape(triangle);
                    this.AddShapeToList(triangle);
                    _drawMove = false;
                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.CURVE)
            {
                if (_drawMove)
                {
                    // A curve is committed even from a single click. It keeps a copy of the point
                    // list, which is cleared for the next curve.
                    Shape curve = CreateCurve(new List<Point>(_curvePoints));
                    this.DrawShape(curve);
                    this.AddShapeToList(curve);
                    _drawMove = false;
                    _curvePoints.Clear();
                }
            }
            else if (_drawToolInfo.SelectTool == SelectShapeType.ERASER)
            {
                if (_eraseMove)
                {
                    // Ends the stroke; the next press starts a new trail.
                    _eraseMove = false;
                    _eraserPoints.Clear();
                }
            }
        }
        #endregion

        #region 画图形
        /// <summary>
        /// 拽图像设置指定图像尺寸
        /// </summary>
        private void setPictrueBoxSizePos(int imageWidth, int imageHeight)
        {
            // Fits the image into panel1 while keeping its aspect ratio, sets _zoomValue to the
            // fitting percentage clamped to 10..800, and centers the box. The cross-multiplied
            // test makes height the limit when the panel is relatively wider than the image.
            int pw = this.panel1.Width;
            int ph = this.panel1.Height;

            if (pw * imageHeight >= ph * imageWidth)
            {
                _zoomValue = ph * 100 / imageHeight;
                if (_zoomValue > 800)
                {
                    _zoomValue = 800;
                }
                else if (_zoomValue < 10)
                {
                    _zoomValue = 10;
                }

                _pictureBox.Width = _zoomValue * imageWidth / 100;
                _pictureBox.Height = _zoomValue * imageHeight / 100;
            }
            else
            {
                // Example: a 1024x768 image in a 342x272 panel gives 342*768 = 262656, which is
                // less than 272*1024 = 278528, so width limits. The zoom is 34200/1024 = 33, the
                // box is 337x253 and it sits at (2, 9).
                _zoomValue = pw * 100 / imageWidth;
                if (_zoomValue > 800)
                {
                    _zoomValue = 800;
                }
                else if (_zoomValue < 10)
                {
                    _zoomValue = 10;
                }

                _pictureBox.Width = _zoomValue * imageWidth / 100;
                _pictureBox.Height = _zoomValue * imageHeight / 100;
            }

            this._pictureBox.Left = (pw - this._pictureBox.Width) / 2;
            this._pictureBox.Top = (ph - this._pictureBox.Height) / 2;
        }

        /// <summary>
        /// 复制一个原始图片拷贝当Resize用
        /// </summary>
        /// <param name="shape"></param>
        private void InitResize(Shape shape)
        {
            // Builds _resizeBitmap as the unmarked image plus every shape except the given one,
            // disposing the previous copy first; it stays the fixed background while that shape is
            // dragged.
            if (this._resizeBitmap != null)
            {
                this._resizeBitmap.Dispose();
            }
            this._resizeBitmap = (Bitmap)this._originBitmap.Clone();
            var g = Graphics.FromImage(_resizeBitmap);

            //先画其他工具
            foreach (Shape shapeTmp in _shapeList)
            {
                if (shapeTmp != shape)
                {
                    var drawTool = new DrawShapeTool(shapeTmp);
                    drawTool.draw(g);
                }
            }

            g.Dispose();
        }

        /// <summary>
        /// 改变工具时画图形（正在Resize的图形）
        /// </summary>
        /// <param name="shape"></param>
        private void DrawResizingShape(Shape shape)
        {
            // Each frame starts from a fresh clone of _resizeBitmap, so earlier positions of the
            // dragged shape never remain; the shape is drawn with its selection marks.
            Bitmap tempBmp = (Bitmap)this._resizeBitmap.Clone();

            //画当前工具
            Graphics tempg = Graphics.FromImage(tempBmp);
            var tmpDrawTool = new DrawShapeTool(shape);
            tmpDrawTool.Selected = true;
            tmpDrawTool.draw(tempg);
            tempg.Dispose();

            // Disposes the previous image only when it is a temporary clone; _displayBitmap and
            // _resizeBitmap belong to their fields.
            if (_pictureBox.Image != _displayBitmap && _pictureBox.Image != _resizeBitmap)
                _pictureBox.Image.Dispose();
            _pictureBox.Image = tempBmp;
        }

        /// <summary>
        /// 拉伸完之后把图片画到resize的原始图像上并且也画到显示区
        /// </summary>
        /// <param name="shape"></param>
        private void DrawResizedShape(Shape shape)
        {
            // Finishes a drag: the shape is drawn plainly into _resizeBitmap, a clone of which
            // becomes the new _displayBitmap. The box shows a second clone with selection marks,
            // so the shape stays visibly selected.
            Bitmap tempBmp = (Bitmap)this._resizeBitmap.Clone();

            Graphics tempg1 = Graphics.FromImage(this._resizeBitmap);
            Graphics tempg = Graphics.FromImage(tempBmp);

            //画当前工具
            var tmpDrawTool = new DrawShapeTool(shape);
            tmpDrawTool.draw(tempg1);
            tmpDrawTool.Selected = true;
            tmpDrawTool.draw(tempg);

            tempg1.Dispose();
            tempg.Dispose();

            this._displayBitmap.Dispose();
            this._displayBitmap = (Bitmap)this._resizeBitmap.Clone();

            if (_pictureBox.Image != _displayBitmap && _pictureBox.Image != _resizeBitmap)
                _pictureBox.Image.Dispose();
            _pictureBox.Image = tempBmp;
        }

        /// <summary>
        /// 画临时图形
        /// </summary>
        private void DrawTempShape(Shape shape)
        {
            //画当前工具
            var drawTool = new DrawShapeTool(shape);

            // Previews the shape with selection marks on a clone, leaving the committed
            // _displayBitmap unchanged.
            var tempBmp = (Bitmap)this._displayBitmap.Clone();
            var tempg = Graphics.FromImage(tempBmp);
            drawTool.Selected = true;
            drawTool.draw(tempg);
            tempg.Dispose();

            if (_pictureBox.Image != _displayBitmap && _pictureBox.Image != _resizeBitmap)
                _pictureBox.Image.Dispose();
            _pictureBox.Image = tempBmp;
        }

        /// <summary>
        /// 工具时画图形
        /// </summary>
        /// <param name="shape"></param>
        private void DrawShape(Shape shape)
        {
            // Draws the shape without marks directly into _displayBitmap and shows that bitmap.
            DrawShapeTool drawTool = new DrawShapeTool(shape);
            Graphics g = Graphics.FromImage(_displayBitmap);
            drawTool.Selected = false;
            drawTool.draw(g);
            g.Dispose();

            if (_pictureBox.Image != _displayBitmap && _pictureBox.Image != _resizeBitmap)
                _pictureBox.Image.Dispose();
            _pictureBox.Image = _displayBitmap;
        }

        /// <summary>
        /// 重画
        /// </summary>
        private void Redraw()
        {
            // Rebuilds _displayBitmap from _originBitmap, drawing the shapes in list order so
            // later ones cover earlier ones; any preview or selection marks disappear. Does
            // nothing before a picture box exists.
            if (_pictureBox != null)
            {
                if (_pictureBox.Image != _displayBitmap && _pictureBox.Image != _resizeBitmap)
                    _pictureBox.Image.Dispose();
                _displayBitmap.Dispose();
                _displayBitmap = (Bitmap)_originBitmap.Clone();
                Graphics g = Graphics.FromImage(_displayBitmap);
                foreach (Shape shape in _shapeList)
                {
                    DrawShapeTool dt = new DrawShapeTool(shape);
                    dt.Selected = false;
                    dt.draw(g);
                }
                g.Dispose();
                _pictureBox.Image = _displayBitmap;
            }
        }

        /// <summary>
        /// 选择图形时刷新图像
        /// </summary>
        private void RefreshSelectShape(Shape shape, bool selected)
        {
            // Shows a clone of _displayBitmap with the shape drawn again, with marks only when
            // selected is true; the committed bitmap stays unchanged.
            Bitmap tempBmp = (Bitmap)this._displayBitmap.Clone();
            Graphics g = Graphics.FromImage(tempBmp);
            var tempTool = new DrawShapeTool(shape);
            tempTool.Selected = selected;
            tempTool.draw(g);
            g.Dispose();
            if (_pictureBox.Image != _displayBitmap && _pictureBox.Image != _resizeBitmap)
                _pictureBox.Image.Dispose();
            _pictureBox.Image = tempBmp;
        }
        #endregion

        #region 创建操作对象
        /// <summary>
        /// 创建线条对象
        /// </summary>
        private Shape CreateLine(Point startPoint, Point endPoint)
        {
            // Each create method sets line width and colour from the current tool settings; the
            // shape is neither drawn nor listed here.
            Shape shape = new Line(startPoint, endPoint);
            shape.LineWidth = this._drawToolInfo.LineWidth;
            shape.LineColor = this._drawToolInfo.PenColor;
            return shape;
        }

        /// <summary>
        /// 创建矩形
        /// </summary>
        private Shape CreateRect(Point startPoint, Point endPoint)
        {
            Shape shape = new Rect(startPoint, endPoint);
            shape.LineWidth = this._drawToolInfo.LineWidth;
            shape.LineColor = this._drawToolInfo.PenColor;
            return shape;
        }

        /// <summary>
        /// 创建曲线
        /// </summary>
        private Shape CreateCurve(List<Point> points)
        {
            Shape shape = new Curve(points);
            shape.LineWidth = this._drawToolInfo.LineWidth;
            shape.LineColor = this._drawToolInfo.PenColor;
            return shape;
        }

        /// <summary>
        /// 创建椭圆
        /// </summary>
        private Shape CreateEllipse(Point startPoint, Point endPoint)
        {
            Shape shape = new global::DrawPanel.ShapeObj.Ellipse(startPoint, endPoint);
            shape.LineWidth = this._drawToolInfo.LineWidth;
            shape.LineColor = this._drawToolInfo.PenColor;
            return shape;
        }

        /// <summary>
        /// 创建三角形
        /// </summary>
        private Shape CreateTriangle(Point startPoint, Point endPoint)
        {
            Shape shape = new global::DrawPanel.ShapeObj.Triangle(startPoint, endPoint);
            shape.LineWidth = this._drawToolInfo.LineWidth;
            shape.LineColor = this._drawToolInfo.PenColor;
            return shape;
        }

        /// <summary>
        /// 创建文字
        /// </summary>
        /// <param name="content"></param>
        /// <param name="font"></param>
        /// <param name="point"></param>
        /// <param name="size"></param>
        private Shape CreateTextShape(string content, Font font, Point point, Size size)
        {
            // Text takes the same width and colour settings as other shapes, plus its font,
            // position and box size.
            Shape shape = new Text(content, font, point, size);
            shape.LineWidth = this._drawToolInfo.LineWidth;
            shape.LineColor = this._drawToolInfo.PenColor;
            return shape;
        }
        #endregion

        /// <summary>
        /// 转换点
        /// </summary>
        private Point TransformPictrueBoxPoint(Point point)
        {
            // Converts a picture box position to bitmap pixels by dividing by the zoom percentage,
            // truncating. Example: at zoom 50, (100, 40) becomes (200, 80).
            var x = point.X * 100 / _zoomValue;
            var y = point.Y * 100 / _zoomValue;

            return new Point(x, y);
        }

        /// <summary>
        /// 显示选中图形外围
        /// </summary>
        private void ShowSelectedShapeCursor(Point point)
        {
            // No handle cursor is shown while the eraser tool is active.
            if (_drawToolInfo.SelectTool == SelectShapeType.ERASER)
            {
                return;
            }

            // CapIndex gives the handle under the point: 0 and 4 get the NW-SE cursor, 1 and 5 the
            // vertical one, 2 and 6 NE-SW, and 3 and 7 the horizontal one. Otherwise a point in
            // the outer region sets -2 for a move, and any other point keeps the CapIndex result
            // with the default cursor.
            _resizeIndex = _selectedShape.CapIndex(point);

            if ((_resizeIndex == 0) || (_resizeIndex == 4))
            {
                this._pictureBox.Cursor = Cursors.SizeNWSE;
            }
            else if ((_resizeIndex == 1) || (_resizeIndex == 5))
            {
                this._pictureBox.Cursor = Cursors.SizeNS;
            }
            else if ((_resizeIndex == 2) || (_resizeIndex == 6))
            {
                this._pictureBox.Cursor = Cursors.SizeNESW;
            }
            else if ((_resizeIndex == 3) || (_resizeIndex == 7))
            {
                this._pictureBox.Cursor = Cursors.SizeWE;
            }
            else if (_selectedShape.IsWithinOutRegion(point) == true)
            {
                this._pictureBox.Cursor = Cursors.SizeAll;
                _resizeIndex = -2;
            }
            else
            {
                _pictureBox.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 添加图形到列表
        /// </summary>
        /// <param name="shape"></param>
        private void AddShapeToList(Shape shape)
        {
            // Drops shapes that have become empty before the new one is added.
            RemoveEmptyShape();
            _shapeList.Add(shape);
        }

        /// <summary>
        /// 删除透明(空白)图形
        /// </summary>
        private void RemoveEmptyShape()
        {
            // Walks backwards so a removal does not skip the next item; each empty shape is
            // disposed before it is removed.
            for (int i = _shapeList.Count - 1; i >= 0; i--)
            {
                Shape shape = _shapeList[i];
                if (shape.IsTransparent())
                {
                    shape.Dispose();
                    _shapeList.Remove(shape);
                }
            }
        }

        /// <summary>
        /// 当大小改变时重新调整图像大小
        /// </summary>
        private void panel1_ClientSizeChanged(object sender, EventArgs e)
        {
            // Lays out the buttons and label as DrawPanel_Load does, then refits the picture box
            // to the new size, which resets the zoom to the fit value.
            this.btnBlank.Left = (this.Width - this.btnBlank.Width) / 2;
            this.btnBlank.Top = (this.Height - this.btnBlank.Height) / 2;
            this.btnSelImage.Left = (this.Width - this.btnSelImage.Width) / 2;
            this.btnSelImage.Top = this.btnBlank.Top + this.btnBlank.Height + 5;
            this.lblNo.Left =this.Width - this.lblNo.Width;
            this.lblNo.Top = this.Height - this.lblNo.Height;
            if (_pictureBox != null)
            {
                setPictrueBoxSizePos(_originBitmap.Width, _originBitmap.Height);
            }
        }

        /// <summary>
        /// 重绘
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // Rebuilds the view on each paint of panel1, except while panning, when the box is
            // only moved.
            if (_pictureBox != null && !_picMove)
            {
                this.Redraw();
            }
        }

        private void panel1_Click(object sender, EventArgs e)
        {
            // Clicking the panel outside the picture box also makes this panel current.
            focusPanel();
        }

        /// <summary>
        /// 输出焦点
        /// </summary>
        private void focusPanel()
        {
            // Stores this panel's number minus one as the current index in the tool settings,
            // colours the label red and publishes this panel's zoom.
            _drawToolInfo.CurrentNo = _no - 1;
            this.lblNo.BackColor = Color.Red;
            _drawToolInfo.ZoomValue = _zoomValue;
        }

        private void DrawPanel_Paint(object sender, PaintEventArgs e)
        {
            // Each panel colours its own label when it paints: red if it holds the current index,
            // light grey otherwise.
            if (_drawToolInfo.CurrentNo == _no - 1)
            {
                this.lblNo.BackColor = Color.Red;
            }
            else
            {
                this.lblNo.BackColor = Color.LightGray;
            }
        }
    }
}
