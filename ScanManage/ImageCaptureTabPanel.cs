using System;
using System.IO;
using System.Windows.Forms;
using ScanManage.Model;

namespace ScanManage
{
    /// <summary>
    /// 图像采集: the capture window, held in the tab, shooting into the folder selected in the
    /// library; the library lists the new pages as they are written.
    /// </summary>
    public class ImageCaptureTabPanel : UserControl, IObserver
    {
        private ScanTreeModel scanTreeModel;
        private ImageCaptureDialog captureDialog;
        private FileSystemWatcher watcher;

        public ImageCaptureTabPanel(ScanTreeModel scanTreeModel, TabDataModel tabDataModel)
        {
            this.scanTreeModel = scanTreeModel;
            captureDialog = new ImageCaptureDialog();
            captureDialog.TopLevel = false;
            captureDialog.FormBorderStyle = FormBorderStyle.None;
            captureDialog.Dock = DockStyle.Fill;
            captureDialog.IsRePhotograph = 0;
            // Mono does not draw a maximized form held inside another control.
            captureDialog.WindowState = FormWindowState.Normal;
            Controls.Add(captureDialog);
            watcher = new FileSystemWatcher();
            watcher.SynchronizingObject = this;
            watcher.Created += (sender, e) => ListNewPages();
            Follow();
            captureDialog.Show();
        }

        /// <summary>Shoots into the selected folder and watches it.</summary>
        private void Follow()
        {
            string folder = scanTreeModel.CurrentSelected.FullPath;
            captureDialog.strSavePath = folder + "\\";
            watcher.EnableRaisingEvents = false;
            watcher.Path = folder;
            watcher.EnableRaisingEvents = true;
        }

        private void ListNewPages()
        {
            scanTreeModel.CurrentSelected = new ScanDirectory(scanTreeModel.CurrentSelected.FullPath);
        }

        public void update(ModelType modelType)
        {
            if (modelType == ModelType.ScanItemList && !IsDisposed)
            {
                Follow();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                watcher.Dispose();
                scanTreeModel.Detach(this);
            }
            base.Dispose(disposing);
        }
    }
}
