/*
 * Shows the model's last opened item as a bitmap in a picture box inside a scrolling panel, and
 * reloads it when the model notifies ScanItemImage. Each zoom button becomes a percentage passed
 * to Zoom, which clamps it and sizes the picture box; the box scales the image to fit that size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ScanManage.Model;
using ScanManage.Utils;

namespace ScanManage
{
    /// <summary>
    /// 图片预览: shows the image last opened in the library and follows the next one, with zoom,
    /// 实际大小, 适屏 and 适屏宽.
    /// </summary>
    public class ImageViewerPanel : UserControl, IObserver
    {
        private ScanTreeModel scanTreeModel;
        private Bitmap bitmap;
        private int zoomValue = 100;

        public ImageViewerPanel(ScanTreeModel scanTreeModel, TabDataModel tabDataModel)
        {
            InitializeComponent();
            this.scanTreeModel = scanTreeModel;
            ShowCurrent();
        }

        private void ShowCurrent()
        {
            ScanItem item = scanTreeModel.CurrentScanItem;
            // With no item, or with an item that is not an image, the previous picture stays
            // shown.
            if (item == null || item.FType != ScanItem.FileType.Img)
            {
                return;
            }
            if (bitmap != null)
            {
                // The old bitmap is disposed before the field and the picture box take the new
                // one.
                bitmap.Dispose();
            }
            bitmap = BitmapUtils.GetGraphicsBmp(item.FullPath);
            pictureBox.Image = bitmap;
            lblName.Text = item.Text;
            FitScreen(null, EventArgs.Empty);
        }

        public void update(ModelType modelType)
        {
            if (modelType == ModelType.ScanItemImage && !IsDisposed)
            {
                ShowCurrent();
            }
        }

        /// <summary>The picture at zoom per cent of its size, kept within 20..200.</summary>
        private void Zoom(int zoom)
        {
            if (bitmap == null)
            {
                return;
            }
            // For example, 200 plus 10 stays at 200, and 25 minus 10 becomes 20.
            zoomValue = Math.Max(20, Math.Min(200, zoom));
            // Integer per cent: a 1000 by 800 image at 150 gives a 1500 by 1200 box, and the panel
            // scrolls when the box is larger than it.
            pictureBox.Size = new Size(bitmap.Width * zoomValue / 100, bitmap.Height * zoomValue / 100);
        }

        private void ZoomIn(object sender, EventArgs e)
        {
            Zoom(zoomValue + 10);
        }

        private void ZoomOut(object sender, EventArgs e)
        {
            Zoom(zoomValue - 10);
        }

        private void RealSize(object sender, EventArgs e)
        {
            Zoom(100);
        }

        private void FitScreen(object sender, EventArgs e)
        {
            if (bitmap != null)
            {
                // The smaller ratio keeps the whole image visible: an 800 by 600 area and a 2000
                // by 1000 image give min(40, 60), so 40 per cent, or 800 by 400.
                Zoom(Math.Min(viewPanel.ClientSize.Width * 100 / bitmap.Width, viewPanel.ClientSize.Height * 100 / bitmap.Height));
            }
        }

        private void FitWidth(object sender, EventArgs e)
        {
            if (bitmap != null)
            {
                Zoom(viewPanel.ClientSize.Width * 100 / bitmap.Width);
            }
        }

        private ToolStrip toolStrip;
        private Label lblName;
        private Panel viewPanel;
        private PictureBox pictureBox;

        private void InitializeComponent()
        {
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.lblName = new System.Windows.Forms.Label();
            this.viewPanel = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.Add("放大", ScanManage.Properties.Resources.IMG_VIEW_ZOOMIN, this.ZoomIn).Name = "btnZoomIn";
            this.toolStrip.Items.Add("缩小", ScanManage.Properties.Resources.IMG_VIEW_ZOOMOUT, this.ZoomOut).Name = "btnZoomOut";
            this.toolStrip.Items.Add("实际大小", ScanManage.Properties.Resources.IMG_VIEW_REALSIZE, this.RealSize).Name = "btnRealSize";
            this.toolStrip.Items.Add("适屏", ScanManage.Properties.Resources.IMG_VIEW_SCREENSIZE, this.FitScreen).Name = "btnScreenSize";
            this.toolStrip.Items.Add("适屏宽", ScanManage.Properties.Resources.IMG_VIEW_SCREEN_WIDTHSIZE, this.FitWidth).Name = "btnScreenWidthSize";
            this.toolStrip.Name = "toolStrip";
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblName.Name = "lblName";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // viewPanel
            // 
            this.viewPanel.AutoScroll = true;
            this.viewPanel.Controls.Add(this.pictureBox);
            this.viewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewPanel.Name = "viewPanel";
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // ImageViewerPanel
            // 
            this.Controls.Add(this.viewPanel);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.toolStrip);
            this.Name = "ImageViewerPanel";
            this.Size = new System.Drawing.Size(976, 538);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
