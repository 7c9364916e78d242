/*
 * Observer contract: update is called with the ModelType being notified.
 */
namespace ScanManage.Model
{
    //观察者接口
    public interface IObserver
    {

        void update(ModelType modelType);

    }
}
