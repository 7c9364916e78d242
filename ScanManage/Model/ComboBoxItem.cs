namespace ScanManage.Model
{
    /// <summary>
    /// An entry of a combo box bound through DisplayMember "text" and ValueMember "val".
    /// </summary>
    public class ComboBoxItem
    {
        public ComboBoxItem(string text, string val)
        {
            Text = text;
            Val = val;
        }

        public string Text { get; set; }

        public string Val { get; set; }
    }
}
