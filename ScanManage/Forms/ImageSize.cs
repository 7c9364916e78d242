/*
 * Proposes a new pixel size for a bitmap and scales images to it. The constructor seeds newWidth,
 * newHeight and both spin boxes from the bitmap. btnOK_Click compares the entered values with the
 * stored ones to set isChange, then stores them. After the dialog closes, callers read GetIsChange
 * or PixSize, or call SetPix(bmp) for a resized copy; cancelling keeps the original size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ScanManage.Forms
{
    /// <summary>
    /// 尺寸: shows the image's pixel size and takes a new width and height. GetIsChange is true
    /// once the user confirmed a size that differs from the image's.
    /// </summary>
    public partial class ImageSize : Form
    {
        /// <summary>
        /// Set only in btnOK_Click; it stays false after 取消 or when the entered size equals the
        /// stored one.
        /// </summary>
        private bool isChange = false;
        private int newWidth;
        private int newHeight;

        public ImageSize(Bitmap bmp)
        {
            InitializeComponent();
            newWidth = bmp.Width;
            newHeight = bmp.Height;
            lblSize.Text = "当前尺寸：" + bmp.Width + " × " + bmp.Height + " 像素";
            // Both spin boxes allow 1 to 20000, so a bitmap wider or taller than 20000 makes these
            // assignments throw.
            numWidth.Value = bmp.Width;
            numHeight.Value = bmp.Height;
        }

        /// <summary>
        /// The chosen size as "w*h".
        /// </summary>
        public string PixSize
        {
            // For example, "800*600".
            get { return newWidth + "*" + newHeight; }
        }

        public bool GetIsChange()
        {
            return isChange;
        }

        public Bitmap SetPix(Bitmap bmp)
        {
            // Before OK is pressed, this scales to the size of the bitmap given to the
            // constructor.
            return SetPix(bmp, newWidth, newHeight);
        }

        /// <summary>
        /// A new bitmap of the image scaled to width x height.
        /// </summary>
        public Bitmap SetPix(Bitmap bmp, int width, int height)
        {
            // The source is not disposed here; the caller owns both the source and the returned
            // bitmap.
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                // Stretches to exactly width x height without keeping the aspect ratio: 800x600
                // drawn at 400x400 scales the width by 0.5 and the height by about 0.67.
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, 0, 0, width, height);
            }
            return result;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int w = (int)numWidth.Value;
            int h = (int)numHeight.Value;
            // Compared before the stored size is overwritten, so entering 800 x 600 for an 800 x
            // 600 image leaves isChange false.
            isChange = w != newWidth || h != newHeight;
            newWidth = w;
            newHeight = h;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private Label lblSize;
        private Label lblWidth;
        private Label lblHeight;
        private NumericUpDown numWidth;
        private NumericUpDown numHeight;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblSize = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(20, 16);
            this.lblSize.Name = "lblSize";
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(20, 50);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Text = "宽度：";
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(80, 46);
            this.numWidth.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.numWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(120, 21);
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(20, 82);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Text = "高度：";
            // 
            // numHeight
            // 
            this.numHeight.Location = new System.Drawing.Point(80, 78);
            this.numHeight.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.numHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size(120, 21);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(40, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(135, 118);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Text = "取消";
            // 
            // ImageSize
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(250, 160);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.numHeight);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageSize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "尺寸";
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
