namespace ScanManage.Model
{
    /// <summary>
    /// An item of the case library: an image, a PDF or a binding, with its display text and its
    /// file's full path.
    /// </summary>
    public class ScanItem
    {
        public enum FileType
        {
            Img, Binding, Pdf
        }

        public ScanItem(string text, string fullPath, FileType type)
        {
            Text = text;
            FullPath = fullPath;
            FType = type;
        }

        public string Text { get; set; }

        public string FullPath { get; set; }

        public FileType FType { get; set; }
    }
}
