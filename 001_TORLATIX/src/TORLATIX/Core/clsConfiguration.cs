using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace TORLATIX.Core;

/// <summary>
/// Settings in an INI file ("[Section]" lines followed by "key=value" lines). Section and key
/// names ignore case, as on Windows. Every Set (and DeleteKey with save) writes the file at once, so
/// another program started afterwards reads the new values, and every call first reads the file
/// again when someone else wrote it since, so several instances on one file do not undo each
/// other's changes. Lines not touched (comments, order) stay as they are. Numbers are written with
/// "." and read with "." or ",".
/// </summary>
public class clsConfiguration
{
	private readonly object _sync = new object();
	private readonly List<string> _lines = new List<string>();
	private DateTime _loadedWriteTimeUtc = DateTime.MinValue;

	public clsConfiguration(string fileName)
	{
		DocumentFullName = fileName;
		Reload();
	}

	/// <summary>
	/// The settings file of one program in the user's application data folder, e.g.
	/// GetWritableConfiguration("LaserScan", "LaserScan") gives …/TORLATIX/LaserScan/LaserScan.ini.
	/// </summary>
	public static clsConfiguration GetWritableConfiguration(string appName, string configName)
	{
		var root = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		if (string.IsNullOrEmpty(root))
			root = Path.GetTempPath();
		var configuration = new clsConfiguration(Path.Combine(root, "TORLATIX", appName, configName + ".ini"));
		configuration.AppNameGlobal = appName;
		return configuration;
	}

	public string DocumentFullName { get; }

	/// <summary>
	/// Name of the program the settings belong to.
	/// </summary>
	public string AppNameGlobal { get; set; }

	public string GetString(string section, string key, string defaultValue)
	{
		lock (_sync)
		{
			Reload();
			int index = FindKey(section, key);
			return index < 0 ? defaultValue : ValueOf(_lines[index]);
		}
	}

	public bool GetBool(string section, string key, bool defaultValue)
	{
		var text = GetString(section, key, null)?.Trim();
		if (string.IsNullOrEmpty(text))
			return defaultValue;
		if (bool.TryParse(text, out var flag))
			return flag;
		return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number) ? number != 0 : defaultValue;
	}

	public int GetInt(string section, string key, int defaultValue)
	{
		var text = GetString(section, key, null)?.Trim();
		return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
	}

	public int Get(string section, string key, int defaultValue) => GetInt(section, key, defaultValue);

	public float GetFloat(string section, string key, float defaultValue) => (float)GetDouble(section, key, defaultValue);

	public double GetDouble(string section, string key, double defaultValue)
	{
		var text = GetString(section, key, null)?.Trim().Replace(',', '.');
		return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
	}

	/// <summary>
	/// Rows of { key, value } in file order, or null when the section does not exist.
	/// </summary>
	public string[,] GetKeysAndValues(string section)
	{
		lock (_sync)
		{
			Reload();
			int start = FindSection(section);
			if (start < 0)
				return null;
			var rows = new List<KeyValuePair<string, string>>();
			for (int i = start + 1; i < _lines.Count && !IsSectionLine(_lines[i]); i++)
			{
				int separator = _lines[i].IndexOf('=');
				if (separator > 0 && !IsComment(_lines[i]))
					rows.Add(new KeyValuePair<string, string>(_lines[i].Substring(0, separator).Trim(), ValueOf(_lines[i])));
			}
			var result = new string[rows.Count, 2];
			for (int i = 0; i < rows.Count; i++)
			{
				result[i, 0] = rows[i].Key;
				result[i, 1] = rows[i].Value;
			}
			return result;
		}
	}

	public void Set(string section, string key, string value)
	{
		lock (_sync)
		{
			Reload();
			var line = key + "=" + (value ?? string.Empty);
			int index = FindKey(section, key);
			if (index >= 0)
			{
				_lines[index] = line;
			}
			else
			{
				int start = FindSection(section);
				if (start < 0)
				{
					_lines.Add("[" + section + "]");
					_lines.Add(line);
				}
				else
				{
					int end = start + 1;
					while (end < _lines.Count && !IsSectionLine(_lines[end]))
						end++;
					// New keys go after the section's last non-empty line.
					while (end > start + 1 && string.IsNullOrWhiteSpace(_lines[end - 1]))
						end--;
					_lines.Insert(end, line);
				}
			}
			Save();
		}
	}

	public void Set(string section, string key, bool value) => Set(section, key, value ? "True" : "False");

	public void Set(string section, string key, int value) => Set(section, key, value.ToString(CultureInfo.InvariantCulture));

	public void Set(string section, string key, float value) => Set(section, key, value.ToString(CultureInfo.InvariantCulture));

	public void Set(string section, string key, double value) => Set(section, key, value.ToString(CultureInfo.InvariantCulture));

	/// <summary>
	/// Removes the key if present; the file is written only when save is true.
	/// </summary>
	public void DeleteKey(string section, string key, bool save)
	{
		lock (_sync)
		{
			Reload();
			int index = FindKey(section, key);
			if (index < 0)
				return;
			_lines.RemoveAt(index);
			if (save)
				Save();
		}
	}

	/// <summary>
	/// Reads the file again only when it was written after the last read or save.
	/// </summary>
	private void Reload()
	{
		if (!File.Exists(DocumentFullName))
			return;
		var writeTime = File.GetLastWriteTimeUtc(DocumentFullName);
		if (writeTime == _loadedWriteTimeUtc)
			return;
		_lines.Clear();
		_lines.AddRange(File.ReadAllLines(DocumentFullName));
		_loadedWriteTimeUtc = writeTime;
	}

	private void Save()
	{
		var folder = Path.GetDirectoryName(DocumentFullName);
		if (!string.IsNullOrEmpty(folder))
			Directory.CreateDirectory(folder);
		File.WriteAllLines(DocumentFullName, _lines);
		_loadedWriteTimeUtc = File.GetLastWriteTimeUtc(DocumentFullName);
	}

	private int FindSection(string section)
	{
		for (int i = 0; i < _lines.Count; i++)
		{
			if (IsSectionLine(_lines[i]) && string.Equals(_lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
				return i;
		}
		return -1;
	}

	private int FindKey(string section, string key)
	{
		int start = FindSection(section);
		if (start < 0)
			return -1;
		for (int i = start + 1; i < _lines.Count && !IsSectionLine(_lines[i]); i++)
		{
			int separator = _lines[i].IndexOf('=');
			if (separator > 0 && !IsComment(_lines[i]) && string.Equals(_lines[i].Substring(0, separator).Trim(), key, StringComparison.OrdinalIgnoreCase))
				return i;
		}
		return -1;
	}

	private static string ValueOf(string line) => line.Substring(line.IndexOf('=') + 1).Trim();

	private static bool IsSectionLine(string line)
	{
		var trimmed = line.Trim();
		return trimmed.StartsWith("[") && trimmed.EndsWith("]");
	}

	private static bool IsComment(string line)
	{
		var trimmed = line.TrimStart();
		return trimmed.StartsWith(";") || trimmed.StartsWith("#");
	}
}
