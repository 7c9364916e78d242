/*
 * Checks JYScanner's image editing. Each toolbar handler changes the bitmap held in displayImage
 * and pushes one entry onto doneList, and undo and redo are checked against that stack. Open
 * prepares a 200 by 100 page in folder A and shows it. Crop drives the clip panel that the clip
 * button places over the picture. Later tests cover border correction, resizing, saving in the
 * file's own format, the prompt on switching pages and printing through the shell, and they also
 * call BitmapUtils' pixel operations directly with small inputs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Doccamera.Forms;
using ScanManage.Forms;
using ScanManage.Utils;
using Xunit;

namespace ScanManage.Tests
{
    /// <summary>JYScanner's editing toolbar (issue 3).</summary>
    public class EditToolbarTests
    {
        private static Bitmap Shown(Scanner s)
        {
            // displayImage is the bitmap the edits act on, read straight from the form's field.
            return s.Get<Bitmap>("displayImage");
        }

        private static Color Pixel(Scanner s, int x, int y)
        {
            return Ui.Run(() => Shown(s).GetPixel(x, y));
        }

        /// <summary>Paints the picture box, as the window does once the page is shown.</summary>
        private static void Paint(Scanner s)
        {
            Ui.Run(() => s.Get<PictureBox>("pictureBox").Refresh());
        }

        private static Scanner Open(string file = "a.jpg")
        {
            Scanner s = new Scanner();
            s.Folder("A");
            // The page is a 200 by 100 image of colour (200, 60, 40), so untouched pixels have red
            // near 200.
            Ui.MakeImage(Path.Combine(s.CaseDir, "A", file), 200, 100, Color.FromArgb(200, 60, 40));
            s.Start();
            s.Click(s.Tree, "A");
            return s;
        }

        [Fact]
        public void EachEditChangesTheShownImageAndUndoRedoReplayThemFromTheOriginal()
        {
            using (Scanner s = Open())
            {
                // The flips are checked only after the picture box has painted the page.
                Paint(s);
                s.Handler("btnFlipH_Click");
                // After the horizontal flip the dark corner shows at (195, 5), and the vertical
                // flip then moves it to (195, 95).
                Assert.True(Pixel(s, 195, 5).R < 50, "flip horizontal moves the black corner right");
                Paint(s);
                s.Handler("btnFlipV_Click");
                Assert.True(Pixel(s, 195, 95).R < 50, "flip vertical moves it down");
                s.Handler("label2_Click");
                Color grey = Pixel(s, 10, 10);
                // The grey button makes red, green and blue equal.
                Assert.True(grey.R == grey.G && grey.G == grey.B);
                s.Handler("btnInvert_Click");
                Assert.True(Pixel(s, 195, 95).R > 200, "invert turns black white");
                s.Handler("label2_Click_1");
                // The black-and-white button leaves red at either 0 or 255.
                Assert.Contains(Pixel(s, 10, 10).R, new byte[] { 0, 255 });
                s.Handler("btnRelief_Click");
                s.Handler("btnSharpen_Click");
                s.Handler("btnPictureType_Click");
                s.Handler("btnColorType_Click");
                s.Handler("btnLeftRotate_Click");
                // A left turn swaps the size to 100 by 200, and two right turns bring it back.
                Assert.Equal(new Size(100, 200), Ui.Run(() => Shown(s).Size));
                s.Handler("btnRightRotate_Click");
                s.Handler("btnRightRotate_Click");
                // Twelve edits add one stack entry each: two flips, grey, invert, black-and-white,
                // relief, sharpen, the two type buttons and three turns.
                Assert.Equal(12, s.Get<System.Collections.ICollection>("doneList").Count);

                for (int i = 0; i < 10; i++)
                {
                    s.Handler("btnUndo_Click");
                }
                // Ten undos leave only the two flips: the size is back to 200 by 100, the corner
                // is dark again, and (10, 10) has its original red of about 200.
                Assert.Equal(new Size(200, 100), Ui.Run(() => Shown(s).Size));
                Assert.True(Pixel(s, 195, 95).R < 50, "after undoing to the two flips the corner is black again");
                Assert.InRange(Pixel(s, 10, 10).R, 180, 220);
                // Redo replays the next undone edit, which is grey.
                s.Handler("btnRedo_Click");
                Color regrey = Pixel(s, 10, 10);
                Assert.True(regrey.R == regrey.G && regrey.G == regrey.B, "redo replays grey");
            }
        }

        [Fact]
        public void EditsWithNoImageShownAskForOne()
        {
            using (Scanner s = new Scanner())
            {
                s.Folder("A");
                s.Start();
                foreach (string h in new[] { "btnFlipH_Click", "label2_Click", "btnSharpen_Click", "btnUndo_Click", "btnApply_Click", "BtnSize_Click", "btnCorrect_Click", "btnClip_Click", "btnPrint_Click", "btnRelief_Click" })
                {
                    s.Handler(h);
                }
                // With no page selected, each of the ten handlers, undo, save and print included,
                // shows the same prompt once.
                Assert.Equal(10, Ui.Messages.FindAll(m => m == "请选择一张图片编辑").Count);
            }
        }

        /// <summary>Crops the picture from (x0, y0) to (x1, y1), in parts of the clip panel's size.</summary>
        private static void Crop(Scanner s, double x0, double y0, double x1, double y1)
        {
            s.Handler("btnClip_Click");
            Ui.Run(() =>
            {
                // The clip button puts a ClipTransPanel as the first control of panelPicture, and
                // the panel's size scales the fractions.
                ClipTransPanel clip = (ClipTransPanel)Ui.Find<Panel>(s.Form, "panelPicture").Controls[0];
                Size size = clip.Size;
                Ui.Call(clip, "ClipTransPanel_MouseDown", clip, new MouseEventArgs(MouseButtons.Left, 1, (int)(size.Width * x0), (int)(size.Height * y0), 0));
                Ui.Call(clip, "ClipTransPanel_MouseMove", clip, new MouseEventArgs(MouseButtons.Left, 0, (int)(size.Width * x1), (int)(size.Height * y1), 0));
                Ui.Call(clip, "ClipTransPanel_MouseUp", clip, new MouseEventArgs(MouseButtons.Left, 1, (int)(size.Width * x1), (int)(size.Height * y1), 0));
                // A press, a drag with the left button and a release draw the box, and OK applies
                // it.
                Ui.Call(clip, "btnOK_Click", null, EventArgs.Empty);
            });
        }

        [Fact]
        public void CropCutsTheDraggedRegionFromTheImage()
        {
            using (Scanner s = Open())
            {
                // A click that draws no box ends the drawing: a later move with no button draws none.
                s.Handler("btnClip_Click");
                Ui.Run(() =>
                {
                    ClipTransPanel clip = (ClipTransPanel)Ui.Find<Panel>(s.Form, "panelPicture").Controls[0];
                    Ui.Call(clip, "ClipTransPanel_MouseDown", clip, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                    Ui.Call(clip, "ClipTransPanel_MouseUp", clip, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                    Ui.Call(clip, "ClipTransPanel_MouseMove", clip, new MouseEventArgs(MouseButtons.None, 0, 60, 60, 0));
                    // After a press and release at the same point and a move with no button,
                    // clipRect is still null.
                    Assert.Null(Ui.Field(clip, "clipRect"));
                    Ui.Call(clip, "btnCancel_Click", null, EventArgs.Empty);
                });

                // Half the panel in each direction cuts about half of the 200 by 100 page. The
                // ranges allow a few pixels of slack.
                Crop(s, 0, 0, 0.5, 0.5);
                Size cut = Ui.Run(() => Shown(s).Size);
                Assert.InRange(cut.Width, 95, 101);
                Assert.InRange(cut.Height, 45, 51);
                // The newest doneList entry records the operation as Clip.
                Assert.Equal("Clip", ImageOperateTypeName(s));

                // A region that ends past the picture's edge is cut at the edge, and undo and redo
                // replay that cut.
                Crop(s, 0.1, 0.1, 2, 2);
                Size edge = Ui.Run(() => Shown(s).Size);
                s.Handler("btnUndo_Click");
                s.Handler("btnRedo_Click");
                // Redo after undo must give the same size as the cut that was limited at the edge.
                Assert.Equal(edge, Ui.Run(() => Shown(s).Size));
            }
        }

        private static string ImageOperateTypeName(Scanner s)
        {
            // doneList is a Stack, so Peek gives the most recent operation.
            return Ui.Run(() => ((System.Collections.Generic.Stack<ScanManage.Model.ImageOperateType>)Ui.Field(s.Form, "doneList")).Peek().OptType.ToString());
        }

        [Fact]
        public void CorrectCutsTheDarkBorderThroughClip()
        {
            using (Scanner s = new Scanner())
            {
                string dir = s.Folder("A");
                using (Bitmap bmp = new Bitmap(300, 200))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Black);
                    // The page is 300 by 200 and black, with a white 220 by 140 area at (40, 30).
                    // Correction cuts the black border, leaving about 220 by 140, within 10
                    // pixels.
                    g.FillRectangle(Brushes.White, 40, 30, 220, 140);
                    bmp.Save(Path.Combine(dir, "page.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                s.Start();
                s.Click(s.Tree, "A");
                s.Handler("btnCorrect_Click");
                Size size = Ui.Run(() => Shown(s).Size);
                Assert.InRange(size.Width, 210, 230);
                Assert.InRange(size.Height, 130, 150);
                Assert.Equal("Correct", ImageOperateTypeName(s));
            }
        }

        [Fact]
        public void SizeDialogScalesTheImageAndUndoReplaysIt()
        {
            using (Scanner s = Open())
            {
                Ui.Answer(f =>
                {
                    // When the size dialog opens, it is set to 50 by 40 and confirmed.
                    Ui.Find<NumericUpDown>(f, "numWidth").Value = 50;
                    Ui.Find<NumericUpDown>(f, "numHeight").Value = 40;
                    Ui.Find<Button>(f, "btnOK").PerformClick();
                });
                s.Handler("BtnSize_Click");
                Assert.Equal(new Size(50, 40), Ui.Run(() => Shown(s).Size));
                // Both the working bitmap and the picture box's image take the new size.
                Assert.Equal(new Size(50, 40), Ui.Run(() => s.Get<PictureBox>("pictureBox").Image.Size));
                s.Handler("btnFlipH_Click");
                s.Handler("btnUndo_Click");
                // Undoing the flip after the resize keeps 50 by 40, so undo does not return the
                // image to the 200 by 100 file.
                Assert.Equal(new Size(50, 40), Ui.Run(() => Shown(s).Size));
            }
        }

        [Fact]
        public void SaveWritesTheEditInTheFilesFormatAndSwitchingPagesOffersToSave()
        {
            using (Scanner s = new Scanner())
            {
                string dir = s.Folder("A", "a.png", "b.jpg");
                // a.png is renamed to a.bmp and rewritten as a 200 by 100 image, so saving has to
                // follow the .bmp name.
                File.Move(Path.Combine(dir, "a.png"), Path.Combine(dir, "a.bmp"));
                Ui.MakeImage(Path.Combine(dir, "a.bmp"), 200, 100, Color.Red);
                s.Start();
                s.Click(s.Tree, "A");
                s.Click(s.List, "a.bmp");
                s.Handler("btnRelief_Click");
                s.Handler("btnApply_Click");
                Assert.Equal("保存成功", Ui.Messages[Ui.Messages.Count - 1]);
                s.Handler("btnLeftRotate_Click");
                s.Handler("btnApply_Click");
                Assert.Equal("保存成功", Ui.Messages[Ui.Messages.Count - 1]);
                using (Image saved = Image.FromFile(Path.Combine(dir, "a.bmp")))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Bmp.Guid, saved.RawFormat.Guid);
                    // After relief and a save, then a left turn and another save, the file is a
                    // BMP turned to 100 by 200, and each save reports the same success text.
                    Assert.Equal(new Size(100, 200), saved.Size);
                }

                s.Handler("btnRightRotate_Click");
                // With a right turn unsaved, switching to b.jpg raises a dialog whose title is
                // checked below. Answering OK saves, so the file turns back to 200 by 100 and
                // IsSaveDispImage is cleared.
                Ui.Answer(Ui.Result(DialogResult.OK));
                s.Click(s.List, "b.jpg");
                Assert.Contains("提示", Ui.Dialogs);
                using (Image saved = Image.FromFile(Path.Combine(dir, "a.bmp")))
                {
                    Assert.Equal(new Size(200, 100), saved.Size);
                }
                Assert.False(s.Get<bool>("IsSaveDispImage"));
            }
        }

        [Fact]
        public void PrintHandsTheFileToTheShellsPrintVerb()
        {
            using (Scanner s = Open())
            {
                string log = Path.Combine(s.CaseDir, "shell.log");
                Environment.SetEnvironmentVariable("SHELL32_LOG", log);
                s.Handler("btnPrint_Click");
                // The log variable is cleared straight after, so later tests write no shell log.
                Environment.SetEnvironmentVariable("SHELL32_LOG", null);
                // The log holds one line: the verb print, a tab and the page's full path.
                Assert.Equal("print\t" + Path.Combine(s.CaseDir, "A", "a.jpg"), File.ReadAllText(log).Trim());
            }
        }

        [Fact]
        public void ImageOperationsFollowTheirRules()
        {
            using (Bitmap bmp = new Bitmap(4, 1))
            {
                bmp.SetPixel(0, 0, Color.FromArgb(128, 128, 128));
                bmp.SetPixel(1, 0, Color.FromArgb(127, 127, 127));
                bmp.SetPixel(2, 0, Color.FromArgb(255, 0, 0));
                bmp.SetPixel(3, 0, Color.FromArgb(10, 20, 30));
                Bitmap bw = BitmapUtils.BWHandel(bmp);
                // At the black-and-white threshold, grey 128 becomes 255, grey 127 becomes 0, and
                // pure red becomes 0.
                Assert.Equal(new byte[] { 255, 0, 0 }, new[] { bw.GetPixel(0, 0).R, bw.GetPixel(1, 0).R, bw.GetPixel(2, 0).R });
                // PGray gives pure red a grey of 76, matching 0.299 × 255 ≈ 76.
                Assert.Equal(76, BitmapUtils.PGray(bmp).GetPixel(2, 0).G);
                // Reverse2 subtracts each channel from 255, so (10, 20, 30) becomes (245, 235,
                // 225).
                Assert.Equal(Color.FromArgb(245, 235, 225), BitmapUtils.Reverse2(bmp).GetPixel(3, 0));
                // Sharpen leaves the pixel in the last column unchanged.
                Assert.Equal(bmp.GetPixel(3, 0), BitmapUtils.Sharpen(bmp, 0.9f).GetPixel(3, 0));
            }
            string dir = Ui.TempDir();
            // A missing input returns false and writes no output file.
            Assert.False(BitmapUtils.ImgCuttingEdge(Path.Combine(dir, "none.jpg"), 0.02f, 0.01f, 0.02f, 0.01f, Path.Combine(dir, "out.jpg")));
            Assert.False(File.Exists(Path.Combine(dir, "out.jpg")));
            Ui.MakeImage(Path.Combine(dir, "in.png"), 100, 200, Color.White);
            // The first and third fractions trim the width and the second and fourth trim the
            // height: 100 − 10 − 20 = 70 and 200 − 10 − 20 = 170.
            Assert.True(BitmapUtils.ImgCuttingEdge(Path.Combine(dir, "in.png"), 0.1f, 0.05f, 0.2f, 0.1f, Path.Combine(dir, "out.png")));
            using (Image cut = Image.FromFile(Path.Combine(dir, "out.png")))
            {
                Assert.Equal(new Size(70, 170), cut.Size);
            }
        }
    }
}
