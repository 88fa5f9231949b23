// Stand-in for the 3D network view module (WC3D).
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.WC3D
{
	public class Wc3dForm : ModuleStandInForm
	{
		public Wc3dForm()
			: base("ValvaRia 3D view")
		{
		}
	}
}
