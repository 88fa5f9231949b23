// Stand-in for the template conversion module: switching the open project to another template; not available here.
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Template.ConvertDatabase
{
	public static class ChangeTemplateHelper
	{
		public static bool FeatureAvailable() => false;

		public static bool CanChangeTemplatetoLFD() => false;

		/// <summary>Asks for the new template and converts the project; true when it did.</summary>
		public static bool ShowChangeTemplateDialog(IWin32Window owner) => false;
	}
}
