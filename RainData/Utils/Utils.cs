using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using Rain.Conf;

namespace Rain
{
    public static class Utils
    {
        /// <summary>
        /// True when the first version is older than the second.
        /// </summary>
        public static bool VersionCompare(string version, string otherVersion)
        {
            return new Version(version) < new Version(otherVersion);
        }

        /// <summary>
        /// Asks the server for the installer's address and MD5; on any failure url stays as it is.
        /// </summary>
        public static void GetData(ref string url, ref string md5, int userId, string officeVersion)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    JObject data = JObject.Parse(client.DownloadString(string.Format("{0}{1}?user_id={2}&office_version={3}", Config.SERVER_HOST, Config.GET_VERSION_INFO, userId, officeVersion)));
                    md5 = (string)data["md5"] ?? md5;
                    url = (string)data["url"] ?? url;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True when the file at path has the given MD5. Otherwise, with open set, fileStream is
        /// created anew on path for the download to write into.
        /// </summary>
        public static bool Check(string path, string md5, ref FileStream fileStream, ref bool hasError, bool open = true)
        {
            try
            {
                if (File.Exists(path))
                {
                    using (FileStream stream = File.OpenRead(path))
                    using (MD5 hash = MD5.Create())
                    {
                        if (string.Equals(BitConverter.ToString(hash.ComputeHash(stream)).Replace("-", ""), md5, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
                if (open)
                {
                    fileStream = new FileStream(path, FileMode.Create);
                }
            }
            catch (Exception)
            {
                hasError = true;
            }
            return false;
        }
    }
}
