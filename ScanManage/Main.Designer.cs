namespace ScanManage
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.mainTabCtrl = new Doccamera.Forms.CloseTabCtrl();
            this.imageLibTab = new System.Windows.Forms.TabPage();
            this.mainTabCtrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTabCtrl
            // 
            this.mainTabCtrl.Controls.Add(this.imageLibTab);
            this.mainTabCtrl.Cursor = System.Windows.Forms.Cursors.Default;
            this.mainTabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabCtrl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.mainTabCtrl.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainTabCtrl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mainTabCtrl.ItemSize = new System.Drawing.Size(120, 26);
            this.mainTabCtrl.Location = new System.Drawing.Point(0, 0);
            this.mainTabCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.mainTabCtrl.Name = "mainTabCtrl";
            this.mainTabCtrl.Padding = new System.Drawing.Point(0, 0);
            this.mainTabCtrl.SelectedIndex = 0;
            this.mainTabCtrl.SelectImageList = ((System.Collections.Generic.List<System.Drawing.Image>)(resources.GetObject("mainTabCtrl.SelectImageList")));
            this.mainTabCtrl.Size = new System.Drawing.Size(984, 572);
            this.mainTabCtrl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.mainTabCtrl.TabIndex = 0;
            this.mainTabCtrl.UnselectImageList = ((System.Collections.Generic.List<System.Drawing.Image>)(resources.GetObject("mainTabCtrl.UnselectImageList")));
            // 
            // imageLibTab
            // 
            this.imageLibTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.imageLibTab.Location = new System.Drawing.Point(4, 30);
            this.imageLibTab.Margin = new System.Windows.Forms.Padding(0);
            this.imageLibTab.Name = "imageLibTab";
            this.imageLibTab.Size = new System.Drawing.Size(976, 538);
            this.imageLibTab.TabIndex = 0;
            this.imageLibTab.Text = "图片库";
            this.imageLibTab.UseVisualStyleBackColor = true;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.ClientSize = new System.Drawing.Size(984, 572);
            this.Controls.Add(this.mainTabCtrl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "Main";
            this.Text = "影像采集系统";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(Main_Load);
            this.mainTabCtrl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

		private Doccamera.Forms.CloseTabCtrl mainTabCtrl;
		private System.Windows.Forms.TabPage imageLibTab;

	}
}
