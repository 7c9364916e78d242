using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ScanManage.Utils
{
    /// <summary>
    /// File and folder helpers shared by the scanner window, the capture window and the OCR dialog.
    /// </summary>
    public class FileHandle
    {
        /// <summary>
        /// Deletes the folder and everything in it; a missing folder is left alone.
        /// </summary>
        public static void DeleteDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Copies the folder with its files and subfolders to targetPath, overwriting files that
        /// are already there.
        /// </summary>
        public static void CopyUpdateFile(string sourcePath, string targetPath)
        {
            Directory.CreateDirectory(targetPath);
            foreach (string file in Directory.GetFiles(sourcePath))
            {
                File.Copy(file, Path.Combine(targetPath, Path.GetFileName(file)), true);
            }
            foreach (string dir in Directory.GetDirectories(sourcePath))
            {
                CopyUpdateFile(dir, Path.Combine(targetPath, Path.GetFileName(dir)));
            }
        }

        [DllImport("shell32.dll")]
        private static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        /// <summary>
        /// Opens the file or folder with the desktop shell (the shell's "open" verb).
        /// </summary>
        public static void MYShellExecute(string path)
        {
            ShellExecute(IntPtr.Zero, "open", path, "", "", 1);
        }

        /// <summary>
        /// Copies each file into the folder under its own name.
        /// </summary>
        public static void CopyFileList(string[] filePaths, string targetDir)
        {
            foreach (string file in filePaths)
            {
                CopyFile(file, Path.Combine(targetDir, Path.GetFileName(file)));
            }
        }

        /// <summary>
        /// Copies a file over the target; a missing source is skipped.
        /// </summary>
        public static void CopyFile(string sourceFile, string targetFile)
        {
            if (File.Exists(sourceFile))
            {
                File.Copy(sourceFile, targetFile, true);
            }
        }

        /// <summary>
        /// The next free four-digit number for files named pre + number in the folder:
        /// IMG_0007 and IMG_0012 give "0013", an empty folder "0001".
        /// </summary>
        public static string GetPathSuffixIndex(string fullPath, string pre)
        {
            int maxIndex = 0;
            if (Directory.Exists(fullPath))
            {
                foreach (FileInfo fileInfo in new DirectoryInfo(fullPath).GetFiles())
                {
                    string name = Path.GetFileNameWithoutExtension(fileInfo.Name);
                    int value;
                    if (name.StartsWith(pre) && int.TryParse(name.Substring(pre.Length), out value) && value > maxIndex)
                    {
                        maxIndex = value;
                    }
                }
            }
            maxIndex++;
            return maxIndex.ToString().PadLeft(4, '0');
        }

        /// <summary>
        /// Deletes the file; a missing file is left alone.
        /// </summary>
        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
