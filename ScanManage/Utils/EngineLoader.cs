using FREngine;

namespace ScanManage.Utils
{
    /// <summary>
    /// Loads the OCR engine once for the program; the OCR dialog marks it loaded and the scanner
    /// window disposes it when it closes.
    /// </summary>
    public static class EngineLoader
    {
        public static bool IsLoad;

        public static Engine Engine { get; private set; }

        public static void Load()
        {
            if (Engine == null)
            {
                Engine = new Engine();
            }
        }

        public static void Dispose()
        {
            Engine = null;
            IsLoad = false;
        }
    }
}
