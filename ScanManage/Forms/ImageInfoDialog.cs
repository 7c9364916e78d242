/*
 * Shows and edits the stored details of one image file. The constructor takes the ScanItemInfo
 * saved for the path, or a new one, and refreshes its name, size, creation time and resolution
 * from the file itself before filling the controls. btnOK_Click copies the edited level, tag and
 * remark into that same object and calls save, closing with OK only when save returns true.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ScanManage.Model;

namespace ScanManage.Forms
{
    /// <summary>
    /// 属性: the file's name, size, creation date and resolution, and the level, tag and remark
    /// kept for it in imageInfos.xml, which 确定 saves.
    /// </summary>
    public partial class ImageInfoDialog : Form
    {
        private ScanItemInfo info;

        public ImageInfoDialog(string path)
        {
            InitializeComponent();
            // A path with no stored entry gets a fresh ScanItemInfo, so every later line can
            // assume info is not null.
            info = ScanItemInfoConst.Instance.GetScanItemInfo(path) ?? new ScanItemInfo();
            FileInfo file = new FileInfo(path);
            info.FullPath = path;
            info.Name = file.Name;
            info.FileSize = (int)file.Length;
            info.CreateDate = file.CreationTime;
            // Decoding from an in-memory copy of the bytes means the Image does not hold the file;
            // the resolution is the pixel size, for example "1024x768".
            using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path))))
            {
                info.Resolution = image.Width + "x" + image.Height;
            }
            lblName.Text = "名称：" + info.Name;
            // Shown in KB with one decimal: 153600 bytes gives "150.0 KB".
            lblSize.Text = "大小：" + (info.FileSize / 1024.0).ToString("0.0") + " KB";
            lblDate.Text = "创建日期：" + info.CreateDate.ToString("yyyy-MM-dd HH:mm:ss");
            lblResolution.Text = "分辨率：" + info.Resolution;
            // numLevel accepts 0 to 5; a stored Level outside that range makes this assignment
            // throw.
            numLevel.Value = info.Level;
            txtTag.Text = info.Tag;
            txtRemark.Text = info.Remark;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            info.Level = (int)numLevel.Value;
            info.Tag = txtTag.Text;
            info.Remark = txtRemark.Text;
            // On failure the dialog stays open, and the edits remain in the controls and in info.
            if (info.save())
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("保存失败", "提示");
            }
        }

        private Label lblName;
        private Label lblSize;
        private Label lblDate;
        private Label lblResolution;
        private Label lblLevel;
        private NumericUpDown numLevel;
        private Label lblTag;
        private TextBox txtTag;
        private Label lblRemark;
        private TextBox txtRemark;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblResolution = new System.Windows.Forms.Label();
            this.lblLevel = new System.Windows.Forms.Label();
            this.numLevel = new System.Windows.Forms.NumericUpDown();
            this.lblTag = new System.Windows.Forms.Label();
            this.txtTag = new System.Windows.Forms.TextBox();
            this.lblRemark = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(20, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(300, 20);
            // 
            // lblSize
            // 
            this.lblSize.Location = new System.Drawing.Point(20, 40);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(300, 20);
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(20, 65);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(300, 20);
            // 
            // lblResolution
            // 
            this.lblResolution.Location = new System.Drawing.Point(20, 90);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(300, 20);
            // 
            // lblLevel
            // 
            this.lblLevel.Location = new System.Drawing.Point(20, 120);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(60, 20);
            this.lblLevel.Text = "等级：";
            // 
            // numLevel
            // 
            this.numLevel.Location = new System.Drawing.Point(85, 117);
            this.numLevel.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numLevel.Name = "numLevel";
            this.numLevel.Size = new System.Drawing.Size(60, 21);
            // 
            // lblTag
            // 
            this.lblTag.Location = new System.Drawing.Point(20, 150);
            this.lblTag.Name = "lblTag";
            this.lblTag.Size = new System.Drawing.Size(60, 20);
            this.lblTag.Text = "标签：";
            // 
            // txtTag
            // 
            this.txtTag.Location = new System.Drawing.Point(85, 147);
            this.txtTag.Name = "txtTag";
            this.txtTag.Size = new System.Drawing.Size(235, 21);
            // 
            // lblRemark
            // 
            this.lblRemark.Location = new System.Drawing.Point(20, 180);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(60, 20);
            this.lblRemark.Text = "备注：";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(85, 177);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(235, 60);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(150, 252);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(245, 252);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Text = "取消";
            // 
            // ImageInfoDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 292);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.lblLevel);
            this.Controls.Add(this.numLevel);
            this.Controls.Add(this.lblTag);
            this.Controls.Add(this.txtTag);
            this.Controls.Add(this.lblRemark);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageInfoDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "属性";
            ((System.ComponentModel.ISupportInitialize)(this.numLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
