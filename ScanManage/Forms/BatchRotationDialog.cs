/*
 * Rotates each page in place: one RotateFlipType is chosen from the radio buttons, then each file
 * is loaded, turned and saved back to its own path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ScanManage.Utils;

namespace ScanManage.Forms
{
    /// <summary>
    /// 批量旋转: turns every page by the chosen angle and writes it back in its own format.
    /// </summary>
    public partial class BatchRotationDialog : Form
    {
        private List<string> paths;

        public BatchRotationDialog(List<string> paths)
        {
            InitializeComponent();
            this.paths = paths;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Left maps to Rotate270 and right to Rotate90, since RotateFlipType angles turn
            // clockwise; 180 is used when neither is checked.
            RotateFlipType rotate = rdoLeft.Checked ? RotateFlipType.Rotate270FlipNone
                : rdoRight.Checked ? RotateFlipType.Rotate90FlipNone : RotateFlipType.Rotate180FlipNone;
            foreach (string path in paths)
            {
                using (Bitmap bmp = BitmapUtils.GetGraphicsBmp(path))
                {
                    bmp.RotateFlip(rotate);
                    bmp.Save(path, BitmapUtils.GetFormat(path));
                }
            }
            // The dialog closes only after every file has been rewritten.
            this.DialogResult = DialogResult.OK;
        }

        private RadioButton rdoLeft;
        private RadioButton rdoRight;
        private RadioButton rdo180;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.rdoLeft = new System.Windows.Forms.RadioButton();
            this.rdoRight = new System.Windows.Forms.RadioButton();
            this.rdo180 = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rdoLeft
            // 
            this.rdoLeft.Checked = true;
            this.rdoLeft.Location = new System.Drawing.Point(30, 20);
            this.rdoLeft.Name = "rdoLeft";
            this.rdoLeft.Size = new System.Drawing.Size(160, 22);
            this.rdoLeft.Text = "向左旋转90°";
            // 
            // rdoRight
            // 
            this.rdoRight.Location = new System.Drawing.Point(30, 48);
            this.rdoRight.Name = "rdoRight";
            this.rdoRight.Size = new System.Drawing.Size(160, 22);
            this.rdoRight.Text = "向右旋转90°";
            // 
            // rdo180
            // 
            this.rdo180.Location = new System.Drawing.Point(30, 76);
            this.rdo180.Name = "rdo180";
            this.rdo180.Size = new System.Drawing.Size(160, 22);
            this.rdo180.Text = "旋转180°";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(40, 114);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(135, 114);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Text = "取消";
            // 
            // BatchRotationDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(250, 156);
            this.Controls.Add(this.rdoLeft);
            this.Controls.Add(this.rdoRight);
            this.Controls.Add(this.rdo180);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchRotationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量旋转";
            this.ResumeLayout(false);
        }
    }
}
