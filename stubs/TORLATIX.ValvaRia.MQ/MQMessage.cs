// Stand-in for the MQ library's message (TORLATIX.ValvaRia.MQ): one message between the programs.
namespace TORLATIX.ValvaRia.MQ
{
	public class MQMessage
	{
	}
}
