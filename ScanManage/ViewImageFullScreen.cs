/*
 * Shows one bitmap from a list at a time, with fit-to-panel sizing, mouse-wheel zoom around the
 * cursor, drag-to-pan and arrow labels to step through the list. zoomValue is a percentage of the
 * bitmap's pixel size, kept between 20 and 200. DoScreenSize refits it to the centre panel
 * whenever the window is resized or the image changes, and the wheel handler then changes it in
 * tenth-size steps. The picture box uses Zoom mode, so its own size and position carry the zoom
 * and pan. Escape closes the form, and disposing it disposes every bitmap in the list it was
 * given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ScanManage.Properties;

namespace ScanManage
{
    public class ViewImageFullScreen : Form
    {

        /// <summary>
        /// The image on screen; always the element of imageList at imageIndex.
        /// </summary>
        private Bitmap bitmap;

        private List<Bitmap> imageList = new List<Bitmap>();

        /// <summary>
        /// Percentage of the bitmap's pixel size; 0 until DoScreenSize first runs.
        /// </summary>
        private int zoomValue;

        /// <summary>
        /// Mouse-down point in picture box coordinates, used as the grab point while dragging.
        /// </summary>
        private Point originalPoint;

        private bool isMoving;

        private int imageIndex;

        /// <summary>
        /// 控件生成器
        /// </summary>
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;

        private Panel panelCenter;

        private Panel panelLeft;

        private Panel panelRight;

        private Label btnLeft;

        private Label btnRight;

        private PictureBox pictureBox;

        protected override void Dispose(bool disposing)
        {
            // The form disposes all the caller's bitmaps here, so the shared list's images are
            // unusable once the form is disposed.
            for (int i = this.imageList.Count - 1; i >= 0; i--)
            {
                this.imageList[i].Dispose();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.btnLeft = new System.Windows.Forms.Label();
            this.panelRight = new System.Windows.Forms.Panel();
            this.btnRight = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panelLeft.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(55, 60, 69);
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panelCenter, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelLeft, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelRight, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(828, 415);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panelCenter
            // 
            this.panelCenter.BackColor = System.Drawing.Color.White;
            this.panelCenter.Controls.Add(this.pictureBox);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(53, 3);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(722, 409);
            this.panelCenter.TabIndex = 0;
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(111, 60);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(460, 230);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // panelLeft
            // 
            this.panelLeft.BackColor = System.Drawing.Color.FromArgb(55, 60, 69);
            this.panelLeft.Controls.Add(this.btnLeft);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(3, 3);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(44, 409);
            this.panelLeft.TabIndex = 1;
            // 
            // btnLeft
            // 
            this.btnLeft.Image = global::ScanManage.Properties.Resources.IMG_VIEW_LEFT;
            this.btnLeft.Location = new System.Drawing.Point(10, 196);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(24, 16);
            this.btnLeft.TabIndex = 0;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            this.btnLeft.MouseEnter += new System.EventHandler(this.btnLeft_MouseEnter);
            this.btnLeft.MouseLeave += new System.EventHandler(this.btnLeft_MouseLeave);
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.Color.FromArgb(55, 60, 69);
            this.panelRight.Controls.Add(this.btnRight);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(781, 3);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(44, 409);
            this.panelRight.TabIndex = 2;
            // 
            // btnRight
            // 
            this.btnRight.Image = global::ScanManage.Properties.Resources.IMG_VIEW_RIGHT;
            this.btnRight.Location = new System.Drawing.Point(10, 196);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(24, 16);
            this.btnRight.TabIndex = 0;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            this.btnRight.MouseEnter += new System.EventHandler(this.btnRight_MouseEnter);
            this.btnRight.MouseLeave += new System.EventHandler(this.btnRight_MouseLeave);
            // 
            // ViewImageFullScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 415);
            this.Controls.Add(this.tableLayoutPanel1);
            this.KeyPreview = true;
            this.Name = "ViewImageFullScreen";
            this.Text = "ViewImageFullScreen";
            this.ClientSizeChanged += new System.EventHandler(this.ViewImageFullScreen_ClientSizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ViewImageFullScreen_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public ViewImageFullScreen(List<Bitmap> imageList, int imageIndex)
        {
            InitializeComponent();

            // The list is stored, not copied, so the caller and the form share it; imageIndex must
            // be a valid index or the indexer throws.
            this.imageList = imageList;
            this.imageIndex = imageIndex;
            this.bitmap = imageList[imageIndex];

            this.pictureBox.Image = this.bitmap;
            this.pictureBox.MouseWheel += new MouseEventHandler(pictureBox_MouseWheel);

            this.SetLeftRightButtonStatus();
        }

        private void pictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            Point mousePoint = e.Location;
            // e.Location is relative to the picture box, so wheel events outside the image's
            // rectangle are ignored.
            if (!pictureBox.ClientRectangle.Contains(mousePoint))
            {
                return;
            }

            var oldZoomValue = zoomValue;
            var delta = e.Delta;

            decimal unit = 0;

            if (delta > 0)
            {//放大
                // Each notch grows the zoom by a tenth of itself, rounded: 50 becomes 55. The
                // result is clamped at 200.
                unit = Math.Round(new decimal(zoomValue) / 10);
                zoomValue += Convert.ToInt32(unit);
                if (zoomValue > 200)
                {
                    zoomValue = 200;
                }
            }
            else if (delta < 0)
            {//缩小
                // Zooming out from 20 gives 18, which is clamped back to 20.
                unit = Math.Round(new decimal(zoomValue) / 10);
                zoomValue -= Convert.ToInt32(unit);
                if (zoomValue < 20)
                {
                    zoomValue = 20;
                }
            }

            //变化前的鼠标位在图像中的相对位置
            var x0 = mousePoint.X * bitmap.Width / pictureBox.Width;
            // x0 is the bitmap pixel under the cursor. Example: a 2000-pixel-wide bitmap in a
            // 1000-wide box at 50% with the mouse at X 100 gives x0 = 200.
            var y0 = mousePoint.Y * bitmap.Height / pictureBox.Height;

            //变化值比
            var zoomRatio = decimal.Divide(zoomValue, oldZoomValue);

            //变化前的鼠标位在图像中的绝对位置
            var xx = decimal.Divide(decimal.Multiply(decimal.Multiply(x0, pictureBox.Width), zoomRatio), bitmap.Width);
            // Maps that pixel back to box coordinates at the new zoom. With ratio 1.1 (50 to 55):
            // 200 * 1000 * 1.1 / 2000 = 110.
            var xy = decimal.Divide(decimal.Multiply(decimal.Multiply(y0, pictureBox.Height), zoomRatio), bitmap.Height);

            int xxx = decimal.ToInt32(decimal.Round(xx));
            int xxy = decimal.ToInt32(decimal.Round(xy));

            // Shifting the box by the difference, 110 - 100 = 10 to the left, keeps the same image
            // pixel under the cursor after resizing.
            var newLocation = new Point(pictureBox.Location.X - (xxx - mousePoint.X), pictureBox.Location.Y - (xxy - mousePoint.Y));

            pictureBox.Location = newLocation;

            // The size is set after the move; at 55%, the 2000-pixel bitmap gets an 1100-wide box.
            int nWidth = bitmap.Width * zoomValue / 100;
            int nHeight = bitmap.Height * zoomValue / 100;

            pictureBox.Width = nWidth;
            pictureBox.Height = nHeight;
        }

        private void ViewImageFullScreen_ClientSizeChanged(object sender, EventArgs e)
        {
            // Centres each arrow label in its side panel.
            this.btnLeft.Left = (this.panelLeft.Width - this.btnLeft.Width) / 2;
            this.btnLeft.Top = (this.panelLeft.Height - this.btnLeft.Height) / 2;

            this.btnRight.Left = (this.panelRight.Width - this.btnRight.Width) / 2;
            this.btnRight.Top = (this.panelLeft.Height - this.btnRight.Height) / 2;

            // Mono lays the form out inside InitializeComponent, before the constructor has set
            // the bitmap.
            if (this.bitmap != null)
            {
                this.DoScreenSize();
            }
        }

        private void DoScreenSize()
        {
            int pictureboxWidth = this.panelCenter.Width;
            int pictureboxHeight = this.panelCenter.Height;

            int width;
            int height = 0;

            // Cross-multiplying compares aspect ratios without division: if the bitmap is
            // relatively wider than the panel, width limits the fit, otherwise height does.
            // Example: a 2000x1000 bitmap in an 800x600 panel gives 1,200,000 >= 800,000, so zoom
            // = 800 * 100 / 2000 = 40 and the box is 800x400.
            if (this.bitmap.Width * pictureboxHeight >= pictureboxWidth * bitmap.Height)
            {
                this.zoomValue = pictureboxWidth * 100 / bitmap.Width;

                // The same 20 to 200 clamp as the wheel, so very small or very large images may
                // not exactly fill the panel.
                if (zoomValue > 200)
                {
                    zoomValue = 200;
                }
                if (zoomValue < 20)
                {
                    zoomValue = 20;
                }

                width = zoomValue * bitmap.Width / 100;
                height = zoomValue * bitmap.Height / 100;
            }
            else
            {
                this.zoomValue = pictureboxHeight * 100 / bitmap.Height;

                if (zoomValue > 200)
                {
                    zoomValue = 200;
                }
                if (zoomValue < 20)
                {
                    zoomValue = 20;
                }

                width = zoomValue * bitmap.Width / 100;
                height = zoomValue * bitmap.Height / 100;
            }

            pictureBox.Width = width;
            pictureBox.Height = height;
            // Centres the box: in the example, Top = (600 - 400) / 2 = 100. A box clamped larger
            // than the panel gets negative offsets.
            pictureBox.Left = (pictureboxWidth - pictureBox.Width) / 2;
            pictureBox.Top = (pictureboxHeight - pictureBox.Height) / 2;
        }

        /// <summary>
        /// Sizes the box to the given percentage and centres it in the panel without changing
        /// zoomValue.
        /// </summary>
        private void DoZoomValueChanged(int zoomVal)
        {
            int width = this.bitmap.Width * zoomVal / 100;
            int height = this.bitmap.Height * zoomVal / 100;

            pictureBox.Width = width;
            pictureBox.Height = height;

            int pictureboxWidth = this.panelCenter.Width;
            int pictureboxHeight = this.panelCenter.Height;
            pictureBox.Left = (pictureboxWidth - pictureBox.Width) / 2;
            pictureBox.Top = (pictureboxHeight - pictureBox.Height) / 2;
        }

        private void ViewImageFullScreen_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.OK;
                // Disposing closes the form, and through Dispose also disposes every bitmap in the
                // shared list.
                base.Dispose();
            }
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            this.originalPoint = e.Location;
            this.isMoving = true;
            this.pictureBox.Focus();
        }

        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.isMoving)
            {
                // e is relative to the box, which moves with each step, so adding the offset from
                // the grab point keeps that point under the cursor. Convert.ToInt16 throws if the
                // offset leaves the short range.
                this.pictureBox.Left += Convert.ToInt16((e.X - originalPoint.X));
                this.pictureBox.Top += Convert.ToInt16((e.Y - originalPoint.Y));
            }
        }

        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            this.isMoving = false;
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            if (this.imageIndex > 0)
            {
                this.imageIndex--;

                //读取图像
                this.bitmap = this.imageList[this.imageIndex];
                this.pictureBox.Image = this.bitmap;
                // Refitting to the panel also discards any wheel zoom and drag offset from the
                // previous image.
                this.DoScreenSize();
            }

            // Runs even when the index did not change, so the buttons always reflect the current
            // position.
            this.SetLeftRightButtonStatus();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            if (this.imageIndex < this.imageList.Count - 1)
            {
                this.imageIndex++;
                this.bitmap = this.imageList[this.imageIndex];
                this.pictureBox.Image = this.bitmap;
                this.DoScreenSize();
            }

            this.SetLeftRightButtonStatus();
        }

        private void SetLeftRightButtonStatus()
        {
            // Disables the arrow that would step past either end; a one-image list disables both.
            if (this.imageIndex <= 0)
            {
                this.btnLeft.Enabled = false;
            }
            else
            {
                this.btnLeft.Enabled = true;
            }

            if (this.imageIndex >= this.imageList.Count - 1)
            {
                this.btnRight.Enabled = false;
            }
            else
            {
                this.btnRight.Enabled = true;
            }
        }

        private void btnLeft_MouseEnter(object sender, EventArgs e)
        {
            var curImage = (Label)sender;
            // Hover shows the highlighted arrow image, and the matching MouseLeave handler
            // restores the normal one.
            curImage.Image = global::ScanManage.Properties.Resources.IMG_VIEW_LEFT_S;
        }

        private void btnLeft_MouseLeave(object sender, EventArgs e)
        {
            var curImage = (Label)sender;
            curImage.Image = global::ScanManage.Properties.Resources.IMG_VIEW_LEFT;
        }

        private void btnRight_MouseEnter(object sender, EventArgs e)
        {
            var curImage = (Label)sender;
            curImage.Image = global::ScanManage.Properties.Resources.IMG_VIEW_RIGHT_S;
        }

        private void btnRight_MouseLeave(object sender, EventArgs e)
        {
            var curImage = (Label)sender;
            curImage.Image = global::ScanManage.Properties.Resources.IMG_VIEW_RIGHT;
        }
    }
}
