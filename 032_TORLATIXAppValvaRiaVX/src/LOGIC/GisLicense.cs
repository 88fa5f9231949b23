using TORLATIX.Core.Logs;
using TORLATIX.Net.Enums;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	/// <summary>
	/// The licence of the GIS functions (map, coordinates, shapes): asked once at start from the
	/// licensing client; only a full or project key licenses them, a viewer, trial or missing key
	/// leaves them unlicensed.
	/// </summary>
	public static class GisLicense
	{
		public static bool IsInitialized { get; private set; }

		public static bool IsLicensed { get; private set; }

		public static void Initialize()
		{
			var client = new TORLATIX.Net.Net(useNodeLock: true, System.Windows.Forms.Application.ProductVersion);
			client.CheckKey(TORLATIX.Net.Net.VXKeyId);
			IsLicensed = client.KeyMode == LicMode.FullLicense || client.KeyMode == LicMode.Project;
			IsInitialized = true;
			Logger.Get("GisLicense", VXComponent.VX_Map_and_3D).Info("GIS licence: {0} (key mode {1}).", IsLicensed, client.KeyMode);
		}
	}
}
