namespace TORLATIX.ValvaRia.Database
{
	/// <summary>Yes/no settings of a configuration by section and key.</summary>
	public static class ConfigExtensions
	{
		/// <summary>The first value of the setting as a yes/no; defaultValue when it is missing or no yes/no.</summary>
		public static bool GetFirstBool(this BaseConfig config, string section, string key, bool defaultValue)
		{
			object[] values = config.Get(section, key, defaultValue, false, false);
			return values.Length > 0 && bool.TryParse(values[0]?.ToString(), out bool value) ? value : defaultValue;
		}

		/// <summary>Sets the setting to the yes/no value.</summary>
		public static void Set(this BaseConfig config, string section, string key, bool value)
		{
			config.Set(section, key, ConfigControl.Scalar, value);
		}
	}
}
