/*
 * A WinForms user control that shows every page of the binding behind the scan tree model's
 * current item, with a thumbnail list on the left and a large view of one page on the right. init
 * gets the Binding from BindConst by the current item's full path, builds the thumbnails and loads
 * page 0 into the shared bitmap. The list selection, the previous and next buttons, the
 * page-number box and delete each move currentIndex, replace the bitmap and usually refit it to
 * the panel. Zoom lives in zoomValue, the track bar and the label together. The refit, fixed-zoom
 * and button paths set the zoom first, then the picture box size, then its centred location, while
 * the mouse wheel instead keeps the point under the cursor in place. The toolbar exports, prints,
 * emails or deletes the current page, opens a full-screen viewer, or asks the tab model to open or
 * close tabs, and update reloads the panel or removes its tab when the tree selection changes.
 */
using ScanManage.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
namespace ScanManage
{
    /// <summary>
    /// This panel shows the pages of the binding for scanTreeModel's current scan item.
    /// bindingItems and lvBindingImages.Items are kept in the same order, so one index addresses
    /// both.
    /// </summary>
    public class BindingViewerPnael : UserControl, ScanManage.Model.IObserver
    {
        /// <summary>
        /// Set by init from BindConst.Instance.GetBinding. btnDel_Click passes it to DelBindingItem
        /// and then re-reads its BindingItems.
        /// </summary>
        private ScanManage.Model.Binding binding = null;
        /// <summary>
        /// init and btnDel_Click replace this with binding.BindingItems. Every page load indexes it
        /// with currentIndex, so currentIndex must stay below Count.
        /// </summary>
        private List<ScanManage.Model.BindingItem> bindingItems = new List<ScanManage.Model.BindingItem>();
        /// <summary>
        /// Used only to add, select or remove tabs: the image capture tab and this panel's own
        /// "装订浏览" tab.
        /// </summary>
        private ScanManage.Model.TabDataModel tabDataModel = null;
        /// <summary>
        /// Holds the current scan item, which init and update read. btnRecycle_Click sets its
        /// IsDisplayRecycle flag.
        /// </summary>
        private ScanManage.Model.ScanTreeModel scanTreeModel = null;
        /// <summary>
        /// This is the full-size page shown in pictureBox. It is disposed before every replacement
        /// and when the panel is disposed.
        /// </summary>
        private Bitmap bitmap = null;
        /// <summary>
        /// Zoom is a percentage, where 100 means one screen pixel per bitmap pixel. Every path that
        /// shows it keeps it within 20..200, the track bar's Minimum and Maximum, because
        /// TrackBar.Value throws ArgumentOutOfRangeException outside that range.
        /// </summary>
        private int zoomValue = 0;
        /// <summary>
        /// This is the press position in pictureBox client coordinates. Each MouseMove measures the
        /// drag from it.
        /// </summary>
        private Point originalPoint = new Point();
        /// <summary>
        /// True from MouseDown until MouseUp on the picture box. MouseMove drags only while it is
        /// set.
        /// </summary>
        private bool isMoving = false;
        /// <summary>
        /// This is a 0-based index into bindingItems and the list. The text box and item texts show
        /// it plus one.
        /// </summary>
        private int currentIndex = 0;

        /// <summary>
        /// scanTreeModel must already have a CurrentScanItem, because init reads its FullPath
        /// during construction.
        /// </summary>
        public BindingViewerPnael(ScanManage.Model.TabDataModel tabDataModel, ScanManage.Model.ScanTreeModel scanTreeModel)
        {
            // This creates every designer control, including the track bar with its 20..200 range,
            // before any of them is touched below.
            this.InitializeComponent();

            this.tabDataModel = tabDataModel;
            this.scanTreeModel = scanTreeModel;

            // init reads scanTreeModel and fills the designer controls, so it runs after both are
            // set up and before SetUpDownButtonStatus reads the page count.
            this.init();

            // The picture box is dragged with the mouse, so it shows the move cursor.
            this.pictureBox.Cursor = Cursors.SizeAll;
            // The picture box mouse handlers are attached here in code. The list's selection
            // handler is attached in init, and the other events are attached in
            // InitializeComponent.
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(pictureBox_MouseDown);
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(pictureBox_MouseMove);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(pictureBox_MouseUp);
            this.pictureBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(pictureBox_MouseWheel);
            // currentIndex is 0 after init, so Up starts disabled and Down is enabled only when
            // the binding has at least two pages.
            this.SetUpDownButtonStatus();

            // These tooltips label the icon-only Label buttons. The track bar's tooltip shows its
            // value at this moment and is refreshed only by trackBarZoomValue_Scroll.
            this.toolTip.SetToolTip(this.btnDown, "下一张");
            this.toolTip.SetToolTip(this.btnUp, "上一张");
            this.toolTip.SetToolTip(this.btnZoomin, "放大");
            this.toolTip.SetToolTip(this.btnZoomout, "缩小");
            this.toolTip.SetToolTip(this.btnFullScreen, "全屏");
            this.toolTip.SetToolTip(this.btnRealSize, "实际大小");
            this.toolTip.SetToolTip(this.btnScreenSize, "适屏");
            this.toolTip.SetToolTip(this.btnScreenWidthSize, "适屏宽");
            this.toolTip.SetToolTip(this.trackBarZoomValue, trackBarZoomValue.Value.ToString());

            // The thumbnails and current bitmap are released on Disposed rather than in
            // Dispose(bool).
            this.Disposed += BindingViewerPnael_Disposed;
        }

        /// <summary>
        /// The thumbnails are disposed from last to first, then the list rows are cleared, and
        /// finally the current full-size page is disposed.
        /// </summary>
        void BindingViewerPnael_Disposed(object sender, EventArgs e)
        {
            // LargeImageList stays null until init has assigned an image list.
            if (this.lvBindingImages.LargeImageList != null)
            {
                // Each thumbnail in the image list is disposed before the items are cleared.
                for (int i = this.lvBindingImages.LargeImageList.Images.Count - 1; i >= 0; i--)
                {
                    Image image = this.lvBindingImages.LargeImageList.Images[i];
                    image.Dispose();
                }
            }
            this.lvBindingImages.Items.Clear();
            if (this.bitmap != null)
            {
                this.bitmap.Dispose();
            }
        }

        /// <summary>
        /// 改变选中项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvBindingImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is false, so moving the selection raises this event twice: once with
            // nothing selected, which the Count check skips, and once for the new item.
            ListView lv = (ListView)sender;
            ListView.SelectedListViewItemCollection selectItems = lv.SelectedItems;
            if (selectItems.Count > 0)
            {
                ListViewItem item = selectItems[0];
                // The item text is the 1-based page number, so "3" maps to index 2. This relies on
                // btnDel_Click renumbering the items after a removal.
                int index = Convert.ToInt32(item.Text) - 1;
                this.currentIndex = index;
                // Setting the page box raises tboxImageIndex_TextChanged when the text differs,
                // and that handler loads and refits the same page through its own path before this
                // method goes on.
                this.tboxImageIndex.Text = item.Text;
                // This assumes a page is already loaded, which init always does. The old bitmap is
                // released before its replacement is created.
                this.bitmap.Dispose();
                this.bitmap = BitmapUtils.GetGraphicsBmp(this.bindingItems[index].Path);
                this.pictureBox.Image = this.bitmap;
                this.SetUpDownButtonStatus();
                // Every page change through the list refits the new page, so the zoom is reset for
                // each page.
                this.DoScreenSize();
            }
        }

