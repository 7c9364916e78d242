/*
 * Contract for a subject that attaches, detaches and notifies observers by ModelType.
 */
namespace ScanManage.Model
{
    //被观察者接口
    public interface IObservable
    {
        void Attach(IObserver observer);
        void Detach(IObserver observer);
        void notiryAll(ModelType modelType);
    }
}
