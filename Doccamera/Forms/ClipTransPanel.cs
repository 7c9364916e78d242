/*
 * Lays a dimmed copy of a picture over its host so the user can drag out a crop box, then resize
 * it by its handles or move it. The constructor scales the source bitmap into bmp. The mouse
 * handlers run a state machine (drawing, then resizing or clipMoving) that edits a ClipRect, and
 * draw or Paint composites bmp with a translucent wash outside the box. Releasing a box larger
 * than 10x10 shows a four-label toolbar. OK, copy and save map the box back to source pixels, and
 * every toolbar action disposes the panel.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Doccamera.Forms.Properties;
using System.Drawing.Imaging;

namespace Doccamera.Forms
{
    /// <summary>
    /// Mouse handling and painting work in picture-box coordinates; only the toolbar actions
    /// convert to the source bitmap's pixel scale.
    /// </summary>
    public class ClipTransPanel : System.Windows.Forms.Panel
    {
        #region Private Parameter

        /// <summary>
        /// 截图区域
        /// </summary>
        private ClipRect clipRect;

        /// <summary>
        /// 原始位图
        /// </summary>
        private Bitmap origionBitmap;

        /// <summary>
        /// 按比例缩小的图
        /// </summary>
        private Bitmap bmp;
        
        /// <summary>
        /// 起始坐标
        /// </summary>
        private Point originClipPoint;

        /// <summary>
        /// 操作面板
        /// </summary>
        private System.Windows.Forms.Panel operatePanel;
        /// <summary>
        /// Labels act as the toolbar buttons; each shows an image resource instead of text.
        /// </summary>
        private System.Windows.Forms.Label btnSaveAs;
        private System.Windows.Forms.Label btnCopy;
        private System.Windows.Forms.Label btnCancel;
        private System.Windows.Forms.Label btnOK;

        /// <summary>
        /// 裁剪的区域
        /// </summary>
        private RectangleF clipRegion;

        /// <summary>
        /// Created inside components, so Dispose(true) releases it along with the container.
        /// </summary>
        private ToolTip tooltip;
        /// <summary>
        /// Size of the scaled preview bmp, matching the picture box the panel covers.
        /// </summary>
        private int pictureBoxWidth;
        private int pictureBoxHeight;
        #endregion

        #region Define Class

        /// <summary>
        /// Only components is released here; the toolbar handlers dispose bmp themselves before
        /// calling Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }

        /// <summary>
        /// Sets a transparent background, an initial size and the Paint subscription.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ClipTransPanel
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Size = new System.Drawing.Size(289, 259);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ClipTransPanel_Paint);
            this.ResumeLayout(false);

        }
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 是否正在拖动截图区域
        /// </summary>
        private bool clipMoving = false;

        /// <summary>
        /// 是否正在绘制矩形
        /// </summary>
        private bool drawing = false;

        /// <summary>
        /// 是否正在改变截图区域大小
        /// </summary>
        private bool resizing = false;

        /// <summary>
        /// 鼠标所在盖形矩形的索引
        /// </summary>
        private int index = -1;
        #endregion

        #endregion

        #region InitializeUI
        /// <summary>
        /// 参数为scrollPictureBox所持有图片的引用、scrollPictureBox的Width,Height
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="pictureBoxWidth"></param>
        /// <param name="pictureBoxHeight"></param>
        public ClipTransPanel(Bitmap bitmap, int pictureBoxWidth, int pictureBoxHeight)
        {
            InitializeComponent();
            this.BackColor = System.Drawing.Color.Transparent;
            // Keeps a reference to the caller's bitmap; copy and save cut their crops from it at
            // full resolution, so it must stay usable while the panel is open.
            origionBitmap = bitmap;

            //缩放后图片的宽高，可根据纸张大小进行比例缩放
            this.pictureBoxWidth = pictureBoxWidth;
            this.pictureBoxHeight = pictureBoxHeight;
            //生成半透明背景图

            Bitmap bmp = new Bitmap(pictureBoxWidth, pictureBoxHeight);
            Graphics graph = Graphics.FromImage(bmp);
            // Stretches the whole source into the picture-box size, so the ratio
            // origionBitmap.Width / bmp.Width later maps panel coordinates back to source pixels.
            graph.DrawImage(bitmap, new Rectangle(0, 0, pictureBoxWidth, pictureBoxHeight), new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
            graph.Dispose();

            this.bmp = bmp;

            // The toolbar is built hidden; MouseUp shows it once a large enough box exists.
            InitializeOperatePanel();

            this.MouseDown += new MouseEventHandler(ClipTransPanel_MouseDown);
            this.MouseMove += new MouseEventHandler(ClipTransPanel_MouseMove);
            this.MouseUp += new MouseEventHandler(ClipTransPanel_MouseUp);
            this.Paint += new PaintEventHandler(ClipTransPanel_Paint);

            // The container is created after InitializeComponent, so the tooltip below is owned by
            // it and freed in Dispose.
            components = new System.ComponentModel.Container();
            tooltip = new ToolTip(components);
            tooltip.SetToolTip(btnCancel, "取消");
            tooltip.SetToolTip(btnCopy, "复制");
            tooltip.SetToolTip(btnOK, "确定");
            tooltip.SetToolTip(btnSaveAs, "另存为");
        }

        /// <summary>
        /// Initialize the operate panel.
        /// </summary>
        private void InitializeOperatePanel()
        {
            // A child of this panel, 225x30, holding four 50x23 labels at x = 3, 60, 115 and 170,
            // so the last one ends at 220.
            operatePanel = new System.Windows.Forms.Panel();
            operatePanel.Parent = this;
            operatePanel.Visible = false;
            operatePanel.Width = 225;
            operatePanel.Height = 30;
            operatePanel.BackColor = Color.FromArgb(206, 206, 206);
            operatePanel.BorderStyle = BorderStyle.FixedSingle;

            btnSaveAs = new Label();
            btnSaveAs.Size = new Size(50, 23);
            btnSaveAs.Left = 3;
            btnSaveAs.Top = 3;
            btnSaveAs.Image = Resource.IMG_CLIP_SAVE;
            btnSaveAs.Click += new EventHandler(btnSaveAs_Click);
            btnSaveAs.MouseEnter += new EventHandler(btnSaveAs_MouseEnter);
            btnSaveAs.MouseLeave += new EventHandler(btnSaveAs_MouseLeave);
            operatePanel.Controls.Add(btnSaveAs);

            btnCopy = new Label();
            btnCopy.Size = new Size(50, 23);
            btnCopy.Left = 60;
            btnCopy.Top = 3;
            btnCopy.Image = Resource.IMG_CLIP_COPY;
            btnCopy.MouseEnter += new EventHandler(btnCopy_MouseEnter);
            btnCopy.MouseLeave += new EventHandler(btnCopy_MouseLeave);
            btnCopy.Click += new EventHandler(btnCopy_Click);
            operatePanel.Controls.Add(btnCopy);

            btnCancel = new Label();
            btnCancel.Size = new Size(50, 23);
            btnCancel.Left = 115;
            btnCancel.Top = 3;
            btnCancel.Image = Resource.IMG_CLIP_CANCEL;
            btnCancel.MouseEnter += new EventHandler(btnCancel_MouseEnter);
            btnCancel.MouseLeave += new EventHandler(btnCancel_MouseLeave);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            operatePanel.Controls.Add(btnCancel);

            btnOK = new Label();
            btnOK.Size = new Size(50, 23);
            btnOK.Left = 170;
            btnOK.Top = 3;
            btnOK.Image = Resource.IMG_CLIP_OK;
            btnOK.MouseEnter += new EventHandler(btnOK_MouseEnter);
            btnOK.MouseLeave += new EventHandler(btnOK_MouseLeave);
            btnOK.Click += new EventHandler(btnOK_Click);
            operatePanel.Controls.Add(btnOK);
        }

        #region 以下为操作面板部分事件鼠标滑过的变化
        /// <summary>
        /// Each enter/leave pair swaps the sender label's image between the plain resource and its
        /// _S variant; the handlers act on whichever label raised the event.
        /// </summary>
        private void btnOK_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.Image = Resource.IMG_CLIP_OK;
        }

        private void btnOK_MouseEnter(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.Image = Resource.IMG_CLIP_OK_S;
        }

        private void btnCancel_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.Image = Resource.IMG_CLIP_CANCEL;
        }

        private void btnCancel_MouseEnter(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.Image = Resource.IMG_CLIP_CANCEL_S;
        }

        private void btnCopy_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.Image = Resource.IMG_CLIP_COPY;
        }

        private void btnCopy_MouseEnter(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.Image = Resource.IMG_CLIP_COPY_S;
        }

        private void btnSaveAs_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.Image = Resource.IMG_CLIP_SAVE;
        }

        private void btnSaveAs_MouseEnter(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.Image = Resource.IMG_CLIP_SAVE_S;
        }
        #endregion
        #endregion

        #region Event Handle

        #region Public Properties

        /// <summary>
        /// Stays empty until OK is pressed; it is in source-bitmap pixels and is a plain field, so
        /// it can still be read after the panel is disposed.
        /// </summary>
        public RectangleF ClipRegion
        {
            get { return clipRegion; }
        }

        #endregion

        #region Opearte Panel

        /// <summary>
        /// 记录当前剪切区域
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            // Preview-to-source scale. Example: a 2000-pixel-wide source shown 500 wide gives 4,
            // so a box at X 10 and width 100 maps to X 40 and width 400. The horizontal ratio is
            // also applied to Y and Height, so it matches the source only when the picture box
            // keeps the image's aspect ratio.
            float wDiv = (float)origionBitmap.Width / (float)bmp.Width;
            clipRegion = new RectangleF(clipRect.X * wDiv, clipRect.Y * wDiv, clipRect.Width * wDiv, clipRect.Height * wDiv);
            // bmp is released here because the Dispose override only frees components.
            this.bmp.Dispose();
            this.Dispose();
        }

        /// <summary>
        /// 取消剪切
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves clipRegion empty.
            this.bmp.Dispose();
            this.Dispose();
        }

        /// <summary>
        /// 拷贝剪切的位图到剪贴板
        /// </summary>
        void btnCopy_Click(object sender, EventArgs e)
        {
            float wDiv = (float)origionBitmap.Width / (float)bmp.Width;
            RectangleF rect = new RectangleF(clipRect.X * wDiv, clipRect.Y * wDiv, clipRect.Width * wDiv, clipRect.Height * wDiv);
            // Cuts the crop from the full-resolution source in its own pixel format, using the
            // same scaling as OK.
            Bitmap bitmap = origionBitmap.Clone(rect, origionBitmap.PixelFormat);
            // The cloned bitmap goes to the clipboard and is not disposed here.
            Clipboard.SetDataObject(bitmap);
            this.bmp.Dispose();
            this.Dispose();
        }

        /// <summary>
        /// 另存为剪切图
        /// </summary>
        void btnSaveAs_Click(object sender, EventArgs e)
        {
            #region 选择保存目录
            // If the dialog is not confirmed, nothing below runs and the panel stays open with its
            // box.
            SaveFileDialog saveDialog = new SaveFileDialog();

            saveDialog.Filter = "图像文件(*.jpg)|*.jpg";
            DialogResult result = saveDialog.ShowDialog();
            saveDialog.Dispose();
            if (result == DialogResult.OK)
            {
                string fileName = saveDialog.FileName;

                float wDiv = (float)origionBitmap.Width / (float)bmp.Width;
                RectangleF rect = new RectangleF(clipRect.X * wDiv, clipRect.Y * wDiv, clipRect.Width * wDiv, clipRect.Height * wDiv);
                Bitmap bitmap = origionBitmap.Clone(rect, origionBitmap.PixelFormat);

                ImageCodecInfo info = GetEncoderInfo("image/jpeg");//把此图片设置为JPEG格式   
                System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
                // JPEG quality 50 on the encoder's 0 to 100 scale.
                EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 50L);
                EncoderParameters myEncoderParameters = new EncoderParameters(1);
                myEncoderParameters.Param[0] = myEncoderParameter;

                // info comes from GetEncoderInfo, which returns null when no installed encoder
                // reports image/jpeg.
                bitmap.Save(fileName, info, myEncoderParameters);

                bitmap.Dispose();
                this.bmp.Dispose();
                this.Dispose();
            }
            #endregion
        }

        /// <summary>
        /// 获取图片编码信息
        /// </summary>
        /// <param name="mimeType"></param>
        /// <returns></returns>
        private ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            // Linear search of the installed GDI+ encoders for an exact MIME string match; the
            // first match wins.
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }
        #endregion

        #region Clip
        /// <summary>
        /// MouseDown event handle
        /// </summary>
        private void ClipTransPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // The press point becomes the fixed anchor while drawing and the first previous point
            // for resize or move deltas.
            originClipPoint = e.Location;

            // With no box yet, any press starts drawing.
            if (this.clipRect == null)
            {
                this.drawing = true;
            }
            else if (index >= 0 && index <= 7)
            {
                // index comes from the last hover in MouseMove: 0 to 7 means a handle, -2 the
                // inside of the box, -1 outside it. A press outside an existing box matches no
                // branch, so once a box exists a new one cannot be drawn.
                this.resizing = true;
                // The toolbar hides during a drag and is placed again on release.
                this.operatePanel.Visible = false;
            }
            else if (index == -2)
            {
                this.clipMoving = true;
                this.operatePanel.Visible = false;
            }
        }

        /// <summary>
        /// MouseUp event handle
        /// </summary>
        private void ClipTransPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // A release always ends the drawing; the toolbar appears only once the box is larger
            // than 10x10 pixels.
            this.drawing = false;
            // Example: box (100, 100, 300, 200) puts the 225x30 toolbar at (100 + 300 - 225 - 5,
            // 100 + 200 - 30 - 5) = (170, 265), 5 pixels inside the bottom-right corner. A box of
            // 10 pixels or less on either side leaves the toolbar hidden.
            if (this.clipRect != null && this.clipRect.MainRect.Width > 10 && this.clipRect.MainRect.Height > 10)
            {
                this.operatePanel.Location = new Point(clipRect.X + clipRect.Width - this.operatePanel.Width - 5, clipRect.Y + clipRect.Height - this.operatePanel.Height - 5);
                this.operatePanel.Visible = true;
            }

            if (this.clipMoving)
                this.clipMoving = false;

            if (this.resizing)
            {
                this.resizing = false;
            }
        }

        /// <summary>
        /// MouseMove event handle
        /// </summary>
        private void ClipTransPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.drawing)
            {
                // While drawing, originClipPoint stays at the press point, so each move rebuilds
                // the box from that anchor to the cursor, in any direction.
                this.clipRect = new ClipRect(this.originClipPoint, e.Location);

                draw();
            }

            else if (this.clipRect == null)
            {
                // Hovering before any box exists does nothing.
                return;
            }
            else
            {
                // Hit-testing stops during a drag, so the grabbed handle index stays the same even
                // when the cursor leaves the handle square.
                if (!this.resizing && !this.clipMoving)
                    this.ComputeCapIndex(e.Location);

                if (this.resizing)
                {
                    this.clipRect.Resize(this.originClipPoint, e.Location, index);

                    draw();
                    // Moving the anchor forward after each step makes Resize get per-move deltas;
                    // without it, each move would apply the whole drag distance again.
                    originClipPoint = e.Location;
                }

                if (this.clipMoving)
                {
                    this.clipRect.Move(this.originClipPoint, e.Location);

                    draw();
                    originClipPoint = e.Location;
                }
            }
        }

        /// <summary>
        /// 得到鼠标附近的盖形矩形的索引
        /// </summary>
        private void ComputeCapIndex(Point point)
        {
            // GetCapIndex returns 0 to 7 for a handle and otherwise -1; the interior value -2 is
            // set below.
            index = this.clipRect.GetCapIndex(point);

            if (index != -1)
            {
                // Opposite handles share a cursor: corners 0 and 4 lie on the top-left to
                // bottom-right diagonal, and 2 and 6 on the other one.
                if (index == 0 || index == 4)
                {
                    this.Cursor = Cursors.SizeNWSE;
                }
                else if (index == 1 || index == 5)
                {
                    this.Cursor = Cursors.SizeNS;
                }
                else if (index == 2 || index == 6)
                {
                    this.Cursor = Cursors.SizeNESW;
                }
                else if (index == 3 || index == 7)
                {
                    this.Cursor = Cursors.SizeWE;
                }
            }
            else
            {
                if (this.clipRect.Contains(point))
                {
                    this.Cursor = Cursors.SizeAll;
                    // -2 marks the interior, so the next MouseDown starts a move.
                    index = -2;
                }
                else
                    this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 绘图
        /// </summary>
        private void draw()
        {
            if (clipRect != null)
            {
                // Draws on a copy, so bmp stays an unmarked preview that every frame starts from.
                Bitmap bmpTemp = (Bitmap)this.bmp.Clone();

                // Alpha 120 of 255, applied over BackColor's RGB.
                Color transcolor = Color.FromArgb(120, this.BackColor);//半透明颜色

                SolidBrush brush = new SolidBrush(transcolor);

                Graphics g = Graphics.FromImage(bmpTemp);

                Region region = new Region(this.ClientRectangle);

                Region rectRegion = new Region(clipRect.MainRect);
                // Xor of the whole client area with the box leaves the area outside the box, which
                // gets the wash while the box shows the picture unchanged.
                region.Xor(rectRegion);//差集运算

                g.FillRegion(brush, region);//透明区域
                #region optional
                Pen pen = new Pen(Color.Green, 1);
                g.DrawRectangle(pen, clipRect.MainRect);// 绘制主矩形
                SolidBrush capBrush = new SolidBrush(Color.Green);
                g.FillRectangles(capBrush, clipRect.CapRects);//绘制盖形矩形

                #endregion

                g.Dispose();
                capBrush.Dispose();
                pen.Dispose();
                rectRegion.Dispose();
                region.Dispose();
                brush.Dispose();

                // Paints straight onto the control outside a Paint event, so the screen updates on
                // each mouse move without an Invalidate.
                Graphics graph = this.CreateGraphics();

                graph.DrawImage(bmpTemp, 0, 0);

                graph.Dispose();
                bmpTemp.Dispose();
            }
        }

        /// <summary>
        /// 根据矩形重新绘制
        /// </summary>
        private void ClipTransPanel_Paint(object sender, PaintEventArgs e)
        {
            // Same composition as draw, but also covers the state before any box exists, when the
            // whole panel is washed; the result is drawn through CreateGraphics rather than
            // e.Graphics.
            Bitmap bmpTemp = (Bitmap)this.bmp.Clone();

            Color transcolor = Color.FromArgb(120, this.BackColor);

            SolidBrush brush = new SolidBrush(transcolor);

            Graphics g = Graphics.FromImage(bmpTemp);

            Region region = new Region(this.ClientRectangle);

            if (this.clipRect != null)
            {
                using (Region rectRegion = new Region(clipRect.MainRect))
                    region.Xor(rectRegion);
            }

            g.FillRegion(brush, region);

            if (this.clipRect != null)
            {
                using (Pen pen = new Pen(Color.Green, 1))
                    g.DrawRectangle(pen, clipRect.MainRect);
                using (SolidBrush capBrush = new SolidBrush(Color.Green))
                    g.FillRectangles(capBrush, clipRect.CapRects);
            }

            g.Dispose();
            region.Dispose();
            brush.Dispose();

            Graphics graph = this.CreateGraphics();

            graph.DrawImage(bmpTemp, 0, 0);

            graph.Dispose();
            bmpTemp.Dispose();
        }
        #endregion
        #endregion
    }
}
