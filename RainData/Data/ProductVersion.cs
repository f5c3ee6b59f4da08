/*
 * Holds one release's version details and compares its version with a given one.
 */
using System;

namespace Rain.Data
{
	public class ProductVersion
	{
		public string Version { get; set; }
		public string ChangeLog { get; set; }
		public DateTime LaunchDate { get; set; }
		public string DownloadURL { get; set; }
		public string important_info { get; set; }
		public ProductVersion()
		{
		}

		public void Clear()
		{
			Version = null;
			ChangeLog = null;
			LaunchDate = DateTime.MinValue;
			DownloadURL = null;
			important_info = null;
		}

		public bool ElderThan(string currentVersion)
		{
			// An empty Version, as left by Clear, returns false without calling
			// Utils.VersionCompare.
			if (string.IsNullOrEmpty(Version))
			{
				return false;
			}
			return Utils.VersionCompare(Version, currentVersion);
		}
	}
}
