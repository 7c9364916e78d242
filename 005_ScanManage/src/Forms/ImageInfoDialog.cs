using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScanManage.Forms
{
    // Skeleton: issue 4 writes it.
    public class ImageInfoDialog : Form
    {
        public ImageInfoDialog(string path) { throw new NotImplementedException("issue 4"); }
    }
}
