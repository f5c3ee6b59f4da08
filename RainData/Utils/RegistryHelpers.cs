using System;
using System.Globalization;
using Microsoft.Win32;
using Rain.Conf;

namespace Rain.Data
{
    /// <summary>
    /// Reads what the installer wrote under Software\PRODUCT_ID: first the machine's hive, then the
    /// current user's.
    /// </summary>
    public static class RegistryHelpers
    {
        private const string INSTALL_PATH = "InstallPath";
        private const string INSTALL_DATETIME = "InstallDateTime";

        private static string KeyName { get { return @"Software\" + Config.PRODUCT_ID; } }

        public static string GetInstallPath()
        {
            return GetValue(Registry.LocalMachine, INSTALL_PATH);
        }

        public static string GetInstallPath2()
        {
            return GetValue(Registry.CurrentUser, INSTALL_PATH);
        }

        public static DateTime? GetInstallDateTime(string name = INSTALL_DATETIME)
        {
            DateTime dateTime;
            // The machine hive wins; the user hive is read only when the machine key or value is
            // absent or isn't a string.
            string value = GetValue(Registry.LocalMachine, name) ?? GetValue(Registry.CurrentUser, name);
            // Null, empty or unparsable text yields null rather than an exception.
            if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
            {
                return dateTime;
            }
            return null;
        }

        private static string GetValue(RegistryKey hive, string name)
        {
            using (RegistryKey key = hive.OpenSubKey(KeyName))
            {
                // Values that aren't strings, such as DWORDs, come back as null through the
                // as-cast.
                return key == null ? null : key.GetValue(name) as string;
            }
        }
    }
}
