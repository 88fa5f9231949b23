// Stand-in for TORLATIX.Net: licensable export formats.
namespace TORLATIX.Net.Enums
{
	public enum Exports
	{
		DDMS,
	}
}
