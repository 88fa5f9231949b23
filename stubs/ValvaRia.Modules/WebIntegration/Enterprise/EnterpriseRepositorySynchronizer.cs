// Stand-in for the enterprise module of the web integration: the synchronisation of the project repository with the enterprise server.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization
{
	public class EnterpriseRepositorySynchronizer
	{
		public static EnterpriseRepositorySynchronizer Instance { get; } = new EnterpriseRepositorySynchronizer();

		public void ForceSynchronization()
		{
			ModuleNotice.Show("ValvaRia Enterprise synchronisation");
		}
	}
}
