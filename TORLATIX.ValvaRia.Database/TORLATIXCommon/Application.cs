using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.ValvaRia.Database.TORLATIXCommon
{
	/// <summary>
	/// Facts about the running program: its name and version (from the program's assembly), its run
	/// mode and its folders.
	/// </summary>
	public static class Application
	{
		public static string Name => System.Windows.Forms.Application.ProductName;

		/// <summary>
		/// The caption of the program's dialogs.
		/// </summary>
		public static string Title => Name;

		public static string Version => System.Windows.Forms.Application.ProductVersion;

		/// <summary>
		/// The program runs on a terminal server, where each user keeps a full copy of the configuration.
		/// </summary>
		public static bool CitrixMode { get; set; }

		public static class Environment
		{
			/// <summary>
			/// The installation folder; helper programs are looked for below it.
			/// </summary>
			public static string ProgramRoot => VXRootPathsProvider.ApplicationRootPath;

			/// <summary>
			/// The documents root holding configuration and projects.
			/// </summary>
			public static string DataRoot => V9DataStructure.RootFolder;

			/// <summary>
			/// Where the main window keeps its size and position.
			/// </summary>
			public static string ScreenSettingsPath => Path.Combine(DataRoot, "ValvaRiaVX", "Config", "ScreenSettings.xml");
		}
	}
}
