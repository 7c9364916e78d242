using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScanManage.Forms
{
    // Skeleton: issue 5 writes it.
    public class BatchColorModeDialog : Form
    {
        public BatchColorModeDialog(List<string> paths, string folder) { throw new NotImplementedException("issue 5"); }
    }
}
