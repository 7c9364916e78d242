/*
 * Mails one file as an attachment. The constructor keeps the file's path and shows its name, 设置
 * opens StmpSetupDialog modally, and 发送 reads the SMTP settings from SmtpInfoXml.Instance on each
 * click rather than once when the dialog opens. A successful send sets DialogResult to OK, which
 * closes the modal dialog; a failure leaves the dialog open so the user can retry.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using ScanManage.Model;

namespace ScanManage
{
    /// <summary>
    /// 发送邮件: sends the shown page as an attachment through the SMTP server that SmtpInfoXml
    /// keeps; 设置 opens those settings.
    /// </summary>
    public partial class SendEmailDialog : Form
    {
        /// <summary>
        /// The attachment is read from this path only when 发送 is clicked, so the file must still
        /// exist then.
        /// </summary>
        private string path;

        public SendEmailDialog(string path)
        {
            InitializeComponent();
            this.path = path;
            lblAttachment.Text = "附件：" + Path.GetFileName(path);
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            StmpSetupDialog dialog = new StmpSetupDialog();
            dialog.ShowDialog();
            dialog.Dispose();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Only an exactly empty field is caught here; any other recipient text that is not a
            // valid address throws inside the try below and is reported as 发送失败.
            if (tbTo.Text.Equals(""))
            {
                MessageBox.Show("收件人不能为空", "提示");
                return;
            }
            SmtpInfo smtpInfo = SmtpInfoXml.Instance.SmtpInfo;
            try
            {
                // A username without "@" is joined with the host to make the sender address:
                // username "scan" and host "mailhost" give "scan@mailhost".
                string from = smtpInfo.Username.Contains("@") ? smtpInfo.Username : smtpInfo.Username + "@" + smtpInfo.Host;
                // Disposing the message also disposes its attachment, which releases the handle on
                // the attached file.
                using (MailMessage message = new MailMessage(from, tbTo.Text, tbSubject.Text, tbBody.Text))
                using (SmtpClient client = new SmtpClient(smtpInfo.Host, smtpInfo.Port))
                {
                    message.Attachments.Add(new Attachment(path));
                    // The account and the message go over TLS, after STARTTLS.
                    client.EnableSsl = true;
                    client.Credentials = new NetworkCredential(smtpInfo.Username, smtpInfo.Password);
                    client.Send(message);
                }
                MessageBox.Show("发送成功", "提示");
                // Setting DialogResult on a form shown with ShowDialog closes it.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The exception text goes only to the console; the user sees the generic failure
                // message.
                Console.WriteLine(ex.Message);
                MessageBox.Show("发送失败", "提示");
            }
        }

        private Label lblTo;
        private TextBox tbTo;
        private Label lblSubject;
        private TextBox tbSubject;
        private TextBox tbBody;
        private Label lblAttachment;
        private Button btnSetup;
        private Button btnSend;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblTo = new System.Windows.Forms.Label();
            this.tbTo = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.tbSubject = new System.Windows.Forms.TextBox();
            this.tbBody = new System.Windows.Forms.TextBox();
            this.lblAttachment = new System.Windows.Forms.Label();
            this.btnSetup = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(20, 20);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(60, 20);
            this.lblTo.Text = "收件人：";
            // 
            // tbTo
            // 
            this.tbTo.Location = new System.Drawing.Point(85, 17);
            this.tbTo.Name = "tbTo";
            this.tbTo.Size = new System.Drawing.Size(300, 21);
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(20, 52);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(60, 20);
            this.lblSubject.Text = "主题：";
            // 
            // tbSubject
            // 
            this.tbSubject.Location = new System.Drawing.Point(85, 49);
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Size = new System.Drawing.Size(300, 21);
            // 
            // tbBody
            // 
            this.tbBody.Location = new System.Drawing.Point(20, 82);
            this.tbBody.Multiline = true;
            this.tbBody.Name = "tbBody";
            this.tbBody.Size = new System.Drawing.Size(365, 120);
            // 
            // lblAttachment
            // 
            this.lblAttachment.Location = new System.Drawing.Point(20, 210);
            this.lblAttachment.Name = "lblAttachment";
            this.lblAttachment.Size = new System.Drawing.Size(365, 20);
            // 
            // btnSetup
            // 
            this.btnSetup.Location = new System.Drawing.Point(20, 240);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(75, 26);
            this.btnSetup.Text = "设置";
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(215, 240);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 26);
            this.btnSend.Text = "发送";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(310, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Text = "取消";
            // 
            // SendEmailDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(405, 282);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.tbTo);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.tbSubject);
            this.Controls.Add(this.tbBody);
            this.Controls.Add(this.lblAttachment);
            this.Controls.Add(this.btnSetup);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendEmailDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "发送邮件";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
