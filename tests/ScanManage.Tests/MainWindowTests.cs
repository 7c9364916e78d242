/*
 * Drives the main window end to end by calling its handlers directly and checking the results on
 * disk, in lists, in tab titles and in the recorded message sequence. The nested Window fixture
 * creates two case folders under the scanner's case directory, puts the named files in the first,
 * and opens the main form at 1000 by 700. Tests then select a folder, tick or select items and
 * press toolbar buttons or menu handlers. Several tests first set a model class's static instance
 * field to null so they do not read an object left by an earlier test. Other tests launch the
 * built program as its own process, send mail through a local SMTP server with a one-day
 * self-signed certificate, or draw shapes on the compare tab and read back pixels.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ScanManage.Utils;
using Xunit;

namespace ScanManage.Tests
{
    /// <summary>The tabbed window and its image library (issue 9), and its preview and capture tabs (issue 11).</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Fixture for one main window over a fresh case tree, holding two folders, 卷一 and 卷二.
        /// Dispose closes the form before disposing the scanner, so the window is gone before its
        /// files are.
        /// </summary>
        private class Window : IDisposable
        {
            /// <summary>
            /// Created with the fixture and disposed in Dispose after the form; Cases and Select go
            /// through it.
            /// </summary>
            public readonly Scanner Scanner = new Scanner();
            /// <summary>
            /// Assigned inside the Ui.Run call in the constructor, so it is null until that call
            /// returns.
            /// </summary>
            public Main Form;
            /// <summary>
            /// The case folder that holds 卷一 and 卷二; tests build expected file paths from it.
            /// </summary>
            public string Cases;

            public Window(params string[] files)
            {
                // Both folders are created even when no file names are passed, because move and
                // copy target 卷二 and several tests write their own files into 卷一.
                Cases = Path.Combine(Scanner.CaseDir, "案卷");
                Directory.CreateDirectory(Path.Combine(Cases, "卷一"));
                Directory.CreateDirectory(Path.Combine(Cases, "卷二"));
                foreach (string f in files)
                {
                    // Each named file is 200 by 150 and red, which the binding viewer's real-size
                    // check (200 by 150) and the red thumbnail check rely on.
                    Ui.MakeImage(Path.Combine(Cases, "卷一", f), 200, 150, Color.Red);
                }
                Ui.Run(() =>
                {
                    Form = new Main();
                    Form.Show();
                    // The layout checks below assume this 1000 by 700 size, for example the tree
                    // width range of 150 to 200.
                    Form.Size = new Size(1000, 700);
                });
            }

            /// <summary>
            /// Each read looks the panel up again rather than caching it, so a test always reads
            /// the form's current field.
            /// </summary>
            public ImageLibraryPanel Library { get { return Ui.Run(() => (ImageLibraryPanel)Ui.Field(Form, "imageLibPanel")); } }
            /// <summary>
            /// The item list sits one level down, inside the library's item panel, not on the
            /// library itself.
            /// </summary>
            public ListView Items { get { return Ui.Run(() => (ListView)Ui.Field(Ui.Field(Library, "itemPanel"), "listView")); } }
            public TabControl Tabs { get { return Ui.Run(() => (TabControl)Ui.Field(Form, "mainTabCtrl")); } }

            /// <summary>
            /// Titles come back in tab order, and tests compare whole arrays, so both the order and
            /// the count of tabs matter.
            /// </summary>
            public string[] TabTitles()
            {
                return Ui.Run(() => Tabs.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
            }

            public void Select(string folder)
            {
                Ui.Run(() =>
                {
                    TreeView tree = (TreeView)Ui.Field(Library, "treeView");
                    // The node is found by its text through Scanner.FindText. Setting SelectedNode
                    // is what fills the item list; tests select a folder before reading Items.
                    tree.SelectedNode = Scanner.FindText(tree.Nodes, folder);
                });
            }

            /// <summary>Selects the list item and runs the item menu's handler.</summary>
            public void Menu(string item, string handler)
            {
                Ui.Run(() =>
                {
                    // Exactly one item ends up selected; every other item is deselected so the
                    // handler cannot act on a selection left from an earlier step.
                    foreach (ListViewItem i in Items.Items)
                    {
                        i.Selected = i.Text == item;
                    }
                    // Handlers are called with a null sender and empty arguments, the same shape
                    // as a menu click, so their result can rest only on the selection.
                    Ui.Call(Ui.Field(Library, "itemPanel"), handler, null, EventArgs.Empty);
                });
            }

            public void Check(params string[] items)
            {
                Ui.Run(() =>
                {
                    foreach (ListViewItem i in Items.Items)
                    {
                        // Ticks exactly the named items and clears all others. With no arguments
                        // it clears every tick, which the binding test uses to unbind with nothing
                        // ticked.
                        i.Checked = items.Contains(i.Text);
                    }
                });
            }

            /// <summary>Double-clicks the item two seconds after the last double-click.</summary>
            public void DoubleClick(string item)
            {
                Ui.Run(() =>
                {
                    // The stored value is a TimeSpan built from the current tick count, so it is
                    // set the same way, two seconds back. Without this, two calls close together
                    // could be read as one repeated double-click.
                    Ui.SetField(Ui.Field(Library, "itemPanel"), "dblTimeSpan", new TimeSpan(DateTime.Now.Ticks) - TimeSpan.FromSeconds(2));
                    ListViewItem i = Items.Items.Cast<ListViewItem>().First(x => x.Text == item);
                    Rectangle b = i.Bounds;
                    // The click lands on the centre of the item's bounds, so a handler that looks
                    // up the item from the mouse position finds this item.
                    Ui.Call(Ui.Field(Library, "itemPanel"), "listView_MouseDoubleClick", Items, new MouseEventArgs(MouseButtons.Left, 2, b.X + b.Width / 2, b.Y + b.Height / 2, 0));
                });
            }

            public void Toolbar(string button)
            {
                // PerformClick goes through the button's own Click handlers, unlike Menu, which
                // calls the handler method by name.
                Ui.Run(() => ((ToolStripButton)Ui.Field(Library, button)).PerformClick());
            }

            public void Dispose()
            {
                // The form is disposed first, inside Ui.Run, and the scanner only afterwards.
                Ui.Run(() => Form.Dispose());
                Scanner.Dispose();
            }
        }

        [Fact]
        public void AHandleArgumentStartsTheTabbedWindowOnItsLibrary()
        {
            // The program is started from the test's own output folder, with the same folder as
            // its working directory.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The argument string "ScanManage.exe 12345" stands for a launch with a handle
            // argument; the test expects the tabbed window with its library tab.
            using (Process main = Process.Start(new ProcessStartInfo(Path.Combine(bin, "ScanManage"), "ScanManage.exe 12345") { WorkingDirectory = bin, UseShellExecute = false }))
            {
                string windows = "";
                // Polls the X window tree every 250 ms, at most 60 times (about 15 seconds), and
                // stops once the library tab's title appears.
                for (int i = 0; i < 60 && !windows.Contains("图片库"); i++)
                {
                    Thread.Sleep(250);
                    Process tree = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true });
                    windows = tree.StandardOutput.ReadToEnd();
                    tree.WaitForExit();
                }
                // The process is killed before the assertions, so a failing assertion does not
                // leave the program running.
                main.Kill();
                Assert.Contains("\"影像采集系统\"", windows);
                Assert.Contains("\"图片库\"", windows);
                // The window's client area, the first window inside it, fills the window.
                string[] lines = windows.Split('\n');
                // xwininfo prints children beneath their parent, and the line two below the main
                // window's title line is taken as its client area.
                string client = lines[Array.FindIndex(lines, l => l.Contains("\"影像采集系统\"")) + 2];
                // The regex takes the width from a WIDTHxHEIGHT+ token; with a 1000x700 window the
                // width read is 1000, above the 600 limit, while a collapsed client area would
                // fail.
                Assert.True(int.Parse(System.Text.RegularExpressions.Regex.Match(client, @"(\d+)x\d+\+").Groups[1].Value) > 600, client);
            }
        }

        [Fact]
        public void SelectingAFolderListsItsItemsAndTheItemMenuActsOnThem()
        {
            // Four red images go in 卷一; each step below changes this set, and later counts depend
            // on the earlier steps.
            using (Window w = new Window("a.jpg", "b.jpg", "c.jpg", "d.jpg"))
            {
                w.Select("卷一");
                // The tree keeps its column and the items get the rest of the window.
                Assert.InRange(Ui.Run(() => ((TreeView)Ui.Field(w.Library, "treeView")).Width), 150, 200);
                Assert.Equal(new[] { "a.jpg", "b.jpg", "c.jpg", "d.jpg" }, Ui.Run(() => w.Items.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                string one = Path.Combine(w.Cases, "卷一");
                string two = Path.Combine(w.Cases, "卷二");

                // Set up before the menu call, so the folder picker the move handler opens returns
                // 卷二. After the move the list drops from four items to three.
                Ui.Answer(Ui.Choose(two));
                w.Menu("a.jpg", "moveItemClick");
                Assert.True(File.Exists(Path.Combine(two, "a.jpg")));
                Assert.Equal(3, Ui.Run(() => w.Items.Items.Count));

                Ui.Answer(Ui.Choose(two));
                // A copy leaves b.jpg in both folders. The only message it adds is the first entry
                // checked below.
                w.Menu("b.jpg", "copyItemClick");
                Assert.True(File.Exists(Path.Combine(two, "b.jpg")) && File.Exists(Path.Combine(one, "b.jpg")));

                // Returns the event's CancelEdit flag, where true means the rename was refused.
                Func<string, string, bool> rename = (item, label) => Ui.Run(() =>
                {
                    ListViewItem i = w.Items.Items.Cast<ListViewItem>().First(x => x.Text == item);
                    LabelEditEventArgs args = new LabelEditEventArgs(i.Index, label);
                    Ui.Call(Ui.Field(w.Library, "itemPanel"), "listView_AfterLabelEdit", w.Items, args);
                    return args.CancelEdit;
                });
                // An empty name is refused, a name that already exists (c.jpg) is refused, and a
                // new name is accepted and renames the file on disk.
                Assert.True(rename("b.jpg", ""));
                Assert.True(rename("b.jpg", "c.jpg"));
                Assert.False(rename("b.jpg", "e.jpg"));
                Assert.True(File.Exists(Path.Combine(one, "e.jpg")));
                // The list holds exactly these three entries, so the move and the accepted rename
                // added no message.
                Assert.Equal(new[] { "复制成功", "名称不能空", "名称已经存在" }, Ui.Messages);

                w.Menu("c.jpg", "delItemClick");
                Assert.False(File.Exists(Path.Combine(one, "c.jpg")));
                // Deleting moves the file into the recycle folder rather than removing it.
                Assert.True(File.Exists(Path.Combine(PathUtils.GetRecyclePath(), "c.jpg")));

                w.Menu("d.jpg", "pdfItemClick");
                // The PDF is written next to the image with the same base name.
                Assert.True(File.Exists(Path.Combine(one, "d.pdf")));

                w.Menu("d.jpg", "checkAllItemClick");
                // By now 卷一 holds d.jpg, e.jpg and d.pdf, which are the three items that check-all
                // ticks.
                Assert.Equal(3, Ui.Run(() => w.Items.CheckedItems.Count));
                w.Menu("d.jpg", "nocheckAllItemClick");
                Assert.Equal(0, Ui.Run(() => w.Items.CheckedItems.Count));
            }
        }

        [Fact]
        public void ThumbnailsFollowTheirItemsPastADeletionAndAnUnreadableFile()
        {
            using (Window w = new Window("a.jpg", "b.jpg"))
            {
                string one = Path.Combine(w.Cases, "卷一");
                // A text file named like an image sorts before the real images and cannot be
                // decoded as a picture.
                File.WriteAllText(Path.Combine(one, "0.jpg"), "not a picture");
                // The blue c.jpg lets its thumbnail be told apart from the red ones.
                Ui.MakeImage(Path.Combine(one, "c.jpg"), 200, 150, Color.Blue);
                // The list is laid out once, then the folder is opened again and an item deleted
                // before the thumbnail pass runs.
                w.Select("卷二");
                // Pumps messages five times, 100 ms apart, so the list for 卷二 is laid out before
                // 卷一 is opened again.
                for (int i = 0; i < 5; i++)
                {
                    Thread.Sleep(100);
                    Ui.Run(() => Application.DoEvents());
                }
                // Reopening 卷一 and deleting a.jpg happen inside one call, so the deletion comes
                // before any thumbnail work gets to run.
                Ui.Run(() =>
                {
                    TreeView tree = (TreeView)Ui.Field(w.Library, "treeView");
                    tree.SelectedNode = Scanner.FindText(tree.Nodes, "卷一");
                    w.Items.Items.Cast<ListViewItem>().First(i => i.Text == "a.jpg").Selected = true;
                    Ui.Call(Ui.Field(w.Library, "itemPanel"), "delItemClick", null, EventArgs.Empty);
                });
                Func<string, Color> thumbnail = name => Ui.Run(() =>
                {
                    ImageList images = w.Items.LargeImageList;
                    using (Bitmap b = (Bitmap)images.Images[w.Items.Items.Cast<ListViewItem>().First(i => i.Text == name).ImageIndex])
                    {
                        // Samples the thumbnail at three quarters of its width and one third of
                        // its height.
                        return b.GetPixel(images.ImageSize.Width * 3 / 4, images.ImageSize.Height / 3);
                    }
                });
                // Waits up to about three seconds, pumping messages, until c.jpg's thumbnail turns
                // blue.
                for (int i = 0; i < 30 && thumbnail("c.jpg").B < 200; i++)
                {
                    Thread.Sleep(100);
                    Ui.Run(() => Application.DoEvents());
                }
                // b.jpg must stay red and c.jpg blue, so each thumbnail still matches its own item
                // after a.jpg is gone and 0.jpg fails to load.
                Assert.True(thumbnail("b.jpg").R > 200 && thumbnail("b.jpg").B < 60, thumbnail("b.jpg").ToString());
                Assert.True(thumbnail("c.jpg").B > 200 && thumbnail("c.jpg").R < 60, thumbnail("c.jpg").ToString());
            }
        }

        [Fact]
        public void ToolbarDeletesExportsAndMakesPdfsOfTheCheckedItemsAndShowsTheRecycleBin()
        {
            using (Window w = new Window("a.jpg", "b.jpg", "c.jpg"))
            {
                w.Select("卷一");
                // With nothing ticked, delete only prompts. The later check skips this first
                // message.
                w.Toolbar("btnDel");
                Assert.Equal("请选择要删除的项目", Ui.Messages.Last());

                string outside = Ui.TempDir();
                w.Check("a.jpg", "b.jpg");
                Ui.Answer(Ui.Choose(outside));
                w.Toolbar("btnExport");
                // Only the two ticked files are exported, sorted here by name so the order does
                // not matter.
                Assert.Equal(new[] { "a.jpg", "b.jpg" }, Directory.GetFiles(outside).Select(Path.GetFileName).OrderBy(n => n).ToArray());
                w.Toolbar("btnPdf");
                // PDFs are made for the same ticked items and written into 卷一, not into the export
                // folder.
                Assert.True(File.Exists(Path.Combine(w.Cases, "卷一", "a.pdf")) && File.Exists(Path.Combine(w.Cases, "卷一", "b.pdf")));
                // Check replaces the ticks, so only c.jpg is ticked now.
                w.Check("c.jpg");
                w.Toolbar("btnDel");
                Assert.False(File.Exists(Path.Combine(w.Cases, "卷一", "c.jpg")));
                Assert.True(File.Exists(Path.Combine(w.Cases, "卷一", "a.jpg")) && File.Exists(Path.Combine(w.Cases, "卷一", "b.jpg")), "only the ticked item is deleted");
                // Skip(1) drops the opening prompt, so this is exactly one message each for
                // export, PDF and delete.
                Assert.Equal(new[] { "导出成功", "生成PDF成功", "删除成功" }, Ui.Messages.Skip(1).ToArray());

                w.Toolbar("btnRecycle");
                // The recycle bin view is read as the first control of the library's content
                // panel, and it is a ListView.
                ListView recycle = Ui.Run(() => (ListView)((Panel)Ui.Field(w.Library, "contentPanel")).Controls[0]);
                Assert.Contains("c.jpg", Ui.Run(() => recycle.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
            }
        }

        [Fact]
        public void DoubleClickedImagesShowInOnePreviewTabAndTheCaptureTabShootsIntoTheFolder()
        {
            using (Window w = new Window("a.jpg", "b.jpg"))
            {
                w.Select("卷一");
                // The first double-click on an image adds a single preview tab after the library
                // tab.
                w.DoubleClick("a.jpg");
                Assert.Equal(new[] { "图片库", "图片预览" }, w.TabTitles());
                // The viewer is read only once; the later label check on this same object shows
                // that the second image reuses the tab.
                ImageViewerPanel viewer = Ui.Run(() => (ImageViewerPanel)w.Tabs.TabPages[1].Controls[0]);
                Assert.Equal("a.jpg", Ui.Run(() => ((Label)Ui.Field(viewer, "lblName")).Text));
                w.DoubleClick("b.jpg");
                Assert.Equal(new[] { "图片库", "图片预览" }, w.TabTitles());
                Assert.Equal("b.jpg", Ui.Run(() => ((Label)Ui.Field(viewer, "lblName")).Text));

                w.Toolbar("btnImageCapture");
                Assert.Equal(new[] { "图片库", "图片预览", "图像采集" }, w.TabTitles());
                // The capture dialog is a form placed two controls deep inside the third tab page.
                ImageCaptureDialog capture = Ui.Run(() => (ImageCaptureDialog)w.Tabs.TabPages[2].Controls[0].Controls[0]);
                // Under a window manager Mono does not draw a maximized form held in another control.
                Assert.Equal(FormWindowState.Normal, Ui.Run(() => capture.WindowState));
                Ui.Run(() => Ui.Call(capture, "btnShot_Click", null, EventArgs.Empty));
                // Waits up to about three seconds for the shot to appear as a third item in the
                // list.
                for (int i = 0; i < 30 && Ui.Run(() => w.Items.Items.Count) < 3; i++)
                {
                    Thread.Sleep(100);
                    Ui.Run(() => Application.DoEvents());
                }
                // The shot is saved into the selected folder as IMG_0001.jpg.
                Assert.True(File.Exists(Path.Combine(w.Cases, "卷一", "IMG_0001.jpg")));
                Assert.Contains("IMG_0001.jpg", Ui.Run(() => w.Items.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));

                // Removing a tab by title with an empty name takes away only the capture tab and
                // leaves the preview tab.
                Ui.Run(() => Ui.Call(w.Form, "mainTabCtrl_RemoveTab", null, new Doccamera.Forms.RemoveTabEventArgs("图像采集", "")));
                Assert.Equal(new[] { "图片库", "图片预览" }, w.TabTitles());
            }
        }
    
        private static OCRProcessPanel OcrTab(Window w)
        {
            // Takes the last tab titled OCR, which is the one opened most recently.
            return Ui.Run(() => (OCRProcessPanel)w.Tabs.TabPages.Cast<TabPage>().Last(t => t.Text == "OCR").Controls[0]);
        }

        [Fact]
        public void OcrTabRecognizesTheOpenedImageOrARegionAndKeepsTheText()
        {
            using (Window w = new Window())
            {
                // Clears the OCR content store's static instance field so this test does not read
                // an object left by an earlier test.
                Ui.SetField(typeof(ScanManage.Model.OcrContentConst), "instance", null);
                OcrTests.Page(Path.Combine(w.Cases, "卷一", "page.jpg"), "HELLO WORLD");
                Ui.MakeImage(Path.Combine(w.Cases, "卷一", "other.jpg"), 60, 40, Color.White);
                w.Select("卷一");
                w.DoubleClick("page.jpg");
                w.Toolbar("btnOcr");
                OCRProcessPanel panel = OcrTab(w);
                TextBox text = Ui.Run(() => (TextBox)Ui.Field(panel, "textBox"));
                // Text typed before any recognition is saved beside the page.
                Ui.Run(() => { text.Text = "手写"; Ui.Call(panel, "btnSave_Click", null, EventArgs.Empty); });
                Assert.Equal("保存成功", Ui.Messages.Last());
                // The typed text goes to page.txt beside page.jpg.
                Assert.Equal("手写", File.ReadAllText(Path.Combine(w.Cases, "卷一", "page.txt")));
                Ui.Run(() => Ui.Call(panel, "btnOCR_Click", null, EventArgs.Empty));
                Assert.Contains("HELLO WORLD", Ui.Run(() => text.Text));
                Ui.Run(() => Ui.Call(panel, "btnSave_Click", null, EventArgs.Empty));
                Assert.Equal("保存成功", Ui.Messages.Last());
                // After recognition the saved text ends up in ocrContent.xml in the case
                // directory, not only in the text box.
                Assert.Contains("HELLO WORLD", File.ReadAllText(Path.Combine(w.Scanner.CaseDir, "ocrContent.xml")));

                Ui.Run(() =>
                {
                    // Opens the region clip over the picture, then drags from the top-left corner
                    // to 45% of the width and the bottom edge, and confirms. With a clip 400 wide
                    // the drag ends at x = 180.
                    Ui.Call(panel, "btnPartOcr_Click_1", null, EventArgs.Empty);
                    Doccamera.Forms.ClipTransPanel clip = ((Panel)Ui.Field(panel, "panelPicture")).Controls.OfType<Doccamera.Forms.ClipTransPanel>().First();
                    Size size = clip.Size;
                    Ui.Call(clip, "ClipTransPanel_MouseDown", clip, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Ui.Call(clip, "ClipTransPanel_MouseMove", clip, new MouseEventArgs(MouseButtons.Left, 0, size.Width * 45 / 100, size.Height - 1, 0));
                    Ui.Call(clip, "ClipTransPanel_MouseUp", clip, new MouseEventArgs(MouseButtons.Left, 1, size.Width * 45 / 100, size.Height - 1, 0));
                    Ui.Call(clip, "btnOK_Click", null, EventArgs.Empty);
                });
                // The region covers only the left part of the page, so HELLO is read and WORLD is
                // not.
                Assert.Contains("HELLO", Ui.Run(() => text.Text));
                Assert.DoesNotContain("WORLD", Ui.Run(() => text.Text));

                // Of two OCR tabs, the one closed goes.
                w.DoubleClick("other.jpg");
                w.Toolbar("btnOcr");
                // OCR tabs share their title, so they are told apart by Name.
                Func<string[]> ocrTabs = () => Ui.Run(() => w.Tabs.TabPages.Cast<TabPage>().Where(t => t.Text == "OCR").Select(t => t.Name).ToArray());
                Assert.Equal(2, ocrTabs().Length);
                string first = ocrTabs()[0];
                // Closes the first OCR tab by its name.
                Ui.Run(() => Ui.Call(w.Form, "mainTabCtrl_RemoveTab", null, new Doccamera.Forms.RemoveTabEventArgs("OCR", first)));
                // Exactly one OCR tab is left, and it is not the one that was closed.
                Assert.Equal(new[] { ocrTabs().Single() }, ocrTabs().Where(t => t != first).ToArray());
            }
        }

        [Fact]
        public void OcrLibraryPagesThroughTheContentOpensItAndDeletesIt()
        {
            using (Window w = new Window())
            {
                Ui.SetField(typeof(ScanManage.Model.OcrContentConst), "instance", null);
                // Twelve entries are added straight to the content store, each with its own small
                // image.
                for (int i = 0; i < 12; i++)
                {
                    string image = Ui.MakeImage(Path.Combine(w.Cases, "卷一", "p" + i + ".jpg"), 40, 30, Color.White);
                    ScanManage.Model.OcrContentConst.Instance.AddOcrContent(new ScanManage.Model.OcrContent { Content = "text " + i, FilePath = image + ".txt", ImagePath = image, OperateTime = DateTime.Now });
                }
                // Selecting the OCR library node shows the OCR list in the content panel instead
                // of an item list.
                w.Select("OCR库");
                OCRListPanel list = Ui.Run(() => (OCRListPanel)((Panel)Ui.Field(w.Library, "contentPanel")).Controls[0]);
                ListView view = Ui.Run(() => (ListView)Ui.Field(list, "lvOCR"));
                // The list view must start near the left edge and fill the panel to within 20
                // pixels.
                Assert.InRange(Ui.Run(() => view.Left), 0, 10);
                Assert.InRange(Ui.Run(() => list.Width - view.Width), 0, 20);
                // Pages hold 10 entries, so 12 entries give 10 on the first page and 2 on the
                // second.
                Assert.Equal(10, Ui.Run(() => view.Items.Count));
                Ui.Run(() => Ui.Call(list, "btnNext_Click", null, EventArgs.Empty));
                Assert.Equal(2, Ui.Run(() => view.Items.Count));

                // Clicks the centre of a cell in the first row through the list view's
                // OnMouseClick. Column 3 opens the entry and column 4 deletes it.
                Action<int> click = column => Ui.Run(() =>
                {
                    Rectangle cell = view.Items[0].SubItems[column].Bounds;
                    Ui.Call(view, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0));
                });
                string first = Ui.Run(() => view.Items[0].Name);
                click(3);
                Assert.Contains("OCR", w.TabTitles());
                // Opening the entry makes it the store's current content, matched by image path.
                Assert.Equal(first, ScanManage.Model.OcrContentConst.Instance.CurrentOcrCont.ImagePath);
                click(4);
                Assert.Null(ScanManage.Model.OcrContentConst.Instance.GetOcrContent(first));
                Assert.Equal(11, ScanManage.Model.OcrContentConst.Instance.OcrContents.Count);
                // After the delete the view shows 10 entries again; with 11 entries left, the next
                // page holds 1.
                Assert.Equal(10, Ui.Run(() => view.Items.Count));
                Ui.Run(() => Ui.Call(list, "btnNext_Click", null, EventArgs.Empty));
                Assert.Equal(1, Ui.Run(() => view.Items.Count));
            }
        }

        private static void Bind(Window w, params string[] pages)
        {
            // Clears the binding store's static instance before each binding, then selects 卷一,
            // ticks the pages and presses Binding.
            Ui.SetField(typeof(ScanManage.Model.BindConst), "instance", null);
            w.Select("卷一");
            w.Check(pages);
            w.Toolbar("btnBinding");
        }

        [Fact]
        public void BindingJoinsTheCheckedImagesIntoOneItemAndUnbindingUndoesIt()
        {
            using (Window w = new Window("a.jpg", "b.jpg", "c.jpg"))
            {
                // The first call ticks nothing, which gives the first message in the list below.
                Bind(w);
                Bind(w, "a.jpg", "b.jpg");
                // The new binding is listed as an item named 装订1 and also written to bindings.xml.
                Assert.Contains("装订1", Ui.Run(() => w.Items.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                Assert.Contains("装订1", File.ReadAllText(Path.Combine(w.Scanner.CaseDir, "bindings.xml")));
                // Three unbinding attempts in turn: with nothing ticked, with a plain image
                // ticked, and with the binding ticked. Only the last one removes 装订1.
                w.Check();
                w.Toolbar("btnUnBinding");
                w.Check("c.jpg");
                w.Toolbar("btnUnBinding");
                w.Check("装订1");
                w.Toolbar("btnUnBinding");
                Assert.DoesNotContain("装订1", Ui.Run(() => w.Items.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                Assert.Equal(new[] { "装订失败", "装订成功", "请选择要解订的项目", "未选择装订项目", "解订成功" }, Ui.Messages);
            }
        }

        [Fact]
        public void BindingViewerPagesZoomsDeletesAndExportsThePages()
        {
            using (Window w = new Window("a.jpg", "b.jpg", "c.jpg", "d.jpg", "e.jpg"))
            {
                // The first binding, 装订1, holds three pages and the second, 装订2, holds two.
                Bind(w, "a.jpg", "b.jpg", "c.jpg");
                Bind(w, "d.jpg", "e.jpg");
                w.DoubleClick("装订1");
                Assert.Contains("装订浏览", w.TabTitles());
                BindingViewerPnael viewer = Ui.Run(() => (BindingViewerPnael)w.Tabs.TabPages.Cast<TabPage>().First(t => t.Text == "装订浏览").Controls[0]);
                Action<string> click = handler => Ui.Run(() => Ui.Call(viewer, handler, null, EventArgs.Empty));
                click("btnDown_Click");
                click("btnDown_Click");
                // currentIndex counts from zero: two steps down from page 0 give 2, and one step
                // up gives 1.
                Assert.Equal(2, Ui.Run(() => (int)Ui.Field(viewer, "currentIndex")));
                click("btnUp_Click");
                Assert.Equal(1, Ui.Run(() => (int)Ui.Field(viewer, "currentIndex")));
                PictureBox box = Ui.Run(() => (PictureBox)Ui.Field(viewer, "pictureBox"));
                click("btnRealSize_Click");
                // Real size shows the page at its 200 by 150 pixels.
                Assert.Equal(new Size(200, 150), Ui.Run(() => box.Size));
                click("btnZoomin_Click");
                Assert.True(Ui.Run(() => box.Width) > 200);
                click("btnZoomout_Click");
                click("btnScreenSize_Click");
                click("btnScreenWidthSize_Click");
                // A small page is shown at the highest zoom, its box the page's size times it.
                Size full = Size.Empty;
                Ui.Answer(f => { full = ((PictureBox)Ui.Field(f, "pictureBox")).Size; f.DialogResult = DialogResult.Cancel; });
                click("btnFullScreen_Click");
                // The full-screen box is the page size at the highest zoom: 200 by 150 doubled
                // gives 400 by 300.
                Assert.Equal(new Size(400, 300), full);
                // After the full-screen form is cancelled, the viewer's tab is visible again.
                Assert.True(Ui.Run(() => viewer.Parent.Parent.Parent.Visible));

                Ui.Answer(Ui.Result(DialogResult.Cancel));
                click("btnPrint_Click");

                string outside = Ui.TempDir();
                Ui.Answer(Ui.Choose(outside));
                click("btnExport_Click");
                // Page index 1 is b.jpg, so that is the file exported.
                Assert.True(File.Exists(Path.Combine(outside, "b.jpg")));
                click("btnDel_Click");
                // Deleting the page leaves two items in the binding.
                Assert.Equal(2, ScanManage.Model.BindConst.Instance.GetBinding(Path.Combine(w.Cases, "卷一", "装订1")).BindingItems.Count);
                // The page before the deleted one is shown, and exported.
                Assert.Equal("1", Ui.Run(() => ((TextBox)Ui.Field(viewer, "tboxImageIndex")).Text));
                ListView thumbnails = Ui.Run(() => (ListView)Ui.Field(viewer, "lvBindingImages"));
                Assert.Equal("1", Ui.Run(() => thumbnails.SelectedItems[0].Text));
                // Page 1 is now the first page, so the Up control is disabled.
                Assert.False(Ui.Run(() => ((Label)Ui.Field(viewer, "btnUp")).Enabled));
                Ui.Answer(Ui.Choose(outside));
                click("btnExport_Click");
                Assert.True(File.Exists(Path.Combine(outside, "a.jpg")));
                Ui.Answer(Ui.Choose(outside));
                // Exporting the same page into the same folder a second time ends in the failure
                // message, the last entry below.
                click("btnExport_Click");
                // Entries equal to 提示 are filtered out, so only results are compared.
                Assert.Equal(new[] { "装订成功", "装订成功", "导出成功", "删除成功", "导出成功", "导出失败" }, Ui.Messages.Where(m => m != "提示").ToArray());
                // The full-screen view, the print preview (untitled) and the export folder.
                Assert.Equal(new[] { "ViewImageFullScreen", "", "Browse For Folder", "Browse For Folder", "Browse For Folder" }, Ui.Dialogs);

                // Another binding opens on its first page.
                click("btnDown_Click");
                // Moving down first and then opening 装订2 checks that the new binding starts at
                // index 0, not at the old position.
                w.DoubleClick("装订2");
                Assert.Equal(0, Ui.Run(() => (int)Ui.Field(viewer, "currentIndex")));
                Assert.Equal("1", Ui.Run(() => ((TextBox)Ui.Field(viewer, "tboxImageIndex")).Text));
                Assert.False(Ui.Run(() => ((Label)Ui.Field(viewer, "btnUp")).Enabled));

                click("btnImageCapture_Click");
                Assert.Contains("图像采集", w.TabTitles());
                click("btnRecycle_Click");
                // Recycle from the viewer shows a ListView in the library's content panel.
                Assert.IsType<ListView>(Ui.Run(() => ((Panel)Ui.Field(w.Library, "contentPanel")).Controls[0]));
            }
        }

        [Fact]
        public void SmtpSettingsAreSavedAndTestedAndAPageIsMailedThroughTheLocalServer()
        {
            Ui.Reset();
            Scanner.Prepare();
            string maildir = Ui.TempDir();
            // A random port from 20000 to 29999 makes a clash with another listener less likely.
            int port = new Random().Next(20000, 30000);
            // The server's certificate for this machine, trusted for the test alone.
            string cert = Path.Combine(maildir, "..", Path.GetFileName(maildir) + ".pem");
            string key = cert + ".key";
            Process.Start(new ProcessStartInfo("openssl", string.Format("req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=127.0.0.1 -addext subjectAltName=IP:127.0.0.1 -keyout {0} -out {1}", key, cert)) { UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
            Process hash = Process.Start(new ProcessStartInfo("openssl", "x509 -hash -noout -in " + cert) { UseShellExecute = false, RedirectStandardOutput = true });
            // The certificate is placed in Mono's per-user trust store, named by its subject hash
            // plus ".0". It is deleted again in the finally block.
            string trusted = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", ".mono", "new-certs", "Trust", hash.StandardOutput.ReadToEnd().Trim() + ".0");
            Directory.CreateDirectory(Path.GetDirectoryName(trusted));
            File.Copy(cert, trusted, true);
            // The server script gets the port, the user name and password, the mail folder, and
            // the certificate and key.
            using (Process server = Process.Start(new ProcessStartInfo("python3", string.Format("smtp_server.py {0} scanner secret {1} {2} {3}", port, maildir, cert, key)) { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false }))
            try
            {
                // Gives the server a second to start listening before any connection is made.
                Thread.Sleep(1000);
                // The first start makes the settings' folder.
                string settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "NorriZo");
                if (Directory.Exists(settings))
                {
                    // The settings folder is deleted so the test runs the first-start path.
                    Directory.Delete(settings, true);
                }
                // Clears the SMTP settings instance so Instance is built again after the folder
                // was deleted.
                Ui.SetField(typeof(ScanManage.Model.SmtpInfoXml), "instance", null);
                Assert.NotNull(ScanManage.Model.SmtpInfoXml.Instance);
                Directory.CreateDirectory(PathUtils.GetRecyclePath());
                string page = Ui.MakeImage(Path.Combine(Ui.TempDir(), "page.jpg"), 60, 40, Color.Blue);
                // The outer handler fills in the send dialog; the inner one handles the settings
                // dialog opened by btnSetup.
                Ui.Answer(f =>
                {
                    Ui.Find<TextBox>(f, "tbTo").Text = "someone@example.com";
                    Ui.Find<TextBox>(f, "tbSubject").Text = "扫描件";
                    Ui.Answer(g =>
                    {
                        // Each step adds one message in order: the empty host is refused, the
                        // non-numeric port is refused, the wrong password fails to connect, the
                        // save succeeds, and the test connection succeeds.
                        Ui.Find<TextBox>(g, "tbHost").Text = "";
                        Ui.Call(g, "btnSave_Click", null, EventArgs.Empty);
                        Ui.Find<TextBox>(g, "tbHost").Text = "127.0.0.1";
                        Ui.Find<TextBox>(g, "tbPort").Text = port.ToString();
                        Ui.Find<TextBox>(g, "tbUsername").Text = "scanner";
                        Ui.Find<TextBox>(g, "tbPsw").Text = "wrong";
                        Ui.Find<TextBox>(g, "tbPort").Text = "二五";
                        Ui.Call(g, "button1_Click", null, EventArgs.Empty);
                        Ui.Find<TextBox>(g, "tbPort").Text = port.ToString();
                        Ui.Call(g, "button1_Click", null, EventArgs.Empty);
                        Ui.Find<TextBox>(g, "tbPsw").Text = "secret";
                        Ui.Call(g, "btnSave_Click", null, EventArgs.Empty);
                        Ui.Call(g, "button1_Click", null, EventArgs.Empty);
                        g.DialogResult = DialogResult.OK;
                    });
                    Ui.Find<Button>(f, "btnSetup").PerformClick();
                    Ui.Find<Button>(f, "btnSend").PerformClick();
                    // A failed send leaves the dialog open: the test closes it and fails.
                    if (f.DialogResult == DialogResult.None)
                    {
                        f.DialogResult = DialogResult.Cancel;
                    }
                });
                Ui.Run(() => new SendEmailDialog(page).ShowDialog());
                server.Kill();
                // The last message comes from the send; the dialog steps above supply the rest in
                // the same order.
                Assert.Equal(new[] { "服务器地址不能为空", "端口必须是数字", "服务器连接失败", "保存成功", "服务器连接成功", "发送成功" }, Ui.Messages);
                // Exactly one mail file must exist, and it must name the recipient and the
                // attached page.
                string mail = File.ReadAllText(Directory.GetFiles(maildir).Single());
                Assert.Contains("someone@example.com", mail);
                Assert.Contains("page.jpg", mail);
                Ui.SetField(typeof(ScanManage.Model.SmtpInfoXml), "instance", null);
                // Reloading the settings returns the right password while the stored smtp.xml does
                // not contain it in plain form.
                Assert.Equal("secret", ScanManage.Model.SmtpInfoXml.Instance.SmtpInfo.Password);
                Assert.DoesNotContain("secret", File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "NorriZo", "smtp.xml")));
            }
            finally
            {
                File.Delete(trusted);
            }
        }

        [Fact]
        public void CompareTabDrawsEditsAndErasesShapesOnAnOpenedImage()
        {
            using (Window w = new Window())
            {
                string image = Ui.MakeImage(Path.Combine(Ui.TempDir(), "page.jpg"), 400, 300, Color.White);
                w.Toolbar("btnCompare");
                Assert.Contains("图片对比", w.TabTitles());
                ComparePanel compare = Ui.Run(() => (ComparePanel)w.Tabs.TabPages.Cast<TabPage>().First(p => p.Text == "图片对比").Controls[0]);
                Action<string> click = handler => Ui.Run(() => Ui.Call(compare, handler, null, EventArgs.Empty));
                // Switches through the two-, four- and one-panel layouts, refreshing after each,
                // and ends on the single panel.
                foreach (string layout in new[] { "btnTwo_Click", "btnFour_Click", "btnOne_Click" })
                {
                    click(layout);
                    Ui.Run(() => { compare.Refresh(); Application.DoEvents(); });
                }
                DrawPanel.DrawPanel panel = Ui.Run(() => ((DrawPanel.DrawPanel[])Ui.Field(compare, "_drawPanels"))[0]);
                // The test image is 400 by 300 and white, so strokes can be found by colour.
                Ui.Run(() => panel.InitForImage(new Bitmap(image)));
                PictureBox box = Ui.Run(() => (PictureBox)Ui.Field(panel, "_pictureBox"));
                Func<int> zoom = () => Ui.Run(() => panel.ZoomValue);
                // Drags on the picture, in the bitmap's pixels.
                Action<Point, Point> drag = (from, to) => Ui.Run(() =>
                {
                    // Turns a bitmap pixel into a picture-box position using the zoom percentage:
                    // at zoom 150, bitmap x = 20 becomes 30.
                    Func<Point, MouseEventArgs> at = p => new MouseEventArgs(MouseButtons.Left, 1, p.X * zoom() / 100, p.Y * zoom() / 100, 0);
                    Ui.Call(panel, "_pictureBox_MouseDown", box, at(from));
                    // Twenty steps between the ends, so move handlers see a gradual drag rather
                    // than a jump.
                    for (int i = 1; i <= 20; i++)
                    {
                        Ui.Call(panel, "_pictureBox_MouseMove", box, at(new Point(from.X + (to.X - from.X) * i / 20, from.Y + (to.Y - from.Y) * i / 20)));
                    }
                    Ui.Call(panel, "_pictureBox_MouseUp", box, at(to));
                });
                Func<int> shapes = () => Ui.Run(() => ((System.Collections.IList)Ui.Field(panel, "_shapeList")).Count);
                Func<Bitmap> shown = () => Ui.Run(() => (Bitmap)((Bitmap)Ui.Field(panel, "_displayBitmap")).Clone());

                Ui.Answer(f => { ((ColorDialog)Ui.Field(f, "owner")).Color = Color.Red; f.DialogResult = DialogResult.OK; });
                // The colour click runs on its own thread and must finish within 20 seconds; a
                // hang shows up as a failed assertion labelled colour.
                Thread t2 = new Thread(() => click("lblColor_Click"));
                t2.Start();
                Assert.True(t2.Join(20000), "colour");
                // The width list opens at its button, wherever the window stands.
                Ui.Run(() =>
                {
                    w.Form.Location = new Point(200, 150);
                    Label width = (Label)Ui.Field(compare, "btnLineWidth");
                    Ui.Call(compare, "btnLineWidth_Click", width, EventArgs.Empty);
                    ContextMenuStrip menu = (ContextMenuStrip)Ui.Field(compare, "_lineWidthMenuStrip");
                    // The menu's left edge must fall between 0 and 100 pixels to the right of the
                    // button's screen position, after the form is moved to (200, 150).
                    Assert.InRange(menu.Left - width.PointToScreen(Point.Empty).X, 0, 100);
                    menu.Close();
                });
                // Picks the fourth width entry, Items[3].
                Ui.Run(() => Ui.Call(compare, "item_Click", ((ContextMenuStrip)Ui.Field(compare, "_lineWidthMenuStrip")).Items[3], EventArgs.Empty));
                click("btnLine_Click");
                drag(new Point(20, 20), new Point(120, 20));
                // The line runs from (20,20) to (120,20), so its midpoint (70,20) must be red.
                Assert.Equal(Color.Red.ToArgb(), shown().GetPixel(70, 20).ToArgb());
                click("btnRect_Click");
                drag(new Point(150, 50), new Point(250, 120));
                click("btnEllipse_Click");
                drag(new Point(20, 150), new Point(120, 250));
                click("btnTriangle_Click");
                drag(new Point(150, 150), new Point(250, 250));
                click("btnCurve_Click");
                drag(new Point(300, 20), new Point(380, 100));
                Assert.Equal(5, shapes());
                // (150,85) is on the left edge of the rectangle, which spans x 150 to 250 and y 50
                // to 120.
                Assert.Equal(Color.Red.ToArgb(), shown().GetPixel(150, 85).ToArgb());

                click("btnSelectShape_Click");
                // A click at the rectangle's centre selects it.
                drag(new Point(200, 85), new Point(200, 85));
                // Hovering over the selected shape turns the next press into a move.
                Ui.Run(() => Ui.Call(panel, "_pictureBox_MouseMove", box, new MouseEventArgs(MouseButtons.None, 0, 200 * zoom() / 100, 85 * zoom() / 100, 0)));
                // Dragging the selected rectangle down 50 pixels moves its left edge point from
                // (150,85) to (150,135).
                drag(new Point(200, 85), new Point(200, 135));
                Assert.NotEqual(Color.Red.ToArgb(), shown().GetPixel(150, 85).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), shown().GetPixel(150, 135).ToArgb());
                // (340,60) lies on the curve, which must not move with the rectangle.
                Assert.Equal(Color.Red.ToArgb(), shown().GetPixel(340, 60).ToArgb());

                click("btnEraser_Click");
                // Erasing along the line removes that shape, so five shapes become four.
                drag(new Point(20, 20), new Point(130, 20));
                Assert.Equal(4, shapes());

                // The font dialog is answered with a 20-point font, and the click runs on its own
                // thread with the same 20-second limit.
                Ui.Answer(f => { ((FontDialog)Ui.Field(f, "owner")).Font = new Font("WenQuanYi Zen Hei", 20); f.DialogResult = DialogResult.OK; });
                Thread t3 = new Thread(() => click("lblFont_Click"));
                t3.Start();
                Assert.True(t3.Join(20000), "font");
                Assert.Equal(20, Ui.Run(() => (int)((ScanManage.Draw.DrawToolInfo)Ui.Field(compare, "_drawToolInfo")).TextFont.Size));
                click("btnText_Click");
                Ui.Run(() =>
                {
                    Ui.Call(panel, "_pictureBox_MouseDown", box, new MouseEventArgs(MouseButtons.Left, 1, 20 * zoom() / 100, 270 * zoom() / 100, 0));
                    Ui.Call(panel, "_pictureBox_MouseUp", box, new MouseEventArgs(MouseButtons.Left, 1, 20 * zoom() / 100, 270 * zoom() / 100, 0));
                    ((RichTextBox)Ui.Field(panel, "rtbText")).Text = "注释";
                    // A press elsewhere commits the typed text as a new shape, bringing the count
                    // back to five.
                    Ui.Call(panel, "_pictureBox_MouseDown", box, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                });
                Assert.Equal(5, shapes());
                // Text left in the box is committed once, however often the next tool presses.
                Ui.Run(() =>
                {
                    // A second text box is opened at (20,200) with text typed in, then two
                    // select-tool clicks follow; the count rises by only one.
                    Ui.Call(panel, "_pictureBox_MouseDown", box, new MouseEventArgs(MouseButtons.Left, 1, 20 * zoom() / 100, 200 * zoom() / 100, 0));
                    ((RichTextBox)Ui.Field(panel, "rtbText")).Text = "二";
                });
                click("btnSelectShape_Click");
                drag(new Point(5, 5), new Point(5, 5));
                drag(new Point(5, 5), new Point(5, 5));
                Assert.Equal(6, shapes());

                TrackBar track = Ui.Run(() => (TrackBar)Ui.Field(compare, "trackBarZoomValue"));
                Ui.Run(() => { track.Value = 150; Ui.Call(compare, "trackBarZoomValue_Scroll", null, EventArgs.Empty); });
                Assert.Equal(150, zoom());
                // At zoom 150 the 400-wide image gives a 600-wide box (400 × 150 / 100).
                Assert.Equal(600, Ui.Run(() => box.Width));

                // A small picture is shown at the highest zoom, the box its size times that zoom.
                Ui.Run(() => { panel.InitForImage(new Bitmap(10, 8)); Ui.Call(panel, "panel1_ClientSizeChanged", null, EventArgs.Empty); });
                // A 10 by 8 bitmap is shown at zoom 800, so the box is 80 by 64.
                Assert.Equal(800, zoom());
                Assert.Equal(new Size(80, 64), Ui.Run(() => box.Size));
            }
        }

        [Fact]
        public void CompositeLaysTheStrokesOfAnOverlayOverTheImage()
        {
            using (Bitmap image = new Bitmap(20, 20))
            using (Bitmap overlay = new Bitmap(10, 10))
            {
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.Red);
                using (Graphics g = Graphics.FromImage(overlay))
                    g.Clear(Color.White);
                // The overlay is white apart from one blue pixel at (2,2).
                overlay.SetPixel(2, 2, Color.Blue);
                // The overlay is placed at (5,5) with white as the colour to skip.
                using (Bitmap result = ScanManage.Draw.BitmapUtils.Composite(image, overlay, Color.White, new Point(5, 5)))
                {
                    // The overlay's (2,2) lands at 5+2 = 7, so (7,7) is blue.
                    Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(7, 7).ToArgb());
                    // (6,6) is under the overlay's white, which is skipped, and (1,1) is outside
                    // the overlay, so both stay red.
                    Assert.Equal(Color.Red.ToArgb(), result.GetPixel(6, 6).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), result.GetPixel(1, 1).ToArgb());
                }
            }
        }
}
}
