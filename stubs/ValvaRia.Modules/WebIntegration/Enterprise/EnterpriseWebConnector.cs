// Stand-in for the enterprise module of the web integration: never logged in, no enterprise access, no connection.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise
{
	public class EnterpriseWebConnector
	{
		public static EnterpriseWebConnector Instance { get; } = new EnterpriseWebConnector();

		public bool IsLogged => false;

		public bool HasEnterpriseAccess => false;

		public bool CheckEnterpriseConnection() => false;

		public void OpenEnterpriseOverview()
		{
			ModuleNotice.Show("ValvaRia Enterprise");
		}
	}
}
