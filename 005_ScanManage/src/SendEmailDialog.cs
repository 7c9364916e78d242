using System;
using System.Windows.Forms;

namespace ScanManage
{
    // Skeleton: issue 10 writes it.
    public class SendEmailDialog : Form
    {
        public SendEmailDialog(string path) { throw new NotImplementedException("issue 10"); }
    }
}
