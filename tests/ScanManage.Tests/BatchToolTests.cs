/*
 * Drives the scanner window's batch tools end to end on a folder A of generated pages. Each test
 * builds a Scanner through Open, which lists A with the named pages checked. It queues answers for
 * the dialogs a handler will open and then invokes that handler by name. It then checks the files
 * on disk, their sizes and pixels, or the messages collected in Ui.Messages. Control reads and
 * writes go through Ui.Run, and the dialog answers are queued before the handler call in the order
 * its dialogs appear.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScanManage.Tests
{
    /// <summary>JYScanner's batch tools (issue 5) and the file list menu (issue 4).</summary>
    public class BatchToolTests
    {
        /// <summary>Folder A with the pages, listed, with the given ones checked.</summary>
        private static Scanner Open(string[] files, params string[] check)
        {
            Scanner s = new Scanner();
            s.Folder("A", files);
            s.Start();
            s.Click(s.Tree, "A");
            // Check boxes are turned on before the checks are set. A page not named in check is
            // unchecked, so Open(files) with no names leaves every page unchecked.
            Ui.Run(() =>
            {
                s.List.CheckBoxes = true;
                foreach (TreeNode n in s.List.Nodes)
                {
                    n.Checked = check.Contains(n.Text);
                }
            });
            return s;
        }

        private static string A(Scanner s, string file)
        {
            return Path.Combine(s.CaseDir, "A", file);
        }

        private static Size SizeOf(string path)
        {
            // The bytes are read into memory first, so GDI+ does not hold the file open as
            // Image.FromFile would, and a later handler can still overwrite or delete it.
            using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path))))
            {
                return image.Size;
            }
        }

        private static Color PixelOf(string path, int x, int y)
        {
            using (Bitmap image = new Bitmap(new MemoryStream(File.ReadAllBytes(path))))
            {
                return image.GetPixel(x, y);
            }
        }

        [Fact]
        public void RenameNumbersTheCheckedPagesFromTheStartByTheStep()
        {
            using (Scanner s = Open(new[] { "a.jpg", "b.jpg", "c.jpg" }, "a.jpg", "c.jpg"))
            {
                // Renames with the prefix 页 and step 2 on the checked a.jpg and c.jpg. Numbering
                // starts at 1, so a becomes 页001 and c becomes 页003 (1 + 2), and the unchecked
                // b.jpg keeps its name.
                Ui.Answer(f =>
                {
                    Ui.Find<TextBox>(f, "txtName").Text = "页";
                    Ui.Find<NumericUpDown>(f, "numStep").Value = 2;
                    Ui.Find<Button>(f, "btnOK").PerformClick();
                });
                s.Handler("btnReName_Click");
                Assert.Equal(new[] { "b.jpg", "页001.jpg", "页003.jpg" }, Directory.GetFiles(Path.Combine(s.CaseDir, "A")).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            }
        }

        [Fact]
        public void RotateTurnsTheCheckedPages()
        {
            using (Scanner s = Open(new[] { "a.jpg", "b.bmp", "c.jpg" }, "a.jpg", "b.bmp"))
            {
                // A right turn swaps width and height of the checked pages, 200x150 becoming
                // 150x200, while the unchecked c.jpg keeps 200x150.
                Ui.Answer(f =>
                {
                    Ui.Find<RadioButton>(f, "rdoRight").Checked = true;
                    Ui.Find<Button>(f, "btnOK").PerformClick();
                });
                s.Handler("btnBatchRotation_Click");
                Assert.Equal(new Size(150, 200), SizeOf(A(s, "a.jpg")));
                Assert.Equal(new Size(150, 200), SizeOf(A(s, "b.bmp")));
                Assert.Equal(new Size(200, 150), SizeOf(A(s, "c.jpg")));
                // In the turned page, 150 pixels wide, x 140 lies at the right edge, where a
                // clockwise turn carries the black top-left corner.
                Assert.True(PixelOf(A(s, "b.bmp"), 140, 5).R < 50, "the black top left corner turned to the top right");
            }
        }

        [Fact]
        public void ColourModeWritesTheCheckedPagesAndCancelModifyRestoresOneFromTheBackup()
        {
            using (Scanner s = Open(new[] { "a.bmp", "b.bmp" }, "a.bmp", "b.bmp"))
            {
                Ui.Answer(f =>
                {
                    Ui.Find<RadioButton>(f, "rdoGray").Checked = true;
                    Ui.Find<Button>(f, "btnOK").PerformClick();
                });
                s.Handler("btnColorMode_Click");
                Color grey = PixelOf(A(s, "b.bmp"), 100, 100);
                // A grey pixel has equal red, green and blue.
                Assert.True(grey.R == grey.G && grey.G == grey.B);

                // The menu is read from the first node. Clicking b.bmp before pressing its 取消修改
                // item makes b.bmp the page restored from the backup, while a.bmp stays grey.
                ContextMenuStrip menu = Ui.Run(() => s.List.Nodes[0].ContextMenuStrip);
                ToolStripItem cancel = Ui.Run(() => menu.Items.Cast<ToolStripItem>().First(i => i.Text == "取消修改"));
                s.Click(s.List, "b.bmp");
                Ui.Run(() => cancel.PerformClick());
                // Red at (100,100) is the page's colour before the grey conversion, which only the
                // restore brings back.
                Assert.Equal(Color.Red.ToArgb(), PixelOf(A(s, "b.bmp"), 100, 100).ToArgb());
                Color still = PixelOf(A(s, "a.bmp"), 100, 100);
                Assert.True(still.R == still.G);
            }
        }

        [Fact]
        public void FormatConversionWritesTheCheckedPagesInTheChosenFormat()
        {
            using (Scanner s = Open(new[] { "a.jpg", "b.bmp" }, "a.jpg", "b.bmp"))
            {
                Ui.Answer(f =>
                {
                    Ui.Find<ComboBox>(f, "cboFormat").SelectedItem = "png";
                    Ui.Find<Button>(f, "btnOK").PerformClick();
                });
                s.Handler("btnFormatConversion_Click");
                using (Image png = Image.FromFile(A(s, "b.png")))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, png.RawFormat.Guid);
                }
                // a.jpg is converted too, and its original stays beside the new a.png.
                Assert.True(File.Exists(A(s, "a.png")));
                Assert.True(File.Exists(A(s, "a.jpg")));
            }
        }

        [Fact]
        public void TiffAndPdfHoldOnePagePerCheckedImage()
        {
            using (Scanner s = Open(new[] { "a.jpg", "b.jpg", "c.jpg" }, "a.jpg", "c.jpg"))
            {
                string tif = Path.Combine(s.CaseDir, "out.tif");
                // Two answers are queued: the options dialog is confirmed, then the save dialog
                // picks the target path.
                Ui.Answer(f => Ui.Find<Button>(f, "btnOK").PerformClick());
                Ui.Answer(Ui.Choose(tif));
                s.Handler("btnConvertTIFF_Click");
                using (Image image = Image.FromFile(tif))
                {
                    // The checked a.jpg and c.jpg give exactly two TIFF frames; the unchecked
                    // b.jpg is left out.
                    Assert.Equal(2, image.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page));
                }

                // The same two pages are checked again before the PDF run, so it gets the same
                // selection whatever the TIFF run left checked.
                Ui.Run(() => { s.List.Nodes[0].Checked = true; s.List.Nodes[2].Checked = true; });
                string pdf = Path.Combine(s.CaseDir, "out.pdf");
                Ui.Answer(f => Ui.Find<Button>(f, "btnOK").PerformClick());
                Ui.Answer(Ui.Choose(pdf));
                s.Handler("btnOneKeyPDF_Click");
                using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                {
                    Assert.Equal(2, doc.PageCount);
                }

                // Cancelling the save dialog must not be reported as a failed conversion.
                Ui.Run(() => s.List.Nodes[0].Checked = true);
                Ui.Answer(f => Ui.Find<Button>(f, "btnOK").PerformClick());
                Ui.Answer(Ui.Result(DialogResult.Cancel));
                s.Handler("btnConvertTIFF_Click");
                Assert.DoesNotContain("TIF转化失败！", Ui.Messages);
            }
        }

        [Fact]
        public void SplitWritesTheHalvesInThePickedOrderAndRefusesAnUnreadablePage()
        {
            using (Scanner s = Open(new[] { "a.jpg", "b.jpg" }, "a.jpg", "b.jpg"))
            {
                Ui.Answer(f => Ui.Find<Button>(f, "btnOK").PerformClick());
                s.Handler("btnSplittingPage_Click");
                string split = Path.Combine(s.CaseDir, "A", "分页");
                // Each checked page yields two halves, named _1 and _2, in the 分页 folder under A.
                Assert.Equal(new[] { "a_1.jpg", "a_2.jpg", "b_1.jpg", "b_2.jpg" }, Directory.GetFiles(split).Select(Path.GetFileName).OrderBy(n => n).ToArray());
                // Halving the 200x150 page across its width gives 100x150 halves, the left one
                // holding the black corner.
                Assert.Equal(new Size(100, 150), SizeOf(Path.Combine(split, "a_1.jpg")));
                Assert.True(PixelOf(Path.Combine(split, "a_1.jpg"), 5, 5).R < 60, "the left half holds the black corner");
                // After the split, the tree selection moves to the new 分页 folder.
                Assert.Equal("分页", Ui.Run(() => s.Tree.SelectedNode.Text));

                // Goes back to A, which the tree left for 分页, and checks only a.jpg.
                s.Click(s.Tree, "A");
                Ui.Run(() => { s.List.CheckBoxes = true; s.List.Nodes.Cast<TreeNode>().First(n => n.Text == "a.jpg").Checked = true; });
                // Setting Checked raises CheckedChanged, not Click, so the test calls
                // rdoNegative_Click itself for the dialog to take the reversed order.
                Ui.Answer(f => { Ui.Find<RadioButton>(f, "rdoNegative").Checked = true; Ui.Call(f, "rdoNegative_Click", null, EventArgs.Empty); Ui.Find<Button>(f, "btnOK").PerformClick(); });
                s.Handler("btnSplittingPage_Click");
                // Reversed, the black left half is now written as a_2 instead of a_1.
                Assert.True(PixelOf(Path.Combine(split, "a_2.jpg"), 5, 5).R < 60, "reversed, the left half is the second page");

                // A text file named c.jpg is not a readable image, so the split finds no dividing
                // line and reports it.
                File.WriteAllText(A(s, "c.jpg"), "no image");
                s.Click(s.Tree, "A");
                Ui.Run(() => { s.List.CheckBoxes = true; s.List.Nodes.Cast<TreeNode>().First(n => n.Text == "c.jpg").Checked = true; });
                Ui.Answer(f => Ui.Find<Button>(f, "btnOK").PerformClick());
                s.Handler("btnSplittingPage_Click");
                Assert.Contains("未识别到分布线，请确认为双页图片", Ui.Messages);
            }
        }

        [Fact]
        public void DeleteRemovesTheCheckedPagesAndTheBarSwitchesItsButtons()
        {
            using (Scanner s = Open(new[] { "a.jpg", "b.jpg", "c.jpg" }, "a.jpg", "b.jpg"))
            {
                // Confirms the delete question, leaving only the unchecked c.jpg.
                Ui.Answer(Ui.Result(DialogResult.OK));
                s.Handler("btnBatchDelete_Click");
                Assert.Equal(new[] { "c.jpg" }, Directory.GetFiles(Path.Combine(s.CaseDir, "A")).Select(Path.GetFileName).ToArray());

                // The batch-process switch shows the batch tools such as rename and hides the PDF
                // ones; the PDF switch does the reverse.
                s.Handler("btnBatchProcess_Click");
                Assert.True(Ui.Run(() => s.Get<Label>("btnReName").Visible && !s.Get<Label>("btnOneKeyPDF").Visible));
                s.Handler("btnPdfControl_Click");
                Assert.True(Ui.Run(() => !s.Get<Label>("btnReName").Visible && s.Get<Label>("btnOneKeyPDF").Visible));
            }
        }

        [Fact]
        public void BatchToolsWithNothingCheckedSayWhatIsMissing()
        {
            // With nothing checked, each of the eight handlers answers with the same prompt, and
            // colour mode answers with its own prompt, which is the last message.
            using (Scanner s = Open(new[] { "a.jpg" }))
            {
                foreach (string h in new[] { "btnReName_Click", "btnBatchRotation_Click", "btnFormatConversion_Click", "btnConvertTIFF_Click", "btnOneKeyPDF_Click", "btnSplittingPage_Click", "btnBatchOCR_Click", "btnDoubleDeckPDF_Click" })
                {
                    s.Handler(h);
                }
                s.Handler("btnColorMode_Click");
                Assert.Equal(8, Ui.Messages.Count(m => m == "请在界面右侧选择要处理的文件!"));
                Assert.Equal("请选择要转换的图片！", Ui.Messages.Last());
            }
        }

        [Fact]
        public void AttributesAreShownAndTheLevelTagAndRemarkKeptAcrossARestart()
        {
            using (Scanner s = Open(new[] { "a.jpg" }))
            {
                // Clearing the static instance makes ScanItemInfoConst get built afresh, as after
                // a restart. This is done both before the attributes are set and before they are
                // read back.
                Ui.SetField(typeof(ScanManage.Model.ScanItemInfoConst), "instance", null);
                Ui.Answer(f =>
                {
                    Ui.Find<NumericUpDown>(f, "numLevel").Value = 3;
                    Ui.Find<TextBox>(f, "txtTag").Text = "合同";
                    Ui.Find<TextBox>(f, "txtRemark").Text = "第一页";
                    Ui.Find<Button>(f, "btnOK").PerformClick();
                });
                s.Handler("Attribute_Click");
                Ui.SetField(typeof(ScanManage.Model.ScanItemInfoConst), "instance", null);
                string[] shown = null;
                Ui.Answer(f =>
                {
                    // The fields are captured and the dialog is cancelled, so this second run only
                    // reads.
                    shown = new[] { Ui.Find<Label>(f, "lblResolution").Text, Ui.Find<NumericUpDown>(f, "numLevel").Value.ToString(), Ui.Find<TextBox>(f, "txtTag").Text, Ui.Find<TextBox>(f, "txtRemark").Text };
                    f.DialogResult = DialogResult.Cancel;
                });
                s.Handler("Attribute_Click");
                // The resolution label gives the page's pixel size, 200x150. Level 3, the tag and
                // the remark survive the cleared instance.
                Assert.Equal(new[] { "分辨率：200x150", "3", "合同", "第一页" }, shown);
            }
        }

        [Fact]
        public void ViewHandsThePageToTheViewer()
        {
            using (Scanner s = Open(new[] { "a.jpg" }))
            {
                string log = Path.Combine(s.CaseDir, "view.log");
                // The test expects launching the viewer to record the page path in the file named
                // by XDG_OPEN_LOG.
                Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                s.Handler("View_Click");
                // Waits 1.5 seconds for the launched viewer to write the log before reading it.
                System.Threading.Thread.Sleep(1500);
                Assert.Equal(A(s, "a.jpg"), File.ReadAllText(log).Trim());
            }
        }
    }
}
