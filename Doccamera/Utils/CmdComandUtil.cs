using System;
using System.Diagnostics;
using System.IO;

namespace Doccamera.Utils
{
    /// <summary>
    /// Runs a command line ("program args...") in a folder.
    /// </summary>
    public class CmdComandUtil
    {
        /// <summary>
        /// Starts the command's program from workDir with the rest of the line as its arguments
        /// and waits for it up to timeout milliseconds. Returns false when it could not start or
        /// did not end in time.
        /// </summary>
        public static bool Execute(string workDir, string command, int timeout)
        {
            command = command.Trim();
            int split = command.IndexOf(' ');
            string program = split < 0 ? command : command.Substring(0, split);
            string args = split < 0 ? "" : command.Substring(split + 1);
            string local = Path.Combine(workDir, program);
            ProcessStartInfo info = new ProcessStartInfo(File.Exists(local) ? local : program, args);
            info.WorkingDirectory = workDir;
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            try
            {
                using (Process process = Process.Start(info))
                {
                    return process.WaitForExit(timeout);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
    }
}
