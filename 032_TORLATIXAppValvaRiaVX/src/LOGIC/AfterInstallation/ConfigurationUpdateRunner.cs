using System;
using System.IO;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.AfterInstallation
{
	/// <summary>
	/// Brings the configuration up to a newly installed version once: the first start of a version
	/// makes the configuration folders it needs and notes the version in
	/// ValvaRiaVX/Config/ConfigurationVersion.txt; later starts of the same version do nothing. Every
	/// start copies the shipped default templates and catalogs that the template folder lacks.
	/// </summary>
	public static class ConfigurationUpdateRunner
	{
		private static readonly string[] ConfigFolders = { "Macros", "OSD", "Presets", "Profiles", "Reporting" };

		public static string VersionFile => Path.Combine(V9DataStructure.RootFolder, "ValvaRiaVX", "Config", "ConfigurationVersion.txt");

		/// <summary>
		/// True when an update ran.
		/// </summary>
		public static bool Run()
		{
			var version = System.Windows.Forms.Application.ProductVersion;
			var logger = Logger.Get("ConfigurationUpdateRunner", VXComponent.Environment);
			try
			{
				if (!Directory.Exists(V9DataStructure.RootFolder))
					return false;
				// The shipped default templates and catalogs go where they are missing.
				if (TemplateCatalogProvider.InstallShippedTemplates() > 0)
					logger.Info("Shipped templates copied to {0}.", TemplateCatalogProvider.TemplateFolder);
				if (File.Exists(VersionFile) && File.ReadAllText(VersionFile).Trim() == version)
					return false;
				var config = Path.GetDirectoryName(VersionFile);
				foreach (var folder in ConfigFolders)
					Directory.CreateDirectory(Path.Combine(config, folder));
				File.WriteAllText(VersionFile, version);
				logger.Info("Configuration updated to version {0}.", version);
				return true;
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				logger.Exception(ex, "Configuration update failed; it runs again at the next start.");
				return false;
			}
		}
	}
}
