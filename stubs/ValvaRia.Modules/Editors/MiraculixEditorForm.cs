// Stand-in for the Miraculix editor module.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.Template.EditorVX
{
	public class MiraculixEditorForm : ModuleStandInForm
	{
		public MiraculixEditorForm()
			: base("Miraculix editor")
		{
		}
	}
}
