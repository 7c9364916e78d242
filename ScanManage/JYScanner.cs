/*
 * Runs the main scanning window: a tree of case folders, a list of page images from the chosen
 * folder, and a panel where the selected page can be zoomed, dragged and edited. Clicking a folder
 * fills treeViewSavePath with its JPG, TIF and BMP files and shows the first one through
 * DispImageHandle, which loads originalImage and shows a clone of it as displayImage. Each edit
 * changes displayImage and pushes an ImageOperateType onto doneList; undo and redo move entries
 * between doneList and undoList and rebuild displayImage by replaying doneList over a fresh clone
 * of originalImage. Capture, insert and reshoot start the external camera program with a mode, a
 * folder, a prefix and an index, then hide the form; when that process exits, JYScanner_KeyDown
 * reloads the list and shows the form again. Batch actions gather the checked pages, or the
 * selected one, and pass them to dialogs, some of them as copies in a temp folder that "取消修改" can
 * later restore from.
 */
using System;
using System.Windows.Forms;
using System.Text;
using ScanManage.Model;
using System.IO;
using System.Collections;
using ScanManage.Utils;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Diagnostics;
using ScanManage.Forms;
using System.Collections.Generic;
using System.Linq;
using Doccamera.Forms;
using Doccamera.Utils;
using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace ScanManage
{
    public partial class JYScanner : Form
    {
        /// <summary>
        /// Sets up paths, the case folder on disk, the menus, the tree and the picture handlers.
        /// The context menus are built before InitScanTree because InitScanTree and InitTreeNode
        /// hand topNodeMenu and scanTreeMenu to each node they create; built later, those nodes
        /// would get null menus. listViewPath is still null when TreeViewSavePathShow is called
        /// here, and Directory.Exists(null) is false, so the file list starts empty until a folder
        /// is clicked.
        /// </summary>
        public JYScanner()
        {
            InitializeComponent();
            // The camera program is started from the application's own folder, and its file name
            // is DoccameraName plus ".exe"; capture, insert and reshoot also look up DoccameraName
            // as a process name to refuse a second running copy.
            SannerExePath = AppDomain.CurrentDomain.BaseDirectory;
            SannerExeFullName = DoccameraName + ".exe";
            // TempDirPath is a JYPreview folder under the user's temp path and ends with a
            // backslash, so CopyPreview and cancelModify_Click can append a bare file name to it.
            TempDirPath = Path.GetTempPath() + "JYPreview\\";
            workDirectory = PathUtils.GetSavePath();
            string fullPath = workDirectory;
            // When PathUtils.GetIsConficFilePathEmpty returns null, the "案卷" folder name is
            // appended straight to the save path, with no separator added here, and that folder
            // becomes the tree's root; otherwise the save path itself is made to exist and
            // InitScanTree roots the tree at its parent.
            if (PathUtils.GetIsConficFilePathEmpty() == null)
            {
                fullPath = fullPath + "案卷";
                if (!Directory.Exists(fullPath))
                {
                    Directory.CreateDirectory(fullPath);
                }
            }
            else
            {
                if (!Directory.Exists(fullPath))
                {
                    Directory.CreateDirectory(fullPath);
                }
            }
            // treeImageList holds only this one image and is handed to treeView, so it is the
            // image the tree's nodes use.
            treeImageList.Images.Add(ScanManage.Properties.Resources.TREE_NODE);

            treeView.ImageList = treeImageList;

            //初始化工具栏按钮提示信息
            InitToolTip();

            //初始化图片集右键菜单  
            InitImageDirContextMenuStrip();

            //初始化顶级右节点菜单栏
            InittopNodeMenuStrip();

            //初始化扫描ListView右键菜单栏
            InitListViewMenu();

            //根据工作路径初始化tree列表
            InitScanTree(fullPath);

            //文件列表
            TreeViewSavePathShow(listViewPath);
            // The selected-node colours in treeViewSavePath come from this handler, which WinForms
            // only calls when the control's DrawMode asks for owner drawing.
            treeViewSavePath.DrawNode += new DrawTreeNodeEventHandler(treeViewSavePath_DrawNode);

            // SizeAll marks the picture as draggable; the MouseDown, MouseMove and MouseUp
            // handlers attached below move pictureBox inside panelPicture, and MouseWheel zooms it
            // around the cursor.
            pictureBox.Cursor = Cursors.SizeAll;
            //图片显示面板改变大小  
            panelPicture.ClientSizeChanged += new EventHandler(panelPicture_ClientSizeChanged);

            //鼠标按下  
            pictureBox.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
            //鼠标移动  
            pictureBox.MouseMove += new MouseEventHandler(pictureBox_MouseMove);
            //鼠标抬起  
            pictureBox.MouseUp += new MouseEventHandler(pictureBox_MouseUp);
            //鼠标中键滑动  
            pictureBox.MouseWheel += new MouseEventHandler(pictureBox_MouseWheel);
        }
        #region 成员变量
        /// <summary>
        /// workDirectory starts as the folder from PathUtils.GetSavePath and is replaced by the
        /// folder chosen in SetDirectory_Click, which also writes it to yOption.ini.
        /// </summary>
        private string workDirectory;//案卷目录  
        /// <summary>
        /// rootNode is the tree's single top-level node; the rename and delete menu handlers
        /// compare against it and refuse to act on it.
        /// </summary>
        private TreeNode rootNode;//树根节点  
        private ContextMenuStrip scanTreeMenu;//树右键菜单  
        private ContextMenuStrip listViewMenu;//ListView右键菜单  
        private ContextMenuStrip topNodeMenu; //树右键菜单  
        /// <summary>
        /// DisplayImagePath is set from tree clicks, list refreshes and deletes; btnCorrect_Click
        /// reads it as its input file, and SaveModifyImage only checks it for null.
        /// </summary>
        private string DisplayImagePath;
        /// <summary>
        /// listViewPath is the folder whose images fill treeViewSavePath; captures, inserts and
        /// reshoots write into it, and most batch refreshes reload it.
        /// </summary>
        private string listViewPath;//文档图片持久化目录 /
        private const string newItemText = "新建案卷";
        private string TempDirPath;
        /// <summary>
        /// IsTempBackup turns true only after btnColorMode_Click has copied pages into TempDirPath,
        /// and a folder click in treeView_MouseClick sets it back to false; cancelModify_Click does
        /// nothing while it is false.
        /// </summary>
        private bool IsTempBackup; //保存图片之间的临时备份 

        private string DoccameraName = "Doccamera";
        /// <summary>
        /// PhotoPre is passed to the camera program for new captures and inserts; both PhotoPre and
        /// PhotoInsertPre are passed to FileHandle.GetPathSuffixIndex to find the next sequence
        /// index for that prefix in listViewPath.
        /// </summary>
        private string PhotoPre = "IMG_";  //连拍文件名的前缀
        private string PhotoInsertPre = "IMG_Insert_";  //单拍文件名的前缀

        /// <summary>
        /// TempPathList receives the temp-folder paths made by CopyPreview and is cleared before
        /// each batch dialog that uses them.
        /// </summary>
        private List<string> TempPathList = new List<string>();
        private string SannerExeFullName;
        private string SannerExePath;
        private ImageList treeImageList = new ImageList();

        /// <summary>
        /// originalImage is the page as loaded from disk; no edit touches it, and every undo or
        /// redo replays doneList onto a clone of it.
        /// </summary>
        private Bitmap originalImage;
        /// <summary>
        /// zoomValue is the display size as a percentage of displayImage; the wheel and the fit
        /// functions keep it between 20 and 200, and btnRealSize_Click sets it to 100.
        /// </summary>
        private int zoomValue;
        /// <summary>
        /// originalPoint is the mouse-down position in pictureBox coordinates, and isMoving stays
        /// true from MouseDown to MouseUp; MouseMove only drags while it is true.
        /// </summary>
        private Point originalPoint;
        private bool isMoving = false;

        /// <summary>
        /// displayImage is the bitmap pictureBox shows; edit buttons replace or change it, and
        /// DoImageOperateInTurn rebuilds it from originalImage.
        /// </summary>
        private Bitmap displayImage;   //在此实例上编辑  

        /// <summary>
        /// DispImagePath is the file last loaded by DispImageHandle; saving overwrites this file
        /// and printing sends it to the shell.
        /// </summary>
        private string DispImagePath; //保存当前显示的图片完整路径
        /// <summary>
        /// IsSaveDispImage marks unsaved changes; every edit, undo, redo, real-size and fit button
        /// sets it, and a click in either tree offers to save before the image is replaced.
        /// </summary>
        private bool IsSaveDispImage = false;
        /// <summary>
        /// IsReScan is set by rePhotoClick and read once by JYScanner_KeyDown, which then reloads
        /// only the selected file instead of the whole folder.
        /// </summary>
        private bool IsReScan = false;//是否重拍

        /// <summary>
        /// doneList holds the edits applied to originalImage with the newest on top; undoList holds
        /// undone edits with the newest undo on top, and any new edit empties it.
        /// </summary>
        private Stack<ImageOperateType> doneList = new Stack<ImageOperateType>();
        private Stack<ImageOperateType> undoList = new Stack<ImageOperateType>();

        private bool IsPictureType = true; //是否是照片模式
        private bool IsColorType = true;//是否是彩色模式
        /// <summary>
        /// IsNowDateCreateDir is only used inside btnImageCapture_Click, to tell whether today's
        /// date folder was found among the top node's children.
        /// </summary>
        private bool IsNowDateCreateDir = false; //是否为当日新建的文件夹
        #endregion

        #region  Init方法区

        /// <summary>  
        /// 文件列表选中节点的绘制  
        /// </summary> 
        private void treeViewSavePath_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Selected nodes are drawn with a blue background and white text. All other nodes use
            // the default drawing.
            if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
            {

                //修改选中后的背景色

                e.Graphics.FillRectangle(new SolidBrush(Color.DodgerBlue), e.Bounds);

                //修改选中后文本颜色

                e.Graphics.DrawString(e.Node.Text, treeViewSavePath.Font, new SolidBrush(Color.White), e.Bounds.Location);

            }

            else
            {

                //e.DrawDefault设置为true后，treeview默认绘制node。

                e.DrawDefault = true;

            }
        }
        /// <summary>  
        /// 初始化工具栏按钮提示信息  
        /// </summary> 
        private void InitToolTip()
        {
            // Hover text for each toolbar label; the labels' click handlers, such as
            // btnApply_Click, btnUndo_Click and btnRedo_Click, carry out the actions named here.
            toolTip.SetToolTip(btnApply, "保存图片");
            toolTip.SetToolTip(btnBinaryzation, "黑白处理");
            toolTip.SetToolTip(btnClip, "裁剪");
            toolTip.SetToolTip(btnCorrect, "矫正去黑边");
            toolTip.SetToolTip(btnFlipH, "水平翻转");
            toolTip.SetToolTip(btnFlipV, "垂直翻转");
            toolTip.SetToolTip(IsCheckBox, "是否多选");
            toolTip.SetToolTip(btnGray, "灰度");
            toolTip.SetToolTip(btnInvert, "反色");
            toolTip.SetToolTip(BtnSize, "尺寸");
            toolTip.SetToolTip(btnLeftRotate, "左旋转");
            toolTip.SetToolTip(btnRealSize, "实际大小");
            toolTip.SetToolTip(btnRedo, "恢复");
            toolTip.SetToolTip(btnRelief, "浮雕");
            toolTip.SetToolTip(btnRightRotate, "右旋转");
            toolTip.SetToolTip(btnScreenSize, "适屏");
            toolTip.SetToolTip(btnScreenWidthSize, "适屏宽");
            toolTip.SetToolTip(btnSharpen, "锐化");
            toolTip.SetToolTip(btnUndo, "撤销");
            toolTip.SetToolTip(btnPictureType, "照片");
            toolTip.SetToolTip(btnColorType, "彩色");
            toolTip.SetToolTip(btnOpenSavePath, "打开文件夹");
            toolTip.SetToolTip(CheckAllItem, "全选");
            toolTip.SetToolTip(ReCheckAllItem, "反选");
            toolTip.SetToolTip(btnSelectOpenPath, "导入文件夹");
            toolTip.SetToolTip(btnPrint, "打印");
        }
        #region 右侧案卷目录区
        /// <summary>  
        /// 根据给定路径初始化图片集目录树  
        /// </summary>  
        /// <param name="fullPath">完整路径</param> 
        private void InitScanTree(string fullPath)
        {
            // Every node built here and in InitTreeNode keeps its full folder path in Name and its
            // display name in Text; the menu handlers act on Name as the folder on disk.
            rootNode = new TreeNode();
            if (PathUtils.GetIsConficFilePathEmpty() == null)
            {
                // Without a configured path the root is labelled "案卷" and points at the folder
                // created in the constructor; treeView_AfterLabelEdit refuses to rename any node
                // with that label.
                rootNode.Text = "案卷";
                rootNode.Name = fullPath;
                InitTreeNode(fullPath, rootNode);
            }
            else
            {
                // With a configured save path, the tree root is the parent of that path, found by
                // cutting off the last path segment.
                int pathPos = fullPath.LastIndexOf('\\');
                // Worked cases: "D:\Scans\Box1" gives the root "D:\Scans"; with a trailing
                // backslash, "D:\Scans\Box1\" only loses that backslash and the root is
                // "D:\Scans\Box1".
                var ConPath = fullPath.Remove(pathPos);
                rootNode.Text = PathUtils.GetPathName(ConPath);
                rootNode.Name = ConPath;
                InitTreeNode(ConPath, rootNode);
            }
            rootNode.Expand();
            // Only the root gets topNodeMenu, which has no rename, delete or import items; every
            // other node gets scanTreeMenu.
            rootNode.ContextMenuStrip = topNodeMenu;
            treeView.Nodes.Add(rootNode);
            // AllowDrop lets treeView receive drags; treeView_DragEnter decides which data it
            // accepts.
            treeView.AllowDrop = true;
            treeView.DragEnter += new DragEventHandler(treeView_DragEnter);
            treeView.DragDrop += new DragEventHandler(treeView_DragDrop);
            treeView.DrawNode += new DrawTreeNodeEventHandler(treeView_DrawNode);
        }

        /// <summary>
        /// Draws a selected node white on DodgerBlue with treeView's font at the node's top-left
        /// corner, the same look as treeViewSavePath_DrawNode; other nodes are drawn by the
        /// control.
        /// </summary>
        private void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
            {

                //修改选中后的背景色

                e.Graphics.FillRectangle(new SolidBrush(Color.DodgerBlue), e.Bounds);

                //修改选中后文本颜色

                e.Graphics.DrawString(e.Node.Text, treeView.Font, new SolidBrush(Color.White), e.Bounds.Location);

            }

            else
            {

                //e.DrawDefault设置为true后，treeview默认绘制node。

                e.DrawDefault = true;

            }
        }

        /// <summary>  
        /// 初始化目录树  
        /// </summary>  
        /// <param name="fullPath">持久化目录</param>  
        /// <param name="parentNode">父级节点</param>  
        private void InitTreeNode(string fullPath, TreeNode parentNode)
        {
            // Adds one node per immediate subfolder and lets GetMultiNode fill each one's subtree,
            // so the whole folder hierarchy under fullPath is read from disk at once; files never
            // become nodes in this tree.
            DirectoryInfo dirs = new DirectoryInfo(fullPath);
            DirectoryInfo[] dir = dirs.GetDirectories();

            //文件夹列表
            foreach (DirectoryInfo d in dir)
            {
                TreeNode node = new TreeNode();
                node.ContextMenuStrip = scanTreeMenu;
                node.Text = d.Name;
                node.Name = d.FullName;
                parentNode.Nodes.Add(node);
                // GetMultiNode recurses once per nesting level, so a folder three levels deep is
                // reached through three nested calls.
                GetMultiNode(node, d.FullName);
            }

        }
        /// <summary>
        /// 获取一级文件夹的子节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool GetMultiNode(TreeNode parentNode, String path)
        {
            // Returns false without adding anything when the folder is missing; otherwise adds
            // every subfolder as a node carrying scanTreeMenu, recurses into it and returns true.
            if (!Directory.Exists(path))
            { return false; }
            DirectoryInfo d = new DirectoryInfo(path);
            DirectoryInfo[] DirectorySub = d.GetDirectories();//子文件夹
            foreach (DirectoryInfo d2 in DirectorySub)
            {
                TreeNode node2 = new TreeNode();
                node2.ContextMenuStrip = scanTreeMenu;
                node2.Text = d2.Name;
                node2.Name = d2.FullName;
                parentNode.Nodes.Add(node2);
                GetMultiNode(node2, d2.FullName);
            }
            return true;
        }

        //初始化顶级右接点菜单栏
        private void InittopNodeMenuStrip()
        {
            // The root's menu offers setting the case folder, creating a subfolder and opening the
            // folder in the shell; its handlers read treeView.SelectedNode, so they act on
            // whichever node is selected when the menu is used.
            topNodeMenu = new ContextMenuStrip();
            ToolStripMenuItem setMenuItem = new ToolStripMenuItem("设置案卷目录");
            ToolStripMenuItem createItem = new ToolStripMenuItem("新建文件夹");
            ToolStripMenuItem openFolderItem = new ToolStripMenuItem("打开文件夹");
            openFolderItem.Click += new EventHandler(openFolder_Click);
            createItem.Click += new EventHandler(newItemClick);
            setMenuItem.Click += new EventHandler(SetDirectory_Click);
            topNodeMenu.Items.AddRange(new ToolStripMenuItem[] { setMenuItem, createItem, openFolderItem });
        }

        /// <summary>
        /// 右侧目录树，选择设置案卷目录按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetDirectory_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // Any result other than OK leaves the tree, workDirectory and the ini file unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Drive roots C: to K: cannot be used as the case folder.
                if (dialog.SelectedPath == "C:\\" || dialog.SelectedPath == "D:\\" || dialog.SelectedPath == "E:\\" || dialog.SelectedPath == "F:\\" || dialog.SelectedPath == "G:\\" || dialog.SelectedPath == "H:\\" || dialog.SelectedPath == "I:\\" || dialog.SelectedPath == "J:\\" || dialog.SelectedPath == "K:\\")
                {
                    MessageBox.Show("案卷不能设置在磁盘" + dialog.SelectedPath + "根目录下");
                    return;
                }

                // workDirectory changes only after the drive-root check has passed.
                workDirectory = dialog.SelectedPath;
                string FullPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                string[] FullPathArray = PathUtils.SplitPath(FullPath);
                string inipath = AppDomain.CurrentDomain.BaseDirectory + "\\yOption.ini";
                // The chosen folder is written to yOption.ini next to the executable, so it is
                // used again on the next start.
                INIHelper.Write("settings", "filepath0", workDirectory, inipath);

                // The old nodes are dropped before the new root is built; listViewPath and the
                // file list are not touched, so they keep showing the previous folder until
                // another node is clicked.
                rootNode.Nodes.Clear();
                treeView.Nodes.Clear();

                rootNode = new TreeNode();
                // Here the chosen folder itself becomes the root, whereas at startup with a
                // configured path InitScanTree roots the tree at the parent of that path.
                rootNode.Text = PathUtils.GetPathName(workDirectory);
                rootNode.Name = workDirectory;
                InitTreeNode(workDirectory, rootNode);
                rootNode.Expand();
                rootNode.ContextMenuStrip = topNodeMenu;
                treeView.Nodes.Add(rootNode);
                treeView.AllowDrop = true;
                treeView.DragEnter += new DragEventHandler(treeView_DragEnter);
                treeView.DragDrop += new DragEventHandler(treeView_DragDrop);
                treeView.DrawNode += new DrawTreeNodeEventHandler(treeView_DrawNode);
            }
        }

        /// <summary>  
        /// TreeView拖拽动作  
        /// </summary>  
        private void treeView_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ScanItem)))
            {
                Point clientPoint = treeView.PointToClient(new Point(e.X, e.Y));
                TreeNode parentNode = treeView.GetNodeAt(clientPoint);
                if (parentNode != null && !parentNode.Text.Equals("OCR库"))
                {
                    ScanItem dragItem = (ScanItem)e.Data.GetData(typeof(ScanItem));
                }

            }
        }

        /// <summary>  
        /// TreeView拖拽进入时  
        /// </summary>  
        private void treeView_DragEnter(object sender, DragEventArgs e)
        {
            // Only ScanItem data gets the Move effect; any other drag leaves Effect at None and
            // the drop is refused.
            if (e.Data.GetDataPresent(typeof(ScanItem)))
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>  
        /// TreeView鼠标点击事件  
        /// </summary>  
        private void treeView_MouseClick(object sender, MouseEventArgs e)
        {
            // Unsaved edits are offered for saving before another folder or page replaces the
            // image. The flag is cleared whether or not the user saves.
            if (IsSaveDispImage)
            {
                ModifyPromptDialog modifyPromptDialog = new ModifyPromptDialog();
                // OK from ModifyPromptDialog writes the edits through SaveModifyImage; any other
                // result drops them once the next image is loaded.
                if (modifyPromptDialog.ShowDialog() == DialogResult.OK)
                {
                    SaveModifyImage();
                }
                IsSaveDispImage = false;
            }

            TreeView tv = (TreeView)sender;
            // GetNodeAt returns null for a click on empty space; the save prompt above has then
            // already run, but the folder and list stay as they were.
            TreeNode currentNode = tv.GetNodeAt(e.Location);
            if (currentNode != null)
            {
                tv.SelectedNode = currentNode;

                // The clicked node's folder path becomes listViewPath, so later captures, inserts
                // and refreshes use this folder.
                listViewPath = currentNode.Name;
                TreeViewSavePathShow(listViewPath);
                // Changing folder discards the backups, so later cancels cannot restore pages from
                // the previous folder.
                FileHandle.DeleteDirectory(TempDirPath);
                IsTempBackup = false;
            }
        }
        /// <summary>  
        /// TreeView修改名称事件  
        /// 扫描界面左侧修改新建案卷名称
        /// </summary>  
        private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeNode node = e.Node;
            string label = e.Label;

            // The root "案卷" and the "OCR库" folder cannot be renamed, and no other folder can be
            // renamed to either name.
            if (node.Text.Equals("案卷") || node.Text.Equals("OCR库"))
            {
                e.CancelEdit = true;
                return;
            }

            if (label != null)
            {
                if (label.Equals("案卷") || label.Equals("OCR库"))
                {
                    e.CancelEdit = true;
                    return;
                }
            }

            // A null label means the edit ended without a change. For a node just added by
            // newItemClick, this is when its folder is created on disk.
            if (label == null)
            {
                // When PathUtils.DirectoryExists reports no folder for the parent path and node
                // text, the folder is created at the path newItemClick stored in Name, and
                // listViewPath points at it without the file list being refreshed.
                if (!PathUtils.DirectoryExists(node.Parent.Name, node.Text))
                {
                    System.IO.Directory.CreateDirectory(node.Name);
                    listViewPath = node.Name;
                }
            }
            else if (label.Equals(""))
            {
                // An empty name is refused, and the label editor reopens on the same node.
                MessageBox.Show(this, "名称不能空", "提示");
                e.CancelEdit = true;
                node.BeginEdit();
            }
            else
            {
                // The new path is the parent's path plus the typed label; parent "D:\Box" with
                // label "A01" gives "D:\Box\A01".
                string fullPath = node.Parent.Name + "\\" + label;
                if (!Directory.Exists(fullPath))
                {
                    e.Node.BeginEdit();
                    if (!Directory.Exists(node.Name))
                    {
                        Directory.CreateDirectory(node.Name);
                    }
                    // Creating the folder first covers a new node whose folder was never made.
                    // After the move, the children are rebuilt because all their paths have
                    // changed.
                    Directory.Move(node.Name, fullPath);
                    node.Text = label;
                    node.Name = fullPath;
                    node.Nodes.Clear();
                    InitTreeNode(node.Name, node);
                    TreeViewSavePathShow(node.Name);
                    e.Node.EndEdit(true);
                }
                else if (PathUtils.DirectoryExists(node.Parent.Name, label))
                {
                    MessageBox.Show("名称已经存在", "提示");
                    e.CancelEdit = true;
                    node.BeginEdit();
                }
                else
                {
                    Directory.Move(node.Name, fullPath);
                    node.Text = label;
                    node.Name = fullPath;
                    node.Nodes.Clear();
                    InitTreeNode(node.Name, node);
                    treeView.ExpandAll();
                    TreeViewSavePathShow(node.Name);
                }
            }
        }
        /// <summary>  
        /// TreeView节点点击事件  
        /// </summary>  
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode n = e.Node;
            // DisplayImagePath takes the clicked node's folder path here; TreeViewSavePathShow and
            // deleteItemClick later overwrite it with a file path.
            DisplayImagePath = n.Name;
        }

        #endregion

        #region 侧目录树右键菜单
        /// <summary>  
        /// 初始化图片集右键菜单  
        /// </summary>  
        private void InitImageDirContextMenuStrip()
        {
            // Every folder node except the root carries this menu; each handler reads
            // treeView.SelectedNode and returns or does nothing when it is null.
            scanTreeMenu = new ContextMenuStrip();
            ToolStripMenuItem createItem = new ToolStripMenuItem("新建文件夹");
            ToolStripMenuItem renameItem = new ToolStripMenuItem("重命名");
            ToolStripMenuItem delItem = new ToolStripMenuItem("删除");
            ToolStripMenuItem openFolderItem = new ToolStripMenuItem("打开文件夹");
            ToolStripMenuItem LeadingInDir = new ToolStripMenuItem("导入文件夹");
            ToolStripMenuItem LeadingInFile = new ToolStripMenuItem("导入文件");
            ToolStripMenuItem LeadingOutDir = new ToolStripMenuItem("导出文件夹");
            openFolderItem.Click += new EventHandler(openFolder_Click);
            createItem.Click += new EventHandler(newItemClick);
            renameItem.Click += new EventHandler(renameItemClick);
            delItem.Click += new EventHandler(delItemClick);
            LeadingInDir.Click += new EventHandler(LeadingInDir_Click);
            LeadingInFile.Click += new EventHandler(LeadingInFile_Click);
            LeadingOutDir.Click += new EventHandler(LeadingOutDir_Click);
            scanTreeMenu.Items.AddRange(new ToolStripMenuItem[] { createItem, renameItem, delItem, openFolderItem, LeadingInDir, LeadingInFile, LeadingOutDir });
        }
        /// <summary>
        /// 导出文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeadingOutDir_Click(object sender, EventArgs e)
        {
            TreeNode rightNode = treeView.SelectedNode;
            if (rightNode == null)
                return;
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The selected folder is copied into the chosen folder under the node's own name:
                // node "A01" exported to "E:\Out" becomes "E:\Out\A01", and "E:\Out" is then
                // opened in the shell.
                string strExportPath = dialog.SelectedPath + "\\" + rightNode.Text;
                FileHandle.CopyUpdateFile(rightNode.Name, strExportPath);
                FileHandle.MYShellExecute(dialog.SelectedPath);
            }
        }

        private void LeadingInFile_Click(object sender, EventArgs e)
        {
            TreeNode rightNode = treeView.SelectedNode;
            if (rightNode == null)
                return;
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.InitialDirectory = "c:\\";
            fileDialog.Filter = "jpg|*.jpg|bmp|*.bmp|png|*.png|tif|*.tif";
            fileDialog.RestoreDirectory = true;
            fileDialog.FilterIndex = 1;
            fileDialog.Multiselect = true;//多选 
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] filePaths = fileDialog.FileNames;
                // FileHandle.CopyFileList copies every chosen file into the selected node's
                // folder, which is then listed and its first page shown.
                FileHandle.CopyFileList(filePaths, rightNode.Name);
                TreeViewSavePathShow(rightNode.Name);
            }
        }

        private void LeadingInDir_Click(object sender, EventArgs e)
        {
            TreeNode rightNode = treeView.SelectedNode;
            if (rightNode == null)
                return;
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The target is the selected folder plus PathUtils.GetPathName of the chosen
                // folder; after the copy, the node's children are rebuilt from disk so the
                // imported folder and its subfolders appear.
                string targetPath = rightNode.Name + "\\" + PathUtils.GetPathName(dialog.SelectedPath);
                FileHandle.CopyUpdateFile(dialog.SelectedPath, targetPath);
                rightNode.Nodes.Clear();


                InitTreeNode(rightNode.Name, rightNode);
            }
        }
        private void newItemClick(object sender, EventArgs e)
        {
            TreeNode rightNode = treeView.SelectedNode;
            if (rightNode != null)
            {
                // The new node's Name is its future path, set before any folder exists; when its
                // label edit ends, treeView_AfterLabelEdit creates the folder or moves it to the
                // typed name.
                TreeNode node = new TreeNode(genNewItemText(rightNode.Name));
                string nodeName = rightNode.Name + "\\" + node.Text;
                node.Name = nodeName;
                node.ContextMenuStrip = scanTreeMenu;
                rightNode.Nodes.Add(node);
                treeView.SelectedNode = node;
                // The parent is expanded so the new node is visible before its label editor opens.
                node.Parent.Expand();
                node.BeginEdit();
            }
        }

        /// <summary>
        /// Finds the largest n among existing folders named "新建案卷n" and returns n+1. A folder with
        /// exactly the base name, or with a non-numeric suffix, is ignored. With "新建案卷" and "新建案卷3"
        /// present, the result is "新建案卷4".
        /// </summary>
        private String genNewItemText(String parentNodePath)
        {
            string[] directories = Directory.GetDirectories(parentNodePath);
            // With no matching folder, maxNumber stays 0 and the first name offered is "新建案卷1".
            int maxNumber = 0;
            foreach (string directory in directories)
            {
                string[] patharray = PathUtils.SplitPath(directory);
                // Element 1 of PathUtils.SplitPath is compared as the folder's name.
                string path = patharray[1];
                if (path.Contains(newItemText))
                {
                    if (!path.Equals(newItemText))
                    {
                        int count;
                        if (int.TryParse(path.Substring(newItemText.Length), out count) && maxNumber < count)
                        {
                            maxNumber = count;
                        }
                    }
                }
            }
            maxNumber++;
            return newItemText + maxNumber;
        }

        private void openFolder_Click(object sender, EventArgs e)
        {
            TreeNode rightNode = treeView.SelectedNode;
            if (rightNode != null)
            {
                // FileHandle.MYShellExecute is given the node's folder path.
                FileHandle.MYShellExecute(rightNode.Name);
            }
        }

        private void renameItemClick(object sender, EventArgs e)
        {
            TreeNode rightNode = treeView.SelectedNode;
            // The root is refused by reference, whatever its label says.
            if (rightNode == rootNode)
            {
                return;
            }
            if (rightNode != null)
            {
                rightNode.BeginEdit();
            }
        }

        private void delItemClick(object sender, EventArgs e)
        {
            TreeNode rightNode = treeView.SelectedNode;
            if (rightNode == rootNode)
                return;
            if (rightNode != null && MessageBox.Show("确定要删除吗？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    // With true, the folder is removed together with all of its files and
                    // subfolders; an exception anywhere in this block leaves the node in the tree
                    // and shows "删除失败".
                    Directory.Delete(rightNode.Name, true);

                    // After a folder is deleted, the file list switches to its next sibling, then
                    // the parent's next sibling, then the top node.
                    TreeNode nodenext = rightNode.NextNode == null ? rightNode.Parent.NextNode : rightNode.NextNode;
                    // rightNode.Parent cannot be null at this point, because the root was refused
                    // above.
                    nodenext = nodenext == null ? treeView.TopNode : nodenext;
                    TreeViewSavePathShow(nodenext.Name);

                    // The node is removed only after NextNode and Parent have been read and the
                    // next folder listed.
                    rightNode.Remove();
                }
                catch { MessageBox.Show("删除失败", "提示"); }
            }
        }
        #endregion

        #region 右侧工具栏
        /// <summary>  
        /// 显示图片  
        /// </summary>  
        /// <param name="path">图片路径</param>  
        private void DispImageHandle(string path)
        {
            // A missing file hides pictureBox and returns, leaving originalImage, displayImage,
            // DispImagePath and the edit history as they were.
            if (!File.Exists(path))
            {
                pictureBox.Visible = false;
                return;
            }
            else
            {
                pictureBox.Visible = true;
                if (originalImage != null)
                {
                    // The previous bitmaps are disposed before the new load; pictureBox keeps
                    // referring to the old displayImage until the new one is assigned below.
                    originalImage.Dispose();
                }
                if (displayImage != null)
                {
                    displayImage.Dispose();
                }
                // originalImage comes from BitmapUtils.GetGraphicsBmp, and displayImage is a
                // separate clone, so edits on displayImage leave originalImage as loaded for undo
                // and redo replays.
                originalImage = BitmapUtils.GetGraphicsBmp(path);
                DispImagePath = path;
                displayImage = (Bitmap)originalImage.Clone();

                pictureBox.Image = displayImage;
                pictureBox.Cursor = Cursors.SizeAll;

                // reset fits the new image to the panel and clears both history stacks, so every
                // newly shown file starts with no undo entries.
                reset();
            }
        }

        /// <summary>
        /// Called whenever a new file is shown. The history is cleared because the old entries
        /// describe edits to the previous originalImage.
        /// </summary>
        void reset()
        {
            if (displayImage != null)
            {
                displayImage.Dispose();
            }
            // A fresh clone replaces displayImage, so calling reset after edits throws those edits
            // away.
            displayImage = (Bitmap)originalImage.Clone();
            pictureBox.Image = displayImage;

            //这里要执行一下适屏功能
            DoScreenSize();

            doneList.Clear();
            undoList.Clear();
        }

        /// <summary>  
        /// 初始化ListView右键菜单  
        /// </summary>  
        private void InitListViewMenu()
        {
            // TreeViewSavePathShow gives this menu to every page node in treeViewSavePath; each
            // handler acts on treeViewSavePath.SelectedNode.
            listViewMenu = new ContextMenuStrip();
            ToolStripMenuItem rePhotoItem = new ToolStripMenuItem("重拍");
            ToolStripMenuItem deleteItem = new ToolStripMenuItem("删除");
            ToolStripMenuItem AttributeItem = new ToolStripMenuItem("属性");
            ToolStripMenuItem InsertItem = new ToolStripMenuItem("插入");
            ToolStripMenuItem CancelModifyItem = new ToolStripMenuItem("取消修改");
            ToolStripMenuItem View = new ToolStripMenuItem("查看");
            CancelModifyItem.Click += new EventHandler(cancelModify_Click);
            AttributeItem.Click += new EventHandler(Attribute_Click);
            rePhotoItem.Click += new EventHandler(rePhotoClick);
            deleteItem.Click += new EventHandler(deleteItemClick);
            InsertItem.Click += new EventHandler(insertItem_Click);
            View.Click += new EventHandler(View_Click);
            listViewMenu.Items.AddRange(new ToolStripItem[] { deleteItem, rePhotoItem, AttributeItem, InsertItem, CancelModifyItem, View});
        }

        /// <summary>
        /// win10图片浏览目录右键菜单-查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_Click(object sender, EventArgs e)
        {
            TreeNode DispTreeNode = treeViewSavePath.SelectedNode;
            string FilePath = DispTreeNode.Name; //文件路径
            // The selected page's file on disk is opened full screen by the shimgvw.dll viewer
            // through rundll32, so unsaved edits do not appear there.
            Process.Start("rundll32.exe", string.Format(@"{0} {1}", "shimgvw.dll,ImageView_Fullscreen", FilePath));
        }

        /// <summary>  
        /// 取消修改的菜单点击  
        /// 图片操作右侧图片目录右键取消按钮，如果临时备份文件夹有此图像，则对其进行恢复
        /// </summary>  
        private void cancelModify_Click(object sender, System.EventArgs e)
        {
            if (IsTempBackup)
            {
                TreeNode DispTreeNode = treeViewSavePath.SelectedNode;
                if (DispTreeNode == null)
                {
                    return;
                }
                var FileName = DispTreeNode.Text;
                // Restoring relies on the backup having the same file name as the page in the temp
                // folder.
                string TempPath = TempDirPath + DispTreeNode.Text;
                // The backups were copied just before BatchColorModeDialog opened, so this
                // overwrites the page with its state from before that dialog, and DispImageHandle
                // then reloads it and clears the edit history.
                FileHandle.CopyFile(TempPath, DispTreeNode.Name);
                DispImageHandle(DispTreeNode.Name);
            }
        }

        /// <summary>  
        /// 插入的菜单点击  
        /// 图片操作右侧图片目录插入的菜单项
        /// </summary>  
        private void insertItem_Click(object sender, EventArgs e)
        {
            // Returns silently while a process named DoccameraName is running, so only one camera
            // session exists at a time.
            var TempCamera = Process.GetProcessesByName(DoccameraName).ToList(); //相机控制程序
            if (TempCamera.Count > 0)
            {
                return;
            }
            TreeNode DispTreeNode = treeViewSavePath.SelectedNode;
            if (DispTreeNode == null)
            {
                return;
            }
            List<string> BeforeInsertTreeViewPath = new List<string>();
            List<string> TempTransferForInsert = new List<string>();
            List<string> AfterInsertTreeViewPath = new List<string>();
            int Index = 0;
            int SelectedInsertIndex = DispTreeNode.Index; //选中图片，准备在此图片前插入
            foreach (TreeNode item in treeViewSavePath.Nodes)
            {
                if (Index >= SelectedInsertIndex)
                {
                    TempTransferForInsert.Add(item.Name);
                }
                Index++;
            }
            string fileName1 = SannerExeFullName; //相机进程
            string SannerWorkPath = SannerExePath;
            // The argument line takes the form "1 <folder>\ IMG_ <index>", such as "1 D:\Box1\
            // IMG_ 7" when GetPathSuffixIndex returns 7; StartProcess then doubles every
            // backslash.
            StringBuilder strParams = new StringBuilder("1 ");//开启此相机 并且完成连拍
            strParams.Append(listViewPath);
            strParams.Append("\\ ");
            strParams.Append(PhotoPre + " ");   //前缀
            // The insert uses the same continuous mode and prefix as a normal capture. The index
            // starts after the existing files so that none are overwritten.
            string nodeCount = FileHandle.GetPathSuffixIndex(listViewPath, PhotoPre); //序列号，防止待插入的序列号覆盖原有的序列号
            strParams.Append(nodeCount);
            strParams.Append("");
            // If the camera program fails to start, the method returns before hiding, so the form
            // stays on screen.
            if (!StartProcess(fileName1, SannerWorkPath, strParams.ToString(), ProcessWindowStyle.Maximized))
            {
                return;
            }
            // After a one-second pause the form hides; JYScanner_KeyDown, run when the camera
            // program exits, shows it again and reloads listViewPath.
            Thread.Sleep(1000);
            this.Hide();//可以用show/hide,有争议,如果隐藏的话,就要求在调用外部exe结束之后重新显示隐藏窗体,show据说是占用系统资源,哎,看你需求
        }

        /// <summary>  
        /// 属性的菜单点击  
        /// 图片操作右侧图片目录属性的菜单项
        /// </summary>  
        private void Attribute_Click(object sender, EventArgs e)
        {
            // Any exception, including the one raised when no page is selected, is swallowed, so
            // the menu item then does nothing.
            try
            {
                TreeNode DispTreeNode = treeViewSavePath.SelectedNode;
                var NextTreeNode = DispTreeNode.NextNode;

                var FileName = DispTreeNode.Name; //需要显示的图片
                // ImageInfoDialog receives the selected file's full path and is shown modally.
                ImageInfoDialog dialog = new ImageInfoDialog(FileName);
                dialog.ShowDialog();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>  
        /// 重拍的菜单点击  
        /// 图片操作右侧图片目录重拍的菜单项
        /// </summary>  
        private void rePhotoClick(object sender, EventArgs e)
        {
            // The same single-instance check as capture and insert.
            var TempCamera = Process.GetProcessesByName(DoccameraName).ToList(); //相机控制程序
            if (TempCamera.Count > 0)
            {
                return;
            }
            TreeNode DispTreeNode = treeViewSavePath.SelectedNode;
            var FileName = DispTreeNode.Name; //要重新拍摄的目录
            string fileName1 = SannerExeFullName; //相机方法
            string SannerWorkPath = SannerExePath;
            // Mode "2" reshoots a single file. The full path of the file to replace comes after
            // the folder.
            StringBuilder strParams = new StringBuilder("2 "); //开启重拍
            // For a page "D:\Box1\IMG_3.jpg" in folder "D:\Box1", the line starts "2 D:\Box1\
            // D:\Box1\IMG_3.jpg ", followed by the index GetPathSuffixIndex finds for the
            // IMG_Insert_ prefix.
            strParams.Append(listViewPath);
            strParams.Append("\\ ");
            strParams.Append(FileName);
            strParams.Append(" ");
            string PhotoInsertPath = FileHandle.GetPathSuffixIndex(listViewPath, PhotoInsertPre);
            //PhotoInsertPath 是原来的文件名，重拍完成之后，换成原来文件名的方式,留着未来参数多了之后使用
            strParams.Append(PhotoInsertPath);
            if (!StartProcess(fileName1, SannerWorkPath, strParams.ToString(), ProcessWindowStyle.Maximized))
            {
                return;
            }
            // Setting IsReScan after StartProcess is still in time: the Exited handler reaches
            // JYScanner_KeyDown through BeginInvoke, which queues the call on this UI thread, so
            // it cannot run before this handler returns.
            Thread.Sleep(1000);
            this.Hide();//可以用show/hide,有争议,如果隐藏的话,就要求在调用外部exe结束之后重新显示隐藏窗体,show据说是占用系统资源,哎,看你需求
            // Tells the next KeyDown to reload just the reshot file instead of the whole folder
            // list.
            IsReScan = true;
        }

        /// <summary>  
        /// 删除的菜单点击  
        /// 图片操作右侧图片目录删除的菜单项
        /// </summary>  
        private void deleteItemClick(object sender, EventArgs e)
        {

            TreeNode DispTreeNode = treeViewSavePath.SelectedNode;

            // The next node is taken before removal. After the last item it falls back to the top
            // node, and the list keeps a selection after the delete.
            var NextTreeNode = DispTreeNode.NextNode; //移除之后的下一个节点，用于到了最后一张，首先选中上一张图片
            if (NextTreeNode == null)
                NextTreeNode = treeViewSavePath.TopNode;

            if (MessageBox.Show("删除之后将无法找回，是否进行删除？", "提示！", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                string FileName = DispTreeNode.Name;
                DispTreeNode.Remove();
                // The node leaves the list before File.Delete runs; File.Delete does nothing when
                // the file is already missing.
                File.Delete(FileName);

                // When the deleted page was the only one, TopNode was that same node, so
                // NextTreeNode is not null; its file is gone, and DispImageHandle therefore hides
                // the picture.
                if (NextTreeNode != null)
                {
                    // DispImageHandle clears the edit history for the page now shown, and the
                    // selection and DisplayImagePath follow it.
                    DispImageHandle(NextTreeNode.Name);
                    treeViewSavePath.SelectedNode = NextTreeNode;
                    DisplayImagePath = NextTreeNode.Name;
                }
                else
                {
                    pictureBox.Visible = false;
                }
            }
        }

        //图片移动处理  
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // The press point is stored in pictureBox coordinates, and focus moves to pictureBox
            // so that it receives the MouseWheel events used for zooming.
            originalPoint = e.Location;
            isMoving = true;
            pictureBox.Focus();
        }
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMoving)
            {
                Point nowPoint = new Point();
                nowPoint = e.Location;
                nowPoint.X = e.Location.X + pictureBox.Left;
                nowPoint.Y = e.Location.Y + pictureBox.Top;
                int width = panelPicture.Width;
                int height = panelPicture.Height;
                // Moving the box moves its coordinate frame with the cursor, so e.X minus
                // originalPoint.X is the step since the last event: pressing at (50,40) and moving
                // to (53,38) shifts the box 3 right and 2 up, after which the cursor is again at
                // (50,40) in box coordinates.
                pictureBox.Left += Convert.ToInt32(e.X - originalPoint.X);
                pictureBox.Top += Convert.ToInt32(e.Y - originalPoint.Y);
            }
        }
        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any mouse button ends the drag.
            isMoving = false;

        }

        //图片鼠标事件，滚动适应  
        private void pictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // With no image loaded the wheel is ignored.
            if (displayImage == null)
            {
                return;
            }
            Point position = e.Location;
            if (!pictureBox.ClientRectangle.Contains(position))
            {
                return;
            }
            // Each wheel step changes the zoom by about a tenth of its current value. 100 becomes
            // 110 when zooming in and 90 when zooming out. At 20, the step is round(2)=2, so 18 is
            // clamped back to 20.
            int oldValue = zoomValue;
            int delta = e.Delta;
            decimal decimalOffSetY = 0;
            if (delta > 0)
            {
                // Math.Round on a decimal rounds halves to even: at zoom 25 the step 2.5 rounds to
                // 2, giving 27, while at 35 the step 3.5 rounds to 4, giving 39.
                decimalOffSetY = Math.Round((decimal)zoomValue / 10);
                zoomValue = zoomValue + Convert.ToInt32(decimalOffSetY);
                if (zoomValue > 200)
                {
                    // At 190 the step of 19 would give 209, which is clamped to 200.
                    zoomValue = 200;
                }
            }
            else if (delta < 0)
            {
                decimalOffSetY = Math.Round((decimal)zoomValue / 10);
                zoomValue = zoomValue - Convert.ToInt32(decimalOffSetY);
                if (zoomValue < 20)
                {
                    zoomValue = 20;
                }
            }

            // Maps the cursor position to a pixel in the image. The box is then shifted so that
            // this same pixel stays under the cursor after the size changes by zoomValue/oldValue.
            int displayX = (position.X * displayImage.Width) / pictureBox.Width;
            int displayY = (position.Y * displayImage.Height) / pictureBox.Height;
            // oldValue is never 0, because zoomValue is only ever set to values between 20 and 200
            // or to 100.
            decimal timesRate = decimal.Divide(zoomValue, oldValue);

            decimal offSetX = decimal.Divide(decimal.Multiply(decimal.Multiply(displayX, pictureBox.Width), timesRate), displayImage.Width);
            decimal offSetY = decimal.Divide(decimal.Multiply(decimal.Multiply(displayY, pictureBox.Height), timesRate), displayImage.Height);

            int offX = decimal.ToInt32(decimal.Round(offSetX));
            int offY = decimal.ToInt32(decimal.Round(offSetY));

            // Worked case: a box 800 wide shows an image 2000 wide at zoom 40, cursor at x=200, so
            // displayX is 500. Zooming in gives 44 and timesRate 1.1; offSetX = 500*800*1.1/2000 =
            // 220, so the box moves 20 left. The new width 880 puts pixel 500 at 220 inside the
            // box, again 200 from the old left edge. The offset uses the old width, which is why
            // the size is set only afterwards.
            int locateX = pictureBox.Location.X - (offX - position.X);
            int locateY = pictureBox.Location.Y - (offY - position.Y);
            pictureBox.Location = new Point(locateX, locateY);

            //Set Size  
            int w = displayImage.Width * zoomValue / 100;
            int h = displayImage.Height * zoomValue / 100;
            // Unlike DoZoomValueChanged, no extra pixel is added to the box size here.
            pictureBox.ClientSize = new Size(w, h);
        }

        private void panelPicture_ClientSizeChanged(object sender, EventArgs e)
        {
            // Skips the fit while the panel is collapsed or still being laid out.
            if (panelPicture.Width > 10)
            {
                // The fit runs again on every panel resize, replacing any zoom set by the wheel.
                DoScreenSize();
            }
        }
        /// <summary>  
        /// 适屏操作  
        /// </summary> 
        private void DoScreenSize()
        {
            // Returns when no image is loaded, for example during layout before the first page is
            // shown.
            if (displayImage == null)
            {
                return;
            }
            int panelPictureWidth = panelPicture.Width;
            int panelPictureHeight = panelPicture.Height;
            int zoomV = 0;
            int newW;
            int newH = 0;
            // Compares the two aspect ratios by cross-multiplying, so no division is needed. Image
            // 2000x1000 in a 800x600 panel: 2000*600=1,200,000 >= 800*1000=800,000, so the image
            // is fitted by width. zoom = 800*100/2000 = 40, giving 800x400.
            if (displayImage.Width * panelPictureHeight >= panelPictureWidth * displayImage.Height)
            {
                //根据宽度计算  
                zoomV = panelPictureWidth * 100 / displayImage.Width;
                // Zoom is kept within 20..200 percent, the same range the mouse wheel allows. A
                // tiny panel can therefore still leave the image larger than the panel.
                if (zoomV > 200)
                {
                    zoomV = 200;
                }
                if (zoomV < 20)
                {
                    zoomV = 20;
                }
                newW = displayImage.Width * zoomV / 100;
                newH = newW * displayImage.Height / displayImage.Width;
            }
            else
            {
                //根据高度计算  
                zoomV = panelPictureHeight * 100 / displayImage.Height;
                if (zoomV > 200)
                {
                    zoomV = 200;
                }
                if (zoomV < 20)
                {
                    zoomV = 20;
                }
                newH = displayImage.Height * zoomV / 100;
                newW = newH * displayImage.Width / displayImage.Height;
            }
            // The size is applied before SetPictureBoxLocation, which centres using the box's new
            // Width and Height.
            SetZoomValue(zoomV);
            SetPictureBoxSize(newW, newH);
            SetPictureBoxLocation();
        }

        #region 缩放处理区  
        /// <summary>  
        /// 缩放处理  
        /// </summary>  
        /// <param name="zoomVal">缩放值</param> 
        private void DoZoomValueChanged(int zoomVal)
        {
            // Zoom is a percentage. An image 2000 wide at zoom 40 becomes 800, and the extra 1
            // pixel is added to the box.
            int w = displayImage.Width * zoomVal / 100;
            int h = displayImage.Height * zoomVal / 100;

            SetPictureBoxSize(w + 1, h + 1);
            SetPictureBoxLocation();
        }

        /// <summary>  
        /// 缩放百分比  
        /// </summary>  
        /// <param name="zoomVal">缩放值</param>  
        private void SetZoomValue(int zoomVal)
        {
            // Only stores the percentage; nothing is redrawn until a size call or ReDrawImage
            // reads it.
            zoomValue = zoomVal;
        }
        /// <summary>  
        /// 图片缩放  
        /// </summary>  
        /// <param name="width">宽度</param>  
        /// <param name="height">高度</param> 
        private void SetPictureBoxSize(int width, int height)
        {
            // ClientSize sets the inner size; the Width and Height read by SetPictureBoxLocation
            // also include any border.
            pictureBox.ClientSize = new Size(width, height);
        }

        /// <summary>  
        /// 图片重绘  
        /// </summary>  
        private void ReDrawImage()
        {
            // DoImageOperateInTurn has replaced displayImage, so pictureBox is pointed at the new
            // bitmap before the box is resized to it at the current zoom.
            pictureBox.Image = displayImage;
            DoZoomValueChanged(zoomValue);
        }
        #endregion
        /// <summary>  
        /// 设置压图的位置，使用上下左右居中  
        /// </summary> 
        private void SetPictureBoxLocation()
        {
            // With a 800x600 panel, a 800x400 box is placed at (0,100), and a box 880 wide gets
            // Left = -40.
            int paw = panelPicture.Width;
            int pah = panelPicture.Height;
            // Centres the picture box in the panel. A box larger than the panel gets negative
            // offsets.
            pictureBox.Left = (paw - pictureBox.Width) / 2;
            pictureBox.Top = (pah - pictureBox.Height) / 2;
        }
        /// <summary>  
        /// 图片保存  
        /// </summary>  
        private void SaveModifyImage()
        {
            // Three guards run in order: no image shows a message, no DisplayImagePath returns
            // silently, and no unsaved change reports "图片已经保存".
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            if (DisplayImagePath == null)
            {
                return;
            }
            if (!IsSaveDispImage)
            {
                MessageBox.Show("图片已经保存");
                return;
            }
            // The tool buttons are disabled during the write and re-enabled after both success and
            // failure.
            setBtnStatus(false);
            string fileName = DispImagePath;
            // The suffix is compared in upper case, so "jpg", "Jpg" and "JPG" all choose JPEG.
            string suffix = PathUtils.GetSuffix(fileName);
            string[] pathArray = PathUtils.SplitPath(fileName);
            try
            {
                System.Drawing.Imaging.ImageFormat iformat;
                // The format comes from the extension. Anything other than PNG, BMP or TIF is
                // written as JPEG.
                if (suffix.ToUpper().Equals("JPG"))
                {
                    iformat = System.Drawing.Imaging.ImageFormat.Jpeg;
                }
                else if (suffix.ToUpper().Equals("TIF"))
                {
                    iformat = System.Drawing.Imaging.ImageFormat.Tiff;
                }
                else if (suffix.ToUpper().Equals("PNG"))
                {
                    iformat = System.Drawing.Imaging.ImageFormat.Png;
                }
                else if (suffix.ToUpper().Equals("BMP"))
                {
                    iformat = System.Drawing.Imaging.ImageFormat.Bmp;
                }
                else
                {
                    iformat = System.Drawing.Imaging.ImageFormat.Jpeg;
                }
                // The file is overwritten in place. originalImage is not reloaded, so undo still
                // replays from the image as it was when opened.
                this.displayImage.Save(fileName, iformat);
                setBtnStatus(true);
                // The flag clears only after a successful write, so a failed save keeps the
                // changes marked unsaved, and the next tree click prompts again.
                IsSaveDispImage = false;
                MessageBox.Show("保存成功", "提示");
            }
            catch (Exception err)
            {
                Console.Write(err.StackTrace);
                setBtnStatus(true);
                MessageBox.Show("保存失败", "提示");
            }
        }

        /// <summary>  
        /// 图片编辑--保存按钮  
        /// </summary>  
        private void btnApply_Click(object sender, EventArgs e)
        {
            // The toolbar save button and the save prompts share SaveModifyImage and its guards.
            SaveModifyImage();
        }
        #endregion

        #region 事件区

        private void JYScanner_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>  
        /// 窗口加载时  
        /// </summary>  
        private void JYScanner_Load(object sender, System.EventArgs e)
        {
        }

        private void JYScanner_SizeChanged(object sender, EventArgs e)
        {
        }

        private void panel5_Paint(object sender, PaintEventArgs e)
        {
        }
        #endregion

        #endregion

        #region 图片操作右侧图片目录
        /// <summary>  
        /// 工具栏拍摄按钮，启动相机程序进行连拍  
        /// </summary> 
        private void btnImageCapture_Click(object sender, EventArgs e)
        {
            // Only one camera program runs at a time. Clicking while it is open does nothing.
            var TempCamera = Process.GetProcessesByName(DoccameraName).ToList(); //相机控制程序
            if (TempCamera.Count > 0)
            {
                return;
            }
            //获取当前天数
            DateTime dt = DateTime.Now;
            // strDate and strTime use the yyyyMMdd and HHmmss patterns and become folder names, so
            // the folders sort by name in time order.
            string strDate = dt.ToString("yyyyMMdd");
            string strTime = dt.ToString("HHmmss");
            // treeView.SelectedNode decides the target: any selected node except the root receives
            // the photos directly.
            TreeNode node = treeView.SelectedNode;
            // When a non-root folder is selected, photos go straight into it. Otherwise they go
            // under the root into a yyyyMMdd folder for today, with a new HHmmss subfolder for
            // each capture session.
            if (node != null && node.Parent != null)
            {
                listViewPath = node.Name;
            }
            else
            {
                // treeView.TopNode becomes the parent of the date folders, and its children are
                // searched by Text for today's date.
                node = treeView.TopNode;
                IsNowDateCreateDir = false;
                foreach (TreeNode item in node.Nodes)
                {
                    if (item.Text == strDate)
                    {

                        IsNowDateCreateDir = true;
                        //修改时间，改成时分秒，新建想要的文件夹
                        strTime = System.DateTime.Now.ToString("HHmmss");
                        listViewPath = item.Name + "\\" + strTime;
                        if (!Directory.Exists(listViewPath))
                        {
                            Directory.CreateDirectory(listViewPath);
                        }
                        TreeNode childNode = new TreeNode(strTime);
                        childNode.Name = listViewPath;
                        childNode.ContextMenuStrip = scanTreeMenu;
                        // The new time folder is added under the date node and selected, so the
                        // tree shows where the new pages will go.
                        item.Nodes.Add(childNode);
                        treeView.SelectedNode = childNode;
                        break;
                    }
                }
                // Today's date folder did not exist yet, so both the date folder and its time
                // subfolder are created.
                if (!IsNowDateCreateDir)
                {
                    listViewPath = node.Name + "\\" + strDate;
                    //创建今日文件夹
                    TreeNode childNode = new TreeNode(strDate);
                    childNode.Name = listViewPath;
                    Directory.CreateDirectory(listViewPath);
                    childNode.ContextMenuStrip = scanTreeMenu;
                    node.Nodes.Add(childNode);

                    //修改时间，改成时分秒，新建想要的文件夹
                    listViewPath = listViewPath + "\\" + strTime;
                    TreeNode childNode1 = new TreeNode(strTime);
                    childNode1.Name = listViewPath;
                    Directory.CreateDirectory(listViewPath);
                    childNode1.ContextMenuStrip = scanTreeMenu;
                    childNode.Nodes.Add(childNode1);
                    treeView.SelectedNode = childNode1;
                    // IsNowDateCreateDir is also reset before the search, so its value never
                    // carries over from one capture to the next.
                    IsNowDateCreateDir = false;
                }
            }


            string fileName = SannerExeFullName; //相机控制程序
            string SannerWorkPath = SannerExePath; 
            // The camera program's arguments are: mode ("1" for continuous shots), the folder with
            // a trailing backslash, the file prefix, and the next free sequence index. The index
            // keeps new shots from overwriting existing files.
            StringBuilder strParams = new StringBuilder("1 ");// 开启相机程序，进行连拍
            //文件夹创建之后，路径变为当日或者插入的文件夹，获取序列号pathIndexStr,随后创建新文件
            strParams.Append(listViewPath);
            // "\\ " gives the folder a trailing backslash plus the space that separates it from
            // the prefix.
            strParams.Append("\\ ");
            strParams.Append(PhotoPre + " ");
            // The index is read after the folders exist, so for a freshly created HHmmss folder no
            // file with the prefix is there yet.
            string pathIndexStr = FileHandle.GetPathSuffixIndex(listViewPath, PhotoPre);
            strParams.Append(pathIndexStr);
            strParams.Append("");
            // When StartProcess returns false the form is not hidden, but listViewPath and any
            // folders and nodes created above remain.
            if (!StartProcess(fileName, SannerWorkPath, strParams.ToString(), ProcessWindowStyle.Maximized))
            {
                return;
            }
            Thread.Sleep(1000);
            // The form stays hidden while the camera program runs, and only when it started.
            // JYScanner_KeyDown is where it is shown again.
            this.Hide();//可以用show/hide,有争议,如果隐藏的话,就要求在调用外部exe结束之后重新显示隐藏窗体,show据说是占用系统资源,哎,看你需求
        }
        #endregion

        #region 图片编辑区以及侧菜栏工具栏按钮
        /// <summary>
        /// 图片编辑--矫正按钮
        /// </summary>
        private void btnCorrect_Click(object sender, System.EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            // IsSaveDispImage is set before the work starts, so even a failed correction leaves
            // the page marked as changed.
            IsSaveDispImage = true;
            LoadingPanel lp = new LoadingPanel();
            lp.Parent = this;
            lp.Size = new Size(234, 45);
            // LoadingPanel is centred on the form: a 1000x700 form puts the 234x45 panel at (383,
            // 327).
            int x = (this.Width - lp.Width) / 2;
            int y = (this.Height - lp.Height) / 2;
            lp.Location = new Point(x, y);
            lp.BringToFront();
            lp.Visible = true;
            lp.Focus();

            setBtnStatus(false);
            try
            {
                // The input is the page's file on disk, not displayImage, so edits not yet saved
                // are not part of the corrected result.
                string fileName = DisplayImagePath;
                // The output is a file named temp1 with the page's extension under the save path;
                // the Correct history entry keeps this path, and replay reloads it from disk.
                string filePath = PathUtils.GetSavePath() + "temp1." + PathUtils.GetSuffix(fileName);
                string fileNamePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                string[] FullPathArray = PathUtils.SplitPath(fileNamePath);
                // Runs clip.exe from the program folder with the input file and the output file.
                // The loop below then waits until the output file appears, and it has no time
                // limit.
                string BatPath = "clip.exe \"" + fileName + "\" \"" + filePath + "\"";
                CmdComandUtil.Execute(AppDomain.CurrentDomain.BaseDirectory, BatPath, 3000);

                do
                {

                } while (!File.Exists(filePath));
                // The current displayImage is disposed and replaced by the bitmap loaded from the
                // output file.
                displayImage.Dispose();
                Bitmap bitmap = BitmapUtils.GetGraphicsBmp(filePath);
                displayImage = bitmap;
                AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.Correct, filePath, true));
                pictureBox.Image = displayImage;
                DoZoomValueChanged(zoomValue);
                btnCorrect.Focus();
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); MessageBox.Show("矫正失败", "提示"); }
            // These two lines run after both the try block and the catch block, so the buttons
            // return and the loading panel goes away either way.
            setBtnStatus(true);
            lp.Dispose();
        }

        /// <summary>
        /// Any new edit empties undoList, so redo only ever covers edits undone since the last new
        /// action.
        /// </summary>
        private void AddImageOperateType(ImageOperateType optType)
        {
            doneList.Push(optType);
            undoList.Clear();
            DoEnableUndoRedoButton();
        }
        private void setBtnStatus(bool enabled)
        {
            // Undo and redo are re-enabled only when their stacks have entries. Disabling always
            // applies.
            if (doneList.Count > 0)
            {
                btnUndo.Enabled = enabled;
            }

            if (undoList.Count > 0)
            {
                btnRedo.Enabled = enabled;
            }

            // Besides undo and redo, fourteen tool buttons are switched; btnClip, BtnSize,
            // btnPrint, btnPictureType and btnColorType stay as they are.
            btnCorrect.Enabled = enabled;
            btnGray.Enabled = enabled;
            btnBinaryzation.Enabled = enabled;
            btnFlipH.Enabled = enabled;
            btnFlipV.Enabled = enabled;
            btnInvert.Enabled = enabled;
            btnSharpen.Enabled = enabled;
            btnRelief.Enabled = enabled;
            btnApply.Enabled = enabled;
            btnLeftRotate.Enabled = enabled;
            btnRightRotate.Enabled = enabled;
            btnRealSize.Enabled = enabled;
            btnScreenSize.Enabled = enabled;
            btnScreenWidthSize.Enabled = enabled;
        }

        /// <summary>
        /// 图片编辑--水平翻转
        /// </summary>
        private void btnFlipH_Click(object sender, System.EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            displayImage = (Bitmap)displayImage.Clone();
            displayImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
            pictureBox.Image = displayImage;
            // The flip needs no parameter, so ParamValue is empty; DoImageOperateInTurn repeats
            // the same RotateFlip call when replaying.
            AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.FlipH, "", true));
            pictureBox.Invalidate();
        }
        /// <summary>
        /// 图片编辑--垂直翻转
        /// </summary>
        private void btnFlipV_Click(object sender, System.EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            // Rotating 180 degrees and then flipping on X gives a flip on Y, so this is the
            // vertical flip.
            displayImage = (Bitmap)displayImage.Clone();
            displayImage.RotateFlip(RotateFlipType.Rotate180FlipX);
            pictureBox.Image = displayImage;
            AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.FlipV, "", true));
            pictureBox.Invalidate();
        }

        /// <summary>
        /// 图片编辑--灰度按钮
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            // The bitmap returned by BitmapUtils.PGray becomes displayImage, and a Gray entry
            // makes DoImageOperateInTurn call the same method.
            displayImage = BitmapUtils.PGray(displayImage);
            AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.Gray, "", true));
            pictureBox.Image = displayImage;
        }
        /// <summary>
        /// 图片编辑--黑白处理按钮
        /// </summary>
        private void label2_Click_1(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            // The BWHandel result becomes displayImage, and a Binaryzation entry makes the replay
            // call BWHandel again.
            displayImage = BitmapUtils.BWHandel(displayImage);
            AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.Binaryzation, "", true));
            pictureBox.Image = displayImage;
        }
        /// <summary>
        /// 图片编辑--反相按钮
        /// </summary>
        private void btnInvert_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            // Reverse2 and the Invert entry pair up the same way in DoImageOperateInTurn.
            displayImage = BitmapUtils.Reverse2(displayImage);
            AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.Invert, "", true));
            pictureBox.Image = displayImage;
        }

        /// <summary>
        /// 图片编辑--浮雕按钮
        /// </summary>
        private void btnRelief_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            // The 128 passed to BitmapUtils.Relief is also written out in DoImageOperateInTurn; if
            // one changes without the other, undo and redo rebuild a different image than the one
            // first shown.
            displayImage = BitmapUtils.Relief(displayImage, 128);
            AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.Relief, "", true));
            pictureBox.Image = displayImage;
        }

        /// <summary>
        /// 图片编辑--锐化按钮
        /// </summary>
        private void btnSharpen_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            // The 0.9f factor is repeated in DoImageOperateInTurn and in the picture and colour
            // type buttons; all copies have to match for a replay to give the same image.
            displayImage = BitmapUtils.Sharpen(displayImage, 0.9f);
            AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.Sharpen, "", true));
            pictureBox.Image = displayImage;
        }

        /// <summary>
        /// 图片编辑--向左旋转按钮
        /// </summary>
        private void btnLeftRotate_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            int width = pictureBox.Width;
            int height = pictureBox.Height;
            // RotateFlip changes displayImage in place, unlike the flips above, which work on a
            // clone.
            displayImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
            AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.LeftRotate, "", true));
            // A quarter turn swaps width and height, so the box size is swapped rather than
            // recalculated from zoomValue.
            SetPictureBoxSize(height, width);
            SetPictureBoxLocation();
        }
        /// <summary>
        /// 图片编辑--向右旋转按钮
        /// </summary>
        private void btnRightRotate_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            int width = pictureBox.Width;
            int height = pictureBox.Height;
            // Rotate90FlipNone turns clockwise; the box swap works as in btnLeftRotate_Click, so a
            // 800x400 box becomes 400x800.
            displayImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
            AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.RightRotate, "", true));
            SetPictureBoxSize(height, width);
            SetPictureBoxLocation();
        }

        /// <summary>
        /// 图片编辑--实际大小按钮
        /// </summary>
        private void btnRealSize_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            // zoomValue is set to 100 first, so later wheel steps and ReDrawImage start from real
            // size.
            SetZoomValue(100);
            IsSaveDispImage = true;
            // Real size sets zoom to 100, so the box matches the image pixel size. It still marks
            // the image as changed.
            SetPictureBoxSize(displayImage.Width, displayImage.Height);
            SetPictureBoxLocation();
        }

        /// <summary>
        /// 图片编辑--适屏按钮
        /// </summary>
        private void btnScreenSize_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            // DoScreenSize sets zoomValue to the fitted percentage, which later wheel steps start
            // from.
            DoScreenSize();
        }
        /// <summary>
        /// 图片编辑--适屏宽按钮
        /// </summary>
        private void btnScreenWidthSize_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            if (pictureBox.Image == null)
            {
                return;
            }
            IsSaveDispImage = true;
            int w = panelPicture.Width;
            // Fit to width. With a 727-wide panel and a 3000-wide image, the ratio is 727*100/3000
            // = 24. It is clamped to 20..200, and the height becomes 24 percent of the image
            // height. The box width is still set to the full panel width.
            int bizti = (panelPicture.Width * 100) / displayImage.Width;
            if (bizti > 200)
            {
                bizti = 200;
            }
            else if (bizti < 20)
            {
                bizti = 20;
            }
            // An image 3000x2000 at 24 percent gets h = 480, so with a 727-wide panel the box
            // becomes 727x480.
            int h = (bizti * displayImage.Height) / 100;
            SetZoomValue(bizti);
            SetPictureBoxSize(w, h);
            SetPictureBoxLocation();
        }
        /// <summary>
        /// 图片编辑--裁剪按钮
        /// </summary>
        private void btnClip_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            // The overlay is given displayImage and the current box size, and is placed over
            // pictureBox with the same location and size.
            ClipTransPanel clipPanel = new ClipTransPanel(displayImage, pictureBox.Width, pictureBox.Height);
            clipPanel.Parent = panelPicture;
            clipPanel.Location = pictureBox.Location;
            clipPanel.Size = pictureBox.Size;
            clipPanel.BringToFront();
            clipPanel.Visible = true;

            clipPanel.Focus();
            Cursor = new Cursor(Cursor.Current.Handle);
            // A key press on the overlay disposes it; disposal raises clipPanel_Disposed, which
            // applies the crop, and only afterwards does clipPanel_PreviewKeyDown re-enable the
            // buttons.
            clipPanel.PreviewKeyDown += new PreviewKeyDownEventHandler(this.clipPanel_PreviewKeyDown);

            clipPanel.Disposed += new EventHandler(this.clipPanel_Disposed);
        }

        private void clipPanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            ClipTransPanel clipPanel = (ClipTransPanel)sender;
            clipPanel.Dispose();

            setBtnStatus(true);
        }

        private void clipPanel_Disposed(object sender, EventArgs e)
        {
            ClipTransPanel clipPanel = (ClipTransPanel)sender;
            if (clipPanel == null)
            {
                MessageBox.Show("null");
            }
            // An empty ClipRegion means nothing was selected, so the image and history stay
            // unchanged, while IsSaveDispImage, set by btnClip_Click, stays true.
            if (!clipPanel.ClipRegion.IsEmpty)
            {
                RectangleF clipRect = new RectangleF();

                // X and Y are taken unchanged; only width and height are trimmed below.
                clipRect.X = clipPanel.ClipRegion.X;
                clipRect.Y = clipPanel.ClipRegion.Y;

                // The crop rectangle is trimmed to the image bounds. A region at x=900 with width
                // 300 on a 1000-wide image becomes width 100, because Bitmap.Clone throws on a
                // rectangle outside the image.
                if (clipPanel.ClipRegion.X + clipPanel.ClipRegion.Width > displayImage.Width)
                {
                    clipRect.Width = displayImage.Width - clipPanel.ClipRegion.X;
                }
                else
                {
                    clipRect.Width = clipPanel.ClipRegion.Width;
                }

                if (clipPanel.ClipRegion.Y + clipPanel.ClipRegion.Height > displayImage.Height)
                {
                    clipRect.Height = displayImage.Height - clipPanel.ClipRegion.Y;
                }
                else
                {
                    clipRect.Height = clipPanel.ClipRegion.Height;
                }

                // Clone with the trimmed rectangle keeps the pixel format of displayImage.
                System.Drawing.Bitmap bitMap = displayImage.Clone(clipRect, displayImage.PixelFormat);

                displayImage = bitMap;
                // The rectangle is stored as text "x,y,w,h", such as "900,0,100,500";
                // DoImageOperateInTurn splits it on commas and parses each part with float.Parse.
                string param = clipRect.X + "," + clipRect.Y + "," + clipRect.Width + "," + clipRect.Height;
                AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.Clip, param, true));

                // The box is resized to the cropped image at the current zoom before pictureBox
                // gets the new bitmap: a 100x500 crop at zoom 40 gives a 41x201 box.
                DoZoomValueChanged(zoomValue);

                try
                {
                    pictureBox.Image = displayImage;
                }
                catch (Exception eq)
                {
                    MessageBox.Show(eq.ToString());
                }


            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            // Printing hands the file on disk to the shell's print verb, so unsaved edits are not
            // printed.
            ShellExecute(IntPtr.Zero, "print", DispImagePath, "", "", ShowCommands.SW_SHOWNORMAL);
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            if (!File.Exists(DispImagePath))
            {
                return;
            }
            String fileName = DispImagePath;
            System.Drawing.Bitmap img = new System.Drawing.Bitmap(fileName);
            // DrawImage with VisibleClipBounds stretches the file over the page's printable area,
            // so the image's aspect ratio is not kept.
            g.DrawImage(img, e.Graphics.VisibleClipBounds);
        }

        #endregion

        #region 菜单栏按钮
        /// <summary>
        /// 菜单栏--批量处理按钮
        /// 右侧图片目录选择多选改为true,底部菜单栏改变
        /// </summary>
        private void btnBatchProcess_Click(object sender, EventArgs e)
        {
            // Batch mode shows checkboxes and the seven batch buttons; btnPdfControl_Click shows
            // checkboxes and the two PDF buttons instead.
            treeViewSavePath.CheckBoxes = true;
            SetMenuButtonState(true);
        }
        /// <summary>
        /// 菜单栏--图片集管理按钮
        /// 右侧图片目录选择多选true,底部菜单栏改变
        /// </summary>
        private void btnPdfControl_Click(object sender, EventArgs e)
        {
            treeViewSavePath.CheckBoxes = true;
            SetMenuButtonState(false);
        }

        private void SetMenuButtonState(bool istatus)
        {
            //false--Pdf制作,右侧图片管理栏
            //true--批量转换,右侧图片处理栏
            bool displayTemp = false;
            if (istatus)
            {
                displayTemp = true;
            }
            else
            {
                displayTemp = false;
            }
            // The two groups never show together: true shows the seven batch buttons and hides
            // both PDF buttons, and false does the reverse.
            btnOneKeyPDF.Visible = !displayTemp; //一键PDF
            btnDoubleDeckPDF.Visible = !displayTemp; //双层PDF

            btnReName.Visible = displayTemp; //批量重命名
            btnColorMode.Visible = displayTemp; //批量颜色
            btnBatchRotationa.Visible = displayTemp; //批量旋转
            btnBatchDelete.Visible = displayTemp; //批量删除
            btnBatchOCR.Visible = displayTemp; //批量OCR
            btnConvertTIFF.Visible = displayTemp; //TIFF制作
            btnSplittingPage.Visible = displayTemp; //批量分页
        }
        /// <summary>
        /// 菜单栏--格式转换按钮
        /// </summary>
        private void btnFormatConversion_Click(object sender, System.EventArgs e)
        {
            List<string> selectedPaths = new List<string>();
            TreeNode selectedNode = treeViewSavePath.SelectedNode;
            //获取当前选中图片的下标
            int selectedSaveDir = -1;
            // The selected page's index is saved before the dialog, because the list is rebuilt
            // afterwards and the selection is restored by position.
            if (selectedNode != null)
            {
                selectedSaveDir = selectedNode.Index;
            }


            // Batch actions use the checked pages when checkboxes are shown, otherwise only the
            // selected page.
            if (treeViewSavePath.CheckBoxes)
            {
                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    if (node.Checked)
                    {
                        selectedPaths.Add(node.Name);
                    }
                }
            }
            else
            {
                if (selectedNode != null)
                {
                    selectedPaths.Add(selectedNode.Name);
                }
            }
            if (selectedPaths.Count > 0)
            {
                TempPathList.Clear();
                // The dialog receives copies in TempDirPath made by CopyPreview, not the files in
                // the case folder.
                CopyPreview(selectedPaths, ref TempPathList);
                // PDFNameDir is element 0 of PathUtils.SplitPath for the first selected file and
                // is passed to the dialog with the copies.
                var PDFNameDir = PathUtils.SplitPath(selectedPaths[0])[0];
                BatchFormatConversionDialog dialog = new BatchFormatConversionDialog(TempPathList, PDFNameDir);
                DialogResult diaresult = dialog.ShowDialog();

                dialog.Dispose();
                if (diaresult == DialogResult.OK)
                {
                    TreeViewSavePathShow(listViewPath);
                    if (selectedSaveDir != -1)
                    {
                        // The list is rebuilt after the dialog, so the selection is restored by
                        // its old index.
                        treeViewSavePath.SelectedNode = treeViewSavePath.Nodes[selectedSaveDir];
                        DispImageHandle(treeViewSavePath.Nodes[selectedSaveDir].Name);
                    }
                    // Checkmarks are cleared after OK so the next batch starts with nothing
                    // checked.
                    foreach (TreeNode node in treeViewSavePath.Nodes)
                    {
                        node.Checked = false;
                    }
                }
                else if (diaresult == DialogResult.Cancel)
                {
                    // Cancel returns without refreshing; any other result that is not OK also
                    // leaves the list as it was.
                    return;
                }
            }
            else
            {
                NoSelectFileError();
            }
        }



        /// <summary>
        /// The preview folder is emptied on every call. Batch dialogs therefore see only copies of
        /// the current selection, and the originals stay untouched until a dialog writes back.
        /// </summary>
        private void CopyPreview(List<string> list, ref List<string> tempList)
        {
            if (Directory.Exists(TempDirPath))
            {
                // Deleting the whole folder removes copies from any earlier batch, including the
                // backups "取消修改" restores from.
                Directory.Delete(TempDirPath, true);
            }
            Directory.CreateDirectory(TempDirPath);
            foreach (string item in list)
            {
                try
                {
                    if (!File.Exists(item))
                    {
                        continue;
                    }
                    // A copy keeps the source's file name, so "D:\Box1\IMG_3.jpg" becomes
                    // TempDirPath plus "IMG_3.jpg"; cancelModify_Click finds the backup by that
                    // name.
                    string filePath = TempDirPath + Path.GetFileName(item);
                    tempList.Add(filePath);
                    File.Copy(item, filePath, true);
                }
                catch (Exception eq)
                {
                    // A failed copy is written to the console and the loop goes on with the next
                    // file.
                    Console.WriteLine("复制文件失败：" + item + eq.Message);
                }
            }
        }

        /// <summary>
        /// 菜单栏--颜色模式按钮
        /// </summary>
        private void btnColorMode_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = treeViewSavePath.SelectedNode;
            //获取当前选中图片的下标
            int selectedSaveDir = -1;
            if (selectedNode != null)
            {
                selectedSaveDir = selectedNode.Index;
            }

            List<string> selectedPaths = new List<string>();
            if (treeViewSavePath.CheckBoxes)
            {
                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    if (node.Checked)
                    {
                        selectedPaths.Add(node.Name);
                    }
                }
            }
            else
            {
                if (selectedNode != null)
                {
                    selectedPaths.Add(selectedNode.Name);
                }
            }

            if (selectedPaths.Count > 0)
            {
                TempPathList.Clear();
                CopyPreview(selectedPaths, ref TempPathList);
                // Marks that backups exist in the temp folder, so "取消修改" can copy a page back from
                // there.
                IsTempBackup = true;
                // Element 0 of PathUtils.SplitPath for the first selected path is passed to
                // BatchColorModeDialog along with the copies.
                var TempPath = PathUtils.SplitPath(selectedPaths[0])[0];
                BatchColorModeDialog dlg = new BatchColorModeDialog(TempPathList, TempPath);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    DispImageHandle(treeViewSavePath.SelectedNode.Name); //排除图片的颜色之后，需要按照图片路径对其进行更新显示
                }
                dlg.Dispose();
                // Checkmarks are cleared whatever the dialog returned.
                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    node.Checked = false;
                }
            }
            else
            {

                MessageBox.Show("请选择要转换的图片！", "提示！");
            }

        }
        /// <summary>
        /// 菜单栏--分页按钮
        /// </summary>
        private void btnSplittingPage_Click(object sender, EventArgs e)
        {
            List<string> selectedPaths = new List<string>();

            if (treeViewSavePath.CheckBoxes)
            {
                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    if (node.Checked)
                    {
                        selectedPaths.Add(node.Name);
                    }
                }
            }
            else
            {
                TreeNode node = treeViewSavePath.SelectedNode;
                if (node != null)
                {
                    selectedPaths.Add(node.Name);
                }
            }

            if (selectedPaths.Count > 0)
            {
                // SplitPageDialog receives the original paths, not copies.
                SplitPageDialog dialog = new SplitPageDialog(selectedPaths);
                DialogResult dResult = dialog.ShowDialog();
                if (dResult == DialogResult.OK)
                {
                    TreeNode dirNode = treeView.SelectedNode;
                    if (dirNode != null)
                    {
                        // The selected folder's subfolders are rebuilt from disk, so a newly made
                        // subfolder such as "分页" appears under it.
                        dirNode.Nodes.Clear();
                        InitTreeNode(dirNode.Name, dirNode);
                        foreach (TreeNode item in dirNode.Nodes)
                        {
                            // After a split, the list moves to the "分页" subfolder and selects the
                            // file named by SplitPageDialog.CurSplitFullName.
                            if (item.Text == "分页")
                            {
                                treeView.SelectedNode = item;
                                listViewPath = item.Name;
                                SplitTreeViewSavePathShow(listViewPath);
                                break;
                            }
                        }
                    }


                    foreach (TreeNode node in treeViewSavePath.Nodes)
                    {
                        node.Checked = false;
                    }
                }
                else if (dResult == DialogResult.No)
                {
                    MessageBox.Show("未识别到分布线，请确认为双页图片", "提示");
                }
                dialog.Dispose();
            }
            else
            {
                NoSelectFileError();
            }
        }

        /// <summary>
        /// 菜单栏--批量旋转
        /// </summary>
        private void btnBatchRotation_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = treeViewSavePath.SelectedNode;
            //获取当前选中图片的下标
            int selectedSaveDir = -1;
            if (selectedNode != null)
            {
                selectedSaveDir = selectedNode.Index;
            }

            List<string> selectedPaths = new List<string>();
            if (treeViewSavePath.CheckBoxes)
            {
                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    if (node.Checked)
                    {
                        selectedPaths.Add(node.Name);
                    }
                }
            }
            else
            {
                if (selectedNode != null)
                {
                    selectedPaths.Add(selectedNode.Name);
                }
            }
            if (selectedPaths.Count > 0)
            {
                // BatchRotationDialog works on the original files, not copies.
                BatchRotationDialog dlg = new BatchRotationDialog(selectedPaths);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // DispImagePath is kept first because TreeViewSavePathShow loads the first
                    // page and overwrites it; the kept path is then loaded again, so the page
                    // being viewed is shown in its state on disk with a fresh history.
                    string before = DispImagePath;
                    TreeViewSavePathShow(listViewPath);
                    DispImageHandle(before);
                    if (selectedSaveDir != -1)
                    {
                        treeViewSavePath.SelectedNode = treeViewSavePath.Nodes[selectedSaveDir];
                    }
                    dlg.Dispose();
                }
                dlg.Dispose();
            }
            else
            {
                NoSelectFileError();
            }
        }

        /// <summary>
        /// Starts the process through the shell and waits until its window accepts input. Any
        /// failure is swallowed and reported as false.
        /// </summary>
        private bool StartProcess(String file, String workdirectory, String args, ProcessWindowStyle style)
        {
            {
                try
                {
                    Process p = new Process();

                    // Mono reads the arguments as a shell does: a doubled backslash arrives as one.
                    ProcessStartInfo PInfo = new ProcessStartInfo(file, args == null ? null : args.Replace("\\", "\\\\"));
                    PInfo.WindowStyle = style;
                    PInfo.WorkingDirectory = @workdirectory;
                    p.StartInfo = PInfo;
                    p.StartInfo.UseShellExecute = true;
                    // The window hides while the started program runs and comes back when it ends.
                    p.EnableRaisingEvents = true;
                    // Exited is raised off the UI thread when no SynchronizingObject is set, so
                    // BeginInvoke queues JYScanner_KeyDown onto the form's thread; the null
                    // KeyEventArgs is never read there.
                    p.Exited += (sender, e) => BeginInvoke(new Action(() => JYScanner_KeyDown(this, null)));

                    p.Start();
                    // WaitForInputIdle blocks this thread until the started program is waiting for
                    // input, so the method returns only once its window is ready.
                    p.WaitForInputIdle();
                    return true;
                }

                catch (Exception) { }

                return false;
            }
        }

        /// <summary>
        /// 菜单栏--OCR
        /// </summary>
        private void btnBatchOCR_Click(object sender, EventArgs e)
        {
            List<string> selectedPaths = new List<string>();

            if (treeViewSavePath.CheckBoxes)
            {
                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    if (node.Checked)
                    {
                        selectedPaths.Add(node.Name);
                    }
                }
            }
            else
            {
                TreeNode node = treeViewSavePath.SelectedNode;
                if (node != null)
                {
                    selectedPaths.Add(node.Name);
                }
            }
            if (selectedPaths.Count > 0)
            {
                BatchOCRDialog dialog = new BatchOCRDialog(selectedPaths);
                // The same dialog serves btnDoubleDeckPDF_Click with OcrOutPutType 4.
                dialog.OcrOutPutType = 2;
                // The failure message appears only for a result that is neither OK nor Cancel.
                if ((dialog.ShowDialog() != DialogResult.OK) && (dialog.DialogResult != DialogResult.Cancel))
                {
                    MessageBox.Show("OCR转化失败！", "提示");
                }
                dialog.Dispose();
            }
            else
            {
                NoSelectFileError();
            }
        }
        /// <summary>
        /// 菜单栏--删除操作
        /// </summary>
        private void btnBatchDelete_Click(object sender, EventArgs e)
        {
            // The confirmation comes before the selection is gathered, so it is asked even when
            // nothing is selected.
            if (MessageBox.Show("删除之后将无法找回，是否进行删除？", "提示！", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            List<string> selectedPaths = new List<string>();

            if (treeViewSavePath.CheckBoxes)
            {
                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    if (node.Checked)
                    {
                        selectedPaths.Add(node.Name);
                    }
                }
            }
            else
            {
                TreeNode node = treeViewSavePath.SelectedNode;
                if (node != null)
                {
                    selectedPaths.Add(node.Name);
                }
            }
            if (selectedPaths.Count > 0)
            {
                foreach (string item in selectedPaths)
                {
                    FileHandle.DeleteFile(item);
                }
                // Rebuilding the list also loads its first page, which clears the edit history.
                TreeViewSavePathShow(listViewPath);
                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    node.Checked = false;
                }
            }
            else
            {
                NoSelectFileError();
            }
        }
        /// <summary>
        /// 菜单栏--TIFF转换
        /// </summary>
        private void btnConvertTIFF_Click(object sender, EventArgs e)
        {
            List<string> selectedPaths = new List<string>();

            if (treeViewSavePath.CheckBoxes)
            {
                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    if (node.Checked)
                    {
                        selectedPaths.Add(node.Name);
                    }
                }
            }
            else
            {
                TreeNode node = treeViewSavePath.SelectedNode;
                if (node != null)
                {
                    selectedPaths.Add(node.Name);
                }
            }
            if (selectedPaths.Count > 0)
            {
                BatchTIFFDialog dialog = new BatchTIFFDialog(selectedPaths);
                // As with OCR, only a result other than OK and Cancel counts as a failure.
                if ((dialog.ShowDialog() != DialogResult.OK) && (dialog.DialogResult != DialogResult.Cancel))
                {
                    MessageBox.Show("TIF转化失败！", "提示");
                }
                dialog.Dispose();
                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    node.Checked = false;
                }
            }
            else
            {
                NoSelectFileError();
            }
        }

        /// <summary>
        /// 菜单栏--批量重命名操作
        /// </summary>
        private void btnReName_Click(object sender, EventArgs e)
        {
            string TempName;//批量重命名主名称

            int jianyueNumber, assignNumber, digitCount;//起始码，码间距，数字位
            List<string> selectedPaths = new List<string>();
            string newPath = "";

            TreeNode selectedNode = treeViewSavePath.SelectedNode;
            //获取当前选中图片的下标
            int selectedSaveDir = -1;
            if (selectedNode != null)
            {
                selectedSaveDir = selectedNode.Index;
            }

            // Paths are gathered only when a page is selected; with pages checked but none
            // selected, the list stays empty and NoSelectFileError runs.
            if (selectedNode != null)
            {


                if (treeViewSavePath.CheckBoxes)
                {
                    foreach (TreeNode node in treeViewSavePath.Nodes)
                    {
                        if (node.Checked)
                        {
                            selectedPaths.Add(node.Name);
                        }
                    }
                }
                else
                {
                    if (selectedNode != null)
                    {
                        selectedPaths.Add(selectedNode.Name);
                    }
                }
            }

            if (selectedPaths.Count > 0)
            {
                ReNameDialog dlg = new ReNameDialog();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The dialog supplies the base name, the start number, the step between
                    // numbers and the digit count.
                    TempName = dlg.ReName;
                    jianyueNumber = dlg.NumberStart;
                    assignNumber = dlg.NumberPos;
                    digitCount = dlg.NumberGS;
                    foreach (string item in selectedPaths)
                    {
                        try
                        {
                            // The new name is prefix, then the number left-padded with zeros, then
                            // the original extension. With start 1, step 2 and 3 digits, the files
                            // become name001, name003, name005. When a name is taken, "(1)", "(2)"
                            // and so on are added before the dot until a free name is found.
                            newPath = listViewPath + "\\" + TempName + (jianyueNumber.ToString()).PadLeft(digitCount, '0') + "." + PathUtils.GetSuffix(item);
                            int count1 = 1;
                            while (File.Exists(newPath.ToString()))
                            {

                                newPath = listViewPath + "\\" + TempName + (jianyueNumber.ToString()).PadLeft(digitCount, '0') + "(" + count1.ToString() + ")." + PathUtils.GetSuffix(item);
                                count1++;
                            }
                            // Directory.Move is used on files here; it moves or renames a file as
                            // well as a folder.
                            Directory.Move(item, newPath.ToString());
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("重命名失败", "提示");
                        }
                        // The number advances even when a move failed, so the numbering keeps to
                        // the selection order.
                        jianyueNumber += assignNumber;
                    }
                    // The folder is listed again so the nodes carry the new file names.
                    TreeViewSavePathShow(listViewPath);
                    // The list is rebuilt after renaming, so the earlier selection is restored by
                    // position rather than by name.
                    if (selectedSaveDir != -1)
                    {
                        treeViewSavePath.SelectedNode = treeViewSavePath.Nodes[selectedSaveDir];
                        DispImageHandle(treeViewSavePath.Nodes[selectedSaveDir].Name);
                    }
                    foreach (TreeNode node in treeViewSavePath.Nodes)
                    {
                        node.Checked = false;
                    }
                }
                dlg.Dispose();
            }

            else
            {
                NoSelectFileError();
            }
        }
        /// <summary>
        /// 菜单栏--一键PDF生成
        /// </summary>
        private void btnOneKeyPDF_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = treeViewSavePath.SelectedNode;
            //获取当前选中图片的下标
            int selectedSaveDir = -1;
            if (selectedNode != null)
            {
                selectedSaveDir = selectedNode.Index;
            }

            List<string> selectedPaths = new List<string>();
            if (treeViewSavePath.CheckBoxes)
            {
                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    if (node.Checked)
                    {
                        selectedPaths.Add(node.Name);
                    }
                }
            }
            else
            {
                if (selectedNode != null)
                {
                    selectedPaths.Add(selectedNode.Name);
                }
            }
            if (selectedPaths.Count > 0)
            {
                OneKeyPDFDialog dNOneKeyPDFDialog = new OneKeyPDFDialog(selectedPaths);
                dNOneKeyPDFDialog.ShowDialog();
                // Checkmarks are cleared only after OK.
                if (dNOneKeyPDFDialog.DialogResult == DialogResult.OK)
                {
                    foreach (TreeNode node in treeViewSavePath.Nodes)
                    {
                        node.Checked = false;
                    }
                }
                else
                {
                    DialogResult diaresult = dNOneKeyPDFDialog.DialogResult;
                }
                dNOneKeyPDFDialog.Dispose();
            }
            else
            {
                NoSelectFileError();
            }
        }

        /// <summary>
        /// 菜单栏--双层PDF生成
        /// </summary>
        private void btnDoubleDeckPDF_Click(object sender, EventArgs e)
        {
            List<string> selectedPaths = new List<string>();

            if (treeViewSavePath.CheckBoxes)
            {

                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    if (node.Checked)
                    {
                        selectedPaths.Add(node.Name);
                    }
                }
            }
            else
            {
                TreeNode node = treeViewSavePath.SelectedNode;
                if (node != null)
                {
                    selectedPaths.Add(node.Name);
                }
            }
            if (selectedPaths.Count > 0)
            {
                BatchOCRDialog dialog = new BatchOCRDialog(selectedPaths);
                // OcrOutPutType 4 here against 2 in btnBatchOCR_Click is the only difference in
                // how the two buttons use BatchOCRDialog.
                dialog.OcrOutPutType = 4;
                if ((dialog.ShowDialog() != DialogResult.OK) && (dialog.DialogResult != DialogResult.Cancel))
                {
                    MessageBox.Show("PDF转化失败！", "提示");
                }
                dialog.Dispose();

                foreach (TreeNode node in treeViewSavePath.Nodes)
                {
                    node.Checked = false;
                }
            }
            else
            {
                NoSelectFileError();
            }
        }


        #endregion

        #region 最佳扫描右侧文件列表


        private void treeViewSavePath_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
        }

        private void treeViewSavePath_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode item = e.Node;
            bool IsChecked = item.Checked;
        }
        #endregion

        #region 屏蔽右侧图像列表闪烁
        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint the form and all its children together off-screen,
        /// which cuts flicker when the lists refresh.
        /// </summary>
        protected override CreateParams CreateParams  //win10左侧图片列表刷新屏蔽
        {
            get
            {
                CreateParams cp = base.CreateParams;

                cp.ExStyle = cp.ExStyle | 0x02000000; // Turn on WS_EX_COMPOSITED

                return cp;
            }
        }

        #endregion

        #region 按钮事件
        /// <summary>
        /// Every MouseEnter and MouseLeave pair below swaps the label's image between the
        /// highlighted "_h" resource and the plain one; sender has to be a Label or the cast
        /// throws.
        /// </summary>
        private void btnImageCapture_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h1;
        }

        private void btnImageCapture_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_1;
        }

        private void btnPdfControl_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h2;
        }

        private void btnPdfControl_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_2;
        }

        private void btnBatchProcess_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h3;
        }

        private void btnBatchProcess_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_3;
        }

        private void btnColorMode_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h4;
        }

        private void btnColorMode_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_4;
        }

        private void btnBatchRotationa_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h6;
        }

        private void btnBatchRotationa_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_6;
        }

        private void btnBatchDelete_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h8;
        }

        private void btnBatchDelete_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_8;
        }

        private void btnReName_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h10;
        }

        private void btnReName_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_10;
        }

        private void btnSplittingPage_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h5;
        }

        private void btnSplittingPage_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_5;
        }

        private void btnBatchOCR_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h7;
        }

        private void btnBatchOCR_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_7;
        }

        private void btnConvertTIFF_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h9;
        }

        private void btnConvertTIFF_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_9;
        }

        private void btnOneKeyPDF_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h11;
        }

        private void btnOneKeyPDF_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_11;
        }

        private void btnDoubleDeckPDF_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h12;
        }

        private void btnDoubleDeckPDF_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_12;
        }

        private void btnFormatConversion_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h13;
        }

        private void btnFormatConversion_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_13;
        }

        private void btnApply_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h1;
        }

        private void btnApply_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_1;
        }

        private void btnUndo_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h2;
        }

        private void btnUndo_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_2;
        }

        private void btnRedo_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h3;
        }

        private void btnRedo_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_3;
        }

        private void btnCorrect_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h5;
        }

        private void btnCorrect_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_5;
        }

        private void btnClip_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h4;
        }

        private void btnClip_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_4;
        }

        private void btnFlipH_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h6;
        }

        private void btnFlipH_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_6;
        }

        private void btnFlipV_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h7;
        }

        private void btnFlipV_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_7;
        }

        private void btnGray_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h8;
        }

        private void btnGray_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_8;
        }

        private void btnBinaryzation_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h9;
        }

        private void btnBinaryzation_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_9;
        }

        private void btnInvert_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h10;
        }

        private void btnInvert_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_10;
        }

        private void btnSharpen_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h11;
        }

        private void btnSharpen_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_11;
        }

        private void btnLeftRotate_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h12;
        }

        private void btnLeftRotate_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_12;
        }

        private void btnRightRotate_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h13;
        }

        private void btnRightRotate_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_13;
        }

        private void btnRealSize_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h14;
        }

        private void btnRealSize_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_14;
        }

        private void btnScreenSize_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h15;
        }

        private void btnScreenSize_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_15;
        }

        private void btnScreenWidthSize_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h16;
        }

        private void btnScreenWidthSize_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_16;
        }

        private void btnPictureType_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h18;
        }

        private void btnPictureType_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_18;
        }

        private void btnColorType_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h17;
        }

        private void btnColorType_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_17;
        }

        private void CheckAllItem_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevManage_h7;
        }

        private void CheckAllItem_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevManage_7;
        }

        private void ReCheckAllItem_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevManage_h8;
        }

        private void ReCheckAllItem_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevManage_8;
        }

        private void btnOpenSavePath_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevManage_h4;
        }

        private void btnOpenSavePath_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevManage_4;
        }

        private void btnSelectOpenPath_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevManage_h3;
        }

        private void btnSelectOpenPath_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevManage_3;
        }

        private void IsCheckBox_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevManage_h9;
        }

        private void IsCheckBox_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevManage_9;
        }

        private void btnPrint_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_h19;
        }

        private void btnPrint_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevTool_19;
        }

        #endregion

        #region 从外部文件夹浏览导入图片到文件列表
        private void btnSelectOpenPath_Click(object sender, EventArgs e)
        {

            // The chosen folder becomes listViewPath directly, even when it lies outside the case
            // tree, and the tree selection does not change.
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                listViewPath = dlg.SelectedPath;
                TreeViewSavePathShow(listViewPath);
            }
        }
        #endregion

        #region 右侧图片目录单击树节点，显示右侧
        /// <summary>  
        /// TreeView鼠标点击事件  
        /// </summary>  
        private void treeViewSavePath_MouseClick(object sender, MouseEventArgs e)
        {
            // The same save prompt as treeView_MouseClick, so unsaved edits are offered for saving
            // before another page replaces them.
            if (IsSaveDispImage)
            {
                ModifyPromptDialog modifyPromptDialog = new ModifyPromptDialog();
                if (modifyPromptDialog.ShowDialog() == DialogResult.OK)
                {
                    SaveModifyImage();
                }
                IsSaveDispImage = false;
            }



            TreeView tv = (TreeView)sender;
            TreeNode currentNode = tv.GetNodeAt(e.Location);
            if (currentNode != null)
            {
                tv.SelectedNode = currentNode;
                // Loading the clicked page clears doneList and undoList.
                DispImageHandle(currentNode.Name);
            }
        }
        #endregion

        #region 全选与反选文件列表的文件
        private void CheckAllItem_Click(object sender, EventArgs e)
        {
            // Checkbox display is turned on first so the checkmarks can be seen.
            treeViewSavePath.CheckBoxes = true;
            foreach (TreeNode node in treeViewSavePath.Nodes)
            {
                node.Checked = true;
            }
        }

        private void ReCheckAllItem_Click(object sender, EventArgs e)
        {
            treeViewSavePath.CheckBoxes = true;
            // Each node's checkmark is flipped: with pages 1 and 3 of four checked, pages 2 and 4
            // end up checked.
            foreach (TreeNode node in treeViewSavePath.Nodes)
            {
                if (node.Checked)
                {
                    node.Checked = false;
                }
                else
                {
                    node.Checked = true;
                }
            }
        }
        //右侧目录树按钮，可用于打开右侧列表文件夹或者右侧进行重拍新增中打开文件夹
        private void btnOpenSavePath_Click(object sender, EventArgs e)
        {
            // Opens the folder currently shown in the file list, which may lie outside the case
            // tree after btnSelectOpenPath_Click.
            FileHandle.MYShellExecute(listViewPath);
        }
        #endregion
        /// <summary>  
        /// 对图片集进行缩略图展示  
        /// </summary>  
        /// <param name="fullPath">图片集持久化目录</param>  
        private void TreeViewSavePathShow(string fullPath)
        {
            // A missing folder returns before the list is cleared, so the old list stays on
            // screen.
            if (!Directory.Exists(fullPath))
            {
                return;
            }
            DirectoryInfo root = new DirectoryInfo(@fullPath);
            treeViewSavePath.Nodes.Clear();
            // Names are sorted with OrdinalIgnoreCase, character by character, so "IMG_10.jpg"
            // comes before "IMG_2.jpg" because '1' is less than '2'.
            foreach (FileInfo f in root.GetFiles("*.*", SearchOption.TopDirectoryOnly).OrderBy(info => info.Name, StringComparer.OrdinalIgnoreCase))
            {
                String fileType = PathUtils.GetSuffix(f.FullName).ToUpper();
                // Only JPG, TIF and BMP files are listed. Other files in the folder stay hidden.
                if (fileType.Equals("JPG") || fileType.Equals("TIF") || fileType.Equals("BMP"))
                {
                    TreeNode node = new TreeNode();
                    node.ContextMenuStrip = listViewMenu;
                    node.Text = f.Name;
                    node.Name = f.FullName;
                    treeViewSavePath.Nodes.Add(node);
                }
            }
            // Showing a folder always selects and displays its first page. An empty folder hides
            // the picture.
            if (treeViewSavePath.Nodes.Count > 0)
            {
                DispImageHandle(treeViewSavePath.Nodes[0].Name);
                treeViewSavePath.SelectedNode = treeViewSavePath.Nodes[0];
                DisplayImagePath = treeViewSavePath.Nodes[0].Name;
            }
            else
            {
                pictureBox.Visible = false;
            }
        }

        /// <summary>
        /// Lists the folder as TreeViewSavePathShow does, but selects and shows the file named by
        /// SplitPageDialog.CurSplitFullName instead of the first one.
        /// </summary>
        private void SplitTreeViewSavePathShow(string fullPath)
        {
            if (!Directory.Exists(fullPath))
            {
                return;
            }
            DirectoryInfo root = new DirectoryInfo(@fullPath);
            treeViewSavePath.Nodes.Clear();
            foreach (FileInfo f in root.GetFiles("*.*", SearchOption.TopDirectoryOnly).OrderBy(info => info.Name, StringComparer.OrdinalIgnoreCase))
            {
                String fileType = PathUtils.GetSuffix(f.FullName).ToUpper();
                if (fileType.Equals("JPG") || fileType.Equals("TIF") || fileType.Equals("BMP"))
                {
                    TreeNode node = new TreeNode();
                    node.ContextMenuStrip = listViewMenu;
                    node.Text = f.Name;
                    node.Name = f.FullName;
                    treeViewSavePath.Nodes.Add(node);
                    if (node.Name == SplitPageDialog.CurSplitFullName)
                    {
                        treeViewSavePath.SelectedNode = node;
                    }
                }
            }
            if (treeViewSavePath.Nodes.Count > 0)
            {
                // When CurSplitFullName names no existing file, DispImageHandle hides the picture.
                DispImageHandle(SplitPageDialog.CurSplitFullName);
                DisplayImagePath = SplitPageDialog.CurSplitFullName;
            }
            else
            {
                pictureBox.Visible = false;
            }
        }
        /// <summary>  
        /// 图片集为空时给出的警示  
        /// </summary>   
        private void NoSelectFileError()
        {
            // Shared by the batch handlers when no page is checked or selected.
            MessageBox.Show("请在界面右侧选择要处理的文件!", "提示");
        }

        /// <summary>
        /// The Tag records whether the left tree is shown ("R") or collapsed ("L"). Collapsing sets
        /// the first column to width 0, and restoring sets it back to 150.
        /// </summary>
        private void resizeButton_Click(object sender, EventArgs e)
        {
            Label sender1 = (Label)sender;
            if (sender1.Tag.Equals("R"))
            {
                sender1.Tag = "L";
                sender1.Image = ScanManage.Properties.Resources.JYPrevManage_h6;
                ColumnStyle columnStyle = this.tableLayoutPanel1.ColumnStyles[0];
                this.tableLayoutPanel1.ColumnStyles[0] = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F);

            }
            else if (sender1.Tag.Equals("L"))
            {
                sender1.Tag = "R";
                sender1.Image = ScanManage.Properties.Resources.JYPrevManage_6;
                ColumnStyle columnStyle = this.tableLayoutPanel1.ColumnStyles[0];
                this.tableLayoutPanel1.ColumnStyles[0] = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F);

            }
        }

        private void IsCheckBox_Click(object sender, EventArgs e)
        {
            // Toggles whether treeViewSavePath shows checkboxes; the batch handlers read
            // checkmarks only while they are shown and use the selected page otherwise.
            if (treeViewSavePath.CheckBoxes)
            {
                treeViewSavePath.CheckBoxes = false;
            }
            else
            {
                treeViewSavePath.CheckBoxes = true;
            }
        }

        /// <summary>
        /// With panel4 1200 wide and panel5 600 wide, panel5 sits at x=300.
        /// </summary>
        private void panel4_Resize(object sender, EventArgs e)
        {
            // Keeps the edit toolbar horizontally centred in the bottom bar.
            panel5.Location = new Point((panel4.Width - panel5.Width) / 2, 0);
        }

        private void btnPictureType_Click(object sender, EventArgs e)
        {
            // Only acts while the flag is true. The flag is never set to false here, so the action
            // can be repeated.
            if (!IsPictureType)
            {
                return;
            }
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            // Applies saturation with 25 and then sharpening with 0.9f, the same two steps as
            // btnColorType_Click; a PictureType entry makes the replay repeat both.
            displayImage = BitmapUtils.KiSaturation(displayImage, 25);
            displayImage = BitmapUtils.Sharpen(displayImage, 0.9f);
            AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.PictureType, "", true));
            pictureBox.Image = displayImage;
            IsPictureType = true;
        }

        private void btnColorType_Click(object sender, EventArgs e)
        {
            if (!IsColorType)
            {
                return;
            }
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            IsSaveDispImage = true;
            // Same two steps as btnPictureType_Click, recorded as a ColorType entry.
            displayImage = BitmapUtils.KiSaturation(displayImage, 25);
            displayImage = BitmapUtils.Sharpen(displayImage, 0.9f);
            AddImageOperateType(new ImageOperateType(ImageOperateType.OperateType.ColorType, "", true));
            pictureBox.Image = displayImage;
            IsColorType = true;
        }

        private void treeViewSavePath_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }
        #region right _top more
        private void btnUpload_MouseMove(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_h14;
        }

        private void btnUpload_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_14;
        }
        #endregion
        #region left_top_btnUpLoad
        private void btnUpload_Click(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = ScanManage.Properties.Resources.JYPrevMenu_14;

            // The Url key under [URL] in updateConfig.ini names the ini to download, which lands
            // in updateTemp.ini in the program folder.
            string INIpath_temp = AppDomain.CurrentDomain.BaseDirectory;
            INIpath_temp += "updateTemp.ini";
            string updateUrl = INIHelper.Read("URL", "Url", AppDomain.CurrentDomain.BaseDirectory + "updateConfig.ini");//获取需要下载的ini文件路径
            HttpUtils.FileLoad(updateUrl, INIpath_temp);
            // If the download left no file, nothing further happens and no message is shown.
            if (System.IO.File.Exists(INIpath_temp))
            {
                string INIpath_pre = AppDomain.CurrentDomain.BaseDirectory + "updateConfig.ini";
                string updiate_verison = INIHelper.Read("PACKINFO", "Version", INIpath_temp);
                string pre_verison = INIHelper.Read("PACKINFO", "Version", INIpath_pre);
                // Versions are compared part by part as read from the downloaded ini and the local
                // ini, so 1.10 is above 1.9.
                if (new Version(pre_verison).CompareTo(new Version(updiate_verison)) < 0) //网上的版本高于本地版本
                {
                    string updaterpath = AppDomain.CurrentDomain.BaseDirectory + "Updater.exe";
                    // Updater.exe is started through StartProcess with no arguments, so its exit
                    // also calls JYScanner_KeyDown.
                    StartProcess(updaterpath, AppDomain.CurrentDomain.BaseDirectory, null, ProcessWindowStyle.Maximized);
                }
                else
                {
                    MessageBox.Show("已经是最新版本了!", "提示");
                }

                // The downloaded ini is deleted in both branches.
                System.IO.File.Delete(INIpath_temp);
            }
        }
        #endregion

        #region 窗口关闭或者显示时
        private void JYScanner_FormClosed(object sender, FormClosedEventArgs e)
        {
            // EngineLoader is disposed on close only when EngineLoader.IsLoad reports it loaded.
            if (EngineLoader.IsLoad)
            {
                EngineLoader.Dispose();
            }
        }

        /// <summary>
        /// When the form becomes active again after the camera program, a key press reloads either
        /// the reshot image or the whole folder, then brings the window to the front. TopMost is
        /// switched on and off again only to raise the window.
        /// </summary>
        private void JYScanner_KeyDown(object sender, KeyEventArgs e)
        {


            if (IsReScan)
            {
                TreeNode DispTreeNode = treeViewSavePath.SelectedNode;
                var FileName = DispTreeNode.Name; //需要显示的图片
                // The selected node still points at the reshot file; if no file exists at that
                // path, the old image stays on screen.
                if (File.Exists(FileName)) //在拍摄完成的时候如果当前文件存在,则显示现在的重拍图片
                    DispImageHandle(FileName);
                IsReScan = false;

                this.TopMost = true;
                this.Show(); //可以用show/hide,有争议,如果隐藏的话,就要求在调用外部exe结束之后重新显示隐藏窗体,show据说是占用系统资源,哎,看你需求
                this.TopMost = false;
            }
            else
            {
                // Any other return from the camera program reloads listViewPath, which lists the
                // new pages and shows the first one.
                TreeViewSavePathShow(listViewPath);
                this.TopMost = true;
                this.Show(); //可以用show/hide,有争议,如果隐藏的话,就要求在调用外部exe结束之后重新显示隐藏窗体,show据说是占用系统资源,哎,看你需求
                this.TopMost = false;
            }
        }
        #endregion


        #region redo

        private void btnUndo_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            // With an empty doneList, undo does nothing and the image is not marked as changed.
            if (doneList.Count > 0)
            {
                IsSaveDispImage = true;
                // Undo moves the newest edit onto undoList and then replays what is left. It never
                // inverts a single edit, so it works the same for edits that cannot be reversed,
                // such as gray or black-and-white.
                ImageOperateType iot = doneList.Pop();
                undoList.Push(iot);
                DoImageOperateInTurn();
                DoEnableUndoRedoButton();
                ReDrawImage();
            }
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            // With an empty undoList, redo does nothing and the image is not marked as changed.
            if (undoList.Count > 0)
            {
                IsSaveDispImage = true;
                // Redo moves the edit back onto doneList and replays the full history from
                // originalImage.
                ImageOperateType iot = undoList.Pop();
                doneList.Push(iot);
                DoImageOperateInTurn();
                DoEnableUndoRedoButton();
                ReDrawImage();
            }
        }
        #endregion
        /// <summary>
        /// Rebuilds the edited image from scratch. It starts from a clone of originalImage and
        /// replays every entry still in doneList. A Stack enumerates newest first, so Reverse gives
        /// oldest first, and the edits are reapplied in the order the user made them.
        /// </summary>
        private void DoImageOperateInTurn()
        {
            // The replay works on a clone, so originalImage stays as loaded for the next undo or
            // redo.
            System.Drawing.Bitmap tmpIamge = (Bitmap)originalImage.Clone();
            bool isBright = false;
            bool isSaturation = false;
            bool isContrast = false;
            // Bright, Contrast and Saturation entries only set a local flag here and leave the
            // pixels untouched.
            foreach (ImageOperateType iot in doneList.Reverse<ImageOperateType>())
            {
                if (iot.OptType == ImageOperateType.OperateType.Binaryzation)
                {
                    tmpIamge = BitmapUtils.BWHandel(tmpIamge);
                }
                else if (iot.OptType == ImageOperateType.OperateType.FlipH)
                {
                    // RotateFlip changes tmpIamge in place, while the filters return a new bitmap
                    // that replaces it.
                    tmpIamge.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
                else if (iot.OptType == ImageOperateType.OperateType.FlipV)
                {
                    tmpIamge.RotateFlip(RotateFlipType.Rotate180FlipX);
                }
                else if (iot.OptType == ImageOperateType.OperateType.Invert)
                {

                    tmpIamge = BitmapUtils.Reverse2(tmpIamge);
                }
                else if (iot.OptType == ImageOperateType.OperateType.Relief)
                {

                    tmpIamge = BitmapUtils.Relief(tmpIamge, 128);
                }
                else if (iot.OptType == ImageOperateType.OperateType.LeftRotate)
                {

                    tmpIamge.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }
                else if (iot.OptType == ImageOperateType.OperateType.RightRotate)
                {
                    tmpIamge.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
                else if (iot.OptType == ImageOperateType.OperateType.Sharpen)
                {
                    tmpIamge = BitmapUtils.Sharpen(tmpIamge, 0.9f);
                }
                else if (iot.OptType == ImageOperateType.OperateType.Gray)
                {
                    tmpIamge = BitmapUtils.PGray(tmpIamge);
                }
                else if (iot.OptType == ImageOperateType.OperateType.Bright)
                {
                    isBright = true;
                }
                else if (iot.OptType == ImageOperateType.OperateType.Contrast)
                {
                    isContrast = true;
                }
                else if (iot.OptType == ImageOperateType.OperateType.Saturation)
                {
                    isSaturation = true;
                }
                else if (iot.OptType == ImageOperateType.OperateType.Clip)
                {
                    // The four parts of "x,y,w,h" stored by clipPanel_Disposed are parsed back
                    // into the crop rectangle.
                    string[] param = iot.ParamValue.Split(',');
                    RectangleF rect = new RectangleF(float.Parse(param[0]), float.Parse(param[1]), float.Parse(param[2]), float.Parse(param[3]));
                    tmpIamge = tmpIamge.Clone(rect, tmpIamge.PixelFormat);
                }
                else if (iot.OptType == ImageOperateType.OperateType.Correct)
                {
                    // A Correct entry discards everything replayed before it: tmpIamge is disposed
                    // and replaced by the corrected file from disk, and only later entries apply
                    // on top.
                    string fileName = iot.ParamValue;
                    tmpIamge.Dispose();
                    tmpIamge = BitmapUtils.GetGraphicsBmp(fileName);
                }
                else if (iot.OptType == ImageOperateType.OperateType.PictureType)
                {
                    tmpIamge = BitmapUtils.KiSaturation(tmpIamge, 25);
                    tmpIamge = BitmapUtils.Sharpen(tmpIamge, 0.9f);
                }
                else if (iot.OptType == ImageOperateType.OperateType.ColorType)
                {
                    tmpIamge = BitmapUtils.KiSaturation(tmpIamge, 25);
                    tmpIamge = BitmapUtils.Sharpen(tmpIamge, 0.9f);
                }
                else if (iot.OptType == ImageOperateType.OperateType.ImgSizeType)
                {
                    ImageSize imgs = new ImageSize(tmpIamge);
                    string str = iot.PixSize;
                    // PixSize holds "w*h", so "800*600" gives widthPix 800 and heightPix 600.
                    int widthPix = Convert.ToInt32(str.Substring(0, str.IndexOf("*")));
                    int heightPix = Convert.ToInt32(str.Substring(str.IndexOf("*") + 1));
                    tmpIamge = imgs.SetPix(tmpIamge, widthPix, heightPix);
                }
            }
            // The old displayImage is disposed only after the replacement is complete, so
            // pictureBox never holds a disposed bitmap while the replay runs.
            displayImage.Dispose();
            displayImage = tmpIamge;
        }




        void DoEnableUndoRedoButton()
        {
            // Each button is enabled exactly when its stack has an entry, which also lifts any
            // disabling left by setBtnStatus.
            if (doneList.Count > 0)
            {
                btnUndo.Enabled = true;
            }
            else
            {
                btnUndo.Enabled = false;
            }
            if (undoList.Count > 0)
            {
                btnRedo.Enabled = true;
            }
            else
            {
                btnRedo.Enabled = false;
            }
        }

        private void btnImageCapture_Resize(object sender, EventArgs e)
        {

        }

        private void BtnSize_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            // Unlike the other hover handlers, this pair sets BtnSize directly rather than the
            // sender.
            BtnSize.Image = ScanManage.Properties.Resources.JYPrevTool_20;
        }

        private void BtnSize_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            BtnSize.Image = ScanManage.Properties.Resources.JYPrevTool_h20;
        }

        private void BtnSize_Click(object sender, EventArgs e)
        {
            if (displayImage == null)
            {
                MessageBox.Show("请选择一张图片编辑");
                return;
            }
            // ImageSize is built on displayImage and shown modally before anything changes.
            ImageSize ims = new ImageSize(displayImage);
            ims.ShowDialog();

            // The resize dialog reports whether a size was chosen. The chosen size is kept as
            // "w*h" so that undo can replay it.
            if (ims.GetIsChange())
            {
                displayImage = ims.SetPix(displayImage);
                pictureBox.Image = displayImage;
                // After resizing, the picture is fitted to the panel again, so zoomValue changes
                // too.
                DoScreenSize();
                IsSaveDispImage = true;
                ImageOperateType iot = new ImageOperateType(ImageOperateType.OperateType.ImgSizeType, "", true);
                iot.PixSize = ims.PixSize;
                AddImageOperateType(iot);

            }
        }

        #region 导入图片所在文件夹
        /// <summary>
        /// Show-window values for the nShowCmd parameter of ShellExecute, using the numbers Windows
        /// defines for the SW_ constants; btnPrint_Click passes SW_SHOWNORMAL.
        /// </summary>
        public enum ShowCommands : int
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 11
        }
        /// <summary>
        /// Imports ShellExecute from shell32.dll; btnPrint_Click calls it with the "print" verb and
        /// the page's file path.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile,
        string lpParameters, string lpDirectory, JYScanner.ShowCommands nShowCmd);
        #endregion

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }
    }
}
