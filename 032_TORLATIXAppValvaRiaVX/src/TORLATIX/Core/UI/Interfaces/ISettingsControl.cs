namespace TORLATIX.Core.UI.Interfaces
{
	/// <summary>
	/// One page of the settings dialog: its name and caption, and loading and saving its settings.
	/// </summary>
	public interface ISettingsControl
	{
		string Name { get; }

		string Caption { get; }

		void LoadSettings();

		void SaveSettings();
	}
}
