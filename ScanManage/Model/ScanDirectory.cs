/*
 * Rebuilds the item list on construction and on each Refresh: the folder's files, sorted and
 * filtered to images and PDFs, then one Binding item for each binding that BindConst holds for
 * this exact path. A missing folder leaves the list empty.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ScanManage.Model
{
    /// <summary>
    /// A case folder and the items in it: its images (jpg, png, bmp, tif) and PDFs, by name, then
    /// its bindings.
    /// </summary>
    public class ScanDirectory
    {
        public ScanDirectory(string fullPath)
        {
            FullPath = fullPath;
            ScanItems = new List<ScanItem>();
            Refresh();
        }

        public string FullPath { get; private set; }

        public List<ScanItem> ScanItems { get; private set; }

        /// <summary>Reads the folder's items again.</summary>
        public void Refresh()
        {
            ScanItems.Clear();
            if (!Directory.Exists(FullPath))
            {
                return;
            }
            List<string> files = new List<string>();
            foreach (FileInfo info in new DirectoryInfo(FullPath).GetFiles())
            {
                files.Add(info.FullName);
            }
            // All paths share the folder, so this orders the files by name, ignoring case: a.pdf
            // comes before B.jpg, with images and PDFs mixed.
            files.Sort(StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                // The extension is lowered so .JPG matches; other files, .tiff among them, are
                // skipped.
                string ext = Path.GetExtension(file).ToLower();
                if (ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".bmp" || ext == ".tif")
                {
                    ScanItems.Add(new ScanItem(Path.GetFileName(file), file, ScanItem.FileType.Img));
                }
                else if (ext == ".pdf")
                {
                    ScanItems.Add(new ScanItem(Path.GetFileName(file), file, ScanItem.FileType.Pdf));
                }
            }
            // Bindings are listed from BindConst, not from the folder's files; the first use of
            // Instance loads bindings.xml.
            foreach (Binding binding in BindConst.Instance.GetBindings(FullPath))
            {
                ScanItems.Add(new ScanItem(binding.Text, binding.Path, ScanItem.FileType.Binding));
            }
        }
    }
}
