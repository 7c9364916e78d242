/*
 * A tab strip that paints each tab itself, with an optional icon per tab and a close glyph on
 * every tab except the first. Left-clicking the glyph of the selected tab closes that tab. Icons
 * come from two lists indexed in step with the tabs: one for the selected look and one for the
 * others. Hover and left click test the same close rectangle, which is computed only for the
 * selected tab, so a tab must be selected before it can be closed. Right click selects the tab
 * under the pointer. Closing raises RemoveTab, disposes the page and drops that tab's icons.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Collections.Generic;
using CloseTabCtrl.Properties;

namespace Doccamera.Forms
{
    public class CloseTabCtrl : TabControl
    {
        /// <summary>
        /// Handler signature for RemoveTab, which receives the closed tab's Text and Name.
        /// </summary>
        public delegate void DoRemoveTab(object sender, RemoveTabEventArgs e);
        public event DoRemoveTab RemoveTab;
        private System.ComponentModel.IContainer components;
        public CloseTabCtrl()
        {
            InitializeComponent();

            this.DrawMode = TabDrawMode.OwnerDrawFixed;
            // The hard-coded offsets below are laid out against this fixed 120 px width: icon at
            // 4, text at 22 and close glyph at 102.
            this.ItemSize = new System.Drawing.Size(120, 26);

            selectImageList = new List<Image>();
            unselectImageList = new List<Image>();
        }

        private List<Image> selectImageList;
        /// <summary>
        /// Entry i is the icon for tab i while it is selected, and a missing or null entry draws no
        /// icon. Closing a tab trims whichever list is assigned here.
        /// </summary>
        public List<Image> SelectImageList
        {
            get { return selectImageList; }
            set { selectImageList = value; }
        }
        private List<Image> unselectImageList;
        /// <summary>
        /// Indexed like SelectImageList, but used for tabs that are not selected.
        /// </summary>
        public List<Image> UnselectImageList
        {
            get { return unselectImageList; }
            set { unselectImageList = value; }
        }

        // 用于重画TAB按钮标签
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = GetTabRect(e.Index);
            string tabText = TabPages[e.Index].Text;

            // draw selected tab
            if (e.State == DrawItemState.Selected)
            {
                Color backColor = Color.FromArgb(109, 121, 141);
                using (SolidBrush br = new SolidBrush(backColor))
                    g.FillRectangle(br, r);

                // Bounds check: with 2 images, tabs 0 and 1 get one, while tab 2 would need Count
                // >= 3 and gets none.
                if (selectImageList.Count >= (e.Index + 1))
                {
                    Image image = selectImageList[e.Index];
                    if (image != null)
                        g.DrawImage(image, new System.Drawing.Point(r.X + 4, r.Y + 6));
                }
                using (SolidBrush textBrush = new SolidBrush(Color.White))
                    g.DrawString(tabText, this.Font, textBrush, new PointF(r.X + 22, r.Y + 6));
            }
            else
            {
                Color backColor = Color.FromArgb(244, 244, 244);
                using (SolidBrush br = new SolidBrush(backColor))
                    g.FillRectangle(br, r);

                if (unselectImageList.Count >= (e.Index + 1))
                {
                    Image image = unselectImageList[e.Index];
                    if (image != null)
                        g.DrawImage(image, new System.Drawing.Point(r.X + 4, r.Y + 6));
                }
                using (SolidBrush textBrush = new SolidBrush(Color.Black))
                    g.DrawString(tabText, this.Font, textBrush, new PointF(r.X + 22, r.Y + 6));
            }

            // Tab 0 gets no close glyph, which matches the hover and click code that never closes
            // it.
            if (e.Index != 0)
            {
                // The resource image is disposed after each draw.
                using (Image close = global::CloseTabCtrl.Properties.Resource.TAB_CLOSE)
                    g.DrawImage(close, new System.Drawing.Point(r.X + 102, r.Y + 6));
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point clickPoint = e.Location;
            // Only the selected tab's rectangle is tested, so hovering over the glyph of another
            // tab keeps the default cursor.
            Rectangle r = GetTabRect(SelectedIndex);
            if (SelectedIndex != 0)
            {
                Rectangle rClose = new Rectangle(r.X + 102, r.Y + 6, 16, 13);
                if (rClose.Contains(clickPoint))
                {
                    // When only one tab is left, the cursor is not changed.
                    if (this.TabCount == 1)
                        return;
                    this.Cursor = System.Windows.Forms.Cursors.Hand;
                }
                else
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            else
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point clickPoint = e.Location;
                Rectangle r = GetTabRect(SelectedIndex);
                // The title and Name are read before removal because the page is disposed
                // afterward and the event still needs them.
                string tabTitle = this.SelectedTab.Text;
                if (SelectedIndex != 0)
                {
                    Rectangle rClose = new Rectangle(r.X + 102, r.Y + 6, 16, 13);
                    if (rClose.Contains(clickPoint))
                    {
                        if (this.TabCount == 1)
                            return;

                        // 移除当前的 tabpage
                        string tabData = this.SelectedTab.Name;
                        TabPage oTabPage = this.SelectedTab;
                        int removedIndex = SelectedIndex;
                        // The page is removed before the event is raised, so handlers already see
                        // TabPages without it.
                        TabPages.Remove(oTabPage);

                        if (RemoveTab != null)
                            RemoveTab(this, new RemoveTabEventArgs(tabTitle, tabData));

                        int count = oTabPage.Controls.Count;
                        for (int i = count - 1; i >= 0; i--)
                        {
                            // Disposing a child removes it from the collection, so index 0 is
                            // always the next remaining child and the loop runs count times.
                            Control ctl = oTabPage.Controls[0];
                            ctl.Dispose();
                        }
                        oTabPage.Dispose();

                        // Keeps the icon lists aligned with the shifted tabs: after closing tab 2
                        // of 4, tab 3's icon moves to index 2.
                        if (removedIndex < selectImageList.Count)
                            selectImageList.RemoveAt(removedIndex);
                        if (removedIndex < unselectImageList.Count)
                            unselectImageList.RemoveAt(removedIndex);
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // index follows the foreach position so that GetTabRect matches the page being
                // tested.
                int index = 0;
                foreach (TabPage oTabPage in TabPages)
                {
                    Rectangle r = GetTabRect(index);
                    Point p = new Point(e.X, e.Y);

                    if (r.Contains(p))
                    {
                        // Selecting the tab here lets a later left click on its close glyph close
                        // it, since the click path uses SelectedIndex.
                        this.SelectedTab = oTabPage;
                        break;
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container when present, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer setup with zero Margin and Padding; the constructor then sets ItemSize after
        /// this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // CloseTabCtrl
            //
            this.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Padding = new System.Drawing.Point(0, 0);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Carries the closed tab's Text as TabTitle and its Name as TabData to RemoveTab handlers, and
    /// both can be set.
    /// </summary>
    public class RemoveTabEventArgs
    {
        private string tabTitle;
        private string tabData;

        public RemoveTabEventArgs(string tabTitle, string tabData)
        {
            this.tabTitle = tabTitle;
            this.tabData = tabData;
        }

        public string TabTitle
        {
            get { return tabTitle; }
            set { tabTitle = value; }
        }

        public string TabData
        {
            get { return tabData; }
            set { tabData = value; }
        }
    }
}
