/*
 * Detects another running copy of this same executable and brings its main window forward. It also
 * has two helpers that look up processes by name alone. GetRunningInstance feeds the parameterless
 * HandleRunningInstance, which activates the match through the two User32 imports.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;


namespace ScanManage
{
    public static class SingleInstance
    {
        /// <summary>
        /// Show command for ShowWindowAsync that restores a minimized or maximized window to its
        /// normal size and position.
        /// </summary>
        private const int WS_SHOWNORMAL = 1;

        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// 获取正在运行的实例，没有运行的实例时返回 null。
        /// </summary>
        public static Process GetRunningInstance()
        {
            Process currentProcess = Process.GetCurrentProcess();
            // A match needs both the same short process name and the same full executable path, so
            // a same-named program elsewhere on disk is not counted; the process's own Id is
            // excluded below.
            string currentFileName = currentProcess.MainModule.FileName;
            //遍历与当前进程名称相同的进程列表
            foreach (Process process in Process.GetProcessesByName(currentProcess.ProcessName))
            {
                //如果实例已经存在则忽略当前进程
                try
                {
                    if (process.MainModule.FileName == currentFileName && process.Id != currentProcess.Id)
                        return process;
                }
                catch (Exception)
                {
                    // A process of another user, or an elevated one, cannot be read and is skipped.
                }
            }
            return null;
        }

        /// <summary>
        /// 处理已经运行的实例
        /// </summary>
        public static bool HandleRunningInstance(Process instance)
        {
            // The window is restored first, then focused. The return value is only
            // SetForegroundWindow's, which Windows may refuse. A process without a main window has
            // IntPtr.Zero here.
            ShowWindowAsync(instance.MainWindowHandle, WS_SHOWNORMAL);
            return SetForegroundWindow(instance.MainWindowHandle);
        }

        public static bool HandleRunningInstance()
        {
            Process instance = GetRunningInstance();
            if (instance != null)
            {
                HandleRunningInstance(instance);
                // True whenever another copy exists, even if activating it did not succeed.
                return true;
            }
            return false;
        }

        public static bool HandleRunningInstance(string name)
        {
            // Matches by name only, so the current process counts too when its name equals name.
            Process[] pro = Process.GetProcesses();//获取已开启的所有进程  
            foreach (Process p in pro)
            {
                //根据进程名称找到相关进程，如果找到返回true  
                if (p.ProcessName == name)
                {
                    return true;
                }
            }
            return false;
        }


        public static IntPtr GetHandle(string name)
        {
            Process[] pro = Process.GetProcesses();//获取已开启的所有进程  
            foreach (Process p in pro)
            {
                //根据进程名称找到相关进程，如果找到返回其主窗口句柄  
                if (p.ProcessName == name)
                {
                    // The first name match wins, even if that process has no main window and its
                    // handle is IntPtr.Zero.
                    return p.MainWindowHandle;
                }
            }
            // With no name match there is no window.
            return IntPtr.Zero;
        }
    }
}