        /// <summary>
        /// 移动图像
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Focus is taken even without a drag, so the wheel zoom works after any click on the
            // page.
            originalPoint = e.Location;
            isMoving = true;
            // Wheel messages go to the focused control, so focusing the box on press lets later
            // wheel events reach pictureBox_MouseWheel.
            this.pictureBox.Focus();
        }

        /// <summary>
        /// While a button is held, the box follows the cursor, and the panel clips whatever part
        /// falls outside it.
        /// </summary>
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMoving)
            {
                Point newPoint = new Point();
                newPoint.X = e.Location.X + pictureBox.Left;
                newPoint.Y = e.Location.Y + pictureBox.Top;
                int picWidth = this.pnPicture.Width;
                int picHeight = this.pnPicture.Height;
                // The box moves together with the cursor, so e.X - originalPoint.X is the movement
                // since the last event, and the pressed point stays under the cursor.
                // Convert.ToInt16 throws OverflowException outside -32768..32767.
                pictureBox.Left += Convert.ToInt16(e.X - originalPoint.X);
                pictureBox.Top += Convert.ToInt16(e.Y - originalPoint.Y);
            }
        }

        /// <summary>
        /// Releasing the button ends the drag. The box keeps its new position until the next refit
        /// or re-centre.
        /// </summary>
        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            isMoving = false;
        }

        /// <summary>
        /// 放大缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // e.Location is relative to the picture box, so wheel turns with the cursor outside
            // the page are ignored.
            Point point = e.Location;
            if (!pictureBox.ClientRectangle.Contains(point))
            {
                return;
            }
            // The zoom before this notch is kept so the scale ratio below can be formed.
            int originalZoomValue = this.zoomValue;
            // A positive Delta zooms in and a negative one zooms out. A zero Delta leaves the zoom
            // unchanged, giving a ratio of 1.
            int value = e.Delta;
            decimal x = 0;
            if (value > 0)
            {
                // Each wheel notch changes the zoom by 10% of its current value, rounded with
                // Math.Round's default to-even rule, and clamped to 20..200. For example, zooming
                // in goes 100 → 110 → 121, and zooming out goes 100 → 90. At 25 the step is 2.5,
                // which rounds to 2. Because the zoom never drops below 20, each step is at least
                // 2.
                x = Math.Round(new decimal(this.zoomValue) / 10);
                this.zoomValue = this.zoomValue + Convert.ToInt32(x);
                // At 200 the step is 20, so the sum is 220 and gets clamped back to 200. Further
                // notches leave the size unchanged.
                if (this.zoomValue > 200)
                {
                    this.zoomValue = 200;
                }
            }
            else if (value < 0)
            {
                x = Math.Round(new decimal(this.zoomValue) / 10);
                this.zoomValue = this.zoomValue - Convert.ToInt32(x);
                // At 20 the step of 2 would give 18, which is clamped back to 20.
                if (this.zoomValue < 20)
                {
                    this.zoomValue = 20;
                }
            }

            // 本来图像x, y位置
            int realX = point.X * this.bitmap.Width / pictureBox.Width;
            int realY = point.Y * this.bitmap.Height / pictureBox.Height;

            //缩放倍率
            decimal sZoomValue = decimal.Divide(this.zoomValue, originalZoomValue);
            //当前位置
            decimal curPointX = decimal.Divide(decimal.Multiply(decimal.Multiply(realX, pictureBox.Width), sZoomValue), bitmap.Width);
            decimal curPointY = decimal.Divide(decimal.Multiply(decimal.Multiply(realY, pictureBox.Height), sZoomValue), bitmap.Height);

            // decimal.Round rounds halves to even, so 110.5 becomes 110 and 111.5 becomes 112.
            int ptX = decimal.ToInt32(decimal.Round(curPointX));
            int ptY = decimal.ToInt32(decimal.Round(curPointY));


            Point point0 = this.pictureBox.Location;
            // The box is shifted back by how far the pixel moved (110 - 100 = 10 px left), so the
            // point under the cursor stays under the cursor while the size changes.
            int x2 = point0.X - (ptX - point.X);
            int y2 = this.pictureBox.Location.Y - (ptY - point.Y);
            pictureBox.Location = new Point(x2, y2);
            // This path updates the track bar and label directly instead of calling SetZoomValue.
            // The clamps above keep the value inside the track bar range, and the tooltip is not
            // refreshed here.
            this.trackBarZoomValue.Value = this.zoomValue;
            this.lblZoomValue.Text = this.zoomValue.ToString() + "%";
            // Integer division truncates here. For example, a 1000-px bitmap at 110% gives a
            // 1100-px box. The location is set before the size because the offset was computed
            // from the old box.
            int imgWidth = bitmap.Width * zoomValue / 100;
            int imgHeight = bitmap.Height * zoomValue / 100;
            pictureBox.Width = imgWidth;
            pictureBox.Height = imgHeight;
        }

        /// <summary>
        /// 适屏
        /// </summary>
        private void DoScreenSize()
        {
            // These are the panel's outer Width and Height, not its client size. The bitmap must
            // be loaded, since its dimensions are read below.
            int width = this.pnPicture.Width;
            int height = this.pnPicture.Height;
            int newZoomValue = 0;
            int newWidth = 0;
            int newHeight = 0;
            // This compares the aspect ratios by cross-multiplying, so no integer division loses
            // precision. If the bitmap is relatively wider than the panel, it is fitted to the
            // width; otherwise to the height. For example, a 2000x1000 bitmap in an 800x600 panel
            // gives 1,200,000 ≥ 800,000, so it fits to width: zoom 800*100/2000 = 40 and height
            // 1000*40/100 = 400.
            if (bitmap.Width * height >= width * bitmap.Height)
            {
                newWidth = width;
                // The percentage truncates and is clamped to 20..200 so that SetZoomValue can put
                // it on the track bar.
                newZoomValue = width * 100 / bitmap.Width;
                if (newZoomValue > 200)
                {
                    newZoomValue = 200;
                }
                else if (newZoomValue < 20)
                {
                    newZoomValue = 20;
                }
                // Only the height follows the clamped zoom. The width stays at the panel width
                // even when the clamp changed the zoom, and SizeMode Zoom keeps the page's aspect
                // ratio inside the box.
                newHeight = bitmap.Height * newZoomValue / 100;
            }
            else
            {
                newHeight = height;
                // This fits to height. For example, a 1000x2000 bitmap in an 800x600 panel gives
                // 1000*600 = 600,000 < 800*2000 = 1,600,000, so zoom = 600*100/2000 = 30 and width
                // = 30*1000/100 = 300.
                newZoomValue = height * 100 / bitmap.Height;
                if (newZoomValue > 200)
                {
                    newZoomValue = 200;
                }
                else if (newZoomValue < 20)
                {
                    newZoomValue = 20;
                }
                // The width follows the clamped zoom, while the height stays at the panel height.
                newWidth = newZoomValue * bitmap.Width / 100;
            }
            // The order is zoom, then size, then location, because SetPictureBoxLocation centres
            // using the box size that was just set.
            this.SetZoomValue(newZoomValue);
            this.SetPictureBoxSize(newWidth, newHeight);
            this.SetPictureBoxLocation();
        }

        /// <summary>
        /// 实际大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRealSize_Click(object sender, EventArgs e)
        {
            // At 100% the box takes the bitmap's own pixel size. A page larger than the panel is
            // centred with negative offsets.
            this.SetZoomValue(100);
            this.SetPictureBoxSize(bitmap.Width, bitmap.Height);
            SetPictureBoxLocation();
        }

        /// <summary>
        /// 适屏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnScreenSize_Click(object sender, EventArgs e)
        {
            // This is the same refit that runs on every page change and on panel resize.
            this.DoScreenSize();
        }

        /// <summary>
        /// 适屏宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnScreenWidthSize_Click(object sender, EventArgs e)
        {
            // This fits the page to the panel width. The height follows the zoom, so a tall page
            // overflows vertically and the centring gives a negative Top.
            int width = this.pnPicture.Width;
            // For example, a 2000-px-wide page in an 883-px panel gives 883*100/2000 = 44.15,
            // which truncates to 44, so the height becomes 44% of the bitmap height.
            int newZoomValue = this.pnPicture.Width * 100 / bitmap.Width;
            if (newZoomValue > 200)
            {
                newZoomValue = 200;
            }
            else if (newZoomValue < 20)
            {
                newZoomValue = 20;
            }

            int newHeight = newZoomValue * bitmap.Height / 100;
            this.SetZoomValue(newZoomValue);
            // The box width is the panel width even when the zoom was clamped, while the height
            // uses the clamped zoom.
            this.SetPictureBoxSize(width, newHeight);
            SetPictureBoxLocation();

        }

        /// <summary>
        /// 缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZoomout_Click(object sender, EventArgs e)
        {
            // The step is 10 percentage points taken from the track bar value, clamped at 20. For
            // example, 25 becomes 20, and 20 stays 20.
            int value = this.trackBarZoomValue.Value;
            if (value > 20)
            {
                value = value - 10;
                if (value < 20)
                {
                    value = 20;
                }
            }
            // DoZoomValueChanged runs even when the value did not change, so a click at 20 still
            // re-centres the page and drops any drag offset.
            this.DoZoomValueChanged(value);
        }

        /// <summary>
        /// 放大
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZoomin_Click(object sender, EventArgs e)
        {
            // The step is 10 percentage points, clamped at 200. For example, 195 becomes 200.
            int value = this.trackBarZoomValue.Value;
            if (value < 200)
            {
                value = value + 10;
                if (value > 200)
                {
                    value = 200;
                }
            }
            // At 200 the value stays 200, and the call still resizes and re-centres the page.
            this.DoZoomValueChanged(value);
        }

        /// <summary>
        /// This resizes from the given zoom and re-centres the box, so any drag offset is lost. The
        /// wheel path instead keeps the point under the cursor.
        /// </summary>
        private void DoZoomValueChanged(int zoomVal)
        {
            // The size is the bitmap size times the zoom with truncation. For example, 150% on a
            // 1000x801 bitmap gives 1500x1201.
            this.SetZoomValue(zoomVal);
            int imgWidth = bitmap.Width * zoomVal / 100;
            int imgHeight = bitmap.Height * zoomVal / 100;
            this.SetPictureBoxSize(imgWidth, imgHeight);
            SetPictureBoxLocation();
        }

        /// <summary>
        /// zoomVal must be within 20..200, or assigning the track bar value throws.
        /// </summary>
        private void SetZoomValue(int zoomVal)
        {
            // This keeps zoomValue, the label and the track bar in step. The track bar tooltip is
            // left as it was.
            this.zoomValue = zoomVal;
            this.lblZoomValue.Text = this.zoomValue + "%";
            this.trackBarZoomValue.Value = this.zoomValue;
        }

        /// <summary>
        /// Scroll is raised only by user moves, not by setting Value in code, so SetZoomValue here
        /// does not call back into this handler.
        /// </summary>
        private void trackBarZoomValue_Scroll(object sender, EventArgs e)
        {
            // The track bar Value is already within 20..200 here, so DoZoomValueChanged can pass
            // it to SetZoomValue unchanged.
            int value = this.trackBarZoomValue.Value;
            DoZoomValueChanged(value);
            toolTip.SetToolTip(trackBarZoomValue, value.ToString());
        }

        /// <summary>
        /// When the box is larger than the panel, the offset goes negative and the overflow is
        /// split evenly. For example, a 1000-px box in an 800-px panel gives Left = -100.
        /// </summary>
        private void SetPictureBoxLocation()
        {
            // Both sizes include any border, since Width and Height are outer sizes. C# integer
            // division truncates toward zero, so an overflow of 101 px gives Left = -101 / 2 =
            // -50.
            int panelWidth = this.pnPicture.Width;
            int panelHeight = this.pnPicture.Height;
            int imgWidth = this.pictureBox.Width;
            int imgHeight = this.pictureBox.Height;
            this.pictureBox.Left = (panelWidth - imgWidth) / 2;
            this.pictureBox.Top = (panelHeight - imgHeight) / 2;
        }

        /// <summary>
        /// With SizeMode Zoom the image keeps its aspect ratio inside this box, so a box of another
        /// shape leaves blank bands around the page.
        /// </summary>
        private void SetPictureBoxSize(int width, int height)
        {
            this.pictureBox.Width = width;
            this.pictureBox.Height = height;
        }

        /// <summary>
        /// 改变图像大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnPicture_ClientSizeChanged(object sender, EventArgs e)
        {
            // The page is refitted only while the panel is over 100 px in both directions. Smaller
            // sizes keep the current zoom and position. Mono lays the panel out inside
            // InitializeComponent, before init has loaded the page.
            if (this.pnPicture.Width > 100 && this.pnPicture.Height > 100 && this.bitmap != null)
            {
                this.DoScreenSize();
            }
        }

        /// <summary>
        /// 换一张 前一张（上一张）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // On the first page, nothing changes. The button is also disabled there by
            // SetUpDownButtonStatus.
            if (this.currentIndex <= 0)
            {
                return;
            }
            this.currentIndex--;
            this.tboxImageIndex.Text = (this.currentIndex + 1).ToString();
            // The bitmap disposed here is the one loaded by the nested TextChanged handler, which
            // is then loaded again just below.
            this.bitmap.Dispose();
            this.bitmap = BitmapUtils.GetGraphicsBmp(this.bindingItems[this.currentIndex].Path);
            this.pictureBox.Image = this.bitmap;
            // Selecting the list item also raises SelectedIndexChanged on the list, which loads
            // the page at that index through lvBindingImages_SelectedIndexChanged. Setting
            // tboxImageIndex.Text above raises TextChanged when the text differs.
            this.lvBindingImages.Items[this.currentIndex].Selected = true;
            // EnsureVisible scrolls the thumbnail list until the selected page is in view.
            this.lvBindingImages.Items[this.currentIndex].EnsureVisible();
            SetUpDownButtonStatus();
            this.DoScreenSize();
        }

        /// <summary>
        /// 换一张 后一张（下一张）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // Count - 1 is the last index. With one page, the method returns at once.
            if (this.currentIndex >= this.bindingItems.Count - 1)
            {
                return;
            }
            this.currentIndex++;
            this.tboxImageIndex.Text = (this.currentIndex + 1).ToString();
            this.bitmap.Dispose();
            this.bitmap = BitmapUtils.GetGraphicsBmp(this.bindingItems[this.currentIndex].Path);
            this.pictureBox.Image = this.bitmap;
            this.lvBindingImages.Items[this.currentIndex].Selected = true;
            this.lvBindingImages.Items[this.currentIndex].EnsureVisible();
            SetUpDownButtonStatus();
            this.DoScreenSize();
        }

        /// <summary>
        /// With a single page, both buttons are disabled.
        /// </summary>
        private void SetUpDownButtonStatus()
        {
            // currentIndex is 0-based, so page 1 disables Up and page Count disables Down.
            if (this.currentIndex <= 0)
            {
                this.btnUp.Enabled = false;
            }
            else
            {
                this.btnUp.Enabled = true;
            }
            if (this.currentIndex >= this.bindingItems.Count - 1)
            {
                this.btnDown.Enabled = false;
            }
            else
            {
                this.btnDown.Enabled = true;
            }
        }

        /// <summary>
        /// 输入换页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tboxImageIndex_TextChanged(object sender, EventArgs e)
        {
            // Assigning tb.Text inside this handler raises TextChanged again, so the corrected
            // text runs through this handler in a nested call before the outer call continues. For
            // example, typing "abc" turns into "1", and typing "7" with 5 pages turns into "5",
            // which is index 4.
            TextBox tb = (TextBox)sender;
            // val holds the text as it was on entry. The parse check below tests this text, not
            // any "1" written in a nested call.
            string val = tb.Text;
            if (val.Equals(""))
            {
                tb.Text = "1";
            }
            // If the text is not a number, TryParse leaves value at 0, and value is then re-read
            // from the corrected text.
            int value = 0;
            //检查是否为数字  
            if (!int.TryParse(val, out value))
            {
                tb.Text = "1";
            }
            // At this point tb.Text is either the original numeric input or "1", so the conversion
            // parses.
            value = Convert.ToInt32(tb.Text);
            // This covers inputs such as "0" or "-3", which parse but lie below the first page.
            if (value < 1)
            {
                tb.Text = "1";
                value = 1;
            }
            // Values at or above Count are pinned to the last page. A value exactly equal to Count
            // passes through here unchanged.
            if (value >= this.bindingItems.Count)
            {
                tb.Text = this.bindingItems.Count.ToString();
                value = this.bindingItems.Count;
            }
            // From here on, the page load matches btnUp_Click and btnDown_Click: dispose, reload,
            // select and scroll the thumbnail, update the buttons, refit.
            this.currentIndex = value - 1;
            this.bitmap.Dispose();
            this.bitmap = BitmapUtils.GetGraphicsBmp(this.bindingItems[this.currentIndex].Path);
            this.pictureBox.Image = this.bitmap;
            this.lvBindingImages.Items[this.currentIndex].Selected = true;
            this.lvBindingImages.Items[this.currentIndex].EnsureVisible();
            SetUpDownButtonStatus();
            this.DoScreenSize();
        }

        /// <summary>
        /// 全屏显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFullScreen_Click(object sender, EventArgs e)
        {
            // Every page is loaded at full size for the full-screen viewer, starting at
            // currentIndex.
            List<Bitmap> pictures = new List<Bitmap>();
            // These are full-size copies separate from this.bitmap. They are disposed only after
            // the dialog has closed.
            for (int i = 0; i < this.bindingItems.Count; i++)
            {
                pictures.Add(BitmapUtils.GetGraphicsBmp(this.bindingItems[i].Path));
            }
            // The viewer receives all pages and starts at currentIndex, the page shown here.
            ViewImageFullScreen viewPage = new ViewImageFullScreen(pictures, this.currentIndex);
            viewPage.WindowState = FormWindowState.Maximized;
            viewPage.FormBorderStyle = FormBorderStyle.None;
            // The ancestor three levels up is hidden while the full-screen dialog is open, however
            // the dialog is closed.
            this.Parent.Parent.Parent.Hide();
            // ShowDialog blocks until the viewer closes, so the bitmaps stay alive for as long as
            // it can draw them.
            viewPage.ShowDialog(this);
            for (int i = pictures.Count - 1; i >= 0; i--)
            {
                pictures[i].Dispose();
            }
            this.Parent.Parent.Parent.Show();
        }

        /// <summary>
        /// 采集图像
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImageCapture_Click(object sender, EventArgs e)
        {
            // An existing "图像采集" tab is reused. Otherwise a new one is added, whose Type names the
            // panel class to create.
            ScanManage.Model.TabData tabData = this.tabDataModel.GetTabData("图像采集", "");
            if (tabData == null)
            {
                ScanManage.Model.TabData imgTabData = new ScanManage.Model.TabData();
                imgTabData.Title = "图像采集";
                imgTabData.Type = "ImageCaptureTabPanel";
                this.tabDataModel.AddTabData(imgTabData);
            }
            else
            {
                this.tabDataModel.UpdateCurrentTabData(tabData);
            }
        }

        /// <summary>
        /// 删除图像
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Any exception from the file delete, the model call or the reload ends in the failure
            // message. Steps already done before it are not rolled back.
            try
            {
                // A binding is never emptied from here. init and the reload below both read index
                // 0.
                if (this.bindingItems.Count == 1)
                {
                    MessageBox.Show("装订只有1张图片，不能删除");
                    return;
                }
                // The file is deleted first, then the model entry, then the list row. The
                // remaining rows are renumbered so their text stays position + 1.
                string picPath = this.bindingItems[this.currentIndex].Path;
                // File.Delete does not throw when the file is already gone, so a missing file
                // still lets the model entry be removed.
                System.IO.File.Delete(picPath);
                ScanManage.Model.BindConst.Instance.DelBindingItem(this.binding, this.bindingItems[this.currentIndex]);
                this.lvBindingImages.Items.RemoveAt(this.currentIndex);
                for (int i = 0; i < this.lvBindingImages.Items.Count; i++)
                {
                    ListViewItem lvItem = this.lvBindingImages.Items[i];
                    lvItem.Text = (i + 1).ToString();
                }
                // The total label is taken from the list row count, which now matches the model's
                // count.
                this.lblTotalCount.Text = "/" + this.lvBindingImages.Items.Count;
                // The list is re-read from the binding after DelBindingItem, so this panel keeps
                // showing the model's list.
                this.bindingItems = this.binding.BindingItems;
                if (this.bitmap != null)
                {
                    this.bitmap.Dispose();
                }
                // After a delete, the previous page is shown. If the first page was deleted, the
                // new first page is shown instead. For example, deleting index 3 shows index 2.
                if (this.currentIndex > 0)
                {
                    this.currentIndex--;
                }
                this.bitmap = BitmapUtils.GetGraphicsBmp(this.bindingItems[this.currentIndex].Path);
                this.pictureBox.Image = this.bitmap;
                this.tboxImageIndex.Text = (this.currentIndex + 1).ToString();
                // Selecting the item raises lvBindingImages_SelectedIndexChanged when the
                // selection changes, and that handler reloads and refits this page.
                this.lvBindingImages.Items[this.currentIndex].Selected = true;
                SetUpDownButtonStatus();
                MessageBox.Show("删除成功", "提示");
            }
            catch (Exception ex)
            {
                // The message goes to the console, and the user sees only the generic failure box.
                Console.Write(ex.Message);
                MessageBox.Show("删除失败", "提示");
            }
        }

        /// <summary>
        /// 导出图像
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user confirms a folder.
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            DialogResult result = folderDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string path = folderDialog.SelectedPath;
                string picPath = this.bindingItems[this.currentIndex].Path;
                // The copy takes the item's Text as the file name. File.Copy without overwrite
                // fails if that file already exists, and the file there is kept.
                try
                {
                    // The target name is the item's Text as stored, with no extension added. The
                    // path is joined with a backslash.
                    System.IO.File.Copy(picPath, path + "\\" + this.bindingItems[this.currentIndex].Text);
                    MessageBox.Show("导出成功", "提示");
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                    MessageBox.Show("导出失败", "提示");
                }
            }
        }

        /// <summary>
        /// The hover handlers below swap in the _S or _D image on enter and restore the plain image
        /// on leave.
        /// </summary>
        private void btnUp_MouseEnter(object sender, EventArgs e)
        {
            // A designer-attached hover handler. The sender is cast to Label because every icon
            // button here is a Label.
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.BIND_VIEW_PREV_S;
        }

        private void btnUp_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.BIND_VIEW_PREV;
        }

        private void btnDown_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.BIND_VIEW_NEXT_S;
        }

        private void btnDown_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.BIND_VIEW_NEXT;
        }

        private void btnZoomout_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMOUT_S;
        }

        private void btnZoomout_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMOUT;
        }

        private void btnZoomin_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMIN_S;
        }

        private void btnZoomin_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMIN;
        }

        private void btnRealSize_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_REALSIZE_S;
        }

        private void btnRealSize_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_REALSIZE;
        }

        private void btnScreenSize_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_SCREENSIZE_S;
        }

        private void btnScreenSize_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_SCREENSIZE;
        }

        private void btnScreenWidthSize_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_SCREEN_WIDTHSIZE_S;
        }

        private void btnScreenWidthSize_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_SCREEN_WIDTHSIZE;
        }

        private void btnFullScreen_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_FULL_SCREEN_S;
        }

        private void btnFullScreen_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.IMG_VIEW_FULL_SCREEN;
        }

        /// <summary>
        /// This runs on every size change of panel2, which is docked to fill the bottom row.
        /// </summary>
        private void panel2_ClientSizeChanged(object sender, EventArgs e)
        {
            Panel panel = (Panel)sender;
            int left = panel.Width;
            // This centres the zoom toolbar in panel2. The controls plus their gaps add up to
            // about 360 px with the designer widths. For example, with panel2 1079 px wide, the
            // label starts at (1079 - 360) / 2 = 359. Each control is then placed at the previous
            // one's right edge plus the gap shown.
            int offValue = (left - 360) / 2;
            this.lblZoomValue.Left = offValue;
            offValue = offValue + this.lblZoomValue.Width + 10;
            this.btnZoomout.Left = offValue;
            // No gap is added after the zoom-out icon or the track bar, so the two zoom icons sit
            // right against the track bar.
            offValue = offValue + this.btnZoomout.Width;
            this.trackBarZoomValue.Left = offValue;
            offValue = offValue + this.trackBarZoomValue.Width;
            this.btnZoomin.Left = offValue;
            // A 50-px gap separates the zoom controls from the fit and size buttons.
            offValue = offValue + this.btnZoomin.Width + 50;
            this.btnRealSize.Left = offValue;
            offValue = offValue + this.btnRealSize.Width + 10;
            this.btnScreenSize.Left = offValue;
            offValue = offValue + this.btnScreenSize.Width + 10;
            this.btnScreenWidthSize.Left = offValue;
            offValue = offValue + this.btnScreenWidthSize.Width + 10;
            this.btnFullScreen.Left = offValue;
        }

        /// <summary>
        /// The top toolbar icons use _D images for hover, while the zoom bar and page buttons use
        /// _S images.
        /// </summary>
        private void btnImageCapture_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_CAPTURE_D;
        }

        private void btnImageCapture_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_CAPTURE;
        }

        private void btnBinding_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_BIND_D;
        }

        private void btnBinding_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_BIND;
        }

        private void btnUnBinding_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_UNBIND_D;
        }

        private void btnUnBinding_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_UNBIND;
        }

        private void btnDel_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_DELETE_D;
        }

        private void btnDel_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_DELETE;
        }

        private void btnExport_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_EXPORT_D;
        }

        private void btnExport_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_EXPORT;
        }

        private void btnPdf_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_PDF_D;
        }

        private void btnPdf_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_PDF;
        }

        private void btnEmail_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_EMAIL_D;
        }

        private void btnEmail_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_EMAIL;
        }

        private void btnPrint_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_PRINT_D;
        }

        private void btnPrint_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_PRINT;
        }

        private void btnCam_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_COMPARE_D;
        }

        private void btnCam_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_COMPARE;
        }

        private void btnOCR_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_OCR_D;
        }

        private void btnOCR_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_OCR;
        }

        private void btnRecycle_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_RECYCLE_D;
        }

        private void btnRecycle_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::ScanManage.Properties.Resources.TOOL_RECYCLE;
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            // The dialog gets only the current page's path and is shown modally over this panel.
            SendEmailDialog sendEmailDialog = new SendEmailDialog(this.bindingItems[this.currentIndex].Path);
            DialogResult result = sendEmailDialog.ShowDialog(this);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The preview dialog drives printing. Its print command renders the document again
            // through pd_PrintPage.
            PrintPreviewDialog ppd = new PrintPreviewDialog();
            ppd.ShowIcon = false;
            PrintDocument pd = new PrintDocument();
            // Landscape with zero margins gives the image the whole sheet.
            pd.DefaultPageSettings.Landscape = true;
            pd.DefaultPageSettings.Margins.Left = 0;
            pd.DefaultPageSettings.Margins.Right = 0;
            pd.DefaultPageSettings.Margins.Top = 0;
            pd.DefaultPageSettings.Margins.Bottom = 0;
            // DocumentName carries the page path to pd_PrintPage. It is also the name shown for
            // the print job.
            pd.DocumentName = this.bindingItems[this.currentIndex].Path;
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            ppd.Document = pd;
            ppd.ShowDialog();
        }

        /// <summary>
        /// The file is reopened from DocumentName every time a page is rendered, once for the
        /// preview and again for each printout.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            PrintDocument pd = (PrintDocument)sender;
            string path = pd.DocumentName;
            // 读取图片
            FileStream fileStream = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);
            Bitmap image = new Bitmap(fileStream);
            // With every margin at 0, MarginBounds starts at the top-left of the page.
            int left = e.MarginBounds.X;
            int top = e.MarginBounds.Y;
            // The page is stretched from the margin origin to the full page size without keeping
            // its aspect ratio. HasMorePages is left false, so exactly one sheet prints.
            int width = e.PageBounds.Width;
            int height = e.PageBounds.Height;
            Rectangle rectangle = new Rectangle(left, top, width, height);
            // 设置画图
            e.Graphics.DrawImage(image, rectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            // The bitmap reads from the stream until it is drawn.
            image.Dispose();
            fileStream.Close();
        }

        /// <summary>
        /// This panel does nothing else on this click.
        /// </summary>
        private void btnRecycle_Click(object sender, EventArgs e)
        {
            // Setting the flag on the model leaves it to the model's observers to show the recycle
            // bin.
            this.scanTreeModel.IsDisplayRecycle = true;
        }

        #region IObserver 成员
        /// <summary>
        /// 观察model
        /// </summary>
        /// <param name="modelType"></param>
        public void update(ScanManage.Model.ModelType modelType)
        {
            // On ClickFile, a binding item reloads this panel; any other selection removes the
            // "装订浏览" tab.
            if (modelType == ScanManage.Model.ModelType.ScanItemImage)
            {
                if (this.scanTreeModel.CurrentScanItem != null
                    && this.scanTreeModel.CurrentScanItem.FType == ScanManage.Model.ScanItem.FileType.Binding)
                {
                    // A reload rebuilds the thumbnails and loads page 1 but does not refit, so the
                    // picture box keeps its previous size and position until the next refit.
                    this.init();
                }
                else
                {
                    this.tabDataModel.RemoveTabData("装订浏览", "");
                }
            }
        }
        #endregion

        /// <summary>
        /// This requires CurrentScanItem to be set and its binding to hold at least one item, since
        /// it loads index 0.
        /// </summary>
        private void init()
        {
            // init expects GetBinding to return a binding for the current item's full path, since
            // its items are read on the next lines.
            ScanManage.Model.Binding binding = ScanManage.Model.BindConst.Instance.GetBinding(this.scanTreeModel.CurrentScanItem.FullPath);
            this.binding = binding;
            this.bindingItems = binding.BindingItems;
            this.lblTotalCount.Text = "/" + this.bindingItems.Count;
            // The previous thumbnails are disposed and cleared before the list is rebuilt.
            if (this.lvBindingImages.LargeImageList != null)
            {
                for (int i = this.lvBindingImages.LargeImageList.Images.Count - 1; i >= 0; i--)
                {
                    Image image = this.lvBindingImages.LargeImageList.Images[i];
                    image.Dispose();
                }
                lvBindingImages.LargeImageList.Images.Clear();
            }
            lvBindingImages.Items.Clear();
            ImageList imageList = new ImageList();
            // Thumbnails are 120x90, and GetGraphicsBmp is asked for that same size below.
            imageList.ImageSize = new Size(120, 90);
            for (int i = 0; i < this.bindingItems.Count; i++)
            {
                ListViewItem item = new ListViewItem();
                item.Text = (i + 1).ToString();
                // The item Name holds the page path, and its Text holds the 1-based position.
                item.Name = this.bindingItems[i].Path;
                Image image = BitmapUtils.GetGraphicsBmp(this.bindingItems[i].Path, 120, 90);
                imageList.Images.Add(image);
                // ImageIndex follows the add order, so thumbnail i belongs to item i.
                item.ImageIndex = imageList.Images.Count - 1;
                this.lvBindingImages.Items.Add(item);
            }
            lvBindingImages.LargeImageList = imageList;
            this.lvBindingImages.SelectedIndexChanged += new System.EventHandler(this.lvBindingImages_SelectedIndexChanged);
            // On the first call the bitmap is still null. On reloads the previous page is released
            // here.
            if (this.bitmap != null)
            {
                this.bitmap.Dispose();
            }
            this.bitmap = BitmapUtils.GetGraphicsBmp(this.bindingItems[0].Path);
            this.pictureBox.Image = this.bitmap;
            // currentIndex is reset before the text, so a TextChanged raised by "1" works on the
            // first page.
            this.currentIndex = 0;
            this.tboxImageIndex.Text = "1";
            SetUpDownButtonStatus();
        }

        private void btnImgMerge_Click(object sender, EventArgs e)
        {

        }

        private void btnImgMerge_MouseEnter(object sender, EventArgs e)
        {

        }

        private void btnImgMerge_MouseLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Builds a table with three rows and two columns: a 40-px toolbar row spanning both
        /// columns, a middle row with the 190-px thumbnail column and the picture panel, and a
        /// 50-px zoom bar spanning both columns. The track bar gets Minimum 20, Maximum 200 and
        /// Value 20, the range every zoom path clamps to.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.btnRecycle = new System.Windows.Forms.Label();
            this.btnOCR = new System.Windows.Forms.Label();
            this.btnCam = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Label();
            this.btnEmail = new System.Windows.Forms.Label();
            this.btnPdf = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Label();
            this.btnDel = new System.Windows.Forms.Label();
            this.btnUnBinding = new System.Windows.Forms.Label();
            this.btnBinding = new System.Windows.Forms.Label();
            this.btnImageCapture = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnFullScreen = new System.Windows.Forms.Label();
            this.btnScreenWidthSize = new System.Windows.Forms.Label();
            this.btnScreenSize = new System.Windows.Forms.Label();
            this.btnRealSize = new System.Windows.Forms.Label();
            this.btnZoomin = new System.Windows.Forms.Label();
            this.trackBarZoomValue = new System.Windows.Forms.TrackBar();
            this.btnZoomout = new System.Windows.Forms.Label();
            this.lblZoomValue = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblTotalCount = new System.Windows.Forms.Label();
            this.tboxImageIndex = new System.Windows.Forms.TextBox();
            this.btnDown = new System.Windows.Forms.Label();
            this.btnUp = new System.Windows.Forms.Label();
            this.lvBindingImages = new System.Windows.Forms.ListView();
            this.pnPicture = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnImgMerge = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarZoomValue)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnPicture, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1079, 505);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(121)))), ((int)(((byte)(141)))));
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.btnImgMerge);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.btnRecycle);
            this.panel1.Controls.Add(this.btnOCR);
            this.panel1.Controls.Add(this.btnCam);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.btnEmail);
            this.panel1.Controls.Add(this.btnPdf);
            this.panel1.Controls.Add(this.btnExport);
            this.panel1.Controls.Add(this.btnDel);
            this.panel1.Controls.Add(this.btnUnBinding);
            this.panel1.Controls.Add(this.btnBinding);
            this.panel1.Controls.Add(this.btnImageCapture);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1079, 40);
            this.panel1.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.Image = global::ScanManage.Properties.Resources.TOOL_SEP;
            this.label10.Location = new System.Drawing.Point(614, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(2, 24);
            this.label10.TabIndex = 47;
            // 
            // label5
            // 
            this.label5.Image = global::ScanManage.Properties.Resources.TOOL_SEP;
            this.label5.Location = new System.Drawing.Point(553, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(2, 24);
            this.label5.TabIndex = 48;
            // 
            // label8
            // 
            this.label8.Image = global::ScanManage.Properties.Resources.TOOL_SEP;
            this.label8.Location = new System.Drawing.Point(492, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(2, 24);
            this.label8.TabIndex = 46;
            // 
            // label12
            // 
            this.label12.Image = global::ScanManage.Properties.Resources.TOOL_SEP;
            this.label12.Location = new System.Drawing.Point(431, 8);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(2, 24);
            this.label12.TabIndex = 44;
            // 
            // label16
            // 
            this.label16.Image = global::ScanManage.Properties.Resources.TOOL_SEP;
            this.label16.Location = new System.Drawing.Point(370, 8);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(2, 24);
            this.label16.TabIndex = 45;
            // 
            // label17
            // 
            this.label17.Image = global::ScanManage.Properties.Resources.TOOL_SEP;
            this.label17.Location = new System.Drawing.Point(309, 8);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(2, 24);
            this.label17.TabIndex = 52;
            // 
            // label18
            // 
            this.label18.Image = global::ScanManage.Properties.Resources.TOOL_SEP;
            this.label18.Location = new System.Drawing.Point(248, 8);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(2, 24);
            this.label18.TabIndex = 53;
            // 
            // label19
            // 
            this.label19.Image = global::ScanManage.Properties.Resources.TOOL_SEP;
            this.label19.Location = new System.Drawing.Point(187, 8);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(2, 24);
            this.label19.TabIndex = 51;
            // 
            // label20
            // 
            this.label20.Image = global::ScanManage.Properties.Resources.TOOL_SEP;
            this.label20.Location = new System.Drawing.Point(126, 8);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(2, 24);
            this.label20.TabIndex = 49;
            // 
            // label21
            // 
            this.label21.Image = global::ScanManage.Properties.Resources.TOOL_SEP;
            this.label21.Location = new System.Drawing.Point(65, 8);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(2, 24);
            this.label21.TabIndex = 50;
            // 
            // btnRecycle
            // 
            this.btnRecycle.Image = global::ScanManage.Properties.Resources.TOOL_RECYCLE;
            this.btnRecycle.Location = new System.Drawing.Point(630, 10);
            this.btnRecycle.Name = "btnRecycle";
            this.btnRecycle.Size = new System.Drawing.Size(31, 20);
            this.btnRecycle.TabIndex = 43;
            this.btnRecycle.Click += new System.EventHandler(this.btnRecycle_Click);
            this.btnRecycle.MouseEnter += new System.EventHandler(this.btnRecycle_MouseEnter);
            this.btnRecycle.MouseLeave += new System.EventHandler(this.btnRecycle_MouseLeave);
            // 
            // btnOCR
            // 
            this.btnOCR.Image = global::ScanManage.Properties.Resources.TOOL_OCR;
            this.btnOCR.Location = new System.Drawing.Point(569, 10);
            this.btnOCR.Name = "btnOCR";
            this.btnOCR.Size = new System.Drawing.Size(31, 20);
            this.btnOCR.TabIndex = 42;
            this.btnOCR.MouseEnter += new System.EventHandler(this.btnOCR_MouseEnter);
            this.btnOCR.MouseLeave += new System.EventHandler(this.btnOCR_MouseLeave);
            // 
            // btnCam
            // 
            this.btnCam.Image = global::ScanManage.Properties.Resources.TOOL_COMPARE;
            this.btnCam.Location = new System.Drawing.Point(508, 10);
            this.btnCam.Name = "btnCam";
            this.btnCam.Size = new System.Drawing.Size(31, 20);
            this.btnCam.TabIndex = 41;
            this.btnCam.MouseEnter += new System.EventHandler(this.btnCam_MouseEnter);
            this.btnCam.MouseLeave += new System.EventHandler(this.btnCam_MouseLeave);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::ScanManage.Properties.Resources.TOOL_PRINT;
            this.btnPrint.Location = new System.Drawing.Point(447, 10);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(31, 20);
            this.btnPrint.TabIndex = 40;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnPrint.MouseEnter += new System.EventHandler(this.btnPrint_MouseEnter);
            this.btnPrint.MouseLeave += new System.EventHandler(this.btnPrint_MouseLeave);
            // 
            // btnEmail
            // 
            this.btnEmail.Image = global::ScanManage.Properties.Resources.TOOL_EMAIL;
            this.btnEmail.Location = new System.Drawing.Point(386, 10);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(31, 20);
            this.btnEmail.TabIndex = 39;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            this.btnEmail.MouseEnter += new System.EventHandler(this.btnEmail_MouseEnter);
            this.btnEmail.MouseLeave += new System.EventHandler(this.btnEmail_MouseLeave);
            // 
            // btnPdf
            // 
            this.btnPdf.Image = global::ScanManage.Properties.Resources.TOOL_PDF;
            this.btnPdf.Location = new System.Drawing.Point(325, 10);
            this.btnPdf.Name = "btnPdf";
            this.btnPdf.Size = new System.Drawing.Size(31, 20);
            this.btnPdf.TabIndex = 38;
            this.btnPdf.MouseEnter += new System.EventHandler(this.btnPdf_MouseEnter);
            this.btnPdf.MouseLeave += new System.EventHandler(this.btnPdf_MouseLeave);
            // 
            // btnExport
            // 
            this.btnExport.Image = global::ScanManage.Properties.Resources.TOOL_EXPORT;
            this.btnExport.Location = new System.Drawing.Point(264, 10);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(31, 20);
            this.btnExport.TabIndex = 37;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            this.btnExport.MouseEnter += new System.EventHandler(this.btnExport_MouseEnter);
            this.btnExport.MouseLeave += new System.EventHandler(this.btnExport_MouseLeave);
            // 
            // btnDel
            // 
            this.btnDel.Image = global::ScanManage.Properties.Resources.TOOL_DELETE;
            this.btnDel.Location = new System.Drawing.Point(203, 10);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(31, 20);
            this.btnDel.TabIndex = 36;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnDel.MouseEnter += new System.EventHandler(this.btnDel_MouseEnter);
            this.btnDel.MouseLeave += new System.EventHandler(this.btnDel_MouseLeave);
            // 
            // btnUnBinding
            // 
            this.btnUnBinding.Image = global::ScanManage.Properties.Resources.TOOL_UNBIND;
            this.btnUnBinding.Location = new System.Drawing.Point(142, 10);
            this.btnUnBinding.Margin = new System.Windows.Forms.Padding(3);
            this.btnUnBinding.Name = "btnUnBinding";
            this.btnUnBinding.Size = new System.Drawing.Size(31, 20);
            this.btnUnBinding.TabIndex = 35;
            this.btnUnBinding.MouseEnter += new System.EventHandler(this.btnUnBinding_MouseEnter);
            this.btnUnBinding.MouseLeave += new System.EventHandler(this.btnUnBinding_MouseLeave);
            // 
            // btnBinding
            // 
            this.btnBinding.Image = global::ScanManage.Properties.Resources.TOOL_BIND;
            this.btnBinding.Location = new System.Drawing.Point(81, 10);
            this.btnBinding.Name = "btnBinding";
            this.btnBinding.Size = new System.Drawing.Size(31, 20);
            this.btnBinding.TabIndex = 34;
            this.btnBinding.MouseEnter += new System.EventHandler(this.btnBinding_MouseEnter);
            this.btnBinding.MouseLeave += new System.EventHandler(this.btnBinding_MouseLeave);
            // 
            // btnImageCapture
            // 
            this.btnImageCapture.BackColor = System.Drawing.Color.Transparent;
            this.btnImageCapture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnImageCapture.Image = global::ScanManage.Properties.Resources.TOOL_CAPTURE;
            this.btnImageCapture.Location = new System.Drawing.Point(20, 10);
            this.btnImageCapture.Margin = new System.Windows.Forms.Padding(3);
            this.btnImageCapture.Name = "btnImageCapture";
            this.btnImageCapture.Size = new System.Drawing.Size(31, 20);
            this.btnImageCapture.TabIndex = 33;
            this.btnImageCapture.Click += new System.EventHandler(this.btnImageCapture_Click);
            this.btnImageCapture.MouseEnter += new System.EventHandler(this.btnImageCapture_MouseEnter);
            this.btnImageCapture.MouseLeave += new System.EventHandler(this.btnImageCapture_MouseLeave);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(60)))), ((int)(((byte)(69)))));
            this.tableLayoutPanel1.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this.btnFullScreen);
            this.panel2.Controls.Add(this.btnScreenWidthSize);
            this.panel2.Controls.Add(this.btnScreenSize);
            this.panel2.Controls.Add(this.btnRealSize);
            this.panel2.Controls.Add(this.btnZoomin);
            this.panel2.Controls.Add(this.trackBarZoomValue);
            this.panel2.Controls.Add(this.btnZoomout);
            this.panel2.Controls.Add(this.lblZoomValue);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 455);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1079, 50);
            this.panel2.TabIndex = 1;
            this.panel2.ClientSizeChanged += new System.EventHandler(this.panel2_ClientSizeChanged);
            // 
            // btnFullScreen
            // 
            this.btnFullScreen.Image = global::ScanManage.Properties.Resources.IMG_VIEW_FULL_SCREEN;
            this.btnFullScreen.Location = new System.Drawing.Point(589, 13);
            this.btnFullScreen.Name = "btnFullScreen";
            this.btnFullScreen.Size = new System.Drawing.Size(24, 16);
            this.btnFullScreen.TabIndex = 10;
            this.btnFullScreen.Click += new System.EventHandler(this.btnFullScreen_Click);
            this.btnFullScreen.MouseEnter += new System.EventHandler(this.btnFullScreen_MouseEnter);
            this.btnFullScreen.MouseLeave += new System.EventHandler(this.btnFullScreen_MouseLeave);
            // 
            // btnScreenWidthSize
            // 
            this.btnScreenWidthSize.Image = global::ScanManage.Properties.Resources.IMG_VIEW_SCREEN_WIDTHSIZE;
            this.btnScreenWidthSize.Location = new System.Drawing.Point(538, 13);
            this.btnScreenWidthSize.Name = "btnScreenWidthSize";
            this.btnScreenWidthSize.Size = new System.Drawing.Size(24, 16);
            this.btnScreenWidthSize.TabIndex = 11;
            this.btnScreenWidthSize.Click += new System.EventHandler(this.btnScreenWidthSize_Click);
            this.btnScreenWidthSize.MouseEnter += new System.EventHandler(this.btnScreenWidthSize_MouseEnter);
            this.btnScreenWidthSize.MouseLeave += new System.EventHandler(this.btnScreenWidthSize_MouseLeave);
            // 
            // btnScreenSize
            // 
            this.btnScreenSize.Image = global::ScanManage.Properties.Resources.IMG_VIEW_SCREENSIZE;
            this.btnScreenSize.Location = new System.Drawing.Point(487, 13);
            this.btnScreenSize.Name = "btnScreenSize";
            this.btnScreenSize.Size = new System.Drawing.Size(24, 16);
            this.btnScreenSize.TabIndex = 8;
            this.btnScreenSize.Click += new System.EventHandler(this.btnScreenSize_Click);
            this.btnScreenSize.MouseEnter += new System.EventHandler(this.btnScreenSize_MouseEnter);
            this.btnScreenSize.MouseLeave += new System.EventHandler(this.btnScreenSize_MouseLeave);
            // 
            // btnRealSize
            // 
            this.btnRealSize.Image = global::ScanManage.Properties.Resources.IMG_VIEW_REALSIZE;
            this.btnRealSize.Location = new System.Drawing.Point(436, 13);
            this.btnRealSize.Name = "btnRealSize";
            this.btnRealSize.Size = new System.Drawing.Size(24, 16);
            this.btnRealSize.TabIndex = 9;
            this.btnRealSize.Click += new System.EventHandler(this.btnRealSize_Click);
            this.btnRealSize.MouseEnter += new System.EventHandler(this.btnRealSize_MouseEnter);
            this.btnRealSize.MouseLeave += new System.EventHandler(this.btnRealSize_MouseLeave);
            // 
            // btnZoomin
            // 
            this.btnZoomin.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMIN;
            this.btnZoomin.Location = new System.Drawing.Point(398, 13);
            this.btnZoomin.Name = "btnZoomin";
            this.btnZoomin.Size = new System.Drawing.Size(24, 16);
            this.btnZoomin.TabIndex = 7;
            this.btnZoomin.Click += new System.EventHandler(this.btnZoomin_Click);
            this.btnZoomin.MouseEnter += new System.EventHandler(this.btnZoomin_MouseEnter);
            this.btnZoomin.MouseLeave += new System.EventHandler(this.btnZoomin_MouseLeave);
            // 
            // trackBarZoomValue
            // 
            this.trackBarZoomValue.Location = new System.Drawing.Point(295, 11);
            this.trackBarZoomValue.Maximum = 200;
            this.trackBarZoomValue.Minimum = 20;
            this.trackBarZoomValue.Name = "trackBarZoomValue";
            this.trackBarZoomValue.Size = new System.Drawing.Size(104, 45);
            this.trackBarZoomValue.SmallChange = 20;
            this.trackBarZoomValue.TabIndex = 6;
            this.trackBarZoomValue.TickFrequency = 20;
            this.trackBarZoomValue.Value = 20;
            this.trackBarZoomValue.Scroll += new System.EventHandler(this.trackBarZoomValue_Scroll);
            // 
            // btnZoomout
            // 
            this.btnZoomout.Image = global::ScanManage.Properties.Resources.IMG_VIEW_ZOOMOUT;
            this.btnZoomout.Location = new System.Drawing.Point(275, 13);
            this.btnZoomout.Name = "btnZoomout";
            this.btnZoomout.Size = new System.Drawing.Size(24, 16);
            this.btnZoomout.TabIndex = 5;
            this.btnZoomout.Click += new System.EventHandler(this.btnZoomout_Click);
            this.btnZoomout.MouseEnter += new System.EventHandler(this.btnZoomout_MouseEnter);
            this.btnZoomout.MouseLeave += new System.EventHandler(this.btnZoomout_MouseLeave);
            // 
            // lblZoomValue
            // 
            this.lblZoomValue.AutoSize = true;
            this.lblZoomValue.ForeColor = System.Drawing.Color.White;
            this.lblZoomValue.Location = new System.Drawing.Point(248, 15);
            this.lblZoomValue.Name = "lblZoomValue";
            this.lblZoomValue.Size = new System.Drawing.Size(23, 12);
            this.lblZoomValue.TabIndex = 4;
            this.lblZoomValue.Text = "50%";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lvBindingImages, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 43);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(184, 409);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblTotalCount);
            this.panel3.Controls.Add(this.tboxImageIndex);
            this.panel3.Controls.Add(this.btnDown);
            this.panel3.Controls.Add(this.btnUp);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 379);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(184, 30);
            this.panel3.TabIndex = 0;
            // 
            // lblTotalCount
            // 
            this.lblTotalCount.AutoSize = true;
            this.lblTotalCount.Location = new System.Drawing.Point(150, 9);
            this.lblTotalCount.Name = "lblTotalCount";
            this.lblTotalCount.Size = new System.Drawing.Size(17, 12);
            this.lblTotalCount.TabIndex = 2;
            this.lblTotalCount.Text = "/2";
            // 
            // tboxImageIndex
            // 
            this.tboxImageIndex.Location = new System.Drawing.Point(124, 6);
            this.tboxImageIndex.Name = "tboxImageIndex";
            this.tboxImageIndex.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tboxImageIndex.Size = new System.Drawing.Size(25, 21);
            this.tboxImageIndex.TabIndex = 1;
            this.tboxImageIndex.Text = "1";
            this.tboxImageIndex.TextChanged += new System.EventHandler(this.tboxImageIndex_TextChanged);
            // 
            // btnDown
            // 
            this.btnDown.Image = global::ScanManage.Properties.Resources.BIND_VIEW_NEXT;
            this.btnDown.Location = new System.Drawing.Point(66, 4);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(50, 23);
            this.btnDown.TabIndex = 0;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            this.btnDown.MouseEnter += new System.EventHandler(this.btnDown_MouseEnter);
            this.btnDown.MouseLeave += new System.EventHandler(this.btnDown_MouseLeave);
            // 
            // btnUp
            // 
            this.btnUp.Image = global::ScanManage.Properties.Resources.BIND_VIEW_PREV;
            this.btnUp.Location = new System.Drawing.Point(7, 4);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(50, 23);
            this.btnUp.TabIndex = 0;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            this.btnUp.MouseEnter += new System.EventHandler(this.btnUp_MouseEnter);
            this.btnUp.MouseLeave += new System.EventHandler(this.btnUp_MouseLeave);
            // 
            // lvBindingImages
            // 
            this.lvBindingImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvBindingImages.HideSelection = false;
            this.lvBindingImages.Location = new System.Drawing.Point(0, 2);
            this.lvBindingImages.Margin = new System.Windows.Forms.Padding(0);
            this.lvBindingImages.MultiSelect = false;
            this.lvBindingImages.Name = "lvBindingImages";
            this.lvBindingImages.Size = new System.Drawing.Size(184, 377);
            this.lvBindingImages.TabIndex = 1;
            this.lvBindingImages.UseCompatibleStateImageBehavior = false;
            // 
            // pnPicture
            // 
            this.pnPicture.BackColor = System.Drawing.Color.White;
            this.pnPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnPicture.Controls.Add(this.pictureBox);
            this.pnPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnPicture.Location = new System.Drawing.Point(193, 43);
            this.pnPicture.Name = "pnPicture";
            this.pnPicture.Size = new System.Drawing.Size(883, 409);
            this.pnPicture.TabIndex = 4;
            this.pnPicture.ClientSizeChanged += new System.EventHandler(this.pnPicture_ClientSizeChanged);
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(176, 50);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(330, 181);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // label1
            // 
            this.label1.Image = global::ScanManage.Properties.Resources.TOOL_SEP;
            this.label1.Location = new System.Drawing.Point(675, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(2, 24);
            this.label1.TabIndex = 54;
            // 
            // btnImgMerge
            // 
            this.btnImgMerge.Image = global::ScanManage.Properties.Resources.TOOL_MOSAIC;
            this.btnImgMerge.Location = new System.Drawing.Point(691, 10);
            this.btnImgMerge.Name = "btnImgMerge";
            this.btnImgMerge.Size = new System.Drawing.Size(31, 20);
            this.btnImgMerge.TabIndex = 55;
            this.btnImgMerge.Click += new System.EventHandler(this.btnImgMerge_Click);
            this.btnImgMerge.MouseEnter += new System.EventHandler(this.btnImgMerge_MouseEnter);
            this.btnImgMerge.MouseLeave += new System.EventHandler(this.btnImgMerge_MouseLeave);
            // 
            // BindingViewerPnael
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "BindingViewerPnael";
            this.Size = new System.Drawing.Size(1079, 505);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarZoomValue)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// The toolbar and zoom "buttons" are Labels showing images. Clicks arrive as Label Click
        /// events, and hover swaps the Image.
        /// </summary>
        private System.Windows.Forms.Label btnZoomin;
        private System.Windows.Forms.TrackBar trackBarZoomValue;
        private System.Windows.Forms.Label btnZoomout;
        private System.Windows.Forms.Label lblZoomValue;
        private System.Windows.Forms.Label btnFullScreen;
        private System.Windows.Forms.Label btnScreenSize;
        private System.Windows.Forms.Label btnRealSize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label btnUp;
        private System.Windows.Forms.Label btnDown;
        private System.Windows.Forms.TextBox tboxImageIndex;
        private System.Windows.Forms.Label lblTotalCount;
        /// <summary>
        /// Shows LargeImageList thumbnails with MultiSelect off and HideSelection off, so the
        /// current page stays highlighted without focus.
        /// </summary>
        private System.Windows.Forms.ListView lvBindingImages;
        /// <summary>
        /// The picture box inside this panel may be larger than it or sit at negative offsets, and
        /// the panel clips the overflow.
        /// </summary>
        private System.Windows.Forms.Panel pnPicture;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label btnScreenWidthSize;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label btnRecycle;
        private System.Windows.Forms.Label btnOCR;
        private System.Windows.Forms.Label btnCam;
        private System.Windows.Forms.Label btnPrint;
        private System.Windows.Forms.Label btnEmail;
        private System.Windows.Forms.Label btnPdf;
        private System.Windows.Forms.Label btnExport;
        private System.Windows.Forms.Label btnDel;
        private System.Windows.Forms.Label btnUnBinding;
        private System.Windows.Forms.Label btnBinding;
        private System.Windows.Forms.Label btnImageCapture;
        /// <summary>
        /// Created with the components container, so Dispose(bool) releases it together with the
        /// container.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label btnImgMerge;
        private System.Windows.Forms.Label label1;
    }
}
