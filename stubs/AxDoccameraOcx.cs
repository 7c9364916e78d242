// Stand-in for the document camera's ActiveX control (AxDOCCAMERAOCXLib.AxDoccameraOcx and its
// type library DOCCAMERAOCXLib), a device that is not here. Its "camera" renders a drawn test page
// as the frame, turned, lit and coloured by the control's settings; the save calls write that
// frame to <dir>\<name>.<ext> in the asked format (grey for bSaveGray, black and white for
// bSaveTifJPG); the OCR calls go through the OCR engine stand-in (FREngine.cs, tesseract);
// printing hands the frame to the shell's print verb.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FREngine;
using ScanManage.Utils;

namespace DOCCAMERAOCXLib
{
    public interface _DDoccameraOcxEvents
    {
    }
}

namespace AxDOCCAMERAOCXLib
{
    /// <summary>
    /// Derives from Control, not from AxHost as generated ActiveX wrappers do, so no COM control is
    /// created or hosted and all drawing happens in OnPaint.
    /// </summary>
    public class AxDoccameraOcx : Control, ISupportInitialize
    {
        private bool playing;
        private short angle;
        private int dispMode;
        private float zoom = 1f;
        private int brightness;
        private int contrast = 32;
        private int saturation = 64;
        private long quality = 75;

        public AxDoccameraOcx()
        {
            this.BackColor = Color.Black;
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Only stored here, while setting OcxState on an AxHost wrapper applies the ActiveX
        /// control's persisted state; nothing in this class reads it.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        /// <summary>
        /// BeginInit and EndInit are empty here, whereas AxHost uses them to track initialisation
        /// before the ActiveX control is created.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The current frame: a printed test page, turned, lit and coloured as set.</summary>
        private Bitmap Frame()
        {
            Bitmap page = new Bitmap(1200, 900);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, 0, 0, 120, 90);
                g.FillRectangle(Brushes.SteelBlue, 900, 600, 200, 200);
                using (Font font = new Font(FontFamily.GenericSansSerif, 40))
                {
                    g.DrawString("DOCUMENT CAMERA", font, Brushes.Black, 200, 200);
                    g.DrawString("Test page " + DateTime.Now.ToString("yyyy-MM-dd"), font, Brushes.Black, 200, 320);
                }
            }
            page.RotateFlip(angle == 90 ? RotateFlipType.Rotate90FlipNone : angle == 180 ? RotateFlipType.Rotate180FlipNone
                : angle == 270 ? RotateFlipType.Rotate270FlipNone : RotateFlipType.RotateNoneFlipNone);
            float k = contrast / 32f;
            float b = brightness / 128f + (1 - k) / 2;
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(new ColorMatrix(new float[][]
            {
                new float[] { k, 0, 0, 0, 0 },
                new float[] { 0, k, 0, 0, 0 },
                new float[] { 0, 0, k, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { b, b, b, 0, 1 },
            }));
            Bitmap frame = new Bitmap(page.Width, page.Height);
            using (Graphics g = Graphics.FromImage(frame))
            {
                g.DrawImage(page, new Rectangle(0, 0, page.Width, page.Height), 0, 0, page.Width, page.Height, GraphicsUnit.Pixel, attributes);
            }
            page.Dispose();
            Bitmap result = BitmapUtils.KiSaturation(frame, (saturation - 64) * 100 / 64);
            frame.Dispose();
            return result;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!playing)
            {
                return;
            }
            using (Bitmap frame = Frame())
            {
                float w = Width;
                float h = Height;
                if (dispMode == 0)
                {
                    // 4:3: the largest 4:3 box that fits, the frame drawn into it.
                    w = Math.Min(Width, Height * 4f / 3f);
                    h = w * 3f / 4f;
                }
                w *= zoom;
                h *= zoom;
                e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
                e.Graphics.DrawImage(frame, (Width - w) / 2, (Height - h) / 2, w, h);
            }
        }

        public bool bStartPlay()
        {
            return bStartPlayRotate(angle);
        }

        public bool bStartPlayRotate(short rotate)
        {
            angle = rotate;
            playing = true;
            Invalidate();
            return true;
        }

        public bool bStopPlay()
        {
            playing = false;
            Invalidate();
            return true;
        }

        public bool bSetMode(short mode)
        {
            return true;
        }

        public void vSetVideoDispMode(int mode)
        {
            dispMode = mode;
            Invalidate();
        }

        public void ResizeVideoWindow()
        {
            Invalidate();
        }

        public void vZoomIn()
        {
            zoom *= 1.25f;
            Invalidate();
        }

        public void vZoomOut()
        {
            zoom /= 1.25f;
            Invalidate();
        }

