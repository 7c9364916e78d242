using System;

namespace ScanManage.Model
{
    // Skeleton: issue 10 writes it.
    public class BindConst
    {
        public static BindConst Instance { get { throw new NotImplementedException("issue 10"); } }
        public Binding GetBinding(string path) { throw new NotImplementedException("issue 10"); }
        public void DelBindingItem(Binding binding, BindingItem item) { throw new NotImplementedException("issue 10"); }
    }
}
