using System;
using System.Globalization;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>Reading single values out of the value lists that ProgramConfig.Get returns.</summary>
	public static class BaseConfig
	{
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
