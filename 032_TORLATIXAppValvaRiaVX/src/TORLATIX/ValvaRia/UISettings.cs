using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// The user's choices of the program's screens, kept in the program settings under their own names.
	/// </summary>
	public partial class UISettings
	{
		public static UISettings Current { get; } = new UISettings();

		private static bool Get(string key) => Application.Configuration.GetFirstSettingBool(key, false);

		private static void Set(string key, bool value) => Application.Configuration.SetSetting(key, ConfigControl.Scalar, value);

		/// <summary>Ask for the node key in a popup also where it can be typed in the grid.</summary>
		public bool GeneralSettings_AlwaysShowNodeIdPopup => Get(nameof(GeneralSettings_AlwaysShowNodeIdPopup));

		/// <summary>Whether a node's depth change recalculated the invert levels last time, and whether not to ask again.</summary>
		public bool NodeRowModel_DepthChange_LastChoice
		{
			get => Get(nameof(NodeRowModel_DepthChange_LastChoice));
			set => Set(nameof(NodeRowModel_DepthChange_LastChoice), value);
		}

		public bool NodeRowModel_DepthChange_RememberChoice
		{
			get => Get(nameof(NodeRowModel_DepthChange_RememberChoice));
			set => Set(nameof(NodeRowModel_DepthChange_RememberChoice), value);
		}
	}
}
