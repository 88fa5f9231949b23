namespace TORLATIX.Tech.Multimedia.GrabberSettings
{
	/// <summary>
	/// The settings of one grabber as the settings dialog edits them: read from the grabber, changed
	/// by key, written back.
	/// </summary>
	public abstract class SettingsGrabber_Base
	{
		/// <summary>
		/// Reads the current values from the grabber.
		/// </summary>
		public abstract void Load();

		/// <summary>
		/// Changes one value; it reaches the grabber with the next Save.
		/// </summary>
		public abstract void SetValue(string key, string value);

		/// <summary>
		/// Writes the changed values to the grabber.
		/// </summary>
		public abstract void Save();
	}
}
