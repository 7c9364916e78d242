/*
 * Static helpers that split Windows-style paths into folder, file name, base name and extension by
 * searching for the last separator or dot. They also resolve the recycle and save folders.
 * GetSavePath reads the save path from yOption.ini in the base directory and stores any configured
 * value in a static field, which GetIsConficFilePathEmpty returns afterwards.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace ScanManage.Utils
{
    public class PathUtils
    {
        /// <summary>
        /// Stays null until GetSavePath finds a non-empty configured path.
        /// </summary>
        private static String IsConficFilePathEmpty = null;
        private static String recyclePath;


        public static String GetIsConficFilePathEmpty()
        {
            return IsConficFilePathEmpty;
        }
        //返回一个存储路径的数组，其中第一个元素是不包含文件的路径，2：文件名
        public static string[] SplitPath(string path)
        {
            string[] result = new string[2];
            // Either slash counts: "C:\a/b.jpg" splits into "C:\a/" and "b.jpg"; with no separator
            // the index is -1, giving "" and the whole path.
            int index = path.LastIndexOfAny(new char[] { '\\', '/' });
            result[0] = path.Substring(0, index + 1);
            result[1] = path.Substring(index + 1);
            return result;
        }
        public static string GetPathName(string path)
        {
            int index = path.LastIndexOfAny(new char[] { '\\', '/' });
               return   path.Substring(index+1); 
        }

        public static string GetSuffix(string path)
        {
            // With no dot the index is -1, so the whole string is returned.
            int index = path.LastIndexOf(".");
            return path.Substring(index+1);
        }
        /// <summary>
        /// The file name must contain a dot, otherwise Substring gets length -1 and throws;
        /// "x\scan.tar.gz" gives "scan.tar".
        /// </summary>
        public static string GetName(string path)
        {
            string[] possiblePath = PathUtils.SplitPath(path);
            int index = possiblePath[1].LastIndexOf(".");
            return possiblePath[1].Substring(0, index);

        }

        /// <summary>
        /// Builds Documents\NorriZo\recycle on first use, creates it if missing, and caches it in
        /// recyclePath for later calls.
        /// </summary>
        public static String GetRecyclePath() {

            if (recyclePath == null || recyclePath.Equals(""))
            {
                String myPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                String norrizoPath = myPath += "\\NorriZo";
                recyclePath = norrizoPath += "\\recycle";

                if (!Directory.Exists(recyclePath))
                {
                    Directory.CreateDirectory(recyclePath);
                }
            }
            return recyclePath;

        }
        public static String GetSavePath() {
            String baseDir = AppDomain.CurrentDomain.BaseDirectory;
            String exPath = Process.GetCurrentProcess().MainModule.FileName;
            PathUtils.SplitPath(exPath);
            String exIniPath = baseDir + "\\yOption.ini";
            String save_path = INIHelper.Read("settings", "filepath0", exIniPath);
            // An empty setting falls back to the drive root of the base directory, for example
            // "D:\App\" gives "D:\".
            if (save_path == null || save_path.Equals(""))
            {
                save_path = baseDir.Substring(0, 3);
            }
            else
            {
                IsConficFilePathEmpty = save_path;
            }
            if (!save_path.EndsWith("\\"))
            {
                save_path += "\\";
            }
            return save_path;
        }

        /// <summary>
        /// Checks only the immediate subfolder names, with a case-sensitive comparison; a fullPath
        /// that does not exist makes GetDirectories throw.
        /// </summary>
        public static bool DirectoryExists(String fullPath, String name)
        {

            DirectoryInfo folder = new DirectoryInfo(fullPath);

            foreach (DirectoryInfo dir in folder.GetDirectories())
            {
                if (dir.Name == name) 
                {
                    return true;
                }
            }
            return false;
        }
    }
}
