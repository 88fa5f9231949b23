using TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.ValvaRia
{
	public partial class UISettings
	{
		/// <summary>The folder the report generator keeps its saved settings in; empty for the default one under the data root.</summary>
		public string GeneralSettings_ReportGeneratorDataPath => Application.Configuration.GetFirstSettingString(nameof(GeneralSettings_ReportGeneratorDataPath), string.Empty);
	}
}
