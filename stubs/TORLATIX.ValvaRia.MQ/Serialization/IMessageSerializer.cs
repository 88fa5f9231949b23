// Stand-in for the MQ library's message serializer (TORLATIX.ValvaRia.MQ).
namespace TORLATIX.ValvaRia.MQ.Serialization
{
	public interface IMessageSerializer
	{
	}
}
