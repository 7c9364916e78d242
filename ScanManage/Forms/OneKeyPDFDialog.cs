using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using ScanManage.Utils;

namespace ScanManage.Forms
{
    /// <summary>
    /// 一键PDF: one PDF with a page for each image, in order, each page the size of its image.
    /// </summary>
    public class OneKeyPDFDialog : PageFileDialog
    {
        public OneKeyPDFDialog(List<string> paths)
            : base(paths, "一键PDF", "PDF files(*.pdf)|*.pdf")
        {
        }

        protected override void Write(string fileName)
        {
            WritePdf(paths, fileName);
        }

        /// <summary>Writes one PDF with a page for each image, in order.</summary>
        public static void WritePdf(List<string> paths, string fileName)
        {
            using (PdfDocument document = new PdfDocument())
            {
                foreach (string path in paths)
                {
                    MemoryStream stream = new MemoryStream();
                    using (Bitmap bmp = BitmapUtils.GetGraphicsBmp(path))
                    {
                        bmp.Save(stream, ImageFormat.Jpeg);
                    }
                    stream.Position = 0;
                    XImage image = XImage.FromStream(stream);
                    PdfPage page = document.AddPage();
                    page.Width = XUnit.FromPoint(image.PointWidth);
                    page.Height = XUnit.FromPoint(image.PointHeight);
                    using (XGraphics g = XGraphics.FromPdfPage(page))
                    {
                        g.DrawImage(image, 0, 0, page.Width.Point, page.Height.Point);
                    }
                }
                // Saving waits on PDFsharp's own tasks; off the UI thread they cannot wait on its
                // message loop.
                Task.Run(() => document.Save(fileName)).Wait();
            }
        }
    }
}
