using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScanManage.Forms
{
    // Skeleton: issue 5 writes it.
    public class ReNameDialog : Form
    {
        public ReNameDialog() { throw new NotImplementedException("issue 5"); }
        public string ReName { get { throw new NotImplementedException("issue 5"); } }
        public int NumberStart { get { throw new NotImplementedException("issue 5"); } }
        public int NumberPos { get { throw new NotImplementedException("issue 5"); } }
        public int NumberGS { get { throw new NotImplementedException("issue 5"); } }
    }
}
