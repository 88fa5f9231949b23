using System.Configuration;

namespace TORLATIX.App.ValvaRia.VX.Properties
{
	/// <summary>
	/// The program's user settings (kept per user by the .NET settings store).
	/// </summary>
	public sealed class Settings : ApplicationSettingsBase
	{
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		/// <summary>
		/// The program runs on a terminal server (each user keeps a full configuration).
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool CitrixMode
		{
			get => (bool)this[nameof(CitrixMode)];
			set => this[nameof(CitrixMode)] = value;
		}

		/// <summary>
		/// The program keeps the computer from sleeping while it runs.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool StayAwake
		{
			get => (bool)this[nameof(StayAwake)];
			set => this[nameof(StayAwake)] = value;
		}
	}
}
