// Stand-in for the media renaming tool: renames the project's media files after its naming rules.
using System.Threading.Tasks;
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming
{
	public class MediaRenamingFacade
	{
		public Task HandleActionAsync(RenamingAction action)
		{
			ModuleNotice.Show("ValvaRia media renaming");
			return Task.CompletedTask;
		}
	}
}
