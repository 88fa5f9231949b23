using TORLATIX.Net.Enums;

namespace TORLATIX.ValvaRia.Database
{
	public partial class WCProject
	{
		/// <summary>The licence found lets projects be edited (a project licence); a viewer licence does not.</summary>
		public bool IsLicenseValid => TORLATIX.Net.Net.VXKeyMode == LicMode.Project;
	}
}
