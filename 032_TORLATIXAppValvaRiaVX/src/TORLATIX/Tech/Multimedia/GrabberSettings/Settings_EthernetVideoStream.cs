/*
 * Keeps the descriptor list fetched by the getSettings delegate and collects edits in a pending
 * map until Save hands them to the saveSettings delegate. Load must come first: Settings starts
 * empty, so SetValue throws for every key until Load has filled it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.Tech.Multimedia.GrabberSettings
{
	/// <summary>
	/// Settings of the Ethernet video stream, which the RPC server's grabber holds: read and written
	/// through the two calls the program hands in.
	/// </summary>
	public class Settings_EthernetVideoStream : SettingsGrabber_Base
	{
		public class SettingDescriptorInfo
		{
			public string Key { get; set; }
			public string DisplayName { get; set; }
			public int Type { get; set; }
			public string CurrentValue { get; set; }
			public string DefaultValue { get; set; }
			public string MinValue { get; set; }
			public string MaxValue { get; set; }
			public List<string> EnumValues { get; set; }
		}

		private readonly Func<List<SettingDescriptorInfo>> _getSettings;
		private readonly Action<List<KeyValuePair<string, string>>> _saveSettings;
		/// <summary>
		/// Pending edits by key; setting one key twice keeps only the last value, so Save sends
		/// each key at most once.
		/// </summary>
		private readonly Dictionary<string, string> _changed = new Dictionary<string, string>();

		public Settings_EthernetVideoStream(Func<List<SettingDescriptorInfo>> getSettings, Action<List<KeyValuePair<string, string>>> saveSettings)
		{
			_getSettings = getSettings ?? throw new ArgumentNullException(nameof(getSettings));
			_saveSettings = saveSettings ?? throw new ArgumentNullException(nameof(saveSettings));
			Settings = new List<SettingDescriptorInfo>();
		}

		public List<SettingDescriptorInfo> Settings { get; private set; }

		public override void Load()
		{
			// A null answer counts as no settings, and pending edits from before are dropped.
			Settings = _getSettings() ?? new List<SettingDescriptorInfo>();
			_changed.Clear();
		}

		public override void SetValue(string key, string value)
		{
			// Keys compare exactly and case-sensitively; if two descriptors share a key, only the
			// first one changes.
			var setting = Settings.FirstOrDefault(s => s.Key == key);
			if (setting == null)
				throw new ArgumentException("Unknown setting " + key, nameof(key));
			setting.CurrentValue = value;
			_changed[key] = value;
		}

		public override void Save()
		{
			// The map is cleared only after the call returns, so edits stay pending if the
			// delegate throws; with no edits an empty list is still sent.
			_saveSettings(_changed.ToList());
			_changed.Clear();
		}
	}
}
