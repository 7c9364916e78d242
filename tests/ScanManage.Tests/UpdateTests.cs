/*
 * Tests the update button against a loopback HTTP server that serves an ini with a chosen version.
 * A newer version must start the updater, which is detected by the log file named in UPDATER_LOG.
 * The same version must show the up-to-date message box. With no server listening, no updater may
 * start, no new message may appear and no updateTemp.ini may be left in the program folder.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

namespace ScanManage.Tests
{
    /// <summary>The update check of the top-right 升级 button (issue 8).</summary>
    public class UpdateTests
    {
        /// <summary>Serves the update ini with this version on the loopback port that updateConfig.ini names.</summary>
        private static HttpListener Serve(string version)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:8765/");
            listener.Start();
            // The background thread answers a single request and then ends.
            new Thread(() =>
            {
                try
                {
                    // GetContext throws once the listener is disposed, and the empty catch
                    // swallows this.
                    HttpListenerContext context = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("[PACKINFO]\nVersion=" + version + "\n");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void ANewerServedVersionStartsTheUpdaterAndTheSameOneSaysItIsCurrent()
        {
            using (Scanner s = new Scanner().Start())
            {
                string log = Path.Combine(s.CaseDir, "updater.log");
                // The updater's log file appearing is the sign that it ran.
                Environment.SetEnvironmentVariable("UPDATER_LOG", log);
                System.Windows.Forms.Label button = s.Get<System.Windows.Forms.Label>("btnUpload");
                using (HttpListener server = Serve("1.0.1"))
                {
                    s.Handler("btnUpload_Click", button);
                }
                // Waits a second so the updater has time to write its log.
                Thread.Sleep(1000);
                Assert.True(File.Exists(log));
                Assert.Empty(Ui.Messages);

                using (HttpListener server = Serve("1.0.0"))
                {
                    s.Handler("btnUpload_Click", button);
                }
                // The first run added no message, so this is the only one.
                Assert.Equal(new[] { "已经是最新版本了!" }, Ui.Messages);

                File.Delete(log);
                // No server is listening on this call.
                s.Handler("btnUpload_Click", button);
                Thread.Sleep(1000);
                Assert.False(File.Exists(log));
                // The update failure must add no message box to the earlier one.
                Assert.Single(Ui.Messages);
                Assert.False(File.Exists(AppDomain.CurrentDomain.BaseDirectory + "updateTemp.ini"));
            }
        }
    }
}
