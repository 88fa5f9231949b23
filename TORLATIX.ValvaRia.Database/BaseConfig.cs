using System;
using System.Globalization;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// Reading single values out of the value lists that ProgramConfig.Get returns, and the
	/// settings the settings dialogs keep by key alone (in the section GeneralSection).
	/// </summary>
	public abstract class BaseConfig
	{
		/// <summary>The section of the settings that are named by their key alone.</summary>
		public const string GeneralSection = "[General]";

		public abstract object[] Get(string section, string key, object defaultValue, bool writeDefault, bool splitValues, bool wildcard = false, bool reserved = false);

		public abstract void Set(string section, string key, ConfigControl control, params object[] values);

		/// <summary>The values of a general setting; none when it is not set.</summary>
		public object GetSetting(string key) => Get(GeneralSection, key, null, false, true);

		/// <summary>The first value of a general setting, or defaultValue when it is not set.</summary>
		public bool GetFirstSettingBool(string key, bool defaultValue) => First(key, defaultValue);

		public int GetFirstSettingInt(string key, int defaultValue) => First(key, defaultValue);

		public string GetFirstSettingString(string key, string defaultValue) => First(key, defaultValue);

		/// <summary>Sets a general setting: all values for Write, else the first.</summary>
		public void SetSetting(string key, ConfigControl control, params object[] values)
		{
			Set(GeneralSection, key, control == ConfigControl.Write ? ConfigControl.Write : ConfigControl.Scalar, values);
		}

		private T First<T>(string key, T defaultValue)
		{
			object[] values = Get(GeneralSection, key, null, false, false);
			return values.Length == 0 || string.IsNullOrEmpty(values[0] as string) ? defaultValue : Scalar<T>(values, 0);
		}

		/// <summary>
		/// Value number index converted to T (text is read with the invariant culture, "1"/"True" as
		/// true); a missing, empty or unreadable value gives default(T).
		/// </summary>
		public static T Scalar<T>(object[] values, int index)
		{
			if (values == null || index < 0 || index >= values.Length || values[index] == null)
				return default(T);
			object value = values[index];
			if (value is T typed)
				return typed;
			string text = Convert.ToString(value, CultureInfo.InvariantCulture);
			if (typeof(T) == typeof(string))
				return (T)(object)text;
			if (string.IsNullOrEmpty(text))
				return default(T);
			try
			{
				if (typeof(T) == typeof(bool))
					return (T)(object)(text == "1" || bool.Parse(text));
				return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				return default(T);
			}
		}
	}
}
