/*
 * Shows one scanned page on the left and its recognized text on the right. The user can pan the
 * page by dragging, zoom it with the wheel, run OCR through a hidden ActiveX control and save the
 * text. The page is loaded once for display and again through InitMemImage into image and
 * memImage, which fitting, zoom and cropping use. Partial recognition lays a ClipTransPanel over
 * the picture; disposing it crops both bitmaps, saves the crop as JPEG, recognizes it and switches
 * imagePath to that file. Saving writes the text to ocrFilePath and adds or updates the
 * OcrContentConst entry keyed by imagePath.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Doccamera.Forms;
using ScanManage.Model;
using ScanManage.Utils;

namespace ScanManage
{
    public class OCRProcessPanel : UserControl
    {
        private IContainer components;
        private SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox textBox;
        private Panel panel1;
        private Label btnSave;
        private Panel panelPicture;
        private PictureBox pictureBox;
        private Label btnOCR;
        private ToolTip toolTip;
        /// <summary>
        /// Kept hidden; the panel uses it only to run sOCRImageToString on an image file.
        /// </summary>
        private AxDOCCAMERAOCXLib.AxDoccameraOcx m_cap;
        private Label btnPartOcr;
        /// <summary>
        /// Bitmap used for fitting, zoom math and cropping; after InitMemImage it is a separate
        /// object from the bitmap shown first, until a crop puts it in the box.
        /// </summary>
        private System.Drawing.Bitmap image;
        private string ocrFilePath;

        private string imagePath;              // 文件路径
        /// <summary>
        /// Percent of the image's pixel size shown in the box; DoScreenSize sets it to fit the
        /// panel, and the wheel moves it within 20 to 200.
        /// </summary>
        private int zoomValue;
        private bool isMoving = false;             // 位置改变标志
        private Point originalPoint;

        /// <summary>
        /// Second copy, cropped in step with image so that both cover the same region.
        /// </summary>
        private System.Drawing.Bitmap memImage;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The bitmap first shown stays in the box until a crop replaces it.
                if (pictureBox.Image != null && pictureBox.Image != image)
                    pictureBox.Image.Dispose();
                // After a crop the box shows this same object, so the check above skips it and it
                // is disposed once, here.
                if (image != null)
                    image.Dispose();
                if (memImage != null)
                    memImage.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OCRProcessPanel));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelPicture = new System.Windows.Forms.Panel();
            this.m_cap = new AxDOCCAMERAOCXLib.AxDoccameraOcx();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPartOcr = new System.Windows.Forms.Label();
            this.btnOCR = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelPicture);
            this.splitContainer1.Panel1MinSize = 400;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(761, 482);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.SplitterWidth = 8;
            this.splitContainer1.TabIndex = 0;
            // 
            // panelPicture
            // 
            this.panelPicture.Controls.Add(this.m_cap);
            this.panelPicture.Controls.Add(this.pictureBox);
            this.panelPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPicture.Location = new System.Drawing.Point(0, 0);
            this.panelPicture.Name = "panelPicture";
            this.panelPicture.Size = new System.Drawing.Size(400, 482);
            this.panelPicture.TabIndex = 0;
            this.panelPicture.ClientSizeChanged += new System.EventHandler(this.panelPicture_ClientSizeChanged);
            // 
            // m_cap
            // 
            this.m_cap.Enabled = true;
            this.m_cap.Location = new System.Drawing.Point(156, 418);
            this.m_cap.Name = "m_cap";
            this.m_cap.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_cap.OcxState")));
            this.m_cap.Size = new System.Drawing.Size(100, 50);
            this.m_cap.TabIndex = 2;
            this.m_cap.Visible = false;
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(55, 122);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(274, 238);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 1;
            this.pictureBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.textBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(353, 482);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // textBox
            // 
            this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox.Location = new System.Drawing.Point(3, 3);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox.Size = new System.Drawing.Size(347, 426);
            this.textBox.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnPartOcr);
            this.panel1.Controls.Add(this.btnOCR);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 435);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(347, 44);
            this.panel1.TabIndex = 1;
            this.panel1.ClientSizeChanged += new System.EventHandler(this.panel1_ClientSizeChanged);
            // 
            // btnPartOcr
            // 
            this.btnPartOcr.Image = global::ScanManage.Properties.Resources.OCR_VIEW_S;
            this.btnPartOcr.Location = new System.Drawing.Point(256, 10);
            this.btnPartOcr.Name = "btnPartOcr";
            this.btnPartOcr.Size = new System.Drawing.Size(55, 23);
            this.btnPartOcr.TabIndex = 3;
            this.btnPartOcr.Click += new System.EventHandler(this.btnPartOcr_Click_1);
            // 
            // btnOCR
            // 
            this.btnOCR.Image = global::ScanManage.Properties.Resources.OCR_R;
            this.btnOCR.Location = new System.Drawing.Point(99, 10);
            this.btnOCR.Name = "btnOCR";
            this.btnOCR.Size = new System.Drawing.Size(55, 23);
            this.btnOCR.TabIndex = 1;
            this.btnOCR.Click += new System.EventHandler(this.btnOCR_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::ScanManage.Properties.Resources.IMG_VIEW_SAVE;
            this.btnSave.Location = new System.Drawing.Point(180, 10);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(55, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // OCRProcessPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.Controls.Add(this.splitContainer1);
            this.Name = "OCRProcessPanel";
            this.Size = new System.Drawing.Size(761, 482);
            this.Load += new System.EventHandler(this.OCRProcessPanel_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_cap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region 初始化

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="imagePath">图片路径</param>
        public OCRProcessPanel(string imagePath)
        {
            InitializeComponent();

            this.imagePath = imagePath;
            // This first load is what the box shows; InitMemImage below replaces the field with a
            // fresh copy.
            image = BitmapUtils.GetGraphicsBmp(imagePath);
            pictureBox.Image = image;

            //鼠标样式
            pictureBox.Cursor = System.Windows.Forms.Cursors.SizeAll;
            pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            pictureBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseWheel);


            //ToolTip
            this.toolTip.SetToolTip(this.btnOCR, "识别");
            this.toolTip.SetToolTip(this.btnSave, "保存");
            this.toolTip.SetToolTip(this.btnPartOcr, "部分识别");

            //识别
            OcrContent ocr = OcrContentConst.Instance.GetOcrContent(imagePath);
            // ocrFilePath stays null until a stored entry exists or one of the recognition buttons
            // or a save sets it.
            if (ocr != null)
            {
                ocrFilePath = ocr.FilePath;
            }

            InitMemImage(imagePath);
        }

        //mouse滚轮操作
        private void pictureBox_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Point point = e.Location;
            // e.Location is relative to the box, so this ignores wheel events whose point falls
            // outside it.
            if (!pictureBox.ClientRectangle.Contains(point))
            {
                return;
            }
            Point p = pictureBox.Location;
            int x = point.X;
            int picX = p.X;
            int y = point.Y;
            int picY = p.Y;
            int oldZoomValue = this.zoomValue;
            int delta = e.Delta;
            decimal step = 0;   // 缩放比值

            if (delta > 0)
            {
                // The step is a tenth of the current zoom, rounded half to even by Math.Round on
                // decimal: at 50 it is 5, giving 55 up or 45 down; at 25 it is 2, since 2.5 rounds
                // to 2.
                step = Math.Round(new decimal(zoomValue) / (decimal)(10));
                zoomValue = zoomValue + Convert.ToInt32(step);
                if (zoomValue > 200)
                {
                    zoomValue = 200;
                }
            }
            else if (delta < 0)
            {
                step = Math.Round(new decimal(zoomValue) / (decimal)(10));
                zoomValue = zoomValue - Convert.ToInt32(step);
                if (zoomValue < 20)
                {
                    zoomValue = 20;
                }
            }
            // Maps the cursor to image pixels; a and b below are where that pixel lands at the new
            // zoom, which comes to x and y times the new zoom over the old.
            int X = x * image.Width / pictureBox.Width;
            int Y = y * image.Height / pictureBox.Height;
            decimal oldZoom = decimal.Divide(new decimal(zoomValue), new decimal(oldZoomValue));
            decimal a1 = decimal.Divide(decimal.Multiply(decimal.Multiply(X, pictureBox.Width), oldZoom), image.Width);
            decimal b1 = decimal.Divide(decimal.Multiply(decimal.Multiply(Y, pictureBox.Height), oldZoom), image.Height);
            int a = Decimal.ToInt32(decimal.Round(a1));
            int b = Decimal.ToInt32(decimal.Round(b1));

            //定位
            int newPointX = pictureBox.Location.X - (a - x);
            int newPointY = pictureBox.Location.Y - (b - y);
            // Shifts the box by that difference so the pixel under the cursor stays put: at x 100,
            // going from 50 to 55 percent gives a of 110 and moves the box 10 pixels left.
            pictureBox.Location = new Point(newPointX, newPointY);

            // Box size follows the zoom from image size: a 2000 pixel wide image at 20 percent is
            // 400 wide.
            int picShowWid = image.Width * zoomValue / 100;
            int picShowhei = image.Height * zoomValue / 100;
            pictureBox.Width = picShowWid;
            pictureBox.Height = picShowhei;
        }

        //mouseup事件
        private void pictureBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            isMoving = false;            // 标记为固定
        }

        //mousemove事件
        private void pictureBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (isMoving)
            {                     // 如果标记为移动
                Point s_point = new Point();
                s_point.X = e.Location.X + pictureBox.Left;
                s_point.Y = e.Location.Y + pictureBox.Top;

                // The offset is measured from the grab point in box coordinates; since the box
                // moves with the cursor, that point stays under it.
                pictureBox.Left = pictureBox.Left + Convert.ToInt16(e.X - this.originalPoint.X);  // 改变显示图像左上角的X坐标值
                pictureBox.Top = pictureBox.Top + Convert.ToInt16(e.Y - this.originalPoint.Y);    // 改变显示图像左上角的Y坐标值
            }
        }

        //mousedown事件
        private void pictureBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            originalPoint = e.Location;  // 记录pictureBox被按下时的鼠标位置(x,y)
            isMoving = true;         // 标记为移动
            // Focus lets the box receive MouseWheel, which goes to the focused control.
            pictureBox.Focus();
        }
        #endregion

        #region 事件

        //大小改变事件
        private void DoScreenSize()
        {
            int displayWidth = this.panelPicture.Width;
            int displayHeight = this.panelPicture.Height;
            int width;
            int height = 0;

            // A cross-multiplied aspect test fits to width when the image is relatively wider. For
            // a 2000 by 1000 image in a 400 by 482 panel, 964000 ≥ 400000, so the box is 400 by
            // 200, zoom is 20 and its top is 141.
            if ((image.Width * displayHeight) >= (displayWidth * image.Height))
            {
                width = displayWidth;
                height = displayWidth * image.Height / image.Width;
                this.zoomValue = displayWidth * 100 / image.Width;
            }
            else
            {
                width = displayHeight * image.Width / image.Height;
                height = displayHeight;
                this.zoomValue = displayHeight * 100 / image.Height;
            }
            pictureBox.Width = width;
            pictureBox.Height = height;

            //居中
            pictureBox.Left = (displayWidth - pictureBox.Width) / 2;
            pictureBox.Top = (displayHeight - pictureBox.Height) / 2;
        }

        private void panelPicture_ClientSizeChanged(object sender, EventArgs e)
        {
            // Skips tiny or zero sizes seen while minimizing or during layout. Mono lays the panel
            // out inside InitializeComponent, before the constructor has loaded the image.
            if (panelPicture.Width > 10 && panelPicture.Height > 10 && image != null)
            {
                DoScreenSize();
            }
        }

        private void OCRProcessPanel_Load(object sender, EventArgs e)
        {
            // Fills the text box with any stored result for the current image path.
            OcrContent ocrContent = OcrContentConst.Instance.GetOcrContent(imagePath);

            if (ocrContent != null)
            {
                textBox.Text = ocrContent.Content;
            }
        }

        //保存填写的识别文字
        private void btnSave_Click(object sender, EventArgs e)
        {
            string content = textBox.Text;
            // Empty text is refused with a prompt asking to recognize first, so nothing is
            // written.
            if (content == null || content.Equals(""))
            {
                MessageBox.Show("请先进行图像识别", "提示");
                return;
            }

            //保存至文本文件, beside the page as whole-page recognition names it
            if (ocrFilePath == null)
            {
                ocrFilePath = PathUtils.SplitPath(imagePath)[0] + PathUtils.GetName(imagePath) + ".txt";
            }
            // FileMode.Create truncates an existing file, and the text is written in
            // Encoding.Default.
            FileStream tempsw1 = new FileStream(ocrFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            StreamWriter tempsww1 = new StreamWriter(tempsw1, Encoding.Default);
            tempsww1.Write(content);
            tempsww1.Flush();
            tempsww1.Close();
            tempsw1.Close();

            //保存至配置文件
            OcrContent ocr = OcrContentConst.Instance.GetOcrContent(imagePath);
            // An existing entry gets only its text replaced; a new one records ocrFilePath and the
            // current time.
            if (ocr != null)
            {
                ocr.Content = content;
                OcrContentConst.Instance.UpdateOcrContent(ocr);
            }
            else
            {
                ocr = new OcrContent();
                ocr.Content = content;
                ocr.FilePath = ocrFilePath;
                ocr.ImagePath = imagePath;
                ocr.OperateTime = DateTime.Now;
                OcrContentConst.Instance.AddOcrContent(ocr);
            }
            MessageBox.Show("保存成功", "提示");
        }

        /// <summary>
        /// 识别按钮事件
        /// </summary>
        private void btnOCR_Click(object sender, EventArgs e)
        {
            // The overlay and the disabled buttons cover the call below, which runs on the UI
            // thread; both are undone only after it returns.
            LoadingPanel loading = new LoadingPanel();
            loading.Parent = this;
            loading.Size = new Size(234, 45);
            int x = (this.Width - loading.Width) / 2;
            int y = (this.Height - loading.Height) / 2;
            loading.Location = new Point(x, y);
            loading.BringToFront();
            loading.Visible = true;
            loading.Focus();
            btnOCR.Enabled = false;
            btnSave.Enabled = false;

            //保存路径
            String fileName = PathUtils.GetName(imagePath);
            String[] pathArr = PathUtils.SplitPath(imagePath);
            // Only sets where a later save will write; nothing is written here.
            ocrFilePath = pathArr[0] + fileName + ".txt";


            //识别图片文字
            string ocrResult;
            //写入 
            ocrResult = this.m_cap.sOCRImageToString(imagePath, 2);
            // Replaces whatever was in the box, including unsaved edits.
            this.textBox.Text = ocrResult;
            btnOCR.Enabled = true;
            btnSave.Enabled = true;
            loading.Dispose();
        }

        private void panel1_ClientSizeChanged(object sender, EventArgs e)
        {
            Panel pl = (Panel)sender;
            // Starts at half of the width left after 3 × 40 pixels, then places each button 5
            // pixels after the previous one's real width: at a panel width of 347, the buttons
            // start at 113, 173 and 233.
            int x = (pl.Width - 40 * 3) / 2;
            btnOCR.Left = x;
            x += btnOCR.Width + 5;
            btnSave.Left = x;
            x += btnSave.Width + 5;
            btnPartOcr.Left = x;
        }

        private void btnPartOcr_Click_1(object sender, EventArgs e)
        {
            // The selection overlay covers the box exactly and is given the bitmap and the box's
            // current display size.
            ClipTransPanel clipPanel = new ClipTransPanel(image, this.pictureBox.Width, this.pictureBox.Height);
            clipPanel.Parent = this.panelPicture;
            clipPanel.Location = this.pictureBox.Location;
            clipPanel.Size = this.pictureBox.Size;
            clipPanel.BringToFront();
            clipPanel.Visible = true;
            clipPanel.Focus();
            // Any key press disposes the overlay, and that disposal is what runs the crop in
            // clipPanel_Disposed.
            clipPanel.PreviewKeyDown += new PreviewKeyDownEventHandler(this.clipPanel_PreviewKeyDown);//新增事件
            clipPanel.Disposed += new EventHandler(this.clipPanel_Disposed);
        }

        private void clipPanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ClipTransPanel clipPanel = sender as ClipTransPanel;
            clipPanel.Dispose();
        }

        private void InitMemImage(string path)
        {
            // Builds image and memImage as two separate bitmaps from a fresh load of the file,
            // then disposes the load and the intermediate copy.
            System.Drawing.Bitmap loaded = BitmapUtils.GetGraphicsBmp(path);
            System.Drawing.Bitmap temp1 = new System.Drawing.Bitmap(loaded);
            memImage = (System.Drawing.Bitmap)temp1.Clone();
            image = (System.Drawing.Bitmap)temp1.Clone();
            loaded.Dispose();
            temp1.Dispose();
        }

        private void clipPanel_Disposed(object sender, EventArgs e)
        {
            ClipTransPanel clipPanel = sender as ClipTransPanel;

            RectangleF Chosen_rect;

            Chosen_rect = new RectangleF();

            Chosen_rect = clipPanel.ClipRegion;
            // An empty region means nothing was selected, and the page stays as it is.
            if (!Chosen_rect.IsEmpty)
            {
                Chosen_rect.X = clipPanel.ClipRegion.X;
                Chosen_rect.Y = clipPanel.ClipRegion.Y;
                // ratio converts image pixels to display pixels, and the box width divided by
                // ratio is the image width. A selection that ends within 50 display pixels of the
                // right or bottom edge is stretched to that edge. With a 2000 pixel image in a 400
                // wide box, ratio is 0.2; a region at X 1500 of width 400 gives 1900 × 0.2 + 50 =
                // 430 > 400, so its width becomes 500.
                float ratio = (float)pictureBox.Width / (float)image.Width;

                //判断当前裁剪区域是否超出原图（下方或右侧）,若超出则进行处理
                if ((clipPanel.ClipRegion.X + clipPanel.ClipRegion.Width) * ratio + 50 > pictureBox.Width)
                {
                    Chosen_rect.Width = Math.Abs((int)(pictureBox.Width / ratio) - clipPanel.ClipRegion.X);
                }
                else
                {
                    Chosen_rect.Width = clipPanel.ClipRegion.Width;
                }

                if ((clipPanel.ClipRegion.Y + clipPanel.ClipRegion.Height) * ratio + 50 > pictureBox.Height)
                {
                    Chosen_rect.Height = Math.Abs((int)(pictureBox.Height / ratio) - clipPanel.ClipRegion.Y);
                }
                else
                {
                    Chosen_rect.Height = clipPanel.ClipRegion.Height;
                }

                // Both bitmaps are cut with the same rectangle before the old ones are disposed.
                Bitmap newMemImage = memImage.Clone(Chosen_rect, memImage.PixelFormat);
                Bitmap newShowImage = image.Clone(Chosen_rect, image.PixelFormat);

                image.Dispose();
                memImage.Dispose();

                image = (Bitmap)newShowImage.Clone();
                memImage = (Bitmap)newMemImage.Clone();
                newShowImage.Dispose();
                newMemImage.Dispose();

                int newwidth = image.Width;
                int newheight = image.Height;

                // The box is sized to the crop's pixel size plus one before the new bitmap is
                // assigned.
                SetPictureBoxSize(newwidth + 1, newheight + 1);
                pictureBox.Image = image;

                // Recognition runs straight away on the cropped bitmap.
                PictureBoxOcr(image);
            }
        }

        private void SetPictureBoxSize(int width, int height)
        {
            pictureBox.Width = width;
            pictureBox.Height = height;
        }

        private void PictureBoxOcr(System.Drawing.Image img)
        {
            // This local shadows the image field and holds the bitmap passed in.
            System.Drawing.Image image = img;

            //进度条UI
            LoadingPanel loading = new LoadingPanel();
            loading.Parent = this;
            loading.Size = new Size(234, 45);
            int x = (this.Width - loading.Width) / 2;
            int y = (this.Height - loading.Height) / 2;
            loading.Location = new Point(x, y);
            loading.BringToFront();
            loading.Visible = true;
            loading.Focus();
            btnOCR.Enabled = false;
            btnSave.Enabled = false;
            btnPartOcr.Enabled = false;

            //识别图片保存
            String fileName = PathUtils.GetName(imagePath);
            String[] pathArr = PathUtils.SplitPath(imagePath);
            String saveTime = DateTime.Now.ToString("HHmmss");
            String occrImagePath = System.IO.Path.Combine(pathArr[0], fileName + saveTime + ".jpg");
            // The crop is saved as JPEG beside the page, named with the page name plus the hour,
            // minute and second.
            image.Save(occrImagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
            // From here imagePath points at the crop, so later saves key their entry by it and
            // whole-page recognition reads it.
            imagePath = occrImagePath;

            //识别结果保存路径
            ocrFilePath = pathArr[0] + fileName + saveTime + ".txt";


            //识别图片文字
            String ocrResult;
            //写入 
            ocrResult = this.m_cap.sOCRImageToString(occrImagePath, 2);
            this.textBox.Text = ocrResult;
            btnOCR.Enabled = true;
            btnSave.Enabled = true;
            btnPartOcr.Enabled = true;
            loading.Dispose();

            //删除生成的临时文件
            if (System.IO.File.Exists(ocrFilePath))
            {
                // Removes any existing text file at the new ocrFilePath; the field keeps that
                // path, so a later save recreates the file there.
                System.IO.File.Delete(ocrFilePath);
            }
        }



        #endregion

    }
}
