// Stand-in for TORLATIX.Net: where licences come from.
namespace TORLATIX.Net.Enums
{
	public enum LicensingSystem
	{
		NodeLock = 0,
		DistributedLicense,
	}
}
