namespace TORLATIX.ValvaRia
{
	public partial class UISettings
	{
		/// <summary>The file of the on-screen display overlay configuration in use; empty: none.</summary>
		public string OSDOverlaySettings_ActiveConfig => TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingString(nameof(OSDOverlaySettings_ActiveConfig), string.Empty);
	}
}
