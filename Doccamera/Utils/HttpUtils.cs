using System;
using System.IO;
using System.Net;

namespace Doccamera.Utils
{
    /// <summary>
    /// HTTP downloads for the update check.
    /// </summary>
    public class HttpUtils
    {
        /// <summary>
        /// Downloads the file at url to localPath. A failed download leaves no file there.
        /// </summary>
        public static bool FileLoad(string url, string localPath)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, localPath);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                if (File.Exists(localPath))
                {
                    File.Delete(localPath);
                }
                return false;
            }
        }
    }
}
