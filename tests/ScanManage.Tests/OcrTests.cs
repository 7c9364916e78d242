/*
 * Runs the main window's batch OCR and double-layer PDF handlers end to end and checks their
 * output files. Open writes one JPEG page per given text into case folder A, starts the window,
 * clicks A and checks every node in the file list. Before each handler runs, Answer queues replies
 * for the three modal windows that open in turn: the language dialog, the OCR dialog and the save
 * dialog. Each test then reads the docx or PDF that was written and checks Ui.Messages for any
 * message box shown.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScanManage.Tests
{
    /// <summary>批量OCR and 双层PDF through the OCR dialog and its engine (issue 6).</summary>
    public class OcrTests
    {
        /// <summary>A page with one line of printed text.</summary>
        internal static void Page(string path, string text)
        {
            using (Bitmap bmp = new Bitmap(900, 250))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font("WenQuanYi Zen Hei", 48))
            {
                g.Clear(Color.White);
                g.DrawString(text, font, Brushes.Black, 40, 70);
                // The page is saved as JPEG whatever extension the path has.
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }

        private static Scanner Open(params string[] texts)
        {
            Scanner s = new Scanner();
            // Folder is given no file names, so it only creates the empty folder A; the pages come
            // from Page.
            string dir = s.Folder("A");
            for (int i = 0; i < texts.Length; i++)
            {
                Page(Path.Combine(dir, "p" + i + ".jpg"), texts[i]);
            }
            // The pages are written before the window starts and A is clicked, so the list shown
            // for A holds them.
            s.Start();
            s.Click(s.Tree, "A");
            Ui.Run(() =>
            {
                // Every page node is checked, as a user would tick them before a batch run.
                s.List.CheckBoxes = true;
                foreach (TreeNode n in s.List.Nodes)
                {
                    n.Checked = true;
                }
            });
            return s;
        }

        /// <summary>
        /// Picks the language and starts; the OCR dialog is activated, as a window manager does
        /// when it gets the focus (Xvfb runs none), which asks where to save; once it has run, its
        /// button is clicked.
        /// </summary>
        private static void Answer(string file)
        {
            // Answers are taken in the order the modal windows open, so the language dialog comes
            // first.
            Ui.Answer(f => Ui.Find<Button>(f, "btnOK").PerformClick());
            Ui.Answer(f =>
            {
                // OnActivated is called through reflection because no window manager runs to
                // activate the dialog.
                Ui.Call(f, "OnActivated", EventArgs.Empty);
                Button button = Ui.Find<Button>(f, "btnCancel");
                // The button is pressed only if it is shown; if it is hidden at that moment,
                // nothing is pressed here.
                if (button.Visible)
                {
                    button.PerformClick();
                }
            });
            // A null file cancels the save dialog; otherwise the path is typed in and the dialog
            // is confirmed.
            Ui.Answer(file == null ? Ui.Result(DialogResult.Cancel) : Ui.Choose(file));
        }

        [Fact]
        public void BatchOcrWritesTheTextOfEveryPageIntoADocx()
        {
            using (Scanner s = Open("HELLO WORLD 2026", "扫描文档管理"))
            {
                string docx = Path.Combine(s.CaseDir, "out.docx");
                Answer(docx);
                s.Handler("btnBatchOCR_Click");
                using (DocumentFormat.OpenXml.Packaging.WordprocessingDocument doc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(docx, false))
                {
                    // Spaces are stripped so the match does not depend on spacing: the first page
                    // must give HELLOWORLD2026.
                    string text = doc.MainDocumentPart.Document.Body.InnerText.Replace(" ", "");
                    Assert.Contains("HELLOWORLD2026", text);
                    // Only a leading part of the second page's text has to be found.
                    Assert.Contains("扫描文档", text);
                }
                Assert.Empty(Ui.Messages);
            }
        }

        [Fact]
        public void DoubleLayerPdfHoldsThePagesWithTextThatCanBeFound()
        {
            using (Scanner s = Open("HELLO WORLD 2026", "SECOND PAGE"))
            {
                string pdf = Path.Combine(s.CaseDir, "out.pdf");
                Answer(pdf);
                s.Handler("btnDoubleDeckPDF_Click");
                // The "-" argument sends the extracted text to standard output, and quoting keeps
                // a path with spaces whole.
                Process text = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                string found = text.StandardOutput.ReadToEnd();
                // Output is read to the end before waiting, so a full pipe cannot block the child
                // process.
                text.WaitForExit();
                Assert.Contains("HELLO WORLD", found);
                Assert.Contains("SECOND PAGE", found);
                using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                {
                    // One PDF page is expected per image.
                    Assert.Equal(2, doc.PageCount);
                }
            }
        }

        [Fact]
        public void CancellingTheSaveEndsQuietlyAndAPageThatIsNoImageFails()
        {
            using (Scanner s = Open("HELLO"))
            {
                // The save dialog is cancelled, and no message box may follow.
                Answer(null);
                s.Handler("btnBatchOCR_Click");
                Assert.Empty(Ui.Messages);

                // p0.jpg stays listed and checked but now holds plain text, so it no longer
                // decodes as an image.
                File.WriteAllText(Path.Combine(s.CaseDir, "A", "p0.jpg"), "no image");
                Answer(Path.Combine(s.CaseDir, "bad.docx"));
                s.Handler("btnBatchOCR_Click");
                // Messages was empty after the cancelled run, so it must now hold exactly the one
                // failure message.
                Assert.Equal(new[] { "OCR转化失败！" }, Ui.Messages);
                // A failed run must not leave a docx behind.
                Assert.False(File.Exists(Path.Combine(s.CaseDir, "bad.docx")));
            }
        }
    }
}
