using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.ValvaRia.Database
{
  // A class (MappingFileItem reaches TORLATIXCommon.Application through "using TORLATIX.ValvaRia.Database").
  public static class TORLATIXCommon
  {
    /// <summary>
    /// What the program knows about its run: version, settings, the folder layout of its data,
    /// the workstation and the user.
    /// </summary>
    public static class Application
    {
      private static ProgramConfig s_configuration;

      public static string Version => (Assembly.GetEntryAssembly() ?? typeof(TORLATIXCommon).Assembly).GetName().Version.ToString();

      /// <summary>The program settings (Config/ValvaRia.ini under the data root), read on first use.</summary>
      public static ProgramConfig Configuration
      {
        get { return s_configuration ?? (s_configuration = new ProgramConfig(System.IO.Path.Combine(Environment.ConfigPath, "ValvaRia.ini"))); }
        set { s_configuration = value; }
      }

      public static string WorkstationName => System.Environment.MachineName.ToUpperInvariant();

      /// <summary>An id of this workstation that stays the same between runs (from its name).</summary>
      public static Guid WorkstationID
      {
        get
        {
          using (MD5 md5 = MD5.Create())
            return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(WorkstationName)));
        }
      }

      public static ProgramUser CurrentUser { get; set; } = new ProgramUser(System.Environment.UserName);

      /// <summary>Country of the program's standards: setting [General] Country, else the region of the culture.</summary>
      public static string CountryType =>
        BaseConfig.Scalar<string>(Configuration.Get("[General]", "Country", null, false, false), 0) is string country && country.Length > 0
          ? country
          : new RegionInfo(CultureInfo.CurrentCulture.Name.Length > 0 ? CultureInfo.CurrentCulture.Name : "en-US").TwoLetterISORegionName;

      /// <summary>Language of the program's standards: setting [General] Language, else the culture's.</summary>
      public static string LanguageType =>
        BaseConfig.Scalar<string>(Configuration.Get("[General]", "Language", null, false, false), 0) is string language && language.Length > 0
          ? language
          : CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

      /// <summary>
      /// Folders of the program data under DataRoot (by default ValvaRia under the TORLATIX data
      /// root); each is created when first asked for.
      /// </summary>
      public static class Environment
      {
        private static string s_dataRoot;
        private static SystemDatabase s_systemDatabase;

        public static string DataRoot
        {
          get { return s_dataRoot ?? Path.Combine(V9DataStructure.RootFolder, "ValvaRia"); }
          set { s_dataRoot = value; s_systemDatabase = null; }
        }

        public static string ConfigPath => Folder("Config");

        public static string MappingPath => Folder("Mapping");

        public static string ProjectRoot => Folder("Projects");

        public static string ProtocolPath => Folder("Protocol");

        public static string CatalogPath => Folder("Catalogs");

        public static string SchemaPath => Folder("Schema");

        /// <summary>The list of registered project databases of this workstation.</summary>
        public static SystemDatabase SystemDatabase => s_systemDatabase ?? (s_systemDatabase = new SystemDatabase(Path.Combine(ConfigPath, "SystemDatabase.xml")));

        private static string Folder(string name)
        {
          string path = Path.Combine(DataRoot, name);
          Directory.CreateDirectory(path);
          return path;
        }
      }
    }
  }

  /// <summary>The user the program runs for.</summary>
  public class ProgramUser
  {
    public ProgramUser(string userName)
    {
      UserName = userName;
    }

    public string UserName { get; }
  }
}