        public void vZoomOriginal()
        {
            zoom = 1f;
            Invalidate();
        }

        public void vSetBrightness(short value)
        {
            brightness = value;
            Invalidate();
        }

        public void vSetContrast(short value)
        {
            contrast = value;
            Invalidate();
        }

        /// <summary>Video property 0 is brightness, 1 contrast: value, minimum, maximum, default and step.</summary>
        public void GetVideo(int property, ref int value, ref int min, ref int max, ref int defaultValue, ref int step)
        {
            value = property == 0 ? brightness : contrast;
            min = property == 0 ? -64 : 0;
            max = 64;
            defaultValue = property == 0 ? 0 : 32;
            step = 1;
        }

        public void SetVideo(int property, short value, int flags)
        {
            if (property == 0)
            {
                vSetBrightness(value);
            }
            else
            {
                vSetContrast(value);
            }
        }

        /// <summary>Camera control 2 is saturation: value, minimum, maximum, default and step.</summary>
        public void GetCamreCtl(int property, ref int value, ref int min, ref int max, ref int defaultValue, ref int step)
        {
            value = saturation;
            min = 0;
            max = 128;
            defaultValue = 64;
            step = 1;
        }

        public void vSetCamreCtl(int property, short value, int flags)
        {
            saturation = value;
            Invalidate();
        }

        public void vSetImageQuality(int value)
        {
            quality = value;
        }

        private bool Save(string dir, string name, string ext, ImageFormat format, Func<Bitmap, Bitmap> colour)
        {
            if (!playing)
            {
                return false;
            }
            string path = Path.Combine(dir.Replace('\\', '/'), name + ext);
            using (Bitmap frame = Frame())
            using (Bitmap image = colour == null ? (Bitmap)frame.Clone() : colour(frame))
            using (FileStream stream = File.Create(path))
            {
                if (format == ImageFormat.Jpeg)
                {
                    EncoderParameters parameters = new EncoderParameters(1);
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                    image.Save(stream, ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid), parameters);
                }
                else
                {
                    image.Save(stream, format);
                }
            }
            return true;
        }

        public bool bSaveJPG(string dir, string name)
        {
            return Save(dir, name, ".jpg", ImageFormat.Jpeg, null);
        }

        public bool bSavePNG(string dir, string name)
        {
            return Save(dir, name, ".png", ImageFormat.Png, null);
        }

        public bool bSaveBMP(string dir, string name)
        {
            return Save(dir, name, ".bmp", ImageFormat.Bmp, null);
        }

        public bool bSaveTIF(string dir, string name)
        {
            return Save(dir, name, ".tif", ImageFormat.Tiff, null);
        }

        public bool bSaveGray(string dir, string name)
        {
            return Save(dir, name, ".jpg", ImageFormat.Jpeg, BitmapUtils.PGray);
        }

        public bool bSaveTifJPG(string dir, string name)
        {
            return Save(dir, name, ".jpg", ImageFormat.Jpeg, BitmapUtils.BWHandel);
        }

        /// <summary>
        /// Recognizes the image (Chinese and English) through the OCR engine and exports the text
        /// to outPath in the format; false when it cannot.
        /// </summary>
        private static bool Recognize(string imagePath, string outPath, FileExportFormatEnum format)
        {
            FRDocument document = new FRDocument();
            try
            {
                document.AddImageFile(imagePath);
                document.Recognize("ChinesePRC,English");
                document.Export(outPath.Replace('\\', '/'), format);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                document.Close();
            }
        }

        public string sOCRImageToString(string imagePath, int type)
        {
            string text = Path.GetTempFileName();
            string result = Recognize(imagePath, text, FileExportFormatEnum.FEF_TextUnicodeDefaults) ? File.ReadAllText(text).Trim() : "";
            File.Delete(text);
            return result;
        }

        /// <summary>Recognizes the image and writes its text to a .docx.</summary>
        public bool bOCRImage(string imagePath, int language, int type, string outPath)
        {
            return Recognize(imagePath, outPath, FileExportFormatEnum.FEF_DOCX);
        }

        [DllImport("shell32.dll")]
        private static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        /// <summary>Hands the current frame to the shell's print verb.</summary>
        public bool bPrint()
        {
            string dir = Path.Combine(Path.GetTempPath(), "DoccameraPrint");
            Directory.CreateDirectory(dir);
            string name = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            if (!Save(dir, name, ".jpg", ImageFormat.Jpeg, null))
            {
                return false;
            }
            return (long)ShellExecute(IntPtr.Zero, "print", Path.Combine(dir, name + ".jpg"), "", "", 1) > 32;
        }
    }
}
