/*
 * Pastes an overlay bitmap onto an original, treating one overlay colour as transparent. Mask
 * turns the overlay into a black-and-white stencil and Not inverts it. And and OR combine two
 * bitmaps byte by byte inside a rectangle placed at an offset. Composite chains them: it clears
 * the original under the strokes, keeps only the strokes from the overlay, then ORs the two. Each
 * method reads pixels through LockBits as 32-bit ARGB and returns a bitmap the caller owns.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace ScanManage.Draw
{
    /// <summary>
    /// Member values follow declaration order, so NONE is 0 and ERASER is 9.
    /// </summary>
    public enum SelectShapeType
    {
        NONE, SELECT_SHAPE, SELECT, LINE, RECT, ELLIPSE, CURVE, TRIANGLE, TEXT, ERASER
    }
    public class BitmapUtils
    {
        /// <summary>
        /// Reading and writing through LockBits as 32-bit ARGB converts a source in another pixel
        /// format on read; the caller must dispose the returned stencil.
        /// </summary>
        public static unsafe Bitmap Mask(Bitmap srcBitmap,Color color)
        {
            int Width = srcBitmap.Width;
            int Height = srcBitmap.Height;

            Bitmap bmpOut = new Bitmap(srcBitmap.Width,srcBitmap.Height, PixelFormat.Format32bppArgb);
            BitmapData DataIn = srcBitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData DataOut = bmpOut.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            byte* p_in, p_out, p;
            
            int r, g, b, a;
            p_in = (byte*)DataIn.Scan0.ToPointer();
            p_out = (byte*)DataOut.Scan0.ToPointer();

            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {

                    p = p_in;
                    // In memory a 32-bit ARGB pixel is stored as B, G, R, A, so alpha sits at
                    // offset 3 and blue at offset 0.
                    a = *(p + 3);
                    r = *(p + 2);
                    g = *(p + 1);
                    b = *(p + 0);

                    // Only an exact match on all four channels counts as background and turns
                    // opaque white; any other pixel turns opaque black.
                    if (a == color.A && r == color.R && g == color.G && b == color.B)
                    {
                        *p_out = *(p_out + 1) = *(p_out + 2) = *(p_out + 3) = 255;
                    }
                    else
                    {
                        *(p_out + 0) = *(p_out + 1) = *(p_out + 2) = 0;
                        *(p_out + 3) = 255;
                    }

                    // Each pixel is four bytes. Example with white as the colour: a pixel with
                    // alpha 254 and R, G, B all 255 fails on alpha and becomes black.
                    p_in += 4;
                    p_out += 4;
                }
                // Skips any padding at a row's end; with 32-bit pixels a row is already a multiple
                // of four bytes, so this adds nothing.
                p_in += (DataIn.Stride - Width * 4);
                p_out += (DataIn.Stride - Width * 4);
            }

            // The output buffer is written into bmpOut when it is unlocked, so both unlocks must
            // happen before the result is used.
            srcBitmap.UnlockBits(DataIn); //解锁内存区域
            bmpOut.UnlockBits(DataOut); //解锁内存区域

            return bmpOut;
        }

        /// <summary>
        /// 位与
        /// </summary>
        /// <param name="srcBitmap">原图像</param>
        /// <param name="destBmp">目标图像</param>
        /// <param name="spoint">原图像起始为位置</param>
        public static Bitmap And(Bitmap srcBitmap, Bitmap destBmp, Point spoint)
        {
            // The result is written into a clone of srcBitmap, which the caller owns and must
            // dispose.
            Bitmap bmpOut = (Bitmap)srcBitmap.Clone();

            int srcW = srcBitmap.Width;
            int srcH = srcBitmap.Height;
            int destW = destBmp.Width;
            int destH = destBmp.Height;
            int offsetX = spoint.X;
            int offsetY = spoint.Y;

            // An offset past the right or bottom edge leaves nothing to combine, so the clone is
            // returned unchanged; an offset exactly on the edge passes this check, but the loop
            // then matches no byte.
            if (offsetX > srcW || offsetY > srcH)
            {
                return bmpOut;
            }

            BitmapData srcData = bmpOut.LockBits(new Rectangle(0, 0, srcW, srcH), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            BitmapData destData = destBmp.LockBits(new Rectangle(0, 0, destW, destH), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

            IntPtr srcPtr = srcData.Scan0;
            IntPtr destPtr = destData.Scan0;

            int srcBytes = srcData.Stride * srcH;
            byte[] srcValues = new byte[srcBytes];
            int destBytes = destData.Stride * destH;
            byte[] destValues = new byte[destBytes];

            //将图片数据Copy到数组
            System.Runtime.InteropServices.Marshal.Copy(srcPtr, srcValues, 0, srcBytes);
            System.Runtime.InteropServices.Marshal.Copy(destPtr, destValues, 0, destBytes);

            // The loop runs over bytes, not pixels: w is the row width in bytes, and the overlay
            // covers byte columns offsetX*4 up to offsetX*4 + destW*4.
            int w = srcW * 4;
            for (int y = 0; y < srcH; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // Example: offset (2, 1) and a 3x2 overlay cover rows 1 and 2 and byte columns
                    // 8 to 19. Source byte (row 2, column 9) is ANDed with overlay byte (row 1,
                    // column 1), the green of the overlay's first pixel. Only bytes inside the
                    // source are visited, so an overlay running past the right or bottom edge is
                    // clipped.
                    if (y >= offsetY && y < offsetY + destH && x >= offsetX * 4 && x < offsetX * 4 + destW * 4)
                        srcValues[y * srcData.Stride + x] = (byte)(srcValues[y * srcData.Stride + x] & destValues[(y - offsetY) * destData.Stride + (x - offsetX * 4)]);
                }
            }

            //将数组Copy回图片
            System.Runtime.InteropServices.Marshal.Copy(srcValues, 0, srcPtr, srcBytes);

            // Only the clone's buffer is copied back; destBmp was locked read-only.
            bmpOut.UnlockBits(srcData);
            destBmp.UnlockBits(destData);

            return bmpOut;
        }

        /// <summary>
        /// 位或
        /// </summary>
        /// <param name="srcBitmap">原图像</param>
        /// <param name="destBmp">目标图像</param>
        /// <param name="spoint">绘制起始位置</param>
        public static Bitmap OR(Bitmap srcBitmap, Bitmap destBmp, Point spoint)
        {
            // Mirrors And with bitwise OR; the same offset check, byte-column mapping and clipping
            // apply.
            Bitmap bmpOut = (Bitmap)srcBitmap.Clone();

            int srcW = srcBitmap.Width;
            int srcH = srcBitmap.Height;
            int destW = destBmp.Width;
            int destH = destBmp.Height;
            int offsetX = spoint.X;
            int offsetY = spoint.Y;

            if (offsetX > srcW || offsetY > srcH)
            {
                return bmpOut;
            }

            BitmapData srcData = bmpOut.LockBits(new Rectangle(0, 0, srcW, srcH), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            BitmapData destData = destBmp.LockBits(new Rectangle(0, 0, destW, destH), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

            IntPtr srcPtr = srcData.Scan0;
            IntPtr destPtr = destData.Scan0;

            int srcBytes = srcData.Stride * srcH;
            byte[] srcValues = new byte[srcBytes];
            int destBytes = destData.Stride * destH;
            byte[] destValues = new byte[destBytes];

            //将图片数据Copy到数组
            System.Runtime.InteropServices.Marshal.Copy(srcPtr, srcValues, 0, srcBytes);
            System.Runtime.InteropServices.Marshal.Copy(destPtr, destValues, 0, destBytes);

            int w = srcW * 4;
            for (int y = 0; y < srcH; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // Example: ORing 0x00 with 0xC8 gives 0xC8, so bytes cleared beforehand take
                    // the overlay's value exactly.
                    if (y >= offsetY && y < offsetY + destH && x >= offsetX * 4 && x < offsetX * 4 + destW * 4)
                        srcValues[y * srcData.Stride + x] = (byte)(srcValues[y * srcData.Stride + x] | destValues[(y - offsetY) * destData.Stride + (x - offsetX * 4)]);
                }
            }

            //将数组Copy回图片
            System.Runtime.InteropServices.Marshal.Copy(srcValues, 0, srcPtr, srcBytes);

            bmpOut.UnlockBits(srcData);
            destBmp.UnlockBits(destData);

            return bmpOut;
        }

        /// <summary>
        /// 位非
        /// </summary>
        public static unsafe Bitmap Not(Bitmap srcBitmap)
        {
            int Width = srcBitmap.Width;
            int Height = srcBitmap.Height;

            Bitmap bmpOut = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            BitmapData DataIn = srcBitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData DataOut = bmpOut.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            byte* p_in, p_out, p;
          
            int r, g, b, a;
            p_in = (byte*)DataIn.Scan0.ToPointer();
            p_out = (byte*)DataOut.Scan0.ToPointer();

            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    p = p_in;
                    // Each colour channel becomes 255 minus its value, e.g. blue 200 becomes 55,
                    // while alpha is copied, so opaque black becomes opaque white.
                    a = *(p + 3);
                    r = *(p + 2);
                    g = *(p + 1);
                    b = *(p + 0);

                    *(p_out + 0) = (byte)(255 - b);
                    *(p_out + 1) = (byte)(255 - g);
                    *(p_out + 2) = (byte)(255 - r);
                    *(p_out + 3) = (byte)a;

                    p_in += 4;
                    p_out += 4;
                }
                p_in += (DataIn.Stride - Width * 4);
                p_out += (DataIn.Stride - Width * 4);
            }

            srcBitmap.UnlockBits(DataIn); //解锁内存区域
            bmpOut.UnlockBits(DataOut); //解锁内存区域

            return bmpOut;
        }

        /// <summary>
        /// 将两张图片合成一张
        /// </summary>
        public static Bitmap Composite(Bitmap originalBmp, Bitmap tempBitmap, Color bgColor, Point spoint)
        {
            int oWidth = originalBmp.Width;
            int oHeight = originalBmp.Height;
            int width = tempBitmap.Width;
            int height = tempBitmap.Height;
            // The overlay placed at spoint must fit wholly inside originalBmp. Otherwise the
            // originalBmp instance itself is returned, so a caller that disposes the result also
            // disposes the original.
            if (width + spoint.X > oWidth || height + spoint.Y > oHeight)
            {
                return originalBmp;
            }
            // Mask turns every bgColor pixel into opaque white and every drawn pixel into opaque
            // black, so the And step leaves the original unchanged under the background and
            // clears it under the strokes.
            Bitmap smBmp = Mask(tempBitmap, bgColor);
            // Not inverts colour but keeps alpha: the inverse mask clears the overlay's background
            // colour and keeps its strokes.
            Bitmap notBmp = Not(smBmp);
            // Example with bgColor white: an opaque red overlay pixel gives a black mask pixel, so
            // this And clears the original's colour there and keeps its alpha. The inverse mask is
            // white, so the stroke layer keeps the red, and OR yields opaque red.
            Bitmap andBmp = And(originalBmp, smBmp, spoint);
            // The overlay and both masks share one size, so this And runs at offset zero over the
            // whole overlay.
            Bitmap strokeBmp = And(tempBitmap, notBmp, Point.Empty);
            // Only the strokes' colour bits are ORed in; the cleared background adds none.
            Bitmap orBmp = OR(andBmp, strokeBmp, spoint);
            // Only orBmp is returned; every intermediate bitmap is disposed here.
            strokeBmp.Dispose();
            notBmp.Dispose();
            smBmp.Dispose();
            andBmp.Dispose();

            return orBmp;
        }
    }
}
