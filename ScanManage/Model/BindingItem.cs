namespace ScanManage.Model
{
    /// <summary>
    /// A page of a binding: its display text and its file's path.
    /// </summary>
    public class BindingItem
    {
        public BindingItem(string text, string path)
        {
            Text = text;
            Path = path;
        }

        public string Text { get; set; }

        public string Path { get; set; }
    }
}
