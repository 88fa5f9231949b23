// Stand-in for the template editor module.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.Template.EditorVX
{
	public class TemplateEditorForm : ModuleStandInForm
	{
		public TemplateEditorForm()
			: base("ValvaRia template editor")
		{
		}
	}
}
