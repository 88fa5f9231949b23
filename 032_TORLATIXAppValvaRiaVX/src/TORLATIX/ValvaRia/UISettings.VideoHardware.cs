namespace TORLATIX.ValvaRia
{
	public partial class UISettings
	{
		/// <summary>A running video recording pauses while a two-point laser measurement runs and resumes after it.</summary>
		public bool GeneralSettings_PauseRec2PointLaser => Get(nameof(GeneralSettings_PauseRec2PointLaser));
	}
}
