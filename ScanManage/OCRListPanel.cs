/*
 * Shows the OCR records held by the shared OcrContentConst instance as a paged list of ten rows
 * per page. Each row has an 80 by 60 thumbnail, the recognized text, the time, and view and delete
 * cells. Every refresh goes through populateListView. It first drops records whose image file no
 * longer exists, then recomputes the page count and enables the paging labels, then rebuilds the
 * rows and thumbnails for the requested page. The current page is kept in pageNo and the page
 * count in totalPage. Each row's Name holds the image path, which the view and delete handlers use
 * as the key to look up or remove the record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ScanManage.Model;
using System.Diagnostics;
using ScanManage.Utils;

namespace ScanManage
{
    public class OCRListPanel : UserControl
    {
        /// <summary>
        /// Snapshot of the record list, reread after pruning on each populate.
        /// </summary>
        private List<OcrContent> ocrContents;
        private TabDataModel tabDataModel;
        /// <summary>
        /// One-based page number; it goes back to 1 after a deletion.
        /// </summary>
        private int pageNo = 1;
        /// <summary>
        /// Ceiling of record count over ten, so it is zero with no records; only populateListView
        /// sets it, so the paging handlers rely on an earlier populate.
        /// </summary>
        private int totalPage;
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private ListView lvOCR;
        private Panel panel1;
        private Label btnLast;
        private Label btnNext;
        private Label btnPrev;
        private Label btnFirst;
        private ColumnHeader chName;
        private ColumnHeader chOCRContent;
        private ColumnHeader chOperate;
        private ColumnHeader chTime;
        private ColumnHeader chDel;
        /// <summary>
        /// Button column indexes 3 and 4 match the order in which InitializeComponent adds the
        /// headers (name, content, time, view, delete), so clicks on the view and delete cells
        /// reach colView_Click and colDel_Click.
        /// </summary>
        public OCRListPanel(TabDataModel tabDataModel)
        {
            InitializeComponent();
            this.tabDataModel = tabDataModel;
            // One extender for the list, so each click on a button column acts once.
            ListViewExtender extender = new ListViewExtender(lvOCR);
            ListViewButtonColumn buttonAction = new ListViewButtonColumn(3);
            buttonAction.Click += new EventHandler<ListViewColumnMouseEventArgs>(colView_Click);
            extender.AddColumn(buttonAction);

            ListDelButtonColumn btnDel = new ListDelButtonColumn(4);
            btnDel.Click += new EventHandler<ListViewColumnMouseEventArgs>(colDel_Click);
            extender.AddColumn(btnDel);
        }

        /// <summary>
        /// Splits the list width by percentage, leaving 5 percent unassigned; at a width of 642 the
        /// columns become 128, 256, 96, 64 and 64 pixels. The size check skips resizing while the
        /// control is still tiny.
        /// </summary>
        private void lvOCR_ClientSizeChanged(object sender, EventArgs e)
        {
            int totalWidth = lvOCR.Width;
            int totalHeight = lvOCR.Height;
            if (this.Width > 50 && totalHeight > 50)
            {
                chName.Width = totalWidth * 20 / 100;
                chOCRContent.Width = totalWidth * 40 / 100;
                chTime.Width = totalWidth * 15 / 100;
                chOperate.Width = totalWidth * 10 / 100;
                chDel.Width = totalWidth * 10 / 100;
            }
        }
        private void OCRListPanel_Load(object sender, EventArgs e)
        {
            this.populateListView(1);
        }
        /// <summary>
        /// Rebuilds the visible page: it prunes stale records, sets the paging label states, then
        /// builds one thumbnail and row per record on the page. BeginUpdate and EndUpdate bracket
        /// the work so the list redraws once.
        /// </summary>
        private void populateListView(int pageNo)
        {
            lvOCR.Items.Clear();
            lvOCR.BeginUpdate();
            ocrContents = OcrContentConst.Instance.OcrContents;
            // Walks from the last record down and removes any record whose image file is gone from
            // the shared store.
            for (int i = ocrContents.Count - 1; i >= 0; i--)
            {
                OcrContent ocrContentTmp = ocrContents[i];
                if (!System.IO.File.Exists(ocrContentTmp.ImagePath))
                {
                    OcrContentConst.Instance.DelOcrContent(ocrContentTmp.ImagePath);
                }

            }
            // Reads the list again so the count and the paging below reflect the removals.
            ocrContents = OcrContentConst.Instance.OcrContents;
           
           
            int allCount = ocrContents.Count;
            // For example, 23 records give Math.Ceiling(2.3) = 3 pages; with no records totalPage
            // is 0 and both forward labels end up disabled.
            totalPage = (int)Math.Ceiling(allCount / (double)10);
            btnFirst.Enabled = pageNo > 1;
            btnPrev.Enabled = pageNo > 1;
            if (pageNo < totalPage)
            {
                btnNext.Enabled = true;
                btnLast.Enabled = true;
            }
            else
            {
                btnNext.Enabled = false;
                btnLast.Enabled = false;
            }

       
           
            ImageList ilSmall = new ImageList();
            ilSmall.ImageSize = new System.Drawing.Size(80,60);
            // Upper bound of the page slice: on page 3 of 23 records, countItem is 23 and the loop
            // covers indexes 20 to 22.
            int countItem = ocrContents.Count > (pageNo * 10) ? (pageNo * 10) : ocrContents.Count;
            for (int i = (pageNo - 1) * 10; i < countItem; i++)
            {
                OcrContent ocrContent = ocrContents[i];
                // Element 1 of the split is the bare file name, which becomes the row's first
                // column.
                string[] pathPath = PathUtils.SplitPath(ocrContent.ImagePath);
                try {
                   // Scales the whole source image into the fixed 80 by 60 bitmap without keeping
                   // the aspect ratio, then releases the source image and graphics.
                   System.Drawing.Image img1 =System.Drawing.Image.FromFile(ocrContent.ImagePath);
                    System.Drawing.Bitmap b = new System.Drawing.Bitmap(80, 60);
                    var gr = System.Drawing.Graphics.FromImage(b);

                    gr.DrawImage(img1, new System.Drawing.Rectangle(0, 0, b.Width, b.Height), new System.Drawing.Rectangle(0, 0, img1.Width, img1.Height), System.Drawing.GraphicsUnit.Pixel);
                    gr.Dispose();
                    img1.Dispose();
                    ilSmall.Images.Add(b);
                    ListViewItem item1 = new ListViewItem();
                    // Points the row at the thumbnail just appended, so rows and images stay
                    // paired by position.
                    item1.ImageIndex = ilSmall.Images.Count - 1;
                    // The full image path stored here is the key that the view and delete handlers
                    // pass to OcrContentConst.
                    item1.Name = ocrContent.ImagePath;
                    item1.Text = pathPath[1];
                    item1.SubItems.Add(ocrContent.Content);
                    item1.SubItems.Add(ocrContent.OperateTime.ToString());
                    item1.SubItems.Add("查看");
                    item1.SubItems.Add("删除");
                    lvOCR.Items.Add(item1);
                }catch(Exception e) {
                    Console.WriteLine(e.Message);
                }

            }
           
            // The old thumbnail list is released before the new one replaces it, because each
            // populate creates a fresh ImageList.
            if (lvOCR.SmallImageList != null)
            {
                lvOCR.SmallImageList.Dispose();
            }
            lvOCR.SmallImageList = ilSmall;
            lvOCR.EndUpdate();

        }
        /// <summary>
        /// Stores the clicked record as the shared current content rather than passing it in the
        /// tab data, then asks the tab model for a new view tab.
        /// </summary>
        private void colView_Click(object sender, ListViewColumnMouseEventArgs e)
        {
            ListViewButtonColumn column = (ListViewButtonColumn)sender;
            string pathName = e.Item.Name; ;
            OcrContent ocrContent = OcrContentConst.Instance.GetOcrContent(pathName);
            OcrContentConst.Instance.CurrentOcrCont = ocrContent;
            TabData tabData = new TabData();
            tabData.Title = "OCR";
            tabData.Type = "OCRProcessPanel_view";
            tabDataModel.AddTabData(tabData);
        }
        private void colOpen_Click(object sender, ListViewColumnMouseEventArgs e)
        {
            ListViewButtonColumn column = (ListViewButtonColumn)sender;
            string pathName = e.Item.Name; ;
            OcrContent ocrContent = OcrContentConst.Instance.GetOcrContent(pathName);
            MessageBox.Show(ocrContent.FilePath);
            Process p1 = new Process();
            p1.StartInfo.FileName = ocrContent.FilePath;
            p1.StartInfo.Arguments = "rundll32.exe C://WINDOWS//system32//shimgvw.dll";
            p1.StartInfo.UseShellExecute = true;
            p1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p1.Start();
            p1.Close();

        }
        /// <summary>
        /// Removes the record by its path and reloads from page 1, since the current page may no
        /// longer exist after the removal.
        /// </summary>
        private void colDel_Click(object sender, ListViewColumnMouseEventArgs e)
        {
            string pathName = e.Item.Name; ;
            OcrContentConst.Instance.DelOcrContent(pathName);
            pageNo = 1;
            this.populateListView(pageNo);

        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            pageNo = 1;
            this.populateListView(pageNo);
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {

            // Guards against going below page 1 even when the label is clicked at the first page.
            if (this.pageNo == 1)
            {
                return;
            }
            pageNo--;
            this.populateListView(pageNo);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Stops at the last page computed by the most recent populate.
            if (this.pageNo == totalPage)
            {
                return;
            }
            pageNo++;
            this.populateListView(pageNo);
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            // Jumps straight to totalPage as set by the last populate.
            pageNo = totalPage;
            this.populateListView(pageNo);
        }

        /// <summary>
        /// This handler and the others below it swap each paging label's image to a highlighted
        /// version on hover and back on leave.
        /// </summary>
        private void btnFirst_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = Properties.Resources.PAGE_FIRST_S;
        }

        private void btnFirst_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = Properties.Resources.PAGE_FIRST;
        }

        private void btnPrev_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = Properties.Resources.PAGE_PREV_S;
        }

        private void btnPrev_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = Properties.Resources.PAGE_PREV;
        }

        private void btnNext_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = Properties.Resources.PAGE_NEXT_S;
        }

        private void btnNext_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = Properties.Resources.PAGE_NEXT;
        }

        private void btnLast_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = Properties.Resources.PAGE_LAST_S;
        }

        private void btnLast_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = Properties.Resources.PAGE_LAST;
        }

        /// <summary>
        /// Centres the four 55-pixel labels, placed 60 pixels apart, in a 240-pixel band; for a 642
        /// by 44 panel they land at x = 201, 261, 321 and 381, with y = 15.
        /// </summary>
        private void panel1_ClientSizeChanged(object sender, EventArgs e)
        {
            Panel panel = (Panel)sender;
            int outerWidth = (panel.Width - 240) / 2;
            int outerHeight = (panel.Height - 14) / 2;
            this.btnFirst.Location = new System.Drawing.Point(outerWidth, outerHeight);
            this.btnPrev.Location = new System.Drawing.Point(outerWidth + 60, outerHeight);
            this.btnNext.Location = new System.Drawing.Point(outerWidth + 120, outerHeight);
            this.btnLast.Location = new System.Drawing.Point(outerWidth + 180, outerHeight);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the list in a row that fills the space and the paging panel in a fixed 50-pixel
        /// row below it. It wires the resize, click and hover handlers, and hooks Load so the first
        /// populate shows page 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lvOCR = new ListView();
            this.chName = new ColumnHeader();
            this.chOCRContent = new ColumnHeader();
            this.chTime = new ColumnHeader();
            this.chOperate = new ColumnHeader();
            this.chDel = new ColumnHeader();
            this.panel1 = new Panel();
            this.btnLast = new Label();
            this.btnNext = new Label();
            this.btnPrev = new Label();
            this.btnFirst = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.lvOCR, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(648, 415);
            this.tableLayoutPanel1.TabIndex = 0;
            // lvOCR
            this.lvOCR.AutoArrange = false;
            this.lvOCR.Columns.AddRange(new ColumnHeader[] {
            this.chName,
            this.chOCRContent,
            this.chTime,
            this.chOperate,
            this.chDel});
            this.lvOCR.Dock = DockStyle.Fill;
            this.lvOCR.FullRowSelect = true;
            this.lvOCR.GridLines = true;
            this.lvOCR.HoverSelection = true;
            this.lvOCR.Location = new System.Drawing.Point(3, 3);
            this.lvOCR.MultiSelect = false;
            this.lvOCR.Name = "lvOCR";
            this.lvOCR.Size = new System.Drawing.Size(642, 359);
            this.lvOCR.TabIndex = 0;
            this.lvOCR.UseCompatibleStateImageBehavior = false;
            this.lvOCR.View = View.Details;
            this.lvOCR.ClientSizeChanged += new EventHandler(this.lvOCR_ClientSizeChanged);
            // chName
            this.chName.Text = "名称";
            this.chName.TextAlign = HorizontalAlignment.Center;
            this.chName.Width = 100;
            // chOCRContent
            this.chOCRContent.Text = "内容";
            this.chOCRContent.TextAlign = HorizontalAlignment.Center;
            this.chOCRContent.Width = 170;
            // chTime
            this.chTime.Text = "时间";
            this.chTime.TextAlign = HorizontalAlignment.Center;
            this.chTime.Width = 100;
            // chOperate
            this.chOperate.Text = "查看";
            this.chOperate.TextAlign = HorizontalAlignment.Center;
            // chDel
            this.chDel.Text = "删除";
            this.chDel.TextAlign = HorizontalAlignment.Center;
            // panel1
            this.panel1.BackColor = System.Drawing.Color.FromArgb(206, 206, 206);
            this.panel1.Controls.Add(this.btnLast);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.btnPrev);
            this.panel1.Controls.Add(this.btnFirst);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 368);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(642, 44);
            this.panel1.TabIndex = 1;
            this.panel1.ClientSizeChanged += new EventHandler(this.panel1_ClientSizeChanged);
            // btnLast
            this.btnLast.Image = Properties.Resources.PAGE_LAST;
            this.btnLast.Location = new System.Drawing.Point(385, 11);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(55, 23);
            this.btnLast.TabIndex = 0;
            this.btnLast.Click += new EventHandler(this.btnLast_Click);
            this.btnLast.MouseEnter += new EventHandler(this.btnLast_MouseEnter);
            this.btnLast.MouseLeave += new EventHandler(this.btnLast_MouseLeave);
            // btnNext
            this.btnNext.Image = Properties.Resources.PAGE_NEXT;
            this.btnNext.Location = new System.Drawing.Point(324, 11);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(55, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnNext.MouseEnter += new EventHandler(this.btnNext_MouseEnter);
            this.btnNext.MouseLeave += new EventHandler(this.btnNext_MouseLeave);
            // btnPrev
            this.btnPrev.Image = Properties.Resources.PAGE_PREV;
            this.btnPrev.Location = new System.Drawing.Point(263, 11);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(55, 23);
            this.btnPrev.TabIndex = 0;
            this.btnPrev.Click += new EventHandler(this.btnPrev_Click);
            this.btnPrev.MouseEnter += new EventHandler(this.btnPrev_MouseEnter);
            this.btnPrev.MouseLeave += new EventHandler(this.btnPrev_MouseLeave);
            // btnFirst
            this.btnFirst.Image = Properties.Resources.PAGE_FIRST;
            this.btnFirst.Location = new System.Drawing.Point(202, 11);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(55, 23);
            this.btnFirst.TabIndex = 0;
            this.btnFirst.Click += new EventHandler(this.btnFirst_Click);
            this.btnFirst.MouseEnter += new EventHandler(this.btnFirst_MouseEnter);
            this.btnFirst.MouseLeave += new EventHandler(this.btnFirst_MouseLeave);
            // OCRListPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(206, 206, 206);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "OCRListPanel";
            this.Size = new System.Drawing.Size(648, 415);
            this.Load += new EventHandler(this.OCRListPanel_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
