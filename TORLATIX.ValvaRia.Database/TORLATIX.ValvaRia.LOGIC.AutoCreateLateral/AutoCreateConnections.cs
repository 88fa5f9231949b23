using TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.ValvaRia.LOGIC.AutoCreateLateral
{
	/// <summary>
	/// The settings of creating connections (laterals) automatically, kept in the program's
	/// configuration under the key "AutoCreateConnections.&lt;name&gt;".
	/// </summary>
	public static class AutoCreateConnections
	{
		private const string SettingPrefix = "AutoCreateConnections.";

		/// <summary>The setting's text, or an empty string when it is not set.</summary>
		public static string GetStringSettingValue(string name)
		{
			return Application.Configuration.GetFirstSettingString(SettingPrefix + name, string.Empty);
		}
	}
}
