/*
 * Starts the application unless SingleInstance reports one already running, picking the window
 * from a number in the first argument.
 */
using System;
using System.Windows.Forms;
using System.Linq;

namespace ScanManage
{
    static class Program
    {
        public static long HWND;
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Count() > 0)
            {
                // A missing or unparsable argument leaves HWND at zero, which selects JYScanner
                // instead of Main.
                long.TryParse(args[0], out HWND);
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!SingleInstance.HandleRunningInstance())
            {
                Application.Run(HWND != 0 ? (Form)new Main() : new JYScanner());
            }
        }
    }
}
