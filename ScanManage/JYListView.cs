using System;
using System.Windows.Forms;

namespace ScanManage
{
    /// <summary>
    /// A ListView that raises VScroll when it scrolls vertically, by the scroll bar or the wheel.
    /// </summary>
    public class JYListView : ListView
    {
        private const int WM_VSCROLL = 0x115;
        private const int WM_MOUSEWHEEL = 0x20A;

        public event EventHandler VScroll;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if ((m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL) && VScroll != null)
            {
                VScroll(this, EventArgs.Empty);
            }
        }
    }
}
