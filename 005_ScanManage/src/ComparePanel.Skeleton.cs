using System;
using System.Windows.Forms;

namespace ScanManage
{
    // Skeleton: issue 13 builds ComparePanel.cs and its drawing panels and removes this file.
    public class ComparePanel : UserControl
    {
        public ComparePanel() { throw new NotImplementedException("issue 13"); }
    }
}
