/*
 * Shows the scan items of the directory currently selected in ScanTreeModel as a list view with
 * checkboxes and large thumbnails, with a right-click menu to move, copy, rename, delete, convert
 * to PDF and check or uncheck all. When notified with ModelType.ScanItemList, update rebuilds the
 * list: each item first gets a placeholder image, then a background thread hands a pass back to
 * the UI thread that loads real thumbnails for the page starting at the top visible item. Each
 * scroll starts another such pass. List items are matched to model items by their Text, and to
 * image slots and RedrawPhoto entries by their ImageIndex.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading; 
using System.Windows.Forms;

using ScanManage.Model;
using ScanManage.Utils;
using ScanManage.Properties;
using Doccamera;

namespace ScanManage
{
    public partial class ScanItemListViewPanel : UserControl, IObserver
    {
        private ScanTreeModel scanTreeModel;
        private TabDataModel tabDataModel;
        private ContextMenuStrip scanItemMenu;
        /// <summary>
        /// Created once in InitListView and reused; update takes it out of Controls and adds it
        /// back on each rebuild.
        /// </summary>
        private JYListView listView;
        /// <summary>
        /// Time of the last double-click that was acted on, seeded at construction so the 100 ms
        /// filter has a reference.
        /// </summary>
        private TimeSpan dblTimeSpan;

        /// <summary>
        /// Top visible item seen by the last DrawImageList pass; a pass whose top item matches it
        /// returns at once.
        /// </summary>
        ListViewItem formerItem;
        /// <summary>
        /// Rebuilt by each update, which disposes the previous list first; slot order is the order
        /// images were added.
        /// </summary>
        private ImageList largeImageList;     

        /// <summary>
        /// One entry per item of the current directory, indexed by image slot: 0 while the slot
        /// holds a placeholder, 1 once the real thumbnail is drawn or the file failed to load.
        /// </summary>
        private List<int> RedrawPhoto;
        public const int MAX_VALUE = 1;

        public ScanItemListViewPanel(ScanTreeModel scanTreeModel, TabDataModel tabDataModel)
        {
            // Process-wide setting: WinForms no longer throws when a control is used from a thread
            // other than the one that created it.
            Control.CheckForIllegalCrossThreadCalls = false;  
            
            InitializeComponent();

            this.scanTreeModel = scanTreeModel;
            this.tabDataModel = tabDataModel;

            InitScanItemMenu();

            InitListView();

            dblTimeSpan = new TimeSpan(DateTime.Now.Ticks);
        }


        /// <summary>
        /// ItemChecked and AfterLabelEdit are not attached here; update attaches them after it
        /// fills the list.
        /// </summary>
        private void InitListView()
        {
            listView = new JYListView();

            listView.Dock = System.Windows.Forms.DockStyle.Fill;
            listView.LabelEdit = true;
            listView.CheckBoxes = true;
            listView.MultiSelect = true;
            listView.Location = new System.Drawing.Point(0, 0);
            listView.Name = "listView";
            listView.TabIndex = 0;
            listView.ShowGroups = true;
            listView.UseCompatibleStateImageBehavior = false;
            listView.MouseClick += new MouseEventHandler(listView_MouseClick);
            listView.AllowDrop = true;

            listView.MouseDown += new System.Windows.Forms.MouseEventHandler(listView_MouseDown);

            listView.MouseDoubleClick += new MouseEventHandler(listView_MouseDoubleClick);

            listView.VScroll += new System.EventHandler(ListViewVScroll);

        }

        /// <summary>
        /// Starts a drag only on a press that lands on an item while Ctrl alone is held;
        /// Ctrl+Shift, for example, does not match.
        /// </summary>
        private void listView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ListViewItem dragItem = listView.GetItemAt(e.X, e.Y);

            if (dragItem == null)
            {
                return;
            }

            if (System.Windows.Forms.Control.ModifierKeys == Keys.Control)
            {
                // The item's Text is the key into the model; the ScanItem itself becomes the drag
                // data, offered as a move.
                ScanItem scanItem = scanTreeModel.GetScanItem(dragItem.Text);
                listView.DoDragDrop(scanItem, System.Windows.Forms.DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Every handler below acts on the first selected item, and the right-click handler leaves
        /// the clicked item as the only selection before the menu opens.
        /// </summary>
        private void InitScanItemMenu()
        {
            this.scanItemMenu = new System.Windows.Forms.ContextMenuStrip();
            System.Windows.Forms.ToolStripMenuItem moveItem = new System.Windows.Forms.ToolStripMenuItem("移动到");
            System.Windows.Forms.ToolStripMenuItem copyItem = new System.Windows.Forms.ToolStripMenuItem("复制到");
            System.Windows.Forms.ToolStripMenuItem renameItem = new System.Windows.Forms.ToolStripMenuItem("重命名");
            System.Windows.Forms.ToolStripMenuItem delItem = new System.Windows.Forms.ToolStripMenuItem("删除");
            System.Windows.Forms.ToolStripMenuItem pdfItem = new System.Windows.Forms.ToolStripMenuItem("转为PDF");

            System.Windows.Forms.ToolStripMenuItem checkAllItem = new System.Windows.Forms.ToolStripMenuItem("全选中");
            System.Windows.Forms.ToolStripMenuItem nocheckAllItem = new System.Windows.Forms.ToolStripMenuItem("全不选");

            moveItem.Click += new System.EventHandler(moveItemClick);
            copyItem.Click += new System.EventHandler(copyItemClick);
            renameItem.Click += new System.EventHandler(renameItemClick);
            delItem.Click += new System.EventHandler(delItemClick);
            pdfItem.Click += new System.EventHandler(pdfItemClick);

            checkAllItem.Click += new System.EventHandler(checkAllItemClick);
            nocheckAllItem.Click += new System.EventHandler(nocheckAllItemClick);
            // 
            // scanItemMenu
            // 
            this.scanItemMenu.Items.AddRange(new ToolStripMenuItem[]{ 
                                           moveItem,copyItem,renameItem,delItem,pdfItem,checkAllItem,nocheckAllItem 
                });
        }

        /// <summary>
        /// Moves the item's files to a chosen folder; the list item is removed only when the model
        /// reports success.
        /// </summary>
        private void moveItemClick(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection list = listView.SelectedItems;

            ListViewItem selectedItem = list[0]; 

            FolderBrowserDialog folderDia = new FolderBrowserDialog();
            System.Windows.Forms.DialogResult drlog = folderDia.ShowDialog();
            if (drlog == DialogResult.OK)
            {
                String selectedPath = folderDia.SelectedPath;
                // A result of 0 means failure; any other value counts as success.
                int res = scanTreeModel.moveItemTo(selectedItem.Text, selectedPath);
                if (res == 0)
                {
                    System.Windows.Forms.MessageBox.Show(this, "移动失败", "提示");
                }
                else
                {
                    // The item's image slot and RedrawPhoto entry stay behind, so later items keep
                    // their ImageIndex.
                    listView.Items.Remove(selectedItem);
                }
            }
        }

        /// <summary>
        /// Copies to a chosen folder; the list is left as it is and only a success or failure
        /// message is shown.
        /// </summary>
        private void copyItemClick(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection list = listView.SelectedItems;

            ListViewItem selectedItem = list[0];

            FolderBrowserDialog folderDia = new FolderBrowserDialog();
            System.Windows.Forms.DialogResult drlog = folderDia.ShowDialog();
            if (drlog == DialogResult.OK)
            {
                String selectedPath = folderDia.SelectedPath;
                int res = scanTreeModel.copyItemTo(selectedItem.Text, selectedPath);
                if (res == 0)
                {
                    System.Windows.Forms.MessageBox.Show(this, "复制失败", "提示");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, "复制成功", "提示");
                }
            }
        }

        private void renameItemClick(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection list = listView.SelectedItems;

            ListViewItem selectedItem = list[0];
            // Opens in-place editing; the new name is handled by listView_AfterLabelEdit once
            // update has attached it.
            selectedItem.BeginEdit();
        }
        
        private void delItemClick(object sender,EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection list = listView.SelectedItems;            

            ListViewItem selectedItem = list[0];
            // The item leaves the list only when delScanItem returns exactly 1.
            if (scanTreeModel.delScanItem(selectedItem.Text) == 1)
            {
                listView.Items.Remove(selectedItem);
            }
        }

        /// <summary>
        /// Only image items are converted; for other types, or when the model has no item with this
        /// Text, nothing happens.
        /// </summary>
        private void pdfItemClick(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection list = listView.SelectedItems;

            ListViewItem selectedItem = list[0];
            ScanItem scanItem = scanTreeModel.GetScanItem(selectedItem.Text);
            if (scanItem != null && scanItem.FType == ScanItem.FileType.Img)
            {
                // The new PDF item is created through the model from the image item's name; this
                // handler only reports a null result and does not add it to the list.
                ScanItem newScanItem = scanTreeModel.addScanItemAndUpdate(selectedItem.Text, ScanItem.FileType.Pdf);                
                if (newScanItem == null)
                {
                    System.Windows.Forms.MessageBox.Show(this, "生成PDF失败", "提示");
                }
            }
        }

        /// <summary>
        /// Runs before the list view applies the new label, so selectedItem.Text still holds the
        /// old name passed to RenameScanItem.
        /// </summary>
        private void listView_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            System.Windows.Forms.ListView list = sender as System.Windows.Forms.ListView;
            ListViewItem selectedItem = list.Items[e.Item];
            
            String newName = e.Label;

            // A null label means the edit ended without a change, so there is nothing to rename.
            if (newName == null)
            {
                return;
            }

            // An empty name is refused and editing reopens on the same item.
            if ("".Equals(newName))
            {
                System.Windows.Forms.MessageBox.Show(this, "名称不能空", "提示");
                e.CancelEdit = true;
                selectedItem.BeginEdit();
                return;
            }
            
            // A result of 0 means the name is already taken; cancelling keeps the old label on the
            // item.
            int res = scanTreeModel.RenameScanItem(selectedItem.Text, newName);
            if (res == 0)
            {
                /*重名*/
                System.Windows.Forms.MessageBox.Show(this, "名称已经存在", "提示");
                e.CancelEdit = true;
                selectedItem.BeginEdit();
                return;
            }
            else
            {
                // Name was set to the item's full path in DrawBKImageList; it is rebuilt from the
                // first part returned by PathUtils.SplitPath plus the new name.
                string[] items = PathUtils.SplitPath(selectedItem.Name);
                selectedItem.Name = items[0] + newName;
            }


        }
        
        /// <summary>
        /// Right-click on an item makes it the only selected one, so the menu handlers' first
        /// selected item is the item clicked; a right-click on empty space shows no menu.
        /// </summary>
        private void listView_MouseClick(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.ListView list = sender as System.Windows.Forms.ListView;
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem listItem;
                listItem = list.GetItemAt(e.X, e.Y);
                if (listItem == null)
                {
                    return;
                }
                listItem.Selected = true;
                foreach (ListViewItem otherItem in list.Items)
                {
                    if (otherItem != listItem)
                    {
                        otherItem.Selected = false;
                    }
                }
                scanItemMenu.Show(list, e.Location);
            }

        }

        /** 开始双击时间 */
        private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TimeSpan nowTime = new TimeSpan(DateTime.Now.Ticks);
            // Drops a double-click that comes under 100 ms after the last handled one; otherwise
            // that time becomes the new reference.
            if (nowTime.Subtract(dblTimeSpan).TotalMilliseconds < 100)
            {
                return;
            }
            dblTimeSpan = nowTime;         

            // A double-click on empty space is dropped only after it has reset the time reference.
            ListViewItem listItem = listView.GetItemAt(e.X, e.Y);
            if (listItem == null)
            {
                return;
            }

            // Every other checked item is unchecked; the clicked item's own check state is left as
            // it is, and each uncheck reaches the model through listView_ItemChecked.
            foreach (ListViewItem item in listView.CheckedItems)
            {
                if (item != listItem)
                {
                    item.Checked = false;
                }
            }
            ScanItem scanItem = scanTreeModel.GetScanItem(listItem.Text);                    
            if (scanItem.FType == ScanItem.FileType.Img)
            {
                // Image and binding items become the model's current item before their viewer tab
                // is found by title or added, so the viewer can read it.
                scanTreeModel.SetCurrentScanItem(scanItem);
                TabData viewpager = tabDataModel.GetTabData("图片预览", "");
                if (viewpager == null)
                {
                    TabData newTabData = new TabData();
                    newTabData.Title = "图片预览";
                    newTabData.Type = "ImageViewerPanel";
                    tabDataModel.AddTabData(newTabData);
                }
                else
                {
                    // An open tab with this title is reused and made current instead of adding a
                    // second one.
                    tabDataModel.UpdateCurrentTabData(viewpager);
                }
            }
            else if (scanItem.FType == ScanItem.FileType.Binding)
            {
                scanTreeModel.SetCurrentScanItem(scanItem);
                TabData viewpager = tabDataModel.GetTabData("装订浏览", "");
                if (viewpager == null)
                {
                    TabData newTabData = new TabData();
                    newTabData.Title = "装订浏览";
                    newTabData.Type = "BindingViewerPnael";
                    tabDataModel.AddTabData(newTabData);
                }
                else
                {
                    tabDataModel.UpdateCurrentTabData(viewpager);
                }
            }
            else if (scanItem.FType == ScanItem.FileType.Pdf)
            {
                // PDF items open in the program the shell associates with the file; Close frees
                // this Process object without ending that program.
                Process myProcess = new Process();
                myProcess.StartInfo.FileName = scanItem.FullPath;
                myProcess.StartInfo.UseShellExecute = true;
                myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                myProcess.Start();
                myProcess.Close();     
            }
        }

        /// <summary>
        /// Mirrors each check change into the model, keyed by the item's Text.
        /// </summary>
        private void listView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ListViewItem listItem = e.Item;
            if (listItem.Checked)
            {
                scanTreeModel.CheckedScanItem(listItem.Text);
            }
            else
            {
                scanTreeModel.UnCheckedScanItem(listItem.Text);
            }
        }

        /// <summary>
        /// The model is called directly for every item as well, so it is updated even before update
        /// has attached listView_ItemChecked.
        /// </summary>
        private void checkAllItemClick(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView.Items)
            {
                item.Checked = true;
                scanTreeModel.CheckedScanItem(item.Text);
            }
        }

        private void nocheckAllItemClick(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView.Items)
            {
                item.Checked = false;
                scanTreeModel.UnCheckedScanItem(item.Text);
            }
        }

        /// <summary>
        /// Ignores every model type but ScanItemList; for that one it throws away and rebuilds all
        /// items, images and redraw flags for the directory now selected.
        /// </summary>
        public void update(ModelType modelType)
        {
            if (modelType == ModelType.ScanItemList)
            {
                // Takes listView out of the panel during the rebuild; it is added back at the end.
                Controls.Clear();

                listView.Items.Clear();

                if (largeImageList != null)
                {
                    largeImageList.Dispose();
                }
                largeImageList = new ImageList();
                largeImageList.ImageSize = new Size(ListViewImageSize.Width, ListViewImageSize.Height);
                listView.LargeImageList = largeImageList;

                ScanDirectory nowDir = scanTreeModel.CurrentSelected;
                // numOfItem counts every ScanItem, but DrawBKImageList skips images whose file is
                // missing, so the list and image list can hold fewer entries.
                int numOfItem = nowDir.ScanItems.Count();

                listView.VirtualListSize = numOfItem;
                foreach (ScanItem item in nowDir.ScanItems)
                {
                    DrawBKImageList(largeImageList, item);
                }

                // Every flag starts at 0; since each item adds at most one image, the numOfItem
                // entries cover every slot.
                this.RedrawPhoto = new List<int>();
                RedrawPhoto.Capacity = numOfItem;
                for (int i = 0; i < numOfItem; i++)
                {
                    RedrawPhoto.Add(0);
                }

                // The first pass runs through refreshListView so it lands on the UI thread once
                // the control has a handle.
                Thread drawImageThread = new Thread(refreshListView);
                drawImageThread.IsBackground = true;
                drawImageThread.Start();


                // Removing before adding keeps exactly one subscription of each handler, however
                // many times update runs.
                listView.ItemChecked -= new ItemCheckedEventHandler(listView_ItemChecked);
                listView.ItemChecked += new ItemCheckedEventHandler(listView_ItemChecked);
                listView.AfterLabelEdit -= new LabelEditEventHandler(listView_AfterLabelEdit);
                listView.AfterLabelEdit += new LabelEditEventHandler(listView_AfterLabelEdit);
                Controls.Add(listView);
                this.ResumeLayout(false);
            }
        }
        public delegate void updateUIDelegate();

        /// <summary>
        /// Draws real thumbnails for about one page of items starting at the top visible one,
        /// giving up as soon as the user scrolls to another top item. Any exception ends the pass
        /// with no message.
        /// </summary>
        private void DrawImageList()
        {   
            try
            {
                if (listView.Items.Count <= 0)
                {
                    return;
                }

                // Finds the top item by probing a point inside the first thumbnail cell; the
                // second probe lower down covers a first probe that hits no item.
                ListViewItem nowItem = listView.GetItemAt(ListViewImageSize.Width / 2, ListViewImageSize.Height / 2);

                if (nowItem == null)
                {
                    nowItem = listView.GetItemAt(ListViewImageSize.Width / 2, ListViewImageSize.Height * 3 / 4);
                }            
                // Same top item as the last pass, so this page was already handled; new items
                // after update never match it.
                if (formerItem == nowItem)
                {
                    return;
                }
                else
                {
                    formerItem = nowItem;
                }

                Rectangle itemRect = listView.GetItemRect(0);
                Rectangle clientRect = listView.ClientRectangle;
                // Columns times rows, plus one row for a partly visible one; for a 400x300 client
                // area and 100x120 items: 400/100 * (300/120 + 1) = 4 * 3 = 12.
                int numOfOnePage = clientRect.Width / itemRect.Width * (clientRect.Height / itemRect.Height + 1);

                int index = 0; 
                int numOfItem = listView.Items.Count;
                // Linear search for the top item's index; if it is not found, index equals
                // numOfItem and the drawing loop does nothing.
                for (; index < numOfItem;index++ )
                {
                    if (listView.Items[index] == nowItem)
                    {
                        break;
                    }
                }

                // Index i walks the list; the item's ImageIndex addresses the image list and
                // RedrawPhoto, which keep their slots when an item is deleted or an image was
                // left out. An entry of 1 means the real thumbnail is already drawn.
                for (int i = index; i < index + numOfOnePage && i < numOfItem; i++)
                {
                    int slot = listView.Items[i].ImageIndex;
                    if (RedrawPhoto[slot] == 1)
                    {
                        continue;
                    }

                    // The top item is checked again before each image because Application.DoEvents
                    // below lets scroll events run in between; a changed top item abandons this
                    // pass for the one the scroll started.
                    nowItem = listView.GetItemAt(ListViewImageSize.Width / 2, ListViewImageSize.Height / 2);
                    if (nowItem == null)
                    {
                        nowItem = listView.GetItemAt(ListViewImageSize.Width / 2, ListViewImageSize.Height * 3 / 4);
                    }                
                    if (formerItem != nowItem)
                    {
                        return;
                    }

                    Bitmap newBM = new Bitmap(ListViewImageSize.Width, ListViewImageSize.Height);

                    ScanItem scanItem = scanTreeModel.GetScanItem(listView.Items[i].Text);

                    if (scanItem.FType == ScanItem.FileType.Img)
                    {
                        // A missing image file ends the whole pass, not just this item.
                        if (!File.Exists(scanItem.FullPath))
                        {
                            return;
                        }

                        if (File.Exists(scanItem.FullPath))
                        {
                            Bitmap oldBm;
                            try
                            {
                                oldBm = (Bitmap)Bitmap.FromFile(scanItem.FullPath);
                            }
                            catch (Exception ex)
                            {
                                // An unreadable file keeps its placeholder; the pass goes on.
                                Console.WriteLine(ex.Message);
                                RedrawPhoto[slot] = 1;
                                continue;
                            }
                            int width;
                            int height = 0;
                            // Fits the image inside the thumbnail box keeping its aspect ratio,
                            // comparing by cross-multiplication; for a 100x80 box and a 400x200
                            // image, 400*80 = 32000 >= 200*100 = 20000, so width is 100 and height
                            // 100*200/400 = 50, drawn at the top-left corner.
                            if (oldBm.Width * ListViewImageSize.Height >= oldBm.Height * ListViewImageSize.Width)
                            {
                                width = ListViewImageSize.Width;
                                height = ListViewImageSize.Width * oldBm.Height / oldBm.Width;
                            }
                            else
                            {
                                width = oldBm.Width * ListViewImageSize.Height / oldBm.Height;
                                height = ListViewImageSize.Height;
                            }

                            Graphics newBMg = Graphics.FromImage(newBM);
                            newBMg.DrawImage(oldBm, new Rectangle(0, 0, width, height), new Rectangle(0, 0, oldBm.Width, oldBm.Height), GraphicsUnit.Pixel);
                            newBMg.Dispose();
                            oldBm.Dispose();
                            listView.BeginUpdate();
                            // Replaces the placeholder in this item's slot.
                            this.largeImageList.Images[slot] = newBM;

                            listView.EndUpdate();

                            RedrawPhoto[slot] = 1;
                            // Handles pending messages between images so the UI keeps responding
                            // and scrolling can end the pass early.
                            Application.DoEvents();
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /** 初始化ImageList */
        private void DrawBKImageList(ImageList largeImageList,ScanItem scanItem)
        {          
            // Adds one list item and, unless an image file is missing, one image whose slot
            // becomes the item's ImageIndex; image items get a scaled placeholder, other types a
            // fixed icon.
            ListViewItem listItem = new ListViewItem();
            listItem.Text = scanItem.Text;
            listItem.Name = scanItem.FullPath;

            if (scanItem.FType == ScanItem.FileType.Img)
            {
                // Image items whose file is missing get neither an image nor a list item.
                if (!File.Exists(scanItem.FullPath))
                {
                    return;
                }
                // The placeholder is scaled with the same aspect-ratio fit DrawImageList later
                // uses for the real file.
                Bitmap oldBm = Resources.Format_Null;
                Bitmap newBM = new Bitmap(ListViewImageSize.Width, ListViewImageSize.Height);
                int width;
                int height = 0;
                if (oldBm.Width * ListViewImageSize.Height >= oldBm.Height * ListViewImageSize.Width)
                {
                    width = ListViewImageSize.Width;
                    height = ListViewImageSize.Width * oldBm.Height / oldBm.Width;
                }
                else
                {
                    width = oldBm.Width * ListViewImageSize.Height / oldBm.Height;
                    height = ListViewImageSize.Height;
                }

                Graphics newBMg = Graphics.FromImage(newBM);
                newBMg.DrawImage(oldBm, new Rectangle(0, 0, width, height), new Rectangle(0, 0, oldBm.Width, oldBm.Height), GraphicsUnit.Pixel);
                newBMg.Dispose();
                oldBm.Dispose();

                largeImageList.Images.Add(newBM);
            }
            else if (scanItem.FType == ScanItem.FileType.Binding)
            {
                largeImageList.Images.Add(Resources.IMG_LIB_BIND);
            }
            else if (scanItem.FType == ScanItem.FileType.Pdf)
            {
                largeImageList.Images.Add(Resources.IMG_LIB_PDF);
            }
            else
            {
                largeImageList.Images.Add(Resources.EMPTY);
            }

            // The image just added is always the last one, so Count - 1 is its slot.
            listItem.ImageIndex = largeImageList.Images.Count - 1;
            listView.Items.Add(listItem);
        }

        /* 更新刷新线程*/
        private void refreshListView()
        {
            // Moves work onto the UI thread: called from a worker, it waits for the list view's
            // handle and queues itself with BeginInvoke; on the UI thread, InvokeRequired is false
            // and it draws.
            updateUIDelegate UpdateDelegate = new updateUIDelegate(refreshListView);
            if (listView.InvokeRequired)
            {
                // Busy-waits for the handle, giving up if the control is being or has been
                // disposed.
                while (!listView.IsHandleCreated)
                {
                    if (listView.Disposing || listView.IsDisposed)
                    {
                        return;
                    }
                }
                listView.BeginInvoke(UpdateDelegate);
            }
            else
            {
                DrawImageList();
            }
        }

        /// <summary>
        /// Every scroll event starts a fresh background thread; the passes they queue run one at a
        /// time on the UI thread, and those with an unchanged top item return at once.
        /// </summary>
        private void ListViewVScroll(object sender, System.EventArgs e)
        {
            Thread drawImageThread = new Thread(refreshListView);
            drawImageThread.IsBackground = true;
            drawImageThread.Start();
        }
    }
}
