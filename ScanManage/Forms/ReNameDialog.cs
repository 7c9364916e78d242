/*
 * Collects the settings for a batch rename and exposes them as read-only properties; the dialog
 * itself renames nothing. 确定 and 取消 close it through their DialogResult values, so callers read
 * the properties once ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace ScanManage.Forms
{
    /// <summary>
    /// 批量重命名: the new name, the first number, the step between numbers and the number of
    /// digits; the scanner window does the renaming.
    /// </summary>
    public partial class ReNameDialog : Form
    {
        public ReNameDialog()
        {
            InitializeComponent();
        }

        public string ReName
        {
            get { return txtName.Text; }
        }

        public int NumberStart
        {
            // Range 0 to 99999, default 1.
            get { return (int)numStart.Value; }
        }

        public int NumberPos
        {
            // At least 1, default 1.
            get { return (int)numStep.Value; }
        }

        public int NumberGS
        {
            // Range 1 to 9, default 3.
            get { return (int)numDigits.Value; }
        }

        private Label lblName;
        private TextBox txtName;
        private Label lblStart;
        private NumericUpDown numStart;
        private Label lblStep;
        private NumericUpDown numStep;
        private Label lblDigits;
        private NumericUpDown numDigits;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.numStart = new System.Windows.Forms.NumericUpDown();
            this.lblStep = new System.Windows.Forms.Label();
            this.numStep = new System.Windows.Forms.NumericUpDown();
            this.lblDigits = new System.Windows.Forms.Label();
            this.numDigits = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigits)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(20, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(70, 20);
            this.lblName.Text = "名称：";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(95, 17);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(150, 21);
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(20, 52);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(70, 20);
            this.lblStart.Text = "起始码：";
            // 
            // numStart
            // 
            this.numStart.Location = new System.Drawing.Point(95, 49);
            this.numStart.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numStart.Name = "numStart";
            this.numStart.Size = new System.Drawing.Size(80, 21);
            this.numStart.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblStep
            // 
            this.lblStep.Location = new System.Drawing.Point(20, 84);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(70, 20);
            this.lblStep.Text = "码间距：";
            // 
            // numStep
            // 
            this.numStep.Location = new System.Drawing.Point(95, 81);
            this.numStep.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numStep.Name = "numStep";
            this.numStep.Size = new System.Drawing.Size(80, 21);
            this.numStep.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblDigits
            // 
            this.lblDigits.Location = new System.Drawing.Point(20, 116);
            this.lblDigits.Name = "lblDigits";
            this.lblDigits.Size = new System.Drawing.Size(70, 20);
            this.lblDigits.Text = "数字位：";
            // 
            // numDigits
            // 
            this.numDigits.Location = new System.Drawing.Point(95, 113);
            this.numDigits.Maximum = new decimal(new int[] { 9, 0, 0, 0 });
            this.numDigits.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDigits.Name = "numDigits";
            this.numDigits.Size = new System.Drawing.Size(80, 21);
            this.numDigits.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(75, 152);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(170, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Text = "取消";
            // 
            // ReNameDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(270, 194);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.numStart);
            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.numStep);
            this.Controls.Add(this.lblDigits);
            this.Controls.Add(this.numDigits);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReNameDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量重命名";
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
