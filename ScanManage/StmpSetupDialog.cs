/*
 * Edits the stored SMTP settings: the constructor fills the four text boxes from
 * SmtpInfoXml.Instance.SmtpInfo, the test button checks them by talking SMTP to the server
 * directly, and the save button writes them back through saveSmtpInfo. Both buttons first reject
 * empty fields, in the same order. The buttons are Labels whose images are swapped on mouse enter
 * and leave to give a hover look.
 */
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using ScanManage.Model;

namespace ScanManage
{
    /*
     * SMTP服务器设置
     * 增加保存记录功能
     */
    public partial class StmpSetupDialog : Form
    {

        public StmpSetupDialog()
        {
            InitializeComponent();

            this.Icon = global::ScanManage.Properties.Resources.LOGO;

            SmtpInfo smtpInfo = SmtpInfoXml.Instance.SmtpInfo;

            tbHost.Text = smtpInfo.Host;
            tbPort.Text = smtpInfo.Port.ToString();
            tbUsername.Text = smtpInfo.Username;
            tbPsw.Text = smtpInfo.Password;

        }

        /// <summary>
        /// Wired to btnTest. Fields are checked top to bottom and only the first empty one is
        /// reported; the port is parsed only after all four are filled, so a port of "abc" with an
        /// empty password reports the password.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            String strHost = tbHost.Text;
            String strPort = tbPort.Text;
            String strUserName = tbUsername.Text;
            String strPsw = tbPsw.Text;

            if (strHost == null || strHost.Equals(""))
            {
                MessageBox.Show("服务器地址不能为空", "提示");
                return;
            }
            if (strPort == null || strPort.Equals(""))
            {
                MessageBox.Show("端口不能为空", "提示");
                return;
            }
            if (strUserName == null || strUserName.Equals(""))
            {
                MessageBox.Show("用户名不能为空", "提示");
                return;
            }
            if (strPsw == null || strPsw.Equals(""))
            {
                MessageBox.Show("密码不能为空", "提示");
                return;
            }

            int port;
            if (!int.TryParse(strPort, out port))
            {
                MessageBox.Show("端口必须是数字", "提示");
                return;
            }

            if (CheckSmtp(strHost, port, strUserName, strPsw))
            {
                MessageBox.Show("服务器连接成功", "提示");
            }
            else
            {
                MessageBox.Show("服务器连接失败", "提示");
            }

        }

