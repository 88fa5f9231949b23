// Stand-in for the doc centre module: the project's reports and documents, with the statistics analytics on request.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.Reporting.UI
{
	public class DocCenterForm : ModuleStandInForm
	{
		public DocCenterForm(bool withAnalytics = false)
			: base(withAnalytics ? "ValvaRia statistics reports" : "ValvaRia DocCenter")
		{
		}
	}
}
