using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.ValvaRia.Database.TORLATIXCommon
{
	/// <summary>
	/// Facts about the running program: its name and version (from the program's assembly), its run
	/// mode, its settings, the workstation and the user, and its folders.
	/// </summary>
	public static partial class Application
	{
		private static ProgramConfig s_configuration;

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

		/// <summary>
		/// The program settings (ValvaRia.ini in the settings folder), read on first use.
		/// </summary>
		public static ProgramConfig Configuration
		{
			get { return s_configuration ?? (s_configuration = new ProgramConfig(Path.Combine(Environment.ConfigPath, "ValvaRia.ini"))); }
			set { s_configuration = value; }
		}

		public static string WorkstationName => System.Environment.MachineName.ToUpperInvariant();

		/// <summary>
		/// An id of this workstation that stays the same between runs (from its name).
		/// </summary>
		public static Guid WorkstationID
		{
			get
			{
				using (MD5 md5 = MD5.Create())
					return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(WorkstationName)));
			}
		}

		public static ProgramUser CurrentUser { get; set; } = new ProgramUser(System.Environment.UserName);

		/// <summary>
		/// Country of the program's standards: setting [General] Country, else the region of the culture.
		/// </summary>
		public static string CountryType =>
			BaseConfig.Scalar<string>(Configuration.Get("[General]", "Country", null, false, false), 0) is string country && country.Length > 0
				? country
				: new RegionInfo(CultureInfo.CurrentCulture.Name.Length > 0 ? CultureInfo.CurrentCulture.Name : "en-US").TwoLetterISORegionName;

		/// <summary>
		/// Language of the program's standards: setting [General] Language, else the culture's.
		/// </summary>
		public static string LanguageType =>
			BaseConfig.Scalar<string>(Configuration.Get("[General]", "Language", null, false, false), 0) is string language && language.Length > 0
				? language
				: CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

		public static partial class Environment
		{
			private static string s_dataRoot;
			private static SystemDatabase s_systemDatabase;

			/// <summary>
			/// The installation folder; helper programs are looked for below it.
			/// </summary>
			public static string ProgramRoot => VXRootPathsProvider.ApplicationRootPath;

			/// <summary>
			/// The documents root holding configuration and projects (by default the TORLATIX data root).
			/// </summary>
			public static string DataRoot
			{
				get { return s_dataRoot ?? V9DataStructure.RootFolder; }
				set
				{
					s_dataRoot = value;
					s_systemDatabase?.Dispose();
					s_systemDatabase = null;
				}
			}

			/// <summary>
			/// Where the main window keeps its size and position.
			/// </summary>
			public static string ScreenSettingsPath => Path.Combine(DataRoot, "ValvaRiaVX", "Config", "ScreenSettings.xml");

			// Folders of the program's data in DataRoot/ValvaRiaVX, each created when first asked for.

			public static string ConfigPath => Folder("Config");

			public static string MappingPath => Folder("Mapping");

			public static string ProjectRoot => Folder("Projects");

			public static string ProtocolPath => Folder("Protocol");

			public static string CatalogPath => Folder("Catalogs");

			public static string SchemaPath => Folder("Schema");

			/// <summary>
			/// The list of registered projects of this workstation (the system database WCSYS.db3 in
			/// the settings folder).
			/// </summary>
			public static SystemDatabase SystemDatabase => s_systemDatabase ?? (s_systemDatabase = new SystemDatabase(Path.Combine(ConfigPath, "WCSYS.db3")));

			private static string Folder(string name)
			{
				string path = Path.Combine(DataRoot, "ValvaRiaVX", name);
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}
}
