using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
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
            string installer = Path.Combine(temp, "RainClassroom", Regex.Match(url, "RainClassroom.(.*?)exe").Value);

            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RainUpdate.exe"), "zh-CN 12 2016") { UseShellExecute = false };
            start.EnvironmentVariables["TMPDIR"] = temp;
            using (Process updater = Process.Start(start))
            {
                if (!updater.WaitForExit(90000))
                {
                    updater.Kill();
                }
            }
            for (int i = 0; i < 100 && !File.Exists(installer + ".args"); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.True(File.Exists(installer));
            Assert.Equal("/lang=zh-CN\n", File.ReadAllText(installer + ".args"));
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

            Assert.False(Utils.Check(path, "0" + md5.Substring(1), ref stream, ref hasError, false));
            Assert.Null(stream);
            Assert.Equal(9, new FileInfo(path).Length);

            Assert.False(Utils.Check(path, "0" + md5.Substring(1), ref stream, ref hasError));
            Assert.NotNull(stream);
            stream.Close();
            Assert.Equal(0, new FileInfo(path).Length);
            Assert.False(hasError);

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
                Config.SERVER_INDEX = 1;
                url = string.Empty;
                Utils.GetData(ref url, ref md5, 12, "2016");
                Assert.Equal(string.Empty, url);
            }
            finally
            {
                Config.SERVER_INDEX = 0;
            }
        }
    }
}
