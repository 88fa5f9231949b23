// Stand-in for the rule machine module: the link to the external rule machine program; it never runs here.
namespace TORLATIX.App.ValvaRia.VX.LOGIC.RuleMachine
{
	public static class RuleMachineInteraction
	{
		/// <summary>Stops the rule machine link: it is not running.</summary>
		public static void StopInterface()
		{
		}
	}
}
