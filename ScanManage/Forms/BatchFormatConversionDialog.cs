/*
 * Saves each preview copy's bitmap again under a new extension in the folder.
 * BitmapUtils.GetFormat picks the encoder from the target path, so the extension chosen here
 * drives the output format.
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
    /// 格式转换: writes every page, from its preview copy, into the folder under its own name with
    /// the chosen format's extension (jpg, bmp, png or tif).
    /// </summary>
    public partial class BatchFormatConversionDialog : Form
    {
        private List<string> tempPaths;
        private string folder;

        public BatchFormatConversionDialog(List<string> tempPaths, string folder)
        {
            InitializeComponent();
            this.tempPaths = tempPaths;
            this.folder = folder;
            // Choosing the first entry keeps cboFormat.Text from being empty when 确定 is pressed.
            cboFormat.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string ext = "." + cboFormat.Text;
            foreach (string path in tempPaths)
            {
                string name = PathUtils.GetPathName(path);
                // Example: if the name is a.png and tif is chosen, the target is folder\a.tif, and
                // the file a.png in the folder is not removed.
                string target = Path.Combine(folder, Path.GetFileNameWithoutExtension(name) + ext);
                using (Bitmap bmp = BitmapUtils.GetGraphicsBmp(path))
                {
                    bmp.Save(target, BitmapUtils.GetFormat(target));
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        private Label lblFormat;
        private ComboBox cboFormat;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblFormat = new System.Windows.Forms.Label();
            this.cboFormat = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFormat
            // 
            this.lblFormat.Location = new System.Drawing.Point(20, 24);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(80, 20);
            this.lblFormat.Text = "目标格式：";
            // 
            // cboFormat
            // 
            this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFormat.Items.AddRange(new object[] { "jpg", "bmp", "png", "tif" });
            this.cboFormat.Location = new System.Drawing.Point(105, 21);
            this.cboFormat.Name = "cboFormat";
            this.cboFormat.Size = new System.Drawing.Size(110, 21);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(40, 66);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(135, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Text = "取消";
            // 
            // BatchFormatConversionDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(250, 108);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.cboFormat);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchFormatConversionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "格式转换";
            this.ResumeLayout(false);
        }
    }
}
