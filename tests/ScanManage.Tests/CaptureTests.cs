/*
 * Drives the capture flow end to end. JYScanner's capture, insert and retake handlers launch the
 * camera program, and the test reads that program's arguments back from /proc. ImageCaptureDialog
 * is opened directly with the settings a mode-1 launch gives it. CameraArguments and CloseCamera
 * pair up around each launch: the first finds the running camera and its argument text, and the
 * second ends it and waits for the main window to reappear, so each launch is closed before the
 * next handler runs. The dialog tests press handlers by name and check the numbered files written
 * to a temporary folder, the dialog's list and its view settings.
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
    /// <summary>Capture: the camera program JYScanner starts and its capture window (issue 7).</summary>
    public class CaptureTests
    {
        /// <summary>The camera program's command line, once it runs.</summary>
        private static string CameraArguments(out Process camera)
        {
            // Polls up to 100 times, 100 ms apart, so the camera has about ten seconds to appear
            // before null is returned and camera is left null.
            for (int i = 0; i < 100; i++)
            {
                // Each /proc entry is a candidate. When its command line matches, the process id
                // is taken from the directory name.
                foreach (string dir in Directory.GetDirectories("/proc"))
                {
                    string cmd;
                    try
                    {
                        // cmdline separates arguments with NUL characters. Turning them into
                        // spaces gives one line, such as "... Doccamera.exe 1 <folder>\ IMG_
                        // 0001", which the tests compare against.
                        cmd = File.ReadAllText(Path.Combine(dir, "cmdline")).Replace('\0', ' ').Trim();
                    }
                    catch (Exception)
                    {
                        // Entries that vanish between listing and reading, or whose cmdline cannot
                        // be read, are skipped.
                        continue;
                    }
                    int at = cmd.IndexOf("Doccamera.exe ");
                    if (at >= 0)
                    {
                        camera = Process.GetProcessById(int.Parse(Path.GetFileName(dir)));
                        // Only the text after the marker and its trailing space is returned, so
                        // the result starts at the mode argument.
                        return cmd.Substring(at + "Doccamera.exe ".Length);
                    }
                }
                Thread.Sleep(100);
            }
            camera = null;
            return null;
        }

        /// <summary>Closes the camera program as the user would, and waits until JYScanner shows again.</summary>
        private static void CloseCamera(Scanner s, Process camera)
        {
            Thread.Sleep(2000);
            // Killing the process and waiting for it to exit take the place of the user closing
            // the camera. The main form's return is then polled for up to 50 × 100 ms. The loop
            // stops early once the form is visible and does not fail if it never is, so callers
            // assert visibility themselves.
            camera.Kill();
            camera.WaitForExit();
            for (int i = 0; i < 50 && !Ui.Run(() => s.Form.Visible); i++)
            {
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void CaptureStartsTheCameraInTodaysFolderAndTheWindowComesBackWithTheNewPages()
        {
            using (Scanner s = new Scanner())
            {
                // Once the scanner starts, relative paths resolve against the folder the test
                // binaries run from.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                s.Start();
                s.Handler("btnImageCapture_Click");
                Process camera;
                string args = CameraArguments(out camera);
                // Captures go into a folder named for today as yyyyMMdd under the case directory.
                // Single() requires exactly one subfolder inside it.
                string today = Path.Combine(s.CaseDir, DateTime.Now.ToString("yyyyMMdd"));
                string folder = Directory.GetDirectories(today).Single();
                // The expected folder is joined with backslashes whatever the host's separator,
                // matching the Windows-style path carried in the arguments.
                string listed = s.CaseDir + "\\" + Path.GetFileName(today) + "\\" + Path.GetFileName(folder);
                // The arguments are mode 1, the folder with a trailing backslash, the IMG_ prefix
                // and 0001 as the first number. The main window stays hidden while the camera
                // runs.
                Assert.Equal("1 " + listed + "\\ IMG_ 0001", args);
                Assert.False(Ui.Run(() => s.Form.Visible));

                // A page is written as if the camera had saved it. After the close, the window
                // returns with that page in its list.
                Ui.MakeImage(Path.Combine(folder, "IMG_0001.jpg"), 80, 60, Color.Green);
                CloseCamera(s, camera);
                Assert.True(Ui.Run(() => s.Form.Visible));
                Assert.Equal(new[] { "IMG_0001.jpg" }, Ui.Run(() => s.List.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));

                s.Handler("insertItem_Click");
                // With IMG_0001 already in the folder, insert asks for the next number, 0002, in
                // the same mode.
                Assert.Equal("1 " + listed + "\\ IMG_ 0002", CameraArguments(out camera));
                CloseCamera(s, camera);

                s.Handler("rePhotoClick");
                // Retake switches to mode 2 and passes the page's full path with its own number,
                // 0001, instead of the next one. The page path comes from Path.Combine, so it uses
                // the host separator, unlike the folder.
                Assert.Equal("2 " + listed + "\\ " + Path.Combine(folder, "IMG_0001.jpg") + " 0001", CameraArguments(out camera));
                CloseCamera(s, camera);
                Assert.True(Ui.Run(() => s.Form.Visible));

                // A camera program that does not start leaves the window shown.
                Ui.SetField(s.Form, "SannerExeFullName", "Missing.exe");
                s.Handler("btnImageCapture_Click");
                Assert.True(Ui.Run(() => s.Form.Visible));
            }
        }

        /// <summary>The capture window as Doccamera.exe opens it for mode 1 in the folder.</summary>
        private static ImageCaptureDialog Open(string folder)
        {
            // Scanner.Prepare runs before the dialog is built. The fields set below copy what a
            // mode-1 launch passes: not a retake, the save folder with a trailing backslash, and
            // the name prefix.
            Scanner.Prepare();
            return Ui.Run(() =>
            {
                ImageCaptureDialog dialog = new ImageCaptureDialog();
                dialog.IsRePhotograph = 0;
                dialog.strSavePath = folder + "\\";
                dialog.pre = "IMG_";
                dialog.Show();
                // Show followed by DoEvents lets the form handle its pending messages before any
                // handler is pressed.
                Application.DoEvents();
                return dialog;
            });
        }

        private static void Choose(ImageCaptureDialog dialog, string combo, string text)
        {
            Ui.Run(() =>
            {
                ComboBox box = (ComboBox)Ui.Field(dialog, combo);
                // The entry is picked by its displayed text. If none matches, FindIndex gives -1
                // and the combo is left with no selection.
                box.SelectedIndex = box.Items.Cast<ScanManage.Model.ComboBoxItem>().ToList().FindIndex(i => i.Text == text);
            });
        }

        private static void Click(ImageCaptureDialog dialog, string handler)
        {
            // Handlers receive a null sender and EventArgs.Empty, as in a click with no source
            // control.
            Ui.Run(() => Ui.Call(dialog, handler, null, EventArgs.Empty));
        }

        private static Bitmap Load(string path)
        {
            // Reading the bytes first means the Bitmap holds no open handle on the file, so later
            // shots can overwrite a page the test has already loaded.
            return new Bitmap(new MemoryStream(File.ReadAllBytes(path)));
        }

        [Fact]
        public void ShotsAreNumberedInEachTypeAndColourAndBookModeWritesTwoHalves()
        {
            string folder = Ui.TempDir();
            // IMG_0007 already exists, so numbering continues from 0008. The counter is shared
            // across file types, giving 0008.jpg, 0009.png, 0010.bmp and 0011.tif.
            Ui.MakeImage(Path.Combine(folder, "IMG_0007.jpg"), 10, 10, Color.Red);
            ImageCaptureDialog dialog = Open(folder);
            foreach (string type in new[] { "jpg", "png", "bmp", "tif" })
            {
                Choose(dialog, "comboBoxImageType", type);
                Click(dialog, "btnShot_Click");
            }
            Assert.True(File.Exists(Path.Combine(folder, "IMG_0008.jpg")));
            Assert.True(File.Exists(Path.Combine(folder, "IMG_0009.png")));
            Assert.True(File.Exists(Path.Combine(folder, "IMG_0010.bmp")));
            using (Image tif = Image.FromFile(Path.Combine(folder, "IMG_0011.tif")))
            {
                // The .tif is checked by its decoded format, not only by its name.
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Tiff.Guid, tif.RawFormat.Guid);
            }

            // The chosen colour entry applies to the next shot. The frame is large enough that
            // (1000, 700) lies inside it, and there a grey pixel has red and blue within 8 of each
            // other.
            Choose(dialog, "comboBoxImageColor", "灰色");
            Click(dialog, "btnShot_Click");
            using (Bitmap grey = Load(Path.Combine(folder, "IMG_0012.jpg")))
            {
                Color c = grey.GetPixel(1000, 700);
                Assert.True(Math.Abs(c.R - c.B) < 8, "grey");
            }
            Choose(dialog, "comboBoxImageColor", "黑白");
            Click(dialog, "btnShot_Click");
            using (Bitmap bw = Load(Path.Combine(folder, "IMG_0013.jpg")))
            {
                // In the black-and-white shot, red is below 40 at (1000, 700) and above 215 at
                // (600, 800).
                Assert.True(bw.GetPixel(1000, 700).R < 40 && bw.GetPixel(600, 800).R > 215, "black and white");
            }

            Choose(dialog, "comboBoxImageColor", "彩色");
            Choose(dialog, "comboBoxImageType", "jpg");
            // Book mode writes one shot as two halves, _1 and _2, under the same number 0014. Each
            // half here is 600 by 900.
            Choose(dialog, "comboBoxDocType", "双页书本");
            Click(dialog, "btnShot_Click");
            using (Bitmap left = Load(Path.Combine(folder, "IMG_0014_1.jpg")))
            {
                Assert.Equal(new Size(600, 900), left.Size);
            }
            Assert.True(File.Exists(Path.Combine(folder, "IMG_0014_2.jpg")));
            // The halves are written in the format their names give.
            Choose(dialog, "comboBoxImageType", "png");
            Click(dialog, "btnShot_Click");
            using (Image half = Image.FromFile(Path.Combine(folder, "IMG_0015_2.png")))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, half.RawFormat.Guid);
            }
            ListView list = Ui.Run(() => (ListView)Ui.Field(dialog, "listViewImages"));
            // The list holds ten entries: six single shots from 0008 to 0013, plus two halves each
            // for 0014 and 0015. The IMG_0007 that was in the folder before the dialog opened is
            // not among them.
            Assert.Equal(10, Ui.Run(() => list.Items.Count));

            // A page clicked in the list is shot again in its place.
            Func<string> items = () => Ui.Run(() => string.Join(" ", list.Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.ImageIndex)));
            // The list's text and image-index pairs are recorded before the retake and must come
            // back unchanged.
            string shot = items();
            Ui.Run(() =>
            {
                Rectangle item = list.Items[1].Bounds;
                // The click lands five pixels inside the second item's bounds, so the handler's
                // position falls on that item.
                Ui.Call(dialog, "listViewImages_MouseClick", list, new MouseEventArgs(MouseButtons.Left, 1, item.X + 5, item.Y + 5, 0));
            });
            Click(dialog, "rePhoto_Click");
            // Retake followed by a shot replaces the clicked page instead of adding a new entry or
            // number.
            Click(dialog, "btnShot_Click");
            Assert.Equal(shot, items());
            Ui.Run(() => dialog.Dispose());
        }

        [Fact]
        public void RetakeReplacesTheFileAndTheViewSettingsShapeTheFrame()
        {
            string folder = Ui.TempDir();
            string page = Ui.MakeImage(Path.Combine(folder, "IMG_0001.jpg"), 10, 10, Color.Red);
            ImageCaptureDialog dialog = Ui.Run(() =>
            {
                ImageCaptureDialog d = new ImageCaptureDialog();
                // In retake mode, strSavePath is the page file itself rather than a folder, and no
                // prefix is set.
                d.IsRePhotograph = 1;
                d.strSavePath = page;
                d.Show();
                Application.DoEvents();
                return d;
            });
            // A right turn before the shot makes the saved frame portrait, 900 by 1200. The page
            // is overwritten in place, and the list holds a single entry.
            Click(dialog, "btnRightRotate_Click");
            Click(dialog, "btnShot_Click");
            using (Bitmap shot = Load(page))
            {
                Assert.Equal(new Size(900, 1200), shot.Size);
            }
            Assert.Equal(1, Ui.Run(() => ((ListView)Ui.Field(dialog, "listViewImages")).Items.Count));
            // One right turn and two left turns net a quarter turn left, which rotateAngle keeps
            // as 270 rather than -90.
            Click(dialog, "btnLeftRotate_Click");
            Click(dialog, "btnLeftRotate_Click");
            Assert.Equal((short)270, Ui.Run(() => (short)Ui.Field(dialog, "rotateAngle")));

            NumericUpDown brightness = Ui.Run(() => (NumericUpDown)Ui.Field(dialog, "m_BrightnessVal"));
            // At the lowest brightness, the red page's centre, (450, 600) in the 900 by 1200
            // frame, has red below 200.
            Ui.Run(() => brightness.Value = brightness.Minimum);
            Click(dialog, "btnShot_Click");
            using (Bitmap dark = Load(page))
            {
                Assert.True(dark.GetPixel(450, 600).R < 200, "darker at the lowest brightness");
            }
            // The video default button puts brightness back to 0. The zoom and display buttons
            // that follow must leave the rotation at 270.
            Click(dialog, "btnVideoDefault_Click");
            Assert.Equal(0m, Ui.Run(() => brightness.Value));
            foreach (string h in new[] { "btnZoomIn_Click", "btnZoomOut_Click", "btnZoomOriginal_Click", "btnDisplay4_3_Click", "btnSelfAdaption_Click" })
            {
                Click(dialog, h);
            }
            Assert.Equal((short)270, Ui.Run(() => (short)Ui.Field(dialog, "rotateAngle")));
            Ui.Run(() => dialog.Dispose());
        }

        [Fact]
        public void OcrPrintOpenDeleteAndDoubleClickReachTheirTargets()
        {
            string folder = Ui.TempDir();
            string log = Path.Combine(folder, "open.log");
            string shell = Path.Combine(folder, "shell.log");
            // The asserts at the end read these two files: the open log lists each path handed
            // over to be opened, and the shell log lists verbs such as print.
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            Environment.SetEnvironmentVariable("SHELL32_LOG", shell);
            // The OCR document is then found in the temporary folder, which is also the working
            // directory.
            Environment.CurrentDirectory = folder;
            ImageCaptureDialog dialog = Open(folder);
            Click(dialog, "btnOcr_Click");
            string docx = Directory.GetFiles(folder, "*.docx").Single();
            using (DocumentFormat.OpenXml.Packaging.WordprocessingDocument doc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(docx, false))
            {
                Assert.Contains("DOCUMENT CAMERA", doc.MainDocumentPart.Document.Body.InnerText);
            }
            Click(dialog, "btnPrint_Click");
            Click(dialog, "btnOpenSavePath_Click");
            // The shot creates IMG_0001.jpg, which the double click opens and the delete then
            // removes.
            Click(dialog, "btnShot_Click");
            Ui.Run(() =>
            {
                ListView list = (ListView)Ui.Field(dialog, "listViewImages");
                Rectangle item = list.Items[0].Bounds;
                Ui.Call(dialog, "listViewImages_MouseDoubleClick", list, new MouseEventArgs(MouseButtons.Left, 2, item.X + 5, item.Y + 5, 0));
                // Delete acts on the focused item, so focus is set to the page before
                // deleteItem_Click.
                list.FocusedItem = list.Items[0];
                Ui.Call(dialog, "deleteItem_Click", null, EventArgs.Empty);
            });
            // The logs are read after a 1.5-second pause. The shell log variable is then cleared,
            // so later tests write no shell log.
            Thread.Sleep(1500);
            Environment.SetEnvironmentVariable("SHELL32_LOG", null);
            Assert.False(File.Exists(Path.Combine(folder, "IMG_0001.jpg")));
            // Exactly three paths were opened: the OCR document, the folder from the save-path
            // button and the page from the double click. GetFullPath and trimming the trailing
            // slash let the folder compare equal, and sorting makes the check independent of the
            // order of opening.
            Assert.Equal(new[] { docx, folder, Path.Combine(folder, "IMG_0001.jpg") }.OrderBy(p => p), File.ReadAllLines(log).Select(p => Path.GetFullPath(p).TrimEnd('/')).OrderBy(p => p));
            // Print goes to the shell's print verb, which is logged as the verb, a tab and the
            // target.
            Assert.StartsWith("print\t", File.ReadAllLines(shell).First(l => l.StartsWith("print")));
            Ui.Run(() => dialog.Dispose());
        }
    }
}
