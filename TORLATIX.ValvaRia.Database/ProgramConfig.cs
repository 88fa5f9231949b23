using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// The program's settings in an INI file. Sections are named "[Name]"; a setting holds one value
	/// or a list of values (kept as "v1|v2|…"). Changes are collected and written by Save.
	/// </summary>
	public class ProgramConfig : BaseConfig
	{
		private const char SEPARATOR = '|';
		private readonly clsConfiguration m_file;
		private readonly Dictionary<string, Dictionary<string, string>> m_pending = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		public ProgramConfig(string fileName)
		{
			m_file = new clsConfiguration(fileName);
		}

		public string FileName => m_file.DocumentFullName;

		/// <summary>
		/// The values of a setting. A missing setting gives the default (and with writeDefault stores
		/// it), or no values for a null default. splitValues gives a list setting's values one by one.
		/// With wildcard, key "%" gives every setting of the section as "key=value".
		/// </summary>
		public override object[] Get(string section, string key, object defaultValue, bool writeDefault, bool splitValues, bool wildcard = false, bool reserved = false)
		{
			section = SectionName(section);
			if (wildcard && key == "%")
			{
				var all = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				string[,] stored = m_file.GetKeysAndValues(section);
				for (int i = 0; stored != null && i < stored.GetLength(0); i++)
					all[stored[i, 0]] = stored[i, 1];
				if (m_pending.TryGetValue(section, out var pendingSection))
					foreach (var pair in pendingSection)
						all[pair.Key] = pair.Value;
				return all.Select(p => (object)(p.Key + "=" + p.Value)).ToArray();
			}

			string text = Read(section, key);
			if (text == null)
			{
				if (defaultValue == null)
					return new object[0];
				if (writeDefault)
					Pending(section)[key] = ToText(defaultValue);
				return new[] { defaultValue };
			}
			return splitValues ? text.Split(SEPARATOR).Cast<object>().ToArray() : new object[] { text };
		}

		/// <summary>The values of a setting as stored (one value, a list unsplit); none when it is missing.</summary>
		public object[] Get(string section, string key) => Get(section, key, null, false, false);

		/// <summary>Sets a setting: its first value (Scalar) or all values as a list (Write).</summary>
		public override void Set(string section, string key, ConfigControl control, params object[] values)
		{
			values = values ?? new object[] { null };
			IEnumerable<object> written = control == ConfigControl.Scalar ? values.Take(1) : values;
			Pending(SectionName(section))[key] = string.Join(SEPARATOR.ToString(), written.Select(ToText));
		}

		/// <summary>Sets a setting only when it has no value yet.</summary>
		public void SetOnce(string section, string key, ConfigControl control, params object[] values)
		{
			if (Read(SectionName(section), key) == null)
				Set(section, key, control, values);
		}

		/// <summary>Writes the collected changes to the file.</summary>
		public void Save()
		{
			foreach (var section in m_pending)
				foreach (var pair in section.Value)
					m_file.Set(section.Key, pair.Key, pair.Value);
			m_pending.Clear();
		}

		private string Read(string section, string key)
		{
			if (m_pending.TryGetValue(section, out var pendingSection) && pendingSection.TryGetValue(key, out var value))
				return value;
			return m_file.GetString(section, key, null);
		}

		private Dictionary<string, string> Pending(string section)
		{
			if (!m_pending.TryGetValue(section, out var values))
				m_pending[section] = values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			return values;
		}

		private static string SectionName(string section) => section.Trim().TrimStart('[').TrimEnd(']');

		private static string ToText(object value) => value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
