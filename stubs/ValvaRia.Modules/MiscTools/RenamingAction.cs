// Stand-in for the media renaming tool: what its ribbon buttons ask it to do.
namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming
{
	public enum RenamingAction
	{
		Settings,
		Section,
		Lateral,
		Project,
		Node,
		Simulation
	}
}
