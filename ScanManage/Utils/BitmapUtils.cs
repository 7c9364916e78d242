using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace ScanManage.Utils
{
    /// <summary>
    /// Image loading and the whole-image edits of the scanner window. Every edit returns a new
    /// 32bpp bitmap and leaves its argument as it was.
    /// </summary>
    public class BitmapUtils
    {
        /// <summary>
        /// Loads the image into a new bitmap drawn through Graphics, so the file is not kept open
        /// and can be overwritten or deleted while the bitmap is shown.
        /// </summary>
        public static Bitmap GetGraphicsBmp(string path)
        {
            using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path))))
            {
                Bitmap bmp = new Bitmap(image.Width, image.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                }
                return bmp;
            }
        }

        /// <summary>
        /// A width x height thumbnail: the image scaled to fit, keeping its aspect ratio, centred
        /// on white.
        /// </summary>
        public static Bitmap GetGraphicsBmp(string path, int width, int height)
        {
            using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path))))
            {
                Bitmap bmp = new Bitmap(width, height);
                int w = width;
                int h = image.Height * width / image.Width;
                if (h > height)
                {
                    h = height;
                    w = image.Width * height / image.Height;
                }
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.DrawImage(image, (width - w) / 2, (height - h) / 2, w, h);
                }
                return bmp;
            }
        }

        private static byte[] GetBytes(Bitmap bmp, out int stride)
        {
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData data = bmp.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            stride = data.Stride;
            byte[] bytes = new byte[stride * bmp.Height];
            Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            bmp.UnlockBits(data);
            return bytes;
        }

        private static Bitmap FromBytes(byte[] bytes, int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
            bmp.UnlockBits(data);
            return bmp;
        }

        private static byte Clamp(double v)
        {
            return (byte)(v < 0 ? 0 : (v > 255 ? 255 : v));
        }

        /// <summary>
        /// Runs f on each pixel's blue, green and red bytes (in that order) and writes back what
        /// it returns.
        /// </summary>
        private static Bitmap PerPixel(Bitmap bmp, Func<byte, byte, byte, byte[]> f)
        {
            int stride;
            byte[] bytes = GetBytes(bmp, out stride);
            for (int i = 0; i < bytes.Length; i += 4)
            {
                byte[] bgr = f(bytes[i], bytes[i + 1], bytes[i + 2]);
                bytes[i] = bgr[0];
                bytes[i + 1] = bgr[1];
                bytes[i + 2] = bgr[2];
            }
            return FromBytes(bytes, bmp.Width, bmp.Height);
        }

        private static byte Luminance(byte b, byte g, byte r)
        {
            return (byte)((299 * r + 587 * g + 114 * b) / 1000);
        }

        /// <summary>
        /// 灰度: each pixel becomes its luminance.
        /// </summary>
        public static Bitmap PGray(Bitmap bmp)
        {
            return PerPixel(bmp, (b, g, r) => { byte y = Luminance(b, g, r); return new byte[] { y, y, y }; });
        }

        /// <summary>
        /// 黑白: pixels with a luminance of 128 or more turn white, the others black.
        /// </summary>
        public static Bitmap BWHandel(Bitmap bmp)
        {
            return PerPixel(bmp, (b, g, r) => { byte y = Luminance(b, g, r) >= 128 ? (byte)255 : (byte)0; return new byte[] { y, y, y }; });
        }

        /// <summary>
        /// 反色: each channel becomes 255 less its value.
        /// </summary>
        public static Bitmap Reverse2(Bitmap bmp)
        {
            return PerPixel(bmp, (b, g, r) => new byte[] { (byte)(255 - b), (byte)(255 - g), (byte)(255 - r) });
        }

        /// <summary>
        /// 饱和度: moves each channel away from the pixel's luminance by percent per cent.
        /// </summary>
        public static Bitmap KiSaturation(Bitmap bmp, int percent)
        {
            double k = 1 + percent / 100.0;
            return PerPixel(bmp, (b, g, r) =>
            {
                double y = 0.299 * r + 0.587 * g + 0.114 * b;
                return new byte[] { Clamp(y + (b - y) * k), Clamp(y + (g - y) * k), Clamp(y + (r - y) * k) };
            });
        }

        /// <summary>
        /// Applies f to every inner pixel with the bytes and the offset of the pixel and of its
        /// row; the one-pixel border keeps its values.
        /// </summary>
        private static Bitmap Neighbourhood(Bitmap bmp, Func<byte[], int, int, byte> f)
        {
            int stride;
            byte[] src = GetBytes(bmp, out stride);
            byte[] dst = (byte[])src.Clone();
            for (int y = 1; y < bmp.Height - 1; y++)
            {
                for (int x = 1; x < bmp.Width - 1; x++)
                {
                    int i = y * stride + x * 4;
                    for (int c = 0; c < 3; c++)
                    {
                        dst[i + c] = f(src, i + c, stride);
                    }
                }
            }
            return FromBytes(dst, bmp.Width, bmp.Height);
        }

        /// <summary>
        /// 浮雕: the difference between a pixel and its lower right neighbour, lifted by level.
        /// </summary>
        public static Bitmap Relief(Bitmap bmp, int level)
        {
            return Neighbourhood(bmp, (p, i, stride) => Clamp(p[i] - p[i + stride + 4] + level));
        }

        /// <summary>
        /// 锐化: each pixel moves away from the mean of its eight neighbours by degree times the
        /// difference.
        /// </summary>
        public static Bitmap Sharpen(Bitmap bmp, float degree)
        {
            return Neighbourhood(bmp, (p, i, stride) =>
            {
                int sum = p[i - stride - 4] + p[i - stride] + p[i - stride + 4] + p[i - 4] + p[i + 4]
                    + p[i + stride - 4] + p[i + stride] + p[i + stride + 4];
                return Clamp(p[i] + degree * (p[i] - sum / 8.0));
            });
        }

        /// <summary>
        /// Cuts the given fractions of the width and height off the left, top, right and bottom
        /// edges and writes the rest to outPath in the format of its extension. A missing input writes
        /// nothing and returns false.
        /// </summary>
        public static bool ImgCuttingEdge(string inPath, float left, float top, float right, float bottom, string outPath)
        {
            if (!File.Exists(inPath))
            {
                return false;
            }
            using (Bitmap bmp = GetGraphicsBmp(inPath))
            {
                int x = (int)(bmp.Width * left);
                int y = (int)(bmp.Height * top);
                Rectangle rect = new Rectangle(x, y, bmp.Width - x - (int)(bmp.Width * right), bmp.Height - y - (int)(bmp.Height * bottom));
                using (Bitmap cut = bmp.Clone(rect, bmp.PixelFormat))
                {
                    cut.Save(outPath, GetFormat(outPath));
                }
            }
            return true;
        }

        /// <summary>
        /// The format a file of this name is written in: PNG, BMP and TIF by their extension,
        /// JPEG otherwise.
        /// </summary>
        public static ImageFormat GetFormat(string path)
        {
            switch (Path.GetExtension(path).ToUpper())
            {
                case ".PNG":
                    return ImageFormat.Png;
                case ".BMP":
                    return ImageFormat.Bmp;
                case ".TIF":
                case ".TIFF":
                    return ImageFormat.Tiff;
                default:
                    return ImageFormat.Jpeg;
            }
        }
    }
}
