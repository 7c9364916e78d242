using System;
using System.Runtime.InteropServices;

namespace ScanManage.Utils
{
    public class DllInvoke
    {
        private IntPtr hLib;
        /// <summary>
        /// Every loaded library stays loaded while the program runs, since the delegates that
        /// Invoke hands out point into it after their DllInvoke is no longer held.
        /// </summary>
        private static readonly System.Collections.Generic.List<DllInvoke> loaded = new System.Collections.Generic.List<DllInvoke>();
        public DllInvoke(String DLLPath)
        {
            hLib = LoadLibrary(DLLPath);
            loaded.Add(this);
        }

        ~DllInvoke()
        {
            FreeLibrary(hLib);
        }

        public Delegate Invoke(string APIName, Type t)
        {
            IntPtr api = GetProcAddress(hLib, APIName);
            return (Delegate)Marshal.GetDelegateForFunctionPointer(
                api,
                t);
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(String path);
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr lib, String funcName);
        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr lib);
    }
}
