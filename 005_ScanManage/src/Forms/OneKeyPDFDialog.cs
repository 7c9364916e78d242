using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScanManage.Forms
{
    // Skeleton: issue 5 writes it.
    public class OneKeyPDFDialog : Form
    {
        public OneKeyPDFDialog(List<string> paths) { throw new NotImplementedException("issue 5"); }
    }
}
