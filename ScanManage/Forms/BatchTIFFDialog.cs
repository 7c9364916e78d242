/*
 * Builds the multi-page TIFF for TIFF制作: PageFileDialog supplies the image paths and calls Write
 * with the chosen file name. Each path is loaded through BitmapUtils.GetGraphicsBmp, its pixels
 * are copied row by row into 24-bit RGB scanlines, and the page is closed with WriteDirectory
 * before the next one begins. With an empty list, no page is written.
 */
using System.Collections.Generic;
using System.Drawing;
using BitMiracle.LibTiff.Classic;
using ScanManage.Utils;

namespace ScanManage.Forms
{
    /// <summary>
    /// TIFF制作: one multi-page TIFF (RGB, LZW) with a page for each image, in order.
    /// </summary>
    public class BatchTIFFDialog : PageFileDialog
    {
        public BatchTIFFDialog(List<string> paths)
            : base(paths, "TIFF制作", "TIF files(*.tif)|*.tif")
        {
        }

        protected override void Write(string fileName)
        {
            using (Tiff tif = Tiff.Open(fileName, "w"))
            {
                for (int page = 0; page < paths.Count; page++)
                {
                    using (Bitmap bmp = BitmapUtils.GetGraphicsBmp(paths[page]))
                    {
                        // Every tag is set again for each page, because each page has its own
                        // directory and the fields apply only to the page being written.
                        tif.SetField(TiffTag.IMAGEWIDTH, bmp.Width);
                        tif.SetField(TiffTag.IMAGELENGTH, bmp.Height);
                        tif.SetField(TiffTag.SAMPLESPERPIXEL, 3);
                        tif.SetField(TiffTag.BITSPERSAMPLE, 8);
                        tif.SetField(TiffTag.ORIENTATION, Orientation.TOPLEFT);
                        tif.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
                        tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                        tif.SetField(TiffTag.COMPRESSION, Compression.LZW);
                        // One strip holds the whole page, so a 1000-row image is LZW-compressed as
                        // a single strip of 1000 rows.
                        tif.SetField(TiffTag.ROWSPERSTRIP, bmp.Height);
                        tif.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
                        // Page numbers count from zero, with the list size as the total: three
                        // images are tagged 0/3, 1/3 and 2/3.
                        tif.SetField(TiffTag.PAGENUMBER, page, paths.Count);
                        // Three bytes per pixel in R, G, B order, to match SAMPLESPERPIXEL 3 and
                        // CONTIG; a 100-pixel row is 300 bytes, and alpha is dropped.
                        byte[] row = new byte[bmp.Width * 3];
                        for (int y = 0; y < bmp.Height; y++)
                        {
                            for (int x = 0; x < bmp.Width; x++)
                            {
                                Color c = bmp.GetPixel(x, y);
                                row[x * 3] = c.R;
                                row[x * 3 + 1] = c.G;
                                row[x * 3 + 2] = c.B;
                            }
                            tif.WriteScanline(row, y);
                        }
                        // Closes this page's directory, so the next round of SetField calls starts
                        // a new page.
                        tif.WriteDirectory();
                    }
                }
            }
        }
    }
}
