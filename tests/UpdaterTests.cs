using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Rain;
using Rain.Conf;
using Xunit;

namespace RainTests
{
    /// <summary>
    /// Needs the stand-in server (bash stubs/start) and a display (xvfb-run).
    /// </summary>
    public class UpdaterTests
    {
        [Fact]
        public void UpdaterDownloadsChecksAndStartsTheInstaller()
        {
            string temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string url = string.Empty, md5 = string.Empty;
            Utils.GetData(ref url, ref md5, 12, "2016");
            // The installer lands in temp/RainClassroom under the file name matched from the url;
            // a url ending in "/RainClassroom_12.exe" gives "RainClassroom_12.exe".
            string installer = Path.Combine(temp, "RainClassroom", Regex.Match(url, "RainClassroom.(.*?)exe").Value);

            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RainUpdate.exe"), "zh-CN 12 2016") { UseShellExecute = false };
            // TMPDIR sets the updater's temp path, so its download lands in this test's own
            // directory.
            start.EnvironmentVariables["TMPDIR"] = temp;
            using (Process updater = Process.Start(start))
            {
                // Cap the run at 90 s and kill the updater so a hang cannot stall the suite.
                if (!updater.WaitForExit(90000))
                {
                    updater.Kill();
                }
            }
            // Poll up to 10 s (100 × 100 ms), because the .args file can appear after the updater
            // has exited.
            for (int i = 0; i < 100 && !File.Exists(installer + ".args"); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.True(File.Exists(installer));
            Assert.Equal("/lang=zh-CN\n", File.ReadAllText(installer + ".args"));
        }

        [Fact]
        public void QuitDuringADownloadAsksOnce()
        {
            // SERVER_INDEX HTTP points the form at this listener, which holds the download until the quit is answered.
            ManualResetEvent release = new ManualResetEvent(false);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:80/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        bool info = context.Request.Url.AbsolutePath == "/api/get_version_info";
                        byte[] body = Encoding.UTF8.GetBytes(info ? "{\"url\":\"http://www.classroom-host.example/RainClassroom_Quit.exe\",\"md5\":\"0\"}" : "installer");
                        // Only GET of the installer waits for release; HEAD requests get the
                        // length at once and no body.
                        if (!info && context.Request.HttpMethod == "GET")
                        {
                            release.WaitOne();
                        }
                        context.Response.ContentLength64 = body.Length;
                        if (context.Request.HttpMethod == "GET")
                        {
                            context.Response.OutputStream.Write(body, 0, body.Length);
                        }
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            int prompts = 0;
            Thread ui = new Thread(() =>
            {
                RainClassroomUpdateForm form = new RainClassroomUpdateForm("en-US", "12", "2016");
                Form answered = null;
                bool closing = false;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    // Any open form other than the updater and the prompt already answered counts
                    // as a new prompt, so a second quit dialog would raise the count.
                    Form prompt = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f != answered);
                    if (prompt != null)
                    {
                        prompts++;
                        answered = prompt;
                        prompt.DialogResult = DialogResult.OK;
                    }
                    else if (answered != null)
                    {
                        // The download is held until a prompt has been answered and no further
                        // prompt is open.
                        release.Set();
                    }
                    else if (!closing)
                    {
                        // The flag makes sure Close is queued only once across ticks.
                        closing = true;
                        form.BeginInvoke(new Action(form.Close));
                    }
                };
                timer.Start();
                Application.Run(form);
            });
            try
            {
                Config.SERVER_INDEX = Config.HTTP;
                // WinForms needs an STA thread.
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
                Assert.True(ui.Join(30000));
                Assert.Equal(1, prompts);
            }
            finally
            {
                // SERVER_INDEX is static, so it is restored for the other tests.
                Config.SERVER_INDEX = Config.HTTPS;
                // Release and close in finally so the listener thread is never left blocked.
                release.Set();
                listener.Close();
            }
        }

        [Fact]
        public void CheckMatchesOrOpensTheDownload()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "installer");
            string md5;
            using (MD5 hash = MD5.Create())
            {
                md5 = BitConverter.ToString(hash.ComputeHash(Encoding.UTF8.GetBytes("installer"))).Replace("-", "");
            }
            FileStream stream = null;
            bool hasError = false;

            Assert.True(Utils.Check(path, md5.ToLower(), ref stream, ref hasError));
            Assert.Null(stream);

            // With false, a mismatch leaves the file untouched and opens no stream.
            Assert.False(Utils.Check(path, "0" + md5.Substring(1), ref stream, ref hasError, false));
            Assert.Null(stream);
            Assert.Equal(9, new FileInfo(path).Length);

            // By default, a mismatch opens the file for writing and truncates it to 0 bytes.
            Assert.False(Utils.Check(path, "0" + md5.Substring(1), ref stream, ref hasError));
            Assert.NotNull(stream);
            stream.Close();
            Assert.Equal(0, new FileInfo(path).Length);
            Assert.False(hasError);

            // A path under a file cannot exist, so hasError is set.
            Assert.False(Utils.Check(Path.Combine(path, "missing", "a.exe"), md5, ref stream, ref hasError));
            Assert.True(hasError);
        }

        [Fact]
        public void GetDataAsksTheServer()
        {
            string url = string.Empty, md5 = string.Empty;
            Utils.GetData(ref url, ref md5, 12, "2016");
            Assert.Matches("^https://www.classroom-host.example/.*RainClassroom.*exe$", url);
            Assert.Matches("^[0-9a-f]{32}$", md5);
            try
            {
                Config.SERVER_INDEX = Config.HTTP;
                url = string.Empty;
                Utils.GetData(ref url, ref md5, 12, "2016");
                Assert.Equal(string.Empty, url);
            }
            finally
            {
                Config.SERVER_INDEX = Config.HTTPS;
            }
        }
    }
}
