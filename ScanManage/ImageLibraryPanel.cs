/*
 * Builds a tree whose root is the case folder and its subfolders, each node's Name holding that
 * folder's full path, with the OCR library as a second top-level node. Selecting a folder node
 * puts the shared item panel in the content area and sets the model's selected folder, whose
 * setter notifies the observers; selecting the OCR node shows a new OCR list instead. The recycle
 * button sets a model flag, while the compare and OCR buttons add a tab description to the tab
 * model.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ScanManage.Model;
using ScanManage.Utils;

namespace ScanManage
{
    /// <summary>
    /// 图片库: the case-folder tree with the OCR库 node, the items of the selected folder (or the
    /// OCR library, or the recycle bin), and the toolbar whose buttons the tabbed window handles.
    /// </summary>
    public class ImageLibraryPanel : UserControl
    {
        private const string OcrLibrary = "OCR库";
        private ScanTreeModel scanTreeModel;
        private TabDataModel tabDataModel;
        private ScanItemListViewPanel itemPanel;

        public ImageLibraryPanel(ScanTreeModel scanTreeModel, TabDataModel tabDataModel)
        {
            InitializeComponent();
            this.scanTreeModel = scanTreeModel;
            this.tabDataModel = tabDataModel;
            // One item panel serves every folder: it is attached to the model here, so it follows
            // each change of the selected folder, and Show puts the same instance back each time.
            itemPanel = new ScanItemListViewPanel(scanTreeModel, tabDataModel);
            itemPanel.Dock = DockStyle.Fill;
            scanTreeModel.Attach(itemPanel);
            InitTree();
        }

        /// <summary>The case folder with its folders, and the OCR library below it.</summary>
        private void InitTree()
        {
            treeView.Nodes.Clear();
            // TrimEnd keeps a trailing separator from losing the name: for C:\cases\ GetFileName
            // gives no name, for C:\cases it gives cases.
            TreeNode root = new TreeNode(Path.GetFileName(scanTreeModel.RootPath.TrimEnd('/', '\\')));
            root.Name = scanTreeModel.RootPath;
            AddFolders(root);
            treeView.Nodes.Add(root);
            treeView.Nodes.Add(new TreeNode(OcrLibrary) { Name = OcrLibrary });
            root.Expand();
        }

        private void AddFolders(TreeNode node)
        {
            // The whole subtree is read once, depth first, when the tree is built; folders made
            // later appear only after InitTree runs again.
            foreach (string dir in Directory.GetDirectories(node.Name))
            {
                TreeNode child = new TreeNode(Path.GetFileName(dir));
                child.Name = dir;
                node.Nodes.Add(child);
                AddFolders(child);
            }
        }

        private void Show(Control view)
        {
            contentPanel.Controls.Clear();
            view.Dock = DockStyle.Fill;
            contentPanel.Controls.Add(view);
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Name == OcrLibrary)
            {
                Show(new OCRListPanel(tabDataModel));
                return;
            }
            // The flag is cleared only when it is set, since each assignment notifies the model's
            // observers.
            if (scanTreeModel.IsDisplayRecycle)
            {
                scanTreeModel.IsDisplayRecycle = false;
            }
            Show(itemPanel);
            // The new ScanDirectory reads the folder's items; assigning it clears the checks and
            // notifies ScanItemList, so the item panel lists them.
            scanTreeModel.CurrentSelected = new ScanDirectory(e.Node.Name);
        }

        /// <summary>回收站: the deleted items, by name.</summary>
        public void showRecyclePanel()
        {
            ListView recycle = new ListView();
            recycle.View = View.List;
            foreach (string file in Directory.GetFiles(PathUtils.GetRecyclePath()))
            {
                recycle.Items.Add(Path.GetFileName(file));
            }
            Show(recycle);
        }

        private void btnRecycle_Click(object sender, EventArgs e)
        {
            // The setter only notifies ScanTree observers; this handler itself changes no view.
            scanTreeModel.IsDisplayRecycle = true;
        }

        /// <summary>对比: opens the compare tab.</summary>
        private void btnCompare_Click(object sender, EventArgs e)
        {
            TabData tabData = new TabData();
            tabData.Title = "图片对比";
            tabData.Type = "ComparePanel";
            tabDataModel.AddTabData(tabData);
        }

        /// <summary>OCR: opens the recognition tab for the image opened last.</summary>
        private void btnOcr_Click(object sender, EventArgs e)
        {
            ScanItem item = scanTreeModel.CurrentScanItem;
            // CurrentScanItem is the item opened last, not the checked ones; with none, or with a
            // PDF or binding, the click does nothing.
            if (item != null && item.FType == ScanItem.FileType.Img)
            {
                TabData tabData = new TabData();
                tabData.Title = "OCR";
                tabData.Type = "OCRProcessPanel_ocr";
                tabData.Data = item.FullPath;
                tabDataModel.AddTabData(tabData);
            }
        }

        private TreeView treeView;
        private Panel contentPanel;
        private SplitContainer splitContainer;
        private ToolStrip toolStrip;
        /// <summary>
        /// These six buttons are public and get no Click handler in this class.
        /// </summary>
        public ToolStripButton btnImageCapture;
        public ToolStripButton btnDel;
        public ToolStripButton btnExport;
        public ToolStripButton btnPdf;
        public ToolStripButton btnBinding;
        public ToolStripButton btnUnBinding;
        private ToolStripButton btnRecycle;
        private ToolStripButton btnOcr;
        private ToolStripButton btnCompare;

        /// <summary>
        /// The tool strip is added after the split container, so it is docked first and the
        /// container fills the rest; FixedPanel keeps the tree 180 pixels wide when the panel
        /// resizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnImageCapture = new System.Windows.Forms.ToolStripButton();
            this.btnDel = new System.Windows.Forms.ToolStripButton();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.btnPdf = new System.Windows.Forms.ToolStripButton();
            this.btnBinding = new System.Windows.Forms.ToolStripButton();
            this.btnUnBinding = new System.Windows.Forms.ToolStripButton();
            this.btnRecycle = new System.Windows.Forms.ToolStripButton();
            this.btnOcr = new System.Windows.Forms.ToolStripButton();
            this.btnCompare = new System.Windows.Forms.ToolStripButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.toolStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnImageCapture, this.btnDel, this.btnExport, this.btnPdf, this.btnBinding, this.btnUnBinding, this.btnRecycle, this.btnOcr, this.btnCompare});
            this.toolStrip.Name = "toolStrip";
            // 
            // btnImageCapture
            // 
            this.btnImageCapture.Image = ScanManage.Properties.Resources.TOOL_CAPTURE;
            this.btnImageCapture.Name = "btnImageCapture";
            this.btnImageCapture.Text = "图像采集";
            // 
            // btnDel
            // 
            this.btnDel.Image = ScanManage.Properties.Resources.TOOL_DELETE;
            this.btnDel.Name = "btnDel";
            this.btnDel.Text = "删除";
            // 
            // btnExport
            // 
            this.btnExport.Image = ScanManage.Properties.Resources.TOOL_EXPORT;
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "导出";
            // 
            // btnPdf
            // 
            this.btnPdf.Image = ScanManage.Properties.Resources.TOOL_PDF;
            this.btnPdf.Name = "btnPdf";
            this.btnPdf.Text = "PDF";
            // 
            // btnBinding
            // 
            this.btnBinding.Image = ScanManage.Properties.Resources.TOOL_BIND;
            this.btnBinding.Name = "btnBinding";
            this.btnBinding.Text = "装订";
            // 
            // btnUnBinding
            // 
            this.btnUnBinding.Image = ScanManage.Properties.Resources.TOOL_UNBIND;
            this.btnUnBinding.Name = "btnUnBinding";
            this.btnUnBinding.Text = "解订";
            // 
            // btnRecycle
            // 
            this.btnRecycle.Image = ScanManage.Properties.Resources.TOOL_RECYCLE;
            this.btnRecycle.Name = "btnRecycle";
            this.btnRecycle.Text = "回收站";
            this.btnRecycle.Click += new System.EventHandler(this.btnRecycle_Click);
            // 
            // btnOcr
            // 
            this.btnOcr.Image = ScanManage.Properties.Resources.TOOL_OCR;
            this.btnOcr.Name = "btnOcr";
            this.btnOcr.Text = "OCR";
            this.btnOcr.Click += new System.EventHandler(this.btnOcr_Click);
            // 
            // btnCompare
            // 
            this.btnCompare.Image = ScanManage.Properties.Resources.TOOL_COMPARE;
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Text = "对比";
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.treeView);
            this.splitContainer.Panel2.Controls.Add(this.contentPanel);
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Size = new System.Drawing.Size(976, 513);
            this.splitContainer.SplitterDistance = 180;
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // contentPanel
            // 
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Name = "contentPanel";
            // 
            // ImageLibraryPanel
            // 
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Name = "ImageLibraryPanel";
            this.Size = new System.Drawing.Size(976, 538);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
