// Stand-in for the MQ library's application names (TORLATIX.ValvaRia.MQ): the programs on the queue.
namespace TORLATIX.ValvaRia.MQ.Abstraction
{
	public enum ApplicationEnum
	{
		Map
	}
}
