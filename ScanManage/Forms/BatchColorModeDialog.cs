/*
 * Convert is the single path for both the preview and the save: it loads a page with
 * BitmapUtils.GetGraphicsBmp and, unless 彩色 is checked, replaces it with the PGray or BWHandel
 * output. ShowPreview converts only tempPaths[0]. It runs once from the constructor and again on
 * each radio button's CheckedChanged, and it does nothing for an empty list. btnOK_Click converts
 * every copy with the current radio state and saves it under folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ScanManage.Utils;

namespace ScanManage.Forms
{
    /// <summary>
    /// 批量颜色: shows the first page in the chosen mode (彩色, 灰度 or 黑白) and on 确定 writes every
    /// page, made from its preview copy, over the original of the same name in the folder. The
    /// copies stay as they were, so they remain the backups that 取消修改 restores.
    /// </summary>
    public partial class BatchColorModeDialog : Form
    {
        private List<string> tempPaths;
        private string folder;

        public BatchColorModeDialog(List<string> tempPaths, string folder)
        {
            InitializeComponent();
            this.tempPaths = tempPaths;
            this.folder = folder;
            ShowPreview(null, EventArgs.Empty);
        }

        private Bitmap Convert(string path)
        {
            Bitmap bmp = BitmapUtils.GetGraphicsBmp(path);
            if (rdoColor.Checked)
            {
                // For colour the loaded bitmap itself is returned; only the other modes make a new
                // one and free the source.
                return bmp;
            }
            Bitmap result = rdoGray.Checked ? BitmapUtils.PGray(bmp) : BitmapUtils.BWHandel(bmp);
            bmp.Dispose();
            return result;
        }

        private void ShowPreview(object sender, EventArgs e)
        {
            if (tempPaths.Count > 0)
            {
                // The new image is set before the old one is disposed, so the box never holds a
                // disposed image.
                Image old = pictureBox.Image;
                pictureBox.Image = Convert(tempPaths[0]);
                if (old != null)
                {
                    old.Dispose();
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (string path in tempPaths)
            {
                string target = Path.Combine(folder, PathUtils.GetPathName(path));
                using (Bitmap bmp = Convert(path))
                {
                    bmp.Save(target, BitmapUtils.GetFormat(target));
                }
            }
            // Setting DialogResult closes the modal dialog once every page is written.
            this.DialogResult = DialogResult.OK;
        }

        private PictureBox pictureBox;
        private RadioButton rdoColor;
        private RadioButton rdoGray;
        private RadioButton rdoBlackWhite;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.rdoColor = new System.Windows.Forms.RadioButton();
            this.rdoGray = new System.Windows.Forms.RadioButton();
            this.rdoBlackWhite = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox.Location = new System.Drawing.Point(20, 20);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(240, 180);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // rdoColor
            // 
            this.rdoColor.Checked = true;
            this.rdoColor.Location = new System.Drawing.Point(280, 30);
            this.rdoColor.Name = "rdoColor";
            this.rdoColor.Size = new System.Drawing.Size(80, 22);
            this.rdoColor.Text = "彩色";
            this.rdoColor.CheckedChanged += new System.EventHandler(this.ShowPreview);
            // 
            // rdoGray
            // 
            this.rdoGray.Location = new System.Drawing.Point(280, 60);
            this.rdoGray.Name = "rdoGray";
            this.rdoGray.Size = new System.Drawing.Size(80, 22);
            this.rdoGray.Text = "灰度";
            this.rdoGray.CheckedChanged += new System.EventHandler(this.ShowPreview);
            // 
            // rdoBlackWhite
            // 
            this.rdoBlackWhite.Location = new System.Drawing.Point(280, 90);
            this.rdoBlackWhite.Name = "rdoBlackWhite";
            this.rdoBlackWhite.Size = new System.Drawing.Size(80, 22);
            this.rdoBlackWhite.Text = "黑白";
            this.rdoBlackWhite.CheckedChanged += new System.EventHandler(this.ShowPreview);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(190, 215);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(285, 215);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Text = "取消";
            // 
            // BatchColorModeDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(380, 256);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.rdoColor);
            this.Controls.Add(this.rdoGray);
            this.Controls.Add(this.rdoBlackWhite);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchColorModeDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量颜色";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
