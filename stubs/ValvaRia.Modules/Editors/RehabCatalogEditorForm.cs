// Stand-in for the rehabilitation catalog editor module.
using ValvaRia.Modules;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
	public class RehabCatalogEditorForm : ModuleStandInForm
	{
		public RehabCatalogEditorForm()
			: base("ValvaRia rehabilitation catalog editor")
		{
		}
	}
}
