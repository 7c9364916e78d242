namespace ScanManage.Model
{
    /// <summary>
    /// An item of the case library: its display text and its file's full path.
    /// </summary>
    public class ScanItem
    {
        public string Text { get; set; }

        public string FullPath { get; set; }
    }
}
