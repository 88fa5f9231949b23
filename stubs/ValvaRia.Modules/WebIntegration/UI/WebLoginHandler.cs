// Stand-in for the web integration module: the browser login to ValvaRia Web; the login never happens, so neither event is raised.
using System;
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.WebIntegration.UI
{
	public class WebLoginHandler
	{
		public event EventHandler LoggedIn;

		public event EventHandler LoginTimeOut;

		public void ExecuteBrowserWebLogin(bool showSuccessMsg = true)
		{
			ModuleNotice.Show("ValvaRia Web login");
		}
	}
}