        /// <summary>
        /// Returns true only if the whole exchange succeeds: greeting 220, EHLO 250, STARTTLS 220,
        /// TLS handshake, a second EHLO 250, then AUTH LOGIN with 334 for each prompt and 235 for
        /// an accepted login. Any wrong code returns false at once; any exception, such as a
        /// refused connection, a read timeout or a failed certificate check, is written to the
        /// console and also gives false.
        /// </summary>
        private bool CheckSmtp(string smtpServer, int port, string username, string password)
        {
            try
            {
                using (var client = new TcpClient(smtpServer, port))
                {
                    // A server that never answers ends the test instead of freezing the dialog.
                    client.ReceiveTimeout = 10000;
                    using (var stream = client.GetStream())
                    {
                        if (!WaiteFor(stream, "220")) return false;
                        SendCommand(stream, "EHLO 203.0.113.xxx\r\n");
                        if (!WaiteFor(stream, "250")) return false;
                        // The account is sent only over TLS, after STARTTLS, to the checked host.
                        SendCommand(stream, "STARTTLS\r\n");
                        if (!WaiteFor(stream, "220")) return false;
                        // The SslStream wraps the same network stream and checks the server
                        // certificate against smtpServer; EHLO must be sent again because the
                        // server drops the earlier session state once TLS starts.
                        using (var tls = new SslStream(stream))
                        {
                            tls.AuthenticateAsClient(smtpServer);
                            SendCommand(tls, "EHLO 203.0.113.xxx\r\n");
                            if (!WaiteFor(tls, "250")) return false;
                            SendCommand(tls, "AUTH LOGIN\r\n");
                            if (!WaiteFor(tls, "334")) return false;
                            SendCommand(tls, Base64Encode(username) + "\r\n");
                            if (!WaiteFor(tls, "334")) return false;
                            SendCommand(tls, Base64Encode(password) + "\r\n");
                            if (!WaiteFor(tls, "235")) return false;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                Console.WriteLine(x.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stops when the text read so far ends with a final reply line, or when Read returns 0
        /// because the peer closed. It then compares only the start of the reply with strCode. For
        /// "250-a\r\n" the pattern fails because '-' follows the code, so reading continues; once
        /// "250 b\r\n" is appended, the last line matches.
        /// </summary>
        private bool WaiteFor(Stream stream, string strCode)
        {
            int readnum;
            byte[] data = new byte[1024];
            string reply = "";
            // A reply may arrive in pieces and over several lines ("250-..."); its last line has a
            // space or nothing after the code.
            do
            {
                readnum = stream.Read(data, 0, data.Length);
                reply += Encoding.Default.GetString(data, 0, readnum);
            } while (readnum > 0 && !System.Text.RegularExpressions.Regex.IsMatch(reply, "(^|\n)[0-9]{3}( [^\n]*)?\r?\n$"));
            Console.WriteLine(reply);
            return reply.StartsWith(strCode);
        }

        private void SendCommand(Stream stream, string strCmd)
        {
            byte[] writeBuffer = Encoding.Default.GetBytes(strCmd);
            stream.Write(writeBuffer, 0, writeBuffer.Length);
        }

        /// <summary>
        /// Uses the system default code page rather than UTF-8, so a non-ASCII name or password is
        /// sent as that code page's bytes.
        /// </summary>
        private string Base64Encode(string str)
        {
            byte[] bytes = Encoding.Default.GetBytes(str);
            string encodestr = Convert.ToBase64String(bytes);
            return encodestr;
        }

        /// <summary>
        /// Same empty checks as the test handler, but the port is converted inside the try, so
        /// non-numeric text such as "abc" makes Convert.ToInt32 throw and shows the save-failed
        /// message instead of a specific one. Saving does not require a successful test first.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            String strHost = tbHost.Text;
            String strPort = tbPort.Text;
            String strUserName = tbUsername.Text;
            String strPsw = tbPsw.Text;

            if (strHost == null || strHost.Equals(""))
            {
                MessageBox.Show("服务器地址不能为空", "提示");
                return;
            }
            if (strPort == null || strPort.Equals(""))
            {
                MessageBox.Show("端口不能为空", "提示");
                return;
            }
            if (strUserName == null || strUserName.Equals(""))
            {
                MessageBox.Show("用户名不能为空", "提示");
                return;
            }
            if (strPsw == null || strPsw.Equals(""))
            {
                MessageBox.Show("密码不能为空", "提示");
                return;
            }

            try
            {
                SmtpInfo smtpInfo = new SmtpInfo();
                smtpInfo.Host = strHost;
                smtpInfo.Port = Convert.ToInt32(strPort);
                smtpInfo.Username = strUserName;
                smtpInfo.Password = strPsw;

                SmtpInfoXml.Instance.saveSmtpInfo(smtpInfo);

                MessageBox.Show("保存成功", "提示");
            }
            catch (Exception x)
            {
                Console.WriteLine(x.Message);
                MessageBox.Show("保存失败", "提示");
            }
        }

        /** 以下为添加按钮皮肤效果代码 ***/
        private void btnTest_MouseEnter(object sender, EventArgs e)
        {
            // sender is btnTest, the only control wired to this handler; the _S image is the hover
            // look, restored on leave.
            Label lblTest = (Label)sender;
            lblTest.Image = global::ScanManage.Properties.Resources.TEST_S;

        }

        private void btnTest_MouseLeave(object sender, EventArgs e)
        {

            Label lblTest = (Label)sender;
            lblTest.Image = global::ScanManage.Properties.Resources.TEST;

        }

        private void btnSave_MouseEnter(object sender, EventArgs e)
        {
            // Same hover swap for the save label, restored to IMG_VIEW_SAVE on leave.
            Label lblSave = (Label)sender;
            lblSave.Image = global::ScanManage.Properties.Resources.IMG_VIEW_SAVE_S;
        }

        private void btnSave_MouseLeave(object sender, EventArgs e)
        {
            Label lblSave = (Label)sender;
            lblSave.Image = global::ScanManage.Properties.Resources.IMG_VIEW_SAVE;
        }

    }
}
