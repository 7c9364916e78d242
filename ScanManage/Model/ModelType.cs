/*
 * Lists the module kinds passed in IObservable and IObserver notifications.
 */
namespace ScanManage.Model
{
    /// <summary>
    /// 模块类别
    /// </summary>
    public enum ModelType
    {
        TabData, ScanTree, ScanItemList, ScanItemImage, ScanItemBinding, ComparePanel, DrawPanel
    }
}
