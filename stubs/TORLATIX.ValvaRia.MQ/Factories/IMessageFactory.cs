// Stand-in for the MQ library's message factory (TORLATIX.ValvaRia.MQ).
namespace TORLATIX.ValvaRia.MQ.Factories
{
	public interface IMessageFactory
	{
	}
}
