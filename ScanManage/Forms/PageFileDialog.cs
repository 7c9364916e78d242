/*
 * Base dialog for building one file from a list of pages. Subclasses pass the paths, title and
 * save filter to the constructor and implement Write. btnOK_Click asks for a target file, then
 * runs Write and turns its outcome into the dialog result, so any exception from Write ends in No
 * rather than escaping to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScanManage.Forms
{
    /// <summary>
    /// The common part of TIFF制作 and 一键PDF: shows how many pages are taken and on 生成 asks
    /// where to save the one file made from them. The dialog ends OK when it was written,
    /// Cancel when the save was cancelled and No when writing failed.
    /// </summary>
    public abstract partial class PageFileDialog : Form
    {
        /// <summary>
        /// Shared with subclasses; the caller's list is kept by reference, not copied.
        /// </summary>
        protected List<string> paths;
        private string filter;

        protected PageFileDialog(List<string> paths, string title, string filter)
        {
            InitializeComponent();
            this.paths = paths;
            this.filter = filter;
            this.Text = title;
            lblPages.Text = "共 " + paths.Count + " 页";
        }

        /// <summary>Writes the pages into the file.</summary>
        protected abstract void Write(string fileName);

        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = filter;
            dialog.RestoreDirectory = true;
            // Setting DialogResult closes this modal dialog as well, so cancelling the file picker
            // also ends this dialog.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            try
            {
                Write(dialog.FileName);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Only the message goes to the console; the caller sees nothing but
                // DialogResult.No.
                Console.WriteLine(ex.Message);
                this.DialogResult = DialogResult.No;
            }
        }

        private Label lblPages;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblPages = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPages
            // 
            this.lblPages.Location = new System.Drawing.Point(20, 24);
            this.lblPages.Name = "lblPages";
            this.lblPages.Size = new System.Drawing.Size(200, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(40, 66);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.Text = "生成";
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
            // PageFileDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(250, 108);
            this.Controls.Add(this.lblPages);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PageFileDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
