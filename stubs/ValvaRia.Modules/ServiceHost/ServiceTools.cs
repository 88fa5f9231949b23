// Stand-in for the service host module: its service tools window.
using ValvaRia.Modules;

namespace TORLATIX.ServiceHost
{
	public class ServiceTools : ModuleStandInForm
	{
		public ServiceTools()
			: base("ValvaRia service tools")
		{
		}
	}
}
