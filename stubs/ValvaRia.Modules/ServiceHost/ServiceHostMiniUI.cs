// Stand-in for the service host module: the small window that shows and controls the program's service host.
using ValvaRia.Modules;

namespace TORLATIX.ServiceHost
{
	public class ServiceHostMiniUI : ModuleStandInForm
	{
		public ServiceHostMiniUI()
			: base("ValvaRia service host")
		{
		}
	}
}
