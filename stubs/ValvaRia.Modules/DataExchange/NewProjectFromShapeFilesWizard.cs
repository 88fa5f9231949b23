// Stand-in for the data-exchange module: the shape file (or file geodatabase) import into a new or the open project.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport
{
	public class NewProjectFromShapeFilesWizard : ModuleStandInForm
	{
		public NewProjectFromShapeFilesWizard()
			: this(false)
		{
		}

		public NewProjectFromShapeFilesWizard(bool fromGeodatabase)
			: base(fromGeodatabase ? "ValvaRia geodatabase import" : "ValvaRia shape import")
		{
		}

		public bool ActiveProjectModified => false;
	}
}
