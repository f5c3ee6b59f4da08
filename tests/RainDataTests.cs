using System;
using System.Drawing;
using System.IO;
using System.Net;
using Microsoft.Win32;
using Rain.Conf;
using Rain.Data;
using Rain.Lesson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RainTests
{
    /// <summary>
    /// These tests change the registry and the static Config.SERVER_INDEX, which is why parallel
    /// runs are disabled for the assembly.
    /// </summary>
    public class RainDataTests
    {
        [Fact]
        public void UserLoadsFromJsonAndLogsOut()
        {
            // A fresh user's Name is the expected value for name fields after Logout or when the
            // JSON leaves them out.
            string signedOut = new RainUserBase().Name;
            RainUserBase user = new RainUserBase();
            user.update("{\"Auth\":\"a1\",\"UserID\":5,\"Name\":\"Li\",\"Nickname\":\"li\",\"DateJoined\":\"2018-02-01T10:00:00\",\"PPT_Config_Data\":{\"pen\":2},"
                + "\"User_On_Lessons\":[{\"Title\":\"Maths\",\"ID\":7}],\"Stable\":{\"Version\":\"4.1\"}}");
            Assert.True(user.IsLogined);
            Assert.Equal("Li", user.Name);
            Assert.Equal(new DateTime(2018, 2, 1, 10, 0, 0), user.DateJoined);
            Assert.Equal("Maths", Assert.Single(user.User_On_Lessons).Title);
            Assert.Equal(2, (int)user.PPT_Config_Data.Values["pen"]);
            Assert.False(user.PPT_Config_Data.IsModified);

            // A second update replaces the whole state: fields missing here go back to defaults
            // instead of keeping "li", "4.1" or the pen setting.
            user.update("{\"Auth\":\"b2\",\"UserID\":6,\"Name\":\"Wang\",\"User_On_Lessons\":[{\"Title\":\"Art\"}]}");
            Assert.Equal(6, user.UserID);
            Assert.Equal(signedOut, user.Nickname);
            Assert.Null(user.Stable.Version);
            Assert.Empty(user.PPT_Config_Data.Values);
            Assert.Equal("Art", Assert.Single(user.User_On_Lessons).Title);

            user.Logout();
            Assert.False(user.IsLogined);
            Assert.Equal(signedOut, user.Name);
            Assert.Empty(user.User_On_Lessons);
        }

        [Fact]
        public void ProductVersionComparesAndClears()
        {
            ProductVersion version = new ProductVersion { Version = "4.0.0.700", LaunchDate = DateTime.Now };
            // Passes only while Config.PRODUCT_VERSION is newer than 4.0.0.700.
            Assert.True(version.ElderThan(Config.PRODUCT_VERSION));
            Assert.False(version.ElderThan("4.0.0.700"));
            Assert.False(version.ElderThan("3.9"));
            version.Clear();
            Assert.Null(version.Version);
            Assert.Equal(DateTime.MinValue, version.LaunchDate);
            // A cleared version never reports itself as older.
            Assert.False(version.ElderThan(Config.PRODUCT_VERSION));
        }

        [Fact]
        public void FuncStatusReadsTheInstallFromTheRegistry()
        {
            string key = @"Software\" + Config.PRODUCT_ID;
            // first gets no Pot executable; second gets RainClassroom\Pot\UIPaint.exe, and
            // .Parent.Parent walks back from Pot to the new GUID folder.
            string first = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string second = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "RainClassroom", "Pot")).Parent.Parent.FullName;
            File.WriteAllText(Path.Combine(second, "RainClassroom", "Pot", "UIPaint.exe"), "");
            // Both hives start without the key; writing under LocalMachine needs administrator
            // rights.
            Registry.LocalMachine.DeleteSubKeyTree(key, false);
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
            try
            {
                Assert.Null(FuncStatus.PotExePath);
                Assert.False(FuncStatus.IsPotSupported);
                Assert.False(FuncStatus.IsCustom);
                Assert.Null(FuncStatus.RainInstallDateTime);

                using (RegistryKey machine = Registry.LocalMachine.CreateSubKey(key))
                {
                    machine.SetValue("InstallPath", first);
                    machine.SetValue("InstallDateTime", "2019-07-04 08:00:00");
                }
                // The machine install path has no Pot executable, so PotExePath stays null.
                Assert.Null(FuncStatus.PotExePath);
                Assert.Equal(Path.Combine(first, Config.LOGO_FILE), FuncStatus.CustomFilePath);
                Assert.False(FuncStatus.IsCustom);
                File.WriteAllText(FuncStatus.CustomFilePath, "");
                Assert.True(FuncStatus.IsCustom);

                using (RegistryKey user = Registry.CurrentUser.CreateSubKey(key))
                {
                    user.SetValue("InstallPath", second);
                    user.SetValue("LastDateTime", "2020-01-02 03:04:05");
                }
                // Once the user hive holds a path with the executable, PotExePath points into it.
                Assert.Equal(Path.Combine(second, "RainClassroom", "Pot", "UIPaint.exe"), FuncStatus.PotExePath);
                Assert.True(FuncStatus.IsPotSupported);
                // The install time comes from the machine hive and LastDateTime from the user
                // hive.
                Assert.Equal(new DateTime(2019, 7, 4, 8, 0, 0), FuncStatus.RainInstallDateTime);
                Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), FuncStatus.LastInstallDateTime);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            }
        }

        [Fact]
        public void HostsFollowServerIndex()
        {
            try
            {
                Config.SERVER_INDEX = Config.HTTP;
                Assert.Equal("http://www.classroom-host.example", Config.SERVER_HOST);
                Assert.Equal("ws://www.classroom-host.example/wsapp/", Config.WS_HOST);
                Config.SERVER_INDEX = Config.HTTPS;
                Assert.Equal("https://www.classroom-host.example", Config.DOWNLOAD_PAGE);
                Assert.Equal("wss://www.classroom-host.example/wsapp/", Config.WS_HOST);
                Assert.Equal("https://www.classroom-host.example/xtcourse/course_list", Config.XTCOURSE_LIST_URL);
            }
            finally
            {
                // SERVER_INDEX is static, so it is set back to HTTPS for the other tests.
                Config.SERVER_INDEX = Config.HTTPS;
            }
        }

        [Fact]
        public void ResultRecordsTellSuccess()
        {
            // 204 counts as OK, while 302 and a default CallRet do not.
            Assert.True(new CallRet(HttpStatusCode.NoContent, "").OK);
            Assert.False(new CallRet(HttpStatusCode.Found, "").OK);
            Assert.False(new CallRet().OK);
            Assert.True(new RainRet { Status = 200 }.OK);
            // RainRet is OK on status 200, or when Success is set even with 500.
            Assert.True(new RainRet { Status = 500, Success = true }.OK);
            Assert.False(new NewClassroomRet().OK);

            MessageOut message = MessageStatus.CreateMessage("cmd", 3);
            // Once MSG_ERR carries "lost", neither status 3 nor a MSG_ERR without a message
            // changes the status or the text.
            MessageStatus.ChangeStatus(message, MessageStatus.MSG_ERR, "lost");
            MessageStatus.ChangeStatus(message, 3, "ignored");
            MessageStatus.ChangeStatus(message, MessageStatus.MSG_ERR);
            Assert.Equal(MessageStatus.MSG_ERR, message.Status);
            Assert.Equal("lost", message.ErrMsg);
        }

        [Fact]
        public void CourseLogoFallsBackToPro()
        {
            _Course course = new _Course(1, "Physics");
            // With no logo, and again after null is assigned, a 64x64 fallback image is returned.
            Assert.Equal(new Size(64, 64), course.UniversityLogoImage.Size);
            Bitmap logo = new Bitmap(8, 8);
            course.UniversityLogoImage = logo;
            Assert.Same(logo, course.UniversityLogoImage);
            course.UniversityLogoImage = null;
            Assert.Equal(new Size(64, 64), course.UniversityLogoImage.Size);
        }
    }
}
