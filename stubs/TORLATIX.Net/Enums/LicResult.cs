// Stand-in for TORLATIX.Net: result of a module/feature/export check.
namespace TORLATIX.Net.Enums
{
	public enum LicResult
	{
		/// <summary>No licence for the module; the only value this stand-in returns.</summary>
		NoLicense = 0,

		/// <summary>Licensed. The callers spell it in several ways; all are the same value, never returned here.</summary>
		OK = 1,
		ok = OK,
		Valid = OK,
		VALID = OK,
		Yes = OK,
		FullLicence = OK,
		Activated = OK,
		Unlocked = OK,
		OK_LimitedVersion = OK,
	}
}
