using System.IO;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// Keeps each user's configuration folder in place: a user without one gets a copy of the
	/// configuration found under the configured root.
	/// </summary>
	public static class MultiUserManagement
	{
		/// <summary>
		/// Makes sure the configuration folder of the data root in use exists; when the program fell
		/// back to another root than the configured one, the configured root's files are copied over
		/// (files already there are kept).
		/// </summary>
		public static void CheckUserConfig(string configuredRootFolder)
		{
			var logger = Logger.Get("MultiUserManagement", VXComponent.Environment);
			var userConfig = Path.Combine(V9DataStructure.RootFolder, "ValvaRiaVX", "Config");
			Directory.CreateDirectory(userConfig);

			if (string.IsNullOrEmpty(configuredRootFolder) || PathsEqual(configuredRootFolder, V9DataStructure.RootFolder))
				return;
			var source = Path.Combine(configuredRootFolder, "ValvaRiaVX", "Config");
			if (!Directory.Exists(source))
				return;
			logger.Info("Copying the configuration from {0} to {1}.", source, userConfig);
			V9DataStructure.CopyMissingFiles(source, userConfig);
		}

		private static bool PathsEqual(string a, string b) =>
			string.Equals(Path.GetFullPath(a).TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(b).TrimEnd(Path.DirectorySeparatorChar));
	}
}
