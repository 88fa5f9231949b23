// Stand-in for the report designer module: the designer of print layouts.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.Reporting.UI
{
	public class ReportDesignerForm : ModuleStandInForm
	{
		public ReportDesignerForm()
			: base("ValvaRia report designer")
		{
		}
	}
}
