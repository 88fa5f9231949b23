// Stand-in for TORLATIX.Net: licensable features checked by number through Net.CheckFeature.
namespace TORLATIX.Net.Enums
{
	public enum Features
	{
		VideoFromNetwork,
	}
}
