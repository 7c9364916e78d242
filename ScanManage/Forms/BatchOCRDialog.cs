/*
 * Collects a language choice and passes the page list, OcrOutPutType and that language to
 * OCRHandleDialog. It then closes with whatever result that dialog returned. OcrOutPutType is read
 * only when 识别 is pressed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ScanManage.Model;
using ScanManage.OCR;

namespace ScanManage.Forms
{
    /// <summary>
    /// 批量OCR and 双层PDF: the recognition language is picked here, then the OCR dialog
    /// recognizes the pages into the OcrOutPutType format (2 DOCX, 4 PDF); its result is this
    /// dialog's.
    /// </summary>
    public partial class BatchOCRDialog : Form
    {
        private List<string> paths;

        /// <summary>
        /// Output format for the OCR dialog; it stays 0 unless it is set before 识别 is pressed.
        /// </summary>
        public int OcrOutPutType;

        public BatchOCRDialog(List<string> paths)
        {
            InitializeComponent();
            this.paths = paths;
            // The codes are OCRHandleDialog.OcrLanguage's.
            List<ComboBoxItem> list = new List<ComboBoxItem>();
            list.Add(new ComboBoxItem("简体中文+英文", "3"));
            list.Add(new ComboBoxItem("简体中文", "2"));
            list.Add(new ComboBoxItem("英文", "1"));
            list.Add(new ComboBoxItem("繁体中文", "4"));
            list.Add(new ComboBoxItem("繁体中文+英文", "5"));
            list.Add(new ComboBoxItem("繁体中文+简体中文", "6"));
            list.Add(new ComboBoxItem("捷克文", "8"));
            this.cboLanguage.DataSource = list;
            this.cboLanguage.DisplayMember = "text";
            this.cboLanguage.ValueMember = "val";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Parses the chosen item's code string into the integer that OCRHandleDialog takes;
            // for example, 简体中文 gives 2.
            int language = Convert.ToInt32(((ComboBoxItem)cboLanguage.SelectedItem).Val);
            OCRHandleDialog dialog = new OCRHandleDialog(paths, OcrOutPutType, language);
            // Runs modally and is disposed right after; because its result is copied here, a
            // cancel there also cancels this dialog.
            DialogResult result = dialog.ShowDialog();
            dialog.Dispose();
            this.DialogResult = result;
        }

        private Label lblLanguage;
        private ComboBox cboLanguage;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new System.Drawing.Point(20, 24);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(80, 20);
            this.lblLanguage.Text = "识别语言：";
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguage.Location = new System.Drawing.Point(105, 21);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(150, 21);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(60, 66);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.Text = "识别";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(155, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Text = "取消";
            // 
            // BatchOCRDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 108);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cboLanguage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchOCRDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "文字识别";
            this.ResumeLayout(false);
        }
    }
}
