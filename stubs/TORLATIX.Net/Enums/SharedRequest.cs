// Stand-in for TORLATIX.Net: licensable features of the shared requests, checked by number through Net.CheckFeature.
namespace TORLATIX.Net.Enums
{
	public enum SharedRequest
	{
		REHABILITATION,
	}
}
