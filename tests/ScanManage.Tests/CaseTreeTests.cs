/*
 * Exercises JYScanner's main window through a Scanner that is given case folders and images,
 * started, and then queried for its tree, page list and private fields. Folders are made before
 * Start, handlers are pressed by name, and both the controls and the files on disk are checked
 * afterwards. The tests cover listing order, naming and renaming rules, folder import and export,
 * check boxes, zoom limits and the collapsible tree column. The last test runs the built program
 * twice as separate processes to check that only the first instance keeps running.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ScanManage.Tests
{
    /// <summary>JYScanner's case tree, file list and picture (issue 2).</summary>
    public class CaseTreeTests
    {
        [Fact]
        public void StartShowsCaseFoldersAndClickingAFolderListsItsImages()
        {
            using (Scanner s = new Scanner())
            {
                s.Folder("A", "d.tif", "c.png", "IMG_0003.jpg", "B.bmp", "a.jpg", "img_0001.jpg");
                s.Folder("B");
                s.Start();
                // The case folders are the children of the tree's first root. They are sorted here
                // so the result does not depend on directory order.
                Assert.Equal(new[] { "A", "B" }, Ui.Run(() => s.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray()));

                s.Click(s.Tree, "A");
                // The pages are listed by name, whatever case, as Windows lists them.
                Assert.Equal(new[] { "a.jpg", "B.bmp", "d.tif", "img_0001.jpg", "IMG_0003.jpg" }, Ui.Run(() => s.List.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                PictureBox box = s.Get<PictureBox>("pictureBox");
                Assert.True(Ui.Run(() => box.Visible));
                // Clicking the folder also shows its first page: the picture box is visible, and
                // DispImagePath equals the first node's Name.
                Assert.Equal(s.List.Nodes[0].Name, s.Get<string>("DispImagePath"));
            }
        }

        [Fact]
        public void NewFolderTakesTheNextNumberAndIsCreatedWhenTheEditEnds()
        {
            using (Scanner s = new Scanner())
            {
                // With the base name and the name ending in 3 taken, the new folder gets 4, one
                // past the highest suffix, not the free 2.
                s.Folder("新建案卷");
                s.Folder("新建案卷3");
                s.Start();
                TreeNode created = Ui.Run(() =>
                {
                    s.Tree.SelectedNode = s.Tree.Nodes[0];
                    Ui.Call(s.Form, "newItemClick", null, EventArgs.Empty);
                    TreeNode node = s.Tree.SelectedNode;
                    // A null label ends the edit with the proposed name kept, and the directory is
                    // created at that point.
                    Ui.Call(s.Form, "treeView_AfterLabelEdit", s.Tree, new NodeLabelEditEventArgs(node, null));
                    return node;
                });
                Assert.Equal("新建案卷4", created.Text);
                Assert.True(Directory.Exists(Path.Combine(s.CaseDir, "新建案卷4")));
            }
        }

        [Fact]
        public void RenameRefusesEmptyTakenAndReservedNamesAndMovesTheFolderOtherwise()
        {
            using (Scanner s = new Scanner())
            {
                s.Folder("A", "a.jpg");
                s.Folder("B");
                s.Start();
                Func<string, string> rename = label => Ui.Run(() =>
                {
                    // After a successful rename, the node is found as C instead of A.
                    TreeNode node = Scanner.FindText(s.Tree.Nodes, "A") ?? Scanner.FindText(s.Tree.Nodes, "C");
                    node.BeginEdit();
                    ((TextBox)Ui.Field(s.Tree, "edit_text_box")).Text = label;
                    node.EndEdit(false);
                    return node.Text;
                });
                // Each refused name leaves the node as A.
                Assert.Equal("A", rename(""));
                Assert.Equal("A", rename("B"));
                Assert.Equal("A", rename("案卷"));
                Assert.Equal("A", rename("OCR库"));
                // Four refusals give two texts, one for the empty name and one for the taken name
                // B. The two reserved names are refused without adding one.
                Assert.Equal(new[] { "名称不能空", "名称已经存在" }, Ui.Messages);
                Assert.True(Directory.Exists(Path.Combine(s.CaseDir, "A")));

                // An accepted name renames the directory on disk, and its files move with it.
                Assert.Equal("C", rename("C"));
                Assert.False(Directory.Exists(Path.Combine(s.CaseDir, "A")));
                Assert.True(File.Exists(Path.Combine(s.CaseDir, "C", "a.jpg")));
            }
        }

        [Fact]
        public void FolderMenuDeletesImportsExportsOpensAndSetsTheCaseDirectory()
        {
            using (Scanner s = new Scanner())
            {
                s.Folder("A", "a.jpg");
                s.Folder("Gone");
                string outside = Ui.TempDir();
                string import = Path.Combine(outside, "In");
                Directory.CreateDirectory(import);
                Ui.MakeImage(Path.Combine(import, "i.jpg"), 50, 40, Color.Green);
                string log = Path.Combine(outside, "open.log");
                Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
                s.Start();
                Action<string, string> menu = (folder, handler) => Ui.Run(() =>
                {
                    s.Tree.SelectedNode = Scanner.FindText(s.Tree.Nodes, folder);
                    Ui.Call(s.Form, handler, null, EventArgs.Empty);
                });

                // With an OK answer set first, delItemClick removes both the directory and its
                // tree node.
                Ui.Answer(Ui.Result(DialogResult.OK));
                menu("Gone", "delItemClick");
                Assert.False(Directory.Exists(Path.Combine(s.CaseDir, "Gone")));
                Assert.Null(Ui.Run(() => Scanner.FindText(s.Tree.Nodes, "Gone")));

                Ui.Answer(Ui.Choose(import));
                // Importing a directory copies it, with its files, under the selected folder A and
                // adds a node for it.
                menu("A", "LeadingInDir_Click");
                Assert.True(File.Exists(Path.Combine(s.CaseDir, "A", "In", "i.jpg")));
                Assert.NotNull(Ui.Run(() => Scanner.FindText(s.Tree.Nodes, "In")));

                Ui.Answer(Ui.Choose(Path.Combine(import, "i.jpg")));
                menu("A", "LeadingInFile_Click");
                Assert.True(File.Exists(Path.Combine(s.CaseDir, "A", "i.jpg")));
                // Importing a single file puts it beside a.jpg, so A now lists two pages.
                Assert.Equal(2, Ui.Run(() => s.List.Nodes.Count));

                Ui.Answer(Ui.Choose(outside));
                menu("A", "LeadingOutDir_Click");
                // Exporting copies A, including its imported In subfolder, into the chosen
                // directory.
                Assert.True(File.Exists(Path.Combine(outside, "A", "In", "i.jpg")));

                menu("A", "openFolder_Click");
                Thread.Sleep(1500);
                // After 1.5 seconds the open log holds exactly two paths, the export target and
                // folder A. Sorting makes the comparison independent of order.
                Assert.Equal(new[] { outside, Path.Combine(s.CaseDir, "A") }.OrderBy(p => p), File.ReadAllLines(log).OrderBy(p => p));

                string other = Ui.TempDir();
                Directory.CreateDirectory(Path.Combine(other, "X"));
                Ui.Answer(Ui.Choose(other));
                menu("A", "SetDirectory_Click");
                // Setting the directory saves it as filepath0 in the settings section of
                // yOption.ini beside the binaries. The tree is then rebuilt from the new directory
                // and shows only X.
                Assert.Equal(other, ScanManage.Utils.INIHelper.Read("settings", "filepath0", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "yOption.ini")));
                Assert.Equal(new[] { "X" }, Ui.Run(() => s.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
            }
        }

        [Fact]
        public void FileListDeletesChecksAndListsAnOutsideFolder()
        {
            using (Scanner s = new Scanner())
            {
                string a = s.Folder("A", "1.jpg", "2.jpg", "3.jpg");
                string outside = Ui.TempDir();
                Ui.MakeImage(Path.Combine(outside, "o.bmp"), 30, 30, Color.Blue);
                s.Start();
                s.Click(s.Tree, "A");
                // 2.jpg is selected before the delete, so after the OK answer only that file is
                // removed.
                s.Click(s.List, "2.jpg");
                Ui.Answer(Ui.Result(DialogResult.OK));
                s.Handler("deleteItemClick");
                Assert.False(File.Exists(Path.Combine(a, "2.jpg")));
                Assert.Equal(2, Ui.Run(() => s.List.Nodes.Count));

                // Each press of the checkbox toggle flips CheckBoxes.
                s.Handler("IsCheckBox_Click");
                Assert.True(Ui.Run(() => s.List.CheckBoxes));
                s.Handler("IsCheckBox_Click");
                Assert.False(Ui.Run(() => s.List.CheckBoxes));
                s.Handler("CheckAllItem_Click");
                Ui.Run(() => s.List.Nodes[0].Checked = false);
                s.Handler("ReCheckAllItem_Click");
                // CheckAll checks both pages, the first is then unchecked by hand, and ReCheckAll
                // inverts each one, so [false, true] becomes [true, false]. This works while the
                // check boxes are hidden.
                Assert.Equal(new[] { true, false }, Ui.Run(() => s.List.Nodes.Cast<TreeNode>().Select(n => n.Checked).ToArray()));

                Ui.Answer(Ui.Choose(outside));
                // Choosing an outside folder lists its pages in place of the case folder's.
                s.Handler("btnSelectOpenPath_Click");
                Assert.Equal(new[] { "o.bmp" }, Ui.Run(() => s.List.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
            }
        }

        [Fact]
        public void PictureZoomsWithinItsLimitsFitsAndCollapsesTheTree()
        {
            using (Scanner s = new Scanner())
            {
                s.Folder("A", "a.jpg");
                s.Start();
                s.Click(s.Tree, "A");
                PictureBox box = s.Get<PictureBox>("pictureBox");
                Func<int, int> wheel = delta => Ui.Run(() =>
                {
                    Ui.Call(s.Form, "pictureBox_MouseWheel", box, new MouseEventArgs(MouseButtons.None, 0, 1, 1, delta));
                    return (int)Ui.Field(s.Form, "zoomValue");
                });
                for (int i = 0; i < 40; i++) wheel(120);
                // Forty steps up saturate the zoom, and one more still reports 200, the upper
                // limit.
                Assert.Equal(200, wheel(120));
                // At 200 percent the 200-pixel-wide page is drawn 400 pixels wide.
                Assert.Equal(400, Ui.Run(() => box.ClientSize.Width));
                for (int i = 0; i < 40; i++) wheel(-120);
                // Forty steps down reach the lower limit of 20.
                Assert.Equal(20, wheel(-120));

                s.Handler("btnRealSize_Click");
                // Real size shows the page at its own 200 by 150.
                Assert.Equal(new Size(200, 150), Ui.Run(() => box.ClientSize));
                s.Handler("btnScreenSize_Click");
                Panel panel = s.Get<Panel>("panelPicture");
                // Fit to screen fills the panel in one direction, unless the fit is held at the
                // 200 cap.
                Assert.True(Ui.Run(() => box.Width == panel.Width || box.Height == panel.Height || s.Get<int>("zoomValue") == 200));
                s.Handler("btnScreenWidthSize_Click");
                // Fit to width makes the picture exactly as wide as the panel.
                Assert.Equal(Ui.Run(() => panel.Width), Ui.Run(() => box.ClientSize.Width));

                Label resize = Ui.Run(() => Ui.Find<Label>(s.Form, "resizeButton"));
                s.Handler("resizeButton_Click", resize);
                TableLayoutPanel table = s.Get<TableLayoutPanel>("tableLayoutPanel1");
                // The resize label collapses the tree's column to 0, and a second press restores
                // it to 150.
                Assert.Equal(0f, Ui.Run(() => table.ColumnStyles[0].Width));
                s.Handler("resizeButton_Click", resize);
                Assert.Equal(150f, Ui.Run(() => table.ColumnStyles[0].Width));
            }
        }

        [Fact]
        public void ASecondStartFindsTheRunningOneAndExits()
        {
            string bin = Path.GetDirectoryName(typeof(JYScanner).Assembly.Location);
            // The built program is started by running ScanManage in its own folder with
            // ScanManage.exe as the argument, twice with the same settings.
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(bin, "ScanManage"), "ScanManage.exe") { WorkingDirectory = bin, UseShellExecute = false };
            using (Process first = Process.Start(info))
            {
                // The six-second wait lets the first instance start before the second is launched.
                Thread.Sleep(6000);
                using (Process second = Process.Start(info))
                {
                    Assert.True(second.WaitForExit(20000));
                    // The second instance must exit on its own within 20 seconds with code 0 while
                    // the first keeps running. The first is killed at the end.
                    Assert.Equal(0, second.ExitCode);
                    Assert.False(first.HasExited);
                }
                first.Kill();
            }
        }
    }
}
