using System;

namespace ScanManage.Utils
{
    // Skeleton: issue 6 writes it.
    public static class EngineLoader
    {
        public static bool IsLoad;
        public static void Load() { throw new NotImplementedException("issue 6"); }
        public static void Dispose() { throw new NotImplementedException("issue 6"); }
    }
}
