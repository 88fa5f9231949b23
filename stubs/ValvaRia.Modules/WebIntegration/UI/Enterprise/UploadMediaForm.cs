// Stand-in for the enterprise module of the web integration: the window that uploads the project's media to the enterprise server.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.WebIntegration.UI.Enterprise
{
	public class UploadMediaForm : ModuleStandInForm
	{
		public UploadMediaForm()
			: base("ValvaRia Enterprise media upload")
		{
		}
	}
}
