// Stand-in for the macro manager module.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.UsersTools
{
	public class MacroManagerForm : ModuleStandInForm
	{
		public MacroManagerForm()
			: base("ValvaRia macro manager")
		{
		}
	}
}
