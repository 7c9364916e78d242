using System;
using System.Windows.Forms;
using ScanManage;

namespace Doccamera
{
    /// <summary>
    /// Doccamera.exe, the camera program that the scanner window starts: "1 folder\ prefix index"
    /// shoots new pages into the folder, "2 folder\ file index" shoots the file again.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ImageCaptureDialog dialog = new ImageCaptureDialog();
            if (args[0] == "2")
            {
                dialog.IsRePhotograph = 1;
                dialog.strSavePath = args[2];
            }
            else
            {
                dialog.IsRePhotograph = 0;
                dialog.strSavePath = args[1];
                dialog.pre = args[2];
            }
            Application.Run(dialog);
        }
    }
}
