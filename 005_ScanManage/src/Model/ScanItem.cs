namespace ScanManage.Model
{
    /// <summary>
    /// An item of the case library: what the case tree accepts when items are dragged onto a
    /// folder.
    /// </summary>
    public class ScanItem
    {
    }
}
