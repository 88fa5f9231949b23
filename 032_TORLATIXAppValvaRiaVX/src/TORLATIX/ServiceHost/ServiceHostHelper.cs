using System.Configuration;

namespace TORLATIX.ServiceHost
{
	/// <summary>
	/// The service host settings of the program's configuration file. Reading them the first time
	/// parses the file, so a section the machine cannot recognise (for example an Oracle provider
	/// that is not installed) fails here, at start, wrapped in the type's initialisation error.
	/// </summary>
	public static class ServiceHostHelper
	{
		public static System.Configuration.Configuration Configuration { get; } = Load();

		private static System.Configuration.Configuration Load()
		{
			var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			// Touching each section makes the configuration system parse it now.
			foreach (ConfigurationSection section in configuration.Sections)
			{
				_ = section.SectionInformation.Name;
			}
			return configuration;
		}
	}
}
