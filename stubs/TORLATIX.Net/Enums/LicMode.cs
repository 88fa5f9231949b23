// Stand-in for TORLATIX.Net: mode of the key found by CheckKey.
namespace TORLATIX.Net.Enums
{
	public enum LicMode
	{
		/// <summary>No key: viewer only. The mode this stand-in reports.</summary>
		ViewerLicense = 0,
		Viewer = ViewerLicense,
		DataViewer,
		Project,
		FullLicense,
		lmTryCycle,
	}
}
