using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScanManage.Forms
{
    // Skeleton: issue 6 writes it.
    public class BatchOCRDialog : Form
    {
        public BatchOCRDialog(List<string> paths) { throw new NotImplementedException("issue 6"); }
        public int OcrOutPutType;
    }
}
